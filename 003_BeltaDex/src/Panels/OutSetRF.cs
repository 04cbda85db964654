/*
 * Shows and edits the modulator of one RF output. Initialize creates the channel picker and either
 * a DVBCOutControl (type 3) or a DVBTGetOutput, so it must run before any other call. UpdateValues
 * polls the modulator, passes frequency, band and channel mask to the picker, shows the active
 * channel labels, and compares them with the previous poll to decide which events to raise. When
 * the picker reports new settings, ChParamsHandler sends them with the other parameters as read
 * and then polls again.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using BrariLio.Command;
using BeltaDex.Common;
using BeltaDex.Configuration;
using MPPAdmin.Components;

namespace BeltaDex.Panels
{
    /// <summary>
    /// Settings column of one RF output (a DVB-T or DVB-C modulator and its channels). The
    /// modulator is read and written through its first channel (GETOUTPUT / SETOUTPUT of the DVB-T
    /// or DVB-C layout); the channels come from the channel-plan picker OutChSelector, the
    /// modulation parameters from DVBTOutSetSubPanel or, for DVB-C, the hosted DVBCOutControl.
    /// </summary>
    public class OutSetRF : UserControl
    {
        /// <summary>
        /// ch is the output, freqArray one label per channel of it (null for a channel off).
        /// </summary>
        public delegate void ChFreqChange(int ch, string[] freqArray);

        public event ChFreqChange OutChFreqVariation;
        public event Common.Common.NotifyByte OutChNumberVariation;

        private int thisOut;
        private byte firstCh;
        private byte outType;
        private bool dvbcEnable;
        private OutChSelector chSelector;
        private DVBCOutControl dvbcControl;
        private DVBTGetOutput getCmd;
        /// <summary>
        /// Labels from the previous poll, null until the first one; a copy is kept so the next poll
        /// compares against a stable array.
        /// </summary>
        private string[] lastLabels;
        /// <summary>
        /// Stays -1 until the first poll completes, so reading the channel count for the first time
        /// is not reported as a change.
        /// </summary>
        private int activeCh = -1;

        private Label outLabel;
        private Label chLabel;
        private Label chValue;
        private Button chButton;
        private Panel dvbtPanel;
        private Label modLabel;
        private Label modValue;
        private Label fecLabel;
        private Label fecValue;
        private Label guardLabel;
        private Label guardValue;
        private Label bandLabel;
        private Label bandValue;
        private Label attLabel;
        private Label attValue;
        private Button editButton;
        private Panel dvbcPanel;

        public OutSetRF()
        {
            InitializeComponent();
            Dock = DockStyle.Fill;
        }

        /// <summary>
        /// outNum is the output, numCh its channel count, prevCh the channel count of the output
        /// before it (its first channel), numOut the unit's outputs, type 1 DVB-T or 3 DVB-C, dvbc
        /// whether the unit's release drives a DVB-C output.
        /// </summary>
        public void Initialize(int outNum, byte numCh, byte prevCh, byte numOut, byte type, bool dvbc)
        {
            thisOut = outNum;
            firstCh = prevCh;
            outType = type;
            dvbcEnable = dvbc;
            // The output number, counted from 1, is put just after the first space of the designer
            // text, and the type is appended.
            outLabel.Text = UtilityMethods.StringReplacer(outLabel.Text, (outNum + 1).ToString(), outLabel.Text.IndexOf(" ") + 1, 1)
                + (type == 3 ? " - DVB-C" : " - DVB-T");

            chSelector = new OutChSelector();
            chSelector.Initialize(numCh, (byte)outNum, numOut, type);
            chSelector.UpdatedChParams += ChParamsHandler;

            // Only type 3 gets dvbcControl; every other type uses getCmd. The later methods branch
            // on whether dvbcControl is null, so exactly one of the two fields is ever set.
            if (type == 3)
            {
                dvbcControl = new DVBCOutControl();
                dvbcControl.Initialize(firstCh);
                dvbcPanel.Controls.Add(dvbcControl);
                dvbtPanel.Visible = false;
            }
            else
            {
                getCmd = new DVBTGetOutput(firstCh);
                dvbcPanel.Visible = false;
            }
        }

        /// <summary>
        /// A DVB-C output stays read-only on a release without DVB-C outputs.
        /// </summary>
        public void SetPrivilege(bool pwStatus)
        {
            // Example: with rights granted, a DVB-C output on a unit where dvbc is false stays
            // disabled; a DVB-T output is enabled.
            bool enable = pwStatus && (outType != 3 || dvbcEnable);
            chButton.Enabled = enable;
            editButton.Enabled = enable;
            if (dvbcControl != null)
                dvbcControl.SetPrivilege(enable);
        }

        /// <summary>
        /// Reads the modulator; a change of its channels' frequencies raises OutChFreqVariation, a
        /// change of their number OutChNumberVariation. While the channel picker is open its
        /// values are left alone.
        /// </summary>
        public void UpdateValues(BitArray refreshList)
        {
            // The method updates labels, so a call from another thread is re-run on the UI thread
            // and the original call returns.
            if (InvokeRequired)
            {
                Invoke(new Action<BitArray>(UpdateValues), refreshList);
                return;
            }
            string freq, band, mask;
            if (dvbcControl != null)
            {
                dvbcControl.UpdateValues();
                // With no frequency read, the panel, the picker and both events stay as they were.
                if (dvbcControl.Frequency == null)
                    return;
                freq = dvbcControl.Frequency;
                band = dvbcControl.Band;
                mask = dvbcControl.Mask;
            }
            else
            {
                // A failed read is logged, and nothing on the panel or in the picker changes.
                if (!Command.ExecuteCommand(getCmd))
                {
                    ErrorManager.ErrorMgt(getCmd.Generated_error, "UpdateValues");
                    return;
                }
                freq = getCmd.Frequency;
                // The band is sent as an index of terOutBand; the picker takes its MHz digit.
                band = ConfigTable.terOutBand[Convert.ToInt32(getCmd.Band)].Substring(0, 1);
                mask = getCmd.Mask;
                modValue.Text = ConfigTable.terInMapping[Convert.ToInt32(getCmd.Modulation)];
                fecValue.Text = ConfigTable.terInFecT[Convert.ToInt32(getCmd.Fec)];
                guardValue.Text = ConfigTable.terInGuard[Convert.ToInt32(getCmd.Guard)];
                bandValue.Text = ConfigTable.terOutBand[Convert.ToInt32(getCmd.Band)];
                attValue.Text = getCmd.Attenuation + " dB";
            }
            // The DVB-T labels are already refreshed at this point, but while the dialog is open
            // the picker is not fed, so the user's pending edits survive. lastLabels and activeCh
            // also stay unchanged until it closes.
            if (chSelector.IsActiveForm)
                return;

            // The number of active channels comes from the mask; 0 shows "MUTE" in place of the
            // frequencies.
            int active = UtilityMethods.getActiveChValue(mask);
            chSelector.FreqBandUpdate(Convert.ToInt32(freq), band, active);
            string[] labels = (string[])chSelector.getFreqLabel().Clone();
            chValue.Text = active == 0 ? "MUTE" : string.Join("  ", labels.Where(x => x != null));

            int oldActive = activeCh;
            activeCh = active;
            // The first poll always raises OutChFreqVariation because lastLabels is null. After
            // that, only an ordinal difference in any label raises it.
            if (lastLabels == null || !labels.SequenceEqual(lastLabels, StringComparer.Ordinal))
            {
                lastLabels = labels;
                if (OutChFreqVariation != null)
                    OutChFreqVariation(thisOut, labels);
            }
            // The previous value must be known (not -1) and different; the handler receives the
            // output type, not the count.
            if (oldActive >= 0 && oldActive != active && OutChNumberVariation != null)
                OutChNumberVariation(outType);
        }

        private void ChButtonClick(object sender, EventArgs e)
        {
            // This dialog is modal; confirming in it raises UpdatedChParams, which runs
            // ChParamsHandler before ShowDialog returns.
            chSelector.ShowDialog();
        }

        /// <summary>
        /// The picker's frequency, band and channel count go to the modulator with the rest of
        /// its parameters as read.
        /// </summary>
        private void ChParamsHandler()
        {
            // The picker's active channel count becomes the mask written to the modulator.
            string mask = UtilityMethods.GetChMask(chSelector.ActiveChSet.ToString());
            Command setCmd;
            if (dvbcControl != null)
            {
                // A DVB-C output keeps no read command, so the current parameters are fetched
                // here. The set command copies them unchanged, except for frequency and mask.
                DVBCGetOutput get = new DVBCGetOutput(firstCh);
                if (!Command.ExecuteCommand(get))
                {
                    ErrorManager.ErrorMgt(get.Generated_error, "ChParamsHandler");
                    return;
                }
                setCmd = new DVBCSetOutput
                {
                    Channel = firstCh.ToString(), Frequency = chSelector.FreqSet, Mask = mask, Modulation = get.Modulation,
                    Rolloff = get.Rolloff, Symbol_rate = get.Symbol_rate, Spectrum_side = get.Spectrum_side, Attenuation = get.Attenuation
                };
            }
            else
            {
                // The DVB-T parameters come from the last successful UpdateValues poll. The band
                // goes back from the picker's digit to the index of the first terOutBand entry
                // starting with it, which reverses the conversion made in UpdateValues.
                setCmd = new DVBTSetOutput
                {
                    Channel = firstCh.ToString(), Frequency = chSelector.FreqSet, Mask = mask, Fec = getCmd.Fec, Modulation = getCmd.Modulation,
                    Band = Array.FindIndex(ConfigTable.terOutBand, x => x.StartsWith(chSelector.BandSet)).ToString(), Guard = getCmd.Guard,
                    Cell_id = getCmd.Cell_id, Cell_id_value = getCmd.Cell_id_value, Spectrum_side = getCmd.Spectrum_side, Attenuation = getCmd.Attenuation
                };
            }
            // On failure, the error is logged and shown in a popup, and the panel is not
            // refreshed.
            if (!Command.ExecuteCommand(setCmd))
            {
                ErrorManager.ErrorMgt(setCmd.Generated_error, "ChParamsHandler");
                new PopupMessage(PopupMessage.popupMessages.CommandFailed) { StartPosition = FormStartPosition.CenterScreen }.ShowDialog();
                return;
            }
            // A full re-read shows what the modulator accepted and raises the change events;
            // UpdateValues does not use its argument.
            UpdateValues(null);
        }

        private void EditButtonClick(object sender, EventArgs e)
        {
            // The button sits on dvbtPanel, which is hidden for DVB-C, so this dialog only edits
            // DVB-T outputs. A refresh follows each parameter set, and the dialog is disposed
            // after it closes.
            DVBTOutSetSubPanel dvbtSet = new DVBTOutSetSubPanel();
            dvbtSet.StartPosition = FormStartPosition.CenterParent;
            dvbtSet.Initialize(firstCh);
            dvbtSet.NewParSet += () => UpdateValues(null);
            dvbtSet.ShowDialog();
            dvbtSet.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            // chSelector is not one of the panel's child controls, so it is disposed here.
            // dvbcControl was added to dvbcPanel and is disposed with it by the base class.
            if (disposing && chSelector != null)
                chSelector.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Texts and layout come from the resources; outLabel's text is the template that
        /// Initialize rewrites.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OutSetRF));
            this.outLabel = new System.Windows.Forms.Label();
            this.chLabel = new System.Windows.Forms.Label();
            this.chValue = new System.Windows.Forms.Label();
            this.chButton = new System.Windows.Forms.Button();
            this.dvbtPanel = new System.Windows.Forms.Panel();
            this.modLabel = new System.Windows.Forms.Label();
            this.modValue = new System.Windows.Forms.Label();
            this.fecLabel = new System.Windows.Forms.Label();
            this.fecValue = new System.Windows.Forms.Label();
            this.guardLabel = new System.Windows.Forms.Label();
            this.guardValue = new System.Windows.Forms.Label();
            this.bandLabel = new System.Windows.Forms.Label();
            this.bandValue = new System.Windows.Forms.Label();
            this.attLabel = new System.Windows.Forms.Label();
            this.attValue = new System.Windows.Forms.Label();
            this.editButton = new System.Windows.Forms.Button();
            this.dvbcPanel = new System.Windows.Forms.Panel();
            this.dvbtPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // outLabel
            // 
            resources.ApplyResources(this.outLabel, "outLabel");
            this.outLabel.Name = "outLabel";
            // 
            // chLabel
            // 
            resources.ApplyResources(this.chLabel, "chLabel");
            this.chLabel.Name = "chLabel";
            // 
            // chValue
            // 
            resources.ApplyResources(this.chValue, "chValue");
            this.chValue.Name = "chValue";
            // 
            // chButton
            // 
            resources.ApplyResources(this.chButton, "chButton");
            this.chButton.Name = "chButton";
            this.chButton.UseVisualStyleBackColor = true;
            this.chButton.Click += new System.EventHandler(this.ChButtonClick);
            // 
            // dvbtPanel
            // 
            resources.ApplyResources(this.dvbtPanel, "dvbtPanel");
            this.dvbtPanel.Controls.Add(this.editButton);
            this.dvbtPanel.Controls.Add(this.attValue);
            this.dvbtPanel.Controls.Add(this.attLabel);
            this.dvbtPanel.Controls.Add(this.bandValue);
            this.dvbtPanel.Controls.Add(this.bandLabel);
            this.dvbtPanel.Controls.Add(this.guardValue);
            this.dvbtPanel.Controls.Add(this.guardLabel);
            this.dvbtPanel.Controls.Add(this.fecValue);
            this.dvbtPanel.Controls.Add(this.fecLabel);
            this.dvbtPanel.Controls.Add(this.modValue);
            this.dvbtPanel.Controls.Add(this.modLabel);
            this.dvbtPanel.Name = "dvbtPanel";
            // 
            // modLabel
            // 
            resources.ApplyResources(this.modLabel, "modLabel");
            this.modLabel.Name = "modLabel";
            // 
            // modValue
            // 
            resources.ApplyResources(this.modValue, "modValue");
            this.modValue.Name = "modValue";
            // 
            // fecLabel
            // 
            resources.ApplyResources(this.fecLabel, "fecLabel");
            this.fecLabel.Name = "fecLabel";
            // 
            // fecValue
            // 
            resources.ApplyResources(this.fecValue, "fecValue");
            this.fecValue.Name = "fecValue";
            // 
            // guardLabel
            // 
            resources.ApplyResources(this.guardLabel, "guardLabel");
            this.guardLabel.Name = "guardLabel";
            // 
            // guardValue
            // 
            resources.ApplyResources(this.guardValue, "guardValue");
            this.guardValue.Name = "guardValue";
            // 
            // bandLabel
            // 
            resources.ApplyResources(this.bandLabel, "bandLabel");
            this.bandLabel.Name = "bandLabel";
            // 
            // bandValue
            // 
            resources.ApplyResources(this.bandValue, "bandValue");
            this.bandValue.Name = "bandValue";
            // 
            // attLabel
            // 
            resources.ApplyResources(this.attLabel, "attLabel");
            this.attLabel.Name = "attLabel";
            // 
            // attValue
            // 
            resources.ApplyResources(this.attValue, "attValue");
            this.attValue.Name = "attValue";
            // 
            // editButton
            // 
            resources.ApplyResources(this.editButton, "editButton");
            this.editButton.Image = global::BeltaDex.Properties.Resources.settings_res;
            this.editButton.Name = "editButton";
            this.editButton.UseVisualStyleBackColor = true;
            this.editButton.Click += new System.EventHandler(this.EditButtonClick);
            // 
            // dvbcPanel
            // 
            resources.ApplyResources(this.dvbcPanel, "dvbcPanel");
            this.dvbcPanel.Name = "dvbcPanel";
            // 
            // OutSetRF
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.dvbcPanel);
            this.Controls.Add(this.dvbtPanel);
            this.Controls.Add(this.chButton);
            this.Controls.Add(this.chValue);
            this.Controls.Add(this.chLabel);
            this.Controls.Add(this.outLabel);
            this.Name = "OutSetRF";
            this.dvbtPanel.ResumeLayout(false);
            this.dvbtPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
