/*
 * Shows a fixed dialog with the program's name, release and vendor. The constructor builds the
 * controls from the form's resources, then replaces the icon, logo and texts with those of the
 * vendor entry that Config.VendorCode selects in ConfigTable.vendorList. The OK button just closes
 * the form.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using BeltaDex.Configuration;

namespace BeltaDex.Panels
{
    /// <summary>
    /// The program's name, release (Config.swVer) and vendor, with the vendor's logo.
    /// </summary>
    public class AboutForm : Form
    {
        private IContainer components;
        private PictureBox logoBox;
        private Label nameLabel;
        private Label versionLabel;
        private Label vendorLabel;
        private Button okButton;

        public AboutForm()
        {
            InitializeComponent();
            // The vendor lookup has to follow InitializeComponent, because the logo box and labels
            // it fills exist only once that has run.
            VendorDetail vendor = ConfigTable.vendorList[Config.VendorCode];
            Icon = vendor.IcoName;
            logoBox.Image = vendor.LogoImg;
            nameLabel.Text = vendor.SwName;
            versionLabel.Text = "Ver. " + Config.swVer;
            vendorLabel.Text = vendor.VendorName;
        }

        private void OkButtonClick(object sender, EventArgs e)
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AboutForm));
            logoBox = new PictureBox();
            nameLabel = new Label();
            versionLabel = new Label();
            vendorLabel = new Label();
            okButton = new Button();
            ((ISupportInitialize)logoBox).BeginInit();
            SuspendLayout();
            resources.ApplyResources(logoBox, "logoBox");
            logoBox.Name = "logoBox";
            logoBox.SizeMode = PictureBoxSizeMode.Zoom;
            resources.ApplyResources(nameLabel, "nameLabel");
            nameLabel.Name = "nameLabel";
            resources.ApplyResources(versionLabel, "versionLabel");
            versionLabel.Name = "versionLabel";
            resources.ApplyResources(vendorLabel, "vendorLabel");
            vendorLabel.Name = "vendorLabel";
            resources.ApplyResources(okButton, "okButton");
            okButton.Name = "okButton";
            okButton.Click += new EventHandler(OkButtonClick);
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Controls.Add(logoBox);
            Controls.Add(nameLabel);
            Controls.Add(versionLabel);
            Controls.Add(vendorLabel);
            Controls.Add(okButton);
            Name = "AboutForm";
            ((ISupportInitialize)logoBox).EndInit();
            ResumeLayout(false);
        }
    }
}
