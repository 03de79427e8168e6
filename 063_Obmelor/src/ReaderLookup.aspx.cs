/*
 * Lets a user pick door readers for one person's badge and send that person a phone credential by
 * SMS, email or cloud upload, or show it as a QR code. On the first request, Page_Load copies the
 * person, facility, badge and phone number from the query string into a session-held
 * PersonnelController, fills the reader checkbox list and loads mail and mobile-credential
 * settings into ViewState. Each send button calls SendCredential with its own type. SendCredential
 * reads the badge's custom fields, checks that the settings that type needs are present and marks
 * the checked readers. It then calls MobileCrendenttial.SendPhoneCredential and shows the PIN, a
 * localized result message and either the QR image or an error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using Telratix.Common;
using Obmelor.Web.Controllers;
using System.Drawing;
using VelriRex.Languages;
using System.Drawing.Imaging;
using System.IO;

public partial class Personnel_ReaderLookup : BasePage
{
    /// <summary>
    /// Bound to the reader table with LockId as the value and ReaderName as the text;
    /// SendCredential matches both back to table rows.
    /// </summary>
    protected System.Web.UI.WebControls.CheckBoxList chkListReaders;
    protected Infragistics.WebUI.Misc.WebGroupBox gbReaderList;
    /// <summary>
    /// The width set on this control is also used as the pixel size requested for the generated QR
    /// image.
    /// </summary>
    protected System.Web.UI.WebControls.Image imgQRCode;
    /// <summary>
    /// This label and lblCloudPINVal are shown only when a send returns a non-empty PIN.
    /// </summary>
    protected System.Web.UI.WebControls.Label lblCloudPinTxt;
    protected System.Web.UI.WebControls.Label lblCloudPINVal;
    protected System.Web.UI.WebControls.LinkButton lnkCheckAll;
    protected System.Web.UI.WebControls.LinkButton lnkUnCheckAll;
    protected System.Web.UI.WebControls.LinkButton lnkSendSMS;
    protected System.Web.UI.WebControls.LinkButton lnkShowQRCode;
    protected System.Web.UI.WebControls.LinkButton lnkSendEmail;
    protected System.Web.UI.WebControls.LinkButton lnkSendUploadFile;
    protected System.Web.UI.WebControls.LinkButton lnkBack;
    protected global::System.Web.UI.UpdatePanel WebAsyncRefreshPanel1;
    /// <summary>
    /// Assigned by SetUpData on every request, either as a new controller or as the one kept in
    /// Session.
    /// </summary>
    private PersonnelController _controller;

    public PersonnelController Controller { set => _controller = value; }

    #region PrivateProperties

    /// <summary>
    /// Seeded from the "mob" query value on the first request. SendCredential replaces it when the
    /// badge has a non-empty value in the custom field named by mobileCredentialMobileNumber.
    /// </summary>
    private string MobileNumber
    {
        get
        {
            // A missing ViewState entry is stored as an empty string, so this getter never returns
            // null; every string property in this region follows the same pattern.
            if (ViewState["MOBILE_NUMBER"] == null)
                ViewState["MOBILE_NUMBER"] = string.Empty;
            return ViewState["MOBILE_NUMBER"].ToString();
        }
        set { ViewState["MOBILE_NUMBER"] = value; }
    }

    /// <summary>
    /// Settings text that is appended to the "missing custom field value" messages.
    /// </summary>
    private string userFieldTabName
    {
        get
        {
            if (ViewState["USER_FIELD_TAB_NAME"] == null)
                ViewState["USER_FIELD_TAB_NAME"] = string.Empty;
            return ViewState["USER_FIELD_TAB_NAME"].ToString();
        }
        set { ViewState["USER_FIELD_TAB_NAME"] = value; }
    }

    /// <summary>
    /// This and the next two properties hold custom field names, which are used as lookup keys. The
    /// matching custFieldValue_ properties hold the values found for the badge.
    /// </summary>
    private string mobileCredentialemail
    {
        get
        {
            if (ViewState["MOBILE_CREDENTIAL_EMAIL"] == null)
                ViewState["MOBILE_CREDENTIAL_EMAIL"] = string.Empty;
            return ViewState["MOBILE_CREDENTIAL_EMAIL"].ToString();
        }
        set { ViewState["MOBILE_CREDENTIAL_EMAIL"] = value; }
    }

    private string mobileCredentialMobileNumber
    {
        get
        {
            if (ViewState["MOBILE_CREDENTIAL_MOBILE_NUMBER"] == null)
                ViewState["MOBILE_CREDENTIAL_MOBILE_NUMBER"] = string.Empty;
            return ViewState["MOBILE_CREDENTIAL_MOBILE_NUMBER"].ToString();
        }
        set { ViewState["MOBILE_CREDENTIAL_MOBILE_NUMBER"] = value; }
    }

    private string mobileCredentialsmsDomain
    {
        get
        {
            if (ViewState["MOBILE_CREDENTIAL_SMS_DOMAIN"] == null)
                ViewState["MOBILE_CREDENTIAL_SMS_DOMAIN"] = string.Empty;
            return ViewState["MOBILE_CREDENTIAL_SMS_DOMAIN"].ToString();
        }
        set { ViewState["MOBILE_CREDENTIAL_SMS_DOMAIN"] = value; }
    }

    /// <summary>
    /// Passed through unchanged to SendPhoneCredential.
    /// </summary>
    private string cloudUri
    {
        get
        {
            if (ViewState["MOBILE_CLOUD_URI"] == null)
                ViewState["MOBILE_CLOUD_URI"] = string.Empty;
            return ViewState["MOBILE_CLOUD_URI"].ToString();
        }
        set { ViewState["MOBILE_CLOUD_URI"] = value; }
    }

    private string mailServer
    {
        get
        {
            if (ViewState["MAIL_SERVER"] == null)
                ViewState["MAIL_SERVER"] = string.Empty;
            return ViewState["MAIL_SERVER"].ToString();
        }
        set { ViewState["MAIL_SERVER"] = value; }
    }

    private string mailFrom
    {
        get
        {
            if (ViewState["MAIL_FROM"] == null)
                ViewState["MAIL_FROM"] = string.Empty;
            return ViewState["MAIL_FROM"].ToString();
        }
        set { ViewState["MAIL_FROM"] = value; }
    }

    /// <summary>
    /// Raw port text from the SMTP settings; GetMobileCredentials parses it into mailPort.
    /// </summary>
    private string strMailPort
    {
        get
        {
            if (ViewState["STR_MAIL_PORT"] == null)
                ViewState["STR_MAIL_PORT"] = string.Empty;
            return ViewState["STR_MAIL_PORT"].ToString();
        }
        set { ViewState["STR_MAIL_PORT"] = value; }
    }

    /// <summary>
    /// Parsed SMTP port. IsMailFromAvailable treats 0 as not configured.
    /// </summary>
    private int mailPort
    {
        get
        {
            if (ViewState["MAIL_PORT"] == null)
                ViewState["MAIL_PORT"] = string.Empty;
            return Convert.ToInt32(ViewState["MAIL_PORT"].ToString());
        }
        set { ViewState["MAIL_PORT"] = value; }
    }

    /// <summary>
    /// Kept in the form it was loaded; it is passed through EncryptionHelper.Decrypt only when the
    /// send call is made.
    /// </summary>
    private string mailPassword
    {
        get
        {
            if (ViewState["EMAIL_PASSWORD"] == null)
                ViewState["EMAIL_PASSWORD"] = string.Empty;
            return ViewState["EMAIL_PASSWORD"].ToString();
        }
        set { ViewState["EMAIL_PASSWORD"] = value; }
    }

    private string custFieldValue_SmsDomain
    {
        get
        {
            if (ViewState["CUST_FIELD_VALUE_SMS_DOMAIN"] == null)
                ViewState["CUST_FIELD_VALUE_SMS_DOMAIN"] = string.Empty;
            return ViewState["CUST_FIELD_VALUE_SMS_DOMAIN"].ToString();
        }
        set { ViewState["CUST_FIELD_VALUE_SMS_DOMAIN"] = value; }
    }

    private string custFieldValue_Email
    {
        get
        {
            if (ViewState["CUST_FIELD_VALUE_EMAIL"] == null)
                ViewState["CUST_FIELD_VALUE_EMAIL"] = string.Empty;
            return ViewState["CUST_FIELD_VALUE_EMAIL"].ToString();
        }
        set { ViewState["CUST_FIELD_VALUE_EMAIL"] = value; }
    }
    #endregion
    #region PrivateMethod

    /// <summary>
    /// Keeps one controller per session across postbacks. The first request replaces any stored
    /// controller with a new one; a postback that finds none in Session redirects to login.
    /// </summary>
    private void SetUpData()
    {
        if (!Page.IsPostBack)
        {
            _controller = new PersonnelController();
            Session["Controller"] = _controller;
        }
        else
        {
            if (Session["Controller"] != null && Session["Controller"] is PersonnelController)
            {
                _controller = (PersonnelController)Session["Controller"];
            }
            else
            {
                var masterBasePage = (MasterPage)Master;
                masterBasePage.redirectToLogin();
            }
        }
    }

    /// <summary>
    /// Binds the controller's reader table to the checkbox list; checked states change only through
    /// the user or the check-all links.
    /// </summary>
    private void FillReaderList()
    {
        DataTable dtReaders = _controller.GetAccessReaders();
        chkListReaders.DataSource = dtReaders;
        chkListReaders.DataTextField = "ReaderName";
        chkListReaders.DataValueField = "LockId";
        chkListReaders.DataBind();

    }

    /// <summary>
    /// Runs the full send for one credential type. Custom fields are read before validation because
    /// the checks depend on them. A validation failure shows its own message and returns before
    /// anything is sent or logged.
    /// </summary>
    private void SendCredential(MobileCredentialType notifType)
    {
        var readers = _controller.GetAccessReaders();
        if (readers != null)
        {
            #region Check if Column not exists then Added and Default Value false
            // Adds an IsSelected flag to the freshly fetched reader table so SendPhoneCredential
            // can tell which readers the user checked.
            if (!readers.Columns.Contains("IsSelected"))
                readers.Columns.Add("IsSelected", typeof(bool));

            // Every row starts unselected; only rows matched to checked items below are set true.
            foreach (DataRow rd in readers.Rows)
                rd["IsSelected"] = false;

            #endregion
        }
        #region Get Badge Custom Field

        // Each lookup below takes the first row whose UserFieldName equals a configured field
        // name. It overwrites the stored value only when that row's value is non-empty, so an
        // earlier value survives a blank field.
        var personCustomFld = _controller.GetBadgeCustom();

        if (personCustomFld != null)
        {
            var masterArray = personCustomFld.Tables[0].Select("UserFieldName='" + mobileCredentialMobileNumber + "'");
            if (masterArray.Length > 0 && !string.IsNullOrEmpty(masterArray[0]["userfieldvalue"].ToString()))
            {
                MobileNumber = masterArray[0]["userfieldvalue"].ToString();
            }

            masterArray = personCustomFld.Tables[0].Select("UserFieldName='" + mobileCredentialemail + "'");
            if (masterArray.Length > 0 && !string.IsNullOrEmpty(masterArray[0]["UserFieldValue"].ToString()))
            {
                custFieldValue_Email = masterArray[0]["UserFieldValue"].ToString();
            }

            masterArray = personCustomFld.Tables[0].Select("UserFieldName='" + mobileCredentialsmsDomain + "'");
            if (masterArray.Length > 0 && !string.IsNullOrEmpty(masterArray[0]["UserFieldValue"].ToString()))
            {
                custFieldValue_SmsDomain = masterArray[0]["UserFieldValue"].ToString();
            }

        }

        // Each type has its own check, and Cloud uses the same checks as Email. QRCode has no
        // check and always goes on to the send.
        if (notifType == MobileCredentialType.SMS && !CanSendSms())
        {
            return;
        }

        if (notifType == MobileCredentialType.Email && !CanSendEmail())
        {
            return;
        }
        if (notifType == MobileCredentialType.Cloud && !CanUploadCredential())
        {
            return;
        }

        #endregion
        try
        {
            if (readers != null)
            {
                foreach (ListItem chkreaderList in chkListReaders.Items)
                {
                    if (chkreaderList.Selected)
                    {
                        // Single quotes are doubled so names keep a valid DataTable.Select
                        // literal, e.g. Bob's Door becomes 'Bob''s Door'.
                        string readerLockId = chkreaderList.Value.Replace("'", "''");
                        string readerName = chkreaderList.Text.Replace("'", "''");
                        // A row is marked only if both LockId and ReaderName match; a checked item
                        // with no such row is ignored.
                        var row = readers.Select(string.Format("LockId= '{0}' AND ReaderName='{1}'", readerLockId, readerName)).FirstOrDefault();

                        if (row != null)
                        {
                            row["IsSelected"] = true;
                        }
                    }
                }
            }

            string qrCode = string.Empty;
            string strUser = string.Empty;
            string pin = string.Empty;


            // Loads the person by the controller's CurrentObjectId to build the display name sent
            // with the credential.
            var prparams = new QueryParamList();
            prparams.AddParam("PersonId", DbType.Guid, _controller.CurrentObjectId);
            DataSet masterList = ClientData.GetResultSet("GetPersonByPersonID", prparams);
            string personName = string.Empty;
            // Parts are joined as first, last, middle, with blank parts skipped; e.g. Ann, Lee,
            // Marie gives "Ann Lee Marie", and Ann, Lee with no middle name gives "Ann Lee ".
            if (masterList.GotData())
            {
                DataRow Row = masterList.Tables[0].Rows[0];
                if (!string.IsNullOrWhiteSpace(Row["FrstName"].ToString()))
                {
                    personName = Row["FrstName"].ToString() + " ";
                }
                if (!string.IsNullOrWhiteSpace(Row["LastName"].ToString()))
                {
                    personName = personName + Row["LastName"].ToString() + " ";
                }
                if (!string.IsNullOrWhiteSpace(Row["MiddleName"].ToString()))
                {
                    personName += Row["MiddleName"].ToString();
                }
            }


            // Sends with the badge, the selected readers and all loaded settings. It returns a
            // result code and gives back the QR text (strUser), the PIN, and through qrCode an
            // error response that is empty on success.
            int resId = MobileCrendenttial.SendPhoneCredential(_controller.Badge, MobileNumber, readers, notifType, out strUser, userFieldTabName, custFieldValue_Email, custFieldValue_SmsDomain, mailServer, mailFrom, mailPort, EncryptionHelper.Decrypt(mailPassword), cloudUri, ref qrCode, _controller.CurrentObjectId.ToString(), out pin, personName);
            // An empty PIN hides both labels; otherwise the PIN is shown next to its caption.
            if (string.IsNullOrEmpty(pin))
            {
                lblCloudPINVal.Text = pin;
                lblCloudPinTxt.Visible = false;
                lblCloudPINVal.Visible = false;
            }
            else
            {
                lblCloudPINVal.Text = pin;
                lblCloudPinTxt.Visible = true;
                lblCloudPINVal.Visible = true;
            }
            string message = string.Empty;
            // Maps result codes 1 to 6 to localized text, adding the phone number or email where
            // it applies. Any other code leaves the message empty, so no message is shown after a
            // successful send.
            switch (resId)
            {
                case 1:
                    message = string.Format("{0} {1}", LanguageLoader.GetText("PanelView_Mobile_SmsFail"), MobileNumber);
                    break;
                case 2:
                    message = string.Format("{0} {1}", LanguageLoader.GetText("PanelView_Mobile_EmailSuccess"), custFieldValue_Email);
                    break;
                case 3:
                    message = string.Format("{0} {1} {2}", LanguageLoader.GetText("PanelView_Mobile_SmsSend1"), LanguageLoader.GetText("PanelView_Mobile_SmsSend2"), MobileNumber);
                    break;
                case 4:
                    message = string.Format("{0}", LanguageLoader.GetText("PanelView_Mobile_UploadSuccess"));
                    break;
                case 5:
                    message = string.Format("{0}", LanguageLoader.GetText("PanelView_Mobile_EmailFail"));
                    break;
                case 6:
                    message = string.Format("{0}", LanguageLoader.GetText("PanelView_Mobile_UploadFail"));
                    break;
            }

            // Copied before LogAudit because qrCode is passed to it by ref and could change.
            string CredentialResponse = qrCode;

            ClientData.LogAudit("Phone Credential", message, 0, ref qrCode);

            // A non-empty response is treated as a failure: the image gets an empty data URL and
            // the response is appended to the error text.
            if (!string.IsNullOrEmpty(CredentialResponse))
            {
                imgQRCode.ImageUrl = "data:image/png;charset=utf-8;";
                string errorMessage = LanguageLoader.GetText("Error_Send_Mobile_Credential") + CredentialResponse;
                ShowMessage(errorMessage);
            }
            else
            {
                // The QR image is built from strUser and disposed once it has been encoded into
                // the data URL.
                using (System.Drawing.Image userQrCode = MobileCrendenttial.GetQRCodeImage(strUser, Convert.ToInt32(imgQRCode.Width.Value)))
                {
                    imgQRCode.ImageUrl = "data:image/png;charset=utf-8;base64," + ImageToBase64(userQrCode);
                }

                if (!string.IsNullOrEmpty(message))
                    ShowMessage(message);
            }
        }
        catch (Exception)
        {
            // Any exception during the send shows only the generic error; labels already updated
            // before the throw keep their new values.
            ShowMessage(LanguageLoader.GetText("Error_Send_Mobile_Credential"));
        }
    }

    /// <summary>
    /// Loads the SMTP server, sender, port text and stored password into ViewState and returns the
    /// error message text reported by ClientData.
    /// </summary>
    private string GetSMTPServerName()
    {
        string errormessage = string.Empty;
        string userinput = string.Empty;
        string mailDomain = string.Empty;
        string mailFrom = string.Empty;
        string mailFromPassword = string.Empty;

        ClientData.GetSMTPServerName(ref mailDomain, ref mailFrom, ref userinput, ref mailFromPassword, ref errormessage);

        this.mailServer = mailDomain;
        this.mailFrom = mailFrom;
        this.strMailPort = userinput;
        this.mailPassword = mailFromPassword;

        return errormessage;
    }

    /// <summary>
    /// Loads the custom field names, tab name and cloud URI into ViewState, then turns the port
    /// text into mailPort. It must run after GetSMTPServerName, which sets strMailPort.
    /// </summary>
    private string GetMobileCredentials()
    {
        string userInput = string.Empty;
        string userFieldTabName = string.Empty;
        string mobileCredentialemail = string.Empty;
        string mobileCredentialMobileNumber = string.Empty;
        string mobileCredentialsmsDomain = string.Empty;
        string cloudUri = string.Empty;

        ClientData.GetMobileCredentials(ref userFieldTabName, ref mobileCredentialemail, ref mobileCredentialMobileNumber, ref mobileCredentialsmsDomain, ref cloudUri, ref userInput);

        this.userFieldTabName = userFieldTabName;
        this.mobileCredentialemail = mobileCredentialemail;
        this.mobileCredentialMobileNumber = mobileCredentialMobileNumber;
        this.mobileCredentialsmsDomain = mobileCredentialsmsDomain;
        this.cloudUri = cloudUri;

        // "587" becomes 587; empty or non-numeric text leaves 0, which makes every send type
        // except QRCode fail its mail settings check.
        int port = 0;
        int.TryParse(strMailPort, out port);
        mailPort = port;

        return userInput;
    }

    #region Image To Base64 Converter
    /// <summary>
    /// Encodes the image as PNG and returns the bytes as base64. Any failure returns an empty
    /// string, which leaves a data URL with no payload.
    /// </summary>
    private string ImageToBase64(System.Drawing.Image image)
    {
        try
        {
            using (MemoryStream ms = new MemoryStream())
            {
                image.Save(ms, ImageFormat.Png);
                ms.Position = 0;
                byte[] imageBytes = ms.ToArray();
                string base64String = Convert.ToBase64String(imageBytes);
                return base64String;
            }
        }
        catch (Exception)
        {
            return string.Empty;
        }
    }
    #endregion

    /// <summary>
    /// Shared first check for SMS, Email and Cloud: server, sender, password and a non-zero port
    /// must all be set. Otherwise it shows the email settings message.
    /// </summary>
    private bool IsMailFromAvailable()
    {
        bool IsValid = false;

        if (string.IsNullOrEmpty(mailServer) || string.IsNullOrEmpty(mailFrom) || string.IsNullOrEmpty(mailPassword) || mailPort == 0)
            ShowMessage(LanguageLoader.GetText("ReaderLookupForm_EmailSettings"));
        else
            IsValid = true;

        return IsValid;
    }

    /// <summary>
    /// Stops at the first missing item and shows one message for it: mobile number, SMS domain
    /// field name, then SMS domain value.
    /// </summary>
    private bool CanSendSms()
    {
        bool IsvalidData = false;
        if (IsMailFromAvailable())
        {
            if (string.IsNullOrEmpty(MobileNumber))
                ShowMessage(string.Format("{0} {1}", LanguageLoader.GetText("ReaderLookupForm_CustFieldValueMobile"), userFieldTabName));
            else if (string.IsNullOrEmpty(mobileCredentialsmsDomain))
                ShowMessage(LanguageLoader.GetText("ReaderLookupForm_CustFieldNameSmsDomain"));
            else if (string.IsNullOrEmpty(custFieldValue_SmsDomain))
                ShowMessage(string.Format("{0} {1}", LanguageLoader.GetText("ReaderLookupForm_CustFieldValueSmsDomain"), userFieldTabName));
            else
                IsvalidData = true;
        }
        return IsvalidData;
    }

    /// <summary>
    /// Requires both the email field name and the badge's value for it; a missing field name is
    /// reported before a missing value.
    /// </summary>
    private bool CanSendEmail()
    {
        bool IsvalidData = false;
        if (IsMailFromAvailable())
        {
            if (string.IsNullOrEmpty(mobileCredentialemail))
                ShowMessage(LanguageLoader.GetText("ReaderLookupForm_CustFieldNameEmail"));
            else if (string.IsNullOrEmpty(custFieldValue_Email))
                ShowMessage(string.Format("{0} '{1}'", LanguageLoader.GetText("ReaderLookupForm_CustFieldValueEmail"), userFieldTabName));
            else
                IsvalidData = true;
        }
        return IsvalidData;
    }

    /// <summary>
    /// Applies the same conditions and messages as CanSendEmail.
    /// </summary>
    private bool CanUploadCredential()
    {
        bool IsvalidData = false;
        if (IsMailFromAvailable())
        {
            if (string.IsNullOrEmpty(mobileCredentialemail))
                ShowMessage(LanguageLoader.GetText("ReaderLookupForm_CustFieldNameEmail"));
            else if (string.IsNullOrEmpty(custFieldValue_Email))
                ShowMessage(string.Format("{0} '{1}'", LanguageLoader.GetText("ReaderLookupForm_CustFieldValueEmail"), userFieldTabName));
            else
                IsvalidData = true;
        }
        return IsvalidData;
    }


    #endregion List Method
    #region Security Mehod

    /// <summary>
    /// Screen key given to FieldSecurity.
    /// </summary>
    private static string SecreenName
    {
        get { return "Personnel"; }
    }


    /// <summary>
    /// Stores a FieldSecurity for this screen in ViewState so Page_Load can apply it.
    /// </summary>
    private void SetSecurityKeys()
    {
        FieldSecurity fieldSecurity = new FieldSecurity();
        fieldSecurity.ScreenKey = SecreenName;
        ViewState["fieldSecurity"] = fieldSecurity;
    }

    #endregion
    /// <summary>
    /// Localized captions are set only on the first request.
    /// </summary>
    protected void Page_PreRender(object sender, EventArgs e)
    {
        if (!this.Page.IsPostBack)
        {
            SetLanguageResource();
        }
    }

    /// <summary>
    /// Runs before Page_Load, so the FieldSecurity object is already in ViewState when Page_Load
    /// applies it.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        // Security Key
        if (!IsPostBack)
            SetSecurityKeys();
    }
    /// <summary>
    /// Sets the master page title and icon on every request and restores the controller before any
    /// postback event handler runs.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        var masterBasePage = (MasterPage)Master;
        masterBasePage.PageName.Text = this.Title = LanguageLoader.GetText("ReaderLookupForm_ReaderLookup");
        masterBasePage.ImagePageName.ImageUrl = this.ResolveClientUrl("Images/Phone1.png");
        SetUpData();
        if (!IsPostBack)
        {
            // Each query value is applied only when present. The personId, FCode and BNo values
            // are parsed directly, so a malformed value throws here.
            if (Request.QueryString["personId"] != null)
                _controller.CurrentObjectId = new Guid(Request.QueryString["personId"].ToString());
            if (Request.QueryString["FCode"] != null)
                _controller.Facility = Convert.ToInt32(Request.QueryString["FCode"]);
            if (Request.QueryString["BNo"] != null)
                _controller.Badge = Convert.ToInt64(Request.QueryString["BNo"]);
            if (Request.QueryString["mob"] != null)
                MobileNumber = Request.QueryString["mob"].ToString();
            FillReaderList();
            // The SMTP settings must load before GetMobileCredentials, which parses the port they
            // supply.
            GetSMTPServerName();
            GetMobileCredentials();

            // Security is applied only on the first request, after all controls have been filled.
            var fieldSecurity = ViewState["fieldSecurity"] as FieldSecurity;
            if (fieldSecurity != null)
                fieldSecurity.ApplySecurity();
        }
    }

    /// <summary>
    /// This handler and lnkUnCheckAll_OnClick change only the checked states; the list is not
    /// rebound.
    /// </summary>
    protected void lnkCheckAll_OnClick(object sender, EventArgs e)
    {

        foreach (ListItem chkreaderList in chkListReaders.Items)
        {
            chkreaderList.Selected = true;
        }
    }

    protected void lnkUnCheckAll_OnClick(object sender, EventArgs e)
    {
        foreach (ListItem chkreaderList in chkListReaders.Items)
        {
            chkreaderList.Selected = false;
        }
    }

    /// <summary>
    /// Each send button passes its own MobileCredentialType to SendCredential.
    /// </summary>
    protected void lnkSendSMS_OnClick(object sender, EventArgs e)
    {
        SendCredential(MobileCredentialType.SMS);
    }

    protected void lnkSendEmail_OnClick(object sender, EventArgs e)
    {
        SendCredential(MobileCredentialType.Email);
    }

    protected void lnkSendUploadFile_OnClick(object sender, EventArgs e)
    {
        SendCredential(MobileCredentialType.Cloud);
    }

    protected void lnkShowQRCode_OnClick(object sender, EventArgs e)
    {
        SendCredential(MobileCredentialType.QRCode);
    }

    /// <summary>
    /// Sets link and label captions from language resources; the PIN caption gets a trailing ": ".
    /// </summary>
    private void SetLanguageResource()
    {
        lnkSendSMS.Text = LanguageLoader.GetText("ReaderLookupForm_SendSms");
        lnkShowQRCode.Text = LanguageLoader.GetText("ReaderLookupForm_ShowQrCode");
        lnkSendEmail.Text = LanguageLoader.GetText("ReaderLookupForm_SendEmail");
        lnkSendUploadFile.Text = LanguageLoader.GetText("ReaderLookupForm_UploadFile");
        lnkBack.Text = LanguageLoader.GetText("String_Back");
        lnkCheckAll.Text = LanguageLoader.GetText("String_Check_All");
        lnkUnCheckAll.Text = LanguageLoader.GetText("String_UnCheck_All");
        lblCloudPinTxt.Text = string.Format("{0}: ", LanguageLoader.GetText("ReaderLookupForm_CloudPin"));
    }
}
