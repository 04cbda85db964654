namespace MPPAdmin.Components.Files
{
    partial class FileLoad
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileLoad));
            this.addVideoBtn = new System.Windows.Forms.Button();
            this.mainPanel = new System.Windows.Forms.Panel();
            this.defButton = new System.Windows.Forms.Button();
            this.recoveryBtn = new System.Windows.Forms.Button();
            this.progPanel = new System.Windows.Forms.Panel();
            this.stateLabel = new System.Windows.Forms.Label();
            this.progressBar = new MPPAdmin.Components.ProgBar();
            this.addLinkBtn = new System.Windows.Forms.Button();
            this.addImageBtn = new System.Windows.Forms.Button();
            this.addPdfBtn = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.fileDialog = new System.Windows.Forms.OpenFileDialog();
            this.mainPanel.SuspendLayout();
            this.progPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // addVideoBtn
            // 
            this.addVideoBtn.BackgroundImage = global::MPPAdmin.Properties.Resources.videoIcon;
            resources.ApplyResources(this.addVideoBtn, "addVideoBtn");
            this.addVideoBtn.Name = "addVideoBtn";
            this.addVideoBtn.UseVisualStyleBackColor = false;
            this.addVideoBtn.Click += new System.EventHandler(this.BtnClick);
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.defButton);
            this.mainPanel.Controls.Add(this.recoveryBtn);
            this.mainPanel.Controls.Add(this.progPanel);
            this.mainPanel.Controls.Add(this.addLinkBtn);
            this.mainPanel.Controls.Add(this.addImageBtn);
            this.mainPanel.Controls.Add(this.addPdfBtn);
            this.mainPanel.Controls.Add(this.label1);
            this.mainPanel.Controls.Add(this.addVideoBtn);
            resources.ApplyResources(this.mainPanel, "mainPanel");
            this.mainPanel.Name = "mainPanel";
            // 
            // defButton
            // 
            this.defButton.BackgroundImage = global::MPPAdmin.Properties.Resources.defIcon;
            resources.ApplyResources(this.defButton, "defButton");
            this.defButton.Name = "defButton";
            this.defButton.UseVisualStyleBackColor = false;
            this.defButton.Click += new System.EventHandler(this.DefButtonClick);
            // 
            // recoveryBtn
            // 
            resources.ApplyResources(this.recoveryBtn, "recoveryBtn");
            this.recoveryBtn.Name = "recoveryBtn";
            this.recoveryBtn.UseVisualStyleBackColor = true;
            this.recoveryBtn.Click += new System.EventHandler(this.BtnClick);
            // 
            // progPanel
            // 
            this.progPanel.Controls.Add(this.stateLabel);
            this.progPanel.Controls.Add(this.progressBar);
            resources.ApplyResources(this.progPanel, "progPanel");
            this.progPanel.Name = "progPanel";
            // 
            // stateLabel
            // 
            resources.ApplyResources(this.stateLabel, "stateLabel");
            this.stateLabel.Name = "stateLabel";
            // 
            // progressBar
            // 
            resources.ApplyResources(this.progressBar, "progressBar");
            this.progressBar.BypassBaseGradColor = false;
            this.progressBar.Name = "progressBar";
            // 
            // addLinkBtn
            // 
            this.addLinkBtn.BackgroundImage = global::MPPAdmin.Properties.Resources.linkIcon;
            resources.ApplyResources(this.addLinkBtn, "addLinkBtn");
            this.addLinkBtn.Name = "addLinkBtn";
            this.addLinkBtn.UseVisualStyleBackColor = false;
            this.addLinkBtn.Click += new System.EventHandler(this.BtnClick);
            // 
            // addImageBtn
            // 
            this.addImageBtn.BackgroundImage = global::MPPAdmin.Properties.Resources.imageIcon;
            resources.ApplyResources(this.addImageBtn, "addImageBtn");
            this.addImageBtn.Name = "addImageBtn";
            this.addImageBtn.UseVisualStyleBackColor = false;
            this.addImageBtn.Click += new System.EventHandler(this.BtnClick);
            // 
            // addPdfBtn
            // 
            this.addPdfBtn.BackgroundImage = global::MPPAdmin.Properties.Resources.pdfIcon;
            resources.ApplyResources(this.addPdfBtn, "addPdfBtn");
            this.addPdfBtn.Name = "addPdfBtn";
            this.addPdfBtn.UseVisualStyleBackColor = false;
            this.addPdfBtn.Click += new System.EventHandler(this.BtnClick);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // fileDialog
            // 
            this.fileDialog.FileName = "file";
            // 
            // FileLoad
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainPanel);
            this.Name = "FileLoad";
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            this.progPanel.ResumeLayout(false);
            this.progPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        
        private System.Windows.Forms.Button addVideoBtn;
        private System.Windows.Forms.Panel mainPanel;
        private System.Windows.Forms.OpenFileDialog fileDialog;
        private System.Windows.Forms.Button addLinkBtn;
        private System.Windows.Forms.Button addImageBtn;
        private System.Windows.Forms.Button addPdfBtn;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel progPanel;
        private System.Windows.Forms.Label stateLabel;
        private ProgBar progressBar;
        private System.Windows.Forms.Button recoveryBtn;
        private System.Windows.Forms.Button defButton;
    }
}
