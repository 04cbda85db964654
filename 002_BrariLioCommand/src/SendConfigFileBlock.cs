/*
 * Sends SENDCONFIGFILEBLOCK carrying one block of file content, set through the write-only
 * File_block property. CollectParams copies it into the only send slot and reads no reply fields.
 */
namespace BrariLio.Command
{
    /// <summary>
    /// SendConfigFileBlock command
    /// </summary>
    public class SendConfigFileBlock : Command
    {
        private string file_block;
        public string File_block { set => file_block = value; }
        public SendConfigFileBlock()
        {
            cmd_name = "SENDCONFIGFILEBLOCK";
            send_params_array = new string[1];
            receive_params_array = new string[1];
        }
        protected override void CollectParams()
        {
            send_params_array[0] = file_block;
        }
    }
}
