/*
 * Shows the live status of one terrestrial input channel and keeps it current by polling the
 * device. Initialize must run first: it builds the three command objects for the channel, and
 * every later poll reads from them. UpdateValues runs the status command, then the list-status
 * command, and passes their fields to LockFieldsUpdate, ListFieldsUpdate and UpdateMuxSettings.
 * Those three read the shared command objects and the isLock flag. They hop onto the UI thread
 * through Invoke, because polling runs on a worker thread (see ThreadMethod). The service list is
 * refreshed only when the download state enters or leaves state 2.
 */
using System;
using System.Threading;

using System.Windows.Forms;
using System.Drawing;
using BeltaDex.Common;
using BeltaDex.Configuration;
using BeltaDex.Utilities;
using BrariLio;

namespace BeltaDex.Panels
{

	public partial class InSetTer: System.Windows.Forms.UserControl
	{
        /// <summary>
        /// Zero-based channel index set by Initialize; InName and the label shown to users add one.
        /// </summary>
        private int myCh;
        
        private string[] lnbStatus = new string[]{"OK", "ERROR"};

        /// <summary>
        /// Created per channel in Initialize; their last-read fields are what the update methods
        /// and RetrieveService display and test.
        /// </summary>
        private BrariLio.Command.DVBTGetInputStatus statusCommand;
        private BrariLio.Command.GetInputListStatus listStatusCommand;
        private BrariLio.Command.SetServiceAdd addSerCommand;

        /// <summary>
        /// Lock state from the latest status poll, shared by UpdateValues, LockFieldsUpdate and
        /// RetrieveService.
        /// </summary>
        private bool isLock;
        /// <summary>
        /// Download state seen on the previous poll; starts at 0, so a first poll reporting 2
        /// counts as a change.
        /// </summary>
        private byte oldListStatus;

        /// <summary>
        /// Cached privilege from SetPrivilege; it decides whether dragging is enabled once the
        /// tuner locks.
        /// </summary>
        private bool pwStatus;

        /// <summary>
        /// For example, channel 0 gives "IN 1".
        /// </summary>
        public string InName { get { return "IN " + (myCh + 1); } }

        public InSetTer()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

            // Frequency text takes the highlight colour of the vendor selected by
            // Config.VendorCode.
            freqLabel.ForeColor = (BeltaDex.Configuration.ConfigTable.vendorList[BeltaDex.Configuration.Config.VendorCode] as VendorDetail).HighlightColor;
            freqValue.ForeColor = (BeltaDex.Configuration.ConfigTable.vendorList[BeltaDex.Configuration.Config.VendorCode] as VendorDetail).HighlightColor;

            this.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            // The bar widths come from statusPanel.Width, so this setup has to follow
            // InitializeComponent, which sizes the panel.
            levelBar.Parent = statusPanel;
            levelBar.InitializeFull(97, statusPanel.Width - 5, 1, ConfigTable.systemColorRed, ConfigTable.systemColorYellow, ConfigTable.systemColorGreen, ConfigTable.systemColorLightGray, false, 5, 10, "dBuV");
            levelBar.SetFont = 10;
            levelBar.ForceAlignValue = 45;
            levelBar.LowThreshold = 4;
            levelBar.MidThreshold = 2;

            qualBar.InitializeFull(40, statusPanel.Width - 5, 1, ConfigTable.systemColorRed, ConfigTable.systemColorYellow, ConfigTable.systemColorGreen, ConfigTable.systemColorLightGray, false, 5, 10, "dB");
            qualBar.SetFont = 10;
            qualBar.ForceAlignValue = 45;
            
            dnlBar.InitializeFull(100, statusPanel.Width - 5, 1, ConfigTable.systemColorRed, ConfigTable.systemColorYellow, ConfigTable.systemColorGreen, ConfigTable.systemColorLightGray, true, 5, 10, "");
            dnlBar.SetFont = 10;
            dnlBar.ForceAlignValue = 45;
        }

        public void Initialize(int numCh)
        {
            // The status and list-status commands are bound to this channel; the add-service
            // command takes no channel.
            statusCommand = new BrariLio.Command.DVBTGetInputStatus(numCh);
            listStatusCommand = new BrariLio.Command.GetInputListStatus(numCh);
            addSerCommand = new BrariLio.Command.SetServiceAdd();
            myCh = numCh;

            // The label text must contain " -". The character just before it is passed to
            // StringReplacer along with the one-based channel number, e.g. index 3 for text whose
            // " -" starts at position 4.
            int index = panelLabel.Text.IndexOf(" -") - 1;
            panelLabel.Text = UtilityMethods.StringReplacer(panelLabel.Text, (numCh + 1).ToString(), index, 1);
            serList.Initialize(numCh, (numCh + 1).ToString(), true, 0);
            
        }

