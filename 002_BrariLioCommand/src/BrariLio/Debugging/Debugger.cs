/*
 * Routes diagnostic messages by the global Debug_type: 0 prints to the console, 1 drops
 * everything, and 2 writes to a monitor object and appends level-0 errors to a log file. The
 * monitor can be any object that has a ShowMe method, a Visible property and a WriteEntry method,
 * all reached through reflection, and MonitorDisplay stores it as the default. SetLogFile must run
 * before errors can be saved, because it chooses the file path that SaveErrorLog appends to.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;


namespace BrariLio.Debugging
{
    static public class Debugger
    {
        public static int Debug_type
        {
            get { return debug_type; }
            set { debug_type = value; }
        }

        public static int Debug_level
        {
            get { return debug_level; }
            set { debug_level = value; }
        }

        public static string[] Filter_name
        {
            get { return filter_name; }
            set { filter_name = value; }
        }

        static int debug_type = 0;
        static int debug_level = 2;
        static string[] filter_name = { "" };

        /// <summary>
        /// Default target for mode 2 when ManageEvent gets no monitor argument; only MonitorDisplay
        /// sets it.
        /// </summary>
        static object monitor = null;

        public static void MonitorDisplay(object implementedObject)
        {
            monitor = implementedObject;
            // ShowMe is looked up by name and called with no arguments, so any object that exposes
            // such a public method can serve as the monitor.
            monitor.GetType().GetMethod("ShowMe").Invoke(monitor, null);
        }

        /// <summary>
        /// Level 0 is an error; larger numbers are less severe. Without a monitor argument, mode 2
        /// writes to the one MonitorDisplay set, while it is Visible.
        /// </summary>
        public static void ManageEvent(string message, int level, [CallerMemberName] string memberName = "", object monitor = null)
        {
            // The parameter shadows the static field, so a monitor passed by the caller wins and
            // the stored one is only the fallback.
            monitor = monitor ?? Debugger.monitor;
            switch (debug_type)
            {
                case 0: PrintScreen(memberName + ": " + message, level); break;
                case 1: break;
                case 2:
                    {
                        if ((monitor != null) && Convert.ToBoolean(monitor.GetType().GetProperty("Visible").GetValue(monitor)))
                            PrintMonitor(message + " - " + memberName,level, monitor);

                        // Errors go to the log file whether or not a monitor is showing.
                        if (level == 0)
                        {
                            SaveErrorLog(memberName + ": " + message, level);
                        }
                        break;
                    }
            }
        }


        private static void PrintScreen(string msg, int severity_level)
        {
            // Lower numbers are more severe, so with the default level 2, levels 0 to 2 print and
            // level 3 is dropped.
            if (severity_level <= debug_level)
            {
                // Every string contains the empty string, so the default filter { "" } lets all
                // messages through; setting Filter_name to { "Tcp" } keeps only messages that
                // contain Tcp. Console output is cut to 200 characters.
                if (filter_name.Equals("") || filter_name.Any(x => msg.Contains(x)))
                    Console.WriteLine(msg.Substring(0, Math.Min(msg.Length, 200)));
            }
        }


        static string logFile;

        public static void SetLogFile()
        {
            try
            {
                string dirName = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Temp\\log_manager";
                if (!Directory.Exists(dirName))
                {
                    try
                    {
                        Directory.CreateDirectory(dirName);
                    }
                    catch (Exception)
                    { }
                }

                // Files are grouped by whether their name contains error_log.txt, and errorLog[0]
                // is the group of the first listed file; when that group has more than three
                // entries, its first file is deleted.
                var errorLog = Directory.GetFiles(dirName).GroupBy(x => x.Contains("error_log.txt")).ToList();
                if ((errorLog.Count > 0) && (errorLog[0].ToList().Count > 3))
                    File.Delete(errorLog[0].ToList()[0]);

                // Each call starts a new file named ddMMyy_HHmmss_error_log.txt from the local
                // time; any failure is swallowed and leaves logFile as it was.
                logFile = dirName + "\\" + DateTime.Now.ToString("ddMMyy_HHmmss") + "_error_log.txt";
            }
            catch (Exception)
            { }
        }

        private static void SaveErrorLog(string msg, int severity_level)
        {
            if (severity_level == 0)
            {
                try
                {
                    var strwrt = new StringBuilder();
                    strwrt.AppendLine(DateTime.Now.ToString("G") + " - " + msg);
                    // The line, including its trailing newline, is cut to 200 characters; if
                    // SetLogFile never ran, logFile is null and the exception is swallowed.
                    File.AppendAllText(logFile, strwrt.ToString().Substring(0, Math.Min(strwrt.Length, 200)));
                    // Once the file reaches 1000 lines it is emptied rather than rotated, so older
                    // errors are lost.
                    if (File.ReadAllLines(logFile).Length >= 1000)
                        File.WriteAllText(logFile, "");
                }
                catch (Exception)
                { }
            }
        }

        private static void PrintMonitor(string msg, int severity_level, object monitor)
        {
            // Uses the same level and filter rules as PrintScreen, but does not truncate; a
            // monitor without WriteEntry is skipped by the null-conditional call.
            if (severity_level <= debug_level)
            {
                if (filter_name.Equals("") || filter_name.Any(x => msg.Contains(x)))
                    monitor.GetType().GetMethod("WriteEntry")?.Invoke(monitor, new object[] { msg });
            }
        }


    }

}
