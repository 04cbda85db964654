/*
 * Sends SETFLEXCAM with eight settings for one channel: the working mode, the monitor_scr flag,
 * three delays, the output bitrate and max_pid. Each is a write-only string property.
 * CollectParams copies them into slots 0 to 7 in that order without parsing, so units and ranges
 * are whatever the caller supplies.
 */
namespace BrariLio.Command
{
    /// <summary>
    /// SetFlexCam command
    /// </summary>
    public class SetFlexCam : Command
    {
        #region fields
        private string channel;
        private string working_mode;
        private string monitor_scr_enable;
        private string psi_to_pmt_delay;
        private string pmt_to_ca_pmt_delay;
        private string ca_pmt_to_ca_pmt_delay;
        private string out_bitrate;
        private string max_pid;
        #endregion

        #region properties
        public string Channel { set => channel = value; }
        public string Working_mode { set => working_mode = value; }
        public string Monitor_scr_enable { set => monitor_scr_enable = value; }
        public string Psi_to_pmt_delay { set => psi_to_pmt_delay = value; }
        public string Pmt_to_ca_pmt_delay { set => pmt_to_ca_pmt_delay = value; }
        public string Ca_pmt_to_ca_pmt_delay { set => ca_pmt_to_ca_pmt_delay = value; }
        public string Out_bitrate { set => out_bitrate = value; }
        public string Max_pid { set => max_pid = value; }
        #endregion
        public SetFlexCam()
        {
            cmd_name = "SETFLEXCAM";
            send_params_array = new string[8];
            receive_params_array = new string[1];
        }
        protected override void CollectParams()
        {
            // Slot order is the order sent: channel first, then working mode and the monitor_scr
            // flag. The psi_to_pmt, pmt_to_ca_pmt and ca_pmt_to_ca_pmt delays take slots 3 to 5.
            send_params_array[0] = channel;
            send_params_array[1] = working_mode;
            send_params_array[2] = monitor_scr_enable;
            send_params_array[3] = psi_to_pmt_delay;
            send_params_array[4] = pmt_to_ca_pmt_delay;
            send_params_array[5] = ca_pmt_to_ca_pmt_delay;
            send_params_array[6] = out_bitrate;
            send_params_array[7] = max_pid;
        }
    }
}
