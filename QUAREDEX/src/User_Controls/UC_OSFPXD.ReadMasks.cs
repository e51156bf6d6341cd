/*
 * Reads eighteen one-byte registers from a device over I2C in two passes and shows every bit as
 * the checked state of its own checkbox, filling 288 boxes in total. Before each pass the handler
 * writes 0x7e (0 in the first pass, 1 in the second) and 0x7f (16 in both). The second pass then
 * reads the same eighteen addresses in the same order, so the handler depends on those two writes
 * to change what the reads return. The first pass fills boxes with suffixes 0 to 7 and the second
 * fills suffixes 8 to 15. The run is bracketed by monitorControl being invoked with true and then
 * false.
 */
using System.Windows;
using System.Windows.Controls;

namespace QUAREDEX.User_Controls
{
    /// <summary>
    /// UC_OSFPXD.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class UC_OSFPXD : UserControl
    {

        /// <summary>
        /// Refreshes every mask checkbox from the device in one synchronous run. As a routed event
        /// handler it runs on the dispatcher thread, so the updated boxes are not rendered until
        /// all 8 writes and 36 reads finish. It returns nothing, and the checkboxes are its only
        /// output.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Without a connection the handler leaves at once. No bus traffic happens,
            // monitorControl is never invoked and every checkbox keeps whatever state it had
            // before.
            if (!msaManager.IsConnected())
                return;

            // One working variable is reused by all 36 blocks. Each block overwrites it before
            // testing bits, so no value carries over from one register to the next.
            int dataValue = 0;
            byte[] dataBuffer = new byte[1];
            string command = "";

            // The null-conditional call skips the notification when no delegate is attached. When
            // one is attached, it receives true before the first bus write here and false only
            // after the last read at the end of the handler.
            monitorControl?.Invoke(true);

            // Order matters: 0x7e and then 0x7f are written before any read, and the values
            // written stay in effect for every read until the next pair of writes. Changing either
            // value moves all eighteen reads of this pass to different data.
            msaManager.I2CWrite(0x7e, 0);
            msaManager.I2CWrite(0x7f, 16);

            // Only element 0 of the array returned by I2CRead is used. The byte is formatted as
            // exactly two uppercase hex digits, for example 10 becomes "0A" and 240 becomes "F0",
            // and StringIntoValue turns that text into the int tested below. Any change to one of
            // these two steps has to stay consistent with the other.
            command = msaManager.I2CRead(213)[0].ToString("X2");
            dataValue = msaManager.StringIntoValue(command);
            // Bit n goes to the checkbox whose name ends in n. This group is the one exception:
            // BIT0 goes to chk_sttCng, which has no suffix. The bank 1 pass writes the lane 9-16
            // boxes, suffixes 8 to 15.
            chk_sttCng.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT0);
            chk_sttCng1.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT1);
            chk_sttCng2.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT2);
            chk_sttCng3.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT3);
            chk_sttCng4.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT4);
            chk_sttCng5.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT5);
            chk_sttCng6.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT6);
            chk_sttCng7.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT7);

            // The same pair of values (0 and 16) is written again before address 226. After this,
            // no more selection writes come until the second pass, so the sixteen reads that
            // follow all rely on this selection staying in place.
            msaManager.I2CWrite(0x7e, 0);
            msaManager.I2CWrite(0x7f, 16);

            // Address 226 feeds the rxLOS group. In the second pass the same address is read again
            // and its bits go to rxLOS8 through rxLOS15.
            command = msaManager.I2CRead(226)[0].ToString("X2");
            dataValue = msaManager.StringIntoValue(command);
            chk_rxLOS0.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT0);
            chk_rxLOS1.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT1);
            chk_rxLOS2.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT2);
            chk_rxLOS3.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT3);
            chk_rxLOS4.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT4);
            chk_rxLOS5.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT5);
            chk_rxLOS6.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT6);
            chk_rxLOS7.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT7);

            // Address 215 feeds the txLOS group. The read order in this handler is not ascending
            // by address, and each block depends only on its own address and the selection before
            // it. Blocks can therefore be reordered as long as each address stays paired with its
            // checkbox family.
            command = msaManager.I2CRead(215)[0].ToString("X2");
            dataValue = msaManager.StringIntoValue(command);
            chk_txLOS0.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT0);
            chk_txLOS1.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT1);
            chk_txLOS2.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT2);
            chk_txLOS3.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT3);
            chk_txLOS4.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT4);
            chk_txLOS5.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT5);
            chk_txLOS6.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT6);
            chk_txLOS7.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT7);

            // Address 227 feeds the rxLOL group. It sits next to 226 (rxLOS), just as 216 (txLOL)
            // sits next to 215 (txLOS).
            command = msaManager.I2CRead(227)[0].ToString("X2");
            dataValue = msaManager.StringIntoValue(command);
            chk_rxLOL0.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT0);
            chk_rxLOL1.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT1);
            chk_rxLOL2.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT2);
            chk_rxLOL3.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT3);
            chk_rxLOL4.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT4);
            chk_rxLOL5.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT5);
            chk_rxLOL6.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT6);
            chk_rxLOL7.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT7);

            // Address 216 feeds the txLOL group. The value is tested one bit at a time, so a byte
            // with only bit 7 set checks txLOL7 alone and clears the other seven boxes in this
            // group.
            command = msaManager.I2CRead(216)[0].ToString("X2");
            dataValue = msaManager.StringIntoValue(command);
            chk_txLOL0.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT0);
            chk_txLOL1.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT1);
            chk_txLOL2.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT2);
            chk_txLOL3.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT3);
            chk_txLOL4.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT4);
            chk_txLOL5.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT5);
            chk_txLOL6.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT6);
            chk_txLOL7.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT7);

            // Address 214 feeds the txFault group. Its bits are assigned unconditionally, so a
            // register that reads zero clears all eight boxes rather than leaving them as they
            // were.
            command = msaManager.I2CRead(214)[0].ToString("X2");
            dataValue = msaManager.StringIntoValue(command);
            chk_txFault0.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT0);
            chk_txFault1.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT1);
            chk_txFault2.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT2);
            chk_txFault3.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT3);
            chk_txFault4.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT4);
            chk_txFault5.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT5);
            chk_txFault6.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT6);
            chk_txFault7.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT7);

            // Address 231 begins the four receive-power families. Their addresses run 228 HA, 229
            // LA, 230 HW, 231 LW, but they are read here in the order LW, LA, HA, HW.
            command = msaManager.I2CRead(231)[0].ToString("X2");
            dataValue = msaManager.StringIntoValue(command);
            chk_rxpwrLW0.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT0);
            chk_rxpwrLW1.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT1);
            chk_rxpwrLW2.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT2);
            chk_rxpwrLW3.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT3);
            chk_rxpwrLW4.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT4);
            chk_rxpwrLW5.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT5);
            chk_rxpwrLW6.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT6);
            chk_rxpwrLW7.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT7);

            // Address 229 feeds the rxpwrLA group. It is read second among the receive-power
            // families even though its address is one above rxpwrHA.
            command = msaManager.I2CRead(229)[0].ToString("X2");
            dataValue = msaManager.StringIntoValue(command);
            chk_rxpwrLA0.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT0);
            chk_rxpwrLA1.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT1);
            chk_rxpwrLA2.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT2);
            chk_rxpwrLA3.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT3);
            chk_rxpwrLA4.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT4);
            chk_rxpwrLA5.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT5);
            chk_rxpwrLA6.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT6);
            chk_rxpwrLA7.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT7);

            // Address 228 feeds the rxpwrHA group. It is the lowest address of the receive-power
            // block of four.
            command = msaManager.I2CRead(228)[0].ToString("X2");
            dataValue = msaManager.StringIntoValue(command);
            chk_rxpwrHA0.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT0);
            chk_rxpwrHA1.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT1);
            chk_rxpwrHA2.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT2);
            chk_rxpwrHA3.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT3);
            chk_rxpwrHA4.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT4);
            chk_rxpwrHA5.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT5);
            chk_rxpwrHA6.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT6);
            chk_rxpwrHA7.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT7);

            // Address 230 feeds the rxpwrHW group. It is the last receive-power read of this pass.
            command = msaManager.I2CRead(230)[0].ToString("X2");
            dataValue = msaManager.StringIntoValue(command);
            chk_rxpwrHW0.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT0);
            chk_rxpwrHW1.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT1);
            chk_rxpwrHW2.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT2);
            chk_rxpwrHW3.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT3);
            chk_rxpwrHW4.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT4);
            chk_rxpwrHW5.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT5);
            chk_rxpwrHW6.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT6);
            chk_rxpwrHW7.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT7);

            // Address 223 begins the txB families. Their addresses run 222 HA, 223 LA, 224 HW, 225
            // LW, and they are read in the order LA, HA, LW, HW.
            command = msaManager.I2CRead(223)[0].ToString("X2");
            dataValue = msaManager.StringIntoValue(command);
            chk_txBLA0.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT0);
            chk_txBLA1.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT1);
            chk_txBLA2.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT2);
            chk_txBLA3.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT3);
            chk_txBLA4.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT4);
            chk_txBLA5.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT5);
            chk_txBLA6.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT6);
            chk_txBLA7.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT7);

            // Address 222 feeds the txBHA group. It is one below the txBLA address just read.
            command = msaManager.I2CRead(222)[0].ToString("X2");
            dataValue = msaManager.StringIntoValue(command);
            chk_txBHA0.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT0);
            chk_txBHA1.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT1);
            chk_txBHA2.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT2);
            chk_txBHA3.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT3);
            chk_txBHA4.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT4);
            chk_txBHA5.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT5);
            chk_txBHA6.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT6);
            chk_txBHA7.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT7);

            // Address 225 feeds the txBLW group. It is the highest of the four txB addresses.
            command = msaManager.I2CRead(225)[0].ToString("X2");
            dataValue = msaManager.StringIntoValue(command);
            chk_txBLW0.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT0);
            chk_txBLW1.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT1);
            chk_txBLW2.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT2);
            chk_txBLW3.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT3);
            chk_txBLW4.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT4);
            chk_txBLW5.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT5);
            chk_txBLW6.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT6);
            chk_txBLW7.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT7);

            // Address 224 feeds the txBHW group. It completes the txB families for this pass.
            command = msaManager.I2CRead(224)[0].ToString("X2");
            dataValue = msaManager.StringIntoValue(command);
            chk_txBHW0.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT0);
            chk_txBHW1.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT1);
            chk_txBHW2.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT2);
            chk_txBHW3.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT3);
            chk_txBHW4.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT4);
            chk_txBHW5.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT5);
            chk_txBHW6.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT6);
            chk_txBHW7.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT7);

            // Address 219 begins the txpwr families. Their addresses run 218 HA, 219 LA, 220 HW,
            // 221 LW, following the same HA, LA, HW, LW layout as the other two power blocks, and
            // the read order again pairs LA before HA and LW before HW.
            command = msaManager.I2CRead(219)[0].ToString("X2");
            dataValue = msaManager.StringIntoValue(command);
            chk_txpwrLA0.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT0);
            chk_txpwrLA1.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT1);
            chk_txpwrLA2.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT2);
            chk_txpwrLA3.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT3);
            chk_txpwrLA4.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT4);
            chk_txpwrLA5.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT5);
            chk_txpwrLA6.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT6);
            chk_txpwrLA7.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT7);

            // Address 218 feeds the txpwrHA group. It is the lowest address read in the whole
            // handler apart from the 213 to 216 group.
            command = msaManager.I2CRead(218)[0].ToString("X2");
            dataValue = msaManager.StringIntoValue(command);
            chk_txpwrHA0.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT0);
            chk_txpwrHA1.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT1);
            chk_txpwrHA2.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT2);
            chk_txpwrHA3.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT3);
            chk_txpwrHA4.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT4);
            chk_txpwrHA5.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT5);
            chk_txpwrHA6.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT6);
            chk_txpwrHA7.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT7);

            // Address 221 feeds the txpwrLW group. It is one below the final read of this pass.
            command = msaManager.I2CRead(221)[0].ToString("X2");
            dataValue = msaManager.StringIntoValue(command);
            chk_txpwrLW0.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT0);
            chk_txpwrLW1.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT1);
            chk_txpwrLW2.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT2);
            chk_txpwrLW3.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT3);
            chk_txpwrLW4.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT4);
            chk_txpwrLW5.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT5);
            chk_txpwrLW6.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT6);
            chk_txpwrLW7.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT7);

            // Address 220 feeds the txpwrHW group. It is the last read made under the first
            // selection; every read after this happens only after 0x7e has been changed.
            command = msaManager.I2CRead(220)[0].ToString("X2");
            dataValue = msaManager.StringIntoValue(command);
            chk_txpwrHW0.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT0);
            chk_txpwrHW1.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT1);
            chk_txpwrHW2.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT2);
            chk_txpwrHW3.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT3);
            chk_txpwrHW4.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT4);
            chk_txpwrHW5.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT5);
            chk_txpwrHW6.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT6);
            chk_txpwrHW7.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT7);


            // The second pass differs from the first only in the value written to 0x7e, which is 1
            // instead of 0. The 0x7f value is again 16 and the addresses and their order are
            // unchanged, so the boxes filled below get their data from this one changed write.
            msaManager.I2CWrite(0x7e, 1);
            msaManager.I2CWrite(0x7f, 16);

            // Same address 213 as the first block, now routed to the suffix 8 to 15 boxes. For
            // example, a read of 0x03 (shown as "03") maps BIT0 and BIT1 onto chk_sttCng8 and
            // chk_sttCng9, one higher than the suffix each bit fills in the first pass.
            command = msaManager.I2CRead(213)[0].ToString("X2");
            dataValue = msaManager.StringIntoValue(command);
            chk_sttCng8.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT0);
            chk_sttCng9.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT1);
            chk_sttCng10.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT2);
            chk_sttCng11.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT3);
            chk_sttCng12.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT4);
            chk_sttCng13.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT5);
            chk_sttCng14.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT6);
            chk_sttCng15.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT7);

            // As in the first pass, the selection pair is written again before address 226 and
            // then left alone for the remaining sixteen reads.
            msaManager.I2CWrite(0x7e, 1);
            msaManager.I2CWrite(0x7f, 16);

            // Address 226 again, giving rxLOS8 to rxLOS15. The rule for both passes is that BITk
            // lands on suffix k plus 8 here.
            command = msaManager.I2CRead(226)[0].ToString("X2");
            dataValue = msaManager.StringIntoValue(command);
            chk_rxLOS8.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT0);
            chk_rxLOS9.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT1);
            chk_rxLOS10.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT2);
            chk_rxLOS11.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT3);
            chk_rxLOS12.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT4);
            chk_rxLOS13.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT5);
            chk_rxLOS14.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT6);
            chk_rxLOS15.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT7);

            // Address 215 again, giving txLOS8 to txLOS15. For example, BIT3 of this byte lands on
            // chk_txLOS11.
            command = msaManager.I2CRead(215)[0].ToString("X2");
            dataValue = msaManager.StringIntoValue(command);
            chk_txLOS8.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT0);
            chk_txLOS9.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT1);
            chk_txLOS10.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT2);
            chk_txLOS11.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT3);
            chk_txLOS12.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT4);
            chk_txLOS13.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT5);
            chk_txLOS14.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT6);
            chk_txLOS15.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT7);

            // Address 227 again, giving rxLOL8 to rxLOL15.
            command = msaManager.I2CRead(227)[0].ToString("X2");
            dataValue = msaManager.StringIntoValue(command);
            chk_rxLOL8.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT0);
            chk_rxLOL9.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT1);
            chk_rxLOL10.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT2);
            chk_rxLOL11.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT3);
            chk_rxLOL12.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT4);
            chk_rxLOL13.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT5);
            chk_rxLOL14.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT6);
            chk_rxLOL15.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT7);

            // Address 216 again, giving txLOL8 to txLOL15.
            command = msaManager.I2CRead(216)[0].ToString("X2");
            dataValue = msaManager.StringIntoValue(command);
            chk_txLOL8.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT0);
            chk_txLOL9.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT1);
            chk_txLOL10.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT2);
            chk_txLOL11.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT3);
            chk_txLOL12.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT4);
            chk_txLOL13.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT5);
            chk_txLOL14.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT6);
            chk_txLOL15.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT7);

            // Address 214 again, giving txFault8 to txFault15. A zero byte clears all eight, just
            // as in the first pass.
            command = msaManager.I2CRead(214)[0].ToString("X2");
            dataValue = msaManager.StringIntoValue(command);
            chk_txFault8.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT0);
            chk_txFault9.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT1);
            chk_txFault10.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT2);
            chk_txFault11.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT3);
            chk_txFault12.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT4);
            chk_txFault13.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT5);
            chk_txFault14.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT6);
            chk_txFault15.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT7);

            // Address 231 again, starting the receive-power families in the same LW, LA, HA, HW
            // order as the first pass.
            command = msaManager.I2CRead(231)[0].ToString("X2");
            dataValue = msaManager.StringIntoValue(command);
            chk_rxpwrLW8.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT0);
            chk_rxpwrLW9.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT1);
            chk_rxpwrLW10.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT2);
            chk_rxpwrLW11.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT3);
            chk_rxpwrLW12.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT4);
            chk_rxpwrLW13.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT5);
            chk_rxpwrLW14.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT6);
            chk_rxpwrLW15.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT7);

            // Address 229 again, giving rxpwrLA8 to rxpwrLA15.
            command = msaManager.I2CRead(229)[0].ToString("X2");
            dataValue = msaManager.StringIntoValue(command);
            chk_rxpwrLA8.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT0);
            chk_rxpwrLA9.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT1);
            chk_rxpwrLA10.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT2);
            chk_rxpwrLA11.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT3);
            chk_rxpwrLA12.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT4);
            chk_rxpwrLA13.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT5);
            chk_rxpwrLA14.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT6);
            chk_rxpwrLA15.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT7);

            // Address 228 again, giving rxpwrHA8 to rxpwrHA15.
            command = msaManager.I2CRead(228)[0].ToString("X2");
            dataValue = msaManager.StringIntoValue(command);
            chk_rxpwrHA8.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT0);
            chk_rxpwrHA9.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT1);
            chk_rxpwrHA10.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT2);
            chk_rxpwrHA11.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT3);
            chk_rxpwrHA12.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT4);
            chk_rxpwrHA13.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT5);
            chk_rxpwrHA14.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT6);
            chk_rxpwrHA15.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT7);

            // Address 230 again, giving rxpwrHW8 to rxpwrHW15.
            command = msaManager.I2CRead(230)[0].ToString("X2");
            dataValue = msaManager.StringIntoValue(command);
            chk_rxpwrHW8.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT0);
            chk_rxpwrHW9.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT1);
            chk_rxpwrHW10.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT2);
            chk_rxpwrHW11.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT3);
            chk_rxpwrHW12.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT4);
            chk_rxpwrHW13.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT5);
            chk_rxpwrHW14.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT6);
            chk_rxpwrHW15.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT7);

            // Address 223 again, starting the txB families in LA, HA, LW, HW order.
            command = msaManager.I2CRead(223)[0].ToString("X2");
            dataValue = msaManager.StringIntoValue(command);
            chk_txBLA8.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT0);
            chk_txBLA9.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT1);
            chk_txBLA10.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT2);
            chk_txBLA11.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT3);
            chk_txBLA12.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT4);
            chk_txBLA13.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT5);
            chk_txBLA14.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT6);
            chk_txBLA15.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT7);

            // Address 222 again, giving txBHA8 to txBHA15.
            command = msaManager.I2CRead(222)[0].ToString("X2");
            dataValue = msaManager.StringIntoValue(command);
            chk_txBHA8.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT0);
            chk_txBHA9.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT1);
            chk_txBHA10.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT2);
            chk_txBHA11.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT3);
            chk_txBHA12.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT4);
            chk_txBHA13.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT5);
            chk_txBHA14.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT6);
            chk_txBHA15.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT7);

            // Address 225 again, giving txBLW8 to txBLW15.
            command = msaManager.I2CRead(225)[0].ToString("X2");
            dataValue = msaManager.StringIntoValue(command);
            chk_txBLW8.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT0);
            chk_txBLW9.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT1);
            chk_txBLW10.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT2);
            chk_txBLW11.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT3);
            chk_txBLW12.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT4);
            chk_txBLW13.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT5);
            chk_txBLW14.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT6);
            chk_txBLW15.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT7);

            // Address 224 again, giving txBHW8 to txBHW15.
            command = msaManager.I2CRead(224)[0].ToString("X2");
            dataValue = msaManager.StringIntoValue(command);
            chk_txBHW8.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT0);
            chk_txBHW9.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT1);
            chk_txBHW10.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT2);
            chk_txBHW11.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT3);
            chk_txBHW12.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT4);
            chk_txBHW13.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT5);
            chk_txBHW14.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT6);
            chk_txBHW15.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT7);

            // Address 219 again, starting the txpwr families in LA, HA, LW, HW order.
            command = msaManager.I2CRead(219)[0].ToString("X2");
            dataValue = msaManager.StringIntoValue(command);
            chk_txpwrLA8.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT0);
            chk_txpwrLA9.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT1);
            chk_txpwrLA10.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT2);
            chk_txpwrLA11.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT3);
            chk_txpwrLA12.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT4);
            chk_txpwrLA13.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT5);
            chk_txpwrLA14.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT6);
            chk_txpwrLA15.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT7);

            // Address 218 again, giving txpwrHA8 to txpwrHA15.
            command = msaManager.I2CRead(218)[0].ToString("X2");
            dataValue = msaManager.StringIntoValue(command);
            chk_txpwrHA8.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT0);
            chk_txpwrHA9.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT1);
            chk_txpwrHA10.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT2);
            chk_txpwrHA11.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT3);
            chk_txpwrHA12.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT4);
            chk_txpwrHA13.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT5);
            chk_txpwrHA14.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT6);
            chk_txpwrHA15.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT7);

            // Address 221 again, giving txpwrLW8 to txpwrLW15.
            command = msaManager.I2CRead(221)[0].ToString("X2");
            dataValue = msaManager.StringIntoValue(command);
            chk_txpwrLW8.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT0);
            chk_txpwrLW9.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT1);
            chk_txpwrLW10.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT2);
            chk_txpwrLW11.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT3);
            chk_txpwrLW12.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT4);
            chk_txpwrLW13.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT5);
            chk_txpwrLW14.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT6);
            chk_txpwrLW15.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT7);

            // Address 220 again, the final read of the handler, giving txpwrHW8 to txpwrHW15.
            command = msaManager.I2CRead(220)[0].ToString("X2");
            dataValue = msaManager.StringIntoValue(command);
            chk_txpwrHW8.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT0);
            chk_txpwrHW9.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT1);
            chk_txpwrHW10.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT2);
            chk_txpwrHW11.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT3);
            chk_txpwrHW12.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT4);
            chk_txpwrHW13.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT5);
            chk_txpwrHW14.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT6);
            chk_txpwrHW15.IsChecked = msaManager.IsBitSet(dataValue, BITS.BIT7);

            // Reached only after all 36 blocks complete. If any read or conversion throws, the
            // exception leaves the handler, the remaining boxes keep their earlier states, and
            // this false notification is not sent. The selection left in place on the device is
            // 0x7e at 1 and 0x7f at 16.
            monitorControl?.Invoke(false);
        }
    }
}
