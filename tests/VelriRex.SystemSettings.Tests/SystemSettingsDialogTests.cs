using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using VelriRex.Languages;
using Xunit;

namespace VelriRex.SystemSettings.Tests
{
    /// <summary>The rules that the System Settings screen's dialogs check before they hand back an entry.</summary>
    public class SystemSettingsDialogTests
    {
        /// <summary>Clicks the dialog's OK button; returns the text of each message box it shows (closed at once).</summary>
        private static List<string> ClickOk(Form dialog)
        {
            var shown = new List<string>();
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != dialog && f.Visible);
                if (box == null) return;
                shown.Add(string.Join(" ", box.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                    .Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(box))));
                box.Close();
            };
            timer.Start();
            dialog.DialogResult = DialogResult.None;
            dialog.GetType().GetMethod("btnOk_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, new object[] { null, EventArgs.Empty });
            timer.Stop();
            return shown;
        }

        private static void Set(Form dialog, string field, string text)
        {
            ((Control)dialog.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).Text = text;
        }

        [Fact]
        public void ACentralStationNeedsItsNameAValidAddressAndAnAccountNotInUse()
        {
            var stations = new DataSet();
            DataTable table = stations.Tables.Add();
            table.Columns.Add("ValueMember");
            table.Columns.Add("DisplayMember");
            table.Columns.Add("accountNumber");
            table.Rows.Add(Guid.NewGuid().ToString(), "CS1", "1A2");
            var form = new CentralStationForm { CentralStationDs = stations, ServerName = "", AccountNumber = "1A2" };
            Set(form, "meIPAddress", "192.168.100.200");

            Assert.Contains(LanguageLoader.GetText("String_CentralStationServerName") + " " + LanguageLoader.GetText("String_CannotBeBlank"), ClickOk(form).Single());
            Assert.Equal(DialogResult.Retry, form.DialogResult);

            form.ServerName = "CS1";
            Set(form, "meIPAddress", "192.168.100.300");
            Assert.Contains(LanguageLoader.GetText("String_IPAddressValidation"), ClickOk(form).Single());

            Set(form, "meIPAddress", "192.168.100.200");
            Assert.Contains(LanguageLoader.GetText("String_Account_Use"), ClickOk(form).Single());

            form.AccountNumber = "1A3";
            Assert.Empty(ClickOk(form));
            Assert.NotEqual(DialogResult.Retry, form.DialogResult);
        }

        [Fact]
        public void AMessagingProviderNeedsANameAndAServerBeforeItIsAdded()
        {
            var form = new AddMessaging();
            Assert.Contains(LanguageLoader.GetText("String_ProviderNameCannotbeblank"), ClickOk(form).Single());
            Set(form, "txtSNPPHostName", "Pager Co");
            Assert.Contains(LanguageLoader.GetText("SystemSettings_ServerURL") + " " + LanguageLoader.GetText("String_CannotBeBlank"), ClickOk(form).Single());
            Assert.NotEqual(DialogResult.OK, form.DialogResult);

            Set(form, "txtSNPPServer", "snpp.example.org");
            Assert.Empty(ClickOk(form));
            Assert.Equal(DialogResult.OK, form.DialogResult);
        }

        [Fact]
        public void AMessageTemplateNeedsSubjectAndBodyAndAnEditChangesTheRowInPlace()
        {
            var templates = new DataTable();
            foreach (string c in new[] { "templateID", "subject", "body", "allowSNPP", "allowEmail", "allowSMS", "include" }) templates.Columns.Add(c);
            templates.Rows.Add(4, "Door forced", "Door {0} forced", true, false, false, 0);

            var form = new AddMessageTemplate(false);
            form.DoShowMessageTemplate(templates.Rows[0]);
            Set(form, "txtBody", " ");
            Assert.Contains(LanguageLoader.GetText("SystemSettings_MessageBody") + " " + LanguageLoader.GetText("String_CannotBeBlank"), ClickOk(form).Single());
            Set(form, "txtSubject", "");
            Assert.Contains(LanguageLoader.GetText("SystemSettings_MessageSubject"), ClickOk(form).Single());
            Assert.NotEqual(DialogResult.OK, form.DialogResult);

            Set(form, "txtSubject", " Door held ");
            Set(form, "txtBody", "Door {0} held open");
            Assert.Empty(ClickOk(form));
            Assert.Equal(0, form.DoEditMessageTemplate(ref templates, 0));
            Assert.Equal(1, templates.Rows.Count);
            Assert.Equal("Door held", templates.Rows[0]["subject"]);
            Assert.Equal("4", templates.Rows[0]["templateID"]);
        }
    }
}
