/*
 * Turns clicks on the UC_OSFPXD checkboxes into single-bit register writes through msaManager, so
 * each checkbox sets or clears one bit of one byte on the device. Every handler follows the same
 * sequence: PauseMonitor, an optional write to register 126, one RxTxTempVccCheckBox call with a
 * byte address, a BITS value and the checkbox state, then ResumeMonitor. The per-channel handlers
 * write 1 to register 126 for channels 9 to 16 and 0 for channels 1 to 8 before touching bytes
 * 132, 133, 139, 140 or 221. Because of this, one byte and bit pair serves two channels, told
 * apart only by that earlier write. The module-level handlers for bytes 32 to 34 skip the register
 * 126 write and use the three-argument form of RxTxTempVccCheckBox.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace QUAREDEX.User_Controls
{
    /// <summary>
    /// Interaction logic for UC_OSFPXD.xaml
    /// </summary>
    public partial class UC_OSFPXD : UserControl
    {
        #region CONTROLS EVENTS

        #region INTERRUPT HANDLER

        #region BANK 0

        //CHANNEL MONITOR FLAGS
        #region BYTE 9-15

        private void chk_Interrupt_Chn9_TxLowWarningPower_Click(object sender, RoutedEventArgs e)
        {
            // PauseMonitor comes before any register write and ResumeMonitor after the last one;
            // every handler in this document keeps that bracket, and a new handler should keep it
            // too.
            PauseMonitor();
            // This write to register 126 must come before the RxTxTempVccCheckBox call. The
            // squelch regions below write 0 for channels 1 to 8 and 1 for channels 9 to 16 when
            // they reach the same byte and bit.
            msaManager.I2CWrite(126, 1);
            // Channel 9 maps to bit 0 of byte 221 and reads chk_txpwrLW8, so the checkbox suffix
            // is the channel number minus one. Casting IsChecked from bool? to bool throws
            // InvalidOperationException if the checkbox reports null.
            msaManager.RxTxTempVccCheckBox(221, BITS.BIT0, (bool)chk_txpwrLW8.IsChecked, 16);
            ResumeMonitor();
        }
        /// <summary>
        /// Channel 10 maps to bit 1 (10 - 9 = 1) and reads chk_txpwrLW9; the pattern continues one
        /// bit per channel.
        /// </summary>
        private void chk_Interrupt_Chn10_TxLowWarningPower_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(221, BITS.BIT1, (bool)chk_txpwrLW9.IsChecked, 16);
            ResumeMonitor();

        }
        /// <summary>
        /// Channel 11 maps to bit 2 of byte 221 and reads chk_txpwrLW10.
        /// </summary>
        private void chk_Interrupt_Chn11_TxLowWarningPower_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(221, BITS.BIT2, (bool)chk_txpwrLW10.IsChecked, 16);
            ResumeMonitor();

        }
        /// <summary>
        /// Channel 12 maps to bit 3 of byte 221 (12 - 9 = 3) and reads chk_txpwrLW11.
        /// </summary>
        private void chk_Interrupt_Chn12_TxLowWarningPower_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(221, BITS.BIT3, (bool)chk_txpwrLW11.IsChecked, 16);
            ResumeMonitor();

        }
        /// <summary>
        /// Channel 13 maps to bit 4 of byte 221 and reads chk_txpwrLW12.
        /// </summary>
        private void chk_Interrupt_Chn13_TxLowWarningPower_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(221, BITS.BIT4, (bool)chk_txpwrLW12.IsChecked, 16);
            ResumeMonitor();

        }
        /// <summary>
        /// Channel 14 maps to bit 5 of byte 221 and reads chk_txpwrLW13.
        /// </summary>
        private void chk_Interrupt_Chn14_TxLowWarningPower_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(221, BITS.BIT5, (bool)chk_txpwrLW13.IsChecked, 16);
            ResumeMonitor();

        }
        /// <summary>
        /// Channel 15 maps to bit 6 of byte 221 and reads chk_txpwrLW14.
        /// </summary>
        private void chk_Interrupt_Chn15_TxLowWarningPower_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(221, BITS.BIT6, (bool)chk_txpwrLW14.IsChecked, 16);
            ResumeMonitor();

        }
        /// <summary>
        /// Channel 16 maps to bit 7, the top bit, so the eight handlers in this region fill byte
        /// 221 from channel 9 at bit 0 to channel 16 at bit 7.
        /// </summary>
        private void chk_Interrupt_Chn16_TxLowWarningPower_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(221, BITS.BIT7, (bool)chk_txpwrLW15.IsChecked, 16);
            ResumeMonitor();

        }

        #endregion

        #region BYTE 32-IND –             MODULE LEVEL MONITOR FLAGS
        #region Temperature Flags

        /// <summary>
        /// Temperature high alarm is bit 0 of byte 32. Byte 32 holds temperature in bits 0 to 3 and
        /// Vcc in bits 4 to 7, each group in the order high alarm, low alarm, high warning, low
        /// warning.
        /// </summary>
        private void chk_Interrupt_TempHighAlarmFlags_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();

            // Unlike the per-channel handlers, this call has no register 126 write before it and
            // omits the trailing 16 argument; all handlers for bytes 32 to 34 follow that form.
            msaManager.RxTxTempVccCheckBox(32, BITS.BIT0, (bool)chk_tempHA.IsChecked);
            ResumeMonitor();

        }

        /// <summary>
        /// Vcc high alarm is bit 4 because the Vcc group starts four bits above temperature: 4 + 0
        /// for the high alarm slot.
        /// </summary>
        private void chk_Interrupt_Vcc33HighAlarmFlags_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();

            msaManager.RxTxTempVccCheckBox(32, BITS.BIT4, (bool)chk_vccHA.IsChecked);
            ResumeMonitor();

        }
        /// <summary>
        /// Byte 33 holds AUX1 in bits 0 to 3 and AUX2 in bits 4 to 7, in the same alarm and warning
        /// order as byte 32; AUX1 high alarm is therefore bit 0.
        /// </summary>
        private void chk_Interrupt_AUX1HighAlarmFlags_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();

            msaManager.RxTxTempVccCheckBox(33, BITS.BIT0, (bool)chk_auxHA.IsChecked);
            ResumeMonitor();

        }
        /// <summary>
        /// AUX2 high alarm is bit 4 of byte 33, the first bit of the upper half.
        /// </summary>
        private void chk_Interrupt_AUX2HighAlarmFlags_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();

            msaManager.RxTxTempVccCheckBox(33, BITS.BIT4, (bool)chk_auxHA2.IsChecked);
            ResumeMonitor();

        }
        /// <summary>
        /// Byte 34 holds AUX3 in bits 0 to 3 and the vendor-defined source in bits 4 to 7; AUX3
        /// high alarm is bit 0.
        /// </summary>
        private void chk_Interrupt_AUX3HighAlarmFlags_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();

            msaManager.RxTxTempVccCheckBox(34, BITS.BIT0, (bool)chk_auxHA3.IsChecked);
            ResumeMonitor();

        }
        /// <summary>
        /// Vendor-defined high alarm is bit 4 of byte 34 and reads chk_VDHA.
        /// </summary>
        private void chk_Interrupt_VendorDefHighAlarmFlags_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();

            msaManager.RxTxTempVccCheckBox(34, BITS.BIT4, (bool)chk_VDHA.IsChecked);
            ResumeMonitor();

        }
        /// <summary>
        /// Low alarm sits one bit above high alarm within each group, so temperature low alarm is
        /// bit 1 of byte 32.
        /// </summary>
        private void chk_Interrupt_TempLowAlarmFlags_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();

            msaManager.RxTxTempVccCheckBox(32, BITS.BIT1, (bool)chk_tempLA.IsChecked);

            ResumeMonitor();
        }

        /// <summary>
        /// Vcc low alarm is bit 5 of byte 32 (group start 4 plus low alarm offset 1).
        /// </summary>
        private void chk_Interrupt_Vcc33LowAlarmFlags_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();

            msaManager.RxTxTempVccCheckBox(32, BITS.BIT5, (bool)chk_vccLA.IsChecked);
            ResumeMonitor();

        }

        /// <summary>
        /// AUX1 low alarm is bit 1 of byte 33.
        /// </summary>
        private void chk_Interrupt_AUX1LowAlarmFlags_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();

            msaManager.RxTxTempVccCheckBox(33, BITS.BIT1, (bool)chk_auxLA.IsChecked);
            ResumeMonitor();

        }
        /// <summary>
        /// AUX2 low alarm is bit 5 of byte 33 (4 + 1).
        /// </summary>
        private void chk_Interrupt_AUX2LowAlarmFlags_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();

            msaManager.RxTxTempVccCheckBox(33, BITS.BIT5, (bool)chk_auxLA2.IsChecked);
            ResumeMonitor();

        }
        /// <summary>
        /// AUX3 low alarm is bit 1 of byte 34.
        /// </summary>
        private void chk_Interrupt_AUX3LowAlarmFlags_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();

            msaManager.RxTxTempVccCheckBox(34, BITS.BIT1, (bool)chk_auxLA3.IsChecked);
            ResumeMonitor();

        }
        /// <summary>
        /// Vendor-defined low alarm is bit 5 of byte 34.
        /// </summary>
        private void chk_Interrupt_VendorDefLowAlarmFlags_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();

            msaManager.RxTxTempVccCheckBox(34, BITS.BIT5, (bool)chk_VDLA.IsChecked);
            ResumeMonitor();

        }

        /// <summary>
        /// High warning is offset 2 in each group, so temperature high warning is bit 2 of byte 32.
        /// </summary>
        private void chk_Interrupt_TempHighWarningFlags_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();

            msaManager.RxTxTempVccCheckBox(32, BITS.BIT2, (bool)chk_tempHW.IsChecked);
            ResumeMonitor();

        }

        /// <summary>
        /// Vcc high warning is bit 6 of byte 32 (4 + 2). This handler reads chk_VccHW, whose
        /// capital V differs from the chk_vccHA and chk_vccLA names above.
        /// </summary>
        private void chk_Interrupt_Vcc33HighWarningFlags_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(32, BITS.BIT6, (bool)chk_VccHW.IsChecked);
            ResumeMonitor();

        }
        /// <summary>
        /// AUX1 high warning is bit 2 of byte 33.
        /// </summary>
        private void chk_Interrupt_AUX1HighWarningFlags_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();

            msaManager.RxTxTempVccCheckBox(33, BITS.BIT2, (bool)chk_auxHW.IsChecked);
            ResumeMonitor();

        }
        /// <summary>
        /// AUX2 high warning is bit 6 of byte 33 (4 + 2).
        /// </summary>
        private void chk_Interrupt_AUX2HighWarningFlags_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();

            msaManager.RxTxTempVccCheckBox(33, BITS.BIT6, (bool)chk_auxHW2.IsChecked);
            ResumeMonitor();

        }
        /// <summary>
        /// AUX3 high warning is bit 2 of byte 34.
        /// </summary>
        private void chk_Interrupt_AUX3HighWarningFlags_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();

            msaManager.RxTxTempVccCheckBox(34, BITS.BIT2, (bool)chk_auxHW3.IsChecked);
            ResumeMonitor();

        }
        /// <summary>
        /// Vendor-defined high warning is bit 6 of byte 34.
        /// </summary>
        private void chk_Interrupt_VendorDefHighWarningFlags_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();

            msaManager.RxTxTempVccCheckBox(34, BITS.BIT6, (bool)chk_VDHW.IsChecked);
            ResumeMonitor();

        }
        /// <summary>
        /// Low warning is offset 3, the last slot of a group, so temperature low warning is bit 3
        /// of byte 32.
        /// </summary>
        private void chk_Interrupt_TempLowWarningFlags_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();

            msaManager.RxTxTempVccCheckBox(32, BITS.BIT3, (bool)chk_tempLW.IsChecked);
            ResumeMonitor();

        }

        /// <summary>
        /// Vcc low warning is bit 7 of byte 32 (4 + 3). With it, the eight handlers for byte 32
        /// cover every bit once.
        /// </summary>
        private void chk_Interrupt_Vcc33LowWarningFlags_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();

            msaManager.RxTxTempVccCheckBox(32, BITS.BIT7, (bool)chk_VccLW.IsChecked);
            ResumeMonitor();

        }
        /// <summary>
        /// AUX1 low warning is bit 3 of byte 33.
        /// </summary>
        private void chk_Interrupt_AUX1LowWarningFlags_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();

            msaManager.RxTxTempVccCheckBox(33, BITS.BIT3, (bool)chk_auxLW.IsChecked);
            ResumeMonitor();

        }
        /// <summary>
        /// AUX2 low warning is bit 7 of byte 33, completing that byte.
        /// </summary>
        private void chk_Interrupt_AUX2LowWarningFlags_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();

            msaManager.RxTxTempVccCheckBox(33, BITS.BIT7, (bool)chk_auxLW2.IsChecked);
            ResumeMonitor();

        }
        /// <summary>
        /// AUX3 low warning is bit 3 of byte 34.
        /// </summary>
        private void chk_Interrupt_AUX3LowWarningFlags_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();

            msaManager.RxTxTempVccCheckBox(34, BITS.BIT3, (bool)chk_auxLW3.IsChecked);
            ResumeMonitor();

        }
        /// <summary>
        /// Vendor-defined low warning is bit 7 of byte 34. Across bytes 32 to 34 the twenty-four
        /// handlers assign each bit to exactly one checkbox.
        /// </summary>
        private void chk_Interrupt_VendorDefLowWarningFlags_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();

            msaManager.RxTxTempVccCheckBox(34, BITS.BIT7, (bool)chk_VDLW.IsChecked);
            ResumeMonitor();

        }
        #endregion
        #endregion


        #endregion

        #endregion

        #region CONTROL HANDLER
        
        #region BYTE 132 TX SQUELCH

        /// <summary>
        /// Tx force squelch uses byte 132. Handlers here run from channel 16 down to channel 1, and
        /// channel 16 maps to bit 7 after writing 1 to register 126.
        /// </summary>
        private void chk_Controls_Chn16_TxForceSquelch_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            // The 1 written here places this handler among channels 9 to 16; the bit index alone
            // cannot tell it apart from channel 8.
            msaManager.I2CWrite(126, 1);
            // Channel 16 reads chk_Forcesqu15_ms6, keeping the suffix equal to the channel number
            // minus one as in byte 221.
            msaManager.RxTxTempVccCheckBox(132, BITS.BIT7, (bool)chk_Forcesqu15_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 15 maps to bit 6 of byte 132 (15 - 9 = 6).
        /// </summary>
        private void chk_Controls_Chn15_TxForceSquelch_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(132, BITS.BIT6, (bool)chk_Forcesqu14_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        private void chk_Controls_Chn14_TxForceSquelch_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(132, BITS.BIT5, (bool)chk_Forcesqu13_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 13 maps to bit 4 of byte 132 and reads chk_Forcesqu12_ms6.
        /// </summary>
        private void chk_Controls_Chn13_TxForceSquelch_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(132, BITS.BIT4, (bool)chk_Forcesqu12_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        private void chk_Controls_Chn12_TxForceSquelch_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(132, BITS.BIT3, (bool)chk_Forcesqu11_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        private void chk_Controls_Chn11_TxForceSquelch_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(132, BITS.BIT2, (bool)chk_Forcesqu10_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        private void chk_Controls_Chn10_TxForceSquelch_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(132, BITS.BIT1, (bool)chk_Forcesqu9_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 9 maps to bit 0 of byte 132, the lowest bit of the upper channel group.
        /// </summary>
        private void chk_Controls_Chn9_TxForceSquelch_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(132, BITS.BIT0, (bool)chk_Forcesqu8_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 8 also targets bit 7 of byte 132, the same pair as channel 16. Channels 1 to 8
        /// map to bits by channel minus one, e.g. 8 - 1 = 7.
        /// </summary>
        private void chk_Controls_Chn8_TxForceSquelch_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            // Writing 0 instead of 1 is the only difference from the channel 16 handler's calls,
            // so this write has to stay ahead of the bit write.
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(132, BITS.BIT7, (bool)chk_Forcesqu7_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        private void chk_Controls_Chn7_TxForceSquelch_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(132, BITS.BIT6, (bool)chk_Forcesqu6_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        private void chk_Controls_Chn6_TxForceSquelch_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(132, BITS.BIT5, (bool)chk_Forcesqu5_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 5 maps to bit 4 of byte 132 (5 - 1 = 4) with 0 in register 126.
        /// </summary>
        private void chk_Controls_Chn5_TxForceSquelch_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(132, BITS.BIT4, (bool)chk_Forcesqu4_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        private void chk_Controls_Chn4_TxForceSquelch_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(132, BITS.BIT3, (bool)chk_Forcesqu3_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        private void chk_Controls_Chn3_TxForceSquelch_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(132, BITS.BIT2, (bool)chk_Forcesqu2_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        private void chk_Controls_Chn2_TxForceSquelch_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(132, BITS.BIT1, (bool)chk_Forcesqu1_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 1 maps to bit 0 of byte 132 and reads chk_Forcesqu0_ms6, the lowest index in
        /// this region.
        /// </summary>
        private void chk_Controls_Chn1_TxForceSquelch_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(132, BITS.BIT0, (bool)chk_Forcesqu0_ms6.IsChecked, 16);
            ResumeMonitor();
        }
        #endregion

        #region BYTE 140 RX SQUELCH

        /// <summary>
        /// Rx flag squelch uses byte 140. Handlers in this region are declared out of channel
        /// order; each body carries its own byte, bit and register 126 value, so declaration order
        /// has no effect.
        /// </summary>
        private void chk_Controls_Chn15_RxFlagSquelch_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            // Channel 15 maps to bit 6 of byte 140 after writing 1.
            msaManager.RxTxTempVccCheckBox(140, BITS.BIT6, (bool)chk_RxFlagsqu14_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        private void chk_Controls_Chn16_RxFlagSquelch_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            // Channel 16 maps to bit 7 of byte 140 and reads chk_RxFlagsqu15_ms6.
            msaManager.RxTxTempVccCheckBox(140, BITS.BIT7, (bool)chk_RxFlagsqu15_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        private void chk_Controls_Chn14_RxFlagSquelch_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(140, BITS.BIT5, (bool)chk_RxFlagsqu13_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        private void chk_Controls_Chn13_RxFlagSquelch_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(140, BITS.BIT4, (bool)chk_RxFlagsqu12_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 12 maps to bit 3 of byte 140 (12 - 9 = 3).
        /// </summary>
        private void chk_Controls_Chn12_RxFlagSquelch_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();

            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(140, BITS.BIT3, (bool)chk_RxFlagsqu11_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        private void chk_Controls_Chn11_RxFlagSquelch_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();

            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(140, BITS.BIT2, (bool)chk_RxFlagsqu10_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        private void chk_Controls_Chn10_RxFlagSquelch_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();

            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(140, BITS.BIT1, (bool)chk_RxFlagsqu9_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 7 uses bit 6 of byte 140, the same bit as channel 15 above, told apart only by
        /// writing 0 here.
        /// </summary>
        private void chk_Controls_Chn7_RxFlagSquelch_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(140, BITS.BIT6, (bool)chk_RxFlagsqu6_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        private void chk_Controls_Chn6_RxFlagSquelch_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(140, BITS.BIT5, (bool)chk_RxFlagsqu5_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 8 maps to bit 7 of byte 140 with 0 in register 126.
        /// </summary>
        private void chk_Controls_Chn8_RxFlagSquelch_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor(); 
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(140, BITS.BIT7, (bool)chk_RxFlagsqu7_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 9 is declared among the lower channels but still writes 1, because its bit 0
        /// belongs to the channel 9 to 16 group.
        /// </summary>
        private void chk_Controls_Chn9_RxFlagSquelch_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();

            // Keeping 1 here is required; writing 0 would direct this bit to channel 1, whose
            // handler uses the same byte 140 and bit 0.
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(140, BITS.BIT0, (bool)chk_RxFlagsqu8_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 4 maps to bit 3 of byte 140 (4 - 1 = 3).
        /// </summary>
        private void chk_Controls_Chn4_RxFlagSquelch_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(140, BITS.BIT3, (bool)chk_RxFlagsqu3_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        private void chk_Controls_Chn5_RxFlagSquelch_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(140, BITS.BIT4, (bool)chk_RxFlagsqu4_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        private void chk_Controls_Chn3_RxFlagSquelch_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(140, BITS.BIT2, (bool)chk_RxFlagsqu2_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        private void chk_Controls_Chn2_RxFlagSquelch_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(140, BITS.BIT1, (bool)chk_RxFlagsqu1_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 1 maps to bit 0 of byte 140 and reads chk_RxFlagsqu0_ms6.
        /// </summary>
        private void chk_Controls_Chn1_RxFlagSquelch_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(140, BITS.BIT0, (bool)chk_RxFlagsqu0_ms6.IsChecked, 16);
            ResumeMonitor();
        }
        #endregion

        #region TX FROM FORCE SQUELCH
        /// <summary>
        /// Byte 133 is used here with the same layout as byte 132: channel 16 at bit 7 after
        /// writing 1, down to channel 1 at bit 0 after writing 0.
        /// </summary>
        private void chk_Controls_Chn16_TxFlagSquelch_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            // Channel 16 reads chk_txFlagsqu15_ms6, whose lowercase tx prefix differs from the
            // chk_RxFlagsqu names in byte 140.
            msaManager.RxTxTempVccCheckBox(133, BITS.BIT7, (bool)chk_txFlagsqu15_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        private void chk_Controls_Chn15_TxFlagSquelch_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(133, BITS.BIT6, (bool)chk_txFlagsqu14_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        private void chk_Controls_Chn14_TxFlagSquelch_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(133, BITS.BIT5, (bool)chk_txFlagsqu13_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        private void chk_Controls_Chn13_TxFlagSquelch_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(133, BITS.BIT4, (bool)chk_txFlagsqu12_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 12 maps to bit 3 of byte 133.
        /// </summary>
        private void chk_Controls_Chn12_TxFlagSquelch_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(133, BITS.BIT3, (bool)chk_txFlagsqu11_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        private void chk_Controls_Chn11_TxFlagSquelch_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(133, BITS.BIT2, (bool)chk_txFlagsqu10_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        private void chk_Controls_Chn10_TxFlagSquelch_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(133, BITS.BIT1, (bool)chk_txFlagsqu9_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 9 maps to bit 0 of byte 133, the last handler here that writes 1.
        /// </summary>
        private void chk_Controls_Chn9_TxFlagSquelch_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(133, BITS.BIT0, (bool)chk_txFlagsqu8_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 8 shares bit 7 of byte 133 with channel 16; the 0 written to register 126
        /// separates them.
        /// </summary>
        private void chk_Controls_Chn8_TxFlagSquelch_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(133, BITS.BIT7, (bool)chk_txFlagsqu7_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        private void chk_Controls_Chn7_TxFlagSquelch_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(133, BITS.BIT6, (bool)chk_txFlagsqu6_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        private void chk_Controls_Chn6_TxFlagSquelch_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(133, BITS.BIT5, (bool)chk_txFlagsqu5_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 5 maps to bit 4 of byte 133 (5 - 1 = 4).
        /// </summary>
        private void chk_Controls_Chn5_TxFlagSquelch_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(133, BITS.BIT4, (bool)chk_txFlagsqu4_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        private void chk_Controls_Chn4_TxFlagSquelch_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(133, BITS.BIT3, (bool)chk_txFlagsqu3_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        private void chk_Controls_Chn3_TxFlagSquelch_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(133, BITS.BIT2, (bool)chk_txFlagsqu2_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        private void chk_Controls_Chn2_TxFlagSquelch_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(133, BITS.BIT1, (bool)chk_txFlagsqu1_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 1 maps to bit 0 of byte 133 and reads chk_txFlagsqu0_ms6.
        /// </summary>
        private void chk_Controls_Chn1_TxFlagSquelch_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(133, BITS.BIT0, (bool)chk_txFlagsqu0_ms6.IsChecked, 16);
            ResumeMonitor();
        }
        #endregion

        #region RX DISABLE SQUELCH

        /// <summary>
        /// Rx squelch disable uses byte 139 with the same channel-to-bit layout as bytes 132 and
        /// 133, starting with channel 16 at bit 7 after writing 1.
        /// </summary>
        private void chk_Controls_Chn16_RxSquelchDisable_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            // Checkbox names in this region use the chk_rxsquelsh prefix, and channel 16 reads
            // index 15.
            msaManager.RxTxTempVccCheckBox(139, BITS.BIT7, (bool)chk_rxsquelsh15_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        private void chk_Controls_Chn15_RxSquelchDisable_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(139, BITS.BIT6, (bool)chk_rxsquelsh14_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        private void chk_Controls_Chn14_RxSquelchDisable_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(139, BITS.BIT5, (bool)chk_rxsquelsh13_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        private void chk_Controls_Chn13_RxSquelchDisable_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(139, BITS.BIT4, (bool)chk_rxsquelsh12_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 12 maps to bit 3 of byte 139 (12 - 9 = 3).
        /// </summary>
        private void chk_Controls_Chn12_RxSquelchDisable_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(139, BITS.BIT3, (bool)chk_rxsquelsh11_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        private void chk_Controls_Chn11_RxSquelchDisable_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(139, BITS.BIT2, (bool)chk_rxsquelsh10_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        private void chk_Controls_Chn10_RxSquelchDisable_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(139, BITS.BIT1, (bool)chk_rxsquelsh9_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 9 maps to bit 0 of byte 139 after writing 1.
        /// </summary>
        private void chk_Controls_Chn9_RxSquelchDisable_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(139, BITS.BIT0, (bool)chk_rxsquelsh8_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 8 maps to bit 7 of byte 139, the same bit as channel 16, after writing 0.
        /// </summary>
        private void chk_Controls_Chn8_RxSquelchDisable_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(139, BITS.BIT7, (bool)chk_rxsquelsh7_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 7 maps to bit 6 of byte 139 (7 - 1 = 6) and reads chk_rxsquelsh6_ms6.
        /// </summary>
        private void chk_Controls_Chn7_RxSquelchDisable_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(139, BITS.BIT6, (bool)chk_rxsquelsh6_ms6.IsChecked, 16);
            ResumeMonitor();
        }

        #endregion

        #endregion

        #endregion
    }
}
