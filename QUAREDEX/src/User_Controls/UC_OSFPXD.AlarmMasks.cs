/*
 * Click handlers that copy the state of per-channel checkboxes into single bits of device
 * registers over I2C through msaManager. Every handler runs the same sequence: PauseMonitor, a
 * write of 0 or 1 to address 126, one RxTxTempVccCheckBox call with a register address, a bit, the
 * checkbox's Boolean state and the constant 16, and then ResumeMonitor. Each alarm kind gives its
 * sixteen channels one eight-bit register, so channels 1–8 and 9–16 reuse BIT0–BIT7. The two
 * halves differ only in the value written to 126 just before the bit update. For channel N, the
 * bit is (N − 1) mod 8, the value written to 126 is 0 when N ≤ 8 and 1 otherwise, and the checkbox
 * suffix is N − 1.
 */
using QUAREDEX;
using System.Windows;
using System.Windows.Controls;

namespace QUAREDEX.User_Controls
{
    /// <summary>
    /// Interaction logic for UC_OSFPXD.xaml
    /// </summary>
    public partial class UC_OSFPXD : UserControl
    {
        /// <summary>
        /// Channel 11 of the register 228 group: (11 − 1) mod 8 = 2 selects BIT2, and because 11
        /// &gt; 8 the handler writes 1 to address 126 first. The checkbox suffix is zero-based, so
        /// this handler reads chk_rxpwrHA10, not chk_rxpwrHA11.
        /// </summary>
        private void chk_Interrupt_Chn11_RxHighAlarmPower_Click(object sender, RoutedEventArgs e)
        {
            // PauseMonitor is called before any I2C traffic and ResumeMonitor after the last call.
            // This keeps the write to 126 and the bit update back to back inside one paused
            // window, and the write to 126 must come before the bit update.
            PauseMonitor();
            // The value must match the channel's half. Channel 3 also targets BIT2 of 228 but
            // writes 0 here, so changing this 1 to 0 would make a click on channel 11 set or clear
            // channel 3's bit instead.
            msaManager.I2CWrite(126, 1);
            // IsChecked is a nullable bool, and .Value requires the box to hold true or false. WPF
            // toggles a CheckBox before raising Click, so the value passed is the state the user
            // has just chosen.
            msaManager.RxTxTempVccCheckBox(228, BITS.BIT2, chk_rxpwrHA10.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 12: (12 − 1) mod 8 = 3, giving BIT3 of 228 with 1 written to 126 and the
        /// checkbox chk_rxpwrHA11.
        /// </summary>
        private void chk_Interrupt_Chn12_RxHighAlarmPower_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(228, BITS.BIT3, chk_rxpwrHA11.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 13: (13 − 1) mod 8 = 4, so BIT4 of 228, value 1 to 126, checkbox chk_rxpwrHA12.
        /// </summary>
        private void chk_Interrupt_Chn13_RxHighAlarmPower_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(228, BITS.BIT4, chk_rxpwrHA12.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 14: (14 − 1) mod 8 = 5 → BIT5 of 228, with the upper-half value 1 and checkbox
        /// chk_rxpwrHA13.
        /// </summary>
        private void chk_Interrupt_Chn14_RxHighAlarmPower_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(228, BITS.BIT5, chk_rxpwrHA13.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 15: (15 − 1) mod 8 = 6 → BIT6 of 228, value 1 to 126, checkbox chk_rxpwrHA14.
        /// </summary>
        private void chk_Interrupt_Chn15_RxHighAlarmPower_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(228, BITS.BIT6, chk_rxpwrHA14.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 16 is the last in the upper half: (16 − 1) mod 8 = 7 gives BIT7, the highest bit
        /// of 228, with 1 written to 126 and checkbox chk_rxpwrHA15.
        /// </summary>
        private void chk_Interrupt_Chn16_RxHighAlarmPower_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(228, BITS.BIT7, chk_rxpwrHA15.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Start of the handlers for register 229, which sits one address above the 228 group and
        /// follows the same mapping. Channel 1 gives (1 − 1) mod 8 = 0 → BIT0, 0 written to 126,
        /// checkbox chk_rxpwrLA0.
        /// </summary>
        private void chk_Interrupt_Chn1_RxLowAlarmPower_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            // Channels 1 through 8 of every group write 0 here, and channels 9 through 16 write 1.
            // Keep this value paired with the bit on the next line when copying a handler.
            msaManager.I2CWrite(126, 0);
            // Only BIT0 of 229 is passed, so this call changes one channel's bit. The constant 16
            // is the same in every handler in this file.
            msaManager.RxTxTempVccCheckBox(229, BITS.BIT0, chk_rxpwrLA0.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 2: (2 − 1) mod 8 = 1 → BIT1 of 229, value 0, checkbox chk_rxpwrLA1.
        /// </summary>
        private void chk_Interrupt_Chn2_RxLowAlarmPower_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(229, BITS.BIT1, chk_rxpwrLA1.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 3: BIT2 of 229 with value 0 written to 126; the checkbox is chk_rxpwrLA2.
        /// </summary>
        private void chk_Interrupt_Chn3_RxLowAlarmPower_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(229, BITS.BIT2, chk_rxpwrLA2.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 4: (4 − 1) mod 8 = 3 → BIT3 of 229, lower-half value 0, checkbox chk_rxpwrLA3.
        /// </summary>
        private void chk_Interrupt_Chn4_RxLowAlarmPower_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(229, BITS.BIT3, chk_rxpwrLA3.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 5 → BIT4 of 229, value 0, chk_rxpwrLA4.
        /// </summary>
        private void chk_Interrupt_Chn5_RxLowAlarmPower_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(229, BITS.BIT4, chk_rxpwrLA4.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 6 → BIT5 of 229, value 0, chk_rxpwrLA5.
        /// </summary>
        private void chk_Interrupt_Chn6_RxLowAlarmPower_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(229, BITS.BIT5, chk_rxpwrLA5.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 7 → BIT6 of 229, value 0, chk_rxpwrLA6.
        /// </summary>
        private void chk_Interrupt_Chn7_RxLowAlarmPower_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(229, BITS.BIT6, chk_rxpwrLA6.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 8 is the last channel to write 0: (8 − 1) mod 8 = 7 → BIT7 of 229, checkbox
        /// chk_rxpwrLA7.
        /// </summary>
        private void chk_Interrupt_Chn8_RxLowAlarmPower_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(229, BITS.BIT7, chk_rxpwrLA7.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 9 wraps back to BIT0 of 229: (9 − 1) mod 8 = 0. Channel 1 uses the same bit, so
        /// only the 1 written to 126 keeps the two apart.
        /// </summary>
        private void chk_Interrupt_Chn9_RxLowAlarmPower_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            // This is the first handler of the 229 group to write 1; every later handler in the
            // group does the same.
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(229, BITS.BIT0, chk_rxpwrLA8.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 10: (10 − 1) mod 8 = 1 → BIT1 of 229, value 1, checkbox chk_rxpwrLA9.
        /// </summary>
        private void chk_Interrupt_Chn10_RxLowAlarmPower_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(229, BITS.BIT1, chk_rxpwrLA9.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 11 → BIT2 of 229 with value 1, checkbox chk_rxpwrLA10.
        /// </summary>
        private void chk_Interrupt_Chn11_RxLowAlarmPower_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(229, BITS.BIT2, chk_rxpwrLA10.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 12 → BIT3 of 229, value 1, chk_rxpwrLA11.
        /// </summary>
        private void chk_Interrupt_Chn12_RxLowAlarmPower_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(229, BITS.BIT3, chk_rxpwrLA11.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 13 → BIT4 of 229, value 1, chk_rxpwrLA12.
        /// </summary>
        private void chk_Interrupt_Chn13_RxLowAlarmPower_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(229, BITS.BIT4, chk_rxpwrLA12.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 14 → BIT5 of 229, value 1, chk_rxpwrLA13.
        /// </summary>
        private void chk_Interrupt_Chn14_RxLowAlarmPower_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(229, BITS.BIT5, chk_rxpwrLA13.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 15 → BIT6 of 229, value 1, chk_rxpwrLA14.
        /// </summary>
        private void chk_Interrupt_Chn15_RxLowAlarmPower_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(229, BITS.BIT6, chk_rxpwrLA14.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 16 → BIT7 of 229 with value 1; checkbox chk_rxpwrLA15 closes this group.
        /// </summary>
        private void chk_Interrupt_Chn16_RxLowAlarmPower_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(229, BITS.BIT7, chk_rxpwrLA15.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Start of the handlers for register 222, with checkboxes chk_txBHA0 to chk_txBHA15.
        /// Channel 1 maps to BIT0 with 0 written to 126. Apart from the register number and
        /// checkbox prefix, the sequence matches the 228 and 229 handlers.
        /// </summary>
        private void chk_Interrupt_Chn1_TxHighAlarmBias_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            // The register number is the only argument that sets these handlers apart from the 228
            // and 229 handlers. A wrong value here would change a bit in another group's register.
            msaManager.RxTxTempVccCheckBox(222, BITS.BIT0, chk_txBHA0.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 2 → BIT1 of 222, value 0, chk_txBHA1.
        /// </summary>
        private void chk_Interrupt_Chn2_TxHighAlarmBias_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(222, BITS.BIT1, chk_txBHA1.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 3 → BIT2 of 222, value 0, chk_txBHA2.
        /// </summary>
        private void chk_Interrupt_Chn3_TxHighAlarmBias_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(222, BITS.BIT2, chk_txBHA2.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 4 → BIT3 of 222, value 0, chk_txBHA3.
        /// </summary>
        private void chk_Interrupt_Chn4_TxHighAlarmBias_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(222, BITS.BIT3, chk_txBHA3.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 5 → BIT4 of 222, value 0, chk_txBHA4.
        /// </summary>
        private void chk_Interrupt_Chn5_TxHighAlarmBias_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(222, BITS.BIT4, chk_txBHA4.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 6 → BIT5 of 222, value 0, chk_txBHA5.
        /// </summary>
        private void chk_Interrupt_Chn6_TxHighAlarmBias_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(222, BITS.BIT5, chk_txBHA5.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 7 → BIT6 of 222, value 0, chk_txBHA6.
        /// </summary>
        private void chk_Interrupt_Chn7_TxHighAlarmBias_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(222, BITS.BIT6, chk_txBHA6.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 8 → BIT7 of 222; this is the last handler of the group that writes 0.
        /// </summary>
        private void chk_Interrupt_Chn8_TxHighAlarmBias_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(222, BITS.BIT7, chk_txBHA7.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 9: the bit wraps to BIT0 of 222, and the value switches to 1. The checkbox is
        /// chk_txBHA8.
        /// </summary>
        private void chk_Interrupt_Chn9_TxHighAlarmBias_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(222, BITS.BIT0, chk_txBHA8.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 10 → BIT1 of 222, value 1, chk_txBHA9.
        /// </summary>
        private void chk_Interrupt_Chn10_TxHighAlarmBias_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(222, BITS.BIT1, chk_txBHA9.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 11 → BIT2 of 222, value 1, chk_txBHA10.
        /// </summary>
        private void chk_Interrupt_Chn11_TxHighAlarmBias_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(222, BITS.BIT2, chk_txBHA10.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 12 → BIT3 of 222, value 1, chk_txBHA11.
        /// </summary>
        private void chk_Interrupt_Chn12_TxHighAlarmBias_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(222, BITS.BIT3, chk_txBHA11.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 13 → BIT4 of 222, value 1, chk_txBHA12.
        /// </summary>
        private void chk_Interrupt_Chn13_TxHighAlarmBias_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(222, BITS.BIT4, chk_txBHA12.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 14 → BIT5 of 222, value 1, chk_txBHA13.
        /// </summary>
        private void chk_Interrupt_Chn14_TxHighAlarmBias_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(222, BITS.BIT5, chk_txBHA13.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 15 → BIT6 of 222, value 1, chk_txBHA14.
        /// </summary>
        private void chk_Interrupt_Chn15_TxHighAlarmBias_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(222, BITS.BIT6, chk_txBHA14.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 16 → BIT7 of 222, value 1, chk_txBHA15.
        /// </summary>
        private void chk_Interrupt_Chn16_TxHighAlarmBias_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(222, BITS.BIT7, chk_txBHA15.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Start of the handlers for register 223, one address above 222, with checkboxes
        /// chk_txBLA0 to chk_txBLA15. Channel 1 → BIT0, value 0.
        /// </summary>
        private void chk_Interrupt_Chn1_TxLowAlarmBias_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(223, BITS.BIT0, chk_txBLA0.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 2 → BIT1 of 223, value 0, chk_txBLA1.
        /// </summary>
        private void chk_Interrupt_Chn2_TxLowAlarmBias_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(223, BITS.BIT1, chk_txBLA1.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 3 → BIT2 of 223, value 0, chk_txBLA2.
        /// </summary>
        private void chk_Interrupt_Chn3_TxLowAlarmBias_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(223, BITS.BIT2, chk_txBLA2.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 4 → BIT3 of 223, value 0, chk_txBLA3.
        /// </summary>
        private void chk_Interrupt_Chn4_TxLowAlarmBias_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(223, BITS.BIT3, chk_txBLA3.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 5 → BIT4 of 223, value 0, chk_txBLA4.
        /// </summary>
        private void chk_Interrupt_Chn5_TxLowAlarmBias_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(223, BITS.BIT4, chk_txBLA4.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 6 → BIT5 of 223, value 0, chk_txBLA5.
        /// </summary>
        private void chk_Interrupt_Chn6_TxLowAlarmBias_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(223, BITS.BIT5, chk_txBLA5.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 7 → BIT6 of 223, value 0, chk_txBLA6.
        /// </summary>
        private void chk_Interrupt_Chn7_TxLowAlarmBias_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(223, BITS.BIT6, chk_txBLA6.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 8 → BIT7 of 223, value 0, chk_txBLA7.
        /// </summary>
        private void chk_Interrupt_Chn8_TxLowAlarmBias_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(223, BITS.BIT7, chk_txBLA7.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 9 → BIT0 of 223 again, separated from channel 1 only by the value 1 written to
        /// 126; checkbox chk_txBLA8.
        /// </summary>
        private void chk_Interrupt_Chn9_TxLowAlarmBias_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(223, BITS.BIT0, chk_txBLA8.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 10 → BIT1 of 223, value 1, chk_txBLA9.
        /// </summary>
        private void chk_Interrupt_Chn10_TxLowAlarmBias_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(223, BITS.BIT1, chk_txBLA9.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 11 → BIT2 of 223, value 1, chk_txBLA10.
        /// </summary>
        private void chk_Interrupt_Chn11_TxLowAlarmBias_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(223, BITS.BIT2, chk_txBLA10.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 12 → BIT3 of 223, value 1, chk_txBLA11.
        /// </summary>
        private void chk_Interrupt_Chn12_TxLowAlarmBias_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(223, BITS.BIT3, chk_txBLA11.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 13 → BIT4 of 223, value 1, chk_txBLA12.
        /// </summary>
        private void chk_Interrupt_Chn13_TxLowAlarmBias_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(223, BITS.BIT4, chk_txBLA12.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 14 → BIT5 of 223, value 1, chk_txBLA13.
        /// </summary>
        private void chk_Interrupt_Chn14_TxLowAlarmBias_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(223, BITS.BIT5, chk_txBLA13.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 15 → BIT6 of 223, value 1, chk_txBLA14.
        /// </summary>
        private void chk_Interrupt_Chn15_TxLowAlarmBias_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(223, BITS.BIT6, chk_txBLA14.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 16 → BIT7 of 223, value 1, chk_txBLA15.
        /// </summary>
        private void chk_Interrupt_Chn16_TxLowAlarmBias_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(223, BITS.BIT7, chk_txBLA15.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Start of the handlers for register 218, with checkboxes chk_txpwrHA0 to chk_txpwrHA15.
        /// Channel 1 → BIT0, value 0. The handler name, checkbox, register, bit and value are
        /// linked only by hand, so a copied handler needs all of them updated together.
        /// </summary>
        private void chk_Interrupt_Chn1_TxHighAlarmPower_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(218, BITS.BIT0, chk_txpwrHA0.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 2 → BIT1 of 218, value 0, chk_txpwrHA1.
        /// </summary>
        private void chk_Interrupt_Chn2_TxHighAlarmPower_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(218, BITS.BIT1, chk_txpwrHA1.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 3 → BIT2 of 218, value 0, chk_txpwrHA2.
        /// </summary>
        private void chk_Interrupt_Chn3_TxHighAlarmPower_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(218, BITS.BIT2, chk_txpwrHA2.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 4 → BIT3 of 218, value 0, chk_txpwrHA3.
        /// </summary>
        private void chk_Interrupt_Chn4_TxHighAlarmPower_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(218, BITS.BIT3, chk_txpwrHA3.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 5 → BIT4 of 218, value 0, chk_txpwrHA4.
        /// </summary>
        private void chk_Interrupt_Chn5_TxHighAlarmPower_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(218, BITS.BIT4, chk_txpwrHA4.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 6 → BIT5 of 218, value 0, chk_txpwrHA5.
        /// </summary>
        private void chk_Interrupt_Chn6_TxHighAlarmPower_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(218, BITS.BIT5, chk_txpwrHA5.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 7 → BIT6 of 218, value 0, chk_txpwrHA6.
        /// </summary>
        private void chk_Interrupt_Chn7_TxHighAlarmPower_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(218, BITS.BIT6, chk_txpwrHA6.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 8 → BIT7 of 218, value 0, chk_txpwrHA7.
        /// </summary>
        private void chk_Interrupt_Chn8_TxHighAlarmPower_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(218, BITS.BIT7, chk_txpwrHA7.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 9 → BIT0 of 218 with value 1, checkbox chk_txpwrHA8.
        /// </summary>
        private void chk_Interrupt_Chn9_TxHighAlarmPower_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(218, BITS.BIT0, chk_txpwrHA8.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 10 → BIT1 of 218, value 1, chk_txpwrHA9.
        /// </summary>
        private void chk_Interrupt_Chn10_TxHighAlarmPower_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(218, BITS.BIT1, chk_txpwrHA9.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 11 → BIT2 of 218, value 1, chk_txpwrHA10.
        /// </summary>
        private void chk_Interrupt_Chn11_TxHighAlarmPower_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(218, BITS.BIT2, chk_txpwrHA10.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 12 → BIT3 of 218, value 1, chk_txpwrHA11.
        /// </summary>
        private void chk_Interrupt_Chn12_TxHighAlarmPower_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(218, BITS.BIT3, chk_txpwrHA11.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 13 → BIT4 of 218, value 1, chk_txpwrHA12.
        /// </summary>
        private void chk_Interrupt_Chn13_TxHighAlarmPower_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(218, BITS.BIT4, chk_txpwrHA12.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 14 → BIT5 of 218, value 1, chk_txpwrHA13.
        /// </summary>
        private void chk_Interrupt_Chn14_TxHighAlarmPower_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(218, BITS.BIT5, chk_txpwrHA13.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 15 → BIT6 of 218, value 1, chk_txpwrHA14.
        /// </summary>
        private void chk_Interrupt_Chn15_TxHighAlarmPower_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(218, BITS.BIT6, chk_txpwrHA14.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 16 → BIT7 of 218, value 1, chk_txpwrHA15.
        /// </summary>
        private void chk_Interrupt_Chn16_TxHighAlarmPower_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(218, BITS.BIT7, chk_txpwrHA15.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Start of the handlers for register 219, one address above 218, with checkboxes
        /// chk_txpwrLA0 to chk_txpwrLA15. Channel 1 → BIT0, value 0.
        /// </summary>
        private void chk_Interrupt_Chn1_TxLowAlarmPower_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(219, BITS.BIT0, chk_txpwrLA0.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 2 → BIT1 of 219, value 0, chk_txpwrLA1.
        /// </summary>
        private void chk_Interrupt_Chn2_TxLowAlarmPower_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(219, BITS.BIT1, chk_txpwrLA1.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 3 → BIT2 of 219, value 0, chk_txpwrLA2.
        /// </summary>
        private void chk_Interrupt_Chn3_TxLowAlarmPower_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(219, BITS.BIT2, chk_txpwrLA2.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 4 → BIT3 of 219, value 0, chk_txpwrLA3.
        /// </summary>
        private void chk_Interrupt_Chn4_TxLowAlarmPower_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(219, BITS.BIT3, chk_txpwrLA3.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 5 → BIT4 of 219, value 0, chk_txpwrLA4.
        /// </summary>
        private void chk_Interrupt_Chn5_TxLowAlarmPower_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(219, BITS.BIT4, chk_txpwrLA4.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 6 → BIT5 of 219, value 0, chk_txpwrLA5.
        /// </summary>
        private void chk_Interrupt_Chn6_TxLowAlarmPower_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(219, BITS.BIT5, chk_txpwrLA5.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 7 → BIT6 of 219, value 0, chk_txpwrLA6.
        /// </summary>
        private void chk_Interrupt_Chn7_TxLowAlarmPower_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(219, BITS.BIT6, chk_txpwrLA6.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 8 → BIT7 of 219, value 0, chk_txpwrLA7.
        /// </summary>
        private void chk_Interrupt_Chn8_TxLowAlarmPower_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(219, BITS.BIT7, chk_txpwrLA7.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 9 → BIT0 of 219 with value 1, checkbox chk_txpwrLA8.
        /// </summary>
        private void chk_Interrupt_Chn9_TxLowAlarmPower_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(219, BITS.BIT0, chk_txpwrLA8.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 10 → BIT1 of 219, value 1, chk_txpwrLA9.
        /// </summary>
        private void chk_Interrupt_Chn10_TxLowAlarmPower_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(219, BITS.BIT1, chk_txpwrLA9.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 11 → BIT2 of 219, value 1, chk_txpwrLA10.
        /// </summary>
        private void chk_Interrupt_Chn11_TxLowAlarmPower_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(219, BITS.BIT2, chk_txpwrLA10.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 12 → BIT3 of 219, value 1, chk_txpwrLA11.
        /// </summary>
        private void chk_Interrupt_Chn12_TxLowAlarmPower_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(219, BITS.BIT3, chk_txpwrLA11.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 13 → BIT4 of 219, value 1, chk_txpwrLA12.
        /// </summary>
        private void chk_Interrupt_Chn13_TxLowAlarmPower_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(219, BITS.BIT4, chk_txpwrLA12.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 14 → BIT5 of 219, value 1, chk_txpwrLA13.
        /// </summary>
        private void chk_Interrupt_Chn14_TxLowAlarmPower_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(219, BITS.BIT5, chk_txpwrLA13.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 15 → BIT6 of 219, value 1, chk_txpwrLA14.
        /// </summary>
        private void chk_Interrupt_Chn15_TxLowAlarmPower_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(219, BITS.BIT6, chk_txpwrLA14.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 16 → BIT7 of 219, value 1, chk_txpwrLA15.
        /// </summary>
        private void chk_Interrupt_Chn16_TxLowAlarmPower_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(219, BITS.BIT7, chk_txpwrLA15.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Handler for register 230, following the same pause, write, update and resume sequence as
        /// the alarm handlers. Channel 1 gives (1 − 1) mod 8 = 0 → BIT0 with 0 written to 126, and
        /// it reads chk_rxpwrHW0.
        /// </summary>
        private void chk_Interrupt_Chn1_RxHighWarningPower_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            // Register 230 is separate from the 228 register, so this bit does not overlap BIT0 of
            // 228 even though both handlers write 0 to 126.
            msaManager.RxTxTempVccCheckBox(230, BITS.BIT0, chk_rxpwrHW0.IsChecked.Value, 16);
            ResumeMonitor();
        }
    }
}
