/*
 * Builds the UPGRADEWRITEBLOCK request, which sends a password at index 0 and a file segment at
 * index 1. Both are strings set through write-only properties and are passed on as supplied, and
 * the reply has one slot.
 */
namespace BeltaDex.Command
{
    //UPGRADEWRITEBLOCK
    public class UpgradeWriteBlock : Command
    {
        private string password;
        private string file_segment;

        public string Password
        {
            set { password = value; }
        }

        public string File_segment
        {
            set { file_segment = value; }
        }


        public UpgradeWriteBlock()
        {
            cmd_name = "UPGRADEWRITEBLOCK";
            send_params_array = new string[2];
            receive_params_array = new string[1];
        }

        protected override void CollectParams()
        {
            send_params_array[0] = password;
            send_params_array[1] = file_segment;
        }

    }
}