		public void UpdateValues()
		{
            // On failure the error is reported and the poll stops here, so the display keeps the
            // last good values.
            if (!BrariLio.Command.Command.ExecuteCommand((BrariLio.Command.Command)statusCommand))
            {
                ErrorManager.ErrorMgt(((BrariLio.Command.Command)statusCommand).Generated_error, "UpdateValues");
                return;
            }

            // Lock_tuner is numeric text; any non-zero value counts as locked.
            isLock = Convert.ToBoolean(Convert.ToInt32(statusCommand.Lock_tuner));
            LockFieldsUpdate();

            if (!BrariLio.Command.Command.ExecuteCommand((BrariLio.Command.Command)listStatusCommand))
            {
                ErrorManager.ErrorMgt(((BrariLio.Command.Command)listStatusCommand).Generated_error, "UpdateValues");
                return;
            }

            byte newListStatus = Convert.ToByte(listStatusCommand.Download_state);
            ListFieldsUpdate();
            // The list is refreshed only when the state moves into or out of 2: 1 to 2 refreshes,
            // 2 to 3 refreshes, 0 to 1 does not.
            if (newListStatus != oldListStatus)
            {
                if (oldListStatus == 2 || newListStatus == 2)
                {
                    serList.UpdateValues();
                }
            }

            oldListStatus = newListStatus;

            UpdateMuxSettings();
        }

        public void UpdateInfoList(string[] service, byte action)
        {
            // service[0] carries the channel number; updates meant for other channels are ignored.
            if (Convert.ToByte(service[0]) == myCh)
            {
                serList.ManageActiveServices(service, action);
            }
        }

        public BrariLio.Configuration.InServiceDetail RetrieveService(string id)
        {
            // Polls first so the lock and download checks below use fresh data; if a command
            // fails, the values from the previous poll are checked instead.
            UpdateValues();

            isLock = Convert.ToBoolean(Convert.ToInt32(statusCommand.Lock_tuner));
            byte newListStatus = Convert.ToByte(listStatusCommand.Download_state);

            // A service is returned only while the tuner is locked and the download state is 2;
            // otherwise the caller gets null.
            if (isLock && newListStatus == 2)
            {
                return serList.RetrieveInputService(id);
            }
            else
            {
                return null;
            }
        }

        public void SetPrivilege(bool pwStatus)
        {
            // The tune button and, through pwStatus, drag-and-drop are both governed by this
            // privilege.
            tuneButton.Enabled = pwStatus;
            this.pwStatus = pwStatus;
        }

        private delegate void refreshDelegate();
        private void LockFieldsUpdate()
        {
            // Called from the polling thread, so it re-runs itself on the UI thread via Invoke
            // before touching controls.
            if (rateINvalue.InvokeRequired)
            {
                refreshDelegate d = new refreshDelegate(LockFieldsUpdate);
                this.Invoke(d);
            }
            else
            {
                // Unlocked: meters zeroed, rate and error counts shown as dashes, and dragging
                // blocked whatever the privilege.
                if (!isLock)
                {
                    lockTelltale.Image = Properties.Resources.icon_err_square;
                    lockLabel.BackColor = ConfigTable.systemColorRed;
                    rateINvalue.Text = "-";
                    levelBar.UpdateValues(0d);
                    qualBar.UpdateValues(0d);
                    errorValues.Text = String.Format("BER: -             PER: -");
                    // deshabilita drag and drop
                    serList.DisableDrag = true;
                }
                else
                {
                    lockTelltale.Image = Properties.Resources.icon_ok_square;
                    lockLabel.BackColor = ConfigTable.systemColorGreen;
                    // Integer division truncates, e.g. In_bps "24128" shows "24 Mbps".
                    rateINvalue.Text = (Convert.ToInt32(statusCommand.In_bps) / 1000).ToString() + " Mbps";
                    // Worked example: Level "-4550" gives -4550/100 = -45, so the bar gets 107 -
                    // 45 = 62.
                    int levelct = 107 + Convert.ToInt32(statusCommand.Level) / 100;
                    levelBar.UpdateValues(Convert.ToInt32(levelct));
                    // Quality is divided by 1000 with truncation, e.g. "23500" gives 23.
                    qualBar.UpdateValues(Convert.ToInt32(statusCommand.Quality) / 1000);
                    errorValues.Text = String.Format("BER: {0}    PER: {1} ", statusCommand.Ber, statusCommand.Per);
                    // habilita drag and drop
                    serList.DisableDrag = !pwStatus;
                }
            }
        }

        private void ListFieldsUpdate()
        {
            if (netIdValue.InvokeRequired)
            {
                refreshDelegate d = new refreshDelegate(ListFieldsUpdate);
                this.Invoke(d);
            }
            else
            {
                // The download state doubles as an index into DownloadListStatus, so it must stay
                // within that table.
                dlStatusValue.Text = "- " + ConfigTable.DownloadListStatus[Convert.ToInt32(listStatusCommand.Download_state)];

                // States 0 and 3 clear the IDs and bar, state 1 shows progress only, and state 2
                // also shows network and transport IDs. Any other value leaves these fields
                // unchanged.
                switch (listStatusCommand.Download_state)
                {
                    case "0":
                    case "3":
                        {
                            netIdValue.Text = "-";
                            txIdValue.Text = "-";
                            dnlBar.UpdateValues(0d);
                            break;
                        }
                    case "1":
                        {
                            netIdValue.Text = "-";
                            txIdValue.Text = "-";
                            dnlBar.UpdateValues(Convert.ToInt32(listStatusCommand.Download_perc));
                            break;
                        }
                    case "2":
                        {
                            netIdValue.Text = listStatusCommand.Net_id;
                            txIdValue.Text = listStatusCommand.Transport_id;
                            dnlBar.UpdateValues(Convert.ToInt32(listStatusCommand.Download_perc));
                            break;
                        }

                }
            }
        }


