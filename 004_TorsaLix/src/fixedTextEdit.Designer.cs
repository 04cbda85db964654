namespace TorsaLix
{
    partial class fixedTextEdit
    {
        /// <summary>
        /// Designer variable used to keep track of non-visual components.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fixedTextEdit));
            this.logoBox = new System.Windows.Forms.PictureBox();
            this.OkBtn = new System.Windows.Forms.Button();
            this.CancBtn = new System.Windows.Forms.Button();
            this.mainPanel = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.customGroupBox = new MPPAdmin.Components.CustomGroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cmdBackColor = new System.Windows.Forms.Button();
            this.lblRssFeedBackColor = new System.Windows.Forms.Label();
            this.bgdColorEn = new System.Windows.Forms.CheckBox();
            this.textEdit = new TorsaLix.CustomTextEditor();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            ((System.ComponentModel.ISupportInitialize)(this.logoBox)).BeginInit();
            this.mainPanel.SuspendLayout();
            this.customGroupBox.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // logoBox
            // 
            resources.ApplyResources(this.logoBox, "logoBox");
            this.logoBox.Image = global::TorsaLix.Properties.Resources.widget_settings;
            this.logoBox.Name = "logoBox";
            this.logoBox.TabStop = false;
            // 
            // OkBtn
            // 
            resources.ApplyResources(this.OkBtn, "OkBtn");
            this.OkBtn.Name = "OkBtn";
            this.OkBtn.UseVisualStyleBackColor = true;
            this.OkBtn.Click += new System.EventHandler(this.OkBtnClick);
            // 
            // CancBtn
            // 
            resources.ApplyResources(this.CancBtn, "CancBtn");
            this.CancBtn.Name = "CancBtn";
            this.CancBtn.UseVisualStyleBackColor = true;
            this.CancBtn.Click += new System.EventHandler(this.CancBtnClick);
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
            this.customGroupBox.BorderRadius = 2;
            this.customGroupBox.Controls.Add(this.groupBox1);
            this.customGroupBox.Controls.Add(this.textEdit);
            this.customGroupBox.Name = "customGroupBox";
            this.customGroupBox.TabStop = false;
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.cmdBackColor);
            this.groupBox1.Controls.Add(this.lblRssFeedBackColor);
            this.groupBox1.Controls.Add(this.bgdColorEn);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // cmdBackColor
            // 
            resources.ApplyResources(this.cmdBackColor, "cmdBackColor");
            this.cmdBackColor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(127)))), ((int)(((byte)(208)))));
            this.cmdBackColor.Name = "cmdBackColor";
            this.cmdBackColor.UseVisualStyleBackColor = false;
            this.cmdBackColor.Click += new System.EventHandler(this.cmdBackColor_Click);
            // 
            // lblRssFeedBackColor
            // 
            resources.ApplyResources(this.lblRssFeedBackColor, "lblRssFeedBackColor");
            this.lblRssFeedBackColor.Name = "lblRssFeedBackColor";
            // 
            // bgdColorEn
            // 
            resources.ApplyResources(this.bgdColorEn, "bgdColorEn");
            this.bgdColorEn.Name = "bgdColorEn";
            this.bgdColorEn.UseVisualStyleBackColor = true;
            this.bgdColorEn.CheckedChanged += new System.EventHandler(this.bgdColorEn_CheckedChanged);
            // 
            // textEdit
            // 
            resources.ApplyResources(this.textEdit, "textEdit");
            this.textEdit.Name = "textEdit";
            // 
            // fixedTextEdit
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fixedTextEdit";
            ((System.ComponentModel.ISupportInitialize)(this.logoBox)).EndInit();
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            this.customGroupBox.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.PictureBox logoBox;
        private System.Windows.Forms.Button OkBtn;
        private System.Windows.Forms.Button CancBtn;
        private System.Windows.Forms.Panel mainPanel;
        private MPPAdmin.Components.CustomGroupBox customGroupBox;
        private CustomTextEditor textEdit;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox bgdColorEn;
        private System.Windows.Forms.Button cmdBackColor;
        private System.Windows.Forms.Label lblRssFeedBackColor;
        private System.Windows.Forms.ColorDialog colorDialog;
    }
}
