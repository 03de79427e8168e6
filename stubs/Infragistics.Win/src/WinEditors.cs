// Stand-in for Infragistics.Win.UltraWinEditors (text, numeric, date, combo, check, option set, colour, picture and
// track-bar editors). Each derives from the nearest Windows Forms control and edits its Value/Text for real.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Infragistics.Win
{
    public delegate void BeforeExitEditModeEventHandler(object sender, BeforeExitEditModeEventArgs e);
    public class BeforeExitEditModeEventArgs : CancelEventArgs
    {
        public BeforeExitEditModeEventArgs(bool forceExit, bool cancellingEditOperation) { }
    }
    public class ValidateCheckStateEventArgs : CancelEventArgs
    {
        public ValidateCheckStateEventArgs(CheckState newState) { NewCheckState = newState; }
        public CheckState NewCheckState { get; set; }
    }
    public delegate void PropertyChangedEventHandler(object sender, PropertyChangedEventArgs e);
    public class PropertyChangedEventArgs : EventArgs
    {
        public PropertyChangedEventArgs(Infragistics.Shared.PropChangeInfo info) { ChangeInfo = info; }
        public Infragistics.Shared.PropChangeInfo ChangeInfo { get; }
    }
    public class CheckedListSettings
    {
        public CheckStyle CheckBoxStyle { get; set; }
        public EditorWithComboValueSource EditorValueSource { get; set; }
        public string ListSeparator { get; set; } = ", ";
        public string CheckStateMember { get; set; }
    }
}

namespace Infragistics.Win.CheckEditor
{
    public delegate void AfterCheckStateChangedHandler(object sender, EventArgs e);
    public delegate void ValidateCheckStateHandler(object sender, ValidateCheckStateEventArgs e);
}

namespace Infragistics.Win.UltraWinEditors
{
    public enum NumericType { Integer, Double, Decimal }
    public enum UltraComboStyle { Default }

    // Windows moves the focus on from a focused control that is disabled; Mono leaves it there, and the next focus move
    // (a new record's first box) validates the disabled editor.
    internal static class DisabledFocus
    {
        internal static void MoveOn(Control c)
        {
            if (!c.Enabled && c.ContainsFocus) (c.Parent?.GetContainerControl() as Control)?.SelectNextControl(c, true, true, true, true);
        }
    }

    // Text typed into a combo's box that is an item's text chooses that item when the combo is validated (left, or saved while
    // it keeps the focus), so that its bound value is the item's.
    internal static class TypedItem
    {
        internal static void Choose(ComboBox c)
        {
            if (c.DropDownStyle == ComboBoxStyle.DropDown && c.SelectedIndex < 0 && c.Text.Length > 0) { int i = c.FindStringExact(c.Text); if (i >= 0) c.SelectedIndex = i; }
        }
    }

