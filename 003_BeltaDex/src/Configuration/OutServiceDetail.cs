/*
 * Holds one output service's settings as strings. It pairs original and replacement values for
 * SID, PMT and PCR, alongside channel, source channel, position, Lcn_table, Ser_decr, rating,
 * error status and provider name. Its elementary PIDs live in the internal pid_cluster array, and
 * Pid_count is a separate string that nothing here keeps in step with that array. GetServiceIndex
 * uses the same type string as the one in InServiceDetail, so both return the same index for a
 * given type.
 */
using System;

namespace BeltaDex.Configuration
{
    /// <summary>
    /// A class to store output service detail
    /// </summary>
    public class OutServiceDetail
    {
        private string ch;
        private string ch_source;
        private string pos;
        /// <summary>
        /// Each _orig and _replace pair is stored on its own; nothing here derives one value from
        /// the other or checks them against each other.
        /// </summary>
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
        private string pid_count;
        /// <summary>
        /// Internal and without a property, so only code in this assembly can reach it; it stays
        /// null until that code assigns it.
        /// </summary>
        internal PidDetail[] pid_cluster;
        private string rating;
        private string error_status;
        private string provider_name;
        /// <summary>
        /// Stays 0 until a caller sets ImageIndex.
        /// </summary>
        private byte imageIndex;
       
        //static fields
        private static string serType = "TRDtrd";

        #region property
        
        public string Ch
        {
            set { ch = value; }
            get { return ch; }
        }

        public string Ch_source
        {
            set { ch_source = value; }
            get { return ch_source; }
        }

        public string Pos
        {
            set { pos = value; }
            get { return pos; }
        }

        public string Sid_orig
        {
            set { sid_orig = value; }
            get { return sid_orig; }
        }

        public string Sid_replace
        {
            set { sid_replace = value; }
            get { return sid_replace; }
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

        public string Lcn_table
        {
            set { lcn_table = value; }
            get { return lcn_table; }
        }

        public string Ser_decr
        {
            set { ser_decr = value; }
            get { return ser_decr; }
        }

        public string Pmt_orig
        {
            set { pmt_orig = value; }
            get { return pmt_orig; }
        }

        public string Pmt_replace
        {
            set { pmt_replace=value; }
            get { return pmt_replace; }
        }

        public string Pcr_orig
        {
            set { pcr_orig = value; }
            get { return pcr_orig; }
        }

        public string Pcr_replace
        {
            set { pcr_replace = value; }
            get { return pcr_replace; }
        }

        public string Pid_count
        {
            set { pid_count = value; }
            get { return pid_count; }
        }

        public byte ImageIndex
        {
            set { imageIndex = value; }
            get { return imageIndex; }
        }

        public string Rating
        {
            set { rating = value; }
            get { return rating; }
        }

        public string Error_status
        {
            set { error_status = value; }
            get { return error_status; }
        }

        public string Provider_name
        {
            set { provider_name = value; }
            get { return provider_name; }
        }
        #endregion
  
        public OutServiceDetail() { }

        /// <summary>
        /// Works the same 1-based lookup as InServiceDetail.GetServiceIndex. "D" sits at 2 and
        /// gives 3, "d" sits at 5 and gives 6, an unknown type gives 0, and null throws.
        /// </summary>
        public static byte GetServiceIndex(string sType)
        {
            return (byte)(serType.IndexOf(sType) + 1);
        }
    }
}
