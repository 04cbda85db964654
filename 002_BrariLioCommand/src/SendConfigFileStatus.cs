/*
 * Sends SENDCONFIGFILESTATUS with an empty CollectParams, so its one send slot stays unset. The
 * one reply field is kept as the transfer percentage string, readable through Transfer_perc.
 */
namespace BrariLio.Command
{
    /// <summary>
    /// SendConfigFileStatus command
    /// </summary>
    public class SendConfigFileStatus : Command
    {
        private string transfer_perc;
        public string Transfer_perc => transfer_perc;
        public SendConfigFileStatus()
        {
            cmd_name = "SENDCONFIGFILESTATUS";
            send_params_array = new string[1];
            receive_params_array = new string[1];
        }
        protected override void CollectParams()
        {
        }
        protected override void DecodeAns()
        {
            transfer_perc = receive_params_array[0];
        }
    }
}
