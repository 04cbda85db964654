/*
 * Defines the GETVERSION request and unpacks its 18-field reply into identity strings, eight input
 * types, two cam entries, two output types and a vendor. GetVersionstring flattens these into one
 * comma-separated line, joining each array with hyphens. Main is a console entry point that
 * connects through TcpCom, runs the command through ExecuteCommand and then closes the connection.
 */
using System;
using BrariLio.Debugging;
using BrariLio.TcpConnect;

namespace BrariLio.Command
{
    /// <summary>
    /// GetVersion command
    /// </summary>
    public class GetVersion : Command
    {
        #region fields
        private string identifier;
        private string hw_version;
        private string sw_version;
        private string pCode;
        private string serial;
        /// <summary>
        /// The three arrays have fixed sizes that match the reply slots DecodeAns copies into them:
        /// indices 5 to 12, 13 to 14 and 15 to 16.
        /// </summary>
        private string[] input_type = new string[8];
        private string[] cam = new string[2];
        private string[] output_type = new string[2];
        private string vendor;
        #endregion
        #region properties
        public string Identifier => identifier;
        public string Hw_version => hw_version;
        public string Sw_version => sw_version;
        public string PCode => pCode;
        public string Serial => serial;
        public string[] Input_type => input_type;
        public string[] Cam => cam;
        public string[] Output_type => output_type;
        public string Vendor => vendor;
        /// <summary>
        /// Reports the length of whatever array is currently in receive_params_array, which is 18
        /// after construction.
        /// </summary>
        public int RecAnsLength => receive_params_array.Length;
        #endregion
        public GetVersion()
        {
            cmd_name = "GETVERSION";
            send_params_array = new string[1];
            receive_params_array = new string[18];
        }
        protected override void DecodeAns()
        {
            try
            {
                identifier = receive_params_array[0];
                hw_version = receive_params_array[1];
                sw_version = receive_params_array[2];
                pCode = receive_params_array[3];
                serial = receive_params_array[4];
                input_type[0] = receive_params_array[5];
                input_type[1] = receive_params_array[6];
                input_type[2] = receive_params_array[7];
                input_type[3] = receive_params_array[8];
                input_type[4] = receive_params_array[9];
                input_type[5] = receive_params_array[10];
                input_type[6] = receive_params_array[11];
                input_type[7] = receive_params_array[12];
                cam[0] = receive_params_array[13];
                cam[1] = receive_params_array[14];
                output_type[0] = receive_params_array[15];
                output_type[1] = receive_params_array[16];
                vendor = receive_params_array[17];
            }
            catch (IndexOutOfRangeException)
            {
                // Reached only when receive_params_array holds fewer than 18 entries. Fields
                // assigned before the failing index keep their new values, and the rest keep their
                // previous ones.
                Debugger.ManageEvent("GetVersion command received a string too long", DebugLevel.INFO, "DecodeAns");
            }
        }
        public string GetVersionstring()
        {
            // Each array becomes one hyphen-joined item, so eight input types appear as a single
            // entry such as "S-S-T-T-I-I-A-A". Null entries join as empty text.
            return identifier + ", " + hw_version + ", " + sw_version + ", " + pCode + ", " + serial + ", " + string.Join("-", input_type) + ", " + string.Join("-", cam) 
                + ", " + string.Join("-", output_type) + ", " + vendor;
        }

        static void Main(string[] args)
        {
            GetVersion ver = new GetVersion();
            TcpCom com = new TcpCom();
            if (com.Connect("192.168.1.77", 10000, false))
            {
                ExecuteCommand(ver);
            }
            else
            {
                Console.WriteLine("connection failed");
            }
            // Runs whether or not Connect succeeded. ReadLine then holds the console open until
            // Enter is pressed.
            TcpCom.CloseConnection();
            Console.ReadLine();
        }
    }
}
