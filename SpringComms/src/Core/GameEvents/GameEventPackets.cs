/*
 * Defines the request and reply packets for game events: reading an event's metadata by its id,
 * submitting a score, collecting a reward, registering participation, and listing the event ids
 * available to a client version. Each request pairs with a reply class, and the three set-style
 * replies carry only a success flag s.
 */
using System.Collections.Generic;

namespace Spring.Comms.Core.GameEvents
{
    public enum EVENTLEADERBOARDTYPE
    {
    }

    public enum EventPlatforms
    {
    }

    public class Get_GameEventGetEventMetaFromEventID : DataPacket
    {
        public string ID;
    }

    public class Get_GameEventGetEventMetaFromEventID_Response : DataPacket
    {
        public string ID;
        public int V;
        public string META;
    }

    public class Set_GameEventSubmitEventRequest : DataPacket
    {
        public string EID;
        public int SCORE;
        public string ID;
    }

    public class Set_GameEventSubmitEventRequest_Response : DataPacket
    {
        public bool s;
    }

    public class Set_GameEventCollectReward : DataPacket
    {
        public string EID;
        public string ID;
    }

    public class Set_GameEventCollectReward_Return : DataPacket
    {
        public bool s;
    }

    public class Set_GameEventParticipationRequest : DataPacket
    {
        public string EID;
        public string ID;
    }

    public class Set_GameEventParticipationRequest_Return : DataPacket
    {
        public bool s;
    }

    public class Get_GameEventGetAllEventsIDsFromVersion : DataPacket
    {
        public EventPlatforms P;
        public int PlayersCurrentVersion;
    }

    public class GameEvents_GetGameEventIDsFromCurrentVersion_Response : DataPacket
    {
        /// <summary>
        /// Starts as an empty list, so a reply whose JSON has no IDS field still reads as zero ids
        /// rather than null.
        /// </summary>
        public List<string> IDS = new List<string>();
        public int V;
    }
}
