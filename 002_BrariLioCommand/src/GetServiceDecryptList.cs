/*
 * Reads which services of a channel are decrypted. DecodeAns parses the entry count from the first
 * reply, then fetches one answer per entry and stores its channel, position and Decr value in a
 * ListPosDetail. GetXmlString lists the Decr values after a channel-and-count header. Main is a
 * console harness for running the command.
 */
using System;


namespace BrariLio.Command
{
    public class GetServiceDecryptList : Command
    {
        private string channel;
        private byte progNum;

        private BrariLio.Configuration.ListPosDetail[] decrList;

        public byte ServiceNum
        {
            get { return progNum; }
        }

        public BrariLio.Configuration.ListPosDetail[] PositionCluster
        {
            get { return decrList; }
        }

        public GetServiceDecryptList(int ch)
        {
            cmd_name = "GETSERVICEDECRYPTLIST";
            send_params_array = new string[1];

            channel = ch.ToString();
        }

        protected override void CollectParams()

        {
            send_params_array[0] = channel;
        }

        protected override void DecodeAns()
        {
            // The byte parse caps the count at 255; a count of 0 skips the loop and leaves
            // decrList null.
            progNum = Convert.ToByte(receive_params_array[0]);
            if (progNum > 0)
            {
                decrList = new Configuration.ListPosDetail[progNum];
                for (int i = 0; i < progNum; i++)
                {
                    decrList[i] = new Configuration.ListPosDetail();
                    // Each entry needs its own answer before PopulateItem copies the fields out of
                    // receive_params_array.
                    this.ReceiveAns();
                    PopulateItem(i);
                }
            }
        }

        private void PopulateItem(int index)
        {
            decrList[index].Ch = receive_params_array[0];
            decrList[index].Pos = receive_params_array[1];
            decrList[index].Decr = receive_params_array[2];
        }

        public string GetXmlString()
        {
            if (progNum > 0)
            {
                // This row takes no listLength: the header is the real count and there is exactly
                // one Decr value per entry, so two entries on channel 0 with values 1 and 0 give
                // "0,2,1,0".
                string xml_string= channel + "," + progNum.ToString();
                for (int i = 0; i < progNum; i++)
                {
                    xml_string += "," + decrList[i].Decr;
                }
                return xml_string;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Executes this command for channel 0 only when Connect succeeds, closes the connection in
        /// either case, then waits for a line of input; the decoded list is not printed.
        /// </summary>
        static void Main(string[] args)
        {
            BrariLio.Command.GetServiceDecryptList g = new BrariLio.Command.GetServiceDecryptList(0);
            BrariLio.TcpConnect.TcpCom d = new BrariLio.TcpConnect.TcpCom();
            if (d.Connect("192.168.1.77", 10000, false))
            {
                Command.ExecuteCommand(g);
            }
            else
            {
                Console.WriteLine("connection failed");
            }
            BrariLio.TcpConnect.TcpCom.CloseConnection();
            Console.ReadLine();
        }
    }
}
