/*
 * Checks that FilePathHandle gathers the supported media files of a folder and its subfolders, and
 * names each folder holding one.
 */
using System.IO;
using MelvoDor.Common;
using MelvoDor.Models.State;
using Xunit;

namespace MelvoDor.Tests
{
    public class FilePathHandleTests
    {
        [Fact]
        public void GetFolderFilesTakesTheSupportedFilesOfTheFolderAndItsSubfolders_ConvetToDicNamesTheirFolders()
        {
            var folder = TempFolder.Create();
            var sub = Directory.CreateDirectory(Path.Combine(folder, "b")).FullName;
            foreach (var file in new[] { Path.Combine(folder, "c.MP4"), Path.Combine(folder, "a.flv"), Path.Combine(folder, "notes.txt"), Path.Combine(sub, "d.mp4"), Path.Combine(sub, "e.jpg") })
                File.WriteAllText(file, "");
            var state = new ApplicationState();

            state.MediaPathList = FilePathHandle.GetFolderFiles(folder, state.FileExtensions);
            FilePathHandle.ConvetToDic(state);

            // The order is by full path: folder\a.flv, then folder\b\d.mp4, then folder\c.MP4, so
            // the subfolder's file falls between the two top-level files; the upper-case extension
            // still matches, while notes.txt and e.jpg are left out.
            Assert.Equal(new[] { Path.Combine(folder, "a.flv"), Path.Combine(sub, "d.mp4"), Path.Combine(folder, "c.MP4") }, state.MediaPathList);
            // One entry for each folder that holds a matched file, keyed by the full folder path,
            // with the folder's last name part as the value.
            Assert.Equal(2, state.PathDictionary.Count);
            Assert.Equal("b", state.PathDictionary[sub]);
            Assert.Equal(Path.GetFileName(folder), state.PathDictionary[folder]);
        }
    }
}
