/*
 * Static wrappers that forward queries, existence checks, new-record templates and writes to the
 * shared _mbl object, adding CompanyNumber and, in most overloads, the current operator's id and
 * admin flag. Each method calls EnsureConnectionSetup(false, false), directly or through the
 * GetData overload it delegates to, and throws MBLConnectionException when that returns false; the
 * DeviceInPartition overloads do this only after a cache miss. Any exception from the _mbl call is
 * caught, bConnectionSetup is cleared, and the method returns its default value (null, 0 or
 * false). Where the method takes an error string, the exception message is copied into it.
 * Successful SetData calls pass the server's list of changed tables to
 * SendTableChangedCodedMessage, and DeviceInPartition keeps server answers in two caches so
 * repeated checks skip the server.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using VelriRex.KnownObjects;

namespace VelriRex.BL.ClientDataHandler
{
    public partial class ClientData
    {

        #region Class methods and service routines

        /// <summary>
        /// Returns the delayed-lookup result for queryName, scoped by CompanyNumber and the current
        /// operator's id, with pCustomPartitioning passed straight through. A failed connection
        /// check throws, but a failed server call returns null instead, so callers must handle
        /// both.
        /// </summary>
        public static DataSet GetDelayedLookupResultSet(string queryName, bool pCustomPartitioning, QueryParamList paramList)
        {
            if (!(EnsureConnectionSetup(false, false)))
                throw new MBLConnectionException(ConnectionToServerMessage);

            DataSet ds = null;
            try
            {
                ds = _mbl.GetDelayedLookupResultSet(queryName, CompanyNumber, currentOperator.OperatorId, pCustomPartitioning, paramList);
            }
            catch (Exception)
            {

                // Any exception clears bConnectionSetup and the exception itself is discarded, so
                // the caller sees only a null DataSet and no reason for the failure.
                bConnectionSetup = false;
                return ds;
            }
            return ds;
        }

        /// <summary>
        /// Fetches a named static list as a single DataTable; unlike most wrappers here it sends no
        /// company or operator context, only pListName.
        /// </summary>
        public static DataTable GetStaticListResultSet(string pListName)
        {
            if (!(EnsureConnectionSetup(false, false)))
                throw new MBLConnectionException(ConnectionToServerMessage);

            DataTable dataTable = null;
            try
            {
                dataTable = _mbl.GetStaticListResultSet(pListName);
            }
            catch (Exception)
            {

                // Failure clears bConnectionSetup and returns null; there is no error string to
                // report through.
                bConnectionSetup = false;
                return dataTable;
            }
            return dataTable;
        }

        /// <summary>
        /// Runs a live-event query for the company. pErrString goes by ref to the server call,
        /// which may set it; if the call throws, the exception message overwrites it, so a null
        /// result with non-null pErrString marks a failure.
        /// </summary>
        public static DataSet GetLiveEventResultSet(string queryName, QueryParamList paramList, ref string pErrString)
        {
            if (!(EnsureConnectionSetup(false, false)))
                throw new MBLConnectionException(ConnectionToServerMessage);

            DataSet ds = null;
            try
            {
                ds = _mbl.GetLiveEventResultSet(queryName, paramList, CompanyNumber, ref pErrString);
            }
            catch (Exception ex)
            {

                bConnectionSetup = false;
                pErrString = ex.Message;
                return ds;
            }
            return ds;
        }

        //overload using old signature
        public static DataSet GetLiveEventResultSet(string queryName, QueryParamList paramList)
        {
            // Keeps the two-argument form for callers without an error string: the server's error
            // text is collected into a local and dropped, so failure shows only as a null return.
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            string err = null; DataSet ds = null;
            try
            {
                ds= _mbl.GetLiveEventResultSet(queryName, paramList, CompanyNumber, ref err);
            }
            catch (Exception)
            {
                // No early return is needed because ds is still null after a failed call, and the
                // single return below covers both paths.
                bConnectionSetup = false;
            }

            return ds;
        }

        //Overload to specify an alternate live event database
        public static DataSet GetAlternateLiveEventResultSet(string server, string database, string queryName, QueryParamList paramList, BadgeFilterClass filter)
        {
            // Queries the live-event database named by server and database rather than the default
            // one, passing filter through. The error text goes to a local and is dropped, so only
            // a null result signals failure.
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            string err=null;DataSet ds = null;

            try
            {
                ds = _mbl.GetAlternateLiveEventResultSet(server, database, queryName, paramList, CompanyNumber, ref err, filter);
            }
            catch (Exception) { bConnectionSetup = false; }
            return ds;
        }


        /// <summary>
        /// Sends queryName to the same live-event server call as GetLiveEventResultSet, so what
        /// comes back depends wholly on queryName and paramLst; errors come back through pErrString
        /// in the same way.
        /// </summary>
        public static DataSet GetEventClassNameById(string queryName, QueryParamList paramLst, ref string pErrString)
        {
            if (!(EnsureConnectionSetup(false, false)))
                throw new MBLConnectionException(ConnectionToServerMessage);

            DataSet ds = null;
            try
            {
                ds = _mbl.GetLiveEventResultSet(queryName, paramLst, CompanyNumber, ref pErrString);
            }
            catch (Exception ex)
            {
                bConnectionSetup = false;
                pErrString = ex.Message;
                return ds;
            }

            // Return the data read       
            return ds;
        }

        /// <summary>
        /// Gets a count for the company and current operator, passing the operator's IsAdmin flag
        /// along. On failure it returns 0, which looks the same as a real zero unless the caller
        /// checks pErrString.
        /// </summary>
        public static int GetNonPendingCount(ref string pErrString)
        {
            if (!(EnsureConnectionSetup(false, false)))
                throw new MBLConnectionException(ConnectionToServerMessage);

            int ic = 0;
            try
            {
                // If currentOperator is null, this dereference throws inside the try and is
                // handled like a server failure: bConnectionSetup is cleared and pErrString holds
                // the null-reference message.
                ic = _mbl.GetNonPendingCount(CompanyNumber, currentOperator.OperatorId, currentOperator.IsAdmin,
                                              ref pErrString);
            }
            catch (Exception ex)
            {

                bConnectionSetup = false;
                pErrString = ex.Message;
                return ic;
            }

            // Return the data read       
            return ic;
        }

        /// <summary>
        /// Same shape as GetNonPendingCount, but the server call gets only the company and operator
        /// id, with no admin flag.
        /// </summary>
        public static int GetNonPendingCount2(ref string pErrString)
        {
            if (!(EnsureConnectionSetup(false, false)))
                throw new MBLConnectionException(ConnectionToServerMessage);

            int ic = 0;
            try
            {
                ic = _mbl.GetNonPendingCount2(CompanyNumber, currentOperator.OperatorId, ref pErrString);
            }
            catch (Exception ex)
            {

                bConnectionSetup = false;
                pErrString = ex.Message;
                return ic;
            }

            // Return the data read       
            return ic;
        }

        /// <summary>
        /// Returns 0 on any failure, with the reason in pErrString. For example, a dropped
        /// connection during the call yields 0 plus the exception message rather than an exception.
        /// </summary>
        public static int GetPendingCount(ref string pErrString)
        {
            if (!(EnsureConnectionSetup(false, false)))
                throw new MBLConnectionException(ConnectionToServerMessage);

            int ic = 0;
            try
            {
                ic = _mbl.GetPendingCount(CompanyNumber,
                    currentOperator.OperatorId, currentOperator.IsAdmin, ref pErrString);
            }
            catch (Exception ex)
            {

                bConnectionSetup = false;
                pErrString = ex.Message;
                return ic;
            }

            // Return the data read       
            return ic;
        }

        /// <summary>
        /// Takes the operator id and admin flag from the caller instead of currentOperator, so this
        /// overload never touches currentOperator and works when none is set.
        /// </summary>
        public static DataSet TopPendingEvents(Guid pOperatorId, bool isGlobalAdmin, int count, ref string pErrString)
        {
            if (!(EnsureConnectionSetup(false, false)))
                throw new MBLConnectionException(ConnectionToServerMessage);

            DataSet ds = null;
            try
            {
                ds = _mbl.TopPendingEvents(count, CompanyNumber, pOperatorId, isGlobalAdmin, ref pErrString);
            }
            catch (Exception ex) { bConnectionSetup = false; pErrString = ex.Message; }
            return ds;

        }
        /// <summary>
        /// Adds pCat and pStatus to the caller-supplied operator form; they reach the server
        /// between count and CompanyNumber, following the server method's parameter order.
        /// </summary>
        public static DataSet TopPendingEvents(Guid pOperatorId, bool isGlobalAdmin, int count, int pCat, int pStatus, ref string pErrString)
        {
            if (!(EnsureConnectionSetup(false, false)))
                throw new MBLConnectionException(ConnectionToServerMessage);

            DataSet ds = null;
            try
            {
                ds = _mbl.TopPendingEvents(count, pCat, pStatus, CompanyNumber, pOperatorId, isGlobalAdmin, ref pErrString);
            }
            catch (Exception ex) { bConnectionSetup = false; pErrString = ex.Message; }
            return ds;

        }
        /// <summary>
        /// Current-operator form: TopPendingEvents(10, ref err) becomes _mbl.TopPendingEvents(10,
        /// CompanyNumber, currentOperator.OperatorId, currentOperator.IsAdmin, ref err).
        /// </summary>
        public static DataSet TopPendingEvents(int count, ref string pErrString)
        {
            if (!(EnsureConnectionSetup(false, false)))
                throw new MBLConnectionException(ConnectionToServerMessage);

            DataSet ds = null;
            try
            {
                ds = _mbl.TopPendingEvents(count, CompanyNumber, currentOperator.OperatorId, currentOperator.IsAdmin, ref pErrString);
            }
            catch (Exception ex) { bConnectionSetup = false; pErrString = ex.Message; }
            return ds;
        }

        /// <summary>
        /// Same argument pattern as the current-operator TopPendingEvents, but calls the server's
        /// MappingPendingEvents query instead.
        /// </summary>
        public static DataSet MappingPendingEvents(int count, ref string pErrString)
        {
            if (!(EnsureConnectionSetup(false, false)))
                throw new MBLConnectionException(ConnectionToServerMessage);

            DataSet ds = null;
            try
            {
                ds = _mbl.MappingPendingEvents(count, CompanyNumber, currentOperator.OperatorId, currentOperator.IsAdmin, ref pErrString);
            }
            catch (Exception ex) { bConnectionSetup = false; pErrString = ex.Message; }
            return ds;

        }
        /// <summary>
        /// The admin flag is always sent as true here, whatever operator pOperatorId names.
        /// pAckOper defaults to Guid.Empty (new Guid()) and byAcknowledge to false, and both go
        /// through unchanged.
        /// </summary>
        public static DataSet TopEvents(int count, Guid pOperatorId, ref string pErrString, Guid pAckOper = new Guid(), bool byAcknowledge = false)
        {
            if (!(EnsureConnectionSetup(false, false)))
                throw new MBLConnectionException(ConnectionToServerMessage);

            DataSet ds = null;
            try
            {
                ds = _mbl.TopEvents(count, CompanyNumber, pOperatorId, true, ref pErrString, pAckOper, byAcknowledge);
            }
            catch (Exception ex) { bConnectionSetup = false; pErrString = ex.Message; }
            return ds;
        }
        /// <summary>
        /// Current-operator form of TopEvents, which sends the operator's real IsAdmin flag rather
        /// than the constant true used by the overload above. TopEvents(5, ref err) sends
        /// Guid.Empty and false for the two optional arguments.
        /// </summary>
        public static DataSet TopEvents(int count, ref string pErrString, Guid pAckOper = new Guid(), bool byAcknowledge = false)
        {
            if (!(EnsureConnectionSetup(false, false)))
                throw new MBLConnectionException(ConnectionToServerMessage);

            DataSet ds = null;
            try
            {
                ds = _mbl.TopEvents(count, CompanyNumber, currentOperator.OperatorId, currentOperator.IsAdmin,
                ref pErrString, pAckOper, byAcknowledge);
            }
            catch (Exception ex) { bConnectionSetup = false; pErrString = ex.Message; }
            return ds;
        }
        /// <summary>
        /// Live-events query for a caller-chosen operator and admin flag; it never reads
        /// currentOperator.
        /// </summary>
        public static DataSet LiveEventsData(Guid pOperatorId, bool isGlobalAdmin, ref string pErrString)
        {
            if (!(EnsureConnectionSetup(false, false)))
                throw new MBLConnectionException(ConnectionToServerMessage);

            DataSet ds = null;
            try
            {
                ds = _mbl.LiveEventsData(CompanyNumber, pOperatorId, isGlobalAdmin, ref pErrString);
            }
            catch (Exception ex) { bConnectionSetup = false; pErrString = ex.Message; }
            return ds;

        }
        /// <summary>
        /// Adds cat and status, which the server call receives after isGlobalAdmin and before the
        /// error string.
        /// </summary>
        public static DataSet LiveEventsData(Guid pOperatorId, bool isGlobalAdmin, int cat, int status, ref string pErrString)
        {
            if (!(EnsureConnectionSetup(false, false)))
                throw new MBLConnectionException(ConnectionToServerMessage);

            DataSet ds = null;
            try
            {
                ds = _mbl.LiveEventsData(CompanyNumber, pOperatorId, isGlobalAdmin, cat, status, ref pErrString);
            }
            catch (Exception ex) { bConnectionSetup = false; pErrString = ex.Message; }
            return ds;

        }
        /// <summary>
        /// Current-operator form; a null currentOperator surfaces through pErrString rather than as
        /// a thrown exception, because the dereference sits inside the try.
        /// </summary>
        public static DataSet LiveEventsData(ref string pErrString)
        {
            if (!(EnsureConnectionSetup(false, false)))
                throw new MBLConnectionException(ConnectionToServerMessage);

            DataSet ds = null;
            try
            {
                ds = _mbl.LiveEventsData(CompanyNumber, currentOperator.OperatorId, currentOperator.IsAdmin,
                    ref pErrString);
            }
            catch (Exception ex) { bConnectionSetup = false; pErrString = ex.Message; }
            return ds;
        }

        /// <summary>
        /// Category and status form with a caller-chosen operator. caObjectId defaults to
        /// Guid.Empty. In the server call, isGlobalAdmin and caObjectId follow the ref error
        /// string, so argument order differs from this method's.
        /// </summary>
        public static DataSet ShowTHISEvents(Guid pOperatorId, int count, int pCat, int pStatus,
                                            ref string pErrString, bool isGlobalAdmin, Guid caObjectId = new Guid())
        {
            if (!(EnsureConnectionSetup(false, false)))
                throw new MBLConnectionException(ConnectionToServerMessage);

            DataSet ds = null;
            try
            {
                ds = _mbl.ShowTHISEvents(count, pCat, pStatus, CompanyNumber,
                    pOperatorId, ref pErrString, isGlobalAdmin, caObjectId);
            }
            catch (Exception ex)
            {
                bConnectionSetup = false;
                pErrString = ex.Message;
            }
            return ds;
        }

        /// <summary>
        /// Badge and facility form with a caller-chosen operator. pBadge is a long and pFacility an
        /// int, passed to the server with no category or status filter.
        /// </summary>
        public static DataSet ShowTHISEvents(Guid pOperatorId, int count,
            ref string pErrString, long pBadge, int pFacility, bool isGlobalAdmin)
        {
            if (!(EnsureConnectionSetup(false, false)))
                throw new MBLConnectionException(ConnectionToServerMessage);

            DataSet ds = null;
            try
            {
                ds = _mbl.ShowTHISEvents(count, CompanyNumber,
                    pOperatorId, ref pErrString, pBadge, pFacility, isGlobalAdmin);
            }
            catch (Exception ex)
            {
                bConnectionSetup = false;
                pErrString = ex.Message;
            }
            return ds;
        }

        /// <summary>
        /// Current-operator version of the category and status form; caObjectId still defaults to
        /// Guid.Empty.
        /// </summary>
        public static DataSet ShowTHISEvents(int count, int pCat, int pStatus, ref string pErrString, Guid caObjectId = new Guid())
        {
            if (!(EnsureConnectionSetup(false, false)))
                throw new MBLConnectionException(ConnectionToServerMessage);

            DataSet ds = null;
            try
            {
                ds = _mbl.ShowTHISEvents(count, pCat, pStatus, CompanyNumber, 
                    currentOperator.OperatorId, ref pErrString, currentOperator.IsAdmin, caObjectId);
            }
            catch (Exception ex)
            {
                bConnectionSetup = false;
                pErrString = ex.Message;
            }
            return ds;

        }

        /// <summary>
        /// Current-operator version of the badge and facility form, with IsAdmin last as the server
        /// call expects.
        /// </summary>
        public static DataSet ShowTHISEvents(int count, ref string pErrString, long pBadge, int pFacility)
        {
            if (!(EnsureConnectionSetup(false, false)))
                throw new MBLConnectionException(ConnectionToServerMessage);

            DataSet ds = null;
            try
            {
                ds = _mbl.ShowTHISEvents(count, CompanyNumber, currentOperator.OperatorId, ref pErrString, pBadge, pFacility, currentOperator.IsAdmin);
            }
            catch (Exception ex) { bConnectionSetup = false; pErrString = ex.Message; }
            return ds;

        }

        /// <summary>
        /// This form sends only count, company, operator id and caObjectId; unlike the other
        /// ShowTHISEvents overloads, no admin flag reaches the server.
        /// </summary>
        public static DataSet ShowTHISEvents(int count, ref string pErrString, Guid caObjectId = new Guid())
        {
            if (!(EnsureConnectionSetup(false, false)))
                throw new MBLConnectionException(ConnectionToServerMessage);

            DataSet ds = null;
            try
            {
                ds = _mbl.ShowTHISEvents(count, CompanyNumber,
                    currentOperator.OperatorId, ref pErrString, caObjectId);
            }
            catch (Exception ex) { bConnectionSetup = false; pErrString = ex.Message; }
            return ds;
        }

        /// <summary>
        /// Event-class query using currentOperator's id and IsAdmin, with cat and status placed
        /// ahead of CompanyNumber in the server call.
        /// </summary>
        public static DataSet ShowEventsByEventClass(int count, int cat, int status,
            ref string pErrString)
        {
            if (!(EnsureConnectionSetup(false, false)))
                throw new MBLConnectionException(ConnectionToServerMessage);

            DataSet ds = null;
            try
            {
                ds = _mbl.ShowEventsByEventClass(count, cat, status, CompanyNumber,
                    currentOperator.OperatorId, ref pErrString, currentOperator.IsAdmin);
            }
            catch (Exception ex) { bConnectionSetup = false; pErrString = ex.Message; }
            return ds;

        }

        /// <summary>
        /// Same query with the operator id and admin flag supplied by the caller, so
        /// currentOperator is not read.
        /// </summary>
        public static DataSet ShowEventsByEventClass(int count, Guid pOperatorId, int cat, int status,
            ref string pErrString, bool isGlobalAdmin)
        {
            if (!(EnsureConnectionSetup(false, false)))
                throw new MBLConnectionException(ConnectionToServerMessage);

            DataSet ds = null;
            try
            {
                ds = _mbl.ShowEventsByEventClass(count, cat, status, CompanyNumber,
                    pOperatorId, ref pErrString, isGlobalAdmin);
            }
            catch (Exception ex) { bConnectionSetup = false; pErrString = ex.Message; }
            return ds;

        }

        /// <summary>
        /// Auto-acknowledged events for a caller-chosen operator; no admin flag is sent, so the
        /// result depends only on company and operator id.
        /// </summary>
        public static DataSet AutoAckedEvents(Guid pOperatorId, int count, ref string pErrString)
        {
            if (!(EnsureConnectionSetup(false, false)))
                throw new MBLConnectionException(ConnectionToServerMessage);

            DataSet ds = null;
            try
            {
                ds = _mbl.AutoAckedEvents(count, CompanyNumber, pOperatorId, ref pErrString);
            }
            catch (Exception ex) { bConnectionSetup = false; pErrString = ex.Message; }
            return ds;

        }

        /// <summary>
        /// Current-operator form of AutoAckedEvents; it reads only the operator id, not IsAdmin.
        /// </summary>
        public static DataSet AutoAckedEvents(int count, ref string pErrString)
        {
            if (!(EnsureConnectionSetup(false, false)))
                throw new MBLConnectionException(ConnectionToServerMessage);

            DataSet ds = null;
            try
            {
                ds = _mbl.AutoAckedEvents(count, CompanyNumber, currentOperator.OperatorId, ref pErrString);
            }
            catch (Exception ex) { bConnectionSetup = false; pErrString = ex.Message; }
            return ds;

        }

        /// <summary>
        /// Asks the server whether using comDBServer as a linked server would fail. If the call
        /// throws, the method returns false, which looks the same as a "will not fail" answer.
        /// </summary>
        public static bool LinkedServerWillFail(string comDBServer)
        {
            bool failsIfLinked = false;

            if (!(EnsureConnectionSetup(false, false)))
                throw new MBLConnectionException(ConnectionToServerMessage);

            try
            {
                failsIfLinked = _mbl.LinkedServerWillFail(comDBServer);
            }
            catch (Exception) { bConnectionSetup = false; }

            return failsIfLinked;
        }

        /// <summary>
        /// Fills the two ref strings with the live configuration database's server and database
        /// names. With no error string, a failure shows only as the refs being left as they were
        /// before the call, or as partly set by it.
        /// </summary>
        public static void GetLiveConfigDBSettings(ref string pServerName,
            ref string pDatabaseName)
        {
            if (!(EnsureConnectionSetup(false, false)))
                throw new MBLConnectionException(ConnectionToServerMessage);

            try
            {
                // The server call writes straight into the caller's variables, so nothing is
                // copied back after the call.
                _mbl.LiveConfigDBSettings(ref pServerName, ref pDatabaseName);
            }
            catch (Exception) { bConnectionSetup = false; }
        }

        /// <summary>
        /// Fills the ref arguments with the configuration database's user name and password. On
        /// failure they keep whatever value they held, or whatever the server call had set before
        /// throwing.
        /// </summary>
        public static void GetLiveConfigDBUsrPsw(ref string pUser,
            ref string pPass)
        {
            if (!(EnsureConnectionSetup(false, false)))
                throw new MBLConnectionException(ConnectionToServerMessage);

            try
            {
                _mbl.LiveConfigDBUsrPsw(ref pUser, ref pPass);
            }
            catch (Exception) { bConnectionSetup = false; }
        }

        /// <summary>
        /// Fills the ref arguments with the live event database's server and database names, with
        /// the same failure behavior as GetLiveConfigDBSettings.
        /// </summary>
        public static void GetLiveEventDBSettings(ref string pServerName,
            ref string pDatabaseName)
        {
            if (!(EnsureConnectionSetup(false, false)))
                throw new MBLConnectionException(ConnectionToServerMessage);

            try
            {
                _mbl.LiveEventDBSettings(ref pServerName, ref pDatabaseName);
            }
            catch (Exception) { bConnectionSetup = false; }
        }

        /// <summary>
        /// Entry point for callers that need no error text: a null local takes the error string and
        /// is dropped after the call.
        /// </summary>
        public static BusinessLayerClass GetData(string pName, QueryParamList pParamLst)
        {
            string errString =null;
            return GetData(pName, pParamLst, ref errString);
        }

        /// <summary>
        /// Defaults pDelayLookups to false, so lookups are not delayed unless the caller uses the
        /// four-argument form.
        /// </summary>
        public static BusinessLayerClass GetData(string pName, QueryParamList pParamLst, ref string pErrString)
        {
            return GetData(pName, pParamLst, ref pErrString, false);
        }

        /// <summary>
        /// All three GetData overloads end here, so this is the only one that runs the connection
        /// check.
        /// </summary>
        public static BusinessLayerClass GetData(string pName, QueryParamList pParamLst, ref string pErrString, bool pDelayLookups)
        {
            if (!(EnsureConnectionSetup(false, false)))
                throw new MBLConnectionException(ConnectionToServerMessage);

            BusinessLayerClass retBL = null;
            try
            {
                // Unlike most wrappers here, this one tests CurrentOperator for null and sends
                // Guid.Empty when no operator is set, so reads can run before an operator exists.
                retBL = _mbl.GetData(pName, pParamLst, CompanyNumber, ref pErrString, 
                    (CurrentOperator != null) ? CurrentOperator.OperatorId : Guid.Empty, pDelayLookups);
            }
            catch (Exception ex)
            {
                bConnectionSetup = false;
                pErrString = ex.Message;
            }

            // Return the data read       
            return retBL;
        }

        /// <summary>
        /// Reads live-event data as a BusinessLayerClass. It dereferences currentOperator with no
        /// null fallback, so a missing operator ends as a null result with the message in
        /// pErrString.
        /// </summary>
        public static BusinessLayerClass GetLiveEventData(string name, QueryParamList paramLst, ref string pErrString)
        {
            if (!(EnsureConnectionSetup(false, false)))
                throw new MBLConnectionException(ConnectionToServerMessage);

            BusinessLayerClass retBL = null;
            try
            {
                retBL = _mbl.GetLiveEventData(name, paramLst, CompanyNumber, ref pErrString, currentOperator.OperatorId);
            }
            catch (Exception ex) { bConnectionSetup = false; pErrString = ex.Message; }

            // Return the data read       
            return retBL;
        }

        /// <summary>
        /// Writes writeData under the given workstation name. A null or empty returned string means
        /// success; any other text is the server's message or an exception message, so callers test
        /// it with string.IsNullOrEmpty.
        /// </summary>
        public static string SetData(BusinessLayerDataClass writeData, string pWorkStationName)
        {
            if (!(EnsureConnectionSetup(false, false)))
                throw new MBLConnectionException(ConnectionToServerMessage);

            string message = null;

            try
            {
                // A fresh list is made for each call; the server fills it through the ref argument
                // with the tables the write touched.
                ArrayList pTablesChanged = new ArrayList();
                message = _mbl.SetData(writeData, CompanyNumber, currentOperator.OperatorId, pWorkStationName, ref pTablesChanged, true);

                // The notification is sent only when the server returned no message, so a
                // non-empty message leaves SendTableChangedCodedMessage uncalled.
                if (string.IsNullOrEmpty(message))
                {
                    SendTableChangedCodedMessage(pTablesChanged);
                }
            }
            catch (Exception ex)
            {
                // The exception text becomes the return value, so a thrown failure also comes back
                // as a non-empty string; any tables already collected are dropped without
                // notification.
                bConnectionSetup = false;
                message = ex.Message;
            }

            return message;
        }

        /// <summary>
        /// Uses Settings.LocalMachineUNCName as the workstation and falls back to Guid.Empty when
        /// CurrentOperator is null; sendToPanels is fixed at true, as in the overload above.
        /// </summary>
        public static string SetData(BusinessLayerDataClass writeData)
        {
            if (!(EnsureConnectionSetup(false, false)))
                throw new MBLConnectionException(ConnectionToServerMessage);

            string message = null;

            try
            {
                ArrayList pTablesChanged=new ArrayList();
                message = _mbl.SetData(writeData, CompanyNumber,
                    (CurrentOperator != null) ? CurrentOperator.OperatorId : Guid.Empty,
                    Settings.LocalMachineUNCName, ref pTablesChanged, true);

                if (string.IsNullOrEmpty(message))
                {
                    SendTableChangedCodedMessage(pTablesChanged);
                }
            }
            catch (Exception ex)
            {
                bConnectionSetup = false;
                message = ex.Message;
            }

            return message;
        }

        /// <summary>
        /// Lets the caller choose sendToPanels, which the other two SetData overloads fix at true.
        /// Here currentOperator is dereferenced directly, so a null operator ends as a returned
        /// error message.
        /// </summary>
        public static string SetData(BusinessLayerDataClass writeData, bool sendToPanels)
        {
            if (!(EnsureConnectionSetup(false, false)))
                throw new MBLConnectionException(ConnectionToServerMessage);

            string message = null;
            try
            {
                ArrayList pTablesChanged = new ArrayList();
                message = _mbl.SetData(writeData, CompanyNumber, currentOperator.OperatorId,
                    Settings.LocalMachineUNCName, ref pTablesChanged, sendToPanels);
                if (string.IsNullOrEmpty(message))
                {
                    SendTableChangedCodedMessage(pTablesChanged);
                }
            }
            catch (Exception ex)
            {
                bConnectionSetup = false;
                message = ex.Message;
            }

            return message;            
        }

        /// <summary>
        /// Asks the server for the access group numbers of the badge in writeData, passing whether
        /// the badge number changed. On failure it returns null, not an empty list, so callers must
        /// null-check before iterating.
        /// </summary>
        public static List<int> GetAllAccessGroupForTheBadge(BusinessLayerDataClass writeData,bool isBadgeNumberChanged)
        {
            if (!(EnsureConnectionSetup(false, false)))
                throw new MBLConnectionException(ConnectionToServerMessage);

            List<int> lstAccessGroup=null;
            try
            {
                lstAccessGroup = _mbl.GetAllAccessGroupForTheBadge(writeData, isBadgeNumberChanged);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }

            return lstAccessGroup;
        }

        /// <summary>
        /// Passes strAGNos through as a string and returns the matching panel numbers. returnStr is
        /// set only by the server call; an exception leaves it untouched and returns null.
        /// </summary>
        public static DataSet GetPanelNosByAccessGroup(string strAGNos,ref string returnStr)
        {
            if (!(EnsureConnectionSetup(false, false)))
                throw new MBLConnectionException(ConnectionToServerMessage);

            DataSet ds=null;
            try
            {
                ds = _mbl.GetPanelNosByAccessGroup(CompanyNumber, strAGNos, ref returnStr);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }

            return ds;
        }

        /// <summary>
        /// Asks the server for a new, empty category-counter record for panel pPnlNo, returned as a
        /// BusinessLayerClass the caller fills in and later passes to SetData.
        /// </summary>
        public static BusinessLayerClass AddNewCategoryCounter(int pPnlNo, ref string pErrString, bool pDelayLookups)
        {
            if (!(EnsureConnectionSetup(false, false)))
                throw new MBLConnectionException(ConnectionToServerMessage);

            BusinessLayerClass retBL = null;
            try
            {
                retBL = _mbl.AddNewCategoryCounter(pPnlNo, CompanyNumber, ref pErrString, 
                    currentOperator.OperatorId, pDelayLookups);
            }
            catch (Exception ex)
            {
                bConnectionSetup = false;
                pErrString = ex.Message;
            }

            // Return the blank row of data read       
            return retBL;
        }

        /// <summary>
        /// Returns an empty data-channel record for the company and current operator; failures give
        /// null with the message in pErrString.
        /// </summary>
        public static BusinessLayerClass AddNewDataChannel(ref string pErrString, bool pDelayLookups)
        {
            if (!(EnsureConnectionSetup(false, false)))
                throw new MBLConnectionException(ConnectionToServerMessage);

            BusinessLayerClass retBL = null;
            try
            {
                retBL = _mbl.AddNewDataChannel(CompanyNumber, ref pErrString, currentOperator.OperatorId, pDelayLookups);
            }
            catch (Exception ex)
            {
                bConnectionSetup = false;
                pErrString = ex.Message;
            }

            // Return the blank row of data read       
            return retBL;
        }

        /// <summary>
        /// Returns an empty panel record built from pZENMEZONo and pComPort, both passed to the
        /// server unchanged.
        /// </summary>
        public static BusinessLayerClass AddNewPanel(int pZENMEZONo, int pComPort, ref string pErrString, bool pDelayLookups)
        {
            if (!(EnsureConnectionSetup(false, false)))
                throw new MBLConnectionException(ConnectionToServerMessage);

            BusinessLayerClass retBL = null;
            try
            {
                retBL = _mbl.AddNewPanel(CompanyNumber, pZENMEZONo, pComPort, 
                    ref pErrString, currentOperator.OperatorId, pDelayLookups);
            }
            catch (Exception ex)
            {
                bConnectionSetup = false;
                pErrString = ex.Message;
            }

            // Return the blank row of data read       
            return retBL;
        }

        /// <summary>
        /// Check if device is part of current operator partition
        /// </summary>
        /// <param name="pObjectId">caObjectId of device</param>
        /// <returns>True if device is part of partition</returns>
        public static bool DeviceInPartition(Guid pObjectId)
        {
            // The cache is checked before the connection, so a device answered once is reported
            // from memory even if the connection has dropped since.
            if (_cachedOperatorDevices.ContainsKey(pObjectId))
            {
                return _cachedOperatorDevices[pObjectId];
            }

            if (!(EnsureConnectionSetup(false, false)))
                throw new MBLConnectionException(ConnectionToServerMessage);

            bool found = false;
            try
            {
                // Scoped to currentOperator's id and IsAdmin; a null currentOperator throws here
                // and is handled like a server failure.
                found = _mbl.DeviceInPartition(CompanyNumber, pObjectId, currentOperator.OperatorId, currentOperator.IsAdmin);

                // Only answers that come back from the server are stored. A failed call is not
                // cached, so the next check for that device calls the server again.
                _cachedOperatorDevices[pObjectId] = found;
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }

            return found;
        }

        /// <summary>
        /// Check if Device in partition for the requested Operator
        /// </summary>
        /// <param name="pObjectId">Device's ObjectId to check for</param>
        /// <param name="pOperatorId">Operator we want to get access to</param>
        /// <returns>True if Device is accessible by the Operator</returns>
        public static bool DeviceInPartition(Guid pObjectId, Guid pOperatorId)
        {
            // The web cache is a list keyed on the device and operator pair together, so each
            // lookup scans it in full; the same device can be cached once for each operator.
            PartitionOperatorDevices wanted = _cachedOperatorDevicesWeb.Where(cached =>
                cached.caObjectId == pObjectId && cached.OperatorId == pOperatorId).FirstOrDefault();
            if (wanted != null)
            {
                return wanted.InPartition;
            }

            if (!(EnsureConnectionSetup(false, false)))
                throw new MBLConnectionException(ConnectionToServerMessage);

            bool inPartition = false;
            try
            {
                // The admin flag is always true here, so the answer depends only on the device,
                // the operator id and the company.
                inPartition = _mbl.DeviceInPartition(CompanyNumber, pObjectId, pOperatorId, true);
                wanted = new PartitionOperatorDevices();
                wanted.caObjectId = pObjectId;
                wanted.OperatorId = pOperatorId;
                wanted.InPartition = inPartition;
                // The entry is added only after the server answers, so failures are never cached
                // and are retried on the next call.
                _cachedOperatorDevicesWeb.Add(wanted);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }

            return inPartition;
        }


        /// <summary>
        /// Checks whether pOperatorName is in use within the company. pCurrentObjectId is passed
        /// along, which lets the server relate the check to a given record. Failure returns false,
        /// the same as "does not exist".
        /// </summary>
        public static bool OperatorExists(string pOperatorName, Guid pCurrentObjectId)
        {
            if (!(EnsureConnectionSetup(false, false)))
                throw new MBLConnectionException(ConnectionToServerMessage);

            bool exists = false;
            try
            {
                exists = _mbl.OperatorExists(pOperatorName, pCurrentObjectId, CompanyNumber);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }

            return exists;
        }

        /// <summary>
        /// Same name check, but keyed with pOperatorRole instead of an object id.
        /// </summary>
        public static bool OperatorExists(string pOperatorName, string pOperatorRole)
        {
            if (!(EnsureConnectionSetup(false, false)))
                throw new MBLConnectionException(ConnectionToServerMessage);

            bool exists = false;
            try
            {
                exists = _mbl.OperatorExists(pOperatorName, pOperatorRole, CompanyNumber);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }

            return exists;
        }


        /// <summary>
        /// Checks by name alone within the company; false also covers a failed call.
        /// </summary>
        public static bool OperatorExistsByName(string pOperatorName)
        {
            if (!(EnsureConnectionSetup(false, false)))
                throw new MBLConnectionException(ConnectionToServerMessage);

            bool exists = false;
            try
            {
                exists = _mbl.OperatorExistsByName(pOperatorName, CompanyNumber);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }

            return exists;
        }


        /// <summary>
        /// pErrString is not passed to the server and is set only when the call throws, so if it is
        /// still null, false means a real "not found".
        /// </summary>
        public static bool PartitionExists(Guid pPartitionId, Guid pOperatorID, ref string pErrString)
        {
            if (!(EnsureConnectionSetup(false, false)))
                throw new MBLConnectionException(ConnectionToServerMessage);

            bool exists = false;
            try
            {
                exists = _mbl.PartitionExists(pPartitionId, pOperatorID, CompanyNumber);
            }
            catch (Exception ex)
            {
                bConnectionSetup = false;
                pErrString = ex.Message;
            }

            return exists;
        }

        /// <summary>
        /// Same error pattern as PartitionExists: pErrString changes only on an exception.
        /// </summary>
        public static bool RoleExists(Guid pRoleId, ref string pErrString)
        {
            if (!(EnsureConnectionSetup(false, false)))
                throw new MBLConnectionException(ConnectionToServerMessage);

            bool exists = false;
            try
            {
                exists = _mbl.RoleExists(pRoleId, CompanyNumber);
            }
            catch (Exception ex)
            {
                bConnectionSetup = false;
                pErrString = ex.Message;
            }

            return exists;
        }


        /// <summary>
        /// Checks a role name within the company; with no error string, a failed call and a missing
        /// name both return false.
        /// </summary>
        public static bool RoleNameExists(string pRoleName)
        {
            if (!(EnsureConnectionSetup(false, false)))
                throw new MBLConnectionException(ConnectionToServerMessage);

            bool exists = false;
            try
            {
                exists = _mbl.RoleNameExists(pRoleName, CompanyNumber);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }

            return exists;
        }

        /// <summary>
        /// Checks whether a DVR server with this IP is registered for the company; failure returns
        /// false.
        /// </summary>
        public static bool DVRServerIPExists(string pDVRServerIP)
        {
            if (!(EnsureConnectionSetup(false, false)))
                throw new MBLConnectionException(ConnectionToServerMessage);

            bool exists = false;
            try
            {
                exists = _mbl.DVRServerIPExists(pDVRServerIP, CompanyNumber);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }

            return exists;

        }

        /// <summary>
        /// Deletes the cameras linked to DvrServerID. It returns nothing, so a failed delete shows
        /// only as bConnectionSetup being cleared.
        /// </summary>
        public static void DVRCameraDelete(Guid DvrServerID)
        {
            if (!(EnsureConnectionSetup(false, false)))
                throw new MBLConnectionException(ConnectionToServerMessage);

            try
            {
                _mbl.DVRCameraDelete(DvrServerID);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }
           
        }
     

        /// <summary>
        /// Name check that excludes pExcludeRoleId, so an existing role's own name does not count
        /// as a clash.
        /// </summary>
        public static bool RoleNameExists(string pRoleName, Guid pExcludeRoleId)
        {
            if (!(EnsureConnectionSetup(false, false)))
                throw new MBLConnectionException(ConnectionToServerMessage);

            bool exists = false;
            try
            {
                exists = _mbl.RoleNameExists(pRoleName, pExcludeRoleId, CompanyNumber);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }

            return exists;
        }

        /// <summary>
        /// Returns an empty partition record for the company and current operator; null with
        /// pErrString set on failure.
        /// </summary>
        public static BusinessLayerClass AddNewPartition(ref string pErrString, 
            bool pDelayLookups)
        {
            if (!(EnsureConnectionSetup(false, false)))
                throw new MBLConnectionException(ConnectionToServerMessage);

            BusinessLayerClass retBL = null;
            try
            {
                retBL = _mbl.AddNewPartition(CompanyNumber, ref pErrString, currentOperator.OperatorId, pDelayLookups);
            }
            catch (Exception ex)
            {
                bConnectionSetup = false;
                pErrString = ex.Message;
            }

            // Return the blank row of data read       
            return retBL;
        }

        /// <summary>
        /// Returns an empty role record; same null-and-message failure pattern as AddNewPartition.
        /// </summary>
        public static BusinessLayerClass AddNewRole(ref string pErrString, bool pDelayLookups)
        {
            if (!(EnsureConnectionSetup(false, false)))
                throw new MBLConnectionException(ConnectionToServerMessage);

            BusinessLayerClass retBL = null;
            try
            {
                retBL = _mbl.AddNewRole(CompanyNumber, ref pErrString, currentOperator.OperatorId, pDelayLookups);
            }
            catch (Exception ex)
            {
                bConnectionSetup = false;
                pErrString = ex.Message;
            }

            // Return the blank row of data read       
            return retBL;
        }

        /// <summary>
        /// Returns an empty reader record for panel pnlRef. pDelayLookups and pLookups are both
        /// passed through to control lookup loading.
        /// </summary>
        public static BusinessLayerClass AddNewReader(int pnlRef, ref string pErrString, bool pDelayLookups, bool pLookups)
        {
            if (!(EnsureConnectionSetup(false, false)))
                throw new MBLConnectionException(ConnectionToServerMessage);

            BusinessLayerClass retBL = null;
            try
            {
                retBL = _mbl.AddNewReader(pnlRef, CompanyNumber, ref pErrString, currentOperator.OperatorId, pDelayLookups, pLookups);
            }
            catch (Exception ex)
            {
                bConnectionSetup = false;
                pErrString = ex.Message;
            }

            // Return the blank row of data read       
            return retBL;
        }

        /// <summary>
        /// Asks the server for the next free panel and reader numbers, using the two key column
        /// names and table name given. Results come back through the ref ints. On failure it
        /// returns false and the refs keep their prior values unless the server call had already
        /// set them.
        /// </summary>
        public static bool NextAvailablePanelReader(ref int pNewPnlRef, ref int pNewRdrNo, string pPk1Name, string pPk2Name, string pTablename)
        {
            if (!(EnsureConnectionSetup(false, false)))
                throw new MBLConnectionException(ConnectionToServerMessage);

            bool retVal = false;
            try
            {
                retVal = _mbl.NextAvailablePanelReader(ref pNewPnlRef, ref pNewRdrNo, CompanyNumber, pPk1Name,
                                            pPk2Name, pTablename);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }

            return retVal;
        }

        /// <summary>
        /// Returns an empty relay record for panel pnlRef; pRelayNo defaults to 0 and goes to the
        /// server unchanged.
        /// </summary>
        public static BusinessLayerClass AddNewRelay(int pnlRef, ref string pErrString, 
            bool pDelayLookups, int pRelayNo=0)
        {
            if (!(EnsureConnectionSetup(false, false)))
                throw new MBLConnectionException(ConnectionToServerMessage);

            BusinessLayerClass retBL = null;
            try
            {
                retBL = _mbl.AddNewRelay(pnlRef, CompanyNumber, ref pErrString, currentOperator.OperatorId, pDelayLookups, pRelayNo);
            }
            catch (Exception ex)
            {
                bConnectionSetup = false;
                pErrString = ex.Message;
            }

            // Return the blank row of data read       
            return retBL;
        }

        #endregion

    }
}
