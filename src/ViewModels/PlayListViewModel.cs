/*
 * Turns the play list commands into a path or URL passed to LoadPlayer subscribers through
 * PlayFile. The exception is the folder command, which only opens a FolderCloud. Stream input also
 * marks the state as not video before raising the event.
 */
using System.Windows.Input;
using MelvoDor.Common;
using WP.Common.Helpers.Mvvm;
using MelvoDor.Models.Config;
using MelvoDor.Models.Plugins;
using MelvoDor.Models.State;
using Microsoft.Win32;
using System;
using System.Windows;
using MelvoDor.Views.Dialogs;

namespace MelvoDor.ViewModels
{
    public partial class PlayListViewModel : ViewModelBase
    {
        private readonly IApplicationConfig config;
        private readonly IApplicationState state;
        private readonly IPluginManager pluginManager;
        private readonly ICommand openFileCommand;
        private readonly ICommand openStreamCommand;
        private readonly ICommand openDiscCommand;
        private readonly ICommand openFolderCommand;
        /// <summary>
        /// Subscribers receive the chosen path or URL; with none attached, PlayFile does nothing.
        /// </summary>
        public event LoadPlayerHandler LoadPlayer;


        public IApplicationConfig Config { get { return config; } }
        public IApplicationState State { get { return state; } }
        public IPluginManager PluginManager { get { return pluginManager; } }
        public ICommand OpenFileCommand { get { return openFileCommand; } }
        public ICommand OpenStreamCommand { get { return openStreamCommand; } }
        public ICommand OpenDiscCommand { get { return openDiscCommand; } }
        public ICommand OpenFolderCommand { get { return openFolderCommand; } }
        public PlayListViewModel(
            IApplicationState state,
            IPluginManager pluginManager,
            IApplicationConfig config)
        {
            this.state = state;
            this.pluginManager = pluginManager;
            this.config = config;

            openFileCommand = new RelayCommand((o) => OpenRoamingFile(o));
            openStreamCommand = new RelayCommand((o) => PlayStream(o));
            openDiscCommand = new RelayCommand((o) => PlayDisc(o));
            openFolderCommand = new RelayCommand((o) => OpenFolder(o));
        }
        private void OpenRoamingFile(object o)
        {
            var title = R.GetString("OpenMedia");
            var filter = R.GetString("OpenMediaFilter");
            var dialog = new OpenFileDialog { Title = title, Filter = filter };
            // ShowDialog returns a nullable bool, so comparing with true treats both a cancel and
            // null as no choice.
            if (dialog.ShowDialog() == true)
            {
                PlayFile(dialog.FileName);
            }
        }

        /// <summary>
        /// It is public, so other code can play a path directly through the same event the dialogs
        /// use.
        /// </summary>
        public void PlayFile(String filename)
        {
            // Copying the delegate first means an unsubscribe on another thread between the check
            // and the call cannot leave a null to invoke.
            var handler = LoadPlayer;
            if (handler != null)
                handler(filename);
        }

        private void OpenFolder(object o)
        {
            // This command does not raise LoadPlayer.
            BaseDefine.FolderCloud fc = new BaseDefine.FolderCloud();
            fc.ShowFolderCloud();
        }

        private void PlayStream(object o)
        {
            var dialog = new StreamInputDialog();
            // A confirmed dialog with a null or empty URL is ignored.
            if (dialog.ShowDialog() == true && !string.IsNullOrEmpty(dialog.Url))
            {
                // Played as a stream, as MainWindowViewModel.OpenStream does.
                state.IsVideo = false;
                PlayFile(dialog.Url);
            }
        }

        private void PlayDisc(object o)
        {
            // Setting Owner to the main window keeps the dialog above that window while it is
            // shown.
            var dialog = new DiscInputDialog { Owner = Application.Current.MainWindow };
            if (dialog.ShowDialog() == true)
                PlayFile(dialog.FileName ?? dialog.Drive.RootDirectory.FullName);
        }


    }
}
