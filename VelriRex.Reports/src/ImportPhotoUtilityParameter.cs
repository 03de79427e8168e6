/*
 * Runs three batch photo jobs from one parameter screen: exporting stored badge photos to files,
 * re-encoding every stored photo in place, and importing image files from a folder as person
 * photos. The form's Load handler prepares the controls, and the base screen's run action calls
 * PrepareReport, which picks one job by the selected tab. Export reads badge rows filtered by date
 * and partition and writes one file per row. Convert and Import both change a photo DataSet and
 * then send it back through ClientData.UpdatePhoto in a single call, where an empty return string
 * means success.
 */
using System;
using System.IO;
using System.Data;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Collections.Generic;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using Telratix.Common;
using ImageMagick;
using VelriRex.Languages;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Plugin.Common;

namespace VelriRex.Reports
{
    public partial class ImportPhotoUtilityParameter : BaseReportScreen
    {
        public ImportPhotoUtilityParameter() : base()
        {
            InitializeComponent();

            this.SetLanguageResource();
        }

        /// <summary>
        /// Runs when the form loads, after the constructor has built the controls and set the
        /// localized captions.
        /// </summary>
        private void ImportPhotoUtilityParameter_Load(object sender, EventArgs e)
        {
            // A null date means ExportPhotos uses its fixed early default, so all dates are
            // included until the user picks one.
            this.dtExportFromDate.Value = null;

            this.fieldSecurityComponent.ApplySecurity();
            
            // Each toolbar tool is checked with Exists before it is used, so a missing tool is
            // skipped instead of causing an error on the indexer.
            if (this.ultraToolbarsManager1.Tools.Exists("Print"))
                this.ultraToolbarsManager1.Tools["Print"].SharedProps.Visible = false;
            if (this.ultraToolbarsManager1.Tools.Exists("Preview"))
                this.ultraToolbarsManager1.Tools["Preview"].SharedProps.Caption = VelriRex.Languages.LanguageLoader.GetText("String_Run");
            if (this.ultraToolbarsManager1.Tools.Exists("cboTimeFormat"))
                this.ultraToolbarsManager1.Tools["cboTimeFormat"].SharedProps.Visible = false;

            this.LoadSSNField();

            // The export folder starts as the directory that holds the running assembly, so an
            // export can run without browsing first.
            this.lblSaveDirectory.Text = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
        }

        private void btnSaveDirectory_Click(object sender, EventArgs e)
        {
            this.OpenFolderDirectory(this.lblSaveDirectory, "Select the directory that you want to export image.");
        }

        private void btnSourceDirectory_Click(object sender, EventArgs e)
        {
            this.OpenFolderDirectory(this.lblSourceDirectory, "Select the directory that you want from import image.");
        }

        private void SetLanguageResource()
        {
            this.Text = LanguageLoader.GetText("String_ImportPhotoUtility");
            this.tcExportPhotos.Tab.Text = LanguageLoader.GetText("String_Export_Photos");
            this.tcConvertPhotos.Tab.Text = LanguageLoader.GetText("String_Convert_Photos");
            this.tcImportPhotos.Tab.Text = LanguageLoader.GetText("String_Import_Photos");
            this.lblDeviceType.Text = LanguageLoader.GetText("String_Export_From_Date");
            this.btnSaveDirectory.Text = LanguageLoader.GetText("String_Save_Directory");
            this.lblToDate.Text = LanguageLoader.GetText("String_Image_Type");
            this.gboDateRange.Text = LanguageLoader.GetText("String_Output_File");
            this.ultraLabel1.Text = LanguageLoader.GetText("String_Image_Save_Quality");
            this.ultraLabel2.Text = LanguageLoader.GetText("String_Image_Write_Res");
            this.btnSourceDirectory.Text = LanguageLoader.GetText("String_Source_Directory");
            this.ultraLabel4.Text = LanguageLoader.GetText("String_File_Name_Ext");
            this.ultraLabel3.Text = LanguageLoader.GetText("String_SSN_Field");
            this.ultraTextEditor1.Text = LanguageLoader.GetText("String_This_Utility_Use_Badge");
        }

