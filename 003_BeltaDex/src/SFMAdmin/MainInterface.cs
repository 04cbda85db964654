/*
 * Shows and edits a muting server's settings through BrariLio commands, each sent by Run, which
 * reports a failed command to ErrorManager and returns false. Initialize reads the input, output,
 * URL and audio groups into the controls in turn and only then sets active, so UpdateValues sends
 * nothing before it or after StopActivity. Each set button builds a command from its controls and
 * hands it to Send, which reads that group back. outputAddresses and urls, filled by those reads,
 * also label the lines that ShowStatus rebuilds on the UI thread.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using BeltaDex.Common;
using BeltaDex.Properties;
using BrariLio.Command;

namespace SFMAdmin
{
    /// <summary>
    /// Window of the muting server (product "9.00") that BeltaDex hosts (AltDeviceControl): the
    /// muting input (GET/SETMUTINGINPUT), the addresses told of a muting (GET/SETMUTINGOUTPUT), the
    /// URL pairs called on muting and unmuting (GET/SETMUTINGURL), the muting of each audio channel
    /// (GET/SETMUTINGAUDIO, SETMUTINGALLAUDIO), a simulated muting signal (SETMUTINGSIGNAL) and the
    /// reset of the sending loop (SETMUTINGRESETSENDLOOP). UpdateValues reads the status
    /// (GETMUTINGSTATUS, GETMUTINGURLSTATUS) from the polling thread until StopActivity.
    /// </summary>
    public class MainInterface : UserControl
    {
        // audio channels asked for until the first one the server refuses
        private const int maxAudioChannels = 16;
        /// <summary>
        /// Volatile so that a change made by Initialize or StopActivity is seen by the polling
        /// thread that calls UpdateValues.
        /// </summary>
        private volatile bool active;
        /// <summary>
        /// Both start empty so ShowStatus can index-check them before the first read; a failed read
        /// leaves the previous list in place. urls is the server's flat list, in which mute and
        /// unmute entries alternate.
        /// </summary>
        private string[] outputAddresses = new string[0];
        private string[] urls = new string[0];

        private ComponentResourceManager resources;
        private GroupBox inputGroup;
        private Label hardwareLabel;
        private NumericUpDown hardwareBox;
        private Label polarityLabel;
        private NumericUpDown polarityBox;
        private Label typeLabel;
        private NumericUpDown typeBox;
        private Label hysteresisLabel;
        private NumericUpDown hysteresisBox;
        private Button inputSetBtn;
        private GroupBox outputGroup;
        private Label outRetryLabel;
        private NumericUpDown outRetryBox;
        private Label outDelayLabel;
        private NumericUpDown outDelayBox;
        private Label mutingLabel;
        private NumericUpDown mutingBox;
        private Label ipLabel;
        private TextBox ipBox;
        private Button outputSetBtn;
        private GroupBox urlGroup;
        private Label urlRetryLabel;
        private NumericUpDown urlRetryBox;
        private Label urlDelayLabel;
        private NumericUpDown urlDelayBox;
        private Label urlTimeoutLabel;
        private NumericUpDown urlTimeoutBox;
        private DataGridView urlGrid;
        private DataGridViewTextBoxColumn muteColumn;
        private DataGridViewTextBoxColumn unmuteColumn;
        private Button urlSetBtn;
        private GroupBox audioGroup;
        private CheckedListBox audioList;
        private Button audioSetBtn;
        private Button muteAllBtn;
        private Button unmuteAllBtn;
        private GroupBox statusGroup;
        private ListBox statusList;
        private CheckBox simulateBox;
        private Button resetLoopBtn;

        public MainInterface()
        {
            InitializeComponent();
            Dock = DockStyle.Fill;
            // The NumericUpDown default maximum of 100 would clamp most values; Show clamps into
            // this range, so a value of 70000 read from the server is shown as 65535.
            foreach (NumericUpDown box in new[] { hardwareBox, polarityBox, typeBox, hysteresisBox, outRetryBox, outDelayBox, mutingBox, urlRetryBox, urlDelayBox, urlTimeoutBox })
                box.Maximum = 65535;
        }

        /// <summary>Reads every setting from the server and starts the status reading.</summary>
        public void Initialize()
        {
            ReadInput();
            ReadOutput();
            ReadUrl();
            ReadAudio();
            // Set last so the polling thread asks for status only after every setting has been
            // read.
            active = true;
        }

        public void StopActivity()
        {
            active = false;
        }

        public void SetPrivilege(bool pwStatus)
        {
            foreach (Control c in new Control[] { inputSetBtn, outputSetBtn, urlSetBtn, audioSetBtn, muteAllBtn, unmuteAllBtn, simulateBox, resetLoopBtn })
                c.Enabled = pwStatus;
        }

        /// <summary>Called by the polling thread: the input's state and the last result of each output and URL.</summary>
        public void UpdateValues()
        {
            if (!active)
                return;
            GetMutingStatus status = new GetMutingStatus();
            GetMutingUrlStatus urlStatus = new GetMutingUrlStatus();
            // The && stops at the first failed command, so nothing is shown and the list keeps its
            // old lines.
            if (Run(status) && Run(urlStatus))
                ShowStatus(status, urlStatus);
        }

        private void ShowStatus(GetMutingStatus status, GetMutingUrlStatus urlStatus)
        {
            if (InvokeRequired)
            {
                // Invoke blocks the polling thread until the list has been refilled on the UI
                // thread.
                Invoke(new Action<GetMutingStatus, GetMutingUrlStatus>(ShowStatus), status, urlStatus);
                return;
            }
            statusList.Items.Clear();
            statusList.Items.Add(string.Format(resources.GetString("inputStatus"), status.In_raw, status.In_after_pol));
            // An entry with no address at its index gets a 1-based number: with two addresses, the
            // third status shows as "3: ...".
            for (int i = 0; i < status.Last_status.Length; i++)
                statusList.Items.Add((i < outputAddresses.Length ? outputAddresses[i] : (i + 1).ToString()) + ": " + status.Last_status[i]);
            for (int i = 0; i < urlStatus.Last_status.Length; i++)
                statusList.Items.Add((i < urls.Length ? urls[i] : (i + 1).ToString()) + ": " + urlStatus.Last_status[i]);
        }

        private static bool Run(Command cmd)
        {
            if (Command.ExecuteCommand(cmd))
                return true;
            ErrorManager.ErrorMgt(cmd.Generated_error, "SFMAdmin");
            return false;
        }

        /// <summary>Sends a setting; a refusal is told and the shown values are read back.</summary>
        private void Send(Command cmd, Action readBack)
        {
            if (!Run(cmd))
                MessageBox.Show(Resources.msgCommandFail, Resources.captionAttention, MessageBoxButtons.OK);
            // The read-back runs even after a refusal, so the controls return to what the server
            // holds; null is passed where there is nothing to read back.
            readBack?.Invoke();
        }

        private static void Show(NumericUpDown box, string value)
        {
            decimal d;
            // Text that does not parse leaves the box unchanged rather than zeroing it.
            if (decimal.TryParse(value, out d))
                box.Value = Math.Max(box.Minimum, Math.Min(box.Maximum, d));
        }

        private void ReadInput()
        {
            GetMutingInput get = new GetMutingInput();
            // On failure the boxes keep their previous values.
            if (!Run(get))
                return;
            Show(hardwareBox, get.Hardware);
            Show(polarityBox, get.Polarity);
            Show(typeBox, get.Type);
            Show(hysteresisBox, get.Hysteresis);
        }

        private void ReadOutput()
        {
            GetMutingOutput get = new GetMutingOutput();
            if (!Run(get))
                return;
            Show(outRetryBox, get.Retry);
            Show(outDelayBox, get.Delay);
            Show(mutingBox, get.Muting);
            outputAddresses = get.Ip_list;
            // One address per line, the form OutputSetBtnClick splits it back from.
            ipBox.Lines = outputAddresses;
        }

        private void ReadUrl()
        {
            GetMutingUrl get = new GetMutingUrl();
            if (!Run(get))
                return;
            Show(urlRetryBox, get.Retry);
            Show(urlDelayBox, get.Delay);
            Show(urlTimeoutBox, get.Timeout);
            urls = get.Url_list;
            urlGrid.Rows.Clear();
            // Entries are taken in pairs and an odd last entry is dropped: five entries give two
            // rows.
            for (int i = 0; i + 1 < urls.Length; i += 2)
                urlGrid.Rows.Add(urls[i], urls[i + 1]);
        }

        private void ReadAudio()
        {
            // refilled between BeginUpdate and EndUpdate, which repaints it: under Mono the list
            // painted only the first item's new state
            audioList.BeginUpdate();
            audioList.Items.Clear();
            for (int ch = 0; ch < maxAudioChannels; ch++)
            {
                GetMutingAudio get = new GetMutingAudio(ch);
                // ExecuteCommand is called directly, not Run, so the refusal that ends the list is
                // not reported as an error.
                if (!Command.ExecuteCommand(get))
                    break;
                // GetMutingAudio gives the channel's muting under the name Multistream_status
                audioList.Items.Add(string.Format(resources.GetString("audioChannel"), ch + 1), get.Multistream_status == "1");
            }
            audioList.EndUpdate();
        }

        private void InputSetBtnClick(object sender, EventArgs e)
        {
            Send(new SetMutingInput { Hardware = hardwareBox.Value.ToString(), Polarity = polarityBox.Value.ToString(), Type = typeBox.Value.ToString(), Hysteresis = hysteresisBox.Value.ToString() }, ReadInput);
        }

        private void OutputSetBtnClick(object sender, EventArgs e)
        {
            // Blank lines and surrounding spaces are dropped before the count, so Ip_number always
            // equals the length of Ip_list.
            string[] ips = ipBox.Lines.Select(l => l.Trim()).Where(l => l.Length > 0).ToArray();
            Send(new SetMutingOutput { Retry = outRetryBox.Value.ToString(), Delay = outDelayBox.Value.ToString(), Muting = mutingBox.Value.ToString(), Ip_number = ips.Length.ToString(), Ip_list = ips }, ReadOutput);
        }

        private void UrlSetBtnClick(object sender, EventArgs e)
        {
            // The grid's empty new row is skipped; each row adds two entries, and an empty cell
            // becomes an empty string, so the list length is even and Url_pairs is exactly the row
            // count.
            string[] list = urlGrid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                .SelectMany(r => new[] { Convert.ToString(r.Cells[0].Value).Trim(), Convert.ToString(r.Cells[1].Value).Trim() }).ToArray();
            Send(new SetMutingUrl { Retry = urlRetryBox.Value.ToString(), Delay = urlDelayBox.Value.ToString(), Timeout = urlTimeoutBox.Value.ToString(), Url_pairs = (list.Length / 2).ToString(), Url_list = list }, ReadUrl);
        }

        private void AudioSetBtnClick(object sender, EventArgs e)
        {
            // One command per listed channel, with the same 0-based index GetMutingAudio was read
            // with; no per-command read-back, so the list is reread once after all of them.
            for (int ch = 0; ch < audioList.Items.Count; ch++)
                Send(new SetMutingAudio { Channel = ch.ToString(), Muting_audio = audioList.GetItemChecked(ch) ? "1" : "0" }, null);
            ReadAudio();
        }

        private void AllAudioBtnClick(object sender, EventArgs e)
        {
            // Both buttons share this handler; the sender decides between muting and unmuting
            // every channel.
            Send(new SetMutingAllAudio { Muting_audio = sender == muteAllBtn ? "1" : "0" }, ReadAudio);
        }

        private void SimulateBoxClick(object sender, EventArgs e)
        {
            // By the time Click runs, the box has already toggled, so Checked holds the state
            // being asked for.
            Send(new SetMutingSignal { Muting_sim = simulateBox.Checked ? "1" : "0" }, null);
        }

        private void ResetLoopBtnClick(object sender, EventArgs e)
        {
            Send(new SetMutingResetSendLoop(), null);
        }

        /// <summary>
        /// Text, position and size of each control come from the resources under its name;
        /// resources stays in a field because ShowStatus and ReadAudio take their format strings
        /// from it.
        /// </summary>
        private void InitializeComponent()
        {
            resources = new ComponentResourceManager(typeof(MainInterface));
            inputGroup = new GroupBox();
            hardwareLabel = new Label();
            hardwareBox = new NumericUpDown();
            polarityLabel = new Label();
            polarityBox = new NumericUpDown();
            typeLabel = new Label();
            typeBox = new NumericUpDown();
            hysteresisLabel = new Label();
            hysteresisBox = new NumericUpDown();
            inputSetBtn = new Button();
            outputGroup = new GroupBox();
            outRetryLabel = new Label();
            outRetryBox = new NumericUpDown();
            outDelayLabel = new Label();
            outDelayBox = new NumericUpDown();
            mutingLabel = new Label();
            mutingBox = new NumericUpDown();
            ipLabel = new Label();
            ipBox = new TextBox();
            outputSetBtn = new Button();
            urlGroup = new GroupBox();
            urlRetryLabel = new Label();
            urlRetryBox = new NumericUpDown();
            urlDelayLabel = new Label();
            urlDelayBox = new NumericUpDown();
            urlTimeoutLabel = new Label();
            urlTimeoutBox = new NumericUpDown();
            urlGrid = new DataGridView();
            muteColumn = new DataGridViewTextBoxColumn();
            unmuteColumn = new DataGridViewTextBoxColumn();
            urlSetBtn = new Button();
            audioGroup = new GroupBox();
            audioList = new CheckedListBox();
            audioSetBtn = new Button();
            muteAllBtn = new Button();
            unmuteAllBtn = new Button();
            statusGroup = new GroupBox();
            statusList = new ListBox();
            simulateBox = new CheckBox();
            resetLoopBtn = new Button();
            ((ISupportInitialize)urlGrid).BeginInit();
            SuspendLayout();
            resources.ApplyResources(inputGroup, "inputGroup");
            inputGroup.Name = "inputGroup";
            inputGroup.Controls.Add(hardwareLabel);
            inputGroup.Controls.Add(hardwareBox);
            inputGroup.Controls.Add(polarityLabel);
            inputGroup.Controls.Add(polarityBox);
            inputGroup.Controls.Add(typeLabel);
            inputGroup.Controls.Add(typeBox);
            inputGroup.Controls.Add(hysteresisLabel);
            inputGroup.Controls.Add(hysteresisBox);
            inputGroup.Controls.Add(inputSetBtn);
            resources.ApplyResources(hardwareLabel, "hardwareLabel");
            hardwareLabel.Name = "hardwareLabel";
            resources.ApplyResources(hardwareBox, "hardwareBox");
            hardwareBox.Name = "hardwareBox";
            resources.ApplyResources(polarityLabel, "polarityLabel");
            polarityLabel.Name = "polarityLabel";
            resources.ApplyResources(polarityBox, "polarityBox");
            polarityBox.Name = "polarityBox";
            resources.ApplyResources(typeLabel, "typeLabel");
            typeLabel.Name = "typeLabel";
            resources.ApplyResources(typeBox, "typeBox");
            typeBox.Name = "typeBox";
            resources.ApplyResources(hysteresisLabel, "hysteresisLabel");
            hysteresisLabel.Name = "hysteresisLabel";
            resources.ApplyResources(hysteresisBox, "hysteresisBox");
            hysteresisBox.Name = "hysteresisBox";
            resources.ApplyResources(inputSetBtn, "inputSetBtn");
            inputSetBtn.Name = "inputSetBtn";
            inputSetBtn.Click += new EventHandler(InputSetBtnClick);
            resources.ApplyResources(outputGroup, "outputGroup");
            outputGroup.Name = "outputGroup";
            outputGroup.Controls.Add(outRetryLabel);
            outputGroup.Controls.Add(outRetryBox);
            outputGroup.Controls.Add(outDelayLabel);
            outputGroup.Controls.Add(outDelayBox);
            outputGroup.Controls.Add(mutingLabel);
            outputGroup.Controls.Add(mutingBox);
            outputGroup.Controls.Add(ipLabel);
            outputGroup.Controls.Add(ipBox);
            outputGroup.Controls.Add(outputSetBtn);
            resources.ApplyResources(outRetryLabel, "outRetryLabel");
            outRetryLabel.Name = "outRetryLabel";
            resources.ApplyResources(outRetryBox, "outRetryBox");
            outRetryBox.Name = "outRetryBox";
            resources.ApplyResources(outDelayLabel, "outDelayLabel");
            outDelayLabel.Name = "outDelayLabel";
            resources.ApplyResources(outDelayBox, "outDelayBox");
            outDelayBox.Name = "outDelayBox";
            resources.ApplyResources(mutingLabel, "mutingLabel");
            mutingLabel.Name = "mutingLabel";
            resources.ApplyResources(mutingBox, "mutingBox");
            mutingBox.Name = "mutingBox";
            resources.ApplyResources(ipLabel, "ipLabel");
            ipLabel.Name = "ipLabel";
            resources.ApplyResources(ipBox, "ipBox");
            ipBox.Multiline = true;
            ipBox.ScrollBars = ScrollBars.Vertical;
            ipBox.Name = "ipBox";
            resources.ApplyResources(outputSetBtn, "outputSetBtn");
            outputSetBtn.Name = "outputSetBtn";
            outputSetBtn.Click += new EventHandler(OutputSetBtnClick);
            resources.ApplyResources(urlGroup, "urlGroup");
            urlGroup.Name = "urlGroup";
            urlGroup.Controls.Add(urlRetryLabel);
            urlGroup.Controls.Add(urlRetryBox);
            urlGroup.Controls.Add(urlDelayLabel);
            urlGroup.Controls.Add(urlDelayBox);
            urlGroup.Controls.Add(urlTimeoutLabel);
            urlGroup.Controls.Add(urlTimeoutBox);
            urlGroup.Controls.Add(urlGrid);
            urlGroup.Controls.Add(urlSetBtn);
            resources.ApplyResources(urlRetryLabel, "urlRetryLabel");
            urlRetryLabel.Name = "urlRetryLabel";
            resources.ApplyResources(urlRetryBox, "urlRetryBox");
            urlRetryBox.Name = "urlRetryBox";
            resources.ApplyResources(urlDelayLabel, "urlDelayLabel");
            urlDelayLabel.Name = "urlDelayLabel";
            resources.ApplyResources(urlDelayBox, "urlDelayBox");
            urlDelayBox.Name = "urlDelayBox";
            resources.ApplyResources(urlTimeoutLabel, "urlTimeoutLabel");
            urlTimeoutLabel.Name = "urlTimeoutLabel";
            resources.ApplyResources(urlTimeoutBox, "urlTimeoutBox");
            urlTimeoutBox.Name = "urlTimeoutBox";
            resources.ApplyResources(urlGrid, "urlGrid");
            urlGrid.Columns.AddRange(new DataGridViewColumn[] { muteColumn, unmuteColumn });
            urlGrid.RowHeadersVisible = false;
            urlGrid.Name = "urlGrid";
            resources.ApplyResources(muteColumn, "muteColumn");
            muteColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            muteColumn.Name = "muteColumn";
            resources.ApplyResources(unmuteColumn, "unmuteColumn");
            unmuteColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            unmuteColumn.Name = "unmuteColumn";
            resources.ApplyResources(urlSetBtn, "urlSetBtn");
            urlSetBtn.Name = "urlSetBtn";
            urlSetBtn.Click += new EventHandler(UrlSetBtnClick);
            resources.ApplyResources(audioGroup, "audioGroup");
            audioGroup.Name = "audioGroup";
            audioGroup.Controls.Add(audioList);
            audioGroup.Controls.Add(audioSetBtn);
            audioGroup.Controls.Add(muteAllBtn);
            audioGroup.Controls.Add(unmuteAllBtn);
            resources.ApplyResources(audioList, "audioList");
            audioList.CheckOnClick = true;
            audioList.Name = "audioList";
            resources.ApplyResources(audioSetBtn, "audioSetBtn");
            audioSetBtn.Name = "audioSetBtn";
            audioSetBtn.Click += new EventHandler(AudioSetBtnClick);
            resources.ApplyResources(muteAllBtn, "muteAllBtn");
            muteAllBtn.Name = "muteAllBtn";
            muteAllBtn.Click += new EventHandler(AllAudioBtnClick);
            resources.ApplyResources(unmuteAllBtn, "unmuteAllBtn");
            unmuteAllBtn.Name = "unmuteAllBtn";
            unmuteAllBtn.Click += new EventHandler(AllAudioBtnClick);
            resources.ApplyResources(statusGroup, "statusGroup");
            statusGroup.Name = "statusGroup";
            statusGroup.Controls.Add(statusList);
            statusGroup.Controls.Add(simulateBox);
            statusGroup.Controls.Add(resetLoopBtn);
            resources.ApplyResources(statusList, "statusList");
            statusList.Name = "statusList";
            resources.ApplyResources(simulateBox, "simulateBox");
            simulateBox.Name = "simulateBox";
            simulateBox.Click += new EventHandler(SimulateBoxClick);
            resources.ApplyResources(resetLoopBtn, "resetLoopBtn");
            resetLoopBtn.Name = "resetLoopBtn";
            resetLoopBtn.Click += new EventHandler(ResetLoopBtnClick);
            resources.ApplyResources(this, "$this");
            Controls.Add(inputGroup);
            Controls.Add(outputGroup);
            Controls.Add(urlGroup);
            Controls.Add(audioGroup);
            Controls.Add(statusGroup);
            Name = "MainInterface";
            ((ISupportInitialize)urlGrid).EndInit();
            ResumeLayout(false);
        }
    }
}
