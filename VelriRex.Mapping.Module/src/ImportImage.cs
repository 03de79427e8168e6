/*
 * Asks the user for a file and returns its content as bytes. It returns null when the dialog is
 * cancelled or when both readers fail. A file that loads as a System.Drawing image is returned as
 * its raw file bytes. Any other file is rendered by the CAD image library into a bitmap, and the
 * bitmap's bytes are returned instead.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace VelriRex.Mapping.Module
{
    public class ImportImage
    {
        public byte[] getImage()
        {
            System.Windows.Forms.OpenFileDialog ofd = new System.Windows.Forms.OpenFileDialog();
            ofd.Filter = "Image Files(*.jpg;*.bmp;*.png;*.gif;)|*.jpg;*.gif;*.bmp;*.png;*.jpeg;*.jpe;*.jfif|All Files(*.*)|*.*";
            
            if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                if (ofd.FileName == null)
                {
                    return null;
                }
                try
                {
                
                    byte[] fileContent = null;
                    System.IO.FileStream fs;
                    System.IO.BinaryReader br;

                    //Read jpg bmp png gif
                    Image img = Image.FromFile(ofd.FileName);
                    img.Dispose();

                    fs = System.IO.File.OpenRead(ofd.FileName);
                    br = new System.IO.BinaryReader(fs);
                    fileContent = br.ReadBytes((int)fs.Length);
                    br.Close();

                    return fileContent;
                }
                catch 
                {
                    try
                    {
                        //Read dwg dxf dwf
                        return LoadFile(ofd.FileName);
                    }
                    catch 
                    {
                        System.Windows.Forms.MessageBox.Show("Failed to import the image.");
                    }
                }
            }
            return null;
        }

        private byte[] LoadFile(string fileName)
        {
            CADImport.CADImage CI = CADImport.CADImage.CreateImageByExtension(fileName);
            CI.LoadFromFile(fileName);
            CI.UseWinEllipse = false;
            CI.IsShowLineWeight = true;
            CI.DrawMode = CADImport.CADDrawMode.Normal;
            CI.DefaultColor = Color.Black;
            CI.BackgroundColor = Color.White;
            CI.UseDoubleBuffering = false;

            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            // The drawing is rendered into a fixed 1000 by 1000 rectangle whatever its own size,
            // and then saved as BMP.
            CADImport.DRect destRectangle = new CADImport.DRect(0, 0, 1000, 1000);

            CI.SaveToStream(ms, ImageFormat.Bmp, destRectangle);
            return ms.ToArray();
        }
    }
}
