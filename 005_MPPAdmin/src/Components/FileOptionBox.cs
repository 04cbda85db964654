/*
 * Collects the output name and the per-type conversion options for one file, showing only the
 * option panel that matches the file type passed to the constructor. For a PDF, the constructor
 * opens the file to cap the page-count control at the document's page count. Pressing OK checks
 * that the name is free, or for the default file sends a delete command for the default screen
 * file, then packs the options into a string array whose layout depends on the type. The array is
 * handed to OnOptionValuesChanged. Key handlers restrict what can be typed in the name and link
 * boxes, and both audio check boxes write the chosen path into the shared audioFile field.
 */
using MPPAdmin.Common;

namespace MPPAdmin.Components {
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using System.Text.RegularExpressions;
	using System.IO;

	using iText.Kernel.Pdf;
	using BrariLio.Command;
	using MPPAdmin.Conversion;

	public class FileOptionBox: Form {
		/// <summary>
		/// A handler must be attached before OK is pressed, because OkPressedEvent invokes the
		/// event without a null check.
		/// </summary>
		public event OptionValues OnOptionValuesChanged;

		public string SelValue
		{
			get{
				return this.selValue;
			}	
		}

		/// <summary>
		/// Compared against FILETYPE values to choose the panel and option layout, and used as the
		/// index into Config.fileExtension.
		/// </summary>
		private int fileType;
		private bool isDefaultFile;
		private string selValue = "";
		/// <summary>
		/// Audio path chosen through either audio check box, or empty when none is chosen; it
		/// becomes the last element of the PDF and slide-show option arrays.
		/// </summary>
		private string audioFile;
		string filetypeFilterValue = "All Audio Types|*.mp3;*.mp2;*.aac;*.flac;*.wav";

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.TextBox nameBox;
		private System.Windows.Forms.Button cancButton;
		private System.Windows.Forms.Button OkButton;
		private System.Windows.Forms.GroupBox gBox;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TableLayoutPanel optionLayout;
		private System.Windows.Forms.Panel namePanel;
		private System.Windows.Forms.Panel linkPanel;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Panel imagePanel;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox linkBox;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Panel videoPanel;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Panel pdfPanel;
		private System.Windows.Forms.TableLayoutPanel mainLayout;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox pdfTrBox;
		private System.Windows.Forms.NumericUpDown pdfNumPages;
		private System.Windows.Forms.ComboBox imageTrBox;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.NumericUpDown pdfDuration;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.NumericUpDown imgDuration;
		private System.Windows.Forms.ComboBox videoQualBox;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.CheckBox addAudioPdf;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.OpenFileDialog fileDialog;

		/// <summary>
		/// The name argument is treated as a file path: its name without extension seeds the name
		/// box, and for a PDF the same path is opened to count the pages.
		/// </summary>
		public FileOptionBox(string name, int file_type, bool isDefFile) {
			InitializeComponent();
			this.fileType = file_type;
			this.nameBox.Text = System.IO.Path.GetFileNameWithoutExtension(name);

			 /* 
			 * If the name contains special characters, use a default name
			 */
			Regex rgx = new Regex(@"^[a-zA-Z0-9_\s\-\+]+$");
			// The whole name must consist of letters, digits, underscores, whitespace, hyphens or
			// plus signs; "a.b.pdf" yields "a.b", which fails the test and becomes "file".
			if (!rgx.IsMatch(this.nameBox.Text)) this.nameBox.Text = "file";

			this.isDefaultFile = isDefFile;
			// The default file keeps a fixed name, so its name box is locked.
			this.nameBox.Enabled = !(this.isDefaultFile);

			fileDialog.Filter = filetypeFilterValue;

			audioFile = "";

			this.pdfPanel.Visible = false;
			this.imagePanel.Visible = false;
			this.linkPanel.Visible = false;

			this.videoPanel.Visible = (this.fileType == (int)FILETYPE.MOTION_IMAGE);
			this.pdfPanel.Visible = (this.fileType == (int)FILETYPE.PDF);
			this.imagePanel.Visible = (this.fileType == (int)FILETYPE.SLIDE_SHOW);
			this.linkPanel.Visible = (this.fileType == (int)FILETYPE.URL);

			this.videoQualBox.Items.AddRange(
				new Object[]{
					MPPAdmin.Properties.Resources.qualityLow,
					MPPAdmin.Properties.Resources.qualityNormal,
					MPPAdmin.Properties.Resources.qualityHigh,
					MPPAdmin.Properties.Resources.qualityMax
				});
			// Quality indices 0 to 3 follow the low, normal, high, max order above; this index is
			// what the options array carries.
			this.videoQualBox.SelectedIndex = 1;

			this.pdfTrBox.Items.AddRange(FileConvert.TransitionEffect);
			this.pdfTrBox.SelectedIndex = 0;

			this.imageTrBox.Items.AddRange(FileConvert.TransitionEffect);
			this.imageTrBox.SelectedIndex = 0;

			if (this.fileType == (int)FILETYPE.PDF) {
				PdfDocument pdfDoc = new PdfDocument(new PdfReader(name));
				try {
					int n = pdfDoc.GetNumberOfPages();
					// Both the upper limit and the initial value become the document's page count,
					// which replaces the designer's limit of 60.
					this.pdfNumPages.Maximum = pdfDoc.GetNumberOfPages();
					this.pdfNumPages.Value = this.pdfNumPages.Maximum;
				} finally {
					pdfDoc.Close();
				}
			}

			if (this.fileType == (int)FILETYPE.URL) {
				// A link is required, so OK stays disabled until BoxTextChanged sees text in the
				// link box.
				this.OkButton.Enabled = false;
			}
			
		}

