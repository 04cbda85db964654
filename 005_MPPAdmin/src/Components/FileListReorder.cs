/*
 * Shows a list of file names that the user can reorder by dragging rows with the mouse, or shorten
 * by deleting rows from a context menu, with an undo button that restores deletions one at a time.
 * The caller fills the list with Initialize, shows the form, and reads ReorderedList afterwards.
 * ReorderedList stays empty unless OK was pressed, because only OkBtnClick copies the current row
 * order into it. The three mouse handlers share _itemDnD: MouseDown records the row under the
 * pointer, MouseMove updates the list's LineBefore/LineAfter markers, and MouseUp moves the row
 * and then clears all of that state.
 */
namespace MPPAdmin.Components {
	using System;
	using System.Collections.Generic;
	using System.Linq;

	using BrariLio.Command;
	using Common;
	using System.Windows.Forms;
	using System.Drawing;

	public class FileListReorder : Form {
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button okBtn;
		private System.ComponentModel.IContainer components;
        /// <summary>
        /// Row grabbed on MouseDown; null means no drag is in progress, so MouseMove and MouseUp do
        /// nothing.
        /// </summary>
        private ListViewItem _itemDnD = null;
		private System.Windows.Forms.ContextMenuStrip contextMenu;
		private System.Windows.Forms.ToolStripMenuItem delImageMenuItem;
		private System.Windows.Forms.Button undoBtn;
		/// <summary>
		/// Row that was selected when the context menu opened; the delete item acts on this row.
		/// </summary>
		private ListViewItem selItem;
		/// <summary>
		/// Deleted rows, newest last, used as a stack by UndoBtn_Click.
		/// </summary>
		private List<ListViewItem> undoItemList;
		private ColumnHeader columnHeader1;
		private ListViewEx fileListView;
		private List<string> reorderedList;

		public FileListReorder() {
            InitializeComponent();
			this.fileListView.MultiSelect = false;
			this.reorderedList = new List<string>();
			this.undoItemList = new List<ListViewItem>();
			this.fileListView.ContextMenuStrip = contextMenu;

		}

		/// <summary>
		/// Returns a copy of the order captured when OK was pressed, or an empty array if the form
		/// closed by any other route.
		/// </summary>
		public string[] ReorderedList {
			get {
				return this.reorderedList.ToArray();
			}
		}

		public void Initialize(string[] fileList) {
			foreach (string s in fileList) {
				ListViewItem item = new ListViewItem(s);
				this.fileListView.Items.Add(item);
			}
		}

		private void OkBtnClick(object sender, EventArgs e)
		{
			foreach (ListViewItem item in this.fileListView.Items)
			{
				this.reorderedList.Add(item.Text);
			}

			Close();
		}
        
		/// <summary>
		/// Captures the selection when the menu opens, so the delete item acts on the row that was
		/// selected at that moment.
		/// </summary>
		private void ContextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			ContextMenuStrip cm = (ContextMenuStrip)sender;
			ListView lv = (ListView)cm.SourceControl;
			if (lv.SelectedItems.Count > 0) {
				selItem = lv.SelectedItems[0];
			} else {
				selItem = null;
			}
		}

		private void DelImageMenuItem_Click(object sender, EventArgs e){
			/* 
			 * Validation : 
			 * Can not delete if that is last image.
			 * (leave one for reorder)
			 */
			if (selItem != null && fileListView.Items.Count > 1) {
				fileListView.Items.Remove(selItem);
				undoItemList.Add(selItem);
				this.undoBtn.Enabled = true;
				selItem = null;
			}
		}

		/// <summary>
		/// Undo puts the most recently deleted row back at the end of the list, not at its former
		/// position, and disables the button once nothing is left to restore.
		/// </summary>
		private void UndoBtn_Click(object sender, EventArgs e){
			if (undoItemList.Count > 0) {
				this.fileListView.Items.Add(this.undoItemList.Last());
				this.undoItemList.Remove(this.undoItemList.Last());
				if (undoItemList.Count == 0) {
					this.undoBtn.Enabled = false;
				}
			}
		}

        /// <summary>
        /// A press on empty space gives null, which turns the following move and release into
        /// no-ops.
        /// </summary>
        private void listView1_MouseDown(object sender, MouseEventArgs e)
        {
            _itemDnD = this.fileListView.GetItemAt(e.X, e.Y);
        }

