using System;
using System.Windows;
using System.Windows.Input;
using WP.Common.Helpers.Debug;
using MelvoDor.Helpers.Platforms;

namespace MelvoDor.Views.Dialogs
{
	/// <summary>
	/// StreamInputDialog.xaml 的交互逻辑
	/// </summary>
	public partial class StreamInputDialog : Window
	{
		/// <summary>
		/// 初始化StreamInputDialog类的一个新实例
		/// </summary>
		public StreamInputDialog()
		{
			this.InitializeComponent();

			// Needed for WindowStartupLocation CenterOwner to center on the main window.
			this.Owner = Application.Current.MainWindow;
            try
            {
                // Clipboard access can throw when another process holds it. The error is only
                // logged, and Url keeps its previous value.
                this.Url = ClipboardHelper.GetText();
            }
            catch (Exception ex)
            {
                Logger.WriteLine(ex);
            }
		}

		public static readonly DependencyProperty UrlProperty = DependencyProperty.Register("Url", typeof(string), typeof(StreamInputDialog));

		/// <summary>
		/// 获取URL
		/// </summary>
		public string Url { get { return (string)GetValue(UrlProperty); } set { SetValue(UrlProperty, value); } }

		/// <summary>
		/// 当点击OK按钮时发生
		/// </summary>
		/// <param name="sender">事件发送者</param>
		/// <param name="e">时间参数</param>
		private void OKButton_Click(object sender, RoutedEventArgs e)
		{
            // Setting DialogResult closes the dialog and makes ShowDialog return true.
            this.DialogResult = true;
		}

		/// <summary>
		/// 当点击Cancel按钮时发生
		/// </summary>
		/// <param name="sender">事件发送者</param>
		/// <param name="e">时间参数</param>
		private void CancelButton_Click(object sender, RoutedEventArgs e)
		{
			// The Cancel button is also IsCancel, so Escape reaches this handler too.
			this.DialogResult = false;
		}

		/// <summary>
		/// 当点击Enter键时发生
		/// </summary>
		/// <param name="sender">事件发送者</param>
		/// <param name="e">时间参数</param>
		private void URLKeyDown(object sender, RoutedEventArgs e)
		{
			//press enter
			KeyEventArgs args = e as KeyEventArgs;
			// Enter confirms exactly like OK.
			if (args != null && args.Key == Key.Enter)
			{
				this.DialogResult = true;
			}
		}
	}
}
