/*
 * Collects a channel's custom provider names. DecodeAns takes the entry count from the first
 * reply, then receives another answer for each entry and stores its channel, position and name in
 * a ListPosDetail. GetXmlString builds a row of names of caller-chosen length. Main is a console
 * harness that connects, executes a command and closes the connection.
 */
using System;


namespace BrariLio.Command
{
    public class GetProviderNameList : Command
    {
        private string channel;
        private byte progNum;

        private BrariLio.Configuration.ListPosDetail[] providerList;

        public byte ServiceNum
        {
            get { return progNum; }
        }

        public BrariLio.Configuration.ListPosDetail[] PositionCluster
        {
            get { return providerList; }
        }        

        public GetProviderNameList(int ch)
        {
            cmd_name = "GETPROVIDERNAMELIST";
            send_params_array = new string[1];
            channel = ch.ToString();
        }

        protected override void CollectParams()

        {
            send_params_array[0] = channel;
        }

        protected override void DecodeAns()
        {
            // The count is parsed as a byte, so a value above 255 or non-numeric text throws; a
            // count of 0 leaves providerList null.
            progNum = Convert.ToByte(receive_params_array[0]);
            if (progNum > 0)
            {
                providerList = new Configuration.ListPosDetail[progNum];
                for (int i = 0; i < progNum; i++)
                {
                    providerList[i] = new Configuration.ListPosDetail();
                    // One answer per entry; PopulateItem depends on this call having just refilled
                    // receive_params_array.
                    this.ReceiveAns();
                    PopulateItem(i);
                }
            }
        }

        private void PopulateItem(int index)
        {
            providerList[index].Ch = receive_params_array[0];
            providerList[index].Pos = receive_params_array[1];
            providerList[index].Custom_provider_name = receive_params_array[2];
        }

        public string GetXmlString(int listLength)
        {
            if (progNum > 0)
            {
                // Missing names are padded with "(null)" instead of "0": two names X and Y on
                // channel 0 with listLength 3 give "0,3,X,Y,(null)", and listLength 1 gives
                // "0,1,X".
                string xml_string = channel + "," + listLength.ToString();
                for (int i = 0; i < Math.Min(progNum, listLength); i++)
                {
                    xml_string += "," + providerList[i].Custom_provider_name;
                }

                if (listLength > progNum)
                {
                    for (int j = progNum; j < listLength; j++)
                    {
                        xml_string += "," + "(null)";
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
        /// Runs a GetServiceLcnList for channel 0 only if Connect succeeds, calls the static
        /// CloseConnection in both cases, then waits for a line of input.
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
