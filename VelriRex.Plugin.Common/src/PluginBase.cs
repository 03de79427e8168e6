using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using VelriRex.KnownObjects;
using VelriRex.Plugin.Interface;

namespace VelriRex.Plugin.Common
{
    /// <summary>
    /// Base of the add-in screens: the side of DorteLorPluginEditor that the shell talks to. The
    /// toolbar states raise PropertyChanged so the shell re-reads them; the Fire methods raise the
    /// requests that the shell answers with its own windows; toolbar clicks come back through
    /// HandleButtonClick.
    /// </summary>
    public partial class PluginBase : UserControl, DorteLorPluginEditor
    {
        private MenuItemDisplayState _newButtonState = MenuItemDisplayState.Enabled;
        private MenuItemDisplayState _deleteButtonState = MenuItemDisplayState.Enabled;
        private MenuItemDisplayState _saveButtonState = MenuItemDisplayState.Disabled;
        private MenuItemDisplayState _cancelButtonState = MenuItemDisplayState.Disabled;
        private MenuItemDisplayState _searchButtonState = MenuItemDisplayState.Enabled;
        private MenuItemDisplayState _closeButtonState = MenuItemDisplayState.Enabled;
        private MenuItemDisplayState _exportGridToExcelButtonState = MenuItemDisplayState.Hidden;
        private MenuItemDisplayState _printGridButtonState = MenuItemDisplayState.Hidden;
        private readonly Dictionary<string, string> _editorButtonsText = new Dictionary<string, string>();

        /// <summary>Sub-privilege restriction of the operator's partitions; above zero it narrows the toolbar.</summary>
        public int Restriction { get; set; }

        public static void ShowInformationMessage(string text, string caption)
        {
            MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void ShowMessage(string text)
        {
            MessageBox.Show(text, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        #region DorteLorPluginEditor

        public event PropertyChangedEventHandler PropertyChanged;
        public event EventHandler<SearchEventArgs> SearchNeeded;
        public event EventHandler<ItemsChangedEventArgs> ItemsChanged;
        public event EventHandler ScreenChanged;
        public event EventHandler<ShowEventsEventArgs> ShowEventsNeeded;
        public event EventHandler<ShowAGUsageEventArgs> ShowAGUsageNeeded;
        public event EventHandler<ShowUGAccessGroupListAgrs> ShowUGAccessGroupList;
        public event EventHandler<ShowScheduleUsageEventArgs> ShowScheduleUsageNeeded;
        public event EventHandler<ShowUsageEventArgs> ShowUsageNeeded;
        public event EventHandler<ShowTimeScheduleEventArgs> ShowTimeScheduleNeeded;
        public event EventHandler<ManualControlEventArgs> ManualControlNeeded;
        public event EventHandler<ViewRecordEventArgs> ViewRecordNeeded;

        public virtual string SecurityScreenName { get { return null; } }
        public int SecurityLevel { get; set; }
        public EventArgs caEventArgs { get; set; }
        public Dictionary<string, string> EditorButtonsText { get { return _editorButtonsText; } }
        public virtual CustomButtonInfo[] CustomButtons { get { return null; } }

        public MenuItemDisplayState NewButtonState { get { return _newButtonState; } set { SetState(ref _newButtonState, value, "NewButtonState"); } }
        public MenuItemDisplayState DeleteButtonState { get { return _deleteButtonState; } set { SetState(ref _deleteButtonState, value, "DeleteButtonState"); } }
        public MenuItemDisplayState SaveButtonState { get { return _saveButtonState; } set { SetState(ref _saveButtonState, value, "SaveButtonState"); } }
        public MenuItemDisplayState CancelButtonState { get { return _cancelButtonState; } set { SetState(ref _cancelButtonState, value, "CancelButtonState"); } }
        public MenuItemDisplayState SearchButtonState { get { return _searchButtonState; } set { SetState(ref _searchButtonState, value, "SearchButtonState"); } }
        public MenuItemDisplayState CloseButtonState { get { return _closeButtonState; } set { SetState(ref _closeButtonState, value, "CloseButtonState"); } }
        public MenuItemDisplayState ExportGridToExcelButtonState { get { return _exportGridToExcelButtonState; } set { SetState(ref _exportGridToExcelButtonState, value, "ExportGridToExcelButtonState"); } }
        public MenuItemDisplayState PrintGridButtonState { get { return _printGridButtonState; } set { SetState(ref _printGridButtonState, value, "PrintGridButtonState"); } }

        public virtual void LoadUserSettings() { }
        public virtual void SaveUserSettings() { }
        public virtual void DoExportGridToExcel() { }
        public virtual void DoPrintGrid() { }
        public virtual void PopUpButtonSelectionChanged(string buttonKey, object tool) { }
        public virtual void PopUpButtonDropDown(string buttonKey, object popupTool) { }
        public virtual void ComboBoxItemSelectionChanged(string buttonKey, object value) { }
        public virtual void ProcessScreenChanged() { }
        public virtual bool isCanLogOff() { return true; }
        public virtual bool CanLogOff() { return true; }
        public virtual void DisposeResource() { }

        #endregion

        #region requests to the shell

        public void FireShowUGAccessGroupList(ShowUGAccessGroupListAgrs e) { if (ShowUGAccessGroupList != null) ShowUGAccessGroupList(this, e); }
        public void FireShowEventsNeeded(ShowEventsEventArgs e) { if (ShowEventsNeeded != null) ShowEventsNeeded(this, e); }
        public void FireShowAGUsageNeeded(ShowAGUsageEventArgs e) { if (ShowAGUsageNeeded != null) ShowAGUsageNeeded(this, e); }
        public void FireViewRecordNeeded(ViewRecordEventArgs e) { if (ViewRecordNeeded != null) ViewRecordNeeded(this, e); }
        public void FireManualControlNeeded(ManualControlEventArgs e) { if (ManualControlNeeded != null) ManualControlNeeded(this, e); }
        public void FireShowTimeScheduleNeeded(int tzId) { if (ShowTimeScheduleNeeded != null) ShowTimeScheduleNeeded(this, new ShowTimeScheduleEventArgs(tzId)); }

        public void FireShowUsageNeeded(string showEventType, long badge, int facility, int pnlNo, int deviceNo)
        {
            if (ShowUsageNeeded != null)
                ShowUsageNeeded(this, new ShowUsageEventArgs(showEventType, badge, facility, pnlNo, deviceNo));
        }

        #endregion

        private void SetState(ref MenuItemDisplayState field, MenuItemDisplayState value, string name)
        {
            if (field == value)
                return;
            field = value;
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
    }
}
