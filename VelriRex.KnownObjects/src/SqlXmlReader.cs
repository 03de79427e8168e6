/*
 * Reads an XML configuration file of SQL definitions and turns its sections into query text, table
 * and screen metadata, and lookup lists for the business layer. The constructor loads the file
 * once into an XmlDataDocument. Each instance method walks one top-level section (queries,
 * pagedqueries, screens, tables, lists) for a named child, and the document object doubles as the
 * lock for these walks. Named and paged queries are cached after their first lookup, while screen,
 * table and list reads walk the in-memory tree on every call and write their results into the
 * caller's BusinessLayerClass, TableCollection or TableKeyCollection. Report lookups reload the
 * query file when a report name is not yet cached, and the link names, colors and field-column
 * tables parse their file afresh on every call.
 */
using System;
using System.Xml;
using System.Text;
using System.Data;
using System.Drawing;
using System.Linq;

using Telratix.Common;

using System.Collections;
using System.Collections.Generic;
using System.Xml.Linq;
using CardAccess.Settings;

namespace VelriRex.KnownObjects
{
    /// <summary>
    /// Holds one loaded copy of the configuration plus per-instance caches; the link-name
    /// properties and GetNavigator are static and depend on the static file path set by the latest
    /// constructor call.
    /// </summary>
    public class SqlXmlReader
    {
        /// <summary>
        /// Cache from the query name, exactly as callers pass it, to the final query text with
        /// partitioning already applied; the Dictionary is case-sensitive while the XML lookup
        /// ignores case, so "Doors" and "doors" become separate entries holding the same text.
        /// </summary>
        private Dictionary<string, string> qryList = new Dictionary<string, string>();
        /// <summary>
        /// Cache of paged query definitions; GetPagedQueryDetails checks it with Item before
        /// scanning the document and fills it through AddQuery on a hit.
        /// </summary>
        private PagedQueryCollection pagedQryList = new PagedQueryCollection();
        /// <summary>
        /// Maps each cached query name to its partition flag stored as the text from bool.ToString,
        /// "True" or "False", which Convert.ToBoolean turns back into a bool on a cache hit.
        /// </summary>
        private Hashtable partitionHash = new Hashtable();
        /// <summary>
        /// Maps each cached query name to its notificationtable attribute; the value is null when
        /// the attribute is absent, and a cache hit then leaves the caller's pNotificationTable
        /// untouched.
        /// </summary>
        private Hashtable notificationHash = new Hashtable();
        /// <summary>
        /// Path of the configuration file, parsed again from disk by LoadAllReportsSqlData instead
        /// of being read from doc.
        /// </summary>
        string queryFile = string.Empty;
        /// <summary>
        /// Parsed once in the constructor and only read afterwards; it is also the monitor every
        /// instance lookup locks on, so tree walks and query-cache updates are serialized per
        /// reader.
        /// </summary>
        XmlDataDocument doc = new XmlDataDocument();
        /// <summary>
        /// Report lookups keyed by lower-cased report name; each value is a SortedDictionary from a
        /// table element's text to the SQL text of the element named by its source attribute,
        /// filled lazily through GetReportLookups.
        /// </summary>
        public Hashtable reportSqlCollection = new Hashtable();

        //Constructor
        public SqlXmlReader(string strConfigFile)
        {
            //Lock this object because we are accessing it from various threads
            lock (doc)
            {
                // With no resolver set, Load does not fetch external resources such as DTDs or
                // entities that the file refers to.
                doc.XmlResolver = null;
                doc.Load(strConfigFile);
            }

            // Both paths are kept: the instance field feeds report loading and the static
            // queryFile1 feeds the static link-name properties, so creating a second reader with
            // another file changes what those properties read for every instance.
            this.queryFile = strConfigFile;
            queryFile1 = strConfigFile;
        }

        #region public string GetQueryStringDBNeutral(string name, ref string pErrString, ref bool pIsPartitioned, DataBaseTechnology pDataBaseTechnology)
        /// <summary>
        /// Convenience overload for callers that do not need the notification table; it passes a
        /// throwaway local so the full overload can assign through its ref parameter.
        /// </summary>
        public string GetQueryStringDBNeutral(string name, ref string pErrString, ref bool pIsPartitioned, DatabaseTechnology pDatabaseTechnology)
        {
            string nullValue = null;
            return GetQueryStringDBNeutral(name, ref pErrString, ref pIsPartitioned, pDatabaseTechnology, ref nullValue);
        }
        #endregion

        /// <summary>
        /// Gets the query string for a specified database technology
        /// </summary>
        /// <param name="name">Name of the query from the sql xml</param>
        /// <param name="pErrString">Set to any errors that occurred</param>
        /// <param name="pIsPartitioned">Whether or not the query is partitioned</param>
        /// <param name="pDatabaseTechnology">Database technology to make query for. MS-SQL or Oracle</param>
        /// <param name="pNotificationTable">Name of the notification table assoicated with this query. Used for database notifications in sql server or oracle</param>
        /// <returns>Actual query</returns>
        public string GetQueryStringDBNeutral(string name, ref string pErrString, ref bool pIsPartitioned, DatabaseTechnology pDatabaseTechnology, ref string pNotificationTable)
        {
            // Stays empty when the name is not found in the queries section; nothing is cached
            // then, so a later call scans the document again.
            string query = "";
            //Lock this object because the caches are read and written from various threads
            lock (doc)
            {
            // partitionHash is written together with qryList on every miss, so its entry exists
            // whenever the name is cached.
            if (qryList.ContainsKey(name))
            {
                query = qryList[name];
                pIsPartitioned = Convert.ToBoolean(partitionHash[name].ToString());
                if (notificationHash[name] != null)
                {
                    pNotificationTable = notificationHash[name].ToString();
                }
            }
            else
            {
                //Lock this object because we are accessing it from various threads
                lock (doc)
                {
                    // The inner lock on the same object is already held by this thread and C#
                    // monitors are re-entrant, so it does not block. Only element children of the
                    // root are visited, and the first one named queries in any case is the only
                    // section searched.
                    foreach (System.Xml.XmlElement element in doc.DocumentElement.ChildNodes.OfType<System.Xml.XmlElement>())
                    {
                        if (string.Compare(element.Name, "queries", true).Equals(0))
                        {
                            foreach (System.Xml.XmlElement element2 in element.ChildNodes)
                            {
                                // Query elements are matched by element name ignoring case, and
                                // the first match wins.
                                if (string.Compare(element2.Name, name, true).Equals(0))
                                {
                                    // Missing attributes come back as null, so pNotificationTable
                                    // is set to null when the query names no notification table.
                                    string strPartitioned = SetVarFromAttrib(element2, "partitioned");
                                    pNotificationTable = SetVarFromAttrib(element2, "notificationtable");

                                    // Partitioning is applied only for the value true in any
                                    // letter case; any other value, or no attribute, keeps the
                                    // element text unchanged.
                                    if (!string.IsNullOrEmpty(strPartitioned) && string.Compare(strPartitioned, "true", true).Equals(0))
                                    {
                                        query = AddPartitioning(element2.InnerText, ref pErrString, pDatabaseTechnology);
                                        // The flag follows the error string: it is true only when
                                        // pErrString is empty after AddPartitioning, so a
                                        // pErrString that is already non-empty on entry yields
                                        // false.
                                        pIsPartitioned = string.IsNullOrEmpty(pErrString);
                                    }
                                    else
                                    {
                                        query = element2.InnerText;
                                    }
                                    // The cached text is the partitioned version, so later hits
                                    // skip AddPartitioning entirely.
                                    qryList[name] = query;
                                    partitionHash[name] = pIsPartitioned.ToString();
                                    notificationHash[name] = pNotificationTable;
                                    break;
                                }
                            }
                            // Stops after the first queries section whether or not the name was
                            // found in it.
                            break;
                        }
                    }
                }
            }
            }
            return query;
        }

