/*
 * Edits the settings of one CAM slot. Initialize must run after construction and before the dialog
 * is used, because it stores the slot that OK later writes to, reads the current settings with
 * GETFLEXCAM and copies them into the numeric fields and the check box. OK builds a SETFLEXCAM
 * from whatever the fields hold at that moment and closes only when the command succeeds. Cancel
 * closes without sending anything.
 */
using System;
using System.Windows.Forms;
using BrariLio.Command;
using BeltaDex.Common;
using BeltaDex.Configuration;
using BeltaDex.Properties;

namespace BeltaDex.Panels
{
    /// <summary>
    /// The settings of one CAM slot: GETFLEXCAM fills the fields, OK sends them with SETFLEXCAM.
    /// </summary>
    public class CamSetSubPanel : Form
    {
        /// <summary>
        /// Zero-based slot set by Initialize; OK sends it as Channel, so the read and the write
        /// address the same slot.
        /// </summary>
        private int thisCam;
        private GetFlexCam getPar;

        public CamSetSubPanel()
        {
            InitializeComponent();
            this.Icon = ConfigTable.vendorList[Config.VendorCode].IcoName;
            this.AcceptButton = okButton;
            this.CancelButton = cancButton;
        }

        /// <summary>
        /// Reads the CAM's settings
        /// </summary>
        /// <param name="camNum">zero-based CAM slot</param>
        public void Initialize(int camNum)
        {
            thisCam = camNum;
            // The title counts slots from one: slot 0 appears as "... 1".
            Text = Text + " " + (camNum + 1);
            getPar = new GetFlexCam(camNum);
            if (!Command.ExecuteCommand(getPar))
            {
                ErrorManager.ErrorMgt(getPar.Generated_error, "CamSetSubPanel.Initialize");
                // With OK disabled, the fields' designer defaults can never be sent as if they
                // were the CAM's settings.
                okButton.Enabled = false;
                return;
            }

            // Convert.ToDecimal parses each string, and assigning a Value outside a control's
            // range throws: the limits are 255 for the mode, 65535 for each delay, 200000000 for
            // the bitrate and 8192 for the PID count.
            modeValue.Value = Convert.ToDecimal(getPar.Working_mode);
            // monitor_scr_enable is 0 while the SCR monitoring is active
            scrMonitorCheck.Checked = getPar.Monitor_scr_enable == "0";
            psiPmtValue.Value = Convert.ToDecimal(getPar.Psi_to_pmt_delay);
            pmtCaPmtValue.Value = Convert.ToDecimal(getPar.Pmt_to_ca_pmt_delay);
            caPmtValue.Value = Convert.ToDecimal(getPar.Ca_pmt_to_ca_pmt_delay);
            outBitrateValue.Value = Convert.ToDecimal(getPar.Out_bitrate);
            maxPidValue.Value = Convert.ToDecimal(getPar.Max_pid);
        }

        private void OkClick(object sender, EventArgs e)
        {
            // Each decimal goes out through its current-culture ToString; the check box maps back
            // to "0" when checked and "1" when not.
            SetFlexCam setPar = new SetFlexCam()
            {
                Channel = thisCam.ToString(),
                Working_mode = modeValue.Value.ToString(),
                Monitor_scr_enable = scrMonitorCheck.Checked ? "0" : "1",
                Psi_to_pmt_delay = psiPmtValue.Value.ToString(),
                Pmt_to_ca_pmt_delay = pmtCaPmtValue.Value.ToString(),
                Ca_pmt_to_ca_pmt_delay = caPmtValue.Value.ToString(),
                Out_bitrate = outBitrateValue.Value.ToString(),
                Max_pid = maxPidValue.Value.ToString(),
            };

            // On failure the dialog stays open with the user's values, so they can retry or
            // cancel.
            if (!Command.ExecuteCommand(setPar))
            {
                ErrorManager.ErrorMgt(setPar.Generated_error, "CamSetSubPanel.OkClick");
                MessageBox.Show(Resources.msgCommandFail, Resources.captionAttention, MessageBoxButtons.OK);
                return;
            }
            Close();
        }

