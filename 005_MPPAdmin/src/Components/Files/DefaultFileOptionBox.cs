using System.Drawing;
using System.Windows.Forms;

namespace MPPAdmin.Components.Files
{
    /// <summary>
    /// Asks which kind of file becomes the default screen; SelDefaultFile gets its index into
    /// FileLoad's buttons (0 video, 1 pdf, 2 image slideshow, 3 link) once the box has closed.
    /// </summary>
    public class DefaultFileOptionBox : Form
    {
        public event Common.Common.IntNotifyDelegate SelDefaultFile;

        private static readonly string[] typeName = { "Video", "PDF", "Images", "Link" };

        public DefaultFileOptionBox()
        {
            Text = "Default screen";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(4 * 100 + 20, 100);
            for (int i = 0; i < typeName.Length; i++)
            {
                int type = i;
                Button btn = new Button()
                {
                    Name = "type" + i,
                    Text = typeName[i],
                    Image = Properties.Resources.ResourceManager.GetObject(FileList.iconName[i]) as Image,
                    TextImageRelation = TextImageRelation.ImageAboveText,
                    Bounds = new Rectangle(10 + i * 100, 10, 96, 80)
                };
                btn.Click += (s, e) =>
                {
                    Close();
                    SelDefaultFile?.Invoke(type);
                };
                Controls.Add(btn);
            }
        }
    }
}
