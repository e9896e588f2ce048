// Stand-in for the maker's common helpers (WP.Common): the play list collection and the
// message box the play list shows.
using System.Collections.ObjectModel;

namespace WP.Common
{
    /// <summary>
    /// One play list entry.
    /// </summary>
    public struct PlayFileStruct
    {
        public string sDispname { get; set; }

        public string sFile { get; set; }

        public bool bDirectPlay { get; set; }
    }

    /// <summary>
    /// The play list; observable, so a list view follows it.
    /// </summary>
    public class PlayFileList : ObservableCollection<PlayFileStruct>
    {
        /// <summary>
        /// The index of the first entry for the file, or -1.
        /// </summary>
        public int FindFirst(string path)
        {
            for (int i = 0; i < Count; i++)
                if (this[i].sFile == path)
                    return i;
            return -1;
        }

        /// <summary>
        /// Removes the first entry for the file; false when there is none.
        /// </summary>
        public bool Remove(string path)
        {
            int index = FindFirst(path);
            if (index < 0)
                return false;
            RemoveAt(index);
            return true;
        }
    }
}

namespace WP.Common.TalneNexPrettyBox
{
    public static class PrettyBoxBase
    {
        public static void Show(string message)
        {
            System.Windows.Forms.MessageBox.Show(message);
        }
    }
}
