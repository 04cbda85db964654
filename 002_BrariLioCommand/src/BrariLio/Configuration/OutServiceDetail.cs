/*
 * Holds one service entry as plain get/set properties, almost all of them strings, plus an array
 * of PidDetail objects for the service's components and a byte ImageIndex. The class does no
 * parsing or validation itself; whoever builds an instance fills each property. Its only logic is
 * the static GetServiceIndex, which turns a service-type letter into a small byte by where that
 * letter sits in a fixed character string.
 */
using System;

namespace BrariLio.Configuration
{
    /// <summary>
    /// Questa classe contiene i campi relativi al messaggio GET CH LIST, ad eccezione del campo PID_CLUSTER, necessario a memorizzare anche i dettagli delle componenti (PID) associate al servizio
    /// </summary>
    public class OutServiceDetail
    {
        private string ch;
        private string ch_source;
        private string pos;
        private string sid_orig;
        private string sid_replace;
        private string ser_type;
        private string ser_name;
        private string lcn_table;
        private string ser_decr;
        private string pmt_orig;
        private string pmt_replace;
        private string pcr_orig;
        private string pcr_replace;
        /// <summary>
        /// Pid_count is kept as text and is not tied to Pid_cluster: nothing here keeps it equal to
        /// the array's length.
        /// </summary>
        private string pid_count;
        /// <summary>
        /// The constructor leaves this null, so Pid_cluster returns null until a caller assigns an
        /// array.
        /// </summary>
        private PidDetail[] pid_cluster;
        private string rating;
        private string error_status;
        private string provider_name;
        private byte imageIndex;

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

        public string Sid_replace
        {
            get { return sid_replace; }
            set { sid_replace = value; }
        }

        public string Ser_type
        {
            get { return ser_type; }
            set { ser_type = value; }
        }

        public string Ser_name
        {
            get { return ser_name; }
            set { ser_name = value; }
        }

        public string Lcn_table
        {
            get { return lcn_table; }
            set { lcn_table = value; }
        }

        public string Ser_decr
        {
            get { return ser_decr; }
            set { ser_decr = value; }
        }

        public string Pmt_orig
        {
            get { return pmt_orig; }
            set { pmt_orig = value; }
        }

        public string Pmt_replace
        {
            get { return pmt_replace; }
            set { pmt_replace = value; }
        }

        public string Pcr_orig
        {
            get { return pcr_orig; }
            set { pcr_orig = value; }
        }

        public string Pcr_replace
        {
            get { return pcr_replace; }
            set { pcr_replace = value; }
        }

        public string Pid_count
        {
            get { return pid_count; }
            set { pid_count = value; }
        }

        public byte ImageIndex
        {
            get { return imageIndex; }
            set { imageIndex = value; }
        }

        public string Rating
        {
            get { return rating; }
            set { rating = value; }
        }

        public string Error_status
        {
            get { return error_status; }
            set { error_status = value; }
        }

        public string Provider_name
        {
            get { return provider_name; }
            set { provider_name = value; }
        }

        public PidDetail[] Pid_cluster
        {
            get { return pid_cluster; }
            set { pid_cluster = value; }
        }
        
        /// <summary>
        /// Lookup string for GetServiceIndex: each character's position, counted from one, is the
        /// value that method returns, and upper- and lower-case letters sit at different positions.
        /// </summary>
        static string serType = "TRDtrd";

        public OutServiceDetail()
        {

        }

        /// <summary>
        /// Returns IndexOf plus one, so a match at the start gives 1 and no match gives 0: "R" is
        /// at index 1 and returns 2, "d" is at index 5 and returns 6, and "X" returns 0. A longer
        /// input is matched as a substring, so "TR" returns 1, and a null input makes IndexOf throw
        /// ArgumentNullException.
        /// </summary>
        public static byte GetServiceIndex(string sType)
        {
            return (byte)(serType.IndexOf(sType) + 1);
        }
    }
}
