/*
 * Reads, through msaManager, a bitmap of which command codes in the range 0300h to 03FFh are
 * implemented, and shows it on this control. It runs on a BackgroundWorker thread: it pauses the
 * monitor, disables the tab control through the Dispatcher, fetches a 34-byte reply, then
 * re-enables the tabs and resumes the monitor. The reply is passed to data_grid_feature along with
 * 32 row names and 32 row descriptions, and sixteen group labels are set, all on the UI thread. If
 * byte 0 of the reply is 1, each bit of bytes 2 to 33 sets one of 256 indicators, elps_cmd_00 to
 * elps_cmd_FF, through CDBAvailable. Otherwise only a failure message is reported.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;

namespace QUAREDEX.User_Controls
{
    /// <summary>
    /// Interaction logic for UC_OSFPXD.xaml
    /// </summary>
    public partial class UC_OSFPXD : UserControl
    {
        /// <summary>
        /// DoWork handler that runs off the UI thread. Status text and a percentage go to the
        /// worker's ProgressChanged subscribers through ReportProgress. BackgroundWorker throws
        /// InvalidOperationException from ReportProgress unless WorkerReportsProgress was set to
        /// true, so the worker that runs this handler must have it set. e.Result is never assigned,
        /// so RunWorkerCompleted sees a null Result. Callers get the outcome only from the progress
        /// messages and the updated controls.
        /// </summary>
        private void worker_DoWork_BertDiagnostics(object sender, DoWorkEventArgs e)
        {
            // Every progress report in this method goes through this cast of the sender, so the
            // handler must be attached to a BackgroundWorker.
            BackgroundWorker s = sender as BackgroundWorker;
            // 34 bytes = two leading bytes plus 32 bitmap bytes, and 32 × 8 bits = 256 flags, one
            // per code from 0300h to 03FFh. The same constant is also passed to StartCDBDataGrid
            // together with the reply.
            const byte byte_count = 34;
            // This buffer is replaced by the array that BertDiagnosticsFeatures returns. The
            // indexing below reaches return_data[33], so that array must hold at least byte_count
            // bytes.
            byte[] return_data = new byte[byte_count];

            // PauseMonitor is paired with ResumeMonitor further down, and the two calls bracket
            // the BertDiagnosticsFeatures call. Anything added between them runs while the monitor
            // is paused.
            PauseMonitor();

            // The percentage runs 0, then 40, then 100 on success, and drops back to 0 with
            // "Execution Failed" on any other status byte.
            s.ReportProgress(0, string.Format("Processing"));
            // This pause and the next one hold the worker thread for 100 ms each, so the command
            // is sent about 200 ms after the handler starts.
            Thread.Sleep(100);
            s.ReportProgress(40, string.Format("Executing BERT/Diagnostics Command"));
            Thread.Sleep(100);

            // The worker thread cannot touch WPF controls directly, so the change is marshalled to
            // the UI thread. Dispatcher.Invoke is synchronous, which means the tabs are already
            // disabled before the command below is issued.
            this.Dispatcher.Invoke(new Action(() =>
            {
                tbc_tabControl.IsEnabled = false;
            }));

            // This is the only call that talks through msaManager for the feature data. Everything
            // after it reads the returned array and does not query again.
            return_data = msaManager.BertDiagnosticsFeatures();

            // The tabs are re-enabled as soon as the reply arrives, before the grid and the
            // indicators are filled. The user can switch tabs while the rest of this method is
            // still running.
            this.Dispatcher.Invoke(new Action(() =>
            {
                tbc_tabControl.IsEnabled = true;
            }));

            // The monitor resumes before parsing starts, so the parsing below runs while the
            // monitor is active again.
            ResumeMonitor();

            // Row names for the grid: entry k covers the eight codes from 0300h + 8k to 0300h + 8k
            // + 7. For example, k = 5 gives 0300h + 28h = 0328h through 032Fh. Eight codes per row
            // matches one bitmap byte per row, and 32 rows span all 256 codes.
            List<string> name = new List<string>();
            name.Add("CMDs 0300h-0307h support");
            name.Add("CMDs 0308h-030Fh support");
            name.Add("CMDs 0310h-0317h support");
            name.Add("CMDs 0318h-031Fh support");
            name.Add("CMDs 0320h-0327h support");
            name.Add("CMDs 0328h-032Fh support");
            name.Add("CMDs 0330h-0337h support");
            name.Add("CMDs 0338h-033Fh support");
            name.Add("CMDs 0340h-0347h support");
            name.Add("CMDs 0348h-034Fh support");
            name.Add("CMDs 0350h-0357h support");
            name.Add("CMDs 0358h-035Fh support");
            name.Add("CMDs 0360h-0367h support");
            name.Add("CMDs 0368h-036Fh support");
            name.Add("CMDs 0370h-0377h support");
            name.Add("CMDs 0378h-037Fh support");
            name.Add("CMDs 0380h-0387h support");
            name.Add("CMDs 0388h-038Fh support");
            name.Add("CMDs 0390h-0397h support");
            name.Add("CMDs 0398h-039Fh support");
            name.Add("CMDs 03A0h-03A7h support");
            name.Add("CMDs 03A8h-03AFh support");
            name.Add("CMDs 03B0h-03B7h support");
            name.Add("CMDs 03B8h-03BFh support");
            name.Add("CMDs 03C0h-03C7h support");
            name.Add("CMDs 03C8h-03CFh support");
            name.Add("CMDs 03D0h-03D7h support");
            name.Add("CMDs 03D8h-03DFh support");
            name.Add("CMDs 03E0h-03E7h support");
            name.Add("CMDs 03E8h-03EFh support");
            name.Add("CMDs 03F0h-03F7h support");
            // The last entry, index 31, gives 0300h + 8 × 31 = 0300h + F8h = 03F8h, which closes
            // the range at 03FFh.
            name.Add("CMDs 03F8h-03FFh support");

            // Descriptions run parallel to name, and index k here belongs to row k there. Both
            // lists must keep 32 entries in the same order for text to stay with the right row.
            List<string> description = new List<string>();
            // Indexes 0 and 1, the rows for 0300h to 030Fh, carry the bit-mask text.
            description.Add("Each bit represent a mask. If bit is \"1\" then command is implemented");
            description.Add("Each bit represent a mask. If bit is \"1\" then command is implemented");
            // Indexes 2 to 15 carry the Bulk Read text. These are the rows named 0310h–0317h
            // through 0378h–037Fh, 14 rows covering 0310h to 037Fh.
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
            // From index 16, the row named 0380h–0387h, up to index 31 the descriptions return to
            // the bit-mask text. This covers 0380h to 03FFh.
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
            description.Add("Each bit represent a mask. If bit is \"1\" then command is implemented");
            description.Add("Each bit represent a mask. If bit is \"1\" then command is implemented");
            description.Add("Each bit represent a mask. If bit is \"1\" then command is implemented");
            description.Add("Each bit represent a mask. If bit is \"1\" then command is implemented");

            // The grid fill and all sixteen label updates share one synchronous Invoke, so the UI
            // thread applies them together before the status byte is checked.
            this.Dispatcher.Invoke(new Action(() =>
            {
                // The grid receives the whole reply, including byte 0, together with byte_count
                // and both 32-entry lists. This happens before the success check below, so the
                // grid is refilled even when the status byte is not 1.
                data_grid_feature.StartCDBDataGrid(byte_count, return_data, name, description);

                // Each label spans 16 codes, which is two bitmap bytes or two grid rows. cmd_n
                // starts at 0300h + 10h × n; for example, cmd_10 starts at 0300h + A0h = 03A0h.
                // These texts are set whether or not the read succeeded.
                cmd_0.Text = "CMDs 0300h - 030Fh";
                cmd_1.Text = "CMDs 0310h - 031Fh";
                cmd_2.Text = "CMDs 0320h - 032Fh";
                cmd_3.Text = "CMDs 0330h - 033Fh";
                cmd_4.Text = "CMDs 0340h - 034Fh";
                cmd_5.Text = "CMDs 0350h - 035Fh";
                cmd_6.Text = "CMDs 0360h - 036Fh";
                cmd_7.Text = "CMDs 0370h - 037Fh";
                cmd_8.Text = "CMDs 0380h - 038Fh";
                cmd_9.Text = "CMDs 0390h - 039Fh";
                cmd_10.Text = "CMDs 03A0h - 03AFh";
                cmd_11.Text = "CMDs 03B0h - 03BFh";
                cmd_12.Text = "CMDs 03C0h - 03CFh";
                cmd_13.Text = "CMDs 03D0h - 03DFh";
                cmd_14.Text = "CMDs 03E0h - 03EFh";
                // cmd_15 ends the sixteen labels at 03FFh, the same upper bound as the last row
                // name.
                cmd_15.Text = "CMDs 03F0h - 03FFh";
            }));

            // Only a status byte equal to 1 counts as success, and any other value, 0 included,
            // takes the else branch. return_data[1] is not read in this method.
            if (return_data[0] == 1)
            {
                // 100 percent is reported before the 256 indicators are updated, so the completed
                // status can show while indicators are still changing.
                s.ReportProgress(100, string.Format("Success"));

                // Indicator mapping used in every call below: byte i with bit b drives elps_cmd_
                // with suffix (i − 2) × 8 + b in hex. For example, return_data[10] with BIT3 gives
                // 8 × 8 + 3 = 67 = 43h, which is elps_cmd_43. Each indicator field is passed by
                // ref together with the IsBitSet result for its bit.
                CDBAvailable(ref elps_cmd_00, msaManager.IsBitSet(return_data[2], BITS.BIT0));
                CDBAvailable(ref elps_cmd_01, msaManager.IsBitSet(return_data[2], BITS.BIT1));
                CDBAvailable(ref elps_cmd_02, msaManager.IsBitSet(return_data[2], BITS.BIT2));
                CDBAvailable(ref elps_cmd_03, msaManager.IsBitSet(return_data[2], BITS.BIT3));
                CDBAvailable(ref elps_cmd_04, msaManager.IsBitSet(return_data[2], BITS.BIT4));
                CDBAvailable(ref elps_cmd_05, msaManager.IsBitSet(return_data[2], BITS.BIT5));
                CDBAvailable(ref elps_cmd_06, msaManager.IsBitSet(return_data[2], BITS.BIT6));
                CDBAvailable(ref elps_cmd_07, msaManager.IsBitSet(return_data[2], BITS.BIT7));
                // return_data[3] drives suffixes 08 to 0F: (3 − 2) × 8 = 8. The BITS names run in
                // the same order as the suffixes within each byte.
                CDBAvailable(ref elps_cmd_08, msaManager.IsBitSet(return_data[3], BITS.BIT0));
                CDBAvailable(ref elps_cmd_09, msaManager.IsBitSet(return_data[3], BITS.BIT1));
                CDBAvailable(ref elps_cmd_0A, msaManager.IsBitSet(return_data[3], BITS.BIT2));
                CDBAvailable(ref elps_cmd_0B, msaManager.IsBitSet(return_data[3], BITS.BIT3));
                CDBAvailable(ref elps_cmd_0C, msaManager.IsBitSet(return_data[3], BITS.BIT4));
                CDBAvailable(ref elps_cmd_0D, msaManager.IsBitSet(return_data[3], BITS.BIT5));
                CDBAvailable(ref elps_cmd_0E, msaManager.IsBitSet(return_data[3], BITS.BIT6));
                CDBAvailable(ref elps_cmd_0F, msaManager.IsBitSet(return_data[3], BITS.BIT7));
                CDBAvailable(ref elps_cmd_10, msaManager.IsBitSet(return_data[4], BITS.BIT0));
                CDBAvailable(ref elps_cmd_11, msaManager.IsBitSet(return_data[4], BITS.BIT1));
                CDBAvailable(ref elps_cmd_12, msaManager.IsBitSet(return_data[4], BITS.BIT2));
                CDBAvailable(ref elps_cmd_13, msaManager.IsBitSet(return_data[4], BITS.BIT3));
                CDBAvailable(ref elps_cmd_14, msaManager.IsBitSet(return_data[4], BITS.BIT4));
                CDBAvailable(ref elps_cmd_15, msaManager.IsBitSet(return_data[4], BITS.BIT5));
                CDBAvailable(ref elps_cmd_16, msaManager.IsBitSet(return_data[4], BITS.BIT6));
                CDBAvailable(ref elps_cmd_17, msaManager.IsBitSet(return_data[4], BITS.BIT7));
                CDBAvailable(ref elps_cmd_18, msaManager.IsBitSet(return_data[5], BITS.BIT0));
                CDBAvailable(ref elps_cmd_19, msaManager.IsBitSet(return_data[5], BITS.BIT1));
                CDBAvailable(ref elps_cmd_1A, msaManager.IsBitSet(return_data[5], BITS.BIT2));
                CDBAvailable(ref elps_cmd_1B, msaManager.IsBitSet(return_data[5], BITS.BIT3));
                CDBAvailable(ref elps_cmd_1C, msaManager.IsBitSet(return_data[5], BITS.BIT4));
                CDBAvailable(ref elps_cmd_1D, msaManager.IsBitSet(return_data[5], BITS.BIT5));
                CDBAvailable(ref elps_cmd_1E, msaManager.IsBitSet(return_data[5], BITS.BIT6));
                CDBAvailable(ref elps_cmd_1F, msaManager.IsBitSet(return_data[5], BITS.BIT7));
                CDBAvailable(ref elps_cmd_20, msaManager.IsBitSet(return_data[6], BITS.BIT0));
                CDBAvailable(ref elps_cmd_21, msaManager.IsBitSet(return_data[6], BITS.BIT1));
                CDBAvailable(ref elps_cmd_22, msaManager.IsBitSet(return_data[6], BITS.BIT2));
                CDBAvailable(ref elps_cmd_23, msaManager.IsBitSet(return_data[6], BITS.BIT3));
                CDBAvailable(ref elps_cmd_24, msaManager.IsBitSet(return_data[6], BITS.BIT4));
                CDBAvailable(ref elps_cmd_25, msaManager.IsBitSet(return_data[6], BITS.BIT5));
                CDBAvailable(ref elps_cmd_26, msaManager.IsBitSet(return_data[6], BITS.BIT6));
                CDBAvailable(ref elps_cmd_27, msaManager.IsBitSet(return_data[6], BITS.BIT7));
                CDBAvailable(ref elps_cmd_28, msaManager.IsBitSet(return_data[7], BITS.BIT0));
                CDBAvailable(ref elps_cmd_29, msaManager.IsBitSet(return_data[7], BITS.BIT1));
                CDBAvailable(ref elps_cmd_2A, msaManager.IsBitSet(return_data[7], BITS.BIT2));
                CDBAvailable(ref elps_cmd_2B, msaManager.IsBitSet(return_data[7], BITS.BIT3));
                CDBAvailable(ref elps_cmd_2C, msaManager.IsBitSet(return_data[7], BITS.BIT4));
                CDBAvailable(ref elps_cmd_2D, msaManager.IsBitSet(return_data[7], BITS.BIT5));
                CDBAvailable(ref elps_cmd_2E, msaManager.IsBitSet(return_data[7], BITS.BIT6));
                CDBAvailable(ref elps_cmd_2F, msaManager.IsBitSet(return_data[7], BITS.BIT7));
                // return_data[8] starts at (8 − 2) × 8 = 48 = 30h, so it drives elps_cmd_30 to
                // elps_cmd_37.
                CDBAvailable(ref elps_cmd_30, msaManager.IsBitSet(return_data[8], BITS.BIT0));
                CDBAvailable(ref elps_cmd_31, msaManager.IsBitSet(return_data[8], BITS.BIT1));
                CDBAvailable(ref elps_cmd_32, msaManager.IsBitSet(return_data[8], BITS.BIT2));
                CDBAvailable(ref elps_cmd_33, msaManager.IsBitSet(return_data[8], BITS.BIT3));
                CDBAvailable(ref elps_cmd_34, msaManager.IsBitSet(return_data[8], BITS.BIT4));
                CDBAvailable(ref elps_cmd_35, msaManager.IsBitSet(return_data[8], BITS.BIT5));
                CDBAvailable(ref elps_cmd_36, msaManager.IsBitSet(return_data[8], BITS.BIT6));
                CDBAvailable(ref elps_cmd_37, msaManager.IsBitSet(return_data[8], BITS.BIT7));
                CDBAvailable(ref elps_cmd_38, msaManager.IsBitSet(return_data[9], BITS.BIT0));
                CDBAvailable(ref elps_cmd_39, msaManager.IsBitSet(return_data[9], BITS.BIT1));
                CDBAvailable(ref elps_cmd_3A, msaManager.IsBitSet(return_data[9], BITS.BIT2));
                CDBAvailable(ref elps_cmd_3B, msaManager.IsBitSet(return_data[9], BITS.BIT3));
                CDBAvailable(ref elps_cmd_3C, msaManager.IsBitSet(return_data[9], BITS.BIT4));
                CDBAvailable(ref elps_cmd_3D, msaManager.IsBitSet(return_data[9], BITS.BIT5));
                CDBAvailable(ref elps_cmd_3E, msaManager.IsBitSet(return_data[9], BITS.BIT6));
                CDBAvailable(ref elps_cmd_3F, msaManager.IsBitSet(return_data[9], BITS.BIT7));
                // return_data[10] starts at 8 × 8 = 64 = 40h, which lines up with the cmd_4 label
                // range beginning at 0340h.
                CDBAvailable(ref elps_cmd_40, msaManager.IsBitSet(return_data[10], BITS.BIT0));
                CDBAvailable(ref elps_cmd_41, msaManager.IsBitSet(return_data[10], BITS.BIT1));
                CDBAvailable(ref elps_cmd_42, msaManager.IsBitSet(return_data[10], BITS.BIT2));
                CDBAvailable(ref elps_cmd_43, msaManager.IsBitSet(return_data[10], BITS.BIT3));
                CDBAvailable(ref elps_cmd_44, msaManager.IsBitSet(return_data[10], BITS.BIT4));
                CDBAvailable(ref elps_cmd_45, msaManager.IsBitSet(return_data[10], BITS.BIT5));
                CDBAvailable(ref elps_cmd_46, msaManager.IsBitSet(return_data[10], BITS.BIT6));
                CDBAvailable(ref elps_cmd_47, msaManager.IsBitSet(return_data[10], BITS.BIT7));
                CDBAvailable(ref elps_cmd_48, msaManager.IsBitSet(return_data[11], BITS.BIT0));
                CDBAvailable(ref elps_cmd_49, msaManager.IsBitSet(return_data[11], BITS.BIT1));
                CDBAvailable(ref elps_cmd_4A, msaManager.IsBitSet(return_data[11], BITS.BIT2));
                CDBAvailable(ref elps_cmd_4B, msaManager.IsBitSet(return_data[11], BITS.BIT3));
                CDBAvailable(ref elps_cmd_4C, msaManager.IsBitSet(return_data[11], BITS.BIT4));
                CDBAvailable(ref elps_cmd_4D, msaManager.IsBitSet(return_data[11], BITS.BIT5));
                CDBAvailable(ref elps_cmd_4E, msaManager.IsBitSet(return_data[11], BITS.BIT6));
                CDBAvailable(ref elps_cmd_4F, msaManager.IsBitSet(return_data[11], BITS.BIT7));
                CDBAvailable(ref elps_cmd_50, msaManager.IsBitSet(return_data[12], BITS.BIT0));
                CDBAvailable(ref elps_cmd_51, msaManager.IsBitSet(return_data[12], BITS.BIT1));
                CDBAvailable(ref elps_cmd_52, msaManager.IsBitSet(return_data[12], BITS.BIT2));
                CDBAvailable(ref elps_cmd_53, msaManager.IsBitSet(return_data[12], BITS.BIT3));
                CDBAvailable(ref elps_cmd_54, msaManager.IsBitSet(return_data[12], BITS.BIT4));
                CDBAvailable(ref elps_cmd_55, msaManager.IsBitSet(return_data[12], BITS.BIT5));
                CDBAvailable(ref elps_cmd_56, msaManager.IsBitSet(return_data[12], BITS.BIT6));
                CDBAvailable(ref elps_cmd_57, msaManager.IsBitSet(return_data[12], BITS.BIT7));
                CDBAvailable(ref elps_cmd_58, msaManager.IsBitSet(return_data[13], BITS.BIT0));
                CDBAvailable(ref elps_cmd_59, msaManager.IsBitSet(return_data[13], BITS.BIT1));
                CDBAvailable(ref elps_cmd_5A, msaManager.IsBitSet(return_data[13], BITS.BIT2));
                CDBAvailable(ref elps_cmd_5B, msaManager.IsBitSet(return_data[13], BITS.BIT3));
                CDBAvailable(ref elps_cmd_5C, msaManager.IsBitSet(return_data[13], BITS.BIT4));
                CDBAvailable(ref elps_cmd_5D, msaManager.IsBitSet(return_data[13], BITS.BIT5));
                CDBAvailable(ref elps_cmd_5E, msaManager.IsBitSet(return_data[13], BITS.BIT6));
                CDBAvailable(ref elps_cmd_5F, msaManager.IsBitSet(return_data[13], BITS.BIT7));
                CDBAvailable(ref elps_cmd_60, msaManager.IsBitSet(return_data[14], BITS.BIT0));
                CDBAvailable(ref elps_cmd_61, msaManager.IsBitSet(return_data[14], BITS.BIT1));
                CDBAvailable(ref elps_cmd_62, msaManager.IsBitSet(return_data[14], BITS.BIT2));
                CDBAvailable(ref elps_cmd_63, msaManager.IsBitSet(return_data[14], BITS.BIT3));
                CDBAvailable(ref elps_cmd_64, msaManager.IsBitSet(return_data[14], BITS.BIT4));
                CDBAvailable(ref elps_cmd_65, msaManager.IsBitSet(return_data[14], BITS.BIT5));
                CDBAvailable(ref elps_cmd_66, msaManager.IsBitSet(return_data[14], BITS.BIT6));
                CDBAvailable(ref elps_cmd_67, msaManager.IsBitSet(return_data[14], BITS.BIT7));
                CDBAvailable(ref elps_cmd_68, msaManager.IsBitSet(return_data[15], BITS.BIT0));
                CDBAvailable(ref elps_cmd_69, msaManager.IsBitSet(return_data[15], BITS.BIT1));
                CDBAvailable(ref elps_cmd_6A, msaManager.IsBitSet(return_data[15], BITS.BIT2));
                CDBAvailable(ref elps_cmd_6B, msaManager.IsBitSet(return_data[15], BITS.BIT3));
                CDBAvailable(ref elps_cmd_6C, msaManager.IsBitSet(return_data[15], BITS.BIT4));
                CDBAvailable(ref elps_cmd_6D, msaManager.IsBitSet(return_data[15], BITS.BIT5));
                CDBAvailable(ref elps_cmd_6E, msaManager.IsBitSet(return_data[15], BITS.BIT6));
                CDBAvailable(ref elps_cmd_6F, msaManager.IsBitSet(return_data[15], BITS.BIT7));
                CDBAvailable(ref elps_cmd_70, msaManager.IsBitSet(return_data[16], BITS.BIT0));
                CDBAvailable(ref elps_cmd_71, msaManager.IsBitSet(return_data[16], BITS.BIT1));
                CDBAvailable(ref elps_cmd_72, msaManager.IsBitSet(return_data[16], BITS.BIT2));
                CDBAvailable(ref elps_cmd_73, msaManager.IsBitSet(return_data[16], BITS.BIT3));
                CDBAvailable(ref elps_cmd_74, msaManager.IsBitSet(return_data[16], BITS.BIT4));
                CDBAvailable(ref elps_cmd_75, msaManager.IsBitSet(return_data[16], BITS.BIT5));
                CDBAvailable(ref elps_cmd_76, msaManager.IsBitSet(return_data[16], BITS.BIT6));
                CDBAvailable(ref elps_cmd_77, msaManager.IsBitSet(return_data[16], BITS.BIT7));
                CDBAvailable(ref elps_cmd_78, msaManager.IsBitSet(return_data[17], BITS.BIT0));
                CDBAvailable(ref elps_cmd_79, msaManager.IsBitSet(return_data[17], BITS.BIT1));
                CDBAvailable(ref elps_cmd_7A, msaManager.IsBitSet(return_data[17], BITS.BIT2));
                CDBAvailable(ref elps_cmd_7B, msaManager.IsBitSet(return_data[17], BITS.BIT3));
                CDBAvailable(ref elps_cmd_7C, msaManager.IsBitSet(return_data[17], BITS.BIT4));
                CDBAvailable(ref elps_cmd_7D, msaManager.IsBitSet(return_data[17], BITS.BIT5));
                CDBAvailable(ref elps_cmd_7E, msaManager.IsBitSet(return_data[17], BITS.BIT6));
                CDBAvailable(ref elps_cmd_7F, msaManager.IsBitSet(return_data[17], BITS.BIT7));
                // return_data[18] starts the second half of the flags at 16 × 8 = 128 = 80h. This
                // lines up with the cmd_8 label starting at 0380h.
                CDBAvailable(ref elps_cmd_80, msaManager.IsBitSet(return_data[18], BITS.BIT0));
                CDBAvailable(ref elps_cmd_81, msaManager.IsBitSet(return_data[18], BITS.BIT1));
                CDBAvailable(ref elps_cmd_82, msaManager.IsBitSet(return_data[18], BITS.BIT2));
                CDBAvailable(ref elps_cmd_83, msaManager.IsBitSet(return_data[18], BITS.BIT3));
                CDBAvailable(ref elps_cmd_84, msaManager.IsBitSet(return_data[18], BITS.BIT4));
                CDBAvailable(ref elps_cmd_85, msaManager.IsBitSet(return_data[18], BITS.BIT5));
                CDBAvailable(ref elps_cmd_86, msaManager.IsBitSet(return_data[18], BITS.BIT6));
                CDBAvailable(ref elps_cmd_87, msaManager.IsBitSet(return_data[18], BITS.BIT7));
                CDBAvailable(ref elps_cmd_88, msaManager.IsBitSet(return_data[19], BITS.BIT0));
                CDBAvailable(ref elps_cmd_89, msaManager.IsBitSet(return_data[19], BITS.BIT1));
                CDBAvailable(ref elps_cmd_8A, msaManager.IsBitSet(return_data[19], BITS.BIT2));
                CDBAvailable(ref elps_cmd_8B, msaManager.IsBitSet(return_data[19], BITS.BIT3));
                CDBAvailable(ref elps_cmd_8C, msaManager.IsBitSet(return_data[19], BITS.BIT4));
                CDBAvailable(ref elps_cmd_8D, msaManager.IsBitSet(return_data[19], BITS.BIT5));
                CDBAvailable(ref elps_cmd_8E, msaManager.IsBitSet(return_data[19], BITS.BIT6));
                CDBAvailable(ref elps_cmd_8F, msaManager.IsBitSet(return_data[19], BITS.BIT7));
                CDBAvailable(ref elps_cmd_90, msaManager.IsBitSet(return_data[20], BITS.BIT0));
                CDBAvailable(ref elps_cmd_91, msaManager.IsBitSet(return_data[20], BITS.BIT1));
                CDBAvailable(ref elps_cmd_92, msaManager.IsBitSet(return_data[20], BITS.BIT2));
                CDBAvailable(ref elps_cmd_93, msaManager.IsBitSet(return_data[20], BITS.BIT3));
                CDBAvailable(ref elps_cmd_94, msaManager.IsBitSet(return_data[20], BITS.BIT4));
                CDBAvailable(ref elps_cmd_95, msaManager.IsBitSet(return_data[20], BITS.BIT5));
                CDBAvailable(ref elps_cmd_96, msaManager.IsBitSet(return_data[20], BITS.BIT6));
                CDBAvailable(ref elps_cmd_97, msaManager.IsBitSet(return_data[20], BITS.BIT7));
                CDBAvailable(ref elps_cmd_98, msaManager.IsBitSet(return_data[21], BITS.BIT0));
                CDBAvailable(ref elps_cmd_99, msaManager.IsBitSet(return_data[21], BITS.BIT1));
                CDBAvailable(ref elps_cmd_9A, msaManager.IsBitSet(return_data[21], BITS.BIT2));
                CDBAvailable(ref elps_cmd_9B, msaManager.IsBitSet(return_data[21], BITS.BIT3));
                CDBAvailable(ref elps_cmd_9C, msaManager.IsBitSet(return_data[21], BITS.BIT4));
                CDBAvailable(ref elps_cmd_9D, msaManager.IsBitSet(return_data[21], BITS.BIT5));
                CDBAvailable(ref elps_cmd_9E, msaManager.IsBitSet(return_data[21], BITS.BIT6));
                CDBAvailable(ref elps_cmd_9F, msaManager.IsBitSet(return_data[21], BITS.BIT7));
                // return_data[22] starts at 20 × 8 = 160 = A0h and drives elps_cmd_A0 to
                // elps_cmd_A7.
                CDBAvailable(ref elps_cmd_A0, msaManager.IsBitSet(return_data[22], BITS.BIT0));
                CDBAvailable(ref elps_cmd_A1, msaManager.IsBitSet(return_data[22], BITS.BIT1));
                CDBAvailable(ref elps_cmd_A2, msaManager.IsBitSet(return_data[22], BITS.BIT2));
                CDBAvailable(ref elps_cmd_A3, msaManager.IsBitSet(return_data[22], BITS.BIT3));
                CDBAvailable(ref elps_cmd_A4, msaManager.IsBitSet(return_data[22], BITS.BIT4));
                CDBAvailable(ref elps_cmd_A5, msaManager.IsBitSet(return_data[22], BITS.BIT5));
                CDBAvailable(ref elps_cmd_A6, msaManager.IsBitSet(return_data[22], BITS.BIT6));
                CDBAvailable(ref elps_cmd_A7, msaManager.IsBitSet(return_data[22], BITS.BIT7));
                CDBAvailable(ref elps_cmd_A8, msaManager.IsBitSet(return_data[23], BITS.BIT0));
                CDBAvailable(ref elps_cmd_A9, msaManager.IsBitSet(return_data[23], BITS.BIT1));
                CDBAvailable(ref elps_cmd_AA, msaManager.IsBitSet(return_data[23], BITS.BIT2));
                CDBAvailable(ref elps_cmd_AB, msaManager.IsBitSet(return_data[23], BITS.BIT3));
                CDBAvailable(ref elps_cmd_AC, msaManager.IsBitSet(return_data[23], BITS.BIT4));
                CDBAvailable(ref elps_cmd_AD, msaManager.IsBitSet(return_data[23], BITS.BIT5));
                CDBAvailable(ref elps_cmd_AE, msaManager.IsBitSet(return_data[23], BITS.BIT6));
                CDBAvailable(ref elps_cmd_AF, msaManager.IsBitSet(return_data[23], BITS.BIT7));
                CDBAvailable(ref elps_cmd_B0, msaManager.IsBitSet(return_data[24], BITS.BIT0));
                CDBAvailable(ref elps_cmd_B1, msaManager.IsBitSet(return_data[24], BITS.BIT1));
                CDBAvailable(ref elps_cmd_B2, msaManager.IsBitSet(return_data[24], BITS.BIT2));
                CDBAvailable(ref elps_cmd_B3, msaManager.IsBitSet(return_data[24], BITS.BIT3));
                CDBAvailable(ref elps_cmd_B4, msaManager.IsBitSet(return_data[24], BITS.BIT4));
                CDBAvailable(ref elps_cmd_B5, msaManager.IsBitSet(return_data[24], BITS.BIT5));
                CDBAvailable(ref elps_cmd_B6, msaManager.IsBitSet(return_data[24], BITS.BIT6));
                CDBAvailable(ref elps_cmd_B7, msaManager.IsBitSet(return_data[24], BITS.BIT7));
                CDBAvailable(ref elps_cmd_B8, msaManager.IsBitSet(return_data[25], BITS.BIT0));
                CDBAvailable(ref elps_cmd_B9, msaManager.IsBitSet(return_data[25], BITS.BIT1));
                CDBAvailable(ref elps_cmd_BA, msaManager.IsBitSet(return_data[25], BITS.BIT2));
                CDBAvailable(ref elps_cmd_BB, msaManager.IsBitSet(return_data[25], BITS.BIT3));
                CDBAvailable(ref elps_cmd_BC, msaManager.IsBitSet(return_data[25], BITS.BIT4));
                CDBAvailable(ref elps_cmd_BD, msaManager.IsBitSet(return_data[25], BITS.BIT5));
                CDBAvailable(ref elps_cmd_BE, msaManager.IsBitSet(return_data[25], BITS.BIT6));
                CDBAvailable(ref elps_cmd_BF, msaManager.IsBitSet(return_data[25], BITS.BIT7));
                // return_data[26] starts at 24 × 8 = 192 = C0h, the first suffix in the cmd_12
                // label range.
                CDBAvailable(ref elps_cmd_C0, msaManager.IsBitSet(return_data[26], BITS.BIT0));
                CDBAvailable(ref elps_cmd_C1, msaManager.IsBitSet(return_data[26], BITS.BIT1));
                CDBAvailable(ref elps_cmd_C2, msaManager.IsBitSet(return_data[26], BITS.BIT2));
                CDBAvailable(ref elps_cmd_C3, msaManager.IsBitSet(return_data[26], BITS.BIT3));
                CDBAvailable(ref elps_cmd_C4, msaManager.IsBitSet(return_data[26], BITS.BIT4));
                CDBAvailable(ref elps_cmd_C5, msaManager.IsBitSet(return_data[26], BITS.BIT5));
                CDBAvailable(ref elps_cmd_C6, msaManager.IsBitSet(return_data[26], BITS.BIT6));
                CDBAvailable(ref elps_cmd_C7, msaManager.IsBitSet(return_data[26], BITS.BIT7));
                CDBAvailable(ref elps_cmd_C8, msaManager.IsBitSet(return_data[27], BITS.BIT0));
                CDBAvailable(ref elps_cmd_C9, msaManager.IsBitSet(return_data[27], BITS.BIT1));
                CDBAvailable(ref elps_cmd_CA, msaManager.IsBitSet(return_data[27], BITS.BIT2));
                CDBAvailable(ref elps_cmd_CB, msaManager.IsBitSet(return_data[27], BITS.BIT3));
                CDBAvailable(ref elps_cmd_CC, msaManager.IsBitSet(return_data[27], BITS.BIT4));
                CDBAvailable(ref elps_cmd_CD, msaManager.IsBitSet(return_data[27], BITS.BIT5));
                CDBAvailable(ref elps_cmd_CE, msaManager.IsBitSet(return_data[27], BITS.BIT6));
                CDBAvailable(ref elps_cmd_CF, msaManager.IsBitSet(return_data[27], BITS.BIT7));
                CDBAvailable(ref elps_cmd_D0, msaManager.IsBitSet(return_data[28], BITS.BIT0));
                CDBAvailable(ref elps_cmd_D1, msaManager.IsBitSet(return_data[28], BITS.BIT1));
                CDBAvailable(ref elps_cmd_D2, msaManager.IsBitSet(return_data[28], BITS.BIT2));
                CDBAvailable(ref elps_cmd_D3, msaManager.IsBitSet(return_data[28], BITS.BIT3));
                CDBAvailable(ref elps_cmd_D4, msaManager.IsBitSet(return_data[28], BITS.BIT4));
                CDBAvailable(ref elps_cmd_D5, msaManager.IsBitSet(return_data[28], BITS.BIT5));
                CDBAvailable(ref elps_cmd_D6, msaManager.IsBitSet(return_data[28], BITS.BIT6));
                CDBAvailable(ref elps_cmd_D7, msaManager.IsBitSet(return_data[28], BITS.BIT7));
                // return_data[29] fills elps_cmd_D8 to elps_cmd_DF: 27 × 8 = 216 = 0xD8.
                CDBAvailable(ref elps_cmd_D8, msaManager.IsBitSet(return_data[29], BITS.BIT0));
                CDBAvailable(ref elps_cmd_D9, msaManager.IsBitSet(return_data[29], BITS.BIT1));
                CDBAvailable(ref elps_cmd_DA, msaManager.IsBitSet(return_data[29], BITS.BIT2));
                CDBAvailable(ref elps_cmd_DB, msaManager.IsBitSet(return_data[29], BITS.BIT3));
                CDBAvailable(ref elps_cmd_DC, msaManager.IsBitSet(return_data[29], BITS.BIT4));
                CDBAvailable(ref elps_cmd_DD, msaManager.IsBitSet(return_data[29], BITS.BIT5));
                CDBAvailable(ref elps_cmd_DE, msaManager.IsBitSet(return_data[29], BITS.BIT6));
                CDBAvailable(ref elps_cmd_DF, msaManager.IsBitSet(return_data[29], BITS.BIT7));

                // Bytes 30 to 33 drive elps_cmd_E0 to elps_cmd_FF.
                CDBAvailable(ref elps_cmd_E0, msaManager.IsBitSet(return_data[30], BITS.BIT0));
                CDBAvailable(ref elps_cmd_E1, msaManager.IsBitSet(return_data[30], BITS.BIT1));
                CDBAvailable(ref elps_cmd_E2, msaManager.IsBitSet(return_data[30], BITS.BIT2));
                CDBAvailable(ref elps_cmd_E3, msaManager.IsBitSet(return_data[30], BITS.BIT3));
                CDBAvailable(ref elps_cmd_E4, msaManager.IsBitSet(return_data[30], BITS.BIT4));
                CDBAvailable(ref elps_cmd_E5, msaManager.IsBitSet(return_data[30], BITS.BIT5));
                CDBAvailable(ref elps_cmd_E6, msaManager.IsBitSet(return_data[30], BITS.BIT6));
                CDBAvailable(ref elps_cmd_E7, msaManager.IsBitSet(return_data[30], BITS.BIT7));

                // return_data[31] starts at 29 × 8 = 232 = E8h, the second byte of the cmd_14
                // label range.
                CDBAvailable(ref elps_cmd_E8, msaManager.IsBitSet(return_data[31], BITS.BIT0));
                CDBAvailable(ref elps_cmd_E9, msaManager.IsBitSet(return_data[31], BITS.BIT1));
                CDBAvailable(ref elps_cmd_EA, msaManager.IsBitSet(return_data[31], BITS.BIT2));
                CDBAvailable(ref elps_cmd_EB, msaManager.IsBitSet(return_data[31], BITS.BIT3));
                CDBAvailable(ref elps_cmd_EC, msaManager.IsBitSet(return_data[31], BITS.BIT4));
                CDBAvailable(ref elps_cmd_ED, msaManager.IsBitSet(return_data[31], BITS.BIT5));
                CDBAvailable(ref elps_cmd_EE, msaManager.IsBitSet(return_data[31], BITS.BIT6));
                CDBAvailable(ref elps_cmd_EF, msaManager.IsBitSet(return_data[31], BITS.BIT7));

                // return_data[32] starts at 30 × 8 = 240 = F0h, the first byte of the last label
                // range, 03F0h to 03FFh.
                CDBAvailable(ref elps_cmd_F0, msaManager.IsBitSet(return_data[32], BITS.BIT0));
                CDBAvailable(ref elps_cmd_F1, msaManager.IsBitSet(return_data[32], BITS.BIT1));
                CDBAvailable(ref elps_cmd_F2, msaManager.IsBitSet(return_data[32], BITS.BIT2));
                CDBAvailable(ref elps_cmd_F3, msaManager.IsBitSet(return_data[32], BITS.BIT3));
                CDBAvailable(ref elps_cmd_F4, msaManager.IsBitSet(return_data[32], BITS.BIT4));
                CDBAvailable(ref elps_cmd_F5, msaManager.IsBitSet(return_data[32], BITS.BIT5));
                CDBAvailable(ref elps_cmd_F6, msaManager.IsBitSet(return_data[32], BITS.BIT6));
                CDBAvailable(ref elps_cmd_F7, msaManager.IsBitSet(return_data[32], BITS.BIT7));

                // return_data[33] is the last byte at index byte_count − 1. Its BIT7 gives 31 × 8
                // + 7 = 255 = FFh, the final indicator.
                CDBAvailable(ref elps_cmd_F8, msaManager.IsBitSet(return_data[33], BITS.BIT0));
                CDBAvailable(ref elps_cmd_F9, msaManager.IsBitSet(return_data[33], BITS.BIT1));
                CDBAvailable(ref elps_cmd_FA, msaManager.IsBitSet(return_data[33], BITS.BIT2));
                CDBAvailable(ref elps_cmd_FB, msaManager.IsBitSet(return_data[33], BITS.BIT3));
                CDBAvailable(ref elps_cmd_FC, msaManager.IsBitSet(return_data[33], BITS.BIT4));
                CDBAvailable(ref elps_cmd_FD, msaManager.IsBitSet(return_data[33], BITS.BIT5));
                CDBAvailable(ref elps_cmd_FE, msaManager.IsBitSet(return_data[33], BITS.BIT6));
                CDBAvailable(ref elps_cmd_FF, msaManager.IsBitSet(return_data[33], BITS.BIT7));

            }
            else
            {
                // On failure no CDBAvailable call runs, so every elps_cmd_ indicator keeps its
                // previous state. The grid and the group labels have already been refreshed with
                // this reply above.
                s.ReportProgress(0, string.Format("Execution Failed"));
            }
        }
    }
}
