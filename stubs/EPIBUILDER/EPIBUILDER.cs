// Stand-in for the badge designer ActiveX controls (EPIBUILDER: layout designer, image control, print manager and
// their licence, database, capture and configuration objects), which no registry serves. A plain stand-in that lets
// the badging code run: the layout designer holds a list of layout objects with a selection and saves them as
// text; the image control holds an image; nothing is captured from a camera. No licence key exists here, so every
// licence stays unlicensed and printing, which needs one, is refused. Only the members the callers use.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace EPIBUILDER
{
    public interface IEPILicense
    {
        void SetLicenseFile(string fileName, string user, string key);
    }

    /// <summary>Reads a licence file; no key is known here, so the controls stay unlicensed.</summary>
    public class EPILicense : IEPILicense
    {
        public static bool Licensed { get; private set; }
        public void SetLicenseFile(string fileName, string user, string key) { Licensed = false; }
    }

    public class EPILicenseClass : EPILicense { }

    public interface IEPIDatabase
    {
        void OpenDatabase(string url, int options, string user, string password);
        void CloseDatabase();
    }

    public class EPIDatabase : IEPIDatabase
    {
        public bool ODBCPooling { get; set; }
        public string Url { get; private set; }
        public void OpenDatabase(string url, int options, string user, string password) { Url = url; }
        public void CloseDatabase() { Url = null; }
    }

    public class EPIDatabaseClass : EPIDatabase { }

    /// <summary>The settings the designer keeps between runs: a text file of section/key=value lines.</summary>
    public class EPIConfig
    {
        private string file = Path.Combine(Path.GetTempPath(), "EPIConfig.txt");
        private Dictionary<string, string> values;

        private Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                    values = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split(new[] { '=' }, 2)).Where(p => p.Length == 2).GroupBy(p => p[0]).ToDictionary(g => g.Key, g => g.Last()[1]) : new Dictionary<string, string>();
                return values;
            }
        }

        public void SetConfigFile(string fileName) { file = fileName; values = null; }
        public void SaveConfigData() { File.WriteAllLines(file, Values.Select(p => p.Key + "=" + p.Value)); }
        public string GetStringValue(string section, string key, string defaultValue) { string v; return Values.TryGetValue(section + "/" + key, out v) ? v : defaultValue; }
        public int GetIntValue(string section, string key, int defaultValue) { int v; return int.TryParse(GetStringValue(section, key, null), out v) ? v : defaultValue; }
        public void SetIntValue(string section, string key, int value) { SetStringValue(section, key, value.ToString()); }
        public void SetStringValue(string section, string key, string value) { Values[section + "/" + key] = value; }
    }

    public class EPIConfigClass : EPIConfig { }

    public interface IGAFieldDisp
    {
        string Name { get; set; }
        object Data { get; set; }
    }

    public class GAField : IGAFieldDisp
    {
        public string Name { get; set; }
        public object Data { get; set; }
    }

    /// <summary>Named values handed between the controls and their host (card fields, captured images).</summary>
    public class GAFieldSet
    {
        private readonly List<GAField> fields = new List<GAField>();
        public int Count { get { return fields.Count; } }
        public object Item(object index) { return index is string ? (object)fields.Find(f => f.Name == (string)index) : fields[Convert.ToInt32(index)]; }
        public void Add(string name, object data) { fields.Add(new GAField { Name = name, Data = data }); }
    }

    /// <summary>The camera capture: no camera is here, so a capture gives no image.</summary>
    public class EPICapture
    {
        public string SelectProfileUI(int hwnd, string title, string profile) { return profile; }
        public void SelectProfile(int hwnd, string profile) { }
        public GAFieldSet CaptureUI(int hwnd, string title, string profile) { return new GAFieldSet(); }
    }

    public interface IGAImageType
    {
        int ThumbnailSizeX { get; }
        int ThumbnailSizeY { get; }
    }

    public class GAImageType : IGAImageType
    {
        public int ThumbnailSizeX { get; set; } = 120;
        public int ThumbnailSizeY { get; set; } = 150;
    }

    public class GAImageTypeMngr
    {
        private readonly Dictionary<string, GAImageType> types = new Dictionary<string, GAImageType>();
        public void LoadFromConfig() { }
        public object get_ItemFromKey(string key) { GAImageType t; if (!types.TryGetValue(key ?? "", out t)) types[key ?? ""] = t = new GAImageType(); return t; }
    }

    // An object's Type; a drawing tool makes an object of the type with its number. Text is 5; images and bar codes
    // (3, 6, 8) can be flipped.
    public enum eObjectType { eObjectType_Line = 0, eObjectType_Rectangle = 1, eObjectType_RoundRect = 2, eObjectType_StaticImage = 3, eObjectType_Ellipse = 4, eObjectType_StaticText = 5, eObjectType_DynamicImage = 6, eObjectType_DynamicText = 7, eObjectType_BarCode = 8 }
    public enum epiLayoutObjType { epllocalimage = 3, epltext = 5, epllinkimage = 6, epluserfield = 7 }
    public enum eTool { eTool_Select = -1, eTool_Line = 0, eTool_Rectangle = 1, eTool_RoundRect = 2, eTool_StaticImage = 3, eTool_Ellipse = 4, eTool_StaticText = 5, eTool_DynamicImage = 6, eTool_DynamicText = 7, eTool_BarCode = 8 }
    public enum TextJustificationLR { kTextJustificationLeft = 0, elTextJustifyLRLeft = 0, kTextJustificationCenter = 1, elTextJustifyLRCenter = 1, kTextJustificationRight = 2, elTextJustifyLRRight = 2 }
    public enum TextJustificationTB { kTextJustificationTopLine = 0, elTextJustifyTBTop = 0, kTextJustificationCenterLine = 1, elTextJustifyTBMiddle = 1, kTextJustificationBottomLine = 2, elTextJustifyTBBottom = 2 }
    public enum ImageJustificationLR { elImageJustifyLRLeft, elImageJustifyLRCenter, elImageJustifyLRRight }
    public enum ImageJustificationTB { elImageJustifyTBTop, elImageJustifyTBMiddle, elImageJustifyTBBottom }

    /// <summary>One object on a badge layout.</summary>
    public interface IEPILayoutObject
    {
        int Type { get; }
        string Key { get; }
        string Text { get; set; }
        string FieldName { get; set; }
        int Left { get; set; }
        int Top { get; set; }
        int Width { get; set; }
        int Height { get; set; }
        TextJustificationLR TextJustificationLR { get; set; }
        TextJustificationTB TextJustificationTB { get; set; }
        ImageJustificationLR ImageJustificationLR { get; set; }
        ImageJustificationTB ImageJustificationTB { get; set; }
        int TextColor { get; set; }
        string TextFontName { get; set; }
        int BorderStyle { get; set; }
        void Rotate(int degrees);
        void FlipLR();
        void FlipTB();
        void ShowPropertyDialog(int page);
        void GetTextFont(out int height, out int width, out int escapement, out int orientation, out int weight, out short italic, out short underline,
            out short strikeOut, out short charSet, out short outPrecision, out short clipPrecision, out short quality, out short pitchAndFamily, ref string fontName);
        void SetTextFont(int height, int width, int escapement, int orientation, int weight, short italic, short underline,
            short strikeOut, short charSet, short outPrecision, short clipPrecision, short quality, short pitchAndFamily, string fontName);
        void GetFillProps(out int foreColor, out int backColor, out int fillStyle);
        void GetLineProps(out int penIndex, out int lineStyle, out int lineColor);
        void SetLineProps(int penIndex, int lineStyle, int lineColor);
        void SetFillProps(int fillStyle, int foreColor, int backColor);
    }

    public class EPILayoutObject : IEPILayoutObject
    {
        public int Type { get; set; }
        public string Key { get; set; } = Guid.NewGuid().ToString("N");
        public string Text { get; set; } = "";
        public string FieldName { get; set; } = "";
        public int Left { get; set; }
        public int Top { get; set; }
        public int Width { get; set; } = 1440;
        public int Height { get; set; } = 360;
        public TextJustificationLR TextJustificationLR { get; set; }
        public TextJustificationTB TextJustificationTB { get; set; }
        public ImageJustificationLR ImageJustificationLR { get; set; }
        public ImageJustificationTB ImageJustificationTB { get; set; }
        public int TextColor { get; set; }
        public string TextFontName { get; set; } = "Arial";
        public int BorderStyle { get; set; }
        public int Rotation { get; private set; }
        public int FontHeight = -240, FontWeight = 400, PenIndex, LineStyle, LineColor, FillStyle, FillFore, FillBack;
        public bool Italic, Underline, StrikeOut, FlippedLR, FlippedTB;
        public void Rotate(int degrees) { Rotation = ((Rotation + degrees) % 360 + 360) % 360; }
        public void FlipLR() { FlippedLR = !FlippedLR; }
        public void FlipTB() { FlippedTB = !FlippedTB; }
        public void ShowPropertyDialog(int page) { }
        /// <summary>The text's font, in the fields of a Windows LOGFONT.</summary>
        public void GetTextFont(out int height, out int width, out int escapement, out int orientation, out int weight, out short italic, out short underline,
            out short strikeOut, out short charSet, out short outPrecision, out short clipPrecision, out short quality, out short pitchAndFamily, ref string fontName)
        {
            height = FontHeight; width = 0; escapement = orientation = Rotation * 10; weight = FontWeight;
            italic = (short)(Italic ? 1 : 0); underline = (short)(Underline ? 1 : 0); strikeOut = (short)(StrikeOut ? 1 : 0);
            charSet = outPrecision = clipPrecision = quality = pitchAndFamily = 0; fontName = TextFontName;
        }
        public void SetTextFont(int height, int width, int escapement, int orientation, int weight, short italic, short underline,
            short strikeOut, short charSet, short outPrecision, short clipPrecision, short quality, short pitchAndFamily, string fontName)
        {
            FontHeight = height; FontWeight = weight; Italic = italic != 0; Underline = underline != 0; StrikeOut = strikeOut != 0;
            if (!string.IsNullOrEmpty(fontName)) TextFontName = fontName;
        }
        public void GetFillProps(out int foreColor, out int backColor, out int fillStyle) { foreColor = FillFore; backColor = FillBack; fillStyle = FillStyle; }
        public void GetLineProps(out int penIndex, out int lineStyle, out int lineColor) { penIndex = PenIndex; lineStyle = LineStyle; lineColor = LineColor; }
        public void SetLineProps(int penIndex, int lineStyle, int lineColor) { PenIndex = penIndex; LineStyle = lineStyle; LineColor = lineColor; }
        public void SetFillProps(int fillStyle, int foreColor, int backColor) { FillStyle = fillStyle; FillFore = foreColor; FillBack = backColor; }

        public override string ToString() { return string.Join("\t", Type, Key, Left, Top, Width, Height, Rotation, FieldName, Text); }
    }

    public class EPIListItem
    {
        public object Data { get; set; }
    }

    /// <summary>A list of layout objects (the layout's, or the selected ones).</summary>
    public class IEPILayoutObjectSet
    {
        internal readonly List<IEPILayoutObject> List = new List<IEPILayoutObject>();
        public int Count { get { return List.Count; } }
        [System.Runtime.CompilerServices.IndexerName("Entry")]
        public IEPILayoutObject this[int index] { get { return List[index]; } }
        public EPIListItem Item(int index) { return new EPIListItem { Data = List[index] }; }
    }
}

