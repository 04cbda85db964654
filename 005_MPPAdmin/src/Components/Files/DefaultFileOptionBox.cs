using System;
using System.Windows.Forms;

namespace MPPAdmin.Components.Files
{
    /// <summary>
    /// Asks which kind of file becomes the default screen; SelDefaultFile gets its index into
    /// FileLoad's buttons (0 video, 1 pdf, 2 image slideshow, 3 link) once the box has closed.
    /// </summary>
    public partial class DefaultFileOptionBox : Form
    {
        public event Common.Common.IntNotifyDelegate SelDefaultFile;

        public DefaultFileOptionBox()
        {
            InitializeComponent();
        }

        private void TypeBtnClick(object sender, EventArgs e)
        {
            int type = Array.IndexOf(new[] { type0, type1, type2, type3 }, sender);
            Close();
            SelDefaultFile?.Invoke(type);
        }
    }
}
