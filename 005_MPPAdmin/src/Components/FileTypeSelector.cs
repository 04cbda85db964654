using System.Drawing;
using System.Windows.Forms;

namespace MPPAdmin.Components
{
    /// <summary>
    /// A row of buttons, one per file type (video, pdf, image slideshow, link); choosing one, by
    /// click or through CurrValue, raises NewFileTypeSelectEvent with the type.
    /// </summary>
    public class FileTypeSelector : UserControl
    {
        public event Common.Common.IntNotifyDelegate NewFileTypeSelectEvent;

        private static readonly string[] typeName = { "Video", "PDF", "Images", "Link" };
        private readonly RadioButton[] buttons = new RadioButton[typeName.Length];
        private int currValue;

        public int CurrValue
        {
            get => currValue;
            set
            {
                if (value == currValue)
                    return;
                buttons[value].Checked = true;
            }
        }

        public FileTypeSelector()
        {
            FlowLayoutPanel layout = new FlowLayoutPanel() { Dock = DockStyle.Fill, WrapContents = false };
            for (int i = 0; i < typeName.Length; i++)
            {
                int type = i;
                buttons[i] = new RadioButton()
                {
                    Appearance = Appearance.Button,
                    Text = typeName[i],
                    Image = Properties.Resources.ResourceManager.GetObject(FileList.iconName[i]) as Image,
                    ImageAlign = ContentAlignment.MiddleLeft,
                    TextAlign = ContentAlignment.MiddleRight,
                    Size = new Size(90, 32),
                    Checked = i == 0
                };
                buttons[i].CheckedChanged += (s, e) =>
                {
                    if (!buttons[type].Checked)
                        return;
                    currValue = type;
                    NewFileTypeSelectEvent?.Invoke(type);
                };
                layout.Controls.Add(buttons[i]);
            }
            Controls.Add(layout);
        }
    }
}
