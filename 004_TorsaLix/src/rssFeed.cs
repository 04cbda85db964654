/*
 * An RSS feed widget that keeps its display settings in the shared parameter dictionary and shows
 * a preview tile. The constructor seeds default settings and sets the tile. SetSpecificImage
 * redraws the tile with the source text centred over the base image. Double-clicking a placed
 * widget opens an editor on the same dictionary, then redraws the tile and raises the edited
 * event.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace TorsaLix{
    public class rssFeed : Iu{
        private System.ComponentModel.IContainer components;

        public rssFeed() : base(){
            id = "rssFeed";
            BackgroundImage = Properties.Resources.rss_iu;

            // Values have mixed types: image, date and desc are bools, while the numeric settings
            // and fixedHeight are strings. Code reading them must cast to the type stored here.
            iu_par = new Dictionary<string, object>();
            iu_par.Add("src", "https://www.ansa.it/sito/notizie/topnews/topnews_rss.xml");
            iu_par.Add("image", false);
            iu_par.Add("date", true);
            iu_par.Add("desc", true);

            iu_par.Add("effect", "normal");
            iu_par.Add("effectSpeed", "1000");
            iu_par.Add("limit", "10");
            iu_par.Add("speed", "5000");
            iu_par.Add("refresh", "60000");
            iu_par.Add("textColor", "#FFFFFF");
            iu_par.Add("bgdColor", "#0080FF");
            iu_par.Add("fixedHeight", "false");
            iu_par.Add("lineClamp", "7");

            ChangeImage(this.BackgroundImage);
        }


        public override void SetSpecificImage(){
            // The cast requires "src" to hold a string. An empty string skips drawing and shows
            // the plain background image.
            string toPrint = (string)iu_par["src"];
            if(toPrint != ""){
                Bitmap returnImage = new Bitmap(Properties.Resources.rss_iu.Width, Properties.Resources.rss_iu.Height);
                Graphics dest = Graphics.FromImage(returnImage);
                dest.SmoothingMode = SmoothingMode.AntiAlias;
                dest.InterpolationMode = InterpolationMode.HighQualityBicubic;
                dest.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;

                string text = toPrint;

                Font font = new Font("Tahoma", 72, FontStyle.Regular, GraphicsUnit.Pixel);
                // The font is fitted to the image width minus 10 pixels, which leaves room at the
                // edges.
                font = Common.SearchOptimalFontSize(text, font, returnImage.Width - 10, returnImage.Height);

                SizeF measuredTextSize = Common.MeasureText(text, font);

                int width = Properties.Resources.rss_iu.Width;
                int height = Properties.Resources.rss_iu.Height;

                Bitmap bmp = new Bitmap(Properties.Resources.rss_iu, new Size(width, height));

                dest.DrawImage(bmp, new Point(0,0));

                // Centres the text on the tile. For example, a 200-pixel-wide image and
                // 150-pixel-wide text give x = (200 - 150) / 2 = 25.
                PointF textStartPoint = new PointF((returnImage.Width - measuredTextSize.Width) / 2, (returnImage.Height / 2) - (measuredTextSize.Height / 2));
                dest.DrawString(text, font, new SolidBrush(Color.Black), textStartPoint);

                ChangeImage(returnImage);
                dest.Dispose();
            }else{
                ChangeImage(this.BackgroundImage);
            }
        }

        protected override void DoubleClickEvent(object sender, MouseEventArgs e){
            // The editor opens only for widgets that are already placed.
            if(IsPlaced){
                // The dialog is passed iu_par itself, not a new dictionary.
                rssFeedEdit out_frm = new rssFeedEdit(iu_par);
                out_frm.ShowDialog();
                out_frm.Dispose();
                // Redraws after the modal dialog closes, so the tile shows the edited source text.
                this.SetSpecificImage();
                this.LaunchEditedEvent();
            }
        }

        protected override void Dispose(bool disposing){
            if (disposing && (components != null)){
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
