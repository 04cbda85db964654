using BrariLio.Debugging;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using BeltaDex.Common;
using BeltaDex.Configuration;
using BeltaDex.Properties;

namespace BeltaDex.TcpConnect
{
    /// <summary>
    /// Form for server connection.
    /// Ask username and password or modify server address.
    /// </summary>
    public class ServerLogin : Form
    {
        private IContainer components;
        private Panel panel2;
        private GroupBox groupBox1;
        private Label regLabel;
        private TextBox userBox;
        private TextBox pwBox;
        private Label label3;
        private Label label2;
        private Button connButton;
        private Button cancButton;
        private PictureBox logoBox;
        private Label label1;
        private Button setServer;
        private PictureBox pwdPicBox;

        /// <summary>
        /// Matches one allowed character. KeyPressed tests each typed character against it.
        /// </summary>
        readonly Regex rx = new Regex("[A-Za-z0-9@|!£\\$%&/()='\\?\\^\\[\\]\\*\\+\\-;:\\.\\-_]");
        //regular expression for username and password authorized characters

        #region PUBLIC METHODS
        /// <summary>
        /// Delegate for OK callback.
        /// </summary>
        /// <param name="args"></param>
        public delegate void RetrieveCred(string[] args);

        /// <summary>
        /// Event.
        /// </summary>
        public event RetrieveCred LoginOkEvent;
        /// <summary>
        /// Event.
        /// </summary>
        public event Common.Common.NotifyEmpty AbortLoginEvent;
        #endregion

        #region CONSTRUCTOR
        /// <summary>
        /// Class constructor.
        /// Loads application icon and the stored credentials.
        /// </summary>
        public ServerLogin()
        {
            InitializeComponent();
            // Enter triggers the connect button.
            AcceptButton = connButton;
            Icon = ConfigTable.vendorList[Config.VendorCode].IcoName;

            // Setting Text raises BoxTextChanged, attached in InitializeComponent, so the connect
            // button follows the stored values. Text set in code does not pass through the
            // KeyPress filter.
            userBox.Text = Settings.Default.CloudUsername;
            pwBox.Text = UnprotectPassword(Settings.Default.CloudPassword);
        }

        /// <summary>
        /// Encrypts the password for the current Windows user before storing it.
        /// </summary>
        /// <param name="value">Password text.</param>
        /// <returns>Encrypted password, Base64 encoded.</returns>
        private static string ProtectPassword(string value)
        {
            // Null or empty is stored unchanged.
            if (string.IsNullOrEmpty(value)) return value;
            // With DataProtectionScope.CurrentUser only the same Windows user account can decrypt
            // the value. Base64 turns the bytes into a string the settings can hold.
            byte[] data = ProtectedData.Protect(Encoding.UTF8.GetBytes(value), null,
                                                DataProtectionScope.CurrentUser);
            return Convert.ToBase64String(data);
        }

        /// <summary>
        /// Decrypts a stored password; values stored in plain form are returned as they are.
        /// </summary>
        /// <param name="value">Stored password.</param>
        /// <returns>Password text.</returns>
        private static string UnprotectPassword(string value)
        {
            // Null or empty is returned unchanged.
            if (string.IsNullOrEmpty(value)) return value;
            try
            {
                byte[] data = ProtectedData.Unprotect(Convert.FromBase64String(value), null,
                                                      DataProtectionScope.CurrentUser);
                return Encoding.UTF8.GetString(data);
            }
            catch (FormatException)
            {
                // Text that is not Base64 is treated as a password stored in plain form.
                return value;
            }
            catch (CryptographicException)
            {
                // Valid Base64 that does not decrypt for this user is returned as its stored text.
                // This includes a value protected by another Windows account.
                return value;
            }
        }
        #endregion

        #region UI
        /// <summary>
        /// Credentials have been set, signal actions to Manager.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ConnButtonClicked(object sender, EventArgs e)
        {
            // Save username and password to restore next time
            Settings.Default.CloudUsername = userBox.Text;
            // Stored encrypted, while the event below gets the plain text. Saved before the login
            // is tried, so the credentials persist even if the server rejects them.
            Settings.Default.CloudPassword = ProtectPassword(pwBox.Text);
            Settings.Default.Save();

            // The RemoteConnect handler closes and disposes this form during this call.
            LoginOkEvent?.Invoke(new[] { userBox.Text, pwBox.Text });
        }

        /// <summary>
        /// Cancel option: break login option and closes server connection.
        /// Close server manager.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CancButtonClicked(object sender, EventArgs e)
        {
            // Raised before closing. The form has no title-bar close button, so this button is the
            // way out that notifies the caller.
            AbortLoginEvent?.Invoke();
            Close();
        }

        /// <summary>
        /// Instantiates change server ip login.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SetServerClick(object sender, EventArgs e)
        {
            ChangeServer sets = new ChangeServer();
            sets.ShowDialog();
            sets.Dispose();
            // Returns focus to connect, so Enter continues the login after the server change.
            connButton.Focus();
        }

