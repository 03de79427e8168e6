// Stand-in for Infragistics.Web.UI.NavigationControls (WebDataMenu, WebExplorerBar and their items) and
// Infragistics.Web.UI.LayoutControls (WebTab): not served by any registry. The menu renders its items as links
// that post back with the item's key (raising ItemClick), after the page's client ItemClick handler, if any, lets them; the explorer bar and the tab strip render their
// groups' and tabs' captions, the tab strip also the selected tab's page (ContentUrl) or the controls put on it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.Web.UI.NavigationControls
{
    public class NavItem
    {
        public string Key { get; set; }
        public string Text { get; set; }
        public string Value { get; set; }
        public string NavigateUrl { get; set; }
        public string ImageUrl { get; set; }
        public string ToolTip { get; set; }
        public string CssClass { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public bool Selected { get; set; }
        public bool Expanded { get; set; }
        public bool IsSeparator { get; set; }
        public override string ToString() { return Text; }
    }

    public class DataMenuItemCollection : List<DataMenuItem>
    {
        /// <summary>Searches these items and their children, depth first.</summary>
        public DataMenuItem FindDataMenuItemByKey(string key)
        {
            foreach (DataMenuItem i in this)
            {
                if (i.Key == key) return i;
                DataMenuItem c = i.Items.FindDataMenuItemByKey(key);
                if (c != null) return c;
            }
            return null;
        }
        public DataMenuItem FindItemByKey(string key) { return FindDataMenuItemByKey(key); }
    }

    [ParseChildren(true, "Items")]
    public class DataMenuItem : NavItem
    {
        [PersistenceMode(PersistenceMode.InnerDefaultProperty)]
        public DataMenuItemCollection Items { get; } = new DataMenuItemCollection();
        public DataMenuItemCollection ChildItems { get { return Items; } }
    }

    public class DataMenuItemEventArgs : EventArgs
    {
        public DataMenuItemEventArgs(DataMenuItem item) { Item = item; }
        public DataMenuItem Item { get; }
    }

    public delegate void DataMenuItemEventHandler(object sender, DataMenuItemEventArgs e);

    public class MenuClientEvents
    {
        public string ItemClick { get; set; }
        public string Initialize { get; set; }
    }

    [ParseChildren(true, "Items")]
    [PersistChildren(false)]
    public class WebDataMenu : WebControl, IPostBackEventHandler
    {
        public WebDataMenu() : base(HtmlTextWriterTag.Div) { }

        [PersistenceMode(PersistenceMode.InnerDefaultProperty)]
        public DataMenuItemCollection Items { get; } = new DataMenuItemCollection();
        public MenuClientEvents ClientEvents { get; } = new MenuClientEvents();
        public bool IsSubMenu { get; set; }
        public Orientation GroupOrientation { get; set; } = Orientation.Horizontal;

        public event DataMenuItemEventHandler ItemClick;

        public void RaisePostBackEvent(string eventArgument)
        {
            DataMenuItem item = Items.FindDataMenuItemByKey(eventArgument);
            if (item != null && item.Enabled && Enabled) ItemClick?.Invoke(this, new DataMenuItemEventArgs(item));
        }

        protected override object SaveViewState()
        {
            var all = new List<DataMenuItem>();
            Flatten(Items, all);
            return new Pair(base.SaveViewState(), all.Select(i => new Triplet(i.Text, i.Enabled, i.Visible)).ToArray());
        }

        protected override void LoadViewState(object savedState)
        {
            var p = savedState as Pair;
            base.LoadViewState(p?.First);
            var all = new List<DataMenuItem>();
            Flatten(Items, all);
            if (p?.Second is Triplet[] s)
                for (int i = 0; i < s.Length && i < all.Count; i++) { all[i].Text = (string)s[i].First; all[i].Enabled = (bool)s[i].Second; all[i].Visible = (bool)s[i].Third; }
        }

        private static void Flatten(DataMenuItemCollection items, List<DataMenuItem> all)
        {
            foreach (DataMenuItem i in items) { all.Add(i); Flatten(i.Items, all); }
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            RenderItems(writer, Items);
        }

        /// <summary>An item's click: the page's client handler gets the item's key first; when it answers false nothing is posted back.</summary>
        private string ItemScript(DataMenuItem i)
        {
            string postBack = Page.ClientScript.GetPostBackEventReference(this, i.Key ?? string.Empty);
            return "javascript:" + (string.IsNullOrEmpty(ClientEvents.ItemClick) ? postBack : "if (" + ClientEvents.ItemClick + "('" + i.Key + "') !== false) " + postBack);
        }

        private void RenderItems(HtmlTextWriter writer, DataMenuItemCollection items)
        {
            foreach (DataMenuItem i in items.Where(x => x.Visible))
            {
                if (i.IsSeparator) { writer.Write(" | "); continue; }
                if (!string.IsNullOrEmpty(i.ToolTip)) writer.AddAttribute(HtmlTextWriterAttribute.Title, i.ToolTip);
                if (!string.IsNullOrEmpty(i.Key)) writer.AddAttribute("data-key", i.Key);
                if (i.Enabled && Enabled)
                    writer.AddAttribute(HtmlTextWriterAttribute.Href, !string.IsNullOrEmpty(i.NavigateUrl) ? ResolveClientUrl(i.NavigateUrl) : Page == null ? "#" : ItemScript(i));
                else
                {
                    // what the link does once the page's script enables it
                    writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
                    if (Page != null && string.IsNullOrEmpty(i.NavigateUrl)) writer.AddAttribute("data-href", ItemScript(i));
                }
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "menuItem");
                writer.RenderBeginTag(HtmlTextWriterTag.A);
                writer.WriteEncodedText(i.Text ?? i.Key ?? string.Empty);
                writer.RenderEndTag();
                writer.Write(" ");
                RenderItems(writer, i.Items);
            }
        }
    }

    public class ExplorerBarItem : NavItem { }

    public class ExplorerBarGroup : NavItem
    {
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public List<ExplorerBarItem> Items { get; } = new List<ExplorerBarItem>();
    }

    [ParseChildren(true)]
    [PersistChildren(false)]
    public class WebExplorerBar : WebControl
    {
        public WebExplorerBar() : base(HtmlTextWriterTag.Div) { }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public List<ExplorerBarGroup> Groups { get; } = new List<ExplorerBarGroup>();

        protected override void RenderContents(HtmlTextWriter writer)
        {
            foreach (ExplorerBarGroup g in Groups.Where(x => x.Visible))
            {
                writer.RenderBeginTag(HtmlTextWriterTag.Div);
                writer.WriteEncodedText(g.Text ?? string.Empty);
                writer.RenderEndTag();
            }
        }
    }
}

