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
    public class SchedulerEditor : UserControl
    {
        private readonly DataGridView grid = new DataGridView();
        private readonly Button saveBtn = new Button(), closeBtn = new Button();
        private bool loading;

        public event Common.SchedulerFileOperation SchedulerFileOpEvent;

        public bool IsEdited { get; set; }

        public SchedulerEditor()
        {
            Dock = DockStyle.Fill;
            grid.Name = "grid";
            grid.SetBounds(10, 10, 760, 580);
            grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grid.AllowUserToAddRows = grid.AllowUserToDeleteRows = grid.AllowUserToResizeRows = false;
            grid.RowHeadersWidth = 80;
            grid.DataError += (s, e) => e.ThrowException = false;
            grid.CellValueChanged += (s, e) => { if (!loading) IsEdited = true; };
            grid.CurrentCellDirtyStateChanged += (s, e) => { if (grid.IsCurrentCellDirty) grid.CommitEdit(DataGridViewDataErrorContexts.Commit); };
            foreach (string day in new[] { Properties.Resources.stringMon, Properties.Resources.stringTue, Properties.Resources.stringWed,
                Properties.Resources.stringThu, Properties.Resources.stringFri, Properties.Resources.stringSat, Properties.Resources.stringSun })
                grid.Columns.Add(new DataGridViewComboBoxColumn { HeaderText = day, Width = 95, FlatStyle = FlatStyle.Flat });
            for (int h = 0; h < 24; h++)
                grid.Rows[grid.Rows.Add()].HeaderCell.Value = h.ToString("00") + ":00";
            saveBtn.Name = "saveBtn";
            saveBtn.Text = "Save";
            saveBtn.SetBounds(780, 10, 110, 26);
            saveBtn.Click += (s, e) => SchedulerFileOpEvent("Save", GetSchedule());
            closeBtn.Name = "closeBtn";
            closeBtn.Text = "Close";
            closeBtn.SetBounds(780, 42, 110, 26);
            closeBtn.Click += (s, e) => SchedulerFileOpEvent("Close", GetSchedule());
            Controls.AddRange(new Control[] { grid, saveBtn, closeBtn });
        }

        /// <summary>campaignEntries: the player's campaigns as listed ("name.json|info").</summary>
        public void Initialize(SchedulerProperty sched, string[] campaignEntries, bool enabled)
        {
            loading = true;
            List<object> names = new List<object> { "" };
            names.AddRange(campaignEntries.Select(s => s.Split('|')[0]));
            for (int d = 0; d < 7; d++)
            {
                List<SchedulerCellProperty> cells = sched.days.Count > d ? sched.days[d].schedule : new List<SchedulerCellProperty>();
                for (int h = 0; h < 24; h++)
                {
                    DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)grid[d, h];
                    cell.Items.Clear();
                    cell.Items.AddRange(names.ToArray());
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
                    if (!string.IsNullOrEmpty(campaign)) day.schedule.Add(new SchedulerCellProperty { hour = h, campaign = campaign });
                }
                sched.days.Add(day);
            }
            return sched;
        }

        public void SetPrivilege(bool pwStatus)
        {
            saveBtn.Enabled = pwStatus;
            grid.ReadOnly = !pwStatus;
        }
    }
}
