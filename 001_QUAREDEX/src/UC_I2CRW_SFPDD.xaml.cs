using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Shapes;
using System.Windows.Threading;

using System.IO;


using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace QUAREDEX
{
    /// <summary>
    /// Interaction logic for UC_SFPDD.xaml
    /// </summary>
    public partial class UC_SFPDD : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// The parameterless constructor sets a placeholder manager; Initialize replaces it with the
        /// shared one.
        /// </summary>
        private MSAManager msaManager;
        /// <summary>
        /// Read buffer; each reader sizes it before use.
        /// </summary>
        private byte[] ReadBuff;

        /// <summary>
        /// The caller's arrays are kept by reference, not copied, so later changes made by the
        /// caller are visible here.
        /// </summary>
        private object[] parameters;
        private object[] FlagParameters;

        /// <summary>
        /// These writers are static, so every instance of this control shares the same reader and
        /// writers; opening one from a second panel replaces the first.
        /// </summary>
        public static StreamReader sr;
        public static StreamWriter sGrid;
        private FileStream fGrid;

        /// <summary>
        /// Public and never set by either constructor, so it starts at 0 until something outside or
        /// later assigns it.
        /// </summary>
        public byte MemPage;

        /// <summary>
        /// The file streams are per instance, but the writers over them are static.
        /// </summary>
        private FileStream fMultiByte,fMultiByte2;  
        /// <summary>
        /// Static like the grid writer above, so two open panels would write through the same
        /// writers.
        /// </summary>
        public static StreamWriter sMultiByte,sMultiByte2; //For Tab Multi Byte Read/Write

        /// <summary>
        /// Both events stay null until a handler is attached, so raising them needs a null check.
        /// </summary>
        public event DisconnectedHandler Disconnected;
        public event monitorControlHandler monitorControl;

        /// <summary>
        /// These two brushes are created in the constructors after InitializeComponent, so they
        /// are null while the XAML is being loaded.
        /// </summary>
        RadialGradientBrush Ellipse_Off;
        RadialGradientBrush Ellipse_Disabled;

        private SetTextBoxDelegate UpdateTextBox;
        private SetActionDelegate SetActionFlagAssertedLed;

        /// <summary>
        /// Neither flag is touched in the parameterless constructor, so both start as false;
        /// isSequentialWrite follows the sequential-write check boxes.
        /// </summary>
        private bool clearReset;
        private bool isSequentialWrite;

        /// <summary>
        /// The module manager and the two parameter arrays are stored before InitializeComponent,
        /// so any event handler that fires while the XAML loads already finds them set.
        /// </summary>
        public UC_SFPDD(MSAManager msaManager, object[] parameters, object[] FlagParameters)
        {

            // Written out even though a bool field already defaults to false.
            clearReset = false;

            this.msaManager = msaManager;

            // Sized for one byte; anything that reads more through this buffer would need a larger
            // array.
            ReadBuff = new byte[1];

            // The arrays are shared with the caller rather than copied.
            this.parameters = parameters;
            this.FlagParameters = FlagParameters;

            // Runs after the manager and parameters are stored; moving it earlier would let
            // handlers raised during load see null fields.
            InitializeComponent();

            Ellipse_Off = new RadialGradientBrush();
            Ellipse_Off.GradientOrigin = new System.Windows.Point(0.489, 0.473);
            Ellipse_Off.Center = new System.Windows.Point(0.514, 0.49);

            GradientStopCollection myGradientStopCollection = new GradientStopCollection();
            myGradientStopCollection.Add(new GradientStop((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#FFA08F8F"), 0.011));
            myGradientStopCollection.Add(new GradientStop((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#FF6C6060"), 1.0));

            Ellipse_Off.GradientStops = myGradientStopCollection;

            Ellipse_Disabled = new RadialGradientBrush();
            Ellipse_Disabled.GradientOrigin = new System.Windows.Point(0.489, 0.473);
            Ellipse_Disabled.Center = new System.Windows.Point(0.514, 0.49);

            GradientStopCollection myGradientStopCollection12 = new GradientStopCollection();
            myGradientStopCollection12.Add(new GradientStop((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#FFA0A0A0"), 0.011));
            myGradientStopCollection12.Add(new GradientStop((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#FF636363"), 1.0));

            Ellipse_Disabled.GradientStops = myGradientStopCollection12;
        }
    }
}
