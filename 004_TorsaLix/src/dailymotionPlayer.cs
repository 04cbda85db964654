using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace TorsaLix
{
    /// <summary>
    /// Visualizzatore per DailyMotion.
    /// </summary>
    public class dailymotionPlayer : Iu
    {
        /// <summary>
        /// Widget previewing a DailyMotion video: shows the video's suggested snapshot with the
        /// play logo centred on it, or the default picture when there is no id or the download
        /// fails.
        /// </summary>
        public dailymotionPlayer()
            : base()
        {
            id = this.GetType().Name;
            BackgroundImage = Properties.Resources.iu_dmotion;
            iu_par = new Dictionary<string, object>();
            // Every key set here is read back by the edit dialog and by SetSpecificImage; "src"
            // holds a video id, not a URL, and an empty string means no video.
            iu_par.Add("src", "x7wrkre");
            iu_par.Add("loop", 1);
            iu_par.Add("mute", 0);
            iu_par.Add("format", 0);
            // Carica e setta immagine
            ChangeImage(BackgroundImage);
        }

        public override void SetSpecificImage()
        {
            //Se sono inserite delle informazioni valide
            String src_id = (String)iu_par["src"];
            // An empty id skips the network call entirely and falls back to the default picture.
            if (src_id != "")
            {
                // The download runs off the UI thread; the completed handler runs back on the
                // thread that started the worker, so ChangeImage is called there.
                BackgroundWorker bw = new BackgroundWorker();
                bw.DoWork += new DoWorkEventHandler(DownloadSnapshot);
                bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(CheckSnapshot);
                bw.RunWorkerAsync(src_id);
            }
            // Altrimenti visualizzo l'immagine di default
            else
            {
                ChangeImage(BackgroundImage);
            }
        }

        /// <summary>
        /// Scarica le informazioni sullo snapshot suggerito da dailymotion e salva immagine.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DownloadSnapshot(object sender, DoWorkEventArgs e)
        {
            String id = (string)e.Argument;
            try
            {
                // Scarica informazioni dello snapshot
                string info_url = Properties.Settings.Default.DailymotionApi + id + "?fields=thumbnail_720_url";
                WebClient client = new WebClient();
                // A null result from deserialization means the API answer carried no usable
                // object; any network or JSON error lands in the catch and also yields a null
                // result.
                DailymotionDetail detail = JsonConvert.DeserializeObject<DailymotionDetail>(client.DownloadString(info_url));
                if (detail != null)
                {
                    // Scarica lo snapshot, aggiunge il logo dailymotion e salva il risultato
                    WebRequest request = System.Net.HttpWebRequest.Create(detail.thumbnail_720_url);
                    // Five seconds applies only to the snapshot download; the info request above
                    // uses the WebClient default.
                    request.Timeout = 5000;
                    System.Drawing.Image img;
                    using (WebResponse response = request.GetResponse())
                    using (System.Drawing.Image downloaded = System.Drawing.Image.FromStream(response.GetResponseStream()))
                    {
                        img = new Bitmap(downloaded);
                    }
                    Graphics graphics = Graphics.FromImage(img);
                    graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                    // The logo is scaled to 96x96 whatever the snapshot size, so on a 1280x720
                    // snapshot it is drawn at (592, 312).
                    System.Drawing.Image dm_logo = new Bitmap(Properties.Resources.dmotion_logo, 96, 96); // Resized
                    graphics.DrawImage(dm_logo, new Point(img.Width / 2 - dm_logo.Width/2, img.Height / 2 - dm_logo.Height/2));
                    e.Result = img;
                    graphics.Dispose();
                }
                else
                {
                    e.Result = null;
                }
            }
            catch (Exception)
            {
                // Exceptions are swallowed so the completed handler sees a null result instead of
                // e.Error, and shows the default picture either way.
                e.Result = null;
            }
        }

        private void CheckSnapshot(object sender, RunWorkerCompletedEventArgs e)
        {
            // Error, cancellation and a null result all end on the default picture, so the widget
            // never stays blank after a refresh.
            if (e.Error != null) ChangeImage(BackgroundImage);
            else if (e.Cancelled) ChangeImage(BackgroundImage);
            else
            {
                Image result = (Image)e.Result;
                if (result != null)
                {
                    ChangeImage(result);
                }
                else ChangeImage(BackgroundImage);
            }
        }

        protected override void DoubleClickEvent(object sender, MouseEventArgs e)
        {
            if (IsPlaced)
            {
                // The dialog edits iu_par in place; the preview is rebuilt and the edit event
                // raised only after it closes, and only for placed widgets.
                dailymotionPlayerEdit dialog = new dailymotionPlayerEdit(iu_par);
                dialog.ShowDialog();
                dialog.Dispose();
                SetSpecificImage();
                LaunchEditedEvent();
 
            }
        }

        private class DailymotionDetail
        {
            public string thumbnail_720_url { get; set; }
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
