/*
 * Runs the single-row existence checks, counts, deletes and lookups against a company's live
 * databases. Most methods repeat one pattern: build a SQL string with parameter markers from
 * DbNeutralParm, bind typed values, run it through OracleExecuteScalarFix and read the single
 * value that comes back. The config database is chosen by company number through GetLiveConfigDb,
 * and the station and InList methods use GetLiveEventDb instead. Nearly every method catches its
 * own exceptions and logs them only when Log is set. It then returns a neutral value such as
 * false, null, zero, an empty string or an empty DataSet, so the caller gets no exception.
 * Comma-separated id lists from callers pass through ToNumericList before they are placed into IN
 * clauses.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Text;
using CardAccess.Settings;
using Microsoft.Practices.EnterpriseLibrary.Data;
using VelriRex.Languages;
using VelriRex.KnownObjects;
using Telratix.Common;
using System.Data.SqlClient;

namespace VelriRex.BL.ServerDataHandler
{
	/// <summary>
	/// This contains public query methods of the ServerDataHandler class
	/// The methods are divided into Regions:
	/// 	Existence methods return true for existance, false otherwise
	///		Remove methods remove the requested table and record
	///		Get methods are mainly for table queries and return a data set
	/// </summary>

	public abstract partial class BaseDatabaseHandler : IDisposable
	{
		#region protected Methods

		/// <summary>
		/// return the description of the given time zone
		/// </summary>
		/// <returns></returns>
		public string GetTimeZoneDecription(int pCompanyNumber, int pZoneId)
		{
			// The method stays null when there is no matching row, when the column holds DBNull,
			// or when any step throws.
			string description = null;

			try
			{
				Database db = GetLiveConfigDb(pCompanyNumber);

				// The zone id is an int, so the quoted literal can only contain digits or a
				// leading minus sign.
				string sqlCommand = string.Format("SELECT description from zones where zoneid = '{0}'", pZoneId);

				DbCommand dbcmd = db.GetSqlStringCommand(sqlCommand);
				// Both null (no row) and DBNull (a row with an empty description) leave the result
				// as null.
				object o = OracleExecuteScalarFix(db, dbcmd);
				if (o != null && o != DBNull.Value)
				{
					description = o.ToString();
				}
			}
			catch (Exception ex)
			{
				// Errors are logged only when a logger is attached; otherwise they are dropped,
				// and the caller still gets null.
				if (Log != null)
				{
					Log.ErrorFormat("GetTimeZoneDecription() Error: {0}", ex);
				}
			}

			return description;
		}

		#region Existance Methods

		/// <summary>
		/// return true if a pRdrNo exists in the database
		/// </summary>
		/// <returns></returns>
		public bool ReaderExists(int pPnlNo, int pRdrNo, int pCompanyNumber)
		{
			// In every existence check, false means either that no row was found or that the query
			// threw. The caller cannot tell these two cases apart from the return value.
			bool isExisting = false;	

			try
			{				
				Database db = GetLiveConfigDb(pCompanyNumber);

				StringBuilder sbSqlWhere = new StringBuilder();
				// A reader is identified by the pair of panel reference and reader number, so the
				// same reader number can exist on several panels.
				sbSqlWhere.Append(@"select rdrNo from reader where pnlref = ");
				sbSqlWhere.Append(DbNeutralParm("pnlno"));	// "@pnlno"
				sbSqlWhere.Append(@" and rdrNo = " + DbNeutralParm("rdrno"));	// "@rdrno"

				DbCommand dbcmd = db.GetSqlStringCommand(sbSqlWhere.ToString());
				db.AddInParameter(dbcmd, "pnlno", DbType.Int32, pPnlNo);
				db.AddInParameter(dbcmd, "rdrno", DbType.Int32, pRdrNo);
				object o = OracleExecuteScalarFix(db, dbcmd);
                // Any non-null scalar, meaning a first column from at least one matching row,
                // counts as existing. The value itself is not inspected.
                isExisting = (o != null);
			}
			catch (Exception ex)
			{
				if (Log != null)
				{
					Log.ErrorFormat("ReaderExists() Error: {0}", ex);
				}
			}		

			return isExisting;
		}


		/// <summary>
		/// return true if the aplp already exists
		/// </summary>
		/// <returns></returns>
		public bool CheckForDuplicateALP(int pPanel, int pEventName, int pDevice, int pCategory, int pProgNo, int pCompanyNumber)
		{
			// Like the other checks, this returns false when the database call fails, so a failed
			// query looks like "no duplicate".
			bool isExisting = false;

			try
			{				
				Database db = GetLiveConfigDb(pCompanyNumber);

				StringBuilder sbSqlWhere = new StringBuilder();
				// AppendLine puts a line break after the column name and before the parameter
				// marker. SQL treats the break as whitespace, so the query still parses.
				sbSqlWhere.AppendLine(@"SELECT Count(*) FROM MActiveLinks WHERE PnlRef =");
				sbSqlWhere.Append(DbNeutralParm("pnlref"));	// "@pnlref"
				sbSqlWhere.AppendLine(" AND ProgNo=");
				sbSqlWhere.Append(DbNeutralParm("ProgNo"));	// "@ProgNo"

				DbCommand dbcmd = db.GetSqlStringCommand(sbSqlWhere.ToString());
				db.AddInParameter(dbcmd, "pnlref", DbType.Int32, pPanel);
				db.AddInParameter(dbcmd, "ProgNo", DbType.Int32, pProgNo);
				object o = OracleExecuteScalarFix(db, dbcmd);
				// Count(*) always returns a number. Both null and DBNull end up as 0, because
				// Convert.ToInt32 turns a null object into 0. For example, a count of 2 gives true
				// and a count of 0 gives false.
				int exists = 0;
				if (o != DBNull.Value)
				{
					exists = Convert.ToInt32(o);
				}
				isExisting = (exists > 0);
			}
			catch (Exception ex)
			{
				if (Log != null)
				{
					Log.ErrorFormat("CheckForDuplicateALP() Error: {0}", ex);
				}
			}

			return isExisting;
		}


            /// <summary>
        /// return true if the aplp already exists
        /// </summary>
        /// <returns></returns>
        public bool ALPExists(int pPnlNo, int pProgNo, int pCompanyNumber)
        {
            bool isExisting = false;
            
            try
            {				
                Database db = GetLiveConfigDb(pCompanyNumber);

                StringBuilder sbSqlWhere = new StringBuilder();
                // Unlike CheckForDuplicateALP, this selects a ProgNo value rather than a count, so
                // existence is decided by whether any row comes back.
                sbSqlWhere.Append(@"select ProgNo from mactivelinks where pnlref = ");
                sbSqlWhere.Append(DbNeutralParm("pnlno"));	// "@pnlno"
                sbSqlWhere.Append(@" and ProgNo = " + DbNeutralParm("ProgNo"));	// "@ProgNo"

                DbCommand dbcmd = db.GetSqlStringCommand(sbSqlWhere.ToString());
                db.AddInParameter(dbcmd, "pnlno", DbType.Int32, pPnlNo);
                db.AddInParameter(dbcmd, "Progno", DbType.Int32, pProgNo);
				object o = OracleExecuteScalarFix(db, dbcmd);
                isExisting = (o != null);
            }
            catch (Exception ex)
            {
                if (Log != null)
                {
                    Log.ErrorFormat("ALPExists() Error: {0}", ex);
                }
            }		

            return isExisting;
        }


		/// <summary>
		/// return true if a pInpNo exists in the database
		/// </summary>
		/// <returns></returns>
		public bool InputExists(int pPnlNo, int pInpNo, int pCompanyNumber)
		{
			bool isExisting = false;	

			try
			{				
				Database db = GetLiveConfigDb(pCompanyNumber);

				StringBuilder sbSqlWhere = new StringBuilder();
				// Inputs are keyed by panel reference plus input number, the same way readers and
				// relays are.
				sbSqlWhere.Append(@"select inpNo from Input where pnlref = ");
				sbSqlWhere.Append(DbNeutralParm("pnlno"));		// "@pnlno"
				sbSqlWhere.Append(@" and inpNo = " + DbNeutralParm("inpno"));		// "@inpno"

				DbCommand dbcmd = db.GetSqlStringCommand(sbSqlWhere.ToString());
				db.AddInParameter(dbcmd, "pnlno", DbType.Int32, pPnlNo);
				db.AddInParameter(dbcmd, "inpno", DbType.Int32, pInpNo);
				object o = OracleExecuteScalarFix(db, dbcmd);
                isExisting = (o != null);
			}
			catch (Exception ex)
			{
				if (Log != null)
				{
					Log.ErrorFormat("InputExists() Error: {0}", ex);
				}
			}		

			return isExisting;
		}


		/// <summary>
		/// return true if the node exists in the database
		/// </summary>
		/// <returns></returns>
		public bool NodeExists(int pNodeId, int pCompanyNumber)
		{
			bool isExisting = false;	

			try
			{				
				Database db = GetLiveConfigDb(pCompanyNumber);

				StringBuilder sbSqlWhere = new StringBuilder();
				// Nodes are looked up by NodeId alone, with no panel scope.
				sbSqlWhere.Append(@"select NodeId from Nodes where NodeId = ");
				sbSqlWhere.Append(DbNeutralParm("nodeid"));		// "@nodeid"

				DbCommand dbcmd = db.GetSqlStringCommand(sbSqlWhere.ToString());
				db.AddInParameter(dbcmd, "nodeid", DbType.Int32, pNodeId);

				object o = OracleExecuteScalarFix(db, dbcmd);
                isExisting = (o != null);
			}
			catch (Exception ex)
			{
				if (Log != null)
				{
					Log.ErrorFormat("NodeExists() Error: {0}", ex);
				}
			}		

			return isExisting;
		}


		/// <summary>
		/// Return true if the threat level passed in exists in our database...
		/// </summary>
		/// <param name="pThreatLevel"></param>
		/// <param name="pCompanyNumber"></param>
		/// <returns></returns>
		public bool ThreatLevelExists(int pThreatLevel, int pCompanyNumber)
		{
			bool isExisting = false;

			try
			{
				Database db = GetLiveConfigDb(pCompanyNumber);

				StringBuilder sbSqlWhere = new StringBuilder();
				// The threat level number is matched against the LockdownID column of
				// MActiveThreatLevel.
				sbSqlWhere.Append(@"select LockdownID from MActiveThreatLevel where LockdownID = ");
				sbSqlWhere.Append(DbNeutralParm("LockdownID"));		// "@LockdownID"

				DbCommand dbcmd = db.GetSqlStringCommand(sbSqlWhere.ToString());
				db.AddInParameter(dbcmd, "LockdownID", DbType.Int32, pThreatLevel);

				object o = OracleExecuteScalarFix(db, dbcmd);
                isExisting = (o != null);
			}
			catch (Exception ex)
			{
				if (Log != null)
				{
					Log.ErrorFormat("ThreatLevelExists() Error: {0}", ex);
				}
			}

			return isExisting;
		}


		/// <summary>
		/// return true if a pRelNo exists in the database
		/// </summary>
		/// <returns></returns>
		public bool RelayExists(int pPnlNo, int pRelNo, int pCompanyNumber)
		{
			bool isExisting = false;	

			try
			{				
				Database db = GetLiveConfigDb(pCompanyNumber);

				StringBuilder sbSqlWhere = new StringBuilder();
				// Relays follow the same panel-plus-number key as readers and inputs.
				sbSqlWhere.Append(@"select relNo from relay where pnlref = ");
				sbSqlWhere.Append(DbNeutralParm("pnlno"));	// "@pnlno"
				sbSqlWhere.Append(@" and relNo = " + DbNeutralParm("relno"));	// "@relno"

				DbCommand dbcmd = db.GetSqlStringCommand(sbSqlWhere.ToString());
				db.AddInParameter(dbcmd, "pnlno", DbType.Int32, pPnlNo);
				db.AddInParameter(dbcmd, "relno", DbType.Int32, pRelNo);
				object o = OracleExecuteScalarFix(db, dbcmd);
                isExisting = (o != null);
			}
			catch (Exception ex)
			{
				if (Log != null)
				{
					Log.ErrorFormat("RelayExists() Error: {0}", ex);
				}
			}		

			return isExisting;
		}


		/// <summary>
		/// return true if a pncl exists in the database
		/// </summary>
		/// <returns></returns>
		public bool PanelExists(int pPnlNo, int pCompanyNumber)
		{
			bool isExisting = false;	

			try
			{				
				Database db = GetLiveConfigDb(pCompanyNumber);

				StringBuilder sbSqlWhere = new StringBuilder();
				// A panel number of 0 is a special case. The method then asks whether any panel
				// with a number above 0 exists. For example, with panels 0 and 5 stored,
				// PanelExists(0) is true because 5 > 0, and with only panel 0 stored it is false.
				if (pPnlNo == 0)
				{
					// check for any other than 0.
					sbSqlWhere.Append(@"select 1 from panel where pnlNo  >  ");
				}
				else
				{
					sbSqlWhere.Append(@"select PnlNo from panel where pnlNo = ");
				}
				// One parameter serves both branches. It is compared with ">" when the input is 0
				// and with "=" otherwise.
				sbSqlWhere.Append(DbNeutralParm("pnlno"));	// "@pnlno"

				DbCommand dbcmd = db.GetSqlStringCommand(sbSqlWhere.ToString());
				db.AddInParameter(dbcmd, "pnlno", DbType.Int32, pPnlNo);
				object o = OracleExecuteScalarFix(db, dbcmd);
                isExisting = (o != null);
			}
			catch (Exception ex)
			{
				if (Log != null)
				{
					Log.ErrorFormat("PanelExists() Error: {0}", ex);
				}
			}		

			return isExisting;
		}


		/// <summary>
		/// Whether a lock with the given LockId exists
		/// </summary>
		/// <param name="pLockId"></param>
		/// <returns></returns>
		public bool LockExistsByLockId(string pLockId, int pCompanyNumber)
		{
			bool isExisting = false;	

			try
			{				
				Database db = GetLiveConfigDb(pCompanyNumber);

				StringBuilder sbSqlWhere = new StringBuilder();
				// The lock id is a string matched against the panel table, and the PnlNo of any
				// matching panel only serves as the non-null signal.
				sbSqlWhere.Append(@"select PnlNo from panel where LockId = ");
				sbSqlWhere.Append(DbNeutralParm("LockId"));	// "@LockId"

				DbCommand dbcmd = db.GetSqlStringCommand(sbSqlWhere.ToString());
				db.AddInParameter(dbcmd, "LockId", DbType.String, pLockId);
				object o = OracleExecuteScalarFix(db, dbcmd);
				isExisting = (o != null);
			}
			catch (Exception ex)
			{
				if (Log != null)
				{
					Log.ErrorFormat("LockExistsByLockId() Error: {0}", ex);
				}
			}		

			return isExisting;
		}


		/// <summary>
		/// return true if a ZENMEZONo exists in the database for the pass class
		/// </summary>
		/// <returns></returns>
		public bool MComExists(int pStation, int pCompanyNumber)
		{
			bool isExisting = false;	

			try
			{				
				Database db = GetLiveConfigDb(pCompanyNumber);

				StringBuilder sbSqlWhere = new StringBuilder();
				// The station argument is matched against ZenmezoNo in MCom.
				sbSqlWhere.Append(@"select ZenmezoNo from MCom where ZenmezoNo = ");
				sbSqlWhere.Append(DbNeutralParm("ZenmezoNo"));	// "@ZenmezoNo"

				DbCommand dbcmd = db.GetSqlStringCommand(sbSqlWhere.ToString());
				db.AddInParameter(dbcmd, "ZenmezoNo", DbType.Int32, pStation);
				object o = OracleExecuteScalarFix(db, dbcmd);
                isExisting = (o != null);
			}
			catch (Exception ex)
			{
				if (Log != null)
				{
					Log.ErrorFormat("MComExists() Error: {0}", ex);
				}
			}		

			return isExisting;
		}

        /// <summary>
        /// return true if a UNCName exists in the database for the pass class
        /// </summary>
        /// <returns></returns>
        public bool ComUNCNameExists(string pUNCName, int pCompanyNumber)
        {
            bool isExisting = false;

            try
            {
                Database db = GetLiveConfigDb(pCompanyNumber);

                StringBuilder sbSqlWhere = new StringBuilder();

                // Only rows with IsAssigned = 1 count here. MComUNCNameCount looks at the opposite
                // set, IsAssigned = 0.
                sbSqlWhere.Append(@"select UNCName from MCom WITH (NOLOCK) where IsAssigned = 1 AND UNCName = " + DbNeutralParm("UNCName"));	// "@UNCName"

                DbCommand dbcmd = db.GetSqlStringCommand(sbSqlWhere.ToString());
                db.AddInParameter(dbcmd, "UNCName", DbType.String, pUNCName);
                object o = OracleExecuteScalarFix(db, dbcmd);
                isExisting = (o != null);
            }
            catch (Exception ex)
            {
                if (Log != null)
                {
                    Log.ErrorFormat("ComUNCNameExists() Error: {0}", ex);
                }
            }

            return isExisting;
        }

        /// <summary>
        /// Count used for load balancing
        /// </summary>
        /// <returns></returns>
        public int MComUNCNameCount(string pUNCName, int pCompanyNumber)
        {
            // The count stays 0 when the query fails. The result therefore cannot show a failed
            // query apart from a name with no unassigned rows.
            int count = 0;

            try
            {
                Database db = GetLiveConfigDb(pCompanyNumber);

                StringBuilder sbSqlWhere = new StringBuilder();

                // This counts the rows for this UNC name that have IsAssigned = 0. The
                // ComUNCNameExists check above uses IsAssigned = 1 instead.
                sbSqlWhere.Append(@"select COUNT(*) from MCom where IsAssigned = 0 AND UNCName = " + DbNeutralParm("UNCName"));	// "@UNCName"

                DbCommand dbcmd = db.GetSqlStringCommand(sbSqlWhere.ToString());
                db.AddInParameter(dbcmd, "UNCName", DbType.String, pUNCName);
                object o = OracleExecuteScalarFix(db, dbcmd);
                if (o != null)
                {
                    // A DBNull here would make Convert.ToInt32 throw. The catch below would then
                    // return 0.
                    count = Convert.ToInt32(o);
                }
            }
            catch (Exception ex)
            {
                if (Log != null)
                {
                    Log.ErrorFormat("MComUNCNameCount() Error: {0}", ex);
                }
            }

            return count;
        }

        /// <summary>
        /// Get the description for the com port selected in SelectCom for this panel
        /// </summary>
        /// <param name="pZENMEZONo"></param>
        /// <param name="pCompanyNumber"></param>
        /// <returns></returns>
        public string GetMComName(int pZENMEZONo, int pCompanyNumber)
        {
            try
            {
                // Unlike the inline SQL methods, this passes a query name to GetDBQuery together
                // with a parameter list.
                QueryParamList spParams = new QueryParamList();
                spParams.AddParam("ZENMEZONo", DbType.Int32, pZENMEZONo);

                // The lookup goes through GetDBQuery, which is given no company number.
                DataSet ds = GetDBQuery("getmcomname", spParams);

                // Only the first row's Description is used. If that column is DBNull, the string
                // cast throws and the method falls through to an empty string.
                if (MiscUtils.GotData(ds))
                    return (string)ds.Tables[0].Rows[0]["Description"];
            }
            catch (Exception ex)
            {
                if (Log != null)
                {
                    Log.ErrorFormat("GetMComName() Error: {0}", ex);
                }
            }

            // An empty string covers three cases: no data, a DBNull description, and any
            // exception.
            return string.Empty;
        }



		/// <summary>
		/// return true if a Schednum exists in the database for the pass class
		/// </summary>
		/// <returns></returns>
		public bool TimeScheduleExists(int pSchedNo, int pCompanyNumber)
		{
			bool isExisting = false;	

			try
			{				
				Database db = GetLiveConfigDb(pCompanyNumber);

				StringBuilder sbSqlWhere = new StringBuilder();
				// The schedule number is matched against the Tznum column of MTimezon.
				sbSqlWhere.Append(@"select tznum from MTimezon where Tznum = ");
				sbSqlWhere.Append(DbNeutralParm("tznum"));	// "@tznum"

				DbCommand dbcmd = db.GetSqlStringCommand(sbSqlWhere.ToString());
				db.AddInParameter(dbcmd, "tznum", DbType.Int32, pSchedNo);
				object o = OracleExecuteScalarFix(db, dbcmd);
                isExisting = (o != null);
			}
			catch (Exception ex)
			{
				if (Log != null)
				{
					Log.ErrorFormat("TimeScheduleExists() Error: {0}", ex);
				}
			}		

			return isExisting;
		}


		/// <summary>
		/// return true if a AGrpNo exists in the database 
		/// </summary>
		/// <returns></returns>
		public bool AccessGroupExists(int pAgNo, int pCompanyNumber)
		{
			bool isExisting = false;	

			try
			{				
				Database db = GetLiveConfigDb(pCompanyNumber);

				StringBuilder sbSqlWhere = new StringBuilder();
				// Access groups are matched by AGrpNo alone, with no panel scope.
				sbSqlWhere.Append(@"select AGrpNo from MAccGrp where AGrpNo = ");
				sbSqlWhere.Append(DbNeutralParm("AGrpNo"));	// "@AGrpNo"

				DbCommand dbcmd = db.GetSqlStringCommand(sbSqlWhere.ToString());
				db.AddInParameter(dbcmd, "AGrpNo", DbType.Int32, pAgNo);
				object o = OracleExecuteScalarFix(db, dbcmd);
                isExisting = (o != null);
			}
			catch (Exception ex)
			{
				if (Log != null)
				{
					Log.ErrorFormat("AccessGroupExists() Error: {0}", ex);
				}
			}		

			return isExisting;
		}


		#endregion Existance Methods

		#region Remove methods

		/// <summary>
		/// Remove existing badge access records before import new access records
		/// </summary>
		/// <param name="pCompanyNumber">Company Number</param>
		/// <returns></returns>
		public bool RemoveBadgeAccess(int pCompanyNumber, long badge, int facility)
		{
			// The delete methods return true whenever the statement runs without throwing, even if
			// no rows matched.
			bool isRemoved = false;

			try
			{
				StringBuilder sbSqlDeleteBadgeAccess = null; 
				DbCommand dbCmd = null;
				Database db = GetLiveConfigDb(pCompanyNumber);

				sbSqlDeleteBadgeAccess = new StringBuilder();
				// Badge and facility are numeric, so the concatenated text holds only numbers. For
				// example, badge 1234 and facility 5 give "delete from BadgeAccess where Badge =
				// 1234 AND Facility = 5".
				sbSqlDeleteBadgeAccess.Append("delete from BadgeAccess where Badge = " + badge + " AND Facility = " + facility); 

				dbCmd = db.GetSqlStringCommand(sbSqlDeleteBadgeAccess.ToString());

				db.ExecuteNonQuery(dbCmd);
				// This is reached only after ExecuteNonQuery returns. The affected row count is
				// ignored.
				isRemoved = true;
			}
			catch (Exception ex)
			{
				if (Log != null)
				{
					Log.ErrorFormat("RemoveBadgeAccess() Error: {0}", ex);
				}

				isRemoved = false;
			}

			return isRemoved;
		}

		/// <summary>
		/// Remove existing badge categories records before import new access records
		/// </summary>
		/// <param name="pCompanyNumber">Company Number</param>
		/// <returns></returns>
		public bool RemoveBadgeCategories(int pCompanyNumber, long badge, int facility)
		{
			bool isRemoved = false;

			try
			{
				StringBuilder sbSqlDeleteBadgeCategory = null; //holds delete badge category SQL Query
				DbCommand dbCmd = null;
				Database db = GetLiveConfigDb(pCompanyNumber);

				sbSqlDeleteBadgeCategory = new StringBuilder();
				// This has the same badge-and-facility key as RemoveBadgeAccess, applied to the
				// BadgeCategories table.
				sbSqlDeleteBadgeCategory.Append("delete from BadgeCategories where Badge = " + badge + " AND Facility = " + facility); 

				dbCmd = db.GetSqlStringCommand(sbSqlDeleteBadgeCategory.ToString());

				db.ExecuteNonQuery(dbCmd);
				isRemoved = true;
			}
			catch (Exception ex)
			{
				if (Log != null)
				{
					Log.ErrorFormat("RemoveBadgeCategories() Error: {0}", ex);
				}

				isRemoved = false;
			}

			return isRemoved;
		}

		/// <summary>
		/// Remove existing user fields records before import new access records
		/// </summary>
		/// <param name="pCompanyNumber">Company Number</param>
		/// <returns></returns>
		public bool RemoveUserFields(int pCompanyNumber, long badge, int facility)
		{
			bool isRemoved = false;

			try
			{
				StringBuilder sbSqlDeleteUserFields = null; //holds delete user fields SQL Query
				DbCommand dbCmd = null;
				Database db = GetLiveConfigDb(pCompanyNumber);

				sbSqlDeleteUserFields = new StringBuilder();
				// This has the same badge-and-facility key again, applied to UserFields. Calling
				// all three Remove methods clears one badge's rows from the three tables.
				sbSqlDeleteUserFields.Append("delete from UserFields where Badge = " + badge + " AND Facility = " + facility); 

				dbCmd = db.GetSqlStringCommand(sbSqlDeleteUserFields.ToString());

				db.ExecuteNonQuery(dbCmd);
				isRemoved = true;
			}
			catch (Exception ex)
			{
				if (Log != null)
				{
					Log.ErrorFormat("RemoveUserFields() Error: {0}", ex);
				}

				isRemoved = false;
			}

			return isRemoved;
		}

		/// <summary>
		/// Remove existing badge access records where Access Group equal 0.
		/// </summary>
		/// <param name="pCompanyNumber"></param>
		/// <returns></returns>
		public bool RemoveAG0FromBadgeAccess(int pCompanyNumber)
		{
			bool isRemoved = false;
			try
			{
				StringBuilder sbSqlDeleteBadgeAccess = null;
				DbCommand dbCmd = null;
				Database db = GetLiveConfigDb(pCompanyNumber);

				sbSqlDeleteBadgeAccess = new StringBuilder();
				// This has no badge filter. Every BadgeAccess row with access group 0 is deleted,
				// whatever badge or facility it belongs to.
				sbSqlDeleteBadgeAccess.Append("delete from BadgeAccess where AGroupNo = 0");
				dbCmd = db.GetSqlStringCommand(sbSqlDeleteBadgeAccess.ToString());

				db.ExecuteNonQuery(dbCmd);
				isRemoved = true;
			}
			catch (Exception ex)
			{
				if (Log != null)
				{
					Log.ErrorFormat("RemoveAG0FromBadgeAccess() Error: {0}", ex);
				}
				isRemoved = false;
			}

			return isRemoved;
		}

		/// <summary>
		/// Connection lookup and command building sit outside the try block, so a failure in
		/// GetLiveEventDb reaches the caller as an exception. Only a failure while executing
		/// returns false.
		/// </summary>
		public bool RemoveStations(int pCompanyNumber, string netStationIds)
		{
			StringBuilder sbSqlCommand = null;
			DbCommand dbCmd = null;
			Database db = GetLiveEventDb(pCompanyNumber);

			sbSqlCommand = new StringBuilder();
			// Non-numeric entries are dropped before the ids reach the IN list. For example, "4,
			// 9,abc" becomes "IN (4,9)". If no entry is numeric the list is empty and the database
			// rejects "IN ()", so the error is logged and false is returned.
			sbSqlCommand.Append("DELETE FROM Station WHERE NetStationId IN (" + ToNumericList(netStationIds) + ")");

			dbCmd = db.GetSqlStringCommand(sbSqlCommand.ToString());

			try
			{
				db.ExecuteNonQuery(dbCmd);
				return true;
			}
			catch(Exception ex)
			{
                if (Log != null)
                {
                    Log.ErrorFormat("RemoveStations() Error: {0}", ex);
                }

				return false;
			}
		}

        /// <summary>
        /// As in RemoveStations, the event database is resolved outside the try block, so only
        /// execution errors turn into false.
        /// </summary>
        public bool RemoveInList(int pCompanyNumber, int PnlNo, int RdrNo)
        {
            DbCommand dbCmd = null;
            Database db = GetLiveEventDb(pCompanyNumber);
            
            // Both values are ints, so the formatted statement holds only numbers. For example,
            // panel 3 and reader 2 give "... WHERE PnlNo = 3 AND RdrNo = 2".
            string sbSqlCommand = string.Format("DELETE FROM [dbo].[InList] WHERE PnlNo = {0} AND RdrNo = {1}", PnlNo, RdrNo);

            dbCmd = db.GetSqlStringCommand(sbSqlCommand);

            try
            {
                db.ExecuteNonQuery(dbCmd);
                return true;
            }
            catch (Exception ex)
            {
                if (Log != null)
                {
                    Log.ErrorFormat("RemoveInList() Error: {0}", ex);
                }

                return false;
            }
        }
		#endregion Remove Methods

		#region Get methods

		/// <summary>
		/// The DataSet is created before the try block. On failure the caller gets an empty
		/// DataSet, not null.
		/// </summary>
		public DataSet DoBadgeExpirations(int pCompanyNumber, DateTime pPnlLocalTime, int pnlNo)
		{
			DataSet ds = new DataSet();
			string sErrString = string.Empty;
			try
			{
				Database db = GetLiveConfigDb(pCompanyNumber);

				//operate SQL query in UTC Timezone
				string sqlCommand = string.Format(@"exec ca_sp_BadgeInvalidateUTC " + DbNeutralParm("PanelLocalTime") + " ," + DbNeutralParm("PanelNo"));

				// The stored procedure is called through an exec text command, so its two
				// arguments are bound as named parameters of that text.
				DbCommand thiscommand = db.GetSqlStringCommand(sqlCommand);

				db.AddInParameter(thiscommand, "PanelLocalTime", DbType.DateTime, pPnlLocalTime);
                db.AddInParameter(thiscommand, "PanelNo", DbType.Int32, pnlNo);

				// Whatever result set the procedure returns is loaded into a table named "Badge"
				// inside the returned DataSet.
				db.LoadDataSet(thiscommand, ds, "Badge");
			}
			catch (Exception ex)
			{
				if (Log != null)
				{
					Log.ErrorFormat("DoBadgeExpirations() Error: {0}", ex);
				}
			}

			return ds;
		}

		/// <summary>
		/// This passes the caller's parameter list straight to DBExecStoredProc, with no mapping
		/// and no error handling of its own.
		/// </summary>
		public void UpdateBadgeTransactionParms(QueryParamList qpl)
		{
			DBExecStoredProc("ca_sp_UpdateBadgeTransactionParms", qpl);
		}

		/// <summary>
		/// The return value is an error text. It is whatever SqlQuery left in sUpdateError after
		/// the update, or the exception message if a cast or call threw.
		/// </summary>
		public string UpdateBadgeTransactionParms2(QueryParamList qpl)
		{
			string sErrString = "";
			string sqlCommand = "";
			string sUpdateError = "";
			try
			{
				// These defaults are used for any parameter the list does not supply: enabled 1,
				// usage count 0, APB area and set -1, shunt 0, flag2 0.
				int enabled = 1;
				int usercount= 0;
				int apbarea = -1;
				int apbset = -1;
				int shunt = 0;
				string caObjectId = "";
				int flag2 = 0;
				DataSet ds;

				foreach (QueryParamObj p in qpl)
				{
					// Names are matched case-insensitively through ToLower, and names not listed
					// here are ignored.
					switch (p.ParamName.ToLower())
					{
						case "enabled":
							// Enabled and shunt must arrive as bool values and are stored as 1 or
							// 0. Any other value type throws InvalidCastException, and its message
							// becomes the return value.
							enabled = Convert.ToInt32((bool)p.ParamValue);
							break;
						case "usercount":
							usercount = (int)p.ParamValue;
							break;
						case "apbarea":
							apbarea = (int)p.ParamValue;
							break;
						case "apbset":
							apbset = (int)p.ParamValue;
							break;
						case "shunt":
							shunt = Convert.ToInt32((bool)p.ParamValue);
							break;
						case "caobjectid":
							caObjectId = (string)p.ParamValue;
							break;
					}
				}

				QueryParamList spParams = new QueryParamList();
				spParams.AddParam("caObjectId", DbType.String, caObjectId);

				// This check runs before the update. It reads the APBSet already stored for the
				// badge, not the new apbset value from the list.
				sqlCommand = @"select TOP 1 1 from Badge WITH (NOLOCK) Where APBSet IN (2, 3) AND caObjectId = @caObjectId";

				ds = SqlQuery(sqlCommand, spParams, 0, ref sUpdateError);
				if (MiscUtils.GotData(ds))
				{
					// flag2 is set to 3 only when the stored APBSet is 2 or 3. Otherwise the
					// update writes 0.
					flag2 = 3;
				}

				// All formatted values are ints, so only numbers are placed into the SET clause.
				// The object id stays a bound parameter.
				sqlCommand = string.Format(@"
update Badge
set enabled={0},
UseCount={1},
APBArea={2},
APBSet={3},
Shunt={4},
flag2={5}
where caObjectID=@caObjectId
", enabled, usercount, apbarea, apbset, shunt, flag2);

				// The same parameter list carries caObjectId into this second query. Both SqlQuery
				// calls are given 0 as the company number.
				ds = SqlQuery(sqlCommand, spParams, 0, ref sUpdateError);
				sErrString = sUpdateError;
			}
			catch (Exception ex)
			{
				sErrString = ex.Message;
				if (Log != null)
				{
					Log.Error(ex.Message ?? "");
				}
			}

			return sErrString;
		}

		#endregion Get Methods

        /// <summary>
        /// return true if a facility exists in the database
        /// </summary>
        /// <returns></returns>
        public bool FacilityCodeExists(int pPnlNo, int pCompanyNumber)
        {
            bool isExisting = false;

            try
            {
                Database db = GetLiveConfigDb(pCompanyNumber);

                StringBuilder sbSqlWhere = new StringBuilder();
                // A facility row is found by its panel reference only.
                sbSqlWhere.Append(@"select PnlRef from Facility where pnlref = ");
                sbSqlWhere.Append(DbNeutralParm("pnlno"));	// "@pnlno"
                DbCommand dbcmd = db.GetSqlStringCommand(sbSqlWhere.ToString());
                db.AddInParameter(dbcmd, "pnlno", DbType.Int32, pPnlNo);

                object o = OracleExecuteScalarFix(db, dbcmd);
                isExisting = (o != null);
            }
            catch (Exception ex)
            {
                if (Log != null)
                {
                    Log.ErrorFormat("FacilityCodeExists() Error: {0}", ex);
                }
            }

            return isExisting;
        }

        /// <summary>
        /// Return true if a Link table exist for the given panel and progNo
        /// </summary>
        /// <param name="pPnlNo"></param>
        /// <param name="pProgNo"></param>
        /// <returns></returns>
        public bool LinkExist(int pPnlNo, int pProgNo, int pCompanyNumber)
        {
            bool isExisting = false;

            try
            {
                Database db = GetLiveConfigDb(pCompanyNumber);

                StringBuilder sbSqlWhere = new StringBuilder();
                // Link rows are keyed by panel reference and program number, like the MActiveLinks
                // checks above.
                sbSqlWhere.Append(@"select ProgNo from link where pnlRef = ");
                sbSqlWhere.Append(DbNeutralParm("pnlref"));	// "@pnlref"
                sbSqlWhere.Append(@" and progNo = " + DbNeutralParm("progno"));	// "@progno"

                DbCommand dbcmd = db.GetSqlStringCommand(sbSqlWhere.ToString());
                db.AddInParameter(dbcmd, "pnlref", DbType.Int32, pPnlNo);
                db.AddInParameter(dbcmd, "progNo", DbType.Int32, pProgNo);

                object o = OracleExecuteScalarFix(db, dbcmd);
                isExisting = (o != null);
            }
            catch (Exception ex)
            {
                if (Log != null)
                {
                    Log.ErrorFormat("LinkExist() Error: {0}", ex);
                }
            }

            return isExisting;
        }

        /// <summary>
        /// This checks whether a different APB area already uses the description. For example, when
        /// area X is saved with "Lobby", the result is true only if some area other than X has
        /// "Lobby", so X keeping its own description does not count.
        /// </summary>
        public bool APBAreaExists(string sDescription, Guid caObjectID, int pCompanyNumber)
        {
            bool isExisting = false;

            try
            {
                Database db = GetLiveConfigDb(pCompanyNumber);


                //get the parms
                string sqlCommand = null;
                sqlCommand = @"select AreaNo from APBAreas where Description = " + DbNeutralParm("Description");
                // Excluding the caller's own caObjectID is what lets an existing area be saved
                // again with an unchanged description.
                sqlCommand = sqlCommand + " and caObjectID != " + DbNeutralParm("caObjectID");
                DbCommand dbCmd = db.GetSqlStringCommand(sqlCommand);

                db.AddInParameter(dbCmd, "Description", DbType.String, sDescription);
                db.AddInParameter(dbCmd, "caObjectID", DbType.Guid, caObjectID);

                object o = OracleExecuteScalarFix(db, dbCmd);
                isExisting = (o != null);

            }
            catch (Exception ex)
            {
                if (Log != null)
                {
                    Log.ErrorFormat("APBAreaExists() Error: {0}", ex);
                }

            }



            return isExisting;
        }

        /// <summary>
        /// The SQL text is treated as a stored procedure name, not inline SQL. Each parameter name
        /// first passes through OracleParamFix before it is bound.
        /// </summary>
        private int NextPrimary(string sqlCommand, int pCompanyNumber, QueryParamList spParams)
        {
            // The default of 1 is returned when the procedure yields DBNull or anything throws. A
            // null result converts to 0 instead.
            int next = 1;

            try
            {
                Database db = GetLiveConfigDb(pCompanyNumber);

                DbCommand dbCmd = db.GetStoredProcCommand(sqlCommand);

                if (spParams != null)
                {
                    foreach (QueryParamObj p in spParams)
                    {
                        db.AddInParameter(dbCmd, OracleParamFix(db, p), p.DBType, p.ParamValue);
                    }
                }

                object o = OracleExecuteScalarFix(db, dbCmd);
                // The procedure's value is used as returned, without the +1 that
                // GetNextBadgePrimary adds.
                if (o != DBNull.Value)
                {
                    next = Convert.ToInt32(o);
                }
            }
            catch (Exception ex)
            {
                if (Log != null)
                {
                    Log.ErrorFormat("NextPrimary() Error: {0}", ex);
                }
            }

            return next;
        }

		/// <summary>
		/// This function will get personid based upon badge and facility supplied"
		/// The field name used is PersonId since it comes through into a 
		/// datatetable even if it is null
		/// Return Guid
		/// </summary>
		/// <param name="pCompanyNumber"></param>
		/// <param name="badge"></param>
		/// <param name="facility"></param>
		/// <param name="pErrString"></param>
		/// <returns></returns>
		public Guid GetPersonGuid(int pCompanyNumber, long badge, int facility, ref string pErrString)
		{
			// Badge and facility together select the row. The Guid conversion and error reporting
			// are left to GetScalarGuid through pErrString.
			StringBuilder sbSqlWhere = new StringBuilder();
			sbSqlWhere.Append(" select personId from badge where badge = ");
			sbSqlWhere.Append(DbNeutralParm("badge"));	// "@badge"
			sbSqlWhere.Append(" and facility = ");
			sbSqlWhere.Append(DbNeutralParm("facility"));	//  "@facility"

			QueryParamList spParams = new QueryParamList();
			spParams.AddParam("badge", DbType.Int64, badge);
			spParams.AddParam("facility", DbType.Int32, facility);

			return GetScalarGuid(pCompanyNumber, sbSqlWhere.ToString(), spParams, ref pErrString);
		}

        /// <summary>
        /// This function will get badge based upon personid supplied"
        /// Return Badge DataSet
        /// </summary>
        /// <param name="pCompanyNumber"></param>
        /// <param name="g"></param>
        /// <param name="pErrString"></param>
        /// <returns></returns>
        public DataSet GetBadgeFromGuid(int pCompanyNumber, Guid g, ref string pErrString)
        {
            QueryParamList spParams = new QueryParamList();
            // Unlike the builder-based queries, the SQL below writes the marker as @personid
            // directly instead of going through DbNeutralParm.
            spParams.AddParam("personid", DbType.Guid, g);

			return SqlQuery("select badge, facility,BadgeType,PIVI from badge where personid = @personid", spParams, pCompanyNumber, ref pErrString);
        }

		/// <summary>
		/// This function will get the badges with the PIVI supplied.
		/// This function could return 0, 1 or multiple badges.
		/// </summary>
		/// <param name="pCompanyNumber"></param>
		/// <param name="pivi"></param>
		/// <param name="pErrString"></param>
		/// <returns></returns>
		public DataSet GetBadgeFromPivi(int pCompanyNumber, string pivi, ref string pErrString)
		{
			QueryParamList spParams = new QueryParamList();
			spParams.AddParam("pivi", DbType.String, pivi);

			// The query filters on PIVI alone, so badges on any facility can match.
			DataSet dsGetBadgeFromPivi = SqlQuery("Select Badge,Facility FROM Badge WHERE PIVI=@pivi", spParams, pCompanyNumber, ref pErrString);

			return dsGetBadgeFromPivi;
		}



        public long PersonBadgeCount(int pCompanyNumber, Guid pPersonId, ref string pErrString)
        {
            StringBuilder sbSqlWhere = new StringBuilder();
            // This counts a person's badges. The Database object is resolved here and passed to
            // GetScalarLong, not the company number.
            sbSqlWhere.Append(" select Count(Badge) from badge (NOLOCK) where personid = ");
            sbSqlWhere.Append(DbNeutralParm("personid"));

            QueryParamList spParams = new QueryParamList();
            spParams.AddParam("personid", DbType.Guid, pPersonId);

            return GetScalarLong(GetLiveConfigDb(pCompanyNumber), sbSqlWhere.ToString(), spParams, ref pErrString);
        }


        /// <summary>
        /// This function will panel numbers with UIDMODE true based upon dynamic access group nos. supplied"
        /// Return DataSet
        /// </summary>
        /// <param name="pCompanyNumber"></param>
        /// <param name="pAgno"></param>
        /// <param name="pErrString"></param>
        /// <returns></returns>
        public DataSet GetPanelNosByAccessGroup(int pCompanyNumber, String pAgno, ref string pErrString)
        {
            // The parameter list stays empty because the only input goes into the IN clause as a
            // filtered numeric list.
            QueryParamList spParams = new QueryParamList();

            // Distinct pairs of panel reference and ZENMEZONo are returned. A panel used by
            // several of the given groups therefore appears once.
            DataSet ds= SqlQuery(@"Select distinct a.PnlRef, p.ZENMEZONo FROM AccGrp (NOLOCK) as a INNER JOIN Panel (NOLOCK) as p ON a.PnlRef = p.PnlNo WHERE a.Agno in (" + ToNumericList(pAgno) +")", spParams, pCompanyNumber, ref pErrString);

            return ds;
        }

        /// <summary>
        /// This function will return panels Nos and ZENMEZONos by supplied panels nos."
        /// Return DataSet
        /// </summary>
        /// <param name="pCompanyNumber"></param>
        /// <param name="strPnls">panels nos</param>
        /// <param name="pErrString"></param>
        /// <returns></returns>
        public DataSet GetPanelListByPanels(int pCompanyNumber, string strPnls, ref string pErrString)
        {
            QueryParamList spParams = new QueryParamList();

            // The panel numbers are filtered through ToNumericList, and each panel comes back once
            // with its ZENMEZONo.
            DataSet ds = SqlQuery(@"Select distinct PnlNo, ZENMEZONo FROM Panel (NOLOCK) WHERE PnlNo in (" + ToNumericList(strPnls) + ")", spParams, pCompanyNumber, ref pErrString);

            return ds;
        }


		/// <summary>
		/// gets the next badge primary without a stored procedure
		/// </summary>
		/// <returns></returns>
		public long GetNextBadgePrimary(int pCompanyNumber)
		{
			// This method has no try block, so connection and query errors reach the caller.
			Database db = GetLiveConfigDb(pCompanyNumber);

			// Only facility 0 badges are considered when finding the current maximum.
			string sqlCommand = @"select max(badge) from badge where facility = 0";

			DbCommand dbCmd = db.GetSqlStringCommand(sqlCommand);

			object o = OracleExecuteScalarFix(db, dbCmd);

			long next = 1;

			// MAX over no rows gives DBNull, so an empty set starts at 1. For example, a current
			// maximum of 41 returns 42.
			if (o != DBNull.Value)
			{
				next = Convert.ToInt64(o) + 1;
			}

			return next;
		}

        /// <summary>
		/// Gets the next station primary without a stored procedure
		/// </summary>
		/// <returns></returns>
		public int GetNextStationPrimary(int pCompanyNumber)
        {
            // Station ids come from the event database, the same one RemoveStations deletes from.
            Database db = GetLiveEventDb(pCompanyNumber);

            string sqlCommand = @"select max(NetStationId) from station";

            DbCommand dbCmd = db.GetSqlStringCommand(sqlCommand);

            object o = OracleExecuteScalarFix(db, dbCmd);

            int next = 1;

            // With no stations, MAX yields DBNull and numbering starts at 1. For example, a
            // maximum of 7 gives 8.
            if (o != DBNull.Value)
            {
                next = Convert.ToInt32(o) + 1;
            }

            return next;
        }

		/// <summary>
		/// gets the ZENMEZO number of the given panel
		/// </summary>
		/// <returns></returns>
		public int GetZENMEZONo(int pPnlNo, int pCompanyNumber)
		{
			// -1 is returned when the column is DBNull or the query throws. A null result, with no
			// panel row, converts to 0 instead.
			int retVal = -1;
			try
			{
				Database db = GetLiveConfigDb(pCompanyNumber);

				StringBuilder sbSqlWhere = new StringBuilder();
				sbSqlWhere.Append(@"select ZENMEZONo from panel where pnlno = ");
				sbSqlWhere.Append(DbNeutralParm("pnlno"));	// "@pnlno"

				DbCommand dbcmd = db.GetSqlStringCommand(sbSqlWhere.ToString());
				db.AddInParameter(dbcmd, "pnlno", DbType.Int32, pPnlNo);
				object o = OracleExecuteScalarFix(db, dbcmd);

				if (o != DBNull.Value)
				{
					retVal = Convert.ToInt32(o);
				}
			}
			catch (Exception ex)
			{
				if (Log != null)
				{
					Log.ErrorFormat("GetZENMEZONo() Error: {0}", ex);
				}
			}

			return retVal;
		}

		/// <summary>
		/// Rebuilds a comma separated list keeping only its numeric entries
		/// </summary>
		/// <param name="pIds"></param>
		/// <returns></returns>
		private static string ToNumericList(string pIds)
		{
			// The method splits on commas, trims each part and keeps only entries that parse as
			// 64-bit integers. Kept entries are written back in invariant form. For example, " 3,
			// x,+17, 007" becomes "3,17,7", and null or an all-invalid input becomes an empty
			// string.
			List<string> numbers = new List<string>();

			if (pIds != null)
			{
				foreach (string part in pIds.Split(','))
				{
					long number;
					// NumberStyles.Integer accepts a leading sign and surrounding whitespace.
					// Values outside the long range fail to parse and are dropped.
					if (long.TryParse(part.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
					{
						numbers.Add(number.ToString(CultureInfo.InvariantCulture));
					}
				}
			}

			return string.Join(",", numbers);
		}


		#endregion protected Methods

		#region Protected Properties

        public string UNCName { get; set; }

		#endregion Protected Properties
	}
}
