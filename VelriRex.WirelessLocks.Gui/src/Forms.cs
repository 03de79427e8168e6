using System;
using System.Data;
using System.Drawing;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using System.Windows.Forms;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.WirelessLocks.Core;
using VelriRex.WirelessLocks.Core.ThreadSafe;
using Telratix.NetworkUtils;

namespace VelriRex.WirelessLocks.Gui
{
    public delegate void ShowSocketEvents(string status);

    /// <summary>
    /// Status a lock record is given when a gateway table is handed to another gateway.
    /// </summary>
    public enum LockProximityStatus : byte
    {
        DONOTHING = 0
    }

    /// <summary>
    /// A local network interface offered for the gateway search, shown by its address.
    /// </summary>
    public class NetInterfaceClass
    {
        public string IPAddress { get; set; }
        public NetworkInterface NetInterface { get; set; }
    }

    /// <summary>
    /// Watches the mouse and keyboard messages of the application so that an idle window can be
    /// closed; TheMoved is raised on each of them.
    /// </summary>
    public class GlobalMouseHandler : IMessageFilter
    {
        public delegate void MouseMovedEvent();
        public event MouseMovedEvent TheMoved;
        public int _idleTicks;

        public bool PreFilterMessage(ref Message m)
        {
            // WM_MOUSEMOVE, WM_LBUTTONDOWN, WM_KEYDOWN
            if (m.Msg == 0x200 || m.Msg == 0x201 || m.Msg == 0x100)
            {
                _idleTicks = Environment.TickCount;
                MouseMovedEvent handler = TheMoved;
                if (handler != null)
                    handler();
            }
            return false;
        }
    }

    /// <summary>
    /// A gateway search in the background: the modules answering the discovery query, or with ping
    /// every address of the interface's /16 over TCP. Cancel stops reporting.
    /// </summary>
    public class GatewaySearch
    {
        private volatile bool _cancelled;
        public event EventHandler<DeviceFoundEventArgs> Found;
        public event EventHandler Completed;

        public void Start(bool sweep, IPAddress local)
        {
            byte[] prefix = local.GetAddressBytes();
            Task.Factory.StartNew(() =>
            {
                LormerioDeviceFinder finder = sweep ? new LormerioFullDeviceFinder(prefix[0], prefix[1], true) : new LormerioDeviceFinder(false);
                finder.LormerioDeviceFound += (s, e) => { if (!_cancelled && Found != null) Found(this, e); };
                if (sweep)
                {
                    var done = new System.Threading.ManualResetEvent(false);
                    ((LormerioFullDeviceFinder)finder).SearchComplete += (s, e) => done.Set();
                    ((LormerioFullDeviceFinder)finder).Start();
                    while (!done.WaitOne(500) && !_cancelled) { }
                }
                else
                    finder.FindDevice(string.Empty);
                if (Completed != null)
                    Completed(this, EventArgs.Empty);
            });
        }

        public void Cancel()
        {
            _cancelled = true;
        }
    }

    /// <summary>
    /// Asks the password and the time zone of a gateway being added.
    /// </summary>
    public class GatewayPassword : Form
    {
        public TextBox txtPwd;
        public ComboBox cboTimeZone;

        public GatewayPassword()
        {
            Text = LanguageLoader.GetText("String_Password");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(320, 130);
            MaximizeBox = MinimizeBox = false;
            txtPwd = new TextBox { Location = new Point(110, 15), Width = 190, UseSystemPasswordChar = true, MaxLength = 6 };
            cboTimeZone = new ComboBox { Location = new Point(110, 50), Width = 190, DropDownStyle = ComboBoxStyle.DropDownList };
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(130, 90) };
            Button cancel = new Button { Text = LanguageLoader.GetText("String_Cancel"), DialogResult = DialogResult.Cancel, Location = new Point(220, 90) };
            Controls.AddRange(new Control[] {
                new Label { Text = LanguageLoader.GetText("String_Password"), Location = new Point(10, 18), AutoSize = true }, txtPwd,
                new Label { Text = LanguageLoader.GetText("String_Time_Zone"), Location = new Point(10, 53), AutoSize = true }, cboTimeZone, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            try
            {
                cboTimeZone.DataSource = ClientData.GetResultSet("zonelookup").Tables[0];
                cboTimeZone.DisplayMember = "DisplayMember";
                cboTimeZone.ValueMember = "ValueMember";
            }
            catch { }
        }
    }

    /// <summary>
    /// A small window telling what is being done while the caller blocks.
    /// </summary>
    public class LoadingForm1 : Form
    {
        private readonly Label _text = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };

        public LoadingForm1()
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 80);
            ControlBox = false;
            Controls.Add(_text);
        }

        public string ProcessingText
        {
            get { return _text.Text; }
            set { _text.Text = value; }
        }
    }

    /// <summary>
    /// A question with one option to tick; OptionStatus tells whether it was ticked.
    /// </summary>
    public class FormMessage : Form
    {
        private readonly CheckBox _option = new CheckBox { Location = new Point(15, 15), AutoSize = true };

        public bool OptionStatus { get { return _option.Checked; } }

        public DialogResult ShowMessage(string option, string caption, string text)
        {
            Text = caption;
            _option.Text = option;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 110);
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(230, 70) };
            Button cancel = new Button { Text = LanguageLoader.GetText("String_Cancel"), DialogResult = DialogResult.Cancel, Location = new Point(320, 70) };
            Controls.AddRange(new Control[] { _option, new Label { Text = text, Location = new Point(15, 42), AutoSize = true }, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            return ShowDialog();
        }
    }
}

