/*
 * Lays out four button-styled radio buttons in one row of equal columns, each showing FileList's
 * icon for its type index. The only state is currValue, which the buttons' CheckedChanged handler
 * stores. A click and the CurrValue setter therefore both pass through that handler and raise
 * NewFileTypeSelectEvent.
 */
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
                // Setting the current value again raises no event. Any other value checks its
                // button, the other buttons in the group uncheck, and the handler stores the
                // value.
                if (value == currValue)
                    return;
                buttons[value].Checked = true;
            }
        }

        public FileTypeSelector()
        {
            TableLayoutPanel layout = new TableLayoutPanel() { Dock = DockStyle.Fill, ColumnCount = typeName.Length, RowCount = 1 };
            for (int i = 0; i < typeName.Length; i++)
            {
                // The loop variable is copied because a for loop shares one variable, and a lambda
                // capturing it would see 4.
                int type = i;
                // Button 0 starts checked, matching currValue's default 0. Its handler is attached
                // afterwards, so construction raises no event.
                buttons[i] = new RadioButton()
                {
                    Appearance = Appearance.Button,
                    Text = typeName[i],
                    Image = Properties.Resources.ResourceManager.GetObject(FileList.iconName[i]) as Image,
                    TextImageRelation = TextImageRelation.ImageBeforeText,
                    Dock = DockStyle.Fill,
                    Margin = new Padding(1),
                    Checked = i == 0
                };
                buttons[i].CheckedChanged += (s, e) =>
                {
                    // CheckedChanged also fires on the button losing its check, so only the newly
                    // checked button reports.
                    if (!buttons[type].Checked)
                        return;
                    currValue = type;
                    NewFileTypeSelectEvent?.Invoke(type);
                };
                layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f / typeName.Length));
                layout.Controls.Add(buttons[i], i, 0);
            }
            Controls.Add(layout);
        }
    }
}
