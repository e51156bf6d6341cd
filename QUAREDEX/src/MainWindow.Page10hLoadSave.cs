/*
 * Event handlers for the main window that read and write module memory over I2C, pausing the
 * background monitor around each hardware access and resuming it afterwards. Most handlers first
 * write a page number to address 0x7F, then read or write addresses that refer to that page. A
 * 256-row table, msaTable2, is filled from pages 16 and 17 or from a CSV file, can be written back
 * to those pages or saved as CSV, and a copy of it is bound to msaGrid2 for display. Other
 * handlers set supply voltage and noise injection, per-lane slider values, power level and a
 * control bit, refresh checksums and flag indicators, and toggle the monitor. Fields such as
 * ReadBuff, intval, sr, fGrid and sGrid are shared across handlers and overwritten by each use.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Data.OleDb;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Resources;
using System.Windows.Threading;
using System.Globalization;

using System.Windows.Forms;

using Microsoft.Win32;

using System.IO;

namespace QUAREDEX {
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window  {
        
        /// <summary>
        /// Each slider name selects a lane n from 0 to 7. The handler writes code 2n+1 into the low
        /// nibble of register 145+n, keeping that register's upper nibble, and stores the slider
        /// value in one nibble of register 166+n/2. Even lanes use the low nibble and odd lanes the
        /// upper nibble. For example, s_post3 at value 5 puts 0x7 in the low nibble of 148 and 0x5
        /// in the upper nibble of 167, leaving 167's low nibble as lane 2 set it.
        /// </summary>
        private void s_post_PreviewMouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            try {
                Slider dg = sender as Slider;
                int tmp = 0;
                // The cast truncates the slider value, so 3.7 becomes 3.
                int x = 0; int flag = (int)dg.Value;
                PauseMonitor();
              
                // Page 16 is selected first, so every register address below refers to that page.
                msaManager.I2CWrite(0x7F, 16);

                switch (dg.Name) {
                    case "s_post0":
                    case "s_post0_sfp":
                        x = msaManager.ReadAddress(145) & 0xF0;    // get First four bit and Save it.
                        tmp = 0x01;
                        tmp = x | tmp;  //Combine old one
                        msaManager.I2CWrite(145, tmp);

                        // Even lanes replace only the low nibble of the shared register, so the
                        // odd lane's value in the upper nibble survives.
                        tmp = (msaManager.ReadAddress(166) & 0xF0) | flag;
                        msaManager.I2CWrite(166, tmp);

                        break;

                    case "s_post1":
                    case "s_post1_sfp":
                        x = msaManager.ReadAddress(146) & 0xF0;    // get First four bit and Save it.
                        tmp = 0x03;
                        tmp = x | tmp;  //Combine old one
                        msaManager.I2CWrite(146, tmp);

                        x = msaManager.ReadAddress(166);
                        // Shifting moves the value into the upper nibble, e.g. 5 becomes 0x50,
                        // while masking with 0x0F keeps the even lane's low nibble.
                        flag <<= 4;
                        tmp = (x & 0x0F) | flag;
                        msaManager.I2CWrite(166, tmp);
                        break;

                    case "s_post2":
                        x = msaManager.ReadAddress(147) & 0xF0;    // get First four bit and Save it.
                        tmp = 0x05;
                        tmp = x | tmp;  //Combine old one
                        msaManager.I2CWrite(147, tmp);

                        tmp = (msaManager.ReadAddress(167) & 0xF0) | flag;
                        msaManager.I2CWrite(167, tmp);
                        break;

                    case "s_post3":
                        x = msaManager.ReadAddress(148) & 0xF0;    // get First four bit and Save it.
                        tmp = 0x07;
                        tmp = x | tmp;  //Combine old one
                        msaManager.I2CWrite(148, tmp);

                        x = msaManager.ReadAddress(167);
                        flag <<= 4;
                        tmp = (x & 0x0F) | flag;
                        msaManager.I2CWrite(167, tmp);
                        break;

                    case "s_post4":
                        x = msaManager.ReadAddress(149) & 0xF0;    // get First four bit and Save it.
                        tmp = 0x09;
                        tmp = x | tmp;  //Combine old one
                        msaManager.I2CWrite(149, tmp);

                        tmp = (msaManager.ReadAddress(168) & 0xF0) | flag;
                        msaManager.I2CWrite(168, tmp);
                        break;

                    case "s_post5":
                        x = msaManager.ReadAddress(150) & 0xF0;    // get First four bit and Save it.
                        tmp = 0x0B;
                        tmp = x | tmp;  //Combine old one
                        msaManager.I2CWrite(150, tmp);

                        x = msaManager.ReadAddress(168);
                        flag <<= 4;
                        tmp = (x & 0x0F) | flag;
                        msaManager.I2CWrite(168, tmp);
                        break;

                    case "s_post6":
                        x = msaManager.ReadAddress(151) & 0xF0;    // get First four bit and Save it.
                        tmp = 0x0D;
                        tmp = x | tmp;  //Combine old one
                        msaManager.I2CWrite(151, tmp);

                        tmp = (msaManager.ReadAddress(169) & 0xF0) | flag;
                        msaManager.I2CWrite(169, tmp);
                        break;

                    case "s_post7":
                        x = msaManager.ReadAddress(152) & 0xF0;    // get First four bit and Save it.
                        tmp = 0x0F;
                        tmp = x | tmp;  //Combine old one
                        msaManager.I2CWrite(152, tmp);

                        x = msaManager.ReadAddress(169);
                        flag <<= 4;
                        tmp = (x & 0x0F) | flag;
                        msaManager.I2CWrite(169, tmp);
                        break;
                    // An unknown slider name makes no register change, but the page-16 select has
                    // already been written and the monitor is still resumed.
                    default:
                        break;
                }
                
            } catch (Exception) {
                ResumeMonitor();
            }
            ResumeMonitor();
        }

        /// <summary>
        /// Show opens the about box without blocking, so the main window stays usable while it is
        /// open.
        /// </summary>
        private void b_AboutUs_Click(object sender, RoutedEventArgs e) {
            AboutBox a = new AboutBox();
            a.Show();
        }


        /// <summary>
        /// Selects page 1, then reads two blocks and sets one indicator from one bit each. Buffer
        /// index k is address 151+k in the first block, so ReadBuff[4] is address 155. In the
        /// second block it is address 160+k. On any failure the monitor is resumed and the
        /// exception message is shown.
        /// </summary>
        private void b_refreshOptions_Click(object sender, RoutedEventArgs e) {
            try {
                PauseMonitor();
                msaManager.I2CWrite(0x7f, 0x01);

                // The array is sized to match the eight indexes read below; each block gets a
                // fresh array.
                ReadBuff = new byte[8];          // create array
                msaManager.ReadI2c(151, ref ReadBuff);
                FlagAsserted(ref elps_Rxpwrmeas, msaManager.IsBitSet(ReadBuff[0], BITS.BIT4));
                FlagAsserted(ref elps_RxoutAmp, msaManager.IsBitSet(ReadBuff[2], BITS.BIT7));
                FlagAsserted(ref elps_Txsqu, msaManager.IsBitSet(ReadBuff[4], BITS.BIT4));
                FlagAsserted(ref elps_Txfrsqu, msaManager.IsBitSet(ReadBuff[4], BITS.BIT3));
                FlagAsserted(ref elps_squDis, msaManager.IsBitSet(ReadBuff[4], BITS.BIT2));
                FlagAsserted(ref elps_TxDis, msaManager.IsBitSet(ReadBuff[4], BITS.BIT1));
                FlagAsserted(ref elps_TxPol, msaManager.IsBitSet(ReadBuff[4], BITS.BIT0));
                FlagAsserted(ref elps_RxSquDis, msaManager.IsBitSet(ReadBuff[5], BITS.BIT2));
                FlagAsserted(ref elps_RxDis, msaManager.IsBitSet(ReadBuff[5], BITS.BIT1));
                FlagAsserted(ref elps_Rxpol, msaManager.IsBitSet(ReadBuff[5], BITS.BIT0));
                FlagAsserted(ref elps_TxCDRLOL, msaManager.IsBitSet(ReadBuff[6], BITS.BIT2));
                FlagAsserted(ref elps_TxLOS, msaManager.IsBitSet(ReadBuff[6], BITS.BIT1));
                FlagAsserted(ref elps_TxFF, msaManager.IsBitSet(ReadBuff[6], BITS.BIT0));
                FlagAsserted(ref elps_RxCDRLOL, msaManager.IsBitSet(ReadBuff[7], BITS.BIT2));
                FlagAsserted(ref elps_RxLOS, msaManager.IsBitSet(ReadBuff[7], BITS.BIT1));

                // A second read of three bytes at offset 160 feeds the second group of
                // indicators; each group uses its own buffer indexes.
                ReadBuff = new byte[3];          // create array
                msaManager.ReadI2c(160, ref ReadBuff);
                FlagAsserted(ref elps_RxPwrMon, msaManager.IsBitSet(ReadBuff[0], BITS.BIT2));
                FlagAsserted(ref elps_TxPwrMon, msaManager.IsBitSet(ReadBuff[0], BITS.BIT1));
                FlagAsserted(ref elps_TxBias, msaManager.IsBitSet(ReadBuff[0], BITS.BIT0));
                FlagAsserted(ref elps_TxAdp, msaManager.IsBitSet(ReadBuff[1], BITS.BIT3));
                FlagAsserted(ref elps_TxEqu, msaManager.IsBitSet(ReadBuff[1], BITS.BIT2));
                FlagAsserted(ref elps_TxCDRB, msaManager.IsBitSet(ReadBuff[1], BITS.BIT1));
                FlagAsserted(ref elps_TxCDR, msaManager.IsBitSet(ReadBuff[1], BITS.BIT0));
                FlagAsserted(ref elps_Stag, msaManager.IsBitSet(ReadBuff[2], BITS.BIT5));
                FlagAsserted(ref elps_Rxcnt, msaManager.IsBitSet(ReadBuff[2], BITS.BIT2));
                FlagAsserted(ref elps_RxCDRb, msaManager.IsBitSet(ReadBuff[2], BITS.BIT1));
                FlagAsserted(ref elps_RxCDR, msaManager.IsBitSet(ReadBuff[2], BITS.BIT0));
                ResumeMonitor();
            } catch (Exception ex) {
                ResumeMonitor();
                System.Windows.MessageBox.Show(ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// The radio button's name picks the level code 0, 1 or 2 passed to SetPower. Each pair of
        /// names shares a case so both button sets act alike, and any other name changes nothing.
        /// </summary>
        private void rb_HostVcc_Click(object sender, RoutedEventArgs e) {
            try {
                System.Windows.Controls.RadioButton dg = (System.Windows.Controls.RadioButton)sender;
                PauseMonitor();
                switch (dg.Name) {
                    case "rb_315":
                    case "rb_315_sfp":
                        msaManager.SetPower(0);
                        break;

                    case "rb_33":
                    case "rb_33_sfp":
                        msaManager.SetPower(1);
                        break;

                    case "rb_345":
                    case "rb_345_sfp":
                        msaManager.SetPower(2);
                        break;
                    default:
                        break;
                }
                ResumeMonitor();
            } catch (Exception ex) {
                ResumeMonitor();
                System.Windows.MessageBox.Show(ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        /// <summary>
        /// For three regions the handler shows a checksum computed by msaManager beside the byte
        /// stored on the module. The stored bytes are read from address 222 on page 0 and address
        /// 255 on pages 1 and 2. Each pair is shown as two hex digits. On an exception the monitor
        /// is resumed without a message, and boxes already filled keep their new text.
        /// </summary>
        private void b_updateChecksum_Click(object sender, RoutedEventArgs e) {

            string str = "";

            try {
                PauseMonitor();
                intval = msaManager.store_CheckSum128_221val();
                // Only the low byte is kept, so a sum of 0x1A3 is shown as "A3".
                intval &= 0x000000FF;
                tb_CalculatedCheckSum128_222.Text = intval.ToString("X2");


               
                // Page 0 must be selected before reading address 222, because the previous page
                // select may have left another page active.
                msaManager.I2CWrite(0x7F, 0);
                ReadBuff = msaManager.I2CRead(222);
                // The stored byte goes to a hex string, back to an integer through
                // StringIntoValue, and is formatted again, so 0x0B shows as "0B".
                str = (ReadBuff[0]).ToString("X2");
                intval = msaManager.StringIntoValue(str);
                tb_StoredCheckSum128_222.Text = intval.ToString("X2");



                intval = msaManager.store_CheckSum130_254valPage01();
                intval &= 0x000000FF;
                tb_CalculatedCheckSum128_254P1.Text = intval.ToString("X2");

              
                // Page 1 is selected after its checksum is computed and before its stored byte at
                // 255 is read; page 2 follows the same order.
                msaManager.I2CWrite(0x7F, 1);
                ReadBuff = msaManager.I2CRead(255);
                str = (ReadBuff[0]).ToString("X2");
                intval = msaManager.StringIntoValue(str);
                tb_StoredCheckSum128_254P1.Text = intval.ToString("X2");

                intval = msaManager.store_CheckSum128_254valPage02();
                intval &= 0x000000FF;
                tb_CalculatedCheckSum128_254P2.Text = intval.ToString("X2");

                msaManager.I2CWrite(0x7F, 2);
                ReadBuff = msaManager.I2CRead(255);
                str = (ReadBuff[0]).ToString("X2");
                intval = msaManager.StringIntoValue(str);
                tb_StoredCheckSum128_254P2.Text = intval.ToString("X2");

                ResumeMonitor();

            } catch (Exception) {
                ResumeMonitor();
            }
        }        
        /// <summary>
        /// threadIsSleep decides the direction of the toggle. When the monitor is running it is
        /// paused and monitorIsPaused is set. Otherwise ResumeMonitorManual restarts it and the
        /// flag is cleared. The button label and the status list are rewritten to match the new
        /// state.
        /// </summary>
        private void b_StopMonitoring_Click(object sender, RoutedEventArgs e) {
            if (!threadIsSleep) {
                PauseMonitor();
                monitorIsPaused = true;
                b_StopMonitoring.Content = "Resume Monitor";
                lb_DisplayStatus.Items.Clear();                
                lb_DisplayStatus.Items.Insert(0, "Monitor is paused");
                
            } else {
                ResumeMonitorManual();
                monitorIsPaused = false;
                b_StopMonitoring.Content = "Pause Monitor";
                lb_DisplayStatus.Items.Clear();
                lb_DisplayStatus.Items.Insert(0, "Monitor is running");
            }
        }

        /// <summary>
        /// Writes the check box state to bit 0 of address 0x1F through RxTxTempVccCheckBox. No page
        /// is selected here, so the access goes to whatever page was selected last.
        /// </summary>
        private void chk_sttchn_Click(object sender, RoutedEventArgs e) {
            PauseMonitor();
            msaManager.RxTxTempVccCheckBox(0x1F, BITS.BIT0, chk_sttchn.IsChecked.Value);
            ResumeMonitor();
        }


        /// <summary>
        /// Reads pages 16 and 17 into msaTable2. Row r maps to page 16 address r+128 when r is
        /// below 128, and otherwise to page 17 address r. Both halves therefore read the upper 128
        /// addresses of their page. For example, row 40 is page 16 address 168 and row 200 is page
        /// 17 address 200.
        /// </summary>
        private void b_Refresh10h_Click(object sender, RoutedEventArgs e) {
            byte[] outputArray;
            int address = 0;

            // When not connected, the handler reports it and returns before pausing, so there is
            // nothing to resume.
            if ((msaManager != null) && (!msaManager.IsConnected())) {
                lb_DisplayStatus.Items.Clear();
                lb_DisplayStatus.Items.Add("Please Connect to the device");
                return;
            }
           
            PauseMonitor();
            
            // When App.CMISVERSION is below 5 the table is read in eight 32-byte blocks, otherwise
            // in thirty-two 8-byte blocks. The page is reselected before every block.
            if (App.CMISVERSION < 5) {
                for (int i = 0; i < 256; i += 32) {
                    if (i < 128) {
                        msaManager.I2CWrite(0x7f, 0x10);    // page 16
                        address = i + 128;
                    }
                    else {
                        msaManager.I2CWrite(0x7f, 0x11);    // page 17
                        address = i;
                    }

                    outputArray = new byte[32];
                    // I2CRead returns a new array, replacing the one just allocated. The loop
                    // below reads 32 entries from it, so at least that many bytes must come back.
                    outputArray = msaManager.I2CRead((byte)address);
                    for (int j = 0; j < 32; j++) {
                        // msa table 2 atharikanda, j, 0 is 1= hex, 2=dec, 3=ascii
                        msaTable2.Rows[i + j][1] = outputArray[j].ToString("X2");
                        // The decimal and character columns are derived by parsing the hex text
                        // just stored, so "41" gives 65 and 'A'.
                        msaTable2.Rows[i + j][2] = (int.Parse(msaTable2.Rows[i + j][1].ToString(), NumberStyles.HexNumber));
                        msaTable2.Rows[i + j][3] = Convert.ToChar(int.Parse(msaTable2.Rows[i + j][1].ToString(), NumberStyles.HexNumber));
                    }
                }
            } else {
                // Same row-to-address mapping as above, with each block eight bytes long.
                for (int i = 0; i < 256; i += 8) {     // 256/8=32
                    if (i < 128) {
                        msaManager.I2CWrite(0x7f, 0x10);    // page 16
                        address = i + 128;
                    }
                    else {
                        msaManager.I2CWrite(0x7f, 0x11);    // page 17
                        address = i;
                    }

                    outputArray = new byte[8];
                    outputArray = msaManager.I2CRead((byte)address);
                    for (int j = 0; j < 8; j++) {
                        // msa table 2 atharikanda, j, 0 is 1= hex, 2=dec, 3=ascii
                        msaTable2.Rows[i + j][1] = outputArray[j].ToString("X2");
                        msaTable2.Rows[i + j][2] = (int.Parse(msaTable2.Rows[i + j][1].ToString(), NumberStyles.HexNumber));
                        msaTable2.Rows[i + j][3] = Convert.ToChar(int.Parse(msaTable2.Rows[i + j][1].ToString(), NumberStyles.HexNumber));
                    }
                }
            }
            // A copy is bound, so the grid shows a snapshot; later changes to msaTable2 appear
            // only after another copy is assigned.
            msaGrid2.DataSource = msaTable2.Copy();
           
            ResumeMonitor();
        }


        /// <summary>
        /// Loads 256 rows from a CSV in the layout written by the save handler. The three header
        /// lines are skipped. From each line only the second field is used: its first two
        /// characters are dropped and the rest must parse as hex. For example, "5,0x3F,63,?,text"
        /// yields "3F", 63 and '?'. The address and description columns are left as they are.
        /// </summary>
        private void b_LoadMSA10h_Click(object sender, RoutedEventArgs e) {
            System.Windows.Forms.OpenFileDialog openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            openFileDialog1.Filter = "Comma Separated Values (.csv)|*.csv";
            if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.Cancel) {
                return;
            }

            // The reader is kept in the shared field sr and is closed on every path after the
            // header lines.
            sr = new StreamReader(openFileDialog1.FileName);

            string[] tmpString_array;
            int result = 0;
            System.IFormatProvider format = CultureInfo.InvariantCulture;

            PauseMonitor();
            // These three reads skip the timestamp, title and column header that the save handler
            // writes. A shorter file returns null here without throwing.
            sr.ReadLine();
            sr.ReadLine();
            sr.ReadLine();
            try {
                for (int i = 0; i < 256; i++) {
                    // A missing line makes ReadLine return null, and a missing or short field
                    // throws. Both land in the catch, which shows the same format error.
                    tmpString_array = sr.ReadLine().Split(',');
               
                    // Need to check the invalid format
                    msaTable2.Rows[i][1] = tmpString_array[1].Remove(0, 2);
                    // Parsing uses the invariant culture. On failure, rows before this one have
                    // already been replaced and keep their new values.
                    if(!(int.TryParse(msaTable2.Rows[i][1].ToString(), System.Globalization.NumberStyles.HexNumber, format, out result))){
                        System.Windows.MessageBox.Show("Invalid File format.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                        sr.Close();
                        ResumeMonitor();
                        return;
                    }
                
                    msaTable2.Rows[i][2] = (int.Parse(msaTable2.Rows[i][1].ToString(), NumberStyles.HexNumber));
                    msaTable2.Rows[i][3] = Convert.ToChar(int.Parse(msaTable2.Rows[i][1].ToString(), NumberStyles.HexNumber));
                }
            } catch (Exception) {
                System.Windows.MessageBox.Show("Invalid File format.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                sr.Close();
                ResumeMonitor();
                return;
            }
            // The grid is refreshed only after all 256 rows parse.
            msaGrid2.DataSource = msaTable2.Copy();

            if (sr != null) { sr.Close(); }
           
            ResumeMonitor();
        }

        /// <summary>
        /// Writes msaTable2 back to pages 16 and 17, using the same row-to-address mapping as the
        /// refresh handler. The handler returns before pausing when the device is not connected. It
        /// shows a wait cursor while writing, and a short sleep follows each page select and each
        /// write.
        /// </summary>
        private void b_WriteMSAtoHW10h_Click(object sender, RoutedEventArgs e) {
            
           if (!msaManager.IsConnected()) {
                lb_DisplayStatus.Items.Clear();
                lb_DisplayStatus.Items.Add("Please Connect to the device");
                return;
            }
            
            PauseMonitor();
            this.Cursor = System.Windows.Input.Cursors.Wait;
            try {
                // In sequential mode each half is parsed in full before its block write. A bad
                // cell in the first half therefore writes nothing, and a bad cell in the second
                // half leaves page 16 already written.
                if (isSequentialWrite) {
                    /** Sequential Write **/
                    msaManager.I2CWrite(0x7f, 0x10);            // write at page 16
                    System.Threading.Thread.Sleep(10);
                    byte[] data = new byte[128];
                    for (int i = 0; i < 128; i++) {
                        // Byte.Parse throws on a non-hex cell; the write stops there with a
                        // message, and the cursor and monitor are restored.
                        data[i] = Byte.Parse(msaTable2.Rows[i][1].ToString(), System.Globalization.NumberStyles.HexNumber);
                    }
                    // Both blocks start at address 128, so rows 0 to 127 land in page 16 addresses
                    // 128 to 255.
                    msaManager.I2CSequentialWrite(128, data);
                    System.Threading.Thread.Sleep(10);

                    data = new byte[128];
                    msaManager.I2CWrite(0x7f, 0x11);            // write at page 17
                    System.Threading.Thread.Sleep(10);
                    for (int i = 128; i < 256; i++) {
                        // Row 130 goes to data[2], which is written to page 17 address 130.
                        data[i - 128] = Byte.Parse(msaTable2.Rows[i][1].ToString(), System.Globalization.NumberStyles.HexNumber);
                    }
                    msaManager.I2CSequentialWrite(128, data);
                    System.Threading.Thread.Sleep(10);

                }
                else {
                    // Byte-by-byte mode reselects the page before every byte, and a parse failure
                    // stops partway with the earlier bytes already written.
                    for (int i = 0; i < 128; i++) {
                        msaManager.I2CWrite(0x7f, 0x10);
                        System.Threading.Thread.Sleep(10);
                        // i+128 reaches at most 255, so the cast to byte does not wrap.
                        msaManager.I2CWrite((byte)(i + 128), Byte.Parse(msaTable2.Rows[i][1].ToString(), System.Globalization.NumberStyles.HexNumber));
                        System.Threading.Thread.Sleep(10);
                    }
                    for (int i = 128; i < 256; i++) {
                        msaManager.I2CWrite(0x7f, 0x11);
                        System.Threading.Thread.Sleep(10);
                        msaManager.I2CWrite((byte)i, Byte.Parse(msaTable2.Rows[i][1].ToString(), System.Globalization.NumberStyles.HexNumber));
                        System.Threading.Thread.Sleep(10);
                    }
                }
            } catch (FormatException) {
                // Hex text above FF throws OverflowException rather than FormatException, so both
                // are caught with the same message.
                System.Windows.MessageBox.Show("Please validate your input value.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            } catch (OverflowException) {
                System.Windows.MessageBox.Show("Please validate your input value.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            // Cursor and monitor are restored after a completed write or a caught parse error.
            this.Cursor = System.Windows.Input.Cursors.Arrow;
            ResumeMonitor();
        }

        /// <summary>
        /// Saves msaTable2 as CSV with three header lines, the same lines the load handler skips. A
        /// DeviceId of 1 or 2 selects one file suffix and title, and any other id selects the
        /// other. A suffix is inserted before the extension, so "dump.csv" becomes "dumpOSFP.csv".
        /// No hardware is touched, so the monitor is not paused.
        /// </summary>
        private void b_SaveMSA10h_Click(object sender, RoutedEventArgs e) {

            System.Windows.Forms.SaveFileDialog saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            saveFileDialog1.DefaultExt = ".csv";
            saveFileDialog1.Filter = "Comma Separated Values (.csv)|*.csv";
            if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.Cancel) {
                return;
            }
            
            if (msaManager.DeviceId == 1 || msaManager.DeviceId == 2) {
                // FileMode.Create overwrites an existing file of the same name.
                fGrid = new FileStream(saveFileDialog1.FileName.Replace(".csv", "OSFP") + ".csv", System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.ReadWrite);
                // ASCII encoding writes any character above 127, including those in the ASCII
                // column, as '?'.
                sGrid = new StreamWriter(fGrid, System.Text.Encoding.ASCII);
                sGrid.WriteLine(System.DateTime.Now);
                sGrid.WriteLine("OSFP passive host: MSA");
                sGrid.WriteLine("Address, Hex, Decimal, ASCII, MSA Description");
                string str;

                for (int i = 0; i < 256; i++) {
                    // Each row is written as address, 0x-prefixed hex, decimal, character and
                    // description. The load handler strips that two-character prefix.
                    str = msaTable2.Rows[i][0].ToString() + ",0x" + msaTable2.Rows[i][1].ToString() + "," + msaTable2.Rows[i][2].ToString()
                        + "," + msaTable2.Rows[i][3].ToString() + "," + msaTable2.Rows[i][4].ToString();
                    // Line breaks and quotes are replaced by spaces so each row stays on one line.
                    // Extra commas in later columns do not affect reloading, which reads only the
                    // second field.
                    sGrid.WriteLine(str.Replace('\n', ' ').Replace('\r', ' ').Replace('"', ' '));
                }
                sGrid.Flush();
                sGrid.Close();

            }
            else {
                // Same format as the branch above, with a different suffix and title line.
                fGrid = new FileStream(saveFileDialog1.FileName.Replace(".csv", "QDD") + ".csv", FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
                sGrid = new StreamWriter(fGrid, System.Text.Encoding.ASCII);
                sGrid.WriteLine(DateTime.Now);
                sGrid.WriteLine("QDD passive host: MSA");
                sGrid.WriteLine("Address, Hex, Decimal, ASCII, MSA Description");
                string str;

                for (int i = 0; i < 256; i++) {
                    str = msaTable2.Rows[i][0].ToString() + ",0x" + msaTable2.Rows[i][1].ToString() + "," + msaTable2.Rows[i][2].ToString()
                        + "," + msaTable2.Rows[i][3].ToString() + "," + msaTable2.Rows[i][4].ToString();
                    sGrid.WriteLine(str.Replace('\n', ' ').Replace('\r', ' ').Replace('"', ' '));
                }
                sGrid.Flush();
                sGrid.Close();
            }           
        }

        /// <summary>
        /// Sets module VCC from the slider value, then shows the value read back through Get_VCC in
        /// a message box.
        /// </summary>
        private void sld_1_PreviewMouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            Slider s = sender as Slider;
            PauseMonitor();
            double val = s.Value;
            msaManager.Set_Module_VCC((float)val);
            System.Windows.MessageBox.Show(msaManager.Get_VCC().ToString());
            ResumeMonitor();
        }

        /// <summary>
        /// Mirrors the slider value into the text box before setting VCC. There is no read-back
        /// here.
        /// </summary>
        private void sld_1_4064112_PreviewMouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            Slider s = sender as Slider;
            PauseMonitor();
            double val = s.Value;
            ampVal1_4064112.Text = val.ToString();
            msaManager.Set_Module_VCC((float)val);
            ResumeMonitor();
        }

        /// <summary>
        /// Zeroes noise amplitude and frequency on the hardware, then resets the amplitude slider
        /// and the frequency text box. The amplitude text box is not changed.
        /// </summary>
        private void btn_reset_Click(object sender, RoutedEventArgs e) {
            PauseMonitor();
            msaManager.Set_Noise_Amplitude((byte)0);
            msaManager.Set_VCC_Noise_frequency(0);
            sld_amp.Value = 0;
            ampVal_Copy.Text = 0.ToString();
            ResumeMonitor();
        }

        /// <summary>
        /// Same reset for the second set of controls.
        /// </summary>
        private void btn_reset_4064112_Click(object sender, RoutedEventArgs e) {
            PauseMonitor();
            msaManager.Set_Noise_Amplitude((byte)0);
            msaManager.Set_VCC_Noise_frequency(0);
            sld_amp_4064112.Value = 0;
            ampVal_Copy_4064112.Text = 0.ToString();
            ResumeMonitor();
        }

        private void ampVal1_KeyDown(object sender, System.Windows.Input.KeyEventArgs e) {
            try {
                if (e.Key == System.Windows.Input.Key.Return) {
                    double dg = Convert.ToDouble(ampVal1.Text);
                    if ((dg < 3.06) || (dg > 3.566)) {
                        System.Windows.MessageBox.Show("Please enter a value between 3.06 and 3.566 mV", "QDD_Host", MessageBoxButton.OK, MessageBoxImage.Information);
                        return;
                    }
                    PauseMonitor();
                    // The slider is moved to match the typed value before VCC is set.
                    sld_1.Value = dg;
                    msaManager.Set_Module_VCC((float)dg);
                    ResumeMonitor();
                }

            } catch (Exception ex) {
                ResumeMonitor();
                System.Windows.MessageBox.Show(ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Same as the handler above, with an accepted range from 1.0 to 3.6 inclusive.
        /// </summary>
        private void ampVal1_4064112_KeyDown(object sender, System.Windows.Input.KeyEventArgs e) {
            try {
                if (e.Key == System.Windows.Input.Key.Return) {
                    double dg = Convert.ToDouble(ampVal1_4064112.Text);
                    if ((dg < 1.0) || (dg > 3.6)) {
                        System.Windows.MessageBox.Show("Please enter a value between 1 and 3.6 V", "QDD_Host", MessageBoxButton.OK, MessageBoxImage.Information);
                        return;
                    }
                    PauseMonitor();
                    sld_1_4064112.Value = dg;
                    msaManager.Set_Module_VCC((float)dg);
                    ResumeMonitor();
                }
            } catch (Exception ex) {
                ResumeMonitor();
                System.Windows.MessageBox.Show(ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Reads amplitude and frequency from the text boxes, and the finally block resumes the
        /// monitor on every path. A frequency outside 0 to 12,500,000 inclusive is ignored without
        /// a message. Frequency is set before amplitude, and the amplitude cast truncates, so 12.9
        /// becomes 12.
        /// </summary>
        private void btn_applyNoiseIns_Click(object sender, RoutedEventArgs e) {
            PauseMonitor();
            try {
                // Text that does not parse is reported, and nothing is then applied.
                double Amp = Convert.ToDouble(ampVal.Text);
                int freq = Convert.ToInt32(ampVal_Copy.Text);

                if (freq >= 0 && freq <= (12500000)) {
                    msaManager.Set_VCC_Noise_frequency(freq);
                    msaManager.Set_Noise_Amplitude((byte)Amp);
                }
            } catch (FormatException) {
                System.Windows.MessageBox.Show("Please enter a valid amplitude and frequency.");
            } catch (OverflowException) {
                System.Windows.MessageBox.Show("Please enter a valid amplitude and frequency.");
            } finally {
                ResumeMonitor();
            }
        }

        /// <summary>
        /// Same as the handler above for the second set of controls, with the same frequency range
        /// and call order.
        /// </summary>
        private void btn_applyNoiseIns_4064112_Click(object sender, RoutedEventArgs e) {
            PauseMonitor();
            try {
                double Amp = Convert.ToDouble(ampVal_4064112.Text);
                int freq = Convert.ToInt32(ampVal_Copy_4064112.Text);

                if (freq >= 0 && freq <= (12500000)) {
                    msaManager.Set_VCC_Noise_frequency(freq);
                    msaManager.Set_Noise_Amplitude((byte)Amp);
                }
            } catch (FormatException) {
                System.Windows.MessageBox.Show("Please enter a valid amplitude and frequency.");
            } catch (OverflowException) {
                System.Windows.MessageBox.Show("Please enter a valid amplitude and frequency.");
            } finally {
                ResumeMonitor();
            }
        }
    }

}
