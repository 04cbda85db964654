using System;
using System.Drawing;
using System.Windows.Forms;
using BrariLio.Command;
using BeltaDex.Common;
using BeltaDex.Configuration;
using MPPAdmin.Components;

namespace BeltaDex.Panels
{
    /// <summary>
    /// Settings column of the ASI output: its mode, the input it repeats, null packets and bit
    /// rate (GETOUTPUT / SETOUTPUT of the ASI layout, addressed by the output's number). Out_mode
    /// 0 carries the services placed on the output, 1 the whole stream of input In_channel.
    /// </summary>
    public class OutSetASI : UserControl
    {
        /// <summary>
        /// Raised after each read with the output and one entry "out_mode,in_channel".
        /// </summary>
        public event OutSetRF.ChFreqChange InModeVariation;

        private readonly string[] modeValues = { "Services", "Input stream" };

        private int thisOut;
        private ASIGetOutput getCmd;
        private ASISetOutput setCmd;
        private bool editInProgress;
        private Color defaultColor = SystemColors.Control;

        private Label outLabel;
        private Panel setPanel;
        private Label modeLabel;
        private ComboBox modeBox;
        private Label inLabel;
        private ComboBox inBox;
        private CheckBox nullBox;
        private Label rateLabel;
        private NumericUpDown rateValue;
        private Button applyButton;

        /// <summary>
        /// True while a change is not applied; MainForm keeps the tab open meanwhile.
        /// </summary>
        public bool EditInProgress
        {
            get { return editInProgress; }
        }

        public OutSetASI()
        {
            InitializeComponent();
            Dock = DockStyle.Fill;
            modeBox.Items.AddRange(modeValues);
            for (int i = 1; i <= 8; i++)
                inBox.Items.Add(i);
        }

        public void Initialize(int outNum)
        {
            thisOut = outNum;
            outLabel.Text = UtilityMethods.StringReplacer(outLabel.Text, (outNum + 1).ToString(), outLabel.Text.IndexOf(" ") + 1, 1);
            getCmd = new ASIGetOutput(outNum);
            setCmd = new ASISetOutput();
        }

        public void SetPrivilege(bool pwStatus)
        {
            setPanel.Enabled = pwStatus;
        }

