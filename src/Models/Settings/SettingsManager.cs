/*
 * Copies application state and configuration to and from an ApplicationSettingsBase store, one
 * named key at a time. Save writes the main window geometry, the common, connect, generic and
 * general config values, and the selected plugin ids. Load reads the same names back with casts,
 * registers the main window and restores its geometry, and selects one plugin of each kind. It
 * then loads a per-kind plugin XML config file for each kind. Load registers the main window that
 * Save later fetches, so Load is expected to run first.
 */
using System;
using System.Configuration;
using System.Linq;
using WP.Base;
using MelvoDor.Common;
using MelvoDor.Models.Config;
using MelvoDor.Models.Plugins;
using MelvoDor.Models.State;
namespace MelvoDor.Models.Settings
{
    public class SettingsManager : ISettingsManager
    {
        /// <summary>
        /// These are injected once and never reassigned. state supplies the window manager and
        /// player, config is the object both methods copy values into and out of, and settings is
        /// the persisted store.
        /// </summary>
        private readonly IApplicationState state;
        private readonly IPluginManager pluginManager;
        private readonly IApplicationConfig config;
        private readonly ApplicationSettingsBase settings;

        public SettingsManager(
            IApplicationState state,
            IPluginManager pluginManager,
            IApplicationConfig config,
            ApplicationSettingsBase settings)
        {
            this.state = state;
            this.pluginManager = pluginManager;
            this.config = config;
            this.settings = settings;
        }

        /// <summary>
        /// Only calls SetProperty on the store; nothing here commits it to disk, so that is left to
        /// whoever calls Save.
        /// </summary>
        public void Save()
        {
            var vrWindow = state.WindowManager.GetWindow(WindowType.MainWindow);
            // Geometry is skipped while the window is minimized, so the size, location and
            // maximized flag from the last non-minimized save stay in the store.
            if (vrWindow.WindowState != System.Windows.WindowState.Minimized)
            {
                settings.SetProperty("vr_window_size", vrWindow.Size);
                settings.SetProperty("vr_window_location", vrWindow.Location);
                settings.SetProperty("vr_window_maximized", vrWindow.WindowState == System.Windows.WindowState.Maximized);
            }

            // Capture device dimensions are stored as one WindowSize object; Load reads
            // capture_device_size and takes Height and Width from it.
            WindowSize deviceSize = new WindowSize();
            deviceSize.Height = config.ViewPort.CaptureDevice.Height;
            deviceSize.Width = config.ViewPort.CaptureDevice.Width;
            settings.SetProperty("capture_device_size", deviceSize);
            // Enum values are stored as int here and at render_fps; Load casts the stored object
            // back to MultiScreenMode and RenderFpsType.
            settings.SetProperty("multi_screen_mode", (int)config.Common.MultiScreenMode);
            settings.SetProperty("turn_off_confirm", config.Common.TurnOffConfirm);
            settings.SetProperty("graphic_card_index", config.Common.GraphicCardIndex);
            settings.SetProperty("render_fps", (int)config.Common.RenderFps);
            settings.SetProperty("full_screen_switch_state", config.Common.FullScreenSwitchEnable);

            settings.SetProperty("render_count", config.Common.RenderCount);
            settings.SetProperty("default_play_file", config.Common.DefaultPlayFileName);

            settings.SetProperty("audio_gain", config.Common.AudioGain);
            settings.SetProperty("last_effect_file", config.Common.LastEffectFile);
            settings.SetProperty("last_element_file", config.Common.LastElementFile);
            settings.SetProperty("file_download_path", config.Common.FileDownloadPath);
            settings.SetProperty("mc_key", config.Common.McKey);
            settings.SetProperty("shortcuts", config.Common.ShortCuts);
            settings.SetProperty("remember_playlist", config.Common.RememberPlayList);
            
            // Player volume is scaled down by 100 into VolumeLevel, which is written into config
            // and then stored as a float.
            config.Common.VolumeLevel = state.Player.Volume / 100;
            settings.SetProperty("playback_volume_level", (float)config.Common.VolumeLevel);
            settings.SetProperty("connect_data_path", config.Connect.DataPath);

            settings.SetProperty("generic_chroma_key", config.Generic.ChromaKey);
            settings.SetProperty("generic_r", (int)config.Generic.R);
            settings.SetProperty("generic_g", (int)config.Generic.G);
            settings.SetProperty("generic_b", (int)config.Generic.B);

            settings.SetProperty("stand_pan", config.General.StandPan);
            settings.SetProperty("stand_tilt", config.General.StandTilt);
            settings.SetProperty("stand_roll", config.General.StandRoll);

            // Each selected plugin is saved as its Id string, which Load parses back with new
            // Guid; every Selected plugin must be non-null here, or dereferencing Id throws.
            settings.SetProperty("MediaSource", config.Plugin.SelectedMediaSource.Id.ToString());
            settings.SetProperty("Tracker", config.Plugin.SelectedTracker.Id.ToString());
            settings.SetProperty("Stabilizer", config.Plugin.SelectedStabilizer.Id.ToString());
            settings.SetProperty("Projection", config.Plugin.SelectedProjection.Id.ToString());
            settings.SetProperty("Distortion", config.Plugin.SelectedDistortion.Id.ToString());
        }

