/*
 * Runs on a BackgroundWorker thread to read a command-support bitmap through msaManager and show
 * it in this control. It calls PauseMonitor, disables the tab control on the UI thread, calls
 * msaManager.PerformanceDataMonitoringFeatures, then re-enables the tabs and calls ResumeMonitor.
 * The reply goes to a data grid along with 32 row names and descriptions, and sixteen header texts
 * are set. When byte 0 of the reply is 1, bytes 2 to 33 are unpacked bit by bit into the
 * indicators elps_cmd_00 to elps_cmd_FF through CDBAvailable. Otherwise only a failure status is
 * reported.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.ComponentModel;
using System.Threading;
using System.Collections.Generic;

namespace QUAREDEX.User_Controls
{
    /// <summary>
    /// Interaction logic for UC_OSFPXD.xaml
    /// </summary>
    public partial class UC_OSFPXD : UserControl
    {

        /// <summary>
        /// DoWork handler. Sender must be the BackgroundWorker that raised the event, and that
        /// worker must have WorkerReportsProgress enabled, because ReportProgress throws
        /// InvalidOperationException otherwise. The event args are not read and no Result is set.
        /// Completion handlers therefore learn the outcome only from the progress messages, or from
        /// the completed event's Error if an exception escapes this method.
        /// </summary>
        private void worker_DoWork_PerformanceMonitor(object sender, DoWorkEventArgs e)
        {
            // The as cast yields null when sender is any other type, and the first ReportProgress
            // call would then throw NullReferenceException before PauseMonitor has had any effect
            // on the device exchange.
            BackgroundWorker worker = sender as BackgroundWorker;
            // Every index from 0 to 33 is read further down, so the array that ends up in rx must
            // hold at least 34 bytes. A shorter one throws IndexOutOfRangeException partway
            // through the indicator updates, after the earlier indicators have already been
            // changed.
            Byte[] rx = new Byte[34];
            // PauseMonitor and ResumeMonitor bracket the device exchange. If anything between them
            // throws, ResumeMonitor is not reached and the tab control stays disabled, since no
            // try/finally surrounds these steps.
            PauseMonitor();
            // Progress 0 and then 40 are reported before the command. Each report is followed by a
            // 100 ms sleep on this worker thread, so the device call starts about 200 ms after the
            // handler is entered.
            worker.ReportProgress(0, string.Format("Processing"));
            Thread.Sleep(100);
            // string.Format is given a literal with no placeholders, so the status text passes
            // through unchanged as the user state of the progress event.
            worker.ReportProgress(40, string.Format("Executing Performance/Data Monitoring Command"));
            Thread.Sleep(100);

            // Dispatcher.Invoke is synchronous: the worker waits until the UI thread has disabled
            // the tab control, so the tabs are already locked when the device call starts. Setting
            // tbc_tabControl directly from this thread would throw, because WPF elements may only
            // be touched from the thread that created them.
            this.Dispatcher.Invoke(new Action(() =>
            {
                this.tbc_tabControl.IsEnabled = false;
            }));
            // Blocking call on the worker thread; the window keeps repainting meanwhile, but the
            // tabs cannot be used. Of the returned bytes, byte 0 is later compared with 1 to
            // decide success, byte 1 is not read in this method, and bytes 2 to 33 carry the 256
            // support bits.
            rx = msaManager.PerformanceDataMonitoringFeatures();

            // The tabs are re-enabled right after the call returns and before the reply is
            // checked, so they come back whether or not byte 0 signals success.
            this.Dispatcher.Invoke(new Action(() =>
            {
                this.tbc_tabControl.IsEnabled = true;
            }));

            // Called before the reply is checked or displayed, so the pause covers only the device
            // exchange, and the failure path resumes monitoring just as the success path does.
            ResumeMonitor();

            // 32 row names, one for each reply byte from 2 to 33, each naming eight commands. They
            // follow the same order in which the indicators are filled below: the first entry,
            // 0200h-0207h, matches rx[2] and elps_cmd_00 to 07, and the last, 02F8h-02FFh, matches
            // rx[33].
            List<string> t_List_Name = new List<string>();
            t_List_Name.Add("CMDs 0200h-0207h support");
            t_List_Name.Add("CMDs 0208h-020Fh support");
            t_List_Name.Add("CMDs 0210h-0217h support");
            t_List_Name.Add("CMDs 0218h-021Fh support");
            t_List_Name.Add("CMDs 0220h-0227h support");
            t_List_Name.Add("CMDs 0228h-022Fh support");
            t_List_Name.Add("CMDs 0230h-0237h support");
            t_List_Name.Add("CMDs 0238h-023Fh support");
            t_List_Name.Add("CMDs 0240h-0247h support");
            t_List_Name.Add("CMDs 0248h-024Fh support");
            t_List_Name.Add("CMDs 0250h-0257h support");
            t_List_Name.Add("CMDs 0258h-025Fh support");
            t_List_Name.Add("CMDs 0260h-0267h support");
            t_List_Name.Add("CMDs 0268h-026Fh support");
            t_List_Name.Add("CMDs 0270h-0277h support");
            t_List_Name.Add("CMDs 0278h-027Fh support");
            t_List_Name.Add("CMDs 0280h-0287h support");
            t_List_Name.Add("CMDs 0288h-028Fh support");
            t_List_Name.Add("CMDs 0290h-0297h support");
            t_List_Name.Add("CMDs 0298h-029Fh support");
            // Entry index i covers commands 0200h + 8 * i through 0200h + 8 * i + 7. For example,
            // i = 20 gives 0200h + A0h = 02A0h through 02A7h, the commands whose indicators are
            // fed from rx[22].
            t_List_Name.Add("CMDs 02A0h-02A7h support");
            t_List_Name.Add("CMDs 02A8h-02AFh support");
            t_List_Name.Add("CMDs 02B0h-02B7h support");
            t_List_Name.Add("CMDs 02B8h-02BFh support");
            t_List_Name.Add("CMDs 02C0h-02C7h support");
            t_List_Name.Add("CMDs 02C8h-02CFh support");
            t_List_Name.Add("CMDs 02D0h-02D7h support");
            t_List_Name.Add("CMDs 02D8h-02DFh support");
            t_List_Name.Add("CMDs 02E0h-02E7h support");
            t_List_Name.Add("CMDs 02E8h-02EFh support");
            t_List_Name.Add("CMDs 02F0h-02F7h support");
            t_List_Name.Add("CMDs 02F8h-02FFh support");

            // Descriptions pair with t_List_Name by index, so both lists must keep 32 entries in
            // the same order. Adding, removing or moving a row in one list without the other
            // shifts every later pairing in the grid.
            List<string> t_List_Description = new List<string>();
            t_List_Description.Add("Each bit represent a mask. If bit is \"1\" then command is implemented");
            t_List_Description.Add("Each bit represent a mask. If bit is \"1\" then command is implemented");
            // Entries 2 to 15, covering 0210h to 027Fh, use the bulk-read text. The two entries
            // before them and the sixteen after them use the bit-mask text.
            t_List_Description.Add("Bulk Read commands implemented flags.");
            t_List_Description.Add("Bulk Read commands implemented flags.");
            t_List_Description.Add("Bulk Read commands implemented flags.");
            t_List_Description.Add("Bulk Read commands implemented flags.");
            t_List_Description.Add("Bulk Read commands implemented flags.");
            t_List_Description.Add("Bulk Read commands implemented flags.");
            t_List_Description.Add("Bulk Read commands implemented flags.");
            t_List_Description.Add("Bulk Read commands implemented flags.");
            t_List_Description.Add("Bulk Read commands implemented flags.");
            t_List_Description.Add("Bulk Read commands implemented flags.");
            t_List_Description.Add("Bulk Read commands implemented flags.");
            t_List_Description.Add("Bulk Read commands implemented flags.");
            t_List_Description.Add("Bulk Read commands implemented flags.");
            t_List_Description.Add("Bulk Read commands implemented flags.");
            // Entries 16 to 31, describing commands 0280h to 02FFh, all use the bit-mask text
            // again.
            t_List_Description.Add("Each bit represent a mask. If bit is \"1\" then command is implemented");
            t_List_Description.Add("Each bit represent a mask. If bit is \"1\" then command is implemented");
            t_List_Description.Add("Each bit represent a mask. If bit is \"1\" then command is implemented");
            t_List_Description.Add("Each bit represent a mask. If bit is \"1\" then command is implemented");
            t_List_Description.Add("Each bit represent a mask. If bit is \"1\" then command is implemented");
            t_List_Description.Add("Each bit represent a mask. If bit is \"1\" then command is implemented");
            t_List_Description.Add("Each bit represent a mask. If bit is \"1\" then command is implemented");
            t_List_Description.Add("Each bit represent a mask. If bit is \"1\" then command is implemented");
            t_List_Description.Add("Each bit represent a mask. If bit is \"1\" then command is implemented");
            t_List_Description.Add("Each bit represent a mask. If bit is \"1\" then command is implemented");
            t_List_Description.Add("Each bit represent a mask. If bit is \"1\" then command is implemented");
            t_List_Description.Add("Each bit represent a mask. If bit is \"1\" then command is implemented");
            t_List_Description.Add("Each bit represent a mask. If bit is \"1\" then command is implemented");
            t_List_Description.Add("Each bit represent a mask. If bit is \"1\" then command is implemented");
            t_List_Description.Add("Each bit represent a mask. If bit is \"1\" then command is implemented");
            t_List_Description.Add("Each bit represent a mask. If bit is \"1\" then command is implemented");

            

            // Grid and header texts are set on the UI thread in one synchronous Invoke, before the
            // success test, so they are refreshed from rx even when byte 0 reports failure.
            this.Dispatcher.Invoke(new Action(() =>
            {
                // StartCDBDataGrid receives the whole reply, the count 34 and the two 32-entry
                // lists. The count equals the number of reply bytes this handler reads, which is
                // two more than the length of each list.
                this.data_grid_feature.StartCDBDataGrid(34, rx, t_List_Name ,t_List_Description);
                // Each of the sixteen headers spans sixteen commands, that is two reply bytes:
                // cmd_k covers rx[2 + 2k] and rx[3 + 2k]. For cmd_0 that is rx[2] and rx[3], which
                // feed elps_cmd_00 to elps_cmd_0F below.
                cmd_0.Text = "CMDs 0200h - 020Fh";
                cmd_1.Text = "CMDs 0210h - 021Fh";
                cmd_2.Text = "CMDs 0220h - 022Fh";
                cmd_3.Text = "CMDs 0230h - 023Fh";
                cmd_4.Text = "CMDs 0240h - 024Fh";
                cmd_5.Text = "CMDs 0250h - 025Fh";
                cmd_6.Text = "CMDs 0260h - 026Fh";
                cmd_7.Text = "CMDs 0270h - 027Fh";
                cmd_8.Text = "CMDs 0280h - 028Fh";
                cmd_9.Text = "CMDs 0290h - 029Fh";
                // Worked example: cmd_10 covers 02A0h to 02AFh, so k = 10, its bytes are rx[22]
                // and rx[23], and those drive elps_cmd_A0 to elps_cmd_AF.
                cmd_10.Text = "CMDs 02A0h - 02AFh";
                cmd_11.Text = "CMDs 02B0h - 02BFh";
                cmd_12.Text = "CMDs 02C0h - 02CFh";
                cmd_13.Text = "CMDs 02D0h - 02DFh";
                cmd_14.Text = "CMDs 02E0h - 02EFh";
                // Header texts give ranges of sixteen commands, while grid row names give ranges
                // of eight, so each header spans exactly two grid rows.
                cmd_15.Text = "CMDs 02F0h - 02FFh";
            }));

            // Only a first byte of exactly 1 counts as success. Any other value reports Execution
            // Failed with progress 0 and leaves all 256 indicators as they were, even though the
            // grid and headers above have already been updated from the same reply.
            if (rx[0] == 1)
            {
                // Progress 100 is reported before the indicators are updated, so a progress
                // handler can see Success while the CDBAvailable calls below are still running on
                // this thread.
                worker.ReportProgress(100, string.Format("Success"));
                #region "CMD SUPPORT"

                // Indicator elps_cmd_NN, with NN read as hex, takes bit NN mod 8 of rx[2 + NN /
                // 8]. These CDBAvailable calls run on the worker thread, outside any
                // Dispatcher.Invoke, and pass each indicator field by ref.
                CDBAvailable(ref elps_cmd_00, msaManager.IsBitSet(rx[2], BITS.BIT0));
                CDBAvailable(ref elps_cmd_01, msaManager.IsBitSet(rx[2], BITS.BIT1));
                CDBAvailable(ref elps_cmd_02, msaManager.IsBitSet(rx[2], BITS.BIT2));
                CDBAvailable(ref elps_cmd_03, msaManager.IsBitSet(rx[2], BITS.BIT3));
                CDBAvailable(ref elps_cmd_04, msaManager.IsBitSet(rx[2], BITS.BIT4));
                CDBAvailable(ref elps_cmd_05, msaManager.IsBitSet(rx[2], BITS.BIT5));
                CDBAvailable(ref elps_cmd_06, msaManager.IsBitSet(rx[2], BITS.BIT6));
                CDBAvailable(ref elps_cmd_07, msaManager.IsBitSet(rx[2], BITS.BIT7));

                // Within each byte, BIT0 feeds the lowest-numbered indicator of the group of eight
                // and BIT7 the highest; here rx[3] covers 08 to 0F.
                CDBAvailable(ref elps_cmd_08, msaManager.IsBitSet(rx[3], BITS.BIT0));
                CDBAvailable(ref elps_cmd_09, msaManager.IsBitSet(rx[3], BITS.BIT1));
                CDBAvailable(ref elps_cmd_0A, msaManager.IsBitSet(rx[3], BITS.BIT2));
                CDBAvailable(ref elps_cmd_0B, msaManager.IsBitSet(rx[3], BITS.BIT3));
                CDBAvailable(ref elps_cmd_0C, msaManager.IsBitSet(rx[3], BITS.BIT4));
                CDBAvailable(ref elps_cmd_0D, msaManager.IsBitSet(rx[3], BITS.BIT5));
                CDBAvailable(ref elps_cmd_0E, msaManager.IsBitSet(rx[3], BITS.BIT6));
                CDBAvailable(ref elps_cmd_0F, msaManager.IsBitSet(rx[3], BITS.BIT7));

                // Bytes 4 to 17, covering 0210h to 027Fh, are the ones whose grid rows carry the
                // bulk-read description. The indicator code handles them exactly like every other
                // byte.
                CDBAvailable(ref elps_cmd_10, msaManager.IsBitSet(rx[4], BITS.BIT0));
                CDBAvailable(ref elps_cmd_11, msaManager.IsBitSet(rx[4], BITS.BIT1));
                CDBAvailable(ref elps_cmd_12, msaManager.IsBitSet(rx[4], BITS.BIT2));
                CDBAvailable(ref elps_cmd_13, msaManager.IsBitSet(rx[4], BITS.BIT3));
                CDBAvailable(ref elps_cmd_14, msaManager.IsBitSet(rx[4], BITS.BIT4));
                CDBAvailable(ref elps_cmd_15, msaManager.IsBitSet(rx[4], BITS.BIT5));
                CDBAvailable(ref elps_cmd_16, msaManager.IsBitSet(rx[4], BITS.BIT6));
                CDBAvailable(ref elps_cmd_17, msaManager.IsBitSet(rx[4], BITS.BIT7));

                CDBAvailable(ref elps_cmd_18, msaManager.IsBitSet(rx[5], BITS.BIT0));
                CDBAvailable(ref elps_cmd_19, msaManager.IsBitSet(rx[5], BITS.BIT1));
                CDBAvailable(ref elps_cmd_1A, msaManager.IsBitSet(rx[5], BITS.BIT2));
                CDBAvailable(ref elps_cmd_1B, msaManager.IsBitSet(rx[5], BITS.BIT3));
                CDBAvailable(ref elps_cmd_1C, msaManager.IsBitSet(rx[5], BITS.BIT4));
                CDBAvailable(ref elps_cmd_1D, msaManager.IsBitSet(rx[5], BITS.BIT5));
                CDBAvailable(ref elps_cmd_1E, msaManager.IsBitSet(rx[5], BITS.BIT6));
                CDBAvailable(ref elps_cmd_1F, msaManager.IsBitSet(rx[5], BITS.BIT7));

                // rx[6] and rx[7] together supply the sixteen indicators shown under the cmd_2
                // header, 0220h to 022Fh.
                CDBAvailable(ref elps_cmd_20, msaManager.IsBitSet(rx[6], BITS.BIT0));
                CDBAvailable(ref elps_cmd_21, msaManager.IsBitSet(rx[6], BITS.BIT1));
                CDBAvailable(ref elps_cmd_22, msaManager.IsBitSet(rx[6], BITS.BIT2));
                CDBAvailable(ref elps_cmd_23, msaManager.IsBitSet(rx[6], BITS.BIT3));
                CDBAvailable(ref elps_cmd_24, msaManager.IsBitSet(rx[6], BITS.BIT4));
                CDBAvailable(ref elps_cmd_25, msaManager.IsBitSet(rx[6], BITS.BIT5));
                CDBAvailable(ref elps_cmd_26, msaManager.IsBitSet(rx[6], BITS.BIT6));
                CDBAvailable(ref elps_cmd_27, msaManager.IsBitSet(rx[6], BITS.BIT7));

                CDBAvailable(ref elps_cmd_28, msaManager.IsBitSet(rx[7], BITS.BIT0));
                CDBAvailable(ref elps_cmd_29, msaManager.IsBitSet(rx[7], BITS.BIT1));
                CDBAvailable(ref elps_cmd_2A, msaManager.IsBitSet(rx[7], BITS.BIT2));
                CDBAvailable(ref elps_cmd_2B, msaManager.IsBitSet(rx[7], BITS.BIT3));
                CDBAvailable(ref elps_cmd_2C, msaManager.IsBitSet(rx[7], BITS.BIT4));
                CDBAvailable(ref elps_cmd_2D, msaManager.IsBitSet(rx[7], BITS.BIT5));
                CDBAvailable(ref elps_cmd_2E, msaManager.IsBitSet(rx[7], BITS.BIT6));
                CDBAvailable(ref elps_cmd_2F, msaManager.IsBitSet(rx[7], BITS.BIT7));

                CDBAvailable(ref elps_cmd_30, msaManager.IsBitSet(rx[8], BITS.BIT0));
                CDBAvailable(ref elps_cmd_31, msaManager.IsBitSet(rx[8], BITS.BIT1));
                CDBAvailable(ref elps_cmd_32, msaManager.IsBitSet(rx[8], BITS.BIT2));
                CDBAvailable(ref elps_cmd_33, msaManager.IsBitSet(rx[8], BITS.BIT3));
                CDBAvailable(ref elps_cmd_34, msaManager.IsBitSet(rx[8], BITS.BIT4));
                CDBAvailable(ref elps_cmd_35, msaManager.IsBitSet(rx[8], BITS.BIT5));
                CDBAvailable(ref elps_cmd_36, msaManager.IsBitSet(rx[8], BITS.BIT6));
                CDBAvailable(ref elps_cmd_37, msaManager.IsBitSet(rx[8], BITS.BIT7));

                CDBAvailable(ref elps_cmd_38, msaManager.IsBitSet(rx[9], BITS.BIT0));
                CDBAvailable(ref elps_cmd_39, msaManager.IsBitSet(rx[9], BITS.BIT1));
                CDBAvailable(ref elps_cmd_3A, msaManager.IsBitSet(rx[9], BITS.BIT2));
                CDBAvailable(ref elps_cmd_3B, msaManager.IsBitSet(rx[9], BITS.BIT3));
                CDBAvailable(ref elps_cmd_3C, msaManager.IsBitSet(rx[9], BITS.BIT4));
                CDBAvailable(ref elps_cmd_3D, msaManager.IsBitSet(rx[9], BITS.BIT5));
                CDBAvailable(ref elps_cmd_3E, msaManager.IsBitSet(rx[9], BITS.BIT6));
                CDBAvailable(ref elps_cmd_3F, msaManager.IsBitSet(rx[9], BITS.BIT7));

                CDBAvailable(ref elps_cmd_40, msaManager.IsBitSet(rx[10], BITS.BIT0));
                CDBAvailable(ref elps_cmd_41, msaManager.IsBitSet(rx[10], BITS.BIT1));
                CDBAvailable(ref elps_cmd_42, msaManager.IsBitSet(rx[10], BITS.BIT2));
                CDBAvailable(ref elps_cmd_43, msaManager.IsBitSet(rx[10], BITS.BIT3));
                CDBAvailable(ref elps_cmd_44, msaManager.IsBitSet(rx[10], BITS.BIT4));
                CDBAvailable(ref elps_cmd_45, msaManager.IsBitSet(rx[10], BITS.BIT5));
                CDBAvailable(ref elps_cmd_46, msaManager.IsBitSet(rx[10], BITS.BIT6));
                CDBAvailable(ref elps_cmd_47, msaManager.IsBitSet(rx[10], BITS.BIT7));

                CDBAvailable(ref elps_cmd_48, msaManager.IsBitSet(rx[11], BITS.BIT0));
                CDBAvailable(ref elps_cmd_49, msaManager.IsBitSet(rx[11], BITS.BIT1));
                CDBAvailable(ref elps_cmd_4A, msaManager.IsBitSet(rx[11], BITS.BIT2));
                CDBAvailable(ref elps_cmd_4B, msaManager.IsBitSet(rx[11], BITS.BIT3));
                CDBAvailable(ref elps_cmd_4C, msaManager.IsBitSet(rx[11], BITS.BIT4));
                CDBAvailable(ref elps_cmd_4D, msaManager.IsBitSet(rx[11], BITS.BIT5));
                CDBAvailable(ref elps_cmd_4E, msaManager.IsBitSet(rx[11], BITS.BIT6));
                CDBAvailable(ref elps_cmd_4F, msaManager.IsBitSet(rx[11], BITS.BIT7));

                CDBAvailable(ref elps_cmd_50, msaManager.IsBitSet(rx[12], BITS.BIT0));
                CDBAvailable(ref elps_cmd_51, msaManager.IsBitSet(rx[12], BITS.BIT1));
                CDBAvailable(ref elps_cmd_52, msaManager.IsBitSet(rx[12], BITS.BIT2));
                CDBAvailable(ref elps_cmd_53, msaManager.IsBitSet(rx[12], BITS.BIT3));
                CDBAvailable(ref elps_cmd_54, msaManager.IsBitSet(rx[12], BITS.BIT4));
                CDBAvailable(ref elps_cmd_55, msaManager.IsBitSet(rx[12], BITS.BIT5));
                CDBAvailable(ref elps_cmd_56, msaManager.IsBitSet(rx[12], BITS.BIT6));
                CDBAvailable(ref elps_cmd_57, msaManager.IsBitSet(rx[12], BITS.BIT7));

                CDBAvailable(ref elps_cmd_58, msaManager.IsBitSet(rx[13], BITS.BIT0));
                CDBAvailable(ref elps_cmd_59, msaManager.IsBitSet(rx[13], BITS.BIT1));
                CDBAvailable(ref elps_cmd_5A, msaManager.IsBitSet(rx[13], BITS.BIT2));
                // Worked example: 5Bh = 91, 91 / 8 = 11 and 91 mod 8 = 3, so elps_cmd_5B reads
                // BIT3 of rx[2 + 11] = rx[13].
                CDBAvailable(ref elps_cmd_5B, msaManager.IsBitSet(rx[13], BITS.BIT3));
                CDBAvailable(ref elps_cmd_5C, msaManager.IsBitSet(rx[13], BITS.BIT4));
                CDBAvailable(ref elps_cmd_5D, msaManager.IsBitSet(rx[13], BITS.BIT5));
                CDBAvailable(ref elps_cmd_5E, msaManager.IsBitSet(rx[13], BITS.BIT6));
                CDBAvailable(ref elps_cmd_5F, msaManager.IsBitSet(rx[13], BITS.BIT7));

                CDBAvailable(ref elps_cmd_60, msaManager.IsBitSet(rx[14], BITS.BIT0));
                CDBAvailable(ref elps_cmd_61, msaManager.IsBitSet(rx[14], BITS.BIT1));
                CDBAvailable(ref elps_cmd_62, msaManager.IsBitSet(rx[14], BITS.BIT2));
                CDBAvailable(ref elps_cmd_63, msaManager.IsBitSet(rx[14], BITS.BIT3));
                CDBAvailable(ref elps_cmd_64, msaManager.IsBitSet(rx[14], BITS.BIT4));
                CDBAvailable(ref elps_cmd_65, msaManager.IsBitSet(rx[14], BITS.BIT5));
                CDBAvailable(ref elps_cmd_66, msaManager.IsBitSet(rx[14], BITS.BIT6));
                CDBAvailable(ref elps_cmd_67, msaManager.IsBitSet(rx[14], BITS.BIT7));

                CDBAvailable(ref elps_cmd_68, msaManager.IsBitSet(rx[15], BITS.BIT0));
                CDBAvailable(ref elps_cmd_69, msaManager.IsBitSet(rx[15], BITS.BIT1));
                CDBAvailable(ref elps_cmd_6A, msaManager.IsBitSet(rx[15], BITS.BIT2));
                CDBAvailable(ref elps_cmd_6B, msaManager.IsBitSet(rx[15], BITS.BIT3));
                CDBAvailable(ref elps_cmd_6C, msaManager.IsBitSet(rx[15], BITS.BIT4));
                CDBAvailable(ref elps_cmd_6D, msaManager.IsBitSet(rx[15], BITS.BIT5));
                CDBAvailable(ref elps_cmd_6E, msaManager.IsBitSet(rx[15], BITS.BIT6));
                CDBAvailable(ref elps_cmd_6F, msaManager.IsBitSet(rx[15], BITS.BIT7));

                // rx[16] and rx[17] close the bulk-read rows; they are the last two bytes under
                // the cmd_7 header.
                CDBAvailable(ref elps_cmd_70, msaManager.IsBitSet(rx[16], BITS.BIT0));
                CDBAvailable(ref elps_cmd_71, msaManager.IsBitSet(rx[16], BITS.BIT1));
                CDBAvailable(ref elps_cmd_72, msaManager.IsBitSet(rx[16], BITS.BIT2));
                CDBAvailable(ref elps_cmd_73, msaManager.IsBitSet(rx[16], BITS.BIT3));
                CDBAvailable(ref elps_cmd_74, msaManager.IsBitSet(rx[16], BITS.BIT4));
                CDBAvailable(ref elps_cmd_75, msaManager.IsBitSet(rx[16], BITS.BIT5));
                CDBAvailable(ref elps_cmd_76, msaManager.IsBitSet(rx[16], BITS.BIT6));
                CDBAvailable(ref elps_cmd_77, msaManager.IsBitSet(rx[16], BITS.BIT7));

                CDBAvailable(ref elps_cmd_78, msaManager.IsBitSet(rx[17], BITS.BIT0));
                CDBAvailable(ref elps_cmd_79, msaManager.IsBitSet(rx[17], BITS.BIT1));
                CDBAvailable(ref elps_cmd_7A, msaManager.IsBitSet(rx[17], BITS.BIT2));
                CDBAvailable(ref elps_cmd_7B, msaManager.IsBitSet(rx[17], BITS.BIT3));
                CDBAvailable(ref elps_cmd_7C, msaManager.IsBitSet(rx[17], BITS.BIT4));
                CDBAvailable(ref elps_cmd_7D, msaManager.IsBitSet(rx[17], BITS.BIT5));
                CDBAvailable(ref elps_cmd_7E, msaManager.IsBitSet(rx[17], BITS.BIT6));
                CDBAvailable(ref elps_cmd_7F, msaManager.IsBitSet(rx[17], BITS.BIT7));

                // From rx[18] up to rx[33], the grid rows for these bytes use the bit-mask
                // description again.
                CDBAvailable(ref elps_cmd_80, msaManager.IsBitSet(rx[18], BITS.BIT0));
                CDBAvailable(ref elps_cmd_81, msaManager.IsBitSet(rx[18], BITS.BIT1));
                CDBAvailable(ref elps_cmd_82, msaManager.IsBitSet(rx[18], BITS.BIT2));
                CDBAvailable(ref elps_cmd_83, msaManager.IsBitSet(rx[18], BITS.BIT3));
                CDBAvailable(ref elps_cmd_84, msaManager.IsBitSet(rx[18], BITS.BIT4));
                CDBAvailable(ref elps_cmd_85, msaManager.IsBitSet(rx[18], BITS.BIT5));
                CDBAvailable(ref elps_cmd_86, msaManager.IsBitSet(rx[18], BITS.BIT6));
                CDBAvailable(ref elps_cmd_87, msaManager.IsBitSet(rx[18], BITS.BIT7));

                CDBAvailable(ref elps_cmd_88, msaManager.IsBitSet(rx[19], BITS.BIT0));
                CDBAvailable(ref elps_cmd_89, msaManager.IsBitSet(rx[19], BITS.BIT1));
                CDBAvailable(ref elps_cmd_8A, msaManager.IsBitSet(rx[19], BITS.BIT2));
                CDBAvailable(ref elps_cmd_8B, msaManager.IsBitSet(rx[19], BITS.BIT3));
                CDBAvailable(ref elps_cmd_8C, msaManager.IsBitSet(rx[19], BITS.BIT4));
                CDBAvailable(ref elps_cmd_8D, msaManager.IsBitSet(rx[19], BITS.BIT5));
                CDBAvailable(ref elps_cmd_8E, msaManager.IsBitSet(rx[19], BITS.BIT6));
                CDBAvailable(ref elps_cmd_8F, msaManager.IsBitSet(rx[19], BITS.BIT7));

                CDBAvailable(ref elps_cmd_90, msaManager.IsBitSet(rx[20], BITS.BIT0));
                CDBAvailable(ref elps_cmd_91, msaManager.IsBitSet(rx[20], BITS.BIT1));
                CDBAvailable(ref elps_cmd_92, msaManager.IsBitSet(rx[20], BITS.BIT2));
                CDBAvailable(ref elps_cmd_93, msaManager.IsBitSet(rx[20], BITS.BIT3));
                CDBAvailable(ref elps_cmd_94, msaManager.IsBitSet(rx[20], BITS.BIT4));
                CDBAvailable(ref elps_cmd_95, msaManager.IsBitSet(rx[20], BITS.BIT5));
                CDBAvailable(ref elps_cmd_96, msaManager.IsBitSet(rx[20], BITS.BIT6));
                CDBAvailable(ref elps_cmd_97, msaManager.IsBitSet(rx[20], BITS.BIT7));

                CDBAvailable(ref elps_cmd_98, msaManager.IsBitSet(rx[21], BITS.BIT0));
                CDBAvailable(ref elps_cmd_99, msaManager.IsBitSet(rx[21], BITS.BIT1));
                CDBAvailable(ref elps_cmd_9A, msaManager.IsBitSet(rx[21], BITS.BIT2));
                CDBAvailable(ref elps_cmd_9B, msaManager.IsBitSet(rx[21], BITS.BIT3));
                CDBAvailable(ref elps_cmd_9C, msaManager.IsBitSet(rx[21], BITS.BIT4));
                CDBAvailable(ref elps_cmd_9D, msaManager.IsBitSet(rx[21], BITS.BIT5));
                CDBAvailable(ref elps_cmd_9E, msaManager.IsBitSet(rx[21], BITS.BIT6));
                CDBAvailable(ref elps_cmd_9F, msaManager.IsBitSet(rx[21], BITS.BIT7));

                CDBAvailable(ref elps_cmd_A0, msaManager.IsBitSet(rx[22], BITS.BIT0));
                CDBAvailable(ref elps_cmd_A1, msaManager.IsBitSet(rx[22], BITS.BIT1));
                CDBAvailable(ref elps_cmd_A2, msaManager.IsBitSet(rx[22], BITS.BIT2));
                CDBAvailable(ref elps_cmd_A3, msaManager.IsBitSet(rx[22], BITS.BIT3));
                CDBAvailable(ref elps_cmd_A4, msaManager.IsBitSet(rx[22], BITS.BIT4));
                CDBAvailable(ref elps_cmd_A5, msaManager.IsBitSet(rx[22], BITS.BIT5));
                CDBAvailable(ref elps_cmd_A6, msaManager.IsBitSet(rx[22], BITS.BIT6));
                CDBAvailable(ref elps_cmd_A7, msaManager.IsBitSet(rx[22], BITS.BIT7));

                CDBAvailable(ref elps_cmd_A8, msaManager.IsBitSet(rx[23], BITS.BIT0));
                CDBAvailable(ref elps_cmd_A9, msaManager.IsBitSet(rx[23], BITS.BIT1));
                CDBAvailable(ref elps_cmd_AA, msaManager.IsBitSet(rx[23], BITS.BIT2));
                CDBAvailable(ref elps_cmd_AB, msaManager.IsBitSet(rx[23], BITS.BIT3));
                CDBAvailable(ref elps_cmd_AC, msaManager.IsBitSet(rx[23], BITS.BIT4));
                CDBAvailable(ref elps_cmd_AD, msaManager.IsBitSet(rx[23], BITS.BIT5));
                CDBAvailable(ref elps_cmd_AE, msaManager.IsBitSet(rx[23], BITS.BIT6));
                CDBAvailable(ref elps_cmd_AF, msaManager.IsBitSet(rx[23], BITS.BIT7));

                // rx[24] and rx[25] supply indicators B0 to BF, the group labelled cmd_11.
                CDBAvailable(ref elps_cmd_B0, msaManager.IsBitSet(rx[24], BITS.BIT0));
                CDBAvailable(ref elps_cmd_B1, msaManager.IsBitSet(rx[24], BITS.BIT1));
                CDBAvailable(ref elps_cmd_B2, msaManager.IsBitSet(rx[24], BITS.BIT2));
                CDBAvailable(ref elps_cmd_B3, msaManager.IsBitSet(rx[24], BITS.BIT3));
                CDBAvailable(ref elps_cmd_B4, msaManager.IsBitSet(rx[24], BITS.BIT4));
                CDBAvailable(ref elps_cmd_B5, msaManager.IsBitSet(rx[24], BITS.BIT5));
                CDBAvailable(ref elps_cmd_B6, msaManager.IsBitSet(rx[24], BITS.BIT6));
                CDBAvailable(ref elps_cmd_B7, msaManager.IsBitSet(rx[24], BITS.BIT7));

                CDBAvailable(ref elps_cmd_B8, msaManager.IsBitSet(rx[25], BITS.BIT0));
                CDBAvailable(ref elps_cmd_B9, msaManager.IsBitSet(rx[25], BITS.BIT1));
                CDBAvailable(ref elps_cmd_BA, msaManager.IsBitSet(rx[25], BITS.BIT2));
                CDBAvailable(ref elps_cmd_BB, msaManager.IsBitSet(rx[25], BITS.BIT3));
                CDBAvailable(ref elps_cmd_BC, msaManager.IsBitSet(rx[25], BITS.BIT4));
                CDBAvailable(ref elps_cmd_BD, msaManager.IsBitSet(rx[25], BITS.BIT5));
                CDBAvailable(ref elps_cmd_BE, msaManager.IsBitSet(rx[25], BITS.BIT6));
                CDBAvailable(ref elps_cmd_BF, msaManager.IsBitSet(rx[25], BITS.BIT7));

                // Bytes 26 to 29 feed indicators C0 to DF, completing the groups labelled cmd_12
                // and cmd_13.
                CDBAvailable(ref elps_cmd_C0, msaManager.IsBitSet(rx[26], BITS.BIT0));
                CDBAvailable(ref elps_cmd_C1, msaManager.IsBitSet(rx[26], BITS.BIT1));
                CDBAvailable(ref elps_cmd_C2, msaManager.IsBitSet(rx[26], BITS.BIT2));
                CDBAvailable(ref elps_cmd_C3, msaManager.IsBitSet(rx[26], BITS.BIT3));
                CDBAvailable(ref elps_cmd_C4, msaManager.IsBitSet(rx[26], BITS.BIT4));
                CDBAvailable(ref elps_cmd_C5, msaManager.IsBitSet(rx[26], BITS.BIT5));
                CDBAvailable(ref elps_cmd_C6, msaManager.IsBitSet(rx[26], BITS.BIT6));
                CDBAvailable(ref elps_cmd_C7, msaManager.IsBitSet(rx[26], BITS.BIT7));

                CDBAvailable(ref elps_cmd_C8, msaManager.IsBitSet(rx[27], BITS.BIT0));
                CDBAvailable(ref elps_cmd_C9, msaManager.IsBitSet(rx[27], BITS.BIT1));
                CDBAvailable(ref elps_cmd_CA, msaManager.IsBitSet(rx[27], BITS.BIT2));
                CDBAvailable(ref elps_cmd_CB, msaManager.IsBitSet(rx[27], BITS.BIT3));
                CDBAvailable(ref elps_cmd_CC, msaManager.IsBitSet(rx[27], BITS.BIT4));
                CDBAvailable(ref elps_cmd_CD, msaManager.IsBitSet(rx[27], BITS.BIT5));
                CDBAvailable(ref elps_cmd_CE, msaManager.IsBitSet(rx[27], BITS.BIT6));
                CDBAvailable(ref elps_cmd_CF, msaManager.IsBitSet(rx[27], BITS.BIT7));

                CDBAvailable(ref elps_cmd_D0, msaManager.IsBitSet(rx[28], BITS.BIT0));
                CDBAvailable(ref elps_cmd_D1, msaManager.IsBitSet(rx[28], BITS.BIT1));
                CDBAvailable(ref elps_cmd_D2, msaManager.IsBitSet(rx[28], BITS.BIT2));
                CDBAvailable(ref elps_cmd_D3, msaManager.IsBitSet(rx[28], BITS.BIT3));
                CDBAvailable(ref elps_cmd_D4, msaManager.IsBitSet(rx[28], BITS.BIT4));
                CDBAvailable(ref elps_cmd_D5, msaManager.IsBitSet(rx[28], BITS.BIT5));
                CDBAvailable(ref elps_cmd_D6, msaManager.IsBitSet(rx[28], BITS.BIT6));
                CDBAvailable(ref elps_cmd_D7, msaManager.IsBitSet(rx[28], BITS.BIT7));

                CDBAvailable(ref elps_cmd_D8, msaManager.IsBitSet(rx[29], BITS.BIT0));
                CDBAvailable(ref elps_cmd_D9, msaManager.IsBitSet(rx[29], BITS.BIT1));
                CDBAvailable(ref elps_cmd_DA, msaManager.IsBitSet(rx[29], BITS.BIT2));
                CDBAvailable(ref elps_cmd_DB, msaManager.IsBitSet(rx[29], BITS.BIT3));
                CDBAvailable(ref elps_cmd_DC, msaManager.IsBitSet(rx[29], BITS.BIT4));
                CDBAvailable(ref elps_cmd_DD, msaManager.IsBitSet(rx[29], BITS.BIT5));
                CDBAvailable(ref elps_cmd_DE, msaManager.IsBitSet(rx[29], BITS.BIT6));
                CDBAvailable(ref elps_cmd_DF, msaManager.IsBitSet(rx[29], BITS.BIT7));

                // Bytes 30 to 33 drive elps_cmd_E0 to elps_cmd_FF.
                CDBAvailable(ref elps_cmd_E0, msaManager.IsBitSet(rx[30], BITS.BIT0));
                CDBAvailable(ref elps_cmd_E1, msaManager.IsBitSet(rx[30], BITS.BIT1));
                CDBAvailable(ref elps_cmd_E2, msaManager.IsBitSet(rx[30], BITS.BIT2));
                CDBAvailable(ref elps_cmd_E3, msaManager.IsBitSet(rx[30], BITS.BIT3));
                CDBAvailable(ref elps_cmd_E4, msaManager.IsBitSet(rx[30], BITS.BIT4));
                CDBAvailable(ref elps_cmd_E5, msaManager.IsBitSet(rx[30], BITS.BIT5));
                CDBAvailable(ref elps_cmd_E6, msaManager.IsBitSet(rx[30], BITS.BIT6));
                CDBAvailable(ref elps_cmd_E7, msaManager.IsBitSet(rx[30], BITS.BIT7));

                CDBAvailable(ref elps_cmd_E8, msaManager.IsBitSet(rx[31], BITS.BIT0));
                CDBAvailable(ref elps_cmd_E9, msaManager.IsBitSet(rx[31], BITS.BIT1));
                CDBAvailable(ref elps_cmd_EA, msaManager.IsBitSet(rx[31], BITS.BIT2));
                CDBAvailable(ref elps_cmd_EB, msaManager.IsBitSet(rx[31], BITS.BIT3));
                CDBAvailable(ref elps_cmd_EC, msaManager.IsBitSet(rx[31], BITS.BIT4));
                CDBAvailable(ref elps_cmd_ED, msaManager.IsBitSet(rx[31], BITS.BIT5));
                CDBAvailable(ref elps_cmd_EE, msaManager.IsBitSet(rx[31], BITS.BIT6));
                CDBAvailable(ref elps_cmd_EF, msaManager.IsBitSet(rx[31], BITS.BIT7));

                // rx[32] feeds F0 to F7, the first half of the cmd_15 group; rx[33] supplies the
                // second half.
                CDBAvailable(ref elps_cmd_F0, msaManager.IsBitSet(rx[32], BITS.BIT0));
                CDBAvailable(ref elps_cmd_F1, msaManager.IsBitSet(rx[32], BITS.BIT1));
                CDBAvailable(ref elps_cmd_F2, msaManager.IsBitSet(rx[32], BITS.BIT2));
                CDBAvailable(ref elps_cmd_F3, msaManager.IsBitSet(rx[32], BITS.BIT3));
                CDBAvailable(ref elps_cmd_F4, msaManager.IsBitSet(rx[32], BITS.BIT4));
                CDBAvailable(ref elps_cmd_F5, msaManager.IsBitSet(rx[32], BITS.BIT5));
                CDBAvailable(ref elps_cmd_F6, msaManager.IsBitSet(rx[32], BITS.BIT6));
                CDBAvailable(ref elps_cmd_F7, msaManager.IsBitSet(rx[32], BITS.BIT7));

                CDBAvailable(ref elps_cmd_F8, msaManager.IsBitSet(rx[33], BITS.BIT0));
                CDBAvailable(ref elps_cmd_F9, msaManager.IsBitSet(rx[33], BITS.BIT1));
                // Worked example: FAh = 250, 250 / 8 = 31 and 250 mod 8 = 2, so elps_cmd_FA uses
                // BIT2 of rx[2 + 31] = rx[33], the last byte read.
                CDBAvailable(ref elps_cmd_FA, msaManager.IsBitSet(rx[33], BITS.BIT2));
                CDBAvailable(ref elps_cmd_FB, msaManager.IsBitSet(rx[33], BITS.BIT3));
                CDBAvailable(ref elps_cmd_FC, msaManager.IsBitSet(rx[33], BITS.BIT4));
                CDBAvailable(ref elps_cmd_FD, msaManager.IsBitSet(rx[33], BITS.BIT5));
                CDBAvailable(ref elps_cmd_FE, msaManager.IsBitSet(rx[33], BITS.BIT6));
                // elps_cmd_FF is bit 7 of rx[33]. The 32 bytes times 8 bits give exactly 256
                // calls, one for each indicator from 00 to FF.
                CDBAvailable(ref elps_cmd_FF, msaManager.IsBitSet(rx[33], BITS.BIT7));

                #endregion

            }
            else worker.ReportProgress(0, string.Format("Execution Failed"));
        }
    }
}
