/*
 * Handles insert, update and delete requests for operators, inputs, relays and alarm panels on the
 * ca4Knet class by turning each request into edits on a BusinessLayerClass obtained from
 * ClientData. InputOperation, RelayOperation and TELRATIXPanelOperation dispatch on an operation
 * code (0 insert, 1 delete, 2 update). Each stores its helper's error text in the shared lastError
 * field and returns 0, so callers read lastError for the outcome. Every private helper validates
 * its arguments first and returns the first failing rule as a message string. Writes follow one
 * order: load or create the business object, fill Rows[0] of its main table, run the
 * schedule-count check for inputs and relays, call SetData, and register new objects with
 * partitions only after the save reports no error.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Data;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using VelriRex.Messaging.Common;
using VelriRex.KnownObjects;
using VelriRex.BL.ClientDataHandler;
using Telratix.Common;
using Telratix.NetworkUtils;
using VelriRex.WirelessLocks.Core;
namespace VelriRex.API
{
    public partial class ca4Knet
    { 
        /// <summary>
        /// Deletes the Operators row keyed by the parsed Guid and returns DeleteItem's error text.
        /// pOperatorID must be non-null Guid text, because ToUpper throws on null and new Guid
        /// throws FormatException on other text.
        /// </summary>
        private string DeleteOperator(string pOperatorID)
        {
            string err = null;
            // ToUpper makes the comparison case-insensitive, so a lower-case spelling of this
            // fixed ID is refused as well.
            if (String.Equals(pOperatorID.ToUpper(), "1EEB696C-0E28-4702-8598-C379C95B45E1"))
                return "Default Admin Operator cannot be deleted";

            QueryParamList parms = new QueryParamList();
            parms.AddParam("OperatorID", DbType.Guid, new Guid(pOperatorID));
            err = DeleteItem("Operators", parms);
            return err;
        }
        /// <summary>
        /// Checks the two info objects in a fixed order and returns only the first rule that fails.
        /// When all pass, it loads the operator, overwrites its row, appends manual-control
        /// privileges and saves. After a successful save it resets the operator's GUI mode and
        /// syncs partition membership from the role. Returns null or empty on success.
        /// </summary>
        private string UpdateOperator(string pOperatorID, APIOperatorGeneralInfo pOperatorGeneralInfo,
                                      APIOperatorPersonalInfo pOperatorPersonalInfo)
        {
            string err = null;
            #region NoPasword
            // Both password fields are required on every update, because the stored password hash
            // is rewritten further down each time.
            if (string.IsNullOrEmpty(pOperatorGeneralInfo.Password) || string.IsNullOrEmpty(pOperatorGeneralInfo.ConfirmPasword))
                return "Password cannot be blank";
            #endregion
            #region No Fname or Lname or Login
            if (string.IsNullOrEmpty(pOperatorGeneralInfo.LoginName) || string.IsNullOrEmpty(
                                           pOperatorPersonalInfo.FirstName) ||
                                           string.IsNullOrEmpty(pOperatorPersonalInfo.LastName))
                return "Operator First, Last and LoginName is required";
            #endregion
            #region No RoleId
            if (string.IsNullOrEmpty(pOperatorGeneralInfo.RoleID))
                return "RoleID is required";
            Guid roleGuid;
            if (!Guid.TryParse(pOperatorGeneralInfo.RoleID, out roleGuid))
                return "RoleID is not valid";
            #endregion
            #region "Check Logoff time and AutoAct Time"
            // Both limits are inclusive: a value of 5 passes and 4 is rejected.
            if ((pOperatorGeneralInfo.LogoffTime < 5) || (pOperatorGeneralInfo.AutoAckTime < 5))
                return "LogOff Time cannot be less than 5 min and Auto Act Time cannot be less than 5 sec";
            #endregion
            #region "Check Event Retain"
            // Zero and negative counts are rejected.
            if (pOperatorGeneralInfo.EventRetain <= 0)
                return "Events to retain must be grater than 0";
            #endregion
            #region "check if  ConfirmPwd and pwd are same"
            // Ordinal, case-sensitive comparison; both strings are known to be non-empty at this
            // point.
            if (!string.Equals(pOperatorGeneralInfo.Password, pOperatorGeneralInfo.ConfirmPasword))
                return "Password mismatch";
            #endregion
            #region "Check if Strong Pwd is enabled"
            // When strong passwords are on, a configured regex replaces the built-in checks
            // entirely; without one, a minimum length and a minimum count of non-alphanumeric
            // characters apply.
            if (ClientData.UseStrongPasswords())
            {
                if (string.IsNullOrEmpty(ClientData.PasswordRegEx()))
                {
                    // Falling below PasswordMinLength on either field rejects the password.
                    if ((pOperatorGeneralInfo.Password.Length < ClientData.PasswordMinLength()) ||
                        (pOperatorGeneralInfo.ConfirmPasword.Length < ClientData.PasswordMinLength()))
                        return "Password length not matched";
                    // \W|_ matches every character that is not a letter, digit or underscore, and
                    // also the underscore itself. Digits therefore do not count toward the
                    // non-alphanumeric minimum.
                    if (System.Text.RegularExpressions.Regex.IsMatch(pOperatorGeneralInfo.Password, @"\W|_"))
                    {
                        // The count is the length lost when those characters are removed. For
                        // example, "Pass_1!" has length 7 and becomes "Pass1" with length 5, so
                        // charval is 2.
                        int charval = pOperatorGeneralInfo.Password.Length -
                                      System.Text.RegularExpressions.Regex.Replace(
                                              pOperatorGeneralInfo.Password, @"\W|_", "").Length;
                        if (charval < ClientData.PasswordMinNonAlphaChars()) return "Password rules not matched";
                    }
                    else
                    {
                        // With no such character the count is zero, so the password passes only
                        // when the configured minimum is 0.
                        if (ClientData.PasswordMinNonAlphaChars() != 0) return "Password rules not matched";
                    }
                }
                else
                {
                    // Regex.IsMatch succeeds if the pattern matches anywhere in the input, so a
                    // configured pattern must carry its own anchors to constrain the whole
                    // password.
                    if (!Regex.IsMatch(pOperatorGeneralInfo.Password, ClientData.PasswordRegEx()) ||
                         !Regex.IsMatch(pOperatorGeneralInfo.ConfirmPasword,ClientData.PasswordRegEx()))
                        return "Password expression not matched";
                }
            }
            #endregion
            #region "check email id valid"
            // Email is optional; only a non-empty value is tested against MatchEmailPattern.
            if(!string.IsNullOrEmpty(pOperatorPersonalInfo.Email) && 
                !System.Text.RegularExpressions.Regex.IsMatch(pOperatorPersonalInfo.Email,MatchEmailPattern))
                return "Please enter valid email address";
            #endregion
            QueryParamList parms = new QueryParamList();
            parms.AddParam("OperatorID", DbType.Guid, new Guid(pOperatorID));
            // GetData reports load problems through err. If err is set or objBL is null, nothing
            // is written and err is returned as it stands.
            BusinessLayerClass objBL = ClientData.GetData("Operators", parms, ref err);
            if (string.IsNullOrEmpty(err) && objBL != null)
            {
                // The login name must be unused by any other operator. When it is taken, nothing is
                // written and an error is returned.
                if (!ClientData.OperatorExists(pOperatorGeneralInfo.LoginName, new Guid(pOperatorID)))
                {
                    // Rows[0] of the main table is the loaded operator row, and every column
                    // assigned below is replaced on each update. RoleID is written as the caller's
                    // string.
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["RoleID"] = pOperatorGeneralInfo.RoleID;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["OperFName"] = 
                              pOperatorPersonalInfo.FirstName;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["OperLName"] =
                              pOperatorPersonalInfo.LastName;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["OperLoginName"] =
                              pOperatorGeneralInfo.LoginName;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["Enabled"] =
                              pOperatorGeneralInfo.Enabled;
                    // The row receives the result of GenerateHashedPassword rather than the plain
                    // password.
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["OperPassword"] =
                              CurrentOperatorClass.GenerateHashedPassword(pOperatorGeneralInfo.Password);
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["PhoneNo"] =
                              pOperatorPersonalInfo.PhoneNo;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["EmailID"] =
                              pOperatorPersonalInfo.Email;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["PagerID"] =
                              pOperatorPersonalInfo.PagerNo;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["AutoAckTime"] =
                              pOperatorGeneralInfo.AutoAckTime;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["LogOffTime"] =
                              pOperatorGeneralInfo.LogoffTime;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["IsGlobalAdministrator"] =
                              pOperatorGeneralInfo.Administrator;
                    // UseLegacyDisplay is set to true on every update, whatever the caller sent.
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["UseLegacyDisplay"] = true;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["OperSNPPHostID"] =
                              pOperatorPersonalInfo.Pagerprovider;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["OperUseSNPP"] =
                              pOperatorPersonalInfo.EnablePaging;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["OperUseEmail"] =
                              pOperatorPersonalInfo.EnableEmail;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["EventCount"] = 
                              pOperatorGeneralInfo.EventRetain;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["OperUseSMS"] = 
                              pOperatorPersonalInfo.EnableSMS;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["OperSMSHostID"] =
                              pOperatorPersonalInfo.SMSProviderID;
                    //add manual control priv
                    if(pOperatorGeneralInfo.ManualControlPriv.Count > 0)
                    {
                        // Privilege rows are appended to the ManualPrivilege table of the same
                        // WriteData, so they are saved by the same SetData call. ManualControlPriv
                        // must be non-null, since its Count is read.
                        DataTable manualControlPrivDataTable = objBL.WriteData.Data.Tables["ManualPrivilege"];
                        foreach (int i in pOperatorGeneralInfo.ManualControlPriv)
                        {
                            DataRow privilegeRow = manualControlPrivDataTable.NewRow();
                            privilegeRow["OperatorId"] = pOperatorID;
                            // Each list value is stored one higher. For example, a list of 0 and 2
                            // adds rows with ManualPrivilege 1 and 3.
                            privilegeRow["ManualPrivilege"] = i + 1;
                            manualControlPrivDataTable.Rows.Add(privilegeRow);
                        }
                    }

                    // SetData receives the whole WriteData, both the edited operator row and any
                    // new privilege rows. The GUI reset and partition sync below run only when it
                    // returns null or empty.
                    err = ClientData.SetData(objBL.WriteData);
                    if (string.IsNullOrEmpty(err))
                    {
                        List<RolePartition> partitionList = new List<RolePartition>();
                        parms = new QueryParamList();
                        // RoleID was checked above to be a valid Guid.
                        parms.AddParam("RoleID", DbType.Guid, new Guid(pOperatorGeneralInfo.RoleID));
                        // Partitions are fetched by the RoleID just written to the operator, and
                        // each returned row becomes one RolePartition.
                        DataSet dsPartitions = ClientData.GetResultSet("getassignedpartitionsbyroleid", parms);
                        if (MiscUtils.GotData(dsPartitions))
                        {
                            RolePartition rolePartition = null;
                            foreach (DataRow dr in dsPartitions.Tables[0].Rows)
                            {
                                // Guid.Parse throws if a PartitionID value is not Guid text.
                                rolePartition = new RolePartition
                                {
                                    PartitionId = Guid.Parse(MiscUtils.CheckNull("PartitionID", dr)),
                                    Restriction = MiscUtils.CheckIntNull("Restriction", dr)
                                };
                                partitionList.Add(rolePartition);
                            }
                        }
                        //reset opermode as opermode changed while modifying client options
                        ClientData.SyncOperGUILookAndFeel("Update OperatorSettings SET GUIViewMode = 0 Where " +
                                                          "OperatorID = '" + new Guid(pOperatorID).ToString() + "'");
                        // This also runs when the role yields no rows, in which case an empty list
                        // is passed.
                        ClientData.AddRemoveOperatorToFromPartitionsByRole(partitionList, new Guid(pOperatorID));
                    }
                }
                else
                    err = "Login name already exists";
            }
            return err;

        }

        //Managing Input!!
        public int InputOperation(ushort pPanelNo, ushort pInputNo, string pInputName, bool pEnable, ushort pOperation)
        {
            // Codes other than 0, 1 and 2 leave lastError unchanged. Every path returns 0, so the
            // outcome is visible only through lastError.
            switch (pOperation)
            {
                case 0: //Insert
                    lastError = InsertInput(pPanelNo, pInputNo, pInputName, pEnable);
                    break;
                case 1: //Delete
                    lastError = DeleteInput(pPanelNo, pInputNo);
                    break;
                case 2: //Update
                    lastError = UpdateInput(pPanelNo, pInputNo, pInputName, pEnable);
                    break;
                default:
                    break;
            }
            return 0;
        }

        /// <summary>
        /// Rejects input number 0 or below and a null or empty name. When the panel and input
        /// number pair already exists, it returns "Input Exists" without calling AddNewInput;
        /// otherwise it builds, checks and saves a new input row.
        /// </summary>
        private string InsertInput(int pPanelno, int pInputNo, string pInputName, bool isEnable)
        {
            if (pInputNo <= 0) return "Input no must be greater than zero";
            if (String.IsNullOrEmpty(pInputName)) return "Enter Input name";

            string error = null;

            if (!ClientData.InputExists(pPanelno, pInputNo))
            {
                int i;
                bool chkError;
                // AddNewInput hands back the business object whose Rows[0] is filled below and
                // reports problems through error. The row is filled only when error stays empty.
                BusinessLayerClass objBL = ClientData.AddNewInput(pPanelno, ref error, true, pInputNo);
                Guid caObjectID = new Guid();
                if (string.IsNullOrEmpty(error))
                {
                    // A fresh caObjectID is generated and kept in a local, because after a
                    // successful save it is the key passed to AddToPartitionNoId.
                    caObjectID = Guid.NewGuid();
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["caObjectID"] = caObjectID;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["InputName"] = pInputName;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["Enabled"] = isEnable;
                    // These flags and video settings get fixed starting values; the caller
                    // controls only the name and the enabled state.
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["NormOpen"] = 0;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["Supervised"] = false;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["NoXact"] = false;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["AbnormDial"] = false;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["NormDial"] = false;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["ConRelay"] = false;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["RespReq"] = false;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["EnableRecording"] = false;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["EnablePTZPreset"] = false;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["VideoEventType"] = 1;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["VideoStartTime"] = 50;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["VideoEndTime"] = 50;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["NoofSecsToRecord"] = 0;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["RecordingSchedule"] = 0;
                    // UTCOffset is taken from MiscUtils.GetUTCOffset at the moment of the write.
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["UTCOffset"] = MiscUtils.GetUTCOffset;

                    // InpFName and InpValue pair up by index: column InpFName[i] receives
                    // InpValue[i], so InpValue needs at least as many entries as InpFName. They
                    // are applied after the fixed defaults and override any column both set.
                    for (i = 0; i < InpFName.Length; i++)
                        objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0][InpFName[i]] = InpValue[i];

                    // A true result means the schedule check failed. Its message is read back from
                    // lastError and becomes this method's result, and nothing is saved.
                    chkError = CheckScheduleAssignedCount(Convert.ToInt32(pPanelno), objBL);
                    if (chkError)
                    {
                        error = lastError;
                    }
                    else
                    {
                        error = ClientData.SetData(objBL.WriteData);
                        if (string.IsNullOrEmpty(error))
                        {
                            // Partition registration happens only after a successful save, using
                            // the Guid written to the row.
                            AddToPartitionNoId(caObjectID);
                        }
                    }
                }
                // Null or empty means the input was created; otherwise this holds the error from
                // AddNewInput, the schedule check or SetData.
                return error;
            }
            return "Input Exists";
        }

        /// <summary>
        /// Finds the input through APIGetInputObject by panel and input number to get its
        /// caObjectID, then deletes by that Guid alone. When no row comes back, it returns null and
        /// deletes nothing.
        /// </summary>
        private string DeleteInput(int pPanelno, int pInputNo)
        {
            if (pInputNo <= 0) return "Input no must be greater than zero";
            string err = null;
            QueryParamList parms = new QueryParamList();
            parms.AddParam("PnlRef", DbType.Int32, pPanelno);
            parms.AddParam("InpNo", DbType.Int32, pInputNo);
            DataSet ds = ClientData.GetResultSet("APIGetInputObject", parms);
            if (MiscUtils.GotData(ds))
            {
                // Clearing leaves caObjectID as the only parameter DeleteItem receives.
                parms.Clear();
                // Guid.Parse throws if the caObjectID column does not hold Guid text.
                parms.AddParam("caObjectID", DbType.Guid, Guid.Parse(ds.Tables[0].Rows[0]["caObjectID"].ToString()));
                err = DeleteItem("Input", parms);
            }
            return err;
        }

        /// <summary>
        /// Updates only an input that already exists and otherwise returns "Input not exists". It
        /// rewrites the same fixed defaults and InpFName/InpValue overrides as InsertInput, so
        /// those columns are reset on every update. It then saves, unless the schedule check fails.
        /// </summary>
        private string UpdateInput(int pPanelno, int pInputNo, string pInputName, bool isEnable)
        {
            if (pInputNo <= 0) return "Input no must be greater than zero";
            string error = null;
            if (ClientData.InputExists(pPanelno, pInputNo))
            {
                QueryParamList parms = new QueryParamList();
                parms.AddParam("PnlRef", DbType.Int32, pPanelno);
                parms.AddParam("InpNo", DbType.Int32, pInputNo);
                DataSet ds = ClientData.GetResultSet("APIGetInputObject", parms);
                if (MiscUtils.GotData(ds))
                {
                    // parms is not cleared here, so GetData receives PnlRef, InpNo and, when the
                    // lookup found a row, caObjectID together.
                    parms.AddParam("caObjectID", DbType.Guid, Guid.Parse(ds.Tables[0].Rows[0]["caObjectID"].ToString()));
                }
                // GetData is called without an error argument, so error is still null and only a
                // null objBL skips the write.
                BusinessLayerClass objBL = ClientData.GetData("Input", parms);
                if (string.IsNullOrEmpty(error) && objBL != null)
                {
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["InputName"] = pInputName;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["Enabled"] = isEnable;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["NormOpen"] = 0;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["Supervised"] = false;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["NoXact"] = false;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["AbnormDial"] = false;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["NormDial"] = false;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["ConRelay"] = false;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["RespReq"] = false;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["EnableRecording"] = false;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["EnablePTZPreset"] = false;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["VideoEventType"] = 1;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["VideoStartTime"] = 50;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["VideoEndTime"] = 50;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["NoofSecsToRecord"] = 0;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["RecordingSchedule"] = 0;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["UTCOffset"] = MiscUtils.GetUTCOffset;

                    for (int i = 0; i < InpFName.Length; i++)
                        objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0][InpFName[i]] = InpValue[i];
                    bool chkError;
                    chkError = CheckScheduleAssignedCount(Convert.ToInt32(pPanelno), objBL);
                    if (chkError)
                    {
                        error = lastError;
                    }
                    else
                    {
                        error = ClientData.SetData(objBL.WriteData);
                    }

                }
                return error;
            }
            return "Input not exists";
        }

        public int RelayOperation(ushort pPanelNo, ushort pRelayNo, string pRelayName, ushort pEnergTime,
                                  bool pEnable, ushort pOperation)
        {
            // Dispatches on the same codes as InputOperation. Other codes do nothing, and the
            // result goes to lastError while 0 is returned.
            switch (pOperation)
            {
                case 0: //Insert
                    // pEnergTime is passed through unchanged and ends up in the RelTime column.
                    lastError = InsertRelay(pPanelNo, pRelayNo, pRelayName, pEnergTime, pEnable);
                    break;
                case 1: //Delete
                    lastError = DeleteRelay(pPanelNo, pRelayNo);
                    break;
                case 2: //Update
                    lastError = UpdateRelay(pPanelNo, pRelayNo, pRelayName, pEnergTime, pEnable);
                    break;
                default:
                    break;
            }
            return 0;
        }

        /// <summary>
        /// Follows the same steps as InsertInput for relays. It rejects relay number 0 or below and
        /// an empty name, and returns "Relay exists" when the pair is taken. Otherwise it fills a
        /// new row, applies the RelFName/RelValue overrides, runs the schedule check, saves and
        /// registers the new caObjectID with partitions.
        /// </summary>
        private string InsertRelay(int pPanelno, int pRelayNo, string pRelayName, ushort pEnergTime, bool isEnable)
        {
            if (pRelayNo <= 0) return "Relay no must be greater than zero";
            if (String.IsNullOrEmpty(pRelayName)) return "Enter Relay name";
            string error = null;

            if (!ClientData.RelayExists(pPanelno, pRelayNo))
            {
                int i;
                bool chkError;
                BusinessLayerClass objBL = ClientData.AddNewRelay(pPanelno, ref error, true, pRelayNo);
                if (string.IsNullOrEmpty(error))
                {
                    Guid caObjectID = Guid.NewGuid();
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["caObjectID"] = caObjectID;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["RelayName"] = pRelayName;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["Enabled"] = isEnable;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["XactRpt"] = false;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["Dialup"] = false;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["NormOn"] = false;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["RespReq"] = false;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["UTCOffset"] = MiscUtils.GetUTCOffset;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["RelTime"] = pEnergTime;

                    // RelFName and RelValue pair up by index like InpFName and InpValue. Because
                    // they run after RelTime is set, an entry naming RelTime would override
                    // pEnergTime.
                    for (i = 0; i < RelFName.Length; i++)
                        objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0][RelFName[i]] = RelValue[i];

                    // As for inputs, true means failure and the message is taken from lastError.
                    chkError = CheckScheduleAssignedCount(Convert.ToInt32(pPanelno), objBL);
                    if (chkError)
                    {
                        error = lastError;
                    }
                    else
                    {
                        error = ClientData.SetData(objBL.WriteData);
                        if (string.IsNullOrEmpty(error))
                        {
                            AddToPartitionNoId(caObjectID);
                        }
                    }
                }
                return error;
            }
            return "Relay exists";
        }

        /// <summary>
        /// Looks up caObjectID through APIGetRelayObject by panel and relay number and deletes by
        /// that Guid. Returns null when no relay row is found.
        /// </summary>
        private string DeleteRelay(int pPanelno, int pRelayNo)
        {
            if (pRelayNo <= 0) return "Relay no must be greater than zero";
            string err = null;
            QueryParamList parms = new QueryParamList();
            parms.AddParam("PnlRef", DbType.Int32, pPanelno);
            parms.AddParam("RelNo", DbType.Int32, pRelayNo);
            DataSet ds = ClientData.GetResultSet("APIGetRelayObject", parms);
            if (MiscUtils.GotData(ds))
            {
                parms.Clear();
                parms.AddParam("caObjectID",DbType.Guid, Guid.Parse(ds.Tables[0].Rows[0]["caObjectID"].ToString()));
                err = DeleteItem("Relay", parms);
            }
            return err;
        }

        /// <summary>
        /// Unlike UpdateInput, this also rejects an empty name. The lookup parameters are cleared
        /// before caObjectID is added, so GetData is keyed by caObjectID alone when the relay was
        /// found, and by PnlRef and RelNo otherwise.
        /// </summary>
        private string UpdateRelay(int pPanelno, int pRelayNo, string pRelayName, ushort pEnergTime, bool isEnable)
        {
            if (pRelayNo <= 0) return "Relay no must be greater than zero";
            if (string.IsNullOrEmpty(pRelayName)) return "Enter Relay name";
            string error = null;
            if (ClientData.RelayExists(pPanelno, pRelayNo))
            {
                QueryParamList parms = new QueryParamList();
                parms.AddParam("PnlRef", DbType.Int32, pPanelno);
                parms.AddParam("RelNo", DbType.Int32, pRelayNo);
                DataSet ds = ClientData.GetResultSet("APIGetRelayObject", parms);
                if (MiscUtils.GotData(ds))
                {
                    parms.Clear();
                    parms.AddParam("caObjectID", DbType.Guid, 
                                              Guid.Parse(ds.Tables[0].Rows[0]["caObjectID"].ToString()));
                }
                BusinessLayerClass objBL = ClientData.GetData("Relay", parms);
                if (string.IsNullOrEmpty(error) && objBL != null)
                {
                    // The same fixed flags as in InsertRelay are rewritten, so each update sets
                    // XactRpt, Dialup, NormOn and RespReq back to false.
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["RelayName"] = pRelayName;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["Enabled"] = isEnable;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["XactRpt"] = false;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["Dialup"] = false;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["NormOn"] = false;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["RespReq"] = false;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["UTCOffset"] = MiscUtils.GetUTCOffset;
                    objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["RelTime"] = pEnergTime;

                    for (int i = 0; i < RelFName.Length; i++)
                        objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0][RelFName[i]] = RelValue[i];
                    bool chkError;
                    chkError = CheckScheduleAssignedCount(Convert.ToInt32(pPanelno), objBL);
                    if (chkError)
                    {
                        error = lastError;
                    }
                    else
                    {
                        error = ClientData.SetData(objBL.WriteData);
                    }

                }
                return error;
            }
            return "Relay not exists";
        }

        public int TELRATIXPanelOperation(ushort pTelratixPanelType, ushort pPanelNo, string pPanelName, bool pEnable,
                                       string pSecurityCode, ushort pWorkstation, ushort pConnType,
                                       string pNetAddress, ushort pOperation)
        {
            // Insert does not take pPanelNo, delete uses only pPanelNo, and update passes the full
            // argument set. Other codes do nothing, and 0 is returned on every path.
            switch (pOperation)
            {
                case 0: //Insert
                    lastError = InsertTELRATIXPanel(pTelratixPanelType, pPanelName, pEnable, pSecurityCode, pWorkstation,
                                                 pConnType, pNetAddress);
                    break;
                case 1: //Delete
                    lastError = DeleteNAPCOpanel(pPanelNo);
                    break;
                case 2: //Update
                    lastError = UpdateTELRATIXPanel(pTelratixPanelType, pPanelName, pPanelNo, pEnable, pSecurityCode, 
                                                 pWorkstation, pConnType, pNetAddress);
                    break;
                default:
                    break;
            }
            return 0;
        }

        /// <summary>
        /// Requires a non-empty security code, and for connection type 1 only, an address that
        /// isValidIP accepts; for other types pNetAddress is stored without a check. It then
        /// creates the panel row, saves it and registers the panel and its child rows with
        /// partitions.
        /// </summary>
        private string InsertTELRATIXPanel(ushort pPanelType, string pPanelName, bool pEnable, string pSecurityCode,ushort pWorkstation,
                                         ushort pConnType,string pNetAddress)
        {
            #region "validate SPC"
            if (String.IsNullOrEmpty(pSecurityCode)) return "Security code can not be empty";
            #endregion
            #region "validatedIp"
            if(pConnType == 1)
                if (!isValidIP(pNetAddress)) return "Please enter valid ip address";
            #endregion
            string err = string.Empty;
            // The only call passes 1 as the first argument, whatever pPanelType is; the caller's
            // panel type is written to the row separately below.
            BusinessLayerClass objBL = ClientData.AddNewTelratixPanel(1,ref err,true);
            Guid TelratixPelGuid = new Guid();
            if (string.IsNullOrEmpty(err))
            {
                TelratixPelGuid = Guid.NewGuid();
                // The port follows the connection type: 1 gives 10081, 2 gives 8003, and any other
                // value leaves 0.
                int portNumber = 0;
                if(pConnType == 1) //TCP Direct
                    portNumber = 10081;
                else if(pConnType == 2) //Serial
                    portNumber = 8003;
                int priKey = Convert.ToInt32(objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["AlarmPanelID"]);
                objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["PanelName"] = pPanelName;
                objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["PanelType"] = pPanelType;
                objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["caObjectID"] = TelratixPelGuid;
                objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["PortNumber"] = portNumber;
                objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["ConnectionType"] = pConnType;
                objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["SocketAddress"] = pNetAddress;
                objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["workstationID"] = pWorkstation;
                objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["Enabled"] = pEnable;
                // The caller's security code goes into MasterProgramCode as a string, while the
                // three PCSecurityCode columns are each set to 0.
                objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["MasterProgramCode"] = pSecurityCode;
                objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["PCSecurityCode_1"] = 0;
                objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["PCSecurityCode_2"] = 0;
                objBL.WriteData.Data.Tables[objBL.WriteData.MainTable].Rows[0]["PCSecurityCode_3"] = 0;

                err = ClientData.SetData(objBL.WriteData);
                if (string.IsNullOrEmpty(err))
                {
                    // Registration runs only after a successful save: first the panel's own Guid,
                    // then every row of the area, zone and relay tables in WriteData. Each of
                    // those rows therefore needs Guid text in caObjectId.
                    AddToPartitionNoId(TelratixPelGuid);
                    AddPartitionData(objBL.WriteData.Data.Tables["TelratixPanelAreas"]);
                    AddPartitionData(objBL.WriteData.Data.Tables["TelratixPanelZones"]);
                    AddPartitionData(objBL.WriteData.Data.Tables["TelratixPanelRelays"]);
                }
                return err;
            }
            // Reached when creating the new panel row fails, and that error is returned.
            return string.IsNullOrEmpty(err) ? "TELRATIX Panel Exists" : err;
        }
        
        /// <summary>
        /// Calls AddToPartitionNoId once per row, using the row's caObjectId. Returns the text of
        /// the last call, or an empty string for a table with no rows. new Guid throws
        /// FormatException on a value that is not Guid text.
        /// </summary>
        private string AddPartitionData(DataTable pdt)
        {
            string errText = string.Empty;
            foreach (DataRow dr in pdt.Rows)
            {
                Guid objid = new Guid(dr["caObjectId"].ToString());
                errText = AddToPartitionNoId(objid);
            }
            return errText;
        }

        /// <summary>
        /// pPanelNo is unsigned, so this check rejects only 0. The delete is keyed by AlarmPanelID
        /// with ZoneNumber, RelayNumber and AreaNumber all passed as 0, and DeleteItem's error text
        /// is returned.
        /// </summary>
        private string DeleteNAPCOpanel(ushort pPanelNo)
        {
            if (pPanelNo <= 0) return "Telratix Panel no must be greater than zero";
            string err = string.Empty;
            QueryParamList objParams = new QueryParamList();
            objParams.AddParam("AlarmPanelID",DbType.Int32, pPanelNo);
            objParams.AddParam("ZoneNumber",DbType.Int32, 0);
            objParams.AddParam("RelayNumber",DbType.Int32, 0);
            objParams.AddParam("AreaNumber",DbType.Int32, 0);
            err = DeleteItem("TelratixPanel", objParams);
            return err;
        }
    }
}
