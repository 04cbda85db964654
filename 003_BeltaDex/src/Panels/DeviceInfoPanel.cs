/*
 * Shows a dialog with details about the connected device. The constructor builds the controls and
 * sets the form icon and top logo from the vendor table entry for Config.VendorCode. The caller
 * must then call Initialize, which fills the labels from the version data and picks a description,
 * a device picture and a series logo. Initialize also runs a GetNetwork command to fill in the IP
 * details, and can add one extra IPTV label. The OK button only closes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BrariLio.Command;
using BeltaDex.Properties;
using BeltaDex.Configuration;
using BeltaDex.Common;

namespace BeltaDex.Panels
{
    /// <summary>
    /// Dialog showing the information of the connected device.
    /// </summary>
    public class DeviceInfoPanel : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private Panel panel1;
        private GroupBox mainGBox;
        private PictureBox devicePic;
        private Label descrLabel;
        private Label hwLabel;
        private Label fsLabel;
        private Label swLabel;
        private Label serLabel;
        private Label label1;
        private PictureBox logoBox;
        private Button OkButton;
        private PictureBox serLogo;
        private Label ipLabel;

        public DeviceInfoPanel()
        {
            InitializeComponent();
            // The vendor table is indexed by the configured vendor code, so that code must have an
            // entry there or construction fails.
            this.Icon = ConfigTable.vendorList[Config.VendorCode].IcoName;
            logoBox.Image = ConfigTable.vendorList[Config.VendorCode].LogoImg;
        }

        /// <summary>
        /// Each call with a non-null iptvInfo adds one more label and grows the group box by
        /// another 20 pixels, so repeated calls stack up extra rows.
        /// </summary>
        public void Initialize(GetVersion version, byte numCam, string[] iptvInfo, string descr = "")
        {
            // Fill label
            hwLabel.Text = UtilityMethods.StringReplacerAfter(hwLabel.Text, version.Hw_version, ":");
            swLabel.Text = UtilityMethods.StringReplacerAfter(swLabel.Text, version.Sw_version, ":");
            fsLabel.Text = UtilityMethods.StringReplacerAfter(fsLabel.Text, version.PCode, ":");
            // The product code line is hidden whenever the code contains a lowercase "x".
            fsLabel.Visible = !version.PCode.Contains("x");
            serLabel.Text = UtilityMethods.StringReplacerAfter(serLabel.Text, version.Serial, ":");
            // An empty descr means the description is worked out from the input and output types;
            // any other text is shown exactly as given.
            if (descr == "")
            {
                descrLabel.Text = FindDescriptor(version.Input_type, version.Output_type, numCam, version.PCode);
            }
            else
            {
                descrLabel.Text = descr;
            }
            // Carica il logo
            string imgRes = '_' + version.PCode.Replace('.', '_') + "_pic";
            switch (Convert.ToByte(version.Vendor))
            {
                case (byte)vendor.GENERIC:
                    // For the generic vendor, the picture changes only when that resource exists
                    // and is an Image. Otherwise, and for any vendor value not listed here,
                    // devicePic keeps its designer image.
                    if (Resources.ResourceManager.GetObject(imgRes)
                        is Image)
                    {
                        devicePic.Image = Resources.ResourceManager.GetObject(imgRes) as Image;
                    }
                    break;

                case (byte)vendor.LORVIRIX:
                    devicePic.Image = Resources.lorvirix_logo_prod;
                    break;

                case (byte)vendor.BRINEFEN:
                    devicePic.Image = Resources.brinefen_logo_prod;
                    break;

                case (byte)vendor.NOVA:
                    devicePic.Image = Resources.logo_nova;
                    break;
            }

            // Only the generic vendor maps product codes to series logos. Codes not listed and all
            // other vendors get the info icon.
            switch (Convert.ToInt32(version.Vendor))
            {
                case (byte)vendor.GENERIC:
                    //Seleziona il logo da visualizzare
                    switch (version.PCode)
                    {
                        case "1.00":
                        case "1.10":
                            serLogo.Image = Resources.gms_logo;
                            break;

                        case "2.00":
                        case "5.00":
                        case "5.10":
                            serLogo.Image = Resources.gte_logo;
                            break;

                        case "5.20":
                        case "5.30":
                        case "3.00":
                        case "3.10":
                        case "3.20":
                            serLogo.Image = Resources.gte_sx_logo;
                            break;

                        case "7.00":
                            serLogo.Image = Resources.mags_logo;
                            break;

                        default:
                            serLogo.Image = Resources.info_icon;
                            break;
                    }
                    break;

                default:
                    serLogo.Image = Resources.info_icon;
                    break;
            }

            // Retrieve network info
            var cmdNetwork = new GetNetwork();
           
            // The IP line is rewritten only when the command succeeds; on failure it keeps its
            // designer text.
            if (Command.ExecuteCommand(cmdNetwork))
            {
                ipLabel.Text = UtilityMethods.StringReplacerAfter(ipLabel.Text, string.Format("{0} / {1} / {2}", cmdNetwork.Network_address, cmdNetwork.Network_mask, cmdNetwork.Gateway_address), ":");
            }

            // IPTV port info
            if (iptvInfo != null)
            {
                // iptvInfo needs at least three items. The new label sits 20 pixels below ipLabel,
                // and the box grows by the same 20 pixels so the label fits.
                mainGBox.Height += 20;
                Label tmpLabel = new Label();
                tmpLabel.AutoSize = true;
                tmpLabel.Location = new Point(ipLabel.Location.X, ipLabel.Location.Y + 20);
                tmpLabel.Font = ipLabel.Font;
                tmpLabel.Text = "IPTV port: " + string.Format("{0} / {1} / {2}", iptvInfo[0], iptvInfo[1], iptvInfo[2]);
                mainGBox.Controls.Add(tmpLabel);
            }
        }

        private string FindDescriptor(string[] inputArray, string[] outputArray, byte numCam, string pCode)
        {
            string descriptor;
            // The lookup key is all input type strings followed by all output type strings. For
            // example, inputs {"A","B"} and outputs {"C"} give "ABC". The matching index then
            // selects the text from the parallel prodDescriptorString table.
            string completeArray = string.Concat(string.Concat(inputArray), string.Concat(outputArray));
            int index = Array.IndexOf(ConfigTable.prodDescriptorCode, completeArray);
            if (index >= 0)
            {
                // Each ": " becomes a colon followed by a line break, so the part after it wraps
                // onto the next line.
                descriptor = ConfigTable.prodDescriptorString[index].Replace(": ", ":\n\r");
                // Product code "6.00" gets no suffix. Other codes get " - 2 CAM" when numCam is 2,
                // or " - FTA" when numCam is 0.
                if (pCode != "6.00")
                {
                    if (numCam > 0)
                    {
                        descriptor += " - " + numCam.ToString() + " CAM";
                    }
                    else
                    {
                        descriptor += " - FTA";
                    }
                }
                return descriptor;
            }
            // When no key matches, the resource text for an unknown descriptor is shown and numCam
            // is ignored.
            return Resources.DescriptorUnknown;
            
        }


        private void OkButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The component container is disposed only on an explicit Dispose, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DeviceInfoPanel));
            this.panel1 = new Panel();
            this.mainGBox = new GroupBox();
            this.ipLabel = new Label();
            this.serLogo = new PictureBox();
            this.devicePic = new PictureBox();
            this.descrLabel = new Label();
            this.hwLabel = new Label();
            this.fsLabel = new Label();
            this.swLabel = new Label();
            this.serLabel = new Label();
            this.label1 = new Label();
            this.logoBox = new PictureBox();
            this.OkButton = new Button();
            this.panel1.SuspendLayout();
            this.mainGBox.SuspendLayout();
            ((ISupportInitialize)(this.serLogo)).BeginInit();
            ((ISupportInitialize)(this.devicePic)).BeginInit();
            ((ISupportInitialize)(this.logoBox)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.mainGBox);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.logoBox);
            this.panel1.Controls.Add(this.OkButton);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // mainGBox
            // 
            resources.ApplyResources(this.mainGBox, "mainGBox");
            this.mainGBox.Controls.Add(this.ipLabel);
            this.mainGBox.Controls.Add(this.serLogo);
            this.mainGBox.Controls.Add(this.devicePic);
            this.mainGBox.Controls.Add(this.descrLabel);
            this.mainGBox.Controls.Add(this.hwLabel);
            this.mainGBox.Controls.Add(this.fsLabel);
            this.mainGBox.Controls.Add(this.swLabel);
            this.mainGBox.Controls.Add(this.serLabel);
            this.mainGBox.Name = "mainGBox";
            this.mainGBox.TabStop = false;
            // 
            // ipLabel
            // 
            resources.ApplyResources(this.ipLabel, "ipLabel");
            this.ipLabel.Name = "ipLabel";
            // 
            // serLogo
            // 
            resources.ApplyResources(this.serLogo, "serLogo");
            this.serLogo.Name = "serLogo";
            this.serLogo.TabStop = false;
            // 
            // devicePic
            // 
            resources.ApplyResources(this.devicePic, "devicePic");
            this.devicePic.Name = "devicePic";
            this.devicePic.TabStop = false;
            // 
            // descrLabel
            // 
            resources.ApplyResources(this.descrLabel, "descrLabel");
            this.descrLabel.Name = "descrLabel";
            // 
            // hwLabel
            // 
            resources.ApplyResources(this.hwLabel, "hwLabel");
            this.hwLabel.Name = "hwLabel";
            // 
            // fsLabel
            // 
            resources.ApplyResources(this.fsLabel, "fsLabel");
            this.fsLabel.Name = "fsLabel";
            // 
            // swLabel
            // 
            resources.ApplyResources(this.swLabel, "swLabel");
            this.swLabel.Name = "swLabel";
            // 
            // serLabel
            // 
            resources.ApplyResources(this.serLabel, "serLabel");
            this.serLabel.Name = "serLabel";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // logoBox
            // 
            this.logoBox.Image = Resources.logo;
            resources.ApplyResources(this.logoBox, "logoBox");
            this.logoBox.Name = "logoBox";
            this.logoBox.TabStop = false;
            // 
            // OkButton
            // 
            resources.ApplyResources(this.OkButton, "OkButton");
            this.OkButton.Name = "OkButton";
            this.OkButton.UseVisualStyleBackColor = true;
            this.OkButton.Click += new EventHandler(this.OkButton_Click);
            // 
            // DeviceInfoPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeviceInfoPanel";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.mainGBox.ResumeLayout(false);
            this.mainGBox.PerformLayout();
            ((ISupportInitialize)(this.serLogo)).EndInit();
            ((ISupportInitialize)(this.devicePic)).EndInit();
            ((ISupportInitialize)(this.logoBox)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
