/*
 * Click handlers that copy the state of per-channel check boxes into single bits of module
 * registers through msaManager, with one handler per channel in each register group. Every handler
 * runs the same four steps: PauseMonitor, a write of 0 or 1 to byte 126 to pick the bank, a
 * RxTxTempVccCheckBox call with the group's register number, the channel's bit and the box's
 * checked state, and then ResumeMonitor. Channels 1–8 go to bank 0 on bits BIT0–BIT7, and channels
 * 9–16 go to bank 1 on the same bits, so one register number serves sixteen channels across two
 * banks. Registers 226, 215, 227, 214 and 213 each have sixteen handlers, and register 228 has
 * handlers for channels 1 through 10. All the handlers share msaManager and the monitor pause, and
 * each passes the literal 16 as the last argument.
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
        //===================================== CHECK BOXES - Interrupt Flags ====================================================
        //=============Host Lane Rx LOS Interrupt Flag Registers: byte 226
        //========================================================================================================================

        #region Host Lane Rx LOS Interrupt Flag Registers
        private void chk_Interrupt_Chn1_RxLOS_Click(object sender, RoutedEventArgs e)//Channel 1 Rx LOS Flag 
        {
            // PauseMonitor comes first and ResumeMonitor last, so both device writes in this
            // handler fall inside the paused interval. Any new write added to a handler should
            // stay between these two calls so it also runs while the monitor is paused.
            PauseMonitor();
            // The bank write has to come before the bit call. Register 226 is reached in bank 0
            // for channels 1–8 and in bank 1 for channels 9–16, so leaving out this step would
            // send the bit update to whichever bank was selected last.
            msaManager.I2CWrite(126, 0);//bank 0
            // The bit is channel minus one, so channel 1 maps to BIT0. IsChecked is a nullable
            // bool, and .Value throws InvalidOperationException when it is null (the indeterminate
            // state), so these boxes must stay two-state for the handler to reach this call.
            msaManager.RxTxTempVccCheckBox(226, BITS.BIT0, chk_rxLOS0.IsChecked.Value, 16);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn2_RxLOS_Click(object sender, RoutedEventArgs e)//Channel 2 Rx LOS Flag
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);//bank 0
            // Check box suffixes are zero-based: chk_rxLOS1 belongs to channel 2 and drives BIT1.
            // Renaming a box or rewiring a Click event has to keep the suffix, the bit and the
            // channel number in step.
            msaManager.RxTxTempVccCheckBox(226, BITS.BIT1, chk_rxLOS1.IsChecked.Value, 16);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn3_RxLOS_Click(object sender, RoutedEventArgs e)//Channel 3 Rx LOS Flag
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);//bank 0
            // Channel 3 gives bank (3−1)/8 = 0 in integer division and bit (3−1) mod 8 = 2, which
            // is BIT2 here.
            msaManager.RxTxTempVccCheckBox(226, BITS.BIT2, chk_rxLOS2.IsChecked.Value, 16);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn4_RxLOS_Click(object sender, RoutedEventArgs e)//Channel 4 Rx LOS Flag
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);//bank 0
            // Channel 4 follows the same arithmetic: (4−1)/8 = 0 selects bank 0 and (4−1) mod 8 =
            // 3 selects BIT3.
            msaManager.RxTxTempVccCheckBox(226, BITS.BIT3, chk_rxLOS3.IsChecked.Value, 16);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn5_RxLOS_Click(object sender, RoutedEventArgs e)//Channel 5 Rx LOS Flag
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);//bank 0
            msaManager.RxTxTempVccCheckBox(226, BITS.BIT4, chk_rxLOS4.IsChecked.Value, 16);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn6_RxLOS_Click(object sender, RoutedEventArgs e)//Channel 6 Rx LOS Flag
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);//bank 0
            // Channel 6 uses BIT5, and only that bit position is passed. The other seven bits of
            // the byte are left to RxTxTempVccCheckBox, which receives the register, the single
            // bit and the checked state.
            msaManager.RxTxTempVccCheckBox(226, BITS.BIT5, chk_rxLOS5.IsChecked.Value, 16);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn7_RxLOS_Click(object sender, RoutedEventArgs e)//Channel 7 Rx LOS Flag
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);//bank 0
            msaManager.RxTxTempVccCheckBox(226, BITS.BIT6, chk_rxLOS6.IsChecked.Value, 16);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn8_RxLOS_Click(object sender, RoutedEventArgs e)//Channel 8 Rx LOS Flag
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);//bank 0
            // Channel 8 takes BIT7, the last bit of the bank 0 copy of register 226. The next
            // channel wraps around to bank 1 and starts again at BIT0.
            msaManager.RxTxTempVccCheckBox(226, BITS.BIT7, chk_rxLOS7.IsChecked.Value, 16);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn9_RxLOS_Click(object sender, RoutedEventArgs e)//Channel 9 Rx LOS Flag 
        {
            PauseMonitor();
            // From channel 9 on, the bank value written to 126 is 1 and the bit index restarts.
            // The register number alone no longer tells which channel is meant; the bank and the
            // bit together do.
            msaManager.I2CWrite(126, 1);//bank 1
            // Worked mapping for channel 9: bank (9−1)/8 = 1, bit (9−1) mod 8 = 0, giving BIT0 in
            // bank 1, read from chk_rxLOS8. It is the same bit as channel 1 but in the other bank.
            msaManager.RxTxTempVccCheckBox(226, BITS.BIT0, chk_rxLOS8.IsChecked.Value, 16);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn10_RxLOS_Click(object sender, RoutedEventArgs e)//Channel 10 Rx LOS Flag
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);//bank 1
            msaManager.RxTxTempVccCheckBox(226, BITS.BIT1, chk_rxLOS9.IsChecked.Value, 16);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn11_RxLOS_Click(object sender, RoutedEventArgs e)//Channel 11 Rx LOS Flag
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);//bank 1
            // Channel 11 gives bank (11−1)/8 = 1 and bit (11−1) mod 8 = 2, so BIT2 in bank 1 from
            // box chk_rxLOS10.
            msaManager.RxTxTempVccCheckBox(226, BITS.BIT2, chk_rxLOS10.IsChecked.Value, 16);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn12_RxLOS_Click(object sender, RoutedEventArgs e)//Channel 12 Rx LOS Flag
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);//bank 1
            msaManager.RxTxTempVccCheckBox(226, BITS.BIT3, chk_rxLOS11.IsChecked.Value, 16);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn13_RxLOS_Click(object sender, RoutedEventArgs e)//Channel 13 Rx LOS Flag
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);//bank 1
            // Channel 13 reaches BIT4 of bank 1, the same bit position that channel 5 uses in bank
            // 0.
            msaManager.RxTxTempVccCheckBox(226, BITS.BIT4, chk_rxLOS12.IsChecked.Value, 16);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn14_RxLOS_Click(object sender, RoutedEventArgs e)//Channel 14 Rx LOS Flag
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);//bank 1
            msaManager.RxTxTempVccCheckBox(226, BITS.BIT5, chk_rxLOS13.IsChecked.Value, 16);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn15_RxLOS_Click(object sender, RoutedEventArgs e)//Channel 15 Rx LOS Flag
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);//bank 1
            msaManager.RxTxTempVccCheckBox(226, BITS.BIT6, chk_rxLOS14.IsChecked.Value, 16);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn16_RxLOS_Click(object sender, RoutedEventArgs e)//Channel 16 Rx LOS Flag
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);//bank 1
            // Channel 16 is the top of this group: bank 1, BIT7, box chk_rxLOS15. Together with
            // channel 8 it covers the highest bit in both banks of register 226.
            msaManager.RxTxTempVccCheckBox(226, BITS.BIT7, chk_rxLOS15.IsChecked.Value, 16);
            ResumeMonitor();
        }
        #endregion // Host Lane Rx LOS Interrupt Flag Registers

        //===================================== CHECK BOXES - Interrupt Flags ====================================================
        //=============Host Lane Tx LOS Interrupt Flag Registers: byte 215
        //========================================================================================================================
        #region Host Lane Tx LOS Interrupt Flag Registers
        private void chk_Interrupt_Chn1_TxLOS_Click(object sender, RoutedEventArgs e)//Channel 1 Tx LOS Flag 
        {
            // The Tx group on register 215 repeats the Rx pattern exactly. Only the register
            // number and the chk_txLOS box family differ, so a change to the sequence should be
            // made in every group the same way.
            PauseMonitor();
            msaManager.I2CWrite(126, 0);//bank 0
            // Channel 1 of register 215 uses bank 0 and BIT0, taken from chk_txLOS0, which is
            // zero-based like the Rx boxes.
            msaManager.RxTxTempVccCheckBox(215, BITS.BIT0, chk_txLOS0.IsChecked.Value, 16);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn2_TxLOS_Click(object sender, RoutedEventArgs e)//Channel 2 Tx LOS Flag
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);//bank 0
            msaManager.RxTxTempVccCheckBox(215, BITS.BIT1, chk_txLOS1.IsChecked.Value, 16);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn3_TxLOS_Click(object sender, RoutedEventArgs e)//Channel 3 Tx LOS Flag
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);//bank 0
            msaManager.RxTxTempVccCheckBox(215, BITS.BIT2, chk_txLOS2.IsChecked.Value, 16);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn4_TxLOS_Click(object sender, RoutedEventArgs e)//Channel 4 Tx LOS Flag
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);//bank 0
            // Channel 4 of register 215: (4−1)/8 = 0 selects bank 0 and (4−1) mod 8 = 3 selects
            // BIT3, read from chk_txLOS3.
            msaManager.RxTxTempVccCheckBox(215, BITS.BIT3, chk_txLOS3.IsChecked.Value, 16);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn5_TxLOS_Click(object sender, RoutedEventArgs e)//Channel 5 Tx LOS Flag
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);//bank 0
            msaManager.RxTxTempVccCheckBox(215, BITS.BIT4, chk_txLOS4.IsChecked.Value, 16);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn6_TxLOS_Click(object sender, RoutedEventArgs e)//Channel 6 Tx LOS Flag
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);//bank 0
            msaManager.RxTxTempVccCheckBox(215, BITS.BIT5, chk_txLOS5.IsChecked.Value, 16);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn7_TxLOS_Click(object sender, RoutedEventArgs e)//Channel 7 Tx LOS Flag
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);//bank 0
            msaManager.RxTxTempVccCheckBox(215, BITS.BIT6, chk_txLOS6.IsChecked.Value, 16);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn8_TxLOS_Click(object sender, RoutedEventArgs e)//Channel 8 Tx LOS Flag
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);//bank 0
            // Channel 8 is the last bank 0 bit of register 215; channels 9–16 below reuse
            // BIT0–BIT7 after the bank is switched to 1.
            msaManager.RxTxTempVccCheckBox(215, BITS.BIT7, chk_txLOS7.IsChecked.Value, 16);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn9_TxLOS_Click(object sender, RoutedEventArgs e)//Channel 9 Tx LOS Flag 
        {
            PauseMonitor();
            // Writing 1 here moves every following register 215 access to bank 1. Without this
            // write, channel 9 would clear or set channel 1's bit, because both use BIT0.
            msaManager.I2CWrite(126, 1);//bank 1
            msaManager.RxTxTempVccCheckBox(215, BITS.BIT0, chk_txLOS8.IsChecked.Value, 16);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn10_TxLOS_Click(object sender, RoutedEventArgs e)//Channel 10 Tx LOS Flag
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);//bank 1
            msaManager.RxTxTempVccCheckBox(215, BITS.BIT1, chk_txLOS9.IsChecked.Value, 16);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn11_TxLOS_Click(object sender, RoutedEventArgs e)//Channel 11 Tx LOS Flag
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);//bank 1
            msaManager.RxTxTempVccCheckBox(215, BITS.BIT2, chk_txLOS10.IsChecked.Value, 16);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn12_TxLOS_Click(object sender, RoutedEventArgs e)//Channel 12 Tx LOS Flag
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);//bank 1
            // Channel 12 gives bank (12−1)/8 = 1 and bit (12−1) mod 8 = 3, so BIT3 of bank 1, from
            // box chk_txLOS11.
            msaManager.RxTxTempVccCheckBox(215, BITS.BIT3, chk_txLOS11.IsChecked.Value, 16);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn13_TxLOS_Click(object sender, RoutedEventArgs e)//Channel 13 Tx LOS Flag
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);//bank 1
            msaManager.RxTxTempVccCheckBox(215, BITS.BIT4, chk_txLOS12.IsChecked.Value, 16);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn14_TxLOS_Click(object sender, RoutedEventArgs e)//Channel 14 Tx LOS Flag
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);//bank 1
            msaManager.RxTxTempVccCheckBox(215, BITS.BIT5, chk_txLOS13.IsChecked.Value, 16);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn15_TxLOS_Click(object sender, RoutedEventArgs e)//Channel 15 Tx LOS Flag
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);//bank 1
            msaManager.RxTxTempVccCheckBox(215, BITS.BIT6, chk_txLOS14.IsChecked.Value, 16);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn16_TxLOS_Click(object sender, RoutedEventArgs e)//Channel 16 Tx LOS Flag
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);//bank 1
            // Channel 16 of register 215 maps to bank 1, BIT7, box chk_txLOS15, the last handler
            // of this group.
            msaManager.RxTxTempVccCheckBox(215, BITS.BIT7, chk_txLOS15.IsChecked.Value, 16);
            ResumeMonitor();
        }
        #endregion // Host Lane Tx LOS Interrupt Flag Registers

        //===================================== CHECK BOXES - Interrupt Flags ====================================================
        //=============Host Lane Rx LOL Interrupt Flag Registers: byte 227
        //========================================================================================================================

        #region Host Lane Rx LOL Interrupt Flag Registers

        private void chk_Interrupt_Chn1_RxLOL_Click(object sender, RoutedEventArgs e)//Channel 1 Rx LOL_Flag
        {
            // The register 227 group keeps the same pause, bank, bit and resume order. Each
            // handler is independent and leaves nothing behind for the next one except what was
            // written to the device.
            PauseMonitor();
            msaManager.I2CWrite(126, 0);//bank 0
            // Channel 1 of register 227 uses bank 0 and BIT0, read from chk_rxLOL0.
            msaManager.RxTxTempVccCheckBox(227, BITS.BIT0, chk_rxLOL0.IsChecked.Value, 16);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn2_RxLOL_Click(object sender, RoutedEventArgs e)//Channel 2 Rx LOL_Flag
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);//bank 0
            msaManager.RxTxTempVccCheckBox(227, BITS.BIT1, chk_rxLOL1.IsChecked.Value, 16);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn3_RxLOL_Click(object sender, RoutedEventArgs e)//Channel 3 Rx LOL_Flag
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);//bank 0
            msaManager.RxTxTempVccCheckBox(227, BITS.BIT2, chk_rxLOL2.IsChecked.Value, 16);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn4_RxLOL_Click(object sender, RoutedEventArgs e)//Channel 4 Rx LOL_Flag
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);//bank 0
            // Channel 4 of register 227 is BIT3 of bank 0; the bit is always (channel−1) mod 8 in
            // every group.
            msaManager.RxTxTempVccCheckBox(227, BITS.BIT3, chk_rxLOL3.IsChecked.Value, 16);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn5_RxLOL_Click(object sender, RoutedEventArgs e)//Channel 5 Rx LOL_Flag
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);//bank 0
            msaManager.RxTxTempVccCheckBox(227, BITS.BIT4, chk_rxLOL4.IsChecked.Value, 16);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn6_RxLOL_Click(object sender, RoutedEventArgs e)//Channel 6 Rx LOL_Flag
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);//bank 0
            msaManager.RxTxTempVccCheckBox(227, BITS.BIT5, chk_rxLOL5.IsChecked.Value, 16);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn7_RxLOL_Click(object sender, RoutedEventArgs e)//Channel 7 Rx LOL_Flag
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);//bank 0
            msaManager.RxTxTempVccCheckBox(227, BITS.BIT6, chk_rxLOL6.IsChecked.Value, 16);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn8_RxLOL_Click(object sender, RoutedEventArgs e)//Channel 8 Rx LOL_Flag
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);//bank 0
            // Channel 8 fills BIT7 of bank 0 for register 227, the last bit before the bank
            // switch.
            msaManager.RxTxTempVccCheckBox(227, BITS.BIT7, chk_rxLOL7.IsChecked.Value, 16);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn9_RxLOL_Click(object sender, RoutedEventArgs e)//Channel 9 Rx LOL_Flag
        {
            PauseMonitor();
            // The bank changes to 1 for channels 9–16 of register 227, in the same way as for 226
            // and 215.
            msaManager.I2CWrite(126, 1);//bank 1
            // Channel 9 of register 227 is BIT0 in bank 1, read from chk_rxLOL8, the ninth box in
            // the zero-based family.
            msaManager.RxTxTempVccCheckBox(227, BITS.BIT0, chk_rxLOL8.IsChecked.Value, 16);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn10_RxLOL_Click(object sender, RoutedEventArgs e)//Channel 10 Rx LOL_Flag
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);//bank 1
            msaManager.RxTxTempVccCheckBox(227, BITS.BIT1, chk_rxLOL9.IsChecked.Value, 16);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn11_RxLOL_Click(object sender, RoutedEventArgs e)//Channel 11 Rx LOL_Flag
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);//bank 1
            msaManager.RxTxTempVccCheckBox(227, BITS.BIT2, chk_rxLOL10.IsChecked.Value, 16);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn12_RxLOL_Click(object sender, RoutedEventArgs e)//Channel 12 Rx LOL_Flag
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);//bank 1
            msaManager.RxTxTempVccCheckBox(227, BITS.BIT3, chk_rxLOL11.IsChecked.Value, 16);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn13_RxLOL_Click(object sender, RoutedEventArgs e)//Channel 13 Rx LOL_Flag
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);//bank 1
            // Channel 13 gives bank (13−1)/8 = 1 and bit (13−1) mod 8 = 4, so BIT4, from
            // chk_rxLOL12.
            msaManager.RxTxTempVccCheckBox(227, BITS.BIT4, chk_rxLOL12.IsChecked.Value, 16);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn14_RxLOL_Click(object sender, RoutedEventArgs e)//Channel 14 Rx LOL_Flag
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);//bank 1
            msaManager.RxTxTempVccCheckBox(227, BITS.BIT5, chk_rxLOL13.IsChecked.Value, 16);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn15_RxLOL_Click(object sender, RoutedEventArgs e)//Channel 15 Rx LOL_Flag
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);//bank 1
            msaManager.RxTxTempVccCheckBox(227, BITS.BIT6, chk_rxLOL14.IsChecked.Value, 16);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn16_RxLOL_Click(object sender, RoutedEventArgs e)//Channel 16 Rx LOL_Flag
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);//bank 1
            // Channel 16 of register 227 is BIT7 in bank 1 from chk_rxLOL15, the end of this
            // group.
            msaManager.RxTxTempVccCheckBox(227, BITS.BIT7, chk_rxLOL15.IsChecked.Value, 16);
            ResumeMonitor();
        }

        #endregion // Host Lane Rx LOL Interrupt Flag Registers

        //===================================== CHECK BOXES - Interrupt Flags ====================================================
        //=============Host Lane Tx Fault Interrupt Flag Registers: byte 214
        //========================================================================================================================

        #region Host Lane Tx Fault Interrupt Flag Registers
        private void chk_Interrupt_Chn1_TxFault_Click(object sender, RoutedEventArgs e)//Channel 1 Tx Fault Flag 
        {
            // The register 214 group uses the chk_txFault box family and the same
            // channel-to-bank-and-bit rule as the groups above it.
            PauseMonitor();
            msaManager.I2CWrite(126, 0);//bank 0
            // Channel 1 of register 214 uses BIT0 of bank 0, taken from chk_txFault0.
            msaManager.RxTxTempVccCheckBox(214, BITS.BIT0, chk_txFault0.IsChecked.Value, 16);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn2_TxFault_Click(object sender, RoutedEventArgs e)//Channel 2 Tx Fault Flag
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);//bank 0
            msaManager.RxTxTempVccCheckBox(214, BITS.BIT1, chk_txFault1.IsChecked.Value, 16);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn3_TxFault_Click(object sender, RoutedEventArgs e)//Channel 3 Tx Fault Flag
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);//bank 0
            msaManager.RxTxTempVccCheckBox(214, BITS.BIT2, chk_txFault2.IsChecked.Value, 16);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn4_TxFault_Click(object sender, RoutedEventArgs e)//Channel 4 Tx Fault Flag
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);//bank 0
            // Channel 4 of register 214 is BIT3 of bank 0; its box suffix 3 is one less than the
            // channel number.
            msaManager.RxTxTempVccCheckBox(214, BITS.BIT3, chk_txFault3.IsChecked.Value, 16);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn5_TxFault_Click(object sender, RoutedEventArgs e)//Channel 5 Tx Fault Flag
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);//bank 0
            msaManager.RxTxTempVccCheckBox(214, BITS.BIT4, chk_txFault4.IsChecked.Value, 16);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn6_TxFault_Click(object sender, RoutedEventArgs e)//Channel 6 Tx Fault Flag
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);//bank 0
            msaManager.RxTxTempVccCheckBox(214, BITS.BIT5, chk_txFault5.IsChecked.Value, 16);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn7_TxFault_Click(object sender, RoutedEventArgs e)//Channel 7 Tx Fault Flag
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);//bank 0
            msaManager.RxTxTempVccCheckBox(214, BITS.BIT6, chk_txFault6.IsChecked.Value, 16);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn8_TxFault_Click(object sender, RoutedEventArgs e)//Channel 8 Tx Fault Flag
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);//bank 0
            // Channel 8 takes BIT7 of bank 0 for register 214, the last channel before the bank
            // changes.
            msaManager.RxTxTempVccCheckBox(214, BITS.BIT7, chk_txFault7.IsChecked.Value, 16);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn9_TxFault_Click(object sender, RoutedEventArgs e)//Channel 9 Tx Fault Flag 
        {
            PauseMonitor();
            // From channel 9 on, register 214 is written with bank 1 selected, so BIT0 here is a
            // different device bit from channel 1's BIT0.
            msaManager.I2CWrite(126, 1);//bank 1
            msaManager.RxTxTempVccCheckBox(214, BITS.BIT0, chk_txFault8.IsChecked.Value, 16);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn10_TxFault_Click(object sender, RoutedEventArgs e)//Channel 10 Tx Fault Flag
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);//bank 1
            msaManager.RxTxTempVccCheckBox(214, BITS.BIT1, chk_txFault9.IsChecked.Value, 16);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn11_TxFault_Click(object sender, RoutedEventArgs e)//Channel 11 Tx Fault Flag
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);//bank 1
            msaManager.RxTxTempVccCheckBox(214, BITS.BIT2, chk_txFault10.IsChecked.Value, 16);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn12_TxFault_Click(object sender, RoutedEventArgs e)//Channel 12 Tx Fault Flag
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);//bank 1
            // Channel 12 of register 214: (12−1)/8 = 1 selects bank 1 and (12−1) mod 8 = 3 selects
            // BIT3, from chk_txFault11.
            msaManager.RxTxTempVccCheckBox(214, BITS.BIT3, chk_txFault11.IsChecked.Value, 16);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn13_TxFault_Click(object sender, RoutedEventArgs e)//Channel 13 Tx Fault Flag
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);//bank 1
            msaManager.RxTxTempVccCheckBox(214, BITS.BIT4, chk_txFault12.IsChecked.Value, 16);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn14_TxFault_Click(object sender, RoutedEventArgs e)//Channel 14 Tx Fault Flag
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);//bank 1
            msaManager.RxTxTempVccCheckBox(214, BITS.BIT5, chk_txFault13.IsChecked.Value, 16);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn15_TxFault_Click(object sender, RoutedEventArgs e)//Channel 15 Tx Fault Flag
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);//bank 1
            msaManager.RxTxTempVccCheckBox(214, BITS.BIT6, chk_txFault14.IsChecked.Value, 16);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn16_TxFault_Click(object sender, RoutedEventArgs e)//Channel 16 Tx Fault Flag
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);//bank 1
            // Channel 16 of register 214 is BIT7 in bank 1, read from chk_txFault15.
            msaManager.RxTxTempVccCheckBox(214, BITS.BIT7, chk_txFault15.IsChecked.Value, 16);
            ResumeMonitor();
        }
        #endregion // Host Lane Tx Fault Interrupt Flag Registers

        //===================================== CHECK BOXES - Interrupt Flags ====================================================
        //=============Module State Changed Interrupt Flag Registers: byte 213
        //========================================================================================================================

        #region Module State Changed Interrupt Flag Registers

        private void chk_Interrupt_Chn1_StateChanged_Click(object sender, RoutedEventArgs e)
        {
            // The register 213 handlers carry no inline bank comments, but they use the same
            // numbering: 0 for channels 1–8 and 1 for channels 9–16.
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            // Channel 1 reads chk_sttCng, which has no numeric suffix, while channel 2 reads
            // chk_sttCng1. In this group only channel 1 breaks the suffix-equals-bit pattern, so
            // keep that in mind when adding or renaming boxes.
            msaManager.RxTxTempVccCheckBox(213, BITS.BIT0, chk_sttCng.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 2 of register 213 writes BIT1 in bank 0 from chk_sttCng1; from here on the
        /// suffix matches the bit within each bank.
        /// </summary>
        private void chk_Interrupt_Chn2_StateChanged_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(213, BITS.BIT1, chk_sttCng1.IsChecked.Value, 16);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn3_StateChanged_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(213, BITS.BIT2, chk_sttCng2.IsChecked.Value, 16);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn4_StateChanged_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(213, BITS.BIT3, chk_sttCng3.IsChecked.Value, 16);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn5_StateChanged_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            // Channel 5 of register 213 gives bank (5−1)/8 = 0 and bit (5−1) mod 8 = 4, so BIT4,
            // from chk_sttCng4.
            msaManager.RxTxTempVccCheckBox(213, BITS.BIT4, chk_sttCng4.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_Interrupt_Chn6_StateChanged_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(213, BITS.BIT5, chk_sttCng5.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_Interrupt_Chn7_StateChanged_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(213, BITS.BIT6, chk_sttCng6.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 8 is BIT7 in bank 0 for register 213, read from chk_sttCng7.
        /// </summary>
        private void chk_Interrupt_Chn8_StateChanged_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);
            msaManager.RxTxTempVccCheckBox(213, BITS.BIT7, chk_sttCng7.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 9 of register 213 selects bank 1 and restarts at BIT0; its box chk_sttCng8
        /// continues the suffix count instead of restarting it.
        /// </summary>
        private void chk_Interrupt_Chn9_StateChanged_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(213, BITS.BIT0, chk_sttCng8.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_Interrupt_Chn10_StateChanged_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(213, BITS.BIT1, chk_sttCng9.IsChecked.Value, 16);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn11_StateChanged_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(213, BITS.BIT2, chk_sttCng10.IsChecked.Value, 16);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn12_StateChanged_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            // Channel 12 of register 213 is BIT3 in bank 1, from chk_sttCng11: bank (12−1)/8 = 1,
            // bit (12−1) mod 8 = 3.
            msaManager.RxTxTempVccCheckBox(213, BITS.BIT3, chk_sttCng11.IsChecked.Value, 16);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn13_StateChanged_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(213, BITS.BIT4, chk_sttCng12.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_Interrupt_Chn14_StateChanged_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(213, BITS.BIT5, chk_sttCng13.IsChecked.Value, 16);
            ResumeMonitor();
        }

        private void chk_Interrupt_Chn15_StateChanged_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(213, BITS.BIT6, chk_sttCng14.IsChecked.Value, 16);
            ResumeMonitor();
        }

        /// <summary>
        /// Channel 16 of register 213 writes BIT7 in bank 1 from chk_sttCng15, the last handler of
        /// this group.
        /// </summary>
        private void chk_Interrupt_Chn16_StateChanged_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);
            msaManager.RxTxTempVccCheckBox(213, BITS.BIT7, chk_sttCng15.IsChecked.Value, 16);
            ResumeMonitor();
        }
        #endregion//Module State Changed Interrupt Flag Registers
         
        //=============Host Lane Rx Input Power High Alarm: byte 228
        //========================================================================================================================

        #region Host Lane Rx Input Power High Alarm Interrupt Flag Registers
        private void chk_Interrupt_Chn1_RxHighAlarmPower_Click(object sender, RoutedEventArgs e)//Channel 1 Rx Power High Alarm Flag 
        {
            // Register 228 handlers use the chk_rxpwrHA box family with the same order of steps
            // and the same bank and bit rule.
            PauseMonitor();
            msaManager.I2CWrite(126, 0);//bank 0
            // Channel 1 of register 228 is BIT0 in bank 0, read from chk_rxpwrHA0.
            msaManager.RxTxTempVccCheckBox(228, BITS.BIT0, chk_rxpwrHA0.IsChecked.Value, 16);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn2_RxHighAlarmPower_Click(object sender, RoutedEventArgs e)//Channel 2 Rx Power High Alarm Flag 
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);//bank 0
            msaManager.RxTxTempVccCheckBox(228, BITS.BIT1, chk_rxpwrHA1.IsChecked.Value, 16);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn3_RxHighAlarmPower_Click(object sender, RoutedEventArgs e)//Channel 3 Rx Power High Alarm Flag 
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);//bank 0
            msaManager.RxTxTempVccCheckBox(228, BITS.BIT2, chk_rxpwrHA2.IsChecked.Value, 16);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn4_RxHighAlarmPower_Click(object sender, RoutedEventArgs e)//Channel 4 Rx Power High Alarm Flag 
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);//bank 0
            msaManager.RxTxTempVccCheckBox(228, BITS.BIT3, chk_rxpwrHA3.IsChecked.Value, 16);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn5_RxHighAlarmPower_Click(object sender, RoutedEventArgs e)//Channel 5 Rx Power High Alarm Flag 
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);//bank 0
            // Channel 5 of register 228: (5−1)/8 = 0 selects bank 0 and (5−1) mod 8 = 4 selects
            // BIT4, from chk_rxpwrHA4.
            msaManager.RxTxTempVccCheckBox(228, BITS.BIT4, chk_rxpwrHA4.IsChecked.Value, 16);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn6_RxHighAlarmPower_Click(object sender, RoutedEventArgs e)//Channel 6 Rx Power High Alarm Flag 
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);//bank 0
            msaManager.RxTxTempVccCheckBox(228, BITS.BIT5, chk_rxpwrHA5.IsChecked.Value, 16);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn7_RxHighAlarmPower_Click(object sender, RoutedEventArgs e)//Channel 7 Rx Power High Alarm Flag 
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);//bank 0
            msaManager.RxTxTempVccCheckBox(228, BITS.BIT6, chk_rxpwrHA6.IsChecked.Value, 16);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn8_RxHighAlarmPower_Click(object sender, RoutedEventArgs e)//Channel 8 Rx Power High Alarm Flag 
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 0);//bank 0
            // Channel 8 takes BIT7 in bank 0 for register 228, the last bit before the switch to
            // bank 1.
            msaManager.RxTxTempVccCheckBox(228, BITS.BIT7, chk_rxpwrHA7.IsChecked.Value, 16);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn9_RxHighAlarmPower_Click(object sender, RoutedEventArgs e)//Channel 9 Rx Power High Alarm Flag 
        {
            PauseMonitor();
            // Channel 9 of register 228 switches to bank 1 so that its BIT0 is kept separate from
            // channel 1's BIT0 in bank 0.
            msaManager.I2CWrite(126, 1);//bank 1
            msaManager.RxTxTempVccCheckBox(228, BITS.BIT0, chk_rxpwrHA8.IsChecked.Value, 16);
            ResumeMonitor();
        }
        private void chk_Interrupt_Chn10_RxHighAlarmPower_Click(object sender, RoutedEventArgs e)//Channel 10 Rx Power High Alarm Flag 
        {
            PauseMonitor();
            msaManager.I2CWrite(126, 1);//bank 1
            // Channel 10 is the highest channel in this region. It maps to bank (10−1)/8 = 1 and
            // bit (10−1) mod 8 = 1, so BIT1, read from chk_rxpwrHA9.
            msaManager.RxTxTempVccCheckBox(228, BITS.BIT1, chk_rxpwrHA9.IsChecked.Value, 16);
            ResumeMonitor();
        }

        #endregion // Host Lane Rx Input Power High Alarm Interrupt Flag Registers
    }
}
