using System;

namespace BrariLio.Command
{
    /// <summary>
    /// Command that reads the CAM status of one channel as a flat reply of up to 19 fields.
    /// </summary>
    public class GetFlexCamStatus : Command
    {
        #region Output Params

        private string channel; //Output channel status on
        private string cam_status; // 0 not removable; 1 removable
        private string conn_status; //1 ready for streaming; 2 not compatible; 3 error code (reference ...), 4 not ready. first validity ~10 s
        private string base_address; //so called SLOT
        private string base_address_value;
        private string buffer_size; //allocated for CA data processing in kb
        private string manufactor_id;
        private string device_id;
        private string app_type; //CI app/Conax
        private string app_manufactor;
        private string app_code;
        private string descr; //descriptive name of the CAM
        private string fifo_status; //0 empty; 1 not empty
        private string ov_counter; //overload counter since last reset of the card
        private string in_bitrate;
        private string max_out_bitrate;
        private string out_bitrate;
        private string restore_try; //-1 sotware restore not supported, otherwise the number of reset attemps gone after a card reset failure. The counter reset starting again for successive failures, after a total driver restart or after a manual 'getflexcamstatus' request is given
        private string last_reset; //<0 remotely reset by thegivenconnectionindex; 0 (null) n/a; otherwise the reset cause code

        public string Cam_status
        {
            get { return cam_status; }
        }

        public string Conn_status
        {
            get { return conn_status; }
        }

        public string Base_address
        {
            get { return base_address; }
        }

        public string Base_address_value
        {
            get { return base_address_value; }
        }

        public string Buffer_size
        {
            get { return buffer_size; }
        }

        public string Manufactor_id
        {
            get { return manufactor_id; }
        }

        public string Device_id
        {
            get { return device_id; }
        }

        public string App_type
        {
            get { return app_type; }
        }

        public string App_manufactor
        {
            get { return app_manufactor; }
        }

        public string App_code
        {
            get { return app_code; }
        }

        public string Descr
        {
            get { return descr; }
        }

        public string Fifo_status
        {
            get { return fifo_status; }
        }

        public string Ov_counter
        {
            get { return ov_counter; }
        }

        public string In_bitrate
        {
            get { return in_bitrate; }
        }

        public string Max_out_bitrate
        {
            get { return max_out_bitrate; }
            set { max_out_bitrate = value; }
        }

        public string Out_bitrate
        {
            get { return out_bitrate; }
        }

        public string Restore_try
        {
            get { return restore_try; }
        }

        public string Last_reset
        {
            get { return last_reset; }
        }

        #endregion Output Params

        #region .ctors

        /// <summary>
        /// The receive array is preallocated to 19 entries, the full field count expected in the
        /// reply.
        /// </summary>
        public GetFlexCamStatus(int ch)
        {
            cmd_name = "GETFLEXCAMSTATUS";
            channel = ch.ToString();
            send_params_array = new string[1];
            receive_params_array = new string[19];
        }

        #endregion .ctors

        #region Methods

        protected override void CollectParams()
        {
            send_params_array[0] = channel;
        }

        /// <summary>
        /// Fields are taken purely by position, so their order must match the device reply exactly.
        /// </summary>
        protected override void DecodeAns()
        {
            // The requested channel is overwritten with the channel the device reports.
            channel = receive_params_array[0];
            cam_status = receive_params_array[1];
            conn_status = receive_params_array[2];
            base_address = receive_params_array[3];
            base_address_value = receive_params_array[4];
            buffer_size = receive_params_array[5];
            manufactor_id = receive_params_array[6];
            device_id = receive_params_array[7];
            app_type = receive_params_array[8];
            app_manufactor = receive_params_array[9];
            app_code = receive_params_array[10];
            descr = receive_params_array[11];
            fifo_status = receive_params_array[12];
            ov_counter = receive_params_array[13];
            in_bitrate = receive_params_array[14];
            max_out_bitrate = receive_params_array[15];
            out_bitrate = receive_params_array[16];
            // Restore and reset counters sit last so replies without them can still be decoded.
            try
            {
                restore_try = receive_params_array[17];
                last_reset = receive_params_array[18];
            }
            catch (IndexOutOfRangeException)
            {
                // Defaults for a missing tail: "-1" means software restore is not supported and
                // "0" means no reset information.
                restore_try = "-1";
                last_reset = "0";
            }
        }

        #endregion Methods
    }
}
