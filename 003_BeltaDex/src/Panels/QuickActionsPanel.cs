/*
 * Offers three bulk deletions and reports the confirmed one to its subscriber through
 * QuickActionEvent. The constructor enables the LCN and CAM buttons from the output types and CAM
 * count it is given. All three action buttons share one click handler, which tells them apart by
 * sender.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using BeltaDex.Configuration;
using BeltaDex.Properties;

namespace BeltaDex.Panels
{
    /// <summary>
    /// The quick actions of the unit: delete every output service, every LCN or every CAM list.
    /// A confirmed choice is raised with QuickActionEvent and the dialog closes.
    /// </summary>
    public class QuickActionsPanel : Form
    {
        public event Common.Common.NotifyQuickAction QuickActionEvent;

        private Label descrLabel;
        private Button delSerButton;
        private Button delLcnButton;
        private Button delCamButton;
        private Button cancButton;

        /// <summary>
        /// LCNs exist only on outputs other than IP (type 5), CAM lists only with a CAM.
        /// </summary>
        public QuickActionsPanel(byte[] outType, byte numCam)
        {
            InitializeComponent();
            Icon = ConfigTable.vendorList[Config.VendorCode].IcoName;
            StartPosition = FormStartPosition.CenterParent;
            CancelButton = cancButton;
            // Types 0 and 5 both count as having no LCNs. For example, {0, 5, 5} leaves the button
            // disabled, while {5, 3} enables it.
            delLcnButton.Enabled = outType.Any(x => x != 0 && x != 5);
            delCamButton.Enabled = numCam > 0;
        }

        private void ActionButtonClick(object sender, EventArgs e)
        {
            if (MessageBox.Show(Resources.msgConfirmOperation, Resources.captionAttention, MessageBoxButtons.OKCancel) != DialogResult.OK)
                return;
            // Any sender other than the service and LCN buttons maps to DelAllCam, so a new action
            // button needs its own branch here.
            ConfigTable.QuickAction action = sender == delSerButton ? ConfigTable.QuickAction.DelAllSer
                : sender == delLcnButton ? ConfigTable.QuickAction.DelAllLcns : ConfigTable.QuickAction.DelAllCam;
            Close();
            // With no subscriber, the confirmed choice is dropped and only the dialog closes.
            if (QuickActionEvent != null)
                QuickActionEvent(action);
        }

        private void CancButtonClick(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QuickActionsPanel));
            this.descrLabel = new System.Windows.Forms.Label();
            this.delSerButton = new System.Windows.Forms.Button();
            this.delLcnButton = new System.Windows.Forms.Button();
            this.delCamButton = new System.Windows.Forms.Button();
            this.cancButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // descrLabel
            // 
            resources.ApplyResources(this.descrLabel, "descrLabel");
            this.descrLabel.Name = "descrLabel";
            // 
            // delSerButton
            // 
            resources.ApplyResources(this.delSerButton, "delSerButton");
            this.delSerButton.Name = "delSerButton";
            this.delSerButton.UseVisualStyleBackColor = true;
            this.delSerButton.Click += new System.EventHandler(this.ActionButtonClick);
            // 
            // delLcnButton
            // 
            resources.ApplyResources(this.delLcnButton, "delLcnButton");
            this.delLcnButton.Name = "delLcnButton";
            this.delLcnButton.UseVisualStyleBackColor = true;
            this.delLcnButton.Click += new System.EventHandler(this.ActionButtonClick);
            // 
            // delCamButton
            // 
            resources.ApplyResources(this.delCamButton, "delCamButton");
            this.delCamButton.Name = "delCamButton";
            this.delCamButton.UseVisualStyleBackColor = true;
            this.delCamButton.Click += new System.EventHandler(this.ActionButtonClick);
            // 
            // cancButton
            // 
            resources.ApplyResources(this.cancButton, "cancButton");
            this.cancButton.Name = "cancButton";
            this.cancButton.UseVisualStyleBackColor = true;
            this.cancButton.Click += new System.EventHandler(this.CancButtonClick);
            // 
            // QuickActionsPanel
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cancButton);
            this.Controls.Add(this.delCamButton);
            this.Controls.Add(this.delLcnButton);
            this.Controls.Add(this.delSerButton);
            this.Controls.Add(this.descrLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "QuickActionsPanel";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
