using System.Drawing;

namespace MPPAdmin.Common
{
    /// <summary>
    /// Delegates, colours and device helpers shared by MPPAdmin's controls.
    /// </summary>
    public static class Common
    {
        public delegate void EmptyNotifyDelegate();
        public delegate void IntNotifyDelegate(int value);
        public delegate void StringNotifyDelegate(string value);

        public static readonly Color systemColorBlue = Color.FromArgb(0, 114, 188);
        public static readonly Color systemColorLightBlue = Color.FromArgb(204, 228, 247);
        public static readonly Color systemColorGray = Color.FromArgb(224, 224, 224);
    }
}
