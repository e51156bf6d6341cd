using System.Threading;
using System.Windows;

namespace OSFP_GUI
{
    /// <summary>
    /// App class
    /// </summary>
    public partial class App : Application
    {
        //startup settings
        protected override void OnStartup(StartupEventArgs e)
        {
            // Any exception during startup is reported to the user and the app shuts down.
            try
            {
                MainWindow mainWindow = new MainWindow();
                // The thread is left as a foreground thread, so the process stays alive while
                // Monitor runs even after the window closes.
                mainWindow.MulThread = new System.Threading.Thread(() =>
                {
                    mainWindow.threadIsSleep = false;
                    mainWindow.requestSleep = true;
                    mainWindow.Monitor();
            });
                // The monitor thread starts before the window is shown, so Monitor must tolerate a
                // window that is not yet visible.
                mainWindow.MulThread.Start();
                mainWindow.Show();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
                Shutdown(1);
            };
        }
    }

}
