/*
 * Marks every DateTime column in each table of a DataSet as timezone-unspecified, changing the
 * columns in place.
 */
using System.Data;

namespace VelriRex.BL.ServerDataHandler
{
    public static class ExtensionMethods
    {
		  public static void RemoveTimezoneForDataSet(this System.Data.DataSet ds)
		  {
			 foreach (System.Data.DataTable table in ds.Tables)
			 {
				foreach (System.Data.DataColumn column in table.Columns)
				{
				   if (column.DataType == typeof(System.DateTime))
				   {
					  // With Unspecified, serialized values carry no UTC offset, so they are not
					  // shifted between time zones.
					  column.DateTimeMode = DataSetDateTime.Unspecified;
				   }
				}
			 }
		  }
    }
}
