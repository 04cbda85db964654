using System.Collections.Generic;
using System.Windows.Forms;

namespace TorsaLix
{
    /// <summary>
    /// YouTube video played by the player, edited through ytubePlayerEdit; "src" is the video id.
    /// The video is not fetched here: the preview shows the id.
    /// </summary>
    public class ytubePlayer : Iu
    {
        public ytubePlayer()
        {
            id = GetType().Name;
            BackgroundImage = Properties.Resources.ytube_iu;
            iu_par = new Dictionary<string, object>();
            iu_par.Add("src", "aqz-KE-bpKQ");
            iu_par.Add("loop", 1);
            iu_par.Add("mute", 0);
            iu_par.Add("format", 0);
            ChangeImage(BackgroundImage);
        }

        public override void SetSpecificImage()
        {
            string src = (string)iu_par["src"];
            ChangeImage(src != "" ? Common.CaptionedImage(BackgroundImage, "YouTube " + src) : BackgroundImage);
        }

        protected override void DoubleClickEvent(object sender, MouseEventArgs e)
        {
            if (IsPlaced)
            {
                ytubePlayerEdit dialog = new ytubePlayerEdit(iu_par);
                dialog.ShowDialog();
                dialog.Dispose();
                SetSpecificImage();
                LaunchEditedEvent();
            }
        }
    }
}
