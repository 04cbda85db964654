using System;
using System.Windows.Forms;
using BeltaDex.Configuration;

namespace BeltaDex.Utilities
{
    /// <summary>
    /// Asks the user for one value (the answer to a CAM's input request): OkPressed tells whether
    /// OK closed it, SelValue holds the text typed.
    /// </summary>
    public class CustomInputBox : Form
    {
        private bool okPressed;

        public bool OkPressed { get { return okPressed; } }

        public string SelValue { get { return valueBox.Text; } }

        /// <param name="message">the request shown above the field</param>
        /// <param name="maxLength">longest answer accepted (0: no limit)</param>
        /// <param name="title">window title (the form's own when empty)</param>
        /// <param name="value">initial answer</param>
        public CustomInputBox(string message, int maxLength, string title, string value)
        {
            InitializeComponent();
            this.Icon = ConfigTable.vendorList[Config.VendorCode].IcoName;
            this.StartPosition = FormStartPosition.CenterParent;
            this.AcceptButton = okButton;
            this.CancelButton = cancelButton;
            messageLabel.Text = message;
            valueBox.MaxLength = maxLength > 0 ? maxLength : 32767;
            valueBox.Text = value;
            if (title.Length > 0)
                Text = title;
        }

        private void OkClick(object sender, EventArgs e)
        {
            okPressed = true;
            Close();
        }

        private void CancelClick(object sender, EventArgs e)
        {
            okPressed = false;
            Close();
        }

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label messageLabel;
        private System.Windows.Forms.TextBox valueBox;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomInputBox));
            this.messageLabel = new System.Windows.Forms.Label();
            this.valueBox = new System.Windows.Forms.TextBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // messageLabel
            // 
            resources.ApplyResources(this.messageLabel, "messageLabel");
            this.messageLabel.Name = "messageLabel";
            // 
            // valueBox
            // 
            resources.ApplyResources(this.valueBox, "valueBox");
            this.valueBox.Name = "valueBox";
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.OkClick);
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.CancelClick);
            // 
            // CustomInputBox
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.valueBox);
            this.Controls.Add(this.messageLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomInputBox";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
