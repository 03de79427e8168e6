/*
 * Provides the operator-editing view: the constructor configures the designer-built controls, and
 * only outside design mode does it attach admin-only context menus, cap key entry, style the
 * partition grids, set the field-security screen key, register the Load handler, disable the
 * visible tabs and then hide the Privileges and Partitions tabs. Administrators get two extra
 * toolbar buttons through CustomButtons, and HandleButtonClick routes their keys to roles setup or
 * to partition setup followed by a reload of both partition lists. The IsOperatorEnabled,
 * IsOperatorAdmin and OperatorLoginName getters all read the first row of the main table in
 * bc.WriteData, and SelectedIsSuperAdmin builds on OperatorLoginName. SetLanguageResource fills
 * every caption from LanguageLoader keys.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Collections;
using VelriRex.Plugin.Common;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using VelriRex.Plugin.ControlLibrary;
using VelriRex.Plugin.Interface;
using VelriRex.Languages;
using VelriRex.KnownObjects;
using VelriRex.BL.ClientDataHandler;
using Telratix.Common;
using System.Collections.Generic;
using System.Linq;


namespace VelriRex.OperatorManagement {
	/// <summary>
	/// Summary description for OperatorManagementView.
	/// </summary>
	public partial class OperatorManagementView : PluginGridNoNameTabBase {
		/// <summary>
		/// Tracks if the previous operator privilige is an admin. 
		/// </summary>
		private bool _wasOperAdmin;
		/// <summary>
		/// Tracks if the previous operator privilige is enabled
		/// </summary>
		private bool _wasOperEnabled;

		private const string MatchEmailPattern =
			@"^(?(\"")(\"".+?\""@)|(([0-9a-zA-Z]((\.(?!\.))|[-!#\$%&'\*\+/=\?\^`\{\}\|~\w])*)(?<=[0-9a-zA-Z])@))" +
			@"((([a-zA-Z]+[-\w]*[0-9a-zA-Z]*\.)+[a-zA-Z]{2,6}))$";
        public  bool NewPriviledge = false;
        public bool isScreenPrivLevelchanged;
		private bool isPswInvalidate;
		private UltraGrid _gridPartition;
		private bool PasswordIsChanged;

		private System.ComponentModel.IContainer components;
		private ContextMenuStrip contextMenuStrip1;
		private ToolStripMenuItem mnuShowPartition;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tpPersonal;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tpPartitions;
		private UltraGroupBox gboLoginInfo;
		private UltraLabel lblLoginName;
		private UltraTextEditor txtLoginName;
		private UltraCheckEditor chkEnabled;
		private UltraCheckEditor chkAdmin;
		private UltraTextEditor txtPassword;
		private UltraLabel lblPassword;
		private UltraCheckEditor chkLegacyMode;
		private UltraTextEditor txtConfirmPwd;
		private UltraLabel lblConfirmPwd;
		private UltraLabel lblLogoffTime;
		private UltraLabel lblAutoAcktime;
		private UltraNumericEditor seLogoffTime;
		private UltraNumericEditor seAutoAckTime;
		private UltraLabel lblAutoAckmin;
		private UltraLabel lblLogoffmin;
		private UltraGroupBox gbPersonal;
		private UltraTextEditor txtFirstName;
		private UltraLabel lblFirstName;
		private UltraTextEditor txtLastName;
		private UltraLabel lblLastName;
		private UltraGroupBox gboSNPP;
		private UltraTextEditor txtPager;
		private UltraLabel lblPager;
		private UltraLabel lblPhoneNo;
		private UltraButton btnImport;
		private UltraCheckEditor chkEnablePaging;
		private UltraComboEditor cboProvider;
		private UltraLabel lblProvider;
		private UltraTextEditor txtPhoneNo;
		private UltraTextEditor TxtEmailAddress;
		private UltraCheckEditor chkEmail;
		private SplitContainer scPartitions;
		private SplitContainer scAssignedPartitions;
		private ToolStrip tbPartitions;
		private ListBox lbAvailablePartitions;
		private ListBox lbAssignedPartitions;
		private ToolStripLabel tbAvailablePartitions;
		private ToolStripLabel tbAssignedPartitions;
		private UltraButton btnRemove;
		private UltraButton btnAdd;
		private UltraGrid grdAvailablePartitions;
		private DataSet dsOperators;
		private DataTable tblOperators;
		private DataTable tblAvailablePartitions;
		private DataTable tblAssignedPartitions;
		private UltraGrid grdAssignedPartitions;
		private UltraTextEditor txtOperatorID;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tpPrivileges;
		private ToolStrip tbPrivileges;
		private ToolStripLabel tsAvailable;
		private ToolStripLabel tsAssigned;
		private SplitContainer scPrivMain;
		private SplitContainer scPrivContent;
		private UltraGrid grdScreens;
		private UltraGrid grdScreenObjects;
		private UltraOptionSet opAccessLevel;
		private DataTable tblScreens;
		private DataTable tblScreenObjects;
		private DataColumn dataColumn4;
		private DataColumn dataColumn3;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripButton btnSetupPartition;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripButton btnRoles;
		private UltraComboEditor cboRole;
		private UltraLabel lblRole;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
		private UltraGrid grdAssignedPartitions1;
		private ToolStrip toolStripPartitions;
		private ToolStripLabel toolStripLabel1;
		private ToolStripLabel toolStripLabel2;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripComboBox toolStripCboBxAvailabePartitions;
		private ToolStripButton toolStripBtnAdd;
		private ToolStripButton toolStripButton1;
		private ToolStripSeparator toolStripSeparator4;
		private ToolStripButton toolStripButton2;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
		private ToolStrip toolStrip2;
		private ToolStripSeparator toolStripSeparator5;
		private ToolStripButton toolStripButton3;
		private ToolStripSeparator toolStripSeparator6;
		private ToolStripButton toolStripButton4;
		private UltraGrid ultraGrid1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
		private SplitContainer scScreenPrivileges;
		private UltraGroupBox grpbxPrivileges;
		private UltraOptionSet opPrivilegeLevel;
		private Infragistics.Win.UltraWinTree.UltraTree tvprivileges1;
		private UltraButton btnInvalidatePassword;
		private UltraCheckEditor chkDisableLogoff;
		private CheckedListBox clbPrivileges;
		private UltraGroupBox gboEmail;
		private UltraLabel lblEmail;
		private UltraOptionSet opPrivilegeLevelControl;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tpEventViewing;
		private UltraGroupBox gboEventViewing;
		private UltraLabel ultraLabel1;
		private UltraNumericEditor seEventCount;
		private UltraCheckEditor chkEnableSMS;
		private UltraGroupBox gboSMS;
		private UltraComboEditor cboSMSProvider;
		private UltraLabel lblSMSProvider;
		private Panel panelOperator;
		private Panel panelOpeartor2;
		private UltraLabel lblManualControlPrivilege;
		private UltraLabel lblInfo;
		private Label lblPriInfo;

        public OperatorManagementView(){
            // This call is required by the Windows.Forms Designer.
			try{
				InitializeComponent();
				// The view registers as an Operation device screen, stored as the enum's int
				// value.
				ScreenDeviceType = (int)CACommon.DeviceType.Operation;

                lblPriInfo.Text = LanguageLoader.GetText("OperatorView_Privilege_Info");

				if(!this.DesignMode){
                    // The check is on the logged-in operator, not the one being edited, so
                    // non-admin users get no context menu on either partition grid.
                    if(VelriRex.BL.ClientDataHandler.ClientData.CurrentOperator.IsAdmin){
                        this.grdAvailablePartitions.ContextMenuStrip = contextMenuStrip1;
                        this.grdAssignedPartitions.ContextMenuStrip = contextMenuStrip1;
                        
                    }

					// Both handlers only cap the length of typed input; see the handlers for the
					// limits.
					txtPhoneNo.KeyDown += new KeyEventHandler(this.txtPhoneNo_KeyDown);
					txtPager.KeyDown += new KeyEventHandler(this.txtPager_KeyDown);
					// The form's own Roles and Setup Partition buttons and their separators stay
					// hidden; for admins the same two actions are offered as toolbar buttons
					// through CustomButtons instead.
					btnRoles.Visible = false;
					btnSetupPartition.Visible = false;
					toolStripSeparator1.Visible = false;
					toolStripSeparator2.Visible = false;
					
					// Without strong passwords, both password boxes keep the MaxLength set in the
					// designer; with them, both get the same configured maximum so a confirmation
					// can never be cut shorter than the password.
					if (ClientData.UseStrongPasswords()) {
						txtPassword.MaxLength = ClientData.PasswordMaxLength();
						txtConfirmPwd.MaxLength = ClientData.PasswordMaxLength();
					}
					
					GridFormatter.ApplyVisualStyleToGrid(ref grdAssignedPartitions);
					GridFormatter.ApplyVisualStyleToGrid(ref grdAvailablePartitions);
					
					// Any caption left by the designer on the two partition grids is cleared here.
					grdAssignedPartitions.Text = "";
					grdAvailablePartitions.Text = "";

					SetupValueChangeEvents(scMain.Panel2);
					// The grid's key field is kept equal to this view's KeyFieldName so that grid
					// rows and the edited record are matched on the same column.
					caGrid.KeyFieldName = this.KeyFieldName;
					
					FieldSecurityComponent.ExportInformation = false;
					if (FieldSecurityComponent.ExportInformation) {
						this.fieldSecurityComponent.DoInformationExport(this);
					}

					// The screen key is set during construction, before Load runs ApplySecurity.
					this.fieldSecurityComponent.ScreenKey = "Operators";

                    // The Load handler runs once the control first loads, after this constructor
                    // has finished its setup.
                    Load += new System.EventHandler(this.OperatorManagementView_Load);

                    tvprivileges1.NodeLevelOverrides[1].ShowExpansionIndicator = Infragistics.Win.UltraWinTree.ShowExpansionIndicator.CheckOnExpand;
                    tvprivileges1.NodeLevelOverrides[1].ShowExpansionIndicator = Infragistics.Win.UltraWinTree.ShowExpansionIndicator.CheckOnExpand;

					// Disable all tabs 
					EnableAllTabs(false);

					VelriRex.BL.ClientDataHandler.ClientData.SetLookupHash("Operators", "Operators");

					tcMain.Tabs["Privileges"].Visible = false;
					tcMain.Tabs["Partitions"].Visible = false;

				}//End DesignMode
			}catch(Exception){
				throw;
			}
		}

	    private DataSet dsCurrOperPartitions;

		private ContextMenuStrip cmstripParent = new ContextMenuStrip();
		private ContextMenuStrip cmstripChild = new ContextMenuStrip();

        private CustomButtonInfo rolesButton;
        private CustomButtonInfo partitionButton;

		private ArrayList partitionList = new ArrayList();//List of Partitions to be Added!!
		private ArrayList partitionListRemove = new ArrayList();//List of Partitions to be Removed!!
		
		private bool changedByUser = true;

        private ScreenViewList _screenviews;

		/// <summary>
		/// Runs the "getpartitions" query for the logged-in operator's id
		/// (ClientData.CurrentOperator), not for the operator shown in the view, and returns the
		/// raw result set.
		/// </summary>
		private DataSet GetCurrentOprPartitions() {
			QueryParamList parameters = new QueryParamList();

			parameters.AddParam("OperatorId", DbType.Guid, ClientData.CurrentOperator.OperatorId);

			return ClientData.GetResultSet("getpartitions", parameters);
		}

		/// <summary>
		/// Only visible tabs change; a hidden tab keeps whatever Enabled state it had, so one made
		/// visible later is not re-enabled by an earlier call.
		/// </summary>
		public void EnableAllTabs(bool setEnable){
			foreach(Infragistics.Win.UltraWinTabControl.UltraTab aTab in tcMain.Tabs){
				if(aTab.Visible){
					aTab.Enabled = setEnable;
				}
			}//End Loop: all tabs
		}//End Function: EnableAllTabs

		/// <summary>
		/// Navigation keys always pass; any other key is suppressed once the pager box already
		/// holds 10 or more characters.
		/// </summary>
		private void txtPager_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e){
			// Prevent key pressed from being entered if its NOT a valid TextBox edit character.
			if(MiscUtils.IsNavKey(e.KeyCode)) {
				e.SuppressKeyPress = false;
				return;
			}
			// Example: with 9 characters, 9 > 9 is false and the key is accepted, giving 10; with
			// 10, the key is suppressed, so typing stops at 10 characters.
			e.SuppressKeyPress = txtPager.Text.Length > 9;
		}//End:txtPager_KeyDown
			
		private void txtPhoneNo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e){
			// Prevent key pressed from being entered if its NOT a valid TextBox edit character.
			if(MiscUtils.IsNavKey(e.KeyCode)) {
				e.SuppressKeyPress = false;
				return;
			}
			// The same rule with a limit of 52 characters: at 51 the key is accepted, and at 52 it
			// is suppressed.
			e.SuppressKeyPress = txtPhoneNo.Text.Length > 51;
		}//End:txtPhoneNo_KeyDown

		/// <summary>
		/// Resets the manual-control option set to no checked item, brings it to the front and
		/// disables it; ApplySecurity runs last, after these defaults are in place.
		/// </summary>
		private void OperatorManagementView_Load(object sender, System.EventArgs e) {
			opPrivilegeLevelControl.CheckedIndex = -1;
            opPrivilegeLevelControl.BringToFront();
            opPrivilegeLevelControl.Enabled = false;
			fieldSecurityComponent.ApplySecurity();
		}

		/// <summary>
		/// Looks the role up with the "getrolebyid" query and takes RoleName from the first row of
		/// the first table; when GotData reports no data, the empty string is returned.
		/// </summary>
		private string GetRoleNameByRoleId(Guid roleId) {
			string roleName = string.Empty;

			QueryParamList parameters = new QueryParamList();
			parameters.AddParam("RoleId", DbType.Guid, roleId);
			DataSet dsRoles = ClientData.GetResultSet("getrolebyid", parameters);
			if (MiscUtils.GotData(dsRoles)) {
				roleName = dsRoles.Tables[0].Rows[0]["RoleName"].ToString();
			}

			return roleName;
		}

		/// <summary>
		/// List of custom buttons that will show on operator management
		/// toolbar.
		/// </summary>
		public override CustomButtonInfo[] CustomButtons {
			// A non-admin or missing current operator gets the base buttons unchanged. For admins,
			// the base buttons (if any) are copied first and the two setup buttons are appended
			// after them. Each read builds new CustomButtonInfo objects and overwrites the
			// rolesButton and partitionButton fields.
			get {
				CustomButtonInfo[] buttonsParent = base.CustomButtons;

				if (ClientData.CurrentOperator == null || !ClientData.CurrentOperator.IsAdmin) {
					return buttonsParent;
				}

				List<CustomButtonInfo> customButtons = new List<CustomButtonInfo>();
				if (buttonsParent != null) {
					customButtons.AddRange(buttonsParent);
				}
                rolesButton = new CustomButtonInfo();
                // These ButtonKey strings must match the case labels in HandleButtonClick, or the
                // click reaches only the base handler.
                rolesButton.ButtonKey = "SetupRolesButton";
                rolesButton.CaptionKey = "OperatorView_SetupRoles";
                rolesButton.SmallImageKey = "UserRole";//Resource Image
                customButtons.Add(rolesButton);

				partitionButton = new CustomButtonInfo();
				partitionButton.ButtonKey = "SetupPartitions";
				partitionButton.CaptionKey = "String_SetupPartition";
				partitionButton.SmallImageKey = "SetupPartitions";//Resource Image
				customButtons.Add(partitionButton);
				return customButtons.ToArray();
			}
		}

        
		/// <summary>
		/// Operator Management custom button click.
		/// </summary>
		/// <param name="buttonKey">ButtonKey string.</param>
		public override void HandleButtonClick(string buttonKey) {
			// The base handler runs first for every key; keys other than the two below get no
			// further action here.
			base.HandleButtonClick(buttonKey);

			switch (buttonKey) {
				case "SetupRolesButton":
					DoRolesSetup();
					break;

				case "SetupPartitions":
					// The partition setup call comes before the clear and the two loads, so the
					// lists are rebuilt from whatever state the setup left.
					OpenPartitionSetup();

					//assigned and available partitions should also be refreshed
					ClearPartitionLists();
					LoadAvailablePartitions();
					LoadAssignedPartitions();
					break;
			}
		}

		/// <summary>
		/// Method to set up resource for each control.
		/// </summary>
		protected override void SetLanguageResource(){
			// Each caption is fetched by key and assigned to its control.
			try	{
				//Buttons
				string aText;

				aText = LanguageLoader.GetText("String_SetupPartition");
				this.btnSetupPartition.Text = aText;

				aText = LanguageLoader.GetText("OperatorView_SetupRoles");
				this.btnRoles.Text = aText;
		
				//Controls
				aText = LanguageLoader.GetText("OperatorView_LoginName");
				lblLoginName.Text = aText;

				aText = LanguageLoader.GetText("String_Password");
				lblPassword.Text = aText;

				aText = LanguageLoader.GetText("OperatorView_ConfirmPassword");
				lblConfirmPwd.Text = aText;

				aText = LanguageLoader.GetText("OperatorView_LogoffTime");
				lblLogoffTime.Text = aText;

				aText = LanguageLoader.GetText("OperatorView_AutoAckTime");
				lblAutoAcktime.Text = aText;

				aText = LanguageLoader.GetText("String_Enabled");
				chkEnabled.Text = aText;

				aText = LanguageLoader.GetText("OperatorView_Admin");
				chkAdmin.Text = aText;

				aText = LanguageLoader.GetText("OperatorView_UseLegacyMode");
				chkLegacyMode.Text = aText;

				aText = LanguageLoader.GetText("OperatorView_DisableLogoff");
				chkDisableLogoff.Text = aText;

				aText = LanguageLoader.GetText("Common_Minutes");
				lblLogoffmin.Text = aText;

				aText = LanguageLoader.GetText("Common_Seconds");
				// The label named lblAutoAckmin gets the Common_Seconds text, so auto-acknowledge
				// time is labelled in seconds while logoff time is in minutes.
				lblAutoAckmin.Text = aText;

				aText = LanguageLoader.GetText("OperatorView_LoginInfo");
				gboLoginInfo.Text = aText;

				aText = LanguageLoader.GetText("String_First_Name");
				lblFirstName.Text = aText;

				aText = LanguageLoader.GetText("String_Last_Name");
				lblLastName.Text = aText;

				aText = LanguageLoader.GetText("OperatorView_PhoneNum");
				lblPhoneNo.Text = aText;

				aText = LanguageLoader.GetText("OperatorView_EnableSMS");
				chkEnableSMS.Text = aText;

				aText = LanguageLoader.GetText("OperatorView_Provider");
				lblSMSProvider.Text = aText;

				aText = LanguageLoader.GetText("OperatorView_EnablePaging");
				chkEnablePaging.Text = aText;

				aText = LanguageLoader.GetText("OperatorView_PagerNum");
				lblPager.Text = aText;

				// The same OperatorView_Provider key serves both the SMS provider label and the
				// pager provider label.
				aText = LanguageLoader.GetText("OperatorView_Provider");
				lblProvider.Text = aText;

				aText = LanguageLoader.GetText("OperatorView_EnableEmail");
				chkEmail.Text = aText;

				aText = LanguageLoader.GetText("OperatorView_Email");
				lblEmail.Text = aText;

				aText = LanguageLoader.GetText("OperatorView_Role");
				lblRole.Text = aText;

				//Tabs
				aText = LanguageLoader.GetText("String_Personal");
				tpPersonal.Tab.Text = aText;

				aText = LanguageLoader.GetText("String_General");
				tpGeneral.Tab.Text = aText;

				aText = LanguageLoader.GetText("String_Partitions");
				tpPartitions.Tab.Text = aText;

				aText = LanguageLoader.GetText("OperatorView_Privileges");
				ultraTabPageControl3.Tab.Text = aText;

				aText = LanguageLoader.GetText("String_EventViewing");	
				tpEventViewing.Tab.Text = aText;
				

				//UltraGroupBox
				aText = LanguageLoader.GetText("OperatorView_PersonalInformation");	
				gbPersonal.Text = aText;
				
				aText = LanguageLoader.GetText("OperatorView_ImportPersonalInformation");
				btnImport.Text = aText;

				aText = LanguageLoader.GetText("OperatorView_AvailablePartitions");
				grdAvailablePartitions.Text= aText;

				aText = LanguageLoader.GetText("OperatorView_AssignedPartitions");
				grdAssignedPartitions.Text= aText;

				// These two toolbar labels are blanked rather than localized.
				tbAvailablePartitions.Text = string.Empty;
				tbAssignedPartitions.Text = string.Empty;

				// OperatorView_Privileges is also used above for the ultraTabPageControl3 tab
				// caption.
				aText = LanguageLoader.GetText("OperatorView_Privileges");
				tsAvailable.Text = aText;
				aText = LanguageLoader.GetText("OperatorView_PrivilegesAccessLevel");
				tsAssigned.Text = aText;
				
				aText = LanguageLoader.GetText("String_Privilege");
				grpbxPrivileges.Text = aText;

				aText = LanguageLoader.GetText("String_Oper_Info");
				lblInfo.Text = aText;

				// The option set must have at least three items, in the order full access, read
				// only and hidden; with fewer, these index lookups throw.
				opPrivilegeLevel.Items[0].DisplayText = LanguageLoader.GetText("OperatorView_FullAccess");
				opPrivilegeLevel.Items[1].DisplayText = LanguageLoader.GetText("OperatorView_ReadOnly");
				opPrivilegeLevel.Items[2].DisplayText = LanguageLoader.GetText("OperatorView_Hidden");
				//button
				aText = LanguageLoader.GetText("String_InvalidatePassword");
				btnInvalidatePassword.Text = aText;

				aText = LanguageLoader.GetText("String_ManualControlPrivilege");
				this.lblManualControlPrivilege.Text = aText;

				aText = LanguageLoader.GetText("String_NumberEventsRetainView");
				ultraLabel1.Text=aText;
			}catch(Exception){
				throw;
			}
		}//End Function SetLanguageResource

        #region IsOperatorEnabled
		/// <summary>
		/// Reads Enabled from the first row of the main table of the record being written. DBNull
		/// gives false, and the catch turns a missing column or a non-boolean value into false
		/// instead of an exception.
		/// </summary>
		private bool IsOperatorEnabled {
			get {
				bool result = false;
				DataRow operRow = base.bc.WriteData.Data.Tables[base.bc.WriteData.MainTable].Rows[0];
				if (operRow != null) {
					try {
						if (operRow.IsNull("Enabled")) {
							result = false;
						} else {
							result = (bool)operRow["Enabled"];
						}
					} catch {
						result = false;
					}
				}
				return result;
			}
		} // IsOperatorEnabled 
        #endregion

        #region IsOperatorAdmin
        /// <summary>
        /// Same pattern as IsOperatorEnabled, applied to the IsGlobalAdministrator column: null, a
        /// missing column or a non-boolean value all give false.
        /// </summary>
        private bool IsOperatorAdmin {
			get {
				bool result = false;
				DataRow operRow = base.bc.WriteData.Data.Tables[base.bc.WriteData.MainTable].Rows[0];
				if (operRow != null) {
					try {
						if (operRow.IsNull("IsGlobalAdministrator")) {
							result = false;
						} else {
							result = (bool) operRow["IsGlobalAdministrator"];
						}
					} catch {
						result = false;
					}
				}
				return result;
			}
		} // IsOperatorAdmin
        #endregion

		/// <summary>
		/// Returns OperLoginName from the first row of the main table; a DBNull value gives an
		/// empty string through ToString. There is no try here, so a missing column throws.
		/// </summary>
		private string OperatorLoginName {
			get {
				string result = string.Empty;
				DataRow operRow = base.bc.WriteData.Data.Tables[base.bc.WriteData.MainTable].Rows[0];
				if (operRow != null) {
					result = operRow["OperLoginName"].ToString();
				}
				return result;
			}
		}

		/// <summary>
		/// The comparison ignores case: "admin" or "ADMIN" gives true, while "Admin1" and an empty
		/// login give false.
		/// </summary>
		private bool SelectedIsSuperAdmin {
			get {
				return string.Compare("Admin", this.OperatorLoginName, true).Equals(0);
			}
		}
	}
}
