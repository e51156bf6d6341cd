/*
 * Runs module performance-monitoring commands for the host-side lanes on background threads. Each
 * click handler starts a BackgroundWorker; its DoWork body reads the record type, the observable
 * checkboxes and the 32 lane checkboxes through the Dispatcher, packs them into a lane mask and an
 * observable mask, and computes the expected reply size. It then pauses the monitor, disables the
 * tab control, sends the command through msaManager over LPL (capped at 120 bytes) or into a
 * buffer sized from the EPL page count, reads the CDB status, re-enables the tabs and resumes the
 * monitor. The reply goes to data_grid_pm, and progress text goes to the shared
 * worker_ProgressChanged_pm handler.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows.Forms.Integration;
using System.Threading;
using System.ComponentModel;


namespace QUAREDEX
{
    // <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Background body for the host-side LPL refresh. It runs on a worker thread, so every
        /// control read and MessageBox goes through Dispatcher.Invoke. Invoke is synchronous, so
        /// status and the captured values are already set when the following if checks them.
        /// Validation runs in three stages (record type, observables, lanes) and returns at the
        /// first failure, before PauseMonitor, so none of those exits has anything to restore.
        /// </summary>
        private void worker_DoWork_ModulePMHostSideLPL_Refresh(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            bool lane_snr = false;
            bool pam4_ltp = false;
            bool ber = false;
            // This default of 122 survives only when the record type index is neither 0 nor 1. It
            // is above the 120-byte limit below, so such a selection ends in the "Length exceeded"
            // message.
            uint length = 122;
            bool status = true;
            int selected_item = -1;
            uint bitmask = 0;
            byte tmpbitmask;
            byte num_observables = 0;
            
            byte num_lane = 0;

            byte bitmask_8_1 = 0;
            byte bitmask_16_9 = 0;
            byte bitmask_24_17 = 0;
            byte bitmask_32_25 = 0;

            // lane[i] mirrors checkbox lane_i, and index i becomes bit i of the 32-bit lane mask.
            bool[] lane = new bool[32];
            for (int i = 0; i < 32; i++)
                lane[i] = false;

            this.Dispatcher.Invoke((Action)(() =>
            {
                // Index 0 selects 6-byte records and index 1 selects 8-byte records in the length
                // computation below; -1 means nothing is selected.
                selected_item = cb_host_side.SelectedIndex;
                if (selected_item == -1)
                {
                    MessageBox.Show("Please select record type for Host Lane ", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                    status = false;
                }
            }));
            if (!status)
                return;

            this.Dispatcher.Invoke((Action)(() =>
            {
                // IsChecked is a nullable bool, and .Value throws InvalidOperationException if a
                // checkbox is indeterminate, so these reads depend on two-state checkboxes.
                lane_snr = host_lane_snr.IsChecked.Value;
                pam4_ltp = host_pam4_ltp.IsChecked.Value;
                ber = host_ber.IsChecked.Value;

                if ((lane_snr == false) && (pam4_ltp == false) && (ber == false))
                {
                    MessageBox.Show("Please select observables for Host Lane", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                    status = false;
                }
            }));
            if (!status)
                return;

            this.Dispatcher.Invoke((Action)(() =>
            {
                lane[0] = lane_0.IsChecked.Value;
                lane[1] = lane_1.IsChecked.Value;
                lane[2] = lane_2.IsChecked.Value;
                lane[3] = lane_3.IsChecked.Value;
                lane[4] = lane_4.IsChecked.Value;
                lane[5] = lane_5.IsChecked.Value;
                lane[6] = lane_6.IsChecked.Value;
                lane[7] = lane_7.IsChecked.Value;
                lane[8] = lane_8.IsChecked.Value;
                lane[9] = lane_9.IsChecked.Value;
                lane[10] = lane_10.IsChecked.Value;
                lane[11] = lane_11.IsChecked.Value;
                lane[12] = lane_12.IsChecked.Value;
                lane[13] = lane_13.IsChecked.Value;
                lane[14] = lane_14.IsChecked.Value;
                lane[15] = lane_15.IsChecked.Value;
                lane[16] = lane_16.IsChecked.Value;
                lane[17] = lane_17.IsChecked.Value;
                lane[18] = lane_18.IsChecked.Value;
                lane[19] = lane_19.IsChecked.Value;
                lane[20] = lane_20.IsChecked.Value;
                lane[21] = lane_21.IsChecked.Value;
                lane[22] = lane_22.IsChecked.Value;
                lane[23] = lane_23.IsChecked.Value;
                lane[24] = lane_24.IsChecked.Value;
                lane[25] = lane_25.IsChecked.Value;
                lane[26] = lane_26.IsChecked.Value;
                lane[27] = lane_27.IsChecked.Value;
                lane[28] = lane_28.IsChecked.Value;
                lane[29] = lane_29.IsChecked.Value;
                lane[30] = lane_30.IsChecked.Value;
                lane[31] = lane_31.IsChecked.Value;

                // Each loop packs eight lanes into one byte, with lane i+offset going to bit i.
                // For example, lanes 0 and 9 checked give bitmask_8_1 = 0x01 and bitmask_16_9 =
                // 0x02.
                for (int i = 0; i < 8; i++)
                    bitmask_8_1 |= (byte)(Convert.ToByte(lane[i]) << i);

                for (int i = 0; i < 8; i++)
                    bitmask_16_9 |= (byte)(Convert.ToByte(lane[i + 8]) << i);

                for (int i = 0; i < 8; i++)
                    bitmask_24_17 |= (byte)(Convert.ToByte(lane[i + 16]) << i);

                for (int i = 0; i < 8; i++)
                    bitmask_32_25 |= (byte)(Convert.ToByte(lane[i + 24]) << i);

                // The four bytes are joined most-significant first, so lane n lands at bit n of
                // bitmask; the example above gives 0x00000201. A zero mask means no lane is
                // checked.
                bitmask = (uint)((bitmask_32_25 & 0xFF) << 24);
                bitmask |= (uint)((bitmask_24_17 & 0xFF) << 16);
                bitmask |= (uint)((bitmask_16_9 & 0xFF) << 8);
                bitmask |= (uint)(bitmask_8_1 & 0xFF);

                if (bitmask == 0)
                {
                    MessageBox.Show("Please select the corresponding lanes for Host Lane", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                    status = false;
                }
            }));
            if (!status)
                return;

            // Observable mask uses bit 0 for SNR, bit 1 for PAM4 LTP and bit 2 for BER. For
            // example, SNR and BER checked give 0b101 = 5.
            tmpbitmask = Convert.ToByte(lane_snr);
            tmpbitmask |= (byte)(Convert.ToByte(pam4_ltp) << 1);
            tmpbitmask |= (byte)(Convert.ToByte(ber) << 2);

            // num_observables (1 to 3 after validation) and num_lane (1 to 32) are plain counts
            // used only to size the expected reply.
            num_observables = Convert.ToByte(lane_snr);
            num_observables += Convert.ToByte(pam4_ltp);
            num_observables += Convert.ToByte(ber);

            for (int i = 0; i < 32; i++)
                num_lane += Convert.ToByte(lane[i]);

            // Expected reply size is observables × bytes per record × lanes, with 6 bytes for
            // index 0 and 8 for index 1. For example, 2 observables on 10 lanes with index 0 give
            // 120 bytes, which passes; checking an 11th lane makes 132, which is rejected.
            if (selected_item == 0)
                length = (uint)(num_observables * 6 * num_lane);
            else if (selected_item == 1)
                length = (uint)(num_observables * 8 * num_lane);

            
            // This check runs before PauseMonitor and before the tabs are disabled, so returning
            // here needs no cleanup.
            if (length > 120)
            {
                this.Dispatcher.Invoke((Action)(() =>
                {
                    MessageBox.Show("Length exceeded.\nCannot perform operation in LPL", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                    status = false;
                }));
            }
            if (!status)
                return;
            // From here until ResumeMonitor, the monitor is paused and the tab control is
            // disabled, so the tabs take no input while the module command runs.
            PauseMonitor();

            // ReportProgress raises ProgressChanged through the SynchronizationContext captured by
            // RunWorkerAsync, so these strings reach worker_ProgressChanged_pm. Each report is
            // followed by a 100 ms pause on the worker thread before the next step.
            worker.ReportProgress(0, String.Format("Processing"));
            Thread.Sleep(100);
            worker.ReportProgress(40, String.Format("Executing PM Host Side using LPL Command"));
            Thread.Sleep(100);
            // The tab control is disabled on the UI thread before the module calls and re-enabled
            // only after GetCDBStatus returns.
            this.Dispatcher.Invoke((Action)(() =>
            {
                tbc_tabControl.IsEnabled = false;
            }));

            // Sends the LPL request with the record type index (0 or 1), the 32-bit lane mask and
            // the observable mask. The returned bytes are what the grid displays.
            byte[] rx = msaManager.PMHostSideLaneLPL((byte)selected_item, bitmask, tmpbitmask);

            byte[] CDBArray = new byte[10];
            // Reads the CDB status with timeOutPMUser passed in and a 10-byte array by ref. A
            // result of 1 is reported as success below, and any other value as failure.
            int cdbStatus = msaManager.GetCDBStatus(timeOutPMUser, ref CDBArray);

            // Tabs and monitor are restored before the reply is shown, whatever the CDB status is.
            this.Dispatcher.Invoke((Action)(() =>
            {
                tbc_tabControl.IsEnabled = true;
            }));
            ResumeMonitor();

            // Builds one "Record" name and one shared description per expected reply byte, indexed
            // 0 to length - 1.
            List<KeyValuePair<string, int>> name = new List<KeyValuePair<string, int>>();
            List<string> description = new List<string>();

            for (int i = 0; i < length; i++)
            {
                name.Add(new KeyValuePair<string, int>("Record", i));
                description.Add("Module PM object of one PM parameter consists of 6 to 8 bytes.\n2 bytes – minimum value\n2 bytes – average(mean) value\n2 bytes – maximum value\n2 bytes – an optional current value\nThe sequence of PM records is the sequence of the observables");
            }

            this.Dispatcher.Invoke((Action)(() =>
            {
                // The grid receives length + 2 as its size together with the raw reply, while the
                // name and description lists hold length entries.
                data_grid_pm.StartCDBDataGridMonitor((int)length + 2, rx, name, description);
            }));

            // Final status depends only on cdbStatus. The grid is populated before this check, so
            // a failed command still displays whatever rx holds.
            if (cdbStatus == 1)
            {
                worker.ReportProgress(100, String.Format("Success"));
            }
            else
            {
                worker.ReportProgress(0, String.Format("Execution Failed"));
            }
        }
       
        /// <summary>
        /// Starts the EPL clear on a new BackgroundWorker with progress reporting enabled, so it
        /// runs off the UI thread and reports through the shared PM progress handler.
        /// </summary>
        private void Clear_Host_Side_EPL_Click(object sender, RoutedEventArgs e)
        {
            BackgroundWorker worker = new BackgroundWorker() { WorkerReportsProgress = true };
            worker.DoWork += new System.ComponentModel.DoWorkEventHandler(worker_DoWork_PMHostSideEPL_Clear);
            worker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(worker_ProgressChanged_pm);
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// EPL variant that sends clear-type record codes. Validation and mask building match the
        /// LPL refresh, but the size limit comes from the module's EPL page count. That limit is
        /// checked only after PauseMonitor and tab disabling, so its failure branch has to undo
        /// both.
        /// </summary>
        private void worker_DoWork_PMHostSideEPL_Clear(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            bool lane_snr = false;
            bool pam4_ltp = false;
            bool ber = false;
            byte bitmask_32_25 = 0;
            byte bitmask_24_17 = 0;
            byte bitmask_16_9 = 0;
            byte bitmask_8_1 = 0;

            bool status = true;
            int selected_item = -1;
            uint bitmask = 0;
            // length is the EPL buffer capacity in bytes, and len is the expected reply size
            // derived from the selection.
            uint length = 0;
            uint len = 0;
            byte tmpbitmask = 0;
            byte num_observables = 0;
            byte num_lane = 0;

            bool[] lane = new bool[32];
            for (int i = 0; i < 32; i++)
                lane[i] = false;

            // Same three-stage validation as the LPL refresh; each failure returns before the
            // monitor is paused or the module is touched.
            this.Dispatcher.Invoke((Action)(() =>
            {
                selected_item = cb_host_side.SelectedIndex;
                if (selected_item == -1)
                {
                    MessageBox.Show("Please select record type for Host Lane ", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                    status = false;
                }
            }));
            if (!status)
                return;

            this.Dispatcher.Invoke((Action)(() =>
            {
                lane_snr = host_lane_snr.IsChecked.Value;
                pam4_ltp = host_pam4_ltp.IsChecked.Value;
                ber = host_ber.IsChecked.Value;

                if ((lane_snr == false) && (pam4_ltp == false) && (ber == false))
                {
                    MessageBox.Show("Please select observables for Host Lane", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                    status = false;
                }
            }));
            if (!status)
                return;

            this.Dispatcher.Invoke((Action)(() =>
            {
                lane[0] = lane_0.IsChecked.Value;
                lane[1] = lane_1.IsChecked.Value;
                lane[2] = lane_2.IsChecked.Value;
                lane[3] = lane_3.IsChecked.Value;
                lane[4] = lane_4.IsChecked.Value;
                lane[5] = lane_5.IsChecked.Value;
                lane[6] = lane_6.IsChecked.Value;
                lane[7] = lane_7.IsChecked.Value;
                lane[8] = lane_8.IsChecked.Value;
                lane[9] = lane_9.IsChecked.Value;
                lane[10] = lane_10.IsChecked.Value;
                lane[11] = lane_11.IsChecked.Value;
                lane[12] = lane_12.IsChecked.Value;
                lane[13] = lane_13.IsChecked.Value;
                lane[14] = lane_14.IsChecked.Value;
                lane[15] = lane_15.IsChecked.Value;
                lane[16] = lane_16.IsChecked.Value;
                lane[17] = lane_17.IsChecked.Value;
                lane[18] = lane_18.IsChecked.Value;
                lane[19] = lane_19.IsChecked.Value;
                lane[20] = lane_20.IsChecked.Value;
                lane[21] = lane_21.IsChecked.Value;
                lane[22] = lane_22.IsChecked.Value;
                lane[23] = lane_23.IsChecked.Value;
                lane[24] = lane_24.IsChecked.Value;
                lane[25] = lane_25.IsChecked.Value;
                lane[26] = lane_26.IsChecked.Value;
                lane[27] = lane_27.IsChecked.Value;
                lane[28] = lane_28.IsChecked.Value;
                lane[29] = lane_29.IsChecked.Value;
                lane[30] = lane_30.IsChecked.Value;
                lane[31] = lane_31.IsChecked.Value;

                for (int i = 0; i < 8; i++)
                    bitmask_8_1 |= (byte)(Convert.ToByte(lane[i]) << i);

                for (int i = 0; i < 8; i++)
                    bitmask_16_9 |= (byte)(Convert.ToByte(lane[i + 8]) << i);

                for (int i = 0; i < 8; i++)
                    bitmask_24_17 |= (byte)(Convert.ToByte(lane[i + 16]) << i);

                for (int i = 0; i < 8; i++)
                    bitmask_32_25 |= (byte)(Convert.ToByte(lane[i + 24]) << i);

                bitmask = (uint)((bitmask_32_25 & 0xFF) << 24);
                bitmask |= (uint)((bitmask_24_17 & 0xFF) << 16);
                bitmask |= (uint)((bitmask_16_9 & 0xFF) << 8);
                bitmask |= (uint)(bitmask_8_1 & 0xFF);

                if (bitmask == 0)
                {
                    MessageBox.Show("Please select the corresponding lanes for Host Lane", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                    status = false;
                }
            }));
            if (!status)
                return;

            tmpbitmask = Convert.ToByte(lane_snr);
            tmpbitmask |= (byte)(Convert.ToByte(pam4_ltp) << 1);
            tmpbitmask |= (byte)(Convert.ToByte(ber) << 2);

            num_observables = Convert.ToByte(lane_snr);
            num_observables += Convert.ToByte(pam4_ltp);
            num_observables += Convert.ToByte(ber);

            for (int i = 0; i < 32; i++)
                num_lane += Convert.ToByte(lane[i]);

            // Indexes 0 and 1 become 0x80 and 0x81 before sending, and len gets 6 or 8 bytes per
            // observable per lane. For example, index 1 with 3 observables on 4 lanes sends 0x81
            // with len 96. Any other index leaves len at 0 and sends the index unchanged.
            if (selected_item == 0)
            {
                selected_item = 0x80;
                len = (uint)(num_observables * 6 * num_lane);
            }
            else if (selected_item == 1)
            {
                selected_item = 0x81;
                len = (uint)(num_observables * 8 * num_lane);
            }

            PauseMonitor();

            worker.ReportProgress(0, String.Format("Processing"));
            Thread.Sleep(100);
            worker.ReportProgress(40, String.Format("Executing PM Host Side using EPL Command"));
            Thread.Sleep(100);
            this.Dispatcher.Invoke((Action)(() =>
            {
                tbc_tabControl.IsEnabled = false;
            }));

            // EPL capacity is 128 bytes per page. For example, 4 pages give 512 bytes, so the
            // largest selection of 768 bytes (3 observables × 8 bytes × 32 lanes) would be
            // rejected.
            length = msaManager.GetEPLPages() * 128u;

            // When the selection does not fit, this path re-enables the tabs, resumes the monitor
            // and returns.
            if (len > length)
            {
                // ReportProgress and the MessageBox both run inside this UI-thread callback.
                // status is set here and read after Invoke returns.
                this.Dispatcher.Invoke((Action)(() =>
                {
                    tbc_tabControl.IsEnabled = true;
                    worker.ReportProgress(0, String.Format("Execution Failed"));
                    MessageBox.Show("Length exceeded.\nSize exceeded supported EPL pages", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                    status = false;
                }));
                ResumeMonitor();
            }

            if (!status)
                return;

            // The buffer is sized to the full EPL capacity plus 2, not to len. It is passed to
            // PMHostSideLaneEPL and later handed to the grid as the reply data.
            byte[] EPL_array = new byte[length + 2];
            // Arguments are the record code (0x80 or 0x81 on this path), the lane mask and the
            // observable mask.
            msaManager.PMHostSideLaneEPL((byte)selected_item, bitmask, tmpbitmask, EPL_array);

            byte[] CDBArray = new byte[10];
            // As in the LPL path, CDB status is read before the tabs are re-enabled, so the UI
            // stays locked for the whole command.
            int cdbStatus = msaManager.GetCDBStatus(timeOutPMUser, ref CDBArray);

            this.Dispatcher.Invoke((Action)(() =>
            {
                tbc_tabControl.IsEnabled = true;
            }));
            ResumeMonitor();

            List<KeyValuePair<string, int>> name = new List<KeyValuePair<string, int>>();
            List<string> description = new List<string>();

            // Names and descriptions cover only the expected len bytes, while the grid receives
            // len + 2 together with the capacity-sized EPL buffer.
            for (int i = 0; i < len; i++)
            {
                name.Add(new KeyValuePair<string, int>("Record", i));
                description.Add("PM Module PM object of one PM parameter consists of 6 to 8 bytes.");
            }

            this.Dispatcher.Invoke((Action)(() =>
            {
                data_grid_pm.StartCDBDataGridMonitorEPL((int)len + 2, EPL_array, name, description);
            }));

            // Only cdbStatus == 1 counts as success; the grid has already been updated either way.
            if (cdbStatus == 1)
            {
                worker.ReportProgress(100, String.Format("Success"));
            }
            else
            {
                worker.ReportProgress(0, String.Format("Execution Failed"));
            }
        }

        /// <summary>
        /// Same launch pattern as the clear handler, but it runs the EPL refresh body.
        /// </summary>
        private void Refresh_Host_Side_EPL_Click(object sender, RoutedEventArgs e)
        {
            BackgroundWorker worker = new BackgroundWorker() { WorkerReportsProgress = true };
            worker.DoWork += new System.ComponentModel.DoWorkEventHandler(worker_DoWork_PMHostSideEPL_Refresh);
            worker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(worker_ProgressChanged_pm);
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// EPL refresh is identical to the EPL clear, except that the record type index 0 or 1 is
        /// sent unchanged rather than as 0x80 or 0x81.
        /// </summary>
        private void worker_DoWork_PMHostSideEPL_Refresh(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            bool lane_snr = false;
            bool pam4_ltp = false;
            bool ber = false;
            byte bitmask_32_25 = 0;
            byte bitmask_24_17 = 0;
            byte bitmask_16_9 = 0;
            byte bitmask_8_1 = 0;

            bool status = true;
            int selected_item = -1;
            uint bitmask = 0;
            uint length = 0;
            uint len = 0;
            byte tmpbitmask = 0;
            byte num_observables = 0;
            byte num_lane = 0;

            bool[] lane = new bool[32];
            for (int i = 0; i < 32; i++)
                lane[i] = false;

            this.Dispatcher.Invoke((Action)(() =>
            {
                selected_item = cb_host_side.SelectedIndex;
                if (selected_item == -1)
                {
                    MessageBox.Show("Please select record type for Host Lane ", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                    status = false;
                }
            }));
            if (!status)
                return;

            this.Dispatcher.Invoke((Action)(() =>
            {
                lane_snr = host_lane_snr.IsChecked.Value;
                pam4_ltp = host_pam4_ltp.IsChecked.Value;
                ber = host_ber.IsChecked.Value;

                if ((lane_snr == false) && (pam4_ltp == false) && (ber == false))
                {
                    MessageBox.Show("Please select observables for Host Lane", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                    status = false;
                }
            }));
            if (!status)
                return;

            this.Dispatcher.Invoke((Action)(() =>
            {
                lane[0] = lane_0.IsChecked.Value;
                lane[1] = lane_1.IsChecked.Value;
                lane[2] = lane_2.IsChecked.Value;
                lane[3] = lane_3.IsChecked.Value;
                lane[4] = lane_4.IsChecked.Value;
                lane[5] = lane_5.IsChecked.Value;
                lane[6] = lane_6.IsChecked.Value;
                lane[7] = lane_7.IsChecked.Value;
                lane[8] = lane_8.IsChecked.Value;
                lane[9] = lane_9.IsChecked.Value;
                lane[10] = lane_10.IsChecked.Value;
                lane[11] = lane_11.IsChecked.Value;
                lane[12] = lane_12.IsChecked.Value;
                lane[13] = lane_13.IsChecked.Value;
                lane[14] = lane_14.IsChecked.Value;
                lane[15] = lane_15.IsChecked.Value;
                lane[16] = lane_16.IsChecked.Value;
                lane[17] = lane_17.IsChecked.Value;
                lane[18] = lane_18.IsChecked.Value;
                lane[19] = lane_19.IsChecked.Value;
                lane[20] = lane_20.IsChecked.Value;
                lane[21] = lane_21.IsChecked.Value;
                lane[22] = lane_22.IsChecked.Value;
                lane[23] = lane_23.IsChecked.Value;
                lane[24] = lane_24.IsChecked.Value;
                lane[25] = lane_25.IsChecked.Value;
                lane[26] = lane_26.IsChecked.Value;
                lane[27] = lane_27.IsChecked.Value;
                lane[28] = lane_28.IsChecked.Value;
                lane[29] = lane_29.IsChecked.Value;
                lane[30] = lane_30.IsChecked.Value;
                lane[31] = lane_31.IsChecked.Value;

                for (int i = 0; i < 8; i++)
                    bitmask_8_1 |= (byte)(Convert.ToByte(lane[i]) << i);

                for (int i = 0; i < 8; i++)
                    bitmask_16_9 |= (byte)(Convert.ToByte(lane[i + 8]) << i);

                for (int i = 0; i < 8; i++)
                    bitmask_24_17 |= (byte)(Convert.ToByte(lane[i + 16]) << i);

                for (int i = 0; i < 8; i++)
                    bitmask_32_25 |= (byte)(Convert.ToByte(lane[i + 24]) << i);

                bitmask = (uint)((bitmask_32_25 & 0xFF) << 24);
                bitmask |= (uint)((bitmask_24_17 & 0xFF) << 16);
                bitmask |= (uint)((bitmask_16_9 & 0xFF) << 8);
                bitmask |= (uint)(bitmask_8_1 & 0xFF);

                if (bitmask == 0)
                {
                    MessageBox.Show("Please select the corresponding lanes for Host Lane", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                    status = false;
                }
            }));
            if (!status)
                return;

            tmpbitmask = Convert.ToByte(lane_snr);
            tmpbitmask |= (byte)(Convert.ToByte(pam4_ltp) << 1);
            tmpbitmask |= (byte)(Convert.ToByte(ber) << 2);

            num_observables = Convert.ToByte(lane_snr);
            num_observables += Convert.ToByte(pam4_ltp);
            num_observables += Convert.ToByte(ber);

            for (int i = 0; i < 32; i++)
                num_lane += Convert.ToByte(lane[i]);

            // Same sizing rule as the other paths. An index other than 0 or 1 leaves len at 0,
            // which can never exceed the capacity in the check below.
            if (selected_item == 0)
                len = (uint)(num_observables * 6 * num_lane);
            else if (selected_item == 1)
                len = (uint)(num_observables * 8 * num_lane);

            // Unlike the LPL path, there is no fixed 120-byte check before pausing; the limit here
            // is the EPL capacity read after the tabs are disabled.
            PauseMonitor();

            worker.ReportProgress(0, String.Format("Processing"));
            Thread.Sleep(100);
            worker.ReportProgress(40, String.Format("Executing PM Host Side using EPL Command"));
            Thread.Sleep(100);
            this.Dispatcher.Invoke((Action)(() =>
            {
                tbc_tabControl.IsEnabled = false;
            }));

            length = msaManager.GetEPLPages() * 128u;

            // This capacity check runs after the monitor is paused and the tabs are disabled, so
            // the branch re-enables the tabs and resumes the monitor itself before the status
            // check returns.
            if (len > length)
            {
                this.Dispatcher.Invoke((Action)(() =>
                {
                    tbc_tabControl.IsEnabled = true;
                    worker.ReportProgress(0, String.Format("Execution Failed"));
                    MessageBox.Show("Length exceeded.\nSize exceeded supported EPL pages", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                    status = false;
                }));
                ResumeMonitor();
            }

            if (!status)
                return;

            byte[] EPL_array = new byte[length + 2];
            // The record type index is cast straight to a byte here, so 0 or 1 goes to the module
            // as is.
            msaManager.PMHostSideLaneEPL((byte)selected_item, bitmask, tmpbitmask, EPL_array);

            byte[] CDBArray = new byte[10];
            int cdbStatus = msaManager.GetCDBStatus(timeOutPMUser, ref CDBArray);

            this.Dispatcher.Invoke((Action)(() =>
            {
                tbc_tabControl.IsEnabled = true;
            }));
            ResumeMonitor();

            List<KeyValuePair<string, int>> name = new List<KeyValuePair<string, int>>();
            List<string> description = new List<string>();

            for (int i = 0; i < len; i++)
            {
                name.Add(new KeyValuePair<string, int>("Record", i));
                description.Add("PM Module PM object of one PM parameter consists of 6 to 8 bytes.");
            }

            this.Dispatcher.Invoke((Action)(() =>
            {
                // Displays len + 2 with the capacity-sized EPL buffer, matching the clear path.
                data_grid_pm.StartCDBDataGridMonitorEPL((int)len + 2, EPL_array, name, description);
            }));

            if (cdbStatus == 1)
            {
                worker.ReportProgress(100, String.Format("Success"));
            }
            else
            {
                worker.ReportProgress(0, String.Format("Execution Failed"));
            }
        }

        /// <summary>
        /// Starts the media-side LPL refresh on its own BackgroundWorker, which reports through the
        /// same PM progress handler as the host-side operations.
        /// </summary>
        private void Refresh_Media_Side_LPL_Click(object sender, RoutedEventArgs e)
        {
            BackgroundWorker worker = new BackgroundWorker() { WorkerReportsProgress = true };
            worker.DoWork += new System.ComponentModel.DoWorkEventHandler(worker_DoWork_PMMediaSideLPL_Refresh);
            worker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(worker_ProgressChanged_pm);
            worker.RunWorkerAsync();
        }

    }
}
