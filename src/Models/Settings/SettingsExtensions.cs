using System;
using System.Configuration;
using System.Globalization;

namespace MelvoDor.Models.Settings
{
    public static class SettingsExtensions
    {
        public static object GetProperty(this ApplicationSettingsBase settings, string name)
        {
            return settings[name];
        }

        /// <summary>
        /// Stores the value as the setting's declared type, so that a read unboxes it as that type.
        /// </summary>
        public static void SetProperty(this ApplicationSettingsBase settings, string name, object value)
        {
            var type = settings.Properties[name].PropertyType;
            settings[name] = value is IConvertible && !type.IsInstanceOfType(value)
                ? Convert.ChangeType(value, type, CultureInfo.InvariantCulture)
                : value;
        }
    }
}
