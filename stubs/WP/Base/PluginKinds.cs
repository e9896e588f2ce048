// Stand-in for the maker's plugin SDK (WP.Base): the plugin kinds the application imports with
// MEF. Only the media kind is called by the application; the others are the types it imports.
using System;

namespace WP.Base.Medias
{
    public enum MediaState { Stopped, Playing, Paused }

    /// <summary>
    /// A media source: opens a file or a stream, plays it and reports a position in ticks.
    /// </summary>
    public interface IMedia
    {
        /// <summary>
        /// Returns 0 when the source was opened.
        /// </summary>
        int Open(Uri source);

        void Play();

        void Pause();

        void Stop();

        MediaState State { get; }

        long Position { get; set; }

        /// <summary>
        /// Writes the current picture to the file; false when nothing is open.
        /// </summary>
        bool Capture(string file);
    }
}

namespace WP.Base.Effects
{
    public abstract class EffectBase { }
}

namespace WP.Base.Distortions
{
    public abstract class DistortionBase { }
}

namespace WP.Base.Projections
{
    public interface IProjection { }
}

namespace WP.Base.Trackers
{
    public interface ITracker { }
}

namespace WP.Base.Stabilizers
{
    public interface IStabilizer { }
}
