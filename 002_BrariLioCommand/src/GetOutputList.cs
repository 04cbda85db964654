/*
 * Retrieves the output service list for one channel with GETOUTPUTLIST. The first reply gives the
 * service count. DecodeAns then pulls one further reply per service through ReceiveAns, and
 * PopulateService turns each reply into an OutServiceDetail with its PID entries. Each service
 * reply holds 14 fixed fields, five fields per PID and up to three trailing fields, which get
 * defaults when they are missing. addIndex is shared between the read of those trailing fields and
 * the catch that picks the default.
 */
using System;
using System.Linq;
using BrariLio.Configuration;
using BrariLio.Debugging;

namespace BrariLio.Command
{
    /// <summary>
    /// Comando GetOutputList
    /// </summary>
    public class GetOutputList : Command
    {
        /// <summary>
        /// Numero di canale
        /// </summary>
        string channel;
        /// <summary>
        /// Numero di servizi ritornato dal device
        /// </summary>
        byte serviceNum;
        public byte ServiceNum
        {
            get
            {
                return serviceNum;
            }
        }
        /// <summary>
        /// Array di parametri del servizio
        /// </summary>
        OutServiceDetail[] serviceCluster;
        public OutServiceDetail[] ServiceCluster
        {
            get
            {
                return serviceCluster;
            }
        }
        /// <summary>
        /// Holds the position of the trailing field being read; the catch in PopulateService
        /// compares it with the end of the PID block to tell which field was missing.
        /// </summary>
        int addIndex;
        /// <summary>
        /// Costruttore
        /// </summary>
        /// <param name="ch">Channel</param>
        public GetOutputList(int ch)
            : base()
        {
            this.cmd_name = "GETOUTPUTLIST";
            this.send_params_array = new string[1];
            this.channel = ch.ToString();
            addIndex = 0;
        }
        /// <summary>
        /// Implementa la raccolta dei parametri da inviare al device
        /// </summary>
        protected override void CollectParams()
        {
            send_params_array[0] = this.channel;
        }
        protected override void DecodeAns()
        {
            // The count must fit in a byte. A value over 255, or a non-numeric one, throws here,
            // outside PopulateService's handler.
            serviceNum = Convert.ToByte(receive_params_array[0]);

            // With a count of zero, ServiceCluster stays null rather than becoming an empty array.
            if (serviceNum > 0)
            {
                serviceCluster = new OutServiceDetail[serviceNum];
                for (byte i = 0; i < serviceNum; i++)
                {
                    serviceCluster[i] = new OutServiceDetail();
                    // Each service's reply replaces receive_params_array, so it is decoded right
                    // away, before the next iteration reads another.
                    this.ReceiveAns();
                    this.PopulateService(i);
                }
            }

        }
        /// <summary>
        /// Popolamento elenco servizi
        /// </summary>
        /// @param index: Indice di popolamento
        private void PopulateService(int index)
        {
            try
            {
                serviceCluster[index].Ch = receive_params_array[0];
                serviceCluster[index].Ch_source = receive_params_array[1];
                serviceCluster[index].Pos = receive_params_array[2];
                serviceCluster[index].Sid_orig = receive_params_array[3];
                serviceCluster[index].Sid_replace = receive_params_array[4];
                serviceCluster[index].Ser_type = receive_params_array[5];
                serviceCluster[index].Ser_name = receive_params_array[6];
                serviceCluster[index].Lcn_table = receive_params_array[7];
                serviceCluster[index].Ser_decr = receive_params_array[8];
                serviceCluster[index].Pmt_orig = receive_params_array[9];
                serviceCluster[index].Pmt_replace = receive_params_array[10];
                serviceCluster[index].Pcr_orig = receive_params_array[11];
                serviceCluster[index].Pcr_replace = receive_params_array[12];
                serviceCluster[index].Pid_count = receive_params_array[13];
                serviceCluster[index].ImageIndex = OutServiceDetail.GetServiceIndex(serviceCluster[index].Ser_type);
                // A PID count above 255 raises OverflowException. The handler at the end of this
                // method logs it and leaves this service only partly filled.
                byte pidNum = Convert.ToByte(serviceCluster[index].Pid_count);
                serviceCluster[index].Pid_cluster = new PidDetail[pidNum];
                int item_index;
                for (byte j = 0; j < pidNum; j++)
                {
                    serviceCluster[index].Pid_cluster[j] = new PidDetail();
                }
                // PID groups start right after the 14 fixed fields. With two PIDs they take
                // indices 14 to 18 and 19 to 23, which leaves item_index at 24.
                item_index = 14;
                for (byte j = 0; j < pidNum; j++)
                {
                    serviceCluster[index].Pid_cluster[j].Pid_type = receive_params_array[item_index];
                    serviceCluster[index].Pid_cluster[j].Orig_pid = receive_params_array[item_index + 1];
                    serviceCluster[index].Pid_cluster[j].Replace_pid = receive_params_array[item_index + 2];
                    serviceCluster[index].Pid_cluster[j].Pid_state = receive_params_array[item_index + 3];
                    // A language field containing "(null)" is stored as an empty string.
                    serviceCluster[index].Pid_cluster[j].Pid_lang = (receive_params_array[item_index + 4].Contains("(null)")) ? "" : receive_params_array[item_index + 4];
                    item_index += 5;
                    serviceCluster[index].Pid_cluster[j].PidDescr = PidDetail.GetPidString(serviceCluster[index].Pid_cluster[j].Pid_type);
                    serviceCluster[index].Pid_cluster[j].ImageIndex = PidDetail.GetPidIndex(serviceCluster[index].Pid_cluster[j].Pid_type, serviceCluster[index].Pid_cluster[j].Pid_state);
                }
                try
                {
                    // The trailing fields follow the last PID group: with two PIDs, rating is read
                    // from 24, error status from 25 and provider name from 26.
                    addIndex = item_index;
                    serviceCluster[index].Rating = receive_params_array[addIndex];
                    addIndex++;
                    serviceCluster[index].Error_status = receive_params_array[addIndex];
                    addIndex++;
                    serviceCluster[index].Provider_name = receive_params_array[addIndex];
                }
                catch (IndexOutOfRangeException)
                {
                    // addIndex shows which read failed. At item_index, rating becomes "0" and
                    // error status and provider name stay unset; one past it, error status becomes
                    // "0"; otherwise provider name becomes "(null)".
                    if (addIndex == item_index)
                        serviceCluster[index].Rating = "0";
                    else if (addIndex == item_index + 1)
                        serviceCluster[index].Error_status = "0";
                    else
                        serviceCluster[index].Provider_name = "(null)";
                }

            }
            catch (OverflowException e)
            {
                // Only OverflowException is logged, at MANDATORY level; a FormatException from a
                // bad PID count passes to the caller.
                Debugger.ManageEvent("Caught exception " + e, DebugLevel.MANDATORY, "PopulateService");
            }

        }
    }
}
