// Stand-in for Infragistics.Win.UltraWinTabControl: a TabControl whose Tabs (UltraTab) each show an
// UltraTabPageControl; hiding a tab takes its page out, and SelectedTabChanging/SelectedTabChanged report the change.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabs
{
    public enum TabCloseButtonLocation { None, Tab }
}

namespace Infragistics.Win.UltraWinTabControl
{
    public enum UltraTabControlStyle { Default, Flat, IE7, Excel, Mixed, VisualStudio, WindowsXPCommand, PropertyPageCustom, PropertyPageFlat, Wizard }

    public class SelectedTabChangedEventArgs : EventArgs
    {
        public SelectedTabChangedEventArgs(UltraTab previous, UltraTab tab) { PreviousSelectedTab = previous; Tab = tab; }
        public UltraTab Tab { get; }
        public UltraTab PreviousSelectedTab { get; }
    }
    public class SelectedTabChangingEventArgs : CancelEventArgs
    {
        public SelectedTabChangingEventArgs(UltraTab tab) { Tab = tab; }
        public UltraTab Tab { get; }
    }
    public delegate void SelectedTabChangedEventHandler(object sender, SelectedTabChangedEventArgs e);
    public delegate void SelectedTabChangingEventHandler(object sender, SelectedTabChangingEventArgs e);

    public class UltraTabPageControl : TabPage
    {
        public UltraTab Tab { get; internal set; }
    }
    // The page of controls shared by every tab; kept aside here.
    public class UltraTabSharedControlsPage : UltraTabPageControl { }

    public class UltraTab : Infragistics.Shared.KeyedSubObjectBase
    {
        public UltraTab() { }
        public UltraTab(string key) { Key = key; }
        internal UltraTabControl Owner;
        private string text; private bool visible = true, enabled = true; private UltraTabPageControl page;
        public object Tag { get; set; }
        public string ToolTipText { get; set; }
        public List<Control> ExcludedSharedControls { get; } = new List<Control>();
        public Appearance Appearance { get; set; } = new Appearance();
        public Appearance ClientAreaAppearance { get; set; }
        public UltraTabPageControl TabPage { get { return page; } set { page = value; if (value != null) { value.Tab = this; if (text != null) value.Text = text; } Owner?.Sync(); } }
        public string Text { get { return text; } set { text = value; if (page != null) page.Text = value; } }
        public bool Visible { get { return visible; } set { visible = value; Owner?.Sync(); } }
        public bool Enabled { get { return enabled; } set { enabled = value; if (page != null) page.Enabled = value; } }
        public int Index { get { return Owner == null ? -1 : Owner.Tabs.IndexOf(this); } }
        public bool Selected { get { return Owner != null && Owner.SelectedTab == this; } set { if (value && Owner != null) Owner.SelectedTab = this; } }
        public bool Active { get { return Selected; } set { Selected = value; } }
        public UltraTabControl TabControl { get { return Owner; } }
        public override string ToString() { return text ?? Key; }
    }

