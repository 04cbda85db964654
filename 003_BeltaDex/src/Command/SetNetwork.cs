/*
 * Builds the SETNETWORK request from a network address, a mask and a gateway. These can be set one
 * at a time or from one comma-separated string. Main connects through TcpCom and runs the command
 * once.
 */
using System;
using TcpCon = BeltaDex.TcpConnect;

namespace BeltaDex.Command
{
    public class SetNetwork : Command
    {
        private string network_address, network_mask, gateway_address;

        public string Network_address
        {
            set { network_address = value; }
        }

        public string Network_mask
        {
            set { network_mask = value; }
        }

        public string Gateway_address
        {
            set { gateway_address = value; }
        }
        /// <summary>
        /// Splits the value on commas and assigns only when exactly three parts result. For
        /// example, "a,b,c" sets all three fields, while "a,b" or "a,b,c,d" is ignored and the
        /// earlier values stay. The parts are not trimmed.
        /// </summary>
        public string CommandString
        {
            set
            {
                string[] parms = value.Split(',');
                if (parms.Length == 3)
                {
                    network_address = parms[0];
                    network_mask = parms[1];
                    gateway_address = parms[2];
                }
            }
        }

        public SetNetwork()
        {
            cmd_name = "SETNETWORK";
            send_params_array = new string[3];
            receive_params_array = new string[1];
        }

        /// <summary>
        /// Fills the three send slots in the order address, mask, gateway.
        /// </summary>
        protected override void CollectParams()
        {
            send_params_array[0] = network_address;
            send_params_array[1] = network_mask;
            send_params_array[2] = gateway_address;

        }

        /// <summary>
        /// Main sets the fields directly instead of through the properties, which it can do because
        /// it belongs to the class. The command runs only when Connect returns true. The static
        /// CloseConnection is called on both paths, and then Main waits for a line of console
        /// input.
        /// </summary>
        static void Main(string[] args)
        {
            SetNetwork sn = new SetNetwork();

            TcpCon.TcpCom cc = new TcpCon.TcpCom();
            if (cc.Connect("192.168.1.77", 10000, false) == true)
            {
                sn.network_address = "192.168.1.77";
                sn.network_mask = "255.255.255.0";
                sn.gateway_address = "192.168.1.1";

                Command.ExecuteCommand(sn);
            }
            else
            {
                Console.WriteLine("connection failed");
            }

            TcpCon.TcpCom.CloseConnection();
            Console.ReadLine();
        }
    }
}
