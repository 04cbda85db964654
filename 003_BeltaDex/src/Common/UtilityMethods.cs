using System;
using System.Linq;
using System.Windows.Forms;

namespace BeltaDex.Common
{
    public static partial class UtilityMethods
    {
        /// <summary>
        /// Keeps the text up to and including the separator and puts the value after it, e.g.
        /// ("Serial: -", "1234", ":") gives "Serial: 1234". Text without the separator is returned
        /// as it is.
        /// </summary>
        public static string StringReplacerAfter(string text, string value, string separator)
        {
            int index = text.IndexOf(separator);
            if (index < 0)
                return text;
            return text.Substring(0, index + separator.Length) + " " + value.TrimStart();
        }

        /// <summary>
        /// Replaces length characters at index with the value.
        /// </summary>
        public static string StringReplacer(string text, string value, int index, int length)
        {
            return text.Remove(index, length).Insert(index, value);
        }

        /// <summary>
        /// True when release is newer than reference. Releases are dot-separated numbers compared
        /// field by field ("2.10" is newer than "2.9"); a missing field counts as 0.
        /// </summary>
        public static bool CheckIfReleaseGreater(string release, string reference)
        {
            int[] rel = release.Split('.').Select(int.Parse).ToArray();
            int[] refer = reference.Split('.').Select(int.Parse).ToArray();
            for (int i = 0; i < Math.Max(rel.Length, refer.Length); i++)
            {
                int a = i < rel.Length ? rel[i] : 0;
                int b = i < refer.Length ? refer[i] : 0;
                if (a != b)
                    return a > b;
            }
            return false;
        }

        /// <summary>
        /// Orders tab pages by their name, the number of the slot they show.
        /// </summary>
        public static int TabNameComparison(TabPage x, TabPage y)
        {
            return Convert.ToInt32(x.Name).CompareTo(Convert.ToInt32(y.Name));
        }

        /// <summary>
        /// Output channel mask (as the unit sends it: one bit per active channel, in decimal) of
        /// the first count channels.
        /// </summary>
        public static string GetChMask(string count)
        {
            return ((1 << Convert.ToInt32(count)) - 1).ToString();
        }

        /// <summary>
        /// Number of active channels of an output channel mask.
        /// </summary>
        public static int getActiveChValue(string mask)
        {
            int value = Convert.ToInt32(mask);
            int count = 0;
            for (; value != 0; value >>= 1)
                count += value & 1;
            return count;
        }

        /// <summary>
        /// Checks a unit's address, mask and gateway: the mask is a run of ones; the address is
        /// neither the network's nor its broadcast address; the gateway is in the address's
        /// network and is not the address; the address is private (10/8, 172.16/12, 192.168/16)
        /// unless public addresses are allowed.
        /// </summary>
        public static bool NetParamsCheck(byte[] ip, byte[] mask, byte[] gw, bool allowPublic)
        {
            uint addr = ToUInt(ip), netMask = ToUInt(mask), gateway = ToUInt(gw);
            if (netMask == 0 || (~netMask & (~netMask + 1)) != 0)
                return false;
            uint host = addr & ~netMask;
            if (host == 0 || host == ~netMask)
                return false;
            if ((gateway & netMask) != (addr & netMask) || gateway == addr)
                return false;
            bool isPrivate = ip[0] == 10 || (ip[0] == 172 && (ip[1] & 0xF0) == 16) || (ip[0] == 192 && ip[1] == 168);
            return isPrivate || allowPublic;
        }

        private static uint ToUInt(byte[] b)
        {
            return ((uint)b[0] << 24) | ((uint)b[1] << 16) | ((uint)b[2] << 8) | b[3];
        }
    }
}
