using System;
using System.Drawing;
using System.IO;

namespace TorsaLix
{
    /// <summary>
    /// Values shared by the whole program: the player's address, the local folders and the
    /// player's screen geometry (floats, so the canvas ratios in AbsoluteCanvas keep their decimals).
    /// </summary>
    public static class Config
    {
        public static string ipAddress = "";
        public static string userFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
        public static string specificFolder = Path.Combine(userFolder, "Garnovik");
        public static SizeF screenSize = new SizeF(1920f, 1080f);
        public static float staticTitleHeight = 120f;
        public static float staticFooterHeight = 80f;
    }
}
