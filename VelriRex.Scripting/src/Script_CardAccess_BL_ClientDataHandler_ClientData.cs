/*
 * Gives scripts calls that act on the access-control system through ClientData: arm and disarm
 * checks and Telratix panel commands, manual relay, door and link control, person and badge state,
 * named counters, lockdown and threat levels, running an assembly, and SNPP, SMS and email
 * sending. Most wrappers create a local errMsg, pass it by ref and then ignore it. The badge
 * methods instead use it to decide whether to fire a callback that carries metadata built by
 * GetCommunicationMetadata and PrepareBadgeDS. Telratix commands all end in the private
 * seven-argument overload, which tells the server when ClientData reports an error. Each messaging
 * method writes one audit entry in a finally block, whether the send worked or not.
 */
using System;
using System.Data;
using VelriRex.KnownObjects;
using VelriRex.BL.ClientDataHandler;
using CardAccess.Settings;
using VelriRex.Reports;
using Telratix.Common;
using VelriRex.Messaging;
using System.Diagnostics;
using System.Security.Policy;
namespace VelriRex.Scripting
{
    public partial class Script
    {
        /// <summary>
        /// This function checks whether the arm and/or disarm permission is given for the specified badge number. If iAreaNo is zero, then
        /// the function checks whether this badge is allowed to arm and disarm any of the areas associated with that panel.
        /// </summary>
        /// <param name="iPnlNo"></param>
        /// <param name="iAreaNo"></param>
        /// <param name="facNo"></param>
        /// <param name="badgeNo"></param>
        /// <param name="bArm"></param>
        /// <param name="bDisarm"></param>
        /// <returns>bool</returns>
        public void CheckArmDisarmPermission(int iPnlNo, int iAreaNo, int facNo, long badgeNo, out bool bArm, out bool bDisarm)
        {
            string errMsg = null;
            // bArm and bDisarm hold whatever ClientData assigns, and any error text is dropped.
            ClientData.CheckArmDisarmPermission(iPnlNo, iAreaNo, facNo, badgeNo, out bArm, out bDisarm, ref errMsg);
        }

        /// <summary>
        /// Both permissions are queried in one call and only the arm flag is returned.
        /// </summary>
        public bool CheckArmPermission(int iPnlNo, int iAreaNo, int facNo, long badgeNo)
        {
            bool bArm = false;
            bool bDisarm = false;
            CheckArmDisarmPermission(iPnlNo, iAreaNo, facNo, badgeNo, out bArm, out bDisarm);
            return bArm;
        }

        /// <summary>
        /// The disarm counterpart of CheckArmPermission makes the same single query and returns
        /// only the disarm flag.
        /// </summary>
        public bool CheckDisarmPermission(int iPnlNo, int iAreaNo, int facNo, long badgeNo)
        {
            bool bArm = false;
            bool bDisarm = false;
            CheckArmDisarmPermission(iPnlNo, iAreaNo, facNo, badgeNo, out bArm, out bDisarm);
            return bDisarm;
        }

        /// <summary>
        /// Only ArmArea and DisarmArea are checked against the badge's permission; every other
        /// command type goes straight on. The panel user number is then looked up from the facility
        /// and badge.
        /// </summary>
        protected bool eventSendTelratixServerCommand(int alarmPanelID, TelratixCommandType commandType, int areaNumber, int zoneNumber, int facNo, long badgeNo)
        {
            switch (commandType)
            {
                case TelratixCommandType.ArmArea:
                    {
                        // A badge without arm permission gets false back, and no command is sent.
                        if (!CheckArmPermission(alarmPanelID, areaNumber, facNo, badgeNo))
                            return false;
                        break;
                    }
                case TelratixCommandType.DisarmArea:
                    {
                        if (!CheckDisarmPermission(alarmPanelID, areaNumber, facNo, badgeNo))
                            return false;
                        break;
                    }
            }
            // Seven arguments select the private overload, and the looked-up Telratix user number
            // fills its userNumber slot.
            return eventSendTelratixServerCommand(alarmPanelID, commandType, areaNumber, zoneNumber, getTelratixUserForBadge(alarmPanelID, facNo, badgeNo), facNo, badgeNo);
        }

