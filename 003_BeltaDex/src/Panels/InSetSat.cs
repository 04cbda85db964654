/*
 * Shows one satellite input's tab. Initialize must run first: it builds the two reusable status
 * commands for the channel and puts the input number in the title. Each UpdateValues call reads
 * tuner status, then list status, and refreshes the labels and bars on the UI thread through
 * Invoke. It also reloads the service list when the download state enters or leaves 2.
 * RetrieveService polls again and hands out a service only from a locked tuner with a complete
 * list. SetPrivilege gates the three dialog buttons and service dragging.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BeltaDex.Common;
using BeltaDex.Configuration;
using BeltaDex.Properties;
using BrariLio.Command;
using BrariLio.Configuration;
using MPPAdmin.Components;

namespace BeltaDex.Panels
{
	/// <summary>
	/// The satellite input tab, shaped like InSetTer and InSetIp: tuner status (DVBS GETINPUTSTATUS),
	/// list status (GETINPUTLISTSTATUS) and the input's services; its buttons open the tuning dialog
	/// (InSatTuneSet: GETINPUT / SETINPUT), the multistream one (InSatMisSet) and the T2-MI one
	/// (InSatT2MiSet). Input codes 2, 4 and 7 all get this panel; nothing in the files tells them apart.
	/// </summary>
	public class InSetSat : UserControl
	{
		/// <summary>
		/// Lets the field updaters re-run themselves on the UI thread.
		/// </summary>
		private delegate void refreshDelegate();

		/// <summary>
		/// Zero-based input number, shown one-based; in InName, 0 gives "IN 1".
		/// </summary>
		private int myCh;
		private bool dcssAvail;
		/// <summary>
		/// Built once in Initialize and reused; the last answer stays in them for
		/// StatusFieldsUpdate, ListFieldsUpdate and RetrieveService.
		/// </summary>
		private DVBSGetInputStatus statusCommand;
		private GetInputListStatus listStatusCommand;
		private bool isLock;
		/// <summary>
		/// Starts at 0, so a list that is already complete at the first poll triggers a reload.
		/// </summary>
		private byte oldListStatus;
		/// <summary>
		/// Last SetPrivilege value; dragging from a locked tuner's list follows it.
		/// </summary>
		private bool pwStatus;

		private IContainer components = null;
		private Panel panel1;
		private Label panelLabel;
		private Button tuneButton;
		private Button misButton;
		private Button t2miButton;
		private Label label1;
		internal ServiceList serList;
		private Panel statusPanel;
		private PictureBox lockTelltale;
		private Label lockLabel;
		private Label freqLabel;
		private Label freqValue;
		private Label lnbLabel;
		private Label lnbValue;
		private Label levelLabel;
		private ProgBar levelBar;
		private Label qualLabel;
		private ProgBar qualBar;
		private Label errorValues;
		private Label standardLabel;
		private Label standard;
		private Label fecLabel;
		private Label fec;
		private Label modLabel;
		private Label modulation;
		private Label rollOffLabel;
		private Label rollOff;
		private Label spectrumLabel;
		private Label spectrum;
		private Label rateLabel;
		private Label rateINvalue;
		private Label netIdLabel;
		private Label netIdValue;
		private Label txIdLabel;
		private Label txIdValue;
		private Label dlStatusValue;
		private ProgBar dnlBar;

		public string InName { get { return "IN " + (myCh + 1); } }

		public InSetSat()
		{
			InitializeComponent();
			Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			freqValue.ForeColor = ConfigTable.vendorList[Configuration.Config.VendorCode].HighlightColor;
			// Level and quality as InSetTer shows them: dBuV and dB.
			levelBar.InitializeFull(97, levelBar.Width, 1, ConfigTable.systemColorRed, ConfigTable.systemColorYellow, ConfigTable.systemColorGreen, ConfigTable.systemColorLightGray, false, 5, 10, "dBuV");
			levelBar.LowThreshold = 4;
			levelBar.MidThreshold = 2;
			qualBar.InitializeFull(40, qualBar.Width, 1, ConfigTable.systemColorRed, ConfigTable.systemColorYellow, ConfigTable.systemColorGreen, ConfigTable.systemColorLightGray, false, 5, 10, "dB");
			// The download bar runs to 100, the percentage that ListFieldsUpdate passes.
			dnlBar.InitializeFull(100, dnlBar.Width, 1, ConfigTable.systemColorRed, ConfigTable.systemColorYellow, ConfigTable.systemColorGreen, ConfigTable.systemColorLightGray, true, 5, 10, "");
		}

		public void Initialize(int numCh, byte inType, bool dcss)
		{
			statusCommand = new DVBSGetInputStatus(numCh);
			listStatusCommand = new GetInputListStatus(numCh);
			myCh = numCh;
			dcssAvail = dcss;
			// As InSetTer: the character before " -" becomes the 1-based input number.
			int index = panelLabel.Text.IndexOf(" -") - 1;
			// E.g. "IN x - SAT" with numCh 0: " -" is at index 4, so the x at index 3 becomes "1".
			panelLabel.Text = UtilityMethods.StringReplacer(panelLabel.Text, (numCh + 1).ToString(), index, 1);
			serList.Initialize(numCh, (numCh + 1).ToString(), true, 0);
		}

		public void UpdateValues()
		{
			// A failed status read also skips the list read, and all fields keep their previous
			// values.
			if (!Command.ExecuteCommand(statusCommand))
			{
				ErrorManager.ErrorMgt(statusCommand.Generated_error, "UpdateValues");
				return;
			}
			// Lock_tuner is parsed as an integer, and any non-zero value counts as locked.
			isLock = Convert.ToBoolean(Convert.ToInt32(statusCommand.Lock_tuner));
			StatusFieldsUpdate();

			if (!Command.ExecuteCommand(listStatusCommand))
			{
				ErrorManager.ErrorMgt(listStatusCommand.Generated_error, "UpdateValues");
				return;
			}
			// E.g. 1 then 2 reloads the list, 2 then 2 does not, and 2 then 0 reloads it again.
			byte newListStatus = Convert.ToByte(listStatusCommand.Download_state);
			ListFieldsUpdate();
			// As on the other input tabs: reloaded when the download state enters or leaves 2.
			if (newListStatus != oldListStatus && (oldListStatus == 2 || newListStatus == 2))
				serList.UpdateValues();
			oldListStatus = newListStatus;
		}

		public void UpdateInfoList(string[] service, byte action)
		{
			// service[0] is compared with this tab's zero-based input, so other inputs' updates
			// are ignored.
			if (Convert.ToByte(service[0]) == myCh)
				serList.ManageActiveServices(service, action);
		}

		public InServiceDetail RetrieveService(string id)
		{
			// Polled first so that lock and list state are current; if that poll fails, the
			// previous values decide.
			UpdateValues();
			// Only a locked tuner with a completed list gives its services.
			if (isLock && Convert.ToByte(listStatusCommand.Download_state) == 2)
				return serList.RetrieveInputService(id);
			return null;
		}

		/// <summary>
		/// Also stored, so the next locked status update enables or disables dragging.
		/// </summary>
		public void SetPrivilege(bool pwStatus)
		{
			tuneButton.Enabled = pwStatus;
			misButton.Enabled = pwStatus;
			t2miButton.Enabled = pwStatus;
			this.pwStatus = pwStatus;
		}

		/// <summary>The table's entry for a device code, "N/A" for -1 or a code it lacks.</summary>
		private static string TableValue(string[] table, string code)
		{
			int i;
			// E.g. "1" gives table[1], while "-1", "x" or a code equal to the table length give
			// "N/A".
			return int.TryParse(code, out i) && i >= 0 && i < table.Length ? table[i] : "N/A";
		}

		private void StatusFieldsUpdate()
		{
			// When called from another thread, it re-runs itself on the UI thread through Invoke
			// and stops there.
			if (freqValue.InvokeRequired)
			{
				Invoke(new refreshDelegate(StatusFieldsUpdate));
				return;
			}
			lnbValue.Text = TableValue(ConfigTable.satInLnbStatus, statusCommand.Lnb_status);
			// Frequency and symbol rate are shown whether or not the tuner is locked.
			freqValue.Text = statusCommand.If_frequency + " MHz - " + statusCommand.Sym_rate + " kS/s";
			// When unlocked, every reading is cleared to a dash or zero, and dragging is off
			// regardless of privilege.
			if (!isLock)
			{
				lockTelltale.Image = Resources.icon_err_square;
				lockLabel.BackColor = ConfigTable.systemColorRed;
				rateINvalue.Text = "-";
				levelBar.UpdateValues(0d);
				qualBar.UpdateValues(0d);
				errorValues.Text = "BER: -             PER: -";
				standard.Text = fec.Text = modulation.Text = rollOff.Text = spectrum.Text = "-";
				serList.DisableDrag = true;
				return;
			}
			lockTelltale.Image = Resources.icon_ok_square;
			lockLabel.BackColor = ConfigTable.systemColorGreen;
			// Same units as the terrestrial tuner: kbps, hundredths of dB (offset 107 to dBuV), thousandths of dB.
			rateINvalue.Text = (Convert.ToInt32(statusCommand.Bps_speed) / 1000) + " Mbps";
			// Integer division truncates toward zero: Bps_speed 38000 gives "38 Mbps", Level -4500
			// gives 107 - 45 = 62, and Quality 12500 gives 12.
			levelBar.UpdateValues(107 + Convert.ToInt32(statusCommand.Level) / 100);
			qualBar.UpdateValues(Convert.ToInt32(statusCommand.Quality) / 1000);
			errorValues.Text = String.Format("BER: {0}    PER: {1} ", statusCommand.Ber, statusCommand.Per);
			standard.Text = TableValue(ConfigTable.satInStandard, statusCommand.Standard);
			fec.Text = TableValue(ConfigTable.satInFec, statusCommand.Fec);
			modulation.Text = TableValue(ConfigTable.satInModulation, statusCommand.Modulation);
			rollOff.Text = TableValue(ConfigTable.satInRollOff, statusCommand.Roll_off);
			spectrum.Text = TableValue(ConfigTable.terInSpectrum, statusCommand.Spectrum_side);
			// Dragging is allowed only with both a lock and privilege.
			serList.DisableDrag = !pwStatus;
		}

		private void ListFieldsUpdate()
		{
			if (netIdValue.InvokeRequired)
			{
				Invoke(new refreshDelegate(ListFieldsUpdate));
				return;
			}
			string state = listStatusCommand.Download_state;
			dlStatusValue.Text = "- " + TableValue(ConfigTable.DownloadListStatus, state);
			// Network and transport ids are shown only for state "2"; the percentage only for "1"
			// or "2", and 0 otherwise.
			netIdValue.Text = state == "2" ? listStatusCommand.Net_id : "-";
			txIdValue.Text = state == "2" ? listStatusCommand.Transport_id : "-";
			dnlBar.UpdateValues(state == "1" || state == "2" ? Convert.ToInt32(listStatusCommand.Download_perc) : 0);
		}

		private void TuneButtonPressed(object sender, EventArgs e)
		{
			// Modal, with this input's channel and DCSS flag; disposed once it closes.
			InSatTuneSet tune = new InSatTuneSet(myCh, dcssAvail);
			tune.ShowDialog();
			tune.Dispose();
		}

		private void MisButtonPressed(object sender, EventArgs e)
		{
			InSatMisSet mis = new InSatMisSet(myCh);
			mis.ShowDialog();
			mis.Dispose();
		}

		private void T2miButtonPressed(object sender, EventArgs e)
		{
			InSatT2MiSet t2mi = new InSatT2MiSet(myCh);
			t2mi.ShowDialog();
			t2mi.Dispose();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(InSetSat));
			panel1 = new Panel();
			panelLabel = new Label();
			tuneButton = new Button();
			misButton = new Button();
			t2miButton = new Button();
			label1 = new Label();
			serList = new ServiceList();
			statusPanel = new Panel();
			lockTelltale = new PictureBox();
			lockLabel = new Label();
			freqLabel = new Label();
			freqValue = new Label();
			lnbLabel = new Label();
			lnbValue = new Label();
			levelLabel = new Label();
			levelBar = new ProgBar();
			qualLabel = new Label();
			qualBar = new ProgBar();
			errorValues = new Label();
			standardLabel = new Label();
			standard = new Label();
			fecLabel = new Label();
			fec = new Label();
			modLabel = new Label();
			modulation = new Label();
			rollOffLabel = new Label();
			rollOff = new Label();
			spectrumLabel = new Label();
			spectrum = new Label();
			rateLabel = new Label();
			rateINvalue = new Label();
			netIdLabel = new Label();
			netIdValue = new Label();
			txIdLabel = new Label();
			txIdValue = new Label();
			dlStatusValue = new Label();
			dnlBar = new ProgBar();
			panel1.SuspendLayout();
			statusPanel.SuspendLayout();
			((ISupportInitialize)lockTelltale).BeginInit();
			SuspendLayout();
			panel1.BorderStyle = BorderStyle.FixedSingle;
			panel1.Controls.Add(statusPanel);
			panel1.Controls.Add(serList);
			panel1.Controls.Add(label1);
			panel1.Controls.Add(t2miButton);
			panel1.Controls.Add(misButton);
			panel1.Controls.Add(tuneButton);
			panel1.Controls.Add(panelLabel);
			resources.ApplyResources(panel1, "panel1");
			panel1.Name = "panel1";
			resources.ApplyResources(panelLabel, "panelLabel");
			panelLabel.Name = "panelLabel";
			resources.ApplyResources(tuneButton, "tuneButton");
			tuneButton.Image = Resources.settings_res;
			tuneButton.Name = "tuneButton";
			tuneButton.UseVisualStyleBackColor = true;
			tuneButton.Click += TuneButtonPressed;
			resources.ApplyResources(misButton, "misButton");
			misButton.Image = Resources.multistream;
			misButton.Name = "misButton";
			misButton.UseVisualStyleBackColor = true;
			misButton.Click += MisButtonPressed;
			resources.ApplyResources(t2miButton, "t2miButton");
			t2miButton.Image = Resources.t2mi;
			t2miButton.Name = "t2miButton";
			t2miButton.UseVisualStyleBackColor = true;
			t2miButton.Click += T2miButtonPressed;
			resources.ApplyResources(label1, "label1");
			label1.Name = "label1";
			resources.ApplyResources(serList, "serList");
			serList.Name = "serList";
			serList.TabStop = false;
			statusPanel.BackColor = SystemColors.ControlLightLight;
			statusPanel.Controls.Add(dnlBar);
			statusPanel.Controls.Add(dlStatusValue);
			statusPanel.Controls.Add(txIdValue);
			statusPanel.Controls.Add(txIdLabel);
			statusPanel.Controls.Add(netIdValue);
			statusPanel.Controls.Add(netIdLabel);
			statusPanel.Controls.Add(rateINvalue);
			statusPanel.Controls.Add(rateLabel);
			statusPanel.Controls.Add(spectrum);
			statusPanel.Controls.Add(spectrumLabel);
			statusPanel.Controls.Add(rollOff);
			statusPanel.Controls.Add(rollOffLabel);
			statusPanel.Controls.Add(modulation);
			statusPanel.Controls.Add(modLabel);
			statusPanel.Controls.Add(fec);
			statusPanel.Controls.Add(fecLabel);
			statusPanel.Controls.Add(standard);
			statusPanel.Controls.Add(standardLabel);
			statusPanel.Controls.Add(errorValues);
			statusPanel.Controls.Add(qualBar);
			statusPanel.Controls.Add(qualLabel);
			statusPanel.Controls.Add(levelBar);
			statusPanel.Controls.Add(levelLabel);
			statusPanel.Controls.Add(lnbValue);
			statusPanel.Controls.Add(lnbLabel);
			statusPanel.Controls.Add(freqValue);
			statusPanel.Controls.Add(freqLabel);
			statusPanel.Controls.Add(lockLabel);
			statusPanel.Controls.Add(lockTelltale);
			resources.ApplyResources(statusPanel, "statusPanel");
			statusPanel.Name = "statusPanel";
			lockTelltale.Image = Resources.icon_ok_square;
			resources.ApplyResources(lockTelltale, "lockTelltale");
			lockTelltale.Name = "lockTelltale";
			lockTelltale.TabStop = false;
			resources.ApplyResources(lockLabel, "lockLabel");
			lockLabel.ForeColor = Color.White;
			lockLabel.Name = "lockLabel";
			resources.ApplyResources(freqLabel, "freqLabel");
			freqLabel.Name = "freqLabel";
			resources.ApplyResources(freqValue, "freqValue");
			freqValue.Name = "freqValue";
			resources.ApplyResources(lnbLabel, "lnbLabel");
			lnbLabel.Name = "lnbLabel";
			resources.ApplyResources(lnbValue, "lnbValue");
			lnbValue.Name = "lnbValue";
			resources.ApplyResources(levelLabel, "levelLabel");
			levelLabel.Name = "levelLabel";
			resources.ApplyResources(levelBar, "levelBar");
			levelBar.Name = "levelBar";
			levelBar.TabStop = false;
			resources.ApplyResources(qualLabel, "qualLabel");
			qualLabel.Name = "qualLabel";
			resources.ApplyResources(qualBar, "qualBar");
			qualBar.Name = "qualBar";
			qualBar.TabStop = false;
			resources.ApplyResources(errorValues, "errorValues");
			errorValues.Name = "errorValues";
			resources.ApplyResources(standardLabel, "standardLabel");
			standardLabel.Name = "standardLabel";
			resources.ApplyResources(standard, "standard");
			standard.Name = "standard";
			resources.ApplyResources(fecLabel, "fecLabel");
			fecLabel.Name = "fecLabel";
			resources.ApplyResources(fec, "fec");
			fec.Name = "fec";
			resources.ApplyResources(modLabel, "modLabel");
			modLabel.Name = "modLabel";
			resources.ApplyResources(modulation, "modulation");
			modulation.Name = "modulation";
			resources.ApplyResources(rollOffLabel, "rollOffLabel");
			rollOffLabel.Name = "rollOffLabel";
			resources.ApplyResources(rollOff, "rollOff");
			rollOff.Name = "rollOff";
			resources.ApplyResources(spectrumLabel, "spectrumLabel");
			spectrumLabel.Name = "spectrumLabel";
			resources.ApplyResources(spectrum, "spectrum");
			spectrum.Name = "spectrum";
			resources.ApplyResources(rateLabel, "rateLabel");
			rateLabel.Name = "rateLabel";
			resources.ApplyResources(rateINvalue, "rateINvalue");
			rateINvalue.Name = "rateINvalue";
			resources.ApplyResources(netIdLabel, "netIdLabel");
			netIdLabel.Name = "netIdLabel";
			resources.ApplyResources(netIdValue, "netIdValue");
			netIdValue.Name = "netIdValue";
			resources.ApplyResources(txIdLabel, "txIdLabel");
			txIdLabel.Name = "txIdLabel";
			resources.ApplyResources(txIdValue, "txIdValue");
			txIdValue.Name = "txIdValue";
			resources.ApplyResources(dlStatusValue, "dlStatusValue");
			dlStatusValue.Name = "dlStatusValue";
			resources.ApplyResources(dnlBar, "dnlBar");
			dnlBar.Name = "dnlBar";
			dnlBar.TabStop = false;
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(panel1);
			Name = "InSetSat";
			panel1.ResumeLayout(false);
			panel1.PerformLayout();
			statusPanel.ResumeLayout(false);
			statusPanel.PerformLayout();
			((ISupportInitialize)lockTelltale).EndInit();
			ResumeLayout(false);
		}
	}
}
