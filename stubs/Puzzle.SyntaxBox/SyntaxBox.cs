// Stand-in for the Puzzle SyntaxBox code editor (Puzzle.SourceCode.SyntaxDocument and
// Puzzle.Windows.Forms.SyntaxBoxControl), which no registry serves. The editor is a plain
// monospace text box: it edits, selects, moves the caret and shows the completion list and the
// info tip its callers fill, but reads no syntax file and colours nothing.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Puzzle.SourceCode
{
    public class TextPoint
    {
        public TextPoint(int x, int y)
        {
            X = x;
            Y = y;
        }

        public int X { get; set; }
        public int Y { get; set; }
    }

    public class Word
    {
        public int Column { get; set; }
        public string Text { get; set; }
    }

    /// <summary>
    /// The text an editor shows; Change tells the editor that Text was set from outside.
    /// </summary>
    public class SyntaxDocument : Component
    {
        private string _text = string.Empty;

        public SyntaxDocument()
        {
        }

        public SyntaxDocument(IContainer container)
        {
            container.Add(this);
        }

        public event EventHandler Change;

        public string SyntaxFile { get; set; }
        public int MaxUndoBufferSize { get; set; }
        public bool Modified { get; set; }
        public int UndoStep { get; set; }

        public string Text
        {
            get { return _text; }
            set
            {
                _text = value ?? string.Empty;
                Change?.Invoke(this, EventArgs.Empty);
            }
        }

        public string[] Lines
        {
            get { return _text.Split('\n'); }
            set { Text = string.Join("\n", value); }
        }

        public void clear()
        {
            Text = string.Empty;
        }

        internal void SetFromEditor(string text)
        {
            _text = text;
            Modified = true;
        }
    }
}

namespace Puzzle.Windows.Forms
{
    using Puzzle.SourceCode;

    public enum ActiveView
    {
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    }

    public enum BorderStyle
    {
        None,
        FixedSingle
    }

    public class Selection
    {
        private readonly TextBox _box;

        internal Selection(TextBox box)
        {
            _box = box;
        }

        public int SelStart
        {
            get { return _box.SelectionStart; }
            set { _box.SelectionStart = value; }
        }

        public int SelLength
        {
            get { return _box.SelectionLength; }
            set { _box.SelectionLength = Math.Min(value, _box.TextLength - _box.SelectionStart); }
        }
    }

    /// <summary>
    /// Position is the caret's column (X) and line (Y); CurrentWord the word it stands in or after.
    /// </summary>
    public class Caret
    {
        private readonly TextBox _box;

        internal Caret(TextBox box)
        {
            _box = box;
        }

        public TextPoint Position
        {
            get
            {
                int line = _box.GetLineFromCharIndex(_box.SelectionStart);
                return new TextPoint(_box.SelectionStart - _box.GetFirstCharIndexFromLine(line), line);
            }
        }

        public Word CurrentWord
        {
            get
            {
                string text = _box.Text;
                int start = _box.SelectionStart, end = start;
                while (start > 0 && (char.IsLetterOrDigit(text[start - 1]) || text[start - 1] == '_'))
                    start--;
                while (end < text.Length && (char.IsLetterOrDigit(text[end]) || text[end] == '_'))
                    end++;
                if (start == end)
                    return null;
                int lineStart = _box.GetFirstCharIndexFromLine(_box.GetLineFromCharIndex(start));
                return new Word { Column = start - lineStart, Text = text.Substring(start, end - start) };
            }
        }
    }

    public class SyntaxBoxControl : UserControl
    {
        private readonly TextBox _box = new TextBox { Multiline = true, AcceptsTab = true, AcceptsReturn = true, WordWrap = false, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, BorderStyle = System.Windows.Forms.BorderStyle.None };
        private readonly ListBox _autoList = new ListBox { Visible = false, Width = 200, Height = 120 };
        private readonly Label _infoTip = new Label { Visible = false, AutoSize = true, BackColor = SystemColors.Info, BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle };
        private SyntaxDocument _document;

        public SyntaxBoxControl()
        {
            Controls.Add(_autoList);
            Controls.Add(_infoTip);
            Controls.Add(_box);
            Selection = new Selection(_box);
            Caret = new Caret(_box);
            Document = new SyntaxDocument();
            _box.TextChanged += (s, e) => _document.SetFromEditor(_box.Text);
            _box.KeyDown += (s, e) => OnKeyDown(e);
            _box.KeyUp += (s, e) => OnKeyUp(e);
            _autoList.DoubleClick += (s, e) => { AutoListInsertSelectedText(); AutoListVisible = false; };
        }

