/*
 * Callbacks a listener implements to hear connection, session and login outcomes, raised through
 * TCPSocketInterfaceManager.
 */
using Spring.Comms.Response;

namespace Spring.Comms.Interface
{
    public interface SpringTCPSocketInterface
    {
        void SessionConnected();
        void SessionDisconnected();
        void LoginSucceded(LoginResponse inResponse);
        void LoginFailed(ErrorDataPacket inEDP);
        void Connected();
        void FailedConnection();
        void Disconnected();
    }
}
