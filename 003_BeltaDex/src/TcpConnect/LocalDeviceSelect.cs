/*
 * Shows discovered units and reports the one the user picks. Initialize adds a row for each
 * non-null answer with its address, product code and serial, and preselects the row whose address
 * matches the current one. Select passes that row's address to LocalDeviceSwitch and closes;
 * Cancel only closes.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using BeltaDex.Configuration;
using BrariLio.TcpConnect;

namespace BeltaDex.TcpConnect
{
    /// <summary>
    /// The units found by discovery (TcpManager.AllDeviceList: UdpBroadcastCom's answers "mac, ip,
    /// mask, gateway, product code, serial"), the connected one selected; "Select" raises
    /// LocalDeviceSwitch with the chosen unit's address.
    /// </summary>
    public class LocalDeviceSelect : Form
    {
        public event TcpCom.TcpNotify LocalDeviceSwitch;

        private IContainer components;
        private ListView deviceList;
        private ColumnHeader ipCol;
        private ColumnHeader pCodeCol;
        private ColumnHeader serialCol;
        private Button selectButton;
        private Button cancButton;

        public LocalDeviceSelect()
        {
            InitializeComponent();
            Icon = ConfigTable.vendorList[Config.VendorCode].IcoName;
        }

        public void Initialize(string[] allDeviceList, string ip)
        {
            foreach (string device in allDeviceList.Where(x => x != null))
            {
                string[] field = device.Split(',').Select(x => x.Trim()).ToArray();
                deviceList.Items.Add(new ListViewItem(new[] { field[1], field[4], field[5] })).Selected = field[1] == ip;
            }
        }

        private void SelectButtonClick(object sender, EventArgs e)
        {
            // With no row selected, the click does nothing and the form stays open.
            if (deviceList.SelectedItems.Count == 0)
                return;
            // An item's Text is its first column, the address.
            LocalDeviceSwitch?.Invoke(deviceList.SelectedItems[0].Text);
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LocalDeviceSelect));
            deviceList = new ListView();
            ipCol = new ColumnHeader();
            pCodeCol = new ColumnHeader();
            serialCol = new ColumnHeader();
            selectButton = new Button();
            cancButton = new Button();
            SuspendLayout();
            deviceList.Columns.AddRange(new ColumnHeader[] { ipCol, pCodeCol, serialCol });
            deviceList.FullRowSelect = true;
            deviceList.HideSelection = false;
            deviceList.MultiSelect = false;
            deviceList.View = View.Details;
            resources.ApplyResources(deviceList, "deviceList");
            deviceList.Name = "deviceList";
            resources.ApplyResources(ipCol, "ipCol");
            resources.ApplyResources(pCodeCol, "pCodeCol");
            resources.ApplyResources(serialCol, "serialCol");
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
            Name = "LocalDeviceSelect";
            ResumeLayout(false);
        }
    }
}