        /// <summary>
        /// Function gets all the required parameters to send the Telratix command.
        /// </summary>
        /// <param name="alarmPanelID"></param>
        /// <param name="commandType"></param>
        /// <param name="areaNumber"></param>
        /// <param name="zoneNumber"></param>
        /// <param name="userNumber"></param>
        /// <param name="facNo"></param>
        /// <param name="badgeNo"></param>
        /// <returns>bool</returns>
        private bool eventSendTelratixServerCommand(int alarmPanelID, TelratixCommandType commandType, int areaNumber, int zoneNumber, int userNumber, int facNo, long badgeNo)
        {
            string errMsg = null;
            // The command enum is sent as its integer value, and the status from ClientData is
            // what callers receive.
            bool status = ClientData.EventSendTelratixServerCommand(alarmPanelID, (int)commandType, areaNumber, zoneNumber, userNumber, facNo, badgeNo, ref errMsg);
            // On any error text, the server is notified with message code 650 and an empty
            // payload. The subscriber is active only for that one send.
            if (!string.IsNullOrEmpty(errMsg))
            {
                SubscriberObject so = new SubscriberObject("CardAccess.Scripting.Script.Send.Telratix.Server") { Active = true };
                so.SendToServer(650, "TelratixServerCommand", new object());
                so.Active = false;
            }
            return status;
        }

        /// <summary>
        /// Function get alarm panel id and commmand type as a paramter.
        /// </summary>
        /// <param name="alarmPanelID"></param>
        /// <param name="commandType"></param>
        /// <returns>bool</returns>
        protected bool eventSendTelratixServerCommand(int alarmPanelID, TelratixCommandType commandType)
        {
            // Area, zone, facility and badge are all passed as 0. The permission-checking overload
            // therefore skips the check for output commands, and for an arm or disarm command it
            // asks about area 0.
            return eventSendTelratixServerCommand(alarmPanelID, commandType,
                                               0, 0, 0, 0);
        }

        public bool alarmArmArea(int iPanelNum, int iAreaNum, int iUserNum)
        {
            // Arming here skips the badge permission check and the user lookup, and uses the
            // caller's user number directly with facility and badge 0.
            return eventSendTelratixServerCommand(iPanelNum, TelratixCommandType.ArmArea, iAreaNum, 0, iUserNum, 0, 0);
        }

        public bool alarmDisarmArea(int iPanelNum, int iAreaNum, int iUserNum)
        {
            // Disarming likewise skips the permission check and passes the caller's user number
            // straight to the private overload.
            return eventSendTelratixServerCommand(iPanelNum, TelratixCommandType.DisarmArea, iAreaNum, 0, iUserNum, 0, 0);
        }

        public void alarmTurnBurgOutputOn(int iPanelNum)
        {
            // Output commands pass only the panel; the two-argument overload fills the remaining
            // values with zeros.
            eventSendTelratixServerCommand(iPanelNum, TelratixCommandType.TurnBurgOutputOn);
        }

        public void alarmTurnBurgOutputOff(int iPanelNum)
        {
            eventSendTelratixServerCommand(iPanelNum, TelratixCommandType.TurnBurgOutputOff);
        }

        public void alarmTurnAuxOutputOn(int iPanelNum)
        {
            eventSendTelratixServerCommand(iPanelNum, TelratixCommandType.TurnAuxOutputOn);
        }

        public void alarmTurnAuxOutputOff(int iPanelNum)
        {
            eventSendTelratixServerCommand(iPanelNum, TelratixCommandType.TurnAuxOutputOff);
        }

        public void alarmTurnFireOutputOn(int iPanelNum)
        {
            eventSendTelratixServerCommand(iPanelNum, TelratixCommandType.TurnFireOutputOn);
        }

        public void alarmTurnFireOutputOff(int iPanelNum)
        {
            eventSendTelratixServerCommand(iPanelNum, TelratixCommandType.TurnFireOutputOff);
        }

        public void alarmTurnResetOutputOn(int iPanelNum)
        {
            eventSendTelratixServerCommand(iPanelNum, TelratixCommandType.TurnResetOutputOn);
        }

