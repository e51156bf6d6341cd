/*
 * Runs module firmware and management commands from the main window. Each command button here
 * starts a BackgroundWorker whose DoWork method reads any hex inputs from the UI through
 * Dispatcher.Invoke, calls PauseMonitor, disables the tab control, calls msaManager, then restores
 * the UI and shows the returned bytes in a data grid. Progress and status text go to either the
 * firmware or the commands progress bar, depending on which ProgressChanged handler is wired in.
 * The firmware download runs its start, write and complete stages in that order and polls
 * GetCDBStatus after each one, with a per-stage timeout that a nonzero timeOutUser overrides. A
 * poll result of 2 switches to the firmware abort routine. The image bytes loaded by Browse_click,
 * the status_flag array and the timeout fields are window state shared across these calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Input;
using Microsoft.Win32;
using System.ComponentModel;
using System.Windows.Controls;
using System.Globalization;
using System.Windows.Threading;

namespace QUAREDEX
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    /// 
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Starts the firmware-info command off the UI thread. A new worker is made on each click,
        /// and the tab control is disabled only from inside DoWork while the device call runs.
        /// </summary>
        private void Fw_info_Click(object sender, RoutedEventArgs e)
        {
            var firmwareinfo_worker = new BackgroundWorker
            {
                // this allows our worker to report progress during work
                WorkerReportsProgress = true,
            };

            // what to do in the background thread 
            firmwareinfo_worker.DoWork += new DoWorkEventHandler(worker_DoWork_FWInfo);
            // worker_ProgressChanged writes to progress_firmware, so this command reports on the
            // firmware bar. BackgroundWorker raises ProgressChanged on the thread that called
            // RunWorkerAsync, which here is the UI thread, so the handler can set controls
            // directly.
            firmwareinfo_worker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged);
            firmwareinfo_worker.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on a thread-pool thread, so every control access below goes through
        /// Dispatcher.Invoke. The order is: pause the monitor, report progress, lock the tab
        /// control around GetFirmwareInfo, resume the monitor, build the row labels, fill
        /// data_grid_firmware, then judge success from the first reply byte.
        /// </summary>
        private void worker_DoWork_FWInfo(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            // 0x70 is 112. It sizes the first buffer and is the length passed to StartCDBDataGrid.
            // The buffer is then replaced by the array GetFirmwareInfo returns, so its own size
            // matters only until that call.
            int cdb_get = 0x70;
            byte[] rx = new byte[cdb_get];

           
            // PauseMonitor comes before any device traffic and ResumeMonitor after the reply is
            // in, so the whole exchange with the module sits between the two calls.
            PauseMonitor();

            worker.ReportProgress(0, String.Format("Processing"));
            // Each 100 ms sleep gives the UI thread time to paint the status step, which adds
            // about 200 ms to the command.
            Thread.Sleep(100);
            worker.ReportProgress(40, String.Format("Executing Get FW Info Command"));
            Thread.Sleep(100);

            // Dispatcher.Invoke waits for the delegate, so the tab control is already disabled
            // when GetFirmwareInfo starts and the user cannot start another operation from the
            // tabs mid-command.
            Dispatcher.Invoke((Action)(() =>
            {
                tbc_tabControl.IsEnabled = false;
            }));
            // Blocks this worker thread until the manager returns, and the result replaces rx.
            rx = msaManager.GetFirmwareInfo();

            Dispatcher.Invoke((Action)(() =>
            {
                tbc_tabControl.IsEnabled = true;
            }));


            ResumeMonitor();

            // Row labels for the grid, in reply order: status flags, information block, then three
            // blocks of 36 entries for Image A, Image B and Factory or Boot. Each block holds
            // major, minor, two build entries and 32 extra-string entries. The list has 110
            // entries, and fw_para_des matches it index for index.
            List<String> fw_para_name = new List<string>();
            fw_para_name.Add("Firmware Status Flags");
            fw_para_name.Add("Information block");
            fw_para_name.Add("Image A Major");
            fw_para_name.Add("Image A Minor");
            // Build is listed twice because the build number takes two consecutive entries. The
            // descriptions list it twice too, and the Image B and Factory or Boot blocks follow
            // the same pattern.
            fw_para_name.Add("Image A Build");
            fw_para_name.Add("Image A Build");
            fw_para_name.Add("Image A Extra String");
            fw_para_name.Add("Image A Extra String");
            fw_para_name.Add("Image A Extra String");
            fw_para_name.Add("Image A Extra String");
            fw_para_name.Add("Image A Extra String");
            fw_para_name.Add("Image A Extra String");
            fw_para_name.Add("Image A Extra String");
            fw_para_name.Add("Image A Extra String");
            fw_para_name.Add("Image A Extra String");
            fw_para_name.Add("Image A Extra String");
            fw_para_name.Add("Image A Extra String");
            fw_para_name.Add("Image A Extra String");
            fw_para_name.Add("Image A Extra String");
            fw_para_name.Add("Image A Extra String");
            fw_para_name.Add("Image A Extra String");
            fw_para_name.Add("Image A Extra String");
            fw_para_name.Add("Image A Extra String");
            fw_para_name.Add("Image A Extra String");
            fw_para_name.Add("Image A Extra String");
            fw_para_name.Add("Image A Extra String");
            fw_para_name.Add("Image A Extra String");
            fw_para_name.Add("Image A Extra String");
            fw_para_name.Add("Image A Extra String");
            fw_para_name.Add("Image A Extra String");
            fw_para_name.Add("Image A Extra String");
            fw_para_name.Add("Image A Extra String");
            fw_para_name.Add("Image A Extra String");
            fw_para_name.Add("Image A Extra String");
            fw_para_name.Add("Image A Extra String");
            fw_para_name.Add("Image A Extra String");
            fw_para_name.Add("Image A Extra String");
            fw_para_name.Add("Image A Extra String");
            fw_para_name.Add("Image B Major");
            fw_para_name.Add("Image B Minor");
            fw_para_name.Add("Image B Build");
            fw_para_name.Add("Image B Build");
            fw_para_name.Add("Image B Extra String");
            fw_para_name.Add("Image B Extra String");
            fw_para_name.Add("Image B Extra String");
            fw_para_name.Add("Image B Extra String");
            fw_para_name.Add("Image B Extra String");
            fw_para_name.Add("Image B Extra String");
            fw_para_name.Add("Image B Extra String");
            fw_para_name.Add("Image B Extra String");
            fw_para_name.Add("Image B Extra String");
            fw_para_name.Add("Image B Extra String");
            fw_para_name.Add("Image B Extra String");
            fw_para_name.Add("Image B Extra String");
            fw_para_name.Add("Image B Extra String");
            fw_para_name.Add("Image B Extra String");
            fw_para_name.Add("Image B Extra String");
            fw_para_name.Add("Image B Extra String");
            fw_para_name.Add("Image B Extra String");
            fw_para_name.Add("Image B Extra String");
            fw_para_name.Add("Image B Extra String");
            fw_para_name.Add("Image B Extra String");
            fw_para_name.Add("Image B Extra String");
            fw_para_name.Add("Image B Extra String");
            fw_para_name.Add("Image B Extra String");
            fw_para_name.Add("Image B Extra String");
            fw_para_name.Add("Image B Extra String");
            fw_para_name.Add("Image B Extra String");
            fw_para_name.Add("Image B Extra String");
            fw_para_name.Add("Image B Extra String");
            fw_para_name.Add("Image B Extra String");
            fw_para_name.Add("Image B Extra String");
            fw_para_name.Add("Image B Extra String");
            fw_para_name.Add("Image B Extra String");
            fw_para_name.Add("Factory or Boot Major");
            fw_para_name.Add("Factory or Boot Minor");
            fw_para_name.Add("Factory or Boot Build");
            fw_para_name.Add("Factory or Boot Build");
            fw_para_name.Add("Factory or Boot Extra String");
            fw_para_name.Add("Factory or Boot Extra String");
            fw_para_name.Add("Factory or Boot Extra String");
            fw_para_name.Add("Factory or Boot Extra String");
            fw_para_name.Add("Factory or Boot Extra String");
            fw_para_name.Add("Factory or Boot Extra String");
            fw_para_name.Add("Factory or Boot Extra String");
            fw_para_name.Add("Factory or Boot Extra String");
            fw_para_name.Add("Factory or Boot Extra String");
            fw_para_name.Add("Factory or Boot Extra String");
            fw_para_name.Add("Factory or Boot Extra String");
            fw_para_name.Add("Factory or Boot Extra String");
            fw_para_name.Add("Factory or Boot Extra String");
            fw_para_name.Add("Factory or Boot Extra String");
            fw_para_name.Add("Factory or Boot Extra String");
            fw_para_name.Add("Factory or Boot Extra String");
            fw_para_name.Add("Factory or Boot Extra String");
            fw_para_name.Add("Factory or Boot Extra String");
            fw_para_name.Add("Factory or Boot Extra String");
            fw_para_name.Add("Factory or Boot Extra String");
            fw_para_name.Add("Factory or Boot Extra String");
            fw_para_name.Add("Factory or Boot Extra String");
            fw_para_name.Add("Factory or Boot Extra String");
            fw_para_name.Add("Factory or Boot Extra String");
            fw_para_name.Add("Factory or Boot Extra String");
            fw_para_name.Add("Factory or Boot Extra String");
            fw_para_name.Add("Factory or Boot Extra String");
            fw_para_name.Add("Factory or Boot Extra String");
            fw_para_name.Add("Factory or Boot Extra String");
            fw_para_name.Add("Factory or Boot Extra String");
            fw_para_name.Add("Factory or Boot Extra String");
            fw_para_name.Add("Factory or Boot Extra String");

            // Row descriptions, parallel to fw_para_name. Only the first two go beyond the label:
            // they explain the bits of the status-flags and information-block entries. For
            // example, by this text a status byte of 0x03 means Image A is running (bit 0) and
            // committed (bit 1).
            List<String> fw_para_des = new List<string>();
            fw_para_des.Add("Bitmask to indicate FW Status.\n00h: Factory Boot Image is running (if Factory Image is\nsupported)\n\nBit 0: Image A is running\nBit 1: Image A is committed, module boots from Image A\nBit 2: Image A is erased / empty\nBit 3: Reserved\n\nBit 4: Image B is running\nBit 5: Image B is committed, module boots from Image B\nBit 6: Image B is erased / empty\nBit 7: Reserved");
            fw_para_des.Add("Bit 0: Firmware image A is present in the fields below.\nBit 1: Firmware image B is present in the fields below.\nBit 2: Factory or Boot image is present in the fields\nbelow.");
            fw_para_des.Add("Image A Major revision");
            fw_para_des.Add("Image A Minor revision");
            fw_para_des.Add("Image A Build number");
            fw_para_des.Add("Image A Build number");
            fw_para_des.Add("Image A Extra String");
            fw_para_des.Add("Image A Extra String");
            fw_para_des.Add("Image A Extra String");
            fw_para_des.Add("Image A Extra String");
            fw_para_des.Add("Image A Extra String");
            fw_para_des.Add("Image A Extra String");
            fw_para_des.Add("Image A Extra String");
            fw_para_des.Add("Image A Extra String");
            fw_para_des.Add("Image A Extra String");
            fw_para_des.Add("Image A Extra String");
            fw_para_des.Add("Image A Extra String");
            fw_para_des.Add("Image A Extra String");
            fw_para_des.Add("Image A Extra String");
            fw_para_des.Add("Image A Extra String");
            fw_para_des.Add("Image A Extra String");
            fw_para_des.Add("Image A Extra String");
            fw_para_des.Add("Image A Extra String");
            fw_para_des.Add("Image A Extra String");
            fw_para_des.Add("Image A Extra String");
            fw_para_des.Add("Image A Extra String");
            fw_para_des.Add("Image A Extra String");
            fw_para_des.Add("Image A Extra String");
            fw_para_des.Add("Image A Extra String");
            fw_para_des.Add("Image A Extra String");
            fw_para_des.Add("Image A Extra String");
            fw_para_des.Add("Image A Extra String");
            fw_para_des.Add("Image A Extra String");
            fw_para_des.Add("Image A Extra String");
            fw_para_des.Add("Image A Extra String");
            fw_para_des.Add("Image A Extra String");
            fw_para_des.Add("Image A Extra String");
            fw_para_des.Add("Image A Extra String");
            fw_para_des.Add("Image B Major revision");
            fw_para_des.Add("Image B Minor revision");
            fw_para_des.Add("Image B Build number");
            fw_para_des.Add("Image B Build number");
            fw_para_des.Add("Image B Extra String");
            fw_para_des.Add("Image B Extra String");
            fw_para_des.Add("Image B Extra String");
            fw_para_des.Add("Image B Extra String");
            fw_para_des.Add("Image B Extra String");
            fw_para_des.Add("Image B Extra String");
            fw_para_des.Add("Image B Extra String");
            fw_para_des.Add("Image B Extra String");
            fw_para_des.Add("Image B Extra String");
            fw_para_des.Add("Image B Extra String");
            fw_para_des.Add("Image B Extra String");
            fw_para_des.Add("Image B Extra String");
            fw_para_des.Add("Image B Extra String");
            fw_para_des.Add("Image B Extra String");
            fw_para_des.Add("Image B Extra String");
            fw_para_des.Add("Image B Extra String");
            fw_para_des.Add("Image B Extra String");
            fw_para_des.Add("Image B Extra String");
            fw_para_des.Add("Image B Extra String");
            fw_para_des.Add("Image B Extra String");
            fw_para_des.Add("Image B Extra String");
            fw_para_des.Add("Image B Extra String");
            fw_para_des.Add("Image B Extra String");
            fw_para_des.Add("Image B Extra String");
            fw_para_des.Add("Image B Extra String");
            fw_para_des.Add("Image B Extra String");
            fw_para_des.Add("Image B Extra String");
            fw_para_des.Add("Image B Extra String");
            fw_para_des.Add("Image B Extra String");
            fw_para_des.Add("Image B Extra String");
            fw_para_des.Add("Image B Extra String");
            fw_para_des.Add("Image B Extra String");
            fw_para_des.Add("Factory or Boot Major revision");
            fw_para_des.Add("Factory or Boot Minor revision");
            fw_para_des.Add("Factory or Boot Build number");
            fw_para_des.Add("Factory or Boot Build number");
            fw_para_des.Add("Factory or Boot Extra String");
            fw_para_des.Add("Factory or Boot Extra String");
            fw_para_des.Add("Factory or Boot Extra String");
            fw_para_des.Add("Factory or Boot Extra String");
            fw_para_des.Add("Factory or Boot Extra String");
            fw_para_des.Add("Factory or Boot Extra String");
            fw_para_des.Add("Factory or Boot Extra String");
            fw_para_des.Add("Factory or Boot Extra String");
            fw_para_des.Add("Factory or Boot Extra String");
            fw_para_des.Add("Factory or Boot Extra String");
            fw_para_des.Add("Factory or Boot Extra String");
            fw_para_des.Add("Factory or Boot Extra String");
            fw_para_des.Add("Factory or Boot Extra String");
            fw_para_des.Add("Factory or Boot Extra String");
            fw_para_des.Add("Factory or Boot Extra String");
            fw_para_des.Add("Factory or Boot Extra String");
            fw_para_des.Add("Factory or Boot Extra String");
            fw_para_des.Add("Factory or Boot Extra String");
            fw_para_des.Add("Factory or Boot Extra String");
            fw_para_des.Add("Factory or Boot Extra String");
            fw_para_des.Add("Factory or Boot Extra String");
            fw_para_des.Add("Factory or Boot Extra String");
            fw_para_des.Add("Factory or Boot Extra String");
            fw_para_des.Add("Factory or Boot Extra String");
            fw_para_des.Add("Factory or Boot Extra String");
            fw_para_des.Add("Factory or Boot Extra String");
            fw_para_des.Add("Factory or Boot Extra String");
            fw_para_des.Add("Factory or Boot Extra String");
            fw_para_des.Add("Factory or Boot Extra String");
            fw_para_des.Add("Factory or Boot Extra String");
            fw_para_des.Add("Factory or Boot Extra String");
            fw_para_des.Add("Factory or Boot Extra String");

            // The grid is a control, so it must be filled on the UI thread. It receives the
            // 112-byte length, the reply and both label lists.
            Dispatcher.Invoke((Action)(() =>
            {
                data_grid_firmware.StartCDBDataGrid(cdb_get, rx, fw_para_name, fw_para_des);

            }));

            // Success is judged only from the first returned byte. A value of 0x01 reports 100%
            // "Success"; anything else resets the bar to 0 with "Execution Failed". The grid has
            // already been filled in either case.
            if (rx[0] == 0x01)
                worker.ReportProgress(100, String.Format("Success"));
            else
                worker.ReportProgress(0, String.Format("Execution Failed"));
        }

        /// <summary>
        /// Starts the query command on a worker. Its progress goes to progress_commands through
        /// worker_ProgressChanged_Commands.
        /// </summary>
        void Delay_and_query_Click(object sender, RoutedEventArgs e)
        {
            var query_worker = new BackgroundWorker
            {
                // this allows our worker to report progress during work
                WorkerReportsProgress = true,
            };

            // what to do in the background thread 
            query_worker.DoWork += new DoWorkEventHandler(worker_DoWork_Query);
            query_worker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged_Commands);

            query_worker.RunWorkerAsync();

        }

        /// <summary>
        /// Progress handler for the commands bar, shared by the query, change-password and
        /// general-abort workers. Each ReportProgress call in those workers passes a string as
        /// UserState, so the cast holds for each of them.
        /// </summary>
        void worker_ProgressChanged_Commands(object sender, ProgressChangedEventArgs e)
        {
            progress_commands.Progress_Bar.Value = e.ProgressPercentage;
            progress_commands.Status_Text.Text = (string)e.UserState;
        }

        /// <summary>
        /// Reads two hex bytes from delay_1 and delay_2 and joins them into the 16-bit argument for
        /// QueryStatus. The reply is shown in data_grid_commands with three labelled rows.
        /// </summary>
        void worker_DoWork_Query(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            bool status = true;
            byte[] rx = new byte[0x05];
            byte delay1 = 0x00;
            byte delay2 = 0x00;

            // Text boxes can only be read on the UI thread, so parsing runs inside
            // Dispatcher.Invoke. Because Invoke is synchronous, status and both out values are set
            // before the check below reads them.
            Dispatcher.Invoke((Action)(() =>
            {
                NumberFormatInfo provider = NumberFormatInfo.CurrentInfo;
                // The single & (not &&) makes both TryParse calls run. NumberStyles.HexNumber
                // accepts 0-9 and A-F with optional surrounding white space but no 0x prefix, and
                // a byte caps the value at FF. So "1A" parses, while "0x1A" and "100" fail.
                if (!(byte.TryParse(delay_1.Text.ToString(), NumberStyles.HexNumber, provider, out delay1) &
                     byte.TryParse(delay_2.Text.ToString(), NumberStyles.HexNumber, provider, out delay2)))
                {
                    MessageBox.Show("Please insert a valid hex number", "Error", MessageBoxButton.OK, MessageBoxImage.Stop);
                    status = false;
                }
            }));

            // On bad input the worker returns before PauseMonitor, so there is no monitor pause
            // and no progress report. The message box is the only feedback.
            if (status == false)
                return;

            // delay1 becomes the high byte and delay2 the low byte. Example: "1A" and "FF" give
            // 0x1A00 | 0xFF = 0x1AFF (6911). Both inputs are bytes, so the result never exceeds
            // 0xFFFF and the UInt16 cast below loses nothing.
            int temp_24_bit = delay1 << 8;
            temp_24_bit = (temp_24_bit | delay2);

            PauseMonitor();

            worker.ReportProgress(0, String.Format("Processing"));
            Thread.Sleep(100);
            worker.ReportProgress(40, String.Format("Executing Query Command"));
            Thread.Sleep(100);

            Dispatcher.Invoke((Action)(() =>
            {
                tbc_tabControl.IsEnabled = false;
            }));

            // QueryStatus is wrapped so that a thrown exception still re-enables the tab control,
            // resumes the monitor and puts the exception message on the commands bar before
            // returning.
            try
            {
                rx = msaManager.QueryStatus((UInt16)temp_24_bit);
            }
            catch (Exception ex)
            {
                Dispatcher.Invoke((Action)(() => { tbc_tabControl.IsEnabled = true; }));
                ResumeMonitor();
                worker.ReportProgress(0, ex.Message);
                return;
            }

            Dispatcher.Invoke((Action)(() =>
            {
                tbc_tabControl.IsEnabled = true;
            }));


            ResumeMonitor();

            // Three labels and three descriptions, matched by index, for the rows shown in the
            // commands grid.
            List<String> q_para_name = new List<string>();
            q_para_name.Add("Length of status");
            q_para_name.Add("Unlock level and privileges");
            q_para_name.Add("Firmware download allowed");


            List<String> q_para_des = new List<string>();
            q_para_des.Add("Length of this message including this byte");
            q_para_des.Add("0000 0000b=Module Boot Up.\n0000 0001b = Password Accepted\n1xxx xxxxb = Vendor password accepted. Other bits\nindicate internal vendor information\nVendor passwords are passwords with Bit 31 set in the\npassword field");
            q_para_des.Add("00h Firmware download feature is locked\n01h Firmware download feature is unlocked\n\nTo unlock firmware download either the standard or MSA\npassword may be used. (module dependent)");


            Dispatcher.Invoke((Action)(() =>
            {
                data_grid_commands.StartCDBDataGrid(0x05, rx, q_para_name, q_para_des);

            }));

            // Same rule as the firmware-info command: the first reply byte must be 0x01 for
            // success.
            if (rx[0] == 0x01)
                worker.ReportProgress(100, String.Format("Success"));
            else
                worker.ReportProgress(0, String.Format("Execution Failed"));
        }

        /// <summary>
        /// Left empty. The password boxes are read only when the command runs, in
        /// worker_DoWork_ChangePassword.
        /// </summary>
        private void Pass_b1_TextChanged(object sender, TextChangedEventArgs e)
        {

        }

        private void Pass_b2_TextChanged(object sender, TextChangedEventArgs e)
        {

        }

        /// <summary>
        /// Starts the change-password command on a worker that reports to the commands bar.
        /// </summary>
        void Change_Password_Click(object sender, RoutedEventArgs e)
        {
            var chg_pass_worker = new BackgroundWorker
            {
                // this allows our worker to report progress during work
                WorkerReportsProgress = true,
            };

            // what to do in the background thread 
            chg_pass_worker.DoWork += new DoWorkEventHandler(worker_DoWork_ChangePassword);
            chg_pass_worker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged_Commands);

            chg_pass_worker.RunWorkerAsync();

        }

        /// <summary>
        /// Parses four hex bytes from pass_b1 to pass_b4, packs them big-endian into one 32-bit
        /// password and sends it with ChangePassword. The first reply byte selects one of three
        /// status messages.
        /// </summary>
        void worker_DoWork_ChangePassword(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            bool status = true;
            // rx starts as 20 bytes, but ChangePassword's result replaces it and only 0x02 is
            // passed to the grid.
            byte[] rx = new byte[0x14];

            byte pass_byte1 = 0x00;
            byte pass_byte2 = 0x00;
            byte pass_byte3 = 0x00;
            byte pass_byte4 = 0x00;


            Dispatcher.Invoke((Action)(() =>
            {
                NumberFormatInfo provider = NumberFormatInfo.CurrentInfo;
                // As in the query, & makes all four parses run so each out value is assigned. If
                // any one fails, the error box is shown and the command stops before PauseMonitor.
                if (!(byte.TryParse(pass_b1.Text.ToString(), NumberStyles.HexNumber, provider, out pass_byte1) &
                    byte.TryParse(pass_b2.Text.ToString(), NumberStyles.HexNumber, provider, out pass_byte2) &
                    byte.TryParse(pass_b3.Text.ToString(), NumberStyles.HexNumber, provider, out pass_byte3) &
                    byte.TryParse(pass_b4.Text.ToString(), NumberStyles.HexNumber, provider, out pass_byte4)))
                {
                    MessageBox.Show("Please insert a valid hex number", "Error", MessageBoxButton.OK, MessageBoxImage.Stop);
                    status = false;
                }
            }));

            if (status == false)
                return;
            // pass_b1 is the most significant byte and pass_b4 the least. Example: bytes 12, 34,
            // 56 and 78 give 0x12000000 | 0x340000 | 0x5600 | 0x78 = 0x12345678. The & 0xFF masks
            // leave a byte value unchanged.
            UInt32 pass_32 = (UInt32)(((pass_byte1 & 0xFF) << 24));
            pass_32 = (UInt32)((pass_32) | ((pass_byte2 & 0xFF) << 16));
            pass_32 = (UInt32)((pass_32) | ((pass_byte3 & 0xFF) << 8));
            pass_32 = (UInt32)((pass_32) | ((pass_byte4 & 0xFF)));

            PauseMonitor();

            worker.ReportProgress(0, String.Format("Processing"));
            Thread.Sleep(100);
            worker.ReportProgress(40, String.Format("Executing Change Password Command"));
            Thread.Sleep(100);

            Dispatcher.Invoke((Action)(() =>
            {
                tbc_tabControl.IsEnabled = false;
            }));

            rx = msaManager.ChangePassword(pass_32);

            Dispatcher.Invoke((Action)(() =>
            {
                tbc_tabControl.IsEnabled = true;
            }));


            ResumeMonitor();


            Dispatcher.Invoke((Action)(() =>
            {
                // Passing null names and descriptions shows two raw bytes without labels. Every
                // later grid update in this file uses the same unlabelled two-byte form.
                data_grid_commands.StartCDBDataGrid(0x02, rx, null, null);

            }));

            // 0x01 means the change took, 0x46 is reported as insufficient privilege, and any
            // other first byte is a generic failure. The firmware commands below use the same 0x46
            // check on their CDB reply.
            if (rx[0] == 0x01)
                worker.ReportProgress(100, String.Format("Password Change Success"));
            else if (rx[0] == 0x46)
                worker.ReportProgress(0, String.Format("Insufficient privilege to change password"));
            else
                worker.ReportProgress(0, String.Format("Execution Failed"));
        }

        /// <summary>
        /// Starts the general abort command on a worker that reports to the commands bar.
        /// </summary>
        void General_Abort_Click(object sender, RoutedEventArgs e)
        {
            var abort_worker = new BackgroundWorker
            {
                // this allows our worker to report progress during work
                WorkerReportsProgress = true,
            };

            // what to do in the background thread 
            abort_worker.DoWork += new DoWorkEventHandler(worker_DoWork_GeneralAbort);
            abort_worker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged_Commands);

            abort_worker.RunWorkerAsync();

        }

        /// <summary>
        /// Sends AbortProcessing with no user input and shows the two-byte reply on
        /// data_grid_commands. Unlike the firmware abort below, it neither polls GetCDBStatus nor
        /// reads the timeout fields.
        /// </summary>
        void worker_DoWork_GeneralAbort(object sender, DoWorkEventArgs e)
        {

            BackgroundWorker worker = sender as BackgroundWorker;
            byte[] rx = new byte[0x02];

            PauseMonitor();

            worker.ReportProgress(10, String.Format("Processing"));
            Thread.Sleep(100);
            worker.ReportProgress(40, String.Format("Executing General Abort Command"));
            Thread.Sleep(100);

            Dispatcher.Invoke((Action)(() =>
            {
                tbc_tabControl.IsEnabled = false;
            }));
            rx = msaManager.AbortProcessing();

            Dispatcher.Invoke((Action)(() =>
            {
                tbc_tabControl.IsEnabled = true;
            }));


            ResumeMonitor();


            Dispatcher.Invoke((Action)(() =>
            {
                data_grid_commands.StartCDBDataGrid(0x02, rx, null, null);

            }));

            if (rx[0] == 0x01)
                worker.ReportProgress(100, String.Format("Success"));
            else
                worker.ReportProgress(0, String.Format("Execution Failed"));

        }

        /// <summary>
        /// Lets the user pick a .bin file and loads its whole content into the image field, which
        /// worker_DoWork_ProgramLPL later sends to the module.
        /// </summary>
        void Browse_click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog browse_files = new OpenFileDialog();

            // For Files
            browse_files.Filter = "Bin Files (*.bin)|*.bin";

            // ShowDialog returns bool?, so comparing with true treats both false and null as a
            // cancel. On cancel, browse_file.Text and image keep their earlier values.
            if (browse_files.ShowDialog() == true)
            {
                //Display the OpenedFile Name
                browse_file.Text = ((browse_files).FileName);

                //Read the content of the file into the memory
                image = File.ReadAllBytes(browse_files.FileName);

                //Indicate waiting, while large files are requested open
                this.Cursor = Cursors.Wait;

                //Indicate normal pointer on completion
                this.Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Left empty. browse_file.Text is only read as a non-empty check before programming.
        /// </summary>
        void Browse_file(object sender, TextChangedEventArgs e)
        {

        }

        /// <summary>
        /// Starts the full firmware download on a worker that reports to progress_firmware.
        /// </summary>
        void Program_LPL_click(object sender, RoutedEventArgs e)
        {

            var program_image_worker = new BackgroundWorker
            {
                // this allows our worker to report progress during work
                WorkerReportsProgress = true,
            };

            program_image_worker.DoWork += new DoWorkEventHandler(worker_DoWork_ProgramLPL);

            program_image_worker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged);

            program_image_worker.RunWorkerAsync();
        }

        /// <summary>
        /// Runs a three-stage download: StartFirmwareDownload, WriteFirmwareImageLPL, then
        /// FirmwareDownloadComplete, each followed by GetCDBStatus with its own timeout. A poll
        /// result of 1 moves on. A result of 2 hands control to worker_DoWork_AbortFW on the same
        /// worker. Any other result stops with the CDB reply shown in the grid.
        /// </summary>
        void worker_DoWork_ProgramLPL(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            byte[] rx = new byte[0x02];
            bool status = true;

            Dispatcher.Invoke((Action)(() =>
            {
                // Only the file-name box is checked. The bytes themselves come from the image
                // field that Browse_click filled.
                if (string.IsNullOrEmpty(browse_file.Text))
                {
                    MessageBox.Show("Please browse the corresponding file", "Error", MessageBoxButton.OK, MessageBoxImage.Stop);
                    status = false;
                }
            }));

            if (status == false)
                return;

            // image_size is the file length in bytes, for example 262144 for a 256 KiB file. It is
            // passed to the size query and to both the start and write calls.
            UInt32 image_size = (UInt32)image.Length;
            UInt32 status_size = 0;

            PauseMonitor();

            worker.ReportProgress(0, String.Format("Processing"));
            Thread.Sleep(100);
            worker.ReportProgress(10, String.Format("Starting Firmware Upgrade"));
            Thread.Sleep(100);



            Dispatcher.Invoke((Action)(() =>
            {
                tbc_tabControl.IsEnabled = false;
            }));


            // The manager returns how many status flag entries the write needs for this image
            // size. status_flag is resized to that count before it goes to WriteFirmwareImageLPL.
            status_size = msaManager.GetStatusFlagArraySizeLPL(image_size);

            // Array.Resize allocates an array of the new length and copies the old elements that
            // still fit. Convert.ToInt32 throws OverflowException if status_size is above
            // int.MaxValue.
            Array.Resize(ref status_flag, Convert.ToInt32(status_size));

            // Called before timeOutUser, timeOutStart, timeOutWrite and timeOutComplete are read
            // further down this method.
            CDBTimeoutGetter();

            msaManager.StartFirmwareDownload(image, image_size);

            // A nonzero timeOutUser overrides every stage. With timeOutUser = 0, the start poll
            // waits timeOutStart, the write poll waits timeOutWrite and the complete poll waits
            // timeOutComplete.
            int delay_time = (timeOutUser != 0) ? timeOutUser : timeOutStart;

            // CDBArray is reused for all three polls, so the grid shows the reply of whichever
            // stage ran last.
            byte[] CDBArray = new byte[0x0A];

            int ret_status = msaManager.GetCDBStatus(delay_time, ref CDBArray);


            // Status 2 runs the firmware abort directly on this thread with the same sender, so
            // its progress lands on the same bar. This method then returns, and the abort routine
            // re-enables the tab control and calls ResumeMonitor.
            if (ret_status == 2)
            {
                worker_DoWork_AbortFW(sender, e);
                return;
            }

            if (ret_status == 1)
            {
                worker.ReportProgress(40, String.Format("Start Firmware Command Execution Success"));
                Thread.Sleep(100);
            }
            else
            {
                // A first reply byte of 0x46 gets its own "Insufficient Privilege" message. Both
                // failure branches re-enable the tab control, show the reply and resume the
                // monitor before returning.
                if (CDBArray[0] == 0x46)
                {
                    Dispatcher.Invoke((Action)(() =>
                    {
                        tbc_tabControl.IsEnabled = true;

                        data_grid_firmware.StartCDBDataGrid(0x02, CDBArray, null, null);


                    }));
                    worker.ReportProgress(0, String.Format("Insufficient Privilege"));
                    ResumeMonitor();
                    return;
                }


                Dispatcher.Invoke((Action)(() =>
                {
                    tbc_tabControl.IsEnabled = true;

                    data_grid_firmware.StartCDBDataGrid(0x02, CDBArray, null, null);


                }));

                worker.ReportProgress(0, String.Format("Start Firmware Upgrade Command Execution Failed"));
                ResumeMonitor();
                return;
            }

            // 50% marks the start of the write. No further progress is reported until the write's
            // poll returns.
            worker.ReportProgress(50, String.Format("Programming... "));

            delay_time = (timeOutUser != 0) ? timeOutUser : timeOutWrite;

            // The status_flag array sized above is passed along with the image.
            msaManager.WriteFirmwareImageLPL(image, image_size, status_flag);

            ret_status = msaManager.GetCDBStatus(delay_time, ref CDBArray);
            if (ret_status == 2)
            {
                worker_DoWork_AbortFW(sender, e);
                return;
            }

            // After the write, a status of 1 moves on to the download-complete step. Any other
            // status stops the download.
            if (ret_status != 1)
            {
                Dispatcher.Invoke((Action)(() =>
                {
                    tbc_tabControl.IsEnabled = true;

                    data_grid_firmware.StartCDBDataGrid(0x02, CDBArray, null, null);
                }));
                worker.ReportProgress(0, String.Format("Write Firmware LPL Command Execution Failed"));
                ResumeMonitor();
                return;
            }
            worker.ReportProgress(90, String.Format("Write Firmware LPL Command Success"));
            Thread.Sleep(100);

            // Download complete is the last of the three stages: start, write, complete. It is
            // sent only after start succeeded and the write stage returned 1.
            msaManager.FirmwareDownloadComplete();

            delay_time = (timeOutUser != 0) ? timeOutUser : timeOutComplete;

            ret_status = msaManager.GetCDBStatus(delay_time, ref CDBArray);
            if (ret_status == 2)
            {
                worker_DoWork_AbortFW(sender, e);
                return;
            }


            // The grid and the tab control are updated on both outcomes of the complete stage,
            // before the result is judged.
            Dispatcher.Invoke((Action)(() =>
            {
                tbc_tabControl.IsEnabled = true;

                data_grid_firmware.StartCDBDataGrid(0x02, CDBArray, null, null);


            }));

            // On success, the message box tells the user to use Run and then Commit once the image
            // works. Nothing in this method runs or commits the image.
            if (ret_status == 1)
            {
                worker.ReportProgress(100, String.Format("Firmware Download Complete Success"));
                MessageBox.Show("Firmware Successfully Upgraded\nPlease use Run command to switch to the new firmware\nUse Commit command only if the new image is working properly", "Success", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            else
            {
                // The failure branch resumes and returns. The success path falls through to the
                // ResumeMonitor at the end, so either outcome resumes once.
                worker.ReportProgress(0, String.Format("Firmware Download Complete Command Execution Failed"));
                ResumeMonitor();
                return;
            }

            ResumeMonitor();

        }

        /// <summary>
        /// Progress handler for the firmware bar, wired to the info, program, commit, abort and
        /// copy workers. Each ReportProgress call in this file passes a string, so the cast of
        /// UserState holds for them.
        /// </summary>
        void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progress_firmware.Progress_Bar.Value = e.ProgressPercentage;
            progress_firmware.Status_Text.Text = (string)e.UserState;
        }

        /// <summary>
        /// Starts the commit-image command on a worker that reports to the firmware bar.
        /// </summary>
        void Commit_Image_click(object sender, RoutedEventArgs e)
        {
            var commit_image_worker = new BackgroundWorker
            {
                // this allows our worker to report progress during work
                WorkerReportsProgress = true,
            };

            commit_image_worker.DoWork += new DoWorkEventHandler(worker_DoWork_CommitImage);

            commit_image_worker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged);

            commit_image_worker.RunWorkerAsync();
        }

        /// <summary>
        /// Sends CommitImage and polls with timeOutWrite, or timeOutUser when nonzero. The tab
        /// control, monitor and grid are restored before the result is judged. A poll result of 2
        /// then starts the firmware abort as its own pause and resume cycle on the same worker.
        /// </summary>
        void worker_DoWork_CommitImage(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            byte[] rx = new byte[0x02];

            PauseMonitor();

            worker.ReportProgress(0, String.Format("Processing"));
            Thread.Sleep(100);
            worker.ReportProgress(40, String.Format("Executing Commit Image Command"));
            Thread.Sleep(100);

            Dispatcher.Invoke((Action)(() =>
            {
                tbc_tabControl.IsEnabled = false;
            }));

            CDBTimeoutGetter();

            msaManager.CommitImage();

            int delay_time = (timeOutUser != 0) ? timeOutUser : timeOutWrite;

            byte[] CDBArray = new byte[0x0A];

            int ret_status = msaManager.GetCDBStatus(delay_time, ref CDBArray);

            Dispatcher.Invoke((Action)(() =>
            {
                tbc_tabControl.IsEnabled = true;
            }));

            ResumeMonitor();

            Dispatcher.Invoke((Action)(() =>
            {
                data_grid_firmware.StartCDBDataGrid(0x02, CDBArray, null, null);

            }));

            if (ret_status == 1)
            {
                worker.ReportProgress(100, String.Format("Success"));
            }
            else if (ret_status == 2)
            {
                worker_DoWork_AbortFW(sender, e);
            }
            else
            {
                // On failure, a first reply byte of 0x46 means insufficient privilege, as in the
                // download's start stage.
                if (CDBArray[0] == 0x46)
                    worker.ReportProgress(0, String.Format("Insufficient Privilege"));
                else
                    worker.ReportProgress(0, String.Format("Execution Failed"));
            }
        }

        /// <summary>
        /// Starts the firmware abort from its button. This is the same DoWork method that the
        /// download and commit workers call directly on status 2.
        /// </summary>
        void Abort_Firmware_Click(object sender, RoutedEventArgs e)
        {
            var abort_firmware_worker = new BackgroundWorker
            {
                // this allows our worker to report progress during work
                WorkerReportsProgress = true,
            };

            // what to do in the background thread 
            abort_firmware_worker.DoWork += new DoWorkEventHandler(worker_DoWork_AbortFW);
            abort_firmware_worker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged);

            abort_firmware_worker.RunWorkerAsync();
        }

        /// <summary>
        /// Sends AbortFirmwareDownload and polls with timeOutAbort unless timeOutUser is nonzero.
        /// When called directly, sender is the caller's worker, so progress goes to the bar that
        /// caller was using. Here a poll result of 2 is treated like any other failure.
        /// </summary>
        void worker_DoWork_AbortFW(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            byte[] rx = new byte[0x02];

            PauseMonitor();

            worker.ReportProgress(0, String.Format("Processing"));
            Thread.Sleep(100);
            worker.ReportProgress(40, String.Format("Aborting FW Download"));
            Thread.Sleep(100);

            Dispatcher.Invoke((Action)(() =>
            {
                tbc_tabControl.IsEnabled = false;
            }));

            // Called before timeOutUser and timeOutAbort are read below.
            CDBTimeoutGetter();

            msaManager.AbortFirmwareDownload();

            int delay = (timeOutUser != 0) ? timeOutUser : timeOutAbort;

            byte[] CDBArray = new byte[0x0A];
            int ret_status = msaManager.GetCDBStatus(delay, ref CDBArray);

            Dispatcher.Invoke((Action)(() =>
            {
                tbc_tabControl.IsEnabled = true;
            }));

            ResumeMonitor();


            Dispatcher.Invoke((Action)(() =>
            {
                data_grid_firmware.StartCDBDataGrid(0x02, CDBArray, null, null);

            }));

            if (ret_status == 1)
            {
                worker.ReportProgress(100, String.Format("Success"));
            }
            else
            {
                if (CDBArray[0] == 0x46)
                    worker.ReportProgress(0, String.Format("Insufficient Privilege"));
                else
                    worker.ReportProgress(0, String.Format("Execution Failed"));
            }
        }

        /// <summary>
        /// Starts the image copy with worker_DoWork_CopyImageAB as DoWork, reporting to the
        /// firmware bar like the other firmware commands.
        /// </summary>
        void Copy_Image_AB_Click(object sender, RoutedEventArgs e) { 
            var copy_firmware_worker = new BackgroundWorker
            {
                // this allows our worker to report progress during work
                WorkerReportsProgress = true,
            };

            // what to do in the background thread 
            copy_firmware_worker.DoWork += new DoWorkEventHandler(worker_DoWork_CopyImageAB);
            copy_firmware_worker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged);

            copy_firmware_worker.RunWorkerAsync();
        }
    }
}
