/*
 * Retrieves the logical channel numbers of a channel's services. DecodeAns parses the entry count,
 * then receives one answer per entry and stores its channel, position and LCN in a ListPosDetail.
 * GetXmlString produces a row of caller-chosen length, padded with "0". Main connects, runs the
 * command for channel 0 and closes the connection.
 */
using System;


namespace BrariLio.Command
{
    public class GetServiceLcnList : Command
    {
        private string channel;
        private byte progNum;

        private BrariLio.Configuration.ListPosDetail[] lcnList;

        public byte ServiceNum
        {
            get { return progNum; }
        }

        public BrariLio.Configuration.ListPosDetail[] PositionCluster
        {
            get { return lcnList; }
        }

        public GetServiceLcnList(int ch)
        {
            cmd_name = "GETSERVICELCNLIST";
            send_params_array = new string[1];
            channel = ch.ToString();
        }

        protected override void CollectParams()

        {
            send_params_array[0] = channel;
        }

        protected override void DecodeAns()
        {
            // Convert.ToByte caps the count at 255 and throws on non-numeric text; a count of 0
            // means no further answers are read and lcnList stays null.
            progNum = Convert.ToByte(receive_params_array[0]);
            if (progNum > 0)
            {
                lcnList = new Configuration.ListPosDetail[progNum];
                for (int i = 0; i < progNum; i++)
                {
                    lcnList[i] = new Configuration.ListPosDetail();
                    // Every entry is a separate answer; PopulateItem reads the array this call has
                    // just filled, so the order of these two calls matters.
                    this.ReceiveAns();
                    PopulateItem(i);
                }
            }
        }

        private void PopulateItem(int index)
        {
            lcnList[index].Ch = receive_params_array[0];
            lcnList[index].Pos = receive_params_array[1];
            lcnList[index].Lcn = receive_params_array[2];

        }

        public string GetXmlString(int listLength)
        {
            if (progNum > 0)
            {
                // The header holds listLength, not the count. Three LCNs 10, 11, 12 on channel 0
                // with listLength 4 give "0,4,10,11,12,0", while listLength 2 gives "0,2,10,11".
                // With no entries the method returns null whatever listLength is.
                string xml_string = channel + "," + listLength.ToString();
                for (int i = 0; i < Math.Min(progNum, listLength); i++)
                {
                    xml_string += "," + lcnList[i].Lcn;
                }

                if (listLength > progNum)
                {
                    for (int j = progNum; j < listLength; j++)
                    {
                        xml_string += "," + "0";
                    }
                }
                return xml_string;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Console harness: runs the command for channel 0 only if Connect succeeds, closes the
        /// connection in both cases and waits for a line of input.
        /// </summary>
        static void Main(string[] args)
        {
            BrariLio.Command.GetServiceLcnList g = new BrariLio.Command.GetServiceLcnList(0);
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
