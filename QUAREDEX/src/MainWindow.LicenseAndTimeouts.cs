/*
 * Runs device actions for the window through msaManager: loopback and password-protection
 * commands, licence loading and validation for two licence kinds, a firmware revision readout,
 * page 12h/15h reads into a grid table, and single-byte or sequential multi-byte writes. Most
 * device access sits between PauseMonitor and ResumeMonitor, and register 0x7F is written to
 * select a page before page-dependent reads or writes. The loopback and protection commands run on
 * BackgroundWorker threads, so they reach controls through Dispatcher.Invoke and send status text
 * through worker_ProgressChanged_Commands. The licence handlers cut the middle bytes out of a file
 * chosen with a browse handler, add a complemented-sum checksum, and turn reply byte rx[1] into a
 * message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.ComponentModel;
using System.Threading;
using Microsoft.Win32;
using System.Windows.Threading;

namespace QUAREDEX
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Runs on a BackgroundWorker thread, so it changes controls only through
        /// Dispatcher.Invoke. The tab control is disabled while msaManager.Loopbacks runs, so no
        /// tab can start another device action during the command. If reply byte 0 is 1, the worker
        /// reports Success at 100 percent. Any other value reports Execution Failed at 0 percent.
        /// </summary>
        private void worker_DoWork_Loopbacks(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            // The two-byte placeholder is replaced by the array that Loopbacks returns, and only
            // its first byte is tested below.
            byte[] rxData = new byte[2];
            PauseMonitor();
            // Each ReportProgress call passes the status text as UserState. The 100 ms sleeps keep
            // each status on screen for a moment before the next step.
            worker.ReportProgress(0, string.Format("Processing"));
            Thread.Sleep(100);
            worker.ReportProgress(40, string.Format("Executing Loopbacks Command"));
            Thread.Sleep(100);
            // Dispatcher.Invoke waits for the UI thread, so the tabs are already disabled when the
            // device command starts.
            this.Dispatcher.Invoke(new Action(() => { this.tbc_tabControl.IsEnabled = false; }));
            rxData = msaManager.Loopbacks();
            this.Dispatcher.Invoke(new Action(() => { this.tbc_tabControl.IsEnabled = true; }));
            ResumeMonitor();
            // The raw reply goes to the command grid with 2 as the first argument. Both protection
            // commands make the same call.
            this.Dispatcher.Invoke(new Action(() => { data_grid_commands.StartCDBDataGrid(2, rxData, null, null); }));
            if (rxData[0] == 1)
                worker.ReportProgress(100, string.Format("Success"));
            else
                worker.ReportProgress(0, string.Format("Execution Failed"));
        }

        /// <summary>
        /// Starts worker_DoWork_ProtectionEnabled on a new BackgroundWorker, and its progress
        /// reports go to worker_ProgressChanged_Commands on the UI thread. WorkerReportsProgress
        /// must be true, or the ReportProgress calls in the work method throw
        /// InvalidOperationException.
        /// </summary>
        private void Rb_protection_enable_Click(object sender, RoutedEventArgs e)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;
            worker.DoWork += worker_DoWork_ProtectionEnabled;
            worker.ProgressChanged += worker_ProgressChanged_Commands;
            worker.RunWorkerAsync();
        }
        /// <summary>
        /// Sends EnableDisablePasswordPotection with argument 0 for enabling; the disable path
        /// passes 1. A reply byte 0 of 1 reports Success. 0x46 reports Insufficient Privilege,
        /// still at 100 percent. Any other value reports Execution Failed. Both non-success
        /// branches return before the indicator is touched.
        /// </summary>
        private void worker_DoWork_ProtectionEnabled(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            byte[] rxData = new byte[2];
            PauseMonitor();
            worker.ReportProgress(0, string.Format("Processing"));
            Thread.Sleep(100);
            worker.ReportProgress(40, string.Format("Executing Enable Protection Command"));
            Thread.Sleep(100);
            this.Dispatcher.Invoke(new Action(() => { this.tbc_tabControl.IsEnabled = false; }));
            rxData = msaManager.EnableDisablePasswordPotection(0);
            this.Dispatcher.Invoke(new Action(() => { this.tbc_tabControl.IsEnabled = true; }));
            ResumeMonitor();
            this.Dispatcher.Invoke(new Action(() => { data_grid_commands.StartCDBDataGrid(2, rxData, null, null); }));
            if (rxData[0] == 1)
            {
                worker.ReportProgress(100, string.Format("Success"));
            }
            else if (rxData[0] == 0x46)
            {
                worker.ReportProgress(100, string.Format("Insufficient Privilege"));
                return;
            }
            else
            {
                worker.ReportProgress(0, string.Format("Execution Failed"));
                return;
            }

            // Reached only after a reply of 1, so the lime-green fill marks a command the device
            // accepted. The dispatcher is needed because this method runs off the UI thread.
            this.Dispatcher.Invoke(new Action(() => { elps_protection.Fill = Brushes.LimeGreen; }));
        }
        /// <summary>
        /// Same worker setup as the enable button, with worker_DoWork_ProtectionDisabled as the
        /// work method.
        /// </summary>
        private void Rb_protection_disable_Click(object sender, RoutedEventArgs e)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;
            worker.DoWork += worker_DoWork_ProtectionDisabled;
            worker.ProgressChanged += worker_ProgressChanged_Commands;
            worker.RunWorkerAsync();
        }
        /// <summary>
        /// Mirrors worker_DoWork_ProtectionEnabled with argument 1 and the same reply handling. On
        /// success it colours the indicator red instead of lime green.
        /// </summary>
        private void worker_DoWork_ProtectionDisabled(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            byte[] rxData = new byte[2];
            PauseMonitor();
            worker.ReportProgress(0, string.Format("Processing"));
            Thread.Sleep(100);
            worker.ReportProgress(40, string.Format("Executing Disable Protection Command"));
            Thread.Sleep(100);
            this.Dispatcher.Invoke(new Action(() => { this.tbc_tabControl.IsEnabled = false; }));
            rxData = msaManager.EnableDisablePasswordPotection(1);
            this.Dispatcher.Invoke(new Action(() => { this.tbc_tabControl.IsEnabled = true; }));
            ResumeMonitor();
            this.Dispatcher.Invoke(new Action(() => { data_grid_commands.StartCDBDataGrid(2, rxData, null, null); }));
            if (rxData[0] == 1)
                worker.ReportProgress(100, string.Format("Success"));
            else if (rxData[0] == 0x46)
            {
                worker.ReportProgress(100, string.Format("Insufficient Privilege"));
                return;
            }
            else
            {
                worker.ReportProgress(0, string.Format("Execution Failed"));
                return;
            }

            this.Dispatcher.Invoke(new Action(() => { elps_protection.Fill = Brushes.Red; }));
        }

        private void Tb_passByte1LS_TextChanged(object sender, TextChangedEventArgs e)
        {

        }

        private void TabControl_SelectionChanged_1(object sender, SelectionChangedEventArgs e)
        {

        }

        private void Progress_commands_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void Rb_protection_enable_Checked(object sender, RoutedEventArgs e)
        {

        }

        private void Rb_protection_disable_Checked(object sender, RoutedEventArgs e)
        {

        }

        private void Rb_33_Checked(object sender, RoutedEventArgs e)
        {

        }

        private void TabControl_SelectionChanged_2(object sender, SelectionChangedEventArgs e)
        {

        }

        private void Module_temperature_module_pm_Checked(object sender, RoutedEventArgs e)
        {

        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {

        }

        private void Pass_b1_TextChanged_1(object sender, TextChangedEventArgs e)
        {

        }

        /// <summary>
        /// Puts the chosen path in license_txt and every byte of the file into the license field,
        /// which Validate_License_Click then reads. If the dialog is cancelled, both stay
        /// unchanged. The filter lists .txt files, but the content is read as raw bytes.
        /// </summary>
        private void Browse_License_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Text Files (*.txt)|*.txt";
            if (openFileDialog.ShowDialog() == true)
            {
                license_txt.Text = openFileDialog.FileName;
                license = File.ReadAllBytes(openFileDialog.FileName);
            }
        }
        /// <summary>
        /// Adds every byte as an unsigned value into a 32-bit sum and returns its bitwise
        /// complement. For example, bytes 0x01 and 0x02 sum to 3, which gives 0xFFFFFFFC. An empty
        /// array gives 0xFFFFFFFF. The licence handlers pass at most 256 bytes, so the sum stays at
        /// or below 65280 and cannot wrap.
        /// </summary>
        uint calculate_checksum(byte[] license)
        {
            uint checksum = 0;
            for (uint i = 0; i < license.Length; i++)
            {
                checksum = checksum + license[i];

            }
            return ~checksum;
        }
        /// <summary>
        /// Requires a chosen file of 1001 to 1256 bytes. It drops the first 500 and last 500 bytes
        /// and sends the rest, with its checksum and length, to CheckCDBLicense. For example, a
        /// 1100-byte file gives usr_length 100, and bytes 500 to 599 are sent. Reply byte rx[1]
        /// then picks the message: 0x33 means already validated, 1 means success with a reset
        /// request, and 0 or any other value means failure.
        /// </summary>
        private void Validate_License_Click(object sender, RoutedEventArgs e)
        {
            int i;
            byte[] rx = new byte[2];
            byte[] license_data = new byte[1];
            if (String.IsNullOrEmpty(license_txt.Text))
            {
                MessageBox.Show("Please browse the corresponding license", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // The range keeps usr_length between 1 and 256, so the payload is never empty and its
            // length fits the ushort argument.
            if (license.Length == 0 || (license.Length < 1001 || license.Length > 1256))
            {
                MessageBox.Show("Error", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            ushort usr_length = (ushort)(license.Length - 1000);

            // Array.Resize swaps the one-element placeholder for a zeroed array of usr_length
            // bytes, and the loop fills it from offset 500 of the file.
            Array.Resize(ref license_data, (int)usr_length);
            for (i = 0; i < usr_length; i++)
            {
                license_data[i] = license[i + 500];
            }
            uint checksum = 0;
            checksum = calculate_checksum(license_data);
            // This call runs on the UI thread, unlike the worker-based commands above, so the
            // window does not respond until CheckCDBLicense returns.
            PauseMonitor();
            rx = msaManager.CheckCDBLicense(license_data, checksum, (ushort)license_data.Length);
            ResumeMonitor();
            if (rx[1] == 0x33)
            {
                System.Windows.MessageBox.Show("License Already Validated", "", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            else if (rx[1] == 0)
            {
                System.Windows.MessageBox.Show("License Validation Failed", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else if (rx[1] == 1)
            {
                System.Windows.MessageBox.Show("License Entry Success\nPlease Reset your device", "Success", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            else
            {
                System.Windows.MessageBox.Show("License Validation Failed", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void License_txt_TextChanged(object sender, TextChangedEventArgs e)
        {

        }
        private void refresh_FW_rev_Click(object sender, RoutedEventArgs e)
        {
            Get_Current_FW_rev();
        }
        /// <summary>
        /// Reads at address 0x27 with the monitor paused and joins the first two returned bytes as
        /// two-digit hex with a dot, so bytes 0x01 and 0x0A give "01.0A". The result is kept in
        /// FW_Rev and shown in txt_FWrev. Register 0x7F is not written here, so the read uses
        /// whichever page was selected last.
        /// </summary>
        private void Get_Current_FW_rev()
        {
            PauseMonitor();
            FW_Active_Rev = msaManager.I2CRead(0x27);
            ResumeMonitor();
            FW_Rev = FW_Active_Rev[0].ToString("X2") + "." + FW_Active_Rev[1].ToString("X2");
            txt_FWrev.Text = FW_Rev;
        }

        private void wfh_DataGridView3_ChildChanged(object sender, System.Windows.Forms.Integration.ChildChangedEventArgs e)
        {

        }

        /// <summary>
        /// Fills rows 0 to 127 of msaTable3 from the upper half of page 12h or 15h. It reads 32
        /// bytes at a time when App.CMISVERSION is below 5, and 8 bytes at a time otherwise. Each
        /// row gets the byte as hex text, its integer value, and the character with that code. If
        /// msaManager reports that it is not connected, a status message is shown and nothing is
        /// read.
        /// </summary>
        private void b_Refresh1215h_Click(object sender, RoutedEventArgs e)
        {
            byte[] I2CData;
            int pageOffset = 0;

            if (msaManager != null && !msaManager.IsConnected())
            {
                lb_DisplayStatus.Items.Clear();
                lb_DisplayStatus.Items.Add("Please Connect to the device");
                return;
            }
            PauseMonitor();
            if (App.CMISVERSION < 5)
            {
                // Four passes: i values 0x00, 0x20, 0x40 and 0x60 read from 0x80, 0xA0, 0xC0 and
                // 0xE0 into rows 0, 32, 64 and 96 onward.
                for (int i = 0x00; i < 0x80; i += 32)
                {
                    // Page select register 0x7F is written again before every read. Pages 12h
                    // and 15h are both read from the upper half (0x80 to 0xFF) into table rows
                    // 0 to 127.
                    if (cb_page1215.SelectedIndex == 0)
                    {
                        msaManager.I2CWrite(0x7F, 0x12);
                        pageOffset = i + 0x80;
                    }
                    else
                    {
                        msaManager.I2CWrite(0x7F, 0x15);
                        pageOffset = i + 0x80;
                    }
                    I2CData = new byte[32];
                    I2CData = msaManager.I2CRead((byte)pageOffset);

                    for (int x = 0; x < 32; x++)
                    {
                        msaTable3.Rows[i + x][1] = I2CData[x].ToString("X2");
                        // Column 2 is parsed back from the hex text in column 1, so it equals the
                        // byte value. Column 3 is the character with that code, so 0x41 shows as
                        // 'A'.
                        msaTable3.Rows[i + x][2] = int.Parse(msaTable3.Rows[i + x][1].ToString(), System.Globalization.NumberStyles.HexNumber);
                        msaTable3.Rows[i + x][3] = Convert.ToChar(int.Parse(msaTable3.Rows[i + x][1].ToString(), System.Globalization.NumberStyles.HexNumber));
                    }
                }
            }
            else
            {
                // Sixteen passes of 8 bytes. For example, i = 0x08 reads from 0x88 into rows 8 to
                // 15.
                for (int i = 0x00; i < 0x80; i += 8)
                {
                    if (cb_page1215.SelectedIndex == 0)
                    {
                        msaManager.I2CWrite(0x7F, 0x12);
                        pageOffset = i + 0x80;
                    }
                    else
                    {
                        msaManager.I2CWrite(0x7F, 0x15);
                        pageOffset = i + 0x80;
                    }
                    I2CData = new byte[8];
                    I2CData = msaManager.I2CRead((byte)pageOffset);

                    for (int x = 0; x < 8; x++)
                    {
                        msaTable3.Rows[i + x][1] = I2CData[x].ToString("X2");
                        msaTable3.Rows[i + x][2] = int.Parse(msaTable3.Rows[i + x][1].ToString(), System.Globalization.NumberStyles.HexNumber);
                        msaTable3.Rows[i + x][3] = Convert.ToChar(int.Parse(msaTable3.Rows[i + x][1].ToString(), System.Globalization.NumberStyles.HexNumber));
                    }
                }
            }
            // The grid is given a copy of the table only after every row is filled, so it shows
            // one complete snapshot.
            msaGrid3.DataSource = msaTable3.Copy();
            ResumeMonitor();
        }

        /// <summary>
        /// Calls FillMSADescription3 and then checks whether the chosen page is supported. It
        /// selects page 01h and tests bit 6 of byte 155 for page 12h, or bit 3 of byte 145 for page
        /// 15h. The result goes into lbl_page12SupportMessage for both pages.
        /// </summary>
        private void cb_page1215_DropDownClosed(object sender, EventArgs e)
        {
            FillMSADescription3();

            byte[] pageSupport;
            // SelectedItem is compared with the cbi_12h item object, and any other selection is
            // handled as page 15h.
            if (cb_page1215.SelectedItem == cbi_12h)
            {
                msaManager.I2CWrite(0x7F, 0x01);
                pageSupport = msaManager.I2CRead(155);

                lbl_page12SupportMessage.Content = (msaManager.IsBitSet(pageSupport[0], BITS.BIT6) ? "Page 12h supported" : "Page 12h not supported");
            }
            else
            {
                msaManager.I2CWrite(0x7F, 0x01);
                byte[] pageSupport2 = msaManager.I2CRead(145);
                lbl_page12SupportMessage.Content = (msaManager.IsBitSet(pageSupport2[0], BITS.BIT3) ? "Page 15h supported" : "Page 15h not supported");
            }
        }

        /// <summary>
        /// Repeats the page-support check of cb_page1215_DropDownClosed without calling
        /// FillMSADescription3.
        /// </summary>
        private void btn_page12refresh_Click(object sender, RoutedEventArgs e)
        {
            byte[] pageSupport;
            if (cb_page1215.SelectedItem == cbi_12h)
            {
                msaManager.I2CWrite(0x7F, 0x01);
                pageSupport = msaManager.I2CRead(155);

                lbl_page12SupportMessage.Content = (msaManager.IsBitSet(pageSupport[0], BITS.BIT6) ? "Page 12h supported" : "Page 12h not supported");
            }
            else
            {
                msaManager.I2CWrite(0x7F, 0x01);
                byte[] pageSupport2 = msaManager.I2CRead(145);
                lbl_page12SupportMessage.Content = (msaManager.IsBitSet(pageSupport2[0], BITS.BIT3) ? "Page 15h supported" : "Page 15h not supported");
            }
        }

        /// <summary>
        /// Rejects each typed fragment that does not parse as an Int32, so letters are blocked. A
        /// lone '-' or '+' also fails TryParse and is blocked, which means negative values cannot
        /// be typed.
        /// </summary>
        private void Label_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            int i = 0;
            e.Handled = !int.TryParse(e.Text, out i);
        }

        /// <summary>
        /// Sets timeOutUser again when Return is released. txt_timeout_TextChanged runs the same
        /// assignment on every text change.
        /// </summary>
        private void txt_timeout_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // Empty text counts as 0. Text that does not parse as an Int32 keeps the last
                // value.
                int value;
                timeOutUser = txt_timeout.Text == "" ? 0 : (int.TryParse(txt_timeout.Text, out value) ? value : timeOutUser);
            }
        }

        /// <summary>
        /// For example, "250" sets 250 and "" sets 0. "99999999999" overflows Int32, fails
        /// TryParse, and keeps the previous timeOutUser.
        /// </summary>
        private void txt_timeout_TextChanged(object sender, TextChangedEventArgs e)
        {
            int value;
            timeOutUser = txt_timeout.Text == "" ? 0 : (int.TryParse(txt_timeout.Text, out value) ? value : timeOutUser);
        }

        /// <summary>
        /// Same digit filter as Label_PreviewTextInput, applied to the max-duration box.
        /// </summary>
        private void txt_maxDuration_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            int i = 0;
            e.Handled = !int.TryParse(e.Text, out i);
        }

        /// <summary>
        /// Same rules as txt_timeout_KeyUp, applied to timeOutPMUser: empty text gives 0, and text
        /// that does not parse keeps the old value.
        /// </summary>
        private void txt_maxDuration_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                int value;
                timeOutPMUser = txt_maxDuration.Text == "" ? 0 : (int.TryParse(txt_maxDuration.Text, out value) ? value : timeOutPMUser);
            }
        }

        /// <summary>
        /// Keeps timeOutPMUser in step with every edit, using the same empty and parse-failure
        /// rules.
        /// </summary>
        private void txt_maxDuration_TextChanged(object sender, TextChangedEventArgs e)
        {
            int value;
            timeOutPMUser = txt_maxDuration.Text == "" ? 0 : (int.TryParse(txt_maxDuration.Text, out value) ? value : timeOutPMUser);
        }

        /// <summary>
        /// Queries licence status by calling CheckCDBLicense with a one-byte zero payload, checksum
        /// 0 and length 1. An rx[1] of 0x33 or 1 reads as valid. 0 with isLatestFW set reads as not
        /// applied. Anything else, including 0 when isLatestFW is false, asks for a firmware
        /// update. Each click adds LicenseCheckEvent to OnLicenseChecked again, so after n clicks
        /// the handler runs n times per event.
        /// </summary>
        private void btn_licenseChecker_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.cn.OnLicenseChecked += new Action<bool>(LicenseCheckEvent);
            byte[] rx = msaManager.CheckCDBLicense(new byte[1], 0, 1);
            ResumeMonitor();

            if (rx[1] == 0x33 || rx[1] == (0x01))
            {
                lbl_licenseCheck.Text = "CDB License is Valid.";
            }
            else if ((rx[1] == 0x00) && isLatestFW)
            {
                lbl_licenseCheck.Text = "CDB License is Not Applied.";
            }
            else
            {
                lbl_licenseCheck.Text = "CDB License and Features are not Available. Update Firmware to enable this feature.";
            }
        }

        /// <summary>
        /// Same as Browse_License_Click, but it fills licensePI_txt and the licensePI field that
        /// validatePI_license_Click reads.
        /// </summary>
        private void browsePI_license_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Text Files (*.txt)|*.txt";
            if (openFileDialog.ShowDialog() == true)
            {
                licensePI_txt.Text = openFileDialog.FileName;
                licensePI = File.ReadAllBytes(openFileDialog.FileName);
            }
        }
        /// <summary>
        /// Uses the same 500-byte slicing, 1001 to 1256 length range and checksum as
        /// Validate_License_Click, but sends through PILicense. Replies 0x33 and 1 mark the PI
        /// licence valid and enable gb_noise_4064112 and gb_noise_Copy_4064112. Replies 0 and any
        /// other value disable both group boxes and leave lblPI_licenseCheck unchanged.
        /// </summary>
        private void validatePI_license_Click(object sender, RoutedEventArgs e)
        {
            int i;
            byte[] rx = new byte[2];
            byte[] license_data = new byte[1];
            if (String.IsNullOrEmpty(licensePI_txt.Text))
            {
                MessageBox.Show("Please browse the corresponding license", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            if (licensePI.Length == 0 || (licensePI.Length < 1001 || licensePI.Length > 1256))
            {
                MessageBox.Show("Error", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            ushort usr_length = (ushort)(licensePI.Length - 1000);

            Array.Resize(ref license_data, (int)usr_length);
            for (i = 0; i < usr_length; i++)
            {
                license_data[i] = licensePI[i + 500];
            }
            uint checksum = 0;
            checksum = calculate_checksum(license_data);
            PauseMonitor();
            rx = msaManager.PILicense(license_data, checksum, (ushort)license_data.Length);
            ResumeMonitor();
            if (rx[1] == 0x33)
            {
                System.Windows.MessageBox.Show("License Already Validated", "", MessageBoxButton.OK, MessageBoxImage.Warning);
                lblPI_licenseCheck.Text = "PI License is Valid.";
                gb_noise_4064112.IsEnabled = true;
                gb_noise_Copy_4064112.IsEnabled = true;
            }
            else if (rx[1] == 0)
            {
                System.Windows.MessageBox.Show("License Validation Failed", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                gb_noise_4064112.IsEnabled = false;
                gb_noise_Copy_4064112.IsEnabled = false;
            }
            else if (rx[1] == 1)
            {
                System.Windows.MessageBox.Show("License Entry Success\nPlease Reset your device", "Success", MessageBoxButton.OK, MessageBoxImage.Warning);
                lblPI_licenseCheck.Text = "PI License is Valid.";
                gb_noise_4064112.IsEnabled = true;
                gb_noise_Copy_4064112.IsEnabled = true;
            }
            else
            {
                System.Windows.MessageBox.Show("License Validation Failed", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                gb_noise_4064112.IsEnabled = false;
                gb_noise_Copy_4064112.IsEnabled = false;
            }
        }

        /// <summary>
        /// A status query like btn_licenseChecker_Click, made through PILicense. Besides setting
        /// the label, it enables the two gb_noise group boxes only when rx[1] is 0x33 or 1, and
        /// disables them otherwise.
        /// </summary>
        private void btnPI_licenseChecker_Click(object sender, RoutedEventArgs e)
        {
            PauseMonitor();
            msaManager.cn.OnLicenseChecked += new Action<bool>(LicenseCheckEvent);
            byte[] rx = msaManager.PILicense(new byte[1], 0, 1);
            ResumeMonitor();

            if (rx[1] == 0x33 || rx[1] == 0x01)
            {
                lblPI_licenseCheck.Text = "PI License is Valid.";
                gb_noise_4064112.IsEnabled = true;
                gb_noise_Copy_4064112.IsEnabled = true;
            }
            else if (rx[1] == 0x00 && isLatestFW)
            {
                lblPI_licenseCheck.Text = "PI License is Not Applied.";
                gb_noise_4064112.IsEnabled = false;
                gb_noise_Copy_4064112.IsEnabled = false;
            }
            else
            {
                lblPI_licenseCheck.Text = "PI License and Features are not Available. Update Firmware to enable this feature.";
                gb_noise_4064112.IsEnabled = false;
                gb_noise_Copy_4064112.IsEnabled = false;
            }
        }

        /// <summary>
        /// Any of the three sequential-write check boxes can raise this. The shared
        /// isSequentialWrite flag is copied to all three, so they always show the same state. The
        /// cast from bool? expects a two-state check box.
        /// </summary>
        private void chb_sequWrite_Click(object sender, RoutedEventArgs e)
        {
            CheckBox C = sender as CheckBox;
            isSequentialWrite = (bool)C.IsChecked;

            chb_sequWrite.IsChecked = isSequentialWrite;
            chb_sequWriteMulti.IsChecked = isSequentialWrite;
            chb_sequWriteMultiAdv.IsChecked = isSequentialWrite;
        }

        /// <summary>
        /// Writes the rows of msaTableMultiRW to page MemPage. Column 0 holds the address and
        /// column 1 the data byte as hex text. In sequential mode, all bytes go out in one
        /// I2CSequentialWrite starting at the first row's address, and the other rows' addresses
        /// are not used. Otherwise each row is written to its own address, with a 10 ms pause after
        /// each write.
        /// </summary>
        private void b_WriteMultiByte_Click(object sender, RoutedEventArgs e)
        {
            if (!msaManager.IsConnected())
            {
                lb_DisplayStatus.Items.Clear();
                lb_DisplayStatus.Items.Add("Please Connect to the device");
                return;
            }
            PauseMonitor();
            // The page is selected before the try block, so register 0x7F is written even if the
            // table data later fails to parse.
            msaManager.I2CWrite(0x7F, MemPage);

            try
            {
                if (isSequentialWrite)
                {
                    byte I2CData = 0;
                    List<Byte> Data;
                    Data = new List<byte>();
                    int address = Convert.ToInt32(msaTableMultiRW.Rows[0][0]);
                    for (int i = 0; i < msaTableMultiRW.Rows.Count; i++)
                    {
                        // For example, "1F" parses to 0x1F, while "1G" throws FormatException and
                        // "100" throws OverflowException; both are caught below with a message. No
                        // byte is sent in this mode, because the sequential write comes after the
                        // loop.
                        I2CData = byte.Parse(msaTableMultiRW.Rows[i][1].ToString(), System.Globalization.NumberStyles.HexNumber);
                        Data.Add(I2CData);
                    }
                    msaManager.I2CSequentialWrite(address, Data.ToArray());
                    Thread.Sleep(10);
                }
                else
                {
                    byte I2CData = 0;
                    int address = 0;

                    for (int i = 0; i < msaTableMultiRW.Rows.Count; i++)
                    {
                        address = Convert.ToInt32(msaTableMultiRW.Rows[i][0]);
                        // In per-row mode, rows before a bad row have already been written when an
                        // exception stops the loop.
                        I2CData = byte.Parse(msaTableMultiRW.Rows[i][1].ToString(), System.Globalization.NumberStyles.HexNumber);
                        msaManager.I2CWrite(address, I2CData);
                        Thread.Sleep(10);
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
            catch (ArgumentOutOfRangeException) { }
            catch (IndexOutOfRangeException) { }
            // Placed after the catch blocks, so the monitor also resumes after any of the four
            // caught exception types.
            ResumeMonitor();
        }

        /// <summary>
        /// Works like b_WriteMultiByte_Click but on msaTableMultiRWAdv. It first sets
        /// cn.slaveAddress from tb_SlaveAdd, and afterwards sets it back to 0xA0. Only
        /// FormatException shows a message here, while the range and index exceptions are swallowed
        /// silently.
        /// </summary>
        private void b_WriteMultiByte2_Click(object sender, RoutedEventArgs e)
        {
            if (!msaManager.IsConnected())
            {
                lb_DisplayStatus.Items.Clear();
                lb_DisplayStatus.Items.Add("Please Connect to the device");
                return;
            }
            PauseMonitor();

            try
            {
                // Only the first two characters are parsed as hex, so "A0" and "A0h" both give
                // 0xA0. Text shorter than two characters throws ArgumentOutOfRangeException,
                // which is caught, and nothing is written.
                msaManager.cn.slaveAddress = Convert.ToByte(Convert.ToInt32(tb_SlaveAdd.Text.Substring(0, 2), 16));
                msaManager.I2CWrite(0x7F, MemPage);

                if (isSequentialWrite)
                {
                    byte I2CData = 0;
                    List<Byte> Data;
                    Data = new List<byte>();
                    int address = Convert.ToInt32(msaTableMultiRWAdv.Rows[0][0]);
                    for (int i = 0; i < msaTableMultiRWAdv.Rows.Count; i++)
                    {
                        I2CData = byte.Parse(msaTableMultiRWAdv.Rows[i][1].ToString(), System.Globalization.NumberStyles.HexNumber);
                        Data.Add(I2CData);
                    }
                    msaManager.I2CSequentialWrite(address, Data.ToArray());
                    Thread.Sleep(10);
                }
                else
                {
                    byte I2CData = 0;
                    int address = 0;

                    for (int i = 0; i < msaTableMultiRWAdv.Rows.Count; i++)
                    {
                        address = Convert.ToInt32(msaTableMultiRWAdv.Rows[i][0]);
                        I2CData = byte.Parse(msaTableMultiRWAdv.Rows[i][1].ToString(), System.Globalization.NumberStyles.HexNumber);
                        msaManager.I2CWrite(address, I2CData);
                        Thread.Sleep(10);
                    }
                }
            }
            catch (FormatException)
            {
                MessageBox.Show("Please validate your input value.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            catch (ArgumentOutOfRangeException) { }
            catch (IndexOutOfRangeException) { }
            // Runs after the try and its catch blocks, so 0xA0 is restored even when the
            // slave-address text or the table data fails to parse.
            msaManager.cn.slaveAddress = 0xA0;
            ResumeMonitor();
        }
    }
}
