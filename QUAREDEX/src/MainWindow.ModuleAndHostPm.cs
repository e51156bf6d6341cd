/*
 * Runs performance-monitoring (PM) commands against a module from WPF buttons, each on a
 * BackgroundWorker so the window stays responsive. A DoWork handler reads and checks the form
 * through Dispatcher.Invoke and turns the checked observables and lanes into bitmasks and an
 * expected byte length. It then calls PauseMonitor, disables tbc_tabControl, sends the command
 * through msaManager, and reads the CDB status. After that it re-enables the tab control, calls
 * ResumeMonitor, and fills data_grid_pm with the reply. Progress text goes to
 * worker_ProgressChanged_pm, and every handler ends by reporting "Success" or "Execution Failed".
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.ComponentModel;
using static QUAREDEX.MSAManager;
using System.Timers;
using System.Threading;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Reflection;
using System.Windows.Forms.Integration;

namespace QUAREDEX
{
    public partial class MainWindow : Window
    {
        #region PM Feature
        /// <summary>
        /// Queries which host-side and media-side monitors the module offers and shows the two
        /// reply fields in data_grid_pm. It has no form input to check, so it goes straight to the
        /// command. Success comes from the first reply byte, not from GetCDBStatus.
        /// </summary>
        private void worker_DoWork_PMAdditionalFeature(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            // The six-byte array is only a placeholder, because the result of PMAdditionalFeatures
            // replaces it.
            byte[] rx = new byte[6];

            // The monitor stays paused from here until ResumeMonitor below, so the PM command has
            // the module interface to itself.
            PauseMonitor();

            // Each status report is followed by a 100 ms sleep, which adds 200 ms before the
            // command is sent.
            worker.ReportProgress(0, string.Format("Processing"));
            Thread.Sleep(100);
            worker.ReportProgress(40, string.Format("Executing PM Additional Feature Command"));
            Thread.Sleep(100);

            // Dispatcher.Invoke runs on the UI thread and blocks this worker until it finishes.
            // The tab control is therefore disabled before the command starts.
            Dispatcher.Invoke(new Action(() =>
            {
                tbc_tabControl.IsEnabled = false;
            }));

            rx = msaManager.PMAdditionalFeatures();

            Dispatcher.Invoke(new Action(() =>
            {
                tbc_tabControl.IsEnabled = true;
            }));

            ResumeMonitor();

            // Names and descriptions go in matching order, so entry n of RecordDescription
            // explains entry n of RecordName.
            List<string> RecordName = new List<string>();
            RecordName.Add("HostSide Monitors");
            RecordName.Add("MediaSideMonitors");

            List<string> RecordDescription = new List<string>();
            RecordDescription.Add("Bit 0: Bool: Host Side SNR monitor available\n" +
                                "Bit 1: Bool: Host Side LTP monitor available"
                                );
            RecordDescription.Add("Bit 0: Bool: Media Side SNR monitor available\n" +
                                "Bit 1: Bool: Media Side LTP monitor available"
                                );
            // The grid is a UI control, so it is filled through the dispatcher. The tab control is
            // already re-enabled at this point.
            Dispatcher.Invoke(new Action(() =>
            {
                data_grid_pm.StartCDBDataGrid(4, rx, RecordName, RecordDescription);
            }));

            // A first reply byte of 1 counts as success. Any other value reports progress 0 with
            // "Execution Failed", even though the grid has already been filled.
            if (rx[0] == 1)
            {
                worker.ReportProgress(100, string.Format("Success"));
            }
            else
            {
                worker.ReportProgress(0, string.Format("Execution Failed"));
            }
        }
        #endregion

        #region Module PM
        /// <summary>
        /// Starts the Module PM LPL clear work on a new BackgroundWorker. Progress reports go to
        /// worker_ProgressChanged_pm, which runs on the UI thread.
        /// </summary>
        private void Clear_Module_PM_LPL_Click(object sender, RoutedEventArgs e)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;
            worker.DoWork += new DoWorkEventHandler(worker_DoWork_ModulePMLPL_Clear);
            worker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged_pm);
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Validates the Module PM form, sends the Module PM command with the reply in the LPL,
        /// waits for the CDB status and shows the reply bytes in the grid. All validation happens
        /// before PauseMonitor, so an early return never leaves the monitor paused or the tab
        /// control disabled.
        /// </summary>
        private void worker_DoWork_ModulePMLPL_Clear(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            // The value 122 only sizes the placeholder rx. For combo index 0 or 1 it is replaced
            // by the computed record length; any other index keeps 122.
            byte length = 122;
            bool status = true;
            byte[] rx = new byte[length];
            bool temp = false, vcc = false, aux1 = false, aux2 = false, aux3 = false;
            int selected_item = -1;
            byte observables = 0;
            byte noOfRecords = 0;

            // The return inside the lambda only leaves the lambda. The status flag carries the
            // failure out so the worker can stop on the next check.
            Dispatcher.Invoke(new Action(() =>
            {
                selected_item = cb_module_pm.SelectedIndex;

                if (selected_item == -1)
                {
                    MessageBox.Show("Please select record type for Module PM ", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                    return;
                }
            }));

            // Stops after the user dismisses the error box, with nothing sent and no progress
            // reported.
            if (status == false)
                return;

            // IsChecked is a nullable bool, and the cast throws if a box is in its indeterminate
            // (null) state.
            Dispatcher.Invoke(new Action(() =>
            {
                temp = (bool)module_temperature_module_pm.IsChecked;
                vcc = (bool)vcc_module_pm.IsChecked;
                aux1 = (bool)aux1_module_pm.IsChecked;
                aux2 = (bool)aux2_module_pm.IsChecked;
                aux3 = (bool)aux3_module_pm.IsChecked;

                if (temp == false && vcc == false && aux1 == false && aux2 == false && aux3 == false)
                {
                    MessageBox.Show("Please select observables for Module PM", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                    return;
                }
            }));

            if (status == false)
                return;

            // Packs the five observables into bits 0 to 4 in form order. For example, checking
            // only temperature and aux2 gives 0b01001 = 0x09.
            observables = Convert.ToByte(temp);
            observables |= (byte)(Convert.ToByte(vcc) << 1);
            observables |= (byte)(Convert.ToByte(aux1) << 2);
            observables |= (byte)(Convert.ToByte(aux2) << 3);
            observables |= (byte)(Convert.ToByte(aux3) << 4);

            // Counts the checked observables, so the count ranges from 1 to 5 after validation.
            // With temperature and aux2 checked, the count is 2.
            noOfRecords = Convert.ToByte(temp);
            noOfRecords += Convert.ToByte(vcc);
            noOfRecords += Convert.ToByte(aux1);
            noOfRecords += Convert.ToByte(aux2);
            noOfRecords += Convert.ToByte(aux3);


            // Combo index 0 is sent as record type 0x80 with 6 bytes per observable, and index 1
            // as 0x81 with 8 bytes. With 2 observables, index 0 gives 12 bytes and index 1 gives
            // 16. Even the largest case, 5 × 8 = 40, fits in a byte.
            if (selected_item == 0)
            {
                selected_item = (0x80);
                length = (byte)(noOfRecords * 6);
            }
            else if (selected_item == 1)
            {
                selected_item = (0x81);
                length = (byte)(noOfRecords * 8);
            }

            // Pausing happens only after validation has passed, so every path from here on reaches
            // ResumeMonitor.
            PauseMonitor();

            worker.ReportProgress(0, string.Format("Processing"));
            Thread.Sleep(100);
            worker.ReportProgress(40, string.Format("Executing Module PM using LPL Command"));
            Thread.Sleep(100);

            Dispatcher.Invoke(new Action(() =>
            {
                tbc_tabControl.IsEnabled = false;
            }));

            // The array returned here replaces the 122-byte placeholder and is what the grid
            // shows.
            rx = msaManager.ModulePMUsingLPL((byte)selected_item, observables);

            byte[] CDBArray = new byte[10];
            // Blocks until the CDB command completes or timeOutPMUser expires. A return of 1 means
            // success; the reply in rx is what the grid shows.
            int status_int = msaManager.GetCDBStatus(timeOutPMUser, ref CDBArray);

            // The tab control is re-enabled and the monitor resumed before the grid is built,
            // whatever status came back.
            Dispatcher.Invoke(new Action(() =>
            {
                tbc_tabControl.IsEnabled = true;
            }));

            ResumeMonitor();

            // Builds one name and description pair per expected reply byte, not per record. A
            // length of 12 gives entries "Record" 0 to 11, each with the same description text.
            List<KeyValuePair<string, int>> RecordName = new List<KeyValuePair<string, int>>();
            List<string> RecordDescription = new List<string>();
            for (int i = 0; i < length; i++)
            {
                RecordName.Add(new KeyValuePair<string, int>("Record", i));
                RecordDescription.Add("Module PM object of one PM parameter consists of 6 to 8 bytes.\n" +
                                    "2 bytes – minimum value\n" +
                                    "2 bytes – average(mean) value\n" +
                                    "2 bytes – maximum value\n" +
                                    "2 bytes – an optional current value\n" +
                                    "The sequence of PM records is the sequence of the observables"
                                    );
            }
            Dispatcher.Invoke(new Action(() =>
            {
                // The grid is given two more bytes than the record length. This is the same
                // two-byte extra that the EPL handlers add to their buffer size.
                data_grid_pm.StartCDBDataGridMonitor((length + 2), rx, RecordName, RecordDescription);
            }));
            // Success here is judged by the CDB status code, where 1 means success. The reply
            // itself is not checked.
            if (status_int == 1)
            {
                worker.ReportProgress(100, string.Format("Success"));
            }
            else
            {
                worker.ReportProgress(0, string.Format("Execution Failed"));
            }
        }

        /// <summary>
        /// Starts the Module PM LPL refresh work on a new BackgroundWorker, reporting to the same
        /// progress handler as the clear button.
        /// </summary>
        private void Refresh_Module_PM_LPL_Click(object sender, RoutedEventArgs e)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;
            worker.DoWork += new DoWorkEventHandler(worker_DoWork_ModulePMLPL_Refresh);
            worker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged_pm);
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Same steps as the Module PM LPL clear handler, with the same form checks, bitmask and
        /// length. The one difference is that the combo index itself (0 or 1) is sent as the record
        /// type byte, with no mapping to 0x80 or 0x81.
        /// </summary>
        private void worker_DoWork_ModulePMLPL_Refresh(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            byte length = 122;
            bool status = true;
            byte[] rx = new byte[length];
            bool temp = false, vcc = false, aux1 = false, aux2 = false, aux3 = false;
            int selected_item = -1;
            byte observables = 0;
            byte noOfRecords = 0;

            Dispatcher.Invoke(new Action(() =>
            {
                selected_item = cb_module_pm.SelectedIndex;

                if (selected_item == -1)
                {
                    MessageBox.Show("Please select record type for Module PM ", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                    return;
                }
            }));

            if (status == false)
                return;

            Dispatcher.Invoke(new Action(() =>
            {
                temp = (bool)module_temperature_module_pm.IsChecked;
                vcc = (bool)vcc_module_pm.IsChecked;
                aux1 = (bool)aux1_module_pm.IsChecked;
                aux2 = (bool)aux2_module_pm.IsChecked;
                aux3 = (bool)aux3_module_pm.IsChecked;

                if (temp == false && vcc == false && aux1 == false && aux2 == false && aux3 == false)
                {
                    MessageBox.Show("Please select observables for Module PM", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                    return;
                }
            }));

            if (status == false)
                return;

            observables = Convert.ToByte(temp);
            observables |= (byte)(Convert.ToByte(vcc) << 1);
            observables |= (byte)(Convert.ToByte(aux1) << 2);
            observables |= (byte)(Convert.ToByte(aux2) << 3);
            observables |= (byte)(Convert.ToByte(aux3) << 4);

            noOfRecords = Convert.ToByte(temp);
            noOfRecords += Convert.ToByte(vcc);
            noOfRecords += Convert.ToByte(aux1);
            noOfRecords += Convert.ToByte(aux2);
            noOfRecords += Convert.ToByte(aux3);


            // Only the length depends on the combo index here, at 6 or 8 bytes per observable,
            // while selected_item keeps its raw value.
            if (selected_item == 0)
            {
                length = (byte)(noOfRecords * 6);
            }
            else if (selected_item == 1)
            {
                length = (byte)(noOfRecords * 8);
            }

            PauseMonitor();

            worker.ReportProgress(0, string.Format("Processing"));
            Thread.Sleep(100);
            worker.ReportProgress(40, string.Format("Executing Module PM using LPL Command"));
            Thread.Sleep(100);

            Dispatcher.Invoke(new Action(() =>
            {
                tbc_tabControl.IsEnabled = false;
            }));

            // The cast sends 0 or 1, the combo index, as the record type.
            rx = msaManager.ModulePMUsingLPL((byte)selected_item, observables);

            byte[] CDBArray = new byte[10];
            int status_int = msaManager.GetCDBStatus(timeOutPMUser, ref CDBArray);

            Dispatcher.Invoke(new Action(() =>
            {
                tbc_tabControl.IsEnabled = true;
            }));

            ResumeMonitor();

            List<KeyValuePair<string, int>> RecordName = new List<KeyValuePair<string, int>>();
            List<string> RecordDescription = new List<string>();
            for (int i = 0; i < length; i++)
            {
                RecordName.Add(new KeyValuePair<string, int>("Record", i));
                RecordDescription.Add("Module PM object of one PM parameter consists of 6 to 8 bytes.\n" +
                                    "2 bytes – minimum value\n" +
                                    "2 bytes – average(mean) value\n" +
                                    "2 bytes – maximum value\n" +
                                    "2 bytes – an optional current value\n" +
                                    "The sequence of PM records is the sequence of the observables"
                                    );
            }
            Dispatcher.Invoke(new Action(() =>
            {
                // The grid length is two more than the record length, as in the clear handler.
                data_grid_pm.StartCDBDataGridMonitor((length + 2), rx, RecordName, RecordDescription);
            }));
            if (status_int == 1)
            {
                worker.ReportProgress(100, string.Format("Success"));
            }
            else
            {
                worker.ReportProgress(0, string.Format("Execution Failed"));
            }
        }

        /// <summary>
        /// Starts the Module PM EPL clear work on a new BackgroundWorker.
        /// </summary>
        private void Clear_Module_PM_EPL_Click(object sender, RoutedEventArgs e)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;
            worker.DoWork += new DoWorkEventHandler(worker_DoWork_ModulePMEPL_Clear);
            worker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged_pm);
            worker.RunWorkerAsync();

        }

        /// <summary>
        /// Like the LPL clear handler, but the reply is written into a caller-sized buffer in the
        /// EPL. The buffer size comes from the module's EPL page count. PauseMonitor is called
        /// before the size check here, so the failure path must resume the monitor itself.
        /// </summary>
        private void worker_DoWork_ModulePMEPL_Clear(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            bool status = true;
            bool temp = false, vcc = false, aux1 = false, aux2 = false, aux3 = false;
            // The length is a uint here, but it is still computed through a byte cast, with a
            // largest value of 5 × 8 = 40.
            uint length = 0;
            int selected_item = -1;
            byte observables = 0;
            byte noOfRecords = 0;

            Dispatcher.Invoke(new Action(() =>
            {
                selected_item = cb_module_pm.SelectedIndex;

                if (selected_item == -1)
                {
                    MessageBox.Show("Please select record type for Module PM ", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                    return;
                }
            }));

            if (status == false)
                return;

            Dispatcher.Invoke(new Action(() =>
            {
                temp = (bool)module_temperature_module_pm.IsChecked;
                vcc = (bool)vcc_module_pm.IsChecked;
                aux1 = (bool)aux1_module_pm.IsChecked;
                aux2 = (bool)aux2_module_pm.IsChecked;
                aux3 = (bool)aux3_module_pm.IsChecked;

                if (temp == false && vcc == false && aux1 == false && aux2 == false && aux3 == false)
                {
                    MessageBox.Show("Please select observables for Module PM", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                    return;
                }
            }));

            if (status == false)
                return;

            observables = Convert.ToByte(temp);
            observables |= (byte)(Convert.ToByte(vcc) << 1);
            observables |= (byte)(Convert.ToByte(aux1) << 2);
            observables |= (byte)(Convert.ToByte(aux2) << 3);
            observables |= (byte)(Convert.ToByte(aux3) << 4);

            noOfRecords = Convert.ToByte(temp);
            noOfRecords += Convert.ToByte(vcc);
            noOfRecords += Convert.ToByte(aux1);
            noOfRecords += Convert.ToByte(aux2);
            noOfRecords += Convert.ToByte(aux3);

            // PauseMonitor runs before the EPL size check, which is why the rejection branch below
            // calls ResumeMonitor.
            PauseMonitor();

            // Uses the same mapping as the LPL clear handler: index 0 becomes 0x80 with 6 bytes
            // per observable, and index 1 becomes 0x81 with 8 bytes.
            if (selected_item == 0)
            {
                selected_item = (0x80);
                length = (byte)(noOfRecords * 6);
            }
            else if (selected_item == 1)
            {
                selected_item = (0x81);
                length = (byte)(noOfRecords * 8);
            }

            worker.ReportProgress(0, string.Format("Processing"));
            Thread.Sleep(100);
            worker.ReportProgress(40, string.Format("Executing Module PM using EPL Command"));
            Thread.Sleep(100);

            Dispatcher.Invoke(new Action(() =>
            {
                tbc_tabControl.IsEnabled = false;
            }));

            // The buffer holds 128 bytes per EPL page plus 2. For example, 2 pages give 2 × 128 +
            // 2 = 258 bytes. With 0 pages the buffer is only 2 bytes, and any selection longer
            // than that is rejected.
            uint supportedEPLLen = msaManager.GetEPLPages() * 128u + (UInt16)2;
            byte[] rx = new byte[supportedEPLLen];

            // The rejection branch re-enables the tab control, reports failure and shows the error
            // inside one dispatcher call. It then resumes the monitor, so the state matches what
            // it was before the command.
            if (length > supportedEPLLen)
            {
                Dispatcher.Invoke(new Action(() =>
                {
                    tbc_tabControl.IsEnabled = true;
                    worker.ReportProgress(0, string.Format("Execution Failed"));
                    MessageBox.Show("Length exceeded.\nSize exceeded supported EPL pages", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                    return;
                }));
                ResumeMonitor();
            }
            // Stops here when the size check failed, and no command is sent.
            if (status == false)
                return;


            // The reply is written into the rx buffer passed in, not returned, so rx must be
            // allocated at the full EPL size first.
            msaManager.ModulePMUsingEPL((byte)selected_item, observables, rx);

            byte[] CDBArray = new byte[10];
            int status_int = msaManager.GetCDBStatus(timeOutPMUser, ref CDBArray);

            Dispatcher.Invoke(new Action(() =>
            {
                tbc_tabControl.IsEnabled = true;
            }));

            ResumeMonitor();

            List<KeyValuePair<string, int>> RecordName = new List<KeyValuePair<string, int>>();
            List<string> RecordDescription = new List<string>();
            for (int i = 0; i < length; i++)
            {
                RecordName.Add(new KeyValuePair<string, int>("Record", i));
                RecordDescription.Add("Module PM object of one PM parameter consists of 6 to 8 bytes.\n" +
                                    "2 bytes – minimum value\n" +
                                    "2 bytes – average(mean) value\n" +
                                    "2 bytes – maximum value\n" +
                                    "2 bytes – an optional current value\n" +
                                    "The sequence of PM records is the sequence of the observables"
                                    );
            }

            Dispatcher.Invoke(new Action(() =>
            {
                // Uses the EPL grid variant, given the record length plus 2 and the EPL-sized
                // buffer.
                data_grid_pm.StartCDBDataGridMonitorEPL((int)(length + 2), rx, RecordName, RecordDescription);
            }));

            // Success is judged only by the CDB status code, where 1 means success.
            if (status_int == 1)
            {
                worker.ReportProgress(100, string.Format("Success"));
            }
            else
            {
                worker.ReportProgress(0, string.Format("Execution Failed"));
            }
        }

        /// <summary>
        /// Starts the Module PM EPL refresh work on a new BackgroundWorker.
        /// </summary>
        private void Refresh_Module_PM_EPL_Click(object sender, RoutedEventArgs e)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;
            worker.DoWork += new DoWorkEventHandler(worker_DoWork_ModulePMEPL_Refresh);
            worker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged_pm);
            worker.RunWorkerAsync();

        }

        /// <summary>
        /// Same flow as the EPL clear handler, including the size check and its ResumeMonitor on
        /// rejection. As in the LPL refresh, the raw combo index (0 or 1) is sent as the record
        /// type.
        /// </summary>
        private void worker_DoWork_ModulePMEPL_Refresh(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            bool status = true;
            bool temp = false, vcc = false, aux1 = false, aux2 = false, aux3 = false;
            uint length = 0;
            int selected_item = -1;
            byte observables = 0;
            byte noOfRecords = 0;

            Dispatcher.Invoke(new Action(() =>
            {
                selected_item = cb_module_pm.SelectedIndex;

                if (selected_item == -1)
                {
                    MessageBox.Show("Please select record type for Module PM ", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                    return;
                }
            }));

            if (status == false)
                return;

            Dispatcher.Invoke(new Action(() =>
            {
                temp = (bool)module_temperature_module_pm.IsChecked;
                vcc = (bool)vcc_module_pm.IsChecked;
                aux1 = (bool)aux1_module_pm.IsChecked;
                aux2 = (bool)aux2_module_pm.IsChecked;
                aux3 = (bool)aux3_module_pm.IsChecked;

                if (temp == false && vcc == false && aux1 == false && aux2 == false && aux3 == false)
                {
                    MessageBox.Show("Please select observables for Module PM", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                    return;
                }
            }));

            if (status == false)
                return;

            observables = Convert.ToByte(temp);
            observables |= (byte)(Convert.ToByte(vcc) << 1);
            observables |= (byte)(Convert.ToByte(aux1) << 2);
            observables |= (byte)(Convert.ToByte(aux2) << 3);
            observables |= (byte)(Convert.ToByte(aux3) << 4);

            noOfRecords = Convert.ToByte(temp);
            noOfRecords += Convert.ToByte(vcc);
            noOfRecords += Convert.ToByte(aux1);
            noOfRecords += Convert.ToByte(aux2);
            noOfRecords += Convert.ToByte(aux3);

            PauseMonitor();


            // Only the length depends on the combo index, at 6 or 8 bytes per observable, and
            // selected_item is not remapped.
            if (selected_item == 0)
            {
                length = (byte)(noOfRecords * 6);
            }
            else if (selected_item == 1)
            {
                length = (byte)(noOfRecords * 8);
            }

            worker.ReportProgress(0, string.Format("Processing"));
            Thread.Sleep(100);
            worker.ReportProgress(40, string.Format("Executing Module PM using EPL Command"));
            Thread.Sleep(100);

            Dispatcher.Invoke(new Action(() =>
            {
                tbc_tabControl.IsEnabled = false;
            }));

            // Sized like the clear handler's buffer, at 128 bytes per EPL page plus 2.
            uint supportedEPLLen = msaManager.GetEPLPages() * 128u + (UInt16)2;
            byte[] rx = new byte[supportedEPLLen];

            // Rejection re-enables the tabs, reports failure and resumes the monitor before
            // returning.
            if (length > supportedEPLLen)
            {
                Dispatcher.Invoke(new Action(() =>
                {
                    tbc_tabControl.IsEnabled = true;
                    worker.ReportProgress(0, string.Format("Execution Failed"));
                    MessageBox.Show("Length exceeded.\nSize exceeded supported EPL pages", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                    return;
                }));
                ResumeMonitor();
            }
            if (status == false)
                return;

            // Sends the raw combo index as the record type and fills rx in place.
            msaManager.ModulePMUsingEPL((byte)selected_item, observables, rx);

            byte[] CDBArray = new byte[10];
            int status_int = msaManager.GetCDBStatus(timeOutPMUser, ref CDBArray);

            Dispatcher.Invoke(new Action(() =>
            {
                tbc_tabControl.IsEnabled = true;
            }));

            ResumeMonitor();

            List<KeyValuePair<string, int>> RecordName = new List<KeyValuePair<string, int>>();
            List<string> RecordDescription = new List<string>();
            for (int i = 0; i < length; i++)
            {
                RecordName.Add(new KeyValuePair<string, int>("Record", i));
                RecordDescription.Add("Module PM object of one PM parameter consists of 6 to 8 bytes.\n" +
                                    "2 bytes – minimum value\n" +
                                    "2 bytes – average(mean) value\n" +
                                    "2 bytes – maximum value\n" +
                                    "2 bytes – an optional current value\n" +
                                    "The sequence of PM records is the sequence of the observables"
                                    );
            }

            Dispatcher.Invoke(new Action(() =>
            {
                data_grid_pm.StartCDBDataGridMonitorEPL((int)(length + 2), rx, RecordName, RecordDescription);
            }));

            if (status_int == 1)
            {
                worker.ReportProgress(100, string.Format("Success"));
            }
            else
            {
                worker.ReportProgress(0, string.Format("Execution Failed"));
            }
        }
        #endregion

        #region PM Host Lane
        /// <summary>
        /// Starts the host-side lane PM LPL clear work on a new BackgroundWorker.
        /// </summary>
        private void Clear_Host_Side_LPL_Click(object sender, RoutedEventArgs e)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;
            worker.DoWork += new DoWorkEventHandler(worker_DoWork_ModulePMHostSideLPL_Clear);
            worker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged_pm);
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Validates the host-lane form, turns the 32 lane boxes into a lane bitmask and checks
        /// that the expected reply fits in the LPL before pausing the monitor. It then sends the
        /// host-side PM command and shows the reply. All three checks (record type, observables,
        /// lanes) and the length limit run before PauseMonitor.
        /// </summary>
        private void worker_DoWork_ModulePMHostSideLPL_Clear(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            bool lane_snr = false, pam4_ltp = false, ber = false;
            // The value 122 only sizes the placeholder rx. The real length is computed from
            // records, bytes per record and lanes.
            uint length = 122;
            bool status = true;
            byte[] rx = new byte[length];
            int selected_item = -1;
            uint bitmask = 0;
            byte observables = 0;
            byte noOfRecords = 0;
            byte noOfLanes = 0;
            
            byte bitmask_8_1 = 0;
            byte bitmask_16_9 = 0;
            byte bitmask_24_17 = 0;
            byte bitmask_32_25 = 0;
            // There is one flag per host lane, from lane_0 to lane_31, filled from the check boxes
            // below.
            bool[] lane = new bool[32];

            for (int i = 0; i < 32; i++)
            {
                lane[i] = false;
            }

            // The return inside the lambda only leaves the lambda, and status signals the worker
            // to stop.
            Dispatcher.Invoke(new Action(() =>
            {
                selected_item = cb_host_side.SelectedIndex;

                if (selected_item == -1)
                {
                    MessageBox.Show("Please select record type for Host Lane ", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                    return;
                }
            }));

            if (status == false)
                return;

            Dispatcher.Invoke(new Action(() =>
            {
                lane_snr = (bool)host_lane_snr.IsChecked;
                pam4_ltp = (bool)host_pam4_ltp.IsChecked;
                ber = (bool)host_ber.IsChecked;

                if (lane_snr == false && pam4_ltp == false && ber == false)
                {
                    MessageBox.Show("Please select observables for Host Lane", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                    return;
                }
            }));

            if (status == false)
                return;

            #region Lane
            // The lane boxes are read and packed in one dispatcher call, because the check boxes
            // can only be touched on the UI thread.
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

                // Each loop packs eight lanes into one byte with the lowest lane in bit 0. For
                // example, lanes 0 and 9 give bitmask_8_1 = 0x01 and bitmask_16_9 = 0x02.
                for (int i = 0; i < 8; i++)
                {
                    bitmask_8_1 |= (byte)(System.Convert.ToByte(lane[i]) << i);
                }
                for (int i = 0; i < 8; i++)
                {
                    bitmask_16_9 |= (byte)(System.Convert.ToByte(lane[i + 8]) << i);
                }
                for (int i = 0; i < 8; i++)
                {
                    bitmask_24_17 |= (byte)(System.Convert.ToByte(lane[i + 16]) << i);
                }
                for (int i = 0; i < 8; i++)
                {
                    bitmask_32_25 |= (byte)(System.Convert.ToByte(lane[i + 24]) << i);
                }

                // Joins the four bytes with lanes 0 to 7 in the low byte. Lanes 0 and 9 give
                // 0x00000201.
                bitmask = (bitmask_32_25 & 0xffU) << 24;
                bitmask |= (bitmask_24_17 & 0xffU) << 16;
                bitmask |= (bitmask_16_9 & 0xffU) << 8;
                bitmask |= (bitmask_8_1 & 0xffU);

                // A zero mask means no lane is selected, so the worker stops before anything is
                // sent.
                if (bitmask == 0)
                {
                    MessageBox.Show("Please select the corresponding lanes for Host Lane", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                    return;
                }
            }));
            if (status == false)
                return;
            #endregion

            // Packs lane SNR, PAM4 LTP and BER into bits 0 to 2. For example, SNR and BER together
            // give 0b101 = 0x05.
            observables = Convert.ToByte(lane_snr);
            observables |= (byte)(Convert.ToByte(pam4_ltp) << 1);
            observables |= (byte)(Convert.ToByte(ber) << 2);

            noOfRecords = Convert.ToByte(lane_snr);
            noOfRecords += Convert.ToByte(pam4_ltp);
            noOfRecords += Convert.ToByte(ber);

            // Counts the selected lanes, from 1 to 32. This count sets how many records the reply
            // carries.
            for (int i = 0; i < 32; i++)
            {
                noOfLanes += Convert.ToByte(lane[i]);
            }

            // The length is observables × bytes per record × lanes. For example, 2 observables on
            // 2 lanes with index 0 gives 2 × 6 × 2 = 24. With index 1 on 8 lanes it gives 2 × 8 ×
            // 8 = 128.
            if (selected_item == 0)
            {
                selected_item = (0x80);
                length = noOfRecords * 6U * noOfLanes;
            }
            else if (selected_item == 1)
            {
                selected_item = (0x81);
                length = noOfRecords * 8U * noOfLanes;
            }

            // Anything over 120 bytes is refused for LPL, so the 128-byte example above stops
            // here. This check runs before PauseMonitor, so no resume is needed.
            if (length > 120)
            {
                Dispatcher.Invoke(new Action(() =>
                {
                    MessageBox.Show("Length exceeded.\nCannot perform operation in LPL", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    status = false;
                    return;
                }));
            }
            if (status == false)
                return;


            // Pausing happens only after all checks pass, and every path below reaches
            // ResumeMonitor.
            PauseMonitor();

            worker.ReportProgress(0, string.Format("Processing"));
            Thread.Sleep(100);
            worker.ReportProgress(40, string.Format("Executing PM Host Side using LPL Command"));
            Thread.Sleep(100);

            Dispatcher.Invoke(new Action(() =>
            {
                tbc_tabControl.IsEnabled = false;
            }));

            // Sends the mapped record type (0x80 or 0x81), the 32-bit lane mask and the
            // observables byte. The returned array replaces the placeholder.
            rx = msaManager.PMHostSideLaneLPL((byte)selected_item, bitmask, observables);

            byte[] CDBArray = new byte[10];
            int status_int = msaManager.GetCDBStatus(timeOutPMUser, ref CDBArray);

            Dispatcher.Invoke(new Action(() =>
            {
                tbc_tabControl.IsEnabled = true;
            }));

            ResumeMonitor();

            List<KeyValuePair<string, int>> RecordName = new List<KeyValuePair<string, int>>();
            List<string> RecordDescription = new List<string>();
            // Adds one entry per expected reply byte. A 24-byte reply gives "Record" 0 to 23.
            for (int i = 0; i < length; i++)
            {
                RecordName.Add(new KeyValuePair<string, int>("Record", i));
                RecordDescription.Add("Module PM object of one PM parameter consists of 6 to 8 bytes.\n" +
                                    "2 bytes – minimum value\n" +
                                    "2 bytes – average(mean) value\n" +
                                    "2 bytes – maximum value\n" +
                                    "2 bytes – an optional current value\n" +
                                    "The sequence of PM records is the sequence of the observables"
                                    );
            }
            Dispatcher.Invoke(new Action(() =>
            {
                // The grid gets the record length plus 2, as in the module LPL handlers.
                data_grid_pm.StartCDBDataGridMonitor((int)(length + 2), rx, RecordName, RecordDescription);
            }));
            if (status_int == 1)
            {
                worker.ReportProgress(100, string.Format("Success"));
            }
            else
            {
                worker.ReportProgress(0, string.Format("Execution Failed"));
            }
        }

        /// <summary>
        /// Starts worker_DoWork_ModulePMHostSideLPL_Refresh on a new BackgroundWorker, with
        /// progress going to the same handler.
        /// </summary>
        private void Refresh_Host_Side_LPL_Click(object sender, RoutedEventArgs e)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;
            worker.DoWork += new DoWorkEventHandler(worker_DoWork_ModulePMHostSideLPL_Refresh);
            worker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged_pm);
            worker.RunWorkerAsync();
        }
        #endregion
    }
}
