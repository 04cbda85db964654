/*
 * Edits one playlist. Initialize loads the saved entries, shows each as a PlaylistCell in a flow
 * panel and totals their play times. The left-hand file list, filtered by the type selector,
 * supplies new entries by drag and drop. Cells are reordered by dropping one onto another and
 * removed through the context menu, and each add or remove updates the running total and its
 * label. Saving writes the cells in their shown order back to the playlist file as JSON, replaces
 * the remote copy with a delete followed by an upload, and raises ClosePlaylistEvent once the
 * upload reports completion.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using System.Linq;
using Newtonsoft.Json;

namespace MPPAdmin.Components
{
   public partial class PlaylistEdit : UserControl 
	{
      /// <summary>
      /// Type index of the files shown in the left list, taken from the selector.
      /// </summary>
      private int selFileType;
      /// <summary>
      /// Playlist file name as given to Initialize; it is used for the local path, the remote
      /// delete and the title.
      /// </summary>
      private string myPlistName;
      /// <summary>
      /// Running total of the cells' play times: load and drop add to it, and delete takes from it.
      /// </summary>
      private TimeSpan myDuration;
      /// <summary>
      /// Cell the context menu was opened on, set when the menu opens and read by the delete item.
      /// </summary>
      private PlaylistCell iconClicked;
      /// <summary>
      /// Set by any drop and cleared by saving; it decides whether closing asks for confirmation.
      /// </summary>
      private bool isEdited;
      private bool isRemoteConn;

      /// <summary>
      /// Asks the owner to close this editor, after a confirmed close or a completed upload; it is
      /// invoked without a null check, so the owner must assign it first.
      /// </summary>
      public Common.Common.EmptyNotifyDelegate ClosePlaylistEvent;

      public PlaylistEdit()
      {
         InitializeComponent();
         this.fileSelector.NewFileTypeSelectEvent += new Common.Common.IntNotifyDelegate(SelectorEventHandler);
         selFileType = 0;
         this.fileList.DoubleClickEvent += new Common.Common.StringNotifyDelegate(DoubleClickHandler);
         this.fileList.DisableContextMenu();
         this.myDuration = TimeSpan.FromSeconds(0);
         this.isEdited = false;
         this.isRemoteConn = false;
      }

      public void Initialize(string name, bool isRem, List<List<string>> fList)
      {
         myPlistName = name;
         this.isRemoteConn = isRem;
         mainContainer.Text = Path.GetFileNameWithoutExtension(myPlistName);

         // The wait popup has no OK button; it is closed at the end of this method, once the cells
         // and the file list are built.
         PopupMessage wait = new PopupMessage(true, Properties.Resources.MsgWait);
         wait.StartPosition = FormStartPosition.CenterScreen;
         wait.Show();
         wait.Refresh();

         PlaylistData localPlist = MPPAdmin.Common.Common.GetPlistFile(myPlistName);

         List<BrariLio.Command.FileStruct> fileDurList = new List<BrariLio.Command.FileStruct>();
         BrariLio.Command.GetFilePlaytimeList listCmd = new BrariLio.Command.GetFilePlaytimeList();
         // Asks the device for play times of file types 0, 1 and 2 and gathers every successful
         // answer into one list; a failed query adds nothing.
         for (int i =0; i < 3; i++)
         {
            listCmd.FileType = i.ToString();
            if (BrariLio.Command.Command.ExecuteCommand(listCmd))
            {
               fileDurList.AddRange(listCmd.FileList);
            }
         }

         // With no local playlist file the panel stays empty and the total label is left
         // unchanged.
         if (localPlist != null)
         {
            foreach (string s in localPlist.source)
            {
               PlaylistCell cell = new PlaylistCell();
               cell.ContextMenuStrip = contextMenu;
               cell.PlaylistCellSelected += new PlaylistCell.PlaylistCellNotify(PlistCellSelectedHandler);

               // The type comes from the entry's directory part matched against
               // Config.fileTypeDirectory. cell.FileType keeps this value even when the file is
               // missing, so saving rebuilds the same path; an entry of no known type keeps its
               // whole path as its name and is saved as it was.
               int fileType = Array.IndexOf(Common.Config.fileTypeDirectory, Path.GetDirectoryName(s));
               cell.FileType = fileType;

               // From here fileType drops to -1 when the file is not in fList for its type, so the
               // cell gets the missing-file icon and no duration, while cell.FileType keeps the
               // type for saving.
               fileType = (fileType > -1 && fileType < fList.Count && fList[fileType].Contains(Path.GetFileName(s)) ? fileType : -1);

               if (fileType > -1 && Properties.Resources.ResourceManager.GetObject(FileList.iconName[fileType]) != null)
               {
                  cell.Icon = (Image)Properties.Resources.ResourceManager.GetObject(FileList.iconName[fileType]);
               }
               else 
               {
                  cell.Icon = Properties.Resources.file_not_found;
               }

               cell.FileName = Path.GetFileNameWithoutExtension(s); 
               // A cell of known type is named by its file name alone, which SaveBtn_Click joins
               // to the type's directory again.
               cell.Name = cell.FileType < 0 ? s : Path.GetFileName(s);
               if (fileType >= 0 && fileType != 4 && fileType != 3) 
               {
                  cell.Duration = Common.Common.GetFilePlaytime(Path.GetFileName(s), fileType);
                  // The match is on the whole entry as written in the playlist; no match leaves
                  // the duration empty.
                  var fileDur = fileDurList.FirstOrDefault(y => y.FileName == s);
                  if (fileDur != null)
                  {
                     // FileAttr holds seconds as an invariant-culture decimal, rounded to whole
                     // seconds: "125.6" becomes 126 and shows as 00:02:06.
                     cell.Duration = TimeSpan.FromSeconds(Convert.ToInt32(Convert.ToDecimal(fileDur.FileAttr, System.Globalization.CultureInfo.InvariantCulture))).ToString(@"hh\:mm\:ss");
                  }
                  else
                  {
                     cell.Duration = "";
                  }
               } 
               else
               {
                  cell.Duration = "";   
               }

               if (!cell.Duration.Equals(""))
               {
                  // Parses back the hh:mm:ss text just built; an empty duration adds nothing.
                  myDuration += TimeSpan.Parse(cell.Duration);
               }

               playlist.Controls.Add(cell);
            }
            durLabel.Text = myDuration.ToString(@"hh\:mm\:ss");
         }

         this.fileList.UpdateValues();
         wait.Close();
      }

      private void SelectorEventHandler(int value)
      {
         this.selFileType = value;
         this.fileList.CurrFileType = selFileType;
         this.fileList.UpdateValues();
      }

      private void DoubleClickHandler(string value)
      {
      
      }

      /// <summary>
      /// Selects only the given cell and clears every other, by comparing each cell's position with
      /// the chosen one.
      /// </summary>
      private void PlistCellSelectedHandler(PlaylistCell cell)
      {
         int sel = this.playlist.Controls.IndexOf(cell);

         foreach (PlaylistCell c in this.playlist.Controls)
         {
            c.GetSelected = (this.playlist.Controls.IndexOf(c) == sel);
         }
      }
      

      /// <summary>
      /// A click on the panel itself clears the selection.
      /// </summary>
      private void Playlist_Click(Object sender, EventArgs e)
      {
         foreach (PlaylistCell c in this.playlist.Controls)
         {
            c.GetSelected = false;
         }
      }

      private void DragEnterHandler(Object sender, DragEventArgs e)
      {
         e.Effect = DragDropEffects.Move;
      }

      private void DragOverHandler(Object sender, DragEventArgs e)
      {
         Point p = playlist.PointToClient(new Point(e.X, e.Y));
         // The first data format is the dragged object's type name (no type for data from outside
         // the program). A PlaylistCell may only be dropped onto another cell; anything else is
         // accepted anywhere.
         if (Type.GetType(e.Data.GetFormats()[0])?.Name == "PlaylistCell")
         {
            // Over a gap between cells, or past the last one, the move is refused.
            if (playlist.GetChildAtPoint(p) != null)
            {
               e.Effect = DragDropEffects.Move;
            }
            else
            {
               e.Effect = DragDropEffects.None;
            }
         }
         else 
         {
            e.Effect = DragDropEffects.Move;
         }
      }

      /// <summary>
      /// A FileIcon from the left list appends a new cell at the end; a PlaylistCell dropped on
      /// another cell moves to that cell's position; any other data changes no cell.
      /// </summary>
      private void DragDropHandler(Object sender, DragEventArgs e) 
      {
         Type objType = Type.GetType(e.Data.GetFormats()[0]);

         if (objType?.Name == "FileIcon")
         {
            FileIcon fileIcon = e.Data.GetData(objType) as FileIcon;

            PlaylistCell cell = new PlaylistCell();
            cell.ContextMenuStrip = contextMenu;
            cell.PlaylistCellSelected += new PlaylistCell.PlaylistCellNotify(PlistCellSelectedHandler);

            cell.Icon = fileIcon.Icon;
            cell.FileName = fileIcon.Filename;
            cell.Name = fileIcon.Name;
            cell.FileType = fileIcon.FileType;
            // Type 3 gets no duration; other known types ask Common for the file's play time by
            // name.
            if (fileIcon.FileType >= 0 && fileIcon.FileType != 3)
            {
               cell.Duration = Common.Common.GetFilePlaytime(cell.Name, fileIcon.FileType);
            }
            else 
            {
               cell.Duration = "";   
            }

            if (!cell.Duration.Equals(""))
            {
               myDuration += TimeSpan.Parse(cell.Duration);
            }

            durLabel.Text = myDuration.ToString(@"hh\:mm\:ss");

            ChangeCells(() => playlist.Controls.Add(cell));
         }
         else if (objType?.Name == "PlaylistCell")
         {
            PlaylistCell cell = e.Data.GetData(objType) as PlaylistCell;

            Point p = playlist.PointToClient(new Point(e.X, e.Y));
            PlaylistCell target = playlist.GetChildAtPoint(p) as PlaylistCell;

            if (target != null)
            {
               int sIndex = playlist.Controls.IndexOf(cell);
               int tIndex = playlist.Controls.IndexOf(target);

               if (sIndex != tIndex)
               {
                  // Moving to the target index shifts the cells in between: with A, B, C, D,
                  // dropping A on C gives B, C, A, D, and dropping D on B gives A, D, B, C.
                  ChangeCells(() => playlist.Controls.SetChildIndex(cell, tIndex));
               }
            }
         }
         // Marks the playlist edited for any drop, including a cell dropped onto itself.
         this.isEdited = true;
      }

      /// <summary>
      /// Lays the cells out from the top, then scrolls back: scrolled past the first row, Mono's
      /// FlowLayout stacked every row on the first and the scroll bar went.
      /// </summary>
      private void ChangeCells(Action change)
      {
         Point scrolled = playlist.AutoScrollPosition;
         playlist.AutoScrollPosition = Point.Empty;
         change();
         // AutoScrollPosition reads back negative offsets but is set with positive ones, hence the
         // negation: scrolled down 120 pixels it reads (0, -120) and is restored with (0, 120).
         playlist.AutoScrollPosition = new Point(-scrolled.X, -scrolled.Y);
      }

      private void ContextMenuOpening(object sender, CancelEventArgs e)
      {
         // Remembers which cell the menu was opened on, since the delete item's own sender is the
         // menu item.
         this.iconClicked = (sender as ContextMenuStrip).SourceControl as PlaylistCell;
      }

      private void DeleteMenuItem_Click(Object sender, EventArgs e)
      {
         if (MessageBox.Show(Properties.Resources.ConfirmOperationMsg, Properties.Resources.CaptionConfirm, MessageBoxButtons.OKCancel) == DialogResult.OK)
         {
            // Only a cell with a duration takes time off the total, matching how it was added.
            if (!this.iconClicked.Duration.Equals(""))
            {
               this.myDuration -= TimeSpan.Parse(this.iconClicked.Duration);
               durLabel.Text = myDuration.ToString(@"hh\:mm\:ss");
            }
            ChangeCells(() => this.playlist.Controls.Remove(this.iconClicked));
         }
      }

      private void SaveBtn_Click(object sender, EventArgs e)
      {
         PlaylistData plist = new PlaylistData();

         // Controls are held in display order, so the saved list follows any reordering.
         foreach (PlaylistCell cell in this.playlist.Controls)
         {
            // A cell of unknown type keeps its whole original entry; the others are rebuilt as
            // type directory plus file name, with forward slashes.
            plist.source.Add(cell.FileType < 0 ? cell.Name : Path.Combine(Common.Config.fileTypeDirectory[cell.FileType], cell.Name).Replace("\\", "/"));
         }

         string plistPath = System.IO.Path.Combine(Common.Config.plistFolder, myPlistName);         

         var settings = new JsonSerializerSettings(); 
         // Ignore skips self-referencing members instead of throwing during serialization.
         settings.ReferenceLoopHandling = ReferenceLoopHandling.Ignore;
         var temp = Newtonsoft.Json.JsonConvert.SerializeObject(plist, Formatting.Indented, settings);
         // Overwrites the local playlist file in the playlist folder.
         using (StreamWriter sWriter = new StreamWriter(plistPath))
         {
            sWriter.Write(temp);
         }

         // The remote copy is deleted first, then the new file is uploaded as type 4, the same
         // type the delete names.
         BrariLio.Command.FileDelete removeFile = new BrariLio.Command.FileDelete()
         {
            FileName = this.myPlistName,
            FileType = Convert.ToByte(4).ToString()
         };

         BrariLio.Command.Command.ExecuteCommand(removeFile);
         MPPAdmin.Conversion.FileTransfer fTrans = new Conversion.FileTransfer();
         fTrans.FileTransferStatusEvent += new MPPAdmin.Conversion.FileTransfer.FileTransferUpdate(FileTransferUpdateHandler);
         fTrans.TransferStart(plistPath, 4, this.isRemoteConn, false, 0, true);
         // Cleared as soon as the upload starts, before it completes.
         this.isEdited = false; 
      }

      private void FileTransferUpdateHandler(int value, bool status, bool start)
      {
         // Only a finished (100) and successful transfer closes the editor; the start flag is not
         // read.
         if ((value == 100) & status)
         { 
            ClosePlaylistEvent.Invoke();
         }
      }

      private void CloseBtn_Click(object sender, EventArgs e)
      {
         // Unsaved drops require confirmation; otherwise the editor closes at once.
         if (this.isEdited)
         {
            if (MessageBox.Show(Properties.Resources.ConfirmOperationMsg, Properties.Resources.CaptionConfirm, MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
               ClosePlaylistEvent.Invoke();
            }
         }
         else
         {
            ClosePlaylistEvent.Invoke();
         }
      }
   }
}
