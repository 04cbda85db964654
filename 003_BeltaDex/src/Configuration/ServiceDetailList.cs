/*
 * Holds one service entry as strings: channel, source channel, position, original SID, Lcn,
 * Ser_decr and PID count, plus the PID values in the Pid_value array. Each property simply stores
 * and returns its field, so nothing keeps Pid_count matched to the array length.
 */
namespace BeltaDex.Configuration
{
    public class ServiceDetailList
    {
        private string ch;
        private string ch_source;
        private string pos;
        private string sid_orig;
        private string lcn;
        private string ser_decr;
        /// <summary>
        /// Kept as a string, so code that needs the number must parse it and handle text that is
        /// not numeric.
        /// </summary>
        private string pid_count;
        private string[] pid_value;
        #region property


        public string Ch
        {
            set
            {
                ch = value;
            }
            get { return ch; }
        }

        public string Ch_source
        {
            set
            {
                ch_source = value;
            }
            get { return ch_source; }
        }

        public string Pos
        {
            set
            {
                pos = value;
            }
            get { return pos; }
        }

        public string Sid_orig
        {
            set
            {
                sid_orig = value;
            }
            get { return sid_orig; }
        }

        public string Ser_decr
        {
            set
            {
                ser_decr = value;
            }
            get { return ser_decr; }
        }

        public string Pid_count
        {
            set
            {
                pid_count = value;
            }
            get { return pid_count;}
        }

        public string Lcn
        {
            set
            {
                lcn = value;
            }
            get { return lcn;}
        }

        /// <summary>
        /// Stores the array reference it is given as is, so later changes the caller makes to that
        /// array also show up through this property.
        /// </summary>
        public string[] Pid_value
        {
            set
            {
                pid_value = value;
            }
            get { return pid_value; }
        }
        #endregion
    }
}
