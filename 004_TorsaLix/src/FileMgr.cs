using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace TorsaLix
{
    /// <summary>Chooses which of the player's file folders (SSHFileList kinds) the manager shows.</summary>
    public class FileMgrMenu : UserControl
    {
        private readonly RadioButton[] kindButtons = new RadioButton[SSHFileList.Kinds.Length];

        public event Common.StringMsg KindSelected;

        public string SelectedKind { get; private set; } = SSHFileList.Kinds[0];

        public FileMgrMenu()
        {
            Dock = DockStyle.Fill;
            string[] labels = { Properties.Resources.stringImageFile, Properties.Resources.stringVideoFile, Properties.Resources.stringPdfFile };
            for (int i = 0; i < kindButtons.Length; i++)
            {
                string kind = SSHFileList.Kinds[i];
                kindButtons[i] = new RadioButton { Name = kind, Text = labels[i], Checked = i == 0 };
                kindButtons[i].SetBounds(10, 10 + i * 30, 220, 24);
                kindButtons[i].CheckedChanged += (s, e) =>
                {
                    if (!((RadioButton)s).Checked) return;
                    SelectedKind = kind;
                    if (KindSelected != null) KindSelected(kind);
                };
                Controls.Add(kindButtons[i]);
            }
        }

        public void Initialize(bool enabled)
        {
            Enabled = enabled;
        }
    }

    /// <summary>
    /// The player's files of the kind chosen in the menu, with their save time: upload a local
    /// file, rename (same extension; a name in use is refused) or delete one.
    /// </summary>
    public class FileMgrEditor : UserControl
    {
        private FileMgrMenu menu;
        private readonly ListView fileList = new ListView();
        private readonly PictureBox previewBox = new PictureBox();
        private readonly Button uploadBtn = new Button(), renameBtn = new Button(), deleteBtn = new Button(), refreshBtn = new Button();
        private bool pwdStatus = true;

        public FileMgrEditor()
        {
            Dock = DockStyle.Fill;
            fileList.Name = "fileList";
            fileList.View = View.Details;
            fileList.FullRowSelect = true;
            fileList.MultiSelect = false;
            fileList.HideSelection = false;
            fileList.Columns.Add("File", 300);
            fileList.Columns.Add("Saved", 160);
            fileList.SetBounds(10, 10, 480, 500);
            fileList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            fileList.SelectedIndexChanged += (s, e) => SelectionChanged();
            previewBox.SetBounds(640, 10, 300, 220);
            previewBox.SizeMode = PictureBoxSizeMode.Zoom;
            previewBox.BorderStyle = BorderStyle.FixedSingle;
            int y = 10;
            foreach (var b in new[] { Tuple.Create(uploadBtn, "uploadBtn", "Upload", (EventHandler)UploadClick),
                Tuple.Create(renameBtn, "renameBtn", "Rename", (EventHandler)RenameClick),
                Tuple.Create(deleteBtn, "deleteBtn", "Delete", (EventHandler)DeleteClick),
                Tuple.Create(refreshBtn, "refreshBtn", "Refresh", (EventHandler)((s, e) => ShowFiles(true))) })
            {
                b.Item1.Name = b.Item2;
                b.Item1.Text = b.Item3;
                b.Item1.SetBounds(500, y, 130, 26);
                b.Item1.Click += b.Item4;
                Controls.Add(b.Item1);
                y += 32;
            }
            Controls.Add(fileList);
            Controls.Add(previewBox);
        }

        public void Initialize(FileMgrMenu fileMgrMenu, bool enabled)
        {
            menu = fileMgrMenu;
            menu.KindSelected += k => ShowFiles(false);
            SSHFileList.ListsUpdated += () => { if (!IsDisposed) ShowFiles(false); };
            Enabled = enabled;
            SelectionChanged();
        }

        public void SetPrivilege(bool pwStatus)
        {
            pwdStatus = pwStatus;
            SelectionChanged();
        }

        private int KindIndex { get => Array.IndexOf(SSHFileList.Kinds, menu.SelectedKind); }

        /// <summary>Shows the kind's list; fromPlayer lists the player's folder again first.</summary>
        private void ShowFiles(bool fromPlayer)
        {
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
            bool ok = ssh.SSHUploadFile(SSHFileList.RemoteDirs[KindIndex] + Path.GetFileName(localPath), localPath);
            ssh.SSHDisconnect();
            ShowFiles(true);
            return ok;
        }

        private void RenameClick(object sender, EventArgs e)
        {
            string file = SelectedFile;
            if (file == null) return;
            FileDialog dlg = new FileDialog(SSHFileList.GetList(menu.SelectedKind), "Rename", Path.GetFileNameWithoutExtension(file));
            dlg.ShowDialog();
            string name = dlg.NameSelected;
            bool selected = dlg.IsNameSelected;
            dlg.Dispose();
            if (!selected) return;
            SSHManager ssh = new SSHManager();
            ssh.SSHConnect();
            ssh.SSHRenameFile(SSHFileList.RemoteDirs[KindIndex] + file, SSHFileList.RemoteDirs[KindIndex] + name + Path.GetExtension(file));
            ssh.SSHDisconnect();
            ShowFiles(true);
        }

        private void DeleteClick(object sender, EventArgs e)
        {
            string file = SelectedFile;
            if (file == null || MessageBox.Show(Properties.Resources.delFileMsg, Properties.Resources.captionAttention, MessageBoxButtons.YesNo) != DialogResult.Yes) return;
            SSHManager ssh = new SSHManager();
            ssh.SSHConnect();
            ssh.SSHDeleteFile(SSHFileList.RemoteDirs[KindIndex] + file);
            ssh.SSHDisconnect();
            ShowFiles(true);
        }
    }
}
