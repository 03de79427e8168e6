// Stand-in for Infragistics.Win.Misc (label, button, group boxes, panel, desktop alert): each derives from the
// nearest Windows Forms control and shows its Appearance's colours, font and image.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
    public enum GroupBoxBorderStyle { Default, None, Etched, HeaderLine, RectangularSolid, RoundedSoftened, Rounded1 }
    public enum GroupBoxCaptionAlignment { Default, Near, Center, Far, Left, Justified }
    public enum GroupBoxExpansionIndicator { Default, None, Near, Far, Top }
    public enum GroupBoxViewStyle { Default, Office2007, VisualStudio2005 }
    public enum GroupBoxHeaderPosition { Default }

    public class UltraLabel : Label
    {
        private Appearance appearance = new Appearance();
        public Appearance Appearance { get { return appearance; } set { appearance = value ?? new Appearance(); Show(); } }
        public UIElementBorderStyle BorderStyleOuter { get; set; }
        public UIElementBorderStyle BorderStyleInner { get; set; }
        public bool WrapText { get; set; } = true;
        public bool UseAppStyling { get; set; }
        public TextRenderingMode TextRenderingMode { get; set; }
        public Size ImageSize { get; set; }
        public Color BackColorInternal { get { return BackColor; } set { BackColor = value; } }
        public DefaultableBoolean UseOsThemes { get; set; }
        public DefaultableBoolean UseFlatMode { get; set; }
        /// <summary>The colour of the label's image that is drawn transparent.</summary>
        public Color ImageTransparentColor { get; set; }
        protected override void OnCreateControl() { base.OnCreateControl(); Show(); }
        private new void Show()
        {
            appearance.ApplyTo(this);
            if (appearance.TextHAlign != HAlign.Default || appearance.TextVAlign != VAlign.Default) TextAlign = appearance.Align;
            var img = appearance.GetImage(ImageList);
            if (img != null && !ImageTransparentColor.IsEmpty) { var copy = new Bitmap(img); copy.MakeTransparent(ImageTransparentColor); img = copy; }
            if (img != null) { Image = img; ImageAlign = ContentAlignment.MiddleLeft; }
        }
    }

    public enum UltraButtonStyle { Default }
    public class UltraButton : Button
    {
        private Appearance appearance = new Appearance();
        public Appearance Appearance { get { return appearance; } set { appearance = value ?? new Appearance(); Apply(); } }
        public UIElementButtonStyle ButtonStyle { get; set; }
        public bool ShowFocusRect { get; set; } = true;
        public bool ShowOutline { get; set; } = true;
        public bool UseAppStyling { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }
        public DefaultableBoolean UseFlatMode { get; set; }
        public DefaultableBoolean UseHotTracking { get; set; }
        public Size ImageSize { get; set; }
        public Color ImageTransparentColor { get; set; }
        public bool WrapText { get; set; }
        public Color BackColorInternal { get { return BackColor; } set { BackColor = value; } }
        private void Apply()
        {
            appearance.ApplyTo(this);
            var img = appearance.GetImage(ImageList);
            if (img != null) { Image = img; TextImageRelation = TextImageRelation.ImageBeforeText; }
        }
        protected override void OnCreateControl() { base.OnCreateControl(); Apply(); }
    }

    public class UltraGroupBox : GroupBox, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        private Appearance appearance = new Appearance();
        public Appearance Appearance { get { return appearance; } set { appearance = value ?? new Appearance(); appearance.ApplyTo(this); } }
        public Appearance HeaderAppearance { get; set; }
        public Appearance ContentAreaAppearance { get; set; }
        public GroupBoxBorderStyle BorderStyle { get; set; }
        public GroupBoxCaptionAlignment CaptionAlignment { get; set; }
        public GroupBoxViewStyle ViewStyle { get; set; }
        public bool UseAppStyling { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }
        public DefaultableBoolean UseFlatMode { get; set; }
        public Color BackColorInternal { get { return BackColor; } set { BackColor = value; } }
        public ContentPadding ContentPadding { get { return new ContentPadding(this); } }
        protected override void OnCreateControl() { base.OnCreateControl(); appearance.ApplyTo(this); }
    }

    // The space between a box's border and its controls: the control's Padding, side by side.
    public class ContentPadding
    {
        private readonly Control c;
        public ContentPadding(Control control) { c = control; }
        public int Left { get { return c.Padding.Left; } set { var p = c.Padding; p.Left = value; c.Padding = p; } }
        public int Top { get { return c.Padding.Top; } set { var p = c.Padding; p.Top = value; c.Padding = p; } }
        public int Right { get { return c.Padding.Right; } set { var p = c.Padding; p.Right = value; c.Padding = p; } }
        public int Bottom { get { return c.Padding.Bottom; } set { var p = c.Padding; p.Bottom = value; c.Padding = p; } }
    }

    // The area below an expandable group box's header; it holds the box's controls.
    public class UltraExpandableGroupBoxPanel : Panel { }

    // A group box whose header folds the box to its header height and opens it again.
    public class UltraExpandableGroupBox : UltraGroupBox
    {
        private bool expanded = true; private Size expandedSize;
        public bool Expanded
        {
            get { return expanded; }
            set
            {
                if (expanded == value) return;
                expanded = value;
                if (!value) { expandedSize = Size; Height = Font.Height + 8; } else if (!expandedSize.IsEmpty) Size = expandedSize;
                foreach (Control c in Controls) c.Visible = value;
            }
        }
        public Size ExpandedSize { get { return expanded ? Size : expandedSize; } set { expandedSize = value; if (expanded) Size = value; } }
        public GroupBoxExpansionIndicator ExpansionIndicator { get; set; }
        public UltraExpandableGroupBoxPanel Panel { get { foreach (Control c in Controls) if (c is UltraExpandableGroupBoxPanel p) return p; return null; } }
        protected override void OnClick(EventArgs e) { base.OnClick(e); if (PointToClient(Cursor.Position).Y < Font.Height + 4) Expanded = !Expanded; }
    }

    // A panel whose children go into ClientArea.
    public class UltraPanel : Panel
    {
        public UltraPanel() { ClientArea = new Panel { Dock = DockStyle.Fill }; Controls.Add(ClientArea); }
        public Panel ClientArea { get; }
        private Appearance appearance = new Appearance();
        public Appearance Appearance { get { return appearance; } set { appearance = value ?? new Appearance(); appearance.ApplyTo(this); } }
        public new UIElementBorderStyle BorderStyle { get; set; }
        public bool UseAppStyling { get; set; }
    }

    public delegate void DesktopAlertClosedHandler(object sender, DesktopAlertClosedEventArgs e);
    public class DesktopAlertClosedEventArgs : EventArgs { }

    // Shows a short message in a small window at the bottom right of the screen.
    public class UltraDesktopAlert : Component, ISupportInitialize
    {
        public UltraDesktopAlert() { }
        public void BeginInit() { }
        public void EndInit() { }
        public UltraDesktopAlert(IContainer container) { container?.Add(this); }
        public event DesktopAlertClosedHandler DesktopAlertClosed;
        public DefaultableBoolean AllowMove { get; set; }
        public DefaultableBoolean AutoClose { get; set; }
        public DefaultableBoolean TreatCaptionAsLink { get; set; }
        public void Show(string caption, string text)
        {
            var f = new Form { Text = caption, FormBorderStyle = FormBorderStyle.FixedToolWindow, ShowInTaskbar = false, TopMost = true, StartPosition = FormStartPosition.Manual, Size = new Size(300, 120) };
            f.Controls.Add(new Label { Text = text, Dock = DockStyle.Fill, Padding = new Padding(8) });
            var wa = Screen.PrimaryScreen.WorkingArea; f.Location = new Point(wa.Right - f.Width, wa.Bottom - f.Height);
            var t = new Timer { Interval = 5000 };
            t.Tick += (s, e) => { t.Dispose(); f.Close(); };
            f.FormClosed += (s, e) => DesktopAlertClosed?.Invoke(this, new DesktopAlertClosedEventArgs());
            f.Show(); if (AutoClose != DefaultableBoolean.False) t.Start();
        }
    }
}
