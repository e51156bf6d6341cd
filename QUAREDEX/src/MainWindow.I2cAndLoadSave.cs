/*
 * Drives the I2C byte-level and whole-map tabs of the main window: single-byte and range reads and
 * writes against the connected module, plus refreshing, writing, loading and saving a 640-row
 * memory table. The 640 rows hold the lower 128 bytes followed by four 128-byte upper pages. An
 * upper page is selected by writing its number to address 127, and upper-page rows are mapped onto
 * addresses 128 to 255. Handlers that talk to the device first check the connection and wrap their
 * transfers in PauseMonitor and ResumeMonitor. msaTable is the shared model, RowisChecked holds
 * per-row read-only flags used by the refresh, write, load and save paths, and the grids are given
 * a copy of the table after each change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

using System.IO;
using System.Management;
using System.Windows.Forms.Integration;
using System.Windows.Threading;
using System.Threading;
using System.Windows.Threading;

using System.Globalization;

using Microsoft.Win32;

namespace QUAREDEX
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Marshals an LED status change onto the window's dispatcher thread so it can be called
        /// from worker threads; Invoke blocks the caller until SetActionChangeLedStatus has run
        /// with the ellipse and status packed into the argument array.
        /// </summary>
        public void ChangeStatus(ref Ellipse ellipse, int status)
        {
            object[] param = { ellipse, status };

            Dispatcher.Invoke(DispatcherPriority.Normal, SetActionChangeLedStatus, param);
        }
        private void b_ReadSingleByte_Click(object sender, RoutedEventArgs e)
        {


            // Without a connection the handler only reports it in the status list and sends
            // nothing to the device.
            if (msaManager.IsConnected() == false)
            {
                lb_DisplayStatus.Items.Clear();
                lb_DisplayStatus.Items.Add("Please Connect to the device");
            }
            else
            {
                PauseMonitor();
                Byte[] ReadValue = new Byte[1];
                byte temp;
                String vbyteaddress = tb_ByteAddressDecimal.Text;
                if (msaManager.VerifyAddress(ref vbyteaddress) == false) // if the verify adress fails because the address is out of range or empty
                {
                    tb_ByteAddressDecimal.Text = ""; // Guard Function to make user enter address before pressing read single
                    System.Windows.MessageBox.Show("Error: Address Required (0 to 255)"); // Messagebox Error for reading wiht no address

                }
                else
                {
                    // Register 127 takes the page number from MemPage before the read, so an upper
                    // address reads from the chosen page.
                    msaManager.I2CWrite(127, MemPage);
                    temp = Convert.ToByte(Convert.ToInt32(tb_ByteAddressDecimal.Text));
                    msaManager.ReadI2c(temp, ref ReadValue);
                    Thread.Sleep(100);
                    // The byte is shown as two hex digits, then as binary padded to eight bits:
                    // 0x05 gives "101", padded to "00000101".
                    tb_SingleByteHexadecimal.Text = ReadValue[0].ToString("X2");
                    tb_SingleByteMEmoryContentbinary.Text = msaManager.hex2binary(tb_SingleByteHexadecimal.Text).PadLeft(8, Convert.ToChar("0"));

                    int temp1 = msaManager.StringIntoValue(tb_SingleByteHexadecimal.Text);
                    // The same value is shown as its character, e.g. 0x41 gives "A".
                    tb_SingleByteASCII.textBox.Text = Convert.ToChar(temp1).ToString();
                }
                ResumeMonitor();
            }
        }
        private void btn_setPageNum_Click(object sender, RoutedEventArgs e)
        {
            // An empty box leaves the page unchanged. Text outside 0..255 or non-numeric text is
            // reported and leaves it unchanged too.
            if(tbox_pageNum.Text != "") // Avoid Empty Exceptions
            {
                byte page;
                if (byte.TryParse(tbox_pageNum.Text, out page))
                    MemPage = page;
                else
                    System.Windows.MessageBox.Show("Please validate your input value.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        /// <summary>
        /// Each fixed-page radio button sets MemPage directly, locks the custom page entry and
        /// fills its box with gray prompt text.
        /// </summary>
        private void rb_UpperPage00_Checked(object sender, RoutedEventArgs e)
        {
            MemPage = 0;
            tbox_pageNum.IsEnabled = false;
            btn_setPageNum.IsEnabled = false;
            tbox_pageNum.Text = "Please enter page number";
            tbox_pageNum.Foreground = Brushes.Gray;
        }
        private void rb_UpperPage01_Checked(object sender, RoutedEventArgs e)
        {
            MemPage = 1;
            tbox_pageNum.IsEnabled = false;
            btn_setPageNum.IsEnabled = false;
            tbox_pageNum.Text = "Please enter page number";
            tbox_pageNum.Foreground = Brushes.Gray;
        }
        private void rb_UpperPage02_Checked(object sender, RoutedEventArgs e)
        {
            MemPage = 2;
            tbox_pageNum.IsEnabled = false;
            btn_setPageNum.IsEnabled = false;
            tbox_pageNum.Text = "Please enter page number";
            tbox_pageNum.Foreground = Brushes.Gray;
        }
        private void rb_UpperPage03_Checked(object sender, RoutedEventArgs e)
        {
            MemPage = 3;
            tbox_pageNum.IsEnabled = false;
            btn_setPageNum.IsEnabled = false;
            tbox_pageNum.Text = "Please enter page number";
            tbox_pageNum.Foreground = Brushes.Gray;
        }
        /// <summary>
        /// Unlocks the custom page entry; MemPage keeps its previous value until a number is
        /// applied with the set button.
        /// </summary>
        private void rb_none_Checked(object sender, RoutedEventArgs e)
        {
            tbox_pageNum.IsEnabled = true;
            tbox_pageNum.Text = "";
            btn_setPageNum.IsEnabled = true;

        }
        private void b_WriteSingleByte_Click(object sender, RoutedEventArgs e)
        {
            if (msaManager.IsConnected() == false)
            {
                lb_DisplayStatus.Items.Clear();
                lb_DisplayStatus.Items.Add("Please Connect to the device");
            }
            else
            {
                Byte temp;
                Byte tempval = 0;
                PauseMonitor();
                string vbyteaddress = tb_ByteAddressDecimal.Text;
                // Needs at least two characters in the hex box, and only the first two are used,
                // so "A5F" writes 0xA5.
                if (tb_SingleByteHexadecimal.Text.Length > 1)
                {
                    if (msaManager.VerifyAddress(ref vbyteaddress) == true)
                    {
                        try
                        {
                            temp = Convert.ToByte(Convert.ToInt32(tb_ByteAddressDecimal.Text));
                            // Parses the two characters as base 16 and goes through decimal text
                            // back to a byte, e.g. "A5" gives 165; non-hex text throws
                            // FormatException, so nothing is written and the message is shown.
                            tempval = Convert.ToByte(String.Format(Convert.ToUInt32(tb_SingleByteHexadecimal.Text.Substring(0, 2), 16).ToString(), 16));
                            // The page is selected first, then the byte goes to the entered
                            // address.
                            msaManager.I2CWrite(127, MemPage);
                            msaManager.I2CWrite(temp, tempval);
                        }
                        catch (FormatException)
                        {
                            System.Windows.MessageBox.Show("Please validate your input value.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                        }
                    }
                    else
                    {
                        tb_ByteAddressDecimal.Text = ""; // Guard Function to make user enter address before pressing write single
                        System.Windows.MessageBox.Show("Error: Address Required (0 to 255)");

                    }
                }
                else
                {
                    System.Windows.MessageBox.Show("Error: Insufficient Data to Write");
                }
                ResumeMonitor();
            }
        }
        private void b_ReadMultiByte_Click(object sender, RoutedEventArgs e)
        {
            if (msaManager.IsConnected() == false)
            {
                lb_DisplayStatus.Items.Clear();
                lb_DisplayStatus.Items.Add("Please Connect to the device");
            }
            else
            {
                Byte[] ReadValue = new Byte[1];
                int temp;
                int Length;
                Byte TempStart;
                String start = tb_StartingAddressDecimal.Text;
                String end = tb_EndAddress.Text;
                PauseMonitor();

                if (msaManager.VerifyAddress(ref start) == true && msaManager.VerifyAddress(ref end) == true)
                {
                    // The range is inclusive: start 10 and end 40 give 31 bytes. An end below the
                    // start gives zero or less, and that case, like a length above 256, is
                    // rejected by the check below.
                    Length = Convert.ToInt32(tb_EndAddress.Text) - Convert.ToInt32(tb_StartingAddressDecimal.Text) + 1;

                    if (Length > 0 && Length < 257)
                    {
                        msaTableMultiRW.Rows.Clear();
                        TempStart = Convert.ToByte(Convert.ToUInt32(tb_StartingAddressDecimal.Text));
                        // The counter is advanced at the bottom of the body by the chunk size, not
                        // in the loop header.
                        for (int i = 0; i < Length;)
                        {
                            // CMIS Version Check to Determine how many bytes to Read as Software Patch Allows to Reduce the I2C slave address to 0xA0 to alow max 8 Bytes Reading
                            if (App.CMISVERSION >= 5)
                            {
                                // Each chunk is sized to what remains, so with CMIS 5 and 31 bytes
                                // the reads are 8, 8, 8 and 7 bytes; older versions read up to 32
                                // at a time.
                                ReadValue = new byte[Length - i > 8 ? 8 : Length - i]; // For Reading Rest of the bytes instead of 8 Byte.
                            }
                            else
                            {
                                ReadValue = new byte[Length - i > 32 ? 32 : Length - i];
                            }


                            // Addresses wrap modulo 256, and the page is selected again before
                            // every chunk.
                            temp = (TempStart + i) % 256;
                            msaManager.I2CWrite(127, MemPage);
                            msaManager.ReadI2c(temp, ref ReadValue);

                            for (int j = 0; j < ReadValue.Length; j++)
                            {
                                // Each table row holds the address, two-digit hex, eight-bit
                                // binary and the character.
                                msaTableMultiRW.Rows.Add(temp + j, ReadValue[j].ToString("X2"),
                                Convert.ToString(Convert.ToUInt32(ReadValue[j]), 2).PadLeft(8, Convert.ToChar("0")),
                                Convert.ToChar(ReadValue[j]));
                            }
                            if (App.CMISVERSION >= 5)
                            {
                                i = i + 8;
                            }
                            else
                            {
                                i = i + 32;
                            }
                        }
                        // The grid is bound to a copy, so later changes to msaTable only show
                        // after the next copy.
                        msaGridMultiRW.DataSource = msaTableMultiRW.Copy();
                    }
                    else
                    {
                        MessageBox.Show("Error: Address Required (0 to 255)");
                    }
                }
                else
                {
                    // A failed address check clears only the starting-address box.
                    tb_StartingAddressDecimal.Text = "";
                }

                ResumeMonitor();
            }
        }
        private void b_SaveMultiByte_Click(object sender, RoutedEventArgs e)
        {
            SaveFileDialog saveFiledialog = new SaveFileDialog();
            saveFiledialog.DefaultExt = ".csv";
            saveFiledialog.Filter = "Comma Separated Values (.csv)|*.csv";
            if (saveFiledialog.ShowDialog() == true)
            {
                // Every ".csv" in the chosen path is removed and one is appended, so "log" and
                // "log.csv" both become "log.csv".
                fMultiByte = new FileStream(saveFiledialog.FileName.Replace(".csv", "") + ".csv", FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
                sMultiByte = new StreamWriter(fMultiByte, Encoding.ASCII);
                // A timestamp, a title and a column heading precede the data rows, which follow in
                // table order.
                sMultiByte.WriteLine(DateTime.Now);

                sMultiByte.WriteLine("QSFP passive host: MultiByte Reading");
                sMultiByte.WriteLine("Address, Hex, Binary, ASCII");
        
                string s;
                for (int i = 0; i < msaTableMultiRW.Rows.Count; ++i)
                {
                    s = string.Format("{0},{1},{2},{3}", msaTableMultiRW.Rows[i][0], msaTableMultiRW.Rows[i][1], msaTableMultiRW.Rows[i][2], msaTableMultiRW.Rows[i][3]);
                    sMultiByte.WriteLine(s);
                }
                sMultiByte.Flush();
                sMultiByte.Close();
            }
        }
        private void b_RefreshLoadSave_Click(object sender, RoutedEventArgs e)
        {
            if (msaManager.IsConnected() == false)
            {
                lb_DisplayStatus.Items.Clear();
                lb_DisplayStatus.Items.Add("Please Connect to the device");
            }
            else
            {
                PauseMonitor();
                byte[] page;

                // CMIS versions below 5 read in 32-byte chunks and later ones in 8-byte chunks;
                // both walk all 640 rows.
                if (App.CMISVERSION < 5)
                {
                    for (int i = 0; i < 640; i += 32)
                    {
                        // At each 128-row boundary after the first, block k selects page k-1, e.g.
                        // row 256 selects page 1. Block 0 is read without any page select.
                        if ((i % 128) == 0 && i != 0)
                            msaManager.I2CWrite(127, Convert.ToByte((i / 128) - 1));

                        page = new byte[32];

                        // Rows below 128 are read at their own address, and later rows at i % 128
                        // + 128, so row 300 reads address 172 of page 1.
                        page = msaManager.I2CRead((byte)(i < 128 ? i : (i % 128 + 128)));

                        for (int j = 0; j < 32; j++)
                        {
                            // Column 1 gets hex text, column 2 the decimal value parsed back from
                            // that text, column 3 the character and column 5 the row's read-only
                            // flag.
                            msaTable.Rows[i + j][1] = page[j].ToString("X2");
                            msaTable.Rows[i + j][2] = int.Parse(msaTable.Rows[j + i][1].ToString(), NumberStyles.HexNumber);
                            msaTable.Rows[i + j][3] = Convert.ToChar(int.Parse(msaTable.Rows[i + j][1].ToString(), NumberStyles.HexNumber));
                            msaTable.Rows[i + j][5] = RowisChecked[i + j];
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < 640; i += 8)
                    {
                        if ((i % 128) == 0 && i != 0)
                            msaManager.I2CWrite(127, Convert.ToByte((i / 128) - 1));

                        page = new byte[8];

                        page = msaManager.I2CRead((byte)(i < 128 ? i : (i % 128 + 128))); // Upper pages are read at 128..255 so the lower 128 bytes are not refreshed again

                        for (int j = 0; j < 8; j++)
                        {
                            msaTable.Rows[i + j][1] = page[j].ToString("X2");
                            msaTable.Rows[i + j][2] = int.Parse(msaTable.Rows[j + i][1].ToString(), NumberStyles.HexNumber);
                            msaTable.Rows[i + j][3] = Convert.ToChar(int.Parse(msaTable.Rows[i + j][1].ToString(), NumberStyles.HexNumber));
                            msaTable.Rows[i + j][5] = RowisChecked[i + j];
                        }
                    }
                }

                msaGrid.DataSource = msaTable.Copy();
                string str = "";
                
                // Each checksum pair shows a value computed by msaManager next to the stored byte
                // read from the module after selecting its page. The page 0 stored sum is read
                // from address 222.
                tb_CalculatedCheckSum128_222.Text = msaManager.calc_CheckSum128_221val();
                msaManager.I2CWrite(127, 0);
                // The buffer is reused as a one-byte array for the three stored-checksum reads.
                page = new byte[1];
                msaManager.ReadI2c(222, ref page);
                str = page[0].ToString("X2");
                // The byte goes to hex text and back to an int, which is then shown again as two
                // hex digits.
                intval = msaManager.StringIntoValue(str);

                tb_StoredCheckSum128_222.Text = intval.ToString("X2");

                // 254 page 1
                tb_CalculatedCheckSum128_254P1.Text = msaManager.calc_CheckSum130_254valPage01();
                // The stored sums for pages 1 and 2 are read from address 255 of each page.
                msaManager.I2CWrite(127, 1);
                msaManager.ReadI2c(255, ref page);
                str = page[0].ToString("X2");
                intval = msaManager.StringIntoValue(str);

                tb_StoredCheckSum128_254P1.Text = intval.ToString("X2");

                // 254 page 2
                tb_CalculatedCheckSum128_254P2.Text = msaManager.calc_CheckSum128_254valPage02();
                // After this read the page register stays at 2 when the handler ends.
                msaManager.I2CWrite(127, 2);
                msaManager.ReadI2c(255, ref page);
                str = page[0].ToString("X2");
                intval = msaManager.StringIntoValue(str);

                tb_StoredCheckSum128_254P2.Text = intval.ToString("X2");

                ResumeMonitor();
            }

        }
        private void b_WriteMSAtoHW_Click(object sender, RoutedEventArgs e)
        {
            if (msaManager.IsConnected() == false)
            {
                lb_DisplayStatus.Items.Clear();
                lb_DisplayStatus.Items.Add("Please Connect to the device");
            }
            else
            {
                PauseMonitor();

                this.Cursor = Cursors.Wait;

                // The entered delay is added to a 10 ms base, so 5 gives 15 ms after each write.
                // Non-numeric text aborts before any transfer, with the cursor and the monitor
                // restored.
                int delay = 10; // maximum of 10ms for some writes
                try
                {
                    delay += int.Parse(tb_programmingDelayLS.Text);
                }
                catch (Exception)
                {
                    MessageBox.Show("Please enter a valid delay.");
                    this.Cursor = Cursors.Arrow;
                    ResumeMonitor();
                    return;
                }

                try
                {
                    // Sequential mode groups consecutive writable rows of each 128-row block into
                    // one block write, and read-only rows split the runs.
                    if (isSequentialWrite)
                    {
                        for (int j = 0; j < 5; j++)
                        {
                            // Block 0 is lower memory and is written without a page select; block
                            // j selects page j-1 and waits the delay before writing.
                            if (j != 0)
                            {
                                msaManager.I2CWrite(127, Convert.ToByte(j - 1));
                                Thread.Sleep(delay);
                            }
                            List<byte> page = new List<byte>();
                            int start = -1;
                            bool sequenceStarted = false;
                            for (int i = 0; i < 128; ++i)
                            {
                                // A run begins at the first writable row after a read-only one.
                                // For example, rows 0-4 writable, row 5 read-only and rows 6-127
                                // writable give a 5-byte write at 0 and a 122-byte write at 6.
                                if (!RowisChecked[i + 128 * j]) // if row is not checked as ReadOnly
                                {
                                    if (start == -1)
                                    {
                                        start = i;
                                        sequenceStarted = true;
                                    }
                                    page.Add(byte.Parse(msaTable.Rows[i + 128 * j][1].ToString(), System.Globalization.NumberStyles.HexNumber));
                                    // In the last block (page 3), runs are cut into 8-byte writes
                                    // at start + 128, each followed by 80 ms instead of the
                                    // entered delay.
                                    if (j == 4)
                                    {
                                        // Only for MRs with bytewise max write.
                                        if (page.Count % 8 == 0 && page.Count != 0) // 8byte single write required for case if writing to 255, 254 etc.
                                        {
                                            int tempStart = start + 128;
                                            msaManager.I2CSequentialWrite(tempStart, page.ToArray());
                                            System.Threading.Thread.Sleep(80);
                                            page = new List<byte>();
                                            sequenceStarted = false;
                                            start = -1;
                                        }
                                    }
                                }
                                else // if row is checked as ReadOnly
                                {
                                    if (sequenceStarted)
                                    {
                                        // Block 0 writes at the row offset; upper blocks add 128
                                        // to reach the upper half of the address space.
                                        msaManager.I2CSequentialWrite(j < 1 ? start : start + 128, page.ToArray());
                                        Thread.Sleep(delay);
                                        page.Clear();
                                        start = -1;
                                        sequenceStarted = false;
                                    }
                                }
                            }
                            // Writes the run still open at the end of the block before the next
                            // page is selected.
                            msaManager.I2CSequentialWrite(j < 1 ? start : start + 128, page.ToArray());
                            Thread.Sleep(delay);
                            page.Clear();
                            start = -1;
                            sequenceStarted = false;
                        }
                    }
                    else
                    {
                        // Byte-at-a-time mode sends one write per writable row, waiting the delay
                        // after each. It uses the same row-to-address mapping as the refresh.
                        for (int i = 0; i < 640; ++i)
                        {
                            // The page is switched at the first row of each block, whether or not
                            // that row is read-only.
                            if (i % 128 == 0 && i != 0)
                            {
                                msaManager.I2CWrite(127, Convert.ToByte((i / 128) - 1));
                                Thread.Sleep(delay);
                            }
                            if (!RowisChecked[i]) // if row is not checked as ReadOnly
                            {
                                // Row 300, for example, is written to address 172 with page 1
                                // selected, using the hex text from column 1.
                                msaManager.I2CWrite(Convert.ToByte(i < 128 ? i : (i % 128 + 128)), byte.Parse(msaTable.Rows[i][1].ToString(), System.Globalization.NumberStyles.HexNumber));
                                Thread.Sleep(delay);
                            }
                        }
                    }
                }
                catch (FormatException)
                {
                    // Bad hex text in a row stops the write at that row; earlier rows have already
                    // been sent to the device.
                    System.Windows.MessageBox.Show("Please validate your input value.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                catch (OverflowException)
                {
                    System.Windows.MessageBox.Show("Please validate your input value.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                this.Cursor = Cursors.Arrow;
                ResumeMonitor();
            }
        }

        private void b_LoadMSA_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.OpenFileDialog openDialog = new System.Windows.Forms.OpenFileDialog();
            openDialog.Filter = "Comma Separated Values (.csv)|*.csv";
            if (openDialog.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
            {
                return;
            }
            string[] s;

            // The file is read twice: the first pass loads the hex values and the second the
            // read-only flags.
            sr = new StreamReader(openDialog.FileName);

            int test = 0;
            var culture = CultureInfo.InvariantCulture;

            PauseMonitor();

            // Skips the three header lines the save handlers write: timestamp, title and column
            // names.
            sr.ReadLine();
            sr.ReadLine();
            sr.ReadLine();
            try
            {
                // Exactly 640 data lines are read. In a shorter file, ReadLine returns null and
                // the Split throws, which is reported as an invalid format.
                for (int i = 0; i < 640; ++i)
                {
                    s = sr.ReadLine().Split(',');
                    // Strips the two-character "0x" prefix that the save handler writes before
                    // each hex value.
                    msaTable.Rows[i][1] = s[1].Remove(0, 2);

                    // A value that isn't hex stops the load, and rows before it keep their newly
                    // loaded values.
                    if (!int.TryParse(msaTable.Rows[i][1].ToString(), NumberStyles.HexNumber, culture, out test))
                    {
                        MessageBox.Show("Invalid File format.", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);

                        sr.Close();
                        ResumeMonitor();
                        return;
                    }
                    else
                    {
                        msaTable.Rows[i][2] = int.Parse(msaTable.Rows[i][1].ToString(), NumberStyles.HexNumber);
                        msaTable.Rows[i][3] = Convert.ToChar(int.Parse(msaTable.Rows[i][1].ToString(), NumberStyles.HexNumber));
                    }
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Invalid File format.", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                sr.Close();
                ResumeMonitor();
                return;
            }
            try
            {
                sr.Close();
                // Reopening the file starts the second pass from the top, and the header lines are
                // skipped again.
                sr = new StreamReader(openDialog.FileName);
                sr.ReadLine();
                sr.ReadLine();
                sr.ReadLine();
                for (int i = 0; i < 640; ++i)
                {
                    s = sr.ReadLine().Split(',');
                    // The sixth column holds the flag as True or False and sets both the table and
                    // RowisChecked. A missing or unparseable flag ends this pass without a
                    // message, leaving the remaining rows' flags as they were.
                    msaTable.Rows[i][5] = bool.Parse(s[5]);
                    RowisChecked[i] = (bool)msaTable.Rows[i][5];
                }
            }
            catch (Exception)
            {

            }

            // Loading changes only the table; nothing reaches the module until the write handler
            // runs.
            msaGrid.DataSource = msaTable.Copy();
            sr.Close();

            ResumeMonitor();
        }

        private void b_SaveMSA_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.SaveFileDialog saveFiledialog = new System.Windows.Forms.SaveFileDialog();
            saveFiledialog.DefaultExt = ".csv";
            saveFiledialog.Filter = "Comma Separated Values (.csv)|*.csv";
            if (saveFiledialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            // Device ids 1 and 2 get an OSFP file name and title, and all others QDD, so
            // "dump.csv" becomes "dumpOSFP.csv" or "dumpQDD.csv".
            if (msaManager.DeviceId == 1 || msaManager.DeviceId == 2)
            {
                fGrid = new FileStream(saveFiledialog.FileName.Replace(".csv", "OSFP") + ".csv", FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
                sGrid = new StreamWriter(fGrid, Encoding.ASCII);
                sGrid.WriteLine(DateTime.Now);

                sGrid.WriteLine("OSFP passive host: MSA");

                sGrid.WriteLine("Address, Hex, Decimal, ASCII, MSA Description, Is Read Only");

                string s;
                for (int i = 0; i < 640; ++i)
                {
                    // Hex is written with a "0x" prefix, matching what the load handler strips,
                    // and the last column is the row's read-only flag.
                    s = msaTable.Rows[i][0].ToString() + "," + "0x" + msaTable.Rows[i][1].ToString() + "," + msaTable.Rows[i][2].ToString() + "," +
                        msaTable.Rows[i][3].ToString() + "," + msaTable.Rows[i][4].ToString() + "," + RowisChecked[i].ToString();
                    // Line breaks and quotes in the description become spaces so each row stays on
                    // one CSV line.
                    s = s.Replace('\n', ' ');
                    s = s.Replace('\r', ' ');
                    s = s.Replace('\"', ' ');
                    sGrid.WriteLine(s);
                }
                sGrid.Flush();
                sGrid.Close();
            }
            else
            {
                // Same layout as the OSFP branch; only the file-name suffix, the title and the
                // last heading differ.
                fGrid = new FileStream(saveFiledialog.FileName.Replace(".csv", "QDD") + ".csv", FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
                sGrid = new StreamWriter(fGrid, Encoding.ASCII);
                sGrid.WriteLine(DateTime.Now);

                sGrid.WriteLine("QDD passive host: MSA");

                sGrid.WriteLine("Address, Hex, Decimal, ASCII, MSA Description, Read Only");

                string s;
                for (int i = 0; i < 640; ++i)
                {
                    s = msaTable.Rows[i][0].ToString() + "," + "0x" + msaTable.Rows[i][1].ToString() + "," + msaTable.Rows[i][2].ToString() + "," +
                        msaTable.Rows[i][3].ToString() + "," + msaTable.Rows[i][4].ToString() + "," + RowisChecked[i].ToString();
                    s = s.Replace('\n', ' ');
                    s = s.Replace('\r', ' ');
                    s = s.Replace('\"', ' ');
                    sGrid.WriteLine(s);
                }
                sGrid.Flush();
                sGrid.Close();
            }
        }
    }
}
