using System.Collections.Generic;
using System.Windows.Forms;

namespace TorsaLix
{
    /// <summary>
    /// Weather of a city (its id, latitude, longitude and name from the city table of
    /// CustomCityLocation) shown by the player; edited through weatherEdit. The preview shows
    /// the city's name.
    /// </summary>
    public class weather : Iu
    {
        public weather()
        {
            id = GetType().Name;
            BackgroundImage = Properties.Resources.weather_iu;
            iu_par = new Dictionary<string, object>();
            iu_par.Add("id", 3169070);
            iu_par.Add("lat", 41.8947);
            iu_par.Add("lon", 12.4839);
            iu_par.Add("name", "Rome");
            iu_par.Add("autoHeight", true);
            ChangeImage(BackgroundImage);
        }

        public override void SetSpecificImage()
        {
            ChangeImage(Common.CaptionedImage(BackgroundImage, (string)iu_par["name"]));
        }

        protected override void DoubleClickEvent(object sender, MouseEventArgs e)
        {
            if (IsPlaced)
            {
                weatherEdit dialog = new weatherEdit(iu_par);
                dialog.ShowDialog();
                dialog.Dispose();
                SetSpecificImage();
                LaunchEditedEvent();
            }
        }
    }
}
