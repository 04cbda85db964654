/*
 * Edits a text item whose settings live in a dictionary supplied by the caller. The constructor
 * loads text, font, alignment and background settings from it into the editor control and colour
 * controls. The colour button and checkbox update the editor preview. OK writes every value back
 * into the same dictionary before closing, while Cancel closes without changing it.
 */
using TorsaLix.Utilities;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TorsaLix
{
    public partial class fixedTextEdit : Form
    {
        /// <summary>
        /// Held by reference, not copied: OkBtnClick writes its results here, so the caller reads
        /// them from its own dictionary after the form closes.
        /// </summary>
        private Dictionary<string, object> parList;

        public fixedTextEdit(Dictionary<string, object> list)
        {
            InitializeComponent();
            
            this.Icon = Properties.Resources.logo_ico;
            parList = list;

            // Each key must be present and hold a string, or the lookup or cast throws.
            textEdit.SetText((string)parList["text"]);
            textEdit.SetFontFamily((string)parList["font-family"]);
            textEdit.SetFontStyle((string)parList["font-style"]);
            textEdit.SetFontWeight((string)parList["font-weight"]);
            textEdit.SetFontSize((string)parList["font-size"]);
            textEdit.SetFontColor((string)parList["color"]);
            textEdit.SetFontAlign((string)parList["align"]);
            cmdBackColor.BackColor = ColorTranslator.FromHtml((string)parList["back_color"]);
            // Changing Checked here can raise bgdColorEn_CheckedChanged, which also sets the
            // preview background.
            bgdColorEn.Checked = Convert.ToBoolean(parList["back_enable"]);

            if (bgdColorEn.Checked)
            {
                textEdit.SetBackColor(cmdBackColor.BackColor);
            }

            colorDialog.CustomColors = Common.CustomColors;
        }

        private void cmdBackColor_Click(object sender, EventArgs e)
        {
            this.colorDialog.AllowFullOpen = true;
            this.colorDialog.AnyColor = true;
            this.colorDialog.SolidColorOnly = false;
            this.colorDialog.FullOpen = false;
            this.colorDialog.Color = this.cmdBackColor.BackColor;

            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                this.cmdBackColor.BackColor = this.colorDialog.Color;
                textEdit.SetBackColor(this.colorDialog.Color);

                // Stores the dialog's custom swatches in Common, which the constructor reads, so
                // later colour dialogs start with the same palette.
                Common.CustomColors = colorDialog.CustomColors;
            }
        }

        private void bgdColorEn_CheckedChanged(object sender, EventArgs e)
        {
            cmdBackColor.Enabled = bgdColorEn.Checked;
            // Unchecking only greys the preview; the button keeps its colour, so OK still saves it
            // as back_color with back_enable false.
            textEdit.SetBackColor(cmdBackColor.Enabled ? cmdBackColor.BackColor : Color.LightGray);
        }

        private void OkBtnClick(object sender, EventArgs e)
        {
            parList["text"] = textEdit.GetText();
            parList["font-family"] = textEdit.GetFontFamily();
            parList["font-style"] = textEdit.GetFontStyle();
            parList["font-weight"] = textEdit.GetFontWeight();
            parList["font-size"] = textEdit.GetFontSize();
            parList["color"] = textEdit.GetFontColor();
            parList["align"] = textEdit.GetFontAlign();
            // Saved as an HTML colour string, the same form the constructor parses with FromHtml.
            parList["back_color"] = ColorTranslator.ToHtml(cmdBackColor.BackColor);
            parList["back_enable"] = bgdColorEn.Checked;

            this.Close();
        }

        private void CancBtnClick(object sender, EventArgs e)
        {
            // Leaves parList untouched, so the caller keeps the values it passed in.
            this.Close();
        }
    }
}
