/*
 * Runs a WinForms tray window that hosts the wireless-lock socket server: the constructor checks
 * the licence and sets up the grid binding, Load subscribes to socket debug events and creates the
 * WLHelper, and from then on the helper's two callbacks drive what the window shows. Those
 * callbacks and SocketEvents can arrive on worker threads, so each UI update is first marshalled
 * to the UI thread with BeginInvoke, Invoke or InvokeIfRequired. The gateway grid is bound through
 * one BindingSource to helper.Gateways, and a row selection sets _selGateway. The drop-down menu
 * commands then act on _selGateway, mostly on thread-pool tasks. Event message ids also let the
 * helper close, restart or shut down the process.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Languages;
using VelriRex.KnownObjects;
using VelriRex.Logging;
using VelriRex.WirelessLocks.Common;
using VelriRex.WirelessLocks.Core;
using VelriRex.WirelessLocks.Core.ThreadSafe;
using VelriRex.WLSocketServer.Properties;
using System.Windows.Forms;
using System.Timers;
using System.Diagnostics;
using System.Collections.Generic;



namespace VelriRex.WLSocketServer
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Set to true only by the tray Shutdown item and by helper message 7, and reset by the
        /// Minimize button. MainForm_FormClosing asks for confirmation only while it is true.
        /// </summary>
        private bool shutdown;
        ILog _log;

        string[] _displayLog;

        /// <summary>
        /// The three delegate types give the event handlers a typed target, so they can re-post
        /// themselves to the UI thread with BeginInvoke or Invoke.
        /// </summary>
        public delegate void CommandMessageReceived(int MsgId, string[] s);
        public delegate void EventMessageReceived(int MsgId, string s);
        public delegate void ShowSocketEvents(string status);

        /// <summary>
        /// Created in StartSocketServer during Load. FormClosing, the restart path and the toolbar
        /// handlers all call into it, so they rely on Load having run first.
        /// </summary>
        WLHelper helper;

        /// <summary>
        /// Maximum characters per list-box entry in ShowSocketData. Longer socket messages are cut
        /// into pieces of this size.
        /// </summary>
        private int ChunkSize = 2500;

        /// <summary>
        /// Created lazily on the first restart message (id 4) and reused after that. It is a
        /// System.Timers.Timer, so Elapsed runs on a thread-pool thread, not on the UI thread.
        /// </summary>
        private System.Timers.Timer RestartTimer;
        ShowSocketEvents OnSocketEvents;

        /// <summary>
        /// Sits between helper.Gateways and dgMain. Replacing its DataSource rebinds the grid
        /// without touching dgMain.DataSource.
        /// </summary>
        System.Windows.Forms.BindingSource bsmmain;



        /// <summary>
        /// Runs before the window is shown. It hides the form and keeps it out of the taskbar, so
        /// at startup only the tray icon is visible.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();

            _log = Logger.GetLogger<MainForm>();
            SetGridView.SetGridViewProperties(ref dgMain);
            Hide();
            ShowInTaskbar = false;

            //events
            Load += MainForm_Load;
            FormClosing += MainForm_FormClosing;
            caWLServer.ShowBalloonTip(3000, "VelriRex Wireless Lock Server", "VelriRex Wireless Lock Server running in System Tray.", ToolTipIcon.Info);
            
            bsmmain = new BindingSource();

            dgMain.DataSource = bsmmain;

            OnSocketEvents = new ShowSocketEvents(ShowSocketData);

            // The client-data layer is configured here, before ValidLicense is called, and the
            // calls stay in this order.
            ClientData.AccessModule = System.Reflection.Assembly.GetExecutingAssembly();
            ClientData.ClientAppType = ClientAppType.WirelessSocketServer;
            ClientData.EnsureConnectionSetup(false, false);

            string sMessage = string.Empty;
            // On a failed licence check the message box blocks, then Environment.Exit ends the
            // whole process. The rest of the constructor and Load never run.
            if (!ClientData.ValidLicense("WLSocketServer", ref sMessage))
            {
                MessageBox.Show(LanguageLoader.GetText("String_Invalid_Lic"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Environment.Exit(Environment.ExitCode);
            }

            WindowState = FormWindowState.Minimized;
            tbLabelVersion.Text = $"[ Version : {Application.ProductVersion}]";
            if (_log.IsDebugEnabled)
            {
                _log.DebugFormat("Main Form Contructor completed");
            }

        }

        /// <summary>
        /// The socket debug subscription is made before the first ProcessMessage call, so the start
        /// banner reaches ShowSocketLog. The subscription also comes before StartSocketServer, so
        /// messages raised while the helper starts are shown.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            scmain.Panel2Collapsed = true;
            SocketEvents.OnSocketEvents += ShowSocketLog; //register for socket server debug log messages

            SocketEvents.ProcessMessage("====== Starting Socket Server - Debug Log =====");
            
            
            Text = LanguageLoader.GetText("Wireless_MainForm");
            toolbtnclose.Text = LanguageLoader.GetText("Wireless_btnMinimize");
            toolStrip1.Text = LanguageLoader.GetText("Wireless_Main_Status");
            scmain.Panel2Collapsed = false;

          

            // Creates the helper, which hooks up the gateway grid. Most other handlers in this
            // form dereference helper, so they depend on this call.
            StartSocketServer();
            if (_log.IsDebugEnabled)
            {
                _log.DebugFormat("MainForm_Load completed");
            }
            //tips display
            ToolTip ttp = new ToolTip();
            ttp.AutoPopDelay = 30000; // Display for 30 seconds.
            ttp.SetToolTip(this.rdoEvents, "display GatewayMonitorService.RaisePacketReceived(monitor port 10050) raised pkt data");
            ttp.SetToolTip(this.rdoDBCmds, "display event message raised from ProcessChangeDetectedMultiThread, which triggered from ChangeDetected event handler,\r\nthe ChangeDetected event is raised from process command fetched from table wireless.\r\nNote: the mesage displayed here is relate to gwcommands message, but in a differ format.");
            ttp.SetToolTip(this.checkBoxCommands, "check this box will allow WLHelp.ThreadTimer_Elapsed.FillCommandStatusLog gwcommands message display at lower right box; \r\nNote: ThreadTimer_Elapsed is gwCommandQueue process loop.");
            ttp.SetToolTip(this.checkBoxThreadMsg, "check this box will allow WLHelper.WriteToLog, Instance_OnEventReceived(0, xx) message display at upper right box;\r\nbut not handle(no display) message from OnSocketEvents, that from communicate from Host to Gateway(port 10001)");
            ttp.SetToolTip(this.buttonSaveFile, "Save upper right box text to WLSSLog.txt with to be selected Dir");
        }

        /// <summary>
        /// Called on the UI thread through the OnSocketEvents delegate. The list is emptied once it
        /// already holds more than 1000 entries, so it can pass 1000 by up to one message's worth
        /// of lines before the next clear.
        /// </summary>
        private void ShowSocketData(string status)
        {
            try
            {
                lboStatus.InvokeIfRequired(o =>
                {
                    if (o.Items.Count > 1000) //remove items already there
                        o.Items.Clear();

                    // Long messages are split into ChunkSize pieces. Chunks are added with x
                    // counting 0 to 10, and when x reaches 10 a marker line is added and the
                    // lambda returns. At most 11 chunks (27,500 characters) are kept, and the rest
                    // of the message is dropped.
                    if (status.Length > ChunkSize)
                    {
                        var texts = Split(status, ChunkSize);
                        int x = 0;

                        //Do not want to add too much text in the messages.
                        foreach (var message in texts)
                        {
                            o.Items.Add(message);
                            if (x == 10)
                            {
                                o.Items.Add(".. and.... more ....");   
                                return ;
                            }
                            x++;
                        }
                    }
                    else
                    {
                        o.Items.Add(status);
                    }
                });
            }
            catch
            {
            }
            if (_log.IsDebugEnabled)
            {
                _log.DebugFormat("ShowSocketData completed");
            }
        }

        /// <summary>
        /// Splits a string into chunks with a ceiling division. For a length of 6000 and a chunk
        /// size of 2500, (6000 + 2499) / 2500 = 3, giving chunks of 2500, 2500 and 1000 characters.
        /// An empty string yields no chunks.
        /// </summary>
        static IEnumerable<string> Split(string str, int chunkSize)
        {
            return Enumerable.Range(0, (str.Length + chunkSize - 1) / chunkSize)
                .Select(i => str.Substring(i * chunkSize, Math.Min(chunkSize, str.Length - i * chunkSize)));
        }

        /// <summary>
        /// Display Socket Events Log to UI
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShowSocketLog(object sender, SocketEventProcessArgs e)
        {
            if (this != null)
            {
                // Socket debug text is shown only while "Show Thread messages" is unchecked. Case
                // 0 of helper_OnEventMessageReceived writes to the same list only while it is
                // checked, so the check box chooses which of the two sources fills lboStatus.
                if (!checkBoxThreadMsg.Checked)
                    lboStatus.Invoke(this.OnSocketEvents, e.StatusInfo);
            }
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing goes ahead without a prompt when running as a service or when shutdown is
            // false. Only a close begun by Shutdown or message 7 asks for confirmation, and
            // answering No cancels it.
            if (ProtocolHelper.IsService || !shutdown || MessageBox.Show(LanguageLoader.GetText("Wireless_Main_Close"), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                // The helper is shut down before the process is ended with Environment.Exit.
                helper.HelperShutdown();
                Application.ExitThread();
                Environment.Exit(0);
                e.Cancel = false;
            }
            else
                e.Cancel = true;
        }

        /// <summary>
        /// The Minimize button hides the form rather than closing it. The form has ControlBox
        /// turned off, so the tray menu or the helper are the only ways to close it.
        /// </summary>
        private void toolbtnclose_Click(object sender, EventArgs e)
        {
            shutdown = false;
            Hide();
            WindowState = FormWindowState.Minimized;
        }

        private void showToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowMainWindow();
        }

        private void shutdownToolStripMenuItem_Click(object sender, EventArgs e)
        {
            shutdown = true;
            Close();
        }

        private void caWLServer_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            ShowMainWindow();
        }

        /// <summary>
        /// Show window when called from Tray
        /// </summary>
        private void ShowMainWindow()
        {
            // Show is called only when the window is minimized, which is the state the Minimize
            // button leaves it in. Activate and Focus run in every case, so an already visible
            // window is brought to the front.
            try
            {
                if (WindowState == FormWindowState.Minimized)
                {
                    Show();
                    WindowState = FormWindowState.Normal;
                }
                Activate();
                Focus();
                ShowInTaskbar = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void StartSocketServer()
        {

            helper = new WLHelper();
            helper.OnEventMessageReceived += helper_OnEventMessageReceived;
            helper.OnCommandMessageUpdate += helper_OnCommandMessageUpdate;
            
            // The grid is bound only when the helper has a gateway list. Column hiding needs
            // generated columns, so it runs only when binding produced at least one row.
            if (helper.Gateways != null)
            {
                bsmmain.DataSource = helper.Gateways;
                if (dgMain.Rows.Count > 0)
                    HideColumns();
            }
            if (_log.IsDebugEnabled)
            {
                _log.DebugFormat("StartSocketServer completed");
            }
        }

        /// <summary>
        /// Command queue updates. If called off the UI thread, the handler re-posts itself with
        /// BeginInvoke and returns, so the switch always runs on the UI thread.
        /// </summary>
        void helper_OnCommandMessageUpdate(int MsgId, string[] s)
        {
            if (this.InvokeRequired)
            {
                CommandMessageReceived fn = helper_OnCommandMessageUpdate;
                this.BeginInvoke(fn, new Object[] { MsgId, s });
                return;
            }

            switch (MsgId)
            {
                // Id 0 replaces the whole command list with the lines in s, but only while "Show
                // Commands" is checked.
                case 0: //total cmds equeued and left to process.
                    try
                    {
                        if (checkBoxCommands.Checked)
                        {
                            lblCommands.Items.Clear();

                            foreach (string str in s)
                                lblCommands.Items.Add(str);
                        }
                    }
                    catch
                    {
                    }
                    break;
                case 1:
                    try
                    {
                        // Id 1 overwrites only the second line with s[0]. If the list has fewer
                        // than two lines, or s is empty, the exception is swallowed and nothing
                        // changes.
                        if (checkBoxCommands.Checked)
                            lblCommands.Items[1] = s[0];
                    }
                    catch
                    {
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Dispatches helper events by id: 0 thread log, 1 received events, 2 reload gateways, 3
        /// close, 4 delayed restart, 5 messenger label, 6 database commands, 7 immediate exit. Off
        /// the UI thread it re-posts itself with BeginInvoke. The debug log after the if/else runs
        /// on both paths.
        /// </summary>
        void helper_OnEventMessageReceived(int MsgId, string s)
        {
            if (this.InvokeRequired)
            {
                EventMessageReceived fn = helper_OnEventMessageReceived;
                this.BeginInvoke(fn, new Object[] { MsgId, s });
            }
            else
            {
                switch (MsgId)
                {
                    case 0:
                        try
                        {
                            if (checkBoxThreadMsg.Checked)
                            {
                                if (lboStatus.Items.Count > 1000) //remove items already there
                                    lboStatus.Items.Clear();
                                lboStatus.Items.Add(s);
                            }
                        }
                        catch
                        {
                        }
                        break;
                    case 1:
                        try
                        {
                            if (rdoEvents.Checked)
                            {
                                // The event list keeps at most about 100 lines. It is cleared once
                                // it passes 100, and each entry is prefixed with the local time.
                                if (listBoxEvents.Items.Count > 100) //remove items already there
                                    listBoxEvents.Items.Clear();
                                listBoxEvents.Items.Add(DateTime.Now.ToString() + " : " + s);
                            }
                        }
                        catch
                        {
                        }
                        break;
                    case 2:
                        helper.ModifyGateways(helper.Workstation);
                        break;
                    case 3:
                        // Goes through MainForm_FormClosing, so a prompt appears only if shutdown
                        // is currently true.
                        Close();
                        break;
                    case 4:
                        {
                            // The helper is prepared at once, and DoRestart follows 10 s later.
                            // AutoReset false makes the timer fire once. Removing the handler
                            // before adding it keeps repeated id-4 messages from stacking several
                            // Elapsed subscriptions.
                            helper.PrepareForRestart();
                            if (RestartTimer == null)
                                RestartTimer = new System.Timers.Timer();
                            RestartTimer.AutoReset = false;
                            RestartTimer.Interval = 10000;
                            RestartTimer.Elapsed -= RestartTimer_Elapsed;
                            RestartTimer.Elapsed += RestartTimer_Elapsed;
                            RestartTimer.Enabled = true;
                            break;

                        }
                    case 5:
                        try
                        {
                            tbLabelMessenger.Text = s;
                        }
                        catch
                        {
                        }
                        break;
                    case 6:
                        try
                        {
                            if (rdoDBCmds.Checked)
                            {
                                if (listBoxEvents.Items.Count > 100) //remove items already there
                                    listBoxEvents.Items.Clear();
                                listBoxEvents.Items.Add(DateTime.Now.ToString() + " : " + s);
                            }
                        }
                        catch
                        {
                        }
                        break;
                    case 7:
                        try
                        {
                            // Exits directly without going through FormClosing, so no confirmation
                            // is shown. Setting shutdown beforehand only affects a close that is
                            // already in progress.
                            shutdown = true;
                            helper.HelperShutdown();
                            Application.ExitThread();
                            Environment.Exit(0);
                        }
                        catch
                        {
                        }
                        break;
                    default:
                        break;
                }
            }
            if (_log.IsDebugEnabled)
            {
                _log.DebugFormat("helper_OnEventMessageReceived completed");
            }
            
        }

        /// <summary>
        /// Disables the timer and detaches the handler before restarting, so a later id-4 message
        /// starts from a clean timer. This runs on a thread-pool thread.
        /// </summary>
        void RestartTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            RestartTimer.Enabled = false;
            RestartTimer.Elapsed -= RestartTimer_Elapsed;
            helper.DoRestart();
        }

        /// <summary>
        /// All columns are hidden first, then five named columns are shown in a fixed order. The
        /// bound gateway type must expose every one of these names, or the name lookup fails.
        /// </summary>
        private void HideColumns()
        {
            if (dgMain.Columns.Count > 0)
            {
                for (int i = 0; i < dgMain.Columns.Count; i++)
                    dgMain.Columns[i].Visible = false;

                dgMain.Columns["MacAddress"].Visible = true;
                dgMain.Columns["IPAddress"].Visible = true;
                dgMain.Columns["GatewayStatus"].Visible = true;
                dgMain.Columns["FirmwareVersion"].Visible = true;
                dgMain.Columns["GatewayStatus"].HeaderText = LanguageLoader.GetText("String_Status");
                dgMain.Columns["FirmwareVersion"].HeaderText = LanguageLoader.GetText("String_Version");
                dgMain.Columns["IsOnline"].Visible = true;
                dgMain.Columns["IsOnline"].HeaderText = LanguageLoader.GetText("String_Online");

                dgMain.Columns["MacAddress"].DisplayIndex = 1;
                dgMain.Columns["IPAddress"].DisplayIndex = 2;
                dgMain.Columns["FirmwareVersion"].DisplayIndex = 3;
                dgMain.Columns["GatewayStatus"].DisplayIndex = 4;
                dgMain.Columns["IsOnline"].DisplayIndex = 5;
            }
        }

        private void statusStrip1_DoubleClick(object sender, EventArgs e)
        {
            if (scmain.Panel2Collapsed)
                scmain.Panel2Collapsed = false;
            else
                scmain.Panel2Collapsed = true;
        }

        /// <summary>
        /// The designer wires both the "Show Thread messages" and "Show Commands" check boxes to
        /// this handler. Either click offers to clear lboStatus, whatever the new check state is.
        /// </summary>
        private void checkBoxThreadMsg_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show("Do you want to clear all commands ?", "Clear Commands", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    lboStatus.Items.Clear();
            }
            catch
            {
            }
        }

        private async void toolStripButtonUpdateGW_Click(object sender, EventArgs e)
        {
            if (helper.Gateways != null)
                if (MessageBox.Show("This could take few seconds to minutes to update all gateways and locks status, Do you want to proceed ?",
                                                "Update Gateway Status",
                                                MessageBoxButtons.YesNo,
                                                MessageBoxIcon.Question) == DialogResult.Yes)
                {

                    // The rebind happens only after the fixed 15 s wait. If helper.Gateways is
                    // null, nothing is requested and only the debug log runs.
                    Cursor.Current = Cursors.WaitCursor;
                    helper.RequestStatusUpdate();
                    // The list is rebound 15 s later. The wait does not block the UI thread, so
                    // the window keeps repainting meanwhile.
                    await Task.Delay(15000);
                    Cursor.Current = Cursors.Default;
                    //required to refresh gateway list
                    bsmmain.DataSource = helper.Gateways;
                }
            if (_log.IsDebugEnabled)
            {
                _log.DebugFormat("toolStripButtonUpdateGW_Click completed");
            }
           
        }

        private void listBoxEvents_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (MessageBox.Show("Do you want to clear all commands ?", "Clear Commands", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                listBoxEvents.Items.Clear();
        }

        private void lboStatus_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (MessageBox.Show("Do you want to clear all commands ?", "Clear Commands", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    lboStatus.Items.Clear();
            }
            catch
            {
            }
        }

        private void buttonSaveFile_Click(object sender, EventArgs e)
        {
            // "WLSSLog.txt" is the default name in the dialog. This StreamWriter constructor
            // overwrites an existing file rather than appending to it.
            saveFileDialog1.FileName = "WLSSLog.txt";
            if (saveFileDialog1.ShowDialog() != DialogResult.OK)//File name is chosen here. 
                return;
            //This code will save your text on a text file.
            using (StreamWriter writer = new StreamWriter(saveFileDialog1.FileName)) //Saving the file as same name as what is chosen above.
            {
                foreach (var obj in lboStatus.Items) //This is called a for each loop. It will keep going until it runs out of items
                {
                    writer.WriteLine(obj.ToString()); //Writes each item to the text file.
                }
            }
        }

        /// <summary>
        /// Records the gateway for the menu commands. It takes the first gateway whose MACAddress
        /// equals the selected row's value. When no row is selected, the previous choice stays in
        /// place.
        /// </summary>
        private void dgMain_SelectionChanged(object sender, EventArgs e)
        {
            if (dgMain.SelectedRows.Count > 0)
            {
                string sMac = dgMain.SelectedRows[0].Cells["MACAddress"].Value.ToString();

                _selGateway = helper.Gateways.FirstOrDefault(p => p.MACAddress == sMac);
            }
        }

        /// <summary>
        /// Null until a row has been selected. Every drop-down menu command does nothing while it
        /// is null.
        /// </summary>
        ThreadSafeGateway _selGateway = null;

        private void requestGatewayStatusToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_selGateway != null)
            {
                // The gateway call runs on a thread pool thread via StartNew with an unused state
                // argument. The continuation is scheduled back on the UI context but does nothing.
                // The same pattern is used by the next five menu handlers.
                Task.Factory.StartNew(obj =>
                {
                    _selGateway.RequestGatewayStatus();
                    return true;
                },
                0).ContinueWith(results =>
                {
                    return;
                }, TaskScheduler.FromCurrentSynchronizationContext());
            }

        }

        private void requestLockStatusToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_selGateway != null)
            {
                Task.Factory.StartNew(obj =>
                {
                    _selGateway.RetrieveLockAndRepeaterStatus(false);
                    return true;
                },
                0).ContinueWith(results =>
                {
                    return;
                }, TaskScheduler.FromCurrentSynchronizationContext());
            }

        }

        private void requestRepeaterStatusToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_selGateway != null)
            {
                Task.Factory.StartNew(obj =>
                {
                    _selGateway.SendLockStatusUpdateRequest(true, null);
                    return true;
                },
                0).ContinueWith(results =>
                {
                    return;
                }, TaskScheduler.FromCurrentSynchronizationContext());
            }
        }

        private void writeGatewayConfigToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_selGateway != null)
            {
                Task.Factory.StartNew(obj =>
                {
                    _selGateway.SendConfigToGateway();
                    return true;
                },
                0).ContinueWith(results =>
                {
                    return;
                }, TaskScheduler.FromCurrentSynchronizationContext());
            }
        }

        private void writeRepeaterConfigToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_selGateway != null)
            {
                Task.Factory.StartNew(obj =>
                {
                    _selGateway.SendRepeaterConfigToGateway();
                    return true;
                },
                0).ContinueWith(results =>
                {
                    return;
                }, TaskScheduler.FromCurrentSynchronizationContext());
            }
        }

        private void setClockToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_selGateway != null)
            {
                Task.Factory.StartNew(obj =>
                {
                    _selGateway.SetClockOnLocks();
                    return true;
                },
                0).ContinueWith(results =>
                {
                    return;
                }, TaskScheduler.FromCurrentSynchronizationContext());
            }
        }

        private void writeLockConfigToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_selGateway != null)
            {
                // Unlike the other menu commands, this call runs on the UI thread, so the window
                // waits for it. Any result other than ConfiguredSuccessfully is reported as a
                // failed connection.
                var r = _selGateway.CheckGatewayConnection();
                if (r == GatewayResponse.ConfiguredSuccessfully)
                {
                    MessageBox.Show("Connection to " + _selGateway.MACAddress + " : " + _selGateway.IPAddress + " is good.");
                }
                else
                {
                    MessageBox.Show("Connection to " + _selGateway.MACAddress + " : " + _selGateway.IPAddress + " FAILED !!!. Please try again.");
                }
            }

        }

        private void writeIPTableToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // The null check runs inside the task, so it uses whatever gateway is selected when
            // the task starts, not necessarily the one selected when the menu was clicked.
            Task.Run(() =>
            {
                if (_selGateway != null)
                {
                    _selGateway.UpdateServerIPToGateway();
                }

                return;
            });
        }
    }
}
