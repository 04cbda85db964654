/*
 * The CAM tab is built in a Form with two CamSetStatus controls, plus an output page of four
 * OutStatus controls, and talks to a DeviceStandInProcess over the shared TcpCom connection. The
 * CAM controls' remove events are wired to the OutStatus methods, so removing a service changes
 * the output channels' CAM column. Poll runs one UpdateValues round on a worker task while the UI
 * thread pumps messages. Dialogs opened with ShowDialog block the click that opens them, so
 * WhenShown acts on them from a timer that ticks inside the modal loop. Private controls are
 * reached by reflection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using BeltaDex.Panels;
using BeltaDex.Properties;
using BeltaDex.Utilities;
using BrariLio.Command;
using BrariLio.TcpConnect;
using MPPAdmin.Components;
using Suite.Tests.Support;
using Xunit;

namespace Suite.Tests.BeltaDex
{
    /// <summary>
    /// 003's CAM tab against the stand-in's broadcast unit (slot 0 holds a CAM decrypting one
    /// service, slot 1 is empty), built as MainForm builds it and polled as its thread polls.
    /// </summary>
    [Collection("Device")]
    public class CamPanelTests : IDisposable
    {
        /// <summary>
        /// A new unit process, form and connection for each test, released in Dispose.
        /// </summary>
        readonly DeviceStandInProcess unit = new DeviceStandInProcess();
        readonly Form host = new Form { Width = 1400, Height = 900 };
        readonly CamSetStatus[] cams = new CamSetStatus[2];
        readonly OutStatus[] outStatus = new OutStatus[4];

        public CamPanelTests()
        {
            // The connection must exist before the controls' Initialize and UpdateValues send
            // their commands.
            Assert.True(new TcpCom().Connect("127.0.0.1", unit.Port));
            var tabs = new TabControl { Dock = DockStyle.Fill };
            var page = new TabPage(Resources.labelCamSetPage) { Name = "camSettingsTabPage" };
            var layout = new TableLayoutPanel { Name = "CamSetLayout", Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 1 };
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            page.Controls.Add(layout);
            tabs.TabPages.Add(page);
            host.Controls.Add(tabs);
            // the output pages of the unit's DVB-T output (4 channels), where a CAM's services go clear
            var outPage = new TabPage("Output");
            tabs.TabPages.Add(outPage);
            // Each OutStatus is given its channel index, so an event's info[0] can select it.
            for (int ch = 0; ch < outStatus.Length; ch++)
            {
                outStatus[ch] = new OutStatus();
                outStatus[ch].Initialize((byte)ch, 0, 1, new byte[] { 4, 0 }, 2, new List<string>());
                outPage.Controls.Add(outStatus[ch]);
                BitArray all = null;
                // UpdateValues takes its BitArray by ref, so it is passed a variable that starts
                // out null.
                outStatus[ch].UpdateValues(ref all);
            }
            for (int i = 0; i < cams.Length; i++)
            {
                cams[i] = new CamSetStatus();
                cams[i].Initialize(i, new byte[] { 1, 0 });   // the unit's outputs: DVB-T, none
                cams[i].SetPrivilege(true);
                cams[i].Height = 0;
                // as EventManager's CamServiceClearHandler and CamAllServicesClearHandler
                cams[i].CamRemoveService += info => outStatus[Convert.ToInt32(info[0])].ChangeServiceDecrypt(info);
                // Clearing all of a CAM's services is passed to every output channel.
                cams[i].CamRemoveAllServices += cam => { foreach (OutStatus o in outStatus) o.ChangeAllServicesDecrypt(cam); };
                layout.Controls.Add(cams[i]);
            }
            host.Show();
            // A first polling round, so every test starts with the values already shown.
            Poll();
        }

        public void Dispose()
        {
            host.Dispose();
            // Closing again after the connection is already disposed throws
            // ObjectDisposedException, which is ignored.
            try { TcpCom.CloseConnection(); } catch (ObjectDisposedException) { }
            unit.Dispose();
        }

        /// <summary>
        /// Reads a public or private instance field and casts it; an unknown name gives a
        /// NullReferenceException.
        /// </summary>
        static T Get<T>(object owner, string field) =>
            (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);

        static void Pump(Func<bool> done)
        {
            // Unlike AltUnit.Pump, this fails the test itself after 15 seconds instead of
            // returning false.
            for (DateTime end = DateTime.Now.AddSeconds(15); !done(); Thread.Sleep(20))
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
            }
        }

        /// <summary>One round of the polling thread: every CAM with its service list to refresh.</summary>
        void Poll()
        {
            // A new BitArray is all false, so only the two bits set below are requested.
            var refresh = new BitArray(22);
            refresh[18] = refresh[19] = true;
            // UpdateValues runs off the UI thread as in the polling thread; pumping instead of
            // blocking lets any call the controls marshal to the UI thread be processed.
            Task poll = Task.Run(() => { foreach (CamSetStatus cam in cams) cam.UpdateValues(refresh); });
            Pump(() => poll.IsCompleted);
            // Wait rethrows an exception from the round, wrapped in an AggregateException.
            poll.Wait();
        }

        /// <summary>Acts on the next dialog of type T once it shows (modal dialogs block the click).</summary>
        static void WhenShown<T>(Action<T> act) where T : Form
        {
            // Ticks on the UI thread every 50 ms, including inside a dialog's modal loop, so it
            // must be started before the click that opens the dialog.
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // Returns null until a visible modal form of type T exists.
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && f.Modal);
                if (form == null) return;
                // Disposed before act runs, so act runs once, even when it opens a further dialog.
                timer.Dispose();
                act(form);
            };
            timer.Start();
        }

        /// <summary>Answers the next message box with its button of that text.</summary>
        static void AnswerMessageBox(string button) =>
            WhenShown<Form>(box => Descendants(box).OfType<Button>().First(b => b.Text.Replace("&", "") == button).PerformClick());

        /// <summary>
        /// Depth first: each control is followed by its own descendants.
        /// </summary>
        static IEnumerable<Control> Descendants(Control c) =>
            c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(Descendants(x)));

        /// <summary>The CAM column of an output channel's services.</summary>
        string[] Decrypt(int ch) => outStatus[ch].serList.Items.Cast<ListViewItem>().Select(x => x.SubItems[3].Text).ToArray();

        /// <summary>
        /// The children of the tree's first root node; the empty slot's tree still has a root, so
        /// it yields an empty array.
        /// </summary>
        static string[] Services(CamSetStatus cam) =>
            Get<CamServiceList>(cam, "camSerList").serTree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();

        [Fact]
        public void TabShowsStatusPictureAndDecryptedServices()
        {
            Assert.Equal("Generic CAM", Get<Label>(cams[0], "descrLabel").Text);
            Assert.Equal("Ready", Get<Label>(cams[0], "camStateLabel").Text);
            Assert.True(Get<PictureBox>(cams[0], "camPictureBox").Visible);
            Assert.Equal(Resources.stringDecode, Get<Label>(cams[0], "descramblingLabel").Text);
            Assert.Equal(new[] { "3 - Movie Sat" }, Services(cams[0]));
            // Read in label order: maximum PIDs, overflow count and speed.
            Assert.Equal(new[] { "64", "3", "12.00" }, new[] { "maxPidValue", "ovCount", "speedValue" }.Select(l => Get<Label>(cams[0], l).Text));
            Assert.Equal("Not present", Get<Label>(cams[1], "camStateLabel").Text);
            Assert.False(Get<PictureBox>(cams[1], "camPictureBox").Visible);
            Assert.Empty(Services(cams[1]));
        }

        [Fact]
        public void SettingsAreSentAndReadBack()
        {
            // Registered before the click, because the click blocks until the settings dialog
            // closes.
            WhenShown<CamSetSubPanel>(dialog =>
            {
                Assert.Equal(100, Get<NumericUpDown>(dialog, "psiPmtValue").Value);
                Get<NumericUpDown>(dialog, "psiPmtValue").Value = 150;
                Get<NumericUpDown>(dialog, "maxPidValue").Value = 96;
                Get<Button>(dialog, "okButton").PerformClick();
            });
            Get<Button>(cams[0], "setButton").PerformClick();

            // The panel shows the new maximum PID count as soon as the dialog closes.
            Assert.Equal("96", Get<Label>(cams[0], "maxPidValue").Text);
            // Reads the CAM settings back from the unit to confirm both values were sent.
            var read = new GetFlexCam(0);
            Assert.True(Command.ExecuteCommand(read));
            Assert.Equal(new[] { "150", "96" }, new[] { read.Psi_to_pmt_delay, read.Max_pid });
        }

        [Fact]
        public void DetailsShowTheCaSystems()
        {
            string[] shown = null;
            WhenShown<CamInfoSubPanel>(dialog =>
            {
                shown = new[] { Get<Label>(dialog, "descrValue").Text }.Concat(Get<ListBox>(dialog, "caIdList").Items.Cast<string>()).ToArray();
                Get<Button>(dialog, "okButton").PerformClick();
            });
            Get<Button>(cams[0], "camInfoButton").PerformClick();
            Assert.Equal(new[] { "Generic CAM", "0x0100", "0x0B00" }, shown);
        }

        [Fact]
        public void ResetClearsTheOverflowCounter()
        {
            // The reset asks for confirmation, answered with "Yes".
            AnswerMessageBox("Yes");
            Get<Button>(cams[0], "resetButton").PerformClick();
            // A second polling round reads the counter again: "3" before the reset, "0" after it.
            Poll();
            Assert.Equal("0", Get<Label>(cams[0], "ovCount").Text);
        }

        [Fact]
        public void MenuEntryInputRequestAndClose()
        {
            CamMonitor monitor = Get<CamMonitor>(cams[0], "monitor");
            CamMenuPage menu = Get<CamMenuPage>(monitor, "menuPage");
            ListBox choices = Get<ListBox>(menu, "choiceList");
            // The monitor's page worker reports on the UI thread, as under MainForm's Application.Run.
            using (var ui = new UiContext())
            {
                // Opening the menu starts the monitor's page worker; Pump drains UiContext so its
                // reports reach the menu page.
                Get<Button>(monitor, "openButton").PerformClick();
                Pump(() => { ui.Drain(); return choices.Items.Count == 2; });
                Assert.Equal("Generic CAM", Get<Label>(menu, "titleLabel").Text);

                // "Maturity rating 18" asks for a value, the unit answers with a message, then the
                // main menu comes back with the new rating.
                string answer = null;
                // The popup's handler is registered only once the input box has its OK, because
                // the popup appears after the value is sent.
                WhenShown<CustomInputBox>(box =>
                {
                    Get<TextBox>(box, "valueBox").Text = "12";
                    Get<Button>(box, "okButton").PerformClick();
                    WhenShown<PopupMessage>(popup =>
                    {
                        answer = Get<TextBox>(popup, "textMessage").Text;
                        Get<Button>(popup, "okButton").PerformClick();
                    });
                });
                // Entry 1 is the maturity rating, the one that asks for a value.
                choices.SelectedIndex = 1;
                Get<Button>(menu, "selectButton").PerformClick();
                Pump(() => { ui.Drain(); return choices.Items.Contains("Maturity rating 12"); });
                Assert.Equal("Maturity rating set to 12", answer);

                // Closing takes effect at once: the monitor reports the menu closed and the page
                // is hidden.
                Get<Button>(monitor, "closeButton").PerformClick();
                Assert.False(monitor.IsMMIOpen);
                Assert.False(menu.Visible);

                // Opened again at once, while the page worker still sleeps: the menu comes back.
                Get<Button>(monitor, "openButton").PerformClick();
                Pump(() => { ui.Drain(); return menu.Visible && choices.Items.Count == 2; });
                Get<Button>(monitor, "closeButton").PerformClick();
            }
        }

        [Fact]
        public void RemoveOneServiceFromTheCam()
        {
            // Selects the CAM's only service, the first child of the root.
            TreeView tree = Get<CamServiceList>(cams[0], "camSerList").serTree;
            tree.SelectedNode = tree.Nodes[0].Nodes[0];
            Get<ToolStripMenuItem>(cams[0], "cancMenuItem").PerformClick();

            // That service was on output channel 1, which now shows "None".
            Assert.Equal(new[] { "None" }, Decrypt(1));
            Assert.Empty(Services(cams[0]));
        }

        [Fact]
        public void RemoveAllServicesFromTheCam()
        {
            AnswerMessageBox("Yes");
            Get<ToolStripMenuItem>(cams[0], "cancAllMenuItem").PerformClick();
            // Channel 0 has two services and channel 1 has one; all three show "None" after the
            // confirmation.
            Assert.Equal(new[] { "None", "None", "None" }, Decrypt(0).Concat(Decrypt(1)));
            Assert.Empty(Services(cams[0]));
        }
    }
}
