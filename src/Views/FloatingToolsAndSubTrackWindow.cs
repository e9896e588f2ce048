using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace MelvoDor.Views
{
    /// <summary>
    /// The floating window of tools and subtitle track over the video in fill-screen mode. The
    /// main window's view model hides and restores its bottom container.
    /// </summary>
    public class FloatingToolsAndSubTrackWindow : Window
    {
        readonly Border bottomContainer = new Border { Height = 60, VerticalAlignment = VerticalAlignment.Bottom };

        /// <summary>
        /// Set when the bottom container was hidden and is to come back.
        /// </summary>
        public bool ShouldRestoreBottomBox { get; set; }

        public FloatingToolsAndSubTrackWindow()
        {
            WindowStyle = WindowStyle.None;
            AllowsTransparency = true;
            Background = Brushes.Transparent;
            ShowInTaskbar = false;
            Content = bottomContainer;
        }

        private void StartHideBottomContainer()
        {
            bottomContainer.Visibility = Visibility.Collapsed;
        }

        private void EndHideBottomContainer()
        {
            bottomContainer.Visibility = Visibility.Visible;
            ShouldRestoreBottomBox = false;
        }
    }
}