        public void alarmTurnResetOutputOff(int iPanelNum)
        {
            eventSendTelratixServerCommand(iPanelNum, TelratixCommandType.TurnResetOutputOff);
        }

        public void alarmToggleBurgOutput(int iPanelNum)
        {
            eventSendTelratixServerCommand(iPanelNum, TelratixCommandType.ToggleBurgOutput);
        }

        public void alarmTurnRelayOn(int iPanelNum, int iRelayNum)
        {
            // Seven arguments select the private overload, so the relay number travels in the
            // area-number slot with zone, user, facility and badge all 0.
            eventSendTelratixServerCommand(iPanelNum, TelratixCommandType.TurnRelayOutputOn, iRelayNum,
                                      0, 0, 0, 0);
        }

        public void alarmTurnRelayOff(int iPanelNum, int iRelayNum)
        {
            eventSendTelratixServerCommand(iPanelNum, TelratixCommandType.TurnRelayOutputOff, iRelayNum,
            0, 0, 0, 0);
        }

        public void performRelayCommand(int iPanelNum, int iRelayNum, RelayAction iRelayAction)
        {
            int userNum = 0;
            // RelayAction is converted to ManualRelayControlType by numeric value, so the two
            // enums must keep matching values.
            ManualRelayControlType cmdRelayAction = (ManualRelayControlType)iRelayAction;
            QueryParamList prmList = new QueryParamList();
            prmList.AddParam("PnlRef", DbType.Int32, iPanelNum);
            prmList.AddParam("RelNo", DbType.Int32, iRelayNum);
            // The relay's status row is read first, and the command is sent only if that row
            // exists and MiscUtils.CheckBooleanNull reports Enabled for it; otherwise nothing
            // happens.
            DataSet resDS = ClientData.GetResultSet("StatusRelay", prmList);
            if (MiscUtils.GotData(resDS))
            {
                if (MiscUtils.CheckBooleanNull("Enabled", resDS.Tables[0].Rows[0]))
                {
                    // The manual relay command is issued with user number 0.
                    ClientData.ManualRelayControl(iPanelNum, iRelayNum, cmdRelayAction, userNum);
                }
            }
        }

        public void performDoorCommand(int iPanelNum, int iDoorNum, DoorAction iDoorAction, DoorEnableAction iDoorEnableAction)
        {
            int userNum = 0;
            int iExtraData = 0;
            ManualDoorControlType cmdDoorAction = (ManualDoorControlType)iDoorAction;
            ManualReaderControlType cmdReaderAction = (ManualReaderControlType)iDoorEnableAction;
            // The extra data combines the door action and the enable action by bitwise OR, and
            // each is included only when it is nonzero. For example, values 2 and 1 give 3, and 2
            // with 0 gives 2.
            if (cmdDoorAction != 0)
                iExtraData = (int)iDoorAction;
            if (cmdReaderAction != 0)
                iExtraData = iExtraData | (int)iDoorEnableAction;
            ClientData.ManualDoorControl(iPanelNum, iDoorNum, iExtraData, userNum, cmdDoorAction, cmdReaderAction);
        }

        public void performLinkCommand(int iPanelNum, int iLinkNum, LinkAction iLinkAction)
        {
            // The link action is converted to ManualLinkControlType by numeric value before it is
            // passed on.
            ManualLinkControlType cmdLinkAction = (ManualLinkControlType)iLinkAction;
            ClientData.ManualLinkControl(iPanelNum, iLinkNum, cmdLinkAction);
        }

        /// <summary>
        /// This function returns the number of badge owners that are in the In-List (all APBs).
        /// </summary>
        /// <returns></returns>
        public int getInListCount()
        {
            string errMsg = null;
            // Any error text is dropped, so the caller receives only the count value that
            // ClientData returns.
            return ClientData.GetInListCount(ref errMsg);
        }

        public void enablePerson(Guid personId)
        {
            string errMsg = null;
            // The person methods ignore errMsg and fire no callback, unlike the badge methods
            // below.
            ClientData.EnablePerson(personId, ref errMsg);
        }
        
