using VelriRex.DVR.Base;
using VelriRex.Languages;
using System.Windows.Forms;

namespace VelriRex.DVR.VideoInsightRestful
{
    public partial class caVideoInsightControlRestful : BaseUserControl, IVideoInterface
    {

    }
}
