using System.Drawing;

namespace VelriRex.Badging3000.Properties
{
    /// <summary>
    /// The badge designer's toolbar pictures. The pictures are not among the files: each is a blank placeholder of
    /// toolbar size.
    /// </summary>
    internal static class Resources
    {
        private static Bitmap Blank() { return new Bitmap(16, 16); }

        internal static Bitmap Align_Center { get { return Blank(); } }
        internal static Bitmap Align_bottom1 { get { return Blank(); } }
        internal static Bitmap Align_middle1 { get { return Blank(); } }
        internal static Bitmap Align_top { get { return Blank(); } }
        internal static Bitmap BarCodeHS { get { return Blank(); } }
        internal static Bitmap Color_font { get { return Blank(); } }
        internal static Bitmap CopyHS { get { return Blank(); } }
        internal static Bitmap CutHS { get { return Blank(); } }
        internal static Bitmap DisplayInColorHS1 { get { return Blank(); } }
        internal static Bitmap Edit_RedoHS { get { return Blank(); } }
        internal static Bitmap Edit_UndoHS { get { return Blank(); } }
        internal static Bitmap Flip { get { return Blank(); } }
        internal static Bitmap InsertPictureHS { get { return Blank(); } }
        internal static Bitmap ItalicHS { get { return Blank(); } }
        internal static Bitmap Left_Align5 { get { return Blank(); } }
        internal static Bitmap Line1 { get { return Blank(); } }
        internal static Bitmap New { get { return Blank(); } }
        internal static Bitmap ObjectProperties { get { return Blank(); } }
        internal static Bitmap PasteHS { get { return Blank(); } }
        internal static Bitmap PointerHS { get { return Blank(); } }
        internal static Bitmap PrintHS { get { return Blank(); } }
        internal static Bitmap PrintPreviewHS { get { return Blank(); } }
        internal static Bitmap PropertiesHS { get { return Blank(); } }
        internal static Bitmap Right_Align { get { return Blank(); } }
        internal static Bitmap TextboxHS { get { return Blank(); } }
        internal static Bitmap boldhs { get { return Blank(); } }
        internal static Bitmap cross { get { return Blank(); } }
        internal static Bitmap ellipse { get { return Blank(); } }
        internal static Bitmap openHS { get { return Blank(); } }
        internal static Bitmap rectangle { get { return Blank(); } }
        internal static Bitmap round_rect1 { get { return Blank(); } }
        internal static Bitmap saveHS1 { get { return Blank(); } }
        internal static Bitmap underline { get { return Blank(); } }
    }
}
