/*
 * Creates the main window, starts a worker thread that runs its Monitor loop, and then shows the
 * window. If the process lacks administrator rights on a Windows version newer than 6.1, the
 * window is closed after a message. Any startup exception is shown in a message box and ends the
 * application with exit code 1.
 */
using System;
using System.Windows;
using System.Threading;
using System.Security.Principal;

namespace QUAREDEX
{
    /// <summary>
    /// App.xaml 的交互逻辑
    /// </summary>
    public partial class App : Application
    {
        public static int CMISVERSION = 3;
        protected override void OnStartup(StartupEventArgs e)
        {
            try
            {
                MainWindow mainWindow = new MainWindow();
                // The flags are set inside the thread, just before Monitor is entered.
                mainWindow.MulThread = new Thread(new ThreadStart(() => { mainWindow.threadIsSleep = false; mainWindow.requestSleep = true; mainWindow.Monitor(); }));
                mainWindow.MulThread.Start();
                mainWindow.Show();
                bool runAsAdmin = new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
                if (!runAsAdmin)
                {
                    OperatingSystem os = Environment.OSVersion;
                    int major = os.Version.Major;
                    int minor = os.Version.Minor;
                    // Version 6.1 is Windows 7, so 6.2 or 10.0 match this test while 6.1 does not.
                    if (major > 6 || (major == 6 && minor > 1))
                    {
                        MessageBox.Show("The Windows version is newer than Windows 7. Please Run the GUI as administrator.");
                        mainWindow.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                Shutdown(1);
            }
        }
    }
}
