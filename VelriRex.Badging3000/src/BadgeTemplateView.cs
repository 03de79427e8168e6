using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Languages;

namespace VelriRex.Badging3000
{
    /// <summary>
    /// The badge template browser: the saved badge formats, found by a search key; a new one is designed, the chosen
    /// one edited in the badge designer or deleted.
    /// </summary>
    public class BadgeTemplateView : Form
    {
        private readonly TextBox txtSearchKey = new TextBox { Dock = DockStyle.Fill };
        private readonly ListBox lstTemplates = new ListBox { Dock = DockStyle.Fill, DisplayMember = "DisplayMember", ValueMember = "ValueMember" };
        private DataTable templates;

        public BadgeTemplateView()
        {
            Text = LanguageLoader.GetText("BadgeTemplateView_BadgeTemplate");
            Size = new Size(420, 460);
            StartPosition = FormStartPosition.CenterParent;
            var search = new TableLayoutPanel { Dock = DockStyle.Top, Height = 30, ColumnCount = 2 };
            search.Controls.Add(new Label { Text = LanguageLoader.GetText("BadgeTemplateView_lblSearchKey"), AutoSize = true, Anchor = AnchorStyles.Left });
            search.Controls.Add(txtSearchKey);
            var tasks = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            foreach (var task in new[] { Tuple.Create("String_Delete", (EventHandler)Delete), Tuple.Create("BadgeTemplateView_Edit", (EventHandler)Edit), Tuple.Create("BadgeTemplateView_New", (EventHandler)New) })
            {
                var button = new Button { Text = LanguageLoader.GetText(task.Item1), AutoSize = true };
                button.Click += task.Item2;
                tasks.Controls.Add(button);
            }
            Controls.Add(lstTemplates);
            Controls.Add(search);
            Controls.Add(tasks);
            txtSearchKey.TextChanged += (s, e) => Filter();
            lstTemplates.DoubleClick += Edit;
            Load += (s, e) => LoadTemplates();
        }

        private void LoadTemplates()
        {
            DataSet formats = ClientData.GetBadgeFormatLookup();
            templates = formats != null && formats.Tables.Count > 0 ? formats.Tables[0] : null;
            lstTemplates.DataSource = templates == null ? null : templates.DefaultView;
            Filter();
        }

        /// <summary>The templates whose name holds the search key.</summary>
        private void Filter()
        {
            if (templates != null)
                templates.DefaultView.RowFilter = "DisplayMember LIKE '%" + txtSearchKey.Text.Replace("'", "''").Replace("[", "[[]").Replace("%", "[%]").Replace("*", "[*]") + "%'";
        }

        private DataRowView Selected { get { return lstTemplates.SelectedItem as DataRowView; } }

        private void New(object sender, EventArgs e)
        {
            using (var designer = new BadgeDesignerView(false)) designer.ShowDialog(this);
            LoadTemplates();
        }

        private void Edit(object sender, EventArgs e)
        {
            if (Selected == null)
            {
                MessageBox.Show(LanguageLoader.GetText("BadgeTemplateView_SelectTemplateToEdit"), Text);
                return;
            }
            using (var designer = new BadgeDesignerView(Selected["ValueMember"].ToString(), Selected["DisplayMember"].ToString())) designer.ShowDialog(this);
            LoadTemplates();
        }

        private void Delete(object sender, EventArgs e)
        {
            if (Selected == null)
            {
                MessageBox.Show(LanguageLoader.GetText("BadgeTemplateView_SelectTemplateToDelete"), Text);
                return;
            }
            if (MessageBox.Show(LanguageLoader.GetText("BadgeTemplateView_SelectedTemplateDeleteMessage"), Text, MessageBoxButtons.YesNo) != DialogResult.Yes) return;
            string error = ClientData.DeleteEpiBadgeFormat(Selected["ValueMember"].ToString());
            if (!string.IsNullOrEmpty(error))
                MessageBox.Show(LanguageLoader.GetText("BadgeTemplateView_SelectedTemplateErrorMessage") + Environment.NewLine + error, Text);
            LoadTemplates();
        }
    }
}