        /// <summary>
        /// Opens the Cloud default web browser to registration page from login window.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RegLabelClicked(object sender, EventArgs e)
        {
            try
            {
                // Opens the configured cloud address over http in the default browser. Failures to
                // start it are ignored.
                Process.Start(
                    "http://" + Settings.Default.CloudAddress);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Enables connection button only when both password and username are set
        /// up.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BoxTextChanged(object sender, EventArgs e)
        {
            //Both fields shall be set
            if (userBox.TextLength > 0 & pwBox.TextLength > 0)
            {
                connButton.Enabled = true;
            }
            else connButton.Enabled = false;
        }

        /// <summary>
        /// Checks character in user or password boxes, allow only password friendly
        /// special characters.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void KeyPressed(object sender, KeyPressEventArgs e)
        {
            // Rejected characters are dropped by setting Handled. Character 8 (backspace) is
            // always let through so deleting works.
            if (!rx.IsMatch(e.KeyChar.ToString())
                & e.KeyChar != 8) e.Handled = true;
        }

        /// <summary>
        /// Method to display/hide password text.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pwdIconClick(object sender, EventArgs e)
        {
            pwBox.UseSystemPasswordChar = !pwBox.UseSystemPasswordChar;
            // The icon shows the action a click offers: show_pwd while the text is masked.
            pwdPicBox.Image = pwBox.UseSystemPasswordChar ? Resources.show_pwd : Resources.no_show_pwd;
        }

        /// <summary>
        /// Show password tooltip.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pwdIconHover(object sender, EventArgs e)
        {
            ToolTip ToolTip1 = new ToolTip();
            ToolTip1.SetToolTip((Control)sender, Resources.pwdVisibilityTooltip);
        }

        private static void Main(string[] args)
        {
            ServerLogin login = new ServerLogin();
            login.ShowDialog();
        }
        #endregion

        #region DESIGNER
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ServerLogin));
            panel2 = new Panel();
            setServer = new Button();
            label1 = new Label();
            logoBox = new PictureBox();
            cancButton = new Button();
            connButton = new Button();
            groupBox1 = new GroupBox();
            pwdPicBox = new PictureBox();
            regLabel = new Label();
            userBox = new TextBox();
            pwBox = new TextBox();
            label3 = new Label();
            label2 = new Label();
            panel2.SuspendLayout();
            ((ISupportInitialize)logoBox).BeginInit();
            groupBox1.SuspendLayout();
            ((ISupportInitialize)pwdPicBox).BeginInit();
            SuspendLayout();
            // 
            // panel2
            // 
            panel2.Controls.Add(setServer);
            panel2.Controls.Add(label1);
            panel2.Controls.Add(logoBox);
            panel2.Controls.Add(cancButton);
            panel2.Controls.Add(connButton);
            panel2.Controls.Add(groupBox1);
            resources.ApplyResources(panel2, "panel2");
            panel2.Name = "panel2";
            // 
            // setServer
            // 
            resources.ApplyResources(setServer, "setServer");
            setServer.Name = "setServer";
            setServer.UseVisualStyleBackColor = true;
            setServer.Click += SetServerClick;
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // logoBox
            // 
            logoBox.Image = Resources.remoteL;
            resources.ApplyResources(logoBox, "logoBox");
            logoBox.Name = "logoBox";
            logoBox.TabStop = false;
            // 
            // cancButton
            // 
            resources.ApplyResources(cancButton, "cancButton");
            cancButton.Name = "cancButton";
            cancButton.UseVisualStyleBackColor = true;
            cancButton.Click += CancButtonClicked;
            // 
            // connButton
            // 
            resources.ApplyResources(connButton, "connButton");
            connButton.Name = "connButton";
            connButton.UseVisualStyleBackColor = true;
            connButton.Click += ConnButtonClicked;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(pwdPicBox);
            groupBox1.Controls.Add(regLabel);
            groupBox1.Controls.Add(userBox);
            groupBox1.Controls.Add(pwBox);
            groupBox1.Controls.Add(label3);
            groupBox1.Controls.Add(label2);
            resources.ApplyResources(groupBox1, "groupBox1");
            groupBox1.Name = "groupBox1";
            groupBox1.TabStop = false;
            // 
            // pwdPicBox
            // 
            pwdPicBox.Image = Resources.show_pwd;
            resources.ApplyResources(pwdPicBox, "pwdPicBox");
            pwdPicBox.Name = "pwdPicBox";
            pwdPicBox.TabStop = false;
            pwdPicBox.Click += pwdIconClick;
            pwdPicBox.MouseHover += pwdIconHover;
            // 
            // regLabel
            // 
            resources.ApplyResources(regLabel, "regLabel");
            regLabel.BackColor = SystemColors.Control;
            regLabel.Cursor = Cursors.Hand;
            regLabel.ForeColor = Color.FromArgb(252, 37, 17);
            regLabel.Name = "regLabel";
            regLabel.Click += RegLabelClicked;
            // 
            // userBox
            // 
            resources.ApplyResources(userBox, "userBox");
            userBox.Name = "userBox";
            userBox.TextChanged += BoxTextChanged;
            userBox.KeyPress += KeyPressed;
            // 
            // pwBox
            // 
            resources.ApplyResources(pwBox, "pwBox");
            pwBox.Name = "pwBox";
            pwBox.UseSystemPasswordChar = true;
            pwBox.TextChanged += BoxTextChanged;
            pwBox.KeyPress += KeyPressed;
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // ServerLogin
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            ControlBox = false;
            Controls.Add(panel2);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ServerLogin";
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            ((ISupportInitialize)logoBox).EndInit();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ((ISupportInitialize)pwdPicBox).EndInit();
            ResumeLayout(false);
        }
        #endregion
    }
}
