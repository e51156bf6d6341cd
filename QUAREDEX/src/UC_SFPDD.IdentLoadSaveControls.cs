/*
 * Handlers for the SFP-DD tab of a WPF control that read and write a module's memory map over I2C
 * through msaManager. Before a paged access they select the upper page by writing its number to
 * byte 0x7F. The refresh handlers decode identity, control and option registers into text boxes,
 * check boxes, sliders and flag indicators, and the per-lane check box, slider and combo handlers
 * write single bits or 4-bit fields of page 01 back. The load/save handlers move two tables
 * between the module, the grids and CSV files: msaTable holds 640 rows (addresses 0x00-0x7F, then
 * pages 00 to 03) and msaTable2 holds 256 rows (pages 0x10 and 0x11). Hardware work sits between
 * monitorControl calls with true and then false, and several handlers raise Disconnected and
 * return when msaManager reports no connection.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.IO;
using System.Text;
using System.Threading;
using System.Globalization;


namespace QUAREDEX
{
    /// <summary>
    /// Interaction logic for UC_SFPDD.xaml
    /// </summary>
    public partial class UC_SFPDD : System.Windows.Controls.UserControl
    {
        #region Common Methods
        /// <summary>
        /// Reads page 01 control bytes in two blocks, from 0xE9 and from 0xF1, and sets the
        /// per-lane check boxes, sliders, text boxes and amplitude combos to match. The index into
        /// each returned array is taken as the offset from the read address. So b[1] and b[3] stand
        /// for 0xEA and 0xEC, the bytes WriteLaneBit writes, and c[2] to c[4] stand for 0xF3 to
        /// 0xF5, which WriteLaneNibble writes.
        /// </summary>
        private void b_refreshControls_Click(object sender, RoutedEventArgs e)
        {



            // Without a connection nothing is read and every widget keeps its previous value;
            // Disconnected is raised for any listener.
            if (!msaManager.IsConnected())
            {
                Disconnected?.Invoke();
                return;
            }

            int TempData = 0;
            string HexTemp = "";

            // Called with true before the first I2C access and with false after the last one; new
            // hardware reads belong between the two calls.
            monitorControl?.Invoke(true);



            // page 1 byte E9 (233 dec)
            msaManager.I2CWrite(0x7F, 0x01);

            // Page 01 is selected first because 0xE9 lies at 0x80 or above, the range the table
            // loops below also reach only after writing a page number to 0x7F.
            byte[] b = msaManager.I2CRead(0xE9);

            //page 1 byte E9
            HexTemp = b[1].ToString("X2");
            // Each byte is formatted as two hex digits and turned back into an int by
            // StringIntoValue before the bit tests, and the same b[1] is converted again for each
            // pair of boxes. Within a pair the lower bit belongs to lane 0 and the next bit up to
            // lane 1. For example 0x30 checks both Tx-disable boxes (bits 4 and 5) and clears the
            // squelch, polarity and force-squelch pairs.
            TempData = msaManager.StringIntoValue(HexTemp);
            chk_txDIS0.IsChecked = msaManager.IsBitSet(TempData, BITS.BIT4);
            chk_txDIS1.IsChecked = msaManager.IsBitSet(TempData, BITS.BIT5);

            //page 1 byte E9
            HexTemp = b[1].ToString("X2");
            TempData = msaManager.StringIntoValue(HexTemp);
            chk_txSquelchDis0.IsChecked = msaManager.IsBitSet(TempData, BITS.BIT2);
            chk_txSquelchDis1.IsChecked = msaManager.IsBitSet(TempData, BITS.BIT3);

            //page 1 byte E9
            HexTemp = b[1].ToString("X2");
            TempData = msaManager.StringIntoValue(HexTemp);
            chk_txPolarity0.IsChecked = msaManager.IsBitSet(TempData, BITS.BIT6);
            chk_txPolarity1.IsChecked = msaManager.IsBitSet(TempData, BITS.BIT7);

            // page 1 byte E9
            HexTemp = b[1].ToString("X2");
            TempData = msaManager.StringIntoValue(HexTemp);

            chk_txForceSquelch0.IsChecked = msaManager.IsBitSet(TempData, BITS.BIT0);
            chk_txForceSquelch1.IsChecked = msaManager.IsBitSet(TempData, BITS.BIT1);

            // b[3] holds the Rx controls: polarity in bits 4-5, output disable in bits 2-3 and
            // squelch disable in bits 0-1, the same layout the Rx click handlers write into 0xEC.
            HexTemp = b[3].ToString("X2");
            TempData = msaManager.StringIntoValue(HexTemp);

            chk_rxPolarity0.IsChecked = msaManager.IsBitSet(TempData, BITS.BIT4);
            chk_rxPolarity1.IsChecked = msaManager.IsBitSet(TempData, BITS.BIT5);


            HexTemp = b[3].ToString("X2");
            TempData = msaManager.StringIntoValue(HexTemp);

            chk_rxSquelchDis0.IsChecked = msaManager.IsBitSet(TempData, BITS.BIT0);
            chk_rxSquelchDis1.IsChecked = msaManager.IsBitSet(TempData, BITS.BIT1);

            HexTemp = b[3].ToString("X2");
            TempData = msaManager.StringIntoValue(HexTemp);

            chk_rxOutputDis0.IsChecked = msaManager.IsBitSet(TempData, BITS.BIT2);
            chk_rxOutputDis1.IsChecked = msaManager.IsBitSet(TempData, BITS.BIT3);


            // b[0], the byte at 0xE9 itself, supplies the channel de-init bits 0 and 1 that
            // chk_chDeinit_Click writes.
            HexTemp = b[0].ToString("X2");
            TempData = msaManager.StringIntoValue(HexTemp);

            chk_chDeinit0.IsChecked = msaManager.IsBitSet(TempData, BITS.BIT0);
            chk_chDeinit1.IsChecked = msaManager.IsBitSet(TempData, BITS.BIT1);





            int nVal;
            // No new page select is needed because page 01 is still selected from the first read.
            // Only c[0] and c[2] to c[4] are used.
            byte[] c = msaManager.I2CRead(0xF1);

            // The low nibble is lane 0 and the high nibble is lane 1. For c[0] = 0x3A the lane 0
            // slider gets 10, and lane 1 gets 3 after masking with 0xF0 and shifting right by 4.
            // The text box is filled from the slider's Value after the assignment, so it shows the
            // value the slider holds, clamped to the slider's range.
            nVal = c[0] & msaManager.StringIntoValue("0F");
            s_equ0.Value = nVal;
            tb_eq1.Text = s_equ0.Value.ToString();

            nVal = c[0] & msaManager.StringIntoValue("F0");
            nVal >>= 4;
            s_equ1.Value = nVal;
            tb_eq2.Text = s_equ1.Value.ToString();

            nVal = c[4] & msaManager.StringIntoValue("0F");
            // The raw amplitude nibble becomes the combo index directly, so the combo items must
            // be listed in code order 0, 1, 2 and onward.
            Rx_amp0.SelectedIndex = nVal;

            nVal = c[4] & msaManager.StringIntoValue("F0");
            nVal >>= 4;
            Rx_amp1.SelectedIndex = nVal;


            nVal = c[2] & msaManager.StringIntoValue("0F");
            // Pre-emphasis nibbles count half steps: a nibble of 5 shows as 2.5, and
            // s_pre_PreviewMouseLeftButtonUp multiplies by 2 to write 5 back.
            s_pre0.Value = ((Double)nVal / 2);
            tb_pre1.Text = s_pre0.Value.ToString();

            nVal = c[2] & msaManager.StringIntoValue("F0");
            nVal >>= 4;
            s_pre1.Value = ((Double)nVal / 2);
            tb_pre2.Text = s_pre1.Value.ToString();



            // Post-emphasis at 0xF4 uses the plain nibble, the same as equalization.
            nVal = c[3] & msaManager.StringIntoValue("0F");
            s_post0.Value = nVal;
            tb_post1.Text = s_post0.Value.ToString();

            nVal = c[3] & msaManager.StringIntoValue("F0");
            nVal >>= 4;
            s_post1.Value = nVal;
            tb_post2.Text = s_post1.Value.ToString();


            monitorControl?.Invoke(false);

        }
        /// <summary>
        /// Fills the identity tab. Vendor strings, OUI, wavelength, module ID and connector text
        /// come ready-made from msaManager helpers. The transmitter feature bits, link lengths,
        /// device technology, CLEI code, power class and maximum power are decoded here from single
        /// register bytes.
        /// </summary>
        private void b_refreshIdent_Click(object sender, RoutedEventArgs e)
        {


            int TempData = 0;
            string HexTemp = "";
            string ConvertValue = "";
            byte[] r = new byte[1];

            if (!msaManager.IsConnected())
            {
                Disconnected?.Invoke();
                return;
            }

            monitorControl?.Invoke(true);

            // page 00 byte 81 (129 dec)
            //Vendor Name
            tb_VendorName.Text = msaManager.AscciiDisplay(0x81, 16, 0);

            //Vendor OUI
            tb_VendorOUI.Text = msaManager.vendorOUI();

            // page 00 byte 94 (148 dec)
            // Vendor PN
            tb_VendorPartNumber.Text = msaManager.AscciiDisplay(0x94, 16, 0);

            // page 00 byte A4 (164 dec)
            // revision level
            tb_VendorRevision.Text = msaManager.AscciiDisplay(0xA4, 2, 0);


            tb_WavelengthCenter.Text = msaManager.CenteredWavelength();

            tb_WavelengthTolerance.Text = msaManager.WavelengthTolerance();

            // page 00 byte A6 (166 dec)
            tb_VendorSerialNumber.Text = msaManager.AscciiDisplay(0xA6, 16, 0);


            // page 00 byte B6 (182 dec)
            tb_VendorDataCode.Text = msaManager.AscciiDisplay(0xB6, 8, 0);

            tb_VendorMisc224_255.Text = msaManager.VendorSpecific();



            // page 00 byte BC (188 dec)
            tb_VendorLOTCode.Text = msaManager.AscciiDisplay(0xBC, 2, 0);

            tb_MOduleID.Text = msaManager.ModuleID();


            // Page 01 byte 0x9B: bit 7 set reports active wavelength control and bit 6 set reports
            // a tunable transmitter. Both texts are taken from this one byte.
            msaManager.I2CWrite(0x7F, 0x01);

            r = new byte[1];
            msaManager.ReadI2c(0x9B, ref r);
            HexTemp = r[0].ToString("X2");
            TempData = msaManager.StringIntoValue(HexTemp);

            if (msaManager.IsBitSet(TempData, BITS.BIT7)) { tb_wavelengthControl.Text = "Active wavelength control"; }
            else { tb_wavelengthControl.Text = "No wavelength control"; }


            if (msaManager.IsBitSet(TempData, BITS.BIT6)) { tb_tunable.Text = "Transmitter tunable"; }
            else { tb_tunable.Text = "Transmitter not tunable"; }


            msaManager.I2CWrite(0x7F, 0x01);

            r = new byte[1];
            // Page 01 byte 0x91: bit 7 alone decides between a cooled and an uncooled transmitter.
            msaManager.ReadI2c(0x91, ref r);
            HexTemp = r[0].ToString("X2");
            TempData = msaManager.StringIntoValue(HexTemp);

            if (msaManager.IsBitSet(TempData, BITS.BIT7)) { tb_cooling.Text = "Cooled transmitter"; }
            else { tb_cooling.Text = "Uncooled transmitter device"; }

            tb_Connector.Text = msaManager.ConnectorID();

            msaManager.I2CWrite(0x7F, 0x01);
            // Page 01 byte 0x84 packs a length in bits 0-5 and a multiplier in bits 6-7. The whole
            // byte is kept in LengthMultiplier because TempData is masked to its low six bits
            // next.
            TempData = msaManager.ReadAddress(0x84, 0);
            int LengthMultiplier = TempData;



            Double SingleModeValue = 0.00;
            TempData &= 0x3F;
            // Multiplier bits 00, 01 and 10 scale the length by 100, 1000 and 10000. Pattern 11
            // matches no branch and leaves the value at 0. Example: 0x45 has bits 7-6 = 01 and
            // length 5, so it shows 5000.
            if (!msaManager.IsBitSet(LengthMultiplier, BITS.BIT7) && !msaManager.IsBitSet(LengthMultiplier, BITS.BIT6))
            { SingleModeValue = Double.Parse(TempData.ToString()); SingleModeValue *= 100; }
            else if (!msaManager.IsBitSet(LengthMultiplier, BITS.BIT7) && (msaManager.IsBitSet(LengthMultiplier, BITS.BIT6)))
            { SingleModeValue = Double.Parse(TempData.ToString()); SingleModeValue *= 1000; }
            else if ((msaManager.IsBitSet(LengthMultiplier, BITS.BIT7) && !msaManager.IsBitSet(LengthMultiplier, BITS.BIT6)))
            { SingleModeValue = Double.Parse(TempData.ToString()); SingleModeValue *= 10000; }
            tb_SingleModeFiber.Text = SingleModeValue.ToString();


            msaManager.I2CWrite(0x7F, 0x01);
            TempData = msaManager.ReadAddress(0x85, 0);

            // Bytes 0x85 to 0x87 are doubled before display, so a raw 50 shows as 100. Byte 0x88
            // below is shown unscaled.
            TempData *= 2;
            tTb_OM5MultiModeFiber.Text = TempData.ToString();

            msaManager.I2CWrite(0x7F, 0x01);
            TempData = msaManager.ReadAddress(0x86, 0);

            TempData *= 2;
            tTb_OM4MultiModeFiber.Text = TempData.ToString();

            msaManager.I2CWrite(0x7F, 0x01);
            TempData = msaManager.ReadAddress(0x87, 0);

            TempData *= 2;
            tb_OM3MultiModeFiber.Text = TempData.ToString();

            msaManager.I2CWrite(0x7F, 0x01);
            TempData = msaManager.ReadAddress(0x88, 0);
            tb_OM2MultiModeFiber.Text = TempData.ToString();

            /*page00 byte 0xCA (202 dec)*/
            msaManager.I2CWrite(0x7F, 0x00);

            // Copper length is on page 00 at 0xCA and uses the same 2-bit multiplier layout, but
            // with factors 0.1, 1, 10 and 100; here pattern 11 falls to the final else. Example:
            // 0x8C has bits 7-6 = 10 and length 12, so it shows 120.
            TempData = msaManager.ReadAddress(0xCA, 0);
            LengthMultiplier = TempData;
            TempData &= 0x3F;

            Double CopperValue = 0.00;

            if (!msaManager.IsBitSet(LengthMultiplier, BITS.BIT7) && !msaManager.IsBitSet(LengthMultiplier, BITS.BIT6))
            { CopperValue = Double.Parse(TempData.ToString()); CopperValue *= .1; }
            else if (!msaManager.IsBitSet(LengthMultiplier, BITS.BIT7) && (msaManager.IsBitSet(LengthMultiplier, BITS.BIT6)))
            { CopperValue = Double.Parse(TempData.ToString()); }
            else if ((msaManager.IsBitSet(LengthMultiplier, BITS.BIT7) && !msaManager.IsBitSet(LengthMultiplier, BITS.BIT6)))
            { CopperValue = Double.Parse(TempData.ToString()); CopperValue *= 10; }
            else { CopperValue = Double.Parse(TempData.ToString()); CopperValue *= 100; }

            tb_Copper.Text = CopperValue.ToString();

            /*page00 byte 0xD4 (212 dec)*/
            msaManager.I2CWrite(0x7F, (byte)0x00);
            TempData = msaManager.ReadAddress(0xD4, 0);

            // The byte is cast straight to DeviceTechnology. A value with no named member prints
            // as its number, because Enum.ToString falls back to the numeric value.
            DeviceTechnology MyEnum = (DeviceTechnology)((byte)TempData);

            tb_DeviceTechnology.Text = MyEnum.ToString();
            // page 00 byte 2 Power Table reference for other data
            r = new byte[1];
            // Byte 0x02 is read without a page select, since its address is below 0x80. Its bit 6
            // decides whether the CLEI field is read or the not-present text is shown.
            msaManager.ReadI2c(0x02, ref r);
            HexTemp = r[0].ToString("X2");
            TempData = msaManager.StringIntoValue(HexTemp);




            // CLei Code - page00 byte BE-C7
            if (msaManager.IsBitSet(TempData, BITS.BIT6))
            {
                // The CLEI code spans 0xBE to 0xC7. It is fetched as eight bytes and then two, and
                // the two reads are joined into one 10-byte buffer where index 8 takes the byte
                // from 0xC6.
                byte[] _ConvertValue = new byte[10];
                msaManager.I2CWrite(0x7F, 0);
                r = new byte[8];
                msaManager.ReadI2c(0xBE, ref r);
                for (int i = 0; i < 8; i++)
                {
                    _ConvertValue[i] = r[i];
                }
                r = new byte[2];
                msaManager.ReadI2c(0xC6, ref r);
                for (int i = 8; i < 10; i++)
                {
                    _ConvertValue[i] = r[i - 8];
                }

                ConvertValue = "";
                HexTemp = "";
                // Each of the ten bytes becomes the character with the same code, so the text box
                // shows the field as ASCII text.
                for (int i = 0; i < 10; i++)
                {
                    HexTemp += _ConvertValue[i].ToString("X2");
                    TempData = msaManager.StringIntoValue(_ConvertValue[i].ToString("X2"));
                    ConvertValue += Convert.ToChar(TempData).ToString();
                }
                tb_ClEICode.Text = ConvertValue;
            }
            else { tb_ClEICode.Text = "CLEI Code Doesn't Exist in Page00"; }

            // page 00 byte 200 (C8)
            // PowerClass - page 00 byte 200 (C8)
            msaManager.I2CWrite(0x7F, (byte)0x00);

            r = new byte[1];
            msaManager.ReadI2c(0xC8, ref r);
            HexTemp = r[0].ToString("X2");
            TempData = msaManager.StringIntoValue(HexTemp);

            // Bit 7 of byte 0xC8 selects classes 1-4 or 5-8, and bits 6-5 pick the class within
            // that group, so each of the eight combinations sets a text. Example: 0x60 has bit 7
            // clear and bits 6-5 = 11, giving Power Class 4.
            if(!msaManager.IsBitSet(TempData, BITS.BIT7))
            {
                if ((!msaManager.IsBitSet(TempData, BITS.BIT6) && !msaManager.IsBitSet(TempData, BITS.BIT5)))
                    tb_POwerClass.Text = "Power Class 1 Module (1.5 W max. power consumption)";
                else if ((!msaManager.IsBitSet(TempData, BITS.BIT6) && msaManager.IsBitSet(TempData, BITS.BIT5)))
                    tb_POwerClass.Text = "Power Class 2 Module (3.5 W max. power consumption)";
                else if ((msaManager.IsBitSet(TempData, BITS.BIT6) && !msaManager.IsBitSet(TempData, BITS.BIT5)))
                    tb_POwerClass.Text = "Power Class 3 Module (5.0 W max. power consumption)";
                else if ((msaManager.IsBitSet(TempData, BITS.BIT6) && msaManager.IsBitSet(TempData, BITS.BIT5)))
                    tb_POwerClass.Text = "Power Class 4 Module (7.0 W max. power consumption)";
            }
            else
            {
                if ((!msaManager.IsBitSet(TempData, BITS.BIT6) && !msaManager.IsBitSet(TempData, BITS.BIT5)))
                    tb_POwerClass.Text = "Power Class 5 Module (10.0 W max. power consumption)";
                else if ((!msaManager.IsBitSet(TempData, BITS.BIT6) && msaManager.IsBitSet(TempData, BITS.BIT5)))
                    tb_POwerClass.Text = "Power Class 6 Module (12.0 W max. power consumption)";
                else if ((msaManager.IsBitSet(TempData, BITS.BIT6) && !msaManager.IsBitSet(TempData, BITS.BIT5)))
                    tb_POwerClass.Text = "Power Class 7 Module (14.0 W max. power consumption)";
                else if ((msaManager.IsBitSet(TempData, BITS.BIT6) && msaManager.IsBitSet(TempData, BITS.BIT5)))
                    tb_POwerClass.Text = "Power Class 8 Module (>14 W max. power consumption)";
            }

            // page 00 byte 201 (C9)
            // Max Power - page 00 byte 201 (C9)
            msaManager.I2CWrite(0x7F, (byte)0x00);

            r = new byte[1];
            msaManager.ReadI2c(0xC9, ref r);
            HexTemp = r[0].ToString("X2");
            TempData = msaManager.StringIntoValue(HexTemp);

            // Byte 0xC9 counts quarter watts: 28 (0x1C) shows as 7 W.
            tb_MaxPower.Text = (TempData * 0.25).ToString() + " W";

            monitorControl?.Invoke(false);
        }
        /// <summary>
        /// Lights one indicator per advertised option from page 01 bytes starting at 0x97 and at
        /// 0xA0. ReadAddresses fills the shared ReadBuff field, and index k is taken as the byte at
        /// the start address plus k.
        /// </summary>
        private void b_refreshOptions_Click(object sender, RoutedEventArgs e)
        {
            monitorControl?.Invoke(true);

            msaManager.I2CWrite(0x7F, (byte)0x01);


            // Indexes up to ReadBuff[7] are used, so this read must leave at least eight bytes.
            // For example ReadBuff[4], the byte at 0x9B, carries the five Tx option bits 0-4.
            msaManager.ReadAddresses(0x97, 0, ref ReadBuff);
            FlagAsserted(ref elps_Rxpwrmeas, msaManager.IsBitSet(ReadBuff[0], BITS.BIT4));
            FlagAsserted(ref elps_RxoutAmp, msaManager.IsBitSet(ReadBuff[2], BITS.BIT7));
            FlagAsserted(ref elps_Txsqu, msaManager.IsBitSet(ReadBuff[4], BITS.BIT4));
            FlagAsserted(ref elps_Txfrsqu, msaManager.IsBitSet(ReadBuff[4], BITS.BIT3));
            FlagAsserted(ref elps_squDis, msaManager.IsBitSet(ReadBuff[4], BITS.BIT2));
            FlagAsserted(ref elps_TxDis, msaManager.IsBitSet(ReadBuff[4], BITS.BIT1));
            FlagAsserted(ref elps_TxPol, msaManager.IsBitSet(ReadBuff[4], BITS.BIT0));
            FlagAsserted(ref elps_RxSquDis, msaManager.IsBitSet(ReadBuff[5], BITS.BIT2));
            FlagAsserted(ref elps_RxDis, msaManager.IsBitSet(ReadBuff[5], BITS.BIT1));
            FlagAsserted(ref elps_Rxpol, msaManager.IsBitSet(ReadBuff[5], BITS.BIT0));
            FlagAsserted(ref elps_TxCDRLOL, msaManager.IsBitSet(ReadBuff[6], BITS.BIT2));
            FlagAsserted(ref elps_TxLOS, msaManager.IsBitSet(ReadBuff[6], BITS.BIT1));
            FlagAsserted(ref elps_TxFF, msaManager.IsBitSet(ReadBuff[6], BITS.BIT0));
            FlagAsserted(ref elps_RxCDRLOL, msaManager.IsBitSet(ReadBuff[7], BITS.BIT2));
            FlagAsserted(ref elps_RxLOS, msaManager.IsBitSet(ReadBuff[7], BITS.BIT1));


            msaManager.I2CWrite(0x7F, (byte)0x01);

            // This read overwrites ReadBuff, so every flag from the first block has to be applied
            // before it.
            msaManager.ReadAddresses(0xA0, 0, ref ReadBuff);
            FlagAsserted(ref elps_RxPwrMon, msaManager.IsBitSet(ReadBuff[0], BITS.BIT2));
            FlagAsserted(ref elps_TxPwrMon, msaManager.IsBitSet(ReadBuff[0], BITS.BIT1));
            FlagAsserted(ref elps_TxBias, msaManager.IsBitSet(ReadBuff[0], BITS.BIT0));
            FlagAsserted(ref elps_TxAdp, msaManager.IsBitSet(ReadBuff[1], BITS.BIT3));
            FlagAsserted(ref elps_TxEqu, msaManager.IsBitSet(ReadBuff[1], BITS.BIT2));
            FlagAsserted(ref elps_TxCDRB, msaManager.IsBitSet(ReadBuff[1], BITS.BIT1));
            FlagAsserted(ref elps_TxCDR, msaManager.IsBitSet(ReadBuff[1], BITS.BIT0));
            FlagAsserted(ref elps_Stag, msaManager.IsBitSet(ReadBuff[2], BITS.BIT5));
            FlagAsserted(ref elps_Rxcnt, msaManager.IsBitSet(ReadBuff[2], BITS.BIT2));
            FlagAsserted(ref elps_RxCDRb, msaManager.IsBitSet(ReadBuff[2], BITS.BIT1));
            FlagAsserted(ref elps_RxCDR, msaManager.IsBitSet(ReadBuff[2], BITS.BIT0));

            monitorControl?.Invoke(false);
        }
        /// <summary>
        /// Reloads msaTable from the module in five 128-row blocks. Rows 0-127 come from addresses
        /// 0x00-0x7F, and each later block comes from addresses 0x80-0xFF of pages 00, 01, 02 and
        /// 03 in turn. Afterwards it shows calculated and stored checksums side by side for pages
        /// 00 to 02.
        /// </summary>
        private void b_RefreshLoadSave_Click(object sender, RoutedEventArgs e)
        {
            if(!msaManager.IsConnected())
            {
                Disconnected?.Invoke();
                return;
            }

            monitorControl?.Invoke(true);


            byte[] tmpRead;
            Int32 tempData = 0;
            string HexTemp = "";

            // Reads go in 32-byte chunks when App.CMISVERSION is below 5 and in 8-byte chunks
            // otherwise. Both sizes divide 128, so no chunk crosses a page boundary.
            if (App.CMISVERSION < 5)
            {
                for (int j = 0; j < 640; j += 32)
                {
                    // At each block start after the first, page (j / 128) - 1 is selected: j = 128
                    // selects page 00, j = 256 page 01, and so on up to j = 512 for page 03. The
                    // first block is read with whatever page is current.
                    if (j % 128 == 0 && j != 0)
                    {
                        msaManager.I2CWrite(0x7F, (byte)((j / 128) - 1));
                    }

                    tmpRead = new byte[32];

                    // Row j maps to address j in the first block and to (j % 128) + 128 after
                    // that, so j = 288 reads 0xA0 of page 01.
                    tmpRead = msaManager.I2CRead((byte)(j < 128 ? j : (j % 128) + 128));

                    // Add to MSA table
                    for (int i = 0; i < 32; i++)
                    {
                        // Column 1 holds two hex digits, column 2 the same value in decimal and
                        // column 3 the character with that code. The load handlers rebuild columns
                        // 2 and 3 from column 1 in the same way.
                        msaTable.Rows[j + i][1] = tmpRead[i].ToString("X2");
                        msaTable.Rows[j + i][2] = int.Parse(msaTable.Rows[j + i][1].ToString(), System.Globalization.NumberStyles.HexNumber);
                        msaTable.Rows[j + i][3] = Convert.ToChar(int.Parse(msaTable.Rows[j + i][1].ToString(), System.Globalization.NumberStyles.HexNumber));
                    }
                }
            }
            else
            {
                for (int j = 0; j < 640; j += 8)
                {
                    if (j % 128 == 0 && j != 0)
                    {
                        msaManager.I2CWrite(0x7F, (byte)((j / 128) - 1));
                    }

                    tmpRead = new byte[8];

                    tmpRead = msaManager.I2CRead((byte)(j < 128 ? j : (j % 128) + 128));

                    // Add to MSA table
                    for (int i = 0; i < 8; i++)
                    {
                        msaTable.Rows[j + i][1] = tmpRead[i].ToString("X2");
                        msaTable.Rows[j + i][2] = int.Parse(msaTable.Rows[j + i][1].ToString(), System.Globalization.NumberStyles.HexNumber);
                        msaTable.Rows[j + i][3] = Convert.ToChar(int.Parse(msaTable.Rows[j + i][1].ToString(), System.Globalization.NumberStyles.HexNumber));
                    }
                }
            }

            // The grid is bound to a copy. It shows msaTable as it is at this moment, and later
            // changes to msaTable appear only when the grid is bound again.
            msaGrid.DataSource = msaTable.Copy();


            HexTemp = "";
            // Each calculated checksum comes from msaManager and is shown beside the byte stored
            // on the module: page 00 0xDE, page 01 0xFF and page 02 0xFF, each read after
            // selecting its page and shown as two hex digits.
            tb_CalculatedCheckSum128_222.Text = msaManager.calc_CheckSum128_221val();

            // Calculate Page00 Checksum
            msaManager.I2CWrite(0x7F, (byte)0x00);

            tmpRead = msaManager.I2CRead(0xDE);

            HexTemp = tmpRead[0].ToString("X2");
            tempData = msaManager.StringIntoValue(HexTemp);
            tb_StoredCheckSum128_222.Text = tempData.ToString("X2");
            // Calculate Page 01 Checksum
            tb_CalculatedCheckSum128_254P1.Text = msaManager.calc_CheckSum130_254valPage01();
            msaManager.I2CWrite(0x7F, (byte)0x01);

            tmpRead = msaManager.I2CRead(0xFF);

            HexTemp = tmpRead[0].ToString("X2");
            tempData = msaManager.StringIntoValue(HexTemp);
            tb_StoredCheckSum128_254P1.Text = tempData.ToString("X2");

            // Calculate Page 02 Checksum
            tb_CalculatedCheckSum128_254P2.Text = msaManager.calc_CheckSum128_254valPage02();
            msaManager.I2CWrite(0x7F, (byte)0x02);

            tmpRead = msaManager.I2CRead(0xFF);

            HexTemp = tmpRead[0].ToString("X2");
            tempData = msaManager.StringIntoValue(HexTemp);
            tb_StoredCheckSum128_254P2.Text = tempData.ToString("X2");


            monitorControl?.Invoke(false);

        }

        /// <summary>
        /// Writes all 640 rows of msaTable to the module in the layout the refresh reads. Rows
        /// 0-127 go to 0x00-0x7F, then each group of 128 rows goes to 0x80-0xFF of pages 00 to 03.
        /// Every byte is parsed from the row's hex column.
        /// </summary>
        private void b_WriteMSAtoHW_Click(object sender, RoutedEventArgs e)
        {
            if (!msaManager.IsConnected())
            {
                Disconnected?.Invoke();
                return;
            }

            monitorControl?.Invoke(true);

            // View the cursor w/ wait indicator
            this.Cursor = Cursors.Wait;

            try
            {
                // isSequentialWrite chooses between one 128-byte block write per page and 640
                // single-byte writes.
                if (isSequentialWrite)
                {
                    // Block 0 goes to address 0x00 with no page select, and blocks 1-4 select page
                    // i - 1 and start at 0x80. Each block is parsed in full before it is written,
                    // so a bad hex value stops the loop with the earlier blocks already written.
                    for (int i = 0; i < 5; i++)
                    {
                        if (i != 0) // Page select for the upper pages 00 thru 03
                        {
                            msaManager.I2CWrite(0x7F, (byte)(i - 1));
                            Thread.Sleep(10);
                        }

                        byte[] ByteBlock = new byte[128];

                        for (int j = 0; j < 128; j++)
                        {
                            ByteBlock[j] = (Byte.Parse(msaTable.Rows[j + (128 * i)][1].ToString(), global::System.Globalization.NumberStyles.HexNumber));
                        }

                        msaManager.I2CSequentialWrite((byte)(i < 1 ? 0x00 : 0x80), ByteBlock);
                        Thread.Sleep(10);

                        ByteBlock = new byte[128];
                    }

                }
                else
                {
                    // Byte mode pauses 10 ms after each of the 640 writes and the four page
                    // selects, at least 6.44 s in all. A parse error stops it with every earlier
                    // byte already written.
                    for (int i = 0; i < 640; i++)
                    {
                        if (i % 128 == 0 && i != 0)
                        {
                            msaManager.I2CWrite(0x7F, (byte)((i / 128) - 1));
                            Thread.Sleep(10);

                        }
                        msaManager.I2CWrite((byte)(i < 128 ? i : (i % 128) + 128), Byte.Parse(msaTable.Rows[i][1].ToString(), global::System.Globalization.NumberStyles.HexNumber));
                        Thread.Sleep(10);

                    }


                }
            }
            catch (FormatException)
            {
                // FormatException comes from a non-hex cell and OverflowException from a value
                // above FF, such as 100. Both show the same message.
                System.Windows.MessageBox.Show("Please validate your input value.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            catch (OverflowException)
            {
                System.Windows.MessageBox.Show("Please validate your input value.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }

            this.Cursor = Cursors.Arrow;
            monitorControl?.Invoke(false);
        }

        /// <summary>
        /// Replaces the hex, decimal and character columns of msaTable from a CSV in the layout
        /// b_SaveMSA_Click writes. The file has three header lines, then one row per line with the
        /// hex value in the second field after a 0x prefix.
        /// </summary>
        private void b_LoadMSA_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.OpenFileDialog d = new System.Windows.Forms.OpenFileDialog();

            d.Filter = "Comma Separated Values (.csv)|*.csv";
            if (d.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
            {
                return;
            }

            sr = new StreamReader(d.FileName);

            string[] temp;

            int tmp = 0;

            // Verification of the CSV File (Standard).
            CultureInfo provider = CultureInfo.InvariantCulture; ;

            // Remove Header Info
            sr.ReadLine(); sr.ReadLine(); sr.ReadLine();


            monitorControl?.Invoke(true);

            try
            {
                for (int i = 0; i < 640; i++)
                {
                    // Only field 1 is used, so extra commas in the description do not shift it. A
                    // file with fewer than 640 data lines makes ReadLine return null, and a line
                    // without a second field or with a field shorter than two characters throws;
                    // the catch below reports each case as an invalid format.
                    temp = sr.ReadLine().Split(',');

                    // if we have this amount of data, we are actually adding data to the table
                    msaTable.Rows[i][1] = temp[1].Remove(0, 2);

                    // A row that fails the hex check ends the load with the earlier rows, and this
                    // row's hex column, already changed in msaTable. The grid still shows its old
                    // copy, because it is bound again only after the whole file is loaded.
                    if (Int32.TryParse(msaTable.Rows[i][1].ToString(), System.Globalization.NumberStyles.HexNumber, provider, out tmp) != true)
                    {
                        System.Windows.MessageBox.Show("Invalid File format.", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                        sr.Close();
                        monitorControl?.Invoke(false);
                        return;
                    }

                    // update dec column
                    msaTable.Rows[i][2] = int.Parse(msaTable.Rows[i][1].ToString(), System.Globalization.NumberStyles.HexNumber);

                    // update char column
                    msaTable.Rows[i][3] = Convert.ToChar(int.Parse(msaTable.Rows[i][1].ToString(), System.Globalization.NumberStyles.HexNumber));
                }
            }
            catch (Exception)
            {
                System.Windows.MessageBox.Show("Invalid File format.", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                sr.Close();
                monitorControl?.Invoke(false);
                return;
            }

            // update the msaTable
            msaGrid.DataSource = msaTable.Copy();
            sr.Close();

            monitorControl?.Invoke(false);
        }

        private void b_SaveMSA_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.SaveFileDialog d = new System.Windows.Forms.SaveFileDialog();

            d.DefaultExt = ".csv";                                  // Set default file extension
            d.Filter = "Comma Separated Values (.csv)|*.csv";       // Set file extension filter

            if (d.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
            {
                return;
            }

            // Every ".csv" in the chosen name is replaced by "SFPDD" and the extension is then
            // added back, so dump.csv becomes dumpSFPDD.csv. FileMode.Create overwrites an
            // existing file.
            fGrid = new FileStream(((d.FileName).Replace(".csv", "SFPDD")) + ".csv", FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
            // ASCII encoding writes any character above 0x7F as '?'. Only the character column is
            // affected, and loading rebuilds that column from the hex field.
            sGrid = new StreamWriter(fGrid, Encoding.ASCII);

            // These three header lines are the ones the load handlers skip before reading data
            // rows.
            sGrid.WriteLine(DateTime.Now);
            sGrid.WriteLine("SFP-DD passive host: MSA");
            sGrid.WriteLine("Address, Hex, Decimal, ASCII, MSA Description");


            string sLine;

            for (int i = 0; i < 640; i++)
            {
                sLine = ((msaTable.Rows[i][0]) + ",0x" + (msaTable.Rows[i][1]) + "," + (msaTable.Rows[i][2]) + "," + (msaTable.Rows[i][3]) + "," + (msaTable.Rows[i][4]));
                // CR and LF are replaced by spaces, so a byte 0x0A or 0x0D in the character
                // column, or a multi-line description, stays on one line. The loaders depend on
                // one line per row.
                sGrid.WriteLine(sLine.Replace('\n', ' ').Replace('\r', ' '));
            }

            sGrid.Flush();
            sGrid.Close();

        }

        /// <summary>
        /// Reloads msaTable2 from addresses 0x80-0xFF: rows 0-127 from page 0x10 and rows 128-255
        /// from page 0x11. Chunks are 32 or 8 bytes, chosen by App.CMISVERSION as in
        /// b_RefreshLoadSave_Click.
        /// </summary>
        private void b_RefreshLoadSave10h_Click(object sender, RoutedEventArgs e)
        {
            if (msaManager != null && !msaManager.IsConnected())
            {
                Disconnected?.Invoke();
                return;
            }

            monitorControl?.Invoke(true);

            byte[] tmpRead;

            int j, ByteRegistersLen;

            if (App.CMISVERSION < 5)
            {
                for (j = 0; j < 256; j += 32)
                {
                    // The page is selected again before every chunk. For rows below 128 the
                    // address is j + 128, and later rows already lie in 128-255; for example j =
                    // 160 reads 0xA0 of page 0x11.
                    if (j < 128)
                    {
                        msaManager.I2CWrite(0x7F, (byte)0x10);
                        ByteRegistersLen = j + 128;
                    }
                    else
                    {
                        msaManager.I2CWrite(0x7F, (byte)0x11);
                        ByteRegistersLen = j;
                    }

                    tmpRead = new byte[32];

                    tmpRead = msaManager.I2CRead((byte)ByteRegistersLen);

                    // Add to MSA table
                    for (int i = 0; i < 32; i++)
                    {
                        msaTable2.Rows[j + i][1] = tmpRead[i].ToString("X2");
                        msaTable2.Rows[j + i][2] = int.Parse(msaTable2.Rows[j + i][1].ToString(), System.Globalization.NumberStyles.HexNumber);
                        msaTable2.Rows[j + i][3] = Convert.ToChar(int.Parse(msaTable2.Rows[j + i][1].ToString(), System.Globalization.NumberStyles.HexNumber));
                    }
                }
            }
            else
            {
                for (j = 0; j < 256; j += 8)
                {
                    if (j < 128)
                    {
                        msaManager.I2CWrite(0x7F, (byte)0x10);
                        ByteRegistersLen = j + 128;
                    }
                    else
                    {
                        msaManager.I2CWrite(0x7F, (byte)0x11);
                        ByteRegistersLen = j;
                    }

                    tmpRead = new byte[8];

                    tmpRead = msaManager.I2CRead((byte)ByteRegistersLen);

                    // Add to MSA table
                    for (int i = 0; i < 8; i++)
                    {
                        msaTable2.Rows[j + i][1] = tmpRead[i].ToString("X2");
                        msaTable2.Rows[j + i][2] = int.Parse(msaTable2.Rows[j + i][1].ToString(), System.Globalization.NumberStyles.HexNumber);
                        msaTable2.Rows[j + i][3] = Convert.ToChar(int.Parse(msaTable2.Rows[j + i][1].ToString(), System.Globalization.NumberStyles.HexNumber));
                    }
                }
            }



            // As with msaTable, the grid is given a snapshot copy of the table.
            msaGrid2.DataSource = msaTable2.Copy();

            monitorControl?.Invoke(false);
        }

        /// <summary>
        /// Writes the 256 rows of msaTable2 back to addresses 0x80-0xFF of pages 0x10 and 0x11,
        /// parsing each row's hex column.
        /// </summary>
        private void b_WriteMSAtoHW10h_Click(object sender, RoutedEventArgs e)
        {
            if (!msaManager.IsConnected())
            {
                Disconnected?.Invoke();
                return;
            }

            monitorControl?.Invoke(true);

            // View the cursor w/ wait indicator
            this.Cursor = Cursors.Wait;

            try
            {
                // Block mode sends each page as one 128-byte write at 0x80. Page 0x11's rows are
                // parsed only after page 0x10 has been written, so a bad value in rows 128-255
                // leaves the first page already written.
                if (isSequentialWrite)
                {
                    msaManager.I2CWrite(0x7F, (byte)0x10);
                    Thread.Sleep(10);
                    byte[] ByteBlock = new byte[128];

                    for (int j = 0; j < 128; j++)
                    {
                        ByteBlock[j] = (Byte.Parse(msaTable2.Rows[j][1].ToString(), global::System.Globalization.NumberStyles.HexNumber));
                    }

                    msaManager.I2CSequentialWrite((byte)(0x80), ByteBlock);
                    Thread.Sleep(10);

                    ByteBlock = new byte[128];

                    msaManager.I2CWrite(0x7F, (byte)0x11);
                    Thread.Sleep(10);

                    for (int j = 128; j < 256; j++)
                    {
                        ByteBlock[j - 128] = (Byte.Parse(msaTable2.Rows[j][1].ToString(), global::System.Globalization.NumberStyles.HexNumber));
                    }

                    msaManager.I2CSequentialWrite((byte)(0x80), ByteBlock);
                    Thread.Sleep(10);

                    ByteBlock = new byte[128];
                }
                else
                {
                    // Byte mode selects the page again before every byte. Each of the 256 bytes
                    // therefore costs two writes and two 10 ms pauses, at least 5.12 s in all.
                    for (int j = 0; j < 128; j++)
                    {
                        msaManager.I2CWrite(0x7F, (byte)0x10);
                        Thread.Sleep(10);
                        msaManager.I2CWrite((byte)(j + 128), (Byte.Parse(msaTable2.Rows[j][1].ToString(), global::System.Globalization.NumberStyles.HexNumber)));
                        Thread.Sleep(10);

                    }

                    for (int i = 128; i < 256; i++)
                    {
                        msaManager.I2CWrite(0x7F, (byte)0x11);
                        Thread.Sleep(10);
                        msaManager.I2CWrite((byte)(i), (Byte.Parse(msaTable2.Rows[i][1].ToString(), global::System.Globalization.NumberStyles.HexNumber)));
                        Thread.Sleep(10);

                    }


                }
            }
            catch (FormatException)
            {
                System.Windows.MessageBox.Show("Please validate your input value.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            catch (OverflowException)
            {
                System.Windows.MessageBox.Show("Please validate your input value.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }

            monitorControl?.Invoke(false);
            this.Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// Loads msaTable2 from a CSV with the same three header lines and field layout as
        /// b_LoadMSA_Click, but reads 256 data lines.
        /// </summary>
        private void b_LoadMSA10h_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.OpenFileDialog d = new System.Windows.Forms.OpenFileDialog();

            d.Filter = "Comma Separated Values (.csv)|*.csv";
            if (d.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
            {
                return;
            }

            sr = new StreamReader(d.FileName);

            string[] temp;

            int tmp = 0;

            CultureInfo provider = CultureInfo.InvariantCulture; ;

            monitorControl?.Invoke(true);

            // Remove Header Info
            sr.ReadLine(); sr.ReadLine(); sr.ReadLine();

            try
            {
                for (int i = 0; i < 256; i++)
                {
                    temp = sr.ReadLine().Split(',');

                    // if we have this amount of data, we are actually adding data to the table
                    msaTable2.Rows[i][1] = temp[1].Remove(0, 2);

                    if (Int32.TryParse(msaTable2.Rows[i][1].ToString(), System.Globalization.NumberStyles.HexNumber, provider, out tmp) != true)
                    {
                        System.Windows.MessageBox.Show("Invalid File format.", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                        sr.Close();
                        monitorControl?.Invoke(false);
                        return;
                    }

                    // update dec column
                    msaTable2.Rows[i][2] = int.Parse(msaTable2.Rows[i][1].ToString(), System.Globalization.NumberStyles.HexNumber);

                    // update char column
                    msaTable2.Rows[i][3] = Convert.ToChar(int.Parse(msaTable2.Rows[i][1].ToString(), System.Globalization.NumberStyles.HexNumber));
                }
            }
            catch (Exception)
            {
                System.Windows.MessageBox.Show("Invalid File format.", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                sr.Close();
                monitorControl?.Invoke(false);
                return;
            }

            // update the msaTable
            msaGrid2.DataSource = msaTable2.Copy();
            sr.Close();

            monitorControl?.Invoke(false);
        }

        /// <summary>
        /// Saves msaTable2 in the same format, and with the same SFPDD name suffix, as
        /// b_SaveMSA_Click. Choosing the same file name for both tables makes the second save
        /// overwrite the first.
        /// </summary>
        private void b_SaveMSA10h_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.SaveFileDialog d = new System.Windows.Forms.SaveFileDialog();

            d.DefaultExt = ".csv";                                  // Set default file extension
            d.Filter = "Comma Separated Values (.csv)|*.csv";       // Set file extension filter

            if (d.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
            {
                return;
            }

            fGrid = new FileStream(((d.FileName).Replace(".csv", "SFPDD")) + ".csv", FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
            sGrid = new StreamWriter(fGrid, Encoding.ASCII);

            sGrid.WriteLine(DateTime.Now);
            sGrid.WriteLine("SFP-DD passive host: MSA");
            sGrid.WriteLine("Address, Hex, Decimal, ASCII, MSA Description");

            string sLine;
            for (int i = 0; i < 256; i++)
            {
                sLine = ((msaTable2.Rows[i][0]) + ",0x" + (msaTable2.Rows[i][1]) + "," + (msaTable2.Rows[i][2]) + "," + (msaTable2.Rows[i][3]) + "," + (msaTable2.Rows[i][4]));
                sGrid.WriteLine(sLine.Replace('\n', ' ').Replace('\r', ' '));
            }


            sGrid.Flush();
            sGrid.Close();
        }

        /// <summary>
        /// Sets or clears a lane bit of page 01 byte address: bit0 for the lane 0 box (name ending
        /// in 0), the next bit up for the lane 1 box.
        /// </summary>
        private void WriteLaneBit(CheckBox chk, int address, BITS bit0)
        {
            monitorControl?.Invoke(true);
            // A box whose name ends in 1 gets bit0 shifted left once, which treats the BITS values
            // as single-bit masks: BIT4 becomes the lane 1 bit 5. IsChecked.Value requires the box
            // to be checked or unchecked, not indeterminate.
            msaManager.RxTxTempVccCheckBox(address, chk.Name.EndsWith("1") ? (BITS)((uint)bit0 << 1) : bit0, chk.IsChecked.Value, 0x01);
            monitorControl?.Invoke(false);
        }
        /// <summary>
        /// Tx disable, page 01 byte 0xEA bits 4-5 (lane 0, lane 1), as b_refreshControls_Click reads them.
        /// </summary>
        private void chk_TXDisable_Click(object sender, RoutedEventArgs e)
        {
            WriteLaneBit(sender as CheckBox, 0xEA, BITS.BIT4);
        }
        /// <summary>
        /// Tx polarity flip, page 01 byte 0xEA bits 6-7.
        /// </summary>
        private void chk_TXPolarity_Click(object sender, RoutedEventArgs e)
        {
            WriteLaneBit(sender as CheckBox, 0xEA, BITS.BIT6);
        }
        /// <summary>
        /// Tx squelch disable, page 01 byte 0xEA bits 2-3.
        /// </summary>
        private void chk_TXSquelch_Click(object sender, RoutedEventArgs e)
        {
            WriteLaneBit(sender as CheckBox, 0xEA, BITS.BIT2);
        }
        /// <summary>
        /// Tx force squelch, page 01 byte 0xEA bits 0-1.
        /// </summary>
        private void chk_TXForceSquelch_Click(object sender, RoutedEventArgs e)
        {
            WriteLaneBit(sender as CheckBox, 0xEA, BITS.BIT0);
        }
        /// <summary>
        /// Tx flag squelch, page 01 byte 0xEB bits 0-1 (the Tx control byte after 0xEA).
        /// </summary>
        private void chk_TXFlagSquelch_Click(object sender, RoutedEventArgs e)
        {
            WriteLaneBit(sender as CheckBox, 0xEB, BITS.BIT0);
        }
        /// <summary>
        /// Rx polarity flip, page 01 byte 0xEC bits 4-5.
        /// </summary>
        private void chk_RXPolarityFlip_Click(object sender, RoutedEventArgs e)
        {
            WriteLaneBit(sender as CheckBox, 0xEC, BITS.BIT4);
        }
        /// <summary>
        /// Rx output disable, page 01 byte 0xEC bits 2-3.
        /// </summary>
        private void chk_RXOutputDisable_Click(object sender, RoutedEventArgs e)
        {
            WriteLaneBit(sender as CheckBox, 0xEC, BITS.BIT2);
        }
        /// <summary>
        /// Rx squelch disable, page 01 byte 0xEC bits 0-1.
        /// </summary>
        private void chk_RXSquelch_Click(object sender, RoutedEventArgs e)
        {
            WriteLaneBit(sender as CheckBox, 0xEC, BITS.BIT0);
        }
        /// <summary>
        /// Rx flag squelch, page 01 byte 0xEC bits 6-7 (the free bits of the Rx control byte).
        /// </summary>
        private void chk_RXFlagSquelch_Click(object sender, RoutedEventArgs e)
        {
            WriteLaneBit(sender as CheckBox, 0xEC, BITS.BIT6);
        }
        /// <summary>
        /// Channel de-init, page 01 byte 0xE9 bits 0-1.
        /// </summary>
        private void chk_chDeinit_Click(object sender, RoutedEventArgs e)
        {
            WriteLaneBit(sender as CheckBox, 0xE9, BITS.BIT0);
        }
        /// <summary>
        /// Writes a lane's 4-bit code into page 01 byte address: lane 0 in the low nibble, lane 1
        /// in the high nibble, keeping the other lane's nibble.
        /// </summary>
        private void WriteLaneNibble(int address, bool highLane, int code)
        {
            monitorControl?.Invoke(true);
            msaManager.I2CWrite(0x7F, 0x01);
            // The read-modify-write keeps the other lane's nibble. With 0x3A in the register,
            // writing 5 to lane 1 gives (0x3A & 0x0F) | 0x50 = 0x5A. The code is not masked, so
            // callers keep it within 0-15.
            if (highLane)
                msaManager.I2CWrite(address, (msaManager.ReadAddress(address) & 0x0F) | (code << 4));
            else
                msaManager.I2CWrite(address, (msaManager.ReadAddress(address) & 0xF0) | code);
            monitorControl?.Invoke(false);
        }
        /// <summary>
        /// Mirrors the Tx equalization slider into its text box; nothing is written until release.
        /// </summary>
        private void s_equ_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            Slider sld = sender as Slider;
            switch (sld.Name)
            {
                case "s_equ0":
                    // The cast truncates, so the box shows whole steps, matching the integer
                    // nibble that is written on release.
                    tb_eq1.Text = ((int)sld.Value).ToString();
                    break;
                case "s_equ1":
                    tb_eq2.Text = ((int)sld.Value).ToString();
                    break;
            }
        }
        /// <summary>
        /// Writes the Tx equalization nibble on release: page 01 byte 0xF1, lane 0 in the low nibble and
        /// lane 1 in the high nibble.
        /// </summary>
        private void s_equ_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Slider sld = sender as Slider;
            WriteLaneNibble(0xF1, sld.Name == "s_equ1", (int)(sld.Value));
        }
        /// <summary>
        /// Mirrors the Rx pre-emphasis slider into its text box; nothing is written until release.
        /// </summary>
        private void s_pre_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            Slider sld = sender as Slider;
            switch (sld.Name)
            {
                case "s_pre0":
                    // The value is shown without rounding, so half steps such as 2.5 appear as
                    // they are.
                    tb_pre1.Text = sld.Value.ToString();
                    break;
                case "s_pre1":
                    tb_pre2.Text = sld.Value.ToString();
                    break;
            }
        }
        /// <summary>
        /// Writes the Rx pre-emphasis nibble on release: page 01 byte 0xF3, lane 0 in the low nibble and
        /// lane 1 in the high nibble. The slider counts half steps, so its value is doubled.
        /// </summary>
        private void s_pre_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Slider sld = sender as Slider;
            // Doubling turns the displayed half-step value back into the nibble that
            // b_refreshControls_Click reads, so 2.5 is written as 5.
            WriteLaneNibble(0xF3, sld.Name == "s_pre1", (int)(sld.Value * 2.0));
        }
        /// <summary>
        /// Mirrors the Rx post-emphasis slider into its text box; nothing is written until release.
        /// </summary>
        private void s_post_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            Slider sld = sender as Slider;
            switch (sld.Name)
            {
                case "s_post0":
                    tb_post1.Text = ((int)sld.Value).ToString();
                    break;
                case "s_post1":
                    tb_post2.Text = ((int)sld.Value).ToString();
                    break;
            }
        }
        /// <summary>
        /// Writes the Rx post-emphasis nibble on release: page 01 byte 0xF4, lane 0 in the low nibble and
        /// lane 1 in the high nibble.
        /// </summary>
        private void s_post_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Slider sld = sender as Slider;
            WriteLaneNibble(0xF4, sld.Name == "s_post1", (int)(sld.Value));
        }
        /// <summary>
        /// Writes the Rx output amplitude index as a nibble of page 01 byte 0xF5: lane 0 low, lane 1
        /// high.
        /// </summary>
        private void Rx_amp_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox cb = sender as ComboBox;
            // The combo index is written as the code, the reverse of b_refreshControls_Click,
            // which sets SelectedIndex from the nibble.
            WriteLaneNibble(0xF5, cb.Name == "Rx_amp1", cb.SelectedIndex);
        }
        /// <summary>
        /// Sets or clears the lane bit (chk_l1 bit 0, chk_l2 bit 1) of the apply register the radio
        /// buttons choose: page 01 byte 0xED applies on data path init, 0xEE immediately.
        /// </summary>
        private void chk_lane_Click(object sender, RoutedEventArgs e)
        {
            // A box with any name other than chk_l1 or chk_l2 keeps the default bit 0.
            CheckBox cb = sender as CheckBox;
            BITS bit = BITS.BIT0;
            switch (cb.Name)
            {
                case "chk_l1":
                    bit = BITS.BIT0;
                    break;
                case "chk_l2":
                    bit = BITS.BIT1;
                    break;
            }
            monitorControl?.Invoke(true);
            // Convert.ToBoolean returns false for an unset IsChecked, so with neither radio button
            // checked nothing is written. The two checks are separate, and each checked choice
            // writes its own register.
            if (Convert.ToBoolean(rb_appinit.IsChecked))
                msaManager.RxTxTempVccCheckBox(0xED, bit, Convert.ToBoolean(cb.IsChecked), 0x01);
            if (Convert.ToBoolean(rb_appImmediate.IsChecked))
                msaManager.RxTxTempVccCheckBox(0xEE, bit, Convert.ToBoolean(cb.IsChecked), 0x01);
            monitorControl?.Invoke(false);
        }

        #endregion
    }
}
