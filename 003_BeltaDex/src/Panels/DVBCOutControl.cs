/*
 * Shows the current settings of one device output and lets the user change its attenuation
 * directly, or open a dialog for the other parameters. Initialize creates the read command for the
 * output number and must run before UpdateValues. UpdateValues executes that command, derives the
 * occupied band from symbol rate and roll-off, and caches band, frequency and mask for the public
 * getters before filling the labels through UpdateGraphics. Moving the slider writes a full output
 * configuration rebuilt from the last values read. The edit button opens DVBCOutSetSubPanel and
 * refreshes this panel when that dialog reports a successful write.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using BrariLio.Command;
using BeltaDex.Common;
using BeltaDex.Configuration;
using BeltaDex.Utilities;

namespace BeltaDex.Panels
{
    public class DVBCOutControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Read command for this output; after a successful UpdateValues its properties hold the
        /// last device values, which UpdateGraphics and AttbarScroll reuse.
        /// </summary>
        private DVBCGetOutput getCmd;
        private int thisOut;
        /// <summary>
        /// Band, frequency and mask stay null until UpdateValues has succeeded once.
        /// </summary>
        private string band;
        private string frequency;
        private string mask;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private MPPAdmin.Components.CustomGroupBox customGroupBox3;
        private System.Windows.Forms.Label attValue;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TrackBar attbar;
        private MPPAdmin.Components.CustomGroupBox customGroupBox1;
        private BeltaDex.Utilities.CustomPanel customPanel1;
        private System.Windows.Forms.Button editButton;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label rolloffValue;
        private System.Windows.Forms.Label constValue;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label rate_label;
        private System.Windows.Forms.Label mod_label;
        private System.Windows.Forms.Label rolloff_label;
        private System.Windows.Forms.Label panelLabel;
        private System.Windows.Forms.Label rateValue;
        private System.Windows.Forms.Label spectrumValue;
        public string Band {
            get {
                return band;
            }
        }
        public string Frequency {
            get {
                return frequency;
            }
        }
        public string Mask {
            get {
                return mask;
            }
        }
        public DVBCOutControl()
        {
            InitializeComponent();
            this.Dock = DockStyle.Fill;
        }
        public void Initialize(int outNum)
        {
            getCmd = new DVBCGetOutput(outNum);
            thisOut = outNum;
        }
        /// <summary>
        /// Enable/disable controls depending on privilege
        /// </summary>
        /// <param name="pwStatus">privilege status</param>
        public void SetPrivilege(bool pwStatus)
        {
            editButton.Enabled = pwStatus;
            attbar.Enabled = pwStatus;
        }
        /// <summary>
        /// Initiate a refresh of all values in the panel
        /// </summary>
        public void UpdateValues()
        {
            // On a failed read the cached values and labels are left as they were.
            if (!Command.ExecuteCommand(getCmd)) {
                ErrorManager.ErrorMgt(getCmd.Generated_error, "UpdateValues");
                return;
            }
            int sym;
            // Symbol rate divided by 1000, times one plus the roll-off factor the index selects;
            // for example, 6957 with a factor of 0.15 gives 8.00055, which Convert.ToInt32 rounds
            // to 8.
            sym = Convert.ToInt32(Convert.ToDouble(getCmd.Symbol_rate)/1000*(1+ConfigTable.dvbcRollOffValue[Convert.ToByte(getCmd.Rolloff)]));
            band = sym.ToString();
            frequency = getCmd.Frequency;
            mask = getCmd.Mask;
            UpdateGraphics();
        }
        private delegate void refreshDelegate ();
        private void UpdateGraphics()
        {
            // Off the UI thread, the whole refresh, read included, is re-run on the UI thread
            // through UpdateValues.
            if(rolloffValue.InvokeRequired) {
                Invoke(new refreshDelegate(UpdateValues));
                return;
            }
            // The device reports roll-off, modulation and spectrum side as index strings into the
            // ConfigTable name arrays; int.Parse throws if one is not a number.
            rolloffValue.Text = ConfigTable.dvbcRollOff[int.Parse(getCmd.Rolloff)];
            constValue.Text = ConfigTable.dvbcMod[int.Parse(getCmd.Modulation)];
            rateValue.Text = getCmd.Symbol_rate + " ksym/s";
            spectrumValue.Text = ConfigTable.EnableString[int.Parse(getCmd.Spectrum_side)];
            attValue.Text = getCmd.Attenuation;
            // TrackBar.Value throws if the reported attenuation lies outside the bar's 0 to 20
            // range.
            attbar.Value = Convert.ToInt32(getCmd.Attenuation);
        }
		/// <summary>
		/// The set command needs every parameter, so all except attenuation are copied from the
		/// last read, and attenuation comes from the slider.
		/// </summary>
		void AttbarScroll(object sender, System.EventArgs e)
		{
            // set new value in TP
            DVBCSetOutput syncSet = new DVBCSetOutput();
            syncSet.Channel =  thisOut.ToString();
            syncSet.Frequency = getCmd.Frequency;
            syncSet.Mask = getCmd.Mask;
            syncSet.Modulation = getCmd.Modulation;
            syncSet.Rolloff = getCmd.Rolloff;
            syncSet.Symbol_rate = getCmd.Symbol_rate;
            syncSet.Spectrum_side = getCmd.Spectrum_side;
            syncSet.Attenuation = attbar.Value.ToString();
            if (!Command.ExecuteCommand(syncSet)) {
                ErrorManager.ErrorMgt(syncSet.Generated_error, "AttbarScroll");
                return;
            }
			// The label changes only after the device accepted the value.
			attValue.Text = attbar.Value.ToString();
		}
		/// <summary>
		/// Opens the parameter dialog modally; its NewParSet event triggers a fresh read here
		/// through ParVariationhandler.
		/// </summary>
		void ChangeParClick(object sender, System.EventArgs e)
		{
            DVBCOutSetSubPanel dvbcSet = new DVBCOutSetSubPanel();
            dvbcSet.StartPosition = FormStartPosition.CenterParent;
            dvbcSet.Initialize(thisOut);
            dvbcSet.NewParSet += ParVariationhandler;
            dvbcSet.ShowDialog();
            // ShowDialog does not dispose the form, so it is disposed here once the dialog closes.
            dvbcSet.Dispose();
		}
        private void ParVariationhandler()
        {
            UpdateValues();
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DVBCOutControl));
            this.panel1 = new System.Windows.Forms.Panel();
            this.customGroupBox3 = new MPPAdmin.Components.CustomGroupBox();
            this.attValue = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.attbar = new System.Windows.Forms.TrackBar();
            this.customGroupBox1 = new MPPAdmin.Components.CustomGroupBox();
            this.panelLabel = new System.Windows.Forms.Label();
            this.customPanel1 = new BeltaDex.Utilities.CustomPanel();
            this.editButton = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.rateValue = new System.Windows.Forms.Label();
            this.spectrumValue = new System.Windows.Forms.Label();
            this.rolloffValue = new System.Windows.Forms.Label();
            this.constValue = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.rate_label = new System.Windows.Forms.Label();
            this.mod_label = new System.Windows.Forms.Label();
            this.rolloff_label = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.customGroupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.attbar)).BeginInit();
            this.customGroupBox1.SuspendLayout();
            this.customPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.customGroupBox3);
            this.panel1.Controls.Add(this.customGroupBox1);
            this.panel1.Name = "panel1";
            // 
            // customGroupBox3
            // 
            resources.ApplyResources(this.customGroupBox3, "customGroupBox3");
            this.customGroupBox3.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.customGroupBox3.BorderColorLight = System.Drawing.SystemColors.ControlLightLight;
            this.customGroupBox3.BorderRadius = 2;
            this.customGroupBox3.Controls.Add(this.attValue);
            this.customGroupBox3.Controls.Add(this.label3);
            this.customGroupBox3.Controls.Add(this.label6);
            this.customGroupBox3.Controls.Add(this.attbar);
            this.customGroupBox3.Name = "customGroupBox3";
            this.customGroupBox3.TabStop = false;
            // 
            // attValue
            // 
            resources.ApplyResources(this.attValue, "attValue");
            this.attValue.BackColor = System.Drawing.Color.Transparent;
            this.attValue.Name = "attValue";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // attbar
            // 
            resources.ApplyResources(this.attbar, "attbar");
            this.attbar.Maximum = 20;
            this.attbar.Name = "attbar";
            this.attbar.Scroll += new System.EventHandler(this.AttbarScroll);
            // 
            // customGroupBox1
            // 
            resources.ApplyResources(this.customGroupBox1, "customGroupBox1");
            this.customGroupBox1.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.customGroupBox1.BorderColorLight = System.Drawing.SystemColors.ControlLightLight;
            this.customGroupBox1.BorderRadius = 2;
            this.customGroupBox1.Controls.Add(this.panelLabel);
            this.customGroupBox1.Controls.Add(this.customPanel1);
            this.customGroupBox1.Name = "customGroupBox1";
            this.customGroupBox1.TabStop = false;
            // 
            // panelLabel
            // 
            resources.ApplyResources(this.panelLabel, "panelLabel");
            this.panelLabel.Name = "panelLabel";
            // 
            // customPanel1
            // 
            resources.ApplyResources(this.customPanel1, "customPanel1");
            this.customPanel1.Color1Shade = System.Drawing.Color.White;
            this.customPanel1.Color2Shade = System.Drawing.Color.Black;
            this.customPanel1.Controls.Add(this.editButton);
            this.customPanel1.Controls.Add(this.panel2);
            this.customPanel1.Name = "customPanel1";
            this.customPanel1.PaintShadedBck = true;
            this.customPanel1.PaintShadow = true;
            // 
            // editButton
            // 
            resources.ApplyResources(this.editButton, "editButton");
            this.editButton.Image = global::BeltaDex.Properties.Resources.settings_res;
            this.editButton.Name = "editButton";
            this.editButton.UseVisualStyleBackColor = true;
            this.editButton.Click += new System.EventHandler(this.ChangeParClick);
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.panel2.Controls.Add(this.rateValue);
            this.panel2.Controls.Add(this.spectrumValue);
            this.panel2.Controls.Add(this.rolloffValue);
            this.panel2.Controls.Add(this.constValue);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.rate_label);
            this.panel2.Controls.Add(this.mod_label);
            this.panel2.Controls.Add(this.rolloff_label);
            this.panel2.Name = "panel2";
            // 
            // rateValue
            // 
            resources.ApplyResources(this.rateValue, "rateValue");
            this.rateValue.Name = "rateValue";
            // 
            // spectrumValue
            // 
            resources.ApplyResources(this.spectrumValue, "spectrumValue");
            this.spectrumValue.Name = "spectrumValue";
            // 
            // rolloffValue
            // 
            resources.ApplyResources(this.rolloffValue, "rolloffValue");
            this.rolloffValue.Name = "rolloffValue";
            // 
            // constValue
            // 
            resources.ApplyResources(this.constValue, "constValue");
            this.constValue.Name = "constValue";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // rate_label
            // 
            resources.ApplyResources(this.rate_label, "rate_label");
            this.rate_label.Name = "rate_label";
            // 
            // mod_label
            // 
            resources.ApplyResources(this.mod_label, "mod_label");
            this.mod_label.Name = "mod_label";
            // 
            // rolloff_label
            // 
            resources.ApplyResources(this.rolloff_label, "rolloff_label");
            this.rolloff_label.Name = "rolloff_label";
            // 
            // DVBCOutControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "DVBCOutControl";
            this.panel1.ResumeLayout(false);
            this.customGroupBox3.ResumeLayout(false);
            this.customGroupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.attbar)).EndInit();
            this.customGroupBox1.ResumeLayout(false);
            this.customGroupBox1.PerformLayout();
            this.customPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
