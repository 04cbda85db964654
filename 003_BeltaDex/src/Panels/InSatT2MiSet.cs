/*
 * Loads one channel's T2-MI settings with a GetT2Mi command and shows the stream number, PLP, PID
 * and enable state in the form. OK sends the edited values back with a SetT2Mi command. Any
 * command failure goes to ErrorMgt.
 */
using System;
using System.Windows.Forms;
using System.Xml.Linq;
using BrariLio.Command;
using static BeltaDex.Common.ErrorManager;
using static BeltaDex.Configuration.Config;
using static BeltaDex.Configuration.ConfigTable;

namespace BeltaDex.Panels {
    /// <summary>
    /// Description of InSatT2MiSet.
    /// </summary>
    public partial class InSatT2MiSet : Form {
        /// <summary>Lista locale caricata dal file XML</summary>
        private XDocument list;
        private Int32 thisNumCh;
        private Boolean chMatch;
        private Int32 currRegion;
        private Int32 currIndex;


        /// <summary>
        /// If the read fails, the error is reported and the form keeps its designer defaults:
        /// stream 7, PLP 255, PID 8191, enabled.
        /// </summary>
        public InSatT2MiSet(Int32 ch) {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();
            this.Icon = vendorList[(int)VendorCode].IcoName;

            thisNumCh = ch;
            GetT2Mi cmdt2mi = new GetT2Mi(ch);
            Boolean retT2Mi = Command.ExecuteCommand(cmdt2mi);
            if (!retT2Mi) { ErrorMgt(cmdt2mi.Generated_error, ".ctor"); return; }

            // Assigning a value above a control's Maximum (7, 255 or 8191) throws, as does
            // Convert.ToByte on a number outside 0-255.
            this.streamNumber.Value = Convert.ToByte(cmdt2mi.Stream_number);
            this.plp.Value = Convert.ToByte(cmdt2mi.Plp_number);
            this.pid.Value = Convert.ToInt32(cmdt2mi.Pid);
            // The status text is parsed as an integer, and any nonzero value means enabled. For
            // example, "0" unchecks the box, and the CheckedChanged handler then disables the
            // three numeric fields.
            this.enable.Checked = Convert.ToBoolean(Convert.ToInt32(cmdt2mi.T2mi_status));

        }


        #region HOOKS

        private void EnableCheckedChanged(object sender, EventArgs e) {
            this.streamNumber.Enabled = this.enable.Checked;
            this.plp.Enabled = this.enable.Checked;
            this.pid.Enabled = this.enable.Checked;
        }

        private void OkButtonPressed(object sender, EventArgs e) {
            SetT2Mi cmdt2mi = new SetT2Mi();
            cmdt2mi.Channel = thisNumCh.ToString();
            // Checked becomes "1" and unchecked becomes "0", the same encoding the constructor
            // reads back.
            cmdt2mi.T2mi_status = Convert.ToInt32(this.enable.Checked).ToString();
            cmdt2mi.Stream_number = this.streamNumber.Value.ToString();
            cmdt2mi.Plp_number = this.plp.Value.ToString();
            cmdt2mi.Pid = this.pid.Value.ToString();
            bool retT2Mi = Command.ExecuteCommand(cmdt2mi);
            // On failure the form stays open, so the user can retry or cancel.
            if (!retT2Mi) { ErrorMgt(cmdt2mi.Generated_error, nameof(OkButtonPressed)); return; }
            Close();
        }

        private void CancButtonPressed(Object sender, EventArgs e) {
            Close();
        }

        #endregion
    }
}
