// Stand-in for the maker's common helpers (WP.Common.Helpers.Debug): a trace logger.
using System.Diagnostics;

namespace WP.Common.Helpers.Debug
{
    public static class Logger
    {
        public static void Info(params object[] values)
        {
            Trace.WriteLine(string.Join(" ", values), "Info");
        }

        public static void WriteLine(object value)
        {
            Trace.WriteLine(value);
        }
    }
}
