/*
 * Builds the SETNIT request from six strings set through write-only properties. CollectParams
 * places them in a six-slot send array in this order: channel, original network id, transport id,
 * network id, private data specifier and network name. The reply has one slot.
 */
using Magiscreen;

namespace BeltaDex.Command
{
    //SETNIT
    public class SetNit : Command
    {
        private string ch;
        private string orig_net_id;
        private string transport_id;
        private string net_id;
        private string private_data_spec;
        private string net_name;

        //Channel
        public string Ch
        {
            set { ch = value; }
        }

        public string Orig_net_id
        {
            set { orig_net_id = value; }
        }

        public string Transport_id
        {
            set { transport_id = value; }
        }

        public string Net_id
        {
            set { net_id = value; }
        }

        public string Private_data_spec
        {
            set { private_data_spec = value; }
        }

        public string Net_name
        {
            set { net_name = value; }
        }

        public SetNit()
        {
            cmd_name = "SETNIT";
            send_params_array = new string[6];
            receive_params_array = new string[1];
        }

        /// <summary>
        /// Slot positions are fixed by index, so adding a value also means enlarging the array in
        /// the constructor. A property left unset leaves null in its slot.
        /// </summary>
        protected override void CollectParams()
        {
            send_params_array[0] = ch;
            send_params_array[1] = orig_net_id;
            send_params_array[2] = transport_id;
            send_params_array[3] = net_id;
            send_params_array[4] = private_data_spec;
            send_params_array[5] = net_name;

        }
    }
}
