using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace TorsaLix
{
    /// <summary>
    /// Slideshow of the player's images, each with a title and a text; edited through
    /// imageSlideEdit. The preview is the first slide with the slideshow logo on it.
    /// </summary>
    public class imageSlide : Iu
    {
        public imageSlide()
        {
            id = GetType().Name;
            BackgroundImage = Properties.Resources.slide_iu;
            // src, title and text are parallel lists, one entry a slide
            iu_par = new Dictionary<string, object>();
            iu_par.Add("src", new JArray());
            iu_par.Add("title", new JArray());
            iu_par.Add("text", new JArray());
            iu_par.Add("interval", 5000);
            iu_par.Add("sameHeight", true);
            iu_par.Add("orig_ratio", false);
            ChangeImage(BackgroundImage);
        }

        public override void SetSpecificImage()
        {
            JArray slides = (JArray)iu_par["src"];
            Image img = slides.Count > 0 ? Common.GetRemoteImage("/files/images/", Path.GetFileName((string)slides[0])) : null;
            if (img == null)
            {
                ChangeImage(BackgroundImage);
                return;
            }
            using (Graphics g = Graphics.FromImage(img))
            using (Image logo = new Bitmap(Properties.Resources.slide_logo, 96, 96))
                g.DrawImage(logo, img.Width / 2 - 48, img.Height / 2 - 48);
            ChangeImage(img);
        }

        protected override void DoubleClickEvent(object sender, MouseEventArgs e)
        {
            if (IsPlaced)
            {
                imageSlideEdit dialog = new imageSlideEdit(iu_par);
                dialog.ShowDialog();
                dialog.Dispose();
                SetSpecificImage();
                LaunchEditedEvent();
            }
        }
    }
}
