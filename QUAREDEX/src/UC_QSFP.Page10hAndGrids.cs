/*
 * Keeps two register grids in step with their backing tables and with the module over I2C. An edit
 * in column 1 of msaGrid or msaGrid2 is checked as hex, copied into msaTable or msaTable2, and
 * expanded into the decimal and character columns. While isSequentialWrite is false, the edit is
 * also written at once, after a page number goes to byte 127. The refresh handler reads pages 10h
 * and 11h into msaTable2, and the write handler sends its 256 rows back either byte by byte or as
 * two 128-byte blocks. The save and load handlers round-trip msaTable2 through a CSV file with
 * three header lines, and column 4 holds descriptions filled by the two FillMSADescription
 * methods. Hardware work and loading are bracketed by monitorControl(true) and
 * monitorControl(false); saving does not call it.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.Eventing.Reader;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Shapes;

namespace QUAREDEX
{
    /// <summary>
    /// Interaction logic for UC_QSFP.xaml
    /// </summary>
    public partial class UC_QSFP : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Holds the reader opened by the load handler. Because it is static, every instance shares
        /// it, and load closes it before returning from the row loop, whether the load succeeds or
        /// reports an invalid file.
        /// </summary>
        public static StreamReader sr;
        /// <summary>
        /// Static writer that the save handler creates on each save over fGrid. Calling Close on it
        /// also closes the underlying stream.
        /// </summary>
        public static StreamWriter sGrid;
        private FileStream fGrid;
        /// <summary>
        /// While false, every hex edit in either grid goes to the module at once, and the write
        /// button sends one byte at a time. While true, edits only change the tables, and the write
        /// button sends each page as a 128-byte block.
        /// </summary>
        private bool isSequentialWrite = false;

        // 10h. Control, IRQ, Status, and Real Time Monitors to Feature Page 10h
        public void msaGrid_CellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // Only column 1 is checked as hex. Text typed into any other column is copied into
            // msaTable as it stands and is never sent to the module. Rows below 128 address lower
            // memory directly, and higher rows fall into upper pages that are chosen through byte
            // 127.
            int hexValue;
            if (e.ColumnIndex == 1 && !int.TryParse(Convert.ToString(msaGrid[e.ColumnIndex, e.RowIndex].Value), System.Globalization.NumberStyles.HexNumber, null, out hexValue))
            {
                return;
            }
            // The edited value is copied into the backing table as text, so the table stays the
            // source for the derived columns. A null cell value in column 1 is ignored above,
            // before anything is copied or written.
            msaTable.Rows[e.RowIndex][e.ColumnIndex] = Convert.ToString(msaGrid[e.ColumnIndex, e.RowIndex].Value);
            if(e.ColumnIndex == 1)
            {
                // Column 1 holds the hex text, and columns 2 and 3 are derived from it as a
                // decimal value and a character. A non-hex entry is ignored above, before
                // anything is copied or written. Example: "4A" becomes 74 and 'J'.
                msaGrid[2, e.RowIndex].Value = Int32.Parse(msaTable.Rows[e.RowIndex][e.ColumnIndex].ToString(), System.Globalization.NumberStyles.HexNumber);
                msaGrid[3, e.RowIndex].Value = Convert.ToChar(Int32.Parse(msaTable.Rows[e.RowIndex][e.ColumnIndex].ToString(), System.Globalization.NumberStyles.HexNumber));

                if(isSequentialWrite == false)
                {
                    // monitorControl is called with true before the I2C traffic and with false
                    // after it, the same bracket that the refresh, write and load handlers use.
                    monitorControl?.Invoke(true);
                    int i = 0;
                    i = e.RowIndex;
                    if (i >= 128)
                    {
                        // Every upper-page row selects its page, i/128 - 1, in byte 127 before
                        // the data byte. Example: rows 128-255 write 0 and rows 256-383 write 1.
                        msaManager.I2CWrite(127, (byte)(i / 128 - 1));
                    }
                    // Rows below 128 are written at address i with no page byte, so they reach
                    // lower memory whatever page is selected. Higher rows fold onto 128-255: row
                    // 300 selects page 1 and writes address 300 % 128 + 128 = 172. The value is
                    // the column-1 text converted by msaManager.StringIntoValue and cast to a
                    // byte.
                    msaManager.I2CWrite((byte)(i < 128 ? i : (i % 128 + 128)), (byte)msaManager.StringIntoValue(msaGrid[1, i].Value.ToString()));
                    monitorControl?.Invoke(false);
                }
            }
        }

        /// <summary>
        /// Cell edit of the 10h/11h grid: rows 0-127 are page 10h at address row + 128, rows
        /// 128-255 page 11h at address row. The hex column is written at once unless sequential
        /// write is on.
        /// </summary>
        public void msaGrid2_CellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // Uses the same validation and derivation as msaGrid_CellValueChanged, applied to
            // msaGrid2 and msaTable2.
            int hexValue;
            if (e.ColumnIndex == 1 && !int.TryParse(Convert.ToString(msaGrid2[e.ColumnIndex, e.RowIndex].Value), System.Globalization.NumberStyles.HexNumber, null, out hexValue))
            {
                return;
            }
            // msaGrid2 is bound to a copy of msaTable2 by refresh and load. This copy-back is what
            // keeps msaTable2, which the save and write handlers read, in step with the edits.
            msaTable2.Rows[e.RowIndex][e.ColumnIndex] = Convert.ToString(msaGrid2[e.ColumnIndex, e.RowIndex].Value);
            if (e.ColumnIndex == 1)
            {
                msaGrid2[2, e.RowIndex].Value = Int32.Parse(msaTable2.Rows[e.RowIndex][e.ColumnIndex].ToString(), System.Globalization.NumberStyles.HexNumber);
                msaGrid2[3, e.RowIndex].Value = Convert.ToChar(Int32.Parse(msaTable2.Rows[e.RowIndex][e.ColumnIndex].ToString(), System.Globalization.NumberStyles.HexNumber));
                if (isSequentialWrite == false)
                {
                    monitorControl?.Invoke(true);
                    int index = e.RowIndex;
                    // The page byte is written before every data byte, so the target page does not
                    // depend on what an earlier read or write left selected. Example: row 5 goes
                    // to page 10h byte 133, and row 200 goes to page 11h byte 200.
                    if (index < 128)
                    {
                        msaManager.I2CWrite(0x7F, 0x10);
                        msaManager.I2CWrite((byte)(index + 128), (byte)(msaManager.StringIntoValue(msaGrid2[1, index].Value.ToString())));
                    }
                    else
                    {
                        msaManager.I2CWrite(0x7F, 0x11);
                        msaManager.I2CWrite((byte)(index), (byte)(msaManager.StringIntoValue(msaGrid2[1, index].Value.ToString())));
                    }
                    monitorControl?.Invoke(false);
                }
            }
        }

        /// <summary>
        /// Fills column 4 of msaTable with the description of each of its 640 register rows.
        /// </summary>
        public void FillMSADescription()
        {
            MSADescriptions.Fill(msaTable);
            // AllCells widens each column to its longest cell, so the description column grows to
            // fit the text just filled in.
            msaGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
        }

        public void msaGridMultiRW_CellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // A value typed into the grid's new-row line arrives with RowIndex equal to the
            // table's row count, so a table row is added first to give that index a target. Every
            // column is stored as text without any check.
            if (msaTableMultiRW.Rows.Count == e.RowIndex)
            {
                msaTableMultiRW.Rows.Add();
            }
            msaTableMultiRW.Rows[e.RowIndex][e.ColumnIndex] = msaGridMultiRW[e.ColumnIndex, e.RowIndex].Value.ToString();
        }

        public void msaGridMultiRWAdv_CellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // Works like msaGridMultiRW_CellValueChanged for the advanced table: a new grid row
            // adds a table row before the value is stored as text.
            if (msaTableMultiRWAdv.Rows.Count == e.RowIndex)
            {
                msaTableMultiRWAdv.Rows.Add();
            }
            msaTableMultiRWAdv.Rows[e.RowIndex][e.ColumnIndex] = msaGridMultiRWAdv[e.ColumnIndex, e.RowIndex].Value.ToString();
        }


        private void b_RefreshLoadSave10h_Click(object sender, RoutedEventArgs e)
        {
            // Disconnected is raised only when msaManager exists and reports no connection; in
            // that case nothing is read.
            if (msaManager != null && (!msaManager.IsConnected()))
            {
                Disconnected?.Invoke();
                return;
            }
            monitorControl?.Invoke(true);
            // Reads all 256 rows of msaTable2 back from the module. Rows 0-127 come from page 10h
            // bytes 128-255 and rows 128-255 from page 11h bytes 128-255, one chunk per read.
            int addr = 0;
            byte[] sData;
            
            // CMIS versions below 5 read in 32-byte chunks and later versions in 8-byte chunks.
            // Both sizes divide 128, so no chunk crosses from page 10h rows into page 11h rows.
            if(App.CMISVERSION < 5)
            {
                for (int j = 0; j < 256; j = j + 32)
                {
                    // Each chunk rewrites the page byte before reading. Example: j = 96 selects 16
                    // (10h) and reads from 224 into rows 96-127, while j = 128 selects 17 (11h)
                    // and reads from 128 into rows 128-159.
                    if (j < 128)
                    {
                        msaManager.I2CWrite(127, 16);
                        addr = j + 128;
                    }
                    else
                    {
                        msaManager.I2CWrite(127, 17);
                        addr = j;
                    }
                    sData = new byte[32];
                    // The new array is replaced by whatever I2CRead returns, and the loop below
                    // takes its first 32 entries, one per row.
                    sData = msaManager.I2CRead((byte)addr);
                    for (int i = 0; i < 32; i++)
                    {
                        msaTable2.Rows[j + i][1] = sData[i].ToString("X2");
                        // Column 1 gets two uppercase hex digits, and columns 2 and 3 are parsed
                        // back from that text, so a byte 0x41 fills "41", 65 and 'A'.
                        msaTable2.Rows[j + i][2] = Int32.Parse(msaTable2.Rows[j + i][1].ToString(), System.Globalization.NumberStyles.HexNumber);
                        msaTable2.Rows[j + i][3] = Convert.ToChar(Int32.Parse(msaTable2.Rows[j + i][1].ToString(), System.Globalization.NumberStyles.HexNumber));
                    }
                }
            }
            else
            {
                // Runs the same loop with 8-byte chunks, which takes 32 reads, each preceded by a
                // page write, instead of 8.
                for (int j = 0; j < 256; j = j + 8)
                {
                    if (j < 128)
                    {
                        msaManager.I2CWrite(127, 16);
                        addr = j + 128;
                    }
                    else
                    {
                        msaManager.I2CWrite(127, 17);
                        addr = j;
                    }
                    sData = new byte[8];
                    sData = msaManager.I2CRead((byte)addr);
                    for (int i = 0; i < 8; i++)
                    {
                        msaTable2.Rows[j + i][1] = sData[i].ToString("X2");
                        msaTable2.Rows[j + i][2] = Int32.Parse(msaTable2.Rows[j + i][1].ToString(), System.Globalization.NumberStyles.HexNumber);
                        msaTable2.Rows[j + i][3] = Convert.ToChar(Int32.Parse(msaTable2.Rows[j + i][1].ToString(), System.Globalization.NumberStyles.HexNumber));
                    }
                }
            }
            // The grid is rebound to a fresh copy so that it shows the values just read. Later
            // grid edits reach msaTable2 only through msaGrid2_CellValueChanged.
            msaGrid2.DataSource = msaTable2.Copy();
            monitorControl?.Invoke(false);
        }

        private void b_WriteMSAtoHW10h_Click(object sender, RoutedEventArgs e)
        {
            // Writes all 256 rows of msaTable2 to pages 10h and 11h using the same row-to-address
            // mapping as refresh. Column 1 hex text is the only column read.
            if (!msaManager.IsConnected())
            {
                Disconnected?.Invoke();
                return;
            }

            monitorControl?.Invoke(true);
            // The wait cursor is restored only at the end of the method, after a bad table value
            // too.
            Cursor = System.Windows.Input.Cursors.Wait;

            try
            {
                // Sequential mode sends each page as one 128-byte block after selecting it, with
                // 10 ms pauses after the page switch and after each block.
                if (isSequentialWrite == true)
                {
                    msaManager.I2CWrite(127, 16);
                    System.Threading.Thread.Sleep(10);
                    // Rows 0-127 fill the block for page 10h. I2CSequentialWrite gets 128 as its
                    // first argument, the same upper byte that the per-byte path writes row 0 to.
                    byte[] dataArray = new byte[128];
                    for (int i = 0; i < 128; i++)
                    {
                        dataArray[i] = Byte.Parse(msaTable2.Rows[i][1].ToString(), System.Globalization.NumberStyles.HexNumber);
                    }
                    msaManager.I2CSequentialWrite(128, dataArray);
                    // The 256 table rows must all hold two-digit-parseable hex, or Byte.Parse stops
                    // the write with a message and the page is left half written.
                    System.Threading.Thread.Sleep(10);

                    dataArray = new byte[128];
                    msaManager.I2CWrite(127, 17);
                    System.Threading.Thread.Sleep(10);
                    // Rows 128-255 fill the second block at offsets i - 128, which is sent after
                    // the page byte switches to 17 (11h).
                    for (int i = 128; i < 256; i++)
                    {
                        dataArray[i - 128] = Byte.Parse(msaTable2.Rows[i][1].ToString(), System.Globalization.NumberStyles.HexNumber);
                    }
                    msaManager.I2CSequentialWrite(128, dataArray);
                    System.Threading.Thread.Sleep(10);
                    dataArray = new byte[128];;
                }
                else
                {
                    // Per-byte mode repeats the page write before every data byte and pauses 10 ms
                    // after each of the two writes. That is 256 rows × 2 × 10 ms, at least 5.12 s
                    // of sleep on the thread running the click handler.
                    for (int i = 0; i < 128; i++)
                    {
                        msaManager.I2CWrite(127, 16);
                        System.Threading.Thread.Sleep(10);
                        // A bad row stops the loop at that row, and the rows before it have
                        // already reached the module.
                        msaManager.I2CWrite((byte)(i + 128), Byte.Parse(msaTable2.Rows[i][1].ToString(), System.Globalization.NumberStyles.HexNumber));
                        System.Threading.Thread.Sleep(10);
                    }

                    // Rows 128-255 go to page 11h at the byte number equal to the row index.
                    for (int i = 128; i < 256; i++)
                    {
                        msaManager.I2CWrite(127, 17);
                        System.Threading.Thread.Sleep(10);
                        msaManager.I2CWrite((byte)i, Byte.Parse(msaTable2.Rows[i][1].ToString(), System.Globalization.NumberStyles.HexNumber));
                        System.Threading.Thread.Sleep(10);
                    }
                }
            }
            catch (FormatException)
            {
                // FormatException comes from non-hex text such as "G1", and OverflowException from
                // a value above FF such as "1FF"; both show the same message.
                System.Windows.MessageBox.Show("Please validate your input value.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            catch (OverflowException)
            {
                System.Windows.MessageBox.Show("Please validate your input value.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            monitorControl?.Invoke(false);
            Cursor = System.Windows.Input.Cursors.Arrow;
        }

        private void b_LoadMSA10h_Click(object sender, RoutedEventArgs e)
        {
            // Fills msaTable2 from a CSV laid out the way the save handler writes it: three header
            // lines, then one line per row in row order.
            System.Windows.Forms.OpenFileDialog ofd = new System.Windows.Forms.OpenFileDialog();
            ofd.Filter = "Comma Separated Values (.csv)|*.csv";

            if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
            {
                return;
            }
            // The reader is kept in the static sr field and is opened before monitorControl is
            // called, so cancelling the dialog leaves both untouched.
            sr = new StreamReader(ofd.FileName);

            string[] items;
            int tempData = 0;
            var ci = CultureInfo.InvariantCulture;

            monitorControl?.Invoke(true);
            /* Jump over 3 header lines */
            sr.ReadLine();
            sr.ReadLine();
            sr.ReadLine();

            try
            {
                // Rows are matched by line position. The address field and the fields after the
                // hex are not read, and columns 2 and 3 are rebuilt from the hex instead.
                for (int i = 0; i < 256; i++)
                {
                    // Exactly 256 data lines are required. A shorter file is reported as an invalid
                    // file, and the reader is closed.
                    items = sr.ReadLine().Split(new char[] { ',' });
                    // The first two characters of the second field are dropped because the save format
                    // writes hex as "0x" followed by the digits. A field shorter than two characters
                    // is reported as an invalid file.
                    msaTable2.Rows[i][1] = items[1].Remove(0, 2);
                    // TryParse with the invariant culture rejects text that is not hex. Column 1
                    // of this row has already been overwritten by then.
                    if (!Int32.TryParse(msaTable2.Rows[i][1].ToString(), System.Globalization.NumberStyles.HexNumber, ci, out tempData))
                    {
                        // When a value is rejected, the rows already loaded stay changed in
                        // msaTable2, but msaGrid2 is not rebound and keeps showing its earlier
                        // copy.
                        System.Windows.MessageBox.Show("Invalid File format.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                        sr.Close();
                        monitorControl?.Invoke(false);
                        return;
                    }
                    // Example: a second field "0x1A" leaves "1A", which gives 26 in column 2 and
                    // the character with code 26 in column 3.
                    msaTable2.Rows[i][2] = Int32.Parse(msaTable2.Rows[i][1].ToString(), System.Globalization.NumberStyles.HexNumber);
                    msaTable2.Rows[i][3] = Convert.ToChar(Int32.Parse(msaTable2.Rows[i][1].ToString(), System.Globalization.NumberStyles.HexNumber));
                }
            }
            catch (Exception)
            {
                // Also covers a line with no comma, where items[1] does not exist. As with the
                // message above, rows read before the failure stay in msaTable2.
                System.Windows.MessageBox.Show("Invalid File format.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                sr.Close();
                monitorControl?.Invoke(false);
                return;
            }
            // Only a full 256-row load rebinds msaGrid2, always to a copy of msaTable2.
            msaGrid2.DataSource = msaTable2.Copy();
            sr.Close();
            monitorControl?.Invoke(false);
        }

        private void b_SaveMSA10h_Click(object sender, RoutedEventArgs e)
        {
            // Writes msaTable2 as CSV in the layout that load reads back: three header lines, then
            // 256 rows of address, 0x-prefixed hex, decimal, character and description.
            System.Windows.Forms.SaveFileDialog sfd = new System.Windows.Forms.SaveFileDialog();
            sfd.DefaultExt = ".csv";
            sfd.Filter = "Comma Separated Values (.csv)|*.csv";
            // Any result other than OK, including Cancel, returns before a file is created.
            if (sfd.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            // The chosen path is altered before opening, and every ".csv" in it is replaced with
            // "QSFP", so the file lands under a different name. Example: "page.csv" becomes
            // "pageQSFP.csv". Create truncates an existing file.
            fGrid = new FileStream(sfd.FileName.Replace(".csv", "QSFP") + ".csv", System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.ReadWrite);
            // Encoding.ASCII writes any character above 0x7F as '?'. Column 3 of a byte from 0x80
            // to 0xFF, and any non-ASCII description text, is therefore saved as '?'.
            sGrid = new StreamWriter(fGrid, Encoding.ASCII);

            // The timestamp uses the current culture's default format, and load skips this line
            // without reading it.
            sGrid.WriteLine(DateTime.Now);
            sGrid.WriteLine("QSFP passive host: MSA");
            sGrid.WriteLine("Address, Hex, Decimal, ASCII, MSA Description");

            string sTemp;
            for (int i = 0; i < 256; i++)
            {
                // Fields are joined without quoting, so a comma inside a description adds fields.
                // Load reads only the second field, so the hex value still parses.
                sTemp = msaTable2.Rows[i][0] + ",0x" + msaTable2.Rows[i][1] + "," + msaTable2.Rows[i][2] + "," + msaTable2.Rows[i][3] + "," + msaTable2.Rows[i][4];
                // Line breaks become spaces so that each row stays on one line for load's
                // line-per-row reading. A byte 0x0A or 0x0D therefore shows up as a space in
                // column 3.
                sGrid.WriteLine(sTemp.Replace('\n', ' ').Replace('\r', ' '));
            }
            // Closing the writer also closes the FileStream held in fGrid, which releases the
            // file.
            sGrid.Flush();
            sGrid.Close();
        }

        /// <summary>
        /// Writes fixed description text into column 4 of all 256 msaTable2 rows. Rows 0-127
        /// describe page 10h bytes 128-255 and rows 128-255 describe page 11h bytes 128-255, the
        /// mapping used by msaGrid2_CellValueChanged, refresh and write. Example: row 0 is byte 128
        /// of page 10h, and row 128 is byte 128 of page 11h.
        /// </summary>
        public void FillMSADescription2()
        {
            msaTable2.Rows[0][4] = "Data Path Initialization Control";
            msaTable2.Rows[1][4] = "Tx Input Polarity Flip";
            msaTable2.Rows[2][4] = "Tx Output Disable";
            msaTable2.Rows[3][4] = "Tx Squelch Disable";
            msaTable2.Rows[4][4] = "Tx Force Squelch";
            msaTable2.Rows[5][4] = "Tx Flag Squelch";
            msaTable2.Rows[6][4] = "Tx Input Equalization Adaptation Freeze";
            msaTable2.Rows[7][4] = "Tx Input Equalization Adaptation Store";
            msaTable2.Rows[8][4] = "Tx Input Equalization Adaptation Store";
            msaTable2.Rows[9][4] = "Rx Output Polarity Flip";
            msaTable2.Rows[10][4] = "Rx Output Disable";
            msaTable2.Rows[11][4] = "Rx Squelch Disable";
            msaTable2.Rows[12][4] = "Rx Flag Squelch";
            msaTable2.Rows[13][4] = "Reserved";
            msaTable2.Rows[14][4] = "Reserved";
            msaTable2.Rows[15][4] = "Staged Set 0 Apply Data Init";
            msaTable2.Rows[16][4] = "Staged Set 0 Apply Immediate";
            msaTable2.Rows[17][4] = "Set 0 Application Select Controls Lane1";
            msaTable2.Rows[18][4] = "Set 0 Application Select Controls Lane2";
            msaTable2.Rows[19][4] = "Set 0 Application Select Controls Lane3";
            msaTable2.Rows[20][4] = "Set 0 Application Select Controls Lane4";
            msaTable2.Rows[21][4] = "Set 0 Application Select Controls Lane5";
            msaTable2.Rows[22][4] = "Set 0 Application Select Controls Lane6";
            msaTable2.Rows[23][4] = "Set 0 Application Select Controls Lane7";
            msaTable2.Rows[24][4] = "Set 0 Application Select Controls Lane8";
            msaTable2.Rows[25][4] = "Staged Set 0 Tx Adaptive Input Equalization Enable";
            msaTable2.Rows[26][4] = "Staged Set 0 Tx Adaptive Input Equalization Recall";
            msaTable2.Rows[27][4] = "Staged Set 0 Tx Adaptive Input Equalization Recall";
            msaTable2.Rows[28][4] = "Staged Set 0 Tx Input Equalization Control";
            msaTable2.Rows[29][4] = "Staged Set 0 Tx Input Equalization Control";
            msaTable2.Rows[30][4] = "Staged Set 0 Tx Input Equalization Control";
            msaTable2.Rows[31][4] = "Staged Set 0 Tx Input Equalization Control";
            msaTable2.Rows[32][4] = "Staged Set 0 Tx CDR Bypass Control";
            msaTable2.Rows[33][4] = "Staged Set 0 Rx CDR Bypass Control";
            msaTable2.Rows[34][4] = "Staged Set 0 Rx Output Equalization Pre-Tap";
            msaTable2.Rows[35][4] = "Staged Set 0 Rx Output Equalization Pre-Tap";
            msaTable2.Rows[36][4] = "Staged Set 0 Rx Output Equalization Pre-Tap";
            msaTable2.Rows[37][4] = "Staged Set 0 Rx Output Equalization Pre-Tap";
            msaTable2.Rows[38][4] = "Staged Set 0 Rx Output Equalization Post-Tap";
            msaTable2.Rows[39][4] = "Staged Set 0 Rx Output Equalization Post-Tap";
            msaTable2.Rows[40][4] = "Staged Set 0 Rx Output Equalization Post-Tap";
            msaTable2.Rows[41][4] = "Staged Set 0 Rx Output Equalization Post-Tap";
            msaTable2.Rows[42][4] = "Staged Set 0 Rx Output Amplitude Control";
            msaTable2.Rows[43][4] = "Staged Set 0 Rx Output Amplitude Control";
            msaTable2.Rows[44][4] = "Staged Set 0 Rx Output Amplitude Control";
            msaTable2.Rows[45][4] = "Staged Set 0 Rx Output Amplitude Control";
            msaTable2.Rows[46][4] = "Reserved";
            msaTable2.Rows[47][4] = "Reserved";
            msaTable2.Rows[48][4] = "Reserved";
            msaTable2.Rows[49][4] = "Reserved";
            // Set 1 entries repeat the Set 0 layout 35 rows later: rows 15 and 50 each start a set
            // with Apply Data Init, at page 10h bytes 143 and 178.
            msaTable2.Rows[50][4] = "Staged Set 1 Apply Data Init";
            msaTable2.Rows[51][4] = "Staged Set 1 Apply Immediate";
            msaTable2.Rows[52][4] = "Set 1 Application Select Controls Lane1";
            msaTable2.Rows[53][4] = "Set 1 Application Select Controls Lane2";
            msaTable2.Rows[54][4] = "Set 1 Application Select Controls Lane3";
            msaTable2.Rows[55][4] = "Set 1 Application Select Controls Lane4";
            msaTable2.Rows[56][4] = "Set 1 Application Select Controls Lane5";
            msaTable2.Rows[57][4] = "Set 1 Application Select Controls Lane6";
            msaTable2.Rows[58][4] = "Set 1 Application Select Controls Lane7";
            msaTable2.Rows[59][4] = "Set 1 Application Select Controls Lane8";
            msaTable2.Rows[60][4] = "Staged Set 1 Tx Adaptive Input Equalization Enable";
            msaTable2.Rows[61][4] = "Staged Set 1 Tx Adaptive Input Equalization Recall";
            msaTable2.Rows[62][4] = "Staged Set 1 Tx Adaptive Input Equalization Recall";
            msaTable2.Rows[63][4] = "Staged Set 1 Tx Input Equalization Control";
            msaTable2.Rows[64][4] = "Staged Set 1 Tx Input Equalization Control";
            msaTable2.Rows[65][4] = "Staged Set 1 Tx Input Equalization Control";
            msaTable2.Rows[66][4] = "Staged Set 1 Tx Input Equalization Control";
            msaTable2.Rows[67][4] = "Staged Set 1 Tx CDR Bypass Control";
            msaTable2.Rows[68][4] = "Staged Set 1 Rx CDR Bypass Control";
            msaTable2.Rows[69][4] = "Staged Set 1 Rx Output Equalization Pre-Tap";
            msaTable2.Rows[70][4] = "Staged Set 1 Rx Output Equalization Pre-Tap";
            msaTable2.Rows[71][4] = "Staged Set 1 Rx Output Equalization Pre-Tap";
            msaTable2.Rows[72][4] = "Staged Set 1 Rx Output Equalization Pre-Tap";
            msaTable2.Rows[73][4] = "Staged Set 1 Rx Output Equalization Post-Tap";
            msaTable2.Rows[74][4] = "Staged Set 1 Rx Output Equalization Post-Tap";
            msaTable2.Rows[75][4] = "Staged Set 1 Rx Output Equalization Post-Tap";
            msaTable2.Rows[76][4] = "Staged Set 1 Rx Output Equalization Post-Tap";
            msaTable2.Rows[77][4] = "Staged Set 1 Rx Output Amplitude Control";
            msaTable2.Rows[78][4] = "Staged Set 1 Rx Output Amplitude Control";
            msaTable2.Rows[79][4] = "Staged Set 1 Rx Output Amplitude Control";
            msaTable2.Rows[80][4] = "Staged Set 1 Rx Output Amplitude Control";
            msaTable2.Rows[81][4] = "Reserved";
            msaTable2.Rows[82][4] = "Reserved";
            msaTable2.Rows[83][4] = "Reserved";
            msaTable2.Rows[84][4] = "Reserved";
            // Rows 85-103 are flag masks, at page 10h bytes 213-231.
            msaTable2.Rows[85][4] = "State Change flag mask";
            msaTable2.Rows[86][4] = "Tx Fault flag mask";
            msaTable2.Rows[87][4] = "Tx LOS flag mask";
            msaTable2.Rows[88][4] = "Tx CDR LOL flag mask";
            msaTable2.Rows[89][4] = "Tx Adaptive Eq Fault flag mask ";
            msaTable2.Rows[90][4] = "Tx Power High alarm flag mask";
            msaTable2.Rows[91][4] = "Tx Power Low alarm flag mask";
            msaTable2.Rows[92][4] = "Tx Power High  Warning flag mask";
            msaTable2.Rows[93][4] = "Tx Power Low  Warning flag mask";
            msaTable2.Rows[94][4] = "Tx Bias High Alarm flag mask";
            msaTable2.Rows[95][4] = "Tx Bias Low Alarm flag mask";
            msaTable2.Rows[96][4] = "Tx Bias High Warning flag mask";
            msaTable2.Rows[97][4] = "Tx Bias Low Warning flag mask";
            msaTable2.Rows[98][4] = "Rx LOS flag mask";
            msaTable2.Rows[99][4] = "Rx CDR LOL flag mask";
            msaTable2.Rows[100][4] = "Rx Power High alarm flag mask";
            msaTable2.Rows[101][4] = "Rx Power Low alarm flag mask";
            msaTable2.Rows[102][4] = "Rx Power High  Warning flag mask";
            msaTable2.Rows[103][4] = "Rx Power Low  Warning flag mask";
            msaTable2.Rows[104][4] = "Reserved";
            msaTable2.Rows[105][4] = "Reserved";
            msaTable2.Rows[106][4] = "Reserved";
            msaTable2.Rows[107][4] = "Reserved";
            msaTable2.Rows[108][4] = "Reserved";
            msaTable2.Rows[109][4] = "Reserved";
            msaTable2.Rows[110][4] = "Reserved";
            msaTable2.Rows[111][4] = "Reserved";
            // The last 16 rows of the first half, 112-127, map to page 10h bytes 240-255.
            msaTable2.Rows[112][4] = "Custom";
            msaTable2.Rows[113][4] = "Custom";
            msaTable2.Rows[114][4] = "Custom";
            msaTable2.Rows[115][4] = "Custom";
            msaTable2.Rows[116][4] = "Custom";
            msaTable2.Rows[117][4] = "Custom";
            msaTable2.Rows[118][4] = "Custom";
            msaTable2.Rows[119][4] = "Custom";
            msaTable2.Rows[120][4] = "Custom";
            msaTable2.Rows[121][4] = "Custom";
            msaTable2.Rows[122][4] = "Custom";
            msaTable2.Rows[123][4] = "Custom";
            msaTable2.Rows[124][4] = "Custom";
            msaTable2.Rows[125][4] = "Custom";
            msaTable2.Rows[126][4] = "Custom";
            msaTable2.Rows[127][4] = "Custom";
            // From row 128 on, the descriptions are for page 11h, where the row index equals the
            // byte number.
            msaTable2.Rows[128][4] = "Datapath State Encoding";
            msaTable2.Rows[129][4] = "Datapath State Encoding";
            msaTable2.Rows[130][4] = "Datapath State Encoding";
            msaTable2.Rows[131][4] = "Datapath State Encoding";
            msaTable2.Rows[132][4] = "Reserved";
            msaTable2.Rows[133][4] = "Reserved";
            msaTable2.Rows[134][4] = "Latched Data Path State Changed flag";
            msaTable2.Rows[135][4] = "Latched Tx Fault flag";
            msaTable2.Rows[136][4] = "Latched Tx LOS flag";
            msaTable2.Rows[137][4] = "Latched Tx CDR LOL flag";
            msaTable2.Rows[138][4] = "Latched Tx Adaptive Input Eq. Fault";
            msaTable2.Rows[139][4] = "Tx output power High Alarm";
            msaTable2.Rows[140][4] = "Tx output power Low Alarm";
            msaTable2.Rows[141][4] = "Tx output power High Warning";
            msaTable2.Rows[142][4] = "Tx output power Low Warning";
            msaTable2.Rows[143][4] = "Tx Bias High Alarm";
            msaTable2.Rows[144][4] = "Tx Bias Low Alarm";
            msaTable2.Rows[145][4] = "Tx Bias High Warning";
            msaTable2.Rows[146][4] = "Tx Bias Low Warning";
            msaTable2.Rows[147][4] = "Latched Rx LOS flag";
            msaTable2.Rows[148][4] = "Latched Rx CDR LOL flag";
            msaTable2.Rows[149][4] = "Rx input power High Alarm";
            msaTable2.Rows[150][4] = "Rx input power Low Alarm";
            msaTable2.Rows[151][4] = "Rx input power High Warning";
            msaTable2.Rows[152][4] = "Rx input power Low Warning";
            msaTable2.Rows[153][4] = "Reserved";
            // Per-lane monitor values take two consecutive rows each, MSB first. Lane n's Tx power
            // sits at rows 152 + 2n and 153 + 2n, so lane 1 is rows 154-155 and lane 8 is rows
            // 168-169. Tx bias and Rx power follow the same pattern starting at rows 170 and 186.
            msaTable2.Rows[154][4] = "Tx1 Power MSB";
            msaTable2.Rows[155][4] = "Tx1 Power LSB";
            msaTable2.Rows[156][4] = "Tx2 Power MSB";
            msaTable2.Rows[157][4] = "Tx2 Power LSB";
            msaTable2.Rows[158][4] = "Tx3 Power MSB";
            msaTable2.Rows[159][4] = "Tx3 Power LSB";
            msaTable2.Rows[160][4] = "Tx4 Power MSB";
            msaTable2.Rows[161][4] = "Tx4 Power LSB";
            msaTable2.Rows[162][4] = "Tx5 Power MSB";
            msaTable2.Rows[163][4] = "Tx5 Power LSB";
            msaTable2.Rows[164][4] = "Tx6 Power MSB";
            msaTable2.Rows[165][4] = "Tx6 Power LSB";
            msaTable2.Rows[166][4] = "Tx7 Power MSB";
            msaTable2.Rows[167][4] = "Tx7 Power LSB";
            msaTable2.Rows[168][4] = "Tx8 Power MSB";
            msaTable2.Rows[169][4] = "Tx8 Power LSB";
            msaTable2.Rows[170][4] = "Tx1 Bias MSB";
            msaTable2.Rows[171][4] = "Tx1 Bias LSB";
            msaTable2.Rows[172][4] = "Tx2 Bias MSB";
            msaTable2.Rows[173][4] = "Tx2 Bias LSB";
            msaTable2.Rows[174][4] = "Tx3 Bias MSB";
            msaTable2.Rows[175][4] = "Tx3 Bias LSB";
            msaTable2.Rows[176][4] = "Tx4 Bias MSB";
            msaTable2.Rows[177][4] = "Tx4 Bias LSB";
            msaTable2.Rows[178][4] = "Tx5 Bias MSB";
            msaTable2.Rows[179][4] = "Tx5 Bias LSB";
            msaTable2.Rows[180][4] = "Tx6 Bias MSB";
            msaTable2.Rows[181][4] = "Tx6 Bias LSB";
            msaTable2.Rows[182][4] = "Tx7 Bias MSB";
            msaTable2.Rows[183][4] = "Tx7 Bias LSB";
            msaTable2.Rows[184][4] = "Tx8 Bias MSB";
            msaTable2.Rows[185][4] = "Tx8 Bias LSB";
            msaTable2.Rows[186][4] = "Rx1 Power MSB";
            msaTable2.Rows[187][4] = "Rx1 Power LSB";
            msaTable2.Rows[188][4] = "Rx2 Power MSB";
            msaTable2.Rows[189][4] = "Rx2 Power LSB";
            msaTable2.Rows[190][4] = "Rx3 Power MSB";
            msaTable2.Rows[191][4] = "Rx3 Power LSB";
            msaTable2.Rows[192][4] = "Rx4 Power MSB";
            msaTable2.Rows[193][4] = "Rx4 Power LSB";
            msaTable2.Rows[194][4] = "Rx5 Power MSB";
            msaTable2.Rows[195][4] = "Rx5 Power LSB";
            msaTable2.Rows[196][4] = "Rx6 Power MSB";
            msaTable2.Rows[197][4] = "Rx6 Power LSB";
            msaTable2.Rows[198][4] = "Rx7 Power MSB";
            msaTable2.Rows[199][4] = "Rx7 Power LSB";
            msaTable2.Rows[200][4] = "Rx8 Power MSB";
            msaTable2.Rows[201][4] = "Rx8 Power LSB";
            msaTable2.Rows[202][4] = "Configuration Error Code";
            msaTable2.Rows[203][4] = "Configuration Error Code";
            msaTable2.Rows[204][4] = "Configuration Error Code";
            msaTable2.Rows[205][4] = "Configuration Error Code";
            msaTable2.Rows[206][4] = "Active Set Lane 1 settings";
            msaTable2.Rows[207][4] = "Active Set Lane 2 settings";
            msaTable2.Rows[208][4] = "Active Set Lane 3 settings";
            msaTable2.Rows[209][4] = "Active Set Lane 4 settings";
            msaTable2.Rows[210][4] = "Active Set Lane 5 settings";
            msaTable2.Rows[211][4] = "Active Set Lane 6 settings";
            msaTable2.Rows[212][4] = "Active Set Lane 7 settings";
            msaTable2.Rows[213][4] = "Active Set Lane 8 settings";
            msaTable2.Rows[214][4] = "Active Set Tx Adaptive Input Eq Enable";
            msaTable2.Rows[215][4] = "Active Set Tx Adaptive Input Eq Recall";
            msaTable2.Rows[216][4] = "Active Set Tx Adaptive Input Eq Recall";
            msaTable2.Rows[217][4] = "Active Set Tx Input Eq Control";
            msaTable2.Rows[218][4] = "Active Set Tx Input Eq Control";
            msaTable2.Rows[219][4] = "Active Set Tx Input Eq Control";
            msaTable2.Rows[220][4] = "Active Set Tx Input Eq Control";
            msaTable2.Rows[221][4] = "Active Set Tx CDR Control";
            msaTable2.Rows[222][4] = "Active Set Rx CDR Control";
            msaTable2.Rows[223][4] = "Rx output equalization pre-cursor";
            msaTable2.Rows[224][4] = "Rx output equalization pre-cursor";
            msaTable2.Rows[225][4] = "Rx output equalization pre-cursor";
            msaTable2.Rows[226][4] = "Rx output equalization pre-cursor";
            msaTable2.Rows[227][4] = "Rx output equalization post-cursor";
            msaTable2.Rows[228][4] = "Rx output equalization post-cursor";
            msaTable2.Rows[229][4] = "Rx output equalization post-cursor";
            msaTable2.Rows[230][4] = "Rx output equalization post-cursor";
            msaTable2.Rows[231][4] = "Rx output amplitude encoding";
            msaTable2.Rows[232][4] = "Rx output amplitude encoding";
            msaTable2.Rows[233][4] = "Rx output amplitude encoding";
            msaTable2.Rows[234][4] = "Rx output amplitude encoding";
            msaTable2.Rows[235][4] = "Reserved";
            msaTable2.Rows[236][4] = "Reserved";
            msaTable2.Rows[237][4] = "Reserved";
            msaTable2.Rows[238][4] = "Reserved";
            msaTable2.Rows[239][4] = "Reserved";
            // Rows 240-255 give one mapping row per media lane, Tx lanes 1-8 and then Rx lanes
            // 1-8.
            msaTable2.Rows[240][4] = "Module TX media lane 1 mapping";
            msaTable2.Rows[241][4] = "Module TX media lane 2 mapping";
            msaTable2.Rows[242][4] = "Module TX media lane 3 mapping";
            msaTable2.Rows[243][4] = "Module TX media lane 4 mapping";
            msaTable2.Rows[244][4] = "Module TX media lane 5 mapping";
            msaTable2.Rows[245][4] = "Module TX media lane 6 mapping";
            msaTable2.Rows[246][4] = "Module TX media lane 7 mapping";
            msaTable2.Rows[247][4] = "Module TX media lane 8 mapping";
            msaTable2.Rows[248][4] = "Module RX media lane 1 mapping";
            msaTable2.Rows[249][4] = "Module RX media lane 2 mapping";
            msaTable2.Rows[250][4] = "Module RX media lane 3 mapping";
            msaTable2.Rows[251][4] = "Module RX media lane 4 mapping";
            msaTable2.Rows[252][4] = "Module RX media lane 5 mapping";
            msaTable2.Rows[253][4] = "Module RX media lane 6 mapping";
            msaTable2.Rows[254][4] = "Module RX media lane 7 mapping";
            msaTable2.Rows[255][4] = "Module RX media lane 8 mapping";
            // Descriptions reach the grid through the msaTable2 copies that refresh and load bind,
            // and the save handler writes them as the last CSV field. AllCells sizes each column
            // to its longest cell.
            msaGrid2.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
        }
    }
}
