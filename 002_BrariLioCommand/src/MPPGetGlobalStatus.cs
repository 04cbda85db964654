/*
 * Holds two decoders for the GETGLOBALSTATUS command. Their replies carry sixteen fields, laid out
 * differently from the twelve that GetGlobalStatus reads. MPPGetGlobalStatus starts with
 * program_state and output_state, while SignageGetGlobalStatus starts with output_state and places
 * uptime at slot 5. From slot 6 on, both read CPU use, memory and disk figures and the cookie at
 * the same positions. Neither class sends parameters: each allocates one send slot and fills none.
 * The command name alone does not tell the layouts apart, so the caller must pick the class that
 * matches the device.
 */
namespace BrariLio.Command
{
    /// <summary>
    /// Sixteen-field reply decoder whose first slot is program_state; the meanings of the state and
    /// session codes are listed in the comments below.
    /// </summary>
    public class MPPGetGlobalStatus : Command
    {
        #region Output Params

        //program_state 0,initializing; 1, connecting; 2, idle; 3, busy; 4, stopping; 5, restarting; 6, aborted
        //output_state 0, ready; 1, not ready. first validity ~5s aprox
        //temperature
        //user_conn_status 0 no user session; 1, operative session; 2, wait for login; 3, login success; 4, success with warning; 5, change password; 6, wait for comm. session init; 7, deny session; 8, non valid (null) session mgnt or in transition; 9, timeout expired; 10, restricted user (login failure)
        //conn_last Last received command in UNIX time format (seconds elapsed since 1st, January 1970)
        //conn_duration Session activity duration in seconds

        private string program_state;
        private string output_state;
        private string temperature;
        private string user_conn_status;
        private string conn_last;
        private string conn_duration;
        private string cpu_util; //CPU utilization
        /// <summary>
        /// The memory and disk totals, used, free and percentage values are each taken straight
        /// from the reply. Nothing here checks that used plus free matches the total or recomputes
        /// a percentage.
        /// </summary>
        private string total_memory;
        private string used_memory;
        private string free_memory;
        private string perc_memory; //% of used memory
        private string total_disk; //Disk space
        private string used_disk;
        private string free_disk;
        private string perc_disk; //% of used disk
        private string cookie;

        #endregion Output Params

        #region Get - Set

        public string Program_state
        {
            get { return program_state; }
        }

        public string Output_state
        {
            get { return output_state; }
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

        public string Cpu_util
        {
            get { return cpu_util; }
        }

        public string Total_memory
        {
            get { return total_memory; }
        }

        public string Used_memory
        {
            get { return used_memory; }
        }

        public string Free_memory
        {
            get { return free_memory; }
        }

        public string Perc_memory
        {
            get { return perc_memory; }
        }

        public string Total_disk
        {
            get { return total_disk; }
        }

        public string Used_disk
        {
            get { return used_disk; }
        }

        public string Free_disk
        {
            get { return free_disk; }
        }

        public string Perc_disk
        {
            get { return perc_disk; }
        }

        public string Cookie
        {
            get { return cookie; }
        }

        #endregion Get - Set

        #region .ctors

        /// <summary>
        /// The send slot is allocated but left empty because there is no CollectParams override;
        /// the reply array is sized for slots 0 to 15.
        /// </summary>
        public MPPGetGlobalStatus()
        {
            cmd_name = "GETGLOBALSTATUS";
            send_params_array = new string[1];
            receive_params_array = new string[16];
        }

        #endregion .ctors

        #region Methods

        protected override void DecodeAns()
        {
            // Slots 0–5 hold the state, temperature and session fields. Slots 6–15 hold the CPU,
            // memory and disk figures and the cookie, in the same order SignageGetGlobalStatus
            // reads them. Every value is kept as raw text, so conn_last stays a string of seconds
            // until a caller converts it.
            program_state = receive_params_array[0];
            output_state = receive_params_array[1];
            temperature = receive_params_array[2];
            user_conn_status = receive_params_array[3];
            conn_last = receive_params_array[4];
            conn_duration = receive_params_array[5];
            cpu_util = receive_params_array[6];
            total_memory = receive_params_array[7];
            used_memory = receive_params_array[8];
            free_memory = receive_params_array[9];
            perc_memory = receive_params_array[10];
            total_disk = receive_params_array[11];
            used_disk = receive_params_array[12];
            free_disk = receive_params_array[13];
            perc_disk = receive_params_array[14];
            cookie = receive_params_array[15];
        }

        #endregion methods
    }
    
    /// <summary>
    /// Reads the same command's reply with output_state in slot 0, no program_state, and uptime
    /// added at slot 5. Slots 0–5 are therefore shifted relative to MPPGetGlobalStatus.
    /// </summary>
    public class SignageGetGlobalStatus : Command
    {
        #region Output Params

        private string output_state;
        private string temperature;
        private string user_conn_status;
        private string conn_last;
        private string conn_duration;
        /// <summary>
        /// Filled from slot 5, the position where MPPGetGlobalStatus reads conn_duration.
        /// </summary>
        private string uptime;
        private string cpu_util; //CPU utilization
        private string total_memory;
        private string used_memory;
        private string free_memory;
        private string perc_memory; //% of used memory
        private string total_disk; //Disk space
        private string used_disk;
        private string free_disk;
        private string perc_disk; //% of used disk
        private string cookie;

        #endregion Output Params

        #region Get - Set

        public string Output_state
        {
            get { return output_state; }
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

        public string Uptime
        {
            get { return uptime; }
        }

        public string Cpu_util
        {
            get { return cpu_util; }
        }

        public string Total_memory
        {
            get { return total_memory; }
        }

        public string Used_memory
        {
            get { return used_memory; }
        }

        public string Free_memory
        {
            get { return free_memory; }
        }

        public string Perc_memory
        {
            get { return perc_memory; }
        }

        public string Total_disk
        {
            get { return total_disk; }
        }

        public string Used_disk
        {
            get { return used_disk; }
        }

        public string Free_disk
        {
            get { return free_disk; }
        }

        public string Perc_disk
        {
            get { return perc_disk; }
        }

        public string Cookie
        {
            get { return cookie; }
        }

        #endregion Get - Set

        #region .ctors

        /// <summary>
        /// Same array sizes as MPPGetGlobalStatus: one unused send slot and sixteen reply slots.
        /// </summary>
        public SignageGetGlobalStatus()
        {
            cmd_name = "GETGLOBALSTATUS";
            send_params_array = new string[1];
            receive_params_array = new string[16];
        }

        #endregion .ctors

        #region Methods

        protected override void DecodeAns()
        {
            // A reply in the other layout still decodes here without error, with values landing in
            // the wrong properties. For example, a program_state in slot 0 appears as
            // Output_state.
            output_state = receive_params_array[0];
            temperature = receive_params_array[1];
            user_conn_status = receive_params_array[2];
            conn_last = receive_params_array[3];
            conn_duration = receive_params_array[4];
            uptime = receive_params_array[5];
            cpu_util = receive_params_array[6];
            total_memory = receive_params_array[7];
            used_memory = receive_params_array[8];
            free_memory = receive_params_array[9];
            perc_memory = receive_params_array[10];
            total_disk = receive_params_array[11];
            used_disk = receive_params_array[12];
            free_disk = receive_params_array[13];
            perc_disk = receive_params_array[14];
            // The cookie is the last of the sixteen slots in both layouts.
            cookie = receive_params_array[15];
        }

        #endregion methods
    }
}
