/*
 * Checks the application settings store: values passed to SetProperty read back in each property's
 * declared type, and a new Settings instance gives its defaults in the types that loading casts
 * them to.
 */
using System.Collections.Generic;
using MelvoDor.Common;
using MelvoDor.Models.Settings;
using MelvoDor.Properties;
using Xunit;

namespace MelvoDor.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void SetPropertyStoresTheDeclaredTypeSoLoadsCastsHold()
        {
            var settings = Settings.Default;

            // As SettingsManager.Save passes them.
            settings.SetProperty("generic_r", 200);
            settings.SetProperty("stand_pan", 12);
            settings.SetProperty("playback_volume_level", (float)(75.0 / 100));
            settings.SetProperty("MediaSource", "5d0f3a52-2a43-4c52-9b53-0b1f4a1e7a01");

            Assert.Equal((byte)200, (byte)settings.GetProperty("generic_r"));
            Assert.Equal(12f, (float)settings.GetProperty("stand_pan"));
            Assert.Equal(0.75f, (float)settings.GetProperty("playback_volume_level"));
            Assert.Equal("5d0f3a52-2a43-4c52-9b53-0b1f4a1e7a01", (string)settings.GetProperty("MediaSource"));
        }

        [Fact]
        public void TheDefaultsLoadAsLoadCastsThem()
        {
            // A new instance rather than Settings.Default, so values set by the other test do not
            // change the defaults read here.
            var settings = new Settings();

            Assert.Equal(960, ((WindowSize)settings.GetProperty("vr_window_size")).Width);
            Assert.Equal(100, ((WindowLocation)settings.GetProperty("vr_window_location")).Y);
            Assert.NotEmpty((List<ShortCutInfo>)settings.GetProperty("shortcuts"));
            Assert.Equal("00000000-0000-0000-0000-000000000000", (string)settings.GetProperty("Tracker"));
        }
    }
}
