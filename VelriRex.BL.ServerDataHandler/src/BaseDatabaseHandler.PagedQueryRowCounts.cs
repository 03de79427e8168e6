using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Text;


using DrawingImage = System.Drawing.Image;
using VelriRex.KnownObjects;
using Microsoft.Practices.EnterpriseLibrary.Data;

using VelriRex.BL;
using CardAccess.Settings;
using VelriRex.Logging;



namespace VelriRex.BL.ServerDataHandler
{
    public abstract partial class BaseDatabaseHandler : IDisposable
    {
        /// <summary>
        /// This method will return a paged grid query result set.
        /// </summary>
        /// <param name="pErrString">Function return error info </param>
        /// <param name="pOperatorId">Id of the operator running the query</param>
        /// <param name="pCompanyNumber">The company number, for database connection purposes.</param>
        /// <param name="pPageSize">Page Size</param>
        /// <param name="pCurrentPage">Current Page</param>
        /// <param name="pPagedQueryName">This is the Query identifier; it is the action name defined in SQLQueries.XML</param>
        /// <param name="pWhere">Optional pWhere clause </param>
        /// <param name="pIsLiveEvent">Whether the query runs against the live event database</param>
        /// <param name="altDb">Whether or not this query is using the alternative database</param>
        /// <param name="server">Database Server</param>
        /// <param name="database">Database Name</param>
        /// <param name="filter">Object containing Filter information, or null</param>
        /// <param name="arcServer">Archive Server, or string.Empty</param>
        /// <param name="arcDatabase">Archive Database, or string.Empty</param>
        /// <param name="customOrderBy">Custom Order by clause.. ignore pPagedQueryName SQLQueries Orderby clause</param>
        /// <param name="customFinalOrderBy">Custom Order by clause.. ignore pPagedQueryName SQLQueries FinalOrderby clause</param>
        /// <returns>DataSet</returns>
        /// <seealso cref="ReflectCardAccessServer.CardAccessServer.GetPagedQueryResultSet"/>
        public DataSet GetPagedQueryResultSet(ref string pErrString, Guid pOperatorId, int pCompanyNumber, int pPageSize, int pCurrentPage
                                            , string pPagedQueryName, string pWhere, bool pIsLiveEvent, bool altDb, string server
                                            , string database, BadgeFilterClass filter, string arcServer, string arcDatabase, string customOrderBy = "", string customFinalOrderBy = "")
        {

            DataSet lReturnDataSet = null;
            try
            {
                PagedQueryObj queryObject = QueryStringProvider.GetPagedQueryDetails(pPagedQueryName, pIsLiveEvent ? xmlLiveEventRdr : xmlRdr);

                if (queryObject == null)
                {
                    pErrString = "Error retrieving paged query information for " + pPagedQueryName;
                    return null;
                }


                if (pCurrentPage.Equals(0))
                {
                    pCurrentPage = 1;
                }

                QueryParamList paramList = new QueryParamList();
                paramList.AddParam("OperatorId", DbType.Guid, pOperatorId);
                paramList.AddParam("PageSize", DbType.Int32, pPageSize);
                paramList.AddParam("CurrentPage", DbType.Int32, pCurrentPage);

                if (string.IsNullOrEmpty(customOrderBy)) paramList.AddParam("OrderBy", DbType.String, queryObject.Orderby); 
                else paramList.AddParam("OrderBy", DbType.String, customOrderBy);

                if (string.IsNullOrEmpty(customFinalOrderBy)) paramList.AddParam("FinalOrderBy", DbType.String, queryObject.FinalOrderby); 
                else paramList.AddParam("FinalOrderBy", DbType.String, customFinalOrderBy);

                paramList.AddParam("Select", DbType.String, queryObject.Select);
                paramList.AddParam("FinalSelect", DbType.String, queryObject.FinalSelect);

                string pWhereTotal = queryObject.Where;
                if ((!string.IsNullOrEmpty(pWhereTotal) && !string.IsNullOrEmpty(pWhere)) || filter != null)
                {
                    pWhereTotal += " AND ";
                }

                pWhereTotal += pWhere;

                if (filter != null)
                {
                    pWhereTotal += GetWhere(filter);
                }

                paramList.AddParam("Where", DbType.String, pWhereTotal);
                paramList.AddParam("Table", DbType.String, queryObject.Table);
                paramList.AddParam("ObjectID", DbType.String, queryObject.ObjectIdColumnName);
                paramList.AddParam("Partitioned", DbType.Boolean, queryObject.Partitioned);

                paramList.AddParam("ConfigDb", DbType.String, settings.LiveConfigurationDatabase);

                if(pIsLiveEvent)
                {
                    string unionTable = string.Empty;

                    if (!string.IsNullOrEmpty(arcServer) && !string.IsNullOrEmpty(arcDatabase))
                    {
                        unionTable = SquareBracket(arcServer) + "." + SquareBracket(arcDatabase) + "." + "dbo" + "." + queryObject.Table;
                    }

                    paramList.AddParam("UnionTable", DbType.String, unionTable);
                    paramList.AddParam("AltTable", DbType.String, SquareBracket(server) + "." + SquareBracket(database) + "." + "dbo" + "." + queryObject.Table);
                    paramList.AddParam("AltDb", DbType.Boolean, altDb);
                    paramList.AddParam("Union", DbType.Boolean, !string.IsNullOrEmpty(unionTable));
                }

                lReturnDataSet = new DataSet();

                Microsoft.Practices.EnterpriseLibrary.Data.Database db = null;
                if(altDb)
                {
                    if (pIsLiveEvent)
                    {
                        db = GetAlternateLiveEventDb(pCompanyNumber, server, database);
                    } 
                    else
                    {
                        db = GetAlternateLiveConfigDb(pCompanyNumber, server, database);
                    }
                }
                else
                {
                    if (pIsLiveEvent)
                    {
                        db = GetLiveEventDb(pCompanyNumber);
                    }
                    else
                    {
                        db = GetLiveConfigDb(pCompanyNumber);
                    }
                }
                
                if (db != null)
                {
                    try
                    {
                        if (Log != null && Log.IsInfoEnabled)
                        {
                            string s = ParseQueryParamList(paramList, 1);
                            Log.Info(Environment.NewLine + "ca_sp_ChunkResultSet " + s);
                        }

                        lReturnDataSet = GetSPResultSetEx("ca_sp_ChunkResultSet", paramList, db);

                    }
                    catch (Exception ex)
                    {
                        pErrString = GetFullErrorMessage(ex);
                    }
                }
            }
            catch (Exception ex)
            {
                pErrString = GetFullErrorMessage(ex);
                if (Log != null) Log.ErrorFormat("GetPagedQueryResultSet() Error: {0}", ex);
            }

            return lReturnDataSet;
        }

