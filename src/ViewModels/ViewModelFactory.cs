/*
 * Holds the four shared services given to its constructor and builds each view model with the
 * subset it needs. Every Create call returns a new instance, so this factory caches and shares no
 * view model.
 */
using MelvoDor.Models.Config;
using MelvoDor.Models.Plugins;
using MelvoDor.Models.State;
using MelvoDor.Services;

namespace MelvoDor.ViewModels
{
    public class ViewModelFactory
    {
        /// <summary>
        /// Set once in the constructor; the same instances go into every view model this factory
        /// creates.
        /// </summary>
        private readonly IApplicationConfig config;
        private readonly IPluginManager pluginManager;
        private readonly IApplicationState state;
        private readonly IMediaService service;

        public ViewModelFactory(
            IApplicationConfig config,
            IPluginManager pluginManager,
            IApplicationState state,
            IMediaService service)
        {
            this.config = config;
            this.pluginManager = pluginManager;
            this.state = state;
            this.service = service;
        }

        /// <summary>
        /// Only the main window model receives the media service.
        /// </summary>
        public MainWindowViewModel CreateMainWindowViewModel()
        {
            return new MainWindowViewModel(state, config, service);
        }

        public ViewPortViewModel CreateViewPortViewModel()
        {
            // The view port model gets state and plugins but no config.
            return new ViewPortViewModel(state, pluginManager);
        }

        public PlayDefaultModel CreatePlayDefaultModel()
        {
            return new PlayDefaultModel(state, pluginManager, config);
        }

        public MediaViewModel CreateMediaViewModel()
        {
            return new MediaViewModel(state, pluginManager, config);
        }

        public ParamSetWindowModel CreateParamSetWindowViewModel()
        {
            // Argument order differs from the other constructors here: config comes before
            // pluginManager.
            return new ParamSetWindowModel(state, config, pluginManager);
        }


        public Play2DModel CreatePlay2DModel()
        {
            return new Play2DModel(state, config);
        }

        public PlayListViewModel CreatePlayListViewModel()
        {
            return new PlayListViewModel(state, pluginManager, config);
        }

    }
}
