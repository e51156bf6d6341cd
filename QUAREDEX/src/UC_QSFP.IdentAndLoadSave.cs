/*
 * Reads a QSFP module's identification fields and option flags over I2C and shows them, and moves
 * a 640-byte memory image between the module, the msaTable grid and a CSV file. Each handler that
 * touches the module goes through msaManager and writes byte 127 to choose which page appears at
 * offsets 128 to 255 before using that range. Some reads rely on the page selected by an earlier
 * step, so the order of steps matters. msaTable is the shared image: rows 0 to 127 are lower
 * memory, and each further block of 128 rows is upper page 0 to 3. Refresh and load fill msaTable,
 * while write and save consume it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Forms;
using SaveFileDialog = System.Windows.Forms.SaveFileDialog;
using OpenFileDialog = System.Windows.Forms.OpenFileDialog;
using MessageBox = System.Windows.MessageBox;
using System.Text;

namespace QUAREDEX
{
    /// <summary>
    /// Interaction logic for UC_QSFP.xaml
    /// </summary>
    public partial class UC_QSFP : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Fills the identification tab. With no connection it raises Disconnected and reads
        /// nothing.
        /// </summary>
        private void b_refreshIdent_Click(object sender, RoutedEventArgs e)
        {
            Int32 val = 0;
            Byte[] readBuf = new byte[1];
            String strVal = "";
            String ch = "";

            if (!msaManager.IsConnected())
            {
                Disconnected?.Invoke();
                return;
            }
            monitorControl?.Invoke(true);
            // QSFP Identifier
            tb_VendorName.Text = msaManager.AscciiDisplay(129, 16, 0);
            tb_VendorOUI.Text = msaManager.vendorOUI();
            tb_VendorPartNumber.Text = msaManager.AscciiDisplay(148, 16, 0);
            tb_VendorRevision.Text = msaManager.AscciiDisplay(164, 2, 0);
            tb_WavelengthCenter.Text = msaManager.CenteredWavelength();
            tb_WavelengthTolerance.Text = msaManager.WavelengthTolerance();
            tb_VendorSerialNumber.Text = msaManager.AscciiDisplay(166, 16, 0);
            tb_VendorDataCode.Text = msaManager.AscciiDisplay(182, 8, 0);
            tb_VendorMisc224_255.Text = msaManager.VendorSpecific();
            tb_VendorLOTCode.Text = msaManager.AscciiDisplay(188, 2, 0);
           
            tb_MOduleID.Text = msaManager.ModuleID();

            // Page 1 is selected before byte 155 is read, and only bits 7 and 6 are used: one for
            // wavelength control, one for tunability.
            msaManager.I2CWrite(127, 1);
            readBuf = new byte[1];
            msaManager.ReadI2c(155, ref readBuf);
            // The byte is formatted as two hex digits and passed to StringIntoValue, whose result
            // is the value tested below. The same pattern recurs for the other single-byte reads.
            strVal = readBuf[0].ToString("X2");
            val = msaManager.StringIntoValue(strVal);

            if (msaManager.IsBitSet(val, BITS.BIT7)) tb_wavelengthControl.Text = "Active wavelength control";
            else tb_wavelengthControl.Text = "No wavelength control";
            if (msaManager.IsBitSet(val, BITS.BIT6)) tb_tunable.Text = "Transmitter tunable";
            else tb_tunable.Text = "Transmitter not tunable";

            // Byte 145 is read under page 1 again, and only bit 7 decides cooled or uncooled.
            msaManager.I2CWrite(127, 1);
            readBuf = new byte[1];
            msaManager.ReadI2c(145, ref readBuf);
            strVal = readBuf[0].ToString("X2");
            val = msaManager.StringIntoValue(strVal);
            if (msaManager.IsBitSet(val, BITS.BIT7)) tb_cooling.Text = "Cooled transmitter";
            else tb_cooling.Text = "Uncooled transmitter device";
           

            tb_Connector.Text = msaManager.ConnectorID();

            msaManager.I2CWrite(127, 1);
            val = msaManager.ReadAddress(132, 0);
            // Bits 7:6 hold the length multiplier, so they are tested on the raw byte.
            int lengthByte = val;
            // The low six bits are the base count. Example: 0x45 has bits 7:6 equal to 01 and base
            // 5, giving 5 × 1000 = 5000. When bits 7 and 6 are both set, no branch matches and 0
            // is shown.
            val = val & 63;
            Double meters = 0;
            if (!msaManager.IsBitSet(lengthByte, BITS.BIT7) && !msaManager.IsBitSet(lengthByte, BITS.BIT6))
            {
                meters = Double.Parse(val.ToString());
                meters = meters * 100;
            }
            else if (!msaManager.IsBitSet(lengthByte, BITS.BIT7) && msaManager.IsBitSet(lengthByte, BITS.BIT6))
            {
                meters = Double.Parse(val.ToString());
                meters = meters * 1000;
            }
            else if (msaManager.IsBitSet(lengthByte, BITS.BIT7) && !msaManager.IsBitSet(lengthByte, BITS.BIT6))
            {
                meters = Double.Parse(val.ToString());
                meters = meters * 10000;
            }
            tb_SingleModeFiber.Text = meters.ToString();

            msaManager.I2CWrite(127, 1);
            val = msaManager.ReadAddress(133, 0);
            // Bytes 133 to 135 are doubled for display, so a stored 0x32 (50) shows as 100. Byte
            // 136 below is shown unscaled.
            val = val * 2;
            tTb_OM5MultiModeFiber.Text = val.ToString();

            msaManager.I2CWrite(127, 1);
            val = msaManager.ReadAddress(134, 0);
            val = val * 2;
            tTb_OM4MultiModeFiber.Text = val.ToString();

            msaManager.I2CWrite(127, 1);
            val = msaManager.ReadAddress(135, 0);
            val = val * 2;
            tb_OM3MultiModeFiber.Text = val.ToString();

            msaManager.I2CWrite(127, 1);
            val = msaManager.ReadAddress(136, 0);
            tb_OM2MultiModeFiber.Text = val.ToString();

            // Page 0 is selected for the copper length at byte 202. It is decoded like the
            // single-mode length but with multipliers 0.1, 1, 10 and 100, and here the case with
            // both bits set has its own branch. Example: 0xC3 gives 3 × 100 = 300.
            msaManager.I2CWrite(127, 0);
            val = msaManager.ReadAddress(202, 0);
            lengthByte = val;
            val = val & 63;
            meters = 0;
            if (!msaManager.IsBitSet(lengthByte, BITS.BIT7) && !msaManager.IsBitSet(lengthByte, BITS.BIT6))
            {
                meters = Double.Parse(val.ToString());
                meters = meters * 0.1;
            }
            else if (!msaManager.IsBitSet(lengthByte, BITS.BIT7) && msaManager.IsBitSet(lengthByte, BITS.BIT6))
            {
                meters = Double.Parse(val.ToString());
                meters = meters * 1;
            }
            else if (msaManager.IsBitSet(lengthByte, BITS.BIT7) && !msaManager.IsBitSet(lengthByte, BITS.BIT6))
            {
                meters = Double.Parse(val.ToString());
                meters = meters * 10;
            }
            else
            {
                meters = Double.Parse(val.ToString());
                meters = meters * 100;
            }
            tb_Copper.Text = meters.ToString();

            msaManager.I2CWrite(127, 0);
            val = msaManager.ReadAddress(212, 0);
            // The cast keeps only the low byte. A value with no named DeviceTechnology member
            // prints as its number.
            DeviceTechnology dt = (DeviceTechnology)(byte)val;
            tb_DeviceTechnology.Text = dt.ToString();
          
            // Byte 2 lies below 128, so no page select is needed, and its bit 6 decides whether
            // the CLEI field is read. The reads at 190 and 198 rely on page 0 still being selected
            // from the device technology step.
            readBuf = new byte[1];
            msaManager.ReadI2c(2, ref readBuf);
            strVal = readBuf[0].ToString("X2");
            int val2 = msaManager.StringIntoValue(strVal);
            if (msaManager.IsBitSet(val2, BITS.BIT6))
            {
                Byte[] cleiBytes = new byte[10];
                readBuf = new Byte[8];
                msaManager.ReadI2c(190, ref readBuf);
                for (int i = 0; i < 8; i++)
                {
                    cleiBytes[i] = readBuf[i];
                }
                readBuf = new Byte[2];
                msaManager.ReadI2c(198, ref readBuf);
                for (int i = 0; i < 2; i++)
                {
                    cleiBytes[8 + i] = readBuf[i];
                }
                ch = "";
                strVal = "";
                // Each of the ten bytes becomes one character, with no trimming, so the box always
                // shows ten characters.
                for (int i = 0; i < 10; i++ )
                {
                    strVal += cleiBytes[i].ToString("X2");
                    val = msaManager.StringIntoValue(cleiBytes[i].ToString("X2"));
                    ch += Convert.ToChar(val).ToString();
                }
                tb_ClEICode.Text = ch;
               
            }
            else tb_ClEICode.Text = "CLEI Code Doesn't Exist in Page00";
           
            msaManager.I2CWrite(127, 0);
            readBuf = new byte[1];
            msaManager.ReadI2c(200, ref readBuf);
            strVal = readBuf[0].ToString("X2");
            val = msaManager.StringIntoValue(strVal);
            // Bit 7 of byte 200 picks classes 1 to 4 or 5 to 8, and bits 6 and 5 pick the step
            // within that group. Example: 0xA0 has bit 7 set, bit 6 clear and bit 5 set, giving
            // class 6.
            if (!msaManager.IsBitSet(val, BITS.BIT7))
            {
                if(!msaManager.IsBitSet(val, BITS.BIT6) && !msaManager.IsBitSet(val, BITS.BIT5))
                    tb_POwerClass.Text = "Power Class 1 Module (1.5 W max. power consumption)";
                else if (!msaManager.IsBitSet(val, BITS.BIT6) && msaManager.IsBitSet(val, BITS.BIT5))
                    tb_POwerClass.Text = "Power Class 2 Module (3.5 W max. power consumption)";
                else if (msaManager.IsBitSet(val, BITS.BIT6) && !msaManager.IsBitSet(val, BITS.BIT5))
                    tb_POwerClass.Text = "Power Class 3 Module (5.0 W max. power consumption)";
                else if (msaManager.IsBitSet(val, BITS.BIT6) && msaManager.IsBitSet(val, BITS.BIT5))
                    tb_POwerClass.Text = "Power Class 4 Module (7.0 W max. power consumption)";
            }
            else
            {
                if (!msaManager.IsBitSet(val, BITS.BIT6) && !msaManager.IsBitSet(val, BITS.BIT5)) 
                    tb_POwerClass.Text = "Power Class 5 Module (10.0 W max. power consumption)";
                else if (!msaManager.IsBitSet(val, BITS.BIT6) && msaManager.IsBitSet(val, BITS.BIT5))
                    tb_POwerClass.Text = "Power Class 6 Module (12.0 W max. power consumption)";
                else if (msaManager.IsBitSet(val, BITS.BIT6) && !msaManager.IsBitSet(val, BITS.BIT5))
                    tb_POwerClass.Text = "Power Class 7 Module (14.0 W max. power consumption)";
                else if (msaManager.IsBitSet(val, BITS.BIT6) && msaManager.IsBitSet(val, BITS.BIT5))
                    tb_POwerClass.Text = "Power Class 8 Module (>14 W max. power consumption)";
            }
            msaManager.I2CWrite(127, 0);
            readBuf = new byte[1];
            msaManager.ReadI2c(201, ref readBuf);
            strVal = readBuf[0].ToString("X2");
            val = msaManager.StringIntoValue(strVal);
            // Byte 201 counts quarter watts, so 0x28 (40) shows as 10 W.
            tb_MaxPower.Text = ((Double)(val * 0.25)).ToString()+" W";
            monitorControl?.Invoke(false);
        }

        /// <summary>
        /// Reads two blocks under page 1 into the shared ReadBuff field. Each tested bit is passed
        /// to FlagAsserted with the indicator it drives. An index into ReadBuff is a position
        /// within the block that ReadAddresses fetched from the given start address.
        /// </summary>
        private void b_refreshOptions_Click(object sender, RoutedEventArgs e)
        {
            
            monitorControl?.Invoke(true);
            msaManager.I2CWrite(127, 1);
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

            // Page 1 is selected again before the block at 160 is read. That read overwrites
            // ReadBuff, so the first block's values are gone after this call.
            msaManager.I2CWrite(127, 1);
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
            monitorControl?.Invoke(false);
        }

        /// <summary>
        /// Reads the whole 640-byte image into msaTable and then shows calculated and stored
        /// checksums for pages 0, 1 and 2.
        /// </summary>
        private void b_RefreshLoadSave_Click(object sender, RoutedEventArgs e)
        {
            if (!msaManager.IsConnected())
            {
                Disconnected?.Invoke();
                return;
            }
            monitorControl?.Invoke(true);
            byte[] data;
            int val = 0;
            if (App.CMISVERSION >= 5)
            {
                // When App.CMISVERSION is 5 or more, each I2CRead chunk is taken as 8 bytes;
                // otherwise as 32. Row j is lower memory when j is below 128; otherwise it is page
                // (j / 128) - 1 at offset (j % 128) + 128. Example: row 300 is page 1, offset 172.
                for (int j = 0; j < 640; j += 8)
                {
                    // The page changes only at each 128-row boundary. Because 8 and 32 both divide
                    // 128, no chunk crosses a page.
                    if (j % 128 == 0 && j != 0)
                    {
                        msaManager.I2CWrite(127, (byte)((j / 128) - 1));
                    }
                    data = new byte[8];
                    data = msaManager.I2CRead((byte)(j < 128 ? j : (j % 128) + 128));
                    for (int i = 0; i < 8; i++)
                    {
                        msaTable.Rows[j + i][1] = data[i].ToString("X2");
                        // Column 2 holds the decimal value and column 3 the character with that
                        // code. Both are derived from the hex text just stored in column 1.
                        msaTable.Rows[j + i][2] = Int32.Parse(msaTable.Rows[j + i][1].ToString(), System.Globalization.NumberStyles.HexNumber);
                        msaTable.Rows[j + i][3] = System.Convert.ToChar(Int32.Parse(msaTable.Rows[j + i][1].ToString(), System.Globalization.NumberStyles.HexNumber));
                    }
                }
            }
            else
            {
                for (int j = 0; j < 640; j += 32)
                {
                    if (j % 128 == 0 && j != 0)
                    {
                        msaManager.I2CWrite(127, (byte)((j / 128) - 1));
                    }
                    data = new byte[32];
                    data = msaManager.I2CRead((byte)(j < 128 ? j : (j % 128) + 128));
                    for (int i = 0; i < 32; i++)
                    {
                        msaTable.Rows[j + i][1] = data[i].ToString("X2");
                        msaTable.Rows[j + i][2] = Int32.Parse(msaTable.Rows[j + i][1].ToString(), System.Globalization.NumberStyles.HexNumber);
                        msaTable.Rows[j + i][3] = System.Convert.ToChar(Int32.Parse(msaTable.Rows[j + i][1].ToString(), System.Globalization.NumberStyles.HexNumber));
                    }
                }
            }
            // msaGrid is bound to a copy of msaTable, not to msaTable itself.
            msaGrid.DataSource = msaTable.Copy();
            string cktemp_str = "";
            // Each checksum calculated by msaManager is shown beside the stored byte so that a
            // mismatch is visible. Page 0 stores its checksum at 222, pages 1 and 2 at 255, and
            // the page is selected after each calculation call, just before the stored byte is
            // read.
            tb_CalculatedCheckSum128_222.Text = msaManager.calc_CheckSum128_221val();
            msaManager.I2CWrite(127, 0);
            data = msaManager.I2CRead(222);
            cktemp_str = data[0].ToString("X2");
            val = msaManager.StringIntoValue(cktemp_str);
            tb_StoredCheckSum128_222.Text = val.ToString("X2");

            tb_CalculatedCheckSum128_254P1.Text = msaManager.calc_CheckSum130_254valPage01();
            msaManager.I2CWrite(127, 1);
            data = msaManager.I2CRead(255);
            cktemp_str = data[0].ToString("X2");
            val = msaManager.StringIntoValue(cktemp_str);
            tb_StoredCheckSum128_254P1.Text = val.ToString("X2");

            tb_CalculatedCheckSum128_254P2.Text = msaManager.calc_CheckSum128_254valPage02();
            msaManager.I2CWrite(127, 2);
            data = msaManager.I2CRead(255);
            cktemp_str = data[0].ToString("X2");
            val = msaManager.StringIntoValue(cktemp_str);
            tb_StoredCheckSum128_254P2.Text = val.ToString("X2");
            monitorControl?.Invoke(false);
        }

        /// <summary>
        /// Writes column 1 of msaTable back to the module, either as five 128-byte block writes or
        /// as 640 single-byte writes, depending on isSequentialWrite.
        /// </summary>
        private void b_WriteMSAtoHW_Click(object sender, RoutedEventArgs e)
        {
            if (!msaManager.IsConnected())
            {
                Disconnected?.Invoke();
                return;
            }
            monitorControl?.Invoke(true);
            this.Cursor = System.Windows.Input.Cursors.Wait;
            // A 10 ms pause follows every page select and every write. In byte mode that means 640
            // pauses plus 4 page selects, so the call blocks for at least about 6.4 s.
            const Int32 threadDelay = 10;
            try
            {
                if (isSequentialWrite)
                {
                    // Block 0 is lower memory written from offset 0, and blocks 1 to 4 select
                    // pages 0 to 3 and write at offset 128. Block 0 includes row 127, so the
                    // table's value for the page select byte is written first and then replaced by
                    // the explicit select before block 1.
                    for (int j = 0; j < 5; j++)
                    {
                        if (j != 0)
                        {
                            msaManager.I2CWrite(127, (byte)(j - 1));
                            Thread.Sleep(threadDelay);
                        }
                        List<Byte> oTemp = new List<Byte>();
                        for (int i = 0; i < 128; i++)
                        {
                            // Column 1 must hold plain hex digits with no "0x" prefix. Otherwise
                            // Byte.Parse stops the write with a message, and the module is left
                            // partly written.
                            oTemp.Add(Byte.Parse(msaTable.Rows[i + (128 * j)][1].ToString(), System.Globalization.NumberStyles.HexNumber));
                        }
                        msaManager.I2CSequentialWrite((byte)(j < 1 ? 0 : 128), oTemp.ToArray());
                        Thread.Sleep(threadDelay);
                        oTemp.Clear();
                    }
                }
                else
                {
                    // Rows map to addresses as in the read loop. Row 127 lands on the page select
                    // byte and is overridden by the select at row 128, and the module is left on
                    // page 3 afterwards.
                    for (int j = 0; j < 640; j++)
                    {
                        if (j % 128 == 0 && j != 0)
                        {

                            msaManager.I2CWrite(127, (byte)((j / 128) - 1));
                            Thread.Sleep(threadDelay);
                        }
                        msaManager.I2CWrite((byte)(j < 128 ? j : (j % 128) + 128), Byte.Parse(msaTable.Rows[j][1].ToString(), System.Globalization.NumberStyles.HexNumber));
                        Thread.Sleep(threadDelay);
                    }
                }
            }
            catch (FormatException)
            {
                MessageBox.Show("Please validate your input value.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            catch (OverflowException)
            {
                MessageBox.Show("Please validate your input value.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            // Both catch blocks fall through to here, so the cursor and monitor state are restored
            // after an input error too.
            this.Cursor = System.Windows.Input.Cursors.Arrow;
            monitorControl?.Invoke(false);
        }

        /// <summary>
        /// Loads a CSV in the layout the save handler writes into msaTable, and refreshes the grid
        /// only when all rows are valid.
        /// </summary>
        private void b_LoadMSA_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog oDialog = new OpenFileDialog();
            oDialog.Filter = "Comma Separated Values (.csv)|*.csv";
            if (oDialog.ShowDialog() == DialogResult.Cancel) return;
            sr = new StreamReader(oDialog.FileName);
            String[] text;
            int j = 0;
            System.Globalization.CultureInfo provider = System.Globalization.CultureInfo.InvariantCulture;
            // The three skipped lines are the timestamp, title and column header that the save
            // handler writes.
            sr.ReadLine();
            sr.ReadLine();
            sr.ReadLine();
            monitorControl?.Invoke(true);
            try
            {
                for (int i = 0; i < 640; i++)
                {
                    // The file must have at least 640 data rows with at least two fields each. A
                    // shorter file is reported as an invalid file.
                    text = sr.ReadLine().Split(',');
                    // Field 1 carries the hex byte with a 0x prefix, which Remove strips. A field
                    // shorter than two characters throws and is caught below.
                    msaTable.Rows[i][1] = text[1].Remove(0, 2);
                    // Text that isn't hex ends the load here. Rows already read stay changed in
                    // msaTable, but msaGrid keeps its previous copy, because it is reassigned only
                    // after all 640 rows are read. Parsing into an Int32 also accepts values above
                    // FF, such as 1FF.
                    if (!Int32.TryParse(msaTable.Rows[i][1].ToString(), System.Globalization.NumberStyles.HexNumber, provider, out j))
                    {
                        MessageBox.Show("Invalid File format.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                        sr.Close();
                        monitorControl?.Invoke(false);
                        return;
                    }
                    msaTable.Rows[i][2] = Int32.Parse(msaTable.Rows[i][1].ToString(), System.Globalization.NumberStyles.HexNumber);
                    msaTable.Rows[i][3] = System.Convert.ToChar(Int32.Parse(msaTable.Rows[i][1].ToString(), System.Globalization.NumberStyles.HexNumber));
                }
            }
            catch (Exception)
            {
                // Reaching the end of the file early makes ReadLine return null, so the Split call
                // throws and the load ends here.
                MessageBox.Show("Invalid File format.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                sr.Close();
                monitorControl?.Invoke(false);
                return;
            }
            msaGrid.DataSource = msaTable.Copy();
            sr.Close();
            monitorControl?.Invoke(false);
        }

        /// <summary>
        /// Writes msaTable as CSV: three header lines, then one line per row with address, hex,
        /// decimal, character and description.
        /// </summary>
        private void b_SaveMSA_Click(object sender, RoutedEventArgs e)
        {
            SaveFileDialog sDialog = new SaveFileDialog();
            sDialog.DefaultExt = ".csv";
            sDialog.Filter = "Comma Separated Values (.csv)|*.csv";
            if (sDialog.ShowDialog() == DialogResult.Cancel) return;
            // The chosen name gets QSFP inserted before the extension, so dump.csv becomes
            // dumpQSFP.csv.
            fGrid = new FileStream(sDialog.FileName.Replace(".csv", "QSFP") + ".csv", FileMode.Create, System.IO.FileAccess.Write, FileShare.ReadWrite);
            sGrid = new StreamWriter(fGrid, System.Text.Encoding.ASCII);
            sGrid.WriteLine(DateTime.Now);
            sGrid.WriteLine("QSFP passive host: MSA");
            sGrid.WriteLine("Address, Hex, Decimal, ASCII, MSA Description");
            string str;
            for (int i = 0; i < 640; i++)
            {
                // Column 1 is written with a 0x prefix, which the load handler strips again.
                str = msaTable.Rows[i][0].ToString() + ",0x" + msaTable.Rows[i][1].ToString() + ","
                    + msaTable.Rows[i][2].ToString() + "," + msaTable.Rows[i][3].ToString() + "," + msaTable.Rows[i][4].ToString();
                // Line breaks inside any cell are turned into spaces so that each row stays on one
                // line and the loader's row count holds.
                sGrid.WriteLine(str.Replace('\n', ' ').Replace('\r', ' '));
            }
            sGrid.Flush();
            sGrid.Close();
        }
    }
}
