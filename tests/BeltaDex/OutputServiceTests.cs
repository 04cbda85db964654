/*
 * Checks that the output service lists and EventManager keep the unit, the LCN list and the
 * counters in step when services are dropped, edited, removed or cleared. The constructor connects
 * to unit 1.00 and hosts four OutStatus controls wired to EventManager handlers. It places an
 * InputPage in a tab named "0", so updates for input 0 collect in InputPage.Updates. Dialogs that
 * a click opens are driven by handlers registered with Dialogs.On before the click. Each test then
 * reads the unit back through OutList and compares it with the controls' lists and EventManager's
 * counters.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BeltaDex;
using BeltaDex.Configuration;
using BeltaDex.Panels;
using BrariLio.Command;
using BrariLio.Configuration;
using MPPAdmin.Components;
using Xunit;
using Res = global::BeltaDex.Properties.Resources;

namespace Suite.Tests.BeltaDex
{
    /// <summary>
    /// The service lists of the broadcast unit 1.00's output (OutStatus, one per channel, created
    /// and wired to EventManager as MainForm does): channel 0 holds services 101 (LCN 1) and 102
    /// (LCN 2), channel 1 service 201 (LCN 3, CAM 1).
    /// </summary>
    [Collection("Device")]
    public class OutputServiceTests : OutputTestBase
    {
        readonly EventManager events = new EventManager();
        /// <summary>
        /// Four channels; services sit on channels 0 and 1.
        /// </summary>
        readonly OutStatus[] outStatus = new OutStatus[4];
        readonly InputPage input = new InputPage();
        /// <summary>
        /// Holds the text of each popup NextPopup has closed, in order.
        /// </summary>
        readonly List<string> messages = new List<string>();

        public OutputServiceTests()
        {
            Connect("1.00");
            var inputTabs = new TabControl();
            // There is only one tab, named 0, so only input 0's updates reach InputPage.
            var page = new TabPage { Name = "0" };
            page.Controls.Add(input);
            inputTabs.TabPages.Add(page);
            var enable = new bool[outStatus.Length];
            var cams = new CamSetStatus[0];
            for (byte ch = 0; ch < outStatus.Length; ch++)
            {
                OutStatus status = outStatus[ch] = new OutStatus();
                // Every list is given the same events.LcnList, so an LCN taken on one channel is
                // visible when another channel checks for duplicates.
                status.Initialize(ch, 0, 1, new byte[] { 4, 0 }, 2, events.LcnList);
                status.serList.DroppedService += events.DropServiceHandler;
                status.UpdateInList += events.OutListChangeHandler;
                status.UpdateLcnValues += events.OutListLcnChangeHandler;
                status.UpdateDecrValues += events.OutListDecrChangeHandler;
                status.RequestInServiceInfo += events.InServiceRequestHandler;
                status.SetPrivilege(true);
                Host(status);
            }
            // Initialize takes its arguments by ref, so locals are passed; anything it assigns to
            // them leaves the test's fields unchanged.
            TabControl tabs = inputTabs;
            OutStatus[] statuses = outStatus;
            events.Initialize(ref tabs, ref statuses, ref enable, ref cams, 2);
            events.InitLists();
            // Each entry reads "channel,LCN": channel 0 holds LCNs 1 and 2, channel 1 holds LCN 3.
            Assert.Equal(new[] { "0,1", "0,2", "1,3" }, events.LcnList);
            // Three services, one of them decrypted (201 on CAM 1).
            Assert.Equal(new[] { 3, 1 }, new[] { events.NumOutSer, events.NumOutSerDecr });
            // Cleared so each test sees only the updates its own actions cause.
            input.Updates.Clear();
        }

        static OutServiceDetail[] OutList(int ch)
        {
            var list = new GetOutputList(ch);
            Assert.True(Command.ExecuteCommand(list));
            // With no services, ServiceCluster is not used; returning an empty array keeps
            // callers' indexing and Select working.
            return list.ServiceNum == 0 ? new OutServiceDetail[0] : list.ServiceCluster;
        }

        internal static InServiceDetail InService(string input, string sid)
        {
            var list = new GetInputList(int.Parse(input));
            Assert.True(Command.ExecuteCommand(list));
            // First fails the test if the input has no service with that SID.
            return list.ServiceCluster.First(x => x.Sid == sid);
        }

        /// <summary>Closes the next popup, keeping its text.</summary>
        void NextPopup() => Dialogs.On<PopupMessage>(p => { messages.Add(p.Controls.Find("textMessage", true)[0].Text); p.Close(); });

        static void Pick(Control box, string item)
        {
            // The LCN box as the user drives it: opened, chosen, closed.
            Dialogs.Raise(box, "OnDropDown");
            ((ComboBox)box).SelectedItem = item;
            Dialogs.Raise(box, "OnDropDownClosed");
        }

        [Fact]
        public void DroppedServiceIsAddedWithinItsLimits()
        {
            // Channel 1 receives service 103 dropped from input 0.
            OutStatus status = outStatus[1];
            InServiceDetail radio = InService("0", "103");
            Dialogs.On<AddService>(f =>
            {
                ListView pids = Dialogs.Find<ListView>(f, "pidList");
                // With the first PID unchecked, OK is refused with the AddServiceNoPiDs popup; the
                // PID is checked again afterwards.
                pids.Items[0].Checked = false;
                NextPopup();
                Dialogs.Find<Button>(f, "okButton").PerformClick();
                pids.Items[0].Checked = true;
                // LCN 2 already belongs to channel 0, so OK is refused with the duplicate popup.
                Dialogs.Find<ComboBox>(f, "lcnBox").SelectedItem = "2";
                NextPopup();
                Dialogs.Find<Button>(f, "okButton").PerformClick();
                // LCN 7 is free, so the third OK accepts it together with CAM index 2 and the new
                // name.
                Dialogs.Find<ComboBox>(f, "lcnBox").SelectedItem = "7";
                Dialogs.Find<ComboBox>(f, "camBox").SelectedIndex = 2;
                Dialogs.Find<TextBox>(f, "nameBox").Text = "Radio 3";
                Dialogs.Find<Button>(f, "okButton").PerformClick();
            });
            // The input list's DraggedServiceEvent, then the drop on channel 1's list.
            events.DragServiceHandler(radio);
            // OnDragDrop is protected, so the drop is raised by reflection with the service as the
            // drag data.
            typeof(ListView).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(status.serList, new object[] { new DragEventArgs(new DataObject(radio), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy) });

            Assert.Equal(new[] { Res.AddServiceNoPiDs, Res.OutListSetLcnListDuplicate }, messages);
            OutServiceDetail ser = OutList(1)[1];
            Assert.Equal(new[] { "103", "Radio 3", "7", "2", "1" }, new[] { ser.Sid_orig, ser.Ser_name, ser.Lcn_table, ser.Ser_decr, ser.Pid_count });
            // IdList entries read input, SID, LCN and CAM; the new entry follows 201.
            Assert.Equal(new[] { "1,201,3,1", "0,103,7,2" }, status.serList.IdList);
            Assert.Equal(16 - 2, status.AvailablePos);   // 16 positions a channel
            // Action 1 tells input 0 that the service was added to an output.
            Assert.Equal(new[] { "0,103,7,2:1" }, input.Updates);
            Assert.Contains("1,7", events.LcnList);
            // Four services now, two of them decrypted.
            Assert.Equal(new[] { 4, 2 }, new[] { events.NumOutSer, events.NumOutSerDecr });
        }

        [Fact]
        public void ServiceIsMovedRenamedAndItsParametersSet()
        {
            OutStatus status = outStatus[0];
            Dialogs.On<ServiceParamsSet>(f =>
            {
                // Sport Two moves up (the unsent edits are lost, as the message says).
                Dialogs.Find<RadioButton>(f, "r_1").Checked = true;
                Dialogs.Answer("OK");
                Dialogs.Find<Button>(f, "upButton").PerformClick();

                // The name is typed, the box clicked again, then left: the new name still counts.
                TextBox name = Dialogs.Find<TextBox>(f, "id_0");
                Dialogs.Raise(name, "OnEnter");
                Dialogs.Raise(name, "OnClick");
                name.Text = "Sport HD";
                Dialogs.Raise(name, "OnClick");
                Dialogs.Raise(name, "OnValidated");
                // LCN 3 is channel 1's, picked with the arrow keys: its mark shows, OK refuses it.
                Dialogs.Find<ComboBox>(f, "lcn_0").SelectedItem = "3";
                // The mark beside the row shows while its LCN clashes with another channel's.
                Assert.True(Dialogs.Find<PictureBox>(f, "pic_0").Visible);
                NextPopup();
                Dialogs.Find<Button>(f, "okButton").PerformClick();
                // Picked through the dropdown this time, LCN 5 is accepted.
                Pick(Dialogs.Find<ComboBox>(f, "lcn_0"), "5");
                // After the move, row 1 is service 101, which gets CAM index 1; row 0 gets rating
                // index 3.
                Dialogs.Find<ComboBox>(f, "cam_1").SelectedIndex = 1;
                Dialogs.Find<ComboBox>(f, "rating_0").SelectedIndex = 3;
                Dialogs.Find<Button>(f, "okButton").PerformClick();
            });
            Dialogs.Find<Button>(status, "editButton").PerformClick();

            Assert.Equal(new[] { Res.OutListSetLcnListDuplicate }, messages);
            OutServiceDetail[] list = OutList(0);
            Assert.Equal(new[] { "102", "Sport HD", "5", "0", "3" }, new[] { list[0].Sid_orig, list[0].Ser_name, list[0].Lcn_table, list[0].Ser_decr, list[0].Rating });
            Assert.Equal(new[] { "101", "1", "1" }, new[] { list[1].Sid_orig, list[1].Lcn_table, list[1].Ser_decr });
            Assert.Equal("Sport HD", status.serList.Items[0].SubItems[1].Text);
            // LCN 2 has gone, replaced by 5.
            Assert.Equal(new[] { "1,3", "0,5", "0,1" }, events.LcnList);
            // Services 201 and 101 are now decrypted.
            Assert.Equal(2, events.NumOutSerDecr);
        }

        [Fact]
        public void ServicePidsAreEdited()
        {
            Dialogs.On<ServiceParamsSet>(f =>
            {
                Dialogs.On<ServicePidEdit>(p =>
                {
                    // Unchecks the PID whose third column shows 1013; row 0 is still service 101.
                    Dialogs.Find<ListView>(p, "pidDescr").Items.Cast<ListViewItem>().First(x => x.SubItems[2].Text == "1013").Checked = false;
                    Dialogs.Answer("OK");
                    Dialogs.Find<Button>(p, "okButton").PerformClick();
                });
                Dialogs.Find<Button>(f, "pidB_0").PerformClick();
                // Cancelling the parameters dialog keeps the PID change, which the assertions
                // below find on the unit.
                Dialogs.Find<Button>(f, "cancButton").PerformClick();
            });
            Dialogs.Find<Button>(outStatus[0], "editButton").PerformClick();

            OutServiceDetail news = OutList(0)[0];
            Assert.Equal(new[] { "101", "1" }, new[] { news.Sid_orig, news.Lcn_table });
            Assert.Equal(new[] { "1011", "1012" }, news.Pid_cluster.Select(x => x.Orig_pid));
        }

        [Fact]
        public void SelectedServiceIsRemoved()
        {
            OutStatus status = outStatus[0];
            // Row 1 is service 102.
            status.serList.Items[1].Selected = true;
            Dialogs.Answer("OK");
            Dialogs.Find<Button>(status, "removeButton").PerformClick();

            Assert.Equal(new[] { "101" }, OutList(0).Select(x => x.Sid_orig));
            Assert.Single(status.serList.Items);
            // Action 0 tells input 0 that the service left the outputs; the entry carries the LCN
            // and CAM it had.
            Assert.Equal(new[] { "0,102,2,0:0" }, input.Updates);
            Assert.Equal(new[] { "1,3", "0,1" }, events.LcnList);
            Assert.Equal(2, events.NumOutSer);
        }

        [Fact]
        public void QuickActionsClearLcnsThenServices()
        {
            foreach (string button in new[] { "delLcnButton", "delSerButton" })
            {
                // A new panel is built for each button, and each click is confirmed with OK.
                var panel = new QuickActionsPanel(new byte[] { 1, 0 }, 2);
                panel.QuickActionEvent += events.QuickActionHandler;
                panel.Show();
                Dialogs.Answer("OK");
                Dialogs.Find<Button>(panel, button).PerformClick();
                if (button == "delLcnButton")
                {
                    // Clearing LCNs sets all three to 0 and empties the LCN list, while the
                    // services stay.
                    Assert.Equal(new[] { "0", "0", "0" }, OutList(0).Concat(OutList(1)).Select(x => x.Lcn_table));
                    Assert.Empty(events.LcnList);
                }
            }
            Assert.Empty(OutList(0));
            Assert.Empty(OutList(1));
            Assert.Equal(new[] { "0,101,0,0:0", "0,102,0,0:0" }, input.Updates);   // 201 is input 1's
            Assert.Equal(new[] { 0, 0 }, new[] { events.NumOutSer, events.NumOutSerDecr });

            // An IP-only unit without CAMs has neither LCNs nor CAM lists to clear.
            var ipOnly = new QuickActionsPanel(new byte[] { 5, 0 }, 0);
            Assert.False(Dialogs.Find<Button>(ipOnly, "delLcnButton").Enabled || Dialogs.Find<Button>(ipOnly, "delCamButton").Enabled);
            // This panel was never shown or hosted, so it is disposed here.
            ipOnly.Dispose();
        }

        [Fact]
        public void ChannelsFollowTheOutputSettings()
        {
            // Host adds the RF settings panel; its two events drive the output lists through
            // EventManager.
            var rf = Host(new OutSetRF());
            rf.Initialize(0, 4, 0, 1, 1, SwEnableActivateFeature.EnableDvbcOut);
            rf.SetPrivilege(true);
            rf.OutChFreqVariation += events.OutSetChangeHandler;
            rf.OutChNumberVariation += events.OutChNumChangeHandler;
            rf.UpdateValues(null);
            // Before any change, channel 3 shows reference 30 and is enabled.
            Assert.Equal("30", Dialogs.Find<Label>(outStatus[3], "refLabel").Text);
            Assert.True(outStatus[3].Enabled);

            // After the choice is applied, channel 0 sits on 21 and channel 3 is muted and
            // disabled.
            Dialogs.PickChannel("21", 2);
            Dialogs.Find<Button>(rf, "chButton").PerformClick();
            Assert.Equal("21", Dialogs.Find<Label>(outStatus[0], "refLabel").Text);
            Assert.Equal("MUTE", Dialogs.Find<Label>(outStatus[3], "refLabel").Text);
            Assert.False(outStatus[3].Enabled);
        }

        [Fact]
        public void CamClearsDecryptionOfItsServices()
        {
            // Handler index 0 clears service 201, whose decryption value was 1, leaving no
            // decrypted service.
            events.CamAllServicesClearHandler(0);
            Assert.Equal("0", OutList(1)[0].Ser_decr);
            Assert.Equal(0, events.NumOutSerDecr);
        }
    }

    /// <summary>
    /// An input tab as EventManager reaches it by reflection (InSetTer, InSetSat and InSetIp of
    /// the input panels): the input's services from the unit, and what it is told of the outputs.
    /// </summary>
    public class InputPage : UserControl
    {
        /// <summary>
        /// Each entry is the service's fields joined with commas, followed by a colon and the
        /// action.
        /// </summary>
        public readonly List<string> Updates = new List<string>();

        public void UpdateInfoList(string[] service, byte action) => Updates.Add(string.Join(",", service) + ":" + action);

        /// <summary>
        /// Answers EventManager's service lookups from input 0 on the unit.
        /// </summary>
        public InServiceDetail RetrieveService(string sid) => OutputServiceTests.InService("0", sid);
    }
}
