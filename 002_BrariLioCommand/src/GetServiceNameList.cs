/*
 * Downloads one value per service of a channel with GETSERVICENAMELIST. DecodeAns parses the entry
 * count, then receives one answer per entry and stores its channel, position and third field in a
 * ListPosDetail. GetXmlString emits those third-field values as a padded row of caller-chosen
 * length. Main is a console harness.
 */
using System;


namespace BrariLio.Command
{
    public class GetServiceNameList : Command
    {
        private string channel;
        private byte progNum;

        private BrariLio.Configuration.ListPosDetail[] nameList;

        public byte ServiceNum
        {
            get { return progNum; }
        }

        public BrariLio.Configuration.ListPosDetail[] PositionCluster
        {
            get { return nameList; }
        }

        public GetServiceNameList(int ch)
        {
            cmd_name = "GETSERVICENAMELIST";
            send_params_array = new string[1];
            channel = ch.ToString();
        }

        protected override void CollectParams()

        {
            send_params_array[0] = channel;
        }

        protected override void DecodeAns()
        {
            // A byte parse limits the count to 255, and a count of 0 leaves nameList null.
            progNum = Convert.ToByte(receive_params_array[0]);
            if (progNum > 0)
            {
                nameList = new Configuration.ListPosDetail[progNum];
                for (int i = 0; i < progNum; i++)
                {
                    nameList[i] = new Configuration.ListPosDetail();
                    // Each entry is a separate answer that PopulateItem copies from immediately
                    // afterwards, so the order must stay as it is.
                    this.ReceiveAns();
                    PopulateItem(i);
                }
            }
        }

        private void PopulateItem(int index)
        {
            nameList[index].Ch = receive_params_array[0];
            nameList[index].Pos = receive_params_array[1];
            // Field 2 of each entry is kept in the Lcn member, which is the member GetXmlString
            // reads back.
            nameList[index].Lcn = receive_params_array[2];

        }

        public string GetXmlString(int listLength)
        {
            if (progNum > 0)
            {
                // The header holds listLength: entries P and Q on channel 0 with listLength 3 give
                // "0,3,P,Q,0".
                string xml_string = channel + "," + listLength.ToString();
                for (int i = 0; i < Math.Min(progNum, listLength); i++)
                {
                    xml_string += "," + nameList[i].Lcn;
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
        /// Runs a GetServiceLcnList for channel 0 only if Connect succeeds, closes the connection
        /// in both cases and waits for a line of input.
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
