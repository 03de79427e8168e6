using System.Windows.Forms;

namespace VelriRex.Personnel
{
    public partial class SplitPersonnelView
    {
        /// <summary>
        /// The editor's own list stays folded away: this view shows the list in its grid beside the
        /// editor.
        /// </summary>
        private void HidePanel1()
        {
            scPersonnel.Panel2.ControlAdded += (sender, e) =>
            {
                PersonnelView view = e.Control as PersonnelView;
                SplitContainer split = view == null ? null : view.CAGrid.Parent?.Parent as SplitContainer;
                if (split != null)
                    split.Panel1Collapsed = true;
            };
        }
    }
}
