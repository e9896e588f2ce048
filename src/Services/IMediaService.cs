namespace MelvoDor.Services
{
    /// <summary>
    /// Opens media through the media plugins and controls its playback.
    /// </summary>
    public interface IMediaService
    {
        /// <summary>
        /// Opens a local file or a stream URL.
        /// </summary>
        MediaResult Open(string path);

        void Play();

        void Pause();

        void Stop();
    }

    /// <summary>
    /// The outcome of an open: 0 on success.
    /// </summary>
    public class MediaResult
    {
        readonly int result;

        public MediaResult(int result)
        {
            this.result = result;
        }

        public int GetResult()
        {
            return result;
        }
    }
}
