/*
 * Loads plugins with MEF from a directory and gives them out by kind. The constructor composes
 * once, filling six ImportMany fields, one per plugin kind. Each public getter keeps only the
 * plugins for which SettingsHelper.Get with the plugin's name and true gives true. It builds a new
 * list on every read, so a read reflects the settings at that moment. Plugins joins all six kinds,
 * the lookup methods take the first enabled entry, and UnloadAll, also reached through Dispose,
 * disposes plugins and empties the fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using WP.Base;
using WP.Base.Distortions;
using WP.Base.Effects;
using WP.Base.Medias;
using WP.Base.Projections;
using WP.Base.Stabilizers;
using WP.Base.Trackers;

namespace MelvoDor.Models.Plugins
{
    /// <summary>
    /// 一个通过Managed Extensibility Framework(MEF)动态管理插件的管理器
    /// </summary>
    public class DynamicPluginManager : IPluginManager, IDisposable
    {
        /// <summary>
        /// 获得视频媒体插件
        /// </summary>
        [ImportMany]
        IEnumerable<IPlugin<IMedia>> medias = null;
        /// <summary>
        /// 获得视频特效插件
        /// </summary>
        [ImportMany]
        IEnumerable<IPlugin<EffectBase>> effects = null;
        /// <summary>
        /// 获得视频变形插件
        /// </summary>
        [ImportMany]
        IEnumerable<IPlugin<DistortionBase>> distortions = null;
        /// <summary>
        /// 获得视频投影插件
        /// </summary>
        [ImportMany]
        IEnumerable<IPlugin<IProjection>> projections = null;
        /// <summary>
        /// 获得视频跟踪插件
        /// </summary>
        [ImportMany]
        IEnumerable<IPlugin<ITracker>> trackers = null;
        /// <summary>
        /// 获得视频稳定插件
        /// </summary>
        [ImportMany]
        IEnumerable<IPlugin<IStabilizer>> stabilizers = null;

        /// <summary>
        /// 获得视频媒体插件
        /// </summary>
        public IEnumerable<IPlugin<IMedia>> Medias
        {
            // Filtering runs again on each read and yields a new list; with the fields emptied by
            // UnloadAll it yields an empty list.
            get { return medias.Where(p => SettingsHelper.Get(p.Name, true)).ToList(); }
        }

        /// <summary>
        /// 获得视频特效插件
        /// </summary>
        public IEnumerable<IPlugin<EffectBase>> Effects
        {
            get { return effects.Where(p => SettingsHelper.Get(p.Name, true)).ToList(); }
        }

        /// <summary>
        /// 获得视频变形插件
        /// </summary>
        public IEnumerable<IPlugin<DistortionBase>> Distortions
        {
            get { return distortions.Where(p => SettingsHelper.Get(p.Name, true)).ToList(); }
        }

        /// <summary>
        /// 获得视频投影插件
        /// </summary>
        public IEnumerable<IPlugin<IProjection>> Projections
        {
            get { return projections.Where(p => SettingsHelper.Get(p.Name, true)).ToList(); }
        }

        /// <summary>
        /// 获得视频跟踪插件
        /// </summary>
        public IEnumerable<IPlugin<ITracker>> Trackers
        {
            get { return trackers.Where(p => SettingsHelper.Get(p.Name, true)).ToList(); }
        }

        /// <summary>
        /// Same filter-and-copy pattern as the five getters above.
        /// </summary>
        public IEnumerable<IPlugin<IStabilizer>> Stabilizers
        {
            get { return stabilizers.Where(p => SettingsHelper.Get(p.Name, true)).ToList(); }
        }

        /// <summary>
        /// 初始化DynamicPluginManager类的一个新实例
        /// </summary>
        /// <param name="path">插件搜索路径</param>
        public DynamicPluginManager(string path)
        {
            // ComposeParts fills every ImportMany field of this instance with the matching exports
            // found in the assemblies under path; the catalog and container are disposed as soon
            // as composition returns.
            using (var catalog = new DirectoryCatalog(path))
            using (var container = new CompositionContainer(catalog))
            {
                container.ComposeParts(this);
            }
        }

        public IEnumerable<IPlugin> Plugins
        {
            // Concat<IPlugin> sets the element type so the differently typed sequences can be
            // joined; the order is media, effects, distortions, projections, trackers,
            // stabilizers.
            get { return Medias.Concat<IPlugin>(Effects).Concat(Distortions).Concat(Projections).Concat(Trackers).Concat(Stabilizers).ToList(); }
        }

        /// <summary>
        /// These call ToList on a list the getter already built, so each caller gets its own copy
        /// and editing it leaves the manager unchanged.
        /// </summary>
        public IList<IPlugin<IMedia>> MediaSourcePlugins { get { return Medias.ToList(); } }
        public IList<IPlugin<ITracker>> TrackerPlugins { get { return Trackers.ToList(); } }
        public IList<IPlugin<IStabilizer>> StabilizerPlugins { get { return Stabilizers.ToList(); } }
        public IList<IPlugin<IProjection>> ProjectionPlugins { get { return Projections.ToList(); } }
        public IList<IPlugin<DistortionBase>> DistortionPlugins { get { return Distortions.ToList(); } }
        public IList<IPlugin<EffectBase>> EffectPlugins { get { return Effects.ToList(); } }

        /// <summary>
        /// Any media plugin is asked to open any source, as MediaService does, so the first
        /// enabled one is the backend.
        /// </summary>
        public IPlugin<IMedia> FindBackendPlugin(Uri url, string fileName)
        {
            // Neither argument affects the choice; the result is null when no media plugin is
            // enabled or after UnloadAll.
            return Medias.FirstOrDefault();
        }

        public IPlugin<IProjection> FindFrontendPlugin()
        {
            // Null when no projection plugin is enabled.
            return Projections.FirstOrDefault();
        }

        public void UnloadAll()
        {
            // Disposal goes through Plugins, so the same enabled filter decides which instances
            // are disposed.
            foreach (var disposable in Plugins.OfType<IDisposable>())
                disposable.Dispose();
            // Empty arrays rather than null keep the Where calls in the getters working after
            // unloading.
            medias = new IPlugin<IMedia>[0];
            effects = new IPlugin<EffectBase>[0];
            distortions = new IPlugin<DistortionBase>[0];
            projections = new IPlugin<IProjection>[0];
            trackers = new IPlugin<ITracker>[0];
            stabilizers = new IPlugin<IStabilizer>[0];
        }

        /// <summary>
        /// 进行与释放或重置非托管资源关联的应用程序定义的任务。
        /// </summary>
        public void Dispose()
        {
            // A second call disposes nothing, since UnloadAll left every field empty.
            UnloadAll();
        }
    }
}