namespace AxEPIBUILDER
{
    using EPIBUILDER;

    public class _DEPILayoutDesignEvents_SelectObjectEvent { public object varObject; }
    public class _DEPILayoutDesignEvents_CreateObjectEvent { public object varObject; }
    public class _DEPILayoutDesignEvents_ModifyObjectEvent { public object varObject; }
    public class _DEPILayoutDesignEvents_ChangeDrawingToolEvent { public int lTool; }
    public class _DEPILayoutDesignEvents_LayoutMouseMoveEvent { public int xMouse, yMouse, xSelect, ySelect, dxSelect, dySelect; }
    public delegate void _DEPILayoutDesignEvents_SelectObjectEventHandler(object sender, _DEPILayoutDesignEvents_SelectObjectEvent e);
    public delegate void _DEPILayoutDesignEvents_CreateObjectEventHandler(object sender, _DEPILayoutDesignEvents_CreateObjectEvent e);
    public delegate void _DEPILayoutDesignEvents_ModifyObjectEventHandler(object sender, _DEPILayoutDesignEvents_ModifyObjectEvent e);
    public delegate void _DEPILayoutDesignEvents_ChangeDrawingToolEventHandler(object sender, _DEPILayoutDesignEvents_ChangeDrawingToolEvent e);
    public delegate void _DEPILayoutDesignEvents_LayoutMouseMoveEventHandler(object sender, _DEPILayoutDesignEvents_LayoutMouseMoveEvent e);

