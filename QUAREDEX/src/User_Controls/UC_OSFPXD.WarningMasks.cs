/*
 * Copies the checked state of the per-channel warning-mask check boxes on UC_OSFPXD into single
 * bits of device registers through msaManager. Every handler takes the same path: PauseMonitor, a
 * write of 0x00 or 0x01 to address 126, a RxTxTempVccCheckBox call with a fixed register (220,
 * 221, 224, 225, 230 or 231), one BITS value, the box's IsChecked value and 0x10, then
 * ResumeMonitor. Channels 1–8 write 0x00 and use BIT0–BIT7. Channels 9–16 write 0x01 and start
 * again at BIT0, so one register number serves sixteen channels. Check box suffixes count from
 * zero, so channel N reads the box ending in N−1. No handler reads sender, so each one must be
 * attached to the exact box it reads.
 */
using System.Windows;
using System.Windows.Controls;

namespace QUAREDEX.User_Controls
{
    /// <summary>
    /// Interaction logic for UC_OSFPXD.xaml
    /// </summary>
    public partial class UC_OSFPXD : UserControl
    {
        #region Interrupt for each Chan

        /// <summary>
        /// Register 230 handler for channel 2. Tracing the zero-based rule: (2−1)=1; 1/8=0 selects
        /// 0x00 at address 126, and 1%8=1 selects BIT1 and the box chk_rxpwrHW1. Every other
        /// handler in this file follows the same arithmetic with its own register and box prefix.
        /// </summary>
        private void chk_Interrupt_Chn2_RxHighWarningPower_Click(object sender, RoutedEventArgs e) //230
        {
            // PauseMonitor is called before any device access and ResumeMonitor after the last
            // one, so both msaManager calls run inside the paused span. Nothing here catches
            // exceptions. If I2CWrite or RxTxTempVccCheckBox throws, the exception leaves the
            // handler before ResumeMonitor is reached.
            PauseMonitor();
            // The masked call below has no argument for the channel group. Channel 2 and channel
            // 10 pass the same register 230 and the same BIT1; only the value written here tells
            // them apart. The write to address 126 therefore has to come before the bit update and
            // must not be moved after it.
            msaManager.I2CWrite(126, 0x00);
            // IsChecked is a bool?, and .Value throws InvalidOperationException when it is null,
            // so the box must stay two-state. WPF raises Click after the toggle has happened, so
            // this reads the state the user just chose. How the register is updated from the bit
            // and this flag is left to RxTxTempVccCheckBox; the trailing 0x10 is the same in every
            // handler of this file.
            msaManager.RxTxTempVccCheckBox(230, BITS.BIT1, chk_rxpwrHW1.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
        /// <summary>
        /// Channel 3: (3−1)=2 gives 0x00 and BIT2, reading chk_rxpwrHW2.
        /// </summary>
        private void chk_Interrupt_Chn3_RxHighWarningPower_Click(object sender, RoutedEventArgs e)//230
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x00);
            msaManager.RxTxTempVccCheckBox(230, BITS.BIT2, chk_rxpwrHW2.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
		private void chk_Interrupt_Chn4_RxHighWarningPower_Click(object sender, RoutedEventArgs e)//230
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x00);
            msaManager.RxTxTempVccCheckBox(230, BITS.BIT3, chk_rxpwrHW3.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
		private void chk_Interrupt_Chn5_RxHighWarningPower_Click(object sender, RoutedEventArgs e)//230
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x00);
            msaManager.RxTxTempVccCheckBox(230, BITS.BIT4, chk_rxpwrHW4.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
		/// <summary>
		/// Channel 6: (6−1)=5, which is below 8, so address 126 gets 0x00 and the bit is BIT5, read
		/// from chk_rxpwrHW5.
		/// </summary>
		private void chk_Interrupt_Chn6_RxHighWarningPower_Click(object sender, RoutedEventArgs e)//230
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x00);
            msaManager.RxTxTempVccCheckBox(230, BITS.BIT5, chk_rxpwrHW5.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
		private void chk_Interrupt_Chn7_RxHighWarningPower_Click(object sender, RoutedEventArgs e)//230
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x00);
            msaManager.RxTxTempVccCheckBox(230, BITS.BIT6, chk_rxpwrHW6.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
		/// <summary>
		/// Channel 8 is the last bit of the first group for register 230: index 7 gives 0x00 and
		/// BIT7. The next handler wraps around.
		/// </summary>
		private void chk_Interrupt_Chn8_RxHighWarningPower_Click(object sender, RoutedEventArgs e)//230
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x00);
            msaManager.RxTxTempVccCheckBox(230, BITS.BIT7, chk_rxpwrHW7.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
        /// <summary>
        /// Channel 9 opens the second group. Index (9−1)=8 gives 8/8=1, hence 0x01 at address 126,
        /// and 8%8=0, hence BIT0. This is why BIT0 appears again straight after channel 8's BIT7.
        /// </summary>
        private void chk_Interrupt_Chn9_RxHighWarningPower_Click(object sender, RoutedEventArgs e)//230
        {
            PauseMonitor();
            // Writing 0x01 rather than 0x00 is the only difference from the first-group handlers.
            // With 0x00 here, this BIT0 update would land on the same register and bit as the
            // first channel of the 0x00 group.
            msaManager.I2CWrite(126, 0x01);
            // The box suffix keeps counting past 7 (chk_rxpwrHW8) even though the bit restarts, so
            // box index and bit index differ by 8 throughout the second group.
            msaManager.RxTxTempVccCheckBox(230, BITS.BIT0, chk_rxpwrHW8.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
		private void chk_Interrupt_Chn10_RxHighWarningPower_Click(object sender, RoutedEventArgs e)//230
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x01);
            msaManager.RxTxTempVccCheckBox(230, BITS.BIT1, chk_rxpwrHW9.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
		private void chk_Interrupt_Chn11_RxHighWarningPower_Click(object sender, RoutedEventArgs e)//230
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x01);
            msaManager.RxTxTempVccCheckBox(230, BITS.BIT2, chk_rxpwrHW10.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
		private void chk_Interrupt_Chn12_RxHighWarningPower_Click(object sender, RoutedEventArgs e)//230
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x01);
            msaManager.RxTxTempVccCheckBox(230, BITS.BIT3, chk_rxpwrHW11.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
		/// <summary>
		/// Channel 13: index 12; 12/8=1 gives 0x01 and 12%8=4 gives BIT4, reading chk_rxpwrHW12.
		/// </summary>
		private void chk_Interrupt_Chn13_RxHighWarningPower_Click(object sender, RoutedEventArgs e)//230
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x01);
            msaManager.RxTxTempVccCheckBox(230, BITS.BIT4, chk_rxpwrHW12.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
		private void chk_Interrupt_Chn14_RxHighWarningPower_Click(object sender, RoutedEventArgs e)//230
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x01);
            msaManager.RxTxTempVccCheckBox(230, BITS.BIT5, chk_rxpwrHW13.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
		private void chk_Interrupt_Chn15_RxHighWarningPower_Click(object sender, RoutedEventArgs e)//230
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x01);
            msaManager.RxTxTempVccCheckBox(230, BITS.BIT6, chk_rxpwrHW14.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
		/// <summary>
		/// Channel 16 ends register 230: index 15 gives 0x01 and BIT7 from chk_rxpwrHW15. Sixteen
		/// channels fit because two values at address 126 each carry eight bits of the same
		/// register number.
		/// </summary>
		private void chk_Interrupt_Chn16_RxHighWarningPower_Click(object sender, RoutedEventArgs e)//230
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x01);
            msaManager.RxTxTempVccCheckBox(230, BITS.BIT7, chk_rxpwrHW15.IsChecked.Value, 0x10);
            ResumeMonitor();
        }

        /// <summary>
        /// Register 231 uses the same layout as 230, fed from the chk_rxpwrLW boxes. Channel 1 is
        /// index 0, so it writes 0x00 and sets BIT0 from chk_rxpwrLW0.
        /// </summary>
        private void chk_Interrupt_Chn1_RxLowWarningPower_Click(object sender, RoutedEventArgs e)//231
        {
            // The pause, the write to 126 and the bit update run in the same order as in the 230
            // handlers. These handlers share no local state, so each click re-sends its own 0x00
            // or 0x01 and never relies on a value left at address 126 by an earlier click.
            PauseMonitor();
            msaManager.I2CWrite(126, 0x00);
            msaManager.RxTxTempVccCheckBox(231, BITS.BIT0, chk_rxpwrLW0.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn2_RxLowWarningPower_Click(object sender, RoutedEventArgs e)//231
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x00);
            msaManager.RxTxTempVccCheckBox(231, BITS.BIT1, chk_rxpwrLW1.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn3_RxLowWarningPower_Click(object sender, RoutedEventArgs e)//231
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x00);
            msaManager.RxTxTempVccCheckBox(231, BITS.BIT2, chk_rxpwrLW2.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
		private void chk_Interrupt_Chn4_RxLowWarningPower_Click(object sender, RoutedEventArgs e)//231
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x00);
            msaManager.RxTxTempVccCheckBox(231, BITS.BIT3, chk_rxpwrLW3.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
		private void chk_Interrupt_Chn5_RxLowWarningPower_Click(object sender, RoutedEventArgs e)//231
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x00);
            msaManager.RxTxTempVccCheckBox(231, BITS.BIT4, chk_rxpwrLW4.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
		private void chk_Interrupt_Chn6_RxLowWarningPower_Click(object sender, RoutedEventArgs e)//231
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x00);
            msaManager.RxTxTempVccCheckBox(231, BITS.BIT5, chk_rxpwrLW5.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
		private void chk_Interrupt_Chn7_RxLowWarningPower_Click(object sender, RoutedEventArgs e)//231
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x00);
            msaManager.RxTxTempVccCheckBox(231, BITS.BIT6, chk_rxpwrLW6.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
		/// <summary>
		/// Channel 8 of register 231: index 7 stays in the 0x00 group with BIT7, read from
		/// chk_rxpwrLW7.
		/// </summary>
		private void chk_Interrupt_Chn8_RxLowWarningPower_Click(object sender, RoutedEventArgs e)//231
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x00);
            msaManager.RxTxTempVccCheckBox(231, BITS.BIT7, chk_rxpwrLW7.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
        /// <summary>
        /// Channel 9 of register 231 switches address 126 to 0x01 and restarts at BIT0. The box is
        /// chk_rxpwrLW8, eight ahead of the bit number.
        /// </summary>
        private void chk_Interrupt_Chn9_RxLowWarningPower_Click(object sender, RoutedEventArgs e)//231
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x01);
            msaManager.RxTxTempVccCheckBox(231, BITS.BIT0, chk_rxpwrLW8.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
		private void chk_Interrupt_Chn10_RxLowWarningPower_Click(object sender, RoutedEventArgs e)//231
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x01);
            msaManager.RxTxTempVccCheckBox(231, BITS.BIT1, chk_rxpwrLW9.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
		private void chk_Interrupt_Chn11_RxLowWarningPower_Click(object sender, RoutedEventArgs e)//231
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x01);
            msaManager.RxTxTempVccCheckBox(231, BITS.BIT2, chk_rxpwrLW10.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
		private void chk_Interrupt_Chn12_RxLowWarningPower_Click(object sender, RoutedEventArgs e)//231
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x01);
            msaManager.RxTxTempVccCheckBox(231, BITS.BIT3, chk_rxpwrLW11.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
		/// <summary>
		/// Channel 13 of register 231: index 12 gives 0x01 and BIT4 from chk_rxpwrLW12.
		/// </summary>
		private void chk_Interrupt_Chn13_RxLowWarningPower_Click(object sender, RoutedEventArgs e)//231
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x01);
            msaManager.RxTxTempVccCheckBox(231, BITS.BIT4, chk_rxpwrLW12.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
		private void chk_Interrupt_Chn14_RxLowWarningPower_Click(object sender, RoutedEventArgs e)//231
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x01);
            msaManager.RxTxTempVccCheckBox(231, BITS.BIT5, chk_rxpwrLW13.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
		private void chk_Interrupt_Chn15_RxLowWarningPower_Click(object sender, RoutedEventArgs e)//231
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x01);
            msaManager.RxTxTempVccCheckBox(231, BITS.BIT6, chk_rxpwrLW14.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
		/// <summary>
		/// Channel 16 of register 231: index 15 gives 0x01 and BIT7 from chk_rxpwrLW15.
		/// </summary>
		private void chk_Interrupt_Chn16_RxLowWarningPower_Click(object sender, RoutedEventArgs e)//231
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x01);
            msaManager.RxTxTempVccCheckBox(231, BITS.BIT7, chk_rxpwrLW15.IsChecked.Value, 0x10);
            ResumeMonitor();
        }

        /// <summary>
        /// Register 224 takes its state from the chk_txBHW boxes, using the same channel-to-bit
        /// mapping. Channel 1 gives 0x00 and BIT0 from chk_txBHW0.
        /// </summary>
        private void chk_Interrupt_Chn1_TxHighWarningBias_Click(object sender, RoutedEventArgs e)//224
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x00);
            // Only the register number and box prefix change between groups of handlers. When a
            // new channel handler is added, the register, the bit, the value at 126 and the box
            // index all have to agree with the (N−1)/8 and (N−1)%8 rule, or a click will change
            // another channel's bit.
            msaManager.RxTxTempVccCheckBox(224, BITS.BIT0, chk_txBHW0.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn2_TxHighWarningBias_Click(object sender, RoutedEventArgs e)//224
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x00);
            msaManager.RxTxTempVccCheckBox(224, BITS.BIT1, chk_txBHW1.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn3_TxHighWarningBias_Click(object sender, RoutedEventArgs e)//224
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x00);
            msaManager.RxTxTempVccCheckBox(224, BITS.BIT2, chk_txBHW2.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
		private void chk_Interrupt_Chn4_TxHighWarningBias_Click(object sender, RoutedEventArgs e)//224
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x00);
            msaManager.RxTxTempVccCheckBox(224, BITS.BIT3, chk_txBHW3.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
		private void chk_Interrupt_Chn5_TxHighWarningBias_Click(object sender, RoutedEventArgs e)//224
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x00);
            msaManager.RxTxTempVccCheckBox(224, BITS.BIT4, chk_txBHW4.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
		private void chk_Interrupt_Chn6_TxHighWarningBias_Click(object sender, RoutedEventArgs e)//224
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x00);
            msaManager.RxTxTempVccCheckBox(224, BITS.BIT5, chk_txBHW5.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
		private void chk_Interrupt_Chn7_TxHighWarningBias_Click(object sender, RoutedEventArgs e)//224
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x00);
            msaManager.RxTxTempVccCheckBox(224, BITS.BIT6, chk_txBHW6.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
		/// <summary>
		/// Channel 8 of register 224: index 7 gives 0x00 and BIT7 from chk_txBHW7.
		/// </summary>
		private void chk_Interrupt_Chn8_TxHighWarningBias_Click(object sender, RoutedEventArgs e)//224
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x00);
            msaManager.RxTxTempVccCheckBox(224, BITS.BIT7, chk_txBHW7.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
        /// <summary>
        /// Channel 9 of register 224 begins the 0x01 group at BIT0, read from chk_txBHW8.
        /// </summary>
        private void chk_Interrupt_Chn9_TxHighWarningBias_Click(object sender, RoutedEventArgs e)//224
        {
            PauseMonitor();
            // As with the other registers, this 0x01 is the only thing keeping the channel 9
            // update apart from the channel 1 update, which uses the same register and BIT0.
            msaManager.I2CWrite(126, 0x01);
            msaManager.RxTxTempVccCheckBox(224, BITS.BIT0, chk_txBHW8.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
		private void chk_Interrupt_Chn10_TxHighWarningBias_Click(object sender, RoutedEventArgs e)//224
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x01);
            msaManager.RxTxTempVccCheckBox(224, BITS.BIT1, chk_txBHW9.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
		private void chk_Interrupt_Chn11_TxHighWarningBias_Click(object sender, RoutedEventArgs e)//224
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x01);
            msaManager.RxTxTempVccCheckBox(224, BITS.BIT2, chk_txBHW10.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
		private void chk_Interrupt_Chn12_TxHighWarningBias_Click(object sender, RoutedEventArgs e)//224
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x01);
            msaManager.RxTxTempVccCheckBox(224, BITS.BIT3, chk_txBHW11.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
		/// <summary>
		/// Channel 13 of register 224: index 12 gives 0x01 and BIT4 from chk_txBHW12.
		/// </summary>
		private void chk_Interrupt_Chn13_TxHighWarningBias_Click(object sender, RoutedEventArgs e)//224
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x01);
            msaManager.RxTxTempVccCheckBox(224, BITS.BIT4, chk_txBHW12.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
		private void chk_Interrupt_Chn14_TxHighWarningBias_Click(object sender, RoutedEventArgs e)//224
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x01);
            msaManager.RxTxTempVccCheckBox(224, BITS.BIT5, chk_txBHW13.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
		private void chk_Interrupt_Chn15_TxHighWarningBias_Click(object sender, RoutedEventArgs e)//224
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x01);
            msaManager.RxTxTempVccCheckBox(224, BITS.BIT6, chk_txBHW14.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
		/// <summary>
		/// Channel 16 of register 224: index 15 gives 0x01 and BIT7 from chk_txBHW15.
		/// </summary>
		private void chk_Interrupt_Chn16_TxHighWarningBias_Click(object sender, RoutedEventArgs e)//224
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x01);
            msaManager.RxTxTempVccCheckBox(224, BITS.BIT7, chk_txBHW15.IsChecked.Value, 0x10);
            ResumeMonitor();
        }

        /// <summary>
        /// Register 225 is fed from the chk_txBLW boxes. Channel 1, index 0, gives 0x00 and BIT0.
        /// </summary>
        private void chk_Interrupt_Chn1_TxLowWarningBias_Click(object sender, RoutedEventArgs e)//225
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x00);
            msaManager.RxTxTempVccCheckBox(225, BITS.BIT0, chk_txBLW0.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn2_TxLowWarningBias_Click(object sender, RoutedEventArgs e)//225
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x00);
            msaManager.RxTxTempVccCheckBox(225, BITS.BIT1, chk_txBLW1.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn3_TxLowWarningBias_Click(object sender, RoutedEventArgs e)//225
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x00);
            msaManager.RxTxTempVccCheckBox(225, BITS.BIT2, chk_txBLW2.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
		private void chk_Interrupt_Chn4_TxLowWarningBias_Click(object sender, RoutedEventArgs e)//225
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x00);
            msaManager.RxTxTempVccCheckBox(225, BITS.BIT3, chk_txBLW3.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
		private void chk_Interrupt_Chn5_TxLowWarningBias_Click(object sender, RoutedEventArgs e)//225
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x00);
            msaManager.RxTxTempVccCheckBox(225, BITS.BIT4, chk_txBLW4.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
		private void chk_Interrupt_Chn6_TxLowWarningBias_Click(object sender, RoutedEventArgs e)//225
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x00);
            msaManager.RxTxTempVccCheckBox(225, BITS.BIT5, chk_txBLW5.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
		private void chk_Interrupt_Chn7_TxLowWarningBias_Click(object sender, RoutedEventArgs e)//225
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x00);
            msaManager.RxTxTempVccCheckBox(225, BITS.BIT6, chk_txBLW6.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
		/// <summary>
		/// Channel 8 of register 225: index 7 gives 0x00 and BIT7 from chk_txBLW7. The next handler
		/// moves to the 0x01 group.
		/// </summary>
		private void chk_Interrupt_Chn8_TxLowWarningBias_Click(object sender, RoutedEventArgs e)//225
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x00);
            msaManager.RxTxTempVccCheckBox(225, BITS.BIT7, chk_txBLW7.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
        /// <summary>
        /// Channel 9 of register 225: index 8 gives 0x01 and BIT0 from chk_txBLW8.
        /// </summary>
        private void chk_Interrupt_Chn9_TxLowWarningBias_Click(object sender, RoutedEventArgs e)//225
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x01);
            msaManager.RxTxTempVccCheckBox(225, BITS.BIT0, chk_txBLW8.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
		private void chk_Interrupt_Chn10_TxLowWarningBias_Click(object sender, RoutedEventArgs e)//225
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x01);
            msaManager.RxTxTempVccCheckBox(225, BITS.BIT1, chk_txBLW9.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
		private void chk_Interrupt_Chn11_TxLowWarningBias_Click(object sender, RoutedEventArgs e)//225
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x01);
            msaManager.RxTxTempVccCheckBox(225, BITS.BIT2, chk_txBLW10.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
		private void chk_Interrupt_Chn12_TxLowWarningBias_Click(object sender, RoutedEventArgs e)//225
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x01);
            msaManager.RxTxTempVccCheckBox(225, BITS.BIT3, chk_txBLW11.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
		/// <summary>
		/// Channel 13 of register 225: index 12 gives 0x01 and BIT4 from chk_txBLW12.
		/// </summary>
		private void chk_Interrupt_Chn13_TxLowWarningBias_Click(object sender, RoutedEventArgs e)//225
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x01);
            msaManager.RxTxTempVccCheckBox(225, BITS.BIT4, chk_txBLW12.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
		private void chk_Interrupt_Chn14_TxLowWarningBias_Click(object sender, RoutedEventArgs e)//225
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x01);
            msaManager.RxTxTempVccCheckBox(225, BITS.BIT5, chk_txBLW13.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
		private void chk_Interrupt_Chn15_TxLowWarningBias_Click(object sender, RoutedEventArgs e)//225
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x01);
            msaManager.RxTxTempVccCheckBox(225, BITS.BIT6, chk_txBLW14.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
		/// <summary>
		/// Channel 16 of register 225: index 15 gives 0x01 and BIT7 from chk_txBLW15.
		/// </summary>
		private void chk_Interrupt_Chn16_TxLowWarningBias_Click(object sender, RoutedEventArgs e)//225
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x01);
            msaManager.RxTxTempVccCheckBox(225, BITS.BIT7, chk_txBLW15.IsChecked.Value, 0x10);
            ResumeMonitor();
        }

