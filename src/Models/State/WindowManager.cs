using System.Collections.Generic;
using MelvoDor.Models.Config;
using MelvoDor.Models.Settings;

namespace MelvoDor.Models.State
{
    /// <summary>
    /// Where a registered window stands: the window applies it when it opens and writes it back
    /// when it closes.
    /// </summary>
    public class WindowPlacement
    {
        public ViewPortConfig ViewPort { get; set; }
        public string Title { get; set; }
        public WindowSize Size { get; set; }
        public WindowLocation Location { get; set; }
        public System.Windows.WindowState WindowState { get; set; }
    }

    public class WindowManager
    {
        readonly Dictionary<WindowType, WindowPlacement> windows = new Dictionary<WindowType, WindowPlacement>();

        public void RegisterWindow(ViewPortConfig viewPort, WindowType type, string title, bool maximized)
        {
            windows[type] = new WindowPlacement
            {
                ViewPort = viewPort,
                Title = title,
                WindowState = maximized ? System.Windows.WindowState.Maximized : System.Windows.WindowState.Normal,
            };
        }

        /// <summary>
        /// Null when the window was not registered.
        /// </summary>
        public WindowPlacement GetWindow(WindowType type)
        {
            WindowPlacement placement;
            return windows.TryGetValue(type, out placement) ? placement : null;
        }
    }
}