        #region private static string GetProp(System.Xml.XmlElement element2, string attribName)
        /// <summary>
        /// Returns the attribute's value, or null when the element has no attribute of that exact
        /// name.
        /// </summary>
        private static string GetProp(System.Xml.XmlElement element2, string attribName)
        {
            string ret = null;
            if (element2.Attributes[attribName] != null)
            {
                ret = element2.Attributes[attribName].Value;
            }
            return ret;
        }
        #endregion

        #region private static bool GetBoolProp(XmlElement element2, string attribName, string trueValue)
        /// <summary>
        /// Compares with ==, so the match is ordinal and case-sensitive: with trueValue "True", an
        /// attribute written as "true" reads as false. A missing attribute is false.
        /// </summary>
        private static bool GetBoolProp(XmlElement element2, string attribName, string trueValue)
        {
            bool ret = false;
            if (element2.Attributes[attribName] != null)
            {
                ret = element2.Attributes[attribName].Value == trueValue;
            }
            return ret;
        }
        #endregion

        #region public PagedQueryObj GetPagedQueryDetails(string pQueryName)
        public PagedQueryObj GetPagedQueryDetails(string pQueryName)
        {
            PagedQueryObj q = new PagedQueryObj();

            // A null from Item sends control into the document scan; a cached entry is returned
            // without taking the lock.
            q = pagedQryList.Item(pQueryName);

            if (q == null)
            {
                //Lock this object because we are accessing it from various threads
                lock (doc)
                {
                    foreach (System.Xml.XmlElement element in doc.DocumentElement.ChildNodes.OfType<System.Xml.XmlElement>())
                    {
                        if (string.Compare(element.Name, "pagedqueries", true).Equals(0))
                        {
                            foreach (System.Xml.XmlElement element2 in element.ChildNodes)
                            {
                                // The paged query is found by element name ignoring case inside
                                // the first pagedqueries section; if nothing matches, q stays
                                // null, null is returned and nothing is cached.
                                if (string.Compare(element2.Name, pQueryName, true).Equals(0))
                                {
                                    // The partitioned flag here must be exactly "True", unlike the
                                    // case-insensitive test used for plain queries.
                                    bool ip = GetBoolProp(element2, "partitioned", "True");
                                    string idn = GetProp(element2, "objectidcolumnname");

                                    string name = element2.Name;
                                    string ob = null;
                                    string fob = null;
                                    string s = null;
                                    string fs = null;
                                    string wh = null;
                                    string t = null;

                                    // Each recognized child, compared ignoring case, sets one
                                    // clause; when a child name repeats, the last one in document
                                    // order wins, and clauses that are not present stay null.
                                    foreach (System.Xml.XmlElement l2 in element2.ChildNodes)
                                    {
                                        if (string.Compare(l2.Name, "orderby", true).Equals(0))
                                        {
                                            ob = l2.InnerText;
                                        }
                                        if (string.Compare(l2.Name, "finalorderby", true).Equals(0))
                                        {
                                            fob = l2.InnerText;
                                        }
                                        if (string.Compare(l2.Name, "select", true).Equals(0))
                                        {
                                            s = l2.InnerText;
                                        }
                                        if (string.Compare(l2.Name, "finalselect", true).Equals(0))
                                        {
                                            fs = l2.InnerText;
                                        }
                                        if (string.Compare(l2.Name, "where", true).Equals(0))
                                        {
                                            wh = l2.InnerText;
                                        }
                                        if (string.Compare(l2.Name, "table", true).Equals(0))
                                        {
                                            t = l2.InnerText;
                                        }
                                    }
                                    // The definition is cached under element2.Name, the spelling
                                    // from the XML, which can differ in case from pQueryName; the
                                    // object AddQuery hands back is what the caller receives.
                                    q = pagedQryList.AddQuery(name, ob, fob, s, fs, wh, t, ip, idn);
                                    break;
                                }
                            }
                            break;
                        }
                    }
                }
            }
            return q;
        }
        #endregion

        #region private static string dbNeutralParm(string pParmName, DataBaseTechnology pDataBaseTechnology)
        private static string dbNeutralParm(string pParmName, DatabaseTechnology pDatabaseTechnology)
        {
            if (pDatabaseTechnology.Equals(DatabaseTechnology.MSSQL))
            {
                return "@" + pParmName;
            }
            else
            {
                return ":" + pParmName;
            }
        }
        #endregion

        #region private static string AddPartitioning(string pQuery, ref string pErrString, DataBaseTechnology pDataBaseTechnology)
        /// <summary>
        /// Rewrites a query so its rows are limited to objects in the operator's partitions.
        /// GetNextBigChunk is applied first with "order by" to the whole query, then with "where"
        /// to the chunk it returned; the two leftovers in the ref arguments decide whether existing
        /// conditions are ANDed after the filter and whether an order by clause is appended.
        /// </summary>
        private static string AddPartitioning(string pQuery, ref string pErrString, DatabaseTechnology pDatabaseTechnology)
        {
            var newWhere = new StringBuilder();
            var whereclause = "";
            var orderby = "";
            string strQuery = pQuery;
            whereclause = MiscUtils.GetNextBigChunk("order by", ref strQuery);
            orderby = whereclause;
            whereclause = MiscUtils.GetNextBigChunk("where", ref orderby);
            // The chunk returned by the where split is written first, followed by the partition
            // filter on caObjectID.
            newWhere.Append(whereclause);
            // A non-empty leftover from the where split is treated as the query's own conditions
            // and joined after the filter with AND.
            if (!string.IsNullOrEmpty(orderby))
            {
                // The filter binds a parameter named OperatorID, so every partitioned query needs
                // that parameter supplied when it runs, and the outer query must expose a
                // caObjectID column.
                newWhere.Append(" where caObjectID in (SELECT devicepartitions.caObjectID FROM OperatorPartitions inner join  devicepartitions on devicepartitions.PartitionId = OperatorPartitions.Partitionid where OperatorPartitions.OperatorID = ");
                newWhere.Append(dbNeutralParm("OperatorID", pDatabaseTechnology));
                newWhere.Append(") ");
                newWhere.Append("AND " + orderby);
            }
            else
            {
                newWhere.Append(" where caObjectID in (SELECT devicepartitions.caObjectID FROM OperatorPartitions inner join  devicepartitions on devicepartitions.PartitionId = OperatorPartitions.Partitionid where OperatorPartitions.OperatorID = ");
                newWhere.Append(dbNeutralParm("OperatorID", pDatabaseTechnology));
                newWhere.Append(") ");
            }
            // The leftover from the order by split is re-attached after a fresh " order by "
            // keyword.
            if (!string.IsNullOrEmpty(strQuery))
            {
                newWhere.Append(" order by ");
                newWhere.Append(strQuery);
            }
            return newWhere.ToString();
        }
        #endregion

