/*
 * Coordinates social sign-in, achievements, sharing, screenshots, the pix inbox and social save
 * data. The constructor builds the user and the helper managers, while the static Android hooks
 * create and feed the Facebook and Play Services managers; these must exist before Google or
 * Facebook is used. socialsToUpdate is a duplicate-free list of the platforms the game uses. Each
 * UpdateSocialManager call advances sign-in and merges newly reported platforms into that list.
 * When connected and idle, it does one server step: register sub accounts, fetch the display name,
 * or upload it. It then updates the inbox, achievements and queued server queries.
 */
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Graphics;

using SpringSocial;

using Spring.Comms;
using SpringSocial.ServerQuery;
using SpringSocial.ServerQuery.SubAccounts;

using SpringSocial.PixBox;
using SpringSocial.ScreenGrab;
using SpringSocial.Share;
using SpringSocial.Selvanex;
using SpringSocial.Facebook;
using SpringSocial.SocialPlatforms;
using SpringSocial.PlayServices;
using SpringSocial.CloudSave;
using SpringSocial.AccountConflict;

using SpringSocial.Party;
using SpringSocial.Clans;
using SpringSocial.Server;
using Android.Content;

namespace SpringSocial
{
    public class SocialManagerMain
    {
        public static Random rnd = new Random();

        /// <summary>
        /// Written first in every save; LoadSocialManager compares the loaded value against it to
        /// pick which versioned user sections to read, so it has to rise together with any new
        /// SaveVn/LoadVn pair.
        /// </summary>
        internal static int VersionNumber = 7;
        /// <summary>
        /// Set by the constructor and passed to sub-account registration, which skips this platform
        /// when the user has no pix ID yet.
        /// </summary>
        internal static Spring.Comms.SocialType ThisGameSocial = SocialType.None;

        public ScreenShotManager screenshotmanager;
        UserData User;
                
        //SOCIAL MANAGER
        public SocialSignInStateAndeErrors signinstate;

        
        /// <summary>
        /// Set when a first sign-in is started; it is saved and loaded with the social data.
        /// </summary>
        bool PlayerHasTriedToSigninAtLeastOnce = false;
        
        /// <summary>
        /// The platform managers are static so that static entry points such as OnActivityResult
        /// and GetIsSignedIn can reach them; facebookmanager and playservicesmanager stay null
        /// until the Android setup methods create them.
        /// </summary>
        internal static IOSGameCenterManager iOS_gamecentermanager;
        internal static FacebookManager facebookmanager;        
        /// <summary>
        /// Out list from the sign-in update holding platforms to add; it is merged into
        /// socialsToUpdate and reset to null within the same update.
        /// </summary>
        List<SocialType> SetTheseSocialsToUpdate;
        internal static PlayServicesManager playservicesmanager;
        Sharemanager sharemanager;

        // TEMP VARIABLES
        bool SigningInToSteam_TempVariable = false;
        bool NeedsToGetFriendCode = false;

        //SERVER
        List<SocialType> socialsToUpdate;

        public SocialPlatformManager socialplatformmanager;


        SelvanexManager pixManager;

        /// <summary>
        /// Kept until InitCloudSave hands it to the cloud save manager, so call CloudSaveImage
        /// first if that bitmap should be used.
        /// </summary>
        private static Android.Graphics.Bitmap saveBitmap;

        public SocialInitialization Initilization;
        public SocialAchievements Achievements;
        public SocialSignIn signins;

        //PixBox
        public PixBoxManager pixBoxManager;
        internal static bool UsingPixBox;

        /// <summary>
        /// Starts true; the first idle server update with a pix account and no uploaded name turns
        /// it off as it fetches the name, and a loaded save whose name is already uploaded also
        /// turns it off.
        /// </summary>
        internal static bool RetrieveNameOnStartup;
        /// <summary>
        /// Static so account-conflict handling can set it without a manager instance.
        /// </summary>
        public static bool BlockSaveGameDuringAccountConflict = false;

