using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using MelvoDor.BaseDefine;
using MelvoDor.Common;
using MelvoDor.Models.Config;
using MelvoDor.Models.Settings;
using MelvoDor.Models.State;
using MelvoDor.RoutedCommand;
using MelvoDor.Services;
using MelvoDor.ViewModels;
using Microsoft.Win32;
using WP.Common;

namespace MelvoDor.Views
{
    /// <summary>
    /// The main window: the start view over the player view, the play list on the right and the
    /// tool bar below. Its view models come from the application's ViewModelFactory.
    /// </summary>
    public partial class MainWindowNew : FullScreenWindow
    {
        public const double MAIN_RIGHT_MENU_HEIGHT = 120;

        public readonly IApplicationState _state;

        readonly MainWindowViewModel ViewModel;

        readonly Player2D player2D;

        /// <summary>
        /// Hides the tools when the mouse has rested over the video.
        /// </summary>
        readonly DispatcherTimer hideTimer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(3) };

        /// <summary>
        /// The size the window opened with, which the Alt+digit sizes scale.
        /// </summary>
        readonly Size openSize;

        /// <summary>
        /// The index in the state's MediaPathList that Left and Right step from.
        /// </summary>
        public int CurrentIndex { get; set; }

        /// <summary>
        /// The play list entry playing now.
        /// </summary>
        public PlayFileStruct curPlayFile;

        public bool tickBool;

        /// <summary>
        /// Set before EasyBack to bring the tools back.
        /// </summary>
        public bool EasyBackF;

        public FloatingToolsAndSubTrackWindow FloatingCtrl { get; private set; }

        public MainWindowNew(IApplicationState state, IApplicationConfig config, IMediaService mediaService)
        {
            _state = state;
            InitializeComponent();

            var factory = ((App)Application.Current).ViewModelFactory;
            ViewModel = factory.CreateMainWindowViewModel();
            ViewModel._parent = this;
            ViewModel.LoadPlayer += OnLoadPlayer;
            DataContext = ViewModel;

            var mediaViewModel = factory.CreateMediaViewModel();
            mediaViewModel.LoadPlayer += (c, s, p, path) => { ViewModel.OpenFile(path); return s.ActivePlayer; };
            toolBar.DataContext = mediaViewModel;

            var playListViewModel = factory.CreatePlayListViewModel();
            playListViewModel.LoadPlayer += OnLoadPlayer;
            playList.DataContext = playListViewModel;
            playList._parentMain = this;
            playerDefault._parentMain = this;
            player2D = new Player2D(this) { Visibility = Visibility.Collapsed };
            playerHost.Children.Insert(0, player2D);
            FrameworkElementExtensions.SetVrView(this, factory.CreateViewPortViewModel());

            CommandBindings.Add(new CommandBinding(RoutedCommands.PlayCommand, OnPlayCommand));
            hideTimer.Tick += (sender, e) =>
            {
                hideTimer.Stop();
                _state.IsHideTool = true;
                _state.IsHideToolAndBtn = true;
            };

            ApplyPlacement();
            openSize = new Size(Width, Height);
            _state.PropertyChanged += OnStateChanged;
            Loaded += OnLoaded;
        }

        #region Window

        void ApplyPlacement()
        {
            var placement = _state.WindowManager.GetWindow(WindowType.MainWindow);
            if (placement == null)
                return;
            Title = placement.Title;
            Width = placement.Size.Width;
            Height = placement.Size.Height;
            Left = placement.Location.X;
            Top = placement.Location.Y;
            WindowState = placement.WindowState;
            // No StateChanged comes for the state the window opens with, so a maximized start is
            // made full screen here, as a later maximize is.
            if (WindowState == WindowState.Maximized)
                OnStateChanged(EventArgs.Empty);
        }

