/*
 * Builds the SETOUTPUTOVERRIDE request. CollectParams copies four write-only string properties
 * into a four-slot send array in the order of the usage line, and one reply slot is kept.
 */
namespace BeltaDex.Command
{
    //SETOUTPUTOVERRIDE
	public class SetOutputOverride : Command
	{
		// Usage: SETOUTPUTOVERRIDE <channel>,<override_mac_src>,<override_mac_dest>,<override_ip_source>
							

		private string ch, 
					   override_mac_src, 
					   override_mac_dest, 
					   override_ip_source;

		//Channel
		public string Ch
		{
			set { ch = value; }
		}

		public string Override_mac_src
		{
			set { override_mac_src = value; }
		}

		public string Override_mac_dest
		{
			set { override_mac_dest = value; }
		}

		public string Override_ip_source
		{
			set { override_ip_source = value; }
		}



		public SetOutputOverride()
		{
            cmd_name = "SETOUTPUTOVERRIDE";
            send_params_array = new string[4];
			receive_params_array = new string[1];		
		}

		/// <summary>
		/// The channel takes index 0 and the three override values take indexes 1 to 3. Any value
		/// not set stays null.
		/// </summary>
		protected override void CollectParams()
		{
			send_params_array[0] = ch;
			send_params_array[1] = override_mac_src;
			send_params_array[2] = override_mac_dest;
			send_params_array[3] = override_ip_source;
		}
	}
}
