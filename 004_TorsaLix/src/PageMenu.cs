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
    public class PageMenu : UserControl
    {
        private PageProperty page = new PageProperty();
        private PageEditor editor;
        private bool pwdStatus = true;
        private readonly Label cmpLabel = new Label();
        private readonly TextBox nameBox = new TextBox();
        private readonly NumericUpDown durationBox = new NumericUpDown();
        private readonly Button bgdColorBtn = new Button(), saveBtn = new Button(), closeBtn = new Button();
        private readonly FlowLayoutPanel palette = new FlowLayoutPanel();
        private readonly ColorDialog colorDialog = new ColorDialog();

        public event Common.PageOperation PageOpEvent;

        public bool IsEdited { get; set; }

        public PageMenu()
        {
            Dock = DockStyle.Fill;
            // the size the anchors below are laid out against (the tab page is narrower and taller)
            Size = new Size(245, 465);
            cmpLabel.SetBounds(5, 5, 230, 20);
            nameBox.Name = "nameBox";
            nameBox.SetBounds(5, 30, 230, 22);
            nameBox.Anchor = bgdColorBtn.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            nameBox.TextChanged += (s, e) => IsEdited = true;
            Label durLabel = new Label { Text = Properties.Resources.stringDuration + " (" + Properties.Resources.stringSec + ")" };
            durLabel.SetBounds(5, 60, 120, 20);
            durationBox.SetBounds(130, 58, 105, 22);
            durationBox.Maximum = 86400;
            durationBox.ValueChanged += (s, e) => IsEdited = true;
            bgdColorBtn.Name = "bgdColorBtn";
            bgdColorBtn.Text = Properties.Resources.stringFixedBgd;
            bgdColorBtn.SetBounds(5, 88, 230, 26);
            bgdColorBtn.Click += BgdColorClick;
            palette.SetBounds(5, 122, 235, 300);
            palette.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            palette.AutoScroll = true;
            palette.BorderStyle = BorderStyle.FixedSingle;
            // every widget class (derived directly from Iu) of this program
            foreach (Type t in typeof(Iu).Assembly.GetTypes().Where(t => t.BaseType == typeof(Iu)).OrderBy(t => t.Name))
                palette.Controls.Add(PaletteButton(t));
            saveBtn.Name = "saveBtn";
            saveBtn.Text = "Save";
            saveBtn.SetBounds(5, 430, 90, 26);
            saveBtn.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            saveBtn.Click += (s, e) => PageOpEvent("Save", CollectData());
            closeBtn.Name = "closeBtn";
            closeBtn.Text = "Close";
            closeBtn.SetBounds(100, 430, 90, 26);
            closeBtn.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            closeBtn.Click += (s, e) => PageOpEvent("Close", null);
            Controls.AddRange(new Control[] { cmpLabel, nameBox, durLabel, durationBox, bgdColorBtn, palette, saveBtn, closeBtn });
        }

        public void Initialize(PageProperty pageProp, PageEditor pageEditor, string campaignFile, bool enabled)
        {
            page = pageProp;
            editor = pageEditor;
            cmpLabel.Text = campaignFile;
            nameBox.Text = page.name;
            durationBox.Value = Math.Max(0, Math.Min(page.duration, 86400));
            bgdColorBtn.BackColor = editor.Canvas.BgdColor;
            IsEdited = false;
            Enabled = enabled;
            SetPrivilege(pwdStatus);
        }

        /// <summary>The page as edited: this menu's fields and the editor's canvas.</summary>
        public PageProperty CollectData()
        {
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
            Iu sample = (Iu)Activator.CreateInstance(t);
            Button b = new Button { Name = t.Name, Size = new Size(70, 70), Text = t.Name, TextAlign = ContentAlignment.BottomCenter };
            if (sample.BackgroundImage != null) b.BackgroundImage = new Bitmap(sample.BackgroundImage, 64, 48);
            b.BackgroundImageLayout = ImageLayout.Center;
            sample.Dispose();
            b.Click += (s, e) =>
            {
                editor.Canvas.DrawingIuType = t;
                foreach (Control c in palette.Controls) c.BackColor = c == b ? Color.LightSkyBlue : SystemColors.Control;
            };
            b.MouseMove += (s, e) =>
            {
                if (e.Button == MouseButtons.Left && pwdStatus) b.DoDragDrop(new DataObject(t.FullName, t.FullName), DragDropEffects.Copy);
            };
            return b;
        }

        private void BgdColorClick(object sender, EventArgs e)
        {
            colorDialog.Color = editor.Canvas.BgdColor;
            colorDialog.CustomColors = Common.CustomColors;
            if (colorDialog.ShowDialog() != DialogResult.OK) return;
            Common.CustomColors = colorDialog.CustomColors;
            editor.Canvas.BgdColor = bgdColorBtn.BackColor = colorDialog.Color;
            IsEdited = true;
        }
    }
}