        public SocialManagerMain(bool DontForgetToCallInitialize, SocialType inGameSocial, bool UsePixBox, string PlatformSpecificCloudSaveFileName)
        {
            UsingPixBox = UsePixBox;
            NeedsToGetFriendCode = false;
            RetrieveNameOnStartup = true;

            screenshotmanager = new ScreenShotManager();

            signinstate = SocialSignInStateAndeErrors.None;
            PlayerHasTriedToSigninAtLeastOnce = false;
            User = new UserData();
            Achievements = new SocialAchievements(User);
            signins = new SocialSignIn();

            socialsToUpdate = new List<SocialType>(); 
            
            iOS_gamecentermanager = new IOSGameCenterManager();
            sharemanager = new Sharemanager();
            socialplatformmanager = new SocialPlatformManager();
            pixManager = new SelvanexManager(this);

            ThisGameSocial = inGameSocial;

            // When UsePixBox is false, pixBoxManager stays null and UpdateSocialManager skips the
            // inbox.
            if (UsePixBox)
            {
                pixBoxManager = new PixBoxManager();
            }
        }

        public static void CloudSaveImage(Android.Graphics.Bitmap bitmap)
        {
            saveBitmap = bitmap;
        }

        public static void InitCloudSave(string saveFileName)
        {
            // Needs playservicesmanager from OnCreate_Android with Google Play Games enabled; if
            // it is null, accessing gpgsm throws a NullReferenceException.
            CloudSaveManager.Init(playservicesmanager.gpgsm, saveBitmap);
        }

        /// <summary>
        /// Registers the IDs with both the achievements helper and the user data, then adds Google
        /// to the update list.
        /// </summary>
        public void InitializeGoogePlay(List<string> AchievemntIDs, List<string> LeaderBoards)
        {
            Achievements.InitializeGoogePlay(AchievemntIDs, LeaderBoards);
            User.SetUpAchievements(AchievemntIDs, SocialType.Google);
            SetSocialsToUpdate(SocialType.Google);
        }
        
        public void InitializeSteam()
        {            
            // Steam takes no achievement or leaderboard IDs here; it only joins the update list.
            SetSocialsToUpdate(SocialType.SteamSelvanex);
        }

        public void InitializeGameCenter(List<string> AchievemntIDs, List<string> LeaderBoards)
        {            
            Achievements.InitializeGameCenter(AchievemntIDs, LeaderBoards);
            User.SetUpAchievements(AchievemntIDs, SocialType.GameCenter);
            SetSocialsToUpdate(SocialType.GameCenter);
        }

        /// <summary>
        /// Each flag decides whether that platform's manager is created at all; a platform left off
        /// keeps a null static manager.
        /// </summary>
        public static void OnCreate_Android(Android.App.Activity _mainActivity, bool UseFacebook = true, bool UseGooglePlayGames = true)
        {
            if (UseFacebook)
            {
                InitializeFacebookSDK(_mainActivity);
            }
            if (UseGooglePlayGames)
            {
                playservicesmanager = new PlayServicesManager(_mainActivity);
            }
        }

        /// <summary>
        /// Creates the Facebook manager only once, but runs SDK initialization again on every call
        /// with the given activity.
        /// </summary>
        public static void InitializeFacebookSDK(Android.App.Activity _mainActivity)
        {
            if (facebookmanager == null) 
            {
                facebookmanager = new FacebookManager();
            }
            facebookmanager.InitializeFacebookSDK(_mainActivity);
        }

        /// <summary>
        /// A cancelled save-games request marks the cloud save as failed; after that the result is
        /// forwarded to whichever managers exist.
        /// </summary>
        public static void OnActivityResult(int requestCode, Android.App.Result resultCode, Android.Content.Intent data)
        {
            //PlayServices
            if (requestCode == GooglePlayServices.GooglePlayServicesManager.googleApiSaveGamesCode && resultCode == Android.App.Result.Canceled)
            {
                CloudSaveManager.cloudesavestate = CloudSaveState.Saving_SaveFailed;
            }

            if (facebookmanager != null)
            {
                facebookmanager.GetCallBackManager().OnActivityResult(requestCode, (int)resultCode, data);
            }
                       
            if (playservicesmanager != null)
            {                
                playservicesmanager.gpgsm.OnActivityResult(requestCode, resultCode, data);
            }            
        }

        public void GetFriendsFromSocialPlatform(List<SocialType> platformsToGet, out bool WasStartedSuccesfully)
        {
            socialplatformmanager.GetFriendsFromSocialPlatform(platformsToGet, this, out WasStartedSuccesfully);
        }
        
