/*
 * Reconfigures the main window for the module type picked in the device-type combo box, and
 * provides the raw I2C read and write handlers of the Advanced tab. Each device selection resets
 * the connection indicator, refreshes the USB instrument list, opens a fresh per-type log file in
 * the shared fs/sw fields and writes a host header to it. It then shows the panels for that type
 * and hides the others. For some types it routes the embedded user controls' Disconnected and
 * monitorControl events to the handlers below, which pause or resume monitoring or prompt for a
 * connection. The I2C handlers bracket each device access with PauseMonitor and ResumeMonitor,
 * write MemPage to register 0x7f before touching data, and set the slave address from a text box
 * before restoring 0xA0. The remaining handlers save the last multi-byte read to CSV, read the
 * page register back into radio buttons, and switch the UI language.
 */
using System;
using System.Collections.Concurrent;
using System.Data.SqlClient;
using System.Diagnostics.Eventing.Reader;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using QUAREDEX;

namespace QUAREDEX
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        private void cb_deviceType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Indexes 0 to 8 follow the order of the combo box items named in the case comments;
            // any other index, such as -1 when nothing is selected, matches no case and leaves the
            // window unchanged.
            switch (cb_deviceType.SelectedIndex)
            {
                case 0: //QDD
                    btn_Initialize.Content = "Initialize";
                    sfpdd_textLabel.Visibility = Visibility.Hidden;
                    // The connection indicator is set back to red on this path before any device
                    // has been initialized for the new type.
                    elps_connection.Fill = System.Windows.Media.Brushes.Red;
                    refresh_cb_usbInst();

                    // FileMode.Create truncates any existing QDDLog.log in the current working
                    // directory, and FileShare.ReadWrite lets other processes open the file while
                    // it is held. The fs and sw fields are replaced by the new stream on each
                    // selection.
                    fs = new FileStream("QDDLog.log", FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
                    sw = new StreamWriter(fs, System.Text.Encoding.ASCII);
                    // The header is the timestamp, the process working set in bytes, the platform,
                    // the OS version string, the working directory and a host label. Flush writes
                    // it to disk at once instead of leaving it in the writer's buffer.
                    sw.WriteLine(DateTime.Now);
                    sw.WriteLine(Environment.WorkingSet);
                    sw.WriteLine(Environment.OSVersion.Platform);
                    sw.WriteLine(Environment.OSVersion.VersionString);
                    sw.WriteLine(Environment.CurrentDirectory);
                    sw.WriteLine("QDD Host");
                    sw.Flush();
                    tbc_tabControl.Visibility = Visibility.Visible;
                    ti_ml4064_piControls.Visibility = Visibility.Hidden;
                    uc_QSFPtabControl.Visibility = Visibility.Hidden;
                    uc_SFPDDtabControl.Visibility = Visibility.Hidden;
                    qdd_mxp.Visibility = Visibility.Visible;
                    uc_OSFP_XD.Visibility = Visibility.Hidden;
                    ti_lowSpeedSignalsQDD.Visibility = Visibility.Visible;
                    ti_lowSpeedSignalsOSFP.Visibility = Visibility.Hidden;
                    tbi_monitorQDDOSFP.Visibility = Visibility.Visible;
                    ti_intmasks.Visibility = Visibility.Visible;
                    ti_controls.Visibility = Visibility.Visible;
                    tbc_tabControl.SelectedIndex = 0;

                    // The three VCC entry boxes are enabled here and in case 6; OSFP disables and
                    // clears them, and the other cases leave them in whatever state the previous
                    // selection set.
                    val_VCC_1.IsEnabled = true;
                    val_VCC_TX.IsEnabled = true;
                    val_VCC_RX.IsEnabled = true;

                    gb_MCBMonitor_TR.Visibility = Visibility.Hidden;
                    gb_VCCMonitor.Visibility = Visibility.Visible;
                    gb_MCBCurrentMonitor.Visibility = Visibility.Visible;
                    gb_MCBTempMonitor.Visibility = Visibility.Hidden;
                    break;
                case 1: //OSFP
                    elps_connection.Fill = System.Windows.Media.Brushes.Red;
                    sfpdd_textLabel.Visibility = Visibility.Hidden;
                    refresh_cb_usbInst();

                    fs = new FileStream("OSFPLog.log", FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
                    sw = new StreamWriter(fs, System.Text.Encoding.ASCII);
                    sw.WriteLine(DateTime.Now);
                    sw.WriteLine(Environment.WorkingSet);
                    sw.WriteLine(Environment.OSVersion.Platform);
                    sw.WriteLine(Environment.OSVersion.VersionString);
                    sw.WriteLine(Environment.CurrentDirectory);
                    sw.WriteLine("OSFP Host");
                    sw.Flush();
                    tbc_tabControl.Visibility = Visibility.Visible;
                    ti_ml4064_piControls.Visibility = Visibility.Hidden;
                    uc_QSFPtabControl.Visibility = Visibility.Hidden;
                    uc_SFPDDtabControl.Visibility = Visibility.Hidden;
                    qdd_mxp.Visibility = Visibility.Hidden;
                    ti_lowSpeedSignalsQDD.Visibility = Visibility.Hidden;
                    ti_lowSpeedSignalsOSFP.Visibility = Visibility.Visible;

                    gb_MCBMonitor_TR.Visibility = Visibility.Hidden;
                    gb_VCCMonitor.Visibility = Visibility.Visible;

                    uc_OSFP_XD.Visibility = Visibility.Hidden;

                    gb_MCBCurrentMonitor.Visibility = Visibility.Hidden;
                    gb_MCBTempMonitor.Visibility = Visibility.Hidden;
                    // The VCC boxes are emptied as well as disabled, so no stale value from a
                    // previous device type remains visible.
                    val_VCC_1.IsEnabled = false;
                    val_VCC_1.Text = "";
                    val_VCC_TX.IsEnabled = false;
                    val_VCC_TX.Text = "";
                    val_VCC_RX.IsEnabled = false;
                    val_VCC_RX.Text = "";
                    tbi_monitorQDDOSFP.Visibility = Visibility.Visible;
                    ti_intmasks.Visibility = Visibility.Visible;
                    ti_controls.Visibility = Visibility.Visible;
                    tbc_tabControl.SelectedIndex = 0;
                    break;
                // The 4064 target reference shares the OSFP low-speed tab, but shows
                // gb_MCBMonitor_TR in place of the VCC monitor group.
                case 2: //4064 Target Reference
                    btn_Initialize.Content = "Initialize";
                    sfpdd_textLabel.Visibility = Visibility.Hidden;
                    elps_connection.Fill = System.Windows.Media.Brushes.Red;
                    refresh_cb_usbInst();

                    fs = new FileStream("4064_TRLog.log", FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
                    sw = new StreamWriter(fs, System.Text.Encoding.ASCII);
                    sw.WriteLine(DateTime.Now);
                    sw.WriteLine(Environment.WorkingSet);
                    sw.WriteLine(Environment.OSVersion.Platform);
                    sw.WriteLine(Environment.OSVersion.VersionString);
                    sw.WriteLine(Environment.CurrentDirectory);
                    sw.WriteLine("4064TR Host");
                    sw.Flush();
                    tbc_tabControl.Visibility = Visibility.Visible;
                    ti_ml4064_piControls.Visibility = Visibility.Hidden;
                    uc_QSFPtabControl.Visibility = Visibility.Hidden;
                    uc_SFPDDtabControl.Visibility = Visibility.Hidden;
                    qdd_mxp.Visibility = Visibility.Hidden;
                    ti_lowSpeedSignalsQDD.Visibility = Visibility.Hidden;
                    ti_lowSpeedSignalsOSFP.Visibility = Visibility.Visible;
                    gb_MCBMonitor_TR.Visibility = Visibility.Visible;
                    gb_VCCMonitor.Visibility = Visibility.Hidden;
                    gb_MCBCurrentMonitor.Visibility = Visibility.Hidden;
                    gb_MCBTempMonitor.Visibility = Visibility.Hidden;
                    tbi_monitorQDDOSFP.Visibility = Visibility.Visible;
                    uc_OSFP_XD.Visibility = Visibility.Hidden;
                    ti_intmasks.Visibility = Visibility.Visible;
                    ti_controls.Visibility = Visibility.Visible;
                    tbc_tabControl.SelectedIndex = 0;
                    break;
                // This is the only case that makes ti_ml4064_piControls visible; every other case
                // hides it.
                case 3: //4064 BC Reference
                    btn_Initialize.Content = "Initialize";
                    sfpdd_textLabel.Visibility = Visibility.Hidden;
                    elps_connection.Fill = System.Windows.Media.Brushes.Red;

                    refresh_cb_usbInst();

                    fs = new FileStream("4064-112-BCLog.log", FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
                    sw = new StreamWriter(fs, System.Text.Encoding.ASCII);
                    sw.WriteLine(DateTime.Now);
                    sw.WriteLine(Environment.WorkingSet);
                    sw.WriteLine(Environment.OSVersion.Platform);
                    sw.WriteLine(Environment.OSVersion.VersionString);
                    sw.WriteLine(Environment.CurrentDirectory);
                    sw.WriteLine("4064-112-BC Host");
                    sw.Flush();
                    tbc_tabControl.Visibility = Visibility.Visible;
                    uc_QSFPtabControl.Visibility = Visibility.Hidden;
                    uc_SFPDDtabControl.Visibility = Visibility.Hidden;
                    qdd_mxp.Visibility = Visibility.Hidden;
                    ti_ml4064_piControls.Visibility = Visibility.Visible;
                    ti_lowSpeedSignalsQDD.Visibility = Visibility.Hidden;
                    ti_lowSpeedSignalsOSFP.Visibility = Visibility.Visible;
                    uc_OSFP_XD.Visibility = Visibility.Hidden;

                    gb_MCBMonitor_TR.Visibility = Visibility.Visible;
                    gb_VCCMonitor.Visibility = Visibility.Hidden;
                    gb_MCBCurrentMonitor.Visibility = Visibility.Hidden;
                    gb_MCBTempMonitor.Visibility = Visibility.Hidden;
                    tbi_monitorQDDOSFP.Visibility = Visibility.Visible;
                    ti_intmasks.Visibility = Visibility.Visible;
                    ti_controls.Visibility = Visibility.Visible;
                    tbc_tabControl.SelectedIndex = 0;
                    break;
                // SFP-DD and DSFP share uc_SFPDDtabControl instead of the main tab control. This
                // case selects the SFP-DD child view and its monitor group.
                case 4: //SFPDD
                    btn_Initialize.Content = "Initialize";
                    sfpdd_textLabel.Visibility = Visibility.Visible;
                    elps_connection.Fill = System.Windows.Media.Brushes.Red;
                    refresh_cb_usbInst();

                    fs = new FileStream("SFPDDLog.log", FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
                    sw = new StreamWriter(fs, System.Text.Encoding.ASCII);
                    sw.WriteLine(DateTime.Now);
                    sw.WriteLine(Environment.WorkingSet);
                    sw.WriteLine(Environment.OSVersion.Platform);
                    sw.WriteLine(Environment.OSVersion.VersionString);
                    sw.WriteLine(Environment.CurrentDirectory);
                    sw.WriteLine("SFP-DD Host");
                    sw.Flush();
                    tbc_tabControl.Visibility = Visibility.Hidden;
                    ti_ml4064_piControls.Visibility = Visibility.Hidden;
                    uc_SFPDDtabControl.Visibility = Visibility.Visible;
                    uc_SFPDDtabControl.gb_mcbMonitorDSFP.Visibility = Visibility.Hidden;
                    uc_SFPDDtabControl.gb_mcbMonitorSFPDD.Visibility = Visibility.Visible;
                    uc_QSFPtabControl.Visibility = Visibility.Hidden;
                    // Events from the container and from its SFP-DD child both go to the same
                    // handlers. That lets either one pause or resume monitoring and post the
                    // connect prompt. The handlers are attached with +=, one subscription per
                    // execution of this case.
                    uc_SFPDDtabControl.Disconnected += Cntrls_Disconnected;
                    uc_SFPDDtabControl.monitorControl += Cntrls_monitorControl;
                    uc_SFPDDtabControl.uc_dvtSFP_DD.Disconnected += Cntrls_Disconnected;
                    uc_SFPDDtabControl.uc_dvtSFP_DD.monitorControl += Cntrls_monitorControl;
                    uc_SFPDDtabControl.uc_dvtDSFP.Visibility = Visibility.Hidden;
                    uc_SFPDDtabControl.uc_dvtSFP_DD.Visibility = Visibility.Visible;
                    // The same two labels are relabeled VCC and AUX3 by the DSFP case. They
                    // therefore show whichever of the two types was chosen last.
                    uc_SFPDDtabControl.lb_VCCR.Content = "VCCR";
                    uc_SFPDDtabControl.lb_VCCT.Content = "VCCT";

                    uc_OSFP_XD.Visibility = Visibility.Hidden;
                    
                    uc_SFPDDtabControl.gb_eepromDSFP.Visibility = Visibility.Hidden;
                    // CmisVersion is copied from App.CMISVERSION when the type is selected, so the
                    // child uses the value held at that moment.
                    uc_SFPDDtabControl.uc_dvtSFP_DD.CmisVersion = App.CMISVERSION;
                    break;
                case 5: //QSFP
                    btn_Initialize.Content = "Initialize";
                    sfpdd_textLabel.Visibility = Visibility.Hidden;
                    elps_connection.Fill = System.Windows.Media.Brushes.Red;
                    // QSFP is the only case that swallows exceptions from refresh_cb_usbInst. The
                    // log file is still opened and the QSFP panel still shown if the instrument
                    // refresh throws.
                    try
                    {
                        refresh_cb_usbInst();
                    }
                    catch (Exception)
                    {

                    }

                    fs = new FileStream("QSFPLog.log", FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
                    sw = new StreamWriter(fs, System.Text.Encoding.ASCII);
                    sw.WriteLine(DateTime.Now);
                    sw.WriteLine(Environment.WorkingSet);
                    sw.WriteLine(Environment.OSVersion.Platform);
                    sw.WriteLine(Environment.OSVersion.VersionString);
                    sw.WriteLine(Environment.CurrentDirectory);
                    sw.WriteLine("QSFP Host");
                    sw.Flush();
                    tbc_tabControl.Visibility = Visibility.Hidden;
                    ti_ml4064_piControls.Visibility = Visibility.Hidden;
                    uc_SFPDDtabControl.Visibility = Visibility.Hidden;
                    uc_QSFPtabControl.Visibility = Visibility.Visible;
                    uc_QSFPtabControl.Disconnected += Cntrls_Disconnected;
                    uc_OSFP_XD.Visibility = Visibility.Hidden;
                    uc_QSFPtabControl.monitorControl += Cntrls_monitorControl;
                    break;
                // The 4062 target reference uses the QDD low-speed signal tab and enables the VCC
                // boxes like QDD. It shows the temperature monitor group and does not set
                // gb_MCBCurrentMonitor, which keeps its previous visibility.
                case 6: //4062 Target Reference
                    btn_Initialize.Content = "Initialize";
                    sfpdd_textLabel.Visibility = Visibility.Hidden;
                    elps_connection.Fill = System.Windows.Media.Brushes.Red;
                    refresh_cb_usbInst();

                    fs = new FileStream("4062_TRLog.log", FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
                    sw = new StreamWriter(fs, System.Text.Encoding.ASCII);
                    sw.WriteLine(DateTime.Now);
                    sw.WriteLine(Environment.WorkingSet);
                    sw.WriteLine(Environment.OSVersion.Platform);
                    sw.WriteLine(Environment.OSVersion.VersionString);
                    sw.WriteLine(Environment.CurrentDirectory);
                    sw.WriteLine("4062TR Host");
                    sw.Flush();
                    ti_ml4064_piControls.Visibility = Visibility.Hidden;
                    tbc_tabControl.Visibility = Visibility.Visible;
                    uc_QSFPtabControl.Visibility = Visibility.Hidden;
                    uc_SFPDDtabControl.Visibility = Visibility.Hidden;
                    qdd_mxp.Visibility = Visibility.Hidden;
                    ti_lowSpeedSignalsQDD.Visibility = Visibility.Visible;
                    ti_lowSpeedSignalsOSFP.Visibility = Visibility.Hidden;
                    tbi_monitorQDDOSFP.Visibility = Visibility.Visible;
                    ti_intmasks.Visibility = Visibility.Visible;
                    ti_controls.Visibility = Visibility.Visible;
                    tbc_tabControl.SelectedIndex = 0;

                    val_VCC_1.IsEnabled = true;
                    val_VCC_TX.IsEnabled = true;
                    val_VCC_RX.IsEnabled = true;

                    gb_MCBMonitor_TR.Visibility = Visibility.Hidden;
                    gb_VCCMonitor.Visibility = Visibility.Visible;
                    gb_MCBTempMonitor.Visibility = Visibility.Visible;
                    uc_OSFP_XD.Visibility = Visibility.Hidden;
                    break;
                // DSFP reuses the SFP-DD container but swaps in uc_dvtDSFP, its monitor group and
                // the DSFP EEPROM group. The SFP-DD child and its monitor group are hidden.
                case 7: //DSFP
                    btn_Initialize.Content = "Initialize";
                    sfpdd_textLabel.Visibility = Visibility.Hidden;
                    elps_connection.Fill = System.Windows.Media.Brushes.Red;
                    refresh_cb_usbInst();

                    fs = new FileStream("DSFPLog.log", FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
                    sw = new StreamWriter(fs, System.Text.Encoding.ASCII);
                    sw.WriteLine(DateTime.Now);
                    sw.WriteLine(Environment.WorkingSet);
                    sw.WriteLine(Environment.OSVersion.Platform);
                    sw.WriteLine(Environment.OSVersion.VersionString);
                    sw.WriteLine(Environment.CurrentDirectory);
                    sw.WriteLine("DSFP Host");
                    sw.Flush();
                    tbc_tabControl.Visibility = Visibility.Hidden;
                    ti_ml4064_piControls.Visibility = Visibility.Hidden;
                    uc_SFPDDtabControl.Visibility = Visibility.Visible;
                    uc_SFPDDtabControl.gb_mcbMonitorDSFP.Visibility = Visibility.Visible;
                    uc_SFPDDtabControl.gb_mcbMonitorSFPDD.Visibility = Visibility.Hidden;
                    uc_QSFPtabControl.Visibility = Visibility.Hidden;
                    uc_SFPDDtabControl.Disconnected += Cntrls_Disconnected;
                    uc_SFPDDtabControl.monitorControl += Cntrls_monitorControl;
                    uc_SFPDDtabControl.uc_dvtDSFP.Visibility = Visibility.Visible;
                    uc_SFPDDtabControl.uc_dvtSFP_DD.Visibility = Visibility.Hidden;
                    uc_SFPDDtabControl.uc_dvtDSFP.Disconnected += Cntrls_Disconnected;
                    uc_SFPDDtabControl.uc_dvtDSFP.monitorControl += Cntrls_monitorControl;
                    uc_SFPDDtabControl.lb_VCCR.Content = "VCC";
                    uc_SFPDDtabControl.lb_VCCT.Content = "AUX3";
                    uc_SFPDDtabControl.gb_eepromDSFP.Visibility = Visibility.Visible;
                    // The version is written to the SFP-DD child even though that child is hidden
                    // in this case.
                    uc_SFPDDtabControl.uc_dvtSFP_DD.CmisVersion = App.CMISVERSION;
                    uc_OSFP_XD.Visibility = Visibility.Hidden;
                    break;
                // QSFP-XD shows uc_OSFP_XD alone and hides both the main tab control and the two
                // other module controls.
                case 8: //QSFP-XD

                    btn_Initialize.Content = "Initialize";
                    sfpdd_textLabel.Visibility = Visibility.Hidden;
                    elps_connection.Fill = System.Windows.Media.Brushes.Red;
                    refresh_cb_usbInst();

                    fs = new FileStream("QSFP-XDLog.log", FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
                    sw = new StreamWriter(fs, System.Text.Encoding.ASCII);
                    sw.WriteLine(DateTime.Now);
                    sw.WriteLine(Environment.WorkingSet);
                    sw.WriteLine(Environment.OSVersion.Platform);
                    sw.WriteLine(Environment.OSVersion.VersionString);
                    sw.WriteLine(Environment.CurrentDirectory);
                    sw.WriteLine("QSFP Host");
                    sw.Flush();
                    tbc_tabControl.Visibility = Visibility.Hidden;
                    ti_ml4064_piControls.Visibility = Visibility.Hidden;
                    uc_SFPDDtabControl.Visibility = Visibility.Hidden;
                    uc_QSFPtabControl.Visibility = Visibility.Hidden;
                    uc_OSFP_XD.Visibility = Visibility.Visible;
                    uc_OSFP_XD.Disconnected += Cntrls_Disconnected;
                    // The control's I2C rate selection is routed to cb_i2cRate_SelectionChanged,
                    // so a rate change made inside the control goes through the window's rate
                    // handler.
                    uc_OSFP_XD.i2cSelectionIndex += cb_i2cRate_SelectionChanged;
                    uc_OSFP_XD.monitorControl += Cntrls_monitorControl;

                    break;
            }
        }
        /// <summary>
        /// Child controls raise this with true before their own device access and false afterwards,
        /// so the window's monitor does not run during it.
        /// </summary>
        private void Cntrls_monitorControl(bool pauseMonitor)
        {
            if (pauseMonitor == true)
            {
                PauseMonitor();
            }
            else
            {
                ResumeMonitor();
            }
        }
        /// <summary>
        /// Replaces whatever status lines are listed with a single connect prompt.
        /// </summary>
        private void Cntrls_Disconnected()
        {
            lb_DisplayStatus.Items.Clear();
            lb_DisplayStatus.Items.Add("Please Connect to the device");
        }

        #region Advanced Tab

        /// <summary>
        /// Empty input leaves MemPage unchanged. Any other text must parse as a decimal 0 to 255,
        /// or it is reported and MemPage stays unchanged.
        /// </summary>
        private void btn_setPageNum2_Click(object sender, RoutedEventArgs e)
        {
            if ((tbox_pageNum2.Text != ""))
            {
                byte page;
                // byte.TryParse accepts only a decimal integer that fits in a byte. For example
                // "7" sets MemPage to 7, while "256", "-1" or hex text such as "0x10" fail and
                // show the error box.
                if (byte.TryParse(tbox_pageNum2.Text, out page))
                    MemPage = page;
                else
                    MessageBox.Show("Please validate your input value.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Reads one byte from the address in tb_ByteAddressDecimal2 on page MemPage and shows it
        /// as hex, binary and ASCII.
        /// </summary>
        private void b_ReadSingleByte2_Click(object sender, RoutedEventArgs e)
        {
            // Nothing is paused or sent when there is no connection; the status list gets the
            // prompt and the handler returns.
            if (!msaManager.IsConnected())
            {
                lb_DisplayStatus.Items.Clear();
                lb_DisplayStatus.Items.Add("Please Connect to the device");
                return;
            }

            // Monitoring stays paused from here until ResumeMonitor at the end. That point is
            // reached after the address check fails and after either caught exception.
            PauseMonitor();

            byte index;
            byte[] rdData = new byte[1];
            string strhex;

            strhex = tb_ByteAddressDecimal2.Text;
            // VerifyAddress takes the text by ref and may rewrite strhex. The read below parses
            // the text box again, not strhex.
            if (!msaManager.VerifyAddress(ref strhex))
            {
                tb_ByteAddressDecimal2.Text = "";
                MessageBox.Show("Error: Address Required (0 to 255)");
            }
            else
            {
                try
                {
                    // Only the first two characters of tb_ByteSlaveAdd are parsed, as hex; "A2"
                    // gives 0xA2. Fewer than two characters make Substring throw
                    // ArgumentOutOfRangeException, and non-hex text makes Convert throw
                    // FormatException; both are caught below.
                    msaManager.cn.slaveAddress = Convert.ToByte(Convert.ToInt32(tb_ByteSlaveAdd.Text.Substring(0, 2), 16));  //Add conversion 08-22-14

                    // The page number goes to register 0x7f before the data read, with 100 ms
                    // pauses after the page write and after the read.
                    msaManager.I2CWrite(0x7f, MemPage);
                    System.Threading.Thread.Sleep(100);

                    // The address is parsed as decimal, so "128" reads offset 128, not 0x128.
                    index = Convert.ToByte(Convert.ToInt32(tb_ByteAddressDecimal2.Text));
                    msaManager.ReadI2c(index, ref rdData);
                    System.Threading.Thread.Sleep(100);
                    // The byte is shown as two uppercase hex digits, for example 0x0A as "0A". The
                    // binary and ASCII fields are then derived from that hex text through
                    // msaManager's helpers, and the binary is left-padded with zeros to 8
                    // characters.
                    tb_SingleByteHexadecimal2.Text = rdData[0].ToString("X2");

                    tb_SingleByteMEmoryContentbinary2.Text = msaManager.hex2binary(tb_SingleByteHexadecimal2.Text).PadLeft(8, Convert.ToChar("0"));
                    int num = msaManager.StringIntoValue(tb_SingleByteHexadecimal2.Text);
                    tb_SingleByteASCII2.textBox.Text = Convert.ToChar(num).ToString();
                }
                catch (FormatException)
                {
                    MessageBox.Show("Please validate your input value.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                catch (ArgumentOutOfRangeException)
                {
                    MessageBox.Show("Please validate your input value.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }

            // The slave address is set back to 0xA0 whether the read ran, failed validation or hit
            // a caught exception, so later accesses start from that address.
            msaManager.cn.slaveAddress = 0xA0;

            ResumeMonitor();

        }

        /// <summary>
        /// Writes one byte, given in hex, to the decimal address on page MemPage through the slave
        /// address in tb_ByteSlaveAdd.
        /// </summary>
        private void b_WriteSingleByte2_Click(object sender, RoutedEventArgs e)
        {
            if (!msaManager.IsConnected())
            {
                lb_DisplayStatus.Items.Clear();
                lb_DisplayStatus.Items.Add("Please Connect to the device");
                return;
            }

            byte index;
            byte value=0;

            PauseMonitor();

            string strhex;

            strhex = tb_ByteAddressDecimal2.Text;

            // At least two characters of hex text are required and only the first two are used.
            // "3F7" writes 0x3F, while "F" is rejected as insufficient data.
            if (tb_SingleByteHexadecimal2.Text.Length > 1)
            {
                if (msaManager.VerifyAddress(ref strhex))
                {

                    try
                    {
                        // The address is decimal and the value is hex, so address "16" with value
                        // "1A" writes 0x1A to offset 16.
                        index = Convert.ToByte(Convert.ToInt32(tb_ByteAddressDecimal2.Text));
                        value = Convert.ToByte(Convert.ToUInt32(tb_SingleByteHexadecimal2.Text.Substring(0, 2), 16));

                        msaManager.cn.slaveAddress = Convert.ToByte(Convert.ToInt32(tb_ByteSlaveAdd.Text.Substring(0, 2), 16));          //Add conversion 08-22-14
                        // The page select and data write are sent back to back, without the 100 ms
                        // pauses the single-byte read uses.
                        msaManager.I2CWrite(0x7f, MemPage);
                        msaManager.I2CWrite(index, value);
                    }
                    catch (FormatException)
                    {
                        MessageBox.Show("Please validate your input value.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        MessageBox.Show("Please validate your input value.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
                else
                {
                    tb_ByteAddressDecimal2.Text = "";
                    MessageBox.Show("Error: Address Required (0 to 255)");
                }
            }
            else
            {
                MessageBox.Show("Error: Insufficient Data to Write");
            }

            msaManager.cn.slaveAddress = 0xA0;

            ResumeMonitor();
        }

        /// <summary>
        /// Reads the inclusive range from the start to the end address on page MemPage into
        /// msaTableMultiRWAdv, in chunks, and shows a copy in the grid.
        /// </summary>
        private void b_ReadMultiByte2_Click(object sender, RoutedEventArgs e)
        {
            if (!msaManager.IsConnected())
            {
                lb_DisplayStatus.Items.Clear();
                lb_DisplayStatus.Items.Add("Please Connect to the device");
                return;
            }

            byte index;
            byte[] rdData = new byte[1];
            int datalength;
            int i, j;

            string strhex1, strhex2;
            strhex1 = tb_StartingAddressDecimal2.Text;
            strhex2 = tb_EndAddress2.Text;

            PauseMonitor();
            if (msaManager.VerifyAddress(ref strhex1) && msaManager.VerifyAddress(ref strhex2))
            {
                try
                {
                    // The multi-byte path takes its slave address from tb_SlaveAdd, a different
                    // box from the tb_ByteSlaveAdd used by the single-byte handlers.
                    msaManager.cn.slaveAddress = Convert.ToByte(Convert.ToInt32(tb_SlaveAdd.Text.Substring(0, 2), 16));        //Add conversion 08-22-14

                    // The range includes both ends: start 10 and end 20 give 11 bytes. An end
                    // below the start gives 0 or less and shows the address error, and 256 is the
                    // largest accepted length.
                    datalength = Convert.ToInt32(tb_EndAddress2.Text) - Convert.ToInt32(tb_StartingAddressDecimal2.Text) + 1;

                    if ((datalength > 0) && (datalength < 257))
                    {
                        msaTableMultiRWAdv.Rows.Clear();
                        index = Convert.ToByte(Convert.ToUInt32(tb_StartingAddressDecimal2.Text));
                        // The chunk size is 8 bytes when App.CMISVERSION is 5 or more, otherwise
                        // 32. A 20-byte read is sent as 8, 8 and 4 under CMIS 5, or as a single
                        // 20-byte read below it.
                        for (i = 0; i < datalength; )
                        {
                            if (App.CMISVERSION >= 5)
                            {
                                rdData = new byte[((datalength - i) > 8) ? 8 : (datalength - i)];
                            }
                            else
                            {
                                rdData = new byte[((datalength - i) > 32) ? 32 : (datalength - i)];
                            }

                            // The chunk start wraps modulo 256 so the byte cast below cannot
                            // exceed 255.
                            j = (index + i) % 256;

                            // The page register is rewritten before every chunk, not once per
                            // range.
                            msaManager.I2CWrite(0x7f, MemPage);
                            msaManager.ReadI2c((byte)j, ref rdData);
                            for (int k = 0; k < rdData.Length; k++)
                            {
                                // Each row holds the decimal address, two hex digits, 8-character
                                // binary and the character for that byte value; 0x41 gives 65,
                                // "41", "01000001", 'A'.
                                msaTableMultiRWAdv.Rows.Add( j + k, rdData[k].ToString("X2"), Convert.ToString(Convert.ToUInt32(rdData[k]), 2).PadLeft(8, Convert.ToChar("0")), Convert.ToChar(rdData[k]));
                            }

                            if (App.CMISVERSION >= 5)
                            {
                                // The counter advances by the full chunk size. After a short final
                                // chunk it passes datalength and the loop ends; with 20 bytes
                                // under CMIS 5, i goes 0, 8, 16, 24.
                                i = i + 8;
                            }
                            else
                            {
                                i = i + 32;
                            }
                        }
                        // The grid is bound to a copy, so clearing the table on the next read does
                        // not empty the grid before new rows arrive. The table itself stays the
                        // source that the CSV save reads.
                        msaGridMultiRWAdv.DataSource = msaTableMultiRWAdv.Copy();
                    }
                    else
                    {
                        MessageBox.Show("Error: Address Required (0 to 255)");
                    }
                }
                catch (FormatException)
                {
                    MessageBox.Show("Please validate your input value.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                catch (ArgumentOutOfRangeException)
                {
                    MessageBox.Show("Please validate your input value.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            else
            {
                // On a failed address check only the start box is cleared, even when the end
                // address was the invalid one.
                tb_StartingAddressDecimal2.Text = "";
            }

            msaManager.cn.slaveAddress = 0xA0;

            ResumeMonitor();

        }

        /// <summary>
        /// Writes the rows of the last multi-byte read to a CSV file chosen by the user; cancelling
        /// the dialog writes nothing.
        /// </summary>
        private void b_SaveMultiByte2_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();
            dlg.DefaultExt = ".csv";
            dlg.Filter = "Comma Separated Values (.csv)|*.csv"; // Filter files by extension

            bool? dlgresult = dlg.ShowDialog();
            if (dlgresult != true)
            {
                return;
            }

            // Every ".csv" in the chosen path is removed and one is appended. "data.csv" stays
            // "data.csv", "a.csv.csv" becomes "a.csv", and an existing file is overwritten.
            fMultiByte2 = new FileStream(dlg.FileName.Replace(".csv", "") + ".csv", FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
            sMultiByte2 = new StreamWriter(fMultiByte2, System.Text.Encoding.ASCII);
            sMultiByte2.WriteLine(DateTime.Now);
            sMultiByte2.WriteLine("OSFP host: MultiByte Reading");
            sMultiByte2.WriteLine("Address, Hex, Binary, ASCII");
            // Rows come from msaTableMultiRWAdv as the last read left it. With no read yet, the
            // file holds only the three header lines.
            for (int i = 0; i < msaTableMultiRWAdv.Rows.Count; i++)
            {
                sMultiByte2.WriteLine(string.Format("{0},{1},{2},{3}", msaTableMultiRWAdv.Rows[i][0], msaTableMultiRWAdv.Rows[i][1], msaTableMultiRWAdv.Rows[i][2], msaTableMultiRWAdv.Rows[i][3]));
            }

            sMultiByte2.Flush();
            sMultiByte2.Close();
        }

        #endregion

        /// <summary>
        /// Reads register 0x7f and checks the radio button of the matching upper page. Only values
        /// 0 to 3 have buttons; any other value leaves the current selection as it is.
        /// </summary>
        private void b_RefreshRdWr_Click(object sender, RoutedEventArgs e)
        {
            if (!msaManager.IsConnected())
            {
                lb_DisplayStatus.Items.Clear();
                lb_DisplayStatus.Items.Add("Please Connect to the device");
                return;
            }
            int i = new int();
            string str = "";

            PauseMonitor();
            // The byte is formatted as two hex digits and then turned back into a number through
            // StringIntoValue for the switch.
            str = msaManager.I2CRead(0x7f)[0].ToString("X2");

            i = msaManager.StringIntoValue(str);
            switch (i)
            {
                case 0x00:
                    rb_UpperPage00.IsChecked = true;
                    break;
                case 0x01:
                    rb_UpperPage01.IsChecked = true;
                    break;
                case 0x02:
                    rb_UpperPage02.IsChecked = true;
                    break;
                case 0x03:
                    rb_UpperPage03.IsChecked = true;
                    break;
            }

            ResumeMonitor();

        }

        /// <summary>
        /// With a device connected this only empties the status list; without one it puts the
        /// connect prompt at the top of the list.
        /// </summary>
        private void b_RefreshData_Click(object sender, RoutedEventArgs e)
        {
            if (!msaManager.IsConnected())
            {
                lb_DisplayStatus.Items.Clear();
                lb_DisplayStatus.Items.Insert(0,"Please connect to Device");
                return;
            }
            lb_DisplayStatus.Items.Clear();
        }
        /// <summary>
        /// The string resource file is chosen from the current culture name, and any name other
        /// than ja-JP or ch-CN falls back to the default file. The dictionary is appended to
        /// MergedDictionaries, where a key defined in a later merged dictionary takes precedence
        /// over the same key in an earlier one, so the newest language wins. Each call adds another
        /// dictionary.
        /// </summary>
        private void SetLanguageDictionary()
        {
            ResourceDictionary dict = new ResourceDictionary();
            switch (System.Threading.Thread.CurrentThread.CurrentCulture.ToString())
            {
                case "en-US":
                    dict.Source = new Uri("..\\Resources\\StringResources.xaml", UriKind.Relative);
                    break;
                case "ja-JP":
                    dict.Source = new Uri("..\\Resources\\StringResources.ja-JP.xaml", UriKind.Relative);
                    break;
                case "ch-CN":
                    dict.Source = new Uri("..\\Resources\\StringResources.ch-CN.xaml", UriKind.Relative);
                    break;
                default:
                    dict.Source = new Uri("..\\Resources\\StringResources.xaml", UriKind.Relative);
                    break;
            }
            this.Resources.MergedDictionaries.Add(dict);
        }
        /// <summary>
        /// Both the UI culture and the formatting culture are set before SetLanguageDictionary,
        /// which chooses its file from CurrentCulture.
        /// </summary>
        private void en_Click(object sender, RoutedEventArgs e)
        {
            CultureInfo ci = new CultureInfo("en-US");
            System.Threading.Thread.CurrentThread.CurrentUICulture = ci;
            System.Threading.Thread.CurrentThread.CurrentCulture = ci;
            SetLanguageDictionary();
        }

        /// <summary>
        /// Same steps as en_Click with ja-JP, which selects the Japanese resource file.
        /// </summary>
        private void ja_Click(object sender, RoutedEventArgs e)
        {
            CultureInfo ci = new CultureInfo("ja-JP");
            System.Threading.Thread.CurrentThread.CurrentUICulture = ci;
            System.Threading.Thread.CurrentThread.CurrentCulture = ci;
            SetLanguageDictionary();
        }
    }
}
