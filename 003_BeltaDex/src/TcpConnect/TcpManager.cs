using System;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using BeltaDex.Configuration;
using BeltaDex.Panels;
using BeltaDex.Properties;
using BrariLio.TcpConnect;
using MPPAdmin.Components;
using UnitConfig = BrariLio.Configuration.Config;

namespace BeltaDex.TcpConnect
{
    /// <summary>
    /// Connection dialog that MainForm shows at start, from Device > New and after a lost link
    /// (ManageConnection). It lists the units that answer UDP discovery (UdpBroadcastCom: mac, ip,
    /// mask, gateway, product code, serial) and sets a listed unit's network by UDP; it connects to
    /// a listed or typed address with TcpCom on DevicePort, or goes through the relay server
    /// (Settings.CloudAddress, "host" or "host:port") with ServerLogin and RemoteConnect.
    /// newConnectionEvent is raised once the dialog has closed on a new connection.
    /// </summary>
    public class TcpManager : Form
    {
        /// <summary>
        /// BrariLio port of the units: Config.defTcpPort unless the command line gives another.
        /// </summary>
        public static int DevicePort = UnitConfig.defTcpPort;

        public event Common.Common.NotifyEmpty newConnectionEvent;

        private bool isConnected;
        private bool isRemote;
        private bool newConnection;
        private string ipAddress;
        private string[] allDeviceList;
        private ComponentResourceManager resources;

        private IContainer components;
        private Label foundLabel;
        private ListView deviceList;
        private ColumnHeader ipCol;
        private ColumnHeader pCodeCol;
        private ColumnHeader serialCol;
        private Button searchButton;
        private Button netButton;
        private Label addrLabel;
        private TextBox addrBox;
        private Button connButton;
        private Button remoteButton;
        private Button exitButton;

        public bool IsConnected => isConnected;

        public bool IsRemoteConnection => isRemote;

        /// <summary>
        /// The unit's address, or the relay server's for a remote connection.
        /// </summary>
        public string IpAddress => ipAddress;

        /// <summary>
        /// Discovery answers (local) or RemoteConnect's device list (remote); null when none.
        /// </summary>
        public string[] AllDeviceList
        {
            get { return allDeviceList; }
            set { allDeviceList = value; }
        }

        public TcpManager()
        {
            InitializeComponent();
            Icon = ConfigTable.vendorList[Config.VendorCode].IcoName;
            AcceptButton = connButton;
        }

        /// <summary>
        /// Closes the current link; then connects to addr (a local switch or a unit's new address),
        /// or, with no address or no answer, shows this dialog again.
        /// </summary>
        public void ManageConnection(string addr)
        {
            Disconnect();
            if (addr != null && Connect(addr))
                return;
            if (!Visible)
                Show();
        }

        private void Disconnect()
        {
            if (isConnected)
            {
                try
                {
                    TcpCom.CloseConnection();
                }
                catch (Exception ex) when (ex is ObjectDisposedException || ex is SocketException)
                {
                }
            }
            isConnected = false;
            isRemote = false;
        }

        private bool Connect(string address)
        {
            isConnected = ConnectShowingProgress(address, DevicePort);
            if (!isConnected)
            {
                ShowMessage(string.Format(resources.GetString("msgNoAnswer"), address));
                return false;
            }
            isRemote = false;
            ipAddress = address;
            return true;
        }

        /// <summary>
        /// Connects while the "Connecting" popup shows; the popup is disposed rather than closed, as
        /// Mono drops a close while a modal dialog is the active form.
        /// </summary>
        private static bool ConnectShowingProgress(string host, int port)
        {
            PopupMessage popup = new PopupMessage(true, Resources.msgConnectInProgress) { StartPosition = FormStartPosition.CenterScreen };
            popup.Show();
            popup.Update();
            bool connected = new TcpCom().Connect(host, port);
            popup.Dispose();
            return connected;
        }

