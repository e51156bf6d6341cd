/*
 * Declares the state of the main WPF window: device manager, firmware and hardware revisions,
 * worker-thread and monitor flags, file streams and writers, indicator brushes, byte buffers and
 * timeouts. InitializeComponent loads the body XAML, makes it the content and adopts its name
 * scope before binding named elements, so FindName lookups can resolve.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using System.Windows.Media;
using System.Windows.Shapes;

namespace QUAREDEX
{
    public partial class MainWindow : Window
    {
        #region Variables

        private MSAManager msaManager;

        private int fwRev; //Keeps track of the firmware rev for during command execution
        private double hwRev;

        private SetActionDelegate
            SetActionChangeLedStatus;

        public bool threadIsSleep = false;
        public bool requestSleep = false;
        public bool monitorIsPaused = false;
        public Thread MulThread = null;
        public byte MemPage = 0;
        private FileStream fMultiByte;
        private FileStream fMultiByte2;
        /// <summary>
        /// Static writers and reader are shared by every MainWindow instance, while the FileStream
        /// fields belong to each instance.
        /// </summary>
        public static StreamWriter sMultiByte;
        public static StreamWriter sMultiByte2;
        public static StreamReader sr;

        private FileStream fGrid;
        public static StreamWriter sw;
        private FileStream fs;
        public static StreamWriter sGrid;

        private Object[] FlagParameters = null;
        private Object[] parameters = null;
        private SetTextBoxDelegate UpdateTextBox;
        private SetActionDelegate
            SetActionFlagAssertedLed,
            SetActionAvailableCDB;

        /// <summary>
        /// Brushes for on, off and disabled ellipse indicators, null until assigned.
        /// </summary>
        private RadialGradientBrush
            Ellipse_On,
            Ellipse_Off,
            Ellipse_Disabled;

        int intval;
        private byte[] ReadBuff;

        bool enableMonitor = false;
        Wrapper.FWInfo fwinfo;

        private int
            usbConTimesLost = 0,
            deviceCount = 0;

        private EEPROM_Programming programmableFields;

        private bool isPasswordUnlocked = false;

        /// <summary>
        /// All buffers start null, so each must be allocated before it is indexed.
        /// </summary>
        private byte[]
            image = null,
            address_read = null,
            image_read = null,
            status_flag = null,
            license = null,
            licensePI = null;

        /// <summary>
        /// Default timeouts for the start, abort, write, complete, copy, user and PM-user steps,
        /// with a multiplier starting at 1; this code does not state their units.
        /// </summary>
        private int
            tunableInt = 0,
            timeOutStart = 3000000,
            timeOutAbort = 300000,
            timeOutWrite = 100000,
            timeOutComplete = 300000,
            timeOutCopy = 300000,
            timeMultiplier = 1,
            timeOutUser = 3000000,
            timeOutPMUser = 100000;

        bool
            isSequentialWrite = false,
            isLatestFW = false;

        #endregion

        /// <summary>
        /// Loads the window's body XAML, makes it the window's content, takes over its name scope
        /// so that FindName resolves the named elements, then binds them.
        /// </summary>
        private void InitializeComponent()
        {
            FrameworkElement root = (FrameworkElement)Application.LoadComponent(new Uri("/QUAREDEX;component/src/MainWindow.xaml", UriKind.Relative));
            Content = root;
            NameScope.SetNameScope(this, NameScope.GetNameScope(root));
            ConnectNamedElements();
        }
    }
}
