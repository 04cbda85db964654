/*
 * Sets up a clock element whose id is "clockAnalog", whose image is the clock resource, and whose
 * only setting is "format", set to 3. Double-clicking a placed clock opens no edit dialog and only
 * calls LaunchEditedEvent.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace TorsaLix
{
    public class clockAnalog : Iu
    {
        private System.ComponentModel.IContainer components = null;

        public clockAnalog()
        {
            this.id = "clockAnalog";
            this.BackgroundImage = global::TorsaLix.Properties.Resources.clock_iu;
            iu_par = new Dictionary<string, object>()
            {
                { "format", 3 }
            };
            // This runs after iu_par is filled, with the clock resource just assigned to
            // BackgroundImage.
            ChangeImage(this.BackgroundImage);
        }

        protected override void DoubleClickEvent(object sender, MouseEventArgs e)
        {
            // Double-clicks before IsPlaced becomes true are ignored.
            if (IsPlaced)
            {
                this.LaunchEditedEvent();
            }
        }


        protected override void Dispose(bool disposing)
        {
            // The constructor never calls InitializeComponent, so components stays null here
            // unless something else sets it.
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
            this.components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
