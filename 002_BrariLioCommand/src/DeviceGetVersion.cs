/*
 * Sends *GETVERSION without parameters and copies the first four reply fields, in order, into the
 * company name, device serial, device version and device id. A reply with fewer than four fields
 * makes DecodeAns throw IndexOutOfRangeException, because ReceiveAns replaces the preset array
 * with the split reply.
 */
namespace BrariLio.Command
{
    public class DeviceGetVersion : Command
    {
        private string company_name;
        private string device_serial;
        private string device_version;
        private string device_id;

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

        public DeviceGetVersion()
        {
            cmd_name = "*GETVERSION";

            send_params_array = new string[1];
            receive_params_array = new string[4];
        }

        protected override void DecodeAns()
        {
            company_name = receive_params_array[0];
            device_serial = receive_params_array[1];
            device_version = receive_params_array[2];
            device_id = receive_params_array[3];
        }
    }
}
