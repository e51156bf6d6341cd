/*
 * Runs module firmware operations from button clicks. Each click creates a BackgroundWorker whose
 * DoWork handler pauses monitoring, disables tbc_tabControl through the UI dispatcher, and drives
 * a command sequence through msaManager, reporting a percentage and status text along the way. The
 * program and read handlers share one sequence: send Start, wait on GetCDBStatus, transfer the
 * image blocks while filling status_flag, check the flags, then send Complete and wait again. Wait
 * times come from CDBTimeoutGetter, which decodes them from the feature bytes, unless timeOutUser,
 * set from the timeout text box, is non-zero. The image, image_read, address_read and status_flag
 * fields are shared across handlers and resized on each run.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Input;
using Microsoft.Win32;
using System.IO;
using System.ComponentModel;
using QUAREDEX.User_Controls;
using System.Collections.Generic;
using System.Threading;

namespace QUAREDEX.User_Controls
{
    /// <summary>
    /// Interaction logic for UC_OSFPXD.xaml
    /// </summary>
    public partial class UC_OSFPXD : UserControl
    {
        /// <summary>
        /// Runs worker_DoWork_BertDiagnostics on a thread-pool thread. BackgroundWorker raises
        /// ProgressChanged on the thread that called RunWorkerAsync, here the UI thread, so
        /// worker_ProgressChanged_Features can touch controls directly.
        /// </summary>
        private void bert_Click(object sender, RoutedEventArgs e)
        {
            // WorkerReportsProgress must be true, or each ReportProgress call in the DoWork
            // handler throws InvalidOperationException.
            var worker = new BackgroundWorker { WorkerReportsProgress = true };
            worker.DoWork += worker_DoWork_BertDiagnostics;
            worker.ProgressChanged += worker_ProgressChanged_Features;
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Each click builds a fresh worker for the feature query, and its progress goes to the
        /// same features handler that bert_Click uses.
        /// </summary>
        private void fw_features_Click(object sender, RoutedEventArgs e)
        {
            var worker = new BackgroundWorker { WorkerReportsProgress = true };
            worker.DoWork += worker_DoWork_FWFeatures;
            worker.ProgressChanged += worker_ProgressChanged_Features;
            worker.RunWorkerAsync();
        }
        /// <summary>
        /// Feature list contents
        /// </summary>
        private void worker_DoWork_FWFeatures(object sender, DoWorkEventArgs e)
        {
            // sender is the BackgroundWorker that raised DoWork. The null-conditional calls below
            // skip progress reporting if this method is ever run with some other sender.
            var worker = sender as BackgroundWorker;
            // length is the byte count handed to the data grid. The preallocated array is replaced
            // by whatever FirmwareUpdateFeatures returns.
            byte length = 20;
            byte[] returnarray = new byte[length];

            // Monitoring is paused only around the device query and resumed before the grid is
            // filled, so building the label lists and updating the UI happen with monitoring
            // active again.
            PauseMonitor();
            worker?.ReportProgress(0, string.Format("Processing"));
            // Each short sleep keeps a status text on screen for about 100 ms before the next
            // update replaces it.
            Thread.Sleep(100);

            worker?.ReportProgress(40, string.Format("Executing FW Features Command"));
            Thread.Sleep(100);

            // DoWork runs off the UI thread, so every access to a WPF control goes through
            // Dispatcher.Invoke. Invoke blocks until the UI thread has run the action, so the tab
            // control is already disabled before the query starts.
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                tbc_tabControl.IsEnabled = false;
            }));

            // Reads the firmware-update feature bytes from the module. CDBTimeoutGetter issues the
            // same call and decodes bytes 10 through 19 of its result as timeouts.
            returnarray = msaManager.FirmwareUpdateFeatures();

            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                tbc_tabControl.IsEnabled = true;
            }));

            ResumeMonitor();

            // The name and description lists are paired by index when passed to the grid, so an
            // entry added to or removed from one list needs the matching change in the other.
            List<string> name = new List<string>();
            name.Add("Firmware download password type");
            name.Add("Copy/Abort/Full Image Readback");
            name.Add("Start command payload size");
            name.Add("Erased Byte");
            name.Add("bsize");
            name.Add("Write LPL / EPL");
            name.Add("Read LPL / EPL");
            name.Add("Run Image A or B hitless supported");
            name.Add("CMD Start 0101h max time ms(MSB)");
            name.Add("CMD Start 0101h max time ms(LSB)");
            name.Add("CMD Start 0102h max time ms(MSB)");
            name.Add("CMD Start 0102h max time ms(LSB)");
            name.Add("CMD Write 0103h/0104h max time ms (MSB)");
            name.Add("CMD Write 0103h/0104h max time ms (LSB)");
            name.Add("CMD Start 0107h max time ms(MSB)");
            name.Add("CMD Start 0107h max time ms(LSB)");
            name.Add("CMD Start 0108h max time ms(MSB)");
            name.Add("CMD Start 0108h max time ms(LSB)");

            List<string> description = new List<string>();
            description.Add("00h: Download unlocked by vendor password \n01h: Download unlocked by vendor password sequence \n80h: Download unlocked by standard MSA password");
            description.Add("Bit0: Abort Support \nBit1: Copy Support \nBit2: Skipping Erased Blocks Support \nBit3 - 6: Reserved \nBit7:Full Image Readback Support");
            description.Add("Start command payload size in bytes");
            description.Add("The default erased byte value");
            description.Add("Block size = (bsize + 1) * 8 \nE.g.bsize= 0.Block Size = 8. \nE.g.bsize= 13.Block Size = 112. \nE.g.bsize= 63.Block Size = 512. \nE.g.bsize= 255.Block Size = 2048.");
            description.Add("Firmware upgrade supported mechanism \n00h: None Supported \n01h: Write to LPL supported \n10h: Write to EPL supported \n11h: Both Write to LPL and EPL supported");
            description.Add("Firmware read / readback support mechanism.\n00h: None Supported.\n01h: Read to LPL supported.\n10h: Read to EPL supported.\n11h: Both Write to LPL and EPL supported");
            description.Add("0 : CMD Run A or B causes a reset. Traffic is affected.\n1 : CMD Run A or B may reset but module will do its best\nto maintain traffic and management states.Data path\nfunctions are not reset.");
            description.Add("This is the maximum execution time for a CDB Start\ncommand to complete execution(MSB)");
            description.Add("This is the maximum execution time for a CDB Start\ncommand to complete execution(LSB)");
            description.Add("This is the maximum execution time for a CDB Abort\ncommand to complete execution(MSB)");
            description.Add("This is the maximum execution time for a CDB Abort\ncommand to complete execution(LSB)");
            description.Add("This is the maximum execution time for a CDB Write\ncommand to complete execution(MSB)");
            description.Add("This is the maximum execution time for a CDB Write\ncommand to complete execution(LSB)");
            description.Add("This is the maximum execution time for a CDB Complete\ncommand to complete execution(MSB)");
            description.Add("This is the maximum execution time for a CDB Complete\ncommand to complete execution(MSB)");
            description.Add("This is the maximum execution time for a CDB Copy\ncommand to complete execution(MSB)");
            description.Add("This is the maximum execution time for a CDB Copy\ncommand to complete execution(MSB)");

            // StartCDBDataGrid receives the raw returned bytes together with both label lists and
            // is run on the UI thread.
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                data_grid_feature.StartCDBDataGrid(length, returnarray, name, description);
            }));

            // Only a first byte equal to 1 is reported as success. Any other value, including 0,
            // produces the Execution Failed message.
            if (returnarray[0] == (byte)1)
            {
                worker?.ReportProgress(100, string.Format("Success"));
            }
            else
            {
                worker?.ReportProgress(0, string.Format("Execution Failed"));
            }
        }
        private void browse_file_TextChanged(object sender, TextChangedEventArgs e)
        {

        }

        /// <summary>
        /// Marks the input as handled, and so drops it, whenever the typed fragment does not parse
        /// as an int. Digits pass through, while letters or a lone minus sign never reach the box.
        /// </summary>
        private void txt_timeout_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            int line;
            e.Handled = !int.TryParse(e.Text, out line);
        }

        /// <summary>
        /// Applies the same parse rule as txt_timeout_TextChanged when the Enter key is released.
        /// </summary>
        private void txt_timeout_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                int value;
                timeOutUser=txt_timeout.Text == "" ? 0 : (int.TryParse(txt_timeout.Text, out value) ? value : timeOutUser);
            }
        }

        private void txt_timeout_TextChanged(object sender, TextChangedEventArgs e)
        {
            int value;
            // Empty text sets timeOutUser to 0, which makes every phase fall back to the module's
            // own timeout. Text that fails to parse keeps the previous value: 3000000000, for
            // example, exceeds int.MaxValue. Any other number becomes the wait for every phase.
            timeOutUser=txt_timeout.Text == "" ? 0 : (int.TryParse(txt_timeout.Text, out value) ? value : timeOutUser);
        }

        private void delay_run_1_TextChanged(object sender, TextChangedEventArgs e)
        {

        }

        private void delay_run_2_TextChanged(object sender, TextChangedEventArgs e)
        {

        }

        private void cb_run_image_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        /// <summary>
        /// Offers only .bin files. The chosen path goes into browse_file, which the program and
        /// read workers test for emptiness. The whole file is loaded into image, whose length sets
        /// the later array sizes and the download length.
        /// </summary>
        private void firmware_file_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Bin Files (*.bin)|*.bin";
            if (openFileDialog.ShowDialog() == true)
            {
                browse_file.Text = openFileDialog.FileName;
                // File.ReadAllBytes reads the entire file in one call. Nothing here catches
                // exceptions, so an I/O error propagates out of the click handler.
                image = File.ReadAllBytes(openFileDialog.FileName);
            }
        }

        /// <summary>
        /// Unlike the feature handlers, this worker reports to worker_ProgressChanged, which drives
        /// progress_firmware.
        /// </summary>
        private void program_lpl_Click(object sender, RoutedEventArgs e)
        {
            var worker = new BackgroundWorker { WorkerReportsProgress = true };
            worker.DoWork += worker_DoWork_ProgramLPL;
            worker.ProgressChanged += worker_ProgressChanged;
            worker.RunWorkerAsync();
        }


        /// <summary>
        /// Runs on the UI thread, so it sets the bar and text directly. UserState carries the
        /// string passed to ReportProgress, and the as cast yields null for any state that is not a
        /// string.
        /// </summary>
        private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progress_firmware.Progress_Bar.Value = e.ProgressPercentage;
            progress_firmware.Status_Text.Text = e.UserState as string;
        }

        /// <summary>
        /// Queries the feature bytes again and joins each big-endian pair into a wait value: bytes
        /// 10-11 for Start, 12-13 for Abort, 14-15 for Write, 16-17 for Complete and 18-19 for
        /// Copy. If IsBitSet reports BIT3 of byte 3, every value is multiplied by 10. For example,
        /// bytes 14 and 15 holding 0x01 and 0xF4 give (1 &lt;&lt; 8) | 244 = 500, or 5000 with the
        /// bit set.
        /// </summary>
        private void CDBTimeoutGetter()
        {
            fwFeaturesCDB = msaManager.FirmwareUpdateFeatures();
            timeMultiplier = msaManager.IsBitSet(fwFeaturesCDB[3], BITS.BIT3) ? 10 : 1;
            timeOutStart = fwFeaturesCDB[10];
            timeOutStart = (timeOutStart << 8) | fwFeaturesCDB[11];
            // The multiplier is applied after the two bytes are joined, so it scales the full
            // 16-bit value. The largest possible result is 65535 * 10 = 655350.
            timeOutStart= timeOutStart * timeMultiplier;
            timeOutAbort = fwFeaturesCDB[12];
            timeOutAbort = (timeOutAbort << 8) | fwFeaturesCDB[13];
            timeOutAbort = timeOutAbort * timeMultiplier;
            timeOutWrite = fwFeaturesCDB[14];
            timeOutWrite = (timeOutWrite << 8) | fwFeaturesCDB[15];
            timeOutWrite= timeOutWrite * timeMultiplier;
            timeOutComplete = fwFeaturesCDB[16];
            timeOutComplete = (timeOutComplete << 8) | fwFeaturesCDB[17];
            timeOutComplete=timeOutComplete * timeMultiplier;
            timeOutCopy = fwFeaturesCDB[18];
            timeOutCopy = (timeOutCopy << 8) | fwFeaturesCDB[19];
            timeOutCopy = timeOutCopy * timeMultiplier;
        }

        /// <summary>
        /// Sends the abort command, waits for its status, shows the first two status bytes and
        /// reports the result. The program and read workers also call it directly, on their own
        /// thread and worker, whenever a wait returns CDB_CMD_ABORTED, so this method's progress
        /// messages and tab re-enabling end those runs.
        /// </summary>
        private void worker_DoWork_AbortFW(object sender, DoWorkEventArgs e)
        {
            var worker = sender as BackgroundWorker;
            byte[] CDBArray = new byte[2];
            int status;
            PauseMonitor();
            worker?.ReportProgress(0, string.Format("Processing"));
            Thread.Sleep(100);

            worker?.ReportProgress(40, string.Format("Aborting FW Download"));
            Thread.Sleep(100);

            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                tbc_tabControl.IsEnabled = false;
            }));

            // Refreshes the timeout fields so that timeOutAbort reflects the module that is
            // currently attached.
            CDBTimeoutGetter();
            msaManager.AbortFirmwareDownload();
            // A non-zero timeOutUser overrides the module value. With timeOutUser 0 and
            // timeOutAbort 500 the wait is 500; with timeOutUser 2000 it is 2000.
            int timeToWait = timeOutUser == 0 ? timeOutAbort : timeOutUser;
            // GetCDBStatus takes this array by ref to return status bytes. Only the first two are
            // passed to the grid below.
            CDBArray = new byte[10];
            status =  msaManager.GetCDBStatus(timeToWait,ref CDBArray);

            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                tbc_tabControl.IsEnabled = true;
            }));

            ResumeMonitor();

            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                data_grid_firmware.StartCDBDataGrid(2, CDBArray, null, null);
            }));


            // Status is compared against the enum's integer value. On failure, a first status byte
            // of 0x46 is reported as its own message, the same check the other workers make, and
            // any other byte gives the generic failure.
            if (status == Convert.ToInt32(Message_Status.CDB_SUCCESS))
            {
                worker?.ReportProgress(100, string.Format("Success"));
            }
            else
            {
                if(CDBArray[0]==0x46) //Insufficient privilege
                {
                    worker?.ReportProgress(0, string.Format("Insufficient Privilege"));
                }
                else
                    worker?.ReportProgress(0, string.Format("Execution Failed"));
            }

        }
        /// <summary>
        /// Writes image to the module through the LPL path: Start, write all blocks while filling
        /// status_flag, verify each block's flag, then Complete. A wait that returns
        /// CDB_CMD_ABORTED hands over to worker_DoWork_AbortFW. Every other failure re-enables the
        /// tab control, shows the status bytes, reports 0% and resumes monitoring before returning.
        /// </summary>
        private void worker_DoWork_ProgramLPL(object sender, DoWorkEventArgs e)
        {
            var worker = sender as BackgroundWorker;
            byte[] CDBArray = new byte[2];
            int status;
            // check is written inside the dispatcher callback. Invoke is synchronous, so check
            // already holds its final value when it is tested right afterwards.
            bool check = true;
            
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                if (string.IsNullOrEmpty(browse_file.Text))
                {
                    MessageBox.Show("Please browse the corresponding file", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    check = false;
                }
            }));
            if (!check)
            {
                return;
            }
            // image holds the bytes loaded by firmware_file_Click. Its length is both the download
            // size passed to Start and the input used to size status_flag.
            UInt32 imageSize = (UInt32)image.Length;
            UInt32 i = 0;
            UInt32 flagarraysize = 0;
            PauseMonitor();
            worker?.ReportProgress(0, string.Format("Processing"));
            Thread.Sleep(100);
            worker?.ReportProgress(10, string.Format("Starting Firmware Upgrade"));
            Thread.Sleep(100);

            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                tbc_tabControl.IsEnabled = false;
            }));

            // Uses the LPL variant of the flag-size query; the EPL worker calls
            // GetStatusFlagArraySize instead.
            flagarraysize = msaManager.GetStatusFlagArraySizeLPL(imageSize);
            // Array.Resize allocates a new array when status_flag is null and otherwise copies it
            // into a new array of the given size. Convert.ToInt32 throws if the size exceeds
            // int.MaxValue.
            Array.Resize(ref status_flag, Convert.ToInt32(flagarraysize));
            // Must run before any timeToWait is computed, because it fills timeOutStart,
            // timeOutWrite and timeOutComplete, which the three waits below use.
            CDBTimeoutGetter();
            msaManager.StartFirmwareDownload(image, imageSize);
            int timeToWait = timeOutUser == 0 ? timeOutStart : timeOutUser;
            // The 2-byte array is replaced with 10 bytes before the first wait. The same array is
            // then reused by the later waits and is what the grid shows on each exit.
            CDBArray = new byte[10];
            status = msaManager.GetCDBStatus(timeToWait,ref CDBArray);
            // The aborted status is tested before success, so the abort routine, not the failure
            // branch, finishes the run in that case.
            if (status == Convert.ToInt32(Message_Status.CDB_CMD_ABORTED))
            {
                worker_DoWork_AbortFW(sender, e);
                return;
            }
            if (status == Convert.ToInt32(Message_Status.CDB_SUCCESS))
            {
                worker?.ReportProgress(40, string.Format("Start Firmware Command Execution Success"));
                Thread.Sleep(100);
            }
            else
            {
                if (CDBArray[0] == 0x46)    //Insufficient privilege
                {
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        tbc_tabControl.IsEnabled = true;
                        data_grid_firmware.StartCDBDataGrid(2, CDBArray, null, null);
                    }));
                    worker?.ReportProgress(0, string.Format("Insufficient Privilege"));
                    ResumeMonitor();
                    return;
                }
                else
                {
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        tbc_tabControl.IsEnabled = true;
                        data_grid_firmware.StartCDBDataGrid(2, CDBArray, null, null);
                    }));
                    worker?.ReportProgress(0, string.Format("Start Firmware Upgrade Command Execution Failed"));
                    ResumeMonitor();
                    return;
                }
            }
            worker?.ReportProgress(50, string.Format("Programming... "));

            timeToWait = timeOutUser == 0 ? timeOutWrite : timeOutUser;
            // status_flag is passed in for the write to fill with per-block results, which are
            // checked once the status wait below succeeds.
            msaManager.WriteFirmwareImageLPL(image, imageSize, status_flag);
            status = msaManager.GetCDBStatus(timeToWait,ref CDBArray);
            if(status == Convert.ToInt32(Message_Status.CDB_CMD_ABORTED))
            {
                worker_DoWork_AbortFW(sender, e);
                return;
            }
            if (status != Convert.ToInt32(Message_Status.CDB_SUCCESS))
            {
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    tbc_tabControl.IsEnabled = true;
                    data_grid_firmware.StartCDBDataGrid(2, CDBArray, null, null);
                }));
                worker?.ReportProgress(0, string.Format("Write Firmware LPL Command Execution Failed"));
                ResumeMonitor();
                return;
            }
            // Flags are read in pairs, starting at index 0 and stepping by 2, and the first byte
            // of each pair must be 1. For a 6-byte array, indexes 0, 2 and 4 are checked. The
            // first pair that fails stops the run, and an empty array passes without any checks.
            for (i = 0; i < status_flag.Length; i += 2)
            {
                if (status_flag[i] != 1)
                {
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        tbc_tabControl.IsEnabled = true;
                        data_grid_firmware.StartCDBDataGrid(2, CDBArray, null, null);
                    }));
                    worker?.ReportProgress(0, string.Format("Write Firmware LPL Command Execution Failed"));
                    ResumeMonitor();
                    return;
                }
            }
            worker?.ReportProgress(90, string.Format("Write Firmware LPL Command Success"));
            Thread.Sleep(100);

            // Complete is sent only after every checked flag has passed, and its wait uses
            // timeOutComplete.
            msaManager.FirmwareDownloadComplete();
            timeToWait = timeOutUser == 0 ? timeOutComplete : timeOutUser;
            status = msaManager.GetCDBStatus(timeToWait,ref CDBArray);
            if (status == Convert.ToInt32(Message_Status.CDB_CMD_ABORTED))
            {
                worker_DoWork_AbortFW(sender, e);
                return;
            }
            // The tab control is re-enabled and the status bytes are shown before the result
            // branch, so both outcomes leave the UI usable.
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                tbc_tabControl.IsEnabled = true;
                data_grid_firmware.StartCDBDataGrid(2, CDBArray, null, null);
            }));

            if (status == Convert.ToInt32(Message_Status.CDB_SUCCESS))
            {
                worker?.ReportProgress(100, string.Format("Firmware Download Complete Success"));
                // MessageBox.Show is modal and blocks this worker thread until the user closes the
                // box, so ResumeMonitor below runs only after that.
                MessageBox.Show("Firmware Successfully Upgraded\nPlease use Run command to switch to the new firmware\nUse Commit command only if the new image is working properly" , "Success", MessageBoxButton.OK, MessageBoxImage.Warning) ;
            }
            else
            {
                worker?.ReportProgress(0, string.Format("Firmware Download Complete Command Execution Failed"));
                ResumeMonitor();
                return;
            }
            ResumeMonitor();
        }
        /// <summary>
        /// Starts the EPL program sequence on a background worker that reports to
        /// progress_firmware.
        /// </summary>
        private void program_epl_Click(object sender, RoutedEventArgs e)
        {
            var worker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
            worker.DoWork += worker_DoWork_ProgramEPL;
            worker.ProgressChanged += worker_ProgressChanged;
            worker.RunWorkerAsync();
        }
        /// <summary>
        /// Programs image through the EPL path with the same Start and Complete steps as the LPL
        /// worker. Here the write call returns a bool, and after the write wait only a CDB_CHK_ERR
        /// status stops the run, so any other non-aborted status goes on to Complete.
        /// </summary>
        private void worker_DoWork_ProgramEPL(object sender, DoWorkEventArgs e)
        {
            var worker = sender as BackgroundWorker;
            bool check = true;

            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                if (string.IsNullOrEmpty(browse_file.Text))
                {
                    MessageBox.Show("Please browse the corresponding file", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    check = false;
                }
            }));
            if (!check)
            {
                return;
            }
            UInt32 imageSize = (UInt32)image.Length;
            UInt32 flagarraysize = 0;
            byte[] CDBArray = new byte[2];
            int status;
            PauseMonitor();
            worker?.ReportProgress(0, string.Format("Processing"));
            Thread.Sleep(100);
            worker?.ReportProgress(10, string.Format("Starting Firmware Upgrade"));
            Thread.Sleep(100);

            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                tbc_tabControl.IsEnabled = false;
            }));

            // EPL flags are sized with GetStatusFlagArraySize, the variant without the LPL suffix.
            flagarraysize = msaManager.GetStatusFlagArraySize(imageSize);
            Array.Resize(ref status_flag, Convert.ToInt32(flagarraysize));
            CDBTimeoutGetter();
            msaManager.StartFirmwareDownload(image, imageSize);
            int timeToWait = timeOutUser == 0 ? timeOutStart : timeOutUser;
            CDBArray = new byte[10];
            status = msaManager.GetCDBStatus(timeToWait,ref CDBArray);
            if (status == Convert.ToInt32(Message_Status.CDB_CMD_ABORTED))
            {
                worker_DoWork_AbortFW(sender, e);
                return;
            }
            if (status == Convert.ToInt32(Message_Status.CDB_SUCCESS))
            {
                worker?.ReportProgress(40, string.Format("Start Command Execution Success"));
                Thread.Sleep(100);
            }
            else
            {
                if (CDBArray[0] == 0x46)    //Insufficient privilege
                {
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        tbc_tabControl.IsEnabled = true;
                        data_grid_firmware.StartCDBDataGrid(2, CDBArray, null, null);
                    }));
                    worker?.ReportProgress(0, string.Format("Insufficient Privilege"));
                    ResumeMonitor();
                    return;
                }
                else
                {
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        tbc_tabControl.IsEnabled = true;
                        data_grid_firmware.StartCDBDataGrid(2, CDBArray, null, null);
                    }));
                    worker?.ReportProgress(0, string.Format("Start Firmware Upgrade Command Execution Failed"));
                    ResumeMonitor();
                    return;
                }
            }
            worker?.ReportProgress(50, string.Format("Programming... "));

            timeToWait = timeOutUser == 0 ? timeOutWrite : timeOutUser;
            // A false return stops the run before any status wait. The tab control is re-enabled
            // and monitoring resumed, but the grid keeps the bytes from the Start wait.
            if (msaManager.WriteFirmwareImageEPL(image, imageSize, status_flag) == false)
            {
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    tbc_tabControl.IsEnabled = true;
                }));
                worker?.ReportProgress(100, string.Format("Failed to write Firmware image."));
                ResumeMonitor();
                return;
            }
            status = msaManager.GetCDBStatus(timeToWait,ref CDBArray);
            if (status == Convert.ToInt32(Message_Status.CDB_CMD_ABORTED))
            {
                worker_DoWork_AbortFW(sender, e);
                return;
            }
            if (status == Convert.ToInt32(Message_Status.CDB_CHK_ERR))
            {
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    tbc_tabControl.IsEnabled = true;
                    data_grid_firmware.StartCDBDataGrid(2, CDBArray, null, null);
                }));
                worker?.ReportProgress(0, string.Format("Write Firmware EPL Command Execution Failed"));
                ResumeMonitor();
                return;
            }
            worker?.ReportProgress(90, string.Format("Write Firmware EPL Command Success"));
            Thread.Sleep(100);

            msaManager.FirmwareDownloadComplete();
            timeToWait = timeOutUser == 0 ? timeOutComplete : timeOutUser;
            status = msaManager.GetCDBStatus(timeToWait,ref CDBArray);
            if (status == Convert.ToInt32(Message_Status.CDB_CMD_ABORTED))
            {
                worker_DoWork_AbortFW(sender, e);
                return;
            }
            // The two Invoke calls run in order on the UI thread, so the tab control is enabled
            // before the grid is filled.
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                tbc_tabControl.IsEnabled = true;
            }));

            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                data_grid_firmware.StartCDBDataGrid(2, CDBArray, null, null);
            }));


            if (status == Convert.ToInt32(Message_Status.CDB_SUCCESS))
            {
                worker?.ReportProgress(100, string.Format("Firmware Download Complete Success"));
                MessageBox.Show("Firmware Successfully Upgraded \nPlease use Run command to switch to the new firmware \nUse commit firmware command only if the new image is working properly ", "Success", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            else
            {
                worker?.ReportProgress(0, string.Format("Firmware Download Complete Execution Failed"));
                ResumeMonitor();
                return;
            }
            ResumeMonitor();
        }

        /// <summary>
        /// Starts the EPL readback on a background worker that reports to progress_firmware.
        /// </summary>
        private void read_EPL_Click(object sender, RoutedEventArgs e)
        {
            var worker = new BackgroundWorker { WorkerReportsProgress = true };
            worker.DoWork += worker_DoWork_ReadEPL;
            worker.ProgressChanged += worker_ProgressChanged;
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Reads the image back through the EPL path into image_read. A chosen file is still
        /// required, because its length sizes image_read and status_flag and is passed to Start.
        /// The bytes that are read stay in image_read and are not saved to disk by this method.
        /// </summary>
        private void worker_DoWork_ReadEPL(object sender, DoWorkEventArgs e)
        {
            var worker = sender as BackgroundWorker;
            bool check = true;
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                if (string.IsNullOrEmpty(browse_file.Text))
                {
                    MessageBox.Show("Please browse the corresponding file", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    check = false;
                }
            }));
            if (!check)
            {
                return;
            }
            UInt32 imageSize = (UInt32)image.Length;
            UInt32 i = 0;
            UInt32 imagearraysize = 0;
            UInt32 yebloxarraysize = 0;
            UInt32 flagarraysize = 0;
            byte[] CDBArray = new byte[2];
            int status;
            PauseMonitor();
            worker?.ReportProgress(0, string.Format("Processing"));
            Thread.Sleep(100);
            worker?.ReportProgress(10, string.Format("Starting Firmware Read"));
            Thread.Sleep(100);

            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                tbc_tabControl.IsEnabled = false;
            }));
            // Sizes are computed from the chosen file's length. image_read and status_flag are
            // resized to the image and flag sizes returned here.
            imagearraysize = msaManager.GetImageArraySize(imageSize);
            yebloxarraysize = msaManager.GetAddressOfBlockArraySize(imageSize);
            flagarraysize = msaManager.GetStatusFlagArraySize(imageSize);

            Array.Resize(ref image_read, Convert.ToInt32(imagearraysize));
            Array.Resize(ref status_flag, Convert.ToInt32(flagarraysize));
            CDBTimeoutGetter();
            msaManager.StartFirmwareDownload(image, imageSize);
            int timeToWait = timeOutUser == 0 ? timeOutStart : timeOutUser;
            CDBArray = new byte[10];
            status = msaManager.GetCDBStatus(timeToWait,ref CDBArray);
            if (status == Convert.ToInt32(Message_Status.CDB_CMD_ABORTED))
            {
                worker_DoWork_AbortFW(sender, e);
                return;
            }
            if (status == Convert.ToInt32(Message_Status.CDB_SUCCESS))
            {
                worker?.ReportProgress(40, string.Format("Start Command Execution Success"));
                Thread.Sleep(100);
            }
            else
            {
                if (CDBArray[0] == 0x46)    //Insufficient privilege
                {
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        tbc_tabControl.IsEnabled = true;
                        data_grid_firmware.StartCDBDataGrid(2, CDBArray, null, null);
                    }));
                    worker?.ReportProgress(0, string.Format("Insufficient Privilege"));
                    ResumeMonitor();
                    return;
                }
                else
                {
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        tbc_tabControl.IsEnabled = true;
                        data_grid_firmware.StartCDBDataGrid(2, CDBArray, null, null);
                    }));
                    worker?.ReportProgress(0, string.Format("Start Firmware Upgrade Command Execution Failed"));
                    ResumeMonitor();
                    return;
                }
            }
            worker?.ReportProgress(50, string.Format("Reading... "));

            // Fills image_read and status_flag. The wait that follows is bounded by timeOutWrite,
            // the same value the program workers use for their write step.
            msaManager.ReadFirmwareImageEPL(imageSize, image_read, status_flag);
            timeToWait = timeOutUser == 0 ? timeOutWrite : timeOutUser;
            status = msaManager.GetCDBStatus(timeToWait,ref CDBArray);
            if (status == Convert.ToInt32(Message_Status.CDB_CMD_ABORTED))
            {
                worker_DoWork_AbortFW(sender, e);
                return;
            }
            if (status != Convert.ToInt32(Message_Status.CDB_SUCCESS))
            {
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    tbc_tabControl.IsEnabled = true;
                    data_grid_firmware.StartCDBDataGrid(2, CDBArray, null, null);
                }));
                worker?.ReportProgress(0, string.Format("Read Firmware EPL Command Execution Failed"));
                ResumeMonitor();
                return;
            }
            // Uses the same pair check as the program workers: indexes 0, 2, 4 and so on must each
            // hold 1.
            for (i = 0; i < status_flag.Length; i += 2)
            {
                if ((status_flag[i] != 1)) //command execution status check
                {
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        tbc_tabControl.IsEnabled = true;
                        data_grid_firmware.StartCDBDataGrid(2, CDBArray, null, null);
                    }));
                    worker?.ReportProgress(0, string.Format("Read Firmware EPL Command Execution Failed"));
                    ResumeMonitor();
                    return;
                }
            }
            worker?.ReportProgress(90, string.Format("Read Firmware EPL Command Success"));
            Thread.Sleep(100);

            msaManager.FirmwareDownloadComplete();
            timeToWait = timeOutUser == 0 ? timeOutComplete : timeOutUser;
            status = msaManager.GetCDBStatus(timeToWait,ref CDBArray);
            if (status == Convert.ToInt32(Message_Status.CDB_CMD_ABORTED))
            {
                worker_DoWork_AbortFW(sender, e);
                return;
            }
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                tbc_tabControl.IsEnabled = true;
            }));

            // On this path the final grid shows the first two bytes of status_flag rather than
            // CDBArray.
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                data_grid_firmware.StartCDBDataGrid(2, status_flag, null, null);
            }));


            if (status == Convert.ToInt32(Message_Status.CDB_SUCCESS))
            {
                worker?.ReportProgress(100, string.Format("Firmware Download Complete Success"));
                MessageBox.Show("Firmware Successfully Read \n " , "Success", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            else
            {
                worker?.ReportProgress(0, string.Format("Firmware Download Complete Execution Failed"));
                ResumeMonitor();
                return;
            }
            ResumeMonitor();
        }

        /// <summary>
        /// Starts the LPL readback on a background worker that reports to progress_firmware.
        /// </summary>
        private void read_lpl_Click(object sender, RoutedEventArgs e)
        {
            var worker = new BackgroundWorker { WorkerReportsProgress = true };
            worker.DoWork += worker_DoWork_ReadLPL;
            worker.ProgressChanged += worker_ProgressChanged;
            worker.RunWorkerAsync();
        }
        /// <summary>
        /// Reads the image back through the LPL path into image_read and fills address_read
        /// alongside it. It differs from the EPL read in two ways: all three arrays are sized by
        /// the LPL queries, and a failing block's flag pair is copied into CDBArray so the grid
        /// shows those two bytes.
        /// </summary>
        private void worker_DoWork_ReadLPL(object sender, DoWorkEventArgs e)   //readback
        {
            var worker = sender as BackgroundWorker;
            bool check = true;
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                if (string.IsNullOrEmpty(browse_file.Text))
                {
                    MessageBox.Show("Please browse the corresponding file", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    check = false;
                }
            }));
            if (!check)
            {
                return;
            }
            UInt32 imageSize = (UInt32)image.Length;
            UInt32 i = 0;
            UInt32 imagearraysize = 0;
            UInt32 yebloxarraysize = 0;
            UInt32 flagarraysize = 0;
            byte[] CDBArray = new byte[2];
            int status;
            PauseMonitor();
            worker?.ReportProgress(0, string.Format("Processing"));
            Thread.Sleep(100);
            worker?.ReportProgress(10, string.Format("Starting Firmware Read"));
            Thread.Sleep(100);

            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                tbc_tabControl.IsEnabled = false;
            }));
            // Each of these sizes comes from the LPL variant of the size query for this image
            // length.
            imagearraysize = msaManager.GetImageArraySizeLPL(imageSize);
            yebloxarraysize = msaManager.GetAddressOfBlockArraySizeLPL(imageSize);
            flagarraysize = msaManager.GetStatusFlagArraySizeLPL(imageSize);

            Array.Resize(ref image_read, Convert.ToInt32(imagearraysize));
            // Only the LPL read needs address_read, sized by GetAddressOfBlockArraySizeLPL for this
            // image.
            Array.Resize(ref address_read, Convert.ToInt32(yebloxarraysize));
            Array.Resize(ref status_flag, Convert.ToInt32(flagarraysize));
            CDBTimeoutGetter();
            msaManager.StartFirmwareDownload(image, imageSize);
            int timeToWait = timeOutUser == 0 ? timeOutStart : timeOutUser;
            CDBArray = new byte[10];
            status = msaManager.GetCDBStatus(timeToWait,ref CDBArray);
            if (status == Convert.ToInt32(Message_Status.CDB_CMD_ABORTED))
            {
                worker_DoWork_AbortFW(sender, e);
                return;
            }
            if (status == Convert.ToInt32(Message_Status.CDB_SUCCESS))
            {
                worker?.ReportProgress(40, string.Format("Start Command Execution Success"));
                Thread.Sleep(100);
            }
            else
            {
                if (CDBArray[0] == 0x46)    //Insufficient privilege
                {
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        tbc_tabControl.IsEnabled = true;
                        data_grid_firmware.StartCDBDataGrid(2, CDBArray, null, null);
                    }));
                    worker?.ReportProgress(0, string.Format("Insufficient Privilege"));
                    ResumeMonitor();
                    return;
                }
                else
                {
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        tbc_tabControl.IsEnabled = true;
                        data_grid_firmware.StartCDBDataGrid(2, CDBArray, null, null);
                    }));
                    worker?.ReportProgress(0, string.Format("Start Firmware Upgrade Command Execution Failed"));
                    ResumeMonitor();
                    return;
                }
            }
            worker?.ReportProgress(50, string.Format("Reading... "));

            // address_read is passed along with image_read and status_flag, and the wait after the
            // call uses timeOutWrite.
            msaManager.ReadFirmwareImageLPL(imageSize, image_read, address_read, status_flag);
            timeToWait = timeOutUser == 0 ? timeOutWrite : timeOutUser;
            status = msaManager.GetCDBStatus(timeToWait,ref CDBArray);
            if (status == Convert.ToInt32(Message_Status.CDB_CMD_ABORTED))
            {
                worker_DoWork_AbortFW(sender, e);
                return;
            }
            if (status != Convert.ToInt32(Message_Status.CDB_SUCCESS))
            {
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    tbc_tabControl.IsEnabled = true;
                    data_grid_firmware.StartCDBDataGrid(2, CDBArray, null, null);
                }));
                worker?.ReportProgress(0, string.Format("Read Firmware LPL Command Execution Failed"));
                ResumeMonitor();
                return;
            }
            // On the first pair whose lead byte is not 1, the bytes at i and i + 1 are copied into
            // CDBArray. For example, a failing pair at index 4 shows status_flag[4] and
            // status_flag[5].
            for (i = 0; i < status_flag.Length; i += 2)
            {
                if (status_flag[i] != 1)
                {
                    CDBArray[0] = status_flag[i];
                    CDBArray[1] = status_flag[i + 1];
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        tbc_tabControl.IsEnabled = true;
                        data_grid_firmware.StartCDBDataGrid(2, CDBArray, null, null);
                    }));
                    worker?.ReportProgress(0, string.Format("Read Firmware LPL Command Execution Failed"));
                    ResumeMonitor();
                    return;
                }
            }
            worker?.ReportProgress(90, string.Format("Read Firmware LPL Command Success"));
            Thread.Sleep(100);

            // Complete is sent after the read as well, with timeOutComplete as its wait.
            msaManager.FirmwareDownloadComplete();
            timeToWait = timeOutUser == 0 ? timeOutComplete : timeOutUser;
            status = msaManager.GetCDBStatus(timeToWait,ref CDBArray);
            if (status == Convert.ToInt32(Message_Status.CDB_CMD_ABORTED))
            {
                worker_DoWork_AbortFW(sender, e);
                return;
            }
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                tbc_tabControl.IsEnabled = true;
            }));

            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                // As in the EPL read, the final grid shows the first two bytes of status_flag.
                data_grid_firmware.StartCDBDataGrid(2, status_flag, null, null);
            }));


            // Only CDB_SUCCESS from the Complete wait counts as a successful read. Any other
            // status reports failure at 0% and resumes monitoring.
            if (status == Convert.ToInt32(Message_Status.CDB_SUCCESS))
            {
                worker?.ReportProgress(100, string.Format("Firmware Download Complete Success"));
                MessageBox.Show("Firmware Successfully Read \n ", "Success", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            else
            {
                worker?.ReportProgress(0, string.Format("Firmware Download Complete Execution Failed"));
                ResumeMonitor();
                return;
            }
            ResumeMonitor();
        }
    }
}
