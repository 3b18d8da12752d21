// Stands in for the framework's own settings root (Lanlavik.Progiciel.Windows.Parameters.Default and its UI section: whether the on-screen
// keyboard may show), kept per user in a settings file.
using System;
using System.Configuration;
using System.IO;
using Lanlavik.Configuration;

namespace Lanlavik.Progiciel.Windows
{
    [SettingsGroupName("Default")]
    public class Parameters : ParameterSectionBase
    {
        private static readonly Parameters _default = new Parameters();
        private UISection _ui;

        public static Parameters Default
        {
            get { return _default; }
        }

        public UISection UI
        {
            get { return _ui ?? (_ui = new UISection(this)); }
        }

        [SettingsGroupName("Default.UI")]
        [SettingsProvider(typeof(UserFileProvider))]
        public class UISection : ParameterSectionBase
        {
            public UISection(ParameterSectionBase owner) : base(owner) { }

            [SettingValue]
            public bool? CanDisplayVirtualKeyboard
            {
                get { return (bool?)this["CanDisplayVirtualKeyboard"]; }
                set { this["CanDisplayVirtualKeyboard"] = value; }
            }
        }

        /// <summary>The user's settings file.</summary>
        public sealed class UserFileProvider : ParameterConfigFileProvider
        {
            // no file shows this value; chosen
            public UserFileProvider()
                : base(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Lanlavik", "Parameters.config"), true)
            {
            }
        }
    }
}
