/*
 * Shows one CAM menu page and reports the user's choice through MenuSelEvent. RefreshPage clears
 * the page, then fills the labels and the list from a display just read. The select button and a
 * double click on the list both report the selected entry's one-based number, and Back reports
 * "0". The control fills its parent.
 */
using System;
using System.Windows.Forms;
using BrariLio.Command;

namespace BeltaDex.Panels
{
    /// <summary>
    /// One page of the CAM's MMI menu (GETFLEXCAMDISPLAY types 3 and 5): title, subtitle, the
    /// choices and the bottom line. Choosing an entry raises MenuSelEvent with its number (1 for
    /// the first), Back with "0".
    /// </summary>
    public class CamMenuPage : UserControl
    {
        /// <summary>
        /// choice is the entry number as text, or "0" for Back.
        /// </summary>
        public delegate void NotifyParam(string choice);

        public event NotifyParam MenuSelEvent;

        public CamMenuPage()
        {
            InitializeComponent();
            Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Empties the page
        /// </summary>
        public void ClearPage()
        {
            titleLabel.Text = "";
            subTitleLabel.Text = "";
            bottomLabel.Text = "";
            choiceList.Items.Clear();
        }

        /// <summary>
        /// Shows the page just read from the CAM
        /// </summary>
        public void RefreshPage(GetFlexCamDisplay page)
        {
            // Clearing first keeps the last page's choices from staying in the list.
            ClearPage();
            titleLabel.Text = page.Par_1;
            subTitleLabel.Text = page.Par_2;
            bottomLabel.Text = page.Par_3;
            choiceList.Items.AddRange(page.Choice);
        }

        private void SelectClick(object sender, EventArgs e)
        {
            // With no entry selected, or no subscriber, nothing is raised.
            if (choiceList.SelectedIndex >= 0 && MenuSelEvent != null)
                MenuSelEvent((choiceList.SelectedIndex + 1).ToString());
        }

        private void BackClick(object sender, EventArgs e)
        {
            if (MenuSelEvent != null)
                MenuSelEvent("0");
        }

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label titleLabel;
        private System.Windows.Forms.Label subTitleLabel;
        private System.Windows.Forms.ListBox choiceList;
        private System.Windows.Forms.Label bottomLabel;
        private System.Windows.Forms.Button selectButton;
        private System.Windows.Forms.Button backButton;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CamMenuPage));
            this.titleLabel = new System.Windows.Forms.Label();
            this.subTitleLabel = new System.Windows.Forms.Label();
            this.choiceList = new System.Windows.Forms.ListBox();
            this.bottomLabel = new System.Windows.Forms.Label();
            this.selectButton = new System.Windows.Forms.Button();
            this.backButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // titleLabel
            // 
            resources.ApplyResources(this.titleLabel, "titleLabel");
            this.titleLabel.Name = "titleLabel";
            // 
            // subTitleLabel
            // 
            resources.ApplyResources(this.subTitleLabel, "subTitleLabel");
            this.subTitleLabel.Name = "subTitleLabel";
            // 
            // choiceList
            // 
            resources.ApplyResources(this.choiceList, "choiceList");
            this.choiceList.Name = "choiceList";
            this.choiceList.DoubleClick += new System.EventHandler(this.SelectClick);
            // 
            // bottomLabel
            // 
            resources.ApplyResources(this.bottomLabel, "bottomLabel");
            this.bottomLabel.Name = "bottomLabel";
            // 
            // selectButton
            // 
            resources.ApplyResources(this.selectButton, "selectButton");
            this.selectButton.Name = "selectButton";
            this.selectButton.UseVisualStyleBackColor = true;
            this.selectButton.Click += new System.EventHandler(this.SelectClick);
            // 
            // backButton
            // 
            resources.ApplyResources(this.backButton, "backButton");
            this.backButton.Name = "backButton";
            this.backButton.UseVisualStyleBackColor = true;
            this.backButton.Click += new System.EventHandler(this.BackClick);
            // 
            // CamMenuPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.backButton);
            this.Controls.Add(this.selectButton);
            this.Controls.Add(this.bottomLabel);
            this.Controls.Add(this.choiceList);
            this.Controls.Add(this.subTitleLabel);
            this.Controls.Add(this.titleLabel);
            this.Name = "CamMenuPage";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
