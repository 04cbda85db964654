using System.Windows.Forms;
using TorsaLix.Properties;

namespace TorsaLix
{
    partial class ytubePlayerEdit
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ytubePlayerEdit));
            mainPanel = new Panel();
            label1 = new Label();
            customGroupBox = new MPPAdmin.Components.CustomGroupBox();
            label2 = new Label();
            label4 = new Label();
            formatCbox = new ComboBox();
            chkMute = new CheckBox();
            chkLoop = new CheckBox();
            txtSourceId = new TextBox();
            lblSourceId = new Label();
            txtLink = new TextBox();
            lblDescription = new Label();
            lblLink = new Label();
            CancBtn = new Button();
            OkBtn = new Button();
            logoBox = new PictureBox();
            mainPanel.SuspendLayout();
            customGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(logoBox)).BeginInit();
            SuspendLayout();
            // 
            // mainPanel
            // 
            resources.ApplyResources(mainPanel, "mainPanel");
            mainPanel.Controls.Add(label1);
            mainPanel.Controls.Add(customGroupBox);
            mainPanel.Controls.Add(CancBtn);
            mainPanel.Controls.Add(OkBtn);
            mainPanel.Controls.Add(logoBox);
            mainPanel.Name = "mainPanel";
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // customGroupBox
            // 
            resources.ApplyResources(customGroupBox, "customGroupBox");
            customGroupBox.BorderColor = System.Drawing.SystemColors.ControlLight;
            customGroupBox.BorderColorLight = System.Drawing.SystemColors.ControlLightLight;
            customGroupBox.BorderRadius = 2;
            customGroupBox.Controls.Add(label2);
            customGroupBox.Controls.Add(label4);
            customGroupBox.Controls.Add(formatCbox);
            customGroupBox.Controls.Add(chkMute);
            customGroupBox.Controls.Add(chkLoop);
            customGroupBox.Controls.Add(txtSourceId);
            customGroupBox.Controls.Add(lblSourceId);
            customGroupBox.Controls.Add(txtLink);
            customGroupBox.Controls.Add(lblDescription);
            customGroupBox.Controls.Add(lblLink);
            customGroupBox.Name = "customGroupBox";
            customGroupBox.TabStop = false;
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // label4
            // 
            resources.ApplyResources(label4, "label4");
            label4.Image = (System.Drawing.Image)Resources.info_but;
            label4.Name = "label4";
            // 
            // formatCbox
            // 
            formatCbox.FormattingEnabled = true;
            resources.ApplyResources(formatCbox, "formatCbox");
            formatCbox.Name = "formatCbox";
            // 
            // chkMute
            // 
            resources.ApplyResources(chkMute, "chkMute");
            chkMute.Name = "chkMute";
            chkMute.UseVisualStyleBackColor = true;
            // 
            // chkLoop
            // 
            resources.ApplyResources(chkLoop, "chkLoop");
            chkLoop.Checked = true;
            chkLoop.CheckState = System.Windows.Forms.CheckState.Checked;
            chkLoop.Name = "chkLoop";
            chkLoop.UseVisualStyleBackColor = true;
            // 
            // txtSourceId
            // 
            resources.ApplyResources(txtSourceId, "txtSourceId");
            txtSourceId.Name = "txtSourceId";
            txtSourceId.ReadOnly = true;
            // 
            // lblSourceId
            // 
            resources.ApplyResources(lblSourceId, "lblSourceId");
            lblSourceId.Name = "lblSourceId";
            // 
            // txtLink
            // 
            resources.ApplyResources(txtLink, "txtLink");
            txtLink.Name = "txtLink";
            txtLink.Click += txtLink_Click;
            txtLink.Enter += txtLink_Enter;
            txtLink.KeyPress += txtLink_KeyPress;
            txtLink.Leave += txtLink_Leave;
            // 
            // lblDescription
            // 
            resources.ApplyResources(lblDescription, "lblDescription");
            lblDescription.Name = "lblDescription";
            // 
            // lblLink
            // 
            resources.ApplyResources(lblLink, "lblLink");
            lblLink.Name = "lblLink";
            // 
            // CancBtn
            // 
            resources.ApplyResources(CancBtn, "CancBtn");
            CancBtn.Name = "CancBtn";
            CancBtn.UseVisualStyleBackColor = true;
            CancBtn.Click += CancBtnClick;
            // 
            // OkBtn
            // 
            resources.ApplyResources(OkBtn, "OkBtn");
            OkBtn.Name = "OkBtn";
            OkBtn.UseVisualStyleBackColor = true;
            OkBtn.Click += OkBtnClick;
            // 
            // logoBox
            // 
            resources.ApplyResources(logoBox, "logoBox");
            logoBox.Image = global::TorsaLix.Properties.Resources.widget_settings;
            logoBox.Name = "logoBox";
            logoBox.TabStop = false;
            // 
            // ytubePlayerEdit
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(mainPanel);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ytubePlayerEdit";
            mainPanel.ResumeLayout(false);
            mainPanel.PerformLayout();
            customGroupBox.ResumeLayout(false);
            customGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(logoBox)).EndInit();
            ResumeLayout(false);
        }
        
        #endregion

		private System.Windows.Forms.Panel mainPanel;
        private System.Windows.Forms.PictureBox logoBox;
        private System.Windows.Forms.Button OkBtn;
        private System.Windows.Forms.Button CancBtn;
		private MPPAdmin.Components.CustomGroupBox customGroupBox;
		private System.Windows.Forms.TextBox txtLink;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label lblLink;
        private System.Windows.Forms.Label lblSourceId;
        private System.Windows.Forms.TextBox txtSourceId;
        private System.Windows.Forms.CheckBox chkMute;
        private System.Windows.Forms.CheckBox chkLoop;
        private Label label1;
        private Label label2;
        private Label label4;
        private ComboBox formatCbox;
    }
}
