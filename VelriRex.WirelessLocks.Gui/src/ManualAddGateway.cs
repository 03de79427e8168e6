/*
 * A dialog that collects the connection settings for one wireless lock gateway: the socket
 * server's host IP, workstation, COM port, gateway IP, MAC, subnet mask, default gateway, network
 * port and time zone. Either constructor binds the workstation list, and that binding fills the
 * COM port list through the SelectedIndexChanged handler. Only the add-mode path lists local
 * interface IPs. EditGateway preloads the fields from an existing gateway and shows the dialog
 * modally. btnAdd_Click validates the input. In add mode it prompts for a password, registers the
 * gateway and appends it to the shared collection. In edit mode it writes the stored row. Success
 * is signalled by DialogResult.OK and the CurrentGateway property.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.WirelessLocks.Core;
using VelriRex.WirelessLocks.Core.ThreadSafe;
using Telratix.Common;
using Telratix.NetworkUtils;

namespace VelriRex.WirelessLocks.Gui
{
    /// <summary>
    /// Dialog for adding a wireless lock gateway or editing one. Adding builds a new
    /// ThreadSafeGateway and puts it in the shared collection. Editing changes the gateway passed
    /// to EditGateway in place and saves it.
    /// </summary>
    public class ManualAddGateway : Form
    {
        /// <summary>
        /// Filled only by LoadNetworkIP, so it stays null in edit mode.
        /// </summary>
        NetworkInterface[] networks;
        /// <summary>
        /// Exactly 12 hex digits without separators, e.g. "00A0B1C2D3E4"; "00:A0:B1:C2:D3:E4"
        /// fails. This fits MaxLength 12 on txtMacAddress.
        /// </summary>
        private static string MAC_PATTERN = "^(?:[0-9a-fA-F]{2}){5}[0-9a-fA-F]{2}$";
        /// <summary>
        /// Shared gateway collection, used for the duplicate-MAC check and as the list handed to
        /// AddGatewayToSystem2; a new gateway is appended only after registration succeeds.
        /// </summary>
        ThreadSafeGateways _gateways;
        /// <summary>
        /// Kept when no workstation row matches the local workstation number.
        /// </summary>
        int selectedworkstation = 1;
        /// <summary>
        /// In edit mode this is the caller's object. In add mode it is replaced by a fresh gateway
        /// in btnAdd_Click, and only once validation and the duplicate check pass.
        /// </summary>
        ThreadSafeGateway newGateway;
        /// <summary>
        /// Set only by the two-argument constructor; it chooses between the add and save branches
        /// in btnAdd_Click and skips the duplicate check and password prompt.
        /// </summary>
        bool editMode = false;

        /// <summary>
        /// InitializeComponent never assigns this container, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Label lblIPAddress;
        private System.Windows.Forms.ComboBox cboLocalIP;
        private System.Windows.Forms.Label lblLocalNetwork;
        private System.Windows.Forms.Label labelCom;
        private System.Windows.Forms.ComboBox cboComports;
        private System.Windows.Forms.Label labelWS;
        private System.Windows.Forms.ComboBox cboWorkstations;
        private System.Windows.Forms.Label labelMac;
        private System.Windows.Forms.TextBox txtMacAddress;
        private System.Windows.Forms.TextBox txtIPAddress;
        private System.Windows.Forms.Label labelSubnetmask;
        private System.Windows.Forms.TextBox txtSubNetMask;
        private System.Windows.Forms.Label labelGateway;
        private System.Windows.Forms.TextBox txtGateway;
        private System.Windows.Forms.GroupBox grpSoketServer;
        private System.Windows.Forms.NumericUpDown nudGatewayPort;
        private System.Windows.Forms.Label lblGatewayPort;
        private System.Windows.Forms.GroupBox grpGateway;
        private System.Windows.Forms.Label lblTimeZone;
        public System.Windows.Forms.ComboBox cboTimeZone;

        /// <summary>
        /// Add mode: the time zone is hidden because it is chosen in the password dialog.
        /// </summary>
        public ManualAddGateway(ThreadSafeGateways gateways)
        {
            // Must run before the calls below, since each of them reads or fills controls it
            // creates.
            InitializeComponent();
            _gateways = gateways;
            LoadNetworkIP();
            SetLanguage();
            // Binding the workstation list here also loads the unassigned COM ports of the
            // selected workstation.
            GetAvailableWorkstations();
            lblTimeZone.Visible = false;
            cboTimeZone.Visible = false;
        }

        /// <summary>
        /// With editMode true, local IPs are not listed. EditGateway fills cboLocalIP from the
        /// gateway, and the time zone is shown.
        /// </summary>
        public ManualAddGateway(bool editMode, ThreadSafeGateways gateways)
        {
            InitializeComponent();
            _gateways = gateways;
            this.editMode = editMode;
            // LoadTimeZones is not called here in edit mode; EditGateway calls it after the dialog
            // is built.
            if (!editMode)
            {
                LoadNetworkIP();
            }
            else
            {
                lblTimeZone.Visible = true;
                cboTimeZone.Visible = true;
            }
            SetLanguage();
            GetAvailableWorkstations();
            

        }

        /// <summary>
        /// Wired to Load in InitializeComponent but empty; all setup happens in the constructors
        /// and EditGateway.
        /// </summary>
        private void ManualAddGateway_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// selects gateway for editing
        /// </summary>
        public bool EditGateway(ref ThreadSafeGateway selGateway)
        {
            // True only when the dialog closes with OK; any error before that is shown and yields
            // false.
            bool res = false;
            try
            {
                // The same object the caller passed, so btnAdd_Click writes the edits straight
                // onto it.
                newGateway = selGateway;
                // Replaces the "add" caption that SetLanguage set in the constructor, so this must
                // run after construction.
                btnAdd.Text = LanguageLoader.GetText("String_Save_Settings");
                cboWorkstations.SelectedValue = selGateway.Cluster;
                // Set after the workstation, because a workstation change refills cboComports. The
                // list then holds only this gateway's own port, and it is locked.
                cboComports.Items.Clear();
                cboComports.Items.Add(selGateway.ComPortNum);

                cboComports.SelectedItem = selGateway.ComPortNum;
                cboComports.Enabled = false;
                txtIPAddress.Text = selGateway.IPAddress;
                txtMacAddress.Text = selGateway.MACAddress;
                // In edit mode cboLocalIP has no items, because LoadNetworkIP was skipped, so the
                // host IP is set as plain text.
                cboLocalIP.Text = selGateway.HostIPAddress;
                // NumericUpDown throws when the value lies outside 10001–12000; the catch below
                // then reports it and the dialog is never shown.
                nudGatewayPort.Value = (decimal)selGateway.GatewayPort;
                // Subnet mask and default gateway are not held on the gateway object. They are
                // read from the stored row for this MAC and left unchanged when no row comes back.
                DataSet zenmezoCom = VelriRex.BL.ClientDataHandler.ClientData.GetComFromMac(selGateway.MACAddress);
                if (MiscUtils.GotData(zenmezoCom))
                {
                    // If several rows come back for the MAC, only the first is used.
                    DataRow dr = zenmezoCom.Tables[0].Rows[0];
                    txtSubNetMask.Text = dr["SubNetMask"].ToString();
                    txtGateway.Text = dr["GatewayIPAddress"].ToString();
                }
                // LoadTimeZones preselects the local or fallback zone. The next line must come
                // after it to replace that with the gateway's own zone.
                LoadTimeZones();
                cboTimeZone.SelectedValue = selGateway.TimeZoneId;
                // Blocks until the dialog closes; btnAdd_Click sets OK after saving, while the
                // Cancel button carries DialogResult.Cancel.
                if  (ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    res = true;
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return res;
        }

        /// <summary>
        /// Errors are swallowed so the dialog still opens without a zone list. A tzId of 0 or less
        /// falls back to 30.
        /// </summary>
        private void LoadTimeZones()
        {
            try
            {
                // The first table of the "zonelookup" result must expose columns named
                // DisplayMember and ValueMember, as bound below.
                DataSet ds = ClientData.GetResultSet("zonelookup");
                cboTimeZone.DataSource = ds.Tables[0];
                cboTimeZone.DisplayMember = "DisplayMember";
                cboTimeZone.ValueMember = "ValueMember";
                // The local standard zone name is mapped to a lookup ID. Example: if GetTimeZoneId
                // returns 0, the combo selects 30.
                int tzId = ClientData.GetTimeZoneId(System.TimeZone.CurrentTimeZone.StandardName);
                cboTimeZone.SelectedValue = tzId > 0 ? tzId : 30;
            }
            catch { };
        }

        /// <summary>
        /// After an add, holds the gateway just created; after an edit, the edited one.
        /// </summary>
        public ThreadSafeGateway CurrentGateway
        {
            get { return newGateway; }
            // Setting this in edit mode redirects where btnAdd_Click writes; in add mode
            // btnAdd_Click overwrites it with a new gateway.
            set { newGateway = value; }
        }

        /// <summary>
        /// Replaces the designer's English captions with localized texts. Several labels are also
        /// prefixed to the validation messages in btnAdd_Click.
        /// </summary>
        private void SetLanguage()
        {
            lblLocalNetwork.Text = LanguageLoader.GetText("String_Server_IP_Address");
            labelWS.Text = LanguageLoader.GetText("String_Workstation");
            labelCom.Text = LanguageLoader.GetText("WL_Com_Port_Number");
            lblIPAddress.Text = LanguageLoader.GetText("String_IP_Address");
            // Colons are stripped from this caption only; it is also the prefix of the subnet mask
            // error message.
            labelSubnetmask.Text = LanguageLoader.GetText("String_Subnet_Mask").Replace(":", "");
            labelGateway.Text = LanguageLoader.GetText("String_Default_Gateway");
            labelMac.Text = LanguageLoader.GetText("String_MACAddress");
            lblGatewayPort.Text = LanguageLoader.GetText("String_Network_Port");
            btnCancel.Text = LanguageLoader.GetText("String_Toolbar_Cancel");
            // EditGateway later replaces this caption with the save text.
            btnAdd.Text = LanguageLoader.GetText("String_Add_Gateway");
            this.Text = LanguageLoader.GetText("WL_Add_Gateway_Manually");
            grpSoketServer.Text = LanguageLoader.GetText("WL_Soket_Server_Settings");
            grpGateway.Text = LanguageLoader.GetText("WL_Gateway_Settings");
            lblTimeZone.Text = LanguageLoader.GetText("String_Time_Zone");
        }

        /// <summary>
        /// get the list of clusters
        /// </summary>
        public void GetAvailableWorkstations()
        {
            // Workstations are queried with the current operator's ID as the only parameter.
            QueryParamList paraList = new QueryParamList();
            paraList.AddParam("OperatorID", System.Data.DbType.Guid, ClientData.CurrentOperator.OperatorId); 
            DataSet dsCom = VelriRex.BL.ClientDataHandler.ClientData.GetMCom(paraList);
            // Returns without binding, so cboWorkstations, and through it cboComports, stay empty.
            if (dsCom == null)
            {
                return;
            }
            cboWorkstations.DataSource = null; // --- clear the data binding 
            int index = 0;
            int count = 0;
            // Example: rows with No: 3, 5 and 7 and a local workstation number of 5 give index 1
            // and selectedworkstation 5. The cast unboxes, so the "No:" column must hold Int32.
            int activeCluster = GuiHelper.GetWorkstationNumber();
            foreach (DataRow dr in dsCom.Tables[0].Rows)
            {
                // If no row matches the local workstation number, index stays 0 and
                // selectedworkstation keeps its previous value.
                if ((int)dr["No:"] == activeCluster)
                {
                    index = count;
                    selectedworkstation = activeCluster;
                    break;
                }
                count++;
            }
            // Binding fires SelectedIndexChanged, which loads ports for the first row.
            // SelectedIndex below then moves to the active workstation's row.
            cboWorkstations.DataSource = dsCom.Tables[0];
            cboWorkstations.DisplayMember = "Description Text";
            cboWorkstations.ValueMember = "No:";
            // If index is not 0 this fires SelectedIndexChanged again and reloads the ports for
            // the active workstation; at index 0 the binding already loaded them.
            cboWorkstations.SelectedIndex = index;
        }

        /// <summary>
        /// get the available com ports
        /// </summary>
        public void GetAvailableports(int cluster)
        {
            // Only ports not yet assigned on the given workstation are offered.
            DataSet dsComPorts = VelriRex.BL.ClientDataHandler.ClientData.GetUnAssignedComPorts(cluster);
            if (dsComPorts == null)
            {
                return;
            }
            // Cleared only after the null check, so a failed query keeps the previous list.
            cboComports.Items.Clear();         
            foreach (DataRow dr in dsComPorts.Tables[0].Rows)
            {
                // Ports are held as strings; btnAdd_Click parses the selected one with
                // Convert.ToInt16.
                cboComports.Items.Add(dr["ComPort"].ToString());
            }
            if (cboComports.Items.Count > 0)
            {
                cboComports.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Called only in add mode; fills cboLocalIP with the machine's interface addresses and
        /// selects the first.
        /// </summary>
        private void LoadNetworkIP()
        {
            // ActiveInterfaceIPAddress is read below, so an active interface must exist first.
            if (LormerioUtil.ActiveInterface == null)
                LormerioUtil.SetupDefaultActiveInterface();

            networks = LormerioUtil.GetAvailableInterfaces();

            foreach (NetworkInterface networkInterface in networks)
            {
                // One entry per interface, holding the address string GetIPAddressFromNetInterface
                // returns for it.
                cboLocalIP.Items.Add(LormerioUtil.GetIPAddressFromNetInterface(networkInterface));
            }

            // Ensures the active interface's address is offered even if GetAvailableInterfaces
            // left it out.
            if (!cboLocalIP.Items.Contains(LormerioUtil.ActiveInterfaceIPAddress.ToString()))
            {
                cboLocalIP.Items.Add(LormerioUtil.ActiveInterfaceIPAddress.ToString());
            }
            // Selects the first entry and stops; after the step above the list holds at least one
            // entry.
            for (int cnt = 0; cnt < cboLocalIP.Items.Count; cnt++)
            {
                string[] subNet = cboLocalIP.Items[cnt].ToString().Split('.');
                cboLocalIP.SelectedIndex = cnt;
                break;
            }
        }

        private void cboWorkstations_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboWorkstations.SelectedIndex >= 0)
            {

                // Reads column 0 rather than the ValueMember, so the first column of the GetMCom
                // result must be the workstation number.
                selectedworkstation = Convert.ToInt32(((DataRowView)cboWorkstations.SelectedItem).Row[0].ToString());
            }
            // With no selection, ports are reloaded for the previously selected workstation.
            GetAvailableports(selectedworkstation);
        }

        private bool IsTextAValidIPAddress(string text)
        {
            IPAddress ip;
            return IPAddress.TryParse(text, out ip) && text.Length >= 7;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // The designer default "000000000000" matches the pattern, so an untouched MAC
                // field passes this check.
                if (!Regex.IsMatch(txtMacAddress.Text, MAC_PATTERN))
                {
                    MessageBox.Show(LanguageLoader.GetText("String_MACAddressValidation"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // Server IP, subnet mask and default gateway are optional and checked only when
                // filled. The gateway IP is required and trimmed first. Checking stops at the
                // first failure.
                if (!string.IsNullOrEmpty(cboLocalIP.Text) && !IsTextAValidIPAddress(this.cboLocalIP.Text))
                {
                    MessageBox.Show(lblLocalNetwork.Text + " " + LanguageLoader.GetText("String_IPAddressValidation"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (!this.IsTextAValidIPAddress(this.txtIPAddress.Text.Trim()))
                {
                    MessageBox.Show(lblIPAddress.Text + " " + LanguageLoader.GetText("String_IPAddressValidation"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (!string.IsNullOrEmpty(txtSubNetMask.Text) && !this.IsTextAValidIPAddress(this.txtSubNetMask.Text))
                {
                    MessageBox.Show(labelSubnetmask.Text + " " + LanguageLoader.GetText("String_IPAddressValidation"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (!string.IsNullOrEmpty(txtGateway.Text) && !this.IsTextAValidIPAddress(this.txtGateway.Text))
                {
                    MessageBox.Show(labelGateway.Text + " " + LanguageLoader.GetText("String_IPAddressValidation"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (!editMode)
                {
                    // Both sides are upper-cased so a MAC typed in lower case still counts as a
                    // duplicate; stored MACs are upper-cased below as well. Checked only when
                    // adding.
                    if (_gateways.FirstOrDefault(p => p.MACAddress.ToUpper() == this.txtMacAddress.Text.ToUpper()) != null)
                    {
                        MessageBox.Show(LanguageLoader.GetText("WL_String_Gateway_Exsists"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // Created only after the duplicate check, so a rejected MAC leaves
                    // CurrentGateway unchanged.
                    newGateway = new ThreadSafeGateway();

                    GatewayPassword gatewayPassword = new GatewayPassword();
                    if (gatewayPassword.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                    {
                        // The password is stored encrypted, never as typed. Convert.ToInt32 turns
                        // a null SelectedValue into 0.
                        newGateway.Password = Core.EncryptionHelper.EncryptDecryptData(gatewayPassword.txtPwd.Text, true);
                        newGateway.TimeZoneId = Convert.ToInt32(gatewayPassword.cboTimeZone.SelectedValue);
                    }
                    else
                    {
                        // Closing without setting DialogResult to OK tells the caller nothing was
                        // added.
                        this.Close();
                        return;
                    }
                }

                // Taken from the workstation combo through the SelectedIndexChanged handler, not
                // from the gateway being edited.
                newGateway.Cluster = (short)selectedworkstation;
                // Convert.ToInt16 throws on non-numeric text or values outside the short range;
                // the catch below shows the message and the dialog stays open.
                int comPortNum = Convert.ToInt16(cboComports.SelectedItem.ToString());
                newGateway.ComPortNum = (short)comPortNum;
                newGateway.MACAddress = txtMacAddress.Text.ToUpper();
                newGateway.IPAddress = txtIPAddress.Text.Trim();
                newGateway.HostIPAddress = cboLocalIP.Text;
                newGateway.GatewayPort = (int)nudGatewayPort.Value;

                // In add mode cboTimeZone never gets a data source, so SelectedValue stays null
                // and the zone chosen in the password dialog is kept. In edit mode the combo's
                // zone wins. The cast unboxes, so the ValueMember column must hold Int32.
                if (cboTimeZone.SelectedValue != null) {
                    newGateway.TimeZoneId = (int)cboTimeZone.SelectedValue;
                }

                if (!editMode)
                {
                    LoadingForm1 frmLoading = new LoadingForm1();
                    frmLoading.ProcessingText = LanguageLoader.GetText("String_Adding_Gateway") + " : " + txtIPAddress.Text;
                    // Update, Show and DoEvents let the loading form paint before the blocking
                    // call runs on the UI thread.
                    frmLoading.Update();
                    frmLoading.Show(this);
                    Application.DoEvents();
                    // Receives the existing gateways before the new one joins _gateways; it is
                    // added only if this call returns without throwing.
                    newGateway.AddGatewayToSystem2(_gateways.ToArray(), comPortNum, false, txtSubNetMask.Text, txtGateway.Text);
                    // Reached only if registration returned without throwing, so a failed add
                    // leaves _gateways unchanged.
                    _gateways.Add(newGateway);
                    frmLoading.Close();
                }
                else
                {
                    UpdateWlComport();
                }
                // The caller treats OK as success: ShowDialog in EditGateway, or its own check in
                // add mode.
                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
            catch(Exception ex)
            { 
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Saves the edited gateway. Subnet mask and default gateway come from the text boxes,
        /// since the gateway object lacks them. Errors are shown here, not passed on.
        /// </summary>
        private void UpdateWlComport()
        {
            try
            {
                // Parameter names and types must match what UpdateWirelessComPort expects; the
                // values come from newGateway as just updated by btnAdd_Click.
                QueryParamList qpLst = QueryParamListStack.DequeueQueryParamList();
                qpLst.AddParam("ComPort", DbType.Int32, newGateway.ComPortNum);
                qpLst.AddParam("ZENMEZONo", DbType.Int32, newGateway.Cluster);
                qpLst.AddParam("IPAddress", DbType.String, newGateway.IPAddress);
                qpLst.AddParam("MACAddress", DbType.String, newGateway.MACAddress);
                qpLst.AddParam("SubNetMask", DbType.String, txtSubNetMask.Text);
                qpLst.AddParam("GatewayIPAddress", DbType.String, txtGateway.Text);
                // The timestamp is recorded in UTC, not local time.
                qpLst.AddParam("LastUpdated", DbType.DateTime, DateTime.UtcNow);
                qpLst.AddParam("HostIPAddress", DbType.String, newGateway.HostIPAddress);
                qpLst.AddParam("GatewayPort", DbType.Int32, newGateway.GatewayPort);
                qpLst.AddParam("LastOperator", DbType.Guid, ClientData.CurrentOperator.OperatorId);
                qpLst.AddParam("ZoneId", DbType.Int32, newGateway.TimeZoneId);

                // The confirmation below is shown only if this call does not throw.
                VelriRex.BL.ClientDataHandler.ClientData.UpdateWirelessComPort(qpLst);
                MessageBox.Show(LanguageLoader.GetText("WL_Gateway_Config_Updated"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Standard form disposal; components is null here, so only the base class releases
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.lblIPAddress = new System.Windows.Forms.Label();
            this.cboLocalIP = new System.Windows.Forms.ComboBox();
            this.lblLocalNetwork = new System.Windows.Forms.Label();
            this.labelCom = new System.Windows.Forms.Label();
            this.cboComports = new System.Windows.Forms.ComboBox();
            this.labelWS = new System.Windows.Forms.Label();
            this.cboWorkstations = new System.Windows.Forms.ComboBox();
            this.labelMac = new System.Windows.Forms.Label();
            this.txtMacAddress = new System.Windows.Forms.TextBox();
            this.txtIPAddress = new System.Windows.Forms.TextBox();
            this.labelSubnetmask = new System.Windows.Forms.Label();
            this.txtSubNetMask = new System.Windows.Forms.TextBox();
            this.labelGateway = new System.Windows.Forms.Label();
            this.txtGateway = new System.Windows.Forms.TextBox();
            this.grpSoketServer = new System.Windows.Forms.GroupBox();
            this.grpGateway = new System.Windows.Forms.GroupBox();
            this.nudGatewayPort = new System.Windows.Forms.NumericUpDown();
            this.lblGatewayPort = new System.Windows.Forms.Label();
            this.lblTimeZone = new System.Windows.Forms.Label();
            this.cboTimeZone = new System.Windows.Forms.ComboBox();
            this.grpSoketServer.SuspendLayout();
            this.grpGateway.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudGatewayPort)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(211, 350);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(110, 31);
            this.btnCancel.TabIndex = 33;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(50, 350);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(110, 31);
            this.btnAdd.TabIndex = 32;
            this.btnAdd.Text = "Add Gateway";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // lblIPAddress
            // 
            this.lblIPAddress.AutoSize = true;
            this.lblIPAddress.Location = new System.Drawing.Point(33, 29);
            this.lblIPAddress.Name = "lblIPAddress";
            this.lblIPAddress.Size = new System.Drawing.Size(64, 13);
            this.lblIPAddress.TabIndex = 34;
            this.lblIPAddress.Text = "IP Address :";
            // 
            // cboLocalIP
            // 
            this.cboLocalIP.FormattingEnabled = true;
            this.cboLocalIP.Location = new System.Drawing.Point(159, 34);
            this.cboLocalIP.Name = "cboLocalIP";
            this.cboLocalIP.Size = new System.Drawing.Size(152, 21);
            this.cboLocalIP.TabIndex = 37;
            // 
            // lblLocalNetwork
            // 
            this.lblLocalNetwork.AutoSize = true;
            this.lblLocalNetwork.Location = new System.Drawing.Point(34, 34);
            this.lblLocalNetwork.Name = "lblLocalNetwork";
            this.lblLocalNetwork.Size = new System.Drawing.Size(92, 13);
            this.lblLocalNetwork.TabIndex = 36;
            this.lblLocalNetwork.Text = "Server IPAddress:";
            // 
            // labelCom
            // 
            this.labelCom.AutoSize = true;
            this.labelCom.Location = new System.Drawing.Point(34, 88);
            this.labelCom.Name = "labelCom";
            this.labelCom.Size = new System.Drawing.Size(63, 13);
            this.labelCom.TabIndex = 36;
            this.labelCom.Text = "Com Port #:";
            // 
            // cboComports
            // 
            this.cboComports.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboComports.FormattingEnabled = true;
            this.cboComports.Location = new System.Drawing.Point(159, 88);
            this.cboComports.Name = "cboComports";
            this.cboComports.Size = new System.Drawing.Size(152, 21);
            this.cboComports.TabIndex = 37;
            // 
            // labelWS
            // 
            this.labelWS.AutoSize = true;
            this.labelWS.Location = new System.Drawing.Point(34, 61);
            this.labelWS.Name = "labelWS";
            this.labelWS.Size = new System.Drawing.Size(70, 13);
            this.labelWS.TabIndex = 36;
            this.labelWS.Text = "Workstation :";
            // 
            // cboWorkstations
            // 
            this.cboWorkstations.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboWorkstations.FormattingEnabled = true;
            this.cboWorkstations.Location = new System.Drawing.Point(159, 61);
            this.cboWorkstations.Name = "cboWorkstations";
            this.cboWorkstations.Size = new System.Drawing.Size(152, 21);
            this.cboWorkstations.TabIndex = 37;
            this.cboWorkstations.SelectedIndexChanged += new System.EventHandler(this.cboWorkstations_SelectedIndexChanged);
            // 
            // labelMac
            // 
            this.labelMac.AutoSize = true;
            this.labelMac.Location = new System.Drawing.Point(34, 130);
            this.labelMac.Name = "labelMac";
            this.labelMac.Size = new System.Drawing.Size(77, 13);
            this.labelMac.TabIndex = 34;
            this.labelMac.Text = "MAC Address :";
            // 
            // txtMacAddress
            // 
            this.txtMacAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMacAddress.Location = new System.Drawing.Point(160, 130);
            this.txtMacAddress.MaxLength = 12;
            this.txtMacAddress.Name = "txtMacAddress";
            this.txtMacAddress.Size = new System.Drawing.Size(152, 20);
            this.txtMacAddress.TabIndex = 38;
            this.txtMacAddress.Text = "000000000000";
            // 
            // txtIPAddress
            // 
            this.txtIPAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtIPAddress.Location = new System.Drawing.Point(158, 26);
            this.txtIPAddress.MaxLength = 15;
            this.txtIPAddress.Name = "txtIPAddress";
            this.txtIPAddress.Size = new System.Drawing.Size(152, 20);
            this.txtIPAddress.TabIndex = 38;
            this.txtIPAddress.Text = "0.0.0.0";
            // 
            // labelSubnetmask
            // 
            this.labelSubnetmask.AutoSize = true;
            this.labelSubnetmask.Location = new System.Drawing.Point(34, 81);
            this.labelSubnetmask.Name = "labelSubnetmask";
            this.labelSubnetmask.Size = new System.Drawing.Size(73, 13);
            this.labelSubnetmask.TabIndex = 34;
            this.labelSubnetmask.Text = "Subnet Mask:";
            // 
            // txtSubNetMask
            // 
            this.txtSubNetMask.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSubNetMask.Location = new System.Drawing.Point(159, 78);
            this.txtSubNetMask.MaxLength = 15;
            this.txtSubNetMask.Name = "txtSubNetMask";
            this.txtSubNetMask.Size = new System.Drawing.Size(152, 20);
            this.txtSubNetMask.TabIndex = 38;
            // 
            // labelGateway
            // 
            this.labelGateway.AutoSize = true;
            this.labelGateway.Location = new System.Drawing.Point(35, 107);
            this.labelGateway.Name = "labelGateway";
            this.labelGateway.Size = new System.Drawing.Size(89, 13);
            this.labelGateway.TabIndex = 34;
            this.labelGateway.Text = "Default Gateway:";
            // 
            // txtGateway
            // 
            this.txtGateway.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtGateway.Location = new System.Drawing.Point(160, 104);
            this.txtGateway.MaxLength = 15;
            this.txtGateway.Name = "txtGateway";
            this.txtGateway.Size = new System.Drawing.Size(152, 20);
            this.txtGateway.TabIndex = 38;
            // 
            // grpSoketServer
            // 
            this.grpSoketServer.Controls.Add(this.cboLocalIP);
            this.grpSoketServer.Controls.Add(this.lblLocalNetwork);
            this.grpSoketServer.Controls.Add(this.labelCom);
            this.grpSoketServer.Controls.Add(this.labelWS);
            this.grpSoketServer.Controls.Add(this.cboComports);
            this.grpSoketServer.Controls.Add(this.cboWorkstations);
            this.grpSoketServer.Location = new System.Drawing.Point(12, 12);
            this.grpSoketServer.Name = "grpSoketServer";
            this.grpSoketServer.Size = new System.Drawing.Size(349, 127);
            this.grpSoketServer.TabIndex = 39;
            this.grpSoketServer.TabStop = false;
            this.grpSoketServer.Text = "Soket Server Settings";
            // 
            // grpGateway
            // 
            this.grpGateway.Controls.Add(this.lblTimeZone);
            this.grpGateway.Controls.Add(this.cboTimeZone);
            this.grpGateway.Controls.Add(this.nudGatewayPort);
            this.grpGateway.Controls.Add(this.lblIPAddress);
            this.grpGateway.Controls.Add(this.labelMac);
            this.grpGateway.Controls.Add(this.txtGateway);
            this.grpGateway.Controls.Add(this.lblGatewayPort);
            this.grpGateway.Controls.Add(this.labelSubnetmask);
            this.grpGateway.Controls.Add(this.txtSubNetMask);
            this.grpGateway.Controls.Add(this.labelGateway);
            this.grpGateway.Controls.Add(this.txtIPAddress);
            this.grpGateway.Controls.Add(this.txtMacAddress);
            this.grpGateway.Location = new System.Drawing.Point(12, 145);
            this.grpGateway.Name = "grpGateway";
            this.grpGateway.Size = new System.Drawing.Size(349, 199);
            this.grpGateway.TabIndex = 40;
            this.grpGateway.TabStop = false;
            this.grpGateway.Text = "Gateway Settings";
            // 
            // nudGatewayPort
            // 
            this.nudGatewayPort.Enabled = false;
            this.nudGatewayPort.Location = new System.Drawing.Point(159, 52);
            this.nudGatewayPort.Maximum = new decimal(new int[] { 12000, 0, 0, 0 });
            this.nudGatewayPort.Minimum = new decimal(new int[] { 10001, 0, 0, 0 });
            this.nudGatewayPort.Name = "nudGatewayPort";
            this.nudGatewayPort.Size = new System.Drawing.Size(150, 20);
            this.nudGatewayPort.TabIndex = 38;
            this.nudGatewayPort.Value = new decimal(new int[] { 10001, 0, 0, 0 });
            // 
            // lblGatewayPort
            // 
            this.lblGatewayPort.AutoSize = true;
            this.lblGatewayPort.Location = new System.Drawing.Point(33, 54);
            this.lblGatewayPort.Name = "lblGatewayPort";
            this.lblGatewayPort.Size = new System.Drawing.Size(72, 13);
            this.lblGatewayPort.TabIndex = 34;
            this.lblGatewayPort.Text = "Network Port:";
            // 
            // lblTimeZone
            // 
            this.lblTimeZone.AutoSize = true;
            this.lblTimeZone.Location = new System.Drawing.Point(35, 153);
            this.lblTimeZone.Name = "lblTimeZone";
            this.lblTimeZone.Size = new System.Drawing.Size(58, 13);
            this.lblTimeZone.TabIndex = 40;
            this.lblTimeZone.Text = "Time Zone";
            // 
            // cboTimeZone
            // 
            this.cboTimeZone.FormattingEnabled = true;
            this.cboTimeZone.Location = new System.Drawing.Point(35, 169);
            this.cboTimeZone.Name = "cboTimeZone";
            this.cboTimeZone.Size = new System.Drawing.Size(277, 21);
            this.cboTimeZone.TabIndex = 39;
            // 
            // ManualAddGateway
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(377, 391);
            this.Controls.Add(this.grpGateway);
            this.Controls.Add(this.grpSoketServer);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnAdd);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ManualAddGateway";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add Gateway Manually";
            this.Load += new System.EventHandler(this.ManualAddGateway_Load);
            this.grpSoketServer.ResumeLayout(false);
            this.grpSoketServer.PerformLayout();
            this.grpGateway.ResumeLayout(false);
            this.grpGateway.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudGatewayPort)).EndInit();
            this.ResumeLayout(false);
        }

    }
}