        /// <summary>
        /// Get records from History (VW_History)
        /// </summary>
        /// <param name="pErrString">Function return error </param>
        /// <param name="pOperatorId">Id of the operator running the query</param>
        /// <param name="pCompanyNumber">The company number, for database connection purposes.</param>
        /// <param name="pPageSize">Max number of records to return per page for paging purposes</param>
        /// <param name="pCurrentPage">Specific page.  This sets the offset for record #'s.  Use 0,1 for first page</param>
        /// <param name="pPagedQueryName">PagedQuery Action name from SQLQueries.xml</param>
        /// <param name="altDb">Whether or not this query is using the alternative database</param>
        /// <param name="filter">Object containing Filter information.</param>
        /// <returns>DataSet</returns>
        public DataSet GetPagedQueryResultSet(ref string pErrString, Guid pOperatorId, int pCompanyNumber, int pPageSize, int pCurrentPage
                                                , string pPagedQueryName
                                                , bool altDb,
                                                      BadgeFilterClass filter)
        {

            DataSet lReturnDataSet = null;
            try
            {
                PagedQueryObj queryObject = QueryStringProvider.GetPagedQueryDetails(pPagedQueryName, xmlLiveEventRdr);

                if (queryObject == null)
                {
                    pErrString = "Error retrieving paged query information for " + pPagedQueryName;
                    return null;
                }


                if (pCurrentPage.Equals(0))
                {
                    pCurrentPage = 1;
                }

                QueryParamList paramList = new QueryParamList();
                paramList.AddParam("OperatorId", DbType.Guid, pOperatorId);
                paramList.AddParam("PageSize", DbType.Int32, pPageSize);
                paramList.AddParam("CurrentPage", DbType.Int32, pCurrentPage);
                paramList.AddParam("OrderBy", DbType.String, queryObject.Orderby);
                paramList.AddParam("FinalOrderBy", DbType.String, queryObject.FinalOrderby);
                paramList.AddParam("Select", DbType.String, queryObject.Select);
                paramList.AddParam("FinalSelect", DbType.String, queryObject.FinalSelect);

                string pWhere = queryObject.Where ;

                if (filter != null)
                {
                    pWhere += " AND ";
                    pWhere += GetWhere(filter);
                }

                paramList.AddParam("Where", DbType.String, pWhere);

                paramList.AddParam("Table", DbType.String, queryObject.Table);
                paramList.AddParam("ObjectID", DbType.String, queryObject.ObjectIdColumnName);
                paramList.AddParam("Partitioned", DbType.Boolean, queryObject.Partitioned);

                paramList.AddParam("ConfigDb", DbType.String, settings.LiveConfigurationDatabase);
                
                if (filter != null)
                {
                    paramList.AddParam("EventDBServer", DbType.String, filter.EventDBServer);
                    paramList.AddParam("EventDB", DbType.String, filter.EventDB);
                }

                lReturnDataSet = new DataSet();


                Microsoft.Practices.EnterpriseLibrary.Data.Database db = null;
                db = GetLiveEventDb(pCompanyNumber);


                if (db != null)
                {
                    try
                    {
                        lReturnDataSet = GetSPResultSetEx("ca_sp_VHistChunkResultSet", paramList, db);

                    }
                    catch (Exception ex)
                    {
                        pErrString = GetFullErrorMessage(ex);
                    }
                }
            }
            catch (Exception ex)
            {
                if (Log != null) Log.ErrorFormat("GetPagedQueryResultSet() Error: {0}", ex);
            }

            return lReturnDataSet;
        }

        static string SquareBracket(string arcServer)
        {
            return "[" + arcServer + "]";
        }

        #region ResultRowCount

