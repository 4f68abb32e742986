/*
 * Builds outgoing inbox messages by filling the public string fields of one object, one builder
 * method per message kind. Most builders look up the player's SelvanexClient pair in
 * user.socialpaircontainer and use its UID as the sender, and some also look up the target's pair
 * on a ConnectedPlayer. MessageType comes from MessageTypeStrings for a
 * GenericPixBoxBaseMessageType, the heading is a short fixed code, and the payload is usually the
 * player's PrimaryDisplayName. PixBoxManager.SendMessage takes a filled object and queues it on
 * the user's pending messages.
 */
using Spring.Comms;

using SEngine;
using SpringSocial.ServerQuery.Inbox;
using SpringSocial.PixBox;
using SpringSocial.PixBox.Messages;
using SpringSocial.ServerQuery;
using SpringSocial;
using SpringSocial.Friends;

using SpringSocial.Party;
using SpringSocial.Clans;
using SpringSocial.Server;

namespace SpringSocial.PixBox.Messages
{
    /// <summary>
    /// Outgoing inbox message. Each Construct method fills only the fields its type needs, and the
    /// rest stay null.
    /// </summary>
    public class SendableMessageFromClient
    {        
        /// <summary>
        /// The sender's client-account UID, taken from the player's SelvanexClient pair, or passed
        /// in by ConstructAsRemoveFriend.
        /// </summary>
        public string UsersSelvanexUID;

        /// <summary>
        /// Holds the string form of a GenericPixBoxBaseMessageType, produced by MessageTypeStrings.
        /// </summary>
        public string MessageType;
        public string MessageHeading;
        public string MessagePayLoad;

        /// <summary>
        /// The recipient's client-account UID.
        /// </summary>
        public string SendToThisUser;


        /// <summary>
        /// RequestWasConstructed is true only when both the sender and the target have client
        /// accounts. Otherwise the fields may be half set.
        /// </summary>
        public void ConstructAsFriendRequest(UserData user, ConnectedPlayer connectedplayer, out bool RequestWasConstructed)
        {            
            // HasPix is an out target that each lookup overwrites, so its starting value is never
            // read.
            bool HasPix = false; 
            RequestWasConstructed = false;

            // pix is only valid while HasPix is true, so every field assignment below sits inside
            // that check.
            SocialPair pix = user.socialpaircontainer.GetThisSocialPair(SocialType.SelvanexClient, out HasPix);
            if (HasPix)
            {
                UsersSelvanexUID = pix.UID;

                // pix and HasPix are reused for the target's lookup. The sender UID has already
                // been copied out, so overwriting pix here loses nothing.
                pix = connectedplayer.socialdata.GetThisSocialPair(SocialType.SelvanexClient, out HasPix);
                if (HasPix)
                {
                    SendToThisUser = pix.UID;
                    // The flag is set in the same branch that fills MessageType, heading and
                    // payload, so true means all five fields are set.
                    RequestWasConstructed = true;

                    MessageType = MessageTypeStrings.GetGenericPixBoxBaseMessageTypeToString(GenericPixBoxBaseMessageType.FrindRequest);
                    MessageHeading = "FrndRqst";

                    MessagePayLoad = user.socialpaircontainer.PrimaryDisplayName;                    
                }
            }
        }

        /// <summary>
        /// No account lookup happens here. Both UIDs come from the caller, so every call sets all
        /// five fields and there is no success flag.
        /// </summary>
        public void ConstructAsRemoveFriend(UserData user, string ThisPlauerUID, string RemotePlayerYouAreRemovvingUID)
        {            
            // The user argument is used only for the display name that goes into the payload.
            MessageType = MessageTypeStrings.GetGenericPixBoxBaseMessageTypeToString(GenericPixBoxBaseMessageType.FriendRemoved);
            MessageHeading = "FrndRmove";
            MessagePayLoad = user.socialpaircontainer.PrimaryDisplayName;

            // Falls back to a generic sender name when the player's display name is null or empty.
            if (MessagePayLoad == null || MessagePayLoad.Length == 0)
            {
                MessagePayLoad = "ANOTHER PLAYER";
            }
                        
            // The recipient is the player being removed, and the sender UID is the caller's own,
            // passed in as ThisPlauerUID.
            SendToThisUser = RemotePlayerYouAreRemovvingUID;
            UsersSelvanexUID = ThisPlauerUID;            
        }

        /// <summary>
        /// When the player has no client account, nothing is set. MessageType is never set on this
        /// path.
        /// </summary>
        public void ConstructAsGiftPackRccieved(LocalRecievedPixMessage othermessage, UserData user, string StuffGot)
        {
            bool HasPix = false;
            SocialPair pix = user.socialpaircontainer.GetThisSocialPair(SocialType.SelvanexClient, out HasPix);
            if (HasPix)
            {
                UsersSelvanexUID = pix.UID;
                // The reply goes back to whoever sent the received message.
                SendToThisUser = othermessage.SenderUID;

                MessageHeading = "GP_OK";

                // The display name and UID are joined with no separator, for example "Ann" and
                // "U1" become "AnnU1".
                MessagePayLoad = "GIFT DELIVERY Made To " + user.socialpaircontainer.PrimaryDisplayName + pix.UID + ", " + StuffGot;
            }
        }        

