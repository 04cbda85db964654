using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;

namespace TorsaLix
{
    /// <summary>
    /// Delegates and helpers shared by the editors and the widgets.
    /// </summary>
    public static class Common
    {
        public delegate void NotifyEmpty();
        public delegate void StringMsg(string msg);
        public delegate void CampaignOperation(string op, string[] info);
        public delegate void PageOperation(string op, PageProperty page);
        public delegate void SchedulerOperation(string op, string[] info);
        public delegate void SchedulerFileOperation(string op, SchedulerProperty sched);

        public enum TextJustification { Left, Right, Center, Full }

        /// <summary>Custom colours of every colour dialog, kept for the session.</summary>
        public static int[] CustomColors { get; set; }

        /// <summary>Video formats, in the order of the widgets' "format" index.</summary>
        public static object[] formatArray
        {
            get
            {
                return new object[] { Properties.Resources.stringVideoFormatFree, Properties.Resources.stringVideoFormatFull,
                    Properties.Resources.stringVideoFormatWide, Properties.Resources.stringVideoFormatSquare };
            }
        }

        /// <summary>
        /// Removes the local copies of the player's campaigns (specificFolder/*.json) and schedules
        /// (specificFolder/Scheduler/*); the temp folder that RestoreTask reads is left alone.
        /// </summary>
        public static void DeleteTempFiles()
        {
            try
            {
                if (Directory.Exists(Config.specificFolder))
                    foreach (string f in Directory.GetFiles(Config.specificFolder, "*.json")) File.Delete(f);
                string sched = Path.Combine(Config.specificFolder, "Scheduler");
                if (Directory.Exists(sched))
                    foreach (string f in Directory.GetFiles(sched)) File.Delete(f);
            }
            catch (Exception ex)
            {
                Console.WriteLine("DeleteTempFiles: " + ex.Message);
            }
        }

        /// <summary>
        /// Fetches an image from the player's web server (http://ip:HttpPort basePath fileName);
        /// null when it cannot be had.
        /// </summary>
        public static Image GetRemoteImage(string basePath, string fileName)
        {
            try
            {
                string url = "http://" + Config.ipAddress + ":" + Properties.Settings.Default.HttpPort + basePath + Uri.EscapeDataString(fileName);
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
                req.Timeout = 5000;
                using (WebResponse resp = req.GetResponse())
                using (Stream s = resp.GetResponseStream())
                using (MemoryStream ms = new MemoryStream())
                {
                    s.CopyTo(ms);
                    ms.Position = 0;
                    using (Image img = Image.FromStream(ms))
                        return new Bitmap(img);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>CSS font-style and font-weight to a FontStyle.</summary>
        public static FontStyle TextStyleToFontStyle(string style, string weight)
        {
            FontStyle fs = FontStyle.Regular;
            if (style == "italic" || style == "oblique") fs |= FontStyle.Italic;
            int w;
            if (weight == "bold" || weight == "bolder" || (int.TryParse(weight, out w) && w >= 600)) fs |= FontStyle.Bold;
            return fs;
        }

        /// <summary>CSS font-size (keyword, px or pt) to pixels; medium is 16.</summary>
        public static int TextSizeToIntegerPixel(string cssSize)
        {
            switch (cssSize)
            {
                case "xx-small": return 9;
                case "x-small": return 10;
                case "small": case "smaller": return 13;
                case "large": case "larger": return 18;
                case "x-large": return 24;
                case "xx-large": return 32;
            }
            float v;
            if (cssSize != null && cssSize.EndsWith("pt") && float.TryParse(cssSize.Replace("pt", ""), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out v))
                return (int)Math.Round(v * 4 / 3);
            if (cssSize != null && float.TryParse(cssSize.Replace("px", ""), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out v))
                return (int)Math.Round(v);
            return 16;
        }

        public static TextJustification TextAlignToTextJustification(string align)
        {
            switch (align)
            {
                case "right": return TextJustification.Right;
                case "center": return TextJustification.Center;
                case "justify": return TextJustification.Full;
                default: return TextJustification.Left;
            }
        }

        /// <summary>
        /// Draws the text's paragraphs ('\n') word-wrapped inside rect with the given
        /// justification; lineSpacing is a factor of the font height, indent (px) starts each
        /// paragraph, paragraphSpacing (px) is added after each one.
        /// </summary>
        public static void DrawParagraphs(Graphics g, RectangleF rect, Font font, Brush brush, string text,
            TextJustification justification, float lineSpacing, float indent, float paragraphSpacing)
        {
            float y = rect.Top;
            float lineHeight = font.GetHeight(g) * lineSpacing;
            float space = g.MeasureString("x x", font).Width - g.MeasureString("xx", font).Width;
            foreach (string paragraph in text.Split('\n'))
            {
                List<string> words = new List<string>(paragraph.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                float x0 = rect.Left + indent;
                while (words.Count > 0 && y < rect.Bottom)
                {
                    // take as many words as fit on this line (at least one)
                    List<string> line = new List<string>();
                    float width = 0;
                    while (words.Count > 0)
                    {
                        float w = g.MeasureString(words[0], font).Width;
                        if (line.Count > 0 && x0 + width + space + w > rect.Right) break;
                        width += (line.Count > 0 ? space : 0) + w;
                        line.Add(words[0]);
                        words.RemoveAt(0);
                    }
                    float gap = space, x = x0;
                    float free = rect.Right - x0 - width;
                    if (justification == TextJustification.Right) x += free;
                    else if (justification == TextJustification.Center) x += free / 2;
                    else if (justification == TextJustification.Full && words.Count > 0 && line.Count > 1) gap += free / (line.Count - 1);
                    foreach (string word in line)
                    {
                        g.DrawString(word, font, brush, x, y);
                        x += g.MeasureString(word, font).Width + gap;
                    }
                    y += lineHeight;
                    x0 = rect.Left;
                }
                if (words.Count == 0 && paragraph.Trim().Length == 0) y += lineHeight;
                y += paragraphSpacing;
            }
        }

        /// <summary>Shrinks the font until the text fits in width x height (1 px at least).</summary>
        public static Font SearchOptimalFontSize(string text, Font font, int width, int height)
        {
            float size = font.Size;
            Font f = font;
            while (size > 1)
            {
                SizeF s = MeasureText(text, f);
                if (s.Width <= width && s.Height <= height) break;
                size -= 1;
                f = new Font(font.FontFamily, size, font.Style, font.Unit);
            }
            return f;
        }

        /// <summary>
        /// A widget's preview: background stretched over 320x180 with text centred on it in the
        /// largest font that fits (the widgets whose content is only stored for the player).
        /// </summary>
        public static Image CaptionedImage(Image background, string text)
        {
            Bitmap img = new Bitmap(320, 180);
            using (Graphics g = Graphics.FromImage(img))
            using (Font big = new Font("Tahoma", 40, FontStyle.Regular, GraphicsUnit.Pixel))
            {
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                g.DrawImage(background, new Rectangle(0, 0, img.Width, img.Height));
                using (Font font = SearchOptimalFontSize(text, big, img.Width - 10, img.Height))
                {
                    SizeF size = MeasureText(text, font);
                    g.DrawString(text, font, Brushes.Black, (img.Width - size.Width) / 2, (img.Height - size.Height) / 2);
                }
            }
            return img;
        }

        public static SizeF MeasureText(string text, Font font)
        {
            using (Bitmap b = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(b))
                return g.MeasureString(text, font);
        }
    }
}
