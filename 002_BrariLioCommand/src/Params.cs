namespace BrariLio.Command
{
    /// <summary>
    /// Parameter values of the media player's file commands.
    /// </summary>
    public static class Params
    {
        /// <summary>file types of SENDFILESTART, FILEDELETE, GETFILELIST and the other file commands</summary>
        public enum FT : byte
        {
            VIDEO = 0,
            PDF = 1,
            IMAGE = 2,
            LINK = 3,
            PLAYLIST = 4,
            SCREEN = 5
        }
    }
}
