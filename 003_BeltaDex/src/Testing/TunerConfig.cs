namespace BeltaDex.Testing
{
    // The tuner settings of the factory tuner test (TunerTest), edited in its property grids; the
    // delegates Common.NotifyTunerConfig and NotifyTerTunerConfig name them.

    /// <summary>
    /// Satellite tuner settings of the tuner test: what SETINPUT sends (DVBSSetInput) and the
    /// lowest level, in dBuV as the input panels show it, that passes.
    /// </summary>
    public partial class TunerConfig
    {
        public int IfFrequency { get; set; } = 1550;
        public int SymbolRate { get; set; } = 27500;
        public byte Band { get; set; } = 0;
        public byte Polarization { get; set; } = 0;
        public int Oscillator { get; set; } = 9750;
        public int SatPos { get; set; } = 0;
        public byte Diseq { get; set; } = 0;
        public int MinLevel { get; set; } = 50;
    }

    /// <summary>
    /// Terrestrial tuner settings of the tuner test: frequency (kHz) and band (MHz) that SETINPUT
    /// sends (DVBTSetInput), and the lowest level in dBuV that passes.
    /// </summary>
    public partial class TunerTerConfig
    {
        public int Frequency { get; set; } = 474000;
        public byte Band { get; set; } = 8;
        public int MinLevel { get; set; } = 45;
    }
}
