using System;
using System.Net;
using System.Linq;
using System.IO;
using System.Net.Mail;
using System.Collections.Generic;
 
namespace VelriRex.Messaging
{
    public delegate void ShortMessagingResponseEventHandler(Object sender, string e);

    /// <summary>
    /// Sends SMS by SMTP gateway (type 0) or HTTP gateway (type 1). Type 2 always returns false,
    /// and unknown types send nothing.
    /// </summary>
    public class ShortMessaging
    {
        public event ShortMessagingResponseEventHandler ShortMessagingResponse;
        protected virtual void OnResponse(string e)
        {
            if (ShortMessagingResponse != null) ShortMessagingResponse(this, e);
        }

        public ShortMessaging()
        {

        }

        #region Public methods
        /// <summary>
        /// Send SMS message
        /// </summary>
        /// <param name="aHost">aHost - host</param>
        /// <param name="aType">type</param>
        /// <param name="aParam">parameters</param>
        /// <param name="aPassword">password</param>
        /// <param name="aPhoneNumber">phone number</param>
        /// <param name="aSubject">subject</param>
        /// <param name="aMsg">message</param>
        /// <returns>return true on success otherwise false</returns>
        public bool Send(string aHost, int aType, string aParam, string aPassword, string aPhoneNumber, string aSubject, string aMsg)
        {
            bool aSuccess = false;
            string aInfo = string.Empty;
            // This log line carries the raw aParam, which may hold credentials; only later lines
            // are masked.
            OnResponse("SendSMSMessage : " + aHost + " " + aPhoneNumber + " " + aParam + " " + aSubject + " " + aMsg);
            try
            {
                // aParam is a set of newline-separated key=value lines; for example
                // "Server=a\r\nPort=25" becomes "Server=a&Port=25".
                aInfo = CleanupParams(aParam);
                OnResponse("Formated : " + aInfo);
                switch (aType)
                {
                    case 0:
                        //***Must use '&' else the mail server will skip parameters, cath this type of error pls!
                        aInfo = string.Format(@"{0}&Password={1}", aInfo, aPassword);
                        aSuccess = SendSMSEmailMessage(aSubject, aMsg, aPhoneNumber, aHost, aInfo);
                        break;
                    case 1:
                        aSuccess = SendHTTPSMSMessage(aSubject, aMsg, aPhoneNumber, aHost, aInfo, aPassword);
                        break;
                    case 2:
                        aSuccess = SendAPISMSMessage(aSubject, aMsg, aPhoneNumber, aHost, aInfo);
                        break;
                }
            }
            catch (Exception er)
            {
                // A null aParam fails in CleanupParams and ends up here, returning false.
                OnResponse (er.Message + ", info = " + MaskPassword(aInfo, aPassword));
            }

            return aSuccess;
        }

        #endregion

        #region Private methods