namespace VelriRex.WirelessLocks.Gui.Forms
{
    /// <summary>
    /// Edits the routes of an expander; the gateway then gets its repeater table again.
    /// </summary>
    public class EditRepeater : Form
    {
        public EditRepeater(ThreadSafeRepeater repeater, ThreadSafeGateway gateway)
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(300, 130);
            NumericUpDown routeIn = new NumericUpDown { Location = new Point(120, 15), Maximum = 255, Value = repeater.RouteIn };
            NumericUpDown routeOut = new NumericUpDown { Location = new Point(120, 50), Maximum = 255, Value = repeater.RouteOut };
            Button ok = new Button { Text = "OK", Location = new Point(110, 90) };
            Button cancel = new Button { Text = LanguageLoader.GetText("String_Cancel"), DialogResult = DialogResult.Cancel, Location = new Point(200, 90) };
            ok.Click += (s, e) =>
            {
                repeater.RouteIn = (byte)routeIn.Value;
                repeater.RouteOut = (byte)routeOut.Value;
                QueryParamList p = QueryParamListStack.DequeueQueryParamList();
                p.AddParam("Cluster", DbType.Int32, gateway.Cluster);
                p.AddParam("ComPort", DbType.Int32, gateway.ComPortNum);
                p.AddParam("rfAddress", DbType.Int32, repeater.rfAddress);
                p.AddParam("Id", DbType.String, repeater.RepeaterId);
                p.AddParam("RouteIn", DbType.Int32, repeater.RouteIn);
                p.AddParam("RouteOut", DbType.Int32, repeater.RouteOut);
                p.AddParam("State", DbType.Int32, repeater.State);
                p.AddParam("RSSI", DbType.Int32, repeater.RSSI);
                p.AddParam("Status", DbType.Int32, repeater.Status);
                p.AddParam("FirmwareMajor", DbType.Int32, repeater.FirmwareMajor);
                p.AddParam("FirmwareMinor", DbType.Int32, repeater.FirmwareMinor);
                ClientData.UpdateRepeaterStatus(gateway.Cluster, gateway.ComPortNum, repeater.rfAddress, p);
                QueryParamListStack.EnqueueQueryParamList(p);
                gateway.SendRepeaterConfigToGateway();
                DialogResult = DialogResult.OK;
            };
            Controls.AddRange(new Control[] {
                new Label { Text = "Route in", Location = new Point(10, 18), AutoSize = true }, routeIn,
                new Label { Text = "Route out", Location = new Point(10, 53), AutoSize = true }, routeOut, ok, cancel });
            CancelButton = cancel;
        }
    }
}

namespace VelriRex.WirelessLocks.Gui
{
    /// <summary>
    /// The network settings of a gateway: address, DHCP or static with mask and default gateway,
    /// port and web login; OK sends them to the gateway.
    /// </summary>
    public class GatewayNetworkSetup : Form
    {
        public GatewayNetworkSetup(ThreadSafeGateway gateway)
        {
            Text = LanguageLoader.GetText("String_Network_Settings") + " - " + (gateway == null ? string.Empty : gateway.MACAddress);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(340, 270);
            TextBox ip = new TextBox { Text = gateway == null ? string.Empty : gateway.IPAddress }, mask = new TextBox { Text = "255.255.255.0" },
                router = new TextBox(), user = new TextBox { Text = "admin" }, password = new TextBox { UseSystemPasswordChar = true };
            CheckBox dhcp = new CheckBox { Text = "DHCP", AutoSize = true };
            NumericUpDown port = new NumericUpDown { Maximum = 65535, Value = gateway == null ? ThreadSafeGateway.DEFAULT_GATEWAY_PORT : gateway.GatewayPort };
            Control[] fields = { ip, dhcp, mask, router, port, user, password };
            string[] names = { "IP", "", "Subnet mask", "Gateway", "Port", "User", "Password" };
            for (int i = 0; i < fields.Length; i++)
            {
                Controls.Add(new Label { Text = names[i], Location = new Point(10, 13 + i * 30), AutoSize = true });
                fields[i].Location = new Point(120, 10 + i * 30);
                fields[i].Width = 200;
                Controls.Add(fields[i]);
            }
            Button ok = new Button { Text = "OK", Location = new Point(150, 230) };
            Button cancel = new Button { Text = LanguageLoader.GetText("String_Cancel"), DialogResult = DialogResult.Cancel, Location = new Point(240, 230) };
            ok.Click += (s, e) =>
            {
                if (gateway == null)
                    return;
                var setup = new GatewayNetworkSetupModel
                {
                    FiremareVersion = gateway.FirmwareVersion, DeviceIp = ip.Text, DhcpOrStatic = dhcp.Checked ? 0 : 1, SubNetMask = mask.Text,
                    DefaultGatewayIP = router.Text, DevicePort = (ushort)port.Value, UserName = user.Text, Password = password.Text
                };
                GatewayResponse resp = gateway.SendNetworkSetup(setup);
                MessageBox.Show(this, resp.ToString(), Text);
                if (resp == GatewayResponse.Success)
                    DialogResult = DialogResult.OK;
            };
            Controls.AddRange(new Control[] { ok, cancel });
            CancelButton = cancel;
        }
    }
}
