/*
 * Event handlers for a module control panel that talk to the device through msaManager. One
 * handler reads a stored checksum byte from each of two pages. Another sets the module supply
 * voltage from a slider and shows the voltage read back. Sixteen checkboxes each set or clear one
 * bit of register 216, with bank 0 for the first eight boxes and bank 1 for the rest. A combo box
 * only records the chosen bank index. Every handler that writes, apart from the checksum read,
 * runs between PauseMonitor and ResumeMonitor.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;



namespace QUAREDEX.User_Controls
{ 
    /// <summary>
    /// Interaction logic for UC_OSFPXD.xaml
    /// </summary>
    public partial class UC_OSFPXD : UserControl
    {
        private void btn_readChecksums_Click(object sender, RoutedEventArgs e)
        {
            // The connection is checked once here, and both reads below then run. When not
            // connected, nothing is written and only the Disconnected event is raised.
            if (msaManager.IsConnected())
            {
                // The value written to 0x7F differs before each read, 0x00 here and 0x01 below.
                // The following read depends on it, so each write must stay directly before its
                // read.
                msaManager.I2CWrite(0x7F,0x00);
                ReadBuff = msaManager.I2CRead(222);
                // Only element 0 of the buffer is shown, as two uppercase hex digits; for example,
                // 10 shows as "0A".
                tb_StoredCheckSumPage00_prg.Text = ReadBuff[0].ToString("X2");

                msaManager.I2CWrite(0x7F, 0x01);
                ReadBuff = msaManager.I2CRead(255);
                tb_StoredCheckSumPage01_prg.Text = ReadBuff[0].ToString("X2");
            }
            else
            {
                // The null-conditional call does nothing when no handler is subscribed.
                Disconnected?.Invoke();
            }

        }



        /// <summary>
        /// The update runs on mouse release rather than on every value change, so one drag produces
        /// one voltage write.
        /// </summary>
        private void sld_1_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Slider slider = sender as Slider;
            PauseMonitor();
            // Slider.Value is a double and is narrowed to float for Set_Module_VCC.
            float VCC_Theo = (float)slider.Value;
            msaManager.Set_Module_VCC(VCC_Theo);
            // MessageBox.Show is modal and blocks until the user closes it. The monitor therefore
            // stays paused until then, because ResumeMonitor runs only afterwards.
            System.Windows.MessageBox.Show(msaManager.Get_VCC().ToString());
            ResumeMonitor();
        }

        private void wfh_DataGridView2_ChildChanged(object sender, System.Windows.Forms.Integration.ChildChangedEventArgs e)
        {

        }

        private void wfh_DataGridView2_ChildChanged_1(object sender, System.Windows.Forms.Integration.ChildChangedEventArgs e)
        {

        }

        #region CHECKBOXES

        /// <summary>
        /// Every lane box writes register 216 on page 16, lanes 1 to 8 in bank 0 and lanes 9 to 16
        /// in bank 1, each with its bit BIT0 to BIT7. The checked state decides the bit's new value.
        /// </summary>
        private void chk_txLOL0_Click(object sender, RoutedEventArgs e)
        {
            // The bank write must come before RxTxTempVccCheckBox, because the bit lands in the
            // bank most recently selected through register 126.
            PauseMonitor();
            msaManager.I2CWrite(126, 0x00);
            msaManager.RxTxTempVccCheckBox(216, BITS.BIT0, chk_txLOL0.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_txLOL1_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x00);
            msaManager.RxTxTempVccCheckBox(216, BITS.BIT1, chk_txLOL1.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_txLOL2_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x00);
            msaManager.RxTxTempVccCheckBox(216, BITS.BIT2, chk_txLOL2.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_txLOL3_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x00);
            msaManager.RxTxTempVccCheckBox(216, BITS.BIT3, chk_txLOL3.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_txLOL4_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x00);
            msaManager.RxTxTempVccCheckBox(216, BITS.BIT4, chk_txLOL4.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_txLOL5_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x00);
            msaManager.RxTxTempVccCheckBox(216, BITS.BIT5, chk_txLOL5.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_txLOL6_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x00);
            msaManager.RxTxTempVccCheckBox(216, BITS.BIT6, chk_txLOL6.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_txLOL7_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x00);
            msaManager.RxTxTempVccCheckBox(216, BITS.BIT7, chk_txLOL7.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// From here on, register 126 gets 0x01 and the bit numbering restarts at BIT0. For
        /// example, chk_txLOL10 writes BIT2 in bank 1, which is lane 11.
        /// </summary>
        private void chk_txLOL8_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x01);
            msaManager.RxTxTempVccCheckBox(216, BITS.BIT0, chk_txLOL8.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_txLOL9_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x01);
            msaManager.RxTxTempVccCheckBox(216, BITS.BIT1, chk_txLOL9.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_txLOL10_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x01);
            msaManager.RxTxTempVccCheckBox(216, BITS.BIT2, chk_txLOL10.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_txLOL11_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x01);
            msaManager.RxTxTempVccCheckBox(216, BITS.BIT3, chk_txLOL11.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_txLOL12_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x01);
            msaManager.RxTxTempVccCheckBox(216, BITS.BIT4, chk_txLOL12.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_txLOL13_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x01);
            msaManager.RxTxTempVccCheckBox(216, BITS.BIT5, chk_txLOL13.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_txLOL14_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x01);
            msaManager.RxTxTempVccCheckBox(216, BITS.BIT6, chk_txLOL14.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_txLOL15_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x01);
            msaManager.RxTxTempVccCheckBox(216, BITS.BIT7, chk_txLOL15.IsChecked.Value, 16);
            // The last box, chk_txLOL15, uses BIT7 of bank 1, which is lane 16.
            ResumeMonitor();
        }

        #endregion

        /// <summary>
        /// Only the index is stored here and nothing is sent to the device. The chosen bank takes
        /// effect only where other code reads MemBank.
        /// </summary>
        private void cbBankNumber_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            MemBank = (byte)cbBankNumber.SelectedIndex;
        }
    }
}
