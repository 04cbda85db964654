using System.Windows.Forms;

namespace MPPAdmin.Components
{
    partial class ProgramDetail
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgramDetail));
            this.mainPanel = new System.Windows.Forms.Panel();
            this.schedWaitModeLabel = new System.Windows.Forms.Label();
            this.timeValue = new System.Windows.Forms.Label();
            this.timeLabel = new System.Windows.Forms.Label();
            this.playTypeIcon = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.runIcon = new System.Windows.Forms.PictureBox();
            this.progInfo = new System.Windows.Forms.Label();
            this.fileTypeIcon = new System.Windows.Forms.PictureBox();
            this.fileName = new System.Windows.Forms.Label();
            this.mainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.playTypeIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.runIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileTypeIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            resources.ApplyResources(this.mainPanel, "mainPanel");
            this.mainPanel.Controls.Add(this.schedWaitModeLabel);
            this.mainPanel.Controls.Add(this.timeValue);
            this.mainPanel.Controls.Add(this.timeLabel);
            this.mainPanel.Controls.Add(this.playTypeIcon);
            this.mainPanel.Controls.Add(this.label2);
            this.mainPanel.Controls.Add(this.runIcon);
            this.mainPanel.Controls.Add(this.progInfo);
            this.mainPanel.Controls.Add(this.fileTypeIcon);
            this.mainPanel.Controls.Add(this.fileName);
            this.mainPanel.Name = "mainPanel";
            // 
            // schedWaitModeLabel
            // 
            resources.ApplyResources(this.schedWaitModeLabel, "schedWaitModeLabel");
            this.schedWaitModeLabel.Name = "schedWaitModeLabel";
            // 
            // timeValue
            // 
            resources.ApplyResources(this.timeValue, "timeValue");
            this.timeValue.Name = "timeValue";
            // 
            // timeLabel
            // 
            resources.ApplyResources(this.timeLabel, "timeLabel");
            this.timeLabel.Name = "timeLabel";
            // 
            // playTypeIcon
            // 
            resources.ApplyResources(this.playTypeIcon, "playTypeIcon");
            this.playTypeIcon.Name = "playTypeIcon";
            this.playTypeIcon.TabStop = false;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // runIcon
            // 
            resources.ApplyResources(this.runIcon, "runIcon");
            this.runIcon.Name = "runIcon";
            this.runIcon.TabStop = false;
            // 
            // progInfo
            // 
            resources.ApplyResources(this.progInfo, "progInfo");
            this.progInfo.Name = "progInfo";
            // 
            // fileTypeIcon
            // 
            resources.ApplyResources(this.fileTypeIcon, "fileTypeIcon");
            this.fileTypeIcon.Name = "fileTypeIcon";
            this.fileTypeIcon.TabStop = false;
            // 
            // fileName
            // 
            resources.ApplyResources(this.fileName, "fileName");
            this.fileName.Name = "fileName";
            // 
            // ProgramDetail
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainPanel);
            this.Name = "ProgramDetail";
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.playTypeIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.runIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileTypeIcon)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Panel mainPanel;
        private Label fileName;
        private PictureBox fileTypeIcon;
        private Label timeValue;
        private Label timeLabel;
        private PictureBox playTypeIcon;
        private PictureBox runIcon;
        private Label label2;
        private Label progInfo;
        private Label schedWaitModeLabel;
    }
}
