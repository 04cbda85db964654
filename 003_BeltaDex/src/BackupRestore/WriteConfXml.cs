/*
 * Reads the unit's configuration through GET commands and writes it as one XML document.
 * Initialize must run first, because ReadConfiguration sizes its loops from the arrays it stores.
 * SaveButtonClick resets noAnswer and builds the tree through ReadConfiguration and ReadChannel.
 * Both go through Add, which sends one GET and turns its reply into an element. Run sets noAnswer
 * when a GET gets no reply. SaveButtonClick then writes the file only if noAnswer is still false.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using BeltaDex.Common;
using BeltaDex.Configuration;
using BeltaDex.Properties;
using BrariLio.Command;

namespace BeltaDex.BackupRestore
{
    /// <summary>
    /// Saves the unit's whole configuration to an XML file that ReadConfXml loads back. Each
    /// element holds the GetXmlString of one GET command and is named after the RESTORE command
    /// that sends it back (Input for RESTOREINPUT, ServiceAdd for RESTORESERVICEADD, ...): the
    /// settings, the inputs, then one Channel element per output channel (its output, NIT, table
    /// versions, services, LCN or table list, decrypt list, names, ratings, provider names; the
    /// optional ones only when the unit's release has them), the output VLAN and the CAMs. A GET
    /// the unit refuses (a setting it lacks) is left out. The root keeps the unit's input and
    /// output types, which ReadConfXml checks.
    /// </summary>
    public class WriteConfXml : Form
    {
        /// <summary>
        /// Input type codes as strings, matched in ReadConfiguration's switch.
        /// </summary>
        private string[] inType;
        private string[] outTypeCode;
        private byte[] outType;
        private byte[] chPerOut;
        private byte numCam;
        private bool parental, customSerId, forceTableVer, providerName;
        /// <summary>
        /// Set by Run when a GET gets no reply at all; reset at each save.
        /// </summary>
        private bool noAnswer;
        private ComponentResourceManager resources;

        private IContainer components;
        private Label fileLabel;
        private TextBox fileBox;
        private Button browseButton;
        private ProgressBar progressBar;
        private Button saveButton;
        private Button cancButton;

        public WriteConfXml()
        {
            InitializeComponent();
            Icon = ConfigTable.vendorList[Config.VendorCode].IcoName;
        }

        /// <summary>
        /// inType and outTypeCode are GETVERSION's Input_type and Output_type; outType and chPerOut
        /// each output's type and channel count (its low and high nibble).
        /// </summary>
        public void Initialize(string[] inType, string[] outTypeCode, byte[] outType, byte[] chPerOut, byte numCam, bool parental, bool customSerId, bool forceTableVer, bool providerName)
        {
            // Until Initialize is called these arrays are null, so it must run before the form is
            // shown.
            this.inType = inType;
            this.outTypeCode = outTypeCode;
            this.outType = outType;
            this.chPerOut = chPerOut;
            this.numCam = numCam;
            this.parental = parental;
            this.customSerId = customSerId;
            this.forceTableVer = forceTableVer;
            this.providerName = providerName;
        }

        /// <summary>
        /// Runs get and adds an element name with its xml text; nothing when the unit refuses it
        /// (an ERROR reply). No reply at all (the link is lost) marks the whole reading failed.
        /// </summary>
        private bool Run(Command get)
        {
            if (Command.ExecuteCommand(get))
                return true;
            ErrorManager.ErrorMgt(get.Generated_error, "WriteConfXml");
            // A failure whose Generated_error_code is "NONE" is taken as no reply; the |= keeps
            // the flag once set.
            noAnswer |= get.Generated_error_code == "NONE";
            return false;
        }

        /// <summary>
        /// Adds the element only when the GET succeeded and the xml selector returned non-null
        /// text.
        /// </summary>
        private void Add<T>(XContainer to, string name, T get, Func<T, string> xml) where T : Command
        {
            if (!Run(get))
                return;
            string text = xml(get);
            if (text != null)
                to.Add(new XElement(name, text));
        }

        private XElement ReadConfiguration()
        {
            // Comma-joined type codes, the exact strings ReadConfXml compares with GETVERSION.
            XElement root = new XElement("BeltaDexConfig", new XAttribute("Input_type", string.Join(",", inType)), new XAttribute("Output_type", string.Join(",", outTypeCode)));
            // Steps are taken once per input, per output channel and per CAM; e.g. 2 inputs,
            // chPerOut {4,2} and 1 CAM give 2+6+1+1 = 10.
            progressBar.Maximum = inType.Length + chPerOut.Sum(x => x) + numCam + 1;
            Add(root, "Config", new GetConfig(), c => c.GetXmlString());
            // The step sits in the loop increment, so inputs of unknown codes also advance the
            // bar.
            for (int i = 0; i < inType.Length; i++, progressBar.PerformStep())
                switch (inType[i])
                {
                    case "1":
                    case "5":
                        Add(root, "Input", new DVBTGetInput(i), c => c.GetXmlString());
                        break;
                    case "2":
                    case "4":
                    case "7":
                        // When DCSS is on, the last Input element is marked dcss="1" so
                        // ReadConfXml can strip that field for a unit without DCSS.
                        bool dcss = SwEnableActivateFeature.EnableDcssOpt;
                        Add(root, "Input", new DVBSGetInput(i, dcss), c => c.GetXmlString());
                        if (dcss)
                            root.Elements("Input").Last().SetAttributeValue("dcss", "1");
                        Add(root, "Multistream", new GetMultistream(i), c => c.GetXmlString());
                        Add(root, "T2Mi", new GetT2Mi(i), c => c.GetXmlString());
                        break;
                    case "3":
                        Add(root, "Input", new IPGetInput(i), c => c.GetXmlString());
                        break;
                }
            // ch numbers channels across all outputs: outputs with 4 and 2 channels give 0-3 and
            // 4-5.
            int ch = 0;
            for (int o = 0; o < outType.Length; o++)
                for (int k = 0; k < chPerOut[o]; k++, ch++, progressBar.PerformStep())
                    root.Add(ReadChannel(ch, outType[o]));
            // The VLAN is read only when some output has type 5.
            if (outType.Contains((byte)5))
                Add(root, "OutputVLan", new GetOutputVLan(), c => c.GetXmlString());
            for (int cam = 0; cam < numCam; cam++, progressBar.PerformStep())
                Add(root, "FlexCam", new GetFlexCam(cam), c => c.GetXmlString());
            return root;
        }

        /// <summary>One output channel; type 1 DVB-T, 3 DVB-C, 5 IP (a table list in place of LCNs), 6 ASI.</summary>
        private XElement ReadChannel(int ch, byte type)
        {
            // ReadConfXml reads this ch attribute to reset the channel's services.
            XElement channel = new XElement("Channel", new XAttribute("ch", ch));
            switch (type)
            {
                case 1:
                    Add(channel, "Output", new DVBTGetOutput(ch), c => c.GetXmlString());
                    break;
                case 3:
                    Add(channel, "Output", new DVBCGetOutput(ch), c => c.GetXmlString());
                    break;
                case 5:
                    Add(channel, "Output", new IPGetOutput { Channel = ch.ToString() }, c => c.GetXmlString());
                    Add(channel, "Program", new GetProgram(ch), c => c.GetXmlString());
                    Add(channel, "OutputOverride", new GetOutputOverride(ch), c => c.GetXmlString());
                    break;
                case 6:
                    Add(channel, "Output", new ASIGetOutput(ch), c => c.GetXmlString());
                    break;
            }
            // Sent for every type, including a type with no Output element.
            Add(channel, "Nit", new GetNit(ch), c => c.GetXmlString());
            if (forceTableVer)
                Add(channel, "TableVersion", new GetTableVersion(ch), c => c.GetXmlString());
            Add(channel, "ServiceBeforeAfterText", new GetServiceBeforeAfterText(ch), c => c.GetXmlString());
            GetServiceList services = new GetServiceList(ch);
            // If the service list is refused, the channel gets no services, no ServiceEnd and no
            // per-service lists.
            if (!Run(services))
                return channel;
            // n, the service count, tells the list GETs' GetXmlString how many entries to produce.
            int n = services.ServiceNum;
            // A null list adds no ServiceAdd elements.
            foreach (string service in services.GetXmlString() ?? new string[0])
                channel.Add(new XElement("ServiceAdd", service));
            // ServiceEnd holds the channel number, which ReadConfXml sends as Ch_source.
            channel.Add(new XElement("ServiceEnd", ch));
            // With no services, the per-service lists are not read.
            if (n == 0)
                return channel;
            // For IP outputs the element is named ServiceTableList, so the restore uses that
            // command.
            Add(channel, type == 5 ? "ServiceTableList" : "ServiceLcnList", new GetServiceLcnList(ch), c => c.GetXmlString(n));
            Add(channel, "ServiceDecryptList", new GetServiceDecryptList(ch), c => c.GetXmlString());
            if (customSerId)
                Add(channel, "ServiceNameList", new GetServiceNameList(ch), c => c.GetXmlString(n));
            if (parental)
                Add(channel, "ParentalRatingList", new GetParentalRatingList(ch), c => c.GetXmlString(n));
            if (providerName)
                Add(channel, "ProviderNameList", new GetProviderNameList(ch), c => c.GetXmlString(n));
            return channel;
        }

        private void BrowseButtonClick(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog { Filter = "XML (*.xml)|*.xml", FileName = "configuration.xml" })
                if (dialog.ShowDialog() == DialogResult.OK)
                    fileBox.Text = dialog.FileName;
        }

        private void FileBoxTextChanged(object sender, EventArgs e)
        {
            saveButton.Enabled = fileBox.Text.Trim().Length > 0;
        }

        private void SaveButtonClick(object sender, EventArgs e)
        {
            UseWaitCursor = true;
            progressBar.Value = 0;
            noAnswer = false;
            XElement configuration = ReadConfiguration();
            UseWaitCursor = false;
            // A lost link writes nothing; refused GETs alone still let the file be saved.
            if (noAnswer)
            {
                MessageBox.Show(Resources.msgCommandFail, Resources.captionAttention, MessageBoxButtons.OK);
                return;
            }
            // An existing file at the path is replaced.
            new XDocument(configuration).Save(fileBox.Text.Trim());
            MessageBox.Show(resources.GetString("msgSaved"), Resources.captionMessage, MessageBoxButtons.OK);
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
            resources = new ComponentResourceManager(typeof(WriteConfXml));
            fileLabel = new Label();
            fileBox = new TextBox();
            browseButton = new Button();
            progressBar = new ProgressBar();
            saveButton = new Button();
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
            resources.ApplyResources(saveButton, "saveButton");
            saveButton.Enabled = false;
            saveButton.Name = "saveButton";
            saveButton.Click += new EventHandler(SaveButtonClick);
            resources.ApplyResources(cancButton, "cancButton");
            cancButton.Name = "cancButton";
            cancButton.Click += new EventHandler(CancButtonClick);
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(fileLabel);
            Controls.Add(fileBox);
            Controls.Add(browseButton);
            Controls.Add(progressBar);
            Controls.Add(saveButton);
            Controls.Add(cancButton);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "WriteConfXml";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
