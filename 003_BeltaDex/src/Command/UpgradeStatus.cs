/*
 * Builds the UPGRADESTATUS request, which sends only a password and reads back five values.
 * DecodeAns copies the reply slots into fields exposed through read-only properties, so those
 * properties return null until a reply has been decoded.
 */
namespace BeltaDex.Command
{
    //UPGRADESTATUS
    public class UpgradeStatus : Command
    {
        private string password;
        private string transfer_status;
        private string transfer_perc;
        private string installation_status;
        private string installation_perc;
        private string last_update;

        public string Password
        {
            set { password = value; }
        }

        public string Transfer_status
        {
            get { return (transfer_status); }
        }

        public string Transfer_perc
        {
            get { return (transfer_perc); }
        }

        public string Installation_status
        {
            get { return (installation_status); }
        }

        public string Installation_perc
        {
            get { return (installation_perc); }
        }

        public string Last_update
        {
            get { return (last_update); }
        }


        public UpgradeStatus()
        {
            cmd_name = "UPGRADESTATUS";
            send_params_array = new string[1];
            // There are five reply slots, one for each value that DecodeAns reads at indexes 0 to
            // 4.
            receive_params_array = new string[5];
        }

        protected override void CollectParams()
        {
            send_params_array[0] = password;
        }

        /// <summary>
        /// Position decides the meaning of each value. Slot 0 is the transfer status and slot 1 its
        /// percentage, slot 2 is the installation status and slot 3 its percentage, and slot 4 is
        /// the last update. All are kept as strings.
        /// </summary>
        protected override void DecodeAns()
        {
            transfer_status = receive_params_array[0];
            transfer_perc = receive_params_array[1];
            installation_status = receive_params_array[2];
            installation_perc = receive_params_array[3];
            last_update = receive_params_array[4];
        }

    }
}
