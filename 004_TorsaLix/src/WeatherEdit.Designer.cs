using System.Windows.Forms;
using TorsaLix.Properties;

namespace TorsaLix
{
    partial class weatherEdit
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(weatherEdit));
            this.mainPanel = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.CancBtn = new System.Windows.Forms.Button();
            this.OkBtn = new System.Windows.Forms.Button();
            this.customGroupBox1 = new MPPAdmin.Components.CustomGroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.autoHeightCBox = new System.Windows.Forms.CheckBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.cityEdit = new TorsaLix.CustomCityLocation();
            this.logoBox = new System.Windows.Forms.PictureBox();
            this.mainPanel.SuspendLayout();
            this.customGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logoBox)).BeginInit();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            resources.ApplyResources(this.mainPanel, "mainPanel");
            this.mainPanel.Controls.Add(this.label1);
            this.mainPanel.Controls.Add(this.CancBtn);
            this.mainPanel.Controls.Add(this.OkBtn);
            this.mainPanel.Controls.Add(this.customGroupBox1);
            this.mainPanel.Controls.Add(this.logoBox);
            this.mainPanel.Name = "mainPanel";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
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
            // customGroupBox1
            // 
            resources.ApplyResources(this.customGroupBox1, "customGroupBox1");
            this.customGroupBox1.BorderColor = System.Drawing.SystemColors.ControlLight;
            this.customGroupBox1.BorderColorLight = System.Drawing.SystemColors.ControlLightLight;
            this.customGroupBox1.BorderRadius = 1;
            this.customGroupBox1.Controls.Add(this.label4);
            this.customGroupBox1.Controls.Add(this.autoHeightCBox);
            this.customGroupBox1.Controls.Add(this.lblDescription);
            this.customGroupBox1.Controls.Add(this.cityEdit);
            this.customGroupBox1.Name = "customGroupBox1";
            this.customGroupBox1.TabStop = false;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Image = global::TorsaLix.Properties.Resources.info_but;
            this.label4.Name = "label4";
            // 
            // autoHeightCBox
            // 
            resources.ApplyResources(this.autoHeightCBox, "autoHeightCBox");
            this.autoHeightCBox.Name = "autoHeightCBox";
            this.autoHeightCBox.UseVisualStyleBackColor = true;
            // 
            // lblDescription
            // 
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.Name = "lblDescription";
            // 
            // cityEdit
            // 
            resources.ApplyResources(this.cityEdit, "cityEdit");
            this.cityEdit.Name = "cityEdit";
            // 
            // logoBox
            // 
            resources.ApplyResources(this.logoBox, "logoBox");
            this.logoBox.Image = global::TorsaLix.Properties.Resources.widget_settings;
            this.logoBox.Name = "logoBox";
            this.logoBox.TabStop = false;
            // 
            // weatherEdit
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "weatherEdit";
            this.Load += new System.EventHandler(this.weatherEdit_Load);
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            this.customGroupBox1.ResumeLayout(false);
            this.customGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logoBox)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel mainPanel;
        private System.Windows.Forms.PictureBox logoBox;
        private MPPAdmin.Components.CustomGroupBox customGroupBox1;
        private System.Windows.Forms.Button OkBtn;
        private System.Windows.Forms.Button CancBtn;
        private TorsaLix.CustomCityLocation cityEdit;
        private System.Windows.Forms.Label lblDescription;
        private Label label1;
        private Label label4;
        private CheckBox autoHeightCBox;
    }
}
