/*
 * Reshapes raw panel-download and panel-usage query results, and forwards many panel, device,
 * badge, schedule and database calls to _mbl. BuildPanelDownloadDs folds consecutive rows that
 * share panel, badge and facility into one output row, with each alarm group number placed in the
 * aGroupN column picked by its sequence. GetPanelUsages fetches raw usage data and passes it to
 * BuildPanelUsageDs, which reduces it to one row of three counts. Most wrappers call
 * EnsureConnectionSetup first and throw MBLConnectionException when it fails. They then call _mbl;
 * on an exception they clear bConnectionSetup and return null, -1, the input date or exception
 * text instead of rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Data;

using VelriRex.KnownObjects;
using Telratix.Common;

namespace VelriRex.BL.ClientDataHandler
{
	public partial class ClientData
	{
		/// <summary>
		/// Regroups Panel Download dataset for easier access. With old query we used to select distinct with codes and alarmgroup codes seq. 1 thru 8
		/// getting 16 rows for each badge. New combined query groups 16 alarm group codes per each row and retrieves only what distinct rows entailed.
		/// July 2019
		/// </summary>
		/// <param name="dsIn">Incoming dataset</param>
		/// <returns>Dataset reformatted, alarm groups regrouped</returns>
		public static DataSet BuildPanelDownloadDs(DataSet dsIn)
		{
			// Only the first table is read. Grouping keeps just the previous key, so rows for one
			// panel, badge and facility must arrive next to each other. For example, keys
			// (1,100,5),(1,100,5),(1,200,5),(1,100,5) give three output rows, and the last one is
			// a second row for badge 100.
			DataTable dtOld = dsIn.Tables[0];
			// The -1 values make the first active row open an output row. The exception is a row
			// whose three keys are all -1: drNew stays null, so that row is dropped.
			int nOldPnlNo = -1;
			long nOldBadge = -1;
			int nOldFac = -1;
			// Clone copies only the schema, so dtNew starts empty with every source column. That
			// includes aGroup1 through aGroup16 and the date columns removed after the loop.
			DataTable dtNew = dtOld.Clone();
			DataRow drNew = null;
			foreach (DataRow dr in dtOld.Rows)
			{
				// Rows that fail IsBadgeActive are skipped before the key check, so they neither
				// open an output row nor fill one. They also don't break the current run: a later
				// active row with the same key still joins it.
				if (!IsBadgeActive(dr))
					continue;	// next row

				int nrow = -1;
				int npnlno = MiscUtils.CheckIntNull("pnlno", dr);
				long badge = MiscUtils.CheckInt64Null("badge", dr);
				int facility = MiscUtils.CheckIntNull("facility", dr);
				// A change in any of the three keys starts a new output row. ImportRow copies the
				// whole source row, so that row's own fields come from the first active row of its
				// run. Later rows in the run only add aGroup values.
				if (nOldBadge != badge || nOldFac != facility || nOldPnlNo != npnlno)
				{
					dtNew.ImportRow(dr);
					// The imported row is always the last row of dtNew, so Count minus one finds
					// it and drNew keeps pointing at it for the rest of the run.
					nrow = dtNew.Rows.Count;
					drNew = dtNew.Rows[nrow - 1];
					nOldPnlNo = npnlno;
					nOldBadge = badge;
					nOldFac = facility;
				}
				// agSeq selects the column and agno is the value. For example, agSeq 3 with agno
				// 42 sets aGroup3 to 42. If two rows in a run share an agSeq, the later agno wins.
				// Any agSeq outside 1 to 16 matches no case and is ignored.
				int agSeq = MiscUtils.CheckIntNull("agSeq", dr);
				int agno = MiscUtils.CheckIntNull("agno", dr);
				// drNew is null only before the first output row has been opened.
				if (drNew != null)
				{
					switch (agSeq)
					{
						case 1:
							drNew["aGroup1"] = agno;
							break;
						case 2:
							drNew["aGroup2"] = agno;
							break;
						case 3:
							drNew["aGroup3"] = agno;
							break;
						case 4:
							drNew["aGroup4"] = agno;
							break;
						case 5:
							drNew["aGroup5"] = agno;
							break;
						case 6:
							drNew["aGroup6"] = agno;
							break;
						case 7:
							drNew["aGroup7"] = agno;
							break;
						case 8:
							drNew["aGroup8"] = agno;
							break;
						case 9:
							drNew["aGroup9"] = agno;
							break;
						case 10:
							drNew["aGroup10"] = agno;
							break;
						case 11:
							drNew["aGroup11"] = agno;
							break;
						case 12:
							drNew["aGroup12"] = agno;
							break;
						case 13:
							drNew["aGroup13"] = agno;
							break;
						case 14:
							drNew["aGroup14"] = agno;
							break;
						case 15:
							drNew["aGroup15"] = agno;
							break;
						case 16:
							drNew["aGroup16"] = agno;
							break;
					}
				}
			}
			// These five columns are dropped only after grouping, so the output schema lacks them.
			// DataColumnCollection.Remove throws ArgumentException when a name is missing, so the
			// first input table must contain all five columns.
			dtNew.Columns.Remove("ActvDate");
			dtNew.Columns.Remove("ExprDate");
			dtNew.Columns.Remove("AGroupActivationDate");
			dtNew.Columns.Remove("AGroupExpirationDate");
			dtNew.Columns.Remove("UtcDate");
			// dsOut holds only the rebuilt table. The rows were copied into dtNew with ImportRow,
			// so dsIn's table is not changed by this method.
			DataSet dsOut = new DataSet();
			dsOut.Tables.Add(dtNew);
			return dsOut;
		}

		// separate out panel usage method because the rules for this method are different.
		// panel usage is just used to determine if ag/timezones or badges exist in the panel.
		// it does not return a dataset based on that, just counts them.
		// so we don't need the full code/ag set of seqs, because if badge is active then code is there.
		// just get distinct pnlno, badge, facility for the badge count.
		public static DataSet GetPanelUsages(int pPnlNo, Guid pOperatorId)
		{
			// The connection check comes before any work and throws instead of returning null.
			if(!EnsureConnectionSetup())
				throw new MBLConnectionException(ConnectionToServerMessage);

			DataSet dsOut = null;
			try
			{
				string sErr = string.Empty;
				// sErr goes to _mbl and then to BuildPanelUsageDs, which writes an exception
				// message into it when it fails. GetPanelUsages does not return sErr.
				DataSet dsIn = _mbl.getPanelUsagesRawDS(pPnlNo, pOperatorId, ref sErr);
				dsOut = BuildPanelUsageDs(dsIn, ref sErr);
			}
			catch (Exception ex)
			{
				// An exception from _mbl lands here, and null is returned. BuildPanelUsageDs
				// catches its own errors and returns null, so a null result can come from either
				// step.
				bConnectionSetup = false;
			}

			return dsOut;
		}

		// new proc July 2019
		private static DataSet BuildPanelUsageDs(DataSet dsIn, ref string pErrString)
		{
			DataSet dsOut = null;
			int nOldPnlNo = -1;
			long nOldBadge = -1;
			int nOldFac = -1;
			// Each total stays -1 when its step does not run. For example, totalBadges stays -1
			// when GotData rejects dsIn, while the two later counts are still taken from the
			// second table.
			int totalBadges = -1;
			int totalAgTzs = -1;
			int totalAgBlocks = -1;
			try
			{
				// GotData only gates the badge loop. Tables[1] is read in either case, and if it
				// is absent the indexer throws into the catch below.
				if (MiscUtils.GotData(dsIn))
				{
					int tcnt = dsIn.Tables.Count;
					DataTable dt = dsIn.Tables[0];
					int nrow = -1;
					foreach (DataRow dr in dt.Rows)
					{
						if (!IsBadgeActive(dr))
							continue;	// next row

						int npnlno = MiscUtils.CheckIntNull("pnlno", dr);
						long badge = MiscUtils.CheckInt64Null("badge", dr);
						int facility = MiscUtils.CheckIntNull("facility", dr);
						if (nOldBadge != badge || nOldFac != facility || nOldPnlNo != npnlno)
						{
							nOldPnlNo = npnlno;
							nOldBadge = badge;
							nOldFac = facility;
							// The first active row of each key run is marked in the input table
							// itself, so dsIn is modified and its first table needs a flag2
							// column. For example, three rows of (7,100,1) followed by two of
							// (7,101,1) mark two rows.
							dr["flag2"] = 1;
							nrow++;
						}
					}
					// Select counts every row with flag2 equal to 1, so this count is the number
					// of key runs marked above.
					totalBadges = dt.Select("flag2 = 1").Length;
				}
				// dataset 2 is for total codes in this panel.
				DataTable dtAgTz = dsIn.Tables[1];
				// The row count of the second table is reported under the column totalAccGroups.
				totalAgTzs = dtAgTz.Rows.Count;

				// total ag blocks in this panel, counted from the same table.
				List<string> countableAgcolList = new List<string> { "Tz1", "Tz2", "Tz3", "Tz4", "Tz5", "Tz6", "Tz7", "Tz8", "Tz9", "Tz10", "Tz11", "Tz12", "Tz13", "Tz14", "Tz15", "Tz16" };
				int colCount = dtAgTz.Columns.Count;
				int blockCount = 0;
				foreach (DataRow dr in dtAgTz.Rows)
				{
					for (int i = 0; i < colCount; i++)
					{
						string colName = dtAgTz.Columns[i].ColumnName;
						if (countableAgcolList.Contains(colName))
						{
							// Each cell above zero adds one block. For example, a row with Tz1 =
							// 3, Tz2 = 0 and Tz5 = 7 adds two.
							if(MiscUtils.CheckIntNull(colName, dr) > 0)
								blockCount++;
						}
					}
				}
				totalAgBlocks = blockCount;

				// The result is one row with three integer columns. The object array below must
				// list its values in the same order as these columns.
				DataTable dtUsage = new DataTable();
				dtUsage.Columns.Add("totalBadges", typeof(int));
				dtUsage.Columns.Add("totalAccGroups", typeof(int));
				dtUsage.Columns.Add("totalAgBlocks", typeof(int));
				object[] drusage = { totalBadges, totalAgTzs, totalAgBlocks };
				dtUsage.Rows.Add(drusage);

				dsOut = new DataSet();
				dsOut.Tables.Add(dtUsage);
			}
			catch(Exception ex)
			{
				// dsOut is assigned only as the last step of the try, so any exception leaves it
				// null. The message is handed back through pErrString.
				pErrString = ex.Message;
			}
			return dsOut;
		}

		public static DateTime GetEDateUTC(DateTime edate, int pPnlNo)
		{
			// The same connection guard as the other wrappers: it throws rather than returning
			// edate.
			if(!EnsureConnectionSetup())
				throw new MBLConnectionException(ConnectionToServerMessage);

			// edate is returned unconverted when the panel zone lookup yields no rows or fails.
			DateTime retval = edate;
			try
			{
				string sErr = string.Empty;
				DataSet ds = _mbl.GetPanelZoneDS(pPnlNo, ref sErr);
				if (MiscUtils.GotData(ds))
				{
					// Only the first zone row is used. edate is written into its UtcDate column
					// because GetPanelUtcDateTime takes the whole row. If the row lacks that
					// column, the assignment throws and edate is returned unchanged.
					DataRow dr = ds.Tables[0].Rows[0];
					dr["UtcDate"] = edate;
					retval = GetPanelUtcDateTime(dr);
				}
			}
			catch(Exception ex)
			{
				// On failure bConnectionSetup is cleared and retval still holds the unconverted
				// edate.
				bConnectionSetup = false;
			}

			return retval;
		}

		public static string UpdateComDB(int pZENMEZONo, string pSvrName, string pDBName, int pPnlNo) //~v2, add Panel No param
		{
			// UpdateComDB returns a string on both paths: whatever _mbl returns, or the full
			// exception text from ExceptionHelper. Callers therefore cannot tell failure from a
			// null value.
			string retval = string.Empty;
			if(!EnsureConnectionSetup())
				throw new MBLConnectionException(ConnectionToServerMessage);

			try
			{
				retval = _mbl.UpdateComDB(pZENMEZONo, pSvrName, pDBName, pPnlNo); //~v2, add Panel No param
			}
			catch (Exception ex)
			{
				bConnectionSetup = false;
				// The exception text replaces any earlier value of retval.
				retval = ExceptionHelper.GetFullExceptionString(ex);
			}

			return retval;
		}

		public static DataSet GetDataForUpdateComDB(string pQueryString, int pZENMEZONo, int pPnlNo) //~v2, new method param pPnlNo
		{
			if(!EnsureConnectionSetup())
				throw new MBLConnectionException(ConnectionToServerMessage);

			// Both query wrappers pass the query string through unchanged and return null on
			// failure.
			DataSet retval = null;
			try
			{
				retval = _mbl.GetDataForUpdateComDB(pQueryString, pZENMEZONo, pPnlNo);	//~v2, new method param pPnlNo
			}
			catch (Exception ex)
			{
				bConnectionSetup = false;
			}

			return retval;

		}

		public static DataSet GetLiveEventDataForUpdateComDB(string pQueryString, int pZENMEZONo, int pPnlNo) //~v2, new method param pPnlNo
		{
			if(!EnsureConnectionSetup())
				throw new MBLConnectionException(ConnectionToServerMessage);

			DataSet retval = null;
			try
			{
				retval = _mbl.GetLiveEventDataForUpdateComDB(pQueryString, pZENMEZONo, pPnlNo);//~v2, new method param pPnlNo
			}
			catch (Exception ex)
			{
				bConnectionSetup = false;
			}

			return retval;

		}

		/// <summary>
		/// The void wrappers from here on do not rethrow. After an exception, the only trace is
		/// that bConnectionSetup has been cleared.
		/// </summary>
		public static void UpdateDatabaseList(string pSvrName, string pDBName, int pZENMEZONo, int pdbType)
		{
			if(!EnsureConnectionSetup())
				throw new MBLConnectionException(ConnectionToServerMessage);

			try
			{
				_mbl.UpdateDatabaseList(pSvrName, pDBName, pZENMEZONo, pdbType);
			}
			catch (Exception ex)
			{
				bConnectionSetup = false;
			}
		}

		/// <summary>
		/// The two overloads pick entries by different keys. This one takes a single number; the
		/// other takes server name, database name and type.
		/// </summary>
		public static void RemoveFromDatabaseList(int pZENMEZONo)
		{
			if(!EnsureConnectionSetup())
				throw new MBLConnectionException(ConnectionToServerMessage);

			try
			{
				_mbl.RemoveFromDatabaseList(pZENMEZONo);
			}
			catch (Exception ex)
			{
				bConnectionSetup = false;
			}
		}

        public static void RemoveFromDatabaseList(string pServerName, string pDatabaseName, int pdbtype)
		{
			if(!EnsureConnectionSetup())
				throw new MBLConnectionException(ConnectionToServerMessage);

			try
			{
				_mbl.RemoveFromDatabaseList(pServerName, pDatabaseName, pdbtype);
			}
			catch (Exception ex)
			{
				bConnectionSetup = false;
			}
		}

		/// <summary>
		/// GetLinkServers and GetDatabases return whatever DataSet _mbl gives back, or null after
		/// an exception.
		/// </summary>
		public static DataSet GetLinkServers()
		{
			if(!EnsureConnectionSetup())
				throw new MBLConnectionException(ConnectionToServerMessage);

			DataSet retval = null;
			try
			{
				retval = _mbl.GetLinkServers();
			}
			catch (Exception ex)
			{
				bConnectionSetup = false;
			}

			return retval;
		}

		public static DataSet GetDatabases(string pServerName, int pCompanyNumber)
		{
			if(!EnsureConnectionSetup())
				throw new MBLConnectionException(ConnectionToServerMessage);

			DataSet retval = null;
			try
			{
				retval = _mbl.GetDatabases(pServerName, pCompanyNumber);
			}
			catch (Exception ex)
			{
				bConnectionSetup = false;
			}

			return retval;
		}

		public static QueryParamList GetDatabaseVersion(string pServerName, string pDatabaseName)
		{
			if(!EnsureConnectionSetup())
				throw new MBLConnectionException(ConnectionToServerMessage);

			QueryParamList qryparam = null;
			try
			{
				// GetDatabaseVersion returns a QueryParamList rather than a DataSet, and null on
				// failure.
				qryparam = _mbl.GetDatabaseVersion(pServerName, pDatabaseName);
			}
			catch(Exception ex)
			{
				bConnectionSetup = false;
			}

			return qryparam;
		}

		public static Version GetMblVersion()
		{
			if(!EnsureConnectionSetup())
				throw new MBLConnectionException(ConnectionToServerMessage);

			Version retval = null;
			try
			{
				// GetMblVersion returns null on failure, so callers comparing versions must check
				// for null first.
				retval = _mbl.GetMblVersion();
			}
			catch (Exception ex)
			{
				bConnectionSetup = false;
			}

			return retval;
		}

		/// <summary>
		/// The panel, relay, reader, link and input update wrappers all pass the device keys plus
		/// the target server and database names to _mbl unchanged.
		/// </summary>
		public static void UpdatePanel(int pPnlNo, string pSvrName, string pDBName)
		{
			if(!EnsureConnectionSetup())
				throw new MBLConnectionException(ConnectionToServerMessage);

			try
			{
				_mbl.UpdatePanel(pPnlNo, pSvrName, pDBName);
			}
			catch (Exception ex)
			{
				bConnectionSetup = false;
			}
		}

		public static void UpdateRelay(int pPnlRef, int pRelNo, string pSvrName, string pDBName)
		{
			if(!EnsureConnectionSetup())
				throw new MBLConnectionException(ConnectionToServerMessage);

			try
			{
				_mbl.UpdateRelay(pPnlRef, pRelNo, pSvrName, pDBName);
			}
			catch (Exception ex)
			{
				bConnectionSetup = false;
			}
		}


		public static void UpdateReader(int pPnlRef, int pRdrNo, string pSvrName, string pDBName)
		{
			if(!EnsureConnectionSetup())
				throw new MBLConnectionException(ConnectionToServerMessage);

			try
			{
				_mbl.UpdateReader(pPnlRef, pRdrNo, pSvrName, pDBName);
			}
			catch (Exception ex)
			{
				bConnectionSetup = false;
			}
		}

		public static void UpdateComDvr(string pSvrName, string pDBName)
		{
			if(!EnsureConnectionSetup())
				throw new MBLConnectionException(ConnectionToServerMessage);

			try
			{
				_mbl.UpdateComDvr(pSvrName, pDBName);
			}
			catch (Exception ex)
			{
				bConnectionSetup = false;
			}
		}

		public static void UpdateMActiveLinks(int pPnlRef, int pProgNo, string pSvrName, string pDBName)
		{
			if(!EnsureConnectionSetup())
				throw new MBLConnectionException(ConnectionToServerMessage);

			try
			{
				_mbl.UpdateMActiveLinks(pPnlRef, pProgNo, pSvrName, pDBName);
			}
			catch (Exception ex)
			{
				bConnectionSetup = false;
			}
		}

		public static void UpdateLink(int pPnlRef, int pProgNo, string pSvrName, string pDBName)
		{
			if(!EnsureConnectionSetup())
				throw new MBLConnectionException(ConnectionToServerMessage);

			try
			{
				_mbl.UpdateLink(pPnlRef, pProgNo, pSvrName, pDBName);
			}
			catch (Exception ex)
			{
				bConnectionSetup = false;
			}
		}

		public static void UpdateInput(int pPnlRef, int pInpNo, string pSvrName, string pDBName)
		{
			if(!EnsureConnectionSetup())
				throw new MBLConnectionException(ConnectionToServerMessage);

			try
			{
				_mbl.UpdateInput(pPnlRef, pInpNo, pSvrName, pDBName);
			}
			catch (Exception ex)
			{
				bConnectionSetup = false;
			}
		}

		public static void UpdateShuntInput(int pPnlRef, int pInpNo, int pEnable, int pZenmezoNo)
		{
			if(!EnsureConnectionSetup())
				throw new MBLConnectionException(ConnectionToServerMessage);

			try
			{
				// CompanyNumber is added here as the last argument; the caller does not supply it.
				_mbl.UpdateShuntInput(pPnlRef, pInpNo, pEnable, pZenmezoNo, CompanyNumber);
			}
			catch (Exception ex)
			{
				bConnectionSetup = false;
			}
		}

		public static void UpdateCategoryCounters(int pPnlNo, string pSvrName, string pDBName)
		{
			if(!EnsureConnectionSetup())
				throw new MBLConnectionException(ConnectionToServerMessage);

			try
			{
				_mbl.UpdateCategoryCounters(pPnlNo, pSvrName, pDBName);
			}
			catch (Exception ex)
			{
				bConnectionSetup = false;
			}
		}

		public static void UpdateBadge(int pFacility, long pBadge, string pSvrName, string pDBName)
		{
			if(!EnsureConnectionSetup())
				throw new MBLConnectionException(ConnectionToServerMessage);

			try
			{
				_mbl.UpdateBadge(pFacility, pBadge, pSvrName, pDBName);
			}
			catch (Exception ex)
			{
				bConnectionSetup = false;
			}
		}

        public static void UpdateAPBAreas(string pSvrName, string pDBName, int pAreaNo)
        {
            if (!EnsureConnectionSetup())
                throw new MBLConnectionException(ConnectionToServerMessage);

            try
            {
                _mbl.UpdateAPBAreas(pSvrName, pDBName, pAreaNo);
            }
            catch (Exception ex)
            {
                bConnectionSetup = false;
            }
        }

		public static void UpdateComBadge(string pSvrName, string pDBName)
		{
			// This method neither runs the connection check nor catches exceptions. Anything
			// thrown by _mbl reaches the caller, and bConnectionSetup is left as it was.
			_mbl.UpdateComBadge(pSvrName, pDBName);
		}

		public static void UpdateComDbByCommand(int pPnlNo, int pOperation, bool pIsDelete, int pKey1, int pKey2, int pKey3, long pKey4, int pKey5, string pSvrName, string pDBName)
		{
			if(!EnsureConnectionSetup())
				throw new MBLConnectionException(ConnectionToServerMessage);

			try
			{
				// The ten arguments are passed in order. pKey4 is the only long key, and pIsDelete
				// is passed straight through.
				_mbl.UpdateComDbByCommand(pPnlNo, pOperation, pIsDelete, pKey1, pKey2, pKey3, pKey4, pKey5, pSvrName, pDBName);
			}
			catch (Exception ex)
			{
				bConnectionSetup = false;
			}
		}

		public static void DeleteStatus(int pZENMEZONo)
		{
			if(!EnsureConnectionSetup())
				throw new MBLConnectionException(ConnectionToServerMessage);

			try
			{
				_mbl.DeleteStatus(pZENMEZONo);
			}
			catch (Exception ex)
			{
				bConnectionSetup = false;
			}
		}

		public static void DeleteStatus(int pPanelNo, int pType, int pDeviceNo)
		{
			if(!EnsureConnectionSetup())
				throw new MBLConnectionException(ConnectionToServerMessage);

			try
			{
				// This overload adds CompanyNumber; the single-number DeleteStatus overload above
				// does not.
				_mbl.DeleteStatus(pPanelNo, pType, pDeviceNo, CompanyNumber);
			}
			catch (Exception ex)
			{
				bConnectionSetup = false;
			}
		}

		/// <summary>
		/// The status, panel-type and template updates pass a QueryParamList that the caller
		/// builds, without changing it.
		/// </summary>
		public static void UpdateStatusPanelInfo(QueryParamList statusProps)
		{
			if(!EnsureConnectionSetup())
				throw new MBLConnectionException(ConnectionToServerMessage);

			try
			{
				_mbl.UpdateStatusPanelInfo(statusProps);
			}
			catch (Exception ex)
			{
				bConnectionSetup = false;
			}
		}

		public static void UpdatePanelType(QueryParamList statusProps)
		{
			if(!EnsureConnectionSetup())
				throw new MBLConnectionException(ConnectionToServerMessage);

			try
			{
				_mbl.UpdatePanelType(statusProps);
			}
			catch (Exception ex)
			{
				bConnectionSetup = false;
			}
		}

		public static void UpdateStatus(QueryParamList statusProps)
		{
			if(!EnsureConnectionSetup())
				throw new MBLConnectionException(ConnectionToServerMessage);

			try
			{
				_mbl.UpdateStatus(statusProps);
			}
			catch (Exception ex)
			{
				bConnectionSetup = false;
			}
		}

		public static void UpdateTemplate(QueryParamList paramLst)
		{
			if(!EnsureConnectionSetup())
				throw new MBLConnectionException(ConnectionToServerMessage);

			try
			{
				_mbl.UpdateTemplate(paramLst);
			}
			catch (Exception ex)
			{
				bConnectionSetup = false;
			}
		}

		public static DataSet CheckForHoliday(int pFromHour, int pFromMin, int pEndHour, int pEndMin)
		{
			if(!EnsureConnectionSetup())
				throw new MBLConnectionException(ConnectionToServerMessage);

			DataSet retval = null;
			try
			{
				// The four hour and minute values go to _mbl as separate integers, without any
				// range check here.
				retval = _mbl.CheckForHoliday(pFromHour, pFromMin, pEndHour, pEndMin);
			}
			catch (Exception ex)
			{
				bConnectionSetup = false;
			}

			return retval;
		}

		public static DataSet GetHolidayInfo(int pGrp, int pHol, int pPnlNo)
		{
			if(!EnsureConnectionSetup())
				throw new MBLConnectionException(ConnectionToServerMessage);

			DataSet retval = null;
			try
			{
				retval = _mbl.HolidayInfo(pGrp, pHol, pPnlNo);
			}
			catch (Exception ex)
			{
				bConnectionSetup = false;
			}

			return retval;
		}

		public static void DownloadHolidays(int zenmezoNo)
		{
			// This method runs no connection check of its own; it relies on GetResultSet and
			// PanelDownload.
			QueryParamList paramLst = new QueryParamList();
			// The ZENMEZONo is sent as Int16, so values outside the short range will not map as given.
			paramLst.AddParam("ZENMEZONo", DbType.Int16, zenmezoNo);
			DataSet dtSet = GetResultSet("downloadHolidaytopanellookup", paramLst);
			// Tables[0] is indexed once dtSet is not null, so a non-null result with no tables
			// would throw out of this method.
			if (dtSet != null && dtSet.Tables[0].Rows.Count > 0)
			{
				foreach (DataRow dr in dtSet.Tables[0].Rows)
				{
					// One holiday download is started for each returned panel row, in row order.
					// Convert.ToInt32 throws if PnlNo is DBNull, and that stops the remaining
					// rows.
					PanelDownload(Convert.ToInt32(dr["PnlNo"]), MiscUtils.CheckNull("Description", dr), PanelDownloadType.Holidays, 0, 0);
				}
			}
		}

		public static DataSet GetSystemInfo(int pSysId)
		{
			if(!EnsureConnectionSetup())
				throw new MBLConnectionException(ConnectionToServerMessage);

			DataSet retval = null;
			try
			{
				// SystemInfo, Phones and PanelForNode return _mbl's DataSet, or null after an
				// exception.
				retval = _mbl.SystemInfo(pSysId);
			}
			catch(Exception ex)
			{
				bConnectionSetup = false;
			}

			return retval;
		}

		public static DataSet GetPhones(int pNodeId, int pZENMEZONo)
		{
			if(!EnsureConnectionSetup())
				throw new MBLConnectionException(ConnectionToServerMessage);

			DataSet retval = null;
			try
			{
				retval = _mbl.Phones(pNodeId, pZENMEZONo);
			}
			catch (Exception ex)
			{
				bConnectionSetup = false;
			}

			return retval;
		}

		public static DataSet GetPanelForNode(int pNode)
		{
			if(!EnsureConnectionSetup())
				throw new MBLConnectionException(ConnectionToServerMessage);

			DataSet retval = null;
			try
			{
				retval = _mbl.PanelForNode(pNode);
			}
			catch (Exception ex)
			{
				bConnectionSetup = false;
			}

			return retval;
		}

		/// <summary>
		/// The reader, elevator, input, relay and link methods that follow all take a panel
		/// reference plus a device or program number, return null on failure and clear
		/// bConnectionSetup.
		/// </summary>
		public static DataSet DownloadReaders(int pPnlRef, int pRdrNo)
		{
			if(!EnsureConnectionSetup())
				throw new MBLConnectionException(ConnectionToServerMessage);

			DataSet retval = null;
			try
			{
				retval = _mbl.DownloadReaders(pPnlRef, pRdrNo);
			}
			catch (Exception ex)
			{
				bConnectionSetup = false;
			}

			return retval;
		}

		public static DataSet GetReaderInfo(int pPnlRef, int pRdrNo)
		{
			if(!EnsureConnectionSetup())
				throw new MBLConnectionException(ConnectionToServerMessage);

			DataSet retval = null;
			try
			{
				retval =_mbl.ReaderInfo(pPnlRef, pRdrNo);
			}
			catch (Exception ex)
			{
				bConnectionSetup = false;
			}

			return retval;
		}

		public static DataSet GetPanelInfo(int pPnlRef)
		{
			if(!EnsureConnectionSetup())
				throw new MBLConnectionException(ConnectionToServerMessage);

			DataSet retval = null;
			try
			{
				retval = _mbl.PanelInfo(pPnlRef);
			}
			catch (Exception ex)
			{
				bConnectionSetup = false;
			}

			return retval;
		}

		public static DataSet GetElevControlType(int pPnlRef, int pEleControlType)
		{
			if(!EnsureConnectionSetup())
				throw new MBLConnectionException(ConnectionToServerMessage);

			DataSet retval = null;
			try
			{
				retval = _mbl.GetElevControlType(pPnlRef, pEleControlType);
			}
			catch (Exception ex)
			{
				bConnectionSetup = false;
			}

			return retval;
		}

		/// <summary>
		/// The badge number is an Int64, matching the long badge keys used in the grouping above.
		/// </summary>
		public static DataSet GetBadgeInfo(Int64 aBadge, int aFacNo)
		{
			if(!EnsureConnectionSetup())
				throw new MBLConnectionException(ConnectionToServerMessage);

			DataSet retval = null;
			try
			{
				retval = _mbl.GetBadgeInfo(aBadge, aFacNo);
			}
			catch (Exception ex)
			{
				bConnectionSetup = false;
			}

			return retval;
		}

		public static DataSet GetFloorsByReader(int pPnlRef, int pRdrNo, long pBadge, int pFacility)
		{
			if(!EnsureConnectionSetup())
				throw new MBLConnectionException(ConnectionToServerMessage);

			DataSet retval = null;
			try
			{
				retval = _mbl.GetFloorsByReader(pPnlRef, pRdrNo, pBadge, pFacility);
			}
			catch (Exception ex)
			{
				bConnectionSetup = false;
			}

			return retval;
		}

		public static DataSet GetElevatorInfo(int pPnlRef, int pRdrNo)
		{
			if(!EnsureConnectionSetup())
				throw new MBLConnectionException(ConnectionToServerMessage);

			DataSet retval = null;
			try
			{
				retval = _mbl.GetElevatorInfo(pPnlRef, pRdrNo);
			}
			catch (Exception ex)
			{
				bConnectionSetup = false;
			}

			return retval;
		}

		public static DataSet DownloadElevators(int pPnlRef, int pRdrNo)
		{
			if(!EnsureConnectionSetup())
				throw new MBLConnectionException(ConnectionToServerMessage);

			DataSet retval = null;
			try
			{
				retval = _mbl.DownloadElevators(pPnlRef, pRdrNo);
			}
			catch (Exception ex)
			{
				bConnectionSetup = false;
			}

			return retval;
		}

		/// <summary>
		/// CheckForElevator is a property, but every get runs the connection check and a fresh _mbl
		/// call. It can throw MBLConnectionException or return null.
		/// </summary>
		public static DataSet CheckForElevator
		{
			get
			{
				if(!EnsureConnectionSetup())
					throw new MBLConnectionException(ConnectionToServerMessage);

				DataSet retval = null;
				try
				{
					retval = _mbl.CheckForElevator();
				}
				catch (Exception ex)
				{
					bConnectionSetup = false;
				}

				return retval;
			}
		 }

		public static DataSet DownloadInputs(int pPnlRef, int pInpNo)
		{
			if(!EnsureConnectionSetup())
				throw new MBLConnectionException(ConnectionToServerMessage);

			DataSet retval = null;
			try
			{
				retval = _mbl.DownloadInputs(pPnlRef, pInpNo);
			}
			catch (Exception ex)
			{
				bConnectionSetup = false;
			}

			return retval;
		}

		public static DataSet GetInputInfo(int pPnlRef, int pInpNo)
		{
			if(!EnsureConnectionSetup())
				throw new MBLConnectionException(ConnectionToServerMessage);

			DataSet retval = null;
			try
			{
				retval = _mbl.InputInfo(pPnlRef, pInpNo);
			}
			catch (Exception ex)
			{
				bConnectionSetup = false;
			}

			return retval;
		}

		public static DataSet DownloadRelays(int pPnlRef, int pRelNo)
		{
			if(!EnsureConnectionSetup())
				throw new MBLConnectionException(ConnectionToServerMessage);

			DataSet retval = null;
			try
			{
				retval = _mbl.DownloadRelays(pPnlRef, pRelNo);
			}
			catch (Exception ex)
			{
				bConnectionSetup = false;
			}

			return retval;
		}

		public static DataSet GetRelayInfo(int pPnlRef, int pRelNo)
		{
			if(!EnsureConnectionSetup())
				throw new MBLConnectionException(ConnectionToServerMessage);

			DataSet retval = null;
			try
			{
				retval = _mbl.RelayInfo(pPnlRef, pRelNo);
			}
			catch (Exception ex)
			{
				bConnectionSetup = false;
			}

			return retval;
		}

		public static DataSet DownloadLinks(int pPnlRef, int pProgNo)
		{
			if(!EnsureConnectionSetup())
				throw new MBLConnectionException(ConnectionToServerMessage);

			DataSet retval = null;
		   try
		   {
			   retval = _mbl.DownloadLinks(pPnlRef, pProgNo);
		   }
			catch (Exception ex)
			{
				bConnectionSetup = false;
			}
		   return retval;
		}

		public static DataSet GetLinkInfo(int pPnlRef, int pProgNo)
		{
			if(!EnsureConnectionSetup())
				throw new MBLConnectionException(ConnectionToServerMessage);

			DataSet retval = null;
			try
			{
				retval = _mbl.LinkInfo(pPnlRef, pProgNo);
			}
			catch (Exception ex)
			{
				bConnectionSetup = false;
			}

		   return retval;
		}

		/// <summary>
		/// GetRemoteLink follows the same pattern and returns null on failure.
		/// </summary>
		public static DataSet GetRemoteLink(int pPnlRef, int pProgNo)
		{
			if(!EnsureConnectionSetup())
				throw new MBLConnectionException(ConnectionToServerMessage);

			DataSet retval = null;
		   try
		   {
			   retval = _mbl.RemoteLink(pPnlRef, pProgNo);
		   }
			catch (Exception ex)
			{
				bConnectionSetup = false;
			}

		   return retval;
		}

		/// <summary>
		/// The three init-load queries select by panel alone, panel plus access group, or panel
		/// plus badge and facility. Each returns null on failure.
		/// </summary>
		public static DataSet PanelDownloadEnabledInitLoad(int pPnlNo)
		{
			if(!EnsureConnectionSetup())
				throw new MBLConnectionException(ConnectionToServerMessage);

			DataSet retval = null;
			try
			{
				retval = _mbl.PanelDownloadEnabledInitLoad(pPnlNo);
			}
			catch (Exception ex)
			{
				bConnectionSetup = false;
			}

			return retval;
		}

		public static DataSet PanelDownloadAccessGroupNoInitLoad(int pPnlNo, int pAccessGroupNo)
		{
			if(!EnsureConnectionSetup())
				throw new MBLConnectionException(ConnectionToServerMessage);

			DataSet retval = null;
			try
			{
				retval = _mbl.PanelDownloadAccessGroupNoInitLoad(pPnlNo, pAccessGroupNo);
			}
			catch (Exception ex)
			{
				bConnectionSetup = false;
			}

			return retval;
		}

		public static DataSet PanelDownloadEnabledBadgeFac(int pPnlNo, Int64 pBadge, int pFacility)
		{
			if(!EnsureConnectionSetup())
				throw new MBLConnectionException(ConnectionToServerMessage);

			DataSet retval = null;
			try
			{
				retval = _mbl.PanelDownloadEnabledBadgeFac(pPnlNo, pBadge, pFacility);
			}
			catch (Exception ex)
			{
				bConnectionSetup = false;
			}

			return retval;
		}

		public static DataSet DownloadSchedules(int pTimeZoneNo, int pPanelNo)
		{
			if(!EnsureConnectionSetup())
				throw new MBLConnectionException(ConnectionToServerMessage);

			DataSet retval = null;
			try
			{
				retval = _mbl.DownloadSchedules(pTimeZoneNo, pPanelNo);
			}
			catch (Exception ex)
			{
				bConnectionSetup = false;
			}

			// Every schedule download returns its result through ValidDataSet, including a null
			// left by a failed call.
			return ValidDataSet(retval);
		}

		public static DataSet DownloadAllSchedules(int pTimeZoneNo)
		{
			if(!EnsureConnectionSetup())
				throw new MBLConnectionException(ConnectionToServerMessage);

			DataSet retval = null;
			try
			{
				retval = _mbl.DownloadAllSchedules(pTimeZoneNo);
			}
			catch (Exception ex)
			{
				bConnectionSetup = false;
			}

			return ValidDataSet(retval);
		}

		public static DataSet DownloadAllSchedulesByPanel(int pPanelNo)
		{
			if(!EnsureConnectionSetup())
				throw new MBLConnectionException(ConnectionToServerMessage);

			DataSet retval = null;
			try
			{
				retval = _mbl.DownloadAllSchedulesByPanel(pPanelNo);
			}
			catch (Exception ex)
			{
				bConnectionSetup = false;
			}

			return ValidDataSet(retval);
		}

		/// <summary>
		/// RemovePanelFromAG passes the access group number first and the panel reference second.
		/// </summary>
		public static void RemovePanelFromAG(int pAccessGroupNo, int pnlRef)
		{
			if(!EnsureConnectionSetup())
				throw new MBLConnectionException(ConnectionToServerMessage);

			try
			{
				_mbl.RemovePanelFromAG(pAccessGroupNo, pnlRef);
			}
			catch (Exception ex)
			{
				bConnectionSetup = false;
			}
		}

		public static DataSet DownloadAccessGroups(int pPnlRef, int pAccessGroupNo)
		{
			if(!EnsureConnectionSetup())
				throw new MBLConnectionException(ConnectionToServerMessage);

			DataSet retval = null;
			try
			{
				retval = _mbl.DownloadAccessGroups(pPnlRef, pAccessGroupNo);
			}
			catch (Exception ex)
			{
				bConnectionSetup = false;
			}

			return retval;
		}

		public static int GetZENMEZONo(string pUNCName)
		{
			if(!EnsureConnectionSetup())
				throw new MBLConnectionException(ConnectionToServerMessage);

			// -1 is returned when the _mbl call throws. CompanyNumber is added to the lookup, so
			// the same UNC name may map to a different number under another company.
			int retval = -1;
			try
			{
				retval = _mbl.GetZENMEZONo(pUNCName, CompanyNumber);
			}
			catch (Exception ex)
			{
				bConnectionSetup = false;
			}

			return retval;
		}

		public static DataSet DownloadFormat(int pFmtNo)
		{
			if(!EnsureConnectionSetup())
			   throw new MBLConnectionException(ConnectionToServerMessage);

			DataSet retval = null;
			try
			{
				// DownloadFormat returns null on failure, like the other DataSet wrappers.
				retval = _mbl.DownloadFormat(pFmtNo);
			}
			catch (Exception ex)
			{
				bConnectionSetup = false;
			}

			return retval;
		}
	}

}
