namespace MPPAdmin.Components
{
   partial class PopupMessage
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
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PopupMessage));
         this.okButton = new System.Windows.Forms.Button();
         this.textMessage = new System.Windows.Forms.TextBox();
         this.SuspendLayout();
         // 
         // okButton
         // 
         resources.ApplyResources(this.okButton, "okButton");
         this.okButton.Name = "okButton";
         this.okButton.UseVisualStyleBackColor = true;
         this.okButton.Click += new System.EventHandler(this.ButtonPressed);
         // 
         // textMessage
         // 
         this.textMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;
         resources.ApplyResources(this.textMessage, "textMessage");
         this.textMessage.Name = "textMessage";
         this.textMessage.ReadOnly = true;
         this.textMessage.TabStop = false;
         // 
         // PopupMessage
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.textMessage);
         this.Controls.Add(this.okButton);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "PopupMessage";
         this.ShowIcon = false;
         this.ResumeLayout(false);
         this.PerformLayout();
      }

      private System.Windows.Forms.Button okButton;
      private System.Windows.Forms.TextBox textMessage;
   }
}
