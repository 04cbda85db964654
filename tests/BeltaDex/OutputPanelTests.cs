/*
 * Drives the output settings panels OutSetRF, OutSetIP and OutSetASI against a
 * DeviceStandInProcess over TcpCom. Each test starts a unit for one product release, connects,
 * hosts a panel on a form and works its controls, then reads the unit back with Get commands to
 * check what the panel sent. A dialog that a click opens is handled by Dialogs.On, which must be
 * registered before the click because it polls the open forms from a timer that keeps ticking
 * inside the dialog's modal loop. An exception thrown inside such a callback is stored in
 * Dialogs.Failure, and OutputTestBase.Dispose turns it into a failed assertion after the test
 * body.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BeltaDex;
using BeltaDex.Panels;
using BrariLio.Command;
using BrariLio.TcpConnect;
using MPPAdmin.Components;
using Suite.Tests.Support;
using Xunit;

namespace Suite.Tests.BeltaDex
{
    /// <summary>
    /// Runs a test of 003's output panels against the device stand-in: each panel is created,
    /// initialised and hosted as MainForm does, and driven through its controls.
    /// </summary>
    public abstract class OutputTestBase : IDisposable
    {
        /// <summary>
        /// Set only by Connect; Dispose uses ?. so a test that never connects still cleans up.
        /// </summary>
        protected DeviceStandInProcess unit;
        /// <summary>
        /// Panels are added to this form and shown on it; disposing it in Dispose also disposes the
        /// panels it holds.
        /// </summary>
        protected readonly Form host = new Form { Width = 900, Height = 700 };

        /// <summary>Starts the unit of product, connects, and sets the release's features as MainForm does.</summary>
        protected void Connect(string product)
        {
            // The unit has to exist before connecting, because the port to connect to is read from
            // it.
            unit = new DeviceStandInProcess(product);
            Assert.True(new TcpCom().Connect("127.0.0.1", unit.Port));
            // SetSwFunctions takes the version reply, so it is fetched right after connecting and
            // before any panel's Initialize reads SwEnableActivateFeature, such as EnableDvbcOut.
            var version = new GetVersion();
            Assert.True(Command.ExecuteCommand(version));
            SwEnableActivateFeature.SetSwFunctions(version);
        }

        /// <summary>
        /// Returns the same panel, so a test can create and host a panel in one expression and keep
        /// its typed reference.
        /// </summary>
        protected T Host<T>(T panel) where T : Control
        {
            host.Controls.Add(panel);
            host.Show();
            return panel;
        }

        /// <summary>
        /// Runs in this order: the panels are disposed first, then the link is closed, then the
        /// unit is disposed.
        /// </summary>
        public void Dispose()
        {
            host.Dispose();
            // An ObjectDisposedException from closing is swallowed so that the unit is still
            // disposed.
            try { TcpCom.CloseConnection(); } catch (ObjectDisposedException) { }
            unit?.Dispose();
            // Failure is cleared before the assertion runs, so a failing test does not leave it
            // set for the next test in the collection.
            Exception failure = Dialogs.Failure;
            Dialogs.Failure = null;
            Assert.Null(failure);
        }
    }

    /// <summary>The RF, IP and ASI settings columns of the output settings tab.</summary>
    [Collection("Device")]
    public class OutputPanelTests : OutputTestBase
    {
        /// <summary>
        /// Reads channel ch with DVBTGetOutput and returns its first n comma-separated fields,
        /// trimmed; a reply beginning "0, 474000, 3, ..." with n = 3 gives {"0", "474000", "3"}.
        /// </summary>
        static string[] Output(int ch, int n)
        {
            var get = new DVBTGetOutput(ch);
            Assert.True(Command.ExecuteCommand(get));
            return get.GetXmlString().Split(',').Select(x => x.Trim()).Take(n).ToArray();
        }

        [Fact]
        public void DvbtOutputTakesChannelsFromThePlanAndItsModulation()
        {
            Connect("1.00");
            var rf = Host(new OutSetRF());
            rf.Initialize(0, 4, 0, 1, 1, SwEnableActivateFeature.EnableDvbcOut);
            rf.SetPrivilege(true);
            var labels = new List<string[]>();
            var counts = new List<byte>();
            // Each handler records every notification: labels keeps each array of channel names
            // and counts keeps each channel count.
            rf.OutChFreqVariation += (o, f) => labels.Add(f.ToArray());
            rf.OutChNumberVariation += counts.Add;
            // Loads the panel from the unit, which raises the events for the starting state.
            rf.UpdateValues(null);
            // 522 MHz is channel 27 of the plan: the channels are named after it.
            Assert.Equal(new[] { "27", "28", "29", "30" }, labels.Last());

            // 506 MHz typed in the picker shows its channel, 25 (Cancel sends nothing)
            Dialogs.On<OutChSelector>(f =>
            {
                // Runs only after the chButton click below has opened the picker; this handler
                // cancels it.
                Dialogs.Find<NumericUpDown>(f, "freqValue").Value = 506;
                Assert.Equal("25", Dialogs.Find<ListView>(f, "channelList").SelectedItems[0].SubItems[1].Text);
                Dialogs.Find<Button>(f, "cancButton").PerformClick();
            });
            Dialogs.Find<Button>(rf, "chButton").PerformClick();
            // Dialogs.On stops after one match, so the picker's second opening needs a handler of
            // its own, registered before the click.
            Dialogs.PickChannel("21", 2);
            Dialogs.Find<Button>(rf, "chButton").PerformClick();
            Assert.Equal(new[] { "0", "474000", "3" }, Output(0, 3));
            // The labels array keeps four slots, and the slots past the picked channels are null.
            Assert.Equal(new[] { "21", "22", null, null }, labels.Last());
            Assert.Equal(new byte[] { 1 }, counts);

            // This handler serves the sub-panel that the editButton click below opens.
            Dialogs.On<DVBTOutSetSubPanel>(f =>
            {
                Dialogs.Find<ComboBox>(f, "mod_combobox").SelectedIndex = 1;
                Dialogs.Find<NumericUpDown>(f, "att_value").Value = 5;
                // the cell ID's value is editable once Enabled is ticked
                Dialogs.Find<CheckBox>(f, "cellid_enable").Checked = true;
                Assert.True(Dialogs.Find<NumericUpDown>(f, "id_value").Enabled);
                Dialogs.Find<NumericUpDown>(f, "id_value").Value = 1234;
                Dialogs.Find<Button>(f, "okButton").PerformClick();
            });
            Dialogs.Find<Button>(rf, "editButton").PerformClick();
            // Eleven fields are read, and only the ones the sub-panel set are compared.
            string[] set = Output(0, 11);
            Assert.Equal(new[] { "474000", "3", "1", "1", "1234", "5" }, new[] { set[1], set[2], set[4], set[7], set[8], set[10] });
            // The panel's own label shows the attenuation of 5 that the sub-panel sent.
            Assert.Equal("5 dB", Dialogs.Find<Label>(rf, "attValue").Text);
        }

        [Fact]
        public void DvbcOutputSetsChannelsAttenuationAndModulation()
        {
            Connect("5.00");
            var rf = Host(new OutSetRF());
            rf.Initialize(0, 4, 0, 1, 3, SwEnableActivateFeature.EnableDvbcOut);
            rf.SetPrivilege(true);
            var counts = new List<byte>();
            rf.OutChNumberVariation += counts.Add;
            rf.UpdateValues(null);

            TrackBar att = Dialogs.Find<TrackBar>(rf, "attbar");
            // Setting Value in code does not raise Scroll, so OnScroll is invoked through
            // reflection to make the panel act on 7.
            att.Value = 7;
            Dialogs.Raise(att, "OnScroll");
            Dialogs.On<DVBCOutSetSubPanel>(f =>
            {
                Dialogs.Find<ComboBox>(f, "modBox").SelectedIndex = 4;
                Dialogs.Find<Button>(f, "okButton").PerformClick();
            });
            Dialogs.Find<Button>(rf, "editButton").PerformClick();
            // The picker handler is registered before chButton opens the picker, just as the
            // sub-panel handler above was registered before editButton.
            Dialogs.PickChannel("30", 4);
            Dialogs.Find<Button>(rf, "chButton").PerformClick();
            // Roll-off 0.18 picked, then 6800 typed: 6.8 x 1.18 = 8.02, the 8 MHz band (Cancel
            // sends nothing).
            Dialogs.On<DVBCOutSetSubPanel>(f =>
            {
                Dialogs.Find<ComboBox>(f, "RolloffBox").SelectedIndex = 2;
                Dialogs.Find<NumericUpDown>(f, "symRateValue").Value = 6800;
                Assert.Equal("8 MHz", Dialogs.Find<ComboBox>(f, "bandBox").Text);
                Dialogs.Find<Button>(f, "cancButton").PerformClick();
            });
            // This second edit is cancelled, so the unit keeps the values sent earlier.
            Dialogs.Find<Button>(rf, "editButton").PerformClick();

            var get = new DVBCGetOutput(0);
            Assert.True(Command.ExecuteCommand(get));
            Assert.Equal(new[] { "546000", "15", "4", "1", "6875", "7" }, new[] { get.Frequency, get.Mask, get.Modulation, get.Rolloff, get.Symbol_rate, get.Attenuation });
            Assert.Equal(new byte[] { 3 }, counts);
            Assert.Equal("256-QAM", Dialogs.Find<Label>(rf, "constValue").Text);
        }

        [Fact]
        public void IpOutputStreamsAreSetAndCounted()
        {
            Connect("3.00");
            var ip = Host(new OutSetIP());
            // With the unit's starting stream count, UpdateSetValues shows the panels up to
            // chPanel4 and hides chPanel5.
            ip.Initialize(0, 0, "127.0.0.1");
            ip.SetPrivilege(true);
            string[] addresses = null;
            var counts = new List<byte>();
            ip.OutIpAddrVariation += (o, a) => addresses = a.ToArray();
            ip.OutChNumberVariation += counts.Add;
            ip.UpdateSetValues();
            Assert.True(Dialogs.Find<Panel>(ip, "chPanel4").Visible);
            Assert.False(Dialogs.Find<Panel>(ip, "chPanel5").Visible);
            // Each entry reads enable, protocol, address, port and one more field.
            Assert.Equal("1, RTP, 239.10.0.2, 1234, 16", addresses[1]);

            // Stream 3 is switched on with a new address; a wrong address is refused first.
            Control stream = Dialogs.Find<OutSetIPChannel>(ip, "outSetIPChannel3");
            Dialogs.Find<CheckBox>(stream, "enableBox").Checked = true;
            // An incomplete address is typed, and that edit alone makes EditInProgress true.
            Dialogs.Find<TextBox>(stream, "addrBox").Text = "239.20.0";
            Assert.True(ip.EditInProgress);
            string refused = null;
            // Captures the popup's text and closes the popup, so the apply click that opened it
            // can return.
            Dialogs.On<PopupMessage>(f => { refused = f.Controls.Find("textMessage", true)[0].Text; f.Close(); });
            Dialogs.Find<Button>(stream, "applyButton").PerformClick();
            Assert.Equal(global::BeltaDex.Properties.Resources.msgAddressNotValid, refused);
            Dialogs.Find<TextBox>(stream, "addrBox").Text = "239.20.0.3";
            Dialogs.Find<Button>(stream, "applyButton").PerformClick();
            // The control outSetIPChannel3 is read back as Channel "2" and reported in
            // addresses[2].
            var get = new IPGetOutput { Channel = "2" };
            Assert.True(Command.ExecuteCommand(get));
            Assert.Equal(new[] { "1", "239.20.0.3", "5002" }, new[] { get.Enable, get.Dest_ip, get.Src_port });
            Assert.False(ip.EditInProgress);
            // switched on with a new address: the stream count and the address are both told
            Assert.Equal(new byte[] { 5 }, counts);
            // Here the protocol reads UDP, where the earlier RTP example was addresses[1].
            Assert.StartsWith("1, UDP, 239.20.0.3,", addresses[2]);

            // Stream number index 5 sets program number 6 on the unit and shows chPanel6;
            // addresses[6] has empty fields.
            Dialogs.Find<ComboBox>(ip, "streamNumber").SelectedIndex = 5;
            var program = new GetProgram(0);
            Assert.True(Command.ExecuteCommand(program));
            Assert.Equal("6", program.Prog_number);
            Assert.True(Dialogs.Find<Panel>(ip, "chPanel6").Visible);
            Assert.Equal(", , , ,", addresses[6]);
        }

        [Fact]
        public void IpOutputSapVlanAndMeasures()
        {
            Connect("3.00");
            var ip = Host(new OutSetIP());
            ip.Initialize(0, 0, "127.0.0.1");
            ip.SetPrivilege(true);
            ip.OutIpAddrVariation += (o, a) => { };
            ip.OutChNumberVariation += t => { };
            ip.UpdateSetValues();

            Dialogs.Find<CheckBox>(ip, "sapEnable").Checked = true;
            Dialogs.Find<NumericUpDown>(ip, "sapInt").Value = 20;
            Dialogs.Find<TextBox>(ip, "sapName").Text = "lobby";
            // EditInProgress is true while edits are unapplied and returns to false once the SAP
            // and VLAN buttons have both sent them.
            Assert.True(ip.EditInProgress);
            Dialogs.Find<Button>(ip, "sapButton").PerformClick();
            var sap = new GetSapServer();
            Assert.True(Command.ExecuteCommand(sap));
            Assert.Equal(new[] { "1", "20", "lobby" }, new[] { sap.Sap_enable, sap.Msg_interval, sap.Playlist_group });

            Dialogs.Find<CheckBox>(ip, "vlanEnable").Checked = true;
            Dialogs.Find<ComboBox>(ip, "vlanPrio").SelectedIndex = 5;
            Dialogs.Find<NumericUpDown>(ip, "vlanTag").Value = 100;
            Dialogs.Find<Button>(ip, "vlanButton").PerformClick();
            var vlan = new GetOutputVLan();
            Assert.True(Command.ExecuteCommand(vlan));
            Assert.Equal(new[] { "1", "5", "100" }, new[] { vlan.Enable, vlan.Pcp, vlan.Tag });
            Assert.False(ip.EditInProgress);

            // The reset is followed by UpdateValues, so the labels show values read back from the
            // unit.
            Dialogs.Find<Button>(ip, "ipResetButton").PerformClick();
            ip.UpdateValues(null);
            Assert.Equal(new[] { "100.0", "20.0" }, new[] { Dialogs.Find<Label>(ip, "ipMaxSpeed").Text, Dialogs.Find<Label>(ip, "ipSpeedValueTot").Text });
        }

        [Fact]
        public void IpOutputPlaylistListsTheStreamsOn()
        {
            Connect("3.00");
            var ip = Host(new OutSetIP());
            ip.Initialize(0, 0, "127.0.0.1");
            ip.SetPrivilege(true);
            ip.OutIpAddrVariation += (o, a) => { };
            ip.OutChNumberVariation += t => { };
            ip.UpdateSetValues();
            string file = Path.Combine(unit.Folder, "out.m3u");
            // The save dialog is matched by its type name, and SaveAs fills in the path.
            Dialogs.On(f => f.GetType().Name == "DialogForm", f => Dialogs.SaveAs(f, file));
            Dialogs.Find<Button>(ip, "plistBtn").PerformClick();
            // Streams 1 and 2 of the four are on; stream 2 (RTP) carries the radio.
            Assert.Equal(new[] { "#EXTM3U", "", "#EXTINF:-1, IP Stream", "udp://@239.10.0.1:1234", "",
                "#EXTINF:-1, IP Radio", "rtp://@239.10.0.2:1234", "" }, File.ReadAllLines(file));
        }

        [Fact]
        public void AsiOutputModeAndInput()
        {
            Connect("5.10");
            var asi = Host(new OutSetASI());
            asi.Initialize(0);
            asi.SetPrivilege(true);
            var modes = new List<string>();
            // Records the sender and the first element of each mode array; the test expects one
            // entry from the initial load and one after the apply.
            asi.InModeVariation += (o, m) => modes.Add(o + ":" + m[0]);
            asi.UpdateSetValues();

            Dialogs.Find<ComboBox>(asi, "modeBox").SelectedIndex = 1;
            Dialogs.Find<ComboBox>(asi, "inBox").SelectedIndex = 1;
            Assert.True(asi.EditInProgress);
            Dialogs.Find<Button>(asi, "applyButton").PerformClick();
            var get = new ASIGetOutput(0);
            Assert.True(Command.ExecuteCommand(get));
            Assert.Equal("0, 1, 1, 1, 38000000", get.GetXmlString());
            Assert.False(asi.EditInProgress);
            Assert.Equal(new[] { "0:0,0", "0:1,1" }, modes);
        }
    }

    /// <summary>Acts on the dialogs a click opens, from inside their modal loop.</summary>
    static class Dialogs
    {
        /// <summary>First failure of an action (its dialog is closed); the test's Dispose checks it.</summary>
        public static Exception Failure;

        /// <summary>
        /// Matches by form type and casts the form for the typed action.
        /// </summary>
        public static void On<T>(Action<T> act) where T : Form => On(f => f is T, f => act((T)f));

        /// <summary>
        /// WinForms timers tick on the UI thread's message loop, and a modal dialog runs that loop
        /// too, so this callback gets control while the click that showed the dialog is still
        /// blocked.
        /// </summary>
        public static void On(Func<Form, bool> match, Action<Form> act)
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // Only visible forms are considered, and the first one that matches is used.
                Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Visible && match(x));
                if (f == null) return;
                // The timer is stopped and disposed before the action runs, so each registration
                // acts on one dialog only and is not triggered again by any dialog the action
                // opens.
                timer.Stop();
                timer.Dispose();
                // Only the first failure is kept, and the dialog is closed so that its modal loop
                // ends and the test can go on.
                try { act(f); }
                catch (Exception ex) { Failure = Failure ?? ex; f.Close(); }
            };
            timer.Start();
        }

        /// <summary>In the channel picker: the first region's channel named channel, count channels on.</summary>
        public static void PickChannel(string channel, int count)
        {
            // count is an index into chComboBox; selecting an item in code raises no click, so
            // OnClick is raised on the list so the picker reacts to the choice.
            On<OutChSelector>(f =>
            {
                Find<ListView>(f, "regionList").Items[0].Selected = true;
                ListView list = Find<ListView>(f, "channelList");
                list.Items.Cast<ListViewItem>().First(x => x.SubItems[1].Text == channel).Selected = true;
                Raise(list, "OnClick");
                Find<ComboBox>(f, "chComboBox").SelectedIndex = count;
                Find<Button>(f, "sendButton").PerformClick();
            });
        }

        /// <summary>Answers the next message box with the button of that text ("OK", "Cancel").</summary>
        public static void Answer(string button) => On(f => f.GetType().Name == "MessageBoxForm",
            f => f.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == button).PerformClick());

        /// <summary>Types path in a save dialog and confirms it.</summary>
        public static void SaveAs(Form dialog, string path)
        {
            // Mono's dialog: the file name is its editable plain combo box.
            All(dialog).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            // The Save button is found by its text.
            All(dialog).OfType<Button>().First(b => b.Text == "Save").PerformClick();
        }

        /// <summary>
        /// Yields the control itself, then all of its descendants, depth first.
        /// </summary>
        static IEnumerable<Control> All(Control c) => new[] { c }.Concat(c.Controls.Cast<Control>().SelectMany(All));

        /// <summary>
        /// Searches all descendants; First throws when nothing has that name, and the cast throws
        /// when the control is of another type.
        /// </summary>
        public static T Find<T>(Control root, string name) where T : Control => (T)root.Controls.Find(name, true).First();

        /// <summary>Raises a control's protected event method (OnClick, OnScroll, OnDropDown...).</summary>
        public static void Raise(Control c, string method) =>
            c.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(EventArgs) }, null).Invoke(c, new object[] { EventArgs.Empty });
    }
}
