/*
 * Edits a unit's address, mask and gateway. On load, four values (mac, address, mask, gateway, in
 * that order) come either from the trimmed discovery answer or from GETNETWORK, and the mac is
 * kept for the UDP path. OK parses and checks the three boxes, asks for confirmation, and sends
 * them by UDP or by SETNETWORK. It then offers to move this machine onto the unit's network,
 * raises NewIpAddrEvent with the new address and closes. A failed check, a No answer or a failed
 * SETNETWORK leaves the dialog open.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using BeltaDex.Common;
using BeltaDex.Configuration;
using BeltaDex.Properties;
using BrariLio.Command;
using BrariLio.TcpConnect;
using MPPAdmin.Components;

namespace BeltaDex.Panels
{
    /// <summary>
    /// Network settings of the unit (address, mask, gateway). A connected unit is read with
    /// GETNETWORK and set with SETNETWORK; a unit found by discovery (discovered true, devInfo its
    /// discovery answer: mac, address, mask, gateway, ...) is set with the UDP CONFIG message.
    /// NewIpAddrEvent gives the new address. When this machine is then on another network than the
    /// unit, it offers to move this machine next to the unit (LocalMachineIPMgt, which runs
    /// MachineIpSet).
    /// </summary>
    public class IPSettingsPanel : Form
    {
        /// <summary>
        /// Raised once per accepted change, after the local-machine offer, with the new address as
        /// dotted text.
        /// </summary>
        public event TcpCom.TcpNotify NewIpAddrEvent;

        /// <summary>
        /// Chooses both the load source and the send path. devInfo is read only when this is true,
        /// and then only its first four entries.
        /// </summary>
        private readonly bool discovered;
        private readonly string[] devInfo;
        /// <summary>
        /// Set in PanelLoad from the first value and used as the UDP target; it stays null when
        /// GETNETWORK fails.
        /// </summary>
        private string mac;
        /// <summary>
        /// Kept as a field because MoveLocalMachine reads its msgMoveLocal text from this form's
        /// resources.
        /// </summary>
        private ComponentResourceManager resources;

        private IContainer components;
        private Label macLabel;
        private Label ipLabel;
        private Label maskLabel;
        private Label gwLabel;
        private TextBox ipBox;
        private TextBox maskBox;
        private TextBox gwBox;
        private CheckBox publicIpCheck;
        private Button okButton;
        private Button cancButton;

        public IPSettingsPanel(bool discovered, string[] devInfo)
        {
            InitializeComponent();
            Icon = ConfigTable.vendorList[Config.VendorCode].IcoName;
            this.discovered = discovered;
            this.devInfo = devInfo;
        }

        private void PanelLoad(object sender, EventArgs e)
        {
            string[] net;
            // Discovery values are all trimmed; from GETNETWORK only the mask is.
            if (discovered)
                net = devInfo.Select(x => x.Trim()).ToArray();
            else
            {
                GetNetwork getNetwork = new GetNetwork();
                if (!Command.ExecuteCommand(getNetwork))
                {
                    ErrorManager.ErrorMgt(getNetwork.Generated_error, "IPSettingsPanel");
                    return;
                }
                net = new[] { getNetwork.Mac_address, getNetwork.Network_address, getNetwork.Network_mask.Trim(), getNetwork.Gateway_address };
            }
            mac = net[0];
            macLabel.Text = UtilityMethods.StringReplacerAfter(macLabel.Text, mac, ":");
            ipBox.Text = net[1];
            maskBox.Text = net[2];
            gwBox.Text = net[3];
        }

        private static byte[] Parse(string text)
        {
            string[] parts = text.Trim().Split('.');
            if (parts.Length != 4 || !parts.All(p => byte.TryParse(p, out _)))
                return null;
            return parts.Select(byte.Parse).ToArray();
        }

        private void OkButtonClick(object sender, EventArgs e)
        {
            byte[] ip = Parse(ipBox.Text), mask = Parse(maskBox.Text), gw = Parse(gwBox.Text);
            // All three fields must parse and pass NetParamsCheck, which also receives the
            // public-address box; otherwise only the error popup is shown.
            if (ip == null || mask == null || gw == null || !UtilityMethods.NetParamsCheck(ip, mask, gw, publicIpCheck.Checked))
            {
                PopupMessage popup = new PopupMessage(Resources.msgNetConfigError);
                popup.ShowDialog();
                popup.Dispose();
                return;
            }
            if (MessageBox.Show(Resources.msgConfirmOperation, Resources.captionAttention, MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            string address = string.Join(".", ip), netMask = string.Join(".", mask), gateway = string.Join(".", gw);
            // A discovered unit is reached by broadcast using its mac; that call returns nothing
            // that is checked here.
            if (discovered)
                new UdpBroadcastCom().SetRemoteIP(mac, address, netMask, gateway);
            else
            {
                SetNetwork setNetwork = new SetNetwork
                {
                    Network_address = address,
                    Network_mask = netMask,
                    Gateway_address = gateway
                };
                if (!Command.ExecuteCommand(setNetwork))
                {
                    ErrorManager.ErrorMgt(setNetwork.Generated_error, "IPSettingsPanel");
                    // An error text containing "ERROR 88" gets the network-settings message rather
                    // than the generic failure one.
                    MessageBox.Show(setNetwork.Generated_error.Contains("ERROR 88") ? Resources.msgNetConfigError : Resources.msgCommandFail, Resources.captionAttention, MessageBoxButtons.OK);
                    return;
                }
            }
            MoveLocalMachine(ip, mask, gateway);
            NewIpAddrEvent?.Invoke(address);
            Close();
        }

        /// <summary>
        /// When this machine's network differs from the unit's new one, offers to give this machine
        /// the unit's address with the next last byte (e.g. 10.20.30.41 for 10.20.30.40).
        /// </summary>
        private void MoveLocalMachine(byte[] ip, byte[] mask, string gateway)
        {
            byte[][] local = LocalMachineIPMgt.GetLocalIP();
            // Returns without asking only when both local entries exist and this machine's
            // address, masked with the unit's new mask, gives the same network as the unit. If
            // either entry is null, the offer is made.
            if (local[0] != null && local[1] != null && LocalMachineIPMgt.NetCalc(local[0], mask).SequenceEqual(LocalMachineIPMgt.NetCalc(ip, mask)))
                return;
            byte[] proposed = (byte[])ip.Clone();
            // One above the unit's last byte, or one below from 254 up: .40 gives .41, .254 gives
            // .253, .255 gives .254.
            proposed[3] = (byte)(ip[3] < 254 ? ip[3] + 1 : ip[3] - 1);
            string localAddress = string.Join(".", proposed);
            // msgMoveLocal is a format string whose {0} is the proposed address. On Yes, this
            // machine gets that address with the unit's mask and gateway.
            if (MessageBox.Show(string.Format(resources.GetString("msgMoveLocal"), localAddress), Resources.captionAttention, MessageBoxButtons.YesNo) == DialogResult.Yes)
                LocalMachineIPMgt.SetLocalIp(localAddress, string.Join(".", mask), gateway);
        }

        private void PublicIpCheckChanged(object sender, EventArgs e)
        {
            // Only checking the box shows the warning; unchecking it is silent.
            if (publicIpCheck.Checked)
            {
                PopupMessage popup = new PopupMessage(Resources.msgPublicIp);
                popup.ShowDialog();
                popup.Dispose();
            }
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
            resources = new ComponentResourceManager(typeof(IPSettingsPanel));
            macLabel = new Label();
            ipLabel = new Label();
            ipBox = new TextBox();
            maskLabel = new Label();
            maskBox = new TextBox();
            gwLabel = new Label();
            gwBox = new TextBox();
            publicIpCheck = new CheckBox();
            okButton = new Button();
            cancButton = new Button();
            SuspendLayout();
            resources.ApplyResources(macLabel, "macLabel");
            macLabel.Name = "macLabel";
            resources.ApplyResources(ipLabel, "ipLabel");
            ipLabel.Name = "ipLabel";
            resources.ApplyResources(ipBox, "ipBox");
            ipBox.Name = "ipBox";
            resources.ApplyResources(maskLabel, "maskLabel");
            maskLabel.Name = "maskLabel";
            resources.ApplyResources(maskBox, "maskBox");
            maskBox.Name = "maskBox";
            resources.ApplyResources(gwLabel, "gwLabel");
            gwLabel.Name = "gwLabel";
            resources.ApplyResources(gwBox, "gwBox");
            gwBox.Name = "gwBox";
            resources.ApplyResources(publicIpCheck, "publicIpCheck");
            publicIpCheck.Name = "publicIpCheck";
            publicIpCheck.CheckedChanged += new EventHandler(PublicIpCheckChanged);
            resources.ApplyResources(okButton, "okButton");
            okButton.Name = "okButton";
            okButton.Click += new EventHandler(OkButtonClick);
            resources.ApplyResources(cancButton, "cancButton");
            cancButton.Name = "cancButton";
            cancButton.Click += new EventHandler(CancButtonClick);
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(macLabel);
            Controls.Add(ipLabel);
            Controls.Add(ipBox);
            Controls.Add(maskLabel);
            Controls.Add(maskBox);
            Controls.Add(gwLabel);
            Controls.Add(gwBox);
            Controls.Add(publicIpCheck);
            Controls.Add(okButton);
            Controls.Add(cancButton);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "IPSettingsPanel";
            Load += new EventHandler(PanelLoad);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
