/*
 * Ui holds the shared lookup, click and wait helpers. InfoMenuTests drives the About, language and
 * software check dialogs, saving and restoring the user settings they change.
 * DeviceFactoryMenuTests connects to a DeviceStandInProcess for each test and drives the local and
 * remote unit selectors and the factory forms, reading the unit's state back with commands. The
 * software check serves a release file from a python3 http.server process on a free loopback port.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using BeltaDex.Common;
using BeltaDex.Configuration;
using BeltaDex.Panels;
using BeltaDex.Properties;
using BeltaDex.TcpConnect;
using BeltaDex.Testing;
using BrariLio.Command;
using BrariLio.TcpConnect;
using Suite.Tests.Support;
using Xunit;
using UdpConfig = BrariLio.Configuration.Config;

namespace Suite.Tests.BeltaDex
{
    static class Ui
    {
        /// <summary>
        /// Single throws when the name matches no control or more than one, which is stricter than
        /// AltUnit.Find.
        /// </summary>
        public static T Find<T>(Control root, string name) where T : Control => (T)root.Controls.Find(name, true).Single();

        public static void Click(Control root, string button) => Find<Button>(root, button).PerformClick();

        /// <summary>
        /// Pumps messages in 20 ms steps for up to 20 seconds, then asserts the condition.
        /// </summary>
        public static void WaitFor(Func<bool> done)
        {
            for (var watch = Stopwatch.StartNew(); !done() && watch.ElapsedMilliseconds < 20000; Thread.Sleep(20))
                Application.DoEvents();
            Assert.True(done());
        }
    }

    /// <summary>
    /// The Info menu's dialogs, created as MainForm creates them; in the "Device" collection so
    /// that no other test's forms run beside them.
    /// </summary>
    [Collection("Device")]
    public class InfoMenuTests
    {
        [Fact]
        public void AboutShowsNameVersionAndVendor()
        {
            using (var form = new AboutForm())
            {
                form.Show();
                // The three labels are compared in the order name, version, vendor.
                Assert.Equal(new[] { "BeltaDex", "Ver. " + Config.swVer, "Generic" },
                    new[] { "nameLabel", "versionLabel", "vendorLabel" }.Select(x => Ui.Find<Label>(form, x).Text));
            }
        }

        [Fact]
        public void LanguageChosenShowsOnTheNextStartAndKeepsTheOtherSettings()
        {
            // The language and UI culture are saved here and restored in finally, so later tests
            // keep their culture.
            string before = Settings.Default.UserLang;
            CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
            try
            {
                // a new profile: no user settings saved yet
                File.Delete(System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath);
                // Reloads so the settings object matches the file that was just deleted.
                Settings.Default.Reload();
                using (var form = new LangSelect())
                {
                    form.Show();
                    // Choosing the Italian button saves the language to the settings.
                    Ui.Click(form, "itButton");
                }
                // Reading the settings again picks up what the form saved, as a new start would.
                Settings.Default.Reload();
                // The next start applies the saved language as the UI culture.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(Settings.Default.UserLang);
                Assert.Equal("Uscire dal programma?", Resources.msgConfirmExit);
                // Saving the language must leave the other settings at their defaults.
                Assert.Equal(Settings.Default.Properties["SwCheckAddress"].DefaultValue, Settings.Default.SwCheckAddress);
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = culture;
                Settings.Default.UserLang = before;
                Settings.Default.Save();
            }
        }

        [Fact]
        public void SoftwareCheckAnswersNewerOrUpToDate()
        {
            // A unique folder for the served release file, deleted in finally.
            string folder = Path.Combine(Path.GetTempPath(), "release-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var listener = new TcpListener(IPAddress.Loopback, 0);
            // Binding port 0 lets the system choose a free port, which is read and released for
            // the server to use.
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            string address = Settings.Default.SwCheckAddress;
            // python3's http.server serves the folder on that port.
            using (var server = Process.Start(new ProcessStartInfo("python3", $"-m http.server {port} --bind 127.0.0.1 --directory \"{folder}\"") { UseShellExecute = false }))
                try
                {
                    // Waits until the server accepts connections before the check is run.
                    Ui.WaitFor(() => { try { new TcpClient("127.0.0.1", port).Close(); return true; } catch (SocketException) { return false; } });
                    Settings.Default.SwCheckAddress = $"http://127.0.0.1:{port}/release.txt";
                    File.WriteAllText(Path.Combine(folder, "release.txt"), "9.99\n");
                    // A newer release in the file makes the dialog report its version.
                    Assert.EndsWith("Ver. 9.99", Shown());
                    File.WriteAllText(Path.Combine(folder, "release.txt"), Config.swVer + "\n");
                    // The program's own version in the file gives the up-to-date message.
                    Assert.StartsWith("The program is up to date", Shown());
                }
                finally
                {
                    server.Kill();
                    Settings.Default.SwCheckAddress = address;
                    Directory.Delete(folder, true);
                }
        }

        static string Shown()
        {
            // The result of CheckNewSwVer builds the dialog; it is shown so that the label is
            // filled before it is read.
            using (var form = new NewSwVerInfo(UtilityMethods.CheckNewSwVer()))
            {
                form.Show();
                return Ui.Find<Label>(form, "infoLabel").Text;
            }
        }
    }

    /// <summary>
    /// The Device menu's unit selectors and the factory menu's jobs against the stand-in. The
    /// factory forms are created directly, as MainForm does once TestPw has passed; TestPw itself
    /// passes nothing.
    /// </summary>
    [Collection("Device")]
    public class DeviceFactoryMenuTests : IDisposable
    {
        readonly DeviceStandInProcess unit = new DeviceStandInProcess();

        public DeviceFactoryMenuTests()
        {
            Assert.True(new TcpCom().Connect("127.0.0.1", unit.Port));
        }

        public void Dispose()
        {
            // Some tests close the connection themselves; a second close throws
            // ObjectDisposedException, which is ignored.
            try { TcpCom.CloseConnection(); } catch (ObjectDisposedException) { }
            unit.Dispose();
        }

        static T Run<T>(T command) where T : Command
        {
            // The command's Generated_error becomes the failure message.
            Assert.True(Command.ExecuteCommand(command), command.Generated_error);
            return command;
        }

        [Fact]
        public void SwitchingToADiscoveredUnitRaisesItsAddress()
        {
            // Discovery is aimed at the unit's UDP port on loopback, and local port 0 lets the
            // system pick one; finally restores broadcast and the default port.
            UdpConfig.discoveryAddress = "127.0.0.1";
            UdpConfig.discoveryRemotePort = unit.UdpPort;
            UdpConfig.discoveryLocalPort = 0;
            try
            {
                var udp = new UdpBroadcastCom();
                udp.Discovery();
                // Gets the unit's answers to the discovery request.
                string[] found = udp.ListenToAnswer();
                udp.TerminateConn();
                string address = null;
                using (var form = new LocalDeviceSelect())
                {
                    // The list starts from the found answers and the address currently in use.
                    form.Initialize(found, "127.0.0.1");
                    form.LocalDeviceSwitch += (addr, port) => address = addr;
                    form.Show();
                    Ui.Find<ListView>(form, "deviceList").Items[0].Selected = true;
                    Ui.Click(form, "selectButton");
                }
                // The raised address is the one the unit reports about itself, not the loopback
                // address it was reached on.
                Assert.Equal("10.10.0.77", address);
            }
            finally
            {
                UdpConfig.discoveryAddress = "255.255.255.255";
                UdpConfig.discoveryRemotePort = UdpConfig.discoveryLocalPort = UdpConfig.discoveryPort;
            }
        }

        [Fact]
        public void SwitchingToARemoteUnitRaisesItsSerial()
        {
            TcpCom.CloseConnection();
            // Reconnects to the relay port and logs in with the unit's own user and password.
            Assert.True(new TcpCom().Connect("127.0.0.1", unit.RelayPort));
            Run(new LoginManager { User = unit.User, Password = unit.Password });
            // The relay's list as RemoteConnect builds it (its DevList); the stand-in's relay lists its one unit.
            string[] devList = Run(new ListDevice()).Device_serial.Select(s =>
            {
                Run(new SelectDevice { Device_serial = s });
                DeviceGetVersion v = Run(new DeviceGetVersion());
                return "-1," + v.Device_id + "," + v.Device_serial + "," + v.Device_version;
            }).ToArray();
            string current = Run(new GetVersion()).Serial, serial = null;
            using (var form = new RemoteDeviceSelect())
            {
                form.Initialize(devList, current);
                form.RemoteDeviceSwitch += s => serial = s;
                form.Show();
                Ui.Find<ListView>(form, "deviceList").Items[0].Selected = true;
                Ui.Click(form, "selectButton");
            }
            // Selecting the listed unit raises its serial.
            Assert.Equal("SN100001", serial);
        }

        [Fact]
        public void FactoryPasswordAcceptsNone()
        {
            using (var form = new TestPw())
            {
                form.Show();
                Ui.Find<TextBox>(form, "pwBox").Text = "password";
                // Any password is refused, so IsPwOk stays false.
                Ui.Click(form, "okButton");
                Assert.False(form.IsPwOk);
            }
        }

        [Fact]
        public void TunerTestReportsEachInput()
        {
            // The first eight input types of the reply, as bytes, decide which tuner tests the
            // form runs.
            byte[] inType = Run(new GetVersion()).Input_type.Take(8).Select(x => (byte)Convert.ToUInt16(x)).ToArray();
            var results = new Dictionary<int, bool>();
            using (var form = new TunerTest(inType))
            {
                // Records each input's result as the form reports it; a later report for the same
                // input overwrites the earlier one.
                form.TunerTestEnded += (input, passed) => results[input] = passed;
                form.Show();
                ((TunerTerConfig)Ui.Find<PropertyGrid>(form, "terGrid").SelectedObject).Frequency = 482000;
                ((TunerConfig)Ui.Find<PropertyGrid>(form, "satGrid").SelectedObject).MinLevel = 120;
                Ui.Click(form, "startButton");
                // Waits until both inputs have reported.
                Ui.WaitFor(() => results.Count == 2);
                Assert.Equal(new[] { "OK", "FAIL" }, Ui.Find<ListView>(form, "resultList").Items.Cast<ListViewItem>().Select(x => x.SubItems[4].Text));
            }
            // Input 0 passes and input 1 fails, matching the OK and FAIL rows in the list.
            Assert.Equal(new Dictionary<int, bool> { { 0, true }, { 1, false } }, results);
            // Reading input 0 back shows the frequency the test set, 482000.
            Assert.Equal("0, 482000, 8", Run(new DVBTGetInput(0)).GetXmlString());
        }
    }
}
