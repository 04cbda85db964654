namespace MPPAdmin.Components.Files
{
    partial class DefaultFileOptionBox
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DefaultFileOptionBox));
            this.type0 = new System.Windows.Forms.Button();
            this.type1 = new System.Windows.Forms.Button();
            this.type2 = new System.Windows.Forms.Button();
            this.type3 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // type0
            // 
            this.type0.Image = global::MPPAdmin.Properties.Resources.videoIcon;
            resources.ApplyResources(this.type0, "type0");
            this.type0.Name = "type0";
            this.type0.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.type0.Click += new System.EventHandler(this.TypeBtnClick);
            // 
            // type1
            // 
            this.type1.Image = global::MPPAdmin.Properties.Resources.pdfIcon;
            resources.ApplyResources(this.type1, "type1");
            this.type1.Name = "type1";
            this.type1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.type1.Click += new System.EventHandler(this.TypeBtnClick);
            // 
            // type2
            // 
            this.type2.Image = global::MPPAdmin.Properties.Resources.imageIcon;
            resources.ApplyResources(this.type2, "type2");
            this.type2.Name = "type2";
            this.type2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.type2.Click += new System.EventHandler(this.TypeBtnClick);
            // 
            // type3
            // 
            this.type3.Image = global::MPPAdmin.Properties.Resources.linkIcon;
            resources.ApplyResources(this.type3, "type3");
            this.type3.Name = "type3";
            this.type3.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.type3.Click += new System.EventHandler(this.TypeBtnClick);
            // 
            // DefaultFileOptionBox
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.type0);
            this.Controls.Add(this.type1);
            this.Controls.Add(this.type2);
            this.Controls.Add(this.type3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DefaultFileOptionBox";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button type0;
        private System.Windows.Forms.Button type1;
        private System.Windows.Forms.Button type2;
        private System.Windows.Forms.Button type3;
    }
}
