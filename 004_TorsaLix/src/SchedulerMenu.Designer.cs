namespace TorsaLix
{
    partial class SchedulerMenu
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SchedulerMenu));
            this.mainPanel = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.customGroupBox1 = new MPPAdmin.Components.CustomGroupBox();
            this.newSchedBtn = new System.Windows.Forms.Button();
            this.customGroupBox3 = new MPPAdmin.Components.CustomGroupBox();
            this.duplicateSchedBtn = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.activeFlag = new System.Windows.Forms.CheckBox();
            this.renSchedBtn = new System.Windows.Forms.Button();
            this.schedSaveTime = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.delSchedBtn = new System.Windows.Forms.Button();
            this.openSchedBtn = new System.Windows.Forms.Button();
            this.SchedName = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.previewPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.openMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.renameMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.duplicaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mainPanel.SuspendLayout();
            this.customGroupBox1.SuspendLayout();
            this.customGroupBox3.SuspendLayout();
            this.contextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.label2);
            this.mainPanel.Controls.Add(this.customGroupBox1);
            resources.ApplyResources(this.mainPanel, "mainPanel");
            this.mainPanel.Name = "mainPanel";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // customGroupBox1
            // 
            resources.ApplyResources(this.customGroupBox1, "customGroupBox1");
            this.customGroupBox1.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.customGroupBox1.BorderColorLight = System.Drawing.SystemColors.ControlLightLight;
            this.customGroupBox1.BorderRadius = 2;
            this.customGroupBox1.Controls.Add(this.newSchedBtn);
            this.customGroupBox1.Controls.Add(this.customGroupBox3);
            this.customGroupBox1.Controls.Add(this.previewPanel);
            this.customGroupBox1.Name = "customGroupBox1";
            this.customGroupBox1.TabStop = false;
            // 
            // newSchedBtn
            // 
            resources.ApplyResources(this.newSchedBtn, "newSchedBtn");
            this.newSchedBtn.Name = "newSchedBtn";
            this.newSchedBtn.UseVisualStyleBackColor = true;
            this.newSchedBtn.Click += new System.EventHandler(this.NewSchedHandler);
            // 
            // customGroupBox3
            // 
            resources.ApplyResources(this.customGroupBox3, "customGroupBox3");
            this.customGroupBox3.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.customGroupBox3.BorderColorLight = System.Drawing.SystemColors.ControlLightLight;
            this.customGroupBox3.BorderRadius = 2;
            this.customGroupBox3.Controls.Add(this.duplicateSchedBtn);
            this.customGroupBox3.Controls.Add(this.label4);
            this.customGroupBox3.Controls.Add(this.activeFlag);
            this.customGroupBox3.Controls.Add(this.renSchedBtn);
            this.customGroupBox3.Controls.Add(this.schedSaveTime);
            this.customGroupBox3.Controls.Add(this.label1);
            this.customGroupBox3.Controls.Add(this.delSchedBtn);
            this.customGroupBox3.Controls.Add(this.openSchedBtn);
            this.customGroupBox3.Controls.Add(this.SchedName);
            this.customGroupBox3.Controls.Add(this.label3);
            this.customGroupBox3.Name = "customGroupBox3";
            this.customGroupBox3.TabStop = false;
            // 
            // duplicateSchedBtn
            // 
            resources.ApplyResources(this.duplicateSchedBtn, "duplicateSchedBtn");
            this.duplicateSchedBtn.Name = "duplicateSchedBtn";
            this.duplicateSchedBtn.UseVisualStyleBackColor = true;
            this.duplicateSchedBtn.Click += new System.EventHandler(this.DuplicateSchedBtnClick);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // activeFlag
            // 
            resources.ApplyResources(this.activeFlag, "activeFlag");
            this.activeFlag.Name = "activeFlag";
            this.activeFlag.UseVisualStyleBackColor = true;
            this.activeFlag.CheckedChanged += new System.EventHandler(this.ActiveCheckboxChanged);
            // 
            // renSchedBtn
            // 
            resources.ApplyResources(this.renSchedBtn, "renSchedBtn");
            this.renSchedBtn.Name = "renSchedBtn";
            this.renSchedBtn.UseVisualStyleBackColor = true;
            this.renSchedBtn.Click += new System.EventHandler(this.RenSchedBtnClick);
            // 
            // schedSaveTime
            // 
            resources.ApplyResources(this.schedSaveTime, "schedSaveTime");
            this.schedSaveTime.Name = "schedSaveTime";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // delSchedBtn
            // 
            resources.ApplyResources(this.delSchedBtn, "delSchedBtn");
            this.delSchedBtn.Name = "delSchedBtn";
            this.delSchedBtn.UseVisualStyleBackColor = true;
            this.delSchedBtn.Click += new System.EventHandler(this.DelSchedBtnClick);
            // 
            // openSchedBtn
            // 
            resources.ApplyResources(this.openSchedBtn, "openSchedBtn");
            this.openSchedBtn.Name = "openSchedBtn";
            this.openSchedBtn.UseVisualStyleBackColor = true;
            this.openSchedBtn.Click += new System.EventHandler(this.OpenSchedHandler);
            // 
            // SchedName
            // 
            resources.ApplyResources(this.SchedName, "SchedName");
            this.SchedName.Name = "SchedName";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // previewPanel
            // 
            resources.ApplyResources(this.previewPanel, "previewPanel");
            this.previewPanel.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.previewPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.previewPanel.Name = "previewPanel";
            this.previewPanel.Click += new System.EventHandler(this.PreviewPanelClick);
            // 
            // contextMenu
            // 
            resources.ApplyResources(this.contextMenu, "contextMenu");
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openMenuItem,
            this.renameMenuItem,
            this.duplicaToolStripMenuItem,
            this.deleteMenuItem});
            this.contextMenu.Name = "contextMenuStrip1";
            this.contextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.ContextMenuOpening);
            // 
            // openMenuItem
            // 
            this.openMenuItem.Name = "openMenuItem";
            resources.ApplyResources(this.openMenuItem, "openMenuItem");
            this.openMenuItem.Click += new System.EventHandler(this.OpenSchedHandler);
            // 
            // renameMenuItem
            // 
            this.renameMenuItem.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.renameMenuItem.Name = "renameMenuItem";
            resources.ApplyResources(this.renameMenuItem, "renameMenuItem");
            this.renameMenuItem.Click += new System.EventHandler(this.RenSchedBtnClick);
            // 
            // duplicaToolStripMenuItem
            // 
            this.duplicaToolStripMenuItem.Name = "duplicaToolStripMenuItem";
            resources.ApplyResources(this.duplicaToolStripMenuItem, "duplicaToolStripMenuItem");
            this.duplicaToolStripMenuItem.Click += new System.EventHandler(this.DuplicateSchedBtnClick);
            // 
            // deleteMenuItem
            // 
            this.deleteMenuItem.Name = "deleteMenuItem";
            resources.ApplyResources(this.deleteMenuItem, "deleteMenuItem");
            this.deleteMenuItem.Click += new System.EventHandler(this.DelSchedBtnClick);
            // 
            // SchedulerMenu
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainPanel);
            this.Name = "SchedulerMenu";
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            this.customGroupBox1.ResumeLayout(false);
            this.customGroupBox3.ResumeLayout(false);
            this.customGroupBox3.PerformLayout();
            this.contextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel mainPanel;
        private System.Windows.Forms.Button newSchedBtn;
        private System.Windows.Forms.Label label2;
        private MPPAdmin.Components.CustomGroupBox customGroupBox1;
        private MPPAdmin.Components.CustomGroupBox customGroupBox3;
        private System.Windows.Forms.Button renSchedBtn;
        private System.Windows.Forms.Label schedSaveTime;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button delSchedBtn;
        private System.Windows.Forms.Button openSchedBtn;
        private System.Windows.Forms.Label SchedName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.FlowLayoutPanel previewPanel;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox activeFlag;
        private System.Windows.Forms.ContextMenuStrip contextMenu;
        private System.Windows.Forms.ToolStripMenuItem openMenuItem;
        private System.Windows.Forms.ToolStripMenuItem renameMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteMenuItem;
        private System.Windows.Forms.Button duplicateSchedBtn;
        private System.Windows.Forms.ToolStripMenuItem duplicaToolStripMenuItem;
    }
}
