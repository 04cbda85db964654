/*
 * Reads the unit's configuration when the form loads and writes the two settings back on OK. The
 * constructor hides each setting the release lacks and appends one RTC entry per input after the
 * resource's first entry. RTC combo index 0 therefore stands for no input, and index n stands for
 * input n-1. A failed read disables OK; a failed write shows a message and keeps the form open.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using BeltaDex.Common;
using BeltaDex.Configuration;
using BeltaDex.Properties;
using BrariLio.Command;

namespace BeltaDex.Panels
{
    /// <summary>
    /// Advanced settings of the unit (GETCONFIG / SETCONFIG): the LNB reset mode and the input the
    /// unit's clock (RTC) is taken from, each shown only when the unit's release has it. An RTC
    /// input of 255 means none; a setting not shown is sent back as read.
    /// </summary>
    public class AdvancedSettings_3x : Form
    {
        private const string noRtcInput = "255";
        /// <summary>
        /// Values as read, sent back unchanged when their setting is hidden.
        /// </summary>
        private string lnbValue;
        private string rtcValue;
        /// <summary>
        /// Kept after InitializeComponent so the constructor can read the input item label.
        /// </summary>
        private ComponentResourceManager resources;

        private IContainer components;
        private Label lnbLabel;
        private ComboBox lnbCombo;
        private Label rtcLabel;
        private ComboBox rtcCombo;
        private Button okButton;
        private Button cancButton;

        public AdvancedSettings_3x(byte numIn, bool lnbOption, bool rtcOption)
        {
            InitializeComponent();
            Icon = ConfigTable.vendorList[Config.VendorCode].IcoName;
            lnbLabel.Visible = lnbCombo.Visible = lnbOption;
            rtcLabel.Visible = rtcCombo.Visible = rtcOption;
            for (int i = 1; i <= numIn; i++)
                rtcCombo.Items.Add(resources.GetString("inputItem") + " " + i);
        }

        private void FormLoad(object sender, EventArgs e)
        {
            GetConfig getConfig = new GetConfig();
            if (!Command.ExecuteCommand(getConfig))
            {
                ErrorManager.ErrorMgt(getConfig.Generated_error, "AdvancedSettings_3x");
                okButton.Enabled = false;
                return;
            }
            lnbValue = getConfig.LnbResetLock;
            rtcValue = getConfig.Rtc_in;
            // An unparsable or out-of-range value selects entry 0. For example, RTC "1" selects
            // index 2, and "255" lies past the items, so it falls to 0, meaning none.
            lnbCombo.SelectedIndex = int.TryParse(lnbValue, out int lnb) && lnb < lnbCombo.Items.Count ? lnb : 0;
            rtcCombo.SelectedIndex = int.TryParse(rtcValue, out int rtc) && rtc + 1 < rtcCombo.Items.Count ? rtc + 1 : 0;
        }

        private void OkButtonClick(object sender, EventArgs e)
        {
            // Mirrors the load mapping: RTC index 0 sends 255 and index 3 sends "2".
            SetConfig setConfig = new SetConfig
            {
                LnbResetLock = lnbCombo.Visible ? lnbCombo.SelectedIndex.ToString() : lnbValue,
                Rtc_in = !rtcCombo.Visible ? rtcValue : rtcCombo.SelectedIndex == 0 ? noRtcInput : (rtcCombo.SelectedIndex - 1).ToString()
            };
            if (!Command.ExecuteCommand(setConfig))
            {
                ErrorManager.ErrorMgt(setConfig.Generated_error, "AdvancedSettings_3x");
                MessageBox.Show(Resources.msgCommandFail, Resources.captionAttention, MessageBoxButtons.OK);
                return;
            }
            Close();
        }

        private void CancButtonClick(object sender, EventArgs e)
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
            resources = new ComponentResourceManager(typeof(AdvancedSettings_3x));
            lnbLabel = new Label();
            lnbCombo = new ComboBox();
            rtcLabel = new Label();
            rtcCombo = new ComboBox();
            okButton = new Button();
            cancButton = new Button();
            SuspendLayout();
            resources.ApplyResources(lnbLabel, "lnbLabel");
            lnbLabel.Name = "lnbLabel";
            lnbCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            lnbCombo.Items.AddRange(new object[] { resources.GetString("lnbCombo.Items"), resources.GetString("lnbCombo.Items1") });
            resources.ApplyResources(lnbCombo, "lnbCombo");
            lnbCombo.Name = "lnbCombo";
            resources.ApplyResources(rtcLabel, "rtcLabel");
            rtcLabel.Name = "rtcLabel";
            rtcCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            rtcCombo.Items.AddRange(new object[] { resources.GetString("rtcCombo.Items") });
            resources.ApplyResources(rtcCombo, "rtcCombo");
            rtcCombo.Name = "rtcCombo";
            resources.ApplyResources(okButton, "okButton");
            okButton.Name = "okButton";
            okButton.Click += new EventHandler(OkButtonClick);
            resources.ApplyResources(cancButton, "cancButton");
            cancButton.Name = "cancButton";
            cancButton.Click += new EventHandler(CancButtonClick);
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(lnbLabel);
            Controls.Add(lnbCombo);
            Controls.Add(rtcLabel);
            Controls.Add(rtcCombo);
            Controls.Add(okButton);
            Controls.Add(cancButton);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AdvancedSettings_3x";
            Load += new EventHandler(FormLoad);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
