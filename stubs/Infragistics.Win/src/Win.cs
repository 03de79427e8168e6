// Stand-in for Infragistics.Win (the shared part of the Infragistics Windows Forms controls): appearances,
// value lists and the enums that the controls' settings use. Written from this project's callers only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
    public enum DefaultableBoolean { Default, True, False }
    public enum Alpha { Default, Opaque, Transparent, UseAlphaLevel }
    public enum AutoCompleteMode { Default, None, Append, Suggest, SuggestAppend }
    public enum AutoSuggestFilterMode { Default, StartsWith, Contains }
    public enum ButtonDisplayStyle { Always, OnMouseEnter, OnFocus, Never }
    public enum CheckStyle { Default, Standard, CheckBox }
    public enum DropDownListAlignment { Default, Left, Right }
    public enum DropDownStyle { Default, DropDown, DropDownList }
    public enum EditCheckStyle { Default, CheckBox, Button }
    public enum EditorWithComboValueSource { SelectedItem, CheckedItems }
    public enum EmbeddableElementDisplayStyle { Default, Standard, Office2007 }
    public enum GradientAlignment { Default, Element, Client, Container, Form }
    public enum GradientStyle { Default, None, Vertical, Horizontal, ForwardDiagonal }
    public enum HAlign { Default, Left, Center, Right }
    public enum VAlign { Default, Top, Middle, Bottom }
    public enum HeaderStyle { Default, Standard, WindowsXPCommand, XPThemed, WindowsVista }
    public enum ImageBackgroundStyle { Default, Centered, Stretched, Tiled }
    public enum ScaleImage { Default, Never, Always }
    public enum TextPlacement { Default, Left, Right, Far, Near, RightOfImage }
    public enum TextRenderingMode { Default, GDIPlus }
    public enum TextTrimming { Default, None, Word, EllipsisCharacter }
    public enum UIElementBorderStyle { Default, None, Solid, Dotted, Inset, InsetSoft, Raised, RaisedSoft, Etched, Rounded1, Rounded3, WindowsVista }
    public enum UIElementButtonStyle { Default, Button, Button3D, ButtonSoft, Flat, FlatBorderless, Borderless, OfficeXPButton, PopupBorderless, WindowsVista, WindowsVistaButton, Office2007RibbonButton }
    public enum ValueListDisplayStyle { Default, DisplayText, Picture }
    public enum ValueListSortStyle { None, Ascending, Descending }

    public class ImageBackgroundStretchMargins
    {
        public ImageBackgroundStretchMargins(int left, int top, int right, int bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
        public int Left, Top, Right, Bottom;
    }

    public class FontData
    {
        public string Name { get; set; }
        public float SizeInPoints { get; set; }
        public string BoldAsString { get; set; }
        public DefaultableBoolean Bold { get { return BoldAsString == "True" ? DefaultableBoolean.True : BoldAsString == "False" ? DefaultableBoolean.False : DefaultableBoolean.Default; } set { BoldAsString = value == DefaultableBoolean.Default ? null : value.ToString(); } }
        // The font this data gives over a base font (null when nothing is set).
        internal Font Apply(Font f)
        {
            if (Name == null && SizeInPoints <= 0 && BoldAsString == null) return null;
            var style = f.Style;
            if (BoldAsString == "True") style |= FontStyle.Bold; else if (BoldAsString == "False") style &= ~FontStyle.Bold;
            return new Font(Name ?? f.FontFamily.Name, SizeInPoints > 0 ? SizeInPoints : f.SizeInPoints, style);
        }
    }

    // The look of one element: the controls below copy its colours, font, image and alignment onto themselves.
    public class Appearance : ICloneable
    {
        public Appearance() { }
        public Appearance(string key) { Key = key; }
        public Appearance(int id) { }
        public string Key { get; set; }
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public Color ForeColor { get; set; }
        public Color ForeColorDisabled { get; set; }
        public Color BorderColor { get; set; }
        public Alpha BackColorAlpha { get; set; }
        public Alpha BorderAlpha { get; set; }
        public Alpha ThemedElementAlpha { get; set; }
        public Alpha ImageBackgroundAlpha { get; set; }
        public short AlphaLevel { get; set; }
        public GradientStyle BackGradientStyle { get; set; }
        public GradientAlignment BackGradientAlignment { get; set; }
        public object Image { get; set; }
        public Image ImageBackground { get; set; }
        public ImageBackgroundStretchMargins ImageBackgroundStretchMargins { get; set; }
        public ImageBackgroundStyle ImageBackgroundStyle { get; set; }
        public HAlign ImageHAlign { get; set; }
        public VAlign ImageVAlign { get; set; }
        public HAlign TextHAlign { get; set; }
        public VAlign TextVAlign { get; set; }
        public string TextHAlignAsString { get { return TextHAlign.ToString(); } set { TextHAlign = (HAlign)Enum.Parse(typeof(HAlign), value); } }
        public string TextVAlignAsString { get { return TextVAlign.ToString(); } set { TextVAlign = (VAlign)Enum.Parse(typeof(VAlign), value); } }
        public TextTrimming TextTrimming { get; set; }
        public Cursor Cursor { get; set; }
        public FontData FontData { get; } = new FontData();
        public object Clone() { return MemberwiseClone(); }

        // Copies what is set onto a Windows Forms control.
        internal void ApplyTo(Control c)
        {
            if (c == null) return;
            if (!BackColor.IsEmpty && BackColorAlpha != Alpha.Transparent) c.BackColor = BackColor;
            if (!ForeColor.IsEmpty) c.ForeColor = ForeColor;
            var f = FontData.Apply(c.Font); if (f != null) c.Font = f;
            if (Cursor != null) c.Cursor = Cursor;
        }
        internal System.Drawing.Image GetImage(ImageList list)
        {
            if (Image is Image img) return img;
            if (list != null && Image is int i && i >= 0 && i < list.Images.Count) return list.Images[i];
            return null;
        }
        internal ContentAlignment Align
        {
            get
            {
                int h = TextHAlign == HAlign.Center ? 1 : TextHAlign == HAlign.Right ? 2 : 0;
                int v = TextVAlign == VAlign.Middle ? 1 : TextVAlign == VAlign.Bottom ? 2 : 0;
                return (ContentAlignment)(1 << (v * 4 + h));
            }
        }
    }

    public class AppearancesCollection : CollectionBase
    {
        public Appearance this[int i] { get { return (Appearance)List[i]; } }
        public Appearance this[string key] { get { foreach (Appearance a in List) if (a.Key == key) return a; return null; } }
        public Appearance Add(string key) { var a = new Appearance(key); List.Add(a); return a; }
        public int Add(Appearance a) { return List.Add(a); }
        public bool Exists(string key) { return this[key] != null; }
    }

    public class ValueListItem
    {
        public ValueListItem() { }
        public ValueListItem(object dataValue) : this(dataValue, null) { }
        public ValueListItem(object dataValue, string displayText) { DataValue = dataValue; DisplayText = displayText; }
        public object DataValue { get; set; }
        private string displayText;
        public string DisplayText { get { return displayText ?? (DataValue == null ? "" : DataValue.ToString()); } set { displayText = value; } }
        public Appearance Appearance { get; set; } = new Appearance();
        public object Tag { get; set; }
        public object ListObject { get; internal set; }
        private CheckState checkState;
        public CheckState CheckState { get { return checkState; } set { if (checkState == value) return; checkState = value; ValueList?.OnItemChanged(this); } }
        public bool Checked { get { return CheckState == CheckState.Checked; } set { CheckState = value ? CheckState.Checked : CheckState.Unchecked; } }
        public int Index { get; internal set; } = -1;
        public int ListIndex { get { return Index; } }
        public ValueList ValueList { get; internal set; }
        public override string ToString() { return DisplayText; }
    }

    public class ValueListItemsCollection : IList, IEnumerable<ValueListItem>
    {
        private readonly List<ValueListItem> items = new List<ValueListItem>();
        private readonly ValueList owner;
        public event EventHandler Changed;
        internal ValueListItemsCollection(ValueList owner) { this.owner = owner; }
        public ValueList ValueList { get { return owner; } }
        private void Renumber() { for (int i = 0; i < items.Count; i++) { items[i].Index = i; items[i].ValueList = owner; } Changed?.Invoke(this, EventArgs.Empty); }
        public ValueListItem this[int i] { get { return items[i]; } }
        object IList.this[int i] { get { return items[i]; } set { items[i] = (ValueListItem)value; Renumber(); } }
        public int Count { get { return items.Count; } }
        public ValueListItem Add(object dataValue) { return Add(new ValueListItem(dataValue)); }
        public ValueListItem Add(object dataValue, string displayText) { return Add(new ValueListItem(dataValue, displayText)); }
        public ValueListItem Add(ValueListItem item) { items.Add(item); Renumber(); return item; }
        public void AddRange(ValueListItem[] list) { items.AddRange(list); Renumber(); }
        public void Insert(int index, ValueListItem item) { items.Insert(index, item); Renumber(); }
        public void Remove(ValueListItem item) { items.Remove(item); Renumber(); }
        public void RemoveAt(int index) { items.RemoveAt(index); Renumber(); }
        public void Clear() { items.Clear(); Renumber(); }
        public bool Contains(ValueListItem item) { return items.Contains(item); }
        public int IndexOf(ValueListItem item) { return items.IndexOf(item); }
        internal void Sort(ValueListSortStyle style)
        {
            if (style == ValueListSortStyle.None) return;
            items.Sort((a, b) => string.Compare(a.DisplayText, b.DisplayText, StringComparison.CurrentCultureIgnoreCase) * (style == ValueListSortStyle.Descending ? -1 : 1));
            Renumber();
        }
        public IEnumerator<ValueListItem> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
        int IList.Add(object v) { Add((ValueListItem)v); return items.Count - 1; }
        bool IList.Contains(object v) { return items.Contains(v as ValueListItem); }
        int IList.IndexOf(object v) { return items.IndexOf(v as ValueListItem); }
        void IList.Insert(int i, object v) { Insert(i, (ValueListItem)v); }
        void IList.Remove(object v) { Remove(v as ValueListItem); }
        bool IList.IsReadOnly { get { return false; } }
        bool IList.IsFixedSize { get { return false; } }
        void ICollection.CopyTo(Array a, int i) { ((ICollection)items).CopyTo(a, i); }
        object ICollection.SyncRoot { get { return this; } }
        bool ICollection.IsSynchronized { get { return false; } }
    }

    public interface IValueList
    {
        string GetText(object dataValue);
        object GetValue(int index);
        int SelectedItemIndex { get; set; }
    }

    // A list of value/text pairs that a combo or a grid column shows.
    public class ValueList : IValueList
    {
        public ValueList() { ValueListItems = new ValueListItemsCollection(this); }
        internal event Action<ValueListItem> ItemChanged;
        internal void OnItemChanged(ValueListItem item) { ItemChanged?.Invoke(item); }
        public ValueList(int key) : this() { Key = key.ToString(); }
        public string Key { get; set; }
        public ValueListItemsCollection ValueListItems { get; }
        public ValueListSortStyle SortStyle { get { return sortStyle; } set { sortStyle = value; ValueListItems.Sort(value); } }
        private ValueListSortStyle sortStyle;
        public Appearance Appearance { get; set; } = new Appearance();
        public ValueListDisplayStyle DisplayStyle { get; set; }
        public int MaxDropDownItems { get; set; } = 8;
        public CheckStyle CheckBoxStyle { get; set; }
        public DropDownListAlignment DropDownListAlignment { get; set; }
        public ScaleImage ScaleItemImage { get; set; }
        public int SelectedItemIndex { get; set; } = -1;
        public ValueListItem SelectedItem { get { return SelectedItemIndex >= 0 && SelectedItemIndex < ValueListItems.Count ? ValueListItems[SelectedItemIndex] : null; } set { SelectedItemIndex = value == null ? -1 : ValueListItems.IndexOf(value); } }
        public List<ValueListItem> CheckedItems { get { var l = new List<ValueListItem>(); foreach (var i in ValueListItems) if (i.Checked) l.Add(i); return l; } }
        public event Infragistics.Shared.SubObjectPropChangeEventHandler SubObjectPropChanged;
        internal void OnChanged() { SubObjectPropChanged?.Invoke(new Infragistics.Shared.PropChangeInfo(this)); }
        public object GetValue(int index) { return index >= 0 && index < ValueListItems.Count ? ValueListItems[index].DataValue : null; }
        public int FindString(string text) { foreach (var i in ValueListItems) if (i.DisplayText.StartsWith(text ?? "", StringComparison.CurrentCultureIgnoreCase)) return i.Index; return -1; }
        public int FindStringExact(string text) { foreach (var i in ValueListItems) if (string.Equals(i.DisplayText, text, StringComparison.CurrentCultureIgnoreCase)) return i.Index; return -1; }
        public object Tag { get; set; }
        public ValueListItem FindByDataValue(object value)
        {
            foreach (var i in ValueListItems) if (Equals(i.DataValue, value) || (i.DataValue != null && value != null && i.DataValue.ToString() == value.ToString())) return i;
            return null;
        }
        internal ValueListItem FindByDisplayText(string text)
        {
            foreach (var i in ValueListItems) if (i.DisplayText == text) return i;
            return null;
        }
        public string GetText(object dataValue) { var i = FindByDataValue(dataValue); return i == null ? null : i.DisplayText; }
    }
}

