/*
 * Unpacks a signage backup zip and lets the hosted MainInterface upload it. RestoreButtonClick
 * clears and recreates the temp folder, including an empty Scheduler subfolder. It extracts the
 * zip there and calls RestoreTask with the two checkbox choices. When RestoreTask returns, it
 * deletes the folder. A zip that cannot be read stops before RestoreTask and shows msgNoBackup.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using BeltaDex.Configuration;
using BeltaDex.Properties;
using Ionic.Zip;

namespace BeltaDex.BackupRestore
{
    /// <summary>
    /// Restores a backup that SignageBackup saved: the zip is unpacked into 004's temp folder
    /// (Config.specificFolder/temp, schedules under Scheduler/) and the hosted MainInterface's
    /// RestoreTask uploads the campaigns and/or schedules chosen (after its own confirmation) and
    /// reloads its lists from the player.
    /// </summary>
    public class SignageRestore : Form
    {
        /// <summary>
        /// The interface whose RestoreTask reads the temp folder; passed in by the caller.
        /// </summary>
        private readonly TorsaLix.MainInterface magsInstance;
        private ComponentResourceManager resources;

        private IContainer components;
        private CheckBox campaignBox;
        private CheckBox scheduleBox;
        private Label fileLabel;
        private TextBox fileBox;
        private Button browseButton;
        private Button restoreButton;
        private Button cancButton;

        public SignageRestore(TorsaLix.MainInterface magsInstance)
        {
            this.magsInstance = magsInstance;
            InitializeComponent();
            Icon = ConfigTable.vendorList[Config.VendorCode].IcoName;
        }

        private void BrowseButtonClick(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog { Filter = "ZIP file |*.zip" })
                if (dialog.ShowDialog() == DialogResult.OK)
                    fileBox.Text = dialog.FileName;
        }

        private void FileBoxTextChanged(object sender, EventArgs e)
        {
            restoreButton.Enabled = fileBox.Text.Trim().Length > 0;
        }

        private void RestoreButtonClick(object sender, EventArgs e)
        {
            // Must be the folder RestoreTask uploads from, under TorsaLix.Config.specificFolder.
            string temp = Path.Combine(TorsaLix.Config.specificFolder, "temp");
            // Cleared first so files from an earlier restore cannot be uploaded again.
            if (Directory.Exists(temp))
                Directory.Delete(temp, true);
            // Scheduler exists even when the zip holds no schedules.
            Directory.CreateDirectory(Path.Combine(temp, "Scheduler"));
            try
            {
                // Extraction overwrites any same-named file.
                using (ZipFile zip = ZipFile.Read(fileBox.Text.Trim()))
                    zip.ExtractAll(temp, ExtractExistingFileAction.OverwriteSilently);
            }
            catch (Exception ex) when (ex is ZipException || ex is IOException)
            {
                MessageBox.Show(resources.GetString("msgNoBackup"), Resources.captionAttention, MessageBoxButtons.OK);
                return;
            }
            // The checkboxes, both checked by default, choose campaigns and/or schedules.
            magsInstance.RestoreTask(campaignBox.Checked, scheduleBox.Checked);
            // Removed only after RestoreTask returns.
            Directory.Delete(temp, true);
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
            resources = new ComponentResourceManager(typeof(SignageRestore));
            campaignBox = new CheckBox();
            scheduleBox = new CheckBox();
            fileLabel = new Label();
            fileBox = new TextBox();
            browseButton = new Button();
            restoreButton = new Button();
            cancButton = new Button();
            SuspendLayout();
            resources.ApplyResources(campaignBox, "campaignBox");
            campaignBox.Checked = true;
            campaignBox.Name = "campaignBox";
            resources.ApplyResources(scheduleBox, "scheduleBox");
            scheduleBox.Checked = true;
            scheduleBox.Name = "scheduleBox";
            resources.ApplyResources(fileLabel, "fileLabel");
            fileLabel.Name = "fileLabel";
            resources.ApplyResources(fileBox, "fileBox");
            fileBox.Name = "fileBox";
            fileBox.TextChanged += new EventHandler(FileBoxTextChanged);
            resources.ApplyResources(browseButton, "browseButton");
            browseButton.Name = "browseButton";
            browseButton.Click += new EventHandler(BrowseButtonClick);
            resources.ApplyResources(restoreButton, "restoreButton");
            restoreButton.Enabled = false;
            restoreButton.Name = "restoreButton";
            restoreButton.Click += new EventHandler(RestoreButtonClick);
            resources.ApplyResources(cancButton, "cancButton");
            cancButton.Name = "cancButton";
            cancButton.Click += new EventHandler(CancButtonClick);
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(campaignBox);
            Controls.Add(scheduleBox);
            Controls.Add(fileLabel);
            Controls.Add(fileBox);
            Controls.Add(browseButton);
            Controls.Add(restoreButton);
            Controls.Add(cancButton);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SignageRestore";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
