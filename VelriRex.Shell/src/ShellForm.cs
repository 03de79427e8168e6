using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Languages;
using VelriRex.Plugin.Interface;

namespace VelriRex.Shell
{
    /// <summary>
    /// The main window: the menu bar that ShellController builds from the menu XML of the shell
    /// and of the plug-ins, a tab for each open screen, popup windows for dialog screens, and a
    /// status bar (operator, pending alerts, operator instructions).
    /// </summary>
    public class ShellForm : Form
    {
        private readonly TabControl tabScreens = new TabControl();
        private readonly StatusStrip statusBar = new StatusStrip();
        private readonly ToolStripStatusLabel lblOperator = new ToolStripStatusLabel();
        private readonly ToolStripStatusLabel lblAlerts = new ToolStripStatusLabel();
        private readonly ToolStripStatusLabel lblInstructions = new ToolStripStatusLabel();

        public UltraToolbarsManager ToolbarManager { get; private set; }

        /// <summary>Display names of the "other" menu plug-ins the operator may use.</summary>
        public List<string> LstPluginAllowed { get; private set; }

        public ShellForm()
        {
            LstPluginAllowed = new List<string>();
            Text = LanguageLoader.GetText("GUI_APP_TITLE");
            ClientSize = new Size(1024, 700);
            StartPosition = FormStartPosition.CenterScreen;

            tabScreens.Dock = DockStyle.Fill;
            lblInstructions.Spring = true;
            statusBar.Items.AddRange(new ToolStripItem[] { lblOperator, lblAlerts, lblInstructions });
            Controls.Add(tabScreens);
            Controls.Add(statusBar);

            ToolbarManager = new UltraToolbarsManager();
            ToolbarManager.DockWithinContainer = this;
            UltraToolbar mainMenu = ToolbarManager.Toolbars.Add("MainMenu");
            mainMenu.IsMainMenuBar = true;
            ToolbarManager.ToolClick += ToolbarManager_ToolClick;
        }

        private void ToolbarManager_ToolClick(object sender, ToolClickEventArgs e)
        {
            switch (e.Tool.Key)
            {
                case "ExitMenu":
                    ShellController.ShutdownApplication();
                    break;
                case "LogoffMenu":
                    ShellController.RestartApplication();
                    break;
                case "System Settings":
                    ShowSystemSettings();
                    break;
                default:
                    ShellController.HandleMenuItemClick(e.Tool.Key, e.Tool.SharedProps.Tag);
                    break;
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (!ShellController.IsShuttingDown && e.CloseReason == CloseReason.UserClosing)
                e.Cancel = !ShellController.ShutdownApplication();
            base.OnFormClosing(e);
        }

        /// <summary>Shows the operator's name; the plain shell has no system tree.</summary>
        public void SetupSystemTreeForOperator()
        {
            if (ClientData.CurrentOperator != null)
                lblOperator.Text = ClientData.CurrentOperator.OperatorLoginName;
        }

        /// <summary>
        /// Shows a screen: Dialog, Window and AlwaysOnTopWindow in a popup window, any other kind
        /// in a tab titled by its title key. A control whose text is SHOW_OPENED_TAB brings the
        /// open tab of that title to the front.
        /// </summary>
        public void DisplayScreenControl(Control screen, string categoryKey, string screenTitleKey, PopupDisplayType popupDisplayType)
        {
            string title = LanguageLoader.GetText(screenTitleKey, screenTitleKey);
            if (screen.Text == "SHOW_OPENED_TAB")
            {
                foreach (TabPage page in tabScreens.TabPages)
                    if (page.Text == title)
                        tabScreens.SelectedTab = page;
                return;
            }

            if (popupDisplayType == PopupDisplayType.Dialog || popupDisplayType == PopupDisplayType.Window || popupDisplayType == PopupDisplayType.AlwaysOnTopWindow)
            {
                PopupDisplayWindow window = new PopupDisplayWindow(screen, screenTitleKey, popupDisplayType);
                EmbeddedEditorDisplay display = screen as EmbeddedEditorDisplay;
                if (display != null)
                    display.PopupWindow = window;
                window.ShowPopup();
                return;
            }

            TabPage tab = new TabPage(title);
            screen.Dock = DockStyle.Fill;
            tab.Controls.Add(screen);
            tabScreens.TabPages.Add(tab);
            tabScreens.SelectedTab = tab;
        }

        public void CloseScreenControl(object screen, string categoryKey)
        {
            foreach (TabPage page in tabScreens.TabPages)
            {
                if (page.Controls.Contains(screen as Control))
                {
                    page.Controls.Remove((Control)screen);
                    tabScreens.TabPages.Remove(page);
                    page.Dispose();
                    return;
                }
            }
        }

        /// <summary>Obmelor mode marks the screen in the system tree; the plain shell has none.</summary>
        public void setNodeSelection(string screenKey, bool isEmpty)
        {
        }

        public void UpdatePendingAlertCount(int count)
        {
            lblAlerts.Text = string.Format("{0} {1}", LanguageLoader.GetText("AlertGridView_PendingAlertCount"), count);
        }

        public void DisplayOperatorInstructions(string instructions)
        {
            lblInstructions.Text = instructions;
        }

        public void HideOperatorInstructions()
        {
            lblInstructions.Text = string.Empty;
        }

        private SystemSettings.SystemSettingsView systemSettings;

        /// <summary>The system settings window, at the level ShellController read for the operator.</summary>
        private void ShowSystemSettings()
        {
            if (systemSettings == null || systemSettings.IsDisposed)
            {
                systemSettings = new SystemSettings.SystemSettingsView(ShellController.SystemSettingsSecurityLevel);
                systemSettings.SystemSettingsChanged += (sender, e) => ShellController.FireSystemSettingsChanged();
            }
            systemSettings.Show(this);
            systemSettings.Activate();
        }

        public void CloseSystemSettingsForLogoff()
        {
            if (systemSettings != null && !systemSettings.IsDisposed)
                systemSettings.Close();
        }

        // The plain shell shows no lockdown or threat-level indicator, no about or language window
        // and holds no messaging subscriber of its own: nothing to refresh or close.
        public void LockdownloChanged() { }
        public void ThreatLevelChanged() { }
        public void CloseAboutBoxForLogoff() { }
        public void CloseLangualgeSettingsForLogoff() { }
        public void DeactivateShellSubscriberObject() { }
    }
}
