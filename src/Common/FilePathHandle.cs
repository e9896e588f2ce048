using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MelvoDor.Models.State;
using WP.Common.TalneNexPrettyBox;

namespace MelvoDor.Common
{
    /// <summary>
    /// Which files the player takes, and the folders they come from.
    /// </summary>
    public static class FilePathHandle
    {
        public static bool IsSupportedFile(string path, IEnumerable<string> extensions)
        {
            return extensions.Contains(Path.GetExtension(path), StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// True when the player takes the file; otherwise the user is told so.
        /// </summary>
        public static bool GetSupportedFile(string path, IApplicationState state, object parent)
        {
            if (IsSupportedFile(path, state.FileExtensions))
                return true;
            PrettyBoxBase.Show("不支持的文件格式：" + Path.GetFileName(path));
            return false;
        }

        /// <summary>
        /// The supported files of the folder and its subfolders, ordered by path.
        /// </summary>
        public static List<string> GetFolderFiles(string folder, IEnumerable<string> extensions)
        {
            return AllFiles(folder)
                            .Where(file => IsSupportedFile(file, extensions))
                            .OrderBy(file => file, StringComparer.OrdinalIgnoreCase)
                            .ToList();
        }

        /// <summary>
        /// The files of the folder and its subfolders; a folder that can't be listed is skipped.
        /// </summary>
        static IEnumerable<string> AllFiles(string folder)
        {
            try
            {
                return Directory.GetFiles(folder).Concat(Directory.GetDirectories(folder).SelectMany(AllFiles)).ToList();
            }
            catch (UnauthorizedAccessException)
            {
                return Enumerable.Empty<string>();
            }
        }

        /// <summary>
        /// Maps the directory of each file in MediaPathList to its folder name.
        /// </summary>
        public static void ConvetToDic(IApplicationState state)
        {
            state.PathDictionary.Clear();
            foreach (var directory in state.MediaPathList.Select(Path.GetDirectoryName).Distinct())
                state.PathDictionary[directory] = Path.GetFileName(directory);
        }
    }
}
