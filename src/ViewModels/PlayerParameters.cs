using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace MelvoDor.ViewModels
{
    /// <summary>
    /// What RoutedCommands.PlayCommand plays: the source and the plugins that play and show it.
    /// </summary>
    public class PlayerParameters
    {
        public Uri Url { get; set; }

        public IList<string> Options { get; set; }

        public Guid Frontend { get; set; }

        public Guid Backend { get; set; }
    }

    public static class FileInfoExtensions
    {
        /// <summary>
        /// The backend options given for the file's extension.
        /// </summary>
        public static IList<string> EnumerateOptions(this FileInfo file, IDictionary<string, string> optionsByExtension)
        {
            return optionsByExtension.Where(option => string.Equals(option.Key, file.Extension, StringComparison.OrdinalIgnoreCase))
                                     .Select(option => option.Value).ToList();
        }
    }
}
