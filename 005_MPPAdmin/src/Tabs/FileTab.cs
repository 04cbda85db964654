using System.Collections.Generic;
using System.Windows.Forms;
using MPPAdmin.Components;
using MPPAdmin.Components.Files;

namespace MPPAdmin.Tabs
{
    /// <summary>
    /// The file tab: FileLoad to convert and send files, and the device's files of the chosen type.
    /// FullFileList keeps the device's file names of each type (video, pdf, image slideshow, link).
    /// </summary>
    public class FileTab : UserControl
    {
        private readonly FileLoad fileLoad;
        private readonly FileTypeSelector selector;
        private readonly FileList fileList;

        public List<List<string>> FullFileList { get; } = new List<List<string>>() { new List<string>(), new List<string>(), new List<string>(), new List<string>() };

        /// <summary>shows FileLoad's recovery button</summary>
        public bool IsRecovery
        {
            get => fileLoad.IsRecovery;
            set => fileLoad.IsRecovery = value;
        }

        public FileTab()
        {
            fileList = new FileList() { Dock = DockStyle.Fill };
            selector = new FileTypeSelector() { Dock = DockStyle.Top, Height = 40 };
            fileLoad = new FileLoad() { Dock = DockStyle.Top };
            Controls.Add(fileList);
            Controls.Add(selector);
            Controls.Add(fileLoad);
            selector.NewFileTypeSelectEvent += type =>
            {
                fileList.CurrFileType = type;
                fileList.UpdateValues();
            };
            fileLoad.NewFileAddedEvent += type => UpdateValues();
        }

        public void Initialize(bool isRemote)
        {
            fileLoad.Initialize(isRemote);
            UpdateValues();
        }

        /// <summary>reads the device's file lists again</summary>
        public void UpdateValues()
        {
            for (int type = 0; type < FullFileList.Count; type++)
                FullFileList[type] = Common.Common.GetFileNames(type);
            fileList.UpdateValues();
        }
    }
}
