/*
 * Lists the remote files of the kind chosen in a FileMgrMenu and uploads, renames or deletes them
 * over SSH, opening one connection per operation. Initialize must run first: it stores the menu
 * and hooks the menu's KindSelected and the static SSHFileList.ListsUpdated to ShowFiles(false),
 * which redraws from SSHFileList's list. After each remote change, ShowFiles(true) only asks
 * SSHFileList to list the kind's folder again. SelectionChanged then sets the buttons and the
 * image preview from the selection and pwdStatus.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace TorsaLix
{
    /// <summary>
    /// The player's files of the kind chosen in the menu, with their save time: upload a local
    /// file, rename (same extension; a name in use is refused) or delete one.
    /// </summary>
    public partial class FileMgrEditor : UserControl
    {
        private FileMgrMenu menu;
        /// <summary>
        /// Editing privilege, set through SetPrivilege; while it is false, upload, rename and
        /// delete stay disabled.
        /// </summary>
        private bool pwdStatus = true;

        public FileMgrEditor()
        {
            InitializeComponent();
            Dock = DockStyle.Fill;
        }

        private void FileListSelectedIndexChanged(object sender, EventArgs e)
        {
            SelectionChanged();
        }

        private void RefreshClick(object sender, EventArgs e)
        {
            ShowFiles(true);
        }

        public void Initialize(FileMgrMenu fileMgrMenu, bool enabled)
        {
            menu = fileMgrMenu;
            menu.KindSelected += k => ShowFiles(false);
            // The IsDisposed check keeps a disposed editor from redrawing when the shared list is
            // refreshed later.
            SSHFileList.ListsUpdated += () => { if (!IsDisposed) ShowFiles(false); };
            Enabled = enabled;
            SelectionChanged();
        }

        public void SetPrivilege(bool pwStatus)
        {
            pwdStatus = pwStatus;
            SelectionChanged();
        }

        /// <summary>
        /// Position of the menu's kind in SSHFileList.Kinds, used to index RemoteDirs and the flags
        /// passed to UpdateLists.
        /// </summary>
        private int KindIndex { get => Array.IndexOf(SSHFileList.Kinds, menu.SelectedKind); }

        /// <summary>Shows the kind's list; fromPlayer lists the player's folder again first.</summary>
        private void ShowFiles(bool fromPlayer)
        {
            // Returns without redrawing; the redraw is left to ShowFiles(false), which Initialize
            // hooks to ListsUpdated.
            if (fromPlayer)
            {
                bool[] which = new bool[SSHFileList.Kinds.Length];
                which[KindIndex] = true;
                SSHFileList.UpdateLists(which);
                return;
            }
            fileList.Items.Clear();
            foreach (string entry in SSHFileList.GetList(menu.SelectedKind))
                fileList.Items.Add(new ListViewItem(entry.Split('|')));
            SelectionChanged();
        }

        private string SelectedFile { get => fileList.SelectedItems.Count > 0 ? fileList.SelectedItems[0].Text : null; }

        private void SelectionChanged()
        {
            uploadBtn.Enabled = pwdStatus;
            renameBtn.Enabled = deleteBtn.Enabled = pwdStatus && SelectedFile != null;
            // menu is null until Initialize runs. Only the image kind gets a preview, fetched by
            // file name under the first web prefix.
            previewBox.Image = SelectedFile != null && menu != null && menu.SelectedKind == "image"
                ? Common.GetRemoteImage(SSHFileList.WebPrefixes[0], SelectedFile) : null;
        }

        private void UploadClick(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
                if (dlg.ShowDialog() == DialogResult.OK) Upload(dlg.FileName);
        }

        /// <summary>Uploads a local file into the shown folder under its own name.</summary>
        public bool Upload(string localPath)
        {
            SSHManager ssh = new SSHManager();
            ssh.SSHConnect();
            // Keeps the local file name, so C:\x\a.png goes into the kind's remote folder as
            // "a.png".
            bool ok = ssh.SSHUploadFile(SSHFileList.RemoteDirs[KindIndex] + Path.GetFileName(localPath), localPath);
            ssh.SSHDisconnect();
            // The list is refreshed whatever the upload returned.
            ShowFiles(true);
            return ok;
        }

        private void RenameClick(object sender, EventArgs e)
        {
            string file = SelectedFile;
            if (file == null) return;
            // The dialog gets only the base name and refuses any base name already listed,
            // including the selected file's own.
            FileDialog dlg = new FileDialog(SSHFileList.GetList(menu.SelectedKind), "Rename", Path.GetFileNameWithoutExtension(file));
            dlg.ShowDialog();
            string name = dlg.NameSelected;
            bool selected = dlg.IsNameSelected;
            dlg.Dispose();
            if (!selected) return;
            SSHManager ssh = new SSHManager();
            ssh.SSHConnect();
            // The old extension is kept: "a.png" renamed to "b" becomes "b.png" in the same
            // folder.
            ssh.SSHRenameFile(SSHFileList.RemoteDirs[KindIndex] + file, SSHFileList.RemoteDirs[KindIndex] + name + Path.GetExtension(file));
            ssh.SSHDisconnect();
            ShowFiles(true);
        }

        private void DeleteClick(object sender, EventArgs e)
        {
            string file = SelectedFile;
            // Nothing is deleted without a selection and a Yes answer.
            if (file == null || MessageBox.Show(Properties.Resources.delFileMsg, Properties.Resources.captionAttention, MessageBoxButtons.YesNo) != DialogResult.Yes) return;
            SSHManager ssh = new SSHManager();
            ssh.SSHConnect();
            ssh.SSHDeleteFile(SSHFileList.RemoteDirs[KindIndex] + file);
            ssh.SSHDisconnect();
            ShowFiles(true);
        }
    }
}
