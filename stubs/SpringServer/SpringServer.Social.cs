// Stands in for the maker's game server: SpringSocial's requests (sub-account links, display names, PixBox messages, ghost accounts), answered from the accounts it keeps.
using System.Collections.Generic;
using Spring.Comms;
using SpringSocial;
using SpringSocial.ServerQuery;
using SpringSocial.ServerQuery.SubAccounts;

namespace SpringServerStandIn
{
    public partial class SpringServer
    {
        // Links the platform account to the caller's id; with no id given, to the id it is linked to already, or to a new one.
        private DataPacket OnSubRegister(Account inAcc, Sub_Register inReq)
        {
            Account a;
            if (!string.IsNullOrEmpty(inReq.PIXID))
            {
                if (inReq.PIXID != inAcc.ID)
                    return Error("NOT YOUR ID");
                a = inAcc;
            }
            else if (!mSubAccounts.TryGetValue(SubAccountKey(inReq.SType, inReq.UID), out a))
                a = NewAccount(inAcc.Region);
            if (string.IsNullOrEmpty(inReq.UID) || !Link(inReq.SType, inReq.UID, a))
                return new SubAccountServerResponse { s = false };
            a.Linked[inReq.SType] = new SocialPair(inReq.SType, inReq.UID, inReq.ATOK, "");
            return new SubAccountServerResponse { s = true, PIXID = a.ID };
        }

        // The caller's linked account of that type, or empty when there is none.
        private DataPacket OnGetSubAccount(Account inAcc, Get_SubAccount inReq)
        {
            if (inReq.PIXID != inAcc.ID)
                return Error("NOT YOUR ID");
            SocialPair linked;
            if (!inAcc.Linked.TryGetValue(inReq.SType, out linked))
                return new Get_SubAccountResponse { UID = "", ATOK = "" };
            return new Get_SubAccountResponse { UID = linked.UID, ATOK = linked.AccessToken };
        }

        private DataPacket OnSetDisplayName(Account inAcc, Set_DisplayName inReq)
        {
            if ((inReq.PIXID != inAcc.ID) || string.IsNullOrEmpty(inReq.NAME))
                return new Set_DisplayNameResponse { s = false };
            inAcc.DisplayName = inReq.NAME;
            return new Set_DisplayNameResponse { s = true };
        }

        // Any player's name; empty until the player sets one.
        private DataPacket OnGetDisplayName(Account inAcc, Get_DisplayName inReq)
        {
            Account a;
            if (!mAccounts.TryGetValue(inReq.PIXID ?? "", out a))
                return Error("UNKNOWN ACCOUNT");
            return new Get_DisplayNameResponse { NAME = a.DisplayName };
        }

        // Sent in the caller's own name to a known player, under a new message id.
        private DataPacket OnPushToInbox(Account inAcc, PushToInbox inReq)
        {
            Account to;
            if ((inReq.PIXID != inAcc.ID) || !mAccounts.TryGetValue(inReq.RECID ?? "", out to))
                return new PushToInboxResponse { s = false };
            to.PixBox.Add(new PixBoxMessage { UID = NewID(), SID = inAcc.ID, MT = inReq.MT, MH = inReq.MH, MP = inReq.MP });
            return new PushToInboxResponse { s = true };
        }

        // The caller's messages, less those it says it has used.
        private DataPacket OnGetPixBoxMessages(Account inAcc, Get_PixBoxMessages inReq)
        {
            if (inReq.PIXID != inAcc.ID)
                return Error("NOT YOUR ID");
            List<string> skip = inReq.SKIP ?? new List<string>();
            Get_PixBoxMessagesResponse res = new Get_PixBoxMessagesResponse();
            foreach (PixBoxMessage m in inAcc.PixBox)
                if (!skip.Contains(m.UID))
                    res.MSGS.Add(m);
            return res;
        }

        // The player may leave a ghost id for the one it is logged in as.
        private DataPacket OnResolveGhostConflict(Account inAcc, Resolve_GhostConflict inReq)
        {
            return new Resolve_GhostConflictResponse { s = (inReq.SERVER == inAcc.ID) && (inReq.LOCAL != inAcc.ID) };
        }
    }
}
