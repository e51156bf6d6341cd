/*
 * Event handlers that move settings between this window's controls and device registers through
 * msaManager. Each one pauses the monitor first and resumes it at the end. Register 127 gets 16
 * before most register traffic, and l1–l8 pass 16 as their last argument. The Rx_amp2–7 handlers
 * write a fixed code into the low nibble of one register in 147–152. They then put the combo box
 * index into one nibble of 171–173 by read-modify-write, so the other nibble keeps its value. The
 * refresh handler reads the same registers back into check boxes, sliders, text boxes and combo
 * boxes. The apply handlers write whole bytes, or single bits through l1–l8, to 0x8F or 0x90,
 * chosen by two radio buttons.
 */
using System;
using System.Windows;
using System.Windows.Controls;


namespace QUAREDEX
{

    public partial class MainWindow : Window
    {

        #region Forms

        #region RxAmp
        /// <summary>
        /// Writes the code 5 into the low nibble of register 147, keeping its high nibble, then
        /// stores Rx_amp2's index in the low nibble of register 171. It is paired with Rx_amp3,
        /// which owns the high nibble of the same register 171.
        /// </summary>
        private void Rx_amp2_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

            // Declared once and reused: setI2C is the byte finally written, copy is the new nibble
            // value before it is merged.
            int setI2C = 0;
            int copy = 0;

            // The monitor stays paused for the whole read-modify-write so none of its own register
            // traffic runs between these reads and writes; ResumeMonitor at the end undoes it.
            PauseMonitor();

            // The page value 16 goes to register 127 before the reads below, so the 147 and 171
            // accesses in this handler come after it.
            msaManager.I2CWrite(127, 16);
            // Masking with 240 (0xF0) keeps only the high nibble, so OR-ing in 5 replaces the low
            // nibble; for example 0xA3 becomes 0xA0 | 5 = 0xA5.
            int EQselect0 = (msaManager.ReadAddress(147, 0) & 240);
            copy = 5;
            setI2C = (EQselect0 | copy);
            msaManager.I2CWrite(147, setI2C);

            // Only indexes 0 to 3 have a case; with no selection (-1) or any other index nothing
            // matches and register 171 is left untouched, although register 147 has already been
            // written above.
            switch (Rx_amp2.SelectedIndex)
            {
                case 0:
                    // Low-nibble merge: if register 171 holds 0x2B and index 0 is chosen, 0x2B &
                    // 0xF0 = 0x20, OR 0 gives 0x20, so the high nibble owned by Rx_amp3 survives.
                    int rxAmp0_R0 = (msaManager.ReadAddress(171, 0) & 240);
                    copy = 0;
                    setI2C = (rxAmp0_R0 | copy);
                    msaManager.I2CWrite(171, setI2C);
                    break;
                // Same merge with value 1: a register holding 0x2B becomes 0x21.
                case 1:
                    int rxAmp0_R1 = (msaManager.ReadAddress(171, 0) & 240);
                    copy = 1;
                    setI2C = (rxAmp0_R1 | copy);
                    msaManager.I2CWrite(171, setI2C);
                    break;
                case 2:
                    int rxAmp0_R2 = (msaManager.ReadAddress(171, 0) & 240);
                    copy = 2;
                    setI2C = (rxAmp0_R2 | copy);
                    msaManager.I2CWrite(171, setI2C);
                    break;
                case 3:
                    int rxAmp0_R3 = (msaManager.ReadAddress(171, 0) & 240);
                    copy = 3;
                    setI2C = (rxAmp0_R3 | copy);
                    msaManager.I2CWrite(171, setI2C);
                    break;
            }

            // Resumes only after the last write, whether or not a case ran.
            ResumeMonitor();

        }

        /// <summary>
        /// Counterpart of Rx_amp2 for the upper half: the code 7 goes into the low nibble of
        /// register 148, and the index goes into the high nibble of register 171.
        /// </summary>
        private void Rx_amp3_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

            int setI2C = 0;
            int copy = 0;

            PauseMonitor();

            msaManager.I2CWrite(127, 16);
            // Same high-nibble-preserving merge as before, this time on register 148 with the code
            // 7.
            int EQselect0 = (msaManager.ReadAddress(148, 0) & 240);
            copy = 7;
            setI2C = (EQselect0 | copy);
            msaManager.I2CWrite(148, setI2C);

