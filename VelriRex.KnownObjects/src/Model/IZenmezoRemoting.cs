using System.Data;

namespace VelriRex.Zenmezo.Remoting
{
    /// <summary>
    /// The panel status table of a communications server, served over .NET remoting at
    /// tcp://host:(5500 + server number)/ZENMEZORemoting/ZenmezoStat.
    /// </summary>
    public interface IZenmezoRemoting
    {
        DataTable GetAllData();

        /// <summary>
        /// The rows changed since the last call.
        /// </summary>
        DataTable GetChangedData();
    }
}