		private void OkPressedEvent(object sender, System.EventArgs e) {
			// Example: the name " intro " is trimmed to "intro", and the type's extension from
			// Config.fileExtension is appended.
			string value = this.nameBox.Text.Trim() + Config.fileExtension[this.fileType];

			if (this.isDefaultFile == false) {
				if (Common.Common.CheckFileExists(value, this.fileType)) {
					PopupMessage popup = new PopupMessage(Properties.Resources.FileAlreadyPresentMsg);
					popup.StartPosition = FormStartPosition.CenterScreen;
					popup.ShowDialog();
					popup.Dispose();
					// Returns without closing, so the user can pick another name.
					return;	
				}	
			} else {
				FileDelete delcmd = new FileDelete();
				byte type = (byte)BrariLio.Command.Params.FT.SCREEN;
				delcmd.FileType = type.ToString();
				delcmd.FileName = Config.defaultScreenFilename;
				Command.ExecuteCommand(delcmd);
			}

			// Element 0 is always the file name; the rest are the type's options as strings: PDF
			// is transition, pages, duration and audio; slide show is transition, duration and
			// audio; link is the first line of the link box.
			string[] options;
			switch(this.fileType){
				case (int)FILETYPE.MOTION_IMAGE:
					options = new string[]{value, this.videoQualBox.SelectedIndex.ToString()};
					break;

				case (int)FILETYPE.PDF:
					options = new string[]{value, this.pdfTrBox.SelectedIndex.ToString(), this.pdfNumPages.Value.ToString(), this.pdfDuration.Value.ToString(), audioFile};
					break;

				case (int)FILETYPE.SLIDE_SHOW:
					options = new string[]{value, this.imageTrBox.SelectedIndex.ToString(), this.imgDuration.Value.ToString(), audioFile};
					break;

				case (int)FILETYPE.URL:
					string linkStr = this.linkBox.Lines[0];
					options = new string[]{value, linkStr};
					break;

				default:
					options = new string[]{value, this.videoQualBox.SelectedIndex.ToString()};
					break;
			}

			this.OnOptionValuesChanged(options);
			this.Close();
		}

		private void CancelPressedEvent(object sender, System.EventArgs e) {
			this.Close();
		}

		/// <summary>
		/// Allows the same character classes that the constructor's name check accepts, plus
		/// control characters such as backspace.
		/// </summary>
		private void KeyPressed(object sender, KeyPressEventArgs e) {
			Regex rgx = new Regex(@"[a-zA-Z0-9_\s\-\+]");
			if (rgx.IsMatch(e.KeyChar.ToString()) == false && Char.IsControl(e.KeyChar) == false) {
				e.Handled = true;
			}
		}

