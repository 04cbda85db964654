/*
 * Reads the list of CAM services for one channel as a multi-message exchange. CollectParams sends
 * the channel, and DecodeAns reads a service count from the first reply. For each service,
 * DecodeAns calls ReceiveAns and hands the refreshed receive_params_array to PopulateService,
 * which unpacks fixed fields, a PID loop, a CA ID loop and an optional error status into a
 * CamServiceDetail. Once every service is filled, ReorderServiceCluster sorts them by input
 * channel text. The receive array is never allocated here, so both methods only read arrays
 * supplied by the reply handling.
 */
using System;
using System.Linq;
using BrariLio.Configuration;
using BrariLio.Debugging;
using BrariLio.TcpConnect;

namespace BrariLio.Command
{
    public class GetFlexCamList : Command
    {
        private string channel;
        private byte serviceNum;
        /// <summary>
        /// Stays null when the count is zero, so callers must check ServiceNum or null before
        /// iterating.
        /// </summary>
        private CamServiceDetail[] serviceCluster;

        public byte ServiceNum
        {
            get { return serviceNum; }
        }

        public CamServiceDetail[] ServiceCluster
        {
            get { return serviceCluster; }
        }

        #region .ctors

        public GetFlexCamList(int ch)
        {
            cmd_name = "GETFLEXCAMLIST";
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
            // Convert.ToByte limits the count to 0–255. Text above 255 throws OverflowException
            // and non-numeric text throws FormatException; neither is handled here.
            serviceNum = Convert.ToByte(receive_params_array[0]);
            //at first field cluster_size, no follow cluster in GETINPUTLIST command
            if (serviceNum > 0)
            {
                serviceCluster = new CamServiceDetail[serviceNum];
                for (int i = 0; i < serviceNum; i++)
                {
                    serviceCluster[i] = new CamServiceDetail();
                    // PopulateService(i) reads receive_params_array directly, so each service's
                    // message has to be received before it runs.
                    ReceiveAns();
                    PopulateService(i);
                }
                ReorderServiceCluster();
            }
        }

