/*
 * Code-behind for a settings window kept to one open copy. ShowSingle makes a new window owned by
 * the main window when none exists or the last one has closed, and otherwise only activates the
 * open one. The Closed handler sets the flag that ShowSingle checks, so a closed window is
 * replaced rather than reused. Saving writes the shortcut list into the application settings
 * before saving the configuration.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MelvoDor.BaseDefine;
using MelvoDor.Common;
using MelvoDor.Models.Settings;
using MelvoDor.ViewModels;

namespace MelvoDor.Views.ParamSet
{
    /// <summary>
    /// ParamSetWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ParamSetWindow
    {
        private ParamSetWindowModel ViewModel;

        public ParamSetWindow()
        {
            // The view model is set as DataContext before InitializeComponent, so markup bindings
            // find it as they load.
            ViewModel = ((App)Application.Current).ViewModelFactory.CreateParamSetWindowViewModel();
            DataContext = ViewModel;
            InitializeComponent();
        }

        private bool _isWindowClosed = true;

        private static ParamSetWindow _instance;

        /// <summary>
        /// Shows the window, or brings forward the one that is open.
        /// </summary>
        public static void ShowSingle()
        {
            // A closed WPF window cannot be shown again, so a new one is built here instead of
            // reopening it.
            if (_instance == null || _instance._isWindowClosed)
            {
                _instance = new ParamSetWindow { Owner = Application.Current.MainWindow };
                _instance._isWindowClosed = false;
                _instance.Show();
            }
            _instance.Activate();
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            _isWindowClosed = true;
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void DragWindow(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        private void Button_SaveKey_Click(object sender, RoutedEventArgs e)
        {
            Properties.Settings.Default.SetProperty("shortcuts", ViewModel.Config.Common.ShortCuts);
            ViewModel.Config.Save(null);
        }
    }
}
