// Stands in for a platform sign-in and game service (Game Center, Google Play Games, Facebook): no such service on this host, so never signed in unless a test's own call signs it in.
using System.Collections.Generic;

namespace SpringSocial.SocialPlatforms
{
    public class PlatformAccount
    {
        bool mSignedIn;

        public string PlayerUID = "";
        public string AccessToken = "";
        public string DisplayName = "";

        // What the platform was asked to do: best progress per achievement, every score sent, every screen opened.
        public Dictionary<string, float> ReportedAchievements = new Dictionary<string, float>();
        public List<KeyValuePair<string, int>> SubmittedScores = new List<KeyValuePair<string, int>>();
        public List<string> ShownScreens = new List<string>();

        // There is no platform to show a sign-in prompt to here, so a request changes nothing.
        public void SignIn()
        {
        }

        // A test's own call: the account the platform would hand back after its prompt.
        public void SignInAs(string inUID, string inToken, string inName)
        {
            PlayerUID = inUID;
            AccessToken = inToken;
            DisplayName = inName;
            mSignedIn = true;
        }

        public void SignOut()
        {
            mSignedIn = false;
            PlayerUID = "";
            AccessToken = "";
            DisplayName = "";
        }

        public bool IsSignedIn()
        {
            return mSignedIn;
        }

        public void ReportAchievement(string inID, float inFraction)
        {
            float before;
            if (!ReportedAchievements.TryGetValue(inID, out before) || inFraction > before)
            {
                ReportedAchievements[inID] = inFraction;
            }
        }

        public void SubmitScore(string inLeaderboardID, int inScore)
        {
            SubmittedScores.Add(new KeyValuePair<string, int>(inLeaderboardID, inScore));
        }

        public void ShowAchievements()
        {
            ShownScreens.Add("achievements");
        }

        public void ShowLeaderboard(string inLeaderboardID)
        {
            ShownScreens.Add(inLeaderboardID);
        }
    }
}
