/*
 * Runs the firmware update dialog on the UI thread. Browse fills the path box, and the box's
 * change handler enables Start only for an existing file. Start then sends the whole file, keeps
 * both buttons disabled while it runs and reports the outcome. Every unit command goes through
 * Run, which turns a failure into an error report and false, so one sent flag carries success
 * through the start, every block and the final status check.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using BeltaDex.Common;
using BeltaDex.Configuration;
using BeltaDex.Properties;
using BrariLio.Command;

namespace BeltaDex.FwUpgrade
{
    /// <summary>
    /// Firmware update of the unit: the chosen file goes to the unit with UPGRADESTART (its
    /// length), UPGRADEWRITEBLOCK (1 KB blocks in Base64, small enough for a link through the relay
    /// server) and UPGRADESTATUS, each with the unit's password (the protocol's empty value when
    /// none is given), the progress shown as it goes. The unit installs the file once it has it all.
    /// </summary>
    public class FwMain : Form
    {
        private const int blockSize = 1024;
        private ComponentResourceManager resources;

        private IContainer components;
        private Label infoLabel;
        private Label fileLabel;
        private TextBox fileBox;
        private Button browseButton;
        private Label pwLabel;
        private TextBox pwBox;
        private ProgressBar progressBar;
        private Label statusLabel;
        private Button startButton;
        private Button closeButton;

        public FwMain()
        {
            InitializeComponent();
            // The window icon is the one built from the logo of the vendor selected by
            // Config.VendorCode.
            Icon = ConfigTable.vendorList[Config.VendorCode].IcoName;
        }

        private void BrowseButtonClick(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
                if (dialog.ShowDialog() == DialogResult.OK)
                    fileBox.Text = dialog.FileName;
        }

        private void FileBoxTextChanged(object sender, EventArgs e)
        {
            // Runs on every edit of the path, so Start stays disabled, as InitializeComponent
            // leaves it, until the text names a file that exists.
            startButton.Enabled = File.Exists(fileBox.Text);
        }

        private bool Run(Command command)
        {
            if (Command.ExecuteCommand(command))
                return true;
            // The command's own error text is reported under the source name FwMain before the
            // caller sees false.
            ErrorManager.ErrorMgt(command.Generated_error, "FwMain");
            return false;
        }

        private void StartButtonClick(object sender, EventArgs e)
        {
            byte[] file = File.ReadAllBytes(fileBox.Text);
            string password = pwBox.Text.Length == 0 ? ConfigTable.listLabelNull : pwBox.Text;
            startButton.Enabled = closeButton.Enabled = false;
            UseWaitCursor = true;
            bool sent = Run(new UpgradeStart { Password = password, File_length = file.Length.ToString() });
            // The loop stops after the first failed block, because sent is part of its condition.
            // An empty file sends no blocks and never reaches the division below.
            for (int at = 0; sent && at < file.Length; at += blockSize)
            {
                sent = Run(new UpgradeWriteBlock { Password = password, File_segment = Convert.ToBase64String(file, at, Math.Min(blockSize, file.Length - at)) });
                // The product is taken as long so that large files cannot overflow int. For a
                // 2500-byte file, the first block shows 1024*100/2500 = 40 and the last one shows
                // 2500*100/2500 = 100.
                progressBar.Value = (int)((long)Math.Min(at + blockSize, file.Length) * 100 / file.Length);
                statusLabel.Text = progressBar.Value + " %";
                // The loop holds the UI thread, so without these repaints the label and bar would
                // only update once the transfer ends.
                statusLabel.Refresh();
                progressBar.Refresh();
            }
            UpgradeStatus status = new UpgradeStatus { Password = password };
            // The status is queried only if every block went through. Success then needs the unit
            // to answer exactly "100".
            sent = sent && Run(status) && status.Transfer_perc == "100";
            UseWaitCursor = false;
            startButton.Enabled = closeButton.Enabled = true;
            // On failure the form stays open, so the user can retry with the same file and
            // password.
            MessageBox.Show(sent ? resources.GetString("msgFwSent") : Resources.msgCommandFail, sent ? Resources.captionMessage : Resources.captionAttention, MessageBoxButtons.OK);
            if (sent)
                Close();
        }

        private void CloseButtonClick(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates resources, which StartButtonClick later reads msgFwSent from, so it must run
        /// before any Start click. Texts and layout come from the resources keyed by each control's
        /// name.
        /// </summary>
        private void InitializeComponent()
        {
            resources = new ComponentResourceManager(typeof(FwMain));
            infoLabel = new Label();
            fileLabel = new Label();
            fileBox = new TextBox();
            browseButton = new Button();
            pwLabel = new Label();
            pwBox = new TextBox();
            progressBar = new ProgressBar();
            statusLabel = new Label();
            startButton = new Button();
            closeButton = new Button();
            SuspendLayout();
            resources.ApplyResources(infoLabel, "infoLabel");
            infoLabel.Name = "infoLabel";
            resources.ApplyResources(fileLabel, "fileLabel");
            fileLabel.Name = "fileLabel";
            resources.ApplyResources(fileBox, "fileBox");
            fileBox.Name = "fileBox";
            fileBox.TextChanged += new EventHandler(FileBoxTextChanged);
            resources.ApplyResources(browseButton, "browseButton");
            browseButton.Name = "browseButton";
            browseButton.Click += new EventHandler(BrowseButtonClick);
            resources.ApplyResources(pwLabel, "pwLabel");
            pwLabel.Name = "pwLabel";
            resources.ApplyResources(pwBox, "pwBox");
            pwBox.Name = "pwBox";
            pwBox.PasswordChar = '*';
            resources.ApplyResources(progressBar, "progressBar");
            progressBar.Name = "progressBar";
            resources.ApplyResources(statusLabel, "statusLabel");
            statusLabel.Name = "statusLabel";
            resources.ApplyResources(startButton, "startButton");
            startButton.Enabled = false;
            startButton.Name = "startButton";
            startButton.Click += new EventHandler(StartButtonClick);
            resources.ApplyResources(closeButton, "closeButton");
            closeButton.Name = "closeButton";
            closeButton.Click += new EventHandler(CloseButtonClick);
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(infoLabel);
            Controls.Add(fileLabel);
            Controls.Add(fileBox);
            Controls.Add(browseButton);
            Controls.Add(pwLabel);
            Controls.Add(pwBox);
            Controls.Add(progressBar);
            Controls.Add(statusLabel);
            Controls.Add(startButton);
            Controls.Add(closeButton);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FwMain";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
