/*
 * A WPF user control's handlers for a pluggable module: they select a supply power level, load and
 * validate a licence file, check licence status, and send password, query, abort, protection and
 * loopback commands through msaManager. Every exchange with the module is wrapped in PauseMonitor
 * and ResumeMonitor, so the host's monitor loop is held off while a command runs. Most commands
 * run on a BackgroundWorker: the click handler starts it, the worker reads input fields through
 * the Dispatcher, disables the tab control during the call and shows the reply in
 * data_grid_commands. Progress text goes to progress_commands1, except for the module-features
 * worker, which reports to progress_feature1.
 */
using Microsoft.Win32;
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Globalization;
using System.ComponentModel;
using System.Threading;
using System.Windows.Threading;
using System.Reflection;
using QUAREDEX;
using System.IO;
using QUAREDEX.User_Controls;

namespace QUAREDEX.User_Controls
{
    /// <summary>
    /// Interaction logic for UC_OSFPXD.xaml
    /// </summary>
    public partial class UC_OSFPXD : UserControl
    {
        /// <summary>
        /// Maps the clicked radio button's name to a power index for msaManager.SetPower: rb_315 to
        /// 0, rb_33 to 1, rb_345 to 2. A button with any other name sends nothing, but the monitor
        /// is still paused and resumed.
        /// </summary>
        private void rb_vcc315_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RadioButton rb = (RadioButton)sender;

                // The monitor is paused before SetPower so the power change does not overlap the
                // monitor's own traffic to the module.
                PauseMonitor();

                switch (rb.Name)
                {
                    case "rb_315":
                        msaManager.SetPower(0);     //3.15 W
                        break;
                    case "rb_33":
                        msaManager.SetPower(1);     // 3.3 W
                        break;
                    case "rb_345":
                        msaManager.SetPower(2);     // 3.45 W
                        break;
                }

                ResumeMonitor();
            }

            catch (Exception ex)
            {
                // If SetPower throws, the monitor is resumed here before the message is shown, so
                // a failed call does not leave monitoring stopped.
                ResumeMonitor();
                MessageBox.Show(ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }

        }

        private void license_txt_TextChanged(object sender, TextChangedEventArgs e)
        {
            
        }

