using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VelriRex.WizardControl
{
    public delegate void PageEventHandler(object sender, PageEventArgs e);

    /// <summary>
    /// Page is where the wizard goes next; a handler may point it at another page.
    /// </summary>
    public class PageEventArgs : EventArgs
    {
        public PageEventArgs(WizardPage page)
        {
            Page = page;
        }

        public WizardPage Page { get; set; }
    }

    /// <summary>
    /// One step of a Wizard. Leaving it forward raises ClosingFormNext (which may cancel the move)
    /// and then CloseFromNext; leaving it back raises CloseFromBack; showing it forward raises
    /// ShowFromNext.
    /// </summary>
    public class WizardPage : Panel
    {
        public event EventHandler ShowFromNext;
        public event CancelEventHandler ClosingFormNext;
        public event PageEventHandler CloseFromNext;
        public event PageEventHandler CloseFromBack;

        /// <summary>
        /// Next on this page finishes the wizard, as it does on the last page.
        /// </summary>
        public bool IsFinishPage { get; set; }

        internal bool OnClosingFromNext()
        {
            CancelEventArgs e = new CancelEventArgs();
            ClosingFormNext?.Invoke(this, e);
            return !e.Cancel;
        }

        internal WizardPage OnCloseFromNext(WizardPage next)
        {
            PageEventArgs e = new PageEventArgs(next);
            CloseFromNext?.Invoke(this, e);
            return e.Page;
        }

        internal WizardPage OnCloseFromBack(WizardPage back)
        {
            PageEventArgs e = new PageEventArgs(back);
            CloseFromBack?.Invoke(this, e);
            return e.Page;
        }

        internal void OnShowFromNext()
        {
            ShowFromNext?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// The title band at the top of a page: Title in bold, Description under it, Image at the right.
    /// </summary>
    public class Header : UserControl
    {
        private readonly Label _title = new Label { Font = new Font(SystemFonts.DefaultFont, FontStyle.Bold), Location = new Point(8, 6), AutoSize = true };
        private readonly Label _description = new Label { Location = new Point(20, 26), AutoSize = true };
        private readonly PictureBox _image = new PictureBox { Dock = DockStyle.Right, Width = 56, SizeMode = PictureBoxSizeMode.CenterImage };

        public Header()
        {
            BackColor = Color.White;
            Controls.AddRange(new Control[] { _image, _title, _description });
        }

        public string Title
        {
            get { return _title.Text; }
            set { _title.Text = value; }
        }

        public string Description
        {
            get { return _description.Text; }
            set { _description.Text = value; }
        }

        public Image Image
        {
            get { return _image.Image; }
            set { _image.Image = value; }
        }
    }

    /// <summary>
    /// Shows the Pages one at a time above Back, Next and Cancel buttons. Next on the last page (or
    /// a finish page) closes the form once its ClosingFormNext lets it; Cancel raises
    /// CloseFromCancel.
    /// </summary>
    public class Wizard : UserControl
    {
        public event CancelEventHandler CloseFromCancel;

        private readonly Panel _buttons = new Panel { Dock = DockStyle.Bottom, Height = 48 };
        private readonly Button _back = new Button { Text = "< Back", Location = new Point(0, 12), Anchor = AnchorStyles.Top | AnchorStyles.Right };
        private readonly Button _next = new Button { Text = "Next >", Location = new Point(0, 12), Anchor = AnchorStyles.Top | AnchorStyles.Right };
        private readonly Button _cancel = new Button { Text = "Cancel", Location = new Point(0, 12), Anchor = AnchorStyles.Top | AnchorStyles.Right };
        private WizardPage _page;

        public Wizard()
        {
            _buttons.Controls.AddRange(new Control[] { _back, _next, _cancel });
            _buttons.Layout += (s, e) =>
            {
                _cancel.Left = _buttons.Width - _cancel.Width - 10;
                _next.Left = _cancel.Left - _next.Width - 10;
                _back.Left = _next.Left - _back.Width;
            };
            Controls.Add(_buttons);
            _back.Click += (s, e) => Back();
            _next.Click += (s, e) => Next();
            _cancel.Click += (s, e) => CloseFromCancel?.Invoke(this, new CancelEventArgs());
        }

        public List<WizardPage> Pages { get; } = new List<WizardPage>();

        public WizardPage Page
        {
            get { return _page; }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            // The button bar is docked first, so a page filling the wizard stops above it.
            _buttons.SendToBack();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (_page == null && Pages.Count > 0)
                ActivatePage(Pages[0]);
        }

        public void Next()
        {
            if (_page == null || !_page.OnClosingFromNext())
                return;
            int index = Pages.IndexOf(_page);
            if (_page.IsFinishPage || index == Pages.Count - 1)
            {
                FindForm()?.Close();
                return;
            }
            WizardPage page = _page.OnCloseFromNext(Pages[index + 1]);
            ActivatePage(page);
            page.OnShowFromNext();
        }

        public void Back()
        {
            int index = Pages.IndexOf(_page);
            if (index > 0)
                ActivatePage(_page.OnCloseFromBack(Pages[index - 1]));
        }

        private void ActivatePage(WizardPage page)
        {
            foreach (WizardPage p in Pages)
                p.Visible = p == page;
            _page = page;
            int index = Pages.IndexOf(page);
            _back.Enabled = index > 0;
            _next.Text = page.IsFinishPage || index == Pages.Count - 1 ? "Finish" : "Next >";
        }
    }
}
