/*
 * Defines three commands that address service entries by channel. SETSERVICENAME sends a channel,
 * a position and a name; SETSERVICEREMOVE sends a channel and a position; SETSERVICERESET sends
 * the channel only. Each constructor sizes the send array to match what its CollectParams fills,
 * and each command has one reply slot.
 */
using Magiscreen;

namespace BeltaDex.Command
{
    //SETSERVICENAME
    public class SetServiceName : Command
    {
        private string ch, pos, ser_name;

        //Channel 1-9999
        public string Ch
        {
            set { ch = value; }
        }

        //Channel Position 1-9999
        public string Pos
        {
            set { pos = value; }
        }

        //Service Name alfa-num up to 31 char
        public string Ser_name
        {
            set { ser_name = value; }
        }

        public SetServiceName()
        {
            cmd_name = "SETSERVICENAME";
            send_params_array = new string[3];
            receive_params_array = new string[1];
        }

        /// <summary>
        /// The 1-9999 and 31-character limits noted on the properties are not enforced here. The
        /// strings are copied into slots 0 to 2 as given.
        /// </summary>
        protected override void CollectParams()
        {
            send_params_array[0] = ch;
            send_params_array[1] = pos;
            send_params_array[2] = ser_name;
        }

    }

    //SETSERVICEREMOVE
    public class SetServiceRemove : Command
    {
        private string ch, pos;


        //Channel 1-9999
        public string Ch
        {
            set { ch = value; }
        }

        //Channel Position 1-9999
        public string Pos
        {
            set { pos = value; }
        }

        public SetServiceRemove()
        {
            cmd_name = "SETSERVICEREMOVE";
            send_params_array = new string[2];
            receive_params_array = new string[1];
        }

        /// <summary>
        /// The channel goes to slot 0 and the position to slot 1, the same leading order that
        /// SETSERVICENAME uses.
        /// </summary>
        protected override void CollectParams()
        {
            send_params_array[0] = ch;
            send_params_array[1] = pos;
        }


    }

    //SETSERVICERESET
    public class SetServiceReset : Command
    {
        private string ch;

        public string Ch
        {
            set { ch = value; }
        }

        public SetServiceReset()
        {
            cmd_name = "SETSERVICERESET";
            send_params_array = new string[1];
            receive_params_array = new string[1];
        }

        protected override void CollectParams()
        {
            // The channel is the only parameter, so an unset Ch leaves the single slot null.
            send_params_array[0] = ch;
        }

    }
}
