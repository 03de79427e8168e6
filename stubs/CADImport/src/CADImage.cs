// Stand-in for the CAD drawing importer (CADImport): a renderer of DWG, DXF and DWF drawings, which no
// registry serves. This plain stand-in takes the same calls: it checks the file kind and reads the file,
// and renders a page of the asked size in the background colour, without the drawing's lines.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace CADImport
{
    public enum CADDrawMode
    {
        Normal,
        Black
    }

    /// <summary>
    /// A rectangle in drawing units: left, top, right, bottom.
    /// </summary>
    public struct DRect
    {
        public double Left, Top, Right, Bottom;

        public DRect(double left, double top, double right, double bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }
    }

    public class CADImage
    {
        private byte[] content;

        public bool UseWinEllipse { get; set; }
        public bool IsShowLineWeight { get; set; }
        public CADDrawMode DrawMode { get; set; }
        public Color DefaultColor { get; set; }
        public Color BackgroundColor { get; set; }
        public bool UseDoubleBuffering { get; set; }

        /// <summary>
        /// An image for a .dwg, .dxf or .dwf file; any other kind is refused.
        /// </summary>
        public static CADImage CreateImageByExtension(string fileName)
        {
            string extension = (Path.GetExtension(fileName) ?? string.Empty).ToLowerInvariant();
            if (extension != ".dwg" && extension != ".dxf" && extension != ".dwf")
                throw new NotSupportedException("Not a drawing file: " + fileName);
            return new CADImage { BackgroundColor = Color.White, DefaultColor = Color.Black };
        }

        public void LoadFromFile(string fileName)
        {
            content = File.ReadAllBytes(fileName);
            if (content.Length == 0)
                throw new InvalidDataException("Empty drawing file: " + fileName);
        }

        public void SaveToStream(Stream stream, ImageFormat format, DRect rect)
        {
            if (content == null)
                throw new InvalidOperationException("No drawing loaded.");
            int width = Math.Max(1, (int)Math.Abs(rect.Right - rect.Left));
            int height = Math.Max(1, (int)Math.Abs(rect.Bottom - rect.Top));
            using (Bitmap page = new Bitmap(width, height))
            {
                using (Graphics graphics = Graphics.FromImage(page))
                    graphics.Clear(BackgroundColor);
                page.Save(stream, format);
            }
        }
    }
}
