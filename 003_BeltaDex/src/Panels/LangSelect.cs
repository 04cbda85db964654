using System;
using System.ComponentModel;
using System.Windows.Forms;
using BeltaDex.Configuration;
using BeltaDex.Properties;

namespace BeltaDex.Panels
{
    /// <summary>
    /// Language of the interface: a flag stores its culture name in Settings.UserLang, which the
    /// program applies as the UI culture at its next start.
    /// </summary>
    public class LangSelect : Form
    {
        private IContainer components;
        private Button enButton;
        private Button itButton;
        private Label infoLabel;

        public LangSelect()
        {
            InitializeComponent();
            Icon = ConfigTable.vendorList[Config.VendorCode].IcoName;
            enButton.Image = Resources.flag_en;
            itButton.Image = Resources.flag_it;
        }

        private void FlagClick(object sender, EventArgs e)
        {
            Settings.Default.UserLang = sender == itButton ? "it" : "en";
            Settings.Default.Save();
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LangSelect));
            enButton = new Button();
            itButton = new Button();
            infoLabel = new Label();
            SuspendLayout();
            resources.ApplyResources(enButton, "enButton");
            enButton.Name = "enButton";
            enButton.TextImageRelation = TextImageRelation.ImageAboveText;
            enButton.Click += new EventHandler(FlagClick);
            resources.ApplyResources(itButton, "itButton");
            itButton.Name = "itButton";
            itButton.TextImageRelation = TextImageRelation.ImageAboveText;
            itButton.Click += new EventHandler(FlagClick);
            resources.ApplyResources(infoLabel, "infoLabel");
            infoLabel.Name = "infoLabel";
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Controls.Add(enButton);
            Controls.Add(itButton);
            Controls.Add(infoLabel);
            Name = "LangSelect";
            ResumeLayout(false);
        }
    }
}
