using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Plugin.Common;

namespace VelriRex.SystemSettings
{
    /// <summary>
    /// Lists the alert sound files of the workstation; the checked ones are deleted, and the
    /// dialog then answers Yes so that the screen reloads its sound lists.
    /// </summary>
    public class SoundFileList : Form
    {
        private readonly CheckedListBox lstSounds = new CheckedListBox { CheckOnClick = true, Location = new Point(12, 12), Size = new Size(296, 199) };

        public SoundFileList()
        {
            Text = LanguageLoader.GetText("SystemSettings_SoundFiles");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(320, 256);
            foreach (string file in Directory.GetFiles(FolderPath.GetSoundFilesPath()))
                lstSounds.Items.Add(Path.GetFileName(file));
            var btnRemove = new UltraButton { Text = LanguageLoader.GetText("String_Remove"), Location = new Point(140, 220), Size = new Size(80, 25) };
            var btnClose = new UltraButton { Text = LanguageLoader.GetText("String_Close"), DialogResult = DialogResult.Cancel, Location = new Point(228, 220), Size = new Size(80, 25) };
            btnRemove.Click += btnRemove_Click;
            Controls.AddRange(new Control[] { lstSounds, btnRemove, btnClose });
            CancelButton = btnClose;
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (lstSounds.CheckedItems.Count == 0 ||
                PluginBase.ShowMessageYesNo(LanguageLoader.GetText("String_DeletePrompt"), LanguageLoader.GetText("String_Confirmation")) != DialogResult.Yes)
                return;
            foreach (string name in lstSounds.CheckedItems)
                File.Delete(Path.Combine(FolderPath.GetSoundFilesPath(), name));
            DialogResult = DialogResult.Yes;
        }
    }
}
