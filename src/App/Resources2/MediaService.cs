using System;
using MelvoDor.Models.Plugins;
using MelvoDor.Models.State;
using MelvoDor.Services;
using WP.Base;
using WP.Base.Medias;

namespace App.Resources2
{
    internal class MediaService : IMediaService
    {
        private readonly object _mediaState;
        private readonly object _pluginManager;

        public MediaService(IApplicationState applicationState, IPluginManager pluginManager)
        {
        }

        public void Load(string file)
        {
        }

        public void UnLoad()
        {
        }

        private void LoadLocalFile(string path)
        {
        }

        private void PlayAlbum(IntPtr hwnd)
        {
        }

        private void LoadFromURI(Uri uri)
        {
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
