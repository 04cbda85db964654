using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BeltaDex.Configuration;
using BeltaDex.Panels;
using BeltaDex.Properties;
using BeltaDex.TcpConnect;
using BrariLio.Command;
using BrariLio.TcpConnect;
using Suite.Tests.Support;
using Xunit;
using UdpConfig = BrariLio.Configuration.Config;
using Timer = System.Windows.Forms.Timer;

namespace Suite.Tests.BeltaDex
{
    /// <summary>
    /// 003's start against the stand-in's broadcast unit: the connection dialog (TcpManager) as
    /// MainForm shows it, with discovery, a typed address and the relay server, and the telltales.
    /// The dialogs it opens are driven while their modal loops run.
    /// </summary>
    [Collection("Device")]
    public class StartTests : IDisposable
    {
        readonly DeviceStandInProcess unit = new DeviceStandInProcess();
        readonly List<string> messages = new List<string>();
        int newConnections;

        public StartTests()
        {
            TcpManager.DevicePort = unit.Port;
            UdpConfig.discoveryAddress = "127.0.0.1";
            UdpConfig.discoveryRemotePort = unit.UdpPort;
            UdpConfig.discoveryLocalPort = 0;
        }

        public void Dispose()
        {
            try { TcpCom.CloseConnection(); } catch (Exception) { }
            TcpManager.DevicePort = UdpConfig.defTcpPort;
            UdpConfig.discoveryAddress = "255.255.255.255";
            UdpConfig.discoveryRemotePort = UdpConfig.discoveryLocalPort = UdpConfig.discoveryPort;
            unit.Dispose();
        }