        public void ConstructAsGiftPackError(LocalRecievedPixMessage othermessage, UserData user)
        {
            bool HasPix = false;
            SocialPair pix = user.socialpaircontainer.GetThisSocialPair(SocialType.SelvanexClient, out HasPix);
            if (HasPix)
            {
                UsersSelvanexUID = pix.UID;
                SendToThisUser = othermessage.SenderUID;

                MessageHeading = "GP_Error";

                // For example, a display name "Ann" and UID "U1" give "GIFT DELIVERY FAILED TO
                // AnnU1, CSERROR".
                MessagePayLoad = "GIFT DELIVERY FAILED TO " + user.socialpaircontainer.PrimaryDisplayName + pix.UID + ", CSERROR";
            }
        }


        public void DEBUGConstructNameChangeToSelf(UserData user)
        {
            bool HasPix = false;
            SocialPair pix = user.socialpaircontainer.GetThisSocialPair(SocialType.SelvanexClient, out HasPix);
            if (HasPix)
            {
                UsersSelvanexUID = pix.UID;
                // The sender and the recipient are the same UID, so the message is addressed to
                // the player themself.
                SendToThisUser = pix.UID;

                MessageType = MessageTypeStrings.GetGenericPixBoxBaseMessageTypeToString(GenericPixBoxBaseMessageType.TempDebugMessage);
                MessageHeading = "NmChnge";

                MessagePayLoad = user.socialpaircontainer.PrimaryDisplayName;
            }
        }

        /// <summary>
        /// Sends with the TempDebugMessage type, the same as the debug self-message.
        /// </summary>
        public void ConstructNameChange(UserData user, ConnectedPlayer connectedplayer, out bool RequestWasConstructed)
        {
            bool HasPix = false;
            RequestWasConstructed = false;

            SocialPair pix = user.socialpaircontainer.GetThisSocialPair(SocialType.SelvanexClient, out HasPix);
            if (HasPix)
            {                
                UsersSelvanexUID = pix.UID;

                // This uses the same pix reuse as the friend request: the sender UID is stored
                // first, then pix is overwritten with the target's pair.
                pix = connectedplayer.socialdata.GetThisSocialPair(SocialType.SelvanexClient, out HasPix);
                if (HasPix)
                {
                    SendToThisUser = pix.UID;
                    RequestWasConstructed = true;

                    MessageType = MessageTypeStrings.GetGenericPixBoxBaseMessageTypeToString(GenericPixBoxBaseMessageType.TempDebugMessage);                    
                    MessageHeading = "NmChnge";
                    MessagePayLoad = user.socialpaircontainer.PrimaryDisplayName;
                }
            }
        }

        /// <summary>
        /// SendToThisUser is left unset, so the caller must set the recipient.
        /// </summary>
        public void ConstructClanRequest(UserData user, string ClanID, out bool ConstructSuccessful)
        {
            ConstructSuccessful = false;

            bool HasPix = false;

            SocialPair pix = user.socialpaircontainer.GetThisSocialPair(SocialType.SelvanexClient, out HasPix);
            if (HasPix)
            {
                UsersSelvanexUID = pix.UID;                

                MessageType = MessageTypeStrings.GetGenericPixBoxBaseMessageTypeToString(GenericPixBoxBaseMessageType.RequestClanOwnerInviteYou);
                MessageHeading = "ClRqst";
                MessagePayLoad = user.socialpaircontainer.PrimaryDisplayName;
                // The flag is set last, after every field this method fills.
                ConstructSuccessful = true;
            }
        }

        public void ConstructAsInviteFriendToClan(UserData user, PartyType partyType, string clanId, string clanName, string selvanexId, out bool constructed)
        {
            constructed = false;
            bool HasPix = false;

            SocialPair pix = user.socialpaircontainer.GetThisSocialPair(SocialType.SelvanexClient, out HasPix);
            if (HasPix)
            {
                UsersSelvanexUID = pix.UID;
                // The recipient is the caller's selvanexId rather than a lookup result, so only
                // the sender needs a client account.
                SendToThisUser = selvanexId;

                MessageType = MessageTypeStrings.GetGenericPixBoxBaseMessageTypeToString(GenericPixBoxBaseMessageType.InviteToClan);
                // The payload below joins the partyType enum's name, the clan ID and the clan
                // name. For example, a clan ID "C7" and the name "Wolves" give "<enum
                // name>#C7#Wolves".
                MessageHeading = "ClnInvt";
                // The payload is '#'-separated, so a clan name that contains '#' would add extra
                // fields.
                MessagePayLoad = partyType + "#" + clanId + "#" + clanName;
                constructed = true;
            }
        }

        public void ConstructClanLeave()
        {
        }

        public void ConstructKickPlayerFromClan()
        {
        }        
    }
}
