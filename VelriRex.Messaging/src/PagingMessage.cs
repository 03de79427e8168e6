/*
 * Static counterpart of Paging that runs the same paging command sequence and returns a text
 * transcript instead of raising events. Each completed command adds the command line and its
 * reply, each followed by CR LF. On failure the exception message is appended and the connection
 * closed, so errors inside the sequence come back in the returned string rather than as an
 * exception.
 */
using System;
using VelriRex.Languages;

namespace VelriRex.Messaging
{
    /// <summary>
    /// Summary description for Paging.
    /// </summary>
    public class PagingMessage
    {
        /// <summary>
        /// The private constructor prevents instances, so only the static Send overloads are used.
        /// </summary>
        private PagingMessage()
        {
        }

        public static string Send(string hostName, int port, string number, string message)
        {
            return Send(hostName, port, number, message, "");
        }



        public static string Send(string hostName, int port, string number, string message, string subject, string callerID, string holdUntilTime)
		{
            string result = "";
			PagingClass Paging = new PagingClass();
            Paging.HostName = hostName;
            Paging.Port = port;

			try
			{
                // Init returns an empty string, so the transcript starts with a bare CR LF.
                result = Paging.Init() + "\r\n";

                string oResult = Paging.Send("PAGE " + number);
                // Example: number 42 with reply OK appends PAGE 42, CR LF, OK, CR LF; a null reply
                // leaves just the two line breaks.
                result = result + "PAGE " + number + "\r\n" + oResult + "\r\n";
                if (holdUntilTime.Length>0)
                {
                    oResult = Paging.Send("HOLD " + holdUntilTime);
                    result = result + "HOLD " + holdUntilTime + "\r\n" + oResult + "\r\n";
                }
                if (callerID.Length>0)
                {
                    oResult = Paging.Send("CALL " + callerID);
                    result = result + "CALL " + callerID + "\r\n" + oResult + "\r\n";
                }
                if (subject.Length > 0)
                {
                    oResult = Paging.Send("SUBJ " + subject);
                    result = result + "SUBJ " + subject + "\r\n" + oResult + "\r\n";
                }
                oResult = Paging.Send("MESS " + message);
                result = result + "MESS " + message + "\r\n" + oResult + "\r\n";

                oResult = Paging.Send("SEND");
                result = result + "SEND" + "\r\n" + oResult + "\r\n";

                oResult = Paging.Send("QUIT");
                result = result + "QUIT" + "\r\n" + oResult + "\r\n";

                // When an exception occurs, the connection is closed in the catch block instead.
                Paging.Close();
			}
			catch (System.Exception er)
			{
				// The failing command is not echoed, and the message is joined to the transcript
				// without a line break before it.
				result += er.Message.ToString();
				try
				{
					Paging.Close();
				}
				catch (System.Exception)
				{
				}
			}

            return result;
		}

        public static string Send(string hostName, int port, string number, string message, string subject, string callerID)
		{
			return Send(hostName,port,number,message,subject,callerID, "");
		}

        public static string Send(string hostName, int port, string number, string message, string subject)
        {
            return Send(hostName, port, number, message, subject, "");
		}
	}
}
