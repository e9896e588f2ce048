using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;

namespace App.Resources2
{
    internal static class Program
    {
        [STAThread]
        [DebuggerNonUserCode]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        private static void Main(string[] args)
        {
            Process instance = FindRunningProcess();
            if (instance == null)
            {
                MelvoDor.App app = new MelvoDor.App();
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
            }
            ActivateExistingInstance(instance, file);
        }

        public static Process FindRunningProcess()
        {
            return null;
        }

        public static void ActivateExistingInstance(object instance, object msg)
        {
        }
    }
}
