/*
 * Runs the firmware-features and performance actions on background workers so the window stays
 * responsive. For firmware features, the worker pauses the monitor, disables the tab control while
 * msaManager queries the module, then resumes the monitor and re-enables the tabs. It then pairs
 * the returned status bytes with parallel name and description lists and hands all three to the
 * feature data grid. Progress and result messages for both actions go through the shared
 * worker_ProgressChanged_Features handler.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.Win32;
using System.Threading;
using System.Windows.Threading;
using System.Windows.Controls.Primitives;


namespace QUAREDEX
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Firmware Features processing
        /// </summary>
        private void Fw_features_Click(object sender, RoutedEventArgs e)
        {
            // WorkerReportsProgress must be true, otherwise each ReportProgress call in the DoWork
            // handler throws InvalidOperationException.
            BackgroundWorker worker = new BackgroundWorker { WorkerReportsProgress = true };
            worker.DoWork += worker_DoWork_FWFeatures;
            worker.ProgressChanged += worker_ProgressChanged_Features;
            // RunWorkerAsync returns at once, and DoWork runs on a thread-pool thread. Because the
            // worker is started from the UI thread, ProgressChanged is raised back on the UI
            // thread.
            worker.RunWorkerAsync();            
        }

        /// <summary>
        /// Runs off the UI thread, so every touch of a WPF control below goes through
        /// Dispatcher.Invoke.
        /// </summary>
        void worker_DoWork_FWFeatures(object sender, DoWorkEventArgs e)
        {
            var worker = sender as BackgroundWorker;
            byte featureCount = 20;
            byte[] status = new byte[featureCount];
            // Pairs with ResumeMonitor further down; the monitor stays paused for the whole time
            // the module command runs.
            PauseMonitor();
            worker.ReportProgress(0, string.Format("Processing"));
            // Each 100 ms sleep blocks only the worker thread, spacing out the progress messages.
            Thread.Sleep(100);

            worker.ReportProgress(40, string.Format("Executing FW Features Command"));
            Thread.Sleep(100);

            // Invoke is synchronous, so the tabs are already disabled before
            // FirmwareUpdateFeatures starts, and they are re-enabled only after it returns.
            Dispatcher.Invoke(new Action(() => { tbc_tabControl.IsEnabled = false; }));
            status = msaManager.FirmwareUpdateFeatures();
            Dispatcher.Invoke(new Action(() => { tbc_tabControl.IsEnabled = true; }));

            ResumeMonitor();
            // Entry i names the status byte at index i, so the order must match both the bytes the
            // module returns and description_string.
            List<string> name_string = new List<string>();
            name_string.Add("Firmware download password type");
            name_string.Add("Copy/Abort/Full Image Readback");
            name_string.Add("Start command payload size");
            name_string.Add("Erased Byte");
            name_string.Add("bsize");
            name_string.Add("Write LPL / EPL");
            name_string.Add("Read LPL / EPL");
            name_string.Add("Run Image A or B hitless supported");
            name_string.Add("CMD Start 0101h max time ms(MSB)");
            name_string.Add("CMD Start 0101h max time ms(LSB)");
            name_string.Add("CMD Start 0102h max time ms(MSB)");
            name_string.Add("CMD Start 0102h max time ms(LSB)");
            name_string.Add("CMD Write 0103h/0104h max time ms (MSB)");
            name_string.Add("CMD Write 0103h/0104h max time ms (LSB)");
            name_string.Add("CMD Start 0107h max time ms(MSB)");
            name_string.Add("CMD Start 0107h max time ms(LSB)");
            name_string.Add("CMD Start 0108h max time ms(MSB)");
            name_string.Add("CMD Start 0108h max time ms(LSB)");

            // Indexed in parallel with name_string; inserting or removing an entry shifts every
            // later row's description.
            List<string> description_string = new List<string>();
            description_string.Add("00h: Download unlocked by vendor password \n01h: Download unlocked by vendor password sequence \n80h: Download unlocked by standard MSA password");
            description_string.Add("Bit0: Abort Support \nBit1: Copy Support \nBit2: Skipping Erased Blocks Support \nBit3 - 6: Reserved \nBit7:Full Image Readback Support");
            description_string.Add("Start command payload size in bytes");
            description_string.Add("The default erased byte value");
            // Another example of the formula: bsize = 1 gives (1 + 1) * 8 = 16 bytes per block.
            description_string.Add("Block size = (bsize + 1) * 8 \nE.g.bsize= 0.Block Size = 8. \nE.g.bsize= 13.Block Size = 112. \nE.g.bsize= 63.Block Size = 512. \nE.g.bsize= 255.Block Size = 2048.");
            description_string.Add("Firmware upgrade supported mechanism \n00h: None Supported \n01h: Write to LPL supported \n10h: Write to EPL supported \n11h: Both Write to LPL and EPL supported");
            description_string.Add("Firmware read / readback support mechanism.\n00h: None Supported.\n01h: Read to LPL supported.\n10h: Read to EPL supported.\n11h: Both Write to LPL and EPL supported");
            description_string.Add("0 : CMD Run A or B causes a reset. Traffic is affected.\n1 : CMD Run A or B may reset but module will do its best\nto maintain traffic and management states.Data path\nfunctions are not reset.");
            description_string.Add("This is the maximum execution time for a CDB Start\ncommand to complete execution(MSB)");
            description_string.Add("This is the maximum execution time for a CDB Start\ncommand to complete execution(LSB)");
            description_string.Add("This is the maximum execution time for a CDB Abort\ncommand to complete execution(MSB)");
            description_string.Add("This is the maximum execution time for a CDB Abort\ncommand to complete execution(LSB)");
            description_string.Add("This is the maximum execution time for a CDB Write\ncommand to complete execution(MSB)");
            description_string.Add("This is the maximum execution time for a CDB Write\ncommand to complete execution(LSB)");
            description_string.Add("This is the maximum execution time for a CDB Complete\ncommand to complete execution(MSB)");
            description_string.Add("This is the maximum execution time for a CDB Complete\ncommand to complete execution(MSB)");
            description_string.Add("This is the maximum execution time for a CDB Copy\ncommand to complete execution(MSB)");
            description_string.Add("This is the maximum execution time for a CDB Copy\ncommand to complete execution(MSB)");

            // Asks the grid for 20 rows and passes it the raw status bytes together with both text
            // lists; this runs on the UI thread because the grid is a control.
            Dispatcher.Invoke(new Action(() => { data_grid_feature.StartCDBDataGrid(20, status, name_string, description_string); }));
            // Success is judged only by the first returned byte being 0x01. Any other value
            // reports progress 0 with a failure message, although the grid has already been
            // filled.
            if (status[0] == 0x01)
            {
                worker.ReportProgress(100, string.Format("Success"));
            }
            else { worker.ReportProgress(0, string.Format("Execution Failed")); }
        }
        // Performnce 
        private void Performance_Click(object sender, RoutedEventArgs e)
        {
            // Reuses the features progress handler, so performance status text is shown the same
            // way as firmware-feature status.
            var worker = new BackgroundWorker { WorkerReportsProgress = true };
            worker.DoWork += worker_DoWork_PerformanceMonitor;
            worker.ProgressChanged += worker_ProgressChanged_Features;
            worker.RunWorkerAsync(); 
        }
    }
}
