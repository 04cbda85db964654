/*
 * Shows one IP output's live status (bit rate, FIFO levels, overflow count) and its settings (SAP,
 * VLAN, number of active streams), and hosts sixteen per-stream child controls. After
 * construction, Initialize must run before any update method, because it creates the command
 * objects and the edit flags and wires the child controls. UpdateValues polls the status, and
 * UpdateSetValues reads SAP, VLAN and the stream count; both then redraw on the UI thread. The
 * child controls get ipArray and editStatusArray by reference, and this panel reports their
 * changes through OutIpAddrVariation and OutChNumberVariation. Editing a SAP or VLAN field colors
 * its apply button and sets an edit flag until the apply succeeds.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using BrariLio.Command;
using BeltaDex.Common;
using BeltaDex.Configuration;
using BeltaDex.Properties;
using BeltaDex.Utilities;
using MPPAdmin.Components;
using System.Collections;

namespace BeltaDex.Panels
{
    public partial class OutSetIP : UserControl
    {
        #region External Event

            /// <summary>
            /// Raised with this output's index and the ipArray array after the stream count is read
            /// or changed, or when a channel reports a change with a nonzero value.
            /// </summary>
            public event IPAddressChange OutIpAddrVariation;
            /// <summary>
            /// Raised with the value 5 when the stream count is changed here or when a channel
            /// reports the value 0.
            /// </summary>
            public event Common.Common.NotifyByte OutChNumberVariation;
            /// <summary>
            /// ch receives thisOut, the output index, not a stream index.
            /// </summary>
            public delegate void IPAddressChange(int ch, string[] freqArray);

        #endregion

        #region Private Delegate

            /// <summary>
            /// Lets a refresh method re-enter itself on the UI thread through Invoke when it is
            /// called from another thread.
            /// </summary>
            private delegate void refreshDelegate();

        #endregion

        #region Private Members

            //Get and Set Command 
            private IPGetOutputStatus getStatus;
            /// <summary>
            /// getNumber reads this output's active stream count; setNumber writes it, with its Ch
            /// fixed once in Initialize.
            /// </summary>
            private GetProgram getNumber;
            private SetProgram setNumber;
            /// <summary>
            /// The get commands hold the last values read from the device, which UpdateSetGraphics
            /// and the apply handlers copy into the controls.
            /// </summary>
            private GetSapServer getSap;
            private SetSapServer setSap;
            private GetOutputVLan getVlan;
            private SetOutputVLan setVlan;

            //Indexing Variables
            private int firstChnum;
            /// <summary>
            /// Index of the output this panel shows; it is passed to the status, program and reset
            /// commands and to OutIpAddrVariation.
            /// </summary>
            private int thisOut;

            //Graphic Values
            private Color defaultColor = SystemColors.Control;
            /// <summary>
            /// Background of an apply button while its group has unapplied edits; defaultColor
            /// restores it after a successful apply.
            /// </summary>
            private Color remindColor = ConfigTable.systemColorYellow;

            /// <summary>
            /// Active stream count as last read back from the device; it decides which chPanels are
            /// visible and how many streams the playlist scans.
            /// </summary>
            private byte activeChNum;
            /// <summary>
            /// True only when the latest VLAN read succeeded; otherwise the VLAN group shows
            /// placeholder values and is disabled.
            /// </summary>
            private bool isVlanAvail;
            /// <summary>
            /// One entry per stream, shared with the channel controls; entries past activeChNum are
            /// overwritten with ", , , ," in UpdateActiveStreams.
            /// </summary>
            private string[] ipArray;
            /// <summary>
            /// Indexes 0..15 go to the channel controls, Length - 2 (16) to VLAN and Length - 1
            /// (17) to SAP.
            /// </summary>
            private bool[] editStatusArray;

        #endregion

        #region Public Properties

            #region EditInProgress

                /// <summary>
                /// True while any stream, SAP or VLAN edit has not been applied.
                /// </summary>
                public bool EditInProgress
                {
                    get
                    {
                        // Max over bools is true as soon as one flag is true, because false sorts
                        // before true; reading this before Initialize fails because the array is
                        // still null.
                        return editStatusArray.Max();
                    }
                }

            #endregion

        #endregion

        #region Public Methods

            #region Panel constructor

            public OutSetIP()
            {
                InitializeComponent();

                Dock                    = DockStyle.Fill;
                Margin                  = new Padding(1, 0, 1, 2);
                // Created here, not in Initialize, so the array already exists when Initialize
                // hands it to the channels by reference.
                ipArray                 = new string[16];

                //Choose Light color from Configuration Table to overwrite Blue
                ipSpeedLabel1.ForeColor = ConfigTable.vendorList[Config.VendorCode].HighlightColor;
                ipSpeedLabel2.ForeColor = ConfigTable.vendorList[Config.VendorCode].HighlightColor;
                ipMaxSpeed.ForeColor    = ConfigTable.vendorList[Config.VendorCode].HighlightColor;
                ipZeroLabel.ForeColor   = ConfigTable.vendorList[Config.VendorCode].HighlightColor;
                ipMidSpeed.ForeColor    = ConfigTable.vendorList[Config.VendorCode].HighlightColor;

                //Choose Light color from Configuration Table to overwrite Blue
                ipSpeedValueTot.ForeColor = ConfigTable.vendorList[Config.VendorCode].HighlightColor;
                totIpFifoLabel.ForeColor = ConfigTable.vendorList[Config.VendorCode].HighlightColor;
                totIpMedFifoLabel.ForeColor = ConfigTable.vendorList[Config.VendorCode].HighlightColor;
                totIpMaxFifoLabel.ForeColor = ConfigTable.vendorList[Config.VendorCode].HighlightColor;
                totIpOvLabel.ForeColor = ConfigTable.vendorList[Config.VendorCode].HighlightColor;

                //Choose Light color from Configuration Table to overwrite Blue
                totIpSpeedMeter.ScaleColor = Color.DarkGray;
                // The needle and speed arc follow the vendor highlight color, while the scale
                // stays DarkGray.
                totIpSpeedMeter.NeedleColor = ConfigTable.vendorList[Config.VendorCode].HighlightColor;
                totIpSpeedMeter.SpeedColor = ConfigTable.vendorList[Config.VendorCode].HighlightColor;

                // The list position is what gets written and read as PCP, so the labels must stay
                // in priority order starting at 0.
                vlanPrio.Items.AddRange(ConfigTable.priorityLabel);

                DoubleBuffered = true;

                activeChNum = 0;

                // Items run from 1 to 16, so SelectedIndex is always the stream count minus one;
                // for example, 4 streams gives index 3.
                for(int i = 1; i <= 16; i++)
                    streamNumber.Items.Add(i);

            }

            #endregion
            #region Panel Initializer

            /// <summary>
            /// Call once before any update method; it fixes this output's index, creates all
            /// command objects and the edit flags, and attaches the sixteen channel controls.
            /// </summary>
            public void Initialize(int outNum, int firstCh, string deviceAddress)
            {
                firstChnum                      = firstCh;
                thisOut                         = outNum;
                // The handlers address VLAN and SAP from the end of the array, so these two slots
                // must stay last.
                editStatusArray                 = new bool[18];     // 16 Streams + SAP + VLAN


                //Instantiate commands
                getStatus                       = new IPGetOutputStatus(outNum);
                getNumber                       = new GetProgram(outNum);
                setNumber                       = new SetProgram();
                getSap                          = new GetSapServer();
                setSap                          = new SetSapServer();
                getVlan                         = new GetOutputVLan();
                setVlan                         = new SetOutputVLan();
                isVlanAvail                     = false;

                // The program command's channel is fixed to this output; only Prog_number changes
                // later.
                setNumber.Ch                    = outNum.ToString();

                // Puts the 1-based output number into the label at the position just after its
                // first space; for example, outNum 0 writes "1".
                outLabel.Text                   = UtilityMethods.StringReplacer(outLabel.Text, (outNum + 1).ToString(), (outLabel.Text.IndexOf(" ") + 1), 1);

                for(int i = 0; i < 16; i++)
                {
                    // The lookup searches child controls recursively by designer name and takes
                    // the first match, so the names outSetIPChannel1 to outSetIPChannel16 must
                    // stay as they are.
                    OutSetIPChannel temp = (OutSetIPChannel)Controls.Find("outSetIPChannel" + (i + 1), true)[0];
                    // Each channel gets its 0-based index and the same ipArray and
                    // editStatusArray, so this panel reads and reports the same arrays the
                    // channels were given.
                    temp.Initialize(i, ref ipArray, ref editStatusArray, deviceAddress);
                    // The channel's value picks which event this panel raises; see
                    // ChSettingsVariationHandler.
                    temp.addrVariation += ChSettingsVariationHandler;
                }

                // Init Progress Bars
                ipMaxBar.Initialize(100, 219, 0, ConfigTable.vendorList[Config.VendorCode].HighlightColor, ConfigTable.systemColorYellow, ConfigTable.systemColorRed, ConfigTable.systemColorLightGray, true, "");
                // The two bars are set up the same way, with the vendor highlight, yellow, red and
                // light gray colors and no border.
                ipMaxBar.DrawBorder = false;
                ipMaxBar.GradientScale = true;
                ipMaxBar.BypassBaseGradColor = true;
                ipMaxBar.SetFont = 10; //bigger font size

                //Init Progress Bars
                ipMedBar.Initialize(100, 219, 0, ConfigTable.vendorList[Config.VendorCode].HighlightColor, ConfigTable.systemColorYellow, ConfigTable.systemColorRed, ConfigTable.systemColorLightGray, true, "");
                ipMedBar.DrawBorder = false;
                ipMedBar.GradientScale = true;
                ipMedBar.BypassBaseGradColor = true;
                ipMedBar.SetFont = 10; //bigger font size

            }

            #endregion

            #region Modify permit Method

            /// <summary>
            /// Enables or disables the channel area, stream count selector and the SAP and VLAN
            /// groups; the playlist and reset buttons are left as they are.
            /// </summary>
            public void SetPrivilege(Boolean pwStatus)
            {
                ctrlPanel.Enabled       = pwStatus;
                streamNumber.Enabled    = pwStatus;
                sapGroupbox.Enabled     = pwStatus;
                vlanGroupBox.Enabled    = pwStatus;
            }

            #endregion
            #region Refresh values method

            /// <summary>
            /// On a failed status read the error is logged and the displays keep their previous
            /// values.
            /// </summary>
            public void UpdateValues(BitArray refreshList)
            {
                //Get output status
                if(!Command.ExecuteCommand(getStatus))
                {
                    ErrorManager.ErrorMgt(getStatus.Generated_error, "UpdateValues");
                    return;
                }

                UpdateStatusGraphics();
            }
            /// <summary>
            /// SAP and VLAN are read independently, so a SAP failure is only logged and the refresh
            /// still uses whatever getSap holds.
            /// </summary>
            public void UpdateSetValues()
            {
                bool gotSap         = Command.ExecuteCommand(getSap);
                if(!gotSap)
                {
                    ErrorManager.ErrorMgt(getSap.Generated_error, "UpdateSetValues");
                }

                bool gotVlan        = Command.ExecuteCommand(getVlan);
                if(!gotVlan)
                {
                    ErrorManager.ErrorMgt(getVlan.Generated_error, "UpdateSetValues");
                }

                // VLAN availability follows the success of this read alone.
                isVlanAvail         = gotVlan;

                UpdateSetGraphics();
            }

            #endregion

        #endregion

        #region Private Graphic Refresh Methods

            /// <summary>
            /// Each programmatic update detaches the highlight handler first, so values loaded from
            /// the device neither color an apply button nor set an edit flag.
            /// </summary>
            private void UpdateSetGraphics()
            {
                if(streamNumber.InvokeRequired)
                {
                    refreshDelegate refresh     = UpdateSetGraphics;
                    Invoke(refresh);
                }
                else
                {
                    //SAP
                    sapEnable.CheckStateChanged -= HighLightSAPButtonValueChanged;
                    // SAP counts as enabled for any reported value other than exactly "0".
                    sapEnable.Checked           = !getSap.Sap_enable.Equals("0");
                    sapEnable.CheckStateChanged += HighLightSAPButtonValueChanged;

                    sapInt.ValueChanged -= HighLightSAPButtonValueChanged;
                    // The control accepts 2 to 300; a reported interval outside that range makes
                    // NumericUpDown throw.
                    sapInt.Value        = Convert.ToInt32(getSap.Msg_interval);
                    sapInt.ValueChanged += HighLightSAPButtonValueChanged;

                    sapName.TextChanged -= HighLightSAPButtonValueChanged;
                    sapName.Text        = getSap.Playlist_group;
                    sapName.TextChanged += HighLightSAPButtonValueChanged;

                    if(isVlanAvail)
                    {
                        //VLAN
                        vlanEnable.CheckStateChanged -= HighLightVLANButtonValueChanged;
                        vlanEnable.Checked          = !getVlan.Enable.Equals("0");
                        vlanEnable.CheckStateChanged += HighLightVLANButtonValueChanged;

                        vlanPrio.SelectedIndexChanged -= HighLightVLANButtonValueChanged;
                        // PCP is used directly as the list position, matching how VlanButtonClick
                        // writes it.
                        vlanPrio.SelectedIndex      = Convert.ToInt32(getVlan.Pcp);
                        vlanPrio.SelectedIndexChanged += HighLightVLANButtonValueChanged;

                        vlanDei.SelectedIndexChanged -= HighLightVLANButtonValueChanged;
                        vlanDei.SelectedIndex       = Convert.ToInt32(getVlan.Dei);
                        vlanDei.SelectedIndexChanged += HighLightVLANButtonValueChanged;

                        vlanTag.ValueChanged -= HighLightVLANButtonValueChanged;
                        vlanTag.Value               = Convert.ToInt32(getVlan.Tag);
                        vlanTag.ValueChanged += HighLightVLANButtonValueChanged;

                        // Copying the SAP group's state keeps the privilege set by SetPrivilege
                        // when VLAN becomes available again.
                        vlanGroupBox.Enabled        = sapGroupbox.Enabled;
                    }
                    else
                    {
                        //VLAN
                        vlanEnable.CheckStateChanged -= HighLightVLANButtonValueChanged;
                        vlanEnable.Checked          = false;
                        vlanEnable.CheckStateChanged += HighLightVLANButtonValueChanged;

                        vlanPrio.SelectedIndexChanged -= HighLightVLANButtonValueChanged;
                        // Placeholder values shown when VLAN cannot be read: disabled, priority
                        // position 4, DEI 0, tag 1.
                        vlanPrio.SelectedIndex      = 4;
                        vlanPrio.SelectedIndexChanged += HighLightVLANButtonValueChanged;

                        vlanDei.SelectedIndexChanged -= HighLightVLANButtonValueChanged;
                        vlanDei.SelectedIndex       = 0;
                        vlanDei.SelectedIndexChanged += HighLightVLANButtonValueChanged;

                        vlanTag.ValueChanged -= HighLightVLANButtonValueChanged;
                        vlanTag.Value               = 1;

                        vlanGroupBox.Enabled        = false;
                    }


                    //Streams Number
                    if(!Command.ExecuteCommand(getNumber))
                    {
                        // A failed count read returns before the channels are refreshed and before
                        // OutIpAddrVariation is raised.
                        ErrorManager.ErrorMgt(getNumber.Generated_error, "UpdateSetGraphics");
                        return;
                    }

                    // For example, Prog_number "4" gives activeChNum 4 and selection index 3; the
                    // handler is detached so this does not write the count back.
                    activeChNum                         = Convert.ToByte(getNumber.Prog_number);
                    streamNumber.SelectedIndexChanged   -= StreamNumberSelectedIndexChanged;
                    streamNumber.SelectedIndex          = activeChNum - 1;
                    streamNumber.SelectedIndexChanged   += StreamNumberSelectedIndexChanged;

                    // Runs before the event so that the entries of inactive streams already hold
                    // the placeholder when ipArray is reported.
                    UpdateActiveStreams();

                    OutIpAddrVariation(thisOut, ipArray);
                }
            }
            /// <summary>
            /// Runs on the UI thread; the status values come from the last successful getStatus
            /// read.
            /// </summary>
            private void UpdateStatusGraphics()
            {
                if(ipMaxSpeed.InvokeRequired)
                {
                    refreshDelegate refresh = UpdateStatusGraphics;
                    Invoke(refresh);
                }
                else
                {
                    // Converts bps to Mbps; for example, a Link_bps of 1000000000 shows "1000.0",
                    // and the mid-scale label shows "500".
                    double maxSpeed = Convert.ToDouble(getStatus.Link_bps) / Math.Pow(10, 6);
                    ipMaxSpeed.Text = maxSpeed.ToString("0.0");
                    ipMidSpeed.Text = ((int)(maxSpeed / 2)).ToString();

                    double outSpeed = Convert.ToDouble(getStatus.Global_out_bps) / Math.Pow(10, 6);
                    // The "00.0" format pads to two integer digits, so 7.5 Mbps shows "07.5".
                    ipSpeedValueTot.Text = outSpeed.ToString("00.0");
                    totIpSpeedMeter.UpdateValues(outSpeed, maxSpeed, 0);

                    // Shows the OK icon only below 95% of link speed; on a 1000 Mbps link, 950
                    // shows the error icon and 949 shows OK.
                    totIpFifoTellTale.Image = (outSpeed < (0.95 * maxSpeed)) ? Resources.icon_ok : Resources.icon_err;
                    totIpOvCount.Text = getStatus.Global_overflow;
                    // The count is drawn in red unless the reported string is exactly "0".
                    totIpOvCount.ForeColor = (getStatus.Global_overflow == "0") ? ConfigTable.vendorList[Config.VendorCode].HighlightColor : ConfigTable.systemColorRed;
                    ipMaxBar.UpdateValues(Convert.ToInt32(getStatus.Max_level));
                    ipMedBar.UpdateValues(Convert.ToInt32(getStatus.Med_level));
                }
            }

        #endregion

        #region Update Setting Methods

            /// <summary>
            /// Refreshes every channel, then shows the first activeChNum panels and hides the rest.
            /// </summary>
            private void UpdateActiveStreams()
            {
                //Fill the ipArray with stream(s) info and format it correctly
                for(int i = 0; i < 16; i++)
                {
                    OutSetIPChannel temp = (OutSetIPChannel)Controls.Find("outSetIPChannel" + (i + 1), true)[0];
                    // All sixteen channels refresh, including hidden ones, before their ipArray
                    // entries may be overwritten below.
                    temp.UpdateValues();
                }

                //Show the panels of the active streams
                for(int i = 0; i < activeChNum; i++)
                {
                    // Panels are found by the designer names chPanel1 to chPanel16; stream i uses
                    // chPanel(i + 1).
                    Panel tempPanel = (Panel)Controls.Find("chPanel" + (i + 1), true)[0];
                    tempPanel.Visible = true;
                }

                //Hide the panels of the inactive streams
                //Also reset backup information field in ipArray
                for(int i = activeChNum; i < 16; i++)
                {
                    Panel tempPanel = (Panel)Controls.Find("chPanel" + (i + 1), true)[0];
                    tempPanel.Visible   = false;
                    // This runs after the channel refresh, so inactive streams always end with the
                    // placeholder, whatever the channel wrote there.
                    ipArray[i]          = ", , , ,";
                }
            }

        #endregion

        #region Event Methods
            #region Stream Change Settings

            /// <summary>
            /// Writes the chosen count, then reads it back and reselects what the device reports,
            /// so the selector shows the applied value rather than the requested one.
            /// </summary>
            private void StreamNumberSelectedIndexChanged(object sender, EventArgs e)
            {
                setNumber.Prog_number = streamNumber.SelectedItem.ToString();
                if(!Command.ExecuteCommand(setNumber))
                {
                    ErrorManager.ErrorMgt(setNumber.Generated_error, "StreamNumberSelectedIndexChanged");
                    // On a failed write, the selector keeps the user's choice while activeChNum
                    // and the panels keep the old count.
                    return;
                }

                if(!Command.ExecuteCommand(getNumber))
                {
                    ErrorManager.ErrorMgt(getNumber.Generated_error, "StreamNumberSelectedIndexChanged");
                    return;
                }

                activeChNum = Convert.ToByte(getNumber.Prog_number);
                // Detaching prevents this reselection from writing the count again.
                streamNumber.SelectedIndexChanged   -= StreamNumberSelectedIndexChanged;
                streamNumber.SelectedIndex          = activeChNum - 1;
                streamNumber.SelectedIndexChanged   += StreamNumberSelectedIndexChanged;

                UpdateActiveStreams();

                // Both events are raised only after the write and the read-back have succeeded.
                OutChNumberVariation(5);
                OutIpAddrVariation(thisOut, ipArray);

            }

            #endregion

        #region Address Events

            /// <summary>
            /// A channel reporting 0 triggers the stream count event with 5; any other value
            /// reports the whole ipArray for this output.
            /// </summary>
            private void ChSettingsVariationHandler(int value)
            {
                if(value == 0)
                    OutChNumberVariation(5);
                else
                    OutIpAddrVariation(thisOut, ipArray);
            }

            #endregion

        #region Monitor Events

            private void ResetButtonClick(object sender, EventArgs e)
            {
                // The result of the reset command is not checked, and no display is refreshed
                // here.
                Command.ExecuteCommand(new ResetOutputMeasure(thisOut));
            }

            /// <summary>
            /// Interval and name are editable only while SAP is enabled.
            /// </summary>
            private void SapEnableCheckedChanged(object sender, EventArgs e)
            {
                sapInt.Enabled  = sapEnable.Checked;
                sapName.Enabled = sapEnable.Checked;
            }
            /// <summary>
            /// Applies the SAP fields; on a failed write, the highlight and edit flag stay set so
            /// the edit still counts as pending.
            /// </summary>
            private void SapButtonClick(object sender, EventArgs e)
            {
                setSap.Sap_enable       = sapEnable.Checked ? "1" : "0";
                setSap.Msg_interval     = sapInt.Value.ToString();
                setSap.Playlist_group   = sapName.Text;

                bool gotSet     = Command.ExecuteCommand(setSap);
                if(!gotSet)
                {
                    ErrorManager.ErrorMgt(setSap.Generated_error, "SapButtonClick");
                    // gotSet is false here, so the popup receives 0.
                    PopupMessage popup = new PopupMessage(Convert.ToInt32(gotSet)) { StartPosition = FormStartPosition.CenterScreen };
                    popup.ShowDialog();
                    return;
                }

                bool gotGet     = Command.ExecuteCommand(getSap);
                if(!gotGet)
                {
                    ErrorManager.ErrorMgt(getSap.Generated_error, "SapButtonClick");
                    return;
                }

                // These assignments keep the highlight handler attached and may set the highlight
                // again, which is why the color and flag are cleared after them.
                sapEnable.Checked   = !getSap.Sap_enable.Equals("0");
                sapInt.Value        = Convert.ToInt32(getSap.Msg_interval);
                sapName.Text        = getSap.Playlist_group;
                sapButton.BackColor = defaultColor;

                // Clearing the SAP slot lets EditInProgress turn false once no other edit is
                // pending.
                editStatusArray[editStatusArray.Length - 1] = false;
            }

            /// <summary>
            /// Called for any change of the SAP fields, including changes made by SapButtonClick's
            /// read-back.
            /// </summary>
            private void HighLightSAPButtonValueChanged(object sender, EventArgs e)
            {
                sapButton.BackColor     = remindColor;
                editStatusArray[editStatusArray.Length - 1] = true;
            }

        #endregion

        #region Global VLAN

            /// <summary>
            /// Priority, tag and DEI are editable only while VLAN is enabled.
            /// </summary>
            private void VLanEnableCheckedChanged(object sender, EventArgs e)
            {
                vlanPrio.Enabled = vlanEnable.Checked;
                vlanTag.Enabled  = vlanEnable.Checked;
                vlanDei.Enabled  = vlanEnable.Checked;
            }

            /// <summary>
            /// Same apply pattern as SAP: write, then on success read back, reload the controls and
            /// clear the color and flag; on failure, the popup is shown and the edit stays pending.
            /// </summary>
            private void VlanButtonClick(object sender, EventArgs e)
            {
                setVlan.Enable      = vlanEnable.Checked == true ? "1" : "0";
                setVlan.Pcp         = vlanPrio.SelectedIndex.ToString();
                // The DEI list position, 0 or 1, is the value written.
                setVlan.Dei         = vlanDei.SelectedIndex.ToString();
                setVlan.Tag         = vlanTag.Value.ToString();

                bool gotSet         = Command.ExecuteCommand(setVlan);
                if(!gotSet)
                {
                    ErrorManager.ErrorMgt(setVlan.Generated_error, "VlanButtonClick");
                    PopupMessage popup = new PopupMessage(Convert.ToInt32(gotSet)) { StartPosition = FormStartPosition.CenterScreen };
                    popup.ShowDialog();
                    return;
                }

                bool gotGet         = Command.ExecuteCommand(getVlan);
                if(!gotGet)
                {
                    ErrorManager.ErrorMgt(getVlan.Generated_error, "VlanButtonClick");
                    return;
                }

                vlanEnable.Checked  = !getVlan.Enable.Equals("0");
                vlanPrio.SelectedIndex  = Convert.ToInt32(getVlan.Pcp);
                vlanDei.SelectedIndex   = Convert.ToInt32(getVlan.Dei);
                vlanTag.Value           = Convert.ToInt32(getVlan.Tag);
                // Must come after the read-back assignments above, because they can set the
                // highlight again.
                vlanButton.BackColor    = defaultColor;

                // Clears the VLAN slot (Length - 2) of the edit flags.
                editStatusArray[editStatusArray.Length - 2] = false;
            }

            /// <summary>
            /// Also triggered by the read-back in VlanButtonClick, which that method then clears.
            /// </summary>
            private void HighLightVLANButtonValueChanged(object sender, EventArgs e)
            {
                vlanButton.BackColor    = remindColor;
                editStatusArray[editStatusArray.Length - 2] = true;
            }

        #endregion

        #region Playlist generation

            private void PlaylistGenerateBtn(object sender, EventArgs e)
            {
                //Get Device Serial number
                GetVersion getVersion   = new GetVersion();
                // The result is not checked; the serial is read from getVersion whatever the
                // outcome.
                Command.ExecuteCommand(getVersion);

                //Setting save file dialog
                SaveFileDialog saveDlg  = new SaveFileDialog();
                saveDlg.DefaultExt      = "m3u";
                // The default name is vendor name, serial and "_playlist"; the .m3u extension
                // comes from DefaultExt and the filter.
                saveDlg.FileName        = ConfigTable.vendorList[Config.VendorCode].VendorName + "_" + getVersion.Serial + "_playlist";
                saveDlg.Filter          = "M3U file (*.m3u)|*.m3u";
                saveDlg.Title           = Resources.SavePlaylistTitle;

                if(saveDlg.ShowDialog() == DialogResult.OK)
                {
                    //Construct playlist file
                    StringBuilder fileBuilder = new StringBuilder();

                    //Header file
                    fileBuilder.AppendLine("#EXTM3U");
                    fileBuilder.AppendLine();

                    // Scans only streams 0 to activeChNum - 1 and writes an entry only when the
                    // info read succeeds and the stream's Enable is "1".
                    for(int i = 0; i < activeChNum; i++)
                    {
                        //Check stream info only

                        GetOutputList chInfo        = new GetOutputList(i);
                        IPGetOutput chState         = new IPGetOutput();
                        chState.Channel             = i.ToString();

                        bool gotInfo    = Command.ExecuteCommand(chInfo);
                        if(gotInfo)
                        {
                            Command.ExecuteCommand(chState);
                            if(gotInfo && chState.Enable.Equals("1"))
                            {
                                //Write Title
                                string plTitle;
                                // For one service, the title is its name; otherwise names are
                                // appended as " name;" and the last ';' is trimmed, so services A
                                // and B give "MPTS stream - multiple programs: A; B".
                                if(chInfo.ServiceNum == 1)
                                {
                                    plTitle = chInfo.ServiceCluster[0].Ser_name;
                                }
                                else
                                {
                                    plTitle = "MPTS stream - multiple programs:";

                                    for(int j = 0; j < chInfo.ServiceNum; j++)
                                        plTitle += " " + chInfo.ServiceCluster[j].Ser_name + ";";

                                    plTitle = plTitle.TrimEnd(';');
                                }
                                // "-1" in the EXTINF line is the M3U duration for a live stream
                                // with no fixed length.
                                fileBuilder.AppendLine("#EXTINF:-1, " + plTitle);

                                //Write Stream
                                //Choose type of streaming 2^0 IP RTP 2^1 IP UDP - Rest bit related to encode or non
                                string scheme = (Convert.ToInt32(chState.Frame_mode) % 2 == 0) ? "udp" : "rtp";
                                fileBuilder.AppendLine(scheme + "://@" + chState.Dest_ip + ":" + chState.Dest_port);

                                // The blank line separates entries, matching the blank line after
                                // the header.
                                fileBuilder.AppendLine();
                            }

                        }


                    }

                    //Last saving
                    using(StreamWriter sw = new StreamWriter(saveDlg.FileName))
                        sw.Write(fileBuilder);
                }
            }

        #endregion

    #endregion
    }
}
