/*
 * Builds Performance Monitoring requests for media lanes and data paths from checkbox and
 * combo-box choices, sends them through msaManager in the background, and shows the returned bytes
 * in data_grid_pm. Each DoWork handler reads the UI in three Dispatcher.Invoke steps (record type,
 * observables, 32 lane boxes) and stops with a message box at the first empty choice. It then
 * packs the choices into bit fields and computes the expected reply size. It pauses the monitor
 * and disables tbc_tabControl around the command and CDB status read, then re-enables and resumes.
 * The click handlers each start a new BackgroundWorker whose progress goes to
 * worker_ProgressChanged_pm.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Threading;
using System.ComponentModel;
using System.IO;
using System.Reflection;

namespace QUAREDEX
{
    /// <summary>
    /// MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Runs on a BackgroundWorker thread, so every control read or write goes through
        /// Dispatcher.Invoke. It sends a media-side PM request over EPL for the checked observables
        /// and lanes, then loads the reply buffer into the grid. It returns early, without touching
        /// the device, when no record type, observable or lane is selected, or when the computed
        /// size exceeds the EPL capacity.
        /// </summary>
        private void worker_DoWork_PMMediaSideEPL_Clear(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            // Snapshot of the six observable checkboxes, copied out of the UI thread so the worker
            // can use them after the Invoke returns.
            bool lane_snr = false;
            bool pam4_ltp = false;
            bool tx_laser = false;
            bool tx_power1 = false;
            bool rx_power1 = false;
            bool per_lane_temp = false;

            // One byte per group of eight lanes; lane[0..7] go to bitmask_8_1 and lane[24..31] to
            // bitmask_32_25, then all four are joined into the 32-bit bitmask.
            byte bitmask_32_25 = 0;
            byte bitmask_24_17 = 0;
            byte bitmask_16_9 = 0;
            byte bitmask_8_1 = 0;

            // Shared flag: a return inside a Dispatcher lambda only leaves the lambda, so each
            // step sets this to false and the worker checks it after every Invoke.
            bool status = true;

            // Combo-box index, -1 when nothing is picked; later replaced by the record type code
            // sent to the module.
            int selected_item = -1;

            UInt32 bitmask = 0;

            // len is the expected reply size in bytes computed from the selection; Length is the
            // capacity in bytes reported by the module as EPL pages times 128.
            UInt32 Length = 0;
            UInt32 len = 0;

            byte PM_Observable = 0;
            byte dataPath_Laser = 0;
            byte muliplier = 0;

            // Count of checked lanes, at most 32, so it fits in a byte.
            byte cdbRecordNum = 0;

            bool[] lane = new bool[32];

            for (int i = 0; i < 32; i++)
            {
                lane[i] = false;

            }
            // Reads the record type first; with no selection the user sees an error and the
            // handler stops before anything else is read.
            this.Dispatcher.Invoke(() =>
            {
                selected_item = cb_media_side.SelectedIndex;

                if (selected_item == -1)
                {
                    MessageBox.Show("Please select record type for Media Lane ", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                    return;
                }
            });
            if (!status)
            {
                return;
            }
            // At least one of the six observables must be checked, otherwise there is nothing to
            // request.
            this.Dispatcher.Invoke(() =>
            {
                lane_snr = media_lane_snr.IsChecked.Value;
                pam4_ltp = media_pam4_ltp.IsChecked.Value;
                tx_laser = tx_laser_bias.IsChecked.Value;
                tx_power1 = tx_power.IsChecked.Value;
                rx_power1 = rx_power.IsChecked.Value;
                per_lane_temp = per_lane_laser_temp.IsChecked.Value;

                if (!lane_snr && !pam4_ltp && !tx_laser && !tx_power1 && !rx_power1 && !per_lane_temp)
                {
                    MessageBox.Show("Please select observables for Media Lane", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                    return;
                }


            });
            if (!status)
            {
                return;
            }
            // Checkbox lane_32 maps to lane[0] and bit 0 of the mask, up to lane_63 at lane[31]
            // and bit 31.
            this.Dispatcher.Invoke(() =>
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
                // Each loop puts lane[base + i] at bit i of its byte. For example, lanes 0 and 2
                // checked give bitmask_8_1 = 0x05.
                for (int i = 0; i < 8; i++)
                {
                    bitmask_8_1 |= (byte)(Convert.ToByte(lane[i]) << i);
                }
                for (int i = 0; i < 8; i++)
                {
                    bitmask_16_9 |= (byte)(Convert.ToByte(lane[i + 8]) << i);
                }
                for (int i = 0; i < 8; i++)
                {
                    bitmask_24_17 |= (byte)(Convert.ToByte(lane[i + 16]) << i);
                }
                for (int i = 0; i < 8; i++)
                {
                    bitmask_32_25 |= (byte)(Convert.ToByte(lane[i + 24]) << i);
                }

                // Places the four bytes from high to low, so lane[i] ends up at bit i of bitmask.
                // With only lane[8] checked, bitmask_16_9 = 0x01 and bitmask = 0x00000100.
                bitmask = (UInt32)(bitmask_32_25 & 0x00ff) << 24;
                bitmask |= (UInt32)(bitmask_24_17 & 0x00ff) << 16;
                bitmask |= (UInt32)(bitmask_16_9 & 0x00ff) << 8;
                bitmask |= (UInt32)(bitmask_8_1 & 0x00ff);


                // An all-zero mask means no lane was checked, so the request would select nothing.
                if (bitmask == 0)
                {
                    MessageBox.Show("Please select the corresponding lanes for Media Lane", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                    return;
                }

            });
            if (!status)
            {
                return;
            }

            // PM_Observable holds SNR in bit 0 and PAM4 LTP in bit 1.
            PM_Observable = Convert.ToByte(lane_snr);
            PM_Observable |= (byte)(Convert.ToByte(pam4_ltp) << 1);
            // dataPath_Laser holds TX laser bias in bit 0, TX power in bit 1, RX power in bit 2
            // and per-lane laser temperature in bit 3.
            dataPath_Laser = Convert.ToByte(tx_laser);
            dataPath_Laser |= (byte)(Convert.ToByte(tx_power1) << 1);
            dataPath_Laser |= (byte)(Convert.ToByte(rx_power1) << 2);
            dataPath_Laser |= (byte)(Convert.ToByte(per_lane_temp) << 3);
            // Number of checked observables, 1 to 6 once validation has passed, used as the
            // per-lane record count.
            muliplier = Convert.ToByte(lane_snr);
            muliplier += Convert.ToByte(pam4_ltp);
            muliplier += Convert.ToByte(tx_laser);
            muliplier += Convert.ToByte(tx_power1);
            muliplier += Convert.ToByte(rx_power1);
            muliplier += Convert.ToByte(per_lane_temp);
            // Counts the checked lanes; this count is the lane factor in the size calculation
            // below.
            for (int i = 0; i < 32; i++)
            {
                cdbRecordNum += Convert.ToByte(lane[i]);

            }

            // Packs the two fields into one word, PM_Observable in the high byte and
            // dataPath_Laser in the low byte. For example, SNR plus TX power gives 0x0102.
            UInt16 pmBitMapPages = (UInt16)(PM_Observable << 8);
            pmBitMapPages |= dataPath_Laser;

            // Index 0 becomes code 0x80 with 6-byte records and index 1 becomes 0x81 with 8-byte
            // records. Any other index leaves len at 0 and the index unchanged. Example: 2
            // observables, 2 lanes, index 1 gives len = 2 * 8 * 2 = 32.
            if (selected_item == 0x00)
            {
                selected_item = 0x80;
                len = muliplier * 6u * cdbRecordNum;
            }
            else if (selected_item == 0x01)
            {
                selected_item = 0x81;
                len = muliplier * 8u * cdbRecordNum;
            }


            // The monitor is paused from here on, so every later exit path must call
            // ResumeMonitor.
            PauseMonitor();
            worker.ReportProgress(0, string.Format("Processing"));
            Thread.Sleep(100);
            worker.ReportProgress(40, string.Format("Executing PM Media Side using EPL Command"));
            Thread.Sleep(100);
            // Disables the tab control while the command runs; it is re-enabled on both the
            // failure path and the normal path.
            this.Dispatcher.Invoke(() =>
            {
                tbc_tabControl.IsEnabled = false;
            });

            // The capacity check runs after the pause and the tab disable, so its failure branch
            // must re-enable the tabs and resume the monitor itself before returning.
            Length = msaManager.GetEPLPages() * 128u;
            if (len > Length)
            {
                this.Dispatcher.Invoke(() =>
                {
                    tbc_tabControl.IsEnabled = true;
                    worker.ReportProgress(0, string.Format("Execution Failed"));
                    MessageBox.Show("Length exceeded.\nSize exceeded supported EPL pages", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                });
                ResumeMonitor();
                status = false;
            }
            if (!status)
            {
                return;
            }


            // Buffer sized to the full EPL capacity plus two bytes; the same array is passed to
            // the command and then to the grid.
            byte[] notUsed = new byte[Length + 2];
            msaManager.PMMediaSideLaneEPL((byte)selected_item, bitmask, pmBitMapPages, notUsed);
            byte[] CDBArray = new byte[10];
            // Reads the CDB completion status with the timeOutPMUser timeout; only a return value
            // of 1 is reported as success below.
            int result = msaManager.GetCDBStatus(timeOutPMUser, ref CDBArray);
            this.Dispatcher.Invoke(() =>
            {
                tbc_tabControl.IsEnabled = true;
            });
            ResumeMonitor();
            // One "Record" row per expected reply byte, len rows in all, each with the same
            // description text.
            List<KeyValuePair<string, int>> bitNames = new List<KeyValuePair<string, int>>();
            List<string> bitDescriptions = new List<string>();

            for (int i = 0; i < len; i++)
            {

                bitNames.Add(new KeyValuePair<string, int>("Record", i));
                bitDescriptions.Add("PM Module PM object of one PM parameter consists of 6 to 8 bytes.");
            }
            // The grid is loaded even when the status read failed. The byte count given is len +
            // 2, while the buffer holds Length + 2.
            this.Dispatcher.Invoke(() =>
            {
                data_grid_pm.StartCDBDataGridMonitorEPL((int)len + 2, notUsed, bitNames, bitDescriptions);
            });
            if (result == 1 )
            {
                worker.ReportProgress(100, string.Format("Success"));
            }
            else
            {
               
                worker.ReportProgress(0, string.Format("Execution Failed"));
            }
           

        }

        /// <summary>
        /// Starts the data-path LPL refresh on a new background worker so the UI thread stays free
        /// during the device exchange.
        /// </summary>
        private void Refresh_Data_Path_LPL_Click(object sender, RoutedEventArgs e)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;
            worker.DoWork += new DoWorkEventHandler(worker_DoWork_dataPathLPL_Refresh);
            worker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged_pm);
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Data-path PM request over LPL, with frame error count and BER as the two observables and
        /// lanes 64 to 95 as the 32 data-path selectors. The size is checked against a 120-byte
        /// limit before the monitor is paused, so a rejected request needs no cleanup.
        /// </summary>
        private void worker_DoWork_dataPathLPL_Refresh(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            bool fec = false;
            bool fec_ber = false;

            // Starts at 122 so that a record type index other than 0 or 1 fails the 120-byte check
            // below.
            UInt32 Length = 122;
            bool status = true;
            int selected_item = -1;

            UInt32 bitmask = 0;

            byte PM_Observable = 0;
            byte dataPath_Laser = 0;
            byte cdbRecordNum = 0;

            byte bitmask_8_1 = 0;
            byte bitmask_16_9 = 0;
            byte bitmask_24_17 = 0;
            byte bitmask_32_25 = 0;

            bool[] lane = new bool[32];

            for (int i = 0; i < 32; i++)
            {
                lane[i] = false;

            }
            this.Dispatcher.Invoke(() =>
            {
                // Uses the same cb_datapath_side combo box as the EPL data-path handler.
                selected_item = cb_datapath_side.SelectedIndex;

                if (selected_item == -1)
                {
                    MessageBox.Show("Please select record type for Data Path PM ", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                    return;
                }
            });
            if (!status)
            {
                return;
            }
            this.Dispatcher.Invoke(() =>
            {
                fec = frame_error_count.IsChecked.Value;
                fec_ber = media_side_ber.IsChecked.Value;

                if (!fec && !fec_ber)
                {
                    MessageBox.Show("Please select observables for Data Path PM", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                    return;
                }


            });
            if (!status)
            {
                return;
            }
            // Checkbox lane_64 maps to lane[0] and bit 0, up to lane_95 at lane[31] and bit 31.
            this.Dispatcher.Invoke(() =>
            {
                lane[0] = lane_64.IsChecked.Value;
                lane[1] = lane_65.IsChecked.Value;
                lane[2] = lane_66.IsChecked.Value;
                lane[3] = lane_67.IsChecked.Value;
                lane[4] = lane_68.IsChecked.Value;
                lane[5] = lane_69.IsChecked.Value;
                lane[6] = lane_70.IsChecked.Value;
                lane[7] = lane_71.IsChecked.Value;
                lane[8] = lane_72.IsChecked.Value;
                lane[9] = lane_73.IsChecked.Value;
                lane[10] = lane_74.IsChecked.Value;
                lane[11] = lane_75.IsChecked.Value;
                lane[12] = lane_76.IsChecked.Value;
                lane[13] = lane_77.IsChecked.Value;
                lane[14] = lane_78.IsChecked.Value;
                lane[15] = lane_79.IsChecked.Value;
                lane[16] = lane_80.IsChecked.Value;
                lane[17] = lane_81.IsChecked.Value;
                lane[18] = lane_82.IsChecked.Value;
                lane[19] = lane_83.IsChecked.Value;
                lane[20] = lane_84.IsChecked.Value;
                lane[21] = lane_85.IsChecked.Value;
                lane[22] = lane_86.IsChecked.Value;
                lane[23] = lane_87.IsChecked.Value;
                lane[24] = lane_88.IsChecked.Value;
                lane[25] = lane_89.IsChecked.Value;
                lane[26] = lane_90.IsChecked.Value;
                lane[27] = lane_91.IsChecked.Value;
                lane[28] = lane_92.IsChecked.Value;
                lane[29] = lane_93.IsChecked.Value;
                lane[30] = lane_94.IsChecked.Value;
                lane[31] = lane_95.IsChecked.Value;
                for (int i = 0; i < 8; i++)
                {
                    bitmask_8_1 |= (byte)(Convert.ToByte(lane[i]) << i);
                }
                for (int i = 0; i < 8; i++)
                {
                    bitmask_16_9 |= (byte)(Convert.ToByte(lane[i + 8]) << i);
                }
                for (int i = 0; i < 8; i++)
                {
                    bitmask_24_17 |= (byte)(Convert.ToByte(lane[i + 16]) << i);
                }
                for (int i = 0; i < 8; i++)
                {
                    bitmask_32_25 |= (byte)(Convert.ToByte(lane[i + 24]) << i);
                }

                bitmask = (UInt32)(bitmask_32_25 & 0x00ff) << 24;
                bitmask |= (UInt32)(bitmask_24_17 & 0x00ff) << 16;
                bitmask |= (UInt32)(bitmask_16_9 & 0x00ff) << 8;
                bitmask |= (UInt32)(bitmask_8_1 & 0x00ff);


                if (bitmask == 0)
                {
                    MessageBox.Show("Please select the corresponding data paths for Data Path PM", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                    return;
                }

            });
            if (!status)
            {
                return;
            }

            // Bit 0 holds frame error count and bit 1 holds BER; this byte is what
            // DataPathRelatedLPL receives.
            PM_Observable = Convert.ToByte(fec);
            PM_Observable |= (byte)(Convert.ToByte(fec_ber) << 1);

            // Here dataPath_Laser is a count of checked observables (1 or 2), not a bit field, and
            // serves only as the multiplier for the size.
            dataPath_Laser = Convert.ToByte(fec);
            dataPath_Laser += Convert.ToByte(fec_ber);

            for (int i = 0; i < 32; i++)
            {
                cdbRecordNum += Convert.ToByte(lane[i]);

            }


            // Example: both observables and 8 lanes give 2 * 8 * 8 = 128 bytes with 8-byte
            // records, which fails the check below, or 2 * 6 * 8 = 96 with 6-byte records, which
            // passes.
            if (selected_item == 0x00)
            {
                Length = (uint)dataPath_Laser * 6 * cdbRecordNum;


            }
            else if (selected_item == 0x01)
            {
                Length = (uint)dataPath_Laser * 8 * cdbRecordNum;


            }

            // The message box and the status change run on the UI thread; the worker checks status
            // right after the Invoke returns.
            if (Length > 120)
            {
                this.Dispatcher.Invoke(() =>
                {
                    MessageBox.Show("Length exceeded.\nCannot perform operation in LPL", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;

                });
            }

            if (!status)
            {
                return;
            }

            PauseMonitor();
            worker.ReportProgress(0, string.Format("Processing"));
            Thread.Sleep(100);
            worker.ReportProgress(40, string.Format("Executing Data Path PM using LPL Command"));
            Thread.Sleep(100);
            this.Dispatcher.Invoke(() =>
            {
                tbc_tabControl.IsEnabled = false;
            });


            // Unlike the EPL paths, the reply is returned as a new array rather than written into
            // a buffer passed in.
            byte[] rx = msaManager.DataPathRelatedLPL((byte)selected_item, bitmask, PM_Observable);
            byte[] CDBArray = new byte[10];
            int result = msaManager.GetCDBStatus(timeOutPMUser, ref CDBArray);
            this.Dispatcher.Invoke(() =>
            {
                tbc_tabControl.IsEnabled = true;
            });
            ResumeMonitor();
            List<KeyValuePair<string, int>> bitNames = new List<KeyValuePair<string, int>>();
            List<string> bitDescriptions = new List<string>();

            // Builds Length rows, one per expected byte of the LPL reply.
            for (int i = 0; i < Length; i++)
            {

                bitNames.Add(new KeyValuePair<string, int>("Record", i));
                bitDescriptions.Add("Module PM object of one PM parameter consists of 6 to 8 bytes.\n2 bytes – minimum value\n2 bytes – average(mean) value\n2 bytes – maximum value\n2 bytes – an optional current value\nThe sequence of PM records is the sequence of the observables");
            }
            this.Dispatcher.Invoke(() =>
            {
                // Uses StartCDBDataGridMonitor, the LPL counterpart of StartCDBDataGridMonitorEPL,
                // with Length + 2 as the byte count.
                data_grid_pm.StartCDBDataGridMonitor((int)Length + 2, rx, bitNames, bitDescriptions);
            });
            if (result == 1)
            {
                worker.ReportProgress(100, string.Format("Success"));
            }
            else
            {

                worker.ReportProgress(0, string.Format("Execution Failed"));
            }

        }

        /// <summary>
        /// Starts the data-path EPL refresh on a new background worker.
        /// </summary>
        private void Refresh_Data_Path_EPL_Click(object sender, RoutedEventArgs e)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;
            worker.DoWork += new DoWorkEventHandler(worker_DoWork_dataPathEPL_Refresh);
            worker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged_pm);
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Data-path PM request over EPL, using the same controls as the LPL handler. The size
        /// limit comes from GetEPLPages() * 128 instead of 120, and the record type index is sent
        /// as is, not remapped to 0x80 or 0x81.
        /// </summary>
        private void worker_DoWork_dataPathEPL_Refresh(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            bool fec = false;
            bool fec_ber = false;

            UInt32 Length = 0;
            UInt32 len = 0;
            bool status = true;

            // Raw combo-box index (0 or 1 when valid); passed to DataPathRelatedEPL without
            // remapping.
            int selected_item = -1;

            UInt32 bitmask = 0;

            byte dataPath_Laser = 0;
            byte muliplier = 0;
            byte cdbRecordNum = 0;

            byte bitmask_8_1 = 0;
            byte bitmask_16_9 = 0;
            byte bitmask_24_17 = 0;
            byte bitmask_32_25 = 0;

            bool[] lane = new bool[32];

            for (int i = 0; i < 32; i++)
            {
                lane[i] = false;

            }
            this.Dispatcher.Invoke(() =>
            {
                selected_item = cb_datapath_side.SelectedIndex;

                if (selected_item == -1)
                {
                    MessageBox.Show("Please select record type for Data Path PM ", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                    return;
                }
            });
            if (!status)
            {
                return;
            }
            this.Dispatcher.Invoke(() =>
            {
                fec = frame_error_count.IsChecked.Value;
                fec_ber = media_side_ber.IsChecked.Value;

                if (!fec && !fec_ber)
                {
                    MessageBox.Show("Please select observables for Data Path PM", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                    return;
                }


            });
            if (!status)
            {
                return;
            }
            this.Dispatcher.Invoke(() =>
            {
                lane[0] = lane_64.IsChecked.Value;
                lane[1] = lane_65.IsChecked.Value;
                lane[2] = lane_66.IsChecked.Value;
                lane[3] = lane_67.IsChecked.Value;
                lane[4] = lane_68.IsChecked.Value;
                lane[5] = lane_69.IsChecked.Value;
                lane[6] = lane_70.IsChecked.Value;
                lane[7] = lane_71.IsChecked.Value;
                lane[8] = lane_72.IsChecked.Value;
                lane[9] = lane_73.IsChecked.Value;
                lane[10] = lane_74.IsChecked.Value;
                lane[11] = lane_75.IsChecked.Value;
                lane[12] = lane_76.IsChecked.Value;
                lane[13] = lane_77.IsChecked.Value;
                lane[14] = lane_78.IsChecked.Value;
                lane[15] = lane_79.IsChecked.Value;
                lane[16] = lane_80.IsChecked.Value;
                lane[17] = lane_81.IsChecked.Value;
                lane[18] = lane_82.IsChecked.Value;
                lane[19] = lane_83.IsChecked.Value;
                lane[20] = lane_84.IsChecked.Value;
                lane[21] = lane_85.IsChecked.Value;
                lane[22] = lane_86.IsChecked.Value;
                lane[23] = lane_87.IsChecked.Value;
                lane[24] = lane_88.IsChecked.Value;
                lane[25] = lane_89.IsChecked.Value;
                lane[26] = lane_90.IsChecked.Value;
                lane[27] = lane_91.IsChecked.Value;
                lane[28] = lane_92.IsChecked.Value;
                lane[29] = lane_93.IsChecked.Value;
                lane[30] = lane_94.IsChecked.Value;
                lane[31] = lane_95.IsChecked.Value;
                for (int i = 0; i < 8; i++)
                {
                    bitmask_8_1 |= (byte)(Convert.ToByte(lane[i]) << i);
                }
                for (int i = 0; i < 8; i++)
                {
                    bitmask_16_9 |= (byte)(Convert.ToByte(lane[i + 8]) << i);
                }
                for (int i = 0; i < 8; i++)
                {
                    bitmask_24_17 |= (byte)(Convert.ToByte(lane[i + 16]) << i);
                }
                for (int i = 0; i < 8; i++)
                {
                    bitmask_32_25 |= (byte)(Convert.ToByte(lane[i + 24]) << i);
                }

                bitmask = (UInt32)(bitmask_32_25 & 0x00ff) << 24;
                bitmask |= (UInt32)(bitmask_24_17 & 0x00ff) << 16;
                bitmask |= (UInt32)(bitmask_16_9 & 0x00ff) << 8;
                bitmask |= (UInt32)(bitmask_8_1 & 0x00ff);


                if (bitmask == 0)
                {
                    MessageBox.Show("Please select the corresponding data paths for Data Path PM", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                    return;
                }

            });
            if (!status)
            {
                return;
            }

            // Bit field sent to the module: bit 0 for frame error count, bit 1 for BER.
            dataPath_Laser = Convert.ToByte(fec);
            dataPath_Laser |= (byte)(Convert.ToByte(fec_ber) << 1);

            // The observable count (1 or 2) is kept separately from the bit field because only the
            // count scales the size.
            muliplier = Convert.ToByte(fec);
            muliplier += Convert.ToByte(fec_ber);

            for (int i = 0; i < 32; i++)
            {
                cdbRecordNum += Convert.ToByte(lane[i]);

            }


            // Example: one observable and 4 lanes give len = 1 * 6 * 4 = 24 with index 0, or 32
            // with index 1; any other index leaves len at 0.
            if (selected_item == 0x00)
            {
                len = muliplier * 6u * cdbRecordNum;


            }
            else if (selected_item == 0x01)
            {
                len = muliplier * 8u * cdbRecordNum;


            }
            // From here the monitor is paused and the tabs are disabled, so the failure branch
            // below restores both.
            PauseMonitor();
            worker.ReportProgress(0, string.Format("Processing"));
            Thread.Sleep(100);
            worker.ReportProgress(40, string.Format("Executing Data Path PM using EPL Command"));
            Thread.Sleep(100);
            this.Dispatcher.Invoke(() =>
            {
                tbc_tabControl.IsEnabled = false;
            });

            // EPL capacity is read from the module on each run, in 128-byte pages.
            byte pages = msaManager.GetEPLPages();
            Length = pages * 128u;
            // Rejects the request when the computed reply would not fit in the reported EPL pages.
            if (len > Length)
            {
                this.Dispatcher.Invoke(() =>
                {
                    tbc_tabControl.IsEnabled = true;
                    worker.ReportProgress(0, string.Format("Execution Failed"));
                    MessageBox.Show("Length exceeded.\nSize exceeded supported EPL pages", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                });
                ResumeMonitor();
                status = false;
            }
            if (!status)
            {
                return;
            }

            // Buffer of capacity plus two bytes, passed to DataPathRelatedEPL and later to the
            // grid.
            byte[] notUsed = new byte[Length + 2];
            msaManager.DataPathRelatedEPL((byte)selected_item, bitmask, dataPath_Laser, notUsed);
            byte[] CDBArray = new byte[10];
            int result = msaManager.GetCDBStatus(timeOutPMUser, ref CDBArray);
            this.Dispatcher.Invoke(() =>
            {
                tbc_tabControl.IsEnabled = true;
            });
            ResumeMonitor();
            List<KeyValuePair<string, int>> bitNames = new List<KeyValuePair<string, int>>();
            List<string> bitDescriptions = new List<string>();

            // Unlike the media-side handler, the rows span the full EPL capacity (Length), not the
            // computed len.
            for (int i = 0; i < Length; i++)
            {

                bitNames.Add(new KeyValuePair<string, int>("Record", i));
                bitDescriptions.Add("Module PM object of one PM parameter consists of 6 to 8 bytes.\n2 bytes – minimum value\n2 bytes – average(mean) value\n2 bytes – maximum value\n2 bytes – an optional current value\nThe sequence of PM records is the sequence of the observables");
            }
            this.Dispatcher.Invoke(() =>
            {
                // The grid is loaded whatever the CDB status result, with Length + 2 as the byte
                // count.
                data_grid_pm.StartCDBDataGridMonitorEPL((int)Length + 2, notUsed, bitNames, bitDescriptions);
            });
            if (result == 1)
            {
                worker.ReportProgress(100, string.Format("Success"));
            }
            else
            {

                worker.ReportProgress(0, string.Format("Execution Failed"));
            }

        }
        /// <summary>
        /// Starts worker_DoWork_dataPathLPL_Clear on a new background worker, with progress routed
        /// to the shared PM progress handler.
        /// </summary>
        private void Clear_Data_Path_LPL_Click(object sender, RoutedEventArgs e)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;
            worker.DoWork += new DoWorkEventHandler(worker_DoWork_dataPathLPL_Clear);
            worker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged_pm);
            worker.RunWorkerAsync();
        }

    }
}
