/*
 * Window that switches between maximized and normal by F3 or by a call to ToggleFullScreen, and
 * changes its frame on every state change. Maximized with canUIFullScreen set, it drops the border
 * and resizing; any other state brings back the three-D border and resize grip. The constructor
 * sets canUIFullScreen to true.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace MelvoDor.BaseDefine
{
	/// <summary>
	/// 可全屏的窗体基类
	/// </summary>
	public class FullScreenWindow : WindowBase
	{
		/// <summary>
		/// 是否可通过UI进行全屏切换
		/// </summary>
		private bool canUIFullScreen;

		/// <summary>
		/// 发生按键按下事件时调用
		/// </summary>
		/// <param name="e">事件参数</param>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			// Handled is not checked here, so F3 toggles whatever earlier handlers did; a null
			// argument is ignored.
			if (e != null && e.Key == Key.F3)
			{
				ToggleFullScreen();
			}
		}

		/// <summary>
		/// 改变全屏状
		/// </summary>
		public void ToggleFullScreen()
		{
			// Every state except Maximized, Minimized included, goes to Maximized.
			if (WindowState == WindowState.Maximized)
			{
				WindowState = WindowState.Normal;
			}
			else
			{
				WindowState = WindowState.Maximized;
			}
		}
		/// <summary>
		/// 窗口状态改变时发生
		/// </summary>
		/// <param name="e">事件参数</param>
		protected override void OnStateChanged(EventArgs e)
		{
			base.OnStateChanged(e);
			if (WindowState == WindowState.Maximized)
			{
				//full screen
				if (canUIFullScreen)
				{
					// Only this branch depends on canUIFullScreen; when it is false, a maximized
					// window keeps its current frame.
					WindowStyle = System.Windows.WindowStyle.None;
					this.ResizeMode = System.Windows.ResizeMode.NoResize;
				}
			}
			else
			{
				//normal
				WindowStyle = System.Windows.WindowStyle.ThreeDBorderWindow;
				// Leaving the maximized state always restores the border and grip.
				this.ResizeMode = System.Windows.ResizeMode.CanResizeWithGrip;
			}
		}

		/// <summary>
		/// 初始化FullScreenWindow类的一个实例
		/// </summary>
		public FullScreenWindow()
			: base()
		{
			canUIFullScreen = true;
		}
	}
}
