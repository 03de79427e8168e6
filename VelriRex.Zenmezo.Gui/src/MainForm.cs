using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Threading;
using System.Windows.Forms;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Zenmezo.ConfigurationMgr;
using VelriRex.Zenmezo.Miscellaneous;
using VelriRex.Zenmezo.SolvetraPolling.DeviceProtocol;

namespace VelriRex.Zenmezo.Gui {

	/// <summary>
	/// The communications server run as a program instead of the service: the service's start,
	/// the panel status table on screen and served over remoting (ZENMEZOStat), and the server's
	/// messages below it.
	/// </summary>
	public class MainForm : Form {

		public static DataSet dsStatus = NewStatusSet();

		// status parameters and the columns they fill
		private static readonly string[,] StatusColumns = {
			{ "@Panel", "Panel" }, { "@Vers", "Version" }, { "@Status", "State" }, { "@MCards", "MaxCards" },
			{ "@UCards", "CardCnt" }, { "@MXact", "MaxXact" }, { "@Xacts", "Xacts" }, { "@MAg", "MaxAg" },
			{ "@UAg", "AgBlks" }, { "@XMem", "ExpMem" }, { "@io", "ExpIo" }, { "@MAlp", "MaxAlp" } };

		private readonly DataGridView grdStatus = new DataGridView();
		private readonly ListBox lstMessages = new ListBox();
		private ConfigManager config;
		private Thread configThread;
		private Thread startThread;
		private TcpChannel remoteChan;
		private volatile bool closing;

		public MainForm() {
			Text = "VelriRex Zenmezo Gui";
			ClientSize = new Size(900, 480);
			grdStatus.Dock = DockStyle.Fill;
			grdStatus.ReadOnly = true;
			grdStatus.AllowUserToAddRows = false;
			grdStatus.DataSource = dsStatus.Tables[0];
			lstMessages.Dock = DockStyle.Bottom;
			lstMessages.Height = 180;
			Controls.Add(grdStatus);
			Controls.Add(lstMessages);

			PanelBase.OnNotifyStatus += UpdateStatus;
			ConfigManager.OnNotifyStatus += UpdateStatus;
			caCommManager.OnNotifyDebugMessage += (s, msg) => ShowMessage(msg);
			caComPortBase.OnNotifyDebugMessage += (s, msg) => ShowMessage(msg);
		}

		private static DataSet NewStatusSet() {
			var dt = new DataTable("Status");
			foreach (string col in "Panel Version State TzBlks MaxCards CardCnt MaxXact Xacts MaxAg AgBlks ExpMem ExpIo Retries MaxAlp RetryFail ThreadCount PPS Flag".Split(' '))
				dt.Columns.Add(col, col == "Version" || col == "ExpIo" ? typeof(string) : col == "Flag" ? typeof(bool) : typeof(int));
			dt.PrimaryKey = new[] { dt.Columns["Panel"] };
			var ds = new DataSet();
			ds.Tables.Add(dt);
			return ds;
		}

		protected override void OnShown(EventArgs e) {
			base.OnShown(e);
			startThread = new Thread(StartServer) { IsBackground = true, Name = "Start" };
			startThread.Start();
		}

