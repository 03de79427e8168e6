/*
 * Wraps an HTTP REST service and a SignalR hub, with the host and port passed into each call
 * rather than stored. The constructor asks the "token" endpoint for a bearer token through a
 * form-encoded password grant and keeps it in apiToken. The GET and POST helpers send that token
 * in an Authorization header. Most public query methods build a URI for one path, send it through
 * GetRequestMethod and return the raw response body, or an exception message, as a string.
 * connectAsync opens a hub connection and hands alerts and connection-state changes to
 * displyMessage.
 */
using Microsoft.AspNet.SignalR.Client;
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Net;
using System.Threading.Tasks;

namespace VelvoNor
{
    public class CA4KAPI
    {
        /// <summary>
        /// Stays null until connectAsync runs, and each call to connectAsync replaces it with a new
        /// connection.
        /// </summary>
        public HubConnection _signalRConnection;
        private IHubProxy _hubProxy;
        /// <summary>
        /// Empty until a token request succeeds; while it is empty, requests still go out with the
        /// header "Bearer " and nothing after it.
        /// </summary>
        private string apiToken = string.Empty;

        public CA4KAPI(string address, int port, string username, string password)
        {
            // The result is discarded, so a failed login does not stop construction and simply
            // leaves apiToken empty.
            GetAPIToken(address, port, username, password);
        }
        public bool GetAPIToken(string address, int port, string username, string password)
        {
            bool success = false;
            try
            {
                // Cleared before the request, so any failure leaves the token empty rather than
                // keeping the old one; CheckCredentials relies on this and restores the old token
                // itself.
                this.apiToken = string.Empty;
                var client = new RestClient(new UriBuilder(Uri.UriSchemeHttp, address, port, "token").Uri.AbsoluteUri);
                var request = new RestRequest(Method.POST);
                request.AddHeader("Content-Type", "application/x-www-form-urlencoded");
                request.AddParameter("Username", username);
                request.AddParameter("Password", password);
                request.AddParameter("Grant_type", "password");
                IRestResponse response = client.Execute(request);
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    // Only access_token is read from the JSON body; a parse failure is caught
                    // below and yields false.
                    Rootobject res = JsonConvert.DeserializeObject<Rootobject>(response.Content);
                    apiToken = res.access_token;
                    success = true;
                }
            }
            catch (Exception)
            {
            }

            // True only when the server answered 200 and the body deserialized; a network error, a
            // bad status or a bad body all give false.
            return success;
        }

        public event EventHandler StateChanged = (sender, e) => { };

        public void SetTokenEmpty()
        {
            if (!string.IsNullOrEmpty(this.apiToken))
            {
                this.apiToken = string.Empty;
            }
        }
        /// <summary>
        /// Tests a login without losing a working session: the current token is saved because
        /// GetAPIToken clears it, and it is put back if the new login fails, while a success
        /// replaces it with the new token.
        /// </summary>
        public bool CheckCredentials(string address, int port, string username, string password)
        {
            string currentToken = this.apiToken;
            bool valid = GetAPIToken(address, port, username, password);
            if (!valid)
            {
                this.apiToken = currentToken;
            }
            return valid;
        }

        /// <summary>
        /// Sends a HEAD request to the service root without a token and reports true only for
        /// status 200; unlike the other calls, it has no try/catch of its own.
        /// </summary>
        public bool CheckCA4KAPIConnection(string address, int port)
        {
            var success = false;
            var client = new RestClient(new UriBuilder(Uri.UriSchemeHttp, address, port).Uri.AbsoluteUri);
            var request = new RestRequest(Method.HEAD);
            IRestResponse response = client.Execute(request);
            if (response.StatusCode == HttpStatusCode.OK)
            {
                success = true;
            }
            return success;
        }
        public String GetPanels(string address, int port)
        {
            string res = "";
            try
            {
                var strURL = new UriBuilder(Uri.UriSchemeHttp, address, port, "Panel/Panels").Uri;
                
                // An empty result means a non-200 status or a failed request, while exception text
                // from the catch below is returned in place of content, so callers cannot tell the
                // two apart by type.
                res = GetRequestMethod(strURL);
            }
            catch (Exception ex)
            {
                res = ex.Message;
            }

            return res;
        }

        public String GetDoors(string address, int port)
        {
            string res = "";
            try
            {
                var strURL = new UriBuilder(Uri.UriSchemeHttp, address, port, "Reader/Readers").Uri;
                
                res = GetRequestMethod(strURL);
            }
            catch (Exception ex)
            {
                res = ex.Message;
            }

            return res;
        }
        public String GetDoorByCaObjectId(string address, int port, string doorCaObjectId)
        {
            string res = "";
            try
            {
                // The id is put into the query unchanged, giving for example "?caObjectId="
                // followed by the id.
                var strURL = new UriBuilder(Uri.UriSchemeHttp, address, port, "Reader/DoorInfoByCaObjectId", "?caObjectId=" + doorCaObjectId).Uri;
                
                res = GetRequestMethod(strURL);
            }
            catch (Exception ex)
            {
                res = ex.Message;
            }
            return res;
        }
        public String GetEventClassDefinations(string address, int port)
        {
            string res = "";
            try
            {
                var strURL = new UriBuilder(Uri.UriSchemeHttp, address, port, "Events/EventClassDefinations").Uri;
                
                res = GetRequestMethod(strURL);
            }
            catch (Exception ex)
            {
                res = ex.Message;
            }

            return res;
        }
        public String GetDoorStatus(string address, int port)
        {
            string res = "";
            try
            {
                var strURL = new UriBuilder(Uri.UriSchemeHttp, address, port, "Status/GetStatus", "?type=5").Uri;
                
                res = GetRequestMethod(strURL);
            }
            catch (Exception ex)
            {
                res = ex.Message;
            }

            return res;
        }

