/*
 * Runs module commands for the performance-monitoring screen, each one started by a click handler
 * that hands the work to a BackgroundWorker. Each worker reads and checks the WPF controls through
 * synchronous Dispatcher.Invoke calls and packs the choices into command bytes. It then pauses the
 * monitor and disables tbc_tabControl, calls msaManager, and re-enables the tabs and resumes the
 * monitor. The reply bytes go to data_grid_pm and the outcome is reported as progress text. These
 * workers share msaManager, tbc_tabControl, data_grid_pm and timeOutPMUser, and each keeps the
 * module call between PauseMonitor and ResumeMonitor.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Threading;
using System.Threading;
using System.IO;
using System.Windows.Controls.Primitives;
using static System.Windows.Forms.AxHost;
using Microsoft.Win32;


namespace QUAREDEX
{
    public partial class MainWindow : Window
    {

        /// <summary>
        /// Runs on a worker thread. It checks the side, the observables and the lanes in three
        /// separate UI-thread passes, and any failed check shows an error box and returns before
        /// the module is touched. It then sizes the LPL reply, sends one command, reads the CDB
        /// status and shows the reply bytes in data_grid_pm.
        /// </summary>
        private void worker_DoWork_dataPathLPL_Clear(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            bool fec = false;
            bool fec_ber = false;
            // Only side index 0 or 1 overwrites this starting value. For any other index length
            // stays 122, fails the 120 check below, and the method returns with the length error.
            uint length = 122;
            bool status = true;
            // This buffer is replaced by the array that DataPathRelatedLPL returns, so its size
            // here does not limit the reply.
            byte[] rx = new byte[length];

            int selected_item = -1;
            uint bitmask = 0;
            byte DataPathObservables = 0;
            byte selectedRecords = 0;
            byte selectedObservables = 0;
            byte bitmask_8_1 = 0, bitmask_16_9 = 0, bitmask_24_17 = 0, bitmask_32_25 = 0;
            // lane[i] holds the state of checkbox lane_(64+i) and becomes bit i of bitmask.
            bool[] lane = new bool[32];

            for (int i = 0; i < 32; i++)
                lane[i] = false;

            // Dispatcher.Invoke blocks until the lambda has run on the UI thread, so selected_item
            // and status are already set when the worker reads them on the next line.
            Dispatcher.Invoke(() =>
            {
                selected_item = cb_datapath_side.SelectedIndex;
                if (selected_item == -1)
                {
                    MessageBox.Show("Please select record type for Data Path PM ", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                }
            });
            if (!status)
                return;

            Dispatcher.Invoke(() =>
            {

                // Casting bool? to bool throws if a checkbox reports null, as an indeterminate
                // three-state box does, and that ends the work with an exception.
                fec = (bool)frame_error_count.IsChecked;
                fec_ber = (bool)media_side_ber.IsChecked;

                if ((!fec) && (!fec_ber)) //If user tries to Clear pick atleast one to clear the PM Data
                {
                    MessageBox.Show("Please select observables for Data Path PM", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                }

            });

            if (!status)
                return;

            Dispatcher.Invoke(() =>
            {

                // The 32 checkboxes map in order, from lane_64 at index 0 to lane_95 at index 31.
                lane[0] = (bool)lane_64.IsChecked;
                lane[1] = (bool)lane_65.IsChecked;
                lane[2] = (bool)lane_66.IsChecked;
                lane[3] = (bool)lane_67.IsChecked;
                lane[4] = (bool)lane_68.IsChecked;
                lane[5] = (bool)lane_69.IsChecked;
                lane[6] = (bool)lane_70.IsChecked;
                lane[7] = (bool)lane_71.IsChecked;
                lane[8] = (bool)lane_72.IsChecked;
                lane[9] = (bool)lane_73.IsChecked;
                lane[10] = (bool)lane_74.IsChecked;
                lane[11] = (bool)lane_75.IsChecked;
                lane[12] = (bool)lane_76.IsChecked;
                lane[13] = (bool)lane_77.IsChecked;
                lane[14] = (bool)lane_78.IsChecked;
                lane[15] = (bool)lane_79.IsChecked;
                lane[16] = (bool)lane_80.IsChecked;
                lane[17] = (bool)lane_81.IsChecked;
                lane[18] = (bool)lane_82.IsChecked;
                lane[19] = (bool)lane_83.IsChecked;
                lane[20] = (bool)lane_84.IsChecked;
                lane[21] = (bool)lane_85.IsChecked;
                lane[22] = (bool)lane_86.IsChecked;
                lane[23] = (bool)lane_87.IsChecked;
                lane[24] = (bool)lane_88.IsChecked;
                lane[25] = (bool)lane_89.IsChecked;
                lane[26] = (bool)lane_90.IsChecked;
                lane[27] = (bool)lane_91.IsChecked;
                lane[28] = (bool)lane_92.IsChecked;
                lane[29] = (bool)lane_93.IsChecked;
                lane[30] = (bool)lane_94.IsChecked;
                lane[31] = (bool)lane_95.IsChecked;

                // Each loop packs eight lanes into one byte, with the lowest lane in bit 0. For
                // example, lane_64 and lane_66 checked give bitmask_8_1 = 0b00000101 = 0x05.
                for (int i = 0; i < 8; i++)
                    bitmask_8_1 |= (byte)((Convert.ToByte(lane[i])) << i);

                for (int i = 0; i < 8; i++)
                    bitmask_16_9 |= (byte)((Convert.ToByte(lane[i + 8])) << i);

                for (int i = 0; i < 8; i++)
                    bitmask_24_17 |= (byte)((Convert.ToByte(lane[i + 16])) << i);

                for (int i = 0; i < 8; i++)
                    bitmask_32_25 |= (byte)((Convert.ToByte(lane[i + 24])) << i);

                // The four bytes are joined with the lowest lanes in bits 0-7 and the highest in
                // bits 24-31. The & with 0xffu makes each operand a uint before the shift.
                // Example: lane_64 and lane_73 checked give bitmask_8_1 = 0x01, bitmask_16_9 =
                // 0x02 and bitmask = 0x00000201.
                bitmask = (bitmask_8_1 & 0x000000ffu) << 0;
                bitmask |= (bitmask_16_9 & 0x000000ffu) << 8;
                bitmask |= (bitmask_24_17 & 0x000000ffu) << 16;
                bitmask |= (bitmask_32_25 & 0x000000ffu) << 24;

                // A zero mask means no lane checkbox was checked, so there is nothing to send.
                if (bitmask == 0) //If user tries to Clear pick atleast one to clear the PM Data
                {
                    MessageBox.Show("Please select the corresponding data paths for Data Path PM", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                }

            });

            if (!status)
                return;

            // Observable flag byte: bit 0 is frame_error_count and bit 1 is media_side_ber, so
            // both checked give 0x03.
            DataPathObservables = Convert.ToByte(fec);
            DataPathObservables |= (byte)(Convert.ToByte(fec_ber) << 1);

            // selectedRecords counts the checked observables (1 or 2 after validation).
            // selectedObservables counts the checked lanes (1 to 32). Both feed the expected reply
            // length.
            selectedRecords = Convert.ToByte(fec);
            selectedRecords += Convert.ToByte(fec_ber);

            for (int i = 0; i < 32; i++)
                selectedObservables += Convert.ToByte(lane[i]);

            // Tx uses 6 bytes per observable per lane and Rx uses 8. Example: Tx with both
            // observables and 10 lanes gives 2 * 6 * 10 = 120, which is allowed, while an 11th
            // lane gives 132 and is refused. Rx with both observables allows 7 lanes (112) but not
            // 8 (128).
            if (selected_item == 0) //Tx Side
            {
                // The combobox index is replaced by side code 128 or 129, which is passed as the
                // first argument of the LPL command.
                selected_item = 128; //DataPath TxSide value
                length = selectedRecords * 6u * selectedObservables; //2 bytes * 3 no's * no of lanes * no. of types of records 
            }
            else if (selected_item == 1) //Rx Side
            {
                selected_item = 129; //DataPath Rx side value
                length = selectedRecords * 8u * selectedObservables; //2 bytes * 4 no's  * no of lanes * no of  no. of types of records 
            }

            // The expected reply must fit in 120 bytes. Otherwise the error is shown on the UI
            // thread and status blocks the command.
            if (length > 120)
            {
                Dispatcher.Invoke(() =>
                {
                    MessageBox.Show("Length exceeded.\nCannot perform operation in LPL", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                });
            }

            if (!status)
                return;

            // The monitor is paused before any traffic for this command and resumed only after the
            // command and the status read. The two 100 ms sleeps delay the command by 200 ms after
            // the progress reports.
            PauseMonitor(); //Pause the Monitor
            worker.ReportProgress(0, string.Format("Processing"));
            System.Threading.Thread.Sleep(100);
            worker.ReportProgress(40, string.Format("Executing Data Path PM using LPL Command"));
            System.Threading.Thread.Sleep(100);

            // The tab control stays disabled from before the command until the CDB status has been
            // read.
            Dispatcher.Invoke(() =>
            {
                tbc_tabControl.IsEnabled = false;
            });

            // The side code, the 32-bit lane mask and the observable flags make up the command
            // arguments, and the returned array is what the grid shows.
            rx = this.msaManager.DataPathRelatedLPL((byte)selected_item, bitmask, DataPathObservables);

            byte[] CDBArray = new byte[10];
            // GetCDBStatus takes timeOutPMUser and CDBArray by ref. Only its int result is used
            // below, where 1 counts as success.
            int cdb_status = this.msaManager.GetCDBStatus(timeOutPMUser, ref CDBArray);

            Dispatcher.Invoke(() =>
            {
                tbc_tabControl.IsEnabled = true;
            });

            ResumeMonitor();//Resume Monitoring


            // One row name is built per expected reply byte, "Record" with index 0 to length-1,
            // and every row gets the same description text.
            List<KeyValuePair<string, int>> name = new List<KeyValuePair<string, int>>();
            List<string> description = new List<string>();

            for (int i = 0; i < length; i++)
            {
                name.Add(new KeyValuePair<string, int>("Record", i));
                description.Add("Module PM object of one PM parameter consists of 6 to 8 bytes.\n2 bytes – minimum value\n2 bytes – average(mean) value\n2 bytes – maximum value\n2 bytes – an optional current value\nThe sequence of PM records is the sequence of the observables");
            }

            Dispatcher.Invoke(() =>
            {
                // The grid is given length + 2 as its size. Example: 120 expected bytes are shown
                // as 122.
                data_grid_pm.StartCDBDataGridMonitor((int)length + 2, rx, name, description);

            });
            // The final progress depends only on cdb_status, not on the contents of rx.
            if (cdb_status == 1)
                worker.ReportProgress(100, string.Format("Success"));
            else
                worker.ReportProgress(0, string.Format("Execution Failed"));
            
        }

        /// <summary>
        /// ReportProgress throws InvalidOperationException unless WorkerReportsProgress is true, so
        /// it is set before the worker starts. Progress reaches worker_ProgressChanged_pm on the UI
        /// thread.
        /// </summary>
        private void Clear_Data_Path_EPL_Click(object sender, RoutedEventArgs e)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;
            worker.DoWork += worker_DoWork_dataPathEPL_Clear;
            worker.ProgressChanged += worker_ProgressChanged_pm;
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Uses the same validation and lane-mask building as the LPL worker. The size limit comes
        /// from the module's EPL page count instead of a fixed 120, and the reply buffer is
        /// allocated here and filled by DataPathRelatedEPL.
        /// </summary>
        private void worker_DoWork_dataPathEPL_Clear(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            bool fec = false;
            bool fec_ber = false;
            // length becomes the EPL capacity in bytes and length_Epl the expected reply size.
            // length_Epl stays 0 when the side index is neither 0 nor 1, so the capacity check
            // below cannot fail in that case.
            uint length = 0;
            uint length_Epl = 0;
            bool status = true;


            int selected_item = -1;
            uint bitmask = 0;
            byte DataPathObservables = 0;
            byte selectedRecords = 0;
            byte selectedObservables = 0;

            byte bitmask_8_1 = 0, bitmask_16_9 = 0, bitmask_24_17 = 0, bitmask_32_25 = 0;
            
            bool[] lane = new bool[32];

            for (int i = 0; i < 32; i++)
                lane[i] = false;

            // As in the LPL worker, each synchronous UI pass sets status, and the worker returns
            // right after any pass that clears it.
            Dispatcher.Invoke(() =>
            {
                selected_item = cb_datapath_side.SelectedIndex;
                if (selected_item == -1)
                {
                    MessageBox.Show("Please select record type for Data Path PM ", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                }
            });
            if (!status)
                return;

            Dispatcher.Invoke(() =>
            {

                fec = (bool)frame_error_count.IsChecked;
                fec_ber = (bool)media_side_ber.IsChecked;

                if ((!fec) && (!fec_ber)) //If user tries to Clear pick atleast one to clear the PM Data
                {
                    MessageBox.Show("Please select observables for Data Path PM", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                }

            });

            if (!status)
                return;

            // Uses the same checkbox-to-bit mapping as the LPL worker: lane_64 is bit 0 and
            // lane_95 is bit 31.
            Dispatcher.Invoke(() =>
            {

            lane[0] = (bool)lane_64.IsChecked;
            lane[1] = (bool)lane_65.IsChecked;
            lane[2] = (bool)lane_66.IsChecked;
            lane[3] = (bool)lane_67.IsChecked;
            lane[4] = (bool)lane_68.IsChecked;
            lane[5] = (bool)lane_69.IsChecked;
            lane[6] = (bool)lane_70.IsChecked;
            lane[7] = (bool)lane_71.IsChecked;
            lane[8] = (bool)lane_72.IsChecked;
            lane[9] = (bool)lane_73.IsChecked;
            lane[10] = (bool)lane_74.IsChecked;
            lane[11] = (bool)lane_75.IsChecked;
            lane[12] = (bool)lane_76.IsChecked;
            lane[13] = (bool)lane_77.IsChecked;
            lane[14] = (bool)lane_78.IsChecked;
            lane[15] = (bool)lane_79.IsChecked;
            lane[16] = (bool)lane_80.IsChecked;
            lane[17] = (bool)lane_81.IsChecked;
            lane[18] = (bool)lane_82.IsChecked;
            lane[19] = (bool)lane_83.IsChecked;
            lane[20] = (bool)lane_84.IsChecked;
            lane[21] = (bool)lane_85.IsChecked;
            lane[22] = (bool)lane_86.IsChecked;
            lane[23] = (bool)lane_87.IsChecked;
            lane[24] = (bool)lane_88.IsChecked;
            lane[25] = (bool)lane_89.IsChecked;
            lane[26] = (bool)lane_90.IsChecked;
            lane[27] = (bool)lane_91.IsChecked;
            lane[28] = (bool)lane_92.IsChecked;
            lane[29] = (bool)lane_93.IsChecked;
            lane[30] = (bool)lane_94.IsChecked;
            lane[31] = (bool)lane_95.IsChecked;

            for (int i = 0; i < 8; i++)
                bitmask_8_1 |= (byte)((Convert.ToByte(lane[i])) << i);

            for (int i = 0; i < 8; i++)
                bitmask_16_9 |= (byte)((Convert.ToByte(lane[i + 8])) << i);

            for (int i = 0; i < 8; i++)
                bitmask_24_17 |= (byte)((Convert.ToByte(lane[i + 16])) << i);

            for (int i = 0; i < 8; i++)
                bitmask_32_25 |= (byte)((Convert.ToByte(lane[i + 24])) << i);

            bitmask = (bitmask_8_1 & 0x000000ffu) << 0;
            bitmask |= (bitmask_16_9 & 0x000000ffu) << 8;
            bitmask |= (bitmask_24_17 & 0x000000ffu) << 16;
            bitmask |= (bitmask_32_25 & 0x000000ffu) << 24;

            if (bitmask == 0) //If user tries to Clear pick atleast one to clear the PM Data
            {
                MessageBox.Show("Please select the corresponding data paths for Data Path PM", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                status = false;
            }

            });

            if (!status)
                return;


            // Bit 0 is frame_error_count and bit 1 is media_side_ber, as on the LPL path.
            DataPathObservables = Convert.ToByte(fec);
            DataPathObservables |= (byte)(Convert.ToByte(fec_ber) << 1);

            selectedRecords = Convert.ToByte(fec);
            selectedRecords += Convert.ToByte(fec_ber);

            for (int i = 0; i < 32; i++)
                selectedObservables += Convert.ToByte(lane[i]);

            if (selected_item == 0) //Tx Side
            {
                selected_item = 128; //DataPath TxSide value
                // Example: Tx with one observable and all 32 lanes needs 1 * 6 * 32 = 192 bytes,
                // which is two 128-byte EPL pages. Rx with both observables and 32 lanes needs 2 *
                // 8 * 32 = 512 bytes, which is four pages.
                length_Epl = selectedRecords * 6u * selectedObservables; //2 bytes * 3 no's * no of lanes * no. of types of records 
            }
            else if (selected_item == 1) //Rx Side
            {
                selected_item = 129; //DataPath Rx side value
                length_Epl = selectedRecords * 8u * selectedObservables; //2 bytes * 4 no's  * no of lanes * no of  no. of types of records 
            }
            // Here the pause and the tab disabling happen before GetEPLPages, unlike the LPL
            // worker, where the size check comes first. The capacity check below therefore has to
            // undo both.
            PauseMonitor(); //Pause the Monitor
            worker.ReportProgress(0, string.Format("Processing"));
            System.Threading.Thread.Sleep(100);
            worker.ReportProgress(40, string.Format("Executing Data Path PM using EPL Command"));
            System.Threading.Thread.Sleep(100);
            Dispatcher.Invoke(() =>
            {
                tbc_tabControl.IsEnabled = false;
            });


            
            // result is a byte, so capacity is at most 255 * 128 = 32640 bytes. Zero pages give a
            // capacity of 0. Every valid Tx or Rx selection needs at least 6 bytes, so the check
            // then always refuses.
            byte result = this.msaManager.GetEPLPages();
            length = result * 128u; //128 bytes per page

            // On this path the tabs are re-enabled and the monitor is resumed before the
            // return.
            if (length_Epl > length)
            {
                Dispatcher.Invoke(() =>
                {
                    tbc_tabControl.IsEnabled = true;
                    worker.ReportProgress(0, string.Format("Execution Failed"));
                    MessageBox.Show("Length exceeded.\nSize exceeded supported EPL pages", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                });
                ResumeMonitor();//Resume Monitoring
            }

            // status can be false here only through the capacity check, which has already restored
            // the tabs and the monitor.
            if (!status)
                return;

            // The buffer holds the full EPL capacity plus two bytes, not length_Epl. Example: 2
            // pages give 256 + 2 = 258 bytes. DataPathRelatedEPL writes into this array through
            // its argument.
            byte[] rx = new byte[length + 2];

            this.msaManager.DataPathRelatedEPL((byte)selected_item, bitmask, DataPathObservables, rx);

            byte[] CDBArray = new byte[10];
            int cdb_status = this.msaManager.GetCDBStatus(timeOutPMUser, ref CDBArray);

            Dispatcher.Invoke(() =>
            {
                tbc_tabControl.IsEnabled = true;
            });

            ResumeMonitor();//Resume Monitoring


            List<KeyValuePair<string, int>> name = new List<KeyValuePair<string, int>>();
            List<string> description = new List<string>();

            // The row count follows the full capacity length, not length_Epl, so rows cover every
            // byte of the pages.
            for (int i = 0; i < length; i++)
            {
                name.Add(new KeyValuePair<string, int>("Record", i));
                description.Add("Module PM object of one PM parameter consists of 6 to 8 bytes.\n2 bytes – minimum value\n2 bytes – average(mean) value\n2 bytes – maximum value\n2 bytes – an optional current value\nThe sequence of PM records is the sequence of the observables");
            }

            Dispatcher.Invoke(() =>
            {
                // The size passed, length + 2, equals rx.Length.
                data_grid_pm.StartCDBDataGridMonitorEPL((int)length + 2, rx, name, description);

            });
            // As on the LPL path, the final progress depends only on the CDB status.
            if (cdb_status == 1)
                worker.ReportProgress(100, string.Format("Success"));
            else
                worker.ReportProgress(0, string.Format("Execution Failed"));
        }

        /// <summary>
        /// Same launch pattern as the EPL click: progress is enabled before RunWorkerAsync and
        /// reported through worker_ProgressChanged_pm.
        /// </summary>
        private void Clear_DM_controls_Click(object sender, RoutedEventArgs e)
        {

            BackgroundWorker worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;
            worker.DoWork += worker_DoWork_DataMonitorControl_Clear;
            worker.ProgressChanged += worker_ProgressChanged_pm;
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Takes no user input and needs no validation. Success is judged from the first reply
        /// byte, because no CDB status is read on this path.
        /// </summary>
        private void worker_DoWork_DataMonitorControl_Clear(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            // This array is replaced by the return value of DataMonitoringRecordingControls.
            byte[]  rx=new byte[2];


            PauseMonitor(); //Pause the Monitor
            worker.ReportProgress(0, string.Format("Processing"));
            System.Threading.Thread.Sleep(100);
            worker.ReportProgress(40, string.Format("Executing Data Monitoring/Recording Command"));
            System.Threading.Thread.Sleep(100);
            Dispatcher.Invoke(() =>
            {
                tbc_tabControl.IsEnabled = false;
            });

            // The second argument, 1, is the only difference from the Refresh worker, which passes
            // 0.
            rx = this.msaManager.DataMonitoringRecordingControls(0, 1);
            
            Dispatcher.Invoke(() =>
            {
                tbc_tabControl.IsEnabled = true;
            });
      
            ResumeMonitor();//Resume Monitoring;
            Dispatcher.Invoke(() =>
            {

                // The grid shows two bytes with no names or descriptions, since null is passed for
                // both lists.
                data_grid_pm.StartCDBDataGrid(2, rx, null, null);

            });


            // A first reply byte of 1 counts as success, and any other value reports failure.
            if (rx[0] == 1)
                worker.ReportProgress(100, string.Format("Success"));
            else
                worker.ReportProgress(0, string.Format("Execution Failed"));

        }

        /// <summary>
        /// Starts the Refresh worker with progress enabled and routed to worker_ProgressChanged_pm.
        /// </summary>
        private void Refresh_DM_controls_Click(object sender, RoutedEventArgs e)
        {

            BackgroundWorker worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;
            worker.DoWork += worker_DoWork_DataMonitorControl_Refresh;
            worker.ProgressChanged += worker_ProgressChanged_pm;
            worker.RunWorkerAsync();
        }
        /// <summary>
        /// Same sequence as the Clear worker, with the same pause and tab handling and the same
        /// rx[0] success rule, but it sends DataMonitoringRecordingControls(0, 0).
        /// </summary>
        private void worker_DoWork_DataMonitorControl_Refresh(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            byte[] rx=new byte[2];

            PauseMonitor(); //Pause the Monitor
            worker.ReportProgress(0, string.Format("Processing"));
            System.Threading.Thread.Sleep(100);
            worker.ReportProgress(40, string.Format("Executing Data Monitoring/Recording Command"));
            System.Threading.Thread.Sleep(100);
            Dispatcher.Invoke(() =>
            {
                tbc_tabControl.IsEnabled = false;
            });

            // The second argument here is 0, whereas the Clear worker passes 1.
            rx = this.msaManager.DataMonitoringRecordingControls(0, 0);
            
            Dispatcher.Invoke(() =>
            {
                tbc_tabControl.IsEnabled = true;
            });

          
            ResumeMonitor();//Resume Monitoring
            Dispatcher.Invoke(() =>
            {

                // Two bytes are shown with null name and description lists, as in the Clear
                // worker.
                data_grid_pm.StartCDBDataGrid(2, rx, null, null);

            });


            // Success is read from the first reply byte, since this path reads no CDB status.
            if (rx[0] == 1)
                worker.ReportProgress(100, string.Format("Success"));
            else
                worker.ReportProgress(0, string.Format("Execution Failed"));
        }

        /// <summary>
        /// Starts the advertisement worker with progress enabled and routed to
        /// worker_ProgressChanged_pm.
        /// </summary>
        private void Data_Monitor_Advertisement_Click(object sender, RoutedEventArgs e)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;
            worker.DoWork += worker_DoWork_DataMonitorAdvertisement;
            worker.ProgressChanged += worker_ProgressChanged_pm;
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Sends the advertisement request without arguments or validation, then shows two reply
        /// bytes and judges success from rx[0] == 1.
        /// </summary>
        private void worker_DoWork_DataMonitorAdvertisement(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            byte[] rx=new byte[2];
            PauseMonitor(); //Pause the Monitor
            worker.ReportProgress(0, string.Format("Processing"));
            System.Threading.Thread.Sleep(100);
            worker.ReportProgress(40, string.Format("Executing Data Monitoring/Recording Advertisement Command"));
            System.Threading.Thread.Sleep(100);
            Dispatcher.Invoke(() =>
            {
                tbc_tabControl.IsEnabled = false;
            });


            // This call takes no arguments, and its returned array replaces the two-byte buffer
            // above.
            rx = this.msaManager.DataMonitoringRecordingAdvertisement();
            
            Dispatcher.Invoke(() =>
            {
                tbc_tabControl.IsEnabled = true;
            });

           
            ResumeMonitor();//Resume Monitoring

            Dispatcher.Invoke(() =>
            {

                // As with the control commands, the grid shows two bytes with no labels.
                data_grid_pm.StartCDBDataGrid(2, rx, null, null);

            });
            if (rx[0] == 1)
                worker.ReportProgress(100, string.Format("Success"));
            else
                worker.ReportProgress(0, string.Format("Execution Failed"));
        }


        /// <summary>
        /// Starts the temperature histogram worker with progress enabled and routed to
        /// worker_ProgressChanged_pm.
        /// </summary>
        private void Temperature_Histogram_Click(object sender, RoutedEventArgs e)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;
            worker.DoWork += worker_DoWork_Temperature;
            worker.ProgressChanged += worker_ProgressChanged_pm;
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Reads three command checkboxes and packs them into one command byte. It then sends the
        /// byte, reads the CDB status, and shows the reply with fixed labels and descriptions.
        /// </summary>
        private void worker_DoWork_Temperature(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            // 54 is both the starting buffer size and the size given to the grid. rx itself is
            // replaced by the array TemperatureHistogram returns.
            byte length = 54;
            byte[] rx = new byte[length];

            bool save_hist = false;
            bool return_hist = false;
            bool clear_hist = false;
            bool status = true;

            byte temperature_commands = 0;

            Dispatcher.Invoke(() =>
            {
                save_hist = (bool)save_histogram.IsChecked;
                return_hist = (bool)return_histogram.IsChecked;
                clear_hist = (bool)clear_temp.IsChecked;

                // At least one of save, return or clear must be checked, otherwise nothing is
                // sent.
                if ((!save_hist) && (!return_hist) && (!clear_hist)) //If user tries to save/ return/ clear pick atleast one to clear the PM Data
                {
                    MessageBox.Show("Please select commands for temperature", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                }

            });
            if (!status)
                return;


            // Save sets bit 1, return sets bit 2 and clear sets bit 7, and bits 0 and 3-6 stay
            // zero. Example: save and clear give 0x02 | 0x80 = 0x82, and all three give 0x86.
            temperature_commands = (byte)(Convert.ToByte(save_hist) << 1);
            temperature_commands |=  (byte)(Convert.ToByte(return_hist) << 2);
            temperature_commands |=  (byte)(Convert.ToByte(clear_hist) << 7);

            PauseMonitor(); //Pause the Monitor
            worker.ReportProgress(0, string.Format("Processing"));
            System.Threading.Thread.Sleep(100);
            worker.ReportProgress(40, string.Format("Executing Temperature Histogram Command"));
            System.Threading.Thread.Sleep(100);
            Dispatcher.Invoke(() =>
            {
                tbc_tabControl.IsEnabled = false;
            });



            // The packed command byte is the only argument, and the CDB status is read right
            // after, while the tabs are still disabled.
            rx = this.msaManager.TemperatureHistogram(temperature_commands);
            byte[] CDBArray = new byte[10];
            int cdb_status = this.msaManager.GetCDBStatus(timeOutPMUser, ref CDBArray);

            Dispatcher.Invoke(() =>
            {
                tbc_tabControl.IsEnabled = true;
            });

            
            ResumeMonitor();//Resume Monitoring

            // From the -5.0 <= Temp < 5.0 range onward, each temperature-range label is added four
            // times in a row. The ranges rise from below -5.0 up to 85.0 and above.
            List<string> name = new List<string>();

            name.Add("Selected PM name");
            name.Add("Number of Hours before Next Write");
            name.Add("Reserved");
            name.Add("Reserved");

            name.Add("Total Seconds");
            name.Add("Total Second< -5.0");
            name.Add("Seconds Temp < -5.0");
            name.Add("Seconds Tes");
            name.Add("Total Seconds");

            name.Add("Total Seconds");
            name.Add("Seconds Temp mp < -5.0");
            name.Add("Seconds Temp < -5.0");

            name.Add("Seconds - 5.0 <= Temp < 5.0");
            name.Add("Seconds - 5.0 <= Temp < 5.0");
            name.Add("Seconds - 5.0 <= Temp < 5.0");
            name.Add("Seconds - 5.0 <= Temp < 5.0");

            name.Add("Seconds 5.0 <= Temp < 15.0");
            name.Add("Seconds 5.0 <= Temp < 15.0");
            name.Add("Seconds 5.0 <= Temp < 15.0");
            name.Add("Seconds 5.0 <= Temp < 15.0");

            name.Add("Seconds 15.0 <= Temp < 25.0");
            name.Add("Seconds 15.0 <= Temp < 25.0");
            name.Add("Seconds 15.0 <= Temp < 25.0");
            name.Add("Seconds 15.0 <= Temp < 25.0");

            name.Add("Seconds 25.0 <= Temp < 35.0");
            name.Add("Seconds 25.0 <= Temp < 35.0");
            name.Add("Seconds 25.0 <= Temp < 35.0");
            name.Add("Seconds 25.0 <= Temp < 35.0");

            name.Add("Seconds 35.0 <= Temp < 45.0");
            name.Add("Seconds 35.0 <= Temp < 45.0");
            name.Add("Seconds 35.0 <= Temp < 45.0");
            name.Add("Seconds 35.0 <= Temp < 45.0");

            name.Add("Seconds 45.0 <= Temp < 55.0");
            name.Add("Seconds 45.0 <= Temp < 55.0");
            name.Add("Seconds 45.0 <= Temp < 55.0");
            name.Add("Seconds 45.0 <= Temp < 55.0");

            name.Add("Seconds 55.0 <= Temp < 65.0");
            name.Add("Seconds 55.0 <= Temp < 65.0");
            name.Add("Seconds 55.0 <= Temp < 65.0");
            name.Add("Seconds 55.0 <= Temp < 65.0");

            name.Add("Seconds 65.0 <= Temp < 75.0");
            name.Add("Seconds 65.0 <= Temp < 75.0");
            name.Add("Seconds 65.0 <= Temp < 75.0");
            name.Add("Seconds 65.0 <= Temp < 75.0");

            name.Add("Seconds 75.0 <= Temp < 85.0");
            name.Add("Seconds 75.0 <= Temp < 85.0");
            name.Add("Seconds 75.0 <= Temp < 85.0");
            name.Add("Seconds 75.0 <= Temp < 85.0");

            name.Add("Seconds Temp >= 85.0");
            name.Add("Seconds Temp >= 85.0");
            name.Add("Seconds Temp >= 85.0");
            name.Add("Seconds Temp >= 85.0");



            // The first two entries describe the echoed selection and the hours before the next
            // write. Every later entry repeats one text, and the inline comments group them in
            // four-byte spans up to 49-52.
            List<string> description = new List<string>();

            description.Add("Echo of host-written values");
            description.Add("0: Module does not indicate when it will write to the NVR next \n1-254: Temperature Histogram will be written to NVR\nwithin this specified number of hours \n255: NVR write needs to be triggered by host");

            description.Add("Total number of seconds temperature histogram has been accumulating"); //1-4 Bytes
            description.Add("Total number of seconds temperature histogram has been accumulating");
            description.Add("Total number of seconds temperature histogram has been accumulating");
            description.Add("Total number of seconds temperature histogram has been accumulating");
            description.Add("Total number of seconds temperature histogram has been accumulating");
            description.Add("Total number of seconds temperature histogram has been accumulating");
            description.Add("Total number of seconds temperature histogram has been accumulating");
            description.Add("Total number of seconds temperature histogram has been accumulating");
            description.Add("Total number of seconds temperature histogram has been accumulating");
            description.Add("Total number of seconds temperature histogram has been accumulating");
            description.Add("Total number of seconds temperature histogram has been accumulating");
            description.Add("Total number of seconds temperature histogram has been accumulating");

            description.Add("Total number of seconds temperature histogram has been accumulating");//13-16 Bytes
            description.Add("Total number of seconds temperature histogram has been accumulating");
            description.Add("Total number of seconds temperature histogram has been accumulating");
            description.Add("Total number of seconds temperature histogram has been accumulating");

            description.Add("Total number of seconds temperature histogram has been accumulating"); //17 - 20 Bytes
            description.Add("Total number of seconds temperature histogram has been accumulating");
            description.Add("Total number of seconds temperature histogram has been accumulating");
            description.Add("Total number of seconds temperature histogram has been accumulating");

            description.Add("Total number of seconds temperature histogram has been accumulating"); //21 - 24 Bytes
            description.Add("Total number of seconds temperature histogram has been accumulating");
            description.Add("Total number of seconds temperature histogram has been accumulating");
            description.Add("Total number of seconds temperature histogram has been accumulating");

            description.Add("Total number of seconds temperature histogram has been accumulating");//25 - 28 Bytes
            description.Add("Total number of seconds temperature histogram has been accumulating");
            description.Add("Total number of seconds temperature histogram has been accumulating");
            description.Add("Total number of seconds temperature histogram has been accumulating");

            description.Add("Total number of seconds temperature histogram has been accumulating");//29 - 32 bytes
            description.Add("Total number of seconds temperature histogram has been accumulating");
            description.Add("Total number of seconds temperature histogram has been accumulating");
            description.Add("Total number of seconds temperature histogram has been accumulating");

            description.Add("Total number of seconds temperature histogram has been accumulating");//33 - 36 bytes
            description.Add("Total number of seconds temperature histogram has been accumulating");
            description.Add("Total number of seconds temperature histogram has been accumulating");
            description.Add("Total number of seconds temperature histogram has been accumulating");

            description.Add("Total number of seconds temperature histogram has been accumulating"); //37 - 40 bytes
            description.Add("Total number of seconds temperature histogram has been accumulating");
            description.Add("Total number of seconds temperature histogram has been accumulating");
            description.Add("Total number of seconds temperature histogram has been accumulating");

            description.Add("Total number of seconds temperature histogram has been accumulating");//41 - 44 Bytes
            description.Add("Total number of seconds temperature histogram has been accumulating");
            description.Add("Total number of seconds temperature histogram has been accumulating");
            description.Add("Total number of seconds temperature histogram has been accumulating");

            description.Add("Total number of seconds temperature histogram has been accumulating");//45 - 48 Bytes
            description.Add("Total number of seconds temperature histogram has been accumulating");
            description.Add("Total number of seconds temperature histogram has been accumulating");
            description.Add("Total number of seconds temperature histogram has been accumulating");

            description.Add("Total number of seconds temperature histogram has been accumulating");//49 - 52 bytes
            description.Add("Total number of seconds temperature histogram has been accumulating");
            description.Add("Total number of seconds temperature histogram has been accumulating");
            description.Add("Total number of seconds temperature histogram has been accumulating");

            Dispatcher.Invoke(() =>
            {
                // The histogram is displayed from rx, the reply of the histogram command.
                data_grid_pm.StartCDBDataGrid(length, rx, name, description);

            });
            // The final progress depends only on cdb_status.
            if (cdb_status == 1)
                worker.ReportProgress(100, string.Format("Success"));
            else
                worker.ReportProgress(0, string.Format("Execution Failed"));
        }


        /// <summary>
        /// The body is empty, so progress bar value changes trigger nothing here.
        /// </summary>
        private void ProgressBar_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {

        }

        /// <summary>
        /// The body is empty, so slider value changes trigger nothing here.
        /// </summary>
        private void S_intL_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {

        }

        /// <summary>
        /// Unlike the other launchers in this class, this one sends progress to
        /// worker_ProgressChanged_Commands instead of worker_ProgressChanged_pm.
        /// </summary>
        private void Loopbacks_Click(object sender, RoutedEventArgs e)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;
            worker.DoWork += worker_DoWork_Loopbacks;
            worker.ProgressChanged += worker_ProgressChanged_Commands;
            worker.RunWorkerAsync();
        }

    }
}
