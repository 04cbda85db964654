/*
 * Sends SENDFILESTATUS with an empty CollectParams, leaving its only send slot unset. DecodeAns
 * keeps the one reply field as the transfer percentage string, exposed read-only through
 * Transfer_perc.
 */
namespace BrariLio.Command
{
    /// <summary>
    /// SendFileStatus command
    /// </summary>
    public class SendFileStatus : Command
    {
        private string transfer_perc;
        public string Transfer_perc => transfer_perc;
        public SendFileStatus()
        {
            cmd_name = "SENDFILESTATUS";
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
