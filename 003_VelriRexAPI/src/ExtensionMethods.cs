using System;
using System.Data;
using System.IO.Ports;

namespace VelriRex.API
{
    public static class ExtensionMethods
    {
        /// <summary>
        /// Only DateTime columns change; other types, and a data set with no tables, pass through
        /// untouched.
        /// </summary>
        public static void RemoveTimezoneForDataSet(this DataSet ds)
        {
            foreach (DataTable dataTable in ds.Tables)
            {
                foreach (DataColumn dataColumn in dataTable.Columns)
                {
                    if (dataColumn.DataType == typeof(DateTime))
                    {
                        // Unspecified keeps stored values as written, so serializing never shifts
                        // them by the server's time zone offset.
                        dataColumn.DateTimeMode = DataSetDateTime.Unspecified;
                    }
                }
            }
        }
    }
}
