using System.IO;
using System.Windows;
using MelvoDor.Common;
using MelvoDor.Views;

namespace MelvoDor.BaseDefine
{
    /// <summary>
    /// Puts the supported files of a folder the user chooses into the main window's play list.
    /// </summary>
    public class FolderCloud
    {
        public void ShowFolderCloud()
        {
            var main = Application.Current.MainWindow as MainWindowNew;
            var dialog = new System.Windows.Forms.FolderBrowserDialog { SelectedPath = main._state.LastDirectory ?? "" };
            if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;
            foreach (var file in FilePathHandle.GetFolderFiles(dialog.SelectedPath, main._state.FileExtensions))
                main.playList.AddFile(Path.GetFileName(file), file, false);
        }
    }
}