namespace Infragistics.Web.UI.LayoutControls
{
    public class ContentPane
    {
        public string ContentUrl { get; set; }
    }

    public class ContentTabItem
    {
        /// <summary>The controls the page puts on the tab; the tab strip shows them while the tab is selected.</summary>
        internal readonly TabContent Content = new TabContent();
        public ControlCollection Controls { get { return Content.Controls; } }
        public Control FindControl(string id) { return Content.FindControl(id); }
        public ContentPane ContentPane { get; } = new ContentPane();
        public string Key { get; set; }
        public string Text { get; set; }
        public string ContentUrl { get; set; }
        public string CssClass { get; set; }
        public string ToolTip { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Hidden { get; set; }
        public override string ToString() { return Text; }
    }

    public class TabSelectedIndexChangedEventArgs : EventArgs
    {
        public TabSelectedIndexChangedEventArgs(int oldIndex, int newIndex) { OldIndex = oldIndex; NewIndex = newIndex; }
        public int OldIndex { get; }
        public int NewIndex { get; }
    }

    internal class TabContent : Control, INamingContainer { }

    public delegate void TabSelectedIndexChangedEventHandler(object sender, TabSelectedIndexChangedEventArgs e);

    /// <summary>The tab strip: its tabs' captions, the selected one marked; a click posts back its index.</summary>
    [ParseChildren(true)]
    [PersistChildren(false)]
    public class WebTab : WebControl, IPostBackEventHandler
    {
        public WebTab() : base(HtmlTextWriterTag.Div) { }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public List<ContentTabItem> Tabs { get; } = new List<ContentTabItem>();

        public int SelectedIndex
        {
            get { return (int?)ViewState["SelectedIndex"] ?? 0; }
            set { ViewState["SelectedIndex"] = value; }
        }

        public event TabSelectedIndexChangedEventHandler SelectedIndexChanged;

        /// <summary>Puts each tab's own controls in the page's control tree.</summary>
        private void AddTabContents()
        {
            foreach (ContentTabItem t in Tabs)
                if (t.Content.Parent == null) Controls.Add(t.Content);
        }

        protected override void OnLoad(EventArgs e) { AddTabContents(); base.OnLoad(e); }
        protected override void OnPreRender(EventArgs e) { AddTabContents(); base.OnPreRender(e); }

        public void RaisePostBackEvent(string eventArgument)
        {
            int old = SelectedIndex, index;
            if (!int.TryParse(eventArgument, out index) || index == old || index < 0 || index >= Tabs.Count) return;
            SelectedIndex = index;
            SelectedIndexChanged?.Invoke(this, new TabSelectedIndexChangedEventArgs(old, index));
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            for (int i = 0; i < Tabs.Count; i++)
            {
                ContentTabItem t = Tabs[i];
                if (t.Hidden) continue;
                writer.AddAttribute(HtmlTextWriterAttribute.Class, i == SelectedIndex ? "tab selected" : "tab");
                if (t.Enabled && Page != null) writer.AddAttribute(HtmlTextWriterAttribute.Href, Page.ClientScript.GetPostBackClientHyperlink(this, i.ToString()));
                writer.RenderBeginTag(HtmlTextWriterTag.A);
                writer.WriteEncodedText(t.Text ?? string.Empty);
                writer.RenderEndTag();
                writer.Write(" ");
            }
            ContentTabItem selected = SelectedIndex >= 0 && SelectedIndex < Tabs.Count ? Tabs[SelectedIndex] : null;
            selected?.Content.RenderControl(writer);
            string url = selected?.ContentPane.ContentUrl ?? selected?.ContentUrl;
            if (!string.IsNullOrEmpty(url))
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Src, ResolveClientUrl(url));
                writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "100%");
                writer.AddStyleAttribute(HtmlTextWriterStyle.Height, "600px");
                writer.RenderBeginTag(HtmlTextWriterTag.Iframe);
                writer.RenderEndTag();
            }
        }
    }
}
