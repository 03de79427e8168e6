using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;

using Telratix.Common;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Mapping.Facade;

namespace VelriRex.Mapping.Module
{
    /// <summary>
    /// What the manual control windows of the map share: the device's name at the top, a group of
    /// choices, Execute and Cancel at the bottom, and OnClosed for the map view that opened them.
    /// </summary>
    public abstract class ManualControlWindow : Window, IManualControl
    {
        protected readonly StackPanel body = new StackPanel { Margin = new Thickness(10) };
        private EventHandler closed;

        protected ManualControlWindow(string title, string description)
        {
            Title = title;
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            MinWidth = 280;
            body.Children.Add(new TextBlock { Text = description, FontWeight = FontWeights.Bold, Margin = new Thickness(0, 0, 0, 8) });
            Content = body;
            Closed += (s, e) => { if (closed != null) closed(this, EventArgs.Empty); };
        }

        public object ParentCtrl { get; set; }

        event EventHandler IManualControl.OnClosed
        {
            add { closed += value; }
            remove { closed -= value; }
        }

        protected RadioButton AddOption(Panel panel, string text, string group, bool isChecked)
        {
            RadioButton option = new RadioButton { Content = text, GroupName = group, IsChecked = isChecked, Margin = new Thickness(2) };
            panel.Children.Add(option);
            return option;
        }

        protected GroupBox AddGroup(string header, out StackPanel panel)
        {
            panel = new StackPanel();
            GroupBox group = new GroupBox { Header = header, Content = panel, Margin = new Thickness(0, 4, 0, 4) };
            body.Children.Add(group);
            return group;
        }

        /// <summary>
        /// An energize (strike) time in seconds; 0 keeps the panel's own time.
        /// </summary>
        protected TextBox AddEnergizeTime(string label)
        {
            StackPanel row = new StackPanel { Orientation = Orientation.Horizontal, Margin = new Thickness(0, 4, 0, 4) };
            TextBox seconds = new TextBox { Text = "0", Width = 50 };
            row.Children.Add(new TextBlock { Text = label + " ", VerticalAlignment = VerticalAlignment.Center });
            row.Children.Add(seconds);
            row.Children.Add(new TextBlock { Text = " " + LanguageLoader.GetText("String_Seconds"), VerticalAlignment = VerticalAlignment.Center });
            body.Children.Add(row);
            return seconds;
        }

        protected static int Seconds(TextBox box)
        {
            int seconds;
            return int.TryParse(box.Text, out seconds) && seconds > 0 ? seconds : 0;
        }

        protected void AddButtons()
        {
            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(0, 8, 0, 0) };
            Button execute = new Button { Content = LanguageLoader.GetText("String_Execute"), MinWidth = 75, IsDefault = true, Margin = new Thickness(0, 0, 5, 0) };
            Button cancel = new Button { Content = LanguageLoader.GetText("String_Toolbar_Cancel"), MinWidth = 75, IsCancel = true };
            execute.Click += (s, e) =>
            {
                if (Execute())
                    Close();
            };
            buttons.Children.Add(execute);
            buttons.Children.Add(cancel);
            body.Children.Add(buttons);
        }

