/*
 * Serializable in-memory model of table key definitions and table descriptors. TableKeyCollection
 * holds TableKeyObj entries, and each entry owns a KeyCollection of KeyObj name/type pairs.
 * Lookups by name are linear scans that return the first case-sensitive match. The three-argument
 * AddTableKey finds or creates the table entry, then calls KeyCollection.AddKey, which finds or
 * creates the key, so repeating a registration adds no duplicates. TableObj is a separate bag of
 * string settings for a table: a source name, three parameters and one format slot, sharing no
 * state with the key classes.
 */
using System;
using System.Collections.ObjectModel;
using System.Xml.Serialization;
using System.Data;

namespace VelriRex.KnownObjects
{    
    [Serializable()]
    public class TableKeyCollection : System.Collections.ObjectModel.Collection<TableKeyObj>
    {
        /// <summary>
        /// Always appends a new entry, even when a table with this name is already present; Item
        /// keeps returning the earlier one.
        /// </summary>
        public TableKeyObj AddTableKey(string pTableName)
        {
            TableKeyObj oTableKey = new TableKeyObj();
            oTableKey.TableName = pTableName;
            Add(oTableKey);
            return oTableKey;
        }

        public TableKeyObj AddTableKey(string pTableName, string pKeyName, DbType pKeyType)
        {
            TableKeyObj oTableKey = null;
            // Reusing an existing table entry keeps all keys of one table in a single KeyList; for
            // example, adding ("T","A") then ("T","B") yields one TableKeyObj with keys A and B.
            oTableKey = Item(pTableName);

            if (oTableKey == null)
            {
                oTableKey = new TableKeyObj();
                oTableKey.TableName = pTableName;
                Add(oTableKey);
            }

            oTableKey.KeyList.AddKey(pKeyName, pKeyType);
            return oTableKey;
        }

        /// <summary>
        /// Returns the first table whose name equals pTableName exactly, comparing
        /// case-sensitively; returns null when none matches or the collection is empty.
        /// </summary>
        public TableKeyObj Item(string pTableName)
        {
            foreach (TableKeyObj oTableKey in this)
            {
                if (oTableKey.TableName.Equals(pTableName))
                    return oTableKey;
            }
            return null;
        }

    }

    [Serializable()]
    public class TableKeyObj
    {
        private string tableName;
        public string TableName
        {
            get { return tableName; }
            set { tableName = value; }
        }

        /// <summary>
        /// Initialized inline so every new table entry starts with an empty, non-null key list that
        /// AddKey can use at once.
        /// </summary>
        private KeyCollection keyList = new KeyCollection();
        public KeyCollection KeyList
        {
            get { return keyList; }
            set { keyList = value; }
        }
    }

    [Serializable()]
    public class KeyCollection : System.Collections.ObjectModel.Collection<KeyObj>
    {
        /// <summary>
        /// Appends without checking for an existing key of the same name; the new key keeps the
        /// default DbType.String type.
        /// </summary>
        public KeyObj AddKey(string pKeyName)
        {
            KeyObj oKeyObj = new KeyObj();
            oKeyObj.KeyName = pKeyName;
            Add(oKeyObj);
            return oKeyObj;
        }

        public KeyObj AddKey(string pKeyName, DbType pKeyType)
        {
            KeyObj oKeyObj = null;
            // When the key already exists, its type stays as first registered: AddKey("Id",
            // DbType.Int32) followed by AddKey("Id", DbType.Guid) returns the same KeyObj with
            // KeyType still Int32.
            oKeyObj = Item(pKeyName);

            if (oKeyObj == null)
            {
                oKeyObj = new KeyObj();
                oKeyObj.KeyName = pKeyName;
                oKeyObj.KeyType = pKeyType;
                Add(oKeyObj);
            }

            return oKeyObj;
        }

        /// <summary>
        /// Case-sensitive linear search returning the first key with this name, or null.
        /// </summary>
        public KeyObj Item(string pKeyName)
        {
            foreach (KeyObj oKeyObj in this)
            {
                if (oKeyObj.KeyName.Equals(pKeyName))
                    return oKeyObj;
            }
            return null;
        }

    }

    [Serializable()]
    public class KeyObj
    {
        private string keyName;
        public string KeyName
        {
            get { return keyName; }
            set { keyName = value; }
        }

        /// <summary>
        /// A key whose type is never given is treated as a string.
        /// </summary>
        private DbType keyType = DbType.String;
        public DbType KeyType
        {
            get { return keyType; }
            set { keyType = value; }
        }
    }

    /// <summary>
    /// Plain settable descriptor; every string member starts null, and the parameterless
    /// constructor leaves even TableName unset.
    /// </summary>
    [Serializable()]
    public class TableObj
    {
        private string tableName;
        public string TableName
        {
            get { return tableName; }
            set { tableName = value; }
        }

        private string sourceTableName;
        public string SourceTableName
        {
            get { return sourceTableName; }
            set { sourceTableName = value; }
        }

        private string param1Name;
        public string Param1Name
        {
            get { return param1Name; }
            set { param1Name = value; }
        }

        private string param1Value;
        public string Param1Value
        {
            get { return param1Value; }
            set { param1Value = value; }
        }

        private string param1Table;
        public string Param1Table
        {
            get { return param1Table; }
            set { param1Table = value; }
        }

        private string param2Name;
        public string Param2Name
        {
            get { return param2Name; }
            set { param2Name = value; }
        }

        private string param2Value;
        public string Param2Value
        {
            get { return param2Value; }
            set { param2Value = value; }
        }

        private string param2Table;
        public string Param2Table
        {
            get { return param2Table; }
            set { param2Table = value; }
        }

        private string param3Name;
        public string Param3Name
        {
            get { return param3Name; }
            set { param3Name = value; }
        }

        private string param3Value;
        public string Param3Value
        {
            get { return param3Value; }
            set { param3Value = value; }
        }

        private string param3Table;
        public string Param3Table
        {
            get { return param3Table; }
            set { param3Table = value; }
        }

        private string format1Value;
        public string Format1Value
        {
            get { return format1Value; }
            set { format1Value = value; }
        }

        private string format1Table;
        public string Format1Table
        {
            get { return format1Table; }
            set { format1Table = value; }
        }

        private bool noDelay = false;
        public bool NoDelay
        {
            get { return noDelay; }
            set { noDelay = value; }
        }

        public TableObj()
        {
            
        }

        public TableObj(string tableName)
        {
            TableName = tableName;
        }
    }
}
