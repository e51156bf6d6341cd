/*
 * Click handlers for a grid of per-channel checkboxes, each of which pushes one checkbox state
 * into one bit of a device register through msaManager. The handlers fall into six groups that
 * differ only in the register they pass: 139, 131, 137, 129, 138 and 130. Every handler pauses the
 * monitor, writes 0 or 1 to address 126, passes the register, a BITS value, the box state and a
 * final 16 to RxTxTempVccCheckBox, then resumes the monitor. The checkbox suffix k (0 to 15) sets
 * both choices. k / 8 is the value written to 126 and k % 8 is the bit, so boxes 0–7 and 8–15
 * reuse the same bit numbers and differ only in that first write.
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
        /// <summary>
        /// Handles box 5 of the register-139 group. Tracing the mapping, 5 / 8 = 0 gives the 0
        /// written to address 126, and 5 % 8 = 5 gives BIT5.
        /// </summary>
        private void chk_Controls_Chn6_RxSquelchDisable_Click(object sender, RoutedEventArgs e)
        {
            // The monitor stays paused across both calls below. No try/finally wraps them, so an
            // exception from either call skips ResumeMonitor. No return value from either call is
            // used.
            PauseMonitor();
            // Address 126 is written before the register call, so that call always runs after this
            // value is set. Boxes 0–7 write 0 here and boxes 8–15 write 1. That value is the only
            // difference between, for example, box 5 and box 13, which both use BIT5.
            msaManager.I2CWrite(126, 0);
            // WPF toggles IsChecked before raising Click, so the state passed on is the one after
            // the click. IsChecked is a nullable bool, and this cast throws
            // InvalidOperationException if the box is ever in the indeterminate (null) state.
            msaManager.RxTxTempVccCheckBox(139, BITS.BIT5, (bool)chk_rxsquelsh5_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Handles box 4. 4 / 8 = 0 and 4 % 8 = 4, so the 126 write is 0 and the bit is BIT4, with
        /// the same pause, write and resume sequence as the box 5 handler.
        /// </summary>
        private void chk_Controls_Chn5_RxSquelchDisable_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(139, BITS.BIT4, (bool)chk_rxsquelsh4_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Handles box 3 of register 139. The 0 and BIT3 come from 3 / 8 = 0 and 3 % 8 = 3.
        /// </summary>
        private void chk_Controls_Chn4_RxSquelchDisable_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(139, BITS.BIT3, (bool)chk_rxsquelsh3_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Handles box 2, which maps to a 126 value of 0 and BIT2 of register 139.
        /// </summary>
        private void chk_Controls_Chn3_RxSquelchDisable_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(139, BITS.BIT2, (bool)chk_rxsquelsh2_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Handles box 1, which maps to a 126 value of 0 and BIT1 of register 139.
        /// </summary>
        private void chk_Controls_Chn2_RxSquelchDisable_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(139, BITS.BIT1, (bool)chk_rxsquelsh1_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Handles box 0, the lowest index, which maps to a 126 value of 0 and BIT0 of register
        /// 139.
        /// </summary>
        private void chk_Controls_Chn1_RxSquelchDisable_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(139, BITS.BIT0, (bool)chk_rxsquelsh0_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// The register-131 group starts at box 15. 15 / 8 = 1 and 15 % 8 = 7, so 1 goes to address
        /// 126 and BIT7 is passed. That is the same bit that box 7 passes after writing 0.
        /// </summary>
        private void chk_Controls_Chn16_TxSquelchDisable_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            // Writing 1 rather than 0 here is the only difference between this handler's calls and
            // those of the box 7 handler, which passes register 131 and BIT7 as well.
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(131, BITS.BIT7, (bool)chk_txsquelsh15_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Reads box 13. 13 / 8 = 1 and 13 % 8 = 5 give the 1 at address 126 and BIT5.
        /// </summary>
        private void chk_Controls_Chn14_TxSquelchDisable_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(131, BITS.BIT5, (bool)chk_txsquelsh13_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Reads box 14. 14 / 8 = 1 and 14 % 8 = 6 give the 1 at address 126 and BIT6.
        /// </summary>
        private void chk_Controls_Chn15_TxSquelchDisable_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(131, BITS.BIT6, (bool)chk_txsquelsh14_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Reads box 12, which gives 1 at address 126 and BIT4 (12 − 8 = 4).
        /// </summary>
        private void chk_Controls_Chn13_TxSquelchDisable_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(131, BITS.BIT4, (bool)chk_txsquelsh12_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// This handler reads box 11, so 11 / 8 = 1 and 11 % 8 = 3 give the 1 and BIT3 used below.
        /// </summary>
        private void chk_Controls_Chn11_TxSquelchDisable_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(131, BITS.BIT3, (bool)chk_txsquelsh11_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// This handler reads box 10, so 10 / 8 = 1 and 10 % 8 = 2 give the 1 and BIT2 used below.
        /// </summary>
        private void chk_Controls_Chn12_TxSquelchDisable_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(131, BITS.BIT2, (bool)chk_txsquelsh10_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Reads box 9, which maps to 1 at address 126 and BIT1 (9 % 8 = 1).
        /// </summary>
        private void chk_Controls_Chn10_TxSquelchDisable_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(131, BITS.BIT1, (bool)chk_txsquelsh9_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Box 8 is the first of the upper half. 8 / 8 = 1 and 8 % 8 = 0, so BIT0 is passed after 1
        /// is written to 126.
        /// </summary>
        private void chk_Controls_Chn9_TxSquelchDisable_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(131, BITS.BIT0, (bool)chk_txsquelsh8_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Box 7 brings the 126 write back to 0. Since it also passes BIT7 of register 131, it
        /// differs from the box 15 handler only in that first write.
        /// </summary>
        private void chk_Controls_Chn8_TxSquelchDisable_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            // From here down to box 0, this group writes 0 to address 126, matching 7 / 8 through
            // 0 / 8 all being 0.
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(131, BITS.BIT7, (bool)chk_txsquelsh7_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Handles box 6, which maps to a 126 value of 0 and BIT6 of register 131.
        /// </summary>
        private void chk_Controls_Chn7_TxSquelchDisable_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(131, BITS.BIT6, (bool)chk_txsquelsh6_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Handles box 5, which maps to a 126 value of 0 and BIT5 of register 131.
        /// </summary>
        private void chk_Controls_Chn6_TxSquelchDisable_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(131, BITS.BIT5, (bool)chk_txsquelsh5_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Handles box 4, which maps to a 126 value of 0 and BIT4 of register 131.
        /// </summary>
        private void chk_Controls_Chn5_TxSquelchDisable_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(131, BITS.BIT4, (bool)chk_txsquelsh4_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Handles box 3, which maps to a 126 value of 0 and BIT3 of register 131.
        /// </summary>
        private void chk_Controls_Chn4_TxSquelchDisable_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(131, BITS.BIT3, (bool)chk_txsquelsh3_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Handles box 2, which maps to a 126 value of 0 and BIT2 of register 131.
        /// </summary>
        private void chk_Controls_Chn3_TxSquelchDisable_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(131, BITS.BIT2, (bool)chk_txsquelsh2_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Handles box 1, which maps to a 126 value of 0 and BIT1 of register 131.
        /// </summary>
        private void chk_Controls_Chn2_TxSquelchDisable_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(131, BITS.BIT1, (bool)chk_txsquelsh1_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Handles box 0, which maps to a 126 value of 0 and BIT0, the lowest bit passed for
        /// register 131.
        /// </summary>
        private void chk_Controls_Chn1_TxSquelchDisable_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(131, BITS.BIT0, (bool)chk_txsquelsh0_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// The register-137 group derives the bit and the 126 value from the box index in the same
        /// way as the groups above. Box 15 gives 1 at address 126 and BIT7.
        /// </summary>
        private void chk_Controls_Chn16_RxPolarityFlip_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            // Register 137 takes the place of 131 here. The other arguments, including the
            // trailing 16, are unchanged between the groups.
            msaManager.RxTxTempVccCheckBox(137, BITS.BIT7, (bool)chk_rxpolarity15_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Handles box 14, which maps to 1 at address 126 and BIT6 (14 % 8 = 6).
        /// </summary>
        private void chk_Controls_Chn15_RxPolarityFlip_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(137, BITS.BIT6, (bool)chk_rxpolarity14_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Handles box 13, which maps to 1 at address 126 and BIT5 (13 % 8 = 5).
        /// </summary>
        private void chk_Controls_Chn14_RxPolarityFlip_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(137, BITS.BIT5, (bool)chk_rxpolarity13_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Handles box 12, which maps to 1 at address 126 and BIT4.
        /// </summary>
        private void chk_Controls_Chn13_RxPolarityFlip_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(137, BITS.BIT4, (bool)chk_rxpolarity12_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Handles box 11, which maps to 1 at address 126 and BIT3.
        /// </summary>
        private void chk_Controls_Chn12_RxPolarityFlip_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(137, BITS.BIT3, (bool)chk_rxpolarity11_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Handles box 10, which maps to 1 at address 126 and BIT2.
        /// </summary>
        private void chk_Controls_Chn11_RxPolarityFlip_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(137, BITS.BIT2, (bool)chk_rxpolarity10_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Handles box 9, which maps to 1 at address 126 and BIT1.
        /// </summary>
        private void chk_Controls_Chn10_RxPolarityFlip_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(137, BITS.BIT1, (bool)chk_rxpolarity9_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Handles box 8, which maps to 1 at address 126 and BIT0, the lowest bit in the upper
        /// half.
        /// </summary>
        private void chk_Controls_Chn9_RxPolarityFlip_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(137, BITS.BIT0, (bool)chk_rxpolarity8_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Box 7 switches the 126 write to 0 while keeping BIT7, so it pairs with box 15 on
        /// register 137.
        /// </summary>
        private void chk_Controls_Chn8_RxPolarityFlip_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(137, BITS.BIT7, (bool)chk_rxpolarity7_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Handles box 6, which maps to 0 and BIT6 of register 137.
        /// </summary>
        private void chk_Controls_Chn7_RxPolarityFlip_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(137, BITS.BIT6, (bool)chk_rxpolarity6_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Handles box 5, which maps to 0 and BIT5 of register 137.
        /// </summary>
        private void chk_Controls_Chn6_RxPolarityFlip_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(137, BITS.BIT5, (bool)chk_rxpolarity5_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Handles box 4, which maps to 0 and BIT4 of register 137.
        /// </summary>
        private void chk_Controls_Chn5_RxPolarityFlip_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(137, BITS.BIT4, (bool)chk_rxpolarity4_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Handles box 3, which maps to 0 and BIT3 of register 137.
        /// </summary>
        private void chk_Controls_Chn4_RxPolarityFlip_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(137, BITS.BIT3, (bool)chk_rxpolarity3_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Handles box 2, which maps to 0 and BIT2 of register 137.
        /// </summary>
        private void chk_Controls_Chn3_RxPolarityFlip_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(137, BITS.BIT2, (bool)chk_rxpolarity2_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Handles box 1, which maps to 0 and BIT1 of register 137.
        /// </summary>
        private void chk_Controls_Chn2_RxPolarityFlip_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(137, BITS.BIT1, (bool)chk_rxpolarity1_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Handles box 0, which maps to 0 and BIT0 of register 137.
        /// </summary>
        private void chk_Controls_Chn1_RxPolarityFlip_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(137, BITS.BIT0, (bool)chk_rxpolarity0_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// The register-129 group follows the same index mapping. Box 15 gives 15 / 8 = 1 at
        /// address 126 and 15 % 8 = 7 for BIT7.
        /// </summary>
        private void chk_Controls_Chn16_TxPolarityFlip_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            // Register 129 is the only argument that differs from the matching handler in the
            // register-137 group.
            msaManager.RxTxTempVccCheckBox(129, BITS.BIT7, (bool)chk_txpolarity15_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Handles box 14, which maps to 1 at address 126 and BIT6 of register 129.
        /// </summary>
        private void chk_Controls_Chn15_TxPolarityFlip_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(129, BITS.BIT6, (bool)chk_txpolarity14_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Handles box 13, which maps to 1 at address 126 and BIT5 of register 129.
        /// </summary>
        private void chk_Controls_Chn14_TxPolarityFlip_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(129, BITS.BIT5, (bool)chk_txpolarity13_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Handles box 12, which maps to 1 at address 126 and BIT4 of register 129.
        /// </summary>
        private void chk_Controls_Chn13_TxPolarityFlip_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(129, BITS.BIT4, (bool)chk_txpolarity12_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Handles box 11, which maps to 1 at address 126 and BIT3 of register 129.
        /// </summary>
        private void chk_Controls_Chn12_TxPolarityFlip_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(129, BITS.BIT3, (bool)chk_txpolarity11_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Handles box 10, which maps to 1 at address 126 and BIT2 of register 129.
        /// </summary>
        private void chk_Controls_Chn11_TxPolarityFlip_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(129, BITS.BIT2, (bool)chk_txpolarity10_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Handles box 9, which maps to 1 at address 126 and BIT1 of register 129.
        /// </summary>
        private void chk_Controls_Chn10_TxPolarityFlip_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(129, BITS.BIT1, (bool)chk_txpolarity9_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Handles box 8, which maps to 1 at address 126 and BIT0 of register 129.
        /// </summary>
        private void chk_Controls_Chn9_TxPolarityFlip_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(129, BITS.BIT0, (bool)chk_txpolarity8_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Box 7 writes 0 to address 126 and passes BIT7. Only that 0 separates it from box 15.
        /// </summary>
        private void chk_Controls_Chn8_TxPolarityFlip_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(129, BITS.BIT7, (bool)chk_txpolarity7_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Handles box 6, which maps to 0 and BIT6 of register 129.
        /// </summary>
        private void chk_Controls_Chn7_TxPolarityFlip_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(129, BITS.BIT6, (bool)chk_txpolarity6_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Handles box 5, which maps to 0 and BIT5 of register 129.
        /// </summary>
        private void chk_Controls_Chn6_TxPolarityFlip_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(129, BITS.BIT5, (bool)chk_txpolarity5_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Handles box 4, which maps to 0 and BIT4 of register 129.
        /// </summary>
        private void chk_Controls_Chn5_TxPolarityFlip_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(129, BITS.BIT4, (bool)chk_txpolarity4_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Handles box 3, which maps to 0 and BIT3 of register 129.
        /// </summary>
        private void chk_Controls_Chn4_TxPolarityFlip_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(129, BITS.BIT3, (bool)chk_txpolarity3_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Handles box 2, which maps to 0 and BIT2 of register 129.
        /// </summary>
        private void chk_Controls_Chn3_TxPolarityFlip_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(129, BITS.BIT2, (bool)chk_txpolarity2_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Handles box 1, which maps to 0 and BIT1 of register 129.
        /// </summary>
        private void chk_Controls_Chn2_TxPolarityFlip_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(129, BITS.BIT1, (bool)chk_txpolarity1_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Handles box 0, which maps to 0 and BIT0 of register 129.
        /// </summary>
        private void chk_Controls_Chn1_TxPolarityFlip_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(129, BITS.BIT0, (bool)chk_txpolarity0_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// The register-138 group reads the boxes with the rxDIS suffixes. Box 15 again gives 1 at
        /// address 126 and BIT7.
        /// </summary>
        private void chk_Controls_Chn16_RxOutputDisable_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            // The checkbox read here is the one whose state reaches the device. Attaching this
            // handler to a different box would change which box drives BIT7 of register 138.
            msaManager.RxTxTempVccCheckBox(138, BITS.BIT7, (bool)chk_rxDIS15_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Handles box 14, which maps to 1 at address 126 and BIT6 of register 138.
        /// </summary>
        private void chk_Controls_Chn15_RxOutputDisable_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(138, BITS.BIT6, (bool)chk_rxDIS14_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Handles box 13, which maps to 1 at address 126 and BIT5 of register 138.
        /// </summary>
        private void chk_Controls_Chn14_RxOutputDisable_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(138, BITS.BIT5, (bool)chk_rxDIS13_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Handles box 12, which maps to 1 at address 126 and BIT4 of register 138.
        /// </summary>
        private void chk_Controls_Chn13_RxOutputDisable_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(138, BITS.BIT4, (bool)chk_rxDIS12_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Handles box 11, which maps to 1 at address 126 and BIT3 of register 138.
        /// </summary>
        private void chk_Controls_Chn12_RxOutputDisable_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(138, BITS.BIT3, (bool)chk_rxDIS11_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Handles box 10, which maps to 1 at address 126 and BIT2 of register 138.
        /// </summary>
        private void chk_Controls_Chn11_RxOutputDisable_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(138, BITS.BIT2, (bool)chk_rxDIS10_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Handles box 9, which maps to 1 at address 126 and BIT1 of register 138.
        /// </summary>
        private void chk_Controls_Chn10_RxOutputDisable_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(138, BITS.BIT1, (bool)chk_rxDIS9_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Handles box 8, which maps to 1 at address 126 and BIT0 of register 138.
        /// </summary>
        private void chk_Controls_Chn9_RxOutputDisable_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(138, BITS.BIT0, (bool)chk_rxDIS8_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Box 7 writes 0 to address 126 with BIT7, mirroring box 15 of register 138 apart from
        /// that value.
        /// </summary>
        private void chk_Controls_Chn8_RxOutputDisable_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(138, BITS.BIT7, (bool)chk_rxDIS7_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Handles box 6, which maps to 0 and BIT6 of register 138.
        /// </summary>
        private void chk_Controls_Chn7_RxOutputDisable_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(138, BITS.BIT6, (bool)chk_rxDIS6_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Handles box 5, which maps to 0 and BIT5 of register 138.
        /// </summary>
        private void chk_Controls_Chn6_RxOutputDisable_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(138, BITS.BIT5, (bool)chk_rxDIS5_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Handles box 4, which maps to 0 and BIT4 of register 138.
        /// </summary>
        private void chk_Controls_Chn5_RxOutputDisable_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(138, BITS.BIT4, (bool)chk_rxDIS4_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Handles box 3, which maps to 0 and BIT3 of register 138.
        /// </summary>
        private void chk_Controls_Chn4_RxOutputDisable_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(138, BITS.BIT3, (bool)chk_rxDIS3_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Handles box 2, which maps to 0 and BIT2 of register 138.
        /// </summary>
        private void chk_Controls_Chn3_RxOutputDisable_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(138, BITS.BIT2, (bool)chk_rxDIS2_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Handles box 1, which maps to 0 and BIT1 of register 138.
        /// </summary>
        private void chk_Controls_Chn2_RxOutputDisable_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(138, BITS.BIT1, (bool)chk_rxDIS1_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Handles box 0, which maps to 0 and BIT0 of register 138.
        /// </summary>
        private void chk_Controls_Chn1_RxOutputDisable_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(138, BITS.BIT0, (bool)chk_rxDIS0_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// The register-130 group reads the boxes with the txDIS suffixes. Box 15 gives 1 at
        /// address 126 and BIT7.
        /// </summary>
        private void chk_Controls_Chn16_TxOutputDisable_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            // Register 130 is passed here in place of 138, with the same box-derived bit and the
            // same trailing 16.
            msaManager.RxTxTempVccCheckBox(130, BITS.BIT7, (bool)chk_txDIS15_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Handles box 14, which maps to 1 at address 126 and BIT6 of register 130.
        /// </summary>
        private void chk_Controls_Chn15_TxOutputDisable_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(130, BITS.BIT6, (bool)chk_txDIS14_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Handles box 13, which maps to 1 at address 126 and BIT5 of register 130.
        /// </summary>
        private void chk_Controls_Chn14_TxOutputDisable_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(130, BITS.BIT5, (bool)chk_txDIS13_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Handles box 12, which maps to 1 at address 126 and BIT4 of register 130.
        /// </summary>
        private void chk_Controls_Chn13_TxOutputDisable_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(130, BITS.BIT4, (bool)chk_txDIS12_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Handles box 11, which maps to 1 at address 126 and BIT3 of register 130.
        /// </summary>
        private void chk_Controls_Chn12_TxOutputDisable_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(130, BITS.BIT3, (bool)chk_txDIS11_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Handles box 10, which maps to 1 at address 126 and BIT2 of register 130.
        /// </summary>
        private void chk_Controls_Chn11_TxOutputDisable_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(130, BITS.BIT2, (bool)chk_txDIS10_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Handles box 9, which maps to 1 at address 126 and BIT1 of register 130.
        /// </summary>
        private void chk_Controls_Chn10_TxOutputDisable_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(130, BITS.BIT1, (bool)chk_txDIS9_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Handles box 8, which maps to 1 at address 126 and BIT0 of register 130.
        /// </summary>
        private void chk_Controls_Chn9_TxOutputDisable_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(130, BITS.BIT0, (bool)chk_txDIS8_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Box 7 writes 0 to address 126 with BIT7, pairing with box 15 on register 130.
        /// </summary>
        private void chk_Controls_Chn8_TxOutputDisable_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(130, BITS.BIT7, (bool)chk_txDIS7_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Handles box 6, which maps to 0 and BIT6 of register 130.
        /// </summary>
        private void chk_Controls_Chn7_TxOutputDisable_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(130, BITS.BIT6, (bool)chk_txDIS6_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Handles box 5, which maps to 0 and BIT5 of register 130.
        /// </summary>
        private void chk_Controls_Chn6_TxOutputDisable_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(130, BITS.BIT5, (bool)chk_txDIS5_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Handles box 4, which maps to 0 and BIT4 of register 130.
        /// </summary>
        private void chk_Controls_Chn5_TxOutputDisable_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(130, BITS.BIT4, (bool)chk_txDIS4_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Handles box 3, which maps to 0 and BIT3 of register 130.
        /// </summary>
        private void chk_Controls_Chn4_TxOutputDisable_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(130, BITS.BIT3, (bool)chk_txDIS3_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Handles box 2, which maps to 0 and BIT2 of register 130.
        /// </summary>
        private void chk_Controls_Chn3_TxOutputDisable_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(130, BITS.BIT2, (bool)chk_txDIS2_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Handles box 0, which maps to 0 and BIT0 of register 130. The order in which handlers
        /// appear in this class has no effect, because each handler is wired to its own box.
        /// </summary>
        private void chk_Controls_Chn1_TxOutputDisable_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(130, BITS.BIT0, (bool)chk_txDIS0_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Handles box 1, which maps to 0 and BIT1 of register 130 (1 / 8 = 0 and 1 % 8 = 1).
        /// </summary>
        private void chk_Controls_Chn2_TxOutputDisable_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(130, BITS.BIT1, (bool)chk_txDIS1_ms6.IsChecked, 16);
            ResumeMonitor();
        }
    }
}
