/*
 * Copies the signage player's configuration folders into one zip archive. SaveButtonClick connects
 * over SSH and creates a unique staging folder under the system temp path. Fetch downloads each
 * remote folder into it, and the SSH session is closed. The staging folder is then zipped to the
 * chosen path and deleted. Browse and the text box only supply that path.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BeltaDex.Configuration;
using BeltaDex.Properties;
using Ionic.Zip;
using SSHManager = TorsaLix.SSHManager;

namespace BeltaDex.BackupRestore
{
    /// <summary>
    /// Saves the signage player's campaigns and schedules (read over SFTP from the folders 004's
    /// MainInterface uses) to a zip file the user names, laid out as 004's temp folder that
    /// MainInterface.RestoreTask uploads from: campaigns at the top, schedules under Scheduler/.
    /// SignageRestore reads it back.
    /// </summary>
    public class SignageBackup : Form
    {
        /// <summary>
        /// Remote folders on the player; the trailing slash is part of the path handed to the SSH
        /// calls.
        /// </summary>
        private const string campaignDir = "/var/www/html/player/config/campaign/";
        private const string schedulerDir = "/var/www/html/player/config/scheduler/";
        private ComponentResourceManager resources;

        private IContainer components;
        private Label fileLabel;
        private TextBox fileBox;
        private Button browseButton;
        private Button saveButton;
        private Button cancButton;

        public SignageBackup()
        {
            InitializeComponent();
            Icon = ConfigTable.vendorList[Config.VendorCode].IcoName;
        }

        /// <summary>
        /// Creates the local folder, then downloads every entry SSHListFiles reports, taking the
        /// file name as the text before the first '|' of each listed line.
        /// </summary>
        private static void Fetch(SSHManager ssh, string remoteDir, string localDir)
        {
            Directory.CreateDirectory(localDir);
            ssh.SSHDownloadFileList(remoteDir, ssh.SSHListFiles(remoteDir).Select(f => f.Split('|')[0]).ToArray(), localDir);
        }

        private void BrowseButtonClick(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog { Filter = "ZIP file |*.zip", FileName = "backup.zip" })
                if (dialog.ShowDialog() == DialogResult.OK)
                    fileBox.Text = dialog.FileName;
        }

        private void FileBoxTextChanged(object sender, EventArgs e)
        {
            saveButton.Enabled = fileBox.Text.Trim().Length > 0;
        }

        private void SaveButtonClick(object sender, EventArgs e)
        {
            // A GUID in "N" form makes the staging name unique per save, so earlier leftovers
            // cannot mix in.
            string staging = Path.Combine(Path.GetTempPath(), "signage-backup-" + Guid.NewGuid().ToString("N"));
            UseWaitCursor = true;
            SSHManager ssh = new SSHManager();
            ssh.SSHConnect();
            Directory.CreateDirectory(staging);
            Fetch(ssh, campaignDir, staging);
            // Schedules go into a Scheduler subfolder so the zip layout matches what
            // SignageRestore unpacks for RestoreTask.
            Fetch(ssh, schedulerDir, Path.Combine(staging, "Scheduler"));
            // The session is closed before zipping, which needs only local files.
            ssh.SSHDisconnect();
            using (ZipFile zip = new ZipFile())
            {
                zip.AddDirectory(staging);
                // The archive is written to the trimmed path from the text box, whose non-blank
                // text enables Save.
                zip.Save(fileBox.Text.Trim());
            }
            // Staging is removed recursively once the zip is saved.
            Directory.Delete(staging, true);
            UseWaitCursor = false;
            MessageBox.Show(resources.GetString("msgSaved"), Resources.captionMessage, MessageBoxButtons.OK);
            Close();
        }

        private void CancButtonClick(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            resources = new ComponentResourceManager(typeof(SignageBackup));
            fileLabel = new Label();
            fileBox = new TextBox();
            browseButton = new Button();
            saveButton = new Button();
            cancButton = new Button();
            SuspendLayout();
            resources.ApplyResources(fileLabel, "fileLabel");
            fileLabel.Name = "fileLabel";
            resources.ApplyResources(fileBox, "fileBox");
            fileBox.Name = "fileBox";
            fileBox.TextChanged += new EventHandler(FileBoxTextChanged);
            resources.ApplyResources(browseButton, "browseButton");
            browseButton.Name = "browseButton";
            browseButton.Click += new EventHandler(BrowseButtonClick);
            resources.ApplyResources(saveButton, "saveButton");
            saveButton.Enabled = false;
            saveButton.Name = "saveButton";
            saveButton.Click += new EventHandler(SaveButtonClick);
            resources.ApplyResources(cancButton, "cancButton");
            cancButton.Name = "cancButton";
            cancButton.Click += new EventHandler(CancButtonClick);
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(fileLabel);
            Controls.Add(fileBox);
            Controls.Add(browseButton);
            Controls.Add(saveButton);
            Controls.Add(cancButton);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SignageBackup";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
