/*
 * Writes settings lists to the live configuration database picked by company number: SMS and SNPP
 * providers, message templates, custom menus, central stations, workstations, scripting servers,
 * AD groups and AD field mappings. Most helpers build one SQL statement from DbNeutralParm
 * placeholders, bind values under the same names with AddInParameter, run it, and turn any
 * exception into error text that is returned and logged instead of thrown. The public Save methods
 * walk a DataTable and pick a helper by each row's RowState. Most of them write audit entries
 * through UpdateDBAuditByParentAuditId under the shared ParentAuditId, and they stop at the first
 * row that leaves a non-empty error. An empty or null error string means success.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.SqlClient;
using KO = VelriRex.KnownObjects;
using CardAccess.Settings;
using VelriRex.Logging;

namespace VelriRex.BL.ServerDataHandler
{
    public abstract partial class BaseDatabaseHandler : IDisposable
    {
        #region SMS Provider Functions
        /// <summary>
        /// Inserts one smsProviders row and stamps LastWorkStation and LastOperator from the
        /// caller. It returns an empty string on success, or a message built from
        /// GetFullErrorMessage when anything in the try throws, so no exception reaches the caller.
        /// It writes no audit entry itself.
        /// </summary>
        private string AddSmsProviders(int pSmsHostID, string pSmsHostName, string pSmsServer, int pSmsType, string pSmsParams, string pSmsPassword, int pCompanyNumber, Guid pOperatorId, string pWorkstationId)
        {
            string err = string.Empty;

            try
            {
                StringBuilder sbSQL = null;
                DbCommand cmd = null;
                Database db = GetLiveConfigDb(pCompanyNumber);

                sbSQL = new StringBuilder();
                // The column list and the eight placeholders appended after it must stay in the
                // same order, because the values clause is matched to the columns by position.
                sbSQL.Append("insert into smsProviders(smsHostID,smsHostName,smsServer,smsType,smsParams,smsPassword,LastWorkStation,LastOperator)values(");
                sbSQL.Append(DbNeutralParm("smsHostID"));
                sbSQL.Append(" ,");
                sbSQL.Append(DbNeutralParm("smsHostName"));
                sbSQL.Append(" ,");
                sbSQL.Append(DbNeutralParm("smsServer"));
                sbSQL.Append(" ,");
                sbSQL.Append(DbNeutralParm("smsType"));
                sbSQL.Append(" ,");
                sbSQL.Append(DbNeutralParm("smsParams"));
                sbSQL.Append(" ,");
                sbSQL.Append(DbNeutralParm("smsPassword"));
                sbSQL.Append(" ,");
                sbSQL.Append(DbNeutralParm("LastWorkStation"));
                sbSQL.Append(" ,");
                sbSQL.Append(DbNeutralParm("LastOperator"));
                sbSQL.Append(" )");

                cmd = db.GetSqlStringCommand(sbSQL.ToString());

                // Each parameter name here is the one given to DbNeutralParm above, so renaming a
                // placeholder means renaming its binding too.
                db.AddInParameter(cmd, "smsHostID", System.Data.DbType.Int32, pSmsHostID);
                db.AddInParameter(cmd, "smsHostName", System.Data.DbType.String, pSmsHostName);
                db.AddInParameter(cmd, "smsServer", System.Data.DbType.String, pSmsServer);
                db.AddInParameter(cmd, "smsType", System.Data.DbType.Int32, pSmsType);
                db.AddInParameter(cmd, "smsParams", System.Data.DbType.String, pSmsParams);
                db.AddInParameter(cmd, "smsPassword", System.Data.DbType.String, pSmsPassword);
                db.AddInParameter(cmd, "LastWorkStation", System.Data.DbType.String, pWorkstationId);
                db.AddInParameter(cmd, "LastOperator", System.Data.DbType.Guid, pOperatorId);

                // The affected-row count is discarded; success is judged only by the absence of an
                // exception.
                db.ExecuteNonQuery(cmd);
            }
            catch (Exception ex)
            {
                // The returned text carries the full error chain for the caller to show, while the
                // log receives the whole exception object.
                err = "Error adding SMS Providers" + Environment.NewLine +
                    GetFullErrorMessage(ex);
                if (Log != null) Log.ErrorFormat("UpdateSmsProviders() Error: {0}", ex);
            }

            return (err);
        }
        #endregion

        #region Message Templates Functions
        /// <summary>
        /// Inserts one MessageTemplates row with a caller-chosen templateID, the subject and body,
        /// three channel flags and an include value. If the table rejects the row, for example over
        /// a duplicate templateID, the exception becomes the returned error text. Unlike the
        /// provider inserts, it stamps no operator or workstation columns.
        /// </summary>
        private string AddMessageTemplates(int pTemplateID, string pSubject, string pBody, bool pAllowSNPP, bool pAllowEmail, bool pAllowSMS, int pInclude, int pCompanyNumber)
        {
            string err = string.Empty;

            try
            {
                StringBuilder sbSQL = null;
                DbCommand cmd = null;
                Database db = GetLiveConfigDb(pCompanyNumber);

                sbSQL = new StringBuilder();
                // Seven columns, seven placeholders below, matched by position.
                sbSQL.Append("insert into MessageTemplates(templateID,subject,body,allowSNPP,allowEmail,allowSMS,include)values(");
                sbSQL.Append(DbNeutralParm("templateID"));
                sbSQL.Append(" ,");
                sbSQL.Append(DbNeutralParm("subject"));
                sbSQL.Append(" ,");
                sbSQL.Append(DbNeutralParm("body"));
                sbSQL.Append(" ,");
                sbSQL.Append(DbNeutralParm("allowSNPP"));
                sbSQL.Append(" ,");
                sbSQL.Append(DbNeutralParm("allowEmail"));
                sbSQL.Append(" ,");
                sbSQL.Append(DbNeutralParm("allowSMS"));
                sbSQL.Append(" ,");
                sbSQL.Append(DbNeutralParm("include"));
                sbSQL.Append(" )");
                cmd = db.GetSqlStringCommand(sbSQL.ToString());

                db.AddInParameter(cmd, "templateID", System.Data.DbType.Int32, pTemplateID);
                db.AddInParameter(cmd, "subject", System.Data.DbType.String, pSubject);
                db.AddInParameter(cmd, "body", System.Data.DbType.String, pBody);
                // The three allow flags are bound as booleans, while include is bound as an Int32
                // and is passed through as given.
                db.AddInParameter(cmd, "allowSNPP", System.Data.DbType.Boolean, pAllowSNPP);
                db.AddInParameter(cmd, "allowEmail", System.Data.DbType.Boolean, pAllowEmail);
                db.AddInParameter(cmd, "allowSMS", System.Data.DbType.Boolean, pAllowSMS);
                db.AddInParameter(cmd, "include", System.Data.DbType.Int32, pInclude);

                db.ExecuteNonQuery(cmd);
            }
            catch (Exception ex)
            {
                err = "Error adding Message Templates" + Environment.NewLine +
                    GetFullErrorMessage(ex);
                if (Log != null) Log.ErrorFormat("AddMessageTemplates() Error: {0}", ex);
            }

            return (err);
        }

        /// <summary>
        /// Rewrites every editable column of the template whose templateID matches; templateID
        /// appears only in the where clause and is never changed. If no row has that id, nothing is
        /// updated and the method still returns an empty string, because the affected-row count is
        /// not checked.
        /// </summary>
        private string UpdateMessageTemplates(int pTemplateID, string pSubject, string pBody, bool pAllowSNPP, bool pAllowEmail, bool pAllowSMS, int pInclude, int pCompanyNumber)
        {
            string err = string.Empty;

            try
            {
                Database db = GetLiveConfigDb(pCompanyNumber);
                StringBuilder sbSQL = new StringBuilder();
                // The placeholders here are built through DbNeutralParm, so this statement follows
                // the parameter syntax of the current database technology.
                sbSQL.Append("update MessageTemplates set subject=" + DbNeutralParm("subject") + ",body=" + DbNeutralParm("body") + ",allowSNPP=" + DbNeutralParm("allowSNPP") + ",allowEmail=" + DbNeutralParm("allowEmail") + ",allowSMS=" + DbNeutralParm("allowSMS") + ",include=" + DbNeutralParm("include") + " where templateID=" + DbNeutralParm("templateID"));
                System.Data.Common.DbCommand cmd = db.GetSqlStringCommand(sbSQL.ToString());
                db.AddInParameter(cmd, "templateID", System.Data.DbType.Int32, pTemplateID);
                db.AddInParameter(cmd, "subject", System.Data.DbType.String, pSubject);
                db.AddInParameter(cmd, "body", System.Data.DbType.String, pBody);
                db.AddInParameter(cmd, "allowSNPP", System.Data.DbType.Boolean, pAllowSNPP);
                db.AddInParameter(cmd, "allowEmail", System.Data.DbType.Boolean, pAllowEmail);
                db.AddInParameter(cmd, "allowSMS", System.Data.DbType.Boolean, pAllowSMS);
                db.AddInParameter(cmd, "include", System.Data.DbType.Int32, pInclude);

                db.ExecuteNonQuery(cmd);
            }
            catch (Exception ex)
            {
                err = "Error updating Message Templates" + Environment.NewLine +
                    GetFullErrorMessage(ex);
                if (Log != null) Log.ErrorFormat("UpdateMessageTemplates() Error: {0}", ex);
            }

            return (err);
        }

        #endregion

        /// <summary>
        /// Inserts one CustomMenuSettings row with display name, application path and the caller's
        /// operator and workstation. It also sets LastUpdate at the moment of the call. caObjectId
        /// is not supplied here, yet DeleteCustomMenus later removes rows by that column.
        /// </summary>
        private string AddCustomMenus(string pDisplayName, string pApplicationPath, int pCompanyNumber, Guid pOperatorId, string pWorkstationId)
        {
            string err = string.Empty;

            try
            {
                StringBuilder sbSQL = null;
                DbCommand cmd = null;
                Database db = GetLiveConfigDb(pCompanyNumber);

                sbSQL = new StringBuilder();
                sbSQL.Append("insert into CustomMenuSettings(DisplayName, ApplicationPath, LastOperator, LastUpdate, LastWorkStation) values (");
                sbSQL.Append(DbNeutralParm("DisplayName"));
                sbSQL.Append(" ,");
                sbSQL.Append(DbNeutralParm("ApplicationPath"));
                sbSQL.Append(" ,");
                sbSQL.Append(DbNeutralParm("LastOperator"));
                sbSQL.Append(" ,");
                sbSQL.Append(DbNeutralParm("LastUpdate"));
                sbSQL.Append(" ,");
                sbSQL.Append(DbNeutralParm("LastWorkStation"));
                sbSQL.Append(" )");

                cmd = db.GetSqlStringCommand(sbSQL.ToString());

                db.AddInParameter(cmd, "DisplayName", System.Data.DbType.String, pDisplayName);
                db.AddInParameter(cmd, "ApplicationPath", System.Data.DbType.String, pApplicationPath);
                db.AddInParameter(cmd, "LastOperator", System.Data.DbType.Guid, pOperatorId);
                // The timestamp is taken in UTC from this process's clock, so readers of
                // LastUpdate must treat it as UTC.
                db.AddInParameter(cmd, "LastUpdate", System.Data.DbType.DateTime, DateTime.UtcNow);
                db.AddInParameter(cmd, "LastWorkStation", System.Data.DbType.String, pWorkstationId);

                db.ExecuteNonQuery(cmd);
            }
            catch (Exception ex)
            {
                err = "Error adding custom menu settings" + Environment.NewLine +
                    GetFullErrorMessage(ex);
                if (Log != null) Log.ErrorFormat("AddCustomMenus() Error: {0}", ex);
            }

            return (err);
        }

        #region Central station
        /// <summary>
        /// Deletes the CentralStationServer row or rows with the given centralStationId, then
        /// records a 'D' audit entry keyed on that id. It returns the error text, or an empty
        /// string when both steps complete.
        /// </summary>
        public string DeleteCentralStation(int pCompanyNumber, Guid pCentralStationId, Guid pOperatorId, string pWorkStationId, string pServerName)
        {
            string err = string.Empty;

            try
            {
                StringBuilder sbSQL = null;
                DbCommand cmd = null;
                Database db = GetLiveConfigDb(pCompanyNumber);

                //now delete the stations.
                sbSQL = new StringBuilder();
                sbSQL.Append("delete CentralStationServer where centralStationId =");
                sbSQL.Append(DbNeutralParm("centralStationId"));
                cmd = db.GetSqlStringCommand(sbSQL.ToString());
                db.AddInParameter(cmd, "centralStationId", System.Data.DbType.Guid, pCentralStationId);

                db.ExecuteNonQuery(cmd);
                // The audit call follows the delete inside the same try, so it runs only if the
                // delete did not throw. An exception from the audit call itself is reported with
                // the same delete error message.
                UpdateDBAuditByParentAuditId("D", "CentralStationServer", "centralStationId", pCentralStationId.ToString(), ParentAuditId, pCompanyNumber);
            }
            catch (Exception ex)
            {
                err = "Error deleting Telratix Central Station" + Environment.NewLine +
                    GetFullErrorMessage(ex);
                if (Log != null) Log.ErrorFormat("DeleteCentralStation() Error: {0}", ex);
            }

            return (err);
        }

        /// <summary>
        /// Inserts a new CentralStationServer row when doAdd is true; otherwise it updates the row
        /// whose centralStationId equals pId. Either path then writes an audit entry, 'I' or 'U'.
        /// pId is read only on the update path, so its value does not matter for an add.
        /// </summary>
        public string AddCentralStation(int pCompanyNumber, string pServerName, string pIPAddress, string pAccountNumber, Guid pOperatorId, string pWorkStationId, string pMACAddress, string pId, bool doAdd)
        {
            string err = string.Empty;

            try
            {
                StringBuilder sbSQL = null;
                DbCommand cmd = null;
                Database db = GetLiveConfigDb(pCompanyNumber);
                sbSQL = new StringBuilder();

                if (doAdd)
                {
                    // The insert supplies no centralStationId, which is why the audit entry after
                    // it is keyed on macAddress instead.
                    sbSQL.Append("insert into CentralStationServer (centralStationName, ipAddress, accountNumber, macAddress,LastWorkStation,LastOperator) values (");
                    sbSQL.Append(DbNeutralParm("centralStationName"));
                    sbSQL.Append(" ,");
                    sbSQL.Append(DbNeutralParm("ipAddress"));
                    sbSQL.Append(" ,");
                    sbSQL.Append(DbNeutralParm("accountNumber"));
                    sbSQL.Append(" ,");
                    sbSQL.Append(DbNeutralParm("macAddress"));
                    sbSQL.Append(" ,");
                    sbSQL.Append(DbNeutralParm("LastWorkStation"));
                    sbSQL.Append(" ,");
	                sbSQL.Append(DbNeutralParm("LastOperator"));
	                sbSQL.Append(" )");
                    cmd = db.GetSqlStringCommand(sbSQL.ToString());
                    db.AddInParameter(cmd, "centralStationName", System.Data.DbType.String, pServerName);
                    db.AddInParameter(cmd, "ipAddress", System.Data.DbType.String, pIPAddress);
                    db.AddInParameter(cmd, "accountNumber", System.Data.DbType.String, pAccountNumber);
                    db.AddInParameter(cmd, "macAddress", System.Data.DbType.String, pMACAddress);
                    db.AddInParameter(cmd, "LastWorkStation", System.Data.DbType.String, pWorkStationId);
                    db.AddInParameter(cmd, "LastOperator", System.Data.DbType.Guid, pOperatorId);
                }
                else
                {
                    // The update writes every column the insert writes. A null argument does not
                    // keep the stored value: for example, passing null for pIPAddress stores an
                    // empty string in IpAddress.
                    sbSQL.Append("update CentralStationServer Set centralStationName =" + DbNeutralParm("centralStationName"));
                    sbSQL.Append(", IpAddress=" + DbNeutralParm("ipAddress"));
                    sbSQL.Append(", AccountNumber=" + DbNeutralParm("accountNumber"));
                    sbSQL.Append(", macAddress=" + DbNeutralParm("macAddress"));
                    sbSQL.Append(", LastWorkStation=" + DbNeutralParm("LastWorkStation"));
                    sbSQL.Append(", LastOperator=" + DbNeutralParm("LastOperator"));
                    sbSQL.Append(" WHERE centralStationId =" + DbNeutralParm("centralStationId"));
                    cmd = db.GetSqlStringCommand(sbSQL.ToString());
                    // The null-to-empty substitutions apply only on this update path; the insert
                    // path binds its arguments exactly as given.
                    db.AddInParameter(cmd, "centralStationName", System.Data.DbType.String, pServerName ?? string.Empty);
                    db.AddInParameter(cmd, "ipAddress", System.Data.DbType.String, pIPAddress ?? string.Empty);
                    db.AddInParameter(cmd, "accountNumber", System.Data.DbType.String, pAccountNumber ?? string.Empty);
                    db.AddInParameter(cmd, "macAddress", System.Data.DbType.String, pMACAddress ?? string.Empty);
                    db.AddInParameter(cmd, "LastWorkStation", System.Data.DbType.String, pWorkStationId ?? string.Empty);
                    db.AddInParameter(cmd, "LastOperator", System.Data.DbType.Guid, pOperatorId);
                    db.AddInParameter(cmd, "centralStationId", System.Data.DbType.String, pId ?? string.Empty);
                }

                db.ExecuteNonQuery(cmd);
                // The audit kind follows doAdd, and both entries run only after ExecuteNonQuery
                // returned without throwing.
                if (doAdd)
                {
                    UpdateDBAuditByParentAuditId("I", "CentralStationServer", "macAddress", pMACAddress, ParentAuditId, pCompanyNumber);
                }
                else
                {
                    UpdateDBAuditByParentAuditId("U", "CentralStationServer", "centralStationId", pId, ParentAuditId, pCompanyNumber);
                }
            }
            catch (Exception ex)
            {
                err = "Error adding Telratix Central Station" + Environment.NewLine +
                    GetFullErrorMessage(ex);
                if (Log != null) Log.ErrorFormat("AddCentralStation() Error: {0}", ex);
            }

            return (err);
        }
        #endregion


        /// <summary>
        /// Runs the query text registered as updatecentralstationserver, fetched from xmlRdr for
        /// the current Settings.DatabaseTechnology. It binds macAddress and centralStationId from
        /// the parameter list, and that query text decides which columns change.
        /// </summary>
        public string UpdateCentralStation(
            int pCompanyNumber,
            KO.QueryParamList param)
        {
            bool blnAutoCreateConnStr = false;
            string err = string.Empty;

            try
            {
                // err is passed by ref so the reader can set it. Nothing below checks it, so a
                // non-empty value set here is returned even when the command then runs without
                // throwing.
                string sSQL = xmlRdr.GetQueryStringDBNeutral("updatecentralstationserver", ref err, ref blnAutoCreateConnStr, Settings.DatabaseTechnology);

                Database db = GetLiveConfigDb(pCompanyNumber);

                System.Data.Common.DbCommand dbCmd = db.GetSqlStringCommand(sSQL);

                // ToString is called on each ParamValue, so a null value throws and is reported
                // through the catch. Both values are bound as strings.
                db.AddInParameter(dbCmd, "macAddress", System.Data.DbType.String, param.Item("macAddress").ParamValue.ToString());
                db.AddInParameter(dbCmd, "centralStationId", System.Data.DbType.String, param.Item("centralStationId").ParamValue.ToString());

                db.ExecuteNonQuery(dbCmd);
            }
            catch (Exception ex)
            {
                err = "Error Updating Badge Disable " + Environment.NewLine + GetFullErrorMessage(ex);
                if (Log != null) Log.ErrorFormat("UpdateCentralStation() Error: {0}", ex);
            }

            return (err);
        }


        /// <summary>
        /// Reports whether another CentralStationLinks row carries the same cat, panel, device
        /// number, status, workstation, facility, badge and central station. The row with the given
        /// caObjectID is excluded, so an object being edited is not counted as its own duplicate.
        /// For example, if the only row matching all eight values has that caObjectID, nothing is
        /// selected and the result is false.
        /// </summary>
        public bool CentralStationExists(int pCat, int pStatus,
                                         int pWorkStation, int pFacility, long pBadge,
                                         Guid pCentralStationId, int pPnlNo, int pDeviceNo,
                                         int pCompanyNumber, Guid caObjectID)
        {
            bool exists = false;

            try
            {
                Database db = GetLiveConfigDb(pCompanyNumber);

                StringBuilder sbSQL = new StringBuilder();
                sbSQL.Append("select 1 from CentralStationLinks where cat = ");
                sbSQL.Append(DbNeutralParm("cat"));
                // Every condition is an equality test on a bound value, so a row holding NULL in
                // any of these columns never matches under SQL comparison rules.
                sbSQL.Append(" and pnlNo = " + DbNeutralParm("pnlNo"));
                sbSQL.Append(" and Number = " + DbNeutralParm("Number"));
                sbSQL.Append(" and status = " + DbNeutralParm("status"));
                sbSQL.Append(" and workstationId = " + DbNeutralParm("workstationId"));
                sbSQL.Append(" and facility = " + DbNeutralParm("facility"));
                sbSQL.Append(" and badge = " + DbNeutralParm("badge"));
                sbSQL.Append(" and centralStationId = " + DbNeutralParm("centralStationId"));
                sbSQL.Append(" and caObjectID != " + DbNeutralParm("caObjectID"));

                System.Data.Common.DbCommand dbCmd = db.GetSqlStringCommand(sbSQL.ToString());

                db.AddInParameter(dbCmd, "cat", System.Data.DbType.Int32, pCat);
                db.AddInParameter(dbCmd, "pnlno", System.Data.DbType.Int32, pPnlNo);
                // pDeviceNo is bound to the Number column; the method's parameter names and the
                // column names differ here and for pPnlNo.
                db.AddInParameter(dbCmd, "Number", System.Data.DbType.Int32, pDeviceNo);
                db.AddInParameter(dbCmd, "status", System.Data.DbType.Int32, pStatus);
                db.AddInParameter(dbCmd, "workstationId", System.Data.DbType.Int32, pWorkStation);
                db.AddInParameter(dbCmd, "facility", System.Data.DbType.Int32, pFacility);
                db.AddInParameter(dbCmd, "badge", System.Data.DbType.Int64, pBadge);
                db.AddInParameter(dbCmd, "centralStationId", System.Data.DbType.Guid, pCentralStationId);
                db.AddInParameter(dbCmd, "caObjectID", System.Data.DbType.Guid, caObjectID);

                // select 1 yields a value only when some row matches. The check below assumes this
                // call returns null when nothing matches, and any non-null value counts as a match
                // whatever it holds.
                object val = OracleExecuteScalarFix(db, dbCmd);

                if (val != null)
                {
                    exists = true;
                }
            }
            catch (Exception ex)
            {
                // exists stays false on failure, so callers cannot tell a failed query from a
                // missing match; only the log shows the difference.
                if (Log != null) Log.ErrorFormat("CentralStationExists() Error: {0}", ex);
            }

            return (exists);
        }
        #region private method
        /// <summary>
        /// Deletes the napcoworkstations rows for one workstationID. err starts as null rather than
        /// empty; callers test it with String.IsNullOrEmpty, so both mean success.
        /// </summary>
        private string DeleteTelratixWorkstations(int pTelratixWorkstationId, int pCompanyNumber)
        {
            string err = null;

            try
            {
                StringBuilder sbSQL = null;
                DbCommand cmd = null;
                Database db = GetLiveConfigDb(pCompanyNumber);

                sbSQL = new StringBuilder();
                sbSQL.Append("delete napcoworkstations where workstationID = ");
                sbSQL.Append(DbNeutralParm("workstationID"));

                cmd = db.GetSqlStringCommand(sbSQL.ToString());

                db.AddInParameter(cmd, "workstationID", System.Data.DbType.Int32, pTelratixWorkstationId);
                db.ExecuteNonQuery(cmd);
            }
            catch (Exception ex)
            {
                err = "Error deleting Telratix workstations" + Environment.NewLine +
                    GetFullErrorMessage(ex);
                if (Log != null) Log.ErrorFormat("DeleteTelratixWorkstations() Error: {0}", ex);
            }

            return (err);
        }
        /// <summary>
        /// Deletes every ADFieldMapping row, with no filter; pCompanyNumber only chooses the
        /// database. SaveADMappingFields calls this before reinserting the full mapping set.
        /// </summary>
        private string DeleteADFieldsMapping(int pCompanyNumber)
        {
            string err = null;

            try
            {
                StringBuilder sbSQL = null;
                DbCommand cmd = null;
                Database db = GetLiveConfigDb(pCompanyNumber);

                sbSQL = new StringBuilder();
                sbSQL.Append("delete ADFieldMapping");

                cmd = db.GetSqlStringCommand(sbSQL.ToString());

                db.ExecuteNonQuery(cmd);
            }
            catch (Exception ex)
            {
                err = "Error deleting AD Field Mapping" + Environment.NewLine +
                    GetFullErrorMessage(ex);
                if (Log != null) Log.ErrorFormat("DeleteADFieldsMapping() Error: {0}", ex);
            }

            return (err);
        }
        /// <summary>
        /// Deletes the scriptingservers rows for one workstationID. SaveScriptingServers calls it
        /// only after SetAuditFields succeeds for the same row.
        /// </summary>
        private string DeleteScriptingServers(int pSSId, int pCompanyNumber)
        {
            string err = null;

            try
            {
                StringBuilder sbSQL = null;
                DbCommand cmd = null;
                Database db = GetLiveConfigDb(pCompanyNumber);

                sbSQL = new StringBuilder();
                sbSQL.Append("delete scriptingservers where workstationID = ");
                sbSQL.Append(DbNeutralParm("workstationID"));

                cmd = db.GetSqlStringCommand(sbSQL.ToString());

                db.AddInParameter(cmd, "workstationID", System.Data.DbType.Int32, pSSId);
                db.ExecuteNonQuery(cmd);
            }
            catch (Exception ex)
            {
                err = "Error deleting scripting servers" + Environment.NewLine +
                    GetFullErrorMessage(ex);
                if (Log != null) Log.ErrorFormat("DeleteScriptingServers() Error: {0}", ex);
            }

            return (err);
        }
        /// <summary>
        /// Deletes the snppProviders rows for one snppHostID. The 'D' audit entry is written by the
        /// caller, not here.
        /// </summary>
        private string DeleteSnppProviders(int pSnppHostID, int pCompanyNumber)
        {
            string err = null;

            try
            {
                StringBuilder sbSQL = null;
                DbCommand cmd = null;
                Database db = GetLiveConfigDb(pCompanyNumber);

                sbSQL = new StringBuilder();
                sbSQL.Append("delete snppProviders where snppHostID = ");
                sbSQL.Append(DbNeutralParm("snppHostID"));

                cmd = db.GetSqlStringCommand(sbSQL.ToString());

                db.AddInParameter(cmd, "snppHostID", System.Data.DbType.Int32, pSnppHostID);
                db.ExecuteNonQuery(cmd);
            }
            catch (Exception ex)
            {
                err = "Error deleting SNPP Providers" + Environment.NewLine +
                    GetFullErrorMessage(ex);
                if (Log != null) Log.ErrorFormat("DeleteSnppProviders() Error: {0}", ex);
            }

            return (err);
        }
        /// <summary>
        /// Deletes the MessageTemplates row for one templateID; no audit entry is written by this
        /// method.
        /// </summary>
        private string DeleteMessageTemplates(int pTemplateID, int pCompanyNumber)
        {
            string err = null;

            try
            {
                StringBuilder sbSQL = null;
                DbCommand cmd = null;
                Database db = GetLiveConfigDb(pCompanyNumber);

                sbSQL = new StringBuilder();
                sbSQL.Append("delete MessageTemplates where templateID = ");
                sbSQL.Append(DbNeutralParm("templateID"));

                cmd = db.GetSqlStringCommand(sbSQL.ToString());

                db.AddInParameter(cmd, "templateID", System.Data.DbType.Int32, pTemplateID);
                db.ExecuteNonQuery(cmd);
            }
            catch (Exception ex)
            {
                err = "Error deleting message templates" + Environment.NewLine +
                    GetFullErrorMessage(ex);
                if (Log != null) Log.ErrorFormat("DeleteMessageTemplates() Error: {0}", ex);
            }

            return (err);
        }

        /// <summary>
        /// Deletes by caObjectId, a Guid, whereas the other deletes here key on integer ids.
        /// </summary>
        private string DeleteCustomMenus(Guid pcaObjectId, int pCompanyNumber)
        {
            string err = null;

            try
            {
                StringBuilder sbSQL = null;
                DbCommand cmd = null;
                Database db = GetLiveConfigDb(pCompanyNumber);

                sbSQL = new StringBuilder();
                sbSQL.Append("delete CustomMenuSettings where caObjectId = ");
                sbSQL.Append(DbNeutralParm("caObjectId"));

                cmd = db.GetSqlStringCommand(sbSQL.ToString());

                db.AddInParameter(cmd, "caObjectId", System.Data.DbType.Guid, pcaObjectId);
                db.ExecuteNonQuery(cmd);
            }
            catch (Exception ex)
            {
                err = "Error deleting Custom Menu Settings" + Environment.NewLine +
                    GetFullErrorMessage(ex);
                if (Log != null) Log.ErrorFormat("DeleteCustomMenus() Error: {0}", ex);
            }

            return (err);
        }
        #endregion

        /// <summary>
        /// Applies Added and Deleted rows of pData to scriptingServers; Unchanged and Modified rows
        /// are skipped. err is overwritten for each row, and the loop breaks after the first row
        /// that leaves it non-empty. Rows handled before that stay written, since each command runs
        /// on its own. An exception anywhere replaces err with a save-level message.
        /// </summary>
        public string SaveScriptingServers(DataTable pData, int pCompanyNumber, Guid pOperatorId, string pWorkstationId)
        {
            string err = string.Empty;

            try
            {
                foreach (DataRow row in pData.Rows)
                {
                    if (row.RowState == DataRowState.Added)
                    {
                        int iWorkstationID = Telratix.Common.MiscUtils.CheckIntNull("workstationid", row);
                        string sPollingUncName = Telratix.Common.MiscUtils.CheckNull("pollingUncName", row);
                        err = AddScriptingServers(iWorkstationID, sPollingUncName, pCompanyNumber, pOperatorId, pWorkstationId);
                        // This audit entry is written whether or not AddScriptingServers reported
                        // an error, because the error check comes only after the branch.
                        UpdateDBAuditByParentAuditId("I", "scriptingServers", "workstationID", iWorkstationID.ToString(), ParentAuditId, pCompanyNumber);

                    }
                    else if (row.RowState == DataRowState.Deleted)
                    {
                        //We must do the parent record first becasue it contains last operator info that we need for the auidt records
                        Guid caObjectID = new Guid(row["caObjectID", DataRowVersion.Original].ToString());

                        // SetAuditFields runs first for the row identified by caObjectID. The
                        // delete and its 'D' audit entry run only if it returned empty; otherwise
                        // its error ends the loop.
                        err = SetAuditFields(pCompanyNumber, pOperatorId, pWorkstationId, "scriptingServers", caObjectID);
                        if (String.IsNullOrEmpty(err))
                        {
                            // A deleted DataRow only exposes its Original version; reading the
                            // column without DataRowVersion.Original would throw
                            // DeletedRowInaccessibleException.
                            int workstationID = Convert.ToInt32(row["workstationid", DataRowVersion.Original]);
                            err = DeleteScriptingServers(workstationID, pCompanyNumber);
                            UpdateDBAuditByParentAuditId("D", "scriptingServers", "workstationID", workstationID.ToString(), ParentAuditId, pCompanyNumber);
                        }
                    }

                    // Checked once per row, after whichever branch ran; an Unchanged row leaves
                    // err as the previous row left it, which is empty here.
                    if (!String.IsNullOrEmpty(err))
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                err = "Error saving Scripting Servers" + Environment.NewLine +
                    GetFullErrorMessage(ex);
                if (Log != null) Log.ErrorFormat("SaveScriptingServers() Error: {0}", ex);
            }

            return (err);

        }
        /// <summary>
        /// Replaces the whole ADGroups table: all existing rows are deleted, then every row of
        /// pData is inserted regardless of its RowState. Failures are logged, and the method
        /// returns the error text.
        /// </summary>
        public string SaveADGroups(DataTable pData)
        {
            string err = string.Empty;

            try
            {

                StringBuilder sbSQL = null;
                DbCommand cmd = null;
                Database db = GetLiveConfigDb(0);//legacy is always master

                sbSQL = new StringBuilder();
                // The delete runs before any insert. If an insert later fails, the table keeps
                // only the rows inserted so far, since each command runs on its own.
                sbSQL.Append("delete ADGroups");
                cmd = db.GetSqlStringCommand(sbSQL.ToString());
                db.ExecuteNonQuery(cmd);
                foreach (DataRow row in pData.Rows)
                {
                    // A fresh builder and command are made for each row; the SQL text is identical
                    // each time, and only the bound values differ.
                    sbSQL = null;
                    cmd = null;
                    sbSQL = new StringBuilder();
                    sbSQL.Append("insert into ADGroups(GroupGuid,GroupName)values(");
                    sbSQL.Append(DbNeutralParm("GroupGuid"));
                    sbSQL.Append(" ,");
                    sbSQL.Append(DbNeutralParm("GroupName"));
                    sbSQL.Append(" )");
                    cmd = db.GetSqlStringCommand(sbSQL.ToString());
                    // new Guid throws FormatException when GroupGuid is not a valid Guid string,
                    // and a row in Deleted state throws when its current values are read. Either
                    // case ends the loop through the catch.
                    db.AddInParameter(cmd, "GroupGuid", System.Data.DbType.Guid, new Guid(row["GroupGuid"].ToString()));
                    db.AddInParameter(cmd, "GroupName", System.Data.DbType.String, row["GroupName"].ToString());
                    db.ExecuteNonQuery(cmd);
                }

            }
            catch (Exception ex)
            {
                err = "Error saving AD Groups" + Environment.NewLine +
                    GetFullErrorMessage(ex);
                if (Log != null) Log.ErrorFormat("SaveADGroups() Error: {0}", ex);
            }

            return (err);

        }
        /// <summary>
        /// Applies Added, Modified and Deleted rows of pData to the workstation table through the
        /// Telratix helpers. The loop stops at the first error.
        /// </summary>
        public string SaveTelratixWorkstations(DataTable pData, int pCompanyNumber, Guid pOperatorId, string pWorkstationId)
        {
            string err = string.Empty;

            try
            {
                foreach (DataRow row in pData.Rows)
                {
                    if (row.RowState == DataRowState.Added)
                    {
                        int iWorkstationID = Telratix.Common.MiscUtils.CheckIntNull("workstationid", row);
                        string sPollingUncName = Telratix.Common.MiscUtils.CheckNull("pollingUncName", row);
                        string sPollingIPAddress = Telratix.Common.MiscUtils.CheckNull("pollingIPAddress", row);
                        err = AddTelratixWorkstations(iWorkstationID, sPollingUncName, sPollingIPAddress, pCompanyNumber, pOperatorId, pWorkstationId);
                        // As in the other Save methods, this insert audit entry is written before
                        // err is checked.
                        UpdateDBAuditByParentAuditId("I", "telratixWorkstations", "workstationID", iWorkstationID.ToString(), ParentAuditId, pCompanyNumber);

                    }
                    else if (row.RowState == DataRowState.Modified)
                    {
                        // A modified row is replaced by a delete plus an insert, both keyed on the
                        // Original workstationid. Example: a row edited from workstationid 5 to 7
                        // deletes 5 and re-adds 5 with the new polling values; the new id 7 is
                        // never used.
                        int workstationID = Convert.ToInt32(row["workstationid", DataRowVersion.Original]);
                        err = DeleteTelratixWorkstations(workstationID, pCompanyNumber);
                        // The 'D' audit entry is written even if the delete returned an error; in
                        // that case the re-insert and its 'I' entry are skipped.
                        UpdateDBAuditByParentAuditId("D", "telratixWorkstations", "workstationID", workstationID.ToString(), ParentAuditId, pCompanyNumber);
                        if (String.IsNullOrEmpty(err))
                        {
                            // The polling values come from the current row version, so the user's
                            // edits are what get inserted.
                            string sPollingUncName = Telratix.Common.MiscUtils.CheckNull("pollingUncName", row);
                            string sPollingIPAddress = Telratix.Common.MiscUtils.CheckNull("pollingIPAddress", row);
                            err = AddTelratixWorkstations(workstationID, sPollingUncName, sPollingIPAddress, pCompanyNumber, pOperatorId, pWorkstationId);
                            UpdateDBAuditByParentAuditId("I", "telratixWorkstations", "workstationID", workstationID.ToString(), ParentAuditId, pCompanyNumber);
                        }
                    }
                    else if (row.RowState == DataRowState.Deleted)
                    {
                        //We must do the parent record first becasue it contains last operator info that we need for the auidt records
                        Guid caObjectID = new Guid(row["caObjectID", DataRowVersion.Original].ToString());

                        // For deletes, SetAuditFields runs first, and its error skips both the
                        // delete and its audit entry.
                        err = SetAuditFields(pCompanyNumber, pOperatorId, pWorkstationId, "telratixWorkstations", caObjectID);
                        if (String.IsNullOrEmpty(err))
                        {
                            // Read from the Original version because current values of a deleted
                            // row cannot be read.
                            int workstationID = Convert.ToInt32(row["workstationid", DataRowVersion.Original]);
                            err = DeleteTelratixWorkstations(workstationID, pCompanyNumber);
                            UpdateDBAuditByParentAuditId("D", "telratixWorkstations", "workstationID", workstationID.ToString(), ParentAuditId, pCompanyNumber);
                        }
                    }

                    if (!String.IsNullOrEmpty(err))
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                err = "Error saving Telratix Workstations" + Environment.NewLine +
                    GetFullErrorMessage(ex);
                if (Log != null) Log.ErrorFormat("SaveTelratixWorkstations() Error: {0}", ex);
            }

            return (err);

        }
        /// <summary>
        /// Clears all field mappings first, then inserts every row that is not marked Deleted. This
        /// rewrites the full mapping set on each save. Processing stops at the first step that
        /// reports an error, and err holds that error.
        /// </summary>
        public string SaveADMappingFields(DataTable pData, int pCompanyNumber, Guid pOperatorId, string pWorkstationId)
        {
            string err = string.Empty;

            try
            {
                // The result of the wipe seeds err, and the check at the top of the loop stops
                // before the first insert if the wipe failed.
                err = DeleteADFieldsMapping(pCompanyNumber);
                foreach (DataRow row in pData.Rows)
                {
                    // Because the check sits at the top, an error from the last row's insert ends
                    // the loop naturally and is returned without reaching this break.
                    if (!String.IsNullOrEmpty(err))
                    {
                        break;
                    }
                    // Deleted rows are skipped because the wipe already removed them and their
                    // current values cannot be read; Added, Modified and Unchanged rows are all
                    // reinserted.
                    if (row.RowState != DataRowState.Deleted)
                    {
                        int iFieldID = Telratix.Common.MiscUtils.CheckIntNull("FieldID", row);
                        string sCA4KFieldName = Telratix.Common.MiscUtils.CheckNull("CA4KFieldName", row);
                        string sADFieldName = Telratix.Common.MiscUtils.CheckNull("ADFieldName", row);
                        int iMappingIndex = Telratix.Common.MiscUtils.CheckIntNull("MappingIndex", row);
                        int iUserFieldID = Telratix.Common.MiscUtils.CheckIntNull("UserFieldID", row);
                        // No audit entry is written for mapping rows.
                        err = AddADFieldsMapping(iFieldID, sCA4KFieldName, sADFieldName, iMappingIndex, iUserFieldID, pCompanyNumber, pOperatorId, pWorkstationId);
                    }
                }
            }
            catch (Exception ex)
            {
                // This catch only logs, so err keeps the value it had when the exception was
                // thrown. That value is empty if the failure came before any helper returned an
                // error.
                if (Log != null) Log.ErrorFormat("SaveTelratixWorkstations() Error: {0}", ex);
            }

            return (err);

        }
        /// <summary>
        /// Applies Added and Deleted rows of pData to snppProviders, skipping Unchanged and
        /// Modified rows, and stops after the first row that leaves err non-empty. Each insert or
        /// delete gets an audit entry keyed on snppHostID.
        /// </summary>
        public string SaveSnppProviders(DataTable pData, int pCompanyNumber, Guid pOperatorId, string pWorkstationId)
        {
            string err = string.Empty;

            try
            {
                foreach (DataRow row in pData.Rows)
                {
                    if (row.RowState == DataRowState.Added)
                    {
                        int iSnppHostID = Telratix.Common.MiscUtils.CheckIntNull("snppHostID", row);
                        string sSnppHostName = Telratix.Common.MiscUtils.CheckNull("snppHostName", row);
                        string sSnppServer = Telratix.Common.MiscUtils.CheckNull("snppServer", row);
                        // The host id comes from the row itself and is passed to the insert as
                        // given, along with the port read as an int.
                        int iSnppPort = Telratix.Common.MiscUtils.CheckIntNull("snppPort", row);
                        err = AddSnppProviders(iSnppHostID, sSnppHostName, sSnppServer, iSnppPort, pCompanyNumber, pOperatorId, pWorkstationId);
                        UpdateDBAuditByParentAuditId("I", "snppProviders", "snppHostID", iSnppHostID.ToString(), ParentAuditId, pCompanyNumber);
                    }
                    else if (row.RowState == DataRowState.Deleted)
                    {
                        //We must do the parent record first becasue it contains last operator info that we need for the auidt records
                        Guid caObjectID = new Guid(row["caObjectID", DataRowVersion.Original].ToString());

                        err = SetAuditFields(pCompanyNumber, pOperatorId, pWorkstationId, "snppProviders", caObjectID);
                        if (String.IsNullOrEmpty(err))
                        {
                            // Taken from the Original version, as current values of a deleted row
                            // cannot be read.
                            int snppHostID = Convert.ToInt32(row["snppHostID", DataRowVersion.Original]);
                            err = DeleteSnppProviders(snppHostID, pCompanyNumber);
                            UpdateDBAuditByParentAuditId("D", "snppProviders", "snppHostID", snppHostID.ToString(), ParentAuditId, pCompanyNumber);
                        }
                    }

                    if (!String.IsNullOrEmpty(err))
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception anywhere in the loop, including from an audit call, replaces any
                // per-row error with this save-level message.
                err = "Error saving SNPP Providers" + Environment.NewLine +
                    GetFullErrorMessage(ex);
                if (Log != null) Log.ErrorFormat("SaveSnppProviders() Error: {0}", ex);
            }

            return (err);

        }
    }
}
