/*
 * Queries the module for its feature data on a BackgroundWorker thread and shows the result in the
 * window. The handler pauses monitoring and disables the tab control while
 * msaManager.ModuleFeatures runs, then restores both, so the read sits between these steps in a
 * fixed order. The returned byte array feeds two views: a data grid built from parallel name and
 * description lists, and 256 per-command indicators, one bit each, taken from bytes 4 through 35.
 * Byte 0 decides the outcome: 0x01 reports Success and updates the indicators, while any other
 * value reports Execution Failed and leaves them untouched. Grid and label updates go through
 * Dispatcher.Invoke, while the CDBAvailable calls run directly on the worker thread.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Threading;
using System.ComponentModel;
using System.Windows.Shell;
using System.Reflection;
using System.Resources;

namespace QUAREDEX
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// DoWork handler, run on a thread-pool thread by BackgroundWorker. Progress goes out
        /// through ReportProgress, which throws InvalidOperationException unless the worker's
        /// WorkerReportsProgress is true. It does not check CancellationPending, so once started it
        /// runs to the end, and it leaves e.Result unset.
        /// </summary>
        private void worker_DoWork_ModuleFeatures(object sender, DoWorkEventArgs e)
        {
            // The as-cast yields null if this handler is attached to anything other than a
            // BackgroundWorker, and the first ReportProgress call would then throw
            // NullReferenceException.
            BackgroundWorker worker = sender as BackgroundWorker;
            // 38 sizes only the array allocated below and matches the count later passed to
            // StartCDBDataGrid; the bit decoding itself reads indices 0 through 35.
            int dataSize = 38;

            // This array is replaced by the result of ModuleFeatures, so its length does not bound
            // what is decoded. The returned array must hold at least 36 bytes or the indexing
            // further down throws IndexOutOfRangeException.
            byte[] readBuf = new byte[dataSize];

            // Monitoring is paused before the module command is issued and resumed only after
            // ModuleFeatures returns, so the feature read happens while monitoring is paused.
            PauseMonitor();

            // Percent 0 with a status string as UserState; String.Format with a lone {0} just
            // returns the string unchanged. ProgressChanged receives it on the synchronization
            // context captured when the worker was started.
            worker.ReportProgress(0, String.Format("{0}", "Processing"));
            // Sleep blocks only this worker thread for 100 ms; the UI thread keeps running and can
            // process the progress message meanwhile.
            Thread.Sleep(100);

            // 40 is a fixed milestone, not a measured fraction of work; the next report jumps
            // straight to 100 on success or back to 0 on failure.
            worker.ReportProgress(40, String.Format("{0}", "Executing Module Features Command"));
            Thread.Sleep(100);


            // Dispatcher.Invoke is synchronous, so the tab control is disabled before
            // ModuleFeatures starts. Setting IsEnabled directly from this worker thread would
            // throw InvalidOperationException, because WPF controls belong to the thread that
            // created them.
            Dispatcher.Invoke(new Action(() =>
            {
                // IsEnabled is inherited in WPF, so disabling the tab control also disables every
                // control inside it and no tab can be switched or used during the read.
                tbc_tabControl.IsEnabled = false;
            }));

            // Blocking call on the worker thread; the array it returns replaces readBuf. If it
            // throws, DoWork ends here before the tab control is re-enabled or ResumeMonitor runs,
            // and BackgroundWorker hands the exception to RunWorkerCompleted through e.Error.
            readBuf = msaManager.ModuleFeatures();
            // Re-enabled as soon as the command returns and before the response is parsed, so the
            // user regains control while the grid and indicators are still being filled.
            Dispatcher.Invoke(new Action(() =>
            {
                tbc_tabControl.IsEnabled = true;
            }));

            // Resumed before any parsing; from here on the method only reads readBuf and updates
            // UI fields, with no further module commands.
            ResumeMonitor();

            // Row labels for the data grid; the trailing index comments give each entry's
            // position, 36 entries in all (0 to 35), built fresh on every run of this handler.
            List<string> name = new List<string>();
            name.Add("CDB flags"); //0
            name.Add("Reserved");// 1
            // Entries 2 through 33 each label one byte covering eight commands, so 32 entries span
            // commands 0000h to 00FFh. The bit decoding below takes commands 0000h-0007h from
            // readBuf[4], so how these labels line up with buffer bytes is decided inside
            // StartCDBDataGrid.
            name.Add("CMDs 0000h-0007h support"); //2
            name.Add("CMDs 0008h-000Fh support");//3
            name.Add("CMDs 0010h-0017h support");//4
            name.Add("CMDs 0018h-001Fh support");//5
            name.Add("CMDs 0020h-0027h support");//6
            name.Add("CMDs 0028h-002Fh support");//7
            name.Add("CMDs 0030h-0037h support");//8
            name.Add("CMDs 0038h-003Fh support");//9
            // Each step of eight command codes moves to the next entry: entry n covers codes
            // 8*(n-2) through 8*(n-2)+7, so entry 10 gives 8*8 = 64 = 0040h through 0047h.
            name.Add("CMDs 0040h-0047h support");//10
            name.Add("CMDs 0048h-004Fh support");//11
            name.Add("CMDs 0050h-0057h support");//12
            name.Add("CMDs 0058h-005Fh support");//13
            name.Add("CMDs 0060h-0067h support");//14
            name.Add("CMDs 0068h-006Fh support");//15
            name.Add("CMDs 0070h-0077h support");//16
            name.Add("CMDs 0078h-007Fh support");//17
            name.Add("CMDs 0080h-0087h support");//18
            name.Add("CMDs 0088h-008Fh support");//19
            name.Add("CMDs 0090h-0097h support");//20
            name.Add("CMDs 0098h-009Fh support");//21
            name.Add("CMDs 00A0h-00A7h support");//22
            name.Add("CMDs 00A8h-00AFh support");//23
            name.Add("CMDs 00B0h-00B7h support");//24
            name.Add("CMDs 00B8h-00BFh support");//25
            name.Add("CMDs 00C0h-00C7h support");//26
            name.Add("CMDs 00C8h-00CFh support");//27
            name.Add("CMDs 00D0h-00D7h support");//28
            name.Add("CMDs 00D8h-00DFh support");//29
            name.Add("CMDs 00E0h-00E7h support");//30
            name.Add("CMDs 00E8h-00EFh support");//31
            name.Add("CMDs 00F0h-00F7h support");//32
            name.Add("CMDs 00F8h-00FFh support");//33

            // The two entries label the high and low bytes of one 16-bit time, MSB first; nothing
            // in this method joins them. Read as one big-endian value, bytes 0x01 and 0x2C would
            // give 0x012C = 300 ms.
            name.Add("Max CDB Cmd Time(MSB) ms");
            name.Add("Max CDB Cmd Time(LSB) ms");



            // Parallel to name: entry i here describes name[i], so both lists must keep the same
            // length and order (36 each) when rows are added, removed or moved.
            List<string> description = new List<string>();

            description.Add("Reserved for additional CDB flags");
            description.Add("Reserved");
            // Entries 2 to 13, twelve in all, carry the mask text and pair with the name entries
            // for commands 0000h through 005Fh.
            description.Add("Each bit represent a mask. If bit is \"1\" then command is implemented");
            description.Add("Each bit represent a mask. If bit is \"1\" then command is implemented");
            description.Add("Each bit represent a mask. If bit is \"1\" then command is implemented");
            description.Add("Each bit represent a mask. If bit is \"1\" then command is implemented");
            description.Add("Each bit represent a mask. If bit is \"1\" then command is implemented");
            description.Add("Each bit represent a mask. If bit is \"1\" then command is implemented");
            description.Add("Each bit represent a mask. If bit is \"1\" then command is implemented");
            description.Add("Each bit represent a mask. If bit is \"1\" then command is implemented");
            description.Add("Each bit represent a mask. If bit is \"1\" then command is implemented");
            description.Add("Each bit represent a mask. If bit is \"1\" then command is implemented");
            description.Add("Each bit represent a mask. If bit is \"1\" then command is implemented");
            description.Add("Each bit represent a mask. If bit is \"1\" then command is implemented");
            // Entries 14 to 33, twenty in all, pair with the name entries for commands 0060h
            // through 00FFh and use the bulk read text instead of the mask text.
            description.Add("Bulk Read commands implemented flags.");
            description.Add("Bulk Read commands implemented flags.");
            description.Add("Bulk Read commands implemented flags.");
            description.Add("Bulk Read commands implemented flags.");
            description.Add("Bulk Read commands implemented flags.");
            description.Add("Bulk Read commands implemented flags.");
            description.Add("Bulk Read commands implemented flags.");
            description.Add("Bulk Read commands implemented flags.");
            description.Add("Bulk Read commands implemented flags.");
            description.Add("Bulk Read commands implemented flags.");
            description.Add("Bulk Read commands implemented flags.");
            description.Add("Bulk Read commands implemented flags.");
            description.Add("Bulk Read commands implemented flags.");
            description.Add("Bulk Read commands implemented flags.");
            description.Add("Bulk Read commands implemented flags.");
            description.Add("Bulk Read commands implemented flags.");
            description.Add("Bulk Read commands implemented flags.");
            description.Add("Bulk Read commands implemented flags.");
            description.Add("Bulk Read commands implemented flags.");
            description.Add("Bulk Read commands implemented flags.");
            // The last two entries pair with the MSB and LSB time names at indices 34 and 35.
            description.Add("Maximum CDB command execution time (MSB)");
            description.Add("Maximum CDB command execution time (LSB)");

            // Grid and label updates run together in one synchronous Invoke, before readBuf[0] is
            // checked, so they are shown even when the status byte reports failure.
            Dispatcher.Invoke(new Action(() =>
            {
                // Hands the raw response buffer and both freshly built lists to the grid in a
                // single call on the UI thread.
                data_grid_feature.StartCDBDataGrid(38, readBuf, name, description);
                // commands available table 
                cmd_0.Text = "CMDs 0000h - 000Fh";
                // Sixteen labels, cmd_0 to cmd_15, each head a 16-command row; row n covers codes
                // n*10h to n*10h+0Fh and is backed by readBuf[4+2n] and readBuf[5+2n] below, so
                // cmd_10 (00A0h-00AFh) uses bytes 24 and 25.
                cmd_1.Text = "CMDs 0010h - 001Fh";
                cmd_2.Text = "CMDs 0020h - 002Fh";
                cmd_3.Text = "CMDs 0030h - 003Fh";
                cmd_4.Text = "CMDs 0040h - 004Fh";
                cmd_5.Text = "CMDs 0050h - 005Fh";
                cmd_6.Text = "CMDs 0060h - 006Fh";
                cmd_7.Text = "CMDs 0070h - 007Fh";
                cmd_8.Text = "CMDs 0080h - 008Fh";
                cmd_9.Text = "CMDs 0090h - 009Fh";
                cmd_10.Text = "CMDs 00A0h - 00AFh";
                cmd_11.Text = "CMDs 00B0h - 00BFh";
                cmd_12.Text = "CMDs 00C0h - 00CFh";
                cmd_13.Text = "CMDs 00D0h - 00DFh";
                cmd_14.Text = "CMDs 00E0h - 00EFh";
                cmd_15.Text = "CMDs 00F0h - 00FFh";
            }));


            // Byte 0 is the only status check: 0x01 takes the success branch, and any other value,
            // including 0x00, skips every indicator update. Bytes 1 to 3 are not read anywhere in
            // this method.
            if (readBuf[0] == 0x01)
            {
                // Success is reported before the indicators are set, so the status can already
                // show Success while the 256 CDBAvailable calls are still running.
                worker.ReportProgress(100, String.Format("{0}", "Success"));

                // 0000h - 000Fh
                CDBAvailable(ref elps_cmd_00, msaManager.IsBitSet(readBuf[4], BITS.BIT0));
                // Command code c maps to byte 4 + c/8 and bit c%8, with BIT0 the lowest code in
                // each byte. For example 0x2B = 43 gives byte 4 + 5 = 9 and bit 3, which is the
                // elps_cmd_2B call further down. The ref argument lets CDBAvailable assign the
                // field itself.
                CDBAvailable(ref elps_cmd_01, msaManager.IsBitSet(readBuf[4], BITS.BIT1));
                CDBAvailable(ref elps_cmd_02, msaManager.IsBitSet(readBuf[4], BITS.BIT2));
                CDBAvailable(ref elps_cmd_03, msaManager.IsBitSet(readBuf[4], BITS.BIT3));
                CDBAvailable(ref elps_cmd_04, msaManager.IsBitSet(readBuf[4], BITS.BIT4));
                CDBAvailable(ref elps_cmd_05, msaManager.IsBitSet(readBuf[4], BITS.BIT5));
                CDBAvailable(ref elps_cmd_06, msaManager.IsBitSet(readBuf[4], BITS.BIT6));
                CDBAvailable(ref elps_cmd_07, msaManager.IsBitSet(readBuf[4], BITS.BIT7));

                // The second byte of each 16-command group holds the codes ending 8h to Fh, so the
                // upper half of the cmd_0 row comes from readBuf[5].
                CDBAvailable(ref elps_cmd_08, msaManager.IsBitSet(readBuf[5], BITS.BIT0));
                CDBAvailable(ref elps_cmd_09, msaManager.IsBitSet(readBuf[5], BITS.BIT1));
                CDBAvailable(ref elps_cmd_0A, msaManager.IsBitSet(readBuf[5], BITS.BIT2));
                CDBAvailable(ref elps_cmd_0B, msaManager.IsBitSet(readBuf[5], BITS.BIT3));
                CDBAvailable(ref elps_cmd_0C, msaManager.IsBitSet(readBuf[5], BITS.BIT4));
                CDBAvailable(ref elps_cmd_0D, msaManager.IsBitSet(readBuf[5], BITS.BIT5));
                CDBAvailable(ref elps_cmd_0E, msaManager.IsBitSet(readBuf[5], BITS.BIT6));
                CDBAvailable(ref elps_cmd_0F, msaManager.IsBitSet(readBuf[5], BITS.BIT7));

                // 0010h - 001Fh
                CDBAvailable(ref elps_cmd_10, msaManager.IsBitSet(readBuf[6], BITS.BIT0));
                // These calls run on the worker thread, outside any Dispatcher.Invoke, unlike the
                // grid and label updates made earlier.
                CDBAvailable(ref elps_cmd_11, msaManager.IsBitSet(readBuf[6], BITS.BIT1));
                CDBAvailable(ref elps_cmd_12, msaManager.IsBitSet(readBuf[6], BITS.BIT2));
                CDBAvailable(ref elps_cmd_13, msaManager.IsBitSet(readBuf[6], BITS.BIT3));
                CDBAvailable(ref elps_cmd_14, msaManager.IsBitSet(readBuf[6], BITS.BIT4));
                CDBAvailable(ref elps_cmd_15, msaManager.IsBitSet(readBuf[6], BITS.BIT5));
                CDBAvailable(ref elps_cmd_16, msaManager.IsBitSet(readBuf[6], BITS.BIT6));
                CDBAvailable(ref elps_cmd_17, msaManager.IsBitSet(readBuf[6], BITS.BIT7));

                CDBAvailable(ref elps_cmd_18, msaManager.IsBitSet(readBuf[7], BITS.BIT0));
                CDBAvailable(ref elps_cmd_19, msaManager.IsBitSet(readBuf[7], BITS.BIT1));
                CDBAvailable(ref elps_cmd_1A, msaManager.IsBitSet(readBuf[7], BITS.BIT2));
                CDBAvailable(ref elps_cmd_1B, msaManager.IsBitSet(readBuf[7], BITS.BIT3));
                CDBAvailable(ref elps_cmd_1C, msaManager.IsBitSet(readBuf[7], BITS.BIT4));
                CDBAvailable(ref elps_cmd_1D, msaManager.IsBitSet(readBuf[7], BITS.BIT5));
                CDBAvailable(ref elps_cmd_1E, msaManager.IsBitSet(readBuf[7], BITS.BIT6));
                CDBAvailable(ref elps_cmd_1F, msaManager.IsBitSet(readBuf[7], BITS.BIT7));


                // 0020h - 002Fh
                CDBAvailable(ref elps_cmd_20, msaManager.IsBitSet(readBuf[8], BITS.BIT0));
                // Group 0020h-002Fh follows the same pattern with bytes 8 and 9, since 4 + 0x20/8
                // = 4 + 4 = 8.
                CDBAvailable(ref elps_cmd_21, msaManager.IsBitSet(readBuf[8], BITS.BIT1));
                CDBAvailable(ref elps_cmd_22, msaManager.IsBitSet(readBuf[8], BITS.BIT2));
                CDBAvailable(ref elps_cmd_23, msaManager.IsBitSet(readBuf[8], BITS.BIT3));
                CDBAvailable(ref elps_cmd_24, msaManager.IsBitSet(readBuf[8], BITS.BIT4));
                CDBAvailable(ref elps_cmd_25, msaManager.IsBitSet(readBuf[8], BITS.BIT5));
                CDBAvailable(ref elps_cmd_26, msaManager.IsBitSet(readBuf[8], BITS.BIT6));
                CDBAvailable(ref elps_cmd_27, msaManager.IsBitSet(readBuf[8], BITS.BIT7));

                CDBAvailable(ref elps_cmd_28, msaManager.IsBitSet(readBuf[9], BITS.BIT0));
                CDBAvailable(ref elps_cmd_29, msaManager.IsBitSet(readBuf[9], BITS.BIT1));
                CDBAvailable(ref elps_cmd_2A, msaManager.IsBitSet(readBuf[9], BITS.BIT2));
                CDBAvailable(ref elps_cmd_2B, msaManager.IsBitSet(readBuf[9], BITS.BIT3));
                CDBAvailable(ref elps_cmd_2C, msaManager.IsBitSet(readBuf[9], BITS.BIT4));
                CDBAvailable(ref elps_cmd_2D, msaManager.IsBitSet(readBuf[9], BITS.BIT5));
                CDBAvailable(ref elps_cmd_2E, msaManager.IsBitSet(readBuf[9], BITS.BIT6));
                CDBAvailable(ref elps_cmd_2F, msaManager.IsBitSet(readBuf[9], BITS.BIT7));

                // 0030h - 003Fh
                CDBAvailable(ref elps_cmd_30, msaManager.IsBitSet(readBuf[10], BITS.BIT0));
                // 0x30 = 48 and 48/8 = 6, so this group starts at readBuf[4+6] = readBuf[10].
                CDBAvailable(ref elps_cmd_31, msaManager.IsBitSet(readBuf[10], BITS.BIT1));
                CDBAvailable(ref elps_cmd_32, msaManager.IsBitSet(readBuf[10], BITS.BIT2));
                CDBAvailable(ref elps_cmd_33, msaManager.IsBitSet(readBuf[10], BITS.BIT3));
                CDBAvailable(ref elps_cmd_34, msaManager.IsBitSet(readBuf[10], BITS.BIT4));
                CDBAvailable(ref elps_cmd_35, msaManager.IsBitSet(readBuf[10], BITS.BIT5));
                CDBAvailable(ref elps_cmd_36, msaManager.IsBitSet(readBuf[10], BITS.BIT6));
                CDBAvailable(ref elps_cmd_37, msaManager.IsBitSet(readBuf[10], BITS.BIT7));

                // readBuf[11] completes the 0030h-003Fh row: 0x38 = 56 and 56/8 = 7, so byte 4 + 7
                // = 11.
                CDBAvailable(ref elps_cmd_38, msaManager.IsBitSet(readBuf[11], BITS.BIT0));
                CDBAvailable(ref elps_cmd_39, msaManager.IsBitSet(readBuf[11], BITS.BIT1));
                CDBAvailable(ref elps_cmd_3A, msaManager.IsBitSet(readBuf[11], BITS.BIT2));
                CDBAvailable(ref elps_cmd_3B, msaManager.IsBitSet(readBuf[11], BITS.BIT3));
                CDBAvailable(ref elps_cmd_3C, msaManager.IsBitSet(readBuf[11], BITS.BIT4));
                CDBAvailable(ref elps_cmd_3D, msaManager.IsBitSet(readBuf[11], BITS.BIT5));
                CDBAvailable(ref elps_cmd_3E, msaManager.IsBitSet(readBuf[11], BITS.BIT6));
                CDBAvailable(ref elps_cmd_3F, msaManager.IsBitSet(readBuf[11], BITS.BIT7));


                // 0040h - 004Fh
                CDBAvailable(ref elps_cmd_40, msaManager.IsBitSet(readBuf[12], BITS.BIT0));
                // Byte 12 = 4 + 0x40/8; bit k of it is command 0040h + k, so BIT1 is 0041h.
                CDBAvailable(ref elps_cmd_41, msaManager.IsBitSet(readBuf[12], BITS.BIT1));
                CDBAvailable(ref elps_cmd_42, msaManager.IsBitSet(readBuf[12], BITS.BIT2));
                CDBAvailable(ref elps_cmd_43, msaManager.IsBitSet(readBuf[12], BITS.BIT3));
                CDBAvailable(ref elps_cmd_44, msaManager.IsBitSet(readBuf[12], BITS.BIT4));
                CDBAvailable(ref elps_cmd_45, msaManager.IsBitSet(readBuf[12], BITS.BIT5));
                CDBAvailable(ref elps_cmd_46, msaManager.IsBitSet(readBuf[12], BITS.BIT6));
                CDBAvailable(ref elps_cmd_47, msaManager.IsBitSet(readBuf[12], BITS.BIT7));

                CDBAvailable(ref elps_cmd_48, msaManager.IsBitSet(readBuf[13], BITS.BIT0));
                CDBAvailable(ref elps_cmd_49, msaManager.IsBitSet(readBuf[13], BITS.BIT1));
                CDBAvailable(ref elps_cmd_4A, msaManager.IsBitSet(readBuf[13], BITS.BIT2));
                CDBAvailable(ref elps_cmd_4B, msaManager.IsBitSet(readBuf[13], BITS.BIT3));
                CDBAvailable(ref elps_cmd_4C, msaManager.IsBitSet(readBuf[13], BITS.BIT4));
                CDBAvailable(ref elps_cmd_4D, msaManager.IsBitSet(readBuf[13], BITS.BIT5));
                CDBAvailable(ref elps_cmd_4E, msaManager.IsBitSet(readBuf[13], BITS.BIT6));
                CDBAvailable(ref elps_cmd_4F, msaManager.IsBitSet(readBuf[13], BITS.BIT7));

                // 0050h - 005Fh
                CDBAvailable(ref elps_cmd_50, msaManager.IsBitSet(readBuf[14], BITS.BIT0));
                // 0x55 = 85, 85/8 = 10 remainder 5, so elps_cmd_55 reads byte 14, bit 5.
                CDBAvailable(ref elps_cmd_51, msaManager.IsBitSet(readBuf[14], BITS.BIT1));
                CDBAvailable(ref elps_cmd_52, msaManager.IsBitSet(readBuf[14], BITS.BIT2));
                CDBAvailable(ref elps_cmd_53, msaManager.IsBitSet(readBuf[14], BITS.BIT3));
                CDBAvailable(ref elps_cmd_54, msaManager.IsBitSet(readBuf[14], BITS.BIT4));
                CDBAvailable(ref elps_cmd_55, msaManager.IsBitSet(readBuf[14], BITS.BIT5));
                CDBAvailable(ref elps_cmd_56, msaManager.IsBitSet(readBuf[14], BITS.BIT6));
                CDBAvailable(ref elps_cmd_57, msaManager.IsBitSet(readBuf[14], BITS.BIT7));

                CDBAvailable(ref elps_cmd_58, msaManager.IsBitSet(readBuf[15], BITS.BIT0));
                CDBAvailable(ref elps_cmd_59, msaManager.IsBitSet(readBuf[15], BITS.BIT1));
                CDBAvailable(ref elps_cmd_5A, msaManager.IsBitSet(readBuf[15], BITS.BIT2));
                CDBAvailable(ref elps_cmd_5B, msaManager.IsBitSet(readBuf[15], BITS.BIT3));
                CDBAvailable(ref elps_cmd_5C, msaManager.IsBitSet(readBuf[15], BITS.BIT4));
                CDBAvailable(ref elps_cmd_5D, msaManager.IsBitSet(readBuf[15], BITS.BIT5));
                CDBAvailable(ref elps_cmd_5E, msaManager.IsBitSet(readBuf[15], BITS.BIT6));
                CDBAvailable(ref elps_cmd_5F, msaManager.IsBitSet(readBuf[15], BITS.BIT7));

                // 0060h - 006Fh
                CDBAvailable(ref elps_cmd_60, msaManager.IsBitSet(readBuf[16], BITS.BIT0));
                // Commands from 0060h on are the ones the description list labels as bulk read
                // flags, yet they are decoded exactly like the earlier bytes.
                CDBAvailable(ref elps_cmd_61, msaManager.IsBitSet(readBuf[16], BITS.BIT1));
                CDBAvailable(ref elps_cmd_62, msaManager.IsBitSet(readBuf[16], BITS.BIT2));
                CDBAvailable(ref elps_cmd_63, msaManager.IsBitSet(readBuf[16], BITS.BIT3));
                CDBAvailable(ref elps_cmd_64, msaManager.IsBitSet(readBuf[16], BITS.BIT4));
                CDBAvailable(ref elps_cmd_65, msaManager.IsBitSet(readBuf[16], BITS.BIT5));
                CDBAvailable(ref elps_cmd_66, msaManager.IsBitSet(readBuf[16], BITS.BIT6));
                CDBAvailable(ref elps_cmd_67, msaManager.IsBitSet(readBuf[16], BITS.BIT7));

                CDBAvailable(ref elps_cmd_68, msaManager.IsBitSet(readBuf[17], BITS.BIT0));
                CDBAvailable(ref elps_cmd_69, msaManager.IsBitSet(readBuf[17], BITS.BIT1));
                CDBAvailable(ref elps_cmd_6A, msaManager.IsBitSet(readBuf[17], BITS.BIT2));
                CDBAvailable(ref elps_cmd_6B, msaManager.IsBitSet(readBuf[17], BITS.BIT3));
                CDBAvailable(ref elps_cmd_6C, msaManager.IsBitSet(readBuf[17], BITS.BIT4));
                CDBAvailable(ref elps_cmd_6D, msaManager.IsBitSet(readBuf[17], BITS.BIT5));
                CDBAvailable(ref elps_cmd_6E, msaManager.IsBitSet(readBuf[17], BITS.BIT6));
                CDBAvailable(ref elps_cmd_6F, msaManager.IsBitSet(readBuf[17], BITS.BIT7));

                // 0070h - 007Fh
                CDBAvailable(ref elps_cmd_70, msaManager.IsBitSet(readBuf[18], BITS.BIT0));
                // 0x71 = 113, 113/8 = 14 remainder 1, so elps_cmd_71 reads byte 18, BIT1.
                CDBAvailable(ref elps_cmd_71, msaManager.IsBitSet(readBuf[18], BITS.BIT1));
                CDBAvailable(ref elps_cmd_72, msaManager.IsBitSet(readBuf[18], BITS.BIT2));
                CDBAvailable(ref elps_cmd_73, msaManager.IsBitSet(readBuf[18], BITS.BIT3));
                CDBAvailable(ref elps_cmd_74, msaManager.IsBitSet(readBuf[18], BITS.BIT4));
                CDBAvailable(ref elps_cmd_75, msaManager.IsBitSet(readBuf[18], BITS.BIT5));
                CDBAvailable(ref elps_cmd_76, msaManager.IsBitSet(readBuf[18], BITS.BIT6));
                CDBAvailable(ref elps_cmd_77, msaManager.IsBitSet(readBuf[18], BITS.BIT7));

                CDBAvailable(ref elps_cmd_78, msaManager.IsBitSet(readBuf[19], BITS.BIT0));
                CDBAvailable(ref elps_cmd_79, msaManager.IsBitSet(readBuf[19], BITS.BIT1));
                CDBAvailable(ref elps_cmd_7A, msaManager.IsBitSet(readBuf[19], BITS.BIT2));
                CDBAvailable(ref elps_cmd_7B, msaManager.IsBitSet(readBuf[19], BITS.BIT3));
                CDBAvailable(ref elps_cmd_7C, msaManager.IsBitSet(readBuf[19], BITS.BIT4));
                CDBAvailable(ref elps_cmd_7D, msaManager.IsBitSet(readBuf[19], BITS.BIT5));
                CDBAvailable(ref elps_cmd_7E, msaManager.IsBitSet(readBuf[19], BITS.BIT6));
                CDBAvailable(ref elps_cmd_7F, msaManager.IsBitSet(readBuf[19], BITS.BIT7));

                // 0080h - 008Fh
                CDBAvailable(ref elps_cmd_80, msaManager.IsBitSet(readBuf[20], BITS.BIT0));
                // 0x80 = 128 and 128/8 = 16, so commands 0080h to 0087h come from readBuf[20].
                CDBAvailable(ref elps_cmd_81, msaManager.IsBitSet(readBuf[20], BITS.BIT1));
                CDBAvailable(ref elps_cmd_82, msaManager.IsBitSet(readBuf[20], BITS.BIT2));
                CDBAvailable(ref elps_cmd_83, msaManager.IsBitSet(readBuf[20], BITS.BIT3));
                CDBAvailable(ref elps_cmd_84, msaManager.IsBitSet(readBuf[20], BITS.BIT4));
                CDBAvailable(ref elps_cmd_85, msaManager.IsBitSet(readBuf[20], BITS.BIT5));
                CDBAvailable(ref elps_cmd_86, msaManager.IsBitSet(readBuf[20], BITS.BIT6));
                CDBAvailable(ref elps_cmd_87, msaManager.IsBitSet(readBuf[20], BITS.BIT7));

                CDBAvailable(ref elps_cmd_88, msaManager.IsBitSet(readBuf[21], BITS.BIT0));
                CDBAvailable(ref elps_cmd_89, msaManager.IsBitSet(readBuf[21], BITS.BIT1));
                CDBAvailable(ref elps_cmd_8A, msaManager.IsBitSet(readBuf[21], BITS.BIT2));
                CDBAvailable(ref elps_cmd_8B, msaManager.IsBitSet(readBuf[21], BITS.BIT3));
                CDBAvailable(ref elps_cmd_8C, msaManager.IsBitSet(readBuf[21], BITS.BIT4));
                CDBAvailable(ref elps_cmd_8D, msaManager.IsBitSet(readBuf[21], BITS.BIT5));
                CDBAvailable(ref elps_cmd_8E, msaManager.IsBitSet(readBuf[21], BITS.BIT6));
                CDBAvailable(ref elps_cmd_8F, msaManager.IsBitSet(readBuf[21], BITS.BIT7));

                // 0090h - 009Fh
                CDBAvailable(ref elps_cmd_90, msaManager.IsBitSet(readBuf[22], BITS.BIT0));
                // Each byte yields exactly eight calls, BIT0 to BIT7, so with readBuf[22] = 0x05
                // only commands 0090h and 0092h read as set.
                CDBAvailable(ref elps_cmd_91, msaManager.IsBitSet(readBuf[22], BITS.BIT1));
                CDBAvailable(ref elps_cmd_92, msaManager.IsBitSet(readBuf[22], BITS.BIT2));
                CDBAvailable(ref elps_cmd_93, msaManager.IsBitSet(readBuf[22], BITS.BIT3));
                CDBAvailable(ref elps_cmd_94, msaManager.IsBitSet(readBuf[22], BITS.BIT4));
                CDBAvailable(ref elps_cmd_95, msaManager.IsBitSet(readBuf[22], BITS.BIT5));
                CDBAvailable(ref elps_cmd_96, msaManager.IsBitSet(readBuf[22], BITS.BIT6));
                CDBAvailable(ref elps_cmd_97, msaManager.IsBitSet(readBuf[22], BITS.BIT7));

                CDBAvailable(ref elps_cmd_98, msaManager.IsBitSet(readBuf[23], BITS.BIT0));
                CDBAvailable(ref elps_cmd_99, msaManager.IsBitSet(readBuf[23], BITS.BIT1));
                CDBAvailable(ref elps_cmd_9A, msaManager.IsBitSet(readBuf[23], BITS.BIT2));
                CDBAvailable(ref elps_cmd_9B, msaManager.IsBitSet(readBuf[23], BITS.BIT3));
                CDBAvailable(ref elps_cmd_9C, msaManager.IsBitSet(readBuf[23], BITS.BIT4));
                CDBAvailable(ref elps_cmd_9D, msaManager.IsBitSet(readBuf[23], BITS.BIT5));
                CDBAvailable(ref elps_cmd_9E, msaManager.IsBitSet(readBuf[23], BITS.BIT6));
                CDBAvailable(ref elps_cmd_9F, msaManager.IsBitSet(readBuf[23], BITS.BIT7));

                // 00A0h - 00AFh
                CDBAvailable(ref elps_cmd_A0, msaManager.IsBitSet(readBuf[24], BITS.BIT0));
                CDBAvailable(ref elps_cmd_A1, msaManager.IsBitSet(readBuf[24], BITS.BIT1));
                CDBAvailable(ref elps_cmd_A2, msaManager.IsBitSet(readBuf[24], BITS.BIT2));
                CDBAvailable(ref elps_cmd_A3, msaManager.IsBitSet(readBuf[24], BITS.BIT3));
                CDBAvailable(ref elps_cmd_A4, msaManager.IsBitSet(readBuf[24], BITS.BIT4));
                CDBAvailable(ref elps_cmd_A5, msaManager.IsBitSet(readBuf[24], BITS.BIT5));
                CDBAvailable(ref elps_cmd_A6, msaManager.IsBitSet(readBuf[24], BITS.BIT6));
                CDBAvailable(ref elps_cmd_A7, msaManager.IsBitSet(readBuf[24], BITS.BIT7));

                CDBAvailable(ref elps_cmd_A8, msaManager.IsBitSet(readBuf[25], BITS.BIT0));
                CDBAvailable(ref elps_cmd_A9, msaManager.IsBitSet(readBuf[25], BITS.BIT1));
                CDBAvailable(ref elps_cmd_AA, msaManager.IsBitSet(readBuf[25], BITS.BIT2));
                CDBAvailable(ref elps_cmd_AB, msaManager.IsBitSet(readBuf[25], BITS.BIT3));
                CDBAvailable(ref elps_cmd_AC, msaManager.IsBitSet(readBuf[25], BITS.BIT4));
                CDBAvailable(ref elps_cmd_AD, msaManager.IsBitSet(readBuf[25], BITS.BIT5));
                CDBAvailable(ref elps_cmd_AE, msaManager.IsBitSet(readBuf[25], BITS.BIT6));
                CDBAvailable(ref elps_cmd_AF, msaManager.IsBitSet(readBuf[25], BITS.BIT7));

                // 00B0h - 00BFh
                CDBAvailable(ref elps_cmd_B0, msaManager.IsBitSet(readBuf[26], BITS.BIT0));
                // 0xB5 = 181, 181/8 = 22 remainder 5, so elps_cmd_B5 reads byte 26, bit 5.
                CDBAvailable(ref elps_cmd_B1, msaManager.IsBitSet(readBuf[26], BITS.BIT1));
                CDBAvailable(ref elps_cmd_B2, msaManager.IsBitSet(readBuf[26], BITS.BIT2));
                CDBAvailable(ref elps_cmd_B3, msaManager.IsBitSet(readBuf[26], BITS.BIT3));
                CDBAvailable(ref elps_cmd_B4, msaManager.IsBitSet(readBuf[26], BITS.BIT4));
                CDBAvailable(ref elps_cmd_B5, msaManager.IsBitSet(readBuf[26], BITS.BIT5));
                CDBAvailable(ref elps_cmd_B6, msaManager.IsBitSet(readBuf[26], BITS.BIT6));
                CDBAvailable(ref elps_cmd_B7, msaManager.IsBitSet(readBuf[26], BITS.BIT7));

                CDBAvailable(ref elps_cmd_B8, msaManager.IsBitSet(readBuf[27], BITS.BIT0));
                CDBAvailable(ref elps_cmd_B9, msaManager.IsBitSet(readBuf[27], BITS.BIT1));
                CDBAvailable(ref elps_cmd_BA, msaManager.IsBitSet(readBuf[27], BITS.BIT2));
                CDBAvailable(ref elps_cmd_BB, msaManager.IsBitSet(readBuf[27], BITS.BIT3));
                CDBAvailable(ref elps_cmd_BC, msaManager.IsBitSet(readBuf[27], BITS.BIT4));
                CDBAvailable(ref elps_cmd_BD, msaManager.IsBitSet(readBuf[27], BITS.BIT5));
                CDBAvailable(ref elps_cmd_BE, msaManager.IsBitSet(readBuf[27], BITS.BIT6));
                CDBAvailable(ref elps_cmd_BF, msaManager.IsBitSet(readBuf[27], BITS.BIT7));

                // 00C0h - 00CFh
                CDBAvailable(ref elps_cmd_C0, msaManager.IsBitSet(readBuf[28], BITS.BIT0));
                CDBAvailable(ref elps_cmd_C1, msaManager.IsBitSet(readBuf[28], BITS.BIT1));
                CDBAvailable(ref elps_cmd_C2, msaManager.IsBitSet(readBuf[28], BITS.BIT2));
                CDBAvailable(ref elps_cmd_C3, msaManager.IsBitSet(readBuf[28], BITS.BIT3));
                CDBAvailable(ref elps_cmd_C4, msaManager.IsBitSet(readBuf[28], BITS.BIT4));
                CDBAvailable(ref elps_cmd_C5, msaManager.IsBitSet(readBuf[28], BITS.BIT5));
                CDBAvailable(ref elps_cmd_C6, msaManager.IsBitSet(readBuf[28], BITS.BIT6));
                CDBAvailable(ref elps_cmd_C7, msaManager.IsBitSet(readBuf[28], BITS.BIT7));

                CDBAvailable(ref elps_cmd_C8, msaManager.IsBitSet(readBuf[29], BITS.BIT0));
                CDBAvailable(ref elps_cmd_C9, msaManager.IsBitSet(readBuf[29], BITS.BIT1));
                CDBAvailable(ref elps_cmd_CA, msaManager.IsBitSet(readBuf[29], BITS.BIT2));
                CDBAvailable(ref elps_cmd_CB, msaManager.IsBitSet(readBuf[29], BITS.BIT3));
                CDBAvailable(ref elps_cmd_CC, msaManager.IsBitSet(readBuf[29], BITS.BIT4));
                CDBAvailable(ref elps_cmd_CD, msaManager.IsBitSet(readBuf[29], BITS.BIT5));
                CDBAvailable(ref elps_cmd_CE, msaManager.IsBitSet(readBuf[29], BITS.BIT6));
                CDBAvailable(ref elps_cmd_CF, msaManager.IsBitSet(readBuf[29], BITS.BIT7));

                // 00D0h - 00DFh
                CDBAvailable(ref elps_cmd_D0, msaManager.IsBitSet(readBuf[30], BITS.BIT0));
                // Group 00D0h-00DFh uses byte 30 = 4 + 0xD0/8 = 4 + 26, followed by byte 31.
                CDBAvailable(ref elps_cmd_D1, msaManager.IsBitSet(readBuf[30], BITS.BIT1));
                CDBAvailable(ref elps_cmd_D2, msaManager.IsBitSet(readBuf[30], BITS.BIT2));
                CDBAvailable(ref elps_cmd_D3, msaManager.IsBitSet(readBuf[30], BITS.BIT3));
                CDBAvailable(ref elps_cmd_D4, msaManager.IsBitSet(readBuf[30], BITS.BIT4));
                CDBAvailable(ref elps_cmd_D5, msaManager.IsBitSet(readBuf[30], BITS.BIT5));
                CDBAvailable(ref elps_cmd_D6, msaManager.IsBitSet(readBuf[30], BITS.BIT6));
                CDBAvailable(ref elps_cmd_D7, msaManager.IsBitSet(readBuf[30], BITS.BIT7));

                CDBAvailable(ref elps_cmd_D8, msaManager.IsBitSet(readBuf[31], BITS.BIT0));
                CDBAvailable(ref elps_cmd_D9, msaManager.IsBitSet(readBuf[31], BITS.BIT1));
                CDBAvailable(ref elps_cmd_DA, msaManager.IsBitSet(readBuf[31], BITS.BIT2));
                CDBAvailable(ref elps_cmd_DB, msaManager.IsBitSet(readBuf[31], BITS.BIT3));
                CDBAvailable(ref elps_cmd_DC, msaManager.IsBitSet(readBuf[31], BITS.BIT4));
                CDBAvailable(ref elps_cmd_DD, msaManager.IsBitSet(readBuf[31], BITS.BIT5));
                CDBAvailable(ref elps_cmd_DE, msaManager.IsBitSet(readBuf[31], BITS.BIT6));
                CDBAvailable(ref elps_cmd_DF, msaManager.IsBitSet(readBuf[31], BITS.BIT7));

                // 00E0h - 00EFh
                CDBAvailable(ref elps_cmd_E0, msaManager.IsBitSet(readBuf[32], BITS.BIT0));
                CDBAvailable(ref elps_cmd_E1, msaManager.IsBitSet(readBuf[32], BITS.BIT1));
                CDBAvailable(ref elps_cmd_E2, msaManager.IsBitSet(readBuf[32], BITS.BIT2));
                CDBAvailable(ref elps_cmd_E3, msaManager.IsBitSet(readBuf[32], BITS.BIT3));
                CDBAvailable(ref elps_cmd_E4, msaManager.IsBitSet(readBuf[32], BITS.BIT4));
                CDBAvailable(ref elps_cmd_E5, msaManager.IsBitSet(readBuf[32], BITS.BIT5));
                CDBAvailable(ref elps_cmd_E6, msaManager.IsBitSet(readBuf[32], BITS.BIT6));
                CDBAvailable(ref elps_cmd_E7, msaManager.IsBitSet(readBuf[32], BITS.BIT7));

                CDBAvailable(ref elps_cmd_E8, msaManager.IsBitSet(readBuf[33], BITS.BIT0));
                CDBAvailable(ref elps_cmd_E9, msaManager.IsBitSet(readBuf[33], BITS.BIT1));
                CDBAvailable(ref elps_cmd_EA, msaManager.IsBitSet(readBuf[33], BITS.BIT2));
                CDBAvailable(ref elps_cmd_EB, msaManager.IsBitSet(readBuf[33], BITS.BIT3));
                CDBAvailable(ref elps_cmd_EC, msaManager.IsBitSet(readBuf[33], BITS.BIT4));
                CDBAvailable(ref elps_cmd_ED, msaManager.IsBitSet(readBuf[33], BITS.BIT5));
                CDBAvailable(ref elps_cmd_EE, msaManager.IsBitSet(readBuf[33], BITS.BIT6));
                CDBAvailable(ref elps_cmd_EF, msaManager.IsBitSet(readBuf[33], BITS.BIT7));

                // 00F0h - 00FFh
                CDBAvailable(ref elps_cmd_F0, msaManager.IsBitSet(readBuf[34], BITS.BIT0));
                // The last group reads readBuf[34] and readBuf[35], the highest indices this
                // method touches; 0xFF = 255 gives byte 4 + 31 = 35, bit 7.
                CDBAvailable(ref elps_cmd_F1, msaManager.IsBitSet(readBuf[34], BITS.BIT1));
                CDBAvailable(ref elps_cmd_F2, msaManager.IsBitSet(readBuf[34], BITS.BIT2));
                CDBAvailable(ref elps_cmd_F3, msaManager.IsBitSet(readBuf[34], BITS.BIT3));
                CDBAvailable(ref elps_cmd_F4, msaManager.IsBitSet(readBuf[34], BITS.BIT4));
                CDBAvailable(ref elps_cmd_F5, msaManager.IsBitSet(readBuf[34], BITS.BIT5));
                CDBAvailable(ref elps_cmd_F6, msaManager.IsBitSet(readBuf[34], BITS.BIT6));
                CDBAvailable(ref elps_cmd_F7, msaManager.IsBitSet(readBuf[34], BITS.BIT7));

                CDBAvailable(ref elps_cmd_F8, msaManager.IsBitSet(readBuf[35], BITS.BIT0));
                CDBAvailable(ref elps_cmd_F9, msaManager.IsBitSet(readBuf[35], BITS.BIT1));
                CDBAvailable(ref elps_cmd_FA, msaManager.IsBitSet(readBuf[35], BITS.BIT2));
                CDBAvailable(ref elps_cmd_FB, msaManager.IsBitSet(readBuf[35], BITS.BIT3));
                CDBAvailable(ref elps_cmd_FC, msaManager.IsBitSet(readBuf[35], BITS.BIT4));
                CDBAvailable(ref elps_cmd_FD, msaManager.IsBitSet(readBuf[35], BITS.BIT5));
                CDBAvailable(ref elps_cmd_FE, msaManager.IsBitSet(readBuf[35], BITS.BIT6));
                // Final call, for code 00FFh; after it the handler returns without setting
                // e.Result.
                CDBAvailable(ref elps_cmd_FF, msaManager.IsBitSet(readBuf[35], BITS.BIT7));
            }
            else
            {
                // Any status byte other than 0x01 lands here; progress drops back to 0 and the
                // command indicators keep whatever state they already had, since no CDBAvailable
                // call runs.
                worker.ReportProgress(0, String.Format("{0}", "Execution Failed"));
            }
        }
    }
}
