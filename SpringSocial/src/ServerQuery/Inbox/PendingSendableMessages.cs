/*
 * Keeps outgoing messages in the order they were added, so the oldest is always at index 0. A
 * caller can take the oldest and later remove it by reference.
 */
using System.Collections.Generic;
using SpringSocial.PixBox.Messages;

namespace SpringSocial.ServerQuery.Inbox
{
    /// <summary>
    /// Outgoing inbox messages, oldest first, until the server has taken them.
    /// </summary>
    public class PendingSendableMessages
    {
        List<SendableMessageFromClient> messages = new List<SendableMessageFromClient>();

        public void AddSendableMessage(SendableMessageFromClient sendablemessage)
        {
            messages.Add(sendablemessage);
        }

        public SendableMessageFromClient GetOldestMessage()
        {
            // Returns null rather than throwing when nothing is queued.
            return messages.Count > 0 ? messages[0] : null;
        }

        public void RemoveMessage(SendableMessageFromClient sendablemessage)
        {
            // Removes the first entry equal to it; a message that is not in the list is ignored.
            messages.Remove(sendablemessage);
        }
    }
}
