/*
 * Exercises DynamicPluginManager and PluginConfigManager against the plugins loaded from the test
 * plugin folder: which kinds load, which plugin is found for a media source and for the frontend,
 * unloading, and writing and reading a plugin's XML settings file.
 */
using System;
using System.IO;
using System.Linq;
using MelvoDor.Models.Plugins;
using WP.Base;
using Xunit;

namespace MelvoDor.Tests
{
    public class PluginTests
    {
        [Fact]
        public void LoadsThePluginsOfTheFolderAndLeavesOutTheDisabledOne()
        {
            var plugins = PluginFolder.Load();

            Assert.Single(plugins.MediaSourcePlugins);
            Assert.Single(plugins.EffectPlugins);
            Assert.Single(plugins.DistortionPlugins);
            Assert.Single(plugins.ProjectionPlugins);
            Assert.Single(plugins.StabilizerPlugins);
            // App.config saves "Stand-in tracker" as disabled.
            Assert.Empty(plugins.TrackerPlugins);
            // Five in all: one for each kind, with the tracker left out.
            Assert.Equal(5, plugins.Plugins.Count());
            // An http stream address, with null as the second argument, resolves to the only media
            // plugin.
            Assert.Same(plugins.MediaSourcePlugins[0], plugins.FindBackendPlugin(new Uri("http://localhost/live"), null));
            Assert.Same(plugins.ProjectionPlugins[0], plugins.FindFrontendPlugin());

            plugins.UnloadAll();
            Assert.Empty(plugins.Plugins);
        }

        [Fact]
        public void PluginConfigManagerWritesTheSelectedConfigurationOnceAndReadsItBack()
        {
            var plugin = PluginFolder.Load().MediaSourcePlugins[0];
            // The config subfolder does not exist yet, so EnsureConfigFileExists has to create it
            // before writing.
            var xmlPath = Path.Combine(TempFolder.Create(), "config", "mediasource.xml");
            plugin.Config.Settings.Add(new PluginSetting { Key = "volume", Value = "80" });

            // No selection: the first plugin of the kind is taken.
            var manager = new PluginConfigManager(new IPlugin[] { plugin }, null, xmlPath);
            // The first call writes volume = 80. After the value is changed to 10, the second call
            // leaves the file as it is, so LoadConfig brings back 80, and Single shows that
            // loading adds no duplicate setting.
            manager.EnsureConfigFileExists();
            plugin.Config.Settings[0].Value = "10";
            manager.EnsureConfigFileExists();
            manager.LoadConfig();

            Assert.Equal("80", plugin.Config.Settings.Single().Value);
        }

        [Fact]
        public void PluginConfigManagerLeavesAFileOfAnotherPluginAlone()
        {
            var plugins = PluginFolder.Load();
            var xmlPath = Path.Combine(TempFolder.Create(), "effect.xml");
            var effect = plugins.EffectPlugins[0].Config;
            var distortion = plugins.DistortionPlugins[0].Config;
            effect.Settings.Add(new PluginSetting { Key = "strength", Value = "3" });
            new PluginConfigManager(plugins.EffectPlugins, effect, xmlPath).EnsureConfigFileExists();

            // The distortion manager reads the file written for the effect, and its settings stay
            // empty, so a file saved for another plugin is not applied.
            new PluginConfigManager(plugins.DistortionPlugins, distortion, xmlPath).LoadConfig();

            Assert.Empty(distortion.Settings);
        }
    }
}
