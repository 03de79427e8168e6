using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Telratix.Common;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;

namespace VelriRex.Badging.PhotosOnly
{
    /// <summary>
    /// The badging tab without a badge designer: the person's photo (the badge image of type 0),
    /// which the operator imports from a file, exports or clears; UpdatePhoto saves it with the
    /// person's record.
    /// </summary>
    public class PhotosOnlyView : UserControl, IBadging
    {
        private const int PhotoImageType = 0;
        private readonly PictureBox pbPhoto = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom, BorderStyle = BorderStyle.FixedSingle };
        private readonly ToolStrip tsPhoto = new ToolStrip();
        private DataSet imageData;

        public PhotosOnlyView(Guid pPersonID)
        {
            PersonID = pPersonID;
            tsPhoto.Items.Add(LanguageLoader.GetText("PhotosOnlyView_ImportPhoto"), null, (s, e) => ImportPhoto());
            tsPhoto.Items.Add(LanguageLoader.GetText("PhotosOnlyView_ExportPhoto"), null, (s, e) => ExportPhoto());
            tsPhoto.Items.Add(LanguageLoader.GetText("PhotosOnlyView_ClearPhoto"), null, (s, e) => SetPhoto(null));
            Controls.Add(pbPhoto);
            Controls.Add(tsPhoto);
            if (pPersonID != Guid.Empty)
                LoadData(pPersonID);
        }

        public event EventHandler DataChanged;
        public Guid PersonID { get; set; }
        public long Badge { get; set; }
        public int Facility { get; set; }
        public string BadgeFormatID { get; set; }

        public void LoadData(Guid pPersonID)
        {
            PersonID = pPersonID;
            Enabled = true;
            string err = null;
            imageData = ClientData.GetEpiBadgeImageData(pPersonID, ref err);
            DataRow[] rows = MiscUtils.GotTable(imageData) ? imageData.Tables[0].Select("ImageTypeID=" + PhotoImageType) : new DataRow[0];
            byte[] bytes = rows.Length > 0 ? rows[0]["BadgeImage"] as byte[] : null;
            pbPhoto.Image = bytes == null ? null : Image.FromStream(new MemoryStream(bytes));
        }

        public void UpdatePhoto()
        {
            if (MiscUtils.GotTable(imageData) && imageData.HasChanges())
            {
                string err = ClientData.UpdatePhoto(imageData);
                if (!string.IsNullOrEmpty(err))
                    MessageBox.Show(LanguageLoader.GetText("PhotoView_UpdatePhotoErrorMessage") + Environment.NewLine + err);
            }
        }

        public void ClearData()
        {
            pbPhoto.Image = null;
            imageData = null;
            Enabled = false;
        }

        public void VisableTool(bool penable)
        {
            tsPhoto.Visible = penable;
        }

        private void ImportPhoto()
        {
            using (OpenFileDialog dialog = new OpenFileDialog { Filter = "Image Files|*.bmp;*.jpg;*.jpeg;*.gif;*.png;*.tif;*.tiff" })
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    SetPhoto(File.ReadAllBytes(dialog.FileName));
        }

        private void ExportPhoto()
        {
            if (pbPhoto.Image == null)
            {
                MessageBox.Show(LanguageLoader.GetText("PhotosOnlyView_NoPhotoData"));
                return;
            }
            using (SaveFileDialog dialog = new SaveFileDialog { Filter = "JPEG|*.jpg", DefaultExt = "jpg" })
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    pbPhoto.Image.Save(dialog.FileName, System.Drawing.Imaging.ImageFormat.Jpeg);
        }

        /// <summary>Puts the photo (or none) in the person's image row, which UpdatePhoto sends.</summary>
        private void SetPhoto(byte[] bytes)
        {
            if (!MiscUtils.GotTable(imageData))
                return;
            DataRow[] rows = imageData.Tables[0].Select("ImageTypeID=" + PhotoImageType);
            DataRow row = rows.Length > 0 ? rows[0] : imageData.Tables[0].NewRow();
            if (rows.Length == 0)
            {
                row["PersonID"] = PersonID;
                row["ImageTypeID"] = PhotoImageType;
                imageData.Tables[0].Rows.Add(row);
            }
            row["BadgeImage"] = (object)bytes ?? DBNull.Value;
            pbPhoto.Image = bytes == null ? null : Image.FromStream(new MemoryStream(bytes));
            DataChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