        public void disablePerson(Guid personId)
        {
            string errMsg = null;
            ClientData.DisablePerson(personId, ref errMsg);
        }

        public void trackPerson(Guid personId)
        {
            string errMsg = null;
            ClientData.TrackPerson(personId, ref errMsg);
        }

        public void untrackPerson(Guid personId)
        {
            string errMsg = null;
            ClientData.UntrackPerson(personId, ref errMsg);
        }

        public void enableBadge(int facilityCode, long badgeNumber)
        {
            string errMsg = null;
            ClientData.EnableBadge(facilityCode, badgeNumber, ref errMsg);
            // The callback fires only when enabling reported no error. Its metadata uses action
            // 54, which PrepareBadgeDS turns into an Enabled column set to true.
            if (string.IsNullOrEmpty(errMsg))
            {
                // The four badge methods pass the same callback arguments, taking the panel from
                // _pnlNo, except for the action code and the boolean before the metadata, which is
                // true only for untrack.
                ClientData.InvokeZenmezoCallBack(_pnlNo, false, 5, 0, -1, -1, badgeNumber, 0, false, GetCommunicationMetadata(54, badgeNumber, facilityCode));
            }
        }

        public void disableBadge(int facilityCode, long badgeNumber)
        {
            string errMsg = null;
            // As in enableBadge, a non-empty errMsg skips both the database update and the
            // callback.
            ClientData.DisableBadge(facilityCode, badgeNumber, ref errMsg);
            // No need to invoke any callback if some error occurs.
            if (string.IsNullOrEmpty(errMsg))
            {
                #region Update DB on successful disabling of badge
                QueryParamList prmList = new QueryParamList();
                prmList.AddParam("Facility", DbType.Int32, facilityCode);
                prmList.AddParam("Badge", DbType.Int64, badgeNumber);
                // The disable date is written through the SetBadgeDisableDate query before the
                // callback, and its result set is ignored.
                ClientData.GetResultSet("SetBadgeDisableDate", prmList);
                #endregion
                // Action 55 makes PrepareBadgeDS build an Enabled column set to false.
                ClientData.InvokeZenmezoCallBack(_pnlNo, false, 5, 0, -1, -1, badgeNumber, 0, false, GetCommunicationMetadata(55, badgeNumber, facilityCode));
            }
        }

        public void trackBadge(int facilityCode, long badgeNumber)
        {
            string errMsg = null;
            ClientData.TrackBadge(facilityCode, badgeNumber, ref errMsg);
            if (string.IsNullOrEmpty(errMsg))
            {
                // Action 52 makes PrepareBadgeDS build a Track column set to true.
                ClientData.InvokeZenmezoCallBack(_pnlNo, false, 5, 0, -1, -1, badgeNumber, 0, false, GetCommunicationMetadata(52, badgeNumber, facilityCode));
            }
        }

        public void untrackBadge(int facilityCode, long badgeNumber)
        {
            string errMsg = null;
            ClientData.UntrackBadge(facilityCode, badgeNumber, ref errMsg);
            if (string.IsNullOrEmpty(errMsg))
            {
                // Action 53 makes PrepareBadgeDS build a Track column set to false.
                ClientData.InvokeZenmezoCallBack(_pnlNo, false, 5, 0, -1, -1, badgeNumber, 0, true, GetCommunicationMetadata(53, badgeNumber, facilityCode));
            }
        }

        /// <summary>
        /// Utility method to get communication metadata object
        /// </summary>
        /// <param name="actionType">type of action on badge (track, untrack, enable, disable)</param>
        /// <param name="badge">badge number</param>
        /// <param name="facility">facility code</param>
        /// <returns></returns>
        private CommunicationMetadata GetCommunicationMetadata(int actionType, long badge, int facility)
        {
            CommunicationMetadata cmtd = new CommunicationMetadata();
            // Counter is raised by one from the value a new CommunicationMetadata starts with.
            // Extra repeats the action code that selected the dataset's third column.
            cmtd.Counter = cmtd.Counter + 1;
            cmtd.NewData = PrepareBadgeDS(actionType, badge, facility);
            cmtd.Extra = actionType;
            return cmtd;
        }

