/*
 * Remembers a control and the collection it should go back into, so that it can be re-added later.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CSSFriendly
{
    public class ControlRestorationInfo
    {
        private Control _ctrl;
        private ControlCollection _coll;

        public Control Control
        {
            get { return _ctrl; }
        }

        public ControlCollection Collection
        {
            get { return _coll; }
        }

        public bool IsValid
        {
            get { return Control != null && Collection != null; }
        }

        public ControlRestorationInfo(Control ctrl, ControlCollection coll)
        {
            _ctrl = ctrl;
            _coll = coll;
        }

        public void Restore()
        {
            // Restore does nothing unless both the control and the collection are non-null.
            if (IsValid)
                _coll.Add(_ctrl);
        }
    }
}