        public Selection Selection { get; private set; }
        public Caret Caret { get; private set; }

        public SyntaxDocument Document
        {
            get { return _document; }
            set
            {
                if (_document != null)
                    _document.Change -= Document_Change;
                _document = value;
                _document.Change += Document_Change;
                Document_Change(this, EventArgs.Empty);
            }
        }

        private void Document_Change(object sender, EventArgs e)
        {
            if (_box.Text != _document.Text)
                _box.Text = _document.Text;
        }

        public bool ReadOnly
        {
            get { return _box.ReadOnly; }
            set { _box.ReadOnly = value; }
        }

        public string FontName
        {
            get { return _box.Font.Name; }
            set { _box.Font = new Font(value, 10F); }
        }

        public new BorderStyle BorderStyle { get; set; }
        public ActiveView ActiveView { get; set; }
        public bool CopyAsRTF { get; set; }
        public bool LockCursorUpdate { get; set; }
        public bool ShowScopeIndicator { get; set; }
        public bool SmoothScroll { get; set; }
        public int SplitviewH { get; set; }
        public int SplitviewV { get; set; }
        public Color TabGuideColor { get; set; }
        public Color WhitespaceColor { get; set; }

        public void GotoLine(int line)
        {
            int index = _box.GetFirstCharIndexFromLine(Math.Max(0, line));
            _box.SelectionStart = index < 0 ? _box.TextLength : index;
            _box.SelectionLength = 0;
            _box.ScrollToCaret();
            _box.Focus();
        }

        private Point PixelOf(TextPoint point)
        {
            int index = _box.GetFirstCharIndexFromLine(point.Y);
            Point p = _box.GetPositionFromCharIndex(Math.Max(0, Math.Min(_box.TextLength - 1, index + point.X)));
            return new Point(p.X, p.Y + _box.Font.Height);
        }

        #region Completion list

        public ImageList AutoListIcons { get; set; }
        public bool AutoListAutoSelect { get; set; }
        public TextPoint AutoListPosition { get; set; }

        public bool AutoListVisible
        {
            get { return _autoList.Visible; }
            set
            {
                if (value && AutoListPosition != null)
                    _autoList.Location = PixelOf(AutoListPosition);
                if (value && AutoListAutoSelect && _autoList.SelectedIndex < 0 && _autoList.Items.Count > 0)
                    _autoList.SelectedIndex = 0;
                _autoList.Visible = value;
                if (value)
                    _autoList.BringToFront();
            }
        }

        public string AutoListSelectedText
        {
            get { return _autoList.SelectedItem == null ? string.Empty : _autoList.SelectedItem.ToString(); }
            set { _autoList.SelectedIndex = _autoList.FindStringExact(value); }
        }

        public void AutoListBeginLoad()
        {
            _autoList.BeginUpdate();
        }

        public void AutoListEndLoad()
        {
            _autoList.EndUpdate();
        }

        public void AutoListClear()
        {
            _autoList.Items.Clear();
        }

        public void AutoListAdd(string text, int imageIndex)
        {
            _autoList.Items.Add(text);
        }

        public void AutoListAdd(string text, string insertText, string toolTip, int imageIndex)
        {
            _autoList.Items.Add(insertText);
        }

        /// <summary>
        /// Puts the selected entry in place of the word at the caret.
        /// </summary>
        public void AutoListInsertSelectedText()
        {
            string insert = AutoListSelectedText;
            if (insert.Length == 0)
                return;
            Word word = Caret.CurrentWord;
            if (word != null)
            {
                _box.SelectionStart = _box.GetFirstCharIndexFromLine(Caret.Position.Y) + word.Column;
                _box.SelectionLength = word.Text.Length;
            }
            _box.SelectedText = insert;
        }

        #endregion

        #region Info tip

        public int InfoTipCount { get; set; }
        public int InfoTipSelectedIndex { get; set; }
        public TextPoint InfoTipPosition { get; set; }

        public string InfoTipText
        {
            get { return _infoTip.Text; }
            set { _infoTip.Text = value; }
        }

        public bool InfoTipVisible
        {
            get { return _infoTip.Visible; }
            set
            {
                if (value && InfoTipPosition != null)
                    _infoTip.Location = PixelOf(InfoTipPosition);
                _infoTip.Visible = value;
                if (value)
                    _infoTip.BringToFront();
            }
        }

        #endregion
    }
}