        /// <summary>
        /// Register 220 is fed from the chk_txpwrHW boxes with the same mapping. Channel 1 gives
        /// 0x00 and BIT0 from chk_txpwrHW0.
        /// </summary>
        private void chk_Interrupt_Chn1_TxHighWarningPower_Click(object sender, RoutedEventArgs e)//220
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x00);
            // Like every handler here, this one reads a named field rather than casting sender.
            // Attaching it to a different box would still write chk_txpwrHW0's state, not the
            // state of the box that was clicked.
            msaManager.RxTxTempVccCheckBox(220, BITS.BIT0, chk_txpwrHW0.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn2_TxHighWarningPower_Click(object sender, RoutedEventArgs e)//220
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x00);
            msaManager.RxTxTempVccCheckBox(220, BITS.BIT1, chk_txpwrHW1.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn3_TxHighWarningPower_Click(object sender, RoutedEventArgs e)//220
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x00);
            msaManager.RxTxTempVccCheckBox(220, BITS.BIT2, chk_txpwrHW2.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
		private void chk_Interrupt_Chn4_TxHighWarningPower_Click(object sender, RoutedEventArgs e)//220
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x00);
            msaManager.RxTxTempVccCheckBox(220, BITS.BIT3, chk_txpwrHW3.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
		private void chk_Interrupt_Chn5_TxHighWarningPower_Click(object sender, RoutedEventArgs e)//220
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x00);
            msaManager.RxTxTempVccCheckBox(220, BITS.BIT4, chk_txpwrHW4.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
		private void chk_Interrupt_Chn6_TxHighWarningPower_Click(object sender, RoutedEventArgs e)//220
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x00);
            msaManager.RxTxTempVccCheckBox(220, BITS.BIT5, chk_txpwrHW5.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
		private void chk_Interrupt_Chn7_TxHighWarningPower_Click(object sender, RoutedEventArgs e)//220
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x00);
            msaManager.RxTxTempVccCheckBox(220, BITS.BIT6, chk_txpwrHW6.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
		private void chk_Interrupt_Chn8_TxHighWarningPower_Click(object sender, RoutedEventArgs e)//220
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x00);
            msaManager.RxTxTempVccCheckBox(220, BITS.BIT7, chk_txpwrHW7.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
        /// <summary>
        /// Channel 9 of register 220: index 8 gives 0x01 and BIT0 from chk_txpwrHW8.
        /// </summary>
        private void chk_Interrupt_Chn9_TxHighWarningPower_Click(object sender, RoutedEventArgs e)//220
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x01);
            msaManager.RxTxTempVccCheckBox(220, BITS.BIT0, chk_txpwrHW8.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
		private void chk_Interrupt_Chn10_TxHighWarningPower_Click(object sender, RoutedEventArgs e)//220
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x01);
            msaManager.RxTxTempVccCheckBox(220, BITS.BIT1, chk_txpwrHW9.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
		private void chk_Interrupt_Chn11_TxHighWarningPower_Click(object sender, RoutedEventArgs e)//220
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x01);
            msaManager.RxTxTempVccCheckBox(220, BITS.BIT2, chk_txpwrHW10.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
		private void chk_Interrupt_Chn12_TxHighWarningPower_Click(object sender, RoutedEventArgs e)//220
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x01);
            msaManager.RxTxTempVccCheckBox(220, BITS.BIT3, chk_txpwrHW11.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
		/// <summary>
		/// Channel 13 of register 220: index 12 gives 0x01 and BIT4 from chk_txpwrHW12.
		/// </summary>
		private void chk_Interrupt_Chn13_TxHighWarningPower_Click(object sender, RoutedEventArgs e)//220
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x01);
            msaManager.RxTxTempVccCheckBox(220, BITS.BIT4, chk_txpwrHW12.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
		private void chk_Interrupt_Chn14_TxHighWarningPower_Click(object sender, RoutedEventArgs e)//220
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x01);
            msaManager.RxTxTempVccCheckBox(220, BITS.BIT5, chk_txpwrHW13.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
		private void chk_Interrupt_Chn15_TxHighWarningPower_Click(object sender, RoutedEventArgs e)//220
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x01);
            msaManager.RxTxTempVccCheckBox(220, BITS.BIT6, chk_txpwrHW14.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
		/// <summary>
		/// Channel 16 of register 220: index 15 gives 0x01 and BIT7 from chk_txpwrHW15.
		/// </summary>
		private void chk_Interrupt_Chn16_TxHighWarningPower_Click(object sender, RoutedEventArgs e)//220
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x01);
            msaManager.RxTxTempVccCheckBox(220, BITS.BIT7, chk_txpwrHW15.IsChecked.Value, 0x10);
            ResumeMonitor();
        }

        /// <summary>
        /// Register 221 is fed from the chk_txpwrLW boxes. Channel 1 gives 0x00 and BIT0 from
        /// chk_txpwrLW0.
        /// </summary>
        private void chk_Interrupt_Chn1_TxLowWarningPower_Click(object sender, RoutedEventArgs e)//221
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x00);
            msaManager.RxTxTempVccCheckBox(221, BITS.BIT0, chk_txpwrLW0.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn2_TxLowWarningPower_Click(object sender, RoutedEventArgs e)//221
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x00);
            msaManager.RxTxTempVccCheckBox(221, BITS.BIT1, chk_txpwrLW1.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn3_TxLowWarningPower_Click(object sender, RoutedEventArgs e)//221
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x00);
            msaManager.RxTxTempVccCheckBox(221, BITS.BIT2, chk_txpwrLW2.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
		private void chk_Interrupt_Chn4_TxLowWarningPower_Click(object sender, RoutedEventArgs e)//221
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x00);
            msaManager.RxTxTempVccCheckBox(221, BITS.BIT3, chk_txpwrLW3.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
		/// <summary>
		/// Channel 5 of register 221: index 4 gives 0x00 and BIT4 from chk_txpwrLW4.
		/// </summary>
		private void chk_Interrupt_Chn5_TxLowWarningPower_Click(object sender, RoutedEventArgs e)//221
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x00);
            msaManager.RxTxTempVccCheckBox(221, BITS.BIT4, chk_txpwrLW4.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
		private void chk_Interrupt_Chn6_TxLowWarningPower_Click(object sender, RoutedEventArgs e)//221
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x00);
            msaManager.RxTxTempVccCheckBox(221, BITS.BIT5, chk_txpwrLW5.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
		private void chk_Interrupt_Chn7_TxLowWarningPower_Click(object sender, RoutedEventArgs e)//221
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x00);
            msaManager.RxTxTempVccCheckBox(221, BITS.BIT6, chk_txpwrLW6.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
		/// <summary>
		/// Channel 8 of register 221: index 7 gives 0x00 and BIT7 from chk_txpwrLW7. It is the last
		/// handler in this file, and like the others it writes address 126 before calling
		/// RxTxTempVccCheckBox.
		/// </summary>
		private void chk_Interrupt_Chn8_TxLowWarningPower_Click(object sender, RoutedEventArgs e)//221
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0x00);
            // The last argument is 0x10 here as well; every handler in this file passes the same
            // value.
            msaManager.RxTxTempVccCheckBox(221, BITS.BIT7, chk_txpwrLW7.IsChecked.Value, 0x10);
            ResumeMonitor();
        }

        #endregion
    }
}
