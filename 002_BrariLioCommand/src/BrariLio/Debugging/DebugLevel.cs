namespace BrariLio.Debugging
{
    /// <summary>
    /// Levels of Debugger.ManageEvent and Debugger.Debug_level: 0 is an error, larger numbers are
    /// less severe.
    /// </summary>
    public static class DebugLevel
    {
        public const int MANDATORY = 0;
        public const int INFO = 1;
        public const int VERBOSE = 2;
    }
}
