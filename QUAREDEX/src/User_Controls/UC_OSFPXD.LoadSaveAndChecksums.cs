/*
 * Moves module memory between the module, the on-screen grids and CSV files, runs firmware image
 * commands, and calculates and writes page checksums for this control. The main table msaTable has
 * 640 rows: rows 0-127 for bytes 0-127, then four 128-row blocks for bytes 128-255 of pages 00h to
 * 03h. msaTable2 holds 256 rows for upper pages 10h and 11h, and msaTable3 holds 128 rows for page
 * 12h or 15h. Row columns are address, hex text, decimal, character, description and a read-only
 * flag that RowisChecked mirrors. Upper bytes are reached by first writing the page number to byte
 * 127. The grid read and write handlers check the connection and wrap their bus traffic in
 * PauseMonitor and ResumeMonitor, while firmware commands run on BackgroundWorker threads and
 * reach the UI through the Dispatcher.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Microsoft.Win32;
using System.IO;

namespace QUAREDEX.User_Controls
{
    /// <summary>
    /// Interaction logic for UC_OSFPXD.xaml
    /// </summary>
    public partial class UC_OSFPXD : UserControl
    {
        /// <summary>
        /// Writes the 256 rows of msaTable2 to CSV: a timestamp line, a host label line and a
        /// column header, then one line per row with the hex column prefixed by 0x. There is no
        /// read-only column here, so the file has five fields per row and 256 rows, not the 640
        /// rows b_LoadMSA_Click requires.
        /// </summary>
        private void b_SaveMSA10h_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.SaveFileDialog s = new System.Windows.Forms.SaveFileDialog();

            s.DefaultExt = ".csv";
            s.Filter = "Comma Separated Values (.csv)|*.csv";

            if (s.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
            {
                return;
            }

            // DeviceId 1 or 2 gets the OSFP file tag and header; any other id falls through to the
            // QDD branch below, which writes the same rows under a different label.
            if (msaManager.DeviceId == 1 | msaManager.DeviceId == 2) //MSA HW
            {
                // Replace drops ".csv" before appending the tag, so "dump.csv" becomes
                // "dumpOSFP.csv". Create truncates an existing file, so no old tail is left
                // after the new rows.
                fGrid = new FileStream(s.FileName.Replace(".csv", "OSFP") + ".csv", FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
                // ASCII encoding writes any non-ASCII character in a description as '?'.
                sGrid = new StreamWriter(fGrid, Encoding.ASCII);
                sGrid.WriteLine(DateTime.Now);
                sGrid.WriteLine("OSFP passive host: MSA");
                sGrid.WriteLine("Address, Hex, Decimal, ASCII, MSA Description");

                for (int i = 0; i < 256; i++)
                {
                    // Columns 0 to 4 are address, hex text, decimal, character and description;
                    // the 0x prefix added here is what a loader strips off again.
                    string temp = msaTable2.Rows[i][0] + ",0x" + msaTable2.Rows[i][1] + "," + msaTable2.Rows[i][2] + "," + msaTable2.Rows[i][3] + "," + msaTable2.Rows[i][4];
                    // Newlines, carriage returns and double quotes become spaces so each row stays
                    // on a single CSV line.
                    sGrid.WriteLine(temp.Replace('\n', ' ').Replace('\r', ' ').Replace('"', ' '));
                }

                //Flush reset the writer buffer after pushing the contents to the filestream.
                sGrid.Flush();
                sGrid.Close();

                return;
            }


            //QDD HW
            fGrid = new FileStream(s.FileName.Replace(".csv", "QDD") + ".csv", FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
            sGrid = new StreamWriter(fGrid, Encoding.ASCII);
            sGrid.WriteLine(DateTime.Now);
            sGrid.WriteLine("QDD passive host: MSA");
            sGrid.WriteLine("Address, Hex, Decimal, ASCII, MSA Description");

            for (int i = 0; i < 256; i++)
            {
                string temp = msaTable2.Rows[i][0] + ",0x" + msaTable2.Rows[i][1] + "," + msaTable2.Rows[i][2] + "," + msaTable2.Rows[i][3] + "," + msaTable2.Rows[i][4];
                sGrid.WriteLine(temp.Replace('\n', ' ').Replace('\r', ' ').Replace('"', ' '));
            }

            //Flush reset the writer buffer after pushing the contents to the filestream.
            sGrid.Flush();
            sGrid.Close();

        }

        /// <summary>
        /// Writes msaTable2 back to the module: rows 0-127 go to page 10h bytes 128-255 and rows
        /// 128-255 go to page 11h bytes 128-255. Every hex cell is parsed on the way, and a bad
        /// cell stops the write at that row while bytes already sent stay on the module.
        /// </summary>
        private void b_WriteMSAtoHW10h_Click(object sender, RoutedEventArgs e)
        {
            if (!msaManager.IsConnected())
            {
                Disconnected?.Invoke();
                return;
            }
            PauseMonitor();
            this.Cursor = Cursors.Wait;

            try
            {
                // Sequential mode sends each page as one 128-byte block after selecting it, with a
                // 10 ms wait after every bus operation.
                if (isSequentialWrite)
                {
                    // Byte 127 receives 10h so the block below lands on page 10h.
                    msaManager.I2CWrite(0x7F, 0x10);
                    System.Threading.Thread.Sleep(10);
                    byte[] data = new byte[128];
                    for (int i = 0; i < 128; i++)
                    {
                        // Column 1 holds the byte as hex text; a non-hex cell throws here and stops
                        // the write with a message.
                        data[i] = byte.Parse(msaTable2.Rows[i][1].ToString(), System.Globalization.NumberStyles.HexNumber);
                    }
                    // The first argument is the start offset, so data[0] goes to byte 128 of the
                    // selected page.
                    msaManager.I2CSequentialWrite(128, data);
                    System.Threading.Thread.Sleep(10);
                    data = new byte[128];
                    // A fresh array is used for page 11h, with row 128 stored at data[0].
                    msaManager.I2CWrite(0x7F, 0x11);
                    System.Threading.Thread.Sleep(10);
                    for (int i = 128; i < 256; i++)
                    {
                        data[i - 128] = byte.Parse(msaTable2.Rows[i][1].ToString(), System.Globalization.NumberStyles.HexNumber);
                    }
                    msaManager.I2CSequentialWrite(128, data);
                    System.Threading.Thread.Sleep(10);
                }
                else
                {
                    // Byte mode re-selects the page before every single write, so each of the 256
                    // bytes costs two bus writes and 20 ms of sleeps, about 5.1 s in total.
                    for (int i = 0; i < 128; i++)
                    {
                        msaManager.I2CWrite(0x7F, 0x10);
                        System.Threading.Thread.Sleep(10);
                        // Row i goes to offset i+128, so row 5 goes to byte 133 of page 10h.
                        msaManager.I2CWrite((byte)(i + 128), byte.Parse(msaTable2.Rows[i][1].ToString(), System.Globalization.NumberStyles.HexNumber));
                        System.Threading.Thread.Sleep(10);
                    }
                    for (int i = 128; i < 256; i++)
                    {
                        msaManager.I2CWrite(0x7F, 0x11);
                        System.Threading.Thread.Sleep(10);
                        // Rows 128-255 already equal their offsets, so row 200 goes to byte 200 of
                        // page 11h.
                        msaManager.I2CWrite((byte)i, byte.Parse(msaTable2.Rows[i][1].ToString(), System.Globalization.NumberStyles.HexNumber));
                        System.Threading.Thread.Sleep(10);
                    }
                }
            }
            catch (FormatException)
            {
                // Both parse failures show the same message; the cursor and monitor are restored
                // below in either case.
                MessageBox.Show("Please validate your input value.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            catch (OverflowException)
            {
                MessageBox.Show("Please validate your input value.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }

            this.Cursor = Cursors.Arrow;
            ResumeMonitor();
        }

        /// <summary>
        /// A new page choice is handed to FillMSADescription3; this handler does no bus read
        /// itself.
        /// </summary>
        private void cb_page1215_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            FillMSADescription3();
        }

        private void btn_page12refresh_Click(object sender, RoutedEventArgs e)
        {
            // Shares the refresh handler so the button and the page 12h/15h refresh behave the
            // same.
            b_Refresh1215h_Click(sender, e);
        }

        /// <summary>
        /// Reads bytes 128-255 of page 12h (selection index 0) or page 15h into the page 12h/15h
        /// grid, as b_Refresh10h_Click does for pages 10h and 11h.
        /// </summary>
        private void b_Refresh1215h_Click(object sender, RoutedEventArgs e)
        {
            byte[] bytes;
            // Bytes per bus read are 32 below CMIS version 5 and 8 from version 5 on; 128 is a
            // multiple of both, so the loop makes 4 or 16 reads and leaves no partial chunk.
            int step = App.CMISVERSION < 5 ? 32 : 8;

            if (msaManager != null && !msaManager.IsConnected())
            {
                Disconnected?.Invoke();
                return;
            }

            PauseMonitor();

            for (int a = 0; a < 128; a += step)
            {
                // The page is re-selected before every chunk: 12h for selection index 0, 15h for
                // any other index.
                msaManager.I2CWrite(127, cb_page1215.SelectedIndex == 0 ? 0x12 : 0x15);
                // The chunk at a starts at offset 128+a, so a=96 with 32-byte reads fills rows
                // 96-127 from bytes 224-255.
                bytes = msaManager.I2CRead((byte)(a + 128));

                for (int i = 0; i < step; i++)
                {
                    // The hex text is the source; the decimal and character columns are derived by
                    // parsing it back.
                    msaTable3.Rows[a + i][1] = bytes[i].ToString("X2");
                    msaTable3.Rows[a + i][2] = int.Parse(msaTable3.Rows[a + i][1].ToString(), System.Globalization.NumberStyles.HexNumber);
                    msaTable3.Rows[a + i][3] = Convert.ToChar(int.Parse(msaTable3.Rows[a + i][1].ToString(), System.Globalization.NumberStyles.HexNumber));
                }
            }

            // The grid receives a copy of the table, so later changes to msaTable3 show only after
            // the next rebinding.
            msaGrid3.DataSource = msaTable3.Copy();

            ResumeMonitor();
        }

        private void rb_vcc33_Checked(object sender, RoutedEventArgs e)
        {
           
        }

        /// <summary>
        /// Runs worker_DoWork_AbortFW on a background thread, with its status text routed to
        /// worker_ProgressChanged.
        /// </summary>
        private void abort_firmware_Click(object sender, RoutedEventArgs e)
        {
            var worker = new BackgroundWorker
            {
                WorkerReportsProgress = true
            };
            worker.DoWork += worker_DoWork_AbortFW;
            worker.ProgressChanged += worker_ProgressChanged;
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Starts worker_DoWork_CommitImage on a BackgroundWorker so that waiting for the command
        /// status does not block the UI thread.
        /// </summary>
        private void commit_Click(object sender, RoutedEventArgs e)
        {
            var worker = new BackgroundWorker
            {
                WorkerReportsProgress = true
            };
            worker.DoWork += worker_DoWork_CommitImage;
            worker.ProgressChanged += worker_ProgressChanged;
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Sends the commit-image command, waits for its status within a timeout and shows the 10
        /// status bytes in data_grid_firmware. It runs on the worker thread, so every UI change
        /// goes through Dispatcher.Invoke and progress text goes to worker_ProgressChanged as 0,
        /// 40, then 100 on success.
        /// </summary>
        private void worker_DoWork_CommitImage(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            PauseMonitor();

            worker.ReportProgress(0, string.Format("Processing"));
            System.Threading.Thread.Sleep(100);
            worker.ReportProgress(40, string.Format("Executing Commit Image Command"));
            System.Threading.Thread.Sleep(100);
            // The tab control stays disabled from before the command until the status wait has
            // ended.
            Dispatcher.Invoke(new Action(() => tbc_tabControl.IsEnabled = false));

            // The timeout fields are read only after this call.
            CDBTimeoutGetter();

            msaManager.CommitImage();

            // A user timeout of 0 means none was given, so timeOutWrite applies; any non-zero user
            // value overrides it.
            int actualTimeOut = (timeOutUser == 0) ? timeOutWrite : timeOutUser;

            byte[] rx = new byte[0x0A];
            // The status reply comes back through rx. The result is 1 for success, 2 for the abort
            // path, and any other value is treated as a failure.
            int response = msaManager.GetCDBStatus(actualTimeOut, ref rx);

            // The tab control and monitor are restored before the grid fill and result report, on
            // every outcome.
            Dispatcher.Invoke(new Action(() => tbc_tabControl.IsEnabled = true));
            ResumeMonitor();

            #region Fill grid
            Dispatcher.Invoke(new Action(() => data_grid_firmware.StartCDBDataGrid(0x02, rx, null, null)));

            #endregion

            if (response == 1)
            {
                worker.ReportProgress(100, string.Format("Success"));
            }
            else if (response == 2)
            {
                // Status 2 runs the abort handler synchronously on this same worker thread, which
                // reuses this worker for its progress reports.
                worker_DoWork_AbortFW(worker, e);
            }
            else
            {
                // On other results the first status byte picks the message: 0x46 reports
                // insufficient privilege, and any other value reports a generic failure.
                if (rx[0] == 0x46)
                    worker.ReportProgress(0, string.Format("Insufficient Privilege"));
                else
                    worker.ReportProgress(0, string.Format("Execution Failed"));
            }

        }

        /// <summary>
        /// Starts the A-to-B image copy on a background worker, with progress routed to
        /// worker_ProgressChanged.
        /// </summary>
        private void copy_image_AB_Click(object sender, RoutedEventArgs e)
        {
            var worker = new BackgroundWorker
            {
                WorkerReportsProgress = true
            };
            worker.DoWork += worker_DoWork_CopyImageAB;
            worker.ProgressChanged += worker_ProgressChanged;
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Copies firmware image A into image B using direction code 0xAB. The copy call's own
        /// reply fills the grid, while a separate status read, using timeOutCopy unless a user
        /// timeout is set, decides the reported outcome.
        /// </summary>
        private void worker_DoWork_CopyImageAB(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            byte txLength = 0x08;

            byte[] rx = new byte[txLength];

            PauseMonitor();

            worker.ReportProgress(0, string.Format("Processing"));
            System.Threading.Thread.Sleep(100);
            worker.ReportProgress(40, string.Format("Executing Copy Image from A to B Command"));
            System.Threading.Thread.Sleep(100);
            Dispatcher.Invoke(new Action(() => tbc_tabControl.IsEnabled = false));

            CDBTimeoutGetter();

            // The returned array replaces the 8-byte one allocated above and is what the grid
            // shows.
            rx = msaManager.CopyFirmwareImage(0xAB);

            int actualTimeOut = (timeOutUser == 0) ? timeOutCopy : timeOutUser;

            byte[] readstatus = new byte[10];
            // Success or failure is judged from readstatus, not from the copy reply in rx.
            int response = msaManager.GetCDBStatus(actualTimeOut, ref readstatus);

            Dispatcher.Invoke(new Action(() => tbc_tabControl.IsEnabled = true));
            ResumeMonitor();

            #region Fill grid
            // Labels follow the reply order: a 4-byte copied length, most significant byte first,
            // then direction and copy status. For example, length bytes 00 01 00 00 mean 65536
            // bytes.
            List<string> listFields = new List<string>();

            listFields.Add("Length first byte(MSB)");
            listFields.Add("Length second byte");
            listFields.Add("Length third byte");
            listFields.Add("Length fourth byte(LSB)");
            listFields.Add("Copy Direction");
            listFields.Add("Status of Copy");

            List<string> listDescription = new List<string>();

            listDescription.Add("Number of bytes copied(MSB)");
            listDescription.Add("Number of bytes copied");
            listDescription.Add("Number of bytes copied");
            listDescription.Add("Number of bytes copied(LSB)");
            listDescription.Add("ABh: Image A was copied into Image B\nBAh: Image B was copied into Image A");
            listDescription.Add("00h : No Error in copy\n01h: Copy Failed");

            // The field and description lists are matched by index, and 0x08 is passed along with
            // rx to size the grid fill.
            Dispatcher.Invoke(new Action(() => data_grid_firmware.StartCDBDataGrid(0x08, rx, listFields, listDescription)));

            #endregion

            if (response == 1)
            {
                worker.ReportProgress(100, string.Format("Success"));
            }
            else if (response == 2)
            {
                worker_DoWork_AbortFW(worker, e);
            }
            else
            {
                // Same message rule as the commit: a first status byte of 0x46 means insufficient
                // privilege, and any other value means execution failed.
                if (readstatus[0] == 0x46)
                    worker.ReportProgress(0, string.Format("Insufficient Privilege"));
                else
                    worker.ReportProgress(0, string.Format("Execution Failed"));
            }
        }

        /// <summary>
        /// Starts the B-to-A image copy on a background worker.
        /// </summary>
        private void copy_image_BA_Click(object sender, RoutedEventArgs e)
        {
            var worker = new BackgroundWorker
            {
                WorkerReportsProgress = true
            };
            worker.DoWork += worker_DoWork_CopyImageBA;
            worker.ProgressChanged += worker_ProgressChanged;
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Identical to worker_DoWork_CopyImageAB except for direction code 0xBA and the progress
        /// text; the grid labels are the same.
        /// </summary>
        private void worker_DoWork_CopyImageBA(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            byte txLength = 0x08;

            byte[] rx = new byte[txLength];

            PauseMonitor();

            worker.ReportProgress(0, string.Format("Processing"));
            System.Threading.Thread.Sleep(100);
            worker.ReportProgress(40, string.Format("Executing Copy Image from B to A Command"));
            System.Threading.Thread.Sleep(100);
            Dispatcher.Invoke(new Action(() => tbc_tabControl.IsEnabled = false));

            CDBTimeoutGetter();

            rx = msaManager.CopyFirmwareImage(0xBA);

            int actualTimeOut = (timeOutUser == 0) ? timeOutCopy : timeOutUser;

            byte[] readStatus = new byte[10];
            int response = msaManager.GetCDBStatus(actualTimeOut, ref readStatus);

            Dispatcher.Invoke(new Action(() => tbc_tabControl.IsEnabled = true));
            ResumeMonitor();

            #region Fill grid
            List<string> listFields = new List<string>();

            listFields.Add("Length first byte(MSB)");
            listFields.Add("Length second byte");
            listFields.Add("Length third byte");
            listFields.Add("Length fourth byte(LSB)");
            listFields.Add("Copy Direction");
            listFields.Add("Status of Copy");

            List<string> listDescription = new List<string>();

            listDescription.Add("Number of bytes copied(MSB)");
            listDescription.Add("Number of bytes copied");
            listDescription.Add("Number of bytes copied");
            listDescription.Add("Number of bytes copied(LSB)");
            listDescription.Add("ABh: Image A was copied into Image B\nBAh: Image B was copied into Image A");
            listDescription.Add("00h : No Error in copy\n01h: Copy Failed");

            Dispatcher.Invoke(new Action(() => data_grid_firmware.StartCDBDataGrid(0x08, rx, listFields, listDescription)));

            #endregion

            if (response == 1)
            {
                worker.ReportProgress(100, string.Format("Success"));
            }
            else if (response == 2)
            {
                worker_DoWork_AbortFW(worker, e);
            }
            else
            {
                if (readStatus[0] == 0x46)
                    worker.ReportProgress(0, string.Format("Insufficient Privilege"));
                else
                    worker.ReportProgress(0, string.Format("Execution Failed"));
            }
        }

        /// <summary>
        /// Reads all 640 rows of msaTable from the module and rebinds the grid, then shows
        /// calculated and stored checksums for pages 00h, 01h and 02h side by side.
        /// </summary>
        private void b_RefreshLoadSave_Click(object sender, RoutedEventArgs e)
        {
            if (!msaManager.IsConnected())
            {
                Disconnected?.Invoke();
                return;
            }
            PauseMonitor();
            // Read size follows the CMIS version: 32-byte reads below version 5 (20 reads for 640
            // rows) and 8-byte reads from version 5 (80 reads).
            if (App.CMISVERSION < 5)
            {
                for (int i = 0; i < 640; i += 32)
                {
                    // At rows 128, 256, 384 and 512 the page register is set to 0, 1, 2 and 3; no
                    // page write is issued for rows 0-127.
                    if (i % 128 == 0 && i != 0)
                        msaManager.I2CWrite(127, (byte)((i / 128) - 1));
                    {//Get Page Data
                        byte[] data = new byte[32];
                        // Row i maps to offset i below 128 and to (i mod 128)+128 above that, so
                        // row 300 reads byte 172 of page 01h.
                        data = msaManager.I2CRead((byte)(i < 128 ? i : (i % 128) + 128));

                        for (int j = 0; j < 32; j++)
                        {
                            msaTable.Rows[i + j][1] = data[j].ToString("X2");
                            msaTable.Rows[i + j][2] = int.Parse(msaTable.Rows[i + j][1].ToString(), System.Globalization.NumberStyles.HexNumber);

                            msaTable.Rows[i + j][3] = Convert.ToChar(int.Parse(msaTable.Rows[i + j][1].ToString(), System.Globalization.NumberStyles.HexNumber));

                            // Column 5 is refilled from RowisChecked so the read-only flags
                            // survive the refresh.
                            msaTable.Rows[i + j][5] = RowisChecked[i + j];
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < 640; i += 8)
                {
                    if (i % 128 == 0 && i != 0)
                        msaManager.I2CWrite(127, (byte)((i / 128) - 1));
                    {//Get Page Data
                        byte[] data = new byte[8];
                        data = msaManager.I2CRead((byte)(i < 128 ? i : (i % 128) + 128));

                        for (int j = 0; j < 8; j++)
                        {
                            msaTable.Rows[i + j][1] = data[j].ToString("X2");
                            msaTable.Rows[i + j][2] = int.Parse(msaTable.Rows[i + j][1].ToString(), System.Globalization.NumberStyles.HexNumber);

                            msaTable.Rows[i + j][3] = Convert.ToChar(int.Parse(msaTable.Rows[i + j][1].ToString(), System.Globalization.NumberStyles.HexNumber));

                            msaTable.Rows[i + j][5] = RowisChecked[i + j];
                        }
                    }
                }
            }

            // The grid is bound to a copy, so it reflects the table only as of this call.
            msaGrid.DataSource = msaTable.Copy();

            string hexAddress;

            //OSFP Checksum 

            tb_CalculatedCheckSum128_222.Text = msaManager.calc_CheckSum128_221val();

            // Each stored checksum is read after selecting its page: byte 222 of page 00h, then
            // byte 255 of pages 01h and 02h. The page register is left on 02h afterwards.
            msaManager.I2CWrite(127, 0);
            byte[] checksumFromPage = msaManager.I2CRead(222);
            hexAddress = checksumFromPage[0].ToString("X2");
            // The stored byte passes through StringIntoValue into the intval field and is shown as
            // two hex digits.
            intval = msaManager.StringIntoValue(hexAddress);
            tb_StoredCheckSum128_222.Text = intval.ToString("X2");

            tb_CalculatedCheckSum128_254P1.Text = msaManager.calc_CheckSum130_254valPage01();

            msaManager.I2CWrite(127, 1);
            byte[] checksumFromPageP1 = msaManager.I2CRead(255);
            hexAddress = checksumFromPageP1[0].ToString("X2");
            intval = msaManager.StringIntoValue(hexAddress);
            tb_StoredCheckSum128_254P1.Text = intval.ToString("X2");

            tb_CalculatedCheckSum128_254P2.Text = msaManager.calc_CheckSum128_254valPage02();

            msaManager.I2CWrite(127, 2);
            byte[] checksumFromPageP2 = msaManager.I2CRead(255);
            hexAddress = checksumFromPageP2[0].ToString("X2");
            intval = msaManager.StringIntoValue(hexAddress);
            tb_StoredCheckSum128_254P2.Text = intval.ToString("X2");

            ResumeMonitor();
        }


        /// <summary>
        /// Writes every row of msaTable that is not flagged read-only back to the module, either as
        /// runs of consecutive bytes or byte by byte, waiting after each bus write.
        /// </summary>
        private void b_WriteMSAtoHW_Click(object sender, RoutedEventArgs e)
        {
            if (!msaManager.IsConnected())
            {
                Disconnected?.Invoke();
                return;
            }
            PauseMonitor();
            this.Cursor = Cursors.Wait;

            // The wait is a 10 ms base plus the user's extra delay, so "5" gives 15 ms. A
            // non-integer entry aborts before any bus traffic.
            int delay = 10;
            try
            {
                delay += int.Parse(tb_programmingDelayLS.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Please enter a valid delay.");
                this.Cursor = Cursors.Arrow;
                ResumeMonitor();
                return;
            }
            try
            {
                if (isSequentialWrite == true)
                {
                    // Block j covers rows 128j to 128j+127. Block 0 is the lower bytes with no
                    // page write, and blocks 1-4 select pages 00h-03h.
                    for (int j = 0; j < 5; j++)
                    {

                        if (j != 0)
                        {
                            msaManager.I2CWrite(127, (byte)(j - 1));
                            System.Threading.Thread.Sleep(delay);
                        }
                        {
                            List<byte> data = new List<byte>();
                            // start is the in-page index where the current run of writable rows
                            // began, or -1 when no run is open; swStart marks an open run.
                            int start = -1;
                            bool swStart = false;
                            for (int i = 0; i < 128; i++)
                            {
                                // A writable row extends the run, while a read-only row closes it
                                // and sends the bytes collected so far.
                                if (!RowisChecked[i + (128 * j)])
                                {
                                    if (start == -1)
                                    {
                                        start = i;
                                        swStart = true;
                                    }
                                    data.Add(byte.Parse(msaTable.Rows[i + (128 * j)][1].ToString(), System.Globalization.NumberStyles.HexNumber));
                                    // In block 4 (page 03h) runs are cut every 8 bytes and each
                                    // piece is followed by an 80 ms wait, so a fully writable page
                                    // 03h goes out as 16 writes at offsets 128, 136, up to 248.
                                    if (j == 4 && (data.Count % 8) == 0 && data.Count != 0)
                                    {
                                        int st = start + 128;
                                        msaManager.I2CSequentialWrite(st, data.ToArray());
                                        System.Threading.Thread.Sleep(80);

                                        data = new List<byte>();
                                        swStart = false;
                                        start = -1;
                                    }
                                }
                                else if (swStart)
                                {
                                    // Lower-block runs start at their row index and upper-page
                                    // runs add 128, so writable rows 10-19 of block 2 go to bytes
                                    // 138-147 of page 01h.
                                    msaManager.I2CSequentialWrite(j < 1 ? start : start + 128, data.ToArray());
                                    System.Threading.Thread.Sleep(delay);

                                    data.Clear();

                                    start = -1;
                                    swStart = false;
                                }
                            }

                            // Sends the run still open at the end of the block before moving on to
                            // the next page.
                            msaManager.I2CSequentialWrite(j < 1 ? start : start + 128, data.ToArray());
                            System.Threading.Thread.Sleep(delay);
                            data.Clear();


                            start = -1;
                            swStart = false;
                        }
                    }
                }

                else
                {

                    // Byte-by-byte path: page selection happens whenever row i lands on a 128
                    // boundary, whether or not that row is writable.
                    for (int i = 0; i < 640; i++)
                    {
                        if (i % 128 == 0 && i != 0)
                        {
                            msaManager.I2CWrite(127, (byte)((i / 128) - 1));
                            System.Threading.Thread.Sleep(delay);
                        }
                        if (!RowisChecked[i])
                        {
                            // Uses the same mapping as the refresh, so row 520 goes to byte 136 of
                            // page 03h.
                            msaManager.I2CWrite((byte)(i < 128 ? i : (i % 128) + 128), byte.Parse(msaTable.Rows[i][1].ToString(), System.Globalization.NumberStyles.HexNumber));
                            System.Threading.Thread.Sleep(delay);
                        }
                    }
                }
            }
            catch (FormatException)
            {
                // A bad hex cell stops the write at that row, and bytes already sent are not
                // rolled back.
                MessageBox.Show("Please validate your input value.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            catch (OverflowException)
            {
                MessageBox.Show("Please validate your input value.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }

            this.Cursor = Cursors.Arrow;
            ResumeMonitor();
        }

        /// <summary>
        /// Loads a CSV written by b_SaveMSA_Click into msaTable and RowisChecked in two passes over
        /// the file: hex values first, then read-only flags.
        /// </summary>
        private void b_LoadMSA_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.OpenFileDialog o = new System.Windows.Forms.OpenFileDialog();

            o.Filter = "Comma Separated Values (.csv)|*.csv";

            if (o.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
            {
                return;
            }

            sr = new StreamReader(o.FileName);

            string[] temp;
            int n = 0;
            System.Globalization.CultureInfo provider = System.Globalization.CultureInfo.InvariantCulture;

            PauseMonitor();

            // Skips the timestamp, host label and column header lines written on save.
            sr.ReadLine();
            sr.ReadLine();
            sr.ReadLine();


            for (int i = 0; i < 640; i++)
            {
                // A file with fewer than 643 lines is rejected as an invalid format.
                string line = sr.ReadLine();
                if (line == null)
                {
                    MessageBox.Show("Invalid File format.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    sr.Close();
                    ResumeMonitor();
                    return;
                }
                temp = line.Split(',');
                // Removes the first two characters of the hex field, which are the 0x prefix added
                // on save.
                msaTable.Rows[i][1] = temp[1].Remove(0, 2);

                // A non-hex value rejects the file. Rows parsed before it keep their new values in
                // msaTable, but the grid is not rebound.
                if (!int.TryParse(msaTable.Rows[i][1].ToString(), System.Globalization.NumberStyles.HexNumber, provider, out n))
                {
                    MessageBox.Show("Invalid File format.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    sr.Close();
                    ResumeMonitor();
                    return;
                }

                msaTable.Rows[i][2] = int.Parse(msaTable.Rows[i][1].ToString(), System.Globalization.NumberStyles.HexNumber);

                msaTable.Rows[i][3] = Convert.ToChar(int.Parse(msaTable.Rows[i][1].ToString(), System.Globalization.NumberStyles.HexNumber));


            }

            try
            {
                // The file is reopened to read column 5. Any failure here, such as a row with
                // fewer than six fields, is swallowed, and flags from that row onward keep their
                // old values.
                sr.Close();
                sr = new StreamReader(o.FileName);
                sr.ReadLine();
                sr.ReadLine();
                sr.ReadLine();


                for (int i = 0; i < 640; i++)
                {
                    temp = sr.ReadLine().Split(',');
                    // bool.Parse accepts the True/False text written from RowisChecked on save;
                    // the table column and RowisChecked are updated together.
                    msaTable.Rows[i][5] = bool.Parse(temp[5]);
                    RowisChecked[i] = (bool)msaTable.Rows[i][5];
                }
            }
            catch (Exception ex)
            {


            }

            // Rebinding happens only after both passes, so the grid shows the loaded values and
            // flags together.
            msaGrid.DataSource = msaTable.Copy();

            sr.Close();

            ResumeMonitor();
        }

        /// <summary>
        /// Saves all 640 rows of msaTable plus each row's read-only flag in the layout
        /// b_LoadMSA_Click reads back: three header lines, then six comma-separated fields per row.
        /// </summary>
        private void b_SaveMSA_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.SaveFileDialog s = new System.Windows.Forms.SaveFileDialog();

            s.DefaultExt = ".csv";
            s.Filter = "Comma Separated Values (.csv)|*.csv";

            if (s.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
            {
                return;
            }

            // DeviceId 1 or 2 selects the OSFP tag. The QDD branch differs only in its tag, its
            // host line and the last word of its header.
            if (msaManager.DeviceId == 1 | msaManager.DeviceId == 2) //MSA HW
            {
                fGrid = new FileStream(s.FileName.Replace(".csv", "OSFP") + ".csv", FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
                sGrid = new StreamWriter(fGrid, Encoding.ASCII);
                sGrid.WriteLine(DateTime.Now);
                sGrid.WriteLine("OSFP passive host: MSA");
                sGrid.WriteLine("Address, Hex, Decimal, ASCII, MSA Description, Is Read Only");

                for (int i = 0; i < 640; i++)
                {
                    // The sixth field is RowisChecked[i] printed as True or False, which the
                    // loader parses back.
                    string temp = msaTable.Rows[i][0] + ",0x" + msaTable.Rows[i][1] + "," + msaTable.Rows[i][2] + "," + msaTable.Rows[i][3] + "," + msaTable.Rows[i][4] + "," + RowisChecked[i];
                    sGrid.WriteLine(temp.Replace('\n', ' ').Replace('\r', ' ').Replace('"', ' '));
                }

                //Flush reset the writer buffer after pushing the contents to the filestream.
                sGrid.Flush();
                sGrid.Close();

                return;
            }
            //QDD HW
            fGrid = new FileStream(s.FileName.Replace(".csv", "QDD") + ".csv", FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
            sGrid = new StreamWriter(fGrid, Encoding.ASCII);
            sGrid.WriteLine(DateTime.Now);
            sGrid.WriteLine("QDD passive host: MSA");
            sGrid.WriteLine("Address, Hex, Decimal, ASCII, MSA Description, Read Only");

            for (int i = 0; i < 640; i++)
            {
                string temp = msaTable.Rows[i][0] + ",0x" + msaTable.Rows[i][1] + "," + msaTable.Rows[i][2] + "," + msaTable.Rows[i][3] + "," + msaTable.Rows[i][4] + "," + RowisChecked[i];
                sGrid.WriteLine(temp.Replace('\n', ' ').Replace('\r', ' ').Replace('"', ' '));
            }

            //Flush reset the writer buffer after pushing the contents to the filestream.
            sGrid.Flush();
            sGrid.Close();
        }

        /// <summary>
        /// Encodes text as ASCII and pads it with spaces to exactly numOfBytes, so "AB" with 4
        /// gives 41 42 20 20. Non-ASCII characters encode as '?', and text longer than numOfBytes
        /// makes CopyTo throw.
        /// </summary>
        public byte[] FillSpaces(String text, int numOfBytes)
        {
            byte[] converted = Encoding.ASCII.GetBytes(text);
            byte[] returnable = new byte[numOfBytes];
            converted.CopyTo(returnable, 0);
            for (int i = converted.Length; i < numOfBytes; i++)
            {
                returnable[i] = (byte)' ';
            }
            return returnable;
        }

        /// <summary>
        /// Builds an image of page 00h bytes 128..221 and page 01h bytes 130..254 from the edit
        /// boxes plus current module data, then sums each image modulo 256.
        /// </summary>
        private void btn_calculateChecksums_Click(object sender, RoutedEventArgs e)
        {
            if (!msaManager.IsConnected())
            {
                Disconnected?.Invoke();
                return;
            }
            if (!msaManager.IsModulePresent())
            {
                MessageBox.Show("No module was found. Insert module to continue.");
                return;
            }
            string hexAddress = "";
            // buffer[k] stands for page 00h offset 128+k during the first sum and page 01h offset
            // 130+k during the second; its 136 bytes leave room for reads that run past the summed
            // range.
            byte[] buffer = new byte[136];
            int sum = 0;
            msaManager.I2CWrite(127, 0);
            // Offset 128 is taken from the module unchanged.
            buffer[0] = (byte)msaManager.ReadAddress(128, 0);
            // The vendor name fills offsets 129-144 as 16 space-padded bytes.
            programmableFields.VendorName = FillSpaces(tb_VendorName_prg.Text, 16);
            programmableFields.VendorName.CopyTo(buffer, 1);

            string[] tmpOUI = new string[3];
            for (int i = 0; i < 3; i++)
            {
                // The OUI box must hold at least six characters, read as three hex pairs, so
                // "001A2B" gives 00 1A 2B at offsets 145-147; characters past the sixth are
                // ignored.
                tmpOUI[i] = tb_VendorOUI_prg.Text.Substring(i * 2, 2);
            }
            programmableFields.OUI = new byte[3];
            for (int i = 0; i < 3; i++)
            {
                programmableFields.OUI[i] = byte.Parse(tmpOUI[i], System.Globalization.NumberStyles.HexNumber);
            }
            programmableFields.OUI.CopyTo(buffer, 17);

            // Part number, revision, serial number, date code and lot code follow at offsets 148,
            // 164, 166, 182 and 188, with widths 16, 2, 16, 6 and 2.
            programmableFields.PN = FillSpaces(tb_VendorPartNumber_prg.Text, 16);
            programmableFields.PN.CopyTo(buffer, 20);
            programmableFields.Rev = FillSpaces(tb_VendorRevision_prg.Text, 2);
            programmableFields.Rev.CopyTo(buffer, 36);
            programmableFields.SN = FillSpaces(tb_VendorSerialNumber_prg.Text, 16);
            programmableFields.SN.CopyTo(buffer, 38);
            programmableFields.DateCode = FillSpaces(tb_VendorDateCode_prg.Text, 6);
            programmableFields.DateCode.CopyTo(buffer, 54);
            programmableFields.Lot = FillSpaces(tb_VendorLOTCode_prg.Text, 2);
            programmableFields.Lot.CopyTo(buffer, 60);
            // Offsets 190-221 come from the module. With 32-byte reads, the reads at 190 and 203
            // cover them; with 8-byte reads, reads at 190, 198, 203, 211 and 219 do.
            if (App.CMISVERSION < 5)
            {
                msaManager.I2CRead(190).CopyTo(buffer, 62);
                // Offset 202 is replaced by the copper length. The decimal box value keeps only
                // its low six bits and is then ORed with copperMultiplier, so 10 stays 0x0A before
                // the OR while 70 (0x46) becomes 0x06.
                programmableFields.copperLength = byte.Parse(tb_Copper_prg.Text);
                programmableFields.copperLength &= 0x3F;
                programmableFields.copperLength |= programmableFields.copperMultiplier;

                buffer[74] = programmableFields.copperLength;
                // The read at 203 starts just after the copper byte, so it leaves the edited value
                // in place.
                msaManager.I2CRead(203).CopyTo(buffer, 75);
            }
            else
            {
                msaManager.I2CRead(190).CopyTo(buffer, 62);
                msaManager.I2CRead(198).CopyTo(buffer, 70);
                programmableFields.copperLength = byte.Parse(tb_Copper_prg.Text);
                programmableFields.copperLength &= 0x3F;
                programmableFields.copperLength |= programmableFields.copperMultiplier;

                buffer[74] = programmableFields.copperLength;
                msaManager.I2CRead(203).CopyTo(buffer, 75);
                msaManager.I2CRead(211).CopyTo(buffer, 83);
                msaManager.I2CRead(219).CopyTo(buffer, 91);
            }

            // Sums buffer[0..93], which is page 00h offsets 128..221. The low byte becomes the
            // checksum stored at 222; a sum of 0x1A3C gives 3C.
            for (int i = 0; i < 94; i++)
            {
                sum += msaManager.StringIntoValue(buffer[i].ToString("X2"));
            }
            programmableFields.Checksum_page00 = (byte)sum;
            // 94 bytes of at most 255 each sum to at most 23970 (0x5DA2), so four hex digits
            // always suffice and the last two are the low byte.
            hexAddress = sum.ToString("X4");
            tb_CalculatedCheckSumPage00_prg.Text = hexAddress.Substring(2, 2);

            // The page 01h image is offsets 130-131 from the module, 132 for SMF length, 133-135
            // for OM5, OM4 and OM3, 136 for OM2, and 137-254 from the module.
            msaManager.I2CWrite(127, 1);
            buffer[0] = (byte)msaManager.ReadAddress(130, 0);
            buffer[1] = (byte)msaManager.ReadAddress(131, 0);
            // The SMF length is masked to six bits and ORed with SMFMultiplier, the same way as
            // the copper length.
            programmableFields.SingleModeFiberLength = byte.Parse(tb_SingleModeFiber_prg.Text);
            programmableFields.SingleModeFiberLength &= 0x3F;
            programmableFields.SingleModeFiberLength |= programmableFields.SMFMultiplier;
            buffer[2] = programmableFields.SingleModeFiberLength;

            // OM5, OM4 and OM3 are halved with integer division, so 101 is stored as 50, while OM2
            // is stored as entered. Each box must parse as a byte from 0 to 255, or byte.Parse
            // throws and the rest of the handler is skipped.
            programmableFields.OM5 = byte.Parse(tTb_OM5MultiModeFiber_prg.Text);
            programmableFields.OM5 /= 2;
            buffer[3] = programmableFields.OM5;

            programmableFields.OM4 = byte.Parse(tb_OM4MultiModeFiber_prg.Text);
            programmableFields.OM4 /= 2;
            buffer[4] = programmableFields.OM4;

            programmableFields.OM3 = byte.Parse(tb_OM3MultiModeFiber_prg.Text);
            programmableFields.OM3 /= 2;
            buffer[5] = programmableFields.OM3;

            programmableFields.OM2 = byte.Parse(tb_OM2MultiModeFiber_prg.Text);
            buffer[6] = programmableFields.OM2;
            if(App.CMISVERSION<5)
            {
                // Reads starting at 137 (0x89) fill buffer from index 7: four reads with 32-byte
                // chunks, sixteen with 8-byte chunks. Only indexes up to 124 (offset 254) are
                // summed.
                for (int i = 0; i < 121; i += 32)
                {
                    msaManager.I2CRead(0x89 + i).CopyTo(buffer, 7 + i);
                }
            }
            else
            {
                for (int i = 0; i < 121; i += 8)
                {
                    msaManager.I2CRead(0x89 + i).CopyTo(buffer, 7 + i);
                }
            }
            

            sum = 0;

            // 125 bytes of at most 255 each sum to at most 31875 (0x7C83), which again fits in
            // four hex digits.
            for (int i = 0; i < 125; i++)
            {
                sum += msaManager.StringIntoValue(buffer[i].ToString("X2"));
            }


            // The low byte is kept for btn_updateChecksums_Click, which writes it to byte 255 of
            // page 01h.
            programmableFields.Checksum_page01 = (byte)sum;
            hexAddress = sum.ToString("X4");
            tb_CalculatedCheckSumPage01_prg.Text = hexAddress.Substring(2, 2);
        }

        /// <summary>
        /// Writes the two checksums held in programmableFields to page 00h byte 222 (0xDE) and page
        /// 01h byte 255. Both text boxes must be non-empty, as btn_calculateChecksums_Click leaves
        /// them; success clears them, so another update needs a fresh calculation.
        /// </summary>
        private void btn_updateChecksums_Click(object sender, RoutedEventArgs e)
        {
            if (!msaManager.IsConnected())
            {
                Disconnected?.Invoke();
                return;
            }
            if (tb_CalculatedCheckSumPage00_prg.Text == "" | tb_CalculatedCheckSumPage01_prg.Text == "")
            {
                MessageBox.Show("Checksum must be calculated before Module programming.", "Error", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }


            bool flag = msaManager.I2CWrite(127, 0); //move to page 00
            System.Threading.Thread.Sleep(100);
            // The single | evaluates both sides, so the checksum write is attempted even if the
            // page select reported failure; either failure asks whether to carry on with page 01h.
            if (!flag | !msaManager.I2CWrite(0xDE, programmableFields.Checksum_page00))
            {
                // Choosing No stops before page 01h and leaves both text boxes filled.
                if (MessageBox.Show("Could not update page 00h Checksum. Continue anyway?", "Error", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.No)
                {
                    this.Cursor = Cursors.Arrow;
                    return;
                }
            }


            System.Threading.Thread.Sleep(100);
            flag = msaManager.I2CWrite(127, 01); // move to page 01
            System.Threading.Thread.Sleep(100);
            // A page 01h failure only shows a message and returns, leaving the text boxes filled;
            // the page 00h write is not undone.
            if (!flag | !msaManager.I2CWrite(255, programmableFields.Checksum_page01))
            {
                MessageBox.Show("Could not update page 01h Checksum.", "Error", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            // Clearing the boxes is what blocks a second update until the next calculation.
            tb_CalculatedCheckSumPage00_prg.Text = "";
            tb_CalculatedCheckSumPage01_prg.Text = "";
        }
    }
}
