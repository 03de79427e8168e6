using System.Windows.Forms;

namespace VelriRex.GuardStation
{
    /// <summary>The window of a facility map; one opened for an alert (isAlertMap) closes when the alert is acknowledged.</summary>
    public class MapViewer : Form
    {
        public bool isAlertMap;
    }
}
