/*
 * Sends #LISTDEVICE and reads a device count followed by that many serial numbers from one reply
 * line.
 */
using System;

namespace BrariLio.Command
{
    public class ListDevice : Command
    {
        private string dev_number;
        private string[] device_serial;

        public string Dev_number
        {
            get { return dev_number; }
            set { dev_number = value; }
        }

        public string[] Device_serial
        {
            get { return device_serial; }
            set { device_serial = value; }
        }

        public ListDevice()
        {
            cmd_name = "#LISTDEVICE";

            send_params_array = new string[1]; //no param - but required
            receive_params_array = new string[2];
        }

        protected override void DecodeAns()
        {
            dev_number = receive_params_array[0];

            // Convert.ToByte limits the count to 255 and throws on text; for "2, S1, S2"
            // Device_serial becomes "S1", "S2". With a count of 0, Device_serial keeps whatever it
            // held before.
            byte bdn = Convert.ToByte(dev_number);
            if (bdn > 0)
            {
                device_serial = new string[bdn];
                for (int i = 0; i < bdn; i++)
                {
                    device_serial[i] = receive_params_array[i + 1];
                }
            }
        }
    }
}
