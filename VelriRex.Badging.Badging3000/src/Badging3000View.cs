/*
 * Provides a badging screen with a photo, a signature, a badge template picker and card printing.
 * LoadData enables the view, clears both image controls, loads the person's image rows into
 * dsEpiImageData, binds them to the controls and selects the stored template. Capture, enhance and
 * clear write image bytes back into that shared data set and raise DataChanged, and UpdatePhoto
 * sends it to ClientData along with the chosen format. During preview or print, the print
 * manager's events get the layout file from the template bytes, text from EpiTextData field
 * expressions and images from the on-screen controls. Which image is selected is shared state,
 * kept only as the FixedSingle border on panel1 or panel2.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using VelriRex.BL.ClientDataHandler;
using System.Runtime.InteropServices;
using System.IO;
using CardAccess.Settings;
using VelriRex.Languages;
using VelriRex.KnownObjects;
using System.Runtime.ExceptionServices;
using Telratix.Common;

namespace VelriRex.Badging.Badging3000
{
    /// <summary>
    /// Badging view: captures and edits the photo and signature, keeps them in dsEpiImageData until
    /// UpdatePhoto, and fills the print manager's layout, text and image requests.
    /// </summary>
    public class Badging3000View : System.Windows.Forms.UserControl, IBadging
    {
        #region Class Variables
        /// <summary>
        /// The person's image rows from GetBadgeImageData. The columns used here are PersonID,
        /// ImageTypeID and BadgeImage. This field is assigned only in LoadData, and capture, save,
        /// clear and export all read its first table, so LoadData must run before any of them.
        /// </summary>
        private DataSet dsEpiImageData;

        /// <summary>
        /// Set while CaptureImage is running, so a second click on Capture Photo or Capture
        /// Signature returns at once instead of opening another capture.
        /// </summary>
        private bool _captureBusy = false;        

        /// <summary>
        /// Holds the last result of GetEpiBadgeTextData. The EpiTextData getter overwrites it on
        /// every read, so it is never reused between reads.
        /// </summary>
        private DataSet dsEpiTextData;
        #region Properties
        /// <summary>
        /// Raised by CaptureImage, SaveImage and ClearData(ImageType) once they have changed
        /// dsEpiImageData.
        /// </summary>
        public event EventHandler DataChanged;
        /// <summary>
        /// Raised after any image change so the host knows there is unsaved data to pass to
        /// UpdatePhoto.
        /// </summary>
        protected void OnDataChanged()
        {
            // A null delegate means nothing has subscribed, so the event is skipped.
            if (DataChanged != null) DataChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Read through PersonID by the format and text lookups, and used directly as PersonID in
        /// image rows that CaptureImage or SaveImage add. The host should set it to the same id it
        /// passes to LoadData.
        /// </summary>
        private Guid _PersonID;
        /// <summary>
        /// A value of -1 makes LoadData clear and disable the template combo.
        /// </summary>
        private long _Badge;
        /// <summary>
        /// Passed with PersonID and Badge to every ClientData format and text call.
        /// </summary>
        private int _Facility;
        /// <summary>
        /// Written by the setter but never read back. The getter always rebuilds its value from the
        /// combo's current selection.
        /// </summary>
        private string _BadgeFormatID;

        public Guid PersonID
        {
            get { return _PersonID; }
            set { _PersonID = value; }
        }

        public long Badge
        {
            get { return _Badge; }
            set { _Badge = value; }
        }

        public int Facility
        {
            get { return _Facility; }
            set { _Facility = value; }
        }

        /// <summary>
        /// This value is the single source for which template is used by printing, preview, the
        /// layout handler and UpdatePhoto.
        /// </summary>
        public string BadgeFormatID
        {
            get 
            {
                // With no selection this returns an empty string, which ValidateBadgeData,
                // UpdatePhoto and the layout handler all treat as "no template".
                if (cmbBadgeType.SelectedIndex == -1)
                    return string.Empty; 

                // The combo's value comes from the lookup table's ValueMember column, which
                // SetupData binds.
                _BadgeFormatID = cmbBadgeType.Value.ToString();

                return _BadgeFormatID;
            }
            set
            {
                // The backing field keeps the value, but only the combo state below affects later
                // reads.
                _BadgeFormatID = value;
                // Null or empty clears the combo selection rather than setting a null value.
                if (string.IsNullOrEmpty(value))
                    cmbBadgeType.SelectedIndex = -1;
                else
                    cmbBadgeType.Value = value;
            }
        }
        #endregion


        #endregion

        #region IBadging Members (UI)
        /// <summary>
        /// This method and the ones that follow only pass their arguments to ClientData, which does
        /// all the data access.
        /// </summary>
        public string GetEpiBadgeFormat(Guid pPersonID, long pBadge, int pFacility)
        {
            return ClientData.GetEpiBadgeFormat(pPersonID, pBadge, pFacility);
        }

        public void UpdateEpiBadgeFormat(Guid pPersonID, long pBadge, int pFacility, string pFormatID)
        {
            ClientData.UpdateBadgeFormatID(pPersonID, pBadge, pFacility, pFormatID);
        }

        public DataSet GetBadgeImageData(Guid pPersonID, ref string pErrStr)
        {
            return ClientData.GetEpiBadgeImageData(pPersonID, ref pErrStr);
        }

        public DataSet GetBadgeFormatLookup()
        {
            return ClientData.GetBadgeFormatLookup();
        }

        public string UpdatePhoto(DataSet pData)
        {
            return ClientData.UpdatePhoto(pData);
        }

        public void VisableTool(bool enable)
        {
            // We don't have app menus to change
        }

        /// <summary>
        /// Loads the stored template for the format id. The layout handler calls it on each print
        /// or preview.
        /// </summary>
        public byte[] GetBadgeTemplate(string pFormatID)
        {
            DataSet ds = ClientData.GetBadgeTemplate(pFormatID);
            // Returns null when the lookup yields no table or no rows. Otherwise only the first
            // row's template bytes are used.
            if (ds == null || ds.Tables.Count == 0)
                return null;
            if (ds.Tables[0].Rows.Count == 0)
                return null;
            // The templateFileData column is assumed to hold a byte array. Any other type fails
            // the cast and the exception reaches the caller.
            return (byte[])ds.Tables[0].Rows[0]["templateFileData"];
        }

        public DataSet GetEpiBadgeTextData(Guid pPersonID, long pBadge, int pFacility)
        {
            return ClientData.GetEpiBadgeData(pPersonID, pBadge, pFacility);
        }

        #endregion

        public Badging3000View()
        {
            #region Licensing ....
            // The license is set before InitializeComponent, so it is in place before the EPI
            // controls are created.
            CardAccessSettings cAccessSettings = new CardAccessSettings();
            // Loads the settings that hold the EPI license location.
            cAccessSettings.LoadEsfFile();
            string strLicenseFile = cAccessSettings.EpiLicenseFile;
            // A setting that names the license file is reduced to its folder. For example,
            // "C:\Epi\x.lic" becomes "C:\Epi", giving "C:\Epi\EPIRT.LIC". A setting without ".LIC"
            // is used as the folder itself.
            if (strLicenseFile.ToUpper().Contains(".LIC"))
                strLicenseFile = Path.GetDirectoryName(strLicenseFile);

            EPIBUILDER.EPILicense objLicense = new EPIBUILDER.EPILicense();
            // The license file is always named EPIRT.LIC inside the folder taken from the
            // settings.
            objLicense.SetLicenseFile(Path.Combine(strLicenseFile, @"EPIRT.LIC"), "", "<EPI_LICENSE_KEY>");

            #endregion

            // Creates the EPI image controls, the print manager, the combo and the task bar with
            // its item keys.
            InitializeComponent();

            // The view stays disabled until LoadData is called. Any failure during setup is
            // swallowed and leaves it disabled.
            Enabled = false;

            try
            {
                // Starts with the photo panel marked, so the photo is the selected image until the
                // signature is double-clicked.
                panel1.BorderStyle = BorderStyle.FixedSingle;
                panel1.BackColor = Color.Cyan;
                panel1.Padding = new Padding(3);
                
                // SetupLanguage and SetupData share one try. If the format lookup in SetupData
                // throws, the two Find Face items below stay visible.
                SetupLanguage();
                SetupData();

                // Hide un-needed items for v2 settings/buttons
                ebTaskBar.Groups["Enhance Image"].Items["Find Face"].Visible = false;
                // These items still have cases in ebTaskBar_ItemClick, but they cannot be clicked
                // while hidden.
                ebTaskBar.Groups["Enhance Image"].Items["Find Face Settings"].Visible = false;
            }
            catch { }
        }

        private void SetupLanguage()
        {
            // Each group and item is found by its Key string from InitializeComponent. A key that
            // does not match throws, and the constructor's empty catch swallows it.
            lblPhoto.Text = LanguageLoader.GetText("String_Photo");
            lblSignature.Text = LanguageLoader.GetText("Badging3000View_Signature");
            lblTemplate.Text = LanguageLoader.GetText("Badging3000View_Templates");


            // the list of task bar groups
            ebTaskBar.Groups["Image Task"].Text = LanguageLoader.GetText("Badging3000View_ImageTask");
            ebTaskBar.Groups["Printing Task"].Text = LanguageLoader.GetText("Badging3000View_PrintingTask");
            ebTaskBar.Groups["Enhance Image"].Text = LanguageLoader.GetText("Badging3000View_EnhanceImage");
            
            // Now the list of items
            // Image Task
            ebTaskBar.Groups["Image Task"].Items["Capture Photo"].Text = LanguageLoader.GetText("Badging3000View_CapturePhoto");
            ebTaskBar.Groups["Image Task"].Items["Capture Signature"].Text = LanguageLoader.GetText("Badging3000View_CaptureSignature");
            ebTaskBar.Groups["Image Task"].Items["Clear Image"].Text = LanguageLoader.GetText("Badging3000View_ClearImage");
            ebTaskBar.Groups["Image Task"].Items["Export Image"].Text = LanguageLoader.GetText("Badging3000View_ExportImage");

            // Printing Task
            ebTaskBar.Groups["Printing Task"].Items["Print Preview"].Text = LanguageLoader.GetText("String_PrintPreview_epi");
            ebTaskBar.Groups["Printing Task"].Items["Print Card"].Text = LanguageLoader.GetText("Badging3000View_PrintCard");

            // Enhance Image
            ebTaskBar.Groups["Enhance Image"].Items["Remove Red Eye"].Text = LanguageLoader.GetText("Badging3000View_RemoveRedEye");
            ebTaskBar.Groups["Enhance Image"].Items["Crop Image"].Text = LanguageLoader.GetText("Badging3000View_CropImage");
            ebTaskBar.Groups["Enhance Image"].Items["Find Face"].Text = LanguageLoader.GetText("Badging3000View_FindFace");
            ebTaskBar.Groups["Enhance Image"].Items["Find Face Settings"].Text = LanguageLoader.GetText("Badging3000View_FindFaceSettings");
            ebTaskBar.Groups["Enhance Image"].Items["Adjust By Example"].Text = LanguageLoader.GetText("Badging3000View_AdjustByExample");
            ebTaskBar.Groups["Enhance Image"].Items["Effects By Example"].Text = LanguageLoader.GetText("Badging3000View_EffectsByExample");
            ebTaskBar.Groups["Enhance Image"].Items["Vignette"].Text = LanguageLoader.GetText("Badging3000View_Vignette");
        }

        private void SetupData()
        {
            // Only the first table of the lookup is bound. It must contain the DisplayMember and
            // ValueMember columns named below.
            cmbBadgeType.DataSource = GetBadgeFormatLookup().Tables[0];
            cmbBadgeType.DisplayMember = "DisplayMember";
            cmbBadgeType.ValueMember = "ValueMember";
        }

        /// <summary>
        /// This handler is wired to the combo's Click event, so the format lookup is read again
        /// each time the combo is clicked.
        /// </summary>
        private void cmbBadgeType_SelectionChanged(object sender, EventArgs e)
        {
            // Resetting the DataSource on each click picks up formats added since the view was
            // created.
            SetupData();
        }

        private void ebTaskBar_ItemClick(object sender, Infragistics.Win.UltraWinExplorerBar.ItemEventArgs e)
        {
            // The Key is used rather than the Text, so translated captions from SetupLanguage do
            // not affect this dispatch.
            string itemKey = e.Item.Key;
            // The cases must match the item Key strings set in InitializeComponent. Unknown keys
            // do nothing.
            switch (itemKey)
            {
                case "Capture Photo":
                    CapturePhoto();
                    break;
                case "Capture Signature":
                    CaptureSignature();
                    break;
                case "Clear Image":
                    ClearImage();
                    break;
                case "Export Image":
                    ExportPhoto();
                    break;
                case "Print Preview":
                    PrintPreview();
                    break;
                case "Print Card":
                    Print();
                    break;
                case "Remove Red Eye":
                    EnhanceImage(ImageEnhanceType.RedEyeRemoval);
                    break;
                case "Crop Image":
                    EnhanceImage(ImageEnhanceType.Crop);
                    break;
                case "Find Face":
                    EnhanceImage(ImageEnhanceType.FindFaceCrop);
                    break;
                case "Find Face Settings":
                    EnhanceImage(ImageEnhanceType.FindFaceSettings);
                    break;
                case "Adjust By Example":
                    EnhanceImage(ImageEnhanceType.AdjustByExample);
                    break;
                case "Effects By Example":
                    EnhanceImage(ImageEnhanceType.EffectsByExample);
                    break;
                case "Vignette":
                    EnhanceImage(ImageEnhanceType.VignetteUI);
                    break;                
                default:
                    break;
            }
        }

        private void CapturePhoto()
        {
            // Photo and signature share CaptureImage and differ only in their target control and
            // ImageType.
            CaptureImage(epiImagePhoto, ImageType.Photo);
        }

        /// <summary>
        /// Captures directly through an EPICapture object. The profile name comes from the first
        /// line of EPISingatue.txt when that file exists, and otherwise from a profile dialog.
        /// Afterwards it sizes the control to the image and opens the crop dialog. It touches
        /// neither dsEpiImageData nor DataChanged, and it swallows every exception.
        /// </summary>
        private void CaptureExecute(AxEPIBUILDER.AxEPIImageCtrl imageCtrl, ImageType imageType)
        {
            try
            {
                string selectedProfile = string.Empty;
                string captureProfile = string.Empty;
                EPIBUILDER.GAFieldSet objFieldSet = new EPIBUILDER.GAFieldSet();
                EPIBUILDER.GAField objField = new EPIBUILDER.GAField();

                // This is a relative path, so it resolves against the process's current directory
                // rather than StartupPath.
                if (File.Exists("EPISingatue.txt"))
                {
                    using (StreamReader sr = File.OpenText("EPISingatue.txt"))
                    {

                        selectedProfile = sr.ReadLine();
                    }
                }
                captureProfile = selectedProfile;
                EPIBUILDER.EPICapture objEpiCapture = new EPIBUILDER.EPICapture();
                if (string.IsNullOrEmpty(selectedProfile))
                {
                    // The view's window handle is passed as the owner of the EPI dialogs.
                    captureProfile = objEpiCapture.SelectProfileUI(this.Handle.ToInt32(), "Capture Profile", captureProfile);
                    selectedProfile = captureProfile;

                }
                else
                {
                    objEpiCapture.SelectProfile(this.Handle.ToInt32(), captureProfile);
                }
                EPIBUILDER.GAFieldSet objImage = objEpiCapture.CaptureUI(this.Handle.ToInt32(), "Capture", captureProfile);
                object objdata = objImage.Item(0);
                // The control is resized to the pixel size reported for its image.
                imageCtrl.Height = imageCtrl.ImageHeight;
                imageCtrl.Width = imageCtrl.ImageWidth;

                imageCtrl.CropUI();

            }
            catch (Exception )
            {


            }
        }

        /// <summary>
        /// Lets the catch blocks below receive corrupted-state exceptions (such as access
        /// violations from the COM control), which .NET 4 otherwise never delivers to managed catch
        /// blocks.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        private void CaptureImage(AxEPIBUILDER.AxEPIImageCtrl imageCtrl, ImageType imageType)
        {
            // Created before the try so that both catch paths can call CloseDatabase on the same
            // object.
            EPIBUILDER.EPIDatabase objEpiDat = new EPIBUILDER.EPIDatabase();

            try
            {
                // Blocks a second capture while one is open. Every path out of this method must
                // reset _captureBusy or capture stays blocked until the view is recreated.
                if (_captureBusy) return;
                _captureBusy = true;

                // Pooling is turned on before OpenDatabase so that it applies to this connection.
                objEpiDat.ODBCPooling = true;

                string strConnection = string.Empty;

                // A fresh settings object is loaded on every capture, so changes to the settings
                // file apply without recreating the view.
                CardAccessSettings settings = new CardAccessSettings();
                settings.LoadEsfFile();
                // Any blank setting is replaced in memory by a built-in default before the ODBC
                // string is built.
                if (string.IsNullOrEmpty(settings.OdbcConnetionName))
                    settings.OdbcConnetionName = "Badging";
                if (string.IsNullOrEmpty(settings.DatabaseUserName))
                    settings.DatabaseUserName = "badge_user";
                if (string.IsNullOrEmpty(settings.DatabasePassword))
                    settings.DatabasePassword = "<DATABASE_PASSWORD>";

                // Builds a string of the form ODBC;DSN=name;UID=user;PWD=password from the three
                // settings.
                strConnection = string.Format("ODBC;DSN={0};UID={1};PWD={2}", settings.OdbcConnetionName,
                    settings.DatabaseUserName, settings.DatabasePassword);

                objEpiDat.OpenDatabase(strConnection, 0, null, null);
                // The image control is handed the open database before its profile and capture
                // dialogs run.
                imageCtrl.SetDBSource(objEpiDat);
                // The enum's integer value is passed as text, the same number that is stored in
                // ImageTypeID.
                imageCtrl.ImageType = ((int)imageType).ToString();
                // The database is closed on each of the three outcomes. After a cancel, the method
                // still continues to the ImageValid and ImageModified check below, which decides
                // whether anything is saved.
                if (imageCtrl.SelectCaptureProfileUI())
                {
                    if (imageCtrl.CaptureUI())
                    {
                        imageCtrl.CropUI();
                        objEpiDat.CloseDatabase();
                    }
                    else
                    {
                        objEpiDat.CloseDatabase();
                    }
                }
                else
                {
                    objEpiDat.CloseDatabase();
                }
            }
            catch (Exception ex)
            {
                // Written to the Windows event log under the source name "EPI CaptureImage".
                EventLog.WriteEntry("EPI CaptureImage", ex.Message, EventLogEntryType.Warning);

                // If opening the database or the first capture attempt throws, the profile and
                // capture dialogs are run once more without reopening the database. A cancel here
                // returns without saving anything.
                try
                {
                    if (imageCtrl.SelectCaptureProfileUI())
                    {
                        if (imageCtrl.CaptureUI())
                        {
                            imageCtrl.CropUI();
                        }
                        else
                        {
                            objEpiDat.CloseDatabase();
                            _captureBusy = false;
                            return;
                        }
                    }
                    else
                    {
                        objEpiDat.CloseDatabase();
                        _captureBusy = false;
                        return;
                    }

                    // Reached only after a successful retry of capture and crop. Execution then
                    // falls through to the save step below.
                    objEpiDat.CloseDatabase();
                }
                catch (Exception ex2)
                {
                    // Any failure in the retry closes the database, logs an error and clears the
                    // busy flag, so the next capture can start.
                    objEpiDat.CloseDatabase();

                    EventLog.WriteEntry("CaptureImage - try in catch", ex2.Message, EventLogEntryType.Error);                            
                    _captureBusy = false;
                    return;
                }
            }

            // Only an image that is valid and was changed by the capture is copied into the data
            // set.
            if (imageCtrl.ImageValid && imageCtrl.ImageModified)
            {
                DataRow[] rows;
                DataRow row;

                // The table holds at most one row per image type for this person. A row is added
                // the first time and reused afterwards.
                rows = dsEpiImageData.Tables[0].Select("ImageTypeID = " + ((int)imageType).ToString());
                // Select returns an empty array when no row matches, so the first branch runs
                // exactly when this person has no row for the type yet.
                if (rows != null && rows.Length < 1)
                {
                    row = dsEpiImageData.Tables[0].NewRow();
                    row["PersonID"] = _PersonID;
                    row["ImageTypeID"] = imageType;
                    dsEpiImageData.Tables[0].Rows.Add(row);
                }
                else
                {
                    row = rows[0];
                }

                try
                {
                    // The GUID file name keeps concurrent or leftover temp files in the startup
                    // folder from colliding.
                    string strTempFile = System.Windows.Forms.Application.StartupPath + "\\" + Guid.NewGuid().ToString() + ".tmp";
                    // Photos are written at no more than 24 bits per pixel, so a 32-bit capture is
                    // stored at 24. Signatures are always written at 24.
                    int iBPP = imageCtrl.ImageBitDepth > 24 ? 24 : imageCtrl.ImageBitDepth;
                    // The format argument 3 matches the one SaveImage passes. Only the bit depth
                    // differs between the two methods.
                    imageCtrl.WriteToFile(strTempFile, 3, imageType == ImageType.Photo ? iBPP : 24);

                    // The whole temporary file is read into memory so that it can be deleted right
                    // after the bytes are stored in the row.
                    FileStream fTemp = File.OpenRead(strTempFile);
                    byte[] imageBytes = new byte[fTemp.Length];
                    fTemp.Read(imageBytes, 0, imageBytes.Length);
                    row["BadgeImage"] = imageBytes;
                    fTemp.Close();
                    fTemp.Dispose();
                    // The control's own temporary files are removed before this method deletes its
                    // own file.
                    imageCtrl.RemoveTempFiles();
                    File.Delete(strTempFile);
                }
                catch (Exception ex)
                {
                    EventLog.WriteEntry("EPI CaptureImage", ex.Message + "\n" + ex.StackTrace, EventLogEntryType.Error);

                }
                finally
                {
                    // Raised even when writing the bytes fails, and the busy flag is cleared here
                    // on every path that reached the save.
                    OnDataChanged();
                    _captureBusy = false;
                }
            }
            else
            {
                // Nothing was captured or changed, so DataChanged is not raised and only the busy
                // flag is cleared.
                _captureBusy = false;
            }
        }

        // Not Used
        private void setCurrentImageType(ref AxEPIBUILDER.AxEPIImageCtrl imageCtrl, ImageType imageType)
        {
            // Resets the control, sets its image type, and sizes it to the thumbnail size
            // configured for that type. The 120 by 150 starting values are always replaced by the
            // configured sizes.
            int iWidth = 120;
            int iHeight = 150;
            int i = (int)imageType;
            imageCtrl.Clear();
            imageCtrl.ImageType = i.ToString();

            EPIBUILDER.GAImageTypeMngr cImageTypeMngr = new EPIBUILDER.GAImageTypeMngr();
            cImageTypeMngr.LoadFromConfig();
            EPIBUILDER.IGAImageType objImageTypes = (EPIBUILDER.IGAImageType)cImageTypeMngr.get_ItemFromKey(imageCtrl.ImageType);
            iWidth = objImageTypes.ThumbnailSizeX;
            iHeight = objImageTypes.ThumbnailSizeY;
            imageCtrl.Height = iHeight;
            imageCtrl.Width = iWidth;
        }

        // Click Handler for Capture Signature
        private void CaptureSignature()
        {
            // The signature goes through the same capture, crop and save path as the photo, but
            // its type and control are different.
            CaptureImage(epiImageSignature, ImageType.Signature);            
        }

        /// <summary>
        /// Clears only the on-screen images and disables the view. dsEpiImageData is left
        /// unchanged, and the next LoadData enables the view again.
        /// </summary>
        public void ClearData()
        {
            epiImagePhoto.Clear();
            epiImageSignature.Clear();
            Enabled = false;
        }

        
        #region Printing

        private void PrintPreview()
        {
            // Preview and Print both stop here when no template is selected, before the print
            // manager asks for a layout.
            if (!ValidateBadgeData)
            {
                MessageBox.Show(LanguageLoader.GetText("Badging3000View_NotSelectedBadgeTemplate"), LanguageLoader.GetText("Badging3000View_SelectBadgeTemplate"),
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            try
            {
                // The Card_ID field is the only value passed in. The print manager then requests
                // the layout, text and images through the GetLayoutFileName, GetCardTextData2 and
                // GetCardImageData2 handlers below.
                Guid oGuid = Guid.NewGuid();
                EPIBUILDER.GAFieldSet objFieldSet = new EPIBUILDER.GAFieldSet();
                // Each preview or print gets a new Card_ID.
                objFieldSet.Add("Card_ID", oGuid.ToString());

                string printerName = GetPrinterName();
                // An empty setting or the localized "None" leaves the print manager's current
                // printer unchanged for preview.
                if (printerName != string.Empty &&
                    printerName != LanguageLoader.GetText("String_None"))
                    epiPrintManager.PrinterName = printerName;

                // The second argument is false. Print passes the same flag to PrintCard to skip
                // its dialog.
                epiPrintManager.PreviewCard(objFieldSet, false);
            }
            catch (Exception ex)
            {
                // Any exception from the preview is shown as a warning. Print has no such catch,
                // so its exceptions reach the task bar's click handler.
                MessageBox.Show(ex.Message, LanguageLoader.GetText("String_Error"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void Print()
        {
            if (!ValidateBadgeData)
            {
                MessageBox.Show(LanguageLoader.GetText("Badging3000View_NotSelectedBadgeTemplate"), LanguageLoader.GetText("Badging3000View_SelectBadgeTemplate"),
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            Guid oGuid = Guid.NewGuid();
            EPIBUILDER.GAFieldSet objFieldSet = new EPIBUILDER.GAFieldSet();
            // A new GUID is used on every print, so no two printed cards share a Card_ID.
            objFieldSet.Add("Card_ID", oGuid.ToString());

            string printerName = GetPrinterName();
            // With no configured printer, the print dialog is shown so the user can pick one.
            if (printerName == string.Empty || printerName == LanguageLoader.GetText("String_None"))
                // Tell EPI to Show the Badge Printer Print Dialog!
                epiPrintManager.PrintCard(objFieldSet, true);
            else
            {
                // The configured printer is set, and the card prints without a dialog.
                epiPrintManager.PrinterName = printerName;
                epiPrintManager.PrintCard(objFieldSet, false);
            }
        }

        private string GetPrinterName()
        {
            // Settings are looked up by this machine's workstation name, so each workstation can
            // name its own badge printer.
            DataSet ds = ClientData.GetWorkStationSettings(ClientData.WorkStationName);
            // Reads the BadgingPrn column from the first row of this workstation's settings. The
            // result is empty when there is no row or the value is blank.
            if ((MiscUtils.GotData(ds))
                && ((ds.Tables[0].Rows[0]["BadgingPrn"] != null)
                && (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["BadgingPrn"].ToString()))))
                return ds.Tables[0].Rows[0]["BadgingPrn"].ToString();
            
            return string.Empty;
        }
        
        /// <summary>
        /// True exactly when the combo has a selected format. The selection is read again on every
        /// call.
        /// </summary>
        private bool ValidateBadgeData
        {
            get
            {
                if (string.IsNullOrEmpty(BadgeFormatID))
                    return false;
                else
                    return true;
            }
        }

        /// <summary>
        /// Every get queries ClientData with the current PersonID, Badge and Facility, so the text
        /// always matches the latest database state.
        /// </summary>
        private DataSet EpiTextData
        {
            get
            {
                dsEpiTextData = GetEpiBadgeTextData(PersonID, Badge, Facility);
                return dsEpiTextData;
            }
            set
            {
                dsEpiTextData = value;
            }
        }

        #endregion

        private void ModifyImage()
        {
        }

        /// <summary>
        /// Each field is checked by name. Fields named anything other than "0" or "1" are left as
        /// the print manager supplied them.
        /// </summary>
        private void epiPrintManager_GetCardImageData2(object sender, AxEPIBUILDER._DEPIPrintManagerEvents_GetCardImageData2Event e)
        {
            EPIBUILDER.GAFieldSet fs = (EPIBUILDER.GAFieldSet)e.pImageData;
            for (int ii = 0; ii < fs.Count; ii++)
            {
                try
                {
                    // Template image fields are matched by name. "0" receives the photo and "1"
                    // the signature, the same numbers used as ImageTypeID in LoadData.
                    if (((EPIBUILDER.IGAFieldDisp)fs.Item(ii)).Name == "0") // photo field
                        ((EPIBUILDER.IGAFieldDisp)fs.Item(ii)).Data = epiImagePhoto.GetImage(true);
                    if (((EPIBUILDER.IGAFieldDisp)fs.Item(ii)).Name == "1") // signature field
                        ((EPIBUILDER.IGAFieldDisp)fs.Item(ii)).Data = epiImageSignature.GetImage(true);
                }
                catch { }
            }                    
        }

        private void epiPrintManager_GetCardTextData2(object sender, AxEPIBUILDER._DEPIPrintManagerEvents_GetCardTextData2Event e)
        {
            // Holds the '+'-separated tokens of the current field's name.
            string[] tmpText;
            EPIBUILDER.GAFieldSet fs = (EPIBUILDER.GAFieldSet)e.pTextData;
            for (int ii = 0; ii < fs.Count; ii++)
            {
                try
                {     
                    // Starts as null for each field, so text from one field never carries into the
                    // next.
                    object _tmpText = null;                    
                    // The field name is an expression of '+'-separated tokens. For example,
                    // "[A.Last]+', '+[A.First]" splits into "[A.Last]", "', '" and "[A.First]",
                    // and prints as "Smith, John" when the first row of table A holds those two
                    // values.
                    tmpText = ((EPIBUILDER.IGAFieldDisp)fs.Item(ii)).Name.ToString().Split('+');
                    
                    // Tokens are processed left to right, and their text is appended in the same
                    // order.
                    for (int jj = 0; jj < tmpText.Length; jj++)
                    {
                        // Only tokens with exactly one '.' are treated as Table.Column lookups.
                        // Anything else is literal text.
                        if (tmpText[jj].Contains(".") && tmpText[jj].Split('.').Length == 2)
                        {
                            // Brackets are trimmed before whitespace, so a token must have no
                            // spaces outside its brackets or the '[' stays in the table name.
                            string[] temporaryText = tmpText[jj]
                                                    .Trim('[')
                                                    .Trim(']')
                                                    .Trim()
                                                    .Split(".".ToCharArray(), 2);

                            // Each read of EpiTextData queries ClientData again, so this runs once
                            // per lookup token in every field.
                            DataSet dataSet = EpiTextData;
                            // GotTable is expected to confirm that the data set has a table before
                            // any lookup. When it fails, the field is marked with "?????" and
                            // later tokens can still add text.
                            if (MiscUtils.GotTable(dataSet))
                            {
                                // User fields take two steps: the name is matched in UserFieldDef
                                // to get a UserFieldID, whose value is then read from UserFields
                                // and written straight to the field. Every other table contributes
                                // only the value in its first row.
                                if (temporaryText[0].Equals("UserFieldDef"))
                                {
                                    // Looks up the definition row by UserFieldName and then the
                                    // value row by UserFieldID. If either lookup finds nothing,
                                    // indexing the null row throws, and the field's catch stops
                                    // all later tokens of that field.
                                    DataRow drow = dataSet.Tables["UserFields"]
                                                        .Select("UserFieldID = '" 
                                                        + dataSet.Tables[temporaryText[0]]
                                                        .Select("UserFieldName = '" + temporaryText[1] + "'").FirstOrDefault()["UserFieldID"]
                                                        + "'").FirstOrDefault();

                                    ((EPIBUILDER.IGAFieldDisp)fs.Item(ii)).Data = drow ["UserFieldValue"];
                                    if (((EPIBUILDER.IGAFieldDisp)fs.Item(ii)).Data != null)
                                    {                                        
                                        _tmpText = _tmpText + ((EPIBUILDER.IGAFieldDisp)fs.Item(ii)).Data.ToString();

                                    }
                                }
                                else if (dataSet.Tables[temporaryText[0]].Rows[0][temporaryText[1]] != null)
                                {
                                    _tmpText = _tmpText + dataSet.Tables[temporaryText[0]].Rows[0][temporaryText[1]].ToString();
                                }
                                else
                                {
                                    ((EPIBUILDER.IGAFieldDisp)fs.Item(ii)).Data = "?????";
                                }
                            }
                            else
                            {
                                ((EPIBUILDER.IGAFieldDisp)fs.Item(ii)).Data = "?????";
                            }
                        }
                        else {
                            // Literal tokens keep their text with every single quote removed, so
                            // "', '" adds ", ".
                            _tmpText = _tmpText + tmpText[jj].Replace("'", "");                        
                        }

                        //Makes sure for formatted values if it contains random single quote, those are replaced by empty values
                        //Date formatted values were also being sent as datetime, those are formatted in short date format.
                        //as it was causing issues in printing.
                        if (_tmpText != null && CheckDateTime(_tmpText.ToString()))
                            _tmpText = Convert.ToDateTime(_tmpText.ToString()).ToShortDateString();

                    }

                    // A field stays as it was, or as "?????", when no token added any text.
                    if (_tmpText != null)
                        ((EPIBUILDER.IGAFieldDisp)fs.Item(ii)).Data = _tmpText.ToString().Trim();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Any text that DateTime.Parse accepts under the current culture counts as a date.
        /// </summary>
        private bool CheckDateTime(string date)
        {
            // Parsing depends on the current culture, so text that counts as a date can change
            // between cultures.
            try
            {
                // The parsed value is not used. Only whether parsing succeeds matters.
                DateTime dt = DateTime.Parse(date);
                return true;
            } 
            catch
            {
                return false;
            }
        }

        private void epiPrintManager_GetLayoutFileName(object sender, AxEPIBUILDER._DEPIPrintManagerEvents_GetLayoutFileNameEvent e)
        {
            // Printing and preview cannot continue without a template, so the exception goes back
            // through the print manager's event.
            if (string.IsNullOrEmpty(BadgeFormatID))
                throw new Exception(LanguageLoader.GetText("Badging3000View_NotSelectedBadgeTemplate"));
            // The template bytes are fetched from ClientData again on every layout request.
            byte[] dgnData = GetBadgeTemplate(BadgeFormatID);
            if (dgnData == null)
                throw new Exception(LanguageLoader.GetText("Badging3000View_NotSelectedBadgeTemplate"));
            // The template is written to <StartupPath>\<BadgeFormatID>.dgn and overwritten on
            // every print or preview.
            FileStream fs = new FileStream(System.Windows.Forms.Application.StartupPath + "\\" + BadgeFormatID + ".dgn", FileMode.Create);
            fs.Write(dgnData, 0, dgnData.Length);
            fs.Close();
            fs.Dispose();
            // The print manager receives the same path the bytes were just written to.
            e.pbstrLayoutFileName = System.Windows.Forms.Application.StartupPath + "\\" + BadgeFormatID + ".dgn";
        }

        private void epiImageCtrl_DblClick(object sender, EventArgs e)
        {
            // Both image controls share this handler, and sender tells which one was
            // double-clicked.
            AxEPIBUILDER.AxEPIImageCtrl imageCtrl = sender as AxEPIBUILDER.AxEPIImageCtrl;

            // The selected image is marked only by its panel's FixedSingle border.
            // GetSelectedImageControl, EnhanceImage and ClearImage all read that border, so
            // exactly one panel should carry it.
            panel1.BorderStyle = BorderStyle.None;
            panel1.BackColor = Color.Transparent;
            panel1.Padding = new Padding(0);

            panel2.BorderStyle = BorderStyle.None;
            panel2.BackColor = Color.Transparent;
            panel2.Padding = new Padding(0);

            // Compares against the Name set in InitializeComponent. Any other sender selects the
            // photo.
            if (imageCtrl.Name == "epiImageSignature")
            {
                panel2.BorderStyle = BorderStyle.FixedSingle;
                panel2.BackColor = Color.Cyan;
                panel2.Padding = new Padding(3);
            }
            else
            {
                panel1.BorderStyle = BorderStyle.FixedSingle;
                panel1.BackColor = Color.Cyan;
                panel1.Padding = new Padding(3);
            }
        }

        /// <summary>
        /// Returns the image control whose panel carries the selection border, checking the photo
        /// panel first.
        /// </summary>
        private AxEPIBUILDER.AxEPIImageCtrl GetSelectedImageControl()
        {
            // If both panels have the border, the photo wins here, while ClearImage checks the
            // signature first.
            if (panel1.BorderStyle == BorderStyle.FixedSingle)
                return epiImagePhoto;
            else if (panel2.BorderStyle == BorderStyle.FixedSingle)
                return epiImageSignature;
            else
                return null;
        }

        private void EnhanceImage(ImageEnhanceType enhanceType)
        {
            // The target is whichever image is currently selected, either the photo or the
            // signature.
            AxEPIBUILDER.AxEPIImageCtrl imageCtrl = GetSelectedImageControl();
            // An empty image shows a warning and opens no enhancement dialog.
            if (!imageCtrl.ImageValid )
            {
                MessageBox.Show(LanguageLoader.GetText("Badging3000View_SetImage"), LanguageLoader.GetText("Badging3000View_ImageIsEmpty"),
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Each case opens the matching EPI dialog on the selected control. Unknown types only
            // trigger the redraw and save steps below.
            switch (enhanceType)
            {
                case ImageEnhanceType.AdjustByExample:
                    imageCtrl.AdjustByExampleUI();
                    break;
                case ImageEnhanceType.Crop:
                    imageCtrl.CropUI();
                    break;
                case ImageEnhanceType.EffectsByExample:
                    imageCtrl.EffectsByExampleUI();
                    break;
                case ImageEnhanceType.FindFaceCrop:
                    imageCtrl.FindFaceCropUI();
                    break;
                case ImageEnhanceType.FindFaceSettings:
                    imageCtrl.FindFaceSettingsUI();
                    break;
                case ImageEnhanceType.RedEyeRemoval:
                    imageCtrl.RedEyeRemovalUI();
                    break;
                case ImageEnhanceType.VignetteUI:
                    imageCtrl.VignetteUI();
                    break;
                default:
                    break;
            }

            // Redraws the control so the enhanced image shows at once.
            imageCtrl.Invalidate();

            // The enhanced result is copied into the data set under the type of the selected
            // panel.
            if (panel1.BorderStyle == BorderStyle.FixedSingle)
                SaveImage(imageCtrl, ImageType.Photo);
            else if (panel2.BorderStyle == BorderStyle.FixedSingle)
                SaveImage(imageCtrl, ImageType.Signature);
        }

        /// <summary>
        /// Stores the control's current image in the row for the given type, adding the row the
        /// first time, and then raises DataChanged.
        /// </summary>
        private void SaveImage(AxEPIBUILDER.AxEPIImageCtrl imageCtrl, ImageType imageType)
        {
            // Nothing is copied unless the image is valid and was modified, so a cancelled
            // enhancement dialog leaves the row untouched.
            if (!imageCtrl.ImageValid || !imageCtrl.ImageModified)
                return;

            DataRow[] rows;
            DataRow row;

            // Uses the same one-row-per-type lookup as CaptureImage, so both methods update the
            // same row.
            rows = dsEpiImageData.Tables[0].Select("ImageTypeID = " + ((int)imageType).ToString());
            if (rows != null && rows.Length < 1)
            {
                row = dsEpiImageData.Tables[0].NewRow();
                row["PersonID"] = _PersonID;
                row["ImageTypeID"] = imageType;
                dsEpiImageData.Tables[0].Rows.Add(row);
            }
            else
            {
                row = rows[0];
            }

            try
            {
                string strTempFile = System.Windows.Forms.Application.StartupPath + "\\" + Guid.NewGuid().ToString() + ".tmp";
                // Unlike capture, the image is written here at the control's own bit depth.
                imageCtrl.WriteToFile(strTempFile, 3, imageCtrl.ImageBitDepth);

                // The whole temporary file is read into the row and then deleted, as in
                // CaptureImage.
                FileStream fTemp = File.OpenRead(strTempFile);
                byte[] imageBytes = new byte[fTemp.Length];
                fTemp.Read(imageBytes, 0, imageBytes.Length);
                row["BadgeImage"] = imageBytes;
                fTemp.Close();
                fTemp.Dispose();
                imageCtrl.RemoveTempFiles();
                File.Delete(strTempFile);
            }
            catch { }
            finally
            {
                // Raised even if writing the bytes failed, so the host still sees the image as
                // changed.
                OnDataChanged();
            }
        }

        /// <summary>
        /// Loads one person. It enables the view, resets both images, fetches the image rows by
        /// pPersonID, binds the photo and signature, and then selects the stored template. It uses
        /// the PersonID, Badge and Facility properties, so the host sets those first.
        /// </summary>
        public void LoadData(Guid pPersonID)
        {
            // The view is enabled before loading, so it stays enabled even when the load returns
            // early.
            this.Enabled = true;

            string str = null;

            // Both images are cleared first, so a person without a stored photo or signature does
            // not show the previous person's image.
            epiImagePhoto.Clear();
            epiImageSignature.Clear();

            #region Manage Lookup
            // A Badge of -1 means the person has no badge, so no template can be chosen.
            if (Badge == -1)
            {
                // With no badge, the template selection is also cleared.
                cmbBadgeType.Value = null;
                cmbBadgeType.Enabled = false;
            }
            else
            {
                cmbBadgeType.Enabled = true;
            }

            // A non-empty error string ends loading after this point. The images stay cleared and
            // the badge format is left as it was.
            dsEpiImageData = GetBadgeImageData(pPersonID, ref str);
            #endregion

            //get data for person id
            if (!string.IsNullOrEmpty(str) )
                return;

            // The literals 0 and 1 must stay equal to (int)ImageType.Photo and
            // (int)ImageType.Signature, which CaptureImage, SaveImage and ClearData use to find
            // the same rows.
            DataRow[] rows = dsEpiImageData.Tables[0].Select("ImageTypeID=0");
            if (rows.Length > 0)
                BindImage(rows, epiImagePhoto);
            rows = dsEpiImageData.Tables[0].Select("ImageTypeID=1");
            if (rows.Length > 0)
                BindImage(rows, epiImageSignature);

            // Uses the PersonID property, not pPersonID. An empty result clears the combo through
            // the BadgeFormatID setter.
            BadgeFormatID = GetEpiBadgeFormat(PersonID, Badge, Facility);
        }

        /// <summary>
        /// Shows the first given row's BadgeImage in the control. Any failure ends in a warning
        /// message instead of an exception.
        /// </summary>
        private void BindImage(DataRow[] drPhotos, AxEPIBUILDER.AxEPIImageCtrl epiImageControl)
        {
            try
            {
                // Only the first matching row is shown. The bytes go through a temporary .jpg file
                // because the control loads images from a path.
                byte[] imageBytes = (byte[])drPhotos[0]["BadgeImage"];
                string strTempFile = Application.StartupPath + @"\" + Guid.NewGuid().ToString() + ".jpg";
                // CreateNew with a GUID name always makes a new file, so nothing existing in the
                // startup folder is overwritten.
                FileStream fTemp = new FileStream(strTempFile, FileMode.CreateNew);
                fTemp.Read(imageBytes, 0, imageBytes.Length);
                fTemp.Write(imageBytes, 0, imageBytes.Length);
                fTemp.Flush();
                fTemp.Close();
                fTemp.Dispose();
                // The control loads the image before the temporary file is deleted.
                epiImageControl.LoadFromFile(strTempFile);
                File.Delete(strTempFile);
            }
            catch
            {
                MessageBox.Show(LanguageLoader.GetText("Badging3000View_UnableToGetImage"), LanguageLoader.GetText("String_Error"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Saves the edits held in the view. The host calls it after DataChanged has reported
        /// unsaved changes.
        /// </summary>
        public void UpdatePhoto()
        {            
            // Nothing is sent when the data set has no data, for example after a failed LoadData.
            if (MiscUtils.GotData(dsEpiImageData))
            {
                // A non-empty return from ClientData is an error message and is shown to the user.
                // The format update below still runs afterwards.
                string strErr = UpdatePhoto(dsEpiImageData);
                if (!string.IsNullOrEmpty(strErr))
                    MessageBox.Show(strErr, LanguageLoader.GetText("String_Error"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // The badge format is stored only when a template is selected. The images are sent
            // whenever the data set holds data.
            if (!string.IsNullOrEmpty(BadgeFormatID))
                UpdateEpiBadgeFormat(PersonID, Badge, Facility, BadgeFormatID);
        }

        /// <summary>
        /// Clears the selected image on screen and sets its BadgeImage to DBNull, after the user
        /// confirms.
        /// </summary>
        private void ClearImage()
        {
            AxEPIBUILDER.AxEPIImageCtrl controlToClear = null;
            // Defaults to the photo. It is replaced only when the signature panel is selected.
            ImageType typeToClear = ImageType.Photo;

            // Only the selected image is cleared, and nothing happens when no panel is selected.
            if (panel2.BorderStyle == BorderStyle.FixedSingle)
            {
                controlToClear = epiImageSignature;
                typeToClear = ImageType.Signature;
            }
            else if (panel1.BorderStyle == BorderStyle.FixedSingle)
            {
                controlToClear = epiImagePhoto;
            }

            if (controlToClear != null)
            {
                // No is the default button, so pressing Enter keeps the image.
                if (MessageBox.Show(
                    (typeToClear == ImageType.Photo ? LanguageLoader.GetText("String_ConfirmClearPhoto") : LanguageLoader.GetText("String_ConfirmClearSignature")),
                    LanguageLoader.GetText("Badging3000View_ClearImage"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    controlToClear.Clear();
                    // The data row is cleared only after the control, and only when the user
                    // answers Yes.
                    ClearData(typeToClear);
                }
            }
        }

        /// <summary>
        /// Exports the stored photo to a file the user chooses. The signature is never exported,
        /// whichever panel is selected.
        /// </summary>
        private void ExportPhoto()
        {
            SaveFileDialog oSaveDialog = new SaveFileDialog();
            oSaveDialog.Title = "Enter File Name";
            // The first entry combines every supported extension. The entries that follow list one
            // format each.
            oSaveDialog.Filter = "Image Files (*.bmp;*.jpg;*.jpeg;*.gif;*.png;*.tif;*.tiff)|*.bmp;*.jpg;*.jpeg;*.gif;*.png;*.tif;*.tiff " +
                                 "|Windows BitMaps (*.bmp)|*.bmp|Portable Net Graphics (*.png)|*.png|Tagged Image Files (*.tif;*.tiff)|*.tif;*.tiff|JPEG Files (*.jpg;*jpeg)|*.jpg;*.jpeg" +
                                 "|Graphics Interchange Files (*.gif)|*.gif";
            // FilterIndex is one-based. Entry 5 is "JPEG Files", so JPEG is offered first.
            oSaveDialog.FilterIndex = 5;
            // When the typed name has no extension, the dialog adds the selected filter's default
            // extension.
            oSaveDialog.AddExtension = true;
            oSaveDialog.SupportMultiDottedExtensions = true;

            if (oSaveDialog.ShowDialog() == DialogResult.OK)
            {
                if (!string.IsNullOrEmpty(oSaveDialog.FileName))
                    DoActualPhotoSave(oSaveDialog.FileName);
            }
        }

        /// <summary>
        /// Decodes the stored photo bytes, copies them onto a new bitmap, and saves it in the
        /// format given by the file extension.
        /// </summary>
        private void DoActualPhotoSave(string fileName)
        {
            Stream strm = null;
            try
            {
                System.Windows.Forms.PictureBox pic1 = new System.Windows.Forms.PictureBox();
                // The export uses the photo bytes stored in the data set, not the on-screen
                // control. With no photo row, pic1.Image stays null and the outer catch shows the
                // export error.
                DataRow[] rows = dsEpiImageData.Tables[0].Select("ImageTypeID=0");
                if (rows.Length != 0)
                {
                    // Wraps the stored bytes directly, so no copy of the array is made.
                    System.IO.MemoryStream stream = new MemoryStream((byte[])rows[0]["BadgeImage"], true);
                    using (System.Drawing.Image img = System.Drawing.Image.FromStream(stream))
                        pic1.Image = new Bitmap(img);
                    stream.Flush();
                    stream.Close();
                    stream.Dispose();
                }

                // The photo is redrawn at full size onto a fresh bitmap, and that bitmap is what
                // gets saved.
                Bitmap b = new Bitmap(pic1.Image.Width, pic1.Image.Height);
                System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(b);
                graphics.DrawImage(pic1.Image, new Rectangle(0, 0, pic1.Image.Width, pic1.Image.Height), 0, 0, pic1.Image.Width, pic1.Image.Height, GraphicsUnit.Pixel);
                graphics.Dispose();

                System.Drawing.Imaging.ImageFormat imgExportFormat = null;

                // The extension is made lower-case, so for example ".JPG" and ".jpg" pick the same
                // format.
                string strExtension = Path.GetExtension(fileName);
                if (!string.IsNullOrEmpty(strExtension))
                    strExtension = strExtension.ToLower();

                // An extension not listed here, or no extension at all, is saved as JPEG.
                switch (strExtension)
                {
                    case ".bmp":
                        imgExportFormat = System.Drawing.Imaging.ImageFormat.Bmp;
                        break;
                    case ".jpg":
                    case ".jpeg":
                        imgExportFormat = System.Drawing.Imaging.ImageFormat.Jpeg;
                        break;
                    case ".gif":
                        imgExportFormat = System.Drawing.Imaging.ImageFormat.Gif;
                        break;
                    case ".png":
                        imgExportFormat = System.Drawing.Imaging.ImageFormat.Png;
                        break;
                    case ".tif":
                    case ".tiff":
                        imgExportFormat = System.Drawing.Imaging.ImageFormat.Tiff;
                        break;
                    default:
                        imgExportFormat = System.Drawing.Imaging.ImageFormat.Jpeg;
                        break;
                }

                try
                {
                    // Any existing file is removed first. A failure to remove or open it is
                    // reported as a permissions problem.
                    if (File.Exists(fileName))
                        File.Delete(fileName);

                    // FileShare.None locks the file against other writers until the stream is
                    // closed.
                    strm = File.Open(fileName, FileMode.Create, FileAccess.Write, FileShare.None);
                }
                catch
                {
                    MessageBox.Show("You do not have the required permissions to write this file.", "Export Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }

                // Any failure while encoding goes to the outer catch, which shows the general
                // export error.
                b.Save(strm, imgExportFormat);

                if (strm != null)
                {
                    strm.Flush();
                    strm.Close();
                }

                // Disposed only on the success path. The early return and the catch paths leave b
                // to the garbage collector.
                b.Dispose();
            }
            catch
            {
                MessageBox.Show("There was an error exporting the image, please make sure you have the required permissions to write the file.",
                    "Export Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Matches rows by the type's integer value, the same value CaptureImage and SaveImage use.
        /// </summary>
        private void ClearData(ImageType type)
        {
            // Convert.ToInt32 gives the same number as the (int) cast used elsewhere, so the
            // filter matches those rows.
            DataRow[] rows = dsEpiImageData.Tables[0].Select("ImageTypeID = " + Convert.ToInt32(type));
            if (rows != null && rows.Length != 0)
            {
                // The row is kept with a null image instead of being removed, so the next
                // UpdatePhoto stores the cleared image for this type.
                rows[0]["BadgeImage"] = System.DBNull.Value;
                OnDataChanged();
            }
        }

        #region Component Designer generated code
        /// <summary>
        /// Holds designer components so that Dispose can release them.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Each item in the task bar has a Key that ebTaskBar_ItemClick and SetupLanguage look up.
        /// </summary>
        private Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar ebTaskBar;
        /// <summary>
        /// Shows the photo inside panel1, and panel1's border marks it as selected.
        /// </summary>
        private AxEPIBUILDER.AxEPIImageCtrl epiImagePhoto;
        /// <summary>
        /// Shows the signature inside panel2, and panel2's border marks it as selected.
        /// </summary>
        private AxEPIBUILDER.AxEPIImageCtrl epiImageSignature;
        /// <summary>
        /// Lists the badge formats. Its selection is the BadgeFormatID used for printing and
        /// saving.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbBadgeType;
        /// <summary>
        /// Its layout, text and image events are wired in InitializeComponent to the handlers
        /// above.
        /// </summary>
        private AxEPIBUILDER.AxEPIPrintManager epiPrintManager;
        /// <summary>
        /// Starts with FixedSingle in the designer, and the constructor also marks it, so the photo
        /// is selected first.
        /// </summary>
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblTemplate;
        private System.Windows.Forms.Label lblSignature;
        private System.Windows.Forms.Label lblPhoto;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup ultraExplorerBarGroup1 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem1 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Badging3000View));
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem2 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem3 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup ultraExplorerBarGroup2 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem4 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem5 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup ultraExplorerBarGroup3 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem6 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem7 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem8 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem9 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem10 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem11 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem12 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem13 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            this.ebTaskBar = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar();
            this.epiImagePhoto = new AxEPIBUILDER.AxEPIImageCtrl();
            this.epiImageSignature = new AxEPIBUILDER.AxEPIImageCtrl();
            this.cmbBadgeType = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.epiPrintManager = new AxEPIBUILDER.AxEPIPrintManager();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblTemplate = new System.Windows.Forms.Label();
            this.lblSignature = new System.Windows.Forms.Label();
            this.lblPhoto = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.ebTaskBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.epiImagePhoto)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.epiImageSignature)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbBadgeType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.epiPrintManager)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // ebTaskBar
            // 
            this.ebTaskBar.BorderStyle = Infragistics.Win.UIElementBorderStyle.Rounded3;
            this.ebTaskBar.Dock = System.Windows.Forms.DockStyle.Left;
            ultraExplorerBarItem1.Key = "Capture Photo";
            appearance1.Image = ((object)(resources.GetObject("appearance1.Image")));
            ultraExplorerBarItem1.Settings.AppearancesSmall.Appearance = appearance1;
            ultraExplorerBarItem1.Text = "Capture Photo";
            ultraExplorerBarItem2.Key = "Capture Signature";
            appearance2.Image = ((object)(resources.GetObject("appearance2.Image")));
            ultraExplorerBarItem2.Settings.AppearancesSmall.Appearance = appearance2;
            ultraExplorerBarItem2.Text = "Capture Signature";
            ultraExplorerBarItem3.Key = "Clear Image";
            appearance3.Image = ((object)(resources.GetObject("appearance3.Image")));
            ultraExplorerBarItem3.Settings.AppearancesSmall.Appearance = appearance3;
            ultraExplorerBarItem3.Text = "Clear Image";
            appearance13.Image = ((object)(resources.GetObject("appearance1.Image")));
            ultraExplorerBarItem13.Settings.AppearancesSmall.Appearance = appearance13;
            ultraExplorerBarItem13.Text = "Export Image";
            ultraExplorerBarItem13.Key = "Export Image";
            ultraExplorerBarGroup1.Items.AddRange(new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem[] {
            ultraExplorerBarItem1,
            ultraExplorerBarItem2,
            ultraExplorerBarItem3,
            ultraExplorerBarItem13});
            ultraExplorerBarGroup1.Key = "Image Task";
            ultraExplorerBarGroup1.Text = "Image Task";
            ultraExplorerBarItem4.Key = "Print Preview";
            appearance4.Image = ((object)(resources.GetObject("appearance4.Image")));
            ultraExplorerBarItem4.Settings.AppearancesSmall.Appearance = appearance4;
            ultraExplorerBarItem4.Text = "Print Preview";
            ultraExplorerBarItem5.Key = "Print Card";
            appearance5.Image = ((object)(resources.GetObject("appearance5.Image")));
            ultraExplorerBarItem5.Settings.AppearancesSmall.Appearance = appearance5;
            ultraExplorerBarItem5.Text = "Print Card";
            ultraExplorerBarGroup2.Items.AddRange(new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem[] {
            ultraExplorerBarItem4,
            ultraExplorerBarItem5});
            ultraExplorerBarGroup2.Key = "Printing Task";
            ultraExplorerBarGroup2.Text = "Printing Task";
            ultraExplorerBarItem6.Key = "Remove Red Eye";
            appearance6.Image = ((object)(resources.GetObject("appearance6.Image")));
            ultraExplorerBarItem6.Settings.AppearancesSmall.Appearance = appearance6;
            ultraExplorerBarItem6.Text = "Remove Red Eye";
            ultraExplorerBarItem6.ToolTipText = "Remove Red Eye";
            ultraExplorerBarItem7.Key = "Crop Image";
            appearance7.Image = ((object)(resources.GetObject("appearance7.Image")));
            ultraExplorerBarItem7.Settings.AppearancesSmall.Appearance = appearance7;
            ultraExplorerBarItem7.Text = "Crop Image";
            ultraExplorerBarItem7.ToolTipText = "Crop Image";
            ultraExplorerBarItem8.Key = "Find Face";
            appearance8.Image = ((object)(resources.GetObject("appearance8.Image")));
            ultraExplorerBarItem8.Settings.AppearancesSmall.Appearance = appearance8;
            ultraExplorerBarItem8.Text = "Find Face";
            ultraExplorerBarItem8.ToolTipText = "Find Face";
            ultraExplorerBarItem9.Key = "Find Face Settings";
            appearance9.Image = ((object)(resources.GetObject("appearance9.Image")));
            ultraExplorerBarItem9.Settings.AppearancesSmall.Appearance = appearance9;
            ultraExplorerBarItem9.Text = "Find Face Settings";
            ultraExplorerBarItem9.ToolTipText = "Find Face Settings";
            ultraExplorerBarItem10.Key = "Adjust By Example";
            appearance10.Image = ((object)(resources.GetObject("appearance10.Image")));
            ultraExplorerBarItem10.Settings.AppearancesSmall.Appearance = appearance10;
            ultraExplorerBarItem10.Text = "Adjust By Example";
            ultraExplorerBarItem10.ToolTipText = "Adjust By Example";
            ultraExplorerBarItem11.Key = "Effects By Example";
            appearance11.Image = ((object)(resources.GetObject("appearance11.Image")));
            ultraExplorerBarItem11.Settings.AppearancesSmall.Appearance = appearance11;
            ultraExplorerBarItem11.Text = "Effects By Example";
            ultraExplorerBarItem11.ToolTipText = "Effects By Example";
            ultraExplorerBarItem12.Key = "Vignette";
            appearance12.Image = ((object)(resources.GetObject("appearance12.Image")));
            ultraExplorerBarItem12.Settings.AppearancesSmall.Appearance = appearance12;
            ultraExplorerBarItem12.Text = "Vignette";
            ultraExplorerBarItem12.ToolTipText = "Vignette";
            ultraExplorerBarGroup3.Items.AddRange(new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem[] {
            ultraExplorerBarItem6,
            ultraExplorerBarItem7,
            ultraExplorerBarItem8,
            ultraExplorerBarItem9,
            ultraExplorerBarItem10,
            ultraExplorerBarItem11,
            ultraExplorerBarItem12});
            ultraExplorerBarGroup3.Key = "Enhance Image";
            ultraExplorerBarGroup3.Text = "Enhance Image";
            this.ebTaskBar.Groups.AddRange(new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup[] {
            ultraExplorerBarGroup1,
            ultraExplorerBarGroup2,
            ultraExplorerBarGroup3});
            this.ebTaskBar.GroupSettings.Style = Infragistics.Win.UltraWinExplorerBar.GroupStyle.ExplorerBarView;
            this.ebTaskBar.Location = new System.Drawing.Point(0, 0);
            this.ebTaskBar.Name = "ebTaskBar";
            this.ebTaskBar.Size = new System.Drawing.Size(175, 764);
            this.ebTaskBar.Style = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarStyle.VisualStudio2005Toolbox;
            this.ebTaskBar.TabIndex = 0;
            this.ebTaskBar.ItemClick += new Infragistics.Win.UltraWinExplorerBar.ItemClickEventHandler(this.ebTaskBar_ItemClick);
            // 
            // epiImagePhoto
            // 
            this.epiImagePhoto.Dock = System.Windows.Forms.DockStyle.Fill;
            this.epiImagePhoto.Enabled = true;
            this.epiImagePhoto.Location = new System.Drawing.Point(0, 0);
            this.epiImagePhoto.Name = "epiImagePhoto";
            this.epiImagePhoto.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("epiImagePhoto.OcxState")));
            this.epiImagePhoto.Size = new System.Drawing.Size(209, 150);
            this.epiImagePhoto.TabIndex = 1;
            this.epiImagePhoto.DblClick += new System.EventHandler(this.epiImageCtrl_DblClick);
            // 
            // epiImageSignature
            // 
            this.epiImageSignature.Dock = System.Windows.Forms.DockStyle.Fill;
            this.epiImageSignature.Enabled = true;
            this.epiImageSignature.Location = new System.Drawing.Point(0, 0);
            this.epiImageSignature.Name = "epiImageSignature";
            this.epiImageSignature.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("epiImageSignature.OcxState")));
            this.epiImageSignature.Size = new System.Drawing.Size(211, 62);
            this.epiImageSignature.TabIndex = 2;
            this.epiImageSignature.DblClick += new System.EventHandler(this.epiImageCtrl_DblClick);
            // 
            // cmbBadgeType
            // 
            this.cmbBadgeType.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.cmbBadgeType.Location = new System.Drawing.Point(242, 298);
            this.cmbBadgeType.Name = "cmbBadgeType";
            this.cmbBadgeType.Size = new System.Drawing.Size(211, 22);
            this.cmbBadgeType.TabIndex = 3;
            this.cmbBadgeType.Click += new System.EventHandler(this.cmbBadgeType_SelectionChanged);
            // 
            // epiPrintManager
            // 
            this.epiPrintManager.Enabled = true;
            this.epiPrintManager.Location = new System.Drawing.Point(354, 367);
            this.epiPrintManager.Name = "epiPrintManager";
            this.epiPrintManager.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("epiPrintManager.OcxState")));
            this.epiPrintManager.Size = new System.Drawing.Size(28, 28);
            this.epiPrintManager.TabIndex = 4;
            this.epiPrintManager.GetLayoutFileName += new AxEPIBUILDER._DEPIPrintManagerEvents_GetLayoutFileNameEventHandler(this.epiPrintManager_GetLayoutFileName);
            this.epiPrintManager.GetCardTextData2 += new AxEPIBUILDER._DEPIPrintManagerEvents_GetCardTextData2EventHandler(this.epiPrintManager_GetCardTextData2);
            this.epiPrintManager.GetCardImageData2 += new AxEPIBUILDER._DEPIPrintManagerEvents_GetCardImageData2EventHandler(this.epiPrintManager_GetCardImageData2);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.epiImagePhoto);
            this.panel1.Location = new System.Drawing.Point(242, 29);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(211, 152);
            this.panel1.TabIndex = 5;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.epiImageSignature);
            this.panel2.Location = new System.Drawing.Point(242, 205);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(211, 62);
            this.panel2.TabIndex = 6;
            // 
            // lblTemplate
            // 
            this.lblTemplate.AutoSize = true;
            this.lblTemplate.Location = new System.Drawing.Point(239, 282);
            this.lblTemplate.Name = "lblTemplate";
            this.lblTemplate.Size = new System.Drawing.Size(51, 13);
            this.lblTemplate.TabIndex = 7;
            this.lblTemplate.Text = "Template";
            // 
            // lblSignature
            // 
            this.lblSignature.AutoSize = true;
            this.lblSignature.Location = new System.Drawing.Point(239, 189);
            this.lblSignature.Name = "lblSignature";
            this.lblSignature.Size = new System.Drawing.Size(53, 13);
            this.lblSignature.TabIndex = 8;
            this.lblSignature.Text = "Signature";
            // 
            // lblPhoto
            // 
            this.lblPhoto.AutoSize = true;
            this.lblPhoto.Location = new System.Drawing.Point(240, 14);
            this.lblPhoto.Name = "lblPhoto";
            this.lblPhoto.Size = new System.Drawing.Size(35, 13);
            this.lblPhoto.TabIndex = 9;
            this.lblPhoto.Text = "Photo";
            // 
            // Badging3000View
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.lblPhoto);
            this.Controls.Add(this.lblSignature);
            this.Controls.Add(this.lblTemplate);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.epiPrintManager);
            this.Controls.Add(this.cmbBadgeType);
            this.Controls.Add(this.ebTaskBar);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "Badging3000View";
            this.Size = new System.Drawing.Size(494, 764);
            this.Resize += new System.EventHandler(this.Badging3000View_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.ebTaskBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.epiImagePhoto)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.epiImageSignature)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbBadgeType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.epiPrintManager)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Turns on double buffering and forces a layout pass on every resize.
        /// </summary>
        private void Badging3000View_Resize(object sender, EventArgs e)
        {
            this.DoubleBuffered = true;
            this.PerformLayout();
        }

        // Component Override
        protected override void Dispose(bool disposing)
        {
            // Only managed components are disposed here, and the base class handles the rest.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }        
    }
}
