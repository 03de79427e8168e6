// Stand-in for Infragistics.Win.UltraWinToolbars (toolbar and menu manager). The manager's Tools hold one root tool a key;
// toolbars and popup menus hold instances that share the root's state. Each toolbar is shown as a ToolStrip (a MenuStrip
// for the main menu bar) in the manager's dock area; clicking a tool raises the tool's and the manager's ToolClick.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
    public enum DockedPosition { Top, Bottom, Left, Right }
    public enum ToolDisplayStyle { DefaultForToolType, ImageOnlyOnToolbars, TextOnlyAlways, TextOnlyInMenus, ImageAndText }
    public enum GrabHandleStyle { Default, None, Hidden, Standard, VisualStudio2005 }
    public enum MenuAnimationStyle { Default, None, SlideUpDown }
    public enum RuntimeCustomizationOptions { None = 0, All = 3 }
    public enum StateButtonMenuDisplayStyle { DisplayCheckmark }
    public enum StateButtonToolbarDisplayStyle { Glyph, Never }
    public enum ToolbarStyle { Default, VisualStudio2005, Office2007, VisualStudio }
    public enum DropDownArrowStyle { None, Standard, ButtonDown }

    public delegate void ToolEventHandler(object sender, ToolEventArgs e);
    public delegate void ToolClickEventHandler(object sender, ToolClickEventArgs e);
    public delegate void BeforeToolDropdownEventHandler(object sender, BeforeToolDropdownEventArgs e);
    public class ToolEventArgs : EventArgs { public ToolEventArgs(ToolBase tool) { Tool = tool; } public ToolBase Tool { get; } }
    public class ToolClickEventArgs : ToolEventArgs { public ToolClickEventArgs(ToolBase tool) : base(tool) { } }
    public class BeforeToolDropdownEventArgs : ToolEventArgs { public BeforeToolDropdownEventArgs(ToolBase tool) : base(tool) { } public bool Cancel { get; set; } }

    public class AppearanceHolder { public Appearance Appearance { get; set; } = new Appearance(); }

    // The state that every instance of one tool shares; a change updates what is on screen.
    public class SharedProps
    {
        internal ToolBase Owner;
        private string caption, toolTipText; private bool enabled = true, visible = true; private ToolDisplayStyle displayStyle;
        internal SharedProps(ToolBase owner) { Owner = owner; }
        public string Caption { get { return caption; } set { caption = value; Owner.Sync(); } }
        public bool Enabled { get { return enabled; } set { enabled = value; Owner.Sync(); } }
        public bool Visible { get { return visible; } set { visible = value; Owner.Sync(); } }
        public string ToolTipText { get { return toolTipText; } set { toolTipText = value; Owner.Sync(); } }
        public ToolDisplayStyle DisplayStyle { get { return displayStyle; } set { displayStyle = value; Owner.Sync(); } }
        public AppearanceHolder AppearancesSmall { get; } = new AppearanceHolder();
        public AppearanceHolder AppearancesLarge { get; } = new AppearanceHolder();
        public Shortcut Shortcut { get; set; }
        public object Tag { get; set; }
        public string Category { get; set; }
        public int Width { get; set; }
    }

    public class InstanceProps
    {
        internal ToolBase Owner; private string caption; private bool firstInGroup;
        internal InstanceProps(ToolBase owner) { Owner = owner; }
        public string Caption { get { return caption; } set { caption = value; Owner.Sync(); } }
        public bool IsFirstInGroup { get { return firstInGroup; } set { firstInGroup = value; Owner.Sync(); } }
        public int Width { get; set; }
        public int MinWidth { get; set; }
        public DefaultableBoolean Visible { get; set; }
        public ToolDisplayStyle DisplayStyle { get; set; }
    }

    public abstract class ToolBase : ICloneable
    {
        protected ToolBase(string key) { Key = key; SharedPropsInternal = new SharedProps(this); InstanceProps = new InstanceProps(this); }
        public string Key { get; set; }
        public object Tag { get; set; }
        public SharedProps SharedPropsInternal { get; private set; }
        public SharedProps SharedProps { get { return Root.SharedPropsInternal; } }
        public InstanceProps InstanceProps { get; private set; }
        internal ToolsCollectionBase Parent;
        internal ToolStripItem Item;
        public UltraToolbarsManager ToolbarsManager { get { return Parent == null ? null : Parent.Manager; } }
        // The tool in the manager's Tools that this instance stands for (itself when none).
        internal ToolBase Root
        {
            get
            {
                var m = ToolbarsManager;
                if (m == null || Parent is RootToolsCollection || !m.Tools.Exists(Key)) return this;
                return m.Tools[Key];
            }
        }
        public event ToolClickEventHandler ToolClick;
        public event ToolEventHandler ToolValueChanged;
        public event ToolEventHandler AfterToolActivate;
        public object Clone() { return Clone(true); }
        public virtual ToolBase Clone(bool cloneNewInstance)
        {
            var t = (ToolBase)MemberwiseClone();
            t.InstanceProps = new InstanceProps(t); t.Parent = null; t.Item = null;
            if (!cloneNewInstance) t.SharedPropsInternal = new SharedProps(t);
            t.CloneState();
            return t;
        }
        protected virtual void CloneState() { }
        internal void Sync() { var m = ToolbarsManager ?? Root.ToolbarsManager; if (m != null) m.SyncKey(Key); }

        internal void RaiseClick(ToolBase instance)
        {
            var e = new ToolClickEventArgs(instance);
            var r = Root;
            (r.ToolbarsManager ?? ToolbarsManager)?.ValidateActiveControl();
            r.ToolClick?.Invoke(r, e);
            if (r != this) ToolClick?.Invoke(this, e);
            r.ToolbarsManager?.OnToolClick(e);
        }
        internal void RaiseValueChanged(ToolBase instance)
        {
            var e = new ToolEventArgs(instance);
            var r = Root;
            r.ToolValueChanged?.Invoke(r, e);
            r.ToolbarsManager?.OnToolValueChanged(e);
        }
        internal void RaiseActivate() { var r = Root; r.AfterToolActivate?.Invoke(r, new ToolEventArgs(this)); }

        // Creates the on-screen item for this instance on a toolbar (inMenu false) or a drop-down.
        internal virtual ToolStripItem CreateItem(bool inMenu)
        {
            ToolStripItem i = inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
            i.Click += (s, e) => OnItemClick();
            return i;
        }
        internal virtual void OnItemClick() { RaiseClick(this); }
        internal virtual void UpdateItem(ToolStripItem i, bool inMenu, UltraToolbarsManager m)
        {
            var sp = SharedProps;
            i.Text = InstanceProps.Caption ?? sp.Caption ?? Key;
            i.Enabled = sp.Enabled; i.Visible = sp.Visible;
            i.ToolTipText = sp.ToolTipText;
            var large = !inMenu && m.UseLargeImagesOnToolbar;
            var img = (large ? sp.AppearancesLarge : sp.AppearancesSmall).Appearance.GetImage(null)
                ?? (large ? sp.AppearancesSmall : sp.AppearancesLarge).Appearance.GetImage(null);
            var style = sp.DisplayStyle == ToolDisplayStyle.DefaultForToolType ? m.ToolbarSettings.ToolDisplayStyle : sp.DisplayStyle;
            bool textOnly = style == ToolDisplayStyle.TextOnlyAlways || (inMenu && style == ToolDisplayStyle.TextOnlyInMenus);
            i.Image = textOnly ? null : img;
            i.DisplayStyle = i.Image == null ? ToolStripItemDisplayStyle.Text
                : !inMenu && style == ToolDisplayStyle.ImageOnlyOnToolbars ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.ImageAndText;
            if (!inMenu && i.Image != null && m.UseLargeImagesOnToolbar) { i.TextImageRelation = TextImageRelation.ImageAboveText; i.ImageScaling = ToolStripItemImageScaling.None; }
            if (i is ToolStripMenuItem mi && sp.Shortcut != Shortcut.None) mi.ShortcutKeys = (Keys)sp.Shortcut;
        }
    }

    public class ButtonTool : ToolBase { public ButtonTool(string key) : base(key) { } }

    public class LabelTool : ToolBase
    {
        public LabelTool(string key) : base(key) { }
        internal override ToolStripItem CreateItem(bool inMenu) { return new ToolStripLabel(); }
    }

    public class StateButtonTool : ToolBase
    {
        public StateButtonTool(string key) : base(key) { }
        public StateButtonTool(string key, string optionSetKey) : base(key) { OptionSetKey = optionSetKey; }
        private bool isChecked;
        public string OptionSetKey { get; set; }
        public StateButtonMenuDisplayStyle MenuDisplayStyle { get; set; }
        public StateButtonToolbarDisplayStyle ToolbarDisplayStyle { get; set; }
        // Checking a tool of an option set unchecks the other tools of that set.
        public bool Checked
        {
            get { return ((StateButtonTool)Root).isChecked; }
            set
            {
                var r = (StateButtonTool)Root;
                if (r.isChecked == value) return;
                r.isChecked = value;
                var m = r.ToolbarsManager;
                if (value && m != null && !string.IsNullOrEmpty(r.OptionSetKey))
                    foreach (ToolBase t in m.Tools)
                        if (t != r && t is StateButtonTool s && s.OptionSetKey == r.OptionSetKey) s.Checked = false;
                Sync();
            }
        }
        public void InitializeChecked(bool value) { Checked = value; }
        internal override void OnItemClick()
        {
            // A checked tool of an option set that allows no "all up" stays checked when clicked again.
            var set = ((StateButtonTool)Root).OptionSetKey; var os = set == null ? null : ToolbarsManager?.OptionSets[set];
            if (!(Checked && os != null && !os.AllowAllUp)) Checked = !Checked;
            RaiseClick(this);
        }
        internal override void UpdateItem(ToolStripItem i, bool inMenu, UltraToolbarsManager m)
        {
            base.UpdateItem(i, inMenu, m);
            if (i is ToolStripButton b) b.Checked = Checked; else if (i is ToolStripMenuItem mi) mi.Checked = Checked;
        }
    }

    public class TextBoxTool : ToolBase
    {
        public TextBoxTool(string key) : base(key) { }
        private string text;
        public Appearance EditAppearance { get; set; }
        public virtual string Text { get { return ((TextBoxTool)Root).text; } set { ((TextBoxTool)Root).text = value; Sync(); } }
        internal override ToolStripItem CreateItem(bool inMenu)
        {
            var t = new ToolStripTextBox();
            t.TextChanged += (s, e) => { if (t.Text != (Text ?? "")) { ((TextBoxTool)Root).text = t.Text; RaiseValueChanged(this); } };
            return t;
        }
        internal override void UpdateItem(ToolStripItem i, bool inMenu, UltraToolbarsManager m)
        {
            i.Enabled = SharedProps.Enabled; i.Visible = SharedProps.Visible; i.ToolTipText = SharedProps.ToolTipText;
            if (i.Text != (Text ?? "")) i.Text = Text ?? "";
            if (InstanceProps.Width > 0) i.Width = InstanceProps.Width;
        }
    }

    // A drop-down of ValueList items; choosing one sets Value and raises ToolValueChanged. With CheckBoxStyle CheckBox
    // the items are checked on and off instead (ValueList.CheckedItems).
    public class ComboBoxTool : TextBoxTool
    {
        public ComboBoxTool(string key) : base(key) { }
        private ValueList valueList = new ValueList(); private object value;
        private ComboBoxTool R { get { return (ComboBoxTool)Root; } }
        public ValueList ValueList { get { return R.valueList; } set { R.valueList = value ?? new ValueList(); Sync(); } }
        public DropDownStyle DropDownStyle { get; set; }
        public int SelectedIndex
        {
            get { return ValueList.SelectedItemIndex; }
            set { var r = R; if (r.valueList.SelectedItemIndex == value) return; r.valueList.SelectedItemIndex = value; r.value = r.valueList.SelectedItem?.DataValue; Sync(); RaiseValueChanged(this); }
        }
        public ValueListItem SelectedItem { get { return ValueList.SelectedItem; } set { SelectedIndex = value == null ? -1 : ValueList.ValueListItems.IndexOf(value); } }
        public object Value
        {
            get { return R.value; }
            set { var r = R; var item = r.valueList.FindByDataValue(value); r.value = value; r.valueList.SelectedItemIndex = item == null ? -1 : item.Index; Sync(); RaiseValueChanged(this); }
        }
        public override string Text { get { var i = SelectedItem; return i != null ? i.DisplayText : R.value?.ToString() ?? ""; } set { var i = R.valueList.FindByDisplayText(value); if (i != null) SelectedItem = i; else Value = value; } }
        public string SelectedText { get { return Text; } set { Text = value; } }
        internal override ToolStripItem CreateItem(bool inMenu)
        {
            if (ValueList.CheckBoxStyle == CheckStyle.CheckBox) return new ToolStripDropDownButton();
            var c = new ToolStripComboBox();
            c.SelectedIndexChanged += (s, e) => { if (c.Tag == null && c.SelectedIndex != SelectedIndex) SelectedIndex = c.SelectedIndex; };
            c.TextChanged += (s, e) => { if (c.Tag == null && c.SelectedIndex < 0 && DropDownStyle != DropDownStyle.DropDownList && c.Text != Text) { R.value = c.Text; RaiseValueChanged(this); } };
            return c;
        }
        internal override void UpdateItem(ToolStripItem i, bool inMenu, UltraToolbarsManager m)
        {
            i.Enabled = SharedProps.Enabled; i.Visible = SharedProps.Visible; i.ToolTipText = SharedProps.ToolTipText;
            if (i is ToolStripDropDownButton d)
            {
                d.Text = InstanceProps.Caption ?? SharedProps.Caption ?? Key;
                d.DropDownItems.Clear();
                foreach (var v in ValueList.ValueListItems)
                {
                    var item = v; var mi = new ToolStripMenuItem(v.DisplayText) { Checked = v.Checked, CheckOnClick = true };
                    mi.CheckedChanged += (s, e) => { item.CheckState = mi.CheckState; ValueList.OnChanged(); RaiseValueChanged(this); };
                    d.DropDownItems.Add(mi);
                }
                return;
            }
            var c = (ToolStripComboBox)i;
            c.Tag = this;
            c.DropDownStyle = DropDownStyle == DropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
            c.Items.Clear();
            foreach (var v in ValueList.ValueListItems) c.Items.Add(v.DisplayText);
            c.MaxDropDownItems = Math.Max(1, ValueList.MaxDropDownItems);
            c.SelectedIndex = SelectedIndex < c.Items.Count ? SelectedIndex : -1;
            if (c.SelectedIndex < 0 && c.DropDownStyle == ComboBoxStyle.DropDown) c.Text = Text;
            if (InstanceProps.Width > 0) c.Width = InstanceProps.Width;
            c.Tag = null;
        }
    }

    public class OptionSet
    {
        public OptionSet(string key) { Key = key; }
        public string Key { get; set; }
        public bool AllowAllUp { get; set; } = true;
    }

    public class OptionSetsCollection : IEnumerable<OptionSet>
    {
        private readonly List<OptionSet> list = new List<OptionSet>();
        public OptionSet this[string key] { get { return list.Find(o => o.Key == key); } }
        public bool Exists(string key) { return this[key] != null; }
        public OptionSet Add(OptionSet o) { list.Add(o); return o; }
        public OptionSet Add(string key) { return Add(new OptionSet(key)); }
        public IEnumerator<OptionSet> GetEnumerator() { return ((IEnumerable<OptionSet>)list).GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    // The font names of the machine, chosen like a combo.
    public class FontListTool : ComboBoxTool
    {
        public FontListTool(string key) : base(key) { foreach (var f in FontFamily.Families) ValueList.ValueListItems.Add(f.Name); }
        // A font that is not installed is the family that the system shows in its place (Times New Roman: Liberation Serif here).
        public new object Value
        {
            get { return base.Value; }
            set { var name = value as string; if (name != null && ValueList.FindByDataValue(name) == null) try { value = new FontFamily(name).Name; } catch (ArgumentException) { } base.Value = value; }
        }
    }

    public class ControlContainerTool : ToolBase
    {
        public ControlContainerTool(string key) : base(key) { }
        public Control Control { get; set; }
        internal override ToolStripItem CreateItem(bool inMenu) { return new ToolStripControlHost(Control ?? new Control()); }
        internal override void UpdateItem(ToolStripItem i, bool inMenu, UltraToolbarsManager m) { i.Enabled = SharedProps.Enabled; i.Visible = SharedProps.Visible; }
    }

    // A menu of tools; on a toolbar it shows as a drop-down button, in a menu as a sub-menu.
    public class PopupMenuTool : ToolBase
    {
        public PopupMenuTool(string key) : base(key) { tools = new ToolsCollection(this); }
        private ToolsCollection tools;
        public ToolsCollection Tools { get { return ((PopupMenuTool)Root).tools; } }
        public DropDownArrowStyle DropDownArrowStyle { get; set; }
        public Settings Settings { get; } = new Settings();
        protected override void CloneState() { tools = new ToolsCollection(this); }
        internal override ToolStripItem CreateItem(bool inMenu)
        {
            var d = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
            d.DropDownItems.Add(new ToolStripMenuItem());
            d.DropDownOpening += (s, e) => { var m = ToolbarsManager ?? Root.ToolbarsManager; if (m != null) Open(d.DropDown, m); };
            return d;
        }
        // Before each opening the menu's owner may change its tools, then its items are made afresh.
        internal void Open(ToolStripDropDown dd, UltraToolbarsManager m)
        {
            var e = new BeforeToolDropdownEventArgs(this);
            m.OnBeforeToolDropdown(e);
            RaiseActivate();
            dd.Items.Clear();
            m.Fill(dd.Items, Tools, true);
            if (dd.Items.Count == 0) dd.Items.Add(new ToolStripMenuItem("(empty)") { Enabled = false });
        }
        public void ShowPopup() { ShowPopup(Cursor.Position); }
        public void ShowPopup(Point screenPoint)
        {
            var m = ToolbarsManager ?? Root.ToolbarsManager;
            if (m == null) return;
            var cm = new ContextMenuStrip();
            Open(cm, m);
            cm.Show(screenPoint);
        }
    }

    public class Settings
    {
        public DefaultableBoolean AllowCustomize { get; set; }
        public DefaultableBoolean AllowFloating { get; set; }
        public DefaultableBoolean AllowHiding { get; set; }
        public DefaultableBoolean AllowDockTop { get; set; }
        public DefaultableBoolean AllowDockBottom { get; set; }
        public DefaultableBoolean AllowDockLeft { get; set; }
        public DefaultableBoolean AllowDockRight { get; set; }
        public DefaultableBoolean UseLargeImages { get; set; }
        public TextPlacement CaptionPlacement { get; set; }
        public ToolDisplayStyle ToolDisplayStyle { get; set; }
        public GrabHandleStyle GrabHandleStyle { get; set; }
        public bool ForceSerialization { get; set; }
        public DefaultableBoolean FillEntireRow { get; set; }
        public UIElementBorderStyle BorderStyleDocked { get; set; }
        public int PaddingLeft { get; set; }
        public Appearance Appearance { get; set; } = new Appearance();
        public Appearance EditAppearance { get; set; } = new Appearance();
    }

    public abstract class ToolsCollectionBase : IEnumerable<ToolBase>
    {
        protected readonly List<ToolBase> list = new List<ToolBase>();
        internal abstract UltraToolbarsManager Manager { get; }
        public int Count { get { return list.Count; } }
        public ToolBase this[int index] { get { return list[index]; } }
        public ToolBase this[string key]
        {
            get { var i = IndexOf(key); if (i < 0) throw new KeyNotFoundException("Tool '" + key + "' not found"); return list[i]; }
        }
        public bool Exists(string key) { return IndexOf(key) >= 0; }
        public int IndexOf(string key) { return list.FindIndex(t => string.Equals(t.Key, key, StringComparison.OrdinalIgnoreCase)); }
        public int IndexOf(ToolBase tool) { return list.IndexOf(tool); }
        public bool Contains(ToolBase tool) { return list.Contains(tool); }
        public ToolBase Add(ToolBase tool) { return Insert(list.Count, tool); }
        public virtual ToolBase Insert(int index, ToolBase tool)
        {
            list.Insert(index, tool); tool.Parent = this; Changed(); return tool;
        }
        public void AddRange(ToolBase[] tools) { foreach (var t in tools) { list.Add(Adopt(t)); } Changed(); }
        protected virtual ToolBase Adopt(ToolBase t) { t.Parent = this; return t; }
        public void Remove(ToolBase tool) { if (list.Remove(tool)) Changed(); }
        public void Remove(string key) { var i = IndexOf(key); if (i >= 0) RemoveAt(i); }
        public void RemoveAt(int index) { list.RemoveAt(index); Changed(); }
        public void Clear() { list.Clear(); Changed(); }
        protected void Changed() { Manager?.Rebuild(); }
        public IEnumerator<ToolBase> GetEnumerator() { return ((IEnumerable<ToolBase>)list.ToArray()).GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    // The manager's own tools: one per key.
    public class RootToolsCollection : ToolsCollectionBase
    {
        private readonly UltraToolbarsManager manager;
        internal RootToolsCollection(UltraToolbarsManager m) { manager = m; }
        internal override UltraToolbarsManager Manager { get { return manager; } }
        public override ToolBase Insert(int index, ToolBase tool)
        {
            if (Exists(tool.Key)) throw new ArgumentException("Key already exists: " + tool.Key);
            return base.Insert(index, tool);
        }
    }

    // The tools that a toolbar or popup menu shows: instances of root tools.
    public class ToolsCollection : ToolsCollectionBase
    {
        private readonly object owner;
        internal ToolsCollection(object owner) { this.owner = owner; }
        internal override UltraToolbarsManager Manager { get { return owner is UltraToolbar tb ? tb.Manager : owner is ToolBase t ? t.ToolbarsManager ?? t.Root.ToolbarsManager : null; } }
        protected override ToolBase Adopt(ToolBase t) { return base.Adopt(t.Parent is RootToolsCollection ? t.Clone(true) : t); }
        public override ToolBase Insert(int index, ToolBase tool) { return base.Insert(index, tool.Parent is RootToolsCollection ? tool.Clone(true) : tool); }
        public ToolBase AddTool(string key) { return InsertTool(list.Count, key); }
        public ToolBase InsertTool(int index, string key)
        {
            var m = Manager;
            if (m == null || !m.Tools.Exists(key)) throw new ArgumentException("No tool with key " + key);
            return Insert(index < 0 ? list.Count : index, m.Tools[key]);
        }
    }

    public abstract class UltraToolbarBase { public ToolsCollection Tools { get; protected set; } }

    public class UltraToolbar : UltraToolbarBase
    {
        public UltraToolbar(string key) { Key = key; Tools = new ToolsCollection(this); }
        public string Key { get; set; }
        private string text; private bool visible = true;
        public string Text { get { return text; } set { text = value; Manager?.Rebuild(); } }
        public ToolsCollection NonInheritedTools { get { return Tools; } }
        internal UltraToolbarsManager Manager;
        public UltraToolbarsManager ToolbarsManager { get { return Manager; } }
        public int DockedColumn { get; set; }
        public int DockedRow { get; set; }
        public DockedPosition DockedPosition { get; set; }
        public bool IsMainMenuBar { get; set; }
        public bool Visible { get { return visible; } set { visible = value; Manager?.Rebuild(); } }
        public bool ShowInToolbarList { get; set; } = true;
        public Point FloatingLocation { get; set; }
        public Size FloatingSize { get; set; }
        public Settings Settings { get; } = new Settings();
        public int Index { get { return Manager == null ? -1 : Manager.Toolbars.IndexOf(this); } }
        internal ToolStrip Strip;
    }

    public class UltraToolbarsCollection : IEnumerable<UltraToolbar>
    {
        private readonly List<UltraToolbar> list = new List<UltraToolbar>();
        private readonly UltraToolbarsManager manager;
        internal UltraToolbarsCollection(UltraToolbarsManager m) { manager = m; }
        public int Count { get { return list.Count; } }
        public UltraToolbar this[int i] { get { return list[i]; } }
        public UltraToolbar this[string key] { get { var t = list.Find(x => x.Key == key); if (t == null) throw new KeyNotFoundException("Toolbar " + key); return t; } }
        public bool Exists(string key) { return list.Exists(x => x.Key == key); }
        public int IndexOf(UltraToolbar t) { return list.IndexOf(t); }
        public UltraToolbar Add(string key) { var t = new UltraToolbar(key); AddRange(new[] { t }); return t; }
        public UltraToolbar AddToolbar(string key) { return Add(key); }
        public void AddRange(UltraToolbar[] bars) { foreach (var b in bars) { b.Manager = manager; list.Add(b); } manager.Rebuild(); }
        public void Remove(UltraToolbar t) { list.Remove(t); manager.Rebuild(); }
        public IEnumerator<UltraToolbar> GetEnumerator() { return ((IEnumerable<UltraToolbar>)list.ToArray()).GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    // The strip of a form's edge where the manager puts its toolbars.
    public class UltraToolbarsDockArea : Panel
    {
        private DockedPosition pos;
        private UltraToolbarsManager manager;
        public DockedPosition DockedPosition
        {
            get { return pos; }
            set { pos = value; Dock = value == DockedPosition.Bottom ? DockStyle.Bottom : value == DockedPosition.Left ? DockStyle.Left : value == DockedPosition.Right ? DockStyle.Right : DockStyle.Top; }
        }
        public UltraToolbarsManager ToolbarsManager
        {
            get { return manager; }
            set { manager?.Areas.Remove(this); manager = value; if (value != null) { value.Areas.Add(this); value.Rebuild(); } }
        }
        internal void Fit()
        {
            int h = 0, w = 0;
            foreach (Control c in Controls) { h += c.Height; w = Math.Max(w, c.Width); }
            if (Dock == DockStyle.Top || Dock == DockStyle.Bottom) Height = h; else Width = Controls.Count == 0 ? 0 : w;
        }
    }

    public class UltraToolbarsManager : Component, ISupportInitialize
    {
        public UltraToolbarsManager() { Tools = new RootToolsCollection(this); Toolbars = new UltraToolbarsCollection(this); }
        public UltraToolbarsManager(IContainer container) : this() { container?.Add(this); }
        private Control container; private int initDepth;
        internal readonly List<UltraToolbarsDockArea> Areas = new List<UltraToolbarsDockArea>();
        public RootToolsCollection Tools { get; }
        public UltraToolbarsCollection Toolbars { get; }
        public Control DockWithinContainer { get { return container; } set { container = value; Rebuild(); } }
        public Type DockWithinContainerBaseType { get; set; }
        public int DesignerFlags { get; set; }
        public ToolbarStyle Style { get; set; }
        public Settings ToolbarSettings { get; } = new Settings();
        public Settings MenuSettings { get; } = new Settings();
        public RuntimeCustomizationOptions RuntimeCustomizationOptions { get; set; }
        public bool ShowQuickCustomizeButton { get; set; }
        public bool ShowToolTips { get; set; } = true;
        public int ShowFullMenusDelay { get; set; }
        public bool UseLargeImagesOnToolbar { get; set; }
        public bool LockToolbars { get; set; }
        public OptionSetsCollection OptionSets { get; } = new OptionSetsCollection();
        public Color ImageTransparentColor { get; set; }
        public Size ImageSizeLarge { get; set; } = new Size(32, 32);
        public Size ImageSizeSmall { get; set; } = new Size(16, 16);
        public MenuAnimationStyle MenuAnimationStyle { get; set; }
        public Appearance Appearance { get; set; } = new Appearance();
        public bool Enabled { get; set; } = true;
        public bool Visible { get { return visible; } set { visible = value; foreach (var a in Areas) a.Visible = value; } }
        private bool visible = true;
        public event ToolClickEventHandler ToolClick;
        public event ToolEventHandler ToolValueChanged;
        public event BeforeToolDropdownEventHandler BeforeToolDropdown;
        protected internal virtual void OnToolClick(ToolClickEventArgs e) { ToolClick?.Invoke(this, e); }

        // A tool takes no focus; a click on it validates first, as a move of the focus to the toolbars would, the control that has
        // the focus and each control around it up to the toolbars' own (an editor made of parts, a spin box with its text box, is
        // validated with its part), so that an edit typed into a box (a binding's value) is taken before the tool's handler runs
        // (Mono's ContainerControl.Validate is not implemented).
        internal void ValidateActiveControl()
        {
            Control form = container?.FindForm(), active = form;
            while (active is ContainerControl c && c.ActiveControl != null) active = c.ActiveControl;
            for (; active != null && active != form && active != container && !active.Contains(container); active = active.Parent)
            {
                if (!active.CausesValidation) continue;
                var e = new CancelEventArgs();
                Raise(active, "OnValidating", e);
                if (e.Cancel) return;
                Raise(active, "OnValidated", EventArgs.Empty);
            }
        }
        private static void Raise(Control c, string method, EventArgs e)
        {
            typeof(Control).GetMethod(method, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(c, new object[] { e });
        }
        protected internal virtual void OnToolValueChanged(ToolEventArgs e) { ToolValueChanged?.Invoke(this, e); }
        protected internal virtual void OnBeforeToolDropdown(BeforeToolDropdownEventArgs e) { BeforeToolDropdown?.Invoke(this, e); }
        public void BeginInit() { initDepth++; }
        public void EndInit() { if (--initDepth <= 0) { initDepth = 0; Rebuild(); } }

        // Makes the toolbars' strips afresh from the toolbars and their tools.
        internal void Rebuild()
        {
            if (initDepth > 0 || container == null) return;
            foreach (var a in Areas) { a.SuspendLayout(); a.Controls.Clear(); }
            var bars = new List<UltraToolbar>();
            foreach (UltraToolbar b in Toolbars) bars.Add(b);
            bars.Sort((x, y) => x.DockedRow != y.DockedRow ? x.DockedRow.CompareTo(y.DockedRow) : x.DockedColumn.CompareTo(y.DockedColumn));
            foreach (var b in bars)
            {
                if (!b.Visible) continue;
                var area = Area(b.DockedPosition);
                var strip = b.IsMainMenuBar ? new MenuStrip() : new ToolStrip();
                strip.Text = b.Text; strip.ShowItemToolTips = ShowToolTips; strip.Dock = DockStyle.Top;
                if (!b.IsMainMenuBar) strip.GripStyle = ToolStripGripStyle.Hidden;
                Fill(strip.Items, b.Tools, b.IsMainMenuBar);
                b.Strip = strip;
                area.Controls.Add(strip);
                strip.BringToFront();
            }
            foreach (var a in Areas) { a.ResumeLayout(); a.Fit(); }
        }

        private UltraToolbarsDockArea Area(DockedPosition p)
        {
            var a = Areas.Find(x => x.DockedPosition == p) ?? Areas.Find(x => x.DockedPosition == DockedPosition.Top);
            if (a != null) return a;
            a = new UltraToolbarsDockArea { DockedPosition = DockedPosition.Top };
            container.Controls.Add(a);
            a.ToolbarsManager = this;
            return a;
        }

        internal void Fill(ToolStripItemCollection items, ToolsCollectionBase tools, bool inMenu)
        {
            foreach (ToolBase t in tools)
            {
                if (t.InstanceProps.IsFirstInGroup && items.Count > 0) items.Add(new ToolStripSeparator());
                var item = t.CreateItem(inMenu);
                t.Item = item;
                t.UpdateItem(item, inMenu, this);
                items.Add(item);
            }
        }

        // Shows the shared state of every instance of a key again.
        internal void SyncKey(string key)
        {
            foreach (UltraToolbar b in Toolbars) Sync(b.Tools, key, b.IsMainMenuBar);
            foreach (ToolBase t in Tools) if (t is PopupMenuTool p) Sync(p.Tools, key, true);
        }
        private void Sync(ToolsCollectionBase tools, string key, bool inMenu)
        {
            foreach (ToolBase t in tools)
                if (t.Item != null && string.Equals(t.Key, key, StringComparison.OrdinalIgnoreCase))
                    t.UpdateItem(t.Item, inMenu || t.Item.IsOnDropDown, this);
        }
    }
}
