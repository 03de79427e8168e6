/*
 * Event data carrying one flag, IsMaximized, which defaults to false.
 */
using System;

namespace VelriRex.Mapping.Module
{
    public class doAlertBrowserFocusEventArgs : EventArgs
    {
        private bool _isMaximized;

        public bool IsMaximized
        {
            get { return _isMaximized; }
            set { _isMaximized = value; }
        }
    }
}
