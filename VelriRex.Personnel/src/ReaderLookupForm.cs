/*
 * Lets an operator pick readers from a checked list and deliver a person's badge credential by
 * SMS, by email, by cloud upload or as an on-screen QR code. The constructor stores the badge, the
 * reader table and the custom fields, loads the SMTP and mobile-credential settings, and resolves
 * the email, mobile number and SMS domain from the custom-field rows. Each send button first runs
 * a check that shows an error box and stops when a needed setting or value is empty, then calls
 * SendCredential. SendCredential copies the list's check marks into the reader table's IsSelected
 * column, passes everything to MobileCrendenttial.SendPhoneCredential, and maps the returned code
 * to an audit and info message. The enabled state of the send buttons follows the check marks
 * through the ItemCheck, MouseUp and Select All handlers.
 */
using System;
using System.Data;
using System.Windows.Forms;
using VelriRex.KnownObjects;

namespace VelriRex.Personnel
{
    public partial class ReaderLookupForm : Form
    {
        /// <summary>
        /// Kept unsigned here and cast to long only when handed to SendPhoneCredential.
        /// </summary>
        private ulong _badgeNumber;
        private ulong _facility;
        private DataTable _dtReaders;
        private DataSet _dsCustoms;
        /// <summary>
        /// The four mail settings are filled through ref parameters by GetSMTPServerName in the
        /// constructor.
        /// </summary>
        private string mailServer = String.Empty;
        private string mailFrom = String.Empty;

        private string _cloudUri = String.Empty;
        /// <summary>
        /// The custFieldName_* values are custom-field names read from the mobile-credential
        /// settings, and the matching custFieldValue_* values are looked up by those names in
        /// SetupCustomFields.
        /// </summary>
        private string custFieldName_TabName;
        private string custFieldName_Email;
        private string custFieldValue_Email;
        private string custFieldName_MobileNumber;
        private string custFieldValue_MobileNumber;
        private string custFieldName_SmsDomain;
        private string custFieldValue_SmsDomain;
        /// <summary>
        /// Starts as the constructor argument and is replaced by the mobile-number custom field
        /// when that field has a non-empty value.
        /// </summary>
        private string _mobileNumber;

        private string _personId = String.Empty;
        private string _personName = String.Empty;

        /// <summary>
        /// Stays 0 when the configured port string does not parse, and IsMailFromAvailable treats 0
        /// as unconfigured.
        /// </summary>
        int mailPort;
        private string mailPassword = String.Empty;
        private string pErrString = String.Empty;
        private VelriRex.Logging.ILog Log = VelriRex.Logging.Logger.GetLogger<ReaderLookupForm>();

        /// <summary>
        /// Contact details come from two places: the caller's mobileNumber argument and the
        /// custom-field rows in dsCustoms. The SMTP and mobile-credential settings are read once,
        /// here, and kept for the life of the form.
        /// </summary>
        public ReaderLookupForm(ulong badge, ushort facility, DataTable dtReaders, DataSet dsCustoms, string mobileNumber, string personId, string personName)
        {
            InitializeComponent();

            _personId = personId;
            _personName = personName;
            
            _badgeNumber = badge;
            _facility = facility;
            _dtReaders = dtReaders;
            _dsCustoms = dsCustoms;
            _mobileNumber = mobileNumber;
            
            string mailPortStr = String.Empty;
            // Both settings calls must run before SetupCustomFields, because that method searches
            // the custom fields by the names loaded here.
            VelriRex.BL.ClientDataHandler.ClientData.GetSMTPServerName(ref mailServer, ref mailFrom, ref mailPortStr, ref mailPassword, ref pErrString);
            VelriRex.BL.ClientDataHandler.ClientData.GetMobileCredentials(ref custFieldName_TabName, ref custFieldName_Email, ref custFieldName_MobileNumber, ref custFieldName_SmsDomain, ref _cloudUri, ref pErrString);
            // Decrypt is applied once, so every later send uses the decrypted value, and
            // IsMailFromAvailable tests only that value for emptiness.
            mailPassword = Telratix.Common.EncryptionHelper.Decrypt(mailPassword);

            // For example, an empty or non-numeric port string such as "abc" leaves mailPort at 0,
            // and every email, SMS or upload attempt then stops at the mail-settings message.
            int.TryParse(mailPortStr, out mailPort);

            // The table is the caller's own object, so it gains the IsSelected column if it lacks
            // one. Every row is then reset to false so that no earlier selection reaches a send;
            // SendCredential later writes this column.
            if (!_dtReaders.Columns.Contains("IsSelected"))
            {
                _dtReaders.Columns.Add("IsSelected", typeof(bool));
            }

            foreach (DataRow dtRow in _dtReaders.Rows)
            {
                dtRow["IsSelected"] = false;
            }

            // SetupCustomFields can override _mobileNumber, so it has to run after the argument is
            // stored above.
            SetupCustomFields();
            Load += new EventHandler(ReaderLookupForm_Load);
        }

