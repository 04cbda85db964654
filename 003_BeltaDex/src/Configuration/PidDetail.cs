/*
 * Holds one elementary PID's type, original and replacement PID, state, language and description
 * as strings. It also turns the type and state codes into display text and image indexes.
 * GetPidString maps type codes to names, while GetPidIndex maps a type and state pair to a byte
 * index.
 */
using System;

namespace BeltaDex.Configuration
{
    /// <summary>
    /// A class to store elementary pid's detail
    /// </summary>
	public class PidDetail
	{
        private string pid_type;
        private string orig_pid;
        private string replace_pid;
        private string pid_state;
        private string pid_lang;
        private string pidDescr;
	    private byte imageIndex;	
        
        //Const
        public const int pidDetailSize = 5;

        #region property

        public string Pid_type
        {
            set { pid_type = value; }
            get { return pid_type; }
        }

        public string Orig_pid
        {
            set { orig_pid = value; }
            get { return orig_pid; }
        }

        public string Replace_pid
        {
            set { replace_pid = value; }
            get { return replace_pid; }
        }

        public string Pid_state
        {
            set { pid_state = value; }
            get { return pid_state; }
        }

        public string Pid_lang
        {
            set { pid_lang = value; }
            get { return pid_lang; }
        }

        public string PidDescr
        {
            set { pidDescr = value;}
            get { return pidDescr; }
        }

        public byte ImageIndex
        {
            set { imageIndex = value; }
            get { return imageIndex; }
        }     
        
        #endregion

        public PidDetail() {}

        /// <summary>
        /// Codes "1" to "3" return fixed English text, while "4" and every other code, null
        /// included, take their text from the resources.
        /// </summary>
        public static string GetPidString(string pidType)
        {
            switch (pidType)
            {
                case "1":
                    return "Video";

                case "2":
                    return "Audio";

                case "3":
                    return "Teletext";

                case "4":
                    return Properties.Resources.StringSubtitle;

                default:
                    return Properties.Resources.StringPrivateData;
            }
        }

        /// <summary>
        /// Type "0", any unknown type and null all return 3; "3" returns 11 and "4" returns 16, all
        /// without reading pidState. Only "1" and "2" reach the state check, as tt 0 and tt 1.
        /// </summary>
        public static byte GetPidIndex(string pidType, string pidState)
        {
            byte tt = 0;

            switch (pidType)
            {
                case "0":
                default:
                    return 3;

                case "1":
                    tt = 0;
                    break;

                case "2":
                    tt = 1;
                    break;

                case "3":
                    return 11;

                case "4":
                    return 16;

            }


            // State selects the index for those two types: "1" gives 7 or 8 and "2" gives 9 or 10
            // for states 0 and 1. Convert.ToByte treats a null state as 0 and throws on
            // non-numeric or out-of-range text.
            if ((tt == 0) && (Convert.ToByte(pidState) == 0)) return 7;
            if ((tt == 0) && (Convert.ToByte(pidState) == 1)) return 8;
            if ((tt == 1) && (Convert.ToByte(pidState) == 0)) return 9;
            if ((tt == 1) && (Convert.ToByte(pidState) == 1)) return 10;

            // Reached only for type "1" or "2" with a parsed state other than 0 or 1, such as "2".
            return 0;
        }
    }
}
