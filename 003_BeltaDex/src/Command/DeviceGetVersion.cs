/*
 * Defines the *GETVERSION command. It reads a reply of four strings into company name, device
 * serial, version and id, which are exposed as read-only properties.
 */
namespace BeltaDex.Command
{
	public class DeviceGetVersion:Command 
	{
        private string company_name;
        private string device_serial;
        private string device_version;
        private string device_id;

        #region property
        public string Company_name
        {
            get { return company_name; }
        }

        public string Device_serial
        {
            get { return device_serial; }
        }

        public string Device_version
        {
            get { return device_version; }
        }

        public string Device_id
        {
            get { return device_id; }
        }

        #endregion 

        public DeviceGetVersion()
        {
            cmd_name = "*GETVERSION";
            send_params_array = new string[1];
            receive_params_array = new string[4];
        }


        /// <summary>
        /// Maps reply slots by fixed position, 0 through 3. The four fields stay null until this
        /// runs, and the slot order must match the order in which the reply fills
        /// receive_params_array.
        /// </summary>
        protected override void DecodeAns()
        {
            this.company_name = receive_params_array[0];
            this.device_serial = receive_params_array[1];
            this.device_version = receive_params_array[2];
            this.device_id = receive_params_array[3];
        }
	}
}
