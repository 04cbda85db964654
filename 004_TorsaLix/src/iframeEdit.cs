/*
 * Edits three entries of a caller-supplied dictionary: "src", "scroll" and "bgd-color". The
 * constructor copies them into a link text box, a numeric box and a color button. OK writes them
 * back in place and closes, while Cancel closes without writing, so the caller sees changes only
 * through the same dictionary. Leaving the link box rewrites the text as an absolute http/https
 * URI and matches it against a regex. It then sends a HEAD request on a background worker, whose
 * completion colors the box red or back to the window color.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace TorsaLix
{
    public class iframeEdit : Form
    {
        /// <summary>
        /// The caller's dictionary, mutated on OK; the constructor casts "src" and "bgd-color" to
        /// string and converts "scroll" to int, so missing or mistyped entries throw there.
        /// </summary>
        private Dictionary<string, object> parList;
        /// <summary>
        /// Set by the first click after entering the box and reset on Leave, so only that click
        /// selects all the text and later clicks can place the caret.
        /// </summary>
        private bool already_select;
        private IContainer components;
        private Panel mainPanel;
        private PictureBox logoBox;
        private Button OkBtn;
        private Button CancBtn;
        private MPPAdmin.Components.CustomGroupBox customGroupBox;
        private Label lblDescription;
        private Label lblLink;
        private Label lblScrool;
        private Label label1;
        private TextBox txtLink;
        private Button cmdBackColor;
        private Label lblPixel;
        private NumericUpDown numPixel;
        private ColorDialog colorDialog;
        private Label label2;

        public iframeEdit(Dictionary<string, object> list)
        {
            InitializeComponent();
            Icon = Properties.Resources.logo_ico;
            parList = list;
            txtLink.Text = (string)parList["src"];
            // A value outside numPixel's range (Maximum 1080 in InitializeComponent) makes the
            // Value setter throw.
            numPixel.Value = Convert.ToInt32(parList["scroll"]);
            cmdBackColor.BackColor = ColorTranslator.FromHtml((string)parList["bgd-color"]);
            // Custom colors are shared through Common, and cmdBackColor_Click writes them back
            // only when the dialog returns OK.
            colorDialog.CustomColors = Common.CustomColors;
        }

        private void OkBtnClick(object sender, EventArgs e)
        {
            parList["src"] = txtLink.Text;
            parList["scroll"] = (int)numPixel.Value;
            // A non-named color becomes "#RRGGBB", e.g. the designer default FromArgb(52, 127,
            // 208) gives "#347FD0".
            parList["bgd-color"] = ColorTranslator.ToHtml(cmdBackColor.BackColor);
            Close();
        }

        private void CancBtnClick(object sender, EventArgs e)
        {
            Close();
        }

        private void cmdBackColor_Click(object sender, EventArgs e)
        {
            colorDialog.AllowFullOpen = true;
            colorDialog.AnyColor = true;
            colorDialog.SolidColorOnly = false;
            colorDialog.FullOpen = false;
            colorDialog.Color = cmdBackColor.BackColor;
            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                cmdBackColor.BackColor = colorDialog.Color;
                Common.CustomColors = colorDialog.CustomColors;
            }
        }

        private void txtLink_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(txtLink.Text) && !already_select)
            {
                already_select = true;
                txtLink.SelectAll();
            }
        }

        private void txtLink_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only typed spaces are swallowed; KeyPress does not fire for pasted text.
            if (e.KeyChar == ' ')
            {
                e.Handled = true;
            }
        }

        private void txtLink_Enter(object sender, EventArgs e)
        {
            txtLink.BackColor = Color.LightYellow;
        }

        private void txtLink_Leave(object sender, EventArgs e)
        {
            already_select = false;
            if (Uri.TryCreate(txtLink.Text, UriKind.Absolute, out Uri validatedUri)
                || Uri.TryCreate("http://" + txtLink.Text, UriKind.Absolute, out validatedUri))
            {
                if (validatedUri.Scheme == Uri.UriSchemeHttp || validatedUri.Scheme == Uri.UriSchemeHttps)
                {
                    txtLink.Text = validatedUri.ToString();
                    if (IsUrlValid(txtLink.Text))
                    {
                        // Provisionally clear the red; the worker may set it again when the check
                        // completes.
                        txtLink.BackColor = SystemColors.Window;
                        var bw = new BackgroundWorker();
                        bw.DoWork += CheckLink;
                        bw.RunWorkerCompleted += EndCheckLink;
                        // Every Leave starts its own worker with the text at that moment, so
                        // overlapping checks recolor the box in the order they finish.
                        bw.RunWorkerAsync(txtLink.Text);
                    }
                    else
                    {
                        txtLink.BackColor = Color.Red;
                    }
                }
                else
                {
                    txtLink.BackColor = Color.Red;
                }
            }
            else
            {
                txtLink.BackColor = Color.Red;
            }
        }

        private bool IsUrlValid(string url)
        {
            // The top-level | gives two alternatives: text starting with a scheme and "://", or
            // text ending in a dotted host and path whose last character is not . , ( ) or
            // whitespace.
            string sRegex = "^(http|https|ftp|)\\://|[a-zA-Z0-9\\-\\.]+\\.[a-zA-Z](:[a-zA-Z0-9]*)?/?([a-zA-Z0-9\\-\\._\\?\\,\\'/\\\\\\+&amp;%\\$#\\=~])*[^\\.\\,\\)\\(\\s]$";
            var re = new Regex(sRegex, RegexOptions.Compiled | RegexOptions.IgnoreCase);
            return re.IsMatch(url);
        }

        private void CheckLink(object sender, DoWorkEventArgs e)
        {
            var link = (string)e.Argument;
            try
            {
                var webRequest = (HttpWebRequest)WebRequest.Create(link);
                // A two-second timeout; HEAD fetches no body. Only status 200 counts as available.
                webRequest.Timeout = 2000;
                webRequest.Method = "HEAD";
                var webResponse = (HttpWebResponse)webRequest.GetResponse();
                bool isLinkAvailable = webResponse.StatusCode == HttpStatusCode.OK;
                webResponse.Close();
                e.Result = isLinkAvailable;
            }
            catch (Exception)
            {
                // Error statuses make GetResponse throw, and timeouts or DNS failures also land
                // here as false, so e.Error stays null for them.
                e.Result = false;
            }
        }

        private void EndCheckLink(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                txtLink.BackColor = Color.Red;
            }
            else if (e.Cancelled)
            {
                txtLink.BackColor = Color.Red;
            }
            else if ((bool)e.Result)
            {
                txtLink.BackColor = SystemColors.Window;
            }
            else
            {
                txtLink.BackColor = Color.Red;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// ApplyResources supplies layout and text; numPixel steps by 100 from its minimum up to
        /// 1080.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(iframeEdit));
            this.mainPanel = new Panel();
            this.label2 = new Label();
            this.customGroupBox = new MPPAdmin.Components.CustomGroupBox();
            this.lblPixel = new Label();
            this.numPixel = new NumericUpDown();
            this.cmdBackColor = new Button();
            this.txtLink = new TextBox();
            this.label1 = new Label();
            this.lblScrool = new Label();
            this.lblLink = new Label();
            this.lblDescription = new Label();
            this.CancBtn = new Button();
            this.OkBtn = new Button();
            this.logoBox = new PictureBox();
            this.colorDialog = new ColorDialog();
            this.mainPanel.SuspendLayout();
            this.customGroupBox.SuspendLayout();
            ((ISupportInitialize)this.numPixel).BeginInit();
            ((ISupportInitialize)this.logoBox).BeginInit();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            resources.ApplyResources(this.mainPanel, "mainPanel");
            this.mainPanel.Controls.Add(this.label2);
            this.mainPanel.Controls.Add(this.customGroupBox);
            this.mainPanel.Controls.Add(this.CancBtn);
            this.mainPanel.Controls.Add(this.OkBtn);
            this.mainPanel.Controls.Add(this.logoBox);
            this.mainPanel.Name = "mainPanel";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // customGroupBox
            // 
            resources.ApplyResources(this.customGroupBox, "customGroupBox");
            this.customGroupBox.BorderColor = SystemColors.ControlLight;
            this.customGroupBox.BorderColorLight = SystemColors.ControlLightLight;
            this.customGroupBox.BorderRadius = 2;
            this.customGroupBox.Controls.Add(this.lblPixel);
            this.customGroupBox.Controls.Add(this.numPixel);
            this.customGroupBox.Controls.Add(this.cmdBackColor);
            this.customGroupBox.Controls.Add(this.txtLink);
            this.customGroupBox.Controls.Add(this.label1);
            this.customGroupBox.Controls.Add(this.lblScrool);
            this.customGroupBox.Controls.Add(this.lblLink);
            this.customGroupBox.Controls.Add(this.lblDescription);
            this.customGroupBox.Name = "customGroupBox";
            this.customGroupBox.TabStop = false;
            // 
            // lblPixel
            // 
            resources.ApplyResources(this.lblPixel, "lblPixel");
            this.lblPixel.Name = "lblPixel";
            // 
            // numPixel
            // 
            resources.ApplyResources(this.numPixel, "numPixel");
            this.numPixel.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numPixel.Maximum = new decimal(new int[] {
            1080,
            0,
            0,
            0});
            this.numPixel.Name = "numPixel";
            // 
            // cmdBackColor
            // 
            resources.ApplyResources(this.cmdBackColor, "cmdBackColor");
            this.cmdBackColor.BackColor = Color.FromArgb(52, 127, 208);
            this.cmdBackColor.Name = "cmdBackColor";
            this.cmdBackColor.UseVisualStyleBackColor = false;
            this.cmdBackColor.Click += new EventHandler(this.cmdBackColor_Click);
            // 
            // txtLink
            // 
            resources.ApplyResources(this.txtLink, "txtLink");
            this.txtLink.BackColor = SystemColors.Window;
            this.txtLink.Name = "txtLink";
            this.txtLink.Click += new EventHandler(this.txtLink_Click);
            this.txtLink.Enter += new EventHandler(this.txtLink_Enter);
            this.txtLink.KeyPress += new KeyPressEventHandler(this.txtLink_KeyPress);
            this.txtLink.Leave += new EventHandler(this.txtLink_Leave);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lblScrool
            // 
            resources.ApplyResources(this.lblScrool, "lblScrool");
            this.lblScrool.Name = "lblScrool";
            // 
            // lblLink
            // 
            resources.ApplyResources(this.lblLink, "lblLink");
            this.lblLink.Name = "lblLink";
            // 
            // lblDescription
            // 
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.Name = "lblDescription";
            // 
            // CancBtn
            // 
            resources.ApplyResources(this.CancBtn, "CancBtn");
            this.CancBtn.Name = "CancBtn";
            this.CancBtn.UseVisualStyleBackColor = true;
            this.CancBtn.Click += new EventHandler(this.CancBtnClick);
            // 
            // OkBtn
            // 
            resources.ApplyResources(this.OkBtn, "OkBtn");
            this.OkBtn.Name = "OkBtn";
            this.OkBtn.UseVisualStyleBackColor = true;
            this.OkBtn.Click += new EventHandler(this.OkBtnClick);
            // 
            // logoBox
            // 
            resources.ApplyResources(this.logoBox, "logoBox");
            this.logoBox.Image = Properties.Resources.widget_settings;
            this.logoBox.Name = "logoBox";
            this.logoBox.TabStop = false;
            // 
            // iframeEdit
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.mainPanel);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "iframeEdit";
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            this.customGroupBox.ResumeLayout(false);
            this.customGroupBox.PerformLayout();
            ((ISupportInitialize)this.numPixel).EndInit();
            ((ISupportInitialize)this.logoBox).EndInit();
            this.ResumeLayout(false);
        }
    }
}
