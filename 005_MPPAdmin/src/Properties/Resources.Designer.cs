namespace MPPAdmin.Properties {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("MPPAdmin.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string CaptionConfirm {
            get {
                return ResourceManager.GetString("CaptionConfirm", resourceCulture);
            }
        }
        
        internal static string CaptionWarning {
            get {
                return ResourceManager.GetString("CaptionWarning", resourceCulture);
            }
        }
        
        internal static string ConfirmOperationMsg {
            get {
                return ResourceManager.GetString("ConfirmOperationMsg", resourceCulture);
            }
        }
        
        internal static string ConnectionFailedMsg {
            get {
                return ResourceManager.GetString("ConnectionFailedMsg", resourceCulture);
            }
        }
        
        internal static string ConnectionLostMsg {
            get {
                return ResourceManager.GetString("ConnectionLostMsg", resourceCulture);
            }
        }
        
        internal static string DefaultScreenContent {
            get {
                return ResourceManager.GetString("DefaultScreenContent", resourceCulture);
            }
        }
        
        internal static string DurationString {
            get {
                return ResourceManager.GetString("DurationString", resourceCulture);
            }
        }
        
        internal static string EndString {
            get {
                return ResourceManager.GetString("EndString", resourceCulture);
            }
        }
        
        internal static string FileAlreadyPresentMsg {
            get {
                return ResourceManager.GetString("FileAlreadyPresentMsg", resourceCulture);
            }
        }
        
        internal static string FileRecoveryPresent {
            get {
                return ResourceManager.GetString("FileRecoveryPresent", resourceCulture);
            }
        }
        
        internal static string FileTranferFinalize {
            get {
                return ResourceManager.GetString("FileTranferFinalize", resourceCulture);
            }
        }
        
        internal static string FileTranferSaveLater {
            get {
                return ResourceManager.GetString("FileTranferSaveLater", resourceCulture);
            }
        }
        
        internal static string FileTransferDiskFull {
            get {
                return ResourceManager.GetString("FileTransferDiskFull", resourceCulture);
            }
        }
        
        internal static string FileTransferFailString {
            get {
                return ResourceManager.GetString("FileTransferFailString", resourceCulture);
            }
        }
        
        internal static string FileTransferInprogressString {
            get {
                return ResourceManager.GetString("FileTransferInprogressString", resourceCulture);
            }
        }
        
        internal static string FileTransferSuccessString {
            get {
                return ResourceManager.GetString("FileTransferSuccessString", resourceCulture);
            }
        }
        
        internal static string MsgWait {
            get {
                return ResourceManager.GetString("MsgWait", resourceCulture);
            }
        }
        
        internal static string NoContentString {
            get {
                return ResourceManager.GetString("NoContentString", resourceCulture);
            }
        }
        
        internal static string qualityHigh {
            get {
                return ResourceManager.GetString("qualityHigh", resourceCulture);
            }
        }
        
        internal static string qualityLow {
            get {
                return ResourceManager.GetString("qualityLow", resourceCulture);
            }
        }
        
        internal static string qualityMax {
            get {
                return ResourceManager.GetString("qualityMax", resourceCulture);
            }
        }
        
        internal static string qualityNormal {
            get {
                return ResourceManager.GetString("qualityNormal", resourceCulture);
            }
        }
        
        internal static global::System.Drawing.Bitmap circle_gray {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("circle_gray", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap circle_green {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("circle_green", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap circle_red {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("circle_red", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap defIcon {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("defIcon", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap file_not_found {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("file_not_found", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap imageIcon {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("imageIcon", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap linkIcon {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("linkIcon", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap pdfIcon {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("pdfIcon", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap playlist_play {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("playlist_play", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap scheduler_play {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("scheduler_play", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap settings {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("settings", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap single_play {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("single_play", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap undo_icon {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("undo_icon", resourceCulture)));
            }
        }
        
        internal static global::System.Drawing.Bitmap videoIcon {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("videoIcon", resourceCulture)));
            }
        }
    }
}
