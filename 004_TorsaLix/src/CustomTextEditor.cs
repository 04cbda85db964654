/*
 * Lets the user edit a text together with CSS-style font settings and turns them into the strings
 * the player stores. Each Set method writes one control, and each Get method reads one back as CSS
 * text. Family, size, italic, bold and alignment changes all call Preview, which restyles the text
 * box so the text looks roughly as it will be shown. The colour lives in the colour button's
 * BackColor and is mirrored in the text box's ForeColor.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TorsaLix
{
    /// <summary>
    /// Edits a text and its CSS-like look for the player: font family (a CSS family list), style
    /// (normal/italic), weight (normal/bold), size (CSS keyword or px), colour ("#RRGGBB") and
    /// alignment (left/center/right/justify). The text box previews them; line breaks are kept
    /// as "&lt;br&gt;".
    /// </summary>
    public class CustomTextEditor : UserControl
    {
        /// <summary>
        /// These are the offered CSS family lists; Preview only uses the first name of whichever
        /// list is in the box.
        /// </summary>
        private static readonly string[] families = { "Tahoma, Geneva, sans-serif", "Arial, Helvetica, sans-serif",
            "Verdana, Geneva, sans-serif", "'Times New Roman', Times, serif", "Georgia, serif", "'Courier New', Courier, monospace" };
        /// <summary>
        /// These are keywords that TextSizeToIntegerPixel maps to pixels; "medium" matches no case
        /// and ends at its 16 px default.
        /// </summary>
        private static readonly string[] sizes = { "xx-small", "x-small", "small", "medium", "large", "x-large", "xx-large" };
        /// <summary>
        /// The index order matches alignBtns, so a button's index is also the index of its CSS
        /// value.
        /// </summary>
        private static readonly string[] aligns = { "left", "center", "right", "justify" };

        private readonly ComboBox familyBox = new ComboBox(), sizeBox = new ComboBox();
        private readonly CheckBox italicBtn = new CheckBox(), boldBtn = new CheckBox();
        private readonly Button colorBtn = new Button();
        private readonly RadioButton[] alignBtns = new RadioButton[4];
        private readonly TextBox textBox = new TextBox();
        private readonly ColorDialog colorDialog = new ColorDialog();

        public CustomTextEditor()
        {
            // the size the controls below fill, before they are added: from the default 150x150 the text
            // box's anchors made it 490 px wide in the 320 px editor, its centred text drawn past the edge
            Size = new Size(320, 158);
            familyBox.Name = "familyBox";
            familyBox.Items.AddRange(families);
            // The top row fits the 320 px width: family 0-150, size 154-234, I 238-262, B 264-288
            // and colour 292-316. The alignment row sits at y 28, and the text box fills y 58 to
            // 158.
            familyBox.SetBounds(0, 0, 150, 22);
            sizeBox.Name = "sizeBox";
            sizeBox.Items.AddRange(sizes);
            sizeBox.SetBounds(154, 0, 80, 22);
            italicBtn.Name = "italicBtn";
            italicBtn.Text = "I";
            italicBtn.Font = new Font(Font, FontStyle.Italic);
            boldBtn.Name = "boldBtn";
            boldBtn.Text = "B";
            boldBtn.Font = new Font(Font, FontStyle.Bold);
            italicBtn.Appearance = boldBtn.Appearance = Appearance.Button;
            italicBtn.TextAlign = boldBtn.TextAlign = ContentAlignment.MiddleCenter;
            italicBtn.SetBounds(238, 0, 24, 24);
            boldBtn.SetBounds(264, 0, 24, 24);
            colorBtn.Name = "colorBtn";
            colorBtn.SetBounds(292, 0, 24, 24);
            colorBtn.Click += ColorClick;
            Image[] images = { Properties.Resources.align_left_20x20, Properties.Resources.align_center_20x20,
                Properties.Resources.align_right_20x20, Properties.Resources.align_justify_20x20 };
            for (int i = 0; i < 4; i++)
            {
                // Radio buttons in one parent act as one group, so checking one clears the others.
                alignBtns[i] = new RadioButton { Name = aligns[i] + "Btn", Appearance = Appearance.Button, Image = images[i],
                    Text = aligns[i].Substring(0, 1).ToUpper(), TextImageRelation = TextImageRelation.ImageBeforeText };
                alignBtns[i].SetBounds(i * 30, 28, 28, 26);
                alignBtns[i].CheckedChanged += (s, e) => Preview();
            }
            textBox.Name = "textBox";
            textBox.Multiline = true;
            textBox.ScrollBars = ScrollBars.Vertical;
            textBox.SetBounds(0, 58, 320, 100);
            textBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            foreach (Control c in new Control[] { familyBox, sizeBox, italicBtn, boldBtn })
            {
                // The combo boxes stay editable, so TextChanged catches typed values as well as
                // picked ones.
                if (c is ComboBox) c.TextChanged += (s, e) => Preview();
                else ((CheckBox)c).CheckedChanged += (s, e) => Preview();
            }
            Controls.AddRange(new Control[] { familyBox, sizeBox, italicBtn, boldBtn, colorBtn, textBox });
            Controls.AddRange(alignBtns);
            // The editor starts black and left-aligned, so GetFontAlign finds a checked button
            // even before any SetFontAlign call.
            SetFontColor("#000000");
            SetFontAlign("left");
        }

        public void SetText(string text) { textBox.Text = text.Replace("<br>", Environment.NewLine); }
        public void SetFontFamily(string family) { familyBox.Text = family; }
        public void SetFontStyle(string style) { italicBtn.Checked = style == "italic" || style == "oblique"; }
        /// <summary>
        /// This is true for "bold", "bolder" or a number of 600 and up, so "700" reads back from
        /// GetFontWeight as "bold".
        /// </summary>
        public void SetFontWeight(string weight) { boldBtn.Checked = Common.TextStyleToFontStyle("normal", weight) == FontStyle.Bold; }
        public void SetFontSize(string size) { sizeBox.Text = size; }
        public void SetFontColor(string color) { colorBtn.BackColor = textBox.ForeColor = ColorTranslator.FromHtml(color); }
        /// <summary>
        /// An unknown value gives IndexOf -1, which Math.Max turns into 0, left.
        /// </summary>
        public void SetFontAlign(string align) { alignBtns[Math.Max(0, Array.IndexOf(aligns, align))].Checked = true; }
        public void SetBackColor(Color color) { textBox.BackColor = color; }

        /// <summary>
        /// "\r\n" is replaced before "\n", so a Windows line break becomes one "&lt;br&gt;" rather
        /// than leaving a stray '\r'.
        /// </summary>
        public string GetText() { return textBox.Text.Replace("\r\n", "<br>").Replace("\n", "<br>"); }
        public string GetFontFamily() { return familyBox.Text; }
        public string GetFontStyle() { return italicBtn.Checked ? "italic" : "normal"; }
        public string GetFontWeight() { return boldBtn.Checked ? "bold" : "normal"; }
        public string GetFontSize() { return sizeBox.Text; }
        public string GetFontColor() { return ColorTranslator.ToHtml(colorBtn.BackColor); }
        public string GetFontAlign() { return aligns[Array.FindIndex(alignBtns, b => b.Checked)]; }

        private void ColorClick(object sender, EventArgs e)
        {
            colorDialog.Color = colorBtn.BackColor;
            // Custom colours are shared through Common, so colours added here show in the next
            // colour dialog of the session; Cancel leaves everything unchanged.
            colorDialog.CustomColors = Common.CustomColors;
            if (colorDialog.ShowDialog() != DialogResult.OK) return;
            Common.CustomColors = colorDialog.CustomColors;
            SetFontColor(ColorTranslator.ToHtml(colorDialog.Color));
        }

        /// <summary>Shows the text in its font (first family of the list, size up to 24 px) and alignment.</summary>
        private void Preview()
        {
            // For example, "'Times New Roman', Times, serif" gives Times New Roman; an empty box
            // falls back to the control's own font.
            string family = familyBox.Text.Split(',')[0].Trim().Trim('\'', '"');
            FontStyle style = (italicBtn.Checked ? FontStyle.Italic : FontStyle.Regular) | (boldBtn.Checked ? FontStyle.Bold : FontStyle.Regular);
            // The preview size is capped at 24 px, so xx-large (32 px) is shown at 24 px.
            textBox.Font = new Font(family == "" ? Font.FontFamily.Name : family, Math.Min(24, Common.TextSizeToIntegerPixel(sizeBox.Text)), style, GraphicsUnit.Pixel);
            int a = Array.FindIndex(alignBtns, b => b.Checked);
            // A TextBox has no justified alignment, so justify (index 3) is previewed as left.
            textBox.TextAlign = a == 1 ? HorizontalAlignment.Center : a == 2 ? HorizontalAlignment.Right : HorizontalAlignment.Left;
        }
    }
}
