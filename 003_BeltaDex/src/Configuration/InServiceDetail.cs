/*
 * Holds one input service's fields as strings, plus its elementary PIDs in pid_cluster. ImageIndex
 * is a byte that callers set. GetServiceIndex maps a service type to a 1-based position in a fixed
 * type string, which gives a value of that same byte kind.
 */
using System;

namespace BeltaDex.Configuration
{
    /// <summary>
    /// A class to store input service detail
    /// </summary>
	public class InServiceDetail
	{
        private string ch_source;
        private string sid;
        private string ser_type;
        private string ser_name;
        private string pid_pmt;
        private string pid_pcr;
        private string pid_count;
        /// <summary>
        /// Internal and without a property, so only code in this assembly can read or replace the
        /// array; nothing here ties its length to pid_count.
        /// </summary>
        internal PidDetail[] pid_cluster;
        private string provider_name;
        private byte imageIndex;

        //static fields
        private static string serType = "TRDtrd";

        #region property

        public string Ch_source
        {
            set { ch_source = value; }
            get { return ch_source; }
        }

        public string Sid
        {
            set { sid = value; }
            get { return sid; }
        }

        public string Ser_type
        {
            set { ser_type = value; }
            get { return ser_type; }
        }

        public string Ser_name
        {
            set { ser_name = value; }
            get { return ser_name; }
        }

        public string Pid_pmt
        {
            set { pid_pmt = value; }
            get { return pid_pmt; }
        }

        public string Pid_pcr
        {
            set { pid_pcr = value; }
            get { return pid_pcr; }
        }

        public string Pid_count
        {
            set { pid_count = value; }
            get { return pid_count; }
        }

        public string Provider_name
        {
            set { provider_name = value; }
            get { return provider_name; }
        }

        public byte ImageIndex
        {
            set { imageIndex = value; }
            get { return imageIndex; }
        }     

        #endregion 

        public InServiceDetail() { }

        /// <summary>
        /// Returns the 1-based position of sType in serType. "R" is at 1 and gives 2. The search is
        /// case-sensitive, so "T" gives 1 but "t" gives 4. A type that is not found makes IndexOf
        /// return -1 and the result 0, and a null argument throws.
        /// </summary>
        public static byte GetServiceIndex(string sType)
        {
            return (byte)(serType.IndexOf(sType) + 1);
        }

    }
}
