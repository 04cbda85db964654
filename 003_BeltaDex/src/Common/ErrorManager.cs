using BrariLio.Debugging;

namespace BeltaDex.Common
{
    public static class ErrorManager
    {
        /// <summary>
        /// Logs a failed command's error text with the place it happened.
        /// </summary>
        public static void ErrorMgt(string err, string where)
        {
            Debugger.ManageEvent("Error: " + err, DebugLevel.INFO, where);
        }
    }
}
