/*
 * Code-behind for a playlist control that keeps a list of files in a list box and asks the owning
 * main window to play entries by index. Files come in through AddFile, which skips paths that do
 * not exist, and through OpenFolder, which adds the supported files beside the current file in
 * name order. Previous, next and delete work out their index from the main window's current play
 * file, so _parentMain must be set before they run. _curPlayIndex stores the last index resolved
 * by PlayPrevious or PlayNext, and FileIndex prefers it when a path appears more than once.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WP.Common;
using MelvoDor.Common;
using MelvoDor.ViewModels;
using MelvoDor.Models.Config;
using MelvoDor.Models.State;

using DragEventArgs = System.Windows.DragEventArgs;
using WinDataFormats = System.Windows.DataFormats;

namespace MelvoDor.Views
{
	public partial class PlayList: UserControl, IDisposable
	{
        public delegate void PlayListLoadedHanlder(int nTotal, string[] szNames);

        public WP.Common.PlayFileList curPlayFileList;
        private Thickness oriItemMargin;
        PlayListViewModel _model;
        public MainWindowNew _parentMain;
        int _curSelectIndex;
        /// <summary>
        /// -1 until PlayPrevious or PlayNext resolves the playing file; FileIndex uses it only
        /// while it is in range and its entry still matches the path.
        /// </summary>
        internal int _curPlayIndex;

        /// <summary>
        /// Backing delegate for PlayListLoaded; the explicit add and remove accessors combine
        /// subscribers into this field.
        /// </summary>
        private PlayListLoadedHanlder _loadHandlers;
        public event PlayListLoadedHanlder PlayListLoaded
        {
            add { _loadHandlers += value; }
            remove { _loadHandlers -= value; }
        }
		public PlayList()
		{
            curPlayFileList = new WP.Common.PlayFileList();
            _curSelectIndex = -1;
            _curPlayIndex = -1;  
            InitializeComponent();
            // The list box shows this collection instance, and the methods below edit it in place
            // rather than replacing it.
            ctrlPlayList.ItemsSource = curPlayFileList;
		}        
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // _model is null when the DataContext is not a PlayListViewModel.
            _model = (this.DataContext as PlayListViewModel);

        }
         
        public void AddFile(string stitle,string sfile,bool bdiect)
        {  
            // Missing files are dropped without any message, and duplicates are not checked, so
            // the same path can be listed more than once.
            if(File.Exists(sfile))
            {
                PlayFileStruct st = new PlayFileStruct();
                st.sDispname = stitle;
                st.sFile =sfile;
                st.bDirectPlay = bdiect;
                curPlayFileList.Add(st);
            }
        }
        //打开文件夹
        public void OpenFolder()
        {
            List<string> lsFile = new List<string>();
            // A null current path makes GetDirectoryName return null and DirectoryInfo throw,
            // which is why btnOpenFolder_Click checks for it first.
            DirectoryInfo theFolder = new DirectoryInfo(System.IO.Path.GetDirectoryName(_parentMain.curPlayFile.sFile));   
           
             // Only the top folder is scanned here, not its subfolders.
             SearchFiles( theFolder,ref lsFile);
              // With fewer than two supported files there is nothing beyond the current one, so
              // the count is reported instead.
              if (lsFile.Count < 2)
              {
                  WP.Common.TalneNexPrettyBox.PrettyBoxBase.Show("同一文件夹仅" + lsFile.Count + "个支持文件，不用打开文件夹。");
              }
              else
              {
                  string[] files = lsFile.ToArray(); 
                  //按名称排序
                  Array.Sort(files);
                  foreach (var item in files)
                  {
                      // The display name is the bare file name with its extension; the current
                      // file is appended again along with the others.
                      AddFile(System.IO.Path.GetFileName(item), item, false);
                  }
              }
        }

        private bool IsSupportedFile(string path)
        {
            // Matching uses the extension list held in the main window's state.
            return FilePathHandle.IsSupportedFile(path, _parentMain._state.FileExtensions);
        }

        private void SearchFiles(DirectoryInfo folder, ref List<string> lsFile)
        {
            // Iterates through the list of FileInfo objects
            foreach (FileInfo s in folder.GetFiles())
            {
                if (IsSupportedFile(s.FullName))
                {
                    lsFile.Add(s.FullName);
                }
            }
        }

        /// <summary>
        /// Only the direct subfolders are read, not the folder itself or deeper levels: for a, a\b
        /// and a\b\c, only the files in a\b are added.
        /// </summary>
        private void SearchFilesDir(DirectoryInfo folder, ref List<string> lsFile)
        {
            // Iterates through the list of Directories in the current folder
            foreach (DirectoryInfo s in folder.GetDirectories())
            {

                // Iterates through the list of FileInfo objects
                foreach (FileInfo fi in s.GetFiles())
                {
                    if (IsSupportedFile(fi.FullName))
                    {
                        lsFile.Add(fi.FullName);
                    }
                }
            }

        }
 
        /// <summary>
        /// Cuts the file name to at most nLeft characters, then adds eight dashes and the text from
        /// the last dot of the full path: C:\media\holiday.mp4 with nLeft 4 gives holi--------.mp4.
        /// A path with no dot makes Substring(-1) throw.
        /// </summary>
        private string GetFileName(string strTotal,int nLeft)
        {
             int nDot = strTotal.LastIndexOf('.');
             string strName = System.IO.Path.GetFileName(strTotal);
             string strExt = strTotal.Substring(nDot);
             if (strName.Length <= nLeft)
                 nLeft = strName.Length;
             return strName.Substring(0, nLeft) + "--------" + strExt; 
        }
         private void ShowCurIndex()
        {
        }
         #region 播放列表
        private void ctrlPlayList_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // SelectedIndex is -1 when the double-click lands with no item selected.
            if (ctrlPlayList.SelectedIndex != -1)
            {
                _parentMain.PlayListFile(ctrlPlayList.SelectedIndex, false);     
            }
        }
        #endregion
		#region 播放列表
        /// <summary>
        /// If the playing file is removed, playback first moves to the entry before its first
        /// occurrence, or to entry 0 when that index is 0 or below. Only then is the path removed:
        /// with a, b, c and b playing, entry 0 plays and then b goes.
        /// </summary>
        public void DeleteFile(string path)
        {
            if (path == _parentMain.curPlayFile.sFile)
            {
                int index = curPlayFileList.FindFirst(path);
                if (index > 0)
                    _parentMain.PlayListFile(index - 1, false);
                else
                {
                    _parentMain.PlayListFile(0, false);
                }
            }
            curPlayFileList.Remove(path);

        }
        /// <summary>
        /// With duplicates, next and previous continue from the copy that is playing: with a, b, a
        /// and _curPlayIndex 2, path a gives 2, not 0.
        /// </summary>
        private int FileIndex(string path)
        {
            // The entry that is playing, where the file stands in the list more than once.
            if (_curPlayIndex >= 0 && _curPlayIndex < curPlayFileList.Count && curPlayFileList[_curPlayIndex].sFile == path)
                return _curPlayIndex;
            return curPlayFileList.FindFirst(path);

        }
		public void DeleteFileByIndex(int index)
		{
			// Out-of-range indexes are ignored, with no error.
			if (index >= 0 && index < curPlayFileList.Count)
			{
				curPlayFileList.RemoveAt(index);
			}
		}
		public void ClearList()
		{
			curPlayFileList.Clear();
		}

		public void Dispose()
		{
		}

		private void btnAddFile_Click(object sender, RoutedEventArgs e)
		{
			// New files come through the main window's open-media flow, not straight into this
			// list.
			_parentMain.OpenMedia();
		}

		private void btnDelFile_Click(object sender, RoutedEventArgs e)
		{
            // A CurrentPosition of 0 counts as no file chosen, so a prompt is shown and nothing is
            // removed.
            if (_parentMain._state.CurrentPosition == 0)
            {
                WP.Common.TalneNexPrettyBox.PrettyBoxBase.Show("请先选择一个文件。");
                return;
            }
                // Playback moves to entry 0 before the file that was playing is taken off the list.
            var playingFile = _parentMain.curPlayFile.sFile;
                _parentMain.PlayListFile(0, false);
            curPlayFileList.Remove(playingFile);
		}


		private void btnClearList_Click(object sender, RoutedEventArgs e)
		{
		   // Clearing neither stops playback nor resets _curPlayIndex; the range check in
		   // FileIndex copes with the stale index.
		   curPlayFileList.Clear();
		}

		private void btnOpenFolder_Click(object sender, RoutedEventArgs e)
		{
			// Nothing has played from the list yet, so there is no folder to take.
			if (_parentMain.curPlayFile.sFile != null)
				OpenFolder();
		}
        public void PlayPrevious()
        {
            if (curPlayFileList != null)
            {
                _curPlayIndex = FileIndex(_parentMain.curPlayFile.sFile);
                // At the first entry, or when the file is not found, entry 0 plays rather than
                // wrapping to the end: index 3 plays 2, and index 0 plays 0.
                if (_curPlayIndex >= 1)
                {
                    _parentMain.PlayListFile(_curPlayIndex - 1, false); 
                }
                else
                    _parentMain.PlayListFile(0, false); 
            }
            else
            {
                Console.WriteLine("PlayPrevious    curPlayFileList is NULL");
            }
        }
        public void PlayNext()
        {
            if (curPlayFileList != null)
            {
                _curPlayIndex = FileIndex(_parentMain.curPlayFile.sFile);
                // At the last entry, or with none playing, it starts again at entry 0.
                if (_curPlayIndex >=0 && _curPlayIndex < curPlayFileList.Count - 1)
                {
                    // With 5 entries, index 2 plays 3 and index 4 goes back to 0.
                    _parentMain.PlayListFile(_curPlayIndex + 1, false);
                }
                else
                {
                    _parentMain.PlayListFile(0, false);
                }
            }
            else
            {
                Console.WriteLine("PlayPrevious    curPlayFileList is NULL");
            }
        }
		#endregion
         
    }
}
