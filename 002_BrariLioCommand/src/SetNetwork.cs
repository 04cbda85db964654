/*
 * Builds a SETNETWORK command from an address, a mask and a gateway, and copies them into three
 * send slots. The values can be set one by one or together through a comma-separated string. The
 * file also holds a console entry point that opens a TCP connection, executes this command once
 * and closes the connection.
 */
using System;
using BrariLio.TcpConnect;

namespace BrariLio.Command
{
    public class SetNetwork:Command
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
        /// Splits on commas and accepts exactly three parts; any other count leaves all three
        /// fields unchanged. Parts are not trimmed, so "a, b, c" keeps the leading spaces. A null
        /// value throws on Split.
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
     
       
        public SetNetwork()
        {
            this.cmd_name = "SETNETWORK";          
            send_params_array = new string[3];
            this.receive_params_array = new string[1];
        }


        protected override void CollectParams()
        {
            this.send_params_array[0] = this.network_address;
            this.send_params_array[1] = this.network_mask;
            this.send_params_array[2] = this.gateway_address;
        }



        /// <summary>
        /// Sets the private fields directly because it runs inside the class. The command executes
        /// only when Connect succeeds, but CloseConnection is called either way. ReadLine keeps the
        /// console open until Enter is pressed.
        /// </summary>
        static void Main(string[] args)
        {
            SetNetwork test = new SetNetwork();

            TcpCom tcp = new TcpCom();

            bool conFlag = tcp.Connect("192.168.1.77", 10000, false);

            if (conFlag)
            {
                test.network_address = "192.168.1.77";
                test.network_mask = "255.255.255.0";
                test.gateway_address = "192.168.1.1";

                ExecuteCommand(test);
            }
            else
            {
                Console.WriteLine("connection failed");
            }
            TcpCom.CloseConnection();

            Console.ReadLine();


        }
    }
}
