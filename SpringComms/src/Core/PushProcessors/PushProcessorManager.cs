using System.Collections.Concurrent;
using Spring.Comms.Request;
using Spring.Comms.TCP;

namespace Spring.Comms.Core.PushProcessors
{
    // Packets the server starts itself (ids beginning with SpringCommManager.MSGIDEVENTSTART),
    // handed from the socket thread to the thread that pumps.
    public class PushProcessorManager
    {
        private ConcurrentQueue<TCPFrame> mPushes = new ConcurrentQueue<TCPFrame>();

        public void Enqueue(TCPFrame inPush)
        {
            mPushes.Enqueue(inPush);
        }

        public void ProcessPump()
        {
            TCPFrame push;
            while (mPushes.TryDequeue(out push))
            {
                // the server ends a session by pushing it back
                if (push.Type == nameof(Session))
                    SpringCommManager.Singleton.TCPSocketInterManager.Raise(i => i.SessionDisconnected());
            }
        }
    }
}
