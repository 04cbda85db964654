/*
 * Handles parameters the same way as SetNetwork, but under the command name SETNETWORKSLAVE. The
 * address, mask and gateway are set singly or from one comma-separated string, then copied into
 * three send slots.
 */
using System;

namespace BrariLio.Command
{
    public class SetNetworkSlave : Command
    {

        private string network_address;
        private string network_mask;
        private string gateway_address;
       



        public string Network_address {
            set { this.network_address = value; }
        }
        public string Network_mask {
            set { this.network_mask = value; }
        }
        public string Gateway_address {
            set { this.gateway_address = value; }
        }

        /// <summary>
        /// For "x,y,z" the three fields become x, y and z. A string with two or four
        /// comma-separated parts is ignored, and the previous values remain. A null value throws on
        /// Split.
        /// </summary>
        public string CommandString
        {
            set
            {
                char[] delimiterChars = { ',' };
                string[] words = value.Split(delimiterChars);
                if (words.Length == 3)
                {
                    network_address = words[0];
                    network_mask = words[1];
                    gateway_address = words[2];
                }
            }
        }
     
       
        public SetNetworkSlave()
        {
            this.cmd_name = "SETNETWORKSLAVE";          
            send_params_array = new string[3];
            this.receive_params_array = new string[1];
        }


        /// <summary>
        /// Slot order is address, mask, then gateway.
        /// </summary>
        protected override void CollectParams()
        {
            this.send_params_array[0] = this.network_address;
            this.send_params_array[1] = this.network_mask;
            this.send_params_array[2] = this.gateway_address;
        }



     
    }
}
