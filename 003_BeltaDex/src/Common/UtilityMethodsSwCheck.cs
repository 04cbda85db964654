using System;
using System.IO;
using System.Net;
using BeltaDex.Configuration;
using BeltaDex.Properties;

namespace BeltaDex.Common
{
    public static partial class UtilityMethods
    {
        /// <summary>
        /// Asks Settings.SwCheckAddress for the newest release (a text whose first line is the
        /// release, e.g. "1.10") and compares it with Config.swVer: returns that release when it
        /// is newer, "" when this program is up to date, null when the check could not be made.
        /// </summary>
        public static string CheckNewSwVer()
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Settings.Default.SwCheckAddress);
                request.Timeout = 5000;
                using (WebResponse response = request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    string release = reader.ReadLine().Trim();
                    return CheckIfReleaseGreater(release, Config.swVer) ? release : "";
                }
            }
            catch (Exception e)
            {
                ErrorManager.ErrorMgt(e.Message, "CheckNewSwVer");
                return null;
            }
        }
    }
}