        #region public ArrayList GetTables(string screenName, string sectionName, TableCollection tableList, BusinessLayerClass bc)
        /// <summary>
        /// Looks up a screen and one of its sections and returns the section's table names in
        /// document order; as side effects it copies the screen's write settings into bc and
        /// registers each table's parameters in tableList.
        /// </summary>
        public ArrayList GetTables(string screenName, string sectionName, TableCollection tableList, BusinessLayerClass bc)
        {
            ArrayList returnVal = new ArrayList();
            lock (doc)
            {
                foreach (System.Xml.XmlElement element in doc.DocumentElement.ChildNodes.OfType<System.Xml.XmlElement>())
                {
                    if (string.Compare(element.Name, "screens", true).Equals(0))
                    {
                        foreach (System.Xml.XmlElement screenelement in element.ChildNodes)
                        {
                            // An empty screenName matches nothing, so the result stays empty.
                            if (!string.IsNullOrEmpty(screenName))
                            {
                                if (string.Compare(screenelement.Name, screenName, true).Equals(0))
                                {
                                    // Everything below, including collecting table names, runs
                                    // only when bc is supplied; with a null bc the method returns
                                    // an empty list even for a known screen.
                                    if (bc != null)
                                    {
                                        ////first get the specific stuff for the single records

                                        bc.WriteData.MainTable = SetVarFromAttrib(screenelement, "maintable");
                                        bc.WriteData.ChildTable = SetVarFromAttrib(screenelement, "childtable");
                                        bc.WriteData.PanelKeyName = SetVarFromAttrib(screenelement, "panelkeyname");
                                        // Attribute names in the XML do not always match the
                                        // property names: hcsnocolumnname feeds
                                        // ZENMEZONoColumnName and hostcallback feeds
                                        // ZenmezoCallBack.
                                        bc.WriteData.ZENMEZONoColumnName = SetVarFromAttrib(screenelement, "hcsnocolumnname");
                                        string strZENMEZOCallback = SetVarFromAttrib(screenelement, "hostcallback");
                                        string strSendToAllPanels = SetVarFromAttrib(screenelement, "sendtoallpanels");
                                        bc.WriteData.Key1Name = SetVarFromAttrib(screenelement, "key1name");
                                        bc.WriteData.Key2Name = SetVarFromAttrib(screenelement, "key2name");
                                        bc.WriteData.Key3Name = SetVarFromAttrib(screenelement, "key3name");
                                        bc.WriteData.Key4Name = SetVarFromAttrib(screenelement, "key4name");
                                        bc.WriteData.Key5Name = SetVarFromAttrib(screenelement, "key5name");
                                        bc.WriteData.Key1Table = SetVarFromAttrib(screenelement, "key1table");
                                        bc.WriteData.Key2Table = SetVarFromAttrib(screenelement, "key2table");
                                        bc.WriteData.Key3Table = SetVarFromAttrib(screenelement, "key3table");
                                        bc.WriteData.Key4Table = SetVarFromAttrib(screenelement, "key4table");
                                        bc.WriteData.Key5Table = SetVarFromAttrib(screenelement, "key5table");
                                        // subTable is the only camel-cased attribute name here;
                                        // the attribute indexer is case-sensitive, so the XML must
                                        // spell it the same way.
                                        bc.WriteData.SubTable = SetVarFromAttrib(screenelement, "subTable");
                                        bc.WriteData.PanelKeyTable = SetVarFromAttrib(screenelement, "panelkeytable");
                                        bc.WriteData.ZENMEZONoTable = SetVarFromAttrib(screenelement, "hcsnotable");
                                        bc.StaticData.DeleteProcName = SetVarFromAttrib(screenelement, "deleteprocname");
                                        bc.WriteData.ChildDeleteProcName = SetVarFromAttrib(screenelement, "childdeleteprocname");

                                        // Both flags are true only for the text true in any case;
                                        // an absent attribute or any other value gives false.
                                        bc.WriteData.ZenmezoCallBack = (!string.IsNullOrEmpty(strZENMEZOCallback)) && string.Compare(strZENMEZOCallback, "true", true).Equals(0);
                                        bc.WriteData.SendToAllPanels = (!string.IsNullOrEmpty(strSendToAllPanels)) && string.Compare(strSendToAllPanels, "true", true).Equals(0);


                                        string operation = SetVarFromAttrib(screenelement, "operation");
                                        if (!string.IsNullOrEmpty(operation))
                                        {
                                            // Convert.ToInt32 throws FormatException for
                                            // non-numeric text, which propagates out of GetTables;
                                            // the lock statement still releases the lock.
                                            bc.WriteData.Operation = Convert.ToInt32(operation);
                                        }

                                        foreach (System.Xml.XmlElement sectionelement in screenelement.ChildNodes)
                                        {
                                            if (!string.IsNullOrEmpty(sectionName))
                                            {
                                                // The section is matched by name ignoring case, and
                                                // the loop stops after it, so only the first
                                                // matching section contributes.
                                                if (string.Compare(sectionelement.Name, sectionName, true).Equals(0))
                                                {
                                                    foreach (System.Xml.XmlElement element5 in sectionelement.ChildNodes)
                                                    {
                                                        if (string.Compare(element5.Name, "table", true).Equals(0))
                                                        {
                                                            // The table name is the text of the element's first
                                                            // child node, so each table element needs that text
                                                            // as its first child.
                                                            returnVal.Add(element5.ChildNodes[0].InnerText);

                                                            if (element5.Attributes["filter1name"] != null)
                                                            {
                                                                bc.StaticData.Filter1NameHash[element5.ChildNodes[0].InnerText] = element5.Attributes["filter1name"].Value;
                                                            }
                                                            if (element5.Attributes["filter1value"] != null)
                                                            {
                                                                bc.StaticData.Filter1ValueHash[element5.ChildNodes[0].InnerText] = element5.Attributes["filter1value"].Value;
                                                            }

                                                            //new param stuff
                                                            string tblName = element5.ChildNodes[0].InnerText;
                                                            string source = null;
                                                            string parm1Name = null;
                                                            string parm1Value = null;
                                                            string parm1Table = null;
                                                            string parm2Name = null;
                                                            string parm2Value = null;
                                                            string parm2Table = null;
                                                            string parm3Name = null;
                                                            string parm3Value = null;
                                                            string parm3Table = null;
                                                            string format1Value = null;
                                                            string format1Table = null;
                                                            bool nodelay = false;

                                                            string nodelayStr = null;
                                                            nodelayStr = SetVarFromAttrib(element5, "nodelay");
                                                            // nodelay uses the same case-insensitive true test
                                                            // as the screen flags.
                                                            nodelay = (!string.IsNullOrEmpty(nodelayStr)) && string.Compare(nodelayStr, "true", true).Equals(0);

                                                            source = SetVarFromAttrib(element5, "source");
                                                            parm1Name = SetVarFromAttrib(element5, "param1name");
                                                            parm1Value = SetVarFromAttrib(element5, "param1value");
                                                            parm1Table = SetVarFromAttrib(element5, "param1table");
                                                            parm2Name = SetVarFromAttrib(element5, "param2name");
                                                            parm2Value = SetVarFromAttrib(element5, "param2value");
                                                            parm2Table = SetVarFromAttrib(element5, "param2table");
                                                            parm3Name = SetVarFromAttrib(element5, "param3name");
                                                            parm3Value = SetVarFromAttrib(element5, "param3value");
                                                            parm3Table = SetVarFromAttrib(element5, "param3table");

                                                            format1Value = SetVarFromAttrib(element5, "format1value");
                                                            format1Table = SetVarFromAttrib(element5, "format1table");


                                                            if (tableList != null)
                                                            {
                                                                // The three parameters are passed as name, value,
                                                                // table each, but the format pair goes table first
                                                                // and then value.
                                                                tableList.AddTable(tblName, source, parm1Name, parm1Value, parm1Table, parm2Name, parm2Value, parm2Table, parm3Name, parm3Value, parm3Table, format1Table, format1Value, nodelay);
                                                            }
                                                        }
                                                    }
                                                    break;
                                                }
                                            }
                                        }
                                        // When bc is given, the screen loop stops after the first
                                        // screen that matches by name.
                                        break;
                                    }
                                }
                            }
                        }
                        // Only the first screens section is searched.
                        break;
                    }
                }
            }
            return returnVal;
        }
        #endregion

