/*
 * Event handlers for a WPF user control that talks to a module through msaManager over I2C. They
 * write a four-byte password to addresses 122–125, program identity and link-length fields into
 * pages 0 and 1, read module memory back into DataTables shown in grids, save and load those
 * tables as CSV, and set noise-injection amplitude and frequency. Before touching the upper half
 * (addresses 128–255), the handlers write a page number to address 127. Three checkboxes share the
 * isSequentialWrite flag, which decides how the password handlers send their bytes.
 * programmableFields holds the values written by the programming handler, including the multiplier
 * bits set by the two combo handlers. Most handlers first check IsConnected and raise Disconnected
 * if the link is down; many wrap their bus traffic in PauseMonitor/ResumeMonitor.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using WinForms = System.Windows.Forms;
using System.IO;
using System.Windows.Threading;
using System.Threading;

namespace QUAREDEX.User_Controls
{
    /// <summary>
    /// Interaction logic for UC_OSFPXD.xaml
    /// </summary>
    public partial class UC_OSFPXD : UserControl
    {
        /// <summary>
        /// Saves every row of msaTableMultiRWAdv to a CSV file the user picks. The file starts with
        /// a three-line preamble: timestamp, title and column header.
        /// </summary>
        private void b_SaveMultiByte2_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.SaveFileDialog saveFileDialog1 = new Microsoft.Win32.SaveFileDialog();
            saveFileDialog1.DefaultExt = ".csv";
            saveFileDialog1.Filter = "Comma Separated Values (.csv)|*.csv";

            // ShowDialog returns a nullable bool; only an explicit true, meaning the user
            // confirmed a name, writes anything.
            if (saveFileDialog1.ShowDialog() == true)
            {
                // Any ".csv" inside the chosen name is stripped and then appended once.
                // Create truncates an existing file, so no old lines remain at the end.
                fMultiByte2 = new FileStream(saveFileDialog1.FileName.Replace(".csv", "") + ".csv", FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
                // Encoding.ASCII writes any character above 0x7F as '?', so ASCII-column entries
                // made from bytes 0x80–0xFF do not survive the save.
                sMultiByte2 = new StreamWriter(fMultiByte2, Encoding.ASCII);

                // DateTime.Now is written in the current culture's format, so this first line
                // differs from machine to machine.
                sMultiByte2.WriteLine(DateTime.Now);
                sMultiByte2.WriteLine("OSFP host: MultiByte Reading");
                // Together with the two lines above, this makes the same three-line preamble
                // length that b_LoadMSA10h_Click skips before reading data.
                sMultiByte2.WriteLine("Address, Hex, Binary, ASCII");

                // Stream Multi-Byte Reading results for saving
                for (int i = 0; i < msaTableMultiRWAdv.Rows.Count; i++)
                {
                    // Each row gives four columns, taken from table columns 0 to 3 in order and
                    // formatted with their own ToString.
                    sMultiByte2.WriteLine(string.Format("{0},{1},{2},{3}",
                        msaTableMultiRWAdv.Rows[i][0],
                        msaTableMultiRWAdv.Rows[i][1],
                        msaTableMultiRWAdv.Rows[i][2],
                        msaTableMultiRWAdv.Rows[i][3]));
                }

                // Close the output StreamWriter reference
                sMultiByte2.Flush();
                // Closing the StreamWriter also closes the underlying fMultiByte2 stream.
                sMultiByte2.Close();
            }
        }

        /// <summary>
        /// Keeps the three sequential-write checkboxes and the shared isSequentialWrite flag in
        /// step, whichever checkbox was clicked.
        /// </summary>
        private void chb_sequWriteMultiAdv_Click(object sender, RoutedEventArgs e)
        {
            CheckBox cb = sender as CheckBox;

            isSequentialWrite = cb.IsChecked.Value;

            // All three checkboxes are assigned, including the sender, so every tab shows the same
            // mode that the password handlers will read.
            chb_sequWrite.IsChecked = isSequentialWrite;
            chb_sequWriteMulti.IsChecked = isSequentialWrite;
            chb_sequWriteMultiAdv.IsChecked = isSequentialWrite;
        }

        /// <summary>
        /// Turns the combo's selected index into multiplier bits 7 and 6. For example, index 2
        /// shifted left by 6 gives 0x80 and index 3 gives 0xC0. A cleared selection (-1) gives -64,
        /// which the byte cast turns into 0xC0.
        /// </summary>
        private void cb_multiplierSMF_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox comboBox = sender as ComboBox;
            int multiplier = comboBox.SelectedIndex << 6;
            // The target field is chosen by the sender's Name, so this handler serves either
            // combo. A combo with any other name changes nothing.
            switch (comboBox.Name)
            {
                case "cb_multiplierCopper":
                    programmableFields.copperMultiplier = (byte)multiplier;
                    break;
                case "cb_multiplierSMF":
                    programmableFields.SMFMultiplier = (byte)multiplier;
                    break;
            }
        }

        /// <summary>
        /// Same logic as the SMF handler. Because both dispatch on the sender's Name, either
        /// handler gives the same result for either combo.
        /// </summary>
        private void cb_multiplierCopper_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox comboBox = sender as ComboBox;
            int multiplier = comboBox.SelectedIndex << 6;
            switch (comboBox.Name)
            {
                case "cb_multiplierCopper":
                    programmableFields.copperMultiplier = (byte)multiplier;
                    break;
                case "cb_multiplierSMF":
                    programmableFields.SMFMultiplier = (byte)multiplier;
                    break;
            }
        }

        /// <summary>
        /// Unlocks the module by writing four hex bytes from one of two text-box groups to
        /// addresses 122–125. It uses one sequential write or four single writes, depending on
        /// isSequentialWrite.
        /// </summary>
        private void btn_enterPassword_Click(object sender, RoutedEventArgs e)
        {
            // If the link is down, the handler raises Disconnected and returns before reading any
            // text box.
            if (!msaManager.IsConnected())
            {
                Disconnected?.Invoke();
                return;
            }

            Button button = sender as Button;
            bool isSucceeded;

            // The sequential path sends all four bytes in one transfer. The other path writes them
            // one address at a time.
            if (isSequentialWrite)
            {

                byte passwordLSB, passwordBB2SB, passwordBB2MSB, passwordMSB;

                // The LS text boxes are used when the sender is the second group's button. Any
                // other button uses the plain password boxes.
                if (button.Name == "btn_enterPassword_LS")
                {
                    // The non-short-circuit '|' evaluates all four comparisons. Only empty text is
                    // caught here; whitespace or non-hex text reaches byte.Parse.
                    if (tb_passByte1LS.Text == "" | tb_passByte2LS.Text == "" | tb_passByte3LS.Text == "" | tb_passByte4LS.Text == "")
                    {
                        System.Windows.MessageBox.Show("One of the password fields is empty.");
                        return;
                    }

                    // NumberStyles.HexNumber accepts one or two hex digits, such as "7F". A "0x"
                    // prefix is a FormatException, and "100" exceeds a byte and throws
                    // OverflowException.
                    passwordLSB = byte.Parse(tb_passByte1LS.Text, NumberStyles.HexNumber);
                    passwordBB2SB = byte.Parse(tb_passByte2LS.Text, NumberStyles.HexNumber);
                    passwordBB2MSB = byte.Parse(tb_passByte3LS.Text, NumberStyles.HexNumber);
                    passwordMSB = byte.Parse(tb_passByte4LS.Text, NumberStyles.HexNumber);
                }

                else
                {
                    if (tb_passByte1.Text == "" | tb_passByte2.Text == "" | tb_passByte3.Text == "" | tb_passByte4.Text == "")
                    {
                        System.Windows.MessageBox.Show("One of the password fields is empty.");
                        return;
                    }
                    passwordLSB = byte.Parse(tb_passByte1.Text, NumberStyles.HexNumber);
                    passwordBB2SB = byte.Parse(tb_passByte2.Text, NumberStyles.HexNumber);
                    passwordBB2MSB = byte.Parse(tb_passByte3.Text, NumberStyles.HexNumber);
                    passwordMSB = byte.Parse(tb_passByte4.Text, NumberStyles.HexNumber);
                }

                // Byte order matches the single-write path: the first text box goes first, to 122,
                // and the fourth goes last, to 125.
                byte[] data = new byte[4];
                data[0] = passwordLSB;
                data[1] = passwordBB2SB;
                data[2] = passwordBB2MSB;
                data[3] = passwordMSB;

                // The monitor is paused only around the bus transfer, after parsing, so an input
                // error does not touch monitoring on this path.
                PauseMonitor();
                isSucceeded = msaManager.I2CSequentialWrite(122, data);
                ResumeMonitor();
            }

            else
            {
                byte tempValue;

                if (button.Name == "btn_enterPassword_LS")
                {
                    if (tb_passByte1LS.Text == "" | tb_passByte2LS.Text == "" | tb_passByte3LS.Text == "" | tb_passByte4LS.Text == "")
                    {
                        System.Windows.MessageBox.Show("One of the password fields is empty.");
                        return;
                    }

                    // Polling is paused so monitor traffic does not interleave with the four
                    // single-byte writes. If a parse throws midway, the monitor is resumed and
                    // the remaining bytes are not written.
                    PauseMonitor();
                    try
                    {
                        tempValue = byte.Parse(tb_passByte1LS.Text, NumberStyles.HexNumber);
                        // The bool '&=' does not short-circuit, so all four writes are attempted
                        // even after one fails. isSucceeded stays true only if every write
                        // returned true.
                        isSucceeded = msaManager.I2CWrite(122, tempValue);
                        tempValue = byte.Parse(tb_passByte2LS.Text, NumberStyles.HexNumber);
                        isSucceeded &= msaManager.I2CWrite(123, tempValue);
                        tempValue = byte.Parse(tb_passByte3LS.Text, NumberStyles.HexNumber);
                        isSucceeded &= msaManager.I2CWrite(124, tempValue);
                        tempValue = byte.Parse(tb_passByte4LS.Text, NumberStyles.HexNumber);
                        isSucceeded &= msaManager.I2CWrite(125, tempValue);
                    }
                    catch (FormatException)
                    {
                        System.Windows.MessageBox.Show("One of the password fields is not a valid hex byte.");
                        return;
                    }
                    catch (OverflowException)
                    {
                        System.Windows.MessageBox.Show("One of the password fields is not a valid hex byte.");
                        return;
                    }
                    finally
                    {
                        ResumeMonitor();
                    }
                }

                else
                {
                    if (tb_passByte1.Text == "" | tb_passByte2.Text == "" | tb_passByte3.Text == "" | tb_passByte4.Text == "")
                    {
                        System.Windows.MessageBox.Show("One of the password fields is empty.");
                        return;
                    }

                    PauseMonitor();
                    try
                    {
                        tempValue = byte.Parse(tb_passByte1.Text, NumberStyles.HexNumber);
                        isSucceeded = msaManager.I2CWrite(122, tempValue);
                        tempValue = byte.Parse(tb_passByte2.Text, NumberStyles.HexNumber);
                        isSucceeded &= msaManager.I2CWrite(123, tempValue);
                        tempValue = byte.Parse(tb_passByte3.Text, NumberStyles.HexNumber);
                        isSucceeded &= msaManager.I2CWrite(124, tempValue);
                        tempValue = byte.Parse(tb_passByte4.Text, NumberStyles.HexNumber);
                        isSucceeded &= msaManager.I2CWrite(125, tempValue);
                    }
                    catch (FormatException)
                    {
                        System.Windows.MessageBox.Show("One of the password fields is not a valid hex byte.");
                        return;
                    }
                    catch (OverflowException)
                    {
                        System.Windows.MessageBox.Show("One of the password fields is not a valid hex byte.");
                        return;
                    }
                    finally
                    {
                        ResumeMonitor();
                    }
                }
            }

            // isPasswordUnlocked reflects only whether the writes reported success. Nothing is
            // read back to confirm that the module accepted the password.
            isPasswordUnlocked = isSucceeded;

            System.Windows.MessageBox.Show(isSucceeded ? "Password was successfully written." : "Could not write password to module.");
        }

        /// <summary>
        /// Programs the identity fields on page 0 and the link-length bytes on page 1, sleeping
        /// between writes. After each failed field group it asks whether to continue.
        /// </summary>
        private void btn_programModule_Click(object sender, RoutedEventArgs e)
        {
            if (!msaManager.IsConnected())
            {
                Disconnected?.Invoke();
                return;
            }

            if (!msaManager.IsModulePresent())
            {
                System.Windows.MessageBox.Show("No module was found. Insert module to continue.");
                return;
            }

            // Programming needs both checksum boxes filled in first. Only emptiness is checked,
            // not what they contain.
            if (tb_CalculatedCheckSumPage00_prg.Text == "" | tb_CalculatedCheckSumPage01_prg.Text == "")
            {
                System.Windows.MessageBox.Show("Checksum must be calculated before Module programming.", "Error", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }

            // The wait cursor stays until the end, and every early return after this point resets
            // it to Arrow.
            this.Cursor = System.Windows.Input.Cursors.Wait;
            // Selects page 0 before the identity fields. The result of this write also seeds the
            // success flag for the vendor name.
            bool isSuccessfullyWritten = msaManager.I2CWrite(127, 0);
            bool wasCanceled = false;
            // Each pause is 5 ms plus the entered delay; for example, "10" gives 15 ms per sleep.
            // The page-0 write has already happened even if the delay text turns out to be
            // invalid.
            int additionalDelay = 5;

            try
            {
                additionalDelay += Int32.Parse(tb_programmingDelay.Text);
            }
            catch (Exception)
            {
                this.Cursor = System.Windows.Input.Cursors.Arrow;
                System.Windows.MessageBox.Show("Please enter a valid delay.");
                return;
            }

            // Vendor name bytes go to 129 + i. Unlike the later groups, this loop sleeps before
            // each write.
            for (int i = 0; i < programmableFields.VendorName.Length; i++)
            {
                Thread.Sleep(additionalDelay);
                isSuccessfullyWritten &= msaManager.I2CWrite((byte)(129 + i), programmableFields.VendorName[i]);
            }

            // Each failure prompt works the same way. "No" restores the cursor and stops with the
            // remaining fields unwritten. "Yes" continues but sets wasCanceled, so the final
            // message reports an incomplete programming.
            if (!isSuccessfullyWritten)
            {
                wasCanceled = true;
                if (System.Windows.MessageBox.Show("An error occurred while setting the Vendor Name. Continue anyway?", "Error", MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.No)
                {
                    this.Cursor = System.Windows.Input.Cursors.Arrow;
                    return;
                }
            }
            else
            {
                // This extra pause runs only when the vendor name succeeded; after a confirmed
                // failure the OUI writes start at once.
                Thread.Sleep(additionalDelay);
            }

            // OUI bytes go to 145 + i, with a pause after each write.
            for (int i = 0; i < programmableFields.OUI.Length; i++)
            {
                isSuccessfullyWritten &= msaManager.I2CWrite((byte)(145 + i), programmableFields.OUI[i]);
                Thread.Sleep(additionalDelay);
            }

            // The flag is combined with '&=', so a failure the user chose to skip stays false.
            // Each later group then prompts again, until the copper-length write reassigns the
            // flag.
            if (!isSuccessfullyWritten)
            {
                wasCanceled = true;
                if (System.Windows.MessageBox.Show("An error occurred while setting the Vendor OUI. Continue anyway?", "Error", MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.No)
                {
                    this.Cursor = System.Windows.Input.Cursors.Arrow;
                    return;
                }
            }

            // Part-number bytes start at 148.
            for (int i = 0; i < programmableFields.PN.Length; i++)
            {
                isSuccessfullyWritten &= msaManager.I2CWrite((byte)(148 + i), programmableFields.PN[i]);
                Thread.Sleep(additionalDelay);
            }

            if (!isSuccessfullyWritten)
            {
                wasCanceled = true;
                if (System.Windows.MessageBox.Show("An error occurred while setting the Vendor PN. Continue anyway?", "Error", MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.No)
                {
                    this.Cursor = System.Windows.Input.Cursors.Arrow;
                    return;
                }
            }

            // Revision bytes start at 164.
            for (int i = 0; i < programmableFields.Rev.Length; i++)
            {
                isSuccessfullyWritten &= msaManager.I2CWrite((byte)(164 + i), programmableFields.Rev[i]);
                Thread.Sleep(additionalDelay);
            }

            if (!isSuccessfullyWritten)
            {
                wasCanceled = true;
                if (System.Windows.MessageBox.Show("An error occurred while setting the Vendor Revision Number. Continue anyway?", "Error", MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.No)
                {
                    this.Cursor = System.Windows.Input.Cursors.Arrow;
                    return;
                }
            }

            // Serial-number bytes start at 166.
            for (int i = 0; i < programmableFields.SN.Length; i++)
            {
                isSuccessfullyWritten &= msaManager.I2CWrite((byte)(166 + i), programmableFields.SN[i]);
                Thread.Sleep(additionalDelay);
            }

            if (!isSuccessfullyWritten)
            {
                wasCanceled = true;
                if (System.Windows.MessageBox.Show("An error occurred while setting the Vendor Serial Number. Continue anyway?", "Error", MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.No)
                {
                    this.Cursor = System.Windows.Input.Cursors.Arrow;
                    return;
                }
            }

            // Date-code bytes start at 182.
            for (int i = 0; i < programmableFields.DateCode.Length; i++)
            {
                isSuccessfullyWritten &= msaManager.I2CWrite((byte)(182 + i), programmableFields.DateCode[i]);
                Thread.Sleep(additionalDelay);
            }

            if (!isSuccessfullyWritten)
            {
                wasCanceled = true;
                if (System.Windows.MessageBox.Show("An error occurred while setting Date Code. Continue anyway?", "Error", MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.No)
                {
                    this.Cursor = System.Windows.Input.Cursors.Arrow;
                    return;
                }
            }

            // Lot-code bytes start at 188.
            for (int i = 0; i < programmableFields.Lot.Length; i++)
            {
                isSuccessfullyWritten &= msaManager.I2CWrite((byte)(188 + i), programmableFields.Lot[i]);
                Thread.Sleep(additionalDelay);
            }

            if (!isSuccessfullyWritten)
            {
                wasCanceled = true;
                if (System.Windows.MessageBox.Show("An error occurred while setting Lot Code. Continue anyway?", "Error", MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.No)
                {
                    this.Cursor = System.Windows.Input.Cursors.Arrow;
                    return;
                }
            }

            // Plain assignment, not '&=', so from here on success is judged from this write
            // onward. Earlier skipped failures are remembered only through wasCanceled.
            isSuccessfullyWritten = msaManager.I2CWrite(202, programmableFields.copperLength);
            Thread.Sleep(additionalDelay);

            if (!isSuccessfullyWritten)
            {
                wasCanceled = true;
                if (System.Windows.MessageBox.Show("An error occurred while setting Copper Length. Continue anyway?", "Error", MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.No)
                {
                    this.Cursor = System.Windows.Input.Cursors.Arrow;
                    return;
                }
            }

            // Switches to page 1 for the remaining bytes. The page-select result starts the flag
            // that the SMF write is combined with.
            isSuccessfullyWritten = msaManager.I2CWrite(127, 1);
            // The SMF value on page 1 at 132 is a single byte. It holds the multiplier in bits 7–6
            // and the length in bits 5–0, the same layout readEEPROMProgramming decodes.
            isSuccessfullyWritten &= msaManager.I2CWrite(132, programmableFields.SingleModeFiberLength);
            Thread.Sleep(additionalDelay);

            if (!isSuccessfullyWritten)
            {
                wasCanceled = true;
                if (System.Windows.MessageBox.Show("An error occurred while setting Single Mode Fiber Length. Continue anyway?", "Error", MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.No)
                {
                    this.Cursor = System.Windows.Input.Cursors.Arrow;
                    return;
                }
            }

            // OM5, OM4, OM3 and OM2 follow at 133 to 136 on page 1, each followed by a pause and
            // its own failure prompt.
            isSuccessfullyWritten &= msaManager.I2CWrite(133, programmableFields.OM5);
            Thread.Sleep(additionalDelay);

            if (!isSuccessfullyWritten)
            {
                wasCanceled = true;
                if (System.Windows.MessageBox.Show("An error occurred while setting OM5 Link Length. Continue anyway?", "Error", MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.No)
                {
                    this.Cursor = System.Windows.Input.Cursors.Arrow;
                    return;
                }
            }

            isSuccessfullyWritten &= msaManager.I2CWrite(134, programmableFields.OM4);
            Thread.Sleep(additionalDelay);

            if (!isSuccessfullyWritten)
            {
                wasCanceled = true;
                if (System.Windows.MessageBox.Show("An error occurred while setting OM4 Link Length. Continue anyway?", "Error", MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.No)
                {
                    this.Cursor = System.Windows.Input.Cursors.Arrow;
                    return;
                }
            }

            isSuccessfullyWritten &= msaManager.I2CWrite(135, programmableFields.OM3);
            Thread.Sleep(additionalDelay);

            if (!isSuccessfullyWritten)
            {
                wasCanceled = true;
                if (System.Windows.MessageBox.Show("An error occurred while setting OM3 Link Length. Continue anyway?", "Error", MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.No)
                {
                    this.Cursor = System.Windows.Input.Cursors.Arrow;
                    return;
                }
            }

            isSuccessfullyWritten &= msaManager.I2CWrite(136, programmableFields.OM2);
            Thread.Sleep(additionalDelay);

            if (!isSuccessfullyWritten)
            {
                wasCanceled = true;
                if (System.Windows.MessageBox.Show("An error occurred while setting OM2 Link Length. Continue anyway?", "Error", MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.No)
                {
                    this.Cursor = System.Windows.Input.Cursors.Arrow;
                    return;
                }
            }

            // wasCanceled is set only when a failure prompt was answered "Yes"; a "No" answer has
            // already returned.
            System.Windows.MessageBox.Show(wasCanceled ? "Module was not completely programmed." : "Module successfully programmed!");
            this.Cursor = System.Windows.Input.Cursors.Arrow;
        }

        /// <summary>
        /// Reads 640 bytes, the lower page plus upper pages 0–3, into msaTable, shows a copy in
        /// msaGrid_prg, and then decodes the programming fields from the module.
        /// </summary>
        private void btn_refreshPage_Click(object sender, RoutedEventArgs e)
        {
            if (!msaManager.IsConnected())
            {
                Disconnected?.Invoke();
                return;
            }

            if (!msaManager.IsModulePresent())
            {
                System.Windows.MessageBox.Show("No module was found. Insert module to continue.");
                return;
            }

            // The CMIS version only chooses the block size: 32 bytes per I2CRead below version 5,
            // and 8 bytes otherwise. Both loops fill the same 640 rows.
            if (App.CMISVERSION < 5)
            {
                for (int j = 0; j < 640; j += 32)
                {
                    // A new page is selected at each 128-row boundary: row 128 selects page 0, 256
                    // page 1, 384 page 2 and 512 page 3.
                    if (j % 128 == 0 && j != 0)
                    {
                        msaManager.I2CWrite(127, (byte)((j / 128 - 1)));
                    }

                    byte[] bytes = new byte[32];
                    // Rows below 128 read the lower half directly. Later rows map to the upper
                    // half of the selected page; for example, j = 288 reads address 160 after page
                    // 1 was selected at 256.
                    bytes = msaManager.I2CRead((byte)(j < 128 ? j : j % 128 + 128));

                    for (int i = 0; i < 32; i++)
                    {
                        // Each row stores the byte three ways: two-digit upper-case hex in column
                        // 1, its integer value in column 2, and the character with that code in
                        // column 3.
                        msaTable.Rows[j + i][1] = bytes[i].ToString("X2");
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
                        msaManager.I2CWrite(127, (byte)((j / 128 - 1)));
                    }

                    byte[] bytes = new byte[8];
                    bytes = msaManager.I2CRead((byte)(j < 128 ? j : j % 128 + 128));

                    for (int i = 0; i < 8; i++)
                    {
                        msaTable.Rows[j + i][1] = bytes[i].ToString("X2");
                        msaTable.Rows[j + i][2] = int.Parse(msaTable.Rows[j + i][1].ToString(), System.Globalization.NumberStyles.HexNumber);
                        msaTable.Rows[j + i][3] = Convert.ToChar(int.Parse(msaTable.Rows[j + i][1].ToString(), System.Globalization.NumberStyles.HexNumber));
                    }
                }
            }

            // The grid is bound to a copy, so later changes to msaTable appear only after the next
            // refresh.
            msaGrid_prg.DataSource = msaTable.Copy();

            // Page 3 is still selected from the loop; readEEPROMProgramming selects the pages it
            // needs for its raw reads.
            readEEPROMProgramming();
        }

        /// <summary>
        /// Fills the programming tab from the module. It shows the ASCII identity fields and the
        /// OUI, then reads the copper byte and page-0 checksum after selecting page 0. After
        /// selecting page 1 it reads the SMF, OM5–OM2 and checksum bytes.
        /// </summary>
        private void readEEPROMProgramming()
        {
            int value = 0;

            byte[] data = new byte[1];

            // The connection is checked only after the locals are set up. Returning here leaves
            // every text box as it was.
            if (!msaManager.IsConnected())
            {
                Disconnected?.Invoke();
                return;
            }

            // Read Vendor Name

            tb_VendorName_prg.Text = msaManager.AscciiDisplay(129, 16, 0);

            // Read Vendor OUI

            tb_VendorOUI_prg.Text = msaManager.vendorOUI();

            // Read Vendor Part Number

            tb_VendorPartNumber_prg.Text = msaManager.AscciiDisplay(148, 16, 0);

            // Read Vendor Revision Number

            tb_VendorRevision_prg.Text = msaManager.AscciiDisplay(164, 2, 0);

            // Read Vendor Serial Number

            tb_VendorSerialNumber_prg.Text = msaManager.AscciiDisplay(166, 16, 0);

            // Read Vendor Date Code

            tb_VendorDateCode_prg.Text = msaManager.AscciiDisplay(182, 6, 0);

            // Read Vendor Lot Code

            tb_VendorLOTCode_prg.Text = msaManager.AscciiDisplay(188, 2, 0);

            // Read Page 00 - CheckSum

            msaManager.I2CWrite(127, 0);
            // Only the first returned byte, the page-0 checksum at 222, is used.
            data = msaManager.I2CRead(222);
            tb_StoredCheckSumPage00_prg.Text = data[0].ToString("X2");

            double realValue = 0;

            // Read Copper Attenuation

            value = msaManager.ReadAddress(202, 0);

            // Bits 7 and 6 of the copper byte choose the combo index: 00→0, 01→1, 10→2 and 11→3.
            // For example, 0x85 is 1000 0101, which gives index 2.
            if (!msaManager.IsBitSet(value, BITS.BIT7) && !msaManager.IsBitSet(value, BITS.BIT6))
            {
                cb_multiplierCopper.SelectedIndex = 0;
            }
            else if (!msaManager.IsBitSet(value, BITS.BIT7) && msaManager.IsBitSet(value, BITS.BIT6))
            {
                cb_multiplierCopper.SelectedIndex = 1;
            }
            else if (msaManager.IsBitSet(value, BITS.BIT7) && !msaManager.IsBitSet(value, BITS.BIT6))
            {
                cb_multiplierCopper.SelectedIndex = 2;
            }
            else
            {
                cb_multiplierCopper.SelectedIndex = 3;
            }

            // Masking with 0x3F keeps the 6-bit length, 0–63; 0x85 yields 5. Going through
            // double.Parse gives back the same whole number.
            value = value & 0x3f;
            realValue = double.Parse(value.ToString());

            tb_Copper_prg.Text = realValue.ToString();


            // Read Page 01 - Checksum, SMF Attenuation, OM5 Length, OM4 Length, OM3 Length, OM2 Length

            msaManager.I2CWrite(127, 1);

            // Read SMF Attenuation

            value = msaManager.ReadAddress(132, 0);

            // For SMF only the patterns 00 and 01 are mapped. With bit 7 set, the combo keeps its
            // previous selection, but the low six bits are still shown.
            if (!msaManager.IsBitSet(value, BITS.BIT7) && !msaManager.IsBitSet(value, BITS.BIT6))
            {
                cb_multiplierSMF.SelectedIndex = 0;
            }
            else if (!msaManager.IsBitSet(value, BITS.BIT7) && msaManager.IsBitSet(value, BITS.BIT6))
            {
                cb_multiplierSMF.SelectedIndex = 1;
            }

            value = value & 0x3f;
            realValue = double.Parse(value.ToString());

            tb_SingleModeFiber_prg.Text = realValue.ToString();

            // Read OM5MultiModeFiber

            value = msaManager.ReadAddress(133, 0) * 2;
            // The raw byte is doubled for display, so 50 shows as 100. OM4 and OM3 are doubled the
            // same way, while OM2 is shown unscaled.
            tTb_OM5MultiModeFiber_prg.Text = value.ToString();

            // Read OM4MultiModeFiber

            value = msaManager.ReadAddress(134, 0) * 2;
            tb_OM4MultiModeFiber_prg.Text = value.ToString();

            // Read OM3MultiModeFiber

            value = msaManager.ReadAddress(135, 0) * 2;
            tb_OM3MultiModeFiber_prg.Text = value.ToString();

            // Read OM2MultiModeFiber

            value = msaManager.ReadAddress(136, 0);
            tb_OM2MultiModeFiber_prg.Text = value.ToString();

            // Read Checksum

            data = msaManager.I2CRead(255);
            // The page-1 checksum at 255 is read while page 1 is still selected from the SMF step.
            tb_StoredCheckSumPage01_prg.Text = data[0].ToString("X2");
        }
        private void tb_passByte1LS_TextChanged(object sender, TextChangedEventArgs e)
        {

        }

        /// <summary>
        /// Follows the same steps as btn_enterPassword_Click. The text-box group is again chosen by
        /// the sender's Name, so any button other than btn_enterPassword_LS uses the plain password
        /// boxes.
        /// </summary>
        private void btn_enterPassword_LS_Click(object sender, RoutedEventArgs e)
        {
            if (!msaManager.IsConnected())
            {
                Disconnected?.Invoke();
                return;
            }

            Button button = sender as Button;
            bool isSucceeded;

            // isSequentialWrite is the flag shared with the three sequential-write checkboxes.
            if (isSequentialWrite)
            {

                byte passwordLSB, passwordBB2SB, passwordBB2MSB, passwordMSB;

                if (button.Name == "btn_enterPassword_LS")
                {
                    if (tb_passByte1LS.Text == "" | tb_passByte2LS.Text == "" | tb_passByte3LS.Text == "" | tb_passByte4LS.Text == "")
                    {
                        System.Windows.MessageBox.Show("One of the password fields is empty.");
                        return;
                    }

                    passwordLSB = byte.Parse(tb_passByte1LS.Text, NumberStyles.HexNumber);
                    passwordBB2SB = byte.Parse(tb_passByte2LS.Text, NumberStyles.HexNumber);
                    passwordBB2MSB = byte.Parse(tb_passByte3LS.Text, NumberStyles.HexNumber);
                    passwordMSB = byte.Parse(tb_passByte4LS.Text, NumberStyles.HexNumber);
                }

                else
                {
                    if (tb_passByte1.Text == "" | tb_passByte2.Text == "" | tb_passByte3.Text == "" | tb_passByte4.Text == "")
                    {
                        System.Windows.MessageBox.Show("One of the password fields is empty.");
                        return;
                    }
                    passwordLSB = byte.Parse(tb_passByte1.Text, NumberStyles.HexNumber);
                    passwordBB2SB = byte.Parse(tb_passByte2.Text, NumberStyles.HexNumber);
                    passwordBB2MSB = byte.Parse(tb_passByte3.Text, NumberStyles.HexNumber);
                    passwordMSB = byte.Parse(tb_passByte4.Text, NumberStyles.HexNumber);
                }

                byte[] data = new byte[4];
                data[0] = passwordLSB;
                data[1] = passwordBB2SB;
                data[2] = passwordBB2MSB;
                data[3] = passwordMSB;

                PauseMonitor();
                // Start address 122 and byte order are the same as the single-byte path below.
                isSucceeded = msaManager.I2CSequentialWrite(122, data);
                ResumeMonitor();
            }

            else
            {
                byte tempValue;

                if (button.Name == "btn_enterPassword_LS")
                {
                    if (tb_passByte1LS.Text == "" | tb_passByte2LS.Text == "" | tb_passByte3LS.Text == "" | tb_passByte4LS.Text == "")
                    {
                        System.Windows.MessageBox.Show("One of the password fields is empty.");
                        return;
                    }

                    PauseMonitor();
                    try
                    {
                        tempValue = byte.Parse(tb_passByte1LS.Text, NumberStyles.HexNumber);
                        // Each write is attempted even after a failure, because '&=' on bools
                        // evaluates both sides.
                        isSucceeded = msaManager.I2CWrite(122, tempValue);
                        tempValue = byte.Parse(tb_passByte2LS.Text, NumberStyles.HexNumber);
                        isSucceeded &= msaManager.I2CWrite(123, tempValue);
                        tempValue = byte.Parse(tb_passByte3LS.Text, NumberStyles.HexNumber);
                        isSucceeded &= msaManager.I2CWrite(124, tempValue);
                        tempValue = byte.Parse(tb_passByte4LS.Text, NumberStyles.HexNumber);
                        isSucceeded &= msaManager.I2CWrite(125, tempValue);
                    }
                    catch (FormatException)
                    {
                        System.Windows.MessageBox.Show("One of the password fields is not a valid hex byte.");
                        return;
                    }
                    catch (OverflowException)
                    {
                        System.Windows.MessageBox.Show("One of the password fields is not a valid hex byte.");
                        return;
                    }
                    finally
                    {
                        ResumeMonitor();
                    }
                }

                else
                {
                    if (tb_passByte1.Text == "" | tb_passByte2.Text == "" | tb_passByte3.Text == "" | tb_passByte4.Text == "")
                    {
                        System.Windows.MessageBox.Show("One of the password fields is empty.");
                        return;
                    }

                    PauseMonitor();
                    try
                    {
                        tempValue = byte.Parse(tb_passByte1.Text, NumberStyles.HexNumber);
                        isSucceeded = msaManager.I2CWrite(122, tempValue);
                        tempValue = byte.Parse(tb_passByte2.Text, NumberStyles.HexNumber);
                        isSucceeded &= msaManager.I2CWrite(123, tempValue);
                        tempValue = byte.Parse(tb_passByte3.Text, NumberStyles.HexNumber);
                        isSucceeded &= msaManager.I2CWrite(124, tempValue);
                        tempValue = byte.Parse(tb_passByte4.Text, NumberStyles.HexNumber);
                        isSucceeded &= msaManager.I2CWrite(125, tempValue);
                    }
                    catch (FormatException)
                    {
                        System.Windows.MessageBox.Show("One of the password fields is not a valid hex byte.");
                        return;
                    }
                    catch (OverflowException)
                    {
                        System.Windows.MessageBox.Show("One of the password fields is not a valid hex byte.");
                        return;
                    }
                    finally
                    {
                        ResumeMonitor();
                    }
                }
            }

            // The unlock state records only the reported write result, as in the other password
            // handler.
            isPasswordUnlocked = isSucceeded;

            System.Windows.MessageBox.Show(isSucceeded ? "Password was successfully written." : "Could not write password to module.");
        }

        /// <summary>
        /// Sets the read-only selection checkbox, column 5, on the first 640 grid rows, and keeps
        /// RowisChecked in step row by row.
        /// </summary>
        private void chb_selectAllRO_Click(object sender, RoutedEventArgs e)
        {
            this.Cursor = System.Windows.Input.Cursors.Wait;

            for (int i = 0; i < 640; i++)
            {
                msaGrid[5, i].Value = chb_selectAllRO.IsChecked;
                RowisChecked[i] = (bool)chb_selectAllRO.IsChecked;
            }

            this.Cursor = System.Windows.Input.Cursors.Arrow;
        }

        /// <summary>
        /// Same synchronisation as chb_sequWriteMultiAdv_Click: all three checkboxes and
        /// isSequentialWrite end up equal.
        /// </summary>
        private void chb_sequWrite_Click(object sender, RoutedEventArgs e)
        {
            CheckBox cb = sender as CheckBox;

            isSequentialWrite = cb.IsChecked.Value;

            chb_sequWrite.IsChecked = isSequentialWrite;
            chb_sequWriteMulti.IsChecked = isSequentialWrite;
            chb_sequWriteMultiAdv.IsChecked = isSequentialWrite;
        }

        private void ampVal1_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
        }

        private void ampVal1_PreviewMouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
        }

        /// <summary>
        /// Applies noise frequency and amplitude from the two text boxes, with the monitor paused;
        /// the finally block always resumes it.
        /// </summary>
        private void Button_Click_5(object sender, RoutedEventArgs e)
        {
            PauseMonitor();

            try
            {
                // Convert throws on text that is not a number, and nothing is then applied. The
                // cast to byte keeps only the low 8 bits of the integer part, so 300 becomes 44.
                var amp_mV = Convert.ToDouble(ampVal.Text);

                // The frequency must lie between 0 and 12,500,000 inclusive. Outside that range
                // neither setting is sent, and no message is shown.
                int freq = Convert.ToInt32(ampVal_Copy.Text);
                if (freq >= 0 && freq <= 12500000)
                {
                    msaManager.Set_VCC_Noise_frequency(freq);
                    msaManager.Set_Noise_Amplitude((byte)amp_mV);
                }
            }
            catch (FormatException)
            {
                System.Windows.MessageBox.Show("Please enter a valid amplitude and frequency.");
            }
            catch (OverflowException)
            {
                System.Windows.MessageBox.Show("Please enter a valid amplitude and frequency.");
            }
            finally
            {
                ResumeMonitor();
            }
        }

        /// <summary>
        /// Sets the amplitude to zero first and then the frequency, and resets the slider and
        /// frequency box to match. The amplitude text box is not changed here.
        /// </summary>
        private void btn_reset_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.Set_Noise_Amplitude(0);
            msaManager.Set_VCC_Noise_frequency(0);
            sld_amp.Value = 0;
            ampVal_Copy.Text = "0";
            ResumeMonitor();
        }

        /// <summary>
        /// Reads the upper halves of pages 16 and 17 into the 256 rows of msaTable2 and shows a
        /// copy in msaGrid2.
        /// </summary>
        private void b_Refresh10h_Click(object sender, RoutedEventArgs e)
        {
            byte[] bytes;
            int addr = 0;

            // If msaManager is null this check does not return, and the handler goes on to use it.
            if (msaManager != null && !msaManager.IsConnected())
            {
                Disconnected?.Invoke();
                return;
            }

            PauseMonitor();

            // As in the page refresh, the CMIS version only sets the block size, 32 or 8 bytes;
            // both loops cover rows 0–255.
            if (App.CMISVERSION < 5)
            {
                for (int a = 0; a < 256; a += 32)
                {
                    // The page is selected again before every block. Rows below 128 come from page
                    // 16 at a + 128, so a = 32 reads address 160. Later rows come from page 17 at
                    // address a, so a = 160 also reads address 160.
                    if (a < 128)
                    {
                        msaManager.I2CWrite(127, 16);
                        addr = a + 128;
                    }
                    else
                    {
                        msaManager.I2CWrite(127, 17);
                        addr = a;
                    }

                    bytes = new byte[32];
                    bytes = msaManager.I2CRead((byte)addr);

                    for (int i = 0; i < 32; i++)
                    {
                        // Row layout matches msaTable: hex text, integer value, then character.
                        msaTable2.Rows[a + i][1] = bytes[i].ToString("X2");
                        msaTable2.Rows[a + i][2] = int.Parse(msaTable2.Rows[a + i][1].ToString(), System.Globalization.NumberStyles.HexNumber);
                        msaTable2.Rows[a + i][3] = Convert.ToChar(int.Parse(msaTable2.Rows[a + i][1].ToString(), System.Globalization.NumberStyles.HexNumber));
                    }
                }
            }
            else
            {
                for (int a = 0; a < 256; a += 8)
                {
                    if (a < 128)
                    {
                        msaManager.I2CWrite(127, 16);
                        addr = a + 128;
                    }
                    else
                    {
                        msaManager.I2CWrite(127, 17);
                        addr = a;
                    }

                    bytes = new byte[8];
                    bytes = msaManager.I2CRead((byte)addr);

                    for (int i = 0; i < 8; i++)
                    {
                        msaTable2.Rows[a + i][1] = bytes[i].ToString("X2");
                        msaTable2.Rows[a + i][2] = int.Parse(msaTable2.Rows[a + i][1].ToString(), System.Globalization.NumberStyles.HexNumber);
                        msaTable2.Rows[a + i][3] = Convert.ToChar(int.Parse(msaTable2.Rows[a + i][1].ToString(), System.Globalization.NumberStyles.HexNumber));
                    }
                }
            }


            // The grid gets a copy before monitoring resumes, so later table edits appear only
            // after another refresh or load.
            msaGrid2.DataSource = msaTable2.Copy();

            ResumeMonitor();
        }

        /// <summary>
        /// Fills rows 0–255 of msaTable2 from a CSV file and shows the result in msaGrid2. Nothing
        /// is written to the module.
        /// </summary>
        private void b_LoadMSA10h_Click(object sender, RoutedEventArgs e)
        {
            //Configure open file dialog box 
            WinForms.OpenFileDialog dlg = new WinForms.OpenFileDialog();

            dlg.Filter = "Comma Separated Values (.csv)|*.csv"; // Filter files by extension

            // Show open file dialog box 
            if (System.Windows.Forms.DialogResult.Cancel == dlg.ShowDialog())
                return;

            // Open document 
            sr = new StreamReader(dlg.FileName);

            string[] line;
            int valu = 0;

            System.Globalization.CultureInfo provider = System.Globalization.CultureInfo.InvariantCulture;

            // The monitor is paused only after the file is chosen and opened, so cancelling the
            // dialog leaves monitoring untouched.
            PauseMonitor();

            try
            {
                // The three preamble lines are skipped without being checked.
                sr.ReadLine();
                sr.ReadLine();
                sr.ReadLine();
                for (int i = 0; i < 256; i++)
                {
                    // Each data line must hold at least two fields. The second field has its first two
                    // characters removed before it is parsed as hex. A file shorter than 3 + 256 lines
                    // makes ReadLine return null and is reported as an invalid file.
                    line = sr.ReadLine().Split(',');
                    msaTable2.Rows[i][1] = line[1].Remove(0, 2);
                    // HexNumber rejects text such as "G1". If a line fails, rows already updated
                    // stay changed in msaTable2, but the grid is not rebound, so it keeps showing
                    // the old copy.
                    if (!int.TryParse(msaTable2.Rows[i][1].ToString(),
                    System.Globalization.NumberStyles.HexNumber, provider, out valu))
                    {
                        System.Windows.MessageBox.Show("Invalid File format.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                        sr.Close();
                        ResumeMonitor();
                        return;
                    }
                    else
                    {
                        // Column 1 keeps the text exactly as read. A value loaded as "3f" stays
                        // lower case, whereas a refresh stores "3F".
                        msaTable2.Rows[i][2] = int.Parse(msaTable2.Rows[i][1].ToString(), System.Globalization.NumberStyles.HexNumber);
                        msaTable2.Rows[i][3] = Convert.ToChar(int.Parse(msaTable2.Rows[i][1].ToString(), System.Globalization.NumberStyles.HexNumber));
                    }
                }
            }
            catch (Exception)
            {
                // This catches the remaining bad-input cases: a missing line, a line without a
                // second field, or a second field shorter than two characters. The reader is
                // closed and the monitor resumed, as on the TryParse failure path.
                sr.Close();
                ResumeMonitor();
                System.Windows.MessageBox.Show("Invalid File format.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // The grid is rebound only after all 256 lines have parsed.
            msaGrid2.DataSource = msaTable2.Copy();
            sr.Close();

            ResumeMonitor();
        }
    }
}
