using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Xunit;

namespace VelriRex.Messaging.Tests
{
    public class ShortMessagingTests
    {
        [Fact]
        public void HttpGatewayGetsTheWholeMessageAsOneFormField()
        {
            // The SMS provider's HTTP gateway (type 1): its parameters are the post data with placeholders.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            string gateway = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/sms/";
            free.Stop();
            var listener = new HttpListener();
            listener.Prefixes.Add(gateway);
            listener.Start();
            try
            {
                Task<string> received = Task.Run(() =>
                {
                    HttpListenerContext ctx = listener.GetContext();
                    string body = new StreamReader(ctx.Request.InputStream).ReadToEnd();
                    byte[] reply = System.Text.Encoding.UTF8.GetBytes("{\"ErrorString\":\"0\",\"Remaining\":\"0\"}");
                    ctx.Response.OutputStream.Write(reply, 0, reply.Length);
                    ctx.Response.Close();
                    return body;
                });

                bool sent = new ShortMessaging().Send(gateway, 1, "user=guard\r\nto=@phonenumber\r\ntext=@message", "", "5551234", "", "Doors 3 & 4 forced, 100% open");

                Assert.True(sent);
                var form = System.Web.HttpUtility.ParseQueryString(received.Result);
                Assert.Equal("guard", form["user"]);
                Assert.Equal("5551234", form["to"]);
                Assert.Equal("Doors 3 & 4 forced, 100% open", form["text"]);
            }
            finally
            {
                listener.Close();
            }
        }

        [Fact]
        public void HttpGatewayErrorCodeIsAFailedSend()
        {
            // The gateway's answer to a malformed phone number, as the code's own comment shows it.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            string gateway = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/sms/";
            free.Stop();
            var listener = new HttpListener();
            listener.Prefixes.Add(gateway);
            listener.Start();
            try
            {
                Task.Run(() =>
                {
                    HttpListenerContext ctx = listener.GetContext();
                    byte[] reply = System.Text.Encoding.UTF8.GetBytes("{\"ErrorString\":\"-5:phonenumber malformed\"}");
                    ctx.Response.OutputStream.Write(reply, 0, reply.Length);
                    ctx.Response.Close();
                });

                Assert.False(new ShortMessaging().Send(gateway, 1, "user=guard\r\nto=@phonenumber\r\ntext=@message", "", "55512x", "", "Door 3 forced"));
            }
            finally
            {
                listener.Close();
            }
        }
    }
}
