/*
 * Holds the data carriers passed to the business layer and decides whether an edit must be
 * downloaded. BusinessLayerDataClass holds a DataSet along with table, key and field metadata.
 * GetChanges picks the changed table, takes its pending changes and runs the private
 * HasDownloadablePropertiesChanged on each row. That check records per-row results in a
 * CallBackRequiredMetadata and sets the instance's NeedDownLoad, ChangedTableForDownLoad and
 * ChangedColumnForDownLoad fields. The public overload checks a single given row in a similar way,
 * and FieldList entries marked RequireDownload decide which columns count. OverrideKeyValues and
 * BusinessLayerStaticClass are plain serializable holders.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Security.Cryptography;
namespace VelriRex.KnownObjects
{
   /// <summary>
   /// Serializable carrier for one business-layer operation: a DataSet plus the table names, key
   /// names, field list and flags that describe it, all exposed as mutable properties with no
   /// validation.
   /// </summary>
   [Serializable]
   [System.CLSCompliant(true)]
    public class BusinessLayerDataClass:IDisposable 
    {
        public BusinessLayerDataClass()
        {
            Data = new DataSet();
            // The DataSet's Locale is the current thread culture at construction time, and this
            // locale governs its string comparisons.
            Data.Locale =System.Globalization.CultureInfo.CurrentCulture;
        }

        private List<int> lstAG=new List<int>();
        private FieldCollection fieldList=new FieldCollection();
        private ArrayList tableArray = new ArrayList();
        private Hashtable paramHash=new Hashtable();
        private Hashtable autoAddLookupHash=new Hashtable();
        private Hashtable fieldListHash = new Hashtable();
        private DataSet data;
        private bool zenmezoCallBack;
        private bool sendToAllPanels;
        private string panelKeyName;
        private string zenmeZoNoColumnName;
        private string mainTable;
        private string childTable;
        private string childDeleteProcName;
        /// <summary>
        /// Operation stays -1 until a caller assigns it.
        /// </summary>
        private int operation=-1;
        private string key1Name;
        private string key2Name;
        private string key3Name;
        private string key4Name;
        private string key5Name;
        private string key1Table;
        private string key2Table;
        private string key3Table;
        private string key4Table;
        private string key5Table;
        private List<OverrideKeyValues> overrideKeyValuesList = new List<OverrideKeyValues>();
        private string subTable;
        private string panelKeyTable;
        private string zenmeZoNoTable;
        private ArrayList primaryKeyArray = new ArrayList();
        private ArrayList masterTableArray = new ArrayList();
        /// <summary>
        /// GetChanges takes the primary key definition of the changed table from this list,
        /// matching on TableName.
        /// </summary>
        private TableKeyCollection tablePrimaryKeyList = new TableKeyCollection();
        private bool callBack;
        /// <summary>
        /// These three public fields hold the download outcome written by both
        /// HasDownloadablePropertiesChanged overloads. They start at false and "None" and are only
        /// ever set to true or overwritten by this class, never reset, so results from earlier
        /// calls on the same instance persist.
        /// </summary>
        public bool NeedDownLoad=false;
        public string ChangedTableForDownLoad = "None";
        public string ChangedColumnForDownLoad = "None";
        private CommunicationMetadata metadata = null;
        public CommunicationMetadata Metadata
        {
            get
            {
                return metadata;
            }
            set
            {
                metadata = value;
            }
        }

        public List<int> AGList
        {
            get
            {
                return lstAG;
            }
            set
            {
                lstAG = value;
            }
        }
        public FieldCollection FieldList
        {
            get
            {
                return fieldList;
            }
            set
            {
                fieldList=value;
            }
        }
        
        public ArrayList TableArray
        {
            get
            {
                return tableArray;
            }
            set
            {
                tableArray=value;
            }
        }
        public Hashtable ParamHash
        {
            get
            {
                return paramHash;
            }
            set
            {
                paramHash = value;
            }
        }

        public Hashtable AutoAddLookupHash
        {
            get
            {
                return autoAddLookupHash;
            }
            set
            {
                autoAddLookupHash = value;
            }
        }
        public Hashtable FieldListHash
        {
            get
            {
                return fieldListHash;
            }
            set
            {
                fieldListHash = value;
            }
        }
        public DataSet Data
        {
            get { return data; }
            set { data = value; }
        }
        public bool ZenmezoCallBack
        {
            get { return zenmezoCallBack; }
            set { zenmezoCallBack = value; }
        }
        public bool SendToAllPanels
        {
            get { return sendToAllPanels; }
            set { sendToAllPanels = value; }
        }
        public string PanelKeyName
        {
            get { return panelKeyName; }
            set { panelKeyName = value; }
        }
        public string ZENMEZONoColumnName
        {
            get { return zenmeZoNoColumnName; }
            set { zenmeZoNoColumnName = value; }
        }

        public string MainTable
        {
            get { return mainTable; }
            set { mainTable = value; }
        }

        public string ChildTable
        {
            get { return childTable; }
            set { childTable = value; }
        }

        public string ChildDeleteProcName
        {
            get { return childDeleteProcName; }
            set { childDeleteProcName = value; }
        }

        public int Operation
        {
            get { return operation; }
            set { operation = value; }
        }

        public string Key1Name
        {
            get { return key1Name; }
            set { key1Name = value; }
        }

        public string Key2Name
        {
            get { return key2Name; }
            set { key2Name = value; }
        }

        public string Key3Name
        {
            get { return key3Name; }
            set { key3Name = value; }
        }

        public string Key4Name
        {
            get { return key4Name; }
            set { key4Name = value; }
        }

        public string Key5Name
        {
            get { return key5Name; }
            set { key5Name = value; }
        }

        public string Key1Table
        {
            get { return key1Table; }
            set { key1Table = value; }
        }

        public string Key2Table
        {
            get { return key2Table; }
            set { key2Table = value; }
        }

        public string Key3Table
        {
            get { return key3Table; }
            set { key3Table = value; }
        }

        public string Key4Table
        {
            get { return key4Table; }
            set { key4Table = value; }
        }

        public string Key5Table
        {
            get { return key5Table; }
            set { key5Table = value; }
        }

        public List<OverrideKeyValues> OverrideKeyValuesList
        {
            get { return overrideKeyValuesList; }
            set { overrideKeyValuesList = value; }
        }

        public string SubTable
        {
            get { return subTable; }
            set { subTable = value; }
        }

        public string PanelKeyTable
        {
            get { return panelKeyTable; }
            set { panelKeyTable = value; }
        }

        public string ZENMEZONoTable
        {
            get { return zenmeZoNoTable; }
            set { zenmeZoNoTable = value; }
        }

        public ArrayList PrimaryKeyArray
        {
            get { return primaryKeyArray; }
            set { primaryKeyArray = value; }
        }

        public ArrayList MasterTableArray
        {
            get { return masterTableArray; }
            set { masterTableArray = value; }
        }

        public TableKeyCollection TablePrimaryKeyList
        {
            get { return tablePrimaryKeyList; }
            set { tablePrimaryKeyList = value; }
        }

        public bool CallBack
        {
            get { return callBack; }
            set { callBack = value; }
        }

        #region IDisposable Members

        private bool disposed;

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// The first call suppresses finalization, and the disposed flag is set on every call.
        /// Nothing the instance holds, the DataSet included, is disposed here.
        /// </summary>
        private void Dispose(bool Managed)
        {
            if (!disposed)
            {
                if (Managed)
                {
                    GC.SuppressFinalize(this);
                }
            }

            disposed = true;
        }

        #endregion

        #region DownLoad Related
        /// <summary>
        /// Reports whether modifiedRow needs a download. An added or deleted row always does, and
        /// its RowState name (for example "Added") is recorded as the changed column with tableName
        /// as the table. Otherwise, if FieldList has entries and Data holds a table named
        /// tableName, each RequireDownload field has its Original and Current values compared as
        /// the strings CheckNull returns. The first difference records that field's name and the
        /// field's own TableName, then stops. The table lookup only gates the scan, because values
        /// are read straight from modifiedRow, which needs both row versions.
        /// </summary>
        public bool HasDownloadablePropertiesChanged(string tableName, DataRow modifiedRow)
        {
            bool result = false;
            if (modifiedRow.RowState == DataRowState.Added || modifiedRow.RowState == DataRowState.Deleted)
            {
                NeedDownLoad = result = true;
                ChangedColumnForDownLoad = modifiedRow.RowState.ToString();
                ChangedTableForDownLoad = tableName;
                return true;
            }
            if (FieldList != null && FieldList.Count > 0)
            {
                DataTable dataTable = GetDataTable(tableName);
                if (dataTable != null)
                {
                    foreach (FieldObj fieldObj in FieldList)
                    {
                        string columnName = fieldObj.FieldName;
                        if (!fieldObj.RequireDownload) { continue; }
                        string originalValue = Telratix.Common.MiscUtils.CheckNull(columnName, modifiedRow, DataRowVersion.Original);
                        string currentValue = Telratix.Common.MiscUtils.CheckNull(columnName, modifiedRow, DataRowVersion.Current);
                        if (originalValue != currentValue)
                        {
                            NeedDownLoad = result = true;
                            ChangedColumnForDownLoad = columnName;
                            ChangedTableForDownLoad = fieldObj.TableName;
                            break;
                        }
                    }
                }
            }
            // A row with no difference in any download field returns false and leaves the outcome
            // fields as they were.
            return result;
        }

        /// <summary>
        /// Builds the callback metadata for the pending edit. The changed table is MainTable when
        /// Key1Table is empty or equals it, otherwise Key1Table: MainTable "A" with Key1Table "B"
        /// gives IsMainTable false and ChangedTable "B". Its key definition is the first
        /// TablePrimaryKeyList entry with that TableName, or null if there is none. Pending changes
        /// come from DataTable.GetChanges, which returns null when nothing changed, and each row of
        /// that copy is checked by the private overload.
        /// </summary>
        public CallBackRequiredMetadata GetChanges()
        {
            bool isMainTable = (string.IsNullOrEmpty(Key1Table) || MainTable == Key1Table);
            CallBackRequiredMetadata metadata = new CallBackRequiredMetadata();
            metadata.IsMainTable = isMainTable;
            metadata.ChangedTable = isMainTable ? MainTable : Key1Table; //If Key1Table has changes, MainTable has been by passed and needs to be reached
           
            foreach (TableKeyObj tk in TablePrimaryKeyList)
            {
                if (tk.TableName == metadata.ChangedTable)
                {
                    metadata.ChangedTablePrimaryKeys = tk;
                    break;
                }
            }
            // Data must contain ChangedTable, because the Tables indexer gives null for a missing
            // name and the GetChanges call would then throw.
            metadata.ChanagedData = this.Data.Tables[metadata.ChangedTable].GetChanges();
            // More than one changed row, whether added, deleted or modified, marks a multirow
            // update.
            if (metadata.ChanagedData!=null && metadata.ChanagedData.Rows.Count > 1) metadata.IsMultirowUpdate = true;
            // With no pending changes the table reverts to MainTable. The private check then
            // returns false at once because ChanagedData is null, so CallbackRequiredByRow stays
            // empty.
            if (metadata.ChanagedData == null)
            {
                metadata.ChangedTable = MainTable;
                HasDownloadablePropertiesChanged(metadata, 0);
            }
            else
            {
                for (int i = 0; i <metadata.ChanagedData.Rows.Count; i++)
                {
                    HasDownloadablePropertiesChanged(metadata, i);
                }
            }

            return metadata;
        }

        /// <summary>
        /// Decides whether the row at rowIndex of metadata.ChanagedData needs a callback, in three
        /// stages that stop at the first hit. First, the row itself is added or deleted; second, a
        /// download field of the changed table differs between the row's Original and Current
        /// versions; third, any other table in the DataSet has pending changes. A hit sets the
        /// outcome fields and adds rowIndex to CallbackRequiredByRow. Each path breaks right after
        /// that Add, so a call adds at most one entry, as Dictionary.Add throws on a repeated key.
        /// </summary>
        private bool HasDownloadablePropertiesChanged(CallBackRequiredMetadata metadata, int rowIndex)
        {
            bool result = false;
            if (metadata != null && metadata.ChanagedData!=null)
            {
                DataRow rowChanged = metadata.ChanagedData.Rows[rowIndex];
                if (rowChanged.RowState == DataRowState.Added || rowChanged.RowState == DataRowState.Deleted)
                {
                    NeedDownLoad = result = true;
                    // Unlike the public overload, the recorded column gets a "Row " prefix, for
                    // example "Row Deleted".
                    ChangedColumnForDownLoad = "Row " + rowChanged.RowState.ToString();
                    ChangedTableForDownLoad = metadata.ChangedTable;
                    metadata.CallbackRequiredByRow.Add(rowIndex,true);
                    
                }
                else
                {
                    DataTable dataTable = this.Data.Tables[metadata.ChangedTable];
                    if (dataTable != null)
                    {
                        foreach (FieldObj fieldObj in FieldList)
                        {
                            if (!fieldObj.RequireDownload) { continue; }
                            string columnName = fieldObj.FieldName;
                            // Only fields that are columns of the changed table are compared, so
                            // FieldList entries belonging to other tables are skipped at this
                            // stage.
                            if (dataTable.Columns.Contains(columnName))
                            {
                                string originalValue = Telratix.Common.MiscUtils.CheckNull(columnName, rowChanged, DataRowVersion.Original);
                                string currentValue = Telratix.Common.MiscUtils.CheckNull(columnName, rowChanged, DataRowVersion.Current);
                                if (originalValue != currentValue)
                                {
                                    NeedDownLoad = result = true;
                                    ChangedColumnForDownLoad = columnName;
                                    ChangedTableForDownLoad = fieldObj.TableName;
                                    metadata.CallbackRequiredByRow.Add(rowIndex, true);
                                    break;
                                }
                            }
                        }
                        
                    }

                    // Reached only when the changed row itself shows no download change; pending
                    // edits in other tables can still make this row need the callback.
                    if (!result)
                    {
                        foreach(DataTable otherTables in this.Data.Tables)
                        {
                            if(otherTables.TableName == metadata.ChangedTable) continue;

                            DataTable changedRowTable = otherTables.GetChanges();
                            if (changedRowTable != null && changedRowTable.Rows.Count > 0)
                            {
                                
                                foreach (DataRow aRowChanged in changedRowTable.Rows)
                                {
                                    // Any added or deleted row in another table marks the current
                                    // row, as does any modified row with a differing download
                                    // field, even when that row has no key relation to it.
                                    if (aRowChanged.RowState == DataRowState.Added || aRowChanged.RowState == DataRowState.Deleted)
                                    {
                                        NeedDownLoad = result = true;
                                        ChangedColumnForDownLoad = "Row " + aRowChanged.RowState.ToString();
                                        ChangedTableForDownLoad = otherTables.TableName;
                                        metadata.CallbackRequiredByRow.Add(rowIndex, true);
                                        break;
                                    }
                                    else if (aRowChanged.RowState == DataRowState.Modified)
                                    {
                                        foreach (FieldObj fieldObj in FieldList)
                                        {
                                            if (!fieldObj.RequireDownload) { continue; } 
                                            string columnName = fieldObj.FieldName;
                                            string originalValue = Telratix.Common.MiscUtils.CheckNull(columnName, aRowChanged, DataRowVersion.Original);
                                            string currentValue = Telratix.Common.MiscUtils.CheckNull(columnName, aRowChanged, DataRowVersion.Current);
                                            if (originalValue != currentValue)
                                            {
                                                NeedDownLoad = result = true;
                                                ChangedColumnForDownLoad = "Row " + aRowChanged.RowState.ToString();
                                                ChangedTableForDownLoad = otherTables.TableName;
                                                metadata.CallbackRequiredByRow.Add(rowIndex, true);
                                                break;
                                            }
                                        }
                                    }
                                    if(result == true) break;
                                }
                                // These breaks carry a hit out of the row loop and then out of the
                                // table loop, so no later table is examined.
                                if(result == true) break;
                                
                                // When no row in the other table triggered a hit, that table's
                                // changed rows sharing the changed row's primary key values are
                                // checked. The filter joins one KeyName=value term with AND for
                                // each key that is a column of this table, and non-numeric key
                                // types are quoted with inner single quotes doubled. For keys
                                // PanelNo (Int32) = 3 and Name (String) = O'Neil, the filter
                                // becomes "  PanelNo=3  AND Name='O''Neil' ".
                                string filterExpression = string.Empty;
                                if (metadata != null && metadata.ChangedTablePrimaryKeys != null)
                                {
                                    foreach (KeyObj keyObj in metadata.ChangedTablePrimaryKeys.KeyList)
                                    {
                                        if (changedRowTable.Columns.Contains(keyObj.KeyName))
                                        {
                                            bool quotationMarkRequired = IsQuotationMarkRequired(keyObj.KeyType);
                                            filterExpression +=
                                                string.Format(" {0} {1}={2}{3}{2} ",
                                                              string.IsNullOrEmpty(filterExpression) ? string.Empty : "AND",
                                                              keyObj.KeyName,
                                                              quotationMarkRequired ? "'" : string.Empty,
                                                              quotationMarkRequired ? Convert.ToString(rowChanged[keyObj.KeyName]).Replace("'", "''") : rowChanged[keyObj.KeyName]);

                                        }
                                    }
                                }
                                // An empty filter, which happens when there is no key definition
                                // or none of its keys is a column here, makes Select return every
                                // changed row of this table.
                                DataRow[] changedCorrespondingRows = changedRowTable.Select(filterExpression);
                                if (changedCorrespondingRows != null && changedCorrespondingRows.Length > 0)
                                {
                                    foreach (DataRow aChangedRow in changedCorrespondingRows)
                                    {
                                        foreach (FieldObj fieldObj in FieldList)
                                        {
                                            if (!fieldObj.RequireDownload) { continue; } 
                                            string columnName = fieldObj.FieldName;
                                            if (otherTables.Columns.Contains(columnName))
                                            {
                                                string originalValue = Telratix.Common.MiscUtils.CheckNull(columnName, aChangedRow, DataRowVersion.Original);
                                                string currentValue = Telratix.Common.MiscUtils.CheckNull(columnName, aChangedRow, DataRowVersion.Current);
                                                if (originalValue != currentValue)
                                                {
                                                    NeedDownLoad = result = true;
                                                    ChangedColumnForDownLoad = columnName;
                                                    ChangedTableForDownLoad = fieldObj.TableName;
                                                    metadata.CallbackRequiredByRow.Add(rowIndex, true);
                                                    break;
                                                }
                                            }
                                        }
                                        if (result == true) break;
                            }
                        }
                                // These breaks leave the row loop and then the table loop on the
                                // first hit.
                                if(result) break;
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Decides whether a key value must be quoted in a DataTable filter. The integer and
        /// floating-point DbType values are written bare, and every other type, including String,
        /// Guid, DateTime and Boolean, is quoted.
        /// </summary>
        private bool IsQuotationMarkRequired(DbType columnType)
        {
            bool result = false;
            //please check http://msdn.microsoft.com/en-us/library/system.data.sqlclient.sqlparametercollection.add.aspx for datatype list
            switch (columnType)
            {
                case DbType.Byte:
                case DbType.Decimal:
                case DbType.Double:
                case DbType.Int16:
                case DbType.Int32:
                case DbType.Int64:
                case DbType.SByte:
                case DbType.Single:
                case DbType.UInt16:
                case DbType.UInt32:
                case DbType.UInt64:
                    result = false;
                    break;
                default:
                    result = true;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Finds a table by exact, case-sensitive name with a linear scan. Returns null when Data
        /// is null, has no tables or has no table of that name, unlike the Tables indexer, which
        /// can fall back to a case-insensitive match.
        /// </summary>
        private DataTable GetDataTable(string tableName)
        {
            DataTable dataTable = null;
            if (Data != null && Data.Tables.Count > 0)
            {
                foreach (DataTable dt in Data.Tables)
                {
                    if (dt.TableName != tableName) continue;
                    dataTable = dt;
                    break;
                }
            }
            return dataTable;
        }
        #endregion
    }

    /// <summary>
    /// Result of GetChanges: the table chosen as changed, its primary key definition, whether it is
    /// the main table, and its pending changes. CallbackRequiredByRow is keyed by row index in
    /// ChanagedData and gets an entry set to true for each row that needs a callback; a row with no
    /// entry needs none.
    /// </summary>
    public class CallBackRequiredMetadata
    {
        public string ChangedTable = null;
        public TableKeyObj ChangedTablePrimaryKeys = null;
        public bool IsMainTable = false;
        public bool IsMultirowUpdate = false;
        public DataTable ChanagedData = null;
        public Dictionary<int, bool> CallbackRequiredByRow = new Dictionary<int, bool>();
    }

    /// <summary>
    /// Serializable set of key values in which every key starts at -1 and only Key4 is a long;
    /// Operation starts at 0.
    /// </summary>
    [Serializable]
    public class OverrideKeyValues
    {
        private int operation;
        public int Operation
        {
            get { return operation; }
            set { operation = value; }
        }

        private int key1 = -1;
        public int Key1
        {
            set { key1 = value; }
            get { return key1; }
        }
        private int key2 = -1;
        public int Key2
        {
            set { key2 = value; }
            get { return key2; }
        }
        private int key3 = -1;
        public int Key3
        {
            set { key3 = value; }
            get { return key3; }
        }
        private long key4 = -1;
        public long Key4
        {
            set { key4 = value; }
            get { return key4; }
        }
        private int key5 = -1;
        public int Key5
        {
            set { key5 = value; }
            get { return key5; }
        }
    }
    /// <summary>
    /// Serializable holder for GUI field definitions, two filter hashtables, a delete procedure
    /// name and a DataSet whose locale is the current culture, set up like BusinessLayerDataClass.
    /// </summary>
    [Serializable]
    public class BusinessLayerStaticClass
    {
        public BusinessLayerStaticClass()
        {
            Data = new DataSet();
            Data.Locale = System.Globalization.CultureInfo.CurrentCulture;
        }

        private GuiFieldCollection guiFieldList = new GuiFieldCollection();
        private Hashtable filter1NameHash = new Hashtable();
        private Hashtable filter1ValueHash = new Hashtable();
        private string deleteProcName;
        private DataSet data;

        public GuiFieldCollection GuiFieldList
        {
            get { return guiFieldList; }
            set { guiFieldList = value; }
        }
        public Hashtable Filter1NameHash
        {
            get { return filter1NameHash; }
            set { filter1NameHash = value; }
        }
        public Hashtable Filter1ValueHash
        {
            get { return filter1ValueHash; }
            set { filter1ValueHash = value; }

        }
        public string DeleteProcName
        {
            get { return deleteProcName; }
            set { deleteProcName = value; }
        }
        public DataSet Data
        {
            get { return data; }
            set { data = value; }
        }
    }
}
