/*
 * Builds the SETOUTPUT request. Eleven write-only properties store the output settings as strings.
 * CollectParams copies them into an eleven-slot send array in the order of the usage line below,
 * and one slot is kept for the reply.
 */
namespace BeltaDex.Command
{
    //SETOUTPUT
	public class DVBTSetOutput : Command
	{
		/*
		Usage: SETOUTPUT <channel[0-255]>,<frequency[0-999999]>,<mask[0-11]>,
		 <fec[0...3]>,<modulation[0-1]>,<band[0-2]>,<guard[0-3]>,<cell_id[0-1]>,
		 <cell id value[0-65535]>,<spectrum_side[0-1]>,<attenuation[0-31]>
    */

		private string channel;
		private string frequency;
		private string mask;
		private string fec;
		private string modulation;
		private string band;
		private string guard;
		private string cell_id;
		private string cell_id_value;
		private string spectrum_side;
		private string attenuation;
		
		/// <summary>
		/// The properties have setters only, so the values cannot be read back from this object.
		/// They are kept as raw strings and are not checked against the ranges in the usage line.
		/// </summary>
		public string Channel
		{
			set { channel = value; }
		}

		public string Frequency
		{
			set { frequency = value; }
		}

		public string Mask
		{
			set { mask = value; }
		}

		public string Fec
		{
			set { fec = value; }
		}

		public string Modulation
		{
			set { modulation = value; }
		}

		public string Band
		{
			set { band = value; }
		}

		public string Guard
		{
			set { guard = value; }
		}

		public string Cell_id
		{
			set { cell_id = value; }
		}
		
		public string Cell_id_value
		{
			set { cell_id_value = value; }
		}

		public string Spectrum_side
		{
			set { spectrum_side = value; }
		}

		public string Attenuation
		{
			set { attenuation = value; }
		}


		public DVBTSetOutput()
		{
			cmd_name = "SETOUTPUT";
			// There is one slot per usage parameter, and CollectParams fills indexes 0 to 10, so
			// the size and the assignments must change together.
			send_params_array = new string[11];
			receive_params_array = new string[1];		
		}

		/// <summary>
		/// The index order matches the usage line, from channel at 0 to attenuation at 10. Swapping
		/// two assignments puts a value in the other parameter's place, and a property never set
		/// leaves its slot null.
		/// </summary>
		protected override void CollectParams()
		{
			send_params_array[0] = channel;
			send_params_array[1] = frequency;
			send_params_array[2] = mask;
			send_params_array[3] = fec;
			send_params_array[4] = modulation;
			send_params_array[5] = band;
			send_params_array[6] = guard;
			send_params_array[7] = cell_id;
			send_params_array[8] = cell_id_value;
			send_params_array[9] = spectrum_side;
			send_params_array[10] = attenuation;
		}

	}
}
