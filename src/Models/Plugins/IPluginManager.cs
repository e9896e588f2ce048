using System;
using System.Collections.Generic;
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
    /// The loaded plugins, by kind. Disabled plugins are left out of every list.
    /// </summary>
    public interface IPluginManager
    {
        IEnumerable<IPlugin<IMedia>> Medias { get; }
        IEnumerable<IPlugin<EffectBase>> Effects { get; }
        IEnumerable<IPlugin<DistortionBase>> Distortions { get; }
        IEnumerable<IPlugin<IProjection>> Projections { get; }
        IEnumerable<IPlugin<ITracker>> Trackers { get; }
        IEnumerable<IPlugin<IStabilizer>> Stabilizers { get; }

        /// <summary>
        /// Every plugin of every kind.
        /// </summary>
        IEnumerable<IPlugin> Plugins { get; }

        IList<IPlugin<IMedia>> MediaSourcePlugins { get; }
        IList<IPlugin<ITracker>> TrackerPlugins { get; }
        IList<IPlugin<IStabilizer>> StabilizerPlugins { get; }
        IList<IPlugin<IProjection>> ProjectionPlugins { get; }
        IList<IPlugin<DistortionBase>> DistortionPlugins { get; }
        IList<IPlugin<EffectBase>> EffectPlugins { get; }

        /// <summary>
        /// The media plugin that plays the source; null when there is none.
        /// </summary>
        IPlugin<IMedia> FindBackendPlugin(Uri url, string fileName);

        /// <summary>
        /// The projection plugin that shows the picture; null when there is none.
        /// </summary>
        IPlugin<IProjection> FindFrontendPlugin();

        /// <summary>
        /// Releases every plugin; the lists are empty afterwards.
        /// </summary>
        void UnloadAll();
    }
}
