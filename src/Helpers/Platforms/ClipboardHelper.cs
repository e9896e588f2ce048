using System.Windows;

namespace MelvoDor.Helpers.Platforms
{
    public static class ClipboardHelper
    {
        /// <summary>
        /// The clipboard's text, or null when it holds none.
        /// </summary>
        public static string GetText()
        {
            return Clipboard.ContainsText() ? Clipboard.GetText() : null;
        }
    }
}
