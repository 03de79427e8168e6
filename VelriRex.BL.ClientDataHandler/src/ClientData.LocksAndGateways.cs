/*
 * Forwards user-field, personnel, badge, access-group, batch-edit, lock, panel and
 * wireless-gateway requests from the client to the server object held in _mbl, adding the current
 * operator's id and CompanyNumber where the server call takes them. Nearly every method first
 * calls EnsureConnectionSetup and throws MBLConnectionException with ConnectionToServerMessage
 * when it returns false; GetComServerIPList returns null instead. Every catch block clears the
 * static bConnectionSetup flag that all these methods share. Depending on the method, a failure
 * then reaches the caller as text in a ref error string, as the returned string, as a DataSet or
 * Guid left at its default, or as a new MBLConnectionException. Most DataSet results pass through
 * ValidDataSet before they are returned, while the repeater and gateway status calls return the
 * server's DataSet directly or null.
 */
using System;
using System.Collections;
using System.Data;
using Telratix.Common;
using Microsoft.Win32;

using VelriRex.KnownObjects;
using CardAccess.Settings;

using VelriRex.Languages;

using VelriRex.Messaging.Common;
using VelriRex.Logging;

namespace VelriRex.BL.ClientDataHandler
{
    public partial class ClientData
    {
        #region User Field Handler
        /// <summary>
        /// Sends the user-field tab changes in pList to the server, tagged with currentOperator's
        /// id and CompanyNumber. The server may write its own message into pErrString. If the call
        /// throws, pErrString is overwritten with the exception message and nothing propagates, so
        /// only the connection check can throw out of this method.
        /// </summary>
        public static void UpdateUserFieldTab(QueryParamList pList, ref string pErrString)
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                _mbl.UpdateUserFieldTab(pList, currentOperator.OperatorId, CompanyNumber, ref pErrString);
            }
            catch (Exception e)
            {
                // Clearing bConnectionSetup is how every catch block in this file records a failed
                // call, and pErrString then carries the only detail the caller receives.
                bConnectionSetup = false;
                pErrString = e.Message;
            }
        }

        /// <summary>
        /// Same contract as UpdateUserFieldTab: a failed connection check throws, while a server
        /// exception is reduced to its message in pErrString.
        /// </summary>
        public static void DeleteUserFieldTab(QueryParamList pList, ref string pErrString)
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                _mbl.DeleteUserFieldTab(pList, currentOperator.OperatorId, CompanyNumber, ref pErrString);
            }
            catch (Exception e)
            {
                bConnectionSetup = false;
                pErrString = e.Message;
            }
        }

        /// <summary>
        /// Adds a user-field definition from pList. A server exception is not rethrown, so callers
        /// must check pErrString to learn whether the definition was created.
        /// </summary>
        public static void AddUserFieldDef(QueryParamList pList, ref string pErrString)
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                _mbl.AddUserFieldDef(pList, currentOperator.OperatorId, CompanyNumber, ref pErrString);
            }
            catch (Exception e)
            {
                bConnectionSetup = false;
                pErrString = e.Message;
            }
        }

        /// <summary>
        /// Updates a user-field definition. It reads currentOperator directly, like the other
        /// user-field methods, with no null guard of its own.
        /// </summary>
        public static void UpdateUserFieldDef(QueryParamList pList, ref string pErrString)
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                _mbl.UpdateUserFieldDef(pList, currentOperator.OperatorId, CompanyNumber, ref pErrString);
            }
            catch (Exception e)
            {
                bConnectionSetup = false;
                pErrString = e.Message;
            }
        }

        /// <summary>
        /// Deletes a user-field definition. It uses the same parameter order as the add and update
        /// calls: list, operator id, company, then the error string.
        /// </summary>
        public static void DeleteUserFieldDef(QueryParamList pList, ref string pErrString)
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                _mbl.DeleteUserFieldDef(pList, currentOperator.OperatorId, CompanyNumber, ref pErrString);
            }
            catch (Exception e)
            {
                bConnectionSetup = false;
                pErrString = e.Message;
            }
        }

        /// <summary>
        /// Same shape as DeleteUserFieldDef, but forwards to the server's DeleteUserField call.
        /// Callers must check pErrString for failure because nothing is thrown after the connection
        /// check.
        /// </summary>
        public static void DeleteUserField(QueryParamList pList, ref string pErrString)
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                _mbl.DeleteUserField(pList, currentOperator.OperatorId, CompanyNumber, ref pErrString);
            }
            catch (Exception e)
            {
                bConnectionSetup = false;
                pErrString = e.Message;
            }
        }
        #endregion
        #region Personnel
        /// <summary>
        /// Passes a user-field id and a value to the server's personnel search, with the error
        /// string placed before the operator id and company in this call. Unlike the lock and panel
        /// lookups further down, the result is returned as the server gave it, without
        /// ValidDataSet. It stays null when the call throws, and pErrString then holds the message.
        /// </summary>
        public static DataSet SearchPersonnelCustom(int pUserFieldId, object pValue, ref string pErrString)
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
            DataSet ds = null;
            try
            {
                ds = _mbl.SearchPersonnelCustom(pUserFieldId, pValue, ref pErrString, currentOperator.OperatorId, CompanyNumber);
            }
            catch (Exception e)
            {
                bConnectionSetup = false;
                pErrString = e.Message;
            }
            return ds;
        }

        /// <summary>
        /// Returns the server's message, or the exception text when the call throws.
        /// </summary>
        public static string DeleteBadge(QueryParamList pParmList, Guid pBadgeObjectId)
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
            string errMsg = null;
            try
            {
                // A null CurrentOperator is sent as Guid.Empty instead of being dereferenced. The
                // local machine's UNC name from Settings is also sent with the request. This
                // method reads the CurrentOperator property, while the user-field methods above
                // read the currentOperator field.
                errMsg = _mbl.DeleteBadge(pParmList, CompanyNumber, pBadgeObjectId, CurrentOperator == null ? Guid.Empty : CurrentOperator.OperatorId, Settings.LocalMachineUNCName);
            }
            catch (Exception e)
            {
                bConnectionSetup = false;
                errMsg = e.Message;
            }
            return errMsg;
        }
        #endregion
        #region Access Group

        /// <summary>
        /// This is the only method here that returns null, rather than throwing, when
        /// EnsureConnectionSetup fails. Callers must therefore handle a null list both for a
        /// missing connection and for a failed call. pErrString is left untouched in the first case
        /// and holds the exception message in the second.
        /// </summary>
        public static ArrayList GetComServerIPList(ref string pErrString)
        {
            ArrayList IPList = null;
            if (!EnsureConnectionSetup())
                return IPList;
            try
            {
                IPList = _mbl.GetComServerIPList(CompanyNumber, ref pErrString);
            }
            catch (Exception e)
            {
                bConnectionSetup = false;
                pErrString = e.Message;
            }
            return IPList;
        }

        /// <summary>
        /// Looks up the Guid for access group number pAGroupNo within CompanyNumber. When the call
        /// throws, Guid.Empty is returned and pErrString holds the exception message.
        /// </summary>
        public static Guid GetAccessGroupGuid(int pAGroupNo, ref string pErrString)
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
            Guid Id = Guid.Empty;
            try
            {
                Id = _mbl.GetAccessGroupGuid(CompanyNumber, pAGroupNo, ref pErrString);
            }
            catch (Exception e)
            {
                bConnectionSetup = false;
                pErrString = e.Message;
            }
            return Id;
        }

        /// <summary>
        /// Sends the column name and display name with the company number, and the server may
        /// report an id back through pNewId. The returned string is either the server's reply or,
        /// when the call throws, the exception message. Both are plain strings, so the caller
        /// cannot tell them apart by type.
        /// </summary>
        public static string CheckAddLookup(string pColName, string pDisplayName, ref int pNewId)
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
            string result = string.Empty;
            try
            {
                result = _mbl.CheckAddLookup(pColName, pDisplayName, ref pNewId, CompanyNumber);
            }
            catch (Exception e)
            {
                bConnectionSetup = false;
                result = e.Message;
            }
            return result;
        }

        /// <summary>
        /// Runs a server-side batch edit described by pBatchModifyData, reporting counts through
        /// the four ref longs and progress through batchProcess. Before sending, the method writes
        /// the operator id and workstation name onto the caller's object. A null pBatchModifyData
        /// skips the server call entirely, leaving pErrString and all counts as passed in, although
        /// the connection check has already run.
        /// </summary>
        public static void BatchModify(BatchModifyData pBatchModifyData, ref string pErrString, ref long pChangeCount, ref long pNewCount, ref long finalChangeCount, ref long finalNewCount, INotifyBatchProgress batchProcess)
        {
            // Every trace line checks both that Log exists and that debug is enabled, so logging
            // never runs when Log is missing or debug output is off.
            if (Log != null && Log.IsDebugEnabled)
                Log.DebugFormat("BatchModify: BatchModify() started..");

            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);

            if (pBatchModifyData != null)
            {
                // currentOperator is dereferenced here, before the try, so an exception from this
                // line is not caught by the handler below.
                pBatchModifyData.OperatorId = currentOperator.OperatorId;
                pBatchModifyData.LastWorkStation = WorkStationName;

                try
                {
                    if (Log != null && Log.IsDebugEnabled)
                        Log.DebugFormat("BatchModify: BatchModify() executing _mbl.BatchModify()..");

                    _mbl.BatchModify(pBatchModifyData, CompanyNumber, ref pErrString, ref pChangeCount, ref pNewCount, ref finalChangeCount, ref finalNewCount, batchProcess);

                    // The audit entry is written only when the server left pErrString null or
                    // empty, and LogAudit's returned string then replaces pErrString. The entry
                    // records the badge range: for example, BadgeLow 100 and BadgeHigh 250 give
                    // "Batch Badges from 100 thru 250".
                    if (string.IsNullOrEmpty(pErrString))
                    {
                        pErrString = LogAudit(LanguageLoader.GetText("BatchModifyView_BatchModifyBadges"), string.Format("Batch Badges from {0} thru {1}", pBatchModifyData.BadgeLow, pBatchModifyData.BadgeHigh));
                    }
                }
                catch (Exception e)
                {
                    // Exceptions from either the server call or LogAudit end up here. The full
                    // exception, including its stack trace, is written to the debug log before
                    // only its message is kept in pErrString.
                    if (Log != null && Log.IsDebugEnabled)
                        Log.DebugFormat("BatchModify: BatchModify() Error: {0}", e);
                    bConnectionSetup = false;
                    pErrString = e.Message;
                }
                finally
                {

                }
            }

            if (Log != null && Log.IsDebugEnabled)
                Log.DebugFormat("BatchModify: BatchModify() completed..");
        }

        /// <summary>
        /// Sends bmType, keyvalue and newValue with the company number. It returns the server's
        /// string, or the exception message when the call throws. errMsg starts as string.Empty, so
        /// an empty result means only that the server returned empty text.
        /// </summary>
        public static string SingleFieldBatchModify(SingleFieldBatchModifyType bmType, int keyvalue, string newValue)
        {
            string errMsg = string.Empty;

            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);

            try
            {
                errMsg = _mbl.SingleFieldBatchModify(CompanyNumber, bmType, keyvalue, newValue);
            }
            catch (Exception e)
            {
                bConnectionSetup = false;
                errMsg = e.Message;
            }
            return errMsg;
        }
        #endregion

        #region .NET MBL Access
        /// <summary>
        /// Returns false both when the server reports false and when the call throws. The exception
        /// is discarded apart from clearing bConnectionSetup, so false does not by itself show the
        /// feature is off.
        /// </summary>
        public static bool IsWirelessLockEnabled(string uncName)
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
            bool result = false;
            try
            {
                result = _mbl.IsWirelessLockEnabled(uncName);
            }
            catch (Exception e)
            {
                bConnectionSetup = false;
            }
            return result;
        }

        /// <summary>
        /// The DataSet lookups from here on share one shape: throw if EnsureConnectionSetup fails,
        /// otherwise swallow any server exception, leave ds null and return ValidDataSet(ds). A
        /// failed call therefore gives callers whatever ValidDataSet returns for null.
        /// </summary>
        public static DataSet CheckLockScheduledChange(int pnl)
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
            DataSet ds = null;
            try
            {
                ds = _mbl.CheckLockScheduledChange(pnl);
            }
            catch (Exception e)
            {
                bConnectionSetup = false;
            }
            return ValidDataSet(ds);
        }

        /// <summary>
        /// Forwards ZENMEZONo and area unchanged and adds no company number or operator id. A
        /// server exception gives ValidDataSet(null) rather than an error.
        /// </summary>
        public static DataSet GetLockdownLocks(int ZENMEZONo, int area)
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
            DataSet ds = null;
            try
            {
                ds = _mbl.GetLockdownLocks(ZENMEZONo, area);
            }
            catch (Exception e)
            {
                bConnectionSetup = false;
            }
            return ValidDataSet(ds);
        }

        /// <summary>
        /// Throws MBLConnectionException when the call fails, so a failure is never returned as
        /// an hour.
        /// </summary>
        public static int GetUTCHourForPanel(int pnl, int hour)
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
            // 0 comes back only when the server itself returns 0, because every failure path below
            // throws instead.
            int retVal = 0;
            try
            {
                retVal = _mbl.GetUTCHourForPanel(pnl, hour, CompanyNumber);
            }
            catch (Exception e)
            {
                bConnectionSetup = false;
                // Only the message is carried into the new exception. The original exception and
                // its stack trace are not attached as an inner exception.
                throw new MBLConnectionException(e.Message);
            }
            return retVal;
        }

        /// <summary>
        /// Forwards a QueryParamList built by the caller as it is, so any company or operator
        /// filter must already be in param.
        /// </summary>
        public static DataSet GetMCom(QueryParamList param)
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
            DataSet ds = null;
            try
            {
                ds = _mbl.GetMCom(param);
            }
            catch (Exception e)
            {
                bConnectionSetup = false;
            }
            return ValidDataSet(ds);
        }

        /// <summary>
        /// Sends the com number and ZENMEZONo in that order. Both are int, so swapped arguments
        /// would still compile.
        /// </summary>
        public static DataSet GetPanelsForCom(int pCom, int pZENMEZONo)
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
            DataSet ds = null;
            try
            {
                ds = _mbl.GetPanelsForCom(pCom, pZENMEZONo);
            }
            catch (Exception e)
            {
                bConnectionSetup = false;
            }
            return ValidDataSet(ds);
        }

        /// <summary>
        /// The badge number is a long while the facility is an int, matching the server call's
        /// signature. No company number is added here.
        /// </summary>
        public static DataSet GetBadgeName(long pBadge, int pFacility)
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
            DataSet ds = null;
            try
            {
                ds = _mbl.GetBadgeName(pBadge, pFacility);
            }
            catch (Exception e)
            {
                bConnectionSetup = false;
            }
            return ValidDataSet(ds);
        }

        #region Alert Message Helpers
        /// <summary>
        /// GetLockForAlert is keyed by a lock id string. The reader, relay and category-counter
        /// helpers that follow take a panel number plus an item number instead. All of them use the
        /// same swallow-and-ValidDataSet failure handling.
        /// </summary>
        public static DataSet GetLockForAlert(string lockid)
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
            DataSet ds = null;
            try
            {
                ds = _mbl.GetLockForAlert(lockid);
            }
            catch (Exception e)
            {
                bConnectionSetup = false;
            }
            return ValidDataSet(ds);
        }

        /// <summary>
        /// Sends the panel and reader numbers in that order. Both are int, so the compiler will not
        /// catch swapped arguments.
        /// </summary>
        public static DataSet GetReaderForAlert(int panel, int reader)
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
            DataSet ds = null;
            try
            {
                ds = _mbl.GetReaderForAlert(panel, reader);
            }
            catch (Exception e)
            {
                bConnectionSetup = false;
            }
            return ValidDataSet(ds);
        }

        /// <summary>
        /// Same shape as GetReaderForAlert, with a relay number as the second key.
        /// </summary>
        public static DataSet GetRelayForAlert(int panel, int relay)
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
            DataSet ds = null;
            try
            {
                ds = _mbl.GetRelayForAlert(panel, relay);
            }
            catch (Exception e)
            {
                bConnectionSetup = false;
            }
            return ValidDataSet(ds);
        }

        /// <summary>
        /// Same shape as GetReaderForAlert, with a category-counter number as the second key.
        /// </summary>
        public static DataSet GetCategoryCounterForAlert(int panel, int cat)
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
            DataSet ds = null;
            try
            {
                ds = _mbl.GetCategoryCounterForAlert(panel, cat);
            }
            catch (Exception e)
            {
                bConnectionSetup = false;
            }
            return ValidDataSet(ds);
        }

        /// <summary>
        /// Takes no key at all, so the result is whatever the server returns for the whole system.
        /// </summary>
        public static DataSet GetSystemForAlert()
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
            DataSet ds = null;
            try
            {
                ds = _mbl.GetSystemForAlert();
            }
            catch (Exception e)
            {
                bConnectionSetup = false;
            }
            return ValidDataSet(ds);
        }

        /// <summary>
        /// The bool argument is passed through unchanged, and this wrapper does nothing else with
        /// it.
        /// </summary>
        public static DataSet GetAreaNameAndActivate(int apbArea, bool yes)
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
            DataSet ds = null;
            try
            {
                ds = _mbl.GetAreaNameAndActivate(apbArea, yes);
            }
            catch (Exception e)
            {
                bConnectionSetup = false;
            }
            return ValidDataSet(ds);
        }
		
		        /// <summary>
		        /// Uses sched as the only key and adds neither company number nor operator.
		        /// </summary>
		        public static DataSet GetTimezone(int sched)
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
            DataSet ds = null;
            try
            {
                ds = _mbl.GetTimezone(sched);
            }
            catch (Exception e)
            {
                bConnectionSetup = false;
            }
            return ValidDataSet(ds);
        }

        /// <summary>
        /// Takes no filter, so neither company nor operator narrows the result at this layer.
        /// </summary>
        public static DataSet GetAllTimeSchedules()
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
            DataSet ds = null;
            try
            {
                ds = _mbl.GetAllTimeSchedules();
            }
            catch (Exception e)
            {
                
                bConnectionSetup = false;
            }
            return ValidDataSet(ds);
        }

        /// <summary>
        /// Has no parameters and no company filter here, like GetAllTimeSchedules.
        /// </summary>
        public static DataSet GetHolidays()
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
            DataSet ds = null;
            try
            {
                ds = _mbl.GetHolidays();
            }
            catch (Exception e)
            {
                
                bConnectionSetup = false;
            }
            return ValidDataSet(ds);
        }

        /// <summary>
        /// Has no parameters, and any failure gives ValidDataSet(null) rather than an exception.
        /// </summary>
        public static DataSet GetBadgeFormats()
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
            DataSet ds = null;
            try
            {
                ds = _mbl.GetBadgeFormats();
            }
            catch (Exception e)
            {
                
                bConnectionSetup = false;
            }
            return ValidDataSet(ds);
        }

        /// <summary>
        /// Keyed by panel number alone, as are the category-counter and access-group lookups that
        /// follow.
        /// </summary>
        public static DataSet GetFacilitys(int pnlno)
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
            DataSet ds = null;
            try
            {
                ds = _mbl.GetFacilitys(pnlno);
            }
            catch (Exception e)
            {
                
                bConnectionSetup = false;
            }
            return ValidDataSet(ds);
        }

        /// <summary>
        /// Keyed only by panel number. A thrown exception is swallowed after clearing
        /// bConnectionSetup.
        /// </summary>
        public static DataSet GetCategoryCounters(int pnlno)
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
            DataSet ds = null;
            try
            {
                ds = _mbl.GetCategoryCounters(pnlno);
            }
            catch (Exception e)
            {
                
                bConnectionSetup = false;
            }
            return ValidDataSet(ds);
        }

        /// <summary>
        /// Keyed only by panel number. It shares the null-on-failure handling of the other DataSet
        /// lookups.
        /// </summary>
        public static DataSet GetAGForPanel(int pnlno)
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
            DataSet ds = null;
            try
            {
                ds = _mbl.GetAGForPanel(pnlno);
            }
            catch (Exception e)
            {
                
                bConnectionSetup = false;
            }
            return ValidDataSet(ds);
        }

        /// <summary>
        /// GetApbLocks, GetApbAreaLocks and GetAllApbLocks differ only in their keys: ZENMEZONo
        /// plus area here, and ZENMEZONo alone in the other two.
        /// </summary>
        public static DataSet GetApbLocks(int ZENMEZONo, int area)
        {
            DataSet ds = null;
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                ds = _mbl.GetApbLocks(ZENMEZONo, area);
            }
            catch (Exception e)
            {
                
                bConnectionSetup = false;
            }
            return ValidDataSet(ds);
        }

        /// <summary>
        /// Sends ZENMEZONo only. ds is declared before the connection check, but since the check
        /// throws, that does not change what is returned.
        /// </summary>
        public static DataSet GetApbAreaLocks(int ZENMEZONo)
        {
            DataSet ds = null;
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                ds = _mbl.GetApbAreaLocks(ZENMEZONo);
            }
            catch (Exception e)
            {
                
                bConnectionSetup = false;
            }
            return ValidDataSet(ds);
        }

        /// <summary>
        /// Sends ZENMEZONo only, like GetApbAreaLocks, but to the server's GetAllApbLocks call.
        /// </summary>
        public static DataSet GetAllApbLocks(int ZENMEZONo)
        {
            DataSet ds = null;
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                ds = _mbl.GetAllApbLocks(ZENMEZONo);
            }
            catch (Exception e)
            {
                
                bConnectionSetup = false;
            }
            return ValidDataSet(ds);
        }

        /// <summary>
        /// newweek is forwarded as given, and this method applies no date logic of its own.
        /// </summary>
        public static DataSet GetLocksChanged(int pnlno, bool newweek)
        {
            DataSet ds = null;
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                ds = _mbl.GetLocksChanged(pnlno, newweek);
            }
            catch (Exception e)
            {
                
                bConnectionSetup = false;
            }
            return ValidDataSet(ds);
        }
                
        /// <summary>
        /// Keyed by panel number, and it returns ValidDataSet(null) when the server call throws.
        /// </summary>
        public static DataSet CheckSchedUpdates(int pnlno)
        {
            DataSet ds = null;
			if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                ds = _mbl.CheckSchedUpdates(pnlno);
            }
            catch (Exception e)
            {
                
                bConnectionSetup = false;
            }
            return ValidDataSet(ds);
        }

        /// <summary>
        /// Asks the server's dedicated GetLockForGateway call for the locks of one panel number.
        /// </summary>
        public static DataSet GetLockForGateway(int pnlno)
        {
            DataSet ds = null;
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                ds = _mbl.GetLockForGateway(pnlno);
            }
            catch (Exception e)
            {
                
                bConnectionSetup = false;
            }
            return ValidDataSet(ds);
        }
		
		
		        /// <summary>
		        /// Unlike its neighbours, this method runs the named query
		        /// GetSelectedLockWithPanelHoliday through GetResultSet with a single Int32
		        /// parameter PnlNo, instead of calling a dedicated _mbl method. Because
		        /// GetResultSet is called inside the try, its exceptions also clear
		        /// bConnectionSetup and leave ds null.
		        /// </summary>
		        public static DataSet GetLockForGatewayWithPanelHoliday(int pnlno)
        {
            DataSet ds = null;
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                QueryParamList param = new QueryParamList();
                param.AddParam("PnlNo", DbType.Int32, pnlno);
                ds = GetResultSet("GetSelectedLockWithPanelHoliday", param);
            }
            catch (Exception e)
            {
                
                bConnectionSetup = false;
            }
            return ValidDataSet(ds);
        }		
		
		

		/// <summary>
		/// Sends comport and hcsno in that order. Both are int, so argument order is not checked by
		/// the compiler.
		/// </summary>
		public static DataSet LockAddressForGateway(int comport, int hcsno)
		{
			DataSet ds = null;
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
			try
			{
				ds = _mbl.LockAddressForGateway( comport, hcsno );
			}
			catch( Exception e)
			{
				
				bConnectionSetup = false;
			}
			return ValidDataSet(ds);
		}

		/// <summary>
		/// The lock id is forwarded as a string and is not validated or trimmed here.
		/// </summary>
		public static DataSet GetLockFromLockId( string lockid )
		{
			DataSet ds = null;
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
			try
			{
				ds = _mbl.GetLockFromLockId( lockid );
			}
			catch( Exception e)
			{
				
				bConnectionSetup = false;
			}
			return ValidDataSet(ds);
		}

		/// <summary>
		/// Sends comport then pnlno, without the company number that GetPanelStatus adds.
		/// </summary>
		public static DataSet GetLockStatus( int comport, int pnlno )
		{
            DataSet ds = null;
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
			try
			{
                ds = _mbl.GetLockStatus(comport, pnlno);
			}
			catch( Exception e)
			{
				
				bConnectionSetup = false;
			}
			return ValidDataSet(ds);
		}

        /// <summary>
        /// Adds CompanyNumber to hcsno and pnlno. GetAllPanelsStatus also adds it, while the lock
        /// status reads around these two do not.
        /// </summary>
        public static DataSet GetPanelStatus(int hcsno, int pnlno)
		{
			DataSet ds = null;
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
			try
			{
                ds = _mbl.GetPanelStatus(hcsno, pnlno, CompanyNumber);
			}
			catch( Exception e)
			{
				
				bConnectionSetup = false;
			}
			return ValidDataSet(ds);
		}

        /// <summary>
        /// Same as GetPanelStatus but without a panel number, so the result covers every panel the
        /// server returns for hcsno and the company.
        /// </summary>
        public static DataSet GetAllPanelsStatus(int hcsno)
        {
            DataSet ds = null;
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                ds = _mbl.GetAllPanelsStatus(hcsno, CompanyNumber);
            }
            catch (Exception e)
            {

                bConnectionSetup = false;
            }
            return ValidDataSet(ds);
        }

		/// <summary>
		/// Keyed only by com port and returned through ValidDataSet.
		/// </summary>
		public static DataSet GetLocksStatusByComPort( int comport )
		{
			DataSet ds = null;
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
			try
			{
				ds = _mbl.GetLocksStatusByComPort( comport );
			}
			catch( Exception e)
			{
				
				bConnectionSetup = false;
			}
			return ValidDataSet(ds);
		}

		/// <summary>
		/// Cluster, ComPort and LockAddress are forwarded in that order. All three are int, so
		/// swapped arguments still compile.
		/// </summary>
		public static DataSet GetNewLock( int Cluster, int ComPort, int LockAddress )
		{
			DataSet ds = null;
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
			try
			{
				ds = _mbl.GetNewLock( Cluster, ComPort, LockAddress );
			}
			catch( Exception e)
			{
				
				bConnectionSetup = false;
			}
			return ValidDataSet(ds);
		}

		/// <summary>
		/// Returns the server's DataSet directly, without ValidDataSet, and gives null when the
		/// call throws. The same contract holds for GetGatewayStatus and StatusForAllGateways.
		/// </summary>
		public static DataSet GetRepeaterStatus( int hcsno, int comport, int rf )
		{
			if (!EnsureConnectionSetup())
				throw new MBLConnectionException( ConnectionToServerMessage );
			try
			{
				return _mbl.GetRepeaterStatus( hcsno, comport, rf );
			}
			catch( Exception )
			{
				bConnectionSetup = false;
			}

			return null;
		}

		/// <summary>
		/// The MAC address string is forwarded unchanged. A thrown exception gives null rather than
		/// ValidDataSet(null).
		/// </summary>
		public static DataSet GetGatewayStatus( string macaddress )
		{
			if (!EnsureConnectionSetup())
				throw new MBLConnectionException( ConnectionToServerMessage );
			try
			{
				return _mbl.GetGatewayStatus( macaddress );
			}
			catch( Exception )
			{
				bConnectionSetup = false;
			}

			return null;
		}

		/// <summary>
		/// Has no key and returns the server's DataSet unfiltered by ValidDataSet, or null on
		/// failure.
		/// </summary>
		public static DataSet StatusForAllGateways()
		{
			if (!EnsureConnectionSetup())
				throw new MBLConnectionException( ConnectionToServerMessage );
			try
			{
				return _mbl.StatusForAllGateways();
			}
			catch( Exception )
			{
				bConnectionSetup = false;
			}

			return null;
		}

		/// <summary>
		/// Looks up com data by MAC address and passes the result through ValidDataSet, unlike
		/// GetGatewayStatus.
		/// </summary>
		public static DataSet GetComFromMac( string MACAddress )
		{
			DataSet ds = null;
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
			try
			{
				ds = _mbl.GetComFromMac( MACAddress );
			}
			catch( Exception e)
			{
				
				bConnectionSetup = false;
			}
			return ValidDataSet(ds);
		}

		/// <summary>
		/// Returns the exception text when the call throws; a successful save may return an
		/// empty string.
		/// </summary>
		public static string SaveComFromMac( QueryParamList param )
		{
			string result = string.Empty;
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
			try
			{
				// CompanyNumber is passed alongside param, so the caller does not need to put it
				// in the list.
				result = _mbl.SaveComFromMac( param, CompanyNumber );
			}
			catch( Exception e)
			{
				result = e.Message;
				
				bConnectionSetup = false;
			}
			return result;
		}

		/// <summary>
		/// Sends comport and ZENMEZONo without the company number that SaveComFromMac adds.
		/// </summary>
		public static DataSet GetComFromComPort( int comport, int ZENMEZONo )
		{
			DataSet ds = null;
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
			try
			{
				ds = _mbl.GetComFromComPort( comport, ZENMEZONo );
			}
			catch( Exception e)
			{
				
				bConnectionSetup = false;
			}
			return ValidDataSet(ds);
		}

		/// <summary>
		/// Returns the caObjectId of the first row when ValidDataSet gives a non-null set, and
		/// Guid.Empty otherwise. Reading Tables[0].Rows[0] and the Guid cast both run inside the
		/// try, so their exceptions are handled like a server failure: Guid.Empty is returned and
		/// bConnectionSetup is cleared.
		/// </summary>
		public static Guid LockExists( int address, int hcsno, int comport )
		{
			Guid result = Guid.Empty;
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
			try
			{
				DataSet ds = ValidDataSet(_mbl.LockExists( address, hcsno, comport ));
				if ( ds != null )
				{
					result = (Guid)ds.Tables[0].Rows[0]["caObjectId"];
				}
			}
			catch( Exception e)
			{
				
				bConnectionSetup = false;
			}
			return result;
		}

		/// <summary>
		/// Keyed by panel number alone, and returned through ValidDataSet.
		/// </summary>
		public static DataSet GetPanelFromNumber( int pnlno )
		{
			DataSet ds = null;
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
			try
			{
				ds = _mbl.GetPanelFromNumber( pnlno );
			}
			catch( Exception e)
			{
				
				bConnectionSetup = false;
			}
			return ValidDataSet(ds);
		}

        /// <summary>
        /// Builds the OperatorID filter from CurrentOperator and delegates to the overload, which
        /// performs the connection check. This overload has no connection check of its own, and
        /// CurrentOperator is read before any try block.
        /// </summary>
        public static DataSet GetAllWirelessComPorts()
        {
            QueryParamList qpl = new QueryParamList();
            qpl.AddParam("OperatorID", DbType.Guid, CurrentOperator.OperatorId);
            return GetAllWirelessComPorts(qpl);
        }

        /// <summary>
        /// Forwards the caller's list unchanged, so the caller chooses whether an operator filter
        /// is applied.
        /// </summary>
        public static DataSet GetAllWirelessComPorts(QueryParamList qpl)
        {
            DataSet ds = null;
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                ds = _mbl.GetAllWirelessComPorts(qpl);
            }
            catch (Exception e)
            {
                
                bConnectionSetup = false;
            }
            return ValidDataSet(ds);
        }

        /// <summary>
        /// The Workstation argument is sent as the ZENMEZONo parameter. The list is built inside
        /// the try, so an exception while building it is handled like a server failure.
        /// </summary>
        public static DataSet GetWirelessComPorts(int Workstation)
        {
            DataSet ds = null;
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                QueryParamList qpl = new QueryParamList();
                qpl.AddParam("ZENMEZONo", DbType.Int32, Workstation);
                // Unlike GetWirelessGatewaysWithStatus, the operator filter is optional here;
                // without an operator the query runs with ZENMEZONo only.
                if (CurrentOperator != null)
                    qpl.AddParam("OperatorID", DbType.Guid, CurrentOperator.OperatorId);
                ds = _mbl.GetWirelessComPorts(qpl);
            }
            catch (Exception e)
            {
                
                bConnectionSetup = false;
            }
            return ValidDataSet(ds);
        }

        /// <summary>
        /// Workstation again becomes ZENMEZONo. Both parameters are added inside the try before the
        /// server call.
        /// </summary>
        public static DataSet GetWirelessGatewaysWithStatus(int Workstation)
        {
            DataSet ds = null;
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                QueryParamList qpl = new QueryParamList();
                qpl.AddParam("ZENMEZONo", DbType.Int32, Workstation);
                qpl.AddParam("OperatorID", DbType.Guid, CurrentOperator.OperatorId);
                ds = _mbl.GetWirelessGatewaysWithStatus(qpl);
            }
            catch (Exception e)
            {                
                bConnectionSetup = false;
            }
            return ValidDataSet(ds);
        }

        /// <summary>
        /// The partition id is passed as a string and is not parsed here.
        /// </summary>
        public static DataSet GetWirelessGatewaysStatusWithPartition(string pPartitionID)
        {
            DataSet ds = null;
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                ds = _mbl.GetWirelessGatewaysStatusWithPartition(pPartitionID);
            }
            catch (Exception e)
            {

                bConnectionSetup = false;
            }
            return ValidDataSet(ds);
        }

		/// <summary>
		/// Sends the port and workstation numbers in that order to the server's GetLocksInComPort
		/// call.
		/// </summary>
		public static DataSet GetLocksInComPort( int port, int workstation )
		{
			DataSet ds = null;
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
			try
			{
				ds = _mbl.GetLocksInComPort( port, workstation );
			}
			catch( Exception e)
			{
				
				bConnectionSetup = false;
			}
			return ValidDataSet(ds);
		}

		/// <summary>
		/// Keyed only by workstation number.
		/// </summary>
		public static DataSet GetLockIPs( int workstation )
		{
			DataSet ds = null;
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
			try
			{
				ds = _mbl.GetLockIPs( workstation );
			}
			catch( Exception e)
			{
				
				bConnectionSetup = false;
			}
			return ValidDataSet(ds);
		}

		/// <summary>
		/// Forwards to the server's GetLocksForCom with comport first, then hcsno.
		/// </summary>
		public static DataSet GetLocksforCom( int comport, int hcsno )
		{
			DataSet ds = null;
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
			try
			{
				ds = _mbl.GetLocksForCom( comport, hcsno );
			}
			catch( Exception e)
			{
				
				bConnectionSetup = false;
			}
			return ValidDataSet(ds);
		}

		/// <summary>
		/// Keyed only by hcsno, and returns ValidDataSet(null) if the server call throws.
		/// </summary>
		public static DataSet GetUnAssignedLock( int hcsno )
		{
			DataSet ds = null;
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
			try
			{
				ds = _mbl.GetUnAssignedLock( hcsno );
			}
			catch( Exception e)
			{
				
				bConnectionSetup = false;
			}
			return ValidDataSet(ds);
		}

		/// <summary>
		/// Same shape as GetUnAssignedLock, but for com ports.
		/// </summary>
		public static DataSet GetUnAssignedComPorts( int hcsno )
		{
			DataSet ds = null;
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
			try
			{
				ds = _mbl.GetUnAssignedComPorts( hcsno );
			}
			catch( Exception e)
			{
				
				bConnectionSetup = false;
			}
			return ValidDataSet(ds);
		}

        /// <summary>
        /// Returns one more than the PnlNo the server reports. With no rows it returns 1; on
        /// failure it throws MBLConnectionException. For example, a reported PnlNo of 12 gives 13. CheckIntNull's handling of a
        /// null PnlNo is not shown.
        /// </summary>
        public static int GetNextPanel()
        {
            int result = 1;
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
            try
            {
                DataSet ds = ValidDataSet(_mbl.GetNextPanel());
                if (ds == null)
                    result = 1;
                else
                    result = (Telratix.Common.MiscUtils.CheckIntNull("PnlNo", ds.Tables[0].Rows[0])) + 1;
            }
            catch (Exception e)
            {
                
                bConnectionSetup = false;
                // Throwing here, instead of falling through, keeps a failure from ever being
                // reported as the default panel number 1.
                throw new MBLConnectionException(e.Message);
            }
            return result;
        }

		/// <summary>
		/// Returns the server's message, or the exception text when the call throws. This method and
		/// UpdateLockStatus are the only status writers, and both pass the company number.
		/// </summary>
		public static string InsertLockStatus( QueryParamList param )
		{
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
			try
			{
				return _mbl.InsertLockStatus( param, CompanyNumber );
			}
			catch( Exception e )
			{
				bConnectionSetup = false;
				// Returning the message rather than throwing means the caller must inspect the
				// string to detect a failure.
				return e.Message;
			}
			return null;
		}

		/// <summary>
		/// Same contract as InsertLockStatus, forwarding param and CompanyNumber to the server's
		/// UpdateLockStatus call.
		/// </summary>
		public static string UpdateLockStatus( QueryParamList param )
		{
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);
			try
			{
				return _mbl.UpdateLockStatus( param, CompanyNumber );
			}
			catch( Exception e )
			{
				bConnectionSetup = false;
				return e.Message;
			}
			return null;
		}
        #endregion


        #endregion

    }
}
