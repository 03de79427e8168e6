using System;
using System.Collections.ObjectModel;
using System.Data;

namespace VelriRex.KnownObjects
{
    /// <summary>
    /// One named query or stored procedure parameter. The name is kept as given; direction is
    /// Input unless set.
    /// </summary>
    [Serializable]
    public class QueryParamObj
    {
        public QueryParamObj()
        {
        }

        /// <summary>
        /// The DbType is the one ADO.NET infers from the value.
        /// </summary>
        public QueryParamObj(string pParamName, object pParamValue)
            : this(pParamName, new System.Data.SqlClient.SqlParameter { Value = pParamValue ?? DBNull.Value }.DbType, pParamValue)
        {
        }

        public QueryParamObj(string pParamName, DbType pDBType, object pParamValue)
            : this(pParamName, pDBType, pParamValue, ParameterDirection.Input)
        {
        }

        public QueryParamObj(string pParamName, DbType pDBType, object pParamValue, ParameterDirection pParamDirection)
        {
            ParamName = pParamName;
            DBType = pDBType;
            ParamValue = pParamValue;
            ParamDirection = pParamDirection;
        }

        public string ParamName { get; set; }
        public DbType DBType { get; set; }
        public object ParamValue { get; set; }
        public ParameterDirection ParamDirection { get; set; } = ParameterDirection.Input;
        /// <summary>
        /// Size of an output parameter; 0 when not given.
        /// </summary>
        public int ParamLen { get; set; }
    }

    /// <summary>
    /// Ordered parameter list handed to the business layer. Name lookups ignore case.
    /// </summary>
    [Serializable]
    public class QueryParamList : Collection<QueryParamObj>
    {
        public QueryParamObj AddParam(string pParamName)
        {
            return AddParam(pParamName, DbType.String, null);
        }

        public QueryParamObj AddParam(string pParamName, object pParamValue)
        {
            QueryParamObj obj = new QueryParamObj(pParamName, pParamValue);
            Add(obj);
            return obj;
        }

        public QueryParamObj AddParam(string pParamName, DbType pDBType)
        {
            return AddParam(pParamName, pDBType, null);
        }

        public QueryParamObj AddParam(string pParamName, DbType pDBType, object pParamValue)
        {
            return AddParam(pParamName, pDBType, pParamValue, ParameterDirection.Input);
        }

        public QueryParamObj AddParam(string pParamName, DbType pDBType, object pParamValue, ParameterDirection pParamDirection)
        {
            QueryParamObj obj = new QueryParamObj(pParamName, pDBType, pParamValue, pParamDirection);
            Add(obj);
            return obj;
        }

        public QueryParamObj AddOutputParam(string pParamName, DbType pDBType, int pParamLen)
        {
            QueryParamObj obj = AddParam(pParamName, pDBType, null, ParameterDirection.Output);
            obj.ParamLen = pParamLen;
            return obj;
        }

        /// <summary>
        /// First parameter of that name, ignoring case, or null.
        /// </summary>
        public QueryParamObj Item(string pParamName)
        {
            foreach (QueryParamObj obj in this)
            {
                if (string.Equals(obj.ParamName, pParamName, StringComparison.OrdinalIgnoreCase))
                    return obj;
            }
            return null;
        }

        /// <summary>
        /// Like Item, but a leading '@' on either name is not compared.
        /// </summary>
        public QueryParamObj ItemIgnoreAtSign(string pParamName)
        {
            foreach (QueryParamObj obj in this)
            {
                if (string.Equals(obj.ParamName?.TrimStart('@'), pParamName?.TrimStart('@'), StringComparison.OrdinalIgnoreCase))
                    return obj;
            }
            return null;
        }

        /// <summary>
        /// Parameter at that position, or null when there is none.
        /// </summary>
        public QueryParamObj ParamAt(int pIndex)
        {
            return pIndex >= 0 && pIndex < Count ? this[pIndex] : null;
        }

        /// <summary>
        /// A new list with a copy of each parameter, so changing the copy leaves this list as it was.
        /// </summary>
        public QueryParamList CloneMe()
        {
            QueryParamList list = new QueryParamList();
            foreach (QueryParamObj obj in this)
                list.Add(new QueryParamObj(obj.ParamName, obj.DBType, obj.ParamValue, obj.ParamDirection) { ParamLen = obj.ParamLen });
            return list;
        }
    }
}
