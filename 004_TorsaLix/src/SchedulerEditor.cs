/*
 * Edits a weekly schedule in a 7 by 24 grid of combo cells, where column d is the day and row h
 * the hour. Initialize fills every cell's choices with an empty entry plus the campaign names and
 * sets each value from the stored schedule. While it does so, the loading flag keeps those writes
 * from counting as edits. User changes are committed at once and set IsEdited. GetSchedule
 * rebuilds a schedule from the cells, and Save and Close pass it to SchedulerFileOpEvent with the
 * operation's name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace TorsaLix
{
    /// <summary>
    /// The open schedule as a week grid: a row an hour, a column a day (Monday first); each cell
    /// names the campaign (file name) the player runs from that hour, or nothing. Save and Close
    /// raise SchedulerFileOpEvent with GetSchedule().
    /// </summary>
    public partial class SchedulerEditor : UserControl
    {
        /// <summary>
        /// True only while Initialize writes cell values, so GridCellValueChanged can tell those
        /// writes from user edits.
        /// </summary>
        private bool loading;

        public event Common.SchedulerFileOperation SchedulerFileOpEvent;

        public bool IsEdited { get; set; }

        public SchedulerEditor()
        {
            InitializeComponent();
            Dock = DockStyle.Fill;
            foreach (string day in new[] { Properties.Resources.stringMon, Properties.Resources.stringTue, Properties.Resources.stringWed,
                Properties.Resources.stringThu, Properties.Resources.stringFri, Properties.Resources.stringSat, Properties.Resources.stringSun })
                grid.Columns.Add(new DataGridViewComboBoxColumn { HeaderText = day, Width = 95, FlatStyle = FlatStyle.Flat });
            for (int h = 0; h < 24; h++)
                grid.Rows[grid.Rows.Add()].HeaderCell.Value = h.ToString("00") + ":00";
        }

        /// <summary>
        /// A combo cell whose value is not among its Items raises DataError; the exception is
        /// dropped instead of thrown.
        /// </summary>
        private void GridDataError(object sender, DataGridViewDataErrorEventArgs e) { e.ThrowException = false; }

        private void GridCellValueChanged(object sender, DataGridViewCellEventArgs e) { if (!loading) IsEdited = true; }

        private void GridCurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Commits a combo choice as soon as it is made, so CellValueChanged and IsEdited
            // follow at once rather than when the cell is left.
            if (grid.IsCurrentCellDirty) grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        private void SaveBtnClick(object sender, EventArgs e) { SchedulerFileOpEvent("Save", GetSchedule()); }

        private void CloseBtnClick(object sender, EventArgs e) { SchedulerFileOpEvent("Close", GetSchedule()); }

        /// <summary>campaignEntries: the player's campaigns as listed ("name.json|info").</summary>
        public void Initialize(SchedulerProperty sched, string[] campaignEntries, bool enabled)
        {
            loading = true;
            // The leading empty entry lets a cell be cleared, and GetSchedule skips empty cells.
            List<object> names = new List<object> { "" };
            names.AddRange(campaignEntries.Select(s => s.Split('|')[0]));
            for (int d = 0; d < 7; d++)
            {
                // Days missing from a shorter schedule load as empty.
                List<SchedulerCellProperty> cells = sched.days.Count > d ? sched.days[d].schedule : new List<SchedulerCellProperty>();
                for (int h = 0; h < 24; h++)
                {
                    DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)grid[d, h];
                    cell.Items.Clear();
                    cell.Items.AddRange(names.ToArray());
                    // When two entries share an hour, the first one wins.
                    SchedulerCellProperty c = cells.FirstOrDefault(x => x.hour == h);
                    // a campaign no longer on the player stays shown as it is stored
                    if (c != null && !cell.Items.Contains(c.campaign)) cell.Items.Add(c.campaign);
                    cell.Value = c != null ? c.campaign : "";
                }
            }
            loading = false;
            IsEdited = false;
            Enabled = enabled;
        }

        public SchedulerProperty GetSchedule()
        {
            SchedulerProperty sched = new SchedulerProperty();
            for (int d = 0; d < 7; d++)
            {
                SchedulerDayProperty day = new SchedulerDayProperty();
                for (int h = 0; h < 24; h++)
                {
                    string campaign = grid[d, h].Value as string;
                    // For example, "a.json" at Monday 08:00 gives days[0].schedule one cell with
                    // hour 8 and campaign "a.json". All seven days are added even when they are
                    // empty.
                    if (!string.IsNullOrEmpty(campaign)) day.schedule.Add(new SchedulerCellProperty { hour = h, campaign = campaign });
                }
                sched.days.Add(day);
            }
            return sched;
        }

        public void SetPrivilege(bool pwStatus)
        {
            saveBtn.Enabled = pwStatus;
            // The close button stays enabled, so a read-only schedule can still be closed.
            grid.ReadOnly = !pwStatus;
        }
    }
}
