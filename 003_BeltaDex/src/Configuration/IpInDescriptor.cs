using System;
using System.Collections.Generic;

namespace BeltaDex.Configuration
{
    /// <summary>
    /// A class to store input one stream``s IPAddr descriptor
    /// </summary>
    public class IpInDescriptor
    {
        public String url;
        public String user;
        public String pass;
        public Dictionary<String,Object> option;

        /// <summary>
        /// Fields start as empty strings and an empty option map rather than null. They are public,
        /// though, and can still be set to null later.
        /// </summary>
        public IpInDescriptor()
        {
            url = "";
            user = "";
            pass = "";
            option = new Dictionary<string, object>();
        }
    }
}
