/*
 * Builds the application's shared state, config, plugin manager and media service once, in the
 * constructor, and hands the same instances to the view-model factory and to every main window it
 * creates. The state's ForceFullScreen delegate is pointed at this class's ForceFullScreen, so
 * invoking it through the state closes the current main window and shows a new one. On startup,
 * both branches show a main window, and a first command-line argument also becomes the media path.
 * On exit, plugins are unloaded before settings and config are saved.
 */
using System;
using System.IO;
using System.Windows;
using MelvoDor.Models.Config;
using MelvoDor.Models.Plugins;
using MelvoDor.Models.Settings;
using MelvoDor.Models.State;
using MelvoDor.Properties;
using MelvoDor.Services;
using MelvoDor.ViewModels;
using MelvoDor.Views;
using WP.Common.Helpers.Debug;
using MelvoDor.Views.ViewPorts;

namespace MelvoDor
{
    /// <summary>
    /// App.xaml 的交互逻辑
    /// </summary>
    public partial class App : Application
    {
        #region Fields

        readonly IApplicationConfig _config;
        readonly IPluginManager _plugins;
        readonly IApplicationState _state;

        readonly IMediaService _mediaService;
        readonly ISettingsManager _settingsManager;

        ViewModelFactory _viewModelFactory;

        #endregion

        #region Properties

        public ViewModelFactory ViewModelFactory
        {
            get { return _viewModelFactory; }
            // The setter also stores the factory as the application resource "ViewModelFactory",
            // so anything that resolves that key gets the same instance as this property.
            private set { _viewModelFactory = value; Current.Resources["ViewModelFactory"] = value; }
        }

        #endregion

        #region Constructors

        public App()
        {
            _state = new ApplicationState();
            // Hooked before anything else can invoke the state's delegate; OnStartup relies on it
            // to open the first window.
            _state.ForceFullScreen += ForceFullScreen;
            _config = new ApplicationConfig();
            // Plugins are looked up in a "plugins" folder beside the executable's base directory.
            _plugins = new DynamicPluginManager(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "plugins"));

            _mediaService = new MediaService(_state, _plugins);
            ViewModelFactory = new ViewModelFactory(_config, _plugins, _state, _mediaService);
            // Loaded after the plugins, whose saved selection it restores.
            _settingsManager = new SettingsManager(_state, _plugins, _config, Settings.Default);
            _settingsManager.Load();
        }

        #endregion

        #region Methods

        void OnStartup(object sender, StartupEventArgs e)
        {
            if (e.Args.Length > 0)
            {
                // Invoking the state's delegate runs ForceFullScreen below, so the window exists
                // before MediaPath is set.
                _state.ForceFullScreen();
                // The first argument is taken as a file path, and its folder becomes the starting
                // folder for later open dialogs.
                _state.LastDirectory = System.IO.Path.GetDirectoryName(e.Args[0].ToString());
                _state.MediaPath = e.Args[0].ToString();
            }
            else
                ForceFullScreen();
        }

        void OnExit(object sender, ExitEventArgs e)
        {
            if (_plugins != null)
                _plugins.UnloadAll();
            _settingsManager.Save();
            _config.Save(null);
        }

        private void ForceFullScreen()
        {
            // Any existing main window is closed first, so only one stays open.
            if (MainWindow != null)
                MainWindow.Close();
            MainWindow = new MainWindowNew(_state, _config, _mediaService);
            MainWindow.Show();
        }

        #endregion
    }
}
