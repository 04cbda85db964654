/*
 * Downloads a channel's service list. DecodeAns parses the service count from the first reply,
 * then reads one further answer per service. PopulateService copies seven fixed fields and a
 * variable-length PID list into a ServiceDetailList. GetXmlString returns one comma-separated line
 * per service, and Main runs the command for channel 0 from the console.
 */
using System;


namespace BrariLio.Command
{
    public class GetServiceList : Command
    {
        private string channel;
        private byte serviceNum;

        /// <summary>
        /// Has no access modifier, so it is private; only DecodeAns assigns it, and it stays null
        /// when the count is 0.
        /// </summary>
        BrariLio.Configuration.ServiceDetailList[] serviceCluster;

        public byte ServiceNum
        {
            get { return serviceNum; }
        }

        public BrariLio.Configuration.ServiceDetailList[] ServiceCluster
        {
            get { return serviceCluster; }
        }

        public GetServiceList(int ch)
        {
            cmd_name = "GETSERVICELIST";
            send_params_array = new string[1];
            channel = ch.ToString();
        }

        protected override void CollectParams()
        {
            send_params_array[0] = channel;
        }

        protected override void DecodeAns()
        {
            // Parsed as a byte, so counts above 255 or non-numeric text throw.
            serviceNum = Convert.ToByte(receive_params_array[0]);
            if (serviceNum > 0)
            {
                serviceCluster = new Configuration.ServiceDetailList[serviceNum];
                for (int i = 0; i < serviceNum; i++)
                {
                    serviceCluster[i] = new Configuration.ServiceDetailList();
                    // One answer per service; PopulateService reads the fields this call leaves in
                    // receive_params_array.
                    this.ReceiveAns();
                    PopulateService(i);
                }
            }
        }

        private void PopulateService(int index)
        {
            serviceCluster[index].Ch = receive_params_array[0];
            serviceCluster[index].Ch_source = receive_params_array[1];
            serviceCluster[index].Pos = receive_params_array[2];
            serviceCluster[index].Sid_orig = receive_params_array[3];
            serviceCluster[index].Lcn = receive_params_array[4];
            serviceCluster[index].Ser_decr = receive_params_array[5];
            serviceCluster[index].Pid_count = receive_params_array[6];

            // Index 6 says how many PIDs follow, starting at index 7: Pid_count "3" reads indices
            // 7, 8 and 9. The byte parse throws on counts above 255.
            byte pid_num = Convert.ToByte(serviceCluster[index].Pid_count);
            serviceCluster[index].Pid_value = new string[pid_num];
            for (int i = 0; i < pid_num; i++)
            {
                serviceCluster[index].Pid_value[i] = receive_params_array[7 + i];
            }

        }
        public string[] GetXmlString()
        {
            if (serviceNum > 0)
            {
                string[] xml_array = new string[serviceNum];
                for (int i = 0; i < serviceNum; i++)
                {
                    // Seven fixed fields first, then each PID, all separated by ", "; a service
                    // with Pid_count "2" ends with two PID values.
                    xml_array[i] = serviceCluster[i].Ch + ", " + serviceCluster[i].Ch_source + ", " + serviceCluster[i].Pos + ", " + serviceCluster[i].Sid_orig + ", " + serviceCluster[i].Lcn + ", " + serviceCluster[i].Ser_decr + ", " + serviceCluster[i].Pid_count;
                    // Pid_count is parsed again with ToInt32; it yields the same number the ToByte
                    // parse produced during decoding.
                    for (int j = 0; j < Convert.ToInt32(serviceCluster[i].Pid_count); j++)
                    {
                        xml_array[i] += ", " + serviceCluster[i].Pid_value[j];
                    }
                }
                return xml_array;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Executes the command for channel 0 when Connect succeeds, closes the connection in both
        /// cases, then blocks on a line of console input.
        /// </summary>
        static void Main(string[] args)
        {
            BrariLio.Command.GetServiceList g = new BrariLio.Command.GetServiceList(0);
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
