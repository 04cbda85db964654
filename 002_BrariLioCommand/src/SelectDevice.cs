/*
 * Sends #SELECTDEVICE with the serial set through the write-only Device_serial property and only
 * checks the reply for success; a null or empty serial sends the bare name.
 */
namespace BrariLio.Command
{
    public class SelectDevice : Command
    {
        private string device_serial;

        public string Device_serial
        {
            set { device_serial = value; }
        }

        public SelectDevice()
        {
            cmd_name = "#SELECTDEVICE";

            send_params_array = new string[1];
            receive_params_array = new string[1];
        }

        protected override void CollectParams()
        {
            send_params_array[0] = device_serial;
        }
    }
}
