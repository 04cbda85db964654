namespace TorsaLix
{
    partial class FileMgrMenu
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileMgrMenu));
            this.image = new System.Windows.Forms.RadioButton();
            this.video = new System.Windows.Forms.RadioButton();
            this.pdf = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // image
            // 
            resources.ApplyResources(this.image, "image");
            this.image.Checked = true;
            this.image.Name = "image";
            this.image.CheckedChanged += new System.EventHandler(this.KindCheckedChanged);
            // 
            // video
            // 
            resources.ApplyResources(this.video, "video");
            this.video.Name = "video";
            this.video.CheckedChanged += new System.EventHandler(this.KindCheckedChanged);
            // 
            // pdf
            // 
            resources.ApplyResources(this.pdf, "pdf");
            this.pdf.Name = "pdf";
            this.pdf.CheckedChanged += new System.EventHandler(this.KindCheckedChanged);
            // 
            // FileMgrMenu
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.image);
            this.Controls.Add(this.video);
            this.Controls.Add(this.pdf);
            this.Name = "FileMgrMenu";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.RadioButton image;
        private System.Windows.Forms.RadioButton video;
        private System.Windows.Forms.RadioButton pdf;
    }
}