        /// <summary>
        /// This method will return the total record count of a paged grid query to be used throughout chunking process
        /// </summary>
        /// <param name="pErrString">Function return error info </param>
        /// <param name="pOperatorId">Id of the operator running the query</param>
        /// <param name="pCompanyNumber">The company number, for database connection purposes.</param>
        /// <param name="pPagedQueryName">PagedQuery Action name from SQLQueries.xml</param>
        /// <param name="altDB">Whether or not this query is using the alternative database</param>
        /// <param name="server">Database Server</param>
        /// <param name="database">Database Name</param>
        /// <param name="filter">Object containing Filter information, or null</param>
        /// <param name="arcServe">Archive Server</param>
        /// <param name="arcDatabase">Archive Database</param>
        /// <returns>integer count of qualified records</returns>
        /// <seealso cref="ReflectCardAccessServer.CardAccessServer.GetPagedQueryResultRowCount"/>
        public int GetLiveEventPagedQueryResultRowCount(ref string pErrString, Guid pOperatorId, int pCompanyNumber, string pPagedQueryName, bool altDB, string server, string database, BadgeFilterClass filter, ref string arcServe, ref string arcDatabase)
        {
            return GetPagedQueryResultRowCount(ref pErrString, pOperatorId, pCompanyNumber, pPagedQueryName, string.Empty, true, altDB, server, database, filter, ref arcServe, ref arcDatabase);
        }

        /// <summary>
        /// This method will return the total record count of a paged grid query to be used throughout chunking process
        /// </summary>
        /// <param name="pErrString">Function return error info </param>
        /// <param name="pOperatorId">Id of the operator running the query</param>
        /// <param name="pCompanyNumber">The company number, for database connection purposes.</param>
        /// <param name="pPagedQueryName">PagedQuery Action name from SQLQueries.xml</param>
        /// <param name="pWhere">Optional pWhere clause </param>
        /// <param name="altDB">Whether or not this query is using the alternative database</param>
        /// <param name="server">Database Server</param>
        /// <param name="database">Database Name</param>
        /// <returns>integer count of qualified records</returns>
        public int GetPagedQueryResultRowCount(ref string pErrString, Guid pOperatorId, int pCompanyNumber, string pPagedQueryName, string pWhere, bool altDB, string server, string database)
        {
            return GetPagedQueryResultRowCount(ref pErrString, pOperatorId, pCompanyNumber, pPagedQueryName, pWhere, false, altDB, server, database);
        }

        /// <summary>
        /// This method will return the total record count of a paged grid query to be used throughout chunking process
        /// </summary>
        /// <param name="pErrString">Function return error info </param>
        /// <param name="pOperatorId">Id of the operator running the query</param>
        /// <param name="pCompanyNumber">The company number, for database connection purposes.</param>
        /// <param name="pPagedQueryName">PagedQuery Action name from SQLQueries.xml</param>
        /// <param name="pWhere">Optional pWhere clause </param>
        /// <returns>integer count of qualified records</returns>
        /// <seealso cref="ReflectCardAccessServer.CardAccessServer.GetPagedQueryResultRowCount"/>
        public int GetLiveEventPagedQueryResultRowCount(ref string pErrString, Guid pOperatorId, int pCompanyNumber, string pPagedQueryName, string pWhere)
        {
            return GetPagedQueryResultRowCount(ref pErrString, pOperatorId, pCompanyNumber, pPagedQueryName, pWhere, true);
        }

        /// <summary>
        /// This method will return the total record count of a paged grid query to be used throughout chunking process
        /// </summary>
        /// <param name="pErrString">Function return error info </param>
        /// <param name="pOperatorId">Id of the operator running the query</param>
        /// <param name="pCompanyNumber">The company number, for database connection purposes.</param>
        /// <param name="pPagedQueryName">PagedQuery Action name from SQLQueries.xml</param>
        /// <param name="pWhere">Optional pWhere clause </param>
        /// <returns>integer count of qualified records</returns>
        /// <seealso cref="ReflectCardAccessServer.CardAccessServer.GetPagedQueryResultRowCount"/>
        public int GetPagedQueryResultRowCount(ref string pErrString, Guid pOperatorId, int pCompanyNumber, string pPagedQueryName, string pWhere)
        {
            return GetPagedQueryResultRowCount(ref pErrString, pOperatorId, pCompanyNumber, pPagedQueryName, pWhere, false);
        }

        /// <summary>
        /// This method will return the total record count of a paged grid query to be used throughout chunking process
        /// </summary>
        /// <param name="pErrString">Function return error info </param>
        /// <param name="pOperatorId">Id of the operator running the query</param>
        /// <param name="pCompanyNumber">The company number, for database connection purposes.</param>
        /// <param name="pPagedQueryName">PagedQuery Action name from SQLQueries.xml</param>
        /// <param name="pWhere">Optional pWhere clause </param>
        /// <param name="pIsLiveEvent">Whether the query runs against the live event database</param>
        /// <returns>integer count of qualified records</returns>
        public int GetPagedQueryResultRowCount(ref string pErrString, Guid pOperatorId, int pCompanyNumber, string pPagedQueryName, string pWhere, bool pIsLiveEvent)
        {
            return GetPagedQueryResultRowCount(ref pErrString, pOperatorId, pCompanyNumber, pPagedQueryName, pWhere, pIsLiveEvent, false, string.Empty, string.Empty);
        }