        /// <summary>
        /// Utility method to prepare badge dataset for intent object.
        /// </summary>
        /// <param name="actionType"></param>
        /// <param name="badge"></param>
        /// <param name="facility"></param>
        /// <returns>Returns badgeds</returns>
        private DataSet PrepareBadgeDS(int actionType, long badge, int facility)
        {
            DataSet badgeDS = null;
            try
            {
                badgeDS = new DataSet();
                // A single table named Badge always holds Badge and Facility columns, and the
                // third column depends on the action code.
                DataTable dtBadge = new DataTable("Badge");
                dtBadge.Columns.Add("Badge",typeof(long));
                dtBadge.Columns.Add("Facility",typeof(int));
                switch (actionType)//based on action type set value for track or enable
                {
                    case 52:
                    case 53:
                        dtBadge.Columns.Add("Track",typeof(bool));
                        // The boolean is true only for 52, so 53 stores Track false for the same
                        // badge.
                        dtBadge.Rows.Add(badge, facility, (actionType==52));
                        break;
                    case 54:
                    case 55:
                        dtBadge.Columns.Add("Enabled",typeof(bool));
                        // For example, action 55 with badge 1001 and facility 7 gives the row
                        // (1001, 7, false).
                        dtBadge.Rows.Add(badge, facility, (actionType==54));
                        break;
                    // Any other action code leaves a two-column table with no rows.
                    default:
                        break;
                }
                badgeDS.Tables.Add(dtBadge);
            }
            catch (Exception)
            {
            }
            return badgeDS;
        }

        public void setBadgeAPB(int facilityCode, long badgeNumber, int APBSetting)
        {
            string errMsg = null;
            // The APB setting is passed through unchanged, and any error text is dropped.
            ClientData.SetBadgeAPB(facilityCode, badgeNumber, APBSetting, ref errMsg);
        }

        public int getCounterValue(string counterName)
        {
            string errMsg = null;
            // The counter's current value comes straight from ClientData, and any error text is
            // dropped.
            return ClientData.GetCounterValue(counterName, ref errMsg);
        }

        public void setCounterValue(string counterName, int counterVal)
        {
            string errMsg = null;
            ClientData.SetCounterValue(counterName, counterVal, ref errMsg);
        }

        public int incrementCounterValue(string counterName)
        {
            // The counter is read, increased by one and written back through two separate calls,
            // and the new value is returned. For example, a stored 7 becomes 8, and 8 is returned.
            int counterVal = 0;
            counterVal = getCounterValue(counterName);
            counterVal++;
            setCounterValue(counterName, counterVal);
            return counterVal;
        }

        public void clearCounterValue(string counterName)
        {
            string errMsg = null;
            ClientData.ClearCounterValue(counterName, ref errMsg);
        }

        public void activateLockdownArea(int area)
        {
            // The lockdown request is sent first, and then coded message 61 goes out with the area
            // number as its key.
            ClientData.RequestLockDown(true, area, true);
            //notify channels to process lockdown
            SendCodedMessage(area, 61);
        }

        public void deactivateLockdownArea(int area)
        {
            // Deactivation sends the same coded message id and area key as activation, and only
            // the RequestLockDown flags differ.
            ClientData.RequestLockDown(false, area, false);
            //notify channels to process lockdown
            SendCodedMessage(area, 61);
        }

        public void activateThreatLevel(int threatLevel)
        {
            ClientData.RequestActivateThreatLevel(threatLevel);
            // Coded message 60 carries the activated threat level as its key.
            SendCodedMessage(threatLevel, 60);
        }

        public void deactivateThreatLevel(int threatLevel)
        {
            ClientData.RequestDeActivateThreatLevel(threatLevel);
            // Deactivation sends key 0 instead of the level that was deactivated.
            SendCodedMessage(0 , 60);
        }

