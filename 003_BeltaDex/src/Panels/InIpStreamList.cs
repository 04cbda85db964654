/*
 * Edits the list of input stream links for one IP input channel. The constructor reads the
 * channel's current links with a get command and splits each one into three parallel lists: the
 * link text, whether it carries an extended descriptor, and that descriptor or null. The add,
 * delete, advanced-parameter and edit handlers change those lists at a single index, and most of
 * them then rebuild every row of the panel. OK encodes each entry again, sends all the links in
 * one set command, and closes the form whether or not the command succeeded.
 */
using System;
using System.Text;
using System.Windows.Forms;
using BeltaDex.Configuration;
using BeltaDex.Common;
using BrariLio.Command;
using BeltaDex.Utilities;
using MPPAdmin.Components;
using BeltaDex.Properties;
using BrariLio.Configuration;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Collections.Generic;
using static BeltaDex.Common.Common;

namespace BeltaDex.Panels
{
	/// <summary>
	/// Input IP stream list form.
	/// </summary>
	public class InIpStreamList : Form
	{
		private int myCh;
		private IPGetInput getInput;
		private IPSetInput setInput;
		private GetInputUsb getUsb;
		/// <summary>
		/// linkList, isExtendedLinkList and extLinkDescrList stay the same length and line up by
		/// index, and every add or remove touches all three.
		/// </summary>
		private List<string> linkList;
		private List<bool> isExtendedLinkList;
		private List<IpInDescriptor> extLinkDescrList;

		/// <summary>
		/// Text of a link box when it gained focus, restored if the edited text is not an absolute
		/// URI.
		/// </summary>
		private string prevText;
		/// <summary>
		/// Index of the row whose Advanced dialog is open, read back by AddedParamsEventHandler.
		/// </summary>
		private byte linkParId;

		private System.ComponentModel.IContainer components;
		private GroupBox listBox;
		private Label descrLabel1;
		private Button cancButton;
		internal Button okButton;
		private Panel listPanel;
		private Label label6;
		private PictureBox logoBox;
		private Button addButton;

		/// <summary>
		/// Custom constructor
		/// </summary>
		/// <param name="inCh"> Input channel </param>
		public InIpStreamList(int inCh)
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();

			Icon = ConfigTable.vendorList[Configuration.Config.VendorCode].IcoName;
			this.StartPosition = FormStartPosition.CenterParent;

			myCh = inCh;
			getInput = new IPGetInput(myCh);
			setInput = new IPSetInput();
			setInput.Channel = myCh.ToString();
			getUsb = new GetInputUsb(myCh);

			linkList = new List<string>();
			isExtendedLinkList = new List<bool>();
			extLinkDescrList = new List<IpInDescriptor>();
			prevText = "";
			linkParId = 0;

			PopulateList();
		}

		/// <summary>
		/// Load list parameters
		/// </summary>
		private void PopulateList()
		{
			// If the command fails, the error is reported and UpdatePanel is never called, so no
			// rows are shown.
			if (!Command.ExecuteCommand(getInput))
			{
				ErrorManager.ErrorMgt(getInput.Generated_error, "PopulateList");
				return;
			}

			// The lists are cleared before refilling so they hold only the links just read.
			linkList.Clear();
			isExtendedLinkList.Clear();
			extLinkDescrList.Clear();

			foreach (string link in getInput.Stream_link)
			{
				// A leading "#" marks an extended link: the rest is Base64 of UTF-8 JSON for an
				// IpInDescriptor, and its url field becomes the text shown for that row.
				if (link.StartsWith("#"))
				{
					byte[] decbuff = Convert.FromBase64String(link.Substring(1));

					IpInDescriptor descr = JsonConvert.DeserializeObject<IpInDescriptor>(Encoding.UTF8.GetString(decbuff));

					linkList.Add(descr.url);
					extLinkDescrList.Add(descr);
					isExtendedLinkList.Add(true);
				}
				else
				{
					linkList.Add(link);
					extLinkDescrList.Add(null);
					isExtendedLinkList.Add(false);
				}
			}
			UpdatePanel();
		}

