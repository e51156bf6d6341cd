/*
 * Reads a 34-byte BERT/Diagnostics feature response through msaManager on a BackgroundWorker
 * thread and shows it in two ways: as rows of a data grid, and as 256 per-command indicators for
 * commands 0300h to 03FFh. The monitor is paused and the tab control disabled while the response
 * is read, and both are restored before any parsing. The grid, its 32 header and description rows
 * and the sixteen cmd_ range labels are filled through the dispatcher whatever the response holds.
 * Only when the first response byte equals 1 are bytes 2 to 33 expanded bit by bit, with one
 * CDBAvailable call per command. Byte 2 bit 0 stands for 0300h and byte 33 bit 7 for 03FFh.
 */
using System;
using System.Windows;
using System.Collections.Generic;
using System.Threading;
using System.ComponentModel;
using System.Windows.Threading;
using System.Media;
using QUAREDEX;

namespace QUAREDEX
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {

        /// <summary>
        /// DoWork handler that must be attached to a BackgroundWorker with WorkerReportsProgress
        /// set, because ReportProgress throws InvalidOperationException otherwise; for any other
        /// sender the cast below yields null. It runs off the UI thread, so every direct control
        /// access below goes through Dispatcher.Invoke. Progress runs 0, then 40, then 100 on
        /// success or back to 0 on failure, each paired with a status string as user state.
        /// </summary>
        private void worker_DoWork_BertDiagnostics(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // The sender is the BackgroundWorker object we need it to
            // report progress and check for cancellation.
            BackgroundWorker worker = sender as BackgroundWorker;
            // Response length in bytes: one status byte at index 0, index 1 not read here, and 32
            // bitmap bytes at indices 2 to 33 (32 × 8 = 256 commands). The same value is passed to
            // StartCDBDataGrid as the grid size.
            byte tx_size = 34;
            byte[] rx = new byte[tx_size];

            // Pause the monitor while we're executing the CDB
            PauseMonitor();

            //---------------------------//
            //   BERT/Diagnostics task   //
            //---------------------------//
            worker.ReportProgress(0,string.Format("Processing"));
            // Blocks only the worker thread for 100 ms, so the "Processing" status and the next
            // status report are at least 100 ms apart while the UI thread keeps running.
            Thread.Sleep(100);

            // 40 percent marks the start of the read; with both sleeps, the read begins at least
            // 200 ms after the handler starts.
            worker.ReportProgress(40, string.Format("Executing BERT/Diagnostics Command"));
            // The steps below must keep their order. Dispatcher.Invoke is synchronous, so the tab
            // control is disabled before the read begins and re-enabled only after it returns. No
            // try/finally surrounds them, so an exception from the read skips both the re-enable
            // and ResumeMonitor.
            Thread.Sleep(100);

            // block user input
            this.Dispatcher.Invoke(new Action(() => { tbc_tabControl.IsEnabled = false; }));

            // Read BERT/Diagnostics Matrix
            rx = msaManager.BertDiagnosticsFeatures();

            // allow user input
            this.Dispatcher.Invoke(new Action(() => { tbc_tabControl.IsEnabled = true; }));


            // Resume the monitor while we're executed the CDB
            ResumeMonitor();

            // Headers and descriptions for CDB DataGrid
            List<string> headers = new List<string>();
            // Thirty-two header rows follow, one per 8-command block in ascending order. Header k
            // (from zero) names the block whose bits the success branch reads from rx[k + 2], e.g.
            // header 0 is 0300h-0307h and rx[2]. Keep this list and the descriptions list the same
            // length and order.
            headers.Add("CMDs 0300h-0307h support");
            // Second block, 0308h-030Fh, matches rx[3]; together with the first it forms the range
            // that label cmd_0 shows.
            headers.Add("CMDs 0308h-030Fh support");

            // Headers 2 to 15 cover 0310h-037Fh, that is rx[4] through rx[17]; their descriptions
            // below use the Bulk Read text instead of the mask text.
            headers.Add("CMDs 0310h-0317h support");
            headers.Add("CMDs 0318h-031Fh support");
            headers.Add("CMDs 0320h-0327h support");
            headers.Add("CMDs 0328h-032Fh support");
            headers.Add("CMDs 0330h-0337h support");
            headers.Add("CMDs 0338h-033Fh support");
            headers.Add("CMDs 0340h-0347h support");
            headers.Add("CMDs 0348h-034Fh support");
            headers.Add("CMDs 0350h-0357h support");
            headers.Add("CMDs 0358h-035Fh support");
            headers.Add("CMDs 0360h-0367h support");
            headers.Add("CMDs 0368h-036Fh support");
            headers.Add("CMDs 0370h-0377h support");
            headers.Add("CMDs 0378h-037Fh support");

            // Headers 16 to 31 cover 0380h-03FFh, that is rx[18] through rx[33]; the last one,
            // 03F8h-03FFh, is index 31 and pairs with the final response byte.
            headers.Add("CMDs 0380h-0387h support");
            headers.Add("CMDs 0388h-038Fh support");
            headers.Add("CMDs 0390h-0397h support");
            headers.Add("CMDs 0398h-039Fh support");
            headers.Add("CMDs 03A0h-03A7h support");
            headers.Add("CMDs 03A8h-03AFh support");
            headers.Add("CMDs 03B0h-03B7h support");
            headers.Add("CMDs 03B8h-03BFh support");
            headers.Add("CMDs 03C0h-03C7h support");
            headers.Add("CMDs 03C8h-03CFh support");
            headers.Add("CMDs 03D0h-03D7h support");
            headers.Add("CMDs 03D8h-03DFh support");
            headers.Add("CMDs 03E0h-03E7h support");
            headers.Add("CMDs 03E8h-03EFh support");
            headers.Add("CMDs 03F0h-03F7h support");
            headers.Add("CMDs 03F8h-03FFh support");

            // Descriptions line up index for index with headers: 2 mask entries, 14 Bulk Read
            // entries, then 16 mask entries, 32 in total. Adding or removing one here without the
            // matching header shifts the text of every later row.
            List<string> descriptions = new List<string>();
            // Entries 0 and 1 describe 0300h-0307h and 0308h-030Fh.
            descriptions.Add("Each bit represent a mask. If bit is \"1\" then command is implemented");
            descriptions.Add("Each bit represent a mask. If bit is \"1\" then command is implemented");

            // Entries 2 to 15, fourteen identical lines, describe 0310h-037Fh and match headers 2
            // to 15.
            descriptions.Add("Bulk Read commands implemented flags.");
            descriptions.Add("Bulk Read commands implemented flags.");
            descriptions.Add("Bulk Read commands implemented flags.");
            descriptions.Add("Bulk Read commands implemented flags.");
            descriptions.Add("Bulk Read commands implemented flags.");
            descriptions.Add("Bulk Read commands implemented flags.");
            descriptions.Add("Bulk Read commands implemented flags.");
            descriptions.Add("Bulk Read commands implemented flags.");
            descriptions.Add("Bulk Read commands implemented flags.");
            descriptions.Add("Bulk Read commands implemented flags.");
            descriptions.Add("Bulk Read commands implemented flags.");
            descriptions.Add("Bulk Read commands implemented flags.");
            descriptions.Add("Bulk Read commands implemented flags.");
            descriptions.Add("Bulk Read commands implemented flags.");

            // Entries 16 to 31, sixteen identical lines, describe 0380h-03FFh and match headers 16
            // to 31.
            descriptions.Add("Each bit represent a mask. If bit is \"1\" then command is implemented");
            descriptions.Add("Each bit represent a mask. If bit is \"1\" then command is implemented");
            descriptions.Add("Each bit represent a mask. If bit is \"1\" then command is implemented");
            descriptions.Add("Each bit represent a mask. If bit is \"1\" then command is implemented");
            descriptions.Add("Each bit represent a mask. If bit is \"1\" then command is implemented");
            descriptions.Add("Each bit represent a mask. If bit is \"1\" then command is implemented");
            descriptions.Add("Each bit represent a mask. If bit is \"1\" then command is implemented");
            descriptions.Add("Each bit represent a mask. If bit is \"1\" then command is implemented");
            descriptions.Add("Each bit represent a mask. If bit is \"1\" then command is implemented");
            descriptions.Add("Each bit represent a mask. If bit is \"1\" then command is implemented");
            descriptions.Add("Each bit represent a mask. If bit is \"1\" then command is implemented");
            descriptions.Add("Each bit represent a mask. If bit is \"1\" then command is implemented");
            descriptions.Add("Each bit represent a mask. If bit is \"1\" then command is implemented");
            descriptions.Add("Each bit represent a mask. If bit is \"1\" then command is implemented");
            descriptions.Add("Each bit represent a mask. If bit is \"1\" then command is implemented");
            descriptions.Add("Each bit represent a mask. If bit is \"1\" then command is implemented");

            // Load data grid
            this.Dispatcher.Invoke(new System.Action(() => {
                // Runs on the UI thread inside the synchronous Invoke, so the grid and labels are
                // filled before the status byte is checked; after a failed read the grid still
                // shows the returned bytes. The grid receives tx_size (34), the whole response and
                // the two 32-entry lists.
                data_grid_feature.StartCDBDataGrid(tx_size, rx, headers, descriptions);
                // Each of the sixteen labels spans 16 commands, which is two bitmap bytes: cmd_n
                // covers 0300h + 16n to 0300h + 16n + 15, read from rx[2 + 2n] and rx[3 + 2n]. So
                // cmd_0 uses rx[2] and rx[3].
                cmd_0.Text = "CMDs 0300h - 030Fh";
                cmd_1.Text = "CMDs 0310h - 031Fh";
                cmd_2.Text = "CMDs 0320h - 032Fh";
                cmd_3.Text = "CMDs 0330h - 033Fh";
                cmd_4.Text = "CMDs 0340h - 034Fh";
                cmd_5.Text = "CMDs 0350h - 035Fh";
                cmd_6.Text = "CMDs 0360h - 036Fh";
                cmd_7.Text = "CMDs 0370h - 037Fh";
                // cmd_8 starts the upper half: 0300h + 16 × 8 = 0380h, taken from bytes rx[18] and
                // rx[19].
                cmd_8.Text = "CMDs 0380h - 038Fh";
                cmd_9.Text = "CMDs 0390h - 039Fh";
                cmd_10.Text = "CMDs 03A0h - 03AFh";
                cmd_11.Text = "CMDs 03B0h - 03BFh";
                cmd_12.Text = "CMDs 03C0h - 03CFh";
                cmd_13.Text = "CMDs 03D0h - 03DFh";
                cmd_14.Text = "CMDs 03E0h - 03EFh";
                // cmd_15 ends at 03FFh: 0300h + 16 × 15 = 03F0h, taken from bytes rx[32] and
                // rx[33], the last two of the 34-byte response.
                cmd_15.Text = "CMDs 03F0h - 03FFh";
            }));

            // A status byte of 1 is the only value treated as success; any other value, including
            // 0, takes the failure branch and leaves every elps_cmd_ indicator untouched. Reading
            // rx[0] here and rx[33] later needs an array of at least 34 bytes; a shorter one
            // throws IndexOutOfRangeException, which BackgroundWorker hands to RunWorkerCompleted
            // as e.Error.
            if (rx[0] == 1)
            {
                // Success is reported before the 256 indicators are set, so the 100 percent status
                // can appear while indicators are still being updated.
                worker.ReportProgress(100, string.Format("Success"));

                // 0x0300 - 0x0307
                CDBAvailable(ref elps_cmd_00, msaManager.IsBitSet(rx[2], BITS.BIT0));
                // Command 0300h + n maps to byte rx[2 + n / 8], bit n % 8, and to indicator
                // elps_cmd_ followed by n as two hex digits. Here n = 0..7, so all eight come from
                // rx[2], and 0301h reads BIT1. These calls run on the worker thread, outside
                // Dispatcher.Invoke.
                CDBAvailable(ref elps_cmd_01, msaManager.IsBitSet(rx[2], BITS.BIT1));
                CDBAvailable(ref elps_cmd_02, msaManager.IsBitSet(rx[2], BITS.BIT2));
                CDBAvailable(ref elps_cmd_03, msaManager.IsBitSet(rx[2], BITS.BIT3));
                CDBAvailable(ref elps_cmd_04, msaManager.IsBitSet(rx[2], BITS.BIT4));
                CDBAvailable(ref elps_cmd_05, msaManager.IsBitSet(rx[2], BITS.BIT5));
                CDBAvailable(ref elps_cmd_06, msaManager.IsBitSet(rx[2], BITS.BIT6));
                CDBAvailable(ref elps_cmd_07, msaManager.IsBitSet(rx[2], BITS.BIT7));

                // 0x0308 - 0x030F
                CDBAvailable(ref elps_cmd_08, msaManager.IsBitSet(rx[3], BITS.BIT0));
                // n = 8..15, and 8 / 8 = 1 gives rx[3]. For 0309h, n = 9 and 9 % 8 = 1, so BIT1
                // feeds elps_cmd_09.
                CDBAvailable(ref elps_cmd_09, msaManager.IsBitSet(rx[3], BITS.BIT1));
                CDBAvailable(ref elps_cmd_0A, msaManager.IsBitSet(rx[3], BITS.BIT2));
                CDBAvailable(ref elps_cmd_0B, msaManager.IsBitSet(rx[3], BITS.BIT3));
                CDBAvailable(ref elps_cmd_0C, msaManager.IsBitSet(rx[3], BITS.BIT4));
                CDBAvailable(ref elps_cmd_0D, msaManager.IsBitSet(rx[3], BITS.BIT5));
                CDBAvailable(ref elps_cmd_0E, msaManager.IsBitSet(rx[3], BITS.BIT6));
                CDBAvailable(ref elps_cmd_0F, msaManager.IsBitSet(rx[3], BITS.BIT7));

                // 0x0310 - 0x0317
                CDBAvailable(ref elps_cmd_10, msaManager.IsBitSet(rx[4], BITS.BIT0));
                // n = 16..23 read rx[4]. For 0315h, n = 21, 21 / 8 = 2 and 21 % 8 = 5, so rx[4]
                // BIT5 drives elps_cmd_15. This is the first block whose header carries the Bulk
                // Read description.
                CDBAvailable(ref elps_cmd_11, msaManager.IsBitSet(rx[4], BITS.BIT1));
                CDBAvailable(ref elps_cmd_12, msaManager.IsBitSet(rx[4], BITS.BIT2));
                CDBAvailable(ref elps_cmd_13, msaManager.IsBitSet(rx[4], BITS.BIT3));
                CDBAvailable(ref elps_cmd_14, msaManager.IsBitSet(rx[4], BITS.BIT4));
                CDBAvailable(ref elps_cmd_15, msaManager.IsBitSet(rx[4], BITS.BIT5));
                CDBAvailable(ref elps_cmd_16, msaManager.IsBitSet(rx[4], BITS.BIT6));
                CDBAvailable(ref elps_cmd_17, msaManager.IsBitSet(rx[4], BITS.BIT7));

                // 0x0318 - 0x031F
                CDBAvailable(ref elps_cmd_18, msaManager.IsBitSet(rx[5], BITS.BIT0));
                // rx[5] holds n = 24..31. 031Fh is n = 31, and 31 % 8 = 7 selects the highest bit,
                // BIT7.
                CDBAvailable(ref elps_cmd_19, msaManager.IsBitSet(rx[5], BITS.BIT1));
                CDBAvailable(ref elps_cmd_1A, msaManager.IsBitSet(rx[5], BITS.BIT2));
                CDBAvailable(ref elps_cmd_1B, msaManager.IsBitSet(rx[5], BITS.BIT3));
                CDBAvailable(ref elps_cmd_1C, msaManager.IsBitSet(rx[5], BITS.BIT4));
                CDBAvailable(ref elps_cmd_1D, msaManager.IsBitSet(rx[5], BITS.BIT5));
                CDBAvailable(ref elps_cmd_1E, msaManager.IsBitSet(rx[5], BITS.BIT6));
                CDBAvailable(ref elps_cmd_1F, msaManager.IsBitSet(rx[5], BITS.BIT7));

                // 0x0320 - 0x0327
                CDBAvailable(ref elps_cmd_20, msaManager.IsBitSet(rx[6], BITS.BIT0));
                // rx[6] holds n = 32..39. 0320h, n = 32, is the first command under label cmd_2
                // and reads BIT0.
                CDBAvailable(ref elps_cmd_21, msaManager.IsBitSet(rx[6], BITS.BIT1));
                CDBAvailable(ref elps_cmd_22, msaManager.IsBitSet(rx[6], BITS.BIT2));
                CDBAvailable(ref elps_cmd_23, msaManager.IsBitSet(rx[6], BITS.BIT3));
                CDBAvailable(ref elps_cmd_24, msaManager.IsBitSet(rx[6], BITS.BIT4));
                CDBAvailable(ref elps_cmd_25, msaManager.IsBitSet(rx[6], BITS.BIT5));
                CDBAvailable(ref elps_cmd_26, msaManager.IsBitSet(rx[6], BITS.BIT6));
                CDBAvailable(ref elps_cmd_27, msaManager.IsBitSet(rx[6], BITS.BIT7));

                // 0x0328 - 0x032F
                CDBAvailable(ref elps_cmd_28, msaManager.IsBitSet(rx[7], BITS.BIT0));
                // rx[7] holds n = 40..47. 032Ah is n = 42: 42 / 8 = 5 gives rx[2 + 5] = rx[7], and
                // 42 % 8 = 2 gives BIT2.
                CDBAvailable(ref elps_cmd_29, msaManager.IsBitSet(rx[7], BITS.BIT1));
                CDBAvailable(ref elps_cmd_2A, msaManager.IsBitSet(rx[7], BITS.BIT2));
                CDBAvailable(ref elps_cmd_2B, msaManager.IsBitSet(rx[7], BITS.BIT3));
                CDBAvailable(ref elps_cmd_2C, msaManager.IsBitSet(rx[7], BITS.BIT4));
                CDBAvailable(ref elps_cmd_2D, msaManager.IsBitSet(rx[7], BITS.BIT5));
                CDBAvailable(ref elps_cmd_2E, msaManager.IsBitSet(rx[7], BITS.BIT6));
                CDBAvailable(ref elps_cmd_2F, msaManager.IsBitSet(rx[7], BITS.BIT7));

                // 0x0330 - 0x0337
                CDBAvailable(ref elps_cmd_30, msaManager.IsBitSet(rx[8], BITS.BIT0));
                // rx[8] holds n = 48..55; together with rx[9] it fills the range shown by cmd_3,
                // 0330h-033Fh.
                CDBAvailable(ref elps_cmd_31, msaManager.IsBitSet(rx[8], BITS.BIT1));
                CDBAvailable(ref elps_cmd_32, msaManager.IsBitSet(rx[8], BITS.BIT2));
                CDBAvailable(ref elps_cmd_33, msaManager.IsBitSet(rx[8], BITS.BIT3));
                CDBAvailable(ref elps_cmd_34, msaManager.IsBitSet(rx[8], BITS.BIT4));
                CDBAvailable(ref elps_cmd_35, msaManager.IsBitSet(rx[8], BITS.BIT5));
                CDBAvailable(ref elps_cmd_36, msaManager.IsBitSet(rx[8], BITS.BIT6));
                CDBAvailable(ref elps_cmd_37, msaManager.IsBitSet(rx[8], BITS.BIT7));

                // 0x0338 - 0x033F
                CDBAvailable(ref elps_cmd_38, msaManager.IsBitSet(rx[9], BITS.BIT0));
                // rx[9] holds n = 56..63. 033Ch is n = 60: 60 / 8 = 7 and 60 % 8 = 4, giving rx[9]
                // BIT4 for elps_cmd_3C.
                CDBAvailable(ref elps_cmd_39, msaManager.IsBitSet(rx[9], BITS.BIT1));
                CDBAvailable(ref elps_cmd_3A, msaManager.IsBitSet(rx[9], BITS.BIT2));
                CDBAvailable(ref elps_cmd_3B, msaManager.IsBitSet(rx[9], BITS.BIT3));
                CDBAvailable(ref elps_cmd_3C, msaManager.IsBitSet(rx[9], BITS.BIT4));
                CDBAvailable(ref elps_cmd_3D, msaManager.IsBitSet(rx[9], BITS.BIT5));
                CDBAvailable(ref elps_cmd_3E, msaManager.IsBitSet(rx[9], BITS.BIT6));
                CDBAvailable(ref elps_cmd_3F, msaManager.IsBitSet(rx[9], BITS.BIT7));

                // 0x0340 - 0x0347
                CDBAvailable(ref elps_cmd_40, msaManager.IsBitSet(rx[10], BITS.BIT0));
                // rx[10] holds n = 64..71. 0340h is n = 64, exactly 8 bytes past rx[2].
                CDBAvailable(ref elps_cmd_41, msaManager.IsBitSet(rx[10], BITS.BIT1));
                CDBAvailable(ref elps_cmd_42, msaManager.IsBitSet(rx[10], BITS.BIT2));
                CDBAvailable(ref elps_cmd_43, msaManager.IsBitSet(rx[10], BITS.BIT3));
                CDBAvailable(ref elps_cmd_44, msaManager.IsBitSet(rx[10], BITS.BIT4));
                CDBAvailable(ref elps_cmd_45, msaManager.IsBitSet(rx[10], BITS.BIT5));
                CDBAvailable(ref elps_cmd_46, msaManager.IsBitSet(rx[10], BITS.BIT6));
                CDBAvailable(ref elps_cmd_47, msaManager.IsBitSet(rx[10], BITS.BIT7));

                // 0x0348 - 0x034F
                CDBAvailable(ref elps_cmd_48, msaManager.IsBitSet(rx[11], BITS.BIT0));
                // rx[11] holds n = 72..79. 034Fh is n = 79: 79 / 8 = 9 gives rx[11], and 79 % 8 =
                // 7 gives BIT7.
                CDBAvailable(ref elps_cmd_49, msaManager.IsBitSet(rx[11], BITS.BIT1));
                CDBAvailable(ref elps_cmd_4A, msaManager.IsBitSet(rx[11], BITS.BIT2));
                CDBAvailable(ref elps_cmd_4B, msaManager.IsBitSet(rx[11], BITS.BIT3));
                CDBAvailable(ref elps_cmd_4C, msaManager.IsBitSet(rx[11], BITS.BIT4));
                CDBAvailable(ref elps_cmd_4D, msaManager.IsBitSet(rx[11], BITS.BIT5));
                CDBAvailable(ref elps_cmd_4E, msaManager.IsBitSet(rx[11], BITS.BIT6));
                CDBAvailable(ref elps_cmd_4F, msaManager.IsBitSet(rx[11], BITS.BIT7));

                // 0x0350 - 0x0357
                CDBAvailable(ref elps_cmd_50, msaManager.IsBitSet(rx[12], BITS.BIT0));
                // rx[12] holds n = 80..87. 0353h is n = 83, and 83 % 8 = 3 gives BIT3.
                CDBAvailable(ref elps_cmd_51, msaManager.IsBitSet(rx[12], BITS.BIT1));
                CDBAvailable(ref elps_cmd_52, msaManager.IsBitSet(rx[12], BITS.BIT2));
                CDBAvailable(ref elps_cmd_53, msaManager.IsBitSet(rx[12], BITS.BIT3));
                CDBAvailable(ref elps_cmd_54, msaManager.IsBitSet(rx[12], BITS.BIT4));
                CDBAvailable(ref elps_cmd_55, msaManager.IsBitSet(rx[12], BITS.BIT5));
                CDBAvailable(ref elps_cmd_56, msaManager.IsBitSet(rx[12], BITS.BIT6));
                CDBAvailable(ref elps_cmd_57, msaManager.IsBitSet(rx[12], BITS.BIT7));

                // 0x0358 - 0x035F
                CDBAvailable(ref elps_cmd_58, msaManager.IsBitSet(rx[13], BITS.BIT0));
                // rx[13] holds n = 88..95; together with rx[12] it completes cmd_5's range,
                // 0350h-035Fh.
                CDBAvailable(ref elps_cmd_59, msaManager.IsBitSet(rx[13], BITS.BIT1));
                CDBAvailable(ref elps_cmd_5A, msaManager.IsBitSet(rx[13], BITS.BIT2));
                CDBAvailable(ref elps_cmd_5B, msaManager.IsBitSet(rx[13], BITS.BIT3));
                CDBAvailable(ref elps_cmd_5C, msaManager.IsBitSet(rx[13], BITS.BIT4));
                CDBAvailable(ref elps_cmd_5D, msaManager.IsBitSet(rx[13], BITS.BIT5));
                CDBAvailable(ref elps_cmd_5E, msaManager.IsBitSet(rx[13], BITS.BIT6));
                CDBAvailable(ref elps_cmd_5F, msaManager.IsBitSet(rx[13], BITS.BIT7));

                // 0x0360 - 0x0367
                CDBAvailable(ref elps_cmd_60, msaManager.IsBitSet(rx[14], BITS.BIT0));
                // rx[14] holds n = 96..103. 0366h is n = 102: 102 / 8 = 12 gives rx[14], and 102 %
                // 8 = 6 gives BIT6.
                CDBAvailable(ref elps_cmd_61, msaManager.IsBitSet(rx[14], BITS.BIT1));
                CDBAvailable(ref elps_cmd_62, msaManager.IsBitSet(rx[14], BITS.BIT2));
                CDBAvailable(ref elps_cmd_63, msaManager.IsBitSet(rx[14], BITS.BIT3));
                CDBAvailable(ref elps_cmd_64, msaManager.IsBitSet(rx[14], BITS.BIT4));
                CDBAvailable(ref elps_cmd_65, msaManager.IsBitSet(rx[14], BITS.BIT5));
                CDBAvailable(ref elps_cmd_66, msaManager.IsBitSet(rx[14], BITS.BIT6));
                CDBAvailable(ref elps_cmd_67, msaManager.IsBitSet(rx[14], BITS.BIT7));


                // 0x0368 - 0x036F
                CDBAvailable(ref elps_cmd_68, msaManager.IsBitSet(rx[15], BITS.BIT0));
                // rx[15] holds n = 104..111; header index 13 names this block.
                CDBAvailable(ref elps_cmd_69, msaManager.IsBitSet(rx[15], BITS.BIT1));
                CDBAvailable(ref elps_cmd_6A, msaManager.IsBitSet(rx[15], BITS.BIT2));
                CDBAvailable(ref elps_cmd_6B, msaManager.IsBitSet(rx[15], BITS.BIT3));
                CDBAvailable(ref elps_cmd_6C, msaManager.IsBitSet(rx[15], BITS.BIT4));
                CDBAvailable(ref elps_cmd_6D, msaManager.IsBitSet(rx[15], BITS.BIT5));
                CDBAvailable(ref elps_cmd_6E, msaManager.IsBitSet(rx[15], BITS.BIT6));
                CDBAvailable(ref elps_cmd_6F, msaManager.IsBitSet(rx[15], BITS.BIT7));

                // 0x0370 - 0x0377
                CDBAvailable(ref elps_cmd_70, msaManager.IsBitSet(rx[16], BITS.BIT0));
                // rx[16] holds n = 112..119; 0370h is the first command under cmd_7.
                CDBAvailable(ref elps_cmd_71, msaManager.IsBitSet(rx[16], BITS.BIT1));
                CDBAvailable(ref elps_cmd_72, msaManager.IsBitSet(rx[16], BITS.BIT2));
                CDBAvailable(ref elps_cmd_73, msaManager.IsBitSet(rx[16], BITS.BIT3));
                CDBAvailable(ref elps_cmd_74, msaManager.IsBitSet(rx[16], BITS.BIT4));
                CDBAvailable(ref elps_cmd_75, msaManager.IsBitSet(rx[16], BITS.BIT5));
                CDBAvailable(ref elps_cmd_76, msaManager.IsBitSet(rx[16], BITS.BIT6));
                CDBAvailable(ref elps_cmd_77, msaManager.IsBitSet(rx[16], BITS.BIT7));

                // 0x0378 - 0x037F
                CDBAvailable(ref elps_cmd_78, msaManager.IsBitSet(rx[17], BITS.BIT0));
                // rx[17] holds n = 120..127 and is the last Bulk Read block. 037Fh is n = 127: 127
                // / 8 = 15 gives rx[17], and the bit is 7.
                CDBAvailable(ref elps_cmd_79, msaManager.IsBitSet(rx[17], BITS.BIT1));
                CDBAvailable(ref elps_cmd_7A, msaManager.IsBitSet(rx[17], BITS.BIT2));
                CDBAvailable(ref elps_cmd_7B, msaManager.IsBitSet(rx[17], BITS.BIT3));
                CDBAvailable(ref elps_cmd_7C, msaManager.IsBitSet(rx[17], BITS.BIT4));
                CDBAvailable(ref elps_cmd_7D, msaManager.IsBitSet(rx[17], BITS.BIT5));
                CDBAvailable(ref elps_cmd_7E, msaManager.IsBitSet(rx[17], BITS.BIT6));
                CDBAvailable(ref elps_cmd_7F, msaManager.IsBitSet(rx[17], BITS.BIT7));

                // 0x0380 - 0x0387
                CDBAvailable(ref elps_cmd_80, msaManager.IsBitSet(rx[18], BITS.BIT0));
                // rx[18] holds n = 128..135 and is the first of the sixteen blocks described with
                // the mask text. 0384h is n = 132, and 132 % 8 = 4 gives BIT4.
                CDBAvailable(ref elps_cmd_81, msaManager.IsBitSet(rx[18], BITS.BIT1));
                CDBAvailable(ref elps_cmd_82, msaManager.IsBitSet(rx[18], BITS.BIT2));
                CDBAvailable(ref elps_cmd_83, msaManager.IsBitSet(rx[18], BITS.BIT3));
                CDBAvailable(ref elps_cmd_84, msaManager.IsBitSet(rx[18], BITS.BIT4));
                CDBAvailable(ref elps_cmd_85, msaManager.IsBitSet(rx[18], BITS.BIT5));
                CDBAvailable(ref elps_cmd_86, msaManager.IsBitSet(rx[18], BITS.BIT6));
                CDBAvailable(ref elps_cmd_87, msaManager.IsBitSet(rx[18], BITS.BIT7));

                // 0x0388 - 0x038F
                CDBAvailable(ref elps_cmd_88, msaManager.IsBitSet(rx[19], BITS.BIT0));
                // rx[19] holds n = 136..143. 038Bh is n = 139: 139 / 8 = 17 gives rx[19], and 139
                // % 8 = 3 gives BIT3.
                CDBAvailable(ref elps_cmd_89, msaManager.IsBitSet(rx[19], BITS.BIT1));
                CDBAvailable(ref elps_cmd_8A, msaManager.IsBitSet(rx[19], BITS.BIT2));
                CDBAvailable(ref elps_cmd_8B, msaManager.IsBitSet(rx[19], BITS.BIT3));
                CDBAvailable(ref elps_cmd_8C, msaManager.IsBitSet(rx[19], BITS.BIT4));
                CDBAvailable(ref elps_cmd_8D, msaManager.IsBitSet(rx[19], BITS.BIT5));
                CDBAvailable(ref elps_cmd_8E, msaManager.IsBitSet(rx[19], BITS.BIT6));
                CDBAvailable(ref elps_cmd_8F, msaManager.IsBitSet(rx[19], BITS.BIT7));

                // 0x0390 - 0x0397
                CDBAvailable(ref elps_cmd_90, msaManager.IsBitSet(rx[20], BITS.BIT0));
                // rx[20] holds n = 144..151 and begins cmd_9's range, 0390h-039Fh.
                CDBAvailable(ref elps_cmd_91, msaManager.IsBitSet(rx[20], BITS.BIT1));
                CDBAvailable(ref elps_cmd_92, msaManager.IsBitSet(rx[20], BITS.BIT2));
                CDBAvailable(ref elps_cmd_93, msaManager.IsBitSet(rx[20], BITS.BIT3));
                CDBAvailable(ref elps_cmd_94, msaManager.IsBitSet(rx[20], BITS.BIT4));
                CDBAvailable(ref elps_cmd_95, msaManager.IsBitSet(rx[20], BITS.BIT5));
                CDBAvailable(ref elps_cmd_96, msaManager.IsBitSet(rx[20], BITS.BIT6));
                CDBAvailable(ref elps_cmd_97, msaManager.IsBitSet(rx[20], BITS.BIT7));

                // 0x0398 - 0x039F
                CDBAvailable(ref elps_cmd_98, msaManager.IsBitSet(rx[21], BITS.BIT0));
                // rx[21] holds n = 152..159. 039Eh is n = 158, and 158 % 8 = 6 gives BIT6.
                CDBAvailable(ref elps_cmd_99, msaManager.IsBitSet(rx[21], BITS.BIT1));
                CDBAvailable(ref elps_cmd_9A, msaManager.IsBitSet(rx[21], BITS.BIT2));
                CDBAvailable(ref elps_cmd_9B, msaManager.IsBitSet(rx[21], BITS.BIT3));
                CDBAvailable(ref elps_cmd_9C, msaManager.IsBitSet(rx[21], BITS.BIT4));
                CDBAvailable(ref elps_cmd_9D, msaManager.IsBitSet(rx[21], BITS.BIT5));
                CDBAvailable(ref elps_cmd_9E, msaManager.IsBitSet(rx[21], BITS.BIT6));
                CDBAvailable(ref elps_cmd_9F, msaManager.IsBitSet(rx[21], BITS.BIT7));

                // 0x03A0 - 0x03A7
                CDBAvailable(ref elps_cmd_A0, msaManager.IsBitSet(rx[22], BITS.BIT0));
                // rx[22] holds n = 160..167. For 03A5h, n = 165: 165 / 8 = 20 gives rx[22], and
                // 165 % 8 = 5 gives BIT5, which drives elps_cmd_A5.
                CDBAvailable(ref elps_cmd_A1, msaManager.IsBitSet(rx[22], BITS.BIT1));
                CDBAvailable(ref elps_cmd_A2, msaManager.IsBitSet(rx[22], BITS.BIT2));
                CDBAvailable(ref elps_cmd_A3, msaManager.IsBitSet(rx[22], BITS.BIT3));
                CDBAvailable(ref elps_cmd_A4, msaManager.IsBitSet(rx[22], BITS.BIT4));
                CDBAvailable(ref elps_cmd_A5, msaManager.IsBitSet(rx[22], BITS.BIT5));
                CDBAvailable(ref elps_cmd_A6, msaManager.IsBitSet(rx[22], BITS.BIT6));
                CDBAvailable(ref elps_cmd_A7, msaManager.IsBitSet(rx[22], BITS.BIT7));

                // 0x03A8 - 0x03AF
                CDBAvailable(ref elps_cmd_A8, msaManager.IsBitSet(rx[23], BITS.BIT0));
                // rx[23] holds n = 168..175, the block named by header index 21, 03A8h-03AFh.
                CDBAvailable(ref elps_cmd_A9, msaManager.IsBitSet(rx[23], BITS.BIT1));
                CDBAvailable(ref elps_cmd_AA, msaManager.IsBitSet(rx[23], BITS.BIT2));
                CDBAvailable(ref elps_cmd_AB, msaManager.IsBitSet(rx[23], BITS.BIT3));
                CDBAvailable(ref elps_cmd_AC, msaManager.IsBitSet(rx[23], BITS.BIT4));
                CDBAvailable(ref elps_cmd_AD, msaManager.IsBitSet(rx[23], BITS.BIT5));
                CDBAvailable(ref elps_cmd_AE, msaManager.IsBitSet(rx[23], BITS.BIT6));
                CDBAvailable(ref elps_cmd_AF, msaManager.IsBitSet(rx[23], BITS.BIT7));

                // 0x03B0 - 0x03B7
                CDBAvailable(ref elps_cmd_B0, msaManager.IsBitSet(rx[24], BITS.BIT0));
                // rx[24] holds n = 176..183. 03B0h is n = 176 = 22 × 8, so it is bit 0 of rx[24].
                CDBAvailable(ref elps_cmd_B1, msaManager.IsBitSet(rx[24], BITS.BIT1));
                CDBAvailable(ref elps_cmd_B2, msaManager.IsBitSet(rx[24], BITS.BIT2));
                CDBAvailable(ref elps_cmd_B3, msaManager.IsBitSet(rx[24], BITS.BIT3));
                CDBAvailable(ref elps_cmd_B4, msaManager.IsBitSet(rx[24], BITS.BIT4));
                CDBAvailable(ref elps_cmd_B5, msaManager.IsBitSet(rx[24], BITS.BIT5));
                CDBAvailable(ref elps_cmd_B6, msaManager.IsBitSet(rx[24], BITS.BIT6));
                CDBAvailable(ref elps_cmd_B7, msaManager.IsBitSet(rx[24], BITS.BIT7));

                // 0x03B8 - 0x03BF
                CDBAvailable(ref elps_cmd_B8, msaManager.IsBitSet(rx[25], BITS.BIT0));
                // rx[25] holds n = 184..191. 03BBh is n = 187, and 187 % 8 = 3 gives BIT3.
                CDBAvailable(ref elps_cmd_B9, msaManager.IsBitSet(rx[25], BITS.BIT1));
                CDBAvailable(ref elps_cmd_BA, msaManager.IsBitSet(rx[25], BITS.BIT2));
                CDBAvailable(ref elps_cmd_BB, msaManager.IsBitSet(rx[25], BITS.BIT3));
                CDBAvailable(ref elps_cmd_BC, msaManager.IsBitSet(rx[25], BITS.BIT4));
                CDBAvailable(ref elps_cmd_BD, msaManager.IsBitSet(rx[25], BITS.BIT5));
                CDBAvailable(ref elps_cmd_BE, msaManager.IsBitSet(rx[25], BITS.BIT6));
                CDBAvailable(ref elps_cmd_BF, msaManager.IsBitSet(rx[25], BITS.BIT7));

                // 0x03C0 - 0x03C7
                CDBAvailable(ref elps_cmd_C0, msaManager.IsBitSet(rx[26], BITS.BIT0));
                // rx[26] holds n = 192..199 and is the first byte of cmd_12's range, 03C0h-03CFh.
                CDBAvailable(ref elps_cmd_C1, msaManager.IsBitSet(rx[26], BITS.BIT1));
                CDBAvailable(ref elps_cmd_C2, msaManager.IsBitSet(rx[26], BITS.BIT2));
                CDBAvailable(ref elps_cmd_C3, msaManager.IsBitSet(rx[26], BITS.BIT3));
                CDBAvailable(ref elps_cmd_C4, msaManager.IsBitSet(rx[26], BITS.BIT4));
                CDBAvailable(ref elps_cmd_C5, msaManager.IsBitSet(rx[26], BITS.BIT5));
                CDBAvailable(ref elps_cmd_C6, msaManager.IsBitSet(rx[26], BITS.BIT6));
                CDBAvailable(ref elps_cmd_C7, msaManager.IsBitSet(rx[26], BITS.BIT7));


                // 0x03C8 - 0x03CF
                CDBAvailable(ref elps_cmd_C8, msaManager.IsBitSet(rx[27], BITS.BIT0));
                // rx[27] holds n = 200..207. 03CDh is n = 205: 205 / 8 = 25 gives rx[27], and 205
                // % 8 = 5 gives BIT5.
                CDBAvailable(ref elps_cmd_C9, msaManager.IsBitSet(rx[27], BITS.BIT1));
                CDBAvailable(ref elps_cmd_CA, msaManager.IsBitSet(rx[27], BITS.BIT2));
                CDBAvailable(ref elps_cmd_CB, msaManager.IsBitSet(rx[27], BITS.BIT3));
                CDBAvailable(ref elps_cmd_CC, msaManager.IsBitSet(rx[27], BITS.BIT4));
                CDBAvailable(ref elps_cmd_CD, msaManager.IsBitSet(rx[27], BITS.BIT5));
                CDBAvailable(ref elps_cmd_CE, msaManager.IsBitSet(rx[27], BITS.BIT6));
                CDBAvailable(ref elps_cmd_CF, msaManager.IsBitSet(rx[27], BITS.BIT7));

                // 0x03D0 - 0x03D7
                CDBAvailable(ref elps_cmd_D0, msaManager.IsBitSet(rx[28], BITS.BIT0));
                // rx[28] holds n = 208..215; 03D0h begins cmd_13's range.
                CDBAvailable(ref elps_cmd_D1, msaManager.IsBitSet(rx[28], BITS.BIT1));
                CDBAvailable(ref elps_cmd_D2, msaManager.IsBitSet(rx[28], BITS.BIT2));
                CDBAvailable(ref elps_cmd_D3, msaManager.IsBitSet(rx[28], BITS.BIT3));
                CDBAvailable(ref elps_cmd_D4, msaManager.IsBitSet(rx[28], BITS.BIT4));
                CDBAvailable(ref elps_cmd_D5, msaManager.IsBitSet(rx[28], BITS.BIT5));
                CDBAvailable(ref elps_cmd_D6, msaManager.IsBitSet(rx[28], BITS.BIT6));
                CDBAvailable(ref elps_cmd_D7, msaManager.IsBitSet(rx[28], BITS.BIT7));

                // 0x03D8 - 0x03DF
                CDBAvailable(ref elps_cmd_D8, msaManager.IsBitSet(rx[29], BITS.BIT0));
                // rx[29] holds n = 216..223. 03DFh is n = 223, and 223 % 8 = 7 gives BIT7.
                CDBAvailable(ref elps_cmd_D9, msaManager.IsBitSet(rx[29], BITS.BIT1));
                CDBAvailable(ref elps_cmd_DA, msaManager.IsBitSet(rx[29], BITS.BIT2));
                CDBAvailable(ref elps_cmd_DB, msaManager.IsBitSet(rx[29], BITS.BIT3));
                CDBAvailable(ref elps_cmd_DC, msaManager.IsBitSet(rx[29], BITS.BIT4));
                CDBAvailable(ref elps_cmd_DD, msaManager.IsBitSet(rx[29], BITS.BIT5));
                CDBAvailable(ref elps_cmd_DE, msaManager.IsBitSet(rx[29], BITS.BIT6));
                CDBAvailable(ref elps_cmd_DF, msaManager.IsBitSet(rx[29], BITS.BIT7));

                // 0x03E0 - 0x03E7
                CDBAvailable(ref elps_cmd_E0, msaManager.IsBitSet(rx[30], BITS.BIT0));
                // rx[30] holds n = 224..231. 03E2h is n = 226, and 226 % 8 = 2 gives BIT2.
                CDBAvailable(ref elps_cmd_E1, msaManager.IsBitSet(rx[30], BITS.BIT1));
                CDBAvailable(ref elps_cmd_E2, msaManager.IsBitSet(rx[30], BITS.BIT2));
                CDBAvailable(ref elps_cmd_E3, msaManager.IsBitSet(rx[30], BITS.BIT3));
                CDBAvailable(ref elps_cmd_E4, msaManager.IsBitSet(rx[30], BITS.BIT4));
                CDBAvailable(ref elps_cmd_E5, msaManager.IsBitSet(rx[30], BITS.BIT5));
                CDBAvailable(ref elps_cmd_E6, msaManager.IsBitSet(rx[30], BITS.BIT6));
                CDBAvailable(ref elps_cmd_E7, msaManager.IsBitSet(rx[30], BITS.BIT7));

                // 0x03E8 - 0x03EF
                CDBAvailable(ref elps_cmd_E8, msaManager.IsBitSet(rx[31], BITS.BIT0));
                // rx[31] holds n = 232..239, the block named by header index 29, 03E8h-03EFh.
                CDBAvailable(ref elps_cmd_E9, msaManager.IsBitSet(rx[31], BITS.BIT1));
                CDBAvailable(ref elps_cmd_EA, msaManager.IsBitSet(rx[31], BITS.BIT2));
                CDBAvailable(ref elps_cmd_EB, msaManager.IsBitSet(rx[31], BITS.BIT3));
                CDBAvailable(ref elps_cmd_EC, msaManager.IsBitSet(rx[31], BITS.BIT4));
                CDBAvailable(ref elps_cmd_ED, msaManager.IsBitSet(rx[31], BITS.BIT5));
                CDBAvailable(ref elps_cmd_EE, msaManager.IsBitSet(rx[31], BITS.BIT6));
                CDBAvailable(ref elps_cmd_EF, msaManager.IsBitSet(rx[31], BITS.BIT7));

                // 0x03F0 - 0x03F7
                CDBAvailable(ref elps_cmd_F0, msaManager.IsBitSet(rx[32], BITS.BIT0));
                // rx[32] holds n = 240..247 and begins cmd_15's range, 03F0h-03FFh.
                CDBAvailable(ref elps_cmd_F1, msaManager.IsBitSet(rx[32], BITS.BIT1));
                CDBAvailable(ref elps_cmd_F2, msaManager.IsBitSet(rx[32], BITS.BIT2));
                CDBAvailable(ref elps_cmd_F3, msaManager.IsBitSet(rx[32], BITS.BIT3));
                CDBAvailable(ref elps_cmd_F4, msaManager.IsBitSet(rx[32], BITS.BIT4));
                CDBAvailable(ref elps_cmd_F5, msaManager.IsBitSet(rx[32], BITS.BIT5));
                CDBAvailable(ref elps_cmd_F6, msaManager.IsBitSet(rx[32], BITS.BIT6));
                CDBAvailable(ref elps_cmd_F7, msaManager.IsBitSet(rx[32], BITS.BIT7));

                // 0x03F8 - 0x03FF
                CDBAvailable(ref elps_cmd_F8, msaManager.IsBitSet(rx[33], BITS.BIT0));
                // rx[33] holds n = 248..255 and is the last byte the response must contain. 03FFh
                // is n = 255: 255 / 8 = 31 gives rx[33], and 255 % 8 = 7 gives BIT7, which drives
                // elps_cmd_FF.
                CDBAvailable(ref elps_cmd_F9, msaManager.IsBitSet(rx[33], BITS.BIT1));
                CDBAvailable(ref elps_cmd_FA, msaManager.IsBitSet(rx[33], BITS.BIT2));
                CDBAvailable(ref elps_cmd_FB, msaManager.IsBitSet(rx[33], BITS.BIT3));
                CDBAvailable(ref elps_cmd_FC, msaManager.IsBitSet(rx[33], BITS.BIT4));
                CDBAvailable(ref elps_cmd_FD, msaManager.IsBitSet(rx[33], BITS.BIT5));
                CDBAvailable(ref elps_cmd_FE, msaManager.IsBitSet(rx[33], BITS.BIT6));
                CDBAvailable(ref elps_cmd_FF, msaManager.IsBitSet(rx[33], BITS.BIT7));
            }
            else
            {
                // On failure progress goes back to 0. The grid filled earlier still shows the
                // returned bytes, and no indicator is changed.
                worker.ReportProgress(0, string.Format("Execution Failed"));
            }
        }
    }
}
