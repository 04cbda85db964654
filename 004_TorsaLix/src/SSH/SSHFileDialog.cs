/*
 * Lets the user pick one file from a remote folder. Each time the form becomes visible, it opens
 * an SSH session, lists remoteDir and fills the list with the part of each entry before '|'.
 * Selecting an entry enables OK and, when preview is on, loads that file from webPrefix into the
 * picture box. OK or a double click raises FileSelectedEvent with the name and hides the form, so
 * one instance can be shown again and again. Cancel ends the dialog without raising the event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TorsaLix
{
    /// <summary>
    /// Picks a file of one of the player's folders (remoteDir, listed over SSH each time the
    /// dialog shows); with preview, the selected file is shown as fetched over HTTP under
    /// webPrefix. OK raises FileSelectedEvent with the bare file name.
    /// </summary>
    public class SSHFileDialog : Form
    {
        private readonly string remoteDir, webPrefix;
        private readonly bool preview;
        private readonly ListBox fileList = new ListBox();
        private readonly PictureBox previewBox = new PictureBox();
        private readonly Button okBtn = new Button(), cancelBtn = new Button();

        public event Common.StringMsg FileSelectedEvent;

        public SSHFileDialog(string remoteDir, string webPrefix, bool preview, string kind)
        {
            this.remoteDir = remoteDir;
            this.webPrefix = webPrefix;
            this.preview = preview;
            Text = kind;
            Icon = Properties.Resources.logo_ico;
            // Without preview the form is only as wide as the list. The buttons are placed from
            // the right edge, so a width of 280 puts OK at x 110 and Cancel at 195.
            ClientSize = new Size(preview ? 520 : 280, 330);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;
            fileList.Name = "fileList";
            fileList.SetBounds(10, 10, 260, 270);
            fileList.SelectedIndexChanged += (s, e) => ShowPreview();
            fileList.DoubleClick += (s, e) => OkClick(s, e);
            previewBox.SetBounds(280, 10, 230, 270);
            previewBox.SizeMode = PictureBoxSizeMode.Zoom;
            previewBox.BorderStyle = BorderStyle.FixedSingle;
            previewBox.Visible = preview;
            okBtn.Name = "okBtn";
            okBtn.Text = "OK";
            okBtn.SetBounds(ClientSize.Width - 170, 292, 75, 25);
            okBtn.Click += OkClick;
            cancelBtn.Text = "Cancel";
            cancelBtn.SetBounds(ClientSize.Width - 85, 292, 75, 25);
            cancelBtn.DialogResult = DialogResult.Cancel;
            CancelButton = cancelBtn;
            Controls.AddRange(new Control[] { fileList, previewBox, okBtn, cancelBtn });
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // This also runs when the form is hidden; only showing it refreshes the list.
            if (!Visible) return;
            SSHManager ssh = new SSHManager();
            ssh.SSHConnect();
            fileList.Items.Clear();
            foreach (string entry in ssh.SSHListFiles(remoteDir)) fileList.Items.Add(entry.Split('|')[0]);
            ssh.SSHDisconnect();
            // Clearing the items drops the selection, so OK stays off until a new entry is
            // selected.
            okBtn.Enabled = false;
        }

        private void ShowPreview()
        {
            okBtn.Enabled = fileList.SelectedItem != null;
            if (preview && fileList.SelectedItem != null)
                previewBox.Image = Common.GetRemoteImage(webPrefix, (string)fileList.SelectedItem);
        }

        private void OkClick(object sender, EventArgs e)
        {
            // A double click on empty list space reaches here with nothing selected.
            if (fileList.SelectedItem == null) return;
            if (FileSelectedEvent != null) FileSelectedEvent((string)fileList.SelectedItem);
            DialogResult = DialogResult.OK;
            Hide();
        }
    }
}
