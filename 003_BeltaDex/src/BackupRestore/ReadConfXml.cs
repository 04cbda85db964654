/*
 * Checks that a chosen XML file and the connected unit match, then replays the file into the unit
 * one element at a time. LoadButtonClick parses the file and rejects any root other than
 * BeltaDexConfig. It then runs GETVERSION and compares the unit's input and output types with the
 * root's attributes. Only after both checks does it hand the root to Load, which walks the
 * elements in file order. Load resets each Channel before sending that channel's children, and
 * stops at the first element the unit refuses.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using BeltaDex.Common;
using BeltaDex.Configuration;
using BeltaDex.Properties;
using BrariLio.Command;

namespace BeltaDex.BackupRestore
{
    /// <summary>
    /// Loads into the unit a configuration saved by WriteConfXml: each element goes back with the
    /// RESTORE command of its name (Input with RESTOREINPUT, ServiceAdd with RESTORESERVICEADD,
    /// ServiceEnd with RESTORESERVICEEND, ...); each output channel's services are cleared first
    /// (SETSERVICERESET), so that it holds the saved ones alone. The file must come from a unit
    /// with the same inputs and outputs. What the connected unit's release lacks (the bools given
    /// to the constructor) is not sent. OperationResult tells whether all of it was loaded.
    /// </summary>
    public class ReadConfXml : Form
    {
        /// <summary>
        /// Release features of the connected unit; Skipped uses the first four to drop whole
        /// elements, while dcss is used in Restore to trim a field from an element that is still
        /// sent.
        /// </summary>
        private readonly bool parental, customSerId, forceTableVer, providerName, dcss;
        private ComponentResourceManager resources;

        private IContainer components;
        private Label fileLabel;
        private TextBox fileBox;
        private Button browseButton;
        private ProgressBar progressBar;
        private Button loadButton;
        private Button cancButton;

        public bool OperationResult { get; private set; }

        public ReadConfXml(bool parental, bool customSerId, bool forceTableVer, bool providerName, bool dcss)
        {
            InitializeComponent();
            // Icon comes from the vendor table entry picked by Config.VendorCode.
            Icon = ConfigTable.vendorList[Config.VendorCode].IcoName;
            this.parental = parental;
            this.customSerId = customSerId;
            this.forceTableVer = forceTableVer;
            this.providerName = providerName;
            this.dcss = dcss;
        }

        /// <summary>
        /// True for an element whose feature the unit lacks; element names not listed here are
        /// never skipped.
        /// </summary>
        private bool Skipped(XElement item)
        {
            switch (item.Name.LocalName)
            {
                case "ParentalRatingList": return !parental;
                case "ServiceNameList": return !customSerId;
                case "TableVersion": return !forceTableVer;
                case "ProviderNameList": return !providerName;
                default: return false;
            }
        }

        /// <summary>Sends one element with its RESTORE command; false when the unit refuses it.</summary>
        private bool Restore(XElement item)
        {
            // The element name selects the command class by reflection, so an element named
            // ServiceAdd becomes RestoreServiceAdd from the command assembly; an unknown name
            // throws XmlException, which LoadButtonClick turns into a failed load.
            Type type = typeof(RestoreInput).Assembly.GetType("BrariLio.Command.Restore" + item.Name.LocalName);
            if (type == null)
                throw new XmlException(item.Name.LocalName);
            string text = item.Value;
            // A satellite input saved with its DCSS field goes to a unit without DCSS without it.
            if (item.Attribute("dcss") != null && !dcss)
                text = text.Substring(0, text.LastIndexOf(','));
            // Needs a parameterless constructor on every Restore class the file can name.
            Command restore = (Command)Activator.CreateInstance(type);
            // RestoreServiceEnd takes its text in Ch_source; every other command takes it in
            // CommandString.
            type.GetProperty(type == typeof(RestoreServiceEnd) ? "Ch_source" : "CommandString").SetValue(restore, text);
            return Run(restore);
        }

        /// <summary>
        /// ExecuteCommand is true on success; on failure the command's Generated_error is logged
        /// under "ReadConfXml" before returning false.
        /// </summary>
        private static bool Run(Command command)
        {
            if (Command.ExecuteCommand(command))
                return true;
            ErrorManager.ErrorMgt(command.Generated_error, "ReadConfXml");
            return false;
        }

        private bool Load(XElement root)
        {
            // Counts top-level elements only, so a Channel is one step however many children it
            // holds.
            progressBar.Maximum = root.Elements().Count();
            foreach (XElement item in root.Elements())
            {
                // The step comes before sending, so the bar also advances for skipped and failing
                // elements.
                progressBar.PerformStep();
                if (item.Name.LocalName != "Channel")
                {
                    if (!Skipped(item) && !Restore(item))
                        return false;
                    continue;
                }
                // Clearing the channel's services before its children run makes the restored
                // ServiceAdd entries replace the unit's list, not join it; the ch attribute is the
                // one WriteConfXml wrote.
                if (!Run(new SetServiceReset { Ch = (string)item.Attribute("ch") }))
                    return false;
                // The first refused child stops the whole load, and elements already sent stay in
                // the unit.
                foreach (XElement setting in item.Elements().Where(x => !Skipped(x)))
                    if (!Restore(setting))
                        return false;
            }
            return true;
        }

        private void BrowseButtonClick(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog { Filter = "XML (*.xml)|*.xml" })
                if (dialog.ShowDialog() == DialogResult.OK)
                    fileBox.Text = dialog.FileName;
        }

        private void FileBoxTextChanged(object sender, EventArgs e)
        {
            // Load is only possible with a path that is not blank after trimming.
            loadButton.Enabled = fileBox.Text.Trim().Length > 0;
        }

        private void LoadButtonClick(object sender, EventArgs e)
        {
            XElement root;
            try
            {
                // A wrong root name is raised as XmlException, so it gets the same message as a
                // malformed file.
                root = XDocument.Load(fileBox.Text.Trim()).Root;
                if (root.Name != "BeltaDexConfig")
                    throw new XmlException(root.Name.LocalName);
            }
            catch (Exception ex) when (ex is XmlException || ex is System.IO.IOException || ex is UnauthorizedAccessException)
            {
                MessageBox.Show(resources.GetString("msgFileNotValid"), Resources.captionAttention, MessageBoxButtons.OK);
                return;
            }
            GetVersion version = new GetVersion();
            if (!Run(version))
            {
                MessageBox.Show(Resources.msgCommandFail, Resources.captionAttention, MessageBoxButtons.OK);
                return;
            }
            // The types are compared as comma-joined strings, the format WriteConfXml writes, so
            // counts and order must match exactly.
            if ((string)root.Attribute("Input_type") != string.Join(",", version.Input_type) || (string)root.Attribute("Output_type") != string.Join(",", version.Output_type))
            {
                MessageBox.Show(resources.GetString("msgOtherUnit"), Resources.captionAttention, MessageBoxButtons.OK);
                return;
            }
            UseWaitCursor = true;
            progressBar.Value = 0;
            bool loaded;
            try
            {
                // An XmlException from Restore (an unknown element) counts as a failed load, not a
                // crash.
                loaded = Load(root);
            }
            catch (XmlException)
            {
                loaded = false;
            }
            UseWaitCursor = false;
            // Read by the caller after the form closes; true only when every element was sent.
            OperationResult = loaded;
            MessageBox.Show(loaded ? resources.GetString("msgLoaded") : Resources.msgCommandFail, loaded ? Resources.captionMessage : Resources.captionAttention, MessageBoxButtons.OK);
            Close();
        }

        private void CancButtonClick(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            resources = new ComponentResourceManager(typeof(ReadConfXml));
            fileLabel = new Label();
            fileBox = new TextBox();
            browseButton = new Button();
            progressBar = new ProgressBar();
            loadButton = new Button();
            cancButton = new Button();
            SuspendLayout();
            resources.ApplyResources(fileLabel, "fileLabel");
            fileLabel.Name = "fileLabel";
            resources.ApplyResources(fileBox, "fileBox");
            fileBox.Name = "fileBox";
            fileBox.TextChanged += new EventHandler(FileBoxTextChanged);
            resources.ApplyResources(browseButton, "browseButton");
            browseButton.Name = "browseButton";
            browseButton.Click += new EventHandler(BrowseButtonClick);
            resources.ApplyResources(progressBar, "progressBar");
            progressBar.Name = "progressBar";
            progressBar.Step = 1;
            resources.ApplyResources(loadButton, "loadButton");
            loadButton.Enabled = false;
            loadButton.Name = "loadButton";
            loadButton.Click += new EventHandler(LoadButtonClick);
            resources.ApplyResources(cancButton, "cancButton");
            cancButton.Name = "cancButton";
            cancButton.Click += new EventHandler(CancButtonClick);
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(fileLabel);
            Controls.Add(fileBox);
            Controls.Add(browseButton);
            Controls.Add(progressBar);
            Controls.Add(loadButton);
            Controls.Add(cancButton);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ReadConfXml";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
