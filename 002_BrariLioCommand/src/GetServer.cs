/*
 * Reads the server address and port with GETSERVER and keeps both as the strings received, without
 * parsing the port.
 */
namespace BrariLio.Command
{
        public class GetServer : Command
        {
            private string server_address;
            private string server_port;

            public string Server_address
            {
                get { return server_address; }
            }
            public string Server_port
            {
                get { return server_port; }
            }

            public GetServer()
            {
                cmd_name = "GETSERVER";
                send_params_array = new string[1];
                // Two reply slots, address at index 0 and port at index 1; the send array is
                // allocated but not written here.
                receive_params_array = new string[2];
            }

            protected override void DecodeAns()
            {
                server_address = receive_params_array[0];
                server_port = receive_params_array[1];
            }
        }
    

}
