/*
 * Code-behind for a user control that reads and drives module status and control lines through an
 * MSAManager. Each handler wraps its hardware access in monitorControl(true) and
 * monitorControl(false). The refresh handler copies bits of port 3 into four status sliders. The
 * value-changed handlers change single bits of port 1, 3 or 4 by read-modify-write, and the radio
 * buttons and reset slider set reserved pins through the manager's cn member. CmisVersion picks
 * which widgets are shown, and Initialize swaps in the caller's MSAManager for all handlers.
 */
using System.Windows;
using System.Windows.Controls;

namespace QUAREDEX
{
    /// <summary>
    /// Interaction logic for controlsSFP_DD.xaml
    /// </summary>

    public partial class controlsSFP_DD :  UserControl
    {

        /// <summary>
        /// Visibility changes only in the setter, so the XAML defaults hold until the property is
        /// first assigned. Versions below 4 show groupBox26_Copy3 and hide s_resetL and l_resetL,
        /// and 4 and above do the opposite: 3 shows the group box, while 5 shows the reset slider
        /// and its label.
        /// </summary>
        public int CmisVersion
        {
            get { return _cmisVersion; }

            set
            {
                _cmisVersion = value;

                if (_cmisVersion < 4)
                {
                    groupBox26_Copy3.Visibility = Visibility.Visible;
                }
                else
                {
                    groupBox26_Copy3.Visibility = Visibility.Collapsed;
                }

                if (_cmisVersion >= 4)
                {
                    s_resetL.Visibility = System.Windows.Visibility.Visible;
                    l_resetL.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    s_resetL.Visibility = System.Windows.Visibility.Collapsed;
                    l_resetL.Visibility = System.Windows.Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Raised by the value-changed handlers when the manager reports no connection; the handler
        /// then returns without touching any port.
        /// </summary>
        public event DisconnectedHandler Disconnected;
        /// <summary>
        /// Raised with true before and false after each hardware access; the early returns in the
        /// radio handlers raise it with false first, so on every normal path the true and false
        /// calls stay paired.
        /// </summary>
        public event monitorControlHandler monitorControl;

        /// <summary>
        /// Replaced by Initialize; until then the handlers work on the instance created in the
        /// constructor.
        /// </summary>
        MSAManager msaManager;
        private int _cmisVersion;

        public controlsSFP_DD()
        {
            InitializeComponent();
            msaManager = new MSAManager();
        }

        public void Initialize(MSAManager msaManager)
        {
            this.msaManager = msaManager;
        }

        /// <summary>
        /// Public, so it can be called from code as well as from the button. With no connection it
        /// returns without raising Disconnected, unlike the value-changed handlers. Port 3 is read
        /// once and bits 1, 2, 4 and 7 go to s_txFault0, s_rxLOS0, s_txFault1 and s_rxLOS1; a value
        /// of 0x12 sets both fault sliders to 1 and both LOS sliders to 0.
        /// </summary>
        public void b_refreshModOutput_Click(object sender, RoutedEventArgs e)
        {
            if(msaManager.IsConnected())
            {
                if (monitorControl != null) monitorControl(true);

                byte val = 0;

                val = msaManager.GetPort(3);
                
                
                if (msaManager.IsBitSet(val, BITS.BIT1))
                {
                    s_txFault0.Value = 1;
                }
                else
                {
                    s_txFault0.Value = 0;
                }
                if (msaManager.IsBitSet(val, BITS.BIT2))
                {
                    s_rxLOS0.Value = 1;
                }
                else
                {
                    s_rxLOS0.Value = 0;
                }

                if (msaManager.IsBitSet(val, BITS.BIT4))
                {
                    s_txFault1.Value = 1;
                }
                else
                {
                    s_txFault1.Value = 0;
                }
                if (msaManager.IsBitSet(val, BITS.BIT7))
                {
                    s_rxLOS1.Value = 1;
                }
                else
                {
                    s_rxLOS1.Value = 0;
                }

                if (monitorControl != null) monitorControl(false);
            }
        }

        /// <summary>
        /// The clicked button's name picks a level for reserved pin 0: H gives 1, L gives 0, T
        /// gives 2. A name that matches no case makes no call, and no connection check is done
        /// here.
        /// </summary>
        private void rb_rv_Click(object sender, RoutedEventArgs e)
        {
            if (monitorControl != null) monitorControl(true);

            switch (((RadioButton)sender).Name)
            {
                case "rb_rvH":
                    if (!msaManager.cn.Set_ReservedPins(0, 1))
                    {
                        // The message is followed by monitorControl(false) before returning, so
                        // the pair opened above is closed on failure too.
                        MessageBox.Show("could not Set reserved pin.");
                        if (monitorControl != null) monitorControl(false);
                        return;
                    }
                    break;
                case "rb_rvL":
                    if (!msaManager.cn.Set_ReservedPins(0, 0))
                    {
                        MessageBox.Show("could not Set reserved pin.");
                        if (monitorControl != null) monitorControl(false);
                        return;
                    }
                    break;
                case "rb_rvT":
                    if (!msaManager.cn.Set_ReservedPins(0, 2))
                    {
                        MessageBox.Show("could not Set reserved pin.");
                        if (monitorControl != null) monitorControl(false);
                        return;
                    }
                    break;
            }
            if (monitorControl != null) monitorControl(false);
        }
        /// <summary>
        /// Same mapping as rb_rv_Click, but for reserved pin 1 and the buttons whose names end in
        /// 2.
        /// </summary>
        private void rb_rv2_Click(object sender, RoutedEventArgs e)
        {
            if (monitorControl != null) monitorControl(true);

            switch (((RadioButton)sender).Name)
            {
                case "rb_rvH2":
                    if (!msaManager.cn.Set_ReservedPins(1, 1))
                    {
                        MessageBox.Show("could not Set reserved pin.");
                        if (monitorControl != null) monitorControl(false);
                        return;
                    }
                    break;
                case "rb_rvL2":
                    if (!msaManager.cn.Set_ReservedPins(1, 0))
                    {
                        MessageBox.Show("could not Set reserved pin.");
                        if (monitorControl != null) monitorControl(false);
                        return;
                    }
                    break;
                case "rb_rvT2":
                    if (!msaManager.cn.Set_ReservedPins(1, 2))
                    {
                        MessageBox.Show("could not Set reserved pin.");
                        if (monitorControl != null) monitorControl(false);
                        return;
                    }
                    break;
            }
            if (monitorControl != null) monitorControl(false);
        }

        /// <summary>
        /// Each slider changes one bit by read-modify-write, so the other bits of the port keep
        /// their current state. A value of exactly 1 sets the bit and any other value clears it.
        /// </summary>
        private void s_modInput_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if(!msaManager.IsConnected())
            {
                if(Disconnected != null) Disconnected();
                return;
            }
            if (monitorControl != null) monitorControl(true);

            byte val = 0;
            Slider source = sender as Slider;
            switch (source.Name)
            {
                // s_txDisable0 uses bit 0 of port 3, while s_txDisable1 and s_lpMode use bits 5
                // and 3 of port 4.
                case "s_txDisable0":
                    val = msaManager.GetPort(3);
                    if (s_txDisable0.Value == 1)
                    {
                        val |= (byte)BITS.BIT0;
                    }
                    else
                    {
                        // The complement of the flag is a constant outside byte range, so the cast
                        // is wrapped in unchecked to keep only its low eight bits, which clear
                        // just that one bit.
                        val &= unchecked((byte)~BITS.BIT0);
                    }
                    // The SetPort result is ignored here, unlike in s_rateSelect_ValueChanged.
                    msaManager.SetPort(3, val);
                    break;
                case "s_txDisable1":
                    val = msaManager.GetPort(4);
                    if (s_txDisable1.Value == 1)
                    {
                        val |= (byte)BITS.BIT5;
                    }
                    else
                    {
                        val &= unchecked((byte)~BITS.BIT5);
                    }
                    msaManager.SetPort(4, val);
                    break;
                case "s_lpMode":
                    val = msaManager.GetPort(4);
                    if (s_lpMode.Value == 1)
                    {
                        val |= (byte)BITS.BIT3;
                    }
                    else
                    {
                        val &= unchecked((byte)~BITS.BIT3);
                    }
                    msaManager.SetPort(4, val);
                    break;
                // Reset drives reserved pin 0, the same pin the rb_rv buttons set, rather than a
                // port bit, and its result is not checked.
                case "s_resetL":
                    if (s_resetL.Value == 1)
                    {
                        msaManager.cn.Set_ReservedPins(0, 1);
                    }
                    else
                    {
                        msaManager.cn.Set_ReservedPins(0, 0);
                    }
                    break;
            }
            if (monitorControl != null) monitorControl(false);
        }

        /// <summary>
        /// All four rate-select sliders share port 1: it is read once, the slider name picks one
        /// bit (s_rs02 bit 0, s_rs01 bit 1, s_rs12 bit 2, s_rs11 bit 3), and the whole byte is
        /// written back. Port 1 at 0x05 with s_rs01 moved to 1 writes 0x07. An unmatched name
        /// writes the byte back unchanged.
        /// </summary>
        private void s_rateSelect_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (!msaManager.IsConnected())
            {
                if (Disconnected != null) Disconnected();
                return;
            }
            if (monitorControl != null) monitorControl(true);

            Slider source = sender as Slider;
            byte temp = 0;
            temp = msaManager.GetPort(1);
            switch (source.Name)
            {
                case "s_rs02":
                    if (s_rs02.Value == 1)
                    {
                        temp |= (byte)BITS.BIT0;
                    }
                    else
                    {
                        temp &= unchecked((byte)~BITS.BIT0);
                    }
                    break;
                case "s_rs01":
                    if (s_rs01.Value == 1)
                    {
                        temp |= (byte)BITS.BIT1;
                    }
                    else
                    {
                        temp &= unchecked((byte)~BITS.BIT1);
                    }
                    break;
                case "s_rs12":
                    if (s_rs12.Value == 1)
                    {
                        temp |= (byte)BITS.BIT2;
                    }
                    else
                    {
                        temp &= unchecked((byte)~BITS.BIT2);
                    }
                    break;
                case "s_rs11":
                    if (s_rs11.Value == 1)
                    {
                        temp |= (byte)BITS.BIT3;
                    }
                    else
                    {
                        temp &= unchecked((byte)~BITS.BIT3);
                    }
                    break;
            }
            // A failed write shows a message but still closes the monitorControl pair.
            if (!msaManager.SetPort(1, temp))
            {
                MessageBox.Show("Could not Set Port B.");
            }
            if (monitorControl != null) monitorControl(false);
        }
    }
}
