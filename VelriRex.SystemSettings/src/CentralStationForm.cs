/*
 * Runs a dialog for entering or editing a central-station record: server name, IP address, account
 * number and, on a matching workstation, a MAC address. CentralStationDs must be set before Ok is
 * clicked, because the Ok handler reads its first table. The Ok handler checks each field in turn
 * and looks for a duplicate account in that table. On any failure it sets DialogResult to Retry,
 * and the FormClosing handler turns Retry into a cancelled close so the user can correct the
 * entry. IsEdit and CSGuid tell the duplicate check whether to skip the record being edited.
 */
using System;
using System.Data;
using System.Windows.Forms;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Languages;
using System.Text.RegularExpressions;
using VelriRex.Plugin.Common;
namespace VelriRex.SystemSettings
{
    public partial class CentralStationForm : Form
    {
        #region variableDeclaration
        public DataSet CentralStationDs;
        private bool isEdit;
        private const string MatchIPPattern = "^(([0-9]|[1-9][0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])\\.){3}([0-9]|[1-9][0-9]|1[0-9\u200C\u200B]{2}|2[0-4][0-9]|25[0-5])$";
        #endregion variableDeclaration

        #region Constructor
        /// <summary>
        /// Constructor for initializing GUI
        /// </summary>
        public CentralStationForm()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it writes into controls that only exist once
            // that call has built them.
            SetLanguageResources();

        }

        #endregion Constructor

        #region Member Functions
        #region Properties

        public string ServerName
        {
            // The designer disables txtServerName, so the user cannot type a server name and this
            // setter is how it is filled.
            set { txtServerName.Text = value; }
            get { return txtServerName.Text; }
        }

        public string IPAddress
        {
            set { meIPAddress.Text = value; }
            // The getter reads the masked control's Value rather than its Text, so the Ok handler
            // validates the value and not the displayed mask text.
            get { return meIPAddress.Value.ToString(); }
        }


        public string AccountNumber
        {
            set { txtAccountNumber.Text = value; }
            get { return txtAccountNumber.Text; }
        }
        public string MACAddress
        {
            set { txtMACAddress.Text = value; }
            get { return txtMACAddress.Value.ToString(); }
        }

        /// <summary>
        /// Identifies the row being edited; in edit mode IsAccountExist compares it with
        /// ValueMember so the record does not count as its own duplicate.
        /// </summary>
        public string CSGuid
        {
            get;
            set;
        }

        /// <summary>
        /// Property to indicate whether datarow is being edited or added
        /// </summary>
        public bool IsEdit
        {
            get { return isEdit; }
            set { isEdit = value; }
        }
        public string SecurityScreenName
        {
            get { return "Central Station"; }
        }
        #endregion Properties
        #region Methods
        /// <summary>
        /// This function Sets the language strings to the text areas of the form.
        /// </summary>
        private void SetLanguageResources()
        {

            this.Text = LanguageLoader.GetText("String_AddCentralStation");
            btnOk.Text = LanguageLoader.GetText("String_Ok");
            btnCancel.Text = LanguageLoader.GetText("String_Toolbar_Cancel");
            lblAccountNumber.Text = LanguageLoader.GetText("String_AccountNumber");
            lblIpAddress.Text = LanguageLoader.GetText("String_CSIP_Address");
            lblServerName.Text = LanguageLoader.GetText("String_CentralStationServerName");
            lblMACAddress.Text = LanguageLoader.GetText("String_MACAddress");
        }

        private static string EscapeFilterValue(string value)
        {
            // Doubles single quotes so the value stays inside a quoted DataTable.Select literal,
            // e.g. O'Neil becomes O''Neil; null passes through.
            return value == null ? null : value.Replace("'", "''");
        }

        #endregion Methods

        #endregion Member Functions

        #region EventHandlers 
        /// <summary>
        /// Event Handler for clicking Ok button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Commits all pending row changes in the first table before any check runs, so they
            // are committed even if validation then fails.
            CentralStationDs.Tables[0].AcceptChanges();

