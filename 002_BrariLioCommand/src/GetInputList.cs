/*
 * Retrieves the service list received on one input channel. DecodeAns reads a service count, then
 * for each service calls ReceiveAns and lets PopulateService unpack that message into an
 * InServiceDetail, including its PIDs and provider name. ReorderPidCluster sorts each service's
 * PIDs by type as they are parsed, and ReorderServiceCluster groups the finished services by type
 * letter. An overflow while parsing a service is logged through Debugger.ManageEvent, and that
 * service is left partly filled while the loop carries on. Main is a console harness that
 * connects, runs this command and closes the connection.
 */
using System;
using System.Linq;
using BrariLio.Configuration;
using BrariLio.Debugging;
using BrariLio.TcpConnect;

namespace BrariLio.Command
{
    public class GetInputList : Command
    {
        private string channel;
        private byte serviceNum;
        /// <summary>
        /// Allocated only when the reply count is above zero; otherwise it stays as it was, null on
        /// a fresh instance.
        /// </summary>
        private InServiceDetail[] serviceCluster;

        public byte ServiceNum
        {
            get { return serviceNum; }
        }

        public InServiceDetail[] ServiceCluster
        {
            get { return serviceCluster; }
        }

        #region .ctors

        public GetInputList(int ch)
        {
            cmd_name = "GETINPUTLIST";
            send_params_array = new string[1];
            channel = ch.ToString();
        }

        #endregion .ctors

        #region Methods

        protected override void CollectParams()
        {
            send_params_array[0] = channel;
        }

        protected override void DecodeAns()
        {
            // Convert.ToByte caps the count at 255. Larger text throws OverflowException and
            // non-numeric text throws FormatException, and neither is caught here.
            serviceNum = Convert.ToByte(receive_params_array[0]);
            //at first field cluster_size, no follow cluster in GETINPUTLIST command
            if (serviceNum > 0)
            {
                serviceCluster = new InServiceDetail[serviceNum];
                for (int i = 0; i < serviceNum; i++)
                {
                    serviceCluster[i] = new InServiceDetail();
                    // PopulateService(i) reads receive_params_array directly, so the next service
                    // message has to be received before it runs.
                    ReceiveAns();
                    PopulateService(i);
                }

                ReorderServiceCluster();
            }
        }

        /// <summary>
        /// Layout per service message: slots 0–5 are fixed and slot 6 holds the PID count n. Then
        /// come n groups of four fields from slot 7, followed by the provider name at 7+4n.
        /// Example: n=3 puts the PIDs at 7–10, 11–14 and 15–18 and the provider at 19.
        /// </summary>
        private void PopulateService(int index)
        {
            try
            {
                serviceCluster[index].Ch_source = receive_params_array[0];
                serviceCluster[index].Sid = receive_params_array[1];
                serviceCluster[index].Ser_type = receive_params_array[2];
                serviceCluster[index].Ser_name = receive_params_array[3];
                serviceCluster[index].Pid_pmt = receive_params_array[4];
                serviceCluster[index].Pid_pcr = receive_params_array[5];
                serviceCluster[index].Pid_count = receive_params_array[6];
                serviceCluster[index].ImageIndex = InServiceDetail.GetServiceIndex(serviceCluster[index].Ser_type);

                //extract Pid elements
                byte loopByte = Convert.ToByte(serviceCluster[index].Pid_count);
                // A PID count above 255 makes Convert.ToByte throw OverflowException. The outer
                // catch logs it, and the service is left with no PID cluster and no provider name.
                serviceCluster[index].Pid_cluster = new PidDetail[loopByte];
                for (int j = 0; j < loopByte; j++)
                {
                    serviceCluster[index].Pid_cluster[j] = new PidDetail();
                }

                int arrIndex = 7; //index in receive_param_array entries for PMT loop start from the 8th
                for (int j = 0; j < loopByte; j++)
                {
                    serviceCluster[index].Pid_cluster[j].Pid_type = receive_params_array[arrIndex];
                    serviceCluster[index].Pid_cluster[j].Orig_pid = receive_params_array[arrIndex + 1];
                    // The input list carries no replacement PID, so this field is filled with
                    // "N/A" and each group is one field shorter than in GetFlexCamList.
                    serviceCluster[index].Pid_cluster[j].Replace_pid = "N/A";
                    serviceCluster[index].Pid_cluster[j].Pid_state = receive_params_array[arrIndex + 2];
                    // Any language text containing "(null)" is blanked to an empty string.
                    serviceCluster[index].Pid_cluster[j].Pid_lang =
                        receive_params_array[arrIndex + 3].Contains("(null)")
                            ? ""
                            : receive_params_array[arrIndex + 3];
                    // Advances by four, one whole group, the same as arrIndex + 4.
                    arrIndex = arrIndex + 5 - 1;
                    serviceCluster[index].Pid_cluster[j].PidDescr =
                        PidDetail.GetPidString(serviceCluster[index].Pid_cluster[j].Pid_type);
                    // Unlike GetFlexCamList, this passes the received PID state to GetPidIndex.
                    serviceCluster[index].Pid_cluster[j].ImageIndex =
                        PidDetail.GetPidIndex(serviceCluster[index].Pid_cluster[j].Pid_type,
                            serviceCluster[index].Pid_cluster[j].Pid_state);
                }

                //rearrange pid cluster
                ReorderPidCluster(serviceCluster[index].Pid_cluster);

                try
                {
                    // The provider name is optional. A message that ends after the PID groups
                    // throws IndexOutOfRangeException here, and the text "(null)" is stored
                    // instead.
                    serviceCluster[index].Provider_name = receive_params_array[arrIndex];
                }
                catch (IndexOutOfRangeException)
                {
                    serviceCluster[index].Provider_name = "(null)";
                }
            }
            catch (OverflowException ex)
            {
                string strEx = ex.ToString();
                Debugger.ManageEvent("Caught exception whiel adding PIDs to service: " + strEx, 0, "PopulateService",
                    null);
            }
        }

