/*
 * Test helpers that make unique temporary folders and load plugins from a folder holding a copy of
 * StandInPlugins.dll taken from the test output directory.
 */
using System;
using System.IO;
using MelvoDor.Models.Plugins;

namespace MelvoDor.Tests
{
    /// <summary>
    /// A temporary folder holding the stand-in plugin DLL, and the plugins loaded from it.
    /// </summary>
    public static class PluginFolder
    {
        /// <summary>
        /// Lazy copies the DLL only once, on the first Load, and its default thread-safe mode keeps
        /// tests that run in parallel from copying it twice; every Load still builds a new
        /// DynamicPluginManager over that same folder.
        /// </summary>
        static readonly Lazy<string> folder = new Lazy<string>(() =>
        {
            var path = TempFolder.Create();
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "StandInPlugins.dll"), Path.Combine(path, "StandInPlugins.dll"));
            return path;
        });

        public static DynamicPluginManager Load()
        {
            return new DynamicPluginManager(folder.Value);
        }
    }

    public static class TempFolder
    {
        public static string Create()
        {
            // A new GUID without dashes makes each folder name unique; nothing here deletes the
            // folders afterwards.
            var path = Path.Combine(Path.GetTempPath(), "melvodor-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path;
        }
    }
}
