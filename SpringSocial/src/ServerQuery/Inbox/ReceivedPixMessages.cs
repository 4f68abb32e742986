/*
 * Holds received messages and the ids of consumed ones, adding a message only when its id is
 * neither consumed nor already held. Each list is saved and loaded with the engine's writer and
 * reader as a count followed by its entries. The two lists are saved and loaded separately, so
 * each save must be read back by its matching load in the same order.
 */
using System.Collections.Generic;
using SpringSocial.PixBox.Messages;

namespace SpringSocial.ServerQuery.Inbox
{
    /// <summary>
    /// Inbox messages kept on the device, and the IDs of those already used, which are never taken
    /// in again.
    /// </summary>
    public class ReceivedPixMessages
    {
        public List<LocalRecievedPixMessage> RecievedMessages = new List<LocalRecievedPixMessage>();
        public List<string> ConsumedMessages_UID = new List<string>();

        public void AddRecievedMessage(LocalRecievedPixMessage message)
        {
            // A consumed id blocks the message even after it has left RecievedMessages, so a
            // resent message is not taken in twice.
            if (ConsumedMessages_UID.Contains(message.MessageUID))
            {
                return;
            }
            // Duplicates are found by id: a second message with an id already held is dropped and
            // the first copy is kept.
            for (int i = 0; i < RecievedMessages.Count; i++)
            {
                if (RecievedMessages[i].MessageUID == message.MessageUID)
                {
                    return;
                }
            }
            RecievedMessages.Add(message);
        }

        public void SaveRecievedMessages(SEngine.Writer writer)
        {
            writer.WriteInt("m", RecievedMessages.Count);
            for (int i = 0; i < RecievedMessages.Count; i++)
            {
                RecievedMessages[i].SaveLocalRecievedPixMessage(writer);
            }
        }

        public void LoadRecievedMessages(SEngine.Reader reader)
        {
            int count = 0;
            reader.ReadInt("m", ref count);
            // Replaces rather than appends, so loading twice does not duplicate messages; the
            // duplicate check in AddRecievedMessage is not applied here.
            RecievedMessages.Clear();
            for (int i = 0; i < count; i++)
            {
                // Each message reads its own fields from the reader, so this count must match how
                // many SaveLocalRecievedPixMessage wrote.
                RecievedMessages.Add(new LocalRecievedPixMessage(reader));
            }
        }

        public void SaveConsumedMessages(SEngine.Writer writer)
        {
            writer.WriteInt("c", ConsumedMessages_UID.Count);
            for (int i = 0; i < ConsumedMessages_UID.Count; i++)
            {
                writer.WriteString("c", ConsumedMessages_UID[i]);
            }
        }

        public void LoadConsumedMessages(SEngine.Reader reader)
        {
            int count = 0;
            reader.ReadInt("c", ref count);
            // Cleared before reading, so the loaded ids fully replace the ones held.
            ConsumedMessages_UID.Clear();
            for (int i = 0; i < count; i++)
            {
                string uid = null;
                reader.ReadString("c", ref uid);
                ConsumedMessages_UID.Add(uid);
            }
        }
    }
}
