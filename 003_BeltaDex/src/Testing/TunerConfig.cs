namespace BeltaDex.Testing
{
    // The tuner settings of the factory tuner test, passed by the Common.NotifyTunerConfig and
    // NotifyTerTunerConfig delegates; their members come with the tuner test (TunerTest).

    /// <summary>
    /// Satellite tuner settings of the tuner test.
    /// </summary>
    public partial class TunerConfig
    {
    }

    /// <summary>
    /// Terrestrial tuner settings of the tuner test.
    /// </summary>
    public partial class TunerTerConfig
    {
    }
}
