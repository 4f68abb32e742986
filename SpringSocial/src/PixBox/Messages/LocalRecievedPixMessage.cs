/*
 * Holds one inbox message received on this device: its UID, sender UID, message type, and a
 * heading plus payload string. A message can be built from its fields, duplicated from another
 * message, or written to and read back from an SEngine save stream. The writer and the reader
 * handle the same five fields in the same order, and that shared order is what lets a saved
 * message load back into the right fields.
 */
using Spring.Comms;

using SEngine;
using SpringSocial.ServerQuery.Inbox;
using SpringSocial.PixBox;
using SpringSocial.PixBox.Messages;
using SpringSocial.ServerQuery;

namespace SpringSocial.PixBox.Messages
{
    public class LocalRecievedPixMessage
    {        
        public string MessageUID;

        public string SenderUID;
        public string PixMessageType;

        public string PayLoadHeading;
        public string PayLoad;

        public LocalRecievedPixMessage(string _MessageUID, string _SenderUID, string _PixMessageType, string _PyLoadHading, string _PayLoad)
        {            
            MessageUID = _MessageUID;

            SenderUID = _SenderUID;
            PixMessageType = _PixMessageType;

            PayLoadHeading = _PyLoadHading;
            PayLoad = _PayLoad;
        }

        /// <summary>
        /// Strings are immutable in C#, so copying the five references is enough to give an
        /// independent message.
        /// </summary>
        public LocalRecievedPixMessage(LocalRecievedPixMessage deepcopythis)
        {
            MessageUID = deepcopythis.MessageUID;
            SenderUID = deepcopythis.SenderUID;
            PixMessageType = deepcopythis.PixMessageType;
            PayLoadHeading = deepcopythis.PayLoadHeading;
            PayLoad = deepcopythis.PayLoad;
        }

        /// <summary>
        /// All five values use the key "p", so only the order, MessageUID through PayLoad, tells
        /// them apart.
        /// </summary>
        public void SaveLocalRecievedPixMessage(SEngine.Writer writer)
        {            
            writer.WriteString("p", MessageUID);

            writer.WriteString("p", SenderUID);
            writer.WriteString("p", PixMessageType);

            writer.WriteString("p", PayLoadHeading);
            writer.WriteString("p", PayLoad);            
        }
                
        /// <summary>
        /// Reads in exactly the order SaveLocalRecievedPixMessage writes, because the key is the
        /// same for every field; a field added to one method has to be added at the same position
        /// in the other.
        /// </summary>
        public LocalRecievedPixMessage(SEngine.Reader reader)
        {            
            reader.ReadString("p", ref MessageUID);
            reader.ReadString("p", ref SenderUID);
            reader.ReadString("p", ref PixMessageType);
            reader.ReadString("p", ref PayLoadHeading);
            reader.ReadString("p", ref PayLoad);            
        }
    }

}
