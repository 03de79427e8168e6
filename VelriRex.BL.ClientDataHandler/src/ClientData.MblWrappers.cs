/*
 * Forwards client-side requests to the _mbl object and keeps an in-memory cache plus the messaging
 * that tells the server a table changed. Every wrapper that checks EnsureConnectionSetup(false,
 * false) throws MBLConnectionException when that check fails. Otherwise it adds CompanyNumber, and
 * usually the current operator's id, to the _mbl call. It turns exceptions into a default result,
 * usually with the exception text in pErrString, and most wrappers also clear bConnectionSetup.
 * SendTableChangedCodedMessage sends one coded message per table and then calls
 * ProcessTableChanged, which drops that table's cache entry and raises OnTableChanged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Remoting;
using VelriRex.KnownObjects;
using Microsoft.Practices.EnterpriseLibrary.Caching;
using Microsoft.Practices.EnterpriseLibrary.Caching.BackingStoreImplementations;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Caching.Configuration;
using VelriRex.Messaging;
using CardAccess.Settings;
using System.Data.Common;

namespace VelriRex.BL.ClientDataHandler
{
	/// <summary>
	/// Client-side static class that
	/// contains Business-Layer objects.
	/// KEEP THIS WRAPPER CLEAN!	
	/// It is called by
	/// <see cref="BusinessLayer"/>
	/// and other
	/// Client-side Business layer client objects.
	/// Go there for documentation
	/// What should NOT belong here:
	///		UI code
	///		MBL connection code. See BusinessLayer for that.
	///		
	/// What could be here:
	///		A messaging object
	///			An SQL object that will just work
	///			A Datasource definition, other datasources
	///			A client-side query cache
	///				
	/// </summary>
	public partial class ClientData
	{
		#region MBL wrapper Methods

		/// <summary>
		/// Get a message template for emailing mass alarms, attendance, or broadcasts
		/// </summary>
		/// <param name="aMessageID"></param>
		/// <param name="aSubject"></param>
		/// <param name="aText"></param>
		/// <param name="allowEmail"></param>
		/// <param name="allowSNPP"></param>
		/// <param name="allowSMS"></param>
		/// <param name="include"></param>
		/// <param name="pErrString"></param>
		public static void GetMessageTemplate(int aMessageID, out string aSubject, out string aText, out bool allowEmail, out bool allowSNPP,
											  out bool allowSMS, out int include, ref string pErrString)
		{
            // The connection check sits outside the try block, so MBLConnectionException reaches
            // the caller instead of landing in pErrString. The wrappers below that check the
            // connection keep this same order.
            if (!EnsureConnectionSetup(false, false)) throw new MBLConnectionException(ConnectionToServerMessage);

			// The outputs are given defaults before the call because C# requires every out
			// parameter to be assigned on all paths, including the catch path. Empty strings,
			// false flags and include 0 are the results when the call throws before assigning
			// them.
			aSubject = string.Empty;
			aText = string.Empty;
			allowEmail = false;
			allowSNPP = false;
			allowSMS = false;
			include = 0;
				
			try
			{
				_mbl.GetMessageTemplate(aMessageID, out aSubject, out aText, out allowEmail, out allowSNPP, out allowSMS,
										out include, ref pErrString, CompanyNumber);
			}
			catch (Exception ex)
			{
				// A failed call clears bConnectionSetup and reports the exception text, so the
				// caller gets an error string and an empty template rather than an exception.
				bConnectionSetup = false;
                pErrString = ex.Message;
			}

		}

		/// <summary>
		/// Get an operators settings for sending emails, pages, and SMS messages
		/// </summary>
		/// <param name="aOperatorID"></param>
		/// <param name="operUseEmail"></param>
		/// <param name="operUseSNPP"></param>
		/// <param name="operEmailAddress"></param>
		/// <param name="operSNPPHostID"></param>
		/// <param name="operSNPPPagerID"></param>
		/// <param name="operUseSMS"></param>
		/// <param name="operSMSHostID"></param>
		/// <param name="operSMSPhoneNumber"></param>
		/// <param name="pErrString"></param>
		public static void GetOperatorMessageSettings(Guid aOperatorID, out bool operUseEmail, out bool operUseSNPP, out string operEmailAddress,
													  out int operSNPPHostID, out string operSNPPPagerID, out bool operUseSMS, out int operSMSHostID,
													  out string operSMSPhoneNumber, ref string pErrString)
		{
            if (!EnsureConnectionSetup(false, false)) throw new MBLConnectionException(ConnectionToServerMessage);

			operEmailAddress = string.Empty;
			// Both host ids start at int.MinValue rather than 0, so a host id that was never
			// filled in stays distinct from 0.
			operSNPPHostID = int.MinValue;
			operSNPPPagerID = string.Empty;
			operUseEmail = false;
			operUseSNPP = false;
			operUseSMS = false;
			operSMSHostID = int.MinValue;
			operSMSPhoneNumber = string.Empty;

			try
			{
				// The out parameters are passed straight through, so on success they hold whatever
				// the _mbl call assigned.
				_mbl.GetOperatorMessageSettings(aOperatorID, out operUseEmail, out operUseSNPP, out operEmailAddress, out operSNPPHostID,
												out operSNPPPagerID, out operUseSMS, out operSMSHostID, out operSMSPhoneNumber, ref pErrString, CompanyNumber);
			}
			catch (Exception ex)
			{
                // A failure here only fills pErrString and leaves bConnectionSetup as it was.
                // GetSNPPProvider and GetSMSProvider handle failure the same way.
                pErrString = ex.Message;
			}
		}

		/// <summary>
		/// Get a SNPP provider for sending messages
		/// </summary>
		/// <param name="operSNPPHostID"></param>
		/// <param name="hostName"></param>
		/// <param name="server"></param>
		/// <param name="port"></param>
		/// <param name="pErrString"></param>
		public static void GetSNPPProvider(int operSNPPHostID, out string hostName, out string server, out int port, ref string pErrString)
		{
			if (!EnsureConnectionSetup(false, false)) throw new MBLConnectionException(ConnectionToServerMessage);

			// A chained assignment sets both strings to empty, and port starts at 0. These values
			// satisfy the out rules on the catch path.
			hostName = server = string.Empty;
			port = 0;

			try
			{
				_mbl.GetSNPPProvider(operSNPPHostID, out hostName, out server, out port, ref pErrString, CompanyNumber);
			}
			catch (Exception ex)
			{
                pErrString = ex.Message;
			}

		}

		/// <summary>
		/// Acquire an SMS provider for sending messages
		/// </summary>
		/// <param name="operSMSHostID"></param>
		/// <param name="hostName"></param>
		/// <param name="server"></param>
		/// <param name="type"></param>
		/// <param name="param"></param>
		/// <param name="password"></param>
		/// <param name="pErrString"></param>
		public static void GetSMSProvider(int operSMSHostID, out string hostName, out string server, out int type, out string param,
										  out string password, ref string pErrString)
		{
			if (!EnsureConnectionSetup(false, false)) throw new MBLConnectionException(ConnectionToServerMessage);

			// Four strings share one chained assignment to empty, and type starts at 0 for the
			// same definite-assignment reason.
			hostName = server = param = password = string.Empty;
			type = 0;

			try
			{
				_mbl.GetSMSProvider(operSMSHostID, out hostName, out server, out type, out param, out password, ref pErrString, CompanyNumber);
			}
			catch (Exception ex)
			{
                pErrString = ex.Message;
			}
		}

        //QUERY EXECUTION METHODS

		public static bool CheckLicenseLimit(string pQuery, ref string pErrString)
		{
            // A throw here clears bConnectionSetup but leaves pErrString untouched and yields
            // false, the same value a refused check returns.
            if (!EnsureConnectionSetup(false, false)) throw new MBLConnectionException(ConnectionToServerMessage);

			bool bRetVal = false;

			try
			{
				bRetVal = _mbl.CheckLicenseLimit(pQuery, CompanyNumber, ref pErrString, null, 0, "");
			}
			catch (Exception)
			{
				bConnectionSetup = false;
			}

			return bRetVal;
		}

		/// <summary>
		/// Returns int.MinValue when the call throws, with the exception text in pErrString and
		/// bConnectionSetup cleared.
		/// </summary>
		public static int GetWorkStationIdForScriptServer(string pPollingUNCName, ref string pErrString)
		{
            if (!EnsureConnectionSetup(false, false)) throw new MBLConnectionException(ConnectionToServerMessage);

			int bRetVal = int.MinValue;

			try
			{
				bRetVal = _mbl.GetWorkStationIdForScriptServer(pPollingUNCName, ref pErrString, 0);
			}
			catch (Exception ex)
			{
				bConnectionSetup = false;

				pErrString = ex.Message;
			}

			return bRetVal;
		}

		/// <summary>
		/// Returns false both when the server reports false and when the call throws; in the second
		/// case pErrString holds the exception text.
		/// </summary>
		public static bool IsScriptingEnabled(ref string pErrString)
		{
            if (!EnsureConnectionSetup(false, false)) throw new MBLConnectionException(ConnectionToServerMessage);

			bool bRetVal = false;

			try
			{
				bRetVal = _mbl.IsScriptingEnabled(ref pErrString, 0);
			}
			catch (Exception ex)
			{
				bConnectionSetup = false;

				pErrString = ex.Message;
			}

			return bRetVal;
		}

		/// <summary>
		/// A single _mbl call fills both outputs. int.MinValue and false are set first so that they
		/// remain on the failure path.
		/// </summary>
		public static void LoadScriptEngineSettings(string pPollingUNCName, out int workstationId, out bool isScriptingEnabled, ref string pErrString)
		{
            if (!EnsureConnectionSetup(false, false)) throw new MBLConnectionException(ConnectionToServerMessage);

			workstationId = int.MinValue;
			isScriptingEnabled = false;

			try
			{
				_mbl.LoadScriptEngineSettings(pPollingUNCName, out workstationId, out isScriptingEnabled, ref pErrString, CompanyNumber);
			}
			catch (Exception ex)
			{
				bConnectionSetup = false;

				pErrString = ex.Message;
			}
		}

		/// <summary>
		/// Returns the server's result, or false with the exception text in pErrString when the
		/// call throws.
		/// </summary>
		public static bool DisableSchedule(int scheduleId, ref string pErrString)
		{
            if (!EnsureConnectionSetup(false, false)) throw new MBLConnectionException(ConnectionToServerMessage);

			bool bRetVal = false;

			try
			{
				bRetVal = _mbl.DisableSchedule(scheduleId, ref pErrString, 0);

			}
			catch (Exception ex)
			{
				bConnectionSetup = false;

				pErrString = ex.Message;
			}

			return bRetVal;

		}

		/// <summary>
		/// All five values are ref, so callers must initialise them before the call. The _mbl call
		/// receives and may replace the four mail values.
		/// </summary>
		public static void GetSMTPServerName(ref string mailServer, ref string mailFrom, ref string mailPort, ref string mailPassword, ref string pErrString)
		{
            if (!EnsureConnectionSetup(false, false)) throw new MBLConnectionException(ConnectionToServerMessage);

			try
			{
				_mbl.GetSMTPServerName(ref mailServer, ref mailFrom, ref mailPort, ref mailPassword, ref pErrString, CompanyNumber);

			}
			catch (Exception ex)
			{
				bConnectionSetup = false;

				pErrString = ex.Message;
			}

		}


		/// <summary>
		/// The company number here comes from the caller's pCompanyNumber, not the static
		/// CompanyNumber that the neighbouring wrappers use.
		/// </summary>
		public static void SetSMTPServerName(string pMailServer, string pMailFrom, string pMailPort, string pMailPassword, ref string pErrString, int pCompanyNumber)
		{
            if (!EnsureConnectionSetup(false, false)) throw new MBLConnectionException(ConnectionToServerMessage);

			try
			{
				_mbl.SetSMTPServerName(pMailServer, pMailFrom, pMailPort, pMailPassword, ref pErrString, pCompanyNumber);

			}
			catch (Exception ex)
			{
				bConnectionSetup = false;

				pErrString = ex.Message;
			}

		}

		/// <summary>
		/// This uses the same ref pattern as GetSMTPServerName: the five values go in initialised
		/// and come back through the _mbl call.
		/// </summary>
		public static void GetMobileCredentials(ref string userFieldTabName, ref string email, ref string mobileNumber, ref string smsDomain, ref string cloudUri, ref string pErrString)
		{
            if (!EnsureConnectionSetup(false, false)) throw new MBLConnectionException(ConnectionToServerMessage);

			try
			{
				_mbl.GetMobileCredentials(ref userFieldTabName, ref email, ref mobileNumber, ref smsDomain, ref cloudUri, ref pErrString, CompanyNumber);

			}
			catch (Exception ex)
			{
				bConnectionSetup = false;
				pErrString = ex.Message;
			}

		}

		public static void SetMobileCredentials(string userFieldTabName, string email, string mobileNumber, string smsDomain, ref string pErrString)
		{
            if (!EnsureConnectionSetup(false, false)) throw new MBLConnectionException(ConnectionToServerMessage);

			try
			{
				// The current operator's id goes with the update, so CurrentOperator must be set
				// before calling.
				_mbl.SetMobileCredentials(userFieldTabName, email, mobileNumber, smsDomain, CurrentOperator.OperatorId, ref pErrString, CompanyNumber);

			}
			catch (Exception ex)
			{
				bConnectionSetup = false;

				pErrString = ex.Message;
			}

		}

		/// <summary>
		/// Returns string.Empty when the call throws; pErrString then carries the exception text.
		/// </summary>
		public static string GetGlobalVariable(string variableName, ref string pErrString)
		{
            if (!EnsureConnectionSetup(false, false)) throw new MBLConnectionException(ConnectionToServerMessage);

			string bRetVal = string.Empty;

			try
			{
				bRetVal = _mbl.GetGlobalVariable(variableName, ref pErrString, CompanyNumber);
			}
			catch (Exception ex)
			{
				bConnectionSetup = false;

				pErrString = ex.Message;
			}

			return bRetVal;
		}

		/// <summary>
		/// pErrString is overwritten with the string that _mbl.LogAudit returns, or with the
		/// exception text on a throw, so any text passed in is replaced. Guid.Empty and
		/// Settings.LocalMachineUNCName go along with the entry.
		/// </summary>
		public static void LogAudit(string pTable, string pDescription, int pCompanyNumber, ref string pErrString)
		{
            if (!EnsureConnectionSetup(false, false)) throw new MBLConnectionException(ConnectionToServerMessage);

            try
			{
                pErrString = _mbl.LogAudit(pTable, pDescription, CompanyNumber, Guid.Empty, Settings.LocalMachineUNCName);
			}
			catch (Exception ex)
			{
				bConnectionSetup = false;
				pErrString = ex.Message;
			}

		}

		/// <summary>
		/// Paging is done by the _mbl call. The caller supplies the query fragments as strings
		/// along with the page size and page number, and this wrapper adds the operator id and
		/// CompanyNumber. Returns null when the call throws.
		/// </summary>
		public static DataSet GetPagingResultSet(ref string pErrString, int pPageSize, int pCurrentPage, string pOrderByString,
												 string pFinalOrderByString, string pSelectQueryString, string pFinalSelectQueryString, string pWhereQueryString,
												 string pTableQueryString, string pObjectIdStr, bool pIsPartitioned)
		{
            if (!EnsureConnectionSetup(false, false)) throw new MBLConnectionException(ConnectionToServerMessage);

			DataSet ds = null;

			try
			{
				// currentOperator is dereferenced inside the try, so a null operator surfaces as a
				// caught exception: the result is null, its message goes into pErrString and
				// bConnectionSetup is cleared. The paging wrappers below share this behaviour.
				ds = _mbl.GetPagingResultSet(ref pErrString, currentOperator.OperatorId, CompanyNumber, pPageSize, pCurrentPage, pOrderByString,
											 pFinalOrderByString, pSelectQueryString, pFinalSelectQueryString, pWhereQueryString, pTableQueryString, pObjectIdStr, pIsPartitioned);
			}
			catch (Exception ex)
			{
				bConnectionSetup = false;
				pErrString = ex.Message;
			}

			return ds;

		}

		/// <summary>
		/// This is the row-count counterpart of GetPagingResultSet. It returns -1 on failure, which
		/// keeps a failure separate from any count of 0 or more.
		/// </summary>
		public static int GetPagingResultRowCount(ref string pErrString, string pOrderByString, string pFinalOrderByString, string pWhereQueryString,
												  string pTableQueryString, string pObjectIdStr, bool pIsPartitioned)
		{
            if (!EnsureConnectionSetup(false, false)) throw new MBLConnectionException(ConnectionToServerMessage);

			try
			{
				return _mbl.GetPagingResultRowCount(ref pErrString, currentOperator.OperatorId, CompanyNumber, pOrderByString,
													pFinalOrderByString, pWhereQueryString, pTableQueryString, pObjectIdStr, pIsPartitioned);
			}
			catch (Exception ex)
			{
				bConnectionSetup = false;
				pErrString = ex.Message;
				return -1;
			}
		}

		/// <summary>
		/// Forwards the caller's user field id and where text to _mbl.SearchPersonnelListPaging.
		/// SearchPersonnelListPaging further down calls the same method with -1 and null in those
		/// positions.
		/// </summary>
		public static DataSet GetPersonnelPagingResultSet(ref string pErrString, PersonnelSearchType pPersonnelSearchType, object pValue, int pUserFieldId,
														  int pPageSize, int pCurrentPage, string pWhere, bool isPersonSearch)
		{
            if (!EnsureConnectionSetup(false, false)) throw new MBLConnectionException(ConnectionToServerMessage);

			try
			{
				return _mbl.SearchPersonnelListPaging(pPersonnelSearchType, pValue, pUserFieldId, ref pErrString, currentOperator.OperatorId,
													  CompanyNumber, pPageSize, pCurrentPage, pWhere, isPersonSearch);
			}
			catch (Exception ex)
			{
				bConnectionSetup = false;
				pErrString = ex.Message;
			}

			// Reached only after a caught exception, because the try block returns directly on
			// success.
			return null;

		}

		public static int GetPersonnelPagingRowCount(ref string pErrString, PersonnelSearchType pPersonnelSearchType, object pValue, int pUserFieldId, bool isPersonSearch)
		{
            if (!EnsureConnectionSetup(false, false)) throw new MBLConnectionException(ConnectionToServerMessage);

			try
			{
				// The _mbl method takes the user field id before the value, which is the reverse
				// of this wrapper's own parameter order. Keep the two arguments swapped when
				// editing.
				return _mbl.SearchPersonnelListPagingRowCount(pPersonnelSearchType, pUserFieldId, pValue, ref pErrString, currentOperator.OperatorId,
															  CompanyNumber, isPersonSearch);
			}
			catch (Exception ex)
			{
                pErrString = ex.Message;
				bConnectionSetup = false;
				return -1;
			}
		}

		/// <summary>
		/// This overload passes where text in place of the isPersonSearch flag, and reorders the
		/// value and user field id the same way as the overload above.
		/// </summary>
		public static int GetPersonnelPagingRowCount(ref string pErrString, PersonnelSearchType pPersonnelSearchType, object pValue, int pUserFieldId, string pWhere)
		{
            if (!EnsureConnectionSetup(false, false)) throw new MBLConnectionException(ConnectionToServerMessage);

			try
			{
				return _mbl.SearchPersonnelListPagingRowCount(pPersonnelSearchType, pUserFieldId, pValue, ref pErrString, currentOperator.OperatorId,
															  CompanyNumber, pWhere);
			}
			catch (Exception ex)
			{
                pErrString = ex.Message;
				bConnectionSetup = false;
				return -1;
			}
		}

		/// <summary>
		/// Pages through the query named pPagedQueryName, filtered by pWhere. Returns null when the
		/// call throws.
		/// </summary>
		public static DataSet GetPagedQueryResultSet(ref string pErrString, int pPageSize, int pCurrentPage, string pPagedQueryName, string pWhere)
		{
            if (!EnsureConnectionSetup(false, false)) throw new MBLConnectionException(ConnectionToServerMessage);

			try
			{
				return _mbl.GetPagedQueryResultSet(ref pErrString, currentOperator.OperatorId, CompanyNumber, pPageSize, pCurrentPage, pPagedQueryName, pWhere);
			}
			catch (Exception ex)
			{
                pErrString = ex.Message;
				bConnectionSetup = false;
				return null;
			}
		}

        /// <summary>
        /// The live-event variants call separate _mbl methods but follow the same null-on-failure
        /// pattern.
        /// </summary>
        public static DataSet GetLiveEventPagedQueryResultSet(ref string pErrString, int pPageSize, int pCurrentPage, string pPagedQueryName, string pWhere)
        {
            if (!EnsureConnectionSetup(false, false)) throw new MBLConnectionException(ConnectionToServerMessage);

            try
            {
                return _mbl.GetLiveEventPagedQueryResultSet(ref pErrString, currentOperator.OperatorId, CompanyNumber, pPageSize, pCurrentPage, pPagedQueryName, pWhere);
            }
            catch (Exception ex)
            {
                pErrString = ex.Message;
                bConnectionSetup = false;
                return null;
            }
        }

        /// <summary>
        /// This convenience overload sends string.Empty as the where text to the same _mbl method
        /// as the overload above.
        /// </summary>
        public static DataSet GetLiveEventPagedQueryResultSet(ref string pErrString, int pPageSize, int pCurrentPage, string pPagedQueryName)
        {
            if (!EnsureConnectionSetup(false, false)) throw new MBLConnectionException(ConnectionToServerMessage);

            try
            {
                return _mbl.GetLiveEventPagedQueryResultSet(ref pErrString, currentOperator.OperatorId, CompanyNumber, pPageSize, pCurrentPage, pPagedQueryName, string.Empty);
            }
            catch (Exception ex)
            {
                pErrString = ex.Message;
                bConnectionSetup = false;
                return null;
            }
        }

		/// <summary>
		/// Adds altDB, server and database to the basic overload and forwards them exactly as
		/// given.
		/// </summary>
		public static DataSet GetPagedQueryResultSet(ref string pErrString, int pPageSize, int pCurrentPage, string pPagedQueryName, string pWhere, bool altDB, string server, string database )
		{
            if (!EnsureConnectionSetup(false, false)) throw new MBLConnectionException(ConnectionToServerMessage);

			try
			{
                return _mbl.GetPagedQueryResultSet(ref pErrString, currentOperator.OperatorId, CompanyNumber, pPageSize, pCurrentPage, pPagedQueryName, pWhere, altDB, server, database);
			}
			catch (Exception ex)
			{
                pErrString = ex.Message;
				bConnectionSetup = false;
				return null;
			}
		}

        /// <summary>
        /// Adds customOrderBy and customFinalOrderBy on top of the altDB overload.
        /// </summary>
        public static DataSet GetPagedQueryResultSet(ref string pErrString, int pPageSize, int pCurrentPage, string pPagedQueryName, string pWhere, bool altDB, string server, string database, string customOrderBy, string customFinalOrderBy)
        {
            if (!EnsureConnectionSetup(false, false)) throw new MBLConnectionException(ConnectionToServerMessage);

            try
            {
                return _mbl.GetPagedQueryResultSet(ref pErrString, currentOperator.OperatorId, CompanyNumber, pPageSize, pCurrentPage, pPagedQueryName, pWhere, altDB, server, database, customOrderBy, customFinalOrderBy);
            }
            catch (Exception ex)
            {
                pErrString = ex.Message;
                bConnectionSetup = false;
                return null;
            }
        }

        /// <summary>
        /// Overload resolution tells this apart from the altDB overload by parameter count:
        /// pIsLiveEvent comes before altDB here, giving nine parameters instead of eight.
        /// </summary>
        public static DataSet GetPagedQueryResultSet(ref string pErrString, int pPageSize, int pCurrentPage, string pPagedQueryName, string pWhere, bool pIsLiveEvent, bool altDB, string server, string database)
        {
            if (!EnsureConnectionSetup(false, false)) throw new MBLConnectionException(ConnectionToServerMessage);

            try
            {
                return _mbl.GetPagedQueryResultSet(ref pErrString, currentOperator.OperatorId, CompanyNumber, pPageSize, pCurrentPage, pPagedQueryName, pWhere, pIsLiveEvent, altDB, server, database);
            }
            catch (Exception ex)
            {
                pErrString = ex.Message;
                bConnectionSetup = false;
                return null;
            }
        }

        /// <summary>
        /// The optional order-by parameters default to empty strings, and those defaults are
        /// forwarded as they are. The filter and the arc server and database go along unchanged.
        /// </summary>
        public static DataSet GetLiveEventPagedQueryResultSet(ref string pErrString, int pPageSize, int pCurrentPage, string pPagedQueryName, bool altDB, string server, string database, BadgeFilterClass filter, string arcServer, string arcDatabase, string customOrderBy = "", string customFinalOrderBy = "")
        {
            if (!EnsureConnectionSetup(false, false)) throw new MBLConnectionException(ConnectionToServerMessage);

            try
            {
				return _mbl.GetLiveEventPagedQueryResultSet(ref pErrString, currentOperator.OperatorId, CompanyNumber, pPageSize, pCurrentPage, pPagedQueryName, altDB, server, database, filter, arcServer, arcDatabase, customOrderBy, customFinalOrderBy);
            }
            catch (Exception ex)
            {
                pErrString = ex.Message;
                bConnectionSetup = false;
                return null;
            }
        }

		/// <summary>
		/// This is the shortest filter overload: only altDB and the filter are sent, with no server
		/// or database names.
		/// </summary>
		public static DataSet GetLiveEventPagedQueryResultSet(ref string pErrString, int pPageSize, int pCurrentPage, string pPagedQueryName, bool altDB, BadgeFilterClass filter)
		{
			if (!EnsureConnectionSetup(false, false)) throw new MBLConnectionException(ConnectionToServerMessage);

			try
			{
				return _mbl.GetLiveEventPagedQueryResultSet(ref pErrString, currentOperator.OperatorId, CompanyNumber, pPageSize, pCurrentPage, pPagedQueryName, altDB, filter);
			}
			catch (Exception ex)
			{
				pErrString = ex.Message;
				bConnectionSetup = false;
				return null;
			}
		}

		/// <summary>
		/// This is the count counterpart of GetPagedQueryResultSet for the same query name and
		/// where text. It returns -1 on failure.
		/// </summary>
		public static int GetPagedQueryResultRowCount(ref string pErrString, string pPagedQueryName, string pWhere)
		{
            if (!EnsureConnectionSetup(false, false)) throw new MBLConnectionException(ConnectionToServerMessage);

			try
			{
				return _mbl.GetPagedQueryResultRowCount(ref pErrString, currentOperator.OperatorId, CompanyNumber, pPagedQueryName, pWhere);
			}
			catch (Exception ex)
			{
                pErrString = ex.Message;
				bConnectionSetup = false;
				return -1;
			}
		}

        public static int GetLiveEventPagedQueryResultRowCount(ref string pErrString, string pPagedQueryName, string pWhere)
        {
            if (!EnsureConnectionSetup(false, false)) throw new MBLConnectionException(ConnectionToServerMessage);

            try
            {
                return _mbl.GetLiveEventPagedQueryResultRowCount(ref pErrString, currentOperator.OperatorId, CompanyNumber, pPagedQueryName, pWhere);
            }
            catch (Exception ex)
            {
                pErrString = ex.Message;
                bConnectionSetup = false;
                return -1;
            }
        }

		public static int GetPagedQueryResultRowCount(ref string pErrString, string pPagedQueryName, string pWhere, bool altDB, string server, string database)
		{
            if (!EnsureConnectionSetup(false, false)) throw new MBLConnectionException(ConnectionToServerMessage);

			try
			{
                return _mbl.GetPagedQueryResultRowCount(ref pErrString, currentOperator.OperatorId, CompanyNumber, pPagedQueryName, pWhere, altDB, server, database);
			}
			catch (Exception ex)
			{
                pErrString = ex.Message;
				bConnectionSetup = false;
				return -1;
			}
		}

        /// <summary>
        /// Like the overload above, but pIsLiveEvent comes before altDB. Both overloads return -1
        /// when the call throws.
        /// </summary>
        public static int GetPagedQueryResultRowCount(ref string pErrString, string pPagedQueryName, string pWhere, bool pIsLiveEvent, bool altDB, string server, string database)
        {
            if (!EnsureConnectionSetup(false, false)) throw new MBLConnectionException(ConnectionToServerMessage);

            try
            {
                return _mbl.GetPagedQueryResultRowCount(ref pErrString, currentOperator.OperatorId, CompanyNumber, pPagedQueryName, pWhere, pIsLiveEvent, altDB, server, database);
            }
            catch (Exception ex)
            {
                pErrString = ex.Message;
                bConnectionSetup = false;
                return -1;
            }
        }

		/// <summary>
		/// arcServe and arcDatabase are ref, so the _mbl call can hand changed values back to the
		/// caller along with the count.
		/// </summary>
		public static int GetLiveEventPagedQueryResultRowCount(ref string pErrString, string pPagedQueryName, bool altDB, string server, string database,
																BadgeFilterClass filter, ref string arcServe, ref string arcDatabase)
		{
            if (!EnsureConnectionSetup(false, false)) throw new MBLConnectionException(ConnectionToServerMessage);

		        try {
		            return _mbl.GetLiveEventPagedQueryResultRowCount(ref pErrString, currentOperator.OperatorId,
		                CompanyNumber, pPagedQueryName, altDB, server, database, filter, ref arcServe, ref arcDatabase);
		        }
		        catch (Exception ex)
		        {
		            pErrString = ex.Message;
		            bConnectionSetup = false;
		            return -1;
		        }
		}

		/// <summary>
		/// Sends only altDB and the filter, and returns -1 with the exception text in pErrString
		/// when the call throws.
		/// </summary>
		public static int GetLiveEventPagedQueryResultRowCount(ref string pErrString, string pPagedQueryName, bool altDB, BadgeFilterClass filter)
		{
			if (!EnsureConnectionSetup(false, false)) throw new MBLConnectionException(ConnectionToServerMessage);

			try
			{
				return _mbl.GetLiveEventPagedQueryResultRowCount(ref pErrString, currentOperator.OperatorId, CompanyNumber, pPagedQueryName, altDB, filter);
			}
			catch (Exception ex)
			{
				pErrString = ex.Message;
				bConnectionSetup = false;
				return -1;
			}
		}

		/// <summary>
		/// Passes -1 as the user field id and null as the where text. Returns the DataSet, or null
		/// if the call throws.
		/// </summary>
		public static DataSet SearchPersonnelListPaging(PersonnelSearchType pPersonnelSearchType, object pValue, ref string pErrString, int pPageSize,
													 int pCurrentPage, bool isPersonSearch)
		{
            if (!EnsureConnectionSetup(false, false)) throw new MBLConnectionException(ConnectionToServerMessage);

			DataSet activeDS = null;

			try
			{
				activeDS = _mbl.SearchPersonnelListPaging(pPersonnelSearchType, pValue, -1, ref pErrString, currentOperator.OperatorId, CompanyNumber, pPageSize, pCurrentPage, null, isPersonSearch);
			}
			catch (Exception ex)
			{
				bConnectionSetup = false;
				pErrString = ex.Message;
			}

			return activeDS;
		}

		/// <summary>
		/// Searches by user field id through a separate _mbl method. Returns null when the call
		/// throws.
		/// </summary>
		public static DataSet SearchPersonnelCustomListPaging(int pUserFieldId, object pValue, ref string pErrString, int pPageSize, int pCurrentPage)
		{
            if (!EnsureConnectionSetup(false, false)) throw new MBLConnectionException(ConnectionToServerMessage);

			DataSet activeDS = null;

			try
			{
				activeDS = _mbl.SearchPersonnelCustomListPaging(pUserFieldId, pValue, ref pErrString, currentOperator.OperatorId, CompanyNumber, pPageSize, pCurrentPage);
			}
			catch (Exception ex)
			{
				bConnectionSetup = false;
				pErrString = ex.Message;
			}

			return activeDS;
		}
  
		#endregion MBL wrapper Methods

		#region Caching

		/// <summary>
		/// Builds an Enterprise Library cache manager in code rather than from the application's
		/// configuration. It uses a dictionary configuration source holding one null backing store
		/// and one cache manager, which is set as the default.
		/// </summary>
		private static ICacheManager SetupCaching()
		{
			// Build up the application configuration
			DictionaryConfigurationSource configSource = new DictionaryConfigurationSource();
			CacheManagerSettings cacheManagerSettings = new CacheManagerSettings();
			configSource.Add("cachingConfiguration", cacheManagerSettings);

			// NullBackingStore persists nothing, so cached items live only in this process's
			// memory.
			CacheStorageData nullBackingStore =
				new CacheStorageData("Null Storage", typeof(NullBackingStore));

			cacheManagerSettings.BackingStores.Add(nullBackingStore);

			// The arguments are the name, the expiration poll interval in seconds, the item count
			// before scavenging and the number removed per scavenge. Expired entries are checked
			// every 60 seconds, and once the cache holds more than 1000 items, scavenging removes
			// 10.
			CacheManagerData config =
				new CacheManagerData("CustomCache", 60, 1000, 10, nullBackingStore.Name);

			cacheManagerSettings.CacheManagers.Add(config);
			// CreateDefault below picks the manager through DefaultCacheManager, so this name must
			// match config.Name.
			cacheManagerSettings.DefaultCacheManager = config.Name;

			// Build up the cache manager from the config
			CacheManagerFactory factory =
				new CacheManagerFactory(configSource);
			ICacheManager cacheObject = factory.CreateDefault();

			return cacheObject;
		}

		/// <summary>
		/// Builds the cache on first access and returns the same instance afterwards.
		/// </summary>
		public static ICacheManager Cache
		{
			get
			{
				if (cache == null)
				{
					cache = SetupCaching();
				}
				return cache;
			}
		}

		/// <summary>
		/// Use by the calling method for cache reset.
		/// </summary>
		/// <param name="key"></param>
		public static void RemoveCacheByKey(string key)
		{
			// Any exception from reading Cache or calling Remove is swallowed, so resetting a key
			// never interrupts the caller.
			try
			{
			    if (Cache != null)
			    {
			        Cache.Remove(key);
			    }
			}
            catch (Exception)
			{
			}
		}

		#endregion Caching

		#region MessageHandling
       
		#region Messaging

	    /// <summary>
	    /// Exposes the static changedTableList directly; the setter replaces the whole list.
	    /// </summary>
	    public static ArrayList ChangedTableList
		{
			get { return changedTableList; }
			set{changedTableList = value;}
		}

		/// <summary>
		/// Creates the subscriber on first use and switches it on if it is off. The message is sent
		/// only if Active reads true after that; otherwise nothing is sent and nothing is reported.
		/// </summary>
		static void SendCodedMessage(string pTable, int pCmd)
		{
            if (alertObject == null)
            {
                alertObject = new SubscriberObject("ClientData");
            }

			if (!alertObject.Active)
			{
				alertObject.Active = true;
			}

			if (alertObject.Active)
			{
			    // The command id and the table name travel together in one caCodedMessageData.
			    var codedBag = 
			        new caCodedMessageData
			            {
			                CodedMessageId = pCmd,
			                CodedMessageStr = pTable
			            };

			    const int hostMsgIdentifier = 1234;
                const string osNameQualifier = "";

                alertObject.SendToServer(hostMsgIdentifier, osNameQualifier, codedBag);
			}
		}

        #region Events

        /// <summary>
        /// foreach casts every element to string, so any entry of another type throws
        /// InvalidCastException. For a list holding "Doors" and "Readers", two messages with code
        /// 700 are sent, and each table is processed locally right after its message.
        /// </summary>
        static void SendTableChangedCodedMessage(ArrayList pList)
        {
            foreach (string file in pList)
            {
                SendCodedMessage(file, 700);

                // Local handling follows each send, so this client's own cache entry and its
                // OnTableChanged listeners are updated as well as the server being told.
                ProcessTableChanged(file);
            }
        }

        /// <summary>
        /// Call to remove
        /// the specified table from the cache 
        /// and fire event to client
        /// </summary>
        /// <param name="pTable"></param>
        public static void ProcessTableChanged(string pTable)
        {
            // Uses the cache field, not the Cache property, so nothing is built when the cache was
            // never created. Entries are removed by table name here.
            if (cache != null) cache.Remove(pTable);

            if (OnTableChanged != null)
            {
                // The event is raised with a null sender.
                OnTableChanged(null, new TableChangedEventArgs(pTable));
            }
        }
        #endregion Events
		#endregion Messaging

		#endregion MessageHandling

		#region UI Methods

        /// <summary>
        /// Unlike the paging wrappers, these status wrappers allow a null currentOperator and send
        /// Guid.Empty in its place. A throw clears bConnectionSetup but leaves pErrString
        /// untouched, and null is returned.
        /// </summary>
        public static DataSet GetStatusResultSet(EventCats StatusType, ref string pErrString)
        {
            if (!EnsureConnectionSetup(false, false)) throw new MBLConnectionException(ConnectionToServerMessage);

            DataSet Personnel_DataSet = null;

            try
            {
                Personnel_DataSet = _mbl.GetStatusResultSet(
                                        StatusType,
                                        CompanyNumber,
                                        ref pErrString,
                                        currentOperator == null ? Guid.Empty : currentOperator.OperatorId);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }

            return Personnel_DataSet;
        }

        /// <summary>
        /// Follows the same pattern as GetStatusResultSet but takes no status type.
        /// </summary>
        public static DataSet GetLockdownStatusResultSet(ref string pErrString)
        {
            if (!EnsureConnectionSetup(false, false)) throw new MBLConnectionException(ConnectionToServerMessage);

            DataSet Personnel_DataSet = null;

            try
            {
                Personnel_DataSet = _mbl.GetLockdownStatusResultSet(CompanyNumber,
                                    ref pErrString,
                                    currentOperator == null ? Guid.Empty : currentOperator.OperatorId);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }

            return Personnel_DataSet;
        }

        public static DataSet GetFirstInStatusResultSet(ref string pErrString)
        {
            if (!EnsureConnectionSetup(false, false)) throw new MBLConnectionException(ConnectionToServerMessage);

            DataSet Personnel_DataSet = null;

            try
            {
                Personnel_DataSet = _mbl.GetFirstInStatusResultSet(CompanyNumber,
                                    ref pErrString,
                                    currentOperator == null ? Guid.Empty : currentOperator.OperatorId);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }

            return Personnel_DataSet;
        }

        /// <summary>
        /// Calls _mbl.GetTelratixStatusResultSet. Null-operator and failure handling are the same
        /// as in GetStatusResultSet.
        /// </summary>
        public static DataSet GetTelratixStatusData(EventCats StatusType, ref string pErrString)
        {
            if (!EnsureConnectionSetup(false, false)) throw new MBLConnectionException(ConnectionToServerMessage);

            DataSet telratixPanelDS = null;

            try
            {
                telratixPanelDS = _mbl.GetTelratixStatusResultSet(
                                    StatusType,
                                    CompanyNumber,
                                    ref pErrString,
                                    currentOperator == null ? Guid.Empty : currentOperator.OperatorId);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }

            return telratixPanelDS;
        }

        /// <summary>
        /// The result, which is null when the call throws, is passed through ValidDataSet before it
        /// is returned.
        /// </summary>
        public static DataSet GetZenmezoFromDatabaseList(ref string pErrString)
        {
            if (!EnsureConnectionSetup(false, false)) throw new MBLConnectionException(ConnectionToServerMessage);

            DataSet zenmezoDS = null;

            try
            {
                zenmezoDS = _mbl.GetZenmezoFromDatabaseList(
                                    CompanyNumber,
                                    ref pErrString,
                                    currentOperator == null ? Guid.Empty : currentOperator.OperatorId);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }

            return ValidDataSet(zenmezoDS);
        }

        /// <summary>
        /// The result goes through ValidDataSet, as in GetZenmezoFromDatabaseList.
        /// </summary>
        public static DataSet GetMComInfo(int pZenmezoNo, ref string pErrString)
        {
            if (!EnsureConnectionSetup(false, false)) throw new MBLConnectionException(ConnectionToServerMessage);

            DataSet mcomDS = null;

            try
            {
                mcomDS = _mbl.GetMComInfo(pZenmezoNo,
                                        CompanyNumber,
                                        ref pErrString,
                                        currentOperator == null ? Guid.Empty : currentOperator.OperatorId);
            }
            catch (Exception)
            {
                bConnectionSetup = false;
            }

            return ValidDataSet(mcomDS);
        }

        /// <summary>
        /// There is no connection check or try block here: _mbl is used directly, and any exception
        /// reaches the caller.
        /// </summary>
        public static string GetCurrentDatabaseTechnology()
        {
            return _mbl.GetCurrentDatabaseTechnology();
        }
		#endregion UI Methods

		#region Anti-Passback Area Update
		/// <summary>
		/// Returns the server's string, or null when the call throws. This method has no
		/// pErrString, so the exception text is not passed on.
		/// </summary>
		public static string ApbAreaChanged(long pBadge, int pFacility, Guid pPersonId, bool pApbAreaChanged, bool pApbChanged, int pApbArea, string pName)
		{
			if (!EnsureConnectionSetup(false, false)) 
                throw new MBLConnectionException(ConnectionToServerMessage);

			string returnedString = null;

			try
			{
				returnedString = _mbl.ApbAreaChanged(CompanyNumber, pBadge, pFacility, pPersonId, pApbAreaChanged, pApbChanged, pApbArea, pName);
			}
			catch (Exception)
			{
				bConnectionSetup = false;
			}

			return returnedString;
		}
		#endregion Anti-Passback Area Update

        #region Telratix Panel Methods

        /// <summary>
        /// Returns the new panel object, or null with the exception text in pErrString. A null
        /// currentOperator throws inside the try and ends in the same failure path.
        /// </summary>
        public static BusinessLayerClass AddNewTelratixPanel(int pPanelType, ref string pErrString, bool pDelayLookups)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);

            BusinessLayerClass telratixPanel = null;

            try
            {
                telratixPanel = _mbl.AddNewTelratixPanel(pPanelType, CompanyNumber, ref pErrString, currentOperator.OperatorId, pDelayLookups);
            }
            catch (Exception ex)
            {
                bConnectionSetup = false;

                pErrString = ex.Message;
            }

            return telratixPanel;

        }

        public static BusinessLayerClass AddNewTelratixArea(ref string pErrString, bool pDelayLookups)
        {
            if (!EnsureConnectionSetup(false, false))
                throw new MBLConnectionException(ConnectionToServerMessage);

            BusinessLayerClass telratixArea = null;

            try
            {
                // The literal 1 is passed in the position where AddNewTelratixPanel passes the
                // caller's panel type.
                telratixArea = _mbl.AddNewTelratixArea(1, CompanyNumber, ref pErrString, currentOperator.OperatorId, pDelayLookups);
            }
            catch (Exception ex)
            {
                bConnectionSetup = false;

                pErrString = ex.Message;
            }

            return telratixArea;

        }
        #endregion Telratix Panel Methods



    }
}
