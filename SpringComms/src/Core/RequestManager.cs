/*
 * Runs request and reply traffic over one TCP connection. StartConnection replaces any earlier
 * link and starts a background reader. SendRequest numbers each request, records it as pending and
 * writes its frame. The reader decodes frames, routes server pushes to the push queue and hands
 * each reply to its pending request. Drop ends a connection once and answers all pending requests
 * with a not-connected error. Deliver runs a callback at once on the current thread or queues it
 * for the pump. mLock guards the client, stream, pending table and id counter, which the sending
 * and reading threads both touch.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using Spring.Comms.TCP;

namespace Spring.Comms.Core
{
    // Owns the TCP connection: sends each request as a frame, reads on its own thread,
    // and hands every reply to the request with the same packet id.
    public class RequestManager
    {
        private SpringCommManager mManager;
        private TcpClient mClient;
        private NetworkStream mStream;
        private Dictionary<string, TCPRequest> mPending = new Dictionary<string, TCPRequest>();
        /// <summary>
        /// Counts from 0 to 9999 and then wraps, e.g. 9999 is followed by 0.
        /// </summary>
        private int mNextPacketID;
        private object mLock = new object();

        public RequestManager(SpringCommManager inManager)
        {
            mManager = inManager;
        }

        public bool StartConnection(string inIP, int inPort)
        {
            // Dropping first answers the old connection's pending requests as not connected before
            // the new one opens.
            ForceDisconnect();
            TcpClient client = new TcpClient();
            try
            {
                client.Connect(inIP, inPort);
            }
            catch (Exception e)
            {
                Logger.Log("RequestManager", e.Message);
                // After a failed connect mClient stays null, so later requests are answered as not
                // connected at once.
                client.Dispose();
                mManager.TCPSocketInterManager.Raise(i => i.FailedConnection());
                return false;
            }
            lock (mLock)
            {
                mClient = client;
                mStream = client.GetStream();
            }
            // The reader is given this client rather than the field, so when it ends it drops only
            // its own connection and never a newer one.
            Thread reader = new Thread(() => ReadLoop(client));
            // As a background thread it does not keep the process alive on exit.
            reader.IsBackground = true;
            reader.Start();
            mManager.TCPSocketInterManager.Raise(i => i.Connected());
            return true;
        }

        public void ForceDisconnect()
        {
            // Drop ignores a null client, so calling this with no connection does nothing.
            Drop(mClient);
        }

        public void SendRequest<Res>(DataPacket inReq, RequestProcessed inRequestProcessed, bool inPump = false)
        {
            // Res only names the type the reply is decoded to; an error reply is still decoded as
            // ErrorDataPacket.
            TCPRequest req = new TCPRequest { ResponseType = typeof(Res), Processed = inRequestProcessed, InPump = inPump };
            TcpClient client;
            lock (mLock)
            {
                client = mClient;
                if (client != null)
                {
                    // Zero-pads the counter to the fixed id width the codec cuts by position, e.g.
                    // 7 becomes 0007 at width 4.
                    req.PacketID = mNextPacketID.ToString("D" + TCPHelper.PACKETIDLENGTH);
                    mNextPacketID = (mNextPacketID + 1) % 10000;
                    // Recorded before writing, so a reply that arrives quickly still finds its
                    // request.
                    mPending[req.PacketID] = req;
                    try
                    {
                        byte[] frame = TCPFrameCodec.Encode(req.PacketID, inReq);
                        // Writing under the lock keeps frames from concurrent senders from
                        // interleaving on the stream.
                        mStream.Write(frame, 0, frame.Length);
                        return;
                    }
                    catch (Exception e)
                    {
                        Logger.Log("RequestManager", e.Message);
                    }
                }
            }
            // Runs after the lock is released because both paths call out to callbacks or
            // listeners. On a write failure the request is already in mPending, so Drop answers it
            // together with the others.
            if (client == null)
                Deliver(req, NotConnectedError());
            else
                Drop(client);
        }

        private void ReadLoop(TcpClient inClient)
        {
            TCPFrameCodec codec = new TCPFrameCodec();
            byte[] buffer = new byte[8192];
            try
            {
                NetworkStream stream = inClient.GetStream();
                int read;
                while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    foreach (TCPFrame frame in codec.Feed(buffer, read))
                    {
                        // Pushes bypass the pending table, so a push never completes a request
                        // even if its id matches one.
                        if (frame.PacketID.StartsWith(SpringCommManager.MSGIDEVENTSTART))
                        {
                            mManager.PushProcessManager.Enqueue(frame);
                            continue;
                        }
                        TCPRequest req;
                        lock (mLock)
                        {
                            // A reply with no pending request, such as one arriving after Drop
                            // cleared the table, is skipped.
                            if (!mPending.Remove(frame.PacketID, out req))
                                continue;
                        }
                        // An error frame is decoded as ErrorDataPacket whatever reply type was
                        // asked for, so callbacks must check the type they receive.
                        Deliver(req, frame.Type == nameof(ErrorDataPacket) ? frame.Data.ToObject<ErrorDataPacket>() : frame.Data.ToObject(req.ResponseType));
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log("RequestManager", e.Message);
            }
            // Reached when Read returns 0 at the end of the stream, or after any read or decode
            // error.
            Drop(inClient);
        }

        // Closes the connection once, tells the listeners, and answers every waiting request as not connected.
        private void Drop(TcpClient inClient)
        {
            List<TCPRequest> waiting;
            lock (mLock)
            {
                // Only the client that is still current is dropped. A second call, or one from an
                // old reader after a reconnect, returns here.
                if ((inClient == null) || (mClient != inClient))
                    return;
                mClient = null;
                mStream = null;
                waiting = new List<TCPRequest>(mPending.Values);
                mPending.Clear();
            }
            inClient.Close();
            mManager.TCPSocketInterManager.Raise(i => i.Disconnected());
            // Callbacks run outside the lock, each getting its own not-connected packet.
            foreach (TCPRequest req in waiting)
                Deliver(req, NotConnectedError());
        }

        private void Deliver(TCPRequest inReq, object inResponse)
        {
            if (inReq.Processed == null)
                return;
            // InPump callbacks run on whichever thread calls the pump's ProcessPump. Others run on
            // the current thread, which for replies is the reader thread.
            if (inReq.InPump)
                mManager.PumpMGR().Enqueue(() => inReq.Processed(inResponse));
            else
                inReq.Processed(inResponse);
        }

        private static ErrorDataPacket NotConnectedError()
        {
            ErrorDataPacket edp = new ErrorDataPacket();
            edp.MsgHeadStacks.Add(ErrorDataPacket.NotConnected);
            return edp;
        }
    }
}
