using System.Collections.Generic;
using System.Windows.Forms;

namespace TorsaLix
{
    /// <summary>
    /// Web page shown by the player in a frame, scrolled down by "scroll" pixels, on a
    /// background colour; edited through iframeEdit. The preview shows the address.
    /// </summary>
    public class iframe : Iu
    {
        public iframe()
        {
            id = GetType().Name;
            BackgroundImage = Properties.Resources.iframe_iu;
            iu_par = new Dictionary<string, object>();
            iu_par.Add("src", "https://www.example.com/");
            iu_par.Add("scroll", 0);
            iu_par.Add("bgd-color", "#FFFFFF");
            ChangeImage(BackgroundImage);
        }

        public override void SetSpecificImage()
        {
            string src = (string)iu_par["src"];
            ChangeImage(src != "" ? Common.CaptionedImage(BackgroundImage, src) : BackgroundImage);
        }

        protected override void DoubleClickEvent(object sender, MouseEventArgs e)
        {
            if (IsPlaced)
            {
                iframeEdit dialog = new iframeEdit(iu_par);
                dialog.ShowDialog();
                dialog.Dispose();
                SetSpecificImage();
                LaunchEditedEvent();
            }
        }
    }
}
