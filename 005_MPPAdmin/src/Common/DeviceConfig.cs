using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MPPAdmin.Common
{
    /// <summary>
    /// The program of one channel (config file 0): enable (0/1), lcn (0 = off), name, mode
    /// (0 = single source, 1 = scheduler), source (device path of a file or a playlist) and
    /// program (the channel).
    /// </summary>
    public class InConfig
    {
        public int enable;
        public int lcn;
        public string name = "";
        public int mode;
        public string source = "";
        public int program;
    }

    /// <summary>A channel's week (config file 1): for each day, Monday first, its events.</summary>
    public class SchedulerConfig
    {
        public List<List<SchedulerEvent>> days = new List<List<SchedulerEvent>>();
    }

    public class SchedulerEvent
    {
        public string start = "";
        public string end = "";
        public string source = "";
    }

    /// <summary>
    /// The output (config file 2): its type and the other settings the device keeps, kept as they
    /// come.
    /// </summary>
    public class OutConfig
    {
        public int type;

        [JsonExtensionData]
        public IDictionary<string, JToken> settings = new Dictionary<string, JToken>();
    }

    /// <summary>The network ports (config file 3); slave is the IPTV port.</summary>
    public class LanConfig
    {
        public LanPort slave = new LanPort();
    }

    public class LanPort
    {
        public string ip_addr = "";
        public string ip_net = "";
        public string ip_gate = "";
    }
}

namespace MPPAdmin
{
    /// <summary>A playlist file (type 4): the device paths it plays, in order.</summary>
    public class PlaylistData
    {
        public List<string> source = new List<string>();
    }
}