        private static string EscapeFilterValue(string value)
        {
            // Doubles single quotes so a value can sit inside a quoted DataTable.Select literal.
            // For example, O'Brien becomes O''Brien. A null value becomes an empty string.
            return (value ?? String.Empty).Replace("'", "''");
        }

        /// <summary>
        /// For each of the three field names, takes the first row in the dataset's first table
        /// whose UserFieldName matches. Its UserFieldValue is used only when non-empty, so a blank
        /// row leaves the earlier value in place. When _dsCustoms is null, nothing is looked up and
        /// all three values stay unset.
        /// </summary>
        private void SetupCustomFields()
        {
            if (_dsCustoms != null)
            {
                // If the field name was never loaded, the filter becomes UserFieldName='' and
                // matches only rows with an empty name.
                DataRow[] rows = _dsCustoms.Tables[0].Select("UserFieldName='" + EscapeFilterValue(custFieldName_MobileNumber) + "'");
                if (rows.Length > 0)
                {
                    if (!String.IsNullOrEmpty(rows[0]["UserFieldValue"].ToString()))
                        custFieldValue_MobileNumber=_mobileNumber = rows[0]["UserFieldValue"].ToString();
                   
                }

                rows = _dsCustoms.Tables[0].Select("UserFieldName='" + EscapeFilterValue(custFieldName_Email) + "'");
                if (rows.Length > 0)
                {
                    if (!String.IsNullOrEmpty(rows[0]["UserFieldValue"].ToString()))
                        custFieldValue_Email = rows[0]["UserFieldValue"].ToString();
                }

                rows = _dsCustoms.Tables[0].Select("UserFieldName='" + EscapeFilterValue(custFieldName_SmsDomain) + "'");
                if (rows.Length > 0)
                {
                    if (!String.IsNullOrEmpty(rows[0]["UserFieldValue"].ToString()))
                        custFieldValue_SmsDomain = rows[0]["UserFieldValue"].ToString();
                }
            }
        }

        /// <summary>
        /// Runs when the form is first shown. It applies the localized texts and fills the checked
        /// list with one item per reader row, in row order.
        /// </summary>
        private void ReaderLookupForm_Load(object sender, EventArgs e)
        {
            try
            {
                SetLanguageResource();

                // Nothing is checked yet, so all four send buttons start disabled until the
                // ItemCheck handler sees a checked reader.
                EnableDisableButton(false);

                chkListBox.Items.Clear();
                // The cloud pin stays hidden until a send returns a non-empty pin.
                this.lblCloudPin.Visible = false;
                this.txtCloudPin.Visible = false;

                // Items hold only the ReaderName value, and SendCredential maps each item back to
                // its row by that name.
                foreach (DataRow dtRow in _dtReaders.Rows)
                {
                    this.chkListBox.Items.Add(dtRow["ReaderName"]);
                }
            }
            catch(Exception ex)
            {
                // Any exception is only logged, so the form still opens, possibly with a partly
                // filled list.
                if (Log != null)
                {
                    Log.ErrorFormat("ex.Message: {0} | ex.StackTrace: {1}", ex.Message, ex.StackTrace);
                }
            }
        }

        /// <summary>
        /// Covers the four send buttons only; Ok and Cancel stay enabled at all times.
        /// </summary>
        private void EnableDisableButton(bool enable)
        {
            this.btnSendSMS.Enabled = enable;
            this.btnSendEmail.Enabled = enable;
            this.btnUploadFile.Enabled = enable;
            this.btnShowQrCode.Enabled = enable;
        }

        #region Language Settings

