using System;
using System.Text;
using System.Net.Sockets;

namespace Spring.Comms.TCP
{
    public class TCPHelper
    {
        
        public static readonly int MSGLENGTH = 4;
        public static readonly int PACKETIDLENGTH = 4;
        public static string CharacterTerminateString = "@!";
		public static byte[] CharacterTerminate = System.Text.Encoding.ASCII.GetBytes(CharacterTerminateString);
		public static readonly int TERMINATELENGTH = CharacterTerminate.Length;
		
		public static string EncodeTo64(string toEncode)
		{
			byte[] toEncodeAsBytes = System.Text.Encoding.ASCII.GetBytes(toEncode);
		    return System.Convert.ToBase64String(toEncodeAsBytes); 		
     	}
    }

    #region PixBoxDB

    #region Log Interface

    public static class Logger
    {
        /// <summary>
        /// Log method that discards the message
        /// </summary>
        /// <param name="_s">String to be logged</param>
        public static void Print(string _s)
        {
            //nop
        }

        /// <summary>
        /// Write a log message to the console
        /// </summary>
        /// <param name="tag">Where the message is from</param>
        /// <param name="message">Speaks for itself</param>
        public static void Log(string tag, string message)
        {
            Console.WriteLine("[" + tag + "] " + message);
        }
    }


    #endregion

    #region PixBoxClasses

    class TCP_MSG
    {
        public string Data;
        public bool RecievedData;

        public TCPRequest OwnerTCPRequest;

        /// <summary>
        /// Constructor
        /// </summary>
        public TCP_MSG()
        {
            Data = "";
            OwnerTCPRequest = null;
            RecievedData = false;
        }
    }

    #endregion

    #endregion    
}
