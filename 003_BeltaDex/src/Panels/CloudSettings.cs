/*
 * Edits the relay server the unit links to. Load reads the address and port with GETSERVER; OK
 * rejects a blank address, sends SETSERVER and closes only on success, while Cancel closes without
 * sending. If the read fails the fields keep their designer defaults: an empty address and a port
 * of 1.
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
    /// The relay server the unit links to for remote access (GETSERVER / SETSERVER): its address
    /// and port.
    /// </summary>
    public class CloudSettings : Form
    {
        private IContainer components;
        private Label serverLabel;
        private TextBox serverBox;
        private Label portLabel;
        private NumericUpDown portBox;
        private Button okButton;
        private Button cancButton;

        public CloudSettings()
        {
            InitializeComponent();
            Icon = ConfigTable.vendorList[Config.VendorCode].IcoName;
        }

        private void FormLoad(object sender, EventArgs e)
        {
            GetServer getServer = new GetServer();
            if (!Command.ExecuteCommand(getServer))
            {
                ErrorManager.ErrorMgt(getServer.Generated_error, "CloudSettings");
                return;
            }
            // The listLabelNull placeholder means no address and shows as an empty box.
            serverBox.Text = getServer.Server_address == ConfigTable.listLabelNull ? "" : getServer.Server_address;
            // The port is applied only when it parses and lies within 1 to 65535, since an
            // out-of-range Value would throw.
            if (decimal.TryParse(getServer.Server_port, out decimal port) && port >= portBox.Minimum && port <= portBox.Maximum)
                portBox.Value = port;
        }

        private void OkButtonClick(object sender, EventArgs e)
        {
            // Whitespace counts as blank, so no command is sent for a blank address.
            if (serverBox.Text.Trim().Length == 0)
            {
                MessageBox.Show(Resources.msgAddressNotValid, Resources.captionAttention, MessageBoxButtons.OK);
                return;
            }
            // The address is sent trimmed and the port as a whole number, such as "8080".
            SetServer setServer = new SetServer
            {
                Server_address = serverBox.Text.Trim(),
                Server_port = portBox.Value.ToString("0")
            };
            if (!Command.ExecuteCommand(setServer))
            {
                ErrorManager.ErrorMgt(setServer.Generated_error, "CloudSettings");
                MessageBox.Show(Resources.msgCommandFail, Resources.captionAttention, MessageBoxButtons.OK);
                // The dialog stays open on failure so the values can be corrected or retried.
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CloudSettings));
            serverLabel = new Label();
            serverBox = new TextBox();
            portLabel = new Label();
            portBox = new NumericUpDown();
            okButton = new Button();
            cancButton = new Button();
            ((ISupportInitialize)portBox).BeginInit();
            SuspendLayout();
            resources.ApplyResources(serverLabel, "serverLabel");
            serverLabel.Name = "serverLabel";
            resources.ApplyResources(serverBox, "serverBox");
            serverBox.Name = "serverBox";
            resources.ApplyResources(portLabel, "portLabel");
            portLabel.Name = "portLabel";
            resources.ApplyResources(portBox, "portBox");
            portBox.Minimum = 1;
            portBox.Maximum = 65535;
            portBox.Name = "portBox";
            resources.ApplyResources(okButton, "okButton");
            okButton.Name = "okButton";
            okButton.Click += new EventHandler(OkButtonClick);
            resources.ApplyResources(cancButton, "cancButton");
            cancButton.Name = "cancButton";
            cancButton.Click += new EventHandler(CancButtonClick);
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(serverLabel);
            Controls.Add(serverBox);
            Controls.Add(portLabel);
            Controls.Add(portBox);
            Controls.Add(okButton);
            Controls.Add(cancButton);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "CloudSettings";
            Load += new EventHandler(FormLoad);
            ((ISupportInitialize)portBox).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
