/*
 * Reads the output VLAN settings with GETOUTPUTVLAN, a command that takes no channel. The four
 * reply fields become read-only strings, and GetXmlString joins them with ", ".
 */
namespace BrariLio.Command
{
    public class GetOutputVLan : Command
    {
        private string enable;
        private string pcp;
        private string dei;
        private string tag;
        public string Enable
        {
            get { return enable; }
        }
        public string Pcp
        {
            get { return pcp; }
        }
        public string Dei
        {
            get { return dei; }
        }
        public string Tag
        {
            get { return tag; }
        }


        public GetOutputVLan()
        {
            cmd_name = "GETOUTPUTVLAN";
            // A one-slot send array is allocated, but this class overrides no CollectParams, so
            // nothing here writes that slot.
            send_params_array = new string[1];
            receive_params_array = new string[4];
        }


        protected override void DecodeAns()
        {
            enable = receive_params_array[0];
            pcp = receive_params_array[1];
            dei = receive_params_array[2];
            tag = receive_params_array[3];

        }
        public string GetXmlString()
        {
            // Before DecodeAns runs, all four fields are null and the result is ", , , ".
            string xml_string = enable + ", " + pcp + ", " + dei + ", " + tag;
            return xml_string;
        }


    }

}
