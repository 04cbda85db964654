/*
 * Queries UPGRADESTATUS. The password goes into the one send slot, and DecodeAns copies five
 * answer values from receive_params_array into fields exposed by read-only properties. The getters
 * return null until DecodeAns has run. Unlike the other commands here, this one reserves five
 * receive slots.
 */
namespace BrariLio.Command
{
    public class UpgradeStatus : Command
    {
        private string password;
        private string transfer_status;
        private string transfer_perc;
        private string installation_status ;
        private string installation_perc ;
        private string last_update ;



        public string Password
        {
            set {this.password = value; }
      
        }

        public string Transfer_status
        {
            get { return this.transfer_status; }
        }

        public string Transfer_perc
        {
            get { return this.transfer_perc; }
        }

        public string Installation_status
        {
            get { return this.installation_status; }
        }

        public string Installation_perc
        {
            get { return this.installation_perc; }
        }

        public string Last_update
        {
            get { return this.last_update; }
        }

        public UpgradeStatus()
        {
            this.cmd_name = "UPGRADESTATUS";         
          
   
            this.send_params_array = new string[1];
            // Five receive slots, matching the indices 0 to 4 that DecodeAns reads.
            this.receive_params_array = new string[5];     
           
     
        }

        protected override void CollectParams()
        {
           this.send_params_array[0] = this.password;
         
          
        }

        protected override void DecodeAns()
        {
              // The mapping is positional: transfer status and percentage, then installation
              // status and percentage, then last update. All of them stay strings.
              this.transfer_status = receive_params_array[0];
              this.transfer_perc = receive_params_array[1];
              this.installation_status = receive_params_array[2];
              this.installation_perc = receive_params_array[3];
              this.last_update = receive_params_array[4];
        }


       
    }
}
