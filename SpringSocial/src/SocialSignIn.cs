/*
 * Each frame UpatdeSocialSignIn takes every platform whose sign-in flag is set, in the fixed order
 * Game Center, Google, Facebook, so SignedInSocials lists them in that order. TakeSignIn records a
 * signed-in account through SocialPairContainer.SetSocialPair and raises
 * HasSubAccountToRegisterOnServer when the server does not know that account yet.
 */
using System.Collections.Generic;
using Spring.Comms;
using SpringSocial.SocialPlatforms;

namespace SpringSocial
{
    public enum SocialSignInStateAndeErrors
    {
        None,
        SigningIn
    }

    public class SocialInitialization
    {
    }

    /// <summary>
    /// Takes the answer of each platform SocialManagerMain asked to sign in: an account becomes a
    /// SocialPair and is handed back to be updated, no account counts as a skipped sign-in.
    /// </summary>
    public class SocialSignIn
    {
        /// <summary>
        /// Set while a platform sign-in is waiting; each flag is cleared the first time it is read,
        /// so one answer is taken only once.
        /// </summary>
        public bool SigningInToGameCenter_TempVariable;
        public bool SigningInToGooglePlayCenter_TempVariable;
        public bool SigningInTofacebook_TempVariable;

        public void UpatdeSocialSignIn(UserData user, ref SocialSignInStateAndeErrors signinstate, out List<SocialType> SignedInSocials, ref bool HasSubAccountToRegisterOnServer)
        {
            // Stays null, not an empty list, when no flagged platform came back signed in.
            SignedInSocials = null;

            if (SigningInToGameCenter_TempVariable)
            {
                SigningInToGameCenter_TempVariable = false;
                TakeSignIn(user, SocialType.GameCenter, SocialManagerMain.iOS_gamecentermanager, ref SignedInSocials, ref HasSubAccountToRegisterOnServer);
                // Only the Game Center branch returns the state to None.
                signinstate = SocialSignInStateAndeErrors.None;
            }
            if (SigningInToGooglePlayCenter_TempVariable)
            {
                SigningInToGooglePlayCenter_TempVariable = false;
                TakeSignIn(user, SocialType.Google, SocialManagerMain.playservicesmanager, ref SignedInSocials, ref HasSubAccountToRegisterOnServer);
            }
            if (SigningInTofacebook_TempVariable)
            {
                SigningInTofacebook_TempVariable = false;
                TakeSignIn(user, SocialType.Facebook, SocialManagerMain.facebookmanager, ref SignedInSocials, ref HasSubAccountToRegisterOnServer);
            }
        }

        static void TakeSignIn(UserData user, SocialType socialtype, PlatformAccount platform, ref List<SocialType> SignedInSocials, ref bool HasSubAccountToRegisterOnServer)
        {
            // No manager on this host: nothing is recorded, not even a skip.
            if (platform == null)
            {
                return;
            }
            if (!platform.IsSignedIn())
            {
                user.SkipSignIn(socialtype);
                return;
            }

            // The same UID refreshes the token and name; a new UID replaces the pair with one the
            // server does not know yet.
            SocialPair pair = user.socialpaircontainer.SetSocialPair(socialtype, platform.PlayerUID, platform.AccessToken, platform.DisplayName);
            // A fresh sign-in lifts an earlier refusal, so GetSocialsNotRegisteredOnServer offers
            // the account again.
            pair.RefusedByServer = false;
            if (!pair.RegisteredWithServer)
            {
                HasSubAccountToRegisterOnServer = true;
            }
            if (SignedInSocials == null)
            {
                SignedInSocials = new List<SocialType>();
            }
            SignedInSocials.Add(socialtype);
        }
    }
}
