using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Net.NetworkInformation;
using System.Resources;
using System.Text;
using VelriRex.KnownObjects;
using VelriRex.Logging;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Oracle;
using Telratix.Common;

namespace VelriRex.BL.ServerDataHandler
{
    /// <summary>
    /// BaseDatabaseHandler
    /// </summary>
    public abstract partial class BaseDatabaseHandler : IDisposable
    {
        #region GetData Methods

        /// <summary>
        /// Gets the name of the UNC.
        /// </summary>
        /// <param name="zenmezoNo">The ZENMEZO number.</param>
        /// <param name="pCompanyNumber">The p company number.</param>
        /// <returns></returns>
        public string GetUNCName(int zenmezoNo, int pCompanyNumber)
        {
            // Returns an empty string on no match or on error. DBNull also converts to an empty
            // string through ToString.
            string uncName = string.Empty;

            try
            {
              Database db = GetLiveConfigDb(pCompanyNumber);

                var sql = new StringBuilder();
                sql.Append("select uncName from mcom where ZENMEZONo = ");
                sql.Append(DbNeutralParm("ZENMEZONo"));
                DbCommand cmd = db.GetSqlStringCommand(sql.ToString());
                db.AddInParameter(cmd, "ZENMEZONo", DbType.Int32, zenmezoNo);
                object resultsObj = OracleExecuteScalarFix(db, cmd);
                if (resultsObj != null)
                {
                    uncName = resultsObj.ToString();
                }
            }
            catch (Exception e)
            {
                if (Log != null) Log.ErrorFormat("GetUNCName() Error: {0}", e);
            }

            return uncName;
        }

        /// <summary>
        /// Gets the ZENMEZO number & uncName.
        /// </summary>
        /// <param name="pPnlNo">The p PNL no.</param>
        /// <param name="pCompanyNumber">The p company number.</param>
        /// <param name="zenmezoNo">The ZENMEZO no.</param>
        /// <param name="uncName">Name of the unc.</param>
        /// <returns></returns>
        public string GetZENMEZODetails(int pPnlNo, int pCompanyNumber, ref int zenmezoNo, ref string uncName)
        {
            string errMsg = string.Empty;

            try
            {
                Database db = GetLiveConfigDb(pCompanyNumber);

                StringBuilder sql = new StringBuilder();
                sql.Append("select p.ZENMEZONo,m.uncName from panel p");
                sql.Append(" inner join mcom m");
                sql.Append(" on p.ZENMEZONo = m.ZENMEZONo where pnlno = ");
                sql.Append(DbNeutralParm("pnlno"));

                DbCommand cmd = db.GetSqlStringCommand(sql.ToString());
                db.AddInParameter(cmd, "pnlno", DbType.Int32, pPnlNo);
                var newDs = new DataSet();

                db.LoadDataSet(cmd, newDs, "GetZENMEZODetails");
                // Both ref outputs are reset before the result is checked. After a successful
                // query with no matching panel they read as empty and -1, not as the caller's
                // values.
                uncName = string.Empty;
                zenmezoNo = -1;
                if (newDs.GotData())
                {
                    uncName = MiscUtils.CheckNull("UncName", newDs.Tables[0].Rows[0]);
                    zenmezoNo = MiscUtils.CheckIntNull("ZenmezoNo", newDs.Tables[0].Rows[0]);
                }
            }
            catch (Exception e)
            {
                // The error text is returned and not thrown. An empty return means success.
                errMsg = GetFullErrorMessage(e);
                if (Log != null) Log.ErrorFormat("GetZENMEZODetails() Error: {0}", errMsg);
            }

            return errMsg;
        }

        /// <summary>
        /// Gets the ZENMEZO number.
        /// </summary>
        /// <param name="pUNCName">Name of the UNC.</param>
        /// <param name="pCompanyNumber">The p company number.</param>
        /// <returns></returns>
        public int GetZENMEZONo(string pUNCName, int pCompanyNumber)
        {
            // Returns 1 when the name does not match a row with a non-null ZENMEZONo, or when the
            // query fails. A failed lookup cannot be told apart from server 1.
            int iZenmezoNo = 1;

            try
            {
                Database db = GetLiveConfigDb(pCompanyNumber);

                StringBuilder sql = new StringBuilder();
                sql.Append("select ZENMEZONo from mcom where UNCName = ");
                sql.Append(DbNeutralParm("UNCName"));

                DbCommand cmd = db.GetSqlStringCommand(sql.ToString());
                db.AddInParameter(cmd, "UNCName", DbType.String, pUNCName);
                object resultsObj = OracleExecuteScalarFix(db, cmd);
                if (resultsObj != DBNull.Value)
                {
                    iZenmezoNo = Convert.ToInt32(resultsObj);
                }
            }
            catch (Exception e)
            {
                if (Log != null) Log.ErrorFormat("GetZENMEZONo(pUNCName, pCompanyNumber) Error: {0}", e);
            }

            return iZenmezoNo;
        }

