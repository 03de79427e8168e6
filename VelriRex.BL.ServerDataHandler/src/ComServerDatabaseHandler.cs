/*
 * Gives typed C# methods for the named queries, commands and stored procedures of the
 * communication-server database. Most methods build a QueryParamList of named, typed parameters
 * and pass it to an inherited helper: GetComDBQuery or GetComSPResultSet for reads, and
 * ComDBExecCommand, ComDBExecStoredProc or ComDBExecStoredProcInOut for writes. The
 * UpdateLocalCom* methods that take a CommunicationMetadata unpack the DataSet held in NewData.
 * They map its row columns to parameters through MiscUtils null-to-default converters, issue
 * update commands that carry an IsDelete flag, and log and swallow any exception. The wireless and
 * commun methods queue, read, mark and delete pending command rows keyed by packet number, lock
 * number or cluster. InsertCommun and InsertCallbackWireless also serialize optional metadata to
 * XML for storage. No instance state is kept; the static logger is the only shared field.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Linq;
using System.Xml.Serialization;
using VelriRex.KnownObjects;
using CardAccess.Settings;
using Telratix.Common;
using VelriRex.Logging;

namespace VelriRex.BL.ServerDataHandler
{
    public class ComServerDatabaseHandler : BaseDatabaseHandler
    {
        /// <summary>
        /// Static logger shared by every instance. Each catch block below tests it for null before
        /// writing, so if the lookup yields null, errors are swallowed without a second exception
        /// being raised inside the handler.
        /// </summary>
        static VelriRex.Logging.ILog Log = VelriRex.Logging.Logger.GetLogger<ComServerDatabaseHandler>();

        /// <summary>
        /// Empty constructor: connection handling lives in the inherited helpers, so an instance
        /// holds nothing of its own and can be created per call or reused.
        /// </summary>
        public ComServerDatabaseHandler()
        {
        }

        /// <summary>
        /// Reads the panel data for one panel number through the "panel" query key. The parameter
        /// names added here are the names the named query receives, so they must stay in step with
        /// that query's definition.
        /// </summary>
        public DataSet GetPanel(Int32 pPnlNo)
        {
            QueryParamList lQueryParamList = new QueryParamList();

            lQueryParamList.AddParam("PnlNo", DbType.Int32, pPnlNo);
            return GetComDBQuery("panel", lQueryParamList);
        }
        /// <summary>
        /// Same shape as GetPanel but keyed by area number and sent to a separate query key, so it
        /// returns whatever panels that query associates with the area.
        /// </summary>
        public DataSet GetPanelByAreano(Int32 pAreaNo)
        {
            QueryParamList lQueryParamList = new QueryParamList();

            lQueryParamList.AddParam("AreaNo", DbType.Int32, pAreaNo);
            return GetComDBQuery("getpanelbyareano", lQueryParamList);
        }

        /// <summary>
        /// Device lookups such as this one, and those for links, inputs and relays, take the panel
        /// reference PnlRef plus a device number, while panel and counter lookups take PnlNo.
        /// Callers must pass the key the query names; the two kinds of panel identifier are not
        /// interchangeable here.
        /// </summary>
        public DataSet GetReader(Int32 pPnlRef, Int32 pRdrNo)
        {
            QueryParamList lQueryParamList = new QueryParamList();

            lQueryParamList.AddParam("PnlRef", DbType.Int32, pPnlRef);
            lQueryParamList.AddParam("RdrNo", DbType.Int32, pRdrNo);
            return GetComDBQuery("reader", lQueryParamList);
        }

        /// <summary>
        /// Sends the same PnlRef/ProgNo pair as GetLink below; the two methods differ only in the
        /// query key they run.
        /// </summary>
        public DataSet GetMActiveLinks(Int32 pPnlRef, Int32 pProgNo)
        {
            QueryParamList lQueryParamList = new QueryParamList();

            lQueryParamList.AddParam("PnlRef", DbType.Int32, pPnlRef);
            lQueryParamList.AddParam("ProgNo", DbType.Int32, pProgNo);
            return GetComDBQuery("mactivelinks", lQueryParamList);
        }
        public DataSet GetLink(Int32 pPnlRef, Int32 pProgNo)
        {
            QueryParamList lQueryParamList = new QueryParamList();

            lQueryParamList.AddParam("PnlRef", DbType.Int32, pPnlRef);
            lQueryParamList.AddParam("ProgNo", DbType.Int32, pProgNo);
            return GetComDBQuery("link", lQueryParamList);
        }

        /// <summary>
        /// Returns the whole DataSet from the APBAreas query for one area number; no column is
        /// picked out here, so the caller reads the name from the returned tables itself.
        /// </summary>
        public DataSet GetAPBAreaName(Int32 pAreaNo)
        {
            QueryParamList lQueryParamList = new QueryParamList();

            lQueryParamList.AddParam("AreaNo", DbType.Int32, pAreaNo);
            return GetComDBQuery("APBAreas", lQueryParamList);
        }

        /// <summary>
        /// Counters are keyed by panel number and category number together; both parameters go to
        /// the query.
        /// </summary>
        public DataSet GetCategoryCounters(Int32 pPnlNo, Int32 pCatNo)
        {
            QueryParamList lQueryParamList = new QueryParamList();

            lQueryParamList.AddParam("PnlNo", DbType.Int32, pPnlNo);
            lQueryParamList.AddParam("CatNo", DbType.Int32, pCatNo);

            return GetComDBQuery("categorycounters", lQueryParamList);
        }

        /// <summary>
        /// Input lookup keyed by panel reference and input number, mirroring GetReader and
        /// GetRelay.
        /// </summary>
        public DataSet GetInput(Int32 pPnlRef, Int32 pInpNo)
        {
            QueryParamList lQueryParamList = new QueryParamList();

            lQueryParamList.AddParam("PnlRef", DbType.Int32, pPnlRef);
            lQueryParamList.AddParam("InpNo", DbType.Int32, pInpNo);

            return GetComDBQuery("input", lQueryParamList);
        }

        /// <summary>
        /// Get Relay details from Host
        /// </summary>
        /// <param name="pPnlRef"></param>
        /// <param name="pRelNo"></param>
        /// <returns></returns>
        public DataSet GetRelay(Int32 pPnlRef, Int32 pRelNo)
        {
            // GetRelayPriority below reuses this lookup and reads the Priority column of its first
            // row, so the query's result shape matters to that method as well.
            QueryParamList lQueryParamList = new QueryParamList();

            lQueryParamList.AddParam("PnlRef", DbType.Int32, pPnlRef);
            lQueryParamList.AddParam("RelNo", DbType.Int32, pRelNo);

            return GetComDBQuery("relay", lQueryParamList);
        }

        /// <summary>
        /// Add a new Event log to the dbase
        /// </summary>
        /// <param name="hostEventProps"></param>
        /// <returns></returns>
        public string AddNewEvent(ref QueryParamList hostEventProps)
        {
            // The list is passed by ref straight through to ComDBExecStoredProcInOut, so anything
            // that method writes into the list, or any list it assigns in its place, reaches the
            // caller's variable.
            return ComDBExecStoredProcInOut("ca_sp_ASTA_AddEvent", ref hostEventProps);
        }

        /// <summary>
        /// Runs a named stored procedure through GetComSPResultSet instead of a query key. The C#
        /// argument pOperation travels as the parameter "Oper" and pDoAll as a Boolean "DoAll", so
        /// the database names differ from the C# names.
        /// </summary>
        public DataSet GetLinkNextComm(Int32 pPanel, Int32 pId, Boolean pDoAll, Int32 pOperation)
        {
            QueryParamList lQueryParamList = new QueryParamList();

            lQueryParamList.AddParam("Panel", DbType.Int32, pPanel);
            lQueryParamList.AddParam("Id", DbType.Int32, pId);
            lQueryParamList.AddParam("DoAll", DbType.Boolean, pDoAll);
            lQueryParamList.AddParam("Oper", DbType.Int32, pOperation);
            return GetComSPResultSet("ca_sp_LinkNextComm", lQueryParamList);
        }

        /// <summary>
        /// Per-panel form of the abort lookup; GetAbortAnyComm below runs a separate query key with
        /// no parameters at all.
        /// </summary>
        public DataSet GetAbortComm(Int32 pPanel)
        {
            QueryParamList lQueryParamList = new QueryParamList();

            lQueryParamList.AddParam("Panel", DbType.Int32, pPanel);
            return GetComDBQuery("GetAbortCommByPanel", lQueryParamList);
        }

        public DataSet GetAbortAnyComm()
        {
            // Passes null as the parameter list, whereas the DeleteExpired* methods and
            // ResetAllCommuneCmdStatus pass an empty QueryParamList for the same situation; both
            // forms reach the base helper.
            return GetComDBQuery("GetAbortAnyComm", null);
        }

        /// <summary>
        /// Stored-procedure variant keyed by panel only, unlike GetLinkNextComm, which also sends
        /// Id, DoAll and Oper.
        /// </summary>
        public DataSet GetLinkNextPanelComm(Int32 pPanel)
        {
            QueryParamList lQueryParamList = new QueryParamList();

            lQueryParamList.AddParam("Panel", DbType.Int32, pPanel);
            return GetComSPResultSet("ca_sp_LinkNextPanelComm", lQueryParamList);
        }

        /// <summary>
        /// Returns the checkbadgecount result as a DataSet; no count is extracted here, so callers
        /// read it from the tables.
        /// </summary>
        public DataSet CheckBadgeCount(Int32 pPnlNo)
        {
            QueryParamList lQueryParamList = new QueryParamList();

            lQueryParamList.AddParam("PnlNo", DbType.Int32, pPnlNo);
            return GetComDBQuery("checkbadgecount", lQueryParamList);
        }
        /// <summary>
        /// Runs deletebadgeupdates for one panel and discards the string that ComDBExecCommand
        /// returns, so the caller gets no indication of the outcome.
        /// </summary>
        public void DeleteBadgeUpdates(Int32 pPnlNo)
        {
            QueryParamList lQueryParamList = new QueryParamList();

            lQueryParamList.AddParam("PnlNo", DbType.Int32, pPnlNo);

            ComDBExecCommand("deletebadgeupdates", lQueryParamList);
        }
        /// <summary>
        /// A badge is identified by facility plus badge number, with the badge sent as Int64 so
        /// values above the Int32 range pass unchanged. Any result that MiscUtils.GotData rejects
        /// becomes null, so callers test for null rather than for empty tables.
        /// </summary>
        public DataSet GetBadge(int pFacility, long pBadge)
        {
            QueryParamList lQueryParamList = new QueryParamList();

            lQueryParamList.AddParam("Facility", DbType.Int32, pFacility);
            lQueryParamList.AddParam("Badge", DbType.Int64, pBadge);

            DataSet result = GetComDBQuery("getbadge", lQueryParamList);
            return MiscUtils.GotData(result) ? result : null;
        }

        /// <summary>
        /// Same null-for-no-data rule as GetBadge, but the badge is found by its Pivi string
        /// instead of facility and number.
        /// </summary>
        public DataSet GetPiviBadge(string pPiviBadge)
        {
            QueryParamList lQueryParamList = new QueryParamList();

            lQueryParamList.AddParam("Pivi", DbType.String, pPiviBadge);

            DataSet result = GetComDBQuery("getpivibadge", lQueryParamList);
            return MiscUtils.GotData(result) ? result : null;
        }
        /// <summary>
        /// Picks one of two command keys according to isDisabled and returns that command's string
        /// result. Only Facility and Badge are sent; the chosen key alone carries the
        /// enable-or-disable intent.
        /// </summary>
        public string EnabledDisableBadge(int pFacility, long pBadge, bool isDisabled, ref string error)
        {
            QueryParamList lQueryParamList = new QueryParamList();

            lQueryParamList.AddParam("Facility", DbType.Int32, pFacility);
            lQueryParamList.AddParam("Badge", DbType.Int64, pBadge);

            if (isDisabled)
                return ComDBExecCommand("EnableComBadge", lQueryParamList);
            else
                return ComDBExecCommand("DisableComBadge", lQueryParamList);
        }

        /// <summary>
        /// Reads the commun rows for one panel number.
        /// </summary>
        public DataSet GetCommunData(Int32 pPnlNo)
        {
            QueryParamList lQueryParamList = new QueryParamList();

            lQueryParamList.AddParam("PnlNo", DbType.Int32, pPnlNo);
            return GetComDBQuery("getcommundata", lQueryParamList);
        }

        /// <summary>
        /// InsertIntoCommun, InsertNextIntoCommun and InsertIntoLog forward the caller's list
        /// unchanged to their command keys and discard the result, so the caller must supply every
        /// parameter those commands read.
        /// </summary>
        public void InsertIntoCommun(ref QueryParamList hostEventProps)
        {
            ComDBExecCommand("insertintocommun", hostEventProps);
        }

        public void InsertNextIntoCommun(ref QueryParamList hostEventProps)
        {
            ComDBExecCommand("insertnextintocommun", hostEventProps);
        }

        public void InsertIntoLog(ref QueryParamList hostEventProps)
        {
            ComDBExecCommand("InsertIntoLog", hostEventProps);
        }

        /// <summary>
        /// Although this deletes, it runs through GetComDBQuery and returns a DataSet, so whatever
        /// rows the query selects come back to the caller. The empty list means no filter is passed
        /// from here.
        /// </summary>
        public DataSet DeleteExpiredCommunCommand()
        {
            QueryParamList lQueryParamList = new QueryParamList();
            return GetComDBQuery("DeleteExpiredCommunCommand", lQueryParamList);
        }

        /// <summary>
        /// Wireless counterpart of DeleteExpiredCommunCommand, with the same DataSet-returning form
        /// and no parameters.
        /// </summary>
        public DataSet DeleteExpiredWirelessCommunCommand()
        {
            QueryParamList lQueryParamList = new QueryParamList();
            return GetComDBQuery("DeleteExpiredWirelessCommunCommand", lQueryParamList);
        }


        /// <summary>
        /// Passes the caller's list to "insertwirelesscommand", the same key InsertCallbackWireless
        /// uses after building its own list. A caller here must supply the same parameter set:
        /// PnlNo, Operation, Val1 to Val5, IsDelete, TimStamp, When, Cluster, MetadataType and
        /// Metadata.
        /// </summary>
        public string InsertIntoWireless(QueryParamList hostEventProps)
        {
            return ComDBExecCommand("insertwirelesscommand", hostEventProps);
        }
        /// <summary>
        /// Commun-side insert; the caller's list goes to "insertwirelesscommun" unchanged and the
        /// command's string result is returned.
        /// </summary>
        public string InsertIntoWirelessCommun(QueryParamList hostEventProps)
        {
            return ComDBExecCommand("insertwirelesscommun", hostEventProps);
        }
        public void ClearWLCommunStatus(int cluster)
        {
            ComDBExecCommand("clearcommunstatus", null);
        }
        /// <summary>
        /// UpdateWLCommunStatus and SetWLCommunStatus send only PktNum and differ only by command
        /// key. UpdateCommunByCond uses the update form.
        /// </summary>
        public string UpdateWLCommunStatus(int pktnum)
        {
            QueryParamList lQueryParamList = new QueryParamList();

            lQueryParamList.AddParam("PktNum", DbType.Int32, pktnum);
            return ComDBExecCommand("updatecommunstatus", lQueryParamList);
        }
        public string SetWLCommunStatus(int pktnum)
        {
            QueryParamList lQueryParamList = new QueryParamList();

            lQueryParamList.AddParam("PktNum", DbType.Int32, pktnum);
            return ComDBExecCommand("setcommunstatus", lQueryParamList);
        }
        /// <summary>
        /// An empty list means no packet, lock or cluster is passed, so the command receives no
        /// filter from this side.
        /// </summary>
        public string ResetAllCommuneCmdStatus()
        {
            QueryParamList lQueryParamList = new QueryParamList();
            return ComDBExecCommand("ResetAllCommuneCmdStatus", lQueryParamList);
        }
        /// <summary>
        /// The named arguments map onto ComDBExecStoredProc's ref parameter. Because the list is a
        /// local, any change the helper makes to it is dropped; only the returned string reaches
        /// the caller.
        /// </summary>
        public string InsertDownloadRequest(int panel, int code)
        {
            QueryParamList lQueryParamList = new QueryParamList();

            lQueryParamList.AddParam("PnlNo", DbType.Int32, panel);
            lQueryParamList.AddParam("code", DbType.Int32, code);
            return ComDBExecStoredProc(storedProcName: "ca_sp_WirelessInsertDownload",
                                       spParams: ref lQueryParamList);
        }

        /// <summary>
        /// Get next from by Operation from CommuneCmd table
        /// </summary>
        /// <param name="cluster"></param>
        /// <param name="multi"></param>
        /// <returns></returns>
        public DataSet GetNextWireless(int cluster, bool multi)
        {
            // Wraps the read and the follow-up delete together, so a failure in either one ends in
            // the catch below.
            try
            {
                QueryParamList lQueryParamList = new QueryParamList();

                lQueryParamList.AddParam("Cluster", DbType.Int32, cluster);

                DataSet ds = GetComDBQuery("getwireless", lQueryParamList);
                // In single mode the first row read is removed from the queue straight away, which
                // makes the call a read-and-take. In multi mode rows stay in place and the caller
                // removes them later, for example through DeleteWirelessById.
                if (!multi)
                {
                    // Guards against a null DataSet from the helper; the code then assumes at
                    // least one table exists when ds is non-null.
                    if (ds != null)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            QueryParamList delParamlist = new QueryParamList();
                            // The (int) unboxing requires PktNum to come back as a 32-bit integer.
                            // A null or any other column type throws and ends up in the catch,
                            // returning null.
                            delParamlist.AddParam("PktNum", DbType.Int32, (int)ds.Tables[0].Rows[0]["PktNum"]);

                            // Only the first row's packet is deleted, even if the query returned
                            // several rows. For example, rows with PktNum 7 and 9 lead to deleting
                            // packet 7 only, while both rows are still returned to the caller.
                            ComDBExecCommand("deletewirelessById", delParamlist);
                        }
                    }
                }
                // The returned DataSet still holds the deleted row in memory, so the caller
                // processes it after it has left the database queue.
                return ds;
            }
            catch
            {
                // Any exception yields null. That includes a failure in the delete after a
                // successful read, in which case the read rows are not returned.
                return null;
            }
        }

        /// <summary>
        /// Get Next by Operation Id from CommuneCmd table 
        /// </summary>
        /// <param name="pParam"></param>
        public DataSet GetWirelessByOperation(QueryParamList pParam)
        {
            // The caller builds the parameter list; its names must match what
            // "getwirelessbyoperation" reads, since nothing is added or checked here.
            return GetComDBQuery("getwirelessbyoperation", pParam);
        }


        /// <summary>
        /// Same pass-through form as GetWirelessByOperation, but aimed at a query key that also
        /// filters on a value.
        /// </summary>
        public DataSet GetWirelessByOperationAndVal(QueryParamList pParam)
        {
            return GetComDBQuery("getwirelessbyoperationandval", pParam);
        }


        /// <summary>
        /// Pass-through to the packet-number query; the caller supplies the PktNum parameter in
        /// pParam.
        /// </summary>
        public DataSet GetWirelessByPktNum(QueryParamList pParam)
        {

            return GetComDBQuery("getwirelessbyPktNum", pParam);
        }
        /// <summary>
        /// Gets all commands up to the current hour.
        /// </summary>
        /// <param name="cluster"></param>
        /// <returns></returns>
        public DataSet GetWirelessCommunByOperation(int cluster, string pWhere)
        {
            // Unlike the other GetWirelessCommunBy* methods, this one turns any exception into a
            // null return, so callers must handle null as well as empty results.
            try
            {
                // this fxn return all commands ready to execute form commune table.

                QueryParamList lQueryParamList = new QueryParamList();

                lQueryParamList.AddParam("Cluster", DbType.Int32, cluster);
                // The caller's pWhere text is sent unchanged as a String parameter named "Where"
                // next to the cluster number.
                lQueryParamList.AddParam("Where", DbType.String, pWhere);

                return GetComDBQuery("getwirelesscommunbyoperation", lQueryParamList);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// No try/catch here, so database errors propagate to the caller, unlike
        /// GetWirelessCommunByOperation.
        /// </summary>
        public DataSet GetWirelessCommunByPkt(int pktnum)
        {
            // this fxn return all commands ready to execute form commune table.

            QueryParamList lQueryParamList = new QueryParamList();
            lQueryParamList.AddParam("PktNum", DbType.Int32, pktnum);

            return GetComDBQuery("getwirelesscommunByPkt", lQueryParamList);
        }

        /// <summary>
        /// Identical to GetWirelessCommunByPkt apart from the query key, so the difference lies
        /// only in what the second query selects.
        /// </summary>
        public DataSet GetWirelessCommunByPkt2(int pktnum)
        {
            // this fxn return all commands ready to execute form commune table.

            QueryParamList lQueryParamList = new QueryParamList();
            lQueryParamList.AddParam("PktNum", DbType.Int32, pktnum);

            return GetComDBQuery("getwirelesscommunByPkt2", lQueryParamList);
        }
        /// <summary>
        /// Gets commands up to the current hour based on lock number.
        /// </summary>
        /// <param name="cluster"></param>
        /// <returns></returns>
        public DataSet GetWirelessCommunByLock(int pnlno, int cluster)
        {
            // this fxn return all commands ready to execute form commune table.

            QueryParamList lQueryParamList = new QueryParamList();

            lQueryParamList.AddParam("LockNo", DbType.Int32, pnlno); // sending lock no to get all commands verifying the lock with cluster number
            lQueryParamList.AddParam("Cluster", DbType.Int32, cluster);

            // LockNo and Cluster are sent together, so the result is restricted by both the lock
            // and the cluster.
            return GetComDBQuery("getwirelesscommunByLock", lQueryParamList);
        }


        /// <summary>
        /// Gets commands up to the current hour
        /// </summary>
        /// <param name="cluster"></param>
        /// <returns></returns>
        public DataSet GetWirelessCommunByCom(int cluster)
        {
            // this fxn return all commands ready to execute form commune table.

            QueryParamList lQueryParamList = new QueryParamList();

            // Filters on the cluster only, with no lock or packet restriction.
            lQueryParamList.AddParam("Cluster", DbType.Int32, cluster);

            return GetComDBQuery("getwirelesscommunByCom", lQueryParamList);
        }


        /// <summary>
        /// Deletes a queued wireless command by packet number and returns the command's string
        /// result, which callers can inspect, unlike DeleteBadgeUpdates.
        /// </summary>
        public string DeleteWirelessById(int pktnum)
        {
            QueryParamList lQueryParamList = new QueryParamList();

            lQueryParamList.AddParam("PktNum", DbType.Int32, pktnum);

            return ComDBExecCommand("DeleteWirelessById", lQueryParamList);
        }

        
        /// <summary>
        /// Lock-keyed delete on the wireless side. DeleteWLCommunByLock sends the same LockNo to
        /// the commun-side key, and each call touches only its own key.
        /// </summary>
        public string DeleteWirelessLock(int locknum)
        {
            QueryParamList lQueryParamList = new QueryParamList();

            lQueryParamList.AddParam("LockNo", DbType.Int32, locknum);
            return ComDBExecCommand("DeleteWirelessByLock", lQueryParamList);
        }

        /// <summary>
        /// The caller supplies the full parameter list, so whatever keys
        /// "DeleteWirelessBadgeEditByLock" expects must already be in pParamLst.
        /// </summary>
        public string DeleteWirelessBadgeEditByLock(QueryParamList pParamLst)
        {
            return ComDBExecCommand("DeleteWirelessBadgeEditByLock", pParamLst);
        }

        /// <summary>
        /// Commun-side delete by packet number. UpdateCommunByCond calls it after marking the
        /// status.
        /// </summary>
        public string DeleteWLCommunById(int pktnum)
        {
            QueryParamList lQueryParamList = new QueryParamList();

            lQueryParamList.AddParam("PktNum", DbType.Int32, pktnum);
            return ComDBExecCommand("DeleteWlcommunById", lQueryParamList);
        }

        public string DeleteWLCommunByLock(int locknum)
        {
            QueryParamList lQueryParamList = new QueryParamList();

            lQueryParamList.AddParam("LockNo", DbType.Int32, locknum);
            return ComDBExecCommand("DeleteWlcommunByLock", lQueryParamList);
        }

        /// <summary>
        /// Always updates the status first; the delete only runs when del is true. For packet 12
        /// with del true, "updatecommunstatus" runs and then "DeleteWlcommunById", and the delete's
        /// result replaces the status result. With del false only the status result is returned.
        /// </summary>
        public string UpdateCommunByCond(int pktnum, bool del)
        {
            string res = UpdateWLCommunStatus(pktnum);
            if (del)
                res = DeleteWLCommunById(pktnum);

            return res;
        }

        /// <summary>
        /// Reuses GetRelay and reads Priority from the first row. It returns 20 when the DataSet is
        /// null or has no rows. The (int) unboxing requires the column to come back as a 32-bit
        /// integer; a DBNull value there throws.
        /// </summary>
        public int GetRelayPriority(int pnlref, int relno)
        {
            DataSet ds = GetRelay(pnlref, relno);
            if (ds != null && ds.Tables[0].Rows.Count > 0)
                return (int)ds.Tables[0].Rows[0]["Priority"];

            return 20;
        }

        /// <summary>
        /// The caller's list goes to the stored procedure unchanged. The method returns 0 when
        /// MiscUtils.GotData rejects the result; otherwise it returns the "start" column of the
        /// first row, read through CheckIntNull.
        /// </summary>
        public int GetUTCExecTime(QueryParamList param)
        {
            int start = 0;

            DataSet ds = GetComSPResultSet("ca_sp_ZonedUtcExecTime", param);
            if (MiscUtils.GotData(ds))
            {
                DataRow row = ds.Tables[0].Rows[0];
                start = MiscUtils.CheckIntNull("start", row);
            }

            return start;
        }

        /// <summary>
        /// Chooses one of three write paths by comparing pMetadata.Extra, converted with
        /// NullableIntToInt, against metadata type codes. In the last path Extra is read again as a
        /// bit for HasPhoto, so the same field acts as both selector and flag. Any exception,
        /// including a bad cast of NewData or a missing table or column, is logged and swallowed.
        /// </summary>
        public void UpdateLocalComBadge(CommunicationMetadata pMetadata, bool pIsDelete)
        {
            try
            {
                // Tracked-badge path: only the enabled state is pushed, through
                // EnabledDisableBadge, using facility and badge from the first row.
                if (pMetadata.NewData != null && MiscUtils.NullableIntToInt(pMetadata.Extra) == (int)CommunicationMetadata.CommunicationMetadataTypes.BadgeUpdateTrackedType)
                {
                    DataSet ds = (DataSet)pMetadata.NewData;
                    if (MiscUtils.GotData(ds))
                    {
                        // This local only satisfies the ref parameter of EnabledDisableBadge; its
                        // value is not read afterwards.
                        string Error = string.Empty;
                        DataRow r = ds.Tables[0].Rows[0];
                        long pBadge = MiscUtils.NullableLongToLong(r["Badge"]);
                        int pFacility = MiscUtils.NullableIntToInt(r["Facility"]);
                        bool pIsDisabled = MiscUtils.NullableBitToBit(r["Enabled"]);
                        EnabledDisableBadge(pFacility, pBadge, pIsDisabled, ref Error);
                    }
                }
                else if (pMetadata.NewData != null && MiscUtils.NullableIntToInt(pMetadata.Extra) == (int)CommunicationMetadata.CommunicationMetadataTypes.BadgeUpdateType)
                {
                    // Photo path: only HasPhoto and PersonID are sent, both taken raw from the
                    // row, so a DBNull reaches the command as-is instead of passing through a
                    // MiscUtils converter.
                    DataSet ds = (DataSet)pMetadata.NewData;
                    if (MiscUtils.GotData(ds))
                    {
                        DataRow r = ds.Tables[0].Rows[0];
                        QueryParamList param = new QueryParamList();
                        param.AddParam("HasPhoto", DbType.Boolean, r["HasPhoto"]);
                        param.AddParam("PersonID", DbType.Guid, r["PersonID"]);

                        ComDBExecCommand("UpdatePhoto", param);
                    }
                }
                else if (pMetadata.NewData != null) //Have this check to avoid Photo Update b'cas we are directly updating to db
                {
                    // General badge path, reached for any other Extra value when NewData is set.
                    // It needs tables named "Badge" and "Person", each with at least one row;
                    // otherwise an exception is thrown and logged.
                    DataSet lBadgeData = (DataSet)pMetadata.NewData;

                    DataRow lDataRow = lBadgeData.Tables["Badge"].Rows[0];
                    DataTable lPersonData = lBadgeData.Tables["Person"];

                    // Extra is reused here as the has-photo bit. It is converted with
                    // NullableBitToBit rather than compared against the type codes above.
                    bool hasPhoto = MiscUtils.NullableBitToBit(pMetadata.Extra);

                    Int64 oldBadgeNo = 0;
                    int oldFacility = 0;
                    // Old badge and facility are only known when the row was edited, not newly
                    // added. For example, a badge changed from 1001 to 1002 gives OldBadge 1001
                    // and Badge 1002, while an Added row leaves OldBadge and OldFacility at 0.
                    if (lBadgeData.Tables["Badge"].Rows[0].RowState == DataRowState.Modified)
                    {
                        oldBadgeNo = MiscUtils.NullableLongToLong(lDataRow["Badge", DataRowVersion.Original]);
                        oldFacility = MiscUtils.NullableIntToInt(lDataRow["Facility", DataRowVersion.Original]);
                    }

                    QueryParamList Param = new QueryParamList();

                    Param.AddParam("OldBadge", DbType.Int64, oldBadgeNo);
                    Param.AddParam("OldFacility", DbType.Int32, oldFacility);

                    // Badge is read through CheckInt64Null by column name, whereas the old value
                    // above uses NullableLongToLong on the original version. Both yield a long for
                    // the Int64 parameter.
                    Param.AddParam("Badge", DbType.Int64, MiscUtils.CheckInt64Null("Badge", lDataRow));
                    Param.AddParam("Facility", DbType.Int32, MiscUtils.NullableIntToInt(lDataRow["Facility"]));
                    // Guid.Parse fails on an empty or malformed string, as when PersonID is
                    // DBNull. The exception lands in the catch, and no UpdateBadge command is
                    // sent.
                    Param.AddParam("PersonID", DbType.Guid, Guid.Parse(lDataRow["PersonID"].ToString()));
                    Param.AddParam("Enabled", DbType.Boolean, MiscUtils.NullableBitToBit(lDataRow["Enabled"]));
                    Param.AddParam("Pivi", DbType.String, lDataRow["Pivi"].ToString());
                    Param.AddParam("LastName", DbType.String, lPersonData.Rows[0]["LastName"].ToString());
                    Param.AddParam("FrstName", DbType.String, lPersonData.Rows[0]["FrstName"].ToString());
                    Param.AddParam("APBSet", DbType.Int32, MiscUtils.NullableIntToInt(lDataRow["APBSet"]));
                    Param.AddParam("UseCount", DbType.Int32, MiscUtils.NullableIntToInt(lDataRow["UseCount"]));
                    Param.AddParam("APBArea", DbType.Int32, MiscUtils.NullableIntToInt(lDataRow["APBArea"]));
                    // Both dates are passed as raw column values, so a DBNull date reaches the
                    // command unchanged.
                    Param.AddParam("ActvDate", DbType.DateTime, lDataRow["ActvDate"]);
                    Param.AddParam("ExprDate", DbType.DateTime, lDataRow["ExprDate"]);
                    Param.AddParam("Shunt", DbType.Boolean, MiscUtils.NullableBitToBit(lDataRow["Shunt"]));
                    Param.AddParam("ShuntID", DbType.Int32, MiscUtils.NullableIntToInt(lDataRow["ShuntID"]));
                    Param.AddParam("Track", DbType.Boolean, MiscUtils.NullableBitToBit(lDataRow["Track"]));
                    Param.AddParam("HasPhoto", DbType.Boolean, hasPhoto);
                    Param.AddParam("BadgeType", DbType.Int32, MiscUtils.NullableIntToInt(lDataRow["BadgeType"]));
                    Param.AddParam("caObjectID", DbType.Guid, Guid.Parse(lDataRow["caObjectID"].ToString()));
                    // The same "UpdateBadge" command serves inserts, edits and deletes; IsDelete
                    // tells it which one is meant.
                    Param.AddParam("IsDelete", DbType.Boolean, pIsDelete);

                    ComDBExecCommand("UpdateBadge", Param);
                }
            }
            catch (Exception ex)
            {
                // "Old()" in the message separates this overload's log entries from those of the
                // four-argument overload below.
                if (Log != null)
                    Log.ErrorFormat("UpdateLocalComBadge Old() Error: {0}", ex);
            }
        }

        /// <summary>
        /// Extended form of UpdateLocalComBadge. It accepts three tracked-type codes for the enable
        /// path and adds a track/untrack path. On delete it builds the UpdateBadge parameters from
        /// the pFacility and pBadge arguments instead of from NewData. NewData must still be
        /// non-null for the delete path to run, even though its contents are not read there.
        /// </summary>
        public void UpdateLocalComBadge(CommunicationMetadata pMetadata, bool pIsDelete, int pFacility, long pBadge)
        {
            try
            {
                // Tracked, UHF and tracked-Pivi updates all take the same enable/disable route,
                // using facility and badge from the first row of NewData.
                if (pMetadata.NewData != null && ((MiscUtils.NullableIntToInt(pMetadata.Extra) == (int)CommunicationMetadata.CommunicationMetadataTypes.BadgeUpdateTrackedType) ||
                    (MiscUtils.NullableIntToInt(pMetadata.Extra) == (int)CommunicationMetadata.CommunicationMetadataTypes.UHF_BadgeUpdate) ||
                    (MiscUtils.NullableIntToInt(pMetadata.Extra) == (int)CommunicationMetadata.CommunicationMetadataTypes.BadgeUpdateTrackedTypePivi)))
                {
                    DataSet ds = (DataSet)pMetadata.NewData;
                    if (MiscUtils.GotData(ds))
                    {
                        string Error = string.Empty;
                        DataRow r = ds.Tables[0].Rows[0];
                        long pNewBadge = MiscUtils.NullableLongToLong(r["Badge"]);
                        int pNewFacility = MiscUtils.NullableIntToInt(r["Facility"]);
                        bool pIsDisabled = MiscUtils.NullableBitToBit(r["Enabled"]);
                        EnabledDisableBadge(pNewFacility, pNewBadge, pIsDisabled, ref Error);
                    }
                }
                else if (pMetadata.NewData != null && MiscUtils.NullableIntToInt(pMetadata.Extra) == (int)CommunicationMetadata.CommunicationMetadataTypes.BadgeUpdateType)
                {
                    // Photo-only update, identical to the photo path in the two-argument overload.
                    DataSet ds = (DataSet)pMetadata.NewData;
                    if (MiscUtils.GotData(ds))
                    {
                        DataRow r = ds.Tables[0].Rows[0];
                        QueryParamList param = new QueryParamList();
                        param.AddParam("HasPhoto", DbType.Boolean, r["HasPhoto"]);
                        param.AddParam("PersonID", DbType.Guid, r["PersonID"]);

                        ComDBExecCommand("UpdatePhoto", param);
                    }
                }
                else if (pMetadata.NewData != null && (MiscUtils.NullableIntToInt(pMetadata.Extra) == (int)CommunicationMetadata.CommunicationMetadataTypes.BadgeUpdateTrackType ||
                    MiscUtils.NullableIntToInt(pMetadata.Extra) == (int)CommunicationMetadata.CommunicationMetadataTypes.BadgeUpdateUnTrackType))
                {
                    // Track and untrack share one command. Track, Facility and Badge come from the
                    // first row through the by-name CheckXNull helpers, so the new track state in
                    // the row decides the outcome.
                    DataSet ds = (DataSet)pMetadata.NewData;
                    if (MiscUtils.GotData(ds))
                    {
                        DataRow r = ds.Tables[0].Rows[0];
                        QueryParamList param = new QueryParamList();

                        param.AddParam("Track", DbType.Boolean, MiscUtils.CheckBooleanNull("Track", r));
                        param.AddParam("Facility", DbType.Int32, MiscUtils.CheckIntNull("Facility", r));
                        param.AddParam("Badge", DbType.Int64, MiscUtils.CheckInt64Null("Badge", r));
                        ComDBExecCommand("TrackUnTrackBadge", param);
                    }
                }
                else if (pMetadata.NewData != null) //Have this check to avoid Photo Update b'cas we are directly updating to db
                {
                    // These stay null on delete. The conditionals below never touch them when
                    // pIsDelete is true, so no row data is needed in that case.
                    DataRow lDataRow = null;
                    DataTable lPersonData = null;

                    Int64 oldBadgeNo = 0;
                    int oldFacility = 0;

                    // On delete, the badge and facility come from the method arguments, because
                    // the metadata row is not read.
                    long lNewBadgeNo = pBadge;
                    int lNewFacility = pFacility;
                    bool hasPhoto = false;

                    // Only an insert or edit unpacks NewData. It expects "Badge" and "Person"
                    // tables, as in the other overload.
                    if (!pIsDelete)
                    {
                        DataSet lBadgeData = (DataSet)pMetadata.NewData;

                        lDataRow = lBadgeData.Tables["Badge"].Rows[0];
                        lPersonData = lBadgeData.Tables["Person"];

                        hasPhoto = MiscUtils.NullableBitToBit(pMetadata.Extra);

                        // Edited rows expose their original badge and facility. Otherwise OldBadge
                        // and OldFacility go out as 0, on delete as well.
                        if (lBadgeData.Tables["Badge"].Rows[0].RowState == DataRowState.Modified)
                        {
                            oldBadgeNo = MiscUtils.NullableLongToLong(lDataRow["Badge", DataRowVersion.Original]);
                            oldFacility = MiscUtils.NullableIntToInt(lDataRow["Facility", DataRowVersion.Original]);
                        }

                        // For an insert or edit, the row's values replace the pFacility and pBadge
                        // defaults set above.
                        lNewBadgeNo = MiscUtils.CheckInt64Null("Badge", lDataRow);
                        lNewFacility = MiscUtils.NullableIntToInt(lDataRow["Facility"]);
                    }

                    QueryParamList Param = new QueryParamList();

                    Param.AddParam("OldBadge", DbType.Int64, oldBadgeNo);
                    Param.AddParam("OldFacility", DbType.Int32, oldFacility);

                    Param.AddParam("Badge", DbType.Int64, lNewBadgeNo);
                    Param.AddParam("Facility", DbType.Int32, lNewFacility);
                    // On delete, each field gets a fixed filler: Guid.Empty for ids, false for
                    // flags, empty strings for text, -1 for APBSet, UseCount, APBArea and ShuntID,
                    // and 0 for BadgeType. Only Badge, Facility and IsDelete carry real values
                    // then.
                    Param.AddParam("PersonID", DbType.Guid, (pIsDelete) ? Guid.Empty : Guid.Parse(lDataRow["PersonID"].ToString()));
                    Param.AddParam("Enabled", DbType.Boolean, (pIsDelete) ? false : MiscUtils.NullableBitToBit(lDataRow["Enabled"]));
                    Param.AddParam("Pivi", DbType.String, (pIsDelete) ? string.Empty : lDataRow["Pivi"].ToString());
                    Param.AddParam("LastName", DbType.String, (pIsDelete) ? string.Empty : lPersonData.Rows[0]["LastName"].ToString());
                    Param.AddParam("FrstName", DbType.String, (pIsDelete) ? string.Empty : lPersonData.Rows[0]["FrstName"].ToString());
                    Param.AddParam("APBSet", DbType.Int32, (pIsDelete) ? -1 : MiscUtils.NullableIntToInt(lDataRow["APBSet"]));
                    Param.AddParam("UseCount", DbType.Int32, (pIsDelete) ? -1 : MiscUtils.NullableIntToInt(lDataRow["UseCount"]));
                    Param.AddParam("APBArea", DbType.Int32, (pIsDelete) ? -1 : MiscUtils.NullableIntToInt(lDataRow["APBArea"]));
                    // Delete fills both dates with local DateTime.Now, while InsertCommun and
                    // InsertCallbackWireless stamp their rows with DateTime.UtcNow.
                    Param.AddParam("ActvDate", DbType.DateTime, (pIsDelete) ? DateTime.Now : lDataRow["ActvDate"]);
                    Param.AddParam("ExprDate", DbType.DateTime, (pIsDelete) ? DateTime.Now : lDataRow["ExprDate"]);
                    Param.AddParam("Shunt", DbType.Boolean, (pIsDelete) ? false : MiscUtils.NullableBitToBit(lDataRow["Shunt"]));
                    Param.AddParam("ShuntID", DbType.Int32, (pIsDelete) ? -1 : MiscUtils.NullableIntToInt(lDataRow["ShuntID"]));
                    Param.AddParam("Track", DbType.Boolean, (pIsDelete) ? false : MiscUtils.NullableBitToBit(lDataRow["Track"]));
                    // Stays false on delete, because Extra is only read as the photo bit on the
                    // insert/edit branch.
                    Param.AddParam("HasPhoto", DbType.Boolean, hasPhoto);
                    Param.AddParam("BadgeType", DbType.Int32, (pIsDelete) ? 0 : MiscUtils.NullableIntToInt(lDataRow["BadgeType"]));
                    Param.AddParam("caObjectID", DbType.Guid, (pIsDelete) ? Guid.Empty : Guid.Parse(lDataRow["caObjectID"].ToString()));
                    Param.AddParam("IsDelete", DbType.Boolean, pIsDelete);

                    ComDBExecCommand("UpdateBadge", Param);

                }
            }
            catch (Exception ex)
            {
                // Errors from any branch are logged with the exception and swallowed, so callers
                // cannot tell from the void return that the update failed.
                if (Log != null)
                    Log.ErrorFormat("UpdateLocalComBadge() Error: {0}", ex);
            }
        }

        /// <summary>
        /// Maps the first row of the "Panel" table onto one UpdatePanel command. A missing table or
        /// row, a bad cast of NewData or an unparsable caObjectId throws, and the exception is
        /// logged and swallowed.
        /// </summary>
        public void UpdateLocalComPanel(CommunicationMetadata pMetadata, bool pIsDelete)
        {
            try
            {
                if (pMetadata.NewData != null)
                {
                    DataSet lPanelData = (DataSet)pMetadata.NewData;

                    DataRow row = lPanelData.Tables["Panel"].Rows[0];
                    QueryParamList Param = new QueryParamList();

                    Param.AddParam("PnlNo", DbType.Int32, MiscUtils.NullableIntToInt(row["PnlNo"]));
                    Param.AddParam("Description", DbType.String, row["Description"].ToString());
                    Param.AddParam("CommPrior", DbType.Int32, MiscUtils.NullableIntToInt(row["CommPrior"]));
                    Param.AddParam("DwnLoadPrior", DbType.Int32, MiscUtils.NullableIntToInt(row["DwnLoadPrior"]));
                    Param.AddParam("ModemPrior", DbType.Int32, MiscUtils.NullableIntToInt(row["ModemPrior"]));
                    Param.AddParam("RespOffOnLine", DbType.Boolean, MiscUtils.NullableBitToBit(row["RespOffOnLine"]));
                    Param.AddParam("RespDownloads", DbType.Boolean, MiscUtils.NullableBitToBit(row["RespDownloads"]));

                    // The power-priority parameters are filled from different columns by panel
                    // type. PanelType 150 sends LowBatPrior and RespLowBattery under the names
                    // PwrPrior and RespACPowerFail, while PanelType 100 or less sends PwrPrior and
                    // RespACPowerFail. The command always receives the same two parameter names.
                    if (MiscUtils.NullableIntToInt(row["PanelType"]) > 100)
                    {
                        Param.AddParam("PwrPrior", DbType.Int32, MiscUtils.NullableIntToInt(row["LowBatPrior"]));
                        Param.AddParam("RespACPowerFail", DbType.Boolean, MiscUtils.NullableBitToBit(row["RespLowBattery"]));
                    }
                    else
                    {
                        Param.AddParam("PwrPrior", DbType.Int32, MiscUtils.NullableIntToInt(row["PwrPrior"]));
                        Param.AddParam("RespACPowerFail", DbType.Boolean, MiscUtils.NullableBitToBit(row["RespACPowerFail"]));
                    }

                    Param.AddParam("RespModemActivity", DbType.Boolean, MiscUtils.NullableBitToBit(row["RespModemActivity"]));

                    Param.AddParam("ComPort", DbType.Int32, MiscUtils.NullableIntToInt(row["ComPort"]));
                    Param.AddParam("enabled", DbType.Boolean, MiscUtils.NullableBitToBit(row["enabled"]));
                    // The column here is spelled "caObjectId". DataRow name lookup falls back to a
                    // case-insensitive match, so it resolves to the same column that the other
                    // methods read as "caObjectID".
                    Param.AddParam("caObjectID", DbType.Guid, Guid.Parse(row["caObjectId"].ToString()));
                    Param.AddParam("ZoneId", DbType.Int32, MiscUtils.NullableIntToInt(row["ZoneId"]));
                    Param.AddParam("PanelType", DbType.Int32, MiscUtils.NullableIntToInt(row["PanelType"]));

                    // Inserts, edits and deletes all go through "UpdatePanel"; IsDelete
                    // distinguishes them.
                    Param.AddParam("IsDelete", DbType.Boolean, pIsDelete);

                    ComDBExecCommand("UpdatePanel", Param);

                }
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("UpdateLocalComPanel() Error: {0}", ex);
            }
        }

        /// <summary>
        /// Unlike the other updaters, this one checks the NewData type and checks that each table
        /// exists and has rows. A non-DataSet NewData is skipped silently instead of throwing. The
        /// "Reader" and "ReaderPriority" tables each add their own group of parameters to a single
        /// list.
        /// </summary>
        public void UpdateLocalComReader(CommunicationMetadata pMetadata, bool pIsDelete)
        {
            try
            {
                if (pMetadata.NewData != null)
                {
                    if (pMetadata.NewData is DataSet)
                    {
                        DataSet ds = (DataSet)pMetadata.NewData;

                        if (ds != null)
                        {
                            // One parameter list collects both tables. If neither table is
                            // present, or both are empty, UpdateReader still runs with only
                            // IsDelete set.
                            QueryParamList param = new QueryParamList();

                            if (ds.Tables.Contains("Reader"))
                            {
                                if (ds.Tables["Reader"].Rows.Count > 0)
                                {
                                    DataRow row = ds.Tables["Reader"].Rows[0];

                                    param.AddParam("PnlRef", DbType.Int32, MiscUtils.NullableIntToInt(row["PnlRef"]));
                                    param.AddParam("RdrNo", DbType.Int32, MiscUtils.NullableIntToInt(row["RdrNo"]));
                                    // The reader's Description parameter comes from the
                                    // "ReaderName" column and is not truncated, unlike the input,
                                    // link, relay and APB-area descriptions.
                                    param.AddParam("Description", DbType.String, row["ReaderName"].ToString());
                                    param.AddParam("APBEntry", DbType.Int32, MiscUtils.NullableIntToInt(row["APBEntry"]));
                                    param.AddParam("APBExit", DbType.Int32, MiscUtils.NullableIntToInt(row["APBExit"]));
                                    param.AddParam("APBType", DbType.Int32, MiscUtils.NullableIntToInt(row["APBType"]));
                                    param.AddParam("ExtShunt", DbType.Boolean, MiscUtils.NullableBitToBit(row["ExtShunt"]));
                                    param.AddParam("RespForcedDoor", DbType.Boolean, MiscUtils.NullableBitToBit(row["RespForcedDoor"]));
                                    param.AddParam("RespOTL", DbType.Boolean, MiscUtils.NullableBitToBit(row["RespOTL"]));
                                    param.AddParam("RespDuress", DbType.Boolean, MiscUtils.NullableBitToBit(row["RespDuress"]));
                                    param.AddParam("RespTrackedBadge", DbType.Boolean, MiscUtils.NullableBitToBit(row["RespTrackedBadge"]));
                                    param.AddParam("RespVoidBadge", DbType.Boolean, MiscUtils.NullableBitToBit(row["RespVoidBadge"]));
                                    param.AddParam("RespAPBViolate", DbType.Boolean, MiscUtils.NullableBitToBit(row["RespAPBViolate"]));
                                    param.AddParam("RespOtherDenied", DbType.Boolean, MiscUtils.NullableBitToBit(row["RespOtherDenied"]));
                                    param.AddParam("RespBypass", DbType.Boolean, MiscUtils.NullableBitToBit(row["RespBypass"]));
                                    param.AddParam("RespFreeAccess", DbType.Boolean, MiscUtils.NullableBitToBit(row["RespFreeAccess"]));
                                    param.AddParam("RespManualDoorCtrl", DbType.Boolean, MiscUtils.NullableBitToBit(row["RespManualDoorCtrl"]));
                                    param.AddParam("RespCommonCode", DbType.Boolean, MiscUtils.NullableBitToBit(row["RespCommonCode"]));
                                    param.AddParam("RespValidAccess", DbType.Boolean, MiscUtils.NullableBitToBit(row["RespValidAccess"]));
                                    param.AddParam("AckBypass", DbType.Boolean, MiscUtils.NullableBitToBit(row["AckBypass"]));
                                    param.AddParam("AckFreeAccess", DbType.Boolean, MiscUtils.NullableBitToBit(row["AckFreeAccess"]));
                                    param.AddParam("AckManualDoorCtrl", DbType.Boolean, MiscUtils.NullableBitToBit(row["AckManualDoorCtrl"]));
                                    param.AddParam("AckCommonCode", DbType.Boolean, MiscUtils.NullableBitToBit(row["AckCommonCode"]));
                                    param.AddParam("AckValidAccess", DbType.Boolean, MiscUtils.NullableBitToBit(row["AckValidAccess"]));
                                    param.AddParam("BadgeUseRegister", DbType.Boolean, MiscUtils.NullableBitToBit(row["BadgeUseRegister"]));
                                    // A blank or whitespace DvrServerId becomes Guid.Empty. Any
                                    // other text must parse as a Guid, or the exception ends the
                                    // update in the catch below.
                                    param.AddParam("DvrServerId", DbType.Guid, (string.IsNullOrWhiteSpace(row["DvrServerId"].ToString()) ? Guid.Empty : Guid.Parse(row["DvrServerId"].ToString())));
                                    param.AddParam("VideoPriorityFrom", DbType.Int32, MiscUtils.NullableIntToInt(row["VideoPriorityFrom"]));
                                    param.AddParam("VideoPriorityTo", DbType.Int32, MiscUtils.NullableIntToInt(row["VideoPriorityTo"]));
                                    param.AddParam("Type", DbType.Int32, MiscUtils.NullableIntToInt(row["Type"]));
                                    param.AddParam("caObjectID", DbType.Guid, Guid.Parse(row["caObjectID"].ToString()));
                                }
                            }

                            // Priority columns are appended to the same list, so a reader row and
                            // its priority row reach the database in one UpdateReader command.
                            if (ds.Tables.Contains("ReaderPriority"))
                            {
                                if (ds.Tables["ReaderPriority"].Rows.Count > 0)
                                {
                                    DataRow row = ds.Tables["ReaderPriority"].Rows[0];

                                    param.AddParam("FDPrior", DbType.Int32, MiscUtils.NullableIntToInt(row["FDPrior"]));
                                    param.AddParam("OTLPrior", DbType.Int32, MiscUtils.NullableIntToInt(row["OTLPrior"]));
                                    param.AddParam("DuPrior", DbType.Int32, MiscUtils.NullableIntToInt(row["DuPrior"]));
                                    param.AddParam("TrkPrior", DbType.Int32, MiscUtils.NullableIntToInt(row["TrkPrior"]));
                                    param.AddParam("VPrior", DbType.Int32, MiscUtils.NullableIntToInt(row["VPrior"]));
                                    param.AddParam("APBPrior", DbType.Int32, MiscUtils.NullableIntToInt(row["APBPrior"]));
                                    param.AddParam("OTHPrior", DbType.Int32, MiscUtils.NullableIntToInt(row["OTHPrior"]));
                                    param.AddParam("ManPrior", DbType.Int32, MiscUtils.NullableIntToInt(row["ManPrior"]));
                                    param.AddParam("BypPrior", DbType.Int32, MiscUtils.NullableIntToInt(row["BypPrior"]));
                                    param.AddParam("FreePrior", DbType.Int32, MiscUtils.NullableIntToInt(row["FreePrior"]));
                                    param.AddParam("PINPrior", DbType.Int32, MiscUtils.NullableIntToInt(row["PINPrior"]));
                                    param.AddParam("ValidPrior", DbType.Int32, MiscUtils.NullableIntToInt(row["ValidPrior"]));

                                }
                            }

                            // IsDelete is always added last, whichever tables supplied data.
                            param.AddParam("IsDelete", DbType.Boolean, pIsDelete);

                            ComDBExecCommand("UpdateReader", param);

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("UpdateLocalComReader() Error: {0}", ex);
            }
        }

        /// <summary>
        /// Maps the first "Input" row onto UpdateInput. A missing table or row, or an unparsable
        /// caObjectID, throws and is logged.
        /// </summary>
        public void UpdateLocalComInput(CommunicationMetadata pMetadata, bool pIsDelete)
        {
            try
            {
                if (pMetadata.NewData != null)
                {
                    DataSet ds = (DataSet)pMetadata.NewData;

                    DataRow row = ds.Tables["Input"].Rows[0];
                    QueryParamList Param = new QueryParamList();

                    Param.AddParam("PnlRef", DbType.Int32, MiscUtils.NullableIntToInt(row["PnlRef"]));
                    Param.AddParam("InpNo", DbType.Int32, MiscUtils.NullableIntToInt(row["InpNo"]));
                    // Description is cut to at most 40 characters: a 55-character InputName sends
                    // its first 40, and a 12-character one is sent whole. Math.Min keeps Substring
                    // from running past the end of a short string.
                    Param.AddParam("Description", DbType.String, row["InputName"].ToString().Substring(0, Math.Min(row["InputName"].ToString().Length, 40)));
                    Param.AddParam("NoXact", DbType.Boolean, MiscUtils.NullableBitToBit(row["NoXact"]));
                    Param.AddParam("Priority", DbType.Int32, MiscUtils.NullableIntToInt(row["Priority"]));
                    Param.AddParam("RespReq", DbType.Boolean, MiscUtils.NullableBitToBit(row["RespReq"]));
                    // The same blank-to-Guid.Empty rule as for readers applies, but the parameter
                    // is spelled "DvrServerID" here.
                    Param.AddParam("DvrServerID", DbType.Guid, (string.IsNullOrWhiteSpace(row["DvrServerId"].ToString()) ? Guid.Empty : Guid.Parse(row["DvrServerId"].ToString())));
                    Param.AddParam("VideoEventType", DbType.Int32, MiscUtils.NullableIntToInt(row["VideoEventType"]));
                    Param.AddParam("EnableRecording", DbType.Boolean, MiscUtils.NullableBitToBit(row["EnableRecording"]));
                    Param.AddParam("caObjectID", DbType.Guid, Guid.Parse(row["caObjectID"].ToString()));
                    Param.AddParam("IsDelete", DbType.Boolean, pIsDelete);

                    ComDBExecCommand("UpdateInput", Param);

                }
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("UpdateLocalComInput() Error: {0}", ex);
            }
        }

        /// <summary>
        /// Maps the first "Link" row onto UpdateLink, including the linked panel and program
        /// (LnkPnl and LnkProg).
        /// </summary>
        public void UpdateLocalComLink(CommunicationMetadata pMetadata, bool pIsDelete)
        {
            try
            {
                if (pMetadata.NewData != null)
                {
                    DataSet ds = (DataSet)pMetadata.NewData;
                    DataRow row = ds.Tables["Link"].Rows[0];
                    QueryParamList Param = new QueryParamList();

                    Param.AddParam("PnlRef", DbType.Int32, MiscUtils.NullableIntToInt(row["PnlRef"]));
                    Param.AddParam("ProgNo", DbType.Int32, MiscUtils.NullableIntToInt(row["ProgNo"]));
                    // The 40-character cap is applied the same way as for inputs, but to the
                    // LinkName column.
                    Param.AddParam("Description", DbType.String, row["LinkName"].ToString().Substring(0, Math.Min(row["LinkName"].ToString().Length, 40)));
                    Param.AddParam("RptXact", DbType.Boolean, MiscUtils.NullableBitToBit(row["RptXact"]));
                    Param.AddParam("LnkPnl", DbType.Int32, MiscUtils.NullableIntToInt(row["LnkPnl"]));
                    Param.AddParam("LnkProg", DbType.Int32, MiscUtils.NullableIntToInt(row["LnkProg"]));
                    Param.AddParam("Priority", DbType.Int32, MiscUtils.NullableIntToInt(row["Priority"]));
                    Param.AddParam("RespReq", DbType.Boolean, MiscUtils.NullableBitToBit(row["RespReq"]));
                    Param.AddParam("caObjectID", DbType.Guid, Guid.Parse(row["caObjectID"].ToString()));
                    Param.AddParam("IsDelete", DbType.Boolean, pIsDelete);

                    ComDBExecCommand("UpdateLink", Param);

                }
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("UpdateLocalComLink() Error: {0}", ex);
            }
        }

        /// <summary>
        /// Maps the first "Relay" row onto UpdateRelay; its name is capped at 40 characters like
        /// those of inputs and links.
        /// </summary>
        public void UpdateLocalComRelay(CommunicationMetadata pMetadata, bool pIsDelete)
        {
            try
            {
                if (pMetadata.NewData != null)
                {
                    DataSet ds = (DataSet)pMetadata.NewData;
                    DataRow row = ds.Tables["Relay"].Rows[0];
                    QueryParamList Param = new QueryParamList();

                    Param.AddParam("PnlRef", DbType.Int32, MiscUtils.NullableIntToInt(row["PnlRef"]));
                    Param.AddParam("RelNo", DbType.Int32, MiscUtils.NullableIntToInt(row["RelNo"]));
                    // Math.Min keeps names shorter than 40 characters intact while cutting longer
                    // ones to 40.
                    Param.AddParam("Description", DbType.String, row["RelayName"].ToString().Substring(0, Math.Min(row["RelayName"].ToString().Length, 40)));
                    Param.AddParam("Priority", DbType.Int32, MiscUtils.NullableIntToInt(row["Priority"]));
                    Param.AddParam("RespReq", DbType.Boolean, MiscUtils.NullableBitToBit(row["RespReq"]));
                    Param.AddParam("XactRpt", DbType.Boolean, MiscUtils.NullableBitToBit(row["XactRpt"]));
                    Param.AddParam("caObjectID", DbType.Guid, Guid.Parse(row["caObjectID"].ToString()));
                    Param.AddParam("IsDelete", DbType.Boolean, pIsDelete);


                    ComDBExecCommand("UpdateRelay", Param);

                }
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("UpdateLocalComRelay() Error: {0}", ex);
            }
        }

        /// <summary>
        /// Unlike the other updaters, this walks every row of "CategoryCounters" and sends one
        /// command per row. An empty table sends nothing.
        /// </summary>
        public void UpdateLocalComCategoryCounters(CommunicationMetadata pMetadata, bool pIsDelete)
        {
            try
            {
                if (pMetadata.NewData != null)
                {
                    DataSet ds = (DataSet)pMetadata.NewData;

                    foreach (DataRow row in ds.Tables["CategoryCounters"].Rows)
                    {
                        QueryParamList Param = new QueryParamList();

                        Param.AddParam("PnlNo", DbType.Int32, MiscUtils.NullableIntToInt(row["PnlNo"]));
                        Param.AddParam("CatNo", DbType.Int32, MiscUtils.NullableIntToInt(row["CatNo"]));
                        Param.AddParam("Description", DbType.String, row["Description"].ToString());
                        Param.AddParam("Priority", DbType.Int32, MiscUtils.NullableIntToInt(row["Priority"]));
                        Param.AddParam("RespReq", DbType.Boolean, MiscUtils.NullableBitToBit(row["RespReq"]));
                        Param.AddParam("IsDelete", DbType.Boolean, pIsDelete);

                        ComDBExecCommand("UpdateCategoryCounters", Param);

                        // In delete mode only the first row's command is sent. Three rows marked
                        // for deletion therefore produce a single UpdateCategoryCounters call
                        // carrying the first row's PnlNo and CatNo.
                        if (pIsDelete) //Just execute once in delete mode
                            break;
                    }

                }
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("UpdateLocalComCategoryCounters() Error: {0}", ex);
            }
        }

        /// <summary>
        /// Needs both a "MActiveLinks" row and an "ActiveLinks" row. The two are merged into one
        /// UpdateActiveLinks command, with the M-prefixed names holding the first table's values.
        /// </summary>
        public void UpdateLocalComActiveLinks(CommunicationMetadata pMetadata, bool pIsDelete)
        {
            try
            {
                if (pMetadata.NewData != null)
                {
                    DataSet ds = (DataSet)pMetadata.NewData;

                    // Only the first row of each table is used; further active-link rows in the
                    // DataSet are ignored.
                    DataRow MRow = ds.Tables["MActiveLinks"].Rows[0];
                    DataRow row = ds.Tables["ActiveLinks"].Rows[0];
                    QueryParamList Param = new QueryParamList();

                    //Insert directly into DB
                    Param.AddParam("MPnlRef", DbType.Int32, MiscUtils.NullableIntToInt(MRow["PnlRef"]));
                    Param.AddParam("MProgNo", DbType.Int32, MiscUtils.NullableIntToInt(MRow["ProgNo"]));
                    Param.AddParam("MDescription", DbType.String, MRow["Description"].ToString());
                    Param.AddParam("MPriority", DbType.Int32, MiscUtils.NullableIntToInt(MRow["Priority"]));
                    Param.AddParam("MRespReq", DbType.Boolean, MiscUtils.NullableBitToBit(MRow["RespReq"]));
                    Param.AddParam("McaObjectID", DbType.Guid, Guid.Parse(MRow["caObjectID"].ToString()));

                    // The second group identifies the active-link entry (ALPId) and the device it
                    // points to, by panel, relay, input, reader and category numbers.
                    Param.AddParam("ALPId", DbType.Int32, MiscUtils.NullableIntToInt(row["ALPId"]));
                    Param.AddParam("PnlRef", DbType.Int32, MiscUtils.NullableIntToInt(row["PnlRef"]));
                    Param.AddParam("ProgNo", DbType.Int32, MiscUtils.NullableIntToInt(row["ProgNo"]));
                    Param.AddParam("PnlNo", DbType.Int32, MiscUtils.NullableIntToInt(row["PnlNo"]));
                    Param.AddParam("RelNo", DbType.Int32, MiscUtils.NullableIntToInt(row["RelNo"]));
                    Param.AddParam("InpNo", DbType.Int32, MiscUtils.NullableIntToInt(row["InpNo"]));
                    Param.AddParam("RdrNo", DbType.Int32, MiscUtils.NullableIntToInt(row["RdrNo"]));
                    Param.AddParam("CatNo", DbType.Int32, MiscUtils.NullableIntToInt(row["CatNo"]));
                    Param.AddParam("Control", DbType.Int32, MiscUtils.NullableIntToInt(row["Control"]));
                    Param.AddParam("Active", DbType.Boolean, MiscUtils.NullableBitToBit(row["Active"]));
                    Param.AddParam("CatReader", DbType.Int32, MiscUtils.NullableIntToInt(row["CatReader"]));
                    Param.AddParam("caObjectID", DbType.Guid, Guid.Parse(row["caObjectID"].ToString()));
                    Param.AddParam("IsDelete", DbType.Boolean, pIsDelete);

                    ComDBExecCommand("UpdateActiveLinks", Param);

                }
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("UpdateLocalComActiveLinks() Error: {0}", ex);
            }
        }

        /// <summary>
        /// Maps the first "APBAreas" row onto UpdateAPBAreas; its description is capped at 40
        /// characters.
        /// </summary>
        public void UpdateLocalComAPBAreas(CommunicationMetadata pMetadata, bool pIsDelete)
        {
            try
            {
                if (pMetadata.NewData != null)
                {
                    DataSet ds = (DataSet)pMetadata.NewData;

                    DataRow row = ds.Tables["APBAreas"].Rows[0];
                    QueryParamList Param = new QueryParamList();

                    Param.AddParam("AreaNo", DbType.Int32, MiscUtils.NullableIntToInt(row["AreaNo"]));
                    // Description is capped at 40 characters with the same Substring and Math.Min
                    // pattern used for inputs.
                    Param.AddParam("Description", DbType.String, row["Description"].ToString().Substring(0, Math.Min(row["Description"].ToString().Length, 40)));
                    Param.AddParam("ParentArea", DbType.Int32, MiscUtils.NullableIntToInt(row["ParentArea"]));
                    Param.AddParam("AlertOn", DbType.Boolean, MiscUtils.NullableBitToBit(row["AlertOn"]));
                    Param.AddParam("LinkVacant", DbType.Int32, MiscUtils.NullableIntToInt(row["LinkVacant"]));
                    Param.AddParam("LinkOccupied", DbType.Int32, MiscUtils.NullableIntToInt(row["LinkOccupied"]));
                    Param.AddParam("AreaCountUp", DbType.Int32, MiscUtils.NullableIntToInt(row["AreaCountUp"]));
                    Param.AddParam("LinkOnCountUp", DbType.Int32, MiscUtils.NullableIntToInt(row["LinkOnCountUp"]));
                    Param.AddParam("AreaCountDown", DbType.Int32, MiscUtils.NullableIntToInt(row["AreaCountDown"]));
                    Param.AddParam("LinkOnCountDown", DbType.Int32, MiscUtils.NullableIntToInt(row["LinkOnCountDown"]));
                    Param.AddParam("Active", DbType.Boolean, MiscUtils.NullableBitToBit(row["Active"]));
                    Param.AddParam("caObjectID", DbType.Guid, Guid.Parse(row["caObjectId"].ToString()));
                    Param.AddParam("IsDelete", DbType.Boolean, pIsDelete);


                    ComDBExecCommand("UpdateAPBAreas", Param);

                }
            }
            catch (Exception ex)
            {
                if (Log != null)
                    Log.ErrorFormat("UpdateLocalComAPBAreas() Error: {0}", ex);
            }
        }

        /// <summary>
        /// Sends one command per row of pDt, keyed by device type. Only Door and Input are handled;
        /// any other DeviceType, or a null table, sends nothing.
        /// </summary>
        public void UpdateLocalComDvrInfo(DataTable pDt, DeviceType pDeviceType)
        {
            try
            {
                if (pDt != null)
                {
                    switch (pDeviceType)
                    {
                        // Door rows send only PnlRef and RdrNo to "UpdateReaderDvrInfo"; no DVR
                        // fields from the row are passed.
                        case DeviceType.Door:
                            foreach (DataRow lDataRow in pDt.Rows)
                            {
                                QueryParamList Param = new QueryParamList();

                                Param.AddParam("PnlRef", DbType.Int32, MiscUtils.NullableIntToInt(lDataRow["PnlRef"]));
                                Param.AddParam("RdrNo", DbType.Int32, MiscUtils.NullableIntToInt(lDataRow["RdrNo"]));

                                ComDBExecCommand("UpdateReaderDvrInfo", Param);
                            }
                            break;
                        // Input rows send only PnlRef and InpNo to "UpdateInputDvrInfo".
                        case DeviceType.Input:
                            foreach (DataRow lDataRow in pDt.Rows)
                            {
                                QueryParamList Param = new QueryParamList();

                                Param.AddParam("PnlRef", DbType.Int32, MiscUtils.NullableIntToInt(lDataRow["PnlRef"]));
                                Param.AddParam("InpNo", DbType.Int32, MiscUtils.NullableIntToInt(lDataRow["InpNo"]));

                                ComDBExecCommand("UpdateInputDvrInfo", Param);
                            }
                            break;
                    }

                }
            }
            catch (Exception ex)
            {
                // An exception on any row stops the loop there. Rows already sent stay applied,
                // and the rest are skipped.
                if (Log != null)
                    Log.ErrorFormat("UpdateLocalComDvrInfo() Error: {0}", ex);
            }
        }

        /// <summary>
        /// Queues a commun row. Key1 to Key5 are generic integer slots whose meaning depends on
        /// pOperation. Key4 is Int64, so a badge-sized value fits, and Key5 defaults to 0 when
        /// omitted.
        /// </summary>
        public string InsertCommun(int pPnlNo, int pOperation, int pKey1, int pKey2, int pKey3, Int64 pKey4, bool pIsDelete, int pKey5 = 0, CommunicationMetadata communicationMetadata = null)
        {
            QueryParamList lQueryParamList = new QueryParamList();

            lQueryParamList.AddParam("PnlNo", DbType.Int32, pPnlNo);
            lQueryParamList.AddParam("Operation", DbType.Int32, pOperation);
            lQueryParamList.AddParam("Key1", DbType.Int32, pKey1);
            lQueryParamList.AddParam("Key2", DbType.Int32, pKey2);
            lQueryParamList.AddParam("Key3", DbType.Int32, pKey3);
            lQueryParamList.AddParam("Key4", DbType.Int64, pKey4);
            // The timestamp is taken in UTC at the moment of queuing.
            lQueryParamList.AddParam("TimStamp", DbType.DateTime, DateTime.UtcNow);
            lQueryParamList.AddParam("IsDelete", DbType.Boolean, pIsDelete);
            lQueryParamList.AddParam("Key5", DbType.Int32, pKey5);
            string metadataType = string.Empty;
            string metadata = string.Empty;

            // Without metadata, both MetadataType and Metadata go out as empty strings; the
            // parameters are always present, so the command receives them every time.
            if (communicationMetadata != null)
            {
                // The runtime type's full name is stored, which can be a subclass of
                // CommunicationMetadata rather than the declared type.
                metadataType = communicationMetadata.GetType().ToString();
                metadata = MetadataSerializer.Serialize(communicationMetadata);
            }

            lQueryParamList.AddParam("MetadataType", DbType.String, metadataType);
            // The serialized text is sent with DbType.Xml, so the serializer's output must be
            // well-formed XML for the database to accept it.
            lQueryParamList.AddParam("Metadata", DbType.Xml, metadata);

            return ComDBExecCommand("insertcommun", lQueryParamList);
        }

        /// <summary>
        /// Wireless counterpart of InsertCommun. The key slots are sent as Val1 to Val5, and the
        /// row carries a Cluster number plus the current UTC hour.
        /// </summary>
        public string InsertCallbackWireless(int pPnlNo, int pOperation, int pKey1, int pKey2, int pKey3, Int64 pKey4, int pKey5, bool IsDelete, int pCluster = 0, CommunicationMetadata communicationMetadata = null)
        {
            // A panel-modify callback whose first key is 0 is dropped before anything is built or
            // sent.
            if (pOperation == (int)CommunicationMetadata.CoreCallbackOperationTYpes.PanelModifyType &&
                pKey1 == 0)
            {
                // The empty string is what such a call returns to its caller.
                return string.Empty;
            }
            else
            {
                QueryParamList lQueryParamList = new QueryParamList();
                lQueryParamList.AddParam("PnlNo", DbType.Int32, pPnlNo);
                lQueryParamList.AddParam("Operation", DbType.Int32, pOperation);
                lQueryParamList.AddParam("Val1", DbType.Int32, pKey1);
                lQueryParamList.AddParam("Val2", DbType.Int32, pKey2);
                lQueryParamList.AddParam("Val3", DbType.Int32, pKey3);
                lQueryParamList.AddParam("Val4", DbType.Int64, pKey4);
                lQueryParamList.AddParam("Val5", DbType.Int32, pKey5);
                lQueryParamList.AddParam("IsDelete", DbType.Boolean, IsDelete);
                lQueryParamList.AddParam("TimStamp", DbType.DateTime, DateTime.UtcNow);
                // When holds only the UTC hour, 0 to 23. A call at 14:30 UTC sends 14.
                lQueryParamList.AddParam("When", DbType.Int32, DateTime.UtcNow.Hour);
                lQueryParamList.AddParam("Cluster", DbType.Int32, pCluster);

                string metadataType = string.Empty;
                string metadata = string.Empty;

                if (communicationMetadata != null)
                {
                    metadataType = communicationMetadata.GetType().ToString();
                    metadata = MetadataSerializer.Serialize(communicationMetadata);
                }

                lQueryParamList.AddParam("MetadataType", DbType.String, metadataType);
                lQueryParamList.AddParam("Metadata", DbType.Xml, metadata);

                // Uses the same command key as InsertIntoWireless, so both methods must produce
                // the same parameter set.
                return ComDBExecCommand("insertwirelesscommand", lQueryParamList);
            }
        }

 

        /// <summary>
        /// Supplies the application name that the base class asks for through this override.
        /// </summary>
        protected override string GetAppName
        {
            get
            {
                return "CardAccess.CBL";
            }
        }
        /// <summary>
        /// Shorthand for the five-argument form, with ParameterDirection.Input.
        /// </summary>
        protected static QueryParamObj GetParamsFromParams(string pSourceName, string pDestName, QueryParamList pSource, QueryParamList pDest)
        {
            return GetParamsFromParams(pSourceName, pDestName, pSource, pDest, ParameterDirection.Input);
        }
        /// <summary>
        /// Copies one parameter from pSource to pDest under a new name, keeping its DbType and
        /// value and applying pDirection. It returns the source parameter object, or null when
        /// pSource is null or has no entry for pSourceName; in that case pDest is left unchanged.
        /// </summary>
        protected static QueryParamObj GetParamsFromParams(string pSourceName, string pDestName, QueryParamList pSource, QueryParamList pDest, ParameterDirection pDirection)
        {
            QueryParamObj lQueryParamObj = null;
            if (pSource != null)
            {
                // The lookup goes through ItemIgnoreAtSign, so the source name is matched by that
                // method's rule rather than by plain indexing.
                lQueryParamObj = pSource.ItemIgnoreAtSign(pSourceName);
                if (lQueryParamObj != null)
                {
                    // pDest must be non-null whenever the source entry is found, because the copy
                    // is added to it directly.
                    pDest.AddParam(pDestName, lQueryParamObj.DBType, lQueryParamObj.ParamValue, pDirection);
                }
            }
            return lQueryParamObj;
        }

        /// <summary>
        /// Thin wrapper: the caller's list goes by ref into the stored-procedure helper. Any
        /// reassignment happens to the local parameter, so the caller's variable is not replaced.
        /// </summary>
        public string DoResetApb(QueryParamList pParamlist)
        {
            return ComDBExecStoredProc(storedProcName: "ca_sp_ResetApb",
                                         spParams: ref pParamlist);
        }

        /// <summary>
        /// Same wrapper shape as DoResetApb, for the ca_sp_UpdateInlist procedure.
        /// </summary>
        public string UpdateInlist(QueryParamList pParamlist)
        {
            return ComDBExecStoredProc(storedProcName: "ca_sp_UpdateInlist",
                                         spParams: ref pParamlist);
        }
       

        /// <summary>
        /// Unlike the metadata-driven UpdateLocalCom* methods, this one has no try/catch, so
        /// database errors reach the caller.
        /// </summary>
        public string UpdateLocalComPanelType( QueryParamList pParamlist)
        {
            return ComDBExecCommand("UpdatePanelType", pParamlist);
        }

        // Check APB Links
        public int CheckAPBLinks(int pAreaIn, int pAreaOut, ref string pErrString, ref int pLinkOccupied, ref int pLinkVacant, ref int pLinkCntUp, ref int pLinkCntDown)
        {
            // bits is the return value; it stays 0 unless every step below succeeds.
            int bits = 0, inListCount = 0, areaOutCount = 0;

            QueryParamList lQueryParamList = new QueryParamList();
            lQueryParamList.AddParam("AreaIn", DbType.Int32, pAreaIn);
            // The stored procedure only runs if the Inlist query returns data for the entry area
            // and then for the exit area. If either query comes back empty, the method returns 0
            // and leaves the caller's ref values as they were.
            DataSet ds = GetComDBQuery("Inlist", lQueryParamList);
            if (MiscUtils.GotData(ds))
            {
                lQueryParamList = new QueryParamList();
                lQueryParamList.AddParam("AreaIn", DbType.Int32, pAreaOut);
                // The exit area is sent under the same parameter name "AreaIn" because it reuses
                // the same Inlist query key.
                ds = GetComDBQuery("Inlist", lQueryParamList);
                if (MiscUtils.GotData(ds))
                {
                    lQueryParamList = new QueryParamList();

                    lQueryParamList.AddParam("CountIn", DbType.Int32, inListCount);
                    lQueryParamList.AddParam("CountOut", DbType.Int32, areaOutCount);
                    lQueryParamList.AddParam("AreaIn", DbType.Int32, pAreaIn);
                    lQueryParamList.AddParam("AreaOut", DbType.Int32, pAreaOut);

                    // The final check runs as a stored procedure via GetComSPResultSet, with both
                    // area numbers and the two count parameters.
                    ds = GetComSPResultSet("ca_sp_CheckAPBLinks", lQueryParamList);
                    if (MiscUtils.GotData(ds))
                    {
                        DataRow row = ds.Tables[0].Rows[0];

                        // Columns are read by name through CheckIntNull. The down-count column is
                        // named "LnkCntDown" in capitalized form, unlike the other link columns.
                        bits = MiscUtils.CheckIntNull("alertbits", row);
                        pLinkOccupied = MiscUtils.CheckIntNull("lnkOccupied", row);
                        pLinkVacant = MiscUtils.CheckIntNull("lnkVacant", row);
                        pLinkCntUp = MiscUtils.CheckIntNull("lnkCntUp", row);
                        pLinkCntDown = MiscUtils.CheckIntNull("LnkCntDown", row);
                    }
                }

            }

            // Returns the alert bits from the procedure, or 0 if any earlier step produced no
            // data.
            return bits;
        }
    }

}
