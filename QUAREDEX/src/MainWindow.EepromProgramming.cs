/*
 * Button and checkbox handlers on the main window that read, display and write a module's memory
 * over I2C through msaManager. The programming, refresh, read/write test and checksum handlers
 * first check that the device is connected, and all but the checksum update also require a module
 * to be present. Programming and checksum updates select a page by writing its number to address
 * 127, then write bytes at fixed addresses with a pause between writes. Shared state ties them
 * together: programmableFields holds the bytes to write, and both calculated-checksum text boxes
 * must hold text before programming or a checksum update. Refreshing reads 640 bytes into msaTable
 * and the grid, while the password and feature handlers run on BackgroundWorker threads that
 * report progress back to UI controls.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Globalization;

namespace QUAREDEX
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Writes every field held in programmableFields to the module: page 0 fields first, then
        /// the link-length bytes after page 1 is selected. After each field, a failed write asks
        /// whether to continue. Answering No restores the cursor and stops, leaving the remaining
        /// fields unwritten. Answering Yes carries on and ends with the "not completely programmed"
        /// message.
        /// </summary>
        private void btn_programModule_Click(object sender, RoutedEventArgs e)
        {
            // Without a connection the only feedback is the status list box, which is cleared so
            // the message stands alone.
            if (!msaManager.IsConnected())
            {
                lb_DisplayStatus.Items.Clear();
                lb_DisplayStatus.Items.Add("Please Connect to the device");
            }
            else
            {
                if (!msaManager.IsModulePresent())
                {
                    System.Windows.MessageBox.Show("No module was found. Insert module to continue.");
                    return;
                }
                // Programming is refused until both checksum boxes hold text; a successful
                // checksum update clears them again, so a recalculation is needed before each run.
                if (tb_CalculatedCheckSumPage00_prg.Text == "" | tb_CalculatedCheckSumPage01_prg.Text == "")
                {
                    System.Windows.MessageBox.Show("Checksum must be calculated before Module programming.", "Error", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                // The wait cursor is set here, so every return path below resets it to Arrow
                // itself.
                this.Cursor = Cursors.Wait;
                // Writing 0 to address 127 selects page 0 for the upper address range, so the
                // fields below land in that page. The result seeds success, so a failed page
                // select also triggers the first error prompt.
                bool success = msaManager.I2CWrite(127, 0);
                bool userDeclined = false;
                // The pause between writes is 5 ms plus the user's value; for example, an entry of
                // 20 gives 25 ms. Int32.Parse throws on empty or non-numeric text. That exception
                // is caught to restore the cursor and stop before anything but the page select has
                // been written.
                int delay = 5;
                try
                {
                    delay += Int32.Parse(tb_programmingDelay.Text);
                }
                catch (Exception)
                {
                    MessageBox.Show("Please enter a valid delay.");
                    this.Cursor = Cursors.Arrow;
                    return;
                }

                // Each byte goes to consecutive addresses starting at 129, one I2C write per byte.
                // success is ANDed, so a single failed byte marks the whole field as failed.
                for (int i = 0; i < programmableFields.VendorName.Length; i++)
                {
                    Thread.Sleep(delay);
                    success &= msaManager.I2CWrite(129 + i, programmableFields.VendorName[i]);
                }
                if (!success)
                {
                    // userDeclined is set on any write error, even when the user chooses to
                    // continue, and it only decides which final message is shown.
                    userDeclined = true;
               
                    if (System.Windows.MessageBox.Show("An error occurred while setting the Vendor Name. Continue anyway?", "Error", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.No)
                    {
                        this.Cursor = Cursors.Arrow;
                        return;
                    }
                    
                }
                else
                    Thread.Sleep(delay);

                // The next fields follow the same pattern with a pause after each byte: OUI from
                // 145, part number from 148, revision from 164, serial number from 166, date code
                // from 182 and lot from 188. Each array's length must stay within the gap before
                // the next field's start address; for example, OUI at 145 leaves 3 bytes before
                // 148.
                for (int i = 0; i < programmableFields.OUI.Length; i++)
                {
                    success &= msaManager.I2CWrite(145 + i, programmableFields.OUI[i]);
                    Thread.Sleep(delay);
                }
                if (!success)
                {
                    userDeclined = true;
                    if (System.Windows.MessageBox.Show("An error occurred while setting the Vendor OUI. Continue anyway?", "Error", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.No)
                    {
                        this.Cursor = Cursors.Arrow;
                        return;
                    }
                } 
                
                for (int i = 0; i < programmableFields.PN.Length; i++)
                {
                    success &= msaManager.I2CWrite(148 + i, programmableFields.PN[i]);
                    Thread.Sleep(delay);
                }
                if (!success)
                {
                    userDeclined = true;
                    if (System.Windows.MessageBox.Show("An error occurred while setting the Vendor PN. Continue anyway?", "Error", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.No)
                    {
                        this.Cursor = Cursors.Arrow;
                        return;
                    }
                }
                
                for (int i = 0; i < programmableFields.Rev.Length; i++)
                {
                    success &= msaManager.I2CWrite(164 + i, programmableFields.Rev[i]);
                    Thread.Sleep(delay);
                }
                if (!success)
                {
                    userDeclined = true;
                    if (System.Windows.MessageBox.Show("An error occurred while setting the Vendor Revision Number. Continue anyway?", "Error", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.No)
                    {
                        this.Cursor = Cursors.Arrow;
                        return;
                    }
                }

                for (int i = 0; i < programmableFields.SN.Length; i++)
                {
                    success &= msaManager.I2CWrite(166 + i, programmableFields.SN[i]);
                    Thread.Sleep(delay);
                }
                if (!success)
                {
                    userDeclined = true;
                    if (System.Windows.MessageBox.Show("An error occurred while setting the Vendor Serial Number. Continue anyway?", "Error", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.No)
                    {
                        this.Cursor = Cursors.Arrow;
                        return;
                    }
                }

                for (int i = 0; i < programmableFields.DateCode.Length; i++)
                {
                    success &= msaManager.I2CWrite(182 + i, programmableFields.DateCode[i]);
                    Thread.Sleep(delay);
                }
                if (!success)
                {
                    userDeclined = true;
                    if (System.Windows.MessageBox.Show("An error occurred while setting Date Code. Continue anyway?", "Error", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.No)
                    {
                        this.Cursor = Cursors.Arrow;
                        return;
                    }
                }


                for (int i = 0; i < programmableFields.Lot.Length; i++)
                {
                    success &= msaManager.I2CWrite(188 + i, programmableFields.Lot[i]);
                    Thread.Sleep(delay);
                }
                if (!success)
                {
                    userDeclined = true;
                    if (System.Windows.MessageBox.Show("An error occurred while setting Lot Code. Continue anyway?", "Error", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.No)
                    {
                        this.Cursor = Cursors.Arrow;
                        return;
                    }
                }


                // Copper length is a single byte at 202. success is assigned here, not ANDed, so
                // its check reflects this write alone.
                success = msaManager.I2CWrite(202, programmableFields.copperLength);
                Thread.Sleep(delay);
                if (!success)
                {
                    userDeclined = true;
                    if (System.Windows.MessageBox.Show("An error occurred while setting Copper Length. Continue anyway?", "Error", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.No)
                    {
                        this.Cursor = Cursors.Arrow;
                        return;
                    }

                }
                // Writing 1 to address 127 switches to page 1, where the single-byte link lengths
                // go to addresses 132 through 136. success restarts from this page-select result
                // combined with the first length write.
                success = msaManager.I2CWrite(127, 1);
                success &= msaManager.I2CWrite(132, programmableFields.SingleModeFiberLength);
                Thread.Sleep(delay);
                if (!success)
                {
                    userDeclined = true;
                    if (System.Windows.MessageBox.Show("An error occurred while setting Single Mode Fiber Length. Continue anyway?", "Error", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.No)
                    {
                        this.Cursor = Cursors.Arrow;
                        return;
                    }
                }
                // The OM5, OM4, OM3 and OM2 lengths are written one byte each at 133, 134, 135 and
                // 136. Each write is followed by the pause and its own continue prompt.
                success &= msaManager.I2CWrite(133, programmableFields.OM5);
                Thread.Sleep(delay);
                if (!success)
                {
                    userDeclined = true;
                    if (System.Windows.MessageBox.Show("An error occurred while setting OM5 Link Length. Continue anyway?", "Error", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.No)
                    {
                        this.Cursor = Cursors.Arrow;
                        return;
                    }
                }
                success &= msaManager.I2CWrite(134, programmableFields.OM4);
                Thread.Sleep(delay);
                if (!success)
                {
                    userDeclined = true;
                    if (System.Windows.MessageBox.Show("An error occurred while setting OM4 Link Length. Continue anyway?", "Error", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.No)
                    {
                        this.Cursor = Cursors.Arrow;
                        return;
                    }
                }
                success &= msaManager.I2CWrite(135, programmableFields.OM3);
                Thread.Sleep(delay);
                if (!success)
                {
                    userDeclined = true;
                    if (System.Windows.MessageBox.Show("An error occurred while setting OM3 Link Length. Continue anyway?", "Error", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.No)
                    {
                        this.Cursor = Cursors.Arrow;
                        return;
                    }
                }
                success &= msaManager.I2CWrite(136, programmableFields.OM2);
                Thread.Sleep(delay);
                if (!success)
                {
                    userDeclined = true;
                    if (System.Windows.MessageBox.Show("An error occurred while setting OM2 Link Length. Continue anyway?", "Error", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.No)
                    {
                        this.Cursor = Cursors.Arrow;
                        return;
                    }
                }

                // Only whether any error occurred matters here, since a No answer has already
                // returned.
                if (userDeclined)
                    System.Windows.MessageBox.Show("Module was not completely programmed.");
                else
                    System.Windows.MessageBox.Show("Module successfully programmed!");
                this.Cursor = Cursors.Arrow;

            }

        }

        /// <summary>
        /// Reads 640 bytes into msaTable rows 0 to 639: the lower 128 addresses followed by four
        /// upper pages. It then binds a copy of the table to the programming grid and calls
        /// readEEPROMProgramming.
        /// </summary>
        private void btn_refreshPage_Click(object sender, RoutedEventArgs e)
        {
            if (!msaManager.IsConnected())
            {
                lb_DisplayStatus.Items.Clear();
                lb_DisplayStatus.Items.Add("Please Connect to the device");
            }
            else
            {
                if (!msaManager.IsModulePresent())
                {
                    System.Windows.MessageBox.Show("No module was found. Insert module to continue.");
                    return;
                }
                byte[] rx;
                // The chunk size depends on App.CMISVERSION: 32 bytes per read below 5, 8 bytes
                // otherwise. I2CRead must return at least that many bytes, because rx is indexed
                // up to the chunk size.
                if (App.CMISVERSION < 5)
                {
                    for (int i = 0; i < 640; i += 32)
                    {

                        // The page register is switched at each multiple of 128 after 0: i = 128
                        // selects page 0, 256 page 1, 384 page 2 and 512 page 3. The first 128
                        // bytes come from the lower addresses with no page select, and page 3
                        // stays selected after the loop.
                        if (i % 128 == 0 && i != 0)
                        {
                            msaManager.I2CWrite((byte)127, (byte)(i / 128 - 1));

                        }

                        rx = new byte[32];
                        // Indexes below 128 are read directly, and higher indexes wrap into the
                        // upper range 128 to 255. For example, i = 288 reads from 288 % 128 + 128
                        // = 160 in page 1.
                        rx = msaManager.I2CRead((byte)((i < 128) ? i : (i % 128 + 128)));
                        for (int j = 0; j < 32; j++)
                        {
                            // Row i + j gets the byte as two hex digits in column 1, parsed back
                            // to its integer value in column 2, and as a character in column 3.
                            // For example, 0x41 gives "41", 65 and 'A'.
                            msaTable.Rows[i + j][1] = rx[j].ToString("X2");
                            msaTable.Rows[i + j][2] = Int32.Parse(msaTable.Rows[i + j][1].ToString(), System.Globalization.NumberStyles.HexNumber);
                            msaTable.Rows[i + j][3] = System.Convert.ToChar(Int32.Parse(msaTable.Rows[i + j][1].ToString(), System.Globalization.NumberStyles.HexNumber));
                        }

                    }
                }
                else
                {
                    // This uses the same mapping with 8-byte reads. The page switches still fall
                    // on chunk boundaries because 128 is a multiple of 8.
                    for (int i = 0; i < 640; i += 8)
                    {
                        if (i % 128 == 0 && i != 0)
                        {
                            msaManager.I2CWrite((byte)127, (byte)(i / 128 - 1));
                        }
                        rx = new byte[8];
                        rx = msaManager.I2CRead((byte)((i < 128)? i: (i % 128 + 128)));
                        for (int j = 0; j < 8; j++)
                        {
                            msaTable.Rows[i + j][1] = rx[j].ToString("X2");
                            msaTable.Rows[i + j][2] = Int32.Parse(msaTable.Rows[i + j][1].ToString(), System.Globalization.NumberStyles.HexNumber);
                            msaTable.Rows[i + j][3] = System.Convert.ToChar(Int32.Parse(msaTable.Rows[i + j][1].ToString(), System.Globalization.NumberStyles.HexNumber));
                        }

                    }
                }
                // The grid is bound to a copy, so later writes into msaTable do not alter the
                // object it displays.
                msaGrid_prg.DataSource = msaTable.Copy();

                readEEPROMProgramming();
            }
        }

        /// <summary>
        /// Writes only the serial number, taken from its text box and passed through FillSpaces
        /// with length 16, at addresses from 166 with a fixed 100 ms pause. It also replaces
        /// programmableFields.SN, which the full programming run writes later.
        /// </summary>
        private void btn_writeTest_Click(object sender, RoutedEventArgs e)
        {
            if (!msaManager.IsConnected())
            {
                lb_DisplayStatus.Items.Clear();
                lb_DisplayStatus.Items.Add("Please Connect to the device");
            }
            else
            {
                if (!msaManager.IsModulePresent())
                {
                    System.Windows.MessageBox.Show("No module was found. Insert module to continue.");
                    return;
                }
                bool success = true;
                programmableFields.SN = FillSpaces(tb_VendorSerialNumber_prg.Text, 16);
                for (int i = 0; i < programmableFields.SN.Length; i++)
                {
                    success &= msaManager.I2CWrite(166 + i, programmableFields.SN[i]);
                    Thread.Sleep(100);
                }
                if (!success)
                {
                    System.Windows.MessageBox.Show("An error occurred while setting the Vendor Serial Number.", "Error", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
        }

        /// <summary>
        /// Shows, in an information box, the text msaManager.AscciiDisplay returns for 166, 16 and
        /// 0, the same start address and length the serial-number write uses.
        /// </summary>
        private void btn_readTest_Click(object sender, RoutedEventArgs e)
        {

            if (!msaManager.IsConnected())
            {
                lb_DisplayStatus.Items.Clear();
                lb_DisplayStatus.Items.Add("Please Connect to the device");
            }
            else
            {
                if (!msaManager.IsModulePresent())
                {
                    System.Windows.MessageBox.Show("No module was found. Insert module to continue.");
                    return;

                }
                System.Windows.MessageBox.Show(msaManager.AscciiDisplay(166, 16, 0), "Transceiver Serial Number", MessageBoxButton.OK, MessageBoxImage.Information);

            }
        }

        /// <summary>
        /// Copies the checkbox state to column 5 of all 640 grid rows and to RowisChecked, which
        /// must have at least 640 entries. The (bool) cast throws InvalidOperationException when
        /// IsChecked is null, so the checkbox must not be left in its indeterminate state.
        /// </summary>
        private void chb_selectAllRO_Click(object sender, RoutedEventArgs e)
        {
            this.Cursor = Cursors.Wait;
            
            for (int i = 0; i < 640; i++)
            {
                msaGrid[5, i].Value = chb_selectAllRO.IsChecked;
                RowisChecked[i] = (bool)chb_selectAllRO.IsChecked;

            }
            this.Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// Writes page 0's checksum to 0xDE and page 1's to 0xFF. Before each, it selects the page
        /// through address 127 and pauses 100 ms.
        /// </summary>
        private void btn_updateChecksums_Click(object sender, RoutedEventArgs e)
        {
            if (!msaManager.IsConnected())
            {
                lb_DisplayStatus.Items.Clear();
                lb_DisplayStatus.Items.Add("Please Connect to the device");
            }
            else
            {
                if (tb_CalculatedCheckSumPage00_prg.Text == "" | tb_CalculatedCheckSumPage01_prg.Text == "")
                {
                    System.Windows.MessageBox.Show("Checksum must be calculated before Module programming.", "Error", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                bool success = msaManager.I2CWrite(127, 0);
                Thread.Sleep(100);
                success &= msaManager.I2CWrite(0xDE, programmableFields.Checksum_page00);
                if (!success)
                {
                    // A No answer stops before page 1 is touched; Yes goes on to page 1.
                    if (System.Windows.MessageBox.Show("Could not update page 00h Checksum. Continue anyway?", "Error", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.No)
                    {
                        this.Cursor = Cursors.Arrow;
                        return;
                    }
                }
                Thread.Sleep(100);
                // success is reassigned, so the page 1 result does not include a page 0 failure
                // the user chose to continue past.
                success = msaManager.I2CWrite(127, 1);
                Thread.Sleep(100);
                success &= msaManager.I2CWrite(0xFF, programmableFields.Checksum_page01);
                if (!success)
                {
                    System.Windows.MessageBox.Show("Could not update page 01h Checksum.", "Error", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                else
                {
                    // Clearing the boxes on success means the checksums must be recalculated
                    // before the next programming run or checksum update.
                    tb_CalculatedCheckSumPage00_prg.Text = "";
                    tb_CalculatedCheckSumPage01_prg.Text = "";
                }

            }
        }

        /// <summary>
        /// Runs the password entry on a BackgroundWorker so the I2C exchange stays off the UI
        /// thread. Status strings go to worker_ProgressChanged_Commands.
        /// </summary>
        private void Password_button_Click(object sender, RoutedEventArgs e)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;
            worker.DoWork += worker_DoWork_EnterPassword;
            worker.ProgressChanged += worker_ProgressChanged_Commands;
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Reads four hex bytes from the UI and combines them into one value. It then pauses
        /// monitoring, disables the tab control during the command, and reports the outcome from
        /// the first response byte.
        /// </summary>
        private void worker_DoWork_EnterPassword(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            bool status = true;
            byte[] rx = new byte[2];
            uint passwordEntryVal;
            byte pass_1 = 0, pass_2 = 0, pass_3 = 0, pass_4 = 0;

            // Text boxes can only be read on the UI thread, so parsing runs through
            // Dispatcher.Invoke. Invoke waits for the delegate, so status and the pass bytes are
            // set before the check below. The non-short-circuit | runs all four parses.
            Dispatcher.Invoke(new Action(() =>
            {
                if (!Byte.TryParse(pass_b1.Text, NumberStyles.HexNumber, NumberFormatInfo.CurrentInfo, out pass_1) |
                !Byte.TryParse(pass_b2.Text, NumberStyles.HexNumber, NumberFormatInfo.CurrentInfo, out pass_2) |
                !Byte.TryParse(pass_b3.Text, NumberStyles.HexNumber, NumberFormatInfo.CurrentInfo, out pass_3) |
                !Byte.TryParse(pass_b4.Text, NumberStyles.HexNumber, NumberFormatInfo.CurrentInfo, out pass_4))
                {
                    MessageBox.Show("Please insert a valid hex number", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                }
            }
            ));
            if (!status) return;
            // The bytes are packed most significant first, so entries 12, 34, 56 and 78 give
            // 0x12345678. The & 0xFF masks leave each byte value unchanged.
            passwordEntryVal = ((uint)pass_1 & 0xFF) << 24;
            passwordEntryVal |= ((uint)pass_2 & 0xFF) << 16;
            passwordEntryVal |= ((uint)pass_3 & 0xFF) << 8;
            passwordEntryVal |= ((uint)pass_4 & 0xFF);

           
            // Monitoring is paused before the command and resumed on both the normal and the
            // exception path.
            PauseMonitor();// Pause Monitoring
            worker.ReportProgress(0, string.Format("Processing"));
            System.Threading.Thread.Sleep(100);
            worker.ReportProgress(40, string.Format("Executing Enter Password Command"));
            System.Threading.Thread.Sleep(100);

            
            Dispatcher.Invoke(new Action(() =>
            { tbc_tabControl.IsEnabled = false; }
            ));
            // On an exception, the tab control is re-enabled and monitoring resumed before the
            // message is reported at 0 percent, so the UI is not left disabled.
            try
            {
                rx = msaManager.EnterPassword(passwordEntryVal);
            }
            catch (Exception ex)
            {
                Dispatcher.Invoke(new Action(() => { tbc_tabControl.IsEnabled = true; }));
                ResumeMonitor();
                worker.ReportProgress(0, ex.Message);
                return;
            }
            Dispatcher.Invoke(new Action(() =>
            {
                tbc_tabControl.IsEnabled = true; }
            ));
            ResumeMonitor();// Resume Monitoring
            Dispatcher.Invoke(new Action(() =>
            {
                // The raw response goes to the commands data grid on the UI thread before it is
                // interpreted.
                data_grid_commands.StartCDBDataGrid(2, rx, null, null);

            }
            ));

            // Only the first response byte decides the message: 0x01 reports success at 100
            // percent, 0x46 an incorrect password, and any other value a failure.
            if (rx[0] == 0x01)
            {
                worker.ReportProgress(100, string.Format("Password Entry Success"));
            }
            else if (rx[0] == 0x46)
            {
                worker.ReportProgress(0, string.Format("Incorrect Password"));
            }
            else
            {
                worker.ReportProgress(0, string.Format("Execution Failed"));
            }

           
        }

        /// <summary>
        /// Starts worker_DoWork_ModuleFeatures on a background thread, with its progress shown
        /// through worker_ProgressChanged_Features.
        /// </summary>
        private void module_features(object sender, RoutedEventArgs e)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;
            worker.DoWork += worker_DoWork_ModuleFeatures;
            worker.ProgressChanged += worker_ProgressChanged_Features;

            worker.RunWorkerAsync();
        }

        /// <summary>
        /// BackgroundWorker raises ProgressChanged through the context captured when RunWorkerAsync
        /// was called from the UI thread, so the progress bar and status text can be set directly.
        /// UserState must be a string or null, or the cast throws.
        /// </summary>
        private void worker_ProgressChanged_Features(object sender, ProgressChangedEventArgs e)
        {
            progress_feature.Progress_Bar.Value = e.ProgressPercentage;
            progress_feature.Status_Text.Text = (string)e.UserState;
        }

    }



}
