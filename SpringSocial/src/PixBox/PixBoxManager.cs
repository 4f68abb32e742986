/*
 * Polls the server inbox for a user's pix messages and queues outgoing ones on the user's pending
 * list. When the comm manager is connected, the user has a pix ID and no other server request is
 * running, UpdatePixBoxManager requests messages once right after connecting, and afterwards
 * whenever the next-poll time has passed. GetMesage moves that time MinutesBetweenPollingInbox
 * minutes ahead before CheckForMessages asks ServerQueryManager for messages, sending along the
 * UIDs already consumed so they can be excluded.
 */
using System;
using Spring.Comms;

using SEngine;
using SpringSocial.ServerQuery.Inbox;
using SpringSocial.PixBox.Messages;
using SpringSocial.ServerQuery;
using SpringSocial.Utils;

using SpringSocial.Friends;

namespace SpringSocial.PixBox
{
    public class PixBoxManager
    {
        internal static int MinutesBetweenPollingInbox = 5;
        internal static bool PlayerJustChangedName = false; 
        
        DateTime TimeLastRequested;
        DateTime TimeLastServerStatusRequested;
        bool HasConnected = false;

        public PixBoxManager()
        {
            // Resets the shared static interval, so any value set before a manager is created is
            // overwritten with 5.
            MinutesBetweenPollingInbox = 5;
        }

        public void SendMessage(SendableMessageFromClient sendablemessage, UserData user)
        {
            user.pendingsandablemessages.AddSendableMessage(sendablemessage);
        }

        public void UpdatePixBoxManager(UserData user)
        {
            if(SpringCommManager.Singleton.ConnectedToServer && 
                user.HasPixID()) 
            {
                // The first branch handles the first poll after connecting and skips the wait; the
                // second branch handles each later poll once the scheduled time has passed.
                if (!HasConnected && 
                    !ServerQuery.ServerQueryManager.IsRunningServerRequest)
                {
                    HasConnected = true;
                    GetMesage(user);                
                }
                else if (!ServerQuery.ServerQueryManager.IsRunningServerRequest && 
                    DateTime.UtcNow > TimeLastServerStatusRequested)
                {
                    GetMesage(user);
                }            
            }
        }
        private void GetMesage(UserData user)
        {
            TimeLastRequested = DateTime.UtcNow;

            TimeLastServerStatusRequested = DateTime.UtcNow;
            // With the default of 5 minutes, a poll at 12:00:00 UTC sets the next allowed poll to
            // 12:05:00 UTC.
            TimeLastServerStatusRequested = TimeLastServerStatusRequested.AddMinutes(MinutesBetweenPollingInbox);


            CheckForMessages(user);
        }

        void CheckForMessages(UserData user)
        {
            // SEARCH & REQUEST 
            string PixID = "";
            bool HasPix = false;

            SocialPair pixpair = user.GetThisSocialPair(SocialType.SelvanexClient, out HasPix);

            if (HasPix)
            {
                PixID = pixpair.UID;
            }
            else
            {
                // Clearing HasConnected sends the next update back to the first-connection branch
                // instead of waiting out the poll interval.
                HasConnected = false;
                return;
            }

            ServerQueryManager.TryToGetPixBoxMssages(PixID, user.pixmessages.ConsumedMessages_UID);
        }
    }
}
