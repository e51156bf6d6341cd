using Microsoft.Win32;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;

namespace QUAREDEX
{
    /// <summary>
    /// MainWindow Class represents the main frame of the application and handles all of the events.
    /// </summary>
    public partial class MainWindow : Window
    {
        #region Methods
        private void Bert_Click(object sender, RoutedEventArgs e)
        {
            // Each click creates a new worker, so repeated clicks run analyses concurrently.
            BackgroundWorker worker = new BackgroundWorker();
            // Without this, ReportProgress throws InvalidOperationException, so no feature results
            // would reach the window.
            worker.WorkerReportsProgress = true;
            worker.DoWork += new DoWorkEventHandler(worker_DoWork_BertDiagnostics);
            // Started from the UI thread, the worker raises ProgressChanged on that thread, so the
            // handler can update controls directly.
            worker.ProgressChanged +=
             new ProgressChangedEventHandler(
              worker_ProgressChanged_Features);
            worker.RunWorkerAsync();
        }
        #endregion
    }
}
