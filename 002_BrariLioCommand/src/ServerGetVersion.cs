/*
 * Sends #GETVERSION, which differs from the *GETVERSION sent by DeviceGetVersion, and copies the
 * first four reply fields into company name, server serial, server version and server name. A
 * reply with fewer fields makes DecodeAns throw IndexOutOfRangeException, since the split reply
 * replaces the constructor's four-slot array.
 */
namespace BrariLio.Command
{
    public class ServerGetVersion : Command
    {
        private string company_name;
        private string server_serial;
        private string server_version;
        private string server_name;

        public string Company_name
        {
            get { return company_name; }
        }

        public string Server_serial
        {
            get { return server_serial; }
        }

        public string Server_version
        {
            get { return server_version; }
        }

        public string Server_name
        {
            get { return server_name; }
        }

        public ServerGetVersion()
        {
            cmd_name = "#GETVERSION";

            send_params_array = new string[1];
            receive_params_array = new string[4];
        }

        protected override void DecodeAns()
        {
            company_name = receive_params_array[0];
            server_serial = receive_params_array[1];
            server_version = receive_params_array[2];
            server_name = receive_params_array[3];
        }
    }
}