    // The editors' shared text box behaviour: Value is the text, NullText shows while it is empty.
    public class TextEditorControlBase : TextBox, ISupportInitialize
    {
        private Appearance appearance = new Appearance();
        public Appearance Appearance { get { return appearance; } set { appearance = value ?? new Appearance(); appearance.ApplyTo(this); } }
        // The text box underneath cannot show a see-through background: it keeps its own.
        public override System.Drawing.Color BackColor { get { return base.BackColor; } set { if (value.A == 255 || value.IsEmpty) base.BackColor = value; } }
        public object Value { get { return Text; } set { Text = value == null || value == DBNull.Value ? "" : value.ToString(); } }
        public event EventHandler ValueChanged;
        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); ValueChanged?.Invoke(this, EventArgs.Empty); }
        // Windows validates an editor when the focus leaves it (on closing, the focused one only); Mono's Form validates every
        // child on closing: an editor neither holding the focus nor entered since it was last validated raises no Validating.
        // One that keeps the focus (a toolbar's Save takes none) is validated again at each Save.
        private bool entered, inside;
        protected override void OnEnter(EventArgs e) { entered = inside = true; base.OnEnter(e); }
        protected override void OnLeave(EventArgs e) { inside = false; base.OnLeave(e); }
        protected override void OnValidating(CancelEventArgs e) { if (!entered) return; base.OnValidating(e); entered = e.Cancel || inside; }
        protected override void OnEnabledChanged(EventArgs e) { base.OnEnabledChanged(e); DisabledFocus.MoveOn(this); }
        public string NullText { get; set; }
        public bool AlwaysInEditMode { get; set; }
        public bool UseAppStyling { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }
        public DefaultableBoolean UseFlatMode { get; set; }
        public Color BackColorInternal { get { return BackColor; } set { BackColor = value; } }
        public new UIElementBorderStyle BorderStyle { get; set; }
        public void ResetPasswordChar() { PasswordChar = '\0'; }
        public EmbeddableEditorBase Editor { get { return editor ?? (editor = new EmbeddableEditorBase(this)); } }
        private EmbeddableEditorBase editor;
        public ScrollBars Scrollbars { get { return ScrollBars; } set { ScrollBars = value; } }
        public void BeginInit() { }
        public void EndInit() { appearance.ApplyTo(this); }
    }

    public class UltraTextEditor : TextEditorControlBase { }

    // A combo of ValueListItems: filled by Items or from DataSource through DisplayMember/ValueMember; Value is the
    // selected item's DataValue. With CheckedListSettings.CheckBoxStyle CheckBox, choosing an item checks or unchecks it.
    public class UltraComboEditor : ComboBox, ISupportInitialize
    {
        protected override void OnEnabledChanged(EventArgs e) { base.OnEnabledChanged(e); DisabledFocus.MoveOn(this); }
        protected override void OnValidating(CancelEventArgs e) { TypedItem.Choose(this); base.OnValidating(e); }
        private ValueList valueList = new ValueList();
        private object dataSource; private string displayMember, valueMember, dataMember; private bool filling;
        // A value set before its item is in the list (a bound value read before the lookup is filled) is selected once the list holds it.
        private object pendingValue;
        public UltraComboEditor()
        {
            base.DropDownStyle = ComboBoxStyle.DropDown;
            valueList.ValueListItems.Changed += (s, e) => Refill();
            valueList.ItemChanged += OnItemChanged;
        }
        // An item's check state changed: PropertyChanged tells it as the item's change within the list.
        public event Infragistics.Win.PropertyChangedEventHandler PropertyChanged;
        private void OnItemChanged(ValueListItem item) { PropertyChanged?.Invoke(this, new Infragistics.Win.PropertyChangedEventArgs(new Infragistics.Shared.PropChangeInfo(this, new Infragistics.Shared.PropChangeInfo(valueList, new Infragistics.Shared.PropChangeInfo(item))))); }
        public new ValueListItemsCollection Items { get { return valueList.ValueListItems; } }
        public ValueList ValueList { get { return valueList; } set { valueList = value ?? new ValueList(); valueList.ValueListItems.Changed += (s, e) => Refill(); valueList.ItemChanged += OnItemChanged; Refill(); } }
        public List<ValueListItem> CheckedItems { get { return valueList.CheckedItems; } }
        public bool LimitToList { get; set; }
        public bool ShowOverflowIndicator { get; set; }
        public ButtonDisplayStyle DropDownButtonDisplayStyle { get; set; }
        public event EventHandler AfterCloseUp, AfterDropDown;
        public event CancelEventHandler BeforeEnterEditMode, BeforeDropDown;
        private bool reopening;
        // BeforeDropDown may cancel the list: it is closed at once and opened again when not cancelled.
        protected override void OnDropDown(EventArgs e)
        {
            if (BeforeDropDown != null && !reopening)
            {
                DroppedDown = false;
                BeginInvoke((MethodInvoker)(() => { var a = new CancelEventArgs(); BeforeDropDown(this, a); if (!a.Cancel) { reopening = true; DroppedDown = true; reopening = false; } }));
                return;
            }
            base.OnDropDown(e);
            AfterDropDown?.Invoke(this, e);
        }
        protected override void OnDropDownClosed(EventArgs e) { base.OnDropDownClosed(e); AfterCloseUp?.Invoke(this, e); }
        protected override void OnEnter(EventArgs e) { BeforeEnterEditMode?.Invoke(this, new CancelEventArgs()); base.OnEnter(e); }
        public event EventHandler AfterExitEditMode;
        protected override void OnLeave(EventArgs e) { base.OnLeave(e); AfterExitEditMode?.Invoke(this, e); }
        public void Clear() { valueList.ValueListItems.Clear(); Text = ""; }
        public new void DropDown() { DroppedDown = true; }
        public void DataBind() { FillFromSource(); }
        public void RefreshList() { FillFromSource(); }
        public void ResetNullText() { NullText = null; }
        public CheckedListSettings CheckedListSettings { get; } = new CheckedListSettings();
        private Appearance appearance = new Appearance();
        public Appearance Appearance { get { return appearance; } set { appearance = value ?? new Appearance(); appearance.ApplyTo(this); } }
        public Appearance ItemAppearance { get; set; }
        public UIElementButtonStyle ButtonStyle { get; set; }
        public UIElementBorderStyle BorderStyle { get; set; }
        public bool UseAppStyling { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }
        public DefaultableBoolean UseFlatMode { get; set; }
        public string NullText { get; set; }
        public bool HideSelection { get; set; }
        public bool ReadOnly { get { return !Enabled; } set { Enabled = !value; } }
        public new Infragistics.Win.AutoCompleteMode AutoCompleteMode { get; set; }
        public AutoSuggestFilterMode AutoSuggestFilterMode { get; set; }
        public int DropDownListWidth { get { return DropDownWidth; } set { if (value > 0) DropDownWidth = value; } }
        public Color BackColorInternal { get { return BackColor; } set { BackColor = value; } }
        public ValueListSortStyle SortStyle { get { return valueList.SortStyle; } set { valueList.SortStyle = value; } }
        public event EventHandler ValueChanged;
        public event EventHandler SelectionChanged;
        private DropDownStyle style;
        public new DropDownStyle DropDownStyle
        {
            get { return style; }
            set { style = value; base.DropDownStyle = value == DropDownStyle.DropDownList || CheckedListSettings.CheckBoxStyle == CheckStyle.CheckBox ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; }
        }
        public new object DataSource { get { return dataSource; } set { Unhook(); dataSource = value; Hook(); FillFromSource(); } }
        public string DataMember { get { return dataMember; } set { dataMember = value; FillFromSource(); } }
        public new string DisplayMember { get { return displayMember; } set { displayMember = value; FillFromSource(); } }
        public new string ValueMember { get { return valueMember; } set { valueMember = value; FillFromSource(); } }
        private void Hook() { if (ListBindingHelper.GetList(dataSource, dataMember) is IBindingList b) b.ListChanged += SourceChanged; }
        private void Unhook() { if (dataSource != null && ListBindingHelper.GetList(dataSource, dataMember) is IBindingList b) b.ListChanged -= SourceChanged; }
        private void SourceChanged(object s, ListChangedEventArgs e) { FillFromSource(); }
        private void FillFromSource()
        {
            if (dataSource == null) return;
            var list = Lists.Get(dataSource, dataMember);
            if (list == null) return;
            var props = Lists.Props(list, null);
            PropertyDescriptor dp = string.IsNullOrEmpty(displayMember) ? null : props.Find(displayMember, true);
            PropertyDescriptor vp = string.IsNullOrEmpty(valueMember) ? null : props.Find(valueMember, true);
            var keep = Value;
            var items = new List<ValueListItem>();
            foreach (var o in list)
            {
                var v = vp != null ? vp.GetValue(o) : dp != null ? dp.GetValue(o) : o;
                var t = dp != null ? dp.GetValue(o) : v;
                items.Add(new ValueListItem(v, t == null ? "" : t.ToString()) { ListObject = o });
            }
            filling = true; valueList.ValueListItems.Clear(); valueList.ValueListItems.AddRange(items.ToArray()); filling = false;
            Refill();
            if (keep != null || pendingValue != null) Value = pendingValue ?? keep;
        }
        private void Refill()
        {
            if (filling) return;
            var sel = SelectedItem;
            BeginUpdate(); base.Items.Clear();
            foreach (var i in valueList.ValueListItems) base.Items.Add(i);
            EndUpdate();
            if (sel != null && valueList.ValueListItems.Contains(sel)) base.SelectedItem = sel;
        }
        public new ValueListItem SelectedItem { get { return base.SelectedItem as ValueListItem; } set { base.SelectedItem = value; } }
        public object Value
        {
            get
            {
                if (CheckedListSettings.CheckBoxStyle == CheckStyle.CheckBox && CheckedListSettings.EditorValueSource == EditorWithComboValueSource.CheckedItems)
                { var l = new List<object>(); foreach (var i in valueList.CheckedItems) l.Add(i.DataValue); return l; }
                var s = SelectedItem; if (s != null) return s.DataValue;
                // A list without the value's item (a bound record's panel in an unfilled list) keeps the value.
                if (base.DropDownStyle == ComboBoxStyle.DropDownList) return pendingValue;
                return string.IsNullOrEmpty(Text) ? null : Text;
            }
            set
            {
                var i = value == null || value == DBNull.Value ? null : valueList.FindByDataValue(value);
                pendingValue = i == null && value != DBNull.Value ? value : null;
                if (i != null) base.SelectedItem = i;
                else { SelectedIndex = -1; if (base.DropDownStyle == ComboBoxStyle.DropDown) Text = value == null || value == DBNull.Value ? "" : value.ToString(); }
            }
        }
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (CheckedListSettings.CheckBoxStyle == CheckStyle.CheckBox && SelectedItem != null && !filling)
            {
                var i = SelectedItem; i.Checked = !i.Checked; valueList.OnChanged();
            }
            if (SelectedItem != null && !filling) pendingValue = null;
            base.OnSelectedIndexChanged(e);
            SelectionChanged?.Invoke(this, EventArgs.Empty);
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }
        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); if (SelectedIndex < 0) ValueChanged?.Invoke(this, EventArgs.Empty); }
        public void BeginInit() { }
        public void EndInit() { appearance.ApplyTo(this); }
    }

    // A spin box whose Value is an int, double or decimal (NumericType) or DBNull when Nullable and empty.
    public class UltraNumericEditor : NumericUpDown, ISupportInitialize
    {
        protected override void OnEnabledChanged(EventArgs e) { base.OnEnabledChanged(e); DisabledFocus.MoveOn(this); }
        private bool isNull; private NumericType type;
        public UltraNumericEditor() { Minimum = int.MinValue; Maximum = int.MaxValue; }
        public NumericType NumericType { get { return type; } set { type = value; if (value != NumericType.Integer && DecimalPlaces == 0) DecimalPlaces = 2; if (value == NumericType.Integer) DecimalPlaces = 0; } }
        public new object Value
        {
            get
            {
                if (isNull) return DBNull.Value;
                var d = base.Value;
                return type == NumericType.Integer ? (object)(int)d : type == NumericType.Double ? (object)(double)d : d;
            }
            set
            {
                if (value == null || value == DBNull.Value || (value is string s && s.Length == 0)) { isNull = Nullable; if (!Nullable) base.Value = Math.Max(Minimum, Math.Min(Maximum, 0)); else { base.Value = Math.Max(Minimum, Math.Min(Maximum, 0)); Text = ""; } return; }
                isNull = false;
                var d = Convert.ToDecimal(value, CultureInfo.CurrentCulture);
                base.Value = Math.Max(Minimum, Math.Min(Maximum, d));
            }
        }
        public object MinValue { get { return Minimum; } set { Minimum = Convert.ToDecimal(value); } }
        public object MaxValue { get { return Maximum; } set { Maximum = Convert.ToDecimal(value); } }
        public bool Nullable { get; set; }
        public string NullText { get; set; }
        private string mask;
        // "nnn" gives up to three digits, "nnn.nn" two decimals.
        public string MaskInput
        {
            get { return mask; }
            set
            {
                mask = value; if (string.IsNullOrEmpty(value)) return;
                var dot = value.IndexOf('.');
                if (dot >= 0) DecimalPlaces = value.Length - dot - 1;
                var digits = (dot < 0 ? value : value.Substring(0, dot)).Replace("{LOC}", "").Replace("-", "").Replace(",", "").Length;
                if (digits > 0 && digits < 28) { var max = (decimal)Math.Pow(10, digits) - 1; if (Maximum > max) Maximum = max; if (!value.Contains("-") && Minimum < 0) Minimum = 0; }
            }
        }
        public string FormatString { get; set; }
        public ButtonDisplayStyle SpinButtonDisplayStyle { get; set; }
        public int SpinIncrement { get { return (int)Increment; } set { Increment = value; } }
        public char PromptChar { get; set; }
        public Appearance Appearance { get; set; } = new Appearance();
        public bool UseAppStyling { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }
        public DefaultableBoolean UseFlatMode { get; set; }
        public new UIElementBorderStyle BorderStyle { get; set; }
        public EmbeddableElementDisplayStyle DisplayStyle { get; set; }
        public Color BackColorInternal { get { return BackColor; } set { BackColor = value; } }
        public bool AlwaysInEditMode { get; set; }
        protected override void OnValueChanged(EventArgs e) { isNull = false; base.OnValueChanged(e); }
        // An empty editor shows no number. Mono's spin box marks the text it sets as its own and clears the mark only when the
        // text changes, so a value shown again with the same text (after a save) left the mark, and the next key typed was taken
        // as its own change: the mark is cleared once the text is set.
        protected override void UpdateEditText() { if (typing) return; if (isNull) Text = ""; else base.UpdateEditText(); ChangingText = false; }
        // Each key typed is an edit, as in the real editor: the text is taken as the value at once (ValueChanged), and is shown
        // as typed until the editor is left.
        private bool typing;
        protected override void OnTextBoxTextChanged(object source, EventArgs e)
        {
            base.OnTextBoxTextChanged(source, e);
            if (!UserEdit || typing) return;
            typing = true;
            try { ParseEditText(); } finally { typing = false; }
            UserEdit = true;
        }
        public event BeforeExitEditModeEventHandler BeforeExitEditMode;
        protected override void OnValidating(CancelEventArgs e) { base.OnValidating(e); if (BeforeExitEditMode == null || e.Cancel) return; var a = new BeforeExitEditModeEventArgs(false, false); BeforeExitEditMode(this, a); e.Cancel = a.Cancel; }
        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); if (Nullable && Text.Length == 0) isNull = true; }
        public void BeginInit() { }
        public void EndInit() { Appearance.ApplyTo(this); }
    }

    // A date picker whose Value is a DateTime, or null (shown empty) when it has none.
    public class UltraDateTimeEditor : DateTimePicker, ISupportInitialize
    {
        protected override void OnEnabledChanged(EventArgs e) { base.OnEnabledChanged(e); DisabledFocus.MoveOn(this); }
        private bool isNull;
        public UltraDateTimeEditor() { Format = DateTimePickerFormat.Short; }
        public new object Value
        {
            get { return isNull ? null : (object)base.Value; }
            set
            {
                // ValueChanged is raised only when the value changes (null to a date counts).
                bool wasNull = isNull;
                if (value == null || value == DBNull.Value || (value is string s && s.Length == 0)) { isNull = true; Show(); if (!wasNull) OnValueChanged(EventArgs.Empty); return; }
                isNull = false;
                var d = value is DateTime dt ? dt : Convert.ToDateTime(value, CultureInfo.CurrentCulture);
                if (d < MinDate) d = MinDate; if (d > MaxDate) d = MaxDate;
                var changed = base.Value != d; Show(); base.Value = d; if (!changed && wasNull) OnValueChanged(EventArgs.Empty);
            }
        }
        public DateTime DateTime { get { return base.Value; } set { Value = value; } }
        private string mask;
        // "{LOC}mm/dd/yyyy hh:mm tt": month, day, year, hour, minute and AM/PM, shown in that order.
        public string MaskInput
        {
            get { return mask; }
            set
            {
                mask = value; if (string.IsNullOrEmpty(value)) return;
                var m = value.Replace("{LOC}", "").Replace("{date}", CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern).Replace("{time}", CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern);
                m = Regex.Replace(m, "mm(?=[/.-])|(?<=[/.-])mm", "MM");
                CustomFormat = m; Format = DateTimePickerFormat.Custom; Show();
            }
        }
        public string FormatString { get; set; }
        public bool Nullable { get; set; } = true;
        public string NullText { get; set; }
        public ButtonDisplayStyle DropDownButtonDisplayStyle { get; set; }
        public ButtonDisplayStyle SpinButtonDisplayStyle { get { return spin; } set { spin = value; ShowUpDown = value == ButtonDisplayStyle.Always; } }
        private ButtonDisplayStyle spin;
        public Appearance Appearance { get; set; } = new Appearance();
        public bool UseAppStyling { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }
        public DefaultableBoolean UseFlatMode { get; set; }
        public Color BackColorInternal { get { return BackColor; } set { BackColor = value; } }
        public char PromptChar { get; set; }
        public bool AlwaysInEditMode { get; set; }
        public UIElementBorderStyle BorderStyle { get; set; }
        public Infragistics.Win.UltraWinMaskedEdit.MaskMode MaskDisplayMode { get; set; }
        private string shownFormat;
        private new void Show()
        {
            if (isNull) { if (CustomFormat != " ") shownFormat = Format == DateTimePickerFormat.Custom ? CustomFormat : null; CustomFormat = " "; Format = DateTimePickerFormat.Custom; }
            else if (CustomFormat == " ") { if (shownFormat != null) CustomFormat = shownFormat; else Format = DateTimePickerFormat.Short; }
        }
        protected override void OnCloseUp(EventArgs e) { if (isNull) { isNull = false; Show(); OnValueChanged(e); } base.OnCloseUp(e); }
        public void BeginInit() { }
        public void EndInit() { Appearance.ApplyTo(this); }
    }

    // A check box; ValidateCheckState may refuse a change before it is made.
    public class UltraCheckEditor : CheckBox, ISupportInitialize
    {
        protected override void OnEnabledChanged(EventArgs e) { base.OnEnabledChanged(e); DisabledFocus.MoveOn(this); }
        public event Infragistics.Win.CheckEditor.AfterCheckStateChangedHandler AfterCheckStateChanged;
        public event Infragistics.Win.CheckEditor.ValidateCheckStateHandler ValidateCheckState;
        public Color ImageTransparentColor { get; set; }
        private Appearance appearance = new Appearance();
        public Appearance Appearance { get { return appearance; } set { appearance = value ?? new Appearance(); appearance.ApplyTo(this); } }
        public EditCheckStyle Style { get { return style; } set { style = value; Appearance2 = value == EditCheckStyle.Button ? System.Windows.Forms.Appearance.Button : System.Windows.Forms.Appearance.Normal; } }
        private EditCheckStyle style;
        private System.Windows.Forms.Appearance Appearance2 { set { base.Appearance = value; } }
        public UIElementButtonStyle ButtonStyle { get; set; }
        public bool UseAppStyling { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }
        public DefaultableBoolean UseFlatMode { get; set; }
        public Color BackColorInternal { get { return BackColor; } set { BackColor = value; } }
        public object Value { get { return CheckState == CheckState.Indeterminate ? null : (object)Checked; } set { if (value == null || value == DBNull.Value) CheckState = CheckState.Indeterminate; else Checked = Convert.ToBoolean(value); } }
        protected override void OnClick(EventArgs e)
        {
            if (ValidateCheckState != null)
            {
                var next = CheckState == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked;
                var a = new ValidateCheckStateEventArgs(next);
                ValidateCheckState(this, a);
                if (a.Cancel) return;
            }
            base.OnClick(e);
        }
        protected override void OnCheckStateChanged(EventArgs e) { base.OnCheckStateChanged(e); AfterCheckStateChanged?.Invoke(this, e); }
        public void BeginInit() { }
        public void EndInit() { appearance.ApplyTo(this); }
    }

    // Radio buttons made from Items; Value is the checked item's DataValue.
    public class UltraOptionSet : ContainerControl, ISupportInitialize
    {
        private readonly ValueList list = new ValueList(); private int checkedIndex = -1; private bool building;
        public UltraOptionSet() { SetStyle(ControlStyles.SupportsTransparentBackColor, true); list.ValueListItems.Changed += (s, e) => Build(); }
        public ValueListItemsCollection Items { get { return list.ValueListItems; } }
        public event EventHandler ValueChanged;
        public Appearance Appearance { get; set; } = new Appearance();
        public Appearance ItemAppearance { get; set; }
        public new UIElementBorderStyle BorderStyle { get; set; }
        public ValueList ValueList { get { return list; } }
        public int TextIndentation { get; set; }
        public Point ItemOrigin { get; set; }
        public int ItemSpacingVertical { get; set; } = 2;
        public int ItemSpacingHorizontal { get; set; } = 8;
        public bool UseAppStyling { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }
        public DefaultableBoolean UseFlatMode { get; set; }
        public Color BackColorInternal { get { return BackColor; } set { BackColor = value; } }
        public int CheckedIndex
        {
            get { return checkedIndex; }
            set
            {
                if (checkedIndex == value) return; checkedIndex = value;
                building = true; for (int i = 0; i < Controls.Count; i++) ((RadioButton)Controls[i]).Checked = i == value; building = false;
                ValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }
        public ValueListItem CheckedItem { get { return checkedIndex >= 0 && checkedIndex < Items.Count ? Items[checkedIndex] : null; } set { CheckedIndex = value == null ? -1 : Items.IndexOf(value); } }
        public object Value { get { return CheckedItem?.DataValue; } set { var i = list.FindByDataValue(value); CheckedIndex = i == null ? -1 : i.Index; } }
        public override string Text { get { return CheckedItem?.DisplayText ?? ""; } set { var i = list.FindByDisplayText(value); if (i != null) CheckedIndex = i.Index; } }
        private void Build()
        {
            building = true; Controls.Clear();
            int x = ItemOrigin.X, y = ItemOrigin.Y;
            for (int i = 0; i < Items.Count; i++)
            {
                int idx = i;
                var r = new RadioButton { Text = Items[i].DisplayText, AutoSize = true, Location = new Point(x, y), Checked = i == checkedIndex };
                r.CheckedChanged += (s, e) => { if (!building && r.Checked) CheckedIndex = idx; };
                Controls.Add(r);
                y += r.PreferredSize.Height + ItemSpacingVertical;
            }
            building = false;
        }
        public void BeginInit() { }
        public void EndInit() { Appearance.ApplyTo(this); }
    }

    // A swatch button that lets the user choose Color.
    public class UltraColorPicker : Button, ISupportInitialize
    {
        private Color color = Color.Black;
        public event EventHandler ColorChanged;
        public Color Color { get { return color; } set { color = value; BackColor = value; Text = value.IsNamedColor ? value.Name : ColorTranslator.ToHtml(value); ColorChanged?.Invoke(this, EventArgs.Empty); } }
        public object Value { get { return Color; } set { if (value is Color c) Color = c; } }
        public int MaxLength { get; set; }
        protected override void OnClick(EventArgs e) { base.OnClick(e); using (var d = new ColorDialog { Color = color }) if (d.ShowDialog(this) == DialogResult.OK) Color = d.Color; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class UltraPictureBox : PictureBox
    {
        public new object Image { get { return base.Image; } set { base.Image = value as Image; } }
        public Color BorderShadowColor { get; set; }
        public new UIElementBorderStyle BorderStyle { get; set; }
        public bool AutoSize { get { return SizeMode == PictureBoxSizeMode.AutoSize; } set { if (value) SizeMode = PictureBoxSizeMode.AutoSize; } }
        public Color BackColorInternal { get { return BackColor; } set { BackColor = value; } }
    }

    public class UltraTrackBar : TrackBar, ISupportInitialize
    {
        public UltraTrackBar() { SetStyle(ControlStyles.SupportsTransparentBackColor, true); }
        public int MinValue { get { return Minimum; } set { Minimum = value; } }
        public int MaxValue { get { return Maximum; } set { Maximum = value; } }
        public Appearance Appearance { get; set; } = new Appearance();
        public Color BackColorInternal { get { return BackColor; } set { BackColor = value; } }
        public object ValueObject { get { return Value; } set { Value = Convert.ToInt32(value); } }
        public TrackBarButtonSettings ButtonSettings { get; } = new TrackBarButtonSettings();
        public void BeginInit() { }
        public void EndInit() { }
    }
    public class TrackBarButtonSettings { public DefaultableBoolean ShowIncrementButtons { get; set; } }
}
