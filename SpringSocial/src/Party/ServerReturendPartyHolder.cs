/*
 * Carries one party result from the server: the member UIDs and display names, the party type and
 * a request error type, stored by reference exactly as passed, so the lists are shared with the
 * caller.
 */
using System.Collections.Generic;
using Spring.Comms;
using SpringSocial.Server;

namespace SpringSocial.Party
{
    class ServerReturendPartyHolder
    {
        public List<string> UIDs;
        public List<string> DisplayNames;
        public PartyType partyType;
        public ServerRequestErrorType error;
        public ServerReturendPartyHolder(List<string> SelvanexUIDs, List<string> dNames, PartyType _partyType, ServerRequestErrorType err)
        {
            partyType = _partyType;
            UIDs = SelvanexUIDs;
            DisplayNames = dNames;
            error = err;
        }
    }
        
}
