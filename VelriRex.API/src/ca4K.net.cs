/*
 * A partial class that serves the access-control API's read-only lookups as DataTables: readers,
 * relays, time schedules, access groups, communication settings and fixed option lists. Most
 * methods do nothing unless apiReady is set, and return null in that case. Data comes from one of
 * three sources on ClientData: SQL with parameters through SqlQuery, named result sets through
 * GetResultSet, or keyed lists through GetStaticListResultSet. Many queries keep only devices
 * whose caObjectID lies in a partition assigned to the current operator. GetAccessReaderByBadge
 * builds its answer from one query per access group of the badge and merges the rows.
 */
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using Telratix.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;


namespace VelriRex.API
{
    /// <summary>
    /// Class to handle cardAccess 4 KNet
    /// </summary>

    public partial class ca4Knet
    {
        /// <summary>
        /// Return a list of readers (doors) a particular badge has access
        /// </summary>
        /// <param name="Badge">Badge Number requested</param>
        /// <param name="Facility">Facility number assigned to the badge</param>
        /// <returns>Returns a list of readers (doors)</returns>
        public DataTable GetAccessReaderByBadge(Int64 Badge, UInt16 Facility)
        {
            // The table starts with no columns. When apiReady is false the caller gets this empty,
            // column-less table, not null as the other methods return.
            DataTable dt = new DataTable();
            try
            {
                // apiReady and isWebAPI are fields of this partial class. Nothing here sets them,
                // so they must be set before this method is called.
                if (apiReady)
                {
                    //construct the query

                    string query;
                    string err;
                    DataSet ds;

                    // The web API passes a zero or negative badge to ask for every reader the
                    // operator may see. That request skips the badge's access groups altogether
                    // and returns from inside this block.
                    if (isWebAPI && Badge <= 0)
                    {
                        QueryParamList webParams = new QueryParamList();
                        // The current operator's id limits the result to readers whose device sits
                        // in one of that operator's partitions.
                        webParams.AddParam("OperatorID", DbType.Guid, VelriRex.BL.ClientDataHandler.ClientData.CurrentOperator.OperatorId);

                        // Lists each reader on an enabled panel, ordered by panel then reader
                        // number. Two columns get display aliases ('Device Name', 'Last Edit').
                        // Callers that read columns by name must use those aliases rather than
                        // ReaderName and LastUpdated.
                        query = " SELECT r.PnlRef, r.RdrNo,  r.ReaderName AS 'Device Name', r.Enabled, r.LastUpdated AS 'Last Edit', r.Keypad, r.Ctz, r.NoXact " +
                            " FROM reader r INNER JOIN Panel p ON p.PnlNo = r.PnlRef " +
                            " WHERE p.Enabled = 1 AND " +
                            " r.caObjectID in (SELECT devicepartitions.caObjectID FROM OperatorPartitions " +
                            " INNER JOIN devicepartitions on devicepartitions.PartitionId = OperatorPartitions.Partitionid " +
                            " WHERE OperatorPartitions.OperatorID = @OperatorID) " +
                            " ORDER BY r.pnlref, r.rdrno ";
                        err = string.Empty;
                        ds = ClientData.SqlQuery(query, webParams, ref err);
                        // The first table is returned when present; an empty or failed result
                        // set gives the empty table.
                        if (MiscUtils.GotTable(ds)) return ds.Tables[0];
                        return dt;
                    }

                    // One parameter list is reused for every access-group query below. It is
                    // cleared before each use.
                    QueryParamList list = new QueryParamList();

                    // The badge and facility pair is turned into its access groups. Each returned
                    // row must carry an AGroupNo column, which the loop reads.
                    DataTable dtAG = GetAccessGroupForBadge(Badge, Facility);
                    // When the badge has no access groups the method falls to the else branch,
                    // which runs a single query with access group 0.
                    if (dtAG != null && dtAG.Rows != null && dtAG.Rows.Count > 0)
                    {
                        int AGroupNo = 0;
                        foreach (DataRow row in dtAG.Rows)
                        {
                            // A row whose group number converts to zero or less is skipped, so it
                            // adds no query and no readers.
                            AGroupNo = MiscUtils.NullableIntToInt(row["AGroupNo"]);
                            if (AGroupNo > 0)
                            {
                                // Clearing stops parameters from the previous group piling up.
                                // Without it, AccessGroupID and OperatorID would be added again on
                                // each pass.
                                list.Clear();

                                // The group number is sent as a 16-bit integer parameter.
                                list.AddParam("AccessGroupID", DbType.Int16, AGroupNo);
                                list.AddParam("OperatorID", DbType.Guid, VelriRex.BL.ClientDataHandler.ClientData.CurrentOperator.OperatorId);

                                // Finds the readers the view links to this access group. The inner
                                // join on MTimezon keeps only mappings whose time zone exists.
                                // Readers must also sit on an enabled panel and in the operator's
                                // partitions. The column set is the schema copied into the merged
                                // result.
                                query = " SELECT r.ReaderName, p.PnlNo, p.PanelType, p.LockId, p.LockType, r.RdrNo, r.caObjectID, r.Keypad, r.Ctz, r.NoXact, r.Enabled FROM ca_vw_ReaderAccessGroupTimeZone v " +
                                    " INNER JOIN Panel AS p ON p.PnlNo = v.PanelID " +
                                    " INNER JOIN reader r ON r.RdrNo = v.ReaderID AND r.PnlRef = v.PanelID " +
                                    " INNER JOIN MTimezon m ON m.TzNum = v.TimeZoneID AND v.AccessGroupID = @AccessGroupID " +
                                    " WHERE " +
                                    " p.Enabled = 1 AND " +
                                    " r.caObjectID in (SELECT devicepartitions.caObjectID FROM OperatorPartitions " +
                                    " inner join  devicepartitions on devicepartitions.PartitionId = OperatorPartitions.Partitionid" +
                                    " WHERE OperatorPartitions.OperatorID = @OperatorID) " +
                                      " ORDER BY p.PnlNo, r.RdrNo ";
                                err = string.Empty;
                                ds = ClientData.SqlQuery(query, list, ref err);
                                // Rows are merged only when GotData accepts the result. A result
                                // that still has a table but fails GotData can only provide the
                                // schema, in the else-if below.
                                if (MiscUtils.GotData(ds))
                                {
                                    // The first result with rows supplies the schema. Cloning
                                    // copies columns only, so ItemArray values can be added
                                    // afterwards. Once dt holds rows, later results reuse its
                                    // columns and must return the same columns in the same order.
                                    if (dt.Rows.Count == 0)
                                    {
                                        dt = ds.Tables[0].Clone();
                                    }

                                    // Rows are merged by panel and reader pair. For example, group
                                    // 1 returns readers (1,1) and (1,2) and group 2 returns (1,2)
                                    // and (2,1). The merged table then holds (1,1), (1,2) and
                                    // (2,1), each once, in the order first seen.
                                    foreach (DataRow row1 in ds.Tables[0].Rows)
                                    {
                                        // The filter looks for a row already merged with the same
                                        // panel number and reader number. An empty match means
                                        // this reader has not come from an earlier group.
                                        DataRow[] drs = dt.Select("PnlNo ='" + row1["PnlNo"].ToString() + "' AND RdrNo = '" + row1["RdrNo"].ToString() + "'");
                                        if (drs.Length == 0)
                                        {
                                            dt.Rows.Add(row1.ItemArray);
                                        }
                                    }
                                }
                                else if (MiscUtils.GotTable(ds))
                                {
                                    // When every group's result is empty, this still hands the
                                    // caller the reader columns rather than a column-less table.
                                    // It only clones when no schema has been set yet.
                                    if (dt.Columns.Count <= 0) dt = ds.Tables[0].Clone();
                                }
                            }
                        }

                        // Sorting is only set when there are two or more rows. The sort is placed
                        // on the table's DefaultView by reader name.
                        if (dt.Rows.Count > 1)
                        {
                            dt.DefaultView.Sort = "ReaderName ASC";
                        }
                    }
                    else
                    {
                        // This branch is reached when the badge has no usable access-group rows.
                        // It queries the view for access group 0.
                        list.Clear();

                        list.AddParam("AccessGroupID", DbType.Int16, 0);
                        list.AddParam("OperatorID", DbType.Guid, VelriRex.BL.ClientDataHandler.ClientData.CurrentOperator.OperatorId);

                        // The inner query gathers readers for access group 0 within the operator's
                        // partitions, with no panel Enabled filter. The outer SELECT drops rows
                        // whose LockId is '0' and trims the columns to name, panel, lock and
                        // reader identifiers.
                        query = " SELECT ReaderName, PnlNo, LockId, LockType, RdrNo, caObjectID FROM " +
                            " (" +
                            " SELECT r.ReaderName , p.PnlNo, p.LockId, p.LockType, r.RdrNo, r.caObjectID, r.Enabled " +
                            " FROM ca_vw_ReaderAccessGroupTimeZone v " +
                            " INNER JOIN Panel AS p ON p.PnlNo = v.PanelID " +
                            " INNER JOIN reader r ON r.RdrNo= v.ReaderID AND r.PnlRef=v.PanelID " +
                            " INNER JOIN MTimezon m ON m.TzNum=v.TimeZoneID AND v.AccessGroupID = @AccessGroupID" +

                            " WHERE " +
                            " r.caObjectID in" +
                            " (SELECT devicepartitions.caObjectID" +
                            " FROM OperatorPartitions" +
                            " inner join" +
                            " devicepartitions on devicepartitions.PartitionId = OperatorPartitions.Partitionid" +
                            " WHERE OperatorPartitions.OperatorID = @OperatorID)" +
                            " ) AS TAB " +
                            " WHERE LockId != '0' ORDER BY PnlNo, RdrNo ";
                        err = string.Empty;
                        // This call uses the SqlQuery overload without the error string.
                        ds = ClientData.SqlQuery(query, list);
                        if (MiscUtils.GotTable(ds))
                        {
                            dt = ds.Tables[0].Clone();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Returns the list of readers available in the system. (available for the user session)
        /// </summary>
        /// <returns>a list of available readers</returns>
        public DataTable GetReadersDetail(int PnlNo = 0, int RdrNo = 0)
        {
            // Stays null when apiReady is false, when PnlNo is negative, or when no table comes
            // back.
            DataTable dt = null;

            // The base query pairs each reader with its ReaderPriority row through the inner join
            // on panel and reader number. A reader with no priority row is therefore not listed.
            // ReaderName is returned as Description.
            string mySql = @"
SELECT r.pnlref, r.RdrNo, r.LastUpdated, r.ReaderName as Description, r.Enabled, r.Type, r.APBEntry, r.APBExit, r.APBType , r.RespForcedDoor ,r.RespOTL ,r.RespDuress 
                               , r.RespTrackedBadge ,r.RespVoidBadge ,r.RespAPBViolate ,r.RespOtherDenied ,r.RespBypass,r.RespFreeAccess ,r.RespManualDoorCtrl 
                               , r.RespCommonCode ,r.RespValidAccess,p.ValidPrior, r.caObjectID, r.Sensor, r.Bypass, r.Strike, r.TAAPBType, r.LockCtl
                               , r.APBOvr, r.BadgeUseRegister, r.Ctz, r.Cctz, r.Cytz, r.Cyph, r.Keypad, r.NoDuress, r.DegrSchedule, r.CatCode, r.CatFilter, r.TZOvr, r.CatSchedule, r.Fatz 
FROM Reader r inner join ReaderPriority p on r.pnlref = p.pnlref and r.rdrno = p.rdrno 
";

            try
            {
                if (apiReady)
                {


                    // PnlNo 0 returns every reader. A positive PnlNo filters in SQL. A negative
                    // PnlNo matches neither branch and returns null.
                    if (PnlNo == 0)
                    {
                        DataSet ds = ClientData.SqlQuery(mySql);
                        if (MiscUtils.GotTable(ds))
                        {
                            dt = ds.Tables[0];
                        }
                    }
                    else if (PnlNo > 0)
                    {
                        // The panel filter is appended after the FROM clause. This works because
                        // the base query has no WHERE or ORDER BY of its own.
                        string mysql2 = mySql + " WHERE r.PnlRef = @PnlRef";

                        QueryParamList queryParams = new QueryParamList();

                        queryParams.AddParam("PnlRef", DbType.Int32, PnlNo);

                        DataSet ds = ClientData.SqlQuery(mysql2, queryParams);
                        if (MiscUtils.GotTable(ds))
                        {
                            dt = ds.Tables[0];
                            // The reader number is filtered in memory after the panel query. RdrNo
                            // is ignored when PnlNo is 0, so asking for a reader without a panel
                            // returns all readers.
                            if (RdrNo > 0)
                            {
                                DataView dv = new DataView(dt);
                                // For PnlNo 3 and RdrNo 2 the filter is "pnlref=3 and RdrNo=2".
                                // ToTable then copies the matching rows, at most the readers
                                // numbered 2 on panel 3, into a new table.
                                dv.RowFilter = string.Format("pnlref={0} and RdrNo={1}", PnlNo, RdrNo);
                                dt = dv.ToTable();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dt;
        }

        public DataTable GetReaders(int PnlNo = 0, int RrdNo = 0)
        {
            DataTable dt = null;

            try
            {
                if (apiReady)
                {
                    // Only a request that gives both a panel and a reader number goes to SQL.
                    // Every other combination is served from the ApiReadergrid result set.
                    if (PnlNo > 0 && RrdNo > 0)
                    {
                        // Returns the same reader and priority columns as GetReadersDetail, except
                        // pnlref, RdrNo and LastUpdated. It is limited to one panel and reader
                        // pair.
                        string mySql = "SELECT r.ReaderName as Description, r.Enabled, r.Type, r.APBEntry, r.APBExit, r.APBType , r.RespForcedDoor ,r.RespOTL ,r.RespDuress ,r.RespTrackedBadge ,r.RespVoidBadge ,r.RespAPBViolate ,r.RespOtherDenied ,r.RespBypass,r.RespFreeAccess ,r.RespManualDoorCtrl ,r.RespCommonCode ,r.RespValidAccess,p.ValidPrior, r.caObjectID, r.Sensor, r.Bypass, r.Strike, r.TAAPBType, r.LockCtl, r.APBOvr, r.BadgeUseRegister, r.Ctz, r.Cctz, r.Cytz, r.Cyph, r.Keypad, r.NoDuress, r.DegrSchedule, r.CatCode, r.CatFilter, r.TZOvr, r.CatSchedule, r.Fatz FROM Reader r inner join ReaderPriority p on r.pnlref = p.pnlref and r.rdrno = p.rdrno WHERE r.PnlRef = @PnlRef AND r.RdrNo = @RdrNo";

                        QueryParamList list = new QueryParamList();

                        list.AddParam("PnlRef", DbType.Int32, PnlNo);
                        list.AddParam("RdrNo", DbType.Int32, RrdNo);


                        DataSet ds = ClientData.SqlQuery(mySql, list);
                        if (MiscUtils.GotTable(ds))
                        {
                            dt = ds.Tables[0];
                        }
                    }
                    else
                    {
                        DataSet dsr = ClientData.GetResultSet("ApiReadergrid");
                        if (MiscUtils.GotTable(dsr))
                        {
                            // With a positive panel number the grid rows are filtered in memory. A
                            // reader number given without a panel returns the full grid.
                            if (PnlNo > 0)
                            {
                                // The rows are checked before copying because CopyToDataTable
                                // throws when given no rows. When the panel has no readers, dt
                                // stays null.
                                if (dsr.Tables[0].Select("PnlRef = " + PnlNo).FirstOrDefault() != null)
                                    dt = dsr.Tables[0].Select("PnlRef = " + PnlNo).CopyToDataTable();
                            }
                            else
                                dt = dsr.Tables[0];
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Returns the list of Reader types
        /// </summary>
        /// <returns>Reader list</returns>
        public DataTable GetReaderType()
        {
            // The list is built in code, not read from the database. Its values are fixed at 0 to
            // 3 and are in the same order as the rows.
            DataTable dtl = null;

            try
            {
                if (apiReady)
                {
                    DataRow drNew = null;

                    dtl = new DataTable("ReaderType");
                    // Columns added by name alone are string-typed, so ValueMember holds the text
                    // "0" to "3" rather than integers.
                    dtl.Columns.Add("ValueMember");
                    dtl.Columns.Add("DisplayMember");

                    drNew = dtl.NewRow();

                    dtl.Rows.Add(0, "Door");
                    dtl.Rows.Add(1, "Elevator");
                    dtl.Rows.Add(2, "Badge Validator");
                    dtl.Rows.Add(3, "Wireless Lock");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dtl;
        }

        /// <summary>
        /// Returns the list of APB types in the system.
        /// </summary>
        /// <returns>List of APB types</returns>
        public DataTable GetStdAPBType()
        {
            DataTable dt = null;

            try
            {
                if (apiReady)
                {
                    // The APB type list comes from the keyed static list "apbtypelist". The key
                    // must match one that ClientData knows.
                    dt = ClientData.GetStaticListResultSet("apbtypelist");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Returns the list of OTL control type.
        /// </summary>
        /// <returns>List of OTL Control Types</returns>
        public DataTable GetOTLControlType()
        {
            DataTable dtl = null;

            try
            {
                if (apiReady)
                {
                    DataRow drNew = null;

                    // Like GetReaderType, this is a fixed two-column list with string-typed
                    // columns. Here the values are 0 Always, 1 One Time and 2 Never.
                    dtl = new DataTable("OTLControlType");
                    dtl.Columns.Add("ValueMember");
                    dtl.Columns.Add("DisplayMember");

                    drNew = dtl.NewRow();

                    dtl.Rows.Add(0, "Always");
                    dtl.Rows.Add(1, "One Time");
                    dtl.Rows.Add(2, "Never");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dtl;
        }

        /// <summary>
        /// Returns the list of Lock control type.
        /// </summary>
        /// <returns>List of Lock Control types</returns>
        public DataTable GetLockControlType()
        {
            DataTable dt = null;

            try
            {
                if (apiReady)
                {

                    // Each of the following control-list methods fetches one keyed static list in
                    // the same way. Each returns null when apiReady is false.
                    dt = ClientData.GetStaticListResultSet("lockcontrollist");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dt;
        }


        public DataTable GetRelayControlList()
        {
            DataTable dt = null;

            try
            {
                if (apiReady)
                {
                    dt = ClientData.GetStaticListResultSet("controllist");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dt;
        }

        public DataTable GetRederControlList()
        {
            DataTable dt = null;

            try
            {
                if (apiReady)
                {
                    dt = ClientData.GetStaticListResultSet("readercontrollist");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dt;
        }

        public DataTable GetInputControlList()
        {
            DataTable dt = null;

            try
            {
                if (apiReady)
                {
                    dt = ClientData.GetStaticListResultSet("inputcontrollist");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dt;
        }

        public DataTable GetCatControlList()
        {
            DataTable dt = null;

            try
            {
                if (apiReady)
                {
                    dt = ClientData.GetStaticListResultSet("catcontrollist");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Returns the list of TimeAttendance types in the system.
        /// </summary>
        /// <returns>List of TimeAttendance types</returns>
        public DataTable GetTimeAttendanceType()
        {
            DataTable dt = null;

            try
            {
                if (apiReady)
                {
                    dt = ClientData.GetStaticListResultSet("taapbtypelist");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Returns the list of TwoMan types in the system.
        /// </summary>
        /// <returns>List of TwoMan  types</returns>
        public DataTable GetTwoManReaderType()
        {
            DataTable dt = null;

            try
            {
                if (apiReady)
                {
                    dt = ClientData.GetStaticListResultSet("twopersonreadertypelist");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Returns the list of Relay's available in the system.
        /// </summary>
        /// <returns>List of Relays</returns>
        public DataTable GetRelays(int PnlNo = 0)
        {
            DataTable dt = null;

            try
            {
                if (apiReady)
                {
                    // Relays come from the ApiRelaygrid result set. A positive panel number
                    // filters that set in memory by PnlRef, and any other value returns the whole
                    // set.
                    DataSet dsr = ClientData.GetResultSet("ApiRelaygrid");
                    if (MiscUtils.GotTable(dsr))
                    {
                        if (PnlNo > 0)
                        {
                            // The check before CopyToDataTable avoids the exception it throws on
                            // an empty selection. A panel with no relays gives null.
                            if (dsr.Tables[0].Select("PnlRef = " + PnlNo).FirstOrDefault() != null)
                            {
                                dt = dsr.Tables[0].Select("PnlRef = " + PnlNo).CopyToDataTable();
                            }
                        }
                        else dt = dsr.Tables[0];
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// Returns the list of  roles available in the system.
        /// </summary>
        /// <returns>List of Operator_roles</returns>
        public DataTable GetOperatorRolse()
        {
            DataTable dt = null;

            try
            {
                if (apiReady)
                {
                    // Roles come from the rolelookup result set. Only its first table is returned.
                    DataSet ds = ClientData.GetResultSet("rolelookup");
                    if (MiscUtils.GotTable(ds))
                    {
                        dt = ds.Tables[0];
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// Returns the list of access groups available in the system.
        /// </summary>
        /// <returns>List of access groups</returns>
        public DataTable GetAccessGroups()
        {
            DataTable dt = null;

            try
            {
                if (apiReady)
                {
                    // Access groups come from the ApiAccessgroupsgrid result set. Only the first
                    // table is returned, and it stays null when there is none.
                    DataSet ds = ClientData.GetResultSet("ApiAccessgroupsgrid");

                    if (MiscUtils.GotTable(ds)) dt = ds.Tables[0];
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dt;
        }
        /// <summary>
        /// Same pattern as GetAccessGroups, but it reads the ApiAccessgroupsforschedule result set.
        /// It has no XML summary of its own.
        /// </summary>
        public DataTable GetAccessGroupsForAgSchedule()
        {
            DataTable dt = null;

            try
            {
                if (apiReady)
                {
                    DataSet ds = ClientData.GetResultSet("ApiAccessgroupsforschedule");

                    if (MiscUtils.GotTable(ds)) dt = ds.Tables[0];
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Returns the list of communication servers available in the system.
        /// </summary>
        /// <returns>List of communication servers</returns>
        public DataTable GetComServer()
        {
            DataTable dt = null;

            try
            {
                if (apiReady)
                {
                    // The communication-server list (APImcomlookup) and the port list
                    // (APIcomlookup) come from result sets whose names differ only in the letter
                    // after "API".
                    DataSet ds = ClientData.GetResultSet("APImcomlookup");
                    if (MiscUtils.GotTable(ds)) dt = ds.Tables[0];
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Returns the list of Com ports available in the system.
        /// </summary>
        /// <returns>List of Com ports</returns>
        public DataTable GetComPort()
        {
            DataTable dt = null;

            try
            {
                if (apiReady)
                {
                    DataSet ds = ClientData.GetResultSet("APIcomlookup");
                    if (MiscUtils.GotTable(ds)) dt = ds.Tables[0];
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Returns the list of UTC zones available in the system.
        /// </summary>
        /// <returns>List of UTC zones</returns>
        public DataTable GetComUTCZone()
        {
            DataTable dt = null;

            try
            {
                if (apiReady)
                {
                    DataSet ds = ClientData.GetResultSet("APIzonelookup");
                    if (MiscUtils.GotTable(ds)) dt = ds.Tables[0];
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Returns a list of Baud rates available in the system.
        /// </summary>
        /// <returns>List of Baud rates</returns>
        public DataTable GetComBAUD()
        {
            DataTable dt = null;

            try
            {
                if (apiReady)
                {
                    // Baud rates and communication types are keyed static lists, not database
                    // result sets.
                    dt = ClientData.GetStaticListResultSet("APIbaudlist");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Returns a list of Com types available in the system.
        /// </summary>
        /// <returns>List of Com types</returns>
        public DataTable GetComTypeList()
        {
            DataTable dt = null;

            try
            {
                if (apiReady)
                {
                    dt = ClientData.GetStaticListResultSet("APItypelist");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dt;
        }


        public DataTable GetOrgCategory()
        {
            DataTable dt = null;

            try
            {
                if (apiReady)
                {
                    dt = ClientData.GetStaticListResultSet("orgcatlist");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dt;
        }

        public DataTable GetThreatLevelCategories()
        {
            DataTable dt = null;

            try
            {
                if (apiReady)
                {
                    // Threat-level categories come from a result set, while the organisation
                    // category and personnel organisation lists next to it come from static lists.
                    DataSet ds = ClientData.GetResultSet("getthreatlevelcategories");
                    if (MiscUtils.GotTable(ds)) dt = ds.Tables[0];
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dt;
        }

        public DataTable GetPersOrg()
        {
            DataTable dt = null;

            try
            {
                if (apiReady)
                {
                    dt = ClientData.GetStaticListResultSet("persorglist");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dt;
        }


        /// <summary>
        /// Builds parameters for panel, time zone and access-group filters, adding only those whose
        /// argument is positive. All arguments zero gives an empty list.
        /// </summary>
        private QueryParamList GetParamList(int Pnlno, int TimeSchedule, int AgGroup)
        {
            QueryParamList list = new QueryParamList();

            if (Pnlno > 0)
            {
                list.AddParam("PanelID", DbType.Int32, Pnlno);
                // OperatorID is added under both the panel branch and the access-group branch.
                // When Pnlno and AgGroup are both positive, AddParam is called twice with that
                // name.
                list.AddParam("OperatorID", DbType.Guid, VelriRex.BL.ClientDataHandler.ClientData.CurrentOperator.OperatorId);
            }

            if (TimeSchedule > 0)
            {
                list.AddParam("TimeZoneID", DbType.Int32, TimeSchedule);
            }

            if (AgGroup > 0)
            {
                list.AddParam("AccessGroupID", DbType.Int32, AgGroup);
                list.AddParam("OperatorID", DbType.Guid, VelriRex.BL.ClientDataHandler.ClientData.CurrentOperator.OperatorId);
            }

            return list;
        }

        /// <summary>
        /// Returns a list of available Time Schedules (MTimezon) in the system
        /// </summary>
        /// <returns>List on Time Shedules available in the system</returns>
        public DataTable GetTimeSchedule()
        {
            DataTable dt = null;

            try
            {
                if (apiReady)
                {
                    DataSet ds = ClientData.GetResultSet("APImtimezonlookup");
                    if (MiscUtils.GotTable(ds)) dt = ds.Tables[0];
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Returns a list of available Time Schedule Details (Timezone) in the system
        /// </summary>
        /// <returns>List on Time Shedule Details available in the system</returns>
        public DataTable GetTimeScheduleDetail(int timeZoneNo = 0)
        {
            DataTable dt = null;

            try
            {
                if (apiReady)
                {
                    string query = string.Empty;
                    QueryParamList queryParams = new QueryParamList();

                    // Any nonzero timeZoneNo, negative included, filters by TzNo. Zero returns
                    // every Timezone row. Both forms order by schedule number, then detail id.
                    if (timeZoneNo != 0)
                    {
                        query = "SELECT TzId as TimeZoneId, TzNo as TimeZoneNo, DayFrom, DayTo, FrHr as FromHour, FrMin as FromMinute, ToHr as ToHour, ToMin as ToMinute " +
                            " FROM Timezone where TzNo = @TzNo order by TzNo, TzId";
                        queryParams.AddParam("TzNo", DbType.Int32, timeZoneNo);
                    }
                    else
                        query = "SELECT TzId as TimeZoneId, TzNo as TimeZoneNo, DayFrom, DayTo, FrHr as FromHour, FrMin as FromMinute, ToHr as ToHour, ToMin as ToMinute " +
                                " FROM Timezone order by TzNo,TzId";

                    // An empty parameter list is passed when no filter is used.
                    DataSet ds = ClientData.SqlQuery(query, queryParams);
                    if (MiscUtils.GotTable(ds))
                    {
                        dt = ds.Tables[0];
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Returns the list of access groups and Time schedule mappings.
        /// </summary>
        /// <returns></returns>
        public DataTable GetAccessGroupTimeSchedule(int AccessGrpNo = 0, int PnlRef = 0)
        {
            DataTable dt = null;

            try
            {
                if (apiReady)
                {
                    string query = string.Empty;
                    QueryParamList queryParams = new QueryParamList();

                    // Three cases. Both arguments 0 lists every row. PnlRef 0 filters by group
                    // only. Any other PnlRef filters by group and panel together, even when
                    // AccessGrpNo is 0. For example, AccessGrpNo 0 with PnlRef 4 asks for Agno = 0
                    // on panel 4.
                    if (PnlRef == 0 && AccessGrpNo == 0)
                        query = "select Agno, PnlRef, Tz1 ,Tz2 ,Tz3 ,Tz4 ,Tz5 ,Tz6 ,Tz7 ,Tz8 ,Tz9 ,Tz10 ,Tz11 ,Tz12 ,Tz13 ,Tz14 ,Tz15 ,Tz16 from AccGrp order by Agno, PnlRef";
                    else if (PnlRef == 0)
                    {
                        query = "select Agno, PnlRef, Tz1 ,Tz2 ,Tz3 ,Tz4 ,Tz5 ,Tz6 ,Tz7 ,Tz8 ,Tz9 ,Tz10 ,Tz11 ,Tz12 ,Tz13 ,Tz14 ,Tz15 ,Tz16 from AccGrp where Agno = @Agno order by PnlRef";
                        queryParams.AddParam("Agno", DbType.Int32, AccessGrpNo);
                    }
                    else
                    {
                        query = "select Agno, PnlRef, Tz1 ,Tz2 ,Tz3 ,Tz4 ,Tz5 ,Tz6 ,Tz7 ,Tz8 ,Tz9 ,Tz10 ,Tz11 ,Tz12 ,Tz13 ,Tz14 ,Tz15 ,Tz16 from AccGrp where Agno = @Agno and PnlRef = @PnlRef";
                        queryParams.AddParam("Agno", DbType.Int32, AccessGrpNo);
                        queryParams.AddParam("PnlRef", DbType.Int32, PnlRef);
                    }

                    DataSet ds = ClientData.SqlQuery(query, queryParams);
                    if (MiscUtils.GotTable(ds))
                    {
                        dt = ds.Tables[0];
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Returns usage figures chosen by type: 1 for a panel, 2 for a time schedule, 3 for an
        /// access group. param is the id of that object. It does not check apiReady and has no
        /// try/catch. A param of zero or less, or any other type, returns null.
        /// </summary>
        public DataTable GetUsage(int type, int param)
        {
            DataTable dt = null;

            QueryParamList queryParam = new QueryParamList();
            // OperatorID is added first because both the type 1 query and the type 3 result set
            // limit counts to the operator's partitions.
            queryParam.AddParam("OperatorID", DbType.Guid, ClientData.CurrentOperator.OperatorId);
            if (param > 0)
            {
                if (type == 1)
                {
                    queryParam.AddParam("PanelID", DbType.Int32, param);
                    StringBuilder sb = new StringBuilder();
                    // Returns one row with three counts for the panel. Total Badges counts
                    // distinct badge and facility pairs that are enabled and within their
                    // activation window. Total Access Groups counts the panel's AccGrp rows. Total
                    // Ag Blocks counts the nonzero time-zone slots.
                    sb.AppendLine(@"select
                                      (select count(*) from
                                      (select distinct P.Badge, P.Facility
                                      from ca_vw_PanelDownload P
                                      inner
                                      join Badge on Badge.Badge = P.Badge and Badge.Facility = P.Facility
                                      WHERE  P.Enabled = 1 AND Badge.Enabled = 1 AND P.PnlNo = @PanelID
                                      and(((P.ActvDate IS NULL) AND(P.ExprDate IS NULL)) OR
                                      ((P.ExprDate IS NULL) AND((CASE WHEN UseHostTz = 1 THEN P.ActvDate ELSE DATEADD(MINUTE, P.UTCOffset, P.ActvDate) END) <= (CASE WHEN UseHostTz = 1 THEN GetUTCDate() ELSE(CASE WHEN DATEADD(MINUTE, UTCBias  -1, GetUTCDate()) > dStart AND DATEADD(MINUTE, UTCBias  -1, GetUTCDate()) < sStart THEN DateAdd(MINUTE, dBias  -1, DATEADD(MINUTE, UTCBias  -1, GetUTCDate())) ELSE DATEADD(MINUTE, UTCBias* -1, GetUTCDate()) END) END))) OR
                                     ((P.ActvDate IS NULL) AND((CASE WHEN UseHostTz = 1 THEN P.ExprDate ELSE DATEADD(MINUTE, P.UTCOffset, P.ExprDate) END) >= (CASE WHEN UseHostTz = 1 THEN GetUTCDate() ELSE(CASE WHEN DATEADD(MINUTE, UTCBias  -1, GetUTCDate()) > dStart AND DATEADD(MINUTE, UTCBias  -1, GetUTCDate()) < sStart THEN DateAdd(MINUTE, dBias  -1, DATEADD(MINUTE, UTCBias  -1, GetUTCDate())) ELSE DATEADD(MINUTE, UTCBias* -1, GetUTCDate()) END)END))) OR
                                     (((CASE WHEN UseHostTz = 1 THEN P.ActvDate ELSE DATEADD(MINUTE, P.UTCOffset, P.ActvDate) END) <= (CASE WHEN UseHostTz = 1 THEN GetUTCDate() ELSE(CASE WHEN DATEADD(MINUTE, UTCBias  -1, GetUTCDate()) > dStart AND DATEADD(MINUTE, UTCBias  -1, GetUTCDate())< sStart THEN DateAdd(MINUTE, dBias  -1, DATEADD(MINUTE, UTCBias  -1, GetUTCDate())) ELSE DATEADD(MINUTE, UTCBias* -1, GetUTCDate()) END)END)) AND
                                     ((CASE WHEN UseHostTz = 1 THEN P.ExprDate ELSE DATEADD(MINUTE, P.UTCOffset, P.ExprDate) END) >= (CASE WHEN UseHostTz = 1 THEN GetUTCDate() ELSE(CASE WHEN DATEADD(MINUTE, UTCBias  -1, GetUTCDate()) > dStart AND DATEADD(MINUTE, UTCBias  -1, GetUTCDate()) < sStart THEN DateAdd(MINUTE, dBias  -1, DATEADD(MINUTE, UTCBias  -1, GetUTCDate())) ELSE DATEADD(MINUTE, UTCBias* -1, GetUTCDate()) END)END))))
                                      AND Badge.PersonID in (
                                      SELECT devicepartitions.caObjectID FROM OperatorPartitions inner join devicepartitions on devicepartitions.PartitionId = OperatorPartitions.Partitionid where OperatorPartitions.OperatorID = @OperatorID)
                                      ) badge_count
                                      ) 'Total Badges',
                                      (select Count(*) from Accgrp
                                      Inner Join MAccGrp on MAccGrp.AgrpNo = AccGrp.Agno
                                      WHERE PnlRef = @PanelID
                                      AND MAccGrp.caObjectID in (
                                      SELECT devicepartitions.caObjectID FROM OperatorPartitions inner join devicepartitions on devicepartitions.PartitionId = OperatorPartitions.Partitionid where OperatorPartitions.OperatorID = @OperatorID)
                                      ) 'Total Access Groups',
                                      ISNULL((select sum
                                      (
                                      case when Tz1 != 0 then 1 else 0 end
                                      + case when Tz2 != 0 then 1 else 0 end
                                      + case when Tz3 != 0 then 1 else 0 end
                                      + case when Tz4 != 0 then 1 else 0 end
                                      + case when Tz5 != 0 then 1 else 0 end
                                      + case when Tz6 != 0 then 1 else 0 end
                                      + case when Tz7 != 0 then 1 else 0 end
                                      + case when Tz8 != 0 then 1 else 0 end
                                      + case when Tz9 != 0 then 1 else 0 end
                                      + case when Tz10 != 0 then 1 else 0 end
                                      + case when Tz11 != 0 then 1 else 0 end
                                      + case when Tz12 != 0 then 1 else 0 end
                                      + case when Tz13 != 0 then 1 else 0 end
                                      + case when Tz14 != 0 then 1 else 0 end
                                      + case when Tz15 != 0 then 1 else 0 end
                                      + case when Tz16 != 0 then 1 else 0 end
                                      ) as total_0s
                                      from AccGrp
                                      Inner Join MAccGrp on MAccGrp.AgrpNo = AccGrp.Agno
                                      Where PnlRef = @PanelID AND MAccGrp.caObjectID in (
                                      SELECT devicepartitions.caObjectID FROM OperatorPartitions inner join devicepartitions on devicepartitions.PartitionId = OperatorPartitions.Partitionid where OperatorPartitions.OperatorID = @OperatorID)
                                      ),0) 'Total Ag Blocks'");
                    DataSet ds = ClientData.SqlQuery(sb.ToString(), queryParam);

                    if (MiscUtils.GotTable(ds)) dt = ds.Tables[0];

                }
                if (type == 2)
                {
                    // The schedule branch hands param straight to ScheduleUsages with false as its
                    // second argument. The OperatorID parameter built above is not passed.
                    dt = ClientData.ScheduleUsages(param, false);
                }
                if (type == 3)
                {
                    // AccessGroupID is added after OperatorID, so the result set receives both
                    // parameters.
                    queryParam.AddParam("AccessGroupID", DbType.Int32, param);
                    DataSet ds = ClientData.GetResultSet("APIaccessGroupUsagesByAccessGroupID", queryParam);

                    if (MiscUtils.GotTable(ds)) dt = ds.Tables[0];
                }
            }

            return dt;
        }



        /// <summary>
        /// Return list of lockdown areas.
        /// </summary>
        /// <returns>List of lockdown area</returns>
        public DataTable GetLockdownAreas()
        {
            DataTable dt = null;

            try
            {
                if (apiReady)
                {
                    // Lockdown areas come from the ApiLockdownareagrid result set. Only the first
                    // table is returned, and it stays null when there is none.
                    DataSet ds = ClientData.GetResultSet("ApiLockdownareagrid");

                    if (MiscUtils.GotTable(ds)) dt = ds.Tables[0];
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dt;
        }
    }
}
