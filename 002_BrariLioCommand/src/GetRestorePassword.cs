/*
 * Retrieves a serial and an unlock value with GETRESTOREPASSWORD. No request field is filled here,
 * and the two reply fields are exposed unchanged.
 */
namespace BrariLio.Command
{
    public class GetRestorePassword : Command
    {
        private string serial;
        private string unlock_value;
        public string Serial
        {
            get { return serial; }
        }
        public string Unlock_value
        {
            get { return unlock_value; }
        }


        public GetRestorePassword()
        {
            cmd_name = "GETRESTOREPASSWORD";
            send_params_array = new string[1];
            receive_params_array = new string[2];
        }


        /// <summary>
        /// Index 0 is the serial and index 1 the unlock value.
        /// </summary>
        protected override void DecodeAns()
        {
            serial = receive_params_array[0];
            unlock_value = receive_params_array[1];

        }
    }
}