        private void UpdateMuxSettings()
        {
            // Same UI-thread hop as the other updaters, using an early return instead of an else
            // branch.
            if (freqValue.InvokeRequired)
            {
                refreshDelegate d = new refreshDelegate(UpdateMuxSettings);
                this.Invoke(d);
                return;
            }

            // Frequency divided by 1000 and formatted to two decimals, e.g. "474000" gives "474.00
            // MHz".
            freqValue.Text = (Convert.ToDecimal(statusCommand.Frequency) / 1000).ToString(".00") + " MHz";
            // Standard and band are looked up without a "-1" check, so they always need a valid
            // table index.
            standard.Text = ConfigTable.terInStandard[Convert.ToByte(statusCommand.Demod_mode)];

            // "-1" marks a parameter the device does not report; each such field shows "N/A".
            if (!statusCommand.Mapping.Equals("-1"))
            {
                mapping.Text = ConfigTable.terInMapping[Convert.ToByte(statusCommand.Mapping)];
            }
            else
            {
                mapping.Text = "N/A";
            }

            if (!statusCommand.Mode.Equals("-1"))
            {
                modulation.Text = ConfigTable.terInMode[Convert.ToByte(statusCommand.Mode)];
            }
            else
            {
                modulation.Text = "N/A";
            }
            band.Text = ConfigTable.terInBand[Convert.ToByte(statusCommand.Band)];

            if (!statusCommand.Fec.Equals("-1"))
            {
                // Demod_mode "2" selects the T2 FEC table; other modes use the T table.
                if (statusCommand.Demod_mode.Equals("2"))
                {
                    fec.Text = ConfigTable.terInFecT2[Convert.ToByte(statusCommand.Fec)];
                }
                else
                {
                    fec.Text = ConfigTable.terInFecT[Convert.ToByte(statusCommand.Fec)];
                }
            }
            else
            {
                fec.Text = "N/A";
            }

            if (!statusCommand.Guard.Equals("-1"))
            {
                guard.Text = ConfigTable.terInGuard[Convert.ToByte(statusCommand.Guard)];
            }
            else
            {
                guard.Text = "N/A";
            }

            offset.Text = statusCommand.Offset_freq + " Hz";

            if (!statusCommand.Cell_id.Equals("-1"))
            {
                cellId.Text = statusCommand.Cell_id;
            }
            else
            {
                cellId.Text = "N/A";
            }

            if (!statusCommand.In_depth.Equals("-1"))
            {
                // "0" shows disabled; any other reported value shows enabled.
                inDepth.Text = statusCommand.In_depth.Equals("0") == true ? Properties.Resources.StringDisabled : Properties.Resources.StringEnabled;
            }
            else
            {
                inDepth.Text = "N/A";
            }

            if (!statusCommand.Side.Equals("-1"))
            {
                spectrum.Text = ConfigTable.terInSpectrum[Convert.ToByte(statusCommand.Side)];
            }
            else
            {
                spectrum.Text = "N/A";
            }

            if (!statusCommand.Echo.Equals("-1"))
            {
                echo.Text = ConfigTable.terInEcho[Convert.ToByte(statusCommand.Echo)];
            }
            else
            {
                echo.Text = "N/A";
            }

        }

        private void TuneButtonPressed(object sender, System.EventArgs e)
        {
            // Opens the channel list dialog modally for this channel and disposes it once closed.
            InTerChList inputList = new InTerChList(myCh);
            inputList.ShowDialog();
            inputList.Dispose();
        }

		[STAThread]
		static void Main(string[] args)
		{
			// Standalone entry point that connects, hosts one panel for channel 0 in an auto-sized
			// form and polls it on a second thread.
			BrariLio.TcpConnect.TcpCom tcpcom = new BrariLio.TcpConnect.TcpCom();
			if(tcpcom.Connect("192.168.1.79", 10000, false))
			{
				InSetTer panel = new InSetTer();
				panel.Initialize(0);
				Form f = new Form();
				f.Controls.Add(panel);
				f.AutoSize = true;
				f.AutoSizeMode = AutoSizeMode.GrowAndShrink;
				Application.EnableVisualStyles();
				Thread thr = new Thread(new ThreadStart(panel.ThreadMethod));
				thr.Start();
				Application.Run(f);
				// The polling loop never ends by itself, so it is aborted once the form's message
				// loop returns.
				thr.Abort();
			}
		}

		/// <summary>
		/// Polls once a second forever; because it runs off the UI thread, the field updaters must
		/// marshal through Invoke.
		/// </summary>
		private void ThreadMethod()
		{
			while(true)
			{
				UpdateValues();
				Thread.Sleep(1000);
			}
		}
	}
}
