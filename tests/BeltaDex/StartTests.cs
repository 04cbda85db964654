/*
 * Tests drive the program end to end against a DeviceStandInProcess, either building MainForm or
 * running Program.Main. They queue UI steps that a WinForms timer carries out once each step's
 * form can be reached, then pump the message loop until a condition holds. StartHarness points the
 * static TCP port and UDP discovery settings at the device process when it is built, and Dispose
 * puts the defaults back, stops the polling thread and rethrows the first step failure. Private
 * MainForm fields are read and written by reflection. Steps must be queued before the call that
 * opens a modal dialog, because that call blocks and only the timer's ticks run inside the
 * dialog's loop.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using BeltaDex.Configuration;
using BeltaDex.Panels;
using BeltaDex.Properties;
using BeltaDex.TcpConnect;
using BeltaDex.Testing;
using BrariLio.Command;
using BrariLio.TcpConnect;
using Suite.Tests.Support;
using Xunit;
using MainForm = global::BeltaDex.MainForm;
using UdpConfig = BrariLio.Configuration.Config;
using Timer = System.Windows.Forms.Timer;

namespace Suite.Tests.BeltaDex
{
    /// <summary>
    /// 003 from its start against the stand-in's broadcast unit: MainForm shown as Program runs it,
    /// its connection dialog (TcpManager) driven while its modal loop runs, then the main window,
    /// its menus and its polling thread.
    /// </summary>
    public abstract class StartHarness : IDisposable
    {
        /// <summary>
        /// Device process whose TCP, UDP and relay ports and user credentials feed the program's
        /// settings; Dispose disposes it after everything else is restored.
        /// </summary>
        protected readonly DeviceStandInProcess unit;
        /// <summary>
        /// Dialog texts gathered by Popup and Answer, in the order the dialogs were handled; tests
        /// compare them with resource strings.
        /// </summary>
        protected readonly List<string> messages = new List<string>();
        protected MainForm form;
        /// <summary>
        /// First exception raised by a step, or by a wait for a form that timed out. Fail keeps
        /// only the first one, and StepsDone, Run and Dispose rethrow it.
        /// </summary>
        Exception failure;

        protected StartHarness(string product)
        {
            unit = new DeviceStandInProcess(product);
            // These settings are static, so every harness shares them; Dispose resets them to
            // their defaults.
            TcpManager.DevicePort = unit.Port;
            UdpConfig.discoveryAddress = "127.0.0.1";
            UdpConfig.discoveryRemotePort = unit.UdpPort;
            // Port 0 lets the operating system pick a free local port for the discovery socket.
            UdpConfig.discoveryLocalPort = 0;
        }

        public void Dispose()
        {
            if (form != null)
            {
                // as MainFormClosing, without the 1 s wait: the thread ends and leaves the form alone
                Set("isClosing", true);
                form.ThreadContinue = false;
                Thread thread = Get<Thread>("SecondaryThread");
                // Pump keeps the message loop running during the wait, so work the thread posts to
                // the form can still run; the wait gives up after 20 s.
                Pump(() => thread == null || !thread.IsAlive);
                Get<TcpManager>("tcpConnMgr").Dispose();
                form.Dispose();
                // Delegates compare equal by target and method, so this delegate, built for the
                // form's private handler, removes the form's subscription from the static event.
                // Without it, the disposed form would still receive lost-connection notifications.
                TcpCom.LostConnectionEvent -= (TcpCom.TcpNotify)Delegate.CreateDelegate(typeof(TcpCom.TcpNotify), form, "TcpConnEventHandler");
            }
            // A connection may not be open at this point, so errors from closing it are ignored.
            try { TcpCom.CloseConnection(); } catch (Exception) { }
            TcpManager.DevicePort = UdpConfig.defTcpPort;
            UdpConfig.discoveryAddress = "255.255.255.255";
            // Both discovery ports go back to the shared default port; the local one was set to 0.
            UdpConfig.discoveryRemotePort = UdpConfig.discoveryLocalPort = UdpConfig.discoveryPort;
            unit.Dispose();
            // Rethrown only after all cleanup has run, so a failed step never leaves the ports or
            // the device process behind.
            if (failure != null) throw new Exception("a step failed", failure);
        }

        /// <summary>
        /// GetField returns null for a name MainForm does not declare, so a misspelled field name
        /// ends in a NullReferenceException.
        /// </summary>
        protected T Get<T>(string field) => (T)typeof(MainForm).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

        protected void Set(string field, object value) => typeof(MainForm).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, value);

        /// <summary>
        /// Searches the whole control tree below root. First throws if no control has that name.
        /// </summary>
        protected static T Find<T>(Control root, string name) where T : Control => (T)root.Controls.Find(name, true).First();

        protected static void Click(Control root, string button) => Find<Button>(root, button).PerformClick();

        /// <summary>
        /// Polls done every 20 ms while processing pending messages, for up to ms milliseconds (20
        /// s by default). The result is done evaluated once more, so a condition that becomes true
        /// on the last pass still counts.
        /// </summary>
        protected static bool Pump(Func<bool> done, int ms = 20000)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!done() && sw.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return done();
        }

        /// <summary>
        /// Mono's own enabled state of a window: a modal loop disables every other form's window
        /// there (input to them is dropped) while their Enabled stays true.
        /// </summary>
        static readonly MethodInfo NativeEnabled = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUI")
            .GetMethod("IsEnabled", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);

        /// <summary>
        /// Runs the steps in order: each waits for a visible form of the type named that the user
        /// can reach, not one under a modal dialog (a message box is "MessageBoxForm", a
        /// PopupMessage one with its OK button), then acts on it.
        /// </summary>
        protected void Steps(params (string form, Action<Form> act)[] steps)
        {
            // Steps are taken strictly in order; a step whose form never appears blocks the steps
            // after it.
            var queue = new Queue<(string form, Action<Form> act)>(steps);
            // A WinForms timer ticks on the UI thread, including inside the message loop of a
            // modal dialog.
            var timer = new Timer { Interval = 100 };
            // Measures the time since the last step ran; each step gets its own 20 s to find its
            // form.
            Stopwatch waiting = Stopwatch.StartNew();
            // Clears the queue so no later step runs. It then closes the visible secondary forms
            // newest first, so open modal loops return and the blocked Show, Menu or Main call can
            // come back.
            void Fail(Exception ex)
            {
                failure = failure ?? ex;
                queue.Clear();
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && !(f is MainForm)).Reverse().ToList())
                    f.Close();
            }
            timer.Tick += (s, e) =>
            {
                // An empty queue, whether all steps ran or Fail cleared it, disposes the timer on
                // its next tick.
                if (queue.Count == 0) { timer.Dispose(); return; }
                // Forms are matched by type name, so non-public types such as MessageBoxForm can
                // be named. A PopupMessage only counts once its OK button is visible; a
                // PopupMessage without it is passed over.
                Form found = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Enabled && f.GetType().Name == queue.Peek().form
                    && (f.GetType().Name != "PopupMessage" || Find<Button>(f, "okButton").Visible)
                    && (bool)NativeEnabled.Invoke(null, new object[] { f.Handle }));
                if (found == null)
                {
                    // a modal loop that never ends holds StepsDone too: the step fails instead
                    if (waiting.ElapsedMilliseconds > 20000) Fail(new TimeoutException("no " + queue.Peek().form + " to reach"));
                    return;
                }
                waiting.Restart();
                // The step is dequeued before its action is posted, so later ticks already look
                // for the next step's form while this action sits in a modal loop it opened.
                Action<Form> act = queue.Dequeue().act;
                // posted, so that a modal loop it opens does not hold this tick (Mono runs no tick inside another)
                found.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        act(found);
                    }
                    catch (Exception ex)
                    {
                        // Failed asserts inside an action land here too, and stop the remaining
                        // steps.
                        Fail(ex);
                    }
                }));
            };
            timer.Start();
        }

        protected bool StepsDone(Func<bool> done)
        {
            // Ends early as soon as a step fails; otherwise the result says whether done held
            // within 20 s.
            bool ok = Pump(() => done() || failure != null);
            if (failure != null) throw new Exception("a step failed", failure);
            return ok;
        }

        /// <summary>Closes a PopupMessage or answers a message box, keeping its text.</summary>
        protected (string, Action<Form>) Popup() => ("PopupMessage", f => { messages.Add(Find<Control>(f, "textMessage").Text); Click(f, "okButton"); });

        /// <summary>
        /// Collects every private string field of the message box into one text. Tests therefore
        /// check messages from Answer with Contains. The button is chosen by its text without the
        /// mnemonic sign, e.g. "&amp;Yes" matches "Yes".
        /// </summary>
        protected (string, Action<Form>) Answer(string button) => ("MessageBoxForm", f =>
        {
            messages.Add(string.Join(" ", f.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
                .Where(x => x.FieldType == typeof(string)).Select(x => x.GetValue(f))));
            f.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == button).PerformClick();
        });

        /// <summary>Remote devices: the first unit that the relay server lists is selected.</summary>
        protected static (string, Action<Form>) SelectFirstUnit() => ("RemoteConnect", f => { Find<ListView>(f, "deviceList").Items[0].Selected = true; Click(f, "selectButton"); });

        /// <summary>
        /// Fills the address box and presses Connect in the connection dialog.
        /// </summary>
        protected static (string, Action<Form>) Type(string address) => ("TcpManager", f => { Find<TextBox>(f, "addrBox").Text = address; Click(f, "connButton"); });

        protected TabControl InputTabs => Get<TabControl>("inputTabGroup");

        protected TabControl OutputTabs => Get<TabControl>("outputTabGroup");

        protected TcpManager Manager => Get<TcpManager>("tcpConnMgr");

        /// <summary>MainForm as Program runs it; the steps drive the connection dialog it opens at load.</summary>
        protected void Start(params (string, Action<Form>)[] steps)
        {
            // The steps are queued before Show, because loading the form opens the connection
            // dialog and Show only returns once that dialog has been dealt with.
            form = new MainForm();
            Steps(steps);
            form.Show();
        }

        /// <summary>
        /// The program's start itself (Program.Main, its Application.Run included) with the
        /// stand-in's port and discovery; the steps drive it, and the last one closes its window.
        /// </summary>
        protected void Run(params (string, Action<Form>)[] steps)
        {
            Steps(steps);
            // Main blocks in Application.Run until its window closes, so the queued steps must end
            // by closing it.
            global::BeltaDex.Program.Main(new[] { "--port", unit.Port.ToString(), "--discovery", "127.0.0.1:" + unit.UdpPort });
            // A step may have failed even though the window closed.
            if (failure != null) throw new Exception("a step failed", failure);
        }

        /// <summary>Runs the test with the relay server's address and the unit's user with this password, then puts the settings back.</summary>
        protected void WithCloud(string address, string password, Action test)
        {
            // Saved so the finally block can restore the user's relay settings whatever the test
            // does.
            string server = Settings.Default.CloudAddress, user = Settings.Default.CloudUsername, saved = Settings.Default.CloudPassword;
            Settings.Default.CloudAddress = address;
            Settings.Default.CloudUsername = unit.User;
            Settings.Default.CloudPassword = password;
            try
            {
                test();
            }
            finally
            {
                Settings.Default.CloudAddress = server;
                Settings.Default.CloudUsername = user;
                Settings.Default.CloudPassword = saved;
                // Saves the restored values, so values the program may have saved during the test
                // are overwritten.
                Settings.Default.Save();
            }
        }

        /// <summary>
        /// Runs the test with a window manager (openbox) on the test's display, as on a user's
        /// desktop: only under one has Mono an active form, and a close it drops while another
        /// modal form is active.
        /// </summary>
        protected static void UnderWindowManager(Action test)
        {
            // A temporary file name is taken and the file deleted; openbox's startup command
            // creates it again, which shows that the window manager is running.
            string started = System.IO.Path.GetTempFileName();
            System.IO.File.Delete(started);
            using (Process wm = Process.Start(new ProcessStartInfo("openbox", "--startup \"touch " + started + "\"") { UseShellExecute = false }))
            {
                try
                {
                    // Waits up to 20 s for openbox to have run its startup command.
                    Assert.True(Pump(() => System.IO.File.Exists(started)));
                    test();
                }
                finally
                {
                    // The window manager is killed and awaited even when the test fails, so it
                    // does not outlive the test.
                    wm.Kill();
                    wm.WaitForExit();
                    System.IO.File.Delete(started);
                }
            }
        }

        /// <summary>
        /// True once the window has its three input tabs and the polling thread is alive; that
        /// layout matches the "1.00" unit used by StartTests.
        /// </summary>
        protected bool Built() => InputTabs.TabCount == 3 && Get<Thread>("SecondaryThread")?.IsAlive == true;

        protected void Menu(string item) => Get<ToolStripMenuItem>(item).PerformClick();

        /// <summary>
        /// Reads the unit's description with its own command; a failure reports the command's error
        /// text.
        /// </summary>
        protected static string Description()
        {
            var get = new GetDescription();
            Assert.True(Command.ExecuteCommand(get), get.Generated_error);
            return get.Description;
        }

    }

    [Collection("Device")]
    public class StartTests : StartHarness
    {
        /// <summary>
        /// Every test in this class runs against a unit of product "1.00".
        /// </summary>
        public StartTests() : base("1.00") { }

        [Fact]
        public void ADiscoveredUnitOpensTheWindowOfItsLayoutAndItsStatus()
        {
            // the unit is first given this machine's address (its UDP CONFIG)
            var udp = new UdpBroadcastCom();
            // Uses real UDP discovery; Single asserts that exactly one unit answers, and its
            // answer's first comma field is passed to SetRemoteIP as the MAC.
            udp.Discovery();
            string mac = udp.ListenToAnswer().Single().Split(',')[0];
            udp.TerminateConn();
            udp.SetRemoteIP(mac, "127.0.0.1", "255.0.0.0", "127.0.0.2");

            Start(("TcpManager", f =>
            {
                ListView list = Find<ListView>(f, "deviceList");
                // A discovered row shows address, version and serial number.
                Assert.Equal(new[] { "127.0.0.1", "1.00", "SN100001" }, list.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(x => x.Text));
                list.Items[0].Selected = true;
                Click(f, "connButton");
            }));
            Assert.True(StepsDone(Built));
            // Picking a row from the discovery list gives a local, not a remote, connection.
            Assert.True(Manager.IsConnected && !Manager.IsRemoteConnection);
            Assert.Equal("127.0.0.1", Manager.IpAddress);
            // inputs terrestrial, satellite, IP; one DVB-T output of 4 channels; 2 CAM slots
            Assert.Equal(new[] { typeof(InSetTer), typeof(InSetSat), typeof(InSetIp) }, InputTabs.TabPages.Cast<TabPage>().Select(p => p.Controls[0].GetType()));
            Assert.Equal(new[] { Resources.labelOutStatusPage + " 1", Resources.labelCamSetPage, Resources.labelOutSetPage }, OutputTabs.TabPages.Cast<TabPage>().Select(p => p.Text));
            Assert.Equal(4, OutputTabs.TabPages[0].Controls[0].Controls.OfType<OutStatus>().Count());
            Assert.Equal(2, OutputTabs.TabPages[1].Controls[0].Controls.OfType<CamSetStatus>().Count());
            Assert.IsType<OutSetRF>(OutputTabs.TabPages[2].Controls[0].Controls[0]);
            // the stand-in's status: input 1 locked, channel 1 on air, CAM 1 ready, no CAM 2, 45 °C
            Assert.True(Pump(() => Find<Label>(form, "IN1").BackColor == ConfigTable.systemColorGreen));
            Assert.Equal(new[] { ConfigTable.systemColorRed, ConfigTable.systemColorGreen, ConfigTable.systemColorRed, ConfigTable.systemColorGreen, ConfigTable.systemColorGray },
                new[] { "IN2", "OUT1", "OUT3", "CAM1", "CAM2" }.Select(n => Find<Label>(form, n).BackColor));
            Assert.Contains("45", Find<Label>(form, "tempLabel").Text);
            Assert.Contains("SN100001", Find<Label>(form, "serLabel").Text);
        }

        [Fact]
        public void ATypedAddressConnectsAndOneThatIsWrongOrSilentIsRefused()
        {
            // An invalid address gives a popup. A valid address with the unit stopped gives a
            // second, "No answer", popup. With the unit running again, Connect reuses the address
            // still in the box.
            Start(Type("127.0.0.300"), Popup(),
                  ("TcpManager", f => { unit.Stop(); Type("127.0.0.1").Item2(f); }), Popup(),
                  ("TcpManager", f => { unit.Start(); Click(f, "connButton"); }));
            Assert.True(StepsDone(Built));
            Assert.Equal(new[] { Resources.msgAddressNotValid, "No answer from 127.0.0.1." }, messages);
        }

        [Fact]
        public void TheRelayServerLogsInListsSelectsAndSwitchesTheUnit()
        {
            WithCloud("127.0.0.1:" + unit.RelayPort, unit.Password, () =>
            {
                // Used for both the first selection and the Switch dialog; it picks the row whose
                // columns include the unit's serial.
                Action<Form> select = f =>
                {
                    ListView list = Find<ListView>(f, "deviceList");
                    ListViewItem item = list.Items.Cast<ListViewItem>().Single(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Any(x => x.Text == "SN100001"));
                    item.Selected = true;
                    Click(f, "selectButton");
                };
                Start(("TcpManager", f => Click(f, "remoteButton")), ("ServerLogin", f => Click(f, "connButton")), ("RemoteConnect", select));
                Assert.True(StepsDone(Built));
                Assert.True(Manager.IsRemoteConnection);
                Assert.Equal(Resources.msgRemoteMode, Find<Label>(form, "ipLabel").Text);
                // In remote mode the label shows the remote-mode text and Identify is disabled.
                Assert.False(Find<Button>(form, "identifyButton").Enabled);

                // Device > Switch: the unit is selected again on the server and the window rebuilt
                InSetTer[] before = Get<InSetTer[]>("inSetTer");
                // Queued before Menu, because Menu blocks while the selection dialog is open.
                Steps(("RemoteDeviceSelect", select));
                Menu("switchSubMenuItem");
                Assert.True(StepsDone(() => Get<InSetTer[]>("inSetTer") != before && Built()));
                Assert.True(Manager.IsRemoteConnection);
            });
        }

        [Fact]
        public void AnotherClientTakingOverClosesThisSessionWithItsMessage()
        {
            Start(Type("127.0.0.1"));
            Assert.True(StepsDone(Built));
            // The message box that reports the lost session is answered with OK, and its text
            // kept.
            Steps(Answer("OK"));
            using (var other = new TcpClient("127.0.0.1", unit.Port))
            {
                // Another client sending its cookie takes the unit over. The read waits for the
                // unit's reply before the socket closes.
                byte[] msg = Encoding.ASCII.GetBytes("SETCOOKIE 999\r\n");
                other.GetStream().Write(msg, 0, msg.Length);
                other.GetStream().Read(new byte[64], 0, 64);
            }
            Assert.True(StepsDone(() => messages.Count == 1));
            Assert.Contains(Resources.msgConnAbortedNewUser, messages[0]);
            // The session ends: the window's tabs are removed and the manager is disconnected.
            Assert.Equal(0, InputTabs.TabCount);
            Assert.False(Manager.IsConnected);

            // Device > New: the dialog, once shown without a modal loop, comes back usable
            Steps(("TcpManager", f => { Assert.True(f.Enabled); Type("127.0.0.1").Item2(f); }));
            Menu("newSubMenuItem");
            Assert.True(StepsDone(Built));
        }

        [Fact]
        public void ALostLinkBringsBackTheConnectionDialog()
        {
            Start(Type("127.0.0.1"));
            Assert.True(StepsDone(Built));
            // Stopping the unit drops the link, and the connection dialog shows again without any
            // step.
            unit.Stop();
            Assert.True(Pump(() => Manager.Visible));
            Assert.Equal(0, InputTabs.TabCount);
            unit.Start();
            // Device > New while that dialog is up opens it again, usable
            Steps(("TcpManager", f => { Assert.True(f.Enabled); Click(f, "connButton"); }));
            Menu("newSubMenuItem");
            Assert.True(StepsDone(Built));
        }

        [Theory]
        [InlineData("select")]
        [InlineData("exit")]
        [InlineData("closed")]
        [InlineData("no unit")]
        public void ALostLinkAfterRemoteDevicesHasClosedBringsBackTheDialog(string how)
        {
            WithCloud("127.0.0.1:" + unit.RelayPort, unit.Password, () =>
            {
                (string, Action<Form>) login = ("ServerLogin", f => Click(f, "connButton"));
                // Four ways out of Remote devices: select a unit, Exit, close the window, or
                // finish the login with no unit. In the last three, a typed local address connects
                // instead.
                var ways = new Dictionary<string, (string, Action<Form>)[]>
                {
                    ["select"] = new (string, Action<Form>)[] { login, SelectFirstUnit() },
                    ["exit"] = new (string, Action<Form>)[] { login, ("RemoteConnect", f => Click(f, "exitButton")), Type("127.0.0.1") },
                    ["closed"] = new (string, Action<Form>)[] { login, ("RemoteConnect", f => f.Close()), Type("127.0.0.1") },
                    // a server that does not answer, Cancel, then Connect: the login ends without a unit
                    ["no unit"] = new (string, Action<Form>)[] { ("ServerLogin", f => Click(f, "setServer")),
                        ("ChangeServer", f => { Find<TextBox>(f, "addrBox").Text = "127.0.0.1:1"; Click(f, "okButton"); }), Popup(),
                        ("ChangeServer", f => Click(f, "cancButton")), login, Type("127.0.0.1") },
                };
                // Every way starts from the connection dialog's Remote button.
                Start(new (string, Action<Form>)[] { ("TcpManager", f => Click(f, "remoteButton")) }.Concat(ways[how]).ToArray());
                Assert.True(StepsDone(Built));
                // no "Connecting" window stays behind the connects
                Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f.Visible && f.GetType().Name == "PopupMessage");
                // Whatever the way, a later lost link must bring back the connection dialog over a
                // visible main window.
                unit.Stop();
                Assert.True(Pump(() => Manager.Visible));
                Assert.True(form.Visible);
            });
        }

        [Fact]
        public void CancelInTheRelayLoginEndsRemoteDevicesAndGivesBackTheConnectionDialog()
        {
            // Needs a window manager so the login's Cancel runs while a modal form is active, as
            // on a desktop.
            WithCloud("127.0.0.1:" + unit.RelayPort, unit.Password, () => UnderWindowManager(() =>
            {
                Start(("TcpManager", f => Click(f, "remoteButton")), ("ServerLogin", f => Click(f, "cancButton")), Type("127.0.0.1"));
                Assert.True(StepsDone(Built));
                // Cancel must leave no RemoteConnect form open.
                Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is RemoteConnect);
            }));
        }

        [Fact]
        public void AtStartTheRelayLoginGoesToTheServerSetAndRefusesAWrongPassword()
        {
            WithCloud("127.0.0.1:1", "wrong", () =>
            {
                // no answer from the server set: the login's Change server moves to the stand-in's
                Start(("TcpManager", f => Click(f, "remoteButton")), Popup(),
                      ("ServerLogin", f => Click(f, "setServer")),
                      ("ChangeServer", f => { Find<TextBox>(f, "addrBox").Text = "127.0.0.1:" + unit.RelayPort; Click(f, "okButton"); }),
                      ("ServerLogin", f => Click(f, "connButton")), Answer("OK"),
                      ("ServerLogin", f => { Find<TextBox>(f, "pwBox").Text = unit.Password; Click(f, "connButton"); }),
                      SelectFirstUnit());
                Assert.True(StepsDone(Built));
                Assert.True(Manager.IsRemoteConnection);
                Assert.Equal("No answer from 127.0.0.1:1.", messages[0]);
                // The second message comes from a message box, whose text also holds its caption,
                // so only containment is checked.
                Assert.Contains(Resources.CloudAccountError, messages[1]);
            });
        }

        [Fact]
        public void TheLoggerShowsTheCommandsThatTheProgramSends()
        {
            string[] entries = null;
            // Run goes through Program.Main. The MainForm step keeps the window it finds so the
            // reflection helpers work on it.
            Run(Type("127.0.0.1"), ("MainForm", f =>
            {
                form = (MainForm)f;
                Assert.True(Pump(Built));
                Menu("loggerSubMenuItem");
                using (DebugMonitor monitor = Application.OpenForms.OfType<DebugMonitor>().Single())
                {
                    ListBox list = Find<ListBox>(monitor, "entryList");
                    // Waits for the first status poll to appear in the logger, before the entries
                    // are copied.
                    Pump(() => list.Items.Cast<string>().Any(x => x.Contains("Answer to command GETGLOBALSTATUS")));
                    entries = list.Items.Cast<string>().ToArray();
                }
                // Closing the main window ends Application.Run, and so Run.
                form.Close();
            }));
            Assert.Contains(entries, x => x.Contains("Command sent: GETGLOBALSTATUS"));
            Assert.Contains(entries, x => x.Contains("Answer to command GETGLOBALSTATUS"));
        }

        [Fact]
        public void IdentifyFactoryResetRebootAndExit()
        {
            Start(Type("127.0.0.1"));
            Assert.True(StepsDone(Built));
            Click(form, "identifyButton");

            // factory reset, once confirmed, gives back the unit's first settings (polling paused
            // meanwhile, as MainForm pauses it, so that this test's commands do not cross its own)
            Set("suspendRefresh", true);
            // Gives a poll already under way time to finish before this test sends its own
            // commands.
            Thread.Sleep(700);
            string initial = Description();
            var set = new SetDescription { Description = "Rack 2" };
            Assert.True(Command.ExecuteCommand(set));
            // No keeps the description set just before; Yes restores the unit's first description.
            Steps(Answer("No"));
            Menu("factorySubMenuItem");
            Assert.Equal("Rack 2", Description());
            Steps(Answer("Yes"));
            Menu("factorySubMenuItem");
            Assert.Equal(initial, Description());

            // exit asks first (Yes ends the process)
            Steps(Answer("No"));
            Menu("exitSubMenuItem");
            // Answering No to Exit leaves the form alive.
            Assert.False(form.IsDisposed);

            // the unit restarts on reboot and drops the link: the connection dialog comes back,
            // and the unit keeps its settings
            Assert.True(Command.ExecuteCommand(set));
            // Polling resumes, so the reboot's dropped link is noticed and the connection dialog
            // returns.
            Set("suspendRefresh", false);
            Steps(Answer("Yes"));
            Menu("rebootSubMenuItem");
            Assert.True(StepsDone(() => Manager.Visible));
            // A fresh connection shows that the unit came back after the reboot and kept the
            // description.
            Assert.True(new TcpCom().Connect("127.0.0.1", unit.Port));
            Assert.Equal("Rack 2", Description());
            string[] asked = { Resources.msgConfirmReset, Resources.msgConfirmReset, Resources.msgConfirmExit, Resources.msgConfirmOperation };
            Assert.Equal(asked.Length, messages.Count);
            // Each message must contain its confirmation text, in the order asked: two factory
            // resets, exit, reboot.
            Assert.All(asked.Zip(messages, (a, m) => m.Contains(a)), Assert.True);
        }

        [Fact]
        public void EveryMenuAndButtonOpensItsWindow()
        {
            string swCheck = Settings.Default.SwCheckAddress;
            // Points the update check at a local address for the length of the test; the finally
            // block restores the setting.
            Settings.Default.SwCheckAddress = "http://127.0.0.1:1/release.txt";
            try
            {
                Start(Type("127.0.0.1"));
                Assert.True(StepsDone(Built));
                var opened = new List<string>();
                // Pairs of menu field or control name with the form type name it must open.
                foreach (var (item, window) in new[] {
                    ("deviceSubMenuItem", "DeviceInfoPanel"), ("switchSubMenuItem", "LocalDeviceSelect"), ("hourSubMenuItem", "ClockSync"),
                    ("saveSubMenuItem", "WriteConfXml"), ("loadSubMenuItem", "ReadConfXml"), ("reportSubMenuItem", "DialogForm"),
                    ("netSubMenuItem", "IPSettingsPanel"), ("advSubMenuItem", "AdvancedSettings_3x"), ("logSubMenuItem", "LogDisplay"),
                    ("fwSubMenuItem", "FwMain"), ("pwSubMenuItem", "PwFormNoPw"), ("cloudSubMenuItem", "CloudSettings"),
                    ("langSubMenuItem", "LangSelect"), ("aboutSubMenuItem", "AboutForm"), ("swCheckSubMenuItem", "NewSwVerInfo"),
                    ("quickBtn", "QuickActionsPanel"), ("lockImg", "PwFormNoPw") })
                {
                    // The step records and closes the window; it is queued first because the click
                    // blocks while a modal window is open.
                    Steps((window, f => { opened.Add(f.GetType().Name); f.Close(); }));
                    // Names ending in Btn or Img are controls on the form; the others are menu
                    // item fields.
                    if (item.EndsWith("Btn") || item.EndsWith("Img"))
                        Click(form, item);
                    else
                        Menu(item);
                    // The item name is the assert message, so a failure names the item that opened
                    // nothing.
                    Assert.True(StepsDone(() => opened.Count > 0 && opened.Last() == window), item);
                }

                // the factory menu's key sequence asks TestPw, which lets no password pass
                Steps(("TestPw", f => { Find<TextBox>(f, "pwBox").Text = "1234"; Click(f, "okButton"); opened.Add("TestPw"); }));
                MethodInfo keyDown = typeof(MainForm).GetMethod("MainFormKeyDown", BindingFlags.NonPublic | BindingFlags.Instance);
                // Each character is sent to the form's key handler as Ctrl plus that letter, in
                // order.
                foreach (char key in "CALVOBEX")
                    keyDown.Invoke(form, new object[] { form, new KeyEventArgs(Keys.Control | (Keys)key) });
                Assert.True(StepsDone(() => opened.Last() == "TestPw"));
                // After TestPw refuses the password, the factory menu stays hidden.
                Assert.False(Get<ToolStripMenuItem>("factoryMenuItem").Visible);
            }
            finally
            {
                Settings.Default.SwCheckAddress = swCheck;
            }
        }

        [Fact]
        public void AUnitOfAnotherVendorIsRefusedWithItsMessage()
        {
            // The program is made to expect another vendor's code than the unit reports, and the
            // finally block resets it.
            Config.VendorCode = (byte)vendor.LORVIRIX;
            try
            {
                Start(Type("127.0.0.1"), Popup());
                // The refusal shows a popup and then brings the connection dialog back, with no
                // tabs built.
                Assert.True(StepsDone(() => messages.Count == 1 && Manager.Visible));
                Assert.Equal(Resources.msgVendorNotMatch, messages[0]);
                Assert.Equal(0, InputTabs.TabCount);
            }
            finally
            {
                Config.VendorCode = (byte)vendor.GENERIC;
            }
        }
    }

    [Collection("Device")]
    public class StartOtherUnitTests : StartHarness
    {
        /// <summary>
        /// These tests use a unit of product "6.00", whose window differs from the "1.00" layout.
        /// </summary>
        public StartOtherUnitTests() : base("6.00") { }

        [Fact]
        public void AMediaPlayerOpensItsOwnWindowAndStatusPanel()
        {
            Start(Type("127.0.0.1"));
            // Built does not fit this layout, so only the polling thread is waited for.
            Assert.True(StepsDone(() => Get<Thread>("SecondaryThread")?.IsAlive == true));
            Control window = Get<TableLayoutPanel>("mainLayout").Controls.Cast<Control>().Single(c => c is global::MPPAdmin.MainInterface);
            // the channel list beside the Files/Playlists tabs at once, not under them
            Assert.True(Find<Control>(window, "leftPanel").Right <= Find<Control>(window, "rightPanel").Left);
            Assert.IsType<global::MPPAdmin.Components.MPPStatPanel>(Get<Panel>("tellTaleLayout").Controls[0]);
            Assert.False(Get<TableLayoutPanel>("centralAreaLayout").Visible);
        }
    }
}