        /// <summary>
        /// This method will return the total record count of a paged grid query to be used throughout chunking process
        /// </summary>
        /// <param name="pErrString">Function return error info </param>
        /// <param name="pOperatorId">Id of the operator running the query</param>
        /// <param name="pCompanyNumber">The company number, for database connection purposes.</param>
        /// <param name="pPagedQueryName">PagedQuery Action name from SQLQueries.xml</param>
        /// <param name="pWhere">Optional pWhere clause </param>
        /// <param name="pIsLiveEvent">Whether the query runs against the live event database</param>
        /// <param name="altDb">Whether or not this query is using the alternative database</param>
        /// <param name="server">Database Server</param>
        /// <param name="database">Database Name</param>
        /// <returns>integer count of qualified records</returns>
        /// <seealso cref="ReflectCardAccessServer.CardAccessServer.GetPagedQueryResultRowCount"/>
        public int GetPagedQueryResultRowCount(ref string pErrString, Guid pOperatorId, int pCompanyNumber, string pPagedQueryName, string pWhere, bool pIsLiveEvent, bool altDb, string server, string database)
        {
            string arcServer = string.Empty; string arcDatabase = string.Empty;
            return GetPagedQueryResultRowCount(ref pErrString, pOperatorId, pCompanyNumber, pPagedQueryName, pWhere, pIsLiveEvent, altDb, server, database, null, ref arcServer, ref arcDatabase);
        }

        /// <summary>
        /// This method will return the total record count of a paged grid query to be used throughout chunking process
        /// </summary>
        /// <param name="pErrString">Function return error info </param>
        /// <param name="pOperatorId">Id of the operator running the query</param>
        /// <param name="pCompanyNumber">The company number, for database connection purposes.</param>
        /// <param name="pPagedQueryName">PagedQuery Action name from SQLQueries.xml</param>
        /// <param name="pWhere">Optional pWhere clause </param>
        /// <param name="pIsLiveEvent">Whether the query runs against the live event database</param>
        /// <param name="altDb">Whether or not this query is using the alternative database</param>
        /// <param name="server">Database Server</param>
        /// <param name="database">Database Name</param>
        /// <param name="filter">Object containing Filter information, or null</param>
        /// <param name="arcServer">Receives the archive server for live event queries</param>
        /// <param name="arcDatabase">Receives the archive database for live event queries</param>
        /// <returns>integer count of qualified records</returns>
        /// <seealso cref="ReflectCardAccessServer.CardAccessServer.GetPagedQueryResultRowCount"/>
        public int GetPagedQueryResultRowCount(ref string pErrString, Guid pOperatorId, int pCompanyNumber, string pPagedQueryName, string pWhere, bool pIsLiveEvent, bool altDb, string server, string database,
                                                      BadgeFilterClass filter, ref string arcServer, ref string arcDatabase)
        {

            int lReturnValue = 0;
            try
            {
                PagedQueryObj queryObject = QueryStringProvider.GetPagedQueryDetails(pPagedQueryName, pIsLiveEvent ? xmlLiveEventRdr : xmlRdr);

                if (queryObject == null)
                {
                    pErrString = "Error retrieving paged query information for " + pPagedQueryName;
                    return -1;
                }


                QueryParamList paramList = new QueryParamList();


                string pWhereTotal = queryObject.Where;
                if ((!string.IsNullOrEmpty(pWhereTotal) && !string.IsNullOrEmpty(pWhere)) || filter != null)
                {
                    pWhereTotal += " AND ";
                }

                pWhereTotal += pWhere;

                if (filter != null)
                {
                    pWhere = pWhereTotal;
                    pWhereTotal += GetWhere(filter);
                }

                paramList.AddParam("Where", DbType.String, (String.IsNullOrEmpty(pWhere) ? queryObject.Where : pWhereTotal));
                paramList.AddParam("Table", DbType.String, queryObject.Table);
                paramList.AddParam("ObjectID", DbType.String, queryObject.ObjectIdColumnName);
                paramList.AddParam("OperatorId", DbType.Guid, pOperatorId);

                paramList.AddParam("Partitioned", DbType.Boolean, queryObject.Partitioned);
                paramList.AddParam("TotalCount", DbType.Int32, -1, ParameterDirection.Output);
                
                paramList.AddParam("ConfigDb", DbType.String, settings.LiveConfigurationDatabase);
                
                if (pIsLiveEvent)
                {
                    string unionTable = string.Empty;

                    if (!altDb)
                    {
                        if (GetArchiveSettings(ref arcServer, ref arcDatabase, pCompanyNumber))
                        {
                            unionTable = SquareBracket(arcServer) + "." + SquareBracket(arcDatabase) + "." + "dbo" + "." + queryObject.Table;
                        }
                    }

                    paramList.AddParam("UnionTable", DbType.String, unionTable);
                    paramList.AddParam("AltTable", DbType.String,
                                       SquareBracket(server) + "." + SquareBracket(database) + "." + "dbo" + "." + queryObject.Table);
                    paramList.AddParam("AltDb", DbType.Boolean, altDb);
                    paramList.AddParam("Union", DbType.Boolean, !string.IsNullOrEmpty(unionTable));
                }


                Microsoft.Practices.EnterpriseLibrary.Data.Database db = null;
                if (altDb)
                {
                    if (pIsLiveEvent)
                    {
                        db = GetAlternateLiveEventDb(pCompanyNumber, server, database);
                    }
                    else
                    {
                        db = GetAlternateLiveConfigDb(pCompanyNumber, server, database);
                    }
                }
                else
                {
                    if (pIsLiveEvent)
                    {
                        db = GetLiveEventDb(pCompanyNumber);
                    }
                    else
                    {
                        db = GetLiveConfigDb(pCompanyNumber);
                    }
                }
                
                if (db != null)
                {
                    try
                    {

                        if (Log != null && Log.IsInfoEnabled)
                        {
                            string s = ParseQueryParamList(paramList, 1);
                            Log.Info(Environment.NewLine + "ca_sp_ChunkResultSetCount " + s);
                            
                        }

                        object o = GetSPScalarResult("ca_sp_ChunkResultSetCount", paramList, db);
                        if (o == null) lReturnValue = -1;
                        else lReturnValue = (int)o;

                    }
                    catch (Exception ex)
                    {
                        pErrString = ex.Message;
                        lReturnValue = -1;
                    }
                }
            }
            catch (Exception ex)
            {
                pErrString = ex.Message;
                lReturnValue = -1;
                if (Log != null) Log.ErrorFormat("GetPagedQueryResultRowCount() Error: {0}", ex);
            }
            return lReturnValue;
        }