        /// <summary>
        /// Every job first needs a partition to be selected. The tab index chooses the job: 0 is
        /// export, 1 is convert and 2 is import, in the order the tabs are added to tcGeneral. Any
        /// other index does nothing.
        /// </summary>
        protected override void PrepareReport()
        {
            if (cboPartition.SelectedIndex < 0)
            {
                PluginBase.ShowInformationMessage(LanguageLoader.GetText("String_Partition_Not_Assigned"),
                                              LanguageLoader.GetText("String_Information"));
                return;
            }

            // The wait cursor is reset below when the job returns. Each job's catch block also
            // resets it before showing the error text.
            this.Cursor = Cursors.WaitCursor;

            if (this.tcGeneral.SelectedTab.Index == 0)
                this.ExportPhotos();
            else if (this.tcGeneral.SelectedTab.Index == 1)
                this.ConvertPhotos();
            else if (this.tcGeneral.SelectedTab.Index == 2)
                this.ImportPhotos();

            this.Cursor = Cursors.Default;
        }

        protected override string SecurityScreenName
        {
            get { return "Report Inport Photos"; }
        }

        protected override int ScreenDeviceType
        {
            get { return 9; }
        }

        /// <summary>
        /// Matches each image file to a person by its file name without the extension. For example,
        /// "Smith1234.JPG" is looked up with LastNameSSN = "Smith1234", and only the first row that
        /// comes back is used.
        /// </summary>
        private void ImportPhotos()
        {
            if (string.IsNullOrEmpty(this.lblSourceDirectory.Text.Trim()))
            {
                PluginBase.ShowInformationMessage(LanguageLoader.GetText("String_NoFolder"),
                                              LanguageLoader.GetText("String_Information"));
                return;
            }

            try
            {
                int nCount = 0;
                List<string> filters = new List<string>();
                // The chosen extension becomes a search pattern, and JPG also adds JPEG, so files
                // ending in .jpg and .jpeg are both collected.
                filters.Add((this.cboFileNameExt.Value).ToString());
                if ((this.cboFileNameExt.Value).Equals("JPG"))
                    filters.Add("JPEG");
                string[] imageFiles = this.GetFilesFrom(this.lblSourceDirectory.Text.Trim(), filters);

                // New rows are added to the first table of this set. The set is then saved in one
                // UpdatePhoto call.
                DataSet dsImages = ClientData.GetPhoto(Guid.Empty);
                if (MiscUtils.GotTable(dsImages))
                {
                    foreach (string sFilePath in imageFiles)
                    {
                        DataSet dsPersons = this.GetPerson(Path.GetFileNameWithoutExtension(sFilePath));
                        if (MiscUtils.GotData(dsPersons))
                        {
                            DataRow dr = dsImages.Tables[0].NewRow();
                            dr["PersonID"] = dsPersons.Tables[0].Rows[0]["PersonID"];
                            // Every imported photo is stored with image type 0, and its BadgeImage
                            // holds the raw file bytes without re-encoding.
                            dr["ImageTypeID"] = 0;
                            dr["BadgeImage"] = this.GetImageStream(sFilePath);
                            dsImages.Tables[0].Rows.Add(dr);
                            nCount++;
                        }
                    }
                }

                // UpdatePhoto runs even when no file matched a person. With a count of zero, the
                // import error text is shown as an information message.
                if (string.IsNullOrEmpty(ClientData.UpdatePhoto(dsImages)))
                {
                    if (nCount == 0)
                    {
                        PluginBase.ShowInformationMessage(LanguageLoader.GetText("String_ImportPhoto_error"),
                                              LanguageLoader.GetText("String_Information"));
                    }
                    else
                    {
                        PluginBase.ShowInformationMessage(nCount + " " + LanguageLoader.GetText("Report_PhotoImageProcessed"),
                                                      LanguageLoader.GetText("String_Information"));
                    }
                }
                else
                {
                    PluginBase.ShowMessage(LanguageLoader.GetText("String_ImportPhoto_error"));
                }
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                PluginBase.ShowMessage(ex.Message);
            }
        }

