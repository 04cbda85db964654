/*
 * Shows and edits the unit's description. On load it reads the description with GetDescription; OK
 * trims the text and writes it back with SetDescription, closing only when the unit accepts. The
 * protocol's empty marker, ConfigTable.listLabelNull, is shown as an empty box and is sent in
 * place of blank text, so loading and saving mirror each other.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BeltaDex.Common;
using BeltaDex.Configuration;
using BeltaDex.Properties;
using BrariLio.Command;

namespace BeltaDex.Panels
{
    /// <summary>
    /// The unit's description (GETDESCRIPTION / SETDESCRIPTION) beside the picture of its product
    /// code. An empty description goes to the unit as the protocol's empty value.
    /// </summary>
    public class DeviceDescr : Form
    {
        private IContainer components;
        private PictureBox devicePic;
        private Label descrLabel;
        private TextBox descrBox;
        private Button okButton;
        private Button cancButton;

        public DeviceDescr(string pCode)
        {
            InitializeComponent();
            Icon = ConfigTable.vendorList[Config.VendorCode].IcoName;
            // The resource name comes from the product code with dots turned into underscores,
            // e.g. "1.2" gives "_1_2_pic". Without an Image of that name the designer picture
            // stays.
            if (Resources.ResourceManager.GetObject("_" + pCode.Replace('.', '_') + "_pic") is Image picture)
                devicePic.Image = picture;
        }

        private void FormLoad(object sender, EventArgs e)
        {
            GetDescription getDescription = new GetDescription();
            if (!Command.ExecuteCommand(getDescription))
            {
                // On failure the error is logged and the box keeps its designer text.
                ErrorManager.ErrorMgt(getDescription.Generated_error, "DeviceDescr");
                return;
            }
            descrBox.Text = getDescription.Description == ConfigTable.listLabelNull ? "" : getDescription.Description;
        }

        private void OkButtonClick(object sender, EventArgs e)
        {
            // Whitespace-only text is sent as the empty marker, matching how FormLoad shows that
            // marker.
            SetDescription setDescription = new SetDescription
            {
                Description = descrBox.Text.Trim().Length == 0 ? ConfigTable.listLabelNull : descrBox.Text.Trim()
            };
            if (!Command.ExecuteCommand(setDescription))
            {
                ErrorManager.ErrorMgt(setDescription.Generated_error, "DeviceDescr");
                // The dialog stays open after the message, so the same text can be sent again.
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DeviceDescr));
            devicePic = new PictureBox();
            descrLabel = new Label();
            descrBox = new TextBox();
            okButton = new Button();
            cancButton = new Button();
            ((ISupportInitialize)devicePic).BeginInit();
            SuspendLayout();
            resources.ApplyResources(devicePic, "devicePic");
            devicePic.Name = "devicePic";
            devicePic.SizeMode = PictureBoxSizeMode.Zoom;
            devicePic.TabStop = false;
            resources.ApplyResources(descrLabel, "descrLabel");
            descrLabel.Name = "descrLabel";
            resources.ApplyResources(descrBox, "descrBox");
            descrBox.Name = "descrBox";
            resources.ApplyResources(okButton, "okButton");
            okButton.Name = "okButton";
            okButton.Click += new EventHandler(OkButtonClick);
            resources.ApplyResources(cancButton, "cancButton");
            cancButton.Name = "cancButton";
            cancButton.Click += new EventHandler(CancButtonClick);
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(devicePic);
            Controls.Add(descrLabel);
            Controls.Add(descrBox);
            Controls.Add(okButton);
            Controls.Add(cancButton);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DeviceDescr";
            Load += new EventHandler(FormLoad);
            ((ISupportInitialize)devicePic).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