        /// <summary>
        /// This method will return the total record count of a paged grid query to be used throughout chunking process
        /// </summary>
        /// <param name="pErrString">Function return error info </param>
        /// <param name="pOperatorId">Id of the operator running the query</param>
        /// <param name="pCompanyNumber">The company number, for database connection purposes.</param>
        /// <param name="pPagedQueryName">PagedQuery Action name from SQLQueries.xml</param>
        /// <param name="altDb">Whether or not this query is using the alternative database</param>
        /// <param name="filter">Object containing Filter information.</param>
        /// <returns>integer count of qualified records</returns>
        public int GetPagedQueryResultRowCount(ref string pErrString, Guid pOperatorId, int pCompanyNumber, string pPagedQueryName, bool altDb,
                                                      BadgeFilterClass filter)
        {

            int lReturnValue = 0;
            try
            {
                PagedQueryObj queryObject = QueryStringProvider.GetPagedQueryDetails(pPagedQueryName, xmlLiveEventRdr);

                if (queryObject == null)
                {
                    pErrString = "Error retrieving paged query information for " + pPagedQueryName;
                    return -1;
                }


                QueryParamList paramList = new QueryParamList();

                string pWhere = queryObject.Where;
                if (filter != null)
                {
                    pWhere += " AND ";
                    pWhere += GetWhere(filter);
                }

                paramList.AddParam("Where", DbType.String, pWhere);
                paramList.AddParam("Table", DbType.String, queryObject.Table);
                paramList.AddParam("ObjectID", DbType.String, queryObject.ObjectIdColumnName);
                paramList.AddParam("OperatorId", DbType.Guid, pOperatorId);
                paramList.AddParam("Partitioned", DbType.Boolean, queryObject.Partitioned);
                paramList.AddParam("TotalCount", DbType.Int32, -1, ParameterDirection.Output);
                paramList.AddParam("ConfigDb", DbType.String, settings.LiveConfigurationDatabase);

                if (filter != null)
                {
                    paramList.AddParam("EventDBServer", DbType.String, filter.EventDBServer);
                    paramList.AddParam("EventDB", DbType.String, filter.EventDB);
                }

                Microsoft.Practices.EnterpriseLibrary.Data.Database db = null;

                db = GetLiveEventDb(pCompanyNumber);

                if (db != null)
                {
                    try
                    {
                        object o = GetSPScalarResult("ca_sp_VHistChunkResultSetCount", paramList, db);
                        if (o == null) lReturnValue = -1;
                        else lReturnValue = (int)o;

                    }
                    catch (Exception ex)
                    {
                        pErrString = ex.Message;
                        lReturnValue = -1;
                    }
                }
            }
            catch (Exception ex)
            {
                if (Log != null) Log.ErrorFormat("GetPagedQueryResultRowCount() Error: {0}", ex);
            }
            return lReturnValue;
        }

        #endregion

        /**************************************************************************************/
        #region Other GetTables

