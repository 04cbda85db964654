namespace TorsaLix
{
    partial class imageSlideEdit
    {
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(imageSlideEdit));
            this.mainPanel = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.customGroupBox = new MPPAdmin.Components.CustomGroupBox();
            this.cmdReorder = new System.Windows.Forms.Button();
            this.cmdChange = new System.Windows.Forms.Button();
            this.picPreview = new System.Windows.Forms.PictureBox();
            this.lblPreview = new System.Windows.Forms.Label();
            this.lblTesto = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.cmdDelete = new System.Windows.Forms.Button();
            this.cmdNew = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.propCBox = new System.Windows.Forms.CheckBox();
            this.chkSameHeight = new System.Windows.Forms.CheckBox();
            this.lblIntervalSec = new System.Windows.Forms.Label();
            this.numInterval = new System.Windows.Forms.NumericUpDown();
            this.lblInterval = new System.Windows.Forms.Label();
            this.lblCounter = new System.Windows.Forms.Label();
            this.txtText = new System.Windows.Forms.TextBox();
            this.txtTitle = new System.Windows.Forms.TextBox();
            this.cmdPrev = new System.Windows.Forms.Button();
            this.cmdNext = new System.Windows.Forms.Button();
            this.picSlide = new System.Windows.Forms.PictureBox();
            this.CancBtn = new System.Windows.Forms.Button();
            this.OkBtn = new System.Windows.Forms.Button();
            this.logoBox = new System.Windows.Forms.PictureBox();
            this.tmrSlide = new System.Windows.Forms.Timer(this.components);
            this.mainPanel.SuspendLayout();
            this.customGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPreview)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSlide)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.logoBox)).BeginInit();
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
            this.customGroupBox.BorderColor = System.Drawing.SystemColors.ControlLight;
            this.customGroupBox.BorderColorLight = System.Drawing.SystemColors.ControlLightLight;
            this.customGroupBox.BorderRadius = 2;
            this.customGroupBox.Controls.Add(this.cmdReorder);
            this.customGroupBox.Controls.Add(this.cmdChange);
            this.customGroupBox.Controls.Add(this.picPreview);
            this.customGroupBox.Controls.Add(this.lblPreview);
            this.customGroupBox.Controls.Add(this.lblTesto);
            this.customGroupBox.Controls.Add(this.lblTitle);
            this.customGroupBox.Controls.Add(this.cmdDelete);
            this.customGroupBox.Controls.Add(this.cmdNew);
            this.customGroupBox.Controls.Add(this.groupBox1);
            this.customGroupBox.Controls.Add(this.lblCounter);
            this.customGroupBox.Controls.Add(this.txtText);
            this.customGroupBox.Controls.Add(this.txtTitle);
            this.customGroupBox.Controls.Add(this.cmdPrev);
            this.customGroupBox.Controls.Add(this.cmdNext);
            this.customGroupBox.Controls.Add(this.picSlide);
            this.customGroupBox.Name = "customGroupBox";
            this.customGroupBox.TabStop = false;
            // 
            // cmdReorder
            // 
            resources.ApplyResources(this.cmdReorder, "cmdReorder");
            this.cmdReorder.BackColor = System.Drawing.Color.SteelBlue;
            this.cmdReorder.Name = "cmdReorder";
            this.cmdReorder.UseVisualStyleBackColor = false;
            this.cmdReorder.Click += new System.EventHandler(this.cmdReorder_Click);
            // 
            // cmdChange
            // 
            resources.ApplyResources(this.cmdChange, "cmdChange");
            this.cmdChange.BackColor = System.Drawing.Color.Khaki;
            this.cmdChange.Name = "cmdChange";
            this.cmdChange.UseVisualStyleBackColor = false;
            this.cmdChange.Click += new System.EventHandler(this.cmdChange_Click);
            // 
            // picPreview
            // 
            resources.ApplyResources(this.picPreview, "picPreview");
            this.picPreview.BackColor = System.Drawing.Color.Black;
            this.picPreview.Name = "picPreview";
            this.picPreview.TabStop = false;
            this.picPreview.Paint += new System.Windows.Forms.PaintEventHandler(this.picPreview_Paint);
            // 
            // lblPreview
            // 
            resources.ApplyResources(this.lblPreview, "lblPreview");
            this.lblPreview.Name = "lblPreview";
            // 
            // lblTesto
            // 
            resources.ApplyResources(this.lblTesto, "lblTesto");
            this.lblTesto.Name = "lblTesto";
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.Name = "lblTitle";
            // 
            // cmdDelete
            // 
            resources.ApplyResources(this.cmdDelete, "cmdDelete");
            this.cmdDelete.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.cmdDelete.Name = "cmdDelete";
            this.cmdDelete.UseVisualStyleBackColor = false;
            this.cmdDelete.Click += new System.EventHandler(this.cmdDelete_Click);
            // 
            // cmdNew
            // 
            resources.ApplyResources(this.cmdNew, "cmdNew");
            this.cmdNew.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.cmdNew.Name = "cmdNew";
            this.cmdNew.UseVisualStyleBackColor = false;
            this.cmdNew.Click += new System.EventHandler(this.cmdNew_Click);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.propCBox);
            this.groupBox1.Controls.Add(this.chkSameHeight);
            this.groupBox1.Controls.Add(this.lblIntervalSec);
            this.groupBox1.Controls.Add(this.numInterval);
            this.groupBox1.Controls.Add(this.lblInterval);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Image = global::TorsaLix.Properties.Resources.info_but;
            this.label4.Name = "label4";
            // 
            // propCBox
            // 
            resources.ApplyResources(this.propCBox, "propCBox");
            this.propCBox.Name = "propCBox";
            this.propCBox.UseVisualStyleBackColor = true;
            // 
            // chkSameHeight
            // 
            resources.ApplyResources(this.chkSameHeight, "chkSameHeight");
            this.chkSameHeight.Name = "chkSameHeight";
            this.chkSameHeight.UseVisualStyleBackColor = true;
            // 
            // lblIntervalSec
            // 
            resources.ApplyResources(this.lblIntervalSec, "lblIntervalSec");
            this.lblIntervalSec.Name = "lblIntervalSec";
            // 
            // numInterval
            // 
            resources.ApplyResources(this.numInterval, "numInterval");
            this.numInterval.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numInterval.Maximum = new decimal(new int[] {
            60000,
            0,
            0,
            0});
            this.numInterval.Minimum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.numInterval.Name = "numInterval";
            this.numInterval.Value = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.numInterval.ValueChanged += new System.EventHandler(this.numInterval_ValueChanged);
            // 
            // lblInterval
            // 
            resources.ApplyResources(this.lblInterval, "lblInterval");
            this.lblInterval.Name = "lblInterval";
            // 
            // lblCounter
            // 
            resources.ApplyResources(this.lblCounter, "lblCounter");
            this.lblCounter.Name = "lblCounter";
            // 
            // txtText
            // 
            resources.ApplyResources(this.txtText, "txtText");
            this.txtText.Name = "txtText";
            this.txtText.Click += new System.EventHandler(this.txtText_Click);
            this.txtText.Enter += new System.EventHandler(this.txtText_Enter);
            this.txtText.Leave += new System.EventHandler(this.txtText_Leave);
            // 
            // txtTitle
            // 
            resources.ApplyResources(this.txtTitle, "txtTitle");
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Click += new System.EventHandler(this.txtTitle_Click);
            this.txtTitle.Enter += new System.EventHandler(this.txtTitle_Enter);
            this.txtTitle.Leave += new System.EventHandler(this.txtTitle_Leave);
            // 
            // cmdPrev
            // 
            resources.ApplyResources(this.cmdPrev, "cmdPrev");
            this.cmdPrev.Name = "cmdPrev";
            this.cmdPrev.UseVisualStyleBackColor = true;
            this.cmdPrev.Click += new System.EventHandler(this.cmdPrev_Click);
            // 
            // cmdNext
            // 
            resources.ApplyResources(this.cmdNext, "cmdNext");
            this.cmdNext.Name = "cmdNext";
            this.cmdNext.UseVisualStyleBackColor = true;
            this.cmdNext.Click += new System.EventHandler(this.cmdNext_Click);
            // 
            // picSlide
            // 
            resources.ApplyResources(this.picSlide, "picSlide");
            this.picSlide.BackColor = System.Drawing.Color.Black;
            this.picSlide.Name = "picSlide";
            this.picSlide.TabStop = false;
            // 
            // CancBtn
            // 
            resources.ApplyResources(this.CancBtn, "CancBtn");
            this.CancBtn.Name = "CancBtn";
            this.CancBtn.UseVisualStyleBackColor = true;
            this.CancBtn.Click += new System.EventHandler(this.CancBtnClick);
            // 
            // OkBtn
            // 
            resources.ApplyResources(this.OkBtn, "OkBtn");
            this.OkBtn.Name = "OkBtn";
            this.OkBtn.UseVisualStyleBackColor = true;
            this.OkBtn.Click += new System.EventHandler(this.OkBtnClick);
            // 
            // logoBox
            // 
            resources.ApplyResources(this.logoBox, "logoBox");
            this.logoBox.Image = global::TorsaLix.Properties.Resources.widget_settings;
            this.logoBox.Name = "logoBox";
            this.logoBox.TabStop = false;
            // 
            // tmrSlide
            // 
            this.tmrSlide.Interval = 1000;
            this.tmrSlide.Tick += new System.EventHandler(this.tmrSlide_Tick);
            // 
            // imageSlideEdit
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "imageSlideEdit";
            this.Load += new System.EventHandler(this.imageSlideEdit_Load);
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            this.customGroupBox.ResumeLayout(false);
            this.customGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPreview)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSlide)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.logoBox)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel mainPanel;
        private System.Windows.Forms.PictureBox logoBox;
        private System.Windows.Forms.Button OkBtn;
        private System.Windows.Forms.Button CancBtn;
        private MPPAdmin.Components.CustomGroupBox customGroupBox;
        private System.Windows.Forms.PictureBox picSlide;
        private System.Windows.Forms.Button cmdPrev;
        private System.Windows.Forms.Button cmdNext;
        private System.Windows.Forms.TextBox txtTitle;
        private System.Windows.Forms.TextBox txtText;
        private System.Windows.Forms.Label lblCounter;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.NumericUpDown numInterval;
        private System.Windows.Forms.Label lblInterval;
        private System.Windows.Forms.Label lblIntervalSec;
        private System.Windows.Forms.CheckBox chkSameHeight;
        private System.Windows.Forms.Button cmdNew;
        private System.Windows.Forms.Button cmdDelete;
        private System.Windows.Forms.Label lblTesto;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Timer tmrSlide;
        private System.Windows.Forms.PictureBox picPreview;
        private System.Windows.Forms.Label lblPreview;
        private System.Windows.Forms.Button cmdChange;
        private System.Windows.Forms.Button cmdReorder;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox propCBox;
    }
}