        private void CancelClick(object sender, EventArgs e)
        {
            // Closes without sending SETFLEXCAM, so the CAM keeps its settings.
            Close();
        }

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label modeLabel;
        private System.Windows.Forms.NumericUpDown modeValue;
        private System.Windows.Forms.CheckBox scrMonitorCheck;
        private System.Windows.Forms.Label psiPmtLabel;
        private System.Windows.Forms.NumericUpDown psiPmtValue;
        private System.Windows.Forms.Label pmtCaPmtLabel;
        private System.Windows.Forms.NumericUpDown pmtCaPmtValue;
        private System.Windows.Forms.Label caPmtLabel;
        private System.Windows.Forms.NumericUpDown caPmtValue;
        private System.Windows.Forms.Label outBitrateLabel;
        private System.Windows.Forms.NumericUpDown outBitrateValue;
        private System.Windows.Forms.Label maxPidLabel;
        private System.Windows.Forms.NumericUpDown maxPidValue;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancButton;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CamSetSubPanel));
            this.modeLabel = new System.Windows.Forms.Label();
            this.modeValue = new System.Windows.Forms.NumericUpDown();
            this.scrMonitorCheck = new System.Windows.Forms.CheckBox();
            this.psiPmtLabel = new System.Windows.Forms.Label();
            this.psiPmtValue = new System.Windows.Forms.NumericUpDown();
            this.pmtCaPmtLabel = new System.Windows.Forms.Label();
            this.pmtCaPmtValue = new System.Windows.Forms.NumericUpDown();
            this.caPmtLabel = new System.Windows.Forms.Label();
            this.caPmtValue = new System.Windows.Forms.NumericUpDown();
            this.outBitrateLabel = new System.Windows.Forms.Label();
            this.outBitrateValue = new System.Windows.Forms.NumericUpDown();
            this.maxPidLabel = new System.Windows.Forms.Label();
            this.maxPidValue = new System.Windows.Forms.NumericUpDown();
            this.okButton = new System.Windows.Forms.Button();
            this.cancButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.modeValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.psiPmtValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pmtCaPmtValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.caPmtValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.outBitrateValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxPidValue)).BeginInit();
            this.SuspendLayout();
            // 
            // modeLabel
            // 
            resources.ApplyResources(this.modeLabel, "modeLabel");
            this.modeLabel.Name = "modeLabel";
            // 
            // modeValue
            // 
            resources.ApplyResources(this.modeValue, "modeValue");
            this.modeValue.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.modeValue.Name = "modeValue";
            // 
            // scrMonitorCheck
            // 
            resources.ApplyResources(this.scrMonitorCheck, "scrMonitorCheck");
            this.scrMonitorCheck.Name = "scrMonitorCheck";
            this.scrMonitorCheck.UseVisualStyleBackColor = true;
            // 
            // psiPmtLabel
            // 
            resources.ApplyResources(this.psiPmtLabel, "psiPmtLabel");
            this.psiPmtLabel.Name = "psiPmtLabel";
            // 
            // psiPmtValue
            // 
            resources.ApplyResources(this.psiPmtValue, "psiPmtValue");
            this.psiPmtValue.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.psiPmtValue.Name = "psiPmtValue";
            // 
            // pmtCaPmtLabel
            // 
            resources.ApplyResources(this.pmtCaPmtLabel, "pmtCaPmtLabel");
            this.pmtCaPmtLabel.Name = "pmtCaPmtLabel";
            // 
            // pmtCaPmtValue
            // 
            resources.ApplyResources(this.pmtCaPmtValue, "pmtCaPmtValue");
            this.pmtCaPmtValue.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.pmtCaPmtValue.Name = "pmtCaPmtValue";
            // 
            // caPmtLabel
            // 
            resources.ApplyResources(this.caPmtLabel, "caPmtLabel");
            this.caPmtLabel.Name = "caPmtLabel";
            // 
            // caPmtValue
            // 
            resources.ApplyResources(this.caPmtValue, "caPmtValue");
            this.caPmtValue.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.caPmtValue.Name = "caPmtValue";
            // 
            // outBitrateLabel
            // 
            resources.ApplyResources(this.outBitrateLabel, "outBitrateLabel");
            this.outBitrateLabel.Name = "outBitrateLabel";
            // 
            // outBitrateValue
            // 
            resources.ApplyResources(this.outBitrateValue, "outBitrateValue");
            this.outBitrateValue.Increment = new decimal(new int[] { 100000, 0, 0, 0 });
            this.outBitrateValue.Maximum = new decimal(new int[] { 200000000, 0, 0, 0 });
            this.outBitrateValue.Name = "outBitrateValue";
            // 
            // maxPidLabel
            // 
            resources.ApplyResources(this.maxPidLabel, "maxPidLabel");
            this.maxPidLabel.Name = "maxPidLabel";
            // 
            // maxPidValue
            // 
            resources.ApplyResources(this.maxPidValue, "maxPidValue");
            this.maxPidValue.Maximum = new decimal(new int[] { 8192, 0, 0, 0 });
            this.maxPidValue.Name = "maxPidValue";
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.OkClick);
            // 
            // cancButton
            // 
            resources.ApplyResources(this.cancButton, "cancButton");
            this.cancButton.Name = "cancButton";
            this.cancButton.UseVisualStyleBackColor = true;
            this.cancButton.Click += new System.EventHandler(this.CancelClick);
            // 
            // CamSetSubPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cancButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.maxPidValue);
            this.Controls.Add(this.maxPidLabel);
            this.Controls.Add(this.outBitrateValue);
            this.Controls.Add(this.outBitrateLabel);
            this.Controls.Add(this.caPmtValue);
            this.Controls.Add(this.caPmtLabel);
            this.Controls.Add(this.pmtCaPmtValue);
            this.Controls.Add(this.pmtCaPmtLabel);
            this.Controls.Add(this.psiPmtValue);
            this.Controls.Add(this.psiPmtLabel);
            this.Controls.Add(this.scrMonitorCheck);
            this.Controls.Add(this.modeValue);
            this.Controls.Add(this.modeLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CamSetSubPanel";
            ((System.ComponentModel.ISupportInitialize)(this.modeValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.psiPmtValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pmtCaPmtValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.caPmtValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.outBitrateValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxPidValue)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
