/*
 * A 2D player control bound to one view model that all instances share. The first constructor call
 * creates that model through the application's ViewModelFactory, and later instances reuse it.
 * Each control keeps its owning MainWindowNew and exposes WindowsStateChange through explicit
 * accessors over a private delegate.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Controls.Primitives;
using MelvoDor.Views.Dialogs;
using MelvoDor.BaseDefine;
using MelvoDor.Models.State;

namespace MelvoDor.Views
{
    /// <summary>
    /// Player2D.xaml 的交互逻辑
    /// </summary>
    public partial class Player2D : UserControl
    {
        #region 字段及属性

        /// <summary>
        /// Static, so the model outlives any single control and every Player2D reads and writes the
        /// same state.
        /// </summary>
        private static MelvoDor.ViewModels.Play2DModel model;

        private MainWindowNew mainWindow;

        private WindowsStateChangeHandler windowsStateChange;

        public event WindowsStateChangeHandler WindowsStateChange
        {
            add { this.windowsStateChange += value; }
            remove { this.windowsStateChange -= value; }
        }

        /// <summary>
        /// 进度条储存信息的时间
        /// </summary>
        bool sliderSavingTime = false;
        #endregion
        #region 方法
        public Player2D(MainWindowNew mainWindow)
        {
            this.mainWindow = mainWindow;
            // Only the first Player2D calls the factory; every later one finds the model already
            // set.
            if (model == null)
                model = ((App)Application.Current).ViewModelFactory.CreatePlay2DModel();
            // DataContext is set before InitializeComponent, so bindings declared in the XAML
            // resolve against the model as soon as they are created.
            this.DataContext = model;
            this.InitializeComponent();
        }
        #endregion
        private void Player_MouseDown(object sender, MouseButtonEventArgs e)
        {
        }
        // 图像大小改变
        private void ElementAirspacePanelPlayer_SizeChanged(object sender, SizeChangedEventArgs e)
        {
        }
    }
}
