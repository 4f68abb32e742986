/*
 * Queues callbacks from other threads to run when ProcessPump is called, and lets a
 * ResponseHandler be passed wherever a RequestProcessed callback is expected.
 */
using System;
using System.Collections.Concurrent;

namespace Spring.Comms.Core
{
    // Holds what the socket thread received until the game thread pumps it.
    public class RequestPumpManager
    {
        private ConcurrentQueue<Action> mQueue = new ConcurrentQueue<Action>();

        public void Enqueue(Action inAction)
        {
            mQueue.Enqueue(inAction);
        }

        public void ProcessPump()
        {
            Action a;
            // Actions queued during the drain also run in this call, since the loop continues
            // until the queue is empty.
            while (mQueue.TryDequeue(out a))
                a();
        }
    }

    public abstract class ResponseHandler
    {
        public abstract void Process(object inResponse);

        public static implicit operator RequestProcessed(ResponseHandler inHandler)
        {
            return inHandler.Process;
        }
    }
}
