using System.Windows.Forms;

namespace VelriRex.GuardStation
{
    /// <summary>
    /// The type of the grid's map window (mapViewer): no code here opens one; acknowledging an alert
    /// closes one opened for that alert (isAlertMap).
    /// </summary>
    public class MapViewer : Form
    {
        public bool isAlertMap;
    }
}
