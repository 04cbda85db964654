namespace MPPAdmin.Components.Files
{
    partial class SingleFileSelector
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SingleFileSelector));
            this.mainLayout = new System.Windows.Forms.TableLayoutPanel();
            this.topPanel = new System.Windows.Forms.Panel();
            this.noFileLabel = new System.Windows.Forms.Label();
            this.noFileIcon = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.selector = new FileTypeSelector();
            this.fileList = new FileList();
            this.mainLayout.SuspendLayout();
            this.topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.noFileIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // mainLayout
            // 
            resources.ApplyResources(this.mainLayout, "mainLayout");
            this.mainLayout.Controls.Add(this.topPanel, 0, 0);
            this.mainLayout.Controls.Add(this.fileList, 0, 1);
            this.mainLayout.Name = "mainLayout";
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.noFileLabel);
            this.topPanel.Controls.Add(this.noFileIcon);
            this.topPanel.Controls.Add(this.label1);
            this.topPanel.Controls.Add(this.selector);
            resources.ApplyResources(this.topPanel, "topPanel");
            this.topPanel.Name = "topPanel";
            // 
            // noFileLabel
            // 
            resources.ApplyResources(this.noFileLabel, "noFileLabel");
            this.noFileLabel.Name = "noFileLabel";
            // 
            // noFileIcon
            // 
            this.noFileIcon.Image = global::MPPAdmin.Properties.Resources.file_not_found;
            resources.ApplyResources(this.noFileIcon, "noFileIcon");
            this.noFileIcon.Name = "noFileIcon";
            this.noFileIcon.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // selector
            // 
            this.selector.CurrValue = 0;
            resources.ApplyResources(this.selector, "selector");
            this.selector.Name = "selector";
            // 
            // fileList
            // 
            this.fileList.AllowDrop = true;
            this.fileList.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(201)))), ((int)(((byte)(231)))));
            this.fileList.CurrFileType = 0;
            resources.ApplyResources(this.fileList, "fileList");
            this.fileList.Name = "fileList";
            // 
            // SingleFileSelector
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.mainLayout);
            this.Name = "SingleFileSelector";
            this.mainLayout.ResumeLayout(false);
            this.topPanel.ResumeLayout(false);
            this.topPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.noFileIcon)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel mainLayout;
        private System.Windows.Forms.Panel topPanel;
        private System.Windows.Forms.Label label1;
        private FileTypeSelector selector;
        private System.Windows.Forms.PictureBox noFileIcon;
        private System.Windows.Forms.Label noFileLabel;
        private FileList fileList;
    }
}
