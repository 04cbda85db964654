using System;
using System.ComponentModel;
using System.Windows.Forms;
using BeltaDex.Configuration;

namespace BeltaDex.Testing
{
    /// <summary>
    /// The Debugger's monitor window (factory menu, logger). Debugger.MonitorDisplay calls ShowMe
    /// and, in Debug_type 2, ManageEvent hands each entry to WriteEntry while the window is
    /// visible, from whichever thread sends the commands; both by reflection.
    /// </summary>
    public class DebugMonitor : Form
    {
        private IContainer components;
        private ListBox entryList;
        private Button clearButton;

        public DebugMonitor()
        {
            InitializeComponent();
            Icon = ConfigTable.vendorList[Config.VendorCode].IcoName;
        }

        public void ShowMe()
        {
            Show();
        }

        /// <summary>
        /// Adds one entry with its time; from another thread it is posted to the window's thread,
        /// which may itself be waiting for a command.
        /// </summary>
        public void WriteEntry(string msg)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<string>(WriteEntry), msg);
                return;
            }
            entryList.Items.Add(DateTime.Now.ToString("HH:mm:ss.fff") + " " + msg);
            entryList.TopIndex = entryList.Items.Count - 1;
        }

        private void ClearButtonClick(object sender, EventArgs e)
        {
            entryList.Items.Clear();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DebugMonitor));
            entryList = new ListBox();
            clearButton = new Button();
            SuspendLayout();
            resources.ApplyResources(entryList, "entryList");
            entryList.Name = "entryList";
            entryList.HorizontalScrollbar = true;
            resources.ApplyResources(clearButton, "clearButton");
            clearButton.Name = "clearButton";
            clearButton.Click += new EventHandler(ClearButtonClick);
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(entryList);
            Controls.Add(clearButton);
            Name = "DebugMonitor";
            ResumeLayout(false);
        }
    }
}
