/*
 * Refreshes the module monitoring view in one synchronous pass over the I2C bus through
 * msaManager. Raw bytes land in ReadBuff, or come back as single values from ReadXBuffer. Flag
 * bits then go through IsBitSet into UC_OSFPXD fields via FlagAsserted, and measurements are
 * scaled into text via SetTextBoxt. Before the upper reads, the code writes a page to register
 * 0x7F and a channel to 0x7E. The same offsets are read twice, first with channel 0 for suffixes 0
 * to 7 and then with channel 1 for suffixes 8 to 15. The is_mw field picks linear or 10·log10
 * decibel display for the power thresholds.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Threading;

namespace QUAREDEX.User_Controls
{
    /// <summary>
    /// Interaction logic for UC_OSFPXD.xaml
    /// </summary>
    public partial class UC_OSFPXD : UserControl
    {
		/// <summary>
		/// Runs the whole refresh as one straight sequence of blocking bus calls, with no branching
		/// except the is_mw display choice. Each later block depends on the page and channel
		/// registers written just before it. On return the module is left with page 0x11 and
		/// channel 1 selected, the last values written at the end of this method. Any code that
		/// reads paged registers after Monitor must therefore select its own page first rather than
		/// assume page 01h or channel 0.
		/// </summary>
		public void Monitor()
        {

            // ReadBuff is a class member, not a local. It is replaced with a new array of the
            // needed length before each read of a different size, so other members that use
            // ReadBuff see whichever array this method assigned last.
            ReadBuff = new byte[1]; //A0h, 00h, 145: Flags for TVCC =VCC1 (High byte) and TEMP (low byte) for:
            // Bytes 145 and 160 are on page 01h.
            msaManager.I2CWrite(127, 1);
            // Fills the one-byte buffer from offset 145. Index 0 is the only byte the bit tests
            // below look at.
            msaManager.ReadI2c(145, ref ReadBuff);
            // Local flags for the two supply-related bits of the byte at 145. They are passed
            // straight into the TEC current calls further down rather than stored on the control.
            bool elps_vcc1H = false;
            bool elps_vcc1L = false;

            // Bit 0 (mask 0x01) drives elps_vcc1H and bit 1 (mask 0x02) drives elps_vcc1L. For
            // example, a byte of 0x03 sets both true, and 0x04 leaves both false.
            elps_vcc1H = ((ReadBuff[0] & 0x01) == 0x01);
            // Comparing the masked value to the mask itself yields a plain bool. Writing
            // ReadBuff[0] & 0x02 alone would give an int and would not compile as a bool in C#.
            elps_vcc1L = ((ReadBuff[0] & 0x02) == 0x02);

            //our boards don't have this flag
            bool elps_TLaserTXWarn = !((ReadBuff[0] & 0x04) == 0x04);



            //read Aux monitoring values
            msaManager.ReadI2c(160, ref ReadBuff);

            // These monitor calls take their own register offsets and do not use ReadBuff. They
            // read lower memory, which does not depend on the selected page.
            SetTextBoxt(txt_temp, msaManager.TemperatureMeasurement(0x0E, 2).ToString());
            // The "0.##" format keeps at most two decimals and drops trailing zeros. For example,
            // 3.2917 shows as "3.29" and 3.3 shows as "3.3".
            SetTextBoxt(txt_supply3_3, msaManager.SupplyVoltageMeasurements(0x10,false).ToString("0.##"));
            // The bool from bit 0 of offset 145 is handed to the current reading. What
            // TECSuplyCurrent1 does with it is decided inside msaManager.
            SetTextBoxt(txt_TECsupplyCurr1, msaManager.TECSuplyCurrent1(elps_vcc1H).ToString());
            // Same pattern as the line above, but with bit 1 of offset 145 and the second current
            // reading.
            SetTextBoxt(txt_TECsupplyCurr2, msaManager.TECSuplyCurrent2(elps_vcc1L).ToString());
            // Reuses SupplyVoltageMeasurements with offset 0x16 and the inverted bit-2 flag, and
            // shows the result without a format string, so every digit the double carries is
            // displayed.
            SetTextBoxt(txt_LaserTemp, msaManager.SupplyVoltageMeasurements(0x16,elps_TLaserTXWarn).ToString());
            // Four bytes are allocated even though only indices 1 to 3 are decoded below. Those
            // indices correspond to offsets 9, 10 and 11 when the read starts at 8.
            ReadBuff = new byte[4];
            // Offset 8 is below 128, like the monitor offsets above, so this read does not follow
            // the page 01h selection made earlier.
            msaManager.ReadI2c(8,ref ReadBuff);

            // Byte at offset 9, high nibble. Bits 7 to 4 feed the VCC low warning, high warning,
            // low alarm and high alarm fields in that order. Each field is passed by reference, so
            // FlagAsserted works on the field itself.
            FlagAsserted(ref elps_vccLW, msaManager.IsBitSet(ReadBuff[1], BITS.BIT7));
            FlagAsserted(ref elps_vccHW, msaManager.IsBitSet(ReadBuff[1], BITS.BIT6));
            FlagAsserted(ref elps_vccLA, msaManager.IsBitSet(ReadBuff[1], BITS.BIT5));
            FlagAsserted(ref elps_vccHA, msaManager.IsBitSet(ReadBuff[1], BITS.BIT4));
            // Low nibble of the same byte holds the temperature flags in the same LW, HW, LA, HA
            // order from bit 3 down to bit 0. For example, a byte of 0x90 asserts only elps_vccLW
            // and elps_tempLW.
            FlagAsserted(ref elps_tempLW, msaManager.IsBitSet(ReadBuff[1], BITS.BIT3));
            FlagAsserted(ref elps_tempHW, msaManager.IsBitSet(ReadBuff[1], BITS.BIT2));
            FlagAsserted(ref elps_tempLA, msaManager.IsBitSet(ReadBuff[1], BITS.BIT1));
            FlagAsserted(ref elps_tempHA, msaManager.IsBitSet(ReadBuff[1], BITS.BIT0));

            FlagAsserted(ref elps_AUX_LW2, msaManager.IsBitSet(ReadBuff[2], BITS.BIT7));
            FlagAsserted(ref elps_AUX_HW2, msaManager.IsBitSet(ReadBuff[2], BITS.BIT6));
            FlagAsserted(ref elps_AUX_LA2, msaManager.IsBitSet(ReadBuff[2], BITS.BIT5));
            FlagAsserted(ref elps_AUX_HA2, msaManager.IsBitSet(ReadBuff[2], BITS.BIT4));
            FlagAsserted(ref elps_AUX_LW1, msaManager.IsBitSet(ReadBuff[2], BITS.BIT3));
            FlagAsserted(ref elps_AUX_HW1, msaManager.IsBitSet(ReadBuff[2], BITS.BIT2));
            FlagAsserted(ref elps_AUX_LA1, msaManager.IsBitSet(ReadBuff[2], BITS.BIT1));
            FlagAsserted(ref elps_AUX_HA1, msaManager.IsBitSet(ReadBuff[2], BITS.BIT0));

            FlagAsserted(ref elps_vendorLW, msaManager.IsBitSet(ReadBuff[3], BITS.BIT7));
            FlagAsserted(ref elps_vendorHW, msaManager.IsBitSet(ReadBuff[3], BITS.BIT6));
            FlagAsserted(ref elps_vendorLA, msaManager.IsBitSet(ReadBuff[3], BITS.BIT5));
            FlagAsserted(ref elps_vendorHA, msaManager.IsBitSet(ReadBuff[3], BITS.BIT4));
            FlagAsserted(ref elps_AUX_LW3, msaManager.IsBitSet(ReadBuff[3], BITS.BIT3));
            FlagAsserted(ref elps_AUX_HW3, msaManager.IsBitSet(ReadBuff[3], BITS.BIT2));
            FlagAsserted(ref elps_AUX_LA3, msaManager.IsBitSet(ReadBuff[3], BITS.BIT1));
            FlagAsserted(ref elps_AUX_HA3, msaManager.IsBitSet(ReadBuff[3], BITS.BIT0));

            // The three readings below use getters that take no offset here. Each is formatted
            // "0.##", so a value of 25 prints as "25" and 1.005 prints as "1" or "1.01" depending
            // on double rounding.
            SetTextBoxt(val_VCC, msaManager.Get_VCC().ToString("0.##"));
            SetTextBoxt(val_current, msaManager.GetCurrent_sens(0).ToString("0.##"));
            SetTextBoxt(val_temperature, msaManager.Get_temperature(0).ToString("0.##"));



            // From here on, offsets 134 to 200 are read with page 0x11 and channel 0 selected. The
            // flag and threshold fields fed in this half all carry suffixes 0 to 7.
            msaManager.I2CWrite(0x7F, 0x11); //Select Page at &H160, &H16 (page 0x11 is Thresholds page)
            msaManager.I2CWrite(0x7E, 0x00); //Select Channel 0
            
            //For split flags:

            //byte 134 (A2-00-134)
            ReadBuff = new byte[8];
            // Eight bytes from offset 134, so ReadBuff[i] holds offset 134 + i. For example,
            // ReadBuff[5] is offset 139 and ReadBuff[7] is offset 141.
            msaManager.ReadI2c(134, ref ReadBuff);

            // Within each byte, BIT7 maps to suffix 7 and BIT0 to suffix 0, so the bit number
            // equals the field suffix for channel 0. For example, a byte of 0x81 asserts
            // elps_sttch7 and elps_sttch0 only.
            FlagAsserted(ref elps_sttch7, msaManager.IsBitSet(ReadBuff[0], BITS.BIT7));
            FlagAsserted(ref elps_sttch6, msaManager.IsBitSet(ReadBuff[0], BITS.BIT6));
            FlagAsserted(ref elps_sttch5, msaManager.IsBitSet(ReadBuff[0], BITS.BIT5));
            FlagAsserted(ref elps_sttch4, msaManager.IsBitSet(ReadBuff[0], BITS.BIT4));
            FlagAsserted(ref elps_sttch3, msaManager.IsBitSet(ReadBuff[0], BITS.BIT3));
            FlagAsserted(ref elps_sttch2, msaManager.IsBitSet(ReadBuff[0], BITS.BIT2));
            FlagAsserted(ref elps_sttch1, msaManager.IsBitSet(ReadBuff[0], BITS.BIT1));
            FlagAsserted(ref elps_sttch0, msaManager.IsBitSet(ReadBuff[0], BITS.BIT0));

            // Offset 135 feeds the elps_txFault fields with the same bit-equals-suffix mapping.
            FlagAsserted(ref elps_txFault7, msaManager.IsBitSet(ReadBuff[1], BITS.BIT7));
            FlagAsserted(ref elps_txFault6, msaManager.IsBitSet(ReadBuff[1], BITS.BIT6));
            FlagAsserted(ref elps_txFault5, msaManager.IsBitSet(ReadBuff[1], BITS.BIT5));
            FlagAsserted(ref elps_txFault4, msaManager.IsBitSet(ReadBuff[1], BITS.BIT4));
            FlagAsserted(ref elps_txFault3, msaManager.IsBitSet(ReadBuff[1], BITS.BIT3));
            FlagAsserted(ref elps_txFault2, msaManager.IsBitSet(ReadBuff[1], BITS.BIT2));
            FlagAsserted(ref elps_txFault1, msaManager.IsBitSet(ReadBuff[1], BITS.BIT1));
            FlagAsserted(ref elps_txFault0, msaManager.IsBitSet(ReadBuff[1], BITS.BIT0));

            // Offset 136 feeds the elps_txLOS fields.
            FlagAsserted(ref elps_txLOS7, msaManager.IsBitSet(ReadBuff[2], BITS.BIT7));
            FlagAsserted(ref elps_txLOS6, msaManager.IsBitSet(ReadBuff[2], BITS.BIT6));
            FlagAsserted(ref elps_txLOS5, msaManager.IsBitSet(ReadBuff[2], BITS.BIT5));
            FlagAsserted(ref elps_txLOS4, msaManager.IsBitSet(ReadBuff[2], BITS.BIT4));
            FlagAsserted(ref elps_txLOS3, msaManager.IsBitSet(ReadBuff[2], BITS.BIT3));
            FlagAsserted(ref elps_txLOS2, msaManager.IsBitSet(ReadBuff[2], BITS.BIT2));
            FlagAsserted(ref elps_txLOS1, msaManager.IsBitSet(ReadBuff[2], BITS.BIT1));
            FlagAsserted(ref elps_txLOS0, msaManager.IsBitSet(ReadBuff[2], BITS.BIT0));

            // Offset 137 feeds the elps_txLOL fields.
            FlagAsserted(ref elps_txLOL7, msaManager.IsBitSet(ReadBuff[3], BITS.BIT7));
            FlagAsserted(ref elps_txLOL6, msaManager.IsBitSet(ReadBuff[3], BITS.BIT6));
            FlagAsserted(ref elps_txLOL5, msaManager.IsBitSet(ReadBuff[3], BITS.BIT5));
            FlagAsserted(ref elps_txLOL4, msaManager.IsBitSet(ReadBuff[3], BITS.BIT4));
            FlagAsserted(ref elps_txLOL3, msaManager.IsBitSet(ReadBuff[3], BITS.BIT3));
            FlagAsserted(ref elps_txLOL2, msaManager.IsBitSet(ReadBuff[3], BITS.BIT2));
            FlagAsserted(ref elps_txLOL1, msaManager.IsBitSet(ReadBuff[3], BITS.BIT1));
            FlagAsserted(ref elps_txLOL0, msaManager.IsBitSet(ReadBuff[3], BITS.BIT0));




            // Decoding continues at index 5, offset 139, for the elps_txpwrHA fields. For example,
            // 0x04 there asserts only elps_txpwrHA2.
            FlagAsserted(ref elps_txpwrHA7, msaManager.IsBitSet(ReadBuff[5], BITS.BIT7));
            FlagAsserted(ref elps_txpwrHA6, msaManager.IsBitSet(ReadBuff[5], BITS.BIT6));
            FlagAsserted(ref elps_txpwrHA5, msaManager.IsBitSet(ReadBuff[5], BITS.BIT5));
            FlagAsserted(ref elps_txpwrHA4, msaManager.IsBitSet(ReadBuff[5], BITS.BIT4));
            FlagAsserted(ref elps_txpwrHA3, msaManager.IsBitSet(ReadBuff[5], BITS.BIT3));
            FlagAsserted(ref elps_txpwrHA2, msaManager.IsBitSet(ReadBuff[5], BITS.BIT2));
            FlagAsserted(ref elps_txpwrHA1, msaManager.IsBitSet(ReadBuff[5], BITS.BIT1));
            FlagAsserted(ref elps_txpwrHA0, msaManager.IsBitSet(ReadBuff[5], BITS.BIT0));

            // Index 6, offset 140, feeds elps_txpwrLA.
            FlagAsserted(ref elps_txpwrLA7, msaManager.IsBitSet(ReadBuff[6], BITS.BIT7));
            FlagAsserted(ref elps_txpwrLA6, msaManager.IsBitSet(ReadBuff[6], BITS.BIT6));
            FlagAsserted(ref elps_txpwrLA5, msaManager.IsBitSet(ReadBuff[6], BITS.BIT5));
            FlagAsserted(ref elps_txpwrLA4, msaManager.IsBitSet(ReadBuff[6], BITS.BIT4));
            FlagAsserted(ref elps_txpwrLA3, msaManager.IsBitSet(ReadBuff[6], BITS.BIT3));
            FlagAsserted(ref elps_txpwrLA2, msaManager.IsBitSet(ReadBuff[6], BITS.BIT2));
            FlagAsserted(ref elps_txpwrLA1, msaManager.IsBitSet(ReadBuff[6], BITS.BIT1));
            FlagAsserted(ref elps_txpwrLA0, msaManager.IsBitSet(ReadBuff[6], BITS.BIT0));

            // Index 7, offset 141, feeds elps_txpwrHW, the last byte of this eight-byte read.
            FlagAsserted(ref elps_txpwrHW7, msaManager.IsBitSet(ReadBuff[7], BITS.BIT7));
            FlagAsserted(ref elps_txpwrHW6, msaManager.IsBitSet(ReadBuff[7], BITS.BIT6));
            FlagAsserted(ref elps_txpwrHW5, msaManager.IsBitSet(ReadBuff[7], BITS.BIT5));
            FlagAsserted(ref elps_txpwrHW4, msaManager.IsBitSet(ReadBuff[7], BITS.BIT4));
            FlagAsserted(ref elps_txpwrHW3, msaManager.IsBitSet(ReadBuff[7], BITS.BIT3));
            FlagAsserted(ref elps_txpwrHW2, msaManager.IsBitSet(ReadBuff[7], BITS.BIT2));
            FlagAsserted(ref elps_txpwrHW1, msaManager.IsBitSet(ReadBuff[7], BITS.BIT1));
            FlagAsserted(ref elps_txpwrHW0, msaManager.IsBitSet(ReadBuff[7], BITS.BIT0));


            // Page and channel are written again before the next read. Each block therefore sets
            // its own selection instead of relying on what the previous block left.
            msaManager.I2CWrite(0x7F, 0x11); //Select Page at &H160, &H16 (page 0x11 is Thresholds page)
            msaManager.I2CWrite(0x7E, 0x00); //Select Channel 0

            //byte 142 (A2-00-142)
            ReadBuff = new byte[8];
            // Eight bytes from offset 142, so indices 0 to 7 cover offsets 142 to 149.
            msaManager.ReadI2c(142, ref ReadBuff);

            // Offset 142 feeds elps_txpwrLW, BIT7 to suffix 7 down to BIT0 to suffix 0.
            FlagAsserted(ref elps_txpwrLW7, msaManager.IsBitSet(ReadBuff[0], BITS.BIT7));
            FlagAsserted(ref elps_txpwrLW6, msaManager.IsBitSet(ReadBuff[0], BITS.BIT6));
            FlagAsserted(ref elps_txpwrLW5, msaManager.IsBitSet(ReadBuff[0], BITS.BIT5));
            FlagAsserted(ref elps_txpwrLW4, msaManager.IsBitSet(ReadBuff[0], BITS.BIT4));
            FlagAsserted(ref elps_txpwrLW3, msaManager.IsBitSet(ReadBuff[0], BITS.BIT3));
            FlagAsserted(ref elps_txpwrLW2, msaManager.IsBitSet(ReadBuff[0], BITS.BIT2));
            FlagAsserted(ref elps_txpwrLW1, msaManager.IsBitSet(ReadBuff[0], BITS.BIT1));
            FlagAsserted(ref elps_txpwrLW0, msaManager.IsBitSet(ReadBuff[0], BITS.BIT0));

            // Offset 143 feeds the elps_txBHA fields.
            FlagAsserted(ref elps_txBHA7, msaManager.IsBitSet(ReadBuff[1], BITS.BIT7));
            FlagAsserted(ref elps_txBHA6, msaManager.IsBitSet(ReadBuff[1], BITS.BIT6));
            FlagAsserted(ref elps_txBHA5, msaManager.IsBitSet(ReadBuff[1], BITS.BIT5));
            FlagAsserted(ref elps_txBHA4, msaManager.IsBitSet(ReadBuff[1], BITS.BIT4));
            FlagAsserted(ref elps_txBHA3, msaManager.IsBitSet(ReadBuff[1], BITS.BIT3));
            FlagAsserted(ref elps_txBHA2, msaManager.IsBitSet(ReadBuff[1], BITS.BIT2));
            FlagAsserted(ref elps_txBHA1, msaManager.IsBitSet(ReadBuff[1], BITS.BIT1));
            FlagAsserted(ref elps_txBHA0, msaManager.IsBitSet(ReadBuff[1], BITS.BIT0));

            // Offset 144 feeds the elps_txBLA fields.
            FlagAsserted(ref elps_txBLA7, msaManager.IsBitSet(ReadBuff[2], BITS.BIT7));
            FlagAsserted(ref elps_txBLA6, msaManager.IsBitSet(ReadBuff[2], BITS.BIT6));
            FlagAsserted(ref elps_txBLA5, msaManager.IsBitSet(ReadBuff[2], BITS.BIT5));
            FlagAsserted(ref elps_txBLA4, msaManager.IsBitSet(ReadBuff[2], BITS.BIT4));
            FlagAsserted(ref elps_txBLA3, msaManager.IsBitSet(ReadBuff[2], BITS.BIT3));
            FlagAsserted(ref elps_txBLA2, msaManager.IsBitSet(ReadBuff[2], BITS.BIT2));
            FlagAsserted(ref elps_txBLA1, msaManager.IsBitSet(ReadBuff[2], BITS.BIT1));
            FlagAsserted(ref elps_txBLA0, msaManager.IsBitSet(ReadBuff[2], BITS.BIT0));

            // Offset 145 feeds the elps_txBHW fields. Under page 0x11 this is a different byte
            // from the flag byte read at 145 on page 01h at the start.
            FlagAsserted(ref elps_txBHW7, msaManager.IsBitSet(ReadBuff[3], BITS.BIT7));
            FlagAsserted(ref elps_txBHW6, msaManager.IsBitSet(ReadBuff[3], BITS.BIT6));
            FlagAsserted(ref elps_txBHW5, msaManager.IsBitSet(ReadBuff[3], BITS.BIT5));
            FlagAsserted(ref elps_txBHW4, msaManager.IsBitSet(ReadBuff[3], BITS.BIT4));
            FlagAsserted(ref elps_txBHW3, msaManager.IsBitSet(ReadBuff[3], BITS.BIT3));
            FlagAsserted(ref elps_txBHW2, msaManager.IsBitSet(ReadBuff[3], BITS.BIT2));
            FlagAsserted(ref elps_txBHW1, msaManager.IsBitSet(ReadBuff[3], BITS.BIT1));
            FlagAsserted(ref elps_txBHW0, msaManager.IsBitSet(ReadBuff[3], BITS.BIT0));

            // Offset 146 feeds the elps_txBLW fields.
            FlagAsserted(ref elps_txBLW7, msaManager.IsBitSet(ReadBuff[4], BITS.BIT7));
            FlagAsserted(ref elps_txBLW6, msaManager.IsBitSet(ReadBuff[4], BITS.BIT6));
            FlagAsserted(ref elps_txBLW5, msaManager.IsBitSet(ReadBuff[4], BITS.BIT5));
            FlagAsserted(ref elps_txBLW4, msaManager.IsBitSet(ReadBuff[4], BITS.BIT4));
            FlagAsserted(ref elps_txBLW3, msaManager.IsBitSet(ReadBuff[4], BITS.BIT3));
            FlagAsserted(ref elps_txBLW2, msaManager.IsBitSet(ReadBuff[4], BITS.BIT2));
            FlagAsserted(ref elps_txBLW1, msaManager.IsBitSet(ReadBuff[4], BITS.BIT1));
            FlagAsserted(ref elps_txBLW0, msaManager.IsBitSet(ReadBuff[4], BITS.BIT0));

            // Offset 147 feeds the elps_rxLOS fields.
            FlagAsserted(ref elps_rxLOS7, msaManager.IsBitSet(ReadBuff[5], BITS.BIT7));
            FlagAsserted(ref elps_rxLOS6, msaManager.IsBitSet(ReadBuff[5], BITS.BIT6));
            FlagAsserted(ref elps_rxLOS5, msaManager.IsBitSet(ReadBuff[5], BITS.BIT5));
            FlagAsserted(ref elps_rxLOS4, msaManager.IsBitSet(ReadBuff[5], BITS.BIT4));
            FlagAsserted(ref elps_rxLOS3, msaManager.IsBitSet(ReadBuff[5], BITS.BIT3));
            FlagAsserted(ref elps_rxLOS2, msaManager.IsBitSet(ReadBuff[5], BITS.BIT2));
            FlagAsserted(ref elps_rxLOS1, msaManager.IsBitSet(ReadBuff[5], BITS.BIT1));
            FlagAsserted(ref elps_rxLOS0, msaManager.IsBitSet(ReadBuff[5], BITS.BIT0));

            // Offset 148 feeds the elps_rxLOL fields.
            FlagAsserted(ref elps_rxLOL7, msaManager.IsBitSet(ReadBuff[6], BITS.BIT7));
            FlagAsserted(ref elps_rxLOL6, msaManager.IsBitSet(ReadBuff[6], BITS.BIT6));
            FlagAsserted(ref elps_rxLOL5, msaManager.IsBitSet(ReadBuff[6], BITS.BIT5));
            FlagAsserted(ref elps_rxLOL4, msaManager.IsBitSet(ReadBuff[6], BITS.BIT4));
            FlagAsserted(ref elps_rxLOL3, msaManager.IsBitSet(ReadBuff[6], BITS.BIT3));
            FlagAsserted(ref elps_rxLOL2, msaManager.IsBitSet(ReadBuff[6], BITS.BIT2));
            FlagAsserted(ref elps_rxLOL1, msaManager.IsBitSet(ReadBuff[6], BITS.BIT1));
            FlagAsserted(ref elps_rxLOL0, msaManager.IsBitSet(ReadBuff[6], BITS.BIT0));




            // Offset 149, the last index of this read, feeds elps_rxpwrHA.
            FlagAsserted(ref elps_rxpwrHA7, msaManager.IsBitSet(ReadBuff[7], BITS.BIT7));
            FlagAsserted(ref elps_rxpwrHA6, msaManager.IsBitSet(ReadBuff[7], BITS.BIT6));
            FlagAsserted(ref elps_rxpwrHA5, msaManager.IsBitSet(ReadBuff[7], BITS.BIT5));
            FlagAsserted(ref elps_rxpwrHA4, msaManager.IsBitSet(ReadBuff[7], BITS.BIT4));
            FlagAsserted(ref elps_rxpwrHA3, msaManager.IsBitSet(ReadBuff[7], BITS.BIT3));
            FlagAsserted(ref elps_rxpwrHA2, msaManager.IsBitSet(ReadBuff[7], BITS.BIT2));
            FlagAsserted(ref elps_rxpwrHA1, msaManager.IsBitSet(ReadBuff[7], BITS.BIT1));
            FlagAsserted(ref elps_rxpwrHA0, msaManager.IsBitSet(ReadBuff[7], BITS.BIT0));

            // Page and channel are selected once more, keeping the same page 0x11 and channel 0
            // pair for the final flag block of this half.
            msaManager.I2CWrite(0x7F, 0x11); //Select Page at &H160, &H16 (page 0x11 is Thresholds page)
            msaManager.I2CWrite(0x7E, 0x00); //Select Channel 0
            //byte 150 (A2-00-150)
            ReadBuff = new byte[3];
            // Only three bytes are read here, covering offsets 150, 151 and 152.
            msaManager.ReadI2c(150, ref ReadBuff);

            // Offset 150 feeds elps_rxpwrLA with bit number equal to suffix.
            FlagAsserted(ref elps_rxpwrLA7, msaManager.IsBitSet(ReadBuff[0], BITS.BIT7));
            FlagAsserted(ref elps_rxpwrLA6, msaManager.IsBitSet(ReadBuff[0], BITS.BIT6));
            FlagAsserted(ref elps_rxpwrLA5, msaManager.IsBitSet(ReadBuff[0], BITS.BIT5));
            FlagAsserted(ref elps_rxpwrLA4, msaManager.IsBitSet(ReadBuff[0], BITS.BIT4));
            FlagAsserted(ref elps_rxpwrLA3, msaManager.IsBitSet(ReadBuff[0], BITS.BIT3));
            FlagAsserted(ref elps_rxpwrLA2, msaManager.IsBitSet(ReadBuff[0], BITS.BIT2));
            FlagAsserted(ref elps_rxpwrLA1, msaManager.IsBitSet(ReadBuff[0], BITS.BIT1));
            FlagAsserted(ref elps_rxpwrLA0, msaManager.IsBitSet(ReadBuff[0], BITS.BIT0));

            // Offset 151 feeds elps_rxpwrHW.
            FlagAsserted(ref elps_rxpwrHW7, msaManager.IsBitSet(ReadBuff[1], BITS.BIT7));
            FlagAsserted(ref elps_rxpwrHW6, msaManager.IsBitSet(ReadBuff[1], BITS.BIT6));
            FlagAsserted(ref elps_rxpwrHW5, msaManager.IsBitSet(ReadBuff[1], BITS.BIT5));
            FlagAsserted(ref elps_rxpwrHW4, msaManager.IsBitSet(ReadBuff[1], BITS.BIT4));
            FlagAsserted(ref elps_rxpwrHW3, msaManager.IsBitSet(ReadBuff[1], BITS.BIT3));
            FlagAsserted(ref elps_rxpwrHW2, msaManager.IsBitSet(ReadBuff[1], BITS.BIT2));
            FlagAsserted(ref elps_rxpwrHW1, msaManager.IsBitSet(ReadBuff[1], BITS.BIT1));
            FlagAsserted(ref elps_rxpwrHW0, msaManager.IsBitSet(ReadBuff[1], BITS.BIT0));

            // Offset 152 feeds elps_rxpwrLW, completing the channel 0 flag decoding.
            FlagAsserted(ref elps_rxpwrLW7, msaManager.IsBitSet(ReadBuff[2], BITS.BIT7));
            FlagAsserted(ref elps_rxpwrLW6, msaManager.IsBitSet(ReadBuff[2], BITS.BIT6));
            FlagAsserted(ref elps_rxpwrLW5, msaManager.IsBitSet(ReadBuff[2], BITS.BIT5));
            FlagAsserted(ref elps_rxpwrLW4, msaManager.IsBitSet(ReadBuff[2], BITS.BIT4));
            FlagAsserted(ref elps_rxpwrLW3, msaManager.IsBitSet(ReadBuff[2], BITS.BIT3));
            FlagAsserted(ref elps_rxpwrLW2, msaManager.IsBitSet(ReadBuff[2], BITS.BIT2));
            FlagAsserted(ref elps_rxpwrLW1, msaManager.IsBitSet(ReadBuff[2], BITS.BIT1));
            FlagAsserted(ref elps_rxpwrLW0, msaManager.IsBitSet(ReadBuff[2], BITS.BIT0));



            //Now do AW Thresholds
            msaManager.I2CWrite(0x7E, 0x00); //Select Channel 0

            // These two writes come in reverse order to the earlier blocks (channel, then page).
            // They leave the same page 0x11 and channel 0 selection in place for the threshold
            // reads below.
            msaManager.I2CWrite(0x7F, 0x11); //Select Page at &H160, &H16




            // is_mw is read once per half. If it changes between the channel 0 and channel 1
            // halves, the two groups of text boxes can show different units.
            if (is_mw)
            {
                // Each threshold is a two-byte value read by ReadXBuffer, with channel suffix i at
                // offset 154 + 2i. For example, txpwr3 comes from 160. The raw value is divided by
                // 10000.0, so raw 12345 shows as "1.2345".
                SetTextBoxt(txt_txpwr0, (msaManager.ReadXBuffer(154, 2) / (10000.0)).ToString());
                SetTextBoxt(txt_txpwr1, (msaManager.ReadXBuffer(156, 2) / (10000.0)).ToString());
                SetTextBoxt(txt_txpwr2, (msaManager.ReadXBuffer(158, 2) / (10000.0)).ToString());
                SetTextBoxt(txt_txpwr3, (msaManager.ReadXBuffer(160, 2) / (10000.0)).ToString());
                SetTextBoxt(txt_txpwr4, (msaManager.ReadXBuffer(162, 2) / (10000.0)).ToString());
                SetTextBoxt(txt_txpwr5, (msaManager.ReadXBuffer(164, 2) / (10000.0)).ToString());
                SetTextBoxt(txt_txpwr6, (msaManager.ReadXBuffer(166, 2) / (10000.0)).ToString());
                SetTextBoxt(txt_txpwr7, (msaManager.ReadXBuffer(168, 2) / (10000.0)).ToString());

                // Receive thresholds sit at offset 186 + 2i, directly after the bias block at 170
                // to 184. For example, rxpwr7 reads offset 200.
                SetTextBoxt(txt_rxpwr0, (msaManager.ReadXBuffer(186, 2) / (10000.0)).ToString());
                SetTextBoxt(txt_rxpwr1, (msaManager.ReadXBuffer(188, 2) / (10000.0)).ToString());
                SetTextBoxt(txt_rxpwr2, (msaManager.ReadXBuffer(190, 2) / (10000.0)).ToString());
                SetTextBoxt(txt_rxpwr3, (msaManager.ReadXBuffer(192, 2) / (10000.0)).ToString());
                SetTextBoxt(txt_rxpwr4, (msaManager.ReadXBuffer(194, 2) / (10000.0)).ToString());
                SetTextBoxt(txt_rxpwr5, (msaManager.ReadXBuffer(196, 2) / (10000.0)).ToString());
                SetTextBoxt(txt_rxpwr6, (msaManager.ReadXBuffer(198, 2) / (10000.0)).ToString());
                SetTextBoxt(txt_rxpwr7, (msaManager.ReadXBuffer(200, 2) / (10000.0)).ToString());

            }
            else
            {
                // Converts the same linear value to decibels with 10·log10(raw / 10000.0) and five
                // decimals. Raw 10000 gives "0.00000", raw 20000 gives "3.01030", raw 5000 gives
                // "-3.01030", and raw 0 gives negative infinity text because Math.Log10(0) is
                // -Infinity.
                SetTextBoxt(txt_txpwr0, (10 * Math.Log10(msaManager.ReadXBuffer(154, 2) / (10000.0))).ToString("F5"));
                SetTextBoxt(txt_txpwr1, (10 * Math.Log10(msaManager.ReadXBuffer(156, 2) / (10000.0))).ToString("F5"));
                SetTextBoxt(txt_txpwr2, (10 * Math.Log10(msaManager.ReadXBuffer(158, 2) / (10000.0))).ToString("F5"));
                SetTextBoxt(txt_txpwr3, (10 * Math.Log10(msaManager.ReadXBuffer(160, 2) / (10000.0))).ToString("F5"));
                SetTextBoxt(txt_txpwr4, (10 * Math.Log10(msaManager.ReadXBuffer(162, 2) / (10000.0))).ToString("F5"));
                SetTextBoxt(txt_txpwr5, (10 * Math.Log10(msaManager.ReadXBuffer(164, 2) / (10000.0))).ToString("F5"));
                SetTextBoxt(txt_txpwr6, (10 * Math.Log10(msaManager.ReadXBuffer(166, 2) / (10000.0))).ToString("F5"));
                SetTextBoxt(txt_txpwr7, (10 * Math.Log10(msaManager.ReadXBuffer(168, 2) / (10000.0))).ToString("F5"));

                // Receive values use the same decibel formula at offsets 186 to 200. A raw reading
                // of 1000 becomes 10·log10(0.1) = "-10.00000".
                SetTextBoxt(txt_rxpwr0, (10 * Math.Log10(msaManager.ReadXBuffer(186, 2) / (10000.0))).ToString("F5"));
                SetTextBoxt(txt_rxpwr1, (10 * Math.Log10(msaManager.ReadXBuffer(188, 2) / (10000.0))).ToString("F5"));
                SetTextBoxt(txt_rxpwr2, (10 * Math.Log10(msaManager.ReadXBuffer(190, 2) / (10000.0))).ToString("F5"));
                SetTextBoxt(txt_rxpwr3, (10 * Math.Log10(msaManager.ReadXBuffer(192, 2) / (10000.0))).ToString("F5"));
                SetTextBoxt(txt_rxpwr4, (10 * Math.Log10(msaManager.ReadXBuffer(194, 2) / (10000.0))).ToString("F5"));
                SetTextBoxt(txt_rxpwr5, (10 * Math.Log10(msaManager.ReadXBuffer(196, 2) / (10000.0))).ToString("F5"));
                SetTextBoxt(txt_rxpwr6, (10 * Math.Log10(msaManager.ReadXBuffer(198, 2) / (10000.0))).ToString("F5"));
                SetTextBoxt(txt_rxpwr7, (10 * Math.Log10(msaManager.ReadXBuffer(200, 2) / (10000.0))).ToString("F5"));

            }
            // Bias thresholds are shown in one form only, whatever is_mw is. Each raw value at 170
            // + 2i is multiplied by 0.002, so raw 3250 shows as 6.5.
            SetTextBoxt(txt_txB0, (msaManager.ReadXBuffer(170, 2) * 0.002).ToString());
            SetTextBoxt(txt_txB1, (msaManager.ReadXBuffer(172, 2) * 0.002).ToString());
            SetTextBoxt(txt_txB2, (msaManager.ReadXBuffer(174, 2) * 0.002).ToString());
            SetTextBoxt(txt_txB3, (msaManager.ReadXBuffer(176, 2) * 0.002).ToString());
            SetTextBoxt(txt_txB4, (msaManager.ReadXBuffer(178, 2) * 0.002).ToString());
            SetTextBoxt(txt_txB5, (msaManager.ReadXBuffer(180, 2) * 0.002).ToString());
            SetTextBoxt(txt_txB6, (msaManager.ReadXBuffer(182, 2) * 0.002).ToString());
            SetTextBoxt(txt_txB7, (msaManager.ReadXBuffer(184, 2) * 0.002).ToString());
            // The second half repeats every read above with channel 1 selected. The same offsets
            // and bit positions now feed fields with suffixes 8 to 15.
            msaManager.I2CWrite(0x7F, 0x11); //Select Page at &H160, &H16 (page 0x11 is Thresholds page)
            msaManager.I2CWrite(0x7E, 0x01); //Select Channel 1
            //For split flags:

            //byte 134 (A2-00-134)
            ReadBuff = new byte[8];
            // Same eight-byte layout as the channel 0 read: ReadBuff[i] is offset 134 + i.
            msaManager.ReadI2c(134, ref ReadBuff);

            // For channel 1 the suffix is bit number plus 8: BIT7 to 15 and BIT0 to 8. For
            // example, a byte of 0x81 asserts elps_sttch15 and elps_sttch8.
            FlagAsserted(ref elps_sttch15, msaManager.IsBitSet(ReadBuff[0], BITS.BIT7));
            FlagAsserted(ref elps_sttch14, msaManager.IsBitSet(ReadBuff[0], BITS.BIT6));
            FlagAsserted(ref elps_sttch13, msaManager.IsBitSet(ReadBuff[0], BITS.BIT5));
            FlagAsserted(ref elps_sttch12, msaManager.IsBitSet(ReadBuff[0], BITS.BIT4));
            FlagAsserted(ref elps_sttch11, msaManager.IsBitSet(ReadBuff[0], BITS.BIT3));
            FlagAsserted(ref elps_sttch10, msaManager.IsBitSet(ReadBuff[0], BITS.BIT2));
            FlagAsserted(ref elps_sttch9, msaManager.IsBitSet(ReadBuff[0], BITS.BIT1));
            FlagAsserted(ref elps_sttch8, msaManager.IsBitSet(ReadBuff[0], BITS.BIT0));

            // Offset 135 under channel 1 feeds elps_txFault8 to 15.
            FlagAsserted(ref elps_txFault15, msaManager.IsBitSet(ReadBuff[1], BITS.BIT7));
            FlagAsserted(ref elps_txFault14, msaManager.IsBitSet(ReadBuff[1], BITS.BIT6));
            FlagAsserted(ref elps_txFault13, msaManager.IsBitSet(ReadBuff[1], BITS.BIT5));
            FlagAsserted(ref elps_txFault12, msaManager.IsBitSet(ReadBuff[1], BITS.BIT4));
            FlagAsserted(ref elps_txFault11, msaManager.IsBitSet(ReadBuff[1], BITS.BIT3));
            FlagAsserted(ref elps_txFault10, msaManager.IsBitSet(ReadBuff[1], BITS.BIT2));
            FlagAsserted(ref elps_txFault9, msaManager.IsBitSet(ReadBuff[1], BITS.BIT1));
            FlagAsserted(ref elps_txFault8, msaManager.IsBitSet(ReadBuff[1], BITS.BIT0));

            // Offset 136 under channel 1 feeds elps_txLOS8 to 15.
            FlagAsserted(ref elps_txLOS15, msaManager.IsBitSet(ReadBuff[2], BITS.BIT7));
            FlagAsserted(ref elps_txLOS14, msaManager.IsBitSet(ReadBuff[2], BITS.BIT6));
            FlagAsserted(ref elps_txLOS13, msaManager.IsBitSet(ReadBuff[2], BITS.BIT5));
            FlagAsserted(ref elps_txLOS12, msaManager.IsBitSet(ReadBuff[2], BITS.BIT4));
            FlagAsserted(ref elps_txLOS11, msaManager.IsBitSet(ReadBuff[2], BITS.BIT3));
            FlagAsserted(ref elps_txLOS10, msaManager.IsBitSet(ReadBuff[2], BITS.BIT2));
            FlagAsserted(ref elps_txLOS9, msaManager.IsBitSet(ReadBuff[2], BITS.BIT1));
            FlagAsserted(ref elps_txLOS8, msaManager.IsBitSet(ReadBuff[2], BITS.BIT0));

            // Offset 137 under channel 1 feeds elps_txLOL8 to 15.
            FlagAsserted(ref elps_txLOL15, msaManager.IsBitSet(ReadBuff[3], BITS.BIT7));
            FlagAsserted(ref elps_txLOL14, msaManager.IsBitSet(ReadBuff[3], BITS.BIT6));
            FlagAsserted(ref elps_txLOL13, msaManager.IsBitSet(ReadBuff[3], BITS.BIT5));
            FlagAsserted(ref elps_txLOL12, msaManager.IsBitSet(ReadBuff[3], BITS.BIT4));
            FlagAsserted(ref elps_txLOL11, msaManager.IsBitSet(ReadBuff[3], BITS.BIT3));
            FlagAsserted(ref elps_txLOL10, msaManager.IsBitSet(ReadBuff[3], BITS.BIT2));
            FlagAsserted(ref elps_txLOL9, msaManager.IsBitSet(ReadBuff[3], BITS.BIT1));
            FlagAsserted(ref elps_txLOL8, msaManager.IsBitSet(ReadBuff[3], BITS.BIT0));




            // Index 5, offset 139, feeds elps_txpwrHA8 to 15. For example, 0x04 asserts only
            // elps_txpwrHA10.
            FlagAsserted(ref elps_txpwrHA15, msaManager.IsBitSet(ReadBuff[5], BITS.BIT7));
            FlagAsserted(ref elps_txpwrHA14, msaManager.IsBitSet(ReadBuff[5], BITS.BIT6));
            FlagAsserted(ref elps_txpwrHA13, msaManager.IsBitSet(ReadBuff[5], BITS.BIT5));
            FlagAsserted(ref elps_txpwrHA12, msaManager.IsBitSet(ReadBuff[5], BITS.BIT4));
            FlagAsserted(ref elps_txpwrHA11, msaManager.IsBitSet(ReadBuff[5], BITS.BIT3));
            FlagAsserted(ref elps_txpwrHA10, msaManager.IsBitSet(ReadBuff[5], BITS.BIT2));
            FlagAsserted(ref elps_txpwrHA9, msaManager.IsBitSet(ReadBuff[5], BITS.BIT1));
            FlagAsserted(ref elps_txpwrHA8, msaManager.IsBitSet(ReadBuff[5], BITS.BIT0));

            // Index 6, offset 140, feeds elps_txpwrLA8 to 15.
            FlagAsserted(ref elps_txpwrLA15, msaManager.IsBitSet(ReadBuff[6], BITS.BIT7));
            FlagAsserted(ref elps_txpwrLA14, msaManager.IsBitSet(ReadBuff[6], BITS.BIT6));
            FlagAsserted(ref elps_txpwrLA13, msaManager.IsBitSet(ReadBuff[6], BITS.BIT5));
            FlagAsserted(ref elps_txpwrLA12, msaManager.IsBitSet(ReadBuff[6], BITS.BIT4));
            FlagAsserted(ref elps_txpwrLA11, msaManager.IsBitSet(ReadBuff[6], BITS.BIT3));
            FlagAsserted(ref elps_txpwrLA10, msaManager.IsBitSet(ReadBuff[6], BITS.BIT2));
            FlagAsserted(ref elps_txpwrLA9, msaManager.IsBitSet(ReadBuff[6], BITS.BIT1));
            FlagAsserted(ref elps_txpwrLA8, msaManager.IsBitSet(ReadBuff[6], BITS.BIT0));

            // Index 7, offset 141, feeds elps_txpwrHW8 to 15.
            FlagAsserted(ref elps_txpwrHW15, msaManager.IsBitSet(ReadBuff[7], BITS.BIT7));
            FlagAsserted(ref elps_txpwrHW14, msaManager.IsBitSet(ReadBuff[7], BITS.BIT6));
            FlagAsserted(ref elps_txpwrHW13, msaManager.IsBitSet(ReadBuff[7], BITS.BIT5));
            FlagAsserted(ref elps_txpwrHW12, msaManager.IsBitSet(ReadBuff[7], BITS.BIT4));
            FlagAsserted(ref elps_txpwrHW11, msaManager.IsBitSet(ReadBuff[7], BITS.BIT3));
            FlagAsserted(ref elps_txpwrHW10, msaManager.IsBitSet(ReadBuff[7], BITS.BIT2));
            FlagAsserted(ref elps_txpwrHW9, msaManager.IsBitSet(ReadBuff[7], BITS.BIT1));
            FlagAsserted(ref elps_txpwrHW8, msaManager.IsBitSet(ReadBuff[7], BITS.BIT0));

            // Reselects page 0x11 and channel 1 before reading offsets 142 to 149 again.
            msaManager.I2CWrite(0x7F, 0x11); //Select Page at &H160, &H16 (page 0x11 is Thresholds page)
            msaManager.I2CWrite(0x7E, 0x01); //Select Channel 1
            //byte 142 (A2-00-142)
            ReadBuff = new byte[8];
            // Indices 0 to 7 cover offsets 142 to 149, mirroring the channel 0 read.
            msaManager.ReadI2c(142, ref ReadBuff);

            // Offset 142 feeds elps_txpwrLW8 to 15.
            FlagAsserted(ref elps_txpwrLW15, msaManager.IsBitSet(ReadBuff[0], BITS.BIT7));
            FlagAsserted(ref elps_txpwrLW14, msaManager.IsBitSet(ReadBuff[0], BITS.BIT6));
            FlagAsserted(ref elps_txpwrLW13, msaManager.IsBitSet(ReadBuff[0], BITS.BIT5));
            FlagAsserted(ref elps_txpwrLW12, msaManager.IsBitSet(ReadBuff[0], BITS.BIT4));
            FlagAsserted(ref elps_txpwrLW11, msaManager.IsBitSet(ReadBuff[0], BITS.BIT3));
            FlagAsserted(ref elps_txpwrLW10, msaManager.IsBitSet(ReadBuff[0], BITS.BIT2));
            FlagAsserted(ref elps_txpwrLW9, msaManager.IsBitSet(ReadBuff[0], BITS.BIT1));
            FlagAsserted(ref elps_txpwrLW8, msaManager.IsBitSet(ReadBuff[0], BITS.BIT0));

            // Offset 143 feeds elps_txBHA8 to 15.
            FlagAsserted(ref elps_txBHA15, msaManager.IsBitSet(ReadBuff[1], BITS.BIT7));
            FlagAsserted(ref elps_txBHA14, msaManager.IsBitSet(ReadBuff[1], BITS.BIT6));
            FlagAsserted(ref elps_txBHA13, msaManager.IsBitSet(ReadBuff[1], BITS.BIT5));
            FlagAsserted(ref elps_txBHA12, msaManager.IsBitSet(ReadBuff[1], BITS.BIT4));
            FlagAsserted(ref elps_txBHA11, msaManager.IsBitSet(ReadBuff[1], BITS.BIT3));
            FlagAsserted(ref elps_txBHA10, msaManager.IsBitSet(ReadBuff[1], BITS.BIT2));
            FlagAsserted(ref elps_txBHA9, msaManager.IsBitSet(ReadBuff[1], BITS.BIT1));
            FlagAsserted(ref elps_txBHA8, msaManager.IsBitSet(ReadBuff[1], BITS.BIT0));

            // Offset 144 feeds elps_txBLA8 to 15.
            FlagAsserted(ref elps_txBLA15, msaManager.IsBitSet(ReadBuff[2], BITS.BIT7));
            FlagAsserted(ref elps_txBLA14, msaManager.IsBitSet(ReadBuff[2], BITS.BIT6));
            FlagAsserted(ref elps_txBLA13, msaManager.IsBitSet(ReadBuff[2], BITS.BIT5));
            FlagAsserted(ref elps_txBLA12, msaManager.IsBitSet(ReadBuff[2], BITS.BIT4));
            FlagAsserted(ref elps_txBLA11, msaManager.IsBitSet(ReadBuff[2], BITS.BIT3));
            FlagAsserted(ref elps_txBLA10, msaManager.IsBitSet(ReadBuff[2], BITS.BIT2));
            FlagAsserted(ref elps_txBLA9, msaManager.IsBitSet(ReadBuff[2], BITS.BIT1));
            FlagAsserted(ref elps_txBLA8, msaManager.IsBitSet(ReadBuff[2], BITS.BIT0));

            // Offset 145 feeds elps_txBHW8 to 15.
            FlagAsserted(ref elps_txBHW15, msaManager.IsBitSet(ReadBuff[3], BITS.BIT7));
            FlagAsserted(ref elps_txBHW14, msaManager.IsBitSet(ReadBuff[3], BITS.BIT6));
            FlagAsserted(ref elps_txBHW13, msaManager.IsBitSet(ReadBuff[3], BITS.BIT5));
            FlagAsserted(ref elps_txBHW12, msaManager.IsBitSet(ReadBuff[3], BITS.BIT4));
            FlagAsserted(ref elps_txBHW11, msaManager.IsBitSet(ReadBuff[3], BITS.BIT3));
            FlagAsserted(ref elps_txBHW10, msaManager.IsBitSet(ReadBuff[3], BITS.BIT2));
            FlagAsserted(ref elps_txBHW9, msaManager.IsBitSet(ReadBuff[3], BITS.BIT1));
            FlagAsserted(ref elps_txBHW8, msaManager.IsBitSet(ReadBuff[3], BITS.BIT0));

            // Offset 146 feeds elps_txBLW8 to 15.
            FlagAsserted(ref elps_txBLW15, msaManager.IsBitSet(ReadBuff[4], BITS.BIT7));
            FlagAsserted(ref elps_txBLW14, msaManager.IsBitSet(ReadBuff[4], BITS.BIT6));
            FlagAsserted(ref elps_txBLW13, msaManager.IsBitSet(ReadBuff[4], BITS.BIT5));
            FlagAsserted(ref elps_txBLW12, msaManager.IsBitSet(ReadBuff[4], BITS.BIT4));
            FlagAsserted(ref elps_txBLW11, msaManager.IsBitSet(ReadBuff[4], BITS.BIT3));
            FlagAsserted(ref elps_txBLW10, msaManager.IsBitSet(ReadBuff[4], BITS.BIT2));
            FlagAsserted(ref elps_txBLW9, msaManager.IsBitSet(ReadBuff[4], BITS.BIT1));
            FlagAsserted(ref elps_txBLW8, msaManager.IsBitSet(ReadBuff[4], BITS.BIT0));

            // Offset 147 feeds elps_rxLOS8 to 15.
            FlagAsserted(ref elps_rxLOS15, msaManager.IsBitSet(ReadBuff[5], BITS.BIT7));
            FlagAsserted(ref elps_rxLOS14, msaManager.IsBitSet(ReadBuff[5], BITS.BIT6));
            FlagAsserted(ref elps_rxLOS13, msaManager.IsBitSet(ReadBuff[5], BITS.BIT5));
            FlagAsserted(ref elps_rxLOS12, msaManager.IsBitSet(ReadBuff[5], BITS.BIT4));
            FlagAsserted(ref elps_rxLOS11, msaManager.IsBitSet(ReadBuff[5], BITS.BIT3));
            FlagAsserted(ref elps_rxLOS10, msaManager.IsBitSet(ReadBuff[5], BITS.BIT2));
            FlagAsserted(ref elps_rxLOS9, msaManager.IsBitSet(ReadBuff[5], BITS.BIT1));
            FlagAsserted(ref elps_rxLOS8, msaManager.IsBitSet(ReadBuff[5], BITS.BIT0));

            // Offset 148 feeds elps_rxLOL8 to 15.
            FlagAsserted(ref elps_rxLOL15, msaManager.IsBitSet(ReadBuff[6], BITS.BIT7));
            FlagAsserted(ref elps_rxLOL14, msaManager.IsBitSet(ReadBuff[6], BITS.BIT6));
            FlagAsserted(ref elps_rxLOL13, msaManager.IsBitSet(ReadBuff[6], BITS.BIT5));
            FlagAsserted(ref elps_rxLOL12, msaManager.IsBitSet(ReadBuff[6], BITS.BIT4));
            FlagAsserted(ref elps_rxLOL11, msaManager.IsBitSet(ReadBuff[6], BITS.BIT3));
            FlagAsserted(ref elps_rxLOL10, msaManager.IsBitSet(ReadBuff[6], BITS.BIT2));
            FlagAsserted(ref elps_rxLOL9, msaManager.IsBitSet(ReadBuff[6], BITS.BIT1));
            FlagAsserted(ref elps_rxLOL8, msaManager.IsBitSet(ReadBuff[6], BITS.BIT0));


            // Offset 149 feeds elps_rxpwrHA8 to 15.
            FlagAsserted(ref elps_rxpwrHA15, msaManager.IsBitSet(ReadBuff[7], BITS.BIT7));
            FlagAsserted(ref elps_rxpwrHA14, msaManager.IsBitSet(ReadBuff[7], BITS.BIT6));
            FlagAsserted(ref elps_rxpwrHA13, msaManager.IsBitSet(ReadBuff[7], BITS.BIT5));
            FlagAsserted(ref elps_rxpwrHA12, msaManager.IsBitSet(ReadBuff[7], BITS.BIT4));
            FlagAsserted(ref elps_rxpwrHA11, msaManager.IsBitSet(ReadBuff[7], BITS.BIT3));
            FlagAsserted(ref elps_rxpwrHA10, msaManager.IsBitSet(ReadBuff[7], BITS.BIT2));
            FlagAsserted(ref elps_rxpwrHA9, msaManager.IsBitSet(ReadBuff[7], BITS.BIT1));
            FlagAsserted(ref elps_rxpwrHA8, msaManager.IsBitSet(ReadBuff[7], BITS.BIT0));

            // Reselects page 0x11 and channel 1 before the final three-byte flag read.
            msaManager.I2CWrite(0x7F, 0x11); //Select Page at &H160, &H16 (page 0x11 is Thresholds page)
            msaManager.I2CWrite(0x7E, 0x01); //Select Channel 1
            //byte 150 (A2-00-150)
            ReadBuff = new byte[3];
            // Three bytes from 150, matching the channel 0 read of offsets 150 to 152.
            msaManager.ReadI2c(150, ref ReadBuff);

            // Offset 150 feeds elps_rxpwrLA8 to 15.
            FlagAsserted(ref elps_rxpwrLA15, msaManager.IsBitSet(ReadBuff[0], BITS.BIT7));
            FlagAsserted(ref elps_rxpwrLA14, msaManager.IsBitSet(ReadBuff[0], BITS.BIT6));
            FlagAsserted(ref elps_rxpwrLA13, msaManager.IsBitSet(ReadBuff[0], BITS.BIT5));
            FlagAsserted(ref elps_rxpwrLA12, msaManager.IsBitSet(ReadBuff[0], BITS.BIT4));
            FlagAsserted(ref elps_rxpwrLA11, msaManager.IsBitSet(ReadBuff[0], BITS.BIT3));
            FlagAsserted(ref elps_rxpwrLA10, msaManager.IsBitSet(ReadBuff[0], BITS.BIT2));
            FlagAsserted(ref elps_rxpwrLA9, msaManager.IsBitSet(ReadBuff[0], BITS.BIT1));
            FlagAsserted(ref elps_rxpwrLA8, msaManager.IsBitSet(ReadBuff[0], BITS.BIT0));

            // Offset 151 feeds elps_rxpwrHW8 to 15.
            FlagAsserted(ref elps_rxpwrHW15, msaManager.IsBitSet(ReadBuff[1], BITS.BIT7));
            FlagAsserted(ref elps_rxpwrHW14, msaManager.IsBitSet(ReadBuff[1], BITS.BIT6));
            FlagAsserted(ref elps_rxpwrHW13, msaManager.IsBitSet(ReadBuff[1], BITS.BIT5));
            FlagAsserted(ref elps_rxpwrHW12, msaManager.IsBitSet(ReadBuff[1], BITS.BIT4));
            FlagAsserted(ref elps_rxpwrHW11, msaManager.IsBitSet(ReadBuff[1], BITS.BIT3));
            FlagAsserted(ref elps_rxpwrHW10, msaManager.IsBitSet(ReadBuff[1], BITS.BIT2));
            FlagAsserted(ref elps_rxpwrHW9, msaManager.IsBitSet(ReadBuff[1], BITS.BIT1));
            FlagAsserted(ref elps_rxpwrHW8, msaManager.IsBitSet(ReadBuff[1], BITS.BIT0));

            // Offset 152 feeds elps_rxpwrLW8 to 15, ending the flag decoding.
            FlagAsserted(ref elps_rxpwrLW15, msaManager.IsBitSet(ReadBuff[2], BITS.BIT7));
            FlagAsserted(ref elps_rxpwrLW14, msaManager.IsBitSet(ReadBuff[2], BITS.BIT6));
            FlagAsserted(ref elps_rxpwrLW13, msaManager.IsBitSet(ReadBuff[2], BITS.BIT5));
            FlagAsserted(ref elps_rxpwrLW12, msaManager.IsBitSet(ReadBuff[2], BITS.BIT4));
            FlagAsserted(ref elps_rxpwrLW11, msaManager.IsBitSet(ReadBuff[2], BITS.BIT3));
            FlagAsserted(ref elps_rxpwrLW10, msaManager.IsBitSet(ReadBuff[2], BITS.BIT2));
            FlagAsserted(ref elps_rxpwrLW9, msaManager.IsBitSet(ReadBuff[2], BITS.BIT1));
            FlagAsserted(ref elps_rxpwrLW8, msaManager.IsBitSet(ReadBuff[2], BITS.BIT0));

            //Now do AW Thresholds
            msaManager.I2CWrite(0x7E, 0x01); //Select Channel 1

            // After this write the selection stays at page 0x11 and channel 1, and Monitor changes
            // it no further before returning.
            msaManager.I2CWrite(0x7F, 0x11); //Select Page at &H160, &H16


            // Same threshold layout as channel 0, but the results go to the text boxes numbered 8
            // to 15.
            if (is_mw)
            {
                // Linear form again, raw / 10000.0 at offsets 154 to 168. For example, raw 5000 at
                // 154 shows "0.5" in txt_txpwr8.
                SetTextBoxt(txt_txpwr8, (msaManager.ReadXBuffer(154, 2) / (10000.0)).ToString());
                SetTextBoxt(txt_txpwr9, (msaManager.ReadXBuffer(156, 2) / (10000.0)).ToString());
                SetTextBoxt(txt_txpwr10, (msaManager.ReadXBuffer(158, 2) / (10000.0)).ToString());
                SetTextBoxt(txt_txpwr11, (msaManager.ReadXBuffer(160, 2) / (10000.0)).ToString());
                SetTextBoxt(txt_txpwr12, (msaManager.ReadXBuffer(162, 2) / (10000.0)).ToString());
                SetTextBoxt(txt_txpwr13, (msaManager.ReadXBuffer(164, 2) / (10000.0)).ToString());
                SetTextBoxt(txt_txpwr14, (msaManager.ReadXBuffer(166, 2) / (10000.0)).ToString());
                SetTextBoxt(txt_txpwr15, (msaManager.ReadXBuffer(168, 2) / (10000.0)).ToString());

                // Receive thresholds for channel 1 at offsets 186 to 200 go to txt_rxpwr8 to 15.
                SetTextBoxt(txt_rxpwr8, (msaManager.ReadXBuffer(186, 2) / (10000.0)).ToString());
                SetTextBoxt(txt_rxpwr9, (msaManager.ReadXBuffer(188, 2) / (10000.0)).ToString());
                SetTextBoxt(txt_rxpwr10, (msaManager.ReadXBuffer(190, 2) / (10000.0)).ToString());
                SetTextBoxt(txt_rxpwr11, (msaManager.ReadXBuffer(192, 2) / (10000.0)).ToString());
                SetTextBoxt(txt_rxpwr12, (msaManager.ReadXBuffer(194, 2) / (10000.0)).ToString());
                SetTextBoxt(txt_rxpwr13, (msaManager.ReadXBuffer(196, 2) / (10000.0)).ToString());
                SetTextBoxt(txt_rxpwr14, (msaManager.ReadXBuffer(198, 2) / (10000.0)).ToString());
                SetTextBoxt(txt_rxpwr15, (msaManager.ReadXBuffer(200, 2) / (10000.0)).ToString());
            }
            else
            {
                // Decibel form for channel 1, with the same formula and "F5" formatting. A raw
                // value of 0 again displays as negative infinity.
                SetTextBoxt(txt_txpwr8, (10 * Math.Log10(msaManager.ReadXBuffer(154, 2) / (10000.0))).ToString("F5"));
                SetTextBoxt(txt_txpwr9, (10 * Math.Log10(msaManager.ReadXBuffer(156, 2) / (10000.0))).ToString("F5"));
                SetTextBoxt(txt_txpwr10, (10 * Math.Log10(msaManager.ReadXBuffer(158, 2) / (10000.0))).ToString("F5"));
                SetTextBoxt(txt_txpwr11, (10 * Math.Log10(msaManager.ReadXBuffer(160, 2) / (10000.0))).ToString("F5"));
                SetTextBoxt(txt_txpwr12, (10 * Math.Log10(msaManager.ReadXBuffer(162, 2) / (10000.0))).ToString("F5"));
                SetTextBoxt(txt_txpwr13, (10 * Math.Log10(msaManager.ReadXBuffer(164, 2) / (10000.0))).ToString("F5"));
                SetTextBoxt(txt_txpwr14, (10 * Math.Log10(msaManager.ReadXBuffer(166, 2) / (10000.0))).ToString("F5"));
                SetTextBoxt(txt_txpwr15, (10 * Math.Log10(msaManager.ReadXBuffer(168, 2) / (10000.0))).ToString("F5"));

                // Receive decibel values for channel 1, read from offsets 186 to 200.
                SetTextBoxt(txt_rxpwr8, (10 * Math.Log10(msaManager.ReadXBuffer(186, 2) / (10000.0))).ToString("F5"));
                SetTextBoxt(txt_rxpwr9, (10 * Math.Log10(msaManager.ReadXBuffer(188, 2) / (10000.0))).ToString("F5"));
                SetTextBoxt(txt_rxpwr10, (10 * Math.Log10(msaManager.ReadXBuffer(190, 2) / (10000.0))).ToString("F5"));
                SetTextBoxt(txt_rxpwr11, (10 * Math.Log10(msaManager.ReadXBuffer(192, 2) / (10000.0))).ToString("F5"));
                SetTextBoxt(txt_rxpwr12, (10 * Math.Log10(msaManager.ReadXBuffer(194, 2) / (10000.0))).ToString("F5"));
                SetTextBoxt(txt_rxpwr13, (10 * Math.Log10(msaManager.ReadXBuffer(196, 2) / (10000.0))).ToString("F5"));
                SetTextBoxt(txt_rxpwr14, (10 * Math.Log10(msaManager.ReadXBuffer(198, 2) / (10000.0))).ToString("F5"));
                SetTextBoxt(txt_rxpwr15, (10 * Math.Log10(msaManager.ReadXBuffer(200, 2) / (10000.0))).ToString("F5"));

            }
            // Bias thresholds for channel 1, scaled by 0.002 as before. For example, raw 2500 at
            // 170 shows as 5 in txt_txB8.
            SetTextBoxt(txt_txB8, (msaManager.ReadXBuffer(170, 2) * 0.002).ToString());
            SetTextBoxt(txt_txB9, (msaManager.ReadXBuffer(172, 2) * 0.002).ToString());
            SetTextBoxt(txt_txB10, (msaManager.ReadXBuffer(174, 2) * 0.002).ToString());
            SetTextBoxt(txt_txB11, (msaManager.ReadXBuffer(176, 2) * 0.002).ToString());
            SetTextBoxt(txt_txB12, (msaManager.ReadXBuffer(178, 2) * 0.002).ToString());
            SetTextBoxt(txt_txB13, (msaManager.ReadXBuffer(180, 2) * 0.002).ToString());
            SetTextBoxt(txt_txB14, (msaManager.ReadXBuffer(182, 2) * 0.002).ToString());
            SetTextBoxt(txt_txB15, (msaManager.ReadXBuffer(184, 2) * 0.002).ToString());


        }
    }
}
