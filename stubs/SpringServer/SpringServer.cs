// Stands in for the maker's game server (the other end of Spring.Comms): its listener, connections and packet dispatch, on 127.0.0.1 only.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Newtonsoft.Json.Linq;
using Spring.Comms;
using Spring.Comms.TCP;

namespace SpringServerStandIn
{
    // Answers one request: the reply (a response or an ErrorDataPacket), or null to send none.
    public delegate DataPacket PacketHandler(ServerConnection inConn, JToken inData);

    public partial class SpringServer
    {
        private TcpListener mListener;
        private int mPort;
        private bool mStopped;
        private int mPushCount;
        private List<ServerConnection> mConnections = new List<ServerConnection>();
        // Keyed by the envelope's type name, so a packet 003 does not know is one more entry.
        private Dictionary<string, PacketHandler> mHandlers = new Dictionary<string, PacketHandler>();
        // Guards the handlers and all the state they keep.
        private object mLock = new object();

        public TextWriter Log;

        // inPort 0 picks a free port. Each region version is "gameCode=version", or a bare version for every game code.
        public SpringServer(int inPort, params string[] inRegionVersions)
        {
            mPort = inPort;
            foreach (string rv in inRegionVersions)
            {
                int eq = rv.IndexOf('=');
                mRegionVersions[eq < 0 ? "" : rv.Substring(0, eq)] = rv.Substring(eq + 1);
            }
            AddHandlers();
        }

        public int Port
        {
            get
            {
                return mPort;
            }
        }

        public void On(string inTypeName, PacketHandler inHandler)
        {
            lock (mLock)
                mHandlers[inTypeName] = inHandler;
        }

        public void On<T>(Func<ServerConnection, T, DataPacket> inHandler) where T : DataPacket
        {
            On(typeof(T).Name, (c, d) => inHandler(c, d.ToObject<T>()));
        }

        // For packets that need a logged-in account; refused with an error otherwise.
        public void OnLoggedIn<T>(Func<Account, T, DataPacket> inHandler) where T : DataPacket
        {
            On<T>((c, p) => ((c.Session == null) || (c.Session.Account == null)) ? Error("NOT LOGGED IN") : inHandler(c.Session.Account, p));
        }

        public SpringServer Start()
        {
            mListener = new TcpListener(IPAddress.Loopback, mPort);
            mListener.Start();
            mPort = ((IPEndPoint)mListener.LocalEndpoint).Port;
            Thread accept = new Thread(AcceptLoop);
            accept.IsBackground = true;
            accept.Start();
            return this;
        }

        public void Stop()
        {
            ServerConnection[] all;
            lock (mConnections)
            {
                mStopped = true;
                all = mConnections.ToArray();
            }
            mListener.Stop();
            foreach (ServerConnection c in all)
                c.Close();
        }

        private void AcceptLoop()
        {
            try
            {
                while (true)
                {
                    ServerConnection conn = new ServerConnection(mListener.AcceptTcpClient());
                    lock (mConnections)
                    {
                        if (mStopped)
                        {
                            conn.Close();
                            return;
                        }
                        mConnections.Add(conn);
                    }
                    Thread reader = new Thread(() => ReadLoop(conn));
                    reader.IsBackground = true;
                    reader.Start();
                }
            }
            catch (Exception e)
            {
                Write("listener stopped: " + e.Message);
            }
        }

        private void ReadLoop(ServerConnection inConn)
        {
            TCPFrameCodec codec = new TCPFrameCodec();
            byte[] buffer = new byte[8192];
            try
            {
                NetworkStream stream = inConn.Client.GetStream();
                int read;
                while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    foreach (TCPFrame frame in codec.Feed(buffer, read))
                    {
                        DataPacket reply = Dispatch(inConn, frame);
                        Write(frame.PacketID + " " + frame.Type + " -> " + (reply == null ? "no reply" : reply.GetType().Name));
                        if (reply != null)
                            inConn.Send(frame.PacketID, reply);
                    }
                }
            }
            catch (Exception e)
            {
                Write("connection dropped: " + e.Message);
            }
            inConn.Close();
            lock (mConnections)
                mConnections.Remove(inConn);
        }

        private DataPacket Dispatch(ServerConnection inConn, TCPFrame inFrame)
        {
            lock (mLock)
            {
                PacketHandler handler;
                if ((inFrame.Type == null) || !mHandlers.TryGetValue(inFrame.Type, out handler))
                    return Error("UNKNOWN PACKET " + inFrame.Type);
                try
                {
                    return handler(inConn, inFrame.Data);
                }
                catch (Exception e)
                {
                    return Error("BAD REQUEST " + e.Message);
                }
            }
        }

        // Sends a packet the server starts itself: its id begins with SpringCommManager.MSGIDEVENTSTART.
        private void Push(ServerConnection inConn, DataPacket inPacket)
        {
            mPushCount = (mPushCount + 1) % 1000;
            try
            {
                inConn.Send(SpringCommManager.MSGIDEVENTSTART + mPushCount.ToString("D" + (TCPHelper.PACKETIDLENGTH - SpringCommManager.MSGIDEVENTSTART.Length)), inPacket);
            }
            catch (Exception e)
            {
                Write("push lost: " + e.Message);
            }
        }

        public static ErrorDataPacket Error(string inMessage)
        {
            ErrorDataPacket edp = new ErrorDataPacket();
            edp.MsgHeadStacks.Add(inMessage);
            return edp;
        }

        private void Write(string inLine)
        {
            TextWriter log = Log;
            if (log != null)
                log.WriteLine("[SpringServer] " + inLine);
        }
    }

    public class ServerConnection
    {
        internal TcpClient Client;
        internal SessionState Session;
        private object mWriteLock = new object();

        internal ServerConnection(TcpClient inClient)
        {
            Client = inClient;
        }

        public void Send(string inPacketID, DataPacket inPacket)
        {
            byte[] frame = TCPFrameCodec.Encode(inPacketID, inPacket);
            lock (mWriteLock)
                Client.GetStream().Write(frame, 0, frame.Length);
        }

        public void Close()
        {
            Client.Close();
        }
    }
}