    public class UltraTabsCollection : IEnumerable<UltraTab>
    {
        private readonly List<UltraTab> list = new List<UltraTab>();
        private readonly UltraTabControl owner;
        internal UltraTabsCollection(UltraTabControl owner) { this.owner = owner; }
        public int Count { get { return list.Count; } }
        public UltraTab this[int i] { get { return list[i]; } }
        public UltraTab this[string key] { get { var t = list.Find(x => x.Key == key); if (t == null) throw new KeyNotFoundException("Tab " + key); return t; } }
        public bool Exists(string key) { return list.Exists(x => x.Key == key); }
        public int IndexOf(UltraTab t) { return list.IndexOf(t); }
        public void AddRange(UltraTab[] tabs) { foreach (var t in tabs) { t.Owner = owner; list.Add(t); } owner.Sync(); }
        public UltraTab Add(string key, string text)
        {
            var t = new UltraTab(key) { Text = text };
            var p = new UltraTabPageControl();
            t.TabPage = p; AddRange(new[] { t });
            return t;
        }
        public UltraTab Add(string key) { return Add(key, key); }
        public void Remove(UltraTab t) { list.Remove(t); owner.Sync(); }
        public void Clear() { list.Clear(); owner.Sync(); }
        public IEnumerator<UltraTab> GetEnumerator() { return ((IEnumerable<UltraTab>)list.ToArray()).GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class TabPageMargins { public bool ForceSerialization { get; set; } public int Left, Top, Right, Bottom; }

    public class UltraTabControl : TabControl, ISupportInitialize
    {
        private bool syncing; private int initDepth; private UltraTab selected;
        public UltraTabControl() { Tabs = new UltraTabsCollection(this); }
        public UltraTabsCollection Tabs { get; }
        public UltraTabSharedControlsPage SharedControlsPage { get; set; }
        public Control.ControlCollection SharedControls { get { return (SharedControlsPage ?? (SharedControlsPage = new UltraTabSharedControlsPage())).Controls; } }
        public UltraTabControlStyle Style { get; set; }
        public Appearance Appearance { get; set; } = new Appearance();
        public Appearance ClientAreaAppearance { get; set; }
        public TabPageMargins TabPageMargins { get; } = new TabPageMargins();
        public DefaultableBoolean UseOsThemes { get; set; }
        public bool UseAppStyling { get; set; }
        public DefaultableBoolean UseFlatMode { get; set; }
        public Infragistics.Win.UltraWinTabs.TabCloseButtonLocation CloseButtonLocation { get; set; }
        public event SelectedTabChangedEventHandler SelectedTabChanged;
        public event SelectedTabChangingEventHandler SelectedTabChanging;
        public new UltraTab SelectedTab
        {
            get { return selected; }
            set { if (value != null && value.TabPage != null && TabPages.Contains(value.TabPage)) base.SelectedTab = value.TabPage; }
        }
        public UltraTab ActiveTab { get { return SelectedTab; } set { SelectedTab = value; } }
        public void BeginInit() { initDepth++; }
        public void EndInit() { if (--initDepth <= 0) { initDepth = 0; Sync(); } }

        // Shows the pages of the visible tabs, in the tabs' order.
        internal void Sync()
        {
            if (initDepth > 0) return;
            var want = new List<TabPage>();
            foreach (UltraTab t in Tabs) if (t.Visible && t.TabPage != null) want.Add(t.TabPage);
            bool same = want.Count == TabPages.Count;
            for (int i = 0; same && i < want.Count; i++) same = TabPages[i] == want[i];
            if (same) { Changed(); return; }
            var keep = selected;
            // Mono's tab control takes the focus when pages go out (it selects a tab again): a control of a page still shown gets it back.
            var had = ContainsFocus ? GetContainerControl()?.ActiveControl : null;
            var box = had as TextBoxBase; int start = box?.SelectionStart ?? 0, length = box?.SelectionLength ?? 0;
            syncing = true; SuspendLayout();
            TabPages.Clear();
            foreach (var p in want) TabPages.Add(p);
            ResumeLayout(); syncing = false;
            if (keep != null && keep.Visible && keep.TabPage != null && TabPages.Contains(keep.TabPage)) base.SelectedTab = keep.TabPage;
            if (had != null && !had.Focused && Contains(had)) { had.Focus(); box?.Select(start, length); }
            Changed();
        }
        private void Changed()
        {
            var now = (base.SelectedTab as UltraTabPageControl)?.Tab;
            if (now == selected) return;
            var prev = selected; selected = now;
            SelectedTabChanged?.Invoke(this, new SelectedTabChangedEventArgs(prev, now));
        }
        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            base.OnSelecting(e);
            if (syncing || e.TabPage == null) return;
            var t = (e.TabPage as UltraTabPageControl)?.Tab;
            if (t == null) return;
            if (!t.Enabled) { e.Cancel = true; return; }
            var a = new SelectedTabChangingEventArgs(t); SelectedTabChanging?.Invoke(this, a); e.Cancel = a.Cancel;
        }
        protected override void OnSelectedIndexChanged(EventArgs e) { base.OnSelectedIndexChanged(e); if (!syncing) Changed(); }
        // The pages of hidden tabs are bound with the shown ones, as when every page is a child of the control.
        protected override void OnBindingContextChanged(EventArgs e)
        {
            base.OnBindingContextChanged(e);
            foreach (UltraTab t in Tabs) if (t.TabPage != null && t.TabPage.Parent == null) t.TabPage.BindingContext = BindingContext;
        }
        protected override Control.ControlCollection CreateControlsInstance() { return new PageCollection(this); }

        // Pages come in through Controls from the designer; they are shown once a tab names them.
        private class PageCollection : TabControl.ControlCollection
        {
            private readonly UltraTabControl owner;
            public PageCollection(UltraTabControl o) : base(o) { owner = o; }
            public override void Add(Control value)
            {
                if (value is UltraTabSharedControlsPage s) { owner.SharedControlsPage = s; return; }
                if (value is UltraTabPageControl && !owner.syncing) return;
                base.Add(value);
            }
            public override void SetChildIndex(Control child, int newIndex) { if (Contains(child)) base.SetChildIndex(child, newIndex); }
            // As the tab control's children, a hidden tab's page is listed too (it is only left out of the shown tabs).
            public override IEnumerator GetEnumerator()
            {
                var pages = new List<Control>();
                for (int i = 0; i < Count; i++) pages.Add(this[i]);
                foreach (UltraTab t in owner.Tabs) if (t.TabPage != null && !pages.Contains(t.TabPage)) pages.Add(t.TabPage);
                return pages.GetEnumerator();
            }
        }
    }
}
