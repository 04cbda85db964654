using System.Windows.Forms;
using TorsaLix.Properties;

namespace TorsaLix
{
    partial class vimeoPlayerEdit
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(vimeoPlayerEdit));
            this.mainPanel = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.customGroupBox = new MPPAdmin.Components.CustomGroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.formatCbox = new System.Windows.Forms.ComboBox();
            this.chkMute = new System.Windows.Forms.CheckBox();
            this.chkLoop = new System.Windows.Forms.CheckBox();
            this.txtSourceId = new System.Windows.Forms.TextBox();
            this.lblSourceId = new System.Windows.Forms.Label();
            this.txtLink = new System.Windows.Forms.TextBox();
            this.lblLink = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.CancBtn = new System.Windows.Forms.Button();
            this.OkBtn = new System.Windows.Forms.Button();
            this.logoBox = new System.Windows.Forms.PictureBox();
            this.mainPanel.SuspendLayout();
            this.customGroupBox.SuspendLayout();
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
            this.customGroupBox.BorderRadius = 2;
            this.customGroupBox.Controls.Add(this.label2);
            this.customGroupBox.Controls.Add(this.label4);
            this.customGroupBox.Controls.Add(this.formatCbox);
            this.customGroupBox.Controls.Add(this.chkMute);
            this.customGroupBox.Controls.Add(this.chkLoop);
            this.customGroupBox.Controls.Add(this.txtSourceId);
            this.customGroupBox.Controls.Add(this.lblSourceId);
            this.customGroupBox.Controls.Add(this.txtLink);
            this.customGroupBox.Controls.Add(this.lblLink);
            this.customGroupBox.Controls.Add(this.lblDescription);
            this.customGroupBox.Name = "customGroupBox";
            this.customGroupBox.TabStop = false;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Image = global::TorsaLix.Properties.Resources.info_but;
            this.label4.Name = "label4";
            // 
            // formatCbox
            // 
            this.formatCbox.FormattingEnabled = true;
            resources.ApplyResources(this.formatCbox, "formatCbox");
            this.formatCbox.Name = "formatCbox";
            // 
            // chkMute
            // 
            resources.ApplyResources(this.chkMute, "chkMute");
            this.chkMute.Name = "chkMute";
            this.chkMute.UseVisualStyleBackColor = true;
            // 
            // chkLoop
            // 
            resources.ApplyResources(this.chkLoop, "chkLoop");
            this.chkLoop.Checked = true;
            this.chkLoop.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkLoop.Name = "chkLoop";
            this.chkLoop.UseVisualStyleBackColor = true;
            // 
            // txtSourceId
            // 
            resources.ApplyResources(this.txtSourceId, "txtSourceId");
            this.txtSourceId.Name = "txtSourceId";
            this.txtSourceId.ReadOnly = true;
            // 
            // lblSourceId
            // 
            resources.ApplyResources(this.lblSourceId, "lblSourceId");
            this.lblSourceId.Name = "lblSourceId";
            // 
            // txtLink
            // 
            resources.ApplyResources(this.txtLink, "txtLink");
            this.txtLink.Name = "txtLink";
            this.txtLink.Click += new System.EventHandler(this.txtLink_Click);
            this.txtLink.Enter += new System.EventHandler(this.txtLink_Enter);
            this.txtLink.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtLink_KeyPress);
            this.txtLink.Leave += new System.EventHandler(this.txtLink_Leave);
            // 
            // lblLink
            // 
            resources.ApplyResources(this.lblLink, "lblLink");
            this.lblLink.Name = "lblLink";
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
            // vimeoPlayerEdit
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "vimeoPlayerEdit";
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            this.customGroupBox.ResumeLayout(false);
            this.customGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logoBox)).EndInit();
            this.ResumeLayout(false);
        }
        
        #endregion

        private System.Windows.Forms.Panel mainPanel;
        private System.Windows.Forms.PictureBox logoBox;
        private System.Windows.Forms.Button OkBtn;
        private System.Windows.Forms.Button CancBtn;
        private MPPAdmin.Components.CustomGroupBox customGroupBox;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.CheckBox chkMute;
        private System.Windows.Forms.CheckBox chkLoop;
        private System.Windows.Forms.TextBox txtSourceId;
        private System.Windows.Forms.Label lblSourceId;
        private System.Windows.Forms.TextBox txtLink;
        private System.Windows.Forms.Label lblLink;
        private Label label1;
        private Label label2;
        private Label label4;
        private ComboBox formatCbox;
    }
}