        public void Load()
        {
            // Reverses the scaling in Save: the stored float is multiplied by 100 and rounded to
            // an int, so a stored 0.75 sets player volume 75. The stored value must be a boxed
            // float, or the cast throws.
            state.Player.Volume = System.Convert.ToInt32((float)settings.GetProperty("playback_volume_level") * 100.0f);
            // capture_device_size is fetched twice, once for each dimension, and each cast needs a
            // stored WindowSize.
            config.ViewPort.CaptureDevice.Height = ((WindowSize)settings.GetProperty("capture_device_size")).Height;
            config.ViewPort.CaptureDevice.Width = ((WindowSize)settings.GetProperty("capture_device_size")).Width;
            config.Common.MultiScreenMode = (MultiScreenMode)settings.GetProperty("multi_screen_mode");
            config.Common.TurnOffConfirm = (bool)settings.GetProperty("turn_off_confirm");
            config.Common.GraphicCardIndex = (int)settings.GetProperty("graphic_card_index");
            config.Common.RenderFps = (RenderFpsType)settings.GetProperty("render_fps");
            config.Common.FullScreenSwitchEnable = (bool)settings.GetProperty("full_screen_switch_state");
            config.Common.AudioGain = (float)settings.GetProperty("audio_gain");
            config.Common.LastEffectFile = (String)settings.GetProperty("last_effect_file");
            config.Common.LastElementFile = (String)settings.GetProperty("last_element_file");
            config.Common.RenderCount = (int)settings.GetProperty("render_count");
            config.Common.DefaultPlayFileName = (String)settings.GetProperty("default_play_file");
            config.Common.FileDownloadPath = (String)settings.GetProperty("file_download_path");
            config.Common.McKey = (String)settings.GetProperty("mc_key");
            config.Common.ShortCuts = (System.Collections.Generic.List<ShortCutInfo>)settings.GetProperty("shortcuts");
            config.Common.RememberPlayList = (bool)settings.GetProperty("remember_playlist");
            // A null shortcuts value becomes an empty list, so code reading ShortCuts afterwards
            // does not see null. A null stored for any value-type setting above makes its unboxing
            // cast throw instead.
            if (config.Common.ShortCuts == null)
                config.Common.ShortCuts = new System.Collections.Generic.List<ShortCutInfo>();

            config.Generic.ChromaKey = (bool)settings.GetProperty("generic_chroma_key");
            config.Generic.R = (byte)settings.GetProperty("generic_r");
            config.Generic.G = (byte)settings.GetProperty("generic_g");
            config.Generic.B = (byte)settings.GetProperty("generic_b");

            config.General.StandPan = (float)settings.GetProperty("stand_pan");
            config.General.StandTilt = (float)settings.GetProperty("stand_tilt");
            config.General.StandRoll = (float)settings.GetProperty("stand_roll");

            config.Connect.DataPath = (String)settings.GetProperty("connect_data_path");

            // Registers the main window with the view port config and a title built from the
            // program version before its geometry is restored. GetWindow on the next line depends
            // on this registration, as does Save.
            state.WindowManager.RegisterWindow(config.ViewPort, WindowType.MainWindow,
                                             string.Format("VRPlayer {0}", Program.VERSION), false);
            var mainWindow = state.WindowManager.GetWindow(WindowType.MainWindow);
            // Size and location are applied even when the stored window was maximized; the
            // maximized flag is applied after them.
            mainWindow.Size = (WindowSize)settings.GetProperty("vr_window_size");
            mainWindow.Location = (WindowLocation)settings.GetProperty("vr_window_location");
            // When the flag is false, WindowState is left as registration set it.
            if ((bool)settings.GetProperty("vr_window_maximized"))
                mainWindow.WindowState = System.Windows.WindowState.Maximized;

            // Picks the media source plugin whose Id equals the Guid stored by Save: plugins are
            // filtered by interface type, matched and reduced to their config. If nothing matches,
            // DefaultIfEmpty substitutes the first entry of MediaSourcePlugins, while
            // SingleOrDefault throws if two plugins share the Id. new Guid throws on a stored
            // string that is not a Guid. MediaSourcePlugins[0] is indexed whenever this line runs,
            // so that list cannot be empty. The tracker, stabilizer, projection and distortion
            // lookups below follow the same steps.
            var msPlugin = pluginManager.Plugins.OfType<IPlugin<WP.Base.Medias.IMedia>>()
                                .Where(plugin => plugin.Config.Id.Equals(new Guid((String)settings.GetProperty("MediaSource"))))
                                .Select(plugin => plugin.Config).DefaultIfEmpty(pluginManager.MediaSourcePlugins[0].Config)
                                .SingleOrDefault();
            config.Plugin.SelectMediaSource(msPlugin);

            var trPlugin = pluginManager.Plugins.OfType<IPlugin<WP.Base.Trackers.ITracker>>()
                                .Where(plugin => plugin.Config.Id.Equals(new Guid((String)settings.GetProperty("Tracker"))))
                                .Select(plugin => plugin.Config).DefaultIfEmpty(pluginManager.TrackerPlugins[0].Config)
                                .SingleOrDefault();
            config.Plugin.SelectTracker(trPlugin);

            var stPlugin = pluginManager.Plugins.OfType<IPlugin<WP.Base.Stabilizers.IStabilizer>>()
                                 .Where(plugin => plugin.Config.Id.Equals(new Guid((String)settings.GetProperty("Stabilizer"))))
                                 .Select(plugin => plugin.Config).DefaultIfEmpty(pluginManager.StabilizerPlugins[0].Config)
                                 .SingleOrDefault();
            config.Plugin.SelectStabilizer(stPlugin);


            var prPlugin = pluginManager.Plugins.OfType<IPlugin<WP.Base.Projections.IProjection>>()
                                .Where(plugin => plugin.Config.Id.Equals(new Guid((String)settings.GetProperty("Projection"))))
                                .Select(plugin => plugin.Config).DefaultIfEmpty(pluginManager.ProjectionPlugins[0].Config)
                                .SingleOrDefault();
            config.Plugin.SelectProjection(prPlugin);

            var dtPlugin = pluginManager.Plugins.OfType<IPlugin<WP.Base.Distortions.DistortionBase>>()
                                 .Where(plugin => plugin.Config.Id.Equals(new Guid((String)settings.GetProperty("Distortion"))))
                                 .Select(plugin => plugin.Config).DefaultIfEmpty(pluginManager.DistortionPlugins[0].Config)
                                 .SingleOrDefault();
            config.Plugin.SelectDistortion(dtPlugin);

            // Each plugin kind gets a PluginConfigManager holding its plugin list, the selection
            // made above and an XML path under the config folder of the application base
            // directory. The selections must therefore already be made when this point is reached.
            var managerMediaSource = new PluginConfigManager(
			                        this.pluginManager.MediaSourcePlugins,
			                        config.Plugin.SelectedMediaSource,
			                        AppDomain.CurrentDomain.BaseDirectory + @"config\mediasource.xml");
			
			// The file is ensured before LoadConfig reads it; the same pair of calls follows for
			// every kind below.
			managerMediaSource.EnsureConfigFileExists();
			managerMediaSource.LoadConfig();

            var managerTracker = new PluginConfigManager(
			                            this.pluginManager.TrackerPlugins,
			                            config.Plugin.SelectedTracker,
			                            AppDomain.CurrentDomain.BaseDirectory + @"config\tracker.xml");
			
			managerTracker.EnsureConfigFileExists();
			managerTracker.LoadConfig();

			var managerStabilizer = new PluginConfigManager(
			                                  this.pluginManager.StabilizerPlugins,
			                                  config.Plugin.SelectedStabilizer,
			                                  AppDomain.CurrentDomain.BaseDirectory + @"config\stabilizer.xml");

			managerStabilizer.EnsureConfigFileExists();
			managerStabilizer.LoadConfig();

			var managerProjection = new PluginConfigManager(
			                                    this.pluginManager.ProjectionPlugins,
			                                    config.Plugin.SelectedProjection,
			                                    AppDomain.CurrentDomain.BaseDirectory + @"config\projection.xml");
			
			managerProjection.EnsureConfigFileExists();
			managerProjection.LoadConfig();

			// Effect has no lookup in this method and no entry in Save, so its manager receives
			// whatever SelectedEffect config.Plugin already holds.
			var managerEffect = new PluginConfigManager(
			                               this.pluginManager.EffectPlugins,
			                               config.Plugin.SelectedEffect,
			                               AppDomain.CurrentDomain.BaseDirectory + @"config\effect.xml");
			
			managerEffect.EnsureConfigFileExists();
			managerEffect.LoadConfig();

			var managerDistortion = new PluginConfigManager(
			                                   this.pluginManager.DistortionPlugins,
			                                   config.Plugin.SelectedDistortion,
			                                   AppDomain.CurrentDomain.BaseDirectory + @"config\distortion.xml");
			
			managerDistortion.EnsureConfigFileExists();
			managerDistortion.LoadConfig();
        }

        private void SaveConfig()
        {
        }
    }
}
