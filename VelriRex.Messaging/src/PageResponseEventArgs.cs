/*
 * Declares the handler signature for paging responses and its event data: a settable response
 * string that starts empty and an integer code that starts at zero.
 */
using System;

namespace VelriRex.Messaging
{
    public delegate  void PageResponseEventHandler(Object sender,PageResponseEventArgs e);

    public class PageResponseEventArgs:System.EventArgs 
    {
        private string response = "";
        public string Response
        {
            set {response = value;}
            get {return response;}
        }
        private int code=0;

        public int Code
        { 
            set {code = value;}
            get { return code; }
        }

        public PageResponseEventArgs()
        { }
    }
}
