/*
 * Holds the application's configuration as a tree of option groups under ApplicationConfig, which
 * implements IApplicationConfig. Each group object is created once together with its owner and is
 * reached through a get-only property, so callers change values inside a group rather than
 * replacing it. Save writes a settings store, falling back to Properties.Settings.Default when
 * none is given.
 */
using System.Collections.Generic;
using System.Configuration;
using MelvoDor.Common;
using WP.Base;

namespace MelvoDor.Models.Config
{
    public enum MultiScreenMode { Single, Extend, Clone }

    public enum RenderFpsType { Fps30, Fps60 }

    public class ApplicationConfig : IApplicationConfig
    {
        /// <summary>
        /// The group properties have no setters, so code that keeps a reference to a group keeps
        /// seeing every later change made through this config.
        /// </summary>
        public ViewPortConfig ViewPort { get; } = new ViewPortConfig();
        public CommonConfig Common { get; } = new CommonConfig();
        public ConnectConfig Connect { get; } = new ConnectConfig();
        public GenericConfig Generic { get; } = new GenericConfig();
        public GeneralConfig General { get; } = new GeneralConfig();
        public PluginSelection Plugin { get; } = new PluginSelection();
        public string DefaultFile { get; } = "";
        public string CaptureFile { get; } = "capture.png";
        /// <summary>
        /// IsDebug has no initializer and no setter here, so it stays false.
        /// </summary>
        public bool IsDebug { get; }
        public bool ExpandedErrors { get; } = true;

        /// <summary>
        /// Only Save is called on the store: passing null saves Properties.Settings.Default, any
        /// other store is saved as it is, and nothing from this object is copied into it first.
        /// </summary>
        public void Save(ApplicationSettingsBase settings)
        {
            (settings ?? Properties.Settings.Default).Save();
        }
    }

    public class ViewPortConfig
    {
        public CaptureDeviceConfig CaptureDevice { get; } = new CaptureDeviceConfig();
    }

    public class CaptureDeviceConfig
    {
        public int Height { get; set; }
        public int Width { get; set; }
    }

    public class CommonConfig
    {
        public MultiScreenMode MultiScreenMode { get; set; }
        public bool TurnOffConfirm { get; set; }
        public int GraphicCardIndex { get; set; }
        public RenderFpsType RenderFps { get; set; }
        public bool FullScreenSwitchEnable { get; set; }
        public int RenderCount { get; set; }
        public string DefaultPlayFileName { get; set; }
        public float AudioGain { get; set; }
        public string LastEffectFile { get; set; }
        public string LastElementFile { get; set; }
        public string FileDownloadPath { get; set; }
        public string McKey { get; set; }
        /// <summary>
        /// ShortCuts has no initializer, so it is null until something assigns a list, unlike the
        /// group objects above.
        /// </summary>
        public List<ShortCutInfo> ShortCuts { get; set; }
        public bool RememberPlayList { get; set; }

        /// <summary>
        /// 0 to 1.
        /// </summary>
        public double VolumeLevel { get; set; }
    }

    public class ConnectConfig
    {
        public string DataPath { get; set; }
    }

    public class GenericConfig
    {
        public bool ChromaKey { get; set; }
        /// <summary>
        /// Each colour channel is a byte, so it runs from 0 to 255.
        /// </summary>
        public byte R { get; set; }
        public byte G { get; set; }
        public byte B { get; set; }
    }

    public class GeneralConfig
    {
        public float StandPan { get; set; }
        public float StandTilt { get; set; }
        public float StandRoll { get; set; }
    }

    /// <summary>
    /// The configuration of the plugin selected for each kind.
    /// </summary>
    public class PluginSelection
    {
        /// <summary>
        /// Each Selected property is null until its Select method assigns it; the private setters
        /// leave those methods as the way to change a selection, and passing null clears it.
        /// </summary>
        public PluginConfig SelectedMediaSource { get; private set; }
        public PluginConfig SelectedTracker { get; private set; }
        public PluginConfig SelectedStabilizer { get; private set; }
        public PluginConfig SelectedProjection { get; private set; }
        public PluginConfig SelectedDistortion { get; private set; }
        public PluginConfig SelectedEffect { get; private set; }

        public void SelectMediaSource(PluginConfig config) { SelectedMediaSource = config; }
        public void SelectTracker(PluginConfig config) { SelectedTracker = config; }
        public void SelectStabilizer(PluginConfig config) { SelectedStabilizer = config; }
        public void SelectProjection(PluginConfig config) { SelectedProjection = config; }
        public void SelectDistortion(PluginConfig config) { SelectedDistortion = config; }
    }
}