        /// <summary>
        /// Stable three-way partition by Ser_type: types containing T or t come first, then those
        /// containing R or r, then the rest, each group in received order. A type containing both
        /// letters lands in the T group. Example: types "R", "N", "T", "r" become "T", "R", "r",
        /// "N". The groups are written back over the same array, and their sizes add up to its
        /// length.
        /// </summary>
        private void ReorderServiceCluster()
        {
            //reordering cluster
            /*T (true) SERVICE SERVICES HAVE TO BE THE FIRST ONES IN THE ARRAY */
            System.Collections.Generic.List<InServiceDetail> t_order_list =
                new System.Collections.Generic.List<InServiceDetail>();
            System.Collections.Generic.List<InServiceDetail> r_order_list =
                new System.Collections.Generic.List<InServiceDetail>();
            System.Collections.Generic.List<InServiceDetail> n_order_list =
                new System.Collections.Generic.List<InServiceDetail>();
            foreach (InServiceDetail service in serviceCluster)
            {
                if (service.Ser_type.Contains("T") || service.Ser_type.Contains("t"))
                {
                    t_order_list.Add(service);
                }
                else if (service.Ser_type.Contains("R") || service.Ser_type.Contains("r"))
                {
                    r_order_list.Add(service);
                }
                else
                {
                    n_order_list.Add(service);
                }
            }

            for (int i = 0; i < t_order_list.Count; i++)
            {
                serviceCluster[i] = t_order_list.ToArray()[i];
            }

            for (int i = 0; i < r_order_list.Count; i++)
            {
                serviceCluster[i + t_order_list.Count] = r_order_list.ToArray()[i];
            }
            for (int i = 0; i < n_order_list.Count; i++)
            {
                serviceCluster[i + t_order_list.Count + r_order_list.Count] = n_order_list.ToArray()[i];
            }
        }

        /// <summary>
        /// Partitions in place by Pid_type: exactly "1" first, then types containing "2", "3" and
        /// "4" in that order, then the rest, keeping received order within each group. Only the
        /// first test is exact, so "12" lands in the "2" group and "34" in the "3" group. Example:
        /// types "3", "1", "2", "5" become "1", "2", "3", "5". Exceptions during the write-back are
        /// logged rather than thrown.
        /// </summary>
        private void ReorderPidCluster(PidDetail[] pidCluster)
        {
            System.Collections.Generic.List<PidDetail> t_order_list = new System.Collections.Generic.List<PidDetail>();
            System.Collections.Generic.List<PidDetail> a_order_list = new System.Collections.Generic.List<PidDetail>();
            System.Collections.Generic.List<PidDetail> s_order_list = new System.Collections.Generic.List<PidDetail>();
            System.Collections.Generic.List<PidDetail> su_order_list = new System.Collections.Generic.List<PidDetail>();
            System.Collections.Generic.List<PidDetail> o_order_list = new System.Collections.Generic.List<PidDetail>();

            foreach (PidDetail pid in pidCluster)
            {
                if (pid.Pid_type.Equals("1"))
                {
                    t_order_list.Add(pid);
                }
                else if (pid.Pid_type.Contains("2"))
                {
                    a_order_list.Add(pid);
                }
                else if (pid.Pid_type.Contains("3"))
                {
                    s_order_list.Add(pid);
                }
                else if (pid.Pid_type.Contains("4"))
                {
                    su_order_list.Add(pid);
                }
                else
                {
                    o_order_list.Add(pid);
                }
            }

            try
            {
                for (int i = 0; i < t_order_list.Count; i++)
                {
                    pidCluster[i] = t_order_list.ToArray()[i];
                }

                for (int i = 0; i < a_order_list.Count; i++)
                {
                    pidCluster[i + t_order_list.Count] = a_order_list.ToArray()[i];
                }

                for (int i = 0; i < s_order_list.Count; i++)
                {
                    pidCluster[i + t_order_list.Count + a_order_list.Count] = s_order_list.ToArray()[i];
                }

                for (int i = 0; i < su_order_list.Count; i++)
                {
                    pidCluster[i + t_order_list.Count + a_order_list.Count + s_order_list.Count] =
                        su_order_list.ToArray()[i];
                }

                for (int i = 0; i < o_order_list.Count; i++)
                {
                    pidCluster[i + t_order_list.Count + a_order_list.Count + s_order_list.Count +
                               su_order_list.Count] = o_order_list.ToArray()[i];
                }
            }
            catch (Exception ex)
            {
                string strEx = ex.ToString();
                Debugger.ManageEvent("Caught exception while reordering PIDs: " + strEx, 0, "ReorderPidCluster", null);
            }
        }

        #endregion Methods

        #region Main Function Testing purpose

        /// <summary>
        /// Console harness: connects with TcpCom and, if the connection opens, executes a
        /// GetInputList for channel 0 through ExecuteCommand. It then closes the connection and
        /// waits for Enter.
        /// </summary>
        private static void Main(string[] args)
        {
            GetInputList cmd = new GetInputList(0);
            TcpCom _conn = new TcpCom();
            if (_conn.Connect("192.168.1.77", 10000, false))
            {
                ExecuteCommand(cmd);
            }
            else
            {
                Console.WriteLine("connection failed");
            }

            TcpCom.CloseConnection();
            Console.ReadLine();
        }

        #endregion
    }
}
