/*
 * Shows the relay server's unit list and reports the one the user picks. Initialize adds a row for
 * each non-null entry with its id, serial and version, and preselects the row whose serial matches
 * the current one. Select passes that row's serial to RemoteDeviceSwitch and closes; Cancel only
 * closes.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using BeltaDex.Configuration;

namespace BeltaDex.TcpConnect
{
    /// <summary>
    /// The units of the relay server's list (TcpManager.AllDeviceList: RemoteConnect.DevList, "-1,
    /// id, serial, version" a unit, empty slots null), the connected one selected; "Select" raises
    /// RemoteDeviceSwitch with the chosen unit's serial.
    /// </summary>
    public class RemoteDeviceSelect : Form
    {
        public event Common.Common.NotifyString RemoteDeviceSwitch;

        private IContainer components;
        private ListView deviceList;
        private ColumnHeader idCol;
        private ColumnHeader serCol;
        private ColumnHeader verCol;
        private Button selectButton;
        private Button cancButton;

        public RemoteDeviceSelect()
        {
            InitializeComponent();
            Icon = ConfigTable.vendorList[Config.VendorCode].IcoName;
        }

        public void Initialize(string[] allDeviceList, string serial)
        {
            foreach (string device in allDeviceList.Where(x => x != null))
            {
                string[] field = device.Split(',').Select(x => x.Trim()).ToArray();
                // For example, the entry "-1, 7, S9, 2.1" becomes the row 7 | S9 | 2.1, which is
                // selected when serial is "S9". The leading field is not shown.
                deviceList.Items.Add(new ListViewItem(new[] { field[1], field[2], field[3] })).Selected = field[2] == serial;
            }
        }

        private void SelectButtonClick(object sender, EventArgs e)
        {
            // With no row selected, the click does nothing and the form stays open.
            if (deviceList.SelectedItems.Count == 0)
                return;
            // SubItems[1] is the second column, the serial, not the id held in Text.
            RemoteDeviceSwitch?.Invoke(deviceList.SelectedItems[0].SubItems[1].Text);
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RemoteDeviceSelect));
            deviceList = new ListView();
            idCol = new ColumnHeader();
            serCol = new ColumnHeader();
            verCol = new ColumnHeader();
            selectButton = new Button();
            cancButton = new Button();
            SuspendLayout();
            deviceList.Columns.AddRange(new ColumnHeader[] { idCol, serCol, verCol });
            deviceList.FullRowSelect = true;
            deviceList.HideSelection = false;
            deviceList.MultiSelect = false;
            deviceList.View = View.Details;
            resources.ApplyResources(deviceList, "deviceList");
            deviceList.Name = "deviceList";
            resources.ApplyResources(idCol, "idCol");
            resources.ApplyResources(serCol, "serCol");
            resources.ApplyResources(verCol, "verCol");
            resources.ApplyResources(selectButton, "selectButton");
            selectButton.Name = "selectButton";
            selectButton.Click += new EventHandler(SelectButtonClick);
            resources.ApplyResources(cancButton, "cancButton");
            cancButton.Name = "cancButton";
            cancButton.Click += new EventHandler(CancButtonClick);
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(deviceList);
            Controls.Add(selectButton);
            Controls.Add(cancButton);
            Name = "RemoteDeviceSelect";
            ResumeLayout(false);
        }
    }
}
