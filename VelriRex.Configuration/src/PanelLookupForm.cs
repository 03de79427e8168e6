using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using VelriRex.Languages;

namespace VelriRex.Configuration
{
    /// <summary>
    /// Picks panels for an activity link: the rows of FormDataSet (its filtered view) are listed and
    /// OK hands back the values of the chosen rows, in the table's column order, in ReturnResults;
    /// ReturnResult holds the first of them.
    /// </summary>
    public class PanelLookupForm : Form
    {
        private readonly DataGridView grid = new DataGridView
        {
            Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = true, RowHeadersVisible = false,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
        };
        private DataTable formDataSet;

        public PanelLookupForm()
        {
            Text = LanguageLoader.GetText("String_Panel");
            Size = new Size(420, 320);
            StartPosition = FormStartPosition.CenterParent;
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            Button cancel = new Button { Text = LanguageLoader.GetText("String_Cancel", "Cancel"), DialogResult = DialogResult.Cancel };
            Button ok = new Button { Text = LanguageLoader.GetText("String_OK", "OK"), DialogResult = DialogResult.OK };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            Controls.Add(grid);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
            ReturnResults = new List<object[]>();
            ReturnResult = new object[1];
            grid.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) { DialogResult = DialogResult.OK; } };
            FormClosing += (s, e) => { if (DialogResult == DialogResult.OK) TakeSelection(); };
        }

        /// <summary>The panels to choose from; its default view (filter and sort) is what is listed.</summary>
        public DataTable FormDataSet
        {
            get { return formDataSet; }
            set
            {
                formDataSet = value;
                grid.DataSource = value == null ? null : value.DefaultView;
            }
        }

        /// <summary>The first chosen row's values (null entries when nothing was chosen).</summary>
        public object[] ReturnResult { get; private set; }

        /// <summary>The chosen rows' values, in the order they are listed.</summary>
        public List<object[]> ReturnResults { get; private set; }

        private void TakeSelection()
        {
            ReturnResults.Clear();
            foreach (DataGridViewRow row in grid.SelectedRows.Cast<DataGridViewRow>().OrderBy(r => r.Index))
            {
                DataRowView view = row.DataBoundItem as DataRowView;
                if (view != null)
                    ReturnResults.Add(view.Row.ItemArray);
            }
            ReturnResult = ReturnResults.Count > 0 ? ReturnResults[0] : new object[1];
        }
    }
}
