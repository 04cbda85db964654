using System.Drawing;
using BeltaDex.Properties;

namespace BeltaDex.Configuration
{
    /// <summary>
    /// Look and names of one vendor's build; ConfigTable.vendorList holds one per vendor code.
    /// </summary>
    public class VendorDetail
    {
        public Icon IcoName { get; set; }
        public Image LogoImg { get; set; }
        public string SwName { get; set; }
        public string VendorName { get; set; }
        public Color HighlightColor { get; set; }
        public Color BackColor { get; set; }

        public VendorDetail(Image logo, string swName, string vendorName, Color highlight, Color back)
        {
            LogoImg = logo;
            // The window icon is drawn from the vendor's logo.
            IcoName = Icon.FromHandle(new Bitmap(logo, 16, 16).GetHicon());
            SwName = swName;
            VendorName = vendorName;
            HighlightColor = highlight;
            BackColor = back;
        }
    }

    /// <summary>
    /// Tables of the program: vendors, colours, limits, and the labels of the values the units
    /// report as numbers. A label table is indexed by the number the unit sends (or the combo box
    /// index the program sends back), so its order is the unit's.
    /// </summary>
    public static class ConfigTable
    {
        public enum QuickAction { DelAllSer, DelAllLcns, DelAllCam }

        public static readonly Color systemColorGray = Color.FromArgb(224, 224, 224);
        public static readonly Color systemColorLightGray = Color.FromArgb(240, 240, 240);
        public static readonly Color systemColorGreen = Color.FromArgb(0, 166, 81);
        public static readonly Color systemColorRed = Color.FromArgb(237, 28, 36);
        public static readonly Color systemColorYellow = Color.FromArgb(255, 242, 0);

        /// <summary>
        /// Indexed by vendor code (enum vendor).
        /// </summary>
        public static readonly VendorDetail[] vendorList =
        {
            new VendorDetail(Resources.logo, "BeltaDex", "Generic", Color.FromArgb(0, 114, 188), Color.FromArgb(204, 228, 247)),
            new VendorDetail(Resources.lorvirix_logo_prod, "BeltaDex", "Lorvirix", Color.FromArgb(0, 114, 188), Color.FromArgb(204, 228, 247)),
            new VendorDetail(Resources.brinefen_logo_prod, "BeltaDex", "Brinefen", Color.FromArgb(0, 114, 188), Color.FromArgb(204, 228, 247)),
            new VendorDetail(Resources.logo_nova, "BeltaDex", "Nova", Color.FromArgb(0, 114, 188), Color.FromArgb(204, 228, 247))
        };

        /// <summary>
        /// Milliseconds the program waits for a unit to come back after REBOOT.
        /// </summary>
        public static readonly int ipRebootTime = 20000;
        // Unit temperature thresholds, °C.
        public static readonly float warningTemp = 60;
        public static readonly float alarmTemp = 70;

        /// <summary>
        /// Unit descriptions (Device info) by layout: the GETVERSION input codes and output codes
        /// joined; prodDescriptorString is parallel.
        /// </summary>
        public static readonly string[] prodDescriptorCode = { "12300000650" };
        public static readonly string[] prodDescriptorString = { "Inputs: 1 DVB-T/T2, 1 DVB-S/S2, 1 IP - Output: 4 DVB-T channels" };

        /// <summary>
        /// Decrypt choice of a service: index 0 none, index n the CAM in slot n.
        /// </summary>
        public static readonly string[] CamAssign = { "None", "CAM 1", "CAM 2", "CAM 3", "CAM 4" };
        /// <summary>
        /// GETFLEXCAMSTATUS conn_status; 2 is a CAM ready to work.
        /// </summary>
        public static readonly string[] CamStatus = { "Not present", "Initializing", "Ready", "Error" };
        /// <summary>
        /// CAM modules known by name (picture resource name, see CamSetStatus) and, parallel, how
        /// many services each decrypts at most.
        /// </summary>
        public static readonly string[] knownCam = { "Generic_CAM_0001_0001_0001" };
        public static readonly int[] maxNumSerCam = { 8 };

