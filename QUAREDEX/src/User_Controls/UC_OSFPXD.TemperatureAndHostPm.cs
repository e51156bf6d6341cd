/*
 * Runs diagnostic commands from this control's performance-monitoring panel on a background
 * thread: a temperature histogram command and host-side lane PM refresh and clear commands. Each
 * click handler creates a BackgroundWorker whose progress goes to worker_ProgressChanged_pm. Each
 * DoWork method reads the checkboxes and combobox through Dispatcher.Invoke, stops with an error
 * box if the selection is invalid, and packs the choices into bitmasks. It then pauses the
 * monitor, disables tbc_tabControl, sends the command through msaManager and reads the CDB status
 * with timeOutPMUser. Finally it re-enables the tabs, resumes the monitor, shows the reply bytes
 * in data_grid_pm with labels and descriptions, and reports "Success" or "Execution Failed".
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Threading;
using System.Collections.Generic;

namespace QUAREDEX.User_Controls
{
    /// <summary>
    /// Interaction logic for UC_OSFPXD.xaml
    /// </summary>
    public partial class UC_OSFPXD : UserControl
    {
        #region Diagnostic
        
        #region Temperature
        /// <summary>
        /// Worker body for the temperature histogram command. It turns the three checkboxes into a
        /// one-byte command mask and sends it with msaManager.TemperatureHistogram. It then shows
        /// the returned bytes in data_grid_pm against a fixed list of 52 labels and 52
        /// descriptions. It runs on the worker thread, so every control access goes through
        /// Dispatcher.Invoke.
        /// </summary>
        private void worker_DoWork_Temperature(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            // Fixed length handed to StartCDBDataGrid. It does not depend on the size of the array
            // the command returns.
            const byte length = 54;
            // These start false and are only overwritten inside the dispatcher call, so the worker
            // thread reads them after Invoke has returned.
            bool save_hist = false, return_hist = false, clear_hist = false;
            bool status = true;
            byte bitmask = 0;

            // Dispatcher.Invoke is synchronous, so the checkbox values and the status flag are set
            // before the next line runs on the worker thread.
            Dispatcher.Invoke(new Action(() => {
                save_hist = (bool)save_histogram.IsChecked;
                return_hist = (bool)return_histogram.IsChecked;
                clear_hist = (bool)clear_temp.IsChecked;

                if (!save_hist && !return_hist && !clear_hist)
                {
                    MessageBox.Show("Please select commands for temperature", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                    // This return leaves only the lambda, not DoWork; the status flag carries the
                    // abort out to the check below.
                    return;
                }
            }));
            // If no command is checked, the worker ends here, before the monitor is paused or the
            // tab control is disabled, so nothing needs undoing.
            if (!status)
                return;
            // Save goes to bit 1, return to bit 2 and clear to bit 7; bit 0 and bits 3 to 6 stay
            // zero. Example: save and clear checked gives 0x02 | 0x80 = 0x82; all three checked
            // gives 0x86.
            bitmask = (byte)(Convert.ToByte(save_hist) << 1);
            bitmask |= (byte)(Convert.ToByte(return_hist) << 2);
            bitmask |= (byte)(Convert.ToByte(clear_hist) << 7);

            // The monitor is paused before any progress is reported or any command is sent, and it
            // is resumed only after the CDB status has been read.
            PauseMonitor();
            worker.ReportProgress(0, string.Format("Processing"));
            // Each sleep adds 100 ms, so the command goes out at least 200 ms after the worker
            // starts.
            Thread.Sleep(100);
            worker.ReportProgress(40, string.Format("Executing Temperature Histogram Command"));
            Thread.Sleep(100);
            // The tab control stays disabled only while the command and the status read run, so
            // the user cannot switch tabs during the exchange.
            Dispatcher.Invoke(new Action(() => { tbc_tabControl.IsEnabled = false; }));
            // The reply array is kept as returned and later handed whole to the grid; this method
            // never indexes into it.
            byte[] rx = msaManager.TemperatureHistogram(bitmask);
            // Ten-byte buffer passed by ref to GetCDBStatus; its contents are not read again in
            // this method.
            byte[] cdb = new byte[10];
            // The status is read with the user PM timeout; only a return value of 1 is reported as
            // success. The grid is filled from the reply in either case, so a failed command
            // still shows whatever bytes came back.
            int status_value = msaManager.GetCDBStatus(timeOutPMUser, ref cdb);
            // Tabs are re-enabled before ResumeMonitor, so both come back before the grid is
            // filled.
            Dispatcher.Invoke(new Action(() => { tbc_tabControl.IsEnabled = true; }));
            ResumeMonitor();

            // Row labels for the grid, matched by position to descript. Each temperature band from
            // "< -5.0" to ">= 85.0" takes four consecutive entries, so adding or removing one
            // entry moves every label after it.
            List<string> fieldNames = new List<string>();
            fieldNames.Add("Selected PM name");
            fieldNames.Add("Number of Hours before Next Write");
            fieldNames.Add("Reserved");
            fieldNames.Add("Reserved");
            fieldNames.Add("Total Seconds");
            fieldNames.Add("Total Second< -5.0");
            fieldNames.Add("Seconds Temp < -5.0");
            fieldNames.Add("Seconds Tes");
            fieldNames.Add("Total Seconds");
            fieldNames.Add("Total Seconds");
            fieldNames.Add("Seconds Temp mp < -5.0");
            fieldNames.Add("Seconds Temp < -5.0");
            fieldNames.Add("Seconds - 5.0 <= Temp < 5.0");
            fieldNames.Add("Seconds - 5.0 <= Temp < 5.0");
            fieldNames.Add("Seconds - 5.0 <= Temp < 5.0");
            fieldNames.Add("Seconds - 5.0 <= Temp < 5.0");
            fieldNames.Add("Seconds 5.0 <= Temp < 15.0");
            fieldNames.Add("Seconds 5.0 <= Temp < 15.0");
            fieldNames.Add("Seconds 5.0 <= Temp < 15.0");
            fieldNames.Add("Seconds 5.0 <= Temp < 15.0");
            fieldNames.Add("Seconds 15.0 <= Temp < 25.0");
            fieldNames.Add("Seconds 15.0 <= Temp < 25.0");
            fieldNames.Add("Seconds 15.0 <= Temp < 25.0");
            fieldNames.Add("Seconds 15.0 <= Temp < 25.0");
            fieldNames.Add("Seconds 25.0 <= Temp < 35.0");
            fieldNames.Add("Seconds 25.0 <= Temp < 35.0");
            fieldNames.Add("Seconds 25.0 <= Temp < 35.0");
            fieldNames.Add("Seconds 25.0 <= Temp < 35.0");
            fieldNames.Add("Seconds 35.0 <= Temp < 45.0");
            fieldNames.Add("Seconds 35.0 <= Temp < 45.0");
            fieldNames.Add("Seconds 35.0 <= Temp < 45.0");
            fieldNames.Add("Seconds 35.0 <= Temp < 45.0");
            fieldNames.Add("Seconds 45.0 <= Temp < 55.0");
            fieldNames.Add("Seconds 45.0 <= Temp < 55.0");
            fieldNames.Add("Seconds 45.0 <= Temp < 55.0");
            fieldNames.Add("Seconds 45.0 <= Temp < 55.0");
            fieldNames.Add("Seconds 55.0 <= Temp < 65.0");
            fieldNames.Add("Seconds 55.0 <= Temp < 65.0");
            fieldNames.Add("Seconds 55.0 <= Temp < 65.0");
            fieldNames.Add("Seconds 55.0 <= Temp < 65.0");
            fieldNames.Add("Seconds 65.0 <= Temp < 75.0");
            fieldNames.Add("Seconds 65.0 <= Temp < 75.0");
            fieldNames.Add("Seconds 65.0 <= Temp < 75.0");
            fieldNames.Add("Seconds 65.0 <= Temp < 75.0");
            fieldNames.Add("Seconds 75.0 <= Temp < 85.0");
            fieldNames.Add("Seconds 75.0 <= Temp < 85.0");
            fieldNames.Add("Seconds 75.0 <= Temp < 85.0");
            fieldNames.Add("Seconds 75.0 <= Temp < 85.0");
            fieldNames.Add("Seconds Temp >= 85.0");
            fieldNames.Add("Seconds Temp >= 85.0");
            fieldNames.Add("Seconds Temp >= 85.0");
            fieldNames.Add("Seconds Temp >= 85.0");

            // Descriptions parallel to fieldNames and of the same length. Only the first two
            // differ; every later entry repeats the accumulation text.
            List<string> descript = new List<string>();
            descript.Add("Echo of host-written values");
            descript.Add("0: Module does not indicate when it will write to the NVR next \n1-254: Temperature Histogram will be written to NVR\nwithin this specified number of hours \n255: NVR write needs to be triggered by host");
            descript.Add("Total number of seconds temperature histogram has been accumulating");
            descript.Add("Total number of seconds temperature histogram has been accumulating");
            descript.Add("Total number of seconds temperature histogram has been accumulating");
            descript.Add("Total number of seconds temperature histogram has been accumulating");
            descript.Add("Total number of seconds temperature histogram has been accumulating");
            descript.Add("Total number of seconds temperature histogram has been accumulating");
            descript.Add("Total number of seconds temperature histogram has been accumulating");
            descript.Add("Total number of seconds temperature histogram has been accumulating");
            descript.Add("Total number of seconds temperature histogram has been accumulating");
            descript.Add("Total number of seconds temperature histogram has been accumulating");
            descript.Add("Total number of seconds temperature histogram has been accumulating");
            descript.Add("Total number of seconds temperature histogram has been accumulating");
            descript.Add("Total number of seconds temperature histogram has been accumulating");
            descript.Add("Total number of seconds temperature histogram has been accumulating");
            descript.Add("Total number of seconds temperature histogram has been accumulating");
            descript.Add("Total number of seconds temperature histogram has been accumulating");
            descript.Add("Total number of seconds temperature histogram has been accumulating");
            descript.Add("Total number of seconds temperature histogram has been accumulating");
            descript.Add("Total number of seconds temperature histogram has been accumulating");
            descript.Add("Total number of seconds temperature histogram has been accumulating");
            descript.Add("Total number of seconds temperature histogram has been accumulating");
            descript.Add("Total number of seconds temperature histogram has been accumulating");
            descript.Add("Total number of seconds temperature histogram has been accumulating");
            descript.Add("Total number of seconds temperature histogram has been accumulating");
            descript.Add("Total number of seconds temperature histogram has been accumulating");
            descript.Add("Total number of seconds temperature histogram has been accumulating");
            descript.Add("Total number of seconds temperature histogram has been accumulating");
            descript.Add("Total number of seconds temperature histogram has been accumulating");
            descript.Add("Total number of seconds temperature histogram has been accumulating");
            descript.Add("Total number of seconds temperature histogram has been accumulating");
            descript.Add("Total number of seconds temperature histogram has been accumulating");
            descript.Add("Total number of seconds temperature histogram has been accumulating");
            descript.Add("Total number of seconds temperature histogram has been accumulating");
            descript.Add("Total number of seconds temperature histogram has been accumulating");
            descript.Add("Total number of seconds temperature histogram has been accumulating");
            descript.Add("Total number of seconds temperature histogram has been accumulating");
            descript.Add("Total number of seconds temperature histogram has been accumulating");
            descript.Add("Total number of seconds temperature histogram has been accumulating");
            descript.Add("Total number of seconds temperature histogram has been accumulating");
            descript.Add("Total number of seconds temperature histogram has been accumulating");
            descript.Add("Total number of seconds temperature histogram has been accumulating");
            descript.Add("Total number of seconds temperature histogram has been accumulating");
            descript.Add("Total number of seconds temperature histogram has been accumulating");
            descript.Add("Total number of seconds temperature histogram has been accumulating");
            descript.Add("Total number of seconds temperature histogram has been accumulating");
            descript.Add("Total number of seconds temperature histogram has been accumulating");
            descript.Add("Total number of seconds temperature histogram has been accumulating");
            descript.Add("Total number of seconds temperature histogram has been accumulating");
            descript.Add("Total number of seconds temperature histogram has been accumulating");
            descript.Add("Total number of seconds temperature histogram has been accumulating");


            // The grid is a UI element, so it is filled on the dispatcher thread. It gets the
            // fixed length, the raw reply and both lists.
            Dispatcher.Invoke(new Action(() => { data_grid_pm.StartCDBDataGrid(length, rx, fieldNames, descript); }));
            // Progress goes to 100 only for status 1. Any other value drops the bar back to 0 with
            // a failure message, after the grid has already been filled.
            if (status_value == 1)
                worker.ReportProgress(100, string.Format("Success"));
            else
                worker.ReportProgress(0, string.Format("Execution Failed"));

            return;
        }

        #endregion

        #region Host Side Refresh Host LPL

        /// <summary>
        /// Each click builds a new worker with progress reporting turned on. Because RunWorkerAsync
        /// is called on the UI thread, ProgressChanged events reach worker_ProgressChanged_pm on
        /// that thread.
        /// </summary>
        private void refresh_host_side_lpl_Click(object sender, RoutedEventArgs e)
        {
            BackgroundWorker worker = new BackgroundWorker { WorkerReportsProgress = true };
            worker.DoWork += new DoWorkEventHandler(worker_DoWork_ModulePMHostSideLPL_Refresh);
            worker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged_pm);
            worker.RunWorkerAsync();
        }
        /// <summary>
        /// Worker body for refreshing host-side lane PM data with an LPL reply. It validates three
        /// selections in order: record type, then observables, then lanes, each in its own
        /// dispatcher call and each able to abort. It then computes the reply length and refuses
        /// anything over 120 bytes before touching the device.
        /// </summary>
        private void worker_DoWork_ModulePMHostSideLPL_Refresh(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            bool lane_snr = false, pam4_ltp = false, ber = false;
            // Starts at 122, above the 120-byte limit. A record index other than 0 or 1 leaves it
            // there, so such a selection is rejected with "Length exceeded".
            uint transfer_length = 122;
            bool status = true;
            // -1 matches the SelectedIndex value for an empty selection, so the first check also
            // catches a combobox that was never changed.
            int record = -1;
            uint bitmask = 0;
            byte advertisement = 0, observables = 0, num_lane = 0;
            byte bitmask_8_1 = 0, bitmask_16_9 = 0, bitmask_24_17 = 0, bitmask_32_25 = 0;
            // One entry per host lane checkbox, indexed 0 to 31. Lane i becomes bit i of the
            // 32-bit lane mask.
            bool[] lane = new bool[32];

            for(int i = 0; i < 32; i++)
                lane[i] = false;

            Dispatcher.Invoke(new Action(() => {
                record = cb_host_side.SelectedIndex;

                if (record == -1)
                {
                    MessageBox.Show("Please select record type for Host Lane ", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                    return;
                }
            }));
            if (!status)
                return;

            // Observables are read in a separate dispatcher call, after the record check has
            // passed, so the user sees at most one error box per click.
            Dispatcher.Invoke(new Action(() => {
                lane_snr = (bool)host_lane_snr.IsChecked;
                pam4_ltp = (bool)host_pam4_ltp.IsChecked;
                ber = (bool)host_ber.IsChecked;

                if (!lane_snr && !pam4_ltp && !ber)
                {
                    MessageBox.Show("Please select observables for Host Lane", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                    return;
                }
            }));
            if (!status)
                return;

            // The lanes are read and packed inside the same dispatcher call. That lets the
            // empty-mask error box be shown directly on the UI thread.
            Dispatcher.Invoke(new Action(() =>
            {
                lane[0] = (bool)lane_0.IsChecked;
                lane[1] = (bool)lane_1.IsChecked;
                lane[2] = (bool)lane_2.IsChecked;
                lane[3] = (bool)lane_3.IsChecked;
                lane[4] = (bool)lane_4.IsChecked;
                lane[5] = (bool)lane_5.IsChecked;
                lane[6] = (bool)lane_6.IsChecked;
                lane[7] = (bool)lane_7.IsChecked;
                lane[8] = (bool)lane_8.IsChecked;
                lane[9] = (bool)lane_9.IsChecked;
                lane[10] = (bool)lane_10.IsChecked;
                lane[11] = (bool)lane_11.IsChecked;
                lane[12] = (bool)lane_12.IsChecked;
                lane[13] = (bool)lane_13.IsChecked;
                lane[14] = (bool)lane_14.IsChecked;
                lane[15] = (bool)lane_15.IsChecked;
                lane[16] = (bool)lane_16.IsChecked;
                lane[17] = (bool)lane_17.IsChecked;
                lane[18] = (bool)lane_18.IsChecked;
                lane[19] = (bool)lane_19.IsChecked;
                lane[20] = (bool)lane_20.IsChecked;
                lane[21] = (bool)lane_21.IsChecked;
                lane[22] = (bool)lane_22.IsChecked;
                lane[23] = (bool)lane_23.IsChecked;
                lane[24] = (bool)lane_24.IsChecked;
                lane[25] = (bool)lane_25.IsChecked;
                lane[26] = (bool)lane_26.IsChecked;
                lane[27] = (bool)lane_27.IsChecked;
                lane[28] = (bool)lane_28.IsChecked;
                lane[29] = (bool)lane_29.IsChecked;
                lane[30] = (bool)lane_30.IsChecked;
                lane[31] = (bool)lane_31.IsChecked;

                // Each loop packs eight lanes into one byte, with the lowest lane in bit 0.
                // Example: lanes 0 and 2 checked gives bitmask_8_1 = 0x05.
                for (int i = 0; i < 8; i++)
                    bitmask_8_1 |= (byte)(Convert.ToByte(lane[i]) << (i));
                for (int i = 0; i < 8; i++)
                    bitmask_16_9 |= (byte)(Convert.ToByte(lane[i + 8]) << (i));
                for (int i = 0; i < 8; i++)
                    bitmask_24_17 |= (byte)(Convert.ToByte(lane[i + 16]) << (i));
                for (int i = 0; i < 8; i++)
                    bitmask_32_25 |= (byte)(Convert.ToByte(lane[i + 24]) << (i));

                // The four bytes are stacked from lane 24 to 31 in the top byte down to lanes 0 to
                // 7 in the bottom byte. Example: lanes 0 and 9 checked gives 0x00000201.
                bitmask = ((uint)(bitmask_32_25 & 0x0ff) << 24);
                bitmask |= ((uint)(bitmask_24_17 & 0x0ff) << 16);
                bitmask |= ((uint)(bitmask_16_9 & 0x0ff) << 8);
                bitmask |= (uint)(bitmask_8_1 & 0x0ff);

                // A zero mask means no lane checkbox is ticked. The worker stops before any length
                // check or device call.
                if (bitmask == 0)
                {
                    MessageBox.Show("Please select the corresponding lanes for Host Lane", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                    return;
                }
            }));
            if (!status)
                return;

            // SNR goes to bit 0, PAM4 LTP to bit 1 and BER to bit 2. Example: SNR and BER checked
            // gives 0b101 = 5.
            advertisement = Convert.ToByte(lane_snr);
            advertisement |= (byte)(Convert.ToByte(pam4_ltp) << 1);
            advertisement |= (byte)(Convert.ToByte(ber) << 2);

            // Unlike the advertisement mask, this is a count of checked observables from 1 to 3,
            // used only for the length calculation.
            observables = Convert.ToByte(lane_snr);
            observables += Convert.ToByte(pam4_ltp);
            observables += Convert.ToByte(ber);

            // Counts the checked lanes, 1 to 32 at this point, because the zero mask was already
            // rejected.
            for (int i = 0; i < 32; i++)
                num_lane += Convert.ToByte(lane[i]);

            // Length is observables × bytes per record × lanes, with 6 bytes for record 0 and 8
            // for record 1. Example: record 0, two observables, 5 lanes gives 2 × 6 × 5 = 60;
            // record 1, three observables, 5 lanes gives 120, which passes, while 6 lanes gives
            // 144, which fails.
            if (record == 0)
                transfer_length = observables * 6u * num_lane;
            else if (record == 1)
                transfer_length = observables * 8u * num_lane;

            // The limit is inclusive, so exactly 120 bytes is allowed. Status is cleared inside
            // the dispatcher call, after the message box is closed.
            if (transfer_length > 120)
            {
                Dispatcher.Invoke(new Action(() => {
                    MessageBox.Show("Length exceeded.\nCannot perform operation in LPL", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                }));
            }
            if (!status)
                return;

            // Same bracket as the temperature command: pause the monitor, report 0 and 40 with 100
            // ms sleeps, disable the tabs, run the command, re-enable, resume.
            PauseMonitor();
            worker.ReportProgress(0, string.Format("Processing"));
            Thread.Sleep(100);
            worker.ReportProgress(40, string.Format("Executing PM Host Side using LPL Command"));
            Thread.Sleep(100);
            Dispatcher.Invoke(new Action(() => { tbc_tabControl.IsEnabled = false; }));
            // Record is 0 or 1 here, since any other index was rejected by the length check, so
            // the byte cast keeps its value. The lane mask and observable mask go to the device as
            // built above.
            byte[] lplReply = msaManager.PMHostSideLaneLPL((byte)record, bitmask, advertisement);
            byte[] cdb = new byte[10];
            int status_value = msaManager.GetCDBStatus(timeOutPMUser, ref cdb);
            Dispatcher.Invoke(new Action(() => { tbc_tabControl.IsEnabled = true; }));
            ResumeMonitor();
            
            // One label per reply byte, each pairing the text "Record" with its byte index from 0
            // to transfer_length − 1, with one matching description per entry.
            List<KeyValuePair<string, int>> fieldNames = new List<KeyValuePair<string, int>>();
            List<string> descript = new List<string>();

            // The loop bound is the computed length, not the size of lplReply, so the lists have
            // exactly transfer_length entries.
            for(int i = 0; i < transfer_length; i++)
            {
                fieldNames.Add(new KeyValuePair<string, int>("Record", i));
                descript.Add("Module PM object of one PM parameter consists of 6 to 8 bytes.\n" +
                                "2 bytes – minimum value\n" +
                                "2 bytes – average(mean) value\n" +
                                "2 bytes – maximum value\n" +
                                "2 bytes – an optional current value\n" +
                                "The sequence of PM records is the sequence of the observables");
            }
            
            // The grid receives transfer_length + 2 as its length, while the label and description
            // lists hold transfer_length entries.
            Dispatcher.Invoke(new Action(() => { data_grid_pm.StartCDBDataGridMonitor((int)transfer_length + 2, lplReply, fieldNames, descript); }));
            // As with the temperature command, the grid is filled first and only status 1 counts
            // as success.
            if (status_value == 1)
                worker.ReportProgress(100, string.Format("Success"));
            else
                worker.ReportProgress(0, string.Format("Execution Failed"));

            return;
        }

        #endregion

        #region Host Side Clear Host LPL

        /// <summary>
        /// Same wiring as the refresh click, but it runs the clear worker and shares the same
        /// progress handler.
        /// </summary>
        private void clear_host_side_lpl_Click(object sender, RoutedEventArgs e)
        {
            BackgroundWorker worker = new BackgroundWorker { WorkerReportsProgress = true };
            worker.DoWork += new DoWorkEventHandler(worker_DoWork_ModulePMHostSideLPL_Clear);
            worker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged_pm);
            worker.RunWorkerAsync();
        }
        /// <summary>
        /// Matches the LPL refresh worker step for step, with the same checks, masks and 120-byte
        /// limit. The one difference is that the record index is remapped before it is sent.
        /// </summary>
        private void worker_DoWork_ModulePMHostSideLPL_Clear(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            bool lane_snr = false, pam4_ltp = false, ber = false;
            uint transfer_length = 122;
            bool status = true;
            int record = -1;
            uint bitmask = 0;
            byte advertisement = 0, observables = 0, num_lane = 0;
            byte bitmask_8_1 = 0, bitmask_16_9 = 0, bitmask_24_17 = 0, bitmask_32_25 = 0;
            bool[] lane = new bool[32];

            for (int i = 0; i < 32; i++)
                lane[i] = false;

            Dispatcher.Invoke(new Action(() => {
                record = cb_host_side.SelectedIndex;

                if (record == -1)
                {
                    MessageBox.Show("Please select record type for Host Lane ", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                    return;
                }
            }));
            if (!status)
                return;

            Dispatcher.Invoke(new Action(() => {
                lane_snr = (bool)host_lane_snr.IsChecked;
                pam4_ltp = (bool)host_pam4_ltp.IsChecked;
                ber = (bool)host_ber.IsChecked;

                if (!lane_snr && !pam4_ltp && !ber)
                {
                    MessageBox.Show("Please select observables for Host Lane", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                    return;
                }
            }));
            if (!status)
                return;

            Dispatcher.Invoke(new Action(() =>
            {
                lane[0] = (bool)lane_0.IsChecked;
                lane[1] = (bool)lane_1.IsChecked;
                lane[2] = (bool)lane_2.IsChecked;
                lane[3] = (bool)lane_3.IsChecked;
                lane[4] = (bool)lane_4.IsChecked;
                lane[5] = (bool)lane_5.IsChecked;
                lane[6] = (bool)lane_6.IsChecked;
                lane[7] = (bool)lane_7.IsChecked;
                lane[8] = (bool)lane_8.IsChecked;
                lane[9] = (bool)lane_9.IsChecked;
                lane[10] = (bool)lane_10.IsChecked;
                lane[11] = (bool)lane_11.IsChecked;
                lane[12] = (bool)lane_12.IsChecked;
                lane[13] = (bool)lane_13.IsChecked;
                lane[14] = (bool)lane_14.IsChecked;
                lane[15] = (bool)lane_15.IsChecked;
                lane[16] = (bool)lane_16.IsChecked;
                lane[17] = (bool)lane_17.IsChecked;
                lane[18] = (bool)lane_18.IsChecked;
                lane[19] = (bool)lane_19.IsChecked;
                lane[20] = (bool)lane_20.IsChecked;
                lane[21] = (bool)lane_21.IsChecked;
                lane[22] = (bool)lane_22.IsChecked;
                lane[23] = (bool)lane_23.IsChecked;
                lane[24] = (bool)lane_24.IsChecked;
                lane[25] = (bool)lane_25.IsChecked;
                lane[26] = (bool)lane_26.IsChecked;
                lane[27] = (bool)lane_27.IsChecked;
                lane[28] = (bool)lane_28.IsChecked;
                lane[29] = (bool)lane_29.IsChecked;
                lane[30] = (bool)lane_30.IsChecked;
                lane[31] = (bool)lane_31.IsChecked;

                for (int i = 0; i < 8; i++)
                    bitmask_8_1 |= (byte)(Convert.ToByte(lane[i]) << (i));
                for (int i = 0; i < 8; i++)
                    bitmask_16_9 |= (byte)(Convert.ToByte(lane[i + 8]) << (i));
                for (int i = 0; i < 8; i++)
                    bitmask_24_17 |= (byte)(Convert.ToByte(lane[i + 16]) << (i));
                for (int i = 0; i < 8; i++)
                    bitmask_32_25 |= (byte)(Convert.ToByte(lane[i + 24]) << (i));

                bitmask = ((uint)(bitmask_32_25 & 0x0ff) << 24);
                bitmask |= ((uint)(bitmask_24_17 & 0x0ff) << 16);
                bitmask |= ((uint)(bitmask_16_9 & 0x0ff) << 8);
                bitmask |= (uint)(bitmask_8_1 & 0x0ff);

                if (bitmask == 0)
                {
                    MessageBox.Show("Please select the corresponding lanes for Host Lane", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                    return;
                }
            }));
            if (!status)
                return;

            advertisement = Convert.ToByte(lane_snr);
            advertisement |= (byte)(Convert.ToByte(pam4_ltp) << 1);
            advertisement |= (byte)(Convert.ToByte(ber) << 2);

            observables = Convert.ToByte(lane_snr);
            observables += Convert.ToByte(pam4_ltp);
            observables += Convert.ToByte(ber);

            for (int i = 0; i < 32; i++)
                num_lane += Convert.ToByte(lane[i]);

            // Record index 0 is sent as 128 and index 1 as 129, with the length still worked out
            // at 6 or 8 bytes per record as in refresh. Any other index leaves both record and the
            // 122 default unchanged, so the length check rejects it.
            if (record == 0)
            {
                record = 128;
                transfer_length = observables * 6u * num_lane;
            }
            else if (record == 1)
            {
                record = 129;
                transfer_length = observables * 8u * num_lane;
            }

            if (transfer_length > 120)
            {
                Dispatcher.Invoke(new Action(() => {
                    MessageBox.Show("Length exceeded.\nCannot perform operation in LPL", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                }));
            }
            if (!status)
                return;

            PauseMonitor();
            worker.ReportProgress(0, string.Format("Processing"));
            Thread.Sleep(100);
            worker.ReportProgress(40, string.Format("Executing PM Host Side using LPL Command"));
            Thread.Sleep(100);
            Dispatcher.Invoke(new Action(() => { tbc_tabControl.IsEnabled = false; }));
            // Clear uses the same device call as refresh; only the remapped record byte differs,
            // while the lane mask and advertisement are identical.
            byte[] lplReply = msaManager.PMHostSideLaneLPL((byte)record, bitmask, advertisement);
            byte[] cdb = new byte[10];
            int status_value = msaManager.GetCDBStatus(timeOutPMUser, ref cdb);
            Dispatcher.Invoke(new Action(() => { tbc_tabControl.IsEnabled = true; }));
            ResumeMonitor();

            List<KeyValuePair<string, int>> fieldNames = new List<KeyValuePair<string, int>>();
            List<string> descript = new List<string>();

            for (int i = 0; i < transfer_length; i++)
            {
                fieldNames.Add(new KeyValuePair<string, int>("Record", i));
                descript.Add("Module PM object of one PM parameter consists of 6 to 8 bytes.\n" +
                                "2 bytes – minimum value\n" +
                                "2 bytes – average(mean) value\n" +
                                "2 bytes – maximum value\n" +
                                "2 bytes – an optional current value\n" +
                                "The sequence of PM records is the sequence of the observables");
            }

            // The reply is shown the same way as in refresh, with length transfer_length + 2 and
            // transfer_length positional labels.
            Dispatcher.Invoke(new Action(() => { data_grid_pm.StartCDBDataGridMonitor((int)transfer_length + 2, lplReply, fieldNames, descript); }));
            if (status_value == 1)
                worker.ReportProgress(100, string.Format("Success"));
            else
                worker.ReportProgress(0, string.Format("Execution Failed"));

            return;
        }

        #endregion

        #region Host Side Refresh Host EPL

        /// <summary>
        /// Starts the host-side EPL refresh on a new worker, with progress routed to
        /// worker_ProgressChanged_pm like the LPL handlers.
        /// </summary>
        private void refresh_host_side_epl_Click(object sender, RoutedEventArgs e)
        {
            BackgroundWorker worker = new BackgroundWorker { WorkerReportsProgress = true };
            worker.DoWork += new DoWorkEventHandler(worker_DoWork_PMHostSideEPL_Refresh);
            worker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged_pm);
            worker.RunWorkerAsync();
        }
        #endregion

        #endregion
    }
}
