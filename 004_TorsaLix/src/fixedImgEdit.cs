/*
 * Lets the user pick an image for a fixed-image widget and writes its server path and an
 * aspect-ratio flag back into the caller's dictionary. The text box shows only the file name,
 * filled by an SSHFileDialog through FileSelectedEvent. OK rebuilds the full "/files/images/"
 * path, and Cancel changes nothing.
 */
using MPPAdmin.Components;
using TorsaLix.Utilities;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace TorsaLix {
    public class fixedImgEdit : Form {
        private Dictionary<string, object> parList;
        private SSHFileDialog fileDial;

        private IContainer components = null;
        private Panel mainPanel;
        private PictureBox logoBox;
        private CustomGroupBox customGroupBox;
        private Label lblImage;
        private TextBox srcBox;
        private Button browseBtn;
        private Button OkBtn;
        private Button CancBtn;
        private Label lblDescription;
        private Label label1;
        private Label label4;
        private Label label2;
        private CheckBox propCBox;

        public fixedImgEdit(Dictionary<string, object> list) {
            InitializeComponent();

            Icon = Properties.Resources.logo_ico;

            parList = list;
            // Only the file name is shown; OK adds the directory back.
            srcBox.Text = Path.GetFileName((string)parList["src"]);
            fileDial = new SSHFileDialog("/var/www/html/files/images/", "/files/images/", true, "image");
            fileDial.FileSelectedEvent += new Common.StringMsg(FileSelectedHandler);

            // "orig_ratio" must hold a value Convert.ToBoolean accepts, such as a bool or "True".
            propCBox.Checked = Convert.ToBoolean(parList["orig_ratio"]);
        }

        void OkBtnClick(object sender, EventArgs e) {
            if (!srcBox.Text.Equals("")) {
                // For "a.png", Path.Combine sees the trailing slash and yields
                // "/files/images/a.png"; Replace turns any backslashes into forward slashes for
                // the server path.
                parList["src"] = Path.Combine("/files/images/", srcBox.Text).Replace('\\', '/');
            } else {
                parList["src"] = "";
            }
            parList["orig_ratio"] = propCBox.Checked;

            // The dialog is disposed before closing on both OK and Cancel.
            fileDial.Dispose();
            Close();
        }

        void BrowseBtnClick(object sender, EventArgs e) {
            fileDial.ShowDialog();
        }

        void FileSelectedHandler(string filename) {
            srcBox.Text = filename;
        }

        void CancBtnClick(object sender, EventArgs e) {
            fileDial.Dispose();
            Close();
        }

        void srcBox_TextChanged(object sender, EventArgs e) {
            // OK stays disabled while the box is empty, so an image must be named before saving.
            OkBtn.Enabled = (srcBox.Text != "");
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(fixedImgEdit));
            mainPanel = new Panel();
            CancBtn = new Button();
            OkBtn = new Button();
            customGroupBox = new CustomGroupBox();
            label4 = new Label();
            label2 = new Label();
            propCBox = new CheckBox();
            lblDescription = new Label();
            browseBtn = new Button();
            srcBox = new TextBox();
            lblImage = new Label();
            logoBox = new PictureBox();
            label1 = new Label();
            mainPanel.SuspendLayout();
            customGroupBox.SuspendLayout();
            ((ISupportInitialize)logoBox).BeginInit();
            SuspendLayout();
            // mainPanel
            mainPanel.Controls.Add(CancBtn);
            mainPanel.Controls.Add(OkBtn);
            mainPanel.Controls.Add(customGroupBox);
            mainPanel.Controls.Add(logoBox);
            resources.ApplyResources(mainPanel, "mainPanel");
            mainPanel.Name = "mainPanel";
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
            customGroupBox.BorderColor = SystemColors.ControlLight;
            customGroupBox.BorderColorLight = SystemColors.ControlLightLight;
            customGroupBox.BorderRadius = 2;
            customGroupBox.Controls.Add(label4);
            customGroupBox.Controls.Add(label2);
            customGroupBox.Controls.Add(propCBox);
            customGroupBox.Controls.Add(lblDescription);
            customGroupBox.Controls.Add(browseBtn);
            customGroupBox.Controls.Add(srcBox);
            customGroupBox.Controls.Add(lblImage);
            resources.ApplyResources(customGroupBox, "customGroupBox");
            customGroupBox.Name = "customGroupBox";
            customGroupBox.TabStop = false;
            // label4
            resources.ApplyResources(label4, "label4");
            label4.Image = Properties.Resources.info_but;
            label4.Name = "label4";
            // label2
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // propCBox
            resources.ApplyResources(propCBox, "propCBox");
            propCBox.Name = "propCBox";
            propCBox.UseVisualStyleBackColor = true;
            // lblDescription
            resources.ApplyResources(lblDescription, "lblDescription");
            lblDescription.Name = "lblDescription";
            // browseBtn
            resources.ApplyResources(browseBtn, "browseBtn");
            browseBtn.Name = "browseBtn";
            browseBtn.UseVisualStyleBackColor = true;
            browseBtn.Click += new EventHandler(BrowseBtnClick);
            // srcBox
            srcBox.BackColor = SystemColors.Window;
            resources.ApplyResources(srcBox, "srcBox");
            srcBox.Name = "srcBox";
            srcBox.TextChanged += new EventHandler(srcBox_TextChanged);
            // lblImage
            resources.ApplyResources(lblImage, "lblImage");
            lblImage.Name = "lblImage";
            // logoBox
            logoBox.Image = Properties.Resources.widget_settings;
            resources.ApplyResources(logoBox, "logoBox");
            logoBox.Name = "logoBox";
            logoBox.TabStop = false;
            // label1
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // fixedImgEdit
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(label1);
            Controls.Add(mainPanel);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "fixedImgEdit";
            mainPanel.ResumeLayout(false);
            customGroupBox.ResumeLayout(false);
            customGroupBox.PerformLayout();
            ((ISupportInitialize)logoBox).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
