/*
 * Lets the user change the saved relay server address and tries it at once. The box starts with
 * Settings.CloudAddress. OK trims and saves the new text, then TcpManager.ConnectServer connects
 * to it, and the form closes only when that connection succeeds.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using BeltaDex.Configuration;
using BeltaDex.Properties;

namespace BeltaDex.TcpConnect
{
    /// <summary>
    /// Edits the relay server's address (Settings.CloudAddress, "host" or "host:port"), opened from
    /// the login window's "Change server"; the relay link moves to it.
    /// </summary>
    public class ChangeServer : Form
    {
        private IContainer components;
        private Label addrLabel;
        private TextBox addrBox;
        private Button okButton;
        private Button cancButton;

        public ChangeServer()
        {
            InitializeComponent();
            Icon = ConfigTable.vendorList[Config.VendorCode].IcoName;
            AcceptButton = okButton;
            addrBox.Text = Settings.Default.CloudAddress;
        }

        private void OkButtonClick(object sender, EventArgs e)
        {
            // Empty or blank input is ignored, and the form stays open.
            if (addrBox.Text.Trim().Length == 0)
                return;
            Settings.Default.CloudAddress = addrBox.Text.Trim();
            // The value is saved first because ConnectServer reads the address from Settings, not
            // from the box. If the server does not answer, the new value stays saved and the form
            // stays open.
            Settings.Default.Save();
            // the login in progress goes to the server just set; one that does not answer is asked again
            if (TcpManager.ConnectServer())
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ChangeServer));
            addrLabel = new Label();
            addrBox = new TextBox();
            okButton = new Button();
            cancButton = new Button();
            SuspendLayout();
            resources.ApplyResources(addrLabel, "addrLabel");
            addrLabel.Name = "addrLabel";
            resources.ApplyResources(addrBox, "addrBox");
            addrBox.Name = "addrBox";
            resources.ApplyResources(okButton, "okButton");
            okButton.Name = "okButton";
            okButton.Click += new EventHandler(OkButtonClick);
            resources.ApplyResources(cancButton, "cancButton");
            cancButton.Name = "cancButton";
            cancButton.Click += new EventHandler(CancButtonClick);
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(addrLabel);
            Controls.Add(addrBox);
            Controls.Add(okButton);
            Controls.Add(cancButton);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ChangeServer";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
