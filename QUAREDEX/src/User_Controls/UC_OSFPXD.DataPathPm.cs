/*
 * Runs performance-monitoring (PM) commands on background workers. Each button handler starts a
 * BackgroundWorker. Its DoWork method reads the choices from the UI through Dispatcher.Invoke and
 * checks them. It packs them into an observable-selector byte and, for data path requests, a
 * 32-bit lane mask, works out the expected reply length, then sends the command through
 * msaManager. A worker that passes its checks calls PauseMonitor, disables tbc_tabControl, sends
 * the command, reads the CDB status, re-enables the tab control and calls ResumeMonitor, then
 * hands the reply bytes to data_grid_pm. LPL requests are capped at 120 bytes, while EPL requests
 * are sized from msaManager.GetEPLPages at 128 bytes per page.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Threading;
using System.ComponentModel;

namespace QUAREDEX.User_Controls
{
    public partial class UC_OSFPXD : UserControl
    {
        /// <summary>
        /// Sends the Module PM command through the EPL path for the record type and observables
        /// chosen in the UI, then shows the reply in data_grid_pm. Combo index 0 becomes record
        /// type 0x80 and index 1 becomes 0x81; any other index is passed through unchanged. The
        /// method returns before any device call when no record type or no observable is selected.
        /// </summary>
        private void worker_DoWork_ModulePMEPL_Clear(object sender, DoWorkEventArgs e)
        {
            // sender is the worker built by the matching click handler, and it is needed for
            // ReportProgress; this body runs on the worker thread, not the UI thread.
            BackgroundWorker worker = sender as BackgroundWorker;
            // status is the shared failure flag. A Dispatcher.Invoke lambda may clear it, and
            // because Invoke blocks until the lambda finishes, the check right after each call
            // sees the new value.
            bool status = true;
            bool temp = false;
            bool vcc = false;
            bool aux1 = false;
            bool aux2 = false;
            bool aux3 = false;

            byte payload = 0;
            byte pm_select = 0;
            byte payload_len = 0;

            // -1 matches what ComboBox.SelectedIndex reports when nothing is selected, so the
            // check below catches an empty combo.
            int selected_item = -1;

            uint lengthEPL = 0;
            int lengthTemp = 0;
            // Controls belong to the UI thread, so the selection is read, and the error box shown,
            // inside Dispatcher.Invoke.
            Dispatcher.Invoke(() =>
            {
                selected_item = cb_module_pm.SelectedIndex;
                if (selected_item == -1)
                {
                    MessageBox.Show("Please select record type for Module PM ", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                }
            });
            if (status == false)
                return;

            Dispatcher.Invoke(() =>
            {
                // Each observable checkbox later becomes one bit of pm_select and adds one to
                // payload_len, in the order temperature, VCC, aux1, aux2, aux3.
                temp = module_temperature_module_pm.IsChecked.Value;
                vcc = vcc_module_pm.IsChecked.Value;
                aux1 = aux1_module_pm.IsChecked.Value;
                aux2 = aux2_module_pm.IsChecked.Value;
                aux3 = aux3_module_pm.IsChecked.Value;

                if (temp == false && vcc == false && aux1 == false && aux2 == false && aux3 == false)
                {
                    MessageBox.Show("Please select observables for Module PM", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                }
            });
            if (status == false)
                return;

            // Bit layout of pm_select: temperature is bit 0, VCC bit 1, aux1 bit 2, aux2 bit 3 and
            // aux3 bit 4. For example, temperature plus aux2 gives 0x01 | 0x08 = 0x09.
            pm_select = Convert.ToByte(temp);
            pm_select = (byte)(pm_select | (Convert.ToByte(vcc) << 1));
            pm_select = (byte)(pm_select | (Convert.ToByte(aux1) << 2));
            pm_select = (byte)(pm_select | (Convert.ToByte(aux2) << 3));
            pm_select = (byte)(pm_select | (Convert.ToByte(aux3) << 4));

            // payload_len counts the checked observables, which is 1 to 5 after the check above;
            // temperature plus aux2 gives 2.
            payload_len = Convert.ToByte(temp);
            payload_len += Convert.ToByte(vcc);
            payload_len += Convert.ToByte(aux1);
            payload_len += Convert.ToByte(aux2);
            payload_len += Convert.ToByte(aux3);

            // PauseMonitor comes before the length check here, so the failure branch below has to
            // call ResumeMonitor itself to keep pause and resume paired.
            PauseMonitor();

            if(selected_item == 0)
            {
                // Each observable returns three 16-bit values, which is 6 bytes. With 2
                // observables lengthTemp is 12, and with all five it is 30. The (byte) cast loses
                // nothing, since the largest product in either branch is 40.
                selected_item = 0x80;
                /* Record type */
                /* Min, Max, Avg*/
                /* Data (16bit) */
                /* 2 bytes – min value, 2 bytes – average(mean) value, 2 bytes – maximum value */
                lengthTemp = (byte)(3 * 2 * (int)payload_len);
            }
            else if(selected_item == 1)
            {
                // Record type 0x81 adds a current value, making 8 bytes per observable: 2
                // observables give 16 bytes and five give 40.
                selected_item = 0x81;
                /* Record type */
                /* Min, Max, Avg, Current */
                /* Data (16bit) */
                /* 2 bytes – minimum value, 2 bytes – average(mean) value, 2 bytes – maximum value and 2 bytes an optional current value */
                lengthTemp = (byte)(4 * 2 * (int)payload_len);
            }

            // The two reports move the progress display to 0 and then 40 with a status text; each
            // Sleep adds 100 ms on the worker thread before the command is sent.
            worker.ReportProgress(0, string.Format("Processing"));
            Thread.Sleep(100);
            worker.ReportProgress(40, string.Format("Executing Module PM using EPL Command"));
            Thread.Sleep(100);

            Dispatcher.Invoke(() =>
            {
                // Input to the tabs is blocked while the command runs; both the failure branch and
                // the normal path re-enable the control.
                tbc_tabControl.IsEnabled = false;
            });

            // The read buffer spans every EPL page at 128 bytes plus 2 extra bytes, so 4 pages
            // give 514 bytes. It is sized from the page count, not from lengthTemp.
            uint eplPages = msaManager.GetEPLPages();
            byte[] eplReadBuffer = new byte[(eplPages * 128) + 2];

            lengthEPL = Convert.ToUInt32(lengthTemp);
            // Rejects a reply that would not fit the buffer. With one or more pages the limit is
            // at least 130 bytes, which is above the 40-byte maximum computed here.
            if (lengthEPL > (eplPages * 128) + 2 )
            {
                Dispatcher.Invoke(() =>
                {
                    // Runs on the UI thread: it restores the tab control, resets the progress with
                    // a failure text and shows the error. Clearing status makes the method return
                    // after ResumeMonitor.
                    tbc_tabControl.IsEnabled = true;
                    worker.ReportProgress(0, string.Format("Execution Failed"));
                    MessageBox.Show("Length exceeded.\nSize exceeded supported EPL pages", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                });
                // Balances the PauseMonitor call made before the length check.
                ResumeMonitor();
            }

            if (status == false)
                return;

            // The record type byte is 0x80 or 0x81 after the mapping above. eplReadBuffer is
            // passed in and later handed to the grid, so the grid shows whatever this call leaves
            // in it.
            msaManager.ModulePMUsingEPL((byte)selected_item, pm_select, eplReadBuffer);
            byte[] CDBArray = new byte[10];
            // GetCDBStatus is given timeOutPMUser and a 10-byte CDBArray. Its int result decides
            // the final report: 1 means Success, and any other value means Execution Failed.
            int cdbstatus = msaManager.GetCDBStatus(timeOutPMUser, ref CDBArray);
            Dispatcher.Invoke(() =>
            {
                // The tab control is re-enabled whatever the command's outcome.
                tbc_tabControl.IsEnabled = true;
            });

            // Monitoring resumes before the grid is built, regardless of cdbstatus.
            ResumeMonitor();

            // Builds one grid column per expected reply byte, each keyed "Record" with its byte
            // index and all sharing the same tooltip. A 12-byte reply gives columns 0 to 11.
            List<KeyValuePair<string, int>> columns = new List<KeyValuePair<string, int>>();
            List<string> tipText = new List<string>();
            for (int i = 0; i < lengthEPL; i++)
            {
                columns.Add(new KeyValuePair<string, int>("Record", i));
                tipText.Add("Module PM object of one PM parameter consists of 6 to 8 bytes."
                  + "\n2 bytes – minimum value"
                  + "\n2 bytes – average(mean) value"
                  + "\n2 bytes – maximum value"
                  + "\n2 bytes – an optional current value"
                  + "\nThe sequence of PM records is the sequence of the observables");
            }

            Dispatcher.Invoke(() =>
            {
                // The grid gets lengthEPL + 2 as its length, in line with the 2 extra bytes on the
                // buffer; 12 data bytes give 14. The grid is filled even when cdbstatus reports
                // failure.
                data_grid_pm.StartCDBDataGridMonitorEPL((int)lengthEPL + 2, eplReadBuffer, columns, tipText);
            });

            // Only a status of 1 counts as success. The progress goes to 100 on success and back
            // to 0 otherwise.
            if (cdbstatus == 1)
            {
                worker.ReportProgress(100, string.Format("Success"));
            }
            else
            {
                worker.ReportProgress(0, string.Format("Execution Failed"));
            }
        }

        /* PM - Data Path related */

        private void refresh_data_path_lpl_Click(object sender, RoutedEventArgs e)
        {
            // WorkerReportsProgress must be true, or each ReportProgress call in the DoWork method
            // throws InvalidOperationException. ProgressChanged is raised on the thread that
            // called RunWorkerAsync, here the UI thread, so worker_ProgressChanged_pm can touch
            // controls.
            BackgroundWorker worker = new BackgroundWorker { WorkerReportsProgress = true };
            worker.DoWork += worker_DoWork_dataPathLPL_Refresh;
            worker.ProgressChanged += worker_ProgressChanged_pm;
            worker.RunWorkerAsync();
        }
        /// <summary>
        /// Requests data path PM records through the LPL path. It reads the record type index, the
        /// two observables and up to 32 lanes, checks that the reply fits in 120 bytes, then calls
        /// DataPathRelatedLPL and shows its reply. The combo index 0 or 1 reaches the device call
        /// as it is.
        /// </summary>
        private void worker_DoWork_dataPathLPL_Refresh(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            bool fec = false;
            bool fec_ber = false;
            // 122 is kept when the record type index is neither 0 nor 1. It exceeds the 120-byte
            // cap, so such an index ends at the length message.
            uint lengthLPL = 122;
            bool status = true;

            int selected_item = -1;
            uint lane_bitmask = 0;
            byte pm_select = 0;
            byte payload_len = 0;
            byte payload_count = 0;

            byte bitmask_8_1 = 0;
            byte bitmask_16_9 = 0;
            byte bitmask_24_17 = 0;
            byte bitmask_32_25 = 0;

            // lane[i] is filled from checkbox lane_(64+i), so lane[0] is lane_64 and lane[31] is
            // lane_95.
            bool[] lane = new bool[32];
            for (int i = 0; i < 32; i++)
                lane[i] = false;

            Dispatcher.Invoke(() =>
            {
                selected_item = cb_datapath_side.SelectedIndex;
                if (selected_item == -1)
                {
                    MessageBox.Show("Please select record type for Data Path PM ", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                }
            });
            if (status == false)
                return;

            Dispatcher.Invoke(() =>
            {
                // frame_error_count becomes bit 0 of pm_select and media_side_ber becomes bit 1.
                fec = frame_error_count.IsChecked.Value;
                fec_ber = media_side_ber.IsChecked.Value;

                if (fec == false && fec_ber == false)
                {
                    MessageBox.Show("Please select observables for Data Path PM", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                }
            });
            if (status == false)
                return;

            // All 32 lane checkboxes are read and packed in a single UI-thread call, so the mask
            // and its empty check come from one snapshot.
            Dispatcher.Invoke(() =>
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

                // Each group of 8 lanes forms one byte, with lane i+8k at bit i of byte k. If
                // lanes 0 and 9 are checked, bitmask_8_1 is 0x01 and bitmask_16_9 is 0x02.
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
                // The bytes are placed high to low, so lane i ends at bit i of lane_bitmask; the
                // example above gives 0x00000201. The & 0xFF masks leave each byte unchanged.
                lane_bitmask = ((uint)(bitmask_32_25 & 0xFF) << 24);
                lane_bitmask |= ((uint)(bitmask_24_17 & 0xFF) << 16);
                lane_bitmask |= ((uint)(bitmask_16_9 & 0xFF) << 8);
                lane_bitmask |= ((uint)(bitmask_8_1 & 0xFF));

                // An all-zero mask means no lane was chosen, and the request is refused before any
                // device call.
                if (lane_bitmask == 0)
                {
                    MessageBox.Show("Please select the corresponding data paths for Data Path PM", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                }
            });
            if (status == false)
                return;

            // With both observables checked, pm_select is 0x03 and payload_len is 2.
            pm_select = Convert.ToByte(fec);
            pm_select = (byte)(pm_select | (Convert.ToByte(fec_ber) << 1));

            payload_len = Convert.ToByte(fec);
            payload_len += Convert.ToByte(fec_ber);

            // payload_count is the number of checked lanes, 1 to 32, which fits in a byte.
            for (int i = 0; i < 32; i++)
                payload_count += Convert.ToByte(lane[i]);

            // The reply length is observables × values per record × 2 bytes × lanes. On record
            // type 0 (min, avg, max), both observables on 3 lanes give 2×3×2×3 = 36 bytes; on type
            // 1 the same choice gives 2×4×2×3 = 48.
            if (selected_item == 0)
            {
                /* Record type */
                /* Lane */
                /* Observable */
                /* Min, Avg, Max */
                /* Data (16bit) */
                /* 2 bytes – min value, 2 bytes – average(mean) value, 2 bytes – maximum value */
                lengthLPL = (uint)(payload_len * 3 * 2 * payload_count);
            }
            else if (selected_item == 1)
            {
                /* Record type */
                /* Lane */
                /* Observable */
                /* Min, Avg, Max, Current */
                /* Data (16bit) */
                /* 2 bytes – minimum value, 2 bytes – average(mean) value, 2 bytes – maximum value and 2 bytes an optional current value */
                lengthLPL = (uint)(payload_len * 4 * 2 * payload_count);
            }

            // LPL replies are capped at 120 bytes. On record type 1, both observables use 16 bytes
            // per lane, so 7 lanes (112 bytes) pass and 8 lanes (128) are refused; with one
            // observable, 15 lanes fit exactly.
            if (lengthLPL > 120)
            {
                Dispatcher.Invoke(() =>
                {
                    MessageBox.Show("Length exceeded.\nCannot perform operation in LPL", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                });
            }

            if (status == false)
                return;

            // Here PauseMonitor comes after all checks, so the early returns above leave
            // monitoring untouched and need no ResumeMonitor.
            PauseMonitor();

            worker.ReportProgress(0, string.Format("Processing"));
            Thread.Sleep(100);
            worker.ReportProgress(40, string.Format("Executing Data Path PM using LPL Command"));
            Thread.Sleep(100);

            Dispatcher.Invoke(() =>
            {
                tbc_tabControl.IsEnabled = false;
            });

            // The device call gets the raw combo index, the 32-bit lane mask and the observable
            // bits. Its returned array goes to the grid as it is.
            byte[] lplReply = msaManager.DataPathRelatedLPL((byte)selected_item, lane_bitmask, pm_select);
            byte[] CDBArray = new byte[10];
            // As in the other workers, only a GetCDBStatus result of 1 becomes Success.
            int cdbstatus = msaManager.GetCDBStatus(timeOutPMUser, ref CDBArray);

            Dispatcher.Invoke(() =>
            {
                tbc_tabControl.IsEnabled = true;
            });

            ResumeMonitor();

            List<KeyValuePair<string, int>> columns = new List<KeyValuePair<string, int>>();
            List<string> tipText = new List<string>();
            // Builds one column per expected reply byte, so a 36-byte reply gives columns 0 to 35,
            // each with the same tooltip.
            for (int i = 0; i < lengthLPL; i++)
            {
                columns.Add(new KeyValuePair<string, int>("Record", i));
                tipText.Add("Module PM object of one PM parameter consists of 6 to 8 bytes."
                  + "\n2 bytes – minimum value"
                  + "\n2 bytes – average(mean) value"
                  + "\n2 bytes – maximum value"
                  + "\n2 bytes – an optional current value"
                  + "\nThe sequence of PM records is the sequence of the observables");
            }

            Dispatcher.Invoke(() =>
            {
                // The non-EPL grid method receives lengthLPL + 2, which is 38 for a 36-byte reply.
                data_grid_pm.StartCDBDataGridMonitor((int)lengthLPL + 2, lplReply, columns, tipText);
            });

            if (cdbstatus == 1)
            {
                worker.ReportProgress(100, string.Format("Success"));
            }
            else
            {
                worker.ReportProgress(0, string.Format("Execution Failed"));
            }
        }

        private void clear_data_path_lpl_Click(object sender, RoutedEventArgs e)
        {
            // Same wiring as the LPL refresh button, but bound to the clear worker; both share
            // worker_ProgressChanged_pm.
            BackgroundWorker worker = new BackgroundWorker { WorkerReportsProgress = true };
            worker.DoWork += worker_DoWork_dataPathLPL_Clear;
            worker.ProgressChanged += worker_ProgressChanged_pm;
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Uses the same checks, packing and 120-byte cap as worker_DoWork_dataPathLPL_Refresh. It
        /// differs in that index 0 becomes 0x80 and index 1 becomes 0x81 before DataPathRelatedLPL
        /// is called.
        /// </summary>
        private void worker_DoWork_dataPathLPL_Clear(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            bool fec = false;
            bool fec_ber = false;
            // As in the refresh worker, 122 is kept for an index other than 0 or 1 and trips the
            // 120-byte check.
            uint lengthLPL = 122;
            bool status = true;

            int selected_item = -1;
            uint lane_bitmask = 0;
            byte pm_select = 0;
            byte payload_len = 0;
            byte payload_count = 0;

            byte bitmask_8_1 = 0;
            byte bitmask_16_9 = 0;
            byte bitmask_24_17 = 0;
            byte bitmask_32_25 = 0;

            bool[] lane = new bool[32];
            for (int i = 0; i < 32; i++)
                lane[i] = false;

            Dispatcher.Invoke(() =>
            {
                selected_item = cb_datapath_side.SelectedIndex;
                if (selected_item == -1)
                {
                    MessageBox.Show("Please select record type for Data Path PM ", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                }
            });
            if (status == false)
                return;

            Dispatcher.Invoke(() =>
            {
                fec = frame_error_count.IsChecked.Value;
                fec_ber = media_side_ber.IsChecked.Value;

                if (fec == false && fec_ber == false)
                {
                    MessageBox.Show("Please select observables for Data Path PM", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                }
            });
            if (status == false)
                return;

            // The lane snapshot and mask packing match the LPL refresh worker, with lane i at bit
            // i of lane_bitmask.
            Dispatcher.Invoke(() =>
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
                lane_bitmask = ((uint)(bitmask_32_25 & 0xFF) << 24);
                lane_bitmask |= ((uint)(bitmask_24_17 & 0xFF) << 16);
                lane_bitmask |= ((uint)(bitmask_16_9 & 0xFF) << 8);
                lane_bitmask |= ((uint)(bitmask_8_1 & 0xFF));

                if (lane_bitmask == 0)
                {
                    MessageBox.Show("Please select the corresponding data paths for Data Path PM", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                }
            });
            if (status == false)
                return;

            // pm_select and payload_len follow the same two-bit rule: fec only gives 0x01 and 1,
            // both give 0x03 and 2.
            pm_select = Convert.ToByte(fec);
            pm_select = (byte)(pm_select | (Convert.ToByte(fec_ber) << 1));

            payload_len = Convert.ToByte(fec);
            payload_len += Convert.ToByte(fec_ber);

            for (int i = 0; i < 32; i++)
                payload_count += Convert.ToByte(lane[i]);

            if (selected_item == 0)
            {
                // The mapped code 0x80 is what reaches the device, and the length uses the
                // three-value rule: one observable on 4 lanes gives 1×3×2×4 = 24 bytes.
                selected_item = 0x80;
                /* Record type */
                /* Lane */
                /* Observable */
                /* Min, Avg, Max */
                /* Data (16bit) */
                /* 2 bytes – min value, 2 bytes – average(mean) value, 2 bytes – maximum value */
                lengthLPL = (uint)(payload_len * 3 * 2 * payload_count);
            }
            else if (selected_item == 1)
            {
                // 0x81 adds the current value, so one observable on 4 lanes gives 1×4×2×4 = 32
                // bytes.
                selected_item = 0x81;
                /* Record type */
                /* Lane */
                /* Observable */
                /* Min, Avg, Max, Current */
                /* Data (16bit) */
                /* 2 bytes – minimum value, 2 bytes – average(mean) value, 2 bytes – maximum value and 2 bytes an optional current value */
                lengthLPL = (uint)(payload_len * 4 * 2 * payload_count);
            }

            // The cap is checked after the mapping and is the same 120 bytes for both record
            // codes.
            if (lengthLPL > 120)
            {
                Dispatcher.Invoke(() =>
                {
                    MessageBox.Show("Length exceeded.\nCannot perform operation in LPL", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                });
            }

            if (status == false)
                return;

            // As in the refresh worker, the pause starts only after every check has passed.
            PauseMonitor();

            worker.ReportProgress(0, string.Format("Processing"));
            Thread.Sleep(100);
            worker.ReportProgress(40, string.Format("Executing Data Path PM using LPL Command"));
            Thread.Sleep(100);

            Dispatcher.Invoke(() =>
            {
                tbc_tabControl.IsEnabled = false;
            });

            // (byte) keeps 0x80 and 0x81 intact, since both fit in one byte.
            byte[] lplReply = msaManager.DataPathRelatedLPL((byte)selected_item, lane_bitmask, pm_select);
            byte[] CDBArray = new byte[10];
            int cdbstatus = msaManager.GetCDBStatus(timeOutPMUser, ref CDBArray);

            Dispatcher.Invoke(() =>
            {
                tbc_tabControl.IsEnabled = true;
            });

            // Monitoring resumes whatever cdbstatus reports.
            ResumeMonitor();

            List<KeyValuePair<string, int>> columns = new List<KeyValuePair<string, int>>();
            List<string> tipText = new List<string>();
            for (int i = 0; i < lengthLPL; i++)
            {
                columns.Add(new KeyValuePair<string, int>("Record", i));
                tipText.Add("Module PM object of one PM parameter consists of 6 to 8 bytes."
                  + "\n2 bytes – minimum value"
                  + "\n2 bytes – average(mean) value"
                  + "\n2 bytes – maximum value"
                  + "\n2 bytes – an optional current value"
                  + "\nThe sequence of PM records is the sequence of the observables");
            }

            Dispatcher.Invoke(() =>
            {
                data_grid_pm.StartCDBDataGridMonitor((int)lengthLPL + 2, lplReply, columns, tipText);
            });

            // The final progress text depends only on the CDB status, not on the reply contents.
            if (cdbstatus == 1)
            {
                worker.ReportProgress(100, string.Format("Success"));
            }
            else
            {
                worker.ReportProgress(0, string.Format("Execution Failed"));
            }
        }

        /// <summary>
        /// Starts a fresh worker bound to the EPL data path refresh; progress reporting must be
        /// enabled for its ReportProgress calls.
        /// </summary>
        private void refresh_data_path_epl_Click(object sender, RoutedEventArgs e)
        {
            BackgroundWorker worker = new BackgroundWorker { WorkerReportsProgress = true };
            worker.DoWork += worker_DoWork_dataPathEPL_Refresh;
            worker.ProgressChanged += worker_ProgressChanged_pm;
            worker.RunWorkerAsync();
        }
        /// <summary>
        /// Requests data path PM records through the EPL path. It checks and packs the input like
        /// the LPL workers, but the size limit comes from the page count reported by msaManager,
        /// and both the buffer and the grid span the whole EPL space. The record type index is
        /// passed unmapped.
        /// </summary>
        private void worker_DoWork_dataPathEPL_Refresh(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            bool fec = false;
            bool fec_ber = false;
            // lengthEPL holds the EPL capacity (pages × 128) and data_length the expected reply
            // size; the two are compared, not mixed.
            uint lengthEPL = 0;
            // data_length stays 0 when the index is neither 0 nor 1, so that case passes the
            // capacity check.
            uint data_length = 0;
            bool status = true;

            int selected_item = -1;
            uint lane_bitmask = 0;
            byte pm_select = 0;
            byte payload_len = 0;
            byte payload_count = 0;

            byte bitmask_8_1 = 0;
            byte bitmask_16_9 = 0;
            byte bitmask_24_17 = 0;
            byte bitmask_32_25 = 0;
            uint eplPages = 0;

            bool[] lane = new bool[32];
            for (int i = 0; i < 32; i++)
                lane[i] = false;

            Dispatcher.Invoke(() =>
            {
                selected_item = cb_datapath_side.SelectedIndex;
                if (selected_item == -1)
                {
                    MessageBox.Show("Please select record type for Data Path PM ", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                }
            });
            if (status == false)
                return;

            Dispatcher.Invoke(() =>
            {
                fec = frame_error_count.IsChecked.Value;
                fec_ber = media_side_ber.IsChecked.Value;

                if (fec == false && fec_ber == false)
                {
                    MessageBox.Show("Please select observables for Data Path PM", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                }
            });
            if (status == false)
                return;

            Dispatcher.Invoke(() =>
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
                lane_bitmask = ((uint)(bitmask_32_25 & 0xFF) << 24);
                lane_bitmask |= ((uint)(bitmask_24_17 & 0xFF) << 16);
                lane_bitmask |= ((uint)(bitmask_16_9 & 0xFF) << 8);
                lane_bitmask |= ((uint)(bitmask_8_1 & 0xFF));

                if (lane_bitmask == 0)
                {
                    MessageBox.Show("Please select the corresponding data paths for Data Path PM", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                }
            });
            if (status == false)
                return;

            pm_select = Convert.ToByte(fec);
            pm_select = (byte)(pm_select | (Convert.ToByte(fec_ber) << 1));

            payload_len = Convert.ToByte(fec);
            payload_len += Convert.ToByte(fec_ber);

            for (int i = 0; i < 32; i++)
                payload_count += Convert.ToByte(lane[i]);

            // The length rule matches the LPL workers: 6 bytes (type 0) or 8 bytes (type 1) per
            // observable per lane. All 32 lanes with both observables on type 1 give 2×8×32 = 512
            // bytes, which needs 4 pages.
            if (selected_item == 0)
            {
                /* Record type */
                /* Lane */
                /* Observable */
                /* Min, Avg, Max */
                /* Data (16bit) */
                /* 2 bytes – min value, 2 bytes – average(mean) value, 2 bytes – maximum value */
                data_length = (uint)(payload_len * 3 * 2 * payload_count);
            }
            else if (selected_item == 1)
            {
                /* Record type */
                /* Lane */
                /* Observable */
                /* Min, Avg, Max, Current */
                /* Data (16bit) */
                /* 2 bytes – minimum value, 2 bytes – average(mean) value, 2 bytes – maximum value and 2 bytes an optional current value */
                data_length = (uint)(payload_len * 4 * 2 * payload_count);
            }


            // PauseMonitor comes before the page query, so the capacity failure branch below calls
            // ResumeMonitor before returning.
            PauseMonitor();

            worker.ReportProgress(0, string.Format("Processing"));
            Thread.Sleep(100);
            worker.ReportProgress(40, string.Format("Executing Data Path PM using EPL Command"));
            Thread.Sleep(100);

            Dispatcher.Invoke(() =>
            {
                tbc_tabControl.IsEnabled = false;
            });

            // Capacity is 128 bytes per page, so 4 pages give 512. Unlike the Module PM worker,
            // the 2 extra bytes are not part of this limit.
            eplPages = msaManager.GetEPLPages();
            lengthEPL = eplPages * 128;

            // A data_length equal to the capacity passes: 512 bytes on 4 pages is allowed, but 513
            // is not.
            if (data_length > lengthEPL)
            {
                Dispatcher.Invoke(() =>
                {
                    tbc_tabControl.IsEnabled = true;
                    worker.ReportProgress(0, string.Format("Execution Failed"));
                    MessageBox.Show("Length exceeded.\nSize exceeded supported EPL pages", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                });
                ResumeMonitor();
            }

            if (status == false)
                return;

            // The buffer covers the full capacity plus 2 bytes, whatever data_length is; 4 pages
            // give 514 bytes.
            byte[] sff8024epl = new byte[lengthEPL + 2];
            msaManager.DataPathRelatedEPL((byte)selected_item, lane_bitmask, pm_select, sff8024epl);
            byte[] CDBArray = new byte[10];
            // Only a result of 1 is reported as Success below.
            int cdbstatus = msaManager.GetCDBStatus(timeOutPMUser, ref CDBArray);

            Dispatcher.Invoke(() =>
            {
                tbc_tabControl.IsEnabled = true;
            });

            ResumeMonitor();

            List<KeyValuePair<string, int>> columns = new List<KeyValuePair<string, int>>();
            List<string> tipText = new List<string>();
            // Columns span the whole EPL capacity rather than data_length, so 4 pages give 512
            // columns even when the request expects 24 bytes.
            for (int i = 0; i < lengthEPL; i++)
            {
                columns.Add(new KeyValuePair<string, int>("Record", i));
                tipText.Add("Module PM object of one PM parameter consists of 6 to 8 bytes."
                  + "\n2 bytes – minimum value"
                  + "\n2 bytes – average(mean) value"
                  + "\n2 bytes – maximum value"
                  + "\n2 bytes – an optional current value"
                  + "\nThe sequence of PM records is the sequence of the observables");
            }

            Dispatcher.Invoke(() =>
            {
                // The EPL grid method receives lengthEPL + 2 with the full buffer, which is 514
                // for 4 pages.
                data_grid_pm.StartCDBDataGridMonitorEPL((int)lengthEPL + 2, sff8024epl, columns, tipText);
            });

            if (cdbstatus == 1)
            {
                // Success sets the progress to 100, while failure resets it to 0 with the failure
                // text.
                worker.ReportProgress(100, string.Format("Success"));
            }
            else
            {
                worker.ReportProgress(0, string.Format("Execution Failed"));
            }
        }

        private void clear_data_path_epl_Click(object sender, RoutedEventArgs e)
        {
            // Wires the button to worker_DoWork_dataPathEPL_Clear with the shared progress
            // handler. WorkerReportsProgress is set as in the other handlers, so ReportProgress
            // calls from that DoWork method are allowed.
            BackgroundWorker worker = new BackgroundWorker { WorkerReportsProgress = true };
            worker.DoWork += worker_DoWork_dataPathEPL_Clear;
            worker.ProgressChanged += worker_ProgressChanged_pm;
            worker.RunWorkerAsync();
        }
    }
}
