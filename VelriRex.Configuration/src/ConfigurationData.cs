/*
 * Answers whether at least one workstation is set up for software elevator control, by counting
 * WorkStationSettings rows whose SoftwareElevCtrl is 1.
 */
using System.Data;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win;
using VelriRex.Languages;
using Infragistics.Win.Misc;
using System.Windows.Forms;

namespace VelriRex.Configuration
{
  public class ConfigurationData
  {
    public ConfigurationData()
    {
    }

    public static bool HasConfiguredSoftwareElevCtrl()
    {
      bool hasConfiguredSoftwareElevCtrl = false;

      const string query = "SELECT COUNT(*) AS CNT FROM WorkStationSettings where SoftwareElevCtrl = 1";
      DataSet ds = VelriRex.BL.ClientDataHandler.ClientData.SqlQuery(query);

      // When the query returns no usable data, the answer stays false. Otherwise a count of 0
      // gives false, and 1 or more gives true.
      if (Telratix.Common.MiscUtils.GotData(ds))
      {
        hasConfiguredSoftwareElevCtrl = Telratix.Common.MiscUtils.CheckIntNull("CNT", ds.Tables[0].Rows[0]) > 0;
      }

      return hasConfiguredSoftwareElevCtrl;
    }
  }
}
