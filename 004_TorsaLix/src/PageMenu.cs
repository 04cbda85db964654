/*
 * Edits the open page's name, duration and background colour and offers every widget class as a
 * palette button. Initialize must run before use: it binds the menu to a page and a PageEditor.
 * That editor's canvas receives the chosen widget type, the dragged type name and the colour. Save
 * sends CollectData's result, the menu fields merged with PageEditor.FillPage, through
 * PageOpEvent; Close sends null.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TorsaLix
{
    /// <summary>
    /// The open page's properties (name, duration, background colour) and the widget palette:
    /// a click on a widget sets the canvas's DrawingIuType (then drag a rectangle on the
    /// canvas), dragging it drops a widget onto the canvas. Save and Close raise PageOpEvent.
    /// </summary>
    public partial class PageMenu : UserControl
    {
        private PageProperty page = new PageProperty();
        private PageEditor editor;
        /// <summary>
        /// Editing privilege, kept so that Initialize can apply it again and palette drags can
        /// check it.
        /// </summary>
        private bool pwdStatus = true;

        public event Common.PageOperation PageOpEvent;

        public bool IsEdited { get; set; }

        public PageMenu()
        {
            InitializeComponent();
            Dock = DockStyle.Fill;
            durLabel.Text = Properties.Resources.stringDuration + " (" + Properties.Resources.stringSec + ")";
            bgdColorBtn.Text = Properties.Resources.stringFixedBgd;
            // every widget class (derived directly from Iu) of this program
            foreach (Type t in typeof(Iu).Assembly.GetTypes().Where(t => t.BaseType == typeof(Iu)).OrderBy(t => t.Name))
                palette.Controls.Add(PaletteButton(t));
        }

        private void FieldChanged(object sender, EventArgs e)
        {
            IsEdited = true;
        }

        private void SaveBtnClick(object sender, EventArgs e)
        {
            PageOpEvent("Save", CollectData());
        }

        private void CloseBtnClick(object sender, EventArgs e)
        {
            PageOpEvent("Close", null);
        }

        public void Initialize(PageProperty pageProp, PageEditor pageEditor, string campaignFile, bool enabled)
        {
            page = pageProp;
            editor = pageEditor;
            cmpLabel.Text = campaignFile;
            nameBox.Text = page.name;
            // Clamped to the box's range of 0 to 86400, since a value outside it would throw:
            // 90000 loads as 86400 and -5 as 0.
            durationBox.Value = Math.Max(0, Math.Min(page.duration, 86400));
            bgdColorBtn.BackColor = editor.Canvas.BgdColor;
            // Reset after the fields are set, because setting nameBox and durationBox may fire
            // FieldChanged.
            IsEdited = false;
            Enabled = enabled;
            SetPrivilege(pwdStatus);
        }

        /// <summary>The page as edited: this menu's fields and the editor's canvas.</summary>
        public PageProperty CollectData()
        {
            // Only id is taken from the loaded page; everything else comes from the fields and the
            // editor's canvas.
            PageProperty p = new PageProperty { id = page.id, name = nameBox.Text, duration = (int)durationBox.Value };
            editor.FillPage(p);
            return p;
        }

        public void SetPrivilege(bool pwStatus)
        {
            pwdStatus = pwStatus;
            saveBtn.Enabled = pwStatus;
        }

        private Control PaletteButton(Type t)
        {
            // A throwaway instance lends its default background picture, scaled to 64 by 48, and
            // is then disposed.
            Iu sample = (Iu)Activator.CreateInstance(t);
            Button b = new Button { Name = t.Name, Size = new Size(70, 70), Text = t.Name, TextAlign = ContentAlignment.BottomCenter };
            if (sample.BackgroundImage != null) b.BackgroundImage = new Bitmap(sample.BackgroundImage, 64, 48);
            b.BackgroundImageLayout = ImageLayout.Center;
            sample.Dispose();
            b.Click += (s, e) =>
            {
                editor.Canvas.DrawingIuType = t;
                // Highlights only the clicked button.
                foreach (Control c in palette.Controls) c.BackColor = c == b ? Color.LightSkyBlue : SystemColors.Control;
            };
            b.MouseMove += (s, e) =>
            {
                // A drag starts only with the left button and the privilege. The data carries the
                // type's full name under a format of the same name.
                if (e.Button == MouseButtons.Left && pwdStatus) b.DoDragDrop(new DataObject(t.FullName, t.FullName), DragDropEffects.Copy);
            };
            return b;
        }

        private void BgdColorClick(object sender, EventArgs e)
        {
            colorDialog.Color = editor.Canvas.BgdColor;
            colorDialog.CustomColors = Common.CustomColors;
            if (colorDialog.ShowDialog() != DialogResult.OK) return;
            // The custom colours are kept in Common for the next colour dialog.
            Common.CustomColors = colorDialog.CustomColors;
            editor.Canvas.BgdColor = bgdColorBtn.BackColor = colorDialog.Color;
            // Sets this menu's own flag, which is separate from PageEditor.IsEdited.
            IsEdited = true;
        }
    }
}
