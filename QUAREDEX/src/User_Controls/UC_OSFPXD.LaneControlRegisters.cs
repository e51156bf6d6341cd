/*
 * Reads the lane control registers of the connected device over I2C and copies them into this
 * control's checkboxes, sliders, text boxes and combo boxes in one pass, with the monitor paused
 * for the whole run. The handler writes 0 to 126 and 16 to 127, then reads ten flag registers bit
 * by bit and sixteen registers that each hold two four-bit fields. It then writes 1 to 126 and 16
 * to 127 and repeats the same reads into the controls numbered 8 to 15. Flag bytes are tested one
 * bit at a time with IsBitSet. Field registers are split with masks built by StringIntoValue and a
 * four-bit shift.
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
        /// <summary>
        /// As a WPF Click handler this runs on the UI thread, so the window waits until every I2C
        /// transaction below has finished. sender and e are not read. The connection check comes
        /// before PauseMonitor, so an early return leaves the monitor running and needs no matching
        /// ResumeMonitor call.
        /// </summary>
        private void Button_Click_3(object sender, RoutedEventArgs e) // Read all
        {
            /* Not connected, break */
            if (!msaManager.IsConnected()) return;

            // Val holds one flag register at a time and is overwritten by each of the twenty flag
            // reads. No earlier value is used after the next read.
            int Val;
            byte[] ret = new byte[1];
            // StrVal carries each flag byte as text between I2CRead and StringIntoValue, and is
            // replaced on every read.
            String StrVal = "";

            // PauseMonitor here and ResumeMonitor at the end enclose all bus traffic in this
            // method. Any read or write added to this handler should stay between the two calls so
            // that it also runs while the monitor is paused.
            PauseMonitor();

            /*********************************************************/

            msaManager.I2CWrite(126, 0);
            // These two writes come before any register read of the first pass. The second pass
            // writes 1 to 126 instead of 0, writes the same 16 to 127, and then reads exactly the
            // same addresses. So the value written to 126 is the only thing in this method that
            // decides whether the lane 0-7 controls or the lane 8-15 controls are filled. Keep
            // both writes ahead of the reads if the code is reordered.
            msaManager.I2CWrite(127, 16);
            
            /* 0x82 addr 82h (TxDis) */
            StrVal = msaManager.I2CRead(130)[0].ToString("X2");
            // I2CRead returns an array and only its first element is used. An empty array would
            // throw IndexOutOfRangeException at [0]. ToString("X2") formats the byte as two
            // upper-case hex digits, so 10 becomes "0A", and StringIntoValue converts that text to
            // the int that IsBitSet tests below.
            Val = msaManager.StringIntoValue(StrVal);
            // Bit n of register 130 (0x82) drives chk_txDIS{n}_ms6. A byte of 0x05 sets BIT0 and
            // BIT2, so boxes 0 and 2 are checked and the other six are cleared. Every box is
            // assigned, so a box whose bit is clear becomes unchecked rather than keeping its
            // earlier state.
            chk_txDIS0_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT0);
            chk_txDIS1_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT1);
            chk_txDIS2_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT2);
            chk_txDIS3_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT3);
            chk_txDIS4_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT4);
            chk_txDIS5_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT5);
            chk_txDIS6_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT6);
            chk_txDIS7_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT7);

            /* 0x83 addr 83h (TxSqlsh) */
            StrVal = msaManager.I2CRead(131)[0].ToString("X2");
            Val = msaManager.StringIntoValue(StrVal);
            // Bit n maps to the checkbox with index n.
            chk_txsquelsh0_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT0);
            // All eight boxes are set from the single Val read at 131 (0x83), so the eight squelch
            // boxes always reflect one snapshot of the register.
            chk_txsquelsh1_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT1);
            chk_txsquelsh2_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT2);
            chk_txsquelsh3_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT3);
            chk_txsquelsh4_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT4);
            chk_txsquelsh5_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT5);
            chk_txsquelsh6_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT6);
            chk_txsquelsh7_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT7);

            /* 0x81 addr 81h (TxPolarity) */
            StrVal = msaManager.I2CRead(129)[0].ToString("X2");
            // Register 129 (0x81) is read after 131. The reads in this block do not follow address
            // order, so the order of the code, not the addresses, decides the order of bus
            // transactions.
            Val = msaManager.StringIntoValue(StrVal);
            chk_txpolarity0_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT0);
            chk_txpolarity1_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT1);
            chk_txpolarity2_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT2);
            chk_txpolarity3_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT3);
            chk_txpolarity4_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT4);
            chk_txpolarity5_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT5);
            chk_txpolarity6_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT6);
            chk_txpolarity7_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT7);

            /* 0x84 addr 84h (Forcesqu) */
            StrVal = msaManager.I2CRead(132)[0].ToString("X2");
            Val = msaManager.StringIntoValue(StrVal);
            // Each bit of Forcesqu maps to the checkbox numbered by the bit number.
            chk_Forcesqu0_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT0);
            // A byte of 0x80 at 132 (0x84) checks only chk_Forcesqu7_ms6 and clears boxes 0 to 6.
            chk_Forcesqu1_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT1);
            chk_Forcesqu2_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT2);
            chk_Forcesqu3_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT3);
            chk_Forcesqu4_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT4);
            chk_Forcesqu5_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT5);
            chk_Forcesqu6_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT6);
            chk_Forcesqu7_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT7);

            /* 0x85 addr 85h (TxFlagSqu) */
            StrVal = msaManager.I2CRead(133)[0].ToString("X2");
            Val = msaManager.StringIntoValue(StrVal);
            // Each bit of TxFlagSqu maps to the checkbox numbered by the bit number.
            chk_txFlagsqu0_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT0);
            // Register 133 (0x85) follows the same rule. A byte of 0x00 clears all eight boxes and
            // 0xFF checks all eight.
            chk_txFlagsqu1_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT1);
            chk_txFlagsqu2_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT2);
            chk_txFlagsqu3_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT3);
            chk_txFlagsqu4_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT4);
            chk_txFlagsqu5_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT5);
            chk_txFlagsqu6_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT6);
            chk_txFlagsqu7_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT7);

            /* 0x89 addr 89h (RxPolarityset) */
            StrVal = msaManager.I2CRead(137)[0].ToString("X2");
            // Register 137 (0x89) skips the addresses between 0x85 and 0x89. Its bits go to the Rx
            // polarity boxes 0 to 7 in bit order.
            Val = msaManager.StringIntoValue(StrVal);
            chk_rxpolarity0_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT0);
            chk_rxpolarity1_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT1);
            chk_rxpolarity2_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT2);
            chk_rxpolarity3_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT3);
            chk_rxpolarity4_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT4);
            chk_rxpolarity5_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT5);
            chk_rxpolarity6_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT6);
            chk_rxpolarity7_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT7);

            /* 0x8B addr 8Bh (RxSquelsh) */
            StrVal = msaManager.I2CRead(139)[0].ToString("X2");
            Val = msaManager.StringIntoValue(StrVal);
            // The Rx squelch bits map to checkboxes 0 to 7, in bit order.
            chk_rxsquelsh0_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT0);
            // Register 139 (0x8B) is read before 138 (0x8A), again out of address order.
            chk_rxsquelsh1_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT1);
            chk_rxsquelsh2_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT2);
            chk_rxsquelsh3_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT3);
            chk_rxsquelsh4_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT4);
            chk_rxsquelsh5_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT5);
            chk_rxsquelsh6_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT6);
            chk_rxsquelsh7_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT7);

            /* 0x8A addr 8Ah (RxDis) */
            StrVal = msaManager.I2CRead(138)[0].ToString("X2");
            // Register 138 (0x8A) sets the Rx disable boxes. A byte of 0x0F checks boxes 0 to 3
            // and clears boxes 4 to 7.
            Val = msaManager.StringIntoValue(StrVal);
            chk_rxDIS0_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT0);
            chk_rxDIS1_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT1);
            chk_rxDIS2_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT2);
            chk_rxDIS3_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT3);
            chk_rxDIS4_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT4);
            chk_rxDIS5_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT5);
            chk_rxDIS6_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT6);
            chk_rxDIS7_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT7);

            /* 0x8C addr 8Ch (RxFlagsqu) */
            StrVal = msaManager.I2CRead(140)[0].ToString("X2");
            Val = msaManager.StringIntoValue(StrVal);
            // The RxFlagsqu bits map to checkboxes 0 to 7, in bit order.
            chk_RxFlagsqu0_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT0);
            // Register 140 (0x8C) is the highest flag address read.
            chk_RxFlagsqu1_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT1);
            chk_RxFlagsqu2_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT2);
            chk_RxFlagsqu3_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT3);
            chk_RxFlagsqu4_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT4);
            chk_RxFlagsqu5_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT5);
            chk_RxFlagsqu6_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT6);
            chk_RxFlagsqu7_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT7);

            /* 0x80 addr 80h (Datapath) */
            StrVal = msaManager.I2CRead(128)[0].ToString("X2");
            Val = msaManager.StringIntoValue(StrVal);
            // The data path register is read last in the flag group, and its bits map to
            // checkboxes 0 to 7.
            chk_dataPath0_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT0);
            // Register 128 (0x80) is the lowest flag address, yet it is read after all the others
            // in this pass.
            chk_dataPath1_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT1);
            chk_dataPath2_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT2);
            chk_dataPath3_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT3);
            chk_dataPath4_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT4);
            chk_dataPath5_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT5);
            chk_dataPath6_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT6);
            chk_dataPath7_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT7);

            // These four locals are shared by all sixteen field reads in both passes. Each is
            // assigned before it is used, so no value carries over from one register to the next.
            int address = 0;
            int rdValue = 0;
            int tempvalue1 = 0;
            int tempvalue2 = 0;

            /* 0x9C Tx EQ Equalization*/
            /*******************************************************/
            address = 0x9C;
            //EQ for Ch 1,2
            tempvalue1 = 0;
            tempvalue2 = 0;
            rdValue = 0;
            // The field registers are read with ReadAddress, which returns an int directly, so the
            // hex string round trip used for the flag bytes is not needed here. Its second
            // argument is 0 on every call in this method.
            rdValue = msaManager.ReadAddress(address, 0);//Reading EQ[3:0] value for CH 2 & EQ[3:0]value for Ch 1
            // Low field: the mask that StringIntoValue builds from "0F" keeps bits 0 to 3. If that
            // mask is 0x0F, a read of 0x3A gives 0x0A = 10 for s_equ0.
            tempvalue1 = rdValue & (msaManager.StringIntoValue("0F"));
            s_equ0.Value = tempvalue1;
            // The text box is filled from the slider's Value rather than from tempvalue1. It
            // therefore shows the value after any clamping the slider applies to its Minimum and
            // Maximum, and formats it as a double with the current culture.
            tb_eq1.Text = s_equ0.Value.ToString();

            // High field: the "F0" mask keeps bits 4 to 7, and the shift by 4 brings them down to
            // the range 0 to 15. With the same read of 0x3A, 0x30 >> 4 gives 3 for s_equ1.
            tempvalue2 = rdValue & (msaManager.StringIntoValue("F0"));
            tempvalue2 = tempvalue2 >> 4;
            s_equ1.Value = tempvalue2;
            tb_eq2.Text = s_equ1.Value.ToString();

            // 0x9D & 0xFF equals 0x9D, because the constant already fits in a byte. None of the
            // masked addresses in this method are changed by the mask.
            address = 0x9D & 0xFF;
            //EQ for Ch 3,4
            rdValue = 0;
            rdValue = msaManager.ReadAddress(address, 0);//Reading EQ[3:0] value for CH 4 & EQ[3:0] value for Ch 3
            tempvalue1 = rdValue & (msaManager.StringIntoValue("0F"));
            // Slider names count from 0 and text box names count from 1, so s_equN always pairs
            // with tb_eq(N+1). Here s_equ2 pairs with tb_eq3.
            s_equ2.Value = tempvalue1;
            tb_eq3.Text = s_equ2.Value.ToString();

            tempvalue2 = rdValue & (msaManager.StringIntoValue("F0"));
            tempvalue2 = tempvalue2 >> 4;
            s_equ3.Value = tempvalue2;
            tb_eq4.Text = s_equ3.Value.ToString();

            address = 0x9E & 0xFF;
            //EQ for Ch 5,6
            rdValue = 0;
            rdValue = msaManager.ReadAddress(address, 0);//Reading EQ[3:0] value for CH 6 & EQ[3:0] value for Ch 5
            tempvalue1 = rdValue & (msaManager.StringIntoValue("0F"));
            // Register 0x9E fills slider pair 4 and 5. The low field always goes to the
            // even-numbered slider and the high field to the odd-numbered one.
            s_equ4.Value = tempvalue1;
            tb_eq5.Text = s_equ4.Value.ToString();

            tempvalue2 = rdValue & (msaManager.StringIntoValue("F0"));
            tempvalue2 = tempvalue2 >> 4;
            s_equ5.Value = tempvalue2;
            tb_eq6.Text = s_equ5.Value.ToString();

            address = 0x9F & 0xFF;
            //EQ for Ch 7,8
            rdValue = 0;
            rdValue = msaManager.ReadAddress(address, 0);//Reading EQ[3:0] value for CH 8 & EQ[3:0] value for Ch 7
            tempvalue1 = rdValue & (msaManager.StringIntoValue("0F"));
            // Register 0x9F is the last of the four consecutive equalization addresses, 0x9C to
            // 0x9F. Together they cover slider indices 0 to 7, two per byte.
            s_equ6.Value = tempvalue1;
            tb_eq7.Text = s_equ6.Value.ToString();

            tempvalue2 = rdValue & (msaManager.StringIntoValue("F0"));
            tempvalue2 = tempvalue2 >> 4;
            s_equ7.Value = tempvalue2;
            tb_eq8.Text = s_equ7.Value.ToString();

            /* 0xAA Rx EQ amplitude*/
            /*******************************************************/
            address = 0xAA & 0xFF;
            //VRI for Ch 1,2
            rdValue = 0;
            rdValue = msaManager.ReadAddress(address, 0);//Reading VRI[3:0] value for Ch 1 & VRI[3:0] value for Ch 2
            tempvalue1 = rdValue & (msaManager.StringIntoValue("0F"));
            // Rx amplitude uses combo boxes. Each field value from 0 to 15 becomes the
            // SelectedIndex directly, so item n in the list must correspond to register code n;
            // reordering or removing items would show a different setting than the device holds.
            Rx_amp0.SelectedIndex = tempvalue1;
            tempvalue2 = rdValue & (msaManager.StringIntoValue("F0"));
            tempvalue2 = tempvalue2 >> 4;
            // With a read of 0x21, Rx_amp0 gets index 1 and Rx_amp1 gets index 2.
            Rx_amp1.SelectedIndex = tempvalue2;

            address = 0xAB & 0xFF;
            //VRI for Ch 3,4
            rdValue = 0;
            rdValue = msaManager.ReadAddress(address, 0);//Reading VRI[3:0] value for Ch 3 & VRI[3:0] value for Ch 4
            tempvalue1 = rdValue & (msaManager.StringIntoValue("0F"));
            // Register 0xAB fills Rx_amp2 from its low field and Rx_amp3 from its high field. No
            // text box is written for the amplitude controls.
            Rx_amp2.SelectedIndex = tempvalue1;
            tempvalue2 = rdValue & (msaManager.StringIntoValue("F0"));
            tempvalue2 = tempvalue2 >> 4;
            Rx_amp3.SelectedIndex = tempvalue2;

            address = 0xAC & 0xFF;
            //VRI for Ch 5,6
            rdValue = 0;
            rdValue = msaManager.ReadAddress(address, 0);//Reading VRI[3:0] value for Ch 5 & VRI[3:0] value for Ch 6
            tempvalue1 = rdValue & (msaManager.StringIntoValue("0F"));
            Rx_amp4.SelectedIndex = tempvalue1;
            tempvalue2 = rdValue & (msaManager.StringIntoValue("F0"));
            tempvalue2 = tempvalue2 >> 4;
            // Register 0xAC fills the fifth and sixth amplitude combos, indices 4 and 5, using the
            // same mask and shift.
            Rx_amp5.SelectedIndex = tempvalue2;

            address = 0xAD & 0xFF;
            //VRI for Ch 7,8
            rdValue = 0;
            rdValue = msaManager.ReadAddress(address, 0);//Reading VRI[3:0] value for Ch 7 & VRI[3:0] value for Ch 8
            tempvalue1 = rdValue & (msaManager.StringIntoValue("0F"));
            Rx_amp6.SelectedIndex = tempvalue1;
            tempvalue2 = rdValue & (msaManager.StringIntoValue("F0"));
            tempvalue2 = tempvalue2 >> 4;
            // Register 0xAD completes the run 0xAA to 0xAD, which covers amplitude combos 0 to 7.
            Rx_amp7.SelectedIndex = tempvalue2;

            /* 0xA2 Tx pre-emphasis for 1,2 channels*/
            /*******************************************************/
            address = 0xA2 & 0xFF;
            //Pre0 and pre1
            rdValue = 0;
            rdValue = msaManager.ReadAddress(address, 0);//Reading pre0[3:0] value for Ch 1 & pre1[3:0] value for Ch 2
            tempvalue1 = rdValue & (msaManager.StringIntoValue("0F"));
            // Pre-emphasis fields are halved before display, so a field of 0 to 15 becomes 0 to
            // 7.5 in steps of 0.5. A low field of 7 sets s_pre0 to 3.5. Dividing by 2.0 rather
            // than 2 keeps the half step, which integer division would drop.
            s_pre0.Value = tempvalue1 / 2.0;
            // tb_pre1 shows the slider's double Value through ToString, so 3.5 appears with the
            // current culture's decimal separator and a whole value such as 4 appears as "4".
            tb_pre1.Text = s_pre0.Value.ToString();
            tempvalue2 = rdValue & (msaManager.StringIntoValue("F0"));
            tempvalue2 = tempvalue2 >> 4;
            // The high field is halved the same way. A read of 0x97 gives 9 / 2.0 = 4.5 for
            // s_pre1, alongside 7 / 2.0 = 3.5 for s_pre0.
            s_pre1.Value = tempvalue2/2.0;
            tb_pre2.Text = s_pre1.Value.ToString();

            address = 0xA3 & 0xFF;
            //Pre2 and pr3
            rdValue = 0;
            rdValue = msaManager.ReadAddress(address, 0);//Reading pre0[3:0] value for Ch 3 & pre1[3:0] value for Ch 4
            tempvalue1 = rdValue & (msaManager.StringIntoValue("0F"));
            // Register 0xA3 feeds s_pre2 and s_pre3, which pair with tb_pre3 and tb_pre4 by the
            // same off-by-one naming as the equalization controls.
            s_pre2.Value = tempvalue1/2.0;
            tb_pre3.Text = s_pre2.Value.ToString();
            tempvalue2 = rdValue & (msaManager.StringIntoValue("F0"));
            tempvalue2 = tempvalue2 >> 4;
            s_pre3.Value = tempvalue2/2.0;
            tb_pre4.Text = s_pre3.Value.ToString();

            address = 0xA4 & 0xFF;
            //Pre4 and pre5
            rdValue = 0;
            rdValue = msaManager.ReadAddress(address, 0);//Reading pre0[3:0] value for Ch 5 & pre1[3:0] value for Ch 6
            tempvalue1 = rdValue & (msaManager.StringIntoValue("0F"));
            s_pre4.Value = tempvalue1/2.0;
            tb_pre5.Text = s_pre4.Value.ToString();
            tempvalue2 = rdValue & (msaManager.StringIntoValue("F0"));
            tempvalue2 = tempvalue2 >> 4;
            s_pre5.Value = tempvalue2/2.0;
            tb_pre6.Text = s_pre5.Value.ToString();

            address = 0xA5 & 0xFF;
            //Pre6 and Pre7
            rdValue = 0;
            rdValue = msaManager.ReadAddress(address, 0);//Reading pre0[3:0] value for Ch 7 & pre1[3:0] value for Ch 8
            tempvalue1 = rdValue & (msaManager.StringIntoValue("0F"));
            // The largest value any pre-emphasis slider can receive is 15 / 2.0 = 7.5.
            s_pre6.Value = tempvalue1/2.0;
            tb_pre7.Text = s_pre6.Value.ToString();
            tempvalue2 = rdValue & (msaManager.StringIntoValue("F0"));
            tempvalue2 = tempvalue2 >> 4;
            s_pre7.Value = tempvalue2/2.0;
            tb_pre8.Text = s_pre7.Value.ToString();

            /* 0xA6 Tx Post-emphasis for 1,2 channels*/
            /*******************************************************/
            address = 0xA6 & 0xFF;
            //Post0 and post1
            rdValue = 0;
            rdValue = msaManager.ReadAddress(address, 0);//Reading post0[3:0] value for Ch 1 & post1[3:0] value for Ch 2
            tempvalue1 = rdValue & (msaManager.StringIntoValue("0F"));
            // Post-emphasis is not scaled, unlike pre-emphasis. The field itself, 0 to 15, becomes
            // the slider value, so a read of 0x4C gives 12 for s_post0 and 4 for s_post1.
            s_post0.Value = tempvalue1;
            tb_post1.Text = s_post0.Value.ToString();
            tempvalue2 = rdValue & (msaManager.StringIntoValue("F0"));
            tempvalue2 = tempvalue2 >> 4;
            s_post1.Value = tempvalue2;
            tb_post2.Text = s_post1.Value.ToString();

            address = 0xA7 & 0xFF;
            //Post2 and post3
            rdValue = 0;
            rdValue = msaManager.ReadAddress(address, 0);//Reading post0[3:0] value for Ch 3 & post1[3:0] value for Ch 4
            tempvalue1 = rdValue & (msaManager.StringIntoValue("0F"));
            // Register 0xA7 feeds s_post2 and s_post3, and their text boxes tb_post3 and tb_post4
            // again copy the slider Value rather than the raw field.
            s_post2.Value = tempvalue1;
            tb_post3.Text = s_post2.Value.ToString();
            tempvalue2 = rdValue & (msaManager.StringIntoValue("F0"));
            tempvalue2 = tempvalue2 >> 4;
            s_post3.Value = tempvalue2;
            tb_post4.Text = s_post3.Value.ToString();

            address = 0xA8 & 0xFF;
            //Post4 and post5
            rdValue = 0;
            rdValue = msaManager.ReadAddress(address, 0);//Reading post0[3:0] value for Ch 5 & post1[3:0] value for Ch 6
            tempvalue1 = rdValue & (msaManager.StringIntoValue("0F"));
            s_post4.Value = tempvalue1;
            tb_post5.Text = s_post4.Value.ToString();
            tempvalue2 = rdValue & (msaManager.StringIntoValue("F0"));
            tempvalue2 = tempvalue2 >> 4;
            s_post5.Value = tempvalue2;
            tb_post6.Text = s_post5.Value.ToString();

            address = 0xA9 & 0xFF;
            //Post6 and Post7
            rdValue = 0;
            rdValue = msaManager.ReadAddress(address, 0);//Reading post0[3:0] value for Ch 7 & post1[3:0] value for Ch 8
            tempvalue1 = rdValue & (msaManager.StringIntoValue("0F"));
            // Register 0xA9 ends the run 0xA6 to 0xA9, which covers post-emphasis sliders 0 to 7.
            s_post6.Value = tempvalue1;
            tb_post7.Text = s_post6.Value.ToString();
            tempvalue2 = rdValue & (msaManager.StringIntoValue("F0"));
            tempvalue2 = tempvalue2 >> 4;
            s_post7.Value = tempvalue2;
            tb_post8.Text = s_post7.Value.ToString();


            /*****************************************/

            /****************************/
            msaManager.I2CWrite(126, 1);
            // Both writes are repeated, 127 included, so this pass does not depend on what 127
            // held after the first pass. Every read from here on fills controls numbered 8 and
            // above.
            msaManager.I2CWrite(127, 16);
            /* 0x82 addr 82h (TxDis) */
            StrVal = msaManager.I2CRead(130)[0].ToString("X2");
            // The same register map is read again for bank 1, into the lane 9-16 controls.
            Val = msaManager.StringIntoValue(StrVal);
            // Bit n maps to the checkbox with index n + 8.
            chk_txDIS8_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT0);
            chk_txDIS9_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT1);
            chk_txDIS10_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT2);
            chk_txDIS11_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT3);
            chk_txDIS12_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT4);
            chk_txDIS13_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT5);
            chk_txDIS14_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT6);
            chk_txDIS15_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT7);

            /* 0x83 addr 83h (TxSqlsh) */
            StrVal = msaManager.I2CRead(131)[0].ToString("X2");
            Val = msaManager.StringIntoValue(StrVal);
            // The bit order is the same as in the first pass. A byte of 0x80 at 131 checks only
            // chk_txsquelsh15_ms6.
            chk_txsquelsh8_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT0);
            chk_txsquelsh9_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT1);
            chk_txsquelsh10_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT2);
            chk_txsquelsh11_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT3);
            chk_txsquelsh12_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT4);
            chk_txsquelsh13_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT5);
            chk_txsquelsh14_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT6);
            chk_txsquelsh15_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT7);

            /* 0x81 addr 81h (TxPolarity) */
            StrVal = msaManager.I2CRead(129)[0].ToString("X2");
            Val = msaManager.StringIntoValue(StrVal);
            // Polarity bits map to checkboxes 8 to 15.
            chk_txpolarity8_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT0);
            chk_txpolarity9_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT1);
            chk_txpolarity10_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT2);
            chk_txpolarity11_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT3);
            chk_txpolarity12_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT4);
            chk_txpolarity13_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT5);
            chk_txpolarity14_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT6);
            chk_txpolarity15_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT7);

            /* 0x84 addr 84h (Forcesqu) */
            StrVal = msaManager.I2CRead(132)[0].ToString("X2");
            Val = msaManager.StringIntoValue(StrVal);
            // In this pass, BIT0 to BIT7 of 132 map to chk_Forcesqu8 to chk_Forcesqu15, so box
            // index = bit + 8.
            chk_Forcesqu8_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT0);
            chk_Forcesqu9_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT1);
            chk_Forcesqu10_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT2);
            chk_Forcesqu11_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT3);
            chk_Forcesqu12_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT4);
            chk_Forcesqu13_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT5);
            chk_Forcesqu14_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT6);
            chk_Forcesqu15_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT7);

            /* 0x85 addr 85h (TxFlagSqu) */
            StrVal = msaManager.I2CRead(133)[0].ToString("X2");
            Val = msaManager.StringIntoValue(StrVal);
            // A byte of 0xFF checks all of chk_txFlagsqu8 to chk_txFlagsqu15, and 0x00 clears them
            // all.
            chk_txFlagsqu8_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT0);
            chk_txFlagsqu9_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT1);
            chk_txFlagsqu10_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT2);
            chk_txFlagsqu11_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT3);
            chk_txFlagsqu12_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT4);
            chk_txFlagsqu13_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT5);
            chk_txFlagsqu14_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT6);
            chk_txFlagsqu15_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT7);

            /* 0x89 addr 89h (RxPolarityset) */
            StrVal = msaManager.I2CRead(137)[0].ToString("X2");
            Val = msaManager.StringIntoValue(StrVal);
            // Rx polarity bits map to checkboxes 8 to 15.
            chk_rxpolarity8_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT0);
            chk_rxpolarity9_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT1);
            chk_rxpolarity10_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT2);
            chk_rxpolarity11_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT3);
            chk_rxpolarity12_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT4);
            chk_rxpolarity13_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT5);
            chk_rxpolarity14_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT6);
            chk_rxpolarity15_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT7);

            /* 0x8B addr 8Bh (RxSquelsh) */
            StrVal = msaManager.I2CRead(139)[0].ToString("X2");
            Val = msaManager.StringIntoValue(StrVal);
            // With a byte of 0x03 at 139, chk_rxsquelsh8 and chk_rxsquelsh9 are checked and boxes
            // 10 to 15 are cleared.
            chk_rxsquelsh8_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT0);
            chk_rxsquelsh9_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT1);
            chk_rxsquelsh10_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT2);
            chk_rxsquelsh11_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT3);
            chk_rxsquelsh12_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT4);
            chk_rxsquelsh13_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT5);
            chk_rxsquelsh14_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT6);
            chk_rxsquelsh15_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT7);

            /* 0x8A addr 8Ah (RxDis) */
            StrVal = msaManager.I2CRead(138)[0].ToString("X2");
            Val = msaManager.StringIntoValue(StrVal);
            // Register 138 sets chk_rxDIS8 to chk_rxDIS15. Each box is overwritten on every run,
            // whatever its previous state.
            chk_rxDIS8_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT0);
            chk_rxDIS9_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT1);
            chk_rxDIS10_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT2);
            chk_rxDIS11_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT3);
            chk_rxDIS12_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT4);
            chk_rxDIS13_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT5);
            chk_rxDIS14_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT6);
            chk_rxDIS15_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT7);

            /* 0x8C addr 8Ch (RxFlagsqu) */
            StrVal = msaManager.I2CRead(140)[0].ToString("X2");
            Val = msaManager.StringIntoValue(StrVal);
            // Register 140 sets the Rx flag boxes 8 to 15 from BIT0 to BIT7.
            chk_RxFlagsqu8_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT0);
            chk_RxFlagsqu9_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT1);
            chk_RxFlagsqu10_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT2);
            chk_RxFlagsqu11_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT3);
            chk_RxFlagsqu12_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT4);
            chk_RxFlagsqu13_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT5);
            chk_RxFlagsqu14_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT6);
            chk_RxFlagsqu15_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT7);

            /* 0x80 addr 80h (Datapath) */
            StrVal = msaManager.I2CRead(128)[0].ToString("X2");
            Val = msaManager.StringIntoValue(StrVal);
            // As in the first pass, 128 is read last among the flag registers.
            chk_dataPath8_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT0);
            chk_dataPath9_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT1);
            chk_dataPath10_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT2);
            chk_dataPath11_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT3);
            chk_dataPath12_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT4);
            chk_dataPath13_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT5);
            chk_dataPath14_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT6);
            chk_dataPath15_ms6.IsChecked = msaManager.IsBitSet(Val, BITS.BIT7);

            // The shared locals are reset before the second group of field reads. Each is
            // overwritten before it is read, so the reset changes no result.
            address = 0;
            rdValue = 0;
            tempvalue1 = 0;
            tempvalue2 = 0;

            /* 0x9C Tx EQ Equalization*/
            /*******************************************************/
            address = 0x9C;
            //EQ for Ch 1,2
            tempvalue1 = 0;
            tempvalue2 = 0;
            rdValue = 0;
            // The addresses 0x9C to 0x9F and the split into low and high fields are the same as in
            // the first pass. Only the target controls change, to s_equ8 to s_equ15 and tb_eq9 to
            // tb_eq16.
            rdValue = msaManager.ReadAddress(address, 0);//Reading EQ[3:0] value for CH 2 & EQ[3:0]value for Ch 1
            tempvalue1 = rdValue & (msaManager.StringIntoValue("0F"));
            s_equ8.Value = tempvalue1;
            // The pairing stays one apart: s_equ8 pairs with tb_eq9.
            tb_eq9.Text = s_equ8.Value.ToString();

            tempvalue2 = rdValue & (msaManager.StringIntoValue("F0"));
            tempvalue2 = tempvalue2 >> 4;
            s_equ9.Value = tempvalue2;
            tb_eq10.Text = s_equ9.Value.ToString();

            address = 0x9D & 0xFF;
            //EQ for Ch 3,4
            rdValue = 0;
            rdValue = msaManager.ReadAddress(address, 0);//Reading EQ[3:0] value for CH 4 & EQ[3:0] value for Ch 3
            tempvalue1 = rdValue & (msaManager.StringIntoValue("0F"));
            s_equ10.Value = tempvalue1;
            tb_eq11.Text = s_equ10.Value.ToString();

            tempvalue2 = rdValue & (msaManager.StringIntoValue("F0"));
            tempvalue2 = tempvalue2 >> 4;
            // With a read of 0x5B at 0x9D, s_equ10 gets 11 and s_equ11 gets 5.
            s_equ11.Value = tempvalue2;
            tb_eq12.Text = s_equ11.Value.ToString();

            address = 0x9E & 0xFF;
            //EQ for Ch 5,6
            rdValue = 0;
            rdValue = msaManager.ReadAddress(address, 0);//Reading EQ[3:0] value for CH 6 & EQ[3:0] value for Ch 5
            tempvalue1 = rdValue & (msaManager.StringIntoValue("0F"));
            s_equ12.Value = tempvalue1;
            tb_eq13.Text = s_equ12.Value.ToString();

            tempvalue2 = rdValue & (msaManager.StringIntoValue("F0"));
            tempvalue2 = tempvalue2 >> 4;
            s_equ13.Value = tempvalue2;
            tb_eq14.Text = s_equ13.Value.ToString();

            address = 0x9F & 0xFF;
            //EQ for Ch 7,8
            rdValue = 0;
            rdValue = msaManager.ReadAddress(address, 0);//Reading EQ[3:0] value for CH 8 & EQ[3:0] value for Ch 7
            tempvalue1 = rdValue & (msaManager.StringIntoValue("0F"));
            s_equ14.Value = tempvalue1;
            tb_eq15.Text = s_equ14.Value.ToString();

            tempvalue2 = rdValue & (msaManager.StringIntoValue("F0"));
            tempvalue2 = tempvalue2 >> 4;
            // s_equ15 and tb_eq16 are the last equalization pair filled.
            s_equ15.Value = tempvalue2;
            tb_eq16.Text = s_equ15.Value.ToString();

            /* 0xAA Rx EQ amplitude*/
            /*******************************************************/
            address = 0xAA & 0xFF;
            //VRI for Ch 1,2
            rdValue = 0;
            rdValue = msaManager.ReadAddress(address, 0);//Reading VRI[3:0] value for Ch 1 & VRI[3:0] value for Ch 2
            tempvalue1 = rdValue & (msaManager.StringIntoValue("0F"));
            // Rx_amp8 to Rx_amp15 follow the same index rule as the first pass: field value n
            // selects item n of each combo.
            Rx_amp8.SelectedIndex = tempvalue1;
            tempvalue2 = rdValue & (msaManager.StringIntoValue("F0"));
            tempvalue2 = tempvalue2 >> 4;
            Rx_amp9.SelectedIndex = tempvalue2;

            address = 0xAB & 0xFF;
            //VRI for Ch 3,4
            rdValue = 0;
            rdValue = msaManager.ReadAddress(address, 0);//Reading VRI[3:0] value for Ch 3 & VRI[3:0] value for Ch 4
            tempvalue1 = rdValue & (msaManager.StringIntoValue("0F"));
            Rx_amp10.SelectedIndex = tempvalue1;
            tempvalue2 = rdValue & (msaManager.StringIntoValue("F0"));
            tempvalue2 = tempvalue2 >> 4;
            // Register 0xAB in this pass feeds Rx_amp10 and Rx_amp11.
            Rx_amp11.SelectedIndex = tempvalue2;

            address = 0xAC & 0xFF;
            //VRI for Ch 5,6
            rdValue = 0;
            rdValue = msaManager.ReadAddress(address, 0);//Reading VRI[3:0] value for Ch 5 & VRI[3:0] value for Ch 6
            tempvalue1 = rdValue & (msaManager.StringIntoValue("0F"));
            Rx_amp12.SelectedIndex = tempvalue1;
            tempvalue2 = rdValue & (msaManager.StringIntoValue("F0"));
            tempvalue2 = tempvalue2 >> 4;
            Rx_amp13.SelectedIndex = tempvalue2;

            address = 0xAD & 0xFF;
            //VRI for Ch 7,8
            rdValue = 0;
            rdValue = msaManager.ReadAddress(address, 0);//Reading VRI[3:0] value for Ch 7 & VRI[3:0] value for Ch 8
            tempvalue1 = rdValue & (msaManager.StringIntoValue("0F"));
            Rx_amp14.SelectedIndex = tempvalue1;
            tempvalue2 = rdValue & (msaManager.StringIntoValue("F0"));
            tempvalue2 = tempvalue2 >> 4;
            // Rx_amp15 takes the high field of 0xAD, the last amplitude combo set.
            Rx_amp15.SelectedIndex = tempvalue2;

            /* 0xA2 Tx pre-emphasis for 1,2 channels*/
            /*******************************************************/
            address = 0xA2 & 0xFF;
            //Pre0 and pre1
            rdValue = 0;
            rdValue = msaManager.ReadAddress(address, 0);//Reading pre0[3:0] value for Ch 1 & pre1[3:0] value for Ch 2
            tempvalue1 = rdValue & (msaManager.StringIntoValue("0F"));
            // The halving is the same as in the first pass. A low field of 15 gives 7.5 and a
            // field of 1 gives 0.5.
            s_pre8.Value = tempvalue1 / 2.0;
            tb_pre9.Text = s_pre8.Value.ToString();
            tempvalue2 = rdValue & (msaManager.StringIntoValue("F0"));
            tempvalue2 = tempvalue2 >> 4;
            s_pre9.Value = tempvalue2 / 2.0;
            tb_pre10.Text = s_pre9.Value.ToString();

            address = 0xA3 & 0xFF;
            //Pre2 and pr3
            rdValue = 0;
            rdValue = msaManager.ReadAddress(address, 0);//Reading pre0[3:0] value for Ch 3 & pre1[3:0] value for Ch 4
            tempvalue1 = rdValue & (msaManager.StringIntoValue("0F"));
            // Register 0xA3 in this pass feeds s_pre10 and s_pre11, shown in tb_pre11 and
            // tb_pre12.
            s_pre10.Value = tempvalue1 / 2.0;
            tb_pre11.Text = s_pre10.Value.ToString();
            tempvalue2 = rdValue & (msaManager.StringIntoValue("F0"));
            tempvalue2 = tempvalue2 >> 4;
            s_pre11.Value = tempvalue2 / 2.0;
            tb_pre12.Text = s_pre11.Value.ToString();

            address = 0xA4 & 0xFF;
            //Pre4 and pre5
            rdValue = 0;
            rdValue = msaManager.ReadAddress(address, 0);//Reading pre0[3:0] value for Ch 5 & pre1[3:0] value for Ch 6
            tempvalue1 = rdValue & (msaManager.StringIntoValue("0F"));
            s_pre12.Value = tempvalue1 / 2.0;
            tb_pre13.Text = s_pre12.Value.ToString();
            tempvalue2 = rdValue & (msaManager.StringIntoValue("F0"));
            tempvalue2 = tempvalue2 >> 4;
            s_pre13.Value = tempvalue2 / 2.0;
            tb_pre14.Text = s_pre13.Value.ToString();

            address = 0xA5 & 0xFF;
            //Pre6 and Pre7
            rdValue = 0;
            rdValue = msaManager.ReadAddress(address, 0);//Reading pre0[3:0] value for Ch 7 & pre1[3:0] value for Ch 8
            tempvalue1 = rdValue & (msaManager.StringIntoValue("0F"));
            s_pre14.Value = tempvalue1 / 2.0;
            tb_pre15.Text = s_pre14.Value.ToString();
            tempvalue2 = rdValue & (msaManager.StringIntoValue("F0"));
            tempvalue2 = tempvalue2 >> 4;
            // s_pre15 takes the high field of 0xA5 halved, the last pre-emphasis value read.
            s_pre15.Value = tempvalue2 / 2.0;
            tb_pre16.Text = s_pre15.Value.ToString();

            /* 0xA6 Tx Post-emphasis for 1,2 channels*/
            /*******************************************************/
            address = 0xA6 & 0xFF;
            //Post0 and post1
            rdValue = 0;
            rdValue = msaManager.ReadAddress(address, 0);//Reading post0[3:0] value for Ch 1 & post1[3:0] value for Ch 2
            tempvalue1 = rdValue & (msaManager.StringIntoValue("0F"));
            // Post-emphasis values again go to the sliders unscaled. A read of 0x4C gives 12 for
            // s_post8 and 4 for s_post9.
            s_post8.Value = tempvalue1;
            tempvalue2 = rdValue & (msaManager.StringIntoValue("F0"));
            tempvalue2 = tempvalue2 >> 4;
            s_post9.Value = tempvalue2;

            address = 0xA7 & 0xFF;
            //Post2 and post3
            rdValue = 0;
            rdValue = msaManager.ReadAddress(address, 0);//Reading post0[3:0] value for Ch 3 & post1[3:0] value for Ch 4
            tempvalue1 = rdValue & (msaManager.StringIntoValue("0F"));
            s_post10.Value = tempvalue1;
            tempvalue2 = rdValue & (msaManager.StringIntoValue("F0"));
            tempvalue2 = tempvalue2 >> 4;
            // Register 0xA7 in this pass feeds s_post10 and s_post11.
            s_post11.Value = tempvalue2;

            address = 0xA8 & 0xFF;
            //Post4 and post5
            rdValue = 0;
            rdValue = msaManager.ReadAddress(address, 0);//Reading post0[3:0] value for Ch 5 & post1[3:0] value for Ch 6
            tempvalue1 = rdValue & (msaManager.StringIntoValue("0F"));
            s_post12.Value = tempvalue1;
            tempvalue2 = rdValue & (msaManager.StringIntoValue("F0"));
            tempvalue2 = tempvalue2 >> 4;
            s_post13.Value = tempvalue2;

            address = 0xA9 & 0xFF;
            //Post6 and Post7
            rdValue = 0;
            rdValue = msaManager.ReadAddress(address, 0);//Reading post0[3:0] value for Ch 7 & post1[3:0] value for Ch 8
            tempvalue1 = rdValue & (msaManager.StringIntoValue("0F"));
            s_post14.Value = tempvalue1;
            tempvalue2 = rdValue & (msaManager.StringIntoValue("F0"));
            tempvalue2 = tempvalue2 >> 4;
            // s_post15 takes the high field of 0xA9 and is the last control set by this handler.
            s_post15.Value = tempvalue2;

            // The monitor resumes only after the last control of the second pass is set. The last
            // value this method writes to 126 is 1.
            ResumeMonitor();
        }
    }
}
