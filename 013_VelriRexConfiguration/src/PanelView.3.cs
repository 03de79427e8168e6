using VelriRex.BL.ClientDataHandler;
using VelriRex.DVR.Base;
using VelriRex.FacilityMaps.Common;
using VelriRex.KnownObjects;
using VelriRex.Plugin.Common;
using CardAccess.Utilities.LormerioAPI;
using CardAccessSettings;
using CardAccessSettings.Settings;
using CardAccessSettings.Settings.Enums;
using CardAccessSettings.Settings.SettingsLink;
using CardAccessSettings.Settings.SettingsLink.SettingsTransportLayer;
using DigitalOutputs;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;
using MIPFirmwareRecoveryUtility;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml.Serialization;
using User.Common.Languages;
using CA = VelriRex.Plugin.Common.CommonAPI;
using CM = VelriRex.Plugin.Common.CommonUtilities.MessagingAPI;
using PS = User.Common.Utilities.Core.PasswordSecurity.PasswordStrength;

namespace VelriRex.Configuration
{
    public partial class PanelView : PluginGridTabBase
    {
    }
}
