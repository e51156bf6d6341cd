using QUAREDEX.Datagrid2;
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
        /// <summary>
        /// Single manager instance this panel uses for module memory access; this file never
        /// assigns it, so it must be set before any read or write handler runs.
        /// </summary>
        private MSAManager msaManager;

        private object[] parameters;
        private object[] FlagParameters;
        private byte[] ReadBuff;
        public static StreamReader sr;
        public static StreamWriter sGrid;
        FileStream fGrid;

        public byte MemPage;

        FileStream fMultiByte, fMultiByte2;
        public static StreamWriter sMultiByte, sMultiByte2;

        public UC_QSFP()
        {
            // Must run first so the named XAML elements exist before anything else in the
            // constructor touches them.
            InitializeComponent();

            // Lamp brushes fade from white at the centre to the rim colour, red for an off lamp
            // and dim gray for a disabled one.
            Ellipse_Off = new RadialGradientBrush();
            Ellipse_Off.GradientStops.Add(new GradientStop() { Color = Colors.White, Offset = 0 });
            Ellipse_Off.GradientStops.Add(new GradientStop() { Color = Colors.Red, Offset = 1 });

            Ellipse_Disabled = new RadialGradientBrush();
            Ellipse_Disabled.GradientStops.Add(new GradientStop() { Color = Colors.White, Offset = 0 });
            Ellipse_Disabled.GradientStops.Add(new GradientStop() { Color = Colors.DimGray, Offset = 1 });
        }

        RadialGradientBrush Ellipse_Off;
        RadialGradientBrush Ellipse_Disabled;

        

        #region Delegate Array and Set up

        private delegate void SetTextBoxDelegate(object[] parameters);
        public delegate void SetActionDelegate(ushort address);
        /// <summary>
        /// Holds the text box update routine, taking the same object array shape as the parameters
        /// fields.
        /// </summary>
        UC_QSFP.SetTextBoxDelegate UpdateTextBox;
        UC_QSFP.SetActionDelegate SetActionFlagAssertedLed;

        #endregion

        private bool isSequentialWrite;
    }
}