            switch (Rx_amp3.SelectedIndex)
            {
                case 0:
                    // Masking with 15 keeps the low nibble that Rx_amp2 owns; the index is shifted
                    // left four bits into the high nibble. With 171 holding 0x2B and index 0, 0x0B
                    // | 0x00 gives 0x0B.
                    int rxAmp0_R0 = (msaManager.ReadAddress(171, 0) & 15);
                    copy = 0;
                    copy = copy << 4;
                    setI2C = (rxAmp0_R0 | copy);
                    msaManager.I2CWrite(171, setI2C);
                    break;
                case 1:
                    int rxAmp0_R1 = (msaManager.ReadAddress(171, 0) & 15);
                    copy = 1;
                    copy = copy << 4;
                    setI2C = (rxAmp0_R1 | copy);
                    msaManager.I2CWrite(171, setI2C);
                    break;
                case 2:
                    int rxAmp0_R2 = (msaManager.ReadAddress(171, 0) & 15);
                    copy = 2;
                    copy = copy << 4;
                    setI2C = (rxAmp0_R2 | copy);
                    msaManager.I2CWrite(171, setI2C);
                    break;
                // Example with the largest index: 3 << 4 = 0x30, so 0x2B becomes 0x0B | 0x30 =
                // 0x3B.
                case 3:
                    int rxAmp0_R3 = (msaManager.ReadAddress(171, 0) & 15);
                    copy = 3;
                    copy = copy << 4;
                    setI2C = (rxAmp0_R3 | copy);
                    msaManager.I2CWrite(171, setI2C);
                    break;
            }

