using System.Collections.Generic;
using System.Windows.Forms;

namespace TorsaLix
{
    /// <summary>
    /// Vimeo video played by the player, edited through vimeoPlayerEdit; "src" is the video id.
    /// The video is not fetched here: the preview shows the id.
    /// </summary>
    public class vimeoPlayer : Iu
    {
        public vimeoPlayer()
        {
            id = GetType().Name;
            BackgroundImage = Properties.Resources.iu_vimeo;
            iu_par = new Dictionary<string, object>();
            iu_par.Add("src", "1084537");
            iu_par.Add("loop", 1);
            iu_par.Add("mute", 0);
            iu_par.Add("format", 0);
            ChangeImage(BackgroundImage);
        }

        public override void SetSpecificImage()
        {
            string src = (string)iu_par["src"];
            ChangeImage(src != "" ? Common.CaptionedImage(BackgroundImage, "Vimeo " + src) : BackgroundImage);
        }

        protected override void DoubleClickEvent(object sender, MouseEventArgs e)
        {
            if (IsPlaced)
            {
                vimeoPlayerEdit dialog = new vimeoPlayerEdit(iu_par);
                dialog.ShowDialog();
                dialog.Dispose();
                SetSpecificImage();
                LaunchEditedEvent();
            }
        }
    }
}
