/*
 * Shows a modal dialog for optional stream link parameters: user credentials and an
 * audio-transcode flag, each group enabled by its own check box. Initialize prefills the controls
 * from an existing descriptor, so it is called after construction and before showing. On OK it
 * raises AddedLinkParamsEvent with a fresh descriptor, or with nulls when both groups are off so
 * the caller can clear its stored parameters. Cancel raises nothing. Key presses in the user and
 * password boxes are filtered through rx.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;

using BeltaDex.Common;
using BeltaDex.Configuration;
using BrariLio.Configuration;


namespace BeltaDex.Panels
{
    public class InIpLinkParams : System.Windows.Forms.Form
    {
        public event Common.Common.NotifyAddedIpLink AddedLinkParamsEvent;

        private System.ComponentModel.IContainer components;
        private Button OkButton;
        private Panel panel1;
        private Label label6;
        private PictureBox logoBox;
        private Button cancButton;
        private GroupBox credBox;
        private GroupBox secBox;
        private CheckBox enableSecPar;
        private CheckBox enableCred;
        private CheckBox audioEnable;
        private TextBox userBox;
        private TextBox pwBox;
        private Label label3;
        private Label label2;

        /// <summary>
        /// Matches a single character from an allowed set of letters, digits and punctuation;
        /// KeyPressed tests each typed character alone.
        /// </summary>
        private Regex rx = new Regex("[A-Za-z0-9@|!£\\$%&/()='\\?\\^\\[\\]\\*\\+\\-;:\\.\\-_]");

        public InIpLinkParams()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            Icon = ConfigTable.vendorList[Configuration.Config.VendorCode].IcoName;
        }

        /// <summary>
        /// A null descriptor leaves every default. A non-empty user turns on credentials. Any
        /// option entry turns on the options group, and the audio flag is read back from the
        /// boolean string that OkButton_Click writes.
        /// </summary>
        public void Initialize(IpInDescriptor descr)
        {
            if (descr != null)
            {
                if (descr.user != "")
                {
                    enableCred.Checked = true;
                    userBox.Text = descr.user;
                    pwBox.Text = descr.pass;
                }

                if (descr.option.Count > 0)
                {
                    enableSecPar.Checked = true;
                    if (descr.option.ContainsKey(ConfigTable.transcodeAudioPar))
                    {
                        audioEnable.Checked = Convert.ToBoolean(descr.option[ConfigTable.transcodeAudioPar]);
                    }
                }
            }
        }

        private void EnableCredCheckedChanged(object sender, EventArgs e)
        {
            // Checking the box makes the credential fields editable; unchecking greys them out but
            // keeps their text.
            credBox.Enabled = enableCred.Checked;
        }

        private void EnableSecParCheckedChanged(object sender, EventArgs e)
        {
            secBox.Enabled = enableSecPar.Checked;
        }

        /// <summary>
        /// Setting Handled drops the character before it reaches the text box, so disallowed
        /// characters never appear in the user name or password.
        /// </summary>
        private void KeyPressed(object sender, KeyPressEventArgs e)
        {
            if (!rx.IsMatch(e.KeyChar.ToString()) && e.KeyChar != (char)8)   // (char)8 = backspace
            {
                // invalid char
                e.Handled = true;
            }
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            // Sends a null name and null descriptor, which the caller stores as having no
            // parameters.
            if (!enableCred.Checked && !enableSecPar.Checked)
            {
                // no link par set --> delete stored descriptor
                AddedLinkParamsEvent(null, null);
                Close();
                return;
            }

            // build ipInDescriptor
            IpInDescriptor inDescr = new IpInDescriptor();

            inDescr.user = "";       // reset always user and ...
            inDescr.pass = "";       // ... password
            inDescr.url = "";        // this field has been used for listening port configuration. Want reset it!

            if (enableCred.Checked)
            {
                inDescr.user = userBox.Text;
                inDescr.pass = pwBox.Text;
            }

            // With the group off, no option is added, so a later Initialize leaves the options
            // group unchecked.
            if (enableSecPar.Checked)
            {
                inDescr.option.Add(ConfigTable.transcodeAudioPar, audioEnable.Checked.ToString());       // audio transcode enable
            }

            // The caller's handler ignores the name and keeps only the descriptor.
            AddedLinkParamsEvent("", inDescr);
            Close();
        }

        private void CancButtonClick(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InIpLinkParams));
			this.OkButton = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.enableSecPar = new System.Windows.Forms.CheckBox();
			this.enableCred = new System.Windows.Forms.CheckBox();
			this.secBox = new System.Windows.Forms.GroupBox();
			this.audioEnable = new System.Windows.Forms.CheckBox();
			this.cancButton = new System.Windows.Forms.Button();
			this.label6 = new System.Windows.Forms.Label();
			this.logoBox = new System.Windows.Forms.PictureBox();
			this.credBox = new System.Windows.Forms.GroupBox();
			this.userBox = new System.Windows.Forms.TextBox();
			this.pwBox = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.secBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.logoBox)).BeginInit();
			this.credBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// OkButton
			// 
			resources.ApplyResources(this.OkButton, "OkButton");
			this.OkButton.Name = "OkButton";
			this.OkButton.UseVisualStyleBackColor = true;
			this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.enableSecPar);
			this.panel1.Controls.Add(this.enableCred);
			this.panel1.Controls.Add(this.secBox);
			this.panel1.Controls.Add(this.cancButton);
			this.panel1.Controls.Add(this.label6);
			this.panel1.Controls.Add(this.logoBox);
			this.panel1.Controls.Add(this.credBox);
			this.panel1.Controls.Add(this.OkButton);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// enableSecPar
			// 
			resources.ApplyResources(this.enableSecPar, "enableSecPar");
			this.enableSecPar.Name = "enableSecPar";
			this.enableSecPar.UseVisualStyleBackColor = true;
			this.enableSecPar.CheckedChanged += new System.EventHandler(this.EnableSecParCheckedChanged);
			// 
			// enableCred
			// 
			resources.ApplyResources(this.enableCred, "enableCred");
			this.enableCred.Name = "enableCred";
			this.enableCred.UseVisualStyleBackColor = true;
			this.enableCred.CheckedChanged += new System.EventHandler(this.EnableCredCheckedChanged);
			// 
			// secBox
			// 
			this.secBox.Controls.Add(this.audioEnable);
			resources.ApplyResources(this.secBox, "secBox");
			this.secBox.Name = "secBox";
			this.secBox.TabStop = false;
			// 
			// audioEnable
			// 
			resources.ApplyResources(this.audioEnable, "audioEnable");
			this.audioEnable.Name = "audioEnable";
			this.audioEnable.UseVisualStyleBackColor = true;
			// 
			// cancButton
			// 
			resources.ApplyResources(this.cancButton, "cancButton");
			this.cancButton.Name = "cancButton";
			this.cancButton.UseVisualStyleBackColor = true;
			this.cancButton.Click += new System.EventHandler(this.CancButtonClick);
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// logoBox
			// 
			this.logoBox.BackColor = System.Drawing.Color.Transparent;
			this.logoBox.Image = global::BeltaDex.Properties.Resources.in_ip_big;
			resources.ApplyResources(this.logoBox, "logoBox");
			this.logoBox.Name = "logoBox";
			this.logoBox.TabStop = false;
			// 
			// credBox
			// 
			this.credBox.Controls.Add(this.userBox);
			this.credBox.Controls.Add(this.pwBox);
			this.credBox.Controls.Add(this.label3);
			this.credBox.Controls.Add(this.label2);
			resources.ApplyResources(this.credBox, "credBox");
			this.credBox.Name = "credBox";
			this.credBox.TabStop = false;
			// 
			// userBox
			// 
			resources.ApplyResources(this.userBox, "userBox");
			this.userBox.Name = "userBox";
			this.userBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressed);
			// 
			// pwBox
			// 
			resources.ApplyResources(this.pwBox, "pwBox");
			this.pwBox.Name = "pwBox";
			this.pwBox.UseSystemPasswordChar = true;
			this.pwBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressed);
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// InIpLinkParams
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "InIpLinkParams";
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.secBox.ResumeLayout(false);
			this.secBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.logoBox)).EndInit();
			this.credBox.ResumeLayout(false);
			this.credBox.PerformLayout();
			this.ResumeLayout(false);

		}
	}
}
