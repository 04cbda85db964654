/*
 * Reads player status for one channel with GETPLAYERSTATUS. The channel is sent as the single
 * request field. Thirteen reply fields are stored as text in read-only properties: demux and mux
 * bitrates, FIFO level with underflow and overflow, dist tick values and cont_error. Nothing here
 * parses or formats the values; callers read the properties after the command has run.
 */
namespace BrariLio.Command
{
    public class GetPlayerStatus : Command
    {
        private string channel;
        private string demux_tot_in_bitrate;
        private string demux_ch_in_bitrate;
        private string fifo_underflow;
        private string fifo_level;
        private string fifo_overflow;
        private string mux_ch_in_bitrate;
        private string mux_ch_out_bitrate;
        private string mux_ch_filter_bitrate;
        private string curr_dist_tick;
        private string min_dist_tick;
        private string max_dist_tick;
        private string cont_error;

        public string Channel
        {
            get { return channel; }
        }
        public string Demux_tot_in_bitrate
        {
            get { return demux_tot_in_bitrate; }
        }
        public string Demux_ch_in_bitrate
        {
            get { return demux_ch_in_bitrate; }
        }
        public string Fifo_underflow
        {
            get { return fifo_underflow; }
        }
        public string Fifo_level
        {
            get { return fifo_level; }
        }
        public string Fifo_overflow
        {
            get { return fifo_overflow; }
        }
        public string Mux_ch_in_bitrate
        {
            get { return mux_ch_in_bitrate; }
        }
        public string Mux_ch_out_bitrate
        {
            get { return mux_ch_out_bitrate; }
        }
        public string Mux_ch_filter_bitrate
        {
            get { return mux_ch_filter_bitrate; }
        }
        public string Curr_dist_tick
        {
            get { return curr_dist_tick; }
        }
        public string Min_dist_tick
        {
            get { return min_dist_tick; }
        }
        public string Max_dist_tick
        {
            get { return max_dist_tick; }
        }
        public string Cont_error
        {
            get { return cont_error; }
        }

        public GetPlayerStatus(int ch)
        {
            cmd_name = "GETPLAYERSTATUS";
            send_params_array = new string[1];
            // Thirteen slots, one for each field copied in DecodeAns; the indices 0–12 there must
            // stay in step with this size.
            receive_params_array = new string[13];
            channel = ch.ToString();
        }

        protected override void CollectParams()

        {
            send_params_array[0] = channel;
        }

        protected override void DecodeAns()
        {

            // The reply's channel value replaces the one passed in, so Channel reflects the
            // device's answer, and that value is what a repeated run sends.
            channel = receive_params_array[0];
            // Fields 1 and 2 give demux total and per-channel input rates, 6 to 8 give mux
            // per-channel input, output and filter rates, and 9 to 11 give current, minimum and
            // maximum dist ticks.
            demux_tot_in_bitrate = receive_params_array[1];
            demux_ch_in_bitrate = receive_params_array[2];
            fifo_underflow = receive_params_array[3];
            fifo_level = receive_params_array[4];
            fifo_overflow = receive_params_array[5];
            mux_ch_in_bitrate = receive_params_array[6];
            mux_ch_out_bitrate = receive_params_array[7];
            mux_ch_filter_bitrate = receive_params_array[8];
            curr_dist_tick = receive_params_array[9];
            min_dist_tick = receive_params_array[10];
            max_dist_tick = receive_params_array[11];
            cont_error = receive_params_array[12];
        }
    }
}
