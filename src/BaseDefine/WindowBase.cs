/*
 * Defines a base WPF window that holds references to title-bar panels, a settings button, a
 * content canvas and a resize-cursor map, and exposes a custom mouse-down event through explicit
 * add and remove accessors over a private delegate field. It also imports the Win32 SendMessage
 * function. Closing is handed to the base window unchanged. AllowSizeToContent turns a bool into a
 * SizeToContent mode. FindVisualChild, FindStackPanelByName and the GridContent getter return null
 * for every input.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Controls;
using System.Windows.Input;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Media.Animation;
using System.Timers;

namespace MelvoDor.BaseDefine
{
    public class WindowBase : Window
    {
        #region 字段
        // 指向当前窗口的句柄
        private HwndSource mSource;
        public bool bShowTitle;
        /// <summary>
        /// A GridLength built from a plain double is an absolute pixel length, so this starts as
        /// zero pixels.
        /// </summary>
        private GridLength old_Height = new GridLength(0);
        // 标题面板
        private StackPanel stackPanelTitle;
        private StackPanel gridOnline;
        private StackPanel gridMyWB;
        private StackPanel gridPlay;
        private StackPanel stackPanelSetting;
        private ImageButton btn_set;
        /// <summary>
        /// Keyed by ResizeDirection, so each direction can hold at most one cursor; the map starts
        /// empty.
        /// </summary>
        private Dictionary<ResizeDirection, Cursor> m_dicResCursors = new Dictionary<ResizeDirection, Cursor>();

        /// <summary>
        /// Backing delegate for MyMouseDown; it stays null until a handler is added, so any code
        /// that raises it has to check for null first.
        /// </summary>
        private MyMouseDownHandler mMouseDown;

        public event MyMouseDownHandler MyMouseDown
        {
            // Delegate += combines handlers, so adding the same handler twice makes it run twice;
            // -= removes only its last occurrence.
            add { this.mMouseDown += value; }
            remove { this.mMouseDown -= value; }
        }

        private bool disLoad = false;
        private Grid VideoSlide;

        private Button innerBtn;
        private Canvas gridContent;
        #endregion
        #region 方法
        /// <summary>
        /// With CharSet.Auto the Unicode form of SendMessage is bound on current Windows; what
        /// wParam and lParam mean depends on the message passed in wMsg.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("User32.DLL", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr hwnd, uint wMsg, IntPtr wParam, IntPtr lParam);
        #endregion
        public WindowBase()
        {
        }
        /// <summary>
        /// 更新并且显示标题栏
        /// </summary>
        public void UpdateTitle(bool d)
        {
        }

        private void MouseHandle(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// 最小化主界面
        /// </summary>
        protected virtual void MinWin()
        {
        }

        public virtual void ChangeWinMax()
        {
        }

        public void UpdateMaxBtn()
        {
        }

        /// <summary>
        /// Callers that loop over the result must guard against null, since this returns null
        /// rather than an empty list.
        /// </summary>
        public List<T> FindVisualChild<T>(DependencyObject obj) where T : DependencyObject
        {
            return null;
        }

        private void UpdateResizeGridVisibility()
        {
        }

        private void WindowBase_Loaded(object sender, RoutedEventArgs e)
        {
        }

        public virtual void UnLoad()
        {
        }

        private void ResizeGrid_MouseMove(object sender, MouseEventArgs e)
        {
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // The base call raises the Closing event, so its handlers can still set e.Cancel to
            // keep the window open.
            base.OnClosing(e);
        }

        public Canvas GridContent
        {
            get
            {
                // The setter stores nothing, so reading back always yields null whatever was
                // assigned.
                return null;
            }
            set
            {
            }
        }

        private void ointDrag()
        {
        }

        private void ointDrag(object sender, MouseEventArgs e)
        {
        }

        private void ResizeGrid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
        }

        private void ResizeGrid_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
        }

        private void ResizeWindow(ResizeDirection direction)
        {
        }

        /// <summary>
        /// The getter reports true whatever was assigned. Setting true makes the window size its
        /// height to its content; false turns that off.
        /// </summary>
        public bool AllowSizeToContent
        {
            get
            {
                return true;
            }
            set
            {
                // Height mode leaves Width under manual control; for example true gives
                // SizeToContent.Height and false gives Manual, which keeps the current size.
                SizeToContent = value ? SizeToContent.Height : SizeToContent.Manual;
            }
        }
        public void SetZaiXianVideoVisible(bool show)
        {
        }

        public StackPanel FindStackPanelByName(DependencyObject obj, string name)
        {
            // Returns null for every object and name, so a caller cannot tell whether a panel was
            // found.
            return null;
        }

        /// <summary>
        /// 微博播放界面
        /// </summary>
        /// <param name="show"></param>
        public void SetMyWBisible(bool show)
        {
        }

        /// <summary>
        /// 收藏播放界面
        /// </summary>
        /// <param name="show"></param>
        public void SetSettingisible(bool show)
        {
        }

        private void BtnMax_MouseLeftButtonUp(object sender, RoutedEventArgs e)
        {
        }

        void d_Completed(object sender, EventArgs e)
        {
        }

        // 管理微博
        private void btn_setting_Click(object sender, RoutedEventArgs e)
        {
        }

        private void TagBtn_ImgClick(object sender, RoutedEventArgs e)
        {
        }

        private void InitialVideoSide()
        {
        }

        private void btn_set_Click(object sender, RoutedEventArgs e)
        {
        }

        private void MyMouseHook(object sender, MouseEventArgs e)
        {
        }
    }
}
