/*
 * Drives the input tabs of BeltaDex against a local DeviceStandInProcess reached over TCP: each
 * test hosts a tab on a shared form, initialises it and polls it, then invokes its private button
 * handlers by reflection. A handler that opens a modal dialog is handled by WhenShown, which must
 * be registered before that call; its timer then ticks inside the dialog's modal loop and runs the
 * test's actions there. Exceptions from those actions are kept in dialogFailure and rethrown by
 * ThrowDialogFailure after the handler returns. Results are read back from the tab's controls and
 * by querying the unit directly with commands such as DVBSGetInput, GetT2Mi and GetNetwork.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using BeltaDex.Configuration;
using BeltaDex.Panels;
using BrariLio.Command;
using BrariLio.TcpConnect;
using MPPAdmin.Components;
using Newtonsoft.Json.Linq;
using Suite.Tests.Support;
using Xunit;
using InServiceDetail = BrariLio.Configuration.InServiceDetail;

namespace Suite.Tests.BeltaDex
{
    /// <summary>
    /// 003's input tabs against the stand-in's unit (input 0 terrestrial, 1 satellite, 2 IP): each tab
    /// created, initialised and hosted in a tab page as MainForm does, its buttons pressed through
    /// their handlers; the dialogs they open are driven while their modal loop runs.
    /// </summary>
    [Collection("Device")]
    public class InputPanelTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each fact, so every test gets its own unit process and
        /// its own port.
        /// </summary>
        readonly DeviceStandInProcess unit = new DeviceStandInProcess();
        /// <summary>
        /// Host adds each tab's TabControl to this form; disposing the form in Dispose disposes the
        /// tabs with it.
        /// </summary>
        readonly Form host = new Form { Size = new Size(1000, 560) };
        /// <summary>
        /// Holds only the first exception thrown in a dialog action; the ?? keeps the root cause
        /// when later actions fail too.
        /// </summary>
        Exception dialogFailure;

        public InputPanelTests()
        {
            // Commands below are run through Command.ExecuteCommand with no connection argument,
            // and Dispose closes the connection through a static call, so this connection must
            // exist before any tab is initialised.
            Assert.True(new TcpCom().Connect("127.0.0.1", unit.Port));
        }

        public void Dispose()
        {
            // The form goes first so its panels stop using the connection, then the connection,
            // then the unit process.
            host.Dispose();
            // An ObjectDisposedException while closing is ignored so that unit.Dispose still runs.
            try { TcpCom.CloseConnection(); } catch (ObjectDisposedException) { }
            unit.Dispose();
        }

        /// <summary>
        /// Reads an instance field by name, public or not; this reaches the designer-generated
        /// controls. A wrong name makes GetField return null and the call fails with a
        /// NullReferenceException.
        /// </summary>
        static T Get<T>(object o, string name) =>
            (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);

        /// <summary>
        /// Invokes a non-public instance handler as (sender, EventArgs.Empty); sender defaults to
        /// the object itself, so handlers that inspect sender get the control passed in.
        /// </summary>
        static void Call(object o, string name, object sender = null) =>
            o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, new[] { sender ?? o, EventArgs.Empty });

        /// <summary>Runs act on the dialog of type T once the modal loop the test starts next shows it.</summary>
        void WhenShown<T>(Action<T> act, Func<T, bool> which = null) where T : Form
        {
            // A Windows Forms timer ticks through the message loop of the UI thread, so it keeps
            // firing while a modal dialog pumps messages; 50 ms between checks.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // Takes the most recently opened visible form of type T; which narrows it further,
                // for example to message boxes when T is plain Form.
                T dialog = Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible && (which == null || which(f)));
                // The dialog has not appeared yet: keep ticking.
                if (dialog == null) return;
                // Disposed before act runs, because act may itself open nested modal dialogs whose
                // loops would otherwise tick this timer again and repeat act on the same dialog.
                timer.Dispose();
                // On failure the dialog is closed so the modal call returns and the test reaches
                // ThrowDialogFailure rather than hanging.
                try { act(dialog); }
                catch (Exception ex) { dialogFailure = dialogFailure ?? ex; dialog.Close(); }
            };
            // The first tick can only be handled once the caller pumps messages, which is inside
            // the modal loop of the next call.
            timer.Start();
        }

        void ThrowDialogFailure()
        {
            // The dialog's exception becomes the inner exception, so its stack trace is kept.
            if (dialogFailure != null) throw new Exception("in the dialog", dialogFailure);
        }

        /// <summary>Hosts an input tab as MainForm's AddInputPanel does.</summary>
        T Host<T>(T tab) where T : Control
        {
            var tabs = new TabControl { Dock = DockStyle.Fill };
            var page = new TabPage();
            page.Controls.Add(tab);
            tabs.TabPages.Add(page);
            host.Controls.Add(tabs);
            // Showing the form creates the window handles of the hosted controls; the drag test
            // posts a message to the tree's handle.
            host.Show();
            return tab;
        }

        /// <summary>Answers the next MessageBox with that button.</summary>
        void Answer(DialogResult button) =>
            WhenShown<Form>(box => box.Controls.OfType<Button>().First(b => b.DialogResult == button || b.Text.Replace("&", "") == button.ToString()).PerformClick(),
                f => f.GetType().Name.Contains("MessageBox"));

        /// <summary>
        /// Reads the message from the popup's textMessage box.
        /// </summary>
        static string PopupText(PopupMessage popup) => Get<TextBox>(popup, "textMessage").Text;

        /// <summary>
        /// Top-level nodes of the ServiceList tree are services; each node's children hold its
        /// PIDs.
        /// </summary>
        static TreeNode[] Services(Control tab) => Get<TreeView>(Get<ServiceList>(tab, "serList"), "serTree").Nodes.Cast<TreeNode>().ToArray();

        /// <summary>
        /// Converts kHz to the tab's label format in the current culture, e.g. 474000 gives 474 and
        /// "474.00 MHz", and 184500 gives "184.50 MHz".
        /// </summary>
        static string Mhz(decimal khz) => (khz / 1000).ToString(".00") + " MHz";

        [Fact]
        public void TerrestrialTabShowsLockStatusAndServices()
        {
            var tab = Host(new InSetTer());
            tab.Initialize(0);
            tab.SetPrivilege(true);
            // Initialize and SetPrivilege only set the tab up; the labels and service tree are
            // filled by this poll of the unit.
            tab.UpdateValues();

            Assert.Equal(Mhz(474000), Get<Label>(tab, "freqValue").Text);
            Assert.Equal(new[] { "DVB-T", "64-QAM", "8 MHz" }, new[] { "standard", "mapping", "band" }.Select(l => Get<Label>(tab, l).Text));
            // Green lock colour means the unit reports terrestrial input 0 as locked.
            Assert.Equal(ConfigTable.systemColorGreen, Get<Label>(tab, "lockLabel").BackColor);
            Assert.Equal("IN 1", tab.InName);
            TreeNode[] services = Services(tab);
            Assert.Equal(new[] { "101 - News One", "102 - Sport Two", "103 - Radio Three" }, services.Select(n => n.Text));
            Assert.Equal(new[] { 1, 1, 2 }, services.Select(n => n.ImageIndex));       // TV, TV, radio icons
            Assert.Equal(3, services[0].Nodes.Count);                                      // its PIDs
            // Services are looked up by their number as a string; 102 maps to "Sport Two".
            Assert.Equal("Sport Two", tab.RetrieveService("102").Ser_name);
        }

        [Fact]
        public void TerrestrialTunesFromTheChannelPlan()
        {
            var tab = Host(new InSetTer());
            tab.Initialize(0);
            // Registered before TuneButtonPressed, which opens InTerChList modally and only
            // returns once the dialog closes.
            WhenShown<InTerChList>(d =>
            {
                // It opens on the unit's channel: Europe, channel 21 (474 MHz); channel 26 is picked.
                ListView channels = Get<ListView>(d, "channelList");
                // Column 1 of the channel list holds the channel number.
                Assert.Equal("21", channels.SelectedItems[0].SubItems[1].Text);
                channels.SelectedItems.Clear();
                channels.Items.Cast<ListViewItem>().First(i => i.SubItems[1].Text == "26").Selected = true;
                // The list is passed as sender, as its Click event would pass it.
                Call(d, "ChannelSelected", channels);          // the list's Click
                // Channel 21 is 474 MHz and the band is 8 MHz wide, so channel 26, five channels
                // up, is 474 + 5 × 8 = 514 MHz.
                Assert.Equal(514m, Get<NumericUpDown>(d, "freqValue").Value);
                Get<Button>(d, "sendButton").PerformClick();
            });
            Call(tab, "TuneButtonPressed");
            ThrowDialogFailure();

            // The tab shows the new frequency only after polling the unit again.
            tab.UpdateValues();
            Assert.Equal(Mhz(514000), Get<Label>(tab, "freqValue").Text);
            Assert.Equal("8 MHz", Get<Label>(tab, "band").Text);
        }

        [Fact]
        public void TerrestrialTunesByTypedFrequency()
        {
            var tab = Host(new InSetTer());
            tab.Initialize(0);
            WhenShown<InTerChList>(d =>
            {
                Get<ComboBox>(d, "bandCombo").SelectedIndex = 1;      // 7 MHz
                // A 7 MHz band with 184.5 MHz entered; the selected channel follows the typed
                // value.
                Get<NumericUpDown>(d, "freqValue").Value = 184.5m;
                // The plan follows the typed frequency: channel 6 of the first region.
                Assert.Equal("6", Get<ListView>(d, "channelList").SelectedItems[0].SubItems[1].Text);
                Get<Button>(d, "sendButton").PerformClick();
            });
            Call(tab, "TuneButtonPressed");
            ThrowDialogFailure();

            tab.UpdateValues();
            // Mhz(184500) gives "184.50 MHz", so the tuned frequency came back unrounded.
            Assert.Equal(Mhz(184500), Get<Label>(tab, "freqValue").Text);
            Assert.Equal("7 MHz", Get<Label>(tab, "band").Text);
        }

        [Fact]
        public void SatelliteTabTunesAndShowsTheNewLock()
        {
            var tab = Host(new InSetSat());
            tab.Initialize(1, 2, false);
            tab.SetPrivilege(true);
            tab.UpdateValues();
            // The frequency label combines the frequency in MHz with the symbol rate in kS/s.
            Assert.Equal("1744 MHz - 27500 kS/s", Get<Label>(tab, "freqValue").Text);
            Assert.Equal(new[] { "OK", "DVB-S2", "8PSK", "38 Mbps" }, new[] { "lnbValue", "standard", "modulation", "rateINvalue" }.Select(l => Get<Label>(tab, l).Text));
            Assert.Equal(new[] { "201 - Movie Sat", "202 - Data Sat" }, Services(tab).Select(n => n.Text));

            WhenShown<InSatTuneSet>(d =>
            {
                // The dialog opens with the unit's current frequency, symbol rate, LNB oscillator
                // and satellite position.
                Assert.Equal(new[] { 1744m, 27500m, 9750m, 130m }, new[] { "freqValue", "symRate", "lnbFreq", "satPos" }.Select(n => Get<NumericUpDown>(d, n).Value));
                Get<NumericUpDown>(d, "freqValue").Value = 1850;
                Get<NumericUpDown>(d, "symRate").Value = 30000;
                Get<ComboBox>(d, "polCombo").SelectedIndex = 1;
                Get<ComboBox>(d, "bandCombo").SelectedIndex = 1;
                Get<Button>(d, "sendButton").PerformClick();
            });
            Call(tab, "TuneButtonPressed");
            ThrowDialogFailure();

            tab.UpdateValues();
            Assert.Equal("1850 MHz - 30000 kS/s", Get<Label>(tab, "freqValue").Text);
            var input = new DVBSGetInput(1);
            Assert.True(Command.ExecuteCommand(input));
            // The polarisation and band chosen by combo index 1 come back from the unit as "1";
            // the oscillator stays 9750 because the dialog left it unchanged.
            Assert.Equal(new[] { "1", "1", "9750" }, new[] { input.Polarization, input.Band, input.Oscillator });
        }

        [Fact]
        public void SatelliteMultistreamIsSet()
        {
            var tab = Host(new InSetSat());
            tab.Initialize(1, 2, false);
            WhenShown<InSatMisSet>(d =>
            {
                Get<CheckBox>(d, "misEnable").Checked = true;
                Get<NumericUpDown>(d, "streamNum").Value = 5;
                Get<ComboBox>(d, "plsCombo").SelectedIndex = 1;
                Get<NumericUpDown>(d, "plsCode").Value = 100;
                Get<Button>(d, "sendButton").PerformClick();
            });
            Call(tab, "MisButtonPressed");
            ThrowDialogFailure();

            var mis = new GetMultistream(1);
            Assert.True(Command.ExecuteCommand(mis));
            // The checked box is sent as status "1", and PLS type "1" is combo index 1.
            Assert.Equal(new[] { "1", "5", "1", "100" }, new[] { mis.Multistream_status, mis.Stream_number, mis.Pls_type, mis.Pls_code });
        }

        [Fact]
        public void SatelliteT2MiIsSet()
        {
            var tab = Host(new InSetSat());
            tab.Initialize(1, 2, false);
            WhenShown<InSatT2MiSet>(d =>
            {
                // Before any change the dialog shows PID 4096 as read from the unit.
                Assert.Equal(4096m, Get<NumericUpDown>(d, "pid").Value);
                Get<CheckBox>(d, "enable").Checked = true;
                Get<NumericUpDown>(d, "plp").Value = 3;
                Get<NumericUpDown>(d, "pid").Value = 4097;
                Get<Button>(d, "sendButton").PerformClick();
            });
            Call(tab, "T2miButtonPressed");
            ThrowDialogFailure();

            var t2mi = new GetT2Mi(1);
            Assert.True(Command.ExecuteCommand(t2mi));
            Assert.Equal(new[] { "1", "3", "4097" }, new[] { t2mi.T2mi_status, t2mi.Plp_number, t2mi.Pid });
        }

        [Fact]
        public void IpTabStreamLinksAreAddedEditedAndRemoved()
        {
            var tab = Host(new InSetIp());
            tab.Initialize(2);
            tab.SetPrivilege(true);
            tab.UpdateValues();
            tab.UpdateValues();                                 // the next poll colours the stream telltales
            ListBox streams = Get<ListBox>(tab, "streamList");
            Assert.Equal(new[] { "udp://239.1.1.1:1234" }, streams.Items.Cast<string>());
            // The telltale of the first stream is named stream_0 and turns green only after the
            // second poll.
            Assert.Equal(Color.Green, Get<Panel>(tab, "streamConnPanel").Controls["stream_0"].BackColor);   // process and service locked
            Assert.Equal(new[] { "301 - IP Stream" }, Services(tab).Select(n => n.Text));

            // The actions below open further dialogs, so each nested WhenShown is registered just
            // before the call that opens that dialog; the outer timer is already disposed by then.
            WhenShown<InIpStreamList>(d =>
            {
                GroupBox rows = Get<GroupBox>(d, "listBox");
                // Add a link with credentials and audio transcoding (InIpAddLink, then InIpLinkParams).
                WhenShown<InIpAddLink>(add =>
                {
                    Get<TextBox>(add, "streamText").Text = "udp://239.2.2.2:5000";
                    // Validating the address must come before Options and OK, as a typed address
                    // is only taken on validation.
                    Call(add, "AddressValidated");
                    WhenShown<InIpLinkParams>(par =>
                    {
                        Get<CheckBox>(par, "enableCred").Checked = true;
                        Get<TextBox>(par, "userBox").Text = "viewer";
                        Get<TextBox>(par, "pwBox").Text = "secret";
                        Get<CheckBox>(par, "enableSecPar").Checked = true;
                        Get<CheckBox>(par, "audioEnable").Checked = true;
                        Get<Button>(par, "OkButton").PerformClick();
                    });
                    Call(add, "OptButtonClick");
                    Get<Button>(add, "OkButton").PerformClick();
                });
                Call(d, "AddButtonClick");
                // Add a plain link, then remove it.
                WhenShown<InIpAddLink>(add =>
                {
                    Get<TextBox>(add, "streamText").Text = "rtp://239.3.3.3:6000";
                    Call(add, "AddressValidated");
                    Get<Button>(add, "OkButton").PerformClick();
                });
                Call(d, "AddButtonClick");
                // The two existing links occupy rows 0 and 1, so the new one is row 2; Uri adds
                // the trailing slash.
                Assert.Equal("rtp://239.3.3.3:6000/", rows.Controls["link_2"].Text);
                // The delete button of row 2 is the sender, which tells DeleteLink which row to
                // drop.
                Call(d, "DeleteLink", rows.Controls["delBtn_2"]);
                // Edit the first link.
                var first = (TextBox)rows.Controls["link_0"];
                // LinkBeingEdited records the address before the edit; a refused edit restores it,
                // as the next test shows.
                Call(d, "LinkBeingEdited", first);
                first.Text = "udp://239.1.1.9:1234";
                Call(d, "Linkvalidated", first);
                // The dialog's OK sends the whole list, so the deleted link never reaches the
                // unit.
                Get<Button>(d, "okButton").PerformClick();
            });
            Call(tab, "SetButtonPressed");
            ThrowDialogFailure();

            tab.UpdateValues();
            Assert.Equal(new[] { "udp://239.1.1.9:1234/", "udp://239.2.2.2:5000/" }, streams.Items.Cast<string>());   // as Uri writes them
            var input = new IPGetInput(2);
            Assert.True(Command.ExecuteCommand(input));
            // An extended link travels as "#" + Base64 of its JSON descriptor.
            Assert.StartsWith("#", input.Stream_link[1]);
            // Strip the leading "#", decode the Base64 to UTF-8 text, then parse the JSON.
            JObject descr = JObject.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(input.Stream_link[1].Substring(1))));
            Assert.Equal(new[] { "udp://239.2.2.2:5000/", "viewer", "secret", "True" },
                new[] { (string)descr["url"], (string)descr["user"], (string)descr["pass"], (string)descr["option"][ConfigTable.transcodeAudioPar] });
        }

        [Fact]
        public void IpBoardNetworkIsSet()
        {
            var tab = Host(new InSetIp());
            tab.Initialize(2);
            // Filled inside a nested dialog and checked after all dialogs have closed.
            string info = null;
            WhenShown<InIpSetParams>(d =>
            {
                // The board's own network (BRIDGE GETNETWORK), not the unit's.
                Assert.Equal("10.10.1.77", string.Join(".", new[] { "ipBox1", "ipBox2", "ipBox3", "ipBox4" }.Select(b => Get<TextBox>(d, b).Text)));
                // ConfigInfo closes itself after its text is read, so InfoButtonClick returns and
                // the outer actions continue.
                WhenShown<ConfigInfo>(i => { info = Get<Label>(i, "infoText").Text; i.Close(); });
                Call(d, "InfoButtonClick");
                // Pasted past the key filter: letters give 0, a number too long gives 255.
                TextBox mask = Get<TextBox>(d, "maskBox4"), ip = Get<TextBox>(d, "ipBox4");
                mask.Text = "0x";
                Dialogs.Raise(mask, "OnValidated");
                ip.Text = "4294967296";
                Dialogs.Raise(ip, "OnValidated");
                // "0x" has no digits, so it becomes 0; 4294967296 does not fit, so it is capped at
                // 255.
                Assert.Equal(new[] { "0", "255" }, new[] { mask.Text, ip.Text });
                ip.Text = "80";
                // OK first asks for confirmation in a message box; Answer is queued before the
                // click that shows it.
                Answer(DialogResult.Yes);
                Get<Button>(d, "okButton").PerformClick();
            });
            Call(tab, "setIpButton_Click");
            ThrowDialogFailure();

            Assert.Contains("Public IP", info);
            var board = new GetNetwork { IsBridge = true };
            Assert.True(Command.ExecuteCommand(board));
            // Only the last octet changed, 77 to 80; the mask's last octet is the 0 forced above.
            Assert.Equal(new[] { "10.10.1.80", "255.255.255.0", "10.10.1.1" }, new[] { board.Network_address, board.Network_mask, board.Gateway_address });
            var own = new GetNetwork();
            Assert.True(Command.ExecuteCommand(own));
            // The unit's own network is a separate setting and keeps its address.
            Assert.Equal("10.10.0.77", own.Network_address);
        }

        [Fact]
        public void WrongAddressesShowTheirMessage()
        {
            // Popup texts in the order they appeared, compared in full at the end.
            var shown = new System.Collections.Generic.List<string>();
            // Each call queues a watcher that records and closes the next PopupMessage; it must
            // precede the call that shows it.
            void Expect() => WhenShown<PopupMessage>(p => { shown.Add(PopupText(p)); p.Close(); });

            // A typed stream address that is no absolute URI is refused and emptied.
            var add = new InIpAddLink(2, new System.Collections.Generic.List<string>());
            add.Show();
            TextBox text = Get<TextBox>(add, "streamText");
            text.Text = "239.2.2.2 port 5000";
            Expect();
            Call(add, "AddressValidated");
            // A refused address is cleared, so the box is left empty.
            Assert.Equal("", text.Text);
            // OK on the emptied box says so again and adds no link.
            string added = null;
            add.AddedLinkEvent += (value, descr) => added = value;
            Expect();
            // OK on an empty box shows the invalid-address message again and never raises
            // AddedLinkEvent.
            Get<Button>(add, "OkButton").PerformClick();
            Assert.Null(added);
            add.Dispose();

            // An emptied link of the list is refused and gets its address back.
            var list = new InIpStreamList(2);
            list.Show();
            var link = (TextBox)Get<GroupBox>(list, "listBox").Controls["link_0"];
            Call(list, "LinkBeingEdited", link);
            link.Text = "";
            Expect();
            Call(list, "Linkvalidated", link);
            // The edit was refused, so the link gets back the address LinkBeingEdited recorded.
            Assert.Equal("udp://239.1.1.1:1234", link.Text);
            list.Dispose();

            // The board's network: a gateway outside its subnet, then the unit's own address.
            var board = new InIpSetParams("10.10.0.77");
            board.Show();
            Get<TextBox>(board, "gwBox3").Text = "2";
            // The confirmation box and the error popup are both watched; each watcher's filter
            // waits for its own kind of form.
            Answer(DialogResult.Yes);
            Expect();
            Get<Button>(board, "okButton").PerformClick();
            Get<TextBox>(board, "gwBox3").Text = "0";
            Get<TextBox>(board, "ipBox3").Text = "0";
            Answer(DialogResult.Yes);
            Expect();
            Get<Button>(board, "okButton").PerformClick();
            board.Dispose();
            // Both popups were raised inside modal loops, so any failure of their actions is only
            // seen here.
            ThrowDialogFailure();

            string notValid = global::BeltaDex.Properties.Resources.msgAddressNotValid;
            // Three invalid addresses (two from the add dialog, one from the list), then the
            // subnet error, then the duplicate.
            Assert.Equal(new[] { notValid, notValid, notValid, global::BeltaDex.Properties.Resources.msgNetConfigError, global::BeltaDex.Properties.Resources.msgIpInAddrDuplicate }, shown);
            var net = new GetNetwork { IsBridge = true };
            Assert.True(Command.ExecuteCommand(net));
            Assert.Equal("10.10.1.77", net.Network_address);                    // nothing sent
        }

        [Fact]
        public void ServiceListMarksOutputServicesAndRaisesTheDraggedService()
        {
            var tab = Host(new InSetSat());
            tab.Initialize(1, 2, false);
            tab.SetPrivilege(true);
            tab.UpdateValues();
            ServiceList serList = Get<ServiceList>(tab, "serList");
            // Service 201 is scrambled, so its node shows the scrambled TV icon.
            Assert.Equal(4, Services(tab)[0].ImageIndex);                   // scrambled TV

            // EventManager.UpdateInList: "inCh,sid,lcn,decr", 1 = on an output (here decrypted by CAM 1).
            tab.UpdateInfoList(new[] { "1", "201", "3", "1" }, 1);
            Assert.Equal(13, Services(tab)[0].ImageIndex);                  // decrypted TV
            Color highlight = ConfigTable.vendorList[Config.VendorCode].HighlightColor;
            Assert.Equal(highlight, Services(tab)[0].ForeColor);
            // Flag 0 takes the service off the output and restores its scrambled icon.
            tab.UpdateInfoList(new[] { "1", "201", "3", "1" }, 0);
            Assert.Equal(4, Services(tab)[0].ImageIndex);
            // Input 0 is not this tab's input, so no node of this tab is highlighted.
            tab.UpdateInfoList(new[] { "0", "202", "0", "0" }, 1);         // another input's service
            Assert.DoesNotContain(Services(tab), n => n.ForeColor == highlight);

            InServiceDetail dragged = null;
            serList.DraggedServiceEvent += s => dragged = s;
            TreeView tree = Get<TreeView>(serList, "serTree");
            // The tree's ItemDrag handler, called directly with the node to drag.
            MethodInfo itemDrag = typeof(ServiceList).GetMethod("SerTreeItemDrag", BindingFlags.Instance | BindingFlags.NonPublic);
            // No drag while drag is disabled (as the tab sets it for an unlocked tuner or no privilege).
            serList.DisableDrag = true;
            // With DisableDrag set the handler returns without raising DraggedServiceEvent.
            itemDrag.Invoke(serList, new object[] { tree, new ItemDragEventArgs(MouseButtons.Left, Services(tab)[1]) });
            Assert.Null(dragged);
            serList.DisableDrag = false;
            // The drag runs until the mouse button is released: a release waits in the queue here.
            Assembly forms = typeof(Form).Assembly;
            Type msg = forms.GetType("System.Windows.Forms.Msg");
            // XplatUI and Msg are internal to Mono's Windows Forms, so both are reached by
            // reflection and the message value is built with Enum.ToObject.
            forms.GetType("System.Windows.Forms.XplatUI").GetMethod("PostMessage", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public,
                null, new[] { typeof(IntPtr), msg, typeof(IntPtr), typeof(IntPtr) }, null).Invoke(null, new object[] { tree.Handle, Enum.ToObject(msg, 0x0202), IntPtr.Zero, IntPtr.Zero });
            // The drag loop handles the queued message and ends, so the handler returns after
            // raising the event.
            itemDrag.Invoke(serList, new object[] { tree, new ItemDragEventArgs(MouseButtons.Left, Services(tab)[1]) });
            // The node at index 1 is service 202, so the event carries "Data Sat".
            Assert.Equal("Data Sat", dragged.Ser_name);
        }
    }
}
