/*
 * Lets the user pick a running process from a combo box and hand it back through the dialog
 * result. The list is built on demand by the Processes property, which the refresh button assigns
 * to the combo box. The process whose Id is stored in the window's Tag comes first. After it come
 * processes found through the UI automation tree of each windowed process. Tag must hold a boxed
 * int before Processes is read.
 */
namespace MelvoDor.Views.Dialogs
{
    using System;
    using System.Diagnostics;
    using System.Linq;
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Controls;

    public partial class ProcessInputDialog
    {
        public ProcessInputDialog()
        {
            this.InitializeComponent();
        }

        public Process Process
        {
            // The cast of a null SelectedValue gives null, so the property is null while nothing
            // is selected.
            get { return (Process)ResponseComboBox.SelectedValue; }
            set { ResponseComboBox.SelectedValue = value; }
        }

		private void OnOKButtonClick (object sender, RoutedEventArgs e)
		{
			// Setting DialogResult on a window shown with ShowDialog makes ShowDialog return this
			// value.
			this.DialogResult = true;
			this.Close();
		}

		private void OnCancelButtonClick (object sender, RoutedEventArgs e)
		{
			this.DialogResult = false;
			this.Close();
		}

        private void OnRefreshClick (object sender, RoutedEventArgs e)
        {
            // Refresh the process list
            this.ResponseComboBox.ItemsSource = this.Processes;
        }

        public System.Collections.Generic.IEnumerable<Process> Processes
        {
            get
            {
                // First add the open parent process that hosted the mediacodec
                var parentProcessId = (int)this.Tag;
                // Unboxing Tag throws if it is null or not an int; if that process has exited, the
                // list is empty.
                var p = Process.GetProcesses().Where(pr => pr.Id == parentProcessId).ToList();

                // Keeps processes that have a main window whose first pane holds a pane with a
                // child containing an edit control, leaves out the Tag process, and brings in
                // every process of the same name, with or without a window.
                var windowedProcesses = from process in Process.GetProcesses()
                                        where process.MainWindowHandle != IntPtr.Zero
                                        let element = AutomationElement.FromHandle(process.MainWindowHandle)
                                        where element != null
                                        let windows = element.FindChildByControlType(ControlType.Pane)?[0].FindChildByControlType(ControlType.Pane)
                                        where windows != null
                                        where process.Id != parentProcessId
                                        where windows.AsEnumerable<AutomationElement>().Any(w => w.FindChildByControlType(ControlType.Edit) != null)
                                        from windowProcess in Process.GetProcessesByName(process.ProcessName)
                                        select windowProcess;

                // The parent entries come first; each process, by Id, is listed once.
                return p.Union(windowedProcesses).GroupBy(pr => pr.Id).Select(g => g.First());
            }
        }
	}
}
