using System.Collections.Generic;
using Spring.Comms;
using SpringSocial.SocialPlatforms;

namespace SpringSocial
{
    /// <summary>
    /// Achievement and leaderboard IDs per platform, in the order the game numbers them. Progress
    /// and scores wait here until their platform is in the update list and signed in; a platform
    /// that is not signed in is never asked for anything.
    /// </summary>
    public class SocialAchievements
    {
        class PendingReport
        {
            public SocialType socialtype;
            public string ID;
            public float Progress;
            public int Score;
            public bool IsScore;
        }

        UserData User;
        Dictionary<SocialType, List<string>> AchievementIDs = new Dictionary<SocialType, List<string>>();
        Dictionary<SocialType, List<string>> LeaderboardIDs = new Dictionary<SocialType, List<string>>();
        List<PendingReport> PendingReports = new List<PendingReport>();

        public SocialAchievements(UserData user)
        {
            User = user;
        }

        public void InitializeGoogePlay(List<string> AchievemntIDs, List<string> LeaderBoards)
        {
            AchievementIDs[SocialType.Google] = AchievemntIDs;
            LeaderboardIDs[SocialType.Google] = LeaderBoards;
        }

        public void InitializeGameCenter(List<string> AchievemntIDs, List<string> LeaderBoards)
        {
            AchievementIDs[SocialType.GameCenter] = AchievemntIDs;
            LeaderboardIDs[SocialType.GameCenter] = LeaderBoards;
        }

        /// <summary>
        /// The game passes a fraction of 1, or 100 for an achievement earned outright. Only progress
        /// beyond what was already reported is sent.
        /// </summary>
        public void AchievementProgressMade(int achievement, float progress, SocialType socialtype)
        {
            string id = GetID(AchievementIDs, socialtype, achievement);
            if (progress > 1)
            {
                progress = 1;
            }
            if (id != null && User.RaiseAchievementProgress(socialtype, id, progress))
            {
                PendingReports.Add(new PendingReport { socialtype = socialtype, ID = id, Progress = progress });
            }
        }

        public void SubmitScoreToLeaderboard(int score, int leaderboard, SocialType socialtype)
        {
            string id = GetID(LeaderboardIDs, socialtype, leaderboard);
            if (id != null)
            {
                PendingReports.Add(new PendingReport { socialtype = socialtype, ID = id, Score = score, IsScore = true });
            }
        }

        public void ShowAchievements(SocialType socialtype)
        {
            PlatformAccount platform = GetSignedInPlatform(socialtype);
            if (platform != null)
            {
                platform.ShowAchievements();
            }
        }

        public void ShowLeaderboard(int leaderboard, SocialType socialtype)
        {
            string id = GetID(LeaderboardIDs, socialtype, leaderboard);
            PlatformAccount platform = GetSignedInPlatform(socialtype);
            if (id != null && platform != null)
            {
                platform.ShowLeaderboard(id);
            }
        }

        /// <summary>
        /// Sends, in order, every waiting report whose platform is in the update list and signed in.
        /// </summary>
        public void UpdateSocialAchievements(List<SocialType> socialsToUpdate)
        {
            List<PendingReport> stillwaiting = new List<PendingReport>();
            for (int i = 0; i < PendingReports.Count; i++)
            {
                PendingReport report = PendingReports[i];
                PlatformAccount platform = socialsToUpdate.Contains(report.socialtype) ? GetSignedInPlatform(report.socialtype) : null;

                if (platform == null)
                {
                    stillwaiting.Add(report);
                }
                else if (report.IsScore)
                {
                    platform.SubmitScore(report.ID, report.Score);
                }
                else
                {
                    platform.ReportAchievement(report.ID, report.Progress);
                }
            }
            PendingReports = stillwaiting;
        }

        static string GetID(Dictionary<SocialType, List<string>> ids, SocialType socialtype, int index)
        {
            List<string> list;
            if (ids.TryGetValue(socialtype, out list) && index >= 0 && index < list.Count)
            {
                return list[index];
            }
            return null;
        }

        /// <summary>
        /// Null when the platform has no manager on this host or is not signed in.
        /// </summary>
        static PlatformAccount GetSignedInPlatform(SocialType socialtype)
        {
            PlatformAccount platform = socialtype == SocialType.GameCenter ? SocialManagerMain.iOS_gamecentermanager
                : socialtype == SocialType.Google ? SocialManagerMain.playservicesmanager : null;

            if (platform != null && SocialManagerMain.GetIsSignedIn(socialtype))
            {
                return platform;
            }
            return null;
        }
    }
}
