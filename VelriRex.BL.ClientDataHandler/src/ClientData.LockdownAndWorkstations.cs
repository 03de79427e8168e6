using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;

using VelriRex.KnownObjects;
using VelriRex.Logging;
using CardAccess.Settings;

using VelriRex.Messaging;

using Telratix.Common;
using VelriRex.Reports;

namespace VelriRex.BL.ClientDataHandler
{
    public partial class ClientData
    {
        #region Methods

        /// <summary>
        /// Returns whatever _mbl.DownloadFacility gives for the panel reference, or null when that
        /// call throws. Unlike the filtered queries further down, the result does not pass through
        /// ValidDataSet, so callers must handle a null DataSet themselves.
        /// </summary>
        public static DataSet DownloadFacility(int pPnlRef)
        {
            // A false result from EnsureConnectionSetup makes the method throw before _mbl is
            // touched, so a null return from these wrappers never means that the connection check
            // failed; it only means the server call itself threw.
            if (!EnsureConnectionSetup(false,false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            DataSet ds = null;
            try { ds = _mbl.DownloadFacility(pPnlRef); }
            catch (Exception ex)
            {
                // Setting bConnectionSetup to false is the only record the failure leaves. The
                // exception is not rethrown, so the caller sees only the null result.
                bConnectionSetup = false;
            }
            return ds;
        }
        /// <summary>
        /// Follows the DownloadFacility pattern, but is keyed by panel reference and program
        /// number, and also returns null on a failed call.
        /// </summary>
        public static DataSet DownloadAlp(int pPnlRef, int pProgNo)
        {
            if (!EnsureConnectionSetup(false,false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            DataSet ds = null;
            try { ds = _mbl.DownloadAlp(pPnlRef, pProgNo); }
            catch (Exception ex)
            {
                bConnectionSetup = false;
            }
            return ds;
        }
        public static DataSet GetAlarmShuntName(int ShuntId)
        {
            if (!EnsureConnectionSetup(false,false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            DataSet ds = null;
            try
            {
                // The server can write error text into sErrString through ref, but it is a local
                // and is dropped. The caller receives only the DataSet returned by ValidDataSet
                // and never sees that text.
                string sErrString = null;
                ds = _mbl.GetAlarmShuntName(ShuntId, ref sErrString);
            }
            catch (Exception ex)
            {
                bConnectionSetup = false;
            }
            return ValidDataSet(ds);
        }
        /// <summary>
        /// Sends only the shunt ID. The overload below also sends a ZENMEZONo, and otherwise
        /// follows the same checks and ValidDataSet step.
        /// </summary>
        public static DataSet GetAlarmShuntInputs(int pShuntId)
        {
            if (!EnsureConnectionSetup(false,false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            DataSet ds = null;
            try { ds = _mbl.GetAlarmShuntInputs(pShuntId); }
            catch (Exception ex)
            {
                bConnectionSetup = false;
            }
            return ValidDataSet(ds);
        }

        /// <summary>
        /// Get our shunt inputs for a given Shunt ID and ZENMEZO Number
        /// </summary>
        public static DataSet GetAlarmShuntInputs(int pShuntId, int ZENMEZONo)
        {
            // Differs from the one-argument overload only in the extra ZENMEZONo forwarded to
            // _mbl.GetAlarmShuntInputs. A failure still clears bConnectionSetup and hands a null
            // ds to ValidDataSet.
            if (!EnsureConnectionSetup(false,false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            DataSet ds = null;
            try { ds = _mbl.GetAlarmShuntInputs( pShuntId, ZENMEZONo ); }
            catch ( Exception ex )
            {
                bConnectionSetup = false;
            }
            return ValidDataSet( ds );
        }

        /// <summary>
        /// Area number, ZENMEZONo and cicpanel are passed through unchanged. GetFirstInAreaReaders
        /// and GetMLockdownAreaDevices take the same argument list but call different server
        /// methods, so choosing the wrapper is what chooses the query.
        /// </summary>
        public static DataSet GetLockdownAreaDevices(int pAreaNo, int pZENMEZONo, bool cicpanel)
        {
            if (!EnsureConnectionSetup(false,false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            DataSet ds = null;
            try { ds = _mbl.GetLockdownAreaDevices(pAreaNo, pZENMEZONo, cicpanel); }
            catch (Exception ex)
            {
                bConnectionSetup = false;
            }
            return ValidDataSet(ds);
        }

        /// <summary>
        /// Same argument list and failure path as GetLockdownAreaDevices, but calls the server's
        /// GetFirstInAreaReaders.
        /// </summary>
        public static DataSet GetFirstInAreaReaders(int pAreaNo, int pZENMEZONo, bool cicpanel)
        {
            if (!EnsureConnectionSetup(false,false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            DataSet ds = null;
            try { ds = _mbl.GetFirstInAreaReaders(pAreaNo, pZENMEZONo, cicpanel); }
            catch (Exception ex)
            {
                bConnectionSetup = false;
            }
            return ValidDataSet(ds);
        }

        /// <summary>
        /// Same argument list and failure path as GetLockdownAreaDevices, but calls the server's
        /// GetMLockdownAreaDevices.
        /// </summary>
        public static DataSet GetMLockdownAreaDevices(int pAreaNo, int pZENMEZONo, bool cicpanel)
        {
            if (!EnsureConnectionSetup(false,false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            DataSet ds = null;
            try { ds = _mbl.GetMLockdownAreaDevices(pAreaNo, pZENMEZONo, cicpanel); }
            catch (Exception ex)
            {
                bConnectionSetup = false;
            }
            return ValidDataSet(ds);
        }

        /// <summary>
        /// ZENMEZONo and Level go to the server as given; a failed call clears bConnectionSetup and
        /// goes through ValidDataSet like the other filtered queries.
        /// </summary>
        public static DataSet GetLocksAndThreatCats(int ZENMEZONo, int Level)
        {
            if (!EnsureConnectionSetup(false,false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            DataSet ds = null;
            try { ds = _mbl.GetLocksAndThreatCats(ZENMEZONo, Level); }
            catch (Exception ex)
            {
                bConnectionSetup = false;
            }
            return ValidDataSet(ds);
        }

        /// <summary>
        /// Takes the same ZENMEZONo and Level pair as GetLocksAndThreatCats and follows the same
        /// failure path, but calls the server's GetThreatLocksInArea.
        /// </summary>
        public static DataSet GetThreatLocksInArea(int ZENMEZONo, int Level)
        {
            if (!EnsureConnectionSetup(false,false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            DataSet ds = null;
            try { ds = _mbl.GetThreatLocksInArea(ZENMEZONo, Level); }
            catch (Exception ex)
            {
                bConnectionSetup = false;
            }
            return ValidDataSet(ds);
        }

        /// <summary>
        /// apbarea is sent as given. Entry locks and exit locks come from two separate wrappers,
        /// this one and GetLocksWithApbExit, so a caller that needs both makes two server round
        /// trips.
        /// </summary>
        public static DataSet GetLocksWithApbEntry(int apbarea)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            DataSet ds = null;
            try { ds = _mbl.GetLocksWithApbEntry(apbarea); }
            catch (Exception ex)
            {
                bConnectionSetup = false;
            }
            return ValidDataSet(ds);
        }
       
        /// <summary>
        /// Mirror of GetLocksWithApbEntry for exit locks. It uses the same apbarea argument, the
        /// same ValidDataSet step and the same handling of a failed call.
        /// </summary>
        public static DataSet GetLocksWithApbExit(int apbarea)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            DataSet ds = null;
            try { ds = _mbl.GetLocksWithApbExit(apbarea); }
            catch (Exception ex)
            {
                bConnectionSetup = false;
            }
            return ValidDataSet(ds);
        }
        
        /// <summary>
        /// Takes no area argument. The counts are requested for CompanyNumber as it stands at call
        /// time, so CompanyNumber must already be set.
        /// </summary>
        public static DataSet GetLockdownAreaCounts()
        {
            if (!EnsureConnectionSetup(false,false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            DataSet ds = null;
            try
            {
                ds = _mbl.GetLockdownAreaCounts( CompanyNumber );
                // A reply that MiscUtils.GotData rejects becomes null. A null return therefore
                // covers both a failed call and a reply GotData rejects, and this method does not
                // use ValidDataSet.
                if (!MiscUtils.GotData(ds))
                    ds = null;
            }
            catch (Exception ex)
            {
                bConnectionSetup = false;
            }
            return ds;
        }

        /// <summary>
        /// A false return covers both a server answer of false and a failed call, so the result
        /// alone cannot tell "lock not in area" apart from a broken connection.
        /// </summary>
        public static bool LockInLockdownArea(int lckNum, int area)
        {
            if (!EnsureConnectionSetup(false,false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            bool ret;
            try { ret = _mbl.LockInLockdownArea(lckNum, area); }
            catch (Exception ex)
            {
                bConnectionSetup = false;
                // ret has no initial value, so C# definite assignment requires this assignment on
                // the catch path before ret is returned.
                ret = false;
            }
            return ret;
        }

        public static string GetLockdownAreaName(int pAreaNo)
        {
            if (!EnsureConnectionSetup(false,false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            // String.Empty is what callers receive when the server call throws. Otherwise the
            // server's answer is returned unchanged.
            string ret = String.Empty;
            try { ret = _mbl.GetLockdownAreaName(pAreaNo); }
            catch (Exception ex)
            {
                bConnectionSetup = false;
            }
            return ret;
        }

        /// <summary>
        /// Looks up by operator ID rather than by area number. It returns null on failure and skips
        /// ValidDataSet.
        /// </summary>
        public static DataSet GetActiveLockdownArea(Guid pOperatorId)
        {
            if (!EnsureConnectionSetup(false,false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            DataSet ds = null;
            try { ds = _mbl.GetActiveLockdownArea(pOperatorId); }
            catch (Exception ex)
            {
                bConnectionSetup = false;
            }
            return ds;
        }


        /// <summary>
        /// Same shape as GetActiveLockdownArea but keyed by area number. The raw DataSet, or null
        /// after a failure, goes straight back to the caller.
        /// </summary>
        public static DataSet GetLockdownArea(int pAreaNo)
        {
            if (!EnsureConnectionSetup(false,false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            DataSet ds = null;
            try { ds = _mbl.GetLockdownArea(pAreaNo); }
            catch (Exception ex)
            {
                bConnectionSetup = false;
            }
            return ds;
        }

        /// <summary>
        /// The wrapper's name differs from the server method it calls, GlobalActiveLinks. Panel
        /// reference, program number and ZENMEZONo are forwarded in that order.
        /// </summary>
        public static DataSet GetGlobalActiveLinks(int pPnlRef, int pProgNo, int pZENMEZONo)
        {
            if (!EnsureConnectionSetup(false,false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            DataSet ds = null;
            try { ds = _mbl.GlobalActiveLinks(pPnlRef, pProgNo, pZENMEZONo); }
            catch (Exception ex)
            {
                bConnectionSetup = false;
            }
            return ds;
        }
        /// <summary>
        /// Same arguments as DownloadAlp, panel reference and program number, but calls the
        /// server's DownloadEvt. Returns null on failure.
        /// </summary>
        public static DataSet DownloadEvt(int pPnlRef, int pProgNo)
        {
            if (!EnsureConnectionSetup(false,false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            DataSet ds = null;
            try { ds = _mbl.DownloadEvt(pPnlRef, pProgNo); }
            catch (Exception ex)
            {
                bConnectionSetup = false;
            }
            return ds;
        }
        /// <summary>
        /// Takes a panel number, where DownloadFacility, DownloadAlp and DownloadEvt take a panel
        /// reference, so callers must pass the matching identifier.
        /// </summary>
        public static DataSet DownloadCat(int pPnlNo)
        {
            if (!EnsureConnectionSetup(false,false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            DataSet ds = null;
            try { ds = _mbl.DownloadCat(pPnlNo); }
            catch (Exception ex)
            {
                bConnectionSetup = false;
            }
            return ds;
        }
        /// <summary>
        /// Takes no arguments and passes no CompanyNumber to the server.
        /// </summary>
        public static DataSet GetThreatLevels()
        {
            if (!EnsureConnectionSetup(false,false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            DataSet ds = null;
            try { ds = _mbl.GetThreatLevels(); }
            catch (Exception ex)
            {
                bConnectionSetup = false;
            }
            return ds;
        }
        /// <summary>
        /// pVal1 is forwarded unchanged to _mbl.DialupCount. The Get prefix exists only on this
        /// wrapper's name.
        /// </summary>
        public static DataSet GetDialupCount(int pVal1)
        {
            if (!EnsureConnectionSetup(false,false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            DataSet ds = null;
            try { ds = _mbl.DialupCount(pVal1); }
            catch (Exception ex)
            {
                bConnectionSetup = false;
            }
            return ds;
        }

        /// <summary>
        /// Returns nothing. A failed insert only clears bConnectionSetup, so the caller gets no
        /// signal that the request was not stored.
        /// </summary>
        public static void InsertDialupRequest(int pVal1, int pVal2, int pComId, string pWorkstationId)
        {
            if (!EnsureConnectionSetup(false,false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            try { _mbl.InsertDialupRequest(pVal1, pVal2, pComId, pWorkstationId); }
            catch (Exception ex)
            {
                bConnectionSetup = false;
            }
        }

        /// <summary>
        /// Node ID and ZENMEZONo are forwarded to _mbl.DialupInfo. Returns null on failure.
        /// </summary>
        public static DataSet GetDialupInfo(int pNodeId, int pZENMEZONo)
        {
            if (!EnsureConnectionSetup(false,false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            DataSet ds = null;
            try { ds = _mbl.DialupInfo(pNodeId, pZENMEZONo); }
            catch (Exception ex)
            {
                bConnectionSetup = false;
            }
            return ds;
        }
        /// <summary>
        /// Same arguments as GetDialupInfo but calls _mbl.DialupDevice. Returns null on failure.
        /// </summary>
        public static DataSet GetDialupDevice(int pNodeId, int pZENMEZONo)
        {
            if (!EnsureConnectionSetup(false,false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            DataSet ds = null;
            try { ds = _mbl.DialupDevice(pNodeId, pZENMEZONo); }
            catch (Exception ex)
            {
                bConnectionSetup = false;
            }
            return ds;
        }
        /// <summary>
        /// Returns null when _mbl.NodeInfo throws. No ValidDataSet step is applied.
        /// </summary>
        public static DataSet GetNodeInfo(int pZENMEZONo)
        {
            if (!EnsureConnectionSetup(false,false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            DataSet ds = null;
            try { ds = _mbl.NodeInfo(pZENMEZONo); }
            catch (Exception ex)
            {
                bConnectionSetup = false;
            }
            return ds;
        }
        /// <summary>
        /// The DateTime is forwarded as given. No time-zone or Kind conversion happens in this
        /// wrapper.
        /// </summary>
        public static DataSet GetSchedChgEnd(DateTime pEndDate)
        {
            if (!EnsureConnectionSetup(false,false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            DataSet ds = null;
            try { ds = _mbl.SchedChgEnd(pEndDate); }
            catch (Exception ex)
            {
                bConnectionSetup = false;
            }
            return ds;
        }
        /// <summary>
        /// Start-date counterpart of GetSchedChgEnd, with the same pass-through of the DateTime and
        /// the same null on failure.
        /// </summary>
        public static DataSet GetSchedChgStart(DateTime pStartDate)
        {
            if (!EnsureConnectionSetup(false,false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            DataSet ds = null;
            try { ds = _mbl.SchedChgStart(pStartDate); }
            catch (Exception ex)
            {
                bConnectionSetup = false;
            }
            return ds;
        }
        /// <summary>
        /// Sends pVal2 to _mbl.ServerVal2Equal. No filtering happens on the client side.
        /// </summary>
        public static DataSet GetServerVal2Equal(int pVal2)
        {
            if (!EnsureConnectionSetup(false,false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            DataSet ds = null;
            try { ds = _mbl.ServerVal2Equal(pVal2); }
            catch (Exception ex)
            {
                bConnectionSetup = false;
            }
            return ds;
        }
        /// <summary>
        /// Takes the same pVal2 argument as GetServerVal2Equal but calls _mbl.ServerVal2NotEqual
        /// instead.
        /// </summary>
        public static DataSet GetServerVal2NotEqual(int pVal2)
        {
            if (!EnsureConnectionSetup(false,false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            DataSet ds = null;
            try { ds = _mbl.ServerVal2NotEqual(pVal2); }
            catch (Exception ex)
            {
                bConnectionSetup = false;
            }
            return ds;
        }
        /// <summary>
        /// A property getter that makes a server round trip on every read and can throw
        /// MBLConnectionException. Reading it repeatedly, including from a debugger watch, calls
        /// the server each time, because nothing is cached.
        /// </summary>
        public static DataSet GetNextServer
        {
            get
            {
                if (!EnsureConnectionSetup(false,false))
                    throw new MBLConnectionException(ConnectionToServerMessage);
                DataSet ds = null;
                try { ds = _mbl.NextServer(); }
                catch (Exception ex)
                {
                    bConnectionSetup = false;
                }
                return ds;
            }
        }
        /// <summary>
        /// Behaves like GetNextServer: each read calls _mbl.ServerNot16, may throw when
        /// unconnected, and yields null if the call fails.
        /// </summary>
        public static DataSet GetServerNot16
        {
            get
            {
                if (!EnsureConnectionSetup(false,false))
                    throw new MBLConnectionException(ConnectionToServerMessage);
                DataSet ds = null;
                try { ds = _mbl.ServerNot16(); }
                catch (Exception ex)
                {
                    bConnectionSetup = false;
                }
                return ds;
            }
        }

        /// <summary>
        /// Returns nothing. A failure only clears bConnectionSetup, so callers cannot see whether
        /// the update reached the server.
        /// </summary>
        public static void UpdateBadgeTransactionParms(QueryParamList parms)
        {
            if (!EnsureConnectionSetup(false,false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            try { _mbl.UpdateBadgeTransactionParms(parms); }
            catch (Exception ex)
            {
                bConnectionSetup = false;
            }
        }

        public static ClientAppType ClientAppType
        {
            set { clientAppType = value; }
            get { return clientAppType; }
        }

        /// <summary>
        /// Lazy cache. The connection check and the server call run only while _objectDefs is null,
        /// so once loaded the collection is returned without contacting the server or throwing
        /// MBLConnectionException.
        /// </summary>
        public static CoreObjectDefCollection CoreObjectDefs
        {
            get
            {
                if (_objectDefs == null)
                {
                    if (!EnsureConnectionSetup(false,false))
                        throw new MBLConnectionException(ConnectionToServerMessage);
                    try { _objectDefs = _mbl.CoreObjectDefList(); }
                    catch (Exception ex)
                    {
                        // If the fetch throws, _objectDefs stays null and the next read tries
                        // again. A null reply from the server is retried the same way.
                        bConnectionSetup = false;
                    }
                }
                return _objectDefs;
            }
        }

        /// <summary>
        /// Errors arrive in two ways: the server may write pErrString through ref, and an exception
        /// replaces it with the exception's message. Guid.Empty is returned when the call throws.
        /// </summary>
        public static Guid GetPanelGuid(int pPnlNo, ref string pErrString)
        {
            if (!EnsureConnectionSetup(false,false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            Guid retVal = Guid.Empty;
            try { retVal = _mbl.PanelGuid(CompanyNumber, pPnlNo, ref pErrString); }
            catch (Exception ex)
            {
                bConnectionSetup = false;
                pErrString = ex.Message;
            }
            return retVal;
        }

        /// <summary>
        /// Follows GetPanelGuid's error handling: a failed call leaves ds null and puts the
        /// exception message in pErrString. The lookup is scoped by CompanyNumber.
        /// </summary>
        public static DataSet GetBadgeFromGuid(Guid g, ref string pErrString)
        {
            if (!EnsureConnectionSetup(false,false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            DataSet ds = null;
            try { ds = _mbl.GetBadgeFromGuid(CompanyNumber, g, ref pErrString); }
            catch (Exception ex)
            {
                bConnectionSetup = false;
                pErrString = ex.Message;
            }
            return ds;
        }
        /// <summary>
        /// Same handling as GetBadgeFromGuid, but the lookup key is the pivi string, forwarded
        /// unchanged.
        /// </summary>
        public static DataSet GetBadgeFromPivi(string pivi, ref string pErrString)
        {
            if (!EnsureConnectionSetup(false,false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            DataSet ds = null;
            try { ds = _mbl.GetBadgeFromPivi(CompanyNumber, pivi, ref pErrString); }
            catch (Exception ex)
            {
                bConnectionSetup = false;
                pErrString = ex.Message;
            }
            return ds;
        }
        /// <summary>
        /// The badge (a long) and the facility (an int) go to the server after CompanyNumber.
        /// Guid.Empty with the exception message in pErrString marks a failed call.
        /// </summary>
        public static Guid GetPersonGuid(long badge, int facility, ref string pErrString)
        {
            if (!EnsureConnectionSetup(false,false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            Guid retVal = Guid.Empty;
            try { retVal = _mbl.GetPersonGuid(CompanyNumber, badge, facility, ref pErrString); }
            catch (Exception ex)
            {
                bConnectionSetup = false;
                pErrString = ex.Message;
            }
            return retVal;
        }

        public static string AssignReaderToAG(int pPnlRef, int pRdrNo, int pRefPnlref, int pRefRdrNo, EditType pEditType)
        {
            // retVal holds either the server's string or, after an exception, that exception's
            // message. Both arrive through the same return value, so only the text tells them
            // apart.
            string retVal = null;
            if (!EnsureConnectionSetup(false,false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                // CurrentOperator is read inside the try. A null operator raises an exception that
                // is caught, returned as the message, and also clears bConnectionSetup.
                retVal = _mbl.AssignReaderToAG(CompanyNumber, pPnlRef, pRdrNo, pRefPnlref, pRefRdrNo, pEditType, CurrentOperator.OperatorId);
            }
            catch (Exception ex)
            {
                retVal = ex.Message;
                bConnectionSetup = false;
            }
            return retVal;
        }

        /// <summary>
        /// lstOldAGNos defaults to null and is passed on unchanged. The new and old badge and
        /// facility values are sent together in one call.
        /// </summary>
        public static string UpdateBadgeAccessKeys(long badge, long oldBadge, int facility, int oldFacility, List<int> lstOldAGNos = null)
        {
            string retVal = null;
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                retVal = _mbl.UpdateBadgeAccessKeys(CompanyNumber, badge, oldBadge, facility, oldFacility, lstOldAGNos);
            }
            catch (Exception ex)
            {
                retVal = ex.Message;
                bConnectionSetup = false;
            }
            return retVal;
        }

        public static string SetLanguage(int pLanguageId)
        {
            string retVal = null;
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                // Reads ClientData.currentOperator inside the try, so with no operator the call
                // fails there and the exception message is returned.
                retVal = _mbl.SetLanguage(pLanguageId, ClientData.currentOperator.OperatorId, ClientData.CompanyNumber);
            }
            catch (Exception ex)
            {
                retVal = ex.Message;
                bConnectionSetup = false;
            }
            return retVal;
        }
        /// <summary>
        /// No try block: any exception from the server reaches the caller, and bConnectionSetup is
        /// left as it was.
        /// </summary>
        public static Collection<string> GetUserAuthorizedPlugins(Guid userId)
        {
            if (!EnsureConnectionSetup(false,false))
                throw new MBLConnectionException(ConnectionToServerMessage);

            return _mbl.UserAuthorizedPlugins(userId, ClientData.CompanyNumber);
        }
        public static CurrentOperatorClass IsLoginValid(string userName, string password)
        {
            if (!EnsureConnectionSetup(false,false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            // The device cache is cleared before the login call runs, so it is already empty even
            // if the call throws.
            _cachedOperatorDevices.Clear();
            // currentOperator is overwritten with whatever the server returns. Later calls that
            // send currentOperator.OperatorId, such as GetResultSet and SearchPersonnel, read this
            // value.
            currentOperator = _mbl.IsLoginValid(userName, password, ClientData.CompanyNumber);
            return currentOperator;
        }

        public static bool ChangeOperatorPassword(string userName, string oldPassword, string newPassword, out string newPasswordHash)
        {
            // newPasswordHash gets String.Empty first. On the path that reaches the server, it is
            // replaced by the out value from _mbl.ChangeOperatorPassword.
            newPasswordHash = String.Empty;
            if (!EnsureConnectionSetup(false,false))
                throw new MBLConnectionException(ConnectionToServerMessage);

            return _mbl.ChangeOperatorPassword(userName, oldPassword, newPassword, out newPasswordHash);
        }

        /// <summary>
        /// No try block, so server exceptions propagate. The bool comes straight from the server.
        /// </summary>
        public static bool InvalidateOperatorPassword(Guid operatorId)
        {
            if (!EnsureConnectionSetup(false,false))
                throw new MBLConnectionException(ConnectionToServerMessage);

            return _mbl.InvalidateOperatorPassword(operatorId);
        }

        /// <summary>
        /// Sends CompanyNumber with the operator ID. Exceptions propagate because there is no try
        /// block.
        /// </summary>
        public static bool CanDeleteAdminOperator(Guid operatorId)
        {
            if (!EnsureConnectionSetup(false,false))
                throw new MBLConnectionException(ConnectionToServerMessage);

            return _mbl.CanDeleteAdminOperator(operatorId, CompanyNumber);
        }

        /// <summary>
        /// Never throws on a missing connection. -1 is returned both when EnsureConnectionSetup
        /// returns false and when the server call throws.
        /// </summary>
        public static int UpdateWorkstationStatus(WorkstationStatus workstationStatus, string currentOperator)
        {
            int retVal = -1;
            if (EnsureConnectionSetup(false,false))
            {
                // Machine name and install type come from Settings, not from arguments, so this
                // overload always reports the local workstation.
                try { retVal = _mbl.UpdateWorkstationStatus(CompanyNumber, workstationStatus, Settings.LocalMachineUNCName, currentOperator, Settings.InstallTypeID); }
                catch (Exception ex)
                {
                    bConnectionSetup = false;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Same arguments and -1 fallback as UpdateWorkstationStatus, but calls the server's
        /// UpdateWorkstationStatusAsHost.
        /// </summary>
        public static int UpdateWorkstationStatusAsHost(WorkstationStatus workstationStatus, string currentOperator)
        {
            int retVal = -1;
            if (EnsureConnectionSetup(false,false))
            {
                try { retVal = _mbl.UpdateWorkstationStatusAsHost(CompanyNumber, workstationStatus, Settings.LocalMachineUNCName, currentOperator, Settings.InstallTypeID); }
                catch (Exception ex)
                {
                    bConnectionSetup = false;
                }
            }
            return retVal;
        }

        public static string UpdateWorkstationSlot()
        {
            string retVal = String.Empty;
            if (EnsureConnectionSetup(false,false))
            {
                // Login name and NetStationId come from CurrentOperator, so a null operator is
                // caught and String.Empty is returned. The last argument is fixed at false here
                // and in UpdateWebWorkstationSlot.
                try { retVal = _mbl.UpdateWorkstationSlot(CompanyNumber, Settings.LocalMachineUNCName, CurrentOperator.OperatorLoginName, CurrentOperator.NetStationId, false); }
                catch (Exception ex)
                {
                    bConnectionSetup = false;
                }
            }
            return retVal;
        }

        /// <summary>
        /// The caller supplies the UNC name, login name and station ID instead of Settings and
        /// CurrentOperator, so this path does not need a logged-in operator in this process.
        /// </summary>
        public static string UpdateWebWorkstationSlot(string pUNCName, string loginName, int netStationId)
        {
            string retVal = String.Empty;
            if (EnsureConnectionSetup(false,false))
            {
                try { retVal = _mbl.UpdateWorkstationSlot(CompanyNumber, pUNCName, loginName, netStationId, false); }
                catch (Exception ex)
                {
                    bConnectionSetup = false;
                }
            }
            return retVal;
        }

        public static bool KeepAliveCheckIn(VelriRex.KnownObjects.ClientAppType clientType, string uncName)
        {
            // false stands for any of three cases: no connection, a failed call, or a false answer
            // from the server.
            bool retVal = false;
            if (EnsureConnectionSetup(false,false))
            {
                try
                {
                    retVal = _mbl.KeepAliveCheckIn(clientType, uncName);
                }
                catch (Exception ex)
                {
                    bConnectionSetup = false;
                }
            }
            return retVal;
        }

        public static void GetLoggedInStationWeb( string uncName, string currentOperator, int device, out int netStationId, out bool loggedOn )
        {
            // Out parameters must be assigned before the method returns. These defaults, -1 and
            // false, are what the caller sees when no connection is available or the server call
            // throws before assigning them.
            netStationId = -1;
            loggedOn = false;
            if ( EnsureConnectionSetup( false, false ) )
            {
                try
                {
                    _mbl.GetLoggedInStationWeb(CompanyNumber, uncName, currentOperator, device, out netStationId, out loggedOn);
                }
                catch ( Exception ex )
                {
                    bConnectionSetup = false;
                }
            }
        }

        /// <summary>
        /// netStationID and uncName come from the caller, unlike UpdateWorkstationStatus. -1
        /// signals no connection or a failed call.
        /// </summary>
        public static int InsertUpdateStation(int netStationID, int device, string uncName, WorkstationStatus workstationStatus, string currentOperator)
        {
            int retVal = -1;
            if (EnsureConnectionSetup(false,false))
            {
                try { retVal = _mbl.InsertUpdateStation(CompanyNumber, netStationID, device, uncName, workstationStatus, currentOperator); }
                catch (Exception ex)
                {
                    bConnectionSetup = false;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Same arguments and -1 fallback as InsertUpdateStation, but calls the server's
        /// InsertUpdateStationWeb.
        /// </summary>
        public static int InsertUpdateStationWeb(int netStationID, int device, string uncName, WorkstationStatus workstationStatus, string currentOperator)
        {
            int retVal = -1;
            if ( EnsureConnectionSetup( false, false ) )
            {
                try
                {
                    retVal = _mbl.InsertUpdateStationWeb(CompanyNumber, netStationID, device, uncName, workstationStatus, currentOperator );
                }
                catch ( Exception ex )
                {
                    bConnectionSetup = false;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Convenience overload that sends string.Empty as the operator name, so the status update
        /// carries no operator.
        /// </summary>
        public static int UpdateWorkstationStatus(WorkstationStatus workstationStatus)
        {
            return UpdateWorkstationStatus(workstationStatus, string.Empty);
        }

        /// <summary>
        /// serverType comes first in this signature but last in the server call, and cluster and
        /// operatorName are also reordered. Keep the argument order aligned when editing.
        /// operatorName defaults to "System".
        /// </summary>
        public static string UpdateServerStatus(int serverType, WorkstationStatus workstationStatus, int cluster, string operatorName="System")
        {
            string retVal = string.Empty;

            if (EnsureConnectionSetup(false,false))
            {
                try { retVal = _mbl.UpdateServerStatus(CompanyNumber, workstationStatus, Settings.LocalMachineUNCName, operatorName, cluster, serverType); }
                catch (Exception ex)
                {
                    bConnectionSetup = false;
                }
            }
            return retVal;
        }

        public static Dictionary<string, FieldSecurityLevel> GetFieldSecurityLevelForScreen(string screenKey)
        {
            // A cached entry is returned before any operator or connection check, so after the
            // first successful fetch a screen's levels come from _fieldSecurity. Entries are keyed
            // by screenKey alone and hold the levels for the RoleId that was current when they
            // were fetched.
            if (_fieldSecurity.ContainsKey(screenKey))
                return _fieldSecurity[screenKey];
            else
            {
                // With no operator, an empty dictionary is returned and not cached, so a later
                // call made after login still queries the server.
                if (CurrentOperator == null)
                    return new Dictionary<string, FieldSecurityLevel>();
                else
                {
                    Dictionary<string, FieldSecurityLevel> fsls = null;
                    if (EnsureConnectionSetup(false,false))
                    {
                        try
                        {
                            fsls = _mbl.GetFieldSecurityLevelForScreen(CompanyNumber, CurrentOperator.RoleId, screenKey);
                            // Only non-null replies are cached. A null reply, a missing connection
                            // or a failed call returns null and leaves the key absent, so the next
                            // call retries. Add cannot hit a duplicate key here because
                            // ContainsKey was false above.
                            if (fsls != null)
                                _fieldSecurity.Add(screenKey, fsls);
                        }
                        catch (Exception ex)
                        {
                            bConnectionSetup = false;
                        }
                    }
                    return fsls;
                }
            }
        }
        /// <summary>
        /// Skips the cache lookup and queries the server whenever an operator exists. It stores the
        /// reply with the indexer, which replaces any entry that GetFieldSecurityLevelForScreen
        /// would later return.
        /// </summary>
        public static Dictionary<string, FieldSecurityLevel> GetFieldSecurityLevelForWebScreen(string screenKey)
        {
            if (CurrentOperator == null)
                return new Dictionary<string, FieldSecurityLevel>();
            else
            {
                Dictionary<string, FieldSecurityLevel> fsls = null;
                if (EnsureConnectionSetup(false, false))
                {
                    try
                    {
                        fsls = _mbl.GetFieldSecurityLevelForScreen(CompanyNumber, CurrentOperator.RoleId, screenKey);
                        if (fsls != null)
                            _fieldSecurity[screenKey] = fsls;
                    }
                    catch (Exception ex)
                    {
                        bConnectionSetup = false;
                    }
                }
                return fsls;
            }
        }

        /// <summary>
        /// No try block: exceptions from _mbl reach the caller, and bConnectionSetup is not
        /// cleared.
        /// </summary>
        public static Collection<string> GetQueryParamNames(string queryName)
        {
            if (!EnsureConnectionSetup(false,false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            return _mbl.QueryParamNames(queryName, CompanyNumber);
        }

        public static DataSet GetResultSet(string queryName, QueryParamList paramList, string orderBy, ref string pErrString)
        {
            if (!EnsureConnectionSetup(false,false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            DataSet ds = null;
            // currentOperator.OperatorId is read inside the try, so a null currentOperator makes
            // the call throw there, and the exception message lands in pErrString.
            try { ds = _mbl.GetResultSet(queryName, paramList, orderBy, ref pErrString, CompanyNumber, currentOperator.OperatorId); }
            catch (Exception ex)
            {
                bConnectionSetup = false;
                pErrString = ex.Message;
            }
            return ds;
        }

        /// <summary>
        /// A property that calls the server on every read. It yields null when the call throws.
        /// </summary>
        public static CompanyCollection GetCompanyList
        {
            get
            {
                if (!EnsureConnectionSetup(false,false))
                    throw new MBLConnectionException(ConnectionToServerMessage);
                CompanyCollection cs = null;
                try { cs = _mbl.CompanyList(); }
                catch (Exception ex)
                {
                    bConnectionSetup = false;
                }
                return cs;
            }
        }

        /// <summary>
        /// Backed by the static companyNumber. Most server calls in this class read it at call
        /// time, so changing it changes the company that every later request is scoped to.
        /// </summary>
        public static int CompanyNumber
        {
            get { return ClientData.companyNumber; }
            set { ClientData.companyNumber = value; }
        }

        /// <summary>
        /// false means either that the server reported no such badge or that the call failed. All
        /// three identifiers are sent together with CompanyNumber.
        /// </summary>
        public static bool BadgeExists(long pBadge, int pFacility, string PIVBadge)
        {
            if (!EnsureConnectionSetup(false,false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            bool retVal = false;
            try { retVal = _mbl.BadgeExists(pBadge, pFacility, PIVBadge, CompanyNumber); }
            catch (Exception ex)
            {
                bConnectionSetup = false;
            }
            return retVal;
        }

        public static long PersonBadgeCount(Guid pPersonID, ref string pErrString)
        {
            if (!EnsureConnectionSetup(false,false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            long retVal = 0;
            // Uses the companyNumber field directly, which holds the same value the CompanyNumber
            // property returns. On an exception, 0 is returned and pErrString is left as it was,
            // unlike GetPanelGuid.
            try { retVal = _mbl.PersonBadgeCount( companyNumber, pPersonID, ref pErrString); }
            catch (Exception ex)
            {
                bConnectionSetup = false;
            }
            return retVal;
        }

        /// <summary>
        /// false covers both a server answer of false and a failed call.
        /// </summary>
        public static bool CategoryCounterExists(int panel)
        {
            if (!EnsureConnectionSetup(false,false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            bool retVal = false;
            try { retVal = _mbl.CategoryCounterExists(panel, CompanyNumber); }
            catch (Exception ex)
            {
                bConnectionSetup = false;
            }
            return retVal;
        }

        public static string RemoveDedicatedAccessGroup(int pGroupNo)
        {
            if (!EnsureConnectionSetup(false,false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            string retVal = string.Empty;
            // String.Empty is returned on failure. Unlike SetDedicatedAccessGroupName, the
            // exception text is not returned.
            try { retVal = _mbl.RemoveDedicatedAccessGroup(pGroupNo, CompanyNumber); }
            catch (Exception ex)
            {
                bConnectionSetup = false;
            }
            return retVal;
        }

        public static string RemoveAccessGroupFromElevatorAG(int pGroupNo)
        {
            if (!EnsureConnectionSetup(false,false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            string retVal = string.Empty;
            // Same failure handling as RemoveDedicatedAccessGroup: String.Empty, with
            // bConnectionSetup cleared.
            try { retVal = _mbl.RemoveAccessGroupFromElevatorAG(pGroupNo, CompanyNumber); }
            catch (Exception ex)
            {
                bConnectionSetup = false;
            }
            return retVal;
        }

        /// <summary>
        /// currentOperator must not be null; its OperatorId is read inside the try, so a null
        /// operator is handled as a lost connection and the exception message is returned.
        /// </summary>
        public static string SetDedicatedAccessGroupName(bool pIsNew, string pGroupName, int pGroupNo)
        {
            if (!EnsureConnectionSetup(false,false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            string retVal = string.Empty;
            try { retVal = _mbl.SetDedicatedAccessGroupName(pIsNew, pGroupName, pGroupNo, CompanyNumber, Settings.LocalMachineUNCName, currentOperator.OperatorId); }
            catch (Exception ex)
            {
                retVal = ex.Message;
                bConnectionSetup = false;
            }
            return retVal;
        }
        public static void CheckPrivacyData(Guid personId, ref bool isEventTableUpdated)
        {
            if (!EnsureConnectionSetup(false,false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            // A null currentOperator is sent as Guid.Empty, so this call does not fail on the
            // operator lookup before login. isEventTableUpdated is passed through by ref and keeps
            // the caller's value unless the server assigns it.
            try { _mbl.CheckPrivacyData(CompanyNumber, personId, currentOperator == null ? Guid.Empty : currentOperator.OperatorId, Settings.LocalMachineUNCName, ref isEventTableUpdated); }
            catch (Exception ex)
            {
                bConnectionSetup = false;
            }
        }

        public static DataSet GetPrivacyModeDataForPersonnelView(Guid personId)
        {
            if (!EnsureConnectionSetup(false,false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            DataSet ds = null;
            // Scoped by CompanyNumber. Returns null when the call throws.
            try { ds = _mbl.GetPrivacyModeDataForPersonnelView(personId, CompanyNumber); }
            catch (Exception ex)
            {
                bConnectionSetup = false;
            }
            return ds;
        }

        public static DataSet SearchPersonnel(PersonnelSearchType pPersonnelSearchType, object pValue, ref string pErrString)
        {
            if (!EnsureConnectionSetup(false,false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            DataSet ds = null;
            // currentOperator.OperatorId is read inside the try, so a null operator ends in the
            // catch with the exception message in pErrString. pValue is forwarded as the given
            // object, unchanged.
            try { ds = _mbl.SearchPersonnel(pPersonnelSearchType, pValue, ref pErrString, currentOperator.OperatorId, CompanyNumber); }
            catch (Exception ex)
            {
                bConnectionSetup = false;
                pErrString = ex.Message;
            }
            return ds;
        }

        public static void AddUserFieldTab(QueryParamList pList, ref string pErrString)
        {
            if (!EnsureConnectionSetup(false,false))
                throw new MBLConnectionException(ConnectionToServerMessage);
            // Failure is reported only through pErrString. The server may set it, and an exception
            // replaces it with the exception's message. The operator ID is read inside the try, as
            // in SearchPersonnel.
            try { _mbl.AddUserFieldTab(pList, currentOperator.OperatorId, CompanyNumber, ref pErrString); }
            catch (Exception ex)
            {
                bConnectionSetup = false;
                pErrString = ex.Message;
            }
        }

        #endregion
    }
}
