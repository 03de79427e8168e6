using System.Windows.Forms;
using System.CodeDom.Compiler;
using VelriRex.Plugin.Common;
using VelriRex.Languages;
using VelriRex.KnownObjects;
using VelriRex.BL.ClientDataHandler;
using Infragistics.Win.UltraWinGrid;

namespace VelriRex.Scripting
{
    public partial class ScriptEditorView : PluginGridTabBase
    {
    }
}
