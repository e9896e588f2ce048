using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MelvoDor.BaseDefine;
using MelvoDor.Common;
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
        }

        private bool _isWindowClosed = true;

        public static void ShowSingle()
        {
        }

        private void Window_Closed(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Wired to the DockPanel's left-button press, because WindowStyle None leaves no title bar
        /// to drag.
        /// </summary>
        private void DragWindow(object sender, MouseButtonEventArgs e)
        {
        }

        /// <summary>
        /// Wired to ApplyButton's Click in the XAML.
        /// </summary>
        private void Button_SaveKey_Click(object sender, RoutedEventArgs e)
        {
        }
    }
}
