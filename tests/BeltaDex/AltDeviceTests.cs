/*
 * AltUnit starts a DeviceStandInProcess for one product code, connects the shared TcpCom
 * connection to it and sets the session cookie. It then builds that product's AltDeviceControl
 * interface, status panel and summary panel in a shown form. xUnit creates a new test class, and
 * so a new AltUnit, for each test; Dispose tears all of it down in a fixed order. StartJob runs
 * the polling method that SetThreadJob names on a background thread with a MainForm that holds the
 * same cookie, and TakeOver sets a different cookie from a second client, after which the tests
 * expect the job to end with ForceExit set. OpenAllowedMenus opens each menu the product's tables
 * permit and returns the type names of the forms that appeared.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using BeltaDex.Panels;
using BrariLio.Command;
using BrariLio.TcpConnect;
using Suite.Tests.Support;
using Suite.Tests.TorsaLix;
using Xunit;
using AltDeviceControl = global::BeltaDex.AltDeviceControl;
using MainForm = global::BeltaDex.MainForm;
using Timer = System.Windows.Forms.Timer;

namespace Suite.Tests.BeltaDex
{
    /// <summary>
    /// The other kinds of unit as MainForm hosts them once GETVERSION gives their product code:
    /// AltDeviceControl's interface in the window, its status panel below, the summary panel, the
    /// thread job it names run with the form, and the menus its tables allow.
    /// </summary>
    public sealed class AltUnit : IDisposable
    {
        /// <summary>
        /// Sent by the constructor through SetCookie and copied into MainForm's private myCookie by
        /// StartJob; TakeOver's "999" differs from it, and that difference is what the takeover
        /// tests rely on.
        /// </summary>
        public const string Cookie = "12345";
        public readonly DeviceStandInProcess Unit;
        public readonly AltDeviceControl Alt;
        /// <summary>
        /// StatPanel is whatever InitGetTellTalePanel returns; the muting server test asserts it is
        /// null for that product.
        /// </summary>
        public readonly Control Ui, StatPanel;
        /// <summary>
        /// Docked at the top of the frame, configured once in the constructor, and handed to
        /// SetThreadJob so the job can write to it, for example tempLabel.
        /// </summary>
        public readonly SummaryPanel Summary = new SummaryPanel { Dock = DockStyle.Top };
        readonly string product;
        /// <summary>
        /// The window everything is hosted in; OpenAllowedMenus uses it to tell new forms apart
        /// from this one.
        /// </summary>
        readonly Form frame = new Form { Width = 1292, Height = 720 };
        /// <summary>
        /// Both stay null until StartJob runs; Exited and Dispose test job for null before they
        /// touch either.
        /// </summary>
        Thread job;
        MainForm host;

        public AltUnit(string product)
        {
            this.product = product;
            Unit = new DeviceStandInProcess(product);
            // The connection must exist before SetCookie and before AltDeviceControl is built,
            // since Command.ExecuteCommand sends over it.
            Assert.True(new TcpCom().Connect("127.0.0.1", Unit.Port));
            Assert.True(Command.ExecuteCommand(new SetCookie { Cookie = Cookie }));
            // The product code and loopback address are the same ones the process above was
            // started and reached with.
            Alt = new AltDeviceControl(product, "127.0.0.1", false);
            Ui = Alt.GetCurrentInterface();
            Panel tellTale = new Panel { Dock = DockStyle.Bottom, Height = 36 };
            frame.Controls.Add(Ui);
            StatPanel = Alt.InitGetTellTalePanel();
            tellTale.Controls.Add(StatPanel);
            frame.Controls.Add(tellTale);
            frame.Controls.Add(Summary);
            // The summary panel learns from the product's tables whether to show the cloud and
            // temperature parts.
            Summary.UpdateForAltDevice(Alt.IsCloudMenuAvail(product), Alt.IsTempAvail(product));
            // Controls start enabled; tests call SetPasswordStatus(false) and then expect set
            // buttons to be disabled.
            Alt.SetPasswordStatus(true);
            frame.Show();
            // Lets the form process its show and layout messages before any test reads control
            // values.
            Application.DoEvents();
        }

        /// <summary>Runs the thread job that SetThreadJob names, as MainForm does, with a form whose cookie is this session's.</summary>
        public MainForm StartJob()
        {
            // MainForm's cookie of this session; isClosing, so that the job's end (ThreadExitMethod)
            // leaves this form, which is not shown, alone
            host = new MainForm { ThreadContinue = true };
            // The field names must match MainForm's private fields exactly; if either is renamed,
            // GetField returns null and SetValue throws.
            typeof(MainForm).GetField("myCookie", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(host, Cookie);
            typeof(MainForm).GetField("isClosing", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(host, true);
            // SetThreadJob returns a method name, which is looked up on Alt's runtime type and
            // later invoked with host as its only argument.
            MethodInfo method = Alt.GetType().GetMethod(Alt.SetThreadJob(Summary));
            // The job runs off the UI thread; tests watch its effects through Pump and Exited.
            job = new Thread(() => method.Invoke(Alt, new object[] { host }));
            job.Start();
            return host;
        }

        /// <summary>
        /// False before StartJob and while the job runs; true only once a started thread has ended.
        /// </summary>
        public bool Exited => job != null && !job.IsAlive;

        /// <summary>Another client connects and sets its own cookie.</summary>
        public void TakeOver()
        {
            // A second raw TCP client to the same port, separate from the static TcpCom connection
            // this session uses.
            using (TcpClient other = new TcpClient("127.0.0.1", Unit.Port))
            {
                // The command line is ASCII and ends in CR LF.
                byte[] msg = Encoding.ASCII.GetBytes("SETCOOKIE 999\r\n");
                other.GetStream().Write(msg, 0, msg.Length);
                // Waits for up to 64 bytes of reply before the using block closes the client; the
                // reply's content is ignored.
                other.GetStream().Read(new byte[64], 0, 64);
            }
        }

        /// <summary>Each menu the tables allow, opened as MainForm opens it; the names of the windows that opened.</summary>
        public List<string> OpenAllowedMenus()
        {
            // Each tuple pairs a flag from AltDeviceControl's tables with the action MainForm runs
            // for that menu; the backup flag gates both save and restore, so both appear or
            // neither does.
            var menus = new List<Tuple<bool, Action>>
            {
                Tuple.Create<bool, Action>(Alt.IsClockMenuAvail(product), () => new ClockSync(true).ShowDialog()),
                Tuple.Create<bool, Action>(Alt.IsLogMenuAvail(product), () => { LogDisplay log = new LogDisplay(); log.ProvideInfo("SN"); log.Show(); }),
                Tuple.Create<bool, Action>(Alt.IsCloudMenuAvail(product), () => new CloudSettings().ShowDialog()),
                Tuple.Create<bool, Action>(Alt.IsDescrMenuAvail(product), () => new DeviceDescr(product).ShowDialog()),
                Tuple.Create<bool, Action>(Alt.IsBackupMenuAvail(product), Alt.SaveConfig),
                Tuple.Create<bool, Action>(Alt.IsBackupMenuAvail(product), Alt.RestoreConfig),
                Tuple.Create<bool, Action>(Alt.IsUpdateMenuAvail(product), Alt.UpdateDevice),
            };
            // No product tested here allows the report menu, so it has no entry in the list.
            Assert.False(Alt.IsReportMenuAvail(product));
            var opened = new List<string>();
            // Only allowed entries run, in list order, which is why each test's expected names
            // follow this order.
            foreach (var menu in menus.Where(m => m.Item1))
            {
                string seen = null;
                // The handler records the full type name of a form other than frame and closes it,
                // which lets a modal ShowDialog inside the action return.
                Dialogs.On(f => f != frame, f => { seen = f.GetType().FullName; f.Close(); });
                menu.Item2();
                // Waits because some forms open after the action returns, for example the
                // non-modal log window; the test fails if nothing appears within 15 seconds.
                Assert.True(Pump(() => seen != null));
                opened.Add(seen);
            }
            return opened;
        }

        /// <summary>
        /// Pumps messages in 20 ms steps until done holds or ms runs out, then checks done once
        /// more, so a condition met on the final step still counts; with the default of 15000 ms
        /// that is at most about 750 steps.
        /// </summary>
        public static bool Pump(Func<bool> done, int ms = 15000)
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
        /// Searches all descendants by name; First throws when none matches, and the cast throws on
        /// a control of another type.
        /// </summary>
        public static T Find<T>(Control root, string name) where T : Control => (T)root.Controls.Find(name, true).First();

        public static string Text(Control root, string name) => Find<Control>(root, name).Text;

        /// <summary>
        /// Teardown order: stop the job, release the interface and the frame, unhook host, close
        /// the connection, stop the process, and only then rethrow.
        /// </summary>
        public void Dispose()
        {
            // The failure is taken and cleared first, so the next test starts without it, and
            // rethrown at the end, so a failure does not skip the cleanup.
            Exception failure = Dialogs.Failure;
            Dialogs.Failure = null;
            if (job != null)
            {
                // Clearing ThreadContinue asks the job to stop; Pump then waits up to 15 seconds
                // for the thread to end.
                host.ThreadContinue = false;
                Pump(() => !job.IsAlive);
            }
            Alt.DisposeInterface();
            frame.Dispose();
            if (host != null)
                TcpCom.LostConnectionEvent -= (TcpCom.TcpNotify)Delegate.CreateDelegate(typeof(TcpCom.TcpNotify), host, "TcpConnEventHandler");
            TcpCom.CloseConnection();
            Unit.Dispose();
            // Rethrows a failure that Dialogs recorded during the test.
            if (failure != null) throw failure;
        }
    }

    /// <summary>
    /// Shares the "Device" collection with the other unit tests, so xUnit runs them one after
    /// another rather than in parallel.
    /// </summary>
    [Collection("Device")]
    public class MediaPlayerUnitTests : IDisposable
    {
        readonly AltUnit u = new AltUnit("6.00");

        public void Dispose() => u.Dispose();

        [Fact]
        public void HostedWindowShowsTheChannelsAndFollowsThePassword()
        {
            // Reads private fields: the statusCtrl object's details array, then its first entry.
            object detail = ((Array)Field(Field(u.Ui, "statusCtrl"), "details")).GetValue(0);
            Assert.Equal("LCN 1 - Lobby", ((Control)Field(detail, "progInfo")).Text);
            Assert.Equal(new[] { "192.0.2.10", "255.255.255.0", "192.0.2.1" }, u.Alt.GetLanPortInfo());
            // Clearing the password status should disable setting controls such as outSetBtn.
            u.Alt.SetPasswordStatus(false);
            Assert.False(AltUnit.Find<Button>(u.Ui, "outSetBtn").Enabled);
        }

        [Fact]
        public void StatusPanelFollowsTheUnitUntilAnotherClientTakesOver()
        {
            // Before StartJob these are the panel's first values from InitGetTellTalePanel.
            Assert.Equal("connecting", AltUnit.Text(u.StatPanel, "progValue"));
            Assert.Equal("not ready", AltUnit.Text(u.StatPanel, "outValue"));
            Assert.Equal("8000 / 32000", AltUnit.Text(u.StatPanel, "diskValue"));
            MainForm host = u.StartJob();
            // Waits until the job has written a temperature containing "45" to the summary panel,
            // which shows the job is polling.
            Assert.True(AltUnit.Pump(() => AltUnit.Text(u.Summary, "tempLabel").Contains("45")));
            u.TakeOver();
            // After another client sets its cookie, the job's thread must end and host must record
            // ForceExit.
            Assert.True(AltUnit.Pump(() => u.Exited));
            Assert.True(host.ForceExit);
        }

        [Fact]
        public void BackupRestoresTheProgramsFromTheZipFile()
        {
            // The zip file and the two config files all live in the unit's folder.
            string zip = Path.Combine(u.Unit.Folder, "backup.zip"), program = Path.Combine(u.Unit.Folder, "config", "0_0"), scheduler = Path.Combine(u.Unit.Folder, "config", "1_3");
            byte[] saved = File.ReadAllBytes(program), savedScheduler = File.ReadAllBytes(scheduler);
            // The save dialog's form type is named DialogForm; the handler chooses the zip path in
            // it.
            Dialogs.On(f => f.GetType().Name == "DialogForm", f => Dialogs.SaveAs(f, zip));
            u.Alt.SaveConfig();
            Assert.True(File.Exists(zip));
            // Both files are overwritten with "{}", so only the restore can bring their contents
            // back.
            File.WriteAllText(program, "{}");
            File.WriteAllText(scheduler, "{}");
            Dialogs.On(f => f.GetType().Name == "DialogForm", f => Open(f, zip));
            u.Alt.RestoreConfig();
            // the last scheduler sent, then the temporary files removed at the restore's end
            Assert.True(AltUnit.Pump(() => File.ReadAllBytes(scheduler).SequenceEqual(savedScheduler) && !Directory.EnumerateFileSystemEntries(global::MPPAdmin.Common.Config.tempFolder).Any()));
            // The program file must match its saved content byte for byte.
            Assert.Equal(saved, File.ReadAllBytes(program));
        }

        [Fact]
        public void TheMenusItAllowsOpen()
        {
            // Cloud settings, then the save and open dialogs of SaveConfig and RestoreConfig, then
            // FwMain; clock, log and description are not allowed for this product.
            Assert.Equal(new[] { "BeltaDex.Panels.CloudSettings", "System.Windows.Forms.CommonDialog+DialogForm", "System.Windows.Forms.CommonDialog+DialogForm", "BeltaDex.FwUpgrade.FwMain" },
                u.OpenAllowedMenus());
        }

        /// <summary>
        /// GetField on the runtime type does not return private fields declared in base classes,
        /// which is why Open goes through BaseType.
        /// </summary>
        static object Field(object o, string name) => o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

        /// <summary>Types path in Mono's open dialog (its file name combo box) and confirms it.</summary>
        static void Open(Form dialog, string path)
        {
            // The dialog's owner object holds the file name box and the open button in fields
            // declared on its base type.
            object owner = Field(dialog, "owner");
            ((ComboBox)owner.GetType().BaseType.GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner)).Text = path;
            ((Button)owner.GetType().BaseType.GetField("openSaveButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner)).PerformClick();
        }
    }

    /// <summary>The signage player: the device stand-in ("7.00") and the player's SSH/HTTP stand-in.</summary>
    [Collection("TorsaLix player")]
    public class SignagePlayerUnitTests : IDisposable
    {
        /// <summary>
        /// xUnit supplies this fixture through the "TorsaLix player" collection, so it is shared by
        /// every test in that collection.
        /// </summary>
        readonly PlayerStandIn player;
        readonly AltUnit u;

        public SignagePlayerUnitTests(PlayerStandIn player)
        {
            this.player = player;
            // Written before AltUnit is created, so the interface lists both files when it is
            // built.
            player.Put(player.Campaign("hall.json"), "{\"page\":[]}");
            player.Put(player.Schedule("night.json"), "{\"days\":[]}");
            u = new AltUnit("7.00");
        }

        /// <summary>
        /// The shared fixture keeps files between tests, so the files this test wrote are deleted
        /// after the unit is released.
        /// </summary>
        public void Dispose()
        {
            u.Dispose();
            File.Delete(player.Campaign("hall.json"));
            File.Delete(player.Schedule("night.json"));
        }

        [Fact]
        public void HostedWindowListsThePlayersCampaignsAndFollowsThePassword()
        {
            Assert.IsType<global::TorsaLix.MainInterface>(u.Ui);
            // Controls are found by the file names without their ".json" extension.
            Assert.Single(u.Ui.Controls.Find("hall", true));
            Assert.Single(u.Ui.Controls.Find("night", true));
            u.Alt.SetPasswordStatus(false);
            Assert.False(AltUnit.Find<Button>(u.Ui, "newCmpBtn").Enabled);
        }

        [Fact]
        public void StatusPanelFollowsTheUnitUntilAnotherClientTakesOver()
        {
            Assert.Equal("not ready", AltUnit.Text(u.StatPanel, "outValue"));
            Assert.EndsWith("01:00:00", AltUnit.Text(u.StatPanel, "upValue"));
            // Memory is shown as a used / total pair.
            Assert.Equal("512 / 2048", AltUnit.Text(u.StatPanel, "memValue"));
            MainForm host = u.StartJob();
            Assert.True(AltUnit.Pump(() => AltUnit.Text(u.Summary, "tempLabel").Contains("45")));
            u.TakeOver();
            Assert.True(AltUnit.Pump(() => u.Exited));
            Assert.True(host.ForceExit);
        }

        [Fact]
        public void BackupRestoresTheCampaignsAndSchedulesFromTheZipFile()
        {
            string zip = Path.Combine(u.Unit.Folder, "signage.zip");
            // The backup form's handler answers with "OK", fills in the zip path and clicks save.
            Dialogs.On<global::BeltaDex.BackupRestore.SignageBackup>(f =>
            {
                Dialogs.Answer("OK");
                AltUnit.Find<TextBox>(f, "fileBox").Text = zip;
                AltUnit.Find<Button>(f, "saveButton").PerformClick();
            });
            u.Alt.SaveConfig();
            // Damages both files, one by deleting it and one by blanking it, so the restore has to
            // bring back each.
            File.Delete(player.Campaign("hall.json"));
            File.WriteAllText(player.Schedule("night.json"), "{}");
            // The restore handler answers with "Yes", fills in the same zip path and clicks
            // restore.
            Dialogs.On<global::BeltaDex.BackupRestore.SignageRestore>(f =>
            {
                Dialogs.Answer("Yes");
                AltUnit.Find<TextBox>(f, "fileBox").Text = zip;
                AltUnit.Find<Button>(f, "restoreButton").PerformClick();
            });
            u.Alt.RestoreConfig();
            Assert.Equal("{\"page\":[]}", File.ReadAllText(player.Campaign("hall.json")));
            Assert.Equal("{\"days\":[]}", File.ReadAllText(player.Schedule("night.json")));
            // After the restore, the interface lists the campaign "hall" again.
            Assert.Single(u.Ui.Controls.Find("hall", true));
        }

        [Fact]
        public void TheMenusItAllowsOpen()
        {
            // Clock, log, description, backup, restore and update are allowed here; this product's
            // update opens FwMain from the FwUpgrade namespace, not from BeltaDex.FwUpgrade.
            Assert.Equal(new[] { "BeltaDex.Panels.ClockSync", "BeltaDex.Panels.LogDisplay", "BeltaDex.Panels.DeviceDescr", "BeltaDex.BackupRestore.SignageBackup",
                "BeltaDex.BackupRestore.SignageRestore", "FwUpgrade.FwMain" }, u.OpenAllowedMenus());
        }
    }

    [Collection("Device")]
    public class MutingServerUnitTests : IDisposable
    {
        readonly AltUnit u = new AltUnit("9.00");

        public void Dispose() => u.Dispose();

        /// <summary>
        /// Asserts that the command succeeded and returns it, so its reply fields can be read
        /// inline.
        /// </summary>
        static T Run<T>(T command) where T : Command
        {
            Assert.True(Command.ExecuteCommand(command));
            return command;
        }

        [Fact]
        public void HostedWindowShowsAndChangesTheMutingSettings()
        {
            Control ui = u.Ui;
            // Initial values as the unit reports them when the interface is built.
            Assert.Equal(100, AltUnit.Find<NumericUpDown>(ui, "hysteresisBox").Value);
            Assert.Equal("10.10.0.80", AltUnit.Text(ui, "ipBox"));
            DataGridView urls = AltUnit.Find<DataGridView>(ui, "urlGrid");
            Assert.Equal("http://10.10.0.80/unmute", urls.Rows[0].Cells[1].Value);
            CheckedListBox audio = AltUnit.Find<CheckedListBox>(ui, "audioList");
            Assert.Equal(2, audio.Items.Count);

            AltUnit.Find<NumericUpDown>(ui, "hysteresisBox").Value = 250;
            AltUnit.Find<Button>(ui, "inputSetBtn").PerformClick();
            // Each set button sends its part of the settings; reading the part back with its own
            // command shows what the unit stored.
            Assert.Equal("250", Run(new GetMutingInput()).Hysteresis);
            // Each line of the box becomes one address in the output list.
            AltUnit.Find<TextBox>(ui, "ipBox").Lines = new[] { "10.10.0.81", "10.10.0.82" };
            AltUnit.Find<Button>(ui, "outputSetBtn").PerformClick();
            Assert.Equal(new[] { "10.10.0.81", "10.10.0.82" }, Run(new GetMutingOutput()).Ip_list);
            // Cell 0 of the row holds the first URL and cell 1 the second, as the expected list
            // shows.
            urls.Rows[0].Cells[0].Value = "http://10.10.0.90/mute";
            AltUnit.Find<Button>(ui, "urlSetBtn").PerformClick();
            Assert.Equal(new[] { "http://10.10.0.90/mute", "http://10.10.0.80/unmute" }, Run(new GetMutingUrl()).Url_list);
            audio.SetItemChecked(1, true);
            AltUnit.Find<Button>(ui, "audioSetBtn").PerformClick();
            // Only item 1 was checked, so stream 0 reads "0" and stream 1 reads "1".
            Assert.Equal(new[] { "0", "1" }, new[] { Run(new GetMutingAudio(0)).Multistream_status, Run(new GetMutingAudio(1)).Multistream_status });
            // Mute all sets stream 0 as well, and the checked list follows it.
            AltUnit.Find<Button>(ui, "muteAllBtn").PerformClick();
            Assert.Equal("1", Run(new GetMutingAudio(0)).Multistream_status);
            Assert.True(audio.GetItemChecked(0));

            u.Alt.SetPasswordStatus(false);
            Assert.False(AltUnit.Find<Button>(ui, "inputSetBtn").Enabled);
        }

        [Fact]
        public void StatusFollowsTheUnitUntilAnotherClientTakesOver()
        {
            // This product has no status panel; its status is written to statusList inside the
            // interface.
            Assert.Null(u.StatPanel);
            MainForm host = u.StartJob();
            ListBox status = AltUnit.Find<ListBox>(u.Ui, "statusList");
            // Waits for the job to fill the list's four lines: the input, one address and two
            // URLs.
            Assert.True(AltUnit.Pump(() => status.Items.Count == 4));
            Assert.Equal(new[] { "Input: 0 (after polarity: 0)", "10.10.0.80: 0", "http://10.10.0.80/mute: 0", "http://10.10.0.80/unmute: 0" }, status.Items.Cast<string>());
            u.TakeOver();
            Assert.True(AltUnit.Pump(() => u.Exited));
            Assert.True(host.ForceExit);
        }

        [Fact]
        public void TheMenusItAllowsOpen()
        {
            // Only clock, description and update are allowed for this product.
            Assert.Equal(new[] { "BeltaDex.Panels.ClockSync", "BeltaDex.Panels.DeviceDescr", "BeltaDex.FwUpgrade.FwMain" }, u.OpenAllowedMenus());
        }
    }
}
