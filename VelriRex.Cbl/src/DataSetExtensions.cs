using System.Data;
using VelriRex.BL.ClientDataHandler;

namespace VelriRex.Cbl
{
    internal static class DataSetExtensions
    {
        /// <summary>
        /// The result set, or null when it has no rows (ClientData.ValidDataSet).
        /// </summary>
        public static DataSet ValidDataSet(this DataSet ds)
        {
            return ClientData.ValidDataSet(ds);
        }
    }
}