        /// <summary>
        /// Gets the ZENMEZO number.
        /// </summary>
        /// <param name="caObjectId">The ca object id.</param>
        /// <param name="pCompanyNumber">The p company number.</param>
        /// <returns></returns>
        public int GetZENMEZONo(Guid caObjectId, int pCompanyNumber)
        {
            // Returns 1 when the object has no matching non-null ZENMEZONo, or when the query fails,
            // the same as the name overload.
            int iZenmezoNo = 1;

            try
            {
                Database db = GetLiveConfigDb(pCompanyNumber);

                StringBuilder sql = new StringBuilder();
                sql.Append("select ZENMEZONo from mcom where caObjectId = ");
                sql.Append(DbNeutralParm("caObjectId"));

                DbCommand cmd = db.GetSqlStringCommand(sql.ToString());
                db.AddInParameter(cmd, "caObjectId", DbType.Guid, caObjectId);
                object resultsObj = OracleExecuteScalarFix(db, cmd);
                if (resultsObj != DBNull.Value)
                {
                    iZenmezoNo = Convert.ToInt32(resultsObj);
                }
            }
            catch (Exception e)
            {
                if (Log != null) Log.ErrorFormat("GetZENMEZONo(caObjectId, pCompanyNumber) Error: {0}", e);
            }

            return iZenmezoNo;
        }

        /// <summary>
        /// Nos the expanded memory.
        /// </summary>
        /// <param name="pPnlNo">The p PNL no.</param>
        /// <param name="pCompanyNumber">The p company number.</param>
        /// <returns></returns>
        public bool NoExpandedMemory(int pPnlNo, int pCompanyNumber)
        {
            bool rc = false;

            try
            {
                Database db = GetLiveEventDb(pCompanyNumber);

                // Type 4 selects the panel's status row in the event database, not the
                // configuration database.
                string sql = "SELECT ExpMem FROM Status WHERE Type = 4 AND Panel = " + DbNeutralParm("pnlno");

                DbCommand cmd = db.GetSqlStringCommand(sql);
                db.AddInParameter(cmd, "pnlno", DbType.Int32, pPnlNo);
                object resultsObj = OracleExecuteScalarFix(db, cmd);
                // A null ExpMem counts as 1. That is below the threshold, so a panel with no
                // recorded expanded memory is reported as having none.
                int iResults = 1;
                if (resultsObj != DBNull.Value)
                {
                    iResults = Convert.ToInt32(resultsObj);
                }

                // The result is true when ExpMem is below 96. A query error leaves rc false, which
                // reports expanded memory as present.
                rc = iResults < 96; // Magic number to compare against
            }
            catch (Exception e)
            {
                if (Log != null) Log.ErrorFormat("NoExpandedMemory() Error: {0}", e);
            }
            return rc;
        }

        /// <summary>
        /// Gets the dev limits.
        /// </summary>
        /// <param name="pPnlNo">The p PNL no.</param>
        /// <param name="pGroup">The p group.</param>
        /// <param name="pCompanyNumber">The p company number.</param>
        /// <returns></returns>
        public DevLimitsClass GetDevLimits(int pPnlNo, GroupType pGroup, int pCompanyNumber)
        {
            var rc = new DevLimitsClass();

            try
            {
                var ds = new DataSet();
                Database db = GetLiveConfigDb(pCompanyNumber);

                string maxDeviceString = "";
                // Only Input, Door and Relay add the Max and MaxPhysical columns. For any
                // other group the query selects just ID and generation, and the Max fields are
                // read from columns that are not in the row.
                switch (pGroup)
                {
                    case GroupType.Input:
                        maxDeviceString = ",MaxInputs as Max,MaxPhysicalInputs as MaxPhysical";
                        break;
                    case GroupType.Door:
                        // Readers have no physical limit column, so a constant 0 keeps the column
                        // set the same for every group.
                        maxDeviceString = ",MaxReaders as Max,0 as MaxPhysical";
                        break;
                    case GroupType.Relay:
                        maxDeviceString = ",MaxRelays as Max,MaxPhysicalRelays as MaxPhysical";
                        break;
                }

                StringBuilder sql = new StringBuilder();
                sql.Append("select ID, t.panelgeneration" + maxDeviceString);
                sql.Append(" from panel p inner join panel_types t on p.paneltype = t.id");
                sql.Append(" where p.pnlno = ");
                sql.Append(DbNeutralParm("pnlno"));

                DbCommand cmd = db.GetSqlStringCommand(sql.ToString());
                db.AddInParameter(cmd, "pnlno", DbType.Int32, pPnlNo);
                db.LoadDataSet(cmd, ds, "DevLimits");

                // When the panel is not found, the returned object keeps its default values. No
                // exception is raised for a missing panel.
                if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    DataRow dr = ds.Tables[0].Rows[0];
                    rc.ID = MiscUtils.CheckIntNull("ID", dr);
                    rc.Generation = MiscUtils.CheckIntNull("PanelGeneration", dr);
                    rc.MaxDevice = MiscUtils.CheckIntNull("Max", dr);
                    rc.MaxPhysical = MiscUtils.CheckIntNull("MaxPhysical", dr);
                }
            }
            catch (Exception e)
            {
                if (Log != null) Log.ErrorFormat("GetDevLimits() Error: {0}", e);
            }
            return rc;
        }

        /// <summary>
        /// Gets the menu key.
        /// </summary>
        /// <param name="cat">The cat.</param>
        /// <param name="status">The status.</param>
        /// <param name="pCompanyNumber">The p company number.</param>
        /// <returns></returns>
        public string GetMenuKey(int cat, int status, int pCompanyNumber)
        {
            string menuKey = string.Empty;

            try
            {
               Database db = GetLiveEventDb(pCompanyNumber);

                var sql = new StringBuilder();
                sql.Append(" SELECT menukey FROM EventClassDefs WHERE devicecode = ");
                sql.Append(DbNeutralParm("devicecode"));
                sql.Append(" and status =");
                sql.Append(DbNeutralParm("status"));
              
                DbCommand cmd = db.GetSqlStringCommand(sql.ToString());
                db.AddInParameter(cmd, "devicecode", DbType.Int32, cat);
                db.AddInParameter(cmd, "status", DbType.Int32, status);
                
                object results = OracleExecuteScalarFix(db, cmd);
                
                // Both null and DBNull are checked. A class with no row and a class with a null
                // key both return an empty key.
                if (results != null && results != DBNull.Value)
                {
                    menuKey = results.ToString();
                }
            }
            catch (Exception e)
            {
                if (Log != null) Log.ErrorFormat("GetMenuKey() Error: {0}", e);
            }
            return menuKey;
        }

