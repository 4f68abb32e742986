/*
 * Declares request outcome values and the callback type that receives a send-message result.
 */
namespace SpringSocial.Server
{
    public enum ServerRequestErrorType
    {
        Unassigned_None,
        NoError_EverythingIsGreat,
        NoInternet
    }

    public class SocialSereverQueries
    {
        public delegate void DEL_ServerRespondedToSendMessageToOtehrUser(ServerRequestErrorType error);
    }
}
