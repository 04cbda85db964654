using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using BrariLio.Command;
using Newtonsoft.Json;

namespace MPPAdmin.Common
{
    /// <summary>
    /// Delegates, colours and device helpers shared by MPPAdmin's controls.
    /// </summary>
    public static class Common
    {
        public delegate void EmptyNotifyDelegate();
        public delegate void IntNotifyDelegate(int value);
        public delegate void StringNotifyDelegate(string value);

        public static readonly Color systemColorBlue = Color.FromArgb(0, 114, 188);
        public static readonly Color systemColorLightBlue = Color.FromArgb(204, 228, 247);
        public static readonly Color systemColorGray = Color.FromArgb(224, 224, 224);

        /// <summary>
        /// Empties the temp folder (files only); nothing happens before the folders are set.
        /// </summary>
        public static void DeleteTempFiles()
        {
            if (string.IsNullOrEmpty(Config.tempFolder) || !Directory.Exists(Config.tempFolder))
                return;
            foreach (FileInfo file in new DirectoryInfo(Config.tempFolder).GetFiles())
                file.Delete();
        }

        /// <summary>config file types of GETCONFIGFILE / SENDCONFIGFILESTART</summary>
        public const int inConfigType = 0, schedulerConfigType = 1, outConfigType = 2, lanConfigType = 3;

        public static OutConfig GetOutConfigFile(int ch) => GetConfigFile<OutConfig>(outConfigType, ch);

        public static InConfig GetInConfigFile(int ch) => GetConfigFile<InConfig>(inConfigType, ch);

        public static SchedulerConfig GetSchedulerConfigFile(int ch) => GetConfigFile<SchedulerConfig>(schedulerConfigType, ch);

        public static LanConfig GetLanConfigFile(int ch) => GetConfigFile<LanConfig>(lanConfigType, ch);

        /// <summary>
        /// Reads one of the device's JSON config files; null when the device refuses it or it is no
        /// valid JSON.
        /// </summary>
        private static T GetConfigFile<T>(int type, int ch) where T : class
        {
            GetConfigFile cmd = new GetConfigFile() { File_type = type.ToString(), Channel = ch.ToString() };
            try
            {
                if (!Command.ExecuteCommand(cmd))
                    return null;
                return JsonConvert.DeserializeObject<T>(Encoding.UTF8.GetString(Convert.FromBase64String(cmd.Data)));
            }
            catch (Exception ex) when (ex is FormatException || ex is JsonException)
            {
                BrariLio.Debugging.Debugger.ManageEvent(ex.Message, 0, "GetConfigFile", null);
                return null;
            }
        }

        /// <summary>
        /// A playlist from the local playlist folder, else the device's copy (GETTXTFILE, type 4),
        /// else null.
        /// </summary>
        public static PlaylistData GetPlistFile(string name)
        {
            if (string.IsNullOrEmpty(name))
                return null;
            string path = Path.Combine(Config.plistFolder, name);
            string json = null;
            if (File.Exists(path))
            {
                json = File.ReadAllText(path);
            }
            else
            {
                GetTxtFile cmd = new GetTxtFile() { File_name = name, File_type = "4" };
                if (Command.ExecuteCommand(cmd))
                    json = Encoding.UTF8.GetString(Convert.FromBase64String(cmd.Data));
            }
            return json == null ? null : JsonConvert.DeserializeObject<PlaylistData>(json);
        }

        /// <summary>
        /// The play time of a device file as "hh:mm:ss"; "" when the device has none.
        /// </summary>
        public static string GetFilePlaytime(string name, int type)
        {
            GetFilePlaytime cmd = new GetFilePlaytime() { FileName = name, FileType = type.ToString() };
            decimal seconds;
            if (Command.ExecuteCommand(cmd) && decimal.TryParse(cmd.Result, NumberStyles.Number, CultureInfo.InvariantCulture, out seconds))
                return TimeSpan.FromSeconds(Convert.ToInt32(seconds)).ToString(@"hh\:mm\:ss");
            return "";
        }

        /// <summary>
        /// The names (without folder) of the device's files of one type; empty when the device
        /// refuses the list.
        /// </summary>
        public static List<string> GetFileNames(int type)
        {
            GetFileList cmd = new GetFileList() { FileType = type.ToString() };
            if (!Command.ExecuteCommand(cmd))
                return new List<string>();
            return cmd.FileList.Select(f => Path.GetFileName(f.FileName)).ToList();
        }

        /// <summary>
        /// True when the device holds a file of this name and type (GETFILEEXISTS answers 1).
        /// </summary>
        public static bool CheckFileExists(string name, int type)
        {
            GetFileExists cmd = new GetFileExists() { FileName = name, FileType = type.ToString() };
            return Command.ExecuteCommand(cmd) && cmd.Result.Trim() == "1";
        }
    }
}
