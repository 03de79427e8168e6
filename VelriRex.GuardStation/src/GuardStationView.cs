using System;
using System.Windows.Forms;
using VelriRex.Languages;
using VelriRex.Plugin.Common;
using VelriRex.Plugin.Interface;

namespace VelriRex.GuardStation
{
    /// <summary>
    /// The guard station screen: the pending alerts above, the live and stored events below. The
    /// grids' View Record and Control commands go to the shell (the record's screen, the manual
    /// control of the device); the pending alert count goes to the shell's counter.
    /// </summary>
    public class GuardStationView : PluginBase, DorteLorPendingAlertPluginEditor
    {
        private readonly GridViewControl alerts = new GridViewControl(true) { Dock = DockStyle.Fill };
        private readonly GridViewControl events = new GridViewControl(false) { Dock = DockStyle.Fill };

        public event EventHandler<PendingAlertCountChangeEventArgs> PendingAlertCountChange;

        public GuardStationView()
        {
            var split = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
            split.Panel1.Controls.Add(alerts);
            split.Panel2.Controls.Add(events);
            Controls.Add(split);
            split.BringToFront();
            NewButtonState = DeleteButtonState = SearchButtonState = MenuItemDisplayState.Hidden;
            SaveButtonState = CancelButtonState = MenuItemDisplayState.Hidden;
            alerts.EventCountChanged += (s, e) =>
            {
                if (PendingAlertCountChange != null)
                    PendingAlertCountChange(this, new PendingAlertCountChangeEventArgs(alerts.CurrentEventCount));
            };
            foreach (GridViewControl grid in new[] { alerts, events })
            {
                GridViewControl g = grid;
                g.ViewRecordClicked += (s, e) => FireViewRecordNeeded(new ViewRecordEventArgs(g.aCatNumber, g.aStatusNumber, g.aCaObjectId.ToString(), g.BadgeNumber, g.Facility, false, g.PanelNo));
                g.ControlMenuClicked += (s, e) => FireManualControlNeeded(new ManualControlEventArgs(g.aCatNumber, g.PanelNo, g.Device));
            }
        }

        public override string SecurityScreenName { get { return "Alerts Grid"; } }

        /// <summary>The grids connect to the message service and read their rows.</summary>
        public override void LoadComplete(string caObjectIdStr, string[] filterAct)
        {
            Text = LanguageLoader.GetText("String_GuardStation");
            alerts.RunWorkerThread();
            events.RunWorkerThread();
        }
    }
}
