using System;
using System.Collections.ObjectModel;
using System.Data;

namespace VelriRex.KnownObjects
{
    /// <summary>
    /// Write rules of one data field, as read from the datafield element of the query file.
    /// </summary>
    [Serializable]
    public class FieldObj
    {
        public string FieldName { get; set; }
        public string TableName { get; set; }
        public DbType DBType { get; set; }
        public bool NotNull { get; set; }
        /// <summary>
        /// -99 when the file gives no min or max.
        /// </summary>
        public int Min { get; set; }
        public int Max { get; set; }
        public int Len { get; set; }
        public bool Identity { get; set; }
        public string DisplayLabel { get; set; }
        public bool RequireDownload { get; set; }
    }

    [Serializable]
    public class FieldCollection : System.Collections.Generic.List<FieldObj>
    {
        public FieldObj AddField(string pFieldName, string pTableName, DbType pDBType, bool pNotNull, int pMin, int pMax, int pLen, bool pIdentity, string pDisplayLabel, bool pRequireDownload)
        {
            FieldObj field = new FieldObj();
            field.FieldName = pFieldName;
            field.TableName = pTableName;
            field.DBType = pDBType;
            field.NotNull = pNotNull;
            field.Min = pMin;
            field.Max = pMax;
            field.Len = pLen;
            field.Identity = pIdentity;
            field.DisplayLabel = pDisplayLabel;
            field.RequireDownload = pRequireDownload;
            Add(field);
            return field;
        }

        /// <summary>
        /// First field of that name in that table, or null. Names match ignoring case, as the data set's tables and columns do
        /// (the screens ask for "panelType", "DwnloadPrior", "readerpriority").
        /// </summary>
        public FieldObj Item(string pFieldName, string pTableName)
        {
            foreach (FieldObj field in this)
            {
                if (string.Equals(field.FieldName, pFieldName, StringComparison.OrdinalIgnoreCase) && string.Equals(field.TableName, pTableName, StringComparison.OrdinalIgnoreCase))
                    return field;
            }
            return null;
        }
    }

    /// <summary>
    /// Display rules of one data field: its lookup list (the StaticData table named LookUp), the
    /// list query, read-only flag, edit mask, spin increment and default value.
    /// </summary>
    [Serializable]
    public class GuiFieldObj
    {
        public string FieldName { get; set; }
        public string TableName { get; set; }
        public string LookUp { get; set; }
        public string LookUpQuery { get; set; }
        public bool ReadOnly { get; set; }
        public string EditMask { get; set; }
        public int Increment { get; set; }
        public object DefaultVal { get; set; }
        public bool RequireDownload { get; set; }
    }

    [Serializable]
    public class GuiFieldCollection : Collection<GuiFieldObj>
    {
        public GuiFieldObj AddField(string pFieldName, string pTableName, string pLookUp, string pLookUpQuery, bool pReadOnly, string pEditMask, int pIncrement, object pDefaultVal, bool pRequireDownload)
        {
            GuiFieldObj field = new GuiFieldObj();
            field.FieldName = pFieldName;
            field.TableName = pTableName;
            field.LookUp = pLookUp;
            field.LookUpQuery = pLookUpQuery;
            field.ReadOnly = pReadOnly;
            field.EditMask = pEditMask;
            field.Increment = pIncrement;
            field.DefaultVal = pDefaultVal;
            field.RequireDownload = pRequireDownload;
            Add(field);
            return field;
        }

        public GuiFieldObj Item(string pFieldName, string pTableName)
        {
            foreach (GuiFieldObj field in this)
            {
                if (string.Equals(field.FieldName, pFieldName, StringComparison.OrdinalIgnoreCase) && string.Equals(field.TableName, pTableName, StringComparison.OrdinalIgnoreCase))
                    return field;
            }
            return null;
        }

        [System.Runtime.CompilerServices.IndexerName("Field")]
        public GuiFieldObj this[string pFieldName, string pTableName]
        {
            get { return Item(pFieldName, pTableName); }
        }
    }

    /// <summary>
    /// The tables of one screen section, with the parameters that load each of them.
    /// </summary>
    [Serializable]
    public class TableCollection : Collection<TableObj>
    {
        public TableObj AddTable(string pTableName, string pSourceTableName, string pParam1Name, string pParam1Value, string pParam1Table,
            string pParam2Name, string pParam2Value, string pParam2Table, string pParam3Name, string pParam3Value, string pParam3Table,
            string pFormat1Table, string pFormat1Value, bool pNoDelay)
        {
            TableObj table = new TableObj(pTableName);
            table.SourceTableName = pSourceTableName;
            table.Param1Name = pParam1Name;
            table.Param1Value = pParam1Value;
            table.Param1Table = pParam1Table;
            table.Param2Name = pParam2Name;
            table.Param2Value = pParam2Value;
            table.Param2Table = pParam2Table;
            table.Param3Name = pParam3Name;
            table.Param3Value = pParam3Value;
            table.Param3Table = pParam3Table;
            table.Format1Table = pFormat1Table;
            table.Format1Value = pFormat1Value;
            table.NoDelay = pNoDelay;
            Add(table);
            return table;
        }

        public TableObj Item(string pTableName)
        {
            foreach (TableObj table in this)
            {
                if (string.Equals(table.TableName, pTableName, StringComparison.OrdinalIgnoreCase))
                    return table;
            }
            return null;
        }
    }
}