        /// <summary>
        /// Function executes the given application assembly in the current application domain.
        /// </summary>
        /// <param name="aApplication"></param>
        /// <param name="argumets"></param>
        /// <param name="bWaitForTerminate"></param>
        /// <returns>bool</returns>
        public bool executeApplication(string aApplication, string argumets, bool bWaitForTerminate)
        {
            AppDomain ad1 = AppDomain.CurrentDomain;
            Evidence ev = new Evidence();
            try
            {
                // ExecuteAssembly runs the assembly's entry point in the current domain with an
                // empty Evidence and returns when that entry point ends. true means it returned
                // without throwing, and any exception gives false.
                ad1.ExecuteAssembly(aApplication, ev);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool printInListReport(Guid aRoleId)
        {
            try
            {
                InListParameter param = new InListParameter(aRoleId.ToString());
            }
            catch (Exception ex)
            {
                // The first argument of EventLog.WriteEntry is the event source, so the exception
                // text is logged under the source "printInListReport: ".
                System.Diagnostics.EventLog.WriteEntry("printInListReport: ", ex.Message);
            }
            return true;
        }

        /// <summary>
        /// Function returns the telratix user for a badge.
        /// </summary>
        /// <param name="iPanelNum"></param>
        /// <param name="iFacilityCode"></param>
        /// <param name="iBadgeNum"></param>
        /// <returns>number</returns>
        public int getTelratixUserForBadge(int iPanelNum, int iFacilityCode, long iBadgeNum)
        {
            string aStrErr = null;
            // The Telratix user number comes straight from ClientData, and any error text is
            // dropped.
            return ClientData.GetTelratixUserForBadge(iPanelNum, iFacilityCode, iBadgeNum, ref aStrErr);
        }

        /// <summary>
        /// Function sends a Simple Network Paging Protocol message to the pager.
        /// </summary>
        /// <param name="aHost"></param>
        /// <param name="aPort"></param>
        /// <param name="aPagerID"></param>
        /// <param name="aMsg"></param>
        public void sendSNPPMessage(string aHost, int aPort, string aPagerID, string aMsg)
        {
            VelriRex.Messaging.Paging aPager = new VelriRex.Messaging.Paging();
            string auditMsg = string.Empty;
            try
            {
                // A send that returns without throwing counts as success; any exception counts as
                // failure.
                aPager.Send(aHost, aPort, aPagerID, aMsg);
                auditMsg = String.Format("SNPP Message successfully sent to {0}", aPagerID);
            }
            catch (Exception)
            {
                auditMsg = String.Format("SNPP Message failed to send to {0}", aPagerID);
            }
            finally
            {
                string strErrMsg = null;
                // The audit entry is written under the "SNPP" category in both outcomes, because
                // it runs in the finally block.
                ClientData.LogAudit("SNPP", auditMsg, 0, ref strErrMsg);
            }
        }

        /// <summary>
        /// Function gets and send the SMS message.
        /// </summary>
        /// <param name="aHost"></param>
        /// <param name="aType"></param>
        /// <param name="aParam"></param>
        /// <param name="aPassword"></param>
        /// <param name="aPhoneNumber"></param>
        /// <param name="aSubject"></param>
        /// <param name="aMsg"></param>
        public void sendSMSMessage(string aHost, int aType, string aParam, string aPassword, string aPhoneNumber,
                                   string aSubject, string aMsg)
        {
            ShortMessaging aMsgr = new ShortMessaging();
            string auditMsg = string.Empty;
            try
            {
                // Success depends on the value Send returns, and both a false result and an
                // exception are logged as a failure.
                bool sent = aMsgr.Send(aHost, aType, aParam, aPassword, aPhoneNumber, aSubject, aMsg);
                if (sent)
                    auditMsg = String.Format("SMS Message successfully sent to {0}", aPhoneNumber);
                else
                    auditMsg = String.Format("SMS Message failed to send to {0}", aPhoneNumber);
            }
            catch (Exception)
            {
                auditMsg = String.Format("SMS Message failed to send to {0}", aPhoneNumber);
            }
            finally
            {
                string strErrMsg = null;
                // The audit entry is written under the "SMS" category in both outcomes, because it
                // runs in the finally block.
                ClientData.LogAudit("SMS", auditMsg, 0, ref strErrMsg);                
            }
        }

        /// <summary>
        /// Function gets and sends the email to the address specified
        /// </summary>
        /// <param name="aHost"></param>
        /// <param name="aSubject"></param>
        /// <param name="aTo"></param>
        /// <param name="aFrom"></param>
        /// <param name="aText"></param>
        /// <param name="aPort"></param>
        /// <param name="aPassword"></param>
        /// <param name="include"></param>
        public void sendMailMessage(string aHost, string aSubject, string aTo, string aFrom, string aText, string aPort, string aPassword, int include)
        {
            // The settings are loaded from CardAccess.xml once, into a static field shared by
            // every Script instance. Here they are used only for SmtpCode.
            if (_caSettings == null)
            {
                _caSettings = new CardAccessSettings();
                _caSettings.LoadEsfFileFrom("CardAccess.xml");
            }
            string auditMsg = string.Empty;
            System.Net.Mail.MailMessage myMailMessage = new System.Net.Mail.MailMessage();
            myMailMessage.Subject = aSubject;
            myMailMessage.To.Add(aTo);
            myMailMessage.From = new System.Net.Mail.MailAddress(aFrom);
            myMailMessage.Body = aText;
            // An include type of 2 marks the body as HTML, matching the table that PrepareMessage
            // builds for that value.
            if (include == 2)
            {
                myMailMessage.IsBodyHtml = true;
            }
            System.Net.Mail.SmtpClient SMTPServer = new System.Net.Mail.SmtpClient();
            SMTPServer.Host = aHost;
            int port = 0;
            // The port is set only when the text parses as an integer. For example, "587" sets
            // port 587, while "" or "abc" leaves SmtpClient's default port.
            if (!string.IsNullOrEmpty(aPort.Trim()) && Int32.TryParse(aPort, out port))
            {
                SMTPServer.Port = port;
            }
            // An empty password sends with the process's default network credentials and without
            // SSL.
            if (string.IsNullOrEmpty(aPassword.Trim()))
            {
                SMTPServer.Credentials = System.Net.CredentialCache.DefaultNetworkCredentials;
            }
            else
            {
                SMTPServer.DeliveryMethod = System.Net.Mail.SmtpDeliveryMethod.Network;
                SMTPServer.UseDefaultCredentials = false;
                SMTPServer.EnableSsl = true;
                // With a password, SSL is turned on and the sender address doubles as the user
                // name.
                SMTPServer.Credentials = new System.Net.NetworkCredential(aFrom, aPassword);

                // When SmtpCode is positive, the allowed TLS versions and the certificate check
                // are set on ServicePointManager. These are process-wide settings, so they also
                // apply to other connections made by the process.
                if (_caSettings.SmtpCode > 0)
                {
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls | System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls12;
                    System.Net.ServicePointManager.ServerCertificateValidationCallback = delegate (object s, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
                    { return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None; };
                }
            }

            try
            {
                SMTPServer.Send(myMailMessage);
                auditMsg = String.Format("Email message {0} successfully sent to {1}", aSubject, aTo);
            }
            catch (System.Net.Mail.SmtpFailedRecipientException)
            {
                auditMsg = String.Format("Email message {0} failed to send to {1} - Not a valid email address.", aSubject, aTo);
            }
            catch (System.Net.Mail.SmtpException fail)
            {
                // Other SMTP failures are described by getFriendlyMessage using the exception's
                // status code.
                auditMsg = String.Format("Email message {0} failed to send to {1} - {2}", aSubject, aTo, getFriendlyMessage(fail.StatusCode));
            }
            catch (Exception ex)
            {
                // Any other exception is recorded with its message and stack trace.
                auditMsg = "Email message " + aSubject + " failed to send to " + aTo + " | ex.Message: " + ex.Message + "; ex.StackTrace: " + ex.StackTrace;
            }
            finally
                {
                string strErrMsg = null;
                // The audit entry is written under the "Email" category in every outcome, because
                // it runs in the finally block.
                ClientData.LogAudit("Email", auditMsg, 0, ref strErrMsg);
                }
            }
        /// <summary>
        /// This function will be necessary until .NET v. 2 sp1
        /// otherwise we'll have to "handle" all the enumerates from SmtpStatusCode
        /// </summary>
        /// <param name="scode">Status code of any SMTP transaction</param>
        /// <returns></returns>
        private string getFriendlyMessage(System.Net.Mail.SmtpStatusCode scode)
        {
            // This text is returned for any status code that has no case below.
            string res = "Can't contact email server";

            // Each listed SmtpStatusCode value maps to a fixed English sentence for the audit log.
            switch (scode)
            {
                case System.Net.Mail.SmtpStatusCode.SystemStatus:
                    return "A system status or system Help reply.";
                case System.Net.Mail.SmtpStatusCode.HelpMessage:
                    return "A Help message was returned by the service.";
                case System.Net.Mail.SmtpStatusCode.ServiceReady:
                    return "The SMTP service is ready.";
                case System.Net.Mail.SmtpStatusCode.ServiceClosingTransmissionChannel:
                    return "The SMTP service is closing the transmission channel.";
                case System.Net.Mail.SmtpStatusCode.Ok:
                    return "The email was successfully sent to the SMTP service.";
                case System.Net.Mail.SmtpStatusCode.UserNotLocalWillForward:
                    return "The user mailbox is not located on the receiving server.";
                case System.Net.Mail.SmtpStatusCode.CannotVerifyUserWillAttemptDelivery:
                    return "The specified user is not local, but the receiving SMTP service accepted the message and attempted to deliver it.";
                case System.Net.Mail.SmtpStatusCode.StartMailInput:
                    return "The SMTP service is ready to receive the e-mail content.";
                case System.Net.Mail.SmtpStatusCode.ServiceNotAvailable:
                    return "The SMTP service is not available; the server is closing the transmission channel.";
                case System.Net.Mail.SmtpStatusCode.MailboxBusy:
                    return "The destination mailbox is in use.";
                case System.Net.Mail.SmtpStatusCode.LocalErrorInProcessing:
                    return "Client's IP address cannot be resolved or the client domain has been identified as source for unsolicited e-mail.";
                case System.Net.Mail.SmtpStatusCode.InsufficientStorage:
                    return "The SMTP service does not have sufficient storage to complete the request.";
                case System.Net.Mail.SmtpStatusCode.ClientNotPermitted:
                    return "The client was not authenticated or is not allowed to send mail using the specified SMTP host.";
                case System.Net.Mail.SmtpStatusCode.CommandUnrecognized:
                    return "The SMTP service does not recognize the specified command.";
                case System.Net.Mail.SmtpStatusCode.SyntaxError:
                    return "The syntax used to specify a command or parameter is incorrect.";
                case System.Net.Mail.SmtpStatusCode.CommandNotImplemented:
                    return "The SMTP service does not implement the specified command.";
                case System.Net.Mail.SmtpStatusCode.BadCommandSequence:
                    return "The commands were sent in the incorrect sequence.";
                case System.Net.Mail.SmtpStatusCode.MustIssueStartTlsFirst:
                    return "The SMTP server is configured to accept only secured connections.";
                case System.Net.Mail.SmtpStatusCode.CommandParameterNotImplemented:
                    return "The SMTP service does not implement the specified command parameter.";
                case System.Net.Mail.SmtpStatusCode.MailboxUnavailable:
                    return "The destination mailbox was not found or could not be accessed.";
                case System.Net.Mail.SmtpStatusCode.UserNotLocalTryAlternatePath:
                    return "The user mailbox is not located on the receiving server. You should resend using the supplied address information.";
                case System.Net.Mail.SmtpStatusCode.ExceededStorageAllocation:
                    return "The message is too large to be stored in the destination mailbox.";
                case System.Net.Mail.SmtpStatusCode.MailboxNameNotAllowed:
                    return "The syntax used to specify the destination mailbox is incorrect.";
                case System.Net.Mail.SmtpStatusCode.TransactionFailed:
                    return "The transaction failed.";
                case System.Net.Mail.SmtpStatusCode.GeneralFailure:
                    return "The transaction could not occur. You receive this error when the specified SMTP host cannot be found.";
                default:
                    return res;

            }
        }
    }
}
