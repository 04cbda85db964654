using System;
using System.IO;
using System.Runtime.InteropServices;

namespace MPPAdmin.Conversion
{
    /// <summary>
    /// Magick.NET's Linux native library carries its own copy of GLib. Under Mono, Windows Forms has
    /// the system's GLib loaded already (libgdiplus), and the copy's start-up then registers its types
    /// in the system's one and aborts the process ("cannot register existing type 'gchar'"). Loaded
    /// here first with its own symbols bound first (RTLD_DEEPBIND), the library keeps to its copy;
    /// Magick.NET's own load of the same file later gets this one. Elsewhere nothing happens.
    /// </summary>
    internal static class MagickNativeLinux
    {
        [DllImport("libdl.so.2")]
        private static extern IntPtr dlopen(string file, int mode);

        private const int RTLD_NOW = 2, RTLD_DEEPBIND = 8;

        public static void Load()
        {
            string lib = Path.Combine(Path.GetDirectoryName(typeof(ImageMagick.MagickNET).Assembly.Location), "libMagick.Native-Q8-x64.dll.so");
            if (Environment.OSVersion.Platform == PlatformID.Unix && Environment.Is64BitProcess && File.Exists(lib))
                dlopen(lib, RTLD_NOW | RTLD_DEEPBIND);
        }
    }
}
