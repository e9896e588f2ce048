/*
 * A dialog that displays the key pressed and keeps it, so callers read Key after it closes.
 */
using System.Windows;
using System.Windows.Input;

namespace MelvoDor.Views.Dialogs
{
    /// <summary>
    /// Interaction logic for KeyInputDialog.xaml
    /// </summary>
    public partial class KeyInputDialog : Window
    {
        private Key key;

        public KeyInputDialog()
        {
            InitializeComponent();
        }

        public Key Key
        {
            get { return this.key; }
        }

        private void PreviewKeyDownHandler(object d, KeyEventArgs e)
        {
            // With Alt held, WPF reports Key.System and puts the real key in SystemKey, so Alt+F
            // records F.
            var key = e.Key == Key.System ? e.SystemKey : e.Key;
            this.textBlock.Text = key.ToString();
            this.key = key;
            // 捕获按键事件
            e.Handled = true;
        }
    }
}
