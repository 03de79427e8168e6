/*
 * Sends a message built from a stored template to one operator by SMS, SNPP pager and email, each
 * channel chosen independently. The template is read first, then the operator's contact settings,
 * and a single errMsg string passed by ref to every ClientData lookup decides whether each later
 * step runs. Before any channel is tried, PrepareMessage sets the body: it keeps the template text
 * or replaces it with the operator's in-list as plain text or as an HTML table. A channel is used
 * only when the template enables it, the operator allows it, a destination is on file and its
 * provider lookup succeeds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using VelriRex.KnownObjects;
using VelriRex.BL.ClientDataHandler;
using Telratix.Common;

namespace VelriRex.Scripting
{
    public partial class Script
    {
        /// <summary>
        /// Kept for backward compatibility; sends nothing.
        /// </summary>
        /// <param name="aOperatorID"></param>
        /// <param name="aMessageID"></param>
        public void sendMessageToOperator(int aOperatorID, int aMessageID)
        {
            //Use the Guid Msg send method. This is here for backward compatibility
        }

        /// <summary>
        /// Function sends the message to the operator based of the message id and the operator id.
        /// Validation is done to check whether the message template is available as well as the 
        /// notification method is available.
        /// </summary>
        /// <param name="aOperatorID"></param>
        /// <param name="aMessageID"></param>
        public void sendMessageToOperator(Guid aOperatorID, int aMessageID)
        {
            // These locals are filled through out parameters by the ClientData lookups below, so
            // they need no initial values.
            string msgTitle, msgBodyText;
            bool isEmail, isPager, isSMS;
            int includeIL;
            // The same errMsg instance is passed by ref to every lookup and checked after each
            // one; a non-empty value stops the step that depends on that lookup.
            string errMsg = string.Empty;
            bool allowPhoneAccess = false, allowSMSPaging = false, allowEmailAccess = false;
            int gateCode;
            string emailAddress, accessPhone, pagerPhone, smsProvider;
            int sectionCode;
            string facilityName, stationName;
            int pagerType, sipGateCode;
            string msgHost, msgParam;
            try
            {
                // The template gives the title, the body, one flag per channel and includeIL,
                // which PrepareMessage reads as 0, 1 or 2.
                ClientData.GetMessageTemplate(aMessageID, out msgTitle, out msgBodyText, out isEmail,
                    out isPager, out isSMS, out includeIL, ref errMsg);

                if (string.IsNullOrEmpty(errMsg))
                {
                    // Operator settings are read only once the template lookup has left errMsg
                    // empty, so an unknown template sends nothing on any channel.
                    ClientData.GetOperatorMessageSettings(aOperatorID, out allowEmailAccess, out allowPhoneAccess, out emailAddress,
                        out gateCode, out accessPhone, out allowSMSPaging, out sectionCode, out pagerPhone, ref errMsg);
                    if (string.IsNullOrEmpty(errMsg))
                    {
                        // The body is settled once and reused by all three channels; the title is
                        // left unchanged. For example, with includeIL 1 the template body is
                        // discarded and the plain-text in-list is sent instead.
                        msgBodyText = PrepareMessage(msgBodyText, includeIL, aOperatorID);
                        // SMS needs the template's SMS flag, the operator's SMS paging permission
                        // and a non-empty pager number.
                        if (isSMS && allowSMSPaging && !string.IsNullOrEmpty(pagerPhone))
                        {
                            smsProvider = string.Empty;
                            pagerType = 0;
                            // The SMS provider is chosen by the operator's section code. A
                            // pagerType of 0 is accepted and only negative values skip the send.
                            ClientData.GetSMSProvider(sectionCode, out facilityName, out stationName, out pagerType, out msgParam, out smsProvider, ref errMsg);
                            if (string.IsNullOrEmpty(errMsg) && pagerType >= 0)
                            {
                                // The stored provider value is decrypted and passed as the
                                // password argument of sendSMSMessage, while stationName is passed
                                // as its host argument.
                                smsProvider = EncryptionHelper.Decrypt(smsProvider);
                                sendSMSMessage(stationName, pagerType, msgParam, smsProvider, pagerPhone, msgTitle, msgBodyText);
                            }
                        }
                        // The pager channel is gated by the phone-access permission, and the
                        // access phone number is used as the SNPP pager ID.
                        if (isPager && allowPhoneAccess && !string.IsNullOrEmpty(accessPhone))
                        {
                            msgHost = string.Empty;
                            sipGateCode = 0;
                            // The SNPP provider is chosen by the operator's gate code. The
                            // returned sipGateCode becomes the port of sendSNPPMessage and must be
                            // above zero.
                            ClientData.GetSNPPProvider(gateCode, out facilityName, out msgHost, out sipGateCode, ref errMsg);
                            if (string.IsNullOrEmpty(errMsg) && sipGateCode > 0)
                            {
                                sendSNPPMessage(msgHost, sipGateCode, accessPhone, msgBodyText);
                            }
                        }
                        if (isEmail && allowEmailAccess && !string.IsNullOrEmpty(emailAddress))
                        {
                            string smtpHost = null;
                            string emailFrom = null;
                            string smtpPort = null;
                            string smtpPassword = null;
                            // The SMTP settings come back through ref parameters that start as
                            // null.
                            ClientData.GetSMTPServerName(ref smtpHost, ref emailFrom, ref smtpPort, ref smtpPassword, ref errMsg);
                            // Only the host and the sender address must be non-empty here; the
                            // port and the password may be empty.
                            if (string.IsNullOrEmpty(errMsg) && !string.IsNullOrEmpty(smtpHost) && !string.IsNullOrEmpty(emailFrom))
                            {
                                smtpPassword = EncryptionHelper.Decrypt(smtpPassword);
                                // includeIL is passed on so that a value of 2 marks the mail body
                                // as HTML, matching the table built by GetInlistHtmlBody.
                                sendMailMessage(smtpHost, msgTitle, emailAddress, emailFrom, msgBodyText, smtpPort, smtpPassword, includeIL);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Function prepares the message to be sent based of the include inlist type.
        /// </summary>
        /// <param name="bodyText"></param>
        /// <param name="includeType"></param>
        /// <param name="aOperatorID"></param>
        /// <returns>string</returns>
        private string PrepareMessage(string bodyText, int includeType, Guid aOperatorID)
        {
            string strMsg = string.Empty;
            // includeType picks the body source. 0 keeps the template text, 1 and 2 replace it
            // entirely with the in-list, and any other value leaves the empty string set above.
            switch (includeType)
            {
                case 0:
                    strMsg = bodyText;
                    break;
                case 1:
                    strMsg = GetInList(aOperatorID);
                    break;
                case 2:
                    strMsg = GetInlistHtmlBody(aOperatorID);
                    break;
                default:
                    break;

            }
            return strMsg;
        }

        /// <summary>
        /// Builds an HTML table with six bordered columns, in the order APBArea, Full Name, Badge
        /// No, Reader Name, Date/Time and Facility, holding one row per in-list entry.
        /// </summary>
        private string GetInlistHtmlBody(Guid aOperatorID)
        {
            string name, badge, reader, time, facility, APB;
            string msgBody = "<table style='text-align: center; border-collapse : collapse; border: 1px solid black;'>" +
                                "<thead>" +
                                    "<tr>" +
                                        "<th style='width: 100px; border: 1px solid black;'>APBArea</th>" +
                                        "<th style='width: 200px; border: 1px solid black;'>Full Name</th>" +
                                        "<th style='width: 150px; border: 1px solid black;'>Badge No</th>" +
                                        "<th style='width: 200px; border: 1px solid black;'>Reader Name</th>" +
                                        "<th style='width: 150px; border: 1px solid black;'>Date/Time</th>" +
                                        "<th style='width: 100px; border: 1px solid black;'>Facility</th>" +
                                    "</tr>" +
                                "</thead>" +
                                "<tbody>";                
            DataSet ds = ClientData.GetInListForOperator(aOperatorID);
            // When MiscUtils.GotData accepts the dataset, each row of its first table becomes one
            // table row. Otherwise a single "No record found." cell spanning all six columns is
            // added.
            if (MiscUtils.GotData(ds))
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    name = dr["Name"].ToString();
                    badge = dr["Badge"].ToString();
                    reader = dr["Reader"].ToString();
                    // Time is parsed from its string form, shifted by MiscUtils.GetUTCOffset
                    // minutes and then formatted with the default ToString. For example, 10:00
                    // with an offset of -300 is shown as 05:00.
                    time = Convert.ToDateTime(dr["Time"].ToString()).AddMinutes(MiscUtils.GetUTCOffset).ToString();
                    facility = dr["Facility"].ToString();
                    APB = dr["APBArea"].ToString();

                    // The placeholders follow the header order, so the APB area goes first even
                    // though the name is read first.
                    msgBody += String.Format("<tr>" +
                                                "<td style='border: 1px solid black;'>{0}</td>" +
                                                "<td style='border: 1px solid black;'>{1}</td>" +
                                                "<td style='border: 1px solid black;'>{2}</td>" +
                                                "<td style='border: 1px solid black;'>{3}</td>" +
                                                "<td style='border: 1px solid black;'>{4}</td>" +
                                                "<td style='border: 1px solid black;'>{5}</td>" +
                                            "</tr>", APB, name, badge, reader, time, facility);
                }
            }
            else
            {
                msgBody += "<tr>" +
                                "<td colspan='6'>No record found.</td>" +
                              "</tr>";
            }
            // The closing tags are appended in both branches, so the table is closed even when it
            // has no rows.
            msgBody += "</tbody></table>";

            return msgBody;
        }

        /// <summary>
        /// Function gets the In-List for an operator and formats it as text.
        /// </summary>
        /// <param name="aOperatorID"></param>
        /// <returns>string</returns>
        private string GetInList(Guid aOperatorID)
        {
            string name, badge, reader, time, facility, APB;
            // Each line, the header included, starts with CRLF and two spaces, and its fields are
            // separated by pipes.
            string msgBody = "\r\n  APBArea|Full Name|Badge No|Reader Name|Date/Time|Facility";
            DataSet ds = ClientData.GetInListForOperator(aOperatorID);
            if (MiscUtils.GotData(ds))
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    name = dr["Name"].ToString();
                    badge = dr["Badge"].ToString();
                    reader = dr["Reader"].ToString();
                    time = Convert.ToDateTime(dr["Time"].ToString()).AddMinutes(MiscUtils.GetUTCOffset).ToString();
                    facility = dr["Facility"].ToString();
                    APB = dr["APBArea"].ToString();

                    // Each row is appended to the text built so far. For example, area A, name
                    // Kim, badge 12, reader R1, time T and facility F add "\r\n  A|Kim|12|R1|T|F".
                    msgBody = String.Format("{0}\r\n  {1}|{2}|{3}|{4}|{5}|{6}",
                                            msgBody, APB, name, badge,
                                            reader, time, facility);
                }
            }
            else
            {
                // When there is no data, the header line is dropped as well and the whole body is
                // just this text.
                msgBody = "In List Empty.";
            }

            return msgBody;
        }
    }
}
