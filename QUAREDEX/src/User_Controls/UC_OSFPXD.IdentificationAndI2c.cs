/*
 * Handlers behind a WPF control that read and write a module's byte-addressed memory through
 * msaManager and show the results. The identification and options handlers decode fixed bytes into
 * text fields and lamps. The single-byte and multi-byte handlers read or write any address in the
 * bank held in MemBank and the page held in MemPage. The radio buttons and page boxes set MemPage.
 * The second set of handlers also sets msaManager.cn.slaveAddress from a text box and sets it back
 * to 160 afterwards. Device handlers other than the options refresh first check the connection,
 * then pause the monitor, write MemBank to byte 126 and MemPage to byte 127 before the data
 * access, and resume the monitor at the end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Threading;
using System.Timers;
using System.Windows.Media.Animation;
using Microsoft.Win32;

namespace QUAREDEX.User_Controls
{
    public partial class UC_OSFPXD : UserControl
    {
        /// <summary>
        /// Fills the identification fields by writing a page number to byte 127 and then reading
        /// fixed bytes. Each read goes to whichever page was written last, so the order of the
        /// writes to 127 and the reads decides which page each value comes from.
        /// </summary>
        private void b_RefreshIdentification_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            int i = 0;
            byte[] tempbyte = new byte[1];
            String hexval = "";
            string tempstr2 = "";
            // When there is no connection, the Disconnected event is raised if it has subscribers
            // and nothing is read. The monitor has not been paused at this point, so there is
            // nothing to resume.
            if (!msaManager.IsConnected())
            {
                if (Disconnected != null)
                {
                    Disconnected();
                }
                return;
            }

            // Pairs with the ResumeMonitor call at the end of the method, so that monitor traffic
            // does not mix with these page changes.
            PauseMonitor();

            msaManager.I2CWrite(127, 0x00);
            tempbyte = new byte[1];
            // The byte is formatted as two hex digits and passed to StringIntoValue, and IsBitSet
            // tests the int it returns. Bit 6 chooses between the two reconfiguration texts.
            msaManager.ReadI2c(0X02, ref tempbyte); hexval = tempbyte[0].ToString("X2");
            i = msaManager.StringIntoValue(hexval);
            if (msaManager.IsBitSet(i, BITS.BIT6)) { tb_SteppedConfigOnly.Text = "Supports only step-by-step reconfig"; }
            else { tb_SteppedConfigOnly.Text = "Supports intervention-free reconfig"; }

            // AscciiDisplay takes a start byte and a length: name 129 for 16, part number 148 for
            // 16, revision 164 for 2, serial 166 for 16, date 182 for 8 and lot 188 for 2. The
            // date range covers 182 to 189, so the two lot bytes 188 and 189 also appear at the
            // end of the date text.
            tb_VendorName.Text = msaManager.AscciiDisplay(129, 16, 00);
            tb_VendorOUI.Text = msaManager.vendorOUI();
            tb_VendorPartNumber.Text = msaManager.AscciiDisplay(148, 16, 00);
            tb_VendorRevision.Text = msaManager.AscciiDisplay(164, 02, 00);
            tb_WavelengthCenter.Text = msaManager.CenteredWavelength();
            tb_WavelengthTolerance.Text = msaManager.WavelengthTolerance();
            tb_VendorSerialNumber.Text = msaManager.AscciiDisplay(166, 16, 00);
            tb_VendorDataCode.Text = msaManager.AscciiDisplay(182, 8, 00);
            tb_VendorMisc224_255.Text = msaManager.VendorSpecific();
            tb_VendorLOTCode.Text = msaManager.AscciiDisplay(188, 2, 00);
            tb_MOduleID.Text = msaManager.ModuleID();

            // Page 01 is selected for byte 155. Bit 7 of that byte sets the wavelength control
            // text and bit 6 sets the tunable text.
            msaManager.I2CWrite(127, 0x01);
            tempbyte = new byte[1];
            msaManager.ReadI2c(155, ref tempbyte); hexval = tempbyte[0].ToString("X2");
            i = msaManager.StringIntoValue(hexval);

            if (msaManager.IsBitSet(i, BITS.BIT7)) { tb_wavelengthControl.Text = "Active wavelength control"; }
            else { tb_wavelengthControl.Text = "No wavelength control"; }

            // The whole byte is stored in tunableInt, not only bit 6.
            tunableInt = i;
            if (msaManager.IsBitSet(i, BITS.BIT6)) { tb_tunable.Text = "Transmitter tunable"; }
            else { tb_tunable.Text = "Transmitter not tunable"; }


            // Byte 127 is written again before byte 145, and bit 7 of byte 145 alone picks the
            // cooling text.
            msaManager.I2CWrite(127, 0x01);
            tempbyte = new byte[1];
            msaManager.ReadI2c(145, ref tempbyte);

            hexval = tempbyte[0].ToString("X2");
            i = msaManager.StringIntoValue(hexval);

            if (msaManager.IsBitSet(i, BITS.BIT7)) { tb_cooling.Text = "Cooled transmitter"; }
            else { tb_cooling.Text = "Uncooled transmitter device"; }

            tb_Connector.Text = msaManager.ConnectorID();

            // Byte 132 of page 01 is split into a 6-bit count (i & 0x3F) and a multiplier in bits
            // 7 and 6: 00 gives 100, 01 gives 1000 and 10 gives 10000. For example, 0x45 is 0100
            // 0101, so the count is 5 and the multiplier bits are 01, which gives 5000.
            msaManager.I2CWrite(127, 0x01);
            i = msaManager.ReadAddress(132, 0);
            int multiplierBits = i;
            i &= 0x3F;
            double tempval = 0;
            // When bits 7 and 6 are both set, none of the branches matches, tempval keeps its
            // reset value and 0 is shown.
            if (!msaManager.IsBitSet(multiplierBits, BITS.BIT7) && !msaManager.IsBitSet(multiplierBits, BITS.BIT6))
            { tempval = double.Parse(i.ToString()); tempval = tempval * 100; }
            else if (!msaManager.IsBitSet(multiplierBits, BITS.BIT7) && msaManager.IsBitSet(multiplierBits, BITS.BIT6))
            { tempval = double.Parse(i.ToString()); tempval = tempval * 1000; }
            else if (msaManager.IsBitSet(multiplierBits, BITS.BIT7) && !msaManager.IsBitSet(multiplierBits, BITS.BIT6))
            { tempval = double.Parse(i.ToString()); tempval = tempval * 10000; }
            tb_SingleModeFiber.Text = tempval.ToString();

            msaManager.I2CWrite(127, 0x01);
            i = msaManager.ReadAddress(133, 0);
            // Bytes 133, 134 and 135 are doubled before they are shown, so a raw 25 appears as 50.
            // Byte 136 is shown unchanged.
            i *= 2;
            tTb_OM5MultiModeFiber.Text = i.ToString();
            msaManager.I2CWrite(127, 0x01);
            i = msaManager.ReadAddress(134, 0);
            i *= 2;
            tTb_OM4MultiModeFiber.Text = i.ToString();
            msaManager.I2CWrite(127, 0x01);
            i = msaManager.ReadAddress(135, 0);
            i *= 2;
            tb_OM3MultiModeFiber.Text = i.ToString();
            msaManager.I2CWrite(127, 0x01);
            i = msaManager.ReadAddress(136, 0);
            tb_OM2MultiModeFiber.Text = i.ToString();

            // Byte 202 of page 00 uses the same 6-bit count with multiplier bits, here 0.1, 1, 10
            // and 100. The final else covers the fourth case, so a value is always set. For
            // example, 0x8A gives bits 10 and a count of 10, which shows 100.
            msaManager.I2CWrite(127, 0x00);
            i = msaManager.ReadAddress(202, 0);
            multiplierBits = i;
            i &= 0x3F;
            tempval = 0;
            if (!msaManager.IsBitSet(multiplierBits, BITS.BIT7) && !msaManager.IsBitSet(multiplierBits, BITS.BIT6))
            { tempval = double.Parse(i.ToString()); tempval = tempval * 0.1; }
            else if (!msaManager.IsBitSet(multiplierBits, BITS.BIT7) && msaManager.IsBitSet(multiplierBits, BITS.BIT6))
            { tempval = double.Parse(i.ToString()); }
            else if (msaManager.IsBitSet(multiplierBits, BITS.BIT7) && !msaManager.IsBitSet(multiplierBits, BITS.BIT6))
            { tempval = double.Parse(i.ToString()); tempval = tempval * 10; }
            else
            { tempval = double.Parse(i.ToString()); tempval = tempval * 100; }
            tb_Copper.Text = tempval.ToString();

            msaManager.I2CWrite(127, 0x00);
            i = msaManager.ReadAddress(212, 0);
            // The byte is cast to DeviceTechnology. Enum ToString gives the member name, or the
            // plain number when no member has that value.
            DeviceTechnology temp = (DeviceTechnology)((byte)i);
            tb_DeviceTechnology.Text = temp.ToString();

            // No page is written here, so this read of byte 0x02 uses page 00, which was written
            // just above.
            tempbyte = new byte[1];
            msaManager.ReadI2c(0X02, ref tempbyte); hexval = tempbyte[0].ToString("X2");
            i = msaManager.StringIntoValue(hexval);
            if (msaManager.IsBitSet(i, BITS.BIT6))
            {
                // The CLEI text comes from 8 bytes at 0xBE and 2 bytes at 0xC6. Together these are
                // the consecutive bytes 190 to 199, and each one is turned into a character in
                // order.
                byte[] memvals = new byte[10];
                tempbyte = new byte[8];
                msaManager.ReadI2c(0XBE, ref tempbyte);
                for (int k = 0; k < 8; k++)
                {
                    memvals[k] = tempbyte[k];
                }
                tempbyte = new byte[2];
                msaManager.ReadI2c(0XC6, ref tempbyte);
                for (int k = 0; k < 2; k++)
                {
                    memvals[8 + k] = tempbyte[k];
                }
                tempstr2 = "";
                hexval = "";
                for (int k = 0; k < 10; k++)
                {
                    hexval = hexval + memvals[k].ToString("X2");
                    i = msaManager.StringIntoValue(memvals[k].ToString("X2"));
                    tempstr2 = tempstr2 + Convert.ToChar(i).ToString();
                }
                tb_ClEICode.Text = tempstr2;
            }
            else
            {
                tb_ClEICode.Text = "CLEI Code Doesn't Exist in Page00";
            }

            // Byte 200 of page 00 sets the power class from bits 7, 6 and 5. Bit 7 clear selects
            // classes 1 to 4 and bit 7 set selects classes 5 to 8, and bits 6 and 5 pick one class
            // within the group. For example, 0xA0 (1010 0000) gives class 6. All eight
            // combinations are covered.
            msaManager.I2CWrite(127, 0x00);
            tempbyte = new byte[1];
            msaManager.ReadI2c(200, ref tempbyte);

            hexval = tempbyte[0].ToString("X2");
            i = msaManager.StringIntoValue(hexval);

            if (!msaManager.IsBitSet(i, BITS.BIT7))
            {
                if (!msaManager.IsBitSet(i, BITS.BIT6) && !msaManager.IsBitSet(i, BITS.BIT5)) { tb_POwerClass.Text = "Power Class 1 Module (1.5 W max. power consumption)"; }
                else if (!msaManager.IsBitSet(i, BITS.BIT6) && msaManager.IsBitSet(i, BITS.BIT5)) { tb_POwerClass.Text = "Power Class 2 Module (3.5 W max. power consumption)"; }
                else if (msaManager.IsBitSet(i, BITS.BIT6) && !msaManager.IsBitSet(i, BITS.BIT5)) { tb_POwerClass.Text = "Power Class 3 Module (5.0 W max. power consumption)"; }
                else if (msaManager.IsBitSet(i, BITS.BIT6) && msaManager.IsBitSet(i, BITS.BIT5)) { tb_POwerClass.Text = "Power Class 4 Module (7.0 W max. power consumption)"; }
            }
            else
            {
                if (!msaManager.IsBitSet(i, BITS.BIT6) && !msaManager.IsBitSet(i, BITS.BIT5)) { tb_POwerClass.Text = "Power Class 5 Module (10.0 W max. power consumption)"; }
                else if (!msaManager.IsBitSet(i, BITS.BIT6) && msaManager.IsBitSet(i, BITS.BIT5)) { tb_POwerClass.Text = "Power Class 6 Module (12.0 W max. power consumption)"; }
                else if (msaManager.IsBitSet(i, BITS.BIT6) && !msaManager.IsBitSet(i, BITS.BIT5)) { tb_POwerClass.Text = "Power Class 7 Module (14.0 W max. power consumption)"; }
                else if (msaManager.IsBitSet(i, BITS.BIT6) && msaManager.IsBitSet(i, BITS.BIT5)) { tb_POwerClass.Text = "Power Class 8 Module (>14 W max. power consumption)"; }
            }

            msaManager.I2CWrite(127, 0x00);
            tempbyte = new byte[1];
            msaManager.ReadI2c(201, ref tempbyte);

            hexval = tempbyte[0].ToString("X2");
            i = msaManager.StringIntoValue(hexval);
            // Byte 201 counts in steps of 0.25 W, so a raw 40 shows "10 W".
            tb_MaxPower.Text = ((double)i * 0.25).ToString() + " W";

            ResumeMonitor();
        }


        /// <summary>
        /// Sets the option lamps from two block reads of page 01. FlagAsserted takes a lamp and
        /// whether its bit is set. Any exception resumes the monitor and shows its message. This
        /// handler does not check the connection first.
        /// </summary>
        private void b_refreshOptions_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                PauseMonitor();
                msaManager.I2CWrite(127, 0x01);
                // The block starting at byte 151 of page 01 is read into ReadBuff, then the one
                // starting at byte 160. Indexes 0 to 7 below are offsets from byte 151.
                msaManager.ReadAddresses(151, 0, ref ReadBuff);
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

                // ReadBuff is reused, so from here on index 0 is byte 160, index 1 is byte 161 and
                // so on.
                msaManager.ReadAddresses(160, 0, ref ReadBuff);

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

                ResumeMonitor();
            }catch (Exception ex)
            {
                ResumeMonitor();
                MessageBox.Show(ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }



        /// <summary>
        /// Reads the page number that the device holds in byte 127 and checks the matching radio
        /// button. Setting IsChecked to true raises that button's Checked handler, which copies the
        /// number into MemPage. A value above 3 changes neither the buttons nor MemPage.
        /// </summary>
        private void b_RefreshRdWr_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (!msaManager.IsConnected())
            {
                if (Disconnected != null)
                {
                    Disconnected();
                }
                return;
            }

            int i = 0;
            byte[] tempbyte = new byte[1];
            string s = "";

            PauseMonitor();

            tempbyte = msaManager.I2CRead(127); s = tempbyte[0].ToString("X2");
            i = msaManager.StringIntoValue(s);
            switch (i)
            {
                case 0:
                    rb_UpperPage00.IsChecked = true;
                    break;
                case 1:
                    rb_UpperPage01.IsChecked = true;
                    break;
                case 2:
                    rb_UpperPage02.IsChecked = true;
                    break;
                case 3:
                    rb_UpperPage03.IsChecked = true;
                    break;
                default:
                    break;
            }

            ResumeMonitor();
        }

        /// <summary>
        /// Clears the box only when it holds the exact placeholder text, so a number already typed
        /// is kept. The text then turns black.
        /// </summary>
        private void tbox_pageNum_GotFocus(object sender, RoutedEventArgs e)
        {
            if (tbox_pageNum.Text.ToString() == "Please enter page number")
            {
                tbox_pageNum.Clear();
            }
            tbox_pageNum.Foreground = Brushes.Black;
        }

        /// <summary>
        /// Each fixed-page button sets MemPage, which the read and write handlers later send to
        /// byte 127. It also locks the custom page entry and puts back the gray placeholder.
        /// </summary>
        private void rb_UpperPage00_Checked(object sender, RoutedEventArgs e)
        {
            MemPage = 0X00;
            tbox_pageNum.IsEnabled = false;
            btn_setPageNum.IsEnabled = false;
            tbox_pageNum.Text = "Please enter page number";
            tbox_pageNum.Foreground = Brushes.Gray;
        }

        private void rb_UpperPage01_Checked(object sender, RoutedEventArgs e)
        {
            MemPage = 0X01;
            tbox_pageNum.IsEnabled = false;
            btn_setPageNum.IsEnabled = false;
            tbox_pageNum.Text = "Please enter page number";
            tbox_pageNum.Foreground = Brushes.Gray;
        }

        private void rb_UpperPage02_Checked(object sender, RoutedEventArgs e)
        {
            MemPage = 0X02;
            tbox_pageNum.IsEnabled = false;
            btn_setPageNum.IsEnabled = false;
            tbox_pageNum.Text = "Please enter page number";
            tbox_pageNum.Foreground = Brushes.Gray;
        }

        private void rb_UpperPage03_Checked(object sender, RoutedEventArgs e)
        {
            MemPage = 0X03;
            tbox_pageNum.IsEnabled = false;
            btn_setPageNum.IsEnabled = false;
            tbox_pageNum.Text = "Please enter page number";
            tbox_pageNum.Foreground = Brushes.Gray;
        }

        /// <summary>
        /// Unlocks the custom page entry without changing MemPage, which changes only when
        /// btn_setPageNum is clicked. The box is emptied, so GotFocus finds no placeholder to
        /// clear.
        /// </summary>
        private void rb_none_Checked(object sender, RoutedEventArgs e)
        {
            tbox_pageNum.IsEnabled = true;
            tbox_pageNum.Text = "";
            btn_setPageNum.IsEnabled = true;
        }

        private void btn_setPageNum_Click(object sender, RoutedEventArgs e)
        {
            // An empty box is ignored without any message.
            if (tbox_pageNum.Text != "")
            {
                // Only decimal text from 0 to 255 is taken. Other text is reported, and the page
                // stays as it was.
                byte page;
                if (byte.TryParse(tbox_pageNum.Text, out page))
                    MemPage = page;
                else
                    System.Windows.MessageBox.Show("Please validate your input value.", "Error", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Reads one byte at the decimal address in tb_ByteAddressDecimal from the selected bank
        /// and page, and shows it as hex, as 8-bit binary and as a character.
        /// </summary>
        private void b_ReadSingleByte_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (!msaManager.IsConnected())
            {
                if (Disconnected != null)
                {
                    Disconnected();
                }
                return;
            }

            PauseMonitor();

            byte byteaddr;
            byte[] tempByte = new byte[1];

            string checkaddreess = tb_ByteAddressDecimal.Text;
            // VerifyAddress receives a copy of the text. The conversion below reads the box text
            // itself, and it runs only after the check has passed.
            if (!msaManager.VerifyAddress(ref checkaddreess))
            {
                tb_ByteAddressDecimal.Text = "";
                System.Windows.MessageBox.Show("Error: Address Required (0 to 255)");
            }
            else
            {

                // Bank and then page are written before the read, so the address refers to the
                // bank and page the user chose.
                msaManager.I2CWrite(126, MemBank);
                msaManager.I2CWrite(127, MemPage);
                byteaddr = (Convert.ToByte(Convert.ToInt32(tb_ByteAddressDecimal.Text)));
                msaManager.ReadI2c(byteaddr, ref tempByte);
                Thread.Sleep(100);
                // For example, a byte 0x41 shows "41", "01000001" and "A". The binary text is
                // padded to 8 digits so that leading zeros appear.
                tb_SingleByteHexadecimal.Text = tempByte[0].ToString("X2");
                tb_SingleByteMEmoryContentbinary.Text = (msaManager.hex2binary(tb_SingleByteHexadecimal.Text)).PadLeft(8, Convert.ToChar("0"));
                int tempint = msaManager.StringIntoValue(tb_SingleByteHexadecimal.Text);
                tb_SingleByteASCII.textBox.Text = Convert.ToChar(tempint).ToString();
            }


            ResumeMonitor();
        }

        /// <summary>
        /// Writes one byte, taken from the first two hex characters of tb_SingleByteHexadecimal, to
        /// the decimal address in tb_ByteAddressDecimal.
        /// </summary>
        private void b_WriteSingleByte_Click(object sender, System.Windows.RoutedEventArgs e)
        {

            if (!msaManager.IsConnected())
            {
                if (Disconnected != null)
                {
                    Disconnected();
                }
                return;
            }
            byte byteaddr;
            byte setval = 0x00;
            PauseMonitor();

            string checkaddreess = tb_ByteAddressDecimal.Text;
            // At least two characters are required, and only the first two are used, so "A5FF"
            // writes 0xA5. A single character shows the "Insufficient Data" message.
            if (tb_SingleByteHexadecimal.Text.Length > 1)
            {
                if (!msaManager.VerifyAddress(ref checkaddreess))
                {
                    tb_ByteAddressDecimal.Text = "";
                    System.Windows.MessageBox.Show("Error: Address Required (0 to 255)");
                }
                else
                {
                    try
                    {
                        byteaddr = (Convert.ToByte(Convert.ToInt32(tb_ByteAddressDecimal.Text)));

                        // Non-hex characters in the first two positions throw FormatException here.
                        setval = Convert.ToByte((Convert.ToUInt32(tb_SingleByteHexadecimal.Text.Substring(0, 2), 16)));

                        // Bank, page and data are written only after both the address and the
                        // value have parsed, so invalid input sends nothing to the device.
                        msaManager.I2CWrite(126, MemBank);
                        msaManager.I2CWrite(127, MemPage);
                        msaManager.I2CWrite(byteaddr, setval);
                    }
                    catch (FormatException)
                    {
                        System.Windows.MessageBox.Show("Please validate your input value.", "Error", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                    }

                }
            }
            else
            {
                System.Windows.MessageBox.Show("Error: Insufficient Data to Write");
            }

            ResumeMonitor();

        }

        /// <summary>
        /// Reads the inclusive range from the start address to the end address into msaTableMultiRW
        /// in chunks, and shows the table in msaGridMultiRW.
        /// </summary>
        private void b_ReadMultiByte_Click(object sender, System.Windows.RoutedEventArgs e)
        {

            if (!msaManager.IsConnected())
            {
                if (Disconnected != null)
                {
                    Disconnected();
                }
                return;
            }


            byte byteaddr;
            byte[] tempByte = new byte[1];
            int numOfreading, maxread, readByte;

            string checkaddreess = tb_StartingAddressDecimal.Text;
            string checkendreess = tb_EndAddress.Text;
            PauseMonitor();
            if (msaManager.VerifyAddress(ref checkaddreess) && msaManager.VerifyAddress(ref checkendreess))
            {
                // The count includes both ends. For example, a start of 120 and an end of 140
                // gives 21 bytes. An end below the start gives 0 or less and shows the address
                // error.
                numOfreading = Convert.ToInt32(tb_EndAddress.Text) - Convert.ToInt32(tb_StartingAddressDecimal.Text) + 1;
                if (numOfreading > 0 && numOfreading < 257)
                {
                    msaTableMultiRW.Rows.Clear();
                    byteaddr = Convert.ToByte(Convert.ToUInt32(tb_StartingAddressDecimal.Text));
                    maxread = 0;
                    while (maxread < numOfreading)
                    {
                        // The chunk size is 8 bytes when App.CMISVERSION is 5 or more and 32 bytes
                        // otherwise. The last chunk is shorter: the 21-byte example reads 8, 8 and
                        // 5 bytes at 120, 128 and 136.
                        if (App.CMISVERSION >= 5)
                        {
                            tempByte = new byte[((numOfreading - maxread) > 8 ? 8 : (numOfreading - maxread))];
                        }
                        else
                        {
                            tempByte = new byte[((numOfreading - maxread) > 32 ? 32 : (numOfreading - maxread))];
                        }
                        readByte = (byteaddr + maxread) % 256;

                        // Bank and page are written again before each chunk.
                        msaManager.I2CWrite(126, MemBank);
                        msaManager.I2CWrite(127, MemPage);

                        msaManager.ReadI2c(readByte, ref tempByte);

                        for (int i = 0; i < tempByte.Length; i++)
                        {
                            // Each row holds the address, two hex digits, 8-digit binary and the
                            // character. The write and save handlers read back columns 0, 1, 2 and
                            // 3 by index.
                            msaTableMultiRW.Rows.Add(readByte + i, tempByte[i].ToString("X2"), Convert.ToString(Convert.ToUInt32(tempByte[i]), 2).PadLeft(8, Convert.ToChar("0")), Convert.ToChar(tempByte[i]));

                        }
                        if (App.CMISVERSION >= 5)
                        {
                            maxread = maxread + 8;
                        }
                        else
                        {
                            maxread = maxread + 32;
                        }
                    }
                    // The grid is bound to a copy of the table, not to msaTableMultiRW itself.
                    msaGridMultiRW.DataSource = msaTableMultiRW.Copy();
                }
                else
                {
                    System.Windows.MessageBox.Show("Error: Address Required (0 to 255)");
                }
            }
            else
            {
                // A failed address check clears only the start box and keeps the end box.
                tb_StartingAddressDecimal.Text = "";
            }

            ResumeMonitor();
        }

        /// <summary>
        /// Writes the hex values in column 1 of msaTableMultiRW, either as one sequential write or
        /// as one write per row, depending on isSequentialWrite.
        /// </summary>
        private void b_WriteMultiByte_Click(object sender, System.Windows.RoutedEventArgs e)
        {

            if (!msaManager.IsConnected())
            {
                if (Disconnected != null)
                {
                    Disconnected();
                }
                return;
            }

            PauseMonitor();

            // Bank and page are written before the try block, so they are sent even when the table
            // content later fails to parse.
            msaManager.I2CWrite(126, MemBank);
            msaManager.I2CWrite(127, MemPage);

            try
            {

                if (isSequentialWrite)
                {
                    List<byte> setval = new List<byte>();
                    setval = new List<byte>();
                    // Sequential mode passes only the first row's address. The values of all rows
                    // follow in row order, and the addresses in later rows are not used.
                    int addr = Convert.ToInt32(msaTableMultiRW.Rows[0][0]);

                    // All values are parsed before I2CSequentialWrite is called, so one bad hex
                    // cell means nothing is written in this mode.
                    for (int i = 0; i < msaTableMultiRW.Rows.Count; i++)
                        setval.Add(byte.Parse(msaTableMultiRW.Rows[i][1].ToString(), System.Globalization.NumberStyles.HexNumber));//string to byte

                    msaManager.I2CSequentialWrite(addr, setval.ToArray());

                    Thread.Sleep(10);
                }
                else
                {
                    byte setval = 0x00;
                    int addr = 0x00;
                    for (int i = 0; i < msaTableMultiRW.Rows.Count; i++)
                    {
                        // Per-row mode uses each row's own address and waits 10 ms after each
                        // write. A bad cell stops the loop, but the rows before it have already
                        // been written.
                        addr = Convert.ToInt32(msaTableMultiRW.Rows[i][0]);
                        setval = byte.Parse(msaTableMultiRW.Rows[i][1].ToString(), System.Globalization.NumberStyles.HexNumber);//string to byte

                        msaManager.I2CWrite(addr, setval);
                        Thread.Sleep(10);
                    }
                }

            }
            catch (FormatException)
            {
                System.Windows.MessageBox.Show("Please validate your input value.", "Error", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
            }
            catch (ArgumentOutOfRangeException)
            {
            }
            catch (IndexOutOfRangeException)
            {
            }
            // This is reached after each caught exception. An empty table in sequential mode fails
            // at Rows[0] with IndexOutOfRangeException and ends here with no message.
            ResumeMonitor();
        }

        /// <summary>
        /// Saves msaTableMultiRW as CSV under a name chosen in a save dialog. Nothing happens if
        /// the dialog is cancelled.
        /// </summary>
        private void b_SaveMultiByte_Click(object sender, RoutedEventArgs e)
        {

            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.DefaultExt = ".csv";
            saveFileDialog.Filter = "Comma Separated Values (.csv)|*.csv";
            if (saveFileDialog.ShowDialog() == true)
            {
                // Any ".csv" in the chosen name is removed and the extension is added once.
                // Create truncates an existing file, so no old bytes remain at the end.
                fMultiByte = new FileStream(saveFileDialog.FileName.Replace(".csv", "") + ".csv", FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
                // With ASCII encoding, any character above 127 in the ASCII column is written as
                // '?'.
                sMultiByte = new StreamWriter(fMultiByte, Encoding.ASCII);
                // The first line is the current time in the current culture's format, followed by
                // a title line and the column header.
                sMultiByte.WriteLine(DateTime.Now);
                sMultiByte.WriteLine("QSFP passive host: MultiByte Reading");
                sMultiByte.WriteLine("Address, Hex, Binary, ASCII");
                for (int i = 0; i < msaTableMultiRW.Rows.Count; i++)
                {
                    sMultiByte.WriteLine(string.Format("{0},{1},{2},{3}",
                    msaTableMultiRW.Rows[i][0],
                    msaTableMultiRW.Rows[i][1],
                    msaTableMultiRW.Rows[i][2],
                    msaTableMultiRW.Rows[i][3]));
                }
                sMultiByte.Flush();
                // Closing the writer also closes fMultiByte, which it wraps.
                sMultiByte.Close();
            }
        }


        /// <summary>
        /// Is shared by the three sequential-write checkboxes. The clicked box sets
        /// isSequentialWrite, and all three are set to match, so both write tabs use the same mode.
        /// </summary>
        private void chb_sequWriteMulti_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            CheckBox cb = sender as CheckBox;
            isSequentialWrite = (bool)cb.IsChecked;
            chb_sequWrite.IsChecked = isSequentialWrite;
            chb_sequWriteMulti.IsChecked = isSequentialWrite;
            chb_sequWriteMultiAdv.IsChecked = isSequentialWrite;
        }


        /// <summary>
        /// Works like btn_setPageNum for the second tab: only decimal text from 0 to 255 is taken,
        /// and an empty box is ignored.
        /// </summary>
        private void btn_setPageNum2_Click(object sender, RoutedEventArgs e)
        {
            if (tbox_pageNum2.Text != "")
            {
                byte page;
                if (byte.TryParse(tbox_pageNum2.Text, out page))
                    MemPage = page;
                else
                    System.Windows.MessageBox.Show("Please validate your input value.", "Error", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
            }
        }


        /// <summary>
        /// Works like b_ReadSingleByte_Click, except that the device address is taken from
        /// tb_ByteSlaveAdd for this one read.
        /// </summary>
        private void b_ReadSingleByte2_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (!msaManager.IsConnected())
            {
                if (Disconnected != null)
                {
                    Disconnected();
                }
                return;
            }

            PauseMonitor();

            byte byteaddr;
            byte[] tempByte = new byte[1];

            string checkaddreess = tb_ByteAddressDecimal2.Text;
            if (!msaManager.VerifyAddress(ref checkaddreess))
            {
                tb_ByteAddressDecimal2.Text = "";
                System.Windows.MessageBox.Show("Error: Address Required (0 to 255)");
            }
            else
            {
                try
                {
                    // The first two characters are parsed as hex, so "A2" gives 162. Text shorter
                    // than two characters makes Substring throw ArgumentOutOfRangeException, which
                    // is caught below. The address is set before the bank and page writes so that
                    // they go to the chosen device.
                    msaManager.cn.slaveAddress = (Convert.ToByte(Convert.ToInt32(tb_ByteSlaveAdd.Text.Substring(0, 2), 16)));//this will change the transceiver ID for calling different vendor

                    msaManager.I2CWrite(126, MemBank);
                    msaManager.I2CWrite(127, MemPage);
                    // The code pauses 100 ms after selecting the page and again after the read.
                    Thread.Sleep(100);
                    byteaddr = (Convert.ToByte(Convert.ToInt32(tb_ByteAddressDecimal2.Text)));
                    msaManager.ReadI2c(byteaddr, ref tempByte);
                    Thread.Sleep(100);
                    tb_SingleByteHexadecimal2.Text = tempByte[0].ToString("X2");
                    tb_SingleByteMEmoryContentbinary2.Text = (msaManager.hex2binary(tb_SingleByteHexadecimal2.Text)).PadLeft(8, Convert.ToChar("0"));
                    int tempint = msaManager.StringIntoValue(tb_SingleByteHexadecimal2.Text);
                    tb_SingleByteASCII2.textBox.Text = Convert.ToChar(tempint).ToString();
                }
                catch (FormatException)
                {
                    System.Windows.MessageBox.Show("Please validate your input value.", "Error", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                }
                catch (ArgumentOutOfRangeException)
                {
                    System.Windows.MessageBox.Show("Please validate your input value.", "Error", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                }
            }


            // Runs after a success, a caught exception or a failed address check, so other
            // handlers go back to device address 160.
            msaManager.cn.slaveAddress = 160;
            ResumeMonitor();
        }

        /// <summary>
        /// Works like b_WriteSingleByte_Click, but sends the bank, page and data to the device
        /// address given in tb_ByteSlaveAdd.
        /// </summary>
        private void b_WriteSingleByte2_Click(object sender, System.Windows.RoutedEventArgs e)
        {

            if (!msaManager.IsConnected())
            {
                if (Disconnected != null)
                {
                    Disconnected();
                }
                return;
            }
            byte byteaddr;
            byte setval = 0x00;
            PauseMonitor();

            string checkaddreess = tb_ByteAddressDecimal2.Text;
            if (tb_SingleByteHexadecimal2.Text.Length > 1)
            {
                if (!msaManager.VerifyAddress(ref checkaddreess))
                {
                    tb_ByteAddressDecimal2.Text = "";
                    System.Windows.MessageBox.Show("Error: Address Required (0 to 255)");
                }
                else
                {
                    try
                    {
                        byteaddr = (Convert.ToByte(Convert.ToInt32(tb_ByteAddressDecimal2.Text)));

                        setval = Convert.ToByte((Convert.ToUInt32(tb_SingleByteHexadecimal2.Text.Substring(0, 2), 16)));

                        // The device address is set only after the byte address and the value have
                        // parsed, so invalid input changes neither the address nor the device.
                        msaManager.cn.slaveAddress = (Convert.ToByte(Convert.ToInt32(tb_ByteSlaveAdd.Text.Substring(0, 2), 16)));//this will change the transceiver ID for calling different vendor

                        msaManager.I2CWrite(126, MemBank);
                        msaManager.I2CWrite(127, MemPage);
                        msaManager.I2CWrite(byteaddr, setval);
                    }
                    catch (FormatException)
                    {
                        System.Windows.MessageBox.Show("Please validate your input value.", "Error", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        System.Windows.MessageBox.Show("Please validate your input value.", "Error", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                    }

                }
            }
            else
            {
                System.Windows.MessageBox.Show("Error: Insufficient Data to Write");
            }
            // Resets the device address whether or not the write ran.
            msaManager.cn.slaveAddress = 160;

            ResumeMonitor();

        }

        /// <summary>
        /// Works like b_ReadMultiByte_Click for the second tab. It fills msaTableMultiRWAdv, and
        /// the device address comes from tb_SlaveAdd, not from the single-byte box.
        /// </summary>
        private void b_ReadMultiByte2_Click(object sender, System.Windows.RoutedEventArgs e)
        {

            if (!msaManager.IsConnected())
            {
                if (Disconnected != null)
                {
                    Disconnected();
                }
                return;
            }


            byte byteaddr;
            byte[] tempByte = new byte[1];
            int numOfreading, maxread, readByte;

            string checkaddreess = tb_StartingAddressDecimal2.Text;
            string checkendreess = tb_EndAddress2.Text;
            PauseMonitor();
            if (msaManager.VerifyAddress(ref checkaddreess) && msaManager.VerifyAddress(ref checkendreess))
            {
                try
                {
                    msaManager.cn.slaveAddress = (Convert.ToByte(Convert.ToInt32(tb_SlaveAdd.Text.Substring(0, 2), 16)));//this will change the transceiver ID for calling different vendor

                    // Same inclusive count and 1-to-256 limit as the first tab. Invalid slave text
                    // fails before this point and leaves the table unchanged.
                    numOfreading = Convert.ToInt32(tb_EndAddress2.Text) - Convert.ToInt32(tb_StartingAddressDecimal2.Text) + 1;
                    if (numOfreading > 0 && numOfreading < 257)
                    {
                        msaTableMultiRWAdv.Rows.Clear();
                        byteaddr = Convert.ToByte(Convert.ToUInt32(tb_StartingAddressDecimal2.Text));
                        maxread = 0;
                        while (maxread < numOfreading)
                        {
                            if (App.CMISVERSION >= 5)
                            {
                                tempByte = new byte[((numOfreading - maxread) > 8 ? 8 : (numOfreading - maxread))];
                            }
                            else
                            {
                                tempByte = new byte[((numOfreading - maxread) > 32 ? 32 : (numOfreading - maxread))];
                            }

                            readByte = (byteaddr + maxread) % 256;
                            msaManager.I2CWrite(126, MemBank);
                            msaManager.I2CWrite(127, MemPage);
                            msaManager.ReadI2c(readByte, ref tempByte);

                            for (int i = 0; i < tempByte.Length; i++)
                            {
                                msaTableMultiRWAdv.Rows.Add(readByte + i, tempByte[i].ToString("X2"), Convert.ToString(Convert.ToUInt32(tempByte[i]), 2).PadLeft(8, Convert.ToChar("0")), Convert.ToChar(tempByte[i]));
                            }

                            if (App.CMISVERSION >= 5)
                            {
                                maxread = maxread + 8;
                            }
                            else
                            {
                                maxread = maxread + 32;
                            }
                        }
                        // As on the first tab, the grid gets a copy of the table.
                        msaGridMultiRWAdv.DataSource = msaTableMultiRWAdv.Copy();
                    }
                    else
                    {
                        System.Windows.MessageBox.Show("Error: Address Required (0 to 255)");
                    }
                }
                catch (FormatException)
                {
                    System.Windows.MessageBox.Show("Please validate your input value.", "Error", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                }
                catch (ArgumentOutOfRangeException)
                {
                    System.Windows.MessageBox.Show("Please validate your input value.", "Error", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                }
            }
            else
            {
                tb_StartingAddressDecimal2.Text = "";
            }
            msaManager.cn.slaveAddress = 160;

            ResumeMonitor();
        }

        /// <summary>
        /// Works like b_WriteMultiByte_Click for msaTableMultiRWAdv, with the device address taken
        /// from tb_SlaveAdd.
        /// </summary>
        private void b_WriteMultiByte2_Click(object sender, System.Windows.RoutedEventArgs e)
        {

            if (!msaManager.IsConnected())
            {
                if (Disconnected != null)
                {
                    Disconnected();
                }
                return;
            }

            PauseMonitor();
            try
            {
                // Unlike the first tab, the device address and the bank and page writes are inside
                // the try block, so invalid slave text sends nothing and is reported by the
                // FormatException handler.
                msaManager.cn.slaveAddress = (Convert.ToByte(Convert.ToInt32(tb_SlaveAdd.Text.Substring(0, 2), 16)));//this will change the transceiver ID for calling different vendor

                msaManager.I2CWrite(126, MemBank);
                msaManager.I2CWrite(127, MemPage);

                // The two modes follow the same rules as the first tab: sequential mode uses only
                // the first row's address, and per-row mode writes each row at its own address
                // with a 10 ms pause.
                if (isSequentialWrite)
                {
                    List<byte> setval = new List<byte>();
                    int addr = Convert.ToInt32(msaTableMultiRWAdv.Rows[0][0]);

                    for (int i = 0; i < msaTableMultiRWAdv.Rows.Count; i++)
                        setval.Add(byte.Parse(msaTableMultiRWAdv.Rows[i][1].ToString(), System.Globalization.NumberStyles.HexNumber));//string to byte

                    msaManager.I2CSequentialWrite(addr, setval.ToArray());

                    Thread.Sleep(10);
                }
                else
                {
                    byte setval = 0x00;
                    int addr = 0x00;
                    for (int i = 0; i < msaTableMultiRWAdv.Rows.Count; i++)
                    {
                        addr = Convert.ToInt32(msaTableMultiRWAdv.Rows[i][0]);
                        setval = byte.Parse(msaTableMultiRWAdv.Rows[i][1].ToString(), System.Globalization.NumberStyles.HexNumber);//string to byte

                        msaManager.I2CWrite(addr, setval);
                        Thread.Sleep(10);
                    }
                }
            }
            catch (FormatException)
            {
                System.Windows.MessageBox.Show("Please validate your input value.", "Error", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
            }
            catch (ArgumentOutOfRangeException)
            {
            }
            catch (IndexOutOfRangeException)
            {
            }
            // This runs after every caught exception, so the device address is set back to the
            // default and the monitor always resumes.
            msaManager.cn.slaveAddress = 160;
            ResumeMonitor();
        }


    }

}
