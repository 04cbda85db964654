/*
 * Wraps GETOUTPUTOVERRIDE for one channel. The channel is sent as the only parameter, and the four
 * reply fields become Ch and the three override values. GetXmlString joins these with commas in
 * reply order.
 */
using BrariLio.Configuration;
using BrariLio.Debugging;

namespace BrariLio.Command
{
    /// <summary>
    /// Comando GetOutputOverride
    /// </summary>
    public class GetOutputOverride : Command
    {
        string ch;
        public string Ch
        {
            get { return ch; }
            // Setting Ch before CollectParams runs changes which channel is queried; DecodeAns
            // then replaces it with the channel from the reply.
            set { ch = value; }
        }
        string override_mac_src;
        public string Override_mac_src
        {
            get { return override_mac_src; }
        }
        string override_mac_dest;
        public string Override_mac_dest
        {
            get { return override_mac_dest; }
        }
        string override_ip_src;
        public string Override_ip_src
        {
            get { return override_ip_src; }
        }

        public GetOutputOverride(int ch)
            : base()
        {
            this.cmd_name = "GETOUTPUTOVERRIDE";
            this.send_params_array = new string[1];
            // The four reply slots match indices 0 to 3, which DecodeAns reads.
            this.receive_params_array = new string[4];
            this.ch = ch.ToString();
        }

        protected override void CollectParams()
        {
            this.send_params_array[0] = this.ch;
        }

        protected override void DecodeAns()
        {
            this.ch = receive_params_array[0];
            this.override_mac_src = receive_params_array[1];
            this.override_mac_dest = receive_params_array[2];
            this.override_ip_src = receive_params_array[3];
        }

        public string GetXmlString()
        {
            // Values that have not been decoded are null and appear as empty text in the joined
            // line.
            return ch + ", " + override_mac_src + ", " + override_mac_dest + ", " + override_ip_src;
        }
    }
}
