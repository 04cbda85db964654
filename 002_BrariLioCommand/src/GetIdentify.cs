/*
 * Defines the GETIDENTIFY command with one-slot send and receive arrays and no decoding of its
 * own.
 */
namespace BrariLio.Command
{
    public class GetIdentify : Command
    {
        #region .ctors

        public GetIdentify()
        {
            cmd_name = "GETIDENTIFY";
            send_params_array = new string[1];
            receive_params_array = new string[1];
        }

        #endregion .ctors
    }
}