        #region private static string SetVarFromAttrib(System.Xml.XmlElement element3, string attribTitle)
        /// <summary>
        /// Same lookup as GetProp: exact attribute name, null when absent.
        /// </summary>
        private static string SetVarFromAttrib(System.Xml.XmlElement element3, string attribTitle)
        {
            string returnVal = null;
            if (element3.Attributes[attribTitle] != null)
            {
                returnVal = element3.Attributes[attribTitle].Value;
            }
            return returnVal;
        }
        #endregion

        #region public string GetSqlString(string tableName, TableKeyCollection tableKeyList, BusinessLayerClass bc, DataBaseTechnology pDataBaseTechnology)
        /// <summary>
        /// Builds a select statement for one table and fills bc and tableKeyList with the table's
        /// metadata on the way. DoTables supplies the field list and the orderby attribute, and the
        /// key definitions it registers in tableKeyList drive the Where clause.
        /// </summary>
        public string GetSqlString(string tableName, TableKeyCollection tableKeyList, BusinessLayerClass bc, DatabaseTechnology pDatabaseTechnology)
        {
            ArrayList fieldList = new ArrayList();
            string orderBy = null;
            //Lock this object because we are accessing it from various threads
            lock (doc)
            {
                foreach (XmlElement element in doc.DocumentElement.ChildNodes.OfType<XmlElement>())
                {
                    if (string.Compare(element.Name, "tables", true).Equals(0))
                    {
                        // DoTables adds this table's keyfield entries to tableKeyList, so the key
                        // lookup further down finds them even on the first call for a table.
                        orderBy = DoTables(tableName, tableKeyList, bc, fieldList, element);
                        break;

                    }
                }
                //end read of document element
            }

            //add primary key
            TableKeyObj key = null;
            // The Counts cover everything both collections hold, not just this table, so key
            // fields are copied into the primary key list only while its Count is below the key
            // list's Count.
            if (bc.WriteData.TablePrimaryKeyList.Count < tableKeyList.Count)
            {
                key = tableKeyList.Item(tableName);
                if (key != null)
                {
                    foreach (KeyObj element2 in key.KeyList)
                    {
                        bc.WriteData.TablePrimaryKeyList.AddTableKey(tableName, element2.KeyName, element2.KeyType);
                    }
                    // key is cleared so the Where clause below fetches it again from tableKeyList.
                    key = null;
                }
            }
            //end manual add of primary key

            //make final string
            string fieldsSelected = string.Join(",", (string[])fieldList.ToArray(Type.GetType("System.String")));
            // The comma-joined column list is stored per table in FieldListHash, for example
            // "DoorID,DoorName" for datafields DoorID and DoorName, and is the same text used in
            // the select.
            bc.WriteData.FieldListHash[tableName] = fieldsSelected;

            string whereClause = null;
            StringBuilder whereBuilder = new StringBuilder();
            key = tableKeyList.Item(tableName);

            // With no key definition, whereClause stays null and the statement gets no Where
            // clause.
            if (key != null)
            {
                // With keys A and B under MSSQL the loop yields "A = @A And B = @B"; under any
                // other technology the placeholders become :A and :B.
                foreach (KeyObj element3 in key.KeyList)
                {
                    if (whereBuilder.Length > 0) whereBuilder.Append(" And ");
                    whereBuilder.Append(element3.KeyName);
                    whereBuilder.Append(" = ");
                    whereBuilder.Append(dbNeutralParm(element3.KeyName, pDatabaseTechnology));
                }
                whereClause = whereBuilder.ToString();
            }


            // The orderby attribute is used verbatim, so it must hold only the column list:
            // "DoorName desc" becomes " order by DoorName desc".
            if (!string.IsNullOrEmpty(orderBy))
            {
                orderBy = " order by " + orderBy;
            }

            // Result shape is select fields from table, then an optional Where clause, then an
            // optional order by; a null orderBy appends nothing because StringBuilder.Append
            // ignores a null string.
            StringBuilder sqlFinal = new StringBuilder();

            sqlFinal.Append("select ");
            sqlFinal.Append(fieldsSelected);
            sqlFinal.Append(" from ");
            sqlFinal.Append(tableName);
            if (!string.IsNullOrEmpty(whereClause))
            {
                sqlFinal.Append(" Where ");
                sqlFinal.Append(whereClause);
            }
            sqlFinal.Append(orderBy);

            return sqlFinal.ToString();
        }
        #endregion

