/*
 * A modal dialog that gives one of a gateway's repeaters a new Id while keeping its radio address,
 * routes, state and firmware values. The constructor fills the drop-down with the gateway's
 * repeater Ids and preselects the one passed in. On the replace click the typed Id is normalized,
 * checked by ValidId and compared against every existing Id. The stored record is then rewritten
 * through ClientData.UpdateRepeaterStatus, and the matching in-memory repeater is renamed. The
 * dialog closes with OK on success or Abort on any failure, and stays open after a validation
 * message.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.WirelessLocks.Core.ThreadSafe;

namespace VelriRex.WirelessLocks.Gui
{
    public class ReplaceRepeater : Form
    {
        /// <summary>
        /// Supplies the repeater list, cluster and COM port used both for the drop-down and for the
        /// database update.
        /// </summary>
        private readonly ThreadSafeGateway _gateway;
        private ThreadSafeRepeater _repeater;

        private System.ComponentModel.IContainer components;
        private Button btnCancel;
        private Button btnAdd;
        private TextBox txtNewRepeater;
        private Label label1;
        private Label label15;
        private ComboBox cboRepeaterList;

        public ReplaceRepeater(ThreadSafeGateway gateway, ThreadSafeRepeater selectedRepeater)
        {
            InitializeComponent();

            _gateway = gateway;

            txtNewRepeater.Text = "";

            LoadRepeaterList(selectedRepeater.RepeaterId);
        }


        /// <summary>
        /// Adds every Id in gateway order and selects the entry equal to id under string.Compare,
        /// which is case-sensitive. If several match, the last one stays selected; if none match,
        /// nothing is selected.
        /// </summary>
        private void LoadRepeaterList(string id)
        {
            cboRepeaterList.Items.Clear();

            int i = 0;
            foreach (ThreadSafeRepeater rep in _gateway.Repeaters)
            {
                cboRepeaterList.Items.Add(rep.RepeaterId);

                if (string.Compare(rep.RepeaterId, id) == 0)
                {
                    cboRepeaterList.SelectedIndex = i;
                }

                i++;
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Reset to None so an early return after a message leaves the modal dialog open; only
            // the OK and Abort assignments below close it.
            DialogResult = DialogResult.None;

            // The normalized text is written back so the checks, the stored Id and the renamed
            // object all use it, e.g. "ab 12 cd 34" becomes "AB12CD34".
            txtNewRepeater.Text = txtNewRepeater.Text.Replace(" ", "").ToUpper();

            if (!ValidId(txtNewRepeater.Text))
            {
                MessageBox.Show("Not a valid Expander Id.");
                return;
            }

            // The comparison ignores case and covers every repeater, including the one being
            // replaced, so reusing any current Id is refused.
            foreach (ThreadSafeRepeater repeater in _gateway.Repeaters)
            {
                if (string.Compare(repeater.RepeaterId, txtNewRepeater.Text, true) == 0)
                {
                    MessageBox.Show("An existing Expander cannot be used.");
                    return;
                }
            }

            try
            {
                // With no selection SelectedIndex is -1 and this indexer throws; the empty catch
                // below turns that into Abort.
                string id = cboRepeaterList.Items[cboRepeaterList.SelectedIndex].ToString();

                // This match is exact and case-sensitive, unlike the duplicate check above.
                ThreadSafeRepeater rep = _gateway.Repeaters.FirstOrDefault(x => x.RepeaterId == id);

                if (rep != null)
                {

                    // Every value except Id is copied from the selected repeater, so the record
                    // keeps its radio address, routes and status under the new Id.
                    QueryParamList queryParams = QueryParamListStack.DequeueQueryParamList();
                    queryParams.AddParam("Cluster", DbType.Int32, _gateway.Cluster);
                    queryParams.AddParam("ComPort", DbType.Int32, _gateway.ComPortNum);
                    queryParams.AddParam("rfAddress", DbType.Int32, rep.rfAddress);
                    queryParams.AddParam("Id", DbType.String, txtNewRepeater.Text);
                    queryParams.AddParam("RouteIn", DbType.Int32, rep.RouteIn);
                    queryParams.AddParam("RouteOut", DbType.Int32, rep.RouteOut);
                    queryParams.AddParam("State", DbType.Int32, rep.State);
                    queryParams.AddParam("RSSI", DbType.Int32, rep.RSSI);
                    queryParams.AddParam("Status", DbType.Int32, rep.Status);
                    queryParams.AddParam("FirmwareMajor", DbType.Int32, rep.FirmwareMajor);
                    queryParams.AddParam("FirmwareMinor", DbType.Int32, rep.FirmwareMinor);

                    ClientData.UpdateRepeaterStatus(_gateway.Cluster, _gateway.ComPortNum, rep.rfAddress,
                        queryParams);

                    // Only the first repeater with the old Id is renamed, and only after the
                    // database update has returned without throwing.
                    foreach (ThreadSafeRepeater r in _gateway.Repeaters)
                    {
                        if (r.RepeaterId == id)
                        {
                            r.RepeaterId = txtNewRepeater.Text;
                            break;
                        }
                    }

                    DialogResult = DialogResult.OK;
                    return;
                }
            }
            catch (Exception) { }

            // Reached when the selected Id has no repeater or any step in the try block throws.
            DialogResult = DialogResult.Abort;
        }

        /// <summary>
        /// Eight hex digits whose checksum comes to zero are valid; anything else, or any
        /// exception, gives false. For 8 characters the loop runs (8+1)/2-1 = 3 times over
        /// characters 0-5, and the last statement reads characters 6 and 7.
        /// </summary>
        private bool ValidId(string id)
        {
            try
            {
                // The length check runs first; the hex parse then rejects any non-hex character,
                // so the checksum code only ever sees eight hex digits.
                if (id.Length != 8 || !uint.TryParse(id, System.Globalization.NumberStyles.HexNumber, null, out uint _))
                    return false;

                int checksum = 0;
                int len = id.Length;
                int i = 0;
                for (int k = 0; k < (len + 1) / 2 - 1; k++)
                {
                    checksum += ((((id[i++]) << 4) | (id[i++])) & 0x0F);
                }
                checksum -= ((((id[i++]) << 4) | (id[i++])) & 0x0F);
                return checksum == 0;
            }
            catch (Exception)
            {
                return false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            btnCancel = new Button();
            btnAdd = new Button();
            txtNewRepeater = new TextBox();
            label1 = new Label();
            label15 = new Label();
            cboRepeaterList = new ComboBox();
            SuspendLayout();
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(236, 119);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(110, 31);
            btnCancel.TabIndex = 27;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnAdd
            // 
            btnAdd.Location = new System.Drawing.Point(87, 119);
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new System.Drawing.Size(110, 31);
            btnAdd.TabIndex = 26;
            btnAdd.Text = "Replace Expander";
            btnAdd.UseVisualStyleBackColor = true;
            btnAdd.Click += new EventHandler(btnAdd_Click);
            // 
            // txtNewRepeater
            // 
            txtNewRepeater.Location = new System.Drawing.Point(159, 68);
            txtNewRepeater.Name = "txtNewRepeater";
            txtNewRepeater.Size = new System.Drawing.Size(132, 20);
            txtNewRepeater.TabIndex = 25;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(34, 73);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(94, 13);
            label1.TabIndex = 24;
            label1.Text = "New Expander ID:";
            // 
            // label15
            // 
            label15.AutoSize = true;
            label15.Location = new System.Drawing.Point(34, 26);
            label15.Name = "label15";
            label15.Size = new System.Drawing.Size(114, 13);
            label15.TabIndex = 23;
            label15.Text = "Expander To Replace:";
            // 
            // cboRepeaterList
            // 
            cboRepeaterList.DropDownStyle = ComboBoxStyle.DropDownList;
            cboRepeaterList.FormattingEnabled = true;
            cboRepeaterList.Location = new System.Drawing.Point(159, 22);
            cboRepeaterList.Name = "cboRepeaterList";
            cboRepeaterList.Size = new System.Drawing.Size(131, 21);
            cboRepeaterList.TabIndex = 22;
            // 
            // ReplaceRepeater
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(425, 176);
            Controls.Add(btnCancel);
            Controls.Add(btnAdd);
            Controls.Add(txtNewRepeater);
            Controls.Add(label1);
            Controls.Add(label15);
            Controls.Add(cboRepeaterList);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ReplaceRepeater";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Replace Repeater";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
