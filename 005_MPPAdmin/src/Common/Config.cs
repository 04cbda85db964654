using System.IO;

namespace MPPAdmin.Common
{
    /// <summary>
    /// Local folders (set by MainInterface under the application-data folder), the device's file
    /// types and the culture's decimal separator.
    /// </summary>
    public static class Config
    {
        public static string decSeparatorInUse = ".";

        public static string userFolder;
        public static string localFolder;
        public static string conversionFolder;
        public static string tempFolder;
        public static string plistFolder;
        public static string recoveryFolder;
        public static string recoveryExt = ".gdk";

        /// <summary>
        /// Device folder of each file type (index = type: video, pdf, image slideshow, link,
        /// playlist, default screen), as Path.GetDirectoryName gives it for a device path.
        /// </summary>
        public static string[] fileTypeDirectory = {
            Path.DirectorySeparatorChar + "video",
            Path.DirectorySeparatorChar + "pdf",
            Path.DirectorySeparatorChar + "image",
            Path.DirectorySeparatorChar + "link",
            Path.DirectorySeparatorChar + "playlist",
            Path.DirectorySeparatorChar + "screen" };

        /// <summary>extension of the file sent for each type: pdfs and slideshows become videos</summary>
        public static string[] fileExtension = { ".ts", ".ts", ".ts", ".txt", ".json", ".ts" };

        /// <summary>device path the player reports while it shows the default screen</summary>
        public static string defaultScreenName = "/screen/default.ts";
        public static string defaultScreenFilename = "default.ts";

        /// <summary>channels of the player</summary>
        public const int channelCount = 4;
    }

    /// <summary>FileOptionBox's file types; the values are FileLoad's type indices.</summary>
    public enum FILETYPE
    {
        MOTION_IMAGE = 0,
        PDF = 1,
        SLIDE_SHOW = 2,
        URL = 3
    }
}
