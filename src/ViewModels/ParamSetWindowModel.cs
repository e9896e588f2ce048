/*
 * Holds the application state, configuration and plugin manager passed to the constructor and
 * exposes each one read-only for binding, along with a relay command and a fixed flag.
 */
using System.Windows.Input;
using WP.Common;
using WP.Common.Helpers.Mvvm;
using MelvoDor.Models.Plugins;
using MelvoDor.Models.Config;
using MelvoDor.Models.State;

namespace MelvoDor.ViewModels
{
    public class ParamSetWindowModel : ViewModelBase
    {
        private readonly IApplicationState _state;
        private readonly IApplicationConfig _cfg;
        private readonly IPluginManager _pluginManager;
        private readonly ICommand _changeSamplePathCmd;

        public IApplicationState State { get { return _state; } }

        public IApplicationConfig Config { get { return _cfg; } }

        public IPluginManager PluginManager { get { return _pluginManager; } }

        public ICommand ChangeSamplePathCommand { get { return _changeSamplePathCmd; } }

        /// <summary>
        /// Always true, with no setter and no change notification, so a binding reads the same
        /// value every time.
        /// </summary>
        public bool HideStabilizers { get { return true; } }

        public ParamSetWindowModel(IApplicationState state, IApplicationConfig cfg, IPluginManager pluginManager)
        {
            _state = state;
            _cfg = cfg;
            _pluginManager = pluginManager;
            // The can-execute predicate returns true for any parameter, so the command is always
            // enabled.
            _changeSamplePathCmd = new RelayCommand<object>(
                p =>
                {

                },
                p => true
            );
        }
    }
}
