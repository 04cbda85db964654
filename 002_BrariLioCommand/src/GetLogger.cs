/*
 * Fetches the device event log with GETLOGGER. The first reply gives the entry count. DecodeAns
 * then reads one further reply per entry through ReceiveAns and joins the first three fields of
 * each into a comma-separated string in LogEntry. LogEntry stays null when the count is zero or
 * negative.
 */
using System;
using System.Collections.Generic;
using BrariLio.Debugging;

namespace BrariLio.Command
{
    /// <summary>
    /// Comando GetLogger
    /// </summary>
    public class GetLogger : Command
    {
        /// <summary>
        /// numero eventi
        /// </summary>
        int entryNum;
        public int EntryNum
        {
            get
            {
                return entryNum;
            }
        }
        /// <summary>
        /// array eventi
        /// </summary>
        string[] logEntry;
        public string[] LogEntry
        {
            get
            {
                return logEntry;
            }
        }
        /// <summary>
        /// Costruttore
        /// </summary>
        public GetLogger() : base()
        {
            this.cmd_name = "GETLOGGER";
            this.send_params_array = new string[1];
        }
        /// <summary>
        /// Implementa l'interpretazione dei parametri ricevuti dal device
        /// </summary>
        protected override void DecodeAns()
        {
            entryNum = Convert.ToInt32(receive_params_array[0]);
            if (entryNum > 0)
            {
                List<string> entries = new List<string>();
                for (int i = 0; i < entryNum; i++)
                {
                    // Each entry arrives as its own reply and overwrites receive_params_array, so
                    // its fields must be copied out before the next read.
                    this.ReceiveAns();
                    entries.Add(receive_params_array[0] + "," + receive_params_array[1] + "," + receive_params_array[2]);
                }
                logEntry = entries.ToArray();
            }
        }
    }
}
