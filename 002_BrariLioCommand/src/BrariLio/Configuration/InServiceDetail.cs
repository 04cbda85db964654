/*
 * Plain property bags that carry service descriptions as text. Each private field is exposed
 * through a get/set property with no checks, so identifiers and counts stay strings and parsing is
 * left to callers. InServiceDetail and CamServiceDetail each hold an array of PidDetail entries,
 * and CamServiceDetail adds a CamPidDetail array. Both classes map a service type code to a small
 * image index through GetServiceIndex.
 */
using System;

namespace BrariLio.Configuration
{
    public class InServiceDetail
    {
        /// <summary>
        /// Lookup table for GetServiceIndex: a code's position in this string, plus one, becomes
        /// the index, so the order of the characters fixes the numbers.
        /// </summary>
        static string serType = "TRDtrd";

        string ch_source;
        string sid;
        string ser_type;
        string ser_name;
        string pid_pmt;
        string pid_pcr;
        string pid_count;
        PidDetail[] pid_cluster;
        string provider_name;
        byte imageIndex;



        public string Ch_source { get => ch_source; set => ch_source = value; }
        public string Sid { get => sid; set => sid = value; }
        public string Ser_type { get => ser_type; set => ser_type = value; }
        public string Ser_name { get => ser_name; set => ser_name = value; }
        public string Pid_pmt { get => pid_pmt; set => pid_pmt = value; }
        public string Pid_pcr { get => pid_pcr; set => pid_pcr = value; }
        public string Pid_count { get => pid_count; set => pid_count = value; }
        public string Provider_name { get => provider_name; set => provider_name = value; }
        public byte ImageIndex { get => imageIndex; set => imageIndex = value; }
        public PidDetail[] Pid_cluster { get => pid_cluster; set => pid_cluster = value; }

        /// <summary>
        /// IndexOf is case-sensitive and matches substrings: "D" gives 2 + 1 = 3, "t" gives 3 + 1 =
        /// 4, "RD" gives 1 + 1 = 2, and an unknown code such as "X" gives -1 + 1 = 0, so zero means
        /// no match; the largest possible result is 6, so the byte cast cannot overflow.
        /// </summary>
        public static byte GetServiceIndex(string sType)
        {
            return ((byte)(serType.IndexOf(sType) + 1));
        }
    }



    /// <summary>
    /// Holds an original and a replacement identifier, a system identifier, a description and an
    /// image index; no field is validated.
    /// </summary>
    public class CamPidDetail
    {
        string orig_ca_id;
        string replace_ca_id;
        string system_id;
        string pidDescr;
        byte imageIndex;


        public const int pidDetailSize = 3;

        public string Orig_ca_id { get => orig_ca_id; set => orig_ca_id = value; }
        public string Replace_ca_id { get => replace_ca_id; set => replace_ca_id = value; }
        public string System_id { get => system_id; set => system_id = value; }
        public string PidDescr { get => pidDescr; set => pidDescr = value; }
        public byte ImageIndex { get => imageIndex; set => imageIndex = value; }
    }

    /// <summary>
    /// Describes a CAM service by keeping original and replacement values side by side for the
    /// service id, PMT and PCR, plus Ch_in, Ch_out, position, Lcn and error text, all as plain
    /// strings.
    /// </summary>
    public class CamServiceDetail
    {
        static string serType = "TRDtrd";

        string cam_num;
        string ch_in;
        string ch_out;
        string pos;
        string sid_orig;
        string sid_replace;
        string ser_type;
        string ser_name;
        string lcn;
        string ser_decr;
        string pmt_orig;
        string pmt_replace;
        string pcr_orig;
        string pcr_replace;
        string pid_count;
        PidDetail[] pid_cluster;
        string cam_pid_count;
        string error_status;
        /// <summary>
        /// The counts are stored apart from the arrays, in Pid_count and Cam_pid_count, and nothing
        /// here keeps them equal to the array lengths.
        /// </summary>
        CamPidDetail[] cam_pid_cluster;
        byte imageIndex;


        public string Cam_num { get => cam_num; set => cam_num = value; }
        public string Ch_in { get => ch_in; set => ch_in = value; }
        public string Ch_out { get => ch_out; set => ch_out = value; }
        public string Pos { get => pos; set => pos = value; }
        public string Sid_orig { get => sid_orig; set => sid_orig = value; }
        public string Sid_replace { get => sid_replace; set => sid_replace = value; }
        public string Ser_type { get => ser_type; set => ser_type = value; }
        public string Ser_name { get => ser_name; set => ser_name = value; }
        public string Lcn { get => lcn; set => lcn = value; }
        public string Ser_decr { get => ser_decr; set => ser_decr = value; }
        public string Pmt_orig { get => pmt_orig; set => pmt_orig = value; }
        public string Pmt_replace { get => pmt_replace; set => pmt_replace = value; }
        public string Pcr_orig { get => pcr_orig; set => pcr_orig = value; }
        public string Pcr_replace { get => pcr_replace; set => pcr_replace = value; }
        public string Pid_count { get => pid_count; set => pid_count = value; }
        public string Cam_pid_count { get => cam_pid_count; set => cam_pid_count = value; }
        public byte ImageIndex { get => imageIndex; set => imageIndex = value; }
        public string Error_status { get => error_status; set => error_status = value; }
        public PidDetail[] Pid_cluster { get => pid_cluster; set => pid_cluster = value; }
        public CamPidDetail[] Cam_pid_cluster { get => cam_pid_cluster; set => cam_pid_cluster = value; }

        /// <summary>
        /// Uses its own copy of the same table, so both classes return the same index for a given
        /// code; change both strings together.
        /// </summary>
        public static byte GetServiceIndex(string sType)
        {
            return ((byte)(serType.IndexOf(sType) + 1));
        }
    }




}
