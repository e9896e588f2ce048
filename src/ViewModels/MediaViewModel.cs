using System;
using System.Windows.Input;
using System.Windows;
using MelvoDor.Models.Config;
using MelvoDor.Models.State;
using WP.Common.Helpers.Mvvm;
using MelvoDor.Models.Plugins;
using System.Windows.Forms;

namespace MelvoDor.ViewModels
{
    /// <summary>
    /// Provides an implementation of media-related logic for the application
    /// </summary>
    public class MediaViewModel : ViewModelBase
    {
        #region Members

        /// <summary>
        /// Gets the application configuration for the current instance
        /// </summary>
        public MelvoDor.Models.Config.IApplicationConfig Config { get; }

        /// <summary>
        /// Gets the application state for the current instance
        /// </summary>
        public MelvoDor.Models.State.IApplicationState State { get; }

        /// <summary>
        /// Gets the plugin manager for the current instance
        /// </summary>
        public MelvoDor.Models.Plugins.IPluginManager PluginManager { get; }

        /// <summary>
        /// Defines a command that is invoked to open a new media stream
        /// </summary>
        public ICommand OpenFileCommand { get; }

        /// <summary>
        /// Defines a command that is invoked to capture a new video screenshot
        /// </summary>
        public ICommand CaptureCommand { get; }

        #endregion

        #region Events

        /// <summary>
        /// Defines a delegate that can be invoked to load a player instance
        /// </summary>
        /// <param name="config">The application configuration</param>
        /// <param name="state">The application state</param>
        /// <param name="pluginManager">The application plugin manager</param>
        /// <param name="path">The content path, if any</param>
        /// <returns>The player instance</returns>
        public delegate IPlayer LoadPlayerHandler(IApplicationConfig config, IApplicationState state, IPluginManager pluginManager, string path);

        /// <summary>
        /// Defines an event that is raised whenever a new media player should be loaded
        /// </summary>
        public event LoadPlayerHandler LoadPlayer;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a new media view model instance
        /// </summary>
        /// <param name="state">The application state</param>
        /// <param name="pluginManager">The application plugin manager</param>
        /// <param name="config">The application configuration</param>
        public MediaViewModel(IApplicationState state, IPluginManager pluginManager, IApplicationConfig config)
        {
            // Validate parameters
            if (config == null) throw new ArgumentNullException(nameof(config));
            // The checks run in the order config, pluginManager, state, so when several arguments
            // are null the first one in that order is the one reported. The command handlers
            // dereference Config and State without checking them again, so these checks are what
            // keep them non-null.
            if (pluginManager == null) throw new ArgumentNullException(nameof(pluginManager));
            // Capture reads State.ActivePlayer directly, so state must never be null.
            if (state == null) throw new ArgumentNullException(nameof(state));

            // Setup properties
            this.Config = config;
            // These properties are get-only and only assigned here. Every LoadPlayer handler
            // therefore receives the same instances for the lifetime of the view model.
            this.State = state;
            // PluginManager is not used by this class itself; it is only passed through to
            // LoadPlayer handlers.
            this.PluginManager = pluginManager;
            
            // Setup commands
            this.OpenFileCommand = new RelayCommand(p => OpenFileCommand_Execute(p));
            // Neither command reads its parameter. Capture always prompts for a path before
            // checking for a player, so the save dialog appears even when nothing is playing.
            this.CaptureCommand = new RelayCommand(OpenCaptureCommand_Execute);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Executes the <see cref="OpenFileCommand"/> command
        /// </summary>
        /// <param name="parameter">The command parameter</param>
        private void OpenFileCommand_Execute(object parameter)
        {
            // Initialise a new open file dialog
            var dlg = new System.Windows.Forms.OpenFileDialog()
            {
                FileName = Config.DefaultFile,
                AddExtension = true,
                DereferenceLinks = true,
                CheckFileExists = true,
                CheckPathExists = true,
                Multiselect = true,
                SupportMultiDottedExtensions = true,
                Title = "Open a media file or YouTube video"
            };

            // Show the dialog
            if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            // Request a player for the selected file
            LoadPlayer?.Invoke(Config, State, PluginManager, dlg.FileName);
        }

        /// <summary>
        /// Executes the <see cref="CaptureCommand"/> command
        /// </summary>
        /// <param name="parameter">The command parameter</param>
        private void OpenCaptureCommand_Execute(object parameter)
        {
            // Initialise a new save file dialog
            var dlg = new System.Windows.Forms.SaveFileDialog()
            {
                FileName = Config.CaptureFile,
                OverwritePrompt = true,
                DereferenceLinks = true,
                CheckPathExists = true,
                Filter = "PNG Images (*.png)|*.png|Bitmap Images (*.bmp)|*.bmp|JPEG Images (*.jpg)|*.jpg",
                Title = "Choose a desired capture location"
            };

            // Show the dialog
            if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            // Invoke file capture
            OpenCapture_Execute(dlg.FileName);
        }

        /// <summary>
        /// Executes the <see cref="CaptureCommand"/> command
        /// </summary>
        /// <param name="fileName">The output file to which to save the capture</param>
        private void OpenCapture_Execute(string fileName)
        {
            // Validate the player
            var player = State.ActivePlayer;
            // With no active player the capture ends here without any message, even when
            // ExpandedErrors is set, and nothing is written to the chosen file. The dialog has
            // already been shown by then, because the player is only checked after a path is
            // picked. Past this point, success is only reported when IsDebug is set and failure
            // only when ExpandedErrors is set, so by default both outcomes are silent.
            if (player == null)
                return;

            // Capture the image
            if (player.Capture(fileName))
            {
                // Show the capture location if debug mode
                if (Config.IsDebug)
                    System.Windows.MessageBox.Show("Captured screenshot to '" + fileName + "'.", "Information", MessageBoxButton.OK, System.Windows.MessageBoxImage.Information);
            }
            else
            {
                // Show a capture failure
                if (Config.ExpandedErrors)
                    System.Windows.MessageBox.Show("Failed to capture screenshot to '" + fileName + "'.", "Error", MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
            }   
        }

        #endregion
    }
}
