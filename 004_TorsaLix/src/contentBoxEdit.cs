/*
 * Edits the settings of a content box held in the caller's dictionary. The constructor copies the
 * three parallel tile lists out of their JArrays and loads the other keys into controls. Tile
 * edits, image picks through one reused SSHFileDialog and colour choices change only these copies
 * and controls. OK writes every key back into the dictionary, while Cancel leaves it untouched.
 * Both dispose the file dialog and close the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using MPPAdmin.Components;
using Newtonsoft.Json.Linq;

namespace TorsaLix
{
    /// <summary>
    /// Editor of a content box: its tiles (an image of the player with a title and a text each;
    /// "image", "title" and "text" are parallel lists), the two intervals, the clock, the heights,
    /// the image scale and the look (background colour and opacity, font, colour, title and text
    /// sizes). The caller's dictionary is written only by OK.
    /// </summary>
    public class contentBoxEdit : Form
    {
        /// <summary>
        /// The caller's dictionary, written in place by OkBtnClick.
        /// </summary>
        private Dictionary<string, object> parList;
        /// <summary>
        /// Index i of each list belongs to tile i. Every insert and removal touches all three lists
        /// so they keep the same length.
        /// </summary>
        private List<string> tileImage, tileTitle, tileText;
        private SSHFileDialog fileDial;
        /// <summary>
        /// Set by the New or Change button before the file dialog opens; FileSelectedHandler reads
        /// it to decide between replacing and inserting.
        /// </summary>
        private bool isImgUpdating;

        private IContainer components;
        private Panel mainPanel;
        private PictureBox logoBox;
        private Label lblDescription;
        private CustomGroupBox tilesGroupBox;
        private ListBox tileList;
        private Button cmdNew, cmdChange, cmdDelete;
        private Label lblTitle, lblText;
        private TextBox txtTitle, txtText;
        private CustomGroupBox lookGroupBox;
        private Label lblBgdColor, lblOpacity, lblFont, lblColor, lblTitleSize, lblTextSize, lblImgScale, lblInterval1, lblInterval2;
        private Button cmdBgdColor, cmdColor;
        private NumericUpDown numOpacity, numTitleSize, numTextSize, numImgScale, numInterval1, numInterval2;
        private ComboBox cmbFont;
        private CheckBox chkClock, chkSameHeight, chkAutoHeight;
        private Button OkBtn, CancBtn;
        private ColorDialog colorDialog;

        public contentBoxEdit(Dictionary<string, object> list)
        {
            InitializeComponent();
            Icon = Properties.Resources.logo_ico;
            parList = list;
            fileDial = new SSHFileDialog("/var/www/html/files/images/", "/files/images/", true, "image");
            fileDial.FileSelectedEvent += new Common.StringMsg(FileSelectedHandler);
            // copies: Cancel leaves the caller's lists as they were
            tileImage = ((JArray)parList["image"]).ToObject<List<string>>();
            tileTitle = ((JArray)parList["title"]).ToObject<List<string>>();
            tileText = ((JArray)parList["text"]).ToObject<List<string>>();
            cmdBgdColor.BackColor = ColorTranslator.FromHtml((string)parList["bgd-color"]);
            // NumericUpDown throws if a stored value lies outside the range set in
            // InitializeComponent, for example an opacity above 1 or an interval below 500.
            numOpacity.Value = Convert.ToDecimal(parList["opacity"]);
            cmbFont.Text = (string)parList["font-family"];
            cmdColor.BackColor = ColorTranslator.FromHtml((string)parList["color"]);
            numTitleSize.Value = Convert.ToInt32(parList["title-size"]);
            numTextSize.Value = Convert.ToInt32(parList["text-size"]);
            numImgScale.Value = Convert.ToInt32(parList["imgScale"]);
            numInterval1.Value = Convert.ToInt32(parList["interval-1"]);
            numInterval2.Value = Convert.ToInt32(parList["interval-2"]);
            chkClock.Checked = Convert.ToBoolean(parList["clock"]);
            chkSameHeight.Checked = Convert.ToBoolean(parList["sameHeight"]);
            chkAutoHeight.Checked = Convert.ToBoolean(parList["autoHeight"]);
            // The custom colours are shared through Common, so each colour picker starts with the
            // ones last saved by ColorButtonClick.
            colorDialog.CustomColors = Common.CustomColors;
            // Selects the first tile when there is one.
            FillTiles(0);
        }

        private void OkBtnClick(object sender, EventArgs e)
        {
            parList["image"] = new JArray(tileImage);
            parList["title"] = new JArray(tileTitle);
            parList["text"] = new JArray(tileText);
            parList["bgd-color"] = ColorTranslator.ToHtml(cmdBgdColor.BackColor);
            // Opacity is written back as a double, and the sizes, scale and intervals as ints.
            parList["opacity"] = (double)numOpacity.Value;
            parList["font-family"] = cmbFont.Text;
            parList["color"] = ColorTranslator.ToHtml(cmdColor.BackColor);
            parList["title-size"] = (int)numTitleSize.Value;
            parList["text-size"] = (int)numTextSize.Value;
            parList["imgScale"] = (int)numImgScale.Value;
            parList["interval-1"] = (int)numInterval1.Value;
            parList["interval-2"] = (int)numInterval2.Value;
            parList["clock"] = chkClock.Checked;
            parList["sameHeight"] = chkSameHeight.Checked;
            parList["autoHeight"] = chkAutoHeight.Checked;
            fileDial.Dispose();
            Close();
        }

        private void CancBtnClick(object sender, EventArgs e)
        {
            fileDial.Dispose();
            Close();
        }

        private void FillTiles(int select)
        {
            tileList.Items.Clear();
            // Labels are numbered from 1 and show only the file name, so "/files/images/a.jpg" at
            // index 0 becomes "1. a.jpg".
            for (int i = 0; i < tileImage.Count; i++) tileList.Items.Add((i + 1) + ". " + Path.GetFileName(tileImage[i]));
            if (select >= 0 && select < tileList.Items.Count) tileList.SelectedIndex = select;
            // Called directly so the buttons and text boxes match the list even when it is empty
            // or nothing is selected.
            TileSelected(null, null);
        }

        private void TileSelected(object sender, EventArgs e)
        {
            int i = tileList.SelectedIndex;
            // Change, Delete and the two text boxes work only on a selected tile.
            cmdChange.Enabled = cmdDelete.Enabled = txtTitle.Enabled = txtText.Enabled = i >= 0;
            // When the text differs, setting it raises TextChanged, which writes the same value
            // back to the selected tile.
            txtTitle.Text = i >= 0 ? tileTitle[i] : "";
            txtText.Text = i >= 0 ? tileText[i] : "";
        }

        private void txtTitle_TextChanged(object sender, EventArgs e)
        {
            // Each keystroke goes straight into the selected tile's entry.
            if (tileList.SelectedIndex >= 0) tileTitle[tileList.SelectedIndex] = txtTitle.Text;
        }

        private void txtText_TextChanged(object sender, EventArgs e)
        {
            if (tileList.SelectedIndex >= 0) tileText[tileList.SelectedIndex] = txtText.Text;
        }

        private void cmdNew_Click(object sender, EventArgs e)
        {
            isImgUpdating = false;
            fileDial.ShowDialog();
        }

        private void cmdChange_Click(object sender, EventArgs e)
        {
            isImgUpdating = true;
            fileDial.ShowDialog();
        }

        private void cmdDelete_Click(object sender, EventArgs e)
        {
            int i = tileList.SelectedIndex;
            tileImage.RemoveAt(i);
            tileTitle.RemoveAt(i);
            tileText.RemoveAt(i);
            // Selects the tile now at the removed index, or the new last one. Deleting index 2 of
            // 3 selects index 1, and deleting the only tile gives -1, so nothing is selected.
            FillTiles(Math.Min(i, tileImage.Count - 1));
        }

        // a new tile goes after the selected one; Change swaps the selected tile's image only
        private void FileSelectedHandler(string filename)
        {
            string path = "/files/images/" + filename;
            int i = tileList.SelectedIndex;
            if (isImgUpdating && i >= 0)
            {
                tileImage[i] = path;
            }
            else
            {
                // With no selection i is -1, so the new tile goes first; with index 1 selected, it
                // goes in at 2.
                i++;
                tileImage.Insert(i, path);
                tileTitle.Insert(i, "");
                tileText.Insert(i, "");
            }
            // Reselects the changed or inserted tile.
            FillTiles(i);
        }

        private void ColorButtonClick(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            colorDialog.Color = btn.BackColor;
            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                btn.BackColor = colorDialog.Color;
                // Only an accepted choice changes the button or the shared custom colours.
                Common.CustomColors = colorDialog.CustomColors;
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
        /// Also sets the NumericUpDown ranges: opacity up to 1 in steps of 0.05, title and text
        /// sizes 6 to 200, image scale 10 to 100, and intervals 500 to 60000 in steps of 500.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(contentBoxEdit));
            this.mainPanel = new Panel();
            this.logoBox = new PictureBox();
            this.lblDescription = new Label();
            this.tilesGroupBox = new CustomGroupBox();
            this.tileList = new ListBox();
            this.cmdNew = new Button();
            this.cmdChange = new Button();
            this.cmdDelete = new Button();
            this.lblTitle = new Label();
            this.txtTitle = new TextBox();
            this.lblText = new Label();
            this.txtText = new TextBox();
            this.lookGroupBox = new CustomGroupBox();
            this.lblBgdColor = new Label();
            this.cmdBgdColor = new Button();
            this.lblOpacity = new Label();
            this.numOpacity = new NumericUpDown();
            this.lblFont = new Label();
            this.cmbFont = new ComboBox();
            this.lblColor = new Label();
            this.cmdColor = new Button();
            this.lblTitleSize = new Label();
            this.numTitleSize = new NumericUpDown();
            this.lblTextSize = new Label();
            this.numTextSize = new NumericUpDown();
            this.lblImgScale = new Label();
            this.numImgScale = new NumericUpDown();
            this.lblInterval1 = new Label();
            this.numInterval1 = new NumericUpDown();
            this.lblInterval2 = new Label();
            this.numInterval2 = new NumericUpDown();
            this.chkClock = new CheckBox();
            this.chkSameHeight = new CheckBox();
            this.chkAutoHeight = new CheckBox();
            this.OkBtn = new Button();
            this.CancBtn = new Button();
            this.colorDialog = new ColorDialog();
            this.mainPanel.SuspendLayout();
            this.tilesGroupBox.SuspendLayout();
            this.lookGroupBox.SuspendLayout();
            ((ISupportInitialize)this.logoBox).BeginInit();
            ((ISupportInitialize)this.numOpacity).BeginInit();
            ((ISupportInitialize)this.numTitleSize).BeginInit();
            ((ISupportInitialize)this.numTextSize).BeginInit();
            ((ISupportInitialize)this.numImgScale).BeginInit();
            ((ISupportInitialize)this.numInterval1).BeginInit();
            ((ISupportInitialize)this.numInterval2).BeginInit();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            resources.ApplyResources(this.mainPanel, "mainPanel");
            this.mainPanel.Controls.Add(this.CancBtn);
            this.mainPanel.Controls.Add(this.OkBtn);
            this.mainPanel.Controls.Add(this.lookGroupBox);
            this.mainPanel.Controls.Add(this.tilesGroupBox);
            this.mainPanel.Controls.Add(this.lblDescription);
            this.mainPanel.Controls.Add(this.logoBox);
            this.mainPanel.Name = "mainPanel";
            // 
            // logoBox
            // 
            resources.ApplyResources(this.logoBox, "logoBox");
            this.logoBox.Image = Properties.Resources.widget_settings;
            this.logoBox.Name = "logoBox";
            this.logoBox.TabStop = false;
            // 
            // lblDescription
            // 
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.Name = "lblDescription";
            // 
            // tilesGroupBox
            // 
            resources.ApplyResources(this.tilesGroupBox, "tilesGroupBox");
            this.tilesGroupBox.BorderColor = SystemColors.ControlLight;
            this.tilesGroupBox.BorderColorLight = SystemColors.ControlLightLight;
            this.tilesGroupBox.BorderRadius = 2;
            this.tilesGroupBox.Controls.Add(this.txtText);
            this.tilesGroupBox.Controls.Add(this.lblText);
            this.tilesGroupBox.Controls.Add(this.txtTitle);
            this.tilesGroupBox.Controls.Add(this.lblTitle);
            this.tilesGroupBox.Controls.Add(this.cmdDelete);
            this.tilesGroupBox.Controls.Add(this.cmdChange);
            this.tilesGroupBox.Controls.Add(this.cmdNew);
            this.tilesGroupBox.Controls.Add(this.tileList);
            this.tilesGroupBox.Name = "tilesGroupBox";
            this.tilesGroupBox.TabStop = false;
            // 
            // tileList
            // 
            resources.ApplyResources(this.tileList, "tileList");
            this.tileList.Name = "tileList";
            this.tileList.SelectedIndexChanged += new EventHandler(this.TileSelected);
            // 
            // cmdNew
            // 
            resources.ApplyResources(this.cmdNew, "cmdNew");
            this.cmdNew.Name = "cmdNew";
            this.cmdNew.Click += new EventHandler(this.cmdNew_Click);
            // 
            // cmdChange
            // 
            resources.ApplyResources(this.cmdChange, "cmdChange");
            this.cmdChange.Name = "cmdChange";
            this.cmdChange.Click += new EventHandler(this.cmdChange_Click);
            // 
            // cmdDelete
            // 
            resources.ApplyResources(this.cmdDelete, "cmdDelete");
            this.cmdDelete.Name = "cmdDelete";
            this.cmdDelete.Click += new EventHandler(this.cmdDelete_Click);
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.Name = "lblTitle";
            // 
            // txtTitle
            // 
            resources.ApplyResources(this.txtTitle, "txtTitle");
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.TextChanged += new EventHandler(this.txtTitle_TextChanged);
            // 
            // lblText
            // 
            resources.ApplyResources(this.lblText, "lblText");
            this.lblText.Name = "lblText";
            // 
            // txtText
            // 
            resources.ApplyResources(this.txtText, "txtText");
            this.txtText.Name = "txtText";
            this.txtText.TextChanged += new EventHandler(this.txtText_TextChanged);
            // 
            // lookGroupBox
            // 
            resources.ApplyResources(this.lookGroupBox, "lookGroupBox");
            this.lookGroupBox.BorderColor = SystemColors.ControlLight;
            this.lookGroupBox.BorderColorLight = SystemColors.ControlLightLight;
            this.lookGroupBox.BorderRadius = 2;
            this.lookGroupBox.Controls.Add(this.chkAutoHeight);
            this.lookGroupBox.Controls.Add(this.chkSameHeight);
            this.lookGroupBox.Controls.Add(this.chkClock);
            this.lookGroupBox.Controls.Add(this.numInterval2);
            this.lookGroupBox.Controls.Add(this.lblInterval2);
            this.lookGroupBox.Controls.Add(this.numInterval1);
            this.lookGroupBox.Controls.Add(this.lblInterval1);
            this.lookGroupBox.Controls.Add(this.numImgScale);
            this.lookGroupBox.Controls.Add(this.lblImgScale);
            this.lookGroupBox.Controls.Add(this.numTextSize);
            this.lookGroupBox.Controls.Add(this.lblTextSize);
            this.lookGroupBox.Controls.Add(this.numTitleSize);
            this.lookGroupBox.Controls.Add(this.lblTitleSize);
            this.lookGroupBox.Controls.Add(this.cmdColor);
            this.lookGroupBox.Controls.Add(this.lblColor);
            this.lookGroupBox.Controls.Add(this.cmbFont);
            this.lookGroupBox.Controls.Add(this.lblFont);
            this.lookGroupBox.Controls.Add(this.numOpacity);
            this.lookGroupBox.Controls.Add(this.lblOpacity);
            this.lookGroupBox.Controls.Add(this.cmdBgdColor);
            this.lookGroupBox.Controls.Add(this.lblBgdColor);
            this.lookGroupBox.Name = "lookGroupBox";
            this.lookGroupBox.TabStop = false;
            // 
            // lblBgdColor
            // 
            resources.ApplyResources(this.lblBgdColor, "lblBgdColor");
            this.lblBgdColor.Name = "lblBgdColor";
            // 
            // cmdBgdColor
            // 
            resources.ApplyResources(this.cmdBgdColor, "cmdBgdColor");
            this.cmdBgdColor.Name = "cmdBgdColor";
            this.cmdBgdColor.UseVisualStyleBackColor = false;
            this.cmdBgdColor.Click += new EventHandler(this.ColorButtonClick);
            // 
            // lblOpacity
            // 
            resources.ApplyResources(this.lblOpacity, "lblOpacity");
            this.lblOpacity.Name = "lblOpacity";
            // 
            // numOpacity
            // 
            resources.ApplyResources(this.numOpacity, "numOpacity");
            this.numOpacity.DecimalPlaces = 2;
            this.numOpacity.Increment = 0.05m;
            this.numOpacity.Maximum = 1m;
            this.numOpacity.Name = "numOpacity";
            // 
            // lblFont
            // 
            resources.ApplyResources(this.lblFont, "lblFont");
            this.lblFont.Name = "lblFont";
            // 
            // cmbFont
            // 
            resources.ApplyResources(this.cmbFont, "cmbFont");
            this.cmbFont.Items.AddRange(new object[] { "Tahoma, Geneva, sans-serif", "Arial, Helvetica, sans-serif",
                "Verdana, Geneva, sans-serif", "Georgia, serif", "'Courier New', Courier, monospace" });
            this.cmbFont.Name = "cmbFont";
            // 
            // lblColor
            // 
            resources.ApplyResources(this.lblColor, "lblColor");
            this.lblColor.Name = "lblColor";
            // 
            // cmdColor
            // 
            resources.ApplyResources(this.cmdColor, "cmdColor");
            this.cmdColor.Name = "cmdColor";
            this.cmdColor.UseVisualStyleBackColor = false;
            this.cmdColor.Click += new EventHandler(this.ColorButtonClick);
            // 
            // lblTitleSize
            // 
            resources.ApplyResources(this.lblTitleSize, "lblTitleSize");
            this.lblTitleSize.Name = "lblTitleSize";
            // 
            // numTitleSize
            // 
            resources.ApplyResources(this.numTitleSize, "numTitleSize");
            this.numTitleSize.Minimum = 6;
            this.numTitleSize.Maximum = 200;
            this.numTitleSize.Name = "numTitleSize";
            // 
            // lblTextSize
            // 
            resources.ApplyResources(this.lblTextSize, "lblTextSize");
            this.lblTextSize.Name = "lblTextSize";
            // 
            // numTextSize
            // 
            resources.ApplyResources(this.numTextSize, "numTextSize");
            this.numTextSize.Minimum = 6;
            this.numTextSize.Maximum = 200;
            this.numTextSize.Name = "numTextSize";
            // 
            // lblImgScale
            // 
            resources.ApplyResources(this.lblImgScale, "lblImgScale");
            this.lblImgScale.Name = "lblImgScale";
            // 
            // numImgScale
            // 
            resources.ApplyResources(this.numImgScale, "numImgScale");
            this.numImgScale.Minimum = 10;
            this.numImgScale.Maximum = 100;
            this.numImgScale.Name = "numImgScale";
            // 
            // lblInterval1
            // 
            resources.ApplyResources(this.lblInterval1, "lblInterval1");
            this.lblInterval1.Name = "lblInterval1";
            // 
            // numInterval1
            // 
            resources.ApplyResources(this.numInterval1, "numInterval1");
            this.numInterval1.Increment = 500;
            this.numInterval1.Minimum = 500;
            this.numInterval1.Maximum = 60000;
            this.numInterval1.Name = "numInterval1";
            // 
            // lblInterval2
            // 
            resources.ApplyResources(this.lblInterval2, "lblInterval2");
            this.lblInterval2.Name = "lblInterval2";
            // 
            // numInterval2
            // 
            resources.ApplyResources(this.numInterval2, "numInterval2");
            this.numInterval2.Increment = 500;
            this.numInterval2.Minimum = 500;
            this.numInterval2.Maximum = 60000;
            this.numInterval2.Name = "numInterval2";
            // 
            // chkClock
            // 
            resources.ApplyResources(this.chkClock, "chkClock");
            this.chkClock.Name = "chkClock";
            // 
            // chkSameHeight
            // 
            resources.ApplyResources(this.chkSameHeight, "chkSameHeight");
            this.chkSameHeight.Name = "chkSameHeight";
            // 
            // chkAutoHeight
            // 
            resources.ApplyResources(this.chkAutoHeight, "chkAutoHeight");
            this.chkAutoHeight.Name = "chkAutoHeight";
            // 
            // OkBtn
            // 
            resources.ApplyResources(this.OkBtn, "OkBtn");
            this.OkBtn.Name = "OkBtn";
            this.OkBtn.Click += new EventHandler(this.OkBtnClick);
            // 
            // CancBtn
            // 
            resources.ApplyResources(this.CancBtn, "CancBtn");
            this.CancBtn.Name = "CancBtn";
            this.CancBtn.Click += new EventHandler(this.CancBtnClick);
            // 
            // contentBoxEdit
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.mainPanel);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "contentBoxEdit";
            this.mainPanel.ResumeLayout(false);
            this.tilesGroupBox.ResumeLayout(false);
            this.tilesGroupBox.PerformLayout();
            this.lookGroupBox.ResumeLayout(false);
            this.lookGroupBox.PerformLayout();
            ((ISupportInitialize)this.logoBox).EndInit();
            ((ISupportInitialize)this.numOpacity).EndInit();
            ((ISupportInitialize)this.numTitleSize).EndInit();
            ((ISupportInitialize)this.numTextSize).EndInit();
            ((ISupportInitialize)this.numImgScale).EndInit();
            ((ISupportInitialize)this.numInterval1).EndInit();
            ((ISupportInitialize)this.numInterval2).EndInit();
            this.ResumeLayout(false);
        }
    }
}
