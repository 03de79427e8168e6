using System;
using System.Drawing;
using System.Windows.Forms;
using VelriRex.BL.ClientDataHandler;
using VelriRex.DVR;
using VelriRex.DVR.Base;
using VelriRex.Languages;

namespace VelriRex.DVRConfiguration
{
    /// <summary>
    /// The DVR configuration window: a toolbar over the recorder settings panel. New, Edit, Save
    /// and Cancel drive the panel; Cameras opens the selected recorder's control in configuration
    /// mode below it and stores the camera list the recorder reports.
    /// </summary>
    public class FormConfig : Form
    {
        private readonly ConfigControl configControl = new ConfigControl { Dock = DockStyle.Fill };
        private readonly ToolStrip toolStrip = new ToolStrip();
        private readonly Panel panelRecorder = new Panel { Dock = DockStyle.Bottom, Height = 260, Visible = false };
        private readonly ToolStripLabel lblStatus = new ToolStripLabel();
        private ToolStripButton btnNew, btnEdit, btnSave, btnCancel, btnCameras;
        private BaseUserControl recorder;
        /// <summary>SaveDVRServer's type: 1 for a new recorder, 2 for an edited one.</summary>
        private int saveType;

        public FormConfig()
        {
            Text = LanguageLoader.GetText("DVR_Configuration");
            Size = new Size(900, 700);
            btnNew = AddButton(LanguageLoader.GetText("String_Add"), (s, e) => { if (configControl.AddNewServer()) SetEditing(1); });
            btnEdit = AddButton(LanguageLoader.GetText("String_Edit"), (s, e) => { configControl.PreserveIPAddress(); configControl.SetEditMode(true); SetEditing(2); });
            btnSave = AddButton(LanguageLoader.GetText("String_Save", "Save"), (s, e) => Save());
            btnCancel = AddButton(LanguageLoader.GetText("String_Cancel", "Cancel"), (s, e) => { configControl.CancelData(); configControl.SetEditMode(false); SetEditing(0); });
            toolStrip.Items.Add(new ToolStripSeparator());
            btnCameras = AddButton(LanguageLoader.GetText("String_Camera"), (s, e) => GetCameras());
            toolStrip.Items.Add(lblStatus);
            Controls.Add(configControl);
            Controls.Add(panelRecorder);
            Controls.Add(toolStrip);
            configControl.OnPushRestrictionPriv += restriction => btnEdit.Enabled = btnNew.Enabled = restriction == 0;
            Load += (s, e) =>
            {
                // Without the server's database the field security can't be read: the window opens with the message.
                try
                {
                    // The recorders listed are those of the signed-in operator's partitions: started alone, the window asks for a login.
                    if (ClientData.CurrentOperator == null && !LogIn()) { Close(); return; }
                    string operatorId = ClientData.CurrentOperator.OperatorId.ToString();
                    configControl.OperatorNumber = operatorId;
                    configControl.OperatorPartitioned = new DVRConfigurationClass().CheckOperatorParitioned(operatorId);
                    configControl.LoadDVRInformation();
                }
                catch (ClientData.MBLConnectionException ex) { lblStatus.Text = ex.Message.Replace(Environment.NewLine, " "); }
                SetEditing(0);
            };
        }

        /// <summary>Signs an operator in (ClientData.IsLoginValid) with the name and password asked for; false when cancelled.</summary>
        private bool LogIn()
        {
            var user = new TextBox { Left = 110, Top = 12, Width = 160 };
            var password = new TextBox { Left = 110, Top = 40, Width = 160, UseSystemPasswordChar = true };
            var ok = new Button { Text = "OK", Left = 110, Top = 72, DialogResult = DialogResult.OK };
            using (var login = new Form { Text = LanguageLoader.GetText("String_Login"), ClientSize = new Size(290, 106), FormBorderStyle = FormBorderStyle.FixedDialog,
                StartPosition = FormStartPosition.CenterScreen, AcceptButton = ok })
            {
                login.Controls.AddRange(new Control[] { new Label { Text = LanguageLoader.GetText("String_UserName", "User Name"), Left = 10, Top = 15 }, user,
                    new Label { Text = LanguageLoader.GetText("String_Password"), Left = 10, Top = 43 }, password, ok });
                while (login.ShowDialog() == DialogResult.OK)
                {
                    // The workstation's licence check, as the shell's login makes it, comes first.
                    string result = string.Empty;
                    if (!ClientData.ValidLicense("WorkstationCount", ref result))
                    {
                        MessageBox.Show(result, LanguageLoader.GetText("String_Invalid_Lic"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        break;
                    }
                    var oper = ClientData.IsLoginValid(user.Text, password.Text);
                    if (oper != null && oper.LoginAttempts == 0)
                        return true;
                    MessageBox.Show(LanguageLoader.GetText("Error_InvalidLogin"), LanguageLoader.GetText("String_Login"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            ClientData.CurrentOperator = null;
            return false;
        }

        private ToolStripButton AddButton(string text, EventHandler click)
        {
            var button = new ToolStripButton(text);
            button.Click += click;
            toolStrip.Items.Add(button);
            return button;
        }

        private void SetEditing(int type)
        {
            saveType = type;
            btnNew.Enabled = type == 0;
            btnEdit.Enabled = btnCameras.Enabled = type == 0 && configControl.GetDVRServerCount() > 0;
            btnSave.Enabled = btnCancel.Enabled = type != 0;
        }

        /// <summary>
        /// An edited recorder whose address changed loses its cameras first, if the operator
        /// agrees; otherwise nothing is saved.
        /// </summary>
        private void Save()
        {
            if (saveType == 2 && !configControl.DeleteExistngCamers())
                return;
            if (configControl.SaveDVRServer(configControl.DVRVendor, saveType))
            {
                configControl.SetEditMode(false);
                SetEditing(0);
                configControl.ActiveGridSelect();
            }
        }

        private void GetCameras()
        {
            if (recorder != null)
            {
                panelRecorder.Controls.Remove(recorder);
                recorder.Dispose();
            }
            recorder = new DVRControlManager().CreateDVRControl(configControl.OperatorNumber, (DVRTYPES)configControl.DVRVendor);
            if (recorder == null)
            {
                lblStatus.Text = DVRConfigurationClass.GetDVRName((DVRTYPES)configControl.DVRVendor);
                return;
            }
            recorder.Dock = DockStyle.Fill;
            recorder.OnCameraListReceived += SaveCameras;
            recorder.OnCameraListReceived2 += SaveCameras;
            panelRecorder.Controls.Add(recorder);
            panelRecorder.Visible = true;
            lblStatus.Text = LanguageLoader.GetText("String_Getting_Camera_List");
            ((IVideoInterface)recorder).Initialize(configControl.DVRServerID, 0, OpenMode.Configuration);
        }

        private void SaveCameras(DVRServerListClass servers)
        {
            bool saved = new DVRConfigurationClass().SaveDVRCameraList(servers);
            lblStatus.Text = string.Format("{0}: {1} {2}", servers[0].Dvr.ServerName, servers[0]._CameraList.Count, LanguageLoader.GetText("String_Camera"))
                + (saved ? "" : " - " + LanguageLoader.GetText("String_Failed", "failed"));
        }
    }
}