        /// <summary>
        /// Runs the steps in order while modal loops run: each waits for a visible form of the type
        /// named, then acts on it (an action may open the next modal loop).
        /// </summary>
        void Steps(params (string form, Action<Form> act)[] steps)
        {
            var queue = new Queue<(string form, Action<Form> act)>(steps);
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                if (queue.Count == 0) { timer.Dispose(); return; }
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == queue.Peek().form);
                if (form == null) return;
                Action<Form> act = queue.Dequeue().act;
                // posted, so that a modal loop it opens does not hold this tick (Mono runs no tick inside another)
                form.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        act(form);
                    }
                    catch (Exception ex)
                    {
                        // a failed step ends every modal loop; Show rethrows it
                        failure = failure ?? ex;
                        queue.Clear();
                        foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible).Reverse().ToList())
                            f.Close();
                    }
                }));
            };
            timer.Start();
        }

        Exception failure;

        void Show(Form dialog)
        {
            dialog.ShowDialog();
            if (failure != null) throw new Exception("step failed", failure);
        }

        static T Find<T>(Control root, string name) where T : Control => (T)root.Controls.Find(name, true).Single();

        static void Click(Control root, string button) => Find<Button>(root, button).PerformClick();

        /// <summary>Closes a PopupMessage, keeping its text.</summary>
        (string, Action<Form>) Popup() => ("PopupMessage", f => { messages.Add(Find<Control>(f, "textMessage").Text); Click(f, "okButton"); });

        TcpManager NewManager()
        {
            var manager = new TcpManager();
            manager.newConnectionEvent += () => newConnections++;
            return manager;
        }

        static string UnitSerial()
        {
            var version = new GetVersion();
            Assert.True(Command.ExecuteCommand(version), version.Generated_error);
            return version.Serial;
        }

        [Fact]
        public void ADiscoveredUnitIsListedAndConnected()
        {
            // the unit is given this machine's address first (its UDP CONFIG)
            var udp = new UdpBroadcastCom();
            udp.Discovery();
            string mac = udp.ListenToAnswer().Single().Split(',')[0];
            udp.TerminateConn();
            udp.SetRemoteIP(mac, "127.0.0.1", "255.0.0.0", "127.0.0.2");

            using (TcpManager manager = NewManager())
            {
                Steps(("TcpManager", f =>
                {
                    ListView list = Find<ListView>(f, "deviceList");
                    Assert.Equal(new[] { "127.0.0.1", "1.00", "SN100001" }, list.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(x => x.Text));
                    list.Items[0].Selected = true;
                    Click(f, "connButton");
                }));
                Show(manager);
                Assert.Equal(1, newConnections);
                Assert.True(manager.IsConnected && !manager.IsRemoteConnection);
                Assert.Equal("127.0.0.1", manager.IpAddress);
                Assert.Single(manager.AllDeviceList);
                Assert.Equal("SN100001", UnitSerial());
            }
        }

        [Fact]
        public void ATypedAddressConnectsAndOneThatIsWrongOrSilentIsRefused()
        {
            int port = unit.Port;
            using (TcpManager manager = NewManager())
            {
                Steps(("TcpManager", f => { Find<TextBox>(f, "addrBox").Text = "127.0.0.300"; Click(f, "connButton"); }), Popup(),
                      ("TcpManager", f => { unit.Stop(); Find<TextBox>(f, "addrBox").Text = "127.0.0.1"; Click(f, "connButton"); }), Popup(),
                      ("TcpManager", f => { unit.Start(); Click(f, "connButton"); }));
                Show(manager);
                Assert.Equal(new[] { Resources.msgAddressNotValid, "No answer from 127.0.0.1." }, messages);
                Assert.Equal(1, newConnections);
                Assert.True(manager.IsConnected);
                Assert.Equal("SN100001", UnitSerial());
            }
        }

        [Fact]
        public void TheRelayServerLogsInListsAndSelectsTheUnit()
        {
            string server = Settings.Default.CloudAddress, user = Settings.Default.CloudUsername, password = Settings.Default.CloudPassword;
            Settings.Default.CloudAddress = "127.0.0.1:" + unit.RelayPort;
            Settings.Default.CloudUsername = unit.User;
            Settings.Default.CloudPassword = unit.Password;
            try
            {
                using (TcpManager manager = NewManager())
                {
                    Steps(("TcpManager", f => Click(f, "remoteButton")),
                          ("ServerLogin", f => Click(f, "connButton")),
                          ("RemoteConnect", f =>
                          {
                              ListView list = Find<ListView>(f, "deviceList");
                              Assert.Equal("SN100001", list.Items[0].SubItems[2].Text);
                              list.Items[0].Selected = true;
                              Click(f, "selectButton");
                          }));
                    Show(manager);
                    Assert.Equal(1, newConnections);
                    Assert.True(manager.IsConnected && manager.IsRemoteConnection);
                    Assert.Contains(manager.AllDeviceList, d => d != null && d.Contains("SN100001"));
                    Assert.Equal("SN100001", UnitSerial());
                }
            }
            finally
            {
                Settings.Default.CloudAddress = server;
                Settings.Default.CloudUsername = user;
                Settings.Default.CloudPassword = password;
                Settings.Default.Save();
            }
        }

        [Fact]
        public void TelltalesFollowTheGlobalStatus()
        {
            Assert.True(new TcpCom().Connect("127.0.0.1", unit.Port));
            var status = new GetGlobalStatus();
            Assert.True(Command.ExecuteCommand(status));
            using (var form = new Form())
            {
                var panel = new TelltalePanel { Dock = DockStyle.Fill };
                form.Controls.Add(panel);
                panel.Initialize(3, 4, 2);
                form.Show();
                // from the polling thread, as MainForm calls it; channels 3 and 4 disabled
                var thread = new Thread(() => panel.UpdateValues(status, new[] { true, true, false, false }, 5, 1));
                thread.Start();
                while (thread.IsAlive) Application.DoEvents();
                Color[] lamps = new[] { "IN1", "IN2", "OUT1", "OUT2", "OUT3", "CAM1", "CAM2" }.Select(n => Find<Label>(panel, n).BackColor).ToArray();
                Assert.Equal(new[] { ConfigTable.systemColorGreen, ConfigTable.systemColorRed, ConfigTable.systemColorGreen, ConfigTable.systemColorRed,
                    ConfigTable.systemColorGray, ConfigTable.systemColorGreen, ConfigTable.systemColorGray }, lamps);
                Assert.Equal("Services: 5 - " + Resources.stringDecode + ": 1", Find<Label>(panel, "serLabel").Text);
            }
        }
    }
}
