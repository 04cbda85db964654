/*
 * Defines the MONITOR request, which sends no values of its own and receives twelve readings.
 * DecodeAns maps them in groups of three (current, minimum, maximum) for core_temp, core_vcc,
 * bram_vcc and aux_vcc, keeping each as an unparsed string.
 */
namespace BrariLio.Command
{
    /// <summary>
    /// Monitor command
    /// </summary>
    public class Monitor : Command
    {
        #region fields
        /// <summary>
        /// The field order here mirrors the reply order: each group of three takes consecutive
        /// reply indices starting at 0, 3, 6 and 9.
        /// </summary>
        private string core_temp_curr;
        private string core_temp_min;
        private string core_temp_max;
        private string core_vcc_curr;
        private string core_vcc_min;
        private string core_vcc_max;
        private string bram_vcc_curr;
        private string bram_vcc_min;
        private string bram_vcc_max;
        private string aux_vcc_curr;
        private string aux_vcc_min;
        private string aux_vcc_max;
        #endregion
        #region properties
        public string Core_temp_curr => core_temp_curr;
        public string Core_temp_min => core_temp_min;
        public string Core_temp_max => core_temp_max;
        public string Core_vcc_curr => core_vcc_curr;
        public string Core_vcc_min => core_vcc_min;
        public string Core_vcc_max => core_vcc_max;
        public string Bram_vcc_curr => bram_vcc_curr;
        public string Bram_vcc_min => bram_vcc_min;
        public string Bram_vcc_max => bram_vcc_max;
        public string Aux_vcc_curr => aux_vcc_curr;
        public string Aux_vcc_min => aux_vcc_min;
        public string Aux_vcc_max => aux_vcc_max;
        #endregion

        public Monitor()
        {
            cmd_name = "MONITOR";
            send_params_array = new string[1];
            receive_params_array = new string[12];
        }
        protected override void DecodeAns()
        {
            // Group g's maximum comes from slot 3*g+2. For example, aux_vcc_max (group 3) reads
            // slot 11, the last of the twelve.
            core_temp_curr = receive_params_array[0];
            core_temp_min = receive_params_array[1];
            core_temp_max = receive_params_array[2];
            core_vcc_curr = receive_params_array[3];
            core_vcc_min = receive_params_array[4];
            core_vcc_max = receive_params_array[5];
            bram_vcc_curr = receive_params_array[6];
            bram_vcc_min = receive_params_array[7];
            bram_vcc_max = receive_params_array[8];
            aux_vcc_curr = receive_params_array[9];
            aux_vcc_min = receive_params_array[10];
            aux_vcc_max = receive_params_array[11];
        }
    }
}
