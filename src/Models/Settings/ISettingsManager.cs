/*
 * Contract for loading the application's settings and saving them back.
 */
namespace MelvoDor.Models.Settings
{
    public interface ISettingsManager
    {
        void Load();

        void Save();
    }
}
