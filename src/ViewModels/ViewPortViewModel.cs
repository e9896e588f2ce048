using MelvoDor.Models.Plugins;
using MelvoDor.Models.State;
using WP.Common.Helpers.Mvvm;

namespace MelvoDor.ViewModels
{
    /// <summary>
    /// The view model of a 3D view port window.
    /// </summary>
    public class ViewPortViewModel : ViewModelBase
    {
        public IApplicationState State { get; }

        public IPluginManager PluginManager { get; }

        public ViewPortViewModel(IApplicationState state, IPluginManager pluginManager)
        {
            State = state;
            PluginManager = pluginManager;
        }
    }
}