        /// <summary>
        /// Lets the user pick a .txt file, shows its path in license_txt and loads its raw bytes
        /// into the license field, which validate_license_Click later checks and slices.
        /// </summary>
        private void browse_license_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog op = new OpenFileDialog();
            op.Filter = "Text Files (*.txt)|*.txt";
            // ShowDialog returns a nullable bool, so only an explicit OK counts; a cancel leaves
            // both the path box and the license bytes unchanged.
            if (op.ShowDialog() == true)
            {
                license_txt.Text = op.FileName;
                license = File.ReadAllBytes(op.FileName);

            }
        }

        /// <summary>
        /// Asks the host window to pause its monitor loop; the partner of ResumeMonitor.
        /// </summary>
        public void PauseMonitor()
        {
            // The null-conditional call means nothing happens when no monitorControl handler has
            // been set, so these pause and resume calls can run even without a host.
            monitorControl?.Invoke(true);
        }

        /// <summary>
        /// Passes false to the same monitorControl that PauseMonitor calls with true, letting
        /// monitoring start again.
        /// </summary>
        public void ResumeMonitor()
        {
            monitorControl?.Invoke(false);
        }

        /// <summary>
        /// Adds every byte of the licence into a uint and returns the one's complement of the sum.
        /// </summary>
        uint calculate_checksum(byte[] license)
        {
            uint checksum = 0;
            for (uint i = 0; i < license.Length; i++)
            {
                checksum = checksum + license[i];
            }
            // Example: for the bytes 01 02 03 the sum is 6, and its one's complement is
            // 0xFFFFFFF9. An empty array gives ~0, which is 0xFFFFFFFF.
            return ~checksum;
        }

        /// <summary>
        /// Validates the loaded licence: it checks that a path is set and the size is in range,
        /// cuts out the middle block, computes its checksum, sends both to the module and shows a
        /// message chosen by the second reply byte.
        /// </summary>
        private void validate_license_Click(object sender, RoutedEventArgs e)
        {
            int i = 0;
            byte[] rx = new byte[2];
            byte[] license_secondlvl = new byte[1];
            

            // Only the path text box is checked here; the bytes themselves come from the license
            // field filled by browse_license_Click.
            if (string.IsNullOrEmpty(license_txt.Text))
            {
                MessageBox.Show("Please browse the corresponding license", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // The file must be 1001 to 1256 bytes long, so the middle block cut out below is
            // between 1 and 256 bytes.
            if (license.Length == 0 | license.Length<1001|license.Length>1256)
            {
                MessageBox.Show("Error", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // The first 500 and last 500 bytes are left out. Example: a 1100-byte file gives size
            // 100, and bytes 500 through 599 are copied.
            ushort size = (ushort)(license.Length - 1000);
            System.Array.Resize(ref license_secondlvl, size);

            for (i = 0; i < size; i++)
            {

                // Offset i+500 stays inside the file, because the largest index read is 499 +
                // size, which is Length - 501.
                license_secondlvl[i] = license[i+500];

            }
            uint checksum = 0;
            
            // The checksum covers only the copied middle block, the same bytes that are sent with
            // it.
            checksum = calculate_checksum(license_secondlvl);
            // The monitor is paused only for the licence call itself, not for the file slicing
            // above.
            PauseMonitor();
            rx = msaManager.CheckCDBLicense(license_secondlvl, checksum, (ushort)license_secondlvl.Length);
            ResumeMonitor();
            // rx[1] chooses the outcome: 0x33 shows "already validated", 0 or any unlisted value
            // shows a failure, and 1 shows success with a request to reset the device.
            if (rx[1] == 0x33)
                {
                    MessageBox.Show("License Already Validated", "", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
                }
                if (rx[1] == 0)
                {
                    MessageBox.Show("License Validation Failed", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
                }
                if (rx[1] == 1)
                {
                    MessageBox.Show("License Entry Success\nPlease Reset your device", "Success", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
                }
                else
                {
                    MessageBox.Show("License Validation Failed", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
                       
                } 
        }
        /// <summary>
        /// Handler for msaManager.cn.OnLicenseChecked; it stores the flag in isLatestFW, which
        /// btn_licenseChecker_Click reads to choose its message.
        /// </summary>
        private void LicenseCheckEvent(bool enable)
        {
            isLatestFW = enable;
        }
        /// <summary>
        /// Checks licence status without a licence file by sending a one-byte zero buffer with
        /// checksum 0 and length 1, then puts the result into lbl_licenseCheck.
        /// </summary>
        private void btn_licenseChecker_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            // This adds the handler again on every click. isLatestFW is read after the call, so
            // the text shown depends on what LicenseCheckEvent last stored.
            msaManager.cn.OnLicenseChecked += LicenseCheckEvent;
            byte[] rx = msaManager.CheckCDBLicense(new byte[1], 0, 1);
            ResumeMonitor();
            // 0x33 or 0x01 means valid; 0x00 means "not applied" only when isLatestFW is true;
            // every other case gets the firmware-update message.
            if (rx[1] == 0x33 || rx[1] == 0x01)
                lbl_licenseCheck.Text = "CDB License is Valid.";
            else if (rx[1] == 0x00 && isLatestFW)
                lbl_licenseCheck.Text = "CDB License is Not Applied.";
            else
                lbl_licenseCheck.Text = "CDB License and Features are not Available. Update Firmware to enable this feature.";
        }

        //Delay Length bytes modifications
        private void worker_DoWork_Query(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            bool status = true;
            byte[] rx = new byte[1 + 4];
            byte delay1 = 0, delay2 = 0;

            // UI text boxes can only be read on the UI thread, so both delay fields are parsed
            // inside a synchronous Dispatcher.Invoke. status is set there and read back after
            // Invoke returns.
            Dispatcher.Invoke(() => {
                if (!byte.TryParse(delay_1.Text, NumberStyles.HexNumber, NumberFormatInfo.CurrentInfo, out delay1) |
                    !byte.TryParse(delay_2.Text, NumberStyles.HexNumber, NumberFormatInfo.CurrentInfo, out delay2))
                {
                    MessageBox.Show("Please insert a valid hex number", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                }
            });
            if (!status)
                return;
            // Builds the 16-bit length with delay_1 as the high byte and delay_2 as the low byte.
            // Example: 01 and 20 give 0x0120. Text that does not fit a byte, such as 1FF, fails
            // parsing above.
            ushort data_length = (ushort)((delay1 << 8));
            data_length |= delay2;
            // From here on, every path through this method calls ResumeMonitor, including the
            // exception path.
            PauseMonitor();

            worker.ReportProgress(0, string.Format("Processing"));
            Thread.Sleep(100);
            worker.ReportProgress(40, string.Format("Executing Query Command"));
            Thread.Sleep(100);
            // The tab control is disabled while the command runs so the user cannot start another
            // module exchange in parallel.
            Dispatcher.Invoke(() => { tbc_tabControl.IsEnabled = false; });

            try
            {
                rx = msaManager.QueryStatus(data_length);
            }
            catch (Exception ex)
            {
                // On failure, the tab control and monitor are restored first, and the exception
                // text is shown as the progress status at 0%.
                Dispatcher.Invoke(() => { tbc_tabControl.IsEnabled = true; });
                ResumeMonitor();
                worker.ReportProgress(0, ex.Message);
                return;
            }

            Dispatcher.Invoke(() => { tbc_tabControl.IsEnabled = true; });

            ResumeMonitor();

            List<string> name = new List<string>();
            name.Add("Length of status");
            name.Add("Unlock level and privileges");
            name.Add("Firmware download allowed");
            List<string> description = new List<string>();
            description.Add("Length of this message including this byte");
            description.Add("0000 0000b=Module Boot Up.\n0000 0001b = Password Accepted\n1xxx xxxxb = Vendor password accepted. Other bits\nindicate internal vendor information\nVendor passwords are passwords with Bit 31 set in the\npassword field");
            description.Add("00h Firmware download feature is locked\n01h Firmware download feature is unlocked\n\nTo unlock firmware download either the standard or MSA\npassword may be used. (module dependent)");

            // Shows five reply bytes, 1+4, with names and descriptions for three fields; the
            // descriptions hold the meaning of the unlock level and firmware-download bytes.
            Dispatcher.Invoke(() => { data_grid_commands.StartCDBDataGrid(1 + 4, rx, name, description); });

            // Only a first reply byte of 0x01 counts as success; anything else ends at 0% with
            // "Execution Failed".
            if (rx[0] == 0x01)
                worker.ReportProgress(100, string.Format("Success"));
            else
                worker.ReportProgress(0, string.Format("Execution Failed"));
        }
        /// <summary>
        /// Runs on the thread that started the worker, which is the UI thread for all the click
        /// handlers here, so the progress controls can be set directly. UserState is always a
        /// string in these workers.
        /// </summary>
        private void worker_ProgressChanged_Commands(object sender, ProgressChangedEventArgs e)
        {
            progress_commands1.Progress_Bar.Value = e.ProgressPercentage;
            progress_commands1.Status_Text.Text = (string)e.UserState;
        }

        private void delay_and_query_Click(object sender, RoutedEventArgs e)
        {
            BackgroundWorker data_worker = new BackgroundWorker { WorkerReportsProgress = true };
            data_worker.DoWork += worker_DoWork_Query;
            data_worker.ProgressChanged += worker_ProgressChanged_Commands;
            data_worker.RunWorkerAsync();
        }
        private void password_button_Click(object sender, RoutedEventArgs e)
        {
            BackgroundWorker data_worker = new BackgroundWorker { WorkerReportsProgress = true };
            data_worker.DoWork += worker_DoWork_EnterPassword;
            data_worker.ProgressChanged += worker_ProgressChanged_Commands;
            data_worker.RunWorkerAsync();
        }
        /// <summary>
        /// Reads four hex bytes from pass_b1 to pass_b4 on the UI thread, packs them into a 32-bit
        /// password and sends it with EnterPassword. It then shows the two-byte reply and reports
        /// the outcome.
        /// </summary>
        private void worker_DoWork_EnterPassword(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            bool status = true;
            byte[] rx = new byte[1 + 1];
            byte pass_1 = 0, pass_2 = 0, pass_3 = 0, pass_4 = 0;

            this.Dispatcher.Invoke(() => {

                // The four fields are combined with a non-short-circuit |, so all four are parsed,
                // and any single failure shows one error and stops the command.
                if (!byte.TryParse(pass_b1.Text, NumberStyles.HexNumber, NumberFormatInfo.CurrentInfo, out pass_1) |
                    !byte.TryParse(pass_b2.Text, NumberStyles.HexNumber, NumberFormatInfo.CurrentInfo, out pass_2) |
                    !byte.TryParse(pass_b3.Text, NumberStyles.HexNumber, NumberFormatInfo.CurrentInfo, out pass_3) |
                    !byte.TryParse(pass_b4.Text, NumberStyles.HexNumber, NumberFormatInfo.CurrentInfo, out pass_4))
                {
                    System.Windows.MessageBox.Show("Please insert a valid hex number", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                }
            });

            if (!status)
                return;
            // pass_b1 becomes the most significant byte. Example: 12, 34, 56, 78 give 0x12345678.
            // The & 0xFF masks do not change a byte value.
            uint password = (uint)((uint)(pass_1 & 0xFF) << 24);
            password |= (uint)((uint)(pass_2 & 0xFF) << 16);
            password |= (uint)((uint)(pass_3 & 0xFF) << 8);
            password |= (uint)(pass_4 & 0xFF);
            PauseMonitor();

            worker.ReportProgress(0, string.Format("Processing"));
            Thread.Sleep(100);
            worker.ReportProgress(40, string.Format("Executing Enter Password Command"));
            Thread.Sleep(100);
            Dispatcher.Invoke(() => { tbc_tabControl.IsEnabled = false; });

            try
            {
                // EnterPassword is the only call in this worker inside a try block; the catch
                // restores the tab control and monitor before reporting the error.
                rx = msaManager.EnterPassword(password);
            }
            catch (Exception ex)
            {
                Dispatcher.Invoke(() => { tbc_tabControl.IsEnabled = true; });
                ResumeMonitor();
                worker.ReportProgress(0, ex.Message);
                return;
            }

            Dispatcher.Invoke(() => { tbc_tabControl.IsEnabled = true; });

            ResumeMonitor();
            Dispatcher.Invoke(() => { data_grid_commands.StartCDBDataGrid(1 + 1, rx, null, null); });

            // The first reply byte 0x01 reports success at 100%, 0x46 reports an incorrect
            // password, and any other value reports a general failure.
            if (rx[0] == 0x01)
                worker.ReportProgress(100, string.Format("Password Entry Success"));
            else if (rx[0] == 0x46)
                worker.ReportProgress(0, string.Format("Incorrect Password"));
            else
                worker.ReportProgress(0, string.Format("Execution Failed"));
        }

        private void change_password_Click(object sender, RoutedEventArgs e)
        {
            BackgroundWorker data_worker = new BackgroundWorker { WorkerReportsProgress = true };
            data_worker.DoWork += worker_DoWork_ChangePassword;
            data_worker.ProgressChanged += worker_ProgressChanged_Commands;
            data_worker.RunWorkerAsync();
        }
        /// <summary>
        /// Uses the same four password fields and byte packing as worker_DoWork_EnterPassword, but
        /// sends the value through msaManager.ChangePassword.
        /// </summary>
        private void worker_DoWork_ChangePassword(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            bool status = true;
            byte[] rx = new byte[1 + 19];
            byte pass_1 = 0, pass_2 = 0, pass_3 = 0, pass_4 = 0;

            Dispatcher.Invoke(() => {

                if (!byte.TryParse(pass_b1.Text, NumberStyles.HexNumber, NumberFormatInfo.CurrentInfo, out pass_1) |
                    !byte.TryParse(pass_b2.Text, NumberStyles.HexNumber, NumberFormatInfo.CurrentInfo, out pass_2) |
                    !byte.TryParse(pass_b3.Text, NumberStyles.HexNumber, NumberFormatInfo.CurrentInfo, out pass_3) |
                    !byte.TryParse(pass_b4.Text, NumberStyles.HexNumber, NumberFormatInfo.CurrentInfo, out pass_4))
                {
                    System.Windows.MessageBox.Show("Please insert a valid hex number", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                }
            });

            if (!status)
                return;
            uint password = (uint)((uint)(pass_1 & 0xFF) << 24);
            password |= (uint)((uint)(pass_2 & 0xFF) << 16);
            password |= (uint)((uint)(pass_3 & 0xFF) << 8);
            password |= (uint)(pass_4 & 0xFF);
            PauseMonitor();

            worker.ReportProgress(0, string.Format("Processing"));
            Thread.Sleep(100);
            worker.ReportProgress(40, string.Format("Executing Change Password Command"));
            Thread.Sleep(100);
            Dispatcher.Invoke(() => { tbc_tabControl.IsEnabled = false; });

            rx = msaManager.ChangePassword(password);

            Dispatcher.Invoke(() => { tbc_tabControl.IsEnabled = true; });

            ResumeMonitor();
            // Two reply bytes are passed to the grid, the same as for the password entry command.
            Dispatcher.Invoke(() => { data_grid_commands.StartCDBDataGrid(1 + 1, rx, null, null); });
            // Here 0x46 is reported as insufficient privilege rather than as a wrong password.
            if (rx[0] == 0x01)
                worker.ReportProgress(100, string.Format("Password Change Success"));
            else if (rx[0] == 0x46)
                worker.ReportProgress(0, string.Format("Insufficient privilege to change password"));
            else
                worker.ReportProgress(0, string.Format("Execution Failed"));
        }

        private void general_abort_Click(object sender, RoutedEventArgs e)
        {
            BackgroundWorker data_worker = new BackgroundWorker { WorkerReportsProgress = true };
            data_worker.DoWork += worker_DoWork_GeneralAbort;
            data_worker.ProgressChanged += worker_ProgressChanged_Commands;
            data_worker.RunWorkerAsync();
        }

        /// <summary>
        /// Sends AbortProcessing with no user input. The first progress step starts at 10 instead
        /// of 0, and a first reply byte of 0x01 is treated as success.
        /// </summary>
        private void worker_DoWork_GeneralAbort(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            byte[] rx = new byte[1 + 1];

            PauseMonitor();

            worker.ReportProgress(10, string.Format("Processing"));
            Thread.Sleep(100);
            worker.ReportProgress(40, string.Format("Executing General Abort Command"));
            Thread.Sleep(100);
            Dispatcher.Invoke(() => { tbc_tabControl.IsEnabled = false; });

            rx = msaManager.AbortProcessing();

            Dispatcher.Invoke(() => { tbc_tabControl.IsEnabled = true; });

            ResumeMonitor();
            Dispatcher.Invoke(() => { data_grid_commands.StartCDBDataGrid(1 + 1, rx, null, null); });
            if (rx[0] == 0x01)
                worker.ReportProgress(100, string.Format("Success"));
            else
                worker.ReportProgress(0, string.Format("Execution Failed"));
        }

        private void rb_protection_enable_Click(object sender, RoutedEventArgs e)
        {
            BackgroundWorker data_worker = new BackgroundWorker { WorkerReportsProgress = true };
            data_worker.DoWork += worker_DoWork_ProtectionEnabled;
            data_worker.ProgressChanged += worker_ProgressChanged_Commands;
            data_worker.RunWorkerAsync();
        }
        /// <summary>
        /// Sends EnableDisablePasswordPotection with 0x00 for the enable case; the disable worker
        /// below sends 0x01 to the same method.
        /// </summary>
        private void worker_DoWork_ProtectionEnabled(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            byte[] rx = new byte[1 + 1];

            PauseMonitor();

            worker.ReportProgress(0, string.Format("Processing"));
            Thread.Sleep(100);
            worker.ReportProgress(40, string.Format("Executing Enable Protection Command"));
            Thread.Sleep(100);
            Dispatcher.Invoke(() => { tbc_tabControl.IsEnabled = false; });

            rx = msaManager.EnableDisablePasswordPotection(0x00);

            Dispatcher.Invoke(() => { tbc_tabControl.IsEnabled = true; });

            ResumeMonitor();
            Dispatcher.Invoke(() => { data_grid_commands.StartCDBDataGrid(1 + 1, rx, null, null); });
            // A 0x46 reply still moves the bar to 100% but returns early, so the protection
            // indicator only changes colour after a 0x01 reply.
            if (rx[0] == 0x01)
                worker.ReportProgress(100, string.Format("Success"));
            else if (rx[0] == 0x46)
            {
                worker.ReportProgress(100, string.Format("Insufficient Privilege"));
                return;
            }
            else
            {
                worker.ReportProgress(0, string.Format("Execution Failed"));
                return;
            }

            // elps_protection turns LimeGreen after a successful enable; the disable worker sets
            // it to Red instead.
            Dispatcher.Invoke(() => { elps_protection.Fill = System.Windows.Media.Brushes.LimeGreen; });
        }

        private void rb_protection_enable_Checked(object sender, RoutedEventArgs e)
        {

        }

        private void rb_protection_disable_Click(object sender, RoutedEventArgs e)
        {
            BackgroundWorker data_worker = new BackgroundWorker { WorkerReportsProgress = true };
            data_worker.DoWork += worker_DoWork_ProtectionDisabled;
            data_worker.ProgressChanged += worker_ProgressChanged_Commands;
            data_worker.RunWorkerAsync();
        }
        /// <summary>
        /// Mirrors worker_DoWork_ProtectionEnabled, but passes 0x01 and on success colours the
        /// indicator red.
        /// </summary>
        private void worker_DoWork_ProtectionDisabled(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            byte[] rx = new byte[1 + 1];

            PauseMonitor();

            worker.ReportProgress(0, string.Format("Processing"));
            Thread.Sleep(100);
            worker.ReportProgress(40, string.Format("Executing Disable Protection Command"));
            Thread.Sleep(100);
            Dispatcher.Invoke(() => { tbc_tabControl.IsEnabled = false; });

            rx = msaManager.EnableDisablePasswordPotection(0x01);

            Dispatcher.Invoke(() => { tbc_tabControl.IsEnabled = true; });

            ResumeMonitor();
            Dispatcher.Invoke(() => { data_grid_commands.StartCDBDataGrid(1 + 1, rx, null, null); });
            if (rx[0] == 0x01)
                worker.ReportProgress(100, string.Format("Success"));
            else if (rx[0] == 0x46)
            {
                worker.ReportProgress(100, string.Format("Insufficient Privilege"));
                return;
            }
            else
            {
                worker.ReportProgress(0, string.Format("Execution Failed"));
                return;
            }

            Dispatcher.Invoke(() => { elps_protection.Fill = System.Windows.Media.Brushes.Red; });
        }

        private void rb_protection_disable_Checked(object sender, RoutedEventArgs e)
        {

        }

        private void loopbacks_Click(object sender, RoutedEventArgs e)
        {
            BackgroundWorker data_worker = new BackgroundWorker { WorkerReportsProgress = true };
            data_worker.DoWork += worker_DoWork_Loopbacks;
            data_worker.ProgressChanged += worker_ProgressChanged_Commands;
            data_worker.RunWorkerAsync();
        }

        /// <summary>
        /// Runs the Loopbacks command with no input and shows its two reply bytes; a first byte of
        /// 0x01 reports success.
        /// </summary>
        private void worker_DoWork_Loopbacks(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            byte[] rx = new byte[1 + 1];

            PauseMonitor();

            worker.ReportProgress(0, string.Format("Processing"));
            Thread.Sleep(100);
            worker.ReportProgress(40, string.Format("Executing Loopbacks Command"));
            Thread.Sleep(100);
            Dispatcher.Invoke(() => { tbc_tabControl.IsEnabled = false; });

            rx = msaManager.Loopbacks();

            Dispatcher.Invoke(() => { tbc_tabControl.IsEnabled = true; });

            ResumeMonitor();
            Dispatcher.Invoke(() => { data_grid_commands.StartCDBDataGrid(1 + 1, rx, null, null); });
            if (rx[0] == 0x01)
                worker.ReportProgress(100, string.Format("Success"));
            else
                worker.ReportProgress(0, string.Format("Execution Failed"));
        }

        /// <summary>
        /// Starts the module-features worker. Its progress goes to progress_feature1 through
        /// worker_ProgressChanged_Features, not to the command progress bar.
        /// </summary>
        private void Button_Click_4(object sender, RoutedEventArgs e)
        {
            BackgroundWorker data_worker = new BackgroundWorker { WorkerReportsProgress = true };
            data_worker.DoWork += worker_DoWork_ModuleFeatures;
            data_worker.ProgressChanged += worker_ProgressChanged_Features;
            data_worker.RunWorkerAsync();
        }
        private void worker_ProgressChanged_Features(object sender, ProgressChangedEventArgs e)
        {
            progress_feature1.Progress_Bar.Value = e.ProgressPercentage;
            progress_feature1.Status_Text.Text = (string)e.UserState;
        }
        /// <summary>
        /// Puts the ellipse and flag into the shared FlagParameters array, then synchronously runs
        /// SetActionAvailableCDB on the UI thread with that array. Concurrent callers would
        /// overwrite each other's slots.
        /// </summary>
        public void CDBAvailable(ref Ellipse ellipse, bool status)
        {
            FlagParameters[0] = ellipse;
            FlagParameters[1] = status;
            Dispatcher.Invoke(DispatcherPriority.Normal, SetActionAvailableCDB, FlagParameters);
        }
    }
}
