/*
 * Loads the operator's current map settings from OperatorFacade into the window's controls, lets
 * the user edit them, and writes them back on Save. The constructor localizes the captions, fills
 * the theme and status-interval combo boxes, selects their current values, and applies field-level
 * security last. Save parses the alert interval and persists everything through
 * OperatorFacade.SaveOpetatorSetting. Only when that reports no error does it copy the values into
 * OperatorFacade, restart live status updates if the interval changed, and apply a new theme. The
 * static SettingChanged event is raised only after a theme change.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Data;
using VelriRex.Mapping.Facade;
using VelriRex.Mapping.Components;
using VelriRex.Languages;

namespace VelriRex.Mapping.Module
{
    /// <summary>
    /// Interaction logic for SystemSetting.xaml
    /// </summary>
    public partial class SystemSetting : Window
    {

        /// <summary>
        /// Screen key handed to FieldSecurity; stored security levels are looked up under this
        /// exact name, so changing the text changes which rules apply to this window.
        /// </summary>
        string SecurityScreenName 
        {
            get { return "Map System Settings"; } 
        }

         public SystemSetting()
        {
            InitializeComponent();
            setLanguage();
            chkManualControlDblClick.IsChecked = OperatorFacade.ManualControlDblClick;
            // The interval is held in the toolTipInterval field so that Save can overwrite it with
            // the parsed editor value before copying it back.
            toolTipInterval = OperatorFacade.ToolTipInterval;
            chkCloseAlert.IsChecked = OperatorFacade.CloseAlert;
            // The text is built as hours:minutes:seconds without zero padding, so 1 minute 5
            // seconds becomes "0:1:5"; any Days part of the TimeSpan is not shown.
            txtToolTipInterval.Value = toolTipInterval.Hours + ":" + toolTipInterval.Minutes + ":" + toolTipInterval.Seconds;

            // Each new ThemeController builds a fresh theme table, so the list is rebuilt every
            // time the window is created.
            cboStyle.ItemsSource = new ThemeController().getStyles().DefaultView;

            if (!string.IsNullOrEmpty(OperatorFacade.Theme))
            {
                cboStyle.SelectedValue = OperatorFacade.Theme;
            }
            else
            {
                cboStyle.SelectedValue = LanguageLoader.GetText("String_None");
            }
            cboUpdateStatusInterval.ItemsSource = getUpdateStatusInterval().DefaultView;
            chkUpdateStatus.IsChecked = false;
            // A null StatusUpdateInterval means automatic status updates are off: the checkbox
            // stays unchecked and 15 seconds is preselected so that enabling it later already has
            // a value.
            if (OperatorFacade.StatusUpdateInterval == null)
                cboUpdateStatusInterval.SelectedValue = 15;
            else
            {
                chkUpdateStatus.IsChecked = true;
                cboUpdateStatusInterval.SelectedValue = OperatorFacade.StatusUpdateInterval;
            }
            // Security runs after every control is filled so that its IsEnabled and Visibility
            // changes are not overwritten by the setup above.
            this.ApplyFieldSecurity();
        }


        /// <summary>
        /// Registers each setting control and both buttons with one FieldSecurity under this
        /// screen's key, then applies all levels in one pass; a control not registered here is not
        /// touched by field security.
        /// </summary>
        private void ApplyFieldSecurity()
        {
            FieldSecurity fldSecurity = new FieldSecurity()
            {
                ScreenKey = SecurityScreenName
                /*Standard Editor Control Saperated by Field Name */
            };
            /*Main Container set keys*/
            fldSecurity.SetSecurityKey(chkCloseAlert, "Close Alert");
            fldSecurity.SetSecurityKey(txtToolTipInterval, "Alert Display Interval");
            fldSecurity.SetSecurityKey(chkManualControlDblClick, "Enable Double Click for Manual Control");
            fldSecurity.SetSecurityKey(cboStyle, "Current Theme");
            fldSecurity.SetSecurityKey(chkUpdateStatus, "Auto Update Status");
            fldSecurity.SetSecurityKey(cboUpdateStatusInterval, "Update Status Interval");
            /*Button Controls Add Afte main container keys*/
            fldSecurity.SetSecurityKey(btnSave, "Save");
            fldSecurity.SetSecurityKey(btnClose, "Close");
            fldSecurity.ApplySecurity();
        }


        /// <summary>
        /// Return Update Status Interval Source
        /// </summary>
        /// <returns></returns>
        public DataTable getUpdateStatusInterval()
        {
            // Rows pair localized text with a value in seconds, for example the 1 minute row
            // carries 60. Value is typed int so the selected value matches the int? kept in
            // OperatorFacade.StatusUpdateInterval and the (int?) casts in Save.
            DataTable dt = new DataTable();
            dt.Columns.Add(new DataColumn("Text", typeof(string)));
            dt.Columns.Add(new DataColumn("Value", typeof(int)));
            dt.Rows.Add(LanguageLoader.GetText("String_3_Seconds"), 3);
            dt.Rows.Add(LanguageLoader.GetText("String_5_Seconds"), 5);
            dt.Rows.Add(LanguageLoader.GetText("String_10_Seconds"), 10);
            dt.Rows.Add(LanguageLoader.GetText("String_15_Seconds"), 15);
            dt.Rows.Add(LanguageLoader.GetText("String_30_Seconds"), 30);
            dt.Rows.Add(LanguageLoader.GetText("String_1_Minute"), 60);
            dt.Rows.Add(LanguageLoader.GetText("String_5_Minutes"), 300);

            return dt;
        }


        /// <summary>
        /// Runs from the constructor before any setting is loaded, setting the title and control
        /// captions from LanguageLoader keys.
        /// </summary>
        private void setLanguage()
        {
            this.Title = LanguageLoader.GetText("String_System_Settings");
            chkCloseAlert.Content = LanguageLoader.GetText("Mapping_CloseAlert");
            lblInterval.Content = LanguageLoader.GetText("Mapping_AlertInterval");
            chkManualControlDblClick.Content = LanguageLoader.GetText("Mapping_EnableDblClick");
            lblTheme.Content = LanguageLoader.GetText("Auto Update Status");
            btnSave.Content = LanguageLoader.GetText("String_Toolbar_Save");
            btnClose.Content = LanguageLoader.GetText("String_Close");
            btnClose.Content = LanguageLoader.GetText("String_Close");
            chkUpdateStatus.Content = LanguageLoader.GetText("Mapping_UpdateStatusInterval");
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Parses the editor text into a TimeSpan; if parsing throws, the catch below shows
                // the message and the window stays open with nothing saved.
                toolTipInterval = OperatorFacade.getIntervalValue(txtToolTipInterval.Value.ToString());
                // Clearing the selection sends null as the interval, which is how disabled auto
                // update is stored and what the constructor's null check reads back.
                if (chkUpdateStatus.IsChecked == false)
                    cboUpdateStatusInterval.SelectedValue = null;

                string error = string.Empty;
                // Failures come back through the error string rather than an exception;
                // OperatorFacade's in-memory values are updated only when it stays empty, so after
                // a failed save they keep their old values.
                OperatorFacade.SaveOpetatorSetting(ref error, toolTipInterval, chkManualControlDblClick.IsChecked.Value,
                    chkCloseAlert.IsChecked.Value, cboStyle.SelectedValue.ToString(), (int?)cboUpdateStatusInterval.SelectedValue);

                if (error.Length > 0)
                {
                    MessageBox.Show(LanguageLoader.GetText("Mapping_SavedFailedSystem") + "\n "
                        + LanguageLoader.GetText("String_Error") + ":\n" + error,
                        LanguageLoader.GetText("String_Error"), MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                else
                {
                    OperatorFacade.ToolTipInterval = toolTipInterval;
                    OperatorFacade.ManualControlDblClick = chkManualControlDblClick.IsChecked.Value;
                    OperatorFacade.CloseAlert = chkCloseAlert.IsChecked.Value;

                    // Live status updates are restarted only when the interval really changes, for
                    // example from 15 to 30, or from 15 to null when the box was unchecked.
                    if ((int?)cboUpdateStatusInterval.SelectedValue != OperatorFacade.StatusUpdateInterval)
                    {
                        OperatorFacade.StatusUpdateInterval = (int?)cboUpdateStatusInterval.SelectedValue;
                        LiveStatus.updateStatus((double?)OperatorFacade.StatusUpdateInterval);
                    }

                    /*Theme Check and Styasting*/
                    if (cboStyle.SelectedValue.ToString().Equals(OperatorFacade.Theme))
                        MessageBox.Show(LanguageLoader.GetText("Mapping_Successfullysaved"),
                            LanguageLoader.GetText("String_System_Settings"), MessageBoxButton.OK, MessageBoxImage.Information);
                    else
                    {

                        // setTheme rebuilds the application resources and stores the theme in
                        // OperatorFacade; the following message asks for a restart and
                        // SettingChanged notifies listeners.
                        new ThemeController().setTheme(cboStyle.SelectedValue.ToString());
                        MessageBox.Show(LanguageLoader.GetText("Mapping_SuccessfullySavedRestart"),
                            LanguageLoader.GetText("String_System_Settings"), MessageBoxButton.OK, MessageBoxImage.Information);
                        if (SettingChanged != null)
                        {
                            SettingChanged(this, EventArgs.Empty);
                        }
                    }

                }
                // Setting DialogResult closes a window opened with ShowDialog and makes it return
                // true; the early return on a save error skips this.
                this.DialogResult = true;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, LanguageLoader.GetText("String_Error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }

        }

        /// <summary>
        /// Holds the alert interval, first from OperatorFacade in the constructor and then from the
        /// parsed editor text in Save.
        /// </summary>
        TimeSpan toolTipInterval;

        private void txtToolTipDuration_EditModeValidationError(object sender, Infragistics.Windows.Editors.Events.EditModeValidationErrorEventArgs e)
        {
            MessageBox.Show(LanguageLoader.GetText("Mapping_IntervalDurationInvalid"),
                            LanguageLoader.GetText("String_System_Settings"), MessageBoxButton.OK, MessageBoxImage.Error);
        }

        /// <summary>
        /// Static, so subscribers hear from every SystemSetting window and stay referenced until
        /// they remove their handler.
        /// </summary>
        public static event EventHandler SettingChanged;


        private void chkUpdateStatus_CheckChanged(object sender, RoutedEventArgs e)
        {
            // Keeps the interval combo usable only while auto update is checked.
            this.cboUpdateStatusInterval.IsEnabled = this.chkUpdateStatus.IsChecked.Value;
        }
    }
}
