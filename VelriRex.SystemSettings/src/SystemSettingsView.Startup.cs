/*
 * Builds the system settings window. The constructor checks whether the Windows user is an
 * administrator, prepares the custom field tables, and in non-design mode creates the change
 * tracker, loads language, modem and sound data, and registers the Load and Shown handlers; it
 * then fills the partition group list. The Load handler applies field security and sets which
 * controls are enabled or visible from the checkbox states read during setup and from the
 * operator's rights. The Shown handler attaches change tracking to the workspace last, once
 * loading and setup have set control values.
 */
using VelriRex.BL.ClientDataHandler;
using ClientDataHandler = VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Plugin.Common;
using VelriRex.Plugin.ControlLibrary;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using Telratix.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Security.Principal;
using System.Windows.Forms;

namespace VelriRex.SystemSettings
{
	public partial class SystemSettingsView : Form
	{
		private string mobileCredentialemail = string.Empty;

		private string mobileCredentialMobileNumber = string.Empty;

		private string mobileCredentialsmsDomain = string.Empty;

		private string userFieldTabName = string.Empty;

		private string pErrString = string.Empty;

		/// <summary>
		/// Starts at -1 rather than a valid identifier.
		/// </summary>
		private int _MaxMessageTemplateID = -1;

		private DataTable _dtMt = new DataTable();

		private DataTable _dtScripts = new DataTable();

		/// <summary>
		/// Gets its UserFieldID and UserFieldTabID integer columns in the constructor.
		/// </summary>
		private DataTable dtCustomeFields = new DataTable();

		/// <summary>
		/// Gets a single integer column, UserFieldTabID, in the constructor.
		/// </summary>
		private DataTable dtCustomeTab = new DataTable();

		private DataSet dsAG = new DataSet();

		/// <summary>
		/// Both counters start at 1.
		/// </summary>
		private int _tabnewIndex = 1;

		private int _newFiledNameIndex = 1;

		private string mailServer = string.Empty;

		private string mailPassword = string.Empty;

		private string mailPort = string.Empty;

		public SystemSettingsView()
		{
			InitializeComponent();
			WindowsPrincipal windowsPrincipal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
			// Read once here; the Load handler uses it to enable or disable the feature
			// checkboxes.
			this.administrativeMode = windowsPrincipal.IsInRole(WindowsBuiltInRole.Administrator);
			this.dtCustomeFields.Columns.Add("UserFieldID", typeof(int));
			this.dtCustomeFields.Columns.Add("UserFieldTabID", typeof(int));
			this.dtCustomeTab.Columns.Add("UserFieldTabID", typeof(int));
			GridFormatter.ApplyVisualStyleToGrid(ref this.grdActiveArchiveDatabaseList);
			if (!base.DesignMode)
			{
				// The tracker is built only outside design mode, and the Shown handler that uses
				// it is registered only here too, so it exists whenever that handler runs.
				if (this.Edit == null)
				{
					this.Edit = new ChangesHandler(tlbMgr);
				}
				SetLanguageResource();
				LoadModem();
				this.SetupForm();
				FieldSecurityComponent.ExportInformation = false;
				bool exportInformation = FieldSecurityComponent.ExportInformation;
				if (exportInformation)
				{
					this.fieldSecurityComponent.DoInformationExport(this);
				}
				this.LoadSoundFiles();
				this.ResetSoundFiles();
				// The add button follows the sound checkbox; removing also needs more than one
				// sound file listed.
				this.btnAdd.Enabled = this.chkSound.Checked;
				if (!ClientDataHandler.ClientData.IsEPIBuilderInstalled())
				{
					// Drops the second package entry when the check fails, so the combo must hold
					// at least two items at this point.
					this.cboBgPackage.Items.RemoveAt(1);
				}
				this.btnRemove.Enabled = (this.chkSound.Checked && this.cboSoundFile1.Items.Count > 1);
				this.fieldSecurityComponent.ScreenKey = "System Settings";
				this.Load += new EventHandler(SystemSettingsView_Load);
				this.Shown += new EventHandler(SystemSettingsView_Shown);
				this.btnRemoveArchivedatabase.Click += new EventHandler(btnRemoveArchivedatabase_Click);
				ClientDataHandler.ClientData.SetLookupHash("WorkStationSettings", "WorkStationSettings");
				// The second row starts collapsed and is given a height of 19 only when the live
				// events server is a full SQL Server.
				this.tableLayoutPanel12.RowStyles[1].Height = 0f;
				if (ClientDataHandler.ClientData.IsFullSQLServer(ClientDataHandler.ClientData.Settings.LiveEventsServer))
				{
					this.tableLayoutPanel12.RowStyles[1].Height = 19f;
				}
			}
			// Runs whether or not the form is in design mode.
			LoadPartitionGroups();
		}

