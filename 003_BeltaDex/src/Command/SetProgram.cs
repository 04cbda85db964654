/*
 * Builds the SETPROGRAM request from a channel, a program number and a PID filter type.
 * CollectParams copies them into a three-slot send array in that order, and one reply slot is
 * kept.
 */
namespace BeltaDex.Command
{
    //SETPROGRAM
    public class SetProgram : Command
    {
        private string ch;
        private string prog_number;
        private string pid_filter_type;

        //Channel
        public string Ch
        {
            set { ch = value; }
        }

        public string Prog_number
        {
            set { prog_number = value; }
        }

        public string Pid_filter_type
        {
            set { pid_filter_type = value; }
        }

        public SetProgram()
        {
            cmd_name = "SETPROGRAM";
            send_params_array = new string[3];
            receive_params_array = new string[1];
        }

        /// <summary>
        /// The values are sent as stored strings, with no parsing or range check.
        /// </summary>
        protected override void CollectParams()
        {
            send_params_array[0] = ch;
            send_params_array[1] = prog_number;
            send_params_array[2] = pid_filter_type;
        }

    }
}
