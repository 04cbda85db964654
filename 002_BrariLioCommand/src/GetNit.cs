/*
 * Wraps GETNIT for one channel. The channel text is sent as the only parameter, and the six reply
 * fields become Ch, Orig_net_id, Transport_id, Net_id, Private_data_spec and Net_name.
 * GetXmlString joins them with commas in the same order as the reply.
 */
namespace BrariLio.Command
{
    public class GetNit : Command
    {
        string ch;
        public string Ch
        {
            get { return ch; }
            // Ch is the only settable property here. A value assigned before CollectParams runs
            // replaces the constructor's channel, and DecodeAns later overwrites it with the
            // channel echoed in the reply.
            set { ch = value; }
        }
        string orig_net_id;
        public string Orig_net_id
        {
            get { return orig_net_id; }
        }
        string transport_id;
        public string Transport_id
        {
            get { return transport_id; }
        }
        string net_id;
        public string Net_id
        {
            get { return net_id; }
        }
        string private_data_spec;
        public string Private_data_spec
        {
            get { return private_data_spec; }
        }
        string net_name;
        public string Net_name
        {
            get { return net_name; }
        }

        public GetNit(int ch)
            : base()
        {
            this.cmd_name = "GETNIT";
            this.send_params_array = new string[1];
            this.receive_params_array = new string[6];
            this.ch = ch.ToString();
        }

        protected override void  CollectParams()
        {
            send_params_array[0] = this.ch;
        }

        protected override void  DecodeAns()
        {
            this.ch = receive_params_array[0];
            this.orig_net_id = receive_params_array[1];
            this.transport_id = receive_params_array[2];
            this.net_id = receive_params_array[3];
            this.private_data_spec = receive_params_array[4];
            this.net_name = receive_params_array[5];
        }

        public string GetXmlString()
        {
            // Fields that have not been decoded yet are null and appear as empty text between the
            // commas.
            return ch + ", " + orig_net_id + ", " + transport_id + ", " + net_id + ", " + private_data_spec + ", " + net_name;
        }
    }
}
