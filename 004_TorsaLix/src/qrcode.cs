/*
 * Keeps a text and two HTML colours in iu_par and turns them into the control's preview. The
 * constructor sets the defaults, SetSpecificImage draws the QR code, and a double click on a
 * placed control opens qrcodeEdit on the same dictionary, then redraws the preview and raises the
 * edited event.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using QRCoder;

namespace TorsaLix
{
    /// <summary>
    /// QR code of a text in two colours, edited through qrcodeEdit; the preview is the code
    /// itself, drawn by QRCoder.
    /// </summary>
    public class qrcode : Iu
    {
        public qrcode()
        {
            id = GetType().Name;
            BackgroundImage = Properties.Resources.qrcode;
            iu_par = new Dictionary<string, object>();
            iu_par.Add("text", "https://www.example.com");
            iu_par.Add("colorDark", "#000000");
            iu_par.Add("colorLight", "#FFFFFF");
            ChangeImage(BackgroundImage);
        }

        public override void SetSpecificImage()
        {
            string text = (string)iu_par["text"];
            // An empty text has nothing to encode, so the preview falls back to the resource
            // image.
            if (text == "")
            {
                ChangeImage(BackgroundImage);
                return;
            }
            // Error correction is level Q. GetGraphic draws 10 pixels a module in the parsed
            // colours and includes the quiet zone (true), so a 25-module code becomes a 330-pixel
            // square.
            using (QRCodeGenerator generator = new QRCodeGenerator())
            using (QRCodeData data = generator.CreateQrCode(text, QRCodeGenerator.ECCLevel.Q))
            using (QRCode code = new QRCode(data))
                ChangeImage(code.GetGraphic(10, ColorTranslator.FromHtml((string)iu_par["colorDark"]), ColorTranslator.FromHtml((string)iu_par["colorLight"]), true));
        }

        protected override void DoubleClickEvent(object sender, MouseEventArgs e)
        {
            if (IsPlaced)
            {
                qrcodeEdit dialog = new qrcodeEdit(iu_par);
                dialog.ShowDialog();
                dialog.Dispose();
                SetSpecificImage();
                LaunchEditedEvent();
            }
        }
    }
}