    public class _DEPIPrintManagerEvents_GetCardImageData2Event { public object Item; public object pImageData; }
    public class _DEPIPrintManagerEvents_GetCardTextData2Event { public object Item; public object pTextData; }
    public class _DEPIPrintManagerEvents_GetLayoutFileNameEvent { public object Item; public string pbstrLayoutFileName; }
    public delegate void _DEPIPrintManagerEvents_GetCardImageData2EventHandler(object sender, _DEPIPrintManagerEvents_GetCardImageData2Event e);
    public delegate void _DEPIPrintManagerEvents_GetCardTextData2EventHandler(object sender, _DEPIPrintManagerEvents_GetCardTextData2Event e);
    public delegate void _DEPIPrintManagerEvents_GetLayoutFileNameEventHandler(object sender, _DEPIPrintManagerEvents_GetLayoutFileNameEvent e);

    /// <summary>The base of the hosted controls: the designer code's OcxState and BeginInit/EndInit.</summary>
    public class EPIControl : Control, System.ComponentModel.ISupportInitialize
    {
        public AxHost.State OcxState { get; set; }
        public void BeginInit() { }
        public void EndInit() { }

        protected static void Refuse()
        {
            if (!EPILicense.Licensed) throw new COMException("EPIBUILDER: no valid licence; printing is not available.");
        }
    }

