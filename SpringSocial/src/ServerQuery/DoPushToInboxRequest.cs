/*
 * Sends a PushToInbox packet through the shared comm manager as soon as it is constructed, then
 * reports one ServerRequestErrorType to the stored delegate: NoInternet for a failed dispatch or
 * lost connection, success when the response's s flag is set, otherwise Unassigned_None.
 */
using Spring.Comms;
using SpringSocial.Server;

namespace SpringSocial.ServerQuery {
    class DoPushToInboxRequest {
        SocialSereverQueries.DEL_ServerRespondedToSendMessageToOtehrUser delegateCallback;

        public DoPushToInboxRequest(PushToInbox inDataPacket, SocialSereverQueries.DEL_ServerRespondedToSendMessageToOtehrUser inDelegate) {
            delegateCallback = inDelegate;

            // Called last in the constructor, so the callback is stored before any path can invoke
            // it.
            DoRequest(inDataPacket);
        }

        private void DoRequest(PushToInbox inDataPacket) {
            bool didCall = SpringCommManager.Singleton.DoRequest<PushToInboxResponse>(inDataPacket, CallToDelegate, true);

            if (didCall == false) {
                delegateCallback(ServerRequestErrorType.NoInternet);
            }
        }

        private void CallToDelegate(object resp) {
            PushToInboxResponse firstResp = resp as PushToInboxResponse;

            if (firstResp == null) {
                ErrorDataPacket errPacket = resp as ErrorDataPacket;

                // A response that is neither packet type also counts as NoInternet.
                if (errPacket == null || errPacket.MsgHeadStacks[0] == "NOT CONNECTED TO INTERNET") {
                    delegateCallback(ServerRequestErrorType.NoInternet);
                } else {
                    delegateCallback(ServerRequestErrorType.Unassigned_None);
                }
            } else {
                if (firstResp.s) {
                    delegateCallback(ServerRequestErrorType.NoError_EverythingIsGreat);
                } else {
                    delegateCallback(ServerRequestErrorType.Unassigned_None);
                }
            }
        }
    }
}
