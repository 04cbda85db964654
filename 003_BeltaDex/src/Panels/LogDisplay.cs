using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BeltaDex.Common;
using BeltaDex.Configuration;
using BeltaDex.Properties;
using BrariLio.Command;

namespace BeltaDex.Panels
{
    /// <summary>
    /// The unit's event log (GETLOGGER), one entry a line: refreshed on demand, cleared on the unit
    /// after confirmation (CLRLOGGER), saved to a text file named after the unit's serial, which
    /// ProvideInfo gives before the window is shown.
    /// </summary>
    public class LogDisplay : Form
    {
        private string serial = "";

        private IContainer components;
        private ListBox logList;
        private Button refreshButton;
        private Button clearButton;
        private Button saveButton;
        private Button closeButton;

        public LogDisplay()
        {
            InitializeComponent();
            Icon = ConfigTable.vendorList[Config.VendorCode].IcoName;
        }

        public void ProvideInfo(string serial)
        {
            this.serial = serial;
            Text += " - " + serial;
        }

        private void ReadLog(object sender, EventArgs e)
        {
            GetLogger getLogger = new GetLogger();
            logList.Items.Clear();
            if (!Command.ExecuteCommand(getLogger))
            {
                ErrorManager.ErrorMgt(getLogger.Generated_error, "LogDisplay");
                return;
            }
            if (getLogger.EntryNum > 0)
                logList.Items.AddRange(getLogger.LogEntry);
        }

        private void ClearButtonClick(object sender, EventArgs e)
        {
            if (MessageBox.Show(Resources.msgConfirmOperation, Resources.captionAttention, MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            ClrLogger clrLogger = new ClrLogger();
            if (!Command.ExecuteCommand(clrLogger))
            {
                ErrorManager.ErrorMgt(clrLogger.Generated_error, "LogDisplay");
                MessageBox.Show(Resources.msgCommandFail, Resources.captionAttention, MessageBoxButtons.OK);
            }
            ReadLog(sender, e);
        }

        private void SaveButtonClick(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog { FileName = "Log_" + serial + ".txt", Filter = "Text (*.txt)|*.txt" })
                if (dialog.ShowDialog() == DialogResult.OK)
                    File.WriteAllLines(dialog.FileName, logList.Items.Cast<string>());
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

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LogDisplay));
            logList = new ListBox();
            refreshButton = new Button();
            clearButton = new Button();
            saveButton = new Button();
            closeButton = new Button();
            SuspendLayout();
            resources.ApplyResources(logList, "logList");
            logList.Name = "logList";
            resources.ApplyResources(refreshButton, "refreshButton");
            refreshButton.Name = "refreshButton";
            refreshButton.Click += new EventHandler(ReadLog);
            resources.ApplyResources(clearButton, "clearButton");
            clearButton.Name = "clearButton";
            clearButton.Click += new EventHandler(ClearButtonClick);
            resources.ApplyResources(saveButton, "saveButton");
            saveButton.Name = "saveButton";
            saveButton.Click += new EventHandler(SaveButtonClick);
            resources.ApplyResources(closeButton, "closeButton");
            closeButton.Name = "closeButton";
            closeButton.Click += new EventHandler(CloseButtonClick);
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(logList);
            Controls.Add(refreshButton);
            Controls.Add(clearButton);
            Controls.Add(saveButton);
            Controls.Add(closeButton);
            Name = "LogDisplay";
            Load += new EventHandler(ReadLog);
            ResumeLayout(false);
        }
    }
}
