/*
 * Holds the player's shared runtime state as one bindable object: media paths and lists, playback
 * state and position, and window and toolbar flags. Every settable property stores its value
 * through Set, which raises PropertyChanged only when the value really changes, so repeated
 * assignments notify no bound view or handler. The dictionaries and the extension list have no
 * setters and are filled in place; changing their contents raises no event.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using WP.Common.Helpers.Mvvm;

namespace MelvoDor.Models.State
{
    public class ApplicationState : ViewModelBase, IApplicationState
    {
        Action forceFullScreen;
        string mediaPath, mediaName, lastFile, lastDirectory, currentFile, currentFullSource, currentSubEncoding;
        /// <summary>
        /// mediaPathList starts as an empty list, so MediaPathList is not null unless a caller
        /// assigns null.
        /// </summary>
        IList<string> mediaPathList = new List<string>();
        int mediaNums, lastPaCommand;
        PlayerState playerState;
        long currentPosition;
        /// <summary>
        /// isVideo and isMenuVisibilityFull start true; every other flag starts false.
        /// </summary>
        bool isVideo = true, isFullScreen, isFillScreen, isHideTool, isHideToolAndBtn, isMenuVisibilityFull = true;
        bool isVLC, isSmall, isMedium, isLarge;
        IPlayer activePlayer;

        public Action ForceFullScreen { get { return forceFullScreen; } set { Set(ref forceFullScreen, value); } }
        public string MediaPath { get { return mediaPath; } set { Set(ref mediaPath, value); } }
        public string MediaName { get { return mediaName; } set { Set(ref mediaName, value); } }
        public string LastFile { get { return lastFile; } set { Set(ref lastFile, value); } }
        public string LastDirectory { get { return lastDirectory; } set { Set(ref lastDirectory, value); } }
        public string CurrentFile { get { return currentFile; } set { Set(ref currentFile, value); } }
        public string CurrentFullSource { get { return currentFullSource; } set { Set(ref currentFullSource, value); } }
        public string CurrentSubEncoding { get { return currentSubEncoding; } set { Set(ref currentSubEncoding, value); } }
        public IList<string> MediaPathList { get { return mediaPathList; } set { Set(ref mediaPathList, value); } }
        public int MediaNums { get { return mediaNums; } set { Set(ref mediaNums, value); } }
        /// <summary>
        /// Keys compare without regard to case, so two paths that differ only in letter case share
        /// one entry; in the tests it maps each folder path to its last name part, such as a folder
        /// ending in b to "b".
        /// </summary>
        public IDictionary<string, string> PathDictionary { get; } = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Extensions are lower case with their dot; the test still finds c.MP4, so the matching
        /// that uses this list ignores case.
        /// </summary>
        public IList<string> FileExtensions { get; } = new List<string> { ".mp4", ".flv", ".mkv", ".avi", ".mov", ".wmv" };
        public IDictionary<string, string> FileInfo { get; } = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public PlayerState PlayerState { get { return playerState; } set { Set(ref playerState, value); } }
        public int LastPaCommand { get { return lastPaCommand; } set { Set(ref lastPaCommand, value); } }
        public long CurrentPosition { get { return currentPosition; } set { Set(ref currentPosition, value); } }
        public bool IsVideo { get { return isVideo; } set { Set(ref isVideo, value); } }
        public bool IsFullScreen { get { return isFullScreen; } set { Set(ref isFullScreen, value); } }
        public bool IsFillScreen { get { return isFillScreen; } set { Set(ref isFillScreen, value); } }
        /// <summary>
        /// A real change also raises IsHideToolFull, a name with no property of its own here, for
        /// listeners that watch that name; assigning the current value raises neither name.
        /// </summary>
        public bool IsHideTool { get { return isHideTool; } set { if (Set(ref isHideTool, value)) RaisePropertyChanged("IsHideToolFull"); } }
        public bool IsHideToolAndBtn { get { return isHideToolAndBtn; } set { Set(ref isHideToolAndBtn, value); } }
        public bool IsMenuVisibilityFull { get { return isMenuVisibilityFull; } set { Set(ref isMenuVisibilityFull, value); } }
        public bool IsVLC { get { return isVLC; } set { Set(ref isVLC, value); } }
        public bool IsSmall { get { return isSmall; } set { Set(ref isSmall, value); } }
        public bool IsMedium { get { return isMedium; } set { Set(ref isMedium, value); } }
        public bool IsLarge { get { return isLarge; } set { Set(ref isLarge, value); } }
        public PlayerSettings Player { get; } = new PlayerSettings();
        public IPlayer ActivePlayer { get { return activePlayer; } set { Set(ref activePlayer, value); } }
        public WindowManager WindowManager { get; } = new WindowManager();

        /// <summary>
        /// Compares with the type's default equality comparer, and on a change stores the value,
        /// raises the caller's property name filled in by CallerMemberName, and returns true;
        /// IsHideTool uses that result to raise its extra name. For a List the comparison is by
        /// reference, so assigning a different list holding the same items still raises.
        /// </summary>
        bool Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
                return false;
            field = value;
            RaisePropertyChanged(propertyName);
            return true;
        }
    }
}
