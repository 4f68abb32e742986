/*
 * Holds a pending request's bookkeeping, a decoded frame, and the codec that turns packets into
 * length-prefixed frames and back. Encode puts the packet id first, then the packet's type name
 * and JSON in Base64. Feed buffers socket bytes across calls, because one read may hold part of a
 * frame or several, and returns each frame once its full length has arrived.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Spring.Comms.TCP
{
    public class TCPRequest
    {
        public string PacketID;
        public Type ResponseType;
        public RequestProcessed Processed;
        /// <summary>
        /// True when the callback should run from the pump rather than on the reading thread.
        /// </summary>
        public bool InPump;
    }

    public class TCPFrame
    {
        public string PacketID;
        public string Type;
        public JToken Data;
    }

    // Wire format: [MSGLENGTH bytes: big-endian length of all that follows]
    // [PACKETIDLENGTH ASCII characters: packet id][Base64 of the UTF-8 JSON {"T":packet type name,"D":packet}][CharacterTerminateString].
    // A reply carries the id of its request; ids starting with SpringCommManager.MSGIDEVENTSTART are pushes from the server.
    public class TCPFrameCodec
    {
        private List<byte> mBuffer = new List<byte>();

        public static byte[] Encode(string inPacketID, object inPacket)
        {
            JObject env = new JObject();
            env["T"] = inPacket.GetType().Name;
            env["D"] = JToken.FromObject(inPacket);
            // Base64 keeps the body ASCII, so its byte count equals its character count and the id
            // and terminator can be cut by position.
            byte[] body = Encoding.ASCII.GetBytes(inPacketID + Convert.ToBase64String(Encoding.UTF8.GetBytes(env.ToString(Formatting.None))) + TCPHelper.CharacterTerminateString);
            byte[] frame = new byte[TCPHelper.MSGLENGTH + body.Length];
            for (int i = 0; i < TCPHelper.MSGLENGTH; i++)
                frame[i] = (byte)(body.Length >> (8 * (TCPHelper.MSGLENGTH - 1 - i)));
            Array.Copy(body, 0, frame, TCPHelper.MSGLENGTH, body.Length);
            return frame;
        }

        // Adds what the socket read and returns every frame now complete.
        public List<TCPFrame> Feed(byte[] inData, int inCount)
        {
            List<TCPFrame> frames = new List<TCPFrame>();
            for (int i = 0; i < inCount; i++)
                mBuffer.Add(inData[i]);
            while (mBuffer.Count >= TCPHelper.MSGLENGTH)
            {
                int length = 0;
                for (int i = 0; i < TCPHelper.MSGLENGTH; i++)
                    length = (length << 8) | mBuffer[i];
                // A length too small to hold an id and a terminator means the stream is out of
                // step; the exception ends the read loop.
                if (length < TCPHelper.PACKETIDLENGTH + TCPHelper.TERMINATELENGTH)
                    throw new FormatException("frame too short");
                // Part of the frame has not arrived yet; the bytes stay buffered for the next
                // Feed.
                if (mBuffer.Count < TCPHelper.MSGLENGTH + length)
                    break;
                string body = Encoding.ASCII.GetString(mBuffer.GetRange(TCPHelper.MSGLENGTH, length).ToArray());
                // Removed before the checks below, so a malformed frame is consumed even when it
                // throws.
                mBuffer.RemoveRange(0, TCPHelper.MSGLENGTH + length);
                if (!body.EndsWith(TCPHelper.CharacterTerminateString))
                    throw new FormatException("frame not terminated");
                string json = Encoding.UTF8.GetString(Convert.FromBase64String(body.Substring(TCPHelper.PACKETIDLENGTH, length - TCPHelper.PACKETIDLENGTH - TCPHelper.TERMINATELENGTH)));
                JObject env = JObject.Parse(json);
                frames.Add(new TCPFrame { PacketID = body.Substring(0, TCPHelper.PACKETIDLENGTH), Type = (string)env["T"], Data = env["D"] });
            }
            return frames;
        }
    }
}
