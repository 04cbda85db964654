/*
 * Modal dialog that reads one output's configuration from the device, lets the user edit
 * modulation, roll-off, symbol rate, band, spectrum inversion and attenuation, and writes them
 * back. Initialize must follow construction: it creates the get and set commands for the channel,
 * and RefreshConfig loads the controls. Symbol rate, roll-off and band are linked. Changing the
 * rate reselects the band through BandCalc, and changing band or roll-off recomputes the rate
 * through RateCalc. Each handler detaches the opposite one while it writes, so the two updates do
 * not trigger each other. OK and Apply send every field through SendConfig and raise NewParSet
 * only when the write succeeds.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using BrariLio.TcpConnect;
using BrariLio.Command;
using BeltaDex.Configuration;
using BeltaDex.Common;
using BeltaDex.Utilities;

namespace BeltaDex.Panels
{
	public class DVBCOutSetSubPanel : System.Windows.Forms.Form
	{
		private DVBCSetOutput set_command;
		private DVBCGetOutput get_command;
		private int firstChnum;
		/// <summary>
		/// DefaultClick uses these as the modBox index, the RolloffBox index and the symbol rate.
		/// </summary>
		private int default_mod = 2;
		private int default_rolloff = 1;
		private int default_sym_rate = 6957;
		/// <summary>
		/// Not assigned in this class, so DefaultClick applies their initial false and 0 values.
		/// </summary>
		private bool default_spectrum;
		private byte default_att;
        private byte default_band;
        /// <summary>
        /// Frequency and mask are not editable here; the values last read are passed back unchanged
        /// in every write.
        /// </summary>
        private string freq;
        private string mask;
        /// <summary>
        /// Raised after a successful write so the owner can refresh its display.
        /// </summary>
        public event Common.Common.NotifyEmpty NewParSet;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.ComboBox bandBox;
        private System.Windows.Forms.ComboBox modBox;
        private System.Windows.Forms.NumericUpDown attValue;
        private System.Windows.Forms.ComboBox RolloffBox;
        private System.Windows.Forms.Button default_button;
        private System.Windows.Forms.Label band_label;
        private System.Windows.Forms.CheckBox specInvertEn;
        private System.Windows.Forms.NumericUpDown symRateValue;
        private System.Windows.Forms.CheckBox rateCustomEn;
        private System.Windows.Forms.Label roll_label;
        private System.Windows.Forms.Button cancButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button applyButton;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.PictureBox logoBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox2;
		
		public DVBCOutSetSubPanel()
		{
            //
            // Initialization
            //
            InitializeComponent();
			this.AcceptButton = okButton;
            this.Icon = ConfigTable.vendorList[Config.VendorCode].IcoName;
            this.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
                             | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            // Detached so that binding the DataSources, which selects first items, runs no
            // recalculation before the device values are loaded; RefreshConfig reattaches them.
            RolloffBox.SelectedIndexChanged -= RolloffBox_SelectedIndexChanged;
            symRateValue.ValueChanged -= symRateValue_ValueChanged;
            bandBox.SelectedIndexChanged -= bandBox_SelectedIndexChanged;
            // Fill comboboxes...
            bandBox.DataSource = ConfigTable.terOutBand;
            modBox.DataSource = ConfigTable.dvbcMod;
            RolloffBox.DataSource = ConfigTable.dvbcRollOff;
		}
        /// <summary>Keep initialization data for output commands</summary>
		/// <param name="firstCh">Channel controlled by this command</param>
        public void Initialize (int firstCh)
        {
            firstChnum = firstCh;
            set_command = new DVBCSetOutput();
            get_command = new DVBCGetOutput(firstChnum);
            RefreshConfig ();
        }
        private delegate void refreshDelegate ();
        /// <summary>Set controls from readed values</summary>
        private void RefreshConfig ()
        {
            // Marshals to the UI thread before touching controls.
            if (bandBox.InvokeRequired) {
                Invoke (new refreshDelegate (RefreshConfig));
                return;
            }
            // If the read fails, the handlers stay detached, so band and rate stay unlinked.
            if(!Command.ExecuteCommand(get_command)) {
                ErrorManager.ErrorMgt(get_command.Generated_error, "RefreshConfig");
                return;
            }
            // Roll-off and rate are set before their handlers are attached, and BandCalc then
            // picks the band while bandBox's handler is still off, so the device's symbol rate is
            // not overwritten by RateCalc.
            modBox.SelectedIndex = Int32.Parse(get_command.Modulation);
            RolloffBox.SelectedIndex = Int32.Parse(get_command.Rolloff);
            RolloffBox.SelectedIndexChanged += RolloffBox_SelectedIndexChanged;
            symRateValue.Value = (decimal)Int32.Parse(get_command.Symbol_rate);
            symRateValue.ValueChanged += symRateValue_ValueChanged;
            specInvertEn.Checked = Convert.ToBoolean(Convert.ToInt32(get_command.Spectrum_side));
            attValue.Value = (decimal)Int32.Parse(get_command.Attenuation);
            BandCalc();
            bandBox.SelectedIndexChanged += bandBox_SelectedIndexChanged;
            freq = get_command.Frequency;
            mask = get_command.Mask;
        }
        /// <summary>Send control commands to the device</summary>
		/// <returns>false if error occurred in communication</returns>
        private bool SendConfig()
        {
            set_command.Modulation = modBox.SelectedIndex.ToString ();
            set_command.Rolloff = RolloffBox.SelectedIndex.ToString();
            set_command.Symbol_rate = symRateValue.Value.ToString ();
            // Convert.ToByte of the check state gives "1" or "0".
            set_command.Spectrum_side = Convert.ToByte(specInvertEn.Checked).ToString();
            set_command.Attenuation = attValue.Value.ToString ();
            set_command.Frequency = freq;
            set_command.Channel = firstChnum.ToString();
            set_command.Mask = mask;
            return Command.ExecuteCommand (set_command);
        }
		void CancelClick(object sender, System.EventArgs e)
		{
			Close();
		}
		/// <summary>
		/// Handlers are detached while defaults are written, so the default rate and band are not
		/// recomputed from each other.
		/// </summary>
		void DefaultClick(object sender, System.EventArgs e)
		{
			symRateValue.ValueChanged -= symRateValue_ValueChanged;
			RolloffBox.SelectedIndexChanged -= RolloffBox_SelectedIndexChanged;
			bandBox.SelectedIndexChanged -= bandBox_SelectedIndexChanged;
			modBox.SelectedIndex = default_mod;
			bandBox.SelectedIndex = default_band;
			RolloffBox.SelectedIndex = default_rolloff;
			symRateValue.Value = default_sym_rate;
			// Unchecking disables manual rate entry through RateCustomEnable.
			rateCustomEn.Checked = false;
			attValue.Value = default_att;
			specInvertEn.Checked = default_spectrum;
			symRateValue.ValueChanged += symRateValue_ValueChanged;
			RolloffBox.SelectedIndexChanged += RolloffBox_SelectedIndexChanged;
			bandBox.SelectedIndexChanged += bandBox_SelectedIndexChanged;
			okButton.Focus();
		}
		/// <summary>
		/// The dialog closes whether or not the write succeeded, and NewParSet fires only on
		/// success.
		/// </summary>
		void OkClick(object sender, System.EventArgs e)
		{
            if (!SendConfig()) {
                ErrorManager.ErrorMgt (set_command.Generated_error, "OkClick");
            } else if (NewParSet != null) {
                NewParSet();
            }
			Close();
		}
        /// <summary>
        /// Like OK, but the dialog stays open for further changes.
        /// </summary>
        void ApplyClick(object sender, System.EventArgs e)
        {
            if (!SendConfig())
            {
                ErrorManager.ErrorMgt(set_command.Generated_error, "ApplyClick");
                return;
            }
            if (NewParSet != null)
                NewParSet();
        }
		void RateCustomEnable(object sender, System.EventArgs e)
		{
			symRateValue.Enabled = rateCustomEn.Checked;
		}
		void bandBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            // The index is -1 when BandCalc found no matching band; no rate is derived then.
            if (bandBox.SelectedIndex >= 0) {
                // Choosing a band leaves custom rate mode, because the rate is now derived.
                rateCustomEn.Checked = false;
                symRateValue.ValueChanged -= symRateValue_ValueChanged;
                RateCalc();
                symRateValue.ValueChanged += symRateValue_ValueChanged;
            }
		}
		void symRateValue_ValueChanged(object sender, System.EventArgs e)
		{
            bandBox.SelectedIndexChanged -= bandBox_SelectedIndexChanged;
            BandCalc();
            bandBox.SelectedIndexChanged += bandBox_SelectedIndexChanged;
		}
		void RolloffBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            symRateValue.ValueChanged -= symRateValue_ValueChanged;
			RateCalc();
            symRateValue.ValueChanged += symRateValue_ValueChanged;
		}
		private void BandCalc()
		{
            int sym;
                // Occupied band in whole units: for example, a rate of 6957 with a roll-off factor
                // of 0.15 gives floor(6.957 × 1.15) = 8.
                sym = Convert.ToInt32(Math.Floor(Convert.ToDouble(symRateValue.Value)/1000*(1+ConfigTable.dvbcRollOffValue[RolloffBox.SelectedIndex])));
            // FindString matches items that start with the text and returns -1 if none does, which
            // clears the selection.
            bandBox.SelectedIndex = bandBox.FindString(sym.ToString());
		}
        private void RateCalc ()
        {
            // Inverse of BandCalc, parsing only the first character of the selected item: for
            // example, band "8" with factor 0.15 gives floor(8 / 1.15 × 1000) = 6956.
            if (bandBox.SelectedIndex >= 0)
                symRateValue.Value =
                    (int)Math.Floor((Convert.ToInt32(bandBox.SelectedItem.ToString().Substring(0, 1)) / (1+ConfigTable.dvbcRollOffValue[RolloffBox.SelectedIndex]))*1000);
        }
		/// <summary>
		/// Connects a TcpCom and, only if that succeeds, runs the dialog for channel 0 as the
		/// application's main window.
		/// </summary>
		static void Main(string[] args)
		{
            TcpCom com = new TcpCom();
            if (com.Connect("192.168.1.65", 10000, false)) {
                DVBCOutSetSubPanel setPar = new DVBCOutSetSubPanel();
                setPar.Initialize(0);

                Application.EnableVisualStyles();
                Application.Run(setPar);
            }
		}
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                if (components != null)
                    components.Dispose();
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            System.Windows.Forms.GroupBox groupBox3;
            System.Windows.Forms.GroupBox groupBox21;
            System.Windows.Forms.GroupBox groupBox1;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DVBCOutSetSubPanel));
            this.label2 = new System.Windows.Forms.Label();
            this.attValue = new System.Windows.Forms.NumericUpDown();
            this.specInvertEn = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.symRateValue = new System.Windows.Forms.NumericUpDown();
            this.bandBox = new System.Windows.Forms.ComboBox();
            this.rateCustomEn = new System.Windows.Forms.CheckBox();
            this.RolloffBox = new System.Windows.Forms.ComboBox();
            this.band_label = new System.Windows.Forms.Label();
            this.roll_label = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.applyButton = new System.Windows.Forms.Button();
            this.logoBox = new System.Windows.Forms.PictureBox();
            this.cancButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.modBox = new System.Windows.Forms.ComboBox();
            this.default_button = new System.Windows.Forms.Button();
            groupBox3 = new System.Windows.Forms.GroupBox();
            groupBox21 = new System.Windows.Forms.GroupBox();
            groupBox1 = new System.Windows.Forms.GroupBox();
            groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.attValue)).BeginInit();
            groupBox21.SuspendLayout();
            groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.symRateValue)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logoBox)).BeginInit();
            this.groupBox4.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox3
            // 
            groupBox3.Controls.Add(this.label2);
            groupBox3.Controls.Add(this.attValue);
            resources.ApplyResources(groupBox3, "groupBox3");
            groupBox3.Name = "groupBox3";
            groupBox3.TabStop = false;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // attValue
            // 
            resources.ApplyResources(this.attValue, "attValue");
            this.attValue.BackColor = System.Drawing.Color.White;
            this.attValue.Maximum = new decimal(new int[] {20, 0, 0, 0});
            this.attValue.Name = "attValue";
            // 
            // groupBox21
            // 
            groupBox21.Controls.Add(this.specInvertEn);
            resources.ApplyResources(groupBox21, "groupBox21");
            groupBox21.Name = "groupBox21";
            groupBox21.TabStop = false;
            // 
            // specInvertEn
            // 
            resources.ApplyResources(this.specInvertEn, "specInvertEn");
            this.specInvertEn.Name = "specInvertEn";
            this.specInvertEn.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(this.label4);
            groupBox1.Controls.Add(this.label3);
            groupBox1.Controls.Add(this.symRateValue);
            groupBox1.Controls.Add(this.bandBox);
            groupBox1.Controls.Add(this.rateCustomEn);
            groupBox1.Controls.Add(this.RolloffBox);
            groupBox1.Controls.Add(this.band_label);
            groupBox1.Controls.Add(this.roll_label);
            resources.ApplyResources(groupBox1, "groupBox1");
            groupBox1.Name = "groupBox1";
            groupBox1.TabStop = false;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // symRateValue
            // 
            this.symRateValue.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.symRateValue, "symRateValue");
            this.symRateValue.Maximum = new decimal(new int[] {7200, 0, 0, 0});
            this.symRateValue.Minimum = new decimal(new int[] {870, 0, 0, 0});
            this.symRateValue.Name = "symRateValue";
            this.symRateValue.Value = new decimal(new int[] {7200, 0, 0, 0});
            this.symRateValue.ValueChanged += new System.EventHandler(this.symRateValue_ValueChanged);
            // 
            // bandBox
            // 
            this.bandBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.bandBox.FormattingEnabled = true;
            resources.ApplyResources(this.bandBox, "bandBox");
            this.bandBox.Name = "bandBox";
            this.bandBox.SelectedIndexChanged += new System.EventHandler(this.bandBox_SelectedIndexChanged);
            // 
            // rateCustomEn
            // 
            resources.ApplyResources(this.rateCustomEn, "rateCustomEn");
            this.rateCustomEn.Name = "rateCustomEn";
            this.rateCustomEn.UseVisualStyleBackColor = true;
            this.rateCustomEn.CheckedChanged += new System.EventHandler(this.RateCustomEnable);
            // 
            // RolloffBox
            // 
            resources.ApplyResources(this.RolloffBox, "RolloffBox");
            this.RolloffBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.RolloffBox.FormattingEnabled = true;
            this.RolloffBox.Name = "RolloffBox";
            this.RolloffBox.SelectedIndexChanged += new System.EventHandler(this.RolloffBox_SelectedIndexChanged);
            // 
            // band_label
            // 
            resources.ApplyResources(this.band_label, "band_label");
            this.band_label.Name = "band_label";
            // 
            // roll_label
            // 
            resources.ApplyResources(this.roll_label, "roll_label");
            this.roll_label.Name = "roll_label";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.applyButton);
            this.panel1.Controls.Add(this.logoBox);
            this.panel1.Controls.Add(this.cancButton);
            this.panel1.Controls.Add(this.okButton);
            this.panel1.Controls.Add(this.groupBox4);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // applyButton
            // 
            resources.ApplyResources(this.applyButton, "applyButton");
            this.applyButton.Name = "applyButton";
            this.applyButton.UseVisualStyleBackColor = true;
            this.applyButton.Click += new System.EventHandler(this.ApplyClick);
            // 
            // logoBox
            // 
            this.logoBox.BackColor = System.Drawing.SystemColors.Info;
            this.logoBox.Image = global::BeltaDex.Properties.Resources.settings_big;
            resources.ApplyResources(this.logoBox, "logoBox");
            this.logoBox.Name = "logoBox";
            this.logoBox.TabStop = false;
            // 
            // cancButton
            // 
            resources.ApplyResources(this.cancButton, "cancButton");
            this.cancButton.Name = "cancButton";
            this.cancButton.UseVisualStyleBackColor = true;
            this.cancButton.Click += new System.EventHandler(this.CancelClick);
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.OkClick);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.groupBox2);
            this.groupBox4.Controls.Add(groupBox3);
            this.groupBox4.Controls.Add(this.default_button);
            this.groupBox4.Controls.Add(groupBox21);
            this.groupBox4.Controls.Add(groupBox1);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.modBox);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // modBox
            // 
            this.modBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.modBox.FormattingEnabled = true;
            resources.ApplyResources(this.modBox, "modBox");
            this.modBox.Name = "modBox";
            // 
            // default_button
            // 
            resources.ApplyResources(this.default_button, "default_button");
            this.default_button.Name = "default_button";
            this.default_button.UseVisualStyleBackColor = true;
            this.default_button.Click += new System.EventHandler(this.DefaultClick);
            // 
            // DVBCOutSetSubPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DVBCOutSetSubPanel";
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.attValue)).EndInit();
            groupBox21.ResumeLayout(false);
            groupBox21.PerformLayout();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.symRateValue)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logoBox)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
	}
}