    /// <summary>Holds one badge image (photo or signature) and writes it to a file.</summary>
    public class AxEPIImageCtrl : EPIControl
    {
        private Image image;
        public string ImageType { get; set; } = "0";
        public bool ImageModified { get; set; }
        public bool ImageValid { get { return image != null; } }
        public int ImageBitDepth { get { return 24; } }
        public int ImageWidth { get { return image == null ? 0 : image.Width; } }
        public int ImageHeight { get { return image == null ? 0 : image.Height; } }
        public event EventHandler DblClick;
        protected override void OnDoubleClick(EventArgs e) { base.OnDoubleClick(e); DblClick?.Invoke(this, e); }

        public void SetDBSource(object database) { }
        public void LoadFromFile(string fileName) { using (var source = Image.FromFile(fileName)) image = new Bitmap(source); ImageModified = true; Invalidate(); }
        public void WriteToFile(string fileName, int format, int bitsPerPixel) { if (image != null) image.Save(fileName, System.Drawing.Imaging.ImageFormat.Jpeg); }
        public object GetImage(bool asBytes) { if (image == null) return null; using (var m = new MemoryStream()) { image.Save(m, System.Drawing.Imaging.ImageFormat.Jpeg); return m.ToArray(); } }
        public void Clear() { image = null; ImageModified = true; Invalidate(); }
        public void RemoveTempFiles() { }
        // Capturing and editing need the camera and the image editor, which are not here: they leave the image as it is.
        public bool CaptureUI() { return false; }
        public bool SelectCaptureProfileUI() { return false; }
        public void CropUI() { }
        public void RedEyeRemovalUI() { }
        public void FindFaceCropUI() { }
        public void FindFaceSettingsUI() { }
        public void AdjustByExampleUI() { }
        public void EffectsByExampleUI() { }
        public void VignetteUI() { }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (image != null) e.Graphics.DrawImage(image, ClientRectangle);
        }
    }

    /// <summary>Prints a badge: asks its host for the layout file and the card's texts and images, then prints (licensed only).</summary>
    public class AxEPIPrintManager : EPIControl
    {
        public string PrinterName { get; set; }
        public event _DEPIPrintManagerEvents_GetLayoutFileNameEventHandler GetLayoutFileName;
        public event _DEPIPrintManagerEvents_GetCardTextData2EventHandler GetCardTextData2;
        public event _DEPIPrintManagerEvents_GetCardImageData2EventHandler GetCardImageData2;

        private void Gather(GAFieldSet card)
        {
            GetLayoutFileName?.Invoke(this, new _DEPIPrintManagerEvents_GetLayoutFileNameEvent { Item = card });
            GetCardTextData2?.Invoke(this, new _DEPIPrintManagerEvents_GetCardTextData2Event { Item = card, pTextData = new GAFieldSet() });
            GetCardImageData2?.Invoke(this, new _DEPIPrintManagerEvents_GetCardImageData2Event { Item = card, pImageData = new GAFieldSet() });
        }

        public void PreviewCard(GAFieldSet card, bool showDialog) { Refuse(); Gather(card); }
        public void PrintCard(GAFieldSet card, bool showDialog) { Refuse(); Gather(card); }
    }

    /// <summary>
    /// The badge layout designer: its objects, the selection, undo of whole layouts, and the layout saved as text
    /// lines (one object a line). A click with a drawing tool places a new object of its kind.
    /// </summary>
    public class AxEPILayoutDesign : EPIControl
    {
        // Each side of the card (front, back, header, footer: LayoutDisplay) holds objects of its own.
        private readonly Dictionary<int, IEPILayoutObjectSet> sides = new Dictionary<int, IEPILayoutObjectSet>();
        private IEPILayoutObjectSet objects { get { IEPILayoutObjectSet set; if (!sides.TryGetValue(LayoutDisplay, out set)) sides[LayoutDisplay] = set = new IEPILayoutObjectSet(); return set; } }
        private readonly IEPILayoutObjectSet selected = new IEPILayoutObjectSet();
        private readonly Stack<string> undo = new Stack<string>(), redo = new Stack<string>();
        private List<IEPILayoutObject> clipboard = new List<IEPILayoutObject>();

        public IEPILayoutObjectSet Objects { get { return objects; } }
        public IEPILayoutObjectSet SelectedObjects { get { return selected; } }
        public int DrawingTool { get; private set; } = (int)eTool.eTool_Select;
        public bool ShowRulers { get; set; }
        public bool ShowGrid { get; set; }
        public bool ShowScrollbars { get; set; }
        public int RulerMeasurement { get; set; }
        public int Zoom { get; set; } = 100;
        public int LayoutDisplay { get { return display; } set { display = value; selected.List.Clear(); Invalidate(); } }
        private int display;
        public bool UseBitmapResolution { get; set; }
        public bool OutlineAllObjects { get; set; }
        public bool CursorCrosshair { get; set; }
        public bool CompressBackground { get; set; }
        public bool SnapToGrid { get; set; }
        public int GridXSpacing { get; set; }
        public int GridYSpacing { get; set; }
        public int MaxUndo { get; set; } = 20;
        public short BorderStyle { get; set; }
        public Color BorderColor { get; set; }
        public bool CanPaste { get { return clipboard.Count > 0; } }
        // The menu texts of the control: "&Undo <what>\tCtrl+Z", or "Can't &Undo" / "Can't Redo" when there is none.
        public string UndoText { get { return undo.Count > 0 ? "&Undo " + undo.Peek().Split('\n')[0] + "\tCtrl+Z" : "Can't &Undo"; } }
        public string RedoText { get { return redo.Count > 0 ? "&Redo " + redo.Peek().Split('\n')[0] + "\tCtrl+Y" : "Can't Redo"; } }

        public event _DEPILayoutDesignEvents_SelectObjectEventHandler SelectObjectEvent;
        public event EventHandler ClearSelectionEvent;
        public event _DEPILayoutDesignEvents_ChangeDrawingToolEventHandler ChangeDrawingTool;
        public event _DEPILayoutDesignEvents_CreateObjectEventHandler CreateObject;
        public event _DEPILayoutDesignEvents_LayoutMouseMoveEventHandler LayoutMouseMove;
        public event _DEPILayoutDesignEvents_ModifyObjectEventHandler ModifyObject;
        public event EventHandler ChangeOptions;

        // One line an object; an object of another side than the front names its side after its fields.
        private string Layout() { return string.Join("\r\n", sides.SelectMany(side => side.Value.List.Select(o => o + (side.Key == 0 ? "" : "\t" + side.Key)))); }

        private void Restore(string layout)
        {
            sides.Clear();
            selected.List.Clear();
            foreach (var line in layout.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                var p = line.Split('\t');
                if (p.Length < 9) continue;
                var o = new EPILayoutObject { Type = int.Parse(p[0]), Key = p[1], Left = int.Parse(p[2]), Top = int.Parse(p[3]), Width = int.Parse(p[4]), Height = int.Parse(p[5]), FieldName = p[7], Text = p[8] };
                o.Rotate(int.Parse(p[6]));
                int side = p.Length > 9 ? int.Parse(p[9]) : 0;
                IEPILayoutObjectSet set;
                if (!sides.TryGetValue(side, out set)) sides[side] = set = new IEPILayoutObjectSet();
                set.List.Add(o);
            }
            Invalidate();
        }

        public void SetDrawingTool(int tool) { DrawingTool = tool; ChangeDrawingTool?.Invoke(this, new _DEPILayoutDesignEvents_ChangeDrawingToolEvent { lTool = tool }); }

        public void SelectObject(IEPILayoutObject o, bool add)
        {
            if (!add) selected.List.Clear();
            if (o != null && !selected.List.Contains(o)) selected.List.Add(o);
            Invalidate();
        }

        public void ClearSelection() { selected.List.Clear(); ClearSelectionEvent?.Invoke(this, EventArgs.Empty); Invalidate(); }

        public void SaveUndoInfoForObjects(int what, string text) { undo.Push(text + "\n" + Layout()); redo.Clear(); }
        public void Undo() { if (undo.Count == 0) return; var u = undo.Pop(); redo.Push(u.Split('\n')[0] + "\n" + Layout()); Restore(u.Substring(u.IndexOf('\n') + 1)); }
        public void Redo() { if (redo.Count == 0) return; var r = redo.Pop(); undo.Push(r.Split('\n')[0] + "\n" + Layout()); Restore(r.Substring(r.IndexOf('\n') + 1)); }

        public void CopyObjects() { clipboard = selected.List.ToList(); }
        public void PasteObjects()
        {
            foreach (EPILayoutObject o in clipboard.OfType<EPILayoutObject>())
                objects.List.Add(new EPILayoutObject { Type = o.Type, Text = o.Text, FieldName = o.FieldName, Left = o.Left + 144, Top = o.Top + 144, Width = o.Width, Height = o.Height });
            Invalidate();
        }
        public void DeleteObjects() { foreach (var o in selected.List) objects.List.Remove(o); selected.List.Clear(); Invalidate(); }
        public void ClearLayout() { sides.Clear(); selected.List.Clear(); undo.Clear(); redo.Clear(); Invalidate(); }

        public void ChangeOrderOfObjects(int order)
        {
            foreach (var o in selected.List) { objects.List.Remove(o); if (order % 2 == 0) objects.List.Add(o); else objects.List.Insert(0, o); }
            Invalidate();
        }

        public void AlignObjectsHorizontal(int align) { if (selected.Count > 1) foreach (var o in selected.List) o.Left = selected.List[0].Left; Invalidate(); }
        public void AlignObjectsVertical(int align) { if (selected.Count > 1) foreach (var o in selected.List) o.Top = selected.List[0].Top; Invalidate(); }
        public void DistributeObjects(int how)
        {
            var list = selected.List.OrderBy(o => o.Top).ToList();
            for (int i = 1; i < list.Count - 1; i++) list[i].Top = list[0].Top + (list[list.Count - 1].Top - list[0].Top) * i / (list.Count - 1);
            Invalidate();
        }

        /// <summary>Same size as the tallest (-2), shortest (2), widest (-3) or narrowest (3) of the selection.</summary>
        public void MakeObjectsSameSize(int how)
        {
            if (selected.Count < 2) return;
            var l = selected.List;
            switch (how)
            {
                case -2: var h = l.Max(o => o.Height); l.ForEach(o => o.Height = h); break;
                case 2: var s = l.Min(o => o.Height); l.ForEach(o => o.Height = s); break;
                case -3: var w = l.Max(o => o.Width); l.ForEach(o => o.Width = w); break;
                default: var n = l.Min(o => o.Width); l.ForEach(o => o.Width = n); break;
            }
            Invalidate();
        }

        public void LoadFromFile(string fileName) { Restore(File.ReadAllText(fileName)); }

        /// <summary>Writes the layout to a new temporary file and gives its name.</summary>
        public string WriteToTempFile()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, Layout());
            return file;
        }

        public void RemoveTempFiles() { }
        public void SetDefaultAttributes() { }
        public void ShowOptionsDialog() { ChangeOptions?.Invoke(this, EventArgs.Empty); }
        public void ShowPageSetupDialog() { }
        public void ShowLayoutPropertyDialog() { }
        public void ShowDefineExpressionDialog() { }
        public void PrintLayout(bool showDialog) { Refuse(); }
        public void PrintPreview(bool showDialog) { Refuse(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            float scale = Zoom / 100f / 15f;
            foreach (var o in objects.List)
            {
                var r = new Rectangle((int)(o.Left * scale), (int)(o.Top * scale), (int)(o.Width * scale), (int)(o.Height * scale));
                e.Graphics.DrawRectangle(selected.List.Contains(o) ? Pens.Blue : Pens.Gray, r);
                e.Graphics.DrawString(string.IsNullOrEmpty(o.FieldName) ? o.Text : "[" + o.FieldName + "]", Font, Brushes.Black, r.Location);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            LayoutMouseMove?.Invoke(this, new _DEPILayoutDesignEvents_LayoutMouseMoveEvent { xMouse = (int)(e.X * 1500f / Zoom), yMouse = (int)(e.Y * 1500f / Zoom) });
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            float scale = Zoom / 100f / 15f;
            if (DrawingTool != (int)eTool.eTool_Select)
            {
                // A click with a drawing tool places a new object of that kind there.
                var o = new EPILayoutObject { Type = DrawingTool, Left = (int)(e.X / scale), Top = (int)(e.Y / scale) };
                objects.List.Add(o);
                SelectObject(o, false);
                CreateObject?.Invoke(this, new _DEPILayoutDesignEvents_CreateObjectEvent { varObject = o });
                SetDrawingTool((int)eTool.eTool_Select);
                return;
            }
            var hit = objects.List.LastOrDefault(o => new Rectangle((int)(o.Left * scale), (int)(o.Top * scale), (int)(o.Width * scale), (int)(o.Height * scale)).Contains(e.Location));
            if (hit == null) { ClearSelection(); return; }
            SelectObject(hit, (ModifierKeys & Keys.Shift) != 0);
            SelectObjectEvent?.Invoke(this, new _DEPILayoutDesignEvents_SelectObjectEvent { varObject = hit });
        }
    }
}
