using System.Data;
using Telratix.Common;
using VelriRex.BL.ClientDataHandler;

/// <summary>Settings of the installation that the web pages read from the database.</summary>
public static class UtilityData
{
    /// <summary>True when a workstation runs the software elevator controller (SoftwareElevCtrl = 1).</summary>
    public static bool HasConfiguredSoftwareElevCtrl()
    {
        DataSet ds = ClientData.SqlQuery("SELECT COUNT(*) AS CNT FROM WorkStationSettings where SoftwareElevCtrl = 1");
        return MiscUtils.GotData(ds) && MiscUtils.CheckIntNull("CNT", ds.Tables[0].Rows[0]) > 0;
    }
}
