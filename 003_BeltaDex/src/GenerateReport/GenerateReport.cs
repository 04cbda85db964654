/*
 * Builds a support report as a list of lines and writes it only at the end. Nothing is sent to the
 * unit, and no file is written, if the save dialog is cancelled. Each section is one unit command
 * run through Add, which either appends a line or reports the error and moves on. The report's
 * line order is therefore the order of the commands.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using BeltaDex.Common;
using BeltaDex.Configuration;
using BrariLio.Command;

namespace BeltaDex.GenerateReport
{
    /// <summary>
    /// Report of the unit for its support: its identity (serial, hardware, software, vendor,
    /// network, description), then what its inputs, output channels (with their services) and
    /// CAMs are set to, read from the unit and written as text to the file the user names. Made
    /// by the constructor; nothing is kept.
    /// </summary>
    public class GenerateReport
    {
        private readonly List<string> lines = new List<string>();

        public GenerateReport(string[] inType, string[] outType, byte numCam, string serial, string hw, string sw, string vendor, bool providerName)
        {
            using (SaveFileDialog dialog = new SaveFileDialog { FileName = "Report_" + serial + ".txt", Filter = "Text (*.txt)|*.txt" })
            {
                // A cancelled dialog returns before any command reaches the unit.
                if (dialog.ShowDialog() != DialogResult.OK)
                    return;
                lines.Add("Serial: " + serial);
                lines.Add("Hardware: " + hw);
                lines.Add("Software: " + sw);
                lines.Add("Vendor: " + vendor);
                // A failed command leaves only its own line out of the report; the rest of the
                // report is still made.
                Add("Network", new GetNetwork(), c => c.Mac_address + ", " + c.GetXmlString());
                Add("Description", new GetDescription(), c => c.Description);
                for (int i = 0; i < inType.Length; i++)
                {
                    string name = "Input " + (i + 1) + " (type " + inType[i] + ")";
                    // Codes not listed, such as "0" for an empty slot, add nothing. Inputs are
                    // numbered by their slot position, so a skipped slot leaves a gap in the
                    // numbering.
                    switch (inType[i])
                    {
                        case "1":
                        case "5":
                            Add(name, new DVBTGetInput(i), c => c.GetXmlString());
                            break;
                        case "2":
                        case "4":
                        case "7":
                            Add(name, new DVBSGetInput(i, SwEnableActivateFeature.EnableDcssOpt), c => c.GetXmlString());
                            break;
                        case "3":
                            Add(name, new IPGetInput(i), c => c.GetXmlString());
                            break;
                    }
                }
                // Channel numbers run on across modules. For outType {"65", "19"}, 65 gives type
                // 65 & 15 = 1 with 65 >> 4 = 4 channels (0 to 3), and 19 gives type 3 with 1
                // channel (4). "0" adds no channel.
                int ch = 0;
                foreach (string code in outType)
                {
                    byte type = (byte)(Convert.ToUInt16(code) & 15);
                    for (int k = 0; k < Convert.ToUInt16(code) >> 4; k++, ch++)
                        AddChannel(ch, type, providerName);
                }
                for (int cam = 0; cam < numCam; cam++)
                    Add("CAM " + (cam + 1), new GetFlexCam(cam), c => c.GetXmlString());
                File.WriteAllLines(dialog.FileName, lines);
            }
        }

        /// <summary>
        /// Because Add is generic, the text lambda can read fields of the concrete command type.
        /// The lambda is called only after the command succeeds, so it never reads an unfilled
        /// reply.
        /// </summary>
        private void Add<T>(string name, T get, Func<T, string> text) where T : Command
        {
            if (Command.ExecuteCommand(get))
                lines.Add(name + ": " + text(get));
            else
                ErrorManager.ErrorMgt(get.Generated_error, "GenerateReport");
        }

        /// <summary>One output channel: its settings (type 1 DVB-T, 3 DVB-C, 5 IP, 6 ASI) and its services.</summary>
        private void AddChannel(int ch, byte type, bool providerName)
        {
            string name = "Output channel " + (ch + 1) + " (type " + type + ")";
            // A type not listed writes no settings line, but its services are still read below.
            switch (type)
            {
                case 1:
                    Add(name, new DVBTGetOutput(ch), c => c.GetXmlString());
                    break;
                case 3:
                    Add(name, new DVBCGetOutput(ch), c => c.GetXmlString());
                    break;
                case 5:
                    Add(name, new IPGetOutput { Channel = ch.ToString() }, c => c.GetXmlString());
                    break;
                case 6:
                    Add(name, new ASIGetOutput(ch), c => c.GetXmlString());
                    break;
            }
            GetOutputList services = new GetOutputList(ch);
            // When the service list fails, the channel keeps its settings line and gets no service
            // lines.
            if (!Command.ExecuteCommand(services))
            {
                ErrorManager.ErrorMgt(services.Generated_error, "GenerateReport");
                return;
            }
            // Only the first ServiceNum entries of ServiceCluster are written. Each is indented
            // two spaces so it reads under its channel.
            for (int i = 0; i < services.ServiceNum; i++)
            {
                var s = services.ServiceCluster[i];
                lines.Add("  Service " + s.Pos + ": SID " + s.Sid_orig + ", " + s.Ser_name + ", LCN " + s.Lcn_table + ", decrypt " + s.Ser_decr
                    + ", input " + s.Ch_source + (providerName ? ", provider " + s.Provider_name : ""));
            }
        }
    }
}
