using System;
using System.Collections.Generic;
using System.ComponentModel;
using VelriRex.KnownObjects;

namespace VelriRex.Plugin.Interface
{
    /// <summary>
    /// A plug-in screen shown by the shell. The shell sets the toolbar from the button states and
    /// custom buttons, hands toolbar clicks back, and listens to the editor's requests for other
    /// screens (usage, events, records). PropertyChanged makes the shell read the states again.
    /// </summary>
    public interface DorteLorPluginEditor : INotifyPropertyChanged
    {
        string SecurityScreenName { get; }
        int SecurityLevel { get; set; }
        EventArgs caEventArgs { get; set; }
        Dictionary<string, string> EditorButtonsText { get; }
        CustomButtonInfo[] CustomButtons { get; }

        MenuItemDisplayState NewButtonState { get; }
        MenuItemDisplayState DeleteButtonState { get; }
        MenuItemDisplayState SaveButtonState { get; }
        MenuItemDisplayState CancelButtonState { get; }
        MenuItemDisplayState SearchButtonState { get; }
        MenuItemDisplayState CloseButtonState { get; }
        MenuItemDisplayState ExportGridToExcelButtonState { get; }
        MenuItemDisplayState PrintGridButtonState { get; }

        void LoadComplete(string caObjectIdStr, string[] filterAct);
        void LoadUserSettings();
        void SaveUserSettings();
        void AddNew();
        void DoDeleteItem();
        void DoRefresh();
        void DoExportGridToExcel();
        void DoPrintGrid();
        void HandleButtonClick(string buttonKey);
        void PopUpButtonSelectionChanged(string buttonKey, object tool);
        void PopUpButtonDropDown(string buttonKey, object popupTool);
        void ComboBoxItemSelectionChanged(string buttonKey, object value);
        void ProcessScreenChanged();
        void ProcessItemsChanged(ItemsChangedEventArgs e);
        void MessagingDataEvent(object sender, VelriRex.Messaging.DataEventArgs e);
        bool isCanLogOff();
        bool CanLogOff();
        bool CanCloseTab();
        void DisposeResource();
        void FireShowUGAccessGroupList(ShowUGAccessGroupListAgrs e);

        event EventHandler<SearchEventArgs> SearchNeeded;
        event EventHandler<ItemsChangedEventArgs> ItemsChanged;
        event EventHandler ScreenChanged;
        event EventHandler<ShowEventsEventArgs> ShowEventsNeeded;
        event EventHandler<ShowAGUsageEventArgs> ShowAGUsageNeeded;
        event EventHandler<ShowUGAccessGroupListAgrs> ShowUGAccessGroupList;
        event EventHandler<ShowScheduleUsageEventArgs> ShowScheduleUsageNeeded;
        event EventHandler<ShowUsageEventArgs> ShowUsageNeeded;
        event EventHandler<ShowTimeScheduleEventArgs> ShowTimeScheduleNeeded;
        event EventHandler<ManualControlEventArgs> ManualControlNeeded;
        event EventHandler<ViewRecordEventArgs> ViewRecordNeeded;
    }

    /// <summary>
    /// An editor that also reports the count of pending alerts, shown by the shell.
    /// </summary>
    public interface DorteLorPendingAlertPluginEditor : DorteLorPluginEditor
    {
        event EventHandler<PendingAlertCountChangeEventArgs> PendingAlertCountChange;
    }

    /// <summary>
    /// A toolbar button that an editor adds to the shell's toolbar. A change of its state or
    /// caption key is raised through PropertyChanged and applied to the tool at once.
    /// </summary>
    public class CustomButtonInfo : INotifyPropertyChanged
    {
        private string _captionKey;
        private MenuItemDisplayState _buttonState = MenuItemDisplayState.Enabled;

        public event PropertyChangedEventHandler PropertyChanged;

        public string ButtonKey { get; set; }
        public string SmallImageKey { get; set; }
        public string LargeImageKey { get; set; }

        public string CaptionKey
        {
            get { return _captionKey; }
            set { _captionKey = value; OnPropertyChanged("CaptionKey"); }
        }

        public MenuItemDisplayState ButtonState
        {
            get { return _buttonState; }
            set { _buttonState = value; OnPropertyChanged("ButtonState"); }
        }

        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
    }

    /// <summary>A custom button shown as a drop-down list; ItemNo is the selected item.</summary>
    public class CustomComboButtonInfo : CustomButtonInfo
    {
        public Dictionary<object, string> ComboBoxItems = new Dictionary<object, string>();
        public int ItemNo { get; set; }
    }

    /// <summary>A custom button that opens a menu of further buttons.</summary>
    public class CustomPopupButtonInfo : CustomButtonInfo
    {
        public List<CustomButtonInfo> PopupButtons = new List<CustomButtonInfo>();
    }
}
