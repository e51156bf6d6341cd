/*
 * Polls an attached module on this thread for as long as the application runs, and mirrors what it
 * reads into the main window's indicators and text boxes. Each pass first decides whether to idle,
 * then pings the host to track link loss, then refreshes module presence. It hands off to a
 * device-specific tab control chosen by msaManager.DeviceId, and for every device except DeviceId
 * 8 it also runs a long fixed sequence of I2C reads. Those reads decode monitor values, alarm and
 * warning flag bytes and per-lane power and bias values. The flags requestSleep and enableMonitor,
 * the usbConTimesLost counter and the ReadBuff buffer are shared with the rest of MainWindow and
 * steer or carry data through each pass.
 */
using Microsoft.Win32;
using QUAREDEX.Wrapper;
using System;
using System.Runtime.Remoting.Channels;
using System.Security.Cryptography;
using System.Threading;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;

namespace QUAREDEX {
	/// <summary>
	/// Interaction logic for MainWindow.xaml
	/// </summary>
	public partial class MainWindow : Window {
		/// <summary>
		/// Never returns: the while (true) loop has no break or return, so the caller must run it
		/// on a thread it can leave blocked. UI controls are touched either through
		/// Dispatcher.Invoke or through the SetTextBoxt, FlagAsserted and ChangeStatus helpers.
		/// </summary>
		public void Monitor() {
			while (true) {

				// Idle branch taken while a pause is requested or the manager reports no
				// connection; it polls every 50 ms so a resume is noticed quickly. threadIsSleep
				// is only ever set to true in this method, never cleared.
				if (requestSleep || (msaManager.IsConnected() == false)) {
					threadIsSleep = true;
					Thread.Sleep(50);
				}
				else {
					// Sets the pace of a full monitoring pass to roughly one every 300 ms plus the
					// time the bus reads take.
					Thread.Sleep(300);

					// requestSleep is checked again after the sleep, so a pause requested during
					// those 300 ms skips the whole pass before any bus traffic happens.
					if (!requestSleep) {
						// enableMonitor is cleared below when the link is declared lost, which
						// stops all polling until other code sets it again.
						if (enableMonitor) {
							// A fresh FWInfo is handed to Ping on each pass, so a failed ping
							// leaves no data from the previous pass in fwinfo.
							fwinfo = new FWInfo();
							// A successful ping updates the two link indicators and resets the
							// loss counter, so only consecutive failures count toward a
							// disconnect.
							if (msaManager.Ping(ref fwinfo)) {

								ChangeStatus(ref elps_Warning, 2);
								ChangeStatus(ref elps_OK, 1);

								// Resetting here means a single good ping wipes out any run of
								// earlier failures, for example failures 1, 2, 3, success, failure
								// starts the count again from 1.
								usbConTimesLost = 0;

							}
							else {
								// Trace from usbConTimesLost = 0: failures one to four raise it to
								// 1, 2, 3 and 4 through the else branch, and only the fifth
								// consecutive failure (4 > 3) reaches the disconnect block.
								if (usbConTimesLost > 3) {
									ChangeStatus(ref elps_Warning, 0);
									ChangeStatus(ref elps_OK, 2);

									ChangeStatus(ref elps_ModuleFound, 2);
									ChangeStatus(ref elps_ModuleNotFound, 2);

									// Clearing enableMonitor before Disconnect stops this loop
									// from polling the module again even if the connection check
									// at the top still passes.
									enableMonitor = false;
									msaManager.Disconnect();
									// Invoke runs the block on the UI thread and waits for it to
									// finish, so the controls are back in their pre-connect state
									// before the message box appears.
									Application.Current.Dispatcher.Invoke(delegate {
										btn_Initialize.Content = "Initialize";

										cb_cmisVersionSwitch.IsEnabled = true;
										cb_deviceType.IsEnabled = true;
										cb_usbInst.IsEnabled = true;
										b_StopMonitoring.IsEnabled = false;

										elps_connection.Fill = Brushes.Red;

										lb_DisplayStatus.Items.Clear();
										lb_DisplayStatus.Items.Add("Disconnected.");
									});
									// MessageBox.Show is called from this thread and blocks it
									// until the user closes the box, so no polling happens while
									// the warning is shown.
									MessageBox.Show("USB connection lost. Host disconnected.", "CMIS Host", MessageBoxButton.OK, MessageBoxImage.Warning);

									// Skips the module checks and register reads for this pass;
									// the next pass starts again at the idle and connection checks
									// at the top of the loop.
									continue;
								}
								else {
									// A failed ping that is not yet the fifth in a row only
									// counts; the pass carries on and still reads module presence
									// and registers below.
									usbConTimesLost++;
								}
							}

							// Presence is checked on every pass, whether or not the ping just
							// failed, and the two presence indicators are always set as a pair.
							if (!msaManager.IsModulePresent()) {
								ChangeStatus(ref elps_ModuleFound, 2);
								ChangeStatus(ref elps_ModuleNotFound, 0);
							}
							else {
								ChangeStatus(ref elps_ModuleFound, 1);
								ChangeStatus(ref elps_ModuleNotFound, 2);
							}

							// DeviceIds 3 and 6 share the SFPDD tab's monitor routine. Because the
							// generic register block below sits in the else of the DeviceId 8
							// test, these IDs and DeviceId 4 also run the generic reads after
							// their own tab monitor.
							if (msaManager.DeviceId == 3 || msaManager.DeviceId == 6) {

								// For DeviceId 6 the tab's get-button handler is called with null
								// sender and arguments on the UI thread before the shared monitor
								// call; Invoke waits until it returns.
								if (msaManager.DeviceId == 6) {

									Dispatcher.Invoke(delegate {
										uc_SFPDDtabControl.uc_dvtDSFP.b_get_Click(null, null);
									});

								}

								// Runs on this polling thread, not through the dispatcher, after
								// the optional button handler has finished.
								uc_SFPDDtabControl.Monitor();
							}
							if (msaManager.DeviceId == 4) {
								uc_QSFPtabControl.Monitor();
							}

							// DeviceId 8 uses only its own control's monitor routine and skips the
							// whole generic register block in the else branch.
							if (msaManager.DeviceId == 8) // OSFP_XD
							{

								uc_OSFP_XD.Monitor();
							}
							else {
								// ReadBuff is replaced with an array sized to the bytes the next
								// decoding step indexes; here one byte serves for the reads at 145
								// and at 160.
								ReadBuff = new byte[1];
								// The same write to byte 127 is repeated before later groups of
								// reads, so each group depends only on the write just before it
								// and not on what earlier code left behind.
								msaManager.I2CWrite(127, 1);

								// The low three bits of this byte choose both how the AUX values
								// are read below and the labels shown for them.
								msaManager.ReadI2c(145, ref ReadBuff);
								// Bits 0 and 1 set mean TEC current for AUX1 and AUX2; bit 2 works
								// the other way round, since isAux3Laser is true when bit 2 is
								// clear.
								bool isAux1TEC = (ReadBuff[0] & 0x01) == 0x01;
								bool isAux2TEC = (ReadBuff[0] & 0x02) == 0x02;
								bool isAux3Laser = (ReadBuff[0] & 0x04) != 0x04;

								// Reuses the one-byte buffer; only bits 3 and 2 of this byte are
								// used, to pick the scale applied to the bias values at the end of
								// the pass.
								msaManager.ReadI2c(160, ref ReadBuff);

								double supplyfactor = 1;
								// Masks bits 3..2 and shifts them down to 0..3. Example: 0x08 &
								// 0x0C = 0x08, shifted right 2 gives 2, so supplyfactor is 4;
								// codes 0 and 3 both leave it at 1.
								switch ((ReadBuff[0] & 0b00001100) >> 2) {
									case 0:
										supplyfactor = 1;
										break;
									case 1:
										supplyfactor = 2;
										break;
									case 2:
										supplyfactor = 4;
										break;
									case 3:
										supplyfactor = 1;
										break;
								}

								// Each reading is converted to text here on the polling thread,
								// and SetTextBoxt receives only the finished string.
								SetTextBoxt(txt_temp, msaManager.TemperatureMeasurement(14, 2).ToString());
								SetTextBoxt(txt_supply3_3, msaManager.SupplyVoltageMeasurements(16, false).ToString("0.##"));
								SetTextBoxt(txt_TECsupplyCurr1, msaManager.TECSuplyCurrent1(isAux1TEC).ToString());
								SetTextBoxt(txt_TECsupplyCurr2, msaManager.TECSuplyCurrent2(isAux2TEC).ToString());
								// This laser-temperature box is filled by the voltage reader at
								// 22, with isAux3Laser deciding how that value is read.
								SetTextBoxt(txt_LaserTemp, msaManager.SupplyVoltageMeasurements(22, isAux3Laser).ToString());

								// Labels are switched to match the three bits decoded above. The
								// null-conditional skips this update when Dispatcher is null.
								Dispatcher?.Invoke(delegate {
									label87_Copy94.Content = isAux1TEC ? "AUX1(TEC current)" : "AUX1(Custom)";
									label87_Copy95.Content = isAux2TEC ? "AUX2(TEC current)" : "AUX2(Laser Temp)";
									label87_Copy97.Content = isAux3Laser ? "AUX3(Laser Temp)" : "AUX3(Vcc 2)";
								});

								// Four bytes from 8 to 11: byte 0 feeds only one indicator, and
								// bytes 1 to 3 each supply eight flags.
								ReadBuff = new byte[4];
								msaManager.ReadI2c(8, ref ReadBuff);

								// FlagAsserted turns one bit into one indicator; the bit order per
								// byte runs from BIT7 down to BIT0 in every group below.
								FlagAsserted(ref elps_initCompl, msaManager.IsBitSet(ReadBuff[0], BITS.BIT0));

								// In byte 1 the high nibble feeds the VCC flags and the low nibble
								// the temperature flags, in the order low warning, high warning,
								// low alarm, high alarm.
								FlagAsserted(ref elps_vccLW, msaManager.IsBitSet(ReadBuff[1], BITS.BIT7));
								FlagAsserted(ref elps_vccHW, msaManager.IsBitSet(ReadBuff[1], BITS.BIT6));
								FlagAsserted(ref elps_vccLA, msaManager.IsBitSet(ReadBuff[1], BITS.BIT5));
								FlagAsserted(ref elps_vccHA, msaManager.IsBitSet(ReadBuff[1], BITS.BIT4));
								FlagAsserted(ref elps_tempLW, msaManager.IsBitSet(ReadBuff[1], BITS.BIT3));
								FlagAsserted(ref elps_tempHW, msaManager.IsBitSet(ReadBuff[1], BITS.BIT2));
								FlagAsserted(ref elps_tempLA, msaManager.IsBitSet(ReadBuff[1], BITS.BIT1));
								FlagAsserted(ref elps_tempHA, msaManager.IsBitSet(ReadBuff[1], BITS.BIT0));

								// Byte 2 packs AUX2 flags in the high nibble and AUX1 in the low
								// nibble, using the same LW, HW, LA, HA order as byte 1.
								FlagAsserted(ref elps_AUX_LW2, msaManager.IsBitSet(ReadBuff[2], BITS.BIT7));
								FlagAsserted(ref elps_AUX_HW2, msaManager.IsBitSet(ReadBuff[2], BITS.BIT6));
								FlagAsserted(ref elps_AUX_LA2, msaManager.IsBitSet(ReadBuff[2], BITS.BIT5));
								FlagAsserted(ref elps_AUX_HA2, msaManager.IsBitSet(ReadBuff[2], BITS.BIT4));
								FlagAsserted(ref elps_AUX_LW1, msaManager.IsBitSet(ReadBuff[2], BITS.BIT3));
								FlagAsserted(ref elps_AUX_HW1, msaManager.IsBitSet(ReadBuff[2], BITS.BIT2));
								FlagAsserted(ref elps_AUX_LA1, msaManager.IsBitSet(ReadBuff[2], BITS.BIT1));
								FlagAsserted(ref elps_AUX_HA1, msaManager.IsBitSet(ReadBuff[2], BITS.BIT0));

								// Byte 3 packs vendor flags high and AUX3 flags low.
								FlagAsserted(ref elps_vendorLW, msaManager.IsBitSet(ReadBuff[3], BITS.BIT7));
								FlagAsserted(ref elps_vendorHW, msaManager.IsBitSet(ReadBuff[3], BITS.BIT6));
								FlagAsserted(ref elps_vendorLA, msaManager.IsBitSet(ReadBuff[3], BITS.BIT5));
								FlagAsserted(ref elps_vendorHA, msaManager.IsBitSet(ReadBuff[3], BITS.BIT4));
								FlagAsserted(ref elps_AUX_LW3, msaManager.IsBitSet(ReadBuff[3], BITS.BIT3));
								FlagAsserted(ref elps_AUX_HW3, msaManager.IsBitSet(ReadBuff[3], BITS.BIT2));
								FlagAsserted(ref elps_AUX_LA3, msaManager.IsBitSet(ReadBuff[3], BITS.BIT1));
								FlagAsserted(ref elps_AUX_HA3, msaManager.IsBitSet(ReadBuff[3], BITS.BIT0));

								// DeviceIds 2 and 7 use a separate set of boxes in the else
								// branch. Every other ID shows VCC, and only IDs 0 and 5 add the
								// extra supply readings.
								if (msaManager.DeviceId != 2 && msaManager.DeviceId != 7) {

									SetTextBoxt(val_VCC, msaManager.Get_VCC().ToString("0.##"));
									// VCC1, TX and RX supply values are shown for IDs 0 and 5
									// only, all with "0.##" formatting, for example 3.2987 becomes
									// "3.3".
									if (msaManager.DeviceId == 0 || msaManager.DeviceId == 5) {
										SetTextBoxt(val_VCC_1, msaManager.Get_VCC1().ToString("0.##"));
										SetTextBoxt(val_VCC_TX, msaManager.Get_VCCTX().ToString("0.##"));
										SetTextBoxt(val_VCC_RX, msaManager.Get_VCCRX().ToString("0.##"));
										// DeviceId 0 shows the current sensor values without
										// scaling and appends "A".
										if (msaManager.DeviceId == 0) {

											SetTextBoxt(tb_current62, msaManager.GetCurrent_sens(0).ToString("0.##") + "A");
											SetTextBoxt(tb_currenttx62, msaManager.GetCurrent_sens(2).ToString("0.##") + "A");
											SetTextBoxt(tb_currentrx62, msaManager.GetCurrent_sens(3).ToString("0.##") + "A");
										}
										// DeviceId 5 multiplies by 10^-3 before appending "A", for
										// example a raw 1500 becomes 1.5 and is shown as "1.5A";
										// it also fills two temperature boxes.
										if (msaManager.DeviceId == 5) {

											// Sensor indices 0, 2 and 3 feed total, TX and RX
											// current; index 1 is not read on this path.
											SetTextBoxt(tb_current62, (msaManager.GetCurrent_sens(0) * Math.Pow(10, -3)).ToString("0.##") + "A");
											SetTextBoxt(tb_currenttx62, (msaManager.GetCurrent_sens(2) * Math.Pow(10, -3)).ToString("0.##") + "A");
											SetTextBoxt(tb_currentrx62, (msaManager.GetCurrent_sens(3) * Math.Pow(10, -3)).ToString("0.##") + "A");
											SetTextBoxt(tb_temp1_62TR, msaManager.Get_temperature(0).ToString("0.##"));
											SetTextBoxt(tb_temp2_62TR, msaManager.Get_temperature(1).ToString("0.##"));
										}
									}
								}
								else {
									// DeviceIds 2 and 7 show one supply, one current scaled by
									// 10^-3 and two temperatures in their own set of boxes.
									SetTextBoxt(tb_VccTR, msaManager.Get_VCC().ToString("0.##"));
									SetTextBoxt(tb_current, (msaManager.GetCurrent_sens(0) * Math.Pow(10, -3)).ToString("0.##") + "A");
									SetTextBoxt(tb_tempSense1, msaManager.Get_temperature(0).ToString("0.##"));
									SetTextBoxt(tb_tempSense2, msaManager.Get_temperature(1).ToString("0.##"));
								}

								// Repeats the write to 127 with 17 before the lane-status reads,
								// as is done again before the reads at 142, at 150 and before the
								// power values.
								msaManager.I2CWrite(127, 17);
								ReadBuff = new byte[2];
								// Two bytes at 132 and 133, with each bit mapped to one of eight
								// lanes, bit n to lane n.
								msaManager.ReadI2c(132, ref ReadBuff);

								// Byte 0 feeds the eight RX status indicators, bit 7 down to bit
								// 0.
								FlagAsserted(ref elps_rxSts7, msaManager.IsBitSet(ReadBuff[0], BITS.BIT7));
								FlagAsserted(ref elps_rxSts6, msaManager.IsBitSet(ReadBuff[0], BITS.BIT6));
								FlagAsserted(ref elps_rxSts5, msaManager.IsBitSet(ReadBuff[0], BITS.BIT5));
								FlagAsserted(ref elps_rxSts4, msaManager.IsBitSet(ReadBuff[0], BITS.BIT4));
								FlagAsserted(ref elps_rxSts3, msaManager.IsBitSet(ReadBuff[0], BITS.BIT3));
								FlagAsserted(ref elps_rxSts2, msaManager.IsBitSet(ReadBuff[0], BITS.BIT2));
								FlagAsserted(ref elps_rxSts1, msaManager.IsBitSet(ReadBuff[0], BITS.BIT1));
								FlagAsserted(ref elps_rxSts0, msaManager.IsBitSet(ReadBuff[0], BITS.BIT0));

								// Byte 1 feeds the eight TX status indicators the same way.
								FlagAsserted(ref elps_txSts7, msaManager.IsBitSet(ReadBuff[1], BITS.BIT7));
								FlagAsserted(ref elps_txSts6, msaManager.IsBitSet(ReadBuff[1], BITS.BIT6));
								FlagAsserted(ref elps_txSts5, msaManager.IsBitSet(ReadBuff[1], BITS.BIT5));
								FlagAsserted(ref elps_txSts4, msaManager.IsBitSet(ReadBuff[1], BITS.BIT4));
								FlagAsserted(ref elps_txSts3, msaManager.IsBitSet(ReadBuff[1], BITS.BIT3));
								FlagAsserted(ref elps_txSts2, msaManager.IsBitSet(ReadBuff[1], BITS.BIT2));
								FlagAsserted(ref elps_txSts1, msaManager.IsBitSet(ReadBuff[1], BITS.BIT1));
								FlagAsserted(ref elps_txSts0, msaManager.IsBitSet(ReadBuff[1], BITS.BIT0));

								// Eight bytes from 134 to 141, directly following the two just
								// read; the groups below pick the bytes they need by index.
								ReadBuff = new byte[8];
								msaManager.ReadI2c(134, ref ReadBuff);

								// Each byte below becomes one group of eight per-lane indicators,
								// bit n driving lane n; byte 0 here drives the sttch group.
								FlagAsserted(ref elps_sttch7, msaManager.IsBitSet(ReadBuff[0], BITS.BIT7));
								FlagAsserted(ref elps_sttch6, msaManager.IsBitSet(ReadBuff[0], BITS.BIT6));
								FlagAsserted(ref elps_sttch5, msaManager.IsBitSet(ReadBuff[0], BITS.BIT5));
								FlagAsserted(ref elps_sttch4, msaManager.IsBitSet(ReadBuff[0], BITS.BIT4));
								FlagAsserted(ref elps_sttch3, msaManager.IsBitSet(ReadBuff[0], BITS.BIT3));
								FlagAsserted(ref elps_sttch2, msaManager.IsBitSet(ReadBuff[0], BITS.BIT2));
								FlagAsserted(ref elps_sttch1, msaManager.IsBitSet(ReadBuff[0], BITS.BIT1));
								FlagAsserted(ref elps_sttch0, msaManager.IsBitSet(ReadBuff[0], BITS.BIT0));

								FlagAsserted(ref elps_txFault7, msaManager.IsBitSet(ReadBuff[1], BITS.BIT7));
								FlagAsserted(ref elps_txFault6, msaManager.IsBitSet(ReadBuff[1], BITS.BIT6));
								FlagAsserted(ref elps_txFault5, msaManager.IsBitSet(ReadBuff[1], BITS.BIT5));
								FlagAsserted(ref elps_txFault4, msaManager.IsBitSet(ReadBuff[1], BITS.BIT4));
								FlagAsserted(ref elps_txFault3, msaManager.IsBitSet(ReadBuff[1], BITS.BIT3));
								FlagAsserted(ref elps_txFault2, msaManager.IsBitSet(ReadBuff[1], BITS.BIT2));
								FlagAsserted(ref elps_txFault1, msaManager.IsBitSet(ReadBuff[1], BITS.BIT1));
								FlagAsserted(ref elps_txFault0, msaManager.IsBitSet(ReadBuff[1], BITS.BIT0));

								FlagAsserted(ref elps_txLOS7, msaManager.IsBitSet(ReadBuff[2], BITS.BIT7));
								FlagAsserted(ref elps_txLOS6, msaManager.IsBitSet(ReadBuff[2], BITS.BIT6));
								FlagAsserted(ref elps_txLOS5, msaManager.IsBitSet(ReadBuff[2], BITS.BIT5));
								FlagAsserted(ref elps_txLOS4, msaManager.IsBitSet(ReadBuff[2], BITS.BIT4));
								FlagAsserted(ref elps_txLOS3, msaManager.IsBitSet(ReadBuff[2], BITS.BIT3));
								FlagAsserted(ref elps_txLOS2, msaManager.IsBitSet(ReadBuff[2], BITS.BIT2));
								FlagAsserted(ref elps_txLOS1, msaManager.IsBitSet(ReadBuff[2], BITS.BIT1));
								FlagAsserted(ref elps_txLOS0, msaManager.IsBitSet(ReadBuff[2], BITS.BIT0));

								FlagAsserted(ref elps_txLOL7, msaManager.IsBitSet(ReadBuff[3], BITS.BIT7));
								FlagAsserted(ref elps_txLOL6, msaManager.IsBitSet(ReadBuff[3], BITS.BIT6));
								FlagAsserted(ref elps_txLOL5, msaManager.IsBitSet(ReadBuff[3], BITS.BIT5));
								FlagAsserted(ref elps_txLOL4, msaManager.IsBitSet(ReadBuff[3], BITS.BIT4));
								FlagAsserted(ref elps_txLOL3, msaManager.IsBitSet(ReadBuff[3], BITS.BIT3));
								FlagAsserted(ref elps_txLOL2, msaManager.IsBitSet(ReadBuff[3], BITS.BIT2));
								FlagAsserted(ref elps_txLOL1, msaManager.IsBitSet(ReadBuff[3], BITS.BIT1));
								FlagAsserted(ref elps_txLOL0, msaManager.IsBitSet(ReadBuff[3], BITS.BIT0));

								// Bytes 5, 6 and 7 carry the TX power high alarm, low alarm and
								// high warning groups.
								FlagAsserted(ref elps_txpwrHA7, msaManager.IsBitSet(ReadBuff[5], BITS.BIT7));
								FlagAsserted(ref elps_txpwrHA6, msaManager.IsBitSet(ReadBuff[5], BITS.BIT6));
								FlagAsserted(ref elps_txpwrHA5, msaManager.IsBitSet(ReadBuff[5], BITS.BIT5));
								FlagAsserted(ref elps_txpwrHA4, msaManager.IsBitSet(ReadBuff[5], BITS.BIT4));
								FlagAsserted(ref elps_txpwrHA3, msaManager.IsBitSet(ReadBuff[5], BITS.BIT3));
								FlagAsserted(ref elps_txpwrHA2, msaManager.IsBitSet(ReadBuff[5], BITS.BIT2));
								FlagAsserted(ref elps_txpwrHA1, msaManager.IsBitSet(ReadBuff[5], BITS.BIT1));
								FlagAsserted(ref elps_txpwrHA0, msaManager.IsBitSet(ReadBuff[5], BITS.BIT0));

								FlagAsserted(ref elps_txpwrLA7, msaManager.IsBitSet(ReadBuff[6], BITS.BIT7));
								FlagAsserted(ref elps_txpwrLA6, msaManager.IsBitSet(ReadBuff[6], BITS.BIT6));
								FlagAsserted(ref elps_txpwrLA5, msaManager.IsBitSet(ReadBuff[6], BITS.BIT5));
								FlagAsserted(ref elps_txpwrLA4, msaManager.IsBitSet(ReadBuff[6], BITS.BIT4));
								FlagAsserted(ref elps_txpwrLA3, msaManager.IsBitSet(ReadBuff[6], BITS.BIT3));
								FlagAsserted(ref elps_txpwrLA2, msaManager.IsBitSet(ReadBuff[6], BITS.BIT2));
								FlagAsserted(ref elps_txpwrLA1, msaManager.IsBitSet(ReadBuff[6], BITS.BIT1));
								FlagAsserted(ref elps_txpwrLA0, msaManager.IsBitSet(ReadBuff[6], BITS.BIT0));

								FlagAsserted(ref elps_txpwrHW7, msaManager.IsBitSet(ReadBuff[7], BITS.BIT7));
								FlagAsserted(ref elps_txpwrHW6, msaManager.IsBitSet(ReadBuff[7], BITS.BIT6));
								FlagAsserted(ref elps_txpwrHW5, msaManager.IsBitSet(ReadBuff[7], BITS.BIT5));
								FlagAsserted(ref elps_txpwrHW4, msaManager.IsBitSet(ReadBuff[7], BITS.BIT4));
								FlagAsserted(ref elps_txpwrHW3, msaManager.IsBitSet(ReadBuff[7], BITS.BIT3));
								FlagAsserted(ref elps_txpwrHW2, msaManager.IsBitSet(ReadBuff[7], BITS.BIT2));
								FlagAsserted(ref elps_txpwrHW1, msaManager.IsBitSet(ReadBuff[7], BITS.BIT1));
								FlagAsserted(ref elps_txpwrHW0, msaManager.IsBitSet(ReadBuff[7], BITS.BIT0));

								// Rewrites 127 before continuing at 142, so this read does not
								// depend on the state left by the previous block.
								msaManager.I2CWrite(127, 17);
								ReadBuff = new byte[8];
								// Eight more bytes, 142 to 149, directly following the previous
								// read and ending with the RX power high alarm flags.
								msaManager.ReadI2c(142, ref ReadBuff);

								// Byte 0 finishes the TX power set with low warning; bytes 1 to 4
								// carry the TX bias HA, LA, HW and LW groups.
								FlagAsserted(ref elps_txpwrLW7, msaManager.IsBitSet(ReadBuff[0], BITS.BIT7));
								FlagAsserted(ref elps_txpwrLW6, msaManager.IsBitSet(ReadBuff[0], BITS.BIT6));
								FlagAsserted(ref elps_txpwrLW5, msaManager.IsBitSet(ReadBuff[0], BITS.BIT5));
								FlagAsserted(ref elps_txpwrLW4, msaManager.IsBitSet(ReadBuff[0], BITS.BIT4));
								FlagAsserted(ref elps_txpwrLW3, msaManager.IsBitSet(ReadBuff[0], BITS.BIT3));
								FlagAsserted(ref elps_txpwrLW2, msaManager.IsBitSet(ReadBuff[0], BITS.BIT2));
								FlagAsserted(ref elps_txpwrLW1, msaManager.IsBitSet(ReadBuff[0], BITS.BIT1));
								FlagAsserted(ref elps_txpwrLW0, msaManager.IsBitSet(ReadBuff[0], BITS.BIT0));

								FlagAsserted(ref elps_txBHA7, msaManager.IsBitSet(ReadBuff[1], BITS.BIT7));
								FlagAsserted(ref elps_txBHA6, msaManager.IsBitSet(ReadBuff[1], BITS.BIT6));
								FlagAsserted(ref elps_txBHA5, msaManager.IsBitSet(ReadBuff[1], BITS.BIT5));
								FlagAsserted(ref elps_txBHA4, msaManager.IsBitSet(ReadBuff[1], BITS.BIT4));
								FlagAsserted(ref elps_txBHA3, msaManager.IsBitSet(ReadBuff[1], BITS.BIT3));
								FlagAsserted(ref elps_txBHA2, msaManager.IsBitSet(ReadBuff[1], BITS.BIT2));
								FlagAsserted(ref elps_txBHA1, msaManager.IsBitSet(ReadBuff[1], BITS.BIT1));
								FlagAsserted(ref elps_txBHA0, msaManager.IsBitSet(ReadBuff[1], BITS.BIT0));

								FlagAsserted(ref elps_txBLA7, msaManager.IsBitSet(ReadBuff[2], BITS.BIT7));
								FlagAsserted(ref elps_txBLA6, msaManager.IsBitSet(ReadBuff[2], BITS.BIT6));
								FlagAsserted(ref elps_txBLA5, msaManager.IsBitSet(ReadBuff[2], BITS.BIT5));
								FlagAsserted(ref elps_txBLA4, msaManager.IsBitSet(ReadBuff[2], BITS.BIT4));
								FlagAsserted(ref elps_txBLA3, msaManager.IsBitSet(ReadBuff[2], BITS.BIT3));
								FlagAsserted(ref elps_txBLA2, msaManager.IsBitSet(ReadBuff[2], BITS.BIT2));
								FlagAsserted(ref elps_txBLA1, msaManager.IsBitSet(ReadBuff[2], BITS.BIT1));
								FlagAsserted(ref elps_txBLA0, msaManager.IsBitSet(ReadBuff[2], BITS.BIT0));

								FlagAsserted(ref elps_txBHW7, msaManager.IsBitSet(ReadBuff[3], BITS.BIT7));
								FlagAsserted(ref elps_txBHW6, msaManager.IsBitSet(ReadBuff[3], BITS.BIT6));
								FlagAsserted(ref elps_txBHW5, msaManager.IsBitSet(ReadBuff[3], BITS.BIT5));
								FlagAsserted(ref elps_txBHW4, msaManager.IsBitSet(ReadBuff[3], BITS.BIT4));
								FlagAsserted(ref elps_txBHW3, msaManager.IsBitSet(ReadBuff[3], BITS.BIT3));
								FlagAsserted(ref elps_txBHW2, msaManager.IsBitSet(ReadBuff[3], BITS.BIT2));
								FlagAsserted(ref elps_txBHW1, msaManager.IsBitSet(ReadBuff[3], BITS.BIT1));
								FlagAsserted(ref elps_txBHW0, msaManager.IsBitSet(ReadBuff[3], BITS.BIT0));

								FlagAsserted(ref elps_txBLW7, msaManager.IsBitSet(ReadBuff[4], BITS.BIT7));
								FlagAsserted(ref elps_txBLW6, msaManager.IsBitSet(ReadBuff[4], BITS.BIT6));
								FlagAsserted(ref elps_txBLW5, msaManager.IsBitSet(ReadBuff[4], BITS.BIT5));
								FlagAsserted(ref elps_txBLW4, msaManager.IsBitSet(ReadBuff[4], BITS.BIT4));
								FlagAsserted(ref elps_txBLW3, msaManager.IsBitSet(ReadBuff[4], BITS.BIT3));
								FlagAsserted(ref elps_txBLW2, msaManager.IsBitSet(ReadBuff[4], BITS.BIT2));
								FlagAsserted(ref elps_txBLW1, msaManager.IsBitSet(ReadBuff[4], BITS.BIT1));
								FlagAsserted(ref elps_txBLW0, msaManager.IsBitSet(ReadBuff[4], BITS.BIT0));

								// Bytes 5 and 6 carry RX LOS and RX LOL per lane, and byte 7
								// starts the RX power flags with high alarm.
								FlagAsserted(ref elps_rxLOS7, msaManager.IsBitSet(ReadBuff[5], BITS.BIT7));
								FlagAsserted(ref elps_rxLOS6, msaManager.IsBitSet(ReadBuff[5], BITS.BIT6));
								FlagAsserted(ref elps_rxLOS5, msaManager.IsBitSet(ReadBuff[5], BITS.BIT5));
								FlagAsserted(ref elps_rxLOS4, msaManager.IsBitSet(ReadBuff[5], BITS.BIT4));
								FlagAsserted(ref elps_rxLOS3, msaManager.IsBitSet(ReadBuff[5], BITS.BIT3));
								FlagAsserted(ref elps_rxLOS2, msaManager.IsBitSet(ReadBuff[5], BITS.BIT2));
								FlagAsserted(ref elps_rxLOS1, msaManager.IsBitSet(ReadBuff[5], BITS.BIT1));
								FlagAsserted(ref elps_rxLOS0, msaManager.IsBitSet(ReadBuff[5], BITS.BIT0));

								FlagAsserted(ref elps_rxLOL7, msaManager.IsBitSet(ReadBuff[6], BITS.BIT7));
								FlagAsserted(ref elps_rxLOL6, msaManager.IsBitSet(ReadBuff[6], BITS.BIT6));
								FlagAsserted(ref elps_rxLOL5, msaManager.IsBitSet(ReadBuff[6], BITS.BIT5));
								FlagAsserted(ref elps_rxLOL4, msaManager.IsBitSet(ReadBuff[6], BITS.BIT4));
								FlagAsserted(ref elps_rxLOL3, msaManager.IsBitSet(ReadBuff[6], BITS.BIT3));
								FlagAsserted(ref elps_rxLOL2, msaManager.IsBitSet(ReadBuff[6], BITS.BIT2));
								FlagAsserted(ref elps_rxLOL1, msaManager.IsBitSet(ReadBuff[6], BITS.BIT1));
								FlagAsserted(ref elps_rxLOL0, msaManager.IsBitSet(ReadBuff[6], BITS.BIT0));

								FlagAsserted(ref elps_rxpwrHA7, msaManager.IsBitSet(ReadBuff[7], BITS.BIT7));
								FlagAsserted(ref elps_rxpwrHA6, msaManager.IsBitSet(ReadBuff[7], BITS.BIT6));
								FlagAsserted(ref elps_rxpwrHA5, msaManager.IsBitSet(ReadBuff[7], BITS.BIT5));
								FlagAsserted(ref elps_rxpwrHA4, msaManager.IsBitSet(ReadBuff[7], BITS.BIT4));
								FlagAsserted(ref elps_rxpwrHA3, msaManager.IsBitSet(ReadBuff[7], BITS.BIT3));
								FlagAsserted(ref elps_rxpwrHA2, msaManager.IsBitSet(ReadBuff[7], BITS.BIT2));
								FlagAsserted(ref elps_rxpwrHA1, msaManager.IsBitSet(ReadBuff[7], BITS.BIT1));
								FlagAsserted(ref elps_rxpwrHA0, msaManager.IsBitSet(ReadBuff[7], BITS.BIT0));

								// Last flag block: three bytes from 150 to 152, directly after the
								// eight read from 142.
								msaManager.I2CWrite(127, 17);
								ReadBuff = new byte[3];
								// Completes the RX power flags in the order low alarm, high
								// warning, low warning.
								msaManager.ReadI2c(150, ref ReadBuff);

								// Byte 0 drives RX power low alarm for lanes 7 down to 0.
								FlagAsserted(ref elps_rxpwrLA7, msaManager.IsBitSet(ReadBuff[0], BITS.BIT7));
								FlagAsserted(ref elps_rxpwrLA6, msaManager.IsBitSet(ReadBuff[0], BITS.BIT6));
								FlagAsserted(ref elps_rxpwrLA5, msaManager.IsBitSet(ReadBuff[0], BITS.BIT5));
								FlagAsserted(ref elps_rxpwrLA4, msaManager.IsBitSet(ReadBuff[0], BITS.BIT4));
								FlagAsserted(ref elps_rxpwrLA3, msaManager.IsBitSet(ReadBuff[0], BITS.BIT3));
								FlagAsserted(ref elps_rxpwrLA2, msaManager.IsBitSet(ReadBuff[0], BITS.BIT2));
								FlagAsserted(ref elps_rxpwrLA1, msaManager.IsBitSet(ReadBuff[0], BITS.BIT1));
								FlagAsserted(ref elps_rxpwrLA0, msaManager.IsBitSet(ReadBuff[0], BITS.BIT0));

								FlagAsserted(ref elps_rxpwrHW7, msaManager.IsBitSet(ReadBuff[1], BITS.BIT7));
								FlagAsserted(ref elps_rxpwrHW6, msaManager.IsBitSet(ReadBuff[1], BITS.BIT6));
								FlagAsserted(ref elps_rxpwrHW5, msaManager.IsBitSet(ReadBuff[1], BITS.BIT5));
								FlagAsserted(ref elps_rxpwrHW4, msaManager.IsBitSet(ReadBuff[1], BITS.BIT4));
								FlagAsserted(ref elps_rxpwrHW3, msaManager.IsBitSet(ReadBuff[1], BITS.BIT3));
								FlagAsserted(ref elps_rxpwrHW2, msaManager.IsBitSet(ReadBuff[1], BITS.BIT2));
								FlagAsserted(ref elps_rxpwrHW1, msaManager.IsBitSet(ReadBuff[1], BITS.BIT1));
								FlagAsserted(ref elps_rxpwrHW0, msaManager.IsBitSet(ReadBuff[1], BITS.BIT0));

								FlagAsserted(ref elps_rxpwrLW7, msaManager.IsBitSet(ReadBuff[2], BITS.BIT7));
								FlagAsserted(ref elps_rxpwrLW6, msaManager.IsBitSet(ReadBuff[2], BITS.BIT6));
								FlagAsserted(ref elps_rxpwrLW5, msaManager.IsBitSet(ReadBuff[2], BITS.BIT5));
								FlagAsserted(ref elps_rxpwrLW4, msaManager.IsBitSet(ReadBuff[2], BITS.BIT4));
								FlagAsserted(ref elps_rxpwrLW3, msaManager.IsBitSet(ReadBuff[2], BITS.BIT3));
								FlagAsserted(ref elps_rxpwrLW2, msaManager.IsBitSet(ReadBuff[2], BITS.BIT2));
								FlagAsserted(ref elps_rxpwrLW1, msaManager.IsBitSet(ReadBuff[2], BITS.BIT1));
								FlagAsserted(ref elps_rxpwrLW0, msaManager.IsBitSet(ReadBuff[2], BITS.BIT0));

								// This write precedes the 2-byte ReadXBuffer reads below, which
								// take each lane's value from the address passed in rather than
								// from ReadBuff.
								msaManager.I2CWrite(127, 17);

								// is_mw chooses the unit: milliwatts as raw / 10000, or dBm in the
								// else branch as 10 * log10 of that same milliwatt value.
								if (is_mw) {
									SetTextBoxt(txt_txpwr0, ((double)msaManager.ReadXBuffer(154, 2) / 10000).ToString());
									SetTextBoxt(txt_txpwr1, ((double)msaManager.ReadXBuffer(156, 2) / 10000).ToString());
									SetTextBoxt(txt_txpwr2, ((double)msaManager.ReadXBuffer(158, 2) / 10000).ToString());
									SetTextBoxt(txt_txpwr3, ((double)msaManager.ReadXBuffer(160, 2) / 10000).ToString());
									SetTextBoxt(txt_txpwr4, ((double)msaManager.ReadXBuffer(162, 2) / 10000).ToString());
									SetTextBoxt(txt_txpwr5, ((double)msaManager.ReadXBuffer(164, 2) / 10000).ToString());
									SetTextBoxt(txt_txpwr6, ((double)msaManager.ReadXBuffer(166, 2) / 10000).ToString());
									SetTextBoxt(txt_txpwr7, ((double)msaManager.ReadXBuffer(168, 2) / 10000).ToString());

									// RX power for eight lanes sits at 186 to 200, two bytes per
									// lane and laid out just like TX at 154 to 168.
									SetTextBoxt(txt_rxpwr0, ((double)msaManager.ReadXBuffer(186, 2) / 10000).ToString());
									SetTextBoxt(txt_rxpwr1, ((double)msaManager.ReadXBuffer(188, 2) / 10000).ToString());
									SetTextBoxt(txt_rxpwr2, ((double)msaManager.ReadXBuffer(190, 2) / 10000).ToString());
									SetTextBoxt(txt_rxpwr3, ((double)msaManager.ReadXBuffer(192, 2) / 10000).ToString());
									SetTextBoxt(txt_rxpwr4, ((double)msaManager.ReadXBuffer(194, 2) / 10000).ToString());
									SetTextBoxt(txt_rxpwr5, ((double)msaManager.ReadXBuffer(196, 2) / 10000).ToString());
									SetTextBoxt(txt_rxpwr6, ((double)msaManager.ReadXBuffer(198, 2) / 10000).ToString());
									SetTextBoxt(txt_rxpwr7, ((double)msaManager.ReadXBuffer(200, 2) / 10000).ToString());
								}
								else {
									// Examples: raw 10000 is 1 mW, giving "0.00000"; raw 5000 is
									// 0.5 mW, giving -3.01030. A raw 0 makes Log10 return negative
									// infinity, which is what gets formatted and shown.
									SetTextBoxt(txt_txpwr0, (10 * Math.Log10(((double)msaManager.ReadXBuffer(154, 2) / 10000))).ToString("F5"));
									SetTextBoxt(txt_txpwr1, (10 * Math.Log10(((double)msaManager.ReadXBuffer(156, 2) / 10000))).ToString("F5"));
									SetTextBoxt(txt_txpwr2, (10 * Math.Log10(((double)msaManager.ReadXBuffer(158, 2) / 10000))).ToString("F5"));
									SetTextBoxt(txt_txpwr3, (10 * Math.Log10(((double)msaManager.ReadXBuffer(160, 2) / 10000))).ToString("F5"));
									SetTextBoxt(txt_txpwr4, (10 * Math.Log10(((double)msaManager.ReadXBuffer(162, 2) / 10000))).ToString("F5"));
									SetTextBoxt(txt_txpwr5, (10 * Math.Log10(((double)msaManager.ReadXBuffer(164, 2) / 10000))).ToString("F5"));
									SetTextBoxt(txt_txpwr6, (10 * Math.Log10(((double)msaManager.ReadXBuffer(166, 2) / 10000))).ToString("F5"));
									SetTextBoxt(txt_txpwr7, (10 * Math.Log10(((double)msaManager.ReadXBuffer(168, 2) / 10000))).ToString("F5"));

									SetTextBoxt(txt_rxpwr0, (10 * Math.Log10(((double)msaManager.ReadXBuffer(186, 2) / 10000))).ToString("F5"));
									SetTextBoxt(txt_rxpwr1, (10 * Math.Log10(((double)msaManager.ReadXBuffer(188, 2) / 10000))).ToString("F5"));
									SetTextBoxt(txt_rxpwr2, (10 * Math.Log10(((double)msaManager.ReadXBuffer(190, 2) / 10000))).ToString("F5"));
									SetTextBoxt(txt_rxpwr3, (10 * Math.Log10(((double)msaManager.ReadXBuffer(192, 2) / 10000))).ToString("F5"));
									SetTextBoxt(txt_rxpwr4, (10 * Math.Log10(((double)msaManager.ReadXBuffer(194, 2) / 10000))).ToString("F5"));
									SetTextBoxt(txt_rxpwr5, (10 * Math.Log10(((double)msaManager.ReadXBuffer(196, 2) / 10000))).ToString("F5"));
									SetTextBoxt(txt_rxpwr6, (10 * Math.Log10(((double)msaManager.ReadXBuffer(198, 2) / 10000))).ToString("F5"));
									SetTextBoxt(txt_rxpwr7, (10 * Math.Log10(((double)msaManager.ReadXBuffer(200, 2) / 10000))).ToString("F5"));
								}

								// Bias for eight lanes at 170 to 184 is raw * 0.002 *
								// supplyfactor; for example raw 1000 with factor 4 from the decode
								// above gives 8.
								SetTextBoxt(txt_txB0, ((double)msaManager.ReadXBuffer(170, 2) * 0.002 * supplyfactor).ToString());
								SetTextBoxt(txt_txB1, ((double)msaManager.ReadXBuffer(172, 2) * 0.002 * supplyfactor).ToString());
								SetTextBoxt(txt_txB2, ((double)msaManager.ReadXBuffer(174, 2) * 0.002 * supplyfactor).ToString());
								SetTextBoxt(txt_txB3, ((double)msaManager.ReadXBuffer(176, 2) * 0.002 * supplyfactor).ToString());
								SetTextBoxt(txt_txB4, ((double)msaManager.ReadXBuffer(178, 2) * 0.002 * supplyfactor).ToString());
								SetTextBoxt(txt_txB5, ((double)msaManager.ReadXBuffer(180, 2) * 0.002 * supplyfactor).ToString());
								SetTextBoxt(txt_txB6, ((double)msaManager.ReadXBuffer(182, 2) * 0.002 * supplyfactor).ToString());
								SetTextBoxt(txt_txB7, ((double)msaManager.ReadXBuffer(184, 2) * 0.002 * supplyfactor).ToString());
							}
						}
					}
				}
			}
		}
	}
}