        /// <summary>
        /// Send sms message using http POST/GET with Mail provider e.g bulksms etc
        /// </summary>
        ///Post Data Format:
        ///Use "@message" as place holder for SMS Message 
        ///Use "@phonenumber" as place holder for PhoneNUmber
        ///Use "@password" as place holder for SMS Account password
        ///<param name="subject">subject of the message</param>
        ///<param name="message">String of message to send</param>
        ///<param name="telephoneNumer">Phone Number to send to</param>
        ///<param name="carrierGateway">URL for the SMS server</param>
        ///<returns>bool if true message is sent</returns>
        private bool SendHTTPSMSMessage(string subject, string message, string telephoneNumer, string carrierGateway, string info, string password)
        {
            try
            {
                string sourceData = string.Format(@"subject = {0}, message = {1}, telephoneNumer = {2}, carrierGateway = {3}", subject,message,telephoneNumer,carrierGateway);
                OnResponse(sourceData);

                List<string> messages = SplitSubMessages(message);

                //Extract params from info
                string Method = ExtractInfo(info, "Method");
                string ContentType = ExtractInfo(info, "ContentType");
                
                // Method and ContentType default to POST and form encoding when not given in the
                // parameters.
                if (Method == string.Empty) Method = "POST";
                if (ContentType == string.Empty) ContentType = @"application/x-www-form-urlencoded";
                
                // Placeholders are filled with text that is URL-encoded for form-encoded content.
                // The whole message is sent in one request; the split list is not used.
                if (ContentType.Contains("x-www-form-urlencoded"))
                {
                    message = WebUtility.UrlEncode(message);
                    subject = WebUtility.UrlEncode(subject);
                }
                string postData = PreparePostData(info, telephoneNumer, password, subject, message);

                OnResponse ("postData:" + MaskPassword(postData, password));

                // A trailing '?' is removed so that GET does not end up with a doubled '?'.
                string _carrierGateway = carrierGateway.TrimEnd(new char[] { '?' });
                if (Method == "GET") _carrierGateway = _carrierGateway + "?" + postData;
                
                //init webrequest
                WebRequest rqst = WebRequest.Create(_carrierGateway);
                rqst.Method = Method;
                rqst.ContentType = ContentType;
                
                //create POST header
                if (rqst.Method == "POST")
                {
                    byte[] dataStream = System.Text.Encoding.UTF8.GetBytes(postData);
                    rqst.ContentLength = dataStream.Length;
                    using (Stream rqstStream = rqst.GetRequestStream())
                    {
                        rqstStream.Write(dataStream, 0, dataStream.Length);
                        rqstStream.Close();
                    }
                }

                string aResonse;
                using (WebResponse response = rqst.GetResponse())
                {
                    OnResponse("Response : " + ((HttpWebResponse)response).StatusDescription);
                    using (Stream dataStream2 = response.GetResponseStream())
                    using (StreamReader reader = new StreamReader(dataStream2))
                    {
                        //response string on success: {"ErrorString":"0","Remaining":"0"}
                        //response string on error: {"ErrorString":"-5:phonenumber malformed"}
                        aResonse = reader.ReadToEnd();
                        OnResponse("Response data: " + aResonse);

                        reader.Close();
                        dataStream2.Close();
                    }
                    response.Close();
                }

                // Fails when the body contains "-1", "INVALID", "DENIED" or an ErrorString with a
                // negative code, checked without regard to case. Anything else counts as success.
                if (!(!aResonse.ToUpper().Contains("-1")
                     && !aResonse.ToUpper().Contains("INVALID"))
                     || aResonse.ToUpper().Contains("DENIED")
                     || aResonse.ToUpper().Contains("\"ERRORSTRING\":\"-"))
                {
                    //Sms failed to send try again later
                    return false;
                }
                //either success or failuer
                return true;

            }
            catch (Exception err)
            {
                OnResponse ("SendHTTPSMSMessage:" + err.Message);
            }
            return false;
        }


        ///<summary>
        ///Send sms using API key
        ///</summary>
        private bool SendAPISMSMessage(string subject, string message, string telephoneNumer, string carrierGateway, string info)
        {
            try
            {
                // Each value has its own placeholder, so info is printed too.
                string sourceData = string.Format(@"subject = {0}, message = {1}, telephoneNumer = {2}, carrierGateway = {3}, info = {4}", subject, message, telephoneNumer, carrierGateway,info);
                OnResponse(sourceData);

                List<string> messages = SplitSubMessages(message);
                foreach (string submsg in messages)
                {
                    //Send sms using CDYne
                    if (carrierGateway.ToUpper().Contains("CDYNE.COM"))
                    {
                        try
                        {
                        }
                        catch (Exception err)
                        {
                            string aStr = err.Message;
                            if (err.InnerException != null) aStr = err.InnerException.Message;
                            OnResponse ("SendAPISMSMessage:" + aStr);
                        }
                    }
                }
            }
            catch (Exception err)
            {
                OnResponse ("SendAPISMSMessage:" + err.Message);
            }
            return false;
        }

