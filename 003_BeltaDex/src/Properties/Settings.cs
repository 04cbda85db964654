namespace BeltaDex.Properties
{
    /// <summary>
    /// User settings of the program, kept in the user's configuration file.
    /// </summary>
    public sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default => defaultInstance;

        /// <summary>
        /// Each setting is given its value before it is saved: Mono's settings provider saves one
        /// still at its default as empty, in place of the default.
        /// </summary>
        public override void Save()
        {
            foreach (global::System.Configuration.SettingsProperty property in Properties)
                this[property.Name] = this[property.Name];
            base.Save();
        }

        /// <summary>
        /// Language of the interface (culture name); applied at the next start.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("en")]
        public string UserLang
        {
            get { return (string)this["UserLang"]; }
            set { this["UserLang"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CloudUsername
        {
            get { return (string)this["CloudUsername"]; }
            set { this["CloudUsername"] = value; }
        }

        /// <summary>
        /// Kept protected (ServerLogin.ProtectPassword).
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CloudPassword
        {
            get { return (string)this["CloudPassword"]; }
            set { this["CloudPassword"] = value; }
        }

        /// <summary>
        /// Relay server of the remote connection; by default the generic vendor's entry of
        /// BrariLio's Config.ServerAddress.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("cloud.vendor.example")]
        public string CloudAddress
        {
            get { return (string)this["CloudAddress"]; }
            set { this["CloudAddress"] = value; }
        }

        /// <summary>
        /// Where the software check (UtilityMethods.CheckNewSwVer) reads the newest release.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://update.vendor.example/BeltaDex/release.txt")]
        public string SwCheckAddress
        {
            get { return (string)this["SwCheckAddress"]; }
            set { this["SwCheckAddress"] = value; }
        }
    }
}