        /// <summary>
        /// Every caption is looked up by key from the language loader on each call, replacing the
        /// designer's default texts.
        /// </summary>
        protected void SetLanguageResource()
        {
            this.Text = VelriRex.Languages.LanguageLoader.GetText("ReaderLookupForm_ReaderLookup");
            this.lblCloudPin.Text = VelriRex.Languages.LanguageLoader.GetText("ReaderLookupForm_CloudPin");
            btnSendSMS.Text = VelriRex.Languages.LanguageLoader.GetText("ReaderLookupForm_SendSms");
            btnSendEmail.Text = VelriRex.Languages.LanguageLoader.GetText("ReaderLookupForm_SendEmail");
            btnUploadFile.Text = VelriRex.Languages.LanguageLoader.GetText("ReaderLookupForm_UploadFile");
            btnOk.Text = VelriRex.Languages.LanguageLoader.GetText("ReaderLookupForm_Ok");
            btnCancel.Text = VelriRex.Languages.LanguageLoader.GetText("ReaderLookupForm_Cancel");
            btnShowQrCode.Text = VelriRex.Languages.LanguageLoader.GetText("ReaderLookupForm_ShowQrCode");
        }

        #endregion

        /// <summary>
        /// Replaces the badge, readers, custom fields and mobile number and refills the list. The
        /// constructor's IsSelected setup and custom-field lookup are not repeated here, and
        /// SendCredential writes IsSelected, so the new table needs that column.
        /// </summary>
        public void SetupGrid(ulong badge, ushort facility, DataTable dtReaders, DataSet dsCustoms, string mobileNumber)
        {
            _badgeNumber = badge;
            _facility = facility;
            _dtReaders = dtReaders;
            _dsCustoms = dsCustoms;
            _mobileNumber = mobileNumber;
            chkListBox.Items.Clear();

            foreach (DataRow dtRow in dtReaders.Rows)
            {
                chkListBox.Items.Add(dtRow["ReaderName"]);
            }
        }

        #region "Button Events"

        private void btnUploadFile_Click(object sender, EventArgs e)
        {
            if (!CanUploadCredential())
            {
                return;
            }

            SendCredential(MobileCredentialType.Cloud);
        }

        private void btnSendSMS_Click(object sender, EventArgs e)
        {
            if (!CanSendSms())
            {
                return;
            }

            SendCredential(MobileCredentialType.SMS);
        }

        private void btnSendEmail_Click(object sender, EventArgs e)
        {
            if (!CanSendEmail())
            {
                return;
            }

            SendCredential(MobileCredentialType.Email);
        }

        /// <summary>
        /// Has no pre-check, so the QR path runs even when mail settings or contact values are
        /// missing.
        /// </summary>
        private void btnShowQrCode_Click(object sender, EventArgs e)
        {
            SendCredential(MobileCredentialType.QRCode);
        }

        #endregion

