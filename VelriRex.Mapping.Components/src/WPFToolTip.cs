namespace VelriRex.Mapping.Components
{
    using System;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    ///     Tooltip programmed in WPF but supporting WindowsForms
    /// </summary>
    public class WPFToolTip
    {
        #region Constructors and Destructors

        static WPFToolTip()
        {
        }

        private WPFToolTip()
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="WPFToolTip" /> class.
        /// </summary>
        /// <param name="pHeader">
        ///     The p Header.
        /// </param>
        /// <param name="content">
        ///     The content.
        /// </param>
        /// <param name="icon">
        ///     The icon.
        /// </param>
        public WPFToolTip(string pHeader, string content, Image icon)
        {
            this._Header = pHeader;
            this._ContentText = content;
            this._Icon = icon;
            this.pnl = new StackPanel();
            Button btnClose = new Button();
            btnClose.Content = "x";
            btnClose.Width = 15;
            btnClose.Margin = new Thickness(3, 0, 0, 2);
            // Clicking x only raises ClosedTooltip. The tooltip does not hide itself, so the host
            // must subscribe and close it.
            btnClose.Click += new RoutedEventHandler(this.btnClose_Click);
            btnClose.HorizontalAlignment = HorizontalAlignment.Right;
            btnClose.VerticalAlignment = VerticalAlignment.Bottom;
            btnClose.HorizontalContentAlignment = HorizontalAlignment.Center;
            btnClose.VerticalContentAlignment = VerticalAlignment.Center;
            DockPanel dckHeader = new DockPanel();
            this.header = new TextBlock();
            this.header.FontWeight = FontWeights.Normal;
            this.header.Text = this._Header;
            this.header.Margin = new Thickness(1, 0, 2, 0);
            // DockPanel.SetDock needs a non-null element, so icon must not be null. A WPF element
            // can have only one visual parent, so an Image instance cannot be placed in two
            // tooltips.
            DockPanel.SetDock(this._Icon, Dock.Left);
            DockPanel.SetDock(btnClose, Dock.Right);
            // With LastChildFill the last child added takes the space left over. The header is
            // added after the icon and the close button, so the text fills the width between them.
            // Changing the order of the Add calls changes the layout.
            dckHeader.LastChildFill = true;
            dckHeader.Children.Add(this._Icon);
            dckHeader.Children.Add(btnClose);
            dckHeader.Children.Add(this.header);
            this.txtContent = new TextBlock();
            this.txtContent.Padding = new Thickness(8);
            // Long content wraps at word boundaries. A word too long for the width overflows
            // instead of being broken.
            this.txtContent.TextWrapping = TextWrapping.WrapWithOverflow;
            this.txtContent.Text = this._ContentText;
            this.txtContent.FontWeight = FontWeights.Normal;
            this.pnl.Children.Add(dckHeader);
            this.pnl.Children.Add(this.txtContent);
            this.pnl.Margin = new Thickness(2);
        }

        #endregion

        #region Public Events

        /// <summary>
        ///     Delegate to handle Closing of WPFTooltip with x button
        /// </summary>
        public event EventHandler ClosedTooltip;

        #endregion

        #region Public Properties

        /// <summary>
        ///     Gets or sets the Header of WPFToolTip
        /// </summary>
        public string Header
        {
            get
            {
                return this._Header;
            }

            set
            {
                this._Header = value;
                if (this.header != null)
                {
                    this.header.Text = value;
                }
            }
        }

        /// <summary>
        ///     Gets or sets the ContentText of WPFToolTip
        /// </summary>
        public string ContentText
        {
            get
            {
                return this._ContentText;
            }

            set
            {
                this._ContentText = value;
                this.txtContent.Text = value;
            }
        }

        public Image Icon
        {
            get
            {
                return this._Icon;
            }

            set
            {
                DockPanel dck = this._Icon != null ? this._Icon.Parent as DockPanel : null;
                if (dck != null && value != null && value != this._Icon)
                {
                    int index = dck.Children.IndexOf(this._Icon);
                    dck.Children.RemoveAt(index);
                    DockPanel.SetDock(value, Dock.Left);
                    dck.Children.Insert(index, value);
                }

                this._Icon = value;
            }
        }

        #endregion

        #region Fields

        private string _Header;

        private string _ContentText;

        private Image _Icon;

        private TextBlock header;

        private TextBlock txtContent;

        private StackPanel pnl;

        #endregion

        #region Public Methods and Operators

        /// <summary>
        ///     Gets the ContentPanel of WPFTooltip
        /// </summary>
        public StackPanel ContentPanel
        {
            // This returns the same panel built in the constructor each time. It is the visual a
            // host displays.
            get
            {
                return this.pnl;
            }
        }

        /// <summary>
        ///     Method helping WinForms to set the Header, Content and Icon of the WPFTooltip
        ///     Replacement for the empty Constructor
        /// </summary>
        /// <param name="pHeader">
        ///     Header of WPFTooltip
        /// </param>
        /// <param name="content">
        ///     Content of WPFTooltip
        /// </param>
        /// <param name="icon">
        ///     Icon of WPFTooltip
        /// </param>
        public void setInfo(string pHeader, string content, Image icon)
        {
            // Header, content and icon are assigned through their properties, so the displayed
            // elements are refreshed.
            this.Header = pHeader;
            this.ContentText = content;
            this.Icon = icon;
        }

        #endregion

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            // With no subscribers the click has no effect.
            if (this.ClosedTooltip != null)
            {
                this.ClosedTooltip(this, new EventArgs());
            }
        }
    }
}