        void OnLoaded(object sender, RoutedEventArgs e)
        {
            FloatingCtrl = new FloatingToolsAndSubTrackWindow { Owner = this };
            // The keys reach the window, which hands them to the keyboard command.
            Focus();
            // Started with a file: the application sets it after it created the window.
            if (!string.IsNullOrEmpty(_state.MediaPath))
                ViewModel.OpenFile(_state.MediaPath);
        }

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            HwndSource.FromHwnd(new WindowInteropHelper(this).Handle).AddHook(WndProc);
        }

        /// <summary>
        /// Opens the file that a second start of the program hands over.
        /// </summary>
        IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if (msg == Win32.WM_COPYDATA)
            {
                var data = (COPYDATASTRUCT)Marshal.PtrToStructure(lParam, typeof(COPYDATASTRUCT));
                if (data.lpData != null && data.lpData.StartsWith(Win32.strOrderHeader))
                {
                    string file = data.lpData.Substring(Win32.strOrderHeader.Length);
                    Dispatcher.BeginInvoke(new Action(() => ViewModel.OpenFile(file)));
                    handled = true;
                }
            }
            return IntPtr.Zero;
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);
            // Every key reaches the command first, whichever element inside the window has focus
            // (a play list entry takes Space and the arrows). Alt combinations come as Key.System.
            ViewModel.KeyboardCommand.Execute(e.Key == Key.System ? e.SystemKey : e.Key);
        }

        protected override void OnStateChanged(EventArgs e)
        {
            base.OnStateChanged(e);
            // Maximized is full screen (FullScreenWindow drops the border).
            if (WindowState != WindowState.Minimized)
                _state.IsFullScreen = WindowState == WindowState.Maximized;
        }

        void OnStateChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != "IsFullScreen")
                return;
            if (_state.IsFullScreen)
                EnterFullScreen();
            else
                ExitFullScreen();
        }

        private void EnterFullScreen()
        {
            WindowState = WindowState.Maximized;
        }

        private void ExitFullScreen()
        {
            WindowState = WindowState.Normal;
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            var placement = _state.WindowManager.GetWindow(WindowType.MainWindow);
            if (e.Cancel || placement == null)
                return;
            placement.Size = new WindowSize { Width = (int)RestoreBounds.Width, Height = (int)RestoreBounds.Height };
            placement.Location = new WindowLocation { X = (int)RestoreBounds.Left, Y = (int)RestoreBounds.Top };
            placement.WindowState = WindowState;
        }

        protected override void OnClosed(EventArgs e)
        {
            _state.PropertyChanged -= OnStateChanged;
            hideTimer.Stop();
            base.OnClosed(e);
        }

        /// <summary>
        /// Alt+0, 1 and 2 give a half, the whole and one and a half of the size the window opened
        /// with, from the state's size flags; with none set the size stays. The callers pass 0.
        /// </summary>
        public void UpdateWindowSize(int size)
        {
            double scale = _state.IsSmall ? 0.5 : _state.IsMedium ? 1 : _state.IsLarge ? 1.5 : 0;
            if (scale == 0)
                return;
            WindowState = WindowState.Normal;
            Width = openSize.Width * scale;
            Height = openSize.Height * scale;
        }

        #endregion

        #region Views and tools

        /// <summary>
        /// Shows the player view once media was opened; a path is opened first.
        /// </summary>
        void OnLoadPlayer(object param)
        {
            var path = param as string;
            if (path != null)
            {
                ViewModel.OpenFile(path);
                return;
            }
            // A folder was opened: Left and Right step from its first file.
            if ((PlayerState)param == PlayerState.Stopped)
                CurrentIndex = 0;
            player2D.Visibility = Visibility.Visible;
        }

        void OnPlayCommand(object sender, ExecutedRoutedEventArgs e)
        {
            var parameters = (PlayerParameters)e.Parameter;
            // Anything but a local file is a stream.
            _state.IsVideo = parameters.Url.IsFile;
            ViewModel.OpenFile(parameters.Url.IsFile ? parameters.Url.LocalPath : parameters.Url.AbsoluteUri);
        }

        /// <summary>
        /// Hides the start menu.
        /// </summary>
        public void clearAppear(object param)
        {
            playerDefault.wrapMenu.Visibility = Visibility.Collapsed;
        }

        public void UpdateMainMenu()
        {
            mainRightMenu.Visibility = _state.IsMenuVisibilityFull ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Hides the play list that the right menu opens.
        /// </summary>
        public void hideRight()
        {
            playList.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Shows the tools again when EasyBackF is set, and hides them after the mouse rests.
        /// </summary>
        public void EasyBack()
        {
            if (EasyBackF)
            {
                EasyBackF = false;
                _state.IsHideTool = false;
                _state.IsHideToolAndBtn = false;
            }
            hideTimer.Stop();
            hideTimer.Start();
        }

        public void FadeInWindow(bool hide)
        {
            toolBar.BeginAnimation(OpacityProperty, new DoubleAnimation(hide ? 0 : 1, new Duration(TimeSpan.FromMilliseconds(300))));
        }

        public void btnOpenFolder_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.OpenFolder(null);
        }

        void btnPlayList_Click(object sender, RoutedEventArgs e)
        {
            playList.Visibility = playList.Visibility == Visibility.Visible ? Visibility.Collapsed : Visibility.Visible;
        }

        void btnPrevious_Click(object sender, RoutedEventArgs e)
        {
            playList.PlayPrevious();
        }

        void btnNext_Click(object sender, RoutedEventArgs e)
        {
            playList.PlayNext();
        }

        #endregion

        #region Play list

        /// <summary>
        /// Plays the play list entry; an index outside the list is ignored. The callers pass false.
        /// </summary>
        public void PlayListFile(int index, bool bDirectPlay)
        {
            if (index < 0 || index >= playList.curPlayFileList.Count)
                return;
            curPlayFile = playList.curPlayFileList[index];
            playList._curPlayIndex = index;
            playList.ctrlPlayList.SelectedIndex = index;
            ViewModel.OpenFile(curPlayFile.sFile);
        }

        /// <summary>
        /// Adds a file the user chooses to the play list and plays it.
        /// </summary>
        public void OpenMedia()
        {
            var dialog = new OpenFileDialog { Title = R.GetString("OpenMedia"), Filter = R.GetString("OpenMediaFilter") };
            if (dialog.ShowDialog(this) != true)
                return;
            playList.AddFile(Path.GetFileName(dialog.FileName), dialog.FileName, false);
            PlayListFile(playList.curPlayFileList.FindFirst(dialog.FileName), false);
        }

        #endregion
    }
}
