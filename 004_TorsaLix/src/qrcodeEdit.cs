/*
 * Edits a QR code's text and its dark and light colors in a dictionary supplied by the caller, and
 * shows a live preview. The constructor reads the "text", "colorDark" and "colorLight" entries,
 * which must exist and hold strings. After that, the two color buttons' back colors hold the
 * working colors. RenderQrCode rebuilds the preview when the form loads, on each key release and
 * after each accepted color pick. OK writes the text and both colors back as HTML color strings,
 * while Cancel closes and leaves the dictionary untouched.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TorsaLix
{
    public partial class qrcodeEdit : Form
    {
        /// <summary>
        /// The caller's own dictionary object, so the values written on OK are visible to whoever
        /// passed it in.
        /// </summary>
        private Dictionary<string, object> parList;
        /// <summary>
        /// Set by the first click after entering the text box and cleared on Leave, so only that
        /// click selects all the text and later clicks can place the caret.
        /// </summary>
        private bool already_select;

        public qrcodeEdit(Dictionary<string, object> list)
        {
            InitializeComponent();
            this.Icon = Properties.Resources.logo_ico;

            this.parList = list;

            this.txtQRcode.Text = (string)this.parList["text"];
            this.cmdColorDark.BackColor = ColorTranslator.FromHtml((string)this.parList["colorDark"]);
            this.cmdColorLight.BackColor = ColorTranslator.FromHtml((string)this.parList["colorLight"]);

            // Loads the saved custom color swatches from Common; both pick handlers store them
            // back after an accepted pick.
            this.colorDialog.CustomColors = Common.CustomColors;
        }

        void OkBtnClick(object sender, EventArgs e)
        {
            this.parList["text"] = this.txtQRcode.Text;
            this.parList["colorDark"] = ColorTranslator.ToHtml(this.cmdColorDark.BackColor);
            this.parList["colorLight"] = ColorTranslator.ToHtml(this.cmdColorLight.BackColor);

            Close();
        }

        void CancBtnClick(object sender, EventArgs e)
        {
            Close();
        }

        #region QRcode

        void RenderQrCode()
        {
            // Level Q lets roughly a quarter of the codewords be recovered if damaged.
            QRCoder.QRCodeGenerator.ECCLevel eccLevel = QRCoder.QRCodeGenerator.ECCLevel.Q;

            using (QRCoder.QRCodeGenerator qrGenerator = new QRCoder.QRCodeGenerator())
            {
                // Each module is drawn 20 pixels wide, and the result is scaled to fit the picture
                // box. The preview it replaces is disposed.
                using (QRCoder.QRCodeData qrCodeData = qrGenerator.CreateQrCode(this.txtQRcode.Text, eccLevel))
                using (QRCoder.QRCode qrCode = new QRCoder.QRCode(qrCodeData))
                using (Bitmap bm = qrCode.GetGraphic(20, (Color)this.cmdColorDark.BackColor, (Color)this.cmdColorLight.BackColor, true))
                {
                    Image old = this.picQRcode.BackgroundImage;
                    // The picture box keeps a rescaled copy because bm is disposed when the using
                    // block ends.
                    this.picQRcode.BackgroundImage = new Bitmap(bm, new Size(this.picQRcode.Width, this.picQRcode.Height));
                    if (old != null)
                        old.Dispose();
                }
            }
        }

        #endregion

        void qrcodeEdit_Load(object sender, EventArgs e)
        {
            RenderQrCode();
        }

        void cmdColorDark_Click(object sender, EventArgs e)
        {
            this.colorDialog.AllowFullOpen = true;
            this.colorDialog.AnyColor = true;
            this.colorDialog.SolidColorOnly = false;
            this.colorDialog.FullOpen = false;
            this.colorDialog.Color = this.cmdColorDark.BackColor;

            // If the dialog is cancelled, the color, the swatches and the preview all stay as they
            // were.
            if (this.colorDialog.ShowDialog() == DialogResult.OK)
            {
                this.cmdColorDark.BackColor = this.colorDialog.Color;
                Common.CustomColors = this.colorDialog.CustomColors;
                RenderQrCode();
            }
        }

        void cmdColorLight_Click(object sender, EventArgs e)
        {
            this.colorDialog.AllowFullOpen = true;
            this.colorDialog.AnyColor = true;
            this.colorDialog.SolidColorOnly = false;
            this.colorDialog.FullOpen = false;
            this.colorDialog.Color = this.cmdColorLight.BackColor;

            if (this.colorDialog.ShowDialog() == DialogResult.OK)
            {
                this.cmdColorLight.BackColor = this.colorDialog.Color;
                Common.CustomColors = this.colorDialog.CustomColors;
                RenderQrCode();
            }
        }

        void txtQRcode_Click(object sender, EventArgs e)
        {
            if (!String.IsNullOrEmpty(this.txtQRcode.Text) && !this.already_select)
            {
                this.already_select = true;
                this.txtQRcode.SelectAll();
            }
        }

        void txtQRcode_Enter(object sender, EventArgs e)
        {
            this.txtQRcode.BackColor = Color.LightYellow;
        }

        void txtQRcode_KeyUp(object sender, KeyEventArgs e)
        {
            // Runs on every key release, including keys that don't change the text, such as arrow
            // keys.
            RenderQrCode();
        }

        void txtQRcode_Leave(object sender, EventArgs e)
        {
            this.already_select = false;
            this.txtQRcode.BackColor = SystemColors.Window;
        }
    }
}
