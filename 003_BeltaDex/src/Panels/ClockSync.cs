/*
 * Shows and sets the unit's clock and its NTP client. ReadClock runs on Load and fills four
 * sections, each from its own command: the clock, the time-zone offset (keeping the country code
 * for later writes), the NTP settings and the NTP status. Every command goes through Run, so a
 * failed read only leaves its own section unchanged. After a sync ReadClock runs again but
 * refreshes only the clock and zone, because it skips the NTP part unless the form itself is the
 * sender. The constructor flag enables or disables the sync button and the whole NTP group
 * together.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using BeltaDex.Common;
using BeltaDex.Configuration;
using BeltaDex.Properties;
using BrariLio.Command;

namespace BeltaDex.Panels
{
    /// <summary>
    /// The unit's clock: shown as the unit reads it (GETCLOCK, GETCLOCKTIMEOFFSET), set from this
    /// machine's clock (SETCLOCK in UTC, then SETCLOCKTIMEOFFSET with this machine's UTC offset in hours
    /// and daylight saving, the unit's country kept), and its NTP client (GETNTPCLIENT,
    /// GETNTPCLIENTSTATUS, SETNTPCLIENT). Without the editing privilege (pwFlag false) it only shows.
    /// </summary>
    public class ClockSync : Form
    {
        /// <summary>
        /// Filled by ReadClock from GETCLOCKTIMEOFFSET and sent back unchanged on sync; while no
        /// read has succeeded it is null and the listLabelNull placeholder is sent instead.
        /// </summary>
        private string countryCode;

        private IContainer components;
        private Label unitClockLabel;
        private Label zoneLabel;
        private Button syncButton;
        private GroupBox ntpGroup;
        private CheckBox ntpCheck;
        private Label ntpServerLabel;
        private TextBox ntpServerBox;
        private Label ntpIntervalLabel;
        private NumericUpDown ntpIntervalBox;
        private Label ntpStatusLabel;
        private Button ntpSetButton;
        private Button closeButton;

        public ClockSync(bool pwFlag)
        {
            InitializeComponent();
            Icon = ConfigTable.vendorList[Config.VendorCode].IcoName;
            syncButton.Enabled = pwFlag;
            ntpGroup.Enabled = pwFlag;
        }

        /// <summary>
        /// Logs a failed command with the tag "ClockSync" and returns false, so callers just skip
        /// the fields that command would fill.
        /// </summary>
        private static bool Run(Command command)
        {
            if (Command.ExecuteCommand(command))
                return true;
            ErrorManager.ErrorMgt(command.Generated_error, "ClockSync");
            return false;
        }

        private void ReadClock(object sender, EventArgs e)
        {
            GetClock getClock = new GetClock();
            // Day, month and time are zero-padded to two digits, so an hour of "7" and a minute of
            // "4" show as "07:04"; the year is shown as read; int.Parse throws on non-numeric
            // fields.
            if (Run(getClock))
                unitClockLabel.Text = UtilityMethods.StringReplacerAfter(unitClockLabel.Text, string.Format("{0:00}/{1:00}/{2} {3:00}:{4:00}:{5:00}",
                    int.Parse(getClock.Day), int.Parse(getClock.Month), getClock.Year, int.Parse(getClock.Hours), int.Parse(getClock.Minutes), int.Parse(getClock.Seconds)), ":");
            GetClockTimeOffset getOffset = new GetClockTimeOffset();
            if (Run(getOffset))
            {
                countryCode = getOffset.Country_code;
                // A "+" is added unless the zone already starts with "-": "2" becomes "UTC+2" and
                // "-5" stays "UTC-5"; " DST" is added when Save_time is "1".
                zoneLabel.Text = UtilityMethods.StringReplacerAfter(zoneLabel.Text, "UTC" + (getOffset.Time_zone.StartsWith("-") ? "" : "+") + getOffset.Time_zone
                    + (getOffset.Save_time == "1" ? " DST" : "") + " " + countryCode, ":");
            }
            // Load passes the form itself, while SyncButtonClick passes its button, so NTP
            // settings and status are read only when the form opens.
            if (sender != this)
                return;
            GetNtpClient getNtp = new GetNtpClient();
            if (Run(getNtp))
            {
                ntpCheck.Checked = getNtp.Enable == "1";
                ntpServerBox.Text = getNtp.Server_address == ConfigTable.listLabelNull ? "" : getNtp.Server_address;
                // The interval is applied only when it parses and lies in the box's range (0 to
                // 86400); otherwise the box keeps its value instead of throwing.
                if (decimal.TryParse(getNtp.Interval, out decimal interval) && interval >= ntpIntervalBox.Minimum && interval <= ntpIntervalBox.Maximum)
                    ntpIntervalBox.Value = interval;
            }
            GetNtpClientStatus getNtpStatus = new GetNtpClientStatus();
            if (Run(getNtpStatus))
                ntpStatusLabel.Text = UtilityMethods.StringReplacerAfter(ntpStatusLabel.Text, getNtpStatus.Status + ", " + getNtpStatus.Sync_time, ":");
        }

        private void SyncButtonClick(object sender, EventArgs e)
        {
            // the unit's clock is UTC (SummaryPanel reads it so); the offset goes with SETCLOCKTIMEOFFSET
            DateTime now = DateTime.UtcNow;
            SetClock setClock = new SetClock
            {
                Day = now.Day.ToString(),
                Month = now.Month.ToString(),
                Year = now.Year.ToString(),
                Hours = now.Hour.ToString(),
                Minutes = now.Minute.ToString(),
                Seconds = now.Second.ToString()
            };
            SetClockTimeOffset setOffset = new SetClockTimeOffset
            {
                Time_offset = TimeZoneInfo.Local.BaseUtcOffset.TotalHours.ToString(CultureInfo.InvariantCulture),
                Saving_time = TimeZoneInfo.Local.IsDaylightSavingTime(now) ? "1" : "0",
                Country_code = countryCode ?? ConfigTable.listLabelNull
            };
            // The || short-circuits, so SETCLOCKTIMEOFFSET is not sent when SETCLOCK fails; the
            // clock is re-read either way.
            if (!Run(setClock) || !Run(setOffset))
                MessageBox.Show(Resources.msgCommandFail, Resources.captionAttention, MessageBoxButtons.OK);
            ReadClock(sender, e);
        }

        private void NtpSetButtonClick(object sender, EventArgs e)
        {
            SetNtpClient setNtp = new SetNtpClient
            {
                Enable = ntpCheck.Checked ? "1" : "0",
                Server_address = ntpServerBox.Text.Trim().Length == 0 ? ConfigTable.listLabelNull : ntpServerBox.Text.Trim(),
                Interval = ntpIntervalBox.Value.ToString("0")
            };
            if (!Run(setNtp))
                MessageBox.Show(Resources.msgCommandFail, Resources.captionAttention, MessageBoxButtons.OK);
        }

        private void CloseButtonClick(object sender, EventArgs e)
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ClockSync));
            unitClockLabel = new Label();
            zoneLabel = new Label();
            syncButton = new Button();
            ntpGroup = new GroupBox();
            ntpCheck = new CheckBox();
            ntpServerLabel = new Label();
            ntpServerBox = new TextBox();
            ntpIntervalLabel = new Label();
            ntpIntervalBox = new NumericUpDown();
            ntpStatusLabel = new Label();
            ntpSetButton = new Button();
            closeButton = new Button();
            ntpGroup.SuspendLayout();
            ((ISupportInitialize)ntpIntervalBox).BeginInit();
            SuspendLayout();
            resources.ApplyResources(unitClockLabel, "unitClockLabel");
            unitClockLabel.Name = "unitClockLabel";
            resources.ApplyResources(zoneLabel, "zoneLabel");
            zoneLabel.Name = "zoneLabel";
            resources.ApplyResources(syncButton, "syncButton");
            syncButton.Name = "syncButton";
            syncButton.Click += new EventHandler(SyncButtonClick);
            ntpGroup.Controls.Add(ntpCheck);
            ntpGroup.Controls.Add(ntpServerLabel);
            ntpGroup.Controls.Add(ntpServerBox);
            ntpGroup.Controls.Add(ntpIntervalLabel);
            ntpGroup.Controls.Add(ntpIntervalBox);
            ntpGroup.Controls.Add(ntpStatusLabel);
            ntpGroup.Controls.Add(ntpSetButton);
            resources.ApplyResources(ntpGroup, "ntpGroup");
            ntpGroup.Name = "ntpGroup";
            ntpGroup.TabStop = false;
            resources.ApplyResources(ntpCheck, "ntpCheck");
            ntpCheck.Name = "ntpCheck";
            resources.ApplyResources(ntpServerLabel, "ntpServerLabel");
            ntpServerLabel.Name = "ntpServerLabel";
            resources.ApplyResources(ntpServerBox, "ntpServerBox");
            ntpServerBox.Name = "ntpServerBox";
            resources.ApplyResources(ntpIntervalLabel, "ntpIntervalLabel");
            ntpIntervalLabel.Name = "ntpIntervalLabel";
            resources.ApplyResources(ntpIntervalBox, "ntpIntervalBox");
            ntpIntervalBox.Maximum = 86400;
            ntpIntervalBox.Name = "ntpIntervalBox";
            resources.ApplyResources(ntpStatusLabel, "ntpStatusLabel");
            ntpStatusLabel.Name = "ntpStatusLabel";
            resources.ApplyResources(ntpSetButton, "ntpSetButton");
            ntpSetButton.Name = "ntpSetButton";
            ntpSetButton.Click += new EventHandler(NtpSetButtonClick);
            resources.ApplyResources(closeButton, "closeButton");
            closeButton.Name = "closeButton";
            closeButton.Click += new EventHandler(CloseButtonClick);
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(unitClockLabel);
            Controls.Add(zoneLabel);
            Controls.Add(syncButton);
            Controls.Add(ntpGroup);
            Controls.Add(closeButton);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ClockSync";
            Load += new EventHandler(ReadClock);
            ntpGroup.ResumeLayout(false);
            ntpGroup.PerformLayout();
            ((ISupportInitialize)ntpIntervalBox).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
