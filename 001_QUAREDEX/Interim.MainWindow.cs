// Interim: the members of MainWindow that App uses, until the MainWindow family is built.
// Deleted when MainWindow.xaml.cs and its pieces come into the build.
using System.Threading;
using System.Windows;

namespace QUAREDEX
{
    public partial class MainWindow : Window
    {
        public Thread MulThread;
        public bool threadIsSleep;
        public bool requestSleep;
        public void Monitor() { }
    }
}
