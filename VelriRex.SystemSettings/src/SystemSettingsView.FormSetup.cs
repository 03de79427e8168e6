/*
 * Prepares the system settings form for display and wires its data to the controls. SetupForm
 * hides two tabs, sets captions and the status bar text, and shows or hides optional panels based
 * on their check boxes. It then loads the style list, reads workstation settings and archive
 * settings, and only then attaches the archive combo handlers. ClearSysBindings walks nested
 * containers to drop data bindings. SetDataBindingsOperatorSettings binds operator controls to the
 * OperatorSettings table of the write dataset. The auto-acknowledge handler refuses a change while
 * alerts are pending.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;

using VelriRex.BL.ClientDataHandler;
using ClientDataHandler = VelriRex.BL.ClientDataHandler;

using Infragistics.Win.AppStyling;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinDataSource;

using KnownObjects = VelriRex.KnownObjects;

using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinTabControl;

using VelriRex.Languages;
using VelriRex.Plugin.Common;

using System.Management;
using static System.Collections.Specialized.BitVector32;

namespace VelriRex.SystemSettings
{
    public partial class SystemSettingsView : System.Windows.Forms.Form
    {
        #region private methods

        /// <summary>
        /// Sets up the complete Form
        /// </summary>
        private void SetupForm()
        {
            // The outer try reports any failure in a message box with its stack trace instead of
            // letting it leave the form setup.
            try
            {
                // hide this tabpages at first
                tpUserInterface.Tab.Visible = false;
                tpMisc.Tab.Visible = false;

                // set form caption text
                Text = LanguageLoader.GetText("String_System_Settings");

                // get local printers for installations and set SelectedIndex of comboboxes
                try
                {
                    // Printer lookup has its own try, so a failure there is reported but the rest
                    // of the setup still runs.
                    this.GetLocalPrinters();
                }
                catch (Exception Ex)
                {
                    MessageBox.Show("SetupForm: ex.Message: " + Ex.Message + ";  ex.StackTrace: " + Ex.StackTrace);
                }

                // set initial statusbar-text for last change;
                stbar.Panels[1].Text = LanguageLoader.GetText("String_Last_Edit") + ": " + System.DateTime.Today.ToString();

                // only show/use controls for navco and telratix, when activated
                gbTelratix.Visible = chkUseTelratixPanels.Checked;

                // only show/use controls for custom menu, when activated
                this.grdCustomizeMenu.Visible = chkUseCustomMenu.Checked;
                // These three custom menu controls share one flag, so at setup they are either all
                // shown or all hidden together.
                this.btnRemoveMenu.Visible = chkUseCustomMenu.Checked;
                this.gbAddCustomMenu.Visible = chkUseCustomMenu.Checked;

                // only show/use control for scripting settings
                tcScriptSetting.Visible = chkUseScripting.Checked;

                // set captiontext for operator settings tabpage
                this.tpOperatorSettings.Tab.Text = LanguageLoader.GetText("String_Operator") + " - " + ClientDataHandler.ClientData.CurrentOperator.OperatorLoginName + " - " + LanguageLoader.GetText("String_Settings");

                // local settings/apply to this workstation - label
                this.ulLocal.Text = LanguageLoader.GetText("SystemSettings_ApplyLocal");

                LoadGUIStyleFiles();
                GetData();
                LoadArchiveSettings();

                // The handlers are attached after GetData and LoadArchiveSettings, so selection
                // changes made while loading never reach them.
                this.cboConfigArchiveServers.SelectionChanged += new EventHandler(cboConfigArchiveServers_SelectionChanged);
                this.cboEventsArchiveServers.SelectionChanged += new EventHandler(cboEventsArchiveServers_SelectionChanged);
                this.cboConfigArchiveDatabases.Click += new EventHandler(cboConfigArchiveDatabases_Click);
                this.cboEventsArchiveDatabases.Click += new EventHandler(cboEventsArchiveDatabases_Click);

                // Items are relabelled by position only: with one item just the first is renamed,
                // and with none nothing changes.
                if (this.cboBgPackage.Items.Count > 0)
                {
                    this.cboBgPackage.Items[0].DisplayText = LanguageLoader.GetText("String_Photo_Only");
                    if (this.cboBgPackage.Items.Count > 1)
                        this.cboBgPackage.Items[1].DisplayText = LanguageLoader.GetText("String_Badging_4K");
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("SetupForm: ex.Message: " + ex.Message + ";  ex.StackTrace: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Retrieves the data from the server
        /// </summary>
        private void GetData()
        {
            // A non-empty return is treated as a message for the user, while null or empty means
            // nothing is shown.
            String s = GetWorkstationSettings();
            if (!string.IsNullOrEmpty(s))
            {
                MessageBox.Show(s);
            }
        }

        /// <summary>
        /// Clears all databindings on the specified pnl and the (sub-)containers of controls
        /// </summary>
        /// <param name="pnl">The specific container in which to permanently remove all databindings</param>
        protected void ClearSysBindings(Control pnl)
        {
            // A null container is ignored. Containers are descended into rather than cleared
            // themselves, and every other control has only its own bindings cleared.
            if (pnl != null)
            {
                foreach (Control ctl in pnl.Controls)
                {
                    Type objType = ctl.GetType();

                    if (typeof(Control).IsAssignableFrom(objType))
                    {
                        if (typeof(Panel).IsAssignableFrom(objType) || typeof(UltraGroupBox).IsAssignableFrom(objType))
                        {
                            ClearSysBindings(ctl);
                        }
                        else if (typeof(UltraTabControl).IsAssignableFrom(objType))
                        {
                            foreach (UltraTab tab in (ctl as UltraTabControl).Tabs)
                            {
                                if (tab.TabControl != null)
                                    ClearSysBindings(tab.TabControl);
                            }
                        }
                        else if (ctl is SplitContainer)
                        {
                            // Both halves of a split container are visited separately, because the
                            // split container itself is not cleared.
                            ClearSysBindings(((SplitContainer)ctl).Panel1);
                            ClearSysBindings(((SplitContainer)ctl).Panel2);
                        }
                        else
                        {
                            ctl.DataBindings.Clear();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Binds each control on the form to the appropriate fields
        /// </summary>
        private void SetDataBindingsOperatorSettings()
        {
            // Bindings use "Table.Column" paths on the write dataset. The check boxes take their
            // data member from PluginBase.CheckForBooleanNull, given the table, the column name
            // and the GUI field list.
            DataSet ds = bc.WriteData.Data;
            this.cboGUIStyle.DataBindings.Add(new Binding("Value", ds, "OperatorSettings.GUIViewMode"));
            this.cboViewStyle.DataBindings.Add(new Binding("Value", ds, "OperatorSettings.UIViewStyle"));

            this.chkPersonQuickSearch.DataBindings.Add(new Binding("Checked", ds, PluginBase.CheckForBooleanNull(ds.Tables["OperatorSettings"], "ShowQuickSearch", bc.StaticData.GuiFieldList)));
            this.chkSearchOnChange.DataBindings.Add(new Binding("Checked", ds, PluginBase.CheckForBooleanNull(ds.Tables["OperatorSettings"], "SearchOnChange", bc.StaticData.GuiFieldList)));

            // StyleChanged is only updated when the table has a row, and it is read from the first
            // row's GUIViewMode through GetInteger.
            if (bc.WriteData.Data.Tables["OperatorSettings"].Rows.Count > 0)
            {
                StyleChanged = KnownObjects.Extensions.GetInteger(bc.WriteData.Data.Tables["OperatorSettings"].Rows[0]["GUIViewMode"]);
            }
            
        }

        private void LoadGUIStyleFiles()
        {
            // The operator's stored style is an index into the list of style files built below.
            int operSetUIViewStyle = VelriRex.BL.ClientDataHandler.ClientData.OperatorSettings().UIViewStyle;

            // Style files are looked up in a Styles folder beside the executing assembly.
            string stylePath = Path.GetFullPath(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Styles\\");
            string[] styleFiles = Directory.GetFiles(stylePath, "*.isl");
            
            this.cboViewStyle.Items.Clear();

            // Each item's DataValue is its position in styleFiles, the same index used below to
            // pick the file to load; three files give the values 0, 1 and 2.
            int x = 0;
            foreach (string styleFile in styleFiles)
            {
                Infragistics.Win.ValueListItem newStyle = new Infragistics.Win.ValueListItem();
                newStyle.DataValue = x;
                newStyle.DisplayText = Path.GetFileName(styleFile);
                cboViewStyle.Items.Add(newStyle);
                x++;
            }

            // A negative stored value falls back to Default.isl, matched by full path. If it is
            // absent, IndexOf gives -1, which is stored in UIViewStyle, and no style is loaded.
            if (operSetUIViewStyle < 0)
            {
                UIViewStyle = Array.IndexOf(styleFiles, (stylePath + "Default.isl"));
                if (UIViewStyle >= 0)
                {
                    Infragistics.Win.AppStyling.StyleManager.Load(styleFiles[UIViewStyle]);
                }
            }
            else
            {
                // An index past the end loads nothing; with two files, a stored value of 2 is
                // skipped.
                if (styleFiles.Length > operSetUIViewStyle)
                {
                    Infragistics.Win.AppStyling.StyleManager.Load(styleFiles[operSetUIViewStyle]);
                }
            }
        }

        private void chkEnableAutoAcknowledge_CheckedChanged(object sender, EventArgs e)
        {
            // While alerts are pending, the change is refused: IgnoreChanges is set, the user is
            // told, and the check box is flipped back.
            if (isLoadData)
            {
                if (VelriRex.BL.ClientDataHandler.ClientData.PendingAlertCount > 0)
                {
                    Edit.IgnoreChanges = true;
                    System.Windows.Forms.MessageBox.Show(LanguageLoader.GetText("String_ChangedNotAllowedWithPending"));
                    // The handler is detached while reverting, so the revert does not re-enter it
                    // and the message is shown only once.
                    this.chkEnableAutoAcknowledge.CheckedChanged -= chkEnableAutoAcknowledge_CheckedChanged;
                    this.chkEnableAutoAcknowledge.Checked = !this.chkEnableAutoAcknowledge.Checked;
                    this.chkEnableAutoAcknowledge.CheckedChanged += chkEnableAutoAcknowledge_CheckedChanged;
                }
                else
                {
                    // Without pending alerts, the change is accepted and ResetChangesMade is
                    // called.
                    ResetChangesMade();
                }
            }
            // This runs whether or not isLoadData is set and after any revert, so the setpoint
            // editor always follows the check box's final state.
            seSetpoint.Enabled = this.chkEnableAutoAcknowledge.Checked;
        }
        #endregion
    }
}
