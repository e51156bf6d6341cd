/*
 * Asks msaManager.PerformanceDataMonitoringFeatures for a 34-byte reply on a BackgroundWorker
 * thread, then shows it as support flags for commands 0200h to 02FFh. The handler reports progress
 * text and disables the tab control while the call runs. It also brackets the call with
 * PauseMonitor and ResumeMonitor. The reply, with 32 row names and 32 row descriptions, goes to
 * data_grid_feature, and sixteen range labels are set, all through the Dispatcher. If byte 0 of
 * the reply is 1, it reports success and updates 256 indicators, one per bit of bytes 2 to 33;
 * otherwise it reports failure.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.ComponentModel;
using System.Windows.Forms.Integration;
using System.Threading;
using System.Collections.Generic;
using Microsoft.Win32;

namespace QUAREDEX
{
    public partial class MainWindow : System.Windows.Window
    {
		/// <summary>
		/// DoWork handler, so the whole body runs on the worker thread and every change to a WPF
		/// control goes through Dispatcher.Invoke, which blocks until the UI thread has run the
		/// delegate. sender must be the BackgroundWorker that raised the event, and that worker
		/// needs WorkerReportsProgress enabled, because ReportProgress otherwise throws
		/// InvalidOperationException. Nothing is returned through e; results reach the user only
		/// through progress messages and the controls updated below.
		/// </summary>
		private void worker_DoWork_PerformanceMonitor(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			//Variables
			BackgroundWorker sendingThread = sender as BackgroundWorker;
			// 34 bytes: index 0 is the status byte tested at the end, index 1 is not read here,
			// and indices 2 to 33 are 32 mask bytes of 8 commands each, so 2 + 32 = 34. The same
			// value is passed to StartCDBDataGrid as the length.
			byte rxLength = 34;
			// This array is replaced by whatever PerformanceDataMonitoringFeatures returns. On the
			// success path the reply must therefore hold at least 34 bytes, or reading
			// rxBuffer[33] or an earlier index throws IndexOutOfRangeException.
			byte[] rxBuffer = new byte[rxLength];

			//Set parameters to update UI
			PauseMonitor();
			// The percentage and text reach the worker's ProgressChanged handler on the UI thread;
			// String.Format with no arguments returns the text unchanged.
			sendingThread.ReportProgress(0, String.Format("Processing"));
			// The sleeps block only this worker thread, so the window stays responsive and each
			// message stays up for at least about 100 ms before the next one.
			System.Threading.Thread.Sleep(100);
			// 40 is a fixed milestone, not a measured share of the work: the bar goes 0, 40, then
			// 100 on success or back to 0 on failure.
			sendingThread.ReportProgress(40, String.Format("Executing Performance/Data Monitoring Command"));
			System.Threading.Thread.Sleep(100);
			// Disabling the whole tab control blocks input on every tab while the command runs;
			// Invoke returns only after the change is applied, so the command is never sent while
			// the tabs are still enabled.
			Dispatcher.Invoke(() => { tbc_tabControl.IsEnabled = false; }); //avoid user interaction

			// Synchronous call on the worker thread; the returned array feeds everything below,
			// and its byte 0 decides success.
			rxBuffer = msaManager.PerformanceDataMonitoringFeatures();

			// Re-enabled before the status byte is checked, so the UI becomes usable again whether
			// the command succeeded or not.
			Dispatcher.Invoke(() => { tbc_tabControl.IsEnabled = true; }); //enable user interaction
			ResumeMonitor();

			//Fill pdmf data grid parameters
			List<string> listParameterName = new List<string>();
			// Row names, 32 entries. Entry i covers commands 0200h + 8*i to 0200h + 8*i + 7, the
			// same range the indicator code reads from rxBuffer[i + 2]. For example, entry 10 is
			// 0250h-0257h, matching rxBuffer[12].
			listParameterName.Add("CMDs 0200h-0207h support");
			listParameterName.Add("CMDs 0208h-020Fh support");
			listParameterName.Add("CMDs 0210h-0217h support");
			listParameterName.Add("CMDs 0218h-021Fh support");
			listParameterName.Add("CMDs 0220h-0227h support");
			listParameterName.Add("CMDs 0228h-022Fh support");
			listParameterName.Add("CMDs 0230h-0237h support");
			listParameterName.Add("CMDs 0238h-023Fh support");
			listParameterName.Add("CMDs 0240h-0247h support");
			listParameterName.Add("CMDs 0248h-024Fh support");
			listParameterName.Add("CMDs 0250h-0257h support");
			listParameterName.Add("CMDs 0258h-025Fh support");
			listParameterName.Add("CMDs 0260h-0267h support");
			listParameterName.Add("CMDs 0268h-026Fh support");
			listParameterName.Add("CMDs 0270h-0277h support");
			listParameterName.Add("CMDs 0278h-027Fh support");
			listParameterName.Add("CMDs 0280h-0287h support");
			listParameterName.Add("CMDs 0288h-028Fh support");
			listParameterName.Add("CMDs 0290h-0297h support");
			listParameterName.Add("CMDs 0298h-029Fh support");
			listParameterName.Add("CMDs 02A0h-02A7h support");
			listParameterName.Add("CMDs 02A8h-02AFh support");
			listParameterName.Add("CMDs 02B0h-02B7h support");
			listParameterName.Add("CMDs 02B8h-02BFh support");
			listParameterName.Add("CMDs 02C0h-02C7h support");
			listParameterName.Add("CMDs 02C8h-02CFh support");
			listParameterName.Add("CMDs 02D0h-02D7h support");
			listParameterName.Add("CMDs 02D8h-02DFh support");
			listParameterName.Add("CMDs 02E0h-02E7h support");
			listParameterName.Add("CMDs 02E8h-02EFh support");
			listParameterName.Add("CMDs 02F0h-02F7h support");
			listParameterName.Add("CMDs 02F8h-02FFh support");

			// Descriptions run parallel to the names, with the same count and order, so entry i
			// describes name i. Entries 0, 1 and 16 to 31 use the bit-mask text, and entries 2 to
			// 15 (0210h to 027Fh) use the Bulk Read text. Adding or removing a line in one list
			// but not the other shifts every later row.
			List<string> listparameterDescription = new List<string>();
			listparameterDescription.Add("Each bit represent a mask. If bit is \"1\" then command is implemented");
			listparameterDescription.Add("Each bit represent a mask. If bit is \"1\" then command is implemented");
			listparameterDescription.Add("Bulk Read commands implemented flags.");
			listparameterDescription.Add("Bulk Read commands implemented flags.");
			listparameterDescription.Add("Bulk Read commands implemented flags.");
			listparameterDescription.Add("Bulk Read commands implemented flags.");
			listparameterDescription.Add("Bulk Read commands implemented flags.");
			listparameterDescription.Add("Bulk Read commands implemented flags.");
			listparameterDescription.Add("Bulk Read commands implemented flags.");
			listparameterDescription.Add("Bulk Read commands implemented flags.");
			listparameterDescription.Add("Bulk Read commands implemented flags.");
			listparameterDescription.Add("Bulk Read commands implemented flags.");
			listparameterDescription.Add("Bulk Read commands implemented flags.");
			listparameterDescription.Add("Bulk Read commands implemented flags.");
			listparameterDescription.Add("Bulk Read commands implemented flags.");
			listparameterDescription.Add("Bulk Read commands implemented flags.");
			listparameterDescription.Add("Each bit represent a mask. If bit is \"1\" then command is implemented");
			listparameterDescription.Add("Each bit represent a mask. If bit is \"1\" then command is implemented");
			listparameterDescription.Add("Each bit represent a mask. If bit is \"1\" then command is implemented");
			listparameterDescription.Add("Each bit represent a mask. If bit is \"1\" then command is implemented");
			listparameterDescription.Add("Each bit represent a mask. If bit is \"1\" then command is implemented");
			listparameterDescription.Add("Each bit represent a mask. If bit is \"1\" then command is implemented");
			listparameterDescription.Add("Each bit represent a mask. If bit is \"1\" then command is implemented");
			listparameterDescription.Add("Each bit represent a mask. If bit is \"1\" then command is implemented");
			listparameterDescription.Add("Each bit represent a mask. If bit is \"1\" then command is implemented");
			listparameterDescription.Add("Each bit represent a mask. If bit is \"1\" then command is implemented");
			listparameterDescription.Add("Each bit represent a mask. If bit is \"1\" then command is implemented");
			listparameterDescription.Add("Each bit represent a mask. If bit is \"1\" then command is implemented");
			listparameterDescription.Add("Each bit represent a mask. If bit is \"1\" then command is implemented");
			listparameterDescription.Add("Each bit represent a mask. If bit is \"1\" then command is implemented");
			listparameterDescription.Add("Each bit represent a mask. If bit is \"1\" then command is implemented");
			listparameterDescription.Add("Each bit represent a mask. If bit is \"1\" then command is implemented");

			//Update UI with statistics results
			Dispatcher.Invoke(() => {
				// Runs before the status byte is checked, so the grid and labels are filled from
				// rxBuffer even when the command failed; StartCDBDataGrid gets rxLength (34) and
				// both 32-entry lists.
				data_grid_feature.StartCDBDataGrid(rxLength, rxBuffer, listParameterName, listparameterDescription);
				// Sixteen labels, each spanning 16 commands, which is two mask bytes. cmd_n covers
				// 0200h + 16*n to 0200h + 16*n + 15, which the indicator code reads from
				// rxBuffer[2 + 2n] and rxBuffer[3 + 2n]. For example, cmd_3 is 0230h-023Fh,
				// matching bytes 8 and 9 and elps_cmd_30 to elps_cmd_3F.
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
				cmd_10.Text = "CMDs 02A0h - 02AFh";
				cmd_11.Text = "CMDs 02B0h - 02BFh";
				cmd_12.Text = "CMDs 02C0h - 02CFh";
				cmd_13.Text = "CMDs 02D0h - 02DFh";
				cmd_14.Text = "CMDs 02E0h - 02EFh";
				// The lambda closes here, so the grid and all sixteen labels are set in one
				// synchronous pass on the UI thread.
				cmd_15.Text = "CMDs 02F0h - 02FFh"; });

			//Report that the status report was successfully received
			if (rxBuffer[0] == 1)
			{
				// Reached only when byte 0 of the reply is exactly 1; any other value, including
				// 0, takes the failure branch. Success is reported at 100 percent before any
				// indicator is updated.
				sendingThread.ReportProgress(100, String.Format("Success"));

				// Each call passes an indicator field by ref together with one bit of a mask byte.
				// For all 256 calls, bit k of rxBuffer[b] goes to elps_cmd_XX, where XX is
				// 8*(b-2)+k in hex, meaning command 0200h + XX. Here b = 2 gives elps_cmd_00 to
				// elps_cmd_07 from BIT0 to BIT7.
				CDBAvailable(ref elps_cmd_00, msaManager.IsBitSet(rxBuffer[2], BITS.BIT0));
				CDBAvailable(ref elps_cmd_01, msaManager.IsBitSet(rxBuffer[2], BITS.BIT1));
				CDBAvailable(ref elps_cmd_02, msaManager.IsBitSet(rxBuffer[2], BITS.BIT2));
				CDBAvailable(ref elps_cmd_03, msaManager.IsBitSet(rxBuffer[2], BITS.BIT3));
				CDBAvailable(ref elps_cmd_04, msaManager.IsBitSet(rxBuffer[2], BITS.BIT4));
				CDBAvailable(ref elps_cmd_05, msaManager.IsBitSet(rxBuffer[2], BITS.BIT5));
				CDBAvailable(ref elps_cmd_06, msaManager.IsBitSet(rxBuffer[2], BITS.BIT6));
				CDBAvailable(ref elps_cmd_07, msaManager.IsBitSet(rxBuffer[2], BITS.BIT7));

				// Byte 3 completes the first pair under cmd_0 (0200h-020Fh): BIT0 is command 0208h
				// and BIT7 is 020Fh. These calls sit outside any Dispatcher.Invoke, so they run on
				// the worker thread.
				CDBAvailable(ref elps_cmd_08, msaManager.IsBitSet(rxBuffer[3], BITS.BIT0));
				CDBAvailable(ref elps_cmd_09, msaManager.IsBitSet(rxBuffer[3], BITS.BIT1));
				CDBAvailable(ref elps_cmd_0A, msaManager.IsBitSet(rxBuffer[3], BITS.BIT2));
				CDBAvailable(ref elps_cmd_0B, msaManager.IsBitSet(rxBuffer[3], BITS.BIT3));
				CDBAvailable(ref elps_cmd_0C, msaManager.IsBitSet(rxBuffer[3], BITS.BIT4));
				CDBAvailable(ref elps_cmd_0D, msaManager.IsBitSet(rxBuffer[3], BITS.BIT5));
				CDBAvailable(ref elps_cmd_0E, msaManager.IsBitSet(rxBuffer[3], BITS.BIT6));
				CDBAvailable(ref elps_cmd_0F, msaManager.IsBitSet(rxBuffer[3], BITS.BIT7));

				// Bytes 4 to 17 are the ones whose grid rows carry the Bulk Read description;
				// their indicators are filled by the same bit rule as every other byte.
				CDBAvailable(ref elps_cmd_10, msaManager.IsBitSet(rxBuffer[4], BITS.BIT0));
				CDBAvailable(ref elps_cmd_11, msaManager.IsBitSet(rxBuffer[4], BITS.BIT1));
				CDBAvailable(ref elps_cmd_12, msaManager.IsBitSet(rxBuffer[4], BITS.BIT2));
				CDBAvailable(ref elps_cmd_13, msaManager.IsBitSet(rxBuffer[4], BITS.BIT3));
				CDBAvailable(ref elps_cmd_14, msaManager.IsBitSet(rxBuffer[4], BITS.BIT4));
				CDBAvailable(ref elps_cmd_15, msaManager.IsBitSet(rxBuffer[4], BITS.BIT5));
				CDBAvailable(ref elps_cmd_16, msaManager.IsBitSet(rxBuffer[4], BITS.BIT6));
				CDBAvailable(ref elps_cmd_17, msaManager.IsBitSet(rxBuffer[4], BITS.BIT7));

				CDBAvailable(ref elps_cmd_18, msaManager.IsBitSet(rxBuffer[5], BITS.BIT0));
				CDBAvailable(ref elps_cmd_19, msaManager.IsBitSet(rxBuffer[5], BITS.BIT1));
				CDBAvailable(ref elps_cmd_1A, msaManager.IsBitSet(rxBuffer[5], BITS.BIT2));
				CDBAvailable(ref elps_cmd_1B, msaManager.IsBitSet(rxBuffer[5], BITS.BIT3));
				CDBAvailable(ref elps_cmd_1C, msaManager.IsBitSet(rxBuffer[5], BITS.BIT4));
				CDBAvailable(ref elps_cmd_1D, msaManager.IsBitSet(rxBuffer[5], BITS.BIT5));
				CDBAvailable(ref elps_cmd_1E, msaManager.IsBitSet(rxBuffer[5], BITS.BIT6));
				CDBAvailable(ref elps_cmd_1F, msaManager.IsBitSet(rxBuffer[5], BITS.BIT7));

				// 8*(6-2) = 32 = 20h, so BIT3 of byte 6 sets elps_cmd_23, command 0223h.
				CDBAvailable(ref elps_cmd_20, msaManager.IsBitSet(rxBuffer[6], BITS.BIT0));
				CDBAvailable(ref elps_cmd_21, msaManager.IsBitSet(rxBuffer[6], BITS.BIT1));
				CDBAvailable(ref elps_cmd_22, msaManager.IsBitSet(rxBuffer[6], BITS.BIT2));
				CDBAvailable(ref elps_cmd_23, msaManager.IsBitSet(rxBuffer[6], BITS.BIT3));
				CDBAvailable(ref elps_cmd_24, msaManager.IsBitSet(rxBuffer[6], BITS.BIT4));
				CDBAvailable(ref elps_cmd_25, msaManager.IsBitSet(rxBuffer[6], BITS.BIT5));
				CDBAvailable(ref elps_cmd_26, msaManager.IsBitSet(rxBuffer[6], BITS.BIT6));
				CDBAvailable(ref elps_cmd_27, msaManager.IsBitSet(rxBuffer[6], BITS.BIT7));

				CDBAvailable(ref elps_cmd_28, msaManager.IsBitSet(rxBuffer[7], BITS.BIT0));
				CDBAvailable(ref elps_cmd_29, msaManager.IsBitSet(rxBuffer[7], BITS.BIT1));
				CDBAvailable(ref elps_cmd_2A, msaManager.IsBitSet(rxBuffer[7], BITS.BIT2));
				CDBAvailable(ref elps_cmd_2B, msaManager.IsBitSet(rxBuffer[7], BITS.BIT3));
				CDBAvailable(ref elps_cmd_2C, msaManager.IsBitSet(rxBuffer[7], BITS.BIT4));
				CDBAvailable(ref elps_cmd_2D, msaManager.IsBitSet(rxBuffer[7], BITS.BIT5));
				CDBAvailable(ref elps_cmd_2E, msaManager.IsBitSet(rxBuffer[7], BITS.BIT6));
				CDBAvailable(ref elps_cmd_2F, msaManager.IsBitSet(rxBuffer[7], BITS.BIT7));

				CDBAvailable(ref elps_cmd_30, msaManager.IsBitSet(rxBuffer[8], BITS.BIT0));
				CDBAvailable(ref elps_cmd_31, msaManager.IsBitSet(rxBuffer[8], BITS.BIT1));
				CDBAvailable(ref elps_cmd_32, msaManager.IsBitSet(rxBuffer[8], BITS.BIT2));
				CDBAvailable(ref elps_cmd_33, msaManager.IsBitSet(rxBuffer[8], BITS.BIT3));
				CDBAvailable(ref elps_cmd_34, msaManager.IsBitSet(rxBuffer[8], BITS.BIT4));
				CDBAvailable(ref elps_cmd_35, msaManager.IsBitSet(rxBuffer[8], BITS.BIT5));
				CDBAvailable(ref elps_cmd_36, msaManager.IsBitSet(rxBuffer[8], BITS.BIT6));
				CDBAvailable(ref elps_cmd_37, msaManager.IsBitSet(rxBuffer[8], BITS.BIT7));

				CDBAvailable(ref elps_cmd_38, msaManager.IsBitSet(rxBuffer[9], BITS.BIT0));
				CDBAvailable(ref elps_cmd_39, msaManager.IsBitSet(rxBuffer[9], BITS.BIT1));
				CDBAvailable(ref elps_cmd_3A, msaManager.IsBitSet(rxBuffer[9], BITS.BIT2));
				CDBAvailable(ref elps_cmd_3B, msaManager.IsBitSet(rxBuffer[9], BITS.BIT3));
				CDBAvailable(ref elps_cmd_3C, msaManager.IsBitSet(rxBuffer[9], BITS.BIT4));
				CDBAvailable(ref elps_cmd_3D, msaManager.IsBitSet(rxBuffer[9], BITS.BIT5));
				CDBAvailable(ref elps_cmd_3E, msaManager.IsBitSet(rxBuffer[9], BITS.BIT6));
				CDBAvailable(ref elps_cmd_3F, msaManager.IsBitSet(rxBuffer[9], BITS.BIT7));

				// Byte 10 starts the range 0240h-024Fh under cmd_4, since 8*(10-2) = 64 = 40h.
				CDBAvailable(ref elps_cmd_40, msaManager.IsBitSet(rxBuffer[10], BITS.BIT0));
				CDBAvailable(ref elps_cmd_41, msaManager.IsBitSet(rxBuffer[10], BITS.BIT1));
				CDBAvailable(ref elps_cmd_42, msaManager.IsBitSet(rxBuffer[10], BITS.BIT2));
				CDBAvailable(ref elps_cmd_43, msaManager.IsBitSet(rxBuffer[10], BITS.BIT3));
				CDBAvailable(ref elps_cmd_44, msaManager.IsBitSet(rxBuffer[10], BITS.BIT4));
				CDBAvailable(ref elps_cmd_45, msaManager.IsBitSet(rxBuffer[10], BITS.BIT5));
				CDBAvailable(ref elps_cmd_46, msaManager.IsBitSet(rxBuffer[10], BITS.BIT6));
				CDBAvailable(ref elps_cmd_47, msaManager.IsBitSet(rxBuffer[10], BITS.BIT7));

				CDBAvailable(ref elps_cmd_48, msaManager.IsBitSet(rxBuffer[11], BITS.BIT0));
				CDBAvailable(ref elps_cmd_49, msaManager.IsBitSet(rxBuffer[11], BITS.BIT1));
				CDBAvailable(ref elps_cmd_4A, msaManager.IsBitSet(rxBuffer[11], BITS.BIT2));
				CDBAvailable(ref elps_cmd_4B, msaManager.IsBitSet(rxBuffer[11], BITS.BIT3));
				CDBAvailable(ref elps_cmd_4C, msaManager.IsBitSet(rxBuffer[11], BITS.BIT4));
				CDBAvailable(ref elps_cmd_4D, msaManager.IsBitSet(rxBuffer[11], BITS.BIT5));
				CDBAvailable(ref elps_cmd_4E, msaManager.IsBitSet(rxBuffer[11], BITS.BIT6));
				CDBAvailable(ref elps_cmd_4F, msaManager.IsBitSet(rxBuffer[11], BITS.BIT7));

				CDBAvailable(ref elps_cmd_50, msaManager.IsBitSet(rxBuffer[12], BITS.BIT0));
				CDBAvailable(ref elps_cmd_51, msaManager.IsBitSet(rxBuffer[12], BITS.BIT1));
				CDBAvailable(ref elps_cmd_52, msaManager.IsBitSet(rxBuffer[12], BITS.BIT2));
				CDBAvailable(ref elps_cmd_53, msaManager.IsBitSet(rxBuffer[12], BITS.BIT3));
				CDBAvailable(ref elps_cmd_54, msaManager.IsBitSet(rxBuffer[12], BITS.BIT4));
				CDBAvailable(ref elps_cmd_55, msaManager.IsBitSet(rxBuffer[12], BITS.BIT5));
				CDBAvailable(ref elps_cmd_56, msaManager.IsBitSet(rxBuffer[12], BITS.BIT6));
				CDBAvailable(ref elps_cmd_57, msaManager.IsBitSet(rxBuffer[12], BITS.BIT7));

				CDBAvailable(ref elps_cmd_58, msaManager.IsBitSet(rxBuffer[13], BITS.BIT0));
				CDBAvailable(ref elps_cmd_59, msaManager.IsBitSet(rxBuffer[13], BITS.BIT1));
				CDBAvailable(ref elps_cmd_5A, msaManager.IsBitSet(rxBuffer[13], BITS.BIT2));
				CDBAvailable(ref elps_cmd_5B, msaManager.IsBitSet(rxBuffer[13], BITS.BIT3));
				CDBAvailable(ref elps_cmd_5C, msaManager.IsBitSet(rxBuffer[13], BITS.BIT4));
				// Worked example: elps_cmd_5D is bit 5 of byte 13, because 8*(13-2)+5 = 93 = 5Dh,
				// command 025Dh.
				CDBAvailable(ref elps_cmd_5D, msaManager.IsBitSet(rxBuffer[13], BITS.BIT5));
				CDBAvailable(ref elps_cmd_5E, msaManager.IsBitSet(rxBuffer[13], BITS.BIT6));
				CDBAvailable(ref elps_cmd_5F, msaManager.IsBitSet(rxBuffer[13], BITS.BIT7));

				CDBAvailable(ref elps_cmd_60, msaManager.IsBitSet(rxBuffer[14], BITS.BIT0));
				CDBAvailable(ref elps_cmd_61, msaManager.IsBitSet(rxBuffer[14], BITS.BIT1));
				CDBAvailable(ref elps_cmd_62, msaManager.IsBitSet(rxBuffer[14], BITS.BIT2));
				CDBAvailable(ref elps_cmd_63, msaManager.IsBitSet(rxBuffer[14], BITS.BIT3));
				CDBAvailable(ref elps_cmd_64, msaManager.IsBitSet(rxBuffer[14], BITS.BIT4));
				CDBAvailable(ref elps_cmd_65, msaManager.IsBitSet(rxBuffer[14], BITS.BIT5));
				CDBAvailable(ref elps_cmd_66, msaManager.IsBitSet(rxBuffer[14], BITS.BIT6));
				CDBAvailable(ref elps_cmd_67, msaManager.IsBitSet(rxBuffer[14], BITS.BIT7));

				CDBAvailable(ref elps_cmd_68, msaManager.IsBitSet(rxBuffer[15], BITS.BIT0));
				CDBAvailable(ref elps_cmd_69, msaManager.IsBitSet(rxBuffer[15], BITS.BIT1));
				CDBAvailable(ref elps_cmd_6A, msaManager.IsBitSet(rxBuffer[15], BITS.BIT2));
				CDBAvailable(ref elps_cmd_6B, msaManager.IsBitSet(rxBuffer[15], BITS.BIT3));
				CDBAvailable(ref elps_cmd_6C, msaManager.IsBitSet(rxBuffer[15], BITS.BIT4));
				CDBAvailable(ref elps_cmd_6D, msaManager.IsBitSet(rxBuffer[15], BITS.BIT5));
				CDBAvailable(ref elps_cmd_6E, msaManager.IsBitSet(rxBuffer[15], BITS.BIT6));
				CDBAvailable(ref elps_cmd_6F, msaManager.IsBitSet(rxBuffer[15], BITS.BIT7));

				CDBAvailable(ref elps_cmd_70, msaManager.IsBitSet(rxBuffer[16], BITS.BIT0));
				CDBAvailable(ref elps_cmd_71, msaManager.IsBitSet(rxBuffer[16], BITS.BIT1));
				CDBAvailable(ref elps_cmd_72, msaManager.IsBitSet(rxBuffer[16], BITS.BIT2));
				CDBAvailable(ref elps_cmd_73, msaManager.IsBitSet(rxBuffer[16], BITS.BIT3));
				CDBAvailable(ref elps_cmd_74, msaManager.IsBitSet(rxBuffer[16], BITS.BIT4));
				CDBAvailable(ref elps_cmd_75, msaManager.IsBitSet(rxBuffer[16], BITS.BIT5));
				CDBAvailable(ref elps_cmd_76, msaManager.IsBitSet(rxBuffer[16], BITS.BIT6));
				CDBAvailable(ref elps_cmd_77, msaManager.IsBitSet(rxBuffer[16], BITS.BIT7));

				CDBAvailable(ref elps_cmd_78, msaManager.IsBitSet(rxBuffer[17], BITS.BIT0));
				CDBAvailable(ref elps_cmd_79, msaManager.IsBitSet(rxBuffer[17], BITS.BIT1));
				CDBAvailable(ref elps_cmd_7A, msaManager.IsBitSet(rxBuffer[17], BITS.BIT2));
				CDBAvailable(ref elps_cmd_7B, msaManager.IsBitSet(rxBuffer[17], BITS.BIT3));
				CDBAvailable(ref elps_cmd_7C, msaManager.IsBitSet(rxBuffer[17], BITS.BIT4));
				CDBAvailable(ref elps_cmd_7D, msaManager.IsBitSet(rxBuffer[17], BITS.BIT5));
				CDBAvailable(ref elps_cmd_7E, msaManager.IsBitSet(rxBuffer[17], BITS.BIT6));
				CDBAvailable(ref elps_cmd_7F, msaManager.IsBitSet(rxBuffer[17], BITS.BIT7));

				// From byte 18 onward the grid rows use the bit-mask description again; byte 18
				// starts cmd_8 (0280h-028Fh).
				CDBAvailable(ref elps_cmd_80, msaManager.IsBitSet(rxBuffer[18], BITS.BIT0));
				CDBAvailable(ref elps_cmd_81, msaManager.IsBitSet(rxBuffer[18], BITS.BIT1));
				CDBAvailable(ref elps_cmd_82, msaManager.IsBitSet(rxBuffer[18], BITS.BIT2));
				CDBAvailable(ref elps_cmd_83, msaManager.IsBitSet(rxBuffer[18], BITS.BIT3));
				CDBAvailable(ref elps_cmd_84, msaManager.IsBitSet(rxBuffer[18], BITS.BIT4));
				CDBAvailable(ref elps_cmd_85, msaManager.IsBitSet(rxBuffer[18], BITS.BIT5));
				CDBAvailable(ref elps_cmd_86, msaManager.IsBitSet(rxBuffer[18], BITS.BIT6));
				CDBAvailable(ref elps_cmd_87, msaManager.IsBitSet(rxBuffer[18], BITS.BIT7));

				CDBAvailable(ref elps_cmd_88, msaManager.IsBitSet(rxBuffer[19], BITS.BIT0));
				CDBAvailable(ref elps_cmd_89, msaManager.IsBitSet(rxBuffer[19], BITS.BIT1));
				CDBAvailable(ref elps_cmd_8A, msaManager.IsBitSet(rxBuffer[19], BITS.BIT2));
				CDBAvailable(ref elps_cmd_8B, msaManager.IsBitSet(rxBuffer[19], BITS.BIT3));
				CDBAvailable(ref elps_cmd_8C, msaManager.IsBitSet(rxBuffer[19], BITS.BIT4));
				CDBAvailable(ref elps_cmd_8D, msaManager.IsBitSet(rxBuffer[19], BITS.BIT5));
				CDBAvailable(ref elps_cmd_8E, msaManager.IsBitSet(rxBuffer[19], BITS.BIT6));
				CDBAvailable(ref elps_cmd_8F, msaManager.IsBitSet(rxBuffer[19], BITS.BIT7));

				CDBAvailable(ref elps_cmd_90, msaManager.IsBitSet(rxBuffer[20], BITS.BIT0));
				CDBAvailable(ref elps_cmd_91, msaManager.IsBitSet(rxBuffer[20], BITS.BIT1));
				CDBAvailable(ref elps_cmd_92, msaManager.IsBitSet(rxBuffer[20], BITS.BIT2));
				CDBAvailable(ref elps_cmd_93, msaManager.IsBitSet(rxBuffer[20], BITS.BIT3));
				CDBAvailable(ref elps_cmd_94, msaManager.IsBitSet(rxBuffer[20], BITS.BIT4));
				CDBAvailable(ref elps_cmd_95, msaManager.IsBitSet(rxBuffer[20], BITS.BIT5));
				CDBAvailable(ref elps_cmd_96, msaManager.IsBitSet(rxBuffer[20], BITS.BIT6));
				CDBAvailable(ref elps_cmd_97, msaManager.IsBitSet(rxBuffer[20], BITS.BIT7));

				CDBAvailable(ref elps_cmd_98, msaManager.IsBitSet(rxBuffer[21], BITS.BIT0));
				CDBAvailable(ref elps_cmd_99, msaManager.IsBitSet(rxBuffer[21], BITS.BIT1));
				CDBAvailable(ref elps_cmd_9A, msaManager.IsBitSet(rxBuffer[21], BITS.BIT2));
				CDBAvailable(ref elps_cmd_9B, msaManager.IsBitSet(rxBuffer[21], BITS.BIT3));
				CDBAvailable(ref elps_cmd_9C, msaManager.IsBitSet(rxBuffer[21], BITS.BIT4));
				CDBAvailable(ref elps_cmd_9D, msaManager.IsBitSet(rxBuffer[21], BITS.BIT5));
				CDBAvailable(ref elps_cmd_9E, msaManager.IsBitSet(rxBuffer[21], BITS.BIT6));
				CDBAvailable(ref elps_cmd_9F, msaManager.IsBitSet(rxBuffer[21], BITS.BIT7));

				// 8*(22-2) = 160 = A0h, so BIT0 of byte 22 is command 02A0h and BIT7 is 02A7h.
				CDBAvailable(ref elps_cmd_A0, msaManager.IsBitSet(rxBuffer[22], BITS.BIT0));
				CDBAvailable(ref elps_cmd_A1, msaManager.IsBitSet(rxBuffer[22], BITS.BIT1));
				CDBAvailable(ref elps_cmd_A2, msaManager.IsBitSet(rxBuffer[22], BITS.BIT2));
				CDBAvailable(ref elps_cmd_A3, msaManager.IsBitSet(rxBuffer[22], BITS.BIT3));
				CDBAvailable(ref elps_cmd_A4, msaManager.IsBitSet(rxBuffer[22], BITS.BIT4));
				CDBAvailable(ref elps_cmd_A5, msaManager.IsBitSet(rxBuffer[22], BITS.BIT5));
				CDBAvailable(ref elps_cmd_A6, msaManager.IsBitSet(rxBuffer[22], BITS.BIT6));
				CDBAvailable(ref elps_cmd_A7, msaManager.IsBitSet(rxBuffer[22], BITS.BIT7));

				CDBAvailable(ref elps_cmd_A8, msaManager.IsBitSet(rxBuffer[23], BITS.BIT0));
				CDBAvailable(ref elps_cmd_A9, msaManager.IsBitSet(rxBuffer[23], BITS.BIT1));
				CDBAvailable(ref elps_cmd_AA, msaManager.IsBitSet(rxBuffer[23], BITS.BIT2));
				CDBAvailable(ref elps_cmd_AB, msaManager.IsBitSet(rxBuffer[23], BITS.BIT3));
				CDBAvailable(ref elps_cmd_AC, msaManager.IsBitSet(rxBuffer[23], BITS.BIT4));
				CDBAvailable(ref elps_cmd_AD, msaManager.IsBitSet(rxBuffer[23], BITS.BIT5));
				CDBAvailable(ref elps_cmd_AE, msaManager.IsBitSet(rxBuffer[23], BITS.BIT6));
				CDBAvailable(ref elps_cmd_AF, msaManager.IsBitSet(rxBuffer[23], BITS.BIT7));

				// Byte 24 pairs with byte 25 under cmd_11 (02B0h-02BFh), since 8*(24-2) = 176 =
				// B0h.
				CDBAvailable(ref elps_cmd_B0, msaManager.IsBitSet(rxBuffer[24], BITS.BIT0));
				CDBAvailable(ref elps_cmd_B1, msaManager.IsBitSet(rxBuffer[24], BITS.BIT1));
				CDBAvailable(ref elps_cmd_B2, msaManager.IsBitSet(rxBuffer[24], BITS.BIT2));
				CDBAvailable(ref elps_cmd_B3, msaManager.IsBitSet(rxBuffer[24], BITS.BIT3));
				CDBAvailable(ref elps_cmd_B4, msaManager.IsBitSet(rxBuffer[24], BITS.BIT4));
				CDBAvailable(ref elps_cmd_B5, msaManager.IsBitSet(rxBuffer[24], BITS.BIT5));
				CDBAvailable(ref elps_cmd_B6, msaManager.IsBitSet(rxBuffer[24], BITS.BIT6));
				CDBAvailable(ref elps_cmd_B7, msaManager.IsBitSet(rxBuffer[24], BITS.BIT7));

				CDBAvailable(ref elps_cmd_B8, msaManager.IsBitSet(rxBuffer[25], BITS.BIT0));
				CDBAvailable(ref elps_cmd_B9, msaManager.IsBitSet(rxBuffer[25], BITS.BIT1));
				CDBAvailable(ref elps_cmd_BA, msaManager.IsBitSet(rxBuffer[25], BITS.BIT2));
				CDBAvailable(ref elps_cmd_BB, msaManager.IsBitSet(rxBuffer[25], BITS.BIT3));
				CDBAvailable(ref elps_cmd_BC, msaManager.IsBitSet(rxBuffer[25], BITS.BIT4));
				CDBAvailable(ref elps_cmd_BD, msaManager.IsBitSet(rxBuffer[25], BITS.BIT5));
				CDBAvailable(ref elps_cmd_BE, msaManager.IsBitSet(rxBuffer[25], BITS.BIT6));
				CDBAvailable(ref elps_cmd_BF, msaManager.IsBitSet(rxBuffer[25], BITS.BIT7));

				CDBAvailable(ref elps_cmd_C0, msaManager.IsBitSet(rxBuffer[26], BITS.BIT0));
				CDBAvailable(ref elps_cmd_C1, msaManager.IsBitSet(rxBuffer[26], BITS.BIT1));
				CDBAvailable(ref elps_cmd_C2, msaManager.IsBitSet(rxBuffer[26], BITS.BIT2));
				CDBAvailable(ref elps_cmd_C3, msaManager.IsBitSet(rxBuffer[26], BITS.BIT3));
				CDBAvailable(ref elps_cmd_C4, msaManager.IsBitSet(rxBuffer[26], BITS.BIT4));
				CDBAvailable(ref elps_cmd_C5, msaManager.IsBitSet(rxBuffer[26], BITS.BIT5));
				CDBAvailable(ref elps_cmd_C6, msaManager.IsBitSet(rxBuffer[26], BITS.BIT6));
				CDBAvailable(ref elps_cmd_C7, msaManager.IsBitSet(rxBuffer[26], BITS.BIT7));

				CDBAvailable(ref elps_cmd_C8, msaManager.IsBitSet(rxBuffer[27], BITS.BIT0));
				CDBAvailable(ref elps_cmd_C9, msaManager.IsBitSet(rxBuffer[27], BITS.BIT1));
				CDBAvailable(ref elps_cmd_CA, msaManager.IsBitSet(rxBuffer[27], BITS.BIT2));
				CDBAvailable(ref elps_cmd_CB, msaManager.IsBitSet(rxBuffer[27], BITS.BIT3));
				CDBAvailable(ref elps_cmd_CC, msaManager.IsBitSet(rxBuffer[27], BITS.BIT4));
				CDBAvailable(ref elps_cmd_CD, msaManager.IsBitSet(rxBuffer[27], BITS.BIT5));
				CDBAvailable(ref elps_cmd_CE, msaManager.IsBitSet(rxBuffer[27], BITS.BIT6));
				CDBAvailable(ref elps_cmd_CF, msaManager.IsBitSet(rxBuffer[27], BITS.BIT7));

				CDBAvailable(ref elps_cmd_D0, msaManager.IsBitSet(rxBuffer[28], BITS.BIT0));
				CDBAvailable(ref elps_cmd_D1, msaManager.IsBitSet(rxBuffer[28], BITS.BIT1));
				CDBAvailable(ref elps_cmd_D2, msaManager.IsBitSet(rxBuffer[28], BITS.BIT2));
				CDBAvailable(ref elps_cmd_D3, msaManager.IsBitSet(rxBuffer[28], BITS.BIT3));
				CDBAvailable(ref elps_cmd_D4, msaManager.IsBitSet(rxBuffer[28], BITS.BIT4));
				CDBAvailable(ref elps_cmd_D5, msaManager.IsBitSet(rxBuffer[28], BITS.BIT5));
				CDBAvailable(ref elps_cmd_D6, msaManager.IsBitSet(rxBuffer[28], BITS.BIT6));
				CDBAvailable(ref elps_cmd_D7, msaManager.IsBitSet(rxBuffer[28], BITS.BIT7));

				CDBAvailable(ref elps_cmd_D8, msaManager.IsBitSet(rxBuffer[29], BITS.BIT0));
				CDBAvailable(ref elps_cmd_D9, msaManager.IsBitSet(rxBuffer[29], BITS.BIT1));
				CDBAvailable(ref elps_cmd_DA, msaManager.IsBitSet(rxBuffer[29], BITS.BIT2));
				CDBAvailable(ref elps_cmd_DB, msaManager.IsBitSet(rxBuffer[29], BITS.BIT3));
				CDBAvailable(ref elps_cmd_DC, msaManager.IsBitSet(rxBuffer[29], BITS.BIT4));
				CDBAvailable(ref elps_cmd_DD, msaManager.IsBitSet(rxBuffer[29], BITS.BIT5));
				CDBAvailable(ref elps_cmd_DE, msaManager.IsBitSet(rxBuffer[29], BITS.BIT6));
				CDBAvailable(ref elps_cmd_DF, msaManager.IsBitSet(rxBuffer[29], BITS.BIT7));

				// cmd_14 (02E0h-02EFh) covers this byte and the next: 8*(30-2) = 224 = E0h.
				CDBAvailable(ref elps_cmd_E0, msaManager.IsBitSet(rxBuffer[30], BITS.BIT0));
				CDBAvailable(ref elps_cmd_E1, msaManager.IsBitSet(rxBuffer[30], BITS.BIT1));
				CDBAvailable(ref elps_cmd_E2, msaManager.IsBitSet(rxBuffer[30], BITS.BIT2));
				CDBAvailable(ref elps_cmd_E3, msaManager.IsBitSet(rxBuffer[30], BITS.BIT3));
				CDBAvailable(ref elps_cmd_E4, msaManager.IsBitSet(rxBuffer[30], BITS.BIT4));
				CDBAvailable(ref elps_cmd_E5, msaManager.IsBitSet(rxBuffer[30], BITS.BIT5));
				CDBAvailable(ref elps_cmd_E6, msaManager.IsBitSet(rxBuffer[30], BITS.BIT6));
				CDBAvailable(ref elps_cmd_E7, msaManager.IsBitSet(rxBuffer[30], BITS.BIT7));

				CDBAvailable(ref elps_cmd_E8, msaManager.IsBitSet(rxBuffer[31], BITS.BIT0));
				CDBAvailable(ref elps_cmd_E9, msaManager.IsBitSet(rxBuffer[31], BITS.BIT1));
				CDBAvailable(ref elps_cmd_EA, msaManager.IsBitSet(rxBuffer[31], BITS.BIT2));
				CDBAvailable(ref elps_cmd_EB, msaManager.IsBitSet(rxBuffer[31], BITS.BIT3));
				CDBAvailable(ref elps_cmd_EC, msaManager.IsBitSet(rxBuffer[31], BITS.BIT4));
				CDBAvailable(ref elps_cmd_ED, msaManager.IsBitSet(rxBuffer[31], BITS.BIT5));
				CDBAvailable(ref elps_cmd_EE, msaManager.IsBitSet(rxBuffer[31], BITS.BIT6));
				CDBAvailable(ref elps_cmd_EF, msaManager.IsBitSet(rxBuffer[31], BITS.BIT7));

				CDBAvailable(ref elps_cmd_F0, msaManager.IsBitSet(rxBuffer[32], BITS.BIT0));
				CDBAvailable(ref elps_cmd_F1, msaManager.IsBitSet(rxBuffer[32], BITS.BIT1));
				CDBAvailable(ref elps_cmd_F2, msaManager.IsBitSet(rxBuffer[32], BITS.BIT2));
				CDBAvailable(ref elps_cmd_F3, msaManager.IsBitSet(rxBuffer[32], BITS.BIT3));
				CDBAvailable(ref elps_cmd_F4, msaManager.IsBitSet(rxBuffer[32], BITS.BIT4));
				CDBAvailable(ref elps_cmd_F5, msaManager.IsBitSet(rxBuffer[32], BITS.BIT5));
				CDBAvailable(ref elps_cmd_F6, msaManager.IsBitSet(rxBuffer[32], BITS.BIT6));
				CDBAvailable(ref elps_cmd_F7, msaManager.IsBitSet(rxBuffer[32], BITS.BIT7));

				// Last mask byte and the highest index read, which is why the reply must be at
				// least rxLength bytes long. Bit 7 gives 8*31+7 = 255 = FFh, so elps_cmd_FF stands
				// for command 02FFh.
				CDBAvailable(ref elps_cmd_F8, msaManager.IsBitSet(rxBuffer[33], BITS.BIT0));
				CDBAvailable(ref elps_cmd_F9, msaManager.IsBitSet(rxBuffer[33], BITS.BIT1));
				CDBAvailable(ref elps_cmd_FA, msaManager.IsBitSet(rxBuffer[33], BITS.BIT2));
				CDBAvailable(ref elps_cmd_FB, msaManager.IsBitSet(rxBuffer[33], BITS.BIT3));
				CDBAvailable(ref elps_cmd_FC, msaManager.IsBitSet(rxBuffer[33], BITS.BIT4));
				CDBAvailable(ref elps_cmd_FD, msaManager.IsBitSet(rxBuffer[33], BITS.BIT5));
				CDBAvailable(ref elps_cmd_FE, msaManager.IsBitSet(rxBuffer[33], BITS.BIT6));
				CDBAvailable(ref elps_cmd_FF, msaManager.IsBitSet(rxBuffer[33], BITS.BIT7));
			}
			else
			{
				// Any status byte other than 1 lands here. Progress drops back to 0, and none of
				// the 256 indicators is touched, so they keep whatever state they had. The grid
				// and labels already show this reply's bytes.
				sendingThread.ReportProgress(0, String.Format("Execution Failed"));
			}
		}
    }
}