        /// <summary>
        /// Returns the dataset (for a regular selectQuery) based on the pPersonnelSearchType API Call... returns FullName, BadgeNo, PersonelId and CAOBJECTID
        /// </summary>
        /// <param name="pPersonnelSearchType">Personnel filter Api Search Type</param>
        /// <param name="pValue">Personnel filter Api Value</param>
        /// <param name="pErrString">Function return error info</param>
        /// <param name="pOperatorId">OperatorId</param>
        /// <param name="pCompanyNumber">The company number, for database connection purposes.</param>
        /// <param name="pUserFieldId">User field id for the query</param>
        /// <returns>DataSet</returns>
        /// <seealso cref="ReflectCardAccessServer.CardAccessServer.SearchPersonnelExtended"/>
        public DataSet SearchPersonnelExtended(PersonnelSearchType pPersonnelSearchType, object pValue, ref string pErrString, Guid pOperatorId, int pCompanyNumber, int pUserFieldId)
        {

            DataSet lReturnValue = null;
            try
            {
                Microsoft.Practices.EnterpriseLibrary.Data.Database db = GetLiveConfigDb(pCompanyNumber);

                //Holds the type of the sql-wise field(s) that are being search from the filter resource names
                DbType fieldType = DbType.String;

                //holds the field(s) that are being searched from the filter resource names
                string bitWise = null;

                StringBuilder aSqlStringBuilder = new StringBuilder();

                bool isOracle = (db is Microsoft.Practices.EnterpriseLibrary.Data.Oracle.OracleDatabase);

                aSqlStringBuilder.Append(" select ");
                if (isOracle)
                {
                    aSqlStringBuilder.Append("  lastname as \"Last Name\"");
                    aSqlStringBuilder.Append(", frstname as \"First Name\"");
                }
                else
                {
                    aSqlStringBuilder.Append("  lastname as 'Last Name'");
                    aSqlStringBuilder.Append(", frstname as 'First Name'");
                }

                aSqlStringBuilder.Append(", p.PersonId,b.Badge");

                aSqlStringBuilder.Append(", b.Facility");
                if (isOracle)
                {
                    aSqlStringBuilder.Append(", b.Badge as \"Badge No\"");
                }
                else
                {
                    aSqlStringBuilder.Append(", b.Badge as 'Badge No'");
                }
                aSqlStringBuilder.Append(", b.Enabled");
                aSqlStringBuilder.Append(", b.caObjectId");
                if (isOracle)
                {
                    aSqlStringBuilder.Append(", b.ActvDate as \"Activation Date\"");
                    aSqlStringBuilder.Append(", b.ExprDate as \"Expiration Date\"");
                    aSqlStringBuilder.Append(", b.LastUpdated as \"Last Edit\"");
                }
                else
                {
                    aSqlStringBuilder.Append(", b.ActvDate as 'Activation Date'");
                    aSqlStringBuilder.Append(", b.ExprDate as 'Expiration Date'");
                    aSqlStringBuilder.Append(", b.LastUpdated as 'Last Edit'");
                }


                aSqlStringBuilder.Append("  from person ");

                aSqlStringBuilder.Append(" p left outer join badge b on b.personid = p.personid ");
                if (isOracle)
                {
                    aSqlStringBuilder.Append(" left outer join badgeaccess a on b.badge = a.badge and b.facility = a.facility and NVL(a.pointaccess,0) = 1 and NVL(a.AgSeq,0)=1 ");
                }
                else
                {
                    aSqlStringBuilder.Append(" left outer join ca_vw_BadgeAccess cv on cv.Badge=b.Badge and cv.facility = b.facility ");
                }

                if (pPersonnelSearchType == PersonnelSearchType.UserField)
                {
                    aSqlStringBuilder.Append(" inner join userfields u on u.personid = p.personid and u.badge = b.badge and u.facility = b.facility ");
                    aSqlStringBuilder.Append(" and u.userfieldid = " + pUserFieldId.ToString() + " and u.userfieldvalue like " + DbNeutralParm("fieldValue"));
                }
                //  Add in filters and filter values
                aSqlStringBuilder.Append(" WHERE (1=1) ");

                //  Always order by LastName so MSSQL and Oracle return the same sort.
                string orderBy = " order by lastname,frstname,facility,badge";

                if(pPersonnelSearchType.Equals(PersonnelSearchType.Identifier))
                {
                    if (pValue != null)
                    {
                        aSqlStringBuilder.Append(" and " + pValue.ToString());
                    }
                }
                else
                    if (!pPersonnelSearchType.Equals(PersonnelSearchType.AnyField) && !pPersonnelSearchType.Equals(PersonnelSearchType.UserField))
                    {
                        //holds the sql-wise named(column/function) field that is being search from the filter resource names
                        string fieldStr = null;

                        SetupQueryFields(pPersonnelSearchType, ref fieldType, ref bitWise, ref fieldStr);

                        //  Not and Equals filter query logic.
                        //  A false search value negates the bitwise condition.
                        if (string.IsNullOrEmpty(bitWise))
                        {
                            aSqlStringBuilder.Append(" and " + fieldStr + "=" + DbNeutralParm("fieldValue"));
                        }
                        else
                        {
                            string notPrefix = null;
                            string notPostfix = null;

                            if (!Convert.ToBoolean(pValue))
                            {
                                notPrefix = " not ( ";
                                notPostfix = " ) ";
                            }
                            aSqlStringBuilder.Append(" and " + notPrefix + "(" + bitWise + ")" + notPostfix);
                        }
                    }
                //  Add order by to the query
                aSqlStringBuilder.Append(orderBy);

                lReturnValue = new DataSet();

                System.Data.Common.DbCommand aCommand = db.GetSqlStringCommand(aSqlStringBuilder.ToString());

                //  Add the user-specified search value as a bind parameter value.
                if (!pPersonnelSearchType.Equals(PersonnelSearchType.AnyField) &&
                    (!pPersonnelSearchType.Equals(PersonnelSearchType.Identifier)) && 
                    string.IsNullOrEmpty(bitWise))
                {                    
                        if ((db is Microsoft.Practices.EnterpriseLibrary.Data.Oracle.OracleDatabase) && fieldType == DbType.Guid) //For person ids in oracle since we are passing it as string, we will need to convert it there
                        {
                            db.AddInParameter(aCommand, "fieldValue", DbType.String, pValue.ToString());
                        }
                        else if (pPersonnelSearchType == PersonnelSearchType.ExpirationDate || pPersonnelSearchType == PersonnelSearchType.ActivationDateTime)
                        {
                            // The field is text in the yyyyMMddHH:mm:ss form, so the date is bound in that form.
                            db.AddInParameter(aCommand, "fieldValue", DbType.String, Convert.ToDateTime(pValue).ToString("yyyyMMddHH:mm:ss"));
                        }
                        else
                        {
                            db.AddInParameter(aCommand, "fieldValue", fieldType, pValue);
                        }
                }

                if ((db is Microsoft.Practices.EnterpriseLibrary.Data.Oracle.OracleDatabase) && fieldType == DbType.Guid) //For person ids in oracle since we are passing it as string, we will need to convert it there
                {
                    db.AddInParameter(aCommand, "OperatorId", DbType.String, pOperatorId.ToString());
                }
                else
                {
                    db.AddInParameter(aCommand, "OperatorId", DbType.Guid, pOperatorId);
                }

                db.LoadDataSet(aCommand, lReturnValue, "Personnel");
            }
            catch (Exception ex)
            {
                pErrString = GetFullErrorMessage(ex);

                if (Log != null) Log.ErrorFormat("SearchPersonnelExtended() Error: {0}", ex);
            }

            return lReturnValue;
        }