		/// <summary>
		/// Shared by the name and link boxes; OK is enabled only when the name is not blank and,
		/// for a link file, the link is not blank either.
		/// </summary>
		private void BoxTextChanged(object sender, System.EventArgs e) {
			bool linkbox_cond;
			if (String.IsNullOrWhiteSpace(linkBox.Text) && fileType == (int)FILETYPE.URL) {
				linkbox_cond = false;
			} else {
				linkbox_cond = true;
			}
			
			this.OkButton.Enabled = !(String.IsNullOrWhiteSpace(nameBox.Text)) &&
									 linkbox_cond;
				
		}

		private void LinkKeyPressed(object sender, KeyPressEventArgs e){
			Regex rgx = new Regex(@"[a-zA-z0-9-:._~@/?=#%$;*!]");
			// Every control character except backspace (code 8) is rejected here; Ctrl+C and
			// Ctrl+V are handled separately in LinkOnKeyDown.
			if (rgx.IsMatch(e.KeyChar.ToString()) == false && (int)e.KeyChar != 8) {
				e.Handled = true;
			}
		}

		private void LinkOnPreviewKeyDown(object sender, PreviewKeyDownEventArgs e){
			// Marking any Ctrl combination as an input key routes it to the text box's KeyDown
			// handler instead of letting the form process it.
			if (e.Control){
				e.IsInputKey = true;
			}
		}

		private void LinkOnKeyDown(object sender, KeyEventArgs e){
			if(e.Control && e.KeyCode == Keys.C){
				(sender as TextBox).Copy();
			} else if (e.Control && e.KeyCode == Keys.V) {
				(sender as TextBox).Paste();
			}
		}

		/// <summary>
		/// Shared by both audio check boxes. Cancelling the dialog unchecks the box, which fires
		/// this handler again and takes the unchecked branch.
		/// </summary>
		private void AddAudioCheckedChanged(object sender, System.EventArgs e)
		{
			CheckBox chBox = sender as CheckBox;

			if (chBox.Checked)
			{
				DialogResult rs = fileDialog.ShowDialog();
				if (rs == DialogResult.OK)
				{
					audioFile = fileDialog.FileName;
				}
				else
				{
					chBox.Checked = false;
					audioFile = "";		//Audio Rollback
				}
			}
			else{
				audioFile = "";
			}
			
		}