		/// <summary>
		/// Display list parameters
		/// </summary>
		private void UpdatePanel()
		{
			// Rows are rebuilt from scratch. Each control name ends with "_" plus the row index,
			// for example "delBtn_2" for the third row, and the handlers parse that index back
			// out. Rows sit 30 pixels apart, so row 2's label is at y = 41 + 60 = 101.
			listBox.Controls.Clear();

			for (int i = 0; i < linkList.Count; ++i)
			{
				Label l = new Label();
				l.Name = "l_" + i;
				l.Text = "LINK " + (i + 1);
				l.Width = 40;
				l.Location = new System.Drawing.Point(5, 41 + (i * 30));
				listBox.Controls.Add(l);

				TextBox link = new TextBox();
				link.Name = "link_" + i;
				link.Text = linkList[i];

				// Links starting with the USB header are read-only: a click moves focus to OK, and
				// they get no edit or validation handlers, so they can only be deleted.
				if (link.Text.StartsWith(ConfigTable.usbLinkHeader))
				{
					link.ReadOnly = true;
					link.Click += TextBoxFocus;
					link.Cursor = Cursors.Arrow;
					link.TabStop = false;
				}
				else
				{
					link.Enter += LinkBeingEdited;
					link.Validated += Linkvalidated;
				}

				link.BackColor = System.Drawing.SystemColors.ControlLightLight;
				link.Width = 350;
				link.Location = new System.Drawing.Point(55, 43 + (i * 30));
				listBox.Controls.Add(link);

				Button extPar = new Button();
				extPar.Name = "parBtn_" + i;
				extPar.Width = 75;
				extPar.Text = Resources.stringAdvanced;
				extPar.TabStop = false;
				extPar.Click += ExtLinkPar;
				extPar.Location = new System.Drawing.Point(408, 42 + (i * 30));
				listBox.Controls.Add(extPar);

				Button del = new Button();
				del.Name = "delBtn_" + i;
				del.Width = 35;

				ImageList imgList = new ImageList();
				imgList.Images.Add(Resources.Clear);
				imgList.ImageSize = new System.Drawing.Size(12, 12);
				del.ImageList = imgList;
				del.ImageIndex = 0;
				del.TabStop = false;

				del.Click += DeleteLink;
				del.Location = new System.Drawing.Point(485, 42 + (i * 30));
				listBox.Controls.Add(del);
			}
			// Add stays enabled only while the count is below the channel maximum.
			addButton.Enabled = linkList.Count < ConfigTable.ipInMaxStreamsAvail;
		}

		/// <summary>
		/// Add link button handler
		/// </summary>
		/// <param name="sender"></param> 
		/// <param name="e"></param>
		private void AddButtonClick(object sender, EventArgs e)
		{
			// The dialog gets the current links, and a new link comes back through
			// AddedLinkEventHandler.
			InIpAddLink addLink = new InIpAddLink(myCh, linkList);
			addLink.AddedLinkEvent += AddedLinkEventHandler;
			addLink.ShowDialog();
		}

		/// <summary>
		/// Add link setting callback 
		/// </summary>
		/// <param name="link"> New link </param>
		/// <param name="descr"> New link configuration descriptor </param>
		private void AddedLinkEventHandler(string link, IpInDescriptor descr)
		{
			linkList.Add(link);
			// A null descriptor marks a plain link.
			isExtendedLinkList.Add((descr != null));
			extLinkDescrList.Add(descr);
			UpdatePanel();
		}

		/// <summary>
		/// Delete link button handler
		/// </summary>
		/// <param name="sender"></param> 
		/// <param name="e"></param> 
		private void DeleteLink(object sender, EventArgs e)
		{
			// The index comes from the button name. UpdatePanel renumbers the rows after each
			// removal, so names keep matching list positions. Convert.ToByte limits the index to
			// 0–255.
			byte delBtnId = Convert.ToByte(((Button)sender).Name.Split('_')[1]);

			linkList.RemoveAt(delBtnId);
			isExtendedLinkList.RemoveAt(delBtnId);
			extLinkDescrList.RemoveAt(delBtnId);
			UpdatePanel();
		}

