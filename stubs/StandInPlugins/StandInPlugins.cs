// Stand-in plugins. The real media and VR plugins are a renderer and devices, which are not
// rebuilt: these export one plugin of each kind so that the application loads, selects and
// configures them. The media plugin opens local files and streams, keeps a play state and a
// position, and captures a blank picture; it shows nothing.
using System;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using WP.Base;
using WP.Base.Distortions;
using WP.Base.Effects;
using WP.Base.Medias;
using WP.Base.Projections;
using WP.Base.Stabilizers;
using WP.Base.Trackers;

namespace StandInPlugins
{
    public abstract class StandInPlugin<T> : IPlugin<T>
    {
        protected StandInPlugin(string name, string id, T value)
        {
            Config = new PluginConfig { Id = new Guid(id), Name = name };
            Value = value;
        }

        public string Name { get { return Config.Name; } }

        public Guid Id { get { return Config.Id; } }

        public PluginConfig Config { get; }

        public T Value { get; }
    }

    [Export(typeof(IPlugin<IMedia>))]
    public class StandInMediaPlugin : StandInPlugin<IMedia>
    {
        public StandInMediaPlugin() : base("Stand-in media", "5d0f3a52-2a43-4c52-9b53-0b1f4a1e7a01", new StandInMedia()) { }
    }

    [Export(typeof(IPlugin<EffectBase>))]
    public class StandInEffectPlugin : StandInPlugin<EffectBase>
    {
        public StandInEffectPlugin() : base("Stand-in effect", "5d0f3a52-2a43-4c52-9b53-0b1f4a1e7a02", new StandInEffect()) { }
    }

    [Export(typeof(IPlugin<DistortionBase>))]
    public class StandInDistortionPlugin : StandInPlugin<DistortionBase>
    {
        public StandInDistortionPlugin() : base("Stand-in distortion", "5d0f3a52-2a43-4c52-9b53-0b1f4a1e7a03", new StandInDistortion()) { }
    }

    [Export(typeof(IPlugin<IProjection>))]
    public class StandInProjectionPlugin : StandInPlugin<IProjection>
    {
        public StandInProjectionPlugin() : base("Stand-in projection", "5d0f3a52-2a43-4c52-9b53-0b1f4a1e7a04", new StandInKind()) { }
    }

    [Export(typeof(IPlugin<ITracker>))]
    public class StandInTrackerPlugin : StandInPlugin<ITracker>
    {
        public StandInTrackerPlugin() : base("Stand-in tracker", "5d0f3a52-2a43-4c52-9b53-0b1f4a1e7a05", new StandInKind()) { }
    }

    [Export(typeof(IPlugin<IStabilizer>))]
    public class StandInStabilizerPlugin : StandInPlugin<IStabilizer>
    {
        public StandInStabilizerPlugin() : base("Stand-in stabilizer", "5d0f3a52-2a43-4c52-9b53-0b1f4a1e7a06", new StandInKind()) { }
    }

    public class StandInEffect : EffectBase { }

    public class StandInDistortion : DistortionBase { }

    public class StandInKind : IProjection, ITracker, IStabilizer { }

    /// <summary>
    /// Plays nothing: the position runs with the clock while playing.
    /// </summary>
    public class StandInMedia : IMedia
    {
        readonly Stopwatch clock = new Stopwatch();
        long startPosition;
        Uri source;

        public MediaState State { get; private set; }

        public long Position
        {
            get { return startPosition + clock.Elapsed.Ticks; }
            set { startPosition = Math.Max(0, value); if (clock.IsRunning) clock.Restart(); else clock.Reset(); }
        }

        public int Open(Uri source)
        {
            Stop();
            // A stream is taken as it is; a local file must exist.
            this.source = !source.IsFile || File.Exists(source.LocalPath) ? source : null;
            return this.source != null ? 0 : 2;
        }

        public void Play()
        {
            if (source == null)
                return;
            clock.Start();
            State = MediaState.Playing;
        }

        public void Pause()
        {
            if (State != MediaState.Playing)
                return;
            clock.Stop();
            State = MediaState.Paused;
        }

        public void Stop()
        {
            Position = 0;
            clock.Reset();
            State = MediaState.Stopped;
        }

        public bool Capture(string file)
        {
            if (source == null)
                return false;
            var extension = Path.GetExtension(file).ToLowerInvariant();
            var format = extension == ".png" ? ImageFormat.Png : extension == ".jpg" ? ImageFormat.Jpeg : ImageFormat.Bmp;
            using (var picture = new Bitmap(640, 360))
                picture.Save(file, format);
            return true;
        }
    }
}