        /// <summary>
        /// Gets the acc group count.
        /// </summary>
        /// <param name="pPnlNo">The p PNL no.</param>
        /// <param name="pCompanyNumber">The p company number.</param>
        /// <returns></returns>
        public int GetAccGrpCount(int pPnlNo, int pCompanyNumber)
        {
            int count = 0;

            try
            {
                Database db = GetLiveConfigDb(pCompanyNumber);

                // COUNT always yields a row, so this returns 0 for a panel with no access groups.
                // The DBNull check only guards the scalar wrapper.
                string sql = "SELECT COUNT(*) FROM AccGrp WHERE PnlRef = " + DbNeutralParm("pnlno");

                DbCommand cmd = db.GetSqlStringCommand(sql);
                db.AddInParameter(cmd, "pnlno", DbType.Int32, pPnlNo);

                object results = OracleExecuteScalarFix(db, cmd);
                
                if (results != DBNull.Value)
                {
                    count = Convert.ToInt32(results);
                }
            }
            catch (Exception e)
            {
                if (Log != null) Log.ErrorFormat("GetAccGrpCount() Error: {0}", e);
            }

            return count;
        }

        /// <summary>
        /// Gets the badge format count.
        /// </summary>
        /// <param name="pCompanyNumber">The p company number.</param>
        /// <returns></returns>
        public int GetBadgeFormatCount(int pCompanyNumber)
        {
            int count = 0;

            try
            {
                Database db = GetLiveConfigDb(pCompanyNumber);

                const string sql = "SELECT COUNT(*) FROM format";

                DbCommand cmd = db.GetSqlStringCommand(sql);
                object results = OracleExecuteScalarFix(db, cmd);
                
                if (results != DBNull.Value)
                {
                    count = Convert.ToInt32(results);
                }
            }
            catch (Exception e)
            {
                if (Log != null) Log.ErrorFormat("GetBadgeFormatCount() Error: {0}", e);
            }

            return count;
        }

        /// <summary>
        /// Gets the threat level count.
        /// </summary>
        /// <param name="pCompanyNumber">The p company number.</param>
        /// <returns></returns>
        public int GetThreatLevelCount(int pCompanyNumber)
        {
            var count = 0;

            try
            {
                Database db = GetLiveConfigDb(pCompanyNumber);

                const string sql = "SELECT COUNT(*) FROM MActiveThreatLevel";
                
                DbCommand cmd = db.GetSqlStringCommand(sql);
                object results = OracleExecuteScalarFix(db, cmd);
                
                if (results != DBNull.Value)
                {
                    count = Convert.ToInt32(results);
                }
            }
            catch (Exception e)
            {
                if (Log != null) Log.ErrorFormat("GetThreatLevelCount() Error: {0}", e);
            }

            return count;
        }

        /// <summary>
        /// Gets the acc group max.
        /// </summary>
        /// <param name="pPnlNo">The p PNL no.</param>
        /// <param name="pCompanyNumber">The p company number.</param>
        /// <returns></returns>
        public int GetAccGrpMax(int pPnlNo, int pCompanyNumber)
        {
            int count = 0;

            try
            {
                Database db = GetLiveConfigDb(pCompanyNumber);

                // MAX over no rows is NULL. That arrives as DBNull and leaves the result 0, which
                // is the same value as an error.
                string sql = "SELECT Max(Agno) FROM AccGrp WHERE PnlRef = " + DbNeutralParm("pnlno");

                DbCommand cmd = db.GetSqlStringCommand(sql);
                db.AddInParameter(cmd, "pnlno", DbType.Int32, pPnlNo);
                
                object results = OracleExecuteScalarFix(db, cmd); 
                
                if (results != DBNull.Value)
                {
                    count = Convert.ToInt32(results);
                }
            }
            catch (Exception e)
            {
                if (Log != null) Log.ErrorFormat("GetAccGrpMax() Error: {0}", e);
            }

            return count;
        }

        /// <summary>
        /// Gets the clusters.
        /// </summary>
        /// <param name="pCompanyNumber">The p company number.</param>
        /// <returns></returns>
        public DataTable GetClusters(int pCompanyNumber)
        {
            var ds = new DataSet();
            try
            {
                Database db = GetLiveConfigDb(pCompanyNumber);

                // Distinct is needed because the join to com returns one row per com entry for
                // each server. Only servers with at least one com row appear.
                const string sql = " select distinct c.ZENMEZONo, UNCName from com c inner join mcom m on c.hcsno = m.hcsno ";
                DbCommand cmd = db.GetSqlStringCommand(sql);
                db.LoadDataSet(cmd, ds, "Clusters");
                // Returns null, not an empty table, when nothing was loaded or the query failed.
                if (ds.GotTable())
                    return ds.Tables[0];
            }
            catch (Exception e)
            {
                if (Log != null) Log.ErrorFormat("GetClusters() Error: {0}", e);
            }
            return null;
        }

