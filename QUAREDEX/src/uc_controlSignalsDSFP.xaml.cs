/*
 * Code-behind for a user control that shows and drives four low-speed lines held in bits of port 1
 * of an MSAManager. Two sliders write bits 0 and 5 by read-modify-write, and b_get_Click reads the
 * port back into those two plus s_int and s_prsn from bits 1 and 4. Hardware access is wrapped in
 * monitorControl(true) and monitorControl(false), and the manager created in the constructor is
 * replaced by the one passed to Initialize.
 */
using System.Windows;
using System.Windows.Controls;

namespace QUAREDEX
{
    public partial class uc_controlSignalsDSFP : UserControl
    {
        /// <summary>
        /// Raised only by the slider handler when there is no connection; b_get_Click does nothing
        /// in that case.
        /// </summary>
        public event DisconnectedHandler Disconnected;
        public event monitorControlHandler monitorControl;

        MSAManager msaManager;

        public uc_controlSignalsDSFP()
        {
            InitializeComponent();

            msaManager = new MSAManager();
        }

        public void Initialize(MSAManager msaManager)
        {
            this.msaManager = msaManager;
        }

        /// <summary>
        /// Unlike the similar handler in controlsSFP_DD, a value of 0 clears the bit and any other
        /// value sets it. Port 1 at 0x21 with s_rstn moved to 0 writes 0x20. The SetPort result is
        /// not checked, and an unmatched slider name writes the byte back unchanged.
        /// </summary>
        private void s_lowSpeedSignals_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (!msaManager.IsConnected())
            {
                if (Disconnected != null) Disconnected();
                return;
            }
            Slider source = sender as Slider;
            byte temp = 0;

            if (monitorControl != null) monitorControl(true);
            
            temp = msaManager.GetPort(1);

            switch (source.Name)
            {
                case "s_lpWn":
                    if (s_lpWn.Value == 0)
                    {
                        temp &= unchecked((byte)~BITS.BIT5);
                    }
                    else
                    {
                        temp |= (byte)BITS.BIT5;
                    }

                    break;
                case "s_rstn":
                    if (s_rstn.Value == 0)
                    {
                        temp &= unchecked((byte)~BITS.BIT0);
                    }
                    else
                    {
                        temp |= (byte)BITS.BIT0;
                    }
                    break;
            }

            msaManager.SetPort(1, temp);

            if (monitorControl != null) monitorControl(false);
        }

        /// <summary>
        /// A null sender means a call from code and refreshes all four sliders. Otherwise the
        /// button name picks a subset: btn_get_RW reads bits 0 and 5 into s_rstn and s_lpWn, and
        /// btn_get_R reads bits 1 and 4 into s_int and s_prsn. Any other button name reads nothing
        /// but still raises the monitorControl pair, and each call reads the port afresh.
        /// </summary>
        public void b_get_Click(object sender, RoutedEventArgs e)
        {
            if(msaManager.IsConnected())
            {
                byte loVal = 0;

                if (monitorControl != null) monitorControl(true);
                
                if (sender == null)
                {
                    loVal = msaManager.GetPort(1);
                    
                    if (msaManager.IsBitSet(loVal, BITS.BIT0))
                    {
                        s_rstn.Value = 1;
                    }
                    else
                    {
                        s_rstn.Value = 0;
                    }
                    if (msaManager.IsBitSet(loVal, BITS.BIT1))
                    {
                        s_int.Value = 1;
                    }
                    else
                    {
                        s_int.Value = 0;
                    }
                    if (msaManager.IsBitSet(loVal, BITS.BIT4))
                    {
                        s_prsn.Value = 1;
                    }
                    else
                    {
                        s_prsn.Value = 0;
                    }
                    if (msaManager.IsBitSet(loVal, BITS.BIT5))
                    {
                        s_lpWn.Value = 1;
                    }
                    else
                    {
                        s_lpWn.Value = 0;
                    }

                }
                else
                {
                    switch ((sender as Button).Name)
                    {
                        case "btn_get_RW":

                            loVal = msaManager.GetPort(1);

                            if (msaManager.IsBitSet(loVal, BITS.BIT0))
                            {
                                s_rstn.Value = 1;
                            }
                            else
                            {
                                s_rstn.Value = 0;
                            }
                            if (msaManager.IsBitSet(loVal, BITS.BIT5))
                            {
                                s_lpWn.Value = 1;
                            }
                            else
                            {
                                s_lpWn.Value = 0;
                            }

                            break;
                        case "btn_get_R":

                            loVal = msaManager.GetPort(1);

                            if (msaManager.IsBitSet(loVal, BITS.BIT1))
                            {
                                s_int.Value = 1;
                            }
                            else
                            {
                                s_int.Value = 0;
                            }
                            if (msaManager.IsBitSet(loVal, BITS.BIT4))
                            {
                                s_prsn.Value = 1;
                            }
                            else
                            {
                                s_prsn.Value = 0;
                            }

                            break;
                    }
                }

                if (monitorControl != null) monitorControl(false);
            }
        }
    }
}
