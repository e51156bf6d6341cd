/*
 * Runs firmware image and PM control commands on the module from main-window buttons. Each button
 * starts a BackgroundWorker whose DoWork body reads UI input through Dispatcher.Invoke, pauses the
 * monitor, disables the tab control and calls msaManager. It then polls GetCDBStatus with
 * timeOutUser when that is nonzero, or a per-step default otherwise, before re-enabling the UI,
 * resuming the monitor, filling a data grid and reporting a status string. The firmware read and
 * program flows chain start-download, read or write, and download-complete steps, and stop at the
 * first step that does not return 1. The image, image_read, address_read and status_flag fields
 * carry data between these steps.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Xml.Schema;
using Microsoft.Win32;
using System.ComponentModel;
using System.Windows.Threading;
using System.Windows.Forms.Integration;

namespace QUAREDEX
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Sends CopyFirmwareImage with direction code 0xab, which means image A into image B, and
        /// then waits for the CDB status. The 8-byte reply fills the firmware grid before the
        /// result is checked, so the grid shows the reply even when the copy fails.
        /// </summary>
        private void worker_DoWork_CopyImageAB(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            byte size = 8;
            byte[] rx = new byte[size];
            // PauseMonitor comes before any module traffic, and ResumeMonitor follows the status
            // poll, so the monitor stays stopped for the whole command-and-poll exchange.
            PauseMonitor();

            worker.ReportProgress(0, string.Format("Processing"));
            Thread.Sleep(100);
            worker.ReportProgress(40, string.Format("Executing Copy Image from A to B Command"));
            Thread.Sleep(100);
            // The tab control belongs to the UI thread, so it is disabled through the dispatcher.
            // This stops the user from starting another command while this one runs.
            Dispatcher.Invoke(new Action(() => { tbc_tabControl.IsEnabled = false; }));
            // CDBTimeoutGetter is called before timeOutUser and timeOutCopy are read on the lines
            // below.
            CDBTimeoutGetter();
            rx = msaManager.CopyFirmwareImage(0xab);
            // A nonzero timeOutUser always overrides the step default. For example, timeOutUser 0
            // with timeOutCopy 5000 gives 5000, and timeOutUser 300 gives 300 whatever the default
            // is.
            int timeout = (timeOutUser != 0) ? timeOutUser : timeOutCopy;
            // GetCDBStatus fills this 10-byte buffer by reference. Its first byte is checked after
            // the poll, where 70 is reported as insufficient privilege.
            byte[] UserInputBuffer = new byte[10];
            int result = msaManager.GetCDBStatus(timeout, ref UserInputBuffer);
            Dispatcher.Invoke(new Action(() => { tbc_tabControl.IsEnabled = true; }));
            ResumeMonitor();

            List<String> info = new List<String>();
            // The six info labels and six payload texts name the shown reply fields in order: a
            // four-byte count with the MSB first, then the copy-direction byte and the copy-status
            // byte.
            info.Add("Length first byte(MSB)"); info.Add("Length second byte"); info.Add("Length third byte"); info.Add("Length fourth byte(LSB)"); info.Add("Copy Direction"); info.Add("Status of Copy");
            List<String> payload = new List<String>();
            payload.Add("Number of bytes copied(MSB)"); payload.Add("Number of bytes copied"); payload.Add("Number of bytes copied"); payload.Add("Number of bytes copied(LSB)");
            payload.Add("ABh: Image A was copied into Image B\nBAh: Image B was copied into Image A");
            payload.Add("00h : No Error in copy\n01h: Copy Failed");
            Dispatcher.Invoke(new Action(() => { data_grid_firmware.StartCDBDataGrid(size, rx, info, payload); }));

            // A result of 1 reports success, and 2 hands the same sender and args to
            // worker_DoWork_AbortFW. Any other result is classified by the first status byte: 70
            // means insufficient privilege, and any other value means a generic failure.
            if (result == 1)
                worker.ReportProgress(100, string.Format("Success"));
            else if (result == 2)
                worker_DoWork_AbortFW(sender, e);
            else if (UserInputBuffer[0] == 70)
                worker.ReportProgress(0, string.Format("Insufficient Privilege"));
            else
                worker.ReportProgress(0, string.Format("Execution Failed"));
        }

        /// <summary>
        /// A new BackgroundWorker is created on every click, so the B-to-A copy runs off the UI
        /// thread and its progress goes to worker_ProgressChanged.
        /// </summary>
        private void Copy_Image_BA_Click(object sender, RoutedEventArgs e)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;
            worker.DoWork += worker_DoWork_CopyImageBA;
            worker.ProgressChanged += worker_ProgressChanged;
            worker.RunWorkerAsync();
        }
        /// <summary>
        /// Follows the same sequence as the A-to-B copy but sends direction code 0xba. The grid
        /// keeps the same labels, because the direction byte in the reply shows which copy ran.
        /// </summary>
        private void worker_DoWork_CopyImageBA(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            byte size = 8;
            byte[] rx = new byte[size];
            PauseMonitor();

            worker.ReportProgress(0, string.Format("Processing"));
            Thread.Sleep(100);
            worker.ReportProgress(40, string.Format("Executing Copy Image from B to A Command"));
            Thread.Sleep(100);
            Dispatcher.Invoke(new Action(() => { tbc_tabControl.IsEnabled = false; }));
            CDBTimeoutGetter();
            rx = msaManager.CopyFirmwareImage(0xba);
            int timeout = (timeOutUser != 0) ? timeOutUser : timeOutCopy;
            byte[] UserInputBuffer = new byte[10];
            int result = msaManager.GetCDBStatus(timeout, ref UserInputBuffer);
            Dispatcher.Invoke(new Action(() => { tbc_tabControl.IsEnabled = true; }));
            ResumeMonitor();

            List<String> info = new List<String>();
            info.Add("Length first byte(MSB)"); info.Add("Length second byte"); info.Add("Length third byte"); info.Add("Length fourth byte(LSB)"); info.Add("Copy Direction"); info.Add("Status of Copy");
            List<String> payload = new List<String>();
            payload.Add("Number of bytes copied(MSB)"); payload.Add("Number of bytes copied"); payload.Add("Number of bytes copied"); payload.Add("Number of bytes copied(LSB)");
            payload.Add("ABh: Image A was copied into Image B\nBAh: Image B was copied into Image A");
            payload.Add("00h : No Error in copy\n01h: Copy Failed");
            Dispatcher.Invoke(new Action(() => { data_grid_firmware.StartCDBDataGrid(size, rx, info, payload); }));

            if (result == 1)
                worker.ReportProgress(100, string.Format("Success"));
            else if (result == 2)
                worker_DoWork_AbortFW(sender, e);
            else if (UserInputBuffer[0] == 70)
                worker.ReportProgress(0, string.Format("Insufficient Privilege"));
            else
                worker.ReportProgress(0, string.Format("Execution Failed"));
        }


        /// <summary>
        /// Starts a background worker for the run-image command, with progress reported to the
        /// shared firmware progress handler.
        /// </summary>
        private void Run_Image_click(object sender, RoutedEventArgs e)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;
            worker.DoWork += worker_DoWork_RunImage;
            worker.ProgressChanged += worker_ProgressChanged;
            worker.RunWorkerAsync();
        }
        /// <summary>
        /// Reads a 16-bit delay from two hex text boxes and a reset type from cb_run_image, then
        /// sends RunImage. The status poll uses timeOutWrite as its default. The locals status,
        /// delaymsb, delaylsb and reset are captured by the dispatcher lambdas, so the worker
        /// thread sees their values once each synchronous Invoke returns.
        /// </summary>
        private void worker_DoWork_RunImage(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            byte size = 20;
            byte[] rx = new byte[size];
            byte delaymsb = 0;
            byte delaylsb = 0;
            bool status = true;
            int reset = -1;

            Dispatcher.Invoke(new Action(() =>
            {
                // Each box must hold one hex byte, from 00 to FF, so "100" or "G1" is rejected.
                // Because || short-circuits, the second box is not parsed when the first one
                // fails.
                if (!byte.TryParse(delay_run_1.Text, System.Globalization.NumberStyles.HexNumber, System.Globalization.NumberFormatInfo.CurrentInfo, out delaymsb)
                    || !byte.TryParse(delay_run_2.Text, System.Globalization.NumberStyles.HexNumber, System.Globalization.NumberFormatInfo.CurrentInfo, out delaylsb))
                {
                    MessageBox.Show("Please insert a valid hex number", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                    status = false;
                }
            }));
            // Validation failures return before PauseMonitor, so no monitor or tab state has to be
            // restored on these paths.
            if (!status)
                return;

            Dispatcher.Invoke(new Action(() =>
            {
                // The combo index is sent unchanged as the reset byte, and -1 means no item is
                // selected.
                reset = cb_run_image.SelectedIndex;
                if (reset == -1)
                {
                    MessageBox.Show("Please select reset type for run image ", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                    status = false;
                }
            }));
            if (!status)
                return;


            // The first box is the high byte. For "01" and "F4", 0x01 << 8 gives 0x0100, and OR
            // with 0xF4 gives 0x01F4, which is 500.
            ushort delay = (ushort)(delaymsb << 8);
            delay |= delaylsb;

            PauseMonitor();
            worker.ReportProgress(0, string.Format("Processing"));
            Thread.Sleep(100);
            worker.ReportProgress(40, string.Format("Executing Run Image Command"));
            Thread.Sleep(100);
            Dispatcher.Invoke(new Action(() => { tbc_tabControl.IsEnabled = false; }));
            CDBTimeoutGetter();
            rx = msaManager.RunImage((byte)reset, delay);
            int timeout = (timeOutUser != 0) ? timeOutUser : timeOutWrite;
            byte[] UserInputBuffer = new byte[10];
            int result = msaManager.GetCDBStatus(timeout, ref UserInputBuffer);
            Dispatcher.Invoke(new Action(() => { tbc_tabControl.IsEnabled = true; }));
            ResumeMonitor();
            // The grid gets the status buffer from GetCDBStatus with a size of 2, not the RunImage
            // reply rx.
            Dispatcher.Invoke(new Action(() => { data_grid_firmware.StartCDBDataGrid(2, UserInputBuffer); }));
            if (result == 1)
                worker.ReportProgress(100, string.Format("Success"));
            else if (result == 2)
                worker_DoWork_AbortFW(sender, e);
            else if (UserInputBuffer[0] == 70)
                worker.ReportProgress(0, string.Format("Insufficient Privilege"));
            else
                worker.ReportProgress(0, string.Format("Execution Failed"));
        }
        private void DataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        /// <summary>
        /// Starts a background worker for the LPL firmware read-back, with progress reported to
        /// worker_ProgressChanged.
        /// </summary>
        private void Read_Image_LPL_click(object sender, RoutedEventArgs e)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;
            worker.DoWork += worker_DoWork_ReadLPL;
            worker.ProgressChanged += worker_ProgressChanged;
            worker.RunWorkerAsync();
        }
        /// <summary>
        /// Reads firmware back from the module over LPL in three CDB steps: StartFirmwareDownload
        /// with the loaded image, ReadFirmwareImageLPL into the shared buffers, then
        /// FirmwareDownloadComplete. Each step must poll as 1 before the next one starts. The
        /// length of the image field sets the buffer sizes.
        /// </summary>
        private void worker_DoWork_ReadLPL(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            bool status = true;

            Dispatcher.Invoke(new Action(() =>
            {
                // Only the path text box is checked here. The size and the data sent at the start
                // step come from the image field.
                if (string.IsNullOrEmpty(browse_file.Text))
                {
                    MessageBox.Show("Please browse the corresponding file", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                    status = false;
                }
            }));

            if (!status)
                return;

            uint imageSize = (uint)image.Length;
            uint NoOfBlocksImg = 0;
            uint NoOfBlocksAddr = 0;
            uint NoOfBlocksStatus = 0;
            PauseMonitor();
            worker.ReportProgress(0, string.Format("Processing"));

            Thread.Sleep(100);
            worker.ReportProgress(10, string.Format("Starting Firmware Read"));
            Thread.Sleep(100);
            Dispatcher.Invoke(new Action(() => { tbc_tabControl.IsEnabled = false; }));

            // The buffers are sized with the LPL image, address and status-array sizes. The read call
            // below fills them in place, so they must be resized before the read starts.
            NoOfBlocksImg = msaManager.GetImageArraySizeLPL(imageSize);
            NoOfBlocksAddr = msaManager.GetAddressOfBlockArraySizeLPL(imageSize);
            NoOfBlocksStatus = msaManager.GetStatusFlagArraySizeLPL(imageSize);
            // Array.Resize keeps existing contents up to the new length and zero-fills any growth,
            // so bytes from an earlier read stay in these buffers until the read overwrites them.
            Array.Resize(ref image_read, Convert.ToInt32(NoOfBlocksImg));
            Array.Resize(ref address_read, Convert.ToInt32(NoOfBlocksAddr));
            Array.Resize(ref status_flag, Convert.ToInt32(NoOfBlocksStatus));
            CDBTimeoutGetter();
            msaManager.StartFirmwareDownload(image, imageSize);
            // The start step uses timeOutStart as its default when no user timeout is set.
            int timeout = (timeOutUser != 0) ? timeOutUser : timeOutStart;
            byte[] UserInputBuffer = new byte[10];
            int result = msaManager.GetCDBStatus(timeout, ref UserInputBuffer);
            // On result 2 the method passes control to worker_DoWork_AbortFW and returns at once.
            if (result == 2)
            {
                worker_DoWork_AbortFW(sender, e);
                return;
            }
            else if (result == 1)
            {
                worker.ReportProgress(40, string.Format("Start Command Execution Success"));
                Thread.Sleep(100);
            }
            else
            {
                // If the start fails, the tab control is re-enabled, the buffer is shown and the
                // monitor is resumed before the method returns.
                if (UserInputBuffer[0] == 70)
                {
                    // The inner Dispatcher.Invoke is already running on the UI thread, so it
                    // executes in place, right after the tab control is enabled.
                    Dispatcher.Invoke(new Action(() => { tbc_tabControl.IsEnabled = true; Dispatcher.Invoke(new Action(() => { data_grid_firmware.StartCDBDataGrid(2, UserInputBuffer); })); }));
                    worker.ReportProgress(0, string.Format("Insufficient Privilege"));
                }
                else
                {
                    Dispatcher.Invoke(new Action(() => { tbc_tabControl.IsEnabled = true; Dispatcher.Invoke(new Action(() => { data_grid_firmware.StartCDBDataGrid(2, UserInputBuffer); })); }));
                    worker.ReportProgress(0, string.Format("Start Firmware Upgrade Command Execution Failed"));

                }
                ResumeMonitor();
                return;
            }
            worker.ReportProgress(50, string.Format("Reading... "));
            msaManager.ReadFirmwareImageLPL(imageSize, image_read, address_read, status_flag);
            // The read step uses timeOutWrite as its default, the same default the EPL write step
            // uses.
            timeout = (timeOutUser != 0) ? timeOutUser : timeOutWrite;
            result = msaManager.GetCDBStatus(timeout, ref UserInputBuffer);
            if (result == 2)
            {
                worker_DoWork_AbortFW(sender, e);
                return;
            }
            // Any result other than 1 or 2 ends the read: the status buffer is shown, a failure is
            // reported and the monitor resumes.
            if (result != 1)
            {
                Dispatcher.Invoke(new Action(() => { tbc_tabControl.IsEnabled = true; Dispatcher.Invoke(new Action(() => { data_grid_firmware.StartCDBDataGrid(2, UserInputBuffer); })); }));
                worker.ReportProgress(0, string.Format("Read Firmware LPL Command Execution Failed"));
                ResumeMonitor();
                return;
            }
            // status_flag is walked in pairs, and the first byte of each pair must be 0x01. For
            // example, flags {01,00,03,05} pass the first pair and stop at the second, which
            // copies 03 and 05 into the first two bytes of UserInputBuffer before it is shown.
            for (int i = 0; i < status_flag.Length; i += 2)
            {
                if (status_flag[i] != 0x01)
                {
                    UserInputBuffer[0] = status_flag[i];
                    UserInputBuffer[1] = status_flag[i + 1];
                    Dispatcher.Invoke(new Action(() => { tbc_tabControl.IsEnabled = true; Dispatcher.Invoke(new Action(() => { data_grid_firmware.StartCDBDataGrid(2, UserInputBuffer); })); }));
                    worker.ReportProgress(0, string.Format("Read Firmware LPL Command Execution Failed"));
                    ResumeMonitor();
                    return;
                }
            }
            worker.ReportProgress(90, string.Format("Read Firmware LPL Command Success"));
            Thread.Sleep(100);
            // The download-complete step runs only after the read and every status pair have
            // passed.
            msaManager.FirmwareDownloadComplete();
            // The complete step uses timeOutComplete as its default.
            timeout = (timeOutUser != 0) ? timeOutUser : timeOutComplete;
            result = msaManager.GetCDBStatus(timeout, ref UserInputBuffer);
            if (result == 2)
            {
                worker_DoWork_AbortFW(sender, e);
                return;
            }
            Dispatcher.Invoke(new Action(() => { tbc_tabControl.IsEnabled = true; }));
            // After the complete step the grid shows status_flag rather than the status buffer, so
            // the per-block flags are what the user sees.
            Dispatcher.Invoke(new Action(() => { data_grid_firmware.StartCDBDataGrid(2, status_flag); }));
            if (result == 1)
            {
                worker.ReportProgress(100, string.Format("Firmware Download Complete Success"));
                MessageBox.Show("Firmware Successfully Read \n ", "Success", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
            else
            {
                worker.ReportProgress(0, string.Format("Firmware Download Complete Execution Failed"));
                ResumeMonitor();
                return;
            }
            // ResumeMonitor is reached here only on full success. Each failure return above
            // resumes the monitor itself.
            ResumeMonitor();
        }

        /// <summary>
        /// Among the click handlers here, this worker alone is set to accept cancellation requests.
        /// </summary>
        private void Program_EPL_click(object sender, RoutedEventArgs e)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;
            worker.WorkerSupportsCancellation = true;
            worker.DoWork += worker_DoWork_ProgramEPL;
            worker.ProgressChanged += worker_ProgressChanged;
            worker.RunWorkerAsync();
        }
        /// <summary>
        /// Writes the loaded image to the module over EPL: start download, WriteFirmwareImageEPL
        /// with status_flag sized for the image, a status poll, then download complete. The write
        /// call returns a bool, and false ends the flow before any status poll. The failure
        /// branches re-enable the tab control and resume the monitor before they return.
        /// </summary>
        private void worker_DoWork_ProgramEPL(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            bool status = true;

            Dispatcher.Invoke(new Action(() =>
            {
                if (string.IsNullOrEmpty(browse_file.Text))
                {
                    MessageBox.Show("Please browse the corresponding file", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                    status = false;
                }
            }));

            if (!status)
                return;
            uint imageSize = (uint)image.Length;
            uint NoOfBlocksStatus = 0;
            PauseMonitor();
            worker.ReportProgress(0, string.Format("Processing"));
            Thread.Sleep(100);
            worker.ReportProgress(10, string.Format("Starting Firmware Upgrade"));
            Thread.Sleep(100);

            Dispatcher.Invoke(new Action(() => { tbc_tabControl.IsEnabled = false; }));
            // Only status_flag is resized, because the write sends from image and needs no read
            // buffers.
            NoOfBlocksStatus = msaManager.GetStatusFlagArraySize(imageSize);

            Array.Resize(ref status_flag, Convert.ToInt32(NoOfBlocksStatus));

            CDBTimeoutGetter();
            msaManager.StartFirmwareDownload(image, imageSize);
            int timeout = (timeOutUser != 0) ? timeOutUser : timeOutStart;
            byte[] UserInputBuffer = new byte[10];
            int result = msaManager.GetCDBStatus(timeout, ref UserInputBuffer);

            if (result == 2)
            {
                worker_DoWork_AbortFW(sender, e);
                return;
            }
            else if (result == 1)
            {
                worker.ReportProgress(40, string.Format("Start Command Execution Success"));
                Thread.Sleep(100);
            }
            else
            {
                if (UserInputBuffer[0] == 70)
                {
                    Dispatcher.Invoke(new Action(() => { tbc_tabControl.IsEnabled = true; }));
                    Dispatcher.Invoke(new Action(() => { data_grid_firmware.StartCDBDataGrid(2, UserInputBuffer); }));
                    worker.ReportProgress(0, string.Format("Insufficient Privilege"));
                }
                else
                {
                    Dispatcher.Invoke(new Action(() => { tbc_tabControl.IsEnabled = true; }));
                    Dispatcher.Invoke(new Action(() => { data_grid_firmware.StartCDBDataGrid(2, UserInputBuffer); }));
                    worker.ReportProgress(0, string.Format("Start Firmware Upgrade Command Execution Failed"));
                }
                ResumeMonitor();
                return;
            }
            worker.ReportProgress(50, string.Format("Programming... "));
            // The timeout is chosen before the write so the poll after it uses timeOutWrite unless
            // a user timeout is set.
            timeout = (timeOutUser != 0) ? timeOutUser : timeOutWrite;

            // When the write returns false, the tab is re-enabled and the monitor resumed without
            // polling CDB status.
            if (!msaManager.WriteFirmwareImageEPL(image, imageSize, status_flag))
            {
                Dispatcher.Invoke(new Action(() => { tbc_tabControl.IsEnabled = true; }));
                worker.ReportProgress(100, string.Format("Failed to write Firmware image."));
                ResumeMonitor();
                return;
            }
            result = msaManager.GetCDBStatus(timeout, ref UserInputBuffer);
            if (result == 2)
            {
                worker_DoWork_AbortFW(sender, e);
                return;
            }
            // After the write, any result other than 1 counts as failure. Only a result of 1
            // goes on to the complete step.
            if (result != 1)
            {
                Dispatcher.Invoke(new Action(() => { tbc_tabControl.IsEnabled = true; }));
                Dispatcher.Invoke(new Action(() => { data_grid_firmware.StartCDBDataGrid(2, UserInputBuffer); }));
                worker.ReportProgress(0, string.Format("Write Firmware EPL Command Execution Failed"));
                ResumeMonitor();
                return;
            }
            worker.ReportProgress(90, string.Format("Write Firmware EPL Command Success"));
            Thread.Sleep(100);
            msaManager.FirmwareDownloadComplete();
            timeout = (timeOutUser != 0) ? timeOutUser : timeOutComplete;
            result = msaManager.GetCDBStatus(timeout, ref UserInputBuffer);
            if (result == 2)
            {
                worker_DoWork_AbortFW(sender, e);
                return;
            }
            Dispatcher.Invoke(new Action(() => { tbc_tabControl.IsEnabled = true; }));
            // Unlike the read flows, this path shows the status buffer from the complete step
            // rather than status_flag.
            Dispatcher.Invoke(new Action(() => { data_grid_firmware.StartCDBDataGrid(2, UserInputBuffer); }));
            if (result == 1)
            {
                worker.ReportProgress(100, string.Format("Firmware Download Complete Success"));
                // On success the new firmware is written but not yet running. The message tells
                // the user to switch with Run and to commit only once the image works.
                MessageBox.Show("Firmware Successfully Upgraded \nPlease use Run command to switch to the new firmware \nUse commit firmware command only if the new image is working properly ", "Success", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
            else
            {
                worker.ReportProgress(0, string.Format("Firmware Download Complete Execution Failed"));
                ResumeMonitor();
                return;
            }
            ResumeMonitor();
        }

        /// <summary>
        /// Starts a background worker for the EPL firmware read-back, with progress reported to
        /// worker_ProgressChanged.
        /// </summary>
        private void Read_EPL_click(object sender, RoutedEventArgs e)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;
            worker.DoWork += worker_DoWork_ReadEPL;
            worker.ProgressChanged += worker_ProgressChanged;
            worker.RunWorkerAsync();
        }
        /// <summary>
        /// Follows the LPL read sequence, but uses the EPL size getters and ReadFirmwareImageEPL,
        /// which takes image_read and status_flag with no address buffer. The start, read and
        /// complete steps use timeOutStart, timeOutWrite and timeOutComplete as defaults.
        /// </summary>
        private void worker_DoWork_ReadEPL(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            bool status = true;
            Dispatcher.Invoke(new Action(() =>
            {
                if (string.IsNullOrEmpty(browse_file.Text))
                {
                    MessageBox.Show("Please browse the corresponding file", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                    status = false;
                }
            }));
            if (!status)
                return;
            uint imageSize = (uint)image.Length;
            uint imageArraySize = 0;
            uint addressArraySize = 0;
            uint statusArraySize = 0;
            PauseMonitor();
            worker.ReportProgress(0, string.Format("Processing"));
            Thread.Sleep(100);
            worker.ReportProgress(10, string.Format("Starting Firmware Read"));
            Thread.Sleep(100);
            Dispatcher.Invoke(new Action(() => { tbc_tabControl.IsEnabled = false; }));


            imageArraySize = msaManager.GetImageArraySize(imageSize);
            addressArraySize = msaManager.GetAddressOfBlockArraySize(imageSize);
            statusArraySize = msaManager.GetStatusFlagArraySize(imageSize);

            // Only image_read and status_flag are resized, the two buffers that
            // ReadFirmwareImageEPL receives.
            Array.Resize(ref image_read, Convert.ToInt32(imageArraySize));
            Array.Resize(ref status_flag, Convert.ToInt32(statusArraySize));
            CDBTimeoutGetter();
            msaManager.StartFirmwareDownload(image, imageSize);
            int timeout = (timeOutUser != 0) ? timeOutUser : timeOutStart;
            byte[] UserInputBuffer = new byte[10];
            int result = msaManager.GetCDBStatus(timeout, ref UserInputBuffer);

            if (result == 2)
            {
                worker_DoWork_AbortFW(sender, e);
                return;
            }
            else if (result == 1)
            {
                worker.ReportProgress(40, string.Format("Start Command Execution Success"));
                Thread.Sleep(100);
            }
            else
            {
                if (UserInputBuffer[0] == 70)
                {
                    Dispatcher.Invoke(new Action(() => { tbc_tabControl.IsEnabled = true; Dispatcher.Invoke(new Action(() => { data_grid_firmware.StartCDBDataGrid(2, UserInputBuffer); })); }));
                    worker.ReportProgress(0, string.Format("Insufficient Privilege"));
                }
                else
                {
                    Dispatcher.Invoke(new Action(() => { tbc_tabControl.IsEnabled = true; Dispatcher.Invoke(new Action(() => { data_grid_firmware.StartCDBDataGrid(2, UserInputBuffer); })); }));
                    worker.ReportProgress(0, string.Format("Start Firmware Upgrade Command Execution Failed"));
                }
                ResumeMonitor();
                return;
            }
            worker.ReportProgress(50, string.Format("Reading... "));
            msaManager.ReadFirmwareImageEPL(imageSize, image_read, status_flag);
            timeout = (timeOutUser != 0) ? timeOutUser : timeOutWrite;
            result = msaManager.GetCDBStatus(timeout, ref UserInputBuffer);
            if (result == 2)
            {
                worker_DoWork_AbortFW(sender, e);
                return;
            }
            if (result != 1)
            {
                Dispatcher.Invoke(new Action(() => { tbc_tabControl.IsEnabled = true; Dispatcher.Invoke(new Action(() => { data_grid_firmware.StartCDBDataGrid(2, UserInputBuffer); })); }));
                worker.ReportProgress(0, string.Format("Read Firmware EPL Command Execution Failed"));
                ResumeMonitor();
                return;
            }
            // The pairs are checked as in the LPL read. On the first bad pair, the grid shows
            // UserInputBuffer as the read-step poll left it, not the failing flag bytes.
            for (int i = 0; i < status_flag.Length; i += 2)
            {
                if (status_flag[i] != 0x01)
                {
                    Dispatcher.Invoke(new Action(() => { tbc_tabControl.IsEnabled = true; Dispatcher.Invoke(new Action(() => { data_grid_firmware.StartCDBDataGrid(2, UserInputBuffer); })); }));
                    worker.ReportProgress(0, string.Format("Read Firmware EPL Command Execution Failed"));
                    ResumeMonitor();
                    return;
                }
            }
            worker.ReportProgress(90, string.Format("Read Firmware EPL Command Success"));
            Thread.Sleep(100);
            msaManager.FirmwareDownloadComplete();
            timeout = (timeOutUser != 0) ? timeOutUser : timeOutComplete;
            result = msaManager.GetCDBStatus(timeout, ref UserInputBuffer);
            if (result == 2)
            {
                worker_DoWork_AbortFW(sender, e);
                return;
            }
            Dispatcher.Invoke(new Action(() => { tbc_tabControl.IsEnabled = true; }));
            // On completion the grid shows the per-block status_flag array.
            Dispatcher.Invoke(new Action(() => { data_grid_firmware.StartCDBDataGrid(2, status_flag); }));
            if (result == 1)
            {
                worker.ReportProgress(100, string.Format("Firmware Download Complete Success"));
                MessageBox.Show("Firmware Successfully Read \n ", "Success", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
            else
            {
                worker.ReportProgress(0, string.Format("Firmware Download Complete Execution Failed"));
                ResumeMonitor();
                return;
            }
            ResumeMonitor();
        }

        /// <summary>
        /// Saves image_read, as filled by the last read, to a file chosen in a Windows Forms save
        /// dialog. The dialog is shown before the null check. An empty FileName, as after a
        /// cancelled dialog, writes nothing.
        /// </summary>
        private void Export_Image_click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.SaveFileDialog sdialog = new System.Windows.Forms.SaveFileDialog();
            sdialog.DefaultExt = ".csv";
            // The filter lists only .bin files, while DefaultExt supplies the extension appended
            // to a name typed without one.
            sdialog.Filter = "bin files (*.bin)|*.bin";
            sdialog.ShowDialog();
            if (image_read == null)
            {
                MessageBox.Show("Image is empty", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            else if (sdialog.FileName != "")
            {
                // WriteAllBytes creates or replaces the file with the whole buffer, including any
                // zero-filled tail left by Array.Resize.
                File.WriteAllBytes(sdialog.FileName, image_read);
            }
        }

        private void Wfh_DataGridView2_ChildChanged(object sender, ChildChangedEventArgs e)
        {

        }

        /// <summary>
        /// Starts a background worker for the PM no-op control. Its progress goes to the PM panel
        /// through worker_ProgressChanged_pm.
        /// </summary>
        private void NoOp_PM_controls_Click(object sender, RoutedEventArgs e)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;
            worker.DoWork += worker_DoWork_PMControls_NoOp;
            worker.ProgressChanged += worker_ProgressChanged_pm;
            worker.RunWorkerAsync();
        }
        /// <summary>
        /// BackgroundWorker raises ProgressChanged on the thread that started it, here the UI
        /// thread, so the PM bar and text are set directly. UserState is cast to String, and each
        /// ReportProgress call in this file passes a string.
        /// </summary>
        private void worker_ProgressChanged_pm(object sender, ProgressChangedEventArgs e)
        {
            progress_pm.Progress_Bar.Value = e.ProgressPercentage;
            progress_pm.Status_Text.Text = (String)e.UserState;
        }

        /// <summary>
        /// Sends PMControls with the selected combo index as the mode and 0 as the second byte. No
        /// CDB status poll follows, so the first reply byte alone decides success.
        /// </summary>
        private void worker_DoWork_PMControls_NoOp(object sender, DoWorkEventArgs e)
        {

            BackgroundWorker worker = sender as BackgroundWorker;
            bool status = true;
            byte[] rx = new byte[2];
            int selected_item = -1;
            Dispatcher.Invoke(new Action(() =>
            {
                selected_item = cb_pm_controls.SelectedIndex;
                if (selected_item == -1)
                {
                    MessageBox.Show("Please select PM controls mode", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                    status = false;
                }
            }));
            if (!status)
                return;
            PauseMonitor();

            worker.ReportProgress(0, string.Format("Processing"));
            Thread.Sleep(100);
            worker.ReportProgress(40, string.Format("Executing PM Controls Command"));
            Thread.Sleep(100);
            Dispatcher.Invoke(new Action(() => { tbc_tabControl.IsEnabled = false; }));
            // PMControls returns its reply directly, and no timeout is chosen for this command.
            rx = msaManager.PMControls((byte)selected_item, (byte)(0));
            Dispatcher.Invoke(new Action(() => { tbc_tabControl.IsEnabled = true; }));
            ResumeMonitor();
            Dispatcher.Invoke(new Action(() => { data_grid_pm.StartCDBDataGrid(2, rx); }));

            // A first reply byte of 0x01 counts as success, and any other value is reported as a
            // failure.
            if (rx[0] == 0x01)
                worker.ReportProgress(100, string.Format("Success"));
            else
                worker.ReportProgress(0, string.Format("Execution Failed"));
        }
        /// <summary>
        /// Starts a background worker for the PM clear control, with progress reported to the PM
        /// panel.
        /// </summary>
        private void Clear_PM_controls_Click(object sender, RoutedEventArgs e)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;
            worker.DoWork += worker_DoWork_PMControls_Clear;
            worker.ProgressChanged += worker_ProgressChanged_pm;
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Follows the same sequence as the no-op PM command, but sends 1 as the second PMControls
        /// byte. Success again rests only on the first reply byte being 0x01.
        /// </summary>
        private void worker_DoWork_PMControls_Clear(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            bool status = true;
            byte[] rx = new byte[2];
            int selected_item = -1;
            Dispatcher.Invoke(new Action(() =>
            {
                selected_item = cb_pm_controls.SelectedIndex;

                if (selected_item == -1)
                {
                    MessageBox.Show("Please select PM controls mode", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                    status = false;
                }
            }));

            if (!status)
                return;

            PauseMonitor();

            worker.ReportProgress(0, string.Format("Processing"));
            Thread.Sleep(100);
            worker.ReportProgress(40, string.Format("Executing PM Controls Command"));
            Thread.Sleep(100);
            Dispatcher.Invoke(new Action(() => { tbc_tabControl.IsEnabled = false; }));
            // The second argument is 1 here and 0 in the no-op handler, the only difference
            // between the two commands.
            rx = msaManager.PMControls((byte)selected_item, (byte)(1));
            Dispatcher.Invoke(new Action(() => { tbc_tabControl.IsEnabled = true; }));
            ResumeMonitor();
            Dispatcher.Invoke(new Action(() => { data_grid_pm.StartCDBDataGrid(2, rx); }));
            if (rx[0] == 0x01)
                worker.ReportProgress(100, string.Format("Success"));
            else
                worker.ReportProgress(0, string.Format("Execution Failed"));
        }

        private void Cb_pm_controls_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        /// <summary>
        /// Starts a background worker that runs worker_DoWork_PMAdditionalFeature, with progress
        /// reported to the PM panel.
        /// </summary>
        private void PM_Additional_Feature_Click(object sender, RoutedEventArgs e)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;
            worker.DoWork += worker_DoWork_PMAdditionalFeature;
            worker.ProgressChanged += worker_ProgressChanged_pm;
            worker.RunWorkerAsync();
        }
    }
}
