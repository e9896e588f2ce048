/*
 * A modal dialog where the user picks a drive, and optionally a video file on it, and the outcome
 * comes back through DialogResult. Choosing a file through the open-file dialog stores FileName
 * and closes with true at once. OK closes with true only when a drive or a file is set. Cancel
 * closes with false.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows;
using Microsoft.Win32;

namespace MelvoDor.Views.Dialogs
{
    /// <summary>
    /// DiscInputDialog.xaml 的交互逻辑
    /// </summary>
    public partial class DiscInputDialog : Window
    {
        private bool _result;

        public DiscInputDialog()
        {
            this.InitializeComponent();
        }

        public DriveInfo Drive
        {
            get;
            set;
        }

        /// <summary>
        /// The video file chosen on the drive; null when only the drive was chosen.
        /// </summary>
        public string FileName
        {
            get;
            private set;
        }

        /// <summary>
        /// 选择视频文件
        /// </summary>
        private void btnSelectFile_Click(object sender, RoutedEventArgs e)
        {
            // When Drive is null the initial directory is null, and the file dialog opens in its
            // default folder.
            var dialog = new OpenFileDialog { InitialDirectory = Drive?.RootDirectory.FullName };
            // ShowDialog returns bool?, so both false and null count as cancelled, and FileName
            // and DialogResult stay unchanged.
            if (dialog.ShowDialog(this) != true)
                return;
            FileName = dialog.FileName;
            // Setting DialogResult on a window opened with ShowDialog closes it, and ShowDialog
            // then returns this value.
            this.DialogResult = true;
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // Example: a drive set with no file gives true, and neither set gives false; both
            // values close the dialog.
            this.DialogResult = Drive != null || FileName != null;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        public IEnumerable<DriveInfo> Drives
        {
            get
            {
                // As an iterator this builds a new DriveInfo on each enumeration, and the sequence
                // holds only the C: root.
                yield return new DriveInfo("c:\\");
            }
        }
    }
}
