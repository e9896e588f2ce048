/*
 * Default player view: it takes its data context from the application's view-model factory and
 * passes clicks and mouse moves on the video area to the main window held in _parentMain. A press
 * followed by a release on the video flips the window's tickBool. This switches between hiding the
 * subtitle window with IsFullScreen set, and showing it with IsFullScreen cleared. _parentMain
 * must be assigned before any handler runs.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MelvoDor.ViewModels;
using System.Windows.Media.Effects;
using System.Windows.Media.Animation;
using MelvoDor.Models.State;
namespace MelvoDor.Views.ViewPorts
{
    /// <summary>
    /// PlayerDefault.xaml 的交互逻辑
    /// </summary>
    public partial class PlayerDefault : UserControl
    {
        readonly PlayDefaultModel _model;
        public MainWindowNew _parentMain;
        bool _result;
        /// <summary>
        /// Set while a press that began on the video lasts.
        /// </summary>
        bool _pressed;

        #region Util
        public PlayerDefault()
        {
            // Needs App's ViewModelFactory, which App's constructor builds, so this control can
            // only be created after that.
            _model = ((App)Application.Current).ViewModelFactory.CreatePlayDefaultModel();
            // Set before InitializeComponent, so bindings resolve against the model from the
            // start.
            this.DataContext = _model;
            InitializeComponent();
        }
        #endregion

        #region Click

        private void btnOpenFolder_Click(object sender, RoutedEventArgs e)
        {
            this._parentMain.btnOpenFolder_Click(sender, e);
        }

        private void VideoGrid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            _pressed = true;
        }

        private void VideoGrid_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // A release with no press on the video, such as the one that ends a dialog's
            // double-click, is not a click.
            if (sender == null || !_pressed)
                return;
            // Cleared before acting, so each press toggles at most once.
            _pressed = false;
            this._parentMain.hideRight();
            // If tickBool is false while IsFullScreen is already true, nothing changes here except
            // hiding the right menu.
            if (this._parentMain.tickBool == true)
            {
                this._parentMain.tickBool = false;
                this._parentMain.subTextWindow.Visibility = System.Windows.Visibility.Visible;
                this._parentMain._state.IsFullScreen = false;
            }
            else
            {
                if (this._parentMain._state.IsFullScreen == false)
                {
                    this._parentMain.tickBool = true;
                    this._parentMain.subTextWindow.Visibility = System.Windows.Visibility.Hidden;
                    this._parentMain._state.IsFullScreen = true;
                }
            }

        }

        /// <summary>
        /// 设置隐藏自定义菜单栏
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void VideoGrid_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            // Runs only while the pointer is over none of the right menu and the two buttons, so
            // moving onto them keeps the menu open.
            if (!this._parentMain.mainRightMenu.IsMouseOver && !this._parentMain.btnLight.IsMouseOver
                && !this._parentMain.btnSearch.IsMouseOver)
            {
                this._parentMain.hideRight();
                this._parentMain.EasyBackF = true;
                this._parentMain.EasyBack();
            }
        }
        #endregion
    }
}