		/// <summary>
		/// Runs the dialog on its own with fixed arguments, outside the rest of the application.
		/// </summary>
		private static void Main(string[] args) {
			FileOptionBox opt = new FileOptionBox("valore", 1, false);
			Application.EnableVisualStyles();
			Application.Run(opt);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileOptionBox));
			this.panel1 = new System.Windows.Forms.Panel();
			this.gBox = new System.Windows.Forms.GroupBox();
			this.optionLayout = new System.Windows.Forms.TableLayoutPanel();
			this.linkPanel = new System.Windows.Forms.Panel();
			this.label10 = new System.Windows.Forms.Label();
			this.linkBox = new System.Windows.Forms.TextBox();
			this.imagePanel = new System.Windows.Forms.Panel();
			this.label9 = new System.Windows.Forms.Label();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.label5 = new System.Windows.Forms.Label();
			this.imgDuration = new System.Windows.Forms.NumericUpDown();
			this.imageTrBox = new System.Windows.Forms.ComboBox();
			this.label8 = new System.Windows.Forms.Label();
			this.pdfPanel = new System.Windows.Forms.Panel();
			this.label7 = new System.Windows.Forms.Label();
			this.addAudioPdf = new System.Windows.Forms.CheckBox();
			this.label3 = new System.Windows.Forms.Label();
			this.pdfDuration = new System.Windows.Forms.NumericUpDown();
			this.pdfTrBox = new System.Windows.Forms.ComboBox();
			this.pdfNumPages = new System.Windows.Forms.NumericUpDown();
			this.label2 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.videoPanel = new System.Windows.Forms.Panel();
			this.videoQualBox = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.namePanel = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.nameBox = new System.Windows.Forms.TextBox();
			this.cancButton = new System.Windows.Forms.Button();
			this.OkButton = new System.Windows.Forms.Button();
			this.mainLayout = new System.Windows.Forms.TableLayoutPanel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.fileDialog = new System.Windows.Forms.OpenFileDialog();
			this.panel1.SuspendLayout();
			this.gBox.SuspendLayout();
			this.optionLayout.SuspendLayout();
			this.linkPanel.SuspendLayout();
			this.imagePanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.imgDuration)).BeginInit();
			this.pdfPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pdfDuration)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pdfNumPages)).BeginInit();
			this.videoPanel.SuspendLayout();
			this.namePanel.SuspendLayout();
			this.mainLayout.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Controls.Add(this.gBox);
			this.panel1.Name = "panel1";
			// 
			// gBox
			// 
			resources.ApplyResources(this.gBox, "gBox");
			this.gBox.Controls.Add(this.optionLayout);
			this.gBox.Name = "gBox";
			this.gBox.TabStop = false;
			// 
			// optionLayout
			// 
			resources.ApplyResources(this.optionLayout, "optionLayout");
			this.optionLayout.Controls.Add(this.linkPanel, 0, 4);
			this.optionLayout.Controls.Add(this.imagePanel, 0, 3);
			this.optionLayout.Controls.Add(this.pdfPanel, 0, 2);
			this.optionLayout.Controls.Add(this.videoPanel, 0, 1);
			this.optionLayout.Controls.Add(this.namePanel, 0, 0);
			this.optionLayout.Name = "optionLayout";
			// 
			// linkPanel
			// 
			resources.ApplyResources(this.linkPanel, "linkPanel");
			this.linkPanel.Controls.Add(this.label10);
			this.linkPanel.Controls.Add(this.linkBox);
			this.linkPanel.Name = "linkPanel";
			this.linkPanel.TabStop = true;
			// 
			// label10
			// 
			resources.ApplyResources(this.label10, "label10");
			this.label10.Name = "label10";
			// 
			// linkBox
			// 
			resources.ApplyResources(this.linkBox, "linkBox");
			this.linkBox.Name = "linkBox";
			this.linkBox.TextChanged += new System.EventHandler(this.BoxTextChanged);
			this.linkBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LinkOnKeyDown);
			this.linkBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.LinkKeyPressed);
			this.linkBox.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.LinkOnPreviewKeyDown);
			// 
			// imagePanel
			// 
			resources.ApplyResources(this.imagePanel, "imagePanel");
			this.imagePanel.Controls.Add(this.label9);
			this.imagePanel.Controls.Add(this.checkBox1);
			this.imagePanel.Controls.Add(this.label5);
			this.imagePanel.Controls.Add(this.imgDuration);
			this.imagePanel.Controls.Add(this.imageTrBox);
			this.imagePanel.Controls.Add(this.label8);
			this.imagePanel.Name = "imagePanel";
			this.imagePanel.TabStop = true;
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			// 
			// checkBox1
			// 
			resources.ApplyResources(this.checkBox1, "checkBox1");
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.UseVisualStyleBackColor = true;
			this.checkBox1.CheckedChanged += new System.EventHandler(this.AddAudioCheckedChanged);
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// imgDuration
			// 
			resources.ApplyResources(this.imgDuration, "imgDuration");
			this.imgDuration.Name = "imgDuration";
			this.imgDuration.Value = new decimal(new int[] {
			5,
			0,
			0,
			0});
			// 
			// imageTrBox
			// 
			resources.ApplyResources(this.imageTrBox, "imageTrBox");
			this.imageTrBox.FormattingEnabled = true;
			this.imageTrBox.Name = "imageTrBox";
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			// 
			// pdfPanel
			// 
			resources.ApplyResources(this.pdfPanel, "pdfPanel");
			this.pdfPanel.Controls.Add(this.label7);
			this.pdfPanel.Controls.Add(this.addAudioPdf);
			this.pdfPanel.Controls.Add(this.label3);
			this.pdfPanel.Controls.Add(this.pdfDuration);
			this.pdfPanel.Controls.Add(this.pdfTrBox);
			this.pdfPanel.Controls.Add(this.pdfNumPages);
			this.pdfPanel.Controls.Add(this.label2);
			this.pdfPanel.Controls.Add(this.label6);
			this.pdfPanel.Name = "pdfPanel";
			this.pdfPanel.TabStop = true;
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// addAudioPdf
			// 
			resources.ApplyResources(this.addAudioPdf, "addAudioPdf");
			this.addAudioPdf.Name = "addAudioPdf";
			this.addAudioPdf.UseVisualStyleBackColor = true;
			this.addAudioPdf.CheckedChanged += new System.EventHandler(this.AddAudioCheckedChanged);
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// pdfDuration
			// 
			resources.ApplyResources(this.pdfDuration, "pdfDuration");
			this.pdfDuration.Name = "pdfDuration";
			this.pdfDuration.Value = new decimal(new int[] {
			5,
			0,
			0,
			0});
			// 
			// pdfTrBox
			// 
			resources.ApplyResources(this.pdfTrBox, "pdfTrBox");
			this.pdfTrBox.FormattingEnabled = true;
			this.pdfTrBox.Name = "pdfTrBox";
			// 
			// pdfNumPages
			// 
			resources.ApplyResources(this.pdfNumPages, "pdfNumPages");
			this.pdfNumPages.Maximum = new decimal(new int[] {
			60,
			0,
			0,
			0});
			this.pdfNumPages.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.pdfNumPages.Name = "pdfNumPages";
			this.pdfNumPages.Value = new decimal(new int[] {
			1,
			0,
			0,
			0});
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// videoPanel
			// 
			resources.ApplyResources(this.videoPanel, "videoPanel");
			this.videoPanel.Controls.Add(this.videoQualBox);
			this.videoPanel.Controls.Add(this.label4);
			this.videoPanel.Name = "videoPanel";
			this.videoPanel.TabStop = true;
			// 
			// videoQualBox
			// 
			resources.ApplyResources(this.videoQualBox, "videoQualBox");
			this.videoQualBox.FormattingEnabled = true;
			this.videoQualBox.Name = "videoQualBox";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// namePanel
			// 
			resources.ApplyResources(this.namePanel, "namePanel");
			this.namePanel.Controls.Add(this.label1);
			this.namePanel.Controls.Add(this.nameBox);
			this.namePanel.Name = "namePanel";
			this.namePanel.TabStop = true;
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// nameBox
			// 
			resources.ApplyResources(this.nameBox, "nameBox");
			this.nameBox.Name = "nameBox";
			this.nameBox.TextChanged += new System.EventHandler(this.BoxTextChanged);
			this.nameBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressed);
			// 
			// cancButton
			// 
			resources.ApplyResources(this.cancButton, "cancButton");
			this.cancButton.Name = "cancButton";
			this.cancButton.UseVisualStyleBackColor = true;
			this.cancButton.Click += new System.EventHandler(this.CancelPressedEvent);
			// 
			// OkButton
			// 
			resources.ApplyResources(this.OkButton, "OkButton");
			this.OkButton.Name = "OkButton";
			this.OkButton.UseVisualStyleBackColor = true;
			this.OkButton.Click += new System.EventHandler(this.OkPressedEvent);
			// 
			// mainLayout
			// 
			resources.ApplyResources(this.mainLayout, "mainLayout");
			this.mainLayout.Controls.Add(this.panel1, 0, 0);
			this.mainLayout.Controls.Add(this.panel2, 0, 1);
			this.mainLayout.Name = "mainLayout";
			// 
			// panel2
			// 
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Controls.Add(this.OkButton);
			this.panel2.Controls.Add(this.cancButton);
			this.panel2.Name = "panel2";
			// 
			// fileDialog
			// 
			this.fileDialog.FileName = "file";
			resources.ApplyResources(this.fileDialog, "fileDialog");
			// 
			// FileOptionBox
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.mainLayout);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FileOptionBox";
			this.ShowIcon = false;
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.gBox.ResumeLayout(false);
			this.gBox.PerformLayout();
			this.optionLayout.ResumeLayout(false);
			this.linkPanel.ResumeLayout(false);
			this.linkPanel.PerformLayout();
			this.imagePanel.ResumeLayout(false);
			this.imagePanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.imgDuration)).EndInit();
			this.pdfPanel.ResumeLayout(false);
			this.pdfPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pdfDuration)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pdfNumPages)).EndInit();
			this.videoPanel.ResumeLayout(false);
			this.videoPanel.PerformLayout();
			this.namePanel.ResumeLayout(false);
			this.namePanel.PerformLayout();
			this.mainLayout.ResumeLayout(false);
			this.mainLayout.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		/// <summary>
		/// Receives the array built in OkPressedEvent, whose length and element order depend on the
		/// file type.
		/// </summary>
		public delegate void OptionValues(string[] options);

	}//class FileOptionBox:Form
}//namespace MPPAdmin.Components
