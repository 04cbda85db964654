/*
 * Holds the fields of one GETSERVICELIST entry as plain get/set string properties, with the
 * component values kept as a string array. Nothing is parsed or checked here; the caller fills
 * every property.
 */
namespace BrariLio.Configuration
{
    /// <summary>
    /// Questa classe contiene i campi relativi al messaggio GETSERVICELIST
    /// </summary>

    public class ServiceDetailList
    {
        private string ch;
        private string ch_source;
        private string pos;
        private string sid_orig;
        private string lcn;
        private string ser_decr;
        /// <summary>
        /// Pid_count and Pid_value are independent: nothing keeps the count text equal to the
        /// array's length, and Pid_value stays null until assigned.
        /// </summary>
        private string pid_count;
        private string[] pid_value;

        public string Ch
        {
            get { return ch; }
            set { ch = value; }
        }

        public string Ch_source
        {
            get { return ch_source; }
            set { ch_source = value; }
        }

        public string Pos
        {
            get { return pos; }
            set { pos = value; }
        }

        public string Sid_orig
        {
            get { return sid_orig; }
            set { sid_orig = value; }
        }

        public string Ser_decr
        {
            get { return ser_decr; }
            set { ser_decr = value; }
        }

        public string Pid_count
        {
            get { return pid_count; }
            set { pid_count = value; }
        }

        public string Lcn
        {
            get { return lcn; }
            set { lcn = value; }
        }

        public string[] Pid_value
        {
            get { return pid_value; }
            set { pid_value = value; }
        }
    }
}
