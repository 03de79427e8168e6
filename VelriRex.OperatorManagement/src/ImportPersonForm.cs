using System;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;

namespace VelriRex.OperatorManagement
{
    /// <summary>
    /// Picks a person from the personnel list for the operator screen's Import button: the names
    /// typed narrow the list (they match the start of the names), and the chosen row fills the
    /// names and phone number that the operator screen copies.
    /// </summary>
    public class ImportPersonForm : Form
    {
        public UltraTextEditor txtLastName = new UltraTextEditor();
        public UltraTextEditor txtFirstName = new UltraTextEditor();
        public string phoneno;
        private readonly UltraGrid grdPersons = new UltraGrid();

        public ImportPersonForm()
        {
            Text = LanguageLoader.GetText("String_ImportPersonnelAmp");
            Width = 520;
            Height = 420;
            StartPosition = FormStartPosition.CenterParent;
            FlowLayoutPanel top = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 34 };
            UltraButton btnSearch = new UltraButton { Text = LanguageLoader.GetText("String_Search"), AutoSize = true };
            top.Controls.AddRange(new Control[] {
                new UltraLabel { Text = LanguageLoader.GetText("String_Last_Name"), AutoSize = true }, txtLastName,
                new UltraLabel { Text = LanguageLoader.GetText("String_First_Name"), AutoSize = true }, txtFirstName, btnSearch });
            FlowLayoutPanel bottom = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            Button btnCancel = new Button { Text = LanguageLoader.GetText("String_Toolbar_Cancel"), DialogResult = DialogResult.Cancel };
            Button btnOk = new Button { Text = LanguageLoader.GetText("String_Ok"), DialogResult = DialogResult.OK };
            bottom.Controls.AddRange(new Control[] { btnCancel, btnOk });
            grdPersons.Dock = DockStyle.Fill;
            Controls.AddRange(new Control[] { grdPersons, top, bottom });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            btnSearch.Click += (s, e) => Search();
            grdPersons.AfterRowActivate += (s, e) => TakeRow(grdPersons.ActiveRow);
            grdPersons.DoubleClickRow += (s, e) => { TakeRow(e.Row); DialogResult = DialogResult.OK; };
        }

        private void Search()
        {
            QueryParamList parameters = new QueryParamList();
            parameters.AddParam("LastName", DbType.String, txtLastName.Text + "%");
            parameters.AddParam("FrstName", DbType.String, txtFirstName.Text + "%");
            string error = null;
            DataSet ds = null;
            try
            {
                ds = ClientData.SqlQuery("SELECT PersonID, LastName, FrstName, Phone FROM Person WHERE LastName LIKE @LastName AND FrstName LIKE @FrstName ORDER BY LastName, FrstName", parameters, ref error);
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            if (!string.IsNullOrEmpty(error))
            {
                MessageBox.Show(error, LanguageLoader.GetText("String_Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            grdPersons.DataSource = ds != null && ds.Tables.Count > 0 ? ds.Tables[0] : null;
            if (grdPersons.DataSource != null)
            {
                grdPersons.DisplayLayout.Bands[0].Columns["PersonID"].Hidden = true;
                grdPersons.DisplayLayout.Bands[0].Columns["LastName"].Header.Caption = LanguageLoader.GetText("String_Last_Name");
                grdPersons.DisplayLayout.Bands[0].Columns["FrstName"].Header.Caption = LanguageLoader.GetText("String_First_Name");
                grdPersons.DisplayLayout.Bands[0].Columns["Phone"].Header.Caption = LanguageLoader.GetText("PersonnelView_Phone");
            }
        }

        private void TakeRow(UltraGridRow row)
        {
            if (row == null)
                return;
            txtLastName.Text = Convert.ToString(row.Cells["LastName"].Value);
            txtFirstName.Text = Convert.ToString(row.Cells["FrstName"].Value);
            phoneno = Convert.ToString(row.Cells["Phone"].Value);
        }
    }
}