		/// <summary>
		/// Advanced button handler
		/// </summary>
		/// <param name="sender"></param> 
		/// <param name="e"></param> 
		private void ExtLinkPar(object sender, EventArgs e)
		{
			// The index is kept in a field because the callback receives only a value and a
			// descriptor, not the row.
			linkParId = Convert.ToByte(((Button)sender).Name.Split('_')[1]);

			InIpLinkParams extParams = new InIpLinkParams();
			// For a plain link the descriptor passed in is null.
			extParams.Initialize(extLinkDescrList[linkParId]);

			extParams.AddedLinkParamsEvent += AddedParamsEventHandler; 
			extParams.ShowDialog();
			// A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
			extParams.Dispose();
		}

		/// <summary>
		/// Link parameters setting callback 
		/// </summary>
		/// <param name="value"> New link </param>
		/// <param name="descr"> New link configuration descriptor </param>
		private void AddedParamsEventHandler(string value, IpInDescriptor descr)
		{
			extLinkDescrList[linkParId] = descr;
			// A null descriptor turns the row back into a plain link. A non-null one makes it
			// extended, so OK will encode it.
			isExtendedLinkList[linkParId] = (descr != null);
			UpdatePanel();
		}

		/// <summary>
		/// Validate on change
		/// </summary>
		/// <param name="sender"></param> 
		/// <param name="e"></param>
		private void LinkBeingEdited(object sender, EventArgs e)
		{
			// Saved so Linkvalidated can restore it when the new text is rejected.
			prevText = ((TextBox)sender).Text;
		}

		/// <summary>
		/// Validate on exit
		/// </summary>
		/// <param name="sender"></param> 
		/// <param name="e"></param>
		private void Linkvalidated(object sender, EventArgs e)
		{
			// TryCreate leaves created null when the text does not parse as an absolute URI, such
			// as text with no scheme.
			Uri.TryCreate(((TextBox)sender).Text, UriKind.Absolute, out Uri created);

			if (created == null)
			{
				PopupMessage s = new PopupMessage(Resources.msgAddressNotValid);
				s.ShowDialog();
				s.Dispose();
				((TextBox)sender).Text = prevText;
				return;
			}
			((TextBox)sender).Text = created.ToString();

			// The box and linkList both take the URI's normalized string form.
			byte id = Convert.ToByte(((TextBox)sender).Name.Split('_')[1]);
			linkList[id] = created.ToString();

			// Keeps an extended descriptor's url in step with the edited text.
			if (isExtendedLinkList[id] && extLinkDescrList[id] != null)
			{
				extLinkDescrList[id].url = created.ToString();
			}
		}

		/// <summary>
		/// OK button handler
		/// </summary>
		/// <param name="sender"></param> 
		/// <param name="e"></param>
		private void OkButtonClick(object sender, EventArgs e)
		{
			setInput.Channel = myCh.ToString();
			// Sends the count as a string, along with one link per list entry.
			setInput.Stream_num = linkList.Count.ToString();
			string[] setLink = new string[linkList.Count];

			for (int i = 0; i < linkList.Count; i++)
			{
				if (isExtendedLinkList[i])
				{
					string setData = linkList[i];

					// The url is copied into the descriptor before serializing so the encoded JSON
					// matches the displayed link.
					extLinkDescrList[i].url = setData;

					string json = JsonConvert.SerializeObject(extLinkDescrList[i]);

					byte[] inputData = Encoding.UTF8.GetBytes(json);
					// Reverses the decoding in PopulateList: JSON, then UTF-8 bytes, then Base64
					// with a "#" prefix.
					setLink[i] = "#" + Convert.ToBase64String(inputData);
				}
				else
				{
					setLink[i] = linkList[i];
				}
			}
			setInput.Stream_link = setLink;

			if (!Command.ExecuteCommand(setInput))
			{
				ErrorManager.ErrorMgt(setInput.Generated_error, "OkButtonClick");
				MessageBox.Show(Resources.msgCommandFail, Resources.captionAttention, MessageBoxButtons.OK);
			}
			// The form closes even after a failed command, so the edits are lost.
			this.Close();
		}

