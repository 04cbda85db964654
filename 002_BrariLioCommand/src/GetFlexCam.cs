/*
 * Queries the FLEXCAM settings of one output channel and keeps each reply field as text. The
 * constructor stores the channel and sizes the arrays to one outgoing slot and eight reply slots.
 * CollectParams sends the channel, and DecodeAns copies the fields by position, tolerating replies
 * that lack the eighth max_pid field. GetXmlString then joins the decoded values into one
 * comma-separated line whose length depends on whether that fallback fired.
 */
using System;
using BrariLio.Debugging;

namespace BrariLio.Command
{
    public class GetFlexCam : Command
    {
        #region Output Params

        private string channel; //Output channel
        private string working_mode; //Selected mode (may be under evaluation, check out_cam_mode)
        private string monitor_scr_enable; //Whether SCR monitoring is active (0) or not (1)
        private string psi_to_pmt_delay; //The configured delay between PAT and PMTs
        private string pmt_to_ca_pmt_delay; //The configured delay between PMTs and CA_PMTs
        private string ca_pmt_to_ca_pmt_delay; //The configured delay between CA_PMTs
        private string out_bitrate;
        private string max_pid;
        /// <summary>
        /// Set only by the fallback in DecodeAns; GetXmlString reads it to leave max_pid out of its
        /// output.
        /// </summary>
        private bool legacyPidMax = false;

        #endregion Output Params

        #region Get - Set

        public string Channel
        {
            get { return channel; }
        }

        public string Working_mode
        {
            get { return working_mode; }
        }

        public string Monitor_scr_enable
        {
            get { return monitor_scr_enable; }
        }

        public string Psi_to_pmt_delay
        {
            get { return psi_to_pmt_delay; }
        }

        public string Pmt_to_ca_pmt_delay
        {
            get { return pmt_to_ca_pmt_delay; }
        }

        public string Ca_pmt_to_ca_pmt_delay
        {
            get { return ca_pmt_to_ca_pmt_delay; }
        }

        public string Out_bitrate
        {
            get { return out_bitrate; }
        }


        public string Max_pid
        {
            get { return max_pid; }
        }

        #endregion Get - Set

        #region .ctors

        public GetFlexCam(int ch)
        {
            cmd_name = "GETFLEXCAM";
            channel = ch.ToString();
            send_params_array = new string[1];
            receive_params_array = new string[8];
        }

        #endregion .ctors

        #region Methods

        protected override void CollectParams()
        {
            send_params_array[0] = channel;
        }

        protected override void DecodeAns()
        {
            channel = receive_params_array[0];
            working_mode = receive_params_array[1];
            monitor_scr_enable = receive_params_array[2];
            psi_to_pmt_delay = receive_params_array[3];
            pmt_to_ca_pmt_delay = receive_params_array[4];
            ca_pmt_to_ca_pmt_delay = receive_params_array[5];
            out_bitrate = receive_params_array[6];

            // When the array has only seven entries, index 7 throws IndexOutOfRangeException;
            // max_pid then becomes "32" and legacyPidMax is raised. Indices 0 to 6 above have no
            // such guard.
            try
            {
                max_pid = receive_params_array[7];
            }
            catch (IndexOutOfRangeException)
            {
                max_pid = "32";
                legacyPidMax = true;
            }
            catch (OverflowException ex)
            {
                Debugger.ManageEvent("Caught exception " + ex.ToString(), 0, "DecodeAns", null);
            }
        }

        public string GetXmlString()
        {
            
            // Example: the values 1, 0, 1, 100, 200, 300, 5000 with max_pid "64" give "1, 0, 1,
            // 100, 200, 300, 5000, 64". With legacyPidMax set, the trailing max_pid is dropped, so
            // the defaulted "32" never appears.
            string h = channel + ", " + working_mode + ", " + monitor_scr_enable + ", " + psi_to_pmt_delay + ", " + pmt_to_ca_pmt_delay + ", " + ca_pmt_to_ca_pmt_delay + ", " + out_bitrate;
            if (!legacyPidMax) h+=", " + max_pid ;

            return h;
        }

        #endregion Methods
    }
}