        /// <summary>
        /// GETINPUTLISTSTATUS download_state: 0 idle, 1 downloading, 2 done, 3 failed.
        /// </summary>
        public static readonly string[] DownloadListStatus = { "Idle", "Downloading", "Completed", "Failed" };
        public static readonly string[] EnableString = { "Disabled", "Enabled" };

        // IP input
        public static readonly double IpInfifoSize = 65536;
        /// <summary>
        /// Full scale of the IP input speed bar, Mbps.
        /// </summary>
        public static readonly int defSpeedIpIn = 100;
        public static readonly int ipInMaxStreamsAvail = 8;
        /// <summary>
        /// Links to a file on the IP board's USB stick start with this.
        /// </summary>
        public static readonly string usbLinkHeader = "usb://";
        /// <summary>
        /// Key of the audio transcode option in an IP input descriptor.
        /// </summary>
        public static readonly string transcodeAudioPar = "audio_transcode";

        // DVB-C output
        public static readonly string[] dvbcMod = { "16-QAM", "32-QAM", "64-QAM", "128-QAM", "256-QAM" };
        public static readonly string[] dvbcRollOff = { "0.15", "0.13", "0.18" };
        public static readonly double[] dvbcRollOffValue = { 0.15, 0.13, 0.18 };

        // Service list labels the unit sends in place of a name
        public static readonly string emptyPositionString = "(empty)";
        public static readonly string notLockInputString = "(no signal)";
        /// <summary>
        /// Name sent for a name the user left blank.
        /// </summary>
        public static readonly string emptyStringCode = "(blank)";
        public static readonly string listLabelNull = BrariLio.Configuration.Config.listLabelNull;

        // Satellite input
        public static readonly string[] plsType = { "Root", "Gold", "Combo" };

        /// <summary>
        /// IP output VLAN priority (PCP, IEEE 802.1Q).
        /// </summary>
        public static readonly string[] priorityLabel =
        {
            "0 - Best effort", "1 - Background", "2 - Excellent effort", "3 - Critical applications",
            "4 - Video", "5 - Voice", "6 - Internetwork control", "7 - Network control"
        };

        // Terrestrial input and output. Band labels start with their width in MHz, which the
        // channel plans and the frequency calculations read.
        public static readonly string[] terInBand = { "6 MHz", "7 MHz", "8 MHz" };
        // Output band code of DVB-T GETOUTPUT / SETOUTPUT: 0 is 8 MHz, in the order of the channel
        // picker's bands (OutChSelector).
        public static readonly string[] terOutBand = { "8 MHz", "7 MHz", "6 MHz" };
        /// <summary>
        /// GETINPUTSTATUS demod_mode; 2 is DVB-T2.
        /// </summary>
        public static readonly string[] terInStandard = { "N/A", "DVB-T", "DVB-T2" };
        public static readonly string[] terInMapping = { "QPSK", "16-QAM", "64-QAM", "256-QAM" };
        public static readonly string[] terInMode = { "1K", "2K", "4K", "8K", "16K", "32K" };
        public static readonly string[] terInFecT = { "1/2", "2/3", "3/4", "5/6", "7/8" };
        public static readonly string[] terInFecT2 = { "1/2", "3/5", "2/3", "3/4", "4/5", "5/6" };
        public static readonly string[] terInGuard = { "1/32", "1/16", "1/8", "1/4", "1/128", "19/128", "19/256" };
        public static readonly string[] terInSpectrum = { "Normal", "Inverted" };
        public static readonly string[] terInEcho = { "Absent", "Present" };

        // Satellite input (InSetSat, InSatTuneSet): GETINPUTSTATUS / GETINPUT codes index these.
        public static readonly string[] satInLnbStatus = { "OK", "ERROR" };
        public static readonly string[] satInStandard = { "N/A", "DVB-S", "DVB-S2" };
        public static readonly string[] satInFec = { "1/2", "2/3", "3/4", "5/6", "7/8", "3/5", "4/5", "8/9", "9/10" };
        public static readonly string[] satInModulation = { "QPSK", "8PSK", "16APSK", "32APSK" };
        public static readonly string[] satInRollOff = { "0.35", "0.25", "0.20" };
        public static readonly string[] satInPolarization = { "Vertical (13 V)", "Horizontal (18 V)" };
        public static readonly string[] satInBand = { "Low (0 kHz)", "High (22 kHz)" };
    }
}