        private void listView1_MouseMove(object sender, MouseEventArgs e)
        {
            if (_itemDnD == null)
                return;
            this.Cursor = Cursors.Hand;

            // Clamps the pointer Y to one pixel above the bottom of the last row, so dragging
            // below the list still targets the last row: with the last row's Bottom at 120 and the
            // pointer at 300, the hit test uses y 119.
            int index = Math.Min(e.Y, this.fileListView.Items[this.fileListView.Items.Count - 1].GetBounds(ItemBoundsPortion.Entire).Bottom - 1);

            ListViewItem itemOver = fileListView.GetItemAt(
               0, index);

            if (itemOver == null)  return;

            Rectangle r = itemOver.GetBounds(ItemBoundsPortion.Entire);
            // The upper half of a row marks an insert before it, and the lower half an insert
            // after it: for Top 40 and Height 20, y 49 means before and y 50 means after.
            if (e.Y < r.Top + (r.Height / 2))
            {
                fileListView.LineBefore = itemOver.Index;
                fileListView.LineAfter = -1;
            }
            else
            {
                fileListView.LineBefore = -1;
                fileListView.LineAfter = itemOver.Index;
            }
            fileListView.Invalidate();
        }

        private void listView1_MouseUp(object sender, MouseEventArgs e)
        {
            if (_itemDnD == null)
                return;

            try
            {
                int index = Math.Min(e.Y, this.fileListView.Items[this.fileListView.Items.Count - 1].GetBounds(ItemBoundsPortion.Entire).Bottom -1);

                ListViewItem itemOver = fileListView.GetItemAt(
                   0, index);


                if (itemOver == null)  return;

                Rectangle r = itemOver.GetBounds(ItemBoundsPortion.Entire);
                bool insertBefore;
                if (e.Y < r.Top + (r.Height / 2))
                    insertBefore = true;
                else
                    insertBefore = false;

                // itemOver.Index is read after the removal, so it already reflects the shift: with
                // A,B,C and A dropped on C's lower half, removing A gives B,C, then inserting at
                // 1+1 gives B,C,A.
                if (_itemDnD != itemOver)
                {
                    if (insertBefore)
                    {
                        fileListView.Items.Remove(_itemDnD);
                        fileListView.Items.Insert(itemOver.Index, _itemDnD);
                    }
                    else
                    {
                        fileListView.Items.Remove(_itemDnD);
                        fileListView.Items.Insert(itemOver.Index + 1, _itemDnD);
                    }
                }
                fileListView.LineAfter = fileListView.LineBefore = -1;
                fileListView.Invalidate();
            }
            finally
            {
                _itemDnD = null;
                this.Cursor = Cursors.Default;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null)){
				components.Dispose();
			}
			base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileListReorder));
            this.label1 = new System.Windows.Forms.Label();
            this.okBtn = new System.Windows.Forms.Button();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.delImageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.undoBtn = new System.Windows.Forms.Button();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.fileListView = new MPPAdmin.Components.ListViewEx();
            this.contextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // okBtn
            // 
            resources.ApplyResources(this.okBtn, "okBtn");
            this.okBtn.Name = "okBtn";
            this.okBtn.UseVisualStyleBackColor = true;
            this.okBtn.Click += new System.EventHandler(this.OkBtnClick);
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.delImageMenuItem});
            this.contextMenu.Name = "contextMenu";
            resources.ApplyResources(this.contextMenu, "contextMenu");
            this.contextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.ContextMenu_Opening);
            // 
            // delImageMenuItem
            // 
            this.delImageMenuItem.Name = "delImageMenuItem";
            resources.ApplyResources(this.delImageMenuItem, "delImageMenuItem");
            this.delImageMenuItem.Click += new System.EventHandler(this.DelImageMenuItem_Click);
            // 
            // undoBtn
            // 
            resources.ApplyResources(this.undoBtn, "undoBtn");
            this.undoBtn.Image = global::MPPAdmin.Properties.Resources.undo_icon;
            this.undoBtn.Name = "undoBtn";
            this.undoBtn.UseVisualStyleBackColor = true;
            this.undoBtn.Click += new System.EventHandler(this.UndoBtn_Click);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // fileListView
            // 
            this.fileListView.AllowDrop = true;
            resources.ApplyResources(this.fileListView, "fileListView");
            this.fileListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.fileListView.FullRowSelect = true;
            this.fileListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.fileListView.HideSelection = false;
            this.fileListView.LineAfter = -1;
            this.fileListView.LineBefore = -1;
            this.fileListView.MultiSelect = false;
            this.fileListView.Name = "fileListView";
            this.fileListView.UseCompatibleStateImageBehavior = false;
            this.fileListView.View = System.Windows.Forms.View.Details;
            this.fileListView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listView1_MouseDown);
            this.fileListView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listView1_MouseMove);
            this.fileListView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.listView1_MouseUp);
            // 
            // FileListReorder
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.undoBtn);
            this.Controls.Add(this.okBtn);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.fileListView);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FileListReorder";
            this.ShowIcon = false;
            this.contextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

	}
}
