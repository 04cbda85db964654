using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Drawing;

namespace TorsaLix
{
    /// <summary>
    /// Immagine che non ha animazioni.
    /// </summary>
    public class fixedImg : Iu
    {
        /// <summary>
        /// Widget showing a still image fetched from the server, or the default picture when no
        /// file is set or the fetch fails.
        /// </summary>
        public fixedImg()
            : base()
        {
            id = this.GetType().Name;
            BackgroundImage = Properties.Resources.img_iu;
            iu_par = new Dictionary<string, object>();
            iu_par.Add("src", "");
            // Stored as the string "false", not a bool, so readers of this key must compare text.
            iu_par.Add("orig_ratio", "false");
            // Carica e setta immagine
            ChangeImage(BackgroundImage);
        }

        public override void SetSpecificImage()
        {
            //Se sono inserite delle informazioni valide
            String path = (String)iu_par["src"];
            // Absolute-position widgets stretch a real image to their bounds but zoom the default
            // picture so it keeps its proportions; every branch below resets the layout for that
            // reason.
            if (IsAbsolutePos) BackgroundImageLayout = ImageLayout.Stretch;
            if (path != "")
            {
                // Only the file name of "src" is used, so any folder part of the stored path is
                // ignored and the file is looked up under /files/images/.
                System.Drawing.Image img = Common.GetRemoteImage("/files/images/",
                    Path.GetFileName(path));
                // A null image means the fetch gave nothing, and the default picture is shown
                // instead.
                if (img != null) ChangeImage(img);
                else
                {
                    if (IsAbsolutePos) BackgroundImageLayout = ImageLayout.Zoom;
                    ChangeImage(BackgroundImage);
                }
            }
            // Altrimenti visualizzo l'immagine di default
            else
            {
                if (IsAbsolutePos) BackgroundImageLayout = ImageLayout.Zoom;
                ChangeImage(BackgroundImage);
            }
        }  

        protected override void DoubleClickEvent(object sender, MouseEventArgs e)
        {
            if (IsPlaced)
            {
                fixedImgEdit dialog = new fixedImgEdit(iu_par);
                dialog.ShowDialog();
                dialog.Dispose();
                SetSpecificImage();
                LaunchEditedEvent();
            }
        }

    #region Generated Component Designer code
        /// <summary> 
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Pulire le risorse in uso.
        /// </summary>
        /// <param name="disposing">ha valore true se le risorse gestite devono essere eliminate, false in caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare 
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