        public String GetCredentialHolder(string address, int port, string credentialHolderId)
        {
            string res = "";
            try
            {
                var strURL = new UriBuilder(Uri.UriSchemeHttp, address, port, "Badges/BadgeInfoBycaObjectId", "?caObjectId=" + credentialHolderId).Uri;
                res = GetRequestMethod(strURL);
            }
            catch (Exception ex)
            {
                res = ex.Message;
            }
            return res;
        }

        public String GetBadgeInfo(string address, int port, ulong Badge, ushort Facility)
        {
            string res = null;
            try
            {
                // For example, Badge 123 and Facility 45 give the query "?Badge=123&Facility=45".
                var strURL = new UriBuilder(Uri.UriSchemeHttp, address, port, "Badges/BadgeInfo", "?Badge=" + Badge + "&Facility=" + Facility).Uri;
                res = GetRequestMethod(strURL);
            }
            catch (Exception ex)
            {
                res = ex.Message;
            }
            return res;
        }
        public String GetCredentialHolders(string address, int port, string searchString)
        {
            string res = "";
            try
            {
                var strURL = new UriBuilder(Uri.UriSchemeHttp, address, port, "Badges/AllBadgeHolders", "?partitionId=3DC78C7B-C9CE-4485-A835-63D577F623E6").Uri;
                res = GetRequestMethod(strURL);
            }
            catch (Exception ex)
            {
                res = ex.Message;
            }

            return res;
        }

        /// <summary>
        /// Shared GET path for all the query methods: it returns the body only on status 200 and
        /// gives an empty string for any other status or any exception.
        /// </summary>
        private string GetRequestMethod(Uri strURL)
        {
            string res = "";
            try
            {
                var client = new RestClient(strURL.AbsoluteUri);
                var request = new RestRequest(Method.GET);
                request.AddHeader("Authorization", "Bearer " + apiToken);

                IRestResponse response = client.Execute(request);
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    res = response.Content;
                }
            }
            catch (Exception)
            {
                res = string.Empty;
            }

            return res;
        }
        /// <summary>
        /// Returns 0 when the POST result is empty, which covers a non-200 status, an exception or
        /// a 200 with an empty body, and returns 1 otherwise. For example, panel 1, reader 2, time
        /// 5, operation 3 and true give
        /// "?Panel=1&amp;Door=2&amp;Time=5&amp;Operation=3&amp;RequestStatusAfterManualControl=True",
        /// because bool.ToString yields "True".
        /// </summary>
        public int PostDoorOperation(string address, int port, int panel, int reader, int time, int operation, Boolean requestStatus)
        {
            var strURL = new UriBuilder(Uri.UriSchemeHttp, address, port, "Reader/DoorOperation", "?Panel=" + panel + "&Door=" + reader + "&Time=" + time + "&Operation=" + operation + "&RequestStatusAfterManualControl=" + requestStatus.ToString()).Uri;

            if(string.IsNullOrEmpty(PostRequestMethod(strURL)))
            {
                return 0;
            }
            return 1;
        }

        /// <summary>
        /// Same as GetRequestMethod but sends a POST with no body; all the door parameters travel
        /// in the query string.
        /// </summary>
        private string PostRequestMethod(Uri strURL)
        {
            string res = "";
            try
            {
                var client = new RestClient(strURL.AbsoluteUri);
                var request = new RestRequest(Method.POST);
                request.AddHeader("Authorization", "Bearer " + apiToken);

                IRestResponse response = client.Execute(request);
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    res = response.Content;
                }
            }
            catch (Exception)
            {
                res = string.Empty;
            }

            return res;
        }

        public async Task connectAsync(string address, int port)
        {
            var strURL = new UriBuilder(Uri.UriSchemeHttp, address, port, "signalr").Uri;
            _signalRConnection = new HubConnection(strURL.AbsoluteUri);
            // The state handler and the alert handler are attached before Start, so the first
            // Connected change and any early alerts are not missed.
            _signalRConnection.StateChanged += HubConnection_StateChanged;
            _hubProxy = _signalRConnection.CreateHubProxy("alertHubService");
            _hubProxy.On<string>("alertReceived", (message) =>
            {
                displyMessage("alertReceived:"+message);
            });

            try
            {
                await _signalRConnection.Start();
                // Runs only after Start completes, because a hub method cannot be invoked on a
                // connection that has not started.
                await _hubProxy.Invoke("Connect");

            }
            catch (Exception)
            {
                // Any failure from Start or Invoke reaches the caller unchanged, and the
                // connection object stays in _signalRConnection.
                throw;
            }
        }

        private void HubConnection_StateChanged(StateChange obj)
        {
            // Only the Connected and Disconnected states produce a message; other states such as
            // Connecting or Reconnecting are ignored.
            if (obj.NewState == ConnectionState.Connected)
            {
                displyMessage("Connected");
                
            }
            else if (obj.NewState == ConnectionState.Disconnected)
            {
                displyMessage("Disconnected");
                
            }
        }

        /// <summary>
        /// Returns its argument unchanged, and the hub handlers that call it ignore the returned
        /// value.
        /// </summary>
        public String displyMessage(string message)
        {
            return message;

        }
    }


}
