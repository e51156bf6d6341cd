/*
 * Runs the module-features query on a BackgroundWorker thread and turns the returned byte page
 * into on-screen results. worker_DoWork_ModuleFeatures pauses the monitor and disables the tab
 * control through the Dispatcher while msaManager.ModuleFeatures runs, then re-enables the tabs
 * and resumes the monitor. The raw page goes to data_grid_feature together with two parallel label
 * lists, and the sixteen range headers cmd_0 to cmd_15 are written on the UI thread. When byte 0
 * of the page equals 0x01, bytes 4 to 35 are unpacked bit by bit into 256 CDBAvailable calls, one
 * per command code 00h to FFh; otherwise only a failure message is reported.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Threading;

namespace QUAREDEX.User_Controls
{
    public partial class UC_OSFPXD : UserControl
    {
        /// <summary>
        /// Runs as a BackgroundWorker DoWork handler, so everything outside the Dispatcher.Invoke
        /// blocks executes on a pool thread, not the UI thread. The outcome is delivered only
        /// through ReportProgress messages, the data grid and the indicator updates; e.Result is
        /// never set, so a RunWorkerCompleted handler gets nothing from it. Progress goes 0, then
        /// 40, then 100 on success or back to 0 on failure.
        /// </summary>
        private void worker_DoWork_ModuleFeatures(object sender, DoWorkEventArgs e)
        {
            // The sender must be the BackgroundWorker that raised the event and must have
            // WorkerReportsProgress enabled; a null cast result throws NullReferenceException on
            // the first ReportProgress, and a worker without progress reporting throws
            // InvalidOperationException there.
            BackgroundWorker worker = sender as BackgroundWorker;
            // cmdPage ends up holding the array that ModuleFeatures returns, so the length that
            // matters is that of the returned page: the status check reads index 0 and the bit
            // checks read up to index 35, so a page shorter than 36 bytes makes them throw
            // IndexOutOfRangeException.
            byte[] cmdPage = new byte[38];

            // The command runs entirely between PauseMonitor and ResumeMonitor. If ModuleFeatures
            // throws, the exception leaves DoWork before the tabs are re-enabled and before
            // ResumeMonitor, and BackgroundWorker hands it to RunWorkerCompleted as e.Error.
            PauseMonitor();
            // String.Format with no arguments returns the text unchanged as long as it contains no
            // braces; a brace in one of these messages would be read as a format item and throw
            // FormatException.
            worker.ReportProgress(0, String.Format("Processing"));
            // Each 100 ms sleep holds the worker after a progress report, so the 0 and 40 percent
            // messages are posted at least that far apart and the command starts no sooner than
            // about 200 ms after the handler begins.
            Thread.Sleep(100);
            // 40 percent is the last progress value posted before the command; nothing further is
            // reported until the status byte has been checked.
            worker.ReportProgress(40, String.Format("Executing Module Features Command"));
            Thread.Sleep(100);

            // Dispatcher.Invoke is synchronous, so the tab control is already disabled on the UI
            // thread before ModuleFeatures starts, and the user cannot switch tabs while the
            // command is in flight.
            Dispatcher.Invoke(() => { tbc_tabControl.IsEnabled = false; });
            // Blocking call on the worker thread; its returned array is the only data source for
            // the rest of the method, with byte 0 as the status tested below and bytes 4 to 35 as
            // the command-support bitmap.
            cmdPage = msaManager.ModuleFeatures();
            // Re-enabled before the labels and grid are filled, so the tabs are usable again while
            // the result is still being processed.
            Dispatcher.Invoke(() => { tbc_tabControl.IsEnabled = true; });

            // Resumed straight after the command and before any parsing, so the monitor is not
            // held paused by the grid and indicator work that follows.
            ResumeMonitor();

            // Row titles for the grid: 36 entries kept in the same order as description, so entry
            // i of both lists labels the same row; adding or removing an entry in only one list
            // shifts the text of every later row. The third through thirty-fourth titles each
            // cover eight command codes, one bitmap byte's worth.
            List<string> subTitle = new List<string>();
            subTitle.Add("CDB flags");
            subTitle.Add("Reserved");
            // The 32 range titles run from 0000h–0007h up to 00F8h–00FFh; 32 × 8 = 256 command
            // codes, the same set the bit checks below cover with bytes 4 to 35.
            subTitle.Add("CMDs 0000h-0007h support");
            subTitle.Add("CMDs 0008h-000Fh support");
            subTitle.Add("CMDs 0010h-0017h support");
            subTitle.Add("CMDs 0018h-001Fh support");
            subTitle.Add("CMDs 0020h-0027h support");
            subTitle.Add("CMDs 0028h-002Fh support");
            subTitle.Add("CMDs 0030h-0037h support");
            subTitle.Add("CMDs 0038h-003Fh support");
            subTitle.Add("CMDs 0040h-0047h support");
            subTitle.Add("CMDs 0048h-004Fh support");
            subTitle.Add("CMDs 0050h-0057h support");
            subTitle.Add("CMDs 0058h-005Fh support");
            subTitle.Add("CMDs 0060h-0067h support");
            subTitle.Add("CMDs 0068h-006Fh support");
            subTitle.Add("CMDs 0070h-0077h support");
            subTitle.Add("CMDs 0078h-007Fh support");
            subTitle.Add("CMDs 0080h-0087h support");
            subTitle.Add("CMDs 0088h-008Fh support");
            subTitle.Add("CMDs 0090h-0097h support");
            subTitle.Add("CMDs 0098h-009Fh support");
            subTitle.Add("CMDs 00A0h-00A7h support");
            subTitle.Add("CMDs 00A8h-00AFh support");
            subTitle.Add("CMDs 00B0h-00B7h support");
            subTitle.Add("CMDs 00B8h-00BFh support");
            subTitle.Add("CMDs 00C0h-00C7h support");
            subTitle.Add("CMDs 00C8h-00CFh support");
            subTitle.Add("CMDs 00D0h-00D7h support");
            subTitle.Add("CMDs 00D8h-00DFh support");
            subTitle.Add("CMDs 00E0h-00E7h support");
            subTitle.Add("CMDs 00E8h-00EFh support");
            subTitle.Add("CMDs 00F0h-00F7h support");
            subTitle.Add("CMDs 00F8h-00FFh support");
            // These two titles mark one 16-bit time split across two rows, high byte first; for
            // example bytes 0x01 and 0xF4 would together mean 0x01F4 = 500 ms. They are listed as
            // separate rows, so the reader combines them.
            subTitle.Add("Max CDB Cmd Time(MSB) ms");
            subTitle.Add("Max CDB Cmd Time(LSB) ms");

            // Descriptions parallel to subTitle, one per row; the repeated texts are per-row
            // copies, which keeps this list at the same 36 entries as the title list.
            List<string> description = new List<string>();
            // The first description pairs with the CDB flags title and the second with the
            // reserved title.
            description.Add("Reserved for additional CDB flags");
            description.Add("Reserved");
            // These twelve identical texts pair with the titles for CMDs 0000h through 005Fh: 12 ×
            // 8 = 96 = 0x60 codes.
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
            // These twenty texts pair with the titles for CMDs 0060h through 00FFh: 20 × 8 = 160 =
            // 0xA0 codes, and 0x60 + 0xA0 = 0x100 reaches the end of the code space.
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
            // The last two descriptions match the MSB and LSB execution-time titles in the same
            // high-then-low order.
            description.Add("Maximum CDB command execution time (MSB)");
            description.Add("Maximum CDB command execution time (LSB)");

            // All UI writes in this block run on the UI thread inside one synchronous Invoke, so
            // the grid and headers are filled before the status byte is examined; they are shown
            // for a failed execution as well.
            Dispatcher.Invoke(() =>
            {
                // 38 is the row count handed to the grid together with the raw page and both label
                // lists; the page is passed whole, including the status byte that the if-statement
                // below tests.
                data_grid_feature.StartCDBDataGrid(38, cmdPage, subTitle, description);

                // Each header spans 16 codes, which is two bitmap bytes: cmd_k covers bytes 4 + 2k
                // and 5 + 2k, so cmd_10 (00A0h–00AFh) corresponds to cmdPage[24] and cmdPage[25].
                // The texts are constants, so rewriting them on every run leaves them unchanged.
                cmd_0.Text = "CMDs 0000h - 000Fh";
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
            });

            // 0x01 is the only status value treated as success; any other value, 0x00 included,
            // skips all indicator updates, so the ellipses keep whatever state an earlier run left
            // them in.
            if (cmdPage[0] == 0x01)
            {
                // Progress reaches 100 before the indicators are set, so the success message can
                // appear while the 256 updates below are still running. These calls run on the
                // worker thread after the Dispatcher block has returned, each passing one ellipse
                // field by reference together with its flag.
                worker.ReportProgress(100, String.Format("Success"));

                // Command code n is read from byte 4 + (n / 8) at bit n % 8, with BITS.BIT0 used
                // for the first code of each byte and BITS.BIT7 for the eighth. For example 2Bh =
                // 43: 43 / 8 = 5 and 43 % 8 = 3, giving cmdPage[9] and BIT3, as on the elps_cmd_2B
                // line.
                CDBAvailable(ref elps_cmd_00, msaManager.IsBitSet(cmdPage[4], BITS.BIT0));
                CDBAvailable(ref elps_cmd_01, msaManager.IsBitSet(cmdPage[4], BITS.BIT1));
                CDBAvailable(ref elps_cmd_02, msaManager.IsBitSet(cmdPage[4], BITS.BIT2));
                CDBAvailable(ref elps_cmd_03, msaManager.IsBitSet(cmdPage[4], BITS.BIT3));
                CDBAvailable(ref elps_cmd_04, msaManager.IsBitSet(cmdPage[4], BITS.BIT4));
                CDBAvailable(ref elps_cmd_05, msaManager.IsBitSet(cmdPage[4], BITS.BIT5));
                CDBAvailable(ref elps_cmd_06, msaManager.IsBitSet(cmdPage[4], BITS.BIT6));
                CDBAvailable(ref elps_cmd_07, msaManager.IsBitSet(cmdPage[4], BITS.BIT7));
                // Byte 5 holds codes 08h–0Fh; each later byte advances the range by eight codes in
                // the same bit order.
                CDBAvailable(ref elps_cmd_08, msaManager.IsBitSet(cmdPage[5], BITS.BIT0));
                CDBAvailable(ref elps_cmd_09, msaManager.IsBitSet(cmdPage[5], BITS.BIT1));
                CDBAvailable(ref elps_cmd_0A, msaManager.IsBitSet(cmdPage[5], BITS.BIT2));
                CDBAvailable(ref elps_cmd_0B, msaManager.IsBitSet(cmdPage[5], BITS.BIT3));
                CDBAvailable(ref elps_cmd_0C, msaManager.IsBitSet(cmdPage[5], BITS.BIT4));
                CDBAvailable(ref elps_cmd_0D, msaManager.IsBitSet(cmdPage[5], BITS.BIT5));
                CDBAvailable(ref elps_cmd_0E, msaManager.IsBitSet(cmdPage[5], BITS.BIT6));
                CDBAvailable(ref elps_cmd_0F, msaManager.IsBitSet(cmdPage[5], BITS.BIT7));
                // Byte 6 holds 10h–17h: 0x10 = 16, 16 / 8 = 2, and 4 + 2 = 6.
                CDBAvailable(ref elps_cmd_10, msaManager.IsBitSet(cmdPage[6], BITS.BIT0));
                CDBAvailable(ref elps_cmd_11, msaManager.IsBitSet(cmdPage[6], BITS.BIT1));
                CDBAvailable(ref elps_cmd_12, msaManager.IsBitSet(cmdPage[6], BITS.BIT2));
                CDBAvailable(ref elps_cmd_13, msaManager.IsBitSet(cmdPage[6], BITS.BIT3));
                CDBAvailable(ref elps_cmd_14, msaManager.IsBitSet(cmdPage[6], BITS.BIT4));
                CDBAvailable(ref elps_cmd_15, msaManager.IsBitSet(cmdPage[6], BITS.BIT5));
                CDBAvailable(ref elps_cmd_16, msaManager.IsBitSet(cmdPage[6], BITS.BIT6));
                CDBAvailable(ref elps_cmd_17, msaManager.IsBitSet(cmdPage[6], BITS.BIT7));
                CDBAvailable(ref elps_cmd_18, msaManager.IsBitSet(cmdPage[7], BITS.BIT0));
                CDBAvailable(ref elps_cmd_19, msaManager.IsBitSet(cmdPage[7], BITS.BIT1));
                CDBAvailable(ref elps_cmd_1A, msaManager.IsBitSet(cmdPage[7], BITS.BIT2));
                CDBAvailable(ref elps_cmd_1B, msaManager.IsBitSet(cmdPage[7], BITS.BIT3));
                CDBAvailable(ref elps_cmd_1C, msaManager.IsBitSet(cmdPage[7], BITS.BIT4));
                CDBAvailable(ref elps_cmd_1D, msaManager.IsBitSet(cmdPage[7], BITS.BIT5));
                CDBAvailable(ref elps_cmd_1E, msaManager.IsBitSet(cmdPage[7], BITS.BIT6));
                CDBAvailable(ref elps_cmd_1F, msaManager.IsBitSet(cmdPage[7], BITS.BIT7));
                CDBAvailable(ref elps_cmd_20, msaManager.IsBitSet(cmdPage[8], BITS.BIT0));
                CDBAvailable(ref elps_cmd_21, msaManager.IsBitSet(cmdPage[8], BITS.BIT1));
                CDBAvailable(ref elps_cmd_22, msaManager.IsBitSet(cmdPage[8], BITS.BIT2));
                CDBAvailable(ref elps_cmd_23, msaManager.IsBitSet(cmdPage[8], BITS.BIT3));
                CDBAvailable(ref elps_cmd_24, msaManager.IsBitSet(cmdPage[8], BITS.BIT4));
                CDBAvailable(ref elps_cmd_25, msaManager.IsBitSet(cmdPage[8], BITS.BIT5));
                CDBAvailable(ref elps_cmd_26, msaManager.IsBitSet(cmdPage[8], BITS.BIT6));
                CDBAvailable(ref elps_cmd_27, msaManager.IsBitSet(cmdPage[8], BITS.BIT7));
                CDBAvailable(ref elps_cmd_28, msaManager.IsBitSet(cmdPage[9], BITS.BIT0));
                CDBAvailable(ref elps_cmd_29, msaManager.IsBitSet(cmdPage[9], BITS.BIT1));
                CDBAvailable(ref elps_cmd_2A, msaManager.IsBitSet(cmdPage[9], BITS.BIT2));
                CDBAvailable(ref elps_cmd_2B, msaManager.IsBitSet(cmdPage[9], BITS.BIT3));
                CDBAvailable(ref elps_cmd_2C, msaManager.IsBitSet(cmdPage[9], BITS.BIT4));
                CDBAvailable(ref elps_cmd_2D, msaManager.IsBitSet(cmdPage[9], BITS.BIT5));
                CDBAvailable(ref elps_cmd_2E, msaManager.IsBitSet(cmdPage[9], BITS.BIT6));
                CDBAvailable(ref elps_cmd_2F, msaManager.IsBitSet(cmdPage[9], BITS.BIT7));
                CDBAvailable(ref elps_cmd_30, msaManager.IsBitSet(cmdPage[10], BITS.BIT0));
                CDBAvailable(ref elps_cmd_31, msaManager.IsBitSet(cmdPage[10], BITS.BIT1));
                CDBAvailable(ref elps_cmd_32, msaManager.IsBitSet(cmdPage[10], BITS.BIT2));
                CDBAvailable(ref elps_cmd_33, msaManager.IsBitSet(cmdPage[10], BITS.BIT3));
                CDBAvailable(ref elps_cmd_34, msaManager.IsBitSet(cmdPage[10], BITS.BIT4));
                CDBAvailable(ref elps_cmd_35, msaManager.IsBitSet(cmdPage[10], BITS.BIT5));
                CDBAvailable(ref elps_cmd_36, msaManager.IsBitSet(cmdPage[10], BITS.BIT6));
                CDBAvailable(ref elps_cmd_37, msaManager.IsBitSet(cmdPage[10], BITS.BIT7));
                CDBAvailable(ref elps_cmd_38, msaManager.IsBitSet(cmdPage[11], BITS.BIT0));
                CDBAvailable(ref elps_cmd_39, msaManager.IsBitSet(cmdPage[11], BITS.BIT1));
                CDBAvailable(ref elps_cmd_3A, msaManager.IsBitSet(cmdPage[11], BITS.BIT2));
                CDBAvailable(ref elps_cmd_3B, msaManager.IsBitSet(cmdPage[11], BITS.BIT3));
                CDBAvailable(ref elps_cmd_3C, msaManager.IsBitSet(cmdPage[11], BITS.BIT4));
                CDBAvailable(ref elps_cmd_3D, msaManager.IsBitSet(cmdPage[11], BITS.BIT5));
                CDBAvailable(ref elps_cmd_3E, msaManager.IsBitSet(cmdPage[11], BITS.BIT6));
                CDBAvailable(ref elps_cmd_3F, msaManager.IsBitSet(cmdPage[11], BITS.BIT7));
                // Byte 12 starts the range 40h–47h: 0x40 = 64, 64 / 8 = 8, and 4 + 8 = 12.
                CDBAvailable(ref elps_cmd_40, msaManager.IsBitSet(cmdPage[12], BITS.BIT0));
                CDBAvailable(ref elps_cmd_41, msaManager.IsBitSet(cmdPage[12], BITS.BIT1));
                CDBAvailable(ref elps_cmd_42, msaManager.IsBitSet(cmdPage[12], BITS.BIT2));
                CDBAvailable(ref elps_cmd_43, msaManager.IsBitSet(cmdPage[12], BITS.BIT3));
                CDBAvailable(ref elps_cmd_44, msaManager.IsBitSet(cmdPage[12], BITS.BIT4));
                CDBAvailable(ref elps_cmd_45, msaManager.IsBitSet(cmdPage[12], BITS.BIT5));
                CDBAvailable(ref elps_cmd_46, msaManager.IsBitSet(cmdPage[12], BITS.BIT6));
                CDBAvailable(ref elps_cmd_47, msaManager.IsBitSet(cmdPage[12], BITS.BIT7));
                CDBAvailable(ref elps_cmd_48, msaManager.IsBitSet(cmdPage[13], BITS.BIT0));
                CDBAvailable(ref elps_cmd_49, msaManager.IsBitSet(cmdPage[13], BITS.BIT1));
                CDBAvailable(ref elps_cmd_4A, msaManager.IsBitSet(cmdPage[13], BITS.BIT2));
                CDBAvailable(ref elps_cmd_4B, msaManager.IsBitSet(cmdPage[13], BITS.BIT3));
                CDBAvailable(ref elps_cmd_4C, msaManager.IsBitSet(cmdPage[13], BITS.BIT4));
                CDBAvailable(ref elps_cmd_4D, msaManager.IsBitSet(cmdPage[13], BITS.BIT5));
                CDBAvailable(ref elps_cmd_4E, msaManager.IsBitSet(cmdPage[13], BITS.BIT6));
                CDBAvailable(ref elps_cmd_4F, msaManager.IsBitSet(cmdPage[13], BITS.BIT7));
                CDBAvailable(ref elps_cmd_50, msaManager.IsBitSet(cmdPage[14], BITS.BIT0));
                CDBAvailable(ref elps_cmd_51, msaManager.IsBitSet(cmdPage[14], BITS.BIT1));
                CDBAvailable(ref elps_cmd_52, msaManager.IsBitSet(cmdPage[14], BITS.BIT2));
                CDBAvailable(ref elps_cmd_53, msaManager.IsBitSet(cmdPage[14], BITS.BIT3));
                CDBAvailable(ref elps_cmd_54, msaManager.IsBitSet(cmdPage[14], BITS.BIT4));
                CDBAvailable(ref elps_cmd_55, msaManager.IsBitSet(cmdPage[14], BITS.BIT5));
                CDBAvailable(ref elps_cmd_56, msaManager.IsBitSet(cmdPage[14], BITS.BIT6));
                CDBAvailable(ref elps_cmd_57, msaManager.IsBitSet(cmdPage[14], BITS.BIT7));
                CDBAvailable(ref elps_cmd_58, msaManager.IsBitSet(cmdPage[15], BITS.BIT0));
                CDBAvailable(ref elps_cmd_59, msaManager.IsBitSet(cmdPage[15], BITS.BIT1));
                CDBAvailable(ref elps_cmd_5A, msaManager.IsBitSet(cmdPage[15], BITS.BIT2));
                CDBAvailable(ref elps_cmd_5B, msaManager.IsBitSet(cmdPage[15], BITS.BIT3));
                CDBAvailable(ref elps_cmd_5C, msaManager.IsBitSet(cmdPage[15], BITS.BIT4));
                CDBAvailable(ref elps_cmd_5D, msaManager.IsBitSet(cmdPage[15], BITS.BIT5));
                CDBAvailable(ref elps_cmd_5E, msaManager.IsBitSet(cmdPage[15], BITS.BIT6));
                CDBAvailable(ref elps_cmd_5F, msaManager.IsBitSet(cmdPage[15], BITS.BIT7));
                // Codes 60h and up pair with the rows described as bulk read flags but are decoded
                // with the same byte and bit rule: 0x60 = 96, 96 / 8 = 12, so byte 16.
                CDBAvailable(ref elps_cmd_60, msaManager.IsBitSet(cmdPage[16], BITS.BIT0));
                CDBAvailable(ref elps_cmd_61, msaManager.IsBitSet(cmdPage[16], BITS.BIT1));
                CDBAvailable(ref elps_cmd_62, msaManager.IsBitSet(cmdPage[16], BITS.BIT2));
                CDBAvailable(ref elps_cmd_63, msaManager.IsBitSet(cmdPage[16], BITS.BIT3));
                CDBAvailable(ref elps_cmd_64, msaManager.IsBitSet(cmdPage[16], BITS.BIT4));
                CDBAvailable(ref elps_cmd_65, msaManager.IsBitSet(cmdPage[16], BITS.BIT5));
                CDBAvailable(ref elps_cmd_66, msaManager.IsBitSet(cmdPage[16], BITS.BIT6));
                CDBAvailable(ref elps_cmd_67, msaManager.IsBitSet(cmdPage[16], BITS.BIT7));
                CDBAvailable(ref elps_cmd_68, msaManager.IsBitSet(cmdPage[17], BITS.BIT0));
                CDBAvailable(ref elps_cmd_69, msaManager.IsBitSet(cmdPage[17], BITS.BIT1));
                CDBAvailable(ref elps_cmd_6A, msaManager.IsBitSet(cmdPage[17], BITS.BIT2));
                CDBAvailable(ref elps_cmd_6B, msaManager.IsBitSet(cmdPage[17], BITS.BIT3));
                CDBAvailable(ref elps_cmd_6C, msaManager.IsBitSet(cmdPage[17], BITS.BIT4));
                CDBAvailable(ref elps_cmd_6D, msaManager.IsBitSet(cmdPage[17], BITS.BIT5));
                CDBAvailable(ref elps_cmd_6E, msaManager.IsBitSet(cmdPage[17], BITS.BIT6));
                CDBAvailable(ref elps_cmd_6F, msaManager.IsBitSet(cmdPage[17], BITS.BIT7));
                CDBAvailable(ref elps_cmd_70, msaManager.IsBitSet(cmdPage[18], BITS.BIT0));
                CDBAvailable(ref elps_cmd_71, msaManager.IsBitSet(cmdPage[18], BITS.BIT1));
                CDBAvailable(ref elps_cmd_72, msaManager.IsBitSet(cmdPage[18], BITS.BIT2));
                CDBAvailable(ref elps_cmd_73, msaManager.IsBitSet(cmdPage[18], BITS.BIT3));
                CDBAvailable(ref elps_cmd_74, msaManager.IsBitSet(cmdPage[18], BITS.BIT4));
                CDBAvailable(ref elps_cmd_75, msaManager.IsBitSet(cmdPage[18], BITS.BIT5));
                CDBAvailable(ref elps_cmd_76, msaManager.IsBitSet(cmdPage[18], BITS.BIT6));
                CDBAvailable(ref elps_cmd_77, msaManager.IsBitSet(cmdPage[18], BITS.BIT7));
                CDBAvailable(ref elps_cmd_78, msaManager.IsBitSet(cmdPage[19], BITS.BIT0));
                CDBAvailable(ref elps_cmd_79, msaManager.IsBitSet(cmdPage[19], BITS.BIT1));
                CDBAvailable(ref elps_cmd_7A, msaManager.IsBitSet(cmdPage[19], BITS.BIT2));
                CDBAvailable(ref elps_cmd_7B, msaManager.IsBitSet(cmdPage[19], BITS.BIT3));
                CDBAvailable(ref elps_cmd_7C, msaManager.IsBitSet(cmdPage[19], BITS.BIT4));
                CDBAvailable(ref elps_cmd_7D, msaManager.IsBitSet(cmdPage[19], BITS.BIT5));
                CDBAvailable(ref elps_cmd_7E, msaManager.IsBitSet(cmdPage[19], BITS.BIT6));
                CDBAvailable(ref elps_cmd_7F, msaManager.IsBitSet(cmdPage[19], BITS.BIT7));
                // Byte 20 begins the upper half of the code space: 0x80 = 128, 128 / 8 = 16, and 4
                // + 16 = 20.
                CDBAvailable(ref elps_cmd_80, msaManager.IsBitSet(cmdPage[20], BITS.BIT0));
                CDBAvailable(ref elps_cmd_81, msaManager.IsBitSet(cmdPage[20], BITS.BIT1));
                CDBAvailable(ref elps_cmd_82, msaManager.IsBitSet(cmdPage[20], BITS.BIT2));
                CDBAvailable(ref elps_cmd_83, msaManager.IsBitSet(cmdPage[20], BITS.BIT3));
                CDBAvailable(ref elps_cmd_84, msaManager.IsBitSet(cmdPage[20], BITS.BIT4));
                CDBAvailable(ref elps_cmd_85, msaManager.IsBitSet(cmdPage[20], BITS.BIT5));
                CDBAvailable(ref elps_cmd_86, msaManager.IsBitSet(cmdPage[20], BITS.BIT6));
                CDBAvailable(ref elps_cmd_87, msaManager.IsBitSet(cmdPage[20], BITS.BIT7));
                CDBAvailable(ref elps_cmd_88, msaManager.IsBitSet(cmdPage[21], BITS.BIT0));
                CDBAvailable(ref elps_cmd_89, msaManager.IsBitSet(cmdPage[21], BITS.BIT1));
                CDBAvailable(ref elps_cmd_8A, msaManager.IsBitSet(cmdPage[21], BITS.BIT2));
                CDBAvailable(ref elps_cmd_8B, msaManager.IsBitSet(cmdPage[21], BITS.BIT3));
                CDBAvailable(ref elps_cmd_8C, msaManager.IsBitSet(cmdPage[21], BITS.BIT4));
                CDBAvailable(ref elps_cmd_8D, msaManager.IsBitSet(cmdPage[21], BITS.BIT5));
                CDBAvailable(ref elps_cmd_8E, msaManager.IsBitSet(cmdPage[21], BITS.BIT6));
                CDBAvailable(ref elps_cmd_8F, msaManager.IsBitSet(cmdPage[21], BITS.BIT7));
                CDBAvailable(ref elps_cmd_90, msaManager.IsBitSet(cmdPage[22], BITS.BIT0));
                CDBAvailable(ref elps_cmd_91, msaManager.IsBitSet(cmdPage[22], BITS.BIT1));
                CDBAvailable(ref elps_cmd_92, msaManager.IsBitSet(cmdPage[22], BITS.BIT2));
                CDBAvailable(ref elps_cmd_93, msaManager.IsBitSet(cmdPage[22], BITS.BIT3));
                CDBAvailable(ref elps_cmd_94, msaManager.IsBitSet(cmdPage[22], BITS.BIT4));
                CDBAvailable(ref elps_cmd_95, msaManager.IsBitSet(cmdPage[22], BITS.BIT5));
                CDBAvailable(ref elps_cmd_96, msaManager.IsBitSet(cmdPage[22], BITS.BIT6));
                CDBAvailable(ref elps_cmd_97, msaManager.IsBitSet(cmdPage[22], BITS.BIT7));
                CDBAvailable(ref elps_cmd_98, msaManager.IsBitSet(cmdPage[23], BITS.BIT0));
                CDBAvailable(ref elps_cmd_99, msaManager.IsBitSet(cmdPage[23], BITS.BIT1));
                CDBAvailable(ref elps_cmd_9A, msaManager.IsBitSet(cmdPage[23], BITS.BIT2));
                CDBAvailable(ref elps_cmd_9B, msaManager.IsBitSet(cmdPage[23], BITS.BIT3));
                CDBAvailable(ref elps_cmd_9C, msaManager.IsBitSet(cmdPage[23], BITS.BIT4));
                CDBAvailable(ref elps_cmd_9D, msaManager.IsBitSet(cmdPage[23], BITS.BIT5));
                CDBAvailable(ref elps_cmd_9E, msaManager.IsBitSet(cmdPage[23], BITS.BIT6));
                CDBAvailable(ref elps_cmd_9F, msaManager.IsBitSet(cmdPage[23], BITS.BIT7));
                CDBAvailable(ref elps_cmd_A0, msaManager.IsBitSet(cmdPage[24], BITS.BIT0));
                CDBAvailable(ref elps_cmd_A1, msaManager.IsBitSet(cmdPage[24], BITS.BIT1));
                CDBAvailable(ref elps_cmd_A2, msaManager.IsBitSet(cmdPage[24], BITS.BIT2));
                CDBAvailable(ref elps_cmd_A3, msaManager.IsBitSet(cmdPage[24], BITS.BIT3));
                CDBAvailable(ref elps_cmd_A4, msaManager.IsBitSet(cmdPage[24], BITS.BIT4));
                // Example: A5h = 165, and 165 / 8 = 20 remainder 5, so this flag lives in
                // cmdPage[24] at BIT5.
                CDBAvailable(ref elps_cmd_A5, msaManager.IsBitSet(cmdPage[24], BITS.BIT5));
                CDBAvailable(ref elps_cmd_A6, msaManager.IsBitSet(cmdPage[24], BITS.BIT6));
                CDBAvailable(ref elps_cmd_A7, msaManager.IsBitSet(cmdPage[24], BITS.BIT7));
                CDBAvailable(ref elps_cmd_A8, msaManager.IsBitSet(cmdPage[25], BITS.BIT0));
                CDBAvailable(ref elps_cmd_A9, msaManager.IsBitSet(cmdPage[25], BITS.BIT1));
                CDBAvailable(ref elps_cmd_AA, msaManager.IsBitSet(cmdPage[25], BITS.BIT2));
                CDBAvailable(ref elps_cmd_AB, msaManager.IsBitSet(cmdPage[25], BITS.BIT3));
                CDBAvailable(ref elps_cmd_AC, msaManager.IsBitSet(cmdPage[25], BITS.BIT4));
                CDBAvailable(ref elps_cmd_AD, msaManager.IsBitSet(cmdPage[25], BITS.BIT5));
                CDBAvailable(ref elps_cmd_AE, msaManager.IsBitSet(cmdPage[25], BITS.BIT6));
                CDBAvailable(ref elps_cmd_AF, msaManager.IsBitSet(cmdPage[25], BITS.BIT7));
                CDBAvailable(ref elps_cmd_B0, msaManager.IsBitSet(cmdPage[26], BITS.BIT0));
                CDBAvailable(ref elps_cmd_B1, msaManager.IsBitSet(cmdPage[26], BITS.BIT1));
                CDBAvailable(ref elps_cmd_B2, msaManager.IsBitSet(cmdPage[26], BITS.BIT2));
                CDBAvailable(ref elps_cmd_B3, msaManager.IsBitSet(cmdPage[26], BITS.BIT3));
                CDBAvailable(ref elps_cmd_B4, msaManager.IsBitSet(cmdPage[26], BITS.BIT4));
                CDBAvailable(ref elps_cmd_B5, msaManager.IsBitSet(cmdPage[26], BITS.BIT5));
                CDBAvailable(ref elps_cmd_B6, msaManager.IsBitSet(cmdPage[26], BITS.BIT6));
                CDBAvailable(ref elps_cmd_B7, msaManager.IsBitSet(cmdPage[26], BITS.BIT7));
                CDBAvailable(ref elps_cmd_B8, msaManager.IsBitSet(cmdPage[27], BITS.BIT0));
                CDBAvailable(ref elps_cmd_B9, msaManager.IsBitSet(cmdPage[27], BITS.BIT1));
                CDBAvailable(ref elps_cmd_BA, msaManager.IsBitSet(cmdPage[27], BITS.BIT2));
                CDBAvailable(ref elps_cmd_BB, msaManager.IsBitSet(cmdPage[27], BITS.BIT3));
                CDBAvailable(ref elps_cmd_BC, msaManager.IsBitSet(cmdPage[27], BITS.BIT4));
                CDBAvailable(ref elps_cmd_BD, msaManager.IsBitSet(cmdPage[27], BITS.BIT5));
                CDBAvailable(ref elps_cmd_BE, msaManager.IsBitSet(cmdPage[27], BITS.BIT6));
                CDBAvailable(ref elps_cmd_BF, msaManager.IsBitSet(cmdPage[27], BITS.BIT7));
                // Byte 28 holds C0h–C7h: 0xC0 = 192, 192 / 8 = 24, and 4 + 24 = 28.
                CDBAvailable(ref elps_cmd_C0, msaManager.IsBitSet(cmdPage[28], BITS.BIT0));
                CDBAvailable(ref elps_cmd_C1, msaManager.IsBitSet(cmdPage[28], BITS.BIT1));
                CDBAvailable(ref elps_cmd_C2, msaManager.IsBitSet(cmdPage[28], BITS.BIT2));
                CDBAvailable(ref elps_cmd_C3, msaManager.IsBitSet(cmdPage[28], BITS.BIT3));
                CDBAvailable(ref elps_cmd_C4, msaManager.IsBitSet(cmdPage[28], BITS.BIT4));
                CDBAvailable(ref elps_cmd_C5, msaManager.IsBitSet(cmdPage[28], BITS.BIT5));
                CDBAvailable(ref elps_cmd_C6, msaManager.IsBitSet(cmdPage[28], BITS.BIT6));
                CDBAvailable(ref elps_cmd_C7, msaManager.IsBitSet(cmdPage[28], BITS.BIT7));
                CDBAvailable(ref elps_cmd_C8, msaManager.IsBitSet(cmdPage[29], BITS.BIT0));
                CDBAvailable(ref elps_cmd_C9, msaManager.IsBitSet(cmdPage[29], BITS.BIT1));
                CDBAvailable(ref elps_cmd_CA, msaManager.IsBitSet(cmdPage[29], BITS.BIT2));
                CDBAvailable(ref elps_cmd_CB, msaManager.IsBitSet(cmdPage[29], BITS.BIT3));
                CDBAvailable(ref elps_cmd_CC, msaManager.IsBitSet(cmdPage[29], BITS.BIT4));
                CDBAvailable(ref elps_cmd_CD, msaManager.IsBitSet(cmdPage[29], BITS.BIT5));
                CDBAvailable(ref elps_cmd_CE, msaManager.IsBitSet(cmdPage[29], BITS.BIT6));
                CDBAvailable(ref elps_cmd_CF, msaManager.IsBitSet(cmdPage[29], BITS.BIT7));
                CDBAvailable(ref elps_cmd_D0, msaManager.IsBitSet(cmdPage[30], BITS.BIT0));
                CDBAvailable(ref elps_cmd_D1, msaManager.IsBitSet(cmdPage[30], BITS.BIT1));
                CDBAvailable(ref elps_cmd_D2, msaManager.IsBitSet(cmdPage[30], BITS.BIT2));
                CDBAvailable(ref elps_cmd_D3, msaManager.IsBitSet(cmdPage[30], BITS.BIT3));
                CDBAvailable(ref elps_cmd_D4, msaManager.IsBitSet(cmdPage[30], BITS.BIT4));
                CDBAvailable(ref elps_cmd_D5, msaManager.IsBitSet(cmdPage[30], BITS.BIT5));
                CDBAvailable(ref elps_cmd_D6, msaManager.IsBitSet(cmdPage[30], BITS.BIT6));
                CDBAvailable(ref elps_cmd_D7, msaManager.IsBitSet(cmdPage[30], BITS.BIT7));
                CDBAvailable(ref elps_cmd_D8, msaManager.IsBitSet(cmdPage[31], BITS.BIT0));
                CDBAvailable(ref elps_cmd_D9, msaManager.IsBitSet(cmdPage[31], BITS.BIT1));
                CDBAvailable(ref elps_cmd_DA, msaManager.IsBitSet(cmdPage[31], BITS.BIT2));
                CDBAvailable(ref elps_cmd_DB, msaManager.IsBitSet(cmdPage[31], BITS.BIT3));
                CDBAvailable(ref elps_cmd_DC, msaManager.IsBitSet(cmdPage[31], BITS.BIT4));
                CDBAvailable(ref elps_cmd_DD, msaManager.IsBitSet(cmdPage[31], BITS.BIT5));
                CDBAvailable(ref elps_cmd_DE, msaManager.IsBitSet(cmdPage[31], BITS.BIT6));
                CDBAvailable(ref elps_cmd_DF, msaManager.IsBitSet(cmdPage[31], BITS.BIT7));
                // Byte 32 holds E0h–E7h: 0xE0 = 224, 224 / 8 = 28, and 4 + 28 = 32.
                CDBAvailable(ref elps_cmd_E0, msaManager.IsBitSet(cmdPage[32], BITS.BIT0));
                CDBAvailable(ref elps_cmd_E1, msaManager.IsBitSet(cmdPage[32], BITS.BIT1));
                CDBAvailable(ref elps_cmd_E2, msaManager.IsBitSet(cmdPage[32], BITS.BIT2));
                CDBAvailable(ref elps_cmd_E3, msaManager.IsBitSet(cmdPage[32], BITS.BIT3));
                CDBAvailable(ref elps_cmd_E4, msaManager.IsBitSet(cmdPage[32], BITS.BIT4));
                CDBAvailable(ref elps_cmd_E5, msaManager.IsBitSet(cmdPage[32], BITS.BIT5));
                CDBAvailable(ref elps_cmd_E6, msaManager.IsBitSet(cmdPage[32], BITS.BIT6));
                CDBAvailable(ref elps_cmd_E7, msaManager.IsBitSet(cmdPage[32], BITS.BIT7));
                CDBAvailable(ref elps_cmd_E8, msaManager.IsBitSet(cmdPage[33], BITS.BIT0));
                CDBAvailable(ref elps_cmd_E9, msaManager.IsBitSet(cmdPage[33], BITS.BIT1));
                CDBAvailable(ref elps_cmd_EA, msaManager.IsBitSet(cmdPage[33], BITS.BIT2));
                CDBAvailable(ref elps_cmd_EB, msaManager.IsBitSet(cmdPage[33], BITS.BIT3));
                CDBAvailable(ref elps_cmd_EC, msaManager.IsBitSet(cmdPage[33], BITS.BIT4));
                CDBAvailable(ref elps_cmd_ED, msaManager.IsBitSet(cmdPage[33], BITS.BIT5));
                CDBAvailable(ref elps_cmd_EE, msaManager.IsBitSet(cmdPage[33], BITS.BIT6));
                CDBAvailable(ref elps_cmd_EF, msaManager.IsBitSet(cmdPage[33], BITS.BIT7));
                CDBAvailable(ref elps_cmd_F0, msaManager.IsBitSet(cmdPage[34], BITS.BIT0));
                CDBAvailable(ref elps_cmd_F1, msaManager.IsBitSet(cmdPage[34], BITS.BIT1));
                CDBAvailable(ref elps_cmd_F2, msaManager.IsBitSet(cmdPage[34], BITS.BIT2));
                CDBAvailable(ref elps_cmd_F3, msaManager.IsBitSet(cmdPage[34], BITS.BIT3));
                CDBAvailable(ref elps_cmd_F4, msaManager.IsBitSet(cmdPage[34], BITS.BIT4));
                CDBAvailable(ref elps_cmd_F5, msaManager.IsBitSet(cmdPage[34], BITS.BIT5));
                CDBAvailable(ref elps_cmd_F6, msaManager.IsBitSet(cmdPage[34], BITS.BIT6));
                CDBAvailable(ref elps_cmd_F7, msaManager.IsBitSet(cmdPage[34], BITS.BIT7));
                // Byte 35 is the last bitmap byte, holding F8h–FFh: 0xF8 = 248, 248 / 8 = 31, and
                // 4 + 31 = 35.
                CDBAvailable(ref elps_cmd_F8, msaManager.IsBitSet(cmdPage[35], BITS.BIT0));
                CDBAvailable(ref elps_cmd_F9, msaManager.IsBitSet(cmdPage[35], BITS.BIT1));
                CDBAvailable(ref elps_cmd_FA, msaManager.IsBitSet(cmdPage[35], BITS.BIT2));
                CDBAvailable(ref elps_cmd_FB, msaManager.IsBitSet(cmdPage[35], BITS.BIT3));
                CDBAvailable(ref elps_cmd_FC, msaManager.IsBitSet(cmdPage[35], BITS.BIT4));
                CDBAvailable(ref elps_cmd_FD, msaManager.IsBitSet(cmdPage[35], BITS.BIT5));
                CDBAvailable(ref elps_cmd_FE, msaManager.IsBitSet(cmdPage[35], BITS.BIT6));
                // The final code FFh = 255 gives 255 / 8 = 31 remainder 7, so cmdPage[35] at BIT7
                // is the highest byte and bit this method reads; anything past index 35 reaches
                // the user only through the data grid.
                CDBAvailable(ref elps_cmd_FF, msaManager.IsBitSet(cmdPage[35], BITS.BIT7));
                
            }
            else
            {
                //Execution failed commands
                worker.ReportProgress(0, String.Format("Execution Failed"));
            }
        }
    }
}
