/*
 * Sends manual commands to doors, relays, links and Telratix areas through ClientData and reports
 * the outcome to the operator in modal message boxes. The door, relay and link commands each have
 * a short overload that forwards with showDialog set to true. Each also has a full overload that
 * issues the command. If ClientData returns a non-empty error string, the full overload shows a
 * localized failure box and stops. Otherwise it shows a confirmation box, but only when showDialog
 * is true. Arm and disarm works differently: it hands the error string back to the caller and
 * shows nothing.
 */
using System.Windows.Forms;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;

namespace VelriRex.Mapping.Facade
{
    public class ManualControlFacade
    {

        /// <summary>
        /// Telratix arm/disarm.
        /// </summary>
        /// <param name="pPnlNo">Panel number.</param>
        /// <param name="pAreaNo">Sub area number.</param>
        /// <param name="pArm">Arm or Disarm.</param>
        public string TelratixArmDisarm(int pPnlNo, int pAreaNo, bool pArm, string name)
        {
            return ClientData.TelratixArmDisarm(pPnlNo, pAreaNo, pArm, name);
        }

        /// <summary>
        /// Forwards with showDialog true, so callers of this overload always see either the failure
        /// box or the confirmation box.
        /// </summary>
        public void PerformDoorCommand(int pPnlNo, int pRdrNo, int pManualDoorControlCommand, int pEnergizeTime,
            ManualDoorControlType pManualDoorControlType,
            ManualReaderControlType pManualReaderControlType, string name)
        {
            PerformDoorCommand(pPnlNo, pRdrNo, pManualDoorControlCommand, pEnergizeTime, pManualDoorControlType, pManualReaderControlType, name, true);
        
        }
       
        public void PerformDoorCommand(int pPnlNo, int pRdrNo, int pManualDoorControlCommand, int pEnergizeTime,
            ManualDoorControlType pManualDoorControlType,
            ManualReaderControlType pManualReaderControlType, string name, bool showDialog)
        {
            // A null or empty return means success. Any other text counts as failure, but that
            // text is never shown, because the box uses fixed localized strings.
            string errString = ClientData.ManualDoorControl(pPnlNo, pRdrNo, pManualDoorControlCommand, pEnergizeTime, pManualDoorControlType, pManualReaderControlType, name);
            if (!string.IsNullOrEmpty(errString))
            {
                MessageBox.Show(LanguageLoader.GetText("Mapping_ManualControlFail"), LanguageLoader.GetText("String_ManualControl"),
                MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Passing false skips only the confirmation, which suits issuing several commands in a
            // row; failures are still reported.
            if (showDialog)
            {
                MessageBox.Show(LanguageLoader.GetText("ManualDoorView_ManualDoor"), LanguageLoader.GetText("String_ManualDoorControl"),
                 MessageBoxButtons.OK, MessageBoxIcon.Information);
            }


        }

        /// <summary>
        /// Same shape as the door overloads: forwards with showDialog true.
        /// </summary>
        public void PerformRelayCommand(int panelNo, int RelayNo, ManualRelayControlType relayAction, int energizeTime, string name)
        {
            PerformRelayCommand(panelNo, RelayNo, relayAction, energizeTime, name, true);
        }

        public void PerformRelayCommand(int panelNo, int relayNo , ManualRelayControlType relayAction, int energizeTime, string name, bool showDialog)
        {
            // relayNo, relayAction and energizeTime reach ClientData exactly as given; this method
            // checks no ranges.
            string errString = ClientData.ManualRelayControl(panelNo, relayNo, relayAction, energizeTime, name);
            if (!string.IsNullOrEmpty(errString))
            {
                MessageBox.Show(LanguageLoader.GetText("Mapping_ManualControlFail"), LanguageLoader.GetText("String_ManualControl"),
                MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (showDialog)
            {
                MessageBox.Show(LanguageLoader.GetText("ManualRelayView_ManualRelay"), LanguageLoader.GetText("ManualRelayView_ManualRelayControl"),
                MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }

        public void PerformLinkCommand(int panelNo, int linkNo, ManualLinkControlType linkAction, string name)
        {
            PerformLinkCommand(panelNo, linkNo, linkAction, name, true);
        }

        public void PerformLinkCommand(int panelNo, int linkNo, ManualLinkControlType linkAction, string name, bool showDialog)
        {
            string errString = ClientData.ManualLinkControl(panelNo, linkNo, linkAction, name);
            if (!string.IsNullOrEmpty(errString))
            {
                MessageBox.Show(LanguageLoader.GetText("Mapping_ManualControlFail"), LanguageLoader.GetText("String_ManualControl"),
                MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (showDialog)
            {
                MessageBox.Show(LanguageLoader.GetText("ManualLinkView_ManualLink"), LanguageLoader.GetText("ManualLinkView_ManualLinkControl"),
                MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }

}