        #endregion

        /// <summary>
        /// Initializes the query fields used in the SearchPersonnelExtended function based on the PersonnelSearchType
        /// </summary>
        /// <param name="pPersonnelSearchType">Personnel filter Api Search Type</param>
        /// <param name="pDbType">output field type - database wise</param>
        /// <param name="pBitWise">bitwise string</param>
        /// <param name="pFieldStr">returns the field(s) that will be used in the query</param>
        /// <seealso cref="SearchPersonnelExtended"/>
        private static void SetupQueryFields(PersonnelSearchType pPersonnelSearchType, ref DbType pDbType, ref string pBitWise, ref string pFieldStr)
        {
            switch (pPersonnelSearchType)
            {
                case PersonnelSearchType.DurationOfUse:
                    pFieldStr = "DurUse";
                    pDbType = DbType.Int32;
                    break;

                case PersonnelSearchType.Embossed:
                    pFieldStr = "Embossed";
                    break;

                case PersonnelSearchType.Enabled:
                    pFieldStr = "b.Enabled";
                    pDbType = DbType.Boolean;
                    break;

                case PersonnelSearchType.Escorted:
                    pFieldStr = "Escort";
                    pDbType = DbType.Boolean;
                    break;

                case PersonnelSearchType.EscortRequired:
                    pFieldStr = "ApbSet";
                    pBitWise = "APBSet = 2 OR APBSet = 6";
                    pDbType = DbType.Boolean;
                    break;

                case PersonnelSearchType.ExemptfromAPB:
                    pFieldStr = "MApbExempt";
                    pDbType = DbType.Boolean;
                    break;

                case PersonnelSearchType.ExpirationDate:
                    pFieldStr = "FORMAT(ExprDate, 'yyyyMMddHH:mm:ss')";
                    pDbType = DbType.DateTime;
                    break;

                case PersonnelSearchType.FacilityCode:
                    pFieldStr = "b.Facility";
                    pDbType = DbType.Int32;
                    break;

                case PersonnelSearchType.FirstName:
                    pFieldStr = "frstname";
                    break;

                case PersonnelSearchType.HomePhone:
                    pFieldStr = "Phone";
                    break;

                case PersonnelSearchType.LieuOfPin:
                    pFieldStr = "Pin";
                    break;

                case PersonnelSearchType.LostIssueLevel:
                    pFieldStr = "Issue";
                    pDbType = DbType.Int32;
                    break;

                case PersonnelSearchType.MandatoryAntiPassback:
                    pFieldStr = "ApbSet";
                    pBitWise = "APBSet = 3 OR APBSet = 7";
                    pDbType = DbType.Boolean;
                    break;

                case PersonnelSearchType.ShuntProcessed:
                    pFieldStr = "Shunt";
                    pDbType = DbType.Boolean;
                    break;

                case PersonnelSearchType.ShuntProcessedID:
                    pFieldStr = "ShuntId";
                    pDbType = DbType.Int32;
                    break;

                case PersonnelSearchType.SocialSecurityNumber:
                    pFieldStr = "SSN";
                    break;

                case PersonnelSearchType.Staff:
                    pFieldStr = "Resident";
                    pDbType = DbType.Boolean;
                    break;

                case PersonnelSearchType.Supervisor:
                    pFieldStr = "Supervisor";
                    break;

                case PersonnelSearchType.AuthorizedForFirstInControl:
                    pFieldStr = "FirstInControl";
                    break;

                case PersonnelSearchType.Tracked:
                    pFieldStr = "Track";
                    pDbType = DbType.Boolean;
                    break;

                case PersonnelSearchType.VehicleLicenseIdentifier:
                    pFieldStr = "Vehicle";
                    break;

                case PersonnelSearchType.VehicleTag:
                    pFieldStr = "VehicleTag";
                    pDbType = DbType.Boolean;
                    break;

                case PersonnelSearchType.ActivationDate:
                    pFieldStr = "CONVERT(VARCHAR(10),SDate,101)";
                    pDbType = DbType.DateTime;
                    break;

                case PersonnelSearchType.HolidayCalendarProcessByID:
                    pFieldStr = "HolidayCalendar";
                    pDbType = DbType.Int32;
                    break;

                case PersonnelSearchType.HomeApbAreaID:
                    pFieldStr = "APBArea";
                    pDbType = DbType.Int32;
                    break;

                case PersonnelSearchType.InitLoad:
                    pFieldStr = "InitLoad";
                    pDbType = DbType.Boolean;
                    break;

                case PersonnelSearchType.LastName:
                    pFieldStr = "lastname";
                    break;

                case PersonnelSearchType.LicenseNumber:
                    pFieldStr = "License";
                    break;

                case PersonnelSearchType.LocationId:
                    pFieldStr = "LocationId";
                    break;

                case PersonnelSearchType.MiddleName:
                    pFieldStr = "MiddleName";
                    break;

                case PersonnelSearchType.PersonId:
                    pFieldStr = "p.personid";
                    pDbType = DbType.Guid;
                    break;

                case PersonnelSearchType.WorkPhone:
                    pFieldStr = "ContPhone";
                    break;

                case PersonnelSearchType.CompanyId:
                    pFieldStr = "CompanyID";
                    break;

                case PersonnelSearchType.DateofBirth:
                    pFieldStr = "CONVERT(VARCHAR(10),DateOfBirth,101)";
                    pDbType = DbType.DateTime;
                    break;

                case PersonnelSearchType.DefaultAccess:
                    pFieldStr = "isnull(PointAccess,0)";
                    pDbType = DbType.Int32;
                    break;

                case PersonnelSearchType.Department:
                    pFieldStr = "DeptID";
                    break;
                case PersonnelSearchType.AnyField: //Any field results in the sql not be appened with the filter, hence its empty
                    break;
                case PersonnelSearchType.AccessTimeSchedule:
                    pFieldStr = "AccessTime";
                    pDbType = DbType.Int32;
                    break;
                case PersonnelSearchType.ActivationDateTime:
                    pFieldStr = "FORMAT(ActvDate, 'yyyyMMddHH:mm:ss')";
                    pDbType = DbType.DateTime;
                    break;
                case PersonnelSearchType.AntiPassbackSkipped:
                    pFieldStr = "ApbSet";
                    pDbType = DbType.Boolean;
                    pBitWise = "APBSet = 0 OR APBSet = 4";
                    break;
                case PersonnelSearchType.AntiPassbackTimedOut:
                    pFieldStr = "ApbSet";
                    pBitWise = "APBSet = 1 OR APBSet = 5";
                    pDbType = DbType.Boolean;
                    break;
                case PersonnelSearchType.BadgeNumber:
                    pFieldStr = "b.badge";
                    pDbType = DbType.Int64;
                    break;
                case PersonnelSearchType.TimesUsed:
                    pFieldStr = "UseCount";
                    pDbType = DbType.Int32;
                    break;
                case PersonnelSearchType.AccessGroup1:
                    pFieldStr = "cv.AccessGroup1";
                    pDbType = DbType.Int32;
                    break;
                case PersonnelSearchType.AccessGroup2:
                    pFieldStr = "cv.AccessGroup2";
                    pDbType = DbType.Int32;
                    break;
                case PersonnelSearchType.AccessGroup3:
                    pFieldStr = "cv.AccessGroup3";
                    pDbType = DbType.Int32;
                    break;
                case PersonnelSearchType.AccessGroup4:
                    pFieldStr = "cv.AccessGroup4";
                    pDbType = DbType.Int32;
                    break;
                case PersonnelSearchType.AccessGroup5:
                    pFieldStr = "cv.AccessGroup5";
                    pDbType = DbType.Int32;
                    break;
                case PersonnelSearchType.AccessGroup6:
                    pFieldStr = "cv.AccessGroup6";
                    pDbType = DbType.Int32;
                    break;
                case PersonnelSearchType.AccessGroup7:
                    pFieldStr = "cv.AccessGroup7";
                    pDbType = DbType.Int32;
                    break;
                case PersonnelSearchType.AccessGroup8:
                    pFieldStr = "cv.AccessGroup8";
                    pDbType = DbType.Int32;
                    break;
                case PersonnelSearchType.AccessGroup9:
                    pFieldStr = "cv.AccessGroup9";
                    pDbType = DbType.Int32;
                    break;
                case PersonnelSearchType.AccessGroup10:
                    pFieldStr = "cv.AccessGroup10";
                    pDbType = DbType.Int32;
                    break;
                case PersonnelSearchType.AccessGroup11:
                    pFieldStr = "cv.AccessGroup11";
                    pDbType = DbType.Int32;
                    break;
                case PersonnelSearchType.AccessGroup12:
                    pFieldStr = "cv.AccessGroup12";
                    pDbType = DbType.Int32;
                    break;
                case PersonnelSearchType.AccessGroup13:
                    pFieldStr = "cv.AccessGroup13";
                    pDbType = DbType.Int32;
                    break;
                case PersonnelSearchType.AccessGroup14:
                    pFieldStr = "cv.AccessGroup14";
                    pDbType = DbType.Int32;
                    break;
                case PersonnelSearchType.AccessGroup15:
                    pFieldStr = "cv.AccessGroup15";
                    pDbType = DbType.Int32;
                    break;
                case PersonnelSearchType.AccessGroup16:
                    pFieldStr = "cv.AccessGroup16";
                    pDbType = DbType.Int32;
                    break;
                case PersonnelSearchType.UIP: //User Identifier Personnel field search
                    pFieldStr = "p.PersonId";
                    break;
                // The personnel screen finds the person it shows (PersonIdC) and, after a save, the
                // saved badge number (SearchText).
                case PersonnelSearchType.PersonIdC:
                    pFieldStr = "p.PersonId";
                    pDbType = DbType.Guid;
                    break;
                // Its find and quick search by badge number (Badge): the typed text, quoted.
                case PersonnelSearchType.Badge:
                    pFieldStr = "b.Badge";
                    pDbType = DbType.String;
                    break;
                case PersonnelSearchType.SearchText:
                    pFieldStr = "b.Badge";
                    pDbType = DbType.Int64;
                    break;
            }
        }
    }
}
