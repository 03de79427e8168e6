using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Mail;
using QRCoder;

namespace VelriRex.KnownObjects
{
    /// <summary>
    /// The mobile credential of a badge: a text that names the badge, its person and the locks
    /// (LockId of the readers marked IsSelected) that the phone may open. It is sent by SMS (the
    /// carrier's e-mail gateway, mobile@smsDomain), by e-mail, or to the credential cloud (whose
    /// answer is the PIN, mailed to the person), or shown as a QR code.
    /// </summary>
    public static class MobileCrendenttial
    {
        /// <summary>
        /// Returns 0 for a QR code, 1 SMS failed, 2 e-mail sent, 3 SMS sent, 4 upload done,
        /// 5 e-mail failed, 6 upload failed; a failure leaves its message in errString.
        /// </summary>
        public static int SendPhoneCredential(long badge, string mobileNumber, DataTable readers, MobileCredentialType type, out string credential,
            string tabName, string email, string smsDomain, string mailServer, string mailFrom, int mailPort, string mailPassword, string cloudUri,
            ref string errString, string personId, out string cloudPin, string personName)
        {
            string locks = readers == null ? string.Empty : string.Join(",", readers.Rows.Cast<DataRow>()
                .Where(r => readers.Columns.Contains("IsSelected") && r["IsSelected"] is bool && (bool)r["IsSelected"]).Select(r => Convert.ToString(r["LockId"])));
            credential = string.Format("Badge={0};Person={1};Name={2};Locks={3}", badge, personId, personName, locks);
            cloudPin = string.Empty;
            try
            {
                switch (type)
                {
                    case MobileCredentialType.SMS:
                        SendMail(mailServer, mailFrom, mailPort, mailPassword, mobileNumber + "@" + smsDomain, credential);
                        return 3;
                    case MobileCredentialType.Email:
                        SendMail(mailServer, mailFrom, mailPort, mailPassword, email, credential);
                        return 2;
                    case MobileCredentialType.Cloud:
                        using (WebClient client = new WebClient())
                            cloudPin = client.UploadString(cloudUri, credential).Trim();
                        SendMail(mailServer, mailFrom, mailPort, mailPassword, email, "PIN=" + cloudPin);
                        return 4;
                    default:
                        return 0;
                }
            }
            catch (Exception e)
            {
                errString = e.Message;
                return type == MobileCredentialType.SMS ? 1 : type == MobileCredentialType.Email ? 5 : 6;
            }
        }

        private static void SendMail(string server, string from, int port, string password, string to, string body)
        {
            using (MailMessage message = new MailMessage(from, to, "Mobile Credential", body))
            using (SmtpClient client = new SmtpClient(server, port) { EnableSsl = true, Credentials = new NetworkCredential(from, password) })
                client.Send(message);
        }

        /// <summary>The QR code of the credential, a square of the given width.</summary>
        public static Image GetQRCodeImage(string credential, int width)
        {
            using (QRCodeData data = new QRCodeGenerator().CreateQrCode(credential ?? string.Empty, QRCodeGenerator.ECCLevel.Q))
            using (MemoryStream png = new MemoryStream(new PngByteQRCode(data).GetGraphic(10)))
            using (Image image = Image.FromStream(png))
                return new Bitmap(image, Math.Max(width, 1), Math.Max(width, 1));
        }
    }
}
