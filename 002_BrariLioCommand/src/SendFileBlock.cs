/*
 * Sends SENDFILEBLOCK carrying one block of file content from the write-only File_block property.
 * CollectParams copies it into send slot 0, and the reply is not decoded.
 */
namespace BrariLio.Command
{
    /// <summary>
    /// SendFileBlock command
    /// </summary>
    public class SendFileBlock : Command
    {
        private string file_block;
        public string File_block { set => file_block = value; }
        public SendFileBlock()
        {
            cmd_name = "SENDFILEBLOCK";
            send_params_array = new string[1];
            receive_params_array = new string[1];
        }
        protected override void CollectParams()
        {
            send_params_array[0] = file_block;
        }
    }
}
