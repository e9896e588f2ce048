namespace MelvoDor.ViewModels
{
    /// <summary>
    /// Asks the main window to show the player: with a PlayerState after media was opened, or
    /// with the path of a file or stream to open.
    /// </summary>
    public delegate void LoadPlayerHandler(object param);
}
