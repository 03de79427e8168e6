using System;
using System.Data;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Plugin.Common;
using VelriRex.Plugin.Interface;

namespace VelriRex.Configuration
{
    /// <summary>
    /// The device-limit preset (DevLimits.ID, the panel's type) that InputView tells apart: the 8-door fire gang, whose
    /// inputs have a fire cutout and only the SDC input numbers. No file gives the preset's number, and none of the panel
    /// types (034's ZenmezoHardware, the panel_types rows) is it, so it takes a number that no panel type has.
    /// </summary>
    internal enum Gang
    {
        Door8Input8OutputsGen2FireGangX = -1
    }

    /// <summary>Members of InputView that its other pieces call and none holds, written from their callers.</summary>
    public partial class InputView : PluginGridTabBase
    {
        /// <summary>A new input on the panel PnlRef, enabled, with the input defaults of InpFName/InpValue.</summary>
        protected override Guid CreateNewDevice()
        {
            string errString = null;
            bc = ClientData.AddNewInput(PnlRef, ref errString, DelayedLookups, 0);
            DataRow row = TakeNewRecord(errString);
            if (row == null)
                return Guid.Empty;
            AddingNew = true;
            row["Enabled"] = true;
            PnlRef = Telratix.Common.MiscUtils.CheckIntNull("PnlRef", row);
            InpNo = Telratix.Common.MiscUtils.CheckIntNull("InpNo", row);
            for (int i = 0; i < InpFName.Length; i++)
                row[InpFName[i]] = InpValue[i];
            // No category yet: the hidden number box that holds the category mask (SaveCategories) binds to it.
            row["Categories"] = 0;
            return (Guid)row["caObjectID"];
        }

        /// <summary>The lookups of the input's combos that come apart from the record (DelayedLookups).</summary>
        private DataTable GetInputJoins
        {
            get { return bc.StaticData.Data.Tables["inputlookupjoin1"]; }
        }

        /// <summary>A new input takes the next free input number of its panel.</summary>
        private void SetInputNumber(int pPnlRef)
        {
            int inpNo = ClientData.GetNextPrimary(bc.WriteData.MainTable, "InpNo", "PnlRef", pPnlRef);
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["InpNo"] = inpNo;
            seInputNumber.Value = inpNo;
        }

        /// <summary>The readers of the panel, for the category counter's reader.</summary>
        private void SetReaderLookup(int pPnlRef)
        {
            dtLookup = GetDeviceLookup("readerlookup", pPnlRef);
        }

        private void LoadCatReaderDropdown()
        {
            object value = cboCategoryReader.Value;
            cboCategoryReader.DataSource = dtLookup;
            cboCategoryReader.ValueMember = "ValueMember";
            cboCategoryReader.DisplayMember = "DisplayMember";
            cboCategoryReader.Value = value;
        }

        /// <summary>True when the input number fits the panel's inputs; otherwise the panel is full.</summary>
        private bool CheckDeviceLimits(int pInpNo)
        {
            DevLimits = ClientData.GetDevLimits(PnlRef, GroupType.Input);
            if (pInpNo > DevLimits.MaxDevice)
            {
                PluginBase.ShowInformationMessage(LanguageLoader.GetText("InputView_PanelFull"), LanguageLoader.GetText("String_Information"));
                return false;
            }
            return true;
        }

        /// <summary>The facility map of the input, in the Maps tab.</summary>
        private void DisplayMap(int pPnlRef, int pInpNo)
        {
            ScreenLayout.DisplayMap(this, tpMaps, (int)DeviceType.Input, pPnlRef, pInpNo);
        }

        /// <summary>
        /// A new input's panel chosen: its limits, the next input number and its readers. The panel goes into the row first (as
        /// DefaultToFirstPanel does): the row's change pushes the record back into the bound editors, which would put the old panel back.
        /// </summary>
        private void cboPanel_ValueChanged(object sender, EventArgs e)
        {
            if (InLoadingData || !AddingNew || bc == null || cboPanel.Value == null)
                return;
            PnlRef = Convert.ToInt32(cboPanel.Value);
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["PnlRef"] = PnlRef;
            DevLimits = ClientData.GetDevLimits(PnlRef, GroupType.Input);
            SetupNewGeneration();
            SetInputNumber(PnlRef);
            SetReaderLookup(PnlRef);
            LoadCatReaderDropdown();
            DisplayCatCounterDescriptions(PnlRef);
        }

        private void cboPanel_SelectionChangeCommitted(object sender, EventArgs e)
        {
        }

        /// <summary>The delay's unit changed: the reset time is checked against it.</summary>
        private void cboMinSec_ValueChanged(object sender, EventArgs e)
        {
            if (!ClosingForm())
                CheckResetTime();
        }

        /// <summary>The reader decides which categories can be counted.</summary>
        private void cboCategoryReader_ValueChanged(object sender, EventArgs e)
        {
            if (!InLoadingData && bc != null)
                SetupCategories();
        }

        /// <summary>The camera list is that of the chosen recorder.</summary>
        private void cboCamera_Click(object sender, EventArgs e)
        {
            if (cboCamera.DataSource == null)
                RefreshCameraList();
        }
    }
}
