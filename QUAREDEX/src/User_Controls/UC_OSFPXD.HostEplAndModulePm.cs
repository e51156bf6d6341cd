/*
 * Runs the performance-monitoring (PM) reads and clears for host lanes and for the module, each
 * off the UI thread. Each click handler starts a BackgroundWorker whose DoWork method follows the
 * same steps. It reads the record-type combo box and the observable and lane checkboxes through
 * the Dispatcher, and stops with a message box at the first missing choice. It packs the choices
 * into bit masks, works out the expected reply length, pauses the monitor and disables the tab
 * control. It then sends the EPL or LPL command through msaManager and polls the CDB status.
 * Finally it restores the UI, fills data_grid_pm with the reply bytes and reports success only
 * when the status equals 1.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Threading;

namespace QUAREDEX.User_Controls
{
    /// <summary>
    /// Interaction logic for UC_OSFPXD.xaml
    /// </summary>
    public partial class UC_OSFPXD : UserControl
    {
        /// <summary>
        /// Reads host-side lane PM records over EPL. It validates the inputs, builds a 32-bit lane
        /// mask and a three-bit observable mask, and rejects replies longer than the EPL capacity.
        /// It then sends the request with the record type as the raw combo index (0 or 1) and shows
        /// the returned buffer in the grid.
        /// </summary>
        private void worker_DoWork_PMHostSideEPL_Refresh(object sender, DoWorkEventArgs e)
        {
            // The worker is used only for ReportProgress, so the DoWork handler must run on a
            // BackgroundWorker with WorkerReportsProgress set, as the click handlers do.
            BackgroundWorker worker = sender as BackgroundWorker;
            // These flags start false and are set only inside Dispatcher.Invoke, since WPF
            // controls may be read only on the UI thread.
            bool lane_snr = false;
            bool pam4_ltp = false;
            bool ber = false;

            byte bitmask_32_25 = 0;
            byte bitmask_24_17 = 0;
            byte bitmask_16_9 = 0;
            byte bitmask_8_1 = 0;
            // One entry per checkbox lane_0 to lane_31; entry i becomes bit i of the final lane
            // mask.
            bool[] lane = new bool[32];
            for (int i = 0; i < 32; i++)
                lane[i] = false;
            // status carries validation results out of the Dispatcher lambdas; Dispatcher.Invoke
            // is synchronous, so the value is settled by the time the following check reads it.
            bool status = true;
            // -1 is also what SelectedIndex returns when nothing is chosen, so the same value
            // serves as the "no record type" test.
            int selected_item = -1;

            uint bitmask = 0;

            // Each check runs in its own Invoke and returns before the next one, so the user sees
            // only the first missing input; the monitor has not been paused yet, so these early
            // returns need no ResumeMonitor.
            this.Dispatcher.Invoke(() =>
            {
                selected_item = cb_host_side.SelectedIndex;
                if (selected_item == -1)
                {
                    MessageBox.Show("Please select record type for Host Lane ", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                }
            });

            if (!status)
                return;

            this.Dispatcher.Invoke(() =>
            {
                // The cast to bool assumes each checkbox is either checked or unchecked; a null
                // IsChecked would make the unboxing throw.
                lane_snr = (bool)host_lane_snr.IsChecked;
                pam4_ltp = (bool)host_pam4_ltp.IsChecked;
                ber = (bool)host_ber.IsChecked;
                // At least one observable is required; with none the observable mask would be zero
                // and the expected length zero.
                if ((!lane_snr) && (!pam4_ltp) && (!ber))
                {
                    MessageBox.Show("Please select observables for Host Lane", "Error", MessageBoxButton.OK, MessageBoxImage.Error); status = false;
                }
            });

            if (!status)
                return;

            this.Dispatcher.Invoke(() =>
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

                // The four loops put lanes 0–7, 8–15, 16–23 and 24–31 into one byte each, with the
                // lowest lane index in bit 0 of its byte.
                for (int i = 0; i < 8; i++) //LSB
                {
                    bitmask_8_1 = (byte)(bitmask_8_1 | (Convert.ToByte(lane[i]) << i));
                }
                for (int i = 0; i < 8; i++) //Mid LSB
                {
                    bitmask_16_9 = (byte)(bitmask_16_9 | (Convert.ToByte(lane[(i + 8)]) << i));
                }
                for (int i = 0; i < 8; i++) //Mid MSB
                {
                    bitmask_24_17 = (byte)(bitmask_24_17 | (Convert.ToByte(lane[(i + 16)]) << i));
                }

                for (int i = 0; i < 8; i++) //MSB
                {
                    bitmask_32_25 = (byte)(bitmask_32_25 | (Convert.ToByte(lane[(i + 24)]) << i));
                }


                // The four bytes are joined with bitmask_32_25 in bits 24–31 down to bitmask_8_1
                // in bits 0–7. Example: lanes 0 and 9 checked give bitmask_8_1 = 0x01 and
                // bitmask_16_9 = 0x02, so bitmask = 0x00000201.
                bitmask = (uint)((bitmask_32_25 & 255) << 24);
                bitmask = (uint)(bitmask | (bitmask_24_17 & 255) << 16);
                bitmask = (uint)(bitmask | (bitmask_16_9 & 255) << 8);
                bitmask = (uint)(bitmask | (bitmask_8_1 & 255));


                // A zero mask means that no lane checkbox is checked.
                if (bitmask == 0)
                {
                    MessageBox.Show("Please select the corresponding lanes for Host Lane", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                }
            });

            if (!status)
                return;

            // Observable selection mask: lane SNR is bit 0, PAM4 LTP is bit 1 and BER is bit 2, so
            // SNR plus BER gives 0b101 = 5.
            byte pg_sel_msb_lsb_mask = 0;
            pg_sel_msb_lsb_mask = Convert.ToByte(lane_snr);   //1 bit i.e. B0
            pg_sel_msb_lsb_mask = (byte)(pg_sel_msb_lsb_mask | ((Convert.ToByte(pam4_ltp)) << 1));
            pg_sel_msb_lsb_mask = (byte)(pg_sel_msb_lsb_mask | ((Convert.ToByte(ber)) << 2));

            // This is a count of the chosen observables (1 to 3), not a mask; it is used only to
            // size the expected reply.
            byte observables = Convert.ToByte(lane_snr);   //1 bit i.e. B0

            observables += Convert.ToByte(pam4_ltp);

            observables += Convert.ToByte(ber);

            // At most 32 lanes can be checked, so the byte counter cannot overflow.
            byte total_lanes = 0;
            for (int i = 0; i < 32; i++)
            {
                total_lanes += Convert.ToByte(lane[i]);
            }

            // The expected byte count is observables × record size × lanes, where record type 0
            // uses 6 bytes and type 1 uses 8. Example: 2 observables, type 1 and 2 lanes give 2 ×
            // 8 × 2 = 32. Any other index leaves len at 0.
            uint len = 0;
            if (selected_item == 0)
            {
                len = (uint)((observables) * 6 * total_lanes);
            }
            else if (selected_item == 1)
            {
                len = (uint)((observables) * 8 * total_lanes);
            }
            // From here on the monitor is paused, and every exit path below calls ResumeMonitor
            // before returning.
            PauseMonitor();
            // The short sleeps give each progress message time to be shown before the blocking
            // device calls start.
            worker.ReportProgress(0, String.Format("Processing"));
            Thread.Sleep(100);
            worker.ReportProgress(40, String.Format("Executing PM Host Side using EPL Command"));
            Thread.Sleep(100);

            this.Dispatcher.Invoke(() =>
            {
                // The tab control stays disabled while the device exchange runs, so no other
                // command can be started from the UI in the meantime.
                tbc_tabControl.IsEnabled = false;
            });
            // The capacity is the EPL page count times 128 bytes. A reply longer than that cannot
            // fit, so the request is rejected before anything is sent. Example: 2 pages allow 256
            // bytes.
            uint csize = (msaManager.GetEPLPages()) * 128u;
            if (len > csize)
            {
                this.Dispatcher.Invoke(() =>
                {
                    tbc_tabControl.IsEnabled = true;
                    worker.ReportProgress(0, String.Format("Execution Failed"));
                    MessageBox.Show("Length exceeded.\nSize exceeded supported EPL pages", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                });
            }

            // The length failure re-enables the tab control in the lambda above, so only the
            // monitor needs restoring here.
            if (!status)
            {
                ResumeMonitor();
                return;
            }

            // The buffer is two bytes longer than the page capacity; since len ≤ csize, it always
            // holds the len + 2 bytes later passed to the grid.
            byte[] dataArray = new byte[csize+2];

            // The record type is sent as the raw combo index 0 or 1, while the clear path sends
            // 128 or 129. The reply is written into dataArray.
            msaManager.PMHostSideLaneEPL((byte)selected_item, bitmask, pg_sel_msb_lsb_mask, dataArray);
            // CDBArray only receives the status bytes from the poll and is not read again in this
            // method.
            byte[] CDBArray = new byte[10];
            // cs == 1 is treated as success further down. Any other value reports failure, but the
            // grid is still filled from dataArray either way.
            int cs = msaManager.GetCDBStatus(timeOutPMUser, ref CDBArray);
            // The tab control and monitor are restored right after the poll, before the grid is
            // filled, whatever value cs holds.
            this.Dispatcher.Invoke(() =>
            {
                tbc_tabControl.IsEnabled = true;
            });
            ResumeMonitor();


            // One grid row is built per expected byte, numbered 0 to len − 1, and every row gets
            // the same description text.
            List<KeyValuePair<string, int>> Records1 = new List<KeyValuePair<string, int>>();
            List<string> RecordDescriptions = new List<string>();
            for (int i = 0; i < (len); i++)
            {
                Records1.Add(new KeyValuePair<string, int>("Record", i));
                RecordDescriptions.Add("PM Module PM object of one PM parameter consists of 6 to 8 bytes.");
            }
            this.Dispatcher.Invoke(() =>
            {
                // The grid is given len + 2 bytes; dataArray is long enough for that because of
                // the length check above.
                data_grid_pm.StartCDBDataGridMonitorEPL((int)len + 2, dataArray, Records1, RecordDescriptions);
            });

            // Progress reaches 100 only for status 1; any other status drops it back to 0 with a
            // failure message.
            if (cs == 1)
            { 
                worker.ReportProgress(100, String.Format("Success"));
            }
            else
            { 
                worker.ReportProgress(0, String.Format("Execution Failed"));
            }
        }

        /// <summary>
        /// Runs the host-side EPL clear on a new BackgroundWorker so the UI stays responsive.
        /// Because the worker is created on the UI thread, its ProgressChanged handler
        /// worker_ProgressChanged_pm runs there too.
        /// </summary>
        private void clear_host_side_epl_Click(object sender, RoutedEventArgs e)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;
            worker.DoWork += worker_DoWork_PMHostSideEPL_Clear;
            worker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged_pm);
            worker.RunWorkerAsync();
        }
        /// <summary>
        /// Does the same validation, mask packing and capacity check as the host-side EPL read. The
        /// difference is that the record type sent to the device is 128 or 129 instead of 0 or 1.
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
            bool[] lane = new bool[32];
            for (int i = 0; i < 32; i++)
                lane[i] = false;
            bool status = true;
            int selected_item = -1;
            uint bitmask = 0;
            // As in the read path, each Invoke finishes before the status check that follows it,
            // so the early returns happen before the monitor is paused.
            this.Dispatcher.Invoke(() =>
            {
                selected_item = cb_host_side.SelectedIndex;
                if (selected_item == -1)
                {
                    MessageBox.Show("Please select record type for Host Lane ", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                }
            });

            if (!status)
                return;

            this.Dispatcher.Invoke(() =>
            {
                lane_snr = (bool)host_lane_snr.IsChecked;
                pam4_ltp = (bool)host_pam4_ltp.IsChecked;
                ber = (bool)host_ber.IsChecked;
                if ((!lane_snr) && (!pam4_ltp) && (!ber))
                {
                    MessageBox.Show("Please select observables for Host Lane", "Error", MessageBoxButton.OK, MessageBoxImage.Error); status = false;
                }
            });

            if (!status)
                return;

            this.Dispatcher.Invoke(() =>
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


                // Lane i goes to bit i mod 8 of byte i / 8. For example, lane 26 sets bit 2 of
                // bitmask_32_25, which becomes bit 26 of the final mask.
                for (int i = 0; i < 8; i++) //LSB
                {
                    bitmask_8_1 = (byte)(bitmask_8_1 | (Convert.ToByte(lane[i]) << i));
                }
                for (int i = 0; i < 8; i++) //Mid LSB
                {
                    bitmask_16_9 = (byte)(bitmask_16_9 | (Convert.ToByte(lane[(i + 8)]) << i));
                }
                for (int i = 0; i < 8; i++) //Mid MSB
                {
                    bitmask_24_17 = (byte)(bitmask_24_17 | (Convert.ToByte(lane[(i + 16)]) << i));
                }

                for (int i = 0; i < 8; i++) //MSB
                {
                    bitmask_32_25 = (byte)(bitmask_32_25 | (Convert.ToByte(lane[(i + 24)]) << i));
                }


                bitmask = (uint)((bitmask_32_25 & 255) << 24);
                bitmask = (uint)(bitmask | (bitmask_24_17 & 255) << 16);
                bitmask = (uint)(bitmask | (bitmask_16_9 & 255) << 8);
                bitmask = (uint)(bitmask | (bitmask_8_1 & 255));


                if (bitmask == 0)
                {
                    MessageBox.Show("Please select the corresponding lanes for Host Lane", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                }
            });

            if (!status)
                return;

            byte pg_sel_msb_lsb_mask = 0;
            // The observable mask uses the same bit positions as the read path, so one set of
            // checkboxes means the same thing for both commands.
            pg_sel_msb_lsb_mask = Convert.ToByte(lane_snr);   //1 bit i.e. B0
            pg_sel_msb_lsb_mask = (byte)(pg_sel_msb_lsb_mask | ((Convert.ToByte(pam4_ltp)) << 1));
            pg_sel_msb_lsb_mask = (byte)(pg_sel_msb_lsb_mask | ((Convert.ToByte(ber)) << 2));

            byte observables = Convert.ToByte(lane_snr);   //1 bit i.e. B0
            observables += Convert.ToByte(pam4_ltp);
            observables += Convert.ToByte(ber);

            byte total_lanes = 0;
            for (int i = 0; i < 32; i++)
            {
                total_lanes += Convert.ToByte(lane[i]);
            }

            // Index 0 becomes record type 128 and index 1 becomes 129, which are the read types
            // with bit 7 set. The length uses the same 6- or 8-byte rule. Any other index is sent
            // unchanged with len 0.
            uint len = 0;
            if (selected_item == 0)
            {
                selected_item = 128;
                len = (uint)(observables * 6 * total_lanes);
            }
            else if (selected_item == 1)
            {
                selected_item = 129;
                len = (uint)(observables * 8 * total_lanes);
            }
            PauseMonitor();
            worker.ReportProgress(0, String.Format("Processing"));
            Thread.Sleep(100);
            worker.ReportProgress(40, String.Format("Executing PM Host Side using EPL Command"));
            Thread.Sleep(100);

            this.Dispatcher.Invoke(() =>
            {
                tbc_tabControl.IsEnabled = false;
            });
            // The clear request is held to the same EPL page capacity as the read, because its
            // reply goes into a buffer of the same size.
            uint csize = (msaManager.GetEPLPages()) * 128u;
            if (len > csize)
            {
                this.Dispatcher.Invoke(() =>
                {
                    tbc_tabControl.IsEnabled = true;
                    worker.ReportProgress(0, String.Format("Execution Failed"));
                    MessageBox.Show("Length exceeded.\nSize exceeded supported EPL pages", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                });
            }

            if (!status)
            {
                ResumeMonitor();
                return;
            }

            byte[] dataArray = new byte[csize+2];
            // The (byte) cast keeps 128 and 129 unchanged, since both fit in a byte.
            msaManager.PMHostSideLaneEPL((byte)selected_item, bitmask, pg_sel_msb_lsb_mask, dataArray);
            byte[] CDBArray = new byte[10];
            // As with the read, only cs == 1 counts as success, and the grid below is filled
            // either way.
            int cs = msaManager.GetCDBStatus(timeOutPMUser, ref CDBArray);
            this.Dispatcher.Invoke(() =>
            {
                tbc_tabControl.IsEnabled = true;
            });
            ResumeMonitor();


            List<KeyValuePair<string, int>> Records1 = new List<KeyValuePair<string, int>>();
            List<string> RecordDescriptions = new List<string>();
            for (int i = 0; i < (len); i++)
            {
                Records1.Add(new KeyValuePair<string, int>("Record", i));
                RecordDescriptions.Add("PM Module PM object of one PM parameter consists of 6 to 8 bytes.");
            }
            this.Dispatcher.Invoke(() =>
            {
                // The grid shows whatever the clear command wrote into dataArray, sized by the
                // same len + 2 rule as the read.
                data_grid_pm.StartCDBDataGridMonitorEPL((int)len + 2, dataArray, Records1, RecordDescriptions);
            });

            if (cs == 1)
            {
                worker.ReportProgress(100, String.Format("Success"));
            }
            else
            {
                worker.ReportProgress(0, String.Format("Execution Failed"));
            }
        }

        /// <summary>
        /// Runs the module PM read over LPL on a new BackgroundWorker, with progress routed to
        /// worker_ProgressChanged_pm.
        /// </summary>
        private void refresh_module_pm_lpl_Click(object sender, RoutedEventArgs e)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;
            worker.DoWork += worker_DoWork_ModulePMLPL_Refresh;
            worker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged_pm);
            worker.RunWorkerAsync();
        }
        /// <summary>
        /// Reads module PM records over LPL. Five observables are packed into a mask and the length
        /// is computed from the record type. The reply comes back as the return value of
        /// ModulePMUsingLPL, not in a caller-supplied buffer, and no page-capacity check is made.
        /// </summary>
        private void worker_DoWork_ModulePMLPL_Refresh(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            
            // 122 is only a starting value. It is replaced for record types 0 and 1 and kept for
            // any other index.
            byte len = 122;
            bool status = true;

            byte[] dataArray = new byte[len];
            bool temp = false;
            bool vcc = false;
            bool aux1 = false;
            bool aux2 = false;
            bool aux3 = false;
            int selected_item = -1;

            this.Dispatcher.Invoke(() =>
            {
                // Module PM uses its own combo box, cb_module_pm, separate from the host-lane one.
                selected_item = cb_module_pm.SelectedIndex;
                if (selected_item == -1)
                {
                    MessageBox.Show("Please select record type for Module PM ", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                }
            });

            if (!status)
                return;

            this.Dispatcher.Invoke(() =>
            {
                temp = (bool)module_temperature_module_pm.IsChecked;
                vcc = (bool)vcc_module_pm.IsChecked;
                aux1 = (bool)aux1_module_pm.IsChecked;
                aux2 = (bool)aux2_module_pm.IsChecked;
                aux3 = (bool)aux3_module_pm.IsChecked;
                // All five observables unchecked stops the request, because the mask sent to the
                // device would be zero.
                if ((!temp) && (!vcc) && (!aux1) && (!aux2) && (!aux3))
                {
                    MessageBox.Show("Please select observables for Module PM", "Error", MessageBoxButton.OK, MessageBoxImage.Error); status = false;
                }
            });

            if (!status)
                return;

          
            // Observable mask: temperature is bit 0, VCC bit 1 and aux1 to aux3 bits 2 to 4.
            // Example: temperature plus aux2 gives 1 | 8 = 9.
            byte observables = Convert.ToByte(temp);
            observables = (byte)(observables | (Convert.ToByte(vcc)) << 1);
            observables = (byte)(observables | (Convert.ToByte(aux1)) << 2);
            observables = (byte)(observables | (Convert.ToByte(aux2)) << 3);
            observables = (byte)(observables | (Convert.ToByte(aux3)) << 4);

            // The count of chosen observables ranges from 1 to 5, and 5 × 8 = 40, so len stays
            // within a byte.
            byte Total_Observables   = Convert.ToByte(temp);
            Total_Observables += Convert.ToByte(vcc);
            Total_Observables += Convert.ToByte(aux1);
            Total_Observables += Convert.ToByte(aux2);
            Total_Observables += Convert.ToByte(aux3);
           

            
            // One record per observable, 6 bytes for type 0 and 8 for type 1. Example: temperature
            // plus aux2 with type 0 gives len = 2 × 6 = 12 rows.
            if (selected_item == 0)
            {

                len = (byte)((Total_Observables) * 6);
            }
            else if (selected_item == 1)
            {

                len = (byte)((Total_Observables) * 8);
            }
            // The monitor is paused only after all inputs are validated; every path after this
            // point reaches ResumeMonitor.
            PauseMonitor();
            worker.ReportProgress(0, String.Format("Processing"));
            Thread.Sleep(100);
            worker.ReportProgress(40, String.Format("Executing Module PM using LPL Command"));
            Thread.Sleep(100);

            this.Dispatcher.Invoke(() =>
            {
                tbc_tabControl.IsEnabled = false;
            });
            // The LPL call returns the reply shown in the grid; CDBArray takes only the status poll.
            byte[] lplReply = msaManager.ModulePMUsingLPL((byte)selected_item, observables);
            // Only cs == 1 is taken as success further down; the grid is filled from lplReply
            // whatever the status.
            byte[] CDBArray = new byte[10];
            int cs = msaManager.GetCDBStatus(timeOutPMUser, ref CDBArray);
            this.Dispatcher.Invoke(() =>
            {
                tbc_tabControl.IsEnabled = true;
            });
            ResumeMonitor();


            // One row per expected byte, with a description of the 2-byte minimum, mean, maximum
            // and optional current fields.
            List<KeyValuePair<string, int>> Records1 = new List<KeyValuePair<string, int>>();
            List<string> RecordDescriptions = new List<string>();
            for (int i = 0; i < len; i++)
            {
                Records1.Add(new KeyValuePair<string, int>("Record", i));
                RecordDescriptions.Add("Module PM object of one PM parameter consists of 6 to 8 bytes.\n" +
                    "2 bytes – minimum value\n" +
                    "2 bytes – average(mean) value\n" +
                    "2 bytes – maximum value\n" +
                    "2 bytes – an optional current value\nThe sequence of PM records is the sequence of the observables");
            }
            this.Dispatcher.Invoke(() =>
            {
                // Unlike the EPL paths, this calls StartCDBDataGridMonitor with the array returned
                // by the LPL call, asking for len + 2 bytes.
                data_grid_pm.StartCDBDataGridMonitor((int)(len + 2), lplReply, Records1, RecordDescriptions);
            });

            if (cs == 1)
            { 
                worker.ReportProgress(100, String.Format("Success"));
            }
            else
            {
                worker.ReportProgress(0, String.Format("Execution Failed"));
            }
        }

        /// <summary>
        /// Runs the module PM clear over LPL on a new BackgroundWorker, sharing the progress
        /// handler with the other PM actions.
        /// </summary>
        private void clear_module_pm_lpl_Click(object sender, RoutedEventArgs e)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;
            worker.DoWork += worker_DoWork_ModulePMLPL_Clear;
            worker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged_pm);
            worker.RunWorkerAsync();
        }
        /// <summary>
        /// Works like the module LPL read, except that record types 0 and 1 are sent as 128 and
        /// 129.
        /// </summary>
        private void worker_DoWork_ModulePMLPL_Clear(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            byte len = 122;
            bool status = true;

            byte[] dataArray = new byte[len];
            bool temp = false;
            bool vcc = false;
            bool aux1 = false;
            bool aux2 = false;
            bool aux3 = false;
            int selected_item = -1;

            this.Dispatcher.Invoke(() =>
            {
                selected_item = cb_module_pm.SelectedIndex;
                if (selected_item == -1)
                {
                    MessageBox.Show("Please select record type for Module PM ", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                }
            });

            if (!status)
                return;

            this.Dispatcher.Invoke(() =>
            {
                temp = (bool)module_temperature_module_pm.IsChecked;
                vcc = (bool)vcc_module_pm.IsChecked;
                aux1 = (bool)aux1_module_pm.IsChecked;
                aux2 = (bool)aux2_module_pm.IsChecked;
                aux3 = (bool)aux3_module_pm.IsChecked;
                if ((!temp) && (!vcc) && (!aux1) && (!aux2) && (!aux3))
                {
                    MessageBox.Show("Please select observables for Module PM", "Error", MessageBoxButton.OK, MessageBoxImage.Error); status = false;
                }
            });

            if (!status)
                return;

           
            // Same five-bit observable layout as the LPL read: temperature in bit 0 through aux3
            // in bit 4.
            byte observables = Convert.ToByte(temp);
            observables = (byte)(observables | (Convert.ToByte(vcc)) << 1);
            observables = (byte)(observables | (Convert.ToByte(aux1)) << 2);
            observables = (byte)(observables | (Convert.ToByte(aux2)) << 3);
            observables = (byte)(observables | (Convert.ToByte(aux3)) << 4);

            byte Total_Observables   = Convert.ToByte(temp);
            Total_Observables += Convert.ToByte(vcc);
            Total_Observables += Convert.ToByte(aux1);
            Total_Observables += Convert.ToByte(aux2);
            Total_Observables += Convert.ToByte(aux3);
            

            
            // Index 0 becomes 128 and index 1 becomes 129. Any other index is sent unchanged and
            // len stays at its starting value of 122.
            if (selected_item == 0)
            {
                selected_item = 128;
                len = (byte)(Total_Observables * 6);
            }
            else if (selected_item == 1)
            {
                selected_item = 129;
                len = (byte)(Total_Observables * 8);
            }
            PauseMonitor();
            worker.ReportProgress(0, String.Format("Processing"));
            Thread.Sleep(100);
            worker.ReportProgress(40, String.Format("Executing Module PM using LPL Command"));
            Thread.Sleep(100);

            this.Dispatcher.Invoke(() =>
            {
                tbc_tabControl.IsEnabled = false;
            });
            // The (byte) cast keeps 128 and 129 unchanged; the mapped record type and the
            // observable mask are the only inputs to the call.
            byte[] lplReply = msaManager.ModulePMUsingLPL((byte)selected_item, observables);
            byte[] CDBArray = new byte[10];
            int cs = msaManager.GetCDBStatus(timeOutPMUser, ref CDBArray);
            this.Dispatcher.Invoke(() =>
            {
                tbc_tabControl.IsEnabled = true;
            });
            ResumeMonitor();


            List<KeyValuePair<string, int>> Records1 = new List<KeyValuePair<string, int>>();
            List<string> RecordDescriptions = new List<string>();
            for (int i = 0; i < len; i++)
            {
                Records1.Add(new KeyValuePair<string, int>("Record", i));
                RecordDescriptions.Add("Module PM object of one PM parameter consists of 6 to 8 bytes.\n" +
                    "2 bytes – minimum value\n" +
                    "2 bytes – average(mean) value\n" +
                    "2 bytes – maximum value\n" +
                    "2 bytes – an optional current value\nThe sequence of PM records is the sequence of the observables");
            }
            this.Dispatcher.Invoke(() =>
            {
                data_grid_pm.StartCDBDataGridMonitor((int)(len + 2), lplReply, Records1, RecordDescriptions);
            });

            // Progress reaches 100 only for status 1; any other status reports failure after the
            // grid has been filled.
            if (cs == 1)
            { 
                worker.ReportProgress(100, String.Format("Success"));
            }
            else
            {

                worker.ReportProgress(0, String.Format("Execution Failed"));
            }
        }



        /// <summary>
        /// Runs the module PM read over EPL on a new BackgroundWorker, with progress routed to
        /// worker_ProgressChanged_pm.
        /// </summary>
        private void refresh_module_pm_epl_Click(object sender, RoutedEventArgs e)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;
            worker.DoWork += worker_DoWork_ModulePMEPL_Refresh;
            worker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged_pm);
            worker.RunWorkerAsync();
        }
        /// <summary>
        /// Reads module PM records over EPL. It uses the same five-bit observable mask as the LPL
        /// path and sends no lane mask. The reply is written into a buffer sized from the EPL page
        /// count, and the expected length is checked against that size.
        /// </summary>
        private void worker_DoWork_ModulePMEPL_Refresh(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            bool status = true;

            bool temp = false;
            bool vcc = false;
            bool aux1 = false;
            bool aux2 = false;
            bool aux3 = false;
            // A 16-bit length; it stays 0 for any record-type index other than 0 or 1.
            UInt16 len = 0;
            int selected_item = -1;

            
            this.Dispatcher.Invoke(() =>
            {
                selected_item = cb_module_pm.SelectedIndex;
                if (selected_item == -1)
                {
                    MessageBox.Show("Please select record type for Module PM ", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                }
            });

            if (!status)
                return;

            this.Dispatcher.Invoke(() =>
            {
                temp = (bool)module_temperature_module_pm.IsChecked;
                vcc = (bool)vcc_module_pm.IsChecked;
                aux1 = (bool)aux1_module_pm.IsChecked;
                aux2 = (bool)aux2_module_pm.IsChecked;
                aux3 = (bool)aux3_module_pm.IsChecked;
                if ((!temp) && (!vcc) && (!aux1) && (!aux2) && (!aux3))
                {
                    MessageBox.Show("Please select observables for Module PM", "Error", MessageBoxButton.OK, MessageBoxImage.Error); status = false;
                }
            });

            if (!status)
                return;
            // The same bit order as the LPL observable mask, sent here as the page-select mask to
            // ModulePMUsingEPL.
            byte pg_sel_msb_lsb_mask = 0;
            pg_sel_msb_lsb_mask = Convert.ToByte(temp);   //1 bit i.e. B0
            pg_sel_msb_lsb_mask = (byte)(pg_sel_msb_lsb_mask | ((Convert.ToByte(vcc)) << 1));
            pg_sel_msb_lsb_mask = (byte)(pg_sel_msb_lsb_mask | ((Convert.ToByte(aux1)) << 2));
            pg_sel_msb_lsb_mask = (byte)(pg_sel_msb_lsb_mask | ((Convert.ToByte(aux2)) << 3));
            pg_sel_msb_lsb_mask = (byte)(pg_sel_msb_lsb_mask | ((Convert.ToByte(aux3)) << 4));

            byte Total_Observables = Convert.ToByte(temp);
            Total_Observables += Convert.ToByte(vcc);
            Total_Observables += Convert.ToByte(aux1);
            Total_Observables += Convert.ToByte(aux2);
            Total_Observables += Convert.ToByte(aux3);

            // Here the monitor is paused before len is computed, and the length-failure path below
            // still resumes it.
            PauseMonitor();
            if (selected_item == 0)
            {
                
                len = (UInt16)((Total_Observables) * 6);
            }
            else if (selected_item == 1)
            {
                
                len = (UInt16)((Total_Observables) * 8);
            }
            worker.ReportProgress(0, String.Format("Processing"));
            Thread.Sleep(100);
            worker.ReportProgress(40, String.Format("Executing Module PM using EPL Command"));
            Thread.Sleep(100);

            this.Dispatcher.Invoke(() =>
            {
                tbc_tabControl.IsEnabled = false;
            });
            // Unlike the host-side EPL methods, the two extra bytes are added to csize before the
            // comparison, so len is checked against pages × 128 + 2. Example: 1 page gives 130,
            // and the largest module reply, 5 × 8 = 40, fits.
            uint csize = (msaManager.GetEPLPages()) * 128u;
            csize = csize+2;
            byte[] dataArray = new byte[csize];
            if (len > csize)
            {
                this.Dispatcher.Invoke(() =>
                {
                    tbc_tabControl.IsEnabled = true;
                    worker.ReportProgress(0, String.Format("Execution Failed"));
                    MessageBox.Show("Length exceeded.\nSize exceeded supported EPL pages", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                });
            }

            if (!status)
            {
                ResumeMonitor();
                return;
            }

            // Only the raw combo index and the observable mask are sent; the reply is written into
            // dataArray, which is csize bytes long.
            msaManager.ModulePMUsingEPL((byte)selected_item, pg_sel_msb_lsb_mask, dataArray);
            byte[] CDBArray = new byte[10];
            int cs = msaManager.GetCDBStatus(timeOutPMUser, ref CDBArray);
            this.Dispatcher.Invoke(() =>
            {
                tbc_tabControl.IsEnabled = true;
            });
            ResumeMonitor();
            List<KeyValuePair<string, int>> Records1 = new List<KeyValuePair<string, int>>();
            List<string> RecordDescriptions = new List<string>();
            for (int i = 0; i < (len); i++)
            {
                Records1.Add(new KeyValuePair<string, int>("Record", i));
                RecordDescriptions.Add("Module PM object of one PM parameter consists of 6 to 8 bytes.\n" +
                    "2 bytes – minimum value\n" +
                    "2 bytes – average(mean) value\n" +
                    "2 bytes – maximum value\n" +
                    "2 bytes – an optional current value\nThe sequence of PM records is the sequence of the observables");
            }
            this.Dispatcher.Invoke(() =>
            {
                // The grid gets len + 2 bytes from dataArray, which the length check keeps within
                // the buffer.
                data_grid_pm.StartCDBDataGridMonitorEPL((int)len + 2, dataArray, Records1, RecordDescriptions);
            });

            if (cs == 1)
            {
                worker.ReportProgress(100, String.Format("Success"));
            }
            else
            {
                worker.ReportProgress(0, String.Format("Execution Failed"));
            }
        }

        /// <summary>
        /// Runs the module PM clear over EPL on a new BackgroundWorker, with progress reported
        /// through worker_ProgressChanged_pm.
        /// </summary>
        private void clear_module_pm_epl_Click(object sender, RoutedEventArgs e)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;
            worker.DoWork += worker_DoWork_ModulePMEPL_Clear;
            worker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged_pm);
            worker.RunWorkerAsync();
        }
    }
}
