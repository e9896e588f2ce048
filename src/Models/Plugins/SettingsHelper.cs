using System;
using System.Configuration;
using System.Globalization;

namespace MelvoDor.Models.Plugins
{
    /// <summary>
    /// Reads the values saved in the application's configuration file (appSettings).
    /// </summary>
    public static class SettingsHelper
    {
        /// <summary>
        /// The saved value of the name, or the default when none is saved.
        /// </summary>
        public static T Get<T>(string name, T defaultValue)
        {
            var value = ConfigurationManager.AppSettings[name];
            return value == null ? defaultValue : (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
        }
    }
}
