/*
 * Keeps the party type given to the constructor for a party and its members.
 */
using System.Collections.Generic;
using Spring.Comms;

namespace SpringSocial.Clans
{
    class PartyAndMembers
    {
        PartyType partyType;

        public PartyAndMembers(List<string> SelvanexUIDs, PartyType _partyType, UserData user)
        {
            partyType = _partyType;
        }
    }
}