        /// <summary>
        /// Reads the output and shows it; an edit not applied is dropped.
        /// </summary>
        public void UpdateSetValues()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(UpdateSetValues));
                return;
            }
            if (!Command.ExecuteCommand(getCmd))
            {
                ErrorManager.ErrorMgt(getCmd.Generated_error, "UpdateSetValues");
                return;
            }
            modeBox.SelectedIndexChanged -= ValueEdited;
            inBox.SelectedIndexChanged -= ValueEdited;
            nullBox.CheckedChanged -= ValueEdited;
            rateValue.ValueChanged -= ValueEdited;
            modeBox.SelectedIndex = Convert.ToInt32(getCmd.Out_mode);
            inBox.SelectedIndex = Convert.ToInt32(getCmd.In_channel);
            nullBox.Checked = getCmd.Null_mark.Equals("1");
            rateValue.Value = Convert.ToDecimal(getCmd.Out_bitrate);
            inBox.Enabled = modeBox.SelectedIndex == 1;
            modeBox.SelectedIndexChanged += ValueEdited;
            inBox.SelectedIndexChanged += ValueEdited;
            nullBox.CheckedChanged += ValueEdited;
            rateValue.ValueChanged += ValueEdited;
            editInProgress = false;
            applyButton.BackColor = defaultColor;

            if (InModeVariation != null)
                InModeVariation(thisOut, new[] { getCmd.Out_mode + "," + getCmd.In_channel });
        }

        private void ValueEdited(object sender, EventArgs e)
        {
            inBox.Enabled = modeBox.SelectedIndex == 1;
            applyButton.BackColor = ConfigTable.systemColorYellow;
            editInProgress = true;
        }

        private void ApplyButtonClick(object sender, EventArgs e)
        {
            setCmd.Channel = thisOut.ToString();
            setCmd.Out_mode = modeBox.SelectedIndex.ToString();
            setCmd.In_channel = inBox.SelectedIndex.ToString();
            setCmd.Null_mark = nullBox.Checked ? "1" : "0";
            setCmd.Out_bitrate = rateValue.Value.ToString();
            if (!Command.ExecuteCommand(setCmd))
            {
                ErrorManager.ErrorMgt(setCmd.Generated_error, "ApplyButtonClick");
                new PopupMessage(PopupMessage.popupMessages.CommandFailed) { StartPosition = FormStartPosition.CenterScreen }.ShowDialog();
                return;
            }
            UpdateSetValues();
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OutSetASI));
            this.outLabel = new System.Windows.Forms.Label();
            this.setPanel = new System.Windows.Forms.Panel();
            this.modeLabel = new System.Windows.Forms.Label();
            this.modeBox = new System.Windows.Forms.ComboBox();
            this.inLabel = new System.Windows.Forms.Label();
            this.inBox = new System.Windows.Forms.ComboBox();
            this.nullBox = new System.Windows.Forms.CheckBox();
            this.rateLabel = new System.Windows.Forms.Label();
            this.rateValue = new System.Windows.Forms.NumericUpDown();
            this.applyButton = new System.Windows.Forms.Button();
            this.setPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rateValue)).BeginInit();
            this.SuspendLayout();
            // 
            // outLabel
            // 
            resources.ApplyResources(this.outLabel, "outLabel");
            this.outLabel.Name = "outLabel";
            // 
            // setPanel
            // 
            resources.ApplyResources(this.setPanel, "setPanel");
            this.setPanel.Controls.Add(this.applyButton);
            this.setPanel.Controls.Add(this.rateValue);
            this.setPanel.Controls.Add(this.rateLabel);
            this.setPanel.Controls.Add(this.nullBox);
            this.setPanel.Controls.Add(this.inBox);
            this.setPanel.Controls.Add(this.inLabel);
            this.setPanel.Controls.Add(this.modeBox);
            this.setPanel.Controls.Add(this.modeLabel);
            this.setPanel.Name = "setPanel";
            // 
            // modeLabel
            // 
            resources.ApplyResources(this.modeLabel, "modeLabel");
            this.modeLabel.Name = "modeLabel";
            // 
            // modeBox
            // 
            this.modeBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.modeBox, "modeBox");
            this.modeBox.Name = "modeBox";
            // 
            // inLabel
            // 
            resources.ApplyResources(this.inLabel, "inLabel");
            this.inLabel.Name = "inLabel";
            // 
            // inBox
            // 
            this.inBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.inBox, "inBox");
            this.inBox.Name = "inBox";
            // 
            // nullBox
            // 
            resources.ApplyResources(this.nullBox, "nullBox");
            this.nullBox.Name = "nullBox";
            this.nullBox.UseVisualStyleBackColor = true;
            // 
            // rateLabel
            // 
            resources.ApplyResources(this.rateLabel, "rateLabel");
            this.rateLabel.Name = "rateLabel";
            // 
            // rateValue
            // 
            resources.ApplyResources(this.rateValue, "rateValue");
            this.rateValue.Increment = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.rateValue.Maximum = new decimal(new int[] { 270000000, 0, 0, 0 });
            this.rateValue.Name = "rateValue";
            // 
            // applyButton
            // 
            resources.ApplyResources(this.applyButton, "applyButton");
            this.applyButton.Name = "applyButton";
            this.applyButton.UseVisualStyleBackColor = false;
            this.applyButton.Click += new System.EventHandler(this.ApplyButtonClick);
            // 
            // OutSetASI
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.setPanel);
            this.Controls.Add(this.outLabel);
            this.Name = "OutSetASI";
            this.setPanel.ResumeLayout(false);
            this.setPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rateValue)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
