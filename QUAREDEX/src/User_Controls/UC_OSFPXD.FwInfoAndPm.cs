/*
 * Handles this control's firmware and performance-monitoring buttons. These export a read image to
 * a .bin file, run an image with a chosen reset type and delay, read firmware info and the current
 * revision, and send PM control, PM feature, data-monitoring and temperature requests. Each
 * command button starts a BackgroundWorker whose DoWork method reads its inputs from the UI
 * through Dispatcher.Invoke, pauses the monitor, disables the tab control, calls msaManager, then
 * re-enables the tabs, resumes the monitor and hands the reply bytes to a CDB data grid. Firmware
 * commands report progress through worker_ProgressChanged, and PM commands report through
 * worker_ProgressChanged_pm into progress_pm. Every input check runs before PauseMonitor, so an
 * early return never leaves the monitor paused.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Threading;
using System.Windows.Threading;
using System.IO;
using Win = System.Windows.Forms;
using System.Globalization;
using Microsoft.Win32;
using System.Resources;


namespace QUAREDEX.User_Controls
{
    /// <summary>
    /// Interaction logic for UC_OSFPXD.xaml
    /// </summary>
    public partial class UC_OSFPXD : UserControl
    {
        /// <summary>
        /// Saves the bytes held in image_read to a file the user picks with a Windows Forms save
        /// dialog.
        /// </summary>
        private void export_image_Click(object sender, RoutedEventArgs e)
        {
            var dialog = new System.Windows.Forms.SaveFileDialog();
            dialog.DefaultExt = ".csv";
            dialog.Filter = "bin files (*.bin)|*.bin";
            // The dialog is shown first and its result is not checked; a cancelled dialog leaves
            // FileName empty, which the check below uses to skip writing.
            dialog.ShowDialog();

            // If no image has been read, the method stops here with an error box, whatever file
            // was chosen, and nothing is written.
            if (image_read == null)
            {
                System.Windows.MessageBox.Show("Image is empty", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            if (dialog.FileName != "")
            {
                // WriteAllBytes creates or overwrites the chosen file with the whole image_read
                // array.
                System.IO.File.WriteAllBytes(dialog.FileName, image_read);
            }
        }

        /// <summary>
        /// Runs the run-image command off the UI thread so the window stays responsive while the
        /// command waits for the module's status.
        /// </summary>
        private void run_Click(object sender, RoutedEventArgs e)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;
            worker.DoWork += worker_DoWork_RunImage;
            // ProgressChanged is raised on the UI thread that called RunWorkerAsync, so
            // worker_ProgressChanged may update controls directly.
            worker.ProgressChanged += worker_ProgressChanged;
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Checks the two hex delay bytes and the reset type, joins the bytes into a 16-bit delay
        /// and sends the run-image command. It then waits for the CDB status and maps the result to
        /// Success, an abort, Insufficient Privilege or Execution Failed.
        /// </summary>
        private void worker_DoWork_RunImage(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            byte[] rx = new byte[20];
            // These locals are written inside the Dispatcher.Invoke lambdas below; Invoke blocks
            // until the lambda has run, so the values are set before they are read here.
            byte delaymsb = 0;
            byte delaylsb = 0;

            bool status = true;
            int reset = -1;

            // TextBox text belongs to the UI thread, so it is read through Dispatcher.Invoke
            // rather than from this worker thread.
            this.Dispatcher.Invoke((Action)(() =>
            {
                // The non-short-circuit | makes both TryParse calls run, so both bytes are parsed
                // before the check. Each field must be one hex byte: "F4" parses to 244, while
                // "1FF" overflows a byte and an empty field fails, and either failure shows the
                // error.
                if (!byte.TryParse(delay_run_1.Text, NumberStyles.HexNumber, NumberFormatInfo.CurrentInfo, out delaymsb)
                | !byte.TryParse(delay_run_2.Text, NumberStyles.HexNumber, NumberFormatInfo.CurrentInfo, out delaylsb))
                {
                System.Windows.MessageBox.Show("Please insert a valid hex number", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                status = false;
                }
            }));
            // Returning before PauseMonitor means a bad delay leaves the monitor running and the
            // tabs enabled.
            if(status == false)
            {
                return;
            }
            this.Dispatcher.Invoke((Action)(() =>
            {                
                    // SelectedIndex is the reset type sent to the module; -1 means nothing is
                    // chosen and the command is not sent.
                    reset = cb_run_image.SelectedIndex;
                    if (reset == -1)
                    {
                        System.Windows.MessageBox.Show("Please select reset type for run image ", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                        status = false;
                    }
            }));
            if (status == false)
            {
                return;
            }
            // The first field is the high byte and the second the low byte. For example "01" and
            // "F4" give (0x01 << 8) | 0xF4 = 0x01F4 = 500.
            ushort delay = (ushort)((ushort)((ushort)delaymsb << 8) | (ushort)delaylsb);
            // The monitor is paused only after both inputs are valid; it is resumed below after
            // the status is read.
            PauseMonitor();

            worker.ReportProgress(0, string.Format("Processing"));
            // Each 100 ms sleep leaves the previous status text on screen before the next report
            // replaces it.
            Thread.Sleep(100);
            worker.ReportProgress(40, string.Format("Executing Run Image Command"));
            Thread.Sleep(100);

            this.Dispatcher.Invoke((Action)(() =>
            {
                // Disabling the tab control keeps the user from starting another command while
                // this one uses the module.
                tbc_tabControl.IsEnabled = false;
            }));

            // CDBTimeoutGetter is called before timeOutUser and timeOutWrite are read below.
            CDBTimeoutGetter();
            msaManager.RunImage((byte)reset, delay);

            // A non-zero user timeout takes precedence; when timeOutUser is 0, the write timeout
            // is used instead.
            int to = timeOutUser != 0 ? timeOutUser : timeOutWrite;
            // GetCDBStatus fills this 10-byte array by reference; its first byte is tested for
            // 0x46 below, and the whole array is shown in the grid.
            byte[] CDBArray = new byte[10];

            // The returned code drives the outcome below: 1 is success, 2 hands off to
            // worker_DoWork_AbortFW, and anything else falls through to the byte checks.
            int status_command = msaManager.GetCDBStatus(to, ref CDBArray);

            this.Dispatcher.Invoke((Action)(() =>
            {
                tbc_tabControl.IsEnabled = true;
            }));
            // The tabs and monitor are restored before the result is examined, so every outcome
            // below, including the abort path, starts with the UI re-enabled.
            ResumeMonitor();

            this.Dispatcher.Invoke((Action)(() =>
            {
                // The grid shows the CDB status bytes with length 2 and no field names or
                // descriptions.
                data_grid_firmware.StartCDBDataGrid(2, CDBArray, null, null);
            }));
            if (status_command == 1)
            {
                worker.ReportProgress(100, string.Format("Success"));
                return;
            }
            else if (status_command == 2)
            {
                // Status 2 runs the abort routine on this same worker thread with the same worker,
                // so its progress goes to the same handler.
                worker_DoWork_AbortFW(worker, e);
                return;
            }
            else if (CDBArray[0] == 0x46)
            {
                worker.ReportProgress(0, string.Format("Insufficient Privilege"));
                return;
            }
            worker.ReportProgress(0, string.Format("Execution Failed"));
        }

        /// <summary>
        /// Starts the get-firmware-info command on a background worker that reports through the
        /// firmware progress handler.
        /// </summary>
        private void fw_info_Click(object sender, RoutedEventArgs e)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;
            worker.DoWork += worker_DoWork_FWInfo;
            worker.ProgressChanged += worker_ProgressChanged;
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Reads the firmware information block from the module, labels each byte and shows the
        /// result in the firmware grid.
        /// </summary>
        private void worker_DoWork_FWInfo(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            // The reply array is sized to 112 bytes, and the same length is passed to the grid
            // below.
            byte CDB_length = 112;
            byte[] rx = new byte[CDB_length];
            // No input is needed, so the monitor is paused right away and resumed once the reply
            // has been read.
            PauseMonitor();

            worker.ReportProgress(0, string.Format("Processing"));
            Thread.Sleep(100);
            worker.ReportProgress(40, string.Format("Executing Get FW Info Command"));
            Thread.Sleep(100);

            this.Dispatcher.Invoke((Action)(() =>
            {
                tbc_tabControl.IsEnabled = false;
            }));

            // The reply from GetFirmwareInfo replaces the preallocated array, so the first byte
            // tested below is the one the module returned.
            rx = msaManager.GetFirmwareInfo();

            this.Dispatcher.Invoke((Action)(() =>
            {
                tbc_tabControl.IsEnabled = true;
            }));
            ResumeMonitor();

            // filed_name and description are built in lockstep: entry n of one belongs with entry
            // n of the other, 110 entries each. The order is status flags, the information block,
            // then 36 entries for each of image A, image B and the factory or boot image.
            List<string> filed_name = new List<string>();
            filed_name.Add("Firmware Status Flags");
            filed_name.Add("Information block");
            filed_name.Add("Image A Major");
            filed_name.Add("Image A Minor");
            // Build takes two entries, so the label is added twice in a row, and the descriptions
            // below repeat it the same way.
            filed_name.Add("Image A Build");
            filed_name.Add("Image A Build");
            // The 32 Extra String entries per image run from here to the next Major label; adding
            // or removing one shifts every later label by one position.
            filed_name.Add("Image A Extra String");
            filed_name.Add("Image A Extra String");
            filed_name.Add("Image A Extra String");
            filed_name.Add("Image A Extra String");
            filed_name.Add("Image A Extra String");
            filed_name.Add("Image A Extra String");
            filed_name.Add("Image A Extra String");
            filed_name.Add("Image A Extra String");
            filed_name.Add("Image A Extra String");
            filed_name.Add("Image A Extra String");
            filed_name.Add("Image A Extra String");
            filed_name.Add("Image A Extra String");
            filed_name.Add("Image A Extra String");
            filed_name.Add("Image A Extra String");
            filed_name.Add("Image A Extra String");
            filed_name.Add("Image A Extra String");
            filed_name.Add("Image A Extra String");
            filed_name.Add("Image A Extra String");
            filed_name.Add("Image A Extra String");
            filed_name.Add("Image A Extra String");
            filed_name.Add("Image A Extra String");
            filed_name.Add("Image A Extra String");
            filed_name.Add("Image A Extra String");
            filed_name.Add("Image A Extra String");
            filed_name.Add("Image A Extra String");
            filed_name.Add("Image A Extra String");
            filed_name.Add("Image A Extra String");
            filed_name.Add("Image A Extra String");
            filed_name.Add("Image A Extra String");
            filed_name.Add("Image A Extra String");
            filed_name.Add("Image A Extra String");
            filed_name.Add("Image A Extra String");
            // Image B follows the same 36-entry pattern as image A: Major, Minor, two Build
            // entries and 32 Extra String entries.
            filed_name.Add("Image B Major");
            filed_name.Add("Image B Minor");
            filed_name.Add("Image B Build");
            filed_name.Add("Image B Build");
            filed_name.Add("Image B Extra String");
            filed_name.Add("Image B Extra String");
            filed_name.Add("Image B Extra String");
            filed_name.Add("Image B Extra String");
            filed_name.Add("Image B Extra String");
            filed_name.Add("Image B Extra String");
            filed_name.Add("Image B Extra String");
            filed_name.Add("Image B Extra String");
            filed_name.Add("Image B Extra String");
            filed_name.Add("Image B Extra String");
            filed_name.Add("Image B Extra String");
            filed_name.Add("Image B Extra String");
            filed_name.Add("Image B Extra String");
            filed_name.Add("Image B Extra String");
            filed_name.Add("Image B Extra String");
            filed_name.Add("Image B Extra String");
            filed_name.Add("Image B Extra String");
            filed_name.Add("Image B Extra String");
            filed_name.Add("Image B Extra String");
            filed_name.Add("Image B Extra String");
            filed_name.Add("Image B Extra String");
            filed_name.Add("Image B Extra String");
            filed_name.Add("Image B Extra String");
            filed_name.Add("Image B Extra String");
            filed_name.Add("Image B Extra String");
            filed_name.Add("Image B Extra String");
            filed_name.Add("Image B Extra String");
            filed_name.Add("Image B Extra String");
            filed_name.Add("Image B Extra String");
            filed_name.Add("Image B Extra String");
            filed_name.Add("Image B Extra String");
            filed_name.Add("Image B Extra String");
            // The factory or boot image repeats the same 36-entry pattern and closes the list.
            filed_name.Add("Factory or Boot Major");
            filed_name.Add("Factory or Boot Minor");
            filed_name.Add("Factory or Boot Build");
            filed_name.Add("Factory or Boot Build");
            filed_name.Add("Factory or Boot Extra String");
            filed_name.Add("Factory or Boot Extra String");
            filed_name.Add("Factory or Boot Extra String");
            filed_name.Add("Factory or Boot Extra String");
            filed_name.Add("Factory or Boot Extra String");
            filed_name.Add("Factory or Boot Extra String");
            filed_name.Add("Factory or Boot Extra String");
            filed_name.Add("Factory or Boot Extra String");
            filed_name.Add("Factory or Boot Extra String");
            filed_name.Add("Factory or Boot Extra String");
            filed_name.Add("Factory or Boot Extra String");
            filed_name.Add("Factory or Boot Extra String");
            filed_name.Add("Factory or Boot Extra String");
            filed_name.Add("Factory or Boot Extra String");
            filed_name.Add("Factory or Boot Extra String");
            filed_name.Add("Factory or Boot Extra String");
            filed_name.Add("Factory or Boot Extra String");
            filed_name.Add("Factory or Boot Extra String");
            filed_name.Add("Factory or Boot Extra String");
            filed_name.Add("Factory or Boot Extra String");
            filed_name.Add("Factory or Boot Extra String");
            filed_name.Add("Factory or Boot Extra String");
            filed_name.Add("Factory or Boot Extra String");
            filed_name.Add("Factory or Boot Extra String");
            filed_name.Add("Factory or Boot Extra String");
            filed_name.Add("Factory or Boot Extra String");
            filed_name.Add("Factory or Boot Extra String");
            filed_name.Add("Factory or Boot Extra String");
            filed_name.Add("Factory or Boot Extra String");
            filed_name.Add("Factory or Boot Extra String");
            filed_name.Add("Factory or Boot Extra String");
            filed_name.Add("Factory or Boot Extra String");

            List<string> description = new List<string>();

            // The first two descriptions spell out the bits of the status flags and of the
            // information block; the rest restate the field names.
            description.Add("Bitmask to indicate FW Status.\n00h: Factory Boot Image is running (if Factory Image is\nsupported)\n\nBit 0: Image A is running\nBit 1: Image A is committed, module boots from Image A\nBit 2: Image A is erased / empty\nBit 3: Reserved\n\nBit 4: Image B is running\nBit 5: Image B is committed, module boots from Image B\nBit 6: Image B is erased / empty\nBit 7: Reserved");
            description.Add("Bit 0: Firmware image A is present in the fields below.\nBit 1: Firmware image B is present in the fields below.\nBit 2: Factory or Boot image is present in the fields\nbelow.");
            description.Add("Image A Major revision");
            description.Add("Image A Minor revision");
            description.Add("Image A Build number");
            description.Add("Image A Build number");
            description.Add("Image A Extra String");
            description.Add("Image A Extra String");
            description.Add("Image A Extra String");
            description.Add("Image A Extra String");
            description.Add("Image A Extra String");
            description.Add("Image A Extra String");
            description.Add("Image A Extra String");
            description.Add("Image A Extra String");
            description.Add("Image A Extra String");
            description.Add("Image A Extra String");
            description.Add("Image A Extra String");
            description.Add("Image A Extra String");
            description.Add("Image A Extra String");
            description.Add("Image A Extra String");
            description.Add("Image A Extra String");
            description.Add("Image A Extra String");
            description.Add("Image A Extra String");
            description.Add("Image A Extra String");
            description.Add("Image A Extra String");
            description.Add("Image A Extra String");
            description.Add("Image A Extra String");
            description.Add("Image A Extra String");
            description.Add("Image A Extra String");
            description.Add("Image A Extra String");
            description.Add("Image A Extra String");
            description.Add("Image A Extra String");
            description.Add("Image A Extra String");
            description.Add("Image A Extra String");
            description.Add("Image A Extra String");
            description.Add("Image A Extra String");
            description.Add("Image A Extra String");
            description.Add("Image A Extra String");
            description.Add("Image B Major revision");
            description.Add("Image B Minor revision");
            description.Add("Image B Build number");
            description.Add("Image B Build number");
            description.Add("Image B Extra String");
            description.Add("Image B Extra String");
            description.Add("Image B Extra String");
            description.Add("Image B Extra String");
            description.Add("Image B Extra String");
            description.Add("Image B Extra String");
            description.Add("Image B Extra String");
            description.Add("Image B Extra String");
            description.Add("Image B Extra String");
            description.Add("Image B Extra String");
            description.Add("Image B Extra String");
            description.Add("Image B Extra String");
            description.Add("Image B Extra String");
            description.Add("Image B Extra String");
            description.Add("Image B Extra String");
            description.Add("Image B Extra String");
            description.Add("Image B Extra String");
            description.Add("Image B Extra String");
            description.Add("Image B Extra String");
            description.Add("Image B Extra String");
            description.Add("Image B Extra String");
            description.Add("Image B Extra String");
            description.Add("Image B Extra String");
            description.Add("Image B Extra String");
            description.Add("Image B Extra String");
            description.Add("Image B Extra String");
            description.Add("Image B Extra String");
            description.Add("Image B Extra String");
            description.Add("Image B Extra String");
            description.Add("Image B Extra String");
            description.Add("Image B Extra String");
            description.Add("Image B Extra String");
            description.Add("Factory or Boot Major revision");
            description.Add("Factory or Boot Minor revision");
            description.Add("Factory or Boot Build number");
            description.Add("Factory or Boot Build number");
            description.Add("Factory or Boot Extra String");
            description.Add("Factory or Boot Extra String");
            description.Add("Factory or Boot Extra String");
            description.Add("Factory or Boot Extra String");
            description.Add("Factory or Boot Extra String");
            description.Add("Factory or Boot Extra String");
            description.Add("Factory or Boot Extra String");
            description.Add("Factory or Boot Extra String");
            description.Add("Factory or Boot Extra String");
            description.Add("Factory or Boot Extra String");
            description.Add("Factory or Boot Extra String");
            description.Add("Factory or Boot Extra String");
            description.Add("Factory or Boot Extra String");
            description.Add("Factory or Boot Extra String");
            description.Add("Factory or Boot Extra String");
            description.Add("Factory or Boot Extra String");
            description.Add("Factory or Boot Extra String");
            description.Add("Factory or Boot Extra String");
            description.Add("Factory or Boot Extra String");
            description.Add("Factory or Boot Extra String");
            description.Add("Factory or Boot Extra String");
            description.Add("Factory or Boot Extra String");
            description.Add("Factory or Boot Extra String");
            description.Add("Factory or Boot Extra String");
            description.Add("Factory or Boot Extra String");
            description.Add("Factory or Boot Extra String");
            description.Add("Factory or Boot Extra String");
            description.Add("Factory or Boot Extra String");
            description.Add("Factory or Boot Extra String");
            description.Add("Factory or Boot Extra String");
            description.Add("Factory or Boot Extra String");
            description.Add("Factory or Boot Extra String");


            // The grid is a UI element, so it is filled through the dispatcher with the reply
            // length, the bytes and both label lists.
            this.Dispatcher.Invoke((Action)(() =>
            {
                data_grid_firmware.StartCDBDataGrid(CDB_length, rx, filed_name,description);
            }));
            // A first reply byte of 0x1 is reported as success; any other value is reported as
            // Execution Failed, but the grid has already shown the bytes either way.
            if (rx[0] == 0x1)
            {
                worker.ReportProgress(100, string.Format("Success"));
            }
            else
            {
                worker.ReportProgress(0, string.Format("Execution Failed"));
            }

            return;


        }

        /// <summary>
        /// Refreshes the firmware revision text box on demand.
        /// </summary>
        private void refresh_FW_rev_Click(object sender, RoutedEventArgs e)
        {
            Get_Current_FW_rev();
        }

        /// <summary>
        /// Runs on the UI thread: it reads two or more bytes at 0x27 with the monitor paused and
        /// shows the first two as hex separated by a dot. For example, bytes 0x03 and 0x1A give
        /// "03.1A".
        /// </summary>
        private void Get_Current_FW_rev()
        {
            PauseMonitor();
            // The monitor is paused only around the read, and the formatting after ResumeMonitor
            // uses the stored FW_Active_Rev array.
            FW_Active_Rev = msaManager.I2CRead(0x27);
            ResumeMonitor();
            // X2 pads each byte to two upper-case hex digits, so 0x05 shows as "05" and not "5".
            FW_Rev = FW_Active_Rev[0].ToString("X2") + "." + FW_Active_Rev[1].ToString("X2");
            txt_FWrev.Text = FW_Rev;
        }

        /// <summary>
        /// The selection handlers do nothing; each PM worker reads SelectedIndex from its combo box
        /// when its button is pressed.
        /// </summary>
        private void cb_pm_controls_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        private void cb_module_pm_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        private void cb_datapath_side_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        private void cb_host_side_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        private void cb_media_side_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        /// <summary>
        /// Starts the PM controls command with a second argument of 0 on a worker that reports to
        /// the PM progress bar.
        /// </summary>
        private void NoOp_pm_controls_Click(object sender, RoutedEventArgs e)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;
            worker.DoWork += worker_DoWork_PMControls_NoOp;
            worker.ProgressChanged += worker_ProgressChanged_pm;
            worker.RunWorkerAsync();
            int selected_item = cb_pm_controls.SelectedIndex;
        }     

        /// <summary>
        /// Shared by all PM workers: it copies the percentage and the status text passed to
        /// ReportProgress into progress_pm. It runs on the UI thread because BackgroundWorker
        /// raises ProgressChanged there.
        /// </summary>
        private void worker_ProgressChanged_pm(object sender, ProgressChangedEventArgs e)
        {
            progress_pm.Progress_Bar.Value = e.ProgressPercentage;
            progress_pm.Status_Text.Text = (string)e.UserState;
        }

        /// <summary>
        /// Sends PMControls with the selected mode and 0 as the second argument, shows the two-byte
        /// reply in the PM grid and reports success when its first byte is 0x1.
        /// </summary>
        private void worker_DoWork_PMControls_NoOp(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            bool status = true;
            byte[] rx = new byte[2];


            int selected_item = -1;
            // The selected mode is read on the UI thread; with no selection an error box is shown
            // and the method returns before pausing the monitor.
            this.Dispatcher.Invoke((Action)(() =>
            {
                selected_item = cb_pm_controls.SelectedIndex;
                if (selected_item == -1)
                {
                    System.Windows.MessageBox.Show("Please select PM controls mode", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                }
            }));
            if (status == false)
            {
                return;
            }
            PauseMonitor();
            worker.ReportProgress(0, string.Format("Processing"));
            Thread.Sleep(100);
            worker.ReportProgress(40, string.Format("Executing PM Controls Command"));
            Thread.Sleep(100);

            this.Dispatcher.Invoke((Action)(() =>
            {
                tbc_tabControl.IsEnabled = false;
            }));
            // The combo box index is cast to a byte and sent as the mode, so the order of the
            // combo box items decides which mode each index selects.
            rx = msaManager.PMControls((byte)selected_item, 0);
            this.Dispatcher.Invoke((Action)(() =>
            {
                tbc_tabControl.IsEnabled = true;
            }));
            ResumeMonitor();

            this.Dispatcher.Invoke((Action)(() =>
            {
                data_grid_pm.StartCDBDataGrid(2, rx, null, null);
            }));
            // Only a first reply byte of 0x1 counts as success; the grid above shows the reply
            // either way.
            if (rx[0] == 0x1)
            {
                worker.ReportProgress(100, string.Format("Success"));
            }
            else
            {
                worker.ReportProgress(0, string.Format("Execution Failed"));
            }
        }

        /// <summary>
        /// Starts the same PM controls command as the NoOp button, but with 1 as the second
        /// argument.
        /// </summary>
        private void clear_pm_controls_Click(object sender, RoutedEventArgs e)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;
            worker.DoWork += worker_DoWork_PMControls_Clear;
            worker.ProgressChanged += worker_ProgressChanged_pm;
            worker.RunWorkerAsync();
        }
        /// <summary>
        /// Same as the NoOp worker except that PMControls is called with 1 instead of 0 as its
        /// second argument.
        /// </summary>
        private void worker_DoWork_PMControls_Clear(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            bool status = true;
            byte[] rx = new byte[2];


            int selected_item = -1;
            this.Dispatcher.Invoke((Action)(() =>
            {
                selected_item = cb_pm_controls.SelectedIndex;
                if (selected_item == -1)
                {
                    System.Windows.MessageBox.Show("Please select PM controls mode", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                }
            }));
            if (status == false)
            {
                return;
            }

                PauseMonitor();
            worker.ReportProgress(0, string.Format("Processing"));
            Thread.Sleep(100);
            worker.ReportProgress(40, string.Format("Executing PM Controls Command"));
            Thread.Sleep(100);

            this.Dispatcher.Invoke((Action)(() =>
            {
                tbc_tabControl.IsEnabled = false;
            }));
            // The 1 here is the only difference from the NoOp path; the mode still comes from
            // cb_pm_controls.
            rx = msaManager.PMControls((byte)selected_item, 1);
            this.Dispatcher.Invoke((Action)(() =>
            {
                tbc_tabControl.IsEnabled = true;
            }));
            ResumeMonitor();

            this.Dispatcher.Invoke((Action)(() =>
            {
                data_grid_pm.StartCDBDataGrid(2, rx, null, null);
            }));
            if (rx[0] == 0x1)
            {
                worker.ReportProgress(100, string.Format("Success"));
            }
            else
            {
                worker.ReportProgress(0, string.Format("Execution Failed"));
            }
        }

        /// <summary>
        /// Starts the PM additional-features query on a worker that reports to the PM progress bar.
        /// </summary>
        private void pm_features_Click(object sender, RoutedEventArgs e)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;
            worker.DoWork += worker_DoWork_PMAdditionalFeature;
            worker.ProgressChanged += worker_ProgressChanged_pm;
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Queries the PM additional features and shows the reply in the PM grid with two labelled
        /// fields for host-side and media-side monitors.
        /// </summary>
        private void worker_DoWork_PMAdditionalFeature(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            byte CDB_length = 6;
            byte[] rx = new byte[CDB_length];
            PauseMonitor();

            worker.ReportProgress(0, string.Format("Processing"));
            Thread.Sleep(100);
            worker.ReportProgress(40, string.Format("Executing PM Additional Feature Command"));
            Thread.Sleep(100);


            this.Dispatcher.Invoke((Action)(() =>
            {
                tbc_tabControl.IsEnabled = false;
            }));
            // The reply from PMAdditionalFeatures replaces the six-byte preallocated array before
            // it is shown and tested.
            rx = msaManager.PMAdditionalFeatures();
            this.Dispatcher.Invoke((Action)(() =>
            {
                tbc_tabControl.IsEnabled = true;
            }));
            ResumeMonitor();

            // Two names and two descriptions are paired by position; each description lists bit 0
            // as SNR and bit 1 as LTP monitor availability.
            List<string> filed_name = new List<string>();
            filed_name.Add("HostSide Monitors");
            filed_name.Add("MediaSideMonitors");

            List<string> description = new List<string>();
            description.Add("Bit 0: Bool: Host Side SNR monitor available\nBit 1: Bool: Host Side LTP monitor available");
            description.Add("Bit 0: Bool: Media Side SNR monitor available\nBit 1: Bool: Media Side LTP monitor available");

            this.Dispatcher.Invoke((Action)(() =>
            {
                // The grid gets a length of 4 along with the reply bytes and the two labels.
                data_grid_pm.StartCDBDataGrid(4, rx, filed_name, description);
            }));
            if (rx[0] == 0x1)
            {
                worker.ReportProgress(100, string.Format("Success"));
            }
            else
            {
                worker.ReportProgress(0, string.Format("Execution Failed"));
            }
            return;
        }

        /// <summary>
        /// Starts the data monitoring and recording controls command with a second argument of 0 on
        /// a PM-progress worker.
        /// </summary>
        private void refresh_dm_controls_Click(object sender, RoutedEventArgs e)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;
            worker.DoWork += worker_DoWork_DataMonitorControl_Refresh;
            worker.ProgressChanged += worker_ProgressChanged_pm;
            worker.RunWorkerAsync();
        }
        /// <summary>
        /// Sends DataMonitoringRecordingControls(0, 0) with the monitor paused and the tabs
        /// disabled, then shows the reply and reports success when its first byte is 0x1.
        /// </summary>
        private void worker_DoWork_DataMonitorControl_Refresh(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            byte[] rx = new byte[2];

            PauseMonitor();
            worker.ReportProgress(0, string.Format("Processing"));
            Thread.Sleep(100);
            worker.ReportProgress(40, string.Format("Executing Data Monitoring/Recording Command"));
            Thread.Sleep(100);

            this.Dispatcher.Invoke((Action)(() =>
            {
                tbc_tabControl.IsEnabled = false;
            }));
            // Unlike the PM controls workers, no combo box is read; the first argument is fixed at
            // 0 for both the refresh and clear buttons.
            rx = msaManager.DataMonitoringRecordingControls(0, 0);
            this.Dispatcher.Invoke((Action)(() =>
            {
                tbc_tabControl.IsEnabled = true;
            }));
            ResumeMonitor();

            this.Dispatcher.Invoke((Action)(() =>
            {
                data_grid_pm.StartCDBDataGrid(2, rx, null, null);
            }));
            if (rx[0] == 0x1)
            {
                worker.ReportProgress(100, string.Format("Success"));
            }
            else
            {
                worker.ReportProgress(0, string.Format("Execution Failed"));
            }
        }

        /// <summary>
        /// Starts the data monitoring and recording controls command with a second argument of 1.
        /// </summary>
        private void clear_dm_controls_Click(object sender, RoutedEventArgs e)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;
            worker.DoWork += worker_DoWork_DataMonitorControl_Clear;
            worker.ProgressChanged += worker_ProgressChanged_pm;
            worker.RunWorkerAsync();
        }
        /// <summary>
        /// Same as the refresh worker except that the second argument is 1 instead of 0.
        /// </summary>
        private void worker_DoWork_DataMonitorControl_Clear(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            byte[] rx = new byte[2];

            PauseMonitor();
            worker.ReportProgress(0, string.Format("Processing"));
            Thread.Sleep(100);
            worker.ReportProgress(40, string.Format("Executing Data Monitoring/Recording Command"));
            Thread.Sleep(100);

            this.Dispatcher.Invoke((Action)(() =>
            {
                tbc_tabControl.IsEnabled = false;
            }));
            rx = msaManager.DataMonitoringRecordingControls(0, 1);
            this.Dispatcher.Invoke((Action)(() =>
            {
                tbc_tabControl.IsEnabled = true;
            }));
            ResumeMonitor();

            this.Dispatcher.Invoke((Action)(() =>
            {
                data_grid_pm.StartCDBDataGrid(2, rx, null, null);
            }));
            if (rx[0] == 0x1)
            {
                worker.ReportProgress(100, string.Format("Success"));
            }
            else
            {
                worker.ReportProgress(0, string.Format("Execution Failed"));
            }
        }

        /// <summary>
        /// Starts the data monitoring and recording advertisement query on a PM-progress worker.
        /// </summary>
        private void data_monitor_advertisement_Click(object sender, RoutedEventArgs e)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;
            worker.DoWork += worker_DoWork_DataMonitorAdvertisement;
            worker.ProgressChanged += worker_ProgressChanged_pm;
            worker.RunWorkerAsync();
        }
        /// <summary>
        /// Reads the data monitoring and recording advertisement with no inputs, shows the reply in
        /// the PM grid and reports success when the first byte is 0x1.
        /// </summary>
        private void worker_DoWork_DataMonitorAdvertisement(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            byte[] rx = new byte[2];

            PauseMonitor();
            worker.ReportProgress(0, string.Format("Processing"));
            Thread.Sleep(100);
            worker.ReportProgress(40, string.Format("Executing Data Monitoring/Recording Advertisement Command"));
            Thread.Sleep(100);

            this.Dispatcher.Invoke((Action)(() =>
            {
                tbc_tabControl.IsEnabled = false;
            }));
            // The returned array replaces the two-byte placeholder before the grid and the status
            // check use it.
            rx = msaManager.DataMonitoringRecordingAdvertisement();
            this.Dispatcher.Invoke((Action)(() =>
            {
                tbc_tabControl.IsEnabled = true;
            }));
            ResumeMonitor();

            this.Dispatcher.Invoke((Action)(() =>
            {
                data_grid_pm.StartCDBDataGrid(2, rx, null, null);
            }));
            if (rx[0] == 0x1)
            {
                worker.ReportProgress(100, string.Format("Success"));
            }
            else
            {
                worker.ReportProgress(0, string.Format("Execution Failed"));
            }
        }

        /// <summary>
        /// Starts worker_DoWork_Temperature on a background worker whose progress goes to the PM
        /// progress bar through worker_ProgressChanged_pm.
        /// </summary>
        private void temperature_histogram_Click(object sender, RoutedEventArgs e)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;
            worker.DoWork += worker_DoWork_Temperature;
            worker.ProgressChanged += worker_ProgressChanged_pm;
            worker.RunWorkerAsync();
        }
        
    }

}
