namespace TorsaLix
{
    partial class PageMenu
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageMenu));
            this.cmpLabel = new System.Windows.Forms.Label();
            this.nameBox = new System.Windows.Forms.TextBox();
            this.durLabel = new System.Windows.Forms.Label();
            this.durationBox = new System.Windows.Forms.NumericUpDown();
            this.bgdColorBtn = new System.Windows.Forms.Button();
            this.palette = new System.Windows.Forms.FlowLayoutPanel();
            this.saveBtn = new System.Windows.Forms.Button();
            this.closeBtn = new System.Windows.Forms.Button();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            ((System.ComponentModel.ISupportInitialize)(this.durationBox)).BeginInit();
            this.SuspendLayout();
            // 
            // cmpLabel
            // 
            resources.ApplyResources(this.cmpLabel, "cmpLabel");
            this.cmpLabel.Name = "cmpLabel";
            // 
            // nameBox
            // 
            resources.ApplyResources(this.nameBox, "nameBox");
            this.nameBox.Name = "nameBox";
            this.nameBox.TextChanged += new System.EventHandler(this.FieldChanged);
            // 
            // durLabel
            // 
            resources.ApplyResources(this.durLabel, "durLabel");
            this.durLabel.Name = "durLabel";
            // 
            // durationBox
            // 
            resources.ApplyResources(this.durationBox, "durationBox");
            this.durationBox.Maximum = new decimal(new int[] {
            86400,
            0,
            0,
            0});
            this.durationBox.Name = "durationBox";
            this.durationBox.ValueChanged += new System.EventHandler(this.FieldChanged);
            // 
            // bgdColorBtn
            // 
            resources.ApplyResources(this.bgdColorBtn, "bgdColorBtn");
            this.bgdColorBtn.Name = "bgdColorBtn";
            this.bgdColorBtn.Click += new System.EventHandler(this.BgdColorClick);
            // 
            // palette
            // 
            resources.ApplyResources(this.palette, "palette");
            this.palette.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.palette.Name = "palette";
            // 
            // saveBtn
            // 
            resources.ApplyResources(this.saveBtn, "saveBtn");
            this.saveBtn.Name = "saveBtn";
            this.saveBtn.Click += new System.EventHandler(this.SaveBtnClick);
            // 
            // closeBtn
            // 
            resources.ApplyResources(this.closeBtn, "closeBtn");
            this.closeBtn.Name = "closeBtn";
            this.closeBtn.Click += new System.EventHandler(this.CloseBtnClick);
            // 
            // PageMenu
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cmpLabel);
            this.Controls.Add(this.nameBox);
            this.Controls.Add(this.durLabel);
            this.Controls.Add(this.durationBox);
            this.Controls.Add(this.bgdColorBtn);
            this.Controls.Add(this.palette);
            this.Controls.Add(this.saveBtn);
            this.Controls.Add(this.closeBtn);
            this.Name = "PageMenu";
            ((System.ComponentModel.ISupportInitialize)(this.durationBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label cmpLabel;
        private System.Windows.Forms.TextBox nameBox;
        private System.Windows.Forms.Label durLabel;
        private System.Windows.Forms.NumericUpDown durationBox;
        private System.Windows.Forms.Button bgdColorBtn;
        private System.Windows.Forms.FlowLayoutPanel palette;
        private System.Windows.Forms.Button saveBtn;
        private System.Windows.Forms.Button closeBtn;
        private System.Windows.Forms.ColorDialog colorDialog;
    }
}
