/*
 * Builds the main window for a connected unit and keeps it refreshed from a background polling
 * thread. The connection manager's new-connection event leads to Initialize. Initialize checks
 * hardware and vendor compatibility, registers a random cookie with the unit, and decodes the
 * version record into input tabs, output-status pages, camera pages and output-settings panels.
 * For units recognised by AltDeviceControl, a bridge object supplies the interface and names a
 * method to run on the thread instead. When the thread's loop ends, ThreadExitMethod marshals
 * EndThreadEventhandler to the UI thread. EndThreadEventhandler disposes every panel and then
 * reconnects, rebuilds in place (forceRefresh) or closes the other open forms (forceExit). The
 * menu handlers open dialogs and set suspendRefresh while the central area is hidden.
 */
using BrariLio;
using BrariLio.Command;
using BrariLio.Debugging;
using BeltaDex.BackupRestore;
using BeltaDex.Common;
using BeltaDex.Configuration;
using BeltaDex.FwUpgrade;
using BeltaDex.GenerateReport;
using BeltaDex.Panels;
using BeltaDex.Properties;
using BeltaDex.TcpConnect;
using BeltaDex.Testing;
using BeltaDex.Utilities;
using MPPAdmin.Components;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;

namespace BeltaDex
{
    public class MainForm : Form
    {
        /// <summary>
        /// Port counts filled by DecodeConfig from the version record and reset to zero on every
        /// decode. numIn is the sum of numTerIn, numSatIn and numIpIn, and numOut is the sum of
        /// numRFOut, numIpOut and numAsiOut. These counts size the panel arrays below and decide
        /// how many slots each scan loop in AddInputPanel and AddOutputPanel must find.
        /// </summary>
        private byte numIn;
        private byte numSatIn;
        private byte numTerIn;
        private byte numIpIn;
        private byte numOut;
        private byte numRFOut;
        private byte numIpOut;
        private byte numAsiOut;
        /// <summary>
        /// Number of cameras, counted by DecodeConfig as every nibble equal to 1 across the
        /// version's Cam entries. It sizes camSetStatus, the camera pages, and the per-channel
        /// status panels that receive it in Initialize.
        /// </summary>
        private byte numCam;
        /// <summary>
        /// Sum of chPerOut over both outputs, computed in AddOutputPanel. It sets how many
        /// OutStatus panels and chEnableStatus entries exist, and TelltalePanel is initialised with
        /// it.
        /// </summary>
        private byte numOutStatus;
        /// <summary>
        /// Raw input-type code for each of the eight input slots, kept after decoding because the
        /// tuner test and the reboot handler read it later.
        /// </summary>
        private byte[] inType;
        /// <summary>
        /// outType holds the low nibble of each of the two output-type bytes and chPerOut the high
        /// nibble. For example, a byte of 0xC3 gives type 3 with 12 channels.
        /// </summary>
        private byte[] outType;
        private InSetTer[] inSetTer;
        private InSetSat[] inSetSat;
        private InSetIp[] inSetIp;
        private OutSetRF[] outSetRF;
        private OutSetIP[] outSetIP;
        private OutSetASI[] outSetASI;
        private OutStatus[] outStatus;
        private CamSetStatus[] camSetStatus;
        private byte[] chPerOut;
        /// <summary>
        /// Total channel count across both outputs. AddOutputPanel uses it only to pick 4 or 8
        /// channels per status page.
        /// </summary>
        private byte totChOut;
        private TcpManager tcpConnMgr;
        /// <summary>
        /// Password state read from GetPasswordStatus. pwFlag is what every panel's SetPrivilege
        /// receives and what gates the load, network, factory, firmware and cloud menu items. If
        /// the password query fails, all three fall back to false.
        /// </summary>
        private bool isPw;
        private bool isPwActive;
        private bool pwFlag;
        private TelltalePanel ttPanel;
        private bool isAltDevice;
        /// <summary>
        /// Only assigned for units where AltDeviceControl.IsAltDevice is true. Every use of it is
        /// guarded by isAltDevice, either directly or through short-circuit evaluation.
        /// </summary>
        private AltDeviceControl altDeviceBridge;
        private GetVersion version;
        private GetPasswordStatus getPw;
        private GetGlobalStatus globalStat;
        private SignageGetGlobalStatus signageGlobalStat;
        /// <summary>
        /// Worker that polls the unit. It runs ThreadMethod for normal units and the bridge's named
        /// job method for alternative units. A new thread is created on each Initialize.
        /// </summary>
        private Thread SecondaryThread;
        private EventManager eventMgr;
        /// <summary>
        /// Shared between the UI thread and the worker. Clearing it ends the polling loop at its
        /// next check, after which ThreadExitMethod runs the teardown. volatile makes the change
        /// visible to the other thread without locking.
        /// </summary>
        private volatile bool threadContinue;
        /// <summary>
        /// Set in MainFormClosing so that ThreadExitMethod does not Invoke onto a form that is
        /// shutting down.
        /// </summary>
        private volatile bool isClosing;
        /// <summary>
        /// Address to hand to TcpManager.ManageConnection once the thread has stopped. It is
        /// cleared after each use, so later teardowns pass null unless a new address arrives.
        /// </summary>
        private string newAddrToSet;
        /// <summary>
        /// Serial of a remote unit to select after the polling loop ends. ThreadExitMethod sends it
        /// and Initialize clears it.
        /// </summary>
        private string newRemoteDev;
        /// <summary>
        /// While true, the polling loop still sleeps and checks threadContinue but skips all device
        /// queries and panel updates. Dialogs that hide the central area set it.
        /// </summary>
        private volatile bool suspendRefresh;
        /// <summary>
        /// Makes EndThreadEventhandler rebuild the panels against the same connection instead of
        /// tearing the connection down. Initialize resets it to false.
        /// </summary>
        private volatile bool forceRefresh;
        /// <summary>
        /// Set when the unit reports a cookie other than myCookie. EndThreadEventhandler then drops
        /// the connection and closes every other form.
        /// </summary>
        private volatile bool forceExit;
        /// <summary>
        /// One entry per output channel, created with outStatus in AddOutputPanel. It is passed by
        /// ref to EventManager and read by the telltale panel each cycle.
        /// </summary>
        private bool[] chEnableStatus;
        /// <summary>
        /// Random decimal string sent to the unit with SetCookie. Each polling cycle compares the
        /// unit's reported cookie against it.
        /// </summary>
        private volatile string myCookie;
        /// <summary>
        /// Created lazily on the first key press. It clears keysComb three seconds after a sequence
        /// starts.
        /// </summary>
        private System.Windows.Forms.Timer keyTimer;
        private string keysComb;
        private IContainer components;
        private TableLayoutPanel topLayout;
        private Panel menuPanel;
        private MenuStrip mainMenu;
        private ToolStripMenuItem deviceMenuItem;
        private ToolStripMenuItem newSubMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem deviceSubMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem exitSubMenuItem;
        private ToolStripMenuItem configMenuItem;
        private ToolStripMenuItem netSubMenuItem;
        private ToolStripMenuItem loadSubMenuItem;
        private ToolStripMenuItem saveSubMenuItem;
        private ToolStripMenuItem maintMenuItem;
        private ToolStripMenuItem logSubMenuItem;
        private ToolStripMenuItem rebootSubMenuItem;
        private ToolStripMenuItem factorySubMenuItem;
        private ToolStripMenuItem accountMenuItem;
        private ToolStripMenuItem pwSubMenuItem;
        private ToolStripMenuItem cloudSubMenuItem;
        private ToolStripMenuItem infoMenuItem;
        private ToolStripMenuItem aboutSubMenuItem;
        private TableLayoutPanel centralAreaLayout;
        private TableLayoutPanel mainLayout;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem reportSubMenuItem;
        private ToolStripMenuItem hourSubMenuItem;
        private Panel sumContainer;
        private ToolStripMenuItem langSubMenuItem;
        private Panel tellTaleLayout;
        private ToolStripMenuItem fwSubMenuItem;
        private TabControl inputTabGroup;
        private SummaryPanel summaryPanel;
        private TabControl outputTabGroup;
        private Button identifyButton;
        private ToolStripMenuItem switchSubMenuItem;
        private ToolStripMenuItem descrSubMenuItem;
        private ToolStripMenuItem swCheckSubMenuItem;
        private Button quickBtn;
        private ToolStripMenuItem factoryMenuItem;
        private ToolStripMenuItem loggerSubMenuItem;
        private ToolStripMenuItem tunerTestSubMenuItem;
        private ToolStripMenuItem universalModeSubMenuItem;
        private Button lockImg;
        private ToolStripMenuItem advSubMenuItem;

        /// <summary>
        /// The setter is public so that code outside this form can stop the polling loop.
        /// ThreadMethod only reads the flag between steps, so a stop request waits for the step in
        /// progress to finish.
        /// </summary>
        public bool ThreadContinue
        {
            get
            {
                return threadContinue;
            }
            set
            {
                threadContinue = value;
            }
        }

        public bool SuspendRefresh
        {
            get
            {
                return suspendRefresh;
            }
        }

        public string MyCookie
        {
            get
            {
                return myCookie;
            }
        }

        public bool ForceExit
        {
            get
            {
                return forceExit;
            }
            set
            {
                forceExit = value;
            }
        }

        /// <summary>
        /// Only wires up the connection manager and the static lost-connection event and hides the
        /// working areas. No device query happens here; the first Initialize runs after a
        /// connection is made.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
            WindowState = FormWindowState.Maximized;
            Text = ConfigTable.vendorList[Config.VendorCode].SwName + " - Ver. " + Config.swVer;
            Icon = ConfigTable.vendorList[Config.VendorCode].IcoName;
            version = new GetVersion();
            getPw = new GetPasswordStatus();
            globalStat = new GetGlobalStatus();
            tcpConnMgr = new TcpManager();
            // The same handler also receives local-device switches and IP changes. Each of these
            // ends the polling thread and reconnects through EndThreadEventhandler.
            BrariLio.TcpConnect.TcpCom.LostConnectionEvent += new BrariLio.TcpConnect.TcpCom.TcpNotify(TcpConnEventHandler);
            tcpConnMgr.newConnectionEvent += new Common.Common.NotifyEmpty(NewConnEventhandler);
            Utilities.CustomMenuRenderer customMenuRenderer = new Utilities.CustomMenuRenderer();
            customMenuRenderer.RoundedEdges = false;
            mainMenu.Renderer = customMenuRenderer;
            keysComb = "";
            // The language item shows the opposite flag of the stored setting. If the setting
            // contains "it" the image is flag_en, otherwise flag_it.
            if (Settings.Default.UserLang.Contains("it"))
                langSubMenuItem.Image = Resources.flag_en;
            else
                langSubMenuItem.Image = Resources.flag_it;
            centralAreaLayout.Controls.Container.Visible = false;
            sumContainer.Visible = false;
            tellTaleLayout.Visible = false;
            isAltDevice = false;
        }

