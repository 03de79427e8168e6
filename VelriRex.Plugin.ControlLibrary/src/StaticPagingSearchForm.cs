using System.ComponentModel;
using System.Data;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace VelriRex.Plugin.ControlLibrary
{
    /// <summary>
    /// The search window of a StaticPagingComboEditor whose list is longer than its MaxLimit: the
    /// combo's own rows, narrowed to those whose text starts with what is typed. Enter, OK or a
    /// double click selects the chosen row's value in the combo and closes with OK; Escape cancels.
    /// </summary>
    public class StaticPagingSearchForm : Form
    {
        private readonly StaticPagingComboEditor combo;
        private readonly TextBox txtSearch = new TextBox { Dock = DockStyle.Top };
        private readonly ListBox lstRows = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
        private readonly DataView rows;

        public StaticPagingSearchForm(StaticPagingComboEditor pCombo)
        {
            combo = pCombo;
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            KeyPreview = true;
            Button ok = new Button { Text = "Ok", Dock = DockStyle.Bottom };
            ok.Click += (s, e) => Accept();
            Controls.AddRange(new Control[] { lstRows, txtSearch, ok });

            rows = new DataView(((DataView)((IListSource)combo.DataSource).GetList()).Table);
            lstRows.DataSource = rows;
            lstRows.DisplayMember = combo.DisplayMember;
            lstRows.ValueMember = combo.ValueMember;
            if (combo.Value != null)
                lstRows.SelectedValue = combo.Value;

            txtSearch.TextChanged += (s, e) =>
            {
                rows.RowFilter = string.Format("[{0}] LIKE '{1}*'", combo.DisplayMember, Regex.Replace(txtSearch.Text.Replace("'", "''"), @"[\[\]*%]", "[$0]"));
                lstRows.SelectedIndex = rows.Count > 0 ? 0 : -1;
            };
            lstRows.DoubleClick += (s, e) => Accept();
            KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Return) Accept();
                else if (e.KeyCode == Keys.Escape) DialogResult = DialogResult.Cancel;
                else if (e.KeyCode == Keys.Down && txtSearch.Focused) lstRows.Focus();
            };
            Shown += (s, e) => txtSearch.Focus();
        }

        /// <summary>Selects the chosen row's value in the combo and closes with OK; without a row, nothing happens.</summary>
        private void Accept()
        {
            if (lstRows.SelectedIndex < 0)
                return;
            combo.Value = lstRows.SelectedValue;
            DialogResult = DialogResult.OK;
        }
    }
}
