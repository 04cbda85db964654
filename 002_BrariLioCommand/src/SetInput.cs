/*
 * Defines three SETINPUT variants that share one command name but send different parameter lists.
 * DVBSSetInput packs band and diseq into one byte and adds a dcss slot only when it is constructed
 * with dcssAvail true. DVBTSetInput sends three fixed values. IPSetInput sizes its send array from
 * the supplied stream links each time it collects parameters.
 */
using System;

namespace BrariLio.Command
{
    /// <summary>
    /// SetInput command for DVB-S input type using DCSS
    /// </summary>
    public class DVBSSetInput : Command
    {
        #region fields
        private string channel;
        private string ifFrequency;
        private string symbol_rate;
        private string band;
        private string polarization;
        private string oscillator;
        private string sat_pos;
        private string diseq;
        private string dcss;
        /// <summary>
        /// Fixed at construction and used twice: it sizes the send array to 8 or 7, and it decides
        /// whether slot 7 is filled.
        /// </summary>
        private bool isDcssAvail;
        #endregion
        #region properties
        public string Channel { set => channel = value; }
        public string IfFrequency { set => ifFrequency = value; }
        public string Symbol_rate { set => symbol_rate = value; }
        public string Band { set => band = value; }
        public string Polarization { set => polarization = value; }
        public string Oscillator { set => oscillator = value; }
        public string Sat_pos { set => sat_pos = value; }
        public string Diseq { set => diseq = value; }
        public string Dcss { set => dcss = value; }

        #endregion
        public DVBSSetInput(bool dcssAvail = false)
        {
            cmd_name = "SETINPUT";
            isDcssAvail = dcssAvail;
            if (isDcssAvail)
                send_params_array = new string[8];
            else
                send_params_array = new string[7];
            receive_params_array = new string[1];
        }
        protected override void CollectParams()
        {
            send_params_array[0] = channel;
            send_params_array[1] = ifFrequency;
            send_params_array[2] = symbol_rate;
            // Convert.ToByte accepts "0" to "255" and returns 0 for a null string. It throws on
            // other text or on larger values.
            Byte byte1 = Convert.ToByte(band);
            // diseq goes into the high four bits and band into the low four. For example, diseq
            // "2" and band "1" give (2 << 4) + 1 = 33, sent as "33". A diseq above 15 pushes bits
            // past eight, and the cast keeps only the low byte.
            Byte byte2 = (Byte)((Convert.ToByte(diseq) << 4) + byte1);
            send_params_array[3] = byte2.ToString();
            send_params_array[4] = polarization;
            send_params_array[5] = oscillator;
            send_params_array[6] = sat_pos;
            if (isDcssAvail)
            {
                send_params_array[7] = dcss;
            }
        }
    }

    /// <summary>
    /// SetInput command for DVB-T
    /// </summary>
    public class DVBTSetInput : Command
    {
        #region fields
        private string channel;
        private string frequency;
        private string band;
        #endregion
        #region properties
        public string Channel { set => channel = value; }
        public string Frequency { set => frequency = value; }
        public string Band { set => band = value; }

        #endregion
        public DVBTSetInput()
        {
            cmd_name = "SETINPUT";
            send_params_array = new string[3];
            receive_params_array = new string[1];
        }
        protected override void CollectParams()
        {
            send_params_array[0] = channel;
            send_params_array[1] = frequency;
            send_params_array[2] = band;
        }
    }

    /// <summary>
    /// SetInput command for IP/ASI
    /// </summary>
    public class IPSetInput : Command
    {
        #region fields
        private string channel;
        private string stream_num;
        private string[] stream_link;
        #endregion
        #region properties
        public string Channel { set => channel = value; }
        public string Stream_num { set => stream_num = value; }
        public string[] Stream_link { set => stream_link = value; }
        #endregion
        public IPSetInput()
        {
            cmd_name = "SETINPUT";
            receive_params_array = new string[1];
            stream_link = new string[0];
        }
        protected override void CollectParams()
        {
            // Sized again on each call from stream_link's length, so it follows the latest links
            // assigned. With the default empty array, only the two leading slots exist.
            send_params_array = new string[2 + stream_link.Length];
            send_params_array[0] = channel;
            send_params_array[1] = stream_num;
            // The copy count comes from stream_num, not from the array. For example, stream_num
            // "2" with two links fills slots 2 and 3. stream_num must not exceed
            // stream_link.Length.
            for (int i = 0; i < Convert.ToByte(stream_num); i++)
                send_params_array[2 + i] = stream_link[i];
        }
    }
}
