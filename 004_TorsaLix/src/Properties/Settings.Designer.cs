namespace TorsaLix.Properties
{


    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.1.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {

        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"<?xml version=""1.0"" encoding=""utf-16""?>
<ArrayOfInt xmlns:xsd=""http://www.w3.org/2001/XMLSchema"" xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"">
  <int>16777215</int>
</ArrayOfInt>")]
        public int[] CustomColorList
        {
            get
            {
                return ((int[])(this["CustomColorList"]));
            }
            set
            {
                this["CustomColorList"] = value;
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("22")]
        public int SshPort
        {
            get { return ((int)(this["SshPort"])); }
            set { this["SshPort"] = value; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("player")]
        public string SshUser
        {
            get { return ((string)(this["SshUser"])); }
            set { this["SshUser"] = value; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("player")]
        public string SshPassword
        {
            get { return ((string)(this["SshPassword"])); }
            set { this["SshPassword"] = value; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("80")]
        public int HttpPort
        {
            get { return ((int)(this["HttpPort"])); }
            set { this["HttpPort"] = value; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://api.dailymotion.com/video/")]
        public string DailymotionApi
        {
            get { return ((string)(this["DailymotionApi"])); }
            set { this["DailymotionApi"] = value; }
        }
    }
}
