using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace MelvoDor
{
    internal static class Program
    {
        public static readonly string VERSION = typeof(Program).Assembly.GetName().Version.ToString(3);

        [STAThread]
        private static void Main(string[] args)
        {
            Process instance = FindRunningProcess();
            if (instance == null)
            {
                App app = new App();
                app.InitializeComponent();
                app.Run();
                return;
            }

            string file = "";
            if (args.Length > 0)
            {
                file = args[0];
                if (!File.Exists(file))
                {
                    file = "";
                }
                else
                {
                    // The running copy has its own current folder, so it is handed the full path.
                    file = Path.GetFullPath(file);
                }
            }
            ActivateExistingInstance(instance, file);
        }

        /// <summary>
        /// The other running process of this program, or null.
        /// </summary>
        public static Process FindRunningProcess()
        {
            Process current = Process.GetCurrentProcess();
            return Process.GetProcessesByName(current.ProcessName).FirstOrDefault(p => p.Id != current.Id);
        }

        /// <summary>
        /// Brings the process's window forward and hands it the file to open, if any.
        /// </summary>
        public static void ActivateExistingInstance(object instance, object msg)
        {
            IntPtr window = ((Process)instance).MainWindowHandle;
            Win32.ShowWindowAsync(window, Win32.WS_SHOWNORMAL);
            Win32.SetForegroundWindow(window);
            string file = (string)msg;
            if (!string.IsNullOrEmpty(file))
                Win32.Send(window, IntPtr.Zero, Win32.strOrderHeader + file);
        }
    }
}
