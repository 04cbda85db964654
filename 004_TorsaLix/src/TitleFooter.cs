using System.Drawing;
using System.Windows.Forms;

namespace TorsaLix
{
    /// <summary>
    /// The title bar at the top of a page: shown when TextEnable, with its text; Resetvalues
    /// puts the default text back.
    /// </summary>
    public class Title : Label
    {
        protected virtual string DefaultText { get { return Properties.Resources.stringAddTitle; } }

        public Title(bool enable, string text)
        {
            TextEnable = enable;
            BackColor = Color.FromArgb(200, Color.SteelBlue);
            ForeColor = Color.White;
            TextAlign = ContentAlignment.MiddleCenter;
            Text = string.IsNullOrEmpty(text) ? DefaultText : text;
        }

        public bool TextEnable { get; set; }

        public void Resetvalues()
        {
            TextEnable = false;
            Text = DefaultText;
        }
    }

    /// <summary>The footer bar at the bottom of a page (a text line), as Title.</summary>
    public class Footer : Title
    {
        protected override string DefaultText { get { return Properties.Resources.footerTextDescr; } }

        public Footer(bool enable, string text) : base(enable, text)
        {
        }
    }
}
