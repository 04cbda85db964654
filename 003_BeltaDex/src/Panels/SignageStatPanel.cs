/*
 * Shows one signage-player status reading as text labels and three percentage bars. Initialize
 * must run first: it sets up the CPU, memory and disk bars, then passes the reading to
 * UpdateValues. UpdateValues moves to the UI thread when it is called from another thread. It
 * turns the status strings into label text and bar values through StateName and Number, so an
 * unknown state shows as its raw code and an unreadable figure shows as zero.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using BeltaDex.Configuration;
using BeltaDex.Properties;
using BrariLio.Command;
using MPPAdmin.Components;

namespace BeltaDex.Panels
{
    /// <summary>
    /// Status strip of the signage player (AltDeviceControl, product "7.00"): output state, uptime,
    /// CPU, memory and disk use as SignageGetGlobalStatus decodes them. Initialize fills it from the
    /// first reading; UpdateValues may then be called from the polling thread.
    /// </summary>
    public class SignageStatPanel : UserControl
    {
        private ComponentResourceManager resources;
        private Label upLabel;
        private Label upValue;
        private Label outLabel;
        private Label outValue;
        private Label cpuLabel;
        private ProgBar cpuBar;
        private Label memLabel;
        private ProgBar memBar;
        private Label memValue;
        private Label diskLabel;
        private ProgBar diskBar;
        private Label diskValue;

        public SignageStatPanel()
        {
            InitializeComponent();
        }

        public void Initialize(SignageGetGlobalStatus status)
        {
            // All three bars get identical settings, drawn in the vendor's highlight colour over
            // light gray.
            foreach (ProgBar bar in new[] { cpuBar, memBar, diskBar })
                bar.InitializeSimple(100, 160, 1, ConfigTable.vendorList[Config.VendorCode].HighlightColor, ConfigTable.systemColorLightGray);
            UpdateValues(status);
        }

        public void UpdateValues(SignageGetGlobalStatus status)
        {
            if (InvokeRequired)
            {
                try
                {
                    // Re-enters UpdateValues on the UI thread with the same reading; Invoke waits
                    // until that call has finished.
                    Invoke(new Action<SignageGetGlobalStatus>(UpdateValues), status);
                }
                catch (InvalidAsynchronousStateException)
                {
                    // the panel closed meanwhile
                }
                // Returning here keeps the polling thread from touching the labels itself.
                return;
            }
            // output state codes in the order the resources list their names (ready, not ready);
            // uptime in seconds, shown as SummaryPanel shows a duration
            outValue.Text = StateName("outputStates", status.Output_state);
            TimeSpan up = TimeSpan.FromSeconds(Number(status.Uptime));
            // Example: 90061 seconds gives 1 day and 01:01:01, shown as the day count, the days
            // text, then "- 01:01:01".
            upValue.Text = up.Days + " " + Resources.StringDays + " - " + up.ToString(@"hh\:mm\:ss");
            cpuBar.UpdateValues(Number(status.Cpu_util));
            memBar.UpdateValues(Number(status.Perc_memory));
            memValue.Text = status.Used_memory + " / " + status.Total_memory;
            diskBar.UpdateValues(Number(status.Perc_disk));
            diskValue.Text = status.Used_disk + " / " + status.Total_disk;
        }

        private string StateName(string key, string code)
        {
            string[] names = resources.GetString(key).Split(';');
            int i;
            // Example: with names "ready;not ready", code "1" shows the second name, while "7" or
            // "x" falls back to showing the code itself.
            return int.TryParse(code, out i) && i >= 0 && i < names.Length ? names[i] : code;
        }

        private static double Number(string value)
        {
            double d;
            // Invariant culture makes a decimal point parse under any system locale; anything
            // unparsable, null included, counts as 0.
            return double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : 0;
        }

        private void InitializeComponent()
        {
            resources = new ComponentResourceManager(typeof(SignageStatPanel));
            upLabel = new Label();
            upValue = new Label();
            outLabel = new Label();
            outValue = new Label();
            cpuLabel = new Label();
            cpuBar = new ProgBar();
            memLabel = new Label();
            memBar = new ProgBar();
            memValue = new Label();
            diskLabel = new Label();
            diskBar = new ProgBar();
            diskValue = new Label();
            SuspendLayout();
            resources.ApplyResources(upLabel, "upLabel");
            upLabel.Name = "upLabel";
            resources.ApplyResources(upValue, "upValue");
            upValue.Name = "upValue";
            resources.ApplyResources(outLabel, "outLabel");
            outLabel.Name = "outLabel";
            resources.ApplyResources(outValue, "outValue");
            outValue.Name = "outValue";
            resources.ApplyResources(cpuLabel, "cpuLabel");
            cpuLabel.Name = "cpuLabel";
            resources.ApplyResources(cpuBar, "cpuBar");
            cpuBar.Name = "cpuBar";
            resources.ApplyResources(memLabel, "memLabel");
            memLabel.Name = "memLabel";
            resources.ApplyResources(memBar, "memBar");
            memBar.Name = "memBar";
            resources.ApplyResources(memValue, "memValue");
            memValue.Name = "memValue";
            resources.ApplyResources(diskLabel, "diskLabel");
            diskLabel.Name = "diskLabel";
            resources.ApplyResources(diskBar, "diskBar");
            diskBar.Name = "diskBar";
            resources.ApplyResources(diskValue, "diskValue");
            diskValue.Name = "diskValue";
            resources.ApplyResources(this, "$this");
            Controls.Add(upLabel);
            Controls.Add(upValue);
            Controls.Add(outLabel);
            Controls.Add(outValue);
            Controls.Add(cpuLabel);
            Controls.Add(cpuBar);
            Controls.Add(memLabel);
            Controls.Add(memBar);
            Controls.Add(memValue);
            Controls.Add(diskLabel);
            Controls.Add(diskBar);
            Controls.Add(diskValue);
            Name = "SignageStatPanel";
            ResumeLayout(false);
        }
    }
}
