using System.IO;
using System.Threading;
using MelvoDor.Models.State;
using MelvoDor.Services;
using WP.Base.Medias;
using Xunit;

namespace MelvoDor.Tests
{
    public class MediaServiceTests
    {
        readonly ApplicationState state = new ApplicationState();
        readonly MediaService service;
        readonly IMedia media;

        public MediaServiceTests()
        {
            // Holds every write from another thread (the timer's) up, as a busy window would,
            // ahead of the service: a seek by the timer would then set the media back.
            var fixtureThread = Thread.CurrentThread;
            state.PropertyChanged += (sender, e) => { if (Thread.CurrentThread != fixtureThread) Thread.Sleep(200); };
            var plugins = PluginFolder.Load();
            service = new MediaService(state, plugins);
            media = plugins.MediaSourcePlugins[0].Value;
        }

        [Fact]
        public void OpensAFileAndPlaysPausesAndStopsIt()
        {
            var file = Path.Combine(TempFolder.Create(), "clip.mp4");
            File.WriteAllBytes(file, new byte[16]);

            Assert.Equal(0, service.Open(file).GetResult());
            Assert.Same(service, state.ActivePlayer);
            service.Play();
            Assert.Equal(MediaState.Playing, media.State);
            service.Pause();
            Assert.Equal(MediaState.Paused, media.State);
            service.Stop();
            Assert.Equal(MediaState.Stopped, media.State);
        }

        [Fact]
        public void OpeningAFileThatDoesNotExistFails()
        {
            Assert.NotEqual(0, service.Open(Path.Combine(TempFolder.Create(), "missing.mp4")).GetResult());
            Assert.Null(state.ActivePlayer);
        }

        [Fact]
        public void OpensAStreamUrl()
        {
            Assert.Equal(0, service.Open("http://localhost/live.m3u8").GetResult());
        }

        [Fact]
        public void TheMediaFollowsTheStatePositionAndTheStateTheMedia()
        {
            var file = Path.Combine(TempFolder.Create(), "clip.flv");
            File.WriteAllBytes(file, new byte[16]);
            service.Open(file);

            // What the Right key does with one file or none.
            state.CurrentPosition += 300 * 10000;
            Assert.Equal(3000000, media.Position);

            // Three ticks of the timer seek nothing; a seek after a pause starts where the media paused.
            service.Play();
            Thread.Sleep(1800);
            service.Pause();
            var paused = media.Position;
            Assert.True(paused >= 3000000 + 1700 * 10000);
            state.CurrentPosition += 300 * 10000;
            Assert.Equal(paused + 3000000, media.Position);

            service.Stop();
            Assert.Equal(0, state.CurrentPosition);
        }
    }
}
