/*
 * Edits the settings of a Dailymotion player widget held in a dictionary supplied by the caller.
 * The constructor copies "src", "loop", "mute" and "format" into the controls, and OK writes them
 * back into that same dictionary object, so the caller sees the changes after the form closes
 * while Cancel leaves it untouched. When the link box loses focus, the video id is parsed from its
 * text at once; if one is found, a background worker sends a HEAD request to the link and colours
 * the box by the result.
 */
using MPPAdmin.Components;
using TorsaLix.Utilities;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace TorsaLix {
    public class dailymotionPlayerEdit : Form {
        /// <summary>
        /// Caller-owned settings; must hold the keys "src", "loop", "mute" and "format", or the
        /// constructor's lookups throw KeyNotFoundException.
        /// </summary>
        private Dictionary<string, object> parList;
        /// <summary>
        /// Set once a click has selected all the link text and cleared on Leave, so only the first
        /// click after focusing selects everything and later clicks can place the caret.
        /// </summary>
        bool already_select;

        private IContainer components = null;
        private Panel mainPanel;
        private PictureBox logoBox;
        private CustomGroupBox customGroupBox;
        private Button OkBtn;
        private Button CancBtn;
        private CheckBox chkMute;
        private CheckBox chkLoop;
        private TextBox txtSourceId;
        private Label lblSourceId;
        private TextBox txtLink;
        private Label lblLink;
        private Label lblDescription;
        private Label label1;
        private Label label2;
        private Label label4;
        private ComboBox formatCbox;

        public dailymotionPlayerEdit(Dictionary<string, object> list) {
            InitializeComponent();

            Icon = Properties.Resources.logo_ico;

            parList = list;
            // The box shows a full video URL rebuilt from the stored id, so OK re-extracts the
            // same id if the user changes nothing.
            txtLink.Text = "https://www.dailymotion.com/video/" + (string)parList["src"];
            txtSourceId.Text = (string)parList["src"];
            // Any nonzero stored value checks the box, overriding the designer's default of a
            // checked loop box.
            chkLoop.Checked = Convert.ToInt32(parList["loop"]) != 0;
            chkMute.Checked = Convert.ToInt32(parList["mute"]) != 0;
            formatCbox.Items.AddRange(Common.formatArray);
            // The stored index must lie within Common.formatArray, or setting SelectedIndex throws
            // ArgumentOutOfRangeException.
            formatCbox.SelectedIndex = Convert.ToInt32(parList["format"]);
        }

        void OkBtnClick(object sender, EventArgs e) {
            // The id is parsed again from the link text, so a link the pattern does not recognise
            // stores an empty "src".
            parList["src"] = DailymotionExtractSourceId(txtLink.Text); ;
            parList["loop"] = chkLoop.Checked ? 1 : 0;
            parList["mute"] = chkMute.Checked ? 1 : 0;
            parList["format"] = formatCbox.SelectedIndex;

            Close();
        }

        void CancBtnClick(object sender, EventArgs e) {
            Close();
        }
        void txtLink_Click(object sender, EventArgs e) {
            if (!string.IsNullOrEmpty(txtLink.Text) && !already_select) {
                already_select = true;
                txtLink.SelectAll();
            }
        }

        void txtLink_KeyPress(object sender, KeyPressEventArgs e) {
            // Typed spaces are discarded; pasted text does not pass through this handler.
            if (e.KeyChar == ' ') {
                e.Handled = true;
            }
        }

        void txtLink_Enter(object sender, EventArgs e) {
            txtLink.BackColor = Color.LightYellow;
        }

        void txtLink_Leave(object sender, EventArgs e) {
            already_select = false;
            string url = txtLink.Text;

            string sourceId = DailymotionExtractSourceId(url);
            // A parsed id clears the red colour at once, and the background check may turn it red
            // again later; an unparsable link turns red with no network request.
            if (sourceId != "") {
                txtLink.BackColor = SystemColors.Window;
                txtSourceId.Text = sourceId;
                BackgroundWorker bw = new BackgroundWorker();
                bw.DoWork += new DoWorkEventHandler(CheckLink);
                bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(EndCheckLink);
                bw.RunWorkerAsync(url);
            } else {
                txtLink.BackColor = Color.Red;
                txtSourceId.Text = "";
            }
        }

        private string DailymotionExtractSourceId(string url) {
            string sourceId = "";
            // The first alternative matches dailymotion.com video or hub links, the second dai.ly
            // short links; both id groups stop at an underscore.
            Regex regex = new Regex(@"^.+dailymotion\.com\/(video|hub)\/([^_]+)[^#]*(#video=([^_&]+))?|(dai\.ly\/([^_]+))");

            string[] parts = regex.Split(url);
            if (parts.Length == 7) {
                sourceId = parts[6];
            } else if (parts.Length == 5) {
                sourceId = parts[4];
            } else if (parts.Length > 2) {
                sourceId = parts[2];
            }

            return sourceId;
        }

        /// <summary>
        /// Runs on a worker thread and reports only through e.Result. A 200 answer to a HEAD
        /// request within 5 seconds yields true; any other status, a timeout or any exception
        /// yields false.
        /// </summary>
        void CheckLink(object sender, DoWorkEventArgs e) {
            string url = (string)e.Argument;
            try {
                var request = (HttpWebRequest)HttpWebRequest.Create(url);
                request.Timeout = 5000;
                request.Method = "HEAD";
                var response = (HttpWebResponse)request.GetResponse();
                var statusCode = response.StatusCode;
                bool exists = statusCode == HttpStatusCode.OK;
                response.Close();

                e.Result = exists;
            }
            catch (Exception) {
                e.Result = false;
            }
        }

        /// <summary>
        /// Runs on the UI thread because the worker was started from it, so the colour can be set
        /// directly. Each Leave starts its own check, so when checks overlap the last to finish
        /// sets the colour.
        /// </summary>
        void EndCheckLink(object sender, RunWorkerCompletedEventArgs e) {
            if (e.Error != null) {
                txtLink.BackColor = Color.Red;
            } else if (e.Cancelled) {
                txtLink.BackColor = Color.Red;
            } else {
                if ((bool)e.Result == true) {
                    txtLink.BackColor = SystemColors.Window;
                } else {
                    txtLink.BackColor = Color.Red;
                }
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Positions and texts come from the form's resources; this also wires the button and
        /// link-box events.
        /// </summary>
        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(dailymotionPlayerEdit));
            mainPanel = new Panel();
            label1 = new Label();
            CancBtn = new Button();
            OkBtn = new Button();
            customGroupBox = new CustomGroupBox();
            label2 = new Label();
            label4 = new Label();
            formatCbox = new ComboBox();
            chkMute = new CheckBox();
            chkLoop = new CheckBox();
            txtSourceId = new TextBox();
            lblSourceId = new Label();
            txtLink = new TextBox();
            lblLink = new Label();
            lblDescription = new Label();
            logoBox = new PictureBox();
            mainPanel.SuspendLayout();
            customGroupBox.SuspendLayout();
            ((ISupportInitialize)logoBox).BeginInit();
            SuspendLayout();
            // mainPanel
            resources.ApplyResources(mainPanel, "mainPanel");
            mainPanel.Controls.Add(label1);
            mainPanel.Controls.Add(CancBtn);
            mainPanel.Controls.Add(OkBtn);
            mainPanel.Controls.Add(customGroupBox);
            mainPanel.Controls.Add(logoBox);
            mainPanel.Name = "mainPanel";
            // label1
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // CancBtn
            resources.ApplyResources(CancBtn, "CancBtn");
            CancBtn.Name = "CancBtn";
            CancBtn.UseVisualStyleBackColor = true;
            CancBtn.Click += new EventHandler(CancBtnClick);
            // OkBtn
            resources.ApplyResources(OkBtn, "OkBtn");
            OkBtn.Name = "OkBtn";
            OkBtn.UseVisualStyleBackColor = true;
            OkBtn.Click += new EventHandler(OkBtnClick);
            // customGroupBox
            resources.ApplyResources(customGroupBox, "customGroupBox");
            customGroupBox.BorderColor = SystemColors.ControlLight;
            customGroupBox.BorderColorLight = SystemColors.ControlLightLight;
            customGroupBox.BorderRadius = 2;
            customGroupBox.Controls.Add(label2);
            customGroupBox.Controls.Add(label4);
            customGroupBox.Controls.Add(formatCbox);
            customGroupBox.Controls.Add(chkMute);
            customGroupBox.Controls.Add(chkLoop);
            customGroupBox.Controls.Add(txtSourceId);
            customGroupBox.Controls.Add(lblSourceId);
            customGroupBox.Controls.Add(txtLink);
            customGroupBox.Controls.Add(lblLink);
            customGroupBox.Controls.Add(lblDescription);
            customGroupBox.Name = "customGroupBox";
            customGroupBox.TabStop = false;
            // label2
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // label4
            resources.ApplyResources(label4, "label4");
            label4.Image = Properties.Resources.info_but;
            label4.Name = "label4";
            // formatCbox
            resources.ApplyResources(formatCbox, "formatCbox");
            formatCbox.FormattingEnabled = true;
            formatCbox.Name = "formatCbox";
            // chkMute
            resources.ApplyResources(chkMute, "chkMute");
            chkMute.Name = "chkMute";
            chkMute.UseVisualStyleBackColor = true;
            // chkLoop
            resources.ApplyResources(chkLoop, "chkLoop");
            chkLoop.Checked = true;
            chkLoop.CheckState = CheckState.Checked;
            chkLoop.Name = "chkLoop";
            chkLoop.UseVisualStyleBackColor = true;
            // txtSourceId
            resources.ApplyResources(txtSourceId, "txtSourceId");
            txtSourceId.Name = "txtSourceId";
            txtSourceId.ReadOnly = true;
            // lblSourceId
            resources.ApplyResources(lblSourceId, "lblSourceId");
            lblSourceId.Name = "lblSourceId";
            // txtLink
            resources.ApplyResources(txtLink, "txtLink");
            txtLink.BackColor = SystemColors.Window;
            txtLink.Name = "txtLink";
            txtLink.Click += new EventHandler(txtLink_Click);
            txtLink.Enter += new EventHandler(txtLink_Enter);
            txtLink.KeyPress += new KeyPressEventHandler(txtLink_KeyPress);
            txtLink.Leave += new EventHandler(txtLink_Leave);
            // lblLink
            resources.ApplyResources(lblLink, "lblLink");
            lblLink.Name = "lblLink";
            // lblDescription
            resources.ApplyResources(lblDescription, "lblDescription");
            lblDescription.Name = "lblDescription";
            // logoBox
            resources.ApplyResources(logoBox, "logoBox");
            logoBox.Image = Properties.Resources.widget_settings;
            logoBox.Name = "logoBox";
            logoBox.TabStop = false;
            // dailymotionPlayerEdit
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(mainPanel);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "dailymotionPlayerEdit";
            mainPanel.ResumeLayout(false);
            mainPanel.PerformLayout();
            customGroupBox.ResumeLayout(false);
            customGroupBox.PerformLayout();
            ((ISupportInitialize)logoBox).EndInit();
            ResumeLayout(false);
        }
    }
}