        /// <summary>
        /// Send sms short-message by Email with gateway provider
        /// </summary>
        ///<param name="subject">subject of the message</param>
        ///<param name="message">String of message to send</param>
        ///<param name="telephoneNumer">Phone Number to send to</param>
        ///<param name="carrierGateway">URL for the SMS server</param>
        ///<returns>bool if true message is sent</returns>
        private bool SendSMSEmailMessage(string subject, string message, string telephoneNumer, string carrierGateway
            , string info)
        {
            try
            {
                string sourceData = string.Format(@"subject = {0}, message = {1}, telephoneNumer = {2}, carrierGateway = {3}, info = {4}", subject, message, telephoneNumer, carrierGateway, MaskPassword(info, ExtractPassword(info)));
                OnResponse(sourceData);

                string to = telephoneNumer + '@' + carrierGateway;
                List<string> messages = SplitSubMessages (message);

                //Extract params from info
                string Server = ExtractInfo(info, "Server");
                string Email = ExtractInfo(info, "Email");
                string Port = ExtractInfo(info, "Port");
                string Password = ExtractPassword(info);
                
                // Sends the full message in one mail; the split list is unused.
                using (MailMessage email = new MailMessage(Email, to, subject, message))
                {
                    using (SmtpClient emailClient = new SmtpClient(Server))
                    if (emailClient != null)
                {
                        // A non-numeric Port throws FormatException, which is caught below and
                        // returns false.
                        if (Port != string.Empty) emailClient.Port = int.Parse(Port);
                        emailClient.UseDefaultCredentials = true;
                        // Giving a password switches to SSL with the Email address as the user
                        // name; without one, the process credentials are used.
                        if (Password!="")
                        {
                            emailClient.UseDefaultCredentials = false;
                            emailClient.EnableSsl = true;
                            emailClient.Credentials = new NetworkCredential(Email, Password);
                        }
                        emailClient.Send(email);
                        OnResponse("Message sent success.");
                    }
                }                
                return true;
            }
            catch (Exception err)
            {
                OnResponse ("SendSMSEmailMessage:" + err.Message);
            }
            return false;
        }

        #endregion

        #region Utility methods


        private string PreparePostData(string postdata, string phonenumber, string password, string subject, string message)
        {
            string formatedPostString = postdata.Replace(@"@message", message);
            formatedPostString = formatedPostString.Replace(@"@phonenumber", phonenumber);
            // When no password or subject is given, the placeholder stays in the text as written.
            if (!string.IsNullOrEmpty(password)) formatedPostString = formatedPostString.Replace(@"@password", password);
            if (!string.IsNullOrEmpty(subject)) formatedPostString = formatedPostString.Replace(@"@subject", subject);
            return formatedPostString;
        }


        private string CleanupParams(string info)
        {
            string aStr = info;
            // Every space is removed, including spaces inside values such as a template text or a
            // password.
            aStr = aStr.Replace(" ", "");
            aStr = aStr.Replace("\n", "&");
            aStr = aStr.Replace("\r", "&");
            // The loop collapses runs of '&' left by CRLF pairs; for example "a\r\nb" becomes
            // "a&&b", then "a&b".
            while (aStr.Contains("&&"))
            {
                aStr = aStr.Replace("&&", "&");
            }
            aStr = aStr.Trim(new char[] { '&' });
            return aStr;
        }

        private string ExtractInfo(string info, string key)
        {
            List<string> lst = new List<string>();
            lst.AddRange(info.Split(new char[] { '&' }));
            // Takes the first entry that starts with the key followed by '='.
            string aStr = lst.Find((p) => p.ToString().StartsWith(key + "=", StringComparison.Ordinal));
            if (aStr != null)
            {
                // TrimStart removes any leading characters from the key's set, not the exact
                // prefix. For "Port=25" with key "Port" it gives "=25", then "25", but a value
                // whose first characters are in that set is cut too.
                aStr = aStr.TrimStart(key.ToCharArray());
                aStr = aStr.TrimStart(new char[] { '=' });
            }
            else aStr = string.Empty;
            return aStr;
        }

        private string ExtractPassword(string info)
        {
            // The password is appended last, so it is read whole even when it contains '&'. A
            // password entry in the parameters comes first and is still used as before.
            const string marker = "&Password=";
            int index = info.LastIndexOf(marker, StringComparison.Ordinal);
            if (index < 0 || info.StartsWith("Password=", StringComparison.Ordinal) || info.IndexOf(marker, StringComparison.Ordinal) < index)
                return ExtractInfo(info, "Password");
            return info.Substring(index + marker.Length);
        }

        private string MaskPassword(string text, string password)
        {
            // Null or empty input is returned unchanged, so an empty password is never masked.
            if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(password)) return text;
            return text.Replace(password, "****");
        }

        private List<string> SplitSubMessages(string message)
        {
            List<string> lst = new List<string>();
            try
            {
                System.Text.RegularExpressions.Regex splitter = new System.Text.RegularExpressions.Regex(
@"(.{1,160})(?:\s|$)");
                lst = splitter.Matches(message).Cast<System.Text.RegularExpressions.Match>().Select(m => m.Groups[1].Value).ToList<string>();
            }
            catch (Exception err)
            {
                OnResponse ("SplitSubMessages:" + err.Message);
            }
            return lst;
        }


        #endregion
    }
}
