/*
 * View models for the play screens. PlayDefaultModel keeps the state, config and plugin manager
 * passed to its constructor. Its file and stream commands ask the user for something to play, use
 * the plugin manager to choose a backend for that address and a frontend, and pass the result as
 * PlayerParameters to the shared PlayCommand. Play2DModel only exposes the state and config it is
 * given.
 */
using System;
using System.IO;
using System.Windows.Input;
using Microsoft.Win32;
using MelvoDor.Models.Config;
using MelvoDor.Models.Plugins;
using MelvoDor.Models.State;
using MelvoDor.RoutedCommand;
using MelvoDor.Views.Dialogs;
using WP.Common.Helpers.Mvvm;

namespace MelvoDor.ViewModels
{
    public class PlayDefaultModel : ViewModelBase
    {
        private readonly IApplicationConfig config;

        private readonly IApplicationState state;

        private readonly IPluginManager pluginManager;

        private readonly ICommand openFileCommand;

        private readonly ICommand openStreamCommand;

        private readonly ICommand openDiscCommand;

        private readonly ICommand openFolderCommand;

        private LoadPlayerHandler loadPlayer;

        public IApplicationConfig Config
        {
            get
            {
                return this.config;
            }
        }

        public IApplicationState State
        {
            get
            {
                return this.state;
            }
        }

        public IPluginManager PluginManager
        {
            get
            {
                return this.pluginManager;
            }
        }

        public ICommand OpenFileCommand
        {
            get
            {
                return this.openFileCommand;
            }
        }

        public ICommand OpenStreamCommand
        {
            get
            {
                return this.openStreamCommand;
            }
        }

        public ICommand OpenDiscCommand
        {
            get
            {
                return this.openDiscCommand;
            }
        }

        public ICommand OpenFolderCommand
        {
            get
            {
                return this.openFolderCommand;
            }
        }

        /// <summary>
        /// The custom accessors store handlers in loadPlayer. Delegate += and -= add or remove one
        /// entry, so a handler subscribed twice is called twice until it is removed twice.
        /// </summary>
        public event LoadPlayerHandler LoadPlayer
        {
            add
            {
                // Removing the last handler leaves loadPlayer null, so it is null when nobody
                // subscribes.
                this.loadPlayer += value;
            }
            remove
            {
                this.loadPlayer -= value;
            }
        }

        /// <summary>
        /// The command delegates capture the constructor parameters pluginManager and state, so
        /// they use the same instances that are stored in the fields.
        /// </summary>
        public PlayDefaultModel(IApplicationState state, IPluginManager pluginManager, IApplicationConfig config)
        {
            this.state = state;
            this.pluginManager = pluginManager;
            this.config = config;
            // Opens the standard open-file dialog and, once the user confirms, turns the selected
            // path into both a URI and a bare file name for plugin lookup.
            openFileCommand = new RelayCommand(delegate
            {
                var openFileDialog = new OpenFileDialog();
                // ShowDialog returns a nullable bool, and null is treated as a cancel, so only an
                // explicit true continues.
                if (openFileDialog.ShowDialog() ?? false)
                {
                    var url = new Uri(openFileDialog.FileName);
                    var fileName = Path.GetFileName(openFileDialog.FileName);
                    // The file name goes into the backend lookup together with the URI. Only the
                    // Id of each chosen plugin is passed on in the parameters.
                    var backend = pluginManager.FindBackendPlugin(url, fileName).Id;
                    var frontend = pluginManager.FindFrontendPlugin().Id;
                    // Only local files get Options, which EnumerateOptions builds from the
                    // selected file's FileInfo and state.FileInfo.
                    RoutedCommands.PlayCommand.Execute(new PlayerParameters
                    {
                        Url = url,
                        Options = new FileInfo(openFileDialog.FileName)
                            .EnumerateOptions(state.FileInfo),
                        Frontend = frontend,
                        Backend = backend,
                    }, null);
                }
            });
            // The stream dialog returns typed text instead of a file, so there is no file name for
            // the backend lookup and no Options are set.
            openStreamCommand = new RelayCommand(delegate
            {
                var openStreamDialog = new StreamInputDialog();
                Uri url;
                // The typed address must be an absolute URI; any other is not played.
                if ((openStreamDialog.ShowDialog() ?? false) && Uri.TryCreate(openStreamDialog.Url, UriKind.Absolute, out url))
                {
                    var backend = pluginManager.FindBackendPlugin(url, null).Id;
                    var frontend = pluginManager.FindFrontendPlugin().Id;
                    RoutedCommands.PlayCommand.Execute(new PlayerParameters
                    {
                        Url = url,
                        Frontend = frontend,
                        Backend = backend,
                    }, null);
                }
            });
        }
    }

    /// <summary>
    /// Only exposes state and config for binding and builds no commands.
    /// </summary>
    public class Play2DModel : ViewModelBase
    {
        private readonly IApplicationState state;

        private readonly IApplicationConfig config;

        public IApplicationState State
        {
            get
            {
                return this.state;
            }
        }

        public IApplicationConfig Config
        {
            get
            {
                return this.config;
            }
        }

        public Play2DModel(IApplicationState state, IApplicationConfig config)
        {
            this.state = state;
            this.config = config;
        }
    }
}
