/*
 * Reads the device's network configuration with GETNETWORK. DecodeAns maps the four reply fields
 * in order to MAC address, IP address, mask and gateway. GetXmlString joins the address, mask and
 * gateway into one comma-separated line, so the MAC address is decoded but left out of that line.
 */
using System;

namespace BrariLio.Command
{
    /// <summary>
    /// Comando GetNetwork
    /// </summary>
    public class GetNetwork : Command
    {
        /// <summary>
        /// MAC address
        /// </summary>
        string mac_address;
        public string Mac_address
        {
            get
            {
                return mac_address;
            }
        }
        /// <summary>
        /// IP Network address
        /// </summary>
        string network_address;
        public string Network_address
        {
            get
            {
                return network_address;
            }
        }
        /// <summary>
        /// IP Network mask
        /// </summary>
        string network_mask;
        public string Network_mask
        {
            get
            {
                return network_mask;
            }
        }
        /// <summary>
        /// IP Gateway address
        /// </summary>
        string gateway_address;
        public string Gateway_address
        {
            get
            {
                return gateway_address;
            }
        }
        /// <summary>
        /// Costruttore
        /// </summary>
        public GetNetwork()
            : base()
        {
            this.cmd_name = "GETNETWORK";
            this.send_params_array = new string[1];
            // There is one reply slot for each of the four properties filled in DecodeAns.
            this.receive_params_array = new string[4];
        }
        /// <summary>
        /// Implementa l'interpretazione dei parametri ricevuti dal device
        /// </summary>
        protected override void DecodeAns()
        {
            this.mac_address = receive_params_array[0];
            this.network_address = receive_params_array[1];
            this.network_mask = receive_params_array[2];
            this.gateway_address = receive_params_array[3];
        }

        public string GetXmlString()
        {
            // Only the mask is trimmed, so whitespace around it is dropped from the line. Call
            // this after DecodeAns, because Trim on a mask that is still null throws
            // NullReferenceException.
            return network_address + ", " + network_mask.Trim() + ", " + gateway_address;
        }
    }
}
