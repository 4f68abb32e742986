/*
 * Defines the base type for all packets, the error packet a failed or unsent request receives, the
 * callback type replies are handed to, and enums for account kind and generic message kind.
 */
using System.Collections.Generic;

namespace Spring.Comms
{
    public enum SocialType
    {
        None,
        Google,
        GameCenter,
        Facebook,
        SteamSelvanex,
        SelvanexClient,
        DEFAULT
    }

    // The value is the index of the message's heading in MessageTypeStrings.headingstrings;
    // the sender-side names share the value of the message their receiver decodes.
    public enum GenericPixBoxBaseMessageType
    {
        RemoteUserSentFriendnRequest = 0,
        RemoteUserConfirmedFriendnRequest = 1,
        RemoteUserDeletedFriendFromFriendsList = 2,
        RemoteUserChangedDisplayName = 3,
        RemoteUserWantsToJoinLocalUsersClan = 4,
        RemoteUserKickedThisUserFromClan = 7,
        RemoteUserRoleChangedInClan = 8,
        RemoteUserSentClanInvite = 9,
        GiftPack_GameSpecific = 10,
        NotGenericMessage = 11,

        /// <summary>
        /// These aliases share the numeric value of the name they point to, so a switch using both
        /// names of one value is a duplicate-case error.
        /// </summary>
        FrindRequest = RemoteUserSentFriendnRequest,
        FriendRemoved = RemoteUserDeletedFriendFromFriendsList,
        TempDebugMessage = RemoteUserChangedDisplayName,
        RequestClanOwnerInviteYou = RemoteUserWantsToJoinLocalUsersClan,
        InviteToClan = RemoteUserSentClanInvite
    }

    public class DataPacket
    {
    }

    public class ErrorDataPacket : DataPacket
    {
        /// <summary>
        /// RequestManager adds this heading to MsgHeadStacks when a request cannot reach the server
        /// or its connection drops.
        /// </summary>
        public const string NotConnected = "NOT CONNECTED TO INTERNET";
        public List<string> MsgHeadStacks = new List<string>();
    }

    public delegate void RequestProcessed(object inResponse);
}
