/*
 * Asks for the password status with GETPASSWORDSTATUS and exposes the two raw reply fields plus a
 * derived Pw_flag.
 */
using System;


namespace BrariLio.Command
{
    public class GetPasswordStatus : Command
    {
        private string pw_enable;
        private string pw_valid;


        public string Pw_enable
        {
            get { return pw_enable; }
        }
        public string Pw_valid
        {
            get { return pw_valid; }
        }

        public bool Pw_flag
        {
            // True when the password is disabled or valid, reading each field as a number where
            // nonzero means true. For example, enable "1" with valid "0" gives false. The
            // non-short-circuit | parses both fields, so bad text in either one throws.
            get { return (! Convert.ToBoolean(Convert.ToByte(pw_enable))| Convert.ToBoolean(Convert.ToByte(pw_valid))); }
        }


        public GetPasswordStatus()
        {
            cmd_name = "GETPASSWORDSTATUS";
            send_params_array = new string[1];
            receive_params_array = new string[2];
        }


        protected override void DecodeAns()
        {
            pw_enable = receive_params_array[0];
            pw_valid = receive_params_array[1];

        }
    }
}
