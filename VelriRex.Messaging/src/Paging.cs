/*
 * Sends one page over a line-based TCP session through PagingClass and reports each server reply
 * by raising PagingResponse. The main Send connects, issues PAGE, then HOLD, CALL and SUBJ only
 * for non-empty text, then MESS, SEND and QUIT, raising the event after each step. Any failure
 * stops the sequence, raises the event once more with the error, and closes the connection.
 * Shorter overloads pass empty strings for the omitted trailing arguments.
 */
using System;
namespace VelriRex.Messaging
{
    public class Paging
    {

        /// <summary>
        /// PageResponse event Occurs for each command sent
        /// </summary>
        public event PageResponseEventHandler PagingResponse;

        protected virtual void OnResponse(PageResponseEventArgs e)
        {
           if (PagingResponse != null) PagingResponse(this, e);
        }

        public Paging()
        {
        }

        public void Send(string hostName, int port, string number, string message, string subject, string callerID, string holdUntilTime)
        {

                PagingClass Paging = new PagingClass();
                Paging.HostName = hostName;
                Paging.Port = port;
                // One event object is reused and overwritten at every step, so a handler that
                // keeps a reference sees later responses replace earlier ones.
                PageResponseEventArgs e = new PageResponseEventArgs();
                try
                {
                    // Init returns an empty string, so the first event carries only a CR LF line
                    // break.
                    e.Response = Paging.Init() + "\r\n" ;
                    OnResponse (e);

                    e.Response = Paging.Send("PAGE " + number);

                    OnResponse(e);

                    // A null holdUntilTime, callerID or subject throws here and is handled by the
                    // catch the same way as a network failure.
                    if (holdUntilTime.Length > 0)
                    {
                        e.Response = Paging.Send("HOLD " + holdUntilTime);
                        OnResponse (e);
                }
                    if (callerID.Length > 0)
                    {
                        e.Response =Paging.Send("CALL " + callerID);
                        OnResponse (e);
                }
                    if (subject.Length > 0)
                    {
                        e.Response =Paging.Send("SUBJ " + subject);
                        OnResponse (e);
                }
                    e.Response = Paging.Send("MESS " + message);
                    OnResponse (e);

                    e.Response = Paging.Send("SEND");
                        OnResponse (e);

                    e.Response =Paging.Send("QUIT");
                    OnResponse (e);

                    // Not reached when a command throws; the catch block closes the connection then.
                    Paging.Close();
                }
                catch (System.Exception er)
                {
                // Appended, not assigned: the error text follows the last reported response, which
                // is still empty when Init itself failed.
                e.Response+=er.Message.ToString();
                OnResponse (e);
                try
                {
                    // Close can itself throw, for example when Init failed and no client exists;
                    // the empty catch keeps that from escaping Send.
                    Paging.Close();
                }
                catch (System.Exception)
                {
                }
            }
        }


        public void Send(string hostName, int  port, string number, string message, string subject, string callerID)
              {
                  Send(hostName, port, number, message, subject, callerID, "");
              }


        public void Send(string hostName, int port, string number, string message, string subject)
        {
            Send(hostName, port, number, message, subject, "");
        }

        public void Send(string hostName, int port, string number, string message)
        {
            Send(hostName, port, number, message, "");

        }

    }

}