        /// <summary>
        /// Upload requires the same mail settings and email field as sending an email. The checks
        /// run in order, and the first failure shows its message and returns false.
        /// </summary>
        private bool CanUploadCredential()
        {
            bool result = false;
            // The branch is empty because IsMailFromAvailable already shows its own error message.
            if (!IsMailFromAvailable()) { }
            else if (String.IsNullOrEmpty(custFieldName_Email))
            {
                MessageBox.Show(VelriRex.Languages.LanguageLoader.GetText("ReaderLookupForm_CustFieldNameEmail"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (string.IsNullOrEmpty(custFieldValue_Email))
            {
                MessageBox.Show(string.Format("{0} {1}", VelriRex.Languages.LanguageLoader.GetText("ReaderLookupForm_CustFieldValueEmail"), custFieldName_TabName),
                                this.Text,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
            else
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Checks run in this order: mail settings, mobile number, SMS-domain field name,
        /// SMS-domain value. The messages for missing values append the tab name from the settings.
        /// </summary>
        private bool CanSendSms()
        {
            bool result = false;
            if (!IsMailFromAvailable()) { }
            else if (String.IsNullOrEmpty(_mobileNumber))
            {
                MessageBox.Show(string.Format("{0} {1}", VelriRex.Languages.LanguageLoader.GetText("ReaderLookupForm_CustFieldValueMobile"), custFieldName_TabName),
                     this.Text,
                     MessageBoxButtons.OK,
                     MessageBoxIcon.Error);
            }
            else if (String.IsNullOrEmpty(custFieldName_SmsDomain))
            {
                MessageBox.Show(VelriRex.Languages.LanguageLoader.GetText("ReaderLookupForm_CustFieldNameSmsDomain"),
                             this.Text,
                             MessageBoxButtons.OK,
                             MessageBoxIcon.Error);
            }
            else if (string.IsNullOrEmpty(custFieldValue_SmsDomain))
            {
                MessageBox.Show(string.Format("{0} {1}", VelriRex.Languages.LanguageLoader.GetText("ReaderLookupForm_CustFieldValueSmsDomain"), custFieldName_TabName),
                             this.Text,
                             MessageBoxButtons.OK,
                             MessageBoxIcon.Error);
            }
            else
            {
                result = true;
            }

            return result;
        }

        private bool CanSendEmail()
        {
            bool result = false;
            if (!IsMailFromAvailable()) { }
            else if (String.IsNullOrEmpty(custFieldName_Email))
            {
                MessageBox.Show(VelriRex.Languages.LanguageLoader.GetText("ReaderLookupForm_CustFieldNameEmail"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (string.IsNullOrEmpty(custFieldValue_Email))
            {
                MessageBox.Show(string.Format("{0} {1}", VelriRex.Languages.LanguageLoader.GetText("ReaderLookupForm_CustFieldValueEmail"), custFieldName_TabName),
                                this.Text,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
            else
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// All four settings must be present, and a port of 0 counts as missing.
        /// </summary>
        private bool IsMailFromAvailable()
        {
            bool result = false;
            if (String.IsNullOrEmpty(mailServer) || string.IsNullOrEmpty(mailFrom) || String.IsNullOrEmpty(mailPassword) || mailPort == 0)
            {
                MessageBox.Show(VelriRex.Languages.LanguageLoader.GetText("ReaderLookupForm_EmailSettings"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                result = true;
            }

            return result;
        }

        #region QrCode, Email, Sms

        /// <summary>
        /// Synchronizes the selection, performs the send, shows the pin, writes an audit entry, and
        /// then shows either the error text or the QR image with a result message. The wait cursor
        /// is restored before any message box appears.
        /// </summary>
        private void SendCredential(MobileCredentialType notifType)
        {
            this.Cursor = Cursors.WaitCursor;
            string errString = String.Empty;
            string qrCode = String.Empty;

            for (int i = 0;
                i < this.chkListBox.Items.Count; i++)
            {
                string readerName = this.chkListBox.Items[i].ToString();
                // When two rows share a reader name, each item with that name writes to the first
                // such row, so the last item's check state wins.
                DataRow[] dtRow = _dtReaders.Select("ReaderName='" + EscapeFilterValue(readerName) + "'");
                if (dtRow.Length > 0)
                {
                    dtRow[0]["IsSelected"] = chkListBox.GetItemChecked(i);
                }
            }

            string cloudPin = string.Empty;
            // The QR data, the cloud pin and any error text come back through the out and ref
            // parameters.
            int RetVal = MobileCrendenttial.SendPhoneCredential((long)_badgeNumber, _mobileNumber, _dtReaders, notifType, out qrCode, custFieldName_TabName, custFieldValue_Email, custFieldValue_SmsDomain,
                                                               mailServer, mailFrom, mailPort, mailPassword, _cloudUri, ref errString,
                                                               _personId, out cloudPin, _personName);

            // Copied because LogAudit below also takes errString by ref, and the send's own error
            // text must survive that call.
            string retValue = errString;

            if (String.IsNullOrEmpty(cloudPin))
            {
                txtCloudPin.Text = cloudPin;
                lblCloudPin.Visible = false;
                txtCloudPin.Visible = false;
            }
            else
            {
                txtCloudPin.Text = cloudPin;
                lblCloudPin.Visible = true;
                txtCloudPin.Visible = true;
            }

            string RetString = String.Empty;
            // Codes 1 and 3 append the mobile number and code 2 appends the email. Any other code
            // leaves RetString empty, so the audit gets empty text and no info box appears.
            switch (RetVal)
            {
                case 1:
                    RetString = String.Format("{0} {1}", VelriRex.Languages.LanguageLoader.GetText("PanelView_Mobile_SmsFail"), _mobileNumber);
                    break;
                case 2:
                    RetString = String.Format("{0} {1}", VelriRex.Languages.LanguageLoader.GetText("PanelView_Mobile_EmailSuccess"), custFieldValue_Email);
                    break;
                case 3:
                    RetString = String.Format("{0} {1} {2}", VelriRex.Languages.LanguageLoader.GetText("PanelView_Mobile_SmsSend1"),
                                                             VelriRex.Languages.LanguageLoader.GetText("PanelView_Mobile_SmsSend2"),
                                                             _mobileNumber);
                    break;
                case 4:
                    RetString = String.Format("{0}", VelriRex.Languages.LanguageLoader.GetText("PanelView_Mobile_UploadSuccess"));
                    break;
                case 5:
                    RetString = String.Format("{0}", VelriRex.Languages.LanguageLoader.GetText("PanelView_Mobile_EmailFail"));
                    break;
                case 6:
                    RetString = String.Format("{0}", VelriRex.Languages.LanguageLoader.GetText("PanelView_Mobile_UploadFail"));
                    break;
            }

            // An audit entry is written after every send, whatever the outcome.
            VelriRex.BL.ClientDataHandler.ClientData.LogAudit(VelriRex.Languages.LanguageLoader.GetText("PanelView_Mobile_PhoneCredential"), RetString, 0, ref errString);
            this.Cursor = Cursors.Default;

            // A non-empty error from the send clears the picture and shows that error. Otherwise
            // the QR image is rendered.
            if (!String.IsNullOrEmpty(retValue))
            {
                picBadgeQR.Image = null;
                MessageBox.Show(VelriRex.Languages.LanguageLoader.GetText("Error_Send_Mobile_Credential") + retValue, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // The image is generated at the picture's current width, and the box is then made
                // square, for example 360 by 360.
                System.Drawing.Image qrImage = MobileCrendenttial.GetQRCodeImage(qrCode, picBadgeQR.Width);
                picBadgeQR.Image = qrImage;
                picBadgeQR.Size = new System.Drawing.Size(picBadgeQR.Width, picBadgeQR.Width);
                picBadgeQR.SizeMode = PictureBoxSizeMode.CenterImage;
                picBadgeQR.SizeMode = PictureBoxSizeMode.StretchImage;

                if (!String.IsNullOrEmpty(RetString))
                {
                    MessageBox.Show(RetString, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            // The raw QR data is always copied into the hidden text box, including after an error.
            this.txtData.Text = qrCode;

        }

        #endregion "QrCode, Email, Sms"

        #region "Control Events"

        /// <summary>
        /// ItemCheck fires before the item's state changes, so the changing item is judged by
        /// e.NewValue and all other items by GetItemChecked. For example, with two readers checked,
        /// unchecking one still finds the other, and the buttons stay enabled.
        /// </summary>
        private void chkListBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            bool enable = false;
            if (e.NewValue == CheckState.Checked)
            {
                enable = true;
            }
            else
            {
                for (int i = 0; i < this.chkListBox.Items.Count; i++)
                {
                    if (e.Index != i && this.chkListBox.GetItemChecked(i))
                    {
                        enable = true;
                        break;
                    }
                }
            }
            EnableDisableButton(enable); 
        }

        /// <summary>
        /// Each SetItemChecked call raises ItemCheck, which enables or disables all four buttons.
        /// The last line then narrows SMS: with three readers, Select All leaves SMS disabled and
        /// the other three buttons enabled.
        /// </summary>
        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < this.chkListBox.Items.Count; i++)
            {
                this.chkListBox.SetItemChecked(i, chkSelectAll.Checked);
            }
            this.btnSendSMS.Enabled = chkListBox.CheckedItems.Count == 1;
        }

        #endregion
        /// <summary>
        /// Toggles the text box that holds the raw QR data from the last send.
        /// </summary>
        private void lblShowData_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.txtData.Visible = !this.txtData.Visible; 
        }

        /// <summary>
        /// Keeps the picture's width equal to the panel's height, so the next QR render is sized to
        /// fit the panel.
        /// </summary>
        private void panelRight_Resize(object sender, EventArgs e)
        {
            this.picBadgeQR.Width = this.panelRight.Height;
        }

        /// <summary>
        /// By mouse-up the check state has settled, so this overrides ItemCheck's result for SMS,
        /// which stays enabled only while exactly one reader is checked.
        /// </summary>
        private void chkListBox_MouseUp(object sender, MouseEventArgs e)
        {
            this.btnSendSMS.Enabled = this.chkListBox.CheckedItems.Count == 1;
        }

    }

}
