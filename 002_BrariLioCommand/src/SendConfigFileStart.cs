/*
 * Sends SENDCONFIGFILESTART with three values in a fixed order: file length, file type and
 * channel. They are held as strings set through the properties, and CollectParams copies them into
 * slots 0, 1 and 2. Only Channel can be read back, and no reply fields are decoded.
 */
namespace BrariLio.Command
{
    public class SendConfigFileStart : Command
    {
        #region fields
        private string file_length;
        private string file_type;
        private string channel;

        #endregion

        #region properties
        public string File_length { set => file_length = value; }
        public string File_type { set => file_type = value; }
        public string Channel { get => channel; set => channel = value; }
        #endregion

        public SendConfigFileStart()
        {
            cmd_name = "SENDCONFIGFILESTART";
            send_params_array = new string[3];
            receive_params_array = new string[1];
        }
        protected override void CollectParams()
        {
            send_params_array[0] = file_length;
            send_params_array[1] = file_type;
            send_params_array[2] = channel;
        }
    }
}
