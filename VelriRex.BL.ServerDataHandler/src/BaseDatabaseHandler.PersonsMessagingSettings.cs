/*
 * Reads and updates a company's live configuration database for several separate tasks: arm/disarm
 * permission checks, queued panel commands, per-person enable and tracking flags, message
 * templates with email, SNPP and SMS provider details, script-server settings, schedule disabling,
 * and SMTP and mobile-credential global variables. Each method opens the database with
 * GetLiveConfigDb for the given company number, then builds a command from a stored procedure or
 * from query text looked up by name for Settings.DatabaseTechnology, binds named parameters and
 * runs it. Most methods catch exceptions and do not rethrow them. They write a message into the
 * ref error string, log it when Log is set, and leave outputs at the defaults set on entry.
 * SetMobileCredentials depends on order: it syncs the custom-field rows against the stored global
 * variables before it overwrites those variables with the new names.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

using VelriRex.KnownObjects;
using CardAccess.Settings;

using Microsoft.Practices.EnterpriseLibrary.Data;

using Telratix.Common;

using VelriRex.Logging;
using VelriRex.Languages;

namespace VelriRex.BL.ServerDataHandler
{
	public abstract partial class BaseDatabaseHandler : IDisposable
	{
        #region public functions
        /// <summary>
        /// Runs the permission stored procedure for one badge (facility plus badge number) on one
        /// panel area, and returns the answer through two boolean output parameters.
        /// </summary>
        public void CheckArmDisarmPermission(int iPnlNo, int iAreaNo, int facNo, long badgeNo, out bool bArm,
            out bool bDisarm, ref string pErrorString, int pCompanyNumber)
        {
            // Both outputs are set to false first, so a failed lookup means neither arm nor disarm
            // is allowed, and C# gets its required assignment of out parameters on every path.
            bArm = false; bDisarm = false;
            try
            {
                Database database = GetLiveConfigDb(pCompanyNumber);
                DbCommand cmd = database.GetStoredProcCommand("ca_sp_Telratix_checkPermission");
                database.AddInParameter(cmd, "facility", DbType.Int32, facNo);
                database.AddInParameter(cmd, "Badge", DbType.Int64, badgeNo);
                database.AddInParameter(cmd, "AlarmPanelID", DbType.Int32, iPnlNo);
                database.AddInParameter(cmd, "AreaNumber", DbType.Int32, iAreaNo);
                // Output parameters are declared with size 1. The procedure must assign both,
                // because the values are read back after execution.
                database.AddOutParameter(cmd, "CanArm", DbType.Boolean, 1);
                database.AddOutParameter(cmd, "CanDisarm", DbType.Boolean, 1);
                database.ExecuteNonQuery(cmd);

                // The direct cast throws if the procedure leaves an output NULL, and the catch
                // reports it. If only CanDisarm is NULL, bArm may already hold true when the error
                // string is set.
                bArm = (bool)database.GetParameterValue(cmd, "CanArm");
                bDisarm = (bool)database.GetParameterValue(cmd, "CanDisarm");
            }
            catch (Exception ex)
            {
                // pErrorString is written only on failure and is left as passed in on success.
                // Callers should clear it before the call if they test it afterwards.
                pErrorString = "Error Checking Telratix Permission " + Environment.NewLine + GetFullErrorMessage(ex);
                if (Log != null)
                    Log.ErrorFormat("CheckArmDisarmPermission() Error: {0}", ex);
            }
            return;
        }
        /// <summary>
        /// Queues one command for a panel through a stored procedure. The area, zone, user,
        /// facility and badge values are passed through unchanged, and true means the call affected
        /// at least one row.
        /// </summary>
        public bool EventSendTelratixServerCommand(int pAlarmPanelID, int pTelratixCommandType, int pAreaNumber, int pZoneNumber,
                                                int pUserNumber, int pFacilityNumber, long pBadgeNumber, ref string pErrorString, int pCompanyNumber)
        {
            // int.MinValue is the starting value, so an exception before execution makes the final
            // check return false.
            int iResult = int.MinValue;
            try
            {
                Database database = GetLiveConfigDb(pCompanyNumber);
                DbCommand cmd = database.GetStoredProcCommand("ca_sp_telratix_addServerCommand");
                database.AddInParameter(cmd, "alarmPanelID", DbType.Int32, pAlarmPanelID);
                database.AddInParameter(cmd, "commandType", DbType.Int32, pTelratixCommandType);
                database.AddInParameter(cmd, "areaNumber", DbType.Int32, pAreaNumber);
                database.AddInParameter(cmd, "zoneNumber", DbType.Int32, pZoneNumber);
                database.AddInParameter(cmd, "userNumber", DbType.Int32, pUserNumber);
                database.AddInParameter(cmd, "facility", DbType.Int32, pFacilityNumber);
                database.AddInParameter(cmd, "badge", DbType.Int64, pBadgeNumber);
               
                // ExecuteNonQuery returns the affected-row count. If the procedure suppresses row
                // counts, the provider reports -1 and the method returns false even though the
                // procedure ran.
                iResult = database.ExecuteNonQuery(cmd);
            }
            catch (Exception ex)
            {
                pErrorString = "Error Sending Telratix Server Command " + Environment.NewLine + GetFullErrorMessage(ex);
                if (Log != null)
                    Log.ErrorFormat("EventSendTelratixServerCommand() Error: {0}", ex);
            }
            // For example, one inserted row gives 1 > 0 and true; 0, -1 or the int.MinValue left
            // by an exception give false.
            return iResult > 0;
        }
        /// <summary>
        /// Returns false when the transaction fails or an exception occurs. A transaction error is
        /// logged and passed back in pErrorString.
        /// </summary>
        public bool DeleteTelratixContintalMapping(ref string pErrorString, int pCompanyNumber)
        {
            // Collects any message from the query lookup and from the transaction, so both can be
            // logged and returned through one variable.
            string sErrMessage = null;
            try
            {
                Database database = GetLiveConfigDb(pCompanyNumber);
                bool isCached = false;
                // The query text comes from QueryStringProvider, with xmlRdr passed in explicitly,
                // and not from xmlRdr.GetQueryStringDBNeutral as in the other methods. A lookup
                // problem lands in sErrMessage.
                DbCommand cmd = database.GetSqlStringCommand(QueryStringProvider.GetQueryString("DeleteTelratixContintalMapping",
                    xmlRdr, ref sErrMessage, ref isCached, Settings.DatabaseTechnology));

                // ExecuteUpdateTransaction runs the command and reports success as a bool. Any
                // failure text goes into sErrMessage.
                bool result = ExecuteUpdateTransaction(database, cmd, ref sErrMessage);

                // Logs any non-empty message, even when the transaction succeeded, so a message
                // from the query lookup is still recorded.
                if (Log != null)
                    if(!string.IsNullOrEmpty(sErrMessage))
                        Log.ErrorFormat("DeleteTelratixContintalMapping() Error: {0}", sErrMessage);
                // Both conditions must hold to return false. A false result with an empty message
                // skips this branch, and the method goes on to return true.
                if (!result && !string.IsNullOrEmpty(sErrMessage))
                {
                    pErrorString = sErrMessage;
                    return false;
                }
            }
            catch(Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("DeleteTelratixContintalMapping() Error: {0}", ex);
                // On an exception the details are only logged and pErrorString is left unchanged,
                // so callers see just the false return.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Deletes by panel number through the named command DBExecCommand runs. The panel number
        /// is bound as PnlRef.
        /// </summary>
        public bool DeleteElevatorAccessGroups(int iPnlNo, int pCompanyNumber, ref string pErrorString)
        {
            QueryParamList qPL = new QueryParamList();
            qPL.AddParam("PnlRef", iPnlNo);
            // pErrorString is replaced by whatever DBExecCommand returns, so an empty result is
            // the only sign of success.
            pErrorString = DBExecCommand("DeleteElevatorAccessGroups", qPL, pCompanyNumber);
            // The return value does not depend on the command's outcome. Judge success from
            // pErrorString.
            return true;
        }

        //***************** Enable cardholder***************
        public bool EnablePerson(Guid personId, ref string pErrString, int pCompanyNumber, Guid pOperatorId, string pWorkstationNumber)
        {
            // Starts at int.MinValue and becomes 1 only when the transaction reports success, so
            // an exception or a failed transaction returns false.
            int iPertinentRows = int.MinValue;
            try
            {
                bool isCached = false;
                // Looks up the update text by name for the configured database technology. Lookup
                // errors are written into pErrString, and isCached is not used afterwards.
                string sQuery = xmlRdr.GetQueryStringDBNeutral("EnablePerson", ref pErrString, ref isCached, Settings.DatabaseTechnology);
                Database database = GetLiveConfigDb(pCompanyNumber);
                DbCommand cmd = database.GetSqlStringCommand(sQuery);

                database.AddInParameter(cmd, "PersonID", DbType.Guid, personId);
                // Audit columns record the UTC time, the operator and the caller's workstation
                // number with the change.
                database.AddInParameter(cmd, "LastUpdated", DbType.DateTime, DateTime.UtcNow);
                database.AddInParameter(cmd, "LastOperator", DbType.Guid, pOperatorId);
                database.AddInParameter(cmd, "LastWorkStation", DbType.String, pWorkstationNumber);
                // ExecuteUpdateTransaction returns a bool and not a row count, so success is
                // mapped to 1 for the shared > 0 check below.
                bool result = ExecuteUpdateTransaction(database, cmd, ref pErrString);

                if (result)
                    iPertinentRows = 1;
            }
            catch (Exception ex)
            {
                // Replaces any earlier text in pErrString, including a message from the query
                // lookup, with the exception details.
                pErrString = "Error Updating Person Enable " + Environment.NewLine + GetFullErrorMessage(ex);
                if (Log != null)
                    Log.ErrorFormat("EnablePerson() Error: {0}", ex);
            }
            return iPertinentRows > 0;
        }
        //***************End**************

        //***************** Disable cardholder***************
        public bool DisablePerson(Guid personId, ref string pErrString, int pCompanyNumber, Guid pOperatorId, string pWorkstationNumber)
        {
            // Same scheme as EnablePerson: set to 1 only when the transaction succeeds.
            int iPertinentRows = int.MinValue;
            try
            {
                bool isCached = false;
                // Uses the DisablePerson query, which must accept the same four named parameters
                // that are bound below.
                string sQuery = xmlRdr.GetQueryStringDBNeutral("DisablePerson", ref pErrString, ref isCached, Settings.DatabaseTechnology);
                Database database = GetLiveConfigDb(pCompanyNumber);
                DbCommand cmd = database.GetSqlStringCommand(sQuery);

                database.AddInParameter(cmd, "PersonID", DbType.Guid, personId);
                database.AddInParameter(cmd, "LastUpdated", DbType.DateTime, DateTime.UtcNow);
                database.AddInParameter(cmd, "LastOperator", DbType.Guid, pOperatorId);
                database.AddInParameter(cmd, "LastWorkStation", DbType.String, pWorkstationNumber);
                // A failed transaction returns false with its message in pErrString, and nothing
                // is logged on that path.
                bool result = ExecuteUpdateTransaction(database, cmd, ref pErrString);

                if (result)
                    iPertinentRows = 1;
            }
            catch (Exception ex)
            {
                pErrString = "Error Updating Person Enable " + Environment.NewLine + GetFullErrorMessage(ex);
                if (Log != null)
                    Log.ErrorFormat("DisablePerson() Error: {0}", ex);
            }
            return iPertinentRows > 0;
        }
        //***************End**************

        //***************** Track cardholder***************
        public bool TrackPerson(Guid personId, ref string pErrString, int pCompanyNumber, Guid pOperatorId, string pWorkstationNumber)
        {
            // Same success mapping as EnablePerson: 1 only when the transaction succeeds.
            int iPertinentRows = int.MinValue;
            try
            {
                bool isCached = false;
                // The TrackPerson query is bound with the same PersonID and audit parameters as
                // the enable and disable updates.
                string sQuery = xmlRdr.GetQueryStringDBNeutral("TrackPerson", ref pErrString, ref isCached, Settings.DatabaseTechnology);
                Database database = GetLiveConfigDb(pCompanyNumber);
                DbCommand cmd = database.GetSqlStringCommand(sQuery);

                database.AddInParameter(cmd, "PersonID", DbType.Guid, personId);
                database.AddInParameter(cmd, "LastUpdated", DbType.DateTime, DateTime.UtcNow);
                database.AddInParameter(cmd, "LastOperator", DbType.Guid, pOperatorId);
                database.AddInParameter(cmd, "LastWorkStation", DbType.String, pWorkstationNumber);
                // Success is judged from the transaction result alone. The number of rows the
                // update touched is not checked, so an unknown PersonID can still return true if
                // the transaction commits.
                bool result = ExecuteUpdateTransaction(database, cmd, ref pErrString);

                if (result)
                    iPertinentRows = 1;
            }
            catch (Exception ex)
            {
                pErrString = "Error Updating Person Enable " + Environment.NewLine + GetFullErrorMessage(ex);
                if (Log != null)
                    Log.ErrorFormat("TrackPerson() Error: {0}", ex);
            }
            return iPertinentRows > 0;
        }
        //***************End**************
        public bool UntrackPerson(Guid personId, ref string pErrString, int pCompanyNumber, Guid pOperatorId, string pWorkstationNumber)
        {
            // Same success mapping as the other person updates.
            int iPertinentRows = int.MinValue;
            try
            {
                bool isCached = false;
                // Uses the UntrackPerson query with the same parameter set as TrackPerson.
                string sQuery = xmlRdr.GetQueryStringDBNeutral("UntrackPerson", ref pErrString, ref isCached, Settings.DatabaseTechnology);
                Database database = GetLiveConfigDb(pCompanyNumber);
                DbCommand cmd = database.GetSqlStringCommand(sQuery);

                database.AddInParameter(cmd, "PersonID", DbType.Guid, personId);
                database.AddInParameter(cmd, "LastUpdated", DbType.DateTime, DateTime.UtcNow);
                database.AddInParameter(cmd, "LastOperator", DbType.Guid, pOperatorId);
                database.AddInParameter(cmd, "LastWorkStation", DbType.String, pWorkstationNumber);
               
                // Runs inside ExecuteUpdateTransaction, which also supplies any failure text
                // through pErrString.
                bool result = ExecuteUpdateTransaction(database, cmd, ref pErrString);

                if (result)
                    iPertinentRows = 1;
            }
            catch (Exception ex)
            {
                pErrString = "Error Updating Person Enable " + Environment.NewLine + GetFullErrorMessage(ex);
                if (Log != null)
                    Log.ErrorFormat("UntrackPerson() Error: {0}", ex);
            }
            return iPertinentRows > 0;
        }

        #region Messaging / Events
        /// <summary>
        /// Loads one message template by ID: subject, body, per-channel allow flags and an include
        /// value. All of them come back through out parameters.
        /// </summary>
        public void GetMessageTemplate(int aMessageID, out string aSubject, out string aText,
            out bool allowEmail, out bool allowSNPP, out bool allowSMS, out int include, ref string pErrString, int pCompanyNumber)
        {
            // Defaults that the caller receives when no template row exists: empty texts, all
            // channels off and include 0.
            allowEmail = false; allowSNPP = false;
            aSubject = string.Empty; aText = string.Empty;
            allowSMS = false;
            include = 0;
            try
            {
                bool isCached = false;
                string sQuery = xmlRdr.GetQueryStringDBNeutral("GetMessageTemplate", ref pErrString, ref isCached, Settings.DatabaseTechnology);
                Database databse = GetLiveConfigDb(pCompanyNumber);
                DbCommand cmd = databse.GetSqlStringCommand(sQuery);

                databse.AddInParameter(cmd, "TemplateID", DbType.Int32, aMessageID);

                using (IDataReader dr = databse.ExecuteReader(cmd))
                {
                    // The reader is closed inside the loop, so IsClosed stops it after the first
                    // row. Only the first matching row is used, and no row leaves the defaults.
                    while (!dr.IsClosed && dr.Read())
                    {
                        // Each column is checked for DBNull, so a NULL value keeps its default and
                        // does not throw on conversion.
                        if (dr["Subject"] != DBNull.Value)
                            aSubject = dr["Subject"].ToString();
                        if (dr["Body"] != DBNull.Value)
                            aText = dr["Body"].ToString();
                        if (dr["allowSNPP"] != DBNull.Value)
                            allowSNPP = (bool)dr["allowSNPP"];
                        if (dr["allowEMail"] != DBNull.Value)
                            allowEmail = (bool)dr["allowEMail"];
                        if (dr["allowSMS"] != DBNull.Value)
                            allowSMS = (bool)dr["allowSMS"];
                        if (dr["include"] != DBNull.Value)
                            include = (int)dr["include"];
                        // Closing here is what ends the loop after one row.
                        dr.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // Clears the subject, body and the email and SNPP flags so a partly read row is
                // not handed back together with an error.
                aSubject = aText = string.Empty;
                allowSNPP = allowEmail = false;
                pErrString = "Error in GetMessage Template " + GetFullErrorMessage(ex);
                if (Log != null)
                    Log.ErrorFormat("GetMessageTemplate() Error: {0}", ex);
            }
        }

        /// <summary>
        /// Loads one operator's notification settings: which channels are on, the email address,
        /// pager ID, phone number and the SNPP and SMS host IDs. The host IDs are what
        /// GetSNPPProvider and GetSMSProvider take as their lookup keys.
        /// </summary>
        public void GetOperatorMessageSettings(Guid aOperatorID, out bool operUseEmail, out bool operUseSNPP, out string operEmailAddress, out int operSNPPHostID,
                                          out string operSNPPPagerID, out bool operUseSMS, out int operSMSHostID, out string operSMSPhoneNumber, ref string pErrString, int pCompanyNumber)
        {
            operUseSMS = operUseSNPP = operUseEmail = false;
            operSMSPhoneNumber = operSNPPPagerID = operEmailAddress = string.Empty;
            // int.MinValue marks a host ID that was not read, either because there is no row or
            // the column is NULL. This keeps it apart from a stored value of 0, so callers should
            // test for it before looking up a provider.
            operSNPPHostID = operSMSHostID = int.MinValue;
            try
            {
                bool isCached = false;
                string sQuery = xmlRdr.GetQueryStringDBNeutral("GetOperatorMessageSettings", ref pErrString, ref isCached, Settings.DatabaseTechnology);
                Database database = GetLiveConfigDb(pCompanyNumber);
                DbCommand cmd = database.GetSqlStringCommand(sQuery);

                database.AddInParameter(cmd, "OperatorID", DbType.Guid, aOperatorID);

                using (IDataReader dr = database.ExecuteReader(cmd))
                {
                    // Only the first row is read, because the reader is closed at the end of the
                    // loop body.
                    while (!dr.IsClosed && dr.Read())
                    {
                        if (dr["OperUseEmail"] != DBNull.Value)
                            operUseEmail = (bool)dr["OperUseEmail"];
                        if (dr["operUseSNPP"] != DBNull.Value)
                            operUseSNPP = (bool)dr["operUseSNPP"];
                        if (dr["EmailID"] != DBNull.Value)
                            operEmailAddress = dr["EmailID"].ToString();
                        if (dr["PagerID"] != DBNull.Value)
                            operSNPPPagerID = dr["PagerID"].ToString();
                        if (dr["OperSNPPHostID"] != DBNull.Value)
                            operSNPPHostID = (int)dr["OperSNPPHostID"];
                        if (dr["operUseSMS"] != DBNull.Value)
                            operUseSMS = (bool)dr["operUseSMS"];
                        if (dr["OperSMSHostID"] != DBNull.Value)
                            operSMSHostID = (int)dr["OperSMSHostID"];
                        if (dr["PhoneNo"] != DBNull.Value)
                            operSMSPhoneNumber = dr["PhoneNo"].ToString();
                        dr.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // All outputs are reset after an exception.
                operUseSMS = operUseSNPP = operUseEmail = false;
                operSMSPhoneNumber = operSNPPPagerID = operEmailAddress = string.Empty;
                operSNPPHostID = operSMSHostID = int.MinValue;
                // Replaces pErrString, including any message from the query lookup, with the
                // exception details.
                pErrString = "Error in GetOperatorMessageSettings " + GetFullErrorMessage(ex);
                if (Log != null)
                    Log.ErrorFormat("GetOperatorMessageSettings() Error: {0}", ex);
            }
        }

        /// <summary>
        /// Looks up an SNPP host by ID and returns its name, server and port. If no row matches,
        /// the results are empty strings and port 0 with no error.
        /// </summary>
        public void GetSNPPProvider(int operSNPPHostID, out string hostName, out string server, out int port, ref string pErrString, int pCompanyNumber)
        {
            server = hostName = string.Empty;
            port = 0;
            try
            {
                bool isCached = false;
                string sQuery = xmlRdr.GetQueryStringDBNeutral("GetSNPPDetails", ref pErrString, ref isCached, Settings.DatabaseTechnology);
                Database database = GetLiveConfigDb(pCompanyNumber);
                DbCommand cmd = database.GetSqlStringCommand(sQuery);

                // The ID is bound as given. An int.MinValue taken from GetOperatorMessageSettings
                // is passed through without a check.
                database.AddInParameter(cmd, "SnppHostID", DbType.Int32, operSNPPHostID);

                using (IDataReader dr = database.ExecuteReader(cmd))
                {
                    while (!dr.IsClosed && dr.Read())
                    {
                        if (dr["snppHostName"] != DBNull.Value)
                            hostName = dr["snppHostName"].ToString();
                        // Reads the column name exactly as spelled here, so it must match the
                        // result column of the GetSNPPDetails query text.
                        if (dr["snnpServer"] != DBNull.Value)
                            server = dr["snnpServer"].ToString();
                        // The port must come back as a 32-bit integer for the unboxing cast to
                        // work. Otherwise the catch returns port 0 and an error.
                        if (dr["snppPort"] != DBNull.Value)
                            port = (int)dr["snppPort"];
                        dr.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                server = hostName = string.Empty;
                port = 0;
                pErrString = "Error in GetSNPPProvider " + GetFullErrorMessage(ex);
                if (Log != null)
                    Log.ErrorFormat("GetSNPPProvider() Error: {0}", ex);
            }
        }

        /// <summary>
        /// Looks up an SMS host by ID and returns its name, server, type, parameter string and
        /// password through out parameters.
        /// </summary>
        public void GetSMSProvider(int operSMSHostID, out string hostName, out string server, out int type, out string param, out string password, ref string pErrString, int pCompanyNumber)
        {
            // All four strings start empty and type starts at 0, which is what the caller sees
            // when no row matches.
            password = param = server = hostName = string.Empty;
            type = 0;
            try
            {
                bool isCached = false;
                string sQuery = xmlRdr.GetQueryStringDBNeutral("GetSMSDetails", ref pErrString, ref isCached, Settings.DatabaseTechnology);
                Database database = GetLiveConfigDb(pCompanyNumber);
                DbCommand cmd = database.GetSqlStringCommand(sQuery);

                database.AddInParameter(cmd, "SmsHostID", DbType.Int32, operSMSHostID);

                using (IDataReader dr = database.ExecuteReader(cmd))
                {
                    // Only the first matching row is read, because the reader is closed inside the
                    // loop.
                    while (!dr.IsClosed && dr.Read())
                    {
                        if (dr["smsHostName"] != DBNull.Value)
                            hostName = dr["smsHostName"].ToString();
                        if (dr["smsServer"] != DBNull.Value)
                            server = dr["smsServer"].ToString();
                        // smsType is read by unboxing to int, so the column must return a 32-bit
                        // integer.
                        if (dr["smsType"] != DBNull.Value)
                            type = (int)dr["smsType"];
                        if (dr["smsParams"] != DBNull.Value)
                            param = dr["smsParams"].ToString();
                        if (dr["smsPassword"] != DBNull.Value)
                            password = dr["smsPassword"].ToString();
                        dr.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // Clears the host name, server and type and sets the error text.
                server = hostName = string.Empty;
                type = 0;
                pErrString = "Error in GetSMSProvider " + GetFullErrorMessage(ex);
                if (Log != null)
                    Log.ErrorFormat("GetSMSProvider() Error: {0}", ex);
            }
        }
        #endregion Messaging / Events

        #region Scripting
        /// <summary>
        /// Finds the workstation ID linked to a polling UNC name. It returns int.MinValue when no
        /// row matches or an error occurs.
        /// </summary>
        public int GetWorkStationIdForScriptServer(string pPollingUNCName, ref string pErrString, int pCompanyNumber)
        {
            int iID = int.MinValue;

            try
            {
                Database database = GetLiveConfigDb(pCompanyNumber);
                bool isCached = false;
                string sQuery = xmlRdr.GetQueryStringDBNeutral("GetWorkstationFromPollingUNC", ref pErrString, ref isCached, Settings.DatabaseTechnology);

                DbCommand cmd = database.GetSqlStringCommand(sQuery);
                database.AddInParameter(cmd, "PollingUNCName", DbType.String, pPollingUNCName);

                object result = null;
                // The scalar is read through OracleExecuteScalarFix, like the other scripting
                // lookups. A null or DBNull result means no matching workstation.
                result = OracleExecuteScalarFix(database, cmd);
                if (result != DBNull.Value && result != null)
                {
                    // Only a non-null, non-DBNull result reaches this conversion, so iID otherwise
                    // keeps int.MinValue.
                    iID = Telratix.Common.MiscUtils.NullableIntToInt(result);
                }
            }
            catch (Exception ex)
            {
                pErrString = "Error Getting WorkstationID " + Environment.NewLine + GetFullErrorMessage(ex);
                if (Log != null)
                    Log.ErrorFormat("GetWorkStationIdForScriptServer() Error: {0}", ex);
            }

            return iID;
        }

        /// <summary>
        /// Reads the scripting setting with fixed parameters (UseScripting true, SysID 0). It
        /// reports false when the query returns nothing or fails.
        /// </summary>
        public bool IsScriptingEnabled(ref string pErrString, int pCompanyNumber)
        {
            bool bEnabled = false;

            try
            {
                Database database = GetLiveConfigDb(pCompanyNumber);
                bool isCached = false;
                string sQuery = xmlRdr.GetQueryStringDBNeutral("IsUsingScripting", ref pErrString, ref isCached, Settings.DatabaseTechnology);

                DbCommand cmd = database.GetSqlStringCommand(sQuery);
                // Both parameter values are constants, so the query's meaning rests entirely on
                // the IsUsingScripting text.
                database.AddInParameter(cmd, "UseScripting", DbType.Boolean, true);
                database.AddInParameter(cmd, "SysID", DbType.Int32, 0);

                object result = null;
                result = OracleExecuteScalarFix(database, cmd);
                if (result != DBNull.Value && result != null)
                {
                    // Convert.ToBoolean accepts a bool, any number (non-zero is true, so 1 gives
                    // true) or the strings "True" and "False". A string such as "1" throws
                    // FormatException, which the catch turns into false with an error message.
                    bEnabled = Convert.ToBoolean(result);
                }
            }
            catch (Exception ex)
            {
                pErrString = "Error Getting ISScriptingEnabled " + Environment.NewLine + GetFullErrorMessage(ex);
                if (Log != null)
                    Log.ErrorFormat("IsScriptingEnabled() Error: {0}", ex);
            }

            return bEnabled;
        }

        /// <summary>
        /// Combines the two scripting lookups in one call, using one database handle and the same
        /// query names and parameters as GetWorkStationIdForScriptServer and IsScriptingEnabled.
        /// </summary>
        public void LoadScriptEngineSettings(string pPollingUNCName, out int workstationId, out bool isScriptingEnabled, ref string pErrString, int pCompanyNumber)
        {
            workstationId = int.MinValue;
            isScriptingEnabled = false;

            try
            {
                bool isCached = false;
                // Changing either named query affects both this method and the matching
                // single-value method.
                string sGetWorkstationQuery = xmlRdr.GetQueryStringDBNeutral("GetWorkstationFromPollingUNC", ref pErrString, ref isCached, Settings.DatabaseTechnology);
                string sIsUseScriptingQuery = xmlRdr.GetQueryStringDBNeutral("IsUsingScripting", ref pErrString, ref isCached, Settings.DatabaseTechnology);

                Database database = GetLiveConfigDb(pCompanyNumber);

                DbCommand cmdGetWorkstation = database.GetSqlStringCommand(sGetWorkstationQuery);
                database.AddInParameter(cmdGetWorkstation, "PollingUNCName", DbType.String, pPollingUNCName);

                DbCommand cmdIsScriptingEnabled = database.GetSqlStringCommand(sIsUseScriptingQuery);
                database.AddInParameter(cmdIsScriptingEnabled, "UseScripting", DbType.Boolean, true);
                database.AddInParameter(cmdIsScriptingEnabled, "SysID", DbType.Int32, 0);

                object workstationResult = null;
                object isScriptEnabledResult = null;
                workstationResult = OracleExecuteScalarFix(database, cmdGetWorkstation);
                // The commands run one after the other. If the first throws, the second never runs
                // and both outputs keep their defaults.
                isScriptEnabledResult = OracleExecuteScalarFix(database, cmdIsScriptingEnabled);

                if (workstationResult != DBNull.Value && workstationResult != null)
                {
                    // Convert.ToInt32 accepts any numeric type the provider returns. For example,
                    // a decimal 5 becomes 5, while a value beyond the int range throws
                    // OverflowException.
                    workstationId = Convert.ToInt32(workstationResult);
                }

                if (isScriptEnabledResult != DBNull.Value && isScriptEnabledResult != null)
                {
                    isScriptingEnabled = Convert.ToBoolean(isScriptEnabledResult);
                }
            }
            catch (Exception ex)
            {
                // The message does not say which of the two lookups failed. The exception text in
                // the log gives the detail.
                pErrString = "Error Getting WorkstationID AND ISScriptingEnabled in LoadScriptEngineSettings " + Environment.NewLine + GetFullErrorMessage(ex);
                if (Log != null)
                    Log.ErrorFormat("LoadScriptEngineSettings() Error: {0}", ex);
            }
        }
        #endregion Scripting

        #region Schedules
        /// <summary>
        /// Disables a schedule by ID. It returns true only when the update touches at least one
        /// row, so an unknown ID returns false with no error text.
        /// </summary>
        public bool DisableSchedule(int scheduleId, ref string pErrString, int pCompanyNumber)
        {
            int iPertinentRows = int.MinValue;
            try
            {
                bool isCached = false;
                string sQuery = xmlRdr.GetQueryStringDBNeutral("DisableSchedule",
                    ref pErrString, ref isCached, Settings.DatabaseTechnology);
                Database database = GetLiveConfigDb(pCompanyNumber);

                DbCommand cmd = database.GetSqlStringCommand(sQuery);
                database.AddInParameter(cmd, "ScheduleID", DbType.Int32, scheduleId);
                // The UTC time is stored as the schedule's last-updated value alongside the
                // change.
                database.AddInParameter(cmd, "LastUpdated", DbType.DateTime, DateTime.UtcNow);

                // Unlike the person updates, the row count from ExecuteNonQuery is used directly,
                // without a transaction wrapper.
                iPertinentRows = database.ExecuteNonQuery(cmd);
            }
            catch (Exception ex)
            {
                pErrString = "Error Updating Schedule Disable " + Environment.NewLine + GetFullErrorMessage(ex);
                if (Log != null)
                    Log.ErrorFormat("DisableSchedule() Error: {0}", ex);
            }
            return iPertinentRows > 0;
        }
        #endregion Schedules

        #region script server config
        /// <summary>
        /// Reads the four SMTP settings from global variables. The port comes back as a string, as
        /// stored, and callers must parse it.
        /// </summary>
        public void GetSMTPServerName(ref string pMailServer, ref string pMailFrom, ref string pMailPort,
                                      ref string pMailPassword, ref string pErrString, int pCompanyNumber)
        {
            pMailServer = GetGlobalVariable("Script_Email_Server", ref pErrString, pCompanyNumber);
            pMailFrom = GetGlobalVariable("Script_Email_From", ref pErrString, pCompanyNumber);
            pMailPort = GetGlobalVariable("Script_Email_Port", ref pErrString, pCompanyNumber);
            pMailPassword = GetGlobalVariable("Script_Email_Password", ref pErrString, pCompanyNumber);
        }

        /// <summary>
        /// Each key is written by its own SetGlobalVariable call, so the four values are not stored
        /// as one unit.
        /// </summary>
        public void SetSMTPServerName(string pMailServer, string pMailFrom, string pMailPort,
                                      string pMailPassword, ref string pErrString, int pCompanyNumber)
        {
            SetGlobalVariable("Script_Email_Server", pMailServer, ref pErrString, pCompanyNumber);
            SetGlobalVariable("Script_Email_From", pMailFrom, ref pErrString, pCompanyNumber);
            SetGlobalVariable("Script_Email_Port", pMailPort, ref pErrString, pCompanyNumber);
            SetGlobalVariable("Script_Email_Password", pMailPassword, ref pErrString, pCompanyNumber);
        }

        //for Mobility Credential
        public void GetMobileCredentials(ref string userFieldTabName, ref string email, ref string mobileNumber, ref string smsDomain, ref string cloudUri, ref string pErrString, int pCompanyNumber)
        {
            // Reads five global variables. SetMobileCredentials takes no cloud URI and leaves that
            // key unchanged.
            userFieldTabName = GetGlobalVariable("PhoneCredential_UserFieldTabName", ref pErrString, pCompanyNumber);
            email = GetGlobalVariable("PhoneCredential_Email_Field", ref pErrString, pCompanyNumber);
            mobileNumber = GetGlobalVariable("PhoneCredential_MobileNumber_Field", ref pErrString, pCompanyNumber);
            smsDomain = GetGlobalVariable("PhoneCredential_SmsDomain_Field", ref pErrString, pCompanyNumber);
            cloudUri = GetGlobalVariable("PhoneCredential_CloudUri", ref pErrString, pCompanyNumber);
        }
        //for Mobility Credential
        public void SetMobileCredentials(string userFieldTabName, string email, string mobileNumber, string smsDomain, Guid operatorId, ref string pErrString, int pCompanyNumber)
        {
            //transfer before changing settings
            AddOrUpdateMobileCredentialCustomFields(userFieldTabName.Trim(), email.Trim(), mobileNumber.Trim(), smsDomain.Trim(), operatorId, ref pErrString, pCompanyNumber);
            
            // The custom-field transfer runs first, so it can read the stored names before they
            // are overwritten. It gets the same trimmed values that the settings store.
            SetGlobalVariable("PhoneCredential_UserFieldTabName", userFieldTabName.Trim(), ref pErrString, pCompanyNumber);
            SetGlobalVariable("PhoneCredential_Email_Field", email.Trim(), ref pErrString, pCompanyNumber);
            SetGlobalVariable("PhoneCredential_MobileNumber_Field", mobileNumber.Trim(), ref pErrString, pCompanyNumber);
            // Every argument is trimmed before use, so a null argument throws
            // NullReferenceException out of SetMobileCredentials, which has no catch.
            SetGlobalVariable("PhoneCredential_SmsDomain_Field", smsDomain.Trim(), ref pErrString, pCompanyNumber);
        }

        #region TransferOnlyCode

        /// <summary>
        /// Syncs the custom-field rows with the new names for the tab and its three field
        /// definitions. For each name it inserts when the stored name is empty and the new one is
        /// not, renames when the two differ, and does nothing when they are equal. A stored name
        /// that is replaced by an empty one still goes through the rename branch.
        /// </summary>
        private void AddOrUpdateMobileCredentialCustomFields(string userFieldTabName, string email, string mobileNumber, string smsDomain, Guid operatorId, ref string pErrString, int pCompanyNumber)
        {
            try
            {
                string userFieldTabNameExisting = string.Empty;
                string emailExisting = string.Empty;
                string mobileNumberExisting = string.Empty;
                string smsDomainExisting = string.Empty;
                string cloudUriExisting = string.Empty;
                // One new GUID per call is shared by the tab insert and every field-definition
                // insert made in the same call. For example, a first-time setup with a tab, email
                // and mobile field gives three rows with the same caObjectId.
                Guid caObjectId = Guid.NewGuid();

                //check that stored data is in place.
                GetMobileCredentials(ref userFieldTabNameExisting, ref emailExisting, ref mobileNumberExisting, ref smsDomainExisting, ref cloudUriExisting, ref pErrString, pCompanyNumber);
                //add the tab name if it didn't exist.
                if (string.IsNullOrEmpty(userFieldTabNameExisting))
                {
                    //don't create rows that won't be used.
                    if (!string.IsNullOrEmpty(userFieldTabName))
                        InsertUserFieldTabName(userFieldTabName, caObjectId, operatorId, ref pErrString, pCompanyNumber);
                }
                //update the tab name if it has changed.
                else
                {
                    // The comparison is ordinal and case-sensitive, so "Phone" against "phone"
                    // counts as a change and triggers a rename.
                    if (userFieldTabNameExisting != userFieldTabName)
                    {
                        // Passes both the new and the old name, so the existing row can be found
                        // by its old name and renamed.
                        UpdateUserFieldTabName(userFieldTabName, userFieldTabNameExisting, ref pErrString, pCompanyNumber);
                    }
                }

                //get the tab id because the column definitions need it.
                int tabId = GetUserFieldTabId(userFieldTabName, ref pErrString, pCompanyNumber);

                //add the email column definition if it didn't exist
                if (string.IsNullOrEmpty(emailExisting))
                {
                    //don't create rows that won't be used.
                    if (!string.IsNullOrEmpty(email))
                        InsertUserFieldDef(tabId, email, caObjectId, operatorId, ref pErrString, pCompanyNumber);
                }
                //update the email column definition if it has changed.
                else
                {
                    // tabId was looked up by the new tab name, so after a rename the field
                    // definitions are matched within the renamed tab.
                    if (emailExisting != email)
                    {
                        // Renames the email field definition from the stored name to the new one
                        // within tabId.
                        UpdateUserFieldDef(email, emailExisting, tabId, ref pErrString, pCompanyNumber);
                    }
                }

                //add the mobile column definition if it didn't exist
                if (string.IsNullOrEmpty(mobileNumberExisting))
                {
                    //don't create rows that won't be used.
                    if (!string.IsNullOrEmpty(mobileNumber))
                        InsertUserFieldDef(tabId, mobileNumber, caObjectId, operatorId, ref pErrString, pCompanyNumber);
                }
                //update the mobile column definition if it has changed.
                else
                {
                    // The same insert-or-rename rule applies to the mobile-number field.
                    if (mobileNumberExisting != mobileNumber)
                    {
                        // Renames the mobile field definition from its stored name within tabId.
                        UpdateUserFieldDef(mobileNumber, mobileNumberExisting, tabId, ref pErrString, pCompanyNumber);
                    }
                }

                //add the SMS domain column definition if it didn't exist
                if (string.IsNullOrEmpty(smsDomainExisting))
                {
                    //don't create rows that won't be used.
                    if (!string.IsNullOrEmpty(smsDomain))
                        InsertUserFieldDef(tabId, smsDomain, caObjectId, operatorId, ref pErrString, pCompanyNumber);
                }
                //update the SMS domain column definition if it has changed.
                else
                {
                    // The same insert-or-rename rule applies to the SMS-domain field.
                    if (smsDomainExisting != smsDomain)
                    {
                        // Renames the SMS-domain field definition from its stored name within
                        // tabId.
                        UpdateUserFieldDef(smsDomain, smsDomainExisting, tabId, ref pErrString, pCompanyNumber);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception stops the remaining steps. Inserts or renames already made in this
                // call are not undone here.
                pErrString = "AddOrUpdateMobileCredentialCustomFields Error: " + Environment.NewLine + GetFullErrorMessage(ex);
                if (Log != null)
                    Log.ErrorFormat("AddOrUpdateMobileCredentialCustomFields() Error: {0}", ex);
            }
        }

        /// <summary>
        /// Adds a custom-field tab with the next ID after the current highest. For example, a
        /// current maximum of 7 gives the new tab ID 8.
        /// </summary>
        public void InsertUserFieldTabName(string userFieldTabName, Guid caObjectId, Guid operatorId, ref string pErrString, int pCompanyNumber)
        {
            try
            {
                // The next ID comes from GetMaxTabId followed by an increment, not from the
                // database.
                int tabId = GetMaxTabId(ref pErrString, pCompanyNumber);
                tabId++;

                var queryparms = new QueryParamList();
                queryparms.AddParam("UserFieldTabId", DbType.Int32, tabId);
                queryparms.AddParam("UserFieldTabName", DbType.String, userFieldTabName);
                queryparms.AddParam("LastUpdated", DbType.DateTime, DateTime.UtcNow);
                // The GUID is stored as text, in Guid.ToString's default 36-character hyphenated
                // form.
                queryparms.AddParam("caObjectId", DbType.String, Convert.ToString(caObjectId));
                queryparms.AddParam("LastOperator", DbType.Guid, operatorId);
                // The workstation recorded is this machine's name from Constants, not a
                // workstation number supplied by the caller as in the person updates.
                queryparms.AddParam("LastWorkStation", DbType.String, Constants.MachineName);
                // AddUserFieldTab receives parameter names that must match those used by its
                // insert text.
                AddUserFieldTab(queryparms, pCompanyNumber, ref pErrString);
            }
            catch (Exception ex)
            {
                pErrString = "Error InsertUserFieldTabName " + Environment.NewLine + GetFullErrorMessage(ex);
                // Logs the flattened message from GetFullErrorMessage, not the exception object,
                // so the stack trace does not reach the log here.
                if (Log != null)
                    Log.ErrorFormat("InsertUserFieldTabName() Error: {0}", GetFullErrorMessage(ex));
            }
        }
        #endregion TransferOnlyCode

        #endregion script server config
        #endregion public functions
    }
}
