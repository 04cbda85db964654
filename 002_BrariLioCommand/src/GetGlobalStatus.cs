/*
 * Polls overall device state with the GETGLOBALSTATUS command. No parameters are filled in for
 * sending, and DecodeAns copies twelve positional reply fields into read-only text properties.
 * ChangeFlag condenses two of those fields into one test for whether the output list or the CAM
 * list changed.
 */
using System;

namespace BrariLio.Command
{
    public class GetGlobalStatus : Command
    {
        private string input_state;
        private string input_list_ready;
        private string output_list_change;
        private string output_state;
        private string cam_presence;
        private string cam_state;
        private string cam_list_change;
        private string temperature;
        private string user_conn_status;
        private string conn_last;
        private string conn_duration;
        private string cookie;

        public string Input_state
        {
            get { return input_state; }
        }

        public string Input_list_ready
        {
            get { return input_list_ready; }
        }

        public string Output_list_change
        {
            get { return output_list_change; }
        }

        public string Output_state
        {
            get { return output_state; }
        }

        public string Cam_presence
        {
            get { return cam_presence; }
        }

        public string Cam_state
        {
            get { return cam_state; }
        }

        public string Cam_list_change
        {
            get { return cam_list_change; }
        }

        public string Temperature
        {
            get { return temperature; }
        }

        public string User_conn_status
        {
            get { return user_conn_status; }
        }

        public string Conn_last
        {
            get { return conn_last; }
        }

        public string Conn_duration
        {
            get { return conn_duration; }
        }

        public string Cookie
        {
            get { return cookie; }
        }

        /// <summary>
        /// Numeric text is converted to a number and any nonzero value counts as true: "0" with "0"
        /// gives false, while "0" with "3" gives true. The | operator always evaluates both
        /// conversions. Non-numeric text throws FormatException, and a cam_list_change above 255
        /// throws OverflowException. Before any decode, the null fields convert to 0 and yield
        /// false.
        /// </summary>
        public bool ChangeFlag
        {
            get
            {
                return Convert.ToBoolean(Convert.ToUInt16(output_list_change)) |
                       Convert.ToBoolean(Convert.ToByte(cam_list_change));
            }
        }


        #region .ctors

        public GetGlobalStatus()
        {
            cmd_name = "GETGLOBALSTATUS";
            // The single send slot is allocated but never filled, since this class has no
            // CollectParams override.
            send_params_array = new string[1];
            receive_params_array = new string[12];
        }

        #endregion .ctors

        #region Methods

        /// <summary>
        /// MPPGetGlobalStatus and SignageGetGlobalStatus use the same command name but read other
        /// fields at these indices.
        /// </summary>
        protected override void DecodeAns()
        {
            input_state = receive_params_array[0];
            input_list_ready = receive_params_array[1];
            output_list_change = receive_params_array[2];
            output_state = receive_params_array[3];
            cam_presence = receive_params_array[4];
            cam_state = receive_params_array[5];
            cam_list_change = receive_params_array[6];
            temperature = receive_params_array[7];
            user_conn_status = receive_params_array[8];
            conn_last = receive_params_array[9];
            conn_duration = receive_params_array[10];
            cookie = receive_params_array[11];
        }

        #endregion Methods
    }
}
