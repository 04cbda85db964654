/*
 * Defines the #LISTDEVICE command. Its reply starts with a device count followed by one serial per
 * device, and DecodeAns turns that count into the Device_serial array.
 */
using System;

namespace BeltaDex.Command
{
	public class ListDevice:Command 
	{
        private string dev_number;
        private string[] device_serial;

        #region property
        public string Dev_number
        {
            set { dev_number = value; }
            get { return dev_number; }
        }

        public  string[] Device_serial
        {
            set { device_serial = value;}
            get { return device_serial;}
        }
        #endregion 
        
        public ListDevice()
        {
            cmd_name = "#LISTDEVICE";
            send_params_array=new string[1];
            receive_params_array = new string[2];
        }

        protected override void DecodeAns()
        {
            dev_number = receive_params_array[0];

            // Convert.ToByte parses the count as a decimal string, so "2" gives 2, while
            // non-numeric text or a value outside 0–255 throws.
            Byte tt = Convert.ToByte(dev_number);

            //Check the device number
            if (tt > 0)
            {
                // When the count is 0, Device_serial keeps its earlier value. Otherwise serial i
                // comes from slot i+1 because slot 0 holds the count, so a count of 2 reads slots
                // 1 and 2.
                device_serial = new string[tt];
                for (int i = 0; i < tt; i++)
                {
                    device_serial[i] = receive_params_array[i + 1];
                }
            }
        }
	}
}