		/// <summary>
		/// Cancel button handler
		/// </summary>
		/// <param name="sender"></param> 
		/// <param name="e"></param>
		private void CancButtonClick(object sender, EventArgs e)
		{
			// Closes without sending, so changes held in the lists are discarded.
			Close();
		}

		/// <summary>
		/// Focus to OK button
		/// </summary>
		/// <param name="sender"></param> 
		/// <param name="e"></param>
		private void TextBoxFocus(object sender, EventArgs e)
		{
			// Moves focus away so read-only USB boxes never hold the caret.
			okButton.Focus();
		}

		/// <summary>
		/// Main
		/// </summary>
		/// <param name="args"> </param>
		[STAThread]
		private static void Main(string[] args)
		{
			
		}

		/// <summary>
		/// Dispose used resources
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			// Designer components are released only on an explicit dispose.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region AUTO_GEN_CODE
		/// <summary>
		/// Builds the fixed layout only; the link rows are added later into listBox by UpdatePanel.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InIpStreamList));
			this.listBox = new System.Windows.Forms.GroupBox();
			this.descrLabel1 = new System.Windows.Forms.Label();
			this.cancButton = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			this.listPanel = new System.Windows.Forms.Panel();
			this.addButton = new System.Windows.Forms.Button();
			this.label6 = new System.Windows.Forms.Label();
			this.logoBox = new System.Windows.Forms.PictureBox();
			this.listPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.logoBox)).BeginInit();
			this.SuspendLayout();
			// 
			// listBox
			// 
			resources.ApplyResources(this.listBox, "listBox");
			this.listBox.Name = "listBox";
			this.listBox.TabStop = false;
			// 
			// descrLabel1
			// 
			resources.ApplyResources(this.descrLabel1, "descrLabel1");
			this.descrLabel1.Name = "descrLabel1";
			// 
			// cancButton
			// 
			resources.ApplyResources(this.cancButton, "cancButton");
			this.cancButton.Name = "cancButton";
			this.cancButton.UseVisualStyleBackColor = true;
			this.cancButton.Click += new System.EventHandler(this.CancButtonClick);
			// 
			// okButton
			// 
			resources.ApplyResources(this.okButton, "okButton");
			this.okButton.Name = "okButton";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.OkButtonClick);
			// 
			// listPanel
			// 
			resources.ApplyResources(this.listPanel, "listPanel");
			this.listPanel.Controls.Add(this.cancButton);
			this.listPanel.Controls.Add(this.okButton);
			this.listPanel.Controls.Add(this.addButton);
			this.listPanel.Controls.Add(this.listBox);
			this.listPanel.Name = "listPanel";
			// 
			// addButton
			// 
			resources.ApplyResources(this.addButton, "addButton");
			this.addButton.Image = global::BeltaDex.Properties.Resources.add_btn;
			this.addButton.Name = "addButton";
			this.addButton.UseVisualStyleBackColor = true;
			this.addButton.Click += new System.EventHandler(this.AddButtonClick);
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// logoBox
			// 
			resources.ApplyResources(this.logoBox, "logoBox");
			this.logoBox.BackColor = System.Drawing.SystemColors.Info;
			this.logoBox.Image = global::BeltaDex.Properties.Resources.in_ip_big;
			this.logoBox.Name = "logoBox";
			this.logoBox.TabStop = false;
			// 
			// InIpStreamList
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.label6);
			this.Controls.Add(this.logoBox);
			this.Controls.Add(this.listPanel);
			this.Controls.Add(this.descrLabel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "InIpStreamList";
			this.listPanel.ResumeLayout(false);
			this.listPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.logoBox)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
    }
}
