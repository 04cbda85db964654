using BrariLio.Command;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using BrariLio.Debugging;
using BrariLio.TcpConnect;
using BeltaDex.Common;
using BeltaDex.Configuration;
using BeltaDex.Properties;
using BeltaDex.Utilities;
using MPPAdmin.Components;

namespace BeltaDex.TcpConnect
{
    /// <summary>
    /// This form is loaded at beginning of session, after server
    /// connection has been opened.
    /// The form provides a login window, to log in a remote server,
    /// and a device list to select the wanted one.
    /// The communication with the remote server is kept alive.
    /// </summary>
    public class RemoteConnect : Form
    {
        private ServerLogin login;
        private ListViewColumnSorter lvwColumnSorter;
        private ServerGetVersion serverGetCom;
        private ListDevice listCom;
        private SelectDevice selCom;
        private DeviceGetVersion getCom;
        private LoginManager loginCom;
        private bool isServerConn;
        private BackgroundWorker pollThread;
        private bool continuePolling;
        private bool lostConnMask;
        private string[] devList;

        private IContainer components;
        private Button selectButton;
        private Button exitButton;
        private Panel panel1;
        private GroupBox groupBox2;
        private ListView deviceList;
        private ColumnHeader idCol;
        private ColumnHeader serCol;
        private ColumnHeader verCol;
        private ImageList imageList1;
        private PictureBox logoBox;
        private ColumnHeader fakeCol;
        private Label label1;
        private Button refreshButton;
        private Label label2;
        private PictureBox connTelltale;

        #region PUBLIC METHODS
        /// <summary>
        /// Set true when request is from Server Manager - Server Connect option:
        /// Manager will disconnect and stay open.
        /// Set false when request is from device connection:
        /// after device selection, Manager will stay open and work.
        /// </summary>
        public bool IsServerConn { set => isServerConn = value; }
        /// <summary>
        /// Vector with device list of selected server.
        /// </summary>
        public string[] DevList => devList;
        #endregion

        /// <summary>
        /// Event to notify the caller the remote server
        /// is connected, or connection has been aborted or lost.
        /// </summary>
        public event Common.Common.NotifyBool ServerConnectEvent;

        /// <summary>
        /// Event to notify the caller a
        /// connection abort request has been accepted.
        /// </summary>
        public event Common.Common.NotifyEmpty ServerAbortEvent;

        /// <summary>
        /// Class constructor.
        /// Initializes all device commands, loads icon and others.
        /// </summary>
        public RemoteConnect()
        {
            InitializeComponent();
            Icon = ConfigTable.vendorList[Config.VendorCode].IcoName;

            lvwColumnSorter = new ListViewColumnSorter();
            deviceList.ListViewItemSorter = lvwColumnSorter;

            serverGetCom = new ServerGetVersion();
            listCom = new ListDevice();
            selCom = new SelectDevice();
            getCom = new DeviceGetVersion();
            login = new ServerLogin {StartPosition = FormStartPosition.CenterParent};
            login.LoginOkEvent += ActionAfterLogin;
            login.AbortLoginEvent += LoginInterrupted;
            // The TCP layer event is static: the handler is removed when the form closes, whichever
            // way it closes.
            TcpCom.LostConnectionEvent += LostConnHandler;
            FormClosed += (s, e) => TcpCom.LostConnectionEvent -= LostConnHandler;
        }

        #region THREAD
        //*****************************************************************
        // THREAD
        //*****************************************************************
        //
        /// <summary>
        /// Background thread periodically checks server connection.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PollingThreadMethod(object sender, DoWorkEventArgs e)
        {
            // One cycle sends a single version request, then sleeps 30000 ms, so the server is
            // queried about every 30 s plus the request time. When continuePolling is false,
            // e.Result stays null.
            if (continuePolling)
            {
                e.Result = Command.ExecuteCommand(serverGetCom);
                if (!(bool)e.Result)
                {
                    ErrorManager.ErrorMgt("SERVER DISCONNECTED", "PollingThreadMethod");
                    return;
                }
                else System.Threading.Thread.Sleep(30000);
            }
        }

        /// <summary>
        /// Action after polling thread cycle.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ActionAfterThread(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs after each cycle. continuePolling is tested before e.Result is cast, because
            // e.Result is null when the cycle skipped the request. A successful check starts the
            // next cycle and a failed one closes the form.
            if (continuePolling)
            {
                if ((bool)e.Result)
                {
                    try
                    {
                        // An ObjectDisposedException from the restart is ignored and polling ends.
                        pollThread.RunWorkerAsync();
                    }
                    catch (ObjectDisposedException)
                    {
                    }
                }
                else Close();
            }
        }
        #endregion

