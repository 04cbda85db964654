/*
 * Holds eight string settings for a SETOUTPUT command, and CollectParams places them into an
 * eight-slot send array in declaration order. Every property is write-only, so callers can set
 * values but cannot read them back. The ASI, DVB-T and IP classes use the same command name and
 * differ only in the number and layout of their slots.
 */
namespace BrariLio.Command
{
    public class DVBCSetOutput : Command
    {

        private string channel;
        private string frequency;
        private string mask;
        private string modulation;
        private string rolloff;
        private string symbol_rate;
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
        public string Modulation {
            set { this.modulation = value; }
        }
        public string Rolloff {
            set { this.rolloff = value; }
        }
        public string Symbol_rate {
            set { this.symbol_rate = value; }
        }
        public string Spectrum_side {
            set { this.spectrum_side = value; }
        }
        public string Attenuation {
            set { this.attenuation = value; }
        }



        public DVBCSetOutput()
        {
            this.cmd_name = "SETOUTPUT";
           
         
            
            // Sized to exactly the eight fields that CollectParams writes, at indices 0 to 7.
            this.send_params_array = new string[8];
            this.receive_params_array = new string[1];
        }


        protected override void CollectParams()
        {
            // Each slot takes the field's current value, so an unassigned setting is stored as
            // null. Calling CollectParams again after changing a property overwrites the slots.
            this.send_params_array[0] = this.channel;
            this.send_params_array[1] = this.frequency;
            this.send_params_array[2] = this.mask;
            this.send_params_array[3] = this.modulation;
            this.send_params_array[4] = this.rolloff;
            this.send_params_array[5] = this.symbol_rate;
            this.send_params_array[6] = this.spectrum_side;
            this.send_params_array[7] = this.attenuation;
           
        }
    }
}
