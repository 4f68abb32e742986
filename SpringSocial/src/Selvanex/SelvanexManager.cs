using System.Collections.Generic;
using Spring.Comms;

using SEngine;

using SpringSocial;
using SpringSocial.ServerQuery;
using SpringSocial.ServerQuery.SubAccounts;
using SpringSocial.Facebook;
using SpringSocial.Friends;
using SpringSocial.AccountConflict;

namespace SpringSocial.Selvanex
{
    class SelvanexManager
    {
        private SocialManagerMain socialManager;

        public SelvanexManager(SocialManagerMain inSocial)
        {
            IsSigningIn = false;
            socialManager = inSocial;
        }
        
        public bool IsSigningIn;

        public delegate void DEL_ServerResponseToRegisterAccount(SubAccountServerResponse resp);

        /// <summary>
        /// Registers the linked accounts that are not yet on the server. With a client account they
        /// are attached to its UID. Without one, each account other than the game's own social is
        /// registered with an empty parent ID.
        /// </summary>
        public void RegisterNewSubAccount(List<SocialType> SubAccountSocialType, UserData User, SocialType ThisGameSocialType)
        {
            bool HasPix = false;
            bool HasSubAccount = false;

            SocialPair pix = User.GetThisSocialPair(SocialType.SelvanexClient, out HasPix);
          
            for (int i = 0; i < SubAccountSocialType.Count; i++)
            {
             
                SocialPair subAccount = User.GetThisSocialPair(SubAccountSocialType[i], out HasSubAccount);

                //if asked for the main account, and we don't have it, invaild request!
                if (!HasSubAccount)
                {
                    // One missing account stops the whole batch, so later entries in the list are
                    // also skipped this call.
                    return;
                }


                // if we have a pix ID, we must have already registered, or we are an alt platform
                if (HasPix)
                {
                    // if we have not already registered the account, we should
                    if (!subAccount.RegisteredWithServer)
                    {
                        ServerQueryManager.RegisterSubAccount(SubAccountSocialType[i], subAccount.UID, subAccount.GetAccessToken(), pix.UID);
                    } 

                } 
                // else we don't have a pix, and this is not the PIX account we are prcocessing
                else
                {
                    if(SubAccountSocialType[i] != ThisGameSocialType)
                    {
                        // if this is an alt platform(this social ins't Pix)
                        ServerQueryManager.RegisterSubAccount(SubAccountSocialType[i], subAccount.UID, subAccount.GetAccessToken(), "");                    
                    }
                }

                
            }
        }
    }
}
