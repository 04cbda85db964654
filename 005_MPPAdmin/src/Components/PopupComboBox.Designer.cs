namespace MPPAdmin.Components
{
   partial class PopupComboBox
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
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PopupComboBox));
         this.valueCombo = new System.Windows.Forms.ComboBox();
         this.OkButton = new System.Windows.Forms.Button();
         this.cancButton = new System.Windows.Forms.Button();
         this.valueLabel = new System.Windows.Forms.Label();
         this.SuspendLayout();
         // 
         // valueCombo
         // 
         this.valueCombo.FormattingEnabled = true;
         resources.ApplyResources(this.valueCombo, "valueCombo");
         this.valueCombo.Name = "valueCombo";
         // 
         // OkButton
         // 
         resources.ApplyResources(this.OkButton, "OkButton");
         this.OkButton.Name = "OkButton";
         this.OkButton.UseVisualStyleBackColor = true;
         this.OkButton.Click += new System.EventHandler(this.OkPressed);
         // 
         // cancButton
         // 
         resources.ApplyResources(this.cancButton, "cancButton");
         this.cancButton.Name = "cancButton";
         this.cancButton.UseVisualStyleBackColor = true;
         this.cancButton.Click += new System.EventHandler(this.CancelPressed);
         // 
         // valueLabel
         // 
         resources.ApplyResources(this.valueLabel, "valueLabel");
         this.valueLabel.Name = "valueLabel";
         // 
         // PopupComboBox
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.ControlBox = false;
         this.Controls.Add(this.valueLabel);
         this.Controls.Add(this.cancButton);
         this.Controls.Add(this.OkButton);
         this.Controls.Add(this.valueCombo);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
         this.Name = "PopupComboBox";
         this.ResumeLayout(false);
         this.PerformLayout();
      }

      internal System.Windows.Forms.ComboBox valueCombo;
      private System.Windows.Forms.Button OkButton;
      private System.Windows.Forms.Button cancButton;
      internal System.Windows.Forms.Label valueLabel;
   }
}