        #region private static string DoTables(string tableName, TableKeyCollection tableKeyList, BusinessLayerClass bc, ArrayList sql, System.Xml.XmlElement element)
        /// <summary>
        /// Finds the first child of the tables section whose name equals tableName exactly
        /// (case-sensitive, unlike the screen lookups), records it as a master table when ismaster
        /// is true in any case, and dispatches its keyfields, primarykeyfields and datafields
        /// children. Returns the orderby attribute, or null when the table or attribute is missing.
        /// </summary>
        private static string DoTables(string tableName, TableKeyCollection tableKeyList, BusinessLayerClass bc, ArrayList sql, System.Xml.XmlElement element)
        {
            string orderBy = null;
            foreach (System.Xml.XmlElement tblelement in element.ChildNodes)
            {
                if (string.Compare(tblelement.Name, tableName).Equals(0))
                {
                    orderBy = SetVarFromAttrib(tblelement, "orderby");

                    string strIsMaster = SetVarFromAttrib(tblelement, "ismaster");
                    bool isMaster = false;
                    if (!string.IsNullOrEmpty(strIsMaster))
                    {
                        isMaster = string.Compare(strIsMaster, "true", true).Equals(0);
                    }

                    // MasterTableArray may be null, in which case the master flag is read but not
                    // recorded.
                    if (bc.WriteData.MasterTableArray != null & isMaster)
                    {
                        bc.WriteData.MasterTableArray.Add(tableName);
                    }

                    //key fields
                    foreach (XmlElement subelement in tblelement.ChildNodes)
                    {
                        // Child section names are compared case-sensitively.
                        if (string.Compare(subelement.Name, "keyfields").Equals(0))
                        {
                            DoKeyfields(tableName, tableKeyList, subelement);
                        }
                        if (string.Compare(subelement.Name, "primarykeyfields").Equals(0))
                        {
                            DoPrimaryKeyFields(tableName, bc, subelement);
                        }
                        if (string.Compare(subelement.Name, "datafields").Equals(0))
                        {
                            DoDataFields(tableName, bc, sql, subelement);
                            // Processing stops at datafields, so keyfields or primarykeyfields
                            // placed after it in the XML are never read; they must come first.
                            break;
                        }
                    }
                    break;
                }
            }
            return orderBy;
        }
        #endregion

        /// <summary>
        /// Unlike SetVarFromAttrib, this matches the attribute name ignoring case and returns an
        /// empty string rather than null when nothing matches.
        /// </summary>
        private static string GetAttributeValue(System.Xml.XmlElement element, string attributeName)
        {
            string result = string.Empty;
            if (element.Attributes != null)
                foreach (System.Xml.XmlAttribute attribute in element.Attributes)
                {
                    if (String.Compare(attribute.Name, attributeName, true) == 0)
                    {
                        result = attribute.Value;
                        break;
                    }
                }
            return result;
        }

        #region private static void DoDataFields(string tableName, BusinessLayerClass bc, ArrayList sql, System.Xml.XmlElement element2)
        /// <summary>
        /// Registers every datafield of a table three ways: its name goes into sql for the select
        /// list, UI details go into GuiFieldList and storage details go into FieldList. The field
        /// name is the text of the element's first child node.
        /// </summary>
        private static void DoDataFields(string tableName, BusinessLayerClass bc, ArrayList sql, System.Xml.XmlElement element2)
        {
            foreach (System.Xml.XmlElement datafield in element2.ChildNodes)
            {
                if (string.Compare(datafield.Name, "datafield").Equals(0))
                {
                    sql.Add(datafield.ChildNodes[0].InnerText);

                    //stuff for UI
                    string fieldname = datafield.ChildNodes[0].InnerText;
                    string listsource = null;
                    string listquery = null;
                    bool readonly1 = false;
                    string editmask = null;
                    int increment = 0;
                    // default1 starts as a boxed bool false and becomes the attribute's string
                    // when default is present, so consumers can receive either type.
                    object default1 = false;
                    bool requireDownload = true;

                    // readonly, identity and the other text flags compare exactly with "true" or
                    // "false", so "True" does not count.
                    readonly1 = (datafield.Attributes["readonly"] != null) && (datafield.Attributes["readonly"].Value == "true");
                    if (datafield.Attributes["listquery"] != null)
                    {
                        listquery = datafield.Attributes["listquery"].Value;
                    }
                    if (datafield.Attributes["listsource"] != null)
                    {
                        listsource = datafield.Attributes["listsource"].Value;
                    }
                    if (datafield.Attributes["editmask"] != null)
                    {
                        editmask = datafield.Attributes["editmask"].Value;
                    }
                    if (datafield.Attributes["default"] != null)
                    {
                        default1 = datafield.Attributes["default"].Value;
                    }
                    if (datafield.Attributes["increment"] != null)
                    {
                        // increment, min, max and length go through Convert.ToInt32, which throws
                        // FormatException on non-numeric text and stops the remaining fields from
                        // being registered.
                        increment = Convert.ToInt32(datafield.Attributes["increment"].Value);
                    }
                    if (datafield.Attributes["RequireDownload"] != null)
                    {
                        // The exact-case indexer check gates this, so the case-insensitive lookup
                        // finds the same attribute; any value other than false in any case keeps
                        // requireDownload true.
                        string requireDownloadStr = GetAttributeValue(datafield, "RequireDownload");
                        requireDownload = requireDownloadStr.ToLower() != "false";
                    }

                    bc.StaticData.GuiFieldList.AddField(fieldname, tableName, listsource, listquery, readonly1, editmask, increment, default1, requireDownload);

                    //field stuff
                    bool allowNull = false;
                    // min and max stay -99 when their attributes are absent, and length stays 0.
                    int min = -99;
                    int max = -99;
                    int length = 0;
                    bool identity = false;
                    string displayLabel = null;
                    DbType type;

                    identity = (datafield.Attributes["identity"] != null) && (datafield.Attributes["identity"].Value == "true");
                    allowNull = (datafield.Attributes["null"] != null) && (datafield.Attributes["null"].Value == "false");
                    if (datafield.Attributes["min"] != null)
                    {
                        min = Convert.ToInt32(datafield.Attributes["min"].Value);
                    }
                    if (datafield.Attributes["max"] != null)
                    {
                        max = Convert.ToInt32(datafield.Attributes["max"].Value);
                    }
                    if (datafield.Attributes["length"] != null)
                    {
                        length = Convert.ToInt32(datafield.Attributes["length"].Value);
                    }
                    if (datafield.Attributes["displaylabel"] != null)
                    {
                        displayLabel = datafield.Attributes["displaylabel"].Value;
                    }
                    if (datafield.Attributes["type"] != null)
                    {
                        // Enum.Parse is case-sensitive here and throws ArgumentException for a
                        // name that is not a DbType member, such as "int32"; with no type
                        // attribute the field is treated as DbType.String.
                        type = (DbType)Enum.Parse(typeof(DbType), datafield.Attributes["type"].Value);
                    }
                    else
                    {
                        type = DbType.String;
                    }

                    bc.WriteData.FieldList.AddField(fieldname, tableName, type, allowNull, min, max, length, identity, displayLabel, requireDownload);
                }
            }
        }
        #endregion

        #region private static void DoPrimaryKeyFields(string tableName, BusinessLayerClass bc, System.Xml.XmlElement element2)
        /// <summary>
        /// Adds each primarykeyfield's text and DbType to bc's primary key list under this table;
        /// the type defaults to String and is parsed the same way as data field types.
        /// </summary>
        private static void DoPrimaryKeyFields(string tableName, BusinessLayerClass bc, System.Xml.XmlElement element2)
        {
            foreach (System.Xml.XmlElement primarykey in element2.ChildNodes)
            {
                if (string.Compare(primarykey.Name, "primarykeyfield").Equals(0))
                {
                    DbType type;
                    if (primarykey.Attributes["type"] != null)
                    {
                        type = (DbType)Enum.Parse(typeof(DbType), primarykey.Attributes["type"].Value);
                    }
                    else
                    {
                        type = DbType.String;
                    }
                    bc.WriteData.TablePrimaryKeyList.AddTableKey(tableName, primarykey.ChildNodes[0].InnerText, type);
                }
            }
        }
        #endregion

