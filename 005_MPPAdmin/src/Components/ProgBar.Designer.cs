using System;
using System.Drawing;
using System.Windows.Forms;
using MPPAdmin.Common;
using MPPAdmin.Properties;

namespace MPPAdmin.Components
{
    partial class ProgBar
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label valueLabel;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.valueLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // valueLabel
            // 
            this.valueLabel.AutoSize = true;
            this.valueLabel.Font = new System.Drawing.Font("Gadugi", 8.25F);
            this.valueLabel.Location = new System.Drawing.Point(0, 1);
            this.valueLabel.Name = "valueLabel";
            this.valueLabel.Size = new System.Drawing.Size(38, 14);
            this.valueLabel.TabIndex = 0;
            this.valueLabel.Text = "label1";
            // 
            // ProgBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.valueLabel);
            this.Font = new System.Drawing.Font("Gadugi", 8.25F);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ProgBar";
            this.Size = new System.Drawing.Size(600, 16);
            this.Resize += new System.EventHandler(this.ResizeEventHandler);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
