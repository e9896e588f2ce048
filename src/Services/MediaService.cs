/*
 * Plays media through a plugin-supplied IMedia and keeps the application state's CurrentPosition
 * in step with it both ways. Open stops any current playback, loads a local path or remote URI,
 * and on a zero result registers itself as the active player. While the media plays, a half-second
 * timer copies its position into the state, and changes made to that position elsewhere are passed
 * back to the media as seeks.
 */
using System;
using System.IO;
using System.Linq;
using System.Timers;
using MelvoDor.Models.Plugins;
using MelvoDor.Models.State;
using MelvoDor.Services;
using WP.Base;
using WP.Base.Medias;

namespace MelvoDor.Services
{
    internal class MediaService : IMediaService, IPlayer
    {
        private readonly IApplicationState _mediaState;
        private readonly IPluginManager _pluginManager;
        // Brings the media's position into the state while it plays.
        private readonly Timer _positionTimer = new Timer(500);
        private IMedia _media;
        // Set while the service itself writes the media's position into the state, which seeks nothing.
        [ThreadStatic]
        private static bool _showingPosition;

        public MediaService(IApplicationState applicationState, IPluginManager pluginManager)
        {
            _mediaState = applicationState;
            _pluginManager = pluginManager;
            // A seek is a change of the state's position, which the media follows.
            _mediaState.PropertyChanged += (sender, e) =>
            {
                // The equality test skips a needless seek, and because the flag is per thread it
                // only mutes changes raised on the thread running ShowPosition.
                if (e.PropertyName == "CurrentPosition" && !_showingPosition && _media != null && _media.Position != _mediaState.CurrentPosition)
                    _media.Position = _mediaState.CurrentPosition;
            };
            _positionTimer.Elapsed += (sender, e) => ShowPosition();
        }

        public MediaResult Open(string path)
        {
            // Since the predicate accepts every plugin, this takes the first one, and -1 comes
            // back only when the list is empty.
            var plugin = _pluginManager.Medias.FirstOrDefault(TryFindPlayerPluginFor);
            if (plugin == null)
                return new MediaResult(-1);
            Stop();
            _media = plugin.Value;
            Uri uri;
            int result = Uri.TryCreate(path, UriKind.Absolute, out uri) && !uri.IsFile ? LoadFromURI(uri) : LoadLocalFile(path);
            // Zero means success; any other code is returned unchanged in the MediaResult.
            if (result == 0)
            {
                _mediaState.ActivePlayer = this;
                ShowPosition();
            }
            return new MediaResult(result);
        }

        public void Play()
        {
            if (_media == null)
                return;
            _media.Play();
            _positionTimer.Start();
        }

        public void Pause()
        {
            _positionTimer.Stop();
            _media?.Pause();
            // The timer is stopped, so this stores where playback halted.
            ShowPosition();
        }

        public void Stop()
        {
            _positionTimer.Stop();
            if (_media == null)
                return;
            _media.Stop();
            ShowPosition();
        }

        private void ShowPosition()
        {
            // The local copy keeps a concurrent UnLoad from nulling the field between the check
            // and the read.
            var media = _media;
            if (media == null)
                return;
            _showingPosition = true;
            _mediaState.CurrentPosition = media.Position;
            _showingPosition = false;
        }

        public bool Capture(string file)
        {
            return _media != null && _media.Capture(file);
        }

        public void Load(string file)
        {
            Open(file);
        }

        public void UnLoad()
        {
            Stop();
            _media = null;
            // With the field cleared, later Play and Pause calls do nothing and Capture returns
            // false.
            _mediaState.ActivePlayer = null;
        }

        private int LoadLocalFile(string path)
        {
            return _media.Open(new Uri(Path.GetFullPath(path)));
        }

        private void PlayAlbum(IntPtr hwnd)
        {
        }

        private int LoadFromURI(Uri uri)
        {
            return _media.Open(uri);
        }

        /// <summary>
        /// Always returns true, whatever plugin is passed, so no lookup is ever reported as failed.
        /// </summary>
        private bool TryFindPlayerPluginFor(IPlugin<IMedia> p)
        {
            return true;
        }
    }
}
