using System;
using System.Net;
using System.Drawing;
using System.Windows.Forms;
using BrariLio.Command;
using BeltaDex.Common;
using BeltaDex.Configuration;
using MPPAdmin.Components;

namespace BeltaDex.Panels
{
    /// <summary>
    /// One stream of the IP output; OutSetIP holds sixteen. The stream is read with GETOUTPUT and
    /// written with SETOUTPUT (IP layout), its number being its slot in the arrays it shares with
    /// OutSetIP: after each read ipArray[slot] holds "enable, protocol, address, port, ttl", and
    /// editStatus[slot] is true while an edit is not applied.
    /// </summary>
    public class OutSetIPChannel : UserControl
    {
        /// <summary>
        /// Raised after an applied change: 0 when the stream was switched on or off (the output
        /// lists are rebuilt), then 1 (the addresses).
        /// </summary>
        public event Common.Common.NotifyFromToChannel addrVariation;

        // Frame mode bit 0: 0 UDP, 1 RTP (the playlist export of OutSetIP reads it the same way).
        private readonly string[] protoValues = { "UDP", "RTP" };

        private int chNum;
        private string[] ipArray;
        private bool[] editStatus;
        private string deviceAddress;
        private IPGetOutput getCmd;
        private IPSetOutput setCmd;
        private Color defaultColor = SystemColors.Control;

        private Label chLabel;
        private CheckBox enableBox;
        private ComboBox protoBox;
        private TextBox addrBox;
        private NumericUpDown portBox;
        private Label srcLabel;
        private Button applyButton;

        public OutSetIPChannel()
        {
            InitializeComponent();
            protoBox.Items.AddRange(protoValues);
        }

        public void Initialize(int ch, ref string[] ipArr, ref bool[] editArr, string devAddress)
        {
            chNum = ch;
            ipArray = ipArr;
            editStatus = editArr;
            deviceAddress = devAddress;
            getCmd = new IPGetOutput();
            getCmd.Channel = ch.ToString();
            setCmd = new IPSetOutput();
            chLabel.Text += " " + (ch + 1);
        }

        /// <summary>
        /// Reads the stream and shows it; an edit not applied is dropped.
        /// </summary>
        public void UpdateValues()
        {
            if (!Command.ExecuteCommand(getCmd))
            {
                ErrorManager.ErrorMgt(getCmd.Generated_error, "UpdateValues");
                return;
            }
            ShowValues();
        }

        private void ShowValues()
        {
            enableBox.CheckedChanged -= ValueEdited;
            protoBox.SelectedIndexChanged -= ValueEdited;
            addrBox.TextChanged -= ValueEdited;
            portBox.ValueChanged -= ValueEdited;
            enableBox.Checked = getCmd.Enable.Equals("1");
            protoBox.SelectedIndex = Convert.ToInt32(getCmd.Frame_mode) & 1;
            addrBox.Text = getCmd.Dest_ip;
            portBox.Value = Convert.ToInt32(getCmd.Dest_port);
            srcLabel.Text = deviceAddress + ":" + getCmd.Src_port;
            enableBox.CheckedChanged += ValueEdited;
            protoBox.SelectedIndexChanged += ValueEdited;
            addrBox.TextChanged += ValueEdited;
            portBox.ValueChanged += ValueEdited;

            ipArray[chNum] = string.Join(", ", getCmd.Enable, protoValues[protoBox.SelectedIndex], getCmd.Dest_ip, getCmd.Dest_port, getCmd.Ttl);
            editStatus[chNum] = false;
            applyButton.BackColor = defaultColor;
        }

        private void ValueEdited(object sender, EventArgs e)
        {
            applyButton.BackColor = ConfigTable.systemColorYellow;
            editStatus[chNum] = true;
        }

        private void ApplyButtonClick(object sender, EventArgs e)
        {
            IPAddress address;
            if (addrBox.Text.Split('.').Length != 4 || !IPAddress.TryParse(addrBox.Text, out address))
            {
                new PopupMessage(Properties.Resources.msgAddressNotValid) { StartPosition = FormStartPosition.CenterScreen }.ShowDialog();
                return;
            }
            bool stateChanged = enableBox.Checked != getCmd.Enable.Equals("1");
            setCmd.Channel = chNum.ToString();
            setCmd.Enable = enableBox.Checked ? "1" : "0";
            // Only bit 0 of the frame mode is the protocol; the other bits go back as read.
            setCmd.Frame_mode = ((Convert.ToInt32(getCmd.Frame_mode) & ~1) | protoBox.SelectedIndex).ToString();
            setCmd.Packet_length = getCmd.Packet_length;
            setCmd.Src_port = getCmd.Src_port;
            setCmd.Dest_ip = address.ToString();
            setCmd.Dest_port = portBox.Value.ToString();
            setCmd.Ttl = getCmd.Ttl;
            setCmd.Sync_id = getCmd.Sync_id;
            if (!Command.ExecuteCommand(setCmd))
            {
                ErrorManager.ErrorMgt(setCmd.Generated_error, "ApplyButtonClick");
                new PopupMessage(PopupMessage.popupMessages.CommandFailed) { StartPosition = FormStartPosition.CenterScreen }.ShowDialog();
                return;
            }
            UpdateValues();
            if (stateChanged)
                addrVariation?.Invoke(0);
            addrVariation?.Invoke(1);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OutSetIPChannel));
            this.chLabel = new System.Windows.Forms.Label();
            this.enableBox = new System.Windows.Forms.CheckBox();
            this.protoBox = new System.Windows.Forms.ComboBox();
            this.addrBox = new System.Windows.Forms.TextBox();
            this.portBox = new System.Windows.Forms.NumericUpDown();
            this.srcLabel = new System.Windows.Forms.Label();
            this.applyButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.portBox)).BeginInit();
            this.SuspendLayout();
            // 
            // chLabel
            // 
            resources.ApplyResources(this.chLabel, "chLabel");
            this.chLabel.Name = "chLabel";
            // 
            // enableBox
            // 
            resources.ApplyResources(this.enableBox, "enableBox");
            this.enableBox.Name = "enableBox";
            this.enableBox.UseVisualStyleBackColor = true;
            // 
            // protoBox
            // 
            this.protoBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.protoBox, "protoBox");
            this.protoBox.Name = "protoBox";
            // 
            // addrBox
            // 
            resources.ApplyResources(this.addrBox, "addrBox");
            this.addrBox.Name = "addrBox";
            // 
            // portBox
            // 
            resources.ApplyResources(this.portBox, "portBox");
            this.portBox.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.portBox.Name = "portBox";
            // 
            // srcLabel
            // 
            resources.ApplyResources(this.srcLabel, "srcLabel");
            this.srcLabel.Name = "srcLabel";
            // 
            // applyButton
            // 
            resources.ApplyResources(this.applyButton, "applyButton");
            this.applyButton.Name = "applyButton";
            this.applyButton.UseVisualStyleBackColor = false;
            this.applyButton.Click += new System.EventHandler(this.ApplyButtonClick);
            // 
            // OutSetIPChannel
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.applyButton);
            this.Controls.Add(this.srcLabel);
            this.Controls.Add(this.portBox);
            this.Controls.Add(this.addrBox);
            this.Controls.Add(this.protoBox);
            this.Controls.Add(this.enableBox);
            this.Controls.Add(this.chLabel);
            this.Name = "OutSetIPChannel";
            ((System.ComponentModel.ISupportInitialize)(this.portBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
