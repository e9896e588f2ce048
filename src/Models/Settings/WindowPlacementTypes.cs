/*
 * Names the window kinds and holds a window's integer width, height and X, Y position.
 */
namespace MelvoDor.Models.Settings
{
    public enum WindowType { MainWindow }

    public class WindowSize
    {
        public int Height { get; set; }
        public int Width { get; set; }
    }

    public class WindowLocation
    {
        public int X { get; set; }
        public int Y { get; set; }
    }
}