        private static void ShowMessage(string text)
        {
            PopupMessage popup = new PopupMessage(text) { StartPosition = FormStartPosition.CenterScreen };
            popup.ShowDialog();
            popup.Dispose();
        }

        /// <summary>
        /// Sends DISCOVERY and lists the answers.
        /// </summary>
        private void Search()
        {
            string[] found = new string[0];
            UdpBroadcastCom udp = new UdpBroadcastCom();
            try
            {
                udp.Discovery();
                found = udp.ListenToAnswer();
                udp.TerminateConn();
            }
            catch (SocketException)
            {
            }
            allDeviceList = found.Length > 0 ? found : null;
            deviceList.Items.Clear();
            foreach (string device in found)
            {
                string[] field = device.Split(',').Select(x => x.Trim()).ToArray();
                if (field.Length >= 6)
                    deviceList.Items.Add(new ListViewItem(new[] { field[1], field[4], field[5] }) { Tag = field });
            }
        }

        /// <summary>
        /// Ends the dialog on a new connection; newConnectionEvent follows once it is hidden.
        /// </summary>
        private void Done()
        {
            newConnection = true;
            if (Modal)
                DialogResult = DialogResult.OK;
            else
                Hide();
        }

        /// <summary>
        /// MainForm's Device > New opens the dialog also while ManageConnection shows it without a
        /// modal loop: that one is hidden first, as ShowDialog takes no visible form.
        /// </summary>
        public new DialogResult ShowDialog()
        {
            Hide();
            return base.ShowDialog();
        }

