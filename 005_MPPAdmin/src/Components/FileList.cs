using System.Drawing;
using System.IO;
using System.Windows.Forms;
using BrariLio.Command;

namespace MPPAdmin.Components
{
    /// <summary>
    /// The device's files of one type (CurrFileType) as icons, read with GETFILELIST. A click
    /// selects a file, a double click raises DoubleClickEvent, a drag hands a FileIcon on; the
    /// context menu deletes the file from the device unless DisableContextMenu was called.
    /// </summary>
    public class FileList : UserControl
    {
        /// <summary>resource image of each file type (index = type, as Config.fileTypeDirectory)</summary>
        public static string[] iconName = { "videoIcon", "pdfIcon", "imageIcon", "linkIcon", "playlist_play", "defIcon" };

        public event Common.Common.StringNotifyDelegate DoubleClickEvent;

        private readonly FlowLayoutPanel panel;
        private ContextMenuStrip contextMenu;
        private FileIcon selected;

        public int CurrFileType { get; set; }

        /// <summary>device name of the selected file, "" when none</summary>
        public string CurrSelectedFile => selected == null ? "" : selected.Name;

        public FileList()
        {
            panel = new FlowLayoutPanel() { Dock = DockStyle.Fill, AutoScroll = true, BackColor = Color.White };
            panel.Click += (s, e) => SelectFile("");
            Controls.Add(panel);
            contextMenu = new ContextMenuStrip();
            contextMenu.Items.Add("Delete", null, DeleteMenuItem_Click);
        }

        public void DisableContextMenu()
        {
            contextMenu = null;
            foreach (Control c in panel.Controls)
                c.ContextMenuStrip = null;
        }

        /// <summary>
        /// Reloads the list from the device; the selected file stays selected while it exists.
        /// </summary>
        public void UpdateValues()
        {
            string sel = CurrSelectedFile;
            selected = null;
            panel.SuspendLayout();
            while (panel.Controls.Count > 0)
                panel.Controls[0].Dispose();
            Image image = Properties.Resources.ResourceManager.GetObject(iconName[CurrFileType]) as Image;
            foreach (string name in Common.Common.GetFileNames(CurrFileType))
            {
                FileIcon icon = new FileIcon()
                {
                    Name = name,
                    Filename = Path.GetFileNameWithoutExtension(name),
                    FileType = CurrFileType,
                    Icon = image,
                    ContextMenuStrip = contextMenu
                };
                icon.MouseDown += (s, e) => Select(icon);
                icon.DoubleClick += (s, e) => DoubleClickEvent?.Invoke(icon.Name);
                panel.Controls.Add(icon);
            }
            panel.ResumeLayout();
            SelectFile(sel);
        }

        /// <summary>selects the file of this name (a device path counts by its name); "" selects none</summary>
        public void SelectFile(string file)
        {
            string name = Path.GetFileName(file ?? "");
            Select(name == "" ? null : panel.Controls[name] as FileIcon);
        }

        private void Select(FileIcon icon)
        {
            if (selected != null)
                selected.Selected = false;
            selected = icon;
            if (selected != null)
                selected.Selected = true;
        }

        private void DeleteMenuItem_Click(object sender, System.EventArgs e)
        {
            FileIcon icon = contextMenu.SourceControl as FileIcon;
            if (icon == null || MessageBox.Show(Properties.Resources.ConfirmOperationMsg, Properties.Resources.CaptionConfirm, MessageBoxButtons.OKCancel) != DialogResult.OK)
                return;
            FileDelete cmd = new FileDelete() { FileName = icon.Name, FileType = CurrFileType.ToString() };
            Command.ExecuteCommand(cmd);
            UpdateValues();
        }
    }
}