		/// <summary>
		/// The service's start: the SQL Server, the application server, the licence, this
		/// machine's server number, then the configuration manager and the status remoting.
		/// </summary>
		private void StartServer() {
			try {
				SystemSettings.DebugMode = false;
				while (!ConfigManager.StartLocalSqlServer()) {
					ShowMessage("SQL Server is starting, trying again ...");
					if (Wait(30000)) return;
				}
				ClientData.AccessModule = Assembly.GetExecutingAssembly();
				ClientData.ClientAppType = ClientAppType.HardwareCommunicationServer;
				ShowMessage("Connecting to the application server ...");
				while (!ClientData.EnsureConnectionSetup(false, false)) {
					ShowMessage("No connection to the application server, trying again ...");
					if (Wait(15000)) return;
				}
				ShowMessage("Connected to the application server.");
				string exMessage = string.Empty;
				if (!ClientData.ValidLicense("ZENMEZOServer", ref exMessage)) {
					ShowMessage("Invalid license: " + exMessage);
					return;
				}
				Utils.SetZenmezoWaitTime();
				int zenmezoNo = ClientData.GetZENMEZONo(VelriRex.KnownObjects.Constants.MachineName);
				if (zenmezoNo < 1) {
					ShowMessage("This machine is not a communications server.");
					return;
				}
				config = new ConfigManager();
				configThread = new Thread(config.StartExecute) { Name = "Config" };
				configThread.Start();
				SetupRemoting(zenmezoNo);
				ShowMessage("Communications server " + zenmezoNo + " started.");
			} catch (Exception ex) {
				ShowMessage(ex.Message);
			}
		}

		private bool Wait(int ms) {
			for (int i = 0; i < ms / 100 && !closing; i++)
				Thread.Sleep(100);
			return closing;
		}

		private void SetupRemoting(int zenmezoNo) {
			IDictionary prop = new Hashtable();
			prop["port"] = zenmezoNo + 5500;
			prop["name"] = "HSCStatusRemoting";
			remoteChan = new TcpChannel(prop, null, null);
			ChannelServices.RegisterChannel(remoteChan, false);
			RemotingConfiguration.ApplicationName = "ZENMEZORemoting";
			RemotingConfiguration.RegisterWellKnownServiceType(typeof(ZENMEZOStat), "ZenmezoStat", WellKnownObjectMode.Singleton);
		}

		private void ShowMessage(string msg) {
			if (!IsHandleCreated || closing) return;
			BeginInvoke((Action)(() => {
				lstMessages.Items.Add(DateTime.Now.ToString("HH:mm:ss ") + msg);
				if (lstMessages.Items.Count > 500) lstMessages.Items.RemoveAt(0);
				lstMessages.TopIndex = lstMessages.Items.Count - 1;
			}));
		}

		private void UpdateStatus(object sender, StatusEventArgs e) {
			if (IsHandleCreated && !closing)
				BeginInvoke((Action)(() => ApplyStatus(e.Param)));
		}

		/// <summary>
		/// A panel's row is added, filled from the parameters it carries or removed (@Status -1);
		/// the configuration manager's count of threads and packets goes into the first row.
		/// </summary>
		private static void ApplyStatus(QueryParamList param) {
			DataTable dt = dsStatus.Tables[0];
			lock (dt) {
				if (param.Item("@pps") != null) {
					if (dt.Rows.Count > 0) {
						dt.Rows[0]["ThreadCount"] = param.Item("@Status").ParamValue;
						dt.Rows[0]["PPS"] = param.Item("@pps").ParamValue;
						dt.Rows[0]["Flag"] = true;
					}
					return;
				}
				DataRow row = dt.Rows.Find(param.Item("@Panel").ParamValue);
				if (Convert.ToInt32(param.Item("@Status").ParamValue) == -1) {
					if (row != null) dt.Rows.Remove(row);
					return;
				}
				bool add = row == null;
				if (add) row = dt.NewRow();
				for (int i = 0; i < StatusColumns.GetLength(0); i++) {
					QueryParamObj obj = param.Item(StatusColumns[i, 0]);
					if (obj != null && obj.ParamValue != null)
						row[StatusColumns[i, 1]] = obj.ParamValue;
				}
				row["Flag"] = true;
				if (add) dt.Rows.Add(row);
			}
		}

		protected override void OnFormClosing(FormClosingEventArgs e) {
			closing = true;
			if (configThread != null && configThread.IsAlive) {
				config.ShutdownRequest(true);
				for (int i = 0; configThread.IsAlive && i < 20; i++) Thread.Sleep(1000);
				ClientData.DetachComServer();
			}
			if (remoteChan != null)
				ChannelServices.UnregisterChannel(remoteChan);
			base.OnFormClosing(e);
		}
	}
}
