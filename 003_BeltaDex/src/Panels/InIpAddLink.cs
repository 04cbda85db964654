/*
 * Shows a dialog for adding an input link to channel myCh: either a stream address typed by the
 * user or a USB file picked from the list the device returns on load. On OK it raises
 * AddedLinkEvent with the link name. For streams it also passes the optional descriptor built in
 * the InIpLinkParams dialog; for USB it prepends ConfigTable.usbLinkHeader and passes a null
 * descriptor. The constructor collects the USB links already in use from the caller's list so the
 * same file can be refused. AddedParamsEventHandler fills extLinkParams while the parameters
 * dialog is open, and OkButton_Click reads it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;

using BeltaDex.Common;
using BeltaDex.Configuration;
using BeltaDex.Utilities;
using MPPAdmin.Components;
using BrariLio.Command;
using BrariLio.Configuration;


namespace BeltaDex.Panels
{
    public class InIpAddLink : System.Windows.Forms.Form
    {
        /// <summary>
        /// Raised once on a successful OK; the descriptor is always null for USB links and may be
        /// null for streams.
        /// </summary>
        public event Common.Common.NotifyAddedIpLink AddedLinkEvent;

        /// <summary>
        /// Channel number handed to GetInputUsb when the form loads.
        /// </summary>
        private int myCh;
        /// <summary>
        /// Holds full link names, header included, so they can be matched against header plus the
        /// selected combo item.
        /// </summary>
        private List<string> usbInUseFileList;
        private GetInputUsb getUsbList;
        /// <summary>
        /// Stream parameters from the last OK in InIpLinkParams; null until then, and set back to
        /// null when that dialog is confirmed with both groups off.
        /// </summary>
        private IpInDescriptor extLinkParams;

        private System.ComponentModel.IContainer components;
        private Button OkButton;
        private Panel panel1;
        private Label label6;
        private PictureBox logoBox;
        private Button cancButton;
        private GroupBox groupBox1;
        private ComboBox usbCombo;
        private TextBox streamText;
        private RadioButton usbRadio;
        private RadioButton streamRadio;
        private Button optButton;

        public InIpAddLink(int ch, List<string> linkList)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            Icon = ConfigTable.vendorList[Configuration.Config.VendorCode].IcoName;
        
            myCh = ch;
            usbInUseFileList = new List<string>();
            extLinkParams = null;

            // Only names beginning with the USB header are kept. For example, a list holding
            // header+"a.ts" and a stream address yields one entry. The caller's list itself is not
            // stored.
            foreach (string linkName in linkList)
            {
                if (linkName.StartsWith(ConfigTable.usbLinkHeader))
                {
                    usbInUseFileList.Add(linkName);
                }
            }
        }

        private void Panel_load(object sender, EventArgs e)
        {
            // populate usbCombo
            getUsbList = new GetInputUsb(myCh);
            // Asks for this channel's USB entries. On failure the error is reported and the combo
            // stays empty, so OK in USB mode then does nothing.
            if (!BrariLio.Command.Command.ExecuteCommand(getUsbList))
            {
                ErrorManager.ErrorMgt(getUsbList.Generated_error, "Panel_load");
                return;
            }

            foreach (string usb in getUsbList.Stream_link)
            {
                usbCombo.Items.Add(usb);
            }

            // Preselect the first entry so OK has a selection; an empty list leaves SelectedItem
            // null.
            if (usbCombo.Items.Count > 0)
            {
                usbCombo.SelectedIndex = 0;
            }

            // Options stay off until an address is typed or validated.
            optButton.Enabled = false;
        }

        /// <summary>
        /// Opens the parameters dialog modally, prefilled from the current extLinkParams. The
        /// handler subscribed here replaces extLinkParams on that dialog's OK; Cancel leaves it
        /// untouched.
        /// </summary>
        private void OptButtonClick(object sender, EventArgs e)
        {
            InIpLinkParams linkForm = new InIpLinkParams();
            linkForm.AddedLinkParamsEvent += new Common.Common.NotifyAddedIpLink(AddedParamsEventHandler);
            linkForm.Initialize(extLinkParams);
            linkForm.ShowDialog();
            linkForm.Dispose();
        }

        private void AddedParamsEventHandler(string value, IpInDescriptor descr)
        {
            extLinkParams = descr;
        }

        private void StreamRadioCheckedChanged(object sender, EventArgs e)
        {
            streamText.Enabled = streamRadio.Checked;
            // The options button follows the stream radio, because parameters apply only to stream
            // links.
            optButton.Enabled = streamRadio.Checked;
            usbCombo.Enabled = !streamRadio.Checked;
        }

        /// <summary>
        /// Any key in the address box enables options, even before the address has been validated.
        /// </summary>
        private void streamText_KeyUp(object sender, KeyEventArgs e)
        {
            optButton.Enabled = true;
        }

        /// <summary>
        /// Runs after the address box loses focus. Text that is not an absolute URI clears the box
        /// and disables options; otherwise the box is rewritten with the Uri's normalized text.
        /// </summary>
        private void AddressValidated(object sender, EventArgs e)
        {
            // parse addres
            Uri uriResult;
            Uri.TryCreate(streamText.Text, UriKind.Absolute, out uriResult);
            if (uriResult == null)
            {
                PopupMessage msg = new PopupMessage(Properties.Resources.msgAddressNotValid);
                msg.ShowDialog();
                msg.Dispose();
                streamText.Text = "";
                optButton.Enabled = false;
            }
            else
            {
                streamText.Text = uriResult.ToString();
                optButton.Enabled = true;
            }
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            if (streamRadio.Checked)
            {
                // An empty box also covers an address that was just cleared by AddressValidated.
                if (string.IsNullOrEmpty(streamText.Text))
                {
                    PopupMessage msg = new PopupMessage(Properties.Resources.msgAddressNotValid);
                    msg.ShowDialog();
                    msg.Dispose();
                    return;
                }

                if (extLinkParams != null)
                {
                    // Copies the address into the descriptor because InIpLinkParams always resets
                    // url to empty.
                    extLinkParams.url = streamText.Text;
                }

                AddedLinkEvent(streamText.Text, extLinkParams);
            }
            else
            {
                if (usbCombo.SelectedItem == null)
                {
                    return;
                }

                // Adds the header before comparing, because the in-use list stores full link
                // names.
                if (usbInUseFileList.Contains(ConfigTable.usbLinkHeader + (string)usbCombo.SelectedItem))
                {
                    new PopupMessage(Properties.Resources.UsbFileInUseString) {StartPosition = FormStartPosition.CenterParent}.ShowDialog();
                    return;
                }
                AddedLinkEvent(ConfigTable.usbLinkHeader + usbCombo.SelectedItem.ToString(), null);
            }

            // Reached only after the event was raised; the early returns keep the form open for
            // correction.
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InIpAddLink));
			this.OkButton = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.cancButton = new System.Windows.Forms.Button();
			this.label6 = new System.Windows.Forms.Label();
			this.logoBox = new System.Windows.Forms.PictureBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.optButton = new System.Windows.Forms.Button();
			this.usbCombo = new System.Windows.Forms.ComboBox();
			this.streamText = new System.Windows.Forms.TextBox();
			this.usbRadio = new System.Windows.Forms.RadioButton();
			this.streamRadio = new System.Windows.Forms.RadioButton();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.logoBox)).BeginInit();
			this.groupBox1.SuspendLayout();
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
			this.panel1.Controls.Add(this.cancButton);
			this.panel1.Controls.Add(this.label6);
			this.panel1.Controls.Add(this.logoBox);
			this.panel1.Controls.Add(this.groupBox1);
			this.panel1.Controls.Add(this.OkButton);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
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
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.optButton);
			this.groupBox1.Controls.Add(this.usbCombo);
			this.groupBox1.Controls.Add(this.streamText);
			this.groupBox1.Controls.Add(this.usbRadio);
			this.groupBox1.Controls.Add(this.streamRadio);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// optButton
			// 
			resources.ApplyResources(this.optButton, "optButton");
			this.optButton.Name = "optButton";
			this.optButton.UseVisualStyleBackColor = true;
			this.optButton.Click += new System.EventHandler(this.OptButtonClick);
			// 
			// usbCombo
			// 
			resources.ApplyResources(this.usbCombo, "usbCombo");
			this.usbCombo.FormattingEnabled = true;
			this.usbCombo.Name = "usbCombo";
			// 
			// streamText
			// 
			resources.ApplyResources(this.streamText, "streamText");
			this.streamText.Name = "streamText";
			this.streamText.KeyUp += new System.Windows.Forms.KeyEventHandler(this.streamText_KeyUp);
			this.streamText.Validated += new System.EventHandler(this.AddressValidated);
			// 
			// usbRadio
			// 
			resources.ApplyResources(this.usbRadio, "usbRadio");
			this.usbRadio.Name = "usbRadio";
			this.usbRadio.UseVisualStyleBackColor = true;
			// 
			// streamRadio
			// 
			resources.ApplyResources(this.streamRadio, "streamRadio");
			this.streamRadio.Checked = true;
			this.streamRadio.Name = "streamRadio";
			this.streamRadio.TabStop = true;
			this.streamRadio.UseVisualStyleBackColor = true;
			this.streamRadio.CheckedChanged += new System.EventHandler(this.StreamRadioCheckedChanged);
			// 
			// InIpAddLink
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "InIpAddLink";
			this.Load += new System.EventHandler(this.Panel_load);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.logoBox)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);

		}
	}
}