        #region UI
        //***************************************************************************
        // UI for declared events
        //***************************************************************************
        //
        /// <summary>
        /// Set graphic objects before form loading.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RemoteConnect_Load(object sender, EventArgs e)
        {
            // Shows the error state until a server login succeeds in ActionAfterLogin.
            connTelltale.Image = Resources.icon_err;
            lostConnMask = false;

            //deviceList columns dimensions
            deviceList.Columns[0].Width = 0;
            // Column 0 has width 0, so the leading "-1" field of each devList entry stays hidden.
            // The other widths fit ID, serial and version.
            deviceList.Columns[1].Width = 405;
            deviceList.Columns[2].Width = 100;
            deviceList.Columns[3].Width = 100;

            ShowLogin();
        }

        /// <summary>
        /// Show server connection form to manage connection.
        /// </summary>
        private void ShowLogin()
        {
            ServerLogin form = login = new ServerLogin {StartPosition = FormStartPosition.CenterParent};
            login.LoginOkEvent += ActionAfterLogin;
            login.AbortLoginEvent += LoginInterrupted;
            // Modal: blocks until the login form closes, which ActionAfterLogin or the cancel
            // button does.
            form.ShowDialog(this);
            form.Dispose();
        }

        /// <summary>
        /// Action after login window.
        /// Loads remote device list.
        /// </summary>
        /// <param name="data">Username and password.</param>
        private void ActionAfterLogin(string[] data)
        {
            // Called from the login form's connect handler, so that form is closed here, inside its
            // own click event, and disposed by ShowLogin once its modal loop has ended: under Mono a
            // form disposed inside its own modal loop ends the next one (the message box below)
            // before it shows, and leaves this form disabled.
            login.Close();
            // Raised with false before the login command runs. LostConnHandler raises it with
            // true.
            ServerConnectEvent?.Invoke(false);

            // Outside server connection mode no login command is sent, no polling starts and the
            // form closes.
            if (isServerConn)
            {
                connTelltale.Image = Resources.icon_ok;

                loginCom = new LoginManager
                               {
                                   User = data[0], Password = data[1]
                               };

                //Set as SERVER connection, stay active after device select
                if (!Command.ExecuteCommand(loginCom))
                {
                    // Only errors whose text contains "ERROR" show the account warning and reopen
                    // the login dialog from inside this handler. Any other failure closes the
                    // form.
                    if (loginCom.Generated_error.Contains("ERROR"))
                    {
                        ErrorManager.ErrorMgt(loginCom.Generated_error, "ActionAfterLogin");
                        MessageBox.Show(Resources.CloudAccountError, Resources.captionAttention,
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        ServerAbortEvent?.Invoke();
                        ShowLogin();
                    }
                    else Close();
                    return;
                }

                Debugger.ManageEvent(DateTime.Now + " - SERVER: CONNECTED", 1, "ActionAfterLogin", null);

                PopulateInterface();
                //Create polling thread and keeps server connection alive
                pollThread = new BackgroundWorker();
                pollThread.WorkerSupportsCancellation = true;
                pollThread.DoWork += PollingThreadMethod;
                pollThread.RunWorkerCompleted += ActionAfterThread;

                // Must be set before RunWorkerAsync, because PollingThreadMethod skips the request
                // while it is false.
                continuePolling = true;
                pollThread.RunWorkerAsync();
            }
            else Close();
        }

        /// <summary>
        /// Request for remote device list and fills UI refresh button.
        /// </summary>
        private void PopulateInterface()
        {
            // Stays disabled until a row is selected again (NewDeviceSelected).
            selectButton.Enabled = false;

            //Ask server the device list
            if (!Command.ExecuteCommand(listCom))
            {
                ErrorManager.ErrorMgt("SERVER DISCONNECTED", "PopulateInterface");
                Close();
                return;
            }

            // Sized to the reported count. Only matching devices fill slots, from index 0 upward,
            // and trailing null slots are skipped below. Example: 3 reported and 2 matching gives
            // slots 0 and 1 filled and slot 2 null.
            devList = new string[Convert.ToInt16(listCom.Dev_number)];

            var i = 0;
            // A Dev_number above 255 makes Convert.ToByte throw OverflowException. With zero
            // devices the existing list rows are left as they were.
            if (Convert.ToByte(listCom.Dev_number) > 0)
            {
                foreach (var serialNumber in listCom.Device_serial)
                {
                    //Select a device
                    selCom.Device_serial = serialNumber;
                    // Each serial is selected before DeviceGetVersion runs, so the version request
                    // goes to that device.
                    if (!Command.ExecuteCommand(selCom))
                    {
                        ErrorManager.ErrorMgt("SERVER DISCONNECTED", "PopulateInterface");
                        Close();
                        return;
                    }

                    //Get version of selected device
                    //It necessary to grant a valid communication queue.
                    lostConnMask = true;
                    // lostConnMask is true during this request, so a lost-connection event raised
                    // now goes to the re-login branch of LostConnHandler instead of the popup. It
                    // is cleared after each device.
                    if (!Command.ExecuteCommand(getCom))
                    {
                        // A device that does not answer is logged and left out, and the loop goes
                        // on with the next serial.
                        ErrorManager.ErrorMgt("DEVICE" + serialNumber + "DISCONNECTED", "PopulateInterface");
                    }
                    else if (getCom.Company_name.Equals("GD Service"))
                    {
                        //Adds line to device list vector
                        devList[i] = "-1," + getCom.Device_id + "," + getCom.Device_serial + "," +
                                     getCom.Device_version;
                        // i counts only added entries, so filled slots stay contiguous from index
                        // 0.
                        i++;
                    }

                    lostConnMask = false;
                }

                //Device list update
                deviceList.Items.Clear();
                // Each entry splits into four fields for the four columns. A comma inside a field
                // would shift the later fields.
                foreach (var device in devList)
                    if (device != null)
                        deviceList.Items.Add(new ListViewItem(device.Split(',')));
            }
        }

        /// <summary>
        /// Handles the lost connection notification: while not masked, closes the
        /// connection and informs the user; otherwise notifies the caller and
        /// logs in again, or closes when not in server connection mode.
        /// </summary>
        /// <param name="addr"></param>
        /// <param name="port"></param>
        private void LostConnHandler(string addr, string port)
        {
            // Unmasked: the link is closed, the user is warned and the caller gets
            // ServerAbortEvent. This form stays open.
            if (!lostConnMask)
            {
                //Grant connection is lost
                TcpCom.CloseConnection();
                var popup = new PopupMessage(Resources.msgRemoteServerLost);
                System.Media.SystemSounds.Beep.Play();
                popup.ShowDialog();
                popup.Dispose();
                ServerAbortEvent?.Invoke();
            }
            else
            {
                // Masked, during device list loading: the caller is told with true and, in server
                // connection mode, the stored login is sent again. loginCom is set only in server
                // mode, and the other mode returns before using it.
                ServerConnectEvent?.Invoke(true);
                if (!isServerConn)
                {
                    Close();
                    return;
                }
                Command.ExecuteCommand(loginCom);
            }
        }

        /// <summary>
        /// Select the desired device.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectButtonClicked(object sender, EventArgs e)
        {
            var tsk = new SelectDevice();
            // SelectedItems[0] needs a selected row. The button is enabled only while one is
            // selected (NewDeviceSelected).
            if (deviceList.Items.Count > 0)
            {
                // SubItems[2] is the serial column of the entry built in PopulateInterface.
                tsk.Device_serial = deviceList.SelectedItems[0].SubItems[2].Text;
                if (!Command.ExecuteCommand(tsk))
                {
                    // ERROR 99 keeps the form open and polling running, so another device can be
                    // picked. Other errors stop polling and close the form.
                    if (tsk.Generated_error.Contains("ERROR 99"))
                    {
                        var popup = new PopupMessage(Resources.msgRemoteDevLost);
                        System.Media.SystemSounds.Beep.Play();
                        popup.ShowDialog();
                        popup.Dispose();
                    }
                    else
                    {
                        continuePolling = false;
                        Close();
                    }
                }
                else
                {
                    continuePolling = false;
                    // CancelAsync only flags the worker, so the current cycle finishes its sleep.
                    // continuePolling being false keeps ActionAfterThread from starting another.
                    pollThread.CancelAsync();
                    ServerConnectEvent?.Invoke(false);

                    // Detached before closing so the static event no longer reaches this form.
                    TcpCom.LostConnectionEvent -= LostConnHandler;
                    Close();
                }
            }
        }

        /// <summary>
        /// Selection cancelled, abort whole connection.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExitButtonClicked(object sender, EventArgs e)
        {
            // Same abort path as cancel in the login dialog.
            LoginInterrupted();
        }

        /// <summary>
        /// A different host has been selected.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NewDeviceSelected(object sender, EventArgs e)
        {
            if (deviceList.SelectedItems.Count > 0)
            {
                selectButton.Enabled = true;
            }
            else selectButton.Enabled = false;
        }

        /// <summary>
        /// Refreshes device list.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void refreshButton_Click(object sender, EventArgs e)
        {
            PopulateInterface();
        }
        #endregion

        #region OTHER METHODS
        /// <summary>
        /// Signal interruption from login window to Manager.
        /// </summary>
        private void LoginInterrupted()
        {
            ServerAbortEvent?.Invoke();

            TcpCom.LostConnectionEvent -= LostConnHandler;
            // Ends this modal form also from the login's cancel, while the login is still the active
            // form: Mono drops a Close() then.
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Sorts each column on click basis.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void deviceList_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Clicking the sorted column flips its order. Another column starts ascending.
            if (e.Column == lvwColumnSorter.SortColumn)
            {
                if (lvwColumnSorter.Order == SortOrder.Ascending) lvwColumnSorter.Order = SortOrder.Descending;
                else lvwColumnSorter.Order = SortOrder.Ascending;
            }
            else
            {
                lvwColumnSorter.SortColumn = e.Column;
                lvwColumnSorter.Order = SortOrder.Ascending;
            }

            deviceList.Sort();
        }

        /// <summary>
        /// Application entry point.
        /// </summary>
        /// <param name="args"></param>
        private static void Main(string[] args)
        {
            var rc = new RemoteConnect();
            Application.EnableVisualStyles();
            rc.ShowDialog();
        }
        #endregion

        #region DESIGNER
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(RemoteConnect));
            selectButton = new Button();
            exitButton = new Button();
            panel1 = new Panel();
            label2 = new Label();
            label1 = new Label();
            logoBox = new PictureBox();
            groupBox2 = new GroupBox();
            refreshButton = new Button();
            deviceList = new ListView();
            fakeCol = new ColumnHeader();
            idCol = new ColumnHeader();
            serCol = new ColumnHeader();
            verCol = new ColumnHeader();
            imageList1 = new ImageList(components);
            connTelltale = new PictureBox();
            panel1.SuspendLayout();
            ((ISupportInitialize)logoBox).BeginInit();
            groupBox2.SuspendLayout();
            ((ISupportInitialize)connTelltale).BeginInit();
            SuspendLayout();
            // 
            // selectButton
            // 
            resources.ApplyResources(selectButton, "selectButton");
            selectButton.Name = "selectButton";
            selectButton.UseVisualStyleBackColor = true;
            selectButton.Click += SelectButtonClicked;
            // 
            // exitButton
            // 
            resources.ApplyResources(exitButton, "exitButton");
            exitButton.Name = "exitButton";
            exitButton.UseVisualStyleBackColor = true;
            exitButton.Click += ExitButtonClicked;
            // 
            // panel1
            // 
            panel1.Controls.Add(connTelltale);
            panel1.Controls.Add(label2);
            panel1.Controls.Add(label1);
            panel1.Controls.Add(logoBox);
            panel1.Controls.Add(groupBox2);
            panel1.Controls.Add(exitButton);
            resources.ApplyResources(panel1, "panel1");
            panel1.Name = "panel1";
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // logoBox
            // 
            logoBox.Image = Resources.remoteL;
            resources.ApplyResources(logoBox, "logoBox");
            logoBox.Name = "logoBox";
            logoBox.TabStop = false;
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(refreshButton);
            groupBox2.Controls.Add(deviceList);
            groupBox2.Controls.Add(selectButton);
            resources.ApplyResources(groupBox2, "groupBox2");
            groupBox2.Name = "groupBox2";
            groupBox2.TabStop = false;
            // 
            // refreshButton
            // 
            resources.ApplyResources(refreshButton, "refreshButton");
            refreshButton.Name = "refreshButton";
            refreshButton.UseVisualStyleBackColor = true;
            refreshButton.Click += refreshButton_Click;
            // 
            // deviceList
            // 
            deviceList.Columns.AddRange(new[] { fakeCol, idCol, serCol, verCol });
            deviceList.FullRowSelect = true;
            deviceList.GridLines = true;
            deviceList.HideSelection = false;
            resources.ApplyResources(deviceList, "deviceList");
            deviceList.MultiSelect = false;
            deviceList.Name = "deviceList";
            deviceList.SmallImageList = imageList1;
            deviceList.UseCompatibleStateImageBehavior = false;
            deviceList.View = View.Details;
            deviceList.ColumnClick += deviceList_ColumnClick;
            deviceList.SelectedIndexChanged += NewDeviceSelected;
            // 
            // columns
            // 
            resources.ApplyResources(fakeCol, "fakeCol");
            resources.ApplyResources(idCol, "idCol");
            resources.ApplyResources(serCol, "serCol");
            resources.ApplyResources(verCol, "verCol");
            // 
            // imageList1
            // 
            imageList1.ColorDepth = ColorDepth.Depth8Bit;
            resources.ApplyResources(imageList1, "imageList1");
            imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // connTelltale
            // 
            resources.ApplyResources(connTelltale, "connTelltale");
            connTelltale.Image = Resources.icon_dis;
            connTelltale.Name = "connTelltale";
            connTelltale.TabStop = false;
            // 
            // RemoteConnect
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(panel1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "RemoteConnect";
            Load += RemoteConnect_Load;
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((ISupportInitialize)logoBox).EndInit();
            groupBox2.ResumeLayout(false);
            ((ISupportInitialize)connTelltale).EndInit();
            ResumeLayout(false);
        }
        #endregion
    }
}