		/// <summary>
		/// Queries partition lookups for the current operator with device type 1, appends a "None"
		/// row, and adds every row to the combo as a value and display pair.
		/// </summary>
		private void LoadPartitionGroups()
		{
			DataSet dataSet = new DataSet();
			try
			{
				QueryParamList queryParamList = new QueryParamList();
				queryParamList.AddParam("OperatorID", DbType.Guid, (object)ClientDataHandler.ClientData.CurrentOperator.OperatorId);
				queryParamList.AddParam("DeviceType", DbType.Int32, (object)1);
				ClientDataHandler.ClientData.GetGlobalAdmin();
				// An operator whose role id matches this fixed value gets the
				// GetGlobalAdminPartitionLookup query; every other role gets
				// assignedPartitionLookup.
				if (ClientDataHandler.ClientData.CurrentOperator.RoleId == Guid.Parse("82B19834-4EF0-405B-9AD1-23860AAF4139"))
				{
					dataSet = ClientDataHandler.ClientData.GetResultSet("GetGlobalAdminPartitionLookup", queryParamList);
				}
				else
				{
					dataSet = ClientDataHandler.ClientData.GetResultSet("assignedPartitionLookup", queryParamList);
				}
				// If no table comes back, the combo stays empty and no item is selected.
				if (MiscUtils.GotTable(dataSet))
				{
					DataTable dataTable = dataSet.Tables[0];
					DataRow dataRow = dataTable.NewRow();
					dataRow["ValueMember"] = "00000000-0000-0000-0000-000000000000";
					dataRow["DisplayMember"] = "None";
					dataTable.Rows.Add(dataRow);
					LanguageHelper.SetLookupDisplayMember(ref dataTable, "ValueMember", "DisplayMember", "0");
					foreach (DataRow dataRow2 in dataTable.Rows)
					{
						this.cboPartitionGroups.ValueList.ValueListItems.AddRange(new ValueListItem[]
						{
							new ValueListItem(dataRow2["ValueMember"], dataRow2["DisplayMember"].ToString())
						});
					}
					// Selects whichever item was added first.
					this.cboPartitionGroups.SelectedIndex = 0;
				}
			}
			catch (Exception ex)
			{
				// Any failure is shown as an error box titled with the form's caption, and the
				// combo keeps only the items added before the failure.
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		public void ResetChangesMade()
		{
			if (this.Edit != null)
			{
				this.Edit.ResetChangesMade();
			}
		}

		private void SystemSettingsView_Load(object sender, EventArgs e)
		{
			this.fieldSecurityComponent.ApplySecurity();
			this.chkSocketAlert.Visible = false;
			// Non-admin operators lose the strong password option and the Security tab.
			if (!ClientDataHandler.ClientData.CurrentOperator.IsAdmin)
			{
				this.chkUseStrongPasswords.Enabled = false;
				this.tpSecurity.Tab.Visible = false;
			}
			chkUseADAuthentication.CheckedChanged += new EventHandler(chkUseAD_CheckedChanged);
			chkUseADAuthorization.CheckedChanged += new EventHandler(chkUseAD_CheckedChanged);
			chkEnableADUsersIntegration.CheckedChanged += new EventHandler(chkEnableADUsersIntegration_CheckedChanged);
			this.chkUseADAuthorization.Enabled = this.chkUseADAuthentication.Checked;
			this.btnADSyncNow.Enabled = this.chkEnableADUsersIntegration.Checked;
			this.btnADFieldMap.Enabled = this.chkEnableADUsersIntegration.Checked;
			this.cboIntegrationInterval.Enabled = this.chkEnableADUsersIntegration.Checked;
			this.gbADGroupList.Enabled = this.chkEnableADUsersIntegration.Checked;
			// With panels checked, security level 1 shows the permissions box disabled, level 2
			// hides it, and any other level shows it; with panels unchecked it is hidden.
			if (this.chkUseTelratixPanels.Checked)
			{
				if (this.securityLevelchkTELRATIXPermissions == 1)
				{
					this.chkTELRATIXPermissions.Enabled = false;
					this.chkTELRATIXPermissions.Visible = true;
				}
				else
				{
					if (this.securityLevelchkTELRATIXPermissions == 2)
					{
						this.chkTELRATIXPermissions.Visible = false;
					}
					else
					{
						this.chkTELRATIXPermissions.Visible = true;
					}
				}
			}
			else
			{
				this.chkTELRATIXPermissions.Visible = this.chkUseTelratixPanels.Checked;
			}
			this.lblElvIPAddress.Visible = this.chkSoftwareElevCtrl.Checked;
			this.txtElvSecurityIPAddress.Visible = this.chkSoftwareElevCtrl.Checked;
			this.chkElvDecMode.Visible = this.chkSoftwareElevCtrl.Checked;
			this.chkEnforceGroup.Visible = false;
			if (ClientDataHandler.ClientData.Settings.InstallTypeID == 4)
			{
				this.chkUseWirelessLocks.Visible = false;
			}
			this.isLoadData = true;
			this.tcSystemSettings.Tabs["Security"].Visible = false;
			this.chkEnableFacilityBadgeConcatenation.Visible = true;
			// The chained assignment hides all five look-and-feel controls at once.
			this.cboGUIStyle.Visible = (this.lblGUILookandFeel.Visible = (this.lblRequiresRestart.Visible = (this.lblColorScheme.Visible = (this.cboColorScheme.Visible = false))));
			this.gbModems.Visible = false;
			// All six feature checkboxes become enabled only when the Windows user was an
			// administrator at construction.
			this.chkVideoService.Enabled = (this.chkUseWirelessLocks.Enabled = (this.chkUseTelratixPanels.Enabled = (this.chkUseScripting.Enabled = (this.chkSoftwareElevCtrl.Enabled = (this.chkPrinters.Enabled = this.administrativeMode)))));
			// AD configuration stays enabled if either AD authentication or AD user integration is
			// checked.
			if (!this.chkUseADAuthentication.Checked && !this.chkEnableADUsersIntegration.Checked)
			{
				this.gbADConfiguration.Enabled = false;
			}
			else
			{
				this.gbADConfiguration.Enabled = true;
			}
		}

		private void SystemSettingsView_Shown(object sender, EventArgs e)
		{
			// Runs after Load, so the tracker hooks the controls only after their initial values
			// are set.
			this.Edit.SetupValueChangeEvents(this.mainTabWorkspace);
		}
	}
}
