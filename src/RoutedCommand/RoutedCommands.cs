using System.Windows.Input;

namespace MelvoDor.RoutedCommand
{
    public static class RoutedCommands
    {
        /// <summary>
        /// Plays the PlayerParameters it is given; the main window handles it.
        /// </summary>
        public static readonly RoutedUICommand PlayCommand = new RoutedUICommand("Play", "Play", typeof(RoutedCommands));
    }
}
