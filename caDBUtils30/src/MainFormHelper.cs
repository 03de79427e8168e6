using System.Windows.Forms;
using Infragistics.Win.Misc;

namespace caDBUtils30
{
    /// <summary>
    /// Gives the main form's tab pages and group boxes the form's colours and font.
    /// </summary>
    public class MainFormHelper
    {
        private Form mainForm;

        public void SetMainForm(Form form)
        {
            mainForm = form;
        }

        public void SetTabControl(TabControl tabControl)
        {
            foreach (TabPage page in tabControl.TabPages)
            {
                page.BackColor = mainForm.BackColor;
            }
        }

        public void SetGroupBox(UltraExpandableGroupBox groupBox)
        {
            groupBox.Font = mainForm.Font;
            groupBox.BackColor = mainForm.BackColor;
        }
    }
}
