using System;
using System.Collections.Generic;
using System.Net;
using System.Windows.Forms;


namespace TorsaLix
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            MainInterface mainInterface = new MainInterface();
            // The panel is pointed at this fixed local network address unless the command line
            // names another; set it before the form is shown.
            mainInterface.IPAddress = args.Length > 0 ? args[0] : "192.168.1.61";
            Form f = new Form()
            {
                AutoSizeMode = AutoSizeMode.GrowOnly,
                AutoSize = true,
                FormBorderStyle = FormBorderStyle.Sizable,
                Width = 1292,
                Height = 720,
                Controls = { mainInterface }
            };
            Application.Run(f);
            f.Dispose();

            // Runs only after Application.Run returns and the form is disposed, so temporary files
            // are removed once the window has closed.
            Common.DeleteTempFiles();
        }
    }

    public class SchedulerProperty
    {
        public List<SchedulerDayProperty> days;

        /// <summary>
        /// The list starts empty rather than null, so callers can add days without a check.
        /// </summary>
        public SchedulerProperty() { days = new List<SchedulerDayProperty>(); }
    }

    public class SchedulerDayProperty
    {
        public List<SchedulerCellProperty> schedule;

        public SchedulerDayProperty() { schedule = new List<SchedulerCellProperty>(); }
    }
}