        /// <summary>
        /// Called on every new connection and on every soft restart. It resets the per-session
        /// flags, queries the version, and stops early when the query fails, which leaves the
        /// working areas hidden and no thread running. Hardware or vendor rejection goes through
        /// EndThreadEventhandler with a null address. Otherwise it builds the UI and starts
        /// SecondaryThread. The order matters: the cookie is registered before polling starts, and
        /// panels exist before the thread touches them.
        /// </summary>
        private void Initialize()
        {
            centralAreaLayout.Controls.Container.Visible = false;
            tellTaleLayout.Visible = false;
            sumContainer.Visible = false;
            suspendRefresh = false;
            forceRefresh = false;
            forceExit = false;
            myCookie = null;
            newRemoteDev = null;
            isClosing = false;
            eventMgr = new EventManager();
            if (!Command.ExecuteCommand(version))
                return;
            // A result of -1 means the unit is not supported and 0 means this software is too old
            // for it. Any other value continues to the vendor check and the UI build.
            int hwCompatibility = SwEnableActivateFeature.CheckHwCompatibility(version);
            if (hwCompatibility == -1)
            {
                new PopupMessage(Resources.msgDeviceNotSupported + "\r\n" + Resources.msgDeviceObsolete)
                {
                    StartPosition = FormStartPosition.CenterScreen
                }.ShowDialog();
                newAddrToSet = null;
                EndThreadEventhandler();
            }
            else
            {
                // Config.vendorCheckSkip is switched by the universal-mode menu item, so the
                // vendor comparison can be bypassed on the next Initialize.
                if (!Config.vendorCheckSkip && !Convert.ToByte(version.Vendor).Equals(Config.VendorCode))
                {
                    PopupMessage popupMessage = new PopupMessage(Resources.msgVendorNotMatch);
                    popupMessage.ShowDialog();
                    popupMessage.Dispose();
                    newAddrToSet = null;
                    EndThreadEventhandler();
                    return;
                }
                if (hwCompatibility == 0)
                {
                    string messageTxt;
                    if (Config.VendorCode == 0)
                        messageTxt = Resources.msgSwObsoleteCALVOBEX;
                    else
                        messageTxt = Resources.msgSwObsolete + " " + ConfigTable.vendorList[Config.VendorCode].SwName;
                    new PopupMessage(messageTxt)
                    {
                        StartPosition = FormStartPosition.CenterScreen
                    }.ShowDialog();
                    newAddrToSet = null;
                    EndThreadEventhandler();
                }
                else
                {
                    SwEnableActivateFeature.SetSwFunctions(version);
                    // The cookie is regenerated on every Initialize and sent to the unit. A later
                    // cycle that reads back a different value forces this session to close.
                    myCookie = CreateAccessSignature();
                    Command.ExecuteCommand(new SetCookie()
                    {
                        Cookie = myCookie
                    });
                    summaryPanel.Initialize(version, tcpConnMgr.IpAddress, tcpConnMgr.IsRemoteConnection);
                    summaryPanel.UpdateConnTellTale(tcpConnMgr.IsConnected, tcpConnMgr.IsRemoteConnection);
                    identifyButton.Enabled = !tcpConnMgr.IsRemoteConnection;
                    if (!Command.ExecuteCommand(getPw))
                    {
                        isPw = false;
                        isPwActive = false;
                        pwFlag = false;
                    }
                    else
                    {
                        isPw = Convert.ToBoolean(Convert.ToByte(getPw.Pw_enable));
                        isPwActive = Convert.ToBoolean(Convert.ToByte(getPw.Pw_valid));
                        pwFlag = getPw.Pw_flag;
                    }
                    DisplayLockIcon();
                    // isAltDevice chooses between two complete UI paths, and it must be set before
                    // MainMenuItemClicked runs because the menu rules depend on it.
                    isAltDevice = AltDeviceControl.IsAltDevice(version.PCode);
                    if (!isAltDevice)
                    {
                        centralAreaLayout.Visible = true;
                        // DecodeConfig must run before eventMgr.Initialize. It allocates
                        // outStatus, chEnableStatus and camSetStatus, which EventManager receives
                        // by reference. eventMgr itself was created earlier because the panels
                        // subscribe to its handlers while they are built.
                        DecodeConfig(version);
                        eventMgr.Initialize(ref inputTabGroup, ref outStatus, ref chEnableStatus, ref camSetStatus, numCam);
                        ttPanel = new TelltalePanel();
                        ttPanel.Dock = DockStyle.Fill;
                        ttPanel.Initialize(numIn, numOutStatus, numCam);
                        tellTaleLayout.Controls.Add(ttPanel);
                        SecondaryThread = new Thread(new ThreadStart(ThreadMethod));
                        threadContinue = true;
                        centralAreaLayout.Visible = true;
                        centralAreaLayout.Controls.Container.Visible = true;
                        tellTaleLayout.Visible = true;
                        sumContainer.Visible = true;
                        lockImg.Visible = true;
                        quickBtn.Select();
                        // MainMenuItemClicked ignores both arguments. It is called here so menu
                        // enablement reflects the new connection before the user opens a menu, and
                        // the thread starts last so polling never runs ahead of the finished UI.
                        MainMenuItemClicked(null, null);
                        SecondaryThread.Start();
                    }
                    else
                    {
                        centralAreaLayout.Visible = false;
                        identifyButton.Visible = false;
                        quickBtn.Visible = false;
                        altDeviceBridge = new AltDeviceControl(version.PCode, tcpConnMgr.IpAddress, tcpConnMgr.IsRemoteConnection);
                        mainLayout.Controls.Add(altDeviceBridge.GetCurrentInterface());
                        tellTaleLayout.Controls.Add(altDeviceBridge.InitGetTellTalePanel());
                        summaryPanel.UpdateForAltDevice(altDeviceBridge.IsCloudMenuAvail(version.PCode), altDeviceBridge.IsTempAvail(version.PCode));
                        tellTaleLayout.Visible = true;
                        sumContainer.Visible = true;
                        lockImg.Visible = altDeviceBridge.SetPasswordStatus(pwFlag);
                        // The bridge names its polling method, which is looked up by reflection
                        // and invoked on the new thread with this form as its only argument. That
                        // gives it the public ThreadContinue, SuspendRefresh, MyCookie and
                        // ForceExit members and ThreadExitMethod.
                        string jobMethodName = altDeviceBridge.SetThreadJob(summaryPanel);
                        System.Reflection.MethodInfo method = altDeviceBridge.GetType().GetMethod(jobMethodName);
                        {
                            ThreadStart threadStartAction = () =>
                            {
                                method.Invoke(altDeviceBridge, new object[] { this });
                            };
                            SecondaryThread = new Thread(threadStartAction);
                            threadContinue = true;
                            MainMenuItemClicked(null, null);
                            SecondaryThread.Start();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Decodes the string fields of the version record into counts and type arrays, then builds
        /// both tab groups. Input codes 1 and 5 count toward numTerIn, codes 2, 4 and 7 toward
        /// numSatIn, and code 3 toward numIpIn; any other code leaves the slot unused. For example,
        /// Input_type {"2","1","0","3",…} gives one of each kind plus an unused slot.
        /// </summary>
        private void DecodeConfig(GetVersion version)
        {
            numSatIn = 0;
            numTerIn = 0;
            numIpIn = 0;
            numRFOut = 0;
            numIpOut = 0;
            numAsiOut = 0;
            numOut = 0;
            numIn = 0;
            numCam = 0;
            numOutStatus = 0;
            totChOut = 0;
            inType = new byte[8];
            outType = new byte[2];
            chPerOut = new byte[2];
            for (int index = 0; index < 8; ++index)
            {
                inType[index] = (byte)Convert.ToUInt16(version.Input_type[index]);
                switch (inType[index])
                {
                    case 0:
                    case 8:
                    case 9:
                    case 10:
                        continue;
                    case 1:
                    case 5:
                        ++numTerIn;
                        ++numIn;
                        continue;
                    case 2:
                    case 4:
                    case 7:
                        ++numSatIn;
                        ++numIn;
                        continue;
                    case 3:
                        ++numIpIn;
                        ++numIn;
                        continue;
                    default:
                        continue;
                }
            }
            for (int index = 0; index < 2; ++index)
            {
                // Output bytes pack two fields. The low nibble is the type and the high nibble is
                // the channel count: "67" is 0x43, giving type 3 and 4 channels. Types 1 and 3
                // count toward numRFOut, 5 toward numIpOut and 6 toward numAsiOut, and 0 or
                // anything else counts toward nothing.
                outType[index] = (byte)(Convert.ToUInt16(version.Output_type[index]) & 15);
                chPerOut[index] = (byte)(Convert.ToUInt16(version.Output_type[index]) >> 4);
                totChOut += chPerOut[index];
                switch (outType[index])
                {
                    case 0:
                        continue;
                    case 1:
                    case 3:
                        ++numRFOut;
                        ++numOut;
                        continue;
                    case 5:
                        ++numIpOut;
                        ++numOut;
                        continue;
                    case 6:
                        ++numAsiOut;
                        ++numOut;
                        continue;
                    default:
                        continue;
                }
            }
            // Each Cam entry holds two camera flags, one per nibble, and a nibble equal to 1 adds
            // a camera. "17" is 0x11 and adds two, "1" adds one, and "16" is 0x10 and adds one
            // through the high nibble.
            foreach (string s in version.Cam)
            {
                byte camByte = Convert.ToByte(s);
                if ((camByte & 15) == 1)
                    ++numCam;
                if ((byte)((uint)camByte >> 4) == 1)
                    ++numCam;
            }
            AddInputPanel(version);
            AddOutputPanel(version);
        }

        /// <summary>
        /// Builds one tab per counted input. The slots are scanned separately for each kind until
        /// that kind's count is reached, so the counts from DecodeConfig must match what the string
        /// comparisons here find. Each tab is named with its slot index. The combined list is
        /// sorted with TabNameComparison before being added, so tabs follow that ordering rather
        /// than kind order.
        /// </summary>
        private void AddInputPanel(GetVersion version)
        {
            if (numTerIn > 0)
                inSetTer = new InSetTer[numTerIn];
            if (numSatIn > 0)
                inSetSat = new InSetSat[numSatIn];
            if (numIpIn > 0)
                inSetIp = new InSetIp[numIpIn];
            List<TabPage> tabPageList = new List<TabPage>();
            int terSlot = 0;
            byte terCount = 0;
            while (terCount < numTerIn)
            {
                string inputType = version.Input_type[terSlot];
                if (inputType.Equals("1") || inputType.Equals("5"))
                {
                    inSetTer[terCount] = new InSetTer();
                    inSetTer[terCount].Initialize(terSlot);
                    inSetTer[terCount].serList.DraggedServiceEvent += new ServiceList.NotifyDraggedSer(eventMgr.DragServiceHandler);
                    inSetTer[terCount].SetPrivilege(pwFlag);
                    TabPage tabPage1 = new TabPage();
                    tabPage1.Name = terSlot.ToString();
                    tabPage1.Controls.Add(inSetTer[terCount]);
                    tabPage1.Text = inSetTer[terCount].InName;
                    tabPage1.BackColor = SystemColors.Control;
                    // The panel is sized 3 pixels smaller than its new page in both directions.
                    inSetTer[terCount].Width = tabPage1.Width - 3;
                    inSetTer[terCount].Height = tabPage1.Height - 3;
                    tabPageList.Add(tabPage1);
                    ++terCount;
                }
                ++terSlot;
            }
            int satSlot = 0;
            byte satCount = 0;
            while (satCount < numSatIn)
            {
                string inputType = version.Input_type[satSlot];
                if (inputType.Equals("2") || inputType.Equals("4") || inputType.Equals("7"))
                {
                    inSetSat[satCount] = new InSetSat();
                    inSetSat[satCount].Initialize(satSlot, Convert.ToByte(version.Input_type[satSlot]), SwEnableActivateFeature.EnableDcssOpt);
                    inSetSat[satCount].serList.DraggedServiceEvent += new ServiceList.NotifyDraggedSer(eventMgr.DragServiceHandler);
                    inSetSat[satCount].SetPrivilege(pwFlag);
                    TabPage tabPage2 = new TabPage();
                    tabPage2.Name = satSlot.ToString();
                    tabPage2.Controls.Add(inSetSat[satCount]);
                    tabPage2.Text = inSetSat[satCount].InName;
                    tabPage2.BackColor = SystemColors.Control;
                    inSetSat[satCount].Width = tabPage2.Width - 3;
                    inSetSat[satCount].Height = tabPage2.Height - 3;
                    tabPageList.Add(tabPage2);
                    ++satCount;
                }
                ++satSlot;
            }
            int ipSlot = 0;
            int ipCount = 0;
            while (ipCount < numIpIn)
            {
                string inputType = version.Input_type[ipSlot];
                byte ipTypeCode = 3;
                if (inputType.Equals(ipTypeCode.ToString()))
                {
                    inSetIp[ipCount] = new InSetIp();
                    inSetIp[ipCount].Initialize(ipSlot);
                    inSetIp[ipCount].serList.DraggedServiceEvent += new ServiceList.NotifyDraggedSer(eventMgr.DragServiceHandler);
                    inSetIp[ipCount].SetPrivilege(pwFlag);
                    TabPage tabPage = new TabPage();
                    tabPage.Name = ipSlot.ToString();
                    tabPage.Controls.Add(inSetIp[ipCount]);
                    tabPage.Text = inSetIp[ipCount].InName;
                    tabPage.BackColor = SystemColors.Control;
                    inSetIp[ipCount].Width = tabPage.Width - 3;
                    inSetIp[ipCount].Height = tabPage.Height - 3;
                    tabPageList.Add(tabPage);
                    ++ipCount;
                }
                ++ipSlot;
            }
            tabPageList.Sort(UtilityMethods.TabNameComparison);
            inputTabGroup.TabPages.AddRange(tabPageList.ToArray());
            inputTabGroup.SelectedIndex = 0;
        }

        /// <summary>
        /// Builds the output side in three parts: status pages holding up to pageSize channel
        /// panels in a two-column grid, camera pages holding two panels each, and one settings page
        /// with a column per output. If there are no outputs nothing is built, and the status,
        /// camera and settings arrays keep whatever they held before.
        /// </summary>
        private void AddOutputPanel(GetVersion version)
        {
            if (numOut <= 0)
                return;
            // Small units get 4 channels per page and larger ones 8. With chPerOut {4, 2},
            // totChOut is 6 and pages hold 4.
            byte pageSize = totChOut < 8 ? (byte)4 : (byte)8;
            byte chPerOutput = 0;
            byte outIndex = 0;
            while (outIndex < numOut)
            {
                TabPage tabPage = new TabPage();
                tabPage.Margin = new Padding(0);
                tabPage.Padding = new Padding(0, 0, 0, 3);
                tabPage.Name = "OutStatusTabPage" + (outIndex + 1).ToString() + "-" + chPerOutput.ToString();
                TableLayoutPanel tableLayoutPanel = new TableLayoutPanel();
                tableLayoutPanel.Name = "OutStatusLayout" + (outIndex + 1).ToString() + "-" + chPerOutput.ToString();
                tableLayoutPanel.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
                tableLayoutPanel.Dock = DockStyle.Fill;
                tableLayoutPanel.Margin = new Padding(0);
                tableLayoutPanel.ColumnCount = 2;
                for (int index = 0; index < tableLayoutPanel.ColumnCount; ++index)
                    tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, (float)(100 / tableLayoutPanel.ColumnCount)));
                // channelsLeft is the number of this output's channels not yet placed on a page,
                // and pageChannels caps it at the page size. Example with chPerOut {12, 4}, so
                // pages of 8: output 1 gives page "1.1" with 8 channels (4 rows) and page "1.2"
                // with 4 (2 rows); output 2 gives page "2" with 4.
                int channelsLeft = chPerOut[outIndex] - pageSize * chPerOutput;
                int pageChannels = Math.Min(pageSize, channelsLeft);
                // Rows hold two channels each, so a page of 8 gets 4 rows and a page of 4 gets 2.
                // Row and column percentages use integer division, giving 25% and 50% here.
                tableLayoutPanel.RowCount = pageChannels / tableLayoutPanel.ColumnCount;
                for (int index = 0; index < tableLayoutPanel.RowCount; ++index)
                    tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, (float)(100 / tableLayoutPanel.RowCount)));
                tabPage.Controls.Add(tableLayoutPanel);
                outputTabGroup.TabPages.Add(tabPage);
                // More channels remain than fit on one page, so the page gets a sub-number and the
                // loop stays on the same output. Otherwise the output's last page is numbered with
                // a sub-number only if earlier pages exist, and the loop moves on to the next
                // output.
                if (channelsLeft > pageSize)
                {
                    tabPage.Text = Resources.labelOutStatusPage + " " + (outIndex + 1).ToString() + "." + (chPerOutput + 1).ToString();
                    ++chPerOutput;
                }
                else
                {
                    if (chPerOutput > 0)
                        tabPage.Text = Resources.labelOutStatusPage + " " + (outIndex + 1).ToString() + "." + (chPerOutput + 1).ToString();
                    else
                        tabPage.Text = Resources.labelOutStatusPage + " " + (outIndex + 1).ToString();
                    chPerOutput = 0;
                    ++outIndex;
                }
            }
            for (int index = 0; index < chPerOut.Length; ++index)
                numOutStatus += chPerOut[index];
            outStatus = new OutStatus[numOutStatus];
            chEnableStatus = new bool[outStatus.Length];
            // chPerOutput is reused from here on as the index of the tab page that receives each
            // OutStatus. It starts at 0 because the loop above always leaves it reset.
            // channelInOutput counts channels within the current output, channelOnPage counts
            // channels on the current page, and either one running over moves placement to the next
            // page.
            int channelInOutput = 1;
            byte channelOutIndex = 0;
            byte channelOnPage = 1;
            // Traced with chPerOut {12, 4} and pages of 8: channels 0–7 go to page 0. At channel
            // 7, channelOnPage reaches 9 and moves placement to page 1, where channels 8–11 land.
            // At channel 11, channelInOutput reaches 13 and moves to output 2 on page 2, which
            // takes channels 12–15. Resetting channelOnPage to 0 before the increment below makes
            // it count from 1 again.
            for (int channel = 0; channel < outStatus.Length; ++channel)
            {
                outStatus[channel] = new OutStatus();
                outStatus[channel].Initialize((byte)channel, channelOutIndex, outType[channelOutIndex], chPerOut, numCam, eventMgr.LcnList);
                outStatus[channel].serList.DroppedService += new Common.Common.NotifyFromChannelWithType(eventMgr.DropServiceHandler);
                outStatus[channel].UpdateInList += new Common.Common.NotifyOutSerList(eventMgr.OutListChangeHandler);
                outStatus[channel].UpdateLcnValues += new Common.Common.NotifyOutSerListForLcnDecr(eventMgr.OutListLcnChangeHandler);
                outStatus[channel].UpdateDecrValues += new Common.Common.NotifyOutSerListForLcnDecr(eventMgr.OutListDecrChangeHandler);
                outStatus[channel].RequestInServiceInfo += new Common.Common.NotifyString(eventMgr.InServiceRequestHandler);
                outStatus[channel].SetPrivilege(pwFlag);
                // Controls[0] of every status page is the TableLayoutPanel added when the page was
                // created. Panels fill its cells in order.
                outputTabGroup.TabPages[chPerOutput].Controls[0].Controls.Add(outStatus[channel]);
                if (++channelInOutput > chPerOut[channelOutIndex])
                {
                    ++channelOutIndex;
                    channelInOutput = 1;
                    ++chPerOutput;
                    channelOnPage = 0;
                }
                if (++channelOnPage > pageSize)
                {
                    channelOnPage = 0;
                    ++chPerOutput;
                }
            }
            // Allocated even when numCam is 0, so later loops over camSetStatus see an empty
            // array. Cameras are placed two per page, and a page number is added only when there
            // are more than two: with 3 cameras, pages ".1" and ".2" hold cameras 0–1 and camera
            // 2. camIndex still advances past numCam on the last page, which ends the loop.
            camSetStatus = new CamSetStatus[numCam];
            if (numCam > 0)
            {
                byte camIndex = 0;
                byte camPage = 0;
                do
                {
                    TabPage tabPage = new TabPage();
                    tabPage.Margin = new Padding(0);
                    tabPage.Padding = new Padding(0, 0, 0, 3);
                    tabPage.Name = "camSettingsTabPage";
                    tabPage.Text = Resources.labelCamSetPage;
                    ++camPage;
                    if (numCam > 2)
                        tabPage.Text = tabPage.Text + "." + camPage.ToString();
                    TableLayoutPanel tableLayoutPanel = new TableLayoutPanel();
                    tableLayoutPanel.Name = "CamSetLayout";
                    tableLayoutPanel.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
                    tableLayoutPanel.Dock = DockStyle.Fill;
                    tableLayoutPanel.Margin = new Padding(0);
                    tableLayoutPanel.ColumnCount = 2;
                    for (int index = 0; index < tableLayoutPanel.ColumnCount; ++index)
                        tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, (float)(100 / tableLayoutPanel.ColumnCount)));
                    tableLayoutPanel.RowCount = 1;
                    tabPage.Controls.Add(tableLayoutPanel);
                    outputTabGroup.TabPages.Add(tabPage);
                    for (byte pageSlot = 0; pageSlot < 2; ++pageSlot)
                    {
                        if (camIndex < numCam)
                        {
                            camSetStatus[camIndex] = new CamSetStatus();
                            camSetStatus[camIndex].Initialize(camIndex, outType);
                            camSetStatus[camIndex].SetPrivilege(pwFlag);
                            camSetStatus[camIndex].Height = 0;
                            camSetStatus[camIndex].CamRemoveService += new CamSetStatus.CamServiceNotify(eventMgr.CamServiceClearHandler);
                            camSetStatus[camIndex].CamRemoveAllServices += new Common.Common.NotifyByte(eventMgr.CamAllServicesClearHandler);
                            outputTabGroup.TabPages[outputTabGroup.TabCount - 1].Controls[0].Controls.Add(camSetStatus[camIndex]);
                        }
                        ++camIndex;
                    }
                }
                while (camIndex < numCam);
            }
            TabPage tabPage1 = new TabPage();
            tabPage1.Margin = new Padding(0);
            tabPage1.Padding = new Padding(0, 0, 0, 3);
            tabPage1.Name = "outSettingsTabPage";
            tabPage1.Text = Resources.labelOutSetPage;
            TableLayoutPanel tableLayoutPanel1 = new TableLayoutPanel();
            tableLayoutPanel1.Name = "OutSetLayout";
            tableLayoutPanel1.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Margin = new Padding(0);
            tableLayoutPanel1.AutoScroll = true;
            // One equal-width column per output, for example 50% each with two outputs. AutoScroll
            // lets wide settings panels scroll instead of being clipped.
            tableLayoutPanel1.ColumnCount = numOut;
            for (int index = 0; index < tableLayoutPanel1.ColumnCount; ++index)
                tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, (float)(100 / tableLayoutPanel1.ColumnCount)));
            tableLayoutPanel1.RowCount = 1;
            tabPage1.Controls.Add(tableLayoutPanel1);
            outputTabGroup.TabPages.Add(tabPage1);
            outSetRF = new OutSetRF[numRFOut];
            outSetIP = new OutSetIP[numIpOut];
            outSetASI = new OutSetASI[numAsiOut];
            int rfOutIndex = 0;
            byte rfCount = 0;
            // Any output whose type is not 5 or 6 is treated as a slot for the next OutSetRF. The
            // scan stops once numRFOut panels are made. Besides its own channel count, each panel
            // receives the previous output's channel count, or 0 for the first output.
            while (rfCount < numRFOut)
            {
                if (outType[rfOutIndex] != 5 && outType[rfOutIndex] != 6)
                {
                    outSetRF[rfCount] = new OutSetRF();
                    if (rfOutIndex == 0)
                        outSetRF[rfCount].Initialize(rfOutIndex, chPerOut[rfOutIndex], 0, numOut, outType[rfOutIndex], SwEnableActivateFeature.EnableDvbcOut);
                    else
                        outSetRF[rfCount].Initialize(rfOutIndex, chPerOut[rfOutIndex], chPerOut[rfOutIndex - 1], numOut, outType[rfOutIndex], SwEnableActivateFeature.EnableDvbcOut);
                    outSetRF[rfCount].SetPrivilege(pwFlag);
                    outSetRF[rfCount].OutChFreqVariation += new OutSetRF.ChFreqChange(eventMgr.OutSetChangeHandler);
                    outSetRF[rfCount].OutChNumberVariation += new Common.Common.NotifyByte(eventMgr.OutChNumChangeHandler);
                    outputTabGroup.TabPages[outputTabGroup.TabCount - 1].Controls[0].Controls.Add(outSetRF[rfCount]);
                    ++rfCount;
                }
                ++rfOutIndex;
            }
            int ipOutIndex = 0;
            int ipCount = 0;
            while (ipCount < numIpOut)
            {
                if (outType[ipOutIndex] == 5)
                {
                    outSetIP[ipCount] = new OutSetIP();
                    if (ipOutIndex == 0)
                        outSetIP[ipCount].Initialize(ipOutIndex, 0, tcpConnMgr.IpAddress);
                    else
                        outSetIP[ipCount].Initialize(ipOutIndex, chPerOut[ipOutIndex - 1], tcpConnMgr.IpAddress);
                    outSetIP[ipCount].SetPrivilege(pwFlag);
                    outSetIP[ipCount].OutIpAddrVariation += new OutSetIP.IPAddressChange(eventMgr.OutSetChangeHandler);
                    outSetIP[ipCount].OutChNumberVariation += new Common.Common.NotifyByte(eventMgr.OutChNumChangeHandler);
                    outputTabGroup.TabPages[outputTabGroup.TabCount - 1].Controls[0].Controls.Add(outSetIP[ipCount]);
                    // Pads the settings grid on the right by the vertical scrollbar width whenever
                    // an IP settings panel is added.
                    outputTabGroup.TabPages[outputTabGroup.TabCount - 1].Controls[0].Padding = new Padding(0, 0, SystemInformation.VerticalScrollBarWidth, 0);
                    ++ipCount;
                }
                ++ipOutIndex;
            }
            int asiOutIndex = 0;
            int asiCount = 0;
            while (asiCount < numAsiOut)
            {
                if (outType[asiOutIndex] == 6)
                {
                    outSetASI[asiCount] = new OutSetASI();
                    outSetASI[asiCount].Initialize(asiOutIndex);
                    outSetASI[asiCount].SetPrivilege(pwFlag);
                    // The ASI mode change reuses the RF frequency-change delegate type and goes to
                    // the same EventManager handler as the RF and IP settings changes.
                    outSetASI[asiCount].InModeVariation += new OutSetRF.ChFreqChange(eventMgr.OutSetChangeHandler);
                    outputTabGroup.TabPages[outputTabGroup.TabCount - 1].Controls[0].Controls.Add(outSetASI[asiCount]);
                    ++asiCount;
                }
                ++asiOutIndex;
            }
        }

        private void inputTabGroup_SelectedIndexChanged(object sender, EventArgs e) => UpdateSelectedInputPanel();

        /// <summary>
        /// Reached both from tab changes on the UI thread and from the polling thread. Off the UI
        /// thread, while polling continues, it re-invokes itself through Invoke, which blocks the
        /// worker until the update has run; failures there are only logged. On the UI thread it
        /// calls the first control's public UpdateValues by reflection and ignores any exception
        /// from that call, including a missing method.
        /// </summary>
        private void UpdateSelectedInputPanel()
        {
            if (inputTabGroup.InvokeRequired && threadContinue)
            {
                try
                {
                    Invoke(new MainForm.myDelegate(UpdateSelectedInputPanel));
                }
                catch (Exception ex)
                {
                    Debugger.ManageEvent("Exception: " + ex.ToString(), 1, nameof(UpdateSelectedInputPanel), null);
                }
            }
            else
            {
                TabPage selectedTab = inputTabGroup.SelectedTab;
                if (selectedTab == null)
                    return;
                try
                {
                    selectedTab.Controls[0].GetType().GetMethod("UpdateValues").Invoke(selectedTab.Controls[0], null);
                }
                catch (Exception)
                {
                }
            }
        }

        private void outputTabGroup_SelectedIndexChanged(object sender, EventArgs e) => UpdateSelectedOutputPanels();

        /// <summary>
        /// Like the input version, but every control in the selected page's grid is refreshed. Each
        /// control with a public UpdateValues method receives eventMgr.refreshSerList, and controls
        /// without one are skipped. Only ArgumentOutOfRangeException is caught here.
        /// </summary>
        private void UpdateSelectedOutputPanels()
        {
            if (outputTabGroup.InvokeRequired && threadContinue)
            {
                try
                {
                    Invoke(new MainForm.myDelegate(UpdateSelectedOutputPanels));
                }
                catch (Exception ex)
                {
                    Debugger.ManageEvent("Exception: " + ex.ToString(), 1, nameof(UpdateSelectedOutputPanels), null);
                }
            }
            else
            {
                TabPage selectedTab = outputTabGroup.SelectedTab;
                if (selectedTab == null)
                    return;
                try
                {
                    for (int index = 0; index < selectedTab.Controls[0].Controls.Count; ++index)
                    {
                        System.Reflection.MethodInfo method = selectedTab.Controls[0].Controls[index].GetType().GetMethod("UpdateValues");
                        if (method != null)
                            method.Invoke(selectedTab.Controls[0].Controls[index], new object[1]
                            {
                (object) eventMgr.refreshSerList
                            });
                    }
                }
                catch (ArgumentOutOfRangeException)
                {
                }
            }
        }

        /// <summary>
        /// Cancels leaving the output tab while any OutSetIP or OutSetASI panel on the current page
        /// reports an unsaved edit, and shows a message instead. OutSetRF panels are not consulted.
        /// </summary>
        private void OutputTabGroupDeselecting(object sender, TabControlCancelEventArgs e)
        {
            bool editInProgress = false;
            TabPage selectedTab = (sender as TabControl).SelectedTab;
            if (selectedTab != null)
            {
                foreach (OutSetIP outSetIp in selectedTab.Controls[0].Controls.OfType<OutSetIP>())
                {
                    if (outSetIp.EditInProgress)
                        editInProgress = true;
                }
                foreach (OutSetASI outSetAsi in selectedTab.Controls[0].Controls.OfType<OutSetASI>())
                {
                    if (outSetAsi.EditInProgress)
                        editInProgress = true;
                }
                if (editInProgress)
                {
                    new PopupMessage(Resources.msgNotSavedChanges)
                    {
                        StartPosition = FormStartPosition.CenterScreen
                    }.ShowDialog();
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Tears down everything built by Initialize so it can be rebuilt or left empty. This
        /// includes the per-kind panel arrays that are not null, the bridge interface, and the tab
        /// pages.
        /// </summary>
        private void DisposeAllPanels()
        {
            if (inSetSat != null)
            {
                foreach (UserControl userControl in inSetSat)
                {
                    if (userControl != null)
                        userControl.Dispose();
                }
            }
            if (outSetRF != null)
            {
                foreach (UserControl userControl in outSetRF)
                {
                    if (userControl != null)
                        userControl.Dispose();
                }
            }
            if (outSetIP != null)
            {
                foreach (UserControl userControl in outSetIP)
                {
                    if (userControl != null)
                        userControl.Dispose();
                }
            }
            if (outSetASI != null)
            {
                foreach (UserControl userControl in outSetASI)
                {
                    if (userControl != null)
                        userControl.Dispose();
                }
            }
            if (outStatus != null)
            {
                foreach (UserControl userControl in outStatus)
                {
                    if (userControl != null)
                        userControl.Dispose();
                }
            }
            if (camSetStatus != null)
            {
                foreach (UserControl userControl in camSetStatus)
                {
                    if (userControl != null)
                        userControl.Dispose();
                }
            }
            if (altDeviceBridge != null)
                altDeviceBridge.DisposeInterface();
            centralAreaLayout.Controls.Container.Visible = false;
            tellTaleLayout.Visible = false;
            sumContainer.Visible = false;
            lockImg.Visible = false;
            // Detaching the handlers while the pages are cleared keeps tab removal from raising
            // SelectedIndexChanged and running the reflective update against controls being
            // removed. Reattaching them afterwards leaves the tab groups ready for the next build.
            outputTabGroup.SelectedIndexChanged -= new EventHandler(outputTabGroup_SelectedIndexChanged);
            outputTabGroup.Controls.Clear();
            outputTabGroup.SelectedIndexChanged += new EventHandler(outputTabGroup_SelectedIndexChanged);
            inputTabGroup.SelectedIndexChanged -= new EventHandler(inputTabGroup_SelectedIndexChanged);
            inputTabGroup.Controls.Clear();
            inputTabGroup.SelectedIndexChanged += new EventHandler(inputTabGroup_SelectedIndexChanged);
            tellTaleLayout.Controls.Clear();
            summaryPanel.StopTimer();
        }

        /// <summary>
        /// Pushes the current privilege flag to every panel after a password change. It reads
        /// getPw.Pw_flag, so getPw must have been executed just before, as PwSubMenuItemClick does.
        /// Alternative units hand the flag to the bridge instead.
        /// </summary>
        private void PwChangeManagement()
        {
            pwFlag = getPw.Pw_flag;
            if (!isAltDevice)
            {
                if (inSetSat != null)
                {
                    foreach (InSetSat inSetSat1 in inSetSat)
                        inSetSat1.SetPrivilege(pwFlag);
                }
                if (inSetTer != null)
                {
                    foreach (InSetTer inSetTer1 in inSetTer)
                        inSetTer1.SetPrivilege(pwFlag);
                }
                if (inSetIp != null)
                {
                    foreach (InSetIp inSetIp1 in inSetIp)
                        inSetIp1.SetPrivilege(pwFlag);
                }
                if (outSetIP != null)
                {
                    foreach (OutSetRF outSetRf in outSetRF)
                        outSetRf.SetPrivilege(pwFlag);
                }
                if (outSetIP != null)
                {
                    foreach (OutSetIP outSetIp in outSetIP)
                        outSetIp.SetPrivilege(pwFlag);
                }
                if (outSetASI != null)
                {
                    foreach (OutSetASI outSetAsi in outSetASI)
                        outSetAsi.SetPrivilege(pwFlag);
                }
                foreach (OutStatus outStatus1 in outStatus)
                    outStatus1.SetPrivilege(pwFlag);
                if (camSetStatus == null)
                    return;
                foreach (CamSetStatus camSetStatus1 in camSetStatus)
                    camSetStatus1.SetPrivilege(pwFlag);
            }
            else
                altDeviceBridge.SetPasswordStatus(pwFlag);
        }

        /// <summary>
        /// Three states: password disabled ("0") shows nolock; enabled but Pw_valid "0" shows
        /// _lock; any other combination shows unlock.
        /// </summary>
        private void DisplayLockIcon()
        {
            if (getPw.Pw_enable.Equals("0"))
                lockImg.Image = Resources.nolock;
            else if (getPw.Pw_valid.Equals("0"))
                lockImg.Image = Resources._lock;
            else
                lockImg.Image = Resources.unlock;
        }

        /// <summary>
        /// Draws four bytes from the cryptographic generator and clears the sign bit, so the result
        /// is a decimal string between 0 and 2147483647. For example, bytes FF FF FF FF read as -1,
        /// which masks to 2147483647.
        /// </summary>
        private string CreateAccessSignature()
        {
            byte[] buffer = new byte[4];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                rng.GetBytes(buffer);
            return (BitConverter.ToInt32(buffer, 0) & int.MaxValue).ToString();
        }

        /// <summary>
        /// Requests a rebuild without reconnecting. The thread stops at its next check, and
        /// EndThreadEventhandler then sees forceRefresh and only disposes and re-initializes.
        /// </summary>
        private void SoftRestartTrigger()
        {
            forceRefresh = true;
            threadContinue = false;
        }

        /// <summary>
        /// Opening the connection dialog on load is all that happens here. The panels are built
        /// later, when the manager raises newConnectionEvent and NewConnEventhandler calls
        /// Initialize.
        /// </summary>
        private void MainFormLoad(object sender, EventArgs e) => tcpConnMgr.ShowDialog();

        private void IdentifyButtonClick(object sender, EventArgs e) => Command.ExecuteCommand(new GetIdentify());

        /// <summary>
        /// A new ToolTip object is created on every hover.
        /// </summary>
        private void IdentifyButtonMouseHover(object sender, EventArgs e) => new ToolTip().SetToolTip((Control)sender, Resources.IdentifyToolTip);

        private void QuickButtonClick(object sender, EventArgs e)
        {
            // The dialog receives the decoded output types and camera count, and each action it
            // raises goes to EventManager.QuickActionHandler.
            QuickActionsPanel quickActionsPanel = new QuickActionsPanel(outType, numCam);
            quickActionsPanel.QuickActionEvent += new Common.Common.NotifyQuickAction(eventMgr.QuickActionHandler);
            quickActionsPanel.ShowDialog();
            quickActionsPanel.Dispose();
        }

        private void QuickButtonMouseHover(object sender, EventArgs e) => new ToolTip().SetToolTip((Control)sender, Resources.quickBtnTooltip);

        /// <summary>
        /// Raised by the remote device selector. The serial is stored for ThreadExitMethod, and
        /// forceRefresh makes the teardown rebuild on the same connection after that selection has
        /// been sent.
        /// </summary>
        private void RemoteDevSwitchHandler(string dev)
        {
            newRemoteDev = dev;
            forceRefresh = true;
            threadContinue = false;
        }

        /// <summary>
        /// Wired to the main menu's ItemClicked and also called directly after each Initialize, so
        /// enablement is recomputed just before any top-level drop-down opens; both arguments may
        /// be null. Items need a live connection, and several also need pwFlag. Backup, report,
        /// cloud, firmware and advanced items are hidden while version.PCode is null. For
        /// alternative units, visibility is also asked of the bridge.
        /// </summary>
        private void MainMenuItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            deviceSubMenuItem.Enabled = tcpConnMgr.IsConnected;
            switchSubMenuItem.Enabled = tcpConnMgr.IsConnected && tcpConnMgr.AllDeviceList != null;
            hourSubMenuItem.Enabled = tcpConnMgr.IsConnected;
            hourSubMenuItem.Visible = !isAltDevice || altDeviceBridge.IsClockMenuAvail(version.PCode);
            loadSubMenuItem.Enabled = tcpConnMgr.IsConnected && pwFlag;
            loadSubMenuItem.Visible = (version.PCode != null && (!isAltDevice || altDeviceBridge.IsBackupMenuAvail(version.PCode)));
            saveSubMenuItem.Enabled = tcpConnMgr.IsConnected;
            saveSubMenuItem.Visible = (version.PCode != null && (!isAltDevice || altDeviceBridge.IsBackupMenuAvail(version.PCode)));
            reportSubMenuItem.Enabled = tcpConnMgr.IsConnected;
            reportSubMenuItem.Visible = (version.PCode != null && (!isAltDevice || altDeviceBridge.IsReportMenuAvail(version.PCode)));
            netSubMenuItem.Enabled = tcpConnMgr.IsConnected && !tcpConnMgr.IsRemoteConnection && pwFlag;
            logSubMenuItem.Enabled = tcpConnMgr.IsConnected;
            logSubMenuItem.Visible = !isAltDevice || altDeviceBridge.IsLogMenuAvail(version.PCode);
            rebootSubMenuItem.Enabled = tcpConnMgr.IsConnected;
            factorySubMenuItem.Enabled = tcpConnMgr.IsConnected && pwFlag;
            // The cloud item is also enabled whenever the factory menu has been revealed,
            // regardless of connection or privilege.
            cloudSubMenuItem.Enabled = (tcpConnMgr.IsConnected && !tcpConnMgr.IsRemoteConnection && pwFlag || factoryMenuItem.Visible);
            cloudSubMenuItem.Visible = (version.PCode != null && (!isAltDevice || altDeviceBridge.IsCloudMenuAvail(version.PCode)));
            descrSubMenuItem.Enabled = pwFlag;
            descrSubMenuItem.Visible = (version.PCode != null && isAltDevice && altDeviceBridge.IsDescrMenuAvail(version.PCode));
            pwSubMenuItem.Enabled = tcpConnMgr.IsConnected;
            fwSubMenuItem.Enabled = tcpConnMgr.IsConnected && pwFlag;
            swCheckSubMenuItem.Visible = Config.VendorCode == 0;
            advSubMenuItem.Visible = (version.PCode != null && SwEnableActivateFeature.EnableAdvMenu);
            fwSubMenuItem.Visible = (version.PCode != null && (!isAltDevice || altDeviceBridge.IsUpdateMenuAvail(version.PCode)));
        }

        /// <summary>
        /// Stops the bridge interface and any running polling thread before showing the connection
        /// dialog again. TcpConnEventHandler ignores events while that dialog is visible.
        /// </summary>
        private void NewSubMenuItemClick(object sender, EventArgs e)
        {
            if (isAltDevice)
                altDeviceBridge.Closinginterface();
            if (SecondaryThread != null && SecondaryThread.IsAlive)
                threadContinue = false;
            tcpConnMgr.ShowDialog();
        }

        /// <summary>
        /// Local connections offer a device list whose choice comes back through
        /// TcpConnEventHandler as a reconnect to a new address. Remote connections pick by serial
        /// and go through RemoteDevSwitchHandler instead. Nothing happens while the device list is
        /// null, which ChangedIpHandler causes.
        /// </summary>
        private void switchSubMenuItem_Click(object sender, EventArgs e)
        {
            if (tcpConnMgr.AllDeviceList == null)
                return;
            if (!tcpConnMgr.IsRemoteConnection)
            {
                LocalDeviceSelect localDeviceSelect = new LocalDeviceSelect()
                {
                    StartPosition = FormStartPosition.CenterScreen
                };
                localDeviceSelect.Initialize(tcpConnMgr.AllDeviceList, tcpConnMgr.IpAddress);
                localDeviceSelect.LocalDeviceSwitch += new BrariLio.TcpConnect.TcpCom.TcpNotify(TcpConnEventHandler);
                localDeviceSelect.ShowDialog();
                localDeviceSelect.Dispose();
            }
            else
            {
                RemoteDeviceSelect remoteDeviceSelect = new RemoteDeviceSelect()
                {
                    StartPosition = FormStartPosition.CenterScreen
                };
                remoteDeviceSelect.Initialize(tcpConnMgr.AllDeviceList, version.Serial);
                remoteDeviceSelect.RemoteDeviceSwitch += new Common.Common.NotifyString(RemoteDevSwitchHandler);
                remoteDeviceSelect.ShowDialog();
                remoteDeviceSelect.Dispose();
            }
        }

        /// <summary>
        /// The info panel is shown non-modally. LAN port details come from the bridge only for
        /// alternative units, after asking the bridge for its description data.
        /// </summary>
        private void DeviceSubMenuItemClick(object sender, EventArgs e)
        {
            DeviceInfoPanel deviceInfoPanel = new DeviceInfoPanel();
            if (isAltDevice)
                altDeviceBridge.GetDescrInfo(version.PCode);
            deviceInfoPanel.Initialize(version, numCam, isAltDevice ? altDeviceBridge.GetLanPortInfo() : (string[])null, "");
            deviceInfoPanel.Show();
        }

        /// <summary>
        /// Hides the working area and pauses polling while the restore dialog is open. A successful
        /// restore triggers a soft restart, so the panels are rebuilt from the unit's new
        /// configuration rather than patched. A cancelled or failed restore just shows the area
        /// again.
        /// </summary>
        private void LoadSubMenuItemClick(object sender, EventArgs e)
        {
            suspendRefresh = true;
            if (!isAltDevice)
                centralAreaLayout.Controls.Container.Visible = false;
            else
                altDeviceBridge.GetCurrentInterface().Visible = false;
            tellTaleLayout.Visible = false;
            if (!isAltDevice)
            {
                ReadConfXml readConfXml = new ReadConfXml(SwEnableActivateFeature.EnableParental, SwEnableActivateFeature.EnableCustomSerId, SwEnableActivateFeature.EnableForceTableVer, SwEnableActivateFeature.EnableProviderName, SwEnableActivateFeature.EnableDcssOpt)
                {
                    StartPosition = FormStartPosition.CenterParent
                };
                readConfXml.ShowDialog();
                suspendRefresh = false;
                readConfXml.Dispose();
                if (readConfXml.OperationResult)
                {
                    SoftRestartTrigger();
                }
                else
                {
                    centralAreaLayout.Controls.Container.Visible = true;
                    tellTaleLayout.Visible = true;
                }
            }
            else
            {
                altDeviceBridge.RestoreConfig();
                suspendRefresh = false;
                altDeviceBridge.GetCurrentInterface().Visible = true;
                tellTaleLayout.Visible = true;
            }
        }

        private void SaveSubMenuItemClick(object sender, EventArgs e)
        {
            if (!isAltDevice)
            {
                WriteConfXml writeConfXml = new WriteConfXml()
                {
                    StartPosition = FormStartPosition.CenterParent
                };
                // The raw version strings are passed along with the decoded outType and chPerOut,
                // so the saved file reflects this form's decoding.
                writeConfXml.Initialize(version.Input_type, version.Output_type, outType, chPerOut, numCam, SwEnableActivateFeature.EnableParental, SwEnableActivateFeature.EnableCustomSerId, SwEnableActivateFeature.EnableForceTableVer, SwEnableActivateFeature.EnableProviderName);
                writeConfXml.ShowDialog();
                writeConfXml.Dispose();
            }
            else
                altDeviceBridge.SaveConfig();
        }

        private void NetSubMenuItemClick(object sender, EventArgs e)
        {
            IPSettingsPanel ipSettingsPanel = new IPSettingsPanel(false, null);
            ipSettingsPanel.NewIpAddrEvent += new BrariLio.TcpConnect.TcpCom.TcpNotify(ChangedIpHandler);
            ipSettingsPanel.ShowDialog();
            ipSettingsPanel.Dispose();
        }

        /// <summary>
        /// Clearing AllDeviceList disables the switch item, since the old list no longer matches
        /// the new address. The new address then goes down the normal reconnect path.
        /// </summary>
        private void ChangedIpHandler(string addr = null, string port = null)
        {
            tcpConnMgr.AllDeviceList = null;
            TcpConnEventHandler(addr, port);
        }

        private void advSubMenuItem_Click(object sender, EventArgs e)
        {
            AdvancedSettings_3x advancedSettings3x = new AdvancedSettings_3x(numIn, SwEnableActivateFeature.EnableAdvLnb, SwEnableActivateFeature.EnableAdvRtc);
            advancedSettings3x.ShowDialog();
            advancedSettings3x.Dispose();
        }

        private void CloudSubMenuItemClick(object sender, EventArgs e)
        {
            CloudSettings cloudSettings = new CloudSettings()
            {
                StartPosition = FormStartPosition.CenterParent
            };
            cloudSettings.ShowDialog();
            cloudSettings.Dispose();
        }

        private void DescrSubMenuItemClick(object sender, EventArgs e)
        {
            DeviceDescr deviceDescr = new DeviceDescr(version.PCode)
            {
                StartPosition = FormStartPosition.CenterParent
            };
            deviceDescr.ShowDialog();
            deviceDescr.Dispose();
        }

        private void HourSubMenuItemClick(object sender, EventArgs e)
        {
            ClockSync clockSync = new ClockSync(pwFlag)
            {
                StartPosition = FormStartPosition.CenterParent
            };
            clockSync.ShowDialog();
            clockSync.Dispose();
            // Refreshes the summary clock once the sync dialog has closed.
            summaryPanel.UpdateTime();
        }

        /// <summary>
        /// Also wired to the lock icon's click. The dialog is chosen from the current password
        /// state: disabled, enabled but Pw_valid "0", or otherwise. Afterwards the state is queried
        /// again, and the icon and all panel privileges follow the new result.
        /// </summary>
        private void PwSubMenuItemClick(object sender, EventArgs e)
        {
            if (getPw.Pw_enable.Equals("0"))
            {
                PwFormNoPw pwFormNoPw = new PwFormNoPw()
                {
                    StartPosition = FormStartPosition.CenterParent
                };
                pwFormNoPw.ShowDialog();
                pwFormNoPw.Dispose();
            }
            else if (getPw.Pw_enable.Equals("1") && getPw.Pw_valid.Equals("0"))
            {
                PwFormPwOff pwFormPwOff = new PwFormPwOff()
                {
                    StartPosition = FormStartPosition.CenterParent
                };
                pwFormPwOff.ShowDialog();
                pwFormPwOff.Dispose();
            }
            else
            {
                PwFormPwOn pwFormPwOn = new PwFormPwOn()
                {
                    StartPosition = FormStartPosition.CenterParent
                };
                pwFormPwOn.ShowDialog();
                pwFormPwOn.Dispose();
            }
            Command.ExecuteCommand(getPw);
            DisplayLockIcon();
            PwChangeManagement();
        }

        private void logSubMenuItem_Click(object sender, EventArgs e)
        {
            LogDisplay logDisplay = new LogDisplay()
            {
                StartPosition = FormStartPosition.CenterScreen
            };
            logDisplay.ProvideInfo(version.Serial);
            logDisplay.Show();
        }

        /// <summary>
        /// The confirmation comes after the Reboot object is created, so a refusal only discards
        /// it. For normal units whose first input slot has type 0, the UI thread then blocks for
        /// ConfigTable.ipRebootTime milliseconds behind a progress popup. Refresh forces that popup
        /// to paint because no messages are processed during the sleep.
        /// </summary>
        private void rebootSubMenuItem_Click(object sender, EventArgs e)
        {
            Reboot reboot = new Reboot();
            if (MessageBox.Show(Resources.msgConfirmOperation, Resources.captionAttention, MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            Command.ExecuteCommand(reboot);
            if (isAltDevice || !inType[0].Equals((byte)0))
                return;
            PopupMessage popupMessage = new PopupMessage(true, Resources.msgConnectInProgress)
            {
                StartPosition = FormStartPosition.CenterScreen
            };
            popupMessage.Show();
            popupMessage.Refresh();
            Thread.Sleep(ConfigTable.ipRebootTime);
            popupMessage.Close();
            popupMessage.Dispose();
        }

        private void factorySubMenuItem_Click(object sender, EventArgs e)
        {
            ResetDefault resetDefault = new ResetDefault();
            if (MessageBox.Show(Resources.msgConfirmReset, Resources.captionAttention, MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            Command.ExecuteCommand(resetDefault);
        }

        /// <summary>
        /// Constructing GenerateReport is the whole action. The instance is not kept.
        /// </summary>
        private void reportSubMenuItem_Click(object sender, EventArgs e) => new GenerateReport.GenerateReport(version.Input_type, version.Output_type, numCam, version.Serial, version.Hw_version, version.Sw_version, version.Vendor, SwEnableActivateFeature.EnableProviderName);

        /// <summary>
        /// Same pause-and-hide pattern as the restore, but the area is always shown again
        /// afterwards, whatever the update did.
        /// </summary>
        private void fwSubMenuItem_Click(object sender, EventArgs e)
        {
            suspendRefresh = true;
            if (!isAltDevice)
                centralAreaLayout.Controls.Container.Visible = false;
            else
                altDeviceBridge.GetCurrentInterface().Visible = false;
            tellTaleLayout.Visible = false;
            if (!isAltDevice)
            {
                FwMain fwMain = new FwMain();
                fwMain.ShowDialog();
                fwMain.Dispose();
            }
            else
                altDeviceBridge.UpdateDevice();
            if (!isAltDevice)
                centralAreaLayout.Controls.Container.Visible = true;
            else
                altDeviceBridge.GetCurrentInterface().Visible = true;
            suspendRefresh = false;
            tellTaleLayout.Visible = true;
        }

        private void langSubMenuItem_Click(object sender, EventArgs e)
        {
            new LangSelect()
            {
                StartPosition = FormStartPosition.CenterScreen
            }.Show();
        }

        private void swCheckSubMenuItem_Click(object sender, EventArgs e)
        {
            NewSwVerInfo newSwVerInfo = new NewSwVerInfo(UtilityMethods.CheckNewSwVer());
            newSwVerInfo.ShowDialog();
            newSwVerInfo.Dispose();
        }

        private void ExitSubMenuItemClick(object sender, EventArgs e)
        {
            if (MessageBox.Show(Resources.msgConfirmExit, Resources.captionAttention, MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            // Ends the process directly rather than closing the form through the normal close
            // path.
            Environment.Exit(0);
        }

        private void aboutSubMenuItem_Click(object sender, EventArgs e)
        {
            AboutForm aboutForm = new AboutForm()
            {
                StartPosition = FormStartPosition.CenterParent
            };
            aboutForm.ShowDialog();
            aboutForm.Dispose();
        }

        /// <summary>
        /// Entry point for lost connections, local device switches and IP changes. If polling is
        /// running, it records the address and stops the thread, which later reconnects through
        /// ThreadExitMethod and EndThreadEventhandler. Otherwise it tears down immediately, unless
        /// the connection dialog is open. In that immediate path addr is not stored, so
        /// ManageConnection receives newAddrToSet, which is normally null after its last use.
        /// </summary>
        private void TcpConnEventHandler(string addr = null, string port = null)
        {
            if (threadContinue)
            {
                newAddrToSet = addr;
                threadContinue = false;
            }
            else
            {
                if (tcpConnMgr.Visible)
                    return;
                EndThreadEventhandler();
            }
        }

        /// <summary>
        /// Runs on the UI thread after polling stops, and directly when Initialize rejects a unit.
        /// With forceRefresh it only rebuilds. Otherwise it disposes the panels and asks the
        /// manager to connect to newAddrToSet, re-initializing only for a local connection that
        /// succeeded. With forceExit it disconnects instead.
        /// </summary>
        public void EndThreadEventhandler()
        {
            if (!forceRefresh)
            {
                summaryPanel.UpdateConnTellTale(false, false);
                DisposeAllPanels();
                if (!forceExit)
                {
                    tcpConnMgr.ManageConnection(newAddrToSet);
                    newAddrToSet = null;
                    if (!tcpConnMgr.IsConnected || tcpConnMgr.IsRemoteConnection)
                        return;
                    Initialize();
                }
                else
                {
                    newAddrToSet = null;
                    tcpConnMgr.ManageConnection(newAddrToSet);
                    FormCollection openForms = Application.OpenForms;
                    // Walks OpenForms backwards because each Close removes a form from the
                    // collection, which would skip entries in a forward loop. The main window is
                    // kept by matching its Name.
                    for (int index = openForms.Count - 1; index >= 0; --index)
                    {
                        if (!openForms[index].Name.Equals("MainForm"))
                            openForms[index].Close();
                    }
                    MessageBox.Show(Resources.msgConnAbortedNewUser, Resources.captionAttention, MessageBoxButtons.OK);
                }
            }
            else
            {
                DisposeAllPanels();
                Initialize();
            }
        }

        /// <summary>
        /// Update paints the progress popup before Initialize blocks the UI thread with device
        /// queries, and the popup is closed once the build returns.
        /// </summary>
        private void NewConnEventhandler()
        {
            PopupMessage popupMessage = new PopupMessage(true, Resources.msgLoadIntProgress)
            {
                StartPosition = FormStartPosition.CenterScreen
            };
            popupMessage.Show();
            popupMessage.Update();
            popupMessage.StartPosition = FormStartPosition.CenterScreen;
            Initialize();
            popupMessage.Close();
        }

        /// <summary>
        /// isClosing is set before stopping the thread so ThreadExitMethod returns without invoking
        /// EndThreadEventhandler. Join waits at most one second for the worker.
        /// </summary>
        private void MainFormClosing(object sender, FormClosingEventArgs e)
        {
            isClosing = true;
            if (isAltDevice)
                altDeviceBridge.Closinginterface();
            threadContinue = false;
            if (SecondaryThread == null)
                return;
            SecondaryThread.Join(1000);
        }

        /// <summary>
        /// Polling body for normal units. It first loads each output-settings panel once; these
        /// arrays always exist, though possibly empty, because AddOutputPanel allocates them. It
        /// then loops every 500 ms: query global status, update the telltales and the summary,
        /// forward list changes to EventManager, refresh the visible tabs, and check the cookie.
        /// threadContinue is rechecked between steps so a stop request takes effect after the
        /// current step.
        /// </summary>
        private void ThreadMethod()
        {
            if (outSetRF.Length != 0)
            {
                for (int index = 0; index < outSetRF.Length; ++index)
                    outSetRF[index].UpdateValues(null);
            }
            if (outSetIP.Length != 0)
            {
                for (int index = 0; index < outSetIP.Length; ++index)
                    outSetIP[index].UpdateSetValues();
            }
            if (outSetASI.Length != 0)
            {
                for (int index = 0; index < outSetASI.Length; ++index)
                    outSetASI[index].UpdateSetValues();
            }
            eventMgr.InitLists();
            while (threadContinue)
            {
                if (!suspendRefresh)
                {
                    Debugger.ManageEvent("New monitor cycle", 2, nameof(ThreadMethod), null);
                    Command.ExecuteCommand(globalStat);
                    if (!threadContinue)
                        break;
                    ttPanel.UpdateValues(globalStat, chEnableStatus, eventMgr.NumOutSer, eventMgr.NumOutSerDecr);
                    if (!threadContinue)
                        break;
                    summaryPanel.UpdateCloudTempInfo(globalStat.User_conn_status, globalStat.Conn_last, globalStat.Conn_duration, globalStat.Temperature);
                    if (!threadContinue)
                        break;
                    if (globalStat.ChangeFlag)
                        eventMgr.GlobalCmdListChange(globalStat);
                    // Input-list changes are forwarded only when the unit has ASI outputs.
                    if (numAsiOut > 0)
                        eventMgr.GlobalInputListChange(globalStat);
                    if (!threadContinue)
                        break;
                    UpdateSelectedInputPanel();
                    if (!threadContinue)
                        break;
                    UpdateSelectedOutputPanels();
                    if (!threadContinue)
                        break;
                    // A reported cookie different from the one this session registered stops
                    // polling with forceExit set, which closes the other forms during teardown.
                    if (!globalStat.Cookie.Equals(myCookie))
                    {
                        threadContinue = false;
                        forceExit = true;
                    }
                }
                Thread.Sleep(500);
            }
            ThreadExitMethod();
        }

        /// <summary>
        /// Runs on the worker after its loop ends. A pending remote-device selection is sent first.
        /// If that fails with an error containing "ERROR 99", the user is told and the previous
        /// serial is selected again. Unless the form is closing, the teardown is then marshalled to
        /// the UI thread, and Invoke blocks the worker until it finishes.
        /// </summary>
        public void ThreadExitMethod()
        {
            if (!string.IsNullOrEmpty(newRemoteDev))
            {
                SelectDevice selectDevice = new SelectDevice();
                selectDevice.Device_serial = newRemoteDev;
                if (!Command.ExecuteCommand(selectDevice) && selectDevice.Generated_error.Contains("ERROR 99"))
                {
                    PopupMessage popupMessage = new PopupMessage(Resources.msgRemoteDevLost);
                    popupMessage.ShowDialog();
                    popupMessage.Dispose();
                    selectDevice.Device_serial = version.Serial;
                    Command.ExecuteCommand(selectDevice);
                }
            }
            if (isClosing)
                return;
            Invoke(new MainForm.myDelegate(EndThreadEventhandler));
        }

        /// <summary>
        /// KeyPreview routes every key here first. Each Ctrl+key appends the key's name, for
        /// example "A" for Ctrl+A, while the Ctrl key alone adds nothing. The timer starts only
        /// when idle, so the whole sequence must be typed within three seconds of its first key. A
        /// full match against the fixed string opens a password check that can reveal the factory
        /// menu.
        /// </summary>
        private void MainFormKeyDown(object sender, KeyEventArgs e)
        {
            if (keyTimer == null)
            {
                keyTimer = new System.Windows.Forms.Timer();
                keyTimer.Enabled = true;
                keyTimer.Interval = 3000;
                keyTimer.Tick += new EventHandler(keyTimerTick);
                keyTimer.Start();
            }
            else if (!keyTimer.Enabled)
                keyTimer.Start();
            if (e.Control && e.KeyCode != Keys.ControlKey)
                keysComb = keysComb + e.KeyCode;
            if (!keysComb.Equals("CALVOBEX"))
                return;
            TestPw testPw = new TestPw();
            testPw.ShowDialog();
            if (testPw.IsPwOk)
                factoryMenuItem.Visible = true;
            testPw.Dispose();
        }

        /// <summary>
        /// Ends the key window by stopping the timer and discarding what has been typed.
        /// </summary>
        private void keyTimerTick(object sender, EventArgs e)
        {
            keyTimer.Stop();
            keysComb = "";
        }

        private void loggerSubMenuItem_Click(object sender, EventArgs e) => Debugger.MonitorDisplay((object)new DebugMonitor());

        private void tunerTestSubMenuItem_Click(object sender, EventArgs e)
        {
            suspendRefresh = true;
            centralAreaLayout.Controls.Container.Visible = false;
            tellTaleLayout.Visible = false;
            new TunerTest(inType)
            {
                WindowState = FormWindowState.Maximized
            }.ShowDialog();
            suspendRefresh = false;
            centralAreaLayout.Controls.Container.Visible = true;
            tellTaleLayout.Visible = true;
        }

        /// <summary>
        /// CheckOnClick toggles Checked before Click is raised, so the flag mirrors the new check
        /// state. It takes effect at the next Initialize's vendor comparison.
        /// </summary>
        private void universalModeSubMenuItem_Click(object sender, EventArgs e) => Config.vendorCheckSkip = universalModeSubMenuItem.Checked;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout of the menus, summary strip, central tab groups and telltale area. It
        /// also wires the event handlers; notably, the lock icon reuses the password handler, and
        /// every top-level menu click re-runs MainMenuItemClicked.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MainForm));
            this.topLayout = new TableLayoutPanel();
            this.menuPanel = new Panel();
            this.mainMenu = new MenuStrip();
            this.deviceMenuItem = new ToolStripMenuItem();
            this.newSubMenuItem = new ToolStripMenuItem();
            this.switchSubMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.deviceSubMenuItem = new ToolStripMenuItem();
            this.hourSubMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.exitSubMenuItem = new ToolStripMenuItem();
            this.configMenuItem = new ToolStripMenuItem();
            this.saveSubMenuItem = new ToolStripMenuItem();
            this.loadSubMenuItem = new ToolStripMenuItem();
            this.reportSubMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.netSubMenuItem = new ToolStripMenuItem();
            this.advSubMenuItem = new ToolStripMenuItem();
            this.maintMenuItem = new ToolStripMenuItem();
            this.logSubMenuItem = new ToolStripMenuItem();
            this.rebootSubMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.fwSubMenuItem = new ToolStripMenuItem();
            this.factorySubMenuItem = new ToolStripMenuItem();
            this.accountMenuItem = new ToolStripMenuItem();
            this.pwSubMenuItem = new ToolStripMenuItem();
            this.cloudSubMenuItem = new ToolStripMenuItem();
            this.descrSubMenuItem = new ToolStripMenuItem();
            this.infoMenuItem = new ToolStripMenuItem();
            this.langSubMenuItem = new ToolStripMenuItem();
            this.aboutSubMenuItem = new ToolStripMenuItem();
            this.swCheckSubMenuItem = new ToolStripMenuItem();
            this.factoryMenuItem = new ToolStripMenuItem();
            this.loggerSubMenuItem = new ToolStripMenuItem();
            this.tunerTestSubMenuItem = new ToolStripMenuItem();
            this.universalModeSubMenuItem = new ToolStripMenuItem();
            this.sumContainer = new Panel();
            this.lockImg = new Button();
            this.quickBtn = new Button();
            this.identifyButton = new Button();
            this.summaryPanel = new SummaryPanel();
            this.centralAreaLayout = new TableLayoutPanel();
            this.outputTabGroup = new TabControl();
            this.inputTabGroup = new TabControl();
            this.mainLayout = new TableLayoutPanel();
            this.tellTaleLayout = new Panel();
            this.topLayout.SuspendLayout();
            this.menuPanel.SuspendLayout();
            this.mainMenu.SuspendLayout();
            this.sumContainer.SuspendLayout();
            this.centralAreaLayout.SuspendLayout();
            this.mainLayout.SuspendLayout();
            this.SuspendLayout();
            resources.ApplyResources((object)this.topLayout, "topLayout");
            this.topLayout.Controls.Add(this.menuPanel, 0, 0);
            this.topLayout.Controls.Add(this.sumContainer, 1, 0);
            this.topLayout.Name = "topLayout";
            resources.ApplyResources((object)this.menuPanel, "menuPanel");
            this.menuPanel.Controls.Add(this.mainMenu);
            this.menuPanel.Name = "menuPanel";
            resources.ApplyResources((object)this.mainMenu, "mainMenu");
            this.mainMenu.Items.AddRange(new ToolStripItem[6]
            {
        (ToolStripItem) this.deviceMenuItem,
        (ToolStripItem) this.configMenuItem,
        (ToolStripItem) this.maintMenuItem,
        (ToolStripItem) this.accountMenuItem,
        (ToolStripItem) this.infoMenuItem,
        (ToolStripItem) this.factoryMenuItem
            });
            this.mainMenu.Name = "mainMenu";
            this.mainMenu.TabStop = true;
            this.mainMenu.ItemClicked += new ToolStripItemClickedEventHandler(this.MainMenuItemClicked);
            resources.ApplyResources((object)this.deviceMenuItem, "deviceMenuItem");
            this.deviceMenuItem.DropDownItems.AddRange(new ToolStripItem[7]
            {
        (ToolStripItem) this.newSubMenuItem,
        (ToolStripItem) this.switchSubMenuItem,
        (ToolStripItem) this.toolStripSeparator1,
        (ToolStripItem) this.deviceSubMenuItem,
        (ToolStripItem) this.hourSubMenuItem,
        (ToolStripItem) this.toolStripSeparator2,
        (ToolStripItem) this.exitSubMenuItem
            });
            this.deviceMenuItem.Name = "deviceMenuItem";
            this.deviceMenuItem.Padding = new Padding(2, 0, 2, 0);
            resources.ApplyResources((object)this.newSubMenuItem, "newSubMenuItem");
            this.newSubMenuItem.Name = "newSubMenuItem";
            this.newSubMenuItem.Click += new EventHandler(this.NewSubMenuItemClick);
            resources.ApplyResources((object)this.switchSubMenuItem, "switchSubMenuItem");
            this.switchSubMenuItem.Name = "switchSubMenuItem";
            this.switchSubMenuItem.Click += new EventHandler(this.switchSubMenuItem_Click);
            resources.ApplyResources((object)this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources((object)this.deviceSubMenuItem, "deviceSubMenuItem");
            this.deviceSubMenuItem.Name = "deviceSubMenuItem";
            this.deviceSubMenuItem.Click += new EventHandler(this.DeviceSubMenuItemClick);
            resources.ApplyResources((object)this.hourSubMenuItem, "hourSubMenuItem");
            this.hourSubMenuItem.Name = "hourSubMenuItem";
            this.hourSubMenuItem.Click += new EventHandler(this.HourSubMenuItemClick);
            resources.ApplyResources((object)this.toolStripSeparator2, "toolStripSeparator2");
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources((object)this.exitSubMenuItem, "exitSubMenuItem");
            this.exitSubMenuItem.Name = "exitSubMenuItem";
            this.exitSubMenuItem.Click += new EventHandler(this.ExitSubMenuItemClick);
            resources.ApplyResources((object)this.configMenuItem, "configMenuItem");
            this.configMenuItem.DropDownItems.AddRange(new ToolStripItem[6]
            {
        (ToolStripItem) this.saveSubMenuItem,
        (ToolStripItem) this.loadSubMenuItem,
        (ToolStripItem) this.reportSubMenuItem,
        (ToolStripItem) this.toolStripSeparator3,
        (ToolStripItem) this.netSubMenuItem,
        (ToolStripItem) this.advSubMenuItem
            });
            this.configMenuItem.Name = "configMenuItem";
            this.configMenuItem.Padding = new Padding(2, 0, 2, 0);
            resources.ApplyResources((object)this.saveSubMenuItem, "saveSubMenuItem");
            this.saveSubMenuItem.Name = "saveSubMenuItem";
            this.saveSubMenuItem.Click += new EventHandler(this.SaveSubMenuItemClick);
            resources.ApplyResources((object)this.loadSubMenuItem, "loadSubMenuItem");
            this.loadSubMenuItem.Name = "loadSubMenuItem";
            this.loadSubMenuItem.Click += new EventHandler(this.LoadSubMenuItemClick);
            resources.ApplyResources((object)this.reportSubMenuItem, "reportSubMenuItem");
            this.reportSubMenuItem.Name = "reportSubMenuItem";
            this.reportSubMenuItem.Click += new EventHandler(this.reportSubMenuItem_Click);
            resources.ApplyResources((object)this.toolStripSeparator3, "toolStripSeparator3");
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources((object)this.netSubMenuItem, "netSubMenuItem");
            this.netSubMenuItem.Name = "netSubMenuItem";
            this.netSubMenuItem.Click += new EventHandler(this.NetSubMenuItemClick);
            resources.ApplyResources((object)this.advSubMenuItem, "advSubMenuItem");
            this.advSubMenuItem.Name = "advSubMenuItem";
            this.advSubMenuItem.Click += new EventHandler(this.advSubMenuItem_Click);
            resources.ApplyResources((object)this.maintMenuItem, "maintMenuItem");
            this.maintMenuItem.DropDownItems.AddRange(new ToolStripItem[5]
            {
        (ToolStripItem) this.logSubMenuItem,
        (ToolStripItem) this.rebootSubMenuItem,
        (ToolStripItem) this.toolStripSeparator4,
        (ToolStripItem) this.fwSubMenuItem,
        (ToolStripItem) this.factorySubMenuItem
            });
            this.maintMenuItem.Name = "maintMenuItem";
            this.maintMenuItem.Padding = new Padding(2, 0, 2, 0);
            resources.ApplyResources((object)this.logSubMenuItem, "logSubMenuItem");
            this.logSubMenuItem.Name = "logSubMenuItem";
            this.logSubMenuItem.Click += new EventHandler(this.logSubMenuItem_Click);
            resources.ApplyResources((object)this.rebootSubMenuItem, "rebootSubMenuItem");
            this.rebootSubMenuItem.Name = "rebootSubMenuItem";
            this.rebootSubMenuItem.Click += new EventHandler(this.rebootSubMenuItem_Click);
            resources.ApplyResources((object)this.toolStripSeparator4, "toolStripSeparator4");
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources((object)this.fwSubMenuItem, "fwSubMenuItem");
            this.fwSubMenuItem.Name = "fwSubMenuItem";
            this.fwSubMenuItem.Click += new EventHandler(this.fwSubMenuItem_Click);
            resources.ApplyResources((object)this.factorySubMenuItem, "factorySubMenuItem");
            this.factorySubMenuItem.Name = "factorySubMenuItem";
            this.factorySubMenuItem.Click += new EventHandler(this.factorySubMenuItem_Click);
            resources.ApplyResources((object)this.accountMenuItem, "accountMenuItem");
            this.accountMenuItem.DropDownItems.AddRange(new ToolStripItem[3]
            {
        (ToolStripItem) this.pwSubMenuItem,
        (ToolStripItem) this.cloudSubMenuItem,
        (ToolStripItem) this.descrSubMenuItem
            });
            this.accountMenuItem.Name = "accountMenuItem";
            this.accountMenuItem.Padding = new Padding(2, 0, 2, 0);
            resources.ApplyResources((object)this.pwSubMenuItem, "pwSubMenuItem");
            this.pwSubMenuItem.Name = "pwSubMenuItem";
            this.pwSubMenuItem.Click += new EventHandler(this.PwSubMenuItemClick);
            resources.ApplyResources((object)this.cloudSubMenuItem, "cloudSubMenuItem");
            this.cloudSubMenuItem.Name = "cloudSubMenuItem";
            this.cloudSubMenuItem.Click += new EventHandler(this.CloudSubMenuItemClick);
            resources.ApplyResources((object)this.descrSubMenuItem, "descrSubMenuItem");
            this.descrSubMenuItem.Name = "descrSubMenuItem";
            this.descrSubMenuItem.Click += new EventHandler(this.DescrSubMenuItemClick);
            resources.ApplyResources((object)this.infoMenuItem, "infoMenuItem");
            this.infoMenuItem.DropDownItems.AddRange(new ToolStripItem[3]
            {
        (ToolStripItem) this.langSubMenuItem,
        (ToolStripItem) this.aboutSubMenuItem,
        (ToolStripItem) this.swCheckSubMenuItem
            });
            this.infoMenuItem.Name = "infoMenuItem";
            this.infoMenuItem.Padding = new Padding(2, 0, 2, 0);
            resources.ApplyResources((object)this.langSubMenuItem, "langSubMenuItem");
            this.langSubMenuItem.Name = "langSubMenuItem";
            this.langSubMenuItem.Click += new EventHandler(this.langSubMenuItem_Click);
            resources.ApplyResources((object)this.aboutSubMenuItem, "aboutSubMenuItem");
            this.aboutSubMenuItem.Name = "aboutSubMenuItem";
            this.aboutSubMenuItem.Click += new EventHandler(this.aboutSubMenuItem_Click);
            resources.ApplyResources((object)this.swCheckSubMenuItem, "swCheckSubMenuItem");
            this.swCheckSubMenuItem.Name = "swCheckSubMenuItem";
            this.swCheckSubMenuItem.Click += new EventHandler(this.swCheckSubMenuItem_Click);
            resources.ApplyResources((object)this.factoryMenuItem, "factoryMenuItem");
            this.factoryMenuItem.DropDownItems.AddRange(new ToolStripItem[3]
            {
        (ToolStripItem) this.loggerSubMenuItem,
        (ToolStripItem) this.tunerTestSubMenuItem,
        (ToolStripItem) this.universalModeSubMenuItem
            });
            this.factoryMenuItem.Name = "factoryMenuItem";
            this.factoryMenuItem.Padding = new Padding(2, 0, 2, 0);
            resources.ApplyResources((object)this.loggerSubMenuItem, "loggerSubMenuItem");
            this.loggerSubMenuItem.Name = "loggerSubMenuItem";
            this.loggerSubMenuItem.Click += new EventHandler(this.loggerSubMenuItem_Click);
            resources.ApplyResources((object)this.tunerTestSubMenuItem, "tunerTestSubMenuItem");
            this.tunerTestSubMenuItem.Name = "tunerTestSubMenuItem";
            this.tunerTestSubMenuItem.Click += new EventHandler(this.tunerTestSubMenuItem_Click);
            resources.ApplyResources((object)this.universalModeSubMenuItem, "universalModeSubMenuItem");
            this.universalModeSubMenuItem.CheckOnClick = true;
            this.universalModeSubMenuItem.Name = "universalModeSubMenuItem";
            this.universalModeSubMenuItem.Click += new EventHandler(this.universalModeSubMenuItem_Click);
            resources.ApplyResources((object)this.sumContainer, "sumContainer");
            this.sumContainer.Controls.Add(this.lockImg);
            this.sumContainer.Controls.Add(this.quickBtn);
            this.sumContainer.Controls.Add(this.identifyButton);
            this.sumContainer.Controls.Add(this.summaryPanel);
            this.sumContainer.Name = "sumContainer";
            this.sumContainer.TabStop = true;
            resources.ApplyResources((object)this.lockImg, "lockImg");
            this.lockImg.BackColor = SystemColors.ControlLightLight;
            this.lockImg.FlatAppearance.BorderColor = SystemColors.ControlDarkDark;
            this.lockImg.FlatAppearance.MouseDownBackColor = SystemColors.ControlDarkDark;
            this.lockImg.FlatAppearance.MouseOverBackColor = SystemColors.ControlDarkDark;
            this.lockImg.Name = "lockImg";
            this.lockImg.UseVisualStyleBackColor = false;
            this.lockImg.Click += new EventHandler(this.PwSubMenuItemClick);
            resources.ApplyResources((object)this.quickBtn, "quickBtn");
            this.quickBtn.BackColor = SystemColors.ControlLightLight;
            this.quickBtn.FlatAppearance.BorderColor = Color.FromArgb(0, 0, 64);
            this.quickBtn.Image = Resources.fast_settings;
            this.quickBtn.Name = "quickBtn";
            this.quickBtn.UseVisualStyleBackColor = false;
            this.quickBtn.Click += new EventHandler(this.QuickButtonClick);
            this.quickBtn.MouseHover += new EventHandler(this.QuickButtonMouseHover);
            resources.ApplyResources((object)this.identifyButton, "identifyButton");
            this.identifyButton.BackColor = SystemColors.ControlLightLight;
            this.identifyButton.FlatAppearance.BorderColor = SystemColors.ControlDarkDark;
            this.identifyButton.FlatAppearance.MouseDownBackColor = SystemColors.ControlDarkDark;
            this.identifyButton.FlatAppearance.MouseOverBackColor = SystemColors.ControlDarkDark;
            this.identifyButton.Image = Resources.find;
            this.identifyButton.Name = "identifyButton";
            this.identifyButton.UseVisualStyleBackColor = false;
            this.identifyButton.Click += new EventHandler(this.IdentifyButtonClick);
            this.identifyButton.MouseHover += new EventHandler(this.IdentifyButtonMouseHover);
            resources.ApplyResources((object)this.summaryPanel, "summaryPanel");
            this.summaryPanel.Name = "summaryPanel";
            this.summaryPanel.TabStop = false;
            resources.ApplyResources((object)this.centralAreaLayout, "centralAreaLayout");
            this.centralAreaLayout.Controls.Add(this.outputTabGroup, 1, 0);
            this.centralAreaLayout.Controls.Add(this.inputTabGroup, 0, 0);
            this.centralAreaLayout.Name = "centralAreaLayout";
            resources.ApplyResources((object)this.outputTabGroup, "outputTabGroup");
            this.outputTabGroup.Name = "outputTabGroup";
            this.outputTabGroup.SelectedIndex = 0;
            this.outputTabGroup.SelectedIndexChanged += new EventHandler(this.outputTabGroup_SelectedIndexChanged);
            this.outputTabGroup.Deselecting += new TabControlCancelEventHandler(this.OutputTabGroupDeselecting);
            resources.ApplyResources((object)this.inputTabGroup, "inputTabGroup");
            this.inputTabGroup.Multiline = true;
            this.inputTabGroup.Name = "inputTabGroup";
            this.inputTabGroup.SelectedIndex = 0;
            this.inputTabGroup.SizeMode = TabSizeMode.FillToRight;
            this.inputTabGroup.SelectedIndexChanged += new EventHandler(this.inputTabGroup_SelectedIndexChanged);
            resources.ApplyResources((object)this.mainLayout, "mainLayout");
            this.mainLayout.Controls.Add(this.centralAreaLayout, 0, 1);
            this.mainLayout.Controls.Add(this.topLayout, 0, 0);
            this.mainLayout.Controls.Add(this.tellTaleLayout, 0, 2);
            this.mainLayout.Name = "mainLayout";
            resources.ApplyResources((object)this.tellTaleLayout, "tellTaleLayout");
            this.tellTaleLayout.Name = "tellTaleLayout";
            resources.ApplyResources((object)this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            this.Controls.Add(this.mainLayout);
            this.KeyPreview = true;
            this.Name = "MainForm";
            this.FormClosing += new FormClosingEventHandler(this.MainFormClosing);
            this.Load += new EventHandler(this.MainFormLoad);
            this.KeyDown += new KeyEventHandler(this.MainFormKeyDown);
            this.topLayout.ResumeLayout(false);
            this.menuPanel.ResumeLayout(false);
            this.menuPanel.PerformLayout();
            this.mainMenu.ResumeLayout(false);
            this.mainMenu.PerformLayout();
            this.sumContainer.ResumeLayout(false);
            this.centralAreaLayout.ResumeLayout(false);
            this.mainLayout.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Parameterless delegate used with Invoke to run the panel refreshes and the teardown on
        /// the UI thread.
        /// </summary>
        private delegate void myDelegate();
    }
}
