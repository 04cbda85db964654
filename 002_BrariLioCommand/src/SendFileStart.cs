/*
 * Sends SENDFILESTART with three values in a fixed order: file length, file type and file name.
 * The properties set them as strings, and CollectParams copies them into slots 0, 1 and 2. Only
 * File_name can be read back, and the one-slot reply is not decoded here.
 */
namespace BrariLio.Command
{
    /// <summary>
    /// SendFileStart command
    /// </summary>
    public class SendFileStart : Command
    {
        #region fields
        private string file_length;
        private string file_type;
        private string file_name;

        #endregion

        #region properties
        public string File_length { set => file_length = value; }
        public string File_type { set => file_type = value; }
        public string File_name { get => file_name; set => file_name = value; }
        #endregion

        public SendFileStart()
        {
            cmd_name = "SENDFILESTART";
            send_params_array = new string[3];
            receive_params_array = new string[1];
        }
        protected override void CollectParams()
        {
            send_params_array[0] = file_length;
            send_params_array[1] = file_type;
            send_params_array[2] = file_name;
        }
    }
}
