/*
 * Shows a file list filtered by a type selector and tracks one chosen file, warning when a
 * requested file is missing. Changing the type through the selector or SelFileType reloads the
 * list, and SelectFile checks the name against the current type before selecting it.
 */
using System;
using System.IO;
using System.Windows.Forms;
using MPPAdmin.Common;


namespace MPPAdmin.Components.Files
{
    public partial class SingleFileSelector : UserControl
    {
        private int selFileType;

        /// <summary>
        /// Sets the type, moves the selector to it and reloads the list.
        /// </summary>
        public int SelFileType {
            get { return selFileType; }
            set
            {
                selFileType = value;
                selector.CurrValue = value;
                Updatevalues();
            }
        }

        private string selFileName;

        /// <summary>
        /// Reads the list's current selection rather than selFileName; writing goes through
        /// SelectFile.
        /// </summary>
        public string SelFileName
        {
            get => fileList.CurrSelectedFile;
            set => SelectFile(value);
        }

        public SingleFileSelector()
        {
            InitializeComponent();
            selector.NewFileTypeSelectEvent += new Common.Common.IntNotifyDelegate(SelectorEventHandler);
            // The context menu is turned off, so the list serves only for choosing.
            fileList.DisableContextMenu();
            selFileType = 0;
            selFileName = "";
            fileList.CurrFileType = selFileType;
            fileList.DoubleClickEvent += new Common.Common.StringNotifyDelegate(DoubleClickEventHandler);
        }

        public void Updatevalues()
        {
            fileList.UpdateValues();
        }

        /// <summary>
        /// An empty string clears the selection and hides the warning. Otherwise only the file name
        /// is checked under selFileType: a found file is selected, a missing one clears the
        /// selection and shows the no-file icon and label.
        /// </summary>
        public void SelectFile(string file)
        {

            if (file.Equals(""))
            {
                selFileName = "";
                fileList.SelectFile("");
                noFileIcon.Visible = false;
                noFileLabel.Visible = false;
            }
            else
            {
                bool exists = Common.Common.CheckFileExists(Path.GetFileName(file), selFileType);

                if (exists)
                {
                    selFileName = file;
                    fileList.SelectFile(file);
                }
                else
                {
                    selFileName = "";
                    fileList.SelectFile("");
                }
                noFileIcon.Visible = !exists;
                noFileLabel.Visible = !exists;
            }
        }

        /// <summary>
        /// Called when the user picks another type; the list switches to it and reloads.
        /// </summary>
        private void SelectorEventHandler(int value)
        {
            selFileType = value;
            fileList.CurrFileType = selFileType;
            fileList.UpdateValues();
        }

        private void DoubleClickEventHandler(string value) { }
    }
}