            ResumeMonitor();

        }

        /// <summary>
        /// Low-nibble handler for the second amplitude register: the code 9 into register 149, then
        /// the index into the low nibble of register 172, leaving the high nibble for Rx_amp5.
        /// </summary>
        private void Rx_amp4_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

            int setI2C = 0;
            int copy = 0;

            PauseMonitor();

            msaManager.I2CWrite(127, 16);
            // Register 149 keeps its high nibble; the low nibble becomes 9, so 0x40 turns into
            // 0x49.
            int EQselect0 = (msaManager.ReadAddress(149, 0) & 240);
            copy = 9;
            setI2C = (EQselect0 | copy);
            msaManager.I2CWrite(149, setI2C);

            // An index outside 0 to 3 skips the 172 write, leaving only the 149 write done.
            switch (Rx_amp4.SelectedIndex)
            {
                case 0:
                    // If register 172 holds 0x5E and index 2 is chosen, the result is 0x50 | 2 =
                    // 0x52.
                    int rxAmp0_R0 = (msaManager.ReadAddress(172, 0) & 240);
                    copy = 0;
                    setI2C = (rxAmp0_R0 | copy);
                    msaManager.I2CWrite(172, setI2C);
                    break;
                case 1:
                    int rxAmp0_R1 = (msaManager.ReadAddress(172, 0) & 240);
                    copy = 1;
                    setI2C = (rxAmp0_R1 | copy);
                    msaManager.I2CWrite(172, setI2C);
                    break;
                case 2:
                    int rxAmp0_R2 = (msaManager.ReadAddress(172, 0) & 240);
                    copy = 2;
                    setI2C = (rxAmp0_R2 | copy);
                    msaManager.I2CWrite(172, setI2C);
                    break;
                case 3:
                    int rxAmp0_R3 = (msaManager.ReadAddress(172, 0) & 240);
                    copy = 3;
                    setI2C = (rxAmp0_R3 | copy);
                    msaManager.I2CWrite(172, setI2C);
                    break;
            }

            ResumeMonitor();

        }

        /// <summary>
        /// High-nibble handler for register 172: the code 11 goes into the low nibble of register
        /// 150, then the index is shifted into bits 4 to 7 of register 172.
        /// </summary>
        private void Rx_amp5_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            int setI2C = 0;
            int copy = 0;

            PauseMonitor();

            msaManager.I2CWrite(127, 16);
            // With register 150 at 0x30, the write gives 0x30 | 11 = 0x3B.
            int EQselect0 = (msaManager.ReadAddress(150, 0) & 240);
            copy = 11;
            setI2C = (EQselect0 | copy);
            msaManager.I2CWrite(150, setI2C);

            switch (Rx_amp5.SelectedIndex)
            {
                case 0:
                    // Keeps Rx_amp4's low nibble of register 172. Index 2 with 0x5E gives 0x0E |
                    // 0x20 = 0x2E.
                    int rxAmp0_R0 = (msaManager.ReadAddress(172, 0) & 15);
                    copy = 0;
                    copy = copy << 4;
                    setI2C = (rxAmp0_R0 | copy);
                    msaManager.I2CWrite(172, setI2C);
                    break;
                case 1:
                    int rxAmp0_R1 = (msaManager.ReadAddress(172, 0) & 15);
                    copy = 1;
                    copy = copy << 4;
                    setI2C = (rxAmp0_R1 | copy);
                    msaManager.I2CWrite(172, setI2C);
                    break;
                case 2:
                    int rxAmp0_R2 = (msaManager.ReadAddress(172, 0) & 15);
                    copy = 2;
                    copy = copy << 4;
                    setI2C = (rxAmp0_R2 | copy);
                    msaManager.I2CWrite(172, setI2C);
                    break;
                case 3:
                    int rxAmp0_R3 = (msaManager.ReadAddress(172, 0) & 15);
                    copy = 3;
                    copy = copy << 4;
                    setI2C = (rxAmp0_R3 | copy);
                    msaManager.I2CWrite(172, setI2C);
                    break;
            }

            ResumeMonitor();

        }

        /// <summary>
        /// Low-nibble handler for register 173: the code 13 into register 151, then the index into
        /// bits 0 to 3 of register 173, leaving bits 4 to 7 to Rx_amp7.
        /// </summary>
        private void Rx_amp6_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

            int setI2C = 0;
            int copy = 0;

            PauseMonitor();

            msaManager.I2CWrite(127, 16);
            // The read-modify-write on 151 leaves its upper four bits unchanged and sets the lower
            // four to 13 (0x0D).
            int EQselect0 = (msaManager.ReadAddress(151, 0) & 240);
            copy = 13;
            setI2C = (EQselect0 | copy);
            msaManager.I2CWrite(151, setI2C);

            switch (Rx_amp6.SelectedIndex)
            {
                case 0:
                    // Index 3 with register 173 at 0x61 gives 0x60 | 3 = 0x63.
                    int rxAmp0_R0 = (msaManager.ReadAddress(173, 0) & 240);
                    copy = 0;
                    setI2C = (rxAmp0_R0 | copy);
                    msaManager.I2CWrite(173, setI2C);
                    break;
                case 1:
                    int rxAmp0_R1 = (msaManager.ReadAddress(173, 0) & 240);
                    copy = 1;
                    setI2C = (rxAmp0_R1 | copy);
                    msaManager.I2CWrite(173, setI2C);
                    break;
                case 2:
                    int rxAmp0_R2 = (msaManager.ReadAddress(173, 0) & 240);
                    copy = 2;
                    setI2C = (rxAmp0_R2 | copy);
                    msaManager.I2CWrite(173, setI2C);
                    break;
                case 3:
                    int rxAmp0_R3 = (msaManager.ReadAddress(173, 0) & 240);
                    copy = 3;
                    setI2C = (rxAmp0_R3 | copy);
                    msaManager.I2CWrite(173, setI2C);
                    break;
            }

            ResumeMonitor();

        }

        /// <summary>
        /// High-nibble handler for register 173 and the last of the Rx_amp handlers shown: the code
        /// 15 into register 152, then the index into the high nibble of register 173.
        /// </summary>
        private void Rx_amp7_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            int setI2C = 0;
            int copy = 0;

            PauseMonitor();

            msaManager.I2CWrite(127, 16);
            // OR with 15 sets all four low bits of register 152 whatever they were, so 0x20
            // becomes 0x2F.
            int EQselect0 = (msaManager.ReadAddress(152, 0) & 240);
            copy = 15;
            setI2C = (EQselect0 | copy);
            msaManager.I2CWrite(152, setI2C);

            switch (Rx_amp7.SelectedIndex)
            {
                case 0:
                    // With 173 at 0x63 and index 1: 0x03 | 0x10 = 0x13, so Rx_amp6's value 3
                    // stays.
                    int rxAmp0_R0 = (msaManager.ReadAddress(173, 0) & 15);
                    copy = 0;
                    copy = copy << 4;
                    setI2C = (rxAmp0_R0 | copy);
                    msaManager.I2CWrite(173, setI2C);
                    break;
                case 1:
                    int rxAmp0_R1 = (msaManager.ReadAddress(173, 0) & 15);
                    copy = 1;
                    copy = copy << 4;
                    setI2C = (rxAmp0_R1 | copy);
                    msaManager.I2CWrite(173, setI2C);
                    break;
                case 2:
                    int rxAmp0_R2 = (msaManager.ReadAddress(173, 0) & 15);
                    copy = 2;
                    copy = copy << 4;
                    setI2C = (rxAmp0_R2 | copy);
                    msaManager.I2CWrite(173, setI2C);
                    break;
                case 3:
                    int rxAmp0_R3 = (msaManager.ReadAddress(173, 0) & 15);
                    copy = 3;
                    copy = copy << 4;
                    setI2C = (rxAmp0_R3 | copy);
                    msaManager.I2CWrite(173, setI2C);
                    break;
            }

            ResumeMonitor();

        }
        #endregion

        #region General
        /// <summary>
        /// Reads the device back into the controls. Ten single-byte registers fill rows of eight
        /// check boxes, bit 0 to the lowest-numbered box. Sixteen more registers are split into two
        /// nibbles each for the equalizer, amplitude, pre and post controls.
        /// </summary>
        private void b_refreshControls2_Click(object sender, RoutedEventArgs e)
        {

            // Without a connection the status list is replaced by one message and nothing is read
            // or paused.
            if (!msaManager.IsConnected())
            {
                lb_DisplayStatus.Items.Clear();
                lb_DisplayStatus.Items.Add("Please Connect to the device");
                return;
            }

            int i = 0;
            byte[] temp = new byte[1];
            string ss  = "";

            // Paused before the page write and the reads, and resumed only after the last control
            // is filled.
            PauseMonitor();

            #region MSB CML and polarity bits

            //Set to the correct page
            msaManager.I2CWrite(127, 16);

            //Polarity bits
            ss = msaManager.I2CRead(0x82)[0].ToString("X2");
            // Each byte goes through a two-digit hex string ("X2") and back through
            // StringIntoValue before its bits are tested; BIT0 to BIT7 map in order to the boxes
            // numbered lowest to highest.
            i = msaManager.StringIntoValue(ss);
            chk_txDIS0_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT0);
            chk_txDIS1_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT1);
            chk_txDIS2_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT2);
            chk_txDIS3_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT3);
            chk_txDIS4_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT4);
            chk_txDIS5_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT5);
            chk_txDIS6_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT6);
            chk_txDIS7_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT7);

            // The registers are not read in address order: 0x82, 0x83, 0x81, 0x84, 0x85, 0x89,
            // 0x8B, 0x8A, 0x8C, then 0x80; each one fills exactly one row of eight boxes.
            ss = msaManager.I2CRead(0x83)[0].ToString("X2");
            i = msaManager.StringIntoValue(ss);
            chk_txsquelsh8_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT0);
            chk_txsquelsh9_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT1);
            chk_txsquelsh10_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT2);
            chk_txsquelsh11_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT3);
            chk_txsquelsh12_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT4);
            chk_txsquelsh13_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT5);
            chk_txsquelsh14_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT6);
            chk_txsquelsh15_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT7);

            // Register 0x81 fills the tx polarity row, even though it is read after 0x82 and 0x83.
            ss = msaManager.I2CRead(0x81)[0].ToString("X2");
            i = msaManager.StringIntoValue(ss);
            chk_txpolarity0_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT0);
            chk_txpolarity1_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT1);
            chk_txpolarity2_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT2);
            chk_txpolarity3_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT3);
            chk_txpolarity4_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT4);
            chk_txpolarity5_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT5);
            chk_txpolarity6_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT6);
            chk_txpolarity7_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT7);

            ss = msaManager.I2CRead(0x84)[0].ToString("X2");
            i = msaManager.StringIntoValue(ss);
            chk_Forcesqu8_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT0);
            chk_Forcesqu9_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT1);
            chk_Forcesqu10_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT2);
            chk_Forcesqu11_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT3);
            chk_Forcesqu12_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT4);
            chk_Forcesqu13_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT5);
            chk_Forcesqu14_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT6);
            chk_Forcesqu15_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT7);

            ss = msaManager.I2CRead(0x85)[0].ToString("X2");
            i = msaManager.StringIntoValue(ss);
            chk_txFlagsqu8_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT0);
            chk_txFlagsqu9_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT1);
            chk_txFlagsqu10_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT2);
            chk_txFlagsqu11_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT3);
            chk_txFlagsqu12_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT4);
            chk_txFlagsqu13_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT5);
            chk_txFlagsqu14_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT6);
            chk_txFlagsqu15_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT7);

            // From here on the rows come from the rx-side registers 0x89 to 0x8C.
            ss = msaManager.I2CRead(0x89)[0].ToString("X2");
            i = msaManager.StringIntoValue(ss);
            chk_rxpolarity0_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT0);
            chk_rxpolarity1_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT1);
            chk_rxpolarity2_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT2);
            chk_rxpolarity3_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT3);
            chk_rxpolarity4_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT4);
            chk_rxpolarity5_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT5);
            chk_rxpolarity6_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT6);
            chk_rxpolarity7_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT7);

            ss = msaManager.I2CRead(0x8B)[0].ToString("X2");
            i = msaManager.StringIntoValue(ss);
            chk_rxsquelsh8_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT0);
            chk_rxsquelsh9_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT1);
            chk_rxsquelsh10_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT2);
            chk_rxsquelsh11_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT3);
            chk_rxsquelsh12_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT4);
            chk_rxsquelsh13_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT5);
            chk_rxsquelsh14_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT6);
            chk_rxsquelsh15_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT7);

            ss = msaManager.I2CRead(0x8A)[0].ToString("X2");
            i = msaManager.StringIntoValue(ss);
            chk_rxDIS8_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT0);
            chk_rxDIS9_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT1);
            chk_rxDIS10_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT2);
            chk_rxDIS11_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT3);
            chk_rxDIS12_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT4);
            chk_rxDIS13_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT5);
            chk_rxDIS14_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT6);
            chk_rxDIS15_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT7);

            ss = msaManager.I2CRead(0x8C)[0].ToString("X2");
            i = msaManager.StringIntoValue(ss);
            chk_RxFlagsqu8_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT0);
            chk_RxFlagsqu9_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT1);
            chk_RxFlagsqu10_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT2);
            chk_RxFlagsqu11_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT3);
            chk_RxFlagsqu12_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT4);
            chk_RxFlagsqu13_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT5);
            chk_RxFlagsqu14_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT6);
            chk_RxFlagsqu15_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT7);

            // The last row, the dataPath boxes, comes from 0x80, the lowest address read here.
            ss = msaManager.I2CRead(0x80)[0].ToString("X2");
            i = msaManager.StringIntoValue(ss);
            chk_dataPath8_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT0);
            chk_dataPath9_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT1);
            chk_dataPath10_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT2);
            chk_dataPath11_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT3);
            chk_dataPath12_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT4);
            chk_dataPath13_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT5);
            chk_dataPath14_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT6);
            chk_dataPath15_ms6.IsChecked = msaManager.IsBitSet(i, BITS.BIT7);

            #endregion

            #region Eq/Amp/Pre/Post
            int j = 0;
            int k = 0;

            // Each register holds two settings: the "0F" mask takes the low nibble for the
            // even-numbered control, and the "F0" mask plus a four-bit shift takes the high nibble
            // for the odd-numbered one. For example 0x7A gives s_equ0 = 10 and s_equ1 = 7.
            int store = msaManager.ReadAddress(156, 0);
            j = store & msaManager.StringIntoValue("0F");
            s_equ0.Value = j;
            // The text box is filled from the slider's Value after assignment, not from j
            // directly.
            tb_eq1.Text = s_equ0.Value.ToString();
            k = store & msaManager.StringIntoValue("F0");
            // The shift brings the high nibble down to 0–15; without it s_equ1 would get 0x70 =
            // 112 instead of 7.
            k = k >> 4;
            s_equ1.Value = k;
            tb_eq2.Text = s_equ1.Value.ToString();

            store = msaManager.ReadAddress(157, 0);
            j = store & msaManager.StringIntoValue("0F");
            s_equ2.Value = j;
            tb_eq3.Text = s_equ2.Value.ToString();
            k = store & msaManager.StringIntoValue("F0");
            k = k >> 4;
            s_equ3.Value = k;
            tb_eq4.Text = s_equ3.Value.ToString();

            store = msaManager.ReadAddress(158, 0);
            j = store & msaManager.StringIntoValue("0F");
            s_equ4.Value = j;
            tb_eq5.Text = s_equ4.Value.ToString();
            k = store & msaManager.StringIntoValue("F0");
            k = k >> 4;
            s_equ5.Value = k;
            tb_eq6.Text = s_equ5.Value.ToString();

            store = msaManager.ReadAddress(159, 0);
            j = store & msaManager.StringIntoValue("0F");
            s_equ6.Value = j;
            tb_eq7.Text = s_equ6.Value.ToString();
            k = store & msaManager.StringIntoValue("F0");
            k = k >> 4;
            s_equ7.Value = k;
            tb_eq8.Text = s_equ7.Value.ToString();


            // Registers 170 to 173 feed the eight amplitude combo boxes in nibble pairs, the same
            // layout the Rx_amp handlers write.
            store = msaManager.ReadAddress(170, 0);
            j = store & msaManager.StringIntoValue("0F");
            // Setting SelectedIndex to a different value raises SelectionChanged, so for Rx_amp2
            // to Rx_amp7 the handlers above run during the refresh and write their code register
            // and nibble back to the device.
            Rx_amp0.SelectedIndex = j;
            k = store & msaManager.StringIntoValue("F0");
            k = k >> 4;
            Rx_amp1.SelectedIndex = k;

            store = msaManager.ReadAddress(171, 0);
            j = store & msaManager.StringIntoValue("0F");
            // Pairs with Rx_amp3 below: one read of register 171 serves both, just as the two
            // handlers share it when writing.
            Rx_amp2.SelectedIndex = j;
            k = store & msaManager.StringIntoValue("F0");
            k = k >> 4;
            Rx_amp3.SelectedIndex = k;

            store = msaManager.ReadAddress(172, 0);
            j = store & msaManager.StringIntoValue("0F");
            Rx_amp4.SelectedIndex = j;
            k = store & msaManager.StringIntoValue("F0");
            k = k >> 4;
            Rx_amp5.SelectedIndex = k;

            store = msaManager.ReadAddress(173, 0);
            j = store & msaManager.StringIntoValue("0F");
            Rx_amp6.SelectedIndex = j;
            k = store & msaManager.StringIntoValue("F0");
            k = k >> 4;
            Rx_amp7.SelectedIndex = k;


            // Registers 162 to 165 hold the pre values, and each nibble is halved before display:
            // a low nibble of 7 shows as 3.5, and the largest nibble, 15, shows as 7.5.
            store = msaManager.ReadAddress(162, 0);
            j = store & msaManager.StringIntoValue("0F");
            s_pre0.Value = j / 2.0;
            tb_pre1.Text = s_pre0.Value.ToString();
            k = store & msaManager.StringIntoValue("F0");
            k = k >> 4;
            // Dividing by 2.0 rather than 2 keeps the half step; integer division would turn 7
            // into 3.
            s_pre1.Value = k / 2.0;
            tb_pre2.Text = s_pre1.Value.ToString();

            store = msaManager.ReadAddress(163, 0);
            j = store & msaManager.StringIntoValue("0F");
            s_pre2.Value = j / 2.0;
            tb_pre3.Text = s_pre2.Value.ToString();
            k = store & msaManager.StringIntoValue("F0");
            k = k >> 4;
            s_pre3.Value = k / 2.0;
            tb_pre4.Text = s_pre3.Value.ToString();

            store = msaManager.ReadAddress(164, 0);
            j = store & msaManager.StringIntoValue("0F");
            s_pre4.Value = j / 2.0;
            tb_pre5.Text = s_pre4.Value.ToString();
            k = store & msaManager.StringIntoValue("F0");
            k = k >> 4;
            s_pre5.Value = k / 2.0;
            tb_pre6.Text = s_pre5.Value.ToString();

            store = msaManager.ReadAddress(165, 0);
            j = store & msaManager.StringIntoValue("0F");
            s_pre6.Value = j / 2.0;
            tb_pre7.Text = s_pre6.Value.ToString();
            k = store & msaManager.StringIntoValue("F0");
            k = k >> 4;
            s_pre7.Value = k / 2.0;
            tb_pre8.Text = s_pre7.Value.ToString();


            // Post values in 166 to 169 use the same nibble split as the equalizer registers, with
            // no scaling, so each shows as 0 to 15.
            store = msaManager.ReadAddress(166, 0);
            j = store & msaManager.StringIntoValue("0F");
            s_post0.Value = j;
            tb_post1.Text = s_post0.Value.ToString();
            k = store & msaManager.StringIntoValue("F0");
            k = k >> 4;
            s_post1.Value = k;
            tb_post2.Text = s_post1.Value.ToString();

            store = msaManager.ReadAddress(167, 0);
            j = store & msaManager.StringIntoValue("0F");
            s_post2.Value = j;
            tb_post3.Text = s_post2.Value.ToString();
            k = store & msaManager.StringIntoValue("F0");
            k = k >> 4;
            s_post3.Value = k;
            tb_post4.Text = s_post3.Value.ToString();

            store = msaManager.ReadAddress(168, 0);
            j = store & msaManager.StringIntoValue("0F");
            s_post4.Value = j;
            tb_post5.Text = s_post4.Value.ToString();
            k = store & msaManager.StringIntoValue("F0");
            k = k >> 4;
            s_post5.Value = k;
            tb_post6.Text = s_post5.Value.ToString();

            store = msaManager.ReadAddress(169, 0);
            j = store & msaManager.StringIntoValue("0F");
            s_post6.Value = j;
            tb_post7.Text = s_post6.Value.ToString();
            k = store & msaManager.StringIntoValue("F0");
            k = k >> 4;
            s_post7.Value = k;
            tb_post8.Text = s_post7.Value.ToString();

            #endregion

            // Resumes only when every read above has returned.
            ResumeMonitor();
        }

        /// <summary>
        /// Hides the eight per-lane boxes and writes 0xFF to register 0x8F (first radio button), to
        /// 0x90 (second) or to both if both are checked. With neither checked, only the boxes are
        /// hidden.
        /// </summary>
        private void btn_applyAll_Click(object sender, RoutedEventArgs e)
        {

            if (!msaManager.IsConnected())
            {
                lb_DisplayStatus.Items.Clear();
                lb_DisplayStatus.Items.Add("Please Connect to the device");
                return;
            }

            int i = 0;

            // Paused even if neither radio button is checked, in which case no register is written
            // before ResumeMonitor.
            PauseMonitor();

            l1.Visibility = Visibility.Hidden;
            l2.Visibility = Visibility.Hidden;
            l3.Visibility = Visibility.Hidden;
            l4.Visibility = Visibility.Hidden;
            l5.Visibility = Visibility.Hidden;
            l6.Visibility = Visibility.Hidden;
            l7.Visibility = Visibility.Hidden;
            l8.Visibility = Visibility.Hidden;

            // Convert.ToBoolean on the boxed bool? turns an unset (null) IsChecked into false, so
            // an indeterminate radio button counts as unchecked.
            if (Convert.ToBoolean(rb_appinit.IsChecked))
            {

                // Register 127 gets 16 again right before the full-byte write, the same page value
                // the Rx_amp and refresh handlers use.
                msaManager.I2CWrite(127, 16);
                i = 0xFF;
                // 0xFF sets all eight bits at once; l1_Click to l8_Click set the same bits one at
                // a time.
                msaManager.I2CWrite(0x8F, i);

            }
            if (Convert.ToBoolean(rb_appall.IsChecked))
            {

                msaManager.I2CWrite(127, 16);
                i = 0xFF;
                msaManager.I2CWrite(0x90, i);

            }

            ResumeMonitor();
        }

        /// <summary>
        /// Only shows the eight per-lane boxes so single bits can be set one at a time; it sends
        /// nothing to the device.
        /// </summary>
        private void btn_applyLane_Click(object sender, RoutedEventArgs e)
        {

            if (!msaManager.IsConnected())
            {
                lb_DisplayStatus.Items.Clear();
                lb_DisplayStatus.Items.Add("Please Connect to the device");
                return;
            }

            PauseMonitor();

            l1.Visibility = Visibility.Visible;
            l2.Visibility = Visibility.Visible;
            l3.Visibility = Visibility.Visible;
            l4.Visibility = Visibility.Visible;
            l5.Visibility = Visibility.Visible;
            l6.Visibility = Visibility.Visible;
            l7.Visibility = Visibility.Visible;
            l8.Visibility = Visibility.Visible;

            ResumeMonitor();

        }

        /// <summary>
        /// Sets or clears bit 0 of register 0x8F or 0x90 to match l1, through RxTxTempVccCheckBox,
        /// according to the radio buttons read when it is clicked. The trailing 16 is the same
        /// value written to register 127 elsewhere in this file.
        /// </summary>
        private void l1_Click(object sender, RoutedEventArgs e)
        {

            PauseMonitor();

            // The two ifs are independent: with both radio buttons checked both registers get the
            // bit, and with neither checked nothing is written.
            if (Convert.ToBoolean(rb_appinit.IsChecked))
                msaManager.RxTxTempVccCheckBox(0x8F, BITS.BIT0, Convert.ToBoolean(l1.IsChecked), 16);

            if (Convert.ToBoolean(rb_appall.IsChecked))
                msaManager.RxTxTempVccCheckBox(0x90, BITS.BIT0, Convert.ToBoolean(l1.IsChecked), 16);

            ResumeMonitor();
        }

        /// <summary>
        /// Same as l1 but for bit 1; l3 to l8 continue the pattern, with box n driving bit n-1.
        /// </summary>
        private void l2_Click(object sender, RoutedEventArgs e)
        {

            PauseMonitor();

            if (Convert.ToBoolean(rb_appinit.IsChecked))
                msaManager.RxTxTempVccCheckBox(0x8F, BITS.BIT1, Convert.ToBoolean(l2.IsChecked), 16);

            if (Convert.ToBoolean(rb_appall.IsChecked))
                msaManager.RxTxTempVccCheckBox(0x90, BITS.BIT1, Convert.ToBoolean(l2.IsChecked), 16);

            ResumeMonitor();
        }

        /// <summary>
        /// Drives bit 2 of 0x8F or 0x90 from l3's check state.
        /// </summary>
        private void l3_Click(object sender, RoutedEventArgs e)
        {

            PauseMonitor();

            if (Convert.ToBoolean(rb_appinit.IsChecked))
                msaManager.RxTxTempVccCheckBox(0x8F, BITS.BIT2, Convert.ToBoolean(l3.IsChecked), 16);

            if (Convert.ToBoolean(rb_appall.IsChecked))
                msaManager.RxTxTempVccCheckBox(0x90, BITS.BIT2, Convert.ToBoolean(l3.IsChecked), 16);

            ResumeMonitor();
        }

        /// <summary>
        /// Drives bit 3 from l4.
        /// </summary>
        private void l4_Click(object sender, RoutedEventArgs e)
        {

            PauseMonitor();

            if (Convert.ToBoolean(rb_appinit.IsChecked))
                msaManager.RxTxTempVccCheckBox(0x8F, BITS.BIT3, Convert.ToBoolean(l4.IsChecked), 16);

            if (Convert.ToBoolean(rb_appall.IsChecked))
                msaManager.RxTxTempVccCheckBox(0x90, BITS.BIT3, Convert.ToBoolean(l4.IsChecked), 16);

            ResumeMonitor();
        }

        /// <summary>
        /// Drives bit 4 from l5.
        /// </summary>
        private void l5_Click(object sender, RoutedEventArgs e)
        {

            PauseMonitor();

            if (Convert.ToBoolean(rb_appinit.IsChecked))
                msaManager.RxTxTempVccCheckBox(0x8F, BITS.BIT4, Convert.ToBoolean(l5.IsChecked), 16);

            if (Convert.ToBoolean(rb_appall.IsChecked))
                msaManager.RxTxTempVccCheckBox(0x90, BITS.BIT4, Convert.ToBoolean(l5.IsChecked), 16);

            ResumeMonitor();
        }

        /// <summary>
        /// Drives bit 5 from l6.
        /// </summary>
        private void l6_Click(object sender, RoutedEventArgs e)
        {

            PauseMonitor();

            if (Convert.ToBoolean(rb_appinit.IsChecked))
                msaManager.RxTxTempVccCheckBox(0x8F, BITS.BIT5, Convert.ToBoolean(l6.IsChecked), 16);

            if (Convert.ToBoolean(rb_appall.IsChecked))
                msaManager.RxTxTempVccCheckBox(0x90, BITS.BIT5, Convert.ToBoolean(l6.IsChecked), 16);

            ResumeMonitor();
        }

        /// <summary>
        /// Drives bit 6 from l7.
        /// </summary>
        private void l7_Click(object sender, RoutedEventArgs e)
        {

            PauseMonitor();

            if (Convert.ToBoolean(rb_appinit.IsChecked))
                msaManager.RxTxTempVccCheckBox(0x8F, BITS.BIT6, Convert.ToBoolean(l7.IsChecked), 16);

            if (Convert.ToBoolean(rb_appall.IsChecked))
                msaManager.RxTxTempVccCheckBox(0x90, BITS.BIT6, Convert.ToBoolean(l7.IsChecked), 16);

            ResumeMonitor();
        }

        /// <summary>
        /// Drives bit 7, the highest bit of the byte that btn_applyAll_Click sets whole with 0xFF,
        /// from l8.
        /// </summary>
        private void l8_Click(object sender, RoutedEventArgs e)
        {

            PauseMonitor();

            if (Convert.ToBoolean(rb_appinit.IsChecked))
                msaManager.RxTxTempVccCheckBox(0x8F, BITS.BIT7, Convert.ToBoolean(l8.IsChecked), 16);

            if (Convert.ToBoolean(rb_appall.IsChecked))
                msaManager.RxTxTempVccCheckBox(0x90, BITS.BIT7, Convert.ToBoolean(l8.IsChecked), 16);

            ResumeMonitor();

        }
        #endregion
        #endregion
    }
}
