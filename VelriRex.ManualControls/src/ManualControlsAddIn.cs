using System;
using System.Windows.Forms;
using VelriRex.Plugin.Common;
using VelriRex.Plugin.Interface;

namespace VelriRex.ManualControls
{
    /// <summary>
    /// Plug-in entry of the manual controls: door, relay and arm/disarm, each a dialog under the
    /// security screen name of its form. The shell asks for a control of one device with the object
    /// key "panel,device" (ManualControlNeeded); any other key opens the dialog on every device.
    /// </summary>
    public class ManualControlsAddIn : CaPlugInBase
    {
        public const string DoorScreen = "Manual Door Control";
        public const string RelayScreen = "Manual Relay Control";
        public const string ArmDisarmScreen = "TELRATIX Arm/Disarm";

        protected override void LoadEditorReferences()
        {
            // No editor class: the dialogs are made and shown by GetEditorForObject below.
            AddEditorReference(DoorScreen, EVENTS_CATEGORY, null, ControlFrameworkType.WinForms, "String_ManualDoorControl", false, false);
            AddEditorReference(RelayScreen, EVENTS_CATEGORY, null, ControlFrameworkType.WinForms, "ManualRelayView_ManualRelayControl", false, false);
            AddEditorReference(ArmDisarmScreen, EVENTS_CATEGORY, null, ControlFrameworkType.WinForms, "String_TelratixArmDisarmControl", false, false);
        }

        /// <summary>
        /// Shows the manual control dialog of the screen key, modal, and returns null: the shell
        /// gets no control to place, as with the manual archive.
        /// </summary>
        public override object GetEditorForObject(string objectTypeKey, string objectKey, ControlDisplayType displayStyle, out ControlFrameworkType frameworkType, out string categoryKey, out string screenTitleKey, int securityLevel)
        {
            base.GetEditorForObject(objectTypeKey, objectKey, displayStyle, out frameworkType, out categoryKey, out screenTitleKey, securityLevel);
            Form view = CreateView(objectTypeKey, objectKey);
            if (view != null)
                view.ShowDialog();
            return null;
        }

        internal static Form CreateView(string screenKey, string objectKey)
        {
            string[] device = (objectKey ?? string.Empty).Split(',');
            int pnl = 0, dev = 0;
            bool single = device.Length == 2 && int.TryParse(device[0], out pnl) && int.TryParse(device[1], out dev);
            switch (screenKey)
            {
                case DoorScreen:
                    ManualDoorControlView door = single ? new ManualDoorControlView(pnl, dev) : new ManualDoorControlView();
                    door.SetupManualControl();
                    return door;
                case RelayScreen:
                    ManualRelayControl relay = single ? new ManualRelayControl(pnl, dev) : new ManualRelayControl();
                    relay.SetupManualControl();
                    return relay;
                case ArmDisarmScreen:
                    return single ? new TELRATIXArmDisarmView(pnl, dev) : new TELRATIXArmDisarmView();
            }
            return null;
        }
    }
}
