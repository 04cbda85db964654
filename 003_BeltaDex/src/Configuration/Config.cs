using System.Globalization;

namespace BeltaDex.Configuration
{
    /// <summary>
    /// Vendor codes as GETVERSION reports them (its last field) and as Config.VendorCode indexes
    /// ConfigTable.vendorList.
    /// </summary>
    public enum vendor : byte { GENERIC, LORVIRIX, BRINEFEN, NOVA }

    /// <summary>
    /// The unit's link to the relay server, as GETGLOBALSTATUS reports it (user_conn_status).
    /// </summary>
    public enum CloudServerStatus : byte
    {
        CLOUD_CONN_STAT_STALE,
        CLOUD_CONN_STAT_UNDEF,
        CLOUD_CONN_STAT_PENDING,
        CLOUD_CONN_STAT_ONGOING,
        CLOUD_CONN_STAT_READY,
        CLOUD_CONN_STAT_CONNECTED
    }

    public static class Constants
    {
        /// <summary>
        /// First field of the GETVERSION reply of a unit this program manages.
        /// </summary>
        public const string VERSION_VENDOR_ID = "BRARILIO";
    }

    /// <summary>
    /// This build's vendor and release, and the units and unit releases it supports. The arrays
    /// from supportedPCode down are parallel: entry i belongs to product code supportedPCode[i].
    /// </summary>
    public static class Config
    {
        public static byte VendorCode = (byte)vendor.GENERIC;
        public static string swVer = "1.00";
        /// <summary>
        /// Universal mode (factory menu): units of any vendor are accepted.
        /// </summary>
        public static bool vendorCheckSkip = false;
        public static readonly string decSeparatorInUse = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

        /// <summary>
        /// Input module codes of GETVERSION: 0 empty slot, 1 and 5 terrestrial, 2, 4 and 7
        /// satellite, 3 IP.
        /// </summary>
        public static readonly string[] supportedInType = { "0", "1", "2", "3", "4", "5", "7" };
        /// <summary>
        /// Output module codes of GETVERSION: the low nibble is the type (1 DVB-T, 3 DVB-C, 5 IP,
        /// 6 ASI), the high nibble the channel count; 0 is an empty slot.
        /// </summary>
        public static readonly string[] supportedOutType =
        {
            "0",
            "17", "33", "49", "65",     // DVB-T, 1 to 4 channels
            "19", "35", "51", "67",     // DVB-C, 1 to 4 channels
            "261",                      // IP, 16 streams
            "22"                        // ASI, 1 channel
        };

        public static readonly string[] supportedPCode =    { "1.00", "1.10", "2.00", "3.00", "3.10", "3.20", "5.00", "5.10", "5.20", "5.30", "6.00", "7.00", "9.00" };
        /// <summary>
        /// Newest unit software each product code is known to work with.
        /// </summary>
        public static readonly string[] maxSwVerSupported = { "2.99", "2.99", "2.99", "2.99", "2.99", "2.99", "2.99", "2.99", "2.99", "2.99", "2.99", "2.99", "2.99" };

        // First unit release of each feature per product code ("-1": never).
        public static readonly string[] parentalSupportMask = { "1.10", "1.10", "1.10", "1.10", "1.10", "1.10", "1.10", "1.10", "1.10", "1.10", "-1", "-1", "-1" };
        public static readonly string[] customSerIdMask =     { "1.10", "1.10", "1.10", "1.10", "1.10", "1.10", "1.10", "1.10", "1.10", "1.10", "-1", "-1", "-1" };
        public static readonly string[] customListNameMask =  { "1.10", "1.10", "1.10", "1.10", "1.10", "1.10", "1.10", "1.10", "1.10", "1.10", "-1", "-1", "-1" };
        public static readonly string[] dvbcOutMask =         { "1.00", "1.00", "1.00", "1.00", "1.00", "1.00", "1.00", "1.00", "1.00", "1.00", "-1", "-1", "-1" };
        public static readonly string[] ForceTableVerMask =   { "1.20", "1.20", "1.20", "1.20", "1.20", "1.20", "1.20", "1.20", "1.20", "1.20", "-1", "-1", "-1" };
        public static readonly string[] providerNameMask =    { "1.20", "1.20", "1.20", "1.20", "1.20", "1.20", "1.20", "1.20", "1.20", "1.20", "-1", "-1", "-1" };
        public static readonly string[] advancedMenu =        { "1.00", "1.00", "1.00", "1.00", "1.00", "1.00", "1.00", "1.00", "1.00", "1.00", "-1", "-1", "-1" };
        public static readonly string[] lnbAdvOption =        { "1.00", "1.00", "1.00", "1.00", "1.00", "1.00", "1.00", "1.00", "1.00", "1.00", "-1", "-1", "-1" };
        public static readonly string[] rtcAdvOption =        { "1.00", "1.00", "1.00", "1.00", "1.00", "1.00", "1.00", "1.00", "1.00", "1.00", "-1", "-1", "-1" };
        public static readonly string[] dcssOption =          { "1.00", "1.00", "1.00", "1.00", "1.00", "1.00", "1.00", "1.00", "1.00", "1.00", "-1", "-1", "-1" };
    }
}
