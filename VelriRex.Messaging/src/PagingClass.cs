/*
 * Holds one TCP connection to a paging host and exchanges text lines over it. Init must come
 * first: it checks the host name and connects on Port, which defaults to 444. Each Send writes one
 * command line and blocks until one reply line is read. Failures are rethrown as plain Exception
 * with a looked-up message and the original error as InnerException.
 */
using System;
using VelriRex.Languages;

namespace VelriRex.Messaging
{
    internal class PagingClass
    {
        private System.Net.Sockets.TcpClient oTcpConnect = null;


        private int iPort = 444;

        public int Port
        {
            set { iPort = value; }
            get { return iPort; }
        }
       
        private string sHostName = "";
   
        public string HostName
        {
            set { sHostName = value; }
            get { return sHostName; }
        }

        public string sEmptyHostName;
        public string sUnreachableHost;
        public string sIncompletCommand;
        public string sInitNeeded;


        public  PagingClass()
        {
            // The message texts are looked up once per instance, at construction.
            sEmptyHostName = LanguageLoader.GetText("Host Name/ID can not be empty.", "Host Name/ID can not be empty");
            sUnreachableHost = LanguageLoader.GetText("The host is not reachable.", "The host is not reachable.");
            sIncompletCommand = LanguageLoader.GetText("The command counld not be completed.", "The command counld not be completed.");
            sInitNeeded = LanguageLoader.GetText("You must initialize the TCP Socket prior to sending a command.", "You must initialize the TCP Socket prior to sending a command.");
        }
        public string Init()
        {
            // Only the empty string is rejected here; a null host passes this check, then fails in
            // the TcpClient constructor and is reported as unreachable.
            if (sHostName == "")
            {
                throw new Exception(sEmptyHostName);
            }

            string response = "";
            try
            {
                oTcpConnect = new System.Net.Sockets.TcpClient(sHostName, iPort);
                System.IO.StreamReader oRead = new System.IO.StreamReader(oTcpConnect.GetStream());
            }
            catch(Exception ex)
            {
                throw new Exception(sUnreachableHost, ex);
            }

            return response;
        }

        public string Send(string Command)
        {
            string oResult = "";
            if (oTcpConnect==null)
            {
                throw new Exception("You must initialize the TCP Socket prior to sending a command.");
            }

            try 
            {
                // The writer and reader are left undisposed, because disposing either would also
                // close the shared network stream that later commands need.
                System.IO.StreamWriter oWrite = new System.IO.StreamWriter (oTcpConnect.GetStream());
                System.IO.StreamReader oRead = new System.IO.StreamReader(oTcpConnect.GetStream());

                oWrite.WriteLine(Command);
                oWrite.Flush();
                // ReadLine returns null once the server closes the connection, so callers may
                // receive a null reply.
                oResult = oRead.ReadLine();
            }
            catch(Exception ex)
            {
                throw new Exception(sIncompletCommand, ex);
            }

            return oResult;
        }

        public void Close()
        {
            // Throws a NullReferenceException if Init never created the client.
            oTcpConnect.Close();
        }

    }
}
