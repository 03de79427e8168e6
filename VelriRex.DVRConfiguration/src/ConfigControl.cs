/*
 * Shows video recorder server records in a grid and lets an operator add or edit them in the
 * detail fields below it. LoadDVRServers fills bdSource from DVRConfigurationClass.GetDVRServers.
 * The grid, the navigator and the data-bound fields all read from that one list. Selecting a row
 * runs grdDVR_AfterSelectChange, which takes the server id and vendor from the row, refreshes the
 * status bar and partitions, locks the fields, recomputes partition restrictions and pushes them
 * to the host. The host drives the rest: AddNewServer or SetEditMode(true) opens the fields, and
 * SaveDVRServer validates, writes and reloads. PreserveIPAddress must run before
 * DeleteExistngCamers so the address comparison has a baseline.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using VelriRex.DVR.Base;
using VelriRex.KnownObjects;
using VelriRex.Plugin.Common;
using VelriRex.BL.ClientDataHandler;
using System.Text;
using System.Linq;

namespace VelriRex.DVRConfiguration
{
	/// <summary>
	/// Settings panel for video recorder servers. The grid lists the rows of bdSource, the fields
	/// below show the current row, and saves go through DVRConfigurationClass. Edit mode enables
	/// either the grid or the fields, never both.
	/// </summary>
	public class ConfigControl : UserControl
	{
        /// <summary>
        /// Created once in the constructor. Server loading, zone loading, password conversion,
        /// saving, partition changes and event-log writes all go through this instance.
        /// </summary>
        private DVRConfigurationClass dvrclass;

		#region Public Properties

		/// <summary>
		/// "000" marks that no server is loaded; LoadDVRServers resets to it when the list is
		/// empty.
		/// </summary>
		private string _dvrid = "000";
		public string OperatorNumber { get; set; }

		/// <summary>
		/// AddNewServer sets this to 0 when it clears the fields for a new server; no other code in
		/// this class assigns it.
		/// </summary>
		public int DVRAction { get; set; }

		/// <summary>
		/// Reads and writes _dvrid. Row selection fills it from the DVRID cell, and CancelData
		/// fills it from the active row. SaveDVRServer sends it as the DVRID parameter. Partition
		/// calls parse it as a Guid.
		/// </summary>
		public string DVRServerID
		{
			get {return _dvrid;}
			set {_dvrid = value;}
		}
        /// <summary>
        /// Set from the selected row's DVRVendor cell and again from the vendor combo after each
        /// save attempt in SaveDVRServer.
        /// </summary>
        private int _dvrvendor;

		public int DVRVendor
		{
			get{ return _dvrvendor;}
			set{ _dvrvendor=value;}
		}
        
		private string _currentpwd=string.Empty;

		/// <summary>
		/// When true, AddNewServer refuses to start a new entry, shows a privilege message and
		/// reloads the list.
		/// </summary>
		public bool OperatorPartitioned { get; set; }

        #endregion Public Properties

        #region Event Handling

        /// <summary>
        /// Raised only for the Delete key in the grid, with this control as sender and the original
        /// KeyEventArgs, so the host decides what deleting means.
        /// </summary>
        public event System.EventHandler OnGrdDvrKeyDown;

        public delegate void PushRestrictionPriv(int restriction);
        /// <summary>
        /// Raised by InvokeApplyToolbarPriv with the restriction value held by
        /// fieldSecurityComponent.
        /// </summary>
        public event PushRestrictionPriv OnPushRestrictionPriv;

        #endregion Event Handling

        /// <summary>
        /// Holds the last value passed to SetEditMode.
        /// </summary>
        private bool bEditMode = false;
		/// <summary>
		/// Grid index of the most recently selected row. grdDVR_AfterSelectChange writes it, and
		/// ActiveGridSelect clamps it to the current row count.
		/// </summary>
		private int _lastActveRowIndex;
        public int DvrType;
        /// <summary>
        /// Starts empty, so an address compared against it before any SetEditMode_Objects call
        /// counts as changed.
        /// </summary>
        private string prevIP = string.Empty;

        #region Constructor

        /// <summary>
        /// InitializeComponent must come first; every control used below is created there.
        /// </summary>
        public ConfigControl()
		{
			InitializeComponent();
            // Guid.Empty loads the partition list with no server chosen. Each row selection
            // reloads it for that row's server id.
            PartitionHelper.LoadPartitionts(cboPartitionGroups, Guid.Empty);
            // Must exist before LoadDVRInformation or any save, since every data call in this
            // class goes through it.
            dvrclass = new DVR.Base.DVRConfigurationClass();
            txtIPAddress.Validating += new System.ComponentModel.CancelEventHandler(txtIPAddress_Validating);

            // Single-row selection keeps exactly one server behind the detail fields. Delete is
            // also turned off at grid level; the Delete key is instead reported through
            // OnGrdDvrKeyDown.
            this.grdDVR.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.grdDVR.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.grdDVR.KeyDown += new KeyEventHandler(grdDVR_KeyDown);
            // InitializeComponent creates this component and sets ScreenKey to an empty string, so
            // this assignment has to come after it.
            fieldSecurityComponent.ScreenKey = this.SecurityScreenName;
            // Overwrites the designer's fixed captions with localized text, so it must run after
            // InitializeComponent.
            this.SetLanguageResource();
            // Both removals target index 3, so they drop two neighbouring entries. The item with
            // DataValue 4 goes first, then the item with DataValue 5 shifts into index 3 and goes
            // second. From values 1..13 the list keeps 1, 2, 3 and 6..13. This must follow
            // InitializeComponent, which fills the list.
            this.cboVideoPackage.Items.RemoveAt(3);
            this.cboVideoPackage.Items.RemoveAt(3);
        }

        #endregion Constructor

        #region Internal Methods

        /// <summary>
        /// Returns 0 on every call. SetEditMode_Objects(true) enables the vendor combo again, so
        /// this must be called after entering edit mode for the combo to stay locked.
        /// </summary>
        public int DisableDvrVendorDropdown()
        {
            int retvalue = 0;
            this.cboVideoPackage.Enabled = false;
            return retvalue;
        }

        /// <summary>
        /// Builds the field captions from LanguageLoader lookups. Several captions join the fixed
        /// prefix "DVR" with one or two looked-up words through string.Format.
        /// </summary>
        private void SetLanguageResource()
        {
            this.tpGeneral.Text = VelriRex.Languages.LanguageLoader.GetText("String_General");
            this.label5.Text = string.Format("DVR {0} {1}", VelriRex.Languages.LanguageLoader.GetText("String_Server"), VelriRex.Languages.LanguageLoader.GetText("String_Type",true));
            lblIP.Text = string.Format("DVR {0} IP:", VelriRex.Languages.LanguageLoader.GetText("String_Server"));
            label1.Text = VelriRex.Languages.LanguageLoader.GetText("DVR_ServerName", true);
            label7.Text = string.Format("DVR {0} {1}", VelriRex.Languages.LanguageLoader.GetText("String_Server"), VelriRex.Languages.LanguageLoader.GetText("String_Time_Zone",true));
            label3.Text = string.Format("DVR {0}", VelriRex.Languages.LanguageLoader.GetText("DVR_UserName",true));
            label2.Text = VelriRex.Languages.LanguageLoader.GetText("String_Password", true);
            label4.Text = VelriRex.Languages.LanguageLoader.GetText("DVR_ConfirmPassword",true);
            label6.Text = VelriRex.Languages.LanguageLoader.GetText("String_Notification", true);
            this.chkEnabled.Text = VelriRex.Languages.LanguageLoader.GetText("String_Enabled");
            this.chkNotificationEnabled.Text = VelriRex.Languages.LanguageLoader.GetText("String_Enabled");
            this.lblPartition.Text = VelriRex.Languages.LanguageLoader.GetText("String_Partition_Group");
            // Until SetLastChange runs for a selected row, the status bar reads the localized
            // "last change" word followed by "unknown".
            ultraStatusBarLastUpdated.Text = string.Format("{0} {1} ", VelriRex.Languages.LanguageLoader.GetText("String_LastChange_Only",true), VelriRex.Languages.LanguageLoader.GetText("String_Unknown"));
        }

        /// <name>grdDVR_KeyDown</name>
        /// <summary>
        /// Raises OnGrdDvrKeyDown for the delete key and cancels the key press.  We should not allow to delete from here
        /// </summary>
        private void grdDVR_KeyDown( object sender, KeyEventArgs e )
		{
            // Only Delete is forwarded; every other key is dropped by the suppression below
            // without notifying anyone.
            if (e.KeyCode == Keys.Delete)
            {
                if (OnGrdDvrKeyDown!=null)
                {
                    OnGrdDvrKeyDown(this, e);
                }
                
            }
            
			// Every key press is suppressed, not only Delete, so the grid takes no keyboard input.
			// Delete is only reported to the host through OnGrdDvrKeyDown.
			e.SuppressKeyPress = true;
		}



		

		#region txtIPAddress_Validating
		/// <name>txtIPAddress_Validating</name>
        private void txtIPAddress_Validating( object sender, System.ComponentModel.CancelEventArgs e )
		{
		}
		#endregion

		#region ValidateIPAddress
		/// <name>ValidateIPAddress</name>
		private bool ValidateIPAddress()
		{
			// Returns true only when the ping reply status is Success. Any other status, or an
			// exception, shows the same unreachable message, puts the cursor in the address box
			// and returns false.
			try
			{
				bool bStatus = false;
				System.Net.NetworkInformation.Ping pingSender = new System.Net.NetworkInformation.Ping ();
				// Ping.Send blocks the UI thread until a reply arrives or the default timeout
				// passes. An empty address or an unresolvable name throws and lands in the catch
				// below, which shows the same message.
				System.Net.NetworkInformation.PingReply reply = pingSender.Send (txtIPAddress.Text);
				// A reply with any status other than Success, such as a timeout, counts as
				// unreachable.
				if (reply.Status == System.Net.NetworkInformation.IPStatus.Success)
				{
					bStatus = true;
				}
				else
				{
					MessageBox.Show(VelriRex.Languages.LanguageLoader.GetText("String_Dvr_Dest_Unreachable"),VelriRex.Languages.LanguageLoader.GetText("String_DVR_Configuration"),
						MessageBoxButtons.OK,MessageBoxIcon.Error,MessageBoxDefaultButton.Button1,MessageBoxOptions.ServiceNotification);
					txtIPAddress.Select();
				}
				return bStatus;
			}
			catch(Exception )
			{
				 MessageBox.Show(VelriRex.Languages.LanguageLoader.GetText("String_Dvr_Dest_Unreachable"),VelriRex.Languages.LanguageLoader.GetText("String_DVR_Configuration"),
					 MessageBoxButtons.OK,MessageBoxIcon.Error,MessageBoxDefaultButton.Button1,MessageBoxOptions.ServiceNotification);
				txtIPAddress.Select();
			}
			// Reached only through the catch block; the try block always returns first.
			return false;
		}
		#endregion

        #endregion Internal Methods

        #region Public Methods

        /// <name>LoadDVRInformation</name>
		public void LoadDVRInformation()
		{
            // LoadDVRServers rethrows its errors and this method has no catch, so a load failure
            // reaches the host before zones or security are touched.
            this.LoadDVRServers();
            LoadZoneInformation();
            // Applied after loading so the permissions cover the freshly bound controls.
            fieldSecurityComponent.ApplySecurity();
			// With no rows, nothing is activated and the fields stay empty.
			if(this.grdDVR != null && this.grdDVR.Rows.Count > 0)
			{
				// Activating and selecting the first row puts the bound fields and the server id
				// on that row.
				this.grdDVR.Rows[0].Activate();
                this.grdDVR.ActiveRow.Selected = true;
			}
		}

        /// <summary>
        /// Writes the computed value into the shared FieldSecurityComponent.Restriction, which
        /// InvokeApplyToolbarPriv later reads and passes to the host.
        /// </summary>
        public void ApplySubPrivilegeLevelSecurity()
        {
            // Restriction starts at None and changes only when no checked partition is
            // unrestricted. In that case the largest restriction among them wins. Example:
            // partitions with restrictions 2 and 3, neither being None, give 3. Adding one
            // partition with None keeps the result at None.
            FieldSecurityComponent.Restriction = (int)Enums.PartitionRestriction.None;
            // A null or empty checked list leaves Restriction at None.
            if (PartitionHelper.LoadedCheckedPartitionList != null && PartitionHelper.LoadedCheckedPartitionList.Count > 0)
            {
                // FirstOrDefault returning null means no checked partition has the None
                // restriction; only then is the maximum taken.
                if (PartitionHelper.LoadedCheckedPartitionList.Where(w => w.Restriction.Equals((int)Enums.PartitionRestriction.None)).FirstOrDefault() == null)
                    FieldSecurityComponent.Restriction = PartitionHelper.LoadedCheckedPartitionList.Max(w => w.Restriction);
            }

            // Lets the component apply whatever Restriction was just set to its registered fields.
            fieldSecurityComponent.ApplySubPrivilegeLevelSecurity();
        }
        #endregion Public Methods

        #region Public functions

        /// <summary>
        /// Restores a selection after a reload using the index saved by the last row selection.
        /// With no rows it does nothing.
        /// </summary>
        public void ActiveGridSelect()
        {
            if (this.grdDVR != null && this.grdDVR.Rows.Count > 0)
            {
                // Clamps the remembered index to the rows now present. Example: with 3 rows, a
                // remembered index of 5 activates row 2, and an index of 0 or less activates row
                // 0.
                if (this._lastActveRowIndex <= 0)
                {
                    this.grdDVR.Rows[0].Activate();
                }
                else if (this.grdDVR.Rows.Count - 1 < this._lastActveRowIndex)
                {
                    this.grdDVR.Rows[grdDVR.Rows.Count - 1].Activate();
                }
                else
                {
                    this.grdDVR.Rows[this._lastActveRowIndex].Activate();
                }
                // The row activated in the branches above is also marked selected, so the grid
                // highlight matches the bound fields.
                this.grdDVR.ActiveRow.Selected = true;
            }
        }

        #endregion Public functions

        #region Public Functions

        /// <summary>
        /// Counts the rows bdSource currently exposes, which is the set last returned by
        /// GetDVRServers.
        /// </summary>
        public int GetDVRServerCount()
		{
			return bdSource.Count;
		}
		#endregion

		

        

		#region DecryptPwd
		/// <name>DecryptPwd</name>
		public void DecryptPwd()
		{
            // Called with false, the reverse of the true call SaveDVRServer makes before storing.
            // The confirm box gets the same text, so the match check on save passes without
            // retyping.
            txtPwd.Text = dvrclass.EncryptDVRPassword(txtPwd.Text, false);
			txtCPwd.Text = txtPwd.Text;
		}
		#endregion

		#region Datbinding functions

		#region LoadZoneInformation
		/// <name>LoadZoneInformation</name>
		private void LoadZoneInformation()
		{
			// Failures are written to the event log and not rethrown, so a zone load error never
			// stops LoadDVRInformation.
			try
			{
				// An empty table is bound first, so a failed or empty zone load leaves the combo
				// empty instead of showing an earlier list.
				DataTable zoneloadTbl = new DataTable();
				cboServerZone.DataSource = zoneloadTbl;
                // The zone list is fetched after the empty table is bound, so the combo stays
                // empty if this call throws.
                DataTable zoneTbl = dvrclass.LoadZoneInformation();
				if(zoneTbl != null && zoneTbl.Rows.Count > 0 )
				{
					cboServerZone.DataSource = zoneTbl;				
					// The returned table must have columns named "DisplayMember" and
					// "ValueMember". ValueMember is what the ZoneID binding and SaveDVRServer read
					// as SelectedValue.
					cboServerZone.DisplayMember = "DisplayMember";
					cboServerZone.ValueMember = "ValueMember";
					return;
				}				
			}
			catch(Exception ex)
			{
                // Only logged; the combo keeps the empty table bound above.
                dvrclass.WriteToEventLog(ex, "LoadZoneInformation");
			}			
		}
		#endregion

		#region UnSetDataBindings
		/// <name>UnSetDataBindings</name>
		private void UnSetDataBindings()
		{
			// Clears every binding SetDataBindings adds, and also clears txtVendor, which
			// SetDataBindings never binds.
			txtIPAddress.DataBindings.Clear();
			txtServerName.DataBindings.Clear();
			txtUID.DataBindings.Clear();
			txtPwd.DataBindings.Clear();
			txtCPwd.DataBindings.Clear();
			txtDVRID.DataBindings.Clear();
			txtVendor.DataBindings.Clear();
			chkEnabled.DataBindings.Clear();
			this.chkNotificationEnabled.DataBindings.Clear();
			cboServerZone.DataBindings.Clear();
			this.cboVideoPackage.DataBindings.Clear();
		}
		#endregion

        #region SetDataBindings

        /// <name>SetDataBindings</name>
        private void SetDataBindings()
		{
			try
			{
				// With no rows, the existing bindings are left as they are.
				if(bdSource.Count <= 0)
					return;

                // Bindings are cleared first because binding a second time to the same control
                // property throws ArgumentException. Clearing lets this run again on every reload.
                UnSetDataBindings();
                // Each data member must name a column of the table GetDVRServers returns. A
                // missing name makes Add throw; the catch logs it, and the bindings after that one
                // are not added.
                txtIPAddress.DataBindings.Add(new Binding("Text", this.bdSource, "ServerIP"));
                txtServerName.DataBindings.Add(new Binding("Text", this.bdSource, "ServerName"));
                txtUID.DataBindings.Add(new Binding("Text", this.bdSource, "UserName"));
                // The password boxes show the column values as loaded. DecryptPwd converts them
                // back for display, and SaveDVRServer converts before writing.
                txtPwd.DataBindings.Add(new Binding("Text", this.bdSource, "Password"));
                txtCPwd.DataBindings.Add(new Binding("Text", this.bdSource, "ConfirmPwd"));
                txtDVRID.DataBindings.Add(new Binding("Text", this.bdSource, "DVRID"));
                chkEnabled.DataBindings.Add(new Binding("Checked", this.bdSource, "Active"));
                chkNotificationEnabled.DataBindings.Add(new Binding("Checked", this.bdSource, "EnableNotification"));
                // SelectedValue matches against the zone combo's ValueMember, so ZoneID must hold
                // the same id values as the zone table.
                cboServerZone.DataBindings.Add(new Binding("SelectedValue", this.bdSource, "ZoneID"));
                this.cboVideoPackage.DataBindings.Add(new Binding("Text", this.bdSource, "DVRVendor"));
			}
			catch(Exception ex)
			{
                dvrclass.WriteToEventLog(ex, "SetDataBindings");
			}
		}
		#endregion

		#region LoadDVRServers
		/// <name>LoadDVRServers</name>
		private void LoadDVRServers()
		{
			// Replaces bdSource's data with a fresh server list and refreshes bindings and the
			// type label. Any exception is rethrown to the caller.
			try
			{
                // GetDVRServers takes these conditions as a positional ArrayList, so their number
                // and order must be kept.
                ArrayList conds = new ArrayList();
                conds.Add(-1);
                conds.Add(2);
                conds.Add(0); 
                conds.Add("'000000'"); 
                conds.Add(0);
				DataTable dt = dvrclass.GetDVRServers(conds);
				// The result is assigned before the null check, so a null table leaves the grid
				// with no rows.
				bdSource.DataSource = dt;
				if(dt != null)
				{
					// An empty list resets the id to the placeholder and skips SetDataBindings,
					// leaving earlier bindings in place.
					if(dt.Rows.Count == 0)
					{
						//No Servers
						DVRServerID="000";
					}
					else
					{
                        // Rebinding is needed here because bdSource's DataSource has just been
                        // replaced.
                        SetDataBindings();
                        int mcount = bdSource.Count;
					}
				}

                // Runs on every path so the type label follows the reloaded selection.
                DVRVendorChanged();
				return;
			}
			catch(Exception)
			{
				// Errors reach the caller; in SaveDVRServer they end in its catch and are shown to
				// the operator.
				throw;
			}
		}
		#endregion

        #region SetLastChange
        /// <name>SetLastChange</name>
        public void SetLastChange(DateTime lastChange)
        {            
            // Example: a change at 14:05 yesterday reads "Yesterday 02:05 PM", and older dates use
            // the short date form. DateTime.Today is local time, so lastChange is compared as a
            // local value.
            string _datestring = lastChange.ToShortDateString();
            if (lastChange.Date == DateTime.Today)
                _datestring = VelriRex.Languages.LanguageLoader.GetText("String_Today");
            if (lastChange.Date == DateTime.Today.AddDays(-1))
                _datestring = VelriRex.Languages.LanguageLoader.GetText("String_Yesterday");
            
            // The time part uses a 12-hour clock with AM/PM, so 14:05 prints as "02:05 PM".
            ultraStatusBarLastUpdated.Text = string.Format("{0} {1} {2}", VelriRex.Languages.LanguageLoader.GetText("String_LastChange_Only", true), _datestring, string.Format("{0:hh:mm tt}", lastChange));
        }
        #endregion

        #endregion

        #region AddNewServer
        /// <name>AddNewServer</name>
		public bool AddNewServer()
		{
            // A partitioned operator takes the else branch below and cannot add servers from this
            // control.
            if ( !OperatorPartitioned )
            {
                // As in SaveDVRServer, an empty result means another server may be added.
                if (String.IsNullOrEmpty(dvrclass.CheckDVRServerLimit()))
                {
                    txtIPAddress.Text = "";
                    txtServerName.Text = "";
                    txtUID.Text = "";
                    txtPwd.Text = "";
                    txtCPwd.Text = "";
                    // New servers start enabled with notifications off.
                    this.chkEnabled.Checked = true;
                    this.chkNotificationEnabled.Checked = false;
                    // Looks up the id for the local machine's standard time zone name, so a new
                    // server defaults to the operator's own zone.
                    int tzid = ClientData.GetTimeZoneId(TimeZone.CurrentTimeZone.StandardName);
                    // A non-positive id for the local standard time zone name falls back to 30,
                    // the same value the ZoneID column uses as its DefaultValue.
                    cboServerZone.SelectedValue = tzid > 0 ? tzid : 30;
                    // Enables the fields and disables the grid. SetEditMode also captures the now
                    // empty address into prevIP.
                    SetEditMode(true);
                    DVRAction = 0;
                    return true;
                }
                else
                {
                    // Unlike SaveDVRServer, the text returned by CheckDVRServerLimit is not shown
                    // here; a fixed localized message is shown instead.
                    MessageBox.Show(VelriRex.Languages.LanguageLoader.GetText("String_Dvr_Contact_Tech"), VelriRex.Languages.LanguageLoader.GetText("DVR_Configuration"), MessageBoxButtons.OK, MessageBoxIcon.Error);                    
                    SetEditMode(false);
                }
            }
            else
            {
                MessageBox.Show(VelriRex.Languages.LanguageLoader.GetText("String_Dvr_AdminPrivilege") + Environment.NewLine + VelriRex.Languages.LanguageLoader.GetText("String_Partition_CamConfig"), VelriRex.Languages.LanguageLoader.GetText("String_DVR_Configuration"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                SetEditMode(false);
                // Reloading puts the fields back on the stored rows after the refusal.
                LoadDVRServers();
            }
            // Both refusal paths end here with false, meaning no new entry was started.
            return false;
		}
		#endregion

		#region DeleteExistingCameras
		/// <name>DeleteExistngCamers</name>
		public bool DeleteExistngCamers()
		{
            bool sRet = false;

            // TempIPAddress comes from PreserveIPAddress, and both sides are trimmed. If
            // PreserveIPAddress was never called, the value is null, every address counts as
            // changed and the operator is asked.
            if (TempIPAddress != txtIPAddress.Text.Trim())
            {
                if (MessageBox.Show(VelriRex.Languages.LanguageLoader.GetText("String_Dvr_SvrIpChanged"),
                    VelriRex.Languages.LanguageLoader.GetText("String_DVR_Configuration"), MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Partition cleanup runs before the cameras are deleted because it finds the
                    // cameras through GetDVRCameras for this server. Guid.Parse throws
                    // FormatException while DVRServerID still holds the "000" placeholder.
                    DeleteCameraFromPartition(DVRServerID, null);
                    ClientData.DVRCameraDelete(Guid.Parse(DVRServerID));
                    sRet = true;
                }
            }
            else
                sRet = true;
            // True when the address is unchanged or the operator agreed. Answering No returns
            // false and removes nothing.
            return sRet;
		}

        /// <summary>
        /// With a CamID, only that camera is removed from its partition. With CamID null, the
        /// cameras are looked up for _dvrid, the currently selected server, and each is removed.
        /// </summary>
        public void DeleteCameraFromPartition(string DvrID, string CamID)
        {
            try
            {
                if (CamID != null)
                {
                    // Guid.Parse throws FormatException for text that is not a Guid; the catch
                    // below logs it and rethrows.
                    dvrclass.DeleteFromDevicePartition(Guid.Parse(CamID));
                }
                else
                {
                    DataTable camerogrid = dvrclass.GetDVRCameras(this._dvrid);
                    if (camerogrid != null && camerogrid.Rows.Count > 0)
                    {
                        foreach (DataRow drow in camerogrid.Rows)
                        {
                            // caObjectID must hold a Guid; the unboxing cast does not convert
                            // strings.
                            dvrclass.DeleteFromDevicePartition((System.Guid)drow["caObjectID"]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged and then rethrown, so DeleteExistngCamers stops before the camera delete
                // when partition cleanup fails.
                dvrclass.WriteToEventLog(ex, "DeleteCameraFromPartition");
                throw;
            }
        }

		#endregion

        #region DVRIpExists
        /// <name>DVRIpExists</name>
        public bool DVRIpExists()
        {
            // The address is passed as typed, without the trimming PreserveIPAddress applies to
            // its copy.
            return ClientData.DVRServerIPExists(txtIPAddress.Text);
        }
        #endregion

        #region SaveDVRServer
        /// <name>SaveDVRServer</name>
        public bool SaveDVRServer(int _vendor, int _type)
		{
            // Returns true only when SaveDVRServers reports success and no later step throws.
            // Every validation failure shows a message and returns false.
            bool retvalue = false;
            string checkload = string.Empty;

            // Only _type 1 is checked against the server limit. An empty string means another
            // server is allowed; any other text is shown as the reason.
            if (_type == 1)
                checkload = dvrclass.CheckDVRServerLimit();

            if (!String.IsNullOrEmpty(checkload))
            {
                MessageBox.Show(checkload + Environment.NewLine + VelriRex.Languages.LanguageLoader.GetText("String_Partition_CamConfig"),
                              VelriRex.Languages.LanguageLoader.GetText("String_DVR_Configuration"),
                              MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
            {
                bool bvalid = false;
                bool ipexists = false;
                try
                {
                    // IsNullOrEmpty lets whitespace-only values through. The message lists all six
                    // required fields whichever one is blank.
                    if (string.IsNullOrEmpty(txtIPAddress.Text) ||
                            string.IsNullOrEmpty(txtServerName.Text) ||
                            string.IsNullOrEmpty(txtUID.Text) ||
                            string.IsNullOrEmpty(txtPwd.Text) ||
                            string.IsNullOrEmpty(txtCPwd.Text) ||
                            string.IsNullOrEmpty(cboServerZone.Text))
                    {
                        StringBuilder strBld = new StringBuilder();
                        strBld.Append(VelriRex.Languages.LanguageLoader.GetText("String_DVR_Server_IP") + Environment.NewLine);
                        strBld.Append(VelriRex.Languages.LanguageLoader.GetText("DVR_ServerName") + Environment.NewLine);
                        strBld.Append(VelriRex.Languages.LanguageLoader.GetText("DVR_Server_Time_Zone") + Environment.NewLine);
                        strBld.Append(VelriRex.Languages.LanguageLoader.GetText("DVR_UserName") + Environment.NewLine);
                        strBld.Append(VelriRex.Languages.LanguageLoader.GetText("String_Password") + Environment.NewLine);
                        strBld.Append(VelriRex.Languages.LanguageLoader.GetText("DVR_ConfirmPassword") + Environment.NewLine +
                        VelriRex.Languages.LanguageLoader.GetText("String_CannotBeBlank"));

                        MessageBox.Show(strBld.ToString(), VelriRex.Languages.LanguageLoader.GetText("DVR_Configuration"),
                                   MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        // _type 1 always gets the duplicate address lookup. _type 2 gets it only
                        // when the address differs from prevIP, so saving an unchanged address
                        // skips the lookup.
                        if (_type == 1 || (_type == 2 && !prevIP.Equals(txtIPAddress.Text)))
                            ipexists = DVRIpExists();
                        if (!ipexists)
                        {
                            // Only vendor 5 must answer a ping before saving; other vendors skip
                            // the reachability test.
                            if (_vendor == 5)
                                bvalid = ValidateIPAddress();
                            else
                                bvalid = true;
                            if (bvalid)
                            {
                                // Ordinal, case-sensitive comparison, so "Abc" and "abc" count as
                                // a mismatch.
                                if (txtPwd.Text == txtCPwd.Text)
                                {
                                    QueryParamList paramlist = new QueryParamList();
                                    paramlist.AddParam("ServerIP", System.Data.DbType.String, txtIPAddress.Text);
                                    paramlist.AddParam("ServerName", System.Data.DbType.String, txtServerName.Text);
                                    paramlist.AddParam("UID", System.Data.DbType.String, txtUID.Text);
                                    // The password goes out converted with EncryptDVRPassword(...,
                                    // true). DecryptPwd applies the false direction to show it
                                    // again.
                                    paramlist.AddParam("PWD", System.Data.DbType.String, dvrclass.EncryptDVRPassword(txtPwd.Text, true));
                                    paramlist.AddParam("Enabled", System.Data.DbType.Boolean, chkEnabled.Checked);
                                    paramlist.AddParam("NotifyEnabled", System.Data.DbType.Boolean, chkNotificationEnabled.Checked);
                                    // A null SelectedItem or SelectedValue throws here and ends in
                                    // the catch below, so nothing is saved.
                                    paramlist.AddParam("DVRVendor", System.Data.DbType.Int32, this.cboVideoPackage.SelectedItem.DataValue);
                                    paramlist.AddParam("Type", System.Data.DbType.Int32, _type);
                                    paramlist.AddParam("DVRID", System.Data.DbType.String, _dvrid);
                                    // SelectedValue is converted through its string form, so a
                                    // null SelectedValue throws here and the catch below shows the
                                    // message.
                                    paramlist.AddParam("ZoneID", System.Data.DbType.Int32, Convert.ToInt32(cboServerZone.SelectedValue.ToString()));

                                    // Partition membership is added only when the save reports
                                    // success.
                                    bool saved = dvrclass.SaveDVRServers(paramlist);
                                    if (saved)
                                    {
                                        // Guid.Parse throws FormatException when _dvrid is not a
                                        // Guid, such as the "000" placeholder. The exception
                                        // reaches the catch below after the save has already run,
                                        // and the method returns false.
                                        dvrclass.AddToDevicePartition(Guid.Parse(_dvrid));
                                    }

                                    // Runs whether or not the save succeeded, so DVRVendor follows
                                    // the combo after any completed save attempt.
                                    DVRVendor = Convert.ToInt32(this.cboVideoPackage.SelectedItem.DataValue);
                                    // The reload rebinds the fields to the stored rows. An
                                    // exception from it lands in the catch below and the method
                                    // returns false.
                                    LoadDVRServers();
                                    paramlist = null;
                                    // Only the result of SaveDVRServers decides the return value.
                                    retvalue = saved;

                                }
                                else
                                {
                                    MessageBox.Show(VelriRex.Languages.LanguageLoader.GetText("String_DVR_PasswordMismatch"),
                                        VelriRex.Languages.LanguageLoader.GetText("DVR_Configuration"), MessageBoxButtons.OK,
                                        MessageBoxIcon.Information);
                                    // Focus goes to the confirm box so the operator can retype it.
                                    txtCPwd.Focus();
                                }
                            }
                        }
                        else
                        {
                            MessageBox.Show(VelriRex.Languages.LanguageLoader.GetText("String_DVR_IPAlreadyExists"),
                                        VelriRex.Languages.LanguageLoader.GetText("DVR_Configuration"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception during validation or saving is shown as its raw message, and
                    // the method returns false.
                    MessageBox.Show(ex.Message);
                }

            }
            return retvalue;
            
		}
		#endregion

		#region SetEditMode()
		/// <name>SetEditMode</name>
		public void SetEditMode(bool bEnable)
		{
			try
			{
				// The grid and navigator are disabled while editing so the current row cannot move
				// under the bound fields. Leaving edit mode enables them again.
				bEditMode = bEnable;
				// The grid is set before the fields. SetEditMode_Objects also records prevIP,
				// which SaveDVRServer later reads.
				SetEditMode_Grid(bEnable);
				SetEditMode_Objects(bEnable);
			}
			catch(Exception)
			{
				throw;
			}

			
		}
		#endregion

		#region SetEditMode_Grid
		/// <name>SetEditMode_Grid</name>
		private void SetEditMode_Grid(bool bEnable)
		{
			try
			{
				// Always the inverse of the field state, so the grid and the fields are never
				// enabled together.
				grdDVR.Enabled = !bEnable;
				this.bdNav.Enabled = !bEnable;
			}
			catch(Exception)
			{
				throw;
			}
		}
		#endregion


        /// <summary>
        /// Set by PreserveIPAddress; DeleteExistngCamers compares the current address against it.
        /// </summary>
        private string TempIPAddress { get; set; }

        /// <summary>
        /// Call before the address can be edited, so DeleteExistngCamers compares the edited
        /// address against the trimmed value saved here.
        /// </summary>
        public void PreserveIPAddress()
        {
            TempIPAddress = txtIPAddress.Text.Trim();
        }

		#region SetEditMode_Objects
		/// <name>SetEditMode_Objects</name>
		public void SetEditMode_Objects(bool bEnable)
		{
			try
			{
				this.txtIPAddress.Enabled = bEnable;
                // prevIP is captured on every enable or disable, so it holds the address as it was
                // when edit mode was entered. SaveDVRServer compares against it to decide whether
                // an edited server needs the duplicate check. AddNewServer clears the address box
                // first, so prevIP is empty for a new server.
                prevIP = txtIPAddress.Text;
				this.txtServerName.Enabled = bEnable;
                this.txtUID.Enabled = bEnable;
                this.txtPwd.Enabled = bEnable;
                this.txtCPwd.Enabled = bEnable;
                this.chkEnabled.Enabled = bEnable;
                this.chkNotificationEnabled.Enabled = bEnable;
                this.cboServerZone.Enabled = bEnable;
                this.cboVideoPackage.Enabled = bEnable;
                // The partition combo follows the same enable state as the other detail fields.
                this.cboPartitionGroups.Enabled = bEnable;
				
			}

			catch (Exception ex)
			{
                // Logged only. Controls after the failing one keep their previous enable state.
                dvrclass.WriteToEventLog(ex, "SetEditMode_Objects");
			}
		}
		#endregion

        /// <summary>
        /// Gives the host the same binding source the grid and fields use, so position changes made
        /// through it move the fields too.
        /// </summary>
        public BindingSource GetDvrGrid 
        {
            get
            {
                // The designer binds the grid to bdSource, so this returns that binding source.
                // Any other DataSource makes the cast throw.
                return (BindingSource)this.grdDVR.DataSource; 
            } 
        }

        #region Video Package
        /// <summary>
        /// Sets the type label from the vendor combo. The selected DataValue is cast to DVRTYPES
        /// and passed to GetDVRName; with nothing selected the label reads "None".
        /// </summary>
        private void DVRVendorChanged()
        {
            if (this.cboVideoPackage.SelectedItem != null)
            {
                // The unboxing cast requires DataValue to be boxed as an int, which is how the
                // designer fills the items.
                lblDVRType.Text = DVRConfigurationClass.GetDVRName((DVRTYPES)this.cboVideoPackage.SelectedItem.DataValue);
            }
            else
            {
                lblDVRType.Text = "None";
            }
        }
        #endregion

        #region Events
        
		/// <summary>
		/// Runs for each selection change on the grid and does nothing when there is no active row.
		/// </summary>
		private void grdDVR_AfterSelectChange( object sender, Infragistics.Win.UltraWinGrid.AfterSelectChangeEventArgs e )
		{
			if(this.grdDVR.ActiveRow != null)
			{
				Infragistics.Win.UltraWinGrid.UltraGridRow gridRow = this.grdDVR.ActiveRow;
				 // Vendor and id are taken from the row first because the partition load below
				 // depends on the id.
				 DVRVendor = Convert.ToInt32(gridRow.Cells["DVRVendor"].Value);
				// DBNull.ToString gives an empty string, which later fails Guid.Parse in the
				// partition reload.
				_dvrid = gridRow.Cells["DVRID"].Value.ToString();
				try
				{
				    // A DBNull password cell gives an empty string and shows the warning, but the
				    // row stays selected.
				    if( string.IsNullOrEmpty(gridRow.Cells["Password"].Value.ToString().TrimStart().TrimEnd()))
					    MessageBox.Show(VelriRex.Languages.LanguageLoader.GetText("String_DVR_PWD_NULL"));

                    //Last Change
                    object change = gridRow.Cells.Exists("lastUpdated") ? gridRow.Cells["lastUpdated"].Value : null;
                    if (change != null && change != DBNull.Value)
                        SetLastChange(((DateTime)change));
                    else
                        SetLastChange(DateTime.UtcNow);

                    // Saved only when the block above finishes, for ActiveGridSelect to restore
                    // after a reload.
                    _lastActveRowIndex = gridRow.Index;
				}
				catch{}
                DVRVendorChanged();
                // DVRServerID reads the _dvrid taken from this row above, so the partition list
                // matches the selected server.
                PartitionHelper.LoadPartitionts(cboPartitionGroups, Guid.Parse(DVRServerID));
                // Reapplied after the partition reload so the newly filled combo gets its
                // permissions.
                fieldSecurityComponent.ApplySecurity();
                // Fields are locked on every selection change, so a newly selected row is
                // read-only until SetEditMode(true).
                SetEditMode_Objects(false);

                // Must run before InvokeApplyToolbarPriv, which pushes the Restriction this call
                // computes.
                this.ApplySubPrivilegeLevelSecurity();

                InvokeApplyToolbarPriv();
			}
		}
        
        /// <summary>
        /// Does nothing when no handler is attached. Otherwise it passes the restriction computed
        /// by ApplySubPrivilegeLevelSecurity to the host.
        /// </summary>
        public void InvokeApplyToolbarPriv()
        {
            if (OnPushRestrictionPriv != null)
            {
                OnPushRestrictionPriv(fieldSecurityComponent.Restriction);
            }
        }

        
        private void bdSource_AddingNew(object sender, AddingNewEventArgs e)
		{
            
		}

        /// <summary>
        /// After discarding edits, the server id is read back from the active row so later saves
        /// target that row's server.
        /// </summary>
        public void CancelData()
        {
            // Discards uncommitted edits in the bound fields for the current row.
            bdSource.CancelEdit();
            if (grdDVR.ActiveRow != null)
            {
                Infragistics.Win.UltraWinGrid.UltraGridRow row = this.grdDVR.ActiveRow;
                DVRServerID = row.Cells["DvrID"].Value.ToString();
            }
        }

		
		private void bdSource_PositionChanged( object sender, System.EventArgs e )
		{
			// Keeps the grid selection on the navigator's position; a single row needs no update.
			if(this.bdSource.Count > 1)
			{
                this.grdDVR.Rows[bdSource.Position].Selected = true;
			}
		}
        private void txtPwd_TextChanged( object sender, System.EventArgs e )
        {

        }
        private void grdDVR_DragLeave( object sender, System.EventArgs e )
        {

        }

        #endregion

        #region ui events

        /// <summary>
        /// Runs once when the control is first shown, after the constructor. It locks the fields,
        /// sets the type label and localizes the grid headers.
        /// </summary>
        private void ConfigControl_Load(object sender, EventArgs e)
        {
            SetEditMode(false);
            DVRVendorChanged();
            SetGridLanguage();
        }

        #endregion

        /// <summary>
        /// Skips everything until the grid band has columns. Each key used below must name a column
        /// of that band.
        /// </summary>
        private void SetGridLanguage()
        {
            if (this.grdDVR.DisplayLayout.Rows.Band.Columns.Count > 0)
            {
                this.grdDVR.DisplayLayout.Rows.Band.Columns["ServerName"].Header.Caption = VelriRex.Languages.LanguageLoader.GetText("DVR_ServerName");
                this.grdDVR.DisplayLayout.Rows.Band.Columns["ServerIP"].Header.Caption = VelriRex.Languages.LanguageLoader.GetText("String_Server_IP_Address");
                this.grdDVR.DisplayLayout.Rows.Band.Columns["Active"].Header.Caption = VelriRex.Languages.LanguageLoader.GetText("String_Active");
                this.grdDVR.DisplayLayout.Rows.Band.Columns["ZoneId"].Header.Caption = VelriRex.Languages.LanguageLoader.GetText("String_Zone");
                this.grdDVR.DisplayLayout.Rows.Band.Columns["LastUpdated"].Header.Caption = VelriRex.Languages.LanguageLoader.GetText("String_LastUpdated");
                // An empty or whitespace AppTimeFormat falls back to the designer format.
                this.grdDVR.DisplayLayout.Rows.Band.Columns["LastUpdated"].Format = !string.IsNullOrWhiteSpace(AppTimeFormat) ? AppTimeFormat : "MM/dd/yyyy hh:mm:ss tt";
            }
        }

        /// <summary>
        /// Used to Apply security
        /// </summary>
        public void ApplySecurity()
        {
            // Reapplies field permissions without reloading data.
            if (this.fieldSecurityComponent != null)
            {
                fieldSecurityComponent.ApplySecurity();
            }
        }


        #region Local variables Accesssor

        #region Public properties
        /// <summary>
        /// ApplySubPrivilegeLevelSecurity writes Restriction through this property, and
        /// InvokeApplyToolbarPriv reads it through the field.
        /// </summary>
        public FieldSecurityComponent FieldSecurityComponent
        {
            get
            {
                return this.fieldSecurityComponent;
            }
        }
        #endregion

        #endregion

        #region DVR SecurityPermissions
        /// <summary>
        /// The constructor copies this fixed key into fieldSecurityComponent.ScreenKey to select
        /// this screen's permissions.
        /// </summary>
        public string SecurityScreenName
        {
            get
            {

                return "DVR Configuration";
            }
        }
        #endregion DVR SecurityPermissions

        
        /// <summary>
        /// Entries must match DataValue items of cboVideoPackage.
        /// </summary>
        int[] motionDvrs = new int[] { 1, 2, 10, 11, 12, 13 };
        
        #region SelectionChanged

        /// <summary>
        /// Shows or hides the notification group for the chosen vendor value. With no selection the
        /// group keeps its current visibility.
        /// </summary>
        private void cboVideoPackage_SelectionChanged(object sender, EventArgs e)
        {
            if (this.cboVideoPackage.SelectedItem == null)
                return;
            // IndexOf returns -1 when the value is absent, so the notification group shows only
            // for values in motionDvrs. Example: 11 shows it, 6 hides it.
            this.ultraGroupBox1.Visible = Array.IndexOf(this.motionDvrs, Telratix.Common.MiscUtils.NullableIntToInt(this.cboVideoPackage.SelectedItem.DataValue)) > -1;
        }
        #endregion

        /// <summary>
        /// Read only by SetGridLanguage, which runs from ConfigControl_Load, so a value set after
        /// Load does not change the column format.
        /// </summary>
        public string AppTimeFormat { get; set; }

        #region Component Designer generated code

        /// <summary>
        /// Container for components created with it, such as bdSource, bdNav, errorProvider1 and
        /// fieldSecurityComponent; Dispose releases them.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private Infragistics.Win.UltraWinGrid.UltraGrid grdDVR;
        private System.Windows.Forms.BindingNavigator bdNav;
        private System.Windows.Forms.ToolStripLabel bindingNavigatorCountItem;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMoveFirstItem;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMovePreviousItem;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator;
        private System.Windows.Forms.ToolStripTextBox bindingNavigatorPositionItem;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator1;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMoveNextItem;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMoveLastItem;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator2;
        private System.Windows.Forms.TabControl tbMain;
        private System.Windows.Forms.TabPage tpGeneral;
        /// <summary>
        /// Designer-time data set whose single table gives the grid and bindings their column
        /// layout before any server list is loaded.
        /// </summary>
        private System.Data.DataSet dsConfig;
        private System.Data.DataTable tblConfig;
        /// <summary>
        /// The one list behind the grid, the navigator and every field binding. It starts on
        /// dsConfig, and LoadDVRServers replaces its DataSource with each loaded table.
        /// </summary>
        private System.Windows.Forms.BindingSource bdSource;
        private System.Data.DataColumn dataColumn1;
        private System.Data.DataColumn dataColumn2;
        private System.Data.DataColumn dataColumn3;
        private System.Data.DataColumn dataColumn4;
        private Infragistics.Win.Misc.UltraGroupBox grpServer;
        private System.Windows.Forms.TextBox txtServerName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtIPAddress;
        private System.Windows.Forms.Label lblIP;
        private Infragistics.Win.Misc.UltraGroupBox grpUser;
        private System.Windows.Forms.TextBox txtPwd;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtUID;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox chkEnabled;
        private System.Windows.Forms.TextBox txtCPwd;
        private System.Windows.Forms.Label label4;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private System.Windows.Forms.CheckBox chkNotificationEnabled;
        private System.Windows.Forms.Label label6;
        private System.Data.DataColumn dataColumn5;
        private System.Data.DataColumn dataColumn6;
        private System.Data.DataColumn dataColumn7;
        private System.Data.DataColumn dataColumn8;
        private System.Data.DataColumn dataColumn9;
        private System.Windows.Forms.TextBox txtDVRID;
        private System.Windows.Forms.TextBox txtVendor;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblDVRType;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cboServerZone;
        private System.Data.DataColumn dataColumn10;
        /// <summary>
        /// Maps controls to security keys through SetSecurityKey in InitializeComponent. Controls
        /// sharing a key, such as both password boxes and their labels, are governed together.
        /// </summary>
        private FieldSecurityComponent fieldSecurityComponent;
        private System.Data.DataColumn dataColumn11;
        private Infragistics.Win.UltraWinStatusBar.UltraStatusBar ultraStatusBarLastUpdated;
        /// <summary>
        /// Holds the vendor values the save sends as DVRVendor. The constructor removes two of the
        /// designer items.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cboVideoPackage;
        /// <summary>
        /// Public so the host can reach the partition checklist that PartitionHelper fills for the
        /// selected server.
        /// </summary>
        public Infragistics.Win.UltraWinEditors.UltraComboEditor cboPartitionGroups;
        protected Infragistics.Win.Misc.UltraLabel lblPartition;

        /// <summary>
        /// Disposes the component container only when called from Dispose(true); child controls are
        /// released by the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds every control, the eleven grid columns with their matching eleven table columns,
        /// the navigator and the thirteen vendor items. It also attaches the handlers for grid
        /// selection, binding position, vendor selection and Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("tblConfig", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ServerName");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ServerIP");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("EnableNotification");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DVRID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("UserName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Password");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ConfirmPwd");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Active");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn9 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DVRVendor", -1, null, 0, Infragistics.Win.UltraWinGrid.SortIndicator.Descending, false);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn10 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ZoneID");
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn11 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("LastUpdated");
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigControl));
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem5 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem6 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem7 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem8 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem9 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem10 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem11 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem12 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem13 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            this.chkNotificationEnabled = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtCPwd = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtPwd = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtUID = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.cboServerZone = new System.Windows.Forms.ComboBox();
            this.chkEnabled = new System.Windows.Forms.CheckBox();
            this.txtServerName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtIPAddress = new System.Windows.Forms.TextBox();
            this.lblIP = new System.Windows.Forms.Label();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.grdDVR = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.bdSource = new System.Windows.Forms.BindingSource(this.components);
            this.dsConfig = new System.Data.DataSet();
            this.tblConfig = new System.Data.DataTable();
            this.dataColumn1 = new System.Data.DataColumn();
            this.dataColumn2 = new System.Data.DataColumn();
            this.dataColumn3 = new System.Data.DataColumn();
            this.dataColumn4 = new System.Data.DataColumn();
            this.dataColumn5 = new System.Data.DataColumn();
            this.dataColumn6 = new System.Data.DataColumn();
            this.dataColumn7 = new System.Data.DataColumn();
            this.dataColumn8 = new System.Data.DataColumn();
            this.dataColumn9 = new System.Data.DataColumn();
            this.dataColumn10 = new System.Data.DataColumn();
            this.dataColumn11 = new System.Data.DataColumn();
            this.bdNav = new System.Windows.Forms.BindingNavigator(this.components);
            this.bindingNavigatorCountItem = new System.Windows.Forms.ToolStripLabel();
            this.bindingNavigatorMoveFirstItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorMovePreviousItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.bindingNavigatorPositionItem = new System.Windows.Forms.ToolStripTextBox();
            this.bindingNavigatorSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.bindingNavigatorMoveNextItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorMoveLastItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tbMain = new System.Windows.Forms.TabControl();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.ultraStatusBarLastUpdated = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
            this.txtVendor = new System.Windows.Forms.TextBox();
            this.txtDVRID = new System.Windows.Forms.TextBox();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.grpUser = new Infragistics.Win.Misc.UltraGroupBox();
            this.grpServer = new Infragistics.Win.Misc.UltraGroupBox();
            this.cboPartitionGroups = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.cboVideoPackage = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lblPartition = new Infragistics.Win.Misc.UltraLabel();
            this.lblDVRType = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.fieldSecurityComponent = new FieldSecurityComponent(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDVR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsConfig)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblConfig)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdNav)).BeginInit();
            this.bdNav.SuspendLayout();
            this.tbMain.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraStatusBarLastUpdated)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpUser)).BeginInit();
            this.grpUser.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpServer)).BeginInit();
            this.grpServer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboPartitionGroups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboVideoPackage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // chkNotificationEnabled
            // 
            this.chkNotificationEnabled.AutoSize = true;
            this.chkNotificationEnabled.Location = new System.Drawing.Point(182, 11);
            this.chkNotificationEnabled.Name = "chkNotificationEnabled";
            this.fieldSecurityComponent.SetSecurityKey(this.chkNotificationEnabled, "Enable Notification");
            this.chkNotificationEnabled.Size = new System.Drawing.Size(65, 17);
            this.chkNotificationEnabled.TabIndex = 4;
            this.chkNotificationEnabled.Text = "Enabled";
            this.chkNotificationEnabled.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(40, 12);
            this.label6.Name = "label6";
            this.fieldSecurityComponent.SetSecurityKey(this.label6, "Enable Notification");
            this.label6.Size = new System.Drawing.Size(92, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "DVR Notification :";
            // 
            // txtCPwd
            // 
            this.txtCPwd.Location = new System.Drawing.Point(182, 81);
            this.txtCPwd.Name = "txtCPwd";
            this.txtCPwd.PasswordChar = '*';
            this.fieldSecurityComponent.SetSecurityKey(this.txtCPwd, "Password");
            this.txtCPwd.Size = new System.Drawing.Size(180, 20);
            this.txtCPwd.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(37, 84);
            this.label4.Name = "label4";
            this.fieldSecurityComponent.SetSecurityKey(this.label4, "Password");
            this.label4.Size = new System.Drawing.Size(97, 13);
            this.label4.TabIndex = 4;
            this.label4.Text = "Confirm Password :";
            // 
            // txtPwd
            // 
            this.txtPwd.Location = new System.Drawing.Point(182, 50);
            this.txtPwd.Name = "txtPwd";
            this.txtPwd.PasswordChar = '*';
            this.fieldSecurityComponent.SetSecurityKey(this.txtPwd, "Password");
            this.txtPwd.Size = new System.Drawing.Size(180, 20);
            this.txtPwd.TabIndex = 3;
            this.txtPwd.TextChanged += new System.EventHandler(this.txtPwd_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(37, 53);
            this.label2.Name = "label2";
            this.fieldSecurityComponent.SetSecurityKey(this.label2, "Password");
            this.label2.Size = new System.Drawing.Size(62, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Password  :";
            // 
            // txtUID
            // 
            this.txtUID.Location = new System.Drawing.Point(182, 19);
            this.txtUID.Name = "txtUID";
            this.fieldSecurityComponent.SetSecurityKey(this.txtUID, "DVR User Name");
            this.txtUID.Size = new System.Drawing.Size(264, 20);
            this.txtUID.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(37, 22);
            this.label3.Name = "label3";
            this.fieldSecurityComponent.SetSecurityKey(this.label3, "DVR User Name");
            this.label3.Size = new System.Drawing.Size(95, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "DVR User Name  :";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(37, 119);
            this.label7.Name = "label7";
            this.fieldSecurityComponent.SetSecurityKey(this.label7, "Server Time Zone");
            this.label7.Size = new System.Drawing.Size(96, 13);
            this.label7.TabIndex = 6;
            this.label7.Text = "Server Time zone :";
            // 
            // cboServerZone
            // 
            this.cboServerZone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboServerZone.FormattingEnabled = true;
            this.cboServerZone.Location = new System.Drawing.Point(182, 116);
            this.cboServerZone.Name = "cboServerZone";
            this.fieldSecurityComponent.SetSecurityKey(this.cboServerZone, "Server Time Zone");
            this.cboServerZone.Size = new System.Drawing.Size(264, 21);
            this.cboServerZone.TabIndex = 5;
            // 
            // chkEnabled
            // 
            this.chkEnabled.AutoSize = true;
            this.chkEnabled.Location = new System.Drawing.Point(477, 65);
            this.chkEnabled.Name = "chkEnabled";
            this.fieldSecurityComponent.SetSecurityKey(this.chkEnabled, "Enabled");
            this.chkEnabled.Size = new System.Drawing.Size(65, 17);
            this.chkEnabled.TabIndex = 4;
            this.chkEnabled.Text = "Enabled";
            this.chkEnabled.UseVisualStyleBackColor = true;
            // 
            // txtServerName
            // 
            this.txtServerName.Location = new System.Drawing.Point(182, 88);
            this.txtServerName.Name = "txtServerName";
            this.fieldSecurityComponent.SetSecurityKey(this.txtServerName, "Server Name");
            this.txtServerName.Size = new System.Drawing.Size(264, 20);
            this.txtServerName.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(37, 91);
            this.label1.Name = "label1";
            this.fieldSecurityComponent.SetSecurityKey(this.label1, "Server Name");
            this.label1.Size = new System.Drawing.Size(75, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Server Name :";
            // 
            // txtIPAddress
            // 
            this.txtIPAddress.Location = new System.Drawing.Point(182, 62);
            this.txtIPAddress.Name = "txtIPAddress";
            this.fieldSecurityComponent.SetSecurityKey(this.txtIPAddress, "DVR Server IP");
            this.txtIPAddress.Size = new System.Drawing.Size(264, 20);
            this.txtIPAddress.TabIndex = 1;
            // 
            // lblIP
            // 
            this.lblIP.AutoSize = true;
            this.lblIP.Location = new System.Drawing.Point(37, 65);
            this.lblIP.Name = "lblIP";
            this.fieldSecurityComponent.SetSecurityKey(this.lblIP, "DVR Server IP");
            this.lblIP.Size = new System.Drawing.Size(83, 13);
            this.lblIP.TabIndex = 0;
            this.lblIP.Text = "DVR Server IP :";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.grdDVR);
            this.splitContainer1.Panel1.Controls.Add(this.bdNav);
            this.splitContainer1.Panel2.Controls.Add(this.tbMain);
            this.splitContainer1.Size = new System.Drawing.Size(693, 616);
            this.splitContainer1.SplitterDistance = 188;
            this.splitContainer1.TabIndex = 0;
            // 
            // grdDVR
            // 
            this.grdDVR.DataSource = this.bdSource;
            this.grdDVR.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridColumn1.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn1.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ultraGridColumn1.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            appearance1.FontData.BoldAsString = "True";
            appearance1.FontData.Name = "Arial";
            appearance1.ForeColor = System.Drawing.Color.Black;
            appearance1.TextHAlignAsString = "Center";
            ultraGridColumn1.Header.Appearance = appearance1;
            ultraGridColumn1.Header.ToolTipText = "DVR Server Name";
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.IgnoreMultiCellOperation = Infragistics.Win.DefaultableBoolean.True;
            ultraGridColumn1.Width = 226;
            ultraGridColumn2.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn2.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ultraGridColumn2.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            appearance2.FontData.BoldAsString = "True";
            appearance2.FontData.Name = "Arial";
            appearance2.ForeColor = System.Drawing.Color.Black;
            appearance2.TextHAlignAsString = "Center";
            ultraGridColumn2.Header.Appearance = appearance2;
            ultraGridColumn2.Header.Caption = "Server IP Address";
            ultraGridColumn2.Header.VisiblePosition = 2;
            ultraGridColumn2.IgnoreMultiCellOperation = Infragistics.Win.DefaultableBoolean.True;
            ultraGridColumn2.Width = 171;
            ultraGridColumn3.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn3.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ultraGridColumn3.Header.VisiblePosition = 3;
            ultraGridColumn3.Hidden = true;
            ultraGridColumn3.IgnoreMultiCellOperation = Infragistics.Win.DefaultableBoolean.True;
            ultraGridColumn3.Width = 175;
            ultraGridColumn4.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn4.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ultraGridColumn4.Header.VisiblePosition = 4;
            ultraGridColumn4.Hidden = true;
            ultraGridColumn4.IgnoreMultiCellOperation = Infragistics.Win.DefaultableBoolean.True;
            ultraGridColumn4.Width = 115;
            ultraGridColumn5.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn5.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ultraGridColumn5.Header.VisiblePosition = 5;
            ultraGridColumn5.Hidden = true;
            ultraGridColumn5.IgnoreMultiCellOperation = Infragistics.Win.DefaultableBoolean.True;
            ultraGridColumn5.Width = 94;
            ultraGridColumn6.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn6.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ultraGridColumn6.Header.VisiblePosition = 6;
            ultraGridColumn6.Hidden = true;
            ultraGridColumn6.IgnoreMultiCellOperation = Infragistics.Win.DefaultableBoolean.True;
            ultraGridColumn6.Width = 108;
            ultraGridColumn7.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn7.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ultraGridColumn7.Header.VisiblePosition = 7;
            ultraGridColumn7.Hidden = true;
            ultraGridColumn7.IgnoreMultiCellOperation = Infragistics.Win.DefaultableBoolean.True;
            ultraGridColumn7.Width = 130;
            ultraGridColumn8.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn8.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ultraGridColumn8.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            appearance3.FontData.BoldAsString = "True";
            appearance3.FontData.Name = "Arial";
            appearance3.ForeColor = System.Drawing.Color.Black;
            appearance3.TextHAlignAsString = "Center";
            ultraGridColumn8.Header.Appearance = appearance3;
            ultraGridColumn8.Header.VisiblePosition = 8;
            ultraGridColumn8.IgnoreMultiCellOperation = Infragistics.Win.DefaultableBoolean.True;
            ultraGridColumn8.Width = 73;
            ultraGridColumn9.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn9.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ultraGridColumn9.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            ultraGridColumn9.Header.VisiblePosition = 1;
            ultraGridColumn9.Hidden = true;
            ultraGridColumn9.IgnoreMultiCellOperation = Infragistics.Win.DefaultableBoolean.True;
            ultraGridColumn9.Width = 81;
            ultraGridColumn10.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn10.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            appearance4.FontData.BoldAsString = "True";
            appearance4.FontData.Name = "Arial";
            appearance4.ForeColor = System.Drawing.Color.Black;
            appearance4.TextHAlignAsString = "Center";
            ultraGridColumn10.Header.Appearance = appearance4;
            ultraGridColumn10.Header.VisiblePosition = 9;
            ultraGridColumn10.IgnoreMultiCellOperation = Infragistics.Win.DefaultableBoolean.True;
            ultraGridColumn10.Width = 62;
            ultraGridColumn11.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn11.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ultraGridColumn11.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            ultraGridColumn11.CellDisplayStyle = Infragistics.Win.UltraWinGrid.CellDisplayStyle.FormattedText;
            ultraGridColumn11.Format = "MM/dd/yyyy hh:mm:ss tt";
            appearance5.FontData.BoldAsString = "True";
            appearance5.FontData.Name = "Arial";
            appearance5.ForeColor = System.Drawing.Color.Black;
            appearance5.TextHAlignAsString = "Center";
            ultraGridColumn11.Header.Appearance = appearance5;
            ultraGridColumn11.Header.VisiblePosition = 10;
            ultraGridColumn11.IgnoreMultiCellOperation = Infragistics.Win.DefaultableBoolean.True;
            ultraGridColumn11.Width = 140;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn3,
            ultraGridColumn4,
            ultraGridColumn5,
            ultraGridColumn6,
            ultraGridColumn7,
            ultraGridColumn8,
            ultraGridColumn9,
            ultraGridColumn10,
            ultraGridColumn11});
            ultraGridBand1.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            ultraGridBand1.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            ultraGridBand1.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            this.grdDVR.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.grdDVR.DisplayLayout.EmptyRowSettings.Style = Infragistics.Win.UltraWinGrid.EmptyRowStyle.ExtendFirstCell;
            this.grdDVR.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdDVR.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grdDVR.Location = new System.Drawing.Point(0, 0);
            this.grdDVR.Name = "grdDVR";
            this.grdDVR.Size = new System.Drawing.Size(693, 163);
            this.grdDVR.TabIndex = 0;
            this.grdDVR.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.grdDVR_AfterSelectChange);
            // 
            // bdSource
            // 
            this.bdSource.DataSource = this.dsConfig;
            this.bdSource.Position = 0;
            this.bdSource.AddingNew += new System.ComponentModel.AddingNewEventHandler(this.bdSource_AddingNew);
            this.bdSource.PositionChanged += new System.EventHandler(this.bdSource_PositionChanged);
            // 
            // dsConfig
            // 
            this.dsConfig.DataSetName = "dsConfig";
            this.dsConfig.Tables.AddRange(new System.Data.DataTable[] {
            this.tblConfig});
            // 
            // tblConfig
            // 
            this.tblConfig.Columns.AddRange(new System.Data.DataColumn[] {
            this.dataColumn1,
            this.dataColumn2,
            this.dataColumn3,
            this.dataColumn4,
            this.dataColumn5,
            this.dataColumn6,
            this.dataColumn7,
            this.dataColumn8,
            this.dataColumn9,
            this.dataColumn10,
            this.dataColumn11});
            this.tblConfig.TableName = "tblConfig";
            // 
            // dataColumn1
            // 
            this.dataColumn1.Caption = "DVR Server Name";
            this.dataColumn1.ColumnName = "ServerName";
            // 
            // dataColumn2
            // 
            this.dataColumn2.ColumnName = "ServerIP";
            // 
            // dataColumn3
            // 
            this.dataColumn3.Caption = "Notification Enabled";
            this.dataColumn3.ColumnName = "EnableNotification";
            // 
            // dataColumn4
            // 
            this.dataColumn4.ColumnName = "DVRID";
            // 
            // dataColumn5
            // 
            this.dataColumn5.ColumnName = "UserName";
            // 
            // dataColumn6
            // 
            this.dataColumn6.ColumnName = "Password";
            // 
            // dataColumn7
            // 
            this.dataColumn7.ColumnName = "ConfirmPwd";
            // 
            // dataColumn8
            // 
            this.dataColumn8.ColumnName = "Active";
            // 
            // dataColumn9
            // 
            this.dataColumn9.ColumnName = "DVRVendor";
            // 
            // dataColumn10
            // 
            this.dataColumn10.ColumnName = "ZoneID";
            this.dataColumn10.DataType = typeof(int);
            this.dataColumn10.DefaultValue = 30;
            // 
            // dataColumn11
            // 
            this.dataColumn11.Caption = "Last Updated";
            this.dataColumn11.ColumnName = "LastUpdated";
            this.dataColumn11.DataType = typeof(System.DateTime);
            this.dataColumn11.DateTimeMode = System.Data.DataSetDateTime.Unspecified;
            // 
            // bdNav
            // 
            this.bdNav.AddNewItem = null;
            this.bdNav.BindingSource = this.bdSource;
            this.bdNav.CountItem = this.bindingNavigatorCountItem;
            this.bdNav.DeleteItem = null;
            this.bdNav.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bdNav.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.bdNav.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bindingNavigatorMoveFirstItem,
            this.bindingNavigatorMovePreviousItem,
            this.bindingNavigatorSeparator,
            this.bindingNavigatorPositionItem,
            this.bindingNavigatorCountItem,
            this.bindingNavigatorSeparator1,
            this.bindingNavigatorMoveNextItem,
            this.bindingNavigatorMoveLastItem,
            this.bindingNavigatorSeparator2});
            this.bdNav.Location = new System.Drawing.Point(0, 163);
            this.bdNav.MoveFirstItem = this.bindingNavigatorMoveFirstItem;
            this.bdNav.MoveLastItem = this.bindingNavigatorMoveLastItem;
            this.bdNav.MoveNextItem = this.bindingNavigatorMoveNextItem;
            this.bdNav.MovePreviousItem = this.bindingNavigatorMovePreviousItem;
            this.bdNav.Name = "bdNav";
            this.bdNav.PositionItem = this.bindingNavigatorPositionItem;
            this.bdNav.Size = new System.Drawing.Size(693, 25);
            this.bdNav.Stretch = true;
            this.bdNav.TabIndex = 1;
            this.bdNav.Text = "Navigator";
            // 
            // bindingNavigatorCountItem
            // 
            this.bindingNavigatorCountItem.Name = "bindingNavigatorCountItem";
            this.bindingNavigatorCountItem.Size = new System.Drawing.Size(35, 22);
            this.bindingNavigatorCountItem.Text = "of {0}";
            this.bindingNavigatorCountItem.ToolTipText = "Total number of items";
            // 
            // bindingNavigatorMoveFirstItem
            // 
            this.bindingNavigatorMoveFirstItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorMoveFirstItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMoveFirstItem.Image")));
            this.bindingNavigatorMoveFirstItem.Name = "bindingNavigatorMoveFirstItem";
            this.bindingNavigatorMoveFirstItem.RightToLeftAutoMirrorImage = true;
            this.bindingNavigatorMoveFirstItem.Size = new System.Drawing.Size(23, 22);
            this.bindingNavigatorMoveFirstItem.Text = "Move first";
            // 
            // bindingNavigatorMovePreviousItem
            // 
            this.bindingNavigatorMovePreviousItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorMovePreviousItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMovePreviousItem.Image")));
            this.bindingNavigatorMovePreviousItem.Name = "bindingNavigatorMovePreviousItem";
            this.bindingNavigatorMovePreviousItem.RightToLeftAutoMirrorImage = true;
            this.bindingNavigatorMovePreviousItem.Size = new System.Drawing.Size(23, 22);
            this.bindingNavigatorMovePreviousItem.Text = "Move previous";
            // 
            // bindingNavigatorSeparator
            // 
            this.bindingNavigatorSeparator.Name = "bindingNavigatorSeparator";
            this.bindingNavigatorSeparator.Size = new System.Drawing.Size(6, 25);
            // 
            // bindingNavigatorPositionItem
            // 
            this.bindingNavigatorPositionItem.AccessibleName = "Position";
            this.bindingNavigatorPositionItem.AutoSize = false;
            this.bindingNavigatorPositionItem.Name = "bindingNavigatorPositionItem";
            this.bindingNavigatorPositionItem.Size = new System.Drawing.Size(50, 21);
            this.bindingNavigatorPositionItem.Text = "1";
            this.bindingNavigatorPositionItem.ToolTipText = "Current position";
            // 
            // bindingNavigatorSeparator1
            // 
            this.bindingNavigatorSeparator1.Name = "bindingNavigatorSeparator1";
            this.bindingNavigatorSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // bindingNavigatorMoveNextItem
            // 
            this.bindingNavigatorMoveNextItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorMoveNextItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMoveNextItem.Image")));
            this.bindingNavigatorMoveNextItem.Name = "bindingNavigatorMoveNextItem";
            this.bindingNavigatorMoveNextItem.RightToLeftAutoMirrorImage = true;
            this.bindingNavigatorMoveNextItem.Size = new System.Drawing.Size(23, 22);
            this.bindingNavigatorMoveNextItem.Text = "Move next";
            // 
            // bindingNavigatorMoveLastItem
            // 
            this.bindingNavigatorMoveLastItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorMoveLastItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMoveLastItem.Image")));
            this.bindingNavigatorMoveLastItem.Name = "bindingNavigatorMoveLastItem";
            this.bindingNavigatorMoveLastItem.RightToLeftAutoMirrorImage = true;
            this.bindingNavigatorMoveLastItem.Size = new System.Drawing.Size(23, 22);
            this.bindingNavigatorMoveLastItem.Text = "Move last";
            // 
            // bindingNavigatorSeparator2
            // 
            this.bindingNavigatorSeparator2.Name = "bindingNavigatorSeparator2";
            this.bindingNavigatorSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tbMain
            // 
            this.tbMain.Controls.Add(this.tpGeneral);
            this.tbMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbMain.Location = new System.Drawing.Point(0, 0);
            this.tbMain.Name = "tbMain";
            this.tbMain.SelectedIndex = 0;
            this.tbMain.Size = new System.Drawing.Size(693, 424);
            this.tbMain.TabIndex = 0;
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.ultraStatusBarLastUpdated);
            this.tpGeneral.Controls.Add(this.txtVendor);
            this.tpGeneral.Controls.Add(this.txtDVRID);
            this.tpGeneral.Controls.Add(this.ultraGroupBox1);
            this.tpGeneral.Controls.Add(this.grpUser);
            this.tpGeneral.Controls.Add(this.grpServer);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneral.Size = new System.Drawing.Size(685, 398);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "General";
            this.tpGeneral.UseVisualStyleBackColor = true;
            // 
            // ultraStatusBarLastUpdated
            // 
            this.ultraStatusBarLastUpdated.Location = new System.Drawing.Point(3, 372);
            this.ultraStatusBarLastUpdated.Name = "ultraStatusBarLastUpdated";
            this.ultraStatusBarLastUpdated.Size = new System.Drawing.Size(679, 23);
            this.ultraStatusBarLastUpdated.TabIndex = 9;
            this.ultraStatusBarLastUpdated.Text = "Last Change : Unknown";
            // 
            // txtVendor
            // 
            this.txtVendor.Location = new System.Drawing.Point(632, 173);
            this.txtVendor.Name = "txtVendor";
            this.txtVendor.Size = new System.Drawing.Size(34, 20);
            this.txtVendor.TabIndex = 6;
            this.txtVendor.Visible = false;
            // 
            // txtDVRID
            // 
            this.txtDVRID.Location = new System.Drawing.Point(632, 133);
            this.txtDVRID.Name = "txtDVRID";
            this.txtDVRID.Size = new System.Drawing.Size(21, 20);
            this.txtDVRID.TabIndex = 5;
            this.txtDVRID.Visible = false;
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.Controls.Add(this.chkNotificationEnabled);
            this.ultraGroupBox1.Controls.Add(this.label6);
            this.ultraGroupBox1.Location = new System.Drawing.Point(62, 322);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.Size = new System.Drawing.Size(560, 37);
            this.ultraGroupBox1.TabIndex = 2;
            // 
            // grpUser
            // 
            this.grpUser.Controls.Add(this.txtCPwd);
            this.grpUser.Controls.Add(this.label4);
            this.grpUser.Controls.Add(this.txtPwd);
            this.grpUser.Controls.Add(this.label2);
            this.grpUser.Controls.Add(this.txtUID);
            this.grpUser.Controls.Add(this.label3);
            this.grpUser.Location = new System.Drawing.Point(62, 199);
            this.grpUser.Name = "grpUser";
            this.grpUser.Size = new System.Drawing.Size(560, 115);
            this.grpUser.TabIndex = 1;
            // 
            // grpServer
            // 
            this.grpServer.Controls.Add(this.cboPartitionGroups);
            this.grpServer.Controls.Add(this.cboVideoPackage);
            this.grpServer.Controls.Add(this.lblPartition);
            this.grpServer.Controls.Add(this.lblDVRType);
            this.grpServer.Controls.Add(this.label7);
            this.grpServer.Controls.Add(this.label5);
            this.grpServer.Controls.Add(this.cboServerZone);
            this.grpServer.Controls.Add(this.chkEnabled);
            this.grpServer.Controls.Add(this.txtServerName);
            this.grpServer.Controls.Add(this.label1);
            this.grpServer.Controls.Add(this.txtIPAddress);
            this.grpServer.Controls.Add(this.lblIP);
            this.grpServer.Location = new System.Drawing.Point(62, 18);
            this.grpServer.Name = "grpServer";
            this.grpServer.Size = new System.Drawing.Size(560, 175);
            this.grpServer.TabIndex = 0;
            // 
            // cboPartitionGroups
            // 
            this.cboPartitionGroups.AutoSize = false;
            this.cboPartitionGroups.CheckedListSettings.CheckBoxStyle = Infragistics.Win.CheckStyle.CheckBox;
            this.cboPartitionGroups.CheckedListSettings.EditorValueSource = Infragistics.Win.EditorWithComboValueSource.CheckedItems;
            this.cboPartitionGroups.CheckedListSettings.ListSeparator = " | ";
            this.cboPartitionGroups.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cboPartitionGroups.Location = new System.Drawing.Point(182, 144);
            this.cboPartitionGroups.Name = "cboPartitionGroups";
            this.cboPartitionGroups.Size = new System.Drawing.Size(264, 21);
            this.cboPartitionGroups.TabIndex = 56;
            this.fieldSecurityComponent.SetSecurityKey(this.cboPartitionGroups, "Partition Groups");
            // 
            // cboVideoPackage
            // 
            this.cboVideoPackage.CausesValidation = false;
            this.cboVideoPackage.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem1.DataValue = 1;
            valueListItem1.DisplayText = "DVR caRemoteView-[Integral Server] ";
            valueListItem2.DataValue = 2;
            valueListItem2.DisplayText = "DVR caCompleteView-[SALIENT]";
            valueListItem3.DataValue = 3;
            valueListItem3.DisplayText = "DVR caVideoView-[EH Series]";
            valueListItem4.DataValue = 4;
            valueListItem4.DisplayText = "DVR caNetView-[DM Series]";
            valueListItem5.DataValue = 5;
            valueListItem5.DisplayText = "DVR caDXView-[Pelco Series]";
            valueListItem6.DataValue = 6;
            valueListItem6.DisplayText = "DVR caMilestoneView-[XProtect Series]";
            valueListItem7.DataValue = 7;
            valueListItem7.DisplayText = "DVR caDSConneXView-[Pelco DS Series]";
            valueListItem8.DataValue = 8;
            valueListItem8.DisplayText = "DVR caVideoInsight";
            valueListItem9.DataValue = 9;
            valueListItem9.DisplayText = "DVR caExacqVision";
            valueListItem10.DataValue = 10;
            valueListItem10.DisplayText = "DVR caAvigilon";
            valueListItem11.DataValue = 11;
            valueListItem11.DisplayText = "DVR caAventura";
            valueListItem12.DataValue = 12;
            valueListItem12.DisplayText = "DVR caPelcoVideoXpert";
            valueListItem13.DataValue = 13;
            valueListItem13.DisplayText = "DVR caGanzCortrol";
            this.cboVideoPackage.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2,
            valueListItem3,
            valueListItem4,
            valueListItem5,
            valueListItem6,
            valueListItem7,
            valueListItem8,
            valueListItem9,
            valueListItem10,
            valueListItem11,
            valueListItem12,
            valueListItem13});
            this.cboVideoPackage.Location = new System.Drawing.Point(182, 36);
            this.cboVideoPackage.Name = "cboVideoPackage";
            this.fieldSecurityComponent.SetSecurityKey(this.cboVideoPackage, "DVR Server Type");
            this.cboVideoPackage.Size = new System.Drawing.Size(264, 21);
            this.cboVideoPackage.TabIndex = 10;
            this.cboVideoPackage.SelectionChanged += new System.EventHandler(this.cboVideoPackage_SelectionChanged);
            // 
            // lblPartition
            // 
            appearance6.BackColor = System.Drawing.Color.Transparent;
            appearance6.TextVAlignAsString = "Middle";
            this.lblPartition.Appearance = appearance6;
            this.lblPartition.Location = new System.Drawing.Point(40, 144);
            this.lblPartition.Name = "lblPartition";
            this.lblPartition.Size = new System.Drawing.Size(90, 21);
            this.lblPartition.TabIndex = 55;
            this.lblPartition.Text = "Partition Groups";
            this.fieldSecurityComponent.SetSecurityKey(this.lblPartition, "Partition Groups");
            // 
            // lblDVRType
            // 
            this.lblDVRType.AutoSize = true;
            this.lblDVRType.Location = new System.Drawing.Point(187, 13);
            this.lblDVRType.Name = "lblDVRType";
            this.fieldSecurityComponent.SetSecurityKey(this.lblDVRType, "DVR Server Type");
            this.lblDVRType.Size = new System.Drawing.Size(33, 13);
            this.lblDVRType.TabIndex = 8;
            this.lblDVRType.Text = "None";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(37, 40);
            this.label5.Name = "label5";
            this.fieldSecurityComponent.SetSecurityKey(this.label5, "DVR Server Type");
            this.label5.Size = new System.Drawing.Size(97, 13);
            this.label5.TabIndex = 7;
            this.label5.Text = "DVR Server Type :";
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // fieldSecurityComponent
            // 
            this.fieldSecurityComponent.AddingNew = false;
            this.fieldSecurityComponent.ScreenKey = "";
            // 
            // ConfigControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "ConfigControl";
            this.Size = new System.Drawing.Size(693, 616);
            this.Load += new System.EventHandler(this.ConfigControl_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdDVR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsConfig)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblConfig)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdNav)).EndInit();
            this.bdNav.ResumeLayout(false);
            this.bdNav.PerformLayout();
            this.tbMain.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraStatusBarLastUpdated)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.ultraGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpUser)).EndInit();
            this.grpUser.ResumeLayout(false);
            this.grpUser.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpServer)).EndInit();
            this.grpServer.ResumeLayout(false);
            this.grpServer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboPartitionGroups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboVideoPackage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
