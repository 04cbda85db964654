namespace TorsaLix
{
    partial class FileMgrEditor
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileMgrEditor));
            this.fileList = new System.Windows.Forms.ListView();
            this.fileHeader = new System.Windows.Forms.ColumnHeader();
            this.savedHeader = new System.Windows.Forms.ColumnHeader();
            this.previewBox = new System.Windows.Forms.PictureBox();
            this.uploadBtn = new System.Windows.Forms.Button();
            this.renameBtn = new System.Windows.Forms.Button();
            this.deleteBtn = new System.Windows.Forms.Button();
            this.refreshBtn = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.previewBox)).BeginInit();
            this.SuspendLayout();
            // 
            // fileList
            // 
            resources.ApplyResources(this.fileList, "fileList");
            this.fileList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.fileHeader,
            this.savedHeader});
            this.fileList.FullRowSelect = true;
            this.fileList.HideSelection = false;
            this.fileList.MultiSelect = false;
            this.fileList.Name = "fileList";
            this.fileList.View = System.Windows.Forms.View.Details;
            this.fileList.SelectedIndexChanged += new System.EventHandler(this.FileListSelectedIndexChanged);
            // 
            // fileHeader
            // 
            resources.ApplyResources(this.fileHeader, "fileHeader");
            // 
            // savedHeader
            // 
            resources.ApplyResources(this.savedHeader, "savedHeader");
            // 
            // previewBox
            // 
            resources.ApplyResources(this.previewBox, "previewBox");
            this.previewBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.previewBox.Name = "previewBox";
            this.previewBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // uploadBtn
            // 
            resources.ApplyResources(this.uploadBtn, "uploadBtn");
            this.uploadBtn.Name = "uploadBtn";
            this.uploadBtn.Click += new System.EventHandler(this.UploadClick);
            // 
            // renameBtn
            // 
            resources.ApplyResources(this.renameBtn, "renameBtn");
            this.renameBtn.Name = "renameBtn";
            this.renameBtn.Click += new System.EventHandler(this.RenameClick);
            // 
            // deleteBtn
            // 
            resources.ApplyResources(this.deleteBtn, "deleteBtn");
            this.deleteBtn.Name = "deleteBtn";
            this.deleteBtn.Click += new System.EventHandler(this.DeleteClick);
            // 
            // refreshBtn
            // 
            resources.ApplyResources(this.refreshBtn, "refreshBtn");
            this.refreshBtn.Name = "refreshBtn";
            this.refreshBtn.Click += new System.EventHandler(this.RefreshClick);
            // 
            // FileMgrEditor
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.uploadBtn);
            this.Controls.Add(this.renameBtn);
            this.Controls.Add(this.deleteBtn);
            this.Controls.Add(this.refreshBtn);
            this.Controls.Add(this.fileList);
            this.Controls.Add(this.previewBox);
            this.Name = "FileMgrEditor";
            ((System.ComponentModel.ISupportInitialize)(this.previewBox)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ListView fileList;
        private System.Windows.Forms.ColumnHeader fileHeader;
        private System.Windows.Forms.ColumnHeader savedHeader;
        private System.Windows.Forms.PictureBox previewBox;
        private System.Windows.Forms.Button uploadBtn;
        private System.Windows.Forms.Button renameBtn;
        private System.Windows.Forms.Button deleteBtn;
        private System.Windows.Forms.Button refreshBtn;
    }
}
