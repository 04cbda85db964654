/*
 * Builds the UPGRADESTART request from a password and a file length, which CollectParams places at
 * send indexes 0 and 1. The length is passed as a string and is not checked here, and one reply
 * slot is kept.
 */
namespace BeltaDex.Command
{
    //UPGRADESTART
    public class UpgradeStart : Command
    {
        private string password;
        private string file_length;

        public string Password
        {
            set { password = value; }
        }

        public string File_length
        {
            set { file_length = value; }
        }

        public UpgradeStart()
        {
            cmd_name = "UPGRADESTART";
            send_params_array = new string[2];
            receive_params_array = new string[1];
        }

        protected override void CollectParams()
        {
            send_params_array[0] = password;
            send_params_array[1] = file_length;
        }

    }
}