        /// <summary>
        /// Sends the chosen command; false keeps the window open.
        /// </summary>
        protected abstract bool Execute();
    }

    /// <summary>
    /// Locks or unlocks one door and enables or disables its reader. The command sent is the door
    /// action (lock 3, unlock 6, unlock and hold 9) plus the reader action (enable 1, disable 2),
    /// with bit 0x80 when an unlock has its own strike time.
    /// </summary>
    public class FrmManualDoorControl : ManualControlWindow
    {
        private readonly int panelID, readerNo;
        private readonly string description;
        private readonly RadioButton rbLock, rbUnlock, rbUnlockHold, rbEnable, rbDisable;
        private readonly TextBox strikeTime;

        public FrmManualDoorControl(int panelID, int readerNo, string description)
            : base(LanguageLoader.GetText("String_ManualDoorControl"), description)
        {
            this.panelID = panelID;
            this.readerNo = readerNo;
            this.description = description;
            StackPanel door, reader;
            AddGroup(LanguageLoader.GetText("ManualDoorView_DoorAction"), out door);
            AddOption(door, LanguageLoader.GetText("String_None"), "door", true);
            rbLock = AddOption(door, LanguageLoader.GetText("String_Lock"), "door", false);
            rbUnlock = AddOption(door, LanguageLoader.GetText("String_Unlock"), "door", false);
            rbUnlockHold = AddOption(door, LanguageLoader.GetText("ManualDoorView_UnlockHold"), "door", false);
            strikeTime = AddEnergizeTime(LanguageLoader.GetText("ManualDoorView_DoorStrikeTimeOverride"));
            AddGroup(LanguageLoader.GetText("ManualDoorView_ReaderAction"), out reader);
            AddOption(reader, LanguageLoader.GetText("String_None"), "reader", true);
            rbEnable = AddOption(reader, LanguageLoader.GetText("String_Enable"), "reader", false);
            rbDisable = AddOption(reader, LanguageLoader.GetText("String_Disable"), "reader", false);
            AddButtons();
        }

        protected override bool Execute()
        {
            int command = 0;
            ManualDoorControlType doorType = ManualDoorControlType.None;
            if (rbLock.IsChecked == true) { command = 3; doorType = ManualDoorControlType.Lock; }
            if (rbUnlock.IsChecked == true) { command = 6; doorType = ManualDoorControlType.Unlock; }
            if (rbUnlockHold.IsChecked == true) { command = 9; doorType = ManualDoorControlType.UnlockHold; }
            ManualReaderControlType readerType = ManualReaderControlType.None;
            if (rbEnable.IsChecked == true) { command += 1; readerType = ManualReaderControlType.Enable; }
            if (rbDisable.IsChecked == true) { command += 2; readerType = ManualReaderControlType.Disable; }
            if (command == 0)
                return false;
            int strike = Seconds(strikeTime);
            if (rbUnlock.IsChecked == true && strike > 0)
                command |= 0x80;
            new ManualControlFacade().PerformDoorCommand(panelID, readerNo, command, strike, doorType, readerType, description);
            return true;
        }
    }

    /// <summary>
    /// Pulses, holds or releases one relay; a pulse with its own time overrides the energize time.
    /// </summary>
    public class frmManualRelayControl : ManualControlWindow
    {
        private readonly int panelID, relayNo, panelType;
        private readonly string description;
        private readonly RadioButton rbMomentary, rbHold;
        private readonly TextBox energizeTime;

        public frmManualRelayControl(int panelID, int relayNo, string description, int panelType)
            : base(LanguageLoader.GetText("ManualRelayView_ManualRelayControl"), description)
        {
            this.panelID = panelID;
            this.relayNo = relayNo;
            this.description = description;
            this.panelType = panelType;
            StackPanel relay;
            AddGroup(LanguageLoader.GetText("ManualRelayView_RelayAction"), out relay);
            rbMomentary = AddOption(relay, LanguageLoader.GetText("ManualRelayView_MomentaryON"), "relay", true);
            rbHold = AddOption(relay, LanguageLoader.GetText("ManualRelayView_HoldEnergized"), "relay", false);
            AddOption(relay, LanguageLoader.GetText("ManualRelayView_DeEnergize"), "relay", false);
            energizeTime = AddEnergizeTime(LanguageLoader.GetText("ManualRelayView_RelayEnergizeTimeOverride"));
            AddButtons();
        }

        protected override bool Execute()
        {
            int seconds = Seconds(energizeTime);
            ManualRelayControlType action = rbMomentary.IsChecked == true
                ? (seconds > 0 ? ManualRelayControlType.EnergizeTimeOverride : ManualRelayControlType.MomentaryOn)
                : rbHold.IsChecked == true ? ManualRelayControlType.HoldEnergized : ManualRelayControlType.Deenergized;
            new ManualControlFacade().PerformRelayCommand(panelID, relayNo, action, seconds, description);
            return true;
        }
    }

    /// <summary>
    /// Activates, deactivates or sets back to normal one link.
    /// </summary>
    public class frmManualLinkControl : ManualControlWindow
    {
        private readonly int panelID, linkNo;
        private readonly string description;
        private readonly RadioButton rbActivate, rbDeactivate;

        public frmManualLinkControl(int panelID, int linkNo, string description)
            : base(LanguageLoader.GetText("ManualLinkView_ManualLinkControl"), description)
        {
            this.panelID = panelID;
            this.linkNo = linkNo;
            this.description = description;
            StackPanel link;
            AddGroup(LanguageLoader.GetText("ManualLinkView_LinkControl"), out link);
            rbActivate = AddOption(link, LanguageLoader.GetText("String_Activate"), "link", true);
            rbDeactivate = AddOption(link, LanguageLoader.GetText("String_Deactivate"), "link", false);
            AddOption(link, LanguageLoader.GetText("ManualLinkView_SetToNormal"), "link", false);
            AddButtons();
        }

        protected override bool Execute()
        {
            ManualLinkControlType action = rbActivate.IsChecked == true ? ManualLinkControlType.Activate
                : rbDeactivate.IsChecked == true ? ManualLinkControlType.Deactivate : ManualLinkControlType.SetToNormal;
            new ManualControlFacade().PerformLinkCommand(panelID, linkNo, action, description);
            return true;
        }
    }

    /// <summary>
    /// Arms or disarms the checked areas of one intrusion panel with one command: area N is bit N-1
    /// of the area mask.
    /// </summary>
    public class frmManualTelratixControl : ManualControlWindow
    {
        private readonly int telratixPanelID;
        private readonly List<CheckBox> areas = new List<CheckBox>();
        private readonly RadioButton rbArm;

        public frmManualTelratixControl(int telratixPanelID)
            : base(LanguageLoader.GetText("String_TelratixArmDisarmControl"), LanguageLoader.GetText("TelratixPanelView_Panel_Number") + ": " + telratixPanelID)
        {
            this.telratixPanelID = telratixPanelID;
            StackPanel list, action;
            AddGroup(LanguageLoader.GetText("TELRATIXArmDisarmView_TELRATIXPanel"), out list);
            DataSet ds = new SystemFacade().GetTelratixArea(telratixPanelID);
            if (MiscUtils.GotData(ds))
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    CheckBox area = new CheckBox { Content = row["AreaName"].ToString(), Tag = MiscUtils.CheckIntNull("AreaNumber", row), Margin = new Thickness(2) };
                    areas.Add(area);
                    list.Children.Add(area);
                }
            }
            AddGroup(LanguageLoader.GetText("TELRATIXArmDisarmView_ArmDisarm"), out action);
            rbArm = AddOption(action, LanguageLoader.GetText("TELRATIXArmDisarmView_Arm"), "arm", true);
            AddOption(action, LanguageLoader.GetText("TELRATIXArmDisarmView_Disarm"), "arm", false);
            AddButtons();
        }

        protected override bool Execute()
        {
            int mask = 0;
            foreach (CheckBox area in areas)
            {
                if (area.IsChecked == true)
                    mask |= 1 << ((int)area.Tag - 1);
            }
            if (mask == 0)
                return false;
            string error = new ManualControlFacade().TelratixArmDisarm(telratixPanelID, mask, rbArm.IsChecked == true,
                LanguageLoader.GetText("TelratixPanelView_Panel_Number") + ": " + telratixPanelID);
            if (!string.IsNullOrEmpty(error))
            {
                MessageBox.Show(error, LanguageLoader.GetText("String_Error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }
            return true;
        }
    }
}
