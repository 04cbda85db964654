/*
 * Reads the device's bridge network address, mask and gateway into twelve octet text boxes when
 * the form loads. Each box is kept to digit text clamped to 0–255. On OK, after a confirmation,
 * the boxes are rebuilt into dotted strings and checked: the address must not equal the one given
 * to the constructor, and UtilityMethods.NetParamsCheck must accept all three. Only then is a
 * bridge SetNetwork command sent. The load and OK handlers share state only through the text boxes
 * and deviceAddr.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BeltaDex.Common;
using BrariLio.Command;
using BeltaDex.Properties;
using BrariLio.TcpConnect;
using BeltaDex.Utilities;
using MPPAdmin.Components;
using BeltaDex.Configuration;

namespace BeltaDex.Panels
{
    public class InIpSetParams : Form
    {
        private string deviceAddr;
        private IContainer components;
        private Panel panel1;
        private Button cancButton;
        private Button okButton;
        private Label label16;
        private Label label15;
        private Label label14;
        private Label label8;
        private Label label9;
        private Label label10;
        private TextBox gwBox4;
        private TextBox gwBox3;
        private TextBox gwBox2;
        private TextBox gwBox1;
        private Label label5;
        private Label label6;
        private Label label7;
        private TextBox maskBox4;
        private TextBox maskBox3;
        private TextBox maskBox2;
        private TextBox maskBox1;
        private Label label4;
        private Label label3;
        private Label label2;
        private TextBox ipBox4;
        private TextBox ipBox3;
        private TextBox ipBox2;
        private TextBox ipBox1;
        private GroupBox groupBox1;
        private Label label1;
        private PictureBox logoBox;
        private Label label18;
        private Button infoButton;
        private CheckBox publicIpCheck;

        public InIpSetParams(string devAddr)
        {
            InitializeComponent();
            Icon = ConfigTable.vendorList[Config.VendorCode].IcoName;
            deviceAddr = devAddr;
        }
        private void PanelLoad(object sender, EventArgs e)
        {
            string[] ipbyte;
            GetNetwork currNetwork = new GetNetwork
            {
                IsBridge = true
            };
            // Skips the device query while the form is hosted by the designer.
            if (!DesignMode)
            {
                // On failure the error is reported and all boxes stay empty.
                if (!Command.ExecuteCommand(currNetwork))
                {
                    ErrorManager.ErrorMgt(currNetwork.Generated_error, "PanelLoad");
                    return;
                }

                // Expects at least four dot-separated parts; parts beyond the fourth are ignored.
                ipbyte = currNetwork.Network_address.Split('.');
                ipBox1.Text = ipbyte[0];
                ipBox2.Text = ipbyte[1];
                ipBox3.Text = ipbyte[2];
                ipBox4.Text = ipbyte[3];
                
                ipbyte = currNetwork.Network_mask.Split('.');
                maskBox1.Text = ipbyte[0];
                maskBox2.Text = ipbyte[1];
                maskBox3.Text = ipbyte[2];
                maskBox4.Text = ipbyte[3];

                ipbyte = currNetwork.Gateway_address.Split('.');
                gwBox1.Text = ipbyte[0];
                gwBox2.Text = ipbyte[1];
                gwBox3.Text = ipbyte[2];
                gwBox4.Text = ipbyte[3];

                ipbyte=currNetwork.Mac_address.Split(':');
            }
        }
        /// <summary>
        /// Lets control characters such as Backspace through and blocks everything except digits.
        /// Pasted text does not pass through this filter, so ValueInserted still meets non-digit
        /// text.
        /// </summary>
        private void KeyPressed(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// Runs on Validated for every octet box. Empty text becomes "0". Text that fails int
        /// parsing becomes "255" if it is all digits (an overflow such as "99999999999") and "0"
        /// otherwise. A parsed value above 255, e.g. "300", becomes "255".
        /// </summary>
        private void ValueInserted(object sender, EventArgs e)
        {
            TextBox textBox = (TextBox)sender;
            int value;

            if (string.IsNullOrWhiteSpace(textBox.Text))
            {
                textBox.Text = 0.ToString();
            }
            else if (!int.TryParse(textBox.Text, out value))
            {
                textBox.Text = textBox.Text.Trim().All(char.IsDigit) ? 255.ToString() : 0.ToString();
            }
            else if (value > 255)
            {
                textBox.Text = 255.ToString();
            }
        }
        private void SetButtonPressed(object sender, EventArgs e)
        {
            // Answering No leaves the dialog open with nothing sent.
            DialogResult result = MessageBox.Show(Resources.msgConfirmOperation, Resources.captionAttention, MessageBoxButtons.YesNo);

            if (result == DialogResult.Yes)
            {
                string networkAddress = ipBox1.Text + "." + ipBox2.Text + "." + ipBox3.Text + "." + ipBox4.Text;
                string netwMask = maskBox1.Text + "." + maskBox2.Text + "." + maskBox3.Text + "." + maskBox4.Text;
                string gateWayAddress = gwBox1.Text + "." + gwBox2.Text + "." + gwBox3.Text + "." + gwBox4.Text;

                if(networkAddress.Equals(deviceAddr))
                {
                    PopupMessage popup = new PopupMessage(Resources.msgIpInAddrDuplicate);
                    popup.ShowDialog();
                    popup.Dispose();
                    return;
                }
                // Each dotted string is split back into four bytes; byte.Parse relies on the boxes
                // holding 0–255 digit text. The fourth argument passes the public-address checkbox
                // state to the check.
                if (!UtilityMethods.NetParamsCheck(networkAddress.Split('.').Select(byte.Parse).ToArray(), netwMask.Split('.').Select(byte.Parse).ToArray(), gateWayAddress.Split('.').Select(byte.Parse).ToArray(), publicIpCheck.Checked))
                {
                    PopupMessage popup = new PopupMessage(Resources.msgNetConfigError);
                    popup.ShowDialog();
                    popup.Dispose();
                    return;
                }

                // Bridge flag matches the GetNetwork query in PanelLoad.
                SetNetwork newNetwork = new SetNetwork
                {
                    IsBridge = true
                };

                newNetwork.Network_address = networkAddress;
                newNetwork.Network_mask = netwMask;
                newNetwork.Gateway_address = gateWayAddress;
                if (!Command.ExecuteCommand(newNetwork))
                {
                    ErrorManager.ErrorMgt(newNetwork.Generated_error, "SetButtonPressed");
                    // An error text containing "ERROR 88" shows the configuration-error message;
                    // any other failure shows the generic command-failure message.
                    if (newNetwork.Generated_error.Contains("ERROR 88"))
                    {
                        MessageBox.Show(Resources.msgNetConfigError, Resources.captionAttention, MessageBoxButtons.OK);
                    }
                    else
                    {
                        MessageBox.Show(Resources.msgCommandFail, Resources.captionAttention, MessageBoxButtons.OK);
                    }
                }
                // Reached after both success and failure of the command, so the dialog closes
                // either way.
                Close();
            }
        }

        private void publicIpCheck_CheckedChanged(object sender, EventArgs e)
        {
            // Only checking the box shows the notice; unchecking does nothing.
            if (publicIpCheck.Checked)
            {
                PopupMessage popup = new PopupMessage(Resources.msgPublicIp);
                popup.ShowDialog();
                popup.Dispose();
            }
        }

        private void CancButtonClick(object sender, EventArgs e)
        {
            Close();
        }
        private void InfoButtonClick(object sender, EventArgs e)
        {
            // Shown modally and disposed once it returns.
            ConfigInfo ifPopup = new ConfigInfo();
            ifPopup.ShowDialog();
            ifPopup.Dispose();
        }
        /// <summary>
        /// Opens a TCP connection and, only if Connect returns true, runs an IPSettingsPanel rather
        /// than this form.
        /// </summary>
        private static void Main(string[] args)
        {
            TcpCom comunication = new TcpCom();
            if (comunication.Connect("192.168.1.77", 10000, false))
            {
                IPSettingsPanel ipSettings = new IPSettingsPanel(false, null);
                Application.EnableVisualStyles();
                Application.Run(ipSettings);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout from resources and wires the handlers: KeyPressed and ValueInserted on
        /// all twelve octet boxes, SetButtonPressed on OK, and PanelLoad on Load.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(InIpSetParams));
            panel1 = new Panel();
            infoButton = new Button();
            label18 = new Label();
            groupBox1 = new GroupBox();
            publicIpCheck = new CheckBox();
            ipBox1 = new TextBox();
            ipBox2 = new TextBox();
            ipBox3 = new TextBox();
            ipBox4 = new TextBox();
            label2 = new Label();
            label3 = new Label();
            label4 = new Label();
            label14 = new Label();
            maskBox1 = new TextBox();
            maskBox2 = new TextBox();
            label16 = new Label();
            maskBox3 = new TextBox();
            label15 = new Label();
            maskBox4 = new TextBox();
            label7 = new Label();
            label6 = new Label();
            label5 = new Label();
            gwBox4 = new TextBox();
            gwBox1 = new TextBox();
            label8 = new Label();
            gwBox2 = new TextBox();
            label9 = new Label();
            gwBox3 = new TextBox();
            label10 = new Label();
            label1 = new Label();
            logoBox = new PictureBox();
            cancButton = new Button();
            okButton = new Button();
            panel1.SuspendLayout();
            groupBox1.SuspendLayout();
            ((ISupportInitialize)logoBox).BeginInit();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.Controls.Add(infoButton);
            panel1.Controls.Add(label18);
            panel1.Controls.Add(groupBox1);
            panel1.Controls.Add(label1);
            panel1.Controls.Add(logoBox);
            panel1.Controls.Add(cancButton);
            panel1.Controls.Add(okButton);
            resources.ApplyResources(panel1, "panel1");
            panel1.Name = "panel1";
            // 
            // infoButton
            // 
            resources.ApplyResources(infoButton, "infoButton");
            infoButton.Name = "infoButton";
            infoButton.UseVisualStyleBackColor = true;
            infoButton.Click += new EventHandler(InfoButtonClick);
            // 
            // label18
            // 
            resources.ApplyResources(label18, "label18");
            label18.Name = "label18";
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(publicIpCheck);
            groupBox1.Controls.Add(ipBox1);
            groupBox1.Controls.Add(ipBox2);
            groupBox1.Controls.Add(ipBox3);
            groupBox1.Controls.Add(ipBox4);
            groupBox1.Controls.Add(label2);
            groupBox1.Controls.Add(label3);
            groupBox1.Controls.Add(label4);
            groupBox1.Controls.Add(label14);
            groupBox1.Controls.Add(maskBox1);
            groupBox1.Controls.Add(maskBox2);
            groupBox1.Controls.Add(label16);
            groupBox1.Controls.Add(maskBox3);
            groupBox1.Controls.Add(label15);
            groupBox1.Controls.Add(maskBox4);
            groupBox1.Controls.Add(label7);
            groupBox1.Controls.Add(label6);
            groupBox1.Controls.Add(label5);
            groupBox1.Controls.Add(gwBox4);
            groupBox1.Controls.Add(gwBox1);
            groupBox1.Controls.Add(label8);
            groupBox1.Controls.Add(gwBox2);
            groupBox1.Controls.Add(label9);
            groupBox1.Controls.Add(gwBox3);
            groupBox1.Controls.Add(label10);
            resources.ApplyResources(groupBox1, "groupBox1");
            groupBox1.Name = "groupBox1";
            groupBox1.TabStop = false;
            // 
            // publicIpCheck
            // 
            resources.ApplyResources(publicIpCheck, "publicIpCheck");
            publicIpCheck.Name = "publicIpCheck";
            publicIpCheck.UseVisualStyleBackColor = true;
            publicIpCheck.CheckedChanged += new EventHandler(publicIpCheck_CheckedChanged);
            // 
            // ipBox1
            // 
            ipBox1.BackColor = Color.White;
            resources.ApplyResources(ipBox1, "ipBox1");
            ipBox1.Name = "ipBox1";
            ipBox1.TabStop = false;
            ipBox1.KeyPress += new KeyPressEventHandler(KeyPressed);
            ipBox1.Validated += new EventHandler(ValueInserted);
            // 
            // ipBox2
            // 
            ipBox2.BackColor = Color.White;
            resources.ApplyResources(ipBox2, "ipBox2");
            ipBox2.Name = "ipBox2";
            ipBox2.TabStop = false;
            ipBox2.KeyPress += new KeyPressEventHandler(KeyPressed);
            ipBox2.Validated += new EventHandler(ValueInserted);
            // 
            // ipBox3
            // 
            ipBox3.BackColor = Color.White;
            resources.ApplyResources(ipBox3, "ipBox3");
            ipBox3.Name = "ipBox3";
            ipBox3.TabStop = false;
            ipBox3.KeyPress += new KeyPressEventHandler(KeyPressed);
            ipBox3.Validated += new EventHandler(ValueInserted);
            // 
            // ipBox4
            // 
            ipBox4.BackColor = Color.White;
            resources.ApplyResources(ipBox4, "ipBox4");
            ipBox4.Name = "ipBox4";
            ipBox4.TabStop = false;
            ipBox4.KeyPress += new KeyPressEventHandler(KeyPressed);
            ipBox4.Validated += new EventHandler(ValueInserted);
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(label4, "label4");
            label4.Name = "label4";
            // 
            // label14
            // 
            resources.ApplyResources(label14, "label14");
            label14.Name = "label14";
            // 
            // maskBox1
            // 
            maskBox1.BackColor = Color.White;
            resources.ApplyResources(maskBox1, "maskBox1");
            maskBox1.Name = "maskBox1";
            maskBox1.TabStop = false;
            maskBox1.KeyPress += new KeyPressEventHandler(KeyPressed);
            maskBox1.Validated += new EventHandler(ValueInserted);
            // 
            // maskBox2
            // 
            maskBox2.BackColor = Color.White;
            resources.ApplyResources(maskBox2, "maskBox2");
            maskBox2.Name = "maskBox2";
            maskBox2.TabStop = false;
            maskBox2.KeyPress += new KeyPressEventHandler(KeyPressed);
            maskBox2.Validated += new EventHandler(ValueInserted);
            // 
            // label16
            // 
            resources.ApplyResources(label16, "label16");
            label16.Name = "label16";
            // 
            // maskBox3
            // 
            maskBox3.BackColor = Color.White;
            resources.ApplyResources(maskBox3, "maskBox3");
            maskBox3.Name = "maskBox3";
            maskBox3.TabStop = false;
            maskBox3.KeyPress += new KeyPressEventHandler(KeyPressed);
            maskBox3.Validated += new EventHandler(ValueInserted);
            // 
            // label15
            // 
            resources.ApplyResources(label15, "label15");
            label15.Name = "label15";
            // 
            // maskBox4
            // 
            maskBox4.BackColor = Color.White;
            resources.ApplyResources(maskBox4, "maskBox4");
            maskBox4.Name = "maskBox4";
            maskBox4.TabStop = false;
            maskBox4.KeyPress += new KeyPressEventHandler(KeyPressed);
            maskBox4.Validated += new EventHandler(ValueInserted);
            // 
            // label7
            // 
            resources.ApplyResources(label7, "label7");
            label7.Name = "label7";
            // 
            // label6
            // 
            resources.ApplyResources(label6, "label6");
            label6.Name = "label6";
            // 
            // label5
            // 
            resources.ApplyResources(label5, "label5");
            label5.Name = "label5";
            // 
            // gwBox4
            // 
            gwBox4.BackColor = Color.White;
            resources.ApplyResources(gwBox4, "gwBox4");
            gwBox4.Name = "gwBox4";
            gwBox4.TabStop = false;
            gwBox4.KeyPress += new KeyPressEventHandler(KeyPressed);
            gwBox4.Validated += new EventHandler(ValueInserted);
            // 
            // gwBox1
            // 
            gwBox1.BackColor = Color.White;
            resources.ApplyResources(gwBox1, "gwBox1");
            gwBox1.Name = "gwBox1";
            gwBox1.TabStop = false;
            gwBox1.KeyPress += new KeyPressEventHandler(KeyPressed);
            gwBox1.Validated += new EventHandler(ValueInserted);
            // 
            // label8
            // 
            resources.ApplyResources(label8, "label8");
            label8.Name = "label8";
            // 
            // gwBox2
            // 
            gwBox2.BackColor = Color.White;
            resources.ApplyResources(gwBox2, "gwBox2");
            gwBox2.Name = "gwBox2";
            gwBox2.TabStop = false;
            gwBox2.KeyPress += new KeyPressEventHandler(KeyPressed);
            gwBox2.Validated += new EventHandler(ValueInserted);
            // 
            // label9
            // 
            resources.ApplyResources(label9, "label9");
            label9.Name = "label9";
            // 
            // gwBox3
            // 
            gwBox3.BackColor = Color.White;
            resources.ApplyResources(gwBox3, "gwBox3");
            gwBox3.Name = "gwBox3";
            gwBox3.TabStop = false;
            gwBox3.KeyPress += new KeyPressEventHandler(KeyPressed);
            gwBox3.Validated += new EventHandler(ValueInserted);
            // 
            // label10
            // 
            resources.ApplyResources(label10, "label10");
            label10.Name = "label10";
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // logoBox
            // 
            logoBox.Image = Resources.dev_settings;
            resources.ApplyResources(logoBox, "logoBox");
            logoBox.Name = "logoBox";
            logoBox.TabStop = false;
            // 
            // cancButton
            // 
            resources.ApplyResources(cancButton, "cancButton");
            cancButton.Name = "cancButton";
            cancButton.UseVisualStyleBackColor = true;
            cancButton.Click += new EventHandler(CancButtonClick);
            // 
            // okButton
            // 
            resources.ApplyResources(okButton, "okButton");
            okButton.Name = "okButton";
            okButton.UseVisualStyleBackColor = true;
            okButton.Click += new EventHandler(SetButtonPressed);
            // 
            // InIpSetParams
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(panel1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "InIpSetParams";
            Load += new EventHandler(PanelLoad);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ((ISupportInitialize)logoBox).EndInit();
            ResumeLayout(false);
        }
    }
}
