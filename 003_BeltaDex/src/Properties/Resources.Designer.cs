namespace BeltaDex.Properties {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BeltaDex.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string AddServiceAlreadyPresent => ResourceManager.GetString("AddServiceAlreadyPresent", resourceCulture);
        public static string AddServiceMaxPidLimit => ResourceManager.GetString("AddServiceMaxPidLimit", resourceCulture);
        public static string AddServiceMaxStream => ResourceManager.GetString("AddServiceMaxStream", resourceCulture);
        public static string AddServiceNoPiDs => ResourceManager.GetString("AddServiceNoPiDs", resourceCulture);
        public static string AddServiceNoPosition => ResourceManager.GetString("AddServiceNoPosition", resourceCulture);
        public static string captionAttention => ResourceManager.GetString("captionAttention", resourceCulture);
        public static string captionMessage => ResourceManager.GetString("captionMessage", resourceCulture);
        public static string CloudAccountError => ResourceManager.GetString("CloudAccountError", resourceCulture);
        public static string CloudToolTipDurationLast => ResourceManager.GetString("CloudToolTipDurationLast", resourceCulture);
        public static string CloudToolTipLastTime => ResourceManager.GetString("CloudToolTipLastTime", resourceCulture);
        public static string DescriptorUnknown => ResourceManager.GetString("DescriptorUnknown", resourceCulture);
        public static string EditPidError => ResourceManager.GetString("EditPidError", resourceCulture);
        public static string IdentifyToolTip => ResourceManager.GetString("IdentifyToolTip", resourceCulture);
        public static string labelCamSetPage => ResourceManager.GetString("labelCamSetPage", resourceCulture);
        public static string labelOutSetPage => ResourceManager.GetString("labelOutSetPage", resourceCulture);
        public static string labelOutStatusPage => ResourceManager.GetString("labelOutStatusPage", resourceCulture);
        public static string labelPidEdit => ResourceManager.GetString("labelPidEdit", resourceCulture);
        public static string lcnNotAssignedValue => ResourceManager.GetString("lcnNotAssignedValue", resourceCulture);
        public static string msgAddressNotValid => ResourceManager.GetString("msgAddressNotValid", resourceCulture);
        public static string msgAllEditsLost => ResourceManager.GetString("msgAllEditsLost", resourceCulture);
        public static string msgChannelAlreadyUsed => ResourceManager.GetString("msgChannelAlreadyUsed", resourceCulture);
        public static string msgCommandFail => ResourceManager.GetString("msgCommandFail", resourceCulture);
        public static string msgConfirmClearAllSerCam => ResourceManager.GetString("msgConfirmClearAllSerCam", resourceCulture);
        public static string msgConfirmEditPid => ResourceManager.GetString("msgConfirmEditPid", resourceCulture);
        public static string msgConfirmExit => ResourceManager.GetString("msgConfirmExit", resourceCulture);
        public static string msgConfirmOperation => ResourceManager.GetString("msgConfirmOperation", resourceCulture);
        public static string msgConfirmReset => ResourceManager.GetString("msgConfirmReset", resourceCulture);
        public static string msgConnAbortedNewUser => ResourceManager.GetString("msgConnAbortedNewUser", resourceCulture);
        public static string msgConnectInProgress => ResourceManager.GetString("msgConnectInProgress", resourceCulture);
        public static string msgDeviceNotSupported => ResourceManager.GetString("msgDeviceNotSupported", resourceCulture);
        public static string msgDeviceObsolete => ResourceManager.GetString("msgDeviceObsolete", resourceCulture);
        public static string msgInSerNotFound => ResourceManager.GetString("msgInSerNotFound", resourceCulture);
        public static string msgIpInAddrDuplicate => ResourceManager.GetString("msgIpInAddrDuplicate", resourceCulture);
        public static string msgLoadIntProgress => ResourceManager.GetString("msgLoadIntProgress", resourceCulture);
        public static string msgNetConfigError => ResourceManager.GetString("msgNetConfigError", resourceCulture);
        public static string msgNotSavedChanges => ResourceManager.GetString("msgNotSavedChanges", resourceCulture);
        public static string msgOperationProgress => ResourceManager.GetString("msgOperationProgress", resourceCulture);
        public static string msgPublicIp => ResourceManager.GetString("msgPublicIp", resourceCulture);
        public static string msgRemoteDevLost => ResourceManager.GetString("msgRemoteDevLost", resourceCulture);
        public static string msgRemoteMode => ResourceManager.GetString("msgRemoteMode", resourceCulture);
        public static string msgRemoteServerLost => ResourceManager.GetString("msgRemoteServerLost", resourceCulture);
        public static string msgSignageCloseEditorForRestore => ResourceManager.GetString("msgSignageCloseEditorForRestore", resourceCulture);
        public static string msgSwObsolete => ResourceManager.GetString("msgSwObsolete", resourceCulture);
        public static string msgSwObsoleteCALVOBEX => ResourceManager.GetString("msgSwObsoleteCALVOBEX", resourceCulture);
        public static string msgVendorNotMatch => ResourceManager.GetString("msgVendorNotMatch", resourceCulture);
        public static string OutListSetLcnListDuplicate => ResourceManager.GetString("OutListSetLcnListDuplicate", resourceCulture);
        public static string pwdVisibilityTooltip => ResourceManager.GetString("pwdVisibilityTooltip", resourceCulture);
        public static string quickBtnTooltip => ResourceManager.GetString("quickBtnTooltip", resourceCulture);
        public static string SavePlaylistTitle => ResourceManager.GetString("SavePlaylistTitle", resourceCulture);
        public static string ServiceDecryptDisabledDescr => ResourceManager.GetString("ServiceDecryptDisabledDescr", resourceCulture);
        public static string ServiceDecryptDisabledMsg => ResourceManager.GetString("ServiceDecryptDisabledMsg", resourceCulture);
        public static string stringAdvanced => ResourceManager.GetString("stringAdvanced", resourceCulture);
        public static string stringCAMRecoveryAttempts => ResourceManager.GetString("stringCAMRecoveryAttempts", resourceCulture);
        public static string StringDays => ResourceManager.GetString("StringDays", resourceCulture);
        public static string stringDecode => ResourceManager.GetString("stringDecode", resourceCulture);
        public static string StringDisabled => ResourceManager.GetString("StringDisabled", resourceCulture);
        public static string StringEnabled => ResourceManager.GetString("StringEnabled", resourceCulture);
        public static string stringLastAttempt => ResourceManager.GetString("stringLastAttempt", resourceCulture);
        public static string stringName => ResourceManager.GetString("stringName", resourceCulture);
        public static string stringNoIPInSer => ResourceManager.GetString("stringNoIPInSer", resourceCulture);
        public static string stringSerCamOverMax => ResourceManager.GetString("stringSerCamOverMax", resourceCulture);
        public static string UsbFileInUseString => ResourceManager.GetString("UsbFileInUseString", resourceCulture);
        public static System.Drawing.Bitmap _lock => (System.Drawing.Bitmap)ResourceManager.GetObject("_lock", resourceCulture);
        public static System.Drawing.Bitmap add_btn => (System.Drawing.Bitmap)ResourceManager.GetObject("add_btn", resourceCulture);
        public static System.Drawing.Bitmap arrow_down_res => (System.Drawing.Bitmap)ResourceManager.GetObject("arrow_down_res", resourceCulture);
        public static System.Drawing.Bitmap arrow_up_res => (System.Drawing.Bitmap)ResourceManager.GetObject("arrow_up_res", resourceCulture);
        public static System.Drawing.Bitmap brinefen_logo_prod => (System.Drawing.Bitmap)ResourceManager.GetObject("brinefen_logo_prod", resourceCulture);
        public static System.Drawing.Bitmap cam_NONE => (System.Drawing.Bitmap)ResourceManager.GetObject("cam_NONE", resourceCulture);
        public static System.Drawing.Bitmap CanaleAudio => (System.Drawing.Bitmap)ResourceManager.GetObject("CanaleAudio", resourceCulture);
        public static System.Drawing.Bitmap CanaleAudioCryptato => (System.Drawing.Bitmap)ResourceManager.GetObject("CanaleAudioCryptato", resourceCulture);
        public static System.Drawing.Bitmap CanaleVideCryptato => (System.Drawing.Bitmap)ResourceManager.GetObject("CanaleVideCryptato", resourceCulture);
        public static System.Drawing.Bitmap CanaleVideo => (System.Drawing.Bitmap)ResourceManager.GetObject("CanaleVideo", resourceCulture);
        public static System.Drawing.Bitmap Clear => (System.Drawing.Bitmap)ResourceManager.GetObject("Clear", resourceCulture);
        public static System.Drawing.Bitmap Dati => (System.Drawing.Bitmap)ResourceManager.GetObject("Dati", resourceCulture);
        public static System.Drawing.Bitmap DatiCryptato => (System.Drawing.Bitmap)ResourceManager.GetObject("DatiCryptato", resourceCulture);
        public static System.Drawing.Bitmap del_cam => (System.Drawing.Bitmap)ResourceManager.GetObject("del_cam", resourceCulture);
        public static System.Drawing.Bitmap dev_settings => (System.Drawing.Bitmap)ResourceManager.GetObject("dev_settings", resourceCulture);
        public static System.Drawing.Bitmap dvb => (System.Drawing.Bitmap)ResourceManager.GetObject("dvb", resourceCulture);
        public static System.Drawing.Bitmap fast_settings => (System.Drawing.Bitmap)ResourceManager.GetObject("fast_settings", resourceCulture);
        public static System.Drawing.Bitmap find => (System.Drawing.Bitmap)ResourceManager.GetObject("find", resourceCulture);
        public static System.Drawing.Bitmap flag_en => (System.Drawing.Bitmap)ResourceManager.GetObject("flag_en", resourceCulture);
        public static System.Drawing.Bitmap flag_it => (System.Drawing.Bitmap)ResourceManager.GetObject("flag_it", resourceCulture);
        public static System.Drawing.Bitmap free => (System.Drawing.Bitmap)ResourceManager.GetObject("free", resourceCulture);
        public static System.Drawing.Bitmap gms_logo => (System.Drawing.Bitmap)ResourceManager.GetObject("gms_logo", resourceCulture);
        public static System.Drawing.Bitmap gte_logo => (System.Drawing.Bitmap)ResourceManager.GetObject("gte_logo", resourceCulture);
        public static System.Drawing.Bitmap gte_sx_logo => (System.Drawing.Bitmap)ResourceManager.GetObject("gte_sx_logo", resourceCulture);
        public static System.Drawing.Bitmap icon_cloud_blue => (System.Drawing.Bitmap)ResourceManager.GetObject("icon_cloud_blue", resourceCulture);
        public static System.Drawing.Bitmap icon_cloud_orange => (System.Drawing.Bitmap)ResourceManager.GetObject("icon_cloud_orange", resourceCulture);
        public static System.Drawing.Bitmap icon_cloud_yellow => (System.Drawing.Bitmap)ResourceManager.GetObject("icon_cloud_yellow", resourceCulture);
        public static System.Drawing.Bitmap icon_dis => (System.Drawing.Bitmap)ResourceManager.GetObject("icon_dis", resourceCulture);
        public static System.Drawing.Bitmap icon_err => (System.Drawing.Bitmap)ResourceManager.GetObject("icon_err", resourceCulture);
        public static System.Drawing.Bitmap icon_err_square => (System.Drawing.Bitmap)ResourceManager.GetObject("icon_err_square", resourceCulture);
        public static System.Drawing.Bitmap icon_ok => (System.Drawing.Bitmap)ResourceManager.GetObject("icon_ok", resourceCulture);
        public static System.Drawing.Bitmap icon_ok_square => (System.Drawing.Bitmap)ResourceManager.GetObject("icon_ok_square", resourceCulture);
        public static System.Drawing.Bitmap in_ip => (System.Drawing.Bitmap)ResourceManager.GetObject("in_ip", resourceCulture);
        public static System.Drawing.Bitmap in_ip_big => (System.Drawing.Bitmap)ResourceManager.GetObject("in_ip_big", resourceCulture);
        public static System.Drawing.Bitmap info_but => (System.Drawing.Bitmap)ResourceManager.GetObject("info_but", resourceCulture);
        public static System.Drawing.Bitmap info_icon => (System.Drawing.Bitmap)ResourceManager.GetObject("info_icon", resourceCulture);
        public static System.Drawing.Bitmap info_log => (System.Drawing.Bitmap)ResourceManager.GetObject("info_log", resourceCulture);
        public static System.Drawing.Bitmap logo => (System.Drawing.Bitmap)ResourceManager.GetObject("logo", resourceCulture);
        public static System.Drawing.Bitmap logo_nova => (System.Drawing.Bitmap)ResourceManager.GetObject("logo_nova", resourceCulture);
        public static System.Drawing.Bitmap lorvirix_logo_prod => (System.Drawing.Bitmap)ResourceManager.GetObject("lorvirix_logo_prod", resourceCulture);
        public static System.Drawing.Bitmap mags_logo => (System.Drawing.Bitmap)ResourceManager.GetObject("mags_logo", resourceCulture);
        public static System.Drawing.Bitmap multistream => (System.Drawing.Bitmap)ResourceManager.GetObject("multistream", resourceCulture);
        public static System.Drawing.Bitmap no_show_pwd => (System.Drawing.Bitmap)ResourceManager.GetObject("no_show_pwd", resourceCulture);
        public static System.Drawing.Bitmap nolock => (System.Drawing.Bitmap)ResourceManager.GetObject("nolock", resourceCulture);
        public static System.Drawing.Bitmap Radio => (System.Drawing.Bitmap)ResourceManager.GetObject("Radio", resourceCulture);
        public static System.Drawing.Bitmap Radio_dec => (System.Drawing.Bitmap)ResourceManager.GetObject("Radio_dec", resourceCulture);
        public static System.Drawing.Bitmap RadioCryptato => (System.Drawing.Bitmap)ResourceManager.GetObject("RadioCryptato", resourceCulture);
        public static System.Drawing.Bitmap remoteL => (System.Drawing.Bitmap)ResourceManager.GetObject("remoteL", resourceCulture);
        public static System.Drawing.Bitmap settings_big => (System.Drawing.Bitmap)ResourceManager.GetObject("settings_big", resourceCulture);
        public static System.Drawing.Bitmap settings_res => (System.Drawing.Bitmap)ResourceManager.GetObject("settings_res", resourceCulture);
        public static System.Drawing.Bitmap show_pwd => (System.Drawing.Bitmap)ResourceManager.GetObject("show_pwd", resourceCulture);
        public static System.Drawing.Bitmap Subtitle => (System.Drawing.Bitmap)ResourceManager.GetObject("Subtitle", resourceCulture);
        public static System.Drawing.Bitmap t2mi => (System.Drawing.Bitmap)ResourceManager.GetObject("t2mi", resourceCulture);
        public static System.Drawing.Bitmap Televideo => (System.Drawing.Bitmap)ResourceManager.GetObject("Televideo", resourceCulture);
        public static System.Drawing.Bitmap Television => (System.Drawing.Bitmap)ResourceManager.GetObject("Television", resourceCulture);
        public static System.Drawing.Bitmap Television_dec => (System.Drawing.Bitmap)ResourceManager.GetObject("Television_dec", resourceCulture);
        public static System.Drawing.Bitmap TelevisionCryptato => (System.Drawing.Bitmap)ResourceManager.GetObject("TelevisionCryptato", resourceCulture);
        public static System.Drawing.Bitmap televisionParental => (System.Drawing.Bitmap)ResourceManager.GetObject("televisionParental", resourceCulture);
        public static System.Drawing.Bitmap tune_ter => (System.Drawing.Bitmap)ResourceManager.GetObject("tune_ter", resourceCulture);
        public static System.Drawing.Bitmap tune_ter_big => (System.Drawing.Bitmap)ResourceManager.GetObject("tune_ter_big", resourceCulture);
        public static System.Drawing.Bitmap unlock => (System.Drawing.Bitmap)ResourceManager.GetObject("unlock", resourceCulture);
        public static System.Drawing.Bitmap used => (System.Drawing.Bitmap)ResourceManager.GetObject("used", resourceCulture);
    }
}
