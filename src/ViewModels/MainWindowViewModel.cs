/*
 * Main-window view model that turns open commands and key presses into changes on the shared
 * application state and calls on the media service. It reacts to state changes by driving the
 * window held in _parent. Every state notification is raised again as this object's own
 * PropertyChanged, and OnPropertyChanged switches on the name to animate toolbars, reopen the last
 * file or rebuild the menu. OpenFile is the common endpoint: OpenStream, the folder-stepping keys
 * and a subtitle-encoding change all route through it, and it raises LoadPlayer once playback has
 * started. _parent must be assigned before these paths run, since they use it without a null
 * check.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Microsoft.Win32;
using WP.Common.Helpers.Mvvm;
using WP.Common.Helpers.Debug;
using MelvoDor.Models.Config;
using MelvoDor.Models.State;
using MelvoDor.Properties;
using MelvoDor.Services;
using System.Threading;
using System.Windows.Threading;
using System.Timers;
using MelvoDor.Views;
using System.Windows.Media.Animation;
using MelvoDor.Views.ViewPorts;
using MelvoDor.Views.Dialogs;
using MelvoDor.Views.ParamSet;

namespace MelvoDor.ViewModels
{
    public class MainWindowViewModel : ViewModelBase
    {
        #region Fields
        readonly IApplicationState _state;
        readonly IApplicationConfig _config;
        readonly IMediaService _mediaService;

        readonly ICommand _openFileCommand;
        readonly ICommand _openStreamCommand;
        readonly ICommand _openDiscCommand;
        readonly ICommand _openFolderCommand;

        readonly ICommand keyboardCommand;

        /// <summary>
        /// Assigned from outside after construction; the property handler, the open methods and the
        /// keyboard handler all use it.
        /// </summary>
        public MainWindowNew _parent;

        #endregion

        #region Properties
        /// <summary>
        /// 状态信息
        /// </summary>
        public IApplicationState State { get { return _state; } }

        /// <summary>
        /// 配置信息
        /// </summary>
        public IApplicationConfig Config { get { return _config; } }

        /// <summary>
        /// 媒体服务
        /// </summary>
        public IMediaService MediaService { get { return _mediaService; } }



        /// <summary>
        /// 打开文件
        /// </summary>
        public ICommand OpenFileCommand { get { return _openFileCommand; } }

        /// <summary>
        /// 打开StreamUrl
        /// </summary>
        public ICommand OpenStreamCommand { get { return _openStreamCommand; } }

        /// <summary>
        /// 打开光驱
        /// </summary>
        public ICommand OpenDiscCommand { get { return _openDiscCommand; } }

        /// <summary>
        /// 打开目录
        /// </summary>
        public ICommand OpenFolderCommand { get { return _openFolderCommand; } }



        /// <summary>
        /// 响应键盘指令
        /// </summary>
        public ICommand KeyboardCommand { get { return keyboardCommand; } }
        #endregion

        /// <summary>
        /// 更新当前播放页面事件
        /// </summary>
        public event LoadPlayerHandler LoadPlayer;

        #region Constructors

        public MainWindowViewModel(IApplicationState state, IApplicationConfig config, IMediaService mediaService)
        {
            #region Services

            _state = state;
            _config = config;
            _mediaService = mediaService;


            #endregion

            #region Commands

            // The Ctrl shortcuts in SwitchKeyboard call the same methods directly, with a null
            // parameter.
            _openFileCommand = new RelayCommand(OpenFile);
            _openStreamCommand = new RelayCommand(OpenStream);
            _openDiscCommand = new RelayCommand(OpenDisc);
            _openFolderCommand = new RelayCommand(OpenFolder);
            keyboardCommand = new RelayCommand(SwitchKeyboard);

            #endregion

            this.PropertyChanged += OnPropertyChanged;
            // The state's notifications are raised again here, so the cases below follow it.
            _state.PropertyChanged += (sender, e) => RaisePropertyChanged(e.PropertyName);
        }
        #endregion
        /// <summary>
        /// 属性变化处理函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only four property names are acted on; any other change passes through with no
            // effect.
            switch (e.PropertyName)
            {
                #region 隐藏或显示工具栏
                //隐藏或显示"FloatingToolsAndSubTrackWindow"
                case "IsHideToolFull":
                    // This case reads IsHideTool, not the property that changed. The bottom
                    // container is hidden or restored only while IsFillScreen is set, but the
                    // window fade runs either way.
                    if (this.State.IsHideTool)
                    {
                        if (this.State.IsFillScreen)
                        {
                            // The control and a method name are passed to
                            // ClassToTrans.PrivateFunc, and ShouldRestoreBottomBox is set only on
                            // this hiding path.
                            ClassToTrans.PrivateFunc(_parent.FloatingCtrl, "StartHideBottomContainer");
                            _parent.FloatingCtrl.ShouldRestoreBottomBox = true;
                        }
                    }
                    else
                    {
                        if (this.State.IsFillScreen)
                        {
                            ClassToTrans.PrivateFunc(_parent.FloatingCtrl, "EndHideBottomContainer");
                        }
                    }
                    _parent.FadeInWindow(this.State.IsHideTool);
                    break;
                #endregion
                #region 隐藏或显示按钮及侧边栏
                //隐藏或显示播放栏
                case "IsHideToolAndBtn":
                    // Three independent storyboards run: one for the right menu's Height and one
                    // for each button's Opacity. Each starts from the element's current value, so
                    // reversing midway continues from where the last animation stopped.
                    Storyboard story;
                    if (this.State.IsHideToolAndBtn)
                    {
                        #region 侧边栏动画
                        story = new Storyboard();
                        // HoldEnd keeps the final value after the animation completes; without it
                        // the property would fall back to its base value.
                        story.FillBehavior = System.Windows.Media.Animation.FillBehavior.HoldEnd;
                        // Hiding shrinks the menu to height 0 over five seconds. Showing, below,
                        // grows it back to MAIN_RIGHT_MENU_HEIGHT in 300 ms.
                        var doubleAnimation = new DoubleAnimation(_parent.mainRightMenu.Height, 0, new Duration(new TimeSpan(0, 0, 5)), FillBehavior.HoldEnd);
                        story.Children.Add(doubleAnimation);
                        Storyboard.SetTarget(doubleAnimation, _parent.mainRightMenu);
                        Storyboard.SetTargetProperty(doubleAnimation, new PropertyPath(MainWindowNew.HeightProperty));
                        story.Begin();
                        #endregion
                        story = new Storyboard();
                        story.FillBehavior = System.Windows.Media.Animation.FillBehavior.HoldEnd;
                        // On hide, the buttons fade to fully transparent over the same five
                        // seconds.
                        doubleAnimation = new DoubleAnimation(_parent.btnLight.Opacity, 0, new Duration(new TimeSpan(0, 0, 5)), FillBehavior.HoldEnd);
                        story.Children.Add(doubleAnimation);
                        Storyboard.SetTarget(doubleAnimation, _parent.btnLight);
                        Storyboard.SetTargetProperty(doubleAnimation, new PropertyPath(MainWindowNew.OpacityProperty));
                        story.Begin();
                        story = new Storyboard();
                        story.FillBehavior = System.Windows.Media.Animation.FillBehavior.HoldEnd;
                        doubleAnimation = new DoubleAnimation(_parent.btnSearch.Opacity, 0, new Duration(new TimeSpan(0, 0, 5)), FillBehavior.HoldEnd);
                        story.Children.Add(doubleAnimation);
                        Storyboard.SetTarget(doubleAnimation, _parent.btnSearch);
                        Storyboard.SetTargetProperty(doubleAnimation, new PropertyPath(MainWindowNew.OpacityProperty));
                        story.Begin();
                    }
                    else
                    {
                        #region 侧边栏动画
                        story = new Storyboard();
                        story.FillBehavior = System.Windows.Media.Animation.FillBehavior.HoldEnd;
                        var doubleAnimation = new DoubleAnimation(_parent.mainRightMenu.Height, MainWindowNew.MAIN_RIGHT_MENU_HEIGHT, new Duration(new TimeSpan(0, 0, 0, 0, 300)), FillBehavior.HoldEnd);
                        story.Children.Add(doubleAnimation);
                        Storyboard.SetTarget(doubleAnimation, _parent.mainRightMenu);
                        Storyboard.SetTargetProperty(doubleAnimation, new PropertyPath(MainWindowNew.HeightProperty));
                        story.Begin();
                        #endregion
                        story = new Storyboard();
                        story.FillBehavior = System.Windows.Media.Animation.FillBehavior.HoldEnd;
                        // On show, the buttons return only to 0.3 opacity, not to fully opaque.
                        doubleAnimation = new DoubleAnimation(_parent.btnLight.Opacity, 0.3, new Duration(new TimeSpan(0, 0, 0, 0, 300)), FillBehavior.HoldEnd);
                        story.Children.Add(doubleAnimation);
                        Storyboard.SetTarget(doubleAnimation, _parent.btnLight);
                        Storyboard.SetTargetProperty(doubleAnimation, new PropertyPath(MainWindowNew.OpacityProperty));
                        story.Begin();
                        story = new Storyboard();
                        story.FillBehavior = System.Windows.Media.Animation.FillBehavior.HoldEnd;
                        doubleAnimation = new DoubleAnimation(_parent.btnSearch.Opacity, 0.3, new Duration(new TimeSpan(0, 0, 0, 0, 300)), FillBehavior.HoldEnd);
                        story.Children.Add(doubleAnimation);
                        Storyboard.SetTarget(doubleAnimation, _parent.btnSearch);
                        Storyboard.SetTargetProperty(doubleAnimation, new PropertyPath(MainWindowNew.OpacityProperty));
                        story.Begin();
                    }
                    break;
                #endregion
                #region 更新字幕编码
                //改变字幕编码
                case "CurrentSubEncoding":
                    // Reopens State.LastFile through OpenFile. If LastFile is null, or is not a
                    // stream and no longer exists on disk, the file dialog opens instead.
                    OpenFile(State.LastFile);
                    break;
                #endregion
                #region 显示或隐藏侧边栏及按钮
                /// <summary>
                /// 显示或隐藏侧边栏
                /// </summary>
                case "IsMenuVisibilityFull":
                    // Rebuilding the menu is left entirely to the window.
                    _parent.UpdateMainMenu();
                    break;
                #endregion
            }
        }

        /// <summary>
        /// 打开文件
        /// </summary>
        /// <param name="param"></param>
        public void OpenFile(object param)
        {
            // Any non-string parameter, or a path to a file that does not exist, falls through to
            // the dialog, unless it is a stream: OpenStream sets IsVideo to false before it calls.
            string filePath = param as string;
            bool isStream = !State.IsVideo && filePath != null;
            // The dialog is created on every call but shown only when no usable path was passed.
            OpenFileDialog openFileDialog = new OpenFileDialog();
            if (!isStream && (filePath == null || !System.IO.File.Exists(filePath)))
            {
                if (!string.IsNullOrEmpty(State.LastDirectory))
                    openFileDialog.InitialDirectory = State.LastDirectory;

                openFileDialog.DefaultExt = ".mp4";
                // Only .mp4 and .flv are offered. ShowDialog returns a nullable bool, so both
                // cancel (false) and null leave the state untouched.
                openFileDialog.Filter = "视频文件|*.mp4;*.flv";
                if (openFileDialog.ShowDialog() != true)
                    return;

                filePath = openFileDialog.FileName;
            }

            // IsVideo is reset to true once a path is chosen, so the stream flag that OpenStream
            // sets lasts for this one call only.
            State.IsVideo = true;
            State.MediaPath = filePath;
            State.LastFile = filePath;
            // A stream URL has no directory.
            if (!isStream)
                State.LastDirectory = System.IO.Path.GetDirectoryName(filePath);

            // Open must report 0 for playback to go on. With any other result, the new path is
            // already stored in the state, but Play is not called and LoadPlayer is not raised.
            if (MediaService.Open(filePath).GetResult() == 0)
            {
                // Blocks the calling thread for one second before Play; for a bound command, that
                // is the UI thread.
                System.Threading.Thread.Sleep(1000);
                MediaService.Play();
                // LastPaCommand is 2 after a keyboard play, 1 after a pause and 0 before either.
                // The reported state follows that last command, even though Play was just called.
                if (State.LastPaCommand != 1)
                {
                    State.PlayerState = PlayerState.Playing;
                }
                else
                    State.PlayerState = PlayerState.Paused;
                // With no LoadPlayer subscriber, playback still starts, but the file check,
                // CurrentFile update and clearAppear below are skipped.
                if (LoadPlayer != null)
                {
                    /// <summary>
                    /// 表示播放能播放的文件，避免播放图片等文件
                    /// </summary>
                    if (isStream || Common.FilePathHandle.GetSupportedFile(filePath, _state, _parent))
                    {

                        //取上下级路径中的下级路径
                        string MenuFolder;
                        // When PathDictionary has an entry for LastDirectory, CurrentFile becomes
                        // that entry, a backslash and the part of LastFile after its last
                        // backslash. For example, an entry "Movies" and LastFile "C:\v\a.mp4" give
                        // "Movies\a.mp4". Streams skip this step.
                        if (!isStream && State.PathDictionary.TryGetValue(State.LastDirectory, out MenuFolder))
                        {
                            State.CurrentFullSource = filePath;
                            State.CurrentFile = MenuFolder + "\\" + State.LastFile.Substring(State.LastFile.LastIndexOf("\\") + 1);

                        }
                        // Subscribers receive the PlayerState chosen above, not the raw result of
                        // Play.
                        LoadPlayer(State.PlayerState);

                        _parent.clearAppear(null);
                    }

                }
            }
        }

        public void OpenStream(object param)
        {
            // A minimized main window is restored first, so the dialog it owns can be seen.
            Window window = Application.Current.MainWindow;
            if (window.WindowState == System.Windows.WindowState.Minimized)
                window.WindowState = WindowState.Normal;

            StreamInputDialog inputBox = new StreamInputDialog();
            inputBox.Owner = window;
            // The dialog starts out filled with the last opened file or URL.
            inputBox.Url = State.LastFile;
            inputBox.Title = "Stream地址";
            // Only an accepted dialog with a non-empty URL goes on; cancelling changes nothing.
            if ((bool)inputBox.ShowDialog())
            {
                string url = inputBox.Url;
                if (string.IsNullOrEmpty(url))
                    return;
                System.Threading.Thread.Sleep(1000);
                // Setting IsVideo to false is what makes OpenFile treat this URL as a stream and
                // skip the file-existence check and the dialog.
                State.IsVideo = false;
                State.MediaPath = url;
                OpenFile(url);

                // The same method may already have been called inside OpenFile, when it raised
                // LoadPlayer.
                _parent.clearAppear(null);
            }

        }

        public void OpenFolder(object param)
        {
            // Set before the dialog opens, so it stays true even when the dialog is cancelled.
            State.IsVideo = true;

            System.Windows.Forms.FolderBrowserDialog openFolderDialog = new System.Windows.Forms.FolderBrowserDialog();
            string path;
            // The dialog starts in the last used folder, or in the process's current directory
            // when none is stored.
            if (!string.IsNullOrEmpty(State.LastDirectory))
                path = State.LastDirectory;
            else
                path = System.Environment.CurrentDirectory;

            openFolderDialog.SelectedPath = path;
            System.Windows.Forms.DialogResult result = openFolderDialog.ShowDialog();
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                string Path = openFolderDialog.SelectedPath;
                // The list comes from the chosen folder, filtered by State.FileExtensions;
                // LastDirectory is not changed by this choice.
                State.MediaPathList = Common.FilePathHandle.GetFolderFiles(Path, State.FileExtensions);
                if (State.MediaPathList != null && State.MediaPathList.Count > 0)
                {
                    /// <summary>
                    /// 文件处理完成
                    /// </summary>
                    Common.FilePathHandle.ConvetToDic(State);
                    // SwitchKeyboard's Left and Right compare against this count to decide between
                    // stepping through files and seeking.
                    State.MediaNums = State.MediaPathList.Count;
                    if (LoadPlayer != null)
                    {
                        // The assignment inside the call sets PlayerState to Stopped and passes
                        // that value on; it only happens when LoadPlayer has subscribers.
                        LoadPlayer(State.PlayerState = PlayerState.Stopped);
                    }
                    _parent.clearAppear(null);
                }
                else
                {
                    // No file to step through: Left and Right seek instead.
                    State.MediaNums = 0;
                    return;
                }

            }
        }

        public void OpenDisc(object param)
        {
            State.IsVideo = true;
            State.MediaName = State.MediaName;
        }

        #region Keyboard
        private void SwitchKeyboard(object mode)
        {
            // The parameter must be a boxed Key; any other type throws at this cast.
            var key = (Key)mode;
            // Modifiers are read from the keyboard when the command runs, not from the original
            // key event.
            var ctrl = (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control;
            var shift = (Keyboard.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift;
            var alt = (Keyboard.Modifiers & ModifierKeys.Alt) == ModifierKeys.Alt;
            // Only three combinations are handled: no modifier, Ctrl alone and Alt alone. Any
            // other mix, such as Ctrl+Shift, is ignored.
            if (!ctrl && !shift && !alt)
            {
                switch (key)
                {
                    case Key.Space:
                    case Key.MediaPlayPause:
                        // Any state other than Playing, including Stopped, starts playback.
                        // LastPaCommand records 2 for play and 1 for pause, and OpenFile reads it
                        // later.
                        if (State.PlayerState != PlayerState.Playing)
                        {
                            MediaService.Play();
                            State.LastPaCommand = 2;
                            State.PlayerState = PlayerState.Playing;
                        }
                        else
                        {
                            MediaService.Pause();
                            State.LastPaCommand = 1;
                            State.PlayerState = PlayerState.Paused;
                        }
                        break;
                    // Stop leaves LastPaCommand as it was, so a following OpenFile still follows
                    // the last play or pause.
                    case Key.MediaStop:
                        MediaService.Stop();
                        State.PlayerState = PlayerState.Stopped;
                        break;
                    case Key.Enter:
                        // Full screen is entered or left by passing a method name on the window to
                        // ClassToTrans.PrivateFunc.
                        if (!this.State.IsFullScreen)
                        {
                            ClassToTrans.PrivateFunc(_parent, "EnterFullScreen");
                        }
                        else
                        {
                            ClassToTrans.PrivateFunc(_parent, "ExitFullScreen");
                        }
                        break;
                    case Key.Left:
                        #region
                        // With more than one file, Left opens the previous one and wraps from the
                        // first to the last; with 5 files, index 0 becomes 4.
                        if (State.MediaNums > 1)
                        {
                            Logger.Info("左键", "调整模式");
                            _parent.CurrentIndex -= 1;
                            if (_parent.CurrentIndex < 0)
                                _parent.CurrentIndex = State.MediaNums - 1;

                            Logger.Info(_parent.CurrentIndex, State.MediaPathList.Count);
                            // MediaPathList must hold at least MediaNums entries. Because
                            // OpenFolder left IsVideo true and the path exists, OpenFile opens it
                            // without a dialog.
                            OpenFile(State.MediaPathList[_parent.CurrentIndex]);
                        }
                        else
                        {
                            // With one file or none, Left instead moves CurrentPosition back by
                            // 3,000,000.
                            State.CurrentPosition -= 300 * 10000;
                        }
                        #endregion
                        break;
                    case Key.Right:
                        #region
                        // Right wraps the other way; with 5 files, index 4 becomes 0.
                        if (State.MediaNums > 1)
                        {
                            Logger.Info("右键", "调整模式");
                            _parent.CurrentIndex += 1;
                            if (_parent.CurrentIndex >= State.MediaNums)
                                _parent.CurrentIndex = 0;
                            
                            Logger.Info(_parent.CurrentIndex, State.MediaPathList.Count);
                            OpenFile(State.MediaPathList[_parent.CurrentIndex]);
                        }
                        else
                        {
                            // Moves CurrentPosition forward by the same 3,000,000 that Left
                            // subtracts.
                            State.CurrentPosition += 300 * 10000;
                        }
                        #endregion
                        break;
                }
            }
            else if (ctrl && !shift && !alt)
            {
                switch (key)
                {
                    // Passing null makes OpenFile always show its file dialog.
                    case Key.O:
                        OpenFile(null);
                        break;
                    case Key.F:
                        OpenFolder(null);
                        break;
                    case Key.S:
                        OpenStream(null);
                        break;
                    case Key.P:
                        // Ctrl+P opens the parameter window through its static ShowSingle.
                        ParamSetWindow.ShowSingle();
                        break;
                }
            }
            else if (!ctrl && !shift && alt)
            {
                switch (key)
                {
                    // Alt+1, Alt+2 and Alt+0 set exactly one of IsMedium, IsLarge and IsSmall,
                    // while Alt+3 clears all three. Every Alt case clears IsVLC and then calls
                    // UpdateWindowSize(0).
                    case Key.D1:
                        this.State.IsVLC = false;
                        this.State.IsSmall = false;
                        this.State.IsMedium = true;
                        this.State.IsLarge = false;
                        _parent.UpdateWindowSize(0);
                        break;
                    case Key.D2:
                        this.State.IsVLC = false;
                        this.State.IsSmall = false;
                        this.State.IsMedium = false;
                        this.State.IsLarge = true;
                        _parent.UpdateWindowSize(0);
                        break;
                    case Key.D3:
                        this.State.IsVLC = false;
                        this.State.IsSmall = false;
                        this.State.IsMedium = false;
                        this.State.IsLarge = false;
                        _parent.UpdateWindowSize(0);
                        break;
                    case Key.D0:
                        this.State.IsVLC = false;
                        this.State.IsSmall = true;
                        this.State.IsMedium = false;
                        this.State.IsLarge = false;
                        _parent.UpdateWindowSize(0);
                        break;
                }
            }
        }

        #endregion

        public void ResetCommond(object index)
        {

        }

        #region Operate
        private void Menu1(object isChecked)
        {
            _parent.btnSearch.Visibility = (bool)isChecked ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
        }

        private void Menu2(object isChecked)
        {
            _parent.btnLight.Visibility = (bool)isChecked ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
        }

        private void Menu3(object isChecked)
        {
        }

        private void Menu4(object isChecked)
        {
        }
        #endregion
    }
}
