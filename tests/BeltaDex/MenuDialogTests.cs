/*
 * Drives the Configuration, Maintenance and Account dialogs against a DeviceStandInProcess unit,
 * then checks each result by querying the unit with Command objects through Run. The constructor
 * opens the TcpCom connection that every command and dialog uses, and Dispose closes it and stops
 * the unit. Clicking a button that opens a modal message box or save dialog does not return until
 * that box closes, so a WinForms timer is started before the click to answer it. Answer records
 * each box's text in boxes. Tests that change process-wide state, such as environment variables,
 * the current folder or UDP discovery settings, restore it in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BeltaDex;
using BeltaDex.BackupRestore;
using BeltaDex.Panels;
using BrariLio.Command;
using BrariLio.TcpConnect;
using Suite.Tests.Support;
using Xunit;
using UdpConfig = BrariLio.Configuration.Config;

namespace Suite.Tests.BeltaDex
{
    /// <summary>
    /// The dialogs of 003's Configuration, Maintenance and Account menus against the stand-in's
    /// unit, each created as MainForm creates it and driven through its buttons; the message boxes
    /// they open are answered while their modal loop runs.
    /// </summary>
    [Collection("Device")]
    public class MenuDialogTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new class instance for each fact, so each test gets its own unit, and
        /// Dispose stops it.
        /// </summary>
        readonly DeviceStandInProcess unit = new DeviceStandInProcess();
        /// <summary>
        /// Holds the text of each message box that Answer has clicked, in order; the password test
        /// counts these.
        /// </summary>
        readonly List<string> boxes = new List<string>();

        public MenuDialogTests()
        {
            // TcpCom.CloseConnection is static, so this connection is process-wide and is the one
            // every Command here goes through.
            Assert.True(new TcpCom().Connect("127.0.0.1", unit.Port));
        }

        public void Dispose()
        {
            // A connection that is already torn down raises ObjectDisposedException; catching it
            // lets unit.Dispose still run.
            try { TcpCom.CloseConnection(); } catch (ObjectDisposedException) { }
            unit.Dispose();
        }

        /// <summary>Answers the next message boxes, in order, with the buttons named (e.g. "Yes", "OK").</summary>
        void Answer(params string[] buttons)
        {
            // Each box found uses up one button name, so the names must match, in number and
            // order, the boxes the following clicks open.
            var queue = new Queue<string>(buttons);
            // A WinForms timer ticks on the UI thread and keeps ticking inside a message box's
            // modal loop, so the answer can be given while PerformClick is still blocked; 50 ms is
            // only the polling rate.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // A box is recognised by its type name MessageBoxForm, and only while visible; a
                // tick that finds none waits for the next one.
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
                if (box == null) return;
                // The recorded text is every private string field of the box's type, joined with
                // spaces, so the record does not depend on which control displays it.
                boxes.Add(string.Join(" ", box.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
                    .Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(box))));
                string next = queue.Dequeue();
                // The mnemonic ampersand is stripped before comparing, so "Yes" matches "&Yes";
                // First throws if no button matches.
                box.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == next).PerformClick();
                // Disposing the timer once the last name is used stops the polling; with ("Yes",
                // "Yes") the first box found takes one name and leaves the other queued.
                if (queue.Count == 0) timer.Dispose();
            };
            timer.Start();
        }

        /// <summary>
        /// Searches all nested controls by name; Single makes a missing or duplicated name fail at
        /// once instead of acting on the wrong control.
        /// </summary>
        static T Find<T>(Control root, string name) where T : Control => (T)root.Controls.Find(name, true).Single();

        static void Click(Control root, string button) => Find<Button>(root, button).PerformClick();

        static T Run<T>(T command) where T : Command
        {
            // A failed command fails the test with the command's Generated_error as the message;
            // the command is returned so its parsed reply fields can be read.
            Assert.True(Command.ExecuteCommand(command), command.Generated_error);
            return command;
        }

        /// <summary>Runs act with MachineIpSet's state file set and the program's folder current, as SetLocalIp needs.</summary>
        static string WithMachineIpSet(Action act)
        {
            // GetTempFileName creates the file, and it is deleted at once, so its existence after
            // act shows whether anything wrote the state.
            string state = Path.GetTempFileName(), folder = Environment.CurrentDirectory;
            File.Delete(state);
            Environment.SetEnvironmentVariable("MACHINEIPSET_STATE", state);
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            try
            {
                act();
                // An unwritten state yields an empty string, which makes the caller's Contains
                // check fail rather than throw.
                return File.Exists(state) ? File.ReadAllText(state) : "";
            }
            finally
            {
                // The folder and variable are restored even when act throws, so later tests in the
                // process see neither change.
                Environment.CurrentDirectory = folder;
                Environment.SetEnvironmentVariable("MACHINEIPSET_STATE", null);
                File.Delete(state);
            }
        }

        [Fact]
        public void NetworkSettingsSetTheUnitAndMoveThisMachineToItsNetwork()
        {
            // Captures the address carried by NewIpAddrEvent when the panel applies the change.
            string newAddr = null;
            string machine = WithMachineIpSet(() =>
            {
                using (var panel = new IPSettingsPanel(false, null))
                {
                    panel.NewIpAddrEvent += (addr, port) => newAddr = addr;
                    panel.Show();
                    // Before any edit, the panel shows the address the unit reports.
                    Assert.Equal("10.10.0.77", Find<TextBox>(panel, "ipBox").Text);
                    Find<TextBox>(panel, "ipBox").Text = "10.20.30.40";
                    Find<TextBox>(panel, "maskBox").Text = "255.255.255.0";
                    Find<TextBox>(panel, "gwBox").Text = "10.20.30.1";
                    // The OK click is expected to raise two confirmations; both are accepted, and
                    // the test then expects the machine state file to hold new settings.
                    Answer("Yes", "Yes");
                    Click(panel, "okButton");
                }
            });
            Assert.Equal("10.20.30.40", newAddr);
            GetNetwork net = Run(new GetNetwork());
            Assert.Equal("10.20.30.40, 255.255.255.0, 10.20.30.1", net.GetXmlString());
            Assert.Contains("IPAddress=10.20.30.41|SubnetMask=255.255.255.0|DefaultIPGateway=10.20.30.1", machine);
        }

        [Fact]
        public void NetworkSettingsOfADiscoveredUnitGoByUdp()
        {
            // Points discovery at the unit's UDP port on loopback instead of broadcast; local port
            // 0 lets the system pick a free port.
            UdpConfig.discoveryAddress = "127.0.0.1";
            UdpConfig.discoveryRemotePort = unit.UdpPort;
            UdpConfig.discoveryLocalPort = 0;
            try
            {
                var udp = new UdpBroadcastCom();
                udp.Discovery();
                // Exactly one unit must answer; its comma-separated reply is split into the fields
                // the panel takes for a discovered unit.
                string[] found = udp.ListenToAnswer().Single().Split(',');
                udp.TerminateConn();
                using (var panel = new IPSettingsPanel(true, found))
                {
                    panel.Show();
                    Assert.Equal("10.10.0.77", Find<TextBox>(panel, "ipBox").Text);
                    Find<TextBox>(panel, "ipBox").Text = "10.10.0.78";
                    Answer("Yes", "No");
                    Click(panel, "okButton");
                }
                // The change is read back over TCP: only the address has moved, and the mask and
                // gateway are the ones the unit already had.
                Assert.Equal("10.10.0.78, 255.255.255.0, 10.10.0.1", Run(new GetNetwork()).GetXmlString());
            }
            finally
            {
                // UdpConfig is static and shared, so the broadcast address is restored and both
                // ports are set back to discoveryPort.
                UdpConfig.discoveryAddress = "255.255.255.255";
                UdpConfig.discoveryRemotePort = UdpConfig.discoveryLocalPort = UdpConfig.discoveryPort;
            }
        }
    

        [Fact]
        public void APasswordOnceSetIsAskedForAndOnlyTheRightOneUnlocks()
        {
            // The unit starts with no password.
            Assert.Equal("0", Run(new GetPasswordStatus()).Pw_enable);
            using (var form = new PwFormNoPw())
            {
                form.Show();
                Find<TextBox>(form, "newPwBox").Text = "abc";
                Find<TextBox>(form, "confirmPwBox").Text = "abd";
                // The mismatched confirmation opens one box and leaves the password unset.
                Answer("OK");
                Click(form, "okButton");
                Assert.Equal("0", Run(new GetPasswordStatus()).Pw_enable);
                Find<TextBox>(form, "confirmPwBox").Text = "abc";
                Click(form, "okButton");
                // With matching entries, the form sets the password and disposes itself.
                Assert.True(form.IsDisposed);
            }

            // A fresh connection sees the password enabled but not yet valid, which reads as "1,
            // 0".
            TcpCom.CloseConnection();
            Assert.True(new TcpCom().Connect("127.0.0.1", unit.Port));
            GetPasswordStatus status = Run(new GetPasswordStatus());
            Assert.Equal("1, 0", status.Pw_enable + ", " + status.Pw_valid);
            using (var form = new PwFormPwOff())
            {
                form.Show();
                Find<TextBox>(form, "pwBox").Text = "wrong";
                Find<TextBox>(form, "codeBox").Text = "123456";
                // One box for the wrong password and one for the restore attempt with code 123456;
                // neither unlocks, so Pw_flag stays false.
                Answer("OK", "OK");
                Click(form, "okButton");
                Click(form, "restoreButton");
                Assert.False(Run(new GetPasswordStatus()).Pw_flag);
                Find<TextBox>(form, "pwBox").Text = "abc";
                Click(form, "okButton");
                Assert.True(form.IsDisposed);
            }
            // The right password, entered in the same form, sets Pw_flag and closes the form.
            Assert.True(Run(new GetPasswordStatus()).Pw_flag);
            using (var form = new PwFormPwOn())
            {
                form.Show();
                Answer("Yes");
                Click(form, "disableButton");
            }
            Assert.Equal("0", Run(new GetPasswordStatus()).Pw_enable);
            // Four boxes in all: the mismatch, the wrong password, the restore and the disable
            // confirmation.
            Assert.Equal(4, boxes.Count);
        }
    

        [Fact]
        public void SettingsDialogsSendWhatIsEdited()
        {
            // The unit reports the chosen combo indexes back as "1, 2", so rtcCombo's index 3
            // arrives as 2.
            using (var form = new AdvancedSettings_3x(3, true, true))
            {
                form.Show();
                Find<ComboBox>(form, "lnbCombo").SelectedIndex = 1;
                Find<ComboBox>(form, "rtcCombo").SelectedIndex = 3;
                Click(form, "okButton");
            }
            Assert.Equal("1, 2", Run(new GetConfig()).GetXmlString());
            using (var form = new DeviceDescr("1.00"))
            {
                form.Show();
                Find<TextBox>(form, "descrBox").Text = "Head end";
                Click(form, "okButton");
            }
            Assert.Equal("Head end", Run(new GetDescription()).Description);
            using (var form = new CloudSettings())
            {
                form.Show();
                // The cloud dialog opens with the port the unit reports, 1978, before that port is
                // changed.
                Assert.Equal("1978", Find<NumericUpDown>(form, "portBox").Value.ToString());
                Find<TextBox>(form, "serverBox").Text = "127.0.0.1";
                Find<NumericUpDown>(form, "portBox").Value = 2000;
                Click(form, "okButton");
            }
            GetServer server = Run(new GetServer());
            Assert.Equal("127.0.0.1:2000", server.Server_address + ":" + server.Server_port);
        }

        [Fact]
        public void LogShowsTheUnitsEntriesAndClearsThem()
        {
            using (var form = new LogDisplay())
            {
                // ProvideInfo receives the unit's serial before Show; once the form is shown, the
                // list must already hold the unit's entries.
                form.ProvideInfo("SN100001");
                form.Show();
                ListBox list = Find<ListBox>(form, "logList");
                Assert.Contains("power on", (string)list.Items[0]);
                Answer("Yes");
                // Clearing asks for confirmation; after Yes, both the list and the unit's log are
                // empty.
                Click(form, "clearButton");
                Assert.Empty(list.Items);
            }
            Assert.Equal(0, Run(new GetLogger()).EntryNum);
        }

        [Fact]
        public void ClockIsSetFromThisMachineAndItsNtpClientConfigured()
        {
            // a machine east of UTC: the unit's clock is UTC, the summary shows it in local time
            string tz = Environment.GetEnvironmentVariable("TZ");
            // Where the runtime reads TZ, this sets the process time zone; ClearCachedData drops
            // the cached local zone so the change takes effect, and the finally block undoes both.
            Environment.SetEnvironmentVariable("TZ", "Asia/Tokyo");
            TimeZoneInfo.ClearCachedData();
            try
            {
                using (var form = new ClockSync(true))
                {
                    form.Show();
                    // Before syncing, the label shows the clock read from the unit.
                    Assert.EndsWith("01/01/2024 12:00:00", Find<Label>(form, "unitClockLabel").Text);
                    // Sync sends this machine's time; ntpSetButton then sends the NTP settings as
                    // edited.
                    Click(form, "syncButton");
                    Find<CheckBox>(form, "ntpCheck").Checked = true;
                    Find<TextBox>(form, "ntpServerBox").Text = "127.0.0.1";
                    Click(form, "ntpSetButton");
                }
                var summary = new SummaryPanel();
                Assert.True(summary.UpdateTime());
                // The summary panel reads the clock back in local time; the label may trail
                // DateTime.Now by up to a minute but must not lead it.
                Assert.InRange((DateTime.Now.TimeOfDay - TimeSpan.Parse(Find<Label>(summary, "timeLabel").Text)).TotalSeconds, 0, 60);
                // The offset sent with the clock is the machine's own, 9 hours for Tokyo.
                Assert.Equal("9", Run(new GetClockTimeOffset()).Time_zone);
            }
            finally
            {
                Environment.SetEnvironmentVariable("TZ", tz);
                TimeZoneInfo.ClearCachedData();
            }
            GetNtpClient ntp = Run(new GetNtpClient());
            // This is read after TZ is restored; the interval was not edited in the dialog and
            // comes back as 3600.
            Assert.Equal("1, 127.0.0.1, 3600", ntp.Enable + ", " + ntp.Server_address + ", " + ntp.Interval);
        }
    

        [Fact]
        public void FirmwareFileArrivesWhole()
        {
            byte[] firmware = new byte[50000];
            // A fixed seed gives the same 50000 bytes on every run.
            new Random(3).NextBytes(firmware);
            string file = Path.GetTempFileName();
            File.WriteAllBytes(file, firmware);
            try
            {
                using (var form = new global::BeltaDex.FwUpgrade.FwMain())
                {
                    form.Show();
                    Find<TextBox>(form, "fileBox").Text = file;
                    Answer("OK");
                    Click(form, "startButton");
                    // After its one box, the form closes itself.
                    Assert.True(form.IsDisposed);
                }
                // The unit must have stored the file as upgrade.bin in its folder, byte for byte.
                Assert.Equal(firmware, File.ReadAllBytes(Path.Combine(unit.Folder, "upgrade.bin")));
            }
            finally { File.Delete(file); }
        }
    

        /// <summary>Saves the unit's configuration with WriteConfXml, as MainForm opens it for this unit.</summary>
        string SaveConfiguration(GetVersion version)
        {
            // Each Output_type entry is split into its low four bits, for outType, and its high
            // four bits, for chPerOut: an entry of 20 (0x14) gives 4 and 1.
            byte[] outType = version.Output_type.Select(x => (byte)(Convert.ToUInt16(x) & 15)).ToArray();
            byte[] chPerOut = version.Output_type.Select(x => (byte)(Convert.ToUInt16(x) >> 4)).ToArray();
            // Counts the nibbles equal to 1 across the Cam entries: 17 (0x11) counts 2, 1 counts
            // 1, and 0 counts none.
            byte numCam = (byte)version.Cam.Sum(x => ((Convert.ToByte(x) & 15) == 1 ? 1 : 0) + ((Convert.ToByte(x) >> 4) == 1 ? 1 : 0));
            string file = Path.GetTempFileName();
            using (var form = new WriteConfXml())
            {
                // The feature flags are read from SwEnableActivateFeature, so SetSwFunctions must
                // already have run for this unit.
                form.Initialize(version.Input_type, version.Output_type, outType, chPerOut, numCam, SwEnableActivateFeature.EnableParental,
                    SwEnableActivateFeature.EnableCustomSerId, SwEnableActivateFeature.EnableForceTableVer, SwEnableActivateFeature.EnableProviderName);
                form.Show();
                Find<TextBox>(form, "fileBox").Text = file;
                Answer("OK");
                Click(form, "saveButton");
            }
            // The text is read and the temporary file is removed, so the caller gets only the
            // saved XML.
            string saved = File.ReadAllText(file);
            File.Delete(file);
            return saved;
        }

        [Fact]
        public void SavedConfigurationLoadsIntoAResetUnitAndGivesItBack()
        {
            GetVersion version = Run(new GetVersion());
            // Sets the feature flags that SaveConfiguration and ReadConfXml read.
            SwEnableActivateFeature.SetSwFunctions(version);
            // Three changes move the unit away from its defaults, so the saved file differs from a
            // reset unit's.
            Run(new SetServiceRemove { Ch = "0", Pos = "1" });
            Run(new SetServiceLcnList { Ch = "0", Lcn_number = "1", Lcn_list = new[] { "9" } });
            Run(new SetNit { Ch = "0", Orig_net_id = "8916", Transport_id = "7", Net_id = "8916", Private_data_spec = "0", Net_name = "Head end" });
            string saved = SaveConfiguration(version);
            Assert.Contains("<Nit>0, 8916, 7, 8916, 0, Head end</Nit>", saved);

            Run(new ResetDefault());
            // A second save after ResetDefault must differ, which shows the reset took effect
            // before the load.
            Assert.NotEqual(saved, SaveConfiguration(version));
            string file = Path.GetTempFileName();
            File.WriteAllText(file, saved);
            using (var form = new ReadConfXml(SwEnableActivateFeature.EnableParental, SwEnableActivateFeature.EnableCustomSerId,
                SwEnableActivateFeature.EnableForceTableVer, SwEnableActivateFeature.EnableProviderName, SwEnableActivateFeature.EnableDcssOpt))
            {
                form.Show();
                Find<TextBox>(form, "fileBox").Text = file;
                Answer("OK");
                Click(form, "loadButton");
                Assert.True(form.OperationResult);
            }
            File.Delete(file);
            // Round trip: the reloaded unit saves the same text it saved before the reset.
            Assert.Equal(saved, SaveConfiguration(version));
        }
    

        [Fact]
        public void ReportWritesTheUnitsIdentityAndConfigurationToTheFileNamed()
        {
            GetVersion version = Run(new GetVersion());
            string file = Path.Combine(unit.Folder, "report.txt"), offered = null;
            // The report's save dialog is modal, so a timer handles it while the GenerateReport
            // constructor waits on it.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // The dialog is found by its type name DialogForm; the timer is disposed on first
                // sight, so the dialog is handled only once.
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "DialogForm");
                if (dialog == null) return;
                timer.Dispose();
                // The name box is the combo box whose text ends in .txt; the offered name is kept,
                // then replaced with a full path in the unit's folder.
                ComboBox name = dialog.Controls.OfType<ComboBox>().First(c => c.Text.EndsWith(".txt"));
                offered = name.Text;
                name.Text = file;
                dialog.Controls.OfType<Button>().First(b => b.Text == "Save").PerformClick();
            };
            timer.Start();
            new global::BeltaDex.GenerateReport.GenerateReport(version.Input_type, version.Output_type, 2, version.Serial, version.Hw_version, version.Sw_version, version.Vendor, true);
            // The offered name is built from the unit's serial.
            Assert.Equal("Report_SN100001.txt", offered);
            string report = File.ReadAllText(file);
            Assert.Contains("Serial: SN100001", report);
            Assert.Contains("Output channel 1 (type 1): 0, 522000", report);
            Assert.Contains("Service 1: SID 102, Sport Two, LCN 2", report);
            Assert.Contains("CAM 2: 1, 0", report);
        }
    }
}