        private void ManagerVisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                // Mono's ShowDialog disables a form that was once shown without a modal loop.
                Enabled = true;
                // The dialog replaces the current session.
                Disconnect();
                Refresh();
                Search();
            }
            else if (newConnection)
            {
                // Posted, so that it runs once the dialog's own modal loop has ended.
                newConnection = false;
                BeginInvoke(new Action(() => newConnectionEvent?.Invoke()));
            }
        }

        /// <summary>
        /// Shown without a modal loop (ManageConnection), the dialog is hidden rather than disposed.
        /// </summary>
        private void ManagerClosing(object sender, FormClosingEventArgs e)
        {
            if (!Modal && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }

        private void DeviceSelected(object sender, EventArgs e)
        {
            netButton.Enabled = deviceList.SelectedItems.Count > 0;
            if (deviceList.SelectedItems.Count > 0)
                addrBox.Text = deviceList.SelectedItems[0].Text;
        }

        private void SearchButtonClick(object sender, EventArgs e) => Search();

        /// <summary>
        /// Network settings of the listed unit, sent by UDP; the list is read again afterwards.
        /// </summary>
        private void NetButtonClick(object sender, EventArgs e)
        {
            if (deviceList.SelectedItems.Count == 0)
                return;
            IPSettingsPanel panel = new IPSettingsPanel(true, (string[])deviceList.SelectedItems[0].Tag)
            {
                StartPosition = FormStartPosition.CenterParent
            };
            panel.NewIpAddrEvent += (addr, port) => addrBox.Text = addr;
            panel.ShowDialog(this);
            panel.Dispose();
            Search();
        }

        private void ConnButtonClick(object sender, EventArgs e)
        {
            string address = addrBox.Text.Trim();
            if (!IPAddress.TryParse(address, out IPAddress ip) || ip.AddressFamily != AddressFamily.InterNetwork)
            {
                ShowMessage(Resources.msgAddressNotValid);
                return;
            }
            if (Connect(address))
                Done();
        }

        /// <summary>
        /// Connects to the relay server of Settings.CloudAddress ("host" or "host:port"); says so
        /// when it does not answer. ChangeServer connects to the server the user sets through it.
        /// </summary>
        public static bool ConnectServer()
        {
            string[] server = Settings.Default.CloudAddress.Trim().Split(':');
            int port = server.Length > 1 && int.TryParse(server[1], out int p) ? p : UnitConfig.serverPort;
            bool connected = ConnectShowingProgress(server[0], port);
            if (!connected)
                ShowMessage(string.Format(new ComponentResourceManager(typeof(TcpManager)).GetString("msgNoAnswer"), Settings.Default.CloudAddress));
            return connected;
        }

        /// <summary>
        /// Remote connection: the relay server is connected, RemoteConnect logs in, lists the units
        /// and selects one (ServerConnectEvent false once the list exists); anything else closes
        /// the server link. A server that does not answer still leaves the login, whose Change
        /// server connects to another.
        /// </summary>
        private void RemoteButtonClick(object sender, EventArgs e)
        {
            ConnectServer();
            // a server link may be open from here on (ChangeServer's too): Disconnect closes it
            isConnected = true;
            bool selected = false;
            RemoteConnect remote = new RemoteConnect { IsServerConn = true, StartPosition = FormStartPosition.CenterScreen };
            remote.ServerConnectEvent += lost => selected = !lost && remote.DevList != null;
            remote.ShowDialog(this);
            remote.Dispose();
            if (!selected)
            {
                Disconnect();
                return;
            }
            isRemote = true;
            ipAddress = Settings.Default.CloudAddress.Trim().Split(':')[0];
            allDeviceList = remote.DevList;
            Done();
        }

        private void ExitButtonClick(object sender, EventArgs e) => Close();

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            resources = new ComponentResourceManager(typeof(TcpManager));
            foundLabel = new Label();
            deviceList = new ListView();
            ipCol = new ColumnHeader();
            pCodeCol = new ColumnHeader();
            serialCol = new ColumnHeader();
            searchButton = new Button();
            netButton = new Button();
            addrLabel = new Label();
            addrBox = new TextBox();
            connButton = new Button();
            remoteButton = new Button();
            exitButton = new Button();
            SuspendLayout();
            resources.ApplyResources(foundLabel, "foundLabel");
            foundLabel.Name = "foundLabel";
            deviceList.Columns.AddRange(new ColumnHeader[] { ipCol, pCodeCol, serialCol });
            deviceList.FullRowSelect = true;
            deviceList.HideSelection = false;
            deviceList.MultiSelect = false;
            deviceList.View = View.Details;
            resources.ApplyResources(deviceList, "deviceList");
            deviceList.Name = "deviceList";
            deviceList.SelectedIndexChanged += new EventHandler(DeviceSelected);
            resources.ApplyResources(ipCol, "ipCol");
            resources.ApplyResources(pCodeCol, "pCodeCol");
            resources.ApplyResources(serialCol, "serialCol");
            resources.ApplyResources(searchButton, "searchButton");
            searchButton.Name = "searchButton";
            searchButton.Click += new EventHandler(SearchButtonClick);
            resources.ApplyResources(netButton, "netButton");
            netButton.Enabled = false;
            netButton.Name = "netButton";
            netButton.Click += new EventHandler(NetButtonClick);
            resources.ApplyResources(addrLabel, "addrLabel");
            addrLabel.Name = "addrLabel";
            resources.ApplyResources(addrBox, "addrBox");
            addrBox.Name = "addrBox";
            resources.ApplyResources(connButton, "connButton");
            connButton.Name = "connButton";
            connButton.Click += new EventHandler(ConnButtonClick);
            resources.ApplyResources(remoteButton, "remoteButton");
            remoteButton.Name = "remoteButton";
            remoteButton.Click += new EventHandler(RemoteButtonClick);
            resources.ApplyResources(exitButton, "exitButton");
            exitButton.Name = "exitButton";
            exitButton.Click += new EventHandler(ExitButtonClick);
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(foundLabel);
            Controls.Add(deviceList);
            Controls.Add(searchButton);
            Controls.Add(netButton);
            Controls.Add(addrLabel);
            Controls.Add(addrBox);
            Controls.Add(connButton);
            Controls.Add(remoteButton);
            Controls.Add(exitButton);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "TcpManager";
            VisibleChanged += new EventHandler(ManagerVisibleChanged);
            FormClosing += new FormClosingEventHandler(ManagerClosing);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
