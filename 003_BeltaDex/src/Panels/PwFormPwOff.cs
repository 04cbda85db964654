/*
 * Unlocks a protected unit for the session, either with its password or with a restore code. On
 * load the form asks the unit for its serial and request code and writes them into the restore
 * labels. If that request fails, the restore group is disabled and only the password path remains.
 * Both buttons go through Send, which rejects empty text without contacting the unit and otherwise
 * runs the command; the form closes only when the command succeeds.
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
    /// Account dialog of a unit whose password is set but not yet given in this session: the
    /// password is checked by the unit (VERIFYPASSWORD); a wrong or empty one shows its message.
    /// A forgotten password: the unit's serial and request code (GETRESTOREPASSWORD) go to the
    /// maker, whose unlock code (SETRESTOREPASSWORD) only the unit itself checks.
    /// </summary>
    public class PwFormPwOff : Form
    {
        private ComponentResourceManager resources;
        private IContainer components;
        private Label infoLabel;
        private Label pwLabel;
        private TextBox pwBox;
        private Button okButton;
        private Button cancButton;
        private GroupBox restoreGroup;
        private Label serialLabel;
        private Label requestLabel;
        private Label codeLabel;
        private TextBox codeBox;
        private Button restoreButton;

        public PwFormPwOff()
        {
            InitializeComponent();
            Icon = ConfigTable.vendorList[Config.VendorCode].IcoName;
        }

        private void FormLoad(object sender, EventArgs e)
        {
            GetRestorePassword getRestore = new GetRestorePassword();
            if (!Command.ExecuteCommand(getRestore))
            {
                ErrorManager.ErrorMgt(getRestore.Generated_error, "PwFormPwOff");
                restoreGroup.Enabled = false;
                return;
            }
            // Reached only after a successful GETRESTOREPASSWORD; on failure the labels keep their
            // resource text.
            serialLabel.Text = UtilityMethods.StringReplacerAfter(serialLabel.Text, getRestore.Serial, ":");
            requestLabel.Text = UtilityMethods.StringReplacerAfter(requestLabel.Text, getRestore.Unlock_value, ":");
        }

        /// <summary>Sends a password command; a refused one shows the wrong-password message.</summary>
        private bool Send(Command command, string text)
        {
            // The empty check uses the same text that filled the command, so an empty box never
            // reaches the unit.
            if (string.IsNullOrEmpty(text))
            {
                MessageBox.Show(resources.GetString("msgPwEmpty"), Resources.captionAttention, MessageBoxButtons.OK);
                return false;
            }
            if (Command.ExecuteCommand(command))
                return true;
            ErrorManager.ErrorMgt(command.Generated_error, "PwFormPwOff");
            // Any refusal shows msgPwWrong, whatever Generated_error holds, so a rejected restore
            // code gets the wrong-password message too.
            MessageBox.Show(resources.GetString("msgPwWrong"), Resources.captionAttention, MessageBoxButtons.OK);
            return false;
        }

        private void OkButtonClick(object sender, EventArgs e)
        {
            // A verified password closes the dialog; a wrong one leaves it open for a retry or for
            // the restore group.
            if (Send(new VerifyPassword { Password = pwBox.Text }, pwBox.Text))
                Close();
        }

        private void RestoreButtonClick(object sender, EventArgs e)
        {
            // The code is trimmed for both the empty check and the command, so a code of only
            // spaces counts as empty and spaces around a pasted code are dropped.
            if (Send(new SetRestorePassword { Code = codeBox.Text.Trim() }, codeBox.Text.Trim()))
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
            resources = new ComponentResourceManager(typeof(PwFormPwOff));
            infoLabel = new Label();
            pwLabel = new Label();
            pwBox = new TextBox();
            okButton = new Button();
            cancButton = new Button();
            restoreGroup = new GroupBox();
            serialLabel = new Label();
            requestLabel = new Label();
            codeLabel = new Label();
            codeBox = new TextBox();
            restoreButton = new Button();
            restoreGroup.SuspendLayout();
            SuspendLayout();
            resources.ApplyResources(infoLabel, "infoLabel");
            infoLabel.Name = "infoLabel";
            resources.ApplyResources(pwLabel, "pwLabel");
            pwLabel.Name = "pwLabel";
            resources.ApplyResources(pwBox, "pwBox");
            pwBox.Name = "pwBox";
            pwBox.PasswordChar = '*';
            resources.ApplyResources(okButton, "okButton");
            okButton.Name = "okButton";
            okButton.Click += new EventHandler(OkButtonClick);
            resources.ApplyResources(cancButton, "cancButton");
            cancButton.Name = "cancButton";
            cancButton.Click += new EventHandler(CancButtonClick);
            restoreGroup.Controls.Add(serialLabel);
            restoreGroup.Controls.Add(requestLabel);
            restoreGroup.Controls.Add(codeLabel);
            restoreGroup.Controls.Add(codeBox);
            restoreGroup.Controls.Add(restoreButton);
            resources.ApplyResources(restoreGroup, "restoreGroup");
            restoreGroup.Name = "restoreGroup";
            restoreGroup.TabStop = false;
            resources.ApplyResources(serialLabel, "serialLabel");
            serialLabel.Name = "serialLabel";
            resources.ApplyResources(requestLabel, "requestLabel");
            requestLabel.Name = "requestLabel";
            resources.ApplyResources(codeLabel, "codeLabel");
            codeLabel.Name = "codeLabel";
            resources.ApplyResources(codeBox, "codeBox");
            codeBox.Name = "codeBox";
            resources.ApplyResources(restoreButton, "restoreButton");
            restoreButton.Name = "restoreButton";
            restoreButton.Click += new EventHandler(RestoreButtonClick);
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(infoLabel);
            Controls.Add(pwLabel);
            Controls.Add(pwBox);
            Controls.Add(okButton);
            Controls.Add(cancButton);
            Controls.Add(restoreGroup);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "PwFormPwOff";
            Load += new EventHandler(FormLoad);
            restoreGroup.ResumeLayout(false);
            restoreGroup.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
