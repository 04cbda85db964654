/*
 * Manages the device's playlist files through a list panel, which is swapped for a PlaylistEdit
 * while one playlist is edited. The list comes from Common.GetFileNames for the playlist type. New
 * builds a name from the text box plus the playlist extension; Edit and double-click take the
 * selected name. All of these go through OpenEditor, which hides the panel and adds an editor.
 * When the editor raises ClosePlaylistEvent, it is removed and disposed and the list is read
 * again. Delete sends a FileDelete command and, only on success, removes the local copy in
 * Config.plistFolder.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BrariLio.Command;
using MPPAdmin.Common;
using MPPAdmin.Components;

namespace MPPAdmin.Tabs
{
    /// <summary>
    /// The playlist tab: the device's playlists (PlistNameList), created, edited in PlaylistEdit
    /// and deleted here.
    /// </summary>
    public class PlaylistTab : UserControl
    {
        /// <summary>
        /// This is refilled in place and never replaced, so any reference to it stays current; it
        /// holds the same names as plistBox.
        /// </summary>
        public List<string> PlistNameList { get; } = new List<string>();

        private bool isRemote;
        /// <summary>
        /// Stored by Initialize and passed unchanged to each editor that opens.
        /// </summary>
        private List<List<string>> fileLists;
        private readonly Panel listPanel;
        private readonly ListBox plistBox;
        private readonly TextBox nameBox;
        /// <summary>
        /// Non-null exactly while a playlist is open; UpdateValues and CloseEditor depend on this.
        /// </summary>
        private PlaylistEdit editor;

        public PlaylistTab()
        {
            listPanel = new Panel() { Dock = DockStyle.Fill };
            plistBox = new ListBox() { Location = new Point(10, 10), Size = new Size(300, 300) };
            nameBox = new TextBox() { Location = new Point(320, 10), Size = new Size(160, 24) };
            Button newBtn = new Button() { Name = "newBtn", Text = "New", Location = new Point(490, 8), Size = new Size(80, 28) };
            Button editBtn = new Button() { Name = "editBtn", Text = "Edit", Location = new Point(320, 44), Size = new Size(80, 28) };
            Button delBtn = new Button() { Name = "delBtn", Text = "Delete", Location = new Point(320, 78), Size = new Size(80, 28) };
            newBtn.Click += (s, e) =>
            {
                // A blank or whitespace-only name opens nothing; "news " becomes "news" plus the
                // playlist extension.
                if (nameBox.Text.Trim() != "")
                    OpenEditor(nameBox.Text.Trim() + Config.fileExtension[(int)Params.FT.PLAYLIST]);
            };
            editBtn.Click += (s, e) =>
            {
                if (plistBox.SelectedItem != null)
                    OpenEditor((string)plistBox.SelectedItem);
            };
            // Double-click reuses the Edit handler, so the same null-selection check applies.
            plistBox.DoubleClick += (s, e) => editBtn.PerformClick();
            delBtn.Click += DeleteClick;
            listPanel.Controls.AddRange(new Control[] { plistBox, nameBox, newBtn, editBtn, delBtn });
            Controls.Add(listPanel);
        }

        /// <summary>name, when not "", opens that playlist in the editor</summary>
        public void Initialize(string name, bool isRem, List<List<string>> fLists)
        {
            isRemote = isRem;
            fileLists = fLists;
            UpdateValues();
            // An empty name shows only the list.
            if (name != "")
                OpenEditor(name);
        }

        /// <summary>reads the device's playlists again (not while one is edited)</summary>
        public void UpdateValues()
        {
            // While an editor is open the list is left as it is; CloseEditor clears editor first
            // and then calls this method, so the list is read at that point.
            if (editor != null)
                return;
            PlistNameList.Clear();
            PlistNameList.AddRange(Common.Common.GetFileNames((int)Params.FT.PLAYLIST));
            plistBox.Items.Clear();
            plistBox.Items.AddRange(PlistNameList.ToArray());
        }

        private void OpenEditor(string name)
        {
            // The panel is hidden rather than removed, so it comes back with its controls intact.
            listPanel.Visible = false;
            editor = new PlaylistEdit() { Dock = DockStyle.Fill };
            editor.ClosePlaylistEvent += CloseEditor;
            Controls.Add(editor);
            editor.Initialize(name, isRemote, fileLists);
        }

        private void CloseEditor()
        {
            // The editor is removed and disposed before the field is cleared; clearing it is what
            // lets UpdateValues run again.
            Controls.Remove(editor);
            editor.Dispose();
            editor = null;
            listPanel.Visible = true;
            nameBox.Text = "";
            UpdateValues();
        }

        private void DeleteClick(object sender, System.EventArgs e)
        {
            // Nothing happens without a selection or if the user does not press OK.
            if (plistBox.SelectedItem == null || MessageBox.Show(Properties.Resources.ConfirmOperationMsg, Properties.Resources.CaptionConfirm, MessageBoxButtons.OKCancel) != DialogResult.OK)
                return;
            // The file type is sent as the playlist type's number, in text form.
            FileDelete cmd = new FileDelete() { FileName = (string)plistBox.SelectedItem, FileType = ((int)Params.FT.PLAYLIST).ToString() };
            // The local copy is deleted only when the device reports success; the list is read
            // again either way.
            if (Command.ExecuteCommand(cmd))
                System.IO.File.Delete(System.IO.Path.Combine(Config.plistFolder, cmd.FileName));
            UpdateValues();
        }
    }
}
