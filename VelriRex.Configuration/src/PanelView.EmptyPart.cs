using VelriRex.BL.ClientDataHandler;
using VelriRex.DVR.Base;
using VelriRex.KnownObjects;
using VelriRex.Plugin.Common;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace VelriRex.Configuration
{
    public partial class PanelView : PluginGridTabBase
    {
    }
}
