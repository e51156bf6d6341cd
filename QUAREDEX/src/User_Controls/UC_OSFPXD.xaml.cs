/*
 * Declares the state of a user control: status brushes, delegates, public pause and sleep flags,
 * firmware timeouts and buffers, and file streams and writers, where the static writers and reader
 * are shared by every instance while the FileStream fields belong to each instance.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Reflection.Emit;
using System.Windows.Threading;
using System.IO;
using System.Windows.Forms.Integration;
using System.Collections.Concurrent;
using System.Windows.Interop;

namespace QUAREDEX.User_Controls
{
    public partial class UC_OSFPXD : UserControl
    {
        #region [Local Declarations]

        object[] parameters;

        /// <summary>
        /// Each brush fades from white at the centre to its outer colour, so the three differ only
        /// in lime green, red or light grey.
        /// </summary>
        RadialGradientBrush Ellipse_On = new RadialGradientBrush(System.Windows.Media.Colors.White, System.Windows.Media.Colors.LimeGreen);
        RadialGradientBrush Ellipse_Off = new RadialGradientBrush(System.Windows.Media.Colors.White, System.Windows.Media.Colors.Red);
        RadialGradientBrush Ellipse_Disabled = new RadialGradientBrush(System.Windows.Media.Colors.White, System.Windows.Media.Colors.LightGray);

        SetActionDelegate SetActionChangeLedStatus;
        SetActionDelegate SetActionAvailableCDB;

        public bool monitorIsPaused;
        public bool requestSleep;
        public bool threadIsSleep;

        public System.Action<object, SelectionChangedEventArgs> i2cSelectionIndex;

        MSAManager msaManager;
        SetTextBoxDelegate UpdateTextBox;

        /////////////////////////////////////////////////FIRMWARE/////////////////////////////////////////////////
        object[] FlagParameters;
        byte[] license;
        byte[] image;
        private bool isLatestFW = false;
        private int timeMultiplier;
        private int timeOutAbort;
        private int timeOutCopy;
        private int timeOutUser;
        private int timeOutStart;
        private int timeOutWrite;
        private int timeOutComplete;
        int tunableInt;
        /// <summary>
        /// Only this timeout has a starting value; the other timeout fields and the multiplier stay
        /// 0 until assigned.
        /// </summary>
        private int timeOutPMUser = 100000;
        byte[] status_flag;
        byte[] address_read;
        byte[] image_read;
        /////////////////////////////////////////////////FIRMWARE/////////////////////////////////////////////////
        FileStream fMultiByte;
        /// <summary>
        /// Page and bank both start at 0x00 and are public, so other code can change them before an
        /// access.
        /// </summary>
        public byte MemPage = 0x00;
        public byte MemBank = 0x00;
        /// <summary>
        /// Being static, this writer is shared by all instances.
        /// </summary>
        public static StreamWriter sMultiByte2;
        FileStream fMultiByte2;
        public static StreamWriter sMultiByte;
        EEPROM_Programming programmableFields;
        bool isPasswordUnlocked;
        /// <summary>
        /// The read buffer is sized at 128 bytes.
        /// </summary>
        byte[] ReadBuff = new byte[128];
        int intval;
        bool isSequentialWrite = false;
        public static StreamReader sr;
        FileStream fGrid;
        public static StreamWriter sGrid;
        private SetActionDelegate SetActionFlagAssertedLed;

        #endregion
    }
}
