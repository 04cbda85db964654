/*
 * Declares delegate types used as callback signatures for notifications that carry a string, a
 * channel number, a type or action byte, a flag, or a configuration object. The static class only
 * groups these types and holds no state.
 */
using BeltaDex.Configuration;


namespace BeltaDex.Common
{
    public static class Common
    {
        public delegate void NotifyString(string value);
        /// <summary>
        /// The byte passed with the string is a type code whose values are not defined here.
        /// </summary>
        public delegate void NotifyInSerList(string s, byte type);
        public delegate void NotifyFromToChannel(int channel);
        public delegate void NotifyFromChannelWithType(int channel, byte type);
        public delegate void NotifyOutSerList(string[] s, byte action);
        public delegate void NotifyOutSerListForLcnDecr(string[] s, string c);
        public delegate void NotifyByte(byte value);
        public delegate void NotifyBool(bool value);
        public delegate void NotifyEmpty();
        public delegate void NotifyAddedIpLink(string value, BrariLio.Configuration.IpInDescriptor descr);
        /// <summary>
        /// Passes the input number together with the test's status flag.
        /// </summary>
        public delegate void NotifyEndTunerTest(int inNum, bool testStatus);
        
        public delegate void NotifyQuickAction(ConfigTable.QuickAction action);
        public delegate void NotifyTerTunerConfig(Testing.TunerTerConfig config);
        public delegate void NotifyTunerConfig(Testing.TunerConfig config);
    }
}
