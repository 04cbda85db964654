/*
 * Reads the SAP server settings with GETSAPSERVER, a command without a channel argument. The
 * enable flag, message interval and playlist group are copied from the reply, and GetXmlString
 * joins them.
 */
namespace BrariLio.Command
{
    public class GetSapServer : Command
    {
        private string sap_enable;
        private string msg_interval;
        private string playlist_group;

        public string Sap_enable
        {
            get { return sap_enable; }
        }
        public string Msg_interval
        {
            get { return msg_interval; }
        }
        public string Playlist_group
        {
            get { return playlist_group; }
        }


        public GetSapServer()
        {
            cmd_name = "GETSAPSERVER";
            // This class does not fill the one-slot send array, because it overrides no
            // CollectParams.
            send_params_array = new string[1];
            receive_params_array = new string[3];
        }


        protected override void DecodeAns()
        {
            sap_enable = receive_params_array[0];
            msg_interval = receive_params_array[1];
            playlist_group = receive_params_array[2];
        }
        public string GetXmlString()
        {
            string xml_string = sap_enable + ", " + msg_interval + ", " + playlist_group;
            return xml_string;
        }

    }
}
