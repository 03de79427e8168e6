using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telratix.Common;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;

namespace VelriRex.GuardStation
{
    /// <summary>
    /// The event filter of the live events: all events, a category (any status of a device code),
    /// or one event class (its status and device code), from the event class definitions.
    /// </summary>
    public class EventsFilterForm : Form
    {
        private readonly TreeView tree = new TreeView { Dock = DockStyle.Fill, HideSelection = false };

        /// <summary>The status (-1 for a whole category, 0 for all events) and device code chosen.</summary>
        public event Action<int, int> FilterChanged;

        public EventsFilterForm()
        {
            Text = LanguageLoader.GetText("String_Filter", "Filter");
            Size = new Size(300, 420);
            ShowInTaskbar = false;
            Controls.Add(tree);
            TreeNode all = tree.Nodes.Add(LanguageLoader.GetText("String_AllEvents", "All Events"));
            all.Tag = new[] { 0, 0 };
            DataSet defs = ClientData.GetLiveEventResultSet("eventclassdefs", new QueryParamList());
            if (MiscUtils.GotData(defs))
                foreach (var cat in defs.Tables[0].AsEnumerable().GroupBy(r => MiscUtils.NullableIntToInt(r["DeviceCode"])))
                {
                    TreeNode catNode = all.Nodes.Add(((EventCats)cat.Key).ToString());
                    catNode.Tag = new[] { -1, cat.Key };
                    foreach (DataRow r in cat)
                        catNode.Nodes.Add(new TreeNode(LanguageLoader.GetText(r["LangEventClassName"].ToString())) { Tag = new[] { MiscUtils.NullableIntToInt(r["Status"]), cat.Key } });
                }
            all.Expand();
            tree.AfterSelect += (s, e) => { var codes = (int[])e.Node.Tag; if (FilterChanged != null) FilterChanged(codes[0], codes[1]); };
            FormClosing += (s, e) => { if (e.CloseReason == CloseReason.UserClosing) { e.Cancel = true; Hide(); if (FilterChanged != null) FilterChanged(0, 0); } };
        }

        /// <summary>The filter applies to the live events only.</summary>
        public void SelectedGridChanged(bool liveEvents)
        {
            tree.Enabled = liveEvents;
        }
    }
}
