/*
 * Drives the MPPAdmin main window end to end. Each test instance starts its own 6.00
 * DeviceStandInProcess, connects a MainInterface to it through ConnectionManager, and hosts it in
 * a shown Form; Dispose releases the form, the static TcpCom socket and the unit, in that order.
 * The tests reach private controls and fields by reflection, click buttons, and use Pump to keep
 * the message loop running until asynchronous replies reach the UI. They then check what the unit
 * holds through Common's config getters. ConnectionTests checks that a closed port is reported in
 * a message box naming the address and that RunProgram returns false.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BrariLio.TcpConnect;
using MPPAdmin;
using MPPAdmin.Common;
using MPPAdmin.Components;
using MPPAdmin.Components.Files;
using MPPAdmin.Tabs;
using Suite.Tests.Support;
using Xunit;

namespace Suite.Tests.MPPAdmin
{
    /// <summary>
    /// The main window as Program.cs builds it, connected by ConnectionManager to the media player
    /// stand-in ("6.00"), whose initial programs are in stubs/DeviceStandIn/Data/6.00/config.
    /// </summary>
    [Collection("Device")]
    public class MainInterfaceTests : IDisposable
    {
        /// <summary>
        /// Field initializers run in declaration order before the constructor body, so the unit is
        /// already listening when RunProgram connects.
        /// </summary>
        readonly DeviceStandInProcess unit = new DeviceStandInProcess("6.00");
        readonly MainInterface ui = new MainInterface();
        readonly Form frame;
        readonly bool connected;

        public MainInterfaceTests()
        {
            // The result is stored instead of asserted, so a failed connection does not throw from
            // the constructor; StartShowsTheStatusOfEveryChannel asserts it.
            connected = new ConnectionManager().RunProgram("127.0.0.1:" + unit.Port, ui);
            frame = new Form() { Width = 1292, Height = 720, Controls = { ui } };
            // In Windows Forms a child control's Visible is false while its parent form is hidden,
            // so the Visible checks in the tests need this Show.
            frame.Show();
        }

        public void Dispose()
        {
            frame.Dispose();
            // TcpCom keeps one static socket per process, so it is closed here before the next
            // test instance connects.
            TcpCom.CloseConnection();
            unit.Dispose();
        }

        /// <summary>
        /// Only non-public instance fields of the object's runtime type are searched; a wrong name
        /// makes GetField return null, and the call then throws NullReferenceException.
        /// </summary>
        internal static T Field<T>(object o, string name) =>
            (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

        /// <summary>
        /// Keeps the message loop running in 20 ms steps until done() is true or ms passes (15000
        /// ms gives at most about 750 steps). The last done() call decides the result, so a
        /// condition met right at the deadline still passes.
        /// </summary>
        internal static bool Pump(Func<bool> done, int ms = 15000)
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
        /// ch is zero-based: Detail(0) is the first channel's status panel.
        /// </summary>
        ProgramDetail Detail(int ch) => Field<ProgramDetail[]>(Field<OutStatusTab>(ui, "statusCtrl"), "details")[ch];

        static string Text(Control c, string name) => Field<Control>(c, name).Text;

        /// <summary>
        /// Controls.Find searches all descendants, and Single fails the test if the name is missing
        /// or used twice.
        /// </summary>
        static T Find<T>(Control c, string name) where T : Control => (T)c.Controls.Find(name, true).Single();

        [Fact]
        public void StartShowsTheStatusOfEveryChannel()
        {
            Assert.True(connected);
            // These expected texts come from the 6.00 unit's initial programs.
            Assert.Equal("LCN 1 - Lobby", Text(Detail(0), "progInfo"));
            Assert.Equal("demo", Text(Detail(0), "fileName"));
            Assert.Equal("00:02:05", Text(Detail(0), "timeValue"));
            Assert.Equal("LCN OFF - Channel 2", Text(Detail(1), "progInfo"));
            Assert.Equal("no content", Text(Detail(1), "fileName"));
            Assert.Equal("LCN 3 - Channel 3", Text(Detail(2), "progInfo"));
            Assert.Equal("LCN 4 - Channel 4", Text(Detail(3), "progInfo"));
        }

        [Fact]
        public void ProgramEditorSendsTheChannelsProgramAndScheduler()
        {
            // editBtn1 opens the second channel, the one read back below through Detail(1) and
            // config index 1.
            Find<Button>(ui, "editBtn1").PerformClick();
            ProgSetSubTab editor = Field<ProgSetSubTab>(ui, "progSetCtrl");
            Find<CheckBox>(editor, "enableBox").Checked = true;
            Find<TextBox>(editor, "nameBox").Text = "News";
            // SetLcn is private, so it is invoked by reflection; with 7 the status is expected to
            // read "LCN 7 - News".
            editor.GetType().GetMethod("SetLcn", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(editor, new object[] { 7 });
            Find<RadioButton>(editor, "mode2").Checked = true;
            // One row in the first day's grid, with start, end and source in that order, which the
            // scheduler event read back must match.
            Field<DataGridView[]>(editor, "dayGrids")[0].Rows.Add("08:00", "12:00", "/video/demo.ts");
            Find<Button>(editor, "okBtn").PerformClick();

            // The status updates only after the unit replies, so Pump waits up to 15 s for the new
            // LCN and name.
            Assert.True(Pump(() => Text(Detail(1), "progInfo") == "LCN 7 - News"));
            Assert.Equal("End", Text(Detail(1), "timeLabel"));
            Assert.True(editor.IsDisposed);
            InConfig held = Common.GetInConfigFile(1);
            // After mode2 is selected, the held config reads enable 1, lcn 7, name News, mode 1
            // and program 1.
            Assert.Equal(new object[] { 1, 7, "News", 1, 1 }, new object[] { held.enable, held.lcn, held.name, held.mode, held.program });
            SchedulerEvent ev = Common.GetSchedulerConfigFile(1).days[0].Single();
            Assert.Equal(new[] { "08:00", "12:00", "/video/demo.ts" }, new[] { ev.start, ev.end, ev.source });
        }

        [Fact]
        public void ProgramEditorTellsOfASourceMissingOnTheUnitOnly()
        {
            // Opens the editor for channel ch and returns whether the missing-file label and icon
            // are visible.
            Func<int, bool[]> notFound = ch =>
            {
                Find<Button>(ui, "editBtn" + ch).PerformClick();
                SingleFileSelector files = Field<SingleFileSelector>(Field<ProgSetSubTab>(ui, "progSetCtrl"), "fileSelector");
                Assert.True(files.Visible);
                return new[] { Field<Label>(files, "noFileLabel").Visible, Field<PictureBox>(files, "noFileIcon").Visible };
            };
            // channel 2 has no source, channel 1 plays /video/demo.ts
            Assert.Equal(new[] { false, false }, notFound(1));
            Assert.Equal(new[] { false, false }, notFound(0));
            // Deleting the file from the unit's folder makes the warning appear for channel 0, so
            // the check looks at the unit's files.
            System.IO.File.Delete(System.IO.Path.Combine(unit.Folder, "video", "demo.ts"));
            Assert.Equal(new[] { true, true }, notFound(0));
        }

        [Fact]
        public void OutputEditorSavesTheOutputSettings()
        {
            Find<Button>(ui, "outSetBtn").PerformClick();
            OutSetSubTab editor = Field<OutSetSubTab>(ui, "outSetCtrl");
            Find<NumericUpDown>(editor, "typeBox").Value = 1;
            Find<Button>(editor, "saveBtn").PerformClick();

            // The stored output config is read only after Pump sees the editor disposed.
            Assert.True(Pump(() => editor.IsDisposed));
            OutConfig held = Common.GetOutConfigFile(0);
            Assert.Equal(1, held.type);
            // With type 1, the stored config holds two settings entries.
            Assert.Equal(2, held.settings.Count);
        }
    }

    /// <summary>A device that does not answer: the user is told, nothing throws.</summary>
    [Collection("Device")]
    public class ConnectionTests
    {
        [Fact]
        public void AWrongAddressIsReportedInsteadOfCrashing()
        {
            // Binding port 0 finds a free port; stopping the listener leaves nothing there, so the
            // connection is refused.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int closed = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            string reported = null;
            // A Windows Forms timer ticks on this thread while RunProgram's message box runs its
            // modal loop; each tick looks for a visible form, records its string fields and closes
            // it so RunProgram can return.
            System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer() { Interval = 100 };
            closer.Tick += (s, e) =>
            {
                // Skipping forms that need Invoke keeps forms owned by other threads out of the
                // search.
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && !f.InvokeRequired);
                if (box == null) return;
                // the message box's own text fields (Mono draws the message itself)
                reported = string.Join(" ", box.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
                    .Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(box)));
                box.Close();
            };
            closer.Start();
            using (MainInterface other = new MainInterface())
                Assert.False(new ConnectionManager().RunProgram("127.0.0.1:" + closed, other));
            closer.Dispose();
            // If no box ever appeared, reported is still null and this assertion fails.
            Assert.Contains("127.0.0.1", reported);
        }
    }
}
