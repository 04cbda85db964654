using System;

namespace BeltaDex.Panels {
    partial class InSatT2MiSet {
        /// <summary>
        /// Distruttore
        /// </summary>
        protected override void Dispose(Boolean disposing) {
            if (disposing && (components != null)) { components.Dispose(); }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.Button cancButton;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.PictureBox logoBox;
        private System.Windows.Forms.NumericUpDown streamNumber;
        private System.Windows.Forms.CheckBox enable;
        private System.Windows.Forms.NumericUpDown pid;
        internal System.Windows.Forms.Button sendButton;
        private System.Windows.Forms.NumericUpDown plp;
        private System.ComponentModel.IContainer components;

        private void InitializeComponent() {
            System.Windows.Forms.Label label1;
            System.Windows.Forms.Label label2;
            System.Windows.Forms.Label label8;
            System.Windows.Forms.Label label3;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InSatT2MiSet));
            this.cancButton = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.plp = new System.Windows.Forms.NumericUpDown();
            this.pid = new System.Windows.Forms.NumericUpDown();
            this.enable = new System.Windows.Forms.CheckBox();
            this.streamNumber = new System.Windows.Forms.NumericUpDown();
            this.sendButton = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.logoBox = new System.Windows.Forms.PictureBox();
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label8 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.plp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.streamNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.logoBox)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // label8
            // 
            resources.ApplyResources(label8, "label8");
            label8.Name = "label8";
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            // 
            // cancButton
            // 
            resources.ApplyResources(this.cancButton, "cancButton");
            this.cancButton.Name = "cancButton";
            this.cancButton.UseVisualStyleBackColor = true;
            this.cancButton.Click += new System.EventHandler(this.CancButtonPressed);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.plp);
            this.groupBox1.Controls.Add(this.pid);
            this.groupBox1.Controls.Add(label3);
            this.groupBox1.Controls.Add(this.enable);
            this.groupBox1.Controls.Add(this.streamNumber);
            this.groupBox1.Controls.Add(label1);
            this.groupBox1.Controls.Add(label2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // plp
            // 
            this.plp.BackColor = System.Drawing.SystemColors.ControlLightLight;
            resources.ApplyResources(this.plp, "plp");
            this.plp.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.plp.Name = "plp";
            this.plp.Value = new decimal(new int[] {
            255,
            0,
            0,
            0});
            // 
            // pid
            // 
            this.pid.BackColor = System.Drawing.SystemColors.ControlLightLight;
            resources.ApplyResources(this.pid, "pid");
            this.pid.Maximum = new decimal(new int[] {
            8191,
            0,
            0,
            0});
            this.pid.Name = "pid";
            this.pid.Value = new decimal(new int[] {
            8191,
            0,
            0,
            0});
            // 
            // enable
            // 
            resources.ApplyResources(this.enable, "enable");
            this.enable.Checked = true;
            this.enable.CheckState = System.Windows.Forms.CheckState.Checked;
            this.enable.Name = "enable";
            this.enable.UseVisualStyleBackColor = true;
            this.enable.CheckedChanged += new System.EventHandler(this.EnableCheckedChanged);
            // 
            // streamNumber
            // 
            this.streamNumber.BackColor = System.Drawing.SystemColors.ControlLightLight;
            resources.ApplyResources(this.streamNumber, "streamNumber");
            this.streamNumber.Maximum = new decimal(new int[] {
            7,
            0,
            0,
            0});
            this.streamNumber.Name = "streamNumber";
            this.streamNumber.Value = new decimal(new int[] {
            7,
            0,
            0,
            0});
            // 
            // sendButton
            // 
            resources.ApplyResources(this.sendButton, "sendButton");
            this.sendButton.Name = "sendButton";
            this.sendButton.UseVisualStyleBackColor = true;
            this.sendButton.Click += new System.EventHandler(this.OkButtonPressed);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // logoBox
            // 
            this.logoBox.BackColor = System.Drawing.SystemColors.Info;
            this.logoBox.Image = global::BeltaDex.Properties.Resources.t2mi;
            resources.ApplyResources(this.logoBox, "logoBox");
            this.logoBox.Name = "logoBox";
            this.logoBox.TabStop = false;
            // 
            // InSatT2MiSet
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(label8);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.logoBox);
            this.Controls.Add(this.cancButton);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.sendButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InSatT2MiSet";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.plp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.streamNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.logoBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
