/*
 * Shows and controls the state of one numbered cam slot. Initialize binds the panel to a cam
 * index, creates the status and parameter commands, and sets up the service list and PID bar; it
 * must run before UpdateValues. Each UpdateValues call executes the status command and closes the
 * monitor when the cam has just gone. It rereads the service list when this cam's bit in the
 * caller's BitArray is set, then passes the service count to RefreshStatus, which updates labels,
 * icons and gauge on the UI thread. Removal requests from the menu, keys or quick actions leave
 * through two events, and SetPrivilege's password state gates the menu, key handler and set
 * button.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using BrariLio.Command;
using BrariLio.Debugging;
using BrariLio.TcpConnect;
using BeltaDex.Common;
using BeltaDex.Configuration;
using BeltaDex.Properties;

namespace BeltaDex.Panels
{
    public partial class CamSetStatus : UserControl
    {
        // Ser on cam panel class attributes

        public delegate void CamServiceNotify(string[] ser);

        /// <summary>
        /// Raised with the array from camSerList.RetrieveServiceInfo when the selected service is
        /// to be removed; the panel does not remove anything itself.
        /// </summary>
        public event CamServiceNotify CamRemoveService;
        /// <summary>
        /// Raised with this panel's cam index, cast to byte, when every service on the cam is to be
        /// removed.
        /// </summary>
        public event Common.Common.NotifyByte CamRemoveAllServices;

        /// <summary>
        /// Return this cam Indication
        /// </summary>
        private int thisCam;

        /// <summary>
        /// Return if cam is in
        /// </summary>
        private bool isCamIn;

        /// <summary>
        /// Return if password is active
        /// </summary>
        private bool isPwActive;

        /// <summary>
        /// Return ser on cam panel
        /// </summary>
        private int serOnCam;

        /// <summary>
        /// Return if a quick action has been selected
        /// </summary>
        private bool isQuickAction;

        /// <summary>
        /// Return get flex cam status instance
        /// </summary>
        private GetFlexCamStatus getInfo;

        /// <summary>
        /// Return get flex cam instance
        /// </summary>
        private GetFlexCam getPar;


        /// <summary>
        /// Constructor of CamSetStatus class
        /// </summary>
        public CamSetStatus()
        {
            InitializeComponent();

            // Vendor colors
            speedLabel1.ForeColor = ConfigTable.vendorList[Config.VendorCode].HighlightColor;
            // Colors of the configured vendor entry replace the designer's SteelBlue, so labels,
            // gauge, speed text and PID bar share one highlight color.
            speedLabel2.ForeColor = ConfigTable.vendorList[Config.VendorCode].HighlightColor;
            speedLabel3.ForeColor = ConfigTable.vendorList[Config.VendorCode].HighlightColor;
            speedLabel4.ForeColor = ConfigTable.vendorList[Config.VendorCode].HighlightColor;
            zeroLabel.ForeColor = ConfigTable.vendorList[Config.VendorCode].HighlightColor;
            MidSpeed.ForeColor = ConfigTable.vendorList[Config.VendorCode].HighlightColor;
            fifoLabel.ForeColor = ConfigTable.vendorList[Config.VendorCode].HighlightColor;
            ovLabel.ForeColor = ConfigTable.vendorList[Config.VendorCode].HighlightColor;
            pidLabel.ForeColor = ConfigTable.vendorList[Config.VendorCode].HighlightColor;
            maxSpeed.BackColor = ConfigTable.vendorList[Config.VendorCode].BackColor;
            speedMeter.ScaleColor = ConfigTable.vendorList[Config.VendorCode].BackColor;
            speedMeter.NeedleColor = ConfigTable.vendorList[Config.VendorCode].HighlightColor;
            speedMeter.SpeedColor = ConfigTable.vendorList[Config.VendorCode].HighlightColor;
            speedValue.ForeColor = ConfigTable.vendorList[Config.VendorCode].HighlightColor;

            // Double buffering limits flicker from the repeated repaints that RefreshStatus
            // triggers.
            DoubleBuffered = true;
            // Anchoring on all four sides makes the panel stretch with its parent.
            Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        }

        /// <summary>
        /// Initializer of CamSetStatus class
        /// </summary>
        /// <param name="camNum">number of cam indication</param>
        /// <param name="outType">is this output with cable services?</param>
        public void Initialize(int camNum, byte[] outType)
        {
            // Fields initialization
            thisCam = camNum;
            // The cam starts as absent, so the first UpdateValues cannot take the monitor-close
            // branch.
            isCamIn = false;
            serOnCam = 0;

            // The title is one-based while thisCam is zero-based: camNum 0 shows "FLEXCAM 1".
            titleLabel.Text = "FLEXCAM " + (camNum + 1);
            monitor.Initialize(thisCam);
            // getInfo is executed by UpdateValues and read by RefreshStatus, SetCamImage and
            // GetMaxSerOnCam, so it must exist before any of them run.
            getInfo = new GetFlexCamStatus(thisCam);

            // Initialize service list
            camSerList.Initialize(camNum, outType);
            // Attaching the menu to the tree makes MenuAppeared run each time it opens on the
            // tree.
            camSerList.serTree.ContextMenuStrip = contextMenu;

            // Keyboard or mouse actions on a service arrive in KeyServiceHandler with an action
            // code.
            camSerList.KeyOrClickPressedCamService += KeyServiceHandler; ;
            // Selects the node under any mouse click, right click included, so MenuAppeared and
            // the removal handlers work on the node the user pointed at.
            camSerList.serTree.NodeMouseClick += delegate (object sender, TreeNodeMouseClickEventArgs args)       // Selecting nodes (not clicking) for select left panel
            {
                camSerList.serTree.SelectedNode = args.Node;
            };

            // Get max pid available
            getPar = new GetFlexCam(thisCam);
            // Cam parameters are read once here; on failure the error is logged and the method
            // returns before the PID bar and maxPidValue are set.
            if (!Command.ExecuteCommand(getPar))
            {
                Debugger.ManageEvent(getPar.Generated_error, 0, "Initialize", null);
                return;
            }

            // The bar runs from 0 to Max_pid and is drawn 22 pixels narrower than fifoPanel.
            pidBar.Initialize(Convert.ToInt32(getPar.Max_pid),
                              fifoPanel.Width - 22,
                              0,
                              ConfigTable.vendorList[Config.VendorCode].HighlightColor,
                              ConfigTable.vendorList[Config.VendorCode].HighlightColor,
                              ConfigTable.systemColorRed,
                              ConfigTable.systemColorLightGray,
                              false,
                              "");

            pidBar.SetFont = 11;
            pidBar.ForceAlignValue = 26;
            pidBar.DrawBorder = false;
            pidBar.GradientScale = true;
            pidBar.BypassBaseGradColor = true;
            pidBar.GradientBarMidThreshold = 1.01;
            // Max_pid is shown exactly as the command returned it.
            maxPidValue.Text = getPar.Max_pid;

            // Recovery
            recoveryLabel.Text = "";
            
        }

        /// <summary>
        /// Update Values
        /// </summary>
        /// <param name="refreshList">Bitarray containing services and camera list</param>
        public void UpdateValues(BitArray refreshList)

        {
            // Perform update command
            if (!Command.ExecuteCommand(getInfo))
            {
                // On a failed status command nothing on the panel changes, neither isCamIn nor the
                // service list.
                Debugger.ManageEvent(getInfo.Generated_error, 0, "UpdateValues", null);
                return;
            }

            // Perform close monitor command instead of update it
            if (isCamIn && monitor.IsMMIOpen && !Convert.ToBoolean(Convert.ToByte(getInfo.Cam_status)))
            {
                // Fires only on the change from present to absent: isCamIn still holds the
                // previous poll's value, and a Cam_status of "0" converts to false.
                monitor.CloseMonitor();
            }

            // Update camera status
            isCamIn = Convert.ToBoolean(Convert.ToByte(getInfo.Cam_status));


            // Update service list
            int newSerNum = serOnCam;
            // Bit 18 + thisCam belongs to this cam, for example bit 18 for cam 0; when it is
            // clear, newSerNum keeps the last count so RefreshStatus sees no change.
            if (refreshList[18 + thisCam])                      // Service list refresh?
            {
                newSerNum = camSerList.UpdateValues();
                // Clearing the bit in the caller's BitArray means the list is reread once per
                // request, not on each poll.
                refreshList[18 + thisCam] = false;


                // The PID bar moves only when the list is reread, using the active PID count the
                // list reports.
                int pidUsed = camSerList.ActivePidNum;
                pidBar.UpdateValues(pidUsed);
            }

            // Runs even without a list refresh, so status, bitrates and overflow count follow each
            // successful poll.
            RefreshStatus(newSerNum);
        }

        /// <summary>
        /// Set Privilege
        /// </summary>
        /// <param name="pwStatus">Password status</param>
        public void SetPrivilege(bool pwStatus)
        {
            // Kept for RefreshStatus, which enables setButton by it while a cam is present, and
            // for KeyServiceHandler, which ignores input without it.
            isPwActive = pwStatus;
            monitor.SetPrivilege(pwStatus);
            // With the menu disabled, right-click removal is unavailable until the password is
            // active.
            contextMenu.Enabled = pwStatus;
        }

        /// <summary>
        /// Quick Action, performed when quick actions are selected
        /// </summary>
        /// <param name="action">selected action</param>
        public void QuickActions(ConfigTable.QuickAction action)
        {
            // The flag makes cancAllMenuItem_Click skip its confirmation; clearing it afterwards
            // keeps the dialog for menu and key use.
            isQuickAction = true;

            // Only DelAllCam has an effect here; other actions just set and clear the flag.
            if (action == ConfigTable.QuickAction.DelAllCam)
            {
                cancAllMenuItem_Click(null, null);

            }
            isQuickAction = false;
        }


        /// <summary>
        /// Async Refresh Status Function
        /// </summary>
        /// <param name="currSerNum">current ser on cam</param>
        private void RefreshStatus(int currSerNum)
        {
            // Calls may arrive off the UI thread; Invoke reruns this method synchronously on the
            // control's thread, and the else branch keeps the body from running twice.
            if (camPictureBox.InvokeRequired)
            {
                refreshDelegate cpd = RefreshStatus;
                Invoke(cpd, new object[] { currSerNum });
            }

            else
            {
                // Presence of camera
                if (getInfo.Cam_status.Equals("1"))
                {
                    // Set picture cam
                    camPictureBox.Visible = true;
                    // The picture is chosen from the cam description and its three IDs.
                    SetCamImage();

                    // Set info
                    if (!getInfo.Descr.Contains("null"))
                    {
                        // A description containing "null" anywhere is shown as empty.
                        descrLabel.Text = getInfo.Descr;
                    }

                    else
                    {
                        descrLabel.Text = "";
                    }

                    // Set recovery
                    if (getInfo.Restore_try.Equals("-1"))
                    {
                        // Restore_try "-1" hides the recovery indicator, "0" shows the OK icon,
                        // and any other value shows the attempt count and the time of the last
                        // reset.
                        decodeIcon.Visible = false;
                        descramblingLabel.Visible = false;
                        recoveryLabel.Text = "";
                    }

                    else if (getInfo.Restore_try.Equals("0"))
                    {
                        decodeIcon.Visible = true;
                        descramblingLabel.Visible = true;
                        decodeIcon.Image = Resources.icon_ok;
                        recoveryLabel.Text = "";
                    }

                    else 
                    {
                        decodeIcon.Visible = true;
                        descramblingLabel.Visible = true;
                        // Exactly "5" shows the error icon; other counts, such as "2", show the
                        // orange cloud.
                        decodeIcon.Image = getInfo.Restore_try.Equals("5") ? Resources.icon_err : Resources.icon_cloud_orange;
                        // Last_reset is read as Unix seconds and turned into local time; 3600, for
                        // example, is 01:00 UTC shown as its local equivalent in short time
                        // format.
                        var lastDate = DateTimeOffset.FromUnixTimeSeconds(Convert.ToInt64(getInfo.Last_reset)).LocalDateTime.ToLocalTime();

                        recoveryLabel.Text = Resources.stringCAMRecoveryAttempts + " " + getInfo.Restore_try + " - " + Resources.stringLastAttempt + " " +
                            string.Format("{0:t}", lastDate);
                    }

                    // The limit check runs only when the count changed, so descramblingLabel keeps
                    // its text between changes.
                    if (currSerNum != serOnCam)
                    {
                        serOnCam = currSerNum;
                        int maxOnCam = GetMaxSerOnCam();

                        // An unknown cam (-1) leaves the label as it was; with a maximum of 4,
                        // five services show the over-max text and four show the decode text.
                        if (maxOnCam != -1)
                        {
                            if (serOnCam > maxOnCam)
                            {
                                descramblingLabel.Text = Resources.stringSerCamOverMax;
                            }

                            else
                            {
                                descramblingLabel.Text = Resources.stringDecode;
                            }
                        }
                    }
                    
                    // Cam state
                    camStateLabel.Visible = true;
                    // Conn_status is a numeric string used as an index into ConfigTable.CamStatus.
                    camStateLabel.Text = ConfigTable.CamStatus[Convert.ToInt32(getInfo.Conn_status)];

                    // Setting buttons settings
                    setButton.Enabled = isPwActive;
                    // Reset and monitor are usable only while a cam is present.
                    resetButton.Enabled = true;
                    monitor.Enabled = true;
                }

                else
                {
                    camPictureBox.Visible = false;
                    // Without a cam the icon switches to the disconnected image, while decodeIcon
                    // and descramblingLabel keep their last visibility.
                    decodeIcon.Image = Resources.icon_dis;
                    descrLabel.Text = "";
                    camStateLabel.Text = ConfigTable.CamStatus[Convert.ToInt32(getInfo.Conn_status)];
                    recoveryLabel.Text = "";
                    // In this branch setButton is enabled regardless of isPwActive.
                    setButton.Enabled = true;
                    resetButton.Enabled = false;
                    monitor.Enabled = false;

                }

                // Both bitrates arrive as strings and are divided by 10^6: Out_bitrate "38000000"
                // gives maxSpeed "38.00" and MidSpeed "19" after truncation.
                double maxSecSpeed = Convert.ToDouble(getInfo.Out_bitrate) / Math.Pow(10, 6);
                maxSpeed.Text = maxSecSpeed.ToString("0.00");
                MidSpeed.Text = ((int)(maxSecSpeed / 2)).ToString();

                double currentSpeed = Convert.ToDouble(getInfo.In_bitrate) / Math.Pow(10, 6);
                // The "00.00" format pads to two integer digits, so 5.2 shows as "05.20".
                speedValue.Text = currentSpeed.ToString("00.00");
                // The gauge draws the current rate against the output rate as full scale.
                speedMeter.UpdateValues(currentSpeed, maxSecSpeed, 0);

                // The telltale turns to error at 95 percent of the output rate: with 38.00 the
                // limit is 36.1, so 36.0 is OK and 36.1 is not.
                statusTelltale.Image = currentSpeed < 0.95 * maxSecSpeed ? Resources.icon_ok : Resources.icon_err;

                ovCount.Text = getInfo.Ov_counter;
                // Any overflow count other than exactly "0" is shown in red.
                ovCount.ForeColor = getInfo.Ov_counter == "0" ? ConfigTable.vendorList[Config.VendorCode].HighlightColor : ConfigTable.systemColorRed;

                
                // The info button is usable only while Conn_status is "2".
                camInfoButton.Enabled = getInfo.Conn_status.Equals("2");
            }

        }

        /// <summary>
        /// Set Cam Image
        /// </summary>
        private void SetCamImage()
        {
            // Find cam on knowCam description
            string camName = string.Format("{0}_{1:X4}_{2:X4}_{3:X4}", getInfo.Descr.Replace(" ", "_").Replace("-", "_").Replace(".", "_"),
                                                                        Convert.ToInt32(getInfo.App_code),
                                                                        Convert.ToInt32(getInfo.Manufactor_id),
                                                                        Convert.ToInt32(getInfo.Device_id));

            // The key joins the description, with spaces, hyphens and dots made underscores, and
            // the three IDs as four-digit uppercase hex: "Foo Cam-1.0" with 1, 2, 255 gives
            // "Foo_Cam_1_0_0001_0002_00FF".
            if(Resources.ResourceManager.GetObject(camName) != null)
            {
                camPictureBox.Image = (Image)Resources.ResourceManager.GetObject(camName);
            }

            else
            {
                // Without a resource of that name the generic cam picture is used.
                camPictureBox.Image = Resources.cam_NONE;
            }
        }

        /// <summary>
        /// Find camera information on max ser number admitted Configuration.xml file
        /// </summary>
        /// <returns></returns>
        private int GetMaxSerOnCam()
        {
            // Find cam on knowCam description
            string camName = string.Format("{0}_{1:X4}_{2:X4}_{3:X4}", getInfo.Descr.Replace(" ", "_").Replace("-", "_").Replace(".", "_"),
                                                                        Convert.ToInt32(getInfo.App_code),
                                                                        Convert.ToInt32(getInfo.Manufactor_id),
                                                                        Convert.ToInt32(getInfo.Device_id));

            // Same key as SetCamImage, searched in ConfigTable.knownCam; maxNumSerCam is read at
            // the found index, so the two arrays are kept parallel.
            int camIndex = Array.IndexOf(ConfigTable.knownCam, camName);

            if (camIndex == -1)
            {
                return -1; 
            }

            return ConfigTable.maxNumSerCam[camIndex];
        }


        /// <summary>
        /// Menu appeared, perform action related to right click button and tasto windows
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuAppeared(object sender, EventArgs e)
        {
            // Single removal is disabled while the root node is selected; removing all needs at
            // least one child under the root.
            cancMenuItem.Enabled = !(camSerList.serTree.SelectedNode == camSerList.serTree.Nodes[0]);
            cancAllMenuItem.Enabled = camSerList.serTree.Nodes[0].Nodes.Count > 0;

            // The info item and its separator appear only for a service whose text carries the
            // decrypt-disabled description.
            infoMenuItem.Visible = camSerList.serTree.SelectedNode.Text.Contains(Resources.ServiceDecryptDisabledDescr);
            separator.Visible = camSerList.serTree.SelectedNode.Text.Contains(Resources.ServiceDecryptDisabledDescr);


        }

        /// <summary>
        /// Menu item removal ser forces removal
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CancMenuItemClick(object sender, EventArgs e)
        {
            // The removal request goes out through the event, then after a 200 ms pause the list
            // is reread on this thread.
            string[] serCamInfo = camSerList.RetrieveServiceInfo();
            CamRemoveService(serCamInfo);

            Thread.Sleep(200);
            camSerList.UpdateValues();
        }


        /// <summary>
        /// Asks for confirmation unless called from QuickActions; res then stays None, and
        /// isQuickAction alone lets the removal through.
        /// </summary>
        private void cancAllMenuItem_Click(object sender, EventArgs e)
        {
            DialogResult res = DialogResult.None;
            
            if (!isQuickAction)
            {
                res = MessageBox.Show(Resources.msgConfirmClearAllSerCam,
                                    Resources.captionAttention,
                                    MessageBoxButtons.YesNo);
            }

            if ((res == DialogResult.Yes) || isQuickAction)
            {
                // The pause and reread mirror CancMenuItemClick.
                CamRemoveAllServices((byte)thisCam);

                Thread.Sleep(200);
                camSerList.UpdateValues();
            }

        }

        /// <summary>
        /// Shows a fixed warning; used by the menu item and by action code 1.
        /// </summary>
        private void InfoMenuItemClick(object sender, EventArgs e)
        {
            MessageBox.Show(Resources.ServiceDecryptDisabledMsg,
                            Resources.captionAttention,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);

        }


        /// <summary>
        /// Handler of Key Pressed or mouse Clicked
        /// </summary>
        /// <param name="serText"></param>
        /// <param name="action"></param>
        private void KeyServiceHandler(string serText, byte action)
        {
            // Without password every code is ignored. Code 0 removes the selected service, 1 shows
            // the warning only for decrypt-disabled services, 2 removes all after confirmation;
            // other codes do nothing.
            if (isPwActive)
            {
                switch (action)
                {
                    case 0:
                        CancMenuItemClick(null, null);
                        break;
                    case 1:
                        if(serText.Contains(Resources.ServiceDecryptDisabledDescr))
                        {
                            InfoMenuItemClick(null, null);
                        }
                        break;
                    case 2:
                        cancAllMenuItem_Click(null, null);
                        break;
                        
                }
            }
        }

        /// <summary>
        /// Set button handler
        /// </summary>
        private void SetButtonClick(object sender, EventArgs e)
        {
            // Launch widow set panel
            CamSetSubPanel setPanel = new CamSetSubPanel()
            {
                StartPosition = FormStartPosition.CenterParent,
            };

            // ShowDialog blocks until the subpanel closes; forms shown modally are not disposed on
            // close, hence the explicit Dispose.
            setPanel.Initialize(thisCam);
            setPanel.ShowDialog();
            setPanel.Dispose();

            // Get max pid available
            if (!Command.ExecuteCommand(getPar))
            {
                // Max PID is reread after the dialog so the bar follows any changed value; a
                // failed read logs and keeps the old bar.
                Debugger.ManageEvent(getPar.Generated_error, 0, "SetButtonClick", null);
                return;
            }

            pidBar.Initialize(Convert.ToInt32(getPar.Max_pid),
                              fifoPanel.Width - 22,
                              0,
                              ConfigTable.vendorList[Config.VendorCode].HighlightColor,
                              ConfigTable.vendorList[Config.VendorCode].HighlightColor,
                              ConfigTable.systemColorRed,
                              ConfigTable.systemColorLightGray,
                              false,
                              "");

            pidBar.SetFont = 11;
            pidBar.ForceAlignValue = 26;
            // Unlike Initialize, this draws the border and leaves BypassBaseGradColor and
            // GradientBarMidThreshold at their earlier values.
            pidBar.DrawBorder = true;
            pidBar.GradientScale = true;
            maxPidValue.Text = getPar.Max_pid;

        }

        private void CamInfoButtonClick(object sender, EventArgs e)
        {
            // Launch widow set panel
            CamInfoSubPanel infoPanel = new CamInfoSubPanel()
            {
                StartPosition = FormStartPosition.CenterParent,
            };

            // The info subpanel is told whether the monitor's MMI is open.
            infoPanel.Initialize(thisCam, monitor.IsMMIOpen);
            infoPanel.ShowDialog();
            infoPanel.Dispose();
        }


        /// <summary>
        /// Reset flexcam command handler
        /// </summary>
        private void ResetButtonClick(object sender, EventArgs e)
        {
            ResetFlexCam resetCmd;

            // The reset is sent only after Yes; a failure is logged, and any change appears at the
            // next poll.
            DialogResult res = MessageBox.Show(Resources.msgConfirmOperation,
                                    Resources.captionAttention,
                                    MessageBoxButtons.YesNo);

            if (res == DialogResult.Yes)
            {
                resetCmd = new ResetFlexCam(thisCam);
                if (!Command.ExecuteCommand(resetCmd))
                {
                    Debugger.ManageEvent(resetCmd.Generated_error, 0, "ResetButtonClick", null);
                }
            }

        }

        /// <summary>
        /// Its signature matches RefreshStatus so that method can be handed to Invoke.
        /// </summary>
        private delegate void refreshDelegate(int currSerNum);

        /// <summary>
        /// Standalone harness: connects over TCP to a fixed host and port, builds a panel for cam 0
        /// with null outType, runs one update and shows it in an auto-sized form; if Connect
        /// returns false nothing is shown.
        /// </summary>
        static void Main(string[] args)
        {
            TcpCom com = new TcpCom();

            if (com.Connect("192.168.1.78", 10000, false))
            {
                CamSetStatus camTest = new CamSetStatus();
                camTest.Initialize(0, null);
                // Nineteen bits reach index 18, cam 0's refresh bit, and SetAll(true) forces the
                // list reread.
                BitArray updateList = new BitArray(18 + 1);

                updateList.SetAll(true);

                camTest.UpdateValues(updateList);

                Form test = new Form();
                Application.EnableVisualStyles();
                test.AutoSize = true;
                test.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                test.Controls.Add(camTest);
                Application.Run(test);
            }
        }
    }

}