        /// <summary>
        /// Re-encodes every photo that GetPhotos returns with the quality and color type chosen on
        /// the Convert tab. The bytes in each row are replaced, and all rows are saved together
        /// afterwards.
        /// </summary>
        private void ConvertPhotos()
        {
            int nCount = 0;
            try
            {
                DataSet dsImages = ClientData.GetPhotos();
                if (MiscUtils.GotTable(dsImages))
                {
                    foreach (DataRow dr in dsImages.Tables[0].Rows)
                    {
                        using (MagickImage magImg = new MagickImage((byte[])dr["BadgeImage"]))
                        {
                            // The quality comes straight from the spinner, which the designer sets
                            // to 25 by default.
                            magImg.Quality = Convert.ToUInt32(this.spinImageSaveQuality.Value);

                            // The DataValue selects the color type: "0" to "5" map to the branches
                            // below, and any other value, including "6", uses Optimize.
                            if (this.cboImageWriteRes.SelectedItem.DataValue.Equals("0"))
                                magImg.ColorType = ColorType.Bilevel;
                            else if (this.cboImageWriteRes.SelectedItem.DataValue.Equals("1"))
                                magImg.ColorType = ColorType.Grayscale;
                            else if (this.cboImageWriteRes.SelectedItem.DataValue.Equals("2"))
                                magImg.ColorType = ColorType.ColorSeparation;
                            else if (this.cboImageWriteRes.SelectedItem.DataValue.Equals("3"))
                                magImg.ColorType = ColorType.TrueColor;
                            else if (this.cboImageWriteRes.SelectedItem.DataValue.Equals("4"))
                                magImg.ColorType = ColorType.Palette;
                            else if (this.cboImageWriteRes.SelectedItem.DataValue.Equals("5"))
                                magImg.ColorType = ColorType.GrayscaleAlpha;
                            else
                                magImg.ColorType = ColorType.Optimize;

                            // ToByteArray writes the image in its current format, so only the
                            // quality and color type change.
                            dr["BadgeImage"] = magImg.ToByteArray();
                        }

                        // The count includes every row read, because a failure in any row stops
                        // the loop and goes to the catch block.
                        nCount++;
                    }

                    string strReturn = ClientData.UpdatePhoto(dsImages);
                    if (dsImages != null)
                        dsImages.Dispose();

                    if (string.IsNullOrEmpty(strReturn))
                    {
                        PluginBase.ShowInformationMessage(nCount + " " + LanguageLoader.GetText("Report_PhotoImageProcessed"),
                                                      LanguageLoader.GetText("String_Information"));
                    }
                    else
                    {
                        PluginBase.ShowMessage(strReturn);
                    }
                }
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                PluginBase.ShowMessage(ex.Message);
            }
        }

        /// <summary>
        /// Writes one file per badge row that has a photo, from the chosen date on, in the chosen
        /// partition. PrepareReport has already made sure a partition is selected, so the Guid cast
        /// below gets a value.
        /// </summary>
        private void ExportPhotos()
        {
            if (string.IsNullOrEmpty(this.lblSaveDirectory.Text.Trim()))
            {
                PluginBase.ShowInformationMessage(LanguageLoader.GetText("String_NoFolder"),
                                              LanguageLoader.GetText("String_Information"));
                return;
            }

            int nCount = 0;
            try
            {
                DateTime dtFromDate = new DateTime(1900, 1, 1);
                if (this.dtExportFromDate.Value != null)
                    dtFromDate = Convert.ToDateTime(this.dtExportFromDate.Value);

                // Rows must give BadgeImage plus the name, facility and badge columns that
                // GetExportFileNameByOutput reads.
                DataSet dsPersons = ClientData.GetAllBadgesWithPhoto(dtFromDate, (Guid)this.cboPartition.Value);
                if (MiscUtils.GotTable(dsPersons))
                {
                    foreach (DataRow dr in dsPersons.Tables[0].Rows)
                    {
                        // Only files that were saved are counted. A row that fails is skipped
                        // without a message.
                        if (this.SaveExportImages(dr))
                            nCount++;
                    }

                    // The summary appears only when a table came back. If no table came back,
                    // nothing is shown.
                    PluginBase.ShowInformationMessage(nCount + " " + LanguageLoader.GetText("Report_PhotoImageProcessed"),
                                                  LanguageLoader.GetText("String_Information"));
                }
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                PluginBase.ShowMessage(ex.Message);
            }
        }

        /// <summary>
        /// Returns true only when the file was written. Any exception while decoding or saving
        /// gives false, and the finally block still releases the stream.
        /// </summary>
        private bool SaveExportImages(DataRow dr)
        {
            bool bsuccess = false;

            byte[] imgData = (byte[])dr["BadgeImage"];
            System.IO.Stream stmImage = new MemoryStream(imgData);
            stmImage.Read(imgData, 0, imgData.Length);
            stmImage.Position = 0;

            try
            {
                string strFormatFileName = string.Empty;
                // PCX is written through Magick.NET because System.Drawing's ImageFormat has no
                // PCX encoder. The other types go through Bitmap.Save.
                if (((string)this.cboImageType.SelectedItem.DataValue).Equals("PCX"))
                {
                    strFormatFileName = this.GetExportFileNameByOutput(dr) + ".PCX";
                    using (MagickImage magInage = new MagickImage(stmImage))
                    {
                        magInage.Write(this.lblSaveDirectory.Text + "\\" + strFormatFileName);
                    }
                }
                else
                {
                    ImageFormat imgFormat = this.GetExportImageFormat();
                    // The extension is the ImageFormat name. For example, JPG with badge output
                    // gives "12-345.Jpeg" for facility 12 and badge 345.
                    strFormatFileName = this.GetExportFileNameByOutput(dr) + "." + imgFormat.ToString();

                    using (Bitmap img = new Bitmap(stmImage))
                    {
                        img.Save(this.lblSaveDirectory.Text + "\\" + strFormatFileName, imgFormat);
                    }
                }

                bsuccess = true;
            }
            catch { }
            finally
            {
                stmImage.Close();
                stmImage.Dispose();
            }

            return bsuccess;
        }

