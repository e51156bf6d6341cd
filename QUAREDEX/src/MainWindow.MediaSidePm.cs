/*
 * Handles the media-side performance-monitoring actions of the PM tab. Each button click starts a
 * BackgroundWorker, and its DoWork handler reads the record type, the observable checkboxes and 32
 * lane checkboxes from the UI through Dispatcher.Invoke. The handler validates these inputs and
 * packs them into a 32-bit lane mask and a 16-bit observable mask. It then computes the expected
 * response size and rejects requests larger than the LPL limit or the EPL page capacity. While
 * msaManager runs the command and the CDB status poll, the monitor is paused and the tab control
 * is disabled, and both are restored afterwards. The returned bytes are labelled per byte and
 * handed to data_grid_pm, and progress text goes through worker_ProgressChanged_pm.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace QUAREDEX
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        #region PM_TAB_FUNCTIONS

        #region mediaside_lpl_functions
        /// <summary>
        /// Runs on the worker thread, so every control read and message box goes through
        /// Dispatcher.Invoke. That call blocks this thread until the UI-thread delegate finishes,
        /// so locals such as status and selected_index are set before the following if (!status)
        /// checks read them. Each validation failure shows a modal error and returns without
        /// sending anything to the module.
        /// </summary>
        private void worker_DoWork_PMMediaSideLPL_Refresh(object sender, DoWorkEventArgs e)
        {
            // sender is the worker created in the click handler, and the ReportProgress calls
            // below rely on it having WorkerReportsProgress set.
            BackgroundWorker backgroundWorker = sender as BackgroundWorker;

            bool lane_snr_enable = false, pam4_ltp_enable = false, tx_laser_enable = false, tx_power_enable = false, rx_power_enable = false, per_lane_temp_enable = false;
            // 122 is overwritten for record types 0 and 1. For any other combo index it stays
            // above the 120-byte limit checked later, so the request is rejected.
            uint response_length = 122;
            var status = true;
            int selected_index = -1;
            uint bitmask = 0;

            // These counts are bytes but stay small: at most 6 observables and 32 lanes.
            byte snr_ltp_mask = 0, observables_mask = 0, observables_request_count = 0, lane_mask_request_count = 0;
            byte bitmask_8_1 = 0, bitmask_16_9 = 0, bitmask_24_17 = 0, bitmask_32_25 = 0;

            // lane[i] is read from checkbox lane_(32+i), and index i becomes bit i of the 32-bit
            // lane mask.
            bool[] lane = new bool[32];

            for (int i = 0; i < 32; i++)
            {
                lane[i] = false;
            }

            // A combo index of -1 means nothing is selected. Further down, index 0 selects 6-byte
            // records and index 1 selects 8-byte records.
            Dispatcher.Invoke((Action)(() =>
            {
                selected_index = cb_media_side.SelectedIndex;
                if (selected_index == -1)
                {
                    MessageBox.Show("Please select record type for Media Lane ", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                }
            }));

            if (!status) return;

            Dispatcher.Invoke((Action)(() =>
            {
                // IsChecked is a nullable bool, so .Value throws if a checkbox is ever in the
                // indeterminate state.
                lane_snr_enable = media_lane_snr.IsChecked.Value;
                pam4_ltp_enable = media_pam4_ltp.IsChecked.Value;
                tx_laser_enable = tx_laser_bias.IsChecked.Value;
                tx_power_enable = tx_power.IsChecked.Value;
                rx_power_enable = rx_power.IsChecked.Value;
                per_lane_temp_enable = per_lane_laser_temp.IsChecked.Value;


                // At least one of the six observables must be chosen, otherwise the expected
                // record count would be zero.
                if (!lane_snr_enable && !pam4_ltp_enable && !tx_laser_enable && !tx_power_enable && !rx_power_enable && !per_lane_temp_enable)
                {
                    MessageBox.Show("Please select observables for Media Lane", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                }
            }));

            if (!status) return;

            Dispatcher.Invoke((Action)(() =>
            {
                lane[0] = lane_32.IsChecked.Value;
                lane[1] = lane_33.IsChecked.Value;
                lane[2] = lane_34.IsChecked.Value;
                lane[3] = lane_35.IsChecked.Value;
                lane[4] = lane_36.IsChecked.Value;
                lane[5] = lane_37.IsChecked.Value;
                lane[6] = lane_38.IsChecked.Value;
                lane[7] = lane_39.IsChecked.Value;
                lane[8] = lane_40.IsChecked.Value;
                lane[9] = lane_41.IsChecked.Value;
                lane[10] = lane_42.IsChecked.Value;
                lane[11] = lane_43.IsChecked.Value;
                lane[12] = lane_44.IsChecked.Value;
                lane[13] = lane_45.IsChecked.Value;
                lane[14] = lane_46.IsChecked.Value;
                lane[15] = lane_47.IsChecked.Value;
                lane[16] = lane_48.IsChecked.Value;
                lane[17] = lane_49.IsChecked.Value;
                lane[18] = lane_50.IsChecked.Value;
                lane[19] = lane_51.IsChecked.Value;
                lane[20] = lane_52.IsChecked.Value;
                lane[21] = lane_53.IsChecked.Value;
                lane[22] = lane_54.IsChecked.Value;
                lane[23] = lane_55.IsChecked.Value;
                lane[24] = lane_56.IsChecked.Value;
                lane[25] = lane_57.IsChecked.Value;
                lane[26] = lane_58.IsChecked.Value;
                lane[27] = lane_59.IsChecked.Value;
                lane[28] = lane_60.IsChecked.Value;
                lane[29] = lane_61.IsChecked.Value;
                lane[30] = lane_62.IsChecked.Value;
                lane[31] = lane_63.IsChecked.Value;

                // Each loop packs eight lanes into one byte, with the lowest lane in bit 0.
                // Example: lane_32 and lane_41 checked give bitmask_8_1 = 0x01 and bitmask_16_9 =
                // 0x02.
                for (int i = 0; i < 8; ++i)
                    bitmask_8_1 |= (byte)(Convert.ToByte(lane[i]) << i);

                for (int i = 0; i < 8; ++i)
                    bitmask_16_9 |= (byte)(Convert.ToByte(lane[i + 8]) << i);

                for (int i = 0; i < 8; ++i)
                    bitmask_24_17 |= (byte)(Convert.ToByte(lane[i + 16]) << i);

                for (int i = 0; i < 8; ++i)
                    bitmask_32_25 |= (byte)(Convert.ToByte(lane[i + 24]) << i);

                // The four bytes are assembled into one word, with lanes 32-39 in the low byte, so
                // the example above becomes 0x00000201.
                bitmask = ((bitmask_32_25 & 0xFFu) << 24);
                bitmask |= ((bitmask_24_17 & 0xFFu) << 16);
                bitmask |= ((bitmask_16_9 & 0xFFu) << 8);
                bitmask |= (bitmask_8_1 & 0xFFu);

                if (bitmask == 0)
                {
                    MessageBox.Show("Please select the corresponding lanes for Media Lane", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                }
            }));

            if (!status) return;
            // SNR is bit 0 and PAM4 LTP is bit 1 of this byte. The four other observables fill
            // bits 0-3 of observables_mask.
            snr_ltp_mask = Convert.ToByte(lane_snr_enable);
            snr_ltp_mask |= (byte)(Convert.ToByte(pam4_ltp_enable) << 1);

            observables_mask = Convert.ToByte(tx_laser_enable);
            observables_mask |= (byte)(Convert.ToByte(tx_power_enable) << 1);
            observables_mask |= (byte)(Convert.ToByte(rx_power_enable) << 2);
            observables_mask |= (byte)(Convert.ToByte(per_lane_temp_enable) << 3);

            // Counts how many observables were ticked; together with the lane count this gives the
            // number of records expected.
            observables_request_count = Convert.ToByte(lane_snr_enable);
            observables_request_count += Convert.ToByte(pam4_ltp_enable);
            observables_request_count += Convert.ToByte(tx_laser_enable);
            observables_request_count += Convert.ToByte(tx_power_enable);
            observables_request_count += Convert.ToByte(rx_power_enable);
            observables_request_count += Convert.ToByte(per_lane_temp_enable);

            // Counts the ticked lanes, which is at most 32.
            for (int i = 0; i < 32; ++i)
                lane_mask_request_count += Convert.ToByte(lane[i]);

            // The SNR/LTP byte goes in the high byte and the other observables in the low byte.
            // Example: SNR plus RX power gives 0x01 << 8 | 0x04 = 0x0104.
            UInt16 mask = (UInt16)(snr_ltp_mask << 8);
            mask |= (observables_mask);

            // Expected bytes = observables × record size × lanes. Example: 2 observables on 4
            // lanes with type 0 give 2 × 6 × 4 = 48, and 3 observables on 8 lanes with type 1 give
            // 3 × 8 × 8 = 192.
            if (selected_index == 0)
            {
                response_length = (uint)(observables_request_count * 6 * lane_mask_request_count);
            }
            else if (selected_index == 1)
            {
                response_length = (uint)(observables_request_count * 8 * lane_mask_request_count);
            }

            // Responses above 120 bytes are refused here, so the 192 from the example above stops
            // at this check before the monitor is paused.
            if (response_length > 120)
            {
                Dispatcher.Invoke((Action)(() =>
                {
                    MessageBox.Show("Length exceeded.\nCannot perform operation in LPL", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                }));
            }
            if (!status) return;

            // The monitor is paused before the command and resumed after the status read. All
            // early exits above happen before this point, so none of them leaves the monitor
            // paused.
            PauseMonitor();

            backgroundWorker.ReportProgress(0, string.Format("Processing"));
            System.Threading.Thread.Sleep(100);

            // ReportProgress raises worker_ProgressChanged_pm on the UI thread, and the percentage
            // and text drive the status display.
            backgroundWorker.ReportProgress(40, string.Format("Executing PM Media Side using LPL Command"));
            System.Threading.Thread.Sleep(100);

            // The tab control stays disabled while the command runs, so no other tab can start a
            // command meanwhile.
            Dispatcher.Invoke((Action)(() =>
            {
                tbc_tabControl.IsEnabled = false;
            }));

            // Sends the record type, lane mask and observable mask, and returns the reply bytes
            // that are later handed to the grid.
            byte[] rx = msaManager.PMMediaSideLaneLPL((byte)selected_index, bitmask, mask);

            byte[] CDBArray = new byte[10];
            // CDBArray is filled by reference with the status bytes. A result of 1 is the only
            // value reported as success below.
            var response = msaManager.GetCDBStatus(timeOutPMUser, ref CDBArray);

            // The tab is re-enabled and the monitor resumed before the grid is built, whatever the
            // status value is.
            Dispatcher.Invoke((Action)(() =>
            {
                tbc_tabControl.IsEnabled = true;
            }));

            ResumeMonitor();

            List<KeyValuePair<string, int>> name = new List<KeyValuePair<string, int>>();
            List<string> description = new List<string>();
            string value, toolTip;

            // Builds one entry per expected byte, each labelled "Record" and keyed by its byte
            // index, all with the same tooltip describing the 6- or 8-byte layout.
            for (int i = 0; i < response_length; ++i)
            {
                value = "Record";
                toolTip = "Module PM object of one PM parameter consists of 6 to 8 bytes.\n" +
                                    "2 bytes – minimum value\n" +
                                    "2 bytes – average(mean) value\n" +
                                    "2 bytes – maximum value\n" +
                                    "2 bytes – an optional current value\n" +
                                    "The sequence of PM records is the sequence of the observables";
                name.Add(new KeyValuePair<string, int>(value, i));
                description.Add(toolTip);
            }

            Dispatcher.Invoke((Action)(() =>
            {
                // The grid is told response_length + 2 bytes. It is filled before the status is
                // checked, so data is shown even when the status is not 1.
                data_grid_pm.StartCDBDataGridMonitor((int)response_length + 2, rx, name, description);
            }));

            // Only a CDB status of 1 reports success; any other value reports failure with
            // progress 0.
            if (response == 1)
                backgroundWorker.ReportProgress(100, string.Format("Success"));
            else
                backgroundWorker.ReportProgress(0, string.Format("Execution Failed"));

        }
    
        /// <summary>
        /// Starts the EPL refresh on a BackgroundWorker. WorkerReportsProgress must be true, or the
        /// ReportProgress calls in the DoWork handler throw InvalidOperationException.
        /// </summary>
        private void Refresh_Media_Side_EPL_Click(object sender, RoutedEventArgs e)
        {
            BackgroundWorker worker = new BackgroundWorker();

            worker.WorkerReportsProgress = true;
            worker.DoWork += new DoWorkEventHandler(worker_DoWork_PMMediaSideEPL_Refresh);
            worker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged_pm);

            worker.RunWorkerAsync();
        }
        /// <summary>
        /// Uses the same input gathering, packing and size rule as the LPL refresh. Here the size
        /// limit comes from the module's EPL page count instead of a fixed 120 bytes, and the reply
        /// is written into a buffer allocated here.
        /// </summary>
        private void worker_DoWork_PMMediaSideEPL_Refresh(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker backgroundWorker = sender as BackgroundWorker;

            bool lane_snr_enable = false, pam4_ltp_enable = false, tx_laser_enable = false, tx_power_enable = false, rx_power_enable = false, per_lane_temp_enable = false;
            var bitmask_32_25 = (byte)0;
            var bitmask_24_17 = (byte)0;
            var bitmask_16_9 = (byte)0;
            var bitmask_8_1 = (byte)0;
            var status = true;
            int selected_index = -1;
            uint bitmask = 0;

            // Starts at 0, so a record type other than 0 or 1 leaves the expected length at 0,
            // which passes the page check below.
            uint response_length = 0, epl_pages_length = 0;

            byte snr_ltp_mask = 0, observables_mask = 0, observables_request_count = 0, lane_mask_request_count = 0;

            bool[] lane = new bool[32];


            for (int i = 0; i < 32; i++)
            {
                lane[i] = false;
            }

            Dispatcher.Invoke((Action)(() =>
            {
                selected_index = cb_media_side.SelectedIndex;
                if (selected_index == -1)
                {
                    MessageBox.Show("Please select record type for Media Lane ", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                }
            }));

            if (!status) return;

            Dispatcher.Invoke((Action)(() =>
            {
                lane_snr_enable = media_lane_snr.IsChecked.Value;
                pam4_ltp_enable = media_pam4_ltp.IsChecked.Value;
                tx_laser_enable = tx_laser_bias.IsChecked.Value;
                tx_power_enable = tx_power.IsChecked.Value;
                rx_power_enable = rx_power.IsChecked.Value;
                per_lane_temp_enable = per_lane_laser_temp.IsChecked.Value;


                if (!lane_snr_enable && !pam4_ltp_enable && !tx_laser_enable && !tx_power_enable && !rx_power_enable && !per_lane_temp_enable)
                {
                    MessageBox.Show("Please select observables for Media Lane", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                }
            }));

            if (!status) return;

            Dispatcher.Invoke((Action)(() =>
            {
                lane[0] = lane_32.IsChecked.Value;
                lane[1] = lane_33.IsChecked.Value;
                lane[2] = lane_34.IsChecked.Value;
                lane[3] = lane_35.IsChecked.Value;
                lane[4] = lane_36.IsChecked.Value;
                lane[5] = lane_37.IsChecked.Value;
                lane[6] = lane_38.IsChecked.Value;
                lane[7] = lane_39.IsChecked.Value;
                lane[8] = lane_40.IsChecked.Value;
                lane[9] = lane_41.IsChecked.Value;
                lane[10] = lane_42.IsChecked.Value;
                lane[11] = lane_43.IsChecked.Value;
                lane[12] = lane_44.IsChecked.Value;
                lane[13] = lane_45.IsChecked.Value;
                lane[14] = lane_46.IsChecked.Value;
                lane[15] = lane_47.IsChecked.Value;
                lane[16] = lane_48.IsChecked.Value;
                lane[17] = lane_49.IsChecked.Value;
                lane[18] = lane_50.IsChecked.Value;
                lane[19] = lane_51.IsChecked.Value;
                lane[20] = lane_52.IsChecked.Value;
                lane[21] = lane_53.IsChecked.Value;
                lane[22] = lane_54.IsChecked.Value;
                lane[23] = lane_55.IsChecked.Value;
                lane[24] = lane_56.IsChecked.Value;
                lane[25] = lane_57.IsChecked.Value;
                lane[26] = lane_58.IsChecked.Value;
                lane[27] = lane_59.IsChecked.Value;
                lane[28] = lane_60.IsChecked.Value;
                lane[29] = lane_61.IsChecked.Value;
                lane[30] = lane_62.IsChecked.Value;
                lane[31] = lane_63.IsChecked.Value;


                for (int i = 0; i < 8; ++i)
                    bitmask_8_1 |= (byte)(Convert.ToByte(lane[i]) << i);

                for (int i = 0; i < 8; ++i)
                    bitmask_16_9 |= (byte)(Convert.ToByte(lane[i + 8]) << i);

                for (int i = 0; i < 8; ++i)
                    bitmask_24_17 |= (byte)(Convert.ToByte(lane[i + 16]) << i);

                for (int i = 0; i < 8; ++i)
                    bitmask_32_25 |= (byte)(Convert.ToByte(lane[i + 24]) << i);

                bitmask = ((bitmask_32_25 & 0xFFu) << 24);
                bitmask |= ((bitmask_24_17 & 0xFFu) << 16);
                bitmask |= ((bitmask_16_9 & 0xFFu) << 8);
                bitmask |= (bitmask_8_1 & 0xFFu);

                if (bitmask == 0)
                {
                    MessageBox.Show("Please select the corresponding lanes for Media Lane", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                }
            }));

            if (!status) return;

             
            // The packing matches the LPL refresh, so both paths send the same mask layout.
            snr_ltp_mask = Convert.ToByte(lane_snr_enable);
            snr_ltp_mask |= (byte)(Convert.ToByte(pam4_ltp_enable) << 1);

            observables_mask = Convert.ToByte(tx_laser_enable);
            observables_mask |= (byte)(Convert.ToByte(tx_power_enable) << 1);
            observables_mask |= (byte)(Convert.ToByte(rx_power_enable) << 2);
            observables_mask |= (byte)(Convert.ToByte(per_lane_temp_enable) << 3);

            observables_request_count = Convert.ToByte(lane_snr_enable);
            observables_request_count += Convert.ToByte(pam4_ltp_enable);
            observables_request_count += Convert.ToByte(tx_laser_enable);
            observables_request_count += Convert.ToByte(tx_power_enable);
            observables_request_count += Convert.ToByte(rx_power_enable);
            observables_request_count += Convert.ToByte(per_lane_temp_enable);

            for (int i = 0; i < 32; ++i)
                lane_mask_request_count += Convert.ToByte(lane[i]);

            UInt16 mask = (UInt16)(snr_ltp_mask << 8);
            mask |= (observables_mask);

            // There is no fixed 120-byte limit in this path; the size check waits until the page
            // count is known.
            if (selected_index == 0)
                response_length = (uint)(observables_request_count * 6 * lane_mask_request_count);
            else if (selected_index == 1)
                response_length = (uint)(observables_request_count * 8 * lane_mask_request_count);

            // Unlike the LPL path, the monitor is paused and the tab disabled before the size
            // check, because the page count is read from the module.
            PauseMonitor();

            backgroundWorker.ReportProgress(0, string.Format("Processing"));
            System.Threading.Thread.Sleep(100);

            backgroundWorker.ReportProgress(40, string.Format("Executing PM Media Side using EPL Command"));
            System.Threading.Thread.Sleep(100);

            Dispatcher.Invoke((Action)(() =>
            {
                tbc_tabControl.IsEnabled = false;
            }));

            
            // Each EPL page holds 128 bytes. Example: 2 pages give 256 bytes, which is enough for
            // 3 observables × 8 bytes × 8 lanes = 192 but not for 6 × 8 × 8 = 384.
            var eplBuffer = msaManager.GetEPLPages();
            epl_pages_length = eplBuffer * 128u;
            if (response_length > epl_pages_length)
            {
                // The monitor is already paused and the tab disabled at this point, so this
                // failure path must re-enable the tab and resume the monitor itself before
                // returning.
                Dispatcher.Invoke((Action)(() =>
                {
                    tbc_tabControl.IsEnabled = true;
                    backgroundWorker.ReportProgress(0, string.Format("Execution Failed"));
                    MessageBox.Show("Length exceeded.\nSize exceeded supported EPL pages", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                }));
                ResumeMonitor();
            }

            if (!status) return;

            // The buffer is the full page capacity plus two bytes, so 2 pages give 258 bytes,
            // whatever the request expects.
            byte[] EPLResponse = new byte[epl_pages_length + 0x02];

            // The reply is written into EPLResponse rather than returned.
            msaManager.PMMediaSideLaneEPL((byte)selected_index, bitmask, mask, EPLResponse);

            byte[] CDBArray = new byte[10];
            var response = msaManager.GetCDBStatus(timeOutPMUser, ref CDBArray);

            Dispatcher.Invoke((Action)(() =>
            {
                tbc_tabControl.IsEnabled = true;
            }));

            ResumeMonitor();

            List<KeyValuePair<string, int>> name = new List<KeyValuePair<string, int>>();
            List<string> description = new List<string>();

            // Labels one entry per expected byte, as the LPL refresh does, but with a shorter
            // tooltip.
            for (int i = 0; i < response_length; ++i)
            {
                string value;
                value = "Record";
                string toolTip;
                toolTip = "PM Module PM object of one PM parameter consists of 6 to 8 bytes.";
                name.Add(new KeyValuePair<string, int>(value, i));
                description.Add(toolTip);
            }

            Dispatcher.Invoke((Action)(() =>
            {
                // The grid is told response_length + 2 bytes, while the buffer passed in holds the
                // full page capacity plus two.
                data_grid_pm.StartCDBDataGridMonitorEPL((int)response_length + 2, EPLResponse, name, description);
            }));

            // As in the LPL path, only a CDB status of 1 counts as success.
            if (response == 1)
                backgroundWorker.ReportProgress(100, string.Format("Success"));
            else
                backgroundWorker.ReportProgress(0, string.Format("Execution Failed"));

        }

        #endregion mediaside_lpl_functions

        #region clear_mediaside_lpl_functions
        /// <summary>
        /// Starts the LPL clear on a BackgroundWorker, reusing the shared PM progress handler.
        /// </summary>
        private void Clear_Media_Side_LPL_Click(object sender, RoutedEventArgs e)
        {
            BackgroundWorker worker = new BackgroundWorker();

            worker.WorkerReportsProgress = true;
            worker.DoWork += new DoWorkEventHandler(worker_DoWork_PMMediaSideLPL_Clear);
            worker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged_pm);

            worker.RunWorkerAsync();
        }


        /// <summary>
        /// Uses the same validation, masks and 120-byte limit as the LPL refresh; only the record
        /// type sent to the module differs.
        /// </summary>
        private void worker_DoWork_PMMediaSideLPL_Clear(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker backgroundWorker = sender as BackgroundWorker;

            bool lane_snr_enable = false, pam4_ltp_enable = false, tx_laser_enable = false, tx_power_enable = false, rx_power_enable = false, per_lane_temp_enable = false;
            // For a combo index other than 0 or 1, this 122 is never overwritten and is rejected
            // by the 120-byte check below.
            uint response_length = 122;
            var status = true;
            int selected_index = -1;
            uint bitmask = 0;

            byte snr_ltp_mask = 0, observables_mask = 0, observables_request_count = 0, lane_mask_request_count = 0;
            byte bitmask_8_1 = 0, bitmask_16_9 = 0, bitmask_24_17 = 0, bitmask_32_25 = 0;

            bool[] lane = new bool[32];

            for (int i = 0; i < 32; i++)
            {
                lane[i] = false;
            }

            Dispatcher.Invoke((Action)(() =>
            {
                selected_index = cb_media_side.SelectedIndex;
                if (selected_index == -1)
                {
                    MessageBox.Show("Please select record type for Media Lane ", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                }
            }));

            if (!status) return;

            Dispatcher.Invoke((Action)(() =>
            {
                lane_snr_enable = media_lane_snr.IsChecked.Value;
                pam4_ltp_enable = media_pam4_ltp.IsChecked.Value;
                tx_laser_enable = tx_laser_bias.IsChecked.Value;
                tx_power_enable = tx_power.IsChecked.Value;
                rx_power_enable = rx_power.IsChecked.Value;
                per_lane_temp_enable = per_lane_laser_temp.IsChecked.Value;


                if (!lane_snr_enable && !pam4_ltp_enable && !tx_laser_enable && !tx_power_enable && !rx_power_enable && !per_lane_temp_enable)
                {
                    MessageBox.Show("Please select observables for Media Lane", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                }
            }));

            if (!status) return;

            Dispatcher.Invoke((Action)(() =>
            {
                lane[0] = lane_32.IsChecked.Value;
                lane[1] = lane_33.IsChecked.Value;
                lane[2] = lane_34.IsChecked.Value;
                lane[3] = lane_35.IsChecked.Value;
                lane[4] = lane_36.IsChecked.Value;
                lane[5] = lane_37.IsChecked.Value;
                lane[6] = lane_38.IsChecked.Value;
                lane[7] = lane_39.IsChecked.Value;
                lane[8] = lane_40.IsChecked.Value;
                lane[9] = lane_41.IsChecked.Value;
                lane[10] = lane_42.IsChecked.Value;
                lane[11] = lane_43.IsChecked.Value;
                lane[12] = lane_44.IsChecked.Value;
                lane[13] = lane_45.IsChecked.Value;
                lane[14] = lane_46.IsChecked.Value;
                lane[15] = lane_47.IsChecked.Value;
                lane[16] = lane_48.IsChecked.Value;
                lane[17] = lane_49.IsChecked.Value;
                lane[18] = lane_50.IsChecked.Value;
                lane[19] = lane_51.IsChecked.Value;
                lane[20] = lane_52.IsChecked.Value;
                lane[21] = lane_53.IsChecked.Value;
                lane[22] = lane_54.IsChecked.Value;
                lane[23] = lane_55.IsChecked.Value;
                lane[24] = lane_56.IsChecked.Value;
                lane[25] = lane_57.IsChecked.Value;
                lane[26] = lane_58.IsChecked.Value;
                lane[27] = lane_59.IsChecked.Value;
                lane[28] = lane_60.IsChecked.Value;
                lane[29] = lane_61.IsChecked.Value;
                lane[30] = lane_62.IsChecked.Value;
                lane[31] = lane_63.IsChecked.Value;

                for (int i = 0; i < 8; ++i)
                    bitmask_8_1 |= (byte)(Convert.ToByte(lane[i]) << i);

                for (int i = 0; i < 8; ++i)
                    bitmask_16_9 |= (byte)(Convert.ToByte(lane[i + 8]) << i);

                for (int i = 0; i < 8; ++i)
                    bitmask_24_17 |= (byte)(Convert.ToByte(lane[i + 16]) << i);

                for (int i = 0; i < 8; ++i)
                    bitmask_32_25 |= (byte)(Convert.ToByte(lane[i + 24]) << i);

                bitmask = ((bitmask_32_25 & 0xFFu) << 24);
                bitmask |= ((bitmask_24_17 & 0xFFu) << 16);
                bitmask |= ((bitmask_16_9 & 0xFFu) << 8);
                bitmask |= (bitmask_8_1 & 0xFFu);

                if (bitmask == 0)
                {
                    MessageBox.Show("Please select the corresponding lanes for Media Lane", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                }
            }));

            if (!status) return;
            snr_ltp_mask = Convert.ToByte(lane_snr_enable);
            snr_ltp_mask |= (byte)(Convert.ToByte(pam4_ltp_enable) << 1);

            observables_mask = Convert.ToByte(tx_laser_enable);
            observables_mask |= (byte)(Convert.ToByte(tx_power_enable) << 1);
            observables_mask |= (byte)(Convert.ToByte(rx_power_enable) << 2);
            observables_mask |= (byte)(Convert.ToByte(per_lane_temp_enable) << 3);

            observables_request_count = Convert.ToByte(lane_snr_enable);
            observables_request_count += Convert.ToByte(pam4_ltp_enable);
            observables_request_count += Convert.ToByte(tx_laser_enable);
            observables_request_count += Convert.ToByte(tx_power_enable);
            observables_request_count += Convert.ToByte(rx_power_enable);
            observables_request_count += Convert.ToByte(per_lane_temp_enable);

            for (int i = 0; i < 32; ++i)
                lane_mask_request_count += Convert.ToByte(lane[i]);

            UInt16 mask = (UInt16)(snr_ltp_mask << 8);
            mask |= (observables_mask);

            // The record type is rewritten to 128 (0x80) or 129 (0x81), which is the same type
            // with the top bit set. response_length still uses 6 or 8 bytes per record according
            // to the original choice.
            if (selected_index == 0)
            {
                selected_index = 128;
                response_length = (uint)(observables_request_count * 6 * lane_mask_request_count);
            }
            else if (selected_index == 1)
            {
                selected_index = 129;
                response_length = (uint)(observables_request_count * 8 * lane_mask_request_count);
            }

            // The limit check is the same as in the refresh, and the rewritten type still fits the
            // byte cast below.
            if (response_length > 120)
            {
                Dispatcher.Invoke((Action)(() =>
                {
                    MessageBox.Show("Length exceeded.\nCannot perform operation in LPL", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                }));
            }
            if (!status) return;

            PauseMonitor();

            backgroundWorker.ReportProgress(0, string.Format("Processing"));
            System.Threading.Thread.Sleep(100);

            backgroundWorker.ReportProgress(40, string.Format("Executing PM Media Side using LPL Command"));
            System.Threading.Thread.Sleep(100);

            Dispatcher.Invoke((Action)(() =>
            {
                tbc_tabControl.IsEnabled = false;
            }));

            // Sends the rewritten type through the same call as a refresh, so a clear also returns
            // records.
            byte[] rx = msaManager.PMMediaSideLaneLPL((byte)selected_index, bitmask, mask);

            byte[] CDBArray = new byte[10];
            var response = msaManager.GetCDBStatus(timeOutPMUser, ref CDBArray);

            Dispatcher.Invoke((Action)(() =>
            {
                tbc_tabControl.IsEnabled = true;
            }));

            // As in the refresh, the monitor resumes before the grid is filled.
            ResumeMonitor();


            List<KeyValuePair<string, int>> name = new List<KeyValuePair<string, int>>();
            List<string> description = new List<string>();
            string value, toolTip;

            for (int i = 0; i < response_length; ++i)
            {
                value = "Record";
                toolTip = "Module PM object of one PM parameter consists of 6 to 8 bytes.\n" +
                    "2 bytes – minimum value\n" +
                    "2 bytes – average(mean) value\n" +
                    "2 bytes – maximum value\n" +
                    "2 bytes – an optional current value\n" +
                    "The sequence of PM records is the sequence of the observables";
                name.Add(new KeyValuePair<string, int>(value, i));
                description.Add(toolTip);
            }

            Dispatcher.Invoke((Action)(() =>
            {
                // Clear results are shown in the same grid as refresh results, using the same +2
                // length.
                data_grid_pm.StartCDBDataGridMonitor((int)response_length + 2, rx, name, description);
            }));

            // Success is again decided only by a CDB status of 1.
            if (response == 1)
                backgroundWorker.ReportProgress(100, string.Format("Success"));
            else
                backgroundWorker.ReportProgress(0, string.Format("Execution Failed"));

        }
        #endregion clear_mediaside_lpl_functions

        #region clear_mediaside_epl_functions
        /// <summary>
        /// Starts the EPL clear on a BackgroundWorker with the shared PM progress handler.
        /// </summary>
        private void Clear_Media_Side_EPL_Click(object sender, RoutedEventArgs e)
        {
            BackgroundWorker worker = new BackgroundWorker();

            worker.WorkerReportsProgress = true;
            worker.DoWork += new DoWorkEventHandler(worker_DoWork_PMMediaSideEPL_Clear);
            worker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged_pm);

            worker.RunWorkerAsync();
        }
        #endregion clear_mediaside_epl_functions

        #endregion PM_TAB_FUNCTIONS
    }
}