        /// <summary>
        /// Layout per service message: slots 0–14 are fixed, with slot 14 holding the PID count n.
        /// Then come n groups of five PID fields from slot 15, the CA count at 15+5n, m groups of
        /// three CA fields from 16+5n, and the error status at 16+5n+3m. Example: n=2 and m=1 put
        /// the PIDs at 15–24, the CA count at 25, the CA fields at 26–28 and the error status at
        /// 29.
        /// </summary>
        private void PopulateService(int index)
        {
            serviceCluster[index].Cam_num = receive_params_array[0];
            serviceCluster[index].Ch_in = receive_params_array[1];
            serviceCluster[index].Ch_out = receive_params_array[2];
            serviceCluster[index].Pos = receive_params_array[3];
            serviceCluster[index].Sid_orig = receive_params_array[4];
            serviceCluster[index].Sid_replace = receive_params_array[5];
            serviceCluster[index].Ser_type = receive_params_array[6];
            serviceCluster[index].Ser_name = receive_params_array[7];
            serviceCluster[index].Lcn = receive_params_array[8];
            serviceCluster[index].Ser_decr = receive_params_array[9];
            serviceCluster[index].Pmt_orig = receive_params_array[10];
            serviceCluster[index].Pmt_replace = receive_params_array[11];
            serviceCluster[index].Pcr_orig = receive_params_array[12];
            serviceCluster[index].Pcr_replace = receive_params_array[13];
            serviceCluster[index].Pid_count = receive_params_array[14];
            serviceCluster[index].ImageIndex = OutServiceDetail.GetServiceIndex(serviceCluster[index].Ser_type);

            //extract Pid elements
            byte loopByte = Convert.ToByte(serviceCluster[index].Pid_count);
            // loopByte comes from Convert.ToByte just above. A PID count above 255 throws
            // OverflowException there, outside any try, and ends the decode.
            serviceCluster[index].Pid_cluster = new PidDetail[loopByte];
            for (int k = 0; k < loopByte; k++)
                serviceCluster[index].Pid_cluster[k] = new PidDetail();

            int arrIndex = 15; //index in receive_param_array entries for PMT loop start from the 16th
            for (int j = 0; j < loopByte; j++)
            {
                serviceCluster[index].Pid_cluster[j].Pid_type = receive_params_array[arrIndex];
                serviceCluster[index].Pid_cluster[j].Orig_pid = receive_params_array[arrIndex + 1];
                serviceCluster[index].Pid_cluster[j].Replace_pid = receive_params_array[arrIndex + 2];
                serviceCluster[index].Pid_cluster[j].Pid_state = receive_params_array[arrIndex + 3];
                serviceCluster[index].Pid_cluster[j].Pid_lang = receive_params_array[arrIndex + 4];
                arrIndex = arrIndex + 5;
                serviceCluster[index].Pid_cluster[j].PidDescr =
                    PidDetail.GetPidString(serviceCluster[index].Pid_cluster[j].Pid_type);
                // GetPidIndex receives "0" as the state argument for every PID in this list.
                serviceCluster[index].Pid_cluster[j].ImageIndex =
                    PidDetail.GetPidIndex(serviceCluster[index].Pid_cluster[j].Pid_type, "0");
            }

            serviceCluster[index].Cam_pid_count = receive_params_array[arrIndex];

            //extract Cam Id elements if no error
            byte camIdLoops = Convert.ToByte(serviceCluster[index].Cam_pid_count);
            // The CA count is converted the same way, so a value above 255 also throws
            // OverflowException unhandled.
            serviceCluster[index].Cam_pid_cluster = new CamPidDetail[camIdLoops];
            for (int k = 0; k < camIdLoops; k++)
                serviceCluster[index].Cam_pid_cluster[k] = new CamPidDetail();
            // Moves past the CA count slot, so the first CA group starts right after it.
            arrIndex++;
            for (int j = 0; j < camIdLoops; j++)
            {
                serviceCluster[index].Cam_pid_cluster[j].Orig_ca_id = receive_params_array[arrIndex];
                serviceCluster[index].Cam_pid_cluster[j].Replace_ca_id = receive_params_array[arrIndex + 1];
                serviceCluster[index].Cam_pid_cluster[j].System_id = receive_params_array[arrIndex + 2];
                arrIndex = arrIndex + 3;
                serviceCluster[index].Cam_pid_cluster[j].PidDescr = " CA ID PID";
                // Every CA entry gets the same fixed description and image index, unlike PIDs,
                // whose index comes from GetPidIndex.
                serviceCluster[index].Cam_pid_cluster[j].ImageIndex = 15;
            }

            //hard paramater fetch, may work or not
            try
            {
                //error_status is in last position (backward compatibility)
                serviceCluster[index].Error_status = receive_params_array[arrIndex];
            }
            catch (IndexOutOfRangeException)
            {
                // A reply that ends right after the CA loop has no error slot. Reading past the
                // array then throws IndexOutOfRangeException, and the status defaults to "0".
                serviceCluster[index].Error_status = "0";
            }
            catch (System.OverflowException ex)
            {
                string strEx = ex.ToString();
                Debugger.ManageEvent("Caught exception " + strEx, 0, "PopulateService", null);
            }
        }

        /// <summary>
        /// Sorts by Ch_in as strings with the default comparer, not numerically: inputs "2", "10",
        /// "1" come out as "1", "10", "2". OrderBy is stable, so services with equal Ch_in keep
        /// their received order. The sorted copy is written back into the same array.
        /// </summary>
        private void ReorderServiceCluster()
        {
            //reordering cluster
            System.Collections.Generic.List<CamServiceDetail> _orderList =
                new System.Collections.Generic.List<CamServiceDetail>();
            foreach (CamServiceDetail service in serviceCluster)
            {
                _orderList.Add(service);
            }

            System.Collections.Generic.List<CamServiceDetail> resultList = _orderList.OrderBy(x => x.Ch_in).ToList();
            for (int i = 0; i < _orderList.Count; i++)
            {
                serviceCluster[i] = resultList.ToArray()[i];
            }
        }

        #endregion Methods

        #region Main Function Testing purpose

        /// <summary>
        /// Console harness: opens a TcpCom connection and runs a command through ExecuteCommand
        /// when it succeeds. Otherwise it prints a failure message; either way it then waits for
        /// Enter.
        /// </summary>
        static void Main(string[] args)
        {
            GetOutputList cmd = new GetOutputList(0);
            TcpCom _conn = new TcpCom();
            if (_conn.Connect("192.168.1.77", 10000, false))
            {
                ExecuteCommand(cmd);
            }
            else
            {
                Console.WriteLine("connection failed");
            }

            Console.ReadLine();
        }

        #endregion
    }
}
