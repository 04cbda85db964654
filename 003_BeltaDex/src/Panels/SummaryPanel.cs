/*
 * A WinForms control that shows a connected device's hardware and software versions, serial number
 * and address, a running clock, connection and cloud status icons, and its temperature. Initialize
 * fills the labels from a version record and reads the device clock once. Only when that read
 * succeeds does a one-second timer start, and it then advances a locally held time.
 * UpdateConnTellTale and UpdateCloudTempInfo refresh status later; the cloud path moves the work
 * to the UI thread before setting the icon, tooltip data and temperature colour.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using BeltaDex.Common;
using BrariLio.Command;

using BeltaDex.Properties;
using BeltaDex.Configuration;

namespace BeltaDex.Panels
{
    public class SummaryPanel : UserControl
    {
        /// <summary>
        /// Device time converted to the local offset; set by UpdateTime and then advanced by the
        /// timer, not re-read from the device.
        /// </summary>
        private DateTimeOffset localTime;
        private Timer myTimer;

        public SummaryPanel()
        {
            InitializeComponent();
            // Replaces the designer's logo with the image listed for the configured vendor code.
            pictureBox1.Image = ConfigTable.vendorList[Config.VendorCode].LogoImg;

            // Colouring starts enabled and is decided per device in Initialize.
            excludeTempColor = false;
        }

        public void Initialize(GetVersion version, string addr, bool isCloud)
        {
            // The same helper with " -" replaces these values in UpdateConnTellTale when the link
            // drops.
            hwLabel.Text = UtilityMethods.StringReplacerAfter(hwLabel.Text, version.Hw_version, ":");
            swLabel.Text = UtilityMethods.StringReplacerAfter(swLabel.Text, version.Sw_version, ":");
            serLabel.Text = UtilityMethods.StringReplacerAfter(serLabel.Text, version.Serial, ":");

            // A PCode of "7.00" hides the cloud indicator and, below, turns off temperature
            // colouring.
            cloudLabel.Visible = version.PCode != "7.00"; 
            cloudTelltale.Visible = version.PCode != "7.00"; 

            if (isCloud)
            {
                ipLabel.Text = Resources.msgRemoteMode;
            }
            else
            {
                ipLabel.Text = "IP: " + addr; //keep space to avoid localization issue
            }

            excludeTempColor = version.PCode == "7.00";

            // The timer is created before the clock read, so StopTimer still finds it when the
            // read fails; in that case it is never started.
            myTimer = new Timer();
            if (UpdateTime())
            {
                myTimer.Enabled = true;
                // 1000 ms matches the one-second step added in myTimerTick.
                myTimer.Interval = 1000;
                myTimer.Tick += new EventHandler(myTimerTick);
                myTimer.Start();
            }
        }

        /// <summary>
        /// Overrides the cloud visibility set in Initialize; without temperature, the clock caption
        /// and value move to fixed positions, and nothing moves them back when isTemp is true.
        /// </summary>
        public void UpdateForAltDevice(bool isCloud, bool isTemp)
        {
            cloudLabel.Visible = isCloud;
            cloudTelltale.Visible = isCloud;
            if (!isTemp)
            {
                tempLabel.Visible = false;
                label1.Location = new System.Drawing.Point(442, 7);
                timeLabel.Location = new System.Drawing.Point(473, 7);
            }
        }

        /// <summary>
        /// Does nothing if Initialize never created the timer.
        /// </summary>
        public void StopTimer()
        {
            if (myTimer != null)
            {
                myTimer.Stop();
                myTimer.Dispose();
                timeLabel.Text = "-";
            }
        }

        /// <summary>
        /// On a failed clock command the error is reported and the label keeps its text.
        /// </summary>
        public bool UpdateTime()
        {
            GetClock c = new GetClock();
            if (!Command.ExecuteCommand(c))
            {
                ErrorManager.ErrorMgt(c.Generated_error, "UpdateTime");
                return false;
            }
            // The suffix makes Parse read the time as UTC on today's date, for example 14:30:00
            // UTC shows as 16:30:00 in a UTC+2 zone.
            string timeString = c.Hours + ":" + c.Minutes + ":" + c.Seconds + "+00:00";
            localTime = DateTimeOffset.Parse(timeString).ToLocalTime();
            timeLabel.Text = localTime.TimeOfDay.ToString();
            return true;
        }

        /// <summary>
        /// In cloud mode the icon is always the disconnected one, whatever status says.
        /// </summary>
        public void UpdateConnTellTale(bool status, bool isCloud)
        {
            if (!isCloud)
                connTelltale.Image = (status == true) ? Resources.icon_ok : Resources.icon_err;
            else
                connTelltale.Image = Resources.icon_dis;

            if (!status)
            {
                ipLabel.Text = UtilityMethods.StringReplacerAfter(ipLabel.Text, " -", ":");
                hwLabel.Text = UtilityMethods.StringReplacerAfter(hwLabel.Text, " -", ":");
                swLabel.Text = UtilityMethods.StringReplacerAfter(swLabel.Text, " -", ":");
                serLabel.Text = UtilityMethods.StringReplacerAfter(serLabel.Text, " -", ":");
                tempLabel.Text = UtilityMethods.StringReplacerAfter(tempLabel.Text, " -", ":");
            }
        }

        /// <summary>
        /// lastConn is Unix seconds and lastDur a duration in seconds; for example 90061 gives 1
        /// day and "01:01:01". Non-numeric strings or a status above 255 make the conversions
        /// throw.
        /// </summary>
        public void UpdateCloudTempInfo(string connStatus, string lastConn, string lastDur, string t)
        {
            DateTime date = DateTimeOffset.FromUnixTimeSeconds(Convert.ToInt64(lastConn)).LocalDateTime.ToLocalTime();
            TimeSpan ts = TimeSpan.FromSeconds(Convert.ToDouble(lastDur));
            var time = ts.Days.ToString() + " " + Resources.StringDays + " - " + ts.Hours.ToString("00:") + ts.Minutes.ToString("00:") + ts.Seconds.ToString("00");

            UpdateCloudTempGraphics(Convert.ToByte(connStatus), date.ToString(), time, t.ToString());
        }

        /// <summary>
        /// Matches UpdateCloudTempGraphics so Invoke can call it again on the UI thread.
        /// </summary>
        delegate void refreshDelegate(byte status, string date, string time, string temp);

        /// <summary>
        /// Off the UI thread it re-calls itself through a synchronous Invoke; on the UI thread it
        /// does the update.
        /// </summary>
        private void UpdateCloudTempGraphics(byte status, string date, string time, string temp)
        {
            if (cloudTelltale.InvokeRequired)
            {
                refreshDelegate update = new refreshDelegate(UpdateCloudTempGraphics);
                try
                {
                    this.Invoke(update, status, date, time, temp);
                }
                catch (InvalidAsynchronousStateException)
                {
                    // closing the panel generates an exception. This is intended to be managed avoiding the exception type
                }
            }
            else
            {
                // Kept for the tooltip built on hover.
                connDate = date;
                connDur = time;
                // Stale, undefined and unknown codes show the disconnected icon; pending is
                // orange, ongoing or ready yellow, connected blue.
                switch (status)
                {
                    case (byte)CloudServerStatus.CLOUD_CONN_STAT_STALE:
                    case (byte)CloudServerStatus.CLOUD_CONN_STAT_UNDEF:
                        cloudTelltale.Image = Resources.icon_dis;
                        break;
                    case (byte)CloudServerStatus.CLOUD_CONN_STAT_PENDING:
                        cloudTelltale.Image = Resources.icon_cloud_orange;
                        break;
                    case (byte)CloudServerStatus.CLOUD_CONN_STAT_ONGOING:
                    case (byte)CloudServerStatus.CLOUD_CONN_STAT_READY:
                        cloudTelltale.Image = Resources.icon_cloud_yellow;
                        break;
                    case (byte)CloudServerStatus.CLOUD_CONN_STAT_CONNECTED:
                        cloudTelltale.Image = Resources.icon_cloud_blue;
                        break;
                    default:
                        cloudTelltale.Image = Resources.icon_dis;
                        break;
                }

                // The value arrives with '.' and is rewritten to the separator in use so that
                // conversion parses it, for example "41.5" becomes "41,5".
                float t = Convert.ToSingle(temp.Replace(".", Config.decSeparatorInUse));
                if (excludeTempColor)
                    tempLabel.ForeColor = Color.Black;
                else
                {
                    // The alarm threshold is checked first: values at or above it are red, below
                    // the warning threshold green, in between orange.
                    if (t >= ConfigTable.alarmTemp)
                        tempLabel.ForeColor = ConfigTable.systemColorRed;
                    else
                        tempLabel.ForeColor = t < ConfigTable.warningTemp ? ConfigTable.systemColorGreen : System.Drawing.Color.Orange;
                }

                // "00.0" pads to two integer digits, so 7.5 shows as "07.5".
                tempLabel.Text = UtilityMethods.StringReplacerAfter(tempLabel.Text, t.ToString("00.0") + "° C", ":");
            }
        }

        /// <summary>
        /// Shown in the tooltip until the first cloud update arrives.
        /// </summary>
        string connDate = "0";
        string connDur = "0";

        private void cloudTelltale_MouseHover(object sender, EventArgs e)
        {
            ToolTip tp = new ToolTip();
            tp.SetToolTip((Control)sender, Resources.CloudToolTipLastTime + " " + connDate + "\r\n" + Resources.CloudToolTipDurationLast + " " + connDur);
        }

        /// <summary>
        /// Adds one second to the stored time instead of querying the device again.
        /// </summary>
        private void myTimerTick(object sender, EventArgs e)
        {
            localTime = localTime.AddSeconds(1);
            timeLabel.Text = localTime.TimeOfDay.ToString();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label ipLabel;
        private System.Windows.Forms.Label serLabel;
        private System.Windows.Forms.Label swLabel;
        private System.Windows.Forms.Label hwLabel;
        private System.Windows.Forms.Label cloudLabel;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label tempLabel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label timeLabel;
        private System.Windows.Forms.PictureBox cloudTelltale;
        private System.Windows.Forms.PictureBox connTelltale;
        private System.ComponentModel.IContainer components;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SummaryPanel));
            this.panel1 = new System.Windows.Forms.Panel();
            this.cloudTelltale = new System.Windows.Forms.PictureBox();
            this.connTelltale = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.timeLabel = new System.Windows.Forms.Label();
            this.tempLabel = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.cloudLabel = new System.Windows.Forms.Label();
            this.serLabel = new System.Windows.Forms.Label();
            this.swLabel = new System.Windows.Forms.Label();
            this.hwLabel = new System.Windows.Forms.Label();
            this.ipLabel = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cloudTelltale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.connTelltale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.panel1.Controls.Add(this.cloudTelltale);
            this.panel1.Controls.Add(this.connTelltale);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.timeLabel);
            this.panel1.Controls.Add(this.tempLabel);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.cloudLabel);
            this.panel1.Controls.Add(this.serLabel);
            this.panel1.Controls.Add(this.swLabel);
            this.panel1.Controls.Add(this.hwLabel);
            this.panel1.Controls.Add(this.ipLabel);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // cloudTelltale
            // 
            this.cloudTelltale.Image = global::BeltaDex.Properties.Resources.icon_dis;
            resources.ApplyResources(this.cloudTelltale, "cloudTelltale");
            this.cloudTelltale.Name = "cloudTelltale";
            this.cloudTelltale.TabStop = false;
            this.cloudTelltale.MouseHover += new System.EventHandler(this.cloudTelltale_MouseHover);
            // 
            // connTelltale
            // 
            this.connTelltale.Image = global::BeltaDex.Properties.Resources.icon_err;
            resources.ApplyResources(this.connTelltale, "connTelltale");
            this.connTelltale.Name = "connTelltale";
            this.connTelltale.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // timeLabel
            // 
            resources.ApplyResources(this.timeLabel, "timeLabel");
            this.timeLabel.Name = "timeLabel";
            // 
            // tempLabel
            // 
            resources.ApplyResources(this.tempLabel, "tempLabel");
            this.tempLabel.Name = "tempLabel";
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Image = global::BeltaDex.Properties.Resources.logo;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // cloudLabel
            // 
            resources.ApplyResources(this.cloudLabel, "cloudLabel");
            this.cloudLabel.Name = "cloudLabel";
            // 
            // serLabel
            // 
            resources.ApplyResources(this.serLabel, "serLabel");
            this.serLabel.Name = "serLabel";
            // 
            // swLabel
            // 
            resources.ApplyResources(this.swLabel, "swLabel");
            this.swLabel.Name = "swLabel";
            // 
            // hwLabel
            // 
            resources.ApplyResources(this.hwLabel, "hwLabel");
            this.hwLabel.Name = "hwLabel";
            // 
            // ipLabel
            // 
            resources.ApplyResources(this.ipLabel, "ipLabel");
            this.ipLabel.Name = "ipLabel";
            // 
            // SummaryPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "SummaryPanel";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cloudTelltale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.connTelltale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        /// <summary>
        /// When true, temperature text stays black whatever the thresholds.
        /// </summary>
        private bool excludeTempColor;
    }
}
