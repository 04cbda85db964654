/*
 * Collects a new password twice and sends one SetPassword command through SendNewPassword, which
 * first checks the text locally; the form closes only when the unit accepts it. SendNewPassword is
 * internal and static so that PwFormPwOn reuses the same checks and messages, passing its own
 * resource manager.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using BeltaDex.Common;
using BeltaDex.Configuration;
using BeltaDex.Properties;
using BrariLio.Command;

namespace BeltaDex.Panels
{
    /// <summary>
    /// Account dialog of a unit without a password: sets one (SETPASSWORD). An empty password or a
    /// confirmation that differs shows its message and sends nothing.
    /// </summary>
    public class PwFormNoPw : Form
    {
        /// <summary>
        /// Kept as a field, not a local, because SendNewPassword reads this form's message strings
        /// (msgPwEmpty, msgPwNotMatch) through it after InitializeComponent has run.
        /// </summary>
        private ComponentResourceManager resources;
        private IContainer components;
        private Label infoLabel;
        private Label newPwLabel;
        private TextBox newPwBox;
        private Label confirmPwLabel;
        private TextBox confirmPwBox;
        private Button okButton;
        private Button cancButton;

        public PwFormNoPw()
        {
            InitializeComponent();
            Icon = ConfigTable.vendorList[Config.VendorCode].IcoName;
        }

        /// <summary>
        /// Sends the new password once it is not empty and its confirmation matches; a refused
        /// password shows its message. True when the unit took it.
        /// </summary>
        internal static bool SendNewPassword(string password, string confirm, ComponentResourceManager resources)
        {
            string error = null;
            // The checks run in order, empty first and then mismatch, so an empty password with an
            // empty confirmation reports empty, not a mismatch.
            if (string.IsNullOrEmpty(password))
                error = resources.GetString("msgPwEmpty");
            else if (password != confirm)
                error = resources.GetString("msgPwNotMatch");
            else
            {
                SetPassword setPassword = new SetPassword { Password = password };
                if (Command.ExecuteCommand(setPassword))
                    return true;
                // A refused command hands its error to ErrorManager before the generic failure
                // text becomes the message.
                ErrorManager.ErrorMgt(setPassword.Generated_error, "SendNewPassword");
                error = Resources.msgCommandFail;
            }
            // Every failure path, local or from the unit, ends in this one message box and returns
            // false, so the caller keeps its dialog open for another try.
            MessageBox.Show(error, Resources.captionAttention, MessageBoxButtons.OK);
            return false;
        }

        private void OkButtonClick(object sender, EventArgs e)
        {
            if (SendNewPassword(newPwBox.Text, confirmPwBox.Text, resources))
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
            resources = new ComponentResourceManager(typeof(PwFormNoPw));
            infoLabel = new Label();
            newPwLabel = new Label();
            newPwBox = new TextBox();
            confirmPwLabel = new Label();
            confirmPwBox = new TextBox();
            okButton = new Button();
            cancButton = new Button();
            SuspendLayout();
            resources.ApplyResources(infoLabel, "infoLabel");
            infoLabel.Name = "infoLabel";
            resources.ApplyResources(newPwLabel, "newPwLabel");
            newPwLabel.Name = "newPwLabel";
            resources.ApplyResources(newPwBox, "newPwBox");
            newPwBox.Name = "newPwBox";
            newPwBox.PasswordChar = '*';
            resources.ApplyResources(confirmPwLabel, "confirmPwLabel");
            confirmPwLabel.Name = "confirmPwLabel";
            resources.ApplyResources(confirmPwBox, "confirmPwBox");
            confirmPwBox.Name = "confirmPwBox";
            confirmPwBox.PasswordChar = '*';
            resources.ApplyResources(okButton, "okButton");
            okButton.Name = "okButton";
            okButton.Click += new EventHandler(OkButtonClick);
            resources.ApplyResources(cancButton, "cancButton");
            cancButton.Name = "cancButton";
            cancButton.Click += new EventHandler(CancButtonClick);
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(infoLabel);
            Controls.Add(newPwLabel);
            Controls.Add(newPwBox);
            Controls.Add(confirmPwLabel);
            Controls.Add(confirmPwBox);
            Controls.Add(okButton);
            Controls.Add(cancButton);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "PwFormNoPw";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
