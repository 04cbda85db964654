namespace TorsaLix
{
    partial class CampaignMenu
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CampaignMenu));
            this.previewPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.infoPanel = new System.Windows.Forms.Panel();
            this.newCmpBtn = new System.Windows.Forms.Button();
            this.openCmpBtn = new System.Windows.Forms.Button();
            this.renCmpBtn = new System.Windows.Forms.Button();
            this.duplicateCmpBtn = new System.Windows.Forms.Button();
            this.delCmpBtn = new System.Windows.Forms.Button();
            this.cmpName = new System.Windows.Forms.Label();
            this.cmpSaveTime = new System.Windows.Forms.Label();
            this.infoPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // previewPanel
            // 
            resources.ApplyResources(this.previewPanel, "previewPanel");
            this.previewPanel.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.previewPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.previewPanel.Name = "previewPanel";
            this.previewPanel.Click += new System.EventHandler(this.PreviewPanelClick);
            // 
            // infoPanel
            // 
            resources.ApplyResources(this.infoPanel, "infoPanel");
            this.infoPanel.Controls.Add(this.newCmpBtn);
            this.infoPanel.Controls.Add(this.openCmpBtn);
            this.infoPanel.Controls.Add(this.renCmpBtn);
            this.infoPanel.Controls.Add(this.duplicateCmpBtn);
            this.infoPanel.Controls.Add(this.delCmpBtn);
            this.infoPanel.Controls.Add(this.cmpName);
            this.infoPanel.Controls.Add(this.cmpSaveTime);
            this.infoPanel.Name = "infoPanel";
            // 
            // newCmpBtn
            // 
            resources.ApplyResources(this.newCmpBtn, "newCmpBtn");
            this.newCmpBtn.Name = "newCmpBtn";
            this.newCmpBtn.Click += new System.EventHandler(this.NewCmpHandler);
            // 
            // openCmpBtn
            // 
            resources.ApplyResources(this.openCmpBtn, "openCmpBtn");
            this.openCmpBtn.Name = "openCmpBtn";
            this.openCmpBtn.Click += new System.EventHandler(this.OpenCmpHandler);
            // 
            // renCmpBtn
            // 
            resources.ApplyResources(this.renCmpBtn, "renCmpBtn");
            this.renCmpBtn.Name = "renCmpBtn";
            this.renCmpBtn.Click += new System.EventHandler(this.RenCmpBtnClick);
            // 
            // duplicateCmpBtn
            // 
            resources.ApplyResources(this.duplicateCmpBtn, "duplicateCmpBtn");
            this.duplicateCmpBtn.Name = "duplicateCmpBtn";
            this.duplicateCmpBtn.Click += new System.EventHandler(this.DuplicateCmpBtnClick);
            // 
            // delCmpBtn
            // 
            resources.ApplyResources(this.delCmpBtn, "delCmpBtn");
            this.delCmpBtn.Name = "delCmpBtn";
            this.delCmpBtn.Click += new System.EventHandler(this.DelCmpBtnClick);
            // 
            // cmpName
            // 
            resources.ApplyResources(this.cmpName, "cmpName");
            this.cmpName.Name = "cmpName";
            // 
            // cmpSaveTime
            // 
            resources.ApplyResources(this.cmpSaveTime, "cmpSaveTime");
            this.cmpSaveTime.Name = "cmpSaveTime";
            // 
            // CampaignMenu
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.previewPanel);
            this.Controls.Add(this.infoPanel);
            this.Name = "CampaignMenu";
            this.infoPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.FlowLayoutPanel previewPanel;
        private System.Windows.Forms.Panel infoPanel;
        private System.Windows.Forms.Button newCmpBtn;
        private System.Windows.Forms.Button openCmpBtn;
        private System.Windows.Forms.Button renCmpBtn;
        private System.Windows.Forms.Button duplicateCmpBtn;
        private System.Windows.Forms.Button delCmpBtn;
        private System.Windows.Forms.Label cmpName;
        private System.Windows.Forms.Label cmpSaveTime;
    }
}
