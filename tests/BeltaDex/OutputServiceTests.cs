using System.Collections;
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
    /// The service list of an output channel (OutStatus) on the broadcast unit 1.00: channel 0
    /// holds services 101 (LCN 1) and 102 (LCN 2), channel 1 service 201 (LCN 3, CAM 1). The
    /// panels are created as MainForm creates them; their events are answered as EventManager
    /// answers them.
    /// </summary>
    [Collection("Device")]
    public class OutputServiceTests : OutputTestBase
    {
        // The LCNs of every output, "channel,lcn", as EventManager.InitLists collects them.
        readonly List<string> lcnList = new List<string> { "0,1", "0,2", "1,3" };
        readonly List<string> messages = new List<string>();

        public OutputServiceTests()
        {
            Connect("1.00");
        }

        OutStatus Status(byte ch)
        {
            var status = new OutStatus();
            status.Initialize(ch, 0, 1, new byte[] { 4, 0 }, 2, lcnList);
            status.SetPrivilege(true);
            Host(status);
            var refresh = new BitArray(22, true);
            status.UpdateValues(ref refresh);
            Assert.False(refresh[ch]);
            return status;
        }

        static OutServiceDetail[] OutList(int ch)
        {
            var list = new GetOutputList(ch);
            Assert.True(Command.ExecuteCommand(list));
            return list.ServiceNum == 0 ? new OutServiceDetail[0] : list.ServiceCluster;
        }

        static InServiceDetail InService(string input, string sid)
        {
            var list = new GetInputList(int.Parse(input));
            Assert.True(Command.ExecuteCommand(list));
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
            OutStatus status = Status(1);
            InServiceDetail radio = InService("0", "103");
            string added = null;
            // EventManager.DropServiceHandler: the AddService dialog for the dragged service.
            status.serList.DroppedService += (ch, type) =>
            {
                var dialog = new AddService(ch, 2, radio, lcnList, type, SwEnableActivateFeature.EnableParental,
                    SwEnableActivateFeature.EnableCustomSerId, SwEnableActivateFeature.EnableProviderName);
                dialog.InServiceAdded += (s, t) => added = s;
                dialog.ShowDialog();
                dialog.Dispose();
            };
            Dialogs.On<AddService>(f =>
            {
                ListView pids = Dialogs.Find<ListView>(f, "pidList");
                pids.Items[0].Checked = false;
                NextPopup();
                Dialogs.Find<Button>(f, "okButton").PerformClick();
                pids.Items[0].Checked = true;
                Dialogs.Find<ComboBox>(f, "lcnBox").SelectedItem = "2";
                NextPopup();
                Dialogs.Find<Button>(f, "okButton").PerformClick();
                Dialogs.Find<ComboBox>(f, "lcnBox").SelectedItem = "7";
                Dialogs.Find<ComboBox>(f, "camBox").SelectedIndex = 2;
                Dialogs.Find<TextBox>(f, "nameBox").Text = "Radio 3";
                Dialogs.Find<Button>(f, "okButton").PerformClick();
            });
            typeof(ListView).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(status.serList, new object[] { new DragEventArgs(new DataObject(radio), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy) });

            Assert.Equal(new[] { Res.AddServiceNoPiDs, Res.OutListSetLcnListDuplicate }, messages);
            Assert.Equal("1,0,103,7,2", added);
            OutServiceDetail ser = OutList(1)[1];
            Assert.Equal(new[] { "103", "Radio 3", "7", "2", "1" }, new[] { ser.Sid_orig, ser.Ser_name, ser.Lcn_table, ser.Ser_decr, ser.Pid_count });
            Assert.Equal(new[] { "1,201,3,1", "0,103,7,2" }, status.serList.IdList);
            Assert.Equal(16 - 2, status.AvailablePos);   // 16 positions a channel
        }

        [Fact]
        public void ServiceIsMovedRenamedAndItsParametersSet()
        {
            OutStatus status = Status(0);
            var lcnEvents = new List<string[]>();
            var decrEvents = new List<string[]>();
            status.UpdateLcnValues += (s, c) => lcnEvents.Add(s);
            status.UpdateDecrValues += (s, c) => decrEvents.Add(s);
            Dialogs.On<ServiceParamsSet>(f =>
            {
                // Sport Two moves up (the unsent edits are lost, as the message says).
                Dialogs.Find<RadioButton>(f, "r_1").Checked = true;
                Dialogs.Answer("OK");
                Dialogs.Find<Button>(f, "upButton").PerformClick();

                TextBox name = Dialogs.Find<TextBox>(f, "id_0");
                Dialogs.Raise(name, "OnClick");
                name.Text = "Sport HD";
                Dialogs.Raise(name, "OnValidated");
                // LCN 3 is channel 1's: its mark shows and OK refuses it.
                Pick(Dialogs.Find<ComboBox>(f, "lcn_0"), "3");
                Assert.True(Dialogs.Find<PictureBox>(f, "pic_0").Visible);
                NextPopup();
                Dialogs.Find<Button>(f, "okButton").PerformClick();
                Pick(Dialogs.Find<ComboBox>(f, "lcn_0"), "5");
                Dialogs.Find<ComboBox>(f, "cam_1").SelectedIndex = 1;
                Dialogs.Find<ComboBox>(f, "rating_0").SelectedIndex = 3;
                Dialogs.Find<Button>(f, "okButton").PerformClick();
            });
            Dialogs.Find<Button>(status, "editButton").PerformClick();

            Assert.Equal(new[] { Res.OutListSetLcnListDuplicate }, messages);
            OutServiceDetail[] list = OutList(0);
            Assert.Equal(new[] { "102", "Sport HD", "5", "0", "3" }, new[] { list[0].Sid_orig, list[0].Ser_name, list[0].Lcn_table, list[0].Ser_decr, list[0].Rating });
            Assert.Equal(new[] { "101", "1", "1" }, new[] { list[1].Sid_orig, list[1].Lcn_table, list[1].Ser_decr });
            Assert.Equal(new[] { "0,102,5,0", "0,101,1,1" }, lcnEvents.Single());
            Assert.Equal(lcnEvents.Single(), decrEvents.Single());
            Assert.Equal("Sport HD", status.serList.Items[0].SubItems[1].Text);
        }

        [Fact]
        public void ServicePidsAreEdited()
        {
            OutStatus status = Status(0);
            // EventManager.InServiceRequestHandler: "input,sid,channel" answered with the input's service.
            status.RequestInServiceInfo += s => status.CollectInServiceInfo(InService(s.Split(',')[0], s.Split(',')[1]));
            Dialogs.On<ServiceParamsSet>(f =>
            {
                Dialogs.On<ServicePidEdit>(p =>
                {
                    Dialogs.Find<ListView>(p, "pidDescr").Items.Cast<ListViewItem>().First(x => x.SubItems[2].Text == "1013").Checked = false;
                    Dialogs.Answer("OK");
                    Dialogs.Find<Button>(p, "okButton").PerformClick();
                });
                Dialogs.Find<Button>(f, "pidB_0").PerformClick();
                Dialogs.Find<Button>(f, "cancButton").PerformClick();
            });
            Dialogs.Find<Button>(status, "editButton").PerformClick();

            OutServiceDetail news = OutList(0)[0];
            Assert.Equal(new[] { "101", "1" }, new[] { news.Sid_orig, news.Lcn_table });
            Assert.Equal(new[] { "1011", "1012" }, news.Pid_cluster.Select(x => x.Orig_pid));
        }

        [Fact]
        public void SelectedServiceIsRemoved()
        {
            OutStatus status = Status(1);
            string[] removed = null;
            status.UpdateInList += (s, action) => removed = action == 0 ? s : null;
            status.UpdateLcnValues += (s, c) => Assert.Null(s);
            status.serList.Items[0].Selected = true;
            Dialogs.Answer("OK");
            Dialogs.Find<Button>(status, "removeButton").PerformClick();

            Assert.Equal(new[] { "1,201,3,1" }, removed);
            Assert.Empty(OutList(1));
            Assert.Empty(status.serList.Items);
        }

        [Fact]
        public void QuickActionsClearLcnsThenServices()
        {
            OutStatus[] outputs = { Status(0), Status(1) };
            var removed = new List<string>();
            foreach (OutStatus o in outputs)
                o.UpdateInList += (s, action) => removed.AddRange(s);
            var panel = new QuickActionsPanel(new byte[] { 1, 0 }, 2);
            var actions = new List<ConfigTable.QuickAction>();
            // EventManager.QuickActionHandler: service and LCN actions go to every OutStatus.
            panel.QuickActionEvent += a => { actions.Add(a); foreach (OutStatus o in outputs) o.QuickActions(a); };
            panel.Show();
            Dialogs.Answer("OK");
            Dialogs.Find<Button>(panel, "delLcnButton").PerformClick();
            Assert.Equal(new[] { "0", "0" }, OutList(0).Select(x => x.Lcn_table));
            Assert.Equal("0", OutList(1)[0].Lcn_table);

            panel = new QuickActionsPanel(new byte[] { 1, 0 }, 2);
            panel.QuickActionEvent += a => { actions.Add(a); foreach (OutStatus o in outputs) o.QuickActions(a); };
            panel.Show();
            Dialogs.Answer("OK");
            Dialogs.Find<Button>(panel, "delSerButton").PerformClick();
            Assert.Empty(OutList(0));
            Assert.Empty(OutList(1));
            Assert.Equal(new[] { "0,101,0,0", "0,102,0,0", "1,201,0,1" }, removed);
            Assert.Equal("DelAllLcns DelAllSer", string.Join(" ", actions));

            // An IP-only unit without CAMs has neither LCNs nor CAM lists to clear.
            panel = new QuickActionsPanel(new byte[] { 5, 0 }, 0);
            Assert.False(Dialogs.Find<Button>(panel, "delLcnButton").Enabled || Dialogs.Find<Button>(panel, "delCamButton").Enabled);
            panel.Dispose();
        }

        [Fact]
        public void ChannelsFollowTheOutputSettings()
        {
            OutStatus first = Status(0), last = Status(3);
            var rf = Host(new OutSetRF());
            rf.Initialize(0, 4, 0, 1, 1, SwEnableActivateFeature.EnableDvbcOut);
            rf.SetPrivilege(true);
            // EventManager.OutSetChangeHandler: every OutStatus hears every output.
            rf.OutChFreqVariation += (o, f) => { first.UpdateChannelRef(o, f); last.UpdateChannelRef(o, f); };
            rf.OutChNumberVariation += t => { };
            rf.UpdateValues(null);
            Assert.Equal("30", Dialogs.Find<Label>(last, "refLabel").Text);
            Assert.True(last.Enabled);

            Dialogs.PickChannel("21", 2);
            Dialogs.Find<Button>(rf, "chButton").PerformClick();
            Assert.Equal("21", Dialogs.Find<Label>(first, "refLabel").Text);
            Assert.Equal("MUTE", Dialogs.Find<Label>(last, "refLabel").Text);
            Assert.False(last.Enabled);
        }

        [Fact]
        public void CamClearsDecryptionOfItsServices()
        {
            OutStatus status = Status(1);
            var decr = new List<string[]>();
            status.UpdateDecrValues += (s, c) => decr.Add(s);
            status.ChangeAllServicesDecrypt(1);
            Assert.Empty(decr);
            status.ChangeAllServicesDecrypt(0);
            Assert.Equal(new[] { "1,201,3,0" }, decr.Single());
            Assert.Equal("0", OutList(1)[0].Ser_decr);
        }
    }
}
