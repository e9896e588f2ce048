// Stand-in for the maker's plugin SDK (WP.Base): the plugin contract that MEF exports and the
// application imports, written from its callers in MelvoDor.
using System;
using System.Collections.Generic;

namespace WP.Base
{
    /// <summary>
    /// What every plugin has, whatever it provides.
    /// </summary>
    public interface IPlugin
    {
        string Name { get; }

        Guid Id { get; }

        PluginConfig Config { get; }
    }

    /// <summary>
    /// A plugin that provides a <typeparamref name="T"/>.
    /// </summary>
    public interface IPlugin<out T> : IPlugin
    {
        T Value { get; }
    }

    /// <summary>
    /// A plugin's configuration: its identity and its named settings.
    /// </summary>
    public class PluginConfig
    {
        public Guid Id { get; set; }

        public string Name { get; set; }

        public List<PluginSetting> Settings { get; set; } = new List<PluginSetting>();
    }

    public class PluginSetting
    {
        public string Key { get; set; }

        public string Value { get; set; }
    }
}
