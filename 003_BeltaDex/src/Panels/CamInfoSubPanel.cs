/*
 * Shows the details of one CAM slot in a dialog. After construction the caller runs Initialize,
 * which adds the slot number to the title and shows the menu state passed in. It then reads the
 * CAM's status and after that its CA system list, showing each number as four-digit hex. A failed
 * read logs the error and stops, so later fields keep the values the resources gave them.
 */
using System;
using System.Windows.Forms;
using BrariLio.Command;
using BeltaDex.Common;
using BeltaDex.Configuration;

namespace BeltaDex.Panels
{
    /// <summary>
    /// The details of the CAM in one slot: its name and identifiers (GETFLEXCAMSTATUS) and the CA
    /// systems it handles (GETFLEXCAMDETAIL).
    /// </summary>
    public class CamInfoSubPanel : Form
    {
        public CamInfoSubPanel()
        {
            InitializeComponent();
            this.Icon = ConfigTable.vendorList[Config.VendorCode].IcoName;
            this.AcceptButton = okButton;
        }

        /// <summary>
        /// Reads and shows the CAM's details
        /// </summary>
        /// <param name="camNum">zero-based CAM slot</param>
        /// <param name="mmiOpen">whether the CAM's menu is open in the monitor</param>
        public void Initialize(int camNum, bool mmiOpen)
        {
            // The slot is zero-based, so slot 0 appears as 1 in the title.
            Text = Text + " " + (camNum + 1);
            mmiValue.Text = mmiOpen ? "Open" : "Closed";

            GetFlexCamStatus status = new GetFlexCamStatus(camNum);
            if (!Command.ExecuteCommand(status))
            {
                ErrorManager.ErrorMgt(status.Generated_error, "CamInfoSubPanel.Initialize");
                return;
            }
            descrValue.Text = status.Descr;
            // Each identifier is parsed as a decimal string and shown in hex, so "256" shows as
            // 0x0100.
            manufValue.Text = string.Format("0x{0:X4}", Convert.ToInt32(status.Manufactor_id));
            deviceValue.Text = string.Format("0x{0:X4}", Convert.ToInt32(status.Device_id));
            appCodeValue.Text = string.Format("0x{0:X4}", Convert.ToInt32(status.App_code));

            // The CA list is read only after the status read has succeeded.
            GetFlexCamDetail detail = new GetFlexCamDetail(camNum);
            if (!Command.ExecuteCommand(detail))
            {
                ErrorManager.ErrorMgt(detail.Generated_error, "CamInfoSubPanel.Initialize");
                return;
            }
            // Each CA id becomes one list entry in the same hex form.
            foreach (string caId in detail.Ca_id)
                caIdList.Items.Add(string.Format("0x{0:X4}", Convert.ToInt32(caId)));
        }

        private void OkClick(object sender, EventArgs e)
        {
            Close();
        }

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label descrLabel;
        private System.Windows.Forms.Label descrValue;
        private System.Windows.Forms.Label manufLabel;
        private System.Windows.Forms.Label manufValue;
        private System.Windows.Forms.Label deviceLabel;
        private System.Windows.Forms.Label deviceValue;
        private System.Windows.Forms.Label appCodeLabel;
        private System.Windows.Forms.Label appCodeValue;
        private System.Windows.Forms.Label mmiLabel;
        private System.Windows.Forms.Label mmiValue;
        private System.Windows.Forms.Label caIdLabel;
        private System.Windows.Forms.ListBox caIdList;
        private System.Windows.Forms.Button okButton;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CamInfoSubPanel));
            this.descrLabel = new System.Windows.Forms.Label();
            this.descrValue = new System.Windows.Forms.Label();
            this.manufLabel = new System.Windows.Forms.Label();
            this.manufValue = new System.Windows.Forms.Label();
            this.deviceLabel = new System.Windows.Forms.Label();
            this.deviceValue = new System.Windows.Forms.Label();
            this.appCodeLabel = new System.Windows.Forms.Label();
            this.appCodeValue = new System.Windows.Forms.Label();
            this.mmiLabel = new System.Windows.Forms.Label();
            this.mmiValue = new System.Windows.Forms.Label();
            this.caIdLabel = new System.Windows.Forms.Label();
            this.caIdList = new System.Windows.Forms.ListBox();
            this.okButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // descrLabel
            // 
            resources.ApplyResources(this.descrLabel, "descrLabel");
            this.descrLabel.Name = "descrLabel";
            // 
            // descrValue
            // 
            resources.ApplyResources(this.descrValue, "descrValue");
            this.descrValue.Name = "descrValue";
            // 
            // manufLabel
            // 
            resources.ApplyResources(this.manufLabel, "manufLabel");
            this.manufLabel.Name = "manufLabel";
            // 
            // manufValue
            // 
            resources.ApplyResources(this.manufValue, "manufValue");
            this.manufValue.Name = "manufValue";
            // 
            // deviceLabel
            // 
            resources.ApplyResources(this.deviceLabel, "deviceLabel");
            this.deviceLabel.Name = "deviceLabel";
            // 
            // deviceValue
            // 
            resources.ApplyResources(this.deviceValue, "deviceValue");
            this.deviceValue.Name = "deviceValue";
            // 
            // appCodeLabel
            // 
            resources.ApplyResources(this.appCodeLabel, "appCodeLabel");
            this.appCodeLabel.Name = "appCodeLabel";
            // 
            // appCodeValue
            // 
            resources.ApplyResources(this.appCodeValue, "appCodeValue");
            this.appCodeValue.Name = "appCodeValue";
            // 
            // mmiLabel
            // 
            resources.ApplyResources(this.mmiLabel, "mmiLabel");
            this.mmiLabel.Name = "mmiLabel";
            // 
            // mmiValue
            // 
            resources.ApplyResources(this.mmiValue, "mmiValue");
            this.mmiValue.Name = "mmiValue";
            // 
            // caIdLabel
            // 
            resources.ApplyResources(this.caIdLabel, "caIdLabel");
            this.caIdLabel.Name = "caIdLabel";
            // 
            // caIdList
            // 
            resources.ApplyResources(this.caIdList, "caIdList");
            this.caIdList.Name = "caIdList";
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.OkClick);
            // 
            // CamInfoSubPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.caIdList);
            this.Controls.Add(this.caIdLabel);
            this.Controls.Add(this.mmiValue);
            this.Controls.Add(this.mmiLabel);
            this.Controls.Add(this.appCodeValue);
            this.Controls.Add(this.appCodeLabel);
            this.Controls.Add(this.deviceValue);
            this.Controls.Add(this.deviceLabel);
            this.Controls.Add(this.manufValue);
            this.Controls.Add(this.manufLabel);
            this.Controls.Add(this.descrValue);
            this.Controls.Add(this.descrLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CamInfoSubPanel";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
