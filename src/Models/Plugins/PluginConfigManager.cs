using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using WP.Base;

namespace MelvoDor.Models.Plugins
{
    /// <summary>
    /// Keeps the configuration of one plugin kind's selected plugin in an XML file.
    /// </summary>
    public class PluginConfigManager
    {
        static readonly XmlSerializer serializer = new XmlSerializer(typeof(PluginConfig));

        readonly PluginConfig selected;
        readonly string xmlPath;

        /// <summary>
        /// With no selection, the first plugin of the kind is the selected one.
        /// </summary>
        public PluginConfigManager(IEnumerable<IPlugin> plugins, PluginConfig selected, string xmlPath)
        {
            this.selected = selected ?? plugins.Select(plugin => plugin.Config).FirstOrDefault();
            this.xmlPath = xmlPath;
        }

        /// <summary>
        /// Writes the selected plugin's configuration when the file is missing.
        /// </summary>
        public void EnsureConfigFileExists()
        {
            if (selected == null || File.Exists(xmlPath))
                return;
            Directory.CreateDirectory(Path.GetDirectoryName(xmlPath));
            using (var stream = File.Create(xmlPath))
                serializer.Serialize(stream, selected);
        }

        /// <summary>
        /// Reads the file's settings into the selected plugin's configuration. A file written for
        /// another plugin is left alone.
        /// </summary>
        public void LoadConfig()
        {
            if (selected == null || !File.Exists(xmlPath))
                return;
            PluginConfig saved;
            using (var stream = File.OpenRead(xmlPath))
                saved = (PluginConfig)serializer.Deserialize(stream);
            if (saved.Id == selected.Id)
                selected.Settings = saved.Settings;
        }
    }
}
