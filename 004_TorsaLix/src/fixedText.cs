using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing;

namespace TorsaLix
{
    /// <summary>
    /// Mostra del testo.
    /// </summary>
    public class fixedText : Iu
    {
        /// <summary>
        /// Widget rendering formatted text into a bitmap sized to the control, using CSS-style
        /// values for font, colour and alignment.
        /// </summary>
        public fixedText()
            : base()
        {
            id = this.GetType().Name;
            BackgroundImage = Properties.Resources.text_iu;
            iu_par = new Dictionary<string, object>();
            // Values are kept as CSS-like strings; "<br>" in the text marks a line break and is
            // turned into a newline when drawn.
            iu_par.Add("text", "Inserisci il testo da visualizzare");
            iu_par.Add("font-family", "Tahoma, Geneva, sans-serif");
            iu_par.Add("font-style", "normal");
            iu_par.Add("font-weight", "normal");
            iu_par.Add("font-size", "medium");
            iu_par.Add("color", "#000000");
            iu_par.Add("align", "left");
            iu_par.Add("back_enable", false);
            iu_par.Add("back_color", "#FFFFFF");            
            // Carica e setta immagine
            ChangeImage(BackgroundImage);
        }
        
        public override void SetSpecificImage()
        {
            // Recupero le informazioni
            if (Width > 0 && Height > 0 && Parent != null)
            {
                String text = ((String)iu_par["text"]).Replace("<br>", "\n");
                // Only the first family of a CSS fallback list is used, keeping any leading space
                // after a comma; for "Tahoma, Geneva, sans-serif" that is "Tahoma".
                String font_family = ((String)iu_par["font-family"]).Split(',')[0];
                String font_style = (String)iu_par["font-style"];
                String font_weight = (String)iu_par["font-weight"];
                String font_size = (String)iu_par["font-size"];
                // FromHtml throws on a malformed colour string, so the edit dialog has to store
                // valid values.
                Color color = ColorTranslator.FromHtml((String)iu_par["color"]);
                String align = (String)iu_par["align"];
                bool back_enable =  (bool)iu_par["back_enable"];
                Color back_color = ColorTranslator.FromHtml((String)iu_par["back_color"]);
                System.Drawing.FontStyle fStyle = Common.TextStyleToFontStyle(font_style, font_weight);
                // The nominal pixel size is scaled by the parent height against the configured
                // screen height and never drops below 1; for example 16 px with a 540 px parent on
                // a 1080 px screen gives 8 px.
                int fSize = Math.Max(1, (int)(Common.TextSizeToIntegerPixel(font_size) * 
                    // Utilizza per definizione le proporzioni della schermata PADRE 
                    // (no in generale dello schermo perchè non è facile da determinare...)
                    (Parent.Height / (float)Config.screenSize.Height)));
                System.Drawing.Font font = new System.Drawing.Font(font_family, fSize, fStyle, GraphicsUnit.Pixel);
                Bitmap output_img = new Bitmap(this.Width, this.Height); 
                Graphics output_graphics = Graphics.FromImage(output_img);
                output_graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                output_graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                output_graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
                // Without a background the bitmap is made transparent so the layout below shows
                // through the text (cleared through the graphics: Mono's MakeTransparent swaps the
                // bitmap under output_graphics, which then draws into freed memory).
                if (back_enable) output_graphics.Clear(back_color);
                else output_graphics.Clear(Color.Transparent);
                RectangleF rect = new RectangleF(0, 0, output_img.Width, output_img.Height);
                
                Common.TextJustification justification = Common.TextAlignToTextJustification(align);
                Common.DrawParagraphs(output_graphics, rect, font, new SolidBrush(color), text, justification, 1f, 0f, 0f);
                // The graphics object is disposed only after the image is handed over; the bitmap
                // itself is kept as the widget's image.
                ChangeImage(output_img);
                output_graphics.Dispose();
            }
        }

        protected override void DoubleClickEvent(object sender, MouseEventArgs e)
        {
            // Edits apply only to placed widgets; the dialog changes iu_par directly, then the
            // text is redrawn and the edit event raised.
            if (IsPlaced)
            {
                fixedTextEdit dialog = new fixedTextEdit(iu_par);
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