        /// <summary>
        /// Gets the cluster panel.
        /// </summary>
        /// <param name="pCompanyNumber">The p company number.</param>
        /// <param name="zenmezoNo">The ZENMEZO number</param>
        /// <returns></returns>
        public DataTable GetClusterPanel(int pCompanyNumber, int zenmezoNo)
        {
            DataTable dtPanels = null;
            try
            {
                Database db = GetLiveConfigDb(pCompanyNumber);

                string sql = " select pnlno,enabled from panel where hcsno=" + DbNeutralParm("hcsno");

                var ds = new DataSet();
                DbCommand cmd = db.GetSqlStringCommand(sql);
                db.AddInParameter(cmd, "hcsno", DbType.Int32, zenmezoNo);
                db.LoadDataSet(cmd, ds, "ClusterPanels");
                // Returns null when no table was loaded or on error. A server with no panels gives
                // an empty table.
                if (ds.GotTable())
                    dtPanels = ds.Tables[0];
            }
            catch (Exception e)
            {
                if (Log != null) Log.ErrorFormat("GetClusterPanel() Error: {0}", e);
            }
            return dtPanels;
        }

        /// <summary>
        /// Gets the COM server IP list.
        /// </summary>
        /// <param name="pCompanyNumber">The p company number.</param>
        /// <param name="pErrString">The p err string.</param>
        /// <returns></returns>
        public ArrayList GetComServerIPList(int pCompanyNumber, ref string pErrString)
        {
            ArrayList ips = null;

            // The database and the command are created outside the try blocks, so a failure here
            // propagates to the caller instead of being logged.
            Database db = GetLiveConfigDb(pCompanyNumber);
            const string sql = "select distinct UNCName from Mcom ";
            var ds = new DataSet();
            DbCommand cmd = db.GetSqlStringCommand(sql);
            try
            {
                db.LoadDataSet(cmd, ds, "Hosts");
            }
            catch (Exception e)
            {
                pErrString = GetFullErrorMessage(e);
                if (Log != null) Log.ErrorFormat("GetComServerIPList() : 1 Error: {0}", e);
            }
            try
            {
                // The host loop runs only when pErrString is empty. That covers the load failure
                // above, and also a non-empty value passed in by the caller, which suppresses the
                // whole list.
                if (string.IsNullOrEmpty(pErrString) && ds.GotData())
                {
                    foreach (DataRow r in ds.Tables[0].Rows)
                    {
                        string hostName = MiscUtils.CheckNull("UncName", r);
                        if (!string.IsNullOrEmpty(hostName))
                        {
                            var ipAddress = string.Empty;
                            string errorString = string.Empty;
                            // Only hosts that answer a ping are added, and the address recorded is
                            // the one CanPing resolved, not the host name. Hosts that do not
                            // answer are skipped silently.
                            if (MiscUtils.CanPing(hostName, ref errorString, ref ipAddress))
                            {
                                if (string.IsNullOrEmpty(pErrString))
                                {
                                    if (ips == null)
                                    {
                                        ips = new ArrayList();
                                    }
                                    if (ips != null)
                                    {
                                        ips.Add(ipAddress);
                                    }
                                }
                                else
                                {
                                    pErrString = pErrString + errorString;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                if (Log != null) Log.ErrorFormat("GetComServerIPList() : 2 Error: {0}", e);
            }

            // The result is null, not an empty list, when no host was reachable or the load
            // failed. Callers must check for null.
            return ips;
        }

        /// <summary>
        /// Gets the DB query param names.
        /// </summary>
        /// <param name="queryName">Name of the query.</param>
        /// <param name="pCompanyNumber">The p company number.</param>
        /// <returns></returns>
        public Collection<string> GetDBQueryParamNames(string queryName, int pCompanyNumber)
        {
            var lst = new Collection<string>();

            try
            {
                var ql = new QueryParamList();
                ql.AddParam("queryName", DbType.String, queryName);
                // The reader runs the stored query named getqueryparams. The first column of each
                // row is read as a string, so a null value there raises an error, which is caught
                // and logged, and the names gathered so far are returned.
                DbDataReader dr = GetDBQueryReader("getqueryparams", ql, pCompanyNumber);

                if (dr != null)
                {
                    try
                    {
                        while (dr.Read())
                        {
                            lst.Add(dr.GetString(0));
                        }
                    }
                    finally
                    {
                        // The reader is closed on every path, including when reading a row throws.
                        dr.Close();
                    }
                }
            }
            catch (Exception e)
            {
                if (Log != null) Log.ErrorFormat("GetDBQueryParamNames() Error: {0}", e);
            }

            return lst;
        }

        /// <summary>
        /// Gets the actual init params.
        /// </summary>
        /// <param name="panel">The panel.</param>
        /// <param name="xactBuffSize">Size of the xact buff.</param>
        /// <param name="maxAccessGrps">The max access groups.</param>
        /// <param name="maxActivityLinks">The max activity links.</param>
        /// <param name="pCompanyNumber">The p company number.</param>
        public void GetActualInitParams(int panel, ref string xactBuffSize, ref string maxAccessGrps, ref string maxActivityLinks, int pCompanyNumber)
        {
            try
            {
                var ds = new DataSet();
                Database db = GetLiveEventDb(pCompanyNumber);

                StringBuilder sql = new StringBuilder();
                sql.Append("Select Panel,Version,MaxCards,UsedCards,ExpMem,MaxXact,");

                if (db is OracleDatabase)
                {
                    // MaxAG packs two 16-bit values. The upper half is UAG and the lower half is
                    // the access-group limit. For example, MaxAG = 196708 gives UAG = 196708 /
                    // 65536 = 3 and AGLimit = 196708 & 65535 = 100. Oracle SQL has no & operator,
                    // so BITAND is used there.
                    sql.Append(" (MaxAG / 65536) as UAG, BITAND(MaxAG,65535) as AGLimit,UsedAg, MaxAlp FROM Status");
                }
                else
                {
                    // This must compute the same split as the Oracle branch. Integer division
                    // drops the low half, and the mask drops the high half.
                    sql.Append(" (MaxAG / 65536) as UAG, (MaxAG & 65535) as AGLimit,UsedAg,MaxAlp FROM Status");
                }

                sql.Append(" WHERE Type = 4 and  Panel=");
                sql.Append(DbNeutralParm("Panel"));
               
                
                DbCommand cmd = db.GetSqlStringCommand(sql.ToString());
                db.AddInParameter(cmd, "Panel", DbType.Int32, panel);
                db.LoadDataSet(cmd, ds, "initparms");

                // When the panel has no Type 4 status row, the three ref values keep whatever the
                // caller passed in. Callers should set defaults before the call.
                if (ds.Tables["initparms"].Rows.Count > 0)
                {
                    DataRow dr = ds.Tables["initparms"].Rows[0];
                    // These values are returned as strings straight from the row. A null column
                    // becomes an empty string.
                    xactBuffSize = dr["MaxXact"].ToString();
                    maxAccessGrps = dr["AGLimit"].ToString();
                    maxActivityLinks = dr["MaxAlp"].ToString();
                }
            }
            catch (Exception e)
            {
                if (Log != null) Log.ErrorFormat("GetActualInitParams() Error: {0}", e);
            }
        }  

        /// <summary>
        /// Gets the pending count.
        /// </summary>
        /// <param name="pCompanyNumber">The p company number.</param>
        /// <param name="pCurrentOperator">The p current operator.</param>
        /// <param name="isGlobalAdmin">if set to <c>true</c> [is global admin].</param>
        /// <param name="pErrString">The p err string.</param>
        /// <param name="isPending">if set to <c>true</c> [is pending].</param>
        /// <returns></returns>
        public int GetPendingCount(int pCompanyNumber, Guid pCurrentOperator, bool isGlobalAdmin, ref string pErrString, bool isPending)
        {
            int count = 0;

            try
            {
                var sql = new StringBuilder();
                // The selected columns are replaced with a single COUNT, so the first row of the
                // result holds the total. A missing or null Count reads as 0.
                sql.Append(" COUNT(1) as Count ");

                const string table = "Event";
                // A count of 0 and cat, status, badge and facility of -1 leave every filter off,
                // except the pending flag and the operator passed in.
                DataSet ds = GetEvents(0, -1, -1, -1, -1, pCompanyNumber, pCurrentOperator, isPending, sql.ToString(), table, string.Empty, string.Empty, EventQueryType.None, ref pErrString, Guid.Empty, Guid.Empty);
                if (ds.GotData())
                {
                    count = MiscUtils.CheckIntNull("Count", ds.Tables[0].Rows[0], 0);
                }
            }
            catch (Exception e)
            {
                // The full exception text replaces any earlier contents of pErrString.
                pErrString = "Error retrieving events count" + Environment.NewLine + GetFullErrorMessage(e);
                if (Log != null) Log.ErrorFormat("GetPendingCount() Error: {0}", pErrString);
            }

            return count;
        }

        /// <summary>
        /// Tops the events.
        /// </summary>
        /// <param name="count">The count.</param>
        /// <param name="pCompanyNumber">The p company number.</param>
        /// <param name="pCurrentOperator">The p current operator.</param>
        /// <param name="isGlobalAdmin">if set to <c>true</c> [is global admin].</param>
        /// <param name="pErrString">The p err string.</param>
        /// <param name="pending">if set to <c>true</c> [pending].</param>
        /// <returns></returns>
        public DataSet TopEvents(int count, int pCompanyNumber, Guid pCurrentOperator, bool isGlobalAdmin, ref string pErrString, bool pending, Guid pAckOper = new Guid(), bool byAcknowledge = false)
        {
            // Cat and status of -1 mean no filter on event class, so this overload returns events
            // of every class.
            return TopEvents(count, -1, -1, pCompanyNumber, pCurrentOperator, isGlobalAdmin, ref pErrString, pending, pAckOper, byAcknowledge);
        }

        /// <summary>
        /// Tops the events.
        /// </summary>
        /// <param name="count">The count.</param>
        /// <param name="cat">The cat.</param>
        /// <param name="status">The status.</param>
        /// <param name="pCompanyNumber">The p company number.</param>
        /// <param name="pCurrentOperator">The p current operator.</param>
        /// <param name="isGlobalAdmin">if set to <c>true</c> [is global admin].</param>
        /// <param name="pErrString">The p err string.</param>
        /// <param name="pending">if set to <c>true</c> [pending].</param>
        /// <returns></returns>
        public DataSet TopEvents(int count, int cat, int status, int pCompanyNumber, Guid pCurrentOperator, bool isGlobalAdmin, ref string pErrString, bool pending, Guid pAckOper = new Guid(), bool byAcknowledge = false)
        {
            DataSet ds = null;
            try
            {
                var sql = new StringBuilder();

                // The pending column list gives each column an "a" prefix alias and adds a fixed 0
                // EventChangeType column. Consumers of the pending result depend on these aliased
                // names, so the two lists are not interchangeable.
                if (pending)
                    // A = Alias
                    sql.Append(" Seqno aSeqNo, Class aClass, Description aDescription, EDate aEDate, AckTStamp aAckTStamp, Name aName, Priority aPriority, Badge aBadge, Facno aFacNo, Status aStatus, Tag aTag, 0 EventChangeType, RespReq aRespReq, PnlNo aPnlNo, DeviceNo aNumber, Pending aPending, HasPhoto aHasPhoto, Cat aCat, Arch aArch, EDate UTCDate, UTCOffset UTCOffset, caObjectID acaObjectID, '''' aDeviceType, DeviceNo aDeviceNo,'''' aAckOpr, HasVideo aHasVideo, '''' aServerId, '''' alsObmelorConnection, AckTStamp UTCAckTStamp ");
                else
                    sql.Append(" Seqno,Priority,Cat,PnlNo,EDate,DeviceNo,Status,Facno,Badge,Class,Description,Name,Arch,AckOpr,AckTStamp,Actions,RespReq,caObjectID,Tag,Pending,HasPhoto,HasVideo,'''' as ScrName,UTCOffset ");

                // The table, the view name and the sort order all switch on the same flag as the
                // column list. Change all four together or the columns will not match the source.
                string table = pending ? "Event" : "ca_vw_EventDisplayGrid";
                string view = pending ? "tblAlerts" : "topevents";
                string orderBy = pending ? " ORDER BY edate desc" : " ORDER BY acktstamp DESC ";

                // Pending lists read the Event table newest event first, while the other lists
                // read ca_vw_EventDisplayGrid newest acknowledgement first. The view name and sort
                // order passed here must stay paired with the column list chosen above.
                ds = GetEvents(count, cat, status, -1, -1, pCompanyNumber, pCurrentOperator, pending, sql.ToString(), table, view, orderBy, EventQueryType.None, ref pErrString, Guid.Empty, pAckOper);
            }
            catch (Exception e)
            {
                if (Log != null) Log.ErrorFormat("TopEvents() Error: {0}", e);
            }
            return ds;
        }

        /// <summary>
        /// Mappings the pending events.
        /// </summary>
        /// <param name="count">The count.</param>
        /// <param name="pCompanyNumber">The p company number.</param>
        /// <param name="pCurrentOperator">The p current operator.</param>
        /// <param name="isGlobalAdmin">if set to <c>true</c> [is global admin].</param>
        /// <param name="pErrString">The p err string.</param>
        /// <param name="pending">if set to <c>true</c> [pending].</param>
        /// <returns></returns>
        public DataSet MappingPendingEvents(int count, int pCompanyNumber, Guid pCurrentOperator, bool isGlobalAdmin, ref string pErrString, bool pending, Guid pAckOper = new Guid(), bool byAcknowledge = false)
        {
            DataSet ds = null;
            try
            {
                var sql = new StringBuilder();
                // Selects every column and adds EDate again under the name UTCDate, so consumers
                // can find UTCDate here as in the other event lists.
                sql.Append("  *, EDate AS UTCDate ");
                string table = "Event";
                string view = "Event";
                string orderBy = " order by edate desc";
                // The operator given for acknowledgement and the flag that orders by
                // acknowledgement are not passed on. Only the pending flag shapes this query.
                ds = GetEvents(0, -1, -1, -1, -1, pCompanyNumber, pCurrentOperator, pending, sql.ToString(), table, view, orderBy, EventQueryType.None, ref pErrString);
            }
            catch (Exception e)
            {
                if (Log != null) Log.ErrorFormat("MappingPendingEvents() Error: {0}", e);
            }
            return ds;
        }

        /// <summary>
        /// Lives the events data.
        /// </summary>
        /// <param name="pCompanyNumber">The p company number.</param>
        /// <param name="pCurrentOperator">The p current operator.</param>
        /// <param name="isGlobalAdmin">if set to <c>true</c> [is global admin].</param>
        /// <param name="pErrString">The p err string.</param>
        /// <returns></returns>
        public DataSet LiveEventsData(int pCompanyNumber, Guid pCurrentOperator, bool isGlobalAdmin, ref string pErrString)
        {
            return LiveEventsData(pCompanyNumber, pCurrentOperator, isGlobalAdmin, -1, -1, ref pErrString);
        }

        /// <summary>
        /// Lives the events data.
        /// </summary>
        /// <param name="pCompanyNumber">The p company number.</param>
        /// <param name="pCurrentOperator">The p current operator.</param>
        /// <param name="isGlobalAdmin">if set to <c>true</c> [is global admin].</param>
        /// <param name="cat">The cat.</param>
        /// <param name="status">The status.</param>
        /// <param name="pErrString">The p err string.</param>
        /// <returns></returns>
        public DataSet LiveEventsData(int pCompanyNumber, Guid pCurrentOperator, bool isGlobalAdmin, int cat, int status, ref string pErrString)
        {
            DataSet ds = null;
            try
            {
                var sql = new StringBuilder();

                // Columns are renamed for display, for example EDate as Panel_DateTime and Name as
                // Location. The raw EDate and AckTStamp are selected again at the end for code
                // that needs the original names.
                sql.Append(" Seqno,Priority,Cat,PnlNo,EDate as Panel_DateTime,DeviceNo ,Status,Facno,Badge,Class,Description,Name as Location,Arch,AckOpr as Operator,AckTStamp as Ack_DateTime,Actions,RespReq,caObjectID,Tag,HasPhoto,HasVideo,Pending,UTCOffset,EDate,AckTStamp ");

                const string table = "Event";
                const string view = "eventsgrid";
                // Live events are listed oldest first, unlike the other lists, which are newest
                // first.
                const string orderBy = " Order By Edate ";

                ds = GetEvents(0, cat, status, -1, -1, pCompanyNumber, pCurrentOperator, false, sql.ToString(), table, view, orderBy, EventQueryType.None, ref pErrString);
            }
            catch (Exception e)
            {
                if (Log != null) Log.ErrorFormat("LiveEventsData() Error: {0}", e);
            }
            return ds;
        }

        /// <summary>
        /// Shows events for the panel.
        /// </summary>
        /// <param name="count">The count.</param>
        /// <param name="pCompanyNumber">The p company number.</param>
        /// <param name="pCurrentOperator">The p current operator.</param>
        /// <param name="pErrString">The p err string.</param>
        /// <param name="caObjectId">The ca object id.</param>
        /// <returns></returns>
        public DataSet ShowTHISEvents(int count, int pCompanyNumber, Guid pCurrentOperator, ref string pErrString, Guid caObjectId = new Guid())
        {
            // A caObjectId of Guid.Empty is passed through unchanged as the object filter.
            return ShowTHISEvents(count, -1, -1, pCompanyNumber, pCurrentOperator, ref pErrString, false, caObjectId);
        }

        /// <summary>
        /// Shows events for the panel.
        /// </summary>
        /// <param name="count">The count.</param>
        /// <param name="pCat">The p cat.</param>
        /// <param name="pStatus">The p status.</param>
        /// <param name="pCompanyNumber">The p company number.</param>
        /// <param name="pCurrentOperator">The p current operator.</param>
        /// <param name="pErrString">The p err string.</param>
        /// <param name="isGlobalAdmin">if set to <c>true</c> [is global admin].</param>
        /// <param name="caObjectId">The ca object id.</param>
        /// <returns></returns>
        public DataSet ShowTHISEvents(int count, int pCat, int pStatus, int pCompanyNumber, Guid pCurrentOperator, ref string pErrString, bool isGlobalAdmin, Guid caObjectId = new Guid())
        {
            DataSet ds = null;
            try
            {
                var sql = new StringBuilder();

                // A positive count selects the alert layout, which uses the original column names
                // and acknowledgement order. Zero or less selects the event grid layout, which
                // uses renamed columns and is sorted newest event first.
                if (count > 0)
                    sql.Append(" Seqno,Priority,Cat,PnlNo,EDate,DeviceNo,Status,Facno,Badge,Class,Description,Name,Arch,AckOpr,AckTStamp,Actions,RespReq,caObjectID,Tag,Pending,HasPhoto,HasVideo,'''' as ScrName,UTCOffset ");
                else
                    sql.Append(" Seqno,Priority,Cat,PnlNo,EDate as Panel_DateTime, DeviceNo, Status ,Facno, Badge, Class, Description, Name as Location, Arch, AckOpr as Operator, AckTStamp as Ack_DateTime, Actions, RespReq, caObjectID, Tag, HasPhoto, HasVideo, Pending, UTCOffset, EDate, AckTStamp ");

                const string table = "Event";
                string view = count > 0 ? "tblAlerts" : "tblEvents";
                string orderBy = count > 0 ? " order by acktstamp desc " : " ORDER BY edate desc ";

                // CAOBJECTID restricts the events to the given device object.
                ds = GetEvents(count, pCat, pStatus, -1, -1, pCompanyNumber, pCurrentOperator, false, sql.ToString(), table, view, orderBy, EventQueryType.ShowThisEvents, ref pErrString, caObjectId);
            }
            catch (Exception e)
            {
                if (Log != null) Log.ErrorFormat("ShowTHISEvents() Error: {0}", e);
            }
            return ds;
        }

        /// <summary>
        /// Shows events for the badge.
        /// </summary>
        /// <param name="count">The count.</param>
        /// <param name="pCompanyNumber">The p company number.</param>
        /// <param name="pCurrentOperator">The p current operator.</param>
        /// <param name="pErrString">The p err string.</param>
        /// <param name="pBadge">The p badge.</param>
        /// <param name="pFacility">The p facility.</param>
        /// <param name="isGlobalAdmin">if set to <c>true</c> [is global admin].</param>
        /// <returns></returns>
        public DataSet ShowTHISEvents(int count, int pCompanyNumber, Guid pCurrentOperator, ref string pErrString, long pBadge, int pFacility, bool isGlobalAdmin)
        {
            DataSet ds = null;
            try
            {
                var sql = new StringBuilder();

                if (count > 0)
                    sql.Append(" Seqno,Priority,Cat,PnlNo,EDate,DeviceNo,Status,Facno,Badge,Class,Description,Name,Arch,AckOpr,AckTStamp,Actions,RespReq,caObjectID,Tag,Pending,HasPhoto,HasVideo,'''' as ScrName,UTCOffset ");
                else
                    sql.Append(" Seqno,Priority,Cat,PnlNo,EDate as Panel_DateTime, DeviceNo, Status ,Facno, Badge, Class, Description, Name as Location, Arch, AckOpr as Operator, AckTStamp as Ack_DateTime, Actions, RespReq, caObjectID, Tag, HasPhoto, HasVideo, Pending, UTCOffset, EDate, AckTStamp ");

                const string table = "Event";
                string view = count > 0 ? "tblAlerts" : "tblEvents";
                string orderBy = count > 0 ? " order by acktstamp desc " : " ORDER BY edate desc ";

                // BADGE restricts the events to the given badge and facility. Cat and status stay
                // unfiltered.
                ds = GetEvents(count, -1, -1, pBadge, pFacility, pCompanyNumber, pCurrentOperator, false, sql.ToString(), table, view, orderBy, EventQueryType.ShowThisEventsBadge, ref pErrString);
            }
            catch (Exception e)
            {
                if (Log != null) Log.ErrorFormat("ShowTHISEvents() Error: {0}", e);
            }
            return ds;
        }

        /// <summary>
        /// Shows the events by event class.
        /// </summary>
        /// <param name="count">The count.</param>
        /// <param name="cat">The cat.</param>
        /// <param name="status">The status.</param>
        /// <param name="pCompanyNumber">The p company number.</param>
        /// <param name="pCurrentOperator">The p current operator.</param>
        /// <param name="pErrString">The p err string.</param>
        /// <param name="isGlobalAdmin">if set to <c>true</c> [is global admin].</param>
        /// <returns></returns>
        public DataSet ShowEventsByEventClass(int count, int cat, int status, int pCompanyNumber, Guid pCurrentOperator, ref string pErrString, bool isGlobalAdmin)
        {
            DataSet ds = null;
            try
            {
                var sql = new StringBuilder();

                // The two layouts differ in column names, so a caller that switches count between
                // zero and positive also switches the schema it reads.
                if (count > 0)
                    sql.Append("Seqno,Priority,Cat,PnlNo,EDate,DeviceNo,Status,Facno,Badge,Class,Description,Name,Arch,AckOpr,AckTStamp,Actions,RespReq,caObjectID,Tag,Pending,HasPhoto,HasVideo,'''' as ScrName,UTCOffset ");
                else
                    sql.Append(" Seqno, Priority, Cat, PnlNo, EDate as Panel_DateTime, DeviceNo, Status ,Facno, Badge, Class, Description, Name as Location, Arch, AckOpr as Operator,AckTStamp as Ack_DateTime, Actions, RespReq, caObjectID, Tag, HasPhoto, HasVideo, Pending, UTCOffset, EDate, AckTStamp ");

                const string table = "Event";
                string view = count > 0 ? "tblAlerts" : "tblEvents";
                string orderBy = count > 0 ? " order by acktstamp desc " : " ORDER BY edate desc ";

                ds = GetEvents(count, cat, status, -1, -1, pCompanyNumber, pCurrentOperator, false, sql.ToString(), table, view, orderBy, EventQueryType.None, ref pErrString);
            }
            catch (Exception e)
            {
                if (Log != null) Log.ErrorFormat("ShowEventsByEventClass() Error: {0}", e);
            }
            return ds;
        }
        /// <summary>
        /// Adds the query.
        /// </summary>
        /// <param name="cat">The cat.</param>
        /// <param name="status">The status.</param>
        /// <param name="sqlStr">The SQL string.</param>
        private void AddQuery(int cat, int status, StringBuilder sqlStr)
        {
            // A value of -1 or lower adds no condition. Each condition starts with AND, so the
            // builder must already contain a WHERE clause. The values are plain ints, so putting
            // them straight into the SQL text cannot break the quoting.
            if (cat > -1)
            {
                sqlStr.AppendLine("AND Cat = " + cat);
            }
            if (status > -1)
            {
                sqlStr.AppendLine("AND Status = " + status);
            }
        }

        /// <summary>
        /// Autoes the acked events.
        /// </summary>
        /// <param name="count">The count.</param>
        /// <param name="pCompanyNumber">The p company number.</param>
        /// <param name="pCurrentOperator">The p current operator.</param>
        /// <param name="pErrString">The p err string.</param>
        /// <returns></returns>
        public DataSet AutoAckedEvents(int count, int pCompanyNumber, Guid pCurrentOperator, ref string pErrString)
        {
            DataSet ds = null;
            try
            {
                var sql = new StringBuilder();

                // Even in the zero-count layout, EDate keeps its own name here, unlike the other
                // grid lists.
                if (count > 0)
                    sql.Append(" Seqno,Priority,Cat,PnlNo,EDate,DeviceNo,Status,Facno,Badge,Class,Description,Name,Arch,AckOpr,AckTStamp,Actions,RespReq,caObjectID,Tag,Pending,HasPhoto,HasVideo,'''' as ScrName,UTCOffset ");
                else
                    sql.Append(" Seqno,Priority,Cat,PnlNo,EDate,DeviceNo,Status,Facno,Badge,Class,Description,Name as Location,Arch,AckOpr as Operator,AckTStamp as Ack_DateTime,Actions,RespReq,caObjectID,Tag,Pending,HasPhoto,HasVideo,'''' as ScrName,UTCOffset  ");

                const string table = "ca_vw_EventDisplayGrid";
                const string view = "tblEvents";
                const string orderBy = " order by acktstamp desc ";

                // AUTOACK selects automatically acknowledged events from the display view. Because
                // of the sort order, the most recent acknowledgement comes first.
                ds = GetEvents(count, -1, -1, -1, -1, pCompanyNumber, pCurrentOperator, false, sql.ToString(), table, view, orderBy, EventQueryType.AutoAckedEvents, ref pErrString);
            }
            catch (Exception e)
            {
                if (Log != null) Log.ErrorFormat("AutoAckedEvents() Error: {0}", e);
            }
            return ds;
        }
        #endregion GetData Methods
    }
}
