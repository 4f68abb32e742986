/*
 * Exercises Spring.Comms without a server: the PixBox message-type string tables, StringCipher's
 * encrypt and decrypt round trips, SpringCommManager answering a request when nothing is
 * connected, and TCPFrameCodec's framing of a byte stream. Each test builds its own inputs, and
 * only the third depends on pumping the manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Spring.Comms;
using Spring.Comms.Core;
using Spring.Comms.Request;
using Spring.Comms.Response;
using Spring.Comms.TCP;
using Spring.Comms.Utils;
using Xunit;

namespace ObtaTix.Tests.Comms
{
    public class CommsLocalTests
    {
        [Fact]
        public void MessageTypeStringsMapEveryHeadingBothWaysAndSenderNamesEncodeToTheirReceivers()
        {
            MessageTypeStrings.SetUpStrings();
            // Every heading string must parse to a type that prints back as the same string, so
            // the two lookups stay inverse over the whole table.
            for (int i = 0; i < MessageTypeStrings.headingstrings.Length; i++)
            {
                GenericPixBoxBaseMessageType t = MessageTypeStrings.GetStringToGenericPixBoxBaseMessageType(MessageTypeStrings.headingstrings[i]);
                Assert.Equal(MessageTypeStrings.headingstrings[i], MessageTypeStrings.GetGenericPixBoxBaseMessageTypeToString(t));
            }
            // Both directions have a fallback: the non-generic type prints as NOTPARSED, and a
            // string that is not a heading parses as the non-generic type.
            Assert.Equal("NOTPARSED", MessageTypeStrings.GetGenericPixBoxBaseMessageTypeToString(GenericPixBoxBaseMessageType.NotGenericMessage));
            Assert.Equal(GenericPixBoxBaseMessageType.NotGenericMessage, MessageTypeStrings.GetStringToGenericPixBoxBaseMessageType("xyz"));

            // A sender's type is printed and then parsed, and must come back as the receiver's
            // type. This is what the assertions below check for each of these five pairs, so their
            // strings differ from a plain round trip.
            var senderToReceiver = new Dictionary<GenericPixBoxBaseMessageType, GenericPixBoxBaseMessageType>
            {
                { GenericPixBoxBaseMessageType.FrindRequest, GenericPixBoxBaseMessageType.RemoteUserSentFriendnRequest },
                { GenericPixBoxBaseMessageType.FriendRemoved, GenericPixBoxBaseMessageType.RemoteUserDeletedFriendFromFriendsList },
                { GenericPixBoxBaseMessageType.TempDebugMessage, GenericPixBoxBaseMessageType.RemoteUserChangedDisplayName },
                { GenericPixBoxBaseMessageType.RequestClanOwnerInviteYou, GenericPixBoxBaseMessageType.RemoteUserWantsToJoinLocalUsersClan },
                { GenericPixBoxBaseMessageType.InviteToClan, GenericPixBoxBaseMessageType.RemoteUserSentClanInvite },
            };
            foreach (var pair in senderToReceiver)
                Assert.Equal(pair.Value, MessageTypeStrings.GetStringToGenericPixBoxBaseMessageType(MessageTypeStrings.GetGenericPixBoxBaseMessageTypeToString(pair.Key)));
        }

        [Fact]
        public void StringCipherRoundTripsBothFormsWithA256BitBlock()
        {
            // 680 characters, including non-ASCII ones, so the ciphertext spans many blocks and
            // exercises character encoding.
            string text = string.Concat(Enumerable.Repeat("Obbenex rush \u00e9t\u00e9 ", 40));
            string sealedText = StringCipher.Encrypt(text, "pass");
            // The decoded ciphertext must be whole 32-byte (256-bit) blocks.
            Assert.Equal(0, Convert.FromBase64String(sealedText).Length % 32);
            Assert.Equal(text, StringCipher.Decrypt(sealedText, "pass"));

            // The key starts as null and is passed by ref to each keyed overload, so the same
            // variable is shared by GetRijndael, Encrypt and Decrypt.
            byte[] key = null;
            Rijndael rijn = StringCipher.GetRijndael("comm key", ref key);
            Assert.Equal(256, rijn.BlockSize);
            string viaKey = StringCipher.Encrypt(text, rijn, ref key);
            Assert.Equal(text, StringCipher.Decrypt(viaKey, rijn, ref key));
            // A wrong passphrase must fail with an exception rather than return wrong text.
            Assert.ThrowsAny<Exception>(() => StringCipher.Decrypt(sealedText, "other"));
        }

        [Fact]
        public void SingletonIsMadeAndARequestWithNoConnectionReachesItsHandlerAsNotConnected()
        {
            SpringCommManager scm = SpringCommManager.Singleton;
            Assert.NotNull(scm);
            Assert.False(scm.ConnectedToServer);

            var m = new SpringCommManager();
            m.Initialize();
            var got = new List<object>();
            // With no connection, the handler is not called at once; the reply waits until
            // PumpAndDump delivers it as an ErrorDataPacket.
            m.CRM.SendRequest<GetPixIDResponse>(new GetPixID(), r => got.Add(r), true);
            Assert.Empty(got);
            m.PumpAndDump();
            var err = Assert.IsType<ErrorDataPacket>(Assert.Single(got));
            Assert.Equal("NOT CONNECTED TO INTERNET", err.MsgHeadStacks[0]);
        }

        [Fact]
        public void CodecSplitsTwoFramesInOneReadAndWaitsForAPartialOne()
        {
            byte[] a = TCPFrameCodec.Encode("0001", new Session { SCOMMKEY = "k\u00e9y" });
            byte[] b = TCPFrameCodec.Encode("!abc", new LoginResponse { ATOK = "t", PIXID = "p" });
            byte[] both = a.Concat(b).ToArray();
            var codec = new TCPFrameCodec();
            // All but the last three bytes of frame a give no frame; the codec must keep the
            // partial bytes until more arrive.
            Assert.Empty(codec.Feed(both, a.Length - 3));
            // The remaining bytes complete a and hold all of b, so one feed yields both frames in
            // order.
            var frames = codec.Feed(both.Skip(a.Length - 3).ToArray(), both.Length - a.Length + 3);
            Assert.Equal(new[] { "0001", "!abc" }, frames.Select(f => f.PacketID));
            Assert.Equal("k\u00e9y", frames[0].Data.ToObject<Session>().SCOMMKEY);
            Assert.Equal("LoginResponse", frames[1].Type);
            Assert.Equal((byte)'!', a[a.Length - 1]);
            // A short, malformed byte sequence must throw FormatException rather than be held as a
            // partial frame.
            Assert.Throws<FormatException>(() => new TCPFrameCodec().Feed(new byte[] { 0, 0, 0, 1, 0 }, 5));
        }
    }
}
