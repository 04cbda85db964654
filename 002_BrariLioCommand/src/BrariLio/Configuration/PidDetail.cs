/*
 * Describes one component of a service as plain get/set properties, and offers two static lookups
 * keyed on the component type code. GetPidString gives a display label, two of them drawn from the
 * project's string resources. GetPidIndex gives a byte chosen from the type and, for types "1" and
 * "2", also from the component state. Neither lookup reads instance fields, so callers pass the
 * strings in themselves.
 */
using System;
using BrariLio.Properties;

namespace BrariLio.Configuration
{
    public class PidDetail
    {
        private string pid_type;
        private string orig_pid;
        private string replace_pid;
        private string pid_state;
        private string pid_lang;
        private string pidDescr;
        private byte imageIndex;

        public const int pidDetailSize = 5;

        public string Pid_type
        {
            get { return pid_type; }
            set { pid_type = value; }
        }

        public string Orig_pid
        {
            get { return orig_pid; }
            set { orig_pid = value; }          
        }

        public string Replace_pid
        {
            get { return replace_pid; }
            set { replace_pid = value; }
        }

        public string Pid_state
        {
            get { return pid_state; }
            set { pid_state = value; }
        }

        public string Pid_lang
        {
            get { return pid_lang; }
            set { pid_lang = value; }
        }

        public string PidDescr
        {
            get { return pidDescr; }
            set { pidDescr = value; }
        }

        public byte ImageIndex
        {
            get { return imageIndex; }
            set { imageIndex = value; }
        }

        public PidDetail()
        {

        }


        /// <summary>
        /// Codes "1" to "3" give fixed English text and "4" a resource string; "0" and any unlisted
        /// code, null included, fall to the same private-data resource.
        /// </summary>
        public static string GetPidString(string pidType)
        {
            string str;
            switch (pidType)
            {
                case "0":
                    str = Resources.StringPrivateData;
                    break;
                case "1":
                    str = "Video";
                    break;
                case "2":
                    str = "Audio";
                    break;
                case "3":
                    str = "Teletext";
                    break;
                case "4":
                    str = Resources.StringSubtitle;
                    break;
                default:
                    str = Resources.StringPrivateData;
                    break;
            }
            return str;
        }

        /// <summary>
        /// Types "0", "3", "4" and any other code return at once without reading pidState; only "1"
        /// and "2" go on to the state test below.
        /// </summary>
        public static byte GetPidIndex(string pidType, string pidState)
        {
            byte i;

            switch (pidType)
            {
                case "0":
                    return 3;
                case "1":
                    i = 0;
                    break;
                case "2":
                    i = 1;
                    break;
                case "3":
                    return 11;
                case "4":
                    return 16;
                default:
                    return 3;
            }
            // The state is parsed with Convert.ToByte, so a null state counts as 0, a non-number
            // throws FormatException and a value above 255 throws OverflowException. Example: type
            // "2" with state "1" sets i to 1 and returns 10, while a state of "2" matches no
            // branch and returns 0.
            if (i == 0 && Convert.ToByte(pidState) == 0)
                return 7; //video lista
            else if (i == 0 && Convert.ToByte(pidState) == 1)
                return 8; //video chiaro
            else if (i == 1 && Convert.ToByte(pidState) == 0)
                return 9; //audio lista
            else if (i == 1 && Convert.ToByte(pidState) == 1)
                return 10; //audio chiaro
            else
                return 0;

        }
    }
}
