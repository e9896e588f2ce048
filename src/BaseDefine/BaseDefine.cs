/*
 * Shared view-layer types: a shortcut list, play and resize enums, and delegates for mouse-down
 * and window state change handlers.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using MelvoDor.Common;

namespace MelvoDor.BaseDefine
{
    public class ShortCutList : List<ShortCutInfo> { }

    public enum PlayModel { VR }

    public enum ResizeDirection { Left, Right, Top, TopLeft, TopRight, Bottom, BottomLeft, BottomRight }

    public delegate void MyMouseDownHandler(object sender, MouseButtonEventArgs e);

    public delegate void WindowsStateChangeHandler(WindowState state);
}