namespace Infragistics.Shared.Serialization
{
    // Nothing of this namespace is called; the designer files only name it.
    internal static class SerializationNamespace { }
}

namespace Infragistics.Shared
{
    public delegate void SubObjectPropChangeEventHandler(PropChangeInfo propChange);
    // An item of a collection that is found by its Key.
    public class KeyedSubObjectBase { public string Key { get; set; } }
    public class PropChangeInfo
    {
        public PropChangeInfo(object source) { Source = source; }
        public PropChangeInfo(object source, PropChangeInfo trigger) { Source = source; Trigger = trigger; }
        public object Source { get; }
        // The change of a sub-object that caused this one.
        public PropChangeInfo Trigger { get; }
    }
}

namespace Infragistics.Win
{
    // The list and item properties of a data source (also where Mono's ListBindingHelper has no member form).
    internal static class Lists
    {
        internal static IList Get(object source, string member) { return ListBindingHelper.GetList(source, string.IsNullOrEmpty(member) ? null : member) as IList; }
        internal static PropertyDescriptorCollection Props(object list, PropertyDescriptor[] path)
        {
            if (list is ITypedList t) return t.GetItemProperties(path);
            var type = ItemType(path != null && path.Length > 0 ? path[path.Length - 1].PropertyType : list?.GetType());
            if (type == null && (path == null || path.Length == 0) && list is IList l && l.Count > 0 && l[0] != null) type = l[0].GetType();
            return type == null ? new PropertyDescriptorCollection(null) : TypeDescriptor.GetProperties(type);
        }
        private static Type ItemType(Type t)
        {
            if (t == null) return null;
            if (t.IsArray) return t.GetElementType();
            foreach (var i in t.GetInterfaces()) if (i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IList<>)) return i.GetGenericArguments()[0];
            var p = t.GetProperty("Item", new[] { typeof(int) });
            return p != null && p.PropertyType != typeof(object) ? p.PropertyType : null;
        }
    }

    // What lies under a point of a control: GetContext gives the row, cell, column header or node there.
    public class UIElement
    {
        private readonly Func<Point, object[]> hit; private readonly object[] context;
        public UIElement(Control control, Func<Point, object[]> hit) { Control = control; this.hit = hit; context = new object[0]; }
        private UIElement(UIElement parent, object[] context) { Control = parent.Control; Parent = parent; this.context = context; }
        public Control Control { get; }
        public UIElement Parent { get; }
        public object SelectableItem { get { return context.Length > 0 ? context[0] : null; } }
        public bool Adjustable { get { return false; } }
        public UIElement ElementFromPoint(Point p) { return new UIElement(this, hit?.Invoke(p) ?? new object[0]); }
        public object GetContext(Type type) { foreach (var o in context) if (o != null && type.IsInstanceOfType(o)) return o; return null; }
        public object GetContext(Type type, bool checkParentElementContexts) { return GetContext(type) ?? (checkParentElementContexts ? Parent?.GetContext(type) : null); }
    }

    // The editing state of an editor control.
    public class EmbeddableEditorBase
    {
        private readonly System.Windows.Forms.Control owner;
        internal EmbeddableEditorBase(System.Windows.Forms.Control owner) { this.owner = owner; }
        public bool IsInEditMode { get { return owner.Focused; } }
        public bool ExitEditMode(bool forceExit, bool applyChanges) { if (owner.Focused && owner.Parent != null) owner.Parent.SelectNextControl(owner, true, true, true, true); return true; }
    }
}
