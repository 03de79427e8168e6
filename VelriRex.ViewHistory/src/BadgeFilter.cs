using System;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Telratix.Common;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;

namespace VelriRex.ViewHistory
{
    /// <summary>
    /// The badge filter of the event history: badge, last and first name, department and
    /// partition. OK applies the values, Clear answers Retry (the filter is cleared), Cancel
    /// keeps the filter.
    /// </summary>
    public class BadgeFilter : Form
    {
        private readonly UltraTextEditor txtBadge = new UltraTextEditor(), txtLast = new UltraTextEditor(), txtFirst = new UltraTextEditor(), txtDept = new UltraTextEditor();
        private readonly UltraComboEditor cboPartition = new UltraComboEditor();

        public BadgeFilter()
        {
            Text = LanguageLoader.GetText("String_BadgeFilter");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new System.Drawing.Size(320, 190);
            TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };
            AddRow(table, "String_Badge", txtBadge);
            AddRow(table, "String_Last_Name", txtLast);
            AddRow(table, "String_First_Name", txtFirst);
            AddRow(table, "String_Dept", txtDept);
            AddRow(table, "String_Partition", cboPartition);
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(new UltraButton { Text = LanguageLoader.GetText("String_CancelShortCut"), DialogResult = DialogResult.Cancel });
            buttons.Controls.Add(new UltraButton { Text = LanguageLoader.GetText("String_Clear"), DialogResult = DialogResult.Retry });
            UltraButton ok = new UltraButton { Text = LanguageLoader.GetText("String_Ok"), DialogResult = DialogResult.OK };
            buttons.Controls.Add(ok);
            Controls.Add(table);
            Controls.Add(buttons);
            AcceptButton = ok;
            LoadPartitions();
        }

        private static void AddRow(TableLayoutPanel table, string captionKey, Control editor)
        {
            editor.Dock = DockStyle.Fill;
            table.Controls.Add(new UltraLabel { Text = LanguageLoader.GetText(captionKey), AutoSize = true, Anchor = AnchorStyles.Left });
            table.Controls.Add(editor);
        }

        /// <summary>The operator's partitions (all of them for the global administrator), after "none".</summary>
        private void LoadPartitions()
        {
            cboPartition.Items.Add(Guid.Empty.ToString(), string.Empty);
            try
            {
                QueryParamList list = new QueryParamList();
                list.AddParam("OperatorID", DbType.Guid, ClientData.CurrentOperator.OperatorId);
                Guid globalAdmin = ClientData.GetGlobalAdmin();
                DataSet ds = ClientData.GetResultSet(globalAdmin != Guid.Empty && ClientData.CurrentOperator.OperatorId == globalAdmin
                    ? "GetGlobalAdminPartitionLookup" : "assignedPartitionLookup", list);
                if (ds.GotData())
                    foreach (DataRow row in ds.Tables[0].Rows)
                        cboPartition.Items.Add(row["ValueMember"].ToString(), row["DisplayMember"].ToString());
            }
            catch (ClientData.MBLConnectionException) { }
            cboPartition.SelectedIndex = 0;
        }

        public void SetFilter(BadgeFilterClass filter)
        {
            txtBadge.Text = filter.Badge;
            txtLast.Text = filter.Last;
            txtFirst.Text = filter.First;
            txtDept.Text = filter.Dept;
            if (!string.IsNullOrEmpty(filter.Partition) && cboPartition.ValueList.FindByDataValue(filter.Partition) != null)
                cboPartition.Value = filter.Partition;
        }

        /// <summary>Writes the dialog's values into the filter; no partition chosen is the empty Guid.</summary>
        public void GetFilter(BadgeFilterClass filter)
        {
            filter.Badge = txtBadge.Text.Trim();
            filter.Last = txtLast.Text.Trim();
            filter.First = txtFirst.Text.Trim();
            filter.Dept = txtDept.Text.Trim();
            filter.Partition = Convert.ToString(cboPartition.Value ?? Guid.Empty);
            filter.PartitionName = cboPartition.SelectedIndex > 0 ? cboPartition.Text : string.Empty;
        }
    }
}
