namespace MPPAdmin.Components
{
   partial class PlaylistEdit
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
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlaylistEdit));
         this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
         this.deleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
         this.mainContainer = new MPPAdmin.Components.CustomGroupBox();
         this.mainLayout = new System.Windows.Forms.TableLayoutPanel();
         this.lefTpanel = new System.Windows.Forms.Panel();
         this.fileSelector = new MPPAdmin.Components.FileTypeSelector();
         this.fileList = new MPPAdmin.Components.FileList();
         this.rightLayout = new System.Windows.Forms.TableLayoutPanel();
         this.playlist = new System.Windows.Forms.FlowLayoutPanel();
         this.topContainer = new MPPAdmin.Components.CustomGroupBox();
         this.closeBtn = new System.Windows.Forms.Button();
         this.saveBtn = new System.Windows.Forms.Button();
         this.durLabel = new System.Windows.Forms.Label();
         this.label2 = new System.Windows.Forms.Label();
         this.contextMenu.SuspendLayout();
         this.mainContainer.SuspendLayout();
         this.mainLayout.SuspendLayout();
         this.lefTpanel.SuspendLayout();
         this.rightLayout.SuspendLayout();
         this.topContainer.SuspendLayout();
         this.SuspendLayout();
         // 
         // contextMenu
         // 
         this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteMenuItem});
         this.contextMenu.Name = "contextMenu";
         resources.ApplyResources(this.contextMenu, "contextMenu");
         this.contextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.ContextMenuOpening);
         // 
         // deleteMenuItem
         // 
         this.deleteMenuItem.Name = "deleteMenuItem";
         resources.ApplyResources(this.deleteMenuItem, "deleteMenuItem");
         this.deleteMenuItem.Click += new System.EventHandler(this.DeleteMenuItem_Click);
         // 
         // mainContainer
         // 
         this.mainContainer.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
         this.mainContainer.BorderColorLight = System.Drawing.SystemColors.ActiveCaption;
         this.mainContainer.BorderRadius = 2;
         this.mainContainer.Controls.Add(this.mainLayout);
         resources.ApplyResources(this.mainContainer, "mainContainer");
         this.mainContainer.Name = "mainContainer";
         this.mainContainer.TabStop = false;
         // 
         // mainLayout
         // 
         resources.ApplyResources(this.mainLayout, "mainLayout");
         this.mainLayout.Controls.Add(this.lefTpanel, 0, 0);
         this.mainLayout.Controls.Add(this.rightLayout, 1, 0);
         this.mainLayout.Name = "mainLayout";
         // 
         // lefTpanel
         // 
         this.lefTpanel.Controls.Add(this.fileSelector);
         this.lefTpanel.Controls.Add(this.fileList);
         resources.ApplyResources(this.lefTpanel, "lefTpanel");
         this.lefTpanel.Name = "lefTpanel";
         // 
         // fileSelector
         // 
         this.fileSelector.CurrValue = 0;
         resources.ApplyResources(this.fileSelector, "fileSelector");
         this.fileSelector.Name = "fileSelector";
         // 
         // fileList
         // 
         this.fileList.AllowDrop = true;
         resources.ApplyResources(this.fileList, "fileList");
         this.fileList.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(201)))), ((int)(((byte)(231)))));
         this.fileList.CurrFileType = 0;
         this.fileList.Name = "fileList";
         // 
         // rightLayout
         // 
         this.rightLayout.AllowDrop = true;
         resources.ApplyResources(this.rightLayout, "rightLayout");
         this.rightLayout.Controls.Add(this.playlist, 0, 1);
         this.rightLayout.Controls.Add(this.topContainer, 0, 0);
         this.rightLayout.Name = "rightLayout";
         // 
         // playlist
         // 
         this.playlist.AllowDrop = true;
         resources.ApplyResources(this.playlist, "playlist");
         this.playlist.Name = "playlist";
         this.playlist.Click += new System.EventHandler(this.Playlist_Click);
         this.playlist.DragDrop += new System.Windows.Forms.DragEventHandler(this.DragDropHandler);
         this.playlist.DragEnter += new System.Windows.Forms.DragEventHandler(this.DragEnterHandler);
         this.playlist.DragOver += new System.Windows.Forms.DragEventHandler(this.DragOverHandler);
         // 
         // topContainer
         // 
         this.topContainer.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
         this.topContainer.BorderColorLight = System.Drawing.SystemColors.ActiveCaption;
         this.topContainer.BorderRadius = 2;
         this.topContainer.Controls.Add(this.closeBtn);
         this.topContainer.Controls.Add(this.saveBtn);
         this.topContainer.Controls.Add(this.durLabel);
         this.topContainer.Controls.Add(this.label2);
         resources.ApplyResources(this.topContainer, "topContainer");
         this.topContainer.Name = "topContainer";
         this.topContainer.TabStop = false;
         // 
         // closeBtn
         // 
         resources.ApplyResources(this.closeBtn, "closeBtn");
         this.closeBtn.Name = "closeBtn";
         this.closeBtn.UseVisualStyleBackColor = true;
         this.closeBtn.Click += new System.EventHandler(this.CloseBtn_Click);
         // 
         // saveBtn
         // 
         resources.ApplyResources(this.saveBtn, "saveBtn");
         this.saveBtn.Name = "saveBtn";
         this.saveBtn.UseVisualStyleBackColor = true;
         this.saveBtn.Click += new System.EventHandler(this.SaveBtn_Click);
         // 
         // durLabel
         // 
         resources.ApplyResources(this.durLabel, "durLabel");
         this.durLabel.Name = "durLabel";
         // 
         // label2
         // 
         resources.ApplyResources(this.label2, "label2");
         this.label2.Name = "label2";
         // 
         // PlaylistEdit
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.BackColor = System.Drawing.Color.White;
         this.Controls.Add(this.mainContainer);
         this.Name = "PlaylistEdit";
         this.contextMenu.ResumeLayout(false);
         this.mainContainer.ResumeLayout(false);
         // tables laid out now: under Mono, added to the shown playlist tab, they were not laid
         // out again and the right-hand one lay at 0,0 under the file list
         this.mainLayout.ResumeLayout(true);
         this.lefTpanel.ResumeLayout(false);
         this.rightLayout.ResumeLayout(true);
         this.topContainer.ResumeLayout(false);
         this.topContainer.PerformLayout();
         this.ResumeLayout(false);
      }

      private System.Windows.Forms.ContextMenuStrip contextMenu;
      private System.Windows.Forms.ToolStripMenuItem deleteMenuItem;
      private CustomGroupBox mainContainer;
      private System.Windows.Forms.TableLayoutPanel mainLayout;
      private System.Windows.Forms.Panel lefTpanel;
      private FileTypeSelector fileSelector;
      private FileList fileList;
      private System.Windows.Forms.TableLayoutPanel rightLayout;
      private System.Windows.Forms.FlowLayoutPanel playlist;
      private CustomGroupBox topContainer;
      private System.Windows.Forms.Button closeBtn;
      private System.Windows.Forms.Button saveBtn;
      private System.Windows.Forms.Label durLabel;
      private System.Windows.Forms.Label label2;
   }
}
