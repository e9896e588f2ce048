using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace MelvoDor.Models.State
{
    public enum PlayerState { Stopped, Playing, Paused }

    /// <summary>
    /// The player that is playing now.
    /// </summary>
    public interface IPlayer
    {
        /// <summary>
        /// Writes a picture of the playing media to the file; false when it could not.
        /// </summary>
        bool Capture(string file);
    }

    /// <summary>
    /// Player settings kept in the state.
    /// </summary>
    public class PlayerSettings
    {
        /// <summary>
        /// 0 to 100.
        /// </summary>
        public double Volume { get; set; }
    }

    /// <summary>
    /// The application's state, shared by the windows and view models. Every setter raises
    /// PropertyChanged.
    /// </summary>
    public interface IApplicationState : INotifyPropertyChanged
    {
        /// <summary>
        /// Opens a fresh main window; the application subscribes it.
        /// </summary>
        Action ForceFullScreen { get; set; }

        string MediaPath { get; set; }
        string MediaName { get; set; }
        string LastFile { get; set; }
        string LastDirectory { get; set; }
        string CurrentFile { get; set; }
        string CurrentFullSource { get; set; }
        string CurrentSubEncoding { get; set; }

        /// <summary>
        /// The files of the folder that was opened.
        /// </summary>
        IList<string> MediaPathList { get; set; }
        int MediaNums { get; set; }

        /// <summary>
        /// Directory of a file in MediaPathList to its folder name.
        /// </summary>
        IDictionary<string, string> PathDictionary { get; }

        /// <summary>
        /// The extensions, with their dot, of the media files the player accepts.
        /// </summary>
        IList<string> FileExtensions { get; }

        /// <summary>
        /// Backend options by file extension.
        /// </summary>
        IDictionary<string, string> FileInfo { get; }

        PlayerState PlayerState { get; set; }
        int LastPaCommand { get; set; }
        long CurrentPosition { get; set; }
        bool IsVideo { get; set; }

        bool IsFullScreen { get; set; }
        bool IsFillScreen { get; set; }

        /// <summary>
        /// Also raises "IsHideToolFull", the name the tool bar handlers listen to.
        /// </summary>
        bool IsHideTool { get; set; }
        bool IsHideToolAndBtn { get; set; }
        bool IsMenuVisibilityFull { get; set; }

        bool IsVLC { get; set; }
        bool IsSmall { get; set; }
        bool IsMedium { get; set; }
        bool IsLarge { get; set; }

        PlayerSettings Player { get; }
        IPlayer ActivePlayer { get; set; }
        WindowManager WindowManager { get; }
    }
}
