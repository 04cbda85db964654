/*
 * Radio buttons pick a file kind; the checked button's Name becomes SelectedKind and is sent
 * through KindSelected.
 */
using System;
using System.Windows.Forms;

namespace TorsaLix
{
    /// <summary>Chooses which of the player's file folders (SSHFileList kinds) the manager shows.</summary>
    public partial class FileMgrMenu : UserControl
    {
        public event Common.StringMsg KindSelected;

        /// <summary>
        /// Holds the first kind until any button fires.
        /// </summary>
        public string SelectedKind { get; private set; } = SSHFileList.Kinds[0];

        public FileMgrMenu()
        {
            InitializeComponent();
            Dock = DockStyle.Fill;
            image.Text = Properties.Resources.stringImageFile;
            video.Text = Properties.Resources.stringVideoFile;
            pdf.Text = Properties.Resources.stringPdfFile;
        }

        /// <summary>Each button's name is its kind.</summary>
        private void KindCheckedChanged(object sender, EventArgs e)
        {
            // A switch raises CheckedChanged on both the old and the new button; only the newly
            // checked one is reported.
            if (!((RadioButton)sender).Checked) return;
            SelectedKind = ((RadioButton)sender).Name;
            if (KindSelected != null) KindSelected(SelectedKind);
        }

        public void Initialize(bool enabled)
        {
            Enabled = enabled;
        }
    }
}
