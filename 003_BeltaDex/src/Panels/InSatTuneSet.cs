/*
 * Reads one satellite input's tuning with DVBS GETINPUT while the dialog is built, and writes the
 * edited values back with SETINPUT. The channel and DCSS flag given to the constructor are reused
 * by both commands, and the DCSS controls are shown only when that flag is set. Send closes the
 * dialog only when the unit accepts; on failure the error is logged and the dialog stays open.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using BeltaDex.Common;
using BeltaDex.Configuration;
using BrariLio.Command;

namespace BeltaDex.Panels
{
	/// <summary>
	/// Tunes one satellite input (InSetSat's tune button): reads DVBS GETINPUT when it opens and
	/// sends SETINPUT on send (IF frequency, symbol rate, band, DiSEqC, polarisation, LNB oscillator,
	/// satellite position, and DCSS where the unit offers it); closes only once the unit accepts.
	/// </summary>
	public class InSatTuneSet : Form
	{
		private int thisNumCh;
		private bool dcssAvail;

		private IContainer components = null;
		private GroupBox groupBox1;
		private Label freqLabel;
		private NumericUpDown freqValue;
		private Label symRateLabel;
		private NumericUpDown symRate;
		private Label polLabel;
		private ComboBox polCombo;
		private Label bandLabel;
		private ComboBox bandCombo;
		private Label lnbLabel;
		private NumericUpDown lnbFreq;
		private Label satPosLabel;
		private NumericUpDown satPos;
		private Label diseqLabel;
		private NumericUpDown diseq;
		private Label dcssLabel;
		private NumericUpDown dcss;
		internal Button sendButton;
		private Button cancButton;

		public InSatTuneSet(int ch, bool dcssAvail)
		{
			InitializeComponent();
			Icon = ConfigTable.vendorList[Config.VendorCode].IcoName;
			thisNumCh = ch;
			this.dcssAvail = dcssAvail;
			dcssLabel.Visible = dcss.Visible = dcssAvail;
			polCombo.DataSource = ConfigTable.satInPolarization;
			bandCombo.DataSource = ConfigTable.satInBand;
			DVBSGetInput getInput = new DVBSGetInput(ch, dcssAvail);
			// On failure the dialog opens with the designer values.
			if (!Command.ExecuteCommand(getInput))
			{
				ErrorManager.ErrorMgt(getInput.Generated_error, ".ctor");
				return;
			}
			// NumericUpDown throws when a value falls outside its range: frequency 950..2150,
			// symbol rate 1000..45000, LNB 0..20000, position 0..3600, DiSEqC 0..15, DCSS 0..255.
			freqValue.Value = Convert.ToDecimal(getInput.If_frequency);
			symRate.Value = Convert.ToDecimal(getInput.Sym_rate);
			lnbFreq.Value = Convert.ToDecimal(getInput.Oscillator);
			satPos.Value = Convert.ToDecimal(getInput.Sat_pos);
			diseq.Value = Convert.ToDecimal(getInput.Diseq);
			if (dcssAvail)
				dcss.Value = Convert.ToDecimal(getInput.Dcss);
			// Combo indexes are the device's codes.
			Load += (s, e) =>
			{
				// Runs at Load, and only when the read succeeded; the closure keeps getInput until
				// then. A code beyond a combo list's length makes SelectedIndex throw.
				polCombo.SelectedIndex = Convert.ToInt32(getInput.Polarization);
				bandCombo.SelectedIndex = Convert.ToInt32(getInput.Band);
			};
		}

		private void OkButtonPressed(object sender, EventArgs e)
		{
			DVBSSetInput setInput = new DVBSSetInput(dcssAvail);
			setInput.Channel = thisNumCh.ToString();
			setInput.IfFrequency = freqValue.Value.ToString();
			setInput.Symbol_rate = symRate.Value.ToString();
			// Combo indexes go back as the same device codes they were read as.
			setInput.Band = bandCombo.SelectedIndex.ToString();
			setInput.Diseq = diseq.Value.ToString();
			setInput.Polarization = polCombo.SelectedIndex.ToString();
			setInput.Oscillator = lnbFreq.Value.ToString();
			setInput.Sat_pos = satPos.Value.ToString();
			// DCSS is filled from its control whether or not that control is shown.
			setInput.Dcss = dcss.Value.ToString();
			if (!Command.ExecuteCommand(setInput))
			{
				// No message box is shown here; the dialog simply stays open.
				ErrorManager.ErrorMgt(setInput.Generated_error, "OkButtonPressed");
				return;
			}
			Close();
		}

		private void CancButtonPressed(object sender, EventArgs e)
		{
			Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(InSatTuneSet));
			groupBox1 = new GroupBox();
			freqLabel = new Label();
			freqValue = new NumericUpDown();
			symRateLabel = new Label();
			symRate = new NumericUpDown();
			polLabel = new Label();
			polCombo = new ComboBox();
			bandLabel = new Label();
			bandCombo = new ComboBox();
			lnbLabel = new Label();
			lnbFreq = new NumericUpDown();
			satPosLabel = new Label();
			satPos = new NumericUpDown();
			diseqLabel = new Label();
			diseq = new NumericUpDown();
			dcssLabel = new Label();
			dcss = new NumericUpDown();
			sendButton = new Button();
			cancButton = new Button();
			groupBox1.SuspendLayout();
			freqValue.BeginInit();
			symRate.BeginInit();
			lnbFreq.BeginInit();
			satPos.BeginInit();
			diseq.BeginInit();
			dcss.BeginInit();
			SuspendLayout();
			groupBox1.Controls.Add(dcss);
			groupBox1.Controls.Add(dcssLabel);
			groupBox1.Controls.Add(diseq);
			groupBox1.Controls.Add(diseqLabel);
			groupBox1.Controls.Add(satPos);
			groupBox1.Controls.Add(satPosLabel);
			groupBox1.Controls.Add(lnbFreq);
			groupBox1.Controls.Add(lnbLabel);
			groupBox1.Controls.Add(bandCombo);
			groupBox1.Controls.Add(bandLabel);
			groupBox1.Controls.Add(polCombo);
			groupBox1.Controls.Add(polLabel);
			groupBox1.Controls.Add(symRate);
			groupBox1.Controls.Add(symRateLabel);
			groupBox1.Controls.Add(freqValue);
			groupBox1.Controls.Add(freqLabel);
			resources.ApplyResources(groupBox1, "groupBox1");
			groupBox1.Name = "groupBox1";
			groupBox1.TabStop = false;
			resources.ApplyResources(freqLabel, "freqLabel");
			freqLabel.Name = "freqLabel";
			resources.ApplyResources(freqValue, "freqValue");
			freqValue.Maximum = 2150;
			freqValue.Minimum = 950;
			freqValue.Value = 950;
			freqValue.Name = "freqValue";
			resources.ApplyResources(symRateLabel, "symRateLabel");
			symRateLabel.Name = "symRateLabel";
			resources.ApplyResources(symRate, "symRate");
			symRate.Maximum = 45000;
			symRate.Minimum = 1000;
			symRate.Value = 27500;
			symRate.Name = "symRate";
			resources.ApplyResources(polLabel, "polLabel");
			polLabel.Name = "polLabel";
			polCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			resources.ApplyResources(polCombo, "polCombo");
			polCombo.Name = "polCombo";
			resources.ApplyResources(bandLabel, "bandLabel");
			bandLabel.Name = "bandLabel";
			bandCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			resources.ApplyResources(bandCombo, "bandCombo");
			bandCombo.Name = "bandCombo";
			resources.ApplyResources(lnbLabel, "lnbLabel");
			lnbLabel.Name = "lnbLabel";
			resources.ApplyResources(lnbFreq, "lnbFreq");
			lnbFreq.Maximum = 20000;
			lnbFreq.Value = 9750;
			lnbFreq.Name = "lnbFreq";
			resources.ApplyResources(satPosLabel, "satPosLabel");
			satPosLabel.Name = "satPosLabel";
			resources.ApplyResources(satPos, "satPos");
			satPos.Maximum = 3600;
			satPos.Name = "satPos";
			resources.ApplyResources(diseqLabel, "diseqLabel");
			diseqLabel.Name = "diseqLabel";
			resources.ApplyResources(diseq, "diseq");
			diseq.Maximum = 15;
			diseq.Name = "diseq";
			resources.ApplyResources(dcssLabel, "dcssLabel");
			dcssLabel.Name = "dcssLabel";
			resources.ApplyResources(dcss, "dcss");
			dcss.Maximum = 255;
			dcss.Name = "dcss";
			resources.ApplyResources(sendButton, "sendButton");
			sendButton.Name = "sendButton";
			sendButton.UseVisualStyleBackColor = true;
			sendButton.Click += OkButtonPressed;
			resources.ApplyResources(cancButton, "cancButton");
			cancButton.Name = "cancButton";
			cancButton.UseVisualStyleBackColor = true;
			cancButton.Click += CancButtonPressed;
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(cancButton);
			Controls.Add(sendButton);
			Controls.Add(groupBox1);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			Name = "InSatTuneSet";
			groupBox1.ResumeLayout(false);
			groupBox1.PerformLayout();
			freqValue.EndInit();
			symRate.EndInit();
			lnbFreq.EndInit();
			satPos.EndInit();
			diseq.EndInit();
			dcss.EndInit();
			ResumeLayout(false);
		}
	}
}
