using System;
using System.IO;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using System.Windows.Media;

namespace QUAREDEX
{
    /// <summary>
    /// Interaction logic for UC_QSFP.xaml
    /// </summary>
    public partial class UC_QSFP : UserControl
    {
        public byte MemPage;

        FileStream fMultiByte, fMultiByte2;
        public static StreamWriter sMultiByte, sMultiByte2;

        RadialGradientBrush Ellipse_Off;
        RadialGradientBrush Ellipse_Disabled;

        

        #region Delegate Array and Set up

        /// <summary>
        /// Holds the text box update routine, taking the same object array shape as the parameters
        /// fields.
        /// </summary>
        UC_QSFP.SetTextBoxDelegate UpdateTextBox;
        UC_QSFP.SetActionDelegate SetActionFlagAssertedLed;

        #endregion
    }
}
