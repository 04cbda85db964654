/*
 * Lets a session that already holds the password either replace it or switch it off. Changing
 * reuses PwFormNoPw.SendNewPassword with this form's own resources, so the empty and mismatch
 * messages come from this form's strings. Disabling asks for confirmation, then sends SetPassword
 * with ConfigTable.listLabelNull as the password. Each path closes the form only after the unit
 * accepts the command.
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
    /// Account dialog of a unit whose password was given in this session: changes the password
    /// (SETPASSWORD) or disables it (SETPASSWORD with the protocol's empty value).
    /// </summary>
    public class PwFormPwOn : Form
    {
        private ComponentResourceManager resources;
        private IContainer components;
        private Label infoLabel;
        private Label newPwLabel;
        private TextBox newPwBox;
        private Label confirmPwLabel;
        private TextBox confirmPwBox;
        private Button changeButton;
        private Button disableButton;
        private Button cancButton;

        public PwFormPwOn()
        {
            InitializeComponent();
            Icon = ConfigTable.vendorList[Config.VendorCode].IcoName;
        }

        private void ChangeButtonClick(object sender, EventArgs e)
        {
            if (PwFormNoPw.SendNewPassword(newPwBox.Text, confirmPwBox.Text, resources))
                Close();
        }

        private void DisableButtonClick(object sender, EventArgs e)
        {
            // Any answer other than Yes, including closing the box, leaves the password unchanged
            // and the dialog open.
            if (MessageBox.Show(Resources.msgConfirmOperation, Resources.captionAttention, MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            // The password boxes are ignored here; listLabelNull is sent whatever they hold.
            SetPassword setPassword = new SetPassword { Password = ConfigTable.listLabelNull };
            if (!Command.ExecuteCommand(setPassword))
            {
                ErrorManager.ErrorMgt(setPassword.Generated_error, "DisableButtonClick");
                // On failure the dialog stays open, so the user can retry or cancel.
                MessageBox.Show(Resources.msgCommandFail, Resources.captionAttention, MessageBoxButtons.OK);
                return;
            }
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
            resources = new ComponentResourceManager(typeof(PwFormPwOn));
            infoLabel = new Label();
            newPwLabel = new Label();
            newPwBox = new TextBox();
            confirmPwLabel = new Label();
            confirmPwBox = new TextBox();
            changeButton = new Button();
            disableButton = new Button();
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
            resources.ApplyResources(changeButton, "changeButton");
            changeButton.Name = "changeButton";
            changeButton.Click += new EventHandler(ChangeButtonClick);
            resources.ApplyResources(disableButton, "disableButton");
            disableButton.Name = "disableButton";
            disableButton.Click += new EventHandler(DisableButtonClick);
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
            Controls.Add(changeButton);
            Controls.Add(disableButton);
            Controls.Add(cancButton);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "PwFormPwOn";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
