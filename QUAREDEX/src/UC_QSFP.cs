/*
 * Code-behind for a QSFP module panel that turns check boxes, sliders and combo boxes into reads
 * and writes of module bytes through msaManager, plus an adapter port for the low-speed signals.
 * Click handlers set or clear one bit per box: bytes 32 to 34 use the three-argument call with no
 * page, while bytes of 128 and above pass 16. The refresh handlers first write 16 to byte 127,
 * which is the page select byte in the QSFP memory map, and then read flag and control bytes back
 * into the same boxes. Per-lane signal settings are 4-bit codes packed two lanes to a byte,
 * written through a select byte and read back as nibbles. Most handlers that touch the bus call
 * monitorControl with true before their traffic and with false after it. Refresh and apply
 * handlers raise Disconnected and stop when msaManager reports no connection.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using System.Windows.Controls.Primitives;
using System.Windows.Input;


namespace QUAREDEX
{
    /// <summary>
    /// Interaction logic for UC_QSFP.xaml
    /// </summary>
    public partial class UC_QSFP : UserControl
    {
        #region Rx Power Low/High Alarm Control

        /// <summary>
        /// RX Power Low/High Alarm control for BIT0, BIT1, BIT2, BIT3
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chk_RXPowerAlarm_Click(object sender, RoutedEventArgs e)
        {
            // This is skipped when no delegate is attached. It pairs with the false call at the
            // end, so any new bus access in this handler belongs between the two.
            if (monitorControl != null)
                monitorControl(true);
            // The sender's Name picks the byte and bit: HA boxes go to byte 228 and LA boxes to
            // 229, and the trailing digit gives bits 0 to 3. A name that matches no case writes
            // nothing but is still bracketed. The cast throws if the handler is wired to anything
            // other than a CheckBox.
            switch (((CheckBox)sender).Name)
            {
                case "chk_rxpwrHA0":
                    // WPF toggles IsChecked before it raises Click, so the box's new state is what
                    // gets written. Every call in this control on a byte of 128 or above passes 16
                    // as its last argument.
                    msaManager.RxTxTempVccCheckBox(228, BITS.BIT0, chk_rxpwrHA0.IsChecked.Value, 16);
                    break;
                case "chk_rxpwrHA1":
                    msaManager.RxTxTempVccCheckBox(228, BITS.BIT1, chk_rxpwrHA1.IsChecked.Value, 16);
                    break;
                case "chk_rxpwrHA2":
                    msaManager.RxTxTempVccCheckBox(228, BITS.BIT2, chk_rxpwrHA2.IsChecked.Value, 16);
                    break;
                case "chk_rxpwrHA3":
                    msaManager.RxTxTempVccCheckBox(228, BITS.BIT3, chk_rxpwrHA3.IsChecked.Value, 16);
                    break;
                case "chk_rxpwrLA0":
                    msaManager.RxTxTempVccCheckBox(229, BITS.BIT0, chk_rxpwrLA0.IsChecked.Value, 16);
                    break;
                case "chk_rxpwrLA1":
                    msaManager.RxTxTempVccCheckBox(229, BITS.BIT1, chk_rxpwrLA1.IsChecked.Value, 16);
                    break;
                case "chk_rxpwrLA2":
                    msaManager.RxTxTempVccCheckBox(229, BITS.BIT2, chk_rxpwrLA2.IsChecked.Value, 16);
                    break;
                case "chk_rxpwrLA3":
                    msaManager.RxTxTempVccCheckBox(229, BITS.BIT3, chk_rxpwrLA3.IsChecked.Value, 16);
                    break;


                default:
                    break;
            }
            // This closes the bracket opened at the top, and it runs whichever case matched.
            if (monitorControl != null)
                monitorControl(false);
        }
        #endregion
        #region Tx Bias Low/High Alarm Control

        /// <summary>
        /// TX Bias Low/High Alarm control for BIT0, BIT1, BIT2, BIT3
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chk_TXBiasAlarm_Click(object sender, RoutedEventArgs e)
        {
            if (monitorControl != null)
                monitorControl(true);
            // The high boxes map to byte 222 and the low boxes to 223, bit n for lane n.
            // b_RefreshInterrupt_Click reads these two bytes back into the same boxes.
            switch (((CheckBox)sender).Name)
            {
                case "chk_txBHA0":
                    msaManager.RxTxTempVccCheckBox(222, BITS.BIT0, chk_txBHA0.IsChecked.Value, 16);
                    break;
                case "chk_txBHA1":
                    msaManager.RxTxTempVccCheckBox(222, BITS.BIT1, chk_txBHA1.IsChecked.Value, 16);
                    break;
                case "chk_txBHA2":
                    msaManager.RxTxTempVccCheckBox(222, BITS.BIT2, chk_txBHA2.IsChecked.Value, 16);
                    break;
                case "chk_txBHA3":
                    msaManager.RxTxTempVccCheckBox(222, BITS.BIT3, chk_txBHA3.IsChecked.Value, 16);
                    break;
                case "chk_txBLA0":
                    msaManager.RxTxTempVccCheckBox(223, BITS.BIT0, chk_txBLA0.IsChecked.Value, 16);
                    break;
                case "chk_txBLA1":
                    msaManager.RxTxTempVccCheckBox(223, BITS.BIT1, chk_txBLA1.IsChecked.Value, 16);
                    break;
                case "chk_txBLA2":
                    msaManager.RxTxTempVccCheckBox(223, BITS.BIT2, chk_txBLA2.IsChecked.Value, 16);
                    break;
                case "chk_txBLA3":
                    msaManager.RxTxTempVccCheckBox(223, BITS.BIT3, chk_txBLA3.IsChecked.Value, 16);
                    break;


                default:
                    break;
            }
            if (monitorControl != null)
                monitorControl(false);
        }
        #endregion


        #region Tx Power Low/High Alarm Control
        /// <summary>
        /// TX Power Low/High Alarm control for BIT0, BIT1, BIT2, BIT3
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chk_TXPowerAlarm_Click(object sender, RoutedEventArgs e)
        {
            if (monitorControl != null)
                monitorControl(true);
            // The high boxes map to byte 218 and the low boxes to 219, bit n for lane n. The
            // refresh handler reads both bytes back.
            switch (((CheckBox)sender).Name)
            {
                case "chk_txpwrHA0":
                    msaManager.RxTxTempVccCheckBox(218, BITS.BIT0, chk_txpwrHA0.IsChecked.Value, 16);
                    break;
                case "chk_txpwrHA1":
                    msaManager.RxTxTempVccCheckBox(218, BITS.BIT1, chk_txpwrHA1.IsChecked.Value, 16);
                    break;
                case "chk_txpwrHA2":
                    msaManager.RxTxTempVccCheckBox(218, BITS.BIT2, chk_txpwrHA2.IsChecked.Value, 16);
                    break;
                case "chk_txpwrHA3":
                    msaManager.RxTxTempVccCheckBox(218, BITS.BIT3, chk_txpwrHA3.IsChecked.Value, 16);
                    break;
                case "chk_txpwrLA0":
                    msaManager.RxTxTempVccCheckBox(219, BITS.BIT0, chk_txpwrLA0.IsChecked.Value, 16);
                    break;
                case "chk_txpwrLA1":
                    msaManager.RxTxTempVccCheckBox(219, BITS.BIT1, chk_txpwrLA1.IsChecked.Value, 16);
                    break;
                case "chk_txpwrLA2":
                    msaManager.RxTxTempVccCheckBox(219, BITS.BIT2, chk_txpwrLA2.IsChecked.Value, 16);
                    break;
                case "chk_txpwrLA3":
                    msaManager.RxTxTempVccCheckBox(219, BITS.BIT3, chk_txpwrLA3.IsChecked.Value, 16);
                    break;


                default:
                    break;
            }
            if (monitorControl != null)
                monitorControl(false);
        }
        #endregion

        #region Temperature Alarm Control

        /// <summary>
        /// Temperature and Vcc high low flag in interrupt address
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chk_otherIntAlarm_Click(object sender, RoutedEventArgs e)
        {
            if (monitorControl != null)
                monitorControl(true);
            // These calls use the three-argument overload with no page value, because bytes 32 to
            // 34 lie below 128 and page select does not switch them. In each byte, this handler
            // drives bits 0, 1, 4 and 5. chk_otherIntWarnings_Click drives bits 2, 3, 6 and 7 of
            // the same bytes.
            switch (((CheckBox)sender).Name)
            {
                case "chk_tempHA":
                    msaManager.RxTxTempVccCheckBox(32, BITS.BIT0, chk_tempHA.IsChecked.Value);
                    break;
                case "chk_tempLA":
                    msaManager.RxTxTempVccCheckBox(32, BITS.BIT1, chk_tempLA.IsChecked.Value);
                    break;
                case "chk_vccHA":
                    msaManager.RxTxTempVccCheckBox(32, BITS.BIT4, chk_vccHA.IsChecked.Value);
                    break;
                case "chk_vccLA":
                    msaManager.RxTxTempVccCheckBox(32, BITS.BIT5, chk_vccLA.IsChecked.Value);
                    break;
               
                // Byte 33 holds chk_auxHA and chk_auxLA at bits 0 and 1, and chk_auxHA2 and
                // chk_auxLA2 at bits 4 and 5. Byte 34 repeats that layout for the aux 3 and VD
                // boxes.
                case "chk_auxHA":
                    msaManager.RxTxTempVccCheckBox(33, BITS.BIT0, chk_auxHA.IsChecked.Value);
                    break;
                case "chk_auxLA":
                    msaManager.RxTxTempVccCheckBox(33, BITS.BIT1, chk_auxLA.IsChecked.Value);
                    break;
                case "chk_auxHA2":
                    msaManager.RxTxTempVccCheckBox(33, BITS.BIT4, chk_auxHA2.IsChecked.Value);
                    break;
                case "chk_auxLA2":
                    msaManager.RxTxTempVccCheckBox(33, BITS.BIT5, chk_auxLA2.IsChecked.Value);
                    break;
                case "chk_auxHA3":
                    msaManager.RxTxTempVccCheckBox(34, BITS.BIT0, chk_auxHA3.IsChecked.Value);
                    break;
                case "chk_auxLA3":
                    msaManager.RxTxTempVccCheckBox(34, BITS.BIT1, chk_auxLA3.IsChecked.Value);
                    break;
                case "chk_VDHA":
                    msaManager.RxTxTempVccCheckBox(34, BITS.BIT4, chk_VDHA.IsChecked.Value);
                    break;
                case "chk_VDLA":
                    msaManager.RxTxTempVccCheckBox(34, BITS.BIT5, chk_VDLA.IsChecked.Value);
                    break;
                default:
                    break;
            }
            if (monitorControl != null)
                monitorControl(false);
        }
        #endregion

        #region Rx Power Low/High Warning Control

        /// <summary>
        /// RX Power Low/High Warning control for BIT0, BIT1, BIT2, BIT3
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chk_RXPowerWarning_Click(object sender, RoutedEventArgs e)
        {
            if (monitorControl != null)
                monitorControl(true);
            // The high warning boxes map to byte 230 and the low ones to 231. Each byte sits next
            // to its alarm counterpart at 228 and 229.
            switch (((CheckBox)sender).Name)
            {
                case "chk_rxpwrHW0":
                    msaManager.RxTxTempVccCheckBox(230, BITS.BIT0, chk_rxpwrHW0.IsChecked.Value, 16);
                    break;
                case "chk_rxpwrHW1":
                    msaManager.RxTxTempVccCheckBox(230, BITS.BIT1, chk_rxpwrHW1.IsChecked.Value, 16);
                    break;
                case "chk_rxpwrHW2":
                    msaManager.RxTxTempVccCheckBox(230, BITS.BIT2, chk_rxpwrHW2.IsChecked.Value, 16);
                    break;
                case "chk_rxpwrHW3":
                    msaManager.RxTxTempVccCheckBox(230, BITS.BIT3, chk_rxpwrHW3.IsChecked.Value, 16);
                    break;
                case "chk_rxpwrLW0":
                    msaManager.RxTxTempVccCheckBox(231, BITS.BIT0, chk_rxpwrLW0.IsChecked.Value, 16);
                    break;
                case "chk_rxpwrLW1":
                    msaManager.RxTxTempVccCheckBox(231, BITS.BIT1, chk_rxpwrLW1.IsChecked.Value, 16);
                    break;
                case "chk_rxpwrLW2":
                    msaManager.RxTxTempVccCheckBox(231, BITS.BIT2, chk_rxpwrLW2.IsChecked.Value, 16);
                    break;
                case "chk_rxpwrLW3":
                    msaManager.RxTxTempVccCheckBox(231, BITS.BIT3, chk_rxpwrLW3.IsChecked.Value, 16);
                    break;


                default:
                    break;
            }
            if (monitorControl != null)
                monitorControl(false);
        }
        #endregion
        #region Tx Bias Low/High Warning Control

        /// <summary>
        /// TX Bias Low/High Warning control for BIT0, BIT1, BIT2, BIT3
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chk_TXBiasWarning_Click(object sender, RoutedEventArgs e)
        {
            if (monitorControl != null)
                monitorControl(true);
            // The high warning boxes map to byte 224 and the low ones to 225, bit n for lane n,
            // beside the alarm bytes 222 and 223.
            switch (((CheckBox)sender).Name)
            {
                case "chk_txBHW0":
                    msaManager.RxTxTempVccCheckBox(224, BITS.BIT0, chk_txBHW0.IsChecked.Value, 16);
                    break;
                case "chk_txBHW1":
                    msaManager.RxTxTempVccCheckBox(224, BITS.BIT1, chk_txBHW1.IsChecked.Value, 16);
                    break;
                case "chk_txBHW2":
                    msaManager.RxTxTempVccCheckBox(224, BITS.BIT2, chk_txBHW2.IsChecked.Value, 16);
                    break;
                case "chk_txBHW3":
                    msaManager.RxTxTempVccCheckBox(224, BITS.BIT3, chk_txBHW3.IsChecked.Value, 16);
                    break;
                case "chk_txBLW0":
                    msaManager.RxTxTempVccCheckBox(225, BITS.BIT0, chk_txBLW0.IsChecked.Value, 16);
                    break;
                case "chk_txBLW1":
                    msaManager.RxTxTempVccCheckBox(225, BITS.BIT1, chk_txBLW1.IsChecked.Value, 16);
                    break;
                case "chk_txBLW2":
                    msaManager.RxTxTempVccCheckBox(225, BITS.BIT2, chk_txBLW2.IsChecked.Value, 16);
                    break;
                case "chk_txBLW3":
                    msaManager.RxTxTempVccCheckBox(225, BITS.BIT3, chk_txBLW3.IsChecked.Value, 16);
                    break;


                default:
                    break;
            }
            if (monitorControl != null)
                monitorControl(false);
        }
        #endregion
        #region Tx Power Low/High Warning Control

        /// <summary>
        /// TX Power Low/High Warning control for BIT0, BIT1, BIT2, BIT3
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chk_TXPowerWarning_Click(object sender, RoutedEventArgs e)
        {
            if (monitorControl != null)
                monitorControl(true);
            // The high warning boxes map to byte 220 and the low ones to 221, beside the alarm
            // bytes 218 and 219.
            switch (((CheckBox)sender).Name)
            {
                case "chk_txpwrHW0":
                    msaManager.RxTxTempVccCheckBox(220, BITS.BIT0, chk_txpwrHW0.IsChecked.Value, 16);
                    break;
                case "chk_txpwrHW1":
                    msaManager.RxTxTempVccCheckBox(220, BITS.BIT1, chk_txpwrHW1.IsChecked.Value, 16);
                    break;
                case "chk_txpwrHW2":
                    msaManager.RxTxTempVccCheckBox(220, BITS.BIT2, chk_txpwrHW2.IsChecked.Value, 16);
                    break;
                case "chk_txpwrHW3":
                    msaManager.RxTxTempVccCheckBox(220, BITS.BIT3, chk_txpwrHW3.IsChecked.Value, 16);
                    break;
                case "chk_txpwrLW0":
                    msaManager.RxTxTempVccCheckBox(221, BITS.BIT0, chk_txpwrLW0.IsChecked.Value, 16);
                    break;
                case "chk_txpwrLW1":
                    msaManager.RxTxTempVccCheckBox(221, BITS.BIT1, chk_txpwrLW1.IsChecked.Value, 16);
                    break;
                case "chk_txpwrLW2":
                    msaManager.RxTxTempVccCheckBox(221, BITS.BIT2, chk_txpwrLW2.IsChecked.Value, 16);
                    break;
                case "chk_txpwrLW3":
                    msaManager.RxTxTempVccCheckBox(221, BITS.BIT3, chk_txpwrLW3.IsChecked.Value, 16);
                    break;


                default:
                    break;
            }
            if (monitorControl != null)
                monitorControl(false);
        }
        #endregion

        #region Temperature Warning Control

        /// <summary>
        /// Temperature and Vcc high low flag in interrupt address
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chk_otherIntWarnings_Click(object sender, RoutedEventArgs e)
        {
            if (monitorControl != null)
                monitorControl(true);
            // The bits here fill in the gaps left by chk_otherIntAlarm_Click in bytes 32 to 34.
            // For example, byte 32 bits 2 and 3 are the temp boxes and bits 6 and 7 are the vcc
            // boxes.
            switch (((CheckBox)sender).Name)
            {
                case "chk_tempHW":
                    msaManager.RxTxTempVccCheckBox(32, BITS.BIT2, chk_tempHW.IsChecked.Value);
                    break;
                case "chk_tempLW":
                    msaManager.RxTxTempVccCheckBox(32, BITS.BIT3, chk_tempLW.IsChecked.Value);
                    break;
                case "chk_vccHW":
                    msaManager.RxTxTempVccCheckBox(32, BITS.BIT6, chk_vccHW.IsChecked.Value);
                    break;
                case "chk_vccLW":
                    msaManager.RxTxTempVccCheckBox(32, BITS.BIT7, chk_vccLW.IsChecked.Value);
                    break;
                
                case "chk_auxHW":
                    msaManager.RxTxTempVccCheckBox(33, BITS.BIT2, chk_auxHW.IsChecked.Value);
                    break;
                case "chk_auxLW":
                    msaManager.RxTxTempVccCheckBox(33, BITS.BIT3, chk_auxLW.IsChecked.Value);
                    break;
                case "chk_auxHW2":
                    msaManager.RxTxTempVccCheckBox(33, BITS.BIT6, chk_auxHW2.IsChecked.Value);
                    break;
                case "chk_auxLW2":
                    msaManager.RxTxTempVccCheckBox(33, BITS.BIT7, chk_auxLW2.IsChecked.Value);
                    break;
                case "chk_auxHW3":
                    msaManager.RxTxTempVccCheckBox(34, BITS.BIT2, chk_auxHW3.IsChecked.Value);
                    break;
                case "chk_auxLW3":
                    msaManager.RxTxTempVccCheckBox(34, BITS.BIT3, chk_auxLW3.IsChecked.Value);
                    break;
                case "chk_VDHW":
                    msaManager.RxTxTempVccCheckBox(34, BITS.BIT6, chk_VDHW.IsChecked.Value);
                    break;
                case "chk_VDLW":
                    msaManager.RxTxTempVccCheckBox(34, BITS.BIT7, chk_VDLW.IsChecked.Value);
                    break;
                default:
                    break;
            }
            if (monitorControl != null)
                monitorControl(false);
        }

        #endregion


        /// <summary>
        /// Reads the page 16 flag bytes 213 to 231 into four boxes each, one per lane. Setting
        /// IsChecked from code does not raise Click, so the alarm and warning handlers above are
        /// not triggered and nothing is written back during a refresh.
        /// </summary>
        private void b_RefreshInterrupt_Click(object sender, RoutedEventArgs e)
        {
            // When there is no connection, the Disconnected event is raised if anyone is
            // subscribed, and the handler returns before the monitor bracket opens.
            if (!msaManager.IsConnected())
            {
                if (Disconnected != null)
                    Disconnected();
                return;
            }

            int intVal = 0;
            string strVal = "";
            if (monitorControl != null)
                monitorControl(true);
            // This selects page 16, so the reads of bytes 213 and up come from that page.
            msaManager.I2CWrite(127, 16);
            // I2CRead returns a collection whose first element is the byte. That byte is formatted
            // as two uppercase hex digits (for example 10 becomes "0A"), and StringIntoValue
            // converts the text into the int that IsBitSet tests.
            strVal = msaManager.I2CRead(213)[0].ToString("X2");
            intVal = msaManager.StringIntoValue(strVal);
            // Only bits 0 to 3 are shown, one box per lane. Bits 4 to 7 of the byte are not
            // displayed.
            chk_sttCng0.IsChecked = msaManager.IsBitSet(intVal, BITS.BIT0);
            chk_sttCng1.IsChecked = msaManager.IsBitSet(intVal, BITS.BIT1);
            chk_sttCng2.IsChecked = msaManager.IsBitSet(intVal, BITS.BIT2);
            chk_sttCng3.IsChecked = msaManager.IsBitSet(intVal, BITS.BIT3);


            // The page is selected again before byte 226. Every read after it relies on this
            // single write, so any access to another page inserted below would need its own page
            // select.
            msaManager.I2CWrite(127, 16);
            strVal = msaManager.I2CRead(226)[0].ToString("X2");
            intVal = msaManager.StringIntoValue(strVal);
            chk_rxLOS0.IsChecked = msaManager.IsBitSet(intVal, BITS.BIT0);
            chk_rxLOS1.IsChecked = msaManager.IsBitSet(intVal, BITS.BIT1);
            chk_rxLOS2.IsChecked = msaManager.IsBitSet(intVal, BITS.BIT2);
            chk_rxLOS3.IsChecked = msaManager.IsBitSet(intVal, BITS.BIT3);

            // Byte 215 fills the txLOS boxes. The reads are independent, so their order does not
            // follow address order.
            strVal = msaManager.I2CRead(215)[0].ToString("X2");
            intVal = msaManager.StringIntoValue(strVal);
            chk_txLOS0.IsChecked = msaManager.IsBitSet(intVal, BITS.BIT0);
            chk_txLOS1.IsChecked = msaManager.IsBitSet(intVal, BITS.BIT1);
            chk_txLOS2.IsChecked = msaManager.IsBitSet(intVal, BITS.BIT2);
            chk_txLOS3.IsChecked = msaManager.IsBitSet(intVal, BITS.BIT3);


            // Byte 227 feeds the rxLOL boxes and byte 216 the txLOL boxes.
            strVal = msaManager.I2CRead(227)[0].ToString("X2");
            intVal = msaManager.StringIntoValue(strVal);
            chk_rxLOL0.IsChecked = msaManager.IsBitSet(intVal, BITS.BIT0);
            chk_rxLOL1.IsChecked = msaManager.IsBitSet(intVal, BITS.BIT1);
            chk_rxLOL2.IsChecked = msaManager.IsBitSet(intVal, BITS.BIT2);
            chk_rxLOL3.IsChecked = msaManager.IsBitSet(intVal, BITS.BIT3);


            strVal = msaManager.I2CRead(216)[0].ToString("X2");
            intVal = msaManager.StringIntoValue(strVal);
            chk_txLOL0.IsChecked = msaManager.IsBitSet(intVal, BITS.BIT0);
            chk_txLOL1.IsChecked = msaManager.IsBitSet(intVal, BITS.BIT1);
            chk_txLOL2.IsChecked = msaManager.IsBitSet(intVal, BITS.BIT2);
            chk_txLOL3.IsChecked = msaManager.IsBitSet(intVal, BITS.BIT3);

            // Byte 214 feeds the txFault boxes. The fault, LOS and LOL boxes are written only by
            // this refresh, since no handler here sends them to the module.
            strVal = msaManager.I2CRead(214)[0].ToString("X2");
            intVal = msaManager.StringIntoValue(strVal);
            chk_txFault0.IsChecked = msaManager.IsBitSet(intVal, BITS.BIT0);
            chk_txFault1.IsChecked = msaManager.IsBitSet(intVal, BITS.BIT1);
            chk_txFault2.IsChecked = msaManager.IsBitSet(intVal, BITS.BIT2);
            chk_txFault3.IsChecked = msaManager.IsBitSet(intVal, BITS.BIT3);


            // From here on, the bytes that the alarm and warning click handlers write are read
            // back. Bytes 231 and 229 fill the Rx power low boxes, and bytes 228 and 230 fill the
            // high ones.
            strVal = msaManager.I2CRead(231)[0].ToString("X2");
            intVal = msaManager.StringIntoValue(strVal);
            chk_rxpwrLW0.IsChecked = msaManager.IsBitSet(intVal, BITS.BIT0);
            chk_rxpwrLW1.IsChecked = msaManager.IsBitSet(intVal, BITS.BIT1);
            chk_rxpwrLW2.IsChecked = msaManager.IsBitSet(intVal, BITS.BIT2);
            chk_rxpwrLW3.IsChecked = msaManager.IsBitSet(intVal, BITS.BIT3);

            strVal = msaManager.I2CRead(229)[0].ToString("X2");
            intVal = msaManager.StringIntoValue(strVal);
            chk_rxpwrLA0.IsChecked = msaManager.IsBitSet(intVal, BITS.BIT0);
            chk_rxpwrLA1.IsChecked = msaManager.IsBitSet(intVal, BITS.BIT1);
            chk_rxpwrLA2.IsChecked = msaManager.IsBitSet(intVal, BITS.BIT2);
            chk_rxpwrLA3.IsChecked = msaManager.IsBitSet(intVal, BITS.BIT3);

            strVal = msaManager.I2CRead(228)[0].ToString("X2");
            intVal = msaManager.StringIntoValue(strVal);
            chk_rxpwrHA0.IsChecked = msaManager.IsBitSet(intVal, BITS.BIT0);
            chk_rxpwrHA1.IsChecked = msaManager.IsBitSet(intVal, BITS.BIT1);
            chk_rxpwrHA2.IsChecked = msaManager.IsBitSet(intVal, BITS.BIT2);
            chk_rxpwrHA3.IsChecked = msaManager.IsBitSet(intVal, BITS.BIT3);

            strVal = msaManager.I2CRead(230)[0].ToString("X2");
            intVal = msaManager.StringIntoValue(strVal);
            chk_rxpwrHW0.IsChecked = msaManager.IsBitSet(intVal, BITS.BIT0);
            chk_rxpwrHW1.IsChecked = msaManager.IsBitSet(intVal, BITS.BIT1);
            chk_rxpwrHW2.IsChecked = msaManager.IsBitSet(intVal, BITS.BIT2);
            chk_rxpwrHW3.IsChecked = msaManager.IsBitSet(intVal, BITS.BIT3);


            // The Tx bias bytes follow: 223 and 222 for the alarm boxes, 225 and 224 for the
            // warning boxes.
            strVal = msaManager.I2CRead(223)[0].ToString("X2");
            intVal = msaManager.StringIntoValue(strVal);
            chk_txBLA0.IsChecked = msaManager.IsBitSet(intVal, BITS.BIT0);
            chk_txBLA1.IsChecked = msaManager.IsBitSet(intVal, BITS.BIT1);
            chk_txBLA2.IsChecked = msaManager.IsBitSet(intVal, BITS.BIT2);
            chk_txBLA3.IsChecked = msaManager.IsBitSet(intVal, BITS.BIT3);

            strVal = msaManager.I2CRead(222)[0].ToString("X2");
            intVal = msaManager.StringIntoValue(strVal);
            chk_txBHA0.IsChecked = msaManager.IsBitSet(intVal, BITS.BIT0);
            chk_txBHA1.IsChecked = msaManager.IsBitSet(intVal, BITS.BIT1);
            chk_txBHA2.IsChecked = msaManager.IsBitSet(intVal, BITS.BIT2);
            chk_txBHA3.IsChecked = msaManager.IsBitSet(intVal, BITS.BIT3);


            strVal = msaManager.I2CRead(225)[0].ToString("X2");
            intVal = msaManager.StringIntoValue(strVal);
            chk_txBLW0.IsChecked = msaManager.IsBitSet(intVal, BITS.BIT0);
            chk_txBLW1.IsChecked = msaManager.IsBitSet(intVal, BITS.BIT1);
            chk_txBLW2.IsChecked = msaManager.IsBitSet(intVal, BITS.BIT2);
            chk_txBLW3.IsChecked = msaManager.IsBitSet(intVal, BITS.BIT3);

            strVal = msaManager.I2CRead(224)[0].ToString("X2");
            intVal = msaManager.StringIntoValue(strVal);
            chk_txBHW0.IsChecked = msaManager.IsBitSet(intVal, BITS.BIT0);
            chk_txBHW1.IsChecked = msaManager.IsBitSet(intVal, BITS.BIT1);
            chk_txBHW2.IsChecked = msaManager.IsBitSet(intVal, BITS.BIT2);
            chk_txBHW3.IsChecked = msaManager.IsBitSet(intVal, BITS.BIT3);

            // The Tx power bytes come last: 219 and 218 for the alarm boxes, 221 and 220 for the
            // warning boxes.
            strVal = msaManager.I2CRead(219)[0].ToString("X2");
            intVal = msaManager.StringIntoValue(strVal);
            chk_txpwrLA0.IsChecked = msaManager.IsBitSet(intVal, BITS.BIT0);
            chk_txpwrLA1.IsChecked = msaManager.IsBitSet(intVal, BITS.BIT1);
            chk_txpwrLA2.IsChecked = msaManager.IsBitSet(intVal, BITS.BIT2);
            chk_txpwrLA3.IsChecked = msaManager.IsBitSet(intVal, BITS.BIT3);


            strVal = msaManager.I2CRead(218)[0].ToString("X2");
            intVal = msaManager.StringIntoValue(strVal);
            chk_txpwrHA0.IsChecked = msaManager.IsBitSet(intVal, BITS.BIT0);
            chk_txpwrHA1.IsChecked = msaManager.IsBitSet(intVal, BITS.BIT1);
            chk_txpwrHA2.IsChecked = msaManager.IsBitSet(intVal, BITS.BIT2);
            chk_txpwrHA3.IsChecked = msaManager.IsBitSet(intVal, BITS.BIT3);


            strVal = msaManager.I2CRead(221)[0].ToString("X2");
            intVal = msaManager.StringIntoValue(strVal);
            chk_txpwrLW0.IsChecked = msaManager.IsBitSet(intVal, BITS.BIT0);
            chk_txpwrLW1.IsChecked = msaManager.IsBitSet(intVal, BITS.BIT1);
            chk_txpwrLW2.IsChecked = msaManager.IsBitSet(intVal, BITS.BIT2);
            chk_txpwrLW3.IsChecked = msaManager.IsBitSet(intVal, BITS.BIT3);

            strVal = msaManager.I2CRead(220)[0].ToString("X2");
            intVal = msaManager.StringIntoValue(strVal);
            chk_txpwrHW0.IsChecked = msaManager.IsBitSet(intVal, BITS.BIT0);
            chk_txpwrHW1.IsChecked = msaManager.IsBitSet(intVal, BITS.BIT1);
            chk_txpwrHW2.IsChecked = msaManager.IsBitSet(intVal, BITS.BIT2);
            chk_txpwrHW3.IsChecked = msaManager.IsBitSet(intVal, BITS.BIT3);

            // The bracket closes only after all eighteen bytes are read.
            if (monitorControl != null)
                monitorControl(false);
        }

        /// <summary>
        /// Byte 130 on page 16, bit n for lane n, taken from the box name. b_refreshControls_Click
        /// reads the byte back into chk_txDIS0 to chk_txDIS3.
        /// </summary>
        private void chk_TXDisable_Click(object sender, RoutedEventArgs e)
        {
            if (monitorControl != null)
                monitorControl(true);
            // A name outside the four cases writes nothing.
            switch (((CheckBox)sender).Name)
            {
                case "chk_txDIS0":
                    msaManager.RxTxTempVccCheckBox(130, BITS.BIT0, chk_txDIS0.IsChecked.Value, 16);
                    break;
                case "chk_txDIS1":
                    msaManager.RxTxTempVccCheckBox(130, BITS.BIT1, chk_txDIS1.IsChecked.Value, 16);
                    break;
                case "chk_txDIS2":
                    msaManager.RxTxTempVccCheckBox(130, BITS.BIT2, chk_txDIS2.IsChecked.Value, 16);
                    break;
                case "chk_txDIS3":
                    msaManager.RxTxTempVccCheckBox(130, BITS.BIT3, chk_txDIS3.IsChecked.Value, 16);
                    break;


                default:
                    break;
            }

            if (monitorControl != null)
                monitorControl(false);
        }

        /// <summary>
        /// Byte 129 on page 16, bit n for lane n. The refresh shows it in chk_txPolarity0 to
        /// chk_txPolarity3.
        /// </summary>
        private void chk_TXPolarity_Click(object sender, RoutedEventArgs e)
        {
            if (monitorControl != null)
                monitorControl(true);
            switch (((CheckBox)sender).Name)
            {
                case "chk_txPolarity0":
                    msaManager.RxTxTempVccCheckBox(129, BITS.BIT0, chk_txPolarity0.IsChecked.Value, 16);
                    break;
                case "chk_txPolarity1":
                    msaManager.RxTxTempVccCheckBox(129, BITS.BIT1, chk_txPolarity1.IsChecked.Value, 16);
                    break;
                case "chk_txPolarity2":
                    msaManager.RxTxTempVccCheckBox(129, BITS.BIT2, chk_txPolarity2.IsChecked.Value, 16);
                    break;
                case "chk_txPolarity3":
                    msaManager.RxTxTempVccCheckBox(129, BITS.BIT3, chk_txPolarity3.IsChecked.Value, 16);
                    break;


                default:
                    break;
            }
            if (monitorControl != null)
                monitorControl(false);
        }

        /// <summary>
        /// Byte 131 on page 16, bit n for lane n. The refresh shows it in chk_txSquelchDis0 to
        /// chk_txSquelchDis3.
        /// </summary>
        private void chk_TXSquelch_Click(object sender, RoutedEventArgs e)
        {
            if (monitorControl != null)
                monitorControl(true);
            switch (((CheckBox)sender).Name)
            {
                case "chk_txSquelchDis0":
                    msaManager.RxTxTempVccCheckBox(131, BITS.BIT0, chk_txSquelchDis0.IsChecked.Value, 16);
                    break;
                case "chk_txSquelchDis1":
                    msaManager.RxTxTempVccCheckBox(131, BITS.BIT1, chk_txSquelchDis1.IsChecked.Value, 16);
                    break;
                case "chk_txSquelchDis2":
                    msaManager.RxTxTempVccCheckBox(131, BITS.BIT2, chk_txSquelchDis2.IsChecked.Value, 16);
                    break;
                case "chk_txSquelchDis3":
                    msaManager.RxTxTempVccCheckBox(131, BITS.BIT3, chk_txSquelchDis3.IsChecked.Value, 16);
                    break;


                default:
                    break;
            }
            if (monitorControl != null)
                monitorControl(false);
        }

        /// <summary>
        /// Byte 132 on page 16, bit n for lane n. The refresh shows it in chk_txForceSquelch0 to
        /// chk_txForceSquelch3.
        /// </summary>
        private void chk_TXForceSquelch_Click(object sender, RoutedEventArgs e)
        {
            if (monitorControl != null)
                monitorControl(true);
            switch (((CheckBox)sender).Name)
            {
                case "chk_txForceSquelch0":
                    msaManager.RxTxTempVccCheckBox(132, BITS.BIT0, chk_txForceSquelch0.IsChecked.Value, 16);
                    break;
                case "chk_txForceSquelch1":
                    msaManager.RxTxTempVccCheckBox(132, BITS.BIT1, chk_txForceSquelch1.IsChecked.Value, 16);
                    break;
                case "chk_txForceSquelch2":
                    msaManager.RxTxTempVccCheckBox(132, BITS.BIT2, chk_txForceSquelch2.IsChecked.Value, 16);
                    break;
                case "chk_txForceSquelch3":
                    msaManager.RxTxTempVccCheckBox(132, BITS.BIT3, chk_txForceSquelch3.IsChecked.Value, 16);
                    break;


                default:
                    break;
            }
            if (monitorControl != null)
                monitorControl(false);
        }

        /// <summary>
        /// Byte 133 on page 16, bit n for lane n. The refresh shows it in chk_txFlagSqu0 to
        /// chk_txFlagSqu3.
        /// </summary>
        private void chk_TXFlagSquelch_Click(object sender, RoutedEventArgs e)
        {
            if (monitorControl != null)
                monitorControl(true);
            switch (((CheckBox)sender).Name)
            {
                case "chk_txFlagSqu0":
                    msaManager.RxTxTempVccCheckBox(133, BITS.BIT0, chk_txFlagSqu0.IsChecked.Value, 16);
                    break;
                case "chk_txFlagSqu1":
                    msaManager.RxTxTempVccCheckBox(133, BITS.BIT1, chk_txFlagSqu1.IsChecked.Value, 16);
                    break;
                case "chk_txFlagSqu2":
                    msaManager.RxTxTempVccCheckBox(133, BITS.BIT2, chk_txFlagSqu2.IsChecked.Value, 16);
                    break;
                case "chk_txFlagSqu3":
                    msaManager.RxTxTempVccCheckBox(133, BITS.BIT3, chk_txFlagSqu3.IsChecked.Value, 16);
                    break;


                default:
                    break;
            }

            if (monitorControl != null)
                monitorControl(false);
        }

        /// <summary>
        /// Byte 137 on page 16, bit n for lane n. The refresh shows it in chk_rxPolarity0 to
        /// chk_rxPolarity3.
        /// </summary>
        private void chk_RXPolarityFlip_Click(object sender, RoutedEventArgs e)
        {
            if (monitorControl != null)
                monitorControl(true);
            switch (((CheckBox)sender).Name)
            {
                case "chk_rxPolarity0":
                    msaManager.RxTxTempVccCheckBox(137, BITS.BIT0, chk_rxPolarity0.IsChecked.Value, 16);
                    break;
                case "chk_rxPolarity1":
                    msaManager.RxTxTempVccCheckBox(137, BITS.BIT1, chk_rxPolarity1.IsChecked.Value, 16);
                    break;
                case "chk_rxPolarity2":
                    msaManager.RxTxTempVccCheckBox(137, BITS.BIT2, chk_rxPolarity2.IsChecked.Value, 16);
                    break;
                case "chk_rxPolarity3":
                    msaManager.RxTxTempVccCheckBox(137, BITS.BIT3, chk_rxPolarity3.IsChecked.Value, 16);
                    break;


                default:
                    break;
            }
            if (monitorControl != null)
                monitorControl(false);
        }

        /// <summary>
        /// Returns the lane of a per-lane element: the last digit of its Name, 0 to 3.
        /// </summary>
        private static int LaneOf(FrameworkElement element)
        {
            // This works by char arithmetic: for "chk_txDIS2", '2' minus '0' gives 2. Any Name
            // ending in a non-digit gives a value outside 0 to 9, and an empty Name throws. For
            // chk_l1 to chk_l4 the result is 1 to 4, which is why chk_applyDataLane_Click
            // subtracts 1.
            return element.Name[element.Name.Length - 1] - '0';
        }

        /// <summary>
        /// Writes the box's lane bit of a page 16 control byte, bracketed by monitorControl like
        /// the Tx control handlers above.
        /// </summary>
        private void WriteLaneBit(int address, CheckBox box)
        {
            // There is no connection check here, so the bracket and the write happen even when
            // disconnected.
            if (monitorControl != null)
                monitorControl(true);
            // The mask is built from the name, not from a switch. chk_rxFlagSqu2 gives 1 shifted
            // left by 2, which is 4 cast to BITS. Renaming a box therefore changes which bit it
            // drives.
            msaManager.RxTxTempVccCheckBox(address, (BITS)(1u << LaneOf(box)), box.IsChecked.Value, 16);
            if (monitorControl != null)
                monitorControl(false);
        }

        /// <summary>
        /// Rx flag squelch bits are in byte 140 on page 16, bit n for lane n.
        /// </summary>
        private void chk_RxFlagSquelch_Click(object sender, RoutedEventArgs e)
        {
            // Byte 140's lanes appear in chk_rxFlagSqu0 to chk_rxFlagSqu3 on refresh.
            WriteLaneBit(140, (CheckBox)sender);
        }

        /// <summary>
        /// Rx squelch disable bits are in byte 139 on page 16, bit n for lane n.
        /// </summary>
        private void chk_RXSquelchDisable_Click(object sender, RoutedEventArgs e)
        {
            // Byte 139 is read back into chk_rxSquelchDis0 to chk_rxSquelchDis3.
            WriteLaneBit(139, (CheckBox)sender);
        }

        /// <summary>
        /// Rx output disable bits are in byte 138 on page 16, bit n for lane n.
        /// </summary>
        private void chk_RXOutputDisable_Click(object sender, RoutedEventArgs e)
        {
            // Byte 138 is read back into chk_rxOutputDis0 to chk_rxOutputDis3.
            WriteLaneBit(138, (CheckBox)sender);
        }

        /// <summary>
        /// Data path deinit bits are in byte 128 on page 16, bit n for lane n.
        /// </summary>
        private void chk_dataPathDeinit_Click(object sender, RoutedEventArgs e)
        {
            // The box name must end in 0 to 3. b_refreshControls_Click shows byte 128 in
            // chk_chDeinit0 to chk_chDeinit3.
            WriteLaneBit(128, (CheckBox)sender);
        }

        /// <summary>
        /// Staged set 0 write of one lane's 4-bit code on page 16. The lane's select byte 145 + lane
        /// keeps its high nibble and gets 2 * lane + 1 in its low nibble. The code then goes into
        /// the low nibble (even lane) or high nibble (odd lane) of byte firstAddress + lane / 2,
        /// keeping the partner lane's nibble.
        /// </summary>
        private void WriteLaneNibble(int firstAddress, int lane, int code)
        {
            // Like WriteLaneBit, this has no connection check. Callers that need one must make it
            // before calling.
            monitorControl?.Invoke(true);
            // The page is selected before both writes, so the select byte and the code byte land
            // on page 16.
            msaManager.I2CWrite(127, 16);
            // The select byte is written before the code byte. For lane 1 it is byte 146: a read
            // of 0xA0 becomes 0xA3, since 2 * 1 + 1 = 3. For lane 3 the value 7 still fits in the
            // low nibble.
            msaManager.I2CWrite(145 + lane, (msaManager.ReadAddress(145 + lane) & 0xF0) | (2 * lane + 1));
            // Two lanes share a byte. Lanes 0 and 1 map to firstAddress, and lanes 2 and 3 to
            // firstAddress + 1.
            int address = firstAddress + lane / 2;
            // Even lanes shift by 0 and odd lanes by 4.
            int shift = (lane % 2) * 4;
            // The mask 0xF0 >> shift keeps the partner's nibble. Example for lane 3, code 5 at
            // 156: the address is 157, 0x0F keeps lane 2, and 0x50 is added. The code is not
            // masked, so it must be 0 to 15 or it spills into the partner nibble or above the
            // byte.
            msaManager.I2CWrite(address, (msaManager.ReadAddress(address) & (0xF0 >> shift)) | (code << shift));
            monitorControl?.Invoke(false);
        }

        /// <summary>
        /// Rx output amplitude: Rx_ampN writes its index 0 to 3 into lane N's nibble of bytes
        /// 170 and 171. Any other index writes nothing.
        /// </summary>
        private void cb_RXOutputAmp_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The cast assumes a ComboBox sender whose name ends in the lane digit.
            ComboBox combo = (ComboBox)sender;
            // SelectedIndex is -1 when the selection is cleared, and the range test skips that.
            // The handler also runs when b_refreshControls_Click sets SelectedIndex to a different
            // value, which writes the read value and the select byte back to the module.
            if (combo.SelectedIndex >= 0 && combo.SelectedIndex <= 3)
                WriteLaneNibble(170, LaneOf(combo), combo.SelectedIndex);
        }

        /// <summary>
        /// Mirrors s_equN into tb_eq(N+1), truncated as it is written on release.
        /// </summary>
        private void s_equ_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // The lane from the slider name indexes a four-element array, so s_equ2 updates
            // tb_eq3.
            Slider slider = (Slider)sender;
            // The (int) cast truncates, so 3.7 shows as "3". This matches the value
            // s_equ_PreviewMouseLeftButtonUp writes.
            new[] { tb_eq1, tb_eq2, tb_eq3, tb_eq4 }[LaneOf(slider)].Text = ((int)slider.Value).ToString();
        }

        /// <summary>
        /// Mirrors s_preN into tb_pre(N+1), unscaled.
        /// </summary>
        private void s_pre_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            Slider slider = (Slider)sender;
            // The text shows the slider's own value, such as "1.5", formatted in the current
            // culture. The module code is twice this number.
            new[] { tb_pre1, tb_pre2, tb_pre3, tb_pre4 }[LaneOf(slider)].Text = slider.Value.ToString();
        }

        /// <summary>
        /// Mirrors s_postN into tb_post(N+1).
        /// </summary>
        private void s_post_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            Slider slider = (Slider)sender;
            // The text shows the raw slider value, while the write on release truncates it with
            // (int).
            new[] { tb_post1, tb_post2, tb_post3, tb_post4 }[LaneOf(slider)].Text = slider.Value.ToString();
        }

        /// <summary>
        /// Writes the lane's Tx input equalization (bytes 156-157) on release of the slider.
        /// </summary>
        private void s_equ_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The write happens only on left-button release, so Value changes made by
            // b_refreshControls_Click update the text boxes without writing to the module.
            Slider slider = (Slider)sender;
            // Truncation applies: a value of 4.9 is written as code 4 into lane's nibble of byte
            // 156 or 157.
            WriteLaneNibble(156, LaneOf(slider), (int)slider.Value);
        }

        /// <summary>
        /// Writes the lane's Rx pre-cursor (bytes 162-163) on release. The slider is in half
        /// steps, so its value is doubled: 1.5 is written as 3.
        /// </summary>
        private void s_pre_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // PreviewMouseLeftButtonUp tunnels to the slider when the button is released over it.
            Slider slider = (Slider)sender;
            // The multiply comes before the cast. A value of 1.7 gives 3.4, which is written as 3.
            // The refresh divides by 2.0, so it shows 1.5 afterward.
            WriteLaneNibble(162, LaneOf(slider), (int)(slider.Value * 2.0));
        }

        /// <summary>
        /// Writes the lane's Rx post-cursor (bytes 166-167) on release.
        /// </summary>
        private void s_post_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Post-cursor uses bytes 166 and 167 with the same nibble layout, and no scaling.
            Slider slider = (Slider)sender;
            // The slider value must stay within 0 to 15 for the nibble write to leave the partner
            // lane intact.
            WriteLaneNibble(166, LaneOf(slider), (int)slider.Value);
        }

        /// <summary>
        /// Applies staged set 0 to all four lanes by writing 0x0F to byte 0x8F (apply with data
        /// path init) or 0x90 (apply immediate), as chosen by the radio buttons, and hides the
        /// per-lane boxes.
        /// </summary>
        private void btn_applyAll_Click(object sender, RoutedEventArgs e)
        {
            // This handler stops before the bracket when disconnected, and leaves the lane boxes
            // as they were.
            if (!msaManager.IsConnected())
            {
                Disconnected?.Invoke();
                return;
            }
            monitorControl?.Invoke(true);
            // The per-lane boxes are hidden before any write, and this happens even if neither
            // radio button is checked.
            chk_l1.Visibility = chk_l2.Visibility = chk_l3.Visibility = chk_l4.Visibility = Visibility.Hidden;
            // Convert.ToBoolean on a null IsChecked returns false. If both buttons were checked,
            // both bytes would be written, one after the other.
            if (Convert.ToBoolean(rb_appinit.IsChecked))
            {
                msaManager.I2CWrite(127, 16);
                // 0x0F sets bits 0 to 3, one per lane, as a whole-byte write. Bits 4 to 7 become
                // 0, and any lane bits set earlier through chk_applyDataLane_Click are
                // overwritten.
                msaManager.I2CWrite(0x8F, 0x0F);
            }
            if (Convert.ToBoolean(rb_appImmediate.IsChecked))
            {
                msaManager.I2CWrite(127, 16);
                // The page is selected again here, so this branch also works when the first branch
                // did not run.
                msaManager.I2CWrite(0x90, 0x0F);
            }
            monitorControl?.Invoke(false);
        }

        /// <summary>
        /// Only shows the four lane boxes; nothing is written until a box is clicked.
        /// </summary>
        private void btn_applyLane_Click(object sender, RoutedEventArgs e)
        {
            // There is no monitor bracket here because the handler does no bus traffic. It only
            // checks the connection.
            if (!msaManager.IsConnected())
            {
                Disconnected?.Invoke();
                return;
            }
            // Showing the boxes does not reset their IsChecked state, which may still hold a
            // previous click.
            chk_l1.Visibility = chk_l2.Visibility = chk_l3.Visibility = chk_l4.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Sets or clears the lane's bit in byte 0x8F or 0x90 on page 16, as chosen by the radio
        /// buttons. chk_l1 to chk_l4 are numbered from 1, so chk_l1 is bit 0.
        /// </summary>
        private void chk_applyDataLane_Click(object sender, RoutedEventArgs e)
        {
            // The cast assumes one of chk_l1 to chk_l4, whose names end in 1 to 4.
            CheckBox box = (CheckBox)sender;
            // chk_l3 gives 3 minus 1, which is 2, so the mask is 4. chk_l1 gives mask 1.
            BITS bit = (BITS)(1u << (LaneOf(box) - 1));
            monitorControl?.Invoke(true);
            // No page write to byte 127 comes first here. The page is passed as 16 inside the
            // call, as in the lane click handlers.
            if (Convert.ToBoolean(rb_appinit.IsChecked))
                msaManager.RxTxTempVccCheckBox(0x8F, bit, Convert.ToBoolean(box.IsChecked), 16);
            if (Convert.ToBoolean(rb_appImmediate.IsChecked))
                msaManager.RxTxTempVccCheckBox(0x90, bit, Convert.ToBoolean(box.IsChecked), 16);
            monitorControl?.Invoke(false);
        }

        /// <summary>
        /// Shows bits 0 to 3 of a byte on the current page in the four lane boxes.
        /// </summary>
        private void ShowLaneBits(int address, params CheckBox[] lanes)
        {
            // The two-argument ReadAddress reads from whatever page is currently selected. The
            // caller must write the page select first, as b_refreshControls_Click does.
            int value = msaManager.ReadAddress(address, 0);
            // Box i receives bit i, so the order of the params arguments determines which lane
            // each box shows.
            for (int lane = 0; lane < lanes.Length; lane++)
                lanes[lane].IsChecked = msaManager.IsBitSet(value, (BITS)(1u << lane));
        }

        /// <summary>
        /// Reads the page 16 lane controls (bytes 128-140) and the staged set 0 signal settings
        /// (bytes 156-171) back into the controls tab.
        /// </summary>
        private void b_refreshControls_Click(object sender, RoutedEventArgs e)
        {
            // When disconnected, Disconnected is raised and none of the boxes or sliders change.
            if (!msaManager.IsConnected())
            {
                Disconnected?.Invoke();
                return;
            }
            monitorControl?.Invoke(true);
            // This single page select serves all the ShowLaneBits and nibble reads below.
            msaManager.I2CWrite(127, 16);
            // Setting IsChecked here does not raise Click, so these reads are not written back.
            // Byte 128 goes into the chDeinit boxes, which chk_dataPathDeinit_Click writes.
            ShowLaneBits(128, chk_chDeinit0, chk_chDeinit1, chk_chDeinit2, chk_chDeinit3);
            ShowLaneBits(129, chk_txPolarity0, chk_txPolarity1, chk_txPolarity2, chk_txPolarity3);
            ShowLaneBits(130, chk_txDIS0, chk_txDIS1, chk_txDIS2, chk_txDIS3);
            ShowLaneBits(131, chk_txSquelchDis0, chk_txSquelchDis1, chk_txSquelchDis2, chk_txSquelchDis3);
            ShowLaneBits(132, chk_txForceSquelch0, chk_txForceSquelch1, chk_txForceSquelch2, chk_txForceSquelch3);
            ShowLaneBits(133, chk_txFlagSqu0, chk_txFlagSqu1, chk_txFlagSqu2, chk_txFlagSqu3);
            ShowLaneBits(137, chk_rxPolarity0, chk_rxPolarity1, chk_rxPolarity2, chk_rxPolarity3);
            ShowLaneBits(138, chk_rxOutputDis0, chk_rxOutputDis1, chk_rxOutputDis2, chk_rxOutputDis3);
            ShowLaneBits(139, chk_rxSquelchDis0, chk_rxSquelchDis1, chk_rxSquelchDis2, chk_rxSquelchDis3);
            ShowLaneBits(140, chk_rxFlagSqu0, chk_rxFlagSqu1, chk_rxFlagSqu2, chk_rxFlagSqu3);

            // Two lanes per byte: the even lane in the low nibble, the odd lane in the high one.
            Slider[] equ = { s_equ0, s_equ1, s_equ2, s_equ3 };
            Slider[] pre = { s_pre0, s_pre1, s_pre2, s_pre3 };
            Slider[] post = { s_post0, s_post1, s_post2, s_post3 };
            // The amplitude codes are collected here and applied to the combo boxes only after the
            // loop.
            int[] amp = new int[4];
            // Each iteration reads its byte again, so every byte of a lane pair is read twice.
            for (int lane = 0; lane < 4; lane++)
            {
                // Lanes 0 and 2 take the low nibble and lanes 1 and 3 take the high one.
                int shift = (lane % 2) * 4;
                // Example: if byte 156 is 0x5A, lane 0 gets 0xA = 10 and lane 1 gets 5. Setting
                // Value raises s_equ_ValueChanged, which updates only the text boxes.
                equ[lane].Value = (msaManager.ReadAddress(156 + lane / 2, 0) >> shift) & 0x0F;
                // Pre-cursor is stored in half steps, so a nibble of 7 shows as 3.5.
                pre[lane].Value = ((msaManager.ReadAddress(162 + lane / 2, 0) >> shift) & 0x0F) / 2.0;
                // Post-cursor bytes 166 and 167 are shown unscaled.
                post[lane].Value = (msaManager.ReadAddress(166 + lane / 2, 0) >> shift) & 0x0F;
                // Amplitude codes from bytes 170 and 171 can be 0 to 15, while the write handler
                // only sends indices 0 to 3.
                amp[lane] = (msaManager.ReadAddress(170 + lane / 2, 0) >> shift) & 0x0F;
            }
            monitorControl?.Invoke(false);
            // Set after the reads, because each change raises cb_RXOutputAmp_SelectionChanged,
            // which pauses and resumes the monitor itself.
            Rx_amp0.SelectedIndex = amp[0];
            Rx_amp1.SelectedIndex = amp[1];
            Rx_amp2.SelectedIndex = amp[2];
            Rx_amp3.SelectedIndex = amp[3];
        }

        /// <summary>
        /// Read-modify-write of adapter port 3 for the three writable low-speed signals: ResetL is
        /// bit 0x02, ModSelL 0x04 and LPMode 0x08. A slider at 0 clears the bit, 1 sets it.
        /// </summary>
        private void s_lowSpeedSignals_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Unlike btn_getLowSpeedSignals_Click, this handler raises Disconnected when there is
            // no connection.
            if (!msaManager.IsConnected())
            {
                Disconnected?.Invoke();
                return;
            }
            // The cast assumes the sender is one of the three sliders named below.
            Slider control = (Slider)sender;
            // s_resetL maps to 0x02 and s_modSelL to 0x04. Any other sender, such as s_lpMode,
            // maps to 0x08.
            int bit = control == s_resetL ? 0x02 : control == s_modSelL ? 0x04 : 0x08;
            monitorControl?.Invoke(true);
            // The port is read first, so the other bits keep their current state.
            byte value = msaManager.GetPort(3);
            // A value of exactly 0 clears the bit and any other value sets it. With port 0x0A,
            // setting s_resetL to 0 gives 0x08, and setting s_modSelL to 1 gives 0x0E.
            value = (byte)(control.Value == 0 ? value & ~bit : value | bit);
            // The byte is written back whole, so it carries any bits that changed on the port
            // since the read a moment ago.
            msaManager.SetPort(3, value);
            monitorControl?.Invoke(false);
        }

        /// <summary>
        /// Reads the low-speed signals into the sliders: port 3 bits 1-4 are ResetL, ModSelL,
        /// LPMode and IntL, port 1 bit 0 is ModPrsL. b_getRW refreshes the writable three, b_getR
        /// the read-only two, and a null sender (tab switch) all five.
        /// </summary>
        private void btn_getLowSpeedSignals_Click(object sender, RoutedEventArgs e)
        {
            // This returns silently and raises no Disconnected event. A tab-switch call with a
            // null sender therefore does nothing while disconnected.
            if (!msaManager.IsConnected())
                return;
            monitorControl?.Invoke(true);
            // One read of port 3 feeds all four port 3 sliders, so they reflect the same moment.
            byte port = msaManager.GetPort(3);
            // A null sender or b_getRW passes this test. Only b_getR skips the writable three.
            if (sender != b_getR)
            {
                // Each slider gets 1 when its bit is set and 0 otherwise, which matches the 0/1
                // rule in s_lowSpeedSignals_ValueChanged.
                s_resetL.Value = msaManager.IsBitSet(port, BITS.BIT1) ? 1 : 0;
                s_modSelL.Value = msaManager.IsBitSet(port, BITS.BIT2) ? 1 : 0;
                s_lpMode.Value = msaManager.IsBitSet(port, BITS.BIT3) ? 1 : 0;
            }
            // A null sender or b_getR passes this test. Only b_getRW skips the read-only two.
            if (sender != b_getRW)
            {
                s_IntL.Value = msaManager.IsBitSet(port, BITS.BIT4) ? 1 : 0;
                // ModPrsL comes from a separate read of port 1, and only its bit 0 is used.
                s_modPrsL.Value = msaManager.IsBitSet(msaManager.GetPort(1), BITS.BIT0) ? 1 : 0;
            }
            // The bracket closes after both port reads, whichever branches ran.
            monitorControl?.Invoke(false);
        }
    }
}