        /// <summary>
        /// Adds the platform only if it is not already present, so calling this twice with Google
        /// still leaves a single Google entry.
        /// </summary>
        public void SetSocialsToUpdate(SocialType socialtypetoupdate)
        {
            bool HasThisSocialType = false;
            for (int i = 0; i < socialsToUpdate.Count; i++)
            {
                if (socialsToUpdate[i] == socialtypetoupdate)
                {
                    HasThisSocialType = true;                    
                }
            }
            if (!HasThisSocialType)
            {
                socialsToUpdate.Add(socialtypetoupdate);
            }
        }

        /// <summary>
        /// Checks membership in the update list only, not whether the user is signed in.
        /// </summary>
        public bool HasThisSocialType(SocialType socialtype)
        {            
            for (int i = 0; i < socialsToUpdate.Count; i++)
            {
                if (socialsToUpdate[i] == socialtype)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Asks the server only when the user has no local pair for that platform yet.
        /// </summary>
        public void TryToGetExisitingSocialFromServer(SocialType socialtype, string SelvanexUID)
        {            
            bool HasThisSocial = false;
            User.socialpaircontainer.GetThisSocialPair(socialtype, out HasThisSocial);
            if (!HasThisSocial)
            {                
                User.TryToGetSocialFromServer(socialtype, SelvanexUID);                
            }
        }

        public bool PlayerHasPreviouslySkippedThisSignIn(SocialType socialtype)
        {
            return User.PlayerHasPreviouslySkippedThisSignIn(socialtype);
        }
                
        /// <summary>
        /// A platform missing from the update list counts as signed out even if its SDK would
        /// report otherwise; for a listed platform, GetIsSignedIn decides.
        /// </summary>
        public bool IsSignedInToThisSOcialType(SocialType socialtype)
        {
            for (int i = 0; i < socialsToUpdate.Count; i++)
            {
                if (socialsToUpdate[i] == socialtype)
                {
                    return GetIsSignedIn(socialtype);
                }
            }
            return false;
        }

        public UserData GetUser()
        {
            return User;
        }

        public SocialPair getThisSocialPair(SocialType socialtype, out bool HasThisSocial)
        {
            return User.GetThisSocialPair(socialtype, out HasThisSocial); 
        }

        /// <summary>
        /// With no stored pair for the platform, a first sign-in is started and recorded; otherwise
        /// a re-sign-in runs. In both cases the user data is then told about the re-sign-in.
        /// </summary>
        public void SignInTo(SocialType socialtype, bool ResignIn_OrFirstTryOnly = false)
        {
            bool HasThisSocial = false;
            User.GetThisSocialPair(socialtype, out HasThisSocial);
            
            if (!HasThisSocial)
            {                
                PlayerHasTriedToSigninAtLeastOnce = true;               
                DoNewsignIn(socialtype);
            }
            else
            {
                ResignIn(socialtype);
            }

            User.ResignIn(socialtype);            
        }

        /// <summary>
        /// Only GameCenter, Google and Facebook are handled, and any other type does nothing;
        /// GameCenter is the only one that sets signinstate to SigningIn here.
        /// </summary>
        private void DoNewsignIn(SocialType socialtype)
        {
            switch (socialtype)
            {
                case SocialType.GameCenter:
                    iOS_gamecentermanager.SignIn();
                    signinstate = SocialSignInStateAndeErrors.SigningIn;       
                    signins.SigningInToGameCenter_TempVariable = true;
                    break;

                case SocialType.Google:
                    signins.SigningInToGooglePlayCenter_TempVariable = true;
                    playservicesmanager.SignIn();                                        
                    break;

                case SocialType.Facebook:
                    signins.SigningInTofacebook_TempVariable = true;
                    facebookmanager.SignIn();                    
                    break;
            }
        }

        /// <summary>
        /// Takes the same steps per platform as DoNewsignIn.
        /// </summary>
        private void ResignIn(SocialType socialtype)
        {
            switch (socialtype)
            {
                case SocialType.GameCenter:
                    iOS_gamecentermanager.SignIn();
                    signinstate = SocialSignInStateAndeErrors.SigningIn;                                        
                    signins.SigningInToGameCenter_TempVariable = true;
                    break;

                case SocialType.Google:
                    signins.SigningInToGooglePlayCenter_TempVariable = true;
                    playservicesmanager.SignIn();                    
                    break;                

                case SocialType.Facebook:
                    signins.SigningInTofacebook_TempVariable = true;
                    facebookmanager.SignIn();                    
                    break;
            }
        }

        /// <summary>
        /// SteamSelvanex and SelvanexClient always count as signed in; GameCenter, Google and
        /// Facebook ask their managers, which must already exist; every other type returns false.
        /// </summary>
        public static bool GetIsSignedIn(SocialType socialtype)
        {
            switch (socialtype)
            {
                case SocialType.GameCenter:
                    return iOS_gamecentermanager.GetIsAuthenticated();

                case SocialType.Google:
                    return playservicesmanager.IsSignedIn();

                case SocialType.Facebook:
                    return facebookmanager.IsSignedIn();

                case SocialType.SteamSelvanex:
                    return true;

                case SocialType.SelvanexClient:
                    return true;

                default:
                    return false;
            }
        }
        /// <summary>
        /// Android maps to Google, iOS to GameCenter, and any other platform to None.
        /// </summary>
        public static SocialType GetBestSocialTypeForThisPlatform()
        {
            SocialType returnThis = SocialType.None;

            if (SEngine.Flags.PlatformIsAndroid)
            {
                returnThis = SocialType.Google;
            }
            else if (SEngine.Flags.PlatformIsIOS)
            {
                returnThis = SocialType.GameCenter;
            }

            return returnThis;
        }

        public void UpdateSocialManager()
        {                                            
            //Share
            sharemanager.UpdateShareManager(screenshotmanager);

            //UPDATE SIGN IN
            signins.UpatdeSocialSignIn(User, ref signinstate, out SetTheseSocialsToUpdate, ref User.HasSubAccountToRegisterOnServer);               

            // When the sign-in update fills the out list, its platforms are merged without
            // duplicates and the list is nulled so the next update does not add them again.
            if (SetTheseSocialsToUpdate != null)
            {
                for (int i = 0; i < SetTheseSocialsToUpdate.Count; i++)
                {
                    SetSocialsToUpdate(SetTheseSocialsToUpdate[i]);
                }
                SetTheseSocialsToUpdate = null;
            }


            //UPDATE SERVER
            if (SpringCommManager.Singleton.ConnectedToServer && !ServerQuery.ServerQueryManager.IsRunningServerRequest)
            {
                // Sub-account registration comes first; display-name work waits until no sub
                // account is pending.
                if (User.HasSubAccountToRegisterOnServer)
                {
                    // The lookup can also change the flag through the ref argument; an empty
                    // result clears the flag so the next idle update moves on to the name steps.
                    List<SocialType> SubAccountsToRegister = User.GetSocialsNotRegisteredOnServer(ref User.HasSubAccountToRegisterOnServer);

                    if (SubAccountsToRegister.Count > 0)
                    {                        
                        pixManager.RegisterNewSubAccount(SubAccountsToRegister, User, ThisGameSocial);
                    }
                    else
                    {
                        User.HasSubAccountToRegisterOnServer = false;
                    }
                }
                else
                {
                    //RETRIEVE
                    if (RetrieveNameOnStartup)
                    {
                        // Without a pix account the flag stays on and the fetch is retried on a
                        // later update; with one, the flag is cleared before the request, so the
                        // fetch starts only once.
                        bool HasPixSocial = false;                       
                        User.GetThisSocialPair(SocialType.SelvanexClient, out HasPixSocial);

                        if (HasPixSocial &&
                            !User.socialpaircontainer.DisplayNameHasBeenUploadedToServer)
                        {
                            RetrieveNameOnStartup = false;
                            User.GetMyDisplayName();
                        }
                    }
                    /*
                    * UPDATE
                    */
                    else if(!User.socialpaircontainer.DisplayNameHasBeenUploadedToServer)
                    {
                        // Once the startup fetch step is over, each idle update resends the
                        // primary display name while the user has a pix account and the name is
                        // not marked as uploaded; an empty name is never sent.
                        bool HasPixSocial = false;
                        SocialPair altPixSocial = User.GetThisSocialPair(SocialType.SelvanexClient, out HasPixSocial);

                        if (HasPixSocial)
                        {
                            string RetrievedPrimaryName = User.socialpaircontainer.PrimaryDisplayName;
                            
                            if (RetrievedPrimaryName.Length > 0)
                            {                                                            
                                ServerQueryManager.TryToUpdateDisplayName(RetrievedPrimaryName, altPixSocial.UID);
                            }
                        }
                    }
                }
            }


            //pixbox
            if (pixBoxManager != null)
            {
                // Runs on every update, whatever the server block did; the inbox manager checks
                // connection and busy state on its own.
                pixBoxManager.UpdatePixBoxManager(User);
            }      

            // Only platforms in the update list have their achievements processed.
            Achievements.UpdateSocialAchievements(socialsToUpdate);
                        
            // class is static, add any queury you can here
            ServerQueryManager.UpdateServerQuerys(User);
        }
        
        public void UpdateAfterBaseDraw(GraphicsDevice graphics)
        {                                    
            screenshotmanager.UpdatescreenshotstatusAfterBaseDraw(graphics); 
        }

        /// <summary>
        /// Writes the version and the sign-in flag, then the user's sections in a fixed order that
        /// skips V3; LoadSocialManager reads them back in the same order.
        /// </summary>
        public void SaveSocialManager(SEngine.Writer writer)
        {                      
            writer.WriteInt("s", VersionNumber);
            writer.WriteBool("s", PlayerHasTriedToSigninAtLeastOnce);            
            User.SaveSocials(writer);
            User.SaveV1(writer);
            User.SaveV2(writer);
            User.SaveV4(writer);
            User.SaveV5(writer);
            User.SaveV6(writer);
            User.SaveV7(writer);
        }

        /// <summary>
        /// A section is read only when the saved version is newer than the one that added it; for
        /// example, a version-4 save reads the socials, V1, V2 and V4 but not V5 to V7, and version
        /// 0 reads only the socials.
        /// </summary>
        public void LoadSocialManager(SEngine.Reader reader, bool IsCloudSaveComparrisonLoad)
        {
            int loadedversion = 0;
            reader.ReadInt("s", ref loadedversion);            
            reader.ReadBool("s", ref PlayerHasTriedToSigninAtLeastOnce);
            User.LoadSocials(reader, loadedversion, IsCloudSaveComparrisonLoad);

            if (loadedversion > 0)
            {                
                User.LoadV1(reader, loadedversion);
            }
            if (loadedversion > 1)
            {
                User.LoadV2(reader);
            }
            if (loadedversion > 3)
            {
                User.LoadV4(reader, loadedversion);
            }
            if (loadedversion > 4)
            {
                User.LoadV5(reader);
            }
            if (loadedversion > 5)
            {
                User.LoadV6(reader);
            }
            if (loadedversion > 6)
            {
                User.LoadV7(reader, loadedversion);
            }


            // Every platform present in the loaded data rejoins the update list, so achievements
            // and sign-in checks cover it again.
            List<SocialType> reloadthese = User.socialpaircontainer.GetAllAvaialbleSocials();
            for (int i = 0; i < reloadthese.Count; i++)
            {
                SetSocialsToUpdate(reloadthese[i]);
            }

            // A name already uploaded cancels the startup fetch.
            if (User.socialpaircontainer.DisplayNameHasBeenUploadedToServer)
            {
                RetrieveNameOnStartup = false;
            }

            User.Partylists.VallidateAllPartiesOnLoad(User.connectedPlayers);
        }
                                
        public void TakeScreenShotAndShare(ShareTarget sharetarget)
        {            
            sharemanager.takeScreenShotNowAndShare(sharetarget); 
        }

        // SOCIAL PLATFORM

        public List<SocialPair> GetFriendsFromAllSignedInAccounts_PlatformCallNotFriendsList(SocialManager_SocialType_Deprecate JustGetThisSocialType = SocialManager_SocialType_Deprecate.None, bool AddAllToFreindsList = false)
        {                       
            // Only the optional single-type filter is passed on, and its default of None means no
            // filter.
            return SpringSocial.Friends.PlatformFreindsGetter.GetFriendsFromAllSignedInAccounts_PlatformCallNotFriendsList(JustGetThisSocialType);
        }

        public void SignOutOf(SocialManager_SocialType_Deprecate social)
        {            
            // Only Facebook sign-out is handled; other values do nothing.
            if (social == SocialManager_SocialType_Deprecate.Facebook)
            {
                facebookmanager.SignOut(); 
            }
        }

        public FacebookUser GetUserInfo()
        {            
            // Requires the Facebook manager to have been created through the Android setup.
            return facebookmanager.GetUserInfo();
        }

    }
}