            if (string.IsNullOrEmpty(ServerName.Trim()))
            {
                PluginBase.ShowMessage(LanguageLoader.GetText("String_CentralStationServerName") + " " + LanguageLoader.GetText("String_CannotBeBlank"));
                // Retry is the signal CentralStationForm_FormClosing uses to cancel the close; if
                // every check passes, DialogResult is left alone and the button's OK result closes
                // the dialog.
                DialogResult = DialogResult.Retry;
                return;
            }
            if (string.IsNullOrEmpty(IPAddress.ToString().Trim()))
            {
                PluginBase.ShowMessage(LanguageLoader.GetText("String_IP_Address") + " " + LanguageLoader.GetText("String_CannotBeBlank"));
                DialogResult = DialogResult.Retry;
                return;
            }
            if (!Regex.IsMatch(IPAddress.ToString(), MatchIPPattern))
            {
                PluginBase.ShowMessage(LanguageLoader.GetText("String_IPAddressValidation"));
                DialogResult = DialogResult.Retry;
                return;
            }
            if (string.IsNullOrEmpty(AccountNumber.Trim()))
            {
                PluginBase.ShowMessage(LanguageLoader.GetText("String_AccountNumber") + " " + LanguageLoader.GetText("String_CannotBeBlank"));
                DialogResult = DialogResult.Retry;
                return;
            }

            // Runs last, after all blank and format checks have passed.
            if (IsAccountExist())
            {
                PluginBase.ShowMessage(LanguageLoader.GetText("String_Account_Use"));
                DialogResult = DialogResult.Retry;
                return;
            }
           
        }

        private void CentralStationForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.Retry)
            {
                // Cancelling here keeps the dialog open after a failed check so the entered values
                // are not lost.
                e.Cancel = true;
            }
        }

        private bool IsAccountExist()
        {
            // Stays false when CentralStationDs is null or its first table has no rows, so an
            // empty table never reports a duplicate.
            bool isAvailable = false;

            if (!isEdit)
            {
                if (CentralStationDs != null && CentralStationDs.Tables[0].Rows.Count > 0)
                {
                    // When adding, any row with the same DisplayMember and accountNumber counts,
                    // e.g. server SRV1 with account 12AB already present returns true.
                    if (CentralStationDs.Tables[0].Select("DisplayMember ='" + EscapeFilterValue(ServerName) + "' AND accountNumber = '" + EscapeFilterValue(AccountNumber) + "'").Length == 0)
                    {
                        isAvailable = false;
                    }
                    else
                    {
                        isAvailable = true;
                    }
                }
            }
            else
            {
                if (CentralStationDs != null && CentralStationDs.Tables[0].Rows.Count > 0)
                {
                    // When editing, the extra ValueMember condition drops the row whose key equals
                    // CSGuid, so saving a record unchanged does not flag itself.
                    DataRow[] dataRowArray = CentralStationDs.Tables[0].Select("DisplayMember ='" + EscapeFilterValue(ServerName) + "' AND accountNumber = '" + EscapeFilterValue(AccountNumber) + "' AND ValueMember <>'" + EscapeFilterValue(CSGuid) + "'");
                    if (dataRowArray.Length > 0)
                    {
                        if (dataRowArray.Length == 0)
                        {
                            isAvailable = false;
                        }
                        else
                        {
                            isAvailable = true;
                        }
                    } 
                }
            }
            return isAvailable;
            
        }

        private void CentralStationForm_Shown(object sender, EventArgs e)
        {
            // The comparison is case-sensitive against the upper-cased server name, so
            // WorkStationName must itself be upper-case to match.
            if (ClientData.WorkStationName == ServerName.ToUpper())
            {
                lblMACAddress.Visible = true;
                txtMACAddress.Visible = true; 
            }
        }

        private void txtAccountNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
               
        }

        private void txtAccountNumber_ValueChanged(object sender, EventArgs e)
        {
            // Any text that is not purely hexadecimal loses its last character, e.g. typing G
            // after 1A gives 1AG, which is cut back to 1A; empty text fails the pattern but is
            // left alone by the length check.
            if (!Regex.IsMatch(txtAccountNumber.Text, @"\A\b[0-9a-fA-F]+\b\Z"))
            {
                if (txtAccountNumber.Text.Length > 0)
                {
                    txtAccountNumber.Text = txtAccountNumber.Text.Remove(txtAccountNumber.Text.Length - 1);
                }
            }
        }
        
        #endregion EventHandlers
    }
}
