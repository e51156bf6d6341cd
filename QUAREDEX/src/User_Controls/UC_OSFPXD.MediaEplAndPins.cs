/*
 * Runs media-lane performance-monitoring requests on a module and drives its OSFP control lines
 * from a WPF user control. Two background workers read the record type, observable checkboxes and
 * 32 lane checkboxes through the dispatcher. They pack these into a lane bitmask, an observables
 * word and an expected byte length, check that length against the module's EPL capacity, then send
 * the request through msaManager and pass the returned bytes to the PM data grid. Slider handlers
 * read a port byte, change one bit and write it back, and a read button copies port bits back into
 * the sliders. Every device access is bracketed by PauseMonitor and ResumeMonitor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;

namespace QUAREDEX.User_Controls
{
    /// <summary>
    /// Interaction logic for UC_OSFPXD.xaml
    /// </summary>
    public partial class UC_OSFPXD : UserControl
    {
        #region Pm_Parameters_EPL
        /// <summary>
        /// Runs on the background worker thread. It reads the UI through Dispatcher.Invoke and
        /// returns with a message box at the first empty selection. It then packs and sizes the
        /// request, sends it, reads the CDB status and hands the returned bytes to the data grid,
        /// reporting progress text along the way.
        /// </summary>
        private void worker_DoWork_PMMediaSideEPL_Refresh(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            bool lane_snr = false;
            bool pam4_ltp = false;
            bool tx_laser = false;
            bool tx_power1 = false;
            bool rx_power1 = false;
            bool per_lane_temp = false;
            // Each of these bytes holds eight lane flags: lane[0] ends up in bit 0 of bitmask_8_1
            // and lane[31] in bit 7 of bitmask_32_25.
            byte bitmask_32_25 = 0, bitmask_24_17 = 0, bitmask_16_9 = 0, bitmask_8_1 = 0;
            // status is written inside the dispatcher lambdas; Dispatcher.Invoke is synchronous,
            // so the value is settled before each check that follows an Invoke reads it.
            bool status = true;
            int selected_item = -1;
            UInt32 bitmask = 0;
            UInt32 supported_size = 0;
            UInt32 len = 0;
            byte observables_1 = 0x00, observables_2 = 0x00;

            byte record_len = 0;
            byte num_of_lanes = 0;
            bool[] lane = new bool[32];
            for (int i = 0; i < 32; i++)
                lane[i] = false;
            // A SelectedIndex of -1 means no record type is chosen, and the worker returns before
            // pausing the monitor or touching the device.
            Dispatcher.Invoke(() =>
            {
                selected_item = cb_media_side.SelectedIndex;
                if (selected_item == -1)
                {
                    MessageBox.Show("Please select record type for Media Lane ", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                }
            });

            if (status == false)
                return;
            Dispatcher.Invoke(() =>
            {
                // The casts assume two-state checkboxes; a null IsChecked would throw inside the
                // dispatcher call.
                lane_snr = (bool)media_lane_snr.IsChecked;
                pam4_ltp = (bool)media_pam4_ltp.IsChecked;
                tx_laser = (bool)tx_laser_bias.IsChecked;
                tx_power1 = (bool)tx_power.IsChecked;
                rx_power1 = (bool)rx_power.IsChecked;
                per_lane_temp = (bool)per_lane_laser_temp.IsChecked;

                if (lane_snr == false && pam4_ltp == false && tx_laser == false &&
                    tx_power1 == false && rx_power1 == false && per_lane_temp == false)
                {
                    MessageBox.Show("Please select observables for Media Lane", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                }
            });
            if (status == false)
                return;
            Dispatcher.Invoke(() =>
            {
                // Checkbox lane_32 maps to lane[0], so the number in each checkbox name minus 32
                // is that lane's bit index in the final mask.
                lane[0] = (bool)lane_32.IsChecked;
                lane[1] = (bool)lane_33.IsChecked;
                lane[2] = (bool)lane_34.IsChecked;
                lane[3] = (bool)lane_35.IsChecked;
                lane[4] = (bool)lane_36.IsChecked;
                lane[5] = (bool)lane_37.IsChecked;
                lane[6] = (bool)lane_38.IsChecked;
                lane[7] = (bool)lane_39.IsChecked;
                lane[8] = (bool)lane_40.IsChecked;
                lane[9] = (bool)lane_41.IsChecked;
                lane[10] = (bool)lane_42.IsChecked;
                lane[11] = (bool)lane_43.IsChecked;
                lane[12] = (bool)lane_44.IsChecked;
                lane[13] = (bool)lane_45.IsChecked;
                lane[14] = (bool)lane_46.IsChecked;
                lane[15] = (bool)lane_47.IsChecked;
                lane[16] = (bool)lane_48.IsChecked;
                lane[17] = (bool)lane_49.IsChecked;
                lane[18] = (bool)lane_50.IsChecked;
                lane[19] = (bool)lane_51.IsChecked;
                lane[20] = (bool)lane_52.IsChecked;
                lane[21] = (bool)lane_53.IsChecked;
                lane[22] = (bool)lane_54.IsChecked;
                lane[23] = (bool)lane_55.IsChecked;
                lane[24] = (bool)lane_56.IsChecked;
                lane[25] = (bool)lane_57.IsChecked;
                lane[26] = (bool)lane_58.IsChecked;
                lane[27] = (bool)lane_59.IsChecked;
                lane[28] = (bool)lane_60.IsChecked;
                lane[29] = (bool)lane_61.IsChecked;
                lane[30] = (bool)lane_62.IsChecked;
                lane[31] = (bool)lane_63.IsChecked;

                // Example: with only lane_32 and lane_40 checked, lane[0] and lane[8] are true, so
                // bitmask_8_1 = 0x01, bitmask_16_9 = 0x01, and the combined bitmask below is
                // 0x00000101.
                for (int i = 0; i < 8; i++)
                    bitmask_8_1 |= (byte)(Convert.ToByte(lane[i]) << i);
                for (int i = 0; i < 8; i++)
                    bitmask_16_9 |= (byte)(Convert.ToByte(lane[i + 8]) << i);
                for (int i = 0; i < 8; i++)
                    bitmask_24_17 |= (byte)(Convert.ToByte(lane[i + 16]) << i);
                for (int i = 0; i < 8; i++)
                    bitmask_32_25 |= (byte)(Convert.ToByte(lane[i + 24]) << i);
                // Each byte is shifted into its own octet with bitmask_8_1 lowest; the & 0xFF
                // leaves byte values unchanged.
                bitmask = ((UInt32)bitmask_32_25 & 0xFF) << 24;
                bitmask |= ((UInt32)bitmask_24_17 & 0xFF) << 16;
                bitmask |= (((UInt32)bitmask_16_9 & 0xFF) << 8);
                bitmask |= ((UInt32)bitmask_8_1 & 0xFF);
                // An all-zero mask means no lane was checked, which ends the run before anything
                // is sent.
                if (bitmask == 0)
                {
                    MessageBox.Show("Please select the corresponding lanes for Media Lane", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                }
            });
            if (status == false)
                return;


            // observables_1 carries SNR in bit 0 and PAM4 LTP in bit 1; observables_2 carries
            // laser bias, TX power, RX power and laser temperature in bits 0 to 3.
            observables_1 = Convert.ToByte(lane_snr);
            observables_1 |= (byte)(Convert.ToByte(pam4_ltp) << 1);
            observables_2 = Convert.ToByte(tx_laser);
            observables_2 |= (byte)(Convert.ToByte(tx_power1) << 1);
            observables_2 |= (byte)(Convert.ToByte(rx_power1) << 2);
            observables_2 |= (byte)(Convert.ToByte(per_lane_temp) << 3);

            // record_len counts the chosen observables (1 to 6 after the checks above) and
            // num_of_lanes counts checked lanes (1 to 32), so both fit in a byte.
            record_len = Convert.ToByte(lane_snr) ;
            record_len += (byte)Convert.ToByte(pam4_ltp);
            record_len += (byte)Convert.ToByte(tx_laser);
            record_len += (byte)Convert.ToByte(tx_power1);
            record_len += (byte)Convert.ToByte(rx_power1);
            record_len += (byte)Convert.ToByte(per_lane_temp);
            for (int i = 0; i < 32; i++)
                num_of_lanes += Convert.ToByte(lane[i]);

            // observables_1 becomes the high byte and observables_2 the low byte; SNR plus TX
            // power gives 0x0100 | 0x0002 = 0x0102.
            ushort observables = (ushort)(observables_1 << 8);
            observables |= observables_2;
            // len is the expected result size in bytes: 6 per observable per lane for index 0 and
            // 8 for index 1. Two observables on two lanes give 2*6*2 = 24 or 2*8*2 = 32, and the
            // largest is 8*6*32 = 1536. Any other index leaves len at 0.
            if (selected_item == 0) // Media Data Path
                len = (UInt32)(record_len * 6 * num_of_lanes);
            else if (selected_item == 1) // Media TX Input
                len = (UInt32)(record_len * 8 * num_of_lanes);

            // This PauseMonitor is matched by ResumeMonitor both on the size-failure return and on
            // the normal path below.
            PauseMonitor();
            worker.ReportProgress(0, string.Format("Processing"));


            Thread.Sleep(100);
            worker.ReportProgress(40, string.Format("Executing PM Media Side using EPL Command"));

            Thread.Sleep(100);
            // The tab control stays disabled from here until either the size check fails or the
            // CDB status has been read.
            Dispatcher.Invoke(() =>
            {
                tbc_tabControl.IsEnabled = false;
            });

            // Capacity is the module's EPL page count times 128 bytes per page; 4 pages give 512
            // bytes, enough for the 24-byte example.
            supported_size = msaManager.GetEPLPages() * 128u;

            // When the request would not fit, the tab control is re-enabled and the failure is
            // reported on the UI thread, then the monitor resumes and the worker returns.
            if (len > supported_size)
            {
                Dispatcher.Invoke(() =>
                {
                    tbc_tabControl.IsEnabled = true;
                    worker.ReportProgress(0, string.Format("Execution Failed"));
                    MessageBox.Show("Length exceeded.\nSize exceeded supported EPL pages", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                });
            }
            if (status == false)
            {
                ResumeMonitor();
                return;
            }
            // The buffer covers the full EPL capacity plus two header bytes, not just len, and
            // PMMediaSideLaneEPL fills it.
            var PMObject = new byte[supported_size + 2];  // (2 header bytes)
            msaManager.PMMediaSideLaneEPL((byte)selected_item, bitmask, observables, PMObject);
            byte[] CDBArray = new byte[10];
            // The returned code is checked at the end of the worker, where only 1 is reported as
            // success.
            int result = msaManager.GetCDBStatus(timeOutPMUser, ref CDBArray);

            Dispatcher.Invoke(() =>
            {
                tbc_tabControl.IsEnabled = true;
            });
            ResumeMonitor();
            // Each result byte gets one "Record" label numbered 0 to len-1 and the same
            // description text. The grid is given len + 2 as its length so the two header bytes
            // are shown too.
            List<KeyValuePair<string, int>> group_name = new List<KeyValuePair<string, int>>();
            List<string> description = new List<string>();
            for (int i = 0; i < len; i++)
            {
                group_name.Add(new KeyValuePair<string, int>("Record", i));
                description.Add("PM Module PM object of one PM parameter consists of 6 to 8 bytes.");
            }
            Dispatcher.Invoke(() =>
            {
                data_grid_pm.StartCDBDataGridMonitorEPL((int)len + 2, PMObject, group_name, description);
            });

            // Check for the OPERATION Result value
            if (result == 1)
                worker.ReportProgress(100, string.Format("Success"));
            else
                worker.ReportProgress(0, string.Format("Execution Failed"));

        }
        /// <summary>
        /// Runs the clear request on a new BackgroundWorker so the device exchange stays off the UI
        /// thread; progress messages go to worker_ProgressChanged_pm.
        /// </summary>
        private void clear_media_side_epl_Click(object sender, RoutedEventArgs e)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;
            worker.DoWork += new DoWorkEventHandler(worker_DoWork_PMMediaSideEPL_Clear);
            worker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged_pm);
            worker.RunWorkerAsync();
        }
        /// <summary>
        /// Gathers, validates, sizes and displays exactly as the refresh worker does; the request
        /// differs only in its record-type byte, which has bit 7 set.
        /// </summary>
        private void worker_DoWork_PMMediaSideEPL_Clear(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            bool lane_snr = false;
            bool pam4_ltp = false;
            bool tx_laser = false;
            bool tx_power1 = false;
            bool rx_power1 = false;
            bool per_lane_temp = false;
            byte bitmask_32_25 = 0, bitmask_24_17 = 0, bitmask_16_9 = 0, bitmask_8_1 = 0;
            bool status = true;
            int selected_item = -1;
            UInt32 bitmask = 0;
            UInt32 supported_size = 0;
            UInt32 len = 0;
            byte observables_1 = 0x00, observables_2 = 0x00;

            byte record_len = 0;
            byte num_of_lanes = 0;
            bool[] lane = new bool[32];
            for (int i = 0; i < 32; i++)
                lane[i] = false;
            // With no record type chosen the worker returns before pausing the monitor, as in the
            // refresh path.
            Dispatcher.Invoke(() =>
            {
                selected_item = cb_media_side.SelectedIndex;
                if (selected_item == -1)
                {
                    MessageBox.Show("Please select record type for Media Lane ", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                }
            });

            if (status == false)
                return;
            Dispatcher.Invoke(() =>
            {
                lane_snr = (bool)media_lane_snr.IsChecked;
                pam4_ltp = (bool)media_pam4_ltp.IsChecked;
                tx_laser = (bool)tx_laser_bias.IsChecked;
                tx_power1 = (bool)tx_power.IsChecked;
                rx_power1 = (bool)rx_power.IsChecked;
                per_lane_temp = (bool)per_lane_laser_temp.IsChecked;

                if (lane_snr == false && pam4_ltp == false && tx_laser == false &&
                    tx_power1 == false && rx_power1 == false && per_lane_temp == false)
                {
                    MessageBox.Show("Please select observables for Media Lane", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                }
            });
            if (status == false)
                return;
            Dispatcher.Invoke(() =>
            {
                // The lane mask is built as in the refresh worker: lane_32 maps to bit 0 and
                // lane_63 to bit 31.
                lane[0] = (bool)lane_32.IsChecked;
                lane[1] = (bool)lane_33.IsChecked;
                lane[2] = (bool)lane_34.IsChecked;
                lane[3] = (bool)lane_35.IsChecked;
                lane[4] = (bool)lane_36.IsChecked;
                lane[5] = (bool)lane_37.IsChecked;
                lane[6] = (bool)lane_38.IsChecked;
                lane[7] = (bool)lane_39.IsChecked;
                lane[8] = (bool)lane_40.IsChecked;
                lane[9] = (bool)lane_41.IsChecked;
                lane[10] = (bool)lane_42.IsChecked;
                lane[11] = (bool)lane_43.IsChecked;
                lane[12] = (bool)lane_44.IsChecked;
                lane[13] = (bool)lane_45.IsChecked;
                lane[14] = (bool)lane_46.IsChecked;
                lane[15] = (bool)lane_47.IsChecked;
                lane[16] = (bool)lane_48.IsChecked;
                lane[17] = (bool)lane_49.IsChecked;
                lane[18] = (bool)lane_50.IsChecked;
                lane[19] = (bool)lane_51.IsChecked;
                lane[20] = (bool)lane_52.IsChecked;
                lane[21] = (bool)lane_53.IsChecked;
                lane[22] = (bool)lane_54.IsChecked;
                lane[23] = (bool)lane_55.IsChecked;
                lane[24] = (bool)lane_56.IsChecked;
                lane[25] = (bool)lane_57.IsChecked;
                lane[26] = (bool)lane_58.IsChecked;
                lane[27] = (bool)lane_59.IsChecked;
                lane[28] = (bool)lane_60.IsChecked;
                lane[29] = (bool)lane_61.IsChecked;
                lane[30] = (bool)lane_62.IsChecked;
                lane[31] = (bool)lane_63.IsChecked;

                for (int i = 0; i < 8; i++)
                    bitmask_8_1 |= (byte)(Convert.ToByte(lane[i]) << i);
                for (int i = 0; i < 8; i++)
                    bitmask_16_9 |= (byte)(Convert.ToByte(lane[i + 8]) << i);
                for (int i = 0; i < 8; i++)
                    bitmask_24_17 |= (byte)(Convert.ToByte(lane[i + 16]) << i);
                for (int i = 0; i < 8; i++)
                    bitmask_32_25 |= (byte)(Convert.ToByte(lane[i + 24]) << i);
                bitmask = ((UInt32)bitmask_32_25 & 0xFF) << 24;
                bitmask |= ((UInt32)bitmask_24_17 & 0xFF) << 16;
                bitmask |= (((UInt32)bitmask_16_9 & 0xFF) << 8);
                bitmask |= ((UInt32)bitmask_8_1 & 0xFF);
                if (bitmask == 0)
                {
                    MessageBox.Show("Please select the corresponding lanes for Media Lane", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                }
            });
            if (status == false)
                return;


            // The observables use the same two-byte layout as the refresh request, with SNR and
            // PAM4 LTP in the high byte.
            observables_1 = Convert.ToByte(lane_snr);
            observables_1 |= (byte)(Convert.ToByte(pam4_ltp) << 1);
            observables_2 = Convert.ToByte(tx_laser);
            observables_2 |= (byte)(Convert.ToByte(tx_power1) << 1);
            observables_2 |= (byte)(Convert.ToByte(rx_power1) << 2);
            observables_2 |= (byte)(Convert.ToByte(per_lane_temp) << 3);

            record_len = Convert.ToByte(lane_snr);
            record_len += (byte)Convert.ToByte(pam4_ltp);
            record_len += (byte)Convert.ToByte(tx_laser);
            record_len += (byte)Convert.ToByte(tx_power1);
            record_len += (byte)Convert.ToByte(rx_power1);
            record_len += (byte)Convert.ToByte(per_lane_temp);
            for (int i = 0; i < 32; i++)
                num_of_lanes += Convert.ToByte(lane[i]);

            ushort observables = (ushort)(observables_1 << 8);
            observables |= observables_2;
            // Index 0 is sent as 0x80 and index 1 as 0x81, while len is computed from the counts
            // as for a refresh; for example, two observables on two data-path lanes still give 24
            // bytes. Any other index is sent unchanged with len 0.
            if (selected_item == 0) // Media Data Path
            {
                selected_item = 0x80;
                len = (UInt32)(record_len * 6 * num_of_lanes);
            }
            else if (selected_item == 1) // Media TX Input
            {
                selected_item = 0x81;
                len = (UInt32)(record_len * 8 * num_of_lanes);
            }

            // PauseMonitor here is matched by ResumeMonitor on the size-failure return and again
            // after the status read.
            PauseMonitor();
            worker.ReportProgress(0, string.Format("Processing"));


            Thread.Sleep(100);
            worker.ReportProgress(40, string.Format("Executing PM Media Side using EPL Command"));

            Thread.Sleep(100);
            Dispatcher.Invoke(() =>
            {
                tbc_tabControl.IsEnabled = false;
            });

            // The same capacity limit applies to the clear request: EPL pages times 128 bytes.
            supported_size = msaManager.GetEPLPages() * 128u;

            if (len > supported_size)
            {
                Dispatcher.Invoke(() =>
                {
                    tbc_tabControl.IsEnabled = true;
                    worker.ReportProgress(0, string.Format("Execution Failed"));
                    MessageBox.Show("Length exceeded.\nSize exceeded supported EPL pages", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                });
            }
            if (status == false)
            {
                ResumeMonitor();
                return;
            }
            // As in the refresh worker, the buffer spans all EPL pages plus two header bytes,
            // while only len + 2 bytes are shown.
            var PMObject = new byte[supported_size + 2];  // (2 header bytes)
            msaManager.PMMediaSideLaneEPL((byte)selected_item, bitmask, observables, PMObject);
            byte[] CDBArray = new byte[10];
            int result = msaManager.GetCDBStatus(timeOutPMUser, ref CDBArray);

            Dispatcher.Invoke(() =>
            {
                tbc_tabControl.IsEnabled = true;
            });
            ResumeMonitor();
            List<KeyValuePair<string, int>> group_name = new List<KeyValuePair<string, int>>();
            List<string> description = new List<string>();
            for (int i = 0; i < len; i++)
            {
                group_name.Add(new KeyValuePair<string, int>("Record", i));
                description.Add("PM Module PM object of one PM parameter consists of 6 to 8 bytes.");
            }
            Dispatcher.Invoke(() =>
            {
                data_grid_pm.StartCDBDataGridMonitorEPL((int)len + 2, PMObject, group_name, description);
            });

            // Check for the OPERATION Result value
            if (result == 1)
                worker.ReportProgress(100, string.Format("Success"));
            else
                worker.ReportProgress(0, string.Format("Execution Failed"));

        }
        #endregion Pm_Parameters_EPL

        #region OSFPXD
        /// <summary>
        /// If the module is disconnected, the handler raises Disconnected and leaves the port
        /// untouched. Otherwise it reads the port byte, changes one bit chosen by the slider's name
        /// and writes the whole byte back, so the register's other bits keep their values. Device 7
        /// uses port 3 (0x08 for s_lpWn, 0x02 for s_rstn); other devices use port 1 (0x20 and
        /// 0x01).
        /// </summary>
        private void s_lpWn_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (!msaManager.IsConnected())
            {
                Disconnected?.Invoke();
                return;
            }
            var mySender = sender as Slider;
            byte val = 0;
            PauseMonitor();
            if (msaManager.DeviceId == 7)
            {
                val = msaManager.GetPort(3);
                switch (mySender.Name)
                {
                    case "s_lpWn":
                        // A slider value of 0 clears the bit and any other value sets it; for
                        // example, a port 3 reading of 0x0A with s_lpWn at 0 is written back as
                        // 0x02.
                        if (s_lpWn.Value == 0) val = (byte)(val & (~0x08));
                        else val = (byte)(val | 0x08);
                        break;
                    case "s_rstn":
                        if (s_rstn.Value == 0) val = (byte)(val & (~0x02));
                        else val = (byte)(val | 0x02);
                        break;
                }
                msaManager.SetPort(3, val);
            }
            else
            {
                val = msaManager.GetPort(1);
                switch (mySender.Name)
                {
                    // On port 1, a reading of 0x21 with s_lpWn at 0 is written back as 0x01, which
                    // keeps the reset bit.
                    case "s_lpWn":
                        if (s_lpWn.Value == 0) val = (byte)(val & (~0x20));
                        else val = (byte)(val | 0x20);
                        break;
                    case "s_rstn":
                        if (s_rstn.Value == 0) val = (byte)(val & (~0x01));
                        else val = (byte)(val | 0x01);
                        break;
                }
                msaManager.SetPort(1, val);
            }
            ResumeMonitor();
        }

        /// <summary>
        /// The body matches s_lpWn_ValueChanged; both switch on the sender's name, so either
        /// handler updates whichever of the two sliders raised the event.
        /// </summary>
        private void s_rstn_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (!msaManager.IsConnected())
            {
                Disconnected?.Invoke();
                return;
            }
            var mySender = sender as Slider;
            byte val = 0;
            PauseMonitor();
            if (msaManager.DeviceId == 7)
            {
                val = msaManager.GetPort(3);
                switch (mySender.Name)
                {
                    case "s_lpWn":
                        if (s_lpWn.Value == 0) val = (byte)(val & (~0x08));
                        else val = (byte)(val | 0x08);
                        break;
                    case "s_rstn":
                        if (s_rstn.Value == 0) val = (byte)(val & (~0x02));
                        else val = (byte)(val | 0x02);
                        break;
                }
                msaManager.SetPort(3, val);
            }
            else
            {
                val = msaManager.GetPort(1);
                switch (mySender.Name)
                {
                    case "s_lpWn":
                        if (s_lpWn.Value == 0) val = (byte)(val & (~0x20));
                        else val = (byte)(val | 0x20);
                        break;
                    case "s_rstn":
                        if (s_rstn.Value == 0) val = (byte)(val & (~0x01));
                        else val = (byte)(val | 0x01);
                        break;
                }
                msaManager.SetPort(1, val);
            }
            ResumeMonitor();
        }
        /// <summary>
        /// Copies port bits into the sliders, setting 1 for a set bit and 0 for a clear one. A null
        /// sender refreshes all four sliders; otherwise the button's name chooses either reset and
        /// low-power or presence and interrupt. When not connected nothing happens, and no
        /// Disconnected event is raised here.
        /// </summary>
        private void btn_getOSFP_RW_Click(object sender, RoutedEventArgs e)
        {
            if (msaManager.IsConnected())
            {
                byte val = 0;
                PauseMonitor();
                if (sender == null)
                {
                    if (msaManager.DeviceId == 0)
                    {
                        val = msaManager.GetPort(3);
                        val = msaManager.GetPort(1);
                    }
                    else if (msaManager.DeviceId == 7)
                    {
                        // For device 7, presence comes from port 1 bit 0, while interrupt, reset
                        // and low-power come from port 3 bits 4, 1 and 3, each read with its own
                        // GetPort call.
                        if (msaManager.IsBitSet(msaManager.GetPort(1), BITS.BIT0)) // port 1
                            s_prsn.Value = 1;
                        else
                            s_prsn.Value = 0;

                        if (msaManager.IsBitSet(msaManager.GetPort(3), BITS.BIT4))  // port 3
                            s_int.Value = 1;
                        else
                            s_int.Value = 0;

                        if (msaManager.IsBitSet(msaManager.GetPort(3), BITS.BIT1)) // port 3
                            s_rstn.Value = 1;
                        else
                            s_rstn.Value = 0;

                        if (msaManager.IsBitSet(msaManager.GetPort(3), BITS.BIT3)) // port 3
                            s_lpWn.Value = 1;
                        else
                            s_lpWn.Value = 0;
                    }
                    else
                    {
                        // Other devices keep all four signals in port 1 (bit 0 reset, bit 1
                        // interrupt, bit 4 presence, bit 5 low-power), so a single read serves all
                        // four sliders.
                        val = msaManager.GetPort(1);
                        if (msaManager.IsBitSet(val, BITS.BIT0))
                            s_rstn.Value = 1;
                        else
                            s_rstn.Value = 0;

                        if (msaManager.IsBitSet(val, BITS.BIT1))
                            s_int.Value = 1;
                        else
                            s_int.Value = 0;

                        if (msaManager.IsBitSet(val, BITS.BIT4))
                            s_prsn.Value = 1;
                        else
                            s_prsn.Value = 0;

                        if (msaManager.IsBitSet(val, BITS.BIT5))
                            s_lpWn.Value = 1;
                        else
                            s_lpWn.Value = 0;
                    }
                }
                else
                {
                    // A button whose name matches neither case falls through the switch without
                    // reading any port.
                    switch ((sender as Button).Name)
                    {
                        case "btn_getOSFP_RW":
                            // Device 7 reads port 3 bits 1 and 3; other devices read port 1 bits
                            // 0 and 5.
                            if (msaManager.DeviceId == 7)
                            {
                                if (msaManager.IsBitSet(msaManager.GetPort(3), BITS.BIT1)) // port 3
                                    s_rstn.Value = 1;
                                else
                                    s_rstn.Value = 0;

                                if (msaManager.IsBitSet(msaManager.GetPort(3), BITS.BIT3)) // port 3
                                    s_lpWn.Value = 1;
                                else
                                    s_lpWn.Value = 0;
                                // This break leaves the switch, so the port 1 read below runs only
                                // for devices other than 7.
                                break;
                            }
                            val = msaManager.GetPort(1);
                            if (msaManager.IsBitSet(val, BITS.BIT0))
                                s_rstn.Value = 1;
                            else
                                s_rstn.Value = 0;

                            if (msaManager.IsBitSet(val, BITS.BIT5))
                                s_lpWn.Value = 1;
                            else
                                s_lpWn.Value = 0;
                            break;
                        case "btn_getOSFP_R":
                            // The bit positions match the null-sender path above: for device 7,
                            // presence is on port 1 bit 0 and interrupt on port 3 bit 4; for other
                            // devices both are on port 1, at bits 4 and 1.
                            if (msaManager.DeviceId == 7)
                            {
                                if (msaManager.IsBitSet(msaManager.GetPort(1), BITS.BIT0)) // port 1
                                    s_prsn.Value = 1;
                                else
                                    s_prsn.Value = 0;

                                if (msaManager.IsBitSet(msaManager.GetPort(3), BITS.BIT4)) // port 3
                                    s_int.Value = 1;
                                else
                                    s_int.Value = 0;
                            }
                            else
                            {
                                val = msaManager.GetPort(1);
                                if (msaManager.IsBitSet(val, BITS.BIT1))
                                    s_int.Value = 1;
                                else
                                    s_int.Value = 0;

                                if (msaManager.IsBitSet(val, BITS.BIT4))
                                    s_prsn.Value = 1;
                                else
                                    s_prsn.Value = 0;
                            }
                            break;
                    }
                }
                ResumeMonitor();
            }
        }
        #endregion OSFPXD

        /// <summary>
        /// The presence and interrupt sliders are only set from port reads; changing their value
        /// writes nothing to the module.
        /// </summary>
        private void s_prsn_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
        }
        private void s_int_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {

        }

        /// <summary>
        /// While connected, the selection is forwarded to any subscribers of i2cSelectionIndex;
        /// otherwise Disconnected is raised and nothing is forwarded.
        /// </summary>
        private void cb_i2cRate18_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!msaManager.IsConnected())
            {
                Disconnected?.Invoke();
                return;
            }
            i2cSelectionIndex?.Invoke(sender, e);
        }
    }
}
