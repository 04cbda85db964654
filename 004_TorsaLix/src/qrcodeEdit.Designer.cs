namespace TorsaLix
{
	partial class qrcodeEdit
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		private System.Windows.Forms.Panel mainPanel;
		private System.Windows.Forms.PictureBox logoBox;
		private System.Windows.Forms.Button OkBtn;
		private System.Windows.Forms.Button CancBtn;
		private MPPAdmin.Components.CustomGroupBox customGroupBox;
		private System.Windows.Forms.Label lblDescription;
		private System.Windows.Forms.PictureBox picQRcode;
		private System.Windows.Forms.RichTextBox txtQRcode;
		private System.Windows.Forms.Label lblQRcodeCheck;
		private System.Windows.Forms.Button cmdColorDark;
		private System.Windows.Forms.Label lblDark;
		private System.Windows.Forms.Button cmdColorLight;
		private System.Windows.Forms.Label lblLight;
		private System.Windows.Forms.ColorDialog colorDialog;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Disposes resources used by the form.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(qrcodeEdit));
			this.mainPanel = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.customGroupBox = new MPPAdmin.Components.CustomGroupBox();
			this.cmdColorLight = new System.Windows.Forms.Button();
			this.lblLight = new System.Windows.Forms.Label();
			this.cmdColorDark = new System.Windows.Forms.Button();
			this.lblDark = new System.Windows.Forms.Label();
			this.lblQRcodeCheck = new System.Windows.Forms.Label();
			this.picQRcode = new System.Windows.Forms.PictureBox();
			this.txtQRcode = new System.Windows.Forms.RichTextBox();
			this.lblDescription = new System.Windows.Forms.Label();
			this.CancBtn = new System.Windows.Forms.Button();
			this.OkBtn = new System.Windows.Forms.Button();
			this.logoBox = new System.Windows.Forms.PictureBox();
			this.colorDialog = new System.Windows.Forms.ColorDialog();
			this.mainPanel.SuspendLayout();
			this.customGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picQRcode)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.logoBox)).BeginInit();
			this.SuspendLayout();
			// 
			// mainPanel
			// 
			resources.ApplyResources(this.mainPanel, "mainPanel");
			this.mainPanel.Controls.Add(this.label1);
			this.mainPanel.Controls.Add(this.customGroupBox);
			this.mainPanel.Controls.Add(this.CancBtn);
			this.mainPanel.Controls.Add(this.OkBtn);
			this.mainPanel.Controls.Add(this.logoBox);
			this.mainPanel.Name = "mainPanel";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// customGroupBox
			// 
			resources.ApplyResources(this.customGroupBox, "customGroupBox");
			this.customGroupBox.BorderColor = System.Drawing.SystemColors.ControlLight;
			this.customGroupBox.BorderColorLight = System.Drawing.SystemColors.ControlLightLight;
			this.customGroupBox.BorderRadius = 1;
			this.customGroupBox.Controls.Add(this.cmdColorLight);
			this.customGroupBox.Controls.Add(this.lblLight);
			this.customGroupBox.Controls.Add(this.cmdColorDark);
			this.customGroupBox.Controls.Add(this.lblDark);
			this.customGroupBox.Controls.Add(this.lblQRcodeCheck);
			this.customGroupBox.Controls.Add(this.picQRcode);
			this.customGroupBox.Controls.Add(this.txtQRcode);
			this.customGroupBox.Controls.Add(this.lblDescription);
			this.customGroupBox.Name = "customGroupBox";
			this.customGroupBox.TabStop = false;
			// 
			// cmdColorLight
			// 
			resources.ApplyResources(this.cmdColorLight, "cmdColorLight");
			this.cmdColorLight.BackColor = System.Drawing.Color.White;
			this.cmdColorLight.Name = "cmdColorLight";
			this.cmdColorLight.UseVisualStyleBackColor = false;
			this.cmdColorLight.Click += new System.EventHandler(this.cmdColorLight_Click);
			// 
			// lblLight
			// 
			resources.ApplyResources(this.lblLight, "lblLight");
			this.lblLight.Name = "lblLight";
			// 
			// cmdColorDark
			// 
			resources.ApplyResources(this.cmdColorDark, "cmdColorDark");
			this.cmdColorDark.BackColor = System.Drawing.Color.Black;
			this.cmdColorDark.Name = "cmdColorDark";
			this.cmdColorDark.UseVisualStyleBackColor = false;
			this.cmdColorDark.Click += new System.EventHandler(this.cmdColorDark_Click);
			// 
			// lblDark
			// 
			resources.ApplyResources(this.lblDark, "lblDark");
			this.lblDark.Name = "lblDark";
			// 
			// lblQRcodeCheck
			// 
			resources.ApplyResources(this.lblQRcodeCheck, "lblQRcodeCheck");
			this.lblQRcodeCheck.Name = "lblQRcodeCheck";
			// 
			// picQRcode
			// 
			resources.ApplyResources(this.picQRcode, "picQRcode");
			this.picQRcode.Name = "picQRcode";
			this.picQRcode.TabStop = false;
			// 
			// txtQRcode
			// 
			resources.ApplyResources(this.txtQRcode, "txtQRcode");
			this.txtQRcode.DetectUrls = false;
			this.txtQRcode.Name = "txtQRcode";
			this.txtQRcode.Click += new System.EventHandler(this.txtQRcode_Click);
			this.txtQRcode.Enter += new System.EventHandler(this.txtQRcode_Enter);
			this.txtQRcode.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtQRcode_KeyUp);
			this.txtQRcode.Leave += new System.EventHandler(this.txtQRcode_Leave);
			// 
			// lblDescription
			// 
			resources.ApplyResources(this.lblDescription, "lblDescription");
			this.lblDescription.Name = "lblDescription";
			// 
			// CancBtn
			// 
			resources.ApplyResources(this.CancBtn, "CancBtn");
			this.CancBtn.Name = "CancBtn";
			this.CancBtn.UseVisualStyleBackColor = true;
			this.CancBtn.Click += new System.EventHandler(this.CancBtnClick);
			// 
			// OkBtn
			// 
			resources.ApplyResources(this.OkBtn, "OkBtn");
			this.OkBtn.Name = "OkBtn";
			this.OkBtn.UseVisualStyleBackColor = true;
			this.OkBtn.Click += new System.EventHandler(this.OkBtnClick);
			// 
			// logoBox
			// 
			resources.ApplyResources(this.logoBox, "logoBox");
			this.logoBox.Image = global::TorsaLix.Properties.Resources.widget_settings;
			this.logoBox.Name = "logoBox";
			this.logoBox.TabStop = false;
			// 
			// qrcodeEdit
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.mainPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "qrcodeEdit";
			this.Load += new System.EventHandler(this.qrcodeEdit_Load);
			this.mainPanel.ResumeLayout(false);
			this.mainPanel.PerformLayout();
			this.customGroupBox.ResumeLayout(false);
			this.customGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picQRcode)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.logoBox)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
