/*
 * Assembles the eleven string parameters of a SETOUTPUT command. Values are assigned through
 * write-only properties, and CollectParams copies them into send_params_array, whose size the
 * constructor fixes at eleven. One receive slot is allocated. The ASI, DVB-C and IP variants use
 * the same command name and differ only in slot count and layout.
 */
namespace BrariLio.Command
{
    public class DVBTSetOutput : Command
    {

        private string channel ;
        private string frequency ;
        private string mask;
        private string fec;
        private string modulation ;
        private string band ;
        private string guard ;
        private string cell_id ;
        private string cell_id_value;
        private string spectrum_side;
        private string attenuation;

        

        public string Channel {
            set { this.channel = value; }
        }
        public string Frequency {
            set { this.frequency = value; }
        }
        public string Mask {
            set { this.mask = value; }
        }
        public string Fec {
            set { this.fec = value; }
        }
        public string Modulation {
            set { this.modulation = value; }
        }
        public string Band {
            set { this.band = value; }
        }
        public string Guard {
            set { this.guard = value; }
        }
        public string Cell_id {
            set { this.cell_id = value; }
        }
        public string Cell_id_value {
            set { this.cell_id_value = value; }
        }
        public string Spectrum_side {
            set { this.spectrum_side = value; }
        }
        public string Attenuation {
            set { this.attenuation = value; }
        }



        public DVBTSetOutput()
        {
            this.cmd_name = "SETOUTPUT";
           

           
            // Eleven slots, matching indices 0 to 10 written by CollectParams. The two must stay
            // in step.
            this.send_params_array = new string[11];
            this.receive_params_array = new string[1];
        }


        protected override void CollectParams()
        {
            this.send_params_array[0] = this.channel;
            this.send_params_array[1] = this.frequency;
            this.send_params_array[2] = this.mask;
            this.send_params_array[3] = this.fec;
            this.send_params_array[4] = this.modulation;
            this.send_params_array[5] = this.band;
            this.send_params_array[6] = this.guard;
            // Cell_id and Cell_id_value occupy adjacent slots 7 and 8. Each is copied
            // independently, exactly as given.
            this.send_params_array[7] = this.cell_id;
            this.send_params_array[8] = this.cell_id_value;
            this.send_params_array[9] = this.spectrum_side;
            this.send_params_array[10] = this.attenuation;

        }
    }
}
