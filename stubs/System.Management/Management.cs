// Stand-in for System.Management (WMI), for 001_MachineIpSet on Linux, where Mono's
// ManagementClass constructor throws NotImplementedException. It holds only the members 001 calls:
// the class Win32_NetworkAdapterConfiguration lists this machine's network adapters, and
// EnableStatic / SetGateways keep the values they are given in a state file (the environment
// variable MACHINEIPSET_STATE names it, else machineipset-adapters.txt in the temp folder). It
// never touches the machine's network.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace System.Management
{
    public class ManagementBaseObject
    {
        protected readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        public object this[string propertyName]
        {
            // A property name that was never set gives null in this stub, unlike
            // System.Management, which throws ManagementException (Not found).
            get { return properties.TryGetValue(propertyName, out object value) ? value : null; }
            set { properties[propertyName] = value; }
        }
    }

    public class ManagementObject : ManagementBaseObject
    {
        readonly int index;

        internal ManagementObject(int index, string description, bool ipEnabled)
        {
            this.index = index;
            this["Index"] = index;
            this["Description"] = description;
            this["IPEnabled"] = ipEnabled;
        }

        public ManagementBaseObject GetMethodParameters(string methodName)
        {
            if (methodName != "EnableStatic" && methodName != "SetGateways")
                throw new ManagementException("Method not found: " + methodName);
            return new ManagementBaseObject();
        }

        /// <summary>
        /// EnableStatic stores IPAddress and SubnetMask, SetGateways stores DefaultIPGateway, in the
        /// adapter's line of the state file.
        /// </summary>
        public ManagementBaseObject InvokeMethod(string methodName, ManagementBaseObject inParameters, InvokeMethodOptions options)
        {
            Dictionary<string, string[]> state = AdapterState.Read(index);
            if (methodName == "EnableStatic")
            {
                state["IPAddress"] = (string[])inParameters["IPAddress"];
                state["SubnetMask"] = (string[])inParameters["SubnetMask"];
            }
            else if (methodName == "SetGateways")
                state["DefaultIPGateway"] = (string[])inParameters["DefaultIPGateway"];
            else
                throw new ManagementException("Method not found: " + methodName);
            AdapterState.Write(index, (string)this["Description"], state);

            ManagementBaseObject result = new ManagementBaseObject();
            // ReturnValue is always 0 here and the options argument is ignored, whereas WMI
            // returns the method's own result code.
            result["ReturnValue"] = 0u;
            return result;
        }

        public override string ToString()
        {
            return "Win32_NetworkAdapterConfiguration.Index=" + index + " (" + this["Description"] + ")";
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        readonly List<ManagementObject> items;

        internal ManagementObjectCollection(List<ManagementObject> items)
        {
            this.items = items;
        }

        public int Count { get { return items.Count; } }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    public class ManagementClass
    {
        readonly string className;

        public ManagementClass(string path)
        {
            // The path is kept unparsed, so GetInstances accepts only the bare class name; the
            // real class also takes a path that includes the namespace.
            className = path;
        }

        /// <summary>
        /// One instance per adapter of this machine; IPEnabled when the adapter is up with an IPv4
        /// address.
        /// </summary>
        public ManagementObjectCollection GetInstances()
        {
            if (className != "Win32_NetworkAdapterConfiguration")
                throw new ManagementException("Invalid class: " + className);

            List<ManagementObject> list = new List<ManagementObject>();
            NetworkInterface[] adapters = NetworkInterface.GetAllNetworkInterfaces();
            for (int i = 0; i < adapters.Length; i++)
            {
                bool ipEnabled = adapters[i].OperationalStatus == OperationalStatus.Up
                    && adapters[i].GetIPProperties().UnicastAddresses.Any(x => x.Address.AddressFamily == AddressFamily.InterNetwork);
                // Index is the adapter's position in the GetAllNetworkInterfaces array and
                // Description is its interface name, and these are the only properties besides
                // IPEnabled; WMI gives the index Windows assigns, the adapter's description and
                // many more properties.
                list.Add(new ManagementObject(i, adapters[i].Name, ipEnabled));
            }
            return new ManagementObjectCollection(list);
        }
    }

    public class InvokeMethodOptions
    {
    }

    public class ManagementException : SystemException
    {
        public ManagementException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// The state file: one line per adapter, "index|description|key=v1;v2|key=…".
    /// </summary>
    static class AdapterState
    {
        static string FilePath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("MACHINEIPSET_STATE");
                return string.IsNullOrEmpty(path) ? Path.Combine(Path.GetTempPath(), "machineipset-adapters.txt") : path;
            }
        }

        static List<string> Lines()
        {
            return File.Exists(FilePath) ? File.ReadAllLines(FilePath).ToList() : new List<string>();
        }

        public static Dictionary<string, string[]> Read(int index)
        {
            Dictionary<string, string[]> state = new Dictionary<string, string[]>();
            string line = Lines().FirstOrDefault(x => x.StartsWith(index + "|"));
            if (line != null)
            {
                foreach (string field in line.Split('|').Skip(2))
                {
                    string[] pair = field.Split('=');
                    state[pair[0]] = pair[1].Split(';');
                }
            }
            return state;
        }

        public static void Write(int index, string description, Dictionary<string, string[]> state)
        {
            List<string> lines = Lines().Where(x => !x.StartsWith(index + "|")).ToList();
            lines.Add(index + "|" + description + string.Concat(state.Select(x => "|" + x.Key + "=" + string.Join(";", x.Value))));
            File.WriteAllLines(FilePath, lines);
        }
    }
}
