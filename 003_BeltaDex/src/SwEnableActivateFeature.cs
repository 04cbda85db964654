using System;
using System.Linq;
using BrariLio.Command;
using BeltaDex.Configuration;
using BeltaDex.Common;

namespace BeltaDex
{
    /// <summary>
    /// Static class to enable/trigger/activate a specific software feature on the CALVOBEX (version with parental/lcn features)
    /// </summary>
    public static class SwEnableActivateFeature
    {
        // private fields
        private static bool enableParental;
        private static bool enableCustomSerId;
        private static bool enableCustomListName;        
        private static bool enableDvbcOut;        
        private static bool enableForceTableVer;
        private static bool enableProviderName;
        private static bool enableAdvMenu;

        private static bool enableAdvLnb;

        private static bool enableAdvRtc;
        private static bool enableDcssOpt;

        /// <summary>
        /// Property to READ enableParental value
        /// </summary>
        public static bool EnableParental
        {
            get { return enableParental; }
        }

        /// <summary>
        /// Property to READ enableCustomSerId value
        /// </summary>
        public static bool EnableCustomSerId
        {
            get { return enableCustomSerId; }
        }

        /// <summary>
        /// Property to READ enableCustomListName value
        /// </summary>
        public static bool EnableCustomListName
        {
            get { return enableCustomListName; }
        }

        /// <summary>
        /// Property to READ/SET enableDvbcOut value
        /// </summary>
        public static bool EnableDvbcOut
        {
            get { return enableDvbcOut; }
            set { enableDvbcOut = value; }
        }

        /// <summary>        
        /// Property to READ/SET enableForceTableVer value
        /// </summary>
        public static bool EnableForceTableVer
        {
            get { return enableForceTableVer; }
            set { enableForceTableVer = value; }
        }

        /// <summary>        
        /// Property to READ/SET enableProviderName value
        /// </summary>
        public static bool EnableProviderName
        {
            get { return enableProviderName; }
            set { enableProviderName = value; }
        }

        /// <summary>
        /// Property to READ/SET enableAdvMenu value
        /// </summary>
        public static bool EnableAdvMenu
        {
            get { return enableAdvMenu; }
            set { enableAdvMenu = value; }
        }

        /// <summary>
        /// Property to READ/SET enableAdvLnb Value
        /// </summary>
        public static bool EnableAdvLnb
        {
            get { return enableAdvLnb; }
            set { enableAdvLnb = value; }
        }

        /// <summary>
        /// Property to READ/SET enableAdvRtc Value
        /// </summary>
        public static bool EnableAdvRtc
        {
            get { return enableAdvRtc; }
            set { enableAdvRtc = value; }
        }

        /// <summary>
        /// Property to READ/SET enableDcssOpt Value
        /// </summary>
        public static bool EnableDcssOpt
        {
            get { return enableDcssOpt; }
            set { enableDcssOpt = value; }
        }

        /// <summary>
        /// Method to check if software release supports a specific CALVOBEX device;
        /// The app can manage only a specific device and a specific SW release
        /// </summary>
        /// <param name="version"></param>
        /// <returns></returns>
        public static int CheckHwCompatibility(GetVersion version)
        {
            // -1 means a different vendor or an unexpected reply length; 0 means a known vendor on
            // an unsupported configuration; 1 means supported.
            if (!version.Identifier.Equals(Constants.VERSION_VENDOR_ID) || version.RecAnsLength != 18)
                return -1;
            // The match is exact, because the IndexOf at the end needs an exact match to pick
            // the maximum supported release.
            if (!Config.supportedPCode.Contains(version.PCode))
                return 0;
            foreach (String inMod in version.Input_type)
            {
                if (!Config.supportedInType.Any(x => x.StartsWith(inMod)))
                    return 0;
            }
            // At most 8 input modules and 2 output modules, each of a supported type.
            if(version.Input_type.Length > 8)
                return 0;
            foreach (String outMod in version.Output_type)
            {
                if(!Config.supportedOutType.Any(x => x.StartsWith(outMod)))
                    return 0;
            }
            if(version.Output_type.Length > 2)
                return 0;            
            if (UtilityMethods.CheckIfReleaseGreater(version.Sw_version, Config.maxSwVerSupported[Array.IndexOf(Config.supportedPCode, version.PCode)]))
                return 0;
            return 1;
        }

        /// <summary>
        /// Method to set available software functions
        /// </summary>
        /// <param name="version"></param>
        public static void SetSwFunctions(GetVersion version)
        {
            int deviceIndex = Array.IndexOf(Config.supportedPCode, version.PCode);
            // The dot-separated version is joined into one integer, for example "2.15" becomes
            // 215. The comparison only works when every release uses the same number of digits per
            // field.
            int relNumber = Convert.ToInt32(String.Concat(version.Sw_version.Split('.')));
            enableParental = EnableSingleFunc(Config.parentalSupportMask, deviceIndex, relNumber);
            enableCustomSerId = EnableSingleFunc(Config.customSerIdMask, deviceIndex, relNumber);
            enableCustomListName = EnableSingleFunc(Config.customListNameMask, deviceIndex, relNumber);
            enableDvbcOut = EnableSingleFunc(Config.dvbcOutMask, deviceIndex, relNumber);
            enableForceTableVer = EnableSingleFunc(Config.ForceTableVerMask, deviceIndex, relNumber);
            enableProviderName = EnableSingleFunc(Config.providerNameMask, deviceIndex, relNumber);
            enableAdvMenu = EnableSingleFunc(Config.advancedMenu, deviceIndex, relNumber);
            enableAdvLnb = EnableSingleFunc(Config.lnbAdvOption, deviceIndex, relNumber);
            enableAdvRtc = EnableSingleFunc(Config.rtcAdvOption, deviceIndex, relNumber);
            enableDcssOpt = EnableSingleFunc(Config.dcssOption, deviceIndex, relNumber);
        }

        /// <summary>
        /// Method to enable a single function
        /// </summary>
        /// <param name="functionReleaseArray"></param>
        /// <param name="deviceIndex"></param>
        /// <returns></returns>
        private static bool EnableSingleFunc(String[] functionReleaseArray, int deviceIndex, int relNumber)
        {
            // A negative mask entry, for example "-1", marks the feature as never available on
            // that device. Otherwise the feature is on from that release upward, for example mask
            // "2.10" gives 210, and release 215 is greater than or equal to it, so the feature is
            // enabled.
            int releaseMask = Convert.ToInt32(String.Concat(functionReleaseArray[deviceIndex].Split('.')));
            if ((releaseMask < 0) || (relNumber < releaseMask))
                return false;
            return true;
        }        
    }
}
