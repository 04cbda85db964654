/*
 * Edits one channel's input program: its enable flag, LCN, name and source, which is a single
 * file, a playlist, or a weekly schedule. Initialize loads the channel's InConfig and
 * SchedulerConfig through Common, or uses new ones, fills the controls, and picks a mode from
 * config.mode and the directory of config.source. The radio buttons' CheckedChanged handler shows
 * only the panel for the chosen mode. OK writes the controls back into the loaded config and
 * raises OkExitEvent, building a scheduler only in scheduler mode; Cancel only raises
 * CancExitEvent. Sources are stored as device paths made by DevicePath.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BrariLio.Command;
using MPPAdmin.Common;
using MPPAdmin.Components;
using MPPAdmin.Components.Files;

namespace MPPAdmin.Tabs
{
    /// <summary>
    /// The program editor of one channel: enabled, LCN, name, and what it plays: one file, one
    /// playlist, or the week of its scheduler. OK raises OkExitEvent with the channel's config and,
    /// in scheduler mode, its scheduler (else null).
    /// </summary>
    public class ProgSetSubTab : UserControl
    {
        public delegate void ProgSetDelegate(InConfig config, SchedulerConfig scheduler);
        public event ProgSetDelegate OkExitEvent;
        public event Common.Common.EmptyNotifyDelegate CancExitEvent;

        /// <summary>
        /// The index into modeName is the mode: 0 file, 1 playlist, 2 scheduler. modeRadio and
        /// ShowMode use the same order.
        /// </summary>
        private static readonly string[] modeName = { "File", "Playlist", "Scheduler" };

        private int channel;
        /// <summary>
        /// The value shown on lcnBtn; 0 is displayed as OFF.
        /// </summary>
        private int lcn;
        private InConfig config;
        private readonly CheckBox enableBox;
        private readonly Button lcnBtn;
        private readonly TextBox nameBox;
        private readonly RadioButton[] modeRadio = new RadioButton[modeName.Length];
        private readonly SingleFileSelector fileSelector;
        private readonly ComboBox plistCombo;
        private readonly Panel schedPanel;
        /// <summary>
        /// One grid per day, day 0 first; OK writes scheduler.days in this order.
        /// </summary>
        private readonly DataGridView[] dayGrids = new DataGridView[7];

        public ProgSetSubTab()
        {
            AutoScroll = true;
            BackColor = Color.White;
            enableBox = new CheckBox() { Name = "enableBox", Text = "Enabled", Location = new Point(10, 10), AutoSize = true };
            Label lcnLabel = new Label() { Text = "LCN", Location = new Point(120, 14), AutoSize = true };
            lcnBtn = new Button() { Name = "lcnBtn", Location = new Point(160, 8), Size = new Size(70, 26) };
            lcnBtn.Click += LcnBtn_Click;
            Label nameLabel = new Label() { Text = "Name", Location = new Point(250, 14), AutoSize = true };
            nameBox = new TextBox() { Name = "nameBox", Location = new Point(300, 10), Size = new Size(230, 24) };
            Controls.AddRange(new Control[] { enableBox, lcnLabel, lcnBtn, nameLabel, nameBox });
            for (int i = 0; i < modeName.Length; i++)
            {
                // All radios sit in this control's own Controls, so WinForms keeps them mutually
                // exclusive.
                modeRadio[i] = new RadioButton() { Name = "mode" + i, Text = modeName[i], Location = new Point(10 + i * 110, 46), AutoSize = true };
                // CheckedChanged fires for the radio turned off and for the one turned on, so
                // ShowMode runs twice per change and gives the same result both times.
                modeRadio[i].CheckedChanged += (s, e) => ShowMode();
                Controls.Add(modeRadio[i]);
            }
            // The file selector, the playlist combo and the scheduler panel share Location (10,
            // 74); ShowMode leaves only one of them visible.
            fileSelector = new SingleFileSelector() { Location = new Point(10, 74), Size = new Size(620, 360) };
            plistCombo = new ComboBox() { Name = "plistCombo", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(10, 74), Size = new Size(300, 24) };
            schedPanel = new Panel() { Location = new Point(10, 74), Size = new Size(620, 7 * 110) };
            for (int day = 0; day < dayGrids.Length; day++)
            {
                // Each day is placed 110 pixels below the one before it, so day 3 starts at y =
                // 330.
                SchedulerLabel dayLabel = new SchedulerLabel() { Location = new Point(0, day * 110), Size = new Size(30, 104) };
                dayLabel.Initialize(day);
                dayGrids[day] = new DataGridView() { Location = new Point(34, day * 110), Size = new Size(580, 104), RowHeadersVisible = false };
                dayGrids[day].Columns.Add("start", "Start (hh:mm)");
                dayGrids[day].Columns.Add("end", "End (hh:mm)");
                dayGrids[day].Columns.Add(new DataGridViewComboBoxColumn() { Name = "source", HeaderText = "Source", Width = 340 });
                schedPanel.Controls.Add(dayLabel);
                schedPanel.Controls.Add(dayGrids[day]);
            }
            Button okBtn = new Button() { Name = "okBtn", Text = "OK", Size = new Size(80, 28), Location = new Point(360, 40) };
            Button cancBtn = new Button() { Name = "cancBtn", Text = "Cancel", Size = new Size(80, 28), Location = new Point(450, 40) };
            okBtn.Click += OkBtn_Click;
            cancBtn.Click += (s, e) => CancExitEvent?.Invoke();
            Controls.AddRange(new Control[] { fileSelector, plistCombo, schedPanel, okBtn, cancBtn });
        }

        /// <summary>
        /// Loads the channel's program and scheduler from the device; lists holds the file names
        /// of each type and, last, the playlist names.
        /// </summary>
        public void Initialize(int index, List<List<string>> lists)
        {
            channel = index;
            // With no config from the device, a new one is created whose program is the channel
            // index.
            config = Common.Common.GetInConfigFile(index) ?? new InConfig() { program = index };
            SchedulerConfig scheduler = Common.Common.GetSchedulerConfigFile(index) ?? new SchedulerConfig();

            enableBox.Checked = config.enable != 0;
            SetLcn(config.lcn);
            nameBox.Text = config.name;

            // The last list holds the playlist names; if lists is empty, there are no playlists.
            List<string> playlists = lists.Count > 0 ? lists[lists.Count - 1] : new List<string>();
            // Items are appended here and in every source column, not cleared first.
            plistCombo.Items.AddRange(playlists.ToArray());

            // type is the index of the source's directory in Config.fileTypeDirectory. It is -1
            // when the source is empty or its directory is not in that array.
            int type = config.source == "" ? -1 : Array.IndexOf(Config.fileTypeDirectory, Path.GetDirectoryName(config.source));
            // Mode 1 selects the scheduler whatever the source is; otherwise the source's
            // directory decides between playlist and file.
            if (config.mode == 1)
                modeRadio[2].Checked = true;
            else if (type == (int)Params.FT.PLAYLIST)
                modeRadio[1].Checked = true;
            else
                modeRadio[0].Checked = true;
            // A playlist source selects its file name in the combo, and a file source sets the
            // selector's type and name. An empty or unknown source only refreshes the selector.
            if (type == (int)Params.FT.PLAYLIST)
                plistCombo.SelectedItem = Path.GetFileName(config.source);
            else if (type >= 0 && type < (int)Params.FT.PLAYLIST)
            {
                fileSelector.SelFileType = type;
                fileSelector.SelFileName = config.source;
            }
            else
                fileSelector.Updatevalues();

            // every file and playlist as the device path a scheduler event plays
            List<string> sources = new List<string>();
            // t stops before the last list, which is added separately below, and before the
            // playlist type index.
            for (int t = 0; t < lists.Count - 1 && t < (int)Params.FT.PLAYLIST; t++)
                sources.AddRange(lists[t].Select(n => DevicePath(t, n)));
            sources.AddRange(playlists.Select(n => DevicePath((int)Params.FT.PLAYLIST, n)));
            for (int day = 0; day < dayGrids.Length; day++)
            {
                DataGridViewComboBoxColumn col = (DataGridViewComboBoxColumn)dayGrids[day].Columns["source"];
                col.Items.AddRange(sources.ToArray());
                // Days the scheduler holds no entry for keep an empty grid.
                if (day >= scheduler.days.Count)
                    continue;
                foreach (SchedulerEvent ev in scheduler.days[day])
                {
                    // A saved source that is not among the current files is added to the column's
                    // items, because a combo cell whose value is not in Items makes the
                    // DataGridView raise DataError.
                    if (!col.Items.Contains(ev.source))
                        col.Items.Add(ev.source);
                    dayGrids[day].Rows.Add(ev.start, ev.end, ev.source);
                }
            }
        }

        /// <summary>"/video/name.ts" for a file of type 0</summary>
        private static string DevicePath(int type, string name)
        {
            // Path.Combine may join with a backslash; Replace turns every backslash into a forward
            // slash for the device path.
            return Path.Combine(Config.fileTypeDirectory[type], name).Replace("\\", "/");
        }

        private void SetLcn(int value)
        {
            lcn = value;
            // Setting the field and the button text together keeps them in step.
            lcnBtn.Text = value == 0 ? "OFF" : value.ToString();
        }

        private void LcnBtn_Click(object sender, EventArgs e)
        {
            // The current LCN is passed in, and after the dialog closes SelValue is parsed with
            // Convert.ToInt32.
            using (PopupComboBox box = new PopupComboBox("LCN", "0", 1000, lcn.ToString()))
            {
                box.ShowDialog(this);
                SetLcn(Convert.ToInt32(box.SelValue));
            }
        }

        private void ShowMode()
        {
            // Exactly one radio is checked after Initialize, so exactly one panel is visible.
            fileSelector.Visible = modeRadio[0].Checked;
            plistCombo.Visible = modeRadio[1].Checked;
            schedPanel.Visible = modeRadio[2].Checked;
        }

        private void OkBtn_Click(object sender, EventArgs e)
        {
            config.enable = enableBox.Checked ? 1 : 0;
            config.lcn = lcn;
            config.name = nameBox.Text.Trim();
            // program is always set to the edited channel, whatever the loaded config held.
            config.program = channel;
            // Outside scheduler mode the receiver gets null for the scheduler.
            SchedulerConfig scheduler = null;
            if (modeRadio[2].Checked)
            {
                // In scheduler mode config.source is kept as it was loaded.
                config.mode = 1;
                // One list is added per grid, so days always has seven entries, some possibly
                // empty.
                scheduler = new SchedulerConfig();
                foreach (DataGridView grid in dayGrids)
                {
                    List<SchedulerEvent> events = new List<SchedulerEvent>();
                    foreach (DataGridViewRow row in grid.Rows)
                    {
                        // Skips the placeholder row each editable grid shows at its bottom.
                        if (row.IsNewRow)
                            continue;
                        // Cell values are copied as text; Convert.ToString gives "" for an empty
                        // cell.
                        events.Add(new SchedulerEvent()
                        {
                            start = Convert.ToString(row.Cells["start"].Value),
                            end = Convert.ToString(row.Cells["end"].Value),
                            source = Convert.ToString(row.Cells["source"].Value)
                        });
                    }
                    scheduler.days.Add(events);
                }
            }
            else
            {
                config.mode = 0;
                // With no playlist selected, or no file chosen, the source becomes "".
                if (modeRadio[1].Checked)
                    config.source = plistCombo.SelectedItem == null ? "" : DevicePath((int)Params.FT.PLAYLIST, (string)plistCombo.SelectedItem);
                else
                    config.source = fileSelector.SelFileName == "" ? "" : DevicePath(fileSelector.SelFileType, fileSelector.SelFileName);
            }
            OkExitEvent?.Invoke(config, scheduler);
        }
    }
}