        #region private static void DoKeyfields(string tableName, TableKeyCollection tableKeyList, System.Xml.XmlElement element2)
        /// <summary>
        /// Adds each keyfield to tableKeyList under the table name; GetSqlString later turns these
        /// entries into its Where clause and, when the counts allow, copies them into the primary
        /// key list.
        /// </summary>
        private static void DoKeyfields(string tableName, TableKeyCollection tableKeyList, System.Xml.XmlElement element2)
        {
            foreach (System.Xml.XmlElement key in element2.ChildNodes)
            {
                if (string.Compare(key.Name, "keyfield").Equals(0))
                {
                    DbType type;
                    if (key.Attributes["type"] != null)
                    {
                        type = (DbType)Enum.Parse(typeof(DbType), key.Attributes["type"].Value);
                    }
                    else
                    {
                        type = DbType.String;
                    }
                    tableKeyList.AddTableKey(tableName, key.ChildNodes[0].InnerText, type);
                }
            }
        }
        #endregion

        /// <summary>
        /// Fills two caller-owned lists from the items of a named list: display text from each
        /// item's first child node and the stored value from its value attribute. Either list may
        /// be null to skip it; when both are given, entries at the same index belong to the same
        /// item.
        /// </summary>
        public void GetList(ArrayList valList, ArrayList dispList, string tablename)
        {
            //Lock this object because we are accessing it from various threads
            lock (doc)
            {
                foreach (System.Xml.XmlElement element in doc.DocumentElement.ChildNodes.OfType<System.Xml.XmlElement>())
                {
                    if (string.Compare(element.Name, "lists", true).Equals(0))
                    {
                        foreach (XmlElement collectionelement in element.ChildNodes)
                        {
                            // An empty tablename matches nothing, leaving the lists unchanged.
                            if ((!string.IsNullOrEmpty(tablename)))
                            {
                                if (string.Compare(collectionelement.Name, tablename, true).Equals(0))
                                {
                                    foreach (XmlElement itemselement in collectionelement.ChildNodes)
                                    {
                                        if (string.Compare(itemselement.Name, "items", true).Equals(0))
                                        {
                                            foreach (XmlElement itemelement in itemselement.ChildNodes)
                                            {
                                                if (string.Compare(itemelement.Name, "item", true).Equals(0))
                                                {
                                                    if (dispList != null)
                                                    {
                                                        dispList.Add(itemelement.ChildNodes[0].InnerText);
                                                    }
                                                    if (valList != null)
                                                    {
                                                        // Each item must carry a value attribute when
                                                        // valList is supplied; without it the indexer
                                                        // returns null and reading Value throws.
                                                        valList.Add(itemelement.Attributes["value"].Value);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // Only the first list with the matching name is read, and only
                                    // within the first lists section.
                                    break;
                                }
                            }
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Plain ARGB byte holder filled from one color element's A, R, G and B attributes in
        /// GetColors.
        /// </summary>
        public struct ColorSettings
        {
            public byte A;
            public byte R;
            public byte G;
            public byte B;
        }

        /// <summary>
        /// Returns the lookups for a report, matched after lower-casing the name, or null when the
        /// configuration has none for it; an unknown name triggers a full reload each time it is
        /// requested.
        /// </summary>
        public SortedDictionary<string, string> GetReportLookups(string reportName)
        {
            reportName = reportName.ToLower();
            if (!reportSqlCollection.ContainsKey(reportName))
            {
                LoadAllReportsSqlData();
            }

            // The Hashtable indexer gives null for a missing key and the as cast passes null
            // through, so callers must check for null.
            return reportSqlCollection[reportName] as SortedDictionary<string, string>;
        }

        /// <summary>
        /// Scans every table element under any reports element; for each it records the table
        /// element's text as the key and, as the SQL, the text of the element whose local name
        /// equals its source attribute. Each entry runs in its own try block, so a bad entry is
        /// only written to debug output.
        /// </summary>
        private void LoadAllReportsSqlData()
        {
            var xmlDoc = XElement.Load(queryFile);

            // Report SQL values are stored in the Sql Queries XML. Here we get a listing of report sql ids. 
            var xmlInfoReportLookups = xmlDoc.Descendants().Where(reportElm => reportElm.NodeType == XmlNodeType.Element && reportElm.Name.LocalName.ToLower() == "reports")
                .Descendants().Where(lookup => lookup.NodeType == XmlNodeType.Element && lookup.Name.LocalName.ToLower() == "table");

            foreach (var xmlInfoReportLookup in xmlInfoReportLookups)
            {
                try
                {
                    // 'Listing of report sql ids'
                    SortedDictionary<string, string> reportInfoCollection = null;

                    // report name and report sql key/value pair (eg ews, EWReports_MotionReports_AM_Locations)
                    string reportName = xmlInfoReportLookup.Parent.Attribute("name").Value.ToLower();
                    // The report name comes from the name attribute of the table element's direct
                    // parent, lower-cased to match GetReportLookups; a missing name or source
                    // attribute throws NullReferenceException, which the catch below absorbs for
                    // that entry only.
                    string reportInfoKeyStr = xmlInfoReportLookup.Attribute("source").Value;

                    // Create collection of report sqls if hasn't been done so
                    if (!reportSqlCollection.ContainsKey(reportName))
                    {
                        reportInfoCollection = new SortedDictionary<string, string>();
                        reportSqlCollection.Add(reportName, reportInfoCollection);
                    }
                    else
                    {
                        reportInfoCollection = reportSqlCollection[reportName] as SortedDictionary<string, string>;
                    }

                    // Pull report sql out of XML and add to collection
                    // 'Load Report SQL information from the Sql Queries XML. Here we get a listing of report sql ids
                    foreach (var xmlInfoReportSqlQuery in xmlDoc.Descendants())
                    {
                        // The SQL element is found by an ordinal, case-sensitive comparison of
                        // local names across the whole document, and the first match in document
                        // order is used.
                        if (xmlInfoReportSqlQuery.Name.LocalName == reportInfoKeyStr)
                        {
                            // On a reload, keys already present make SortedDictionary.Add throw
                            // ArgumentException, which the catch swallows, so the earlier values
                            // are kept.
                            reportInfoCollection.Add(xmlInfoReportLookup.Value, xmlInfoReportSqlQuery.Value);
                            break;
                        }
                    }

                }
                catch (Exception e)
                {
                    System.Diagnostics.Debug.WriteLine(e.Message);
                }
            }
        }

        /// <summary>
        /// Each link-name property parses the file in queryFile1 on every read and returns the text
        /// of the first node on its path; if the node is missing, SelectSingleNode returns null and
        /// reading Value throws NullReferenceException.
        /// </summary>
        public static string ConfigDBLinkName
        {
            get
            {
                System.Xml.XPath.XPathNavigator nav;
                nav = GetNavigator("//dblinks/configdb");
                return nav.Value;
            }
        }

        /// <summary>
        /// Same lookup as ConfigDBLinkName, for the eventdb node.
        /// </summary>
        public static string EventDBLinkName
        {
            get
            {
                System.Xml.XPath.XPathNavigator nav;
                nav = GetNavigator("//dblinks/eventdb");
                return nav.Value;
            }
        }

        /// <summary>
        /// Same lookup as ConfigDBLinkName, for the comdb node.
        /// </summary>
        public static string ComDBLinkName
        {
            get
            {
                System.Xml.XPath.XPathNavigator nav;
                nav = GetNavigator("//dblinks/comdb");
                return nav.Value;
            }
        }
        /// <summary>
        /// Parses the file whose path is passed in nodePath and positions on the first color
        /// element anywhere in it, or returns null when there is none.
        /// </summary>
        private static System.Xml.XPath.XPathNavigator GetNavigatorForReport(string nodePath)
        {
            System.Xml.XPath.XPathDocument document = null;

            document = new System.Xml.XPath.XPathDocument(nodePath);

            System.Xml.XPath.XPathNavigator nav = document.CreateNavigator();
            return nav.SelectSingleNode("//color");
        }
        /// <summary>
        /// Reads up to three color elements in document order and assigns the first to _Green, the
        /// second to _White and the third to _DarkBlue. For &lt;color A="255" R="0" G="128"
        /// B="0"/&gt; as the first element, _Green becomes Color.FromArgb(255, 0, 128, 0).
        /// </summary>
        public void GetColors(string pathName, ref System.Drawing.Color _Green, ref System.Drawing.Color _White, ref System.Drawing.Color _DarkBlue)
        {
            System.Xml.XPath.XPathNavigator nav = GetNavigatorForReport(pathName);
            ColorSettings[] clrSettings = new ColorSettings[3];
            int i = 0;
            do
            {
                // The check at the top stops after three colors, so extra color elements are
                // ignored; with fewer than three, the untouched structs stay all zero and give
                // fully transparent black.
                if (i == 3) break;
                // GetAttribute returns an empty string for a missing attribute, and Convert.ToByte
                // throws FormatException on that and OverflowException for values above 255.
                clrSettings[i].A = Convert.ToByte(nav.GetAttribute("A", nav.NamespaceURI));
                clrSettings[i].R = Convert.ToByte(nav.GetAttribute("R", nav.NamespaceURI));
                clrSettings[i].G = Convert.ToByte(nav.GetAttribute("G", nav.NamespaceURI));
                clrSettings[i].B = Convert.ToByte(nav.GetAttribute("B", nav.NamespaceURI));
                i++;
            } while (nav.MoveToFollowing("color", nav.NamespaceURI));

            _Green = Color.FromArgb(clrSettings[0].A, clrSettings[0].R, clrSettings[0].G, clrSettings[0].B);
            _White = Color.FromArgb(clrSettings[1].A, clrSettings[1].R, clrSettings[1].G, clrSettings[1].B);
            _DarkBlue = Color.FromArgb(clrSettings[2].A, clrSettings[2].R, clrSettings[2].G, clrSettings[2].B);
        }

        /// <summary>
        /// Loads the file at xmlPathName afresh instead of using the instance document and returns
        /// one row per non-Guid datafield of the named table: Name is the displaylabel attribute or
        /// else the element's InnerXml, and Type is the DbType name.
        /// </summary>
        public DataTable BuildFieldColumnDataTable(string tablename, string xmlPathName)
        {
            DataTable dtFieldColumnDataTable = new DataTable();
            DataColumn dct1 = new DataColumn("Name", typeof(string));
            DataColumn dct2 = new DataColumn("Type", typeof(string));
            dtFieldColumnDataTable.Columns.Add(dct1);
            dtFieldColumnDataTable.Columns.Add(dct2);

            DataRow datarow;

            // This local doc hides the field of the same name, so the instance lock is not taken
            // and the cached tree is not used.
            XmlDataDocument doc = new XmlDataDocument();
            doc.XmlResolver = null;
            doc.Load(xmlPathName);
            foreach (System.Xml.XmlElement element in doc.DocumentElement.ChildNodes.OfType<System.Xml.XmlElement>())
            {
                if (string.Compare(element.Name, "tables", true).Equals(0))
                {
                    foreach (System.Xml.XmlElement tblelement in element.ChildNodes)
                    {
                        // Tables match case-sensitively, and unlike DoTables every matching table
                        // and every datafields section contributes rows.
                        if (string.Compare(tblelement.Name, tablename).Equals(0))
                        {
                            foreach (System.Xml.XmlElement subelement in tblelement.ChildNodes)
                            {
                                if (string.Compare(subelement.Name, "datafields").Equals(0))
                                {
                                    foreach (System.Xml.XmlElement datafield in subelement.ChildNodes)
                                    {
                                        if (string.Compare(datafield.Name, "datafield").Equals(0))
                                        {
                                            string fieldname = datafield.ChildNodes[0].InnerText;
                                            bool allowNull = false;
                                            DbType type;
                                            bool identity = false;
                                            datarow = dtFieldColumnDataTable.NewRow();

                                            identity = (datafield.Attributes["identity"] != null) && (datafield.Attributes["identity"].Value == "true");
                                            allowNull = (datafield.Attributes["null"] != null) && (datafield.Attributes["null"].Value == "false");
                                            if (datafield.Attributes["type"] != null)
                                            {
                                                type = (DbType)Enum.Parse(typeof(DbType), datafield.Attributes["type"].Value);
                                                // Guid fields get no Type value and are filtered out
                                                // before the row is added.
                                                if (type.ToString() != DbType.Guid.ToString())
                                                    datarow["Type"] = type.ToString();
                                            }
                                            if (datafield.Attributes["displaylabel"] != null)
                                            {
                                                datarow["Name"] = (datafield.Attributes["displaylabel"].Value);
                                            }
                                            else
                                                datarow["Name"] = null;
                                            // InnerXml includes any markup inside the datafield,
                                            // so a field written with nested elements shows that
                                            // markup as its Name.
                                            if ((datafield.InnerXml) != null)
                                            {
                                                if (datafield.Attributes["displaylabel"] == null)
                                                {
                                                    datarow["Name"] = (datafield.InnerXml).ToString();
                                                }
                                            }
                                            // The raw type attribute is read here, so every
                                            // datafield needs a type attribute; without one this
                                            // line throws NullReferenceException.
                                            if (datafield.Attributes["type"].Value != DbType.Guid.ToString())
                                                dtFieldColumnDataTable.Rows.Add(datarow);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return dtFieldColumnDataTable;
        }

        /// <summary>
        /// Builds the same kind of field list as BuildFieldColumnDataTable with extra DbName, Max,
        /// Min and Length columns, maps DbType names to search categories, sorts by Name and then
        /// packs each row's details into its Type column.
        /// </summary>
        public DataTable BuildFieldColumnDataTableForAdvanceSearch(string tablename, string xmlPathName)
        {
            DataTable dtFieldColumnDataTable = new DataTable();
            DataColumn dct1 = new DataColumn("Name", typeof(string));
            DataColumn dct2 = new DataColumn("Type", typeof(string));
            DataColumn dct3 = new DataColumn("DbName", typeof(string));
            DataColumn dct4 = new DataColumn("Max", typeof(string));
            DataColumn dct5 = new DataColumn("Min", typeof(string));
            DataColumn dct6 = new DataColumn("Length", typeof(string));

            dtFieldColumnDataTable.Columns.Add(dct1);
            dtFieldColumnDataTable.Columns.Add(dct2);
            dtFieldColumnDataTable.Columns.Add(dct3);
            dtFieldColumnDataTable.Columns.Add(dct4);
            dtFieldColumnDataTable.Columns.Add(dct5);
            dtFieldColumnDataTable.Columns.Add(dct6);
            DataRow datarow;

            XmlDataDocument doc = new XmlDataDocument();
            doc.XmlResolver = null;
            doc.Load(xmlPathName);
            foreach (System.Xml.XmlElement element in doc.DocumentElement.ChildNodes.OfType<System.Xml.XmlElement>())
            {
                if (string.Compare(element.Name, "tables", true).Equals(0))
                {
                    foreach (System.Xml.XmlElement tblelement in element.ChildNodes)
                    {
                        if (string.Compare(tblelement.Name, tablename).Equals(0))
                        {
                            foreach (System.Xml.XmlElement subelement in tblelement.ChildNodes)
                            {
                                if (string.Compare(subelement.Name, "datafields").Equals(0))
                                {
                                    foreach (System.Xml.XmlElement datafield in subelement.ChildNodes)
                                    {
                                        if (string.Compare(datafield.Name, "datafield").Equals(0))
                                        {
                                            string fieldname = datafield.ChildNodes[0].InnerText;
                                            bool allowNull = false;
                                            DbType type;
                                            bool identity = false;
                                            datarow = dtFieldColumnDataTable.NewRow();

                                            identity = (datafield.Attributes["identity"] != null) && (datafield.Attributes["identity"].Value == "true");
                                            allowNull = (datafield.Attributes["null"] != null) && (datafield.Attributes["null"].Value == "false");
                                            if (datafield.Attributes["type"] != null)
                                            {
                                                type = (DbType)Enum.Parse(typeof(DbType), datafield.Attributes["type"].Value);
                                                if (type.ToString() != DbType.Guid.ToString())
                                                {
                                                    // Only Boolean, Int32, String and DateTime map to a
                                                    // category; any other non-Guid type leaves Type as
                                                    // DBNull.
                                                    if (datafield.Attributes["type"].Value == "Boolean")
                                                    {
                                                        datarow["Type"] = SearchCategoryType.Boolean.ToString();
                                                    }
                                                    if (datafield.Attributes["type"].Value == "Int32")
                                                    {
                                                        datarow["Type"] = SearchCategoryType.Numeric.ToString();
                                                    }
                                                    if (datafield.Attributes["type"].Value == "String")
                                                    {
                                                        datarow["Type"] = SearchCategoryType.Text.ToString();
                                                    }
                                                    if (datafield.Attributes["type"].Value == "DateTime")
                                                    {
                                                        datarow["Type"] = SearchCategoryType.Date.ToString();

                                                    }
                                                }
                                            }
                                            if (datafield.Attributes["min"] != null)
                                            {
                                                // A missing min or max becomes 0 and a missing
                                                // length "0"; all end up as text because every
                                                // column is typed string.
                                                datarow["Min"] = datafield.Attributes["min"].Value;
                                            }
                                            else
                                                datarow["Min"] = 0;
                                            if (datafield.Attributes["max"] != null)
                                            {
                                                datarow["Max"] = datafield.Attributes["max"].Value;
                                            }
                                            else
                                                datarow["Max"] = 0;
                                            if (datafield.Attributes["length"] != null)
                                            {
                                                datarow["Length"] = datafield.Attributes["length"].Value;
                                            }
                                            else
                                                datarow["Length"] = "0";
                                            if (datafield.Attributes["displaylabel"] != null)
                                            {
                                                datarow["Name"] = (datafield.Attributes["displaylabel"].Value);
                                            }
                                            else
                                                datarow["Name"] = null;
                                            if ((datafield.InnerXml) != null)
                                            {
                                                if (datafield.Attributes["displaylabel"] == null)
                                                {
                                                    datarow["Name"] = (datafield.InnerXml).ToString();
                                                }
                                                // DbName always takes InnerXml, so it keeps the
                                                // column name even when a displaylabel replaces the
                                                // visible Name.
                                                datarow["DbName"] = (datafield.InnerXml).ToString();
                                            }
                                            if (datafield.Attributes["type"].Value != DbType.Guid.ToString())
                                                dtFieldColumnDataTable.Rows.Add(datarow);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            //to sort
            DataTable sortedDataTable = dtFieldColumnDataTable.Clone();
            // Select with an empty filter returns every row ordered by Name ascending; the rows
            // are copied into a clone so the returned table itself is in that order.
            DataRow[] data = dtFieldColumnDataTable.Select("", "Name asc");
            foreach (var dr in data)
            {
                DataRow datarow1 = sortedDataTable.NewRow();
                datarow1["Name"] = dr["Name"];
                datarow1["Type"] = dr["Type"];
                datarow1["DbName"] = dr["DbName"];
                datarow1["Max"] = dr["Max"];
                datarow1["Min"] = dr["Min"];
                datarow1["Length"] = dr["Length"];
                sortedDataTable.Rows.Add(datarow1);
            }

            //to make custom type

            if (sortedDataTable != null)
            {
                if (sortedDataTable.Rows.Count > 0)
                {
                    int i = 1;
                    foreach (DataRow dr in sortedDataTable.Rows)
                    {
                        // Packs the details into Type as index*DbName*Max*Min*Length*#Category,
                        // the index counting from 1 in sorted order. For the second row with
                        // DbName Description, Max 0, Min 0, Length 64 and category Text the value
                        // is "2*Description*0*0*64*#Text"; a DBNull category leaves nothing after
                        // #.
                        dr["Type"] = i + "*" + dr["DbName"] + "*" + dr["Max"] + "*" + dr["Min"] + "*" + dr["Length"] + "*#" + dr["Type"];
                        i = i + 1;
                    }
                }
            }
            return sortedDataTable;
        }

        /// <summary>
        /// The category names, not their numbers, are written into the Type column through
        /// ToString.
        /// </summary>
        public enum SearchCategoryType
        {
            Text = 0,
            Date = 1,
            Numeric = 2,
            Boolean = 3
        }

        /// <summary>
        /// Parses the file named by the static queryFile1 on each call and returns the first node
        /// matching the XPath, or null.
        /// </summary>
        private static System.Xml.XPath.XPathNavigator GetNavigator(string nodePath)
        {
            System.Xml.XPath.XPathDocument document = null;

            document = new System.Xml.XPath.XPathDocument(queryFile1);

            System.Xml.XPath.XPathNavigator nav = document.CreateNavigator();
            return nav.SelectSingleNode(nodePath);
        }

        /// <summary>
        /// Assigned by every constructor call, so all static lookups use the path from the most
        /// recently created reader.
        /// </summary>
        static string queryFile1 = string.Empty;
    }
}
