/*
 * Turns the user's edits on the main window into register writes on a device through msaManager.
 * Every checkbox handler has the same three steps: pause the monitor, then pass a register
 * address, one BITS value and the box's new checked state to RxTxTempVccCheckBox, then resume.
 * chk_txpwrLW7_Click and every handler in the lane-control region also pass 16 as a fourth
 * argument. The two combo-box handlers do their own read-modify-write with ReadAddress and
 * I2CWrite instead. Each of them first writes 16 to address 127 and sets the low nibble of its own
 * control register, then merges the selected index into its half of register 170, which the two
 * handlers share.
 */
using System;
using System.Windows;
using System.Windows.Controls;



namespace QUAREDEX {
	public partial class MainWindow : Window {
		#region Virtual Digital Diagnostics Update Events

		/// <summary>
		/// Unlike the other handlers in this region, it targets address 0xDD (221) and passes the
		/// trailing 16. IsChecked.Value is read after WPF has toggled the box, so checking it
		/// passes true and unchecking it passes false. An indeterminate (null) IsChecked would make
		/// .Value throw InvalidOperationException, so the box must stay two-state.
		/// </summary>
		private void chk_txpwrLW7_Click(object sender, RoutedEventArgs e) {
			// The pause comes before the call and the resume after it returns, so the device
			// access happens while monitoring is held off.
			PauseMonitor();
			// Convert.ToInt32 on an int literal returns the same value, so this is simply address
			// 221 with bit 7.
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0xDD), BITS.BIT7, chk_txpwrLW7.IsChecked.Value, 16);
			ResumeMonitor();
		}

		/// <summary>
		/// Address 33 (0x21) holds the eight auxiliary flags handled by the eight chk_aux handlers
		/// without a 3 suffix: HA bit0, LA bit1, HW bit2, LW bit3, HA2 bit4, LA2 bit5, HW2 bit6,
		/// LW2 bit7. These calls leave out the fourth argument that chk_txpwrLW7_Click gives as 16.
		/// </summary>
		private void chk_auxHA_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(33), BITS.BIT0, chk_auxHA.IsChecked.Value);
			ResumeMonitor();
		}

		private void chk_auxLA_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(33), BITS.BIT1, chk_auxLA.IsChecked.Value);
			ResumeMonitor();
		}

		/// <summary>
		/// HA2 writes BIT4, while HW, which comes later in the file, writes BIT2. The order of the
		/// handlers in the file does not follow bit order, so check the BITS value itself when
		/// adding or moving a handler.
		/// </summary>
		private void chk_auxHA2_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(33), BITS.BIT4, chk_auxHA2.IsChecked.Value);
			ResumeMonitor();
		}

		/// <summary>
		/// LA2 pairs with HA2 as BIT5, directly above it on the same address 33.
		/// </summary>
		private void chk_auxLA2_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(33), BITS.BIT5, chk_auxLA2.IsChecked.Value);
			ResumeMonitor();
		}

		/// <summary>
		/// HW and LW (BIT2, BIT3) sit between the first alarm pair (BIT0, BIT1) and the second
		/// alarm pair (BIT4, BIT5).
		/// </summary>
		private void chk_auxHW_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(33), BITS.BIT2, chk_auxHW.IsChecked.Value);
			ResumeMonitor();
		}

		private void chk_auxLW_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(33), BITS.BIT3, chk_auxLW.IsChecked.Value);
			ResumeMonitor();
		}

		/// <summary>
		/// HW2 and LW2 take the last two bits of address 33. With them, all eight bits there have a
		/// handler.
		/// </summary>
		private void chk_auxHW2_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(33), BITS.BIT6, chk_auxHW2.IsChecked.Value);
			ResumeMonitor();
		}

		private void chk_auxLW2_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(33), BITS.BIT7, chk_auxLW2.IsChecked.Value);
			ResumeMonitor();
		}

		/// <summary>
		/// Address 0x22 (34) is split. Bits 0–3 hold the aux3 flags (HA3 bit0, LA3 bit1, HW3 bit2,
		/// LW3 bit3) and bits 4–7 hold the VD flags (VDHA bit4, VDLA bit5, VDHW bit6, VDLW bit7).
		/// </summary>
		private void chk_auxHW3_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x22), BITS.BIT2, chk_auxHW3.IsChecked.Value);
			ResumeMonitor();
		}

		private void chk_auxLW3_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x22), BITS.BIT3, chk_auxLW3.IsChecked.Value);
			ResumeMonitor();
		}

		/// <summary>
		/// HA3 is BIT0 of 0x22, the same bit position that HA uses on address 33.
		/// </summary>
		private void chk_auxHA3_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x22), BITS.BIT0, chk_auxHA3.IsChecked.Value);
			ResumeMonitor();
		}

		private void chk_auxLA3_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x22), BITS.BIT1, chk_auxLA3.IsChecked.Value);
			ResumeMonitor();
		}

		/// <summary>
		/// VDHW is BIT6 of 0x22, the same bit position that HW2 uses on address 33. The VD flags
		/// follow the same high/low, alarm/warning order as the upper half of address 33.
		/// </summary>
		private void chk_VDHW_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x22), BITS.BIT6, chk_VDHW.IsChecked.Value);
			ResumeMonitor();
		}

		private void chk_VDHA_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x22), BITS.BIT4, chk_VDHA.IsChecked.Value);
			ResumeMonitor();
		}

		private void chk_VDLA_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x22), BITS.BIT5, chk_VDLA.IsChecked.Value);
			ResumeMonitor();
		}

		/// <summary>
		/// VDLW takes BIT7, the last free bit. With it, every bit of 0x22 has a handler, so another
		/// flag would need a different address.
		/// </summary>
		private void chk_VDLW_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x22), BITS.BIT7, chk_VDLW.IsChecked.Value);
			ResumeMonitor();
		}


		#endregion

		#region Virtual Netwok Lane Control Page 6

		/// <summary>
		/// In this region each register maps one bit per lane, from BIT0 to BIT7, and every call
		/// passes 16. The txDIS handlers for lanes 0–7 write 0x82; for example, chk_txDIS3_ms6 sets
		/// or clears bit 3 of 0x82.
		/// </summary>
		private void chk_txDIS0_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x82), BITS.BIT0, chk_txDIS0_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		private void chk_txDIS1_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x82), BITS.BIT1, chk_txDIS1_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		private void chk_txDIS2_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x82), BITS.BIT2, chk_txDIS2_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		private void chk_txDIS3_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x82), BITS.BIT3, chk_txDIS3_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		/// <summary>
		/// Lane 4 is BIT4 of 0x82. Here the lane number in the name and the bit number are the
		/// same.
		/// </summary>
		private void chk_txDIS4_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x82), BITS.BIT4, chk_txDIS4_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		private void chk_txDIS5_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x82), BITS.BIT5, chk_txDIS5_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		private void chk_txDIS6_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x82), BITS.BIT6, chk_txDIS6_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		/// <summary>
		/// txDIS7 fills the last bit of 0x82, so its eight handlers cover the whole register.
		/// </summary>
		private void chk_txDIS7_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x82), BITS.BIT7, chk_txDIS7_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		/// <summary>
		/// The tx polarity flags for lanes 0–7 write 0x81, one address below the txDIS register,
		/// with the lane number equal to the bit number.
		/// </summary>
		private void chk_txpolarity0_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x81), BITS.BIT0, chk_txpolarity0_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		private void chk_txpolarity1_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x81), BITS.BIT1, chk_txpolarity1_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		private void chk_txpolarity2_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x81), BITS.BIT2, chk_txpolarity2_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		private void chk_txpolarity3_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x81), BITS.BIT3, chk_txpolarity3_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		/// <summary>
		/// Lane 4 polarity is BIT4 of 0x81.
		/// </summary>
		private void chk_txpolarity4_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x81), BITS.BIT4, chk_txpolarity4_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		private void chk_txpolarity5_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x81), BITS.BIT5, chk_txpolarity5_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		private void chk_txpolarity6_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x81), BITS.BIT6, chk_txpolarity6_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		/// <summary>
		/// txpolarity7 completes all eight bits of 0x81.
		/// </summary>
		private void chk_txpolarity7_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x81), BITS.BIT7, chk_txpolarity7_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		/// <summary>
		/// The squelch-related handlers number their lanes 8–15 but still write BIT0–BIT7, so lane
		/// n maps to BIT(n−8). For example, txsquelsh8 goes to 0x83 BIT0 and txsquelsh15 goes to
		/// 0x83 BIT7.
		/// </summary>
		private void chk_txsquelsh8_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x83), BITS.BIT0, chk_txsquelsh8_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		/// <summary>
		/// Forcesqu9 sits among the txsquelsh handlers but writes 0x84, not 0x83. Its place in the
		/// file does not mean it shares their address.
		/// </summary>
		private void chk_Forcesqu9_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x84), BITS.BIT1, chk_Forcesqu9_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		/// <summary>
		/// txsquelsh9 is lane 9, so 9 − 8 = 1 gives BIT1 of 0x83.
		/// </summary>
		private void chk_txsquelsh9_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x83), BITS.BIT1, chk_txsquelsh9_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		private void chk_txsquelsh10_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x83), BITS.BIT2, chk_txsquelsh10_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		private void chk_txsquelsh11_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x83), BITS.BIT3, chk_txsquelsh11_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		/// <summary>
		/// Lane 12 gives 12 − 8 = 4, so BIT4 of 0x83.
		/// </summary>
		private void chk_txsquelsh12_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x83), BITS.BIT4, chk_txsquelsh12_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		private void chk_txsquelsh13_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x83), BITS.BIT5, chk_txsquelsh13_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		private void chk_txsquelsh14_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x83), BITS.BIT6, chk_txsquelsh14_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		/// <summary>
		/// txsquelsh15 takes BIT7 and completes 0x83.
		/// </summary>
		private void chk_txsquelsh15_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x83), BITS.BIT7, chk_txsquelsh15_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		/// <summary>
		/// The Forcesqu handlers for lanes 8–15 write 0x84, lane n to BIT(n−8). Together with
		/// Forcesqu9 above, they cover all eight bits.
		/// </summary>
		private void chk_Forcesqu8_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x84), BITS.BIT0, chk_Forcesqu8_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		private void chk_Forcesqu10_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x84), BITS.BIT2, chk_Forcesqu10_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		private void chk_Forcesqu11_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x84), BITS.BIT3, chk_Forcesqu11_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		/// <summary>
		/// Lane 12 is BIT4 of 0x84.
		/// </summary>
		private void chk_Forcesqu12_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x84), BITS.BIT4, chk_Forcesqu12_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		private void chk_Forcesqu13_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x84), BITS.BIT5, chk_Forcesqu13_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		private void chk_Forcesqu14_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x84), BITS.BIT6, chk_Forcesqu14_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		/// <summary>
		/// Forcesqu15 is BIT7 of 0x84.
		/// </summary>
		private void chk_Forcesqu15_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x84), BITS.BIT7, chk_Forcesqu15_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		/// <summary>
		/// The txFlagsqu handlers for lanes 8–15 write 0x85, lane n to BIT(n−8). For example,
		/// txFlagsqu8 goes to BIT0.
		/// </summary>
		private void chk_txFlagsqu8_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x85), BITS.BIT0, chk_txFlagsqu8_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		private void chk_txFlagsqu9_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x85), BITS.BIT1, chk_txFlagsqu9_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		private void chk_txFlagsqu10_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x85), BITS.BIT2, chk_txFlagsqu10_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		private void chk_txFlagsqu11_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x85), BITS.BIT3, chk_txFlagsqu11_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		/// <summary>
		/// Lane 12 is BIT4 of 0x85.
		/// </summary>
		private void chk_txFlagsqu12_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x85), BITS.BIT4, chk_txFlagsqu12_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		private void chk_txFlagsqu13_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x85), BITS.BIT5, chk_txFlagsqu13_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		private void chk_txFlagsqu14_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x85), BITS.BIT6, chk_txFlagsqu14_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		/// <summary>
		/// txFlagsqu15 is BIT7 of 0x85.
		/// </summary>
		private void chk_txFlagsqu15_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x85), BITS.BIT7, chk_txFlagsqu15_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		/// <summary>
		/// The rx polarity flags use lanes 0–7 like tx polarity, but they write 0x89 rather than
		/// 0x81.
		/// </summary>
		private void chk_rxpolarity0_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x89), BITS.BIT0, chk_rxpolarity0_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		private void chk_rxpolarity1_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x89), BITS.BIT1, chk_rxpolarity1_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		private void chk_rxpolarity2_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x89), BITS.BIT2, chk_rxpolarity2_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		private void chk_rxpolarity3_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x89), BITS.BIT3, chk_rxpolarity3_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		/// <summary>
		/// rxpolarity4 is BIT4 of 0x89.
		/// </summary>
		private void chk_rxpolarity4_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x89), BITS.BIT4, chk_rxpolarity4_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		private void chk_rxpolarity5_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x89), BITS.BIT5, chk_rxpolarity5_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		private void chk_rxpolarity6_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x89), BITS.BIT6, chk_rxpolarity6_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		/// <summary>
		/// rxpolarity7 completes 0x89.
		/// </summary>
		private void chk_rxpolarity7_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x89), BITS.BIT7, chk_rxpolarity7_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		/// <summary>
		/// rxDIS numbers its lanes 8–15 and writes 0x8A, while txDIS numbers its lanes 0–7 and
		/// writes 0x82. Here lane 8 is BIT0.
		/// </summary>
		private void chk_rxDIS8_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x8A), BITS.BIT0, chk_rxDIS8_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		private void chk_rxDIS9_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x8A), BITS.BIT1, chk_rxDIS9_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		private void chk_rxDIS10_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x8A), BITS.BIT2, chk_rxDIS10_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		private void chk_rxDIS11_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x8A), BITS.BIT3, chk_rxDIS11_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		/// <summary>
		/// Lane 12 is BIT4 of 0x8A.
		/// </summary>
		private void chk_rxDIS12_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x8A), BITS.BIT4, chk_rxDIS12_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		private void chk_rxDIS13_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x8A), BITS.BIT5, chk_rxDIS13_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		private void chk_rxDIS14_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x8A), BITS.BIT6, chk_rxDIS14_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		/// <summary>
		/// rxDIS15 is BIT7 of 0x8A.
		/// </summary>
		private void chk_rxDIS15_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x8A), BITS.BIT7, chk_rxDIS15_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		/// <summary>
		/// The rxsquelsh handlers for lanes 8–15 write 0x8B, lane n to BIT(n−8).
		/// </summary>
		private void chk_rxsquelsh8_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x8B), BITS.BIT0, chk_rxsquelsh8_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		private void chk_rxsquelsh9_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x8B), BITS.BIT1, chk_rxsquelsh9_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		private void chk_rxsquelsh10_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x8B), BITS.BIT2, chk_rxsquelsh10_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		private void chk_rxsquelsh11_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x8B), BITS.BIT3, chk_rxsquelsh11_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		/// <summary>
		/// Lane 12 is BIT4 of 0x8B.
		/// </summary>
		private void chk_rxsquelsh12_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x8B), BITS.BIT4, chk_rxsquelsh12_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		private void chk_rxsquelsh13_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x8B), BITS.BIT5, chk_rxsquelsh13_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		private void chk_rxsquelsh14_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x8B), BITS.BIT6, chk_rxsquelsh14_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		/// <summary>
		/// rxsquelsh15 is BIT7 of 0x8B.
		/// </summary>
		private void chk_rxsquelsh15_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x8B), BITS.BIT7, chk_rxsquelsh15_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		/// <summary>
		/// The RxFlagsqu handlers for lanes 8–15 write 0x8C, the highest address in this region,
		/// lane n to BIT(n−8).
		/// </summary>
		private void chk_RxFlagsqu8_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x8C), BITS.BIT0, chk_RxFlagsqu8_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		private void chk_RxFlagsqu9_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x8C), BITS.BIT1, chk_RxFlagsqu9_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		private void chk_RxFlagsqu10_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x8C), BITS.BIT2, chk_RxFlagsqu10_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		private void chk_RxFlagsqu11_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x8C), BITS.BIT3, chk_RxFlagsqu11_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		/// <summary>
		/// Lane 12 is BIT4 of 0x8C.
		/// </summary>
		private void chk_RxFlagsqu12_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x8C), BITS.BIT4, chk_RxFlagsqu12_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		private void chk_RxFlagsqu13_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x8C), BITS.BIT5, chk_RxFlagsqu13_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		private void chk_RxFlagsqu14_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x8C), BITS.BIT6, chk_RxFlagsqu14_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		/// <summary>
		/// RxFlagsqu15 is BIT7 of 0x8C.
		/// </summary>
		private void chk_RxFlagsqu15_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x8C), BITS.BIT7, chk_RxFlagsqu15_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		/// <summary>
		/// The dataPath handlers for lanes 8–15 write 0x80, the lowest address in this region.
		/// dataPath8 goes to BIT0.
		/// </summary>
		private void chk_dataPath8_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x80), BITS.BIT0, chk_dataPath8_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		private void chk_dataPath9_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x80), BITS.BIT1, chk_dataPath9_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		private void chk_dataPath10_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x80), BITS.BIT2, chk_dataPath10_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		private void chk_dataPath11_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x80), BITS.BIT3, chk_dataPath11_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		/// <summary>
		/// Lane 12 is BIT4 of 0x80.
		/// </summary>
		private void chk_dataPath12_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x80), BITS.BIT4, chk_dataPath12_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		private void chk_dataPath13_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x80), BITS.BIT5, chk_dataPath13_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		private void chk_dataPath14_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x80), BITS.BIT6, chk_dataPath14_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		/// <summary>
		/// dataPath15 is BIT7 of 0x80. After it, every register from 0x80 to 0x8C used here has a
		/// handler for each of its eight bits, except 0x86 to 0x88, which this region does not
		/// touch.
		/// </summary>
		private void chk_dataPath15_ms6_Click(object sender, RoutedEventArgs e) {
			PauseMonitor();
			msaManager.RxTxTempVccCheckBox(Convert.ToInt32(0x80), BITS.BIT7, chk_dataPath15_ms6.IsChecked.Value, 16);
			ResumeMonitor();
		}

		#endregion

		#region Operating screen , MS page 07 : RX output control


		/// <summary>
		/// Owns the low nibble of register 170 (0xAA), which it sets to the selected index 0–3. It
		/// leaves the high nibble as read, because Rx_amp1 owns that half. Before the switch, it
		/// always sets the low nibble of register 145 (0x91) to 1, whatever the selection.
		/// </summary>
		private void Rx_amp0_SelectionChanged(object sender, SelectionChangedEventArgs e) {
			// as yields null for a sender that is not a ComboBox. cb is not used until the switch,
			// after the writes to 127 and 145 have already been sent.
			ComboBox cb = sender as ComboBox;
			int dataa = 0;
			int a = 0;
			// The pause starts before the first I2C access, so the whole sequence up to the last
			// write to 170 runs in one paused span.
			PauseMonitor();
			// Value 16 goes to address 127 before any read, so the reads of 0x91 and 0xAA come
			// after it. Rx_amp1 starts with the same write.
			msaManager.I2CWrite(127, 16);
			// 0x91 is 145, the address written two lines down. Masking with 0xF0 keeps the upper
			// nibble and clears the lower one. For example, 0x37 becomes 0x30, then OR 1 gives
			// 0x31, which is written back.
			int b = msaManager.ReadAddress(0x91, 0) & 0xF0;
			a = 1;
			dataa = b | a;
			msaManager.I2CWrite(145, dataa);
			// A SelectedIndex of −1 (selection cleared) or above 3 matches no case. In that case
			// only 127 and 145 have been written, and 170 is unchanged.
			switch (cb.SelectedIndex) {
			case 0:
				// Each case reads 0xAA (170) fresh and keeps its upper nibble, which belongs to
				// Rx_amp1. The low nibble is replaced by the index. For example, if 0xAA reads
				// 0x5C and index 2 is selected, 0x50 | 2 = 0x52 is written.
				int b1 = msaManager.ReadAddress(0xAA, 0) & 0xF0;
				a = 0;
				dataa = b1 | a;
				msaManager.I2CWrite(170, dataa);
				break;
			case 1:
				// Index 1: with the same read, 0x5C becomes 0x51.
				int b2 = msaManager.ReadAddress(0xAA, 0) & 0xF0;
				a = 1;
				dataa = b2 | a;
				msaManager.I2CWrite(170, dataa);
				break;
			case 2:
				int b3 = msaManager.ReadAddress(0xAA, 0) & 0xF0;
				a = 2;
				dataa = b3 | a;
				msaManager.I2CWrite(170, dataa);
				break;
			case 3:
				// Index 3 is the largest value this combo writes, so the low nibble of 170 is
				// always between 0 and 3 after a matching selection.
				int b4 = msaManager.ReadAddress(0xAA, 0) & 0xF0;
				a = 3;
				dataa = b4 | a;
				msaManager.I2CWrite(170, dataa);
				break;
			}

			// Resume comes after the switch, so any write to 170 finishes while the monitor is
			// paused.
			ResumeMonitor();
		}

		/// <summary>
		/// Mirrors Rx_amp0 for the upper nibble of register 170. Its own control register is 146
		/// (0x92), and it writes 3 rather than 1 into that register's low nibble. Because each
		/// handler masks out only its own half of 170, the two selections can be changed in either
		/// order without overwriting each other.
		/// </summary>
		private void Rx_amp1_SelectionChanged(object sender, SelectionChangedEventArgs e) {
			ComboBox cb = sender as ComboBox;
			int dataa = 0;
			int a;
			int cc = 0;
			PauseMonitor();
			// Rx_amp0 makes the same write of 16 to address 127 first, so both handlers start from
			// the same setting before any read.
			msaManager.I2CWrite(127, 16);
			// The upper nibble of 146 is kept and the lower one is forced to 3. For example, 0x48
			// becomes 0x40 | 3 = 0x43.
			int b = msaManager.ReadAddress(146, 0) & 0xF0;
			cc = 3;
			dataa = b | cc;
			msaManager.I2CWrite(146, dataa);
			// As in Rx_amp0, an index outside 0–3 leaves 170 untouched after the write to 146.
			switch (cb.SelectedIndex) {
			case 0:
				// Masking with 0x0F keeps Rx_amp0's low nibble, and the index is shifted into bits
				// 4–7. For example, if 0xAA reads 0x52 and index 3 is selected, 0x02 | 0x30 = 0x32
				// is written. Since the index is at most 3, bits 6 and 7 end up cleared.
				int b1 = msaManager.ReadAddress(0xAA, 0) & 0x0F;
				a = 0;
				a = a << 4;
				dataa = b1 | a;
				msaManager.I2CWrite(170, dataa);
				break;
			case 1:
				// Index 1 shifts to 0x10. With a read of 0x52, the result is 0x12.
				int b2 = msaManager.ReadAddress(0xAA, 0) & 0x0F;
				a = 1;
				a = a << 4;
				dataa = b2 | a;
				msaManager.I2CWrite(170, dataa);
				break;
			case 2:
				// Index 2 shifts to 0x20. With a read of 0x52, the result is 0x22.
				int b3 = msaManager.ReadAddress(0xAA, 0) & 0x0F;
				a = 2;
				a = a << 4;
				dataa = b3 | a;
				msaManager.I2CWrite(170, dataa);
				break;
			case 3:
				int b4 = msaManager.ReadAddress(0xAA, 0) & 0x0F;
				a = 3;
				a = a << 4;
				dataa = b4 | a;
				msaManager.I2CWrite(170, dataa);
				break;
			}

			// Resume comes after the switch, as in Rx_amp0, so the write to 170 happens while the
			// monitor is paused.
			ResumeMonitor();
		}


		#endregion
	}
}