        /// <summary>
        /// Builds the file name from the checked option. "0" gives the last name, a space, then the
        /// FrstName column. "1" gives the facility, a hyphen, then the badge. Any other value gives
        /// an empty name. A DBNull column adds nothing to the text.
        /// </summary>
        private string GetExportFileNameByOutput(DataRow dr)
        {
            string outputFileName = string.Empty;
            if ((this.optOutputFile.CheckedItem.DataValue).Equals("0"))
                outputFileName = dr["LastName"] + " " + dr["FrstName"];
            else if ((this.optOutputFile.CheckedItem.DataValue).Equals("1"))
                outputFileName = dr["Facility"] + "-" + dr["Badge"];

            return outputFileName;
        }

        /// <summary>
        /// Maps the image type combo to a GDI+ format. PCX gives null, but this method is only
        /// called on the non-PCX path. Unknown values fall back to Bmp.
        /// </summary>
        private ImageFormat GetExportImageFormat()
        {
            ImageFormat imgFormat = null;
            switch ((string)this.cboImageType.SelectedItem.DataValue)
            {
                case "BMP":
                    imgFormat = ImageFormat.Bmp;
                    break;
                case "JPG":
                    imgFormat = ImageFormat.Jpeg;
                    break;
                case "PNG":
                    imgFormat = ImageFormat.Png;
                    break;
                case "PCX":
                    break;
                default:
                    imgFormat = ImageFormat.Bmp;
                    break;
            }

            return imgFormat;
        }

        /// <summary>
        /// Fills the combo with 49 entries, "SSN" followed by "User Field 1" to "User Field 48",
        /// and selects "SSN".
        /// </summary>
        private void LoadSSNField()
        {
            this.cboSSNField.Items.Add("SSN");
            for (int i = 1; i < 49; i++)
                this.cboSSNField.Items.Add("User Field " + i);

            this.cboSSNField.SelectedIndex = 0;
        }

        /// <summary>
        /// Shows a folder picker rooted at My Computer and stores the chosen path in the given
        /// label. Cancel leaves the label's text unchanged.
        /// </summary>
        private void OpenFolderDirectory(UltraLabel lbl, string description)
        {
            FolderBrowserDialog fdr = new FolderBrowserDialog();
            fdr.Description = description;
            fdr.ShowNewFolderButton = false;
            fdr.RootFolder = System.Environment.SpecialFolder.MyComputer;
            if (fdr.ShowDialog() == DialogResult.OK)
            {
                lbl.Text = fdr.SelectedPath;
            }
        }

        /// <summary>
        /// Runs the qGetPerson query with the file-derived name and the current operator's id.
        /// ImportPhotos treats any data in the result as a match.
        /// </summary>
        private DataSet GetPerson(string lastNameSSN)
        {
            QueryParamList paramList = new QueryParamList();
            paramList.AddParam("LastNameSSN", DbType.String, lastNameSSN);
            paramList.AddParam("operatorId", DbType.Guid, ClientData.CurrentOperator.OperatorId);

            return ClientData.GetResultSet("qGetPerson", paramList);
        }

        /// <summary>
        /// Collects the matches for each extension pattern in order. Only the top folder is
        /// searched.
        /// </summary>
        private string[] GetFilesFrom(string searchFolder, List<string> filters)
        {
            List<string> filesFound = new List<string>();
            foreach (string filter in filters)
            {
                filesFound.AddRange(Directory.GetFiles(searchFolder, String.Format("*.{0}", filter)));
            }
            return filesFound.ToArray();
        }

        /// <summary>
        /// Reads the whole file into a buffer sized to the file's length, then closes the stream
        /// before returning the bytes.
        /// </summary>
        private byte[] GetImageStream(string filePath)
        {
            Stream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read);

            byte[] imgData = new byte[stream.Length];
            stream.Read(imgData, 0, (int)stream.Length);

            stream.Close();
            stream.Dispose();

            return imgData;
        }
    }
}
