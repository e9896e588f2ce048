namespace MelvoDor.Common
{
    /// <summary>
    /// The application's strings, from Properties/Resources.resx.
    /// </summary>
    public static class R
    {
        public static string GetString(string name)
        {
            return Properties.Resources.ResourceManager.GetString(name, Properties.Resources.GetResourceCulture());
        }
    }
}
