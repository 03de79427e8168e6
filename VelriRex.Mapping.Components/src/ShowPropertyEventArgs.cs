/*
 * Event data holding one flag, ShowPropertyGrid, which reads false until the raiser sets it.
 */
using System;

namespace VelriRex.Mapping.Components
{
    public class ShowPropertyEventArgs : EventArgs
    {
        private bool _bShowPropertyGrid;
        public bool ShowPropertyGrid
        {
            get { return _bShowPropertyGrid; }
            set { _bShowPropertyGrid = value; }
        }
    }
}
