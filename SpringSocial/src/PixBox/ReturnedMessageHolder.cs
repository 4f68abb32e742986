using Spring.Comms;

using SEngine;
using SpringSocial.ServerQuery.Inbox;
using SpringSocial.PixBox;
using SpringSocial.Utils;

namespace SpringSocial.PixBox
{
    class ReturnedMessageHolder //For Selvanex or Other, store the messages to be displayed
    {
        /// <summary>
        /// Always returns false. There are no stored messages yet.
        /// </summary>
        public static bool UpdateReturnedMessageHolder() //if there is new messaging return true
        {
            return false;
        }
    }
    class MessageData
    {
    }
}
