// Stand-in for Infragistics.Web.UI.ListControls (WebDropDown, its items and events): not served by any registry.
// WebDropDown is a data-bound list control rendered as an HTML <select>; the posted value selects its item again (with
// multiple selection, the posted values tick theirs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.Web.UI.GridControls;

namespace Infragistics.Web.UI.ListControls
{
    public enum DropDownDisplayMode { DropDown, DropDownList, ReadOnly, ReadOnlyList }

    public class DropDownItem
    {
        public DropDownItem() { }
        public DropDownItem(string text) : this(text, text) { }
        public DropDownItem(string text, string value) { Text = text; Value = value; }
        public string Text { get; set; }
        public string Value { get; set; }
        public string Key { get; set; }
        public bool Selected { get; set; }
        public bool Disabled { get; set; }
        public bool Activated { get; set; }
        public int Index { get; internal set; }
        public object DataItem { get; set; }
        public string ToolTip { get; set; }
        public string CssClass { get; set; }
        public override string ToString() { return Text; }
    }

    public class DropDownItemCollection : List<DropDownItem>
    {
        internal void Reindex() { for (int i = 0; i < Count; i++) this[i].Index = i; }
        public new void Add(DropDownItem item) { base.Add(item); Reindex(); }
        public new void Insert(int index, DropDownItem item) { base.Insert(index, item); Reindex(); }
        public new bool Remove(DropDownItem item) { bool r = base.Remove(item); Reindex(); return r; }
        public DropDownItem FindItemByValue(string value) { return this.FirstOrDefault(i => i.Value == value); }
        public DropDownItem FindItemByText(string text) { return this.FirstOrDefault(i => i.Text == text); }
        public DropDownItem FindItemByKey(string key) { return this.FirstOrDefault(i => i.Key == key || i.Value == key); }
        public DropDownItem FindByValue(string value) { return FindItemByValue(value); }
    }

    public enum DropDownPagerMode { Numeric, NextPrevious, NextPrevAndNumeric, NextPreviousFirstLast }

    public enum AutoFiltering { Off, Client, Server }

    public class DropDownPagerSettings
    {
        public int QuickPages { get; set; }
        public DropDownPagerMode PagerMode { get; set; }
    }

    public class DropDownClientEvents
    {
        public string SelectionChanged { get; set; }
        public string ValueChanged { get; set; }
        public string SelectionChanging { get; set; }
    }

    public class DropDownSelectionChangedEventArgs : EventArgs
    {
        public DropDownSelectionChangedEventArgs(List<int> oldIndices, List<int> newIndices) { OldSelection = oldIndices; NewSelection = newIndices; }
        public List<int> OldSelection { get; }
        public List<int> NewSelection { get; }
    }

    public class DropDownValueChangedEventArgs : EventArgs
    {
        public DropDownValueChangedEventArgs(object oldValue, object newValue) { OldValue = oldValue; NewValue = newValue; }
        public object OldValue { get; }
        public object NewValue { get; }
    }

    public delegate void DropDownSelectionChangedEventHandler(object sender, DropDownSelectionChangedEventArgs e);
    public delegate void DropDownValueChangedEventHandler(object sender, DropDownValueChangedEventArgs e);

    /// <summary>Infragistics' drop-down: binds its items from TextField/ValueField and renders a select box.</summary>
    public class WebDropDown : DataBoundControl, IPostBackDataHandler
    {
        private string postedValue;
        private bool pending;

        /// <summary>A source given and not yet bound is bound before a selection is made by place or value, and before rendering.</summary>
        public override object DataSource { get { return base.DataSource; } set { base.DataSource = value; pending = value != null; } }

        private void BindPending() { if (pending) DataBind(); }

        public DropDownItemCollection Items { get; } = new DropDownItemCollection();
        public string TextField { get; set; }
        public string ValueField { get; set; }
        public string DataTextField { get { return TextField; } set { TextField = value; } }
        public string DataValueField { get { return ValueField; } set { ValueField = value; } }
        public DropDownDisplayMode DisplayMode { get; set; }
        public bool EnableMultipleSelection { get; set; }
        public bool EnablePaging { get; set; }
        public int PageSize { get; set; }
        public int PageCount { get { return PageSize <= 0 ? 1 : Math.Max(1, (Items.Count + PageSize - 1) / PageSize); } }
        public int CurrentPage { get; set; }
        public AutoFiltering EnableAutoFiltering { get; set; }
        public bool EnableAutoCompleteFirstMatch { get; set; }
        public bool EnableClosingDropDownOnSelect { get; set; }
        public bool EnableDropDownAsChild { get; set; }
        public bool AutoPostBack { get; set; }
        public string NullText { get; set; }
        public Unit DropDownContainerWidth { get; set; }
        public Unit DropDownContainerHeight { get; set; }
        public int DropDownContainerMaxHeight { get; set; }
        public DropDownPagerSettings PagerSettings { get; } = new DropDownPagerSettings();
        public DropDownClientEvents ClientEvents { get; } = new DropDownClientEvents();

