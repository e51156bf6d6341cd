/*
 * Starts the performance monitor work off the UI thread when its button is clicked, passing
 * progress updates to the shared features progress handler.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.CodeDom.Compiler;
using System.Windows.Interop;
using System.ComponentModel;
using System.Security.Cryptography;
using System.Net.NetworkInformation;
using System.Timers;
using QUAREDEX;
using QUAREDEX.User_Controls;
using System.Windows.Forms.Integration;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Net.Mail;
using Microsoft.Win32;
using System.Drawing.Imaging;

namespace QUAREDEX.User_Controls
{
    /// <summary>
    /// Interaction logic for UC_OSFPXD.xaml
    /// </summary>
    public partial class UC_OSFPXD : UserControl
    {
        private void performance_Click(object sender, RoutedEventArgs e)
        {
            // Each click builds a separate worker, so clicks do not share one.
            var worker = new BackgroundWorker();

            worker.DoWork += worker_DoWork_PerformanceMonitor;
            // Without this, calling ReportProgress inside the work handler throws
            // InvalidOperationException.
            worker.WorkerReportsProgress = true;
            worker.ProgressChanged += worker_ProgressChanged_Features;
            
            // DoWork runs on a thread-pool thread, while ProgressChanged is raised back on the UI
            // thread.
            worker.RunWorkerAsync();
        }
    }
}
