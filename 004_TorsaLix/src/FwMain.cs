/*
 * Lets the user pick a local package and uploads it under its own file name into UpdateDir over
 * one SSH connection. The Start button is enabled only while the typed or browsed path names an
 * existing local file. StartClick then uploads the package, stores the result in OperationResult,
 * reports success or failure in a message box and closes the form. The caller reads
 * OperationResult after the dialog closes.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace FwUpgrade
{
    /// <summary>
    /// The player's software update: the chosen package is uploaded over SSH into the player's
    /// update folder (/var/www/html/player/update/), where the player takes it;
    /// OperationResult tells whether the upload succeeded.
    /// </summary>
    public class FwMain : Form
    {
        /// <summary>
        /// Ends in a slash because the file name is appended to it directly.
        /// </summary>
        public const string UpdateDir = "/var/www/html/player/update/";
        private readonly TextBox pathBox = new TextBox();
        private readonly Button browseBtn = new Button(), startBtn = new Button(), closeBtn = new Button();

        public bool OperationResult { get; private set; }

        public FwMain()
        {
            Text = "Update";
            Icon = TorsaLix.Properties.Resources.logo_ico;
            ClientSize = new Size(460, 150);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            PictureBox logo = new PictureBox { Image = TorsaLix.Properties.Resources.sw_update, SizeMode = PictureBoxSizeMode.Zoom };
            logo.SetBounds(10, 10, 48, 48);
            Label msg = new Label { Text = TorsaLix.Properties.Resources.FwStartMessage };
            msg.SetBounds(68, 10, 380, 50);
            pathBox.Name = "pathBox";
            pathBox.SetBounds(10, 72, 350, 22);
            // Checked again on every edit, so a typed path works as well as a browsed one, and a
            // path to a file that no longer exists disables Start again.
            pathBox.TextChanged += (s, e) => startBtn.Enabled = File.Exists(pathBox.Text);
            browseBtn.Text = "...";
            browseBtn.SetBounds(370, 70, 80, 26);
            browseBtn.Click += BrowseClick;
            startBtn.Name = "startBtn";
            startBtn.Text = "Start";
            startBtn.Enabled = false;
            startBtn.SetBounds(280, 112, 80, 26);
            startBtn.Click += StartClick;
            closeBtn.Text = "Close";
            closeBtn.SetBounds(370, 112, 80, 26);
            closeBtn.Click += (s, e) => Close();
            Controls.AddRange(new Control[] { logo, msg, pathBox, browseBtn, startBtn, closeBtn });
        }

        private void BrowseClick(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
                if (dlg.ShowDialog() == DialogResult.OK) pathBox.Text = dlg.FileName;
        }

        private void StartClick(object sender, EventArgs e)
        {
            // The wait cursor covers the connect and the upload, which run synchronously in the
            // click handler.
            UseWaitCursor = true;
            TorsaLix.SSHManager ssh = new TorsaLix.SSHManager();
            ssh.SSHConnect();
            OperationResult = ssh.SSHUploadFile(UpdateDir + Path.GetFileName(pathBox.Text), pathBox.Text);
            ssh.SSHDisconnect();
            UseWaitCursor = false;
            MessageBox.Show(OperationResult ? TorsaLix.Properties.Resources.msgFwUpdateOk : TorsaLix.Properties.Resources.msgFwUpdateFailed,
                TorsaLix.Properties.Resources.captionMessage, MessageBoxButtons.OK);
            // The form closes after the message whether or not the upload succeeded.
            Close();
        }
    }
}