        public event DropDownSelectionChangedEventHandler SelectionChanged;
        public event DropDownValueChangedEventHandler ValueChanged;

        /// <summary>The text in the editing box: the selected item's text, else what was set or posted.</summary>
        public string CurrentValue { get; set; }

        public List<DropDownItem> SelectedItems { get { return Items.Where(i => i.Selected).ToList(); } }

        public DropDownItem SelectedItem { get { return Items.FirstOrDefault(i => i.Selected); } }

        public int SelectedItemIndex
        {
            get { DropDownItem s = SelectedItem; return s == null ? -1 : Items.IndexOf(s); }
            set { BindPending(); for (int i = 0; i < Items.Count; i++) Items[i].Selected = i == value; if (value >= 0 && value < Items.Count) CurrentValue = Items[value].Text; }
        }

        public int SelectedIndex { get { return SelectedItemIndex; } set { SelectedItemIndex = value; } }

        /// <summary>The selected item's value; with none selected, an empty string, as ASP.NET's list controls answer.</summary>
        public string SelectedValue
        {
            get { return SelectedItem == null ? string.Empty : SelectedItem.Value; }
            set { BindPending(); SelectedItemIndex = Items.FindIndex(i => i.Value == value); }
        }

        public void ClearSelection() { foreach (DropDownItem i in Items) i.Selected = false; }

        protected override void PerformDataBinding(IEnumerable data)
        {
            pending = false;
            base.PerformDataBinding(data);
            if (data == null) return;
            Items.Clear();
            foreach (object row in data)
            {
                PropertyDescriptorCollection p = TypeDescriptor.GetProperties(row);
                string text = string.IsNullOrEmpty(TextField) ? Convert.ToString(row) : Convert.ToString(p.Find(TextField, true)?.GetValue(row));
                string value = string.IsNullOrEmpty(ValueField) ? text : Convert.ToString(p.Find(ValueField, true)?.GetValue(row));
                Items.Add(new DropDownItem(text, value) { DataItem = row });
            }
            if (postedValue != null) SelectedValue = postedValue;
        }

        protected override void PerformSelect()
        {
            OnDataBinding(EventArgs.Empty);
            PerformDataBinding(WebDataGrid.AsEnumerable(DataSource, DataMember));
            RequiresDataBinding = false;
            MarkAsDataBound();
            OnDataBound(EventArgs.Empty);
        }

        protected override object SaveViewState()
        {
            return new Pair(base.SaveViewState(), Items.Select(i => new Triplet(i.Text, i.Value, i.Selected)).ToArray());
        }

        protected override void LoadViewState(object savedState)
        {
            var p = savedState as Pair;
            base.LoadViewState(p?.First);
            if (p?.Second is Triplet[] items)
            {
                Items.Clear();
                foreach (Triplet t in items) Items.Add(new DropDownItem((string)t.First, (string)t.Second) { Selected = (bool)t.Third });
            }
        }

        protected override void OnPreRender(EventArgs e)
        {
            BindPending();
            base.OnPreRender(e);
            if (Page != null) Page.RegisterRequiresPostBack(this);
        }

        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            if (EnableMultipleSelection)
            {
                // the ticked items (none when nothing is posted)
                string[] ticked = postCollection.GetValues(postDataKey) ?? new string[0];
                string before = string.Join(",", SelectedItems.Select(i => i.Value));
                foreach (DropDownItem item in Items) item.Selected = ticked.Contains(item.Value);
                return before != string.Join(",", SelectedItems.Select(i => i.Value));
            }
            string value = postCollection[postDataKey];
            if (value == null) return false;
            postedValue = value;
            // with none selected, the browser shows (and posts) the first item: posting it back is no change
            int old = SelectedItemIndex < 0 && Items.Count > 0 ? 0 : SelectedItemIndex;
            SelectedValue = value;
            if (SelectedItem == null) CurrentValue = value;
            return old != SelectedItemIndex;
        }

        public void RaisePostDataChangedEvent()
        {
            SelectionChanged?.Invoke(this, new DropDownSelectionChangedEventArgs(new List<int>(), new List<int> { SelectedItemIndex }));
            ValueChanged?.Invoke(this, new DropDownValueChangedEventArgs(null, SelectedValue));
        }

        protected override HtmlTextWriterTag TagKey { get { return HtmlTextWriterTag.Select; } }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            if (EnableMultipleSelection) writer.AddAttribute(HtmlTextWriterAttribute.Multiple, "multiple");
            if (AutoPostBack && Page != null) writer.AddAttribute(HtmlTextWriterAttribute.Onchange, Page.ClientScript.GetPostBackEventReference(this, string.Empty));
            base.AddAttributesToRender(writer);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            foreach (DropDownItem i in Items)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Value, i.Value ?? string.Empty);
                if (i.Selected) writer.AddAttribute(HtmlTextWriterAttribute.Selected, "selected");
                writer.RenderBeginTag(HtmlTextWriterTag.Option);
                writer.WriteEncodedText(i.Text ?? string.Empty);
                writer.RenderEndTag();
            }
        }
    }
}
