/*
 * Performance-monitoring handlers of the UC_OSFPXD control read a record type, observables and
 * lanes from the UI, pack them into command fields, send a PM command through msaManager and show
 * the reply bytes in data_grid_pm. Each click handler starts a BackgroundWorker whose DoWork
 * method runs off the UI thread. That method uses Dispatcher.Invoke for every control access and
 * ReportProgress, handled by worker_ProgressChanged_pm, for status text. Checks run in a fixed
 * order (record type, at least one observable, at least one lane, then a byte-length limit), and
 * the first failure shows a message box and returns. Once a command is under way, PauseMonitor and
 * the disabling of tbc_tabControl are undone by re-enabling the tab control and calling
 * ResumeMonitor after GetCDBStatus, so those calls must stay paired on every exit after the pause.
 * The data-path EPL variant sizes its reply buffer from the EPL page count, while the media-side
 * LPL variants cap the length at 120 bytes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Shapes;

namespace QUAREDEX.User_Controls
{
    /// <summary>
    /// Interaction logic for UC_OSFPXD.xaml
    /// </summary>
    public partial class UC_OSFPXD : UserControl
    {
        #region 7. PM - Performance Monitoring
        //-------------------------------------- Data Path Related PM EPL -----------------------------------
        void worker_DoWork_dataPathEPL_Clear(object sender, DoWorkEventArgs e)
        {
            // Data-path EPL clear, run on the worker thread. sender is the BackgroundWorker built
            // by a click handler, and all control reads and writes go through Dispatcher.Invoke
            // because WPF controls belong to the UI thread.
            var worker = sender as BackgroundWorker;

            bool fec = false;
            bool fec_ber = false;
            // Stays 0 unless the record type index is 0 or 1. It is compared against the EPL
            // capacity held in hostSize.
            UInt32 total_bytes_length = 0;
            UInt32 hostSize = 0;
            bool status = true;
            int selected_item = -1;
            UInt32 bitmask = 0;
            byte observables = 0;
            byte observables_selected_quad = 0;
            byte total_lane_selected_quad = 0;
            byte bitmask_8_1 = 0;
            byte bitmask_16_9 = 0;
            byte bitmask_24_17 = 0;
            byte bitmask_32_25 = 0;
            // lane[k] becomes bit k of the 32-bit lane mask sent with the command.
            bool[] lane = new bool[32];
            for (int i = 0; i < 32; i++)
            {
                lane[i] = false;
            }

            // Dispatcher.Invoke is synchronous, so selected_item and status are already set when
            // the next line tests status. An index of -1 means nothing is selected in
            // cb_datapath_side.
            Dispatcher.Invoke(new Action(delegate
            {
                selected_item = cb_datapath_side.SelectedIndex;
                if (selected_item == -1)
                {
                    MessageBox.Show("Please select record type for Data Path PM ", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                }
            }));
            if (status == false) return;

            ///////////////check observables////////////////
            Dispatcher.Invoke(new Action(delegate
            {
                // The casts from bool? expect two-state checkboxes. A null (indeterminate)
                // IsChecked would throw InvalidOperationException on the worker thread.
                fec = (bool)frame_error_count.IsChecked;
                fec_ber = (bool)media_side_ber.IsChecked;

                // At least one of the two observables must be chosen. Otherwise the count used in
                // the length formula would be 0.
                if (!fec && !fec_ber)
                {
                    MessageBox.Show("Please select observables for Data Path PM", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                }
            }));
            if (status == false) return;
            ////////////////////////////////////////////////////
            Dispatcher.Invoke(new Action(delegate
            {
                // Checkboxes lane_64 through lane_95 map in order onto lane[0] through lane[31],
                // so lane_64 ends up as bit 0 of bitmask.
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

                // Each of the four loops packs eight lane flags into one byte, with lane[8*g + k]
                // at bit k of byte g. For example, lanes 0 and 2 checked give bitmask_8_1 = 0x05.
                for (int i = 0; i < 8; i++)
                {
                    bitmask_8_1 = (byte)(bitmask_8_1 | (System.Convert.ToByte(lane[i]) << i));
                }
                for (int i = 0; i < 8; i++)
                {
                    bitmask_16_9 = (byte)(bitmask_16_9 | (System.Convert.ToByte(lane[(i + 8)]) << i));
                }
                for (int i = 0; i < 8; i++)
                {
                    bitmask_24_17 = (byte)(bitmask_24_17 | (System.Convert.ToByte(lane[i + 16]) << i));
                }
                for (int i = 0; i < 8; i++)
                {
                    bitmask_32_25 = (byte)(bitmask_32_25 | (System.Convert.ToByte(lane[i + 24]) << i));
                }
                // The bytes are joined most-significant first, so lane[i] lands at bit i of
                // bitmask. With lanes 0 and 9 checked, bitmask_8_1 = 0x01, bitmask_16_9 = 0x02 and
                // bitmask = 0x00000201. The & 255 leaves each byte value as it is.
                bitmask = (UInt32)(bitmask_32_25 & 255) << 24;
                bitmask = bitmask | ((UInt32)(bitmask_24_17 & 255) << 16);
                bitmask = bitmask | ((UInt32)(bitmask_16_9 & 255) << 8);
                bitmask = bitmask | ((UInt32)(bitmask_8_1 & 255));

                // A zero mask means no lane is checked, and status false makes the worker return
                // before anything is paused or sent.
                if (bitmask == 0)
                {
                    MessageBox.Show("Please select the corresponding data paths for Data Path PM", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                }
            }));
            if (status == false) return;

            ////////////////////////////bitmask ////////////////////////
            observables = System.Convert.ToByte(fec);
            // observables carries fec in bit 0 and fec_ber in bit 1, so both give 3.
            // observables_selected_quad counts them instead, so both give 2, and that count feeds
            // the length formula.
            observables = (byte)(observables | (System.Convert.ToByte(fec_ber) << 1));
            observables_selected_quad = System.Convert.ToByte(fec);
            observables_selected_quad += System.Convert.ToByte(fec_ber);
            ////////////////  Total Bytes conmCalculation formula
            for (int i = 0; i < 32; i++)
            {
                // Counts checked lanes. After the mask check this is 1 to 32, so it fits in a
                // byte.
                total_lane_selected_quad += System.Convert.ToByte(lane[i]);
            }
            // Index 0 is sent as record type 128 with 6 bytes per observable per lane, and index 1
            // as 129 with 8 bytes. For example, both observables on 4 lanes with index 1 give 2 *
            // 8 * 4 = 64 bytes. Any other index leaves selected_item unchanged and
            // total_bytes_length at 0.
            if (selected_item == 0)
            {
                selected_item = 128;
                total_bytes_length = (UInt32)(observables_selected_quad * 6 * total_lane_selected_quad);
            }
            else if (selected_item == 1)
            {
                selected_item = 129;
                total_bytes_length = (UInt32)(observables_selected_quad * 8 * total_lane_selected_quad);
            }

            ////////////////////////////////////////////////////

            PauseMonitor();    //Pause the LPMonitor//
            // The monitor was paused just before this report and stays paused until ResumeMonitor,
            // either on the size-failure path or after the command. Each 100 ms sleep follows one
            // progress update.
            worker.ReportProgress(0, string.Format("Processing"));
            Thread.Sleep(100);
            worker.ReportProgress(40, string.Format("Executing Data Path PM using EPL Command"));
            Thread.Sleep(100);

            Dispatcher.Invoke(new Action(delegate
            {
                // Disabled before the command is built. Both later exits, the size failure and the
                // normal path, set it back to enabled.
                tbc_tabControl.IsEnabled = false;
            }));

            // hostSize is the EPL page count times 128 bytes per page. For example, 4 pages give
            // 512 bytes, and total_bytes_length must not exceed that.
            byte ss = msaManager.GetEPLPages(); // new size 
            hostSize = (UInt32)(ss * 128);

            // The pause and the tab lock were applied before the page count was read, so this
            // failure path has to undo both before returning.
            if (total_bytes_length > hostSize)
            {
                Dispatcher.Invoke(new Action(delegate
                {
                    tbc_tabControl.IsEnabled = true;
                    worker.ReportProgress(0, string.Format("Execution Failed"));
                    MessageBox.Show("Length exceeded.\nSize exceeded supported EPL pages", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                }));
                ResumeMonitor();    //Resume the LPMonitor//
            }

            if (status == false)
            {
                return;
            }

            // The buffer is hostSize plus two bytes long, the same length later given to the grid.
            // Its size follows the page count, not total_bytes_length.
            byte[] dg = new byte[hostSize + 2];

            // For a valid index, selected_item is now 128 or 129. bitmask and observables carry
            // the packed lane and observable bits, and dg is the buffer later shown in the grid.
            msaManager.DataPathRelatedEPL((byte)selected_item, bitmask, observables, dg);                          //Sends Data Path Related PML command

            /////////////////////// get cdb status from local for LPL ///////////
            byte[] CDBArray = new byte[10];
            // Waits with the timeOutPMUser timeout and returns the code tested at the end. Only 1
            // counts as success.
            int dis = msaManager.GetCDBStatus(timeOutPMUser, ref CDBArray);
            ///////////////////////

            Dispatcher.Invoke(new Action(delegate
            {
                // The tab control is re-enabled and the monitor resumed whatever dis holds, so the
                // UI is unlocked even after a failed command.
                tbc_tabControl.IsEnabled = true;
            }));

            ResumeMonitor();    //Resume the LPMonitor//

            List<KeyValuePair<string, int>> colName = new List<KeyValuePair<string, int>>();
            List<string> headerDescription = new List<string>();

            // Adds one column key and one copy of the same tooltip text for each byte of hostSize,
            // indexes 0 to hostSize - 1.
            for (int j = 0; j < hostSize; j++)
            {
                colName.Add(new KeyValuePair<string, int>("Record", j));
                headerDescription.Add("Module PM object of one PM parameter consists of 6 to 8 bytes.\n2 bytes – minimum value\n2 bytes – average(mean) value\n2 bytes – maximum value\n2 bytes – an optional current value\nThe sequence of PM records is the sequence of the observables");
            }

            Dispatcher.Invoke(new Action(delegate
            {
                // The grid receives length hostSize + 2 together with dg. It is filled even when
                // the CDB status reports failure.
                data_grid_pm.StartCDBDataGridMonitorEPL((int)hostSize + 2, dg, colName, headerDescription);
            }));

            // Progress 100 with "Success" when the status is 1. Any other status value reports 0
            // with "Execution Failed".
            if (dis == 1)
            {
                worker.ReportProgress(100, string.Format("Success"));
            }
            else
            {
                worker.ReportProgress(0, string.Format("Execution Failed"));
            }

        }
        /// <summary>
        /// Starts the media-side LPL refresh on a new worker, one per click.
        /// </summary>
        private void refresh_media_side_lpl_Click(object sender, RoutedEventArgs e)
        {
            BackgroundWorker worker = new BackgroundWorker();
            {
                // Must be true, or the ReportProgress calls in the DoWork method throw
                // InvalidOperationException.
                worker.WorkerReportsProgress = true;
            }
            worker.DoWork += new DoWorkEventHandler(worker_DoWork_PMMediaSideLPL_Refresh);
            // Progress updates from the worker go to worker_ProgressChanged_pm. Because the worker
            // starts from a UI event, BackgroundWorker raises those updates on the UI thread.
            worker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged_pm);
            worker.RunWorkerAsync();
        }

        void worker_DoWork_PMMediaSideLPL_Refresh(object sender, DoWorkEventArgs e)
        {
            // Media-lane refresh. It runs the same checks as the data-path handler, but on six
            // observables in two bit groups and lanes lane_32 to lane_63, with a fixed 120-byte
            // LPL limit instead of an EPL page count.
            var worker = sender as BackgroundWorker;

            bool lane_snr = false;
            bool pam4_ltp = false;
            bool tx_laser = false;
            bool tx_power1 = false;
            bool rx_power1 = false;
            bool per_lane_temp = false;
            // Only index 0 or 1 overwrites this. For any other index the starting 122 stays in
            // place and fails the > 120 check below.
            UInt32 lengthHost = 122;
            bool status = true;
            int selected_item = -1;
            UInt32 bitmask = 0;
            byte submisioon_observables = 0;
            byte result_observables = 0;
            byte observables_selected_quad = 0;
            byte totallaneselected_quad = 0;

            byte bitmask_8_1 = 0;
            byte bitmask_16_9 = 0;
            byte bitmask_24_17 = 0;
            byte bitmask_32_25 = 0;
            bool[] lane = new bool[32];
            for (int i = 0; i < 32; i++)
            {
                lane[i] = false;
            }
            UInt16 PMlength = 0;

            Dispatcher.Invoke(new Action(delegate
            {
                // cb_media_side supplies the record type index. -1 means no selection.
                selected_item = cb_media_side.SelectedIndex;
                if (selected_item == -1)
                {
                    MessageBox.Show("Please select record type for Media Lane ", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                }
            }));
            if (status == false) return;

            ///////////////check observables////////////////
            Dispatcher.Invoke(new Action(delegate
            {
                // The first two flags form the submission group and the other four the result
                // group when PMlength is built.
                lane_snr = (bool)media_lane_snr.IsChecked;
                pam4_ltp = (bool)media_pam4_ltp.IsChecked;
                tx_laser = (bool)tx_laser_bias.IsChecked;
                tx_power1 = (bool)tx_power.IsChecked;
                rx_power1 = (bool)rx_power.IsChecked;
                per_lane_temp = (bool)per_lane_laser_temp.IsChecked;

                // All six observables unchecked would give a zero count and a zero length, so the
                // request stops here.
                if (!lane_snr && !pam4_ltp && !tx_laser && !tx_power1 && !rx_power1 && !per_lane_temp)
                {
                    MessageBox.Show("Please select observables for Media Lane", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                }
            }));
            if (status == false) return;
            ////////////////////////////////////////////////////

            Dispatcher.Invoke(new Action(delegate
            {
                // lane_32 through lane_63 map in order onto lane[0] through lane[31].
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

                // Packs the lanes eight per byte as in the data-path handler, with lane[i] at bit
                // i of the final mask.
                for (int i = 0; i < 8; i++)
                {
                    bitmask_8_1 = (byte)(bitmask_8_1 | (System.Convert.ToByte(lane[i]) << i));
                }
                for (int i = 0; i < 8; i++)
                {
                    bitmask_16_9 = (byte)(bitmask_16_9 | (System.Convert.ToByte(lane[(i + 8)]) << i));
                }
                for (int i = 0; i < 8; i++)
                {
                    bitmask_24_17 = (byte)(bitmask_24_17 | (System.Convert.ToByte(lane[i + 16]) << i));
                }
                for (int i = 0; i < 8; i++)
                {
                    bitmask_32_25 = (byte)(bitmask_32_25 | (System.Convert.ToByte(lane[i + 24]) << i));
                }
                // For example, lanes 0, 1 and 31 checked give bitmask = 0x80000003.
                bitmask = (UInt32)(bitmask_32_25 & 255) << 24;
                bitmask = bitmask | ((UInt32)(bitmask_24_17 & 255) << 16);
                bitmask = bitmask | ((UInt32)(bitmask_16_9 & 255) << 8);
                bitmask = bitmask | ((UInt32)(bitmask_8_1 & 255));

                if (bitmask == 0)
                {
                    MessageBox.Show("Please select the corresponding lanes for Media Lane", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                }
            }));
            if (status == false) return;

            ////////////////////////////bitmask ////////////////////////
            submisioon_observables = System.Convert.ToByte(lane_snr);
            // submisioon_observables holds lane_snr in bit 0 and pam4_ltp in bit 1.
            // result_observables holds tx_laser, tx_power1, rx_power1 and per_lane_temp in bits 0
            // to 3.
            submisioon_observables = (byte)(submisioon_observables | (System.Convert.ToByte(pam4_ltp) << 1));
            result_observables = System.Convert.ToByte(tx_laser);
            result_observables = (byte)(result_observables | (System.Convert.ToByte(tx_power1) << 1));
            result_observables = (byte)(result_observables | (System.Convert.ToByte(rx_power1) << 2));
            result_observables = (byte)(result_observables | (System.Convert.ToByte(per_lane_temp) << 3));

            ////////////////  Total Bytes conmCalculation formula
            observables_selected_quad = System.Convert.ToByte(lane_snr);
            // Counts all six observable flags, 1 to 6 after the check above. The count is used
            // only for the byte length.
            observables_selected_quad += System.Convert.ToByte(pam4_ltp);
            observables_selected_quad += System.Convert.ToByte(tx_laser);
            observables_selected_quad += System.Convert.ToByte(tx_power1);
            observables_selected_quad += System.Convert.ToByte(rx_power1);
            observables_selected_quad += System.Convert.ToByte(per_lane_temp);

            for (int i = 0; i < 32; i++)
            {
                // Counts checked lanes, 1 to 32 after the mask check.
                totallaneselected_quad += System.Convert.ToByte(lane[i]);
            }

            // PMlength is two bit fields, not a byte count: the submission group in the high byte
            // and the result group in the low byte. For example, lane_snr plus rx_power1 give
            // (0x01 << 8) | 0x04 = 0x0104.
            PMlength = (UInt16)(submisioon_observables << 8);
            PMlength |= result_observables;

            // Bytes are count * 6 for index 0 and count * 8 for index 1. For example, two
            // observables on 3 lanes with index 1 give 2 * 8 * 3 = 48. Here selected_item is
            // passed on as 0 or 1, without the 128/129 mapping used by the clear handler.
            if (selected_item == 0)
            {
                lengthHost = (UInt32)(observables_selected_quad * 6 * totallaneselected_quad);
            }
            else if (selected_item == 1)
            {
                lengthHost = (UInt32)(observables_selected_quad * 8 * totallaneselected_quad);
            }

            // Allows at most 120 bytes. For example, all 6 observables on 3 lanes at 8 bytes give
            // 144 and are rejected. This check runs before PauseMonitor and the tab lock, so
            // returning here needs no resume or re-enable.
            if (lengthHost > 120)
            {
                Dispatcher.Invoke(new Action(delegate
                {
                    MessageBox.Show("Length exceeded.\nCannot perform operation in LPL", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                }));
            }

            if (status == false)
            {
                return;
            }

            // From here the monitor stays paused until ResumeMonitor below. No later early return
            // skips it.
            PauseMonitor();    //Pause the LPMonitor//
            worker.ReportProgress(0, string.Format("Processing"));
            Thread.Sleep(100);
            worker.ReportProgress(40, string.Format("Executing PM Media Side using LPL Command"));
            Thread.Sleep(100);

            Dispatcher.Invoke(new Action(delegate
            {
                // Locks the tabs while the LPL command and status poll run.
                tbc_tabControl.IsEnabled = false;
            }));

            // The reply array comes from PMMediaSideLaneLPL and is handed to the grid as it is. It
            // is not sized in this method.
            byte[] lplReply = msaManager.PMMediaSideLaneLPL((byte)selected_item, bitmask, PMlength);   //Submit PM command

            /////////////////////// get cdb status from local for LPL ///////////
            byte[] CDBArray = new byte[10];
            // The CDB status code decides only the final progress message, not whether the grid is
            // filled.
            int dis = msaManager.GetCDBStatus(timeOutPMUser, ref CDBArray);
            ///////////////////////

            Dispatcher.Invoke(new Action(delegate
            {
                // Unlocks the tabs regardless of the command outcome.
                tbc_tabControl.IsEnabled = true;
            }));

            ResumeMonitor();     //Resume the LPMonitor//

            List<KeyValuePair<string, int>> colName = new List<KeyValuePair<string, int>>();
            List<string> headerDescription = new List<string>();

            // One column per byte of lengthHost, each with the same tooltip text.
            for (int j = 0; j < lengthHost; j++)
            {
                colName.Add(new KeyValuePair<string, int>("Record", j));
                headerDescription.Add("Module PM object of one PM parameter consists of 6 to 8 bytes.\n2 bytes – minimum value\n2 bytes – average(mean) value\n2 bytes – maximum value\n2 bytes – an optional current value\nThe sequence of PM records is the sequence of the observables");
            }

            Dispatcher.Invoke(new Action(delegate
            {
                // The length given is lengthHost + 2, while lplReply keeps whatever length
                // PMMediaSideLaneLPL returned.
                data_grid_pm.StartCDBDataGridMonitor((int)lengthHost + 2, lplReply, colName, headerDescription);
            }));

            // Status 1 reports success at 100. Anything else reports failure at 0.
            if (dis == 1)
            {
                worker.ReportProgress(100, string.Format("Success"));
            }
            else
            {
                worker.ReportProgress(0, string.Format("Execution Failed"));
            }
        }

        /// <summary>
        /// Starts the media-side LPL clear on a new worker with the shared PM progress handler.
        /// </summary>
        private void clear_media_side_lpl_Click(object sender, RoutedEventArgs e)
        {
            BackgroundWorker worker = new BackgroundWorker();
            {
                // Needed for the ReportProgress calls in the DoWork method.
                worker.WorkerReportsProgress = true;
            }
            worker.DoWork += new DoWorkEventHandler(worker_DoWork_PMMediaSideLPL_Clear);
            worker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged_pm);
            worker.RunWorkerAsync();
        }

        void worker_DoWork_PMMediaSideLPL_Clear(object sender, DoWorkEventArgs e)
        {
            // Media-lane clear. It reads the same controls and applies the same checks and length
            // limit as the refresh handler. The one difference is that record index 0 or 1 is sent
            // as 128 or 129.
            var worker = sender as BackgroundWorker;

            bool lane_snr = false;
            bool pam4_ltp = false;
            bool tx_laser = false;
            bool tx_power1 = false;
            bool rx_power1 = false;
            bool per_lane_temp = false;
            // Replaced only for index 0 or 1. Otherwise 122 exceeds the 120-byte limit and the
            // worker returns.
            UInt32 lengthHost = 122;
            bool status = true;
            int selected_item = -1;
            UInt32 bitmask = 0;
            byte submisioon_observables = 0;
            byte result_observables = 0;
            byte observables_selected_quad = 0;
            byte totallaneselected_quad = 0;

            byte bitmask_8_1 = 0;
            byte bitmask_16_9 = 0;
            byte bitmask_24_17 = 0;
            byte bitmask_32_25 = 0;
            bool[] lane = new bool[32];
            for (int i = 0; i < 32; i++)
            {
                lane[i] = false;
            }
            UInt16 PMlength = 0;

            Dispatcher.Invoke(new Action(delegate
            {
                // Reads the same record-type combo box as the refresh handler.
                selected_item = cb_media_side.SelectedIndex;
                if (selected_item == -1)
                {
                    MessageBox.Show("Please select record type for Media Lane ", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                }
            }));
            if (status == false) return;

            ///////////////check observables////////////////
            Dispatcher.Invoke(new Action(delegate
            {
                // The same six observables as refresh, and they feed the same PMlength layout.
                lane_snr = (bool)media_lane_snr.IsChecked;
                pam4_ltp = (bool)media_pam4_ltp.IsChecked;
                tx_laser = (bool)tx_laser_bias.IsChecked;
                tx_power1 = (bool)tx_power.IsChecked;
                rx_power1 = (bool)rx_power.IsChecked;
                per_lane_temp = (bool)per_lane_laser_temp.IsChecked;

                // Stops when no observable is checked, before any lane is read.
                if (!lane_snr && !pam4_ltp && !tx_laser && !tx_power1 && !rx_power1 && !per_lane_temp)
                {
                    MessageBox.Show("Please select observables for Media Lane", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                }
            }));
            if (status == false) return;
            ////////////////////////////////////////////////////

            Dispatcher.Invoke(new Action(delegate
            {
                // lane_32 through lane_63 become lane[0] through lane[31] and then bits 0 to 31 of
                // bitmask.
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

                // Eight lanes per byte, lane[8*g + k] at bit k of byte g.
                for (int i = 0; i < 8; i++)
                {
                    bitmask_8_1 = (byte)(bitmask_8_1 | (System.Convert.ToByte(lane[i]) << i));
                }
                for (int i = 0; i < 8; i++)
                {
                    bitmask_16_9 = (byte)(bitmask_16_9 | (System.Convert.ToByte(lane[(i + 8)]) << i));
                }
                for (int i = 0; i < 8; i++)
                {
                    bitmask_24_17 = (byte)(bitmask_24_17 | (System.Convert.ToByte(lane[i + 16]) << i));
                }
                for (int i = 0; i < 8; i++)
                {
                    bitmask_32_25 = (byte)(bitmask_32_25 | (System.Convert.ToByte(lane[i + 24]) << i));
                }
                // Joins the four bytes high to low. For example, lanes 8 and 16 checked give
                // 0x00010100.
                bitmask = (UInt32)(bitmask_32_25 & 255) << 24;
                bitmask = bitmask | ((UInt32)(bitmask_24_17 & 255) << 16);
                bitmask = bitmask | ((UInt32)(bitmask_16_9 & 255) << 8);
                bitmask = bitmask | ((UInt32)(bitmask_8_1 & 255));

                // Returns before any pause or send when no lane is checked.
                if (bitmask == 0)
                {
                    MessageBox.Show("Please select the corresponding lanes for Media Lane", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                }
            }));
            if (status == false) return;

            ////////////////////////////bitmask ////////////////////////
            submisioon_observables = System.Convert.ToByte(lane_snr);
            // Same bit layout as in refresh: snr and pam4_ltp in the submission group, the four
            // laser and power flags in the result group.
            submisioon_observables = (byte)(submisioon_observables | (System.Convert.ToByte(pam4_ltp) << 1));
            result_observables = System.Convert.ToByte(tx_laser);
            result_observables = (byte)(result_observables | (System.Convert.ToByte(tx_power1) << 1));
            result_observables = (byte)(result_observables | (System.Convert.ToByte(rx_power1) << 2));
            result_observables = (byte)(result_observables | (System.Convert.ToByte(per_lane_temp) << 3));

            ////////////////  Total Bytes conmCalculation formula
            observables_selected_quad = System.Convert.ToByte(lane_snr);
            // Observable count for the length formula, 1 to 6.
            observables_selected_quad += System.Convert.ToByte(pam4_ltp);
            observables_selected_quad += System.Convert.ToByte(tx_laser);
            observables_selected_quad += System.Convert.ToByte(tx_power1);
            observables_selected_quad += System.Convert.ToByte(rx_power1);
            observables_selected_quad += System.Convert.ToByte(per_lane_temp);

            for (int i = 0; i < 32; i++)
            {
                totallaneselected_quad += System.Convert.ToByte(lane[i]);
            }

            // For example, pam4_ltp, tx_laser and per_lane_temp give (0x02 << 8) | 0x09 = 0x0209.
            PMlength = (UInt16)(submisioon_observables << 8);
            PMlength |= result_observables;

            // Index 0 becomes record type 128 with 6 bytes per entry and index 1 becomes 129 with
            // 8. For example, one observable on 20 lanes with index 0 gives 1 * 6 * 20 = 120,
            // which exactly meets the limit.
            if (selected_item == 0)
            {
                selected_item = 128;
                lengthHost = (UInt32)(observables_selected_quad * 6 * totallaneselected_quad);
            }
            else if (selected_item == 1)
            {
                selected_item = 129;
                lengthHost = (UInt32)(observables_selected_quad * 8 * totallaneselected_quad);
            }

            // Anything above 120 bytes is refused before the monitor is paused, so no resume is
            // needed on this path.
            if (lengthHost > 120)
            {
                Dispatcher.Invoke(new Action(delegate
                {
                    MessageBox.Show("Length exceeded.\nCannot perform operation in LPL", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                }));
            }

            if (status == false)
            {
                return;
            }

            // Paired with ResumeMonitor below on the only path that continues.
            PauseMonitor();    //Pause the LPMonitor//
            worker.ReportProgress(0, string.Format("Processing"));
            Thread.Sleep(100);
            worker.ReportProgress(40, string.Format("Executing PM Media Side using LPL Command"));
            Thread.Sleep(100);

            Dispatcher.Invoke(new Action(delegate
            {
                // Tabs stay disabled until the CDB status poll returns.
                tbc_tabControl.IsEnabled = false;
            }));

            // selected_item is 128 or 129 here, unlike the 0 or 1 the refresh handler sends.
            byte[] lplReply = msaManager.PMMediaSideLaneLPL((byte)selected_item, bitmask, PMlength);   //Submit PM command

            /////////////////////// get cdb status from local for LPL ///////////
            byte[] CDBArray = new byte[10];
            // The timeout comes from timeOutPMUser. The returned code selects the final progress
            // message.
            int dis = msaManager.GetCDBStatus(timeOutPMUser, ref CDBArray);
            ///////////////////////

            Dispatcher.Invoke(new Action(delegate
            {
                // Restores the tab control whatever the status code.
                tbc_tabControl.IsEnabled = true;
            }));

            ResumeMonitor();     //Resume the LPMonitor//

            List<KeyValuePair<string, int>> colName = new List<KeyValuePair<string, int>>();
            List<string> headerDescription = new List<string>();

            // Column keys run from 0 to lengthHost - 1, one per reply byte.
            for (int j = 0; j < lengthHost; j++)
            {
                colName.Add(new KeyValuePair<string, int>("Record", j));
                headerDescription.Add("Module PM object of one PM parameter consists of 6 to 8 bytes.\n2 bytes – minimum value\n2 bytes – average(mean) value\n2 bytes – maximum value\n2 bytes – an optional current value\nThe sequence of PM records is the sequence of the observables");
            }

            Dispatcher.Invoke(new Action(delegate
            {
                // Shows lplReply with length lengthHost + 2 in the PM grid.
                data_grid_pm.StartCDBDataGridMonitor((int)lengthHost + 2, lplReply, colName, headerDescription);
            }));

            // Only status 1 counts as success.
            if (dis == 1)
            {
                worker.ReportProgress(100, string.Format("Success"));
            }
            else
            {
                worker.ReportProgress(0, string.Format("Execution Failed"));
            }
        }

        /// <summary>
        /// Starts worker_DoWork_PMMediaSideEPL_Refresh on a new worker, reporting through the
        /// shared PM progress handler.
        /// </summary>
        private void refresh_media_side_epl_Click(object sender, RoutedEventArgs e)
        {
            BackgroundWorker worker = new BackgroundWorker();
            {
                // Required for that DoWork method to call ReportProgress.
                worker.WorkerReportsProgress = true;
            }
            worker.DoWork += new DoWorkEventHandler(worker_DoWork_PMMediaSideEPL_Refresh);
            worker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged_pm);
            worker.RunWorkerAsync();
        }
        #endregion
    }
}
