namespace BeltaDex
{
    /// <summary>
    /// Test host of AltDeviceControl's thread jobs until issue 15 brings 003's MainForm into the
    /// build: AltDeviceControl.cs names MainForm, so Suite.Tests.csproj builds it here beside this
    /// class, which has the members of MainForm that the jobs use. Both go when MainForm builds.
    /// </summary>
    public class MainForm
    {
        private volatile bool threadContinue = true;
        private volatile bool forceExit, exited;

        public bool ThreadContinue { get => threadContinue; set => threadContinue = value; }
        public bool SuspendRefresh { get; set; }
        public string MyCookie { get; set; }
        public bool ForceExit { get => forceExit; set => forceExit = value; }
        public bool Exited => exited;

        public void ThreadExitMethod() => exited = true;
    }
}
