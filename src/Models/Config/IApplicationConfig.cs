using System.Configuration;

namespace MelvoDor.Models.Config
{
    /// <summary>
    /// The application's configuration; SettingsManager fills it from the settings store.
    /// </summary>
    public interface IApplicationConfig
    {
        ViewPortConfig ViewPort { get; }
        CommonConfig Common { get; }
        ConnectConfig Connect { get; }
        GenericConfig Generic { get; }
        GeneralConfig General { get; }
        PluginSelection Plugin { get; }

        /// <summary>
        /// The file name the open dialog proposes.
        /// </summary>
        string DefaultFile { get; }

        /// <summary>
        /// The file name the capture dialog proposes.
        /// </summary>
        string CaptureFile { get; }

        bool IsDebug { get; }
        bool ExpandedErrors { get; }

        /// <summary>
        /// Writes the settings store to disk; null means the application's own store.
        /// </summary>
        void Save(ApplicationSettingsBase settings);
    }
}
