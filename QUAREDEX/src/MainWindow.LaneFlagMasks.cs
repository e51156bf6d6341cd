/*
 * Mirrors a device's per-lane flag registers into WPF checkboxes, and writes single bits back when
 * a checkbox is clicked. The refresh handler first checks the connection, then calls PauseMonitor
 * and writes 0x10 to address 0x7f. It then reads eighteen single-byte registers and spreads each
 * byte across eight checkboxes, sending bit N to the box whose name ends in N, before it calls
 * ResumeMonitor. Each checkbox Click handler wraps one msaManager.RxTxTempVccCheckBox call in the
 * same PauseMonitor/ResumeMonitor pair. It passes the register the refresh reads for that group,
 * the box's bit, its new checked state and 0x10. All device access goes through the shared
 * msaManager field, so every device exchange here other than the connection check happens between
 * PauseMonitor and ResumeMonitor.
 */
using System;
using System.Windows;
using System.Windows.Threading;

namespace QUAREDEX
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Refreshes all 144 flag checkboxes from the device in one pass. Every group block reuses
        /// the locals str and stt, so each block must assign both afresh before its eight IsBitSet
        /// calls; a block that skipped its read would show the previous register's bits under the
        /// wrong heading.
        /// </summary>
        private void b_RefreshInterrupt_Click(object sender, RoutedEventArgs e)
        {
            // The connection check comes before PauseMonitor, so this early return leaves the
            // monitor untouched and no ResumeMonitor call is owed on this path.
            if (!msaManager.IsConnected())
            {
                // Clearing first makes the status list show only this one message, instead of
                // adding it under whatever earlier entries the list held.
                lb_DisplayStatus.Items.Clear();
                lb_DisplayStatus.Items.Add("Please Connect to the device");
                return;
            }

            int stt;
            string str = "";

            // From here to the ResumeMonitor call at the end, every statement talks to the device
            // or updates a checkbox; the click handlers further down use the same bracket around
            // their single call.
            PauseMonitor();

            // Writes 0x10 to address 0x7f before any register is read. The click handlers pass the
            // same 0x10 as the last argument of RxTxTempVccCheckBox, so reads here and writes
            // there use one value for it.
            msaManager.I2CWrite(0x7f, 0x10);

            // State Change Flags
            str = msaManager.I2CRead(0xd5)[0].ToString("X2");
            // I2CRead is indexed at [0] and only that first element is used. ToString("X2")
            // renders it as two uppercase hex digits; for example 0x0A becomes "0A" and 0xFF
            // becomes "FF". StringIntoValue then turns that text into the int that the eight
            // IsBitSet calls test.
            stt = msaManager.StringIntoValue(str);
            // Box N of each group receives BITS.BITN of the same value, so the digit at the end of
            // a checkbox name is its bit position. Setting IsChecked from code does not raise a
            // WPF Click event, so this refresh does not fire the write handlers below.
            chk_sttCng.IsChecked = msaManager.IsBitSet(stt, BITS.BIT0);
            chk_sttCng1.IsChecked = msaManager.IsBitSet(stt, BITS.BIT1);
            chk_sttCng2.IsChecked = msaManager.IsBitSet(stt, BITS.BIT2);
            chk_sttCng3.IsChecked = msaManager.IsBitSet(stt, BITS.BIT3);
            chk_sttCng4.IsChecked = msaManager.IsBitSet(stt, BITS.BIT4);
            chk_sttCng5.IsChecked = msaManager.IsBitSet(stt, BITS.BIT5);
            chk_sttCng6.IsChecked = msaManager.IsBitSet(stt, BITS.BIT6);
            chk_sttCng7.IsChecked = msaManager.IsBitSet(stt, BITS.BIT7);

            // The same write of 0x10 to 0x7f is issued again here, and the seventeen remaining
            // reads all follow it without another write.
            msaManager.I2CWrite(0x7f, 0x10);

            // Rx LOS Flags
            str = msaManager.I2CRead(0xe2)[0].ToString("X2");
            // Register 0xe2 feeds chk_rxLOS0 to chk_rxLOS7. The chk_rxLOS click handlers pass the
            // same 0xe2, so the boxes a user clicks are reloaded from the register they write to.
            stt = msaManager.StringIntoValue(str);
            chk_rxLOS0.IsChecked = msaManager.IsBitSet(stt, BITS.BIT0);
            chk_rxLOS1.IsChecked = msaManager.IsBitSet(stt, BITS.BIT1);
            chk_rxLOS2.IsChecked = msaManager.IsBitSet(stt, BITS.BIT2);
            chk_rxLOS3.IsChecked = msaManager.IsBitSet(stt, BITS.BIT3);
            chk_rxLOS4.IsChecked = msaManager.IsBitSet(stt, BITS.BIT4);
            chk_rxLOS5.IsChecked = msaManager.IsBitSet(stt, BITS.BIT5);
            chk_rxLOS6.IsChecked = msaManager.IsBitSet(stt, BITS.BIT6);
            chk_rxLOS7.IsChecked = msaManager.IsBitSet(stt, BITS.BIT7);

            // Tx LOS Flags
            str = msaManager.I2CRead(0xd7)[0].ToString("X2");
            // Register 0xd7 drives the chk_txLOS boxes, matching the 0xd7 that the chk_txLOS click
            // handlers pass.
            stt = msaManager.StringIntoValue(str);
            chk_txLOS0.IsChecked = msaManager.IsBitSet(stt, BITS.BIT0);
            chk_txLOS1.IsChecked = msaManager.IsBitSet(stt, BITS.BIT1);
            chk_txLOS2.IsChecked = msaManager.IsBitSet(stt, BITS.BIT2);
            chk_txLOS3.IsChecked = msaManager.IsBitSet(stt, BITS.BIT3);
            chk_txLOS4.IsChecked = msaManager.IsBitSet(stt, BITS.BIT4);
            chk_txLOS5.IsChecked = msaManager.IsBitSet(stt, BITS.BIT5);
            chk_txLOS6.IsChecked = msaManager.IsBitSet(stt, BITS.BIT6);
            chk_txLOS7.IsChecked = msaManager.IsBitSet(stt, BITS.BIT7);

            // Rx LOL Flags
            str = msaManager.I2CRead(0xe3)[0].ToString("X2");
            // Register 0xe3 drives the chk_rxLOL boxes, the same register the chk_rxLOL click
            // handlers target.
            stt = msaManager.StringIntoValue(str);
            chk_rxLOL0.IsChecked = msaManager.IsBitSet(stt, BITS.BIT0);
            chk_rxLOL1.IsChecked = msaManager.IsBitSet(stt, BITS.BIT1);
            chk_rxLOL2.IsChecked = msaManager.IsBitSet(stt, BITS.BIT2);
            chk_rxLOL3.IsChecked = msaManager.IsBitSet(stt, BITS.BIT3);
            chk_rxLOL4.IsChecked = msaManager.IsBitSet(stt, BITS.BIT4);
            chk_rxLOL5.IsChecked = msaManager.IsBitSet(stt, BITS.BIT5);
            chk_rxLOL6.IsChecked = msaManager.IsBitSet(stt, BITS.BIT6);
            chk_rxLOL7.IsChecked = msaManager.IsBitSet(stt, BITS.BIT7);

            // Tx LOL Flags
            str = msaManager.I2CRead(0xd8)[0].ToString("X2");
            // Register 0xd8 drives the chk_txLOL boxes, the same register the chk_txLOL click
            // handlers target.
            stt = msaManager.StringIntoValue(str);
            chk_txLOL0.IsChecked = msaManager.IsBitSet(stt, BITS.BIT0);
            chk_txLOL1.IsChecked = msaManager.IsBitSet(stt, BITS.BIT1);
            chk_txLOL2.IsChecked = msaManager.IsBitSet(stt, BITS.BIT2);
            chk_txLOL3.IsChecked = msaManager.IsBitSet(stt, BITS.BIT3);
            chk_txLOL4.IsChecked = msaManager.IsBitSet(stt, BITS.BIT4);
            chk_txLOL5.IsChecked = msaManager.IsBitSet(stt, BITS.BIT5);
            chk_txLOL6.IsChecked = msaManager.IsBitSet(stt, BITS.BIT6);
            chk_txLOL7.IsChecked = msaManager.IsBitSet(stt, BITS.BIT7);

            // Tx Fault Flags
            str = msaManager.I2CRead(0xd6)[0].ToString("X2");
            // Register 0xd6 drives the chk_txFault boxes, the same register the chk_txFault click
            // handlers target.
            stt = msaManager.StringIntoValue(str);
            chk_txFault0.IsChecked = msaManager.IsBitSet(stt, BITS.BIT0);
            chk_txFault1.IsChecked = msaManager.IsBitSet(stt, BITS.BIT1);
            chk_txFault2.IsChecked = msaManager.IsBitSet(stt, BITS.BIT2);
            chk_txFault3.IsChecked = msaManager.IsBitSet(stt, BITS.BIT3);
            chk_txFault4.IsChecked = msaManager.IsBitSet(stt, BITS.BIT4);
            chk_txFault5.IsChecked = msaManager.IsBitSet(stt, BITS.BIT5);
            chk_txFault6.IsChecked = msaManager.IsBitSet(stt, BITS.BIT6);
            chk_txFault7.IsChecked = msaManager.IsBitSet(stt, BITS.BIT7);

            // Rx Power Low Warning
            str = msaManager.I2CRead(0xe7)[0].ToString("X2");
            // The power and bias groups from here on follow the same read, format, parse and split
            // steps with one register per group. Rx power uses 0xe4 to 0xe7, Tx bias uses 0xde to
            // 0xe1 and Tx power uses 0xda to 0xdd. Each is read in the order of the block
            // comments, not by address.
            stt = msaManager.StringIntoValue(str);
            chk_rxpwrLW0.IsChecked = msaManager.IsBitSet(stt, BITS.BIT0);
            chk_rxpwrLW1.IsChecked = msaManager.IsBitSet(stt, BITS.BIT1);
            chk_rxpwrLW2.IsChecked = msaManager.IsBitSet(stt, BITS.BIT2);
            chk_rxpwrLW3.IsChecked = msaManager.IsBitSet(stt, BITS.BIT3);
            chk_rxpwrLW4.IsChecked = msaManager.IsBitSet(stt, BITS.BIT4);
            chk_rxpwrLW5.IsChecked = msaManager.IsBitSet(stt, BITS.BIT5);
            chk_rxpwrLW6.IsChecked = msaManager.IsBitSet(stt, BITS.BIT6);
            chk_rxpwrLW7.IsChecked = msaManager.IsBitSet(stt, BITS.BIT7);

            // Rx Power Low Alarm
            str = msaManager.I2CRead(0xe5)[0].ToString("X2");
            // Register 0xe5 fills chk_rxpwrLA0 to chk_rxpwrLA7. The order of these blocks only
            // sets the order of the I2C reads, because each block writes its own separate set of
            // eight boxes.
            stt = msaManager.StringIntoValue(str);
            chk_rxpwrLA0.IsChecked = msaManager.IsBitSet(stt, BITS.BIT0);
            chk_rxpwrLA1.IsChecked = msaManager.IsBitSet(stt, BITS.BIT1);
            chk_rxpwrLA2.IsChecked = msaManager.IsBitSet(stt, BITS.BIT2);
            chk_rxpwrLA3.IsChecked = msaManager.IsBitSet(stt, BITS.BIT3);
            chk_rxpwrLA4.IsChecked = msaManager.IsBitSet(stt, BITS.BIT4);
            chk_rxpwrLA5.IsChecked = msaManager.IsBitSet(stt, BITS.BIT5);
            chk_rxpwrLA6.IsChecked = msaManager.IsBitSet(stt, BITS.BIT6);
            chk_rxpwrLA7.IsChecked = msaManager.IsBitSet(stt, BITS.BIT7);

            // Rx Power High Alarm
            str = msaManager.I2CRead(0xe4)[0].ToString("X2");
            // Register 0xe4 fills the chk_rxpwrHA boxes. Its address sits below the 0xe5 read
            // above, although the block comes after it.
            stt = msaManager.StringIntoValue(str);
            chk_rxpwrHA0.IsChecked = msaManager.IsBitSet(stt, BITS.BIT0);
            chk_rxpwrHA1.IsChecked = msaManager.IsBitSet(stt, BITS.BIT1);
            chk_rxpwrHA2.IsChecked = msaManager.IsBitSet(stt, BITS.BIT2);
            chk_rxpwrHA3.IsChecked = msaManager.IsBitSet(stt, BITS.BIT3);
            chk_rxpwrHA4.IsChecked = msaManager.IsBitSet(stt, BITS.BIT4);
            chk_rxpwrHA5.IsChecked = msaManager.IsBitSet(stt, BITS.BIT5);
            chk_rxpwrHA6.IsChecked = msaManager.IsBitSet(stt, BITS.BIT6);
            chk_rxpwrHA7.IsChecked = msaManager.IsBitSet(stt, BITS.BIT7);

            // Rx Power High Warning
            str = msaManager.I2CRead(0xe6)[0].ToString("X2");
            // Register 0xe6 fills the chk_rxpwrHW boxes and completes the four Rx power registers
            // 0xe4 to 0xe7.
            stt = msaManager.StringIntoValue(str);
            chk_rxpwrHW0.IsChecked = msaManager.IsBitSet(stt, BITS.BIT0);
            chk_rxpwrHW1.IsChecked = msaManager.IsBitSet(stt, BITS.BIT1);
            chk_rxpwrHW2.IsChecked = msaManager.IsBitSet(stt, BITS.BIT2);
            chk_rxpwrHW3.IsChecked = msaManager.IsBitSet(stt, BITS.BIT3);
            chk_rxpwrHW4.IsChecked = msaManager.IsBitSet(stt, BITS.BIT4);
            chk_rxpwrHW5.IsChecked = msaManager.IsBitSet(stt, BITS.BIT5);
            chk_rxpwrHW6.IsChecked = msaManager.IsBitSet(stt, BITS.BIT6);
            chk_rxpwrHW7.IsChecked = msaManager.IsBitSet(stt, BITS.BIT7);

            // Tx Bias Low Alarm
            str = msaManager.I2CRead(0xdf)[0].ToString("X2");
            // Bias alarms come from 0xdf and 0xde, and bias warnings from 0xe1 and 0xe0. Every
            // register is handled the same way, so a wrong address in any block would show another
            // group's bits without any error.
            stt = msaManager.StringIntoValue(str);
            chk_txBLA0.IsChecked = msaManager.IsBitSet(stt, BITS.BIT0);
            chk_txBLA1.IsChecked = msaManager.IsBitSet(stt, BITS.BIT1);
            chk_txBLA2.IsChecked = msaManager.IsBitSet(stt, BITS.BIT2);
            chk_txBLA3.IsChecked = msaManager.IsBitSet(stt, BITS.BIT3);
            chk_txBLA4.IsChecked = msaManager.IsBitSet(stt, BITS.BIT4);
            chk_txBLA5.IsChecked = msaManager.IsBitSet(stt, BITS.BIT5);
            chk_txBLA6.IsChecked = msaManager.IsBitSet(stt, BITS.BIT6);
            chk_txBLA7.IsChecked = msaManager.IsBitSet(stt, BITS.BIT7);

            // Tx Bias High Alarm
            str = msaManager.I2CRead(0xde)[0].ToString("X2");
            // Register 0xde fills the chk_txBHA boxes.
            stt = msaManager.StringIntoValue(str);
            chk_txBHA0.IsChecked = msaManager.IsBitSet(stt, BITS.BIT0);
            chk_txBHA1.IsChecked = msaManager.IsBitSet(stt, BITS.BIT1);
            chk_txBHA2.IsChecked = msaManager.IsBitSet(stt, BITS.BIT2);
            chk_txBHA3.IsChecked = msaManager.IsBitSet(stt, BITS.BIT3);
            chk_txBHA4.IsChecked = msaManager.IsBitSet(stt, BITS.BIT4);
            chk_txBHA5.IsChecked = msaManager.IsBitSet(stt, BITS.BIT5);
            chk_txBHA6.IsChecked = msaManager.IsBitSet(stt, BITS.BIT6);
            chk_txBHA7.IsChecked = msaManager.IsBitSet(stt, BITS.BIT7);

            // Tx Bias Low Warning
            str = msaManager.I2CRead(0xe1)[0].ToString("X2");
            // Register 0xe1 fills the chk_txBLW boxes.
            stt = msaManager.StringIntoValue(str);
            chk_txBLW0.IsChecked = msaManager.IsBitSet(stt, BITS.BIT0);
            chk_txBLW1.IsChecked = msaManager.IsBitSet(stt, BITS.BIT1);
            chk_txBLW2.IsChecked = msaManager.IsBitSet(stt, BITS.BIT2);
            chk_txBLW3.IsChecked = msaManager.IsBitSet(stt, BITS.BIT3);
            chk_txBLW4.IsChecked = msaManager.IsBitSet(stt, BITS.BIT4);
            chk_txBLW5.IsChecked = msaManager.IsBitSet(stt, BITS.BIT5);
            chk_txBLW6.IsChecked = msaManager.IsBitSet(stt, BITS.BIT6);
            chk_txBLW7.IsChecked = msaManager.IsBitSet(stt, BITS.BIT7);

            // Tx Bias High Warning
            str = msaManager.I2CRead(0xe0)[0].ToString("X2");
            // Register 0xe0 fills the chk_txBHW boxes and completes the four Tx bias registers.
            stt = msaManager.StringIntoValue(str);
            chk_txBHW0.IsChecked = msaManager.IsBitSet(stt, BITS.BIT0);
            chk_txBHW1.IsChecked = msaManager.IsBitSet(stt, BITS.BIT1);
            chk_txBHW2.IsChecked = msaManager.IsBitSet(stt, BITS.BIT2);
            chk_txBHW3.IsChecked = msaManager.IsBitSet(stt, BITS.BIT3);
            chk_txBHW4.IsChecked = msaManager.IsBitSet(stt, BITS.BIT4);
            chk_txBHW5.IsChecked = msaManager.IsBitSet(stt, BITS.BIT5);
            chk_txBHW6.IsChecked = msaManager.IsBitSet(stt, BITS.BIT6);
            chk_txBHW7.IsChecked = msaManager.IsBitSet(stt, BITS.BIT7);

            // Tx Power Low Alarm
            str = msaManager.I2CRead(0xdb)[0].ToString("X2");
            // Register 0xdb fills the chk_txpwrLA boxes; the Tx power alarms use 0xdb and 0xda.
            stt = msaManager.StringIntoValue(str);
            chk_txpwrLA0.IsChecked = msaManager.IsBitSet(stt, BITS.BIT0);
            chk_txpwrLA1.IsChecked = msaManager.IsBitSet(stt, BITS.BIT1);
            chk_txpwrLA2.IsChecked = msaManager.IsBitSet(stt, BITS.BIT2);
            chk_txpwrLA3.IsChecked = msaManager.IsBitSet(stt, BITS.BIT3);
            chk_txpwrLA4.IsChecked = msaManager.IsBitSet(stt, BITS.BIT4);
            chk_txpwrLA5.IsChecked = msaManager.IsBitSet(stt, BITS.BIT5);
            chk_txpwrLA6.IsChecked = msaManager.IsBitSet(stt, BITS.BIT6);
            chk_txpwrLA7.IsChecked = msaManager.IsBitSet(stt, BITS.BIT7);

            // Tx Power High Alarm
            str = msaManager.I2CRead(0xda)[0].ToString("X2");
            // Register 0xda fills the chk_txpwrHA boxes.
            stt = msaManager.StringIntoValue(str);
            chk_txpwrHA0.IsChecked = msaManager.IsBitSet(stt, BITS.BIT0);
            chk_txpwrHA1.IsChecked = msaManager.IsBitSet(stt, BITS.BIT1);
            chk_txpwrHA2.IsChecked = msaManager.IsBitSet(stt, BITS.BIT2);
            chk_txpwrHA3.IsChecked = msaManager.IsBitSet(stt, BITS.BIT3);
            chk_txpwrHA4.IsChecked = msaManager.IsBitSet(stt, BITS.BIT4);
            chk_txpwrHA5.IsChecked = msaManager.IsBitSet(stt, BITS.BIT5);
            chk_txpwrHA6.IsChecked = msaManager.IsBitSet(stt, BITS.BIT6);
            chk_txpwrHA7.IsChecked = msaManager.IsBitSet(stt, BITS.BIT7);

            // Tx Power Low Warnng
            str = msaManager.I2CRead(0xdd)[0].ToString("X2");
            // Register 0xdd fills the chk_txpwrLW boxes; the Tx power warnings use 0xdd and 0xdc.
            stt = msaManager.StringIntoValue(str);
            chk_txpwrLW0.IsChecked = msaManager.IsBitSet(stt, BITS.BIT0);
            chk_txpwrLW1.IsChecked = msaManager.IsBitSet(stt, BITS.BIT1);
            chk_txpwrLW2.IsChecked = msaManager.IsBitSet(stt, BITS.BIT2);
            chk_txpwrLW3.IsChecked = msaManager.IsBitSet(stt, BITS.BIT3);
            chk_txpwrLW4.IsChecked = msaManager.IsBitSet(stt, BITS.BIT4);
            chk_txpwrLW5.IsChecked = msaManager.IsBitSet(stt, BITS.BIT5);
            chk_txpwrLW6.IsChecked = msaManager.IsBitSet(stt, BITS.BIT6);
            chk_txpwrLW7.IsChecked = msaManager.IsBitSet(stt, BITS.BIT7);

            // Tx Power High Warning
            str = msaManager.I2CRead(0xdc)[0].ToString("X2");
            // Register 0xdc is the last of the eighteen reads and fills the chk_txpwrHW boxes.
            stt = msaManager.StringIntoValue(str);
            chk_txpwrHW0.IsChecked = msaManager.IsBitSet(stt, BITS.BIT0);
            chk_txpwrHW1.IsChecked = msaManager.IsBitSet(stt, BITS.BIT1);
            chk_txpwrHW2.IsChecked = msaManager.IsBitSet(stt, BITS.BIT2);
            chk_txpwrHW3.IsChecked = msaManager.IsBitSet(stt, BITS.BIT3);
            chk_txpwrHW4.IsChecked = msaManager.IsBitSet(stt, BITS.BIT4);
            chk_txpwrHW5.IsChecked = msaManager.IsBitSet(stt, BITS.BIT5);
            chk_txpwrHW6.IsChecked = msaManager.IsBitSet(stt, BITS.BIT6);
            chk_txpwrHW7.IsChecked = msaManager.IsBitSet(stt, BITS.BIT7);

            // ResumeMonitor is the final step, reached only after all eighteen registers have been
            // read and shown, and it pairs with the PauseMonitor call near the top.
            ResumeMonitor();
        }

        /// <summary>
        /// Handles a click on Rx LOS box 0. The WPF Click event is raised after the toggle, so
        /// IsChecked already holds the new state that gets sent. IsChecked is a bool?, and .Value
        /// throws InvalidOperationException when it is null, so these boxes must stay two-state.
        /// </summary>
        private void chk_rxLOS0_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            // The arguments are the register the refresh reads for this group (0xe2), the bit that
            // matches the box's digit, the new checked state, and the same 0x10 written to 0x7f in
            // the refresh.
            msaManager.RxTxTempVccCheckBox(0xe2, BITS.BIT0, chk_rxLOS0.IsChecked.Value, 0x10);
            ResumeMonitor();
        }

        /// <summary>
        /// Works like the box 0 handler but with BITS.BIT1. Each handler hard-codes its own bit, so
        /// the BITS value must match the digit in the checkbox name, or a click would act on
        /// another box's bit.
        /// </summary>
        private void chk_rxLOS1_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(0xe2, BITS.BIT1, chk_rxLOS1.IsChecked.Value, 0x10);
            ResumeMonitor();
        }

        private void chk_rxLOS2_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(0xe2, BITS.BIT2, chk_rxLOS2.IsChecked.Value, 0x10);
            ResumeMonitor();
        }

        /// <summary>
        /// Box 3 passes BITS.BIT3 of 0xe2. The refresh reads this same bit back into chk_rxLOS3, so
        /// the two stay aligned only while both use the same register and bit.
        /// </summary>
        private void chk_rxLOS3_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(0xe2, BITS.BIT3, chk_rxLOS3.IsChecked.Value, 0x10);
            ResumeMonitor();
        }

        private void chk_rxLOS4_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(0xe2, BITS.BIT4, chk_rxLOS4.IsChecked.Value, 0x10);
            ResumeMonitor();
        }

        private void chk_rxLOS5_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(0xe2, BITS.BIT5, chk_rxLOS5.IsChecked.Value, 0x10);
            ResumeMonitor();
        }

        private void chk_rxLOS6_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(0xe2, BITS.BIT6, chk_rxLOS6.IsChecked.Value, 0x10);
            ResumeMonitor();
        }

        /// <summary>
        /// Box 7 passes BITS.BIT7, the highest of the eight bit positions the refresh takes from a
        /// register byte.
        /// </summary>
        private void chk_rxLOS7_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(0xe2, BITS.BIT7, chk_rxLOS7.IsChecked.Value, 0x10);
            ResumeMonitor();
        }

        /// <summary>
        /// The Tx LOS handlers repeat the pattern against 0xd7, the register the refresh reads into
        /// chk_txLOS0 to chk_txLOS7.
        /// </summary>
        private void chk_txLOS0_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(0xd7, BITS.BIT0, chk_txLOS0.IsChecked.Value, 0x10);
            ResumeMonitor();
        }

        private void chk_txLOS1_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(0xd7, BITS.BIT1, chk_txLOS1.IsChecked.Value, 0x10);
            ResumeMonitor();
        }

        private void chk_txLOS2_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(0xd7, BITS.BIT2, chk_txLOS2.IsChecked.Value, 0x10);
            ResumeMonitor();
        }

        /// <summary>
        /// Box 3 of the Tx LOS group passes BITS.BIT3 of 0xd7, the same bit the refresh uses for
        /// chk_txLOS3.
        /// </summary>
        private void chk_txLOS3_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(0xd7, BITS.BIT3, chk_txLOS3.IsChecked.Value, 0x10);
            ResumeMonitor();
        }

        private void chk_txLOS4_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(0xd7, BITS.BIT4, chk_txLOS4.IsChecked.Value, 0x10);
            ResumeMonitor();
        }

        private void chk_txLOS5_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(0xd7, BITS.BIT5, chk_txLOS5.IsChecked.Value, 0x10);
            ResumeMonitor();
        }

        private void chk_txLOS6_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(0xd7, BITS.BIT6, chk_txLOS6.IsChecked.Value, 0x10);
            ResumeMonitor();
        }

        /// <summary>
        /// The last Tx LOS handler passes BITS.BIT7 of 0xd7.
        /// </summary>
        private void chk_txLOS7_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(0xd7, BITS.BIT7, chk_txLOS7.IsChecked.Value, 0x10);
            ResumeMonitor();
        }

        /// <summary>
        /// The Rx LOL handlers target 0xe3, the register the refresh reads into the chk_rxLOL
        /// boxes, and each uses the same PauseMonitor, write, ResumeMonitor order.
        /// </summary>
        private void chk_rxLOL0_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(0xe3, BITS.BIT0, chk_rxLOL0.IsChecked.Value, 0x10);
            ResumeMonitor();
        }

        private void chk_rxLOL1_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(0xe3, BITS.BIT1, chk_rxLOL1.IsChecked.Value, 0x10);
            ResumeMonitor();
        }

        private void chk_rxLOL2_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(0xe3, BITS.BIT2, chk_rxLOL2.IsChecked.Value, 0x10);
            ResumeMonitor();
        }

        private void chk_rxLOL3_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(0xe3, BITS.BIT3, chk_rxLOL3.IsChecked.Value, 0x10);
            ResumeMonitor();
        }

        /// <summary>
        /// Box 4 of the Rx LOL group passes BITS.BIT4 of 0xe3.
        /// </summary>
        private void chk_rxLOL4_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(0xe3, BITS.BIT4, chk_rxLOL4.IsChecked.Value, 0x10);
            ResumeMonitor();
        }

        private void chk_rxLOL5_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(0xe3, BITS.BIT5, chk_rxLOL5.IsChecked.Value, 0x10);
            ResumeMonitor();
        }

        private void chk_rxLOL6_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(0xe3, BITS.BIT6, chk_rxLOL6.IsChecked.Value, 0x10);
            ResumeMonitor();
        }

        private void chk_rxLOL7_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(0xe3, BITS.BIT7, chk_rxLOL7.IsChecked.Value, 0x10);
            ResumeMonitor();
        }

        /// <summary>
        /// The Tx LOL handlers target 0xd8, the register the refresh reads into the chk_txLOL
        /// boxes.
        /// </summary>
        private void chk_txLOL0_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(0xd8, BITS.BIT0, chk_txLOL0.IsChecked.Value, 0x10);
            ResumeMonitor();
        }

        private void chk_txLOL1_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(0xd8, BITS.BIT1, chk_txLOL1.IsChecked.Value, 0x10);
            ResumeMonitor();
        }

        private void chk_txLOL2_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(0xd8, BITS.BIT2, chk_txLOL2.IsChecked.Value, 0x10);
            ResumeMonitor();
        }

        private void chk_txLOL3_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(0xd8, BITS.BIT3, chk_txLOL3.IsChecked.Value, 0x10);
            ResumeMonitor();
        }

        /// <summary>
        /// Box 4 of the Tx LOL group passes BITS.BIT4 of 0xd8.
        /// </summary>
        private void chk_txLOL4_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(0xd8, BITS.BIT4, chk_txLOL4.IsChecked.Value, 0x10);
            ResumeMonitor();
        }

        private void chk_txLOL5_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(0xd8, BITS.BIT5, chk_txLOL5.IsChecked.Value, 0x10);
            ResumeMonitor();
        }

        private void chk_txLOL6_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(0xd8, BITS.BIT6, chk_txLOL6.IsChecked.Value, 0x10);
            ResumeMonitor();
        }

        private void chk_txLOL7_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(0xd8, BITS.BIT7, chk_txLOL7.IsChecked.Value, 0x10);
            ResumeMonitor();
        }

        /// <summary>
        /// The Tx fault handlers target 0xd6, the register the refresh reads into the chk_txFault
        /// boxes, and each passes the bit matching its box's digit.
        /// </summary>
        private void chk_txFault0_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(0xd6, BITS.BIT0, chk_txFault0.IsChecked.Value, 0x10);
            ResumeMonitor();
        }

        private void chk_txFault1_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(0xd6, BITS.BIT1, chk_txFault1.IsChecked.Value, 0x10);
            ResumeMonitor();
        }

        private void chk_txFault2_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(0xd6, BITS.BIT2, chk_txFault2.IsChecked.Value, 0x10);
            ResumeMonitor();
        }

        private void chk_txFault3_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(0xd6, BITS.BIT3, chk_txFault3.IsChecked.Value, 0x10);
            ResumeMonitor();
        }

        private void chk_txFault4_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(0xd6, BITS.BIT4, chk_txFault4.IsChecked.Value, 0x10);
            ResumeMonitor();
        }

        private void chk_txFault5_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(0xd6, BITS.BIT5, chk_txFault5.IsChecked.Value, 0x10);
            ResumeMonitor();
        }

        /// <summary>
        /// Bit 6 of 0xd6. Like every handler here, it reads its named checkbox rather than sender,
        /// so if it were hooked to a different box it would still send chk_txFault6's state to bit
        /// 6.
        /// </summary>
        private void chk_txFault6_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(0xd6, BITS.BIT6, chk_txFault6.IsChecked.Value, 0x10);
            ResumeMonitor();
        }
    }
}
