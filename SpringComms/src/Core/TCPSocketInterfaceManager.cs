/*
 * Keeps the listeners for connection, session and login events, and calls each one for an event,
 * from any thread.
 */
using System;
using System.Collections.Generic;
using Spring.Comms.Interface;

namespace Spring.Comms.Core
{
    public class TCPSocketInterfaceManager
    {
        private List<SpringTCPSocketInterface> mInterfaces = new List<SpringTCPSocketInterface>();

        public void AddInterface(SpringTCPSocketInterface inInterface)
        {
            lock (mInterfaces)
                mInterfaces.Add(inInterface);
        }

        public void Raise(Action<SpringTCPSocketInterface> inCall)
        {
            SpringTCPSocketInterface[] all;
            // Copies under the lock and calls outside it, so a listener that adds another during a
            // call does not change the list being walked.
            lock (mInterfaces)
                all = mInterfaces.ToArray();
            foreach (SpringTCPSocketInterface i in all)
                inCall(i);
        }
    }
}
