/*
 * Handles connecting to the module through msaManager, reading its identification data, reading
 * pin states back and writing per-lane transmitter settings from sliders. Start-up and the
 * USB-instance combo list the adapter instances for the chosen device type. btn_Initialize uses
 * that selection to connect or disconnect. Once connected, the identification refresh switches
 * register 127 between pages 0 and 1 and turns raw bytes into text. The pin read-back maps adapter
 * port bits onto 0/1 slider values. Handlers that talk to the module bracket their work with
 * PauseMonitor and ResumeMonitor.
 */
using System;
using System.Runtime;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

using System.Security;

using QUAREDEX.Wrapper;

namespace QUAREDEX
{
    /// <summary>
    /// MainWindow.xaml의 상호 작용 논리
    /// </summary>
    public partial class MainWindow : Window
    {
        #region Event Handlers

        /// <summary>
        /// Fills the identification text boxes from lower memory (page 0) and page 1. The
        /// connection check comes before PauseMonitor, so the early return needs no matching
        /// ResumeMonitor.
        /// </summary>
        private void b_RefreshIdentification_Click_1(object sender, RoutedEventArgs e)
        {
            int temp_byte;
            // data is replaced before each read with a new array sized to the number of bytes
            // wanted. ReadI2c fills it through the ref parameter.
            byte[] data = new byte[1];
            string hexString = "";
            string asciiString = "";
            // Without a connection, the status list is replaced by a single prompt and no box is
            // touched.
            if (!msaManager.IsConnected())
            {
                lb_DisplayStatus.Items.Clear();
                lb_DisplayStatus.Items.Add("Please Connect to the device");
                return;
            }
            // Monitoring stays paused across every page switch and read below, until the
            // ResumeMonitor at the end.
            this.PauseMonitor();
            //Lower Memory
            msaManager.I2CWrite(127, 0);//set flat memory low page register
            // Byte 2 is formatted as two hex digits and turned back into an int by
            // StringIntoValue. Bit 6 of that value then picks the reconfiguration text.
            msaManager.ReadI2c(2, ref data);
            hexString = data[0].ToString("X2");
            temp_byte = msaManager.StringIntoValue(hexString);
            if (msaManager.IsBitSet(temp_byte, BITS.BIT6))
            {
                tb_SteppedConfigOnly.Text = "Supports only step-by-step reconfig";
            }
            else
            {
                tb_SteppedConfigOnly.Text = "Supports intervention-free reconfig";
            }

            // AscciiDisplay takes a start address, a byte count and 0. The vendor name is 16 bytes
            // from 129. Part number, revision, serial, date code and lot code below use the same
            // call shape with their own ranges.
            tb_VendorName.Text = msaManager.AscciiDisplay(129, 16, 0);
            // These msaManager helpers read and format their own fields, so this handler only
            // places their strings.
            tb_VendorOUI.Text = msaManager.vendorOUI();
            tb_VendorPartNumber.Text = msaManager.AscciiDisplay(148, 16, 0);
            tb_VendorRevision.Text = msaManager.AscciiDisplay(164, 2, 0);

            tb_WavelengthCenter.Text = msaManager.CenteredWavelength();
            tb_WavelengthTolerance.Text = msaManager.WavelengthTolerance();

            tb_VendorSerialNumber.Text = msaManager.AscciiDisplay(166, 16, 0);
            tb_VendorDataCode.Text = msaManager.AscciiDisplay(182, 8, 0);
            tb_VendorMisc224_255.Text = msaManager.VendorSpecific();
            tb_VendorLOTCode.Text = msaManager.AscciiDisplay(188, 2, 0);
            tb_MOduleID.Text = msaManager.ModuleID();

            //Upper Memory
            msaManager.I2CWrite(127, 1);//set flat memory high page register
            data = new byte[1];
            // With page 1 selected, byte 155 gives two flags: bit 7 picks the wavelength-control
            // text and bit 6 the tunable text.
            msaManager.ReadI2c(155, ref data);
            hexString = data[0].ToString("X2");
            temp_byte = msaManager.StringIntoValue(hexString);
            if (msaManager.IsBitSet(temp_byte, BITS.BIT7))
            {
                tb_wavelengthControl.Text = "Active wavelength control";
            }
            else
            {
                tb_wavelengthControl.Text = "No wavelength control";
            }
            // tunableInt keeps the whole byte 155 value, not just bit 6.
            tunableInt = temp_byte;
            if (msaManager.IsBitSet(temp_byte, BITS.BIT6))
            {
                tb_tunable.Text = "Transmitter tunable";
            }
            else
            {
                tb_tunable.Text = "Transmitter not tunable";
            }

            // Page 1 is written again before each later page-1 read. It stays selected until the
            // write of 0 further down.
            msaManager.I2CWrite(127, 1);
            data = new byte[1];
            // Bit 7 of page-1 byte 145 chooses between the cooled and uncooled text.
            msaManager.ReadI2c(145, ref data);
            hexString = data[0].ToString("X2");
            temp_byte = msaManager.StringIntoValue(hexString);
            if (msaManager.IsBitSet(temp_byte, BITS.BIT7))
            {
                tb_cooling.Text = "Cooled transmitter";
            }
            else
            {
                tb_cooling.Text = "Uncooled transmitter device";
            }

            tb_Connector.Text = msaManager.ConnectorID();

            // Byte 132 holds a length in its low six bits and a multiplier in bits 7 and 6: 00
            // gives x0.1, 01 gives x1 and 10 gives x10. For example, 0x4A is 01 with 10 in the low
            // bits, so it shows 10. 0x85 is 10 with 5, so it shows 50. With both top bits set, no
            // branch runs and the box shows 0.
            var temp_double = (double)0.0;
            msaManager.I2CWrite(127, 1);
            temp_byte = msaManager.ReadAddress(132);
            if (!msaManager.IsBitSet(temp_byte, BITS.BIT7) && !msaManager.IsBitSet(temp_byte, BITS.BIT6))
            {
                temp_byte &= 0x3F;
                // The masked int goes through its string form and is parsed back to get the double
                // that is scaled.
                temp_double = double.Parse(((int)temp_byte).ToString());
                temp_double *= 0.1;

            }
            else if (!msaManager.IsBitSet(temp_byte, BITS.BIT7) && msaManager.IsBitSet(temp_byte, BITS.BIT6))
            {
                temp_byte &= 0x3F;
                temp_double = double.Parse(((int)temp_byte).ToString());
                temp_double *= 1;

            }
            else if (msaManager.IsBitSet(temp_byte, BITS.BIT7) && !msaManager.IsBitSet(temp_byte, BITS.BIT6))
            {
                temp_byte &= 0x3F;
                temp_double = double.Parse(((int)temp_byte).ToString());
                temp_double *= 10;
            }
            // The double's default string form is displayed, so x1 and x10 results show as whole
            // numbers.
            tb_SingleModeFiber.Text = temp_double.ToString();

            msaManager.I2CWrite(127, 1);
            // Page-1 bytes 133 to 135 are doubled before display: a raw 25 shows as 50. Byte 136
            // is shown unscaled.
            temp_byte = msaManager.ReadAddress(133);
            temp_byte *= 2;//multiple fiber length standard by factor of 2 for OM5
            tTb_OM5MultiModeFiber.Text = temp_byte.ToString();

            msaManager.I2CWrite(127, 1);
            temp_byte = msaManager.ReadAddress(134);
            temp_byte *= 2;//multiple fiber length standard by factor of 2 for OM4
            tTb_OM4MultiModeFiber.Text = temp_byte.ToString();

            msaManager.I2CWrite(127, 1);
            temp_byte = msaManager.ReadAddress(135);
            temp_byte *= 2;//multiple fiber length standard by factor of 2 for OM3
            tb_OM3MultiModeFiber.Text = temp_byte.ToString();

            msaManager.I2CWrite(127, 1);
            temp_byte = msaManager.ReadAddress(136);
            tb_OM2MultiModeFiber.Text = temp_byte.ToString();

            // Back on page 0, byte 202 uses the same six-bit value and two-bit multiplier. Here
            // both top bits set means x100, so 0xC3 shows 300 and 0x45 shows 5.
            msaManager.I2CWrite(127, 0);
            temp_byte = msaManager.ReadAddress(202);
            temp_double = (double)0;
            if (!msaManager.IsBitSet(temp_byte, BITS.BIT7) && !msaManager.IsBitSet(temp_byte, BITS.BIT6))
            {
                temp_byte &= 0x3F;
                temp_double = double.Parse(((int)temp_byte).ToString());
                temp_double *= 0.1;
            }
            else if (!msaManager.IsBitSet(temp_byte, BITS.BIT7) && msaManager.IsBitSet(temp_byte, BITS.BIT6))
            {
                temp_byte &= 0x3F;
                temp_double = double.Parse(((int)temp_byte).ToString());
            }
            else if (msaManager.IsBitSet(temp_byte, BITS.BIT7) && !msaManager.IsBitSet(temp_byte, BITS.BIT6))
            {
                temp_byte &= 0x3F;
                temp_double = double.Parse(((int)temp_byte).ToString());
                temp_double *= 10;
            }
            else
            {
                temp_byte &= 0x3F;
                temp_double = double.Parse(((int)temp_byte).ToString());
                temp_double *= 100;
            }
            tb_Copper.Text = temp_double.ToString();

            msaManager.I2CWrite(127, 0);
            // Byte 212 values 0 to 17 are cast straight to DeviceTechnology and shown by name. 18
            // and above show RESERVED. The enum's numbering has to match the byte codes for 0 to
            // 17.
            temp_byte = msaManager.ReadAddress(212);
            if (temp_byte >= 18)
            {
                tb_DeviceTechnology.Text = DeviceTechnology.RESERVED.ToString();
            }
            else
            {
                tb_DeviceTechnology.Text = ((DeviceTechnology)temp_byte).ToString();
            }

            // The CLEI text is ten bytes from two reads: 8 from address 190 and 2 from address
            // 198. Both are copied into one buffer in that order.
            byte[] ClEI = new byte[10];
            msaManager.I2CWrite(127, 0);
            data = new byte[8];
            msaManager.ReadI2c(190, ref data);
            for (int i = 0; i < 8; i++)
            {
                ClEI[i] = data[i];
            }
            data = new byte[2];
            msaManager.ReadI2c(198, ref data);
            for (int i = 0; i < 2; i++)
            {
                ClEI[8 + i] = data[i];
            }
            asciiString = "";
            hexString = "";
            // Each byte becomes one char by its numeric value, so the box shows the ten bytes as
            // text in address order.
            for (int i = 0; i < 10; i++)
            {
                hexString += ClEI[i].ToString("X2");
                temp_byte = msaManager.StringIntoValue(ClEI[i].ToString("X2"));
                asciiString += Convert.ToChar(temp_byte).ToString();
            }
            tb_ClEICode.Text = asciiString;

            msaManager.I2CWrite(127, 0);
            data = new byte[1];
            // Bits 7 to 5 of byte 200 pick the power class. For example, 0x60 shifts to 3 and
            // shows Power Class 4. The three-bit mask limits the code to 0 to 7, so one of the
            // eight texts is always set.
            msaManager.ReadI2c(200, ref data);
            byte tempByte = data[0];
            switch ((tempByte >> 5) & 0x7)
            {
                case 0: tb_POwerClass.Text = "Power Class 1 Module (1.5 W max. power consumption)"; break;
                case 1: tb_POwerClass.Text = "Power Class 2 Module (3.5 W max. power consumption)"; break;
                case 2: tb_POwerClass.Text = "Power Class 3 Module (5.0 W max. power consumption)"; break;
                case 3: tb_POwerClass.Text = "Power Class 4 Module (7.0 W max. power consumption)"; break;
                case 4: tb_POwerClass.Text = "Power Class 5 Module (10.0 W max. power consumption)"; break;
                case 5: tb_POwerClass.Text = "Power Class 6 Module (12.0 W max. power consumption)"; break;
                case 6: tb_POwerClass.Text = "Power Class 7 Module (14.0 W max. power consumption)"; break;
                case 7: tb_POwerClass.Text = "Power Class 8 Module (>14 W max. power consumption)"; break;
            }

            msaManager.I2CWrite(127, 0);
            data = new byte[1];
            // Byte 201 counts quarter watts.
            msaManager.ReadI2c(201, ref data);
            hexString = data[0].ToString("X2");
            temp_byte = msaManager.StringIntoValue(hexString);
            // Math.Round rounds halves to even by default: 42 gives 10.5 and shows 10 W, while 43
            // gives 10.75 and shows 11 W.
            tb_MaxPower.Text = Math.Round((temp_byte * 0.25)).ToString() + " W";

            // Pairs with the PauseMonitor above. Page 0 is the page left selected when monitoring
            // resumes.
            ResumeMonitor();
        }

        /// <summary>
        /// Toggles the connection. A device type and a USB instance must both be selected. Then an
        /// unconnected adapter is connected and set up, or a connected one is disconnected.
        /// btn_Initialize is disabled while this runs and re-enabled on every path that passed the
        /// selection checks.
        /// </summary>
        private void btn_Initialize_Click(object sender, RoutedEventArgs e)
        {
            if (cb_deviceType.SelectedIndex < 0)
            {
                // A missing selection only shows a message box. Monitoring is not paused, so
                // nothing has to be resumed.
                MessageBox.Show("Please select a device.", "CMIS", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
            else if (cb_usbInst.SelectedIndex < 0)
            {
                MessageBox.Show("Please select a USB instance.", "CMIS", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
            else
            {
                this.PauseMonitor();
                // usbConTimesLost restarts at zero on every connect or disconnect attempt.
                usbConTimesLost = 0;
                btn_Initialize.IsEnabled = false;
                if (!msaManager.IsConnected())//not yet connected
                {
                    if (msaManager.Connect())
                    {
                        // A successful Connect locks the device type, instance and CMIS version
                        // controls. They are unlocked again on a failed connect or a disconnect.
                        this.enableMonitor = true;
                        b_StopMonitoring.IsEnabled = true;
                        cb_deviceType.IsEnabled = false;
                        cb_usbInst.IsEnabled = false;
                        cb_cmisVersionSwitch.IsEnabled = false;
                        lb_DisplayStatus.Items.Clear();
                        lb_DisplayStatus.Items.Add("Successful Connection");

                        // Ping fills fwinfo. Each Insert at index 0 pushes earlier lines down. The
                        // list then reads Board Firmware Info, Device ID, FW Rev, Compiled on and
                        // finally Successful Connection. Connected to Host is later inserted above
                        // them all.
                        if (msaManager.Ping(ref fwinfo) == false)
                        {
                            lb_DisplayStatus.Items.Insert(0, "Unable to get boad Firmware Information");
                        }
                        else
                        {
                            lb_DisplayStatus.Items.Insert(0, "Compiled on : " + fwinfo.DateAndTime);
                            lb_DisplayStatus.Items.Insert(0, "FW Rev. : " + fwinfo.FWRev);
                            lb_DisplayStatus.Items.Insert(0, "Device ID : " + fwinfo.FWDeviceID.ToString());
                            lb_DisplayStatus.Items.Insert(0, "Board Firmware Info:");
                        }
                        // fwRev is taken from fwinfo on both Ping outcomes. It decides which I2C
                        // rate combo is shown below.
                        fwRev = fwinfo.FWRev;

                        // For DeviceId 7, the slider is set to 3.3 and the hardware revision is
                        // built from GetHwRev bytes 1 and 2 as "major.minor". A buffer of {x, 2,
                        // 5} gives 2.5, and byte 0 is not used.
                        if (msaManager.DeviceId == 7)
                        {
                            sld_1_4064112.Value = 3.3;
                            byte[] hwRevInfo = new byte[3];
                            msaManager.GetHwRev(hwRevInfo);
                            hwRev = System.Convert.ToDouble(string.Format("{0}.{1}", hwRevInfo[1], hwRevInfo[2]));
                            gb_noise_4064112.Visibility = Visibility.Collapsed;
                        }

                        // For DeviceId 1 or 2, firmware revision 18 shows cb_i2cRate18 and
                        // revision 17 shows cb_i2cRate17. Any other revision leaves both combos as
                        // they were.
                        if (msaManager.DeviceId == 1 || msaManager.DeviceId == 2)
                        {
                            if (fwRev == 18)
                            {
                                cb_i2cRate17.Visibility = Visibility.Collapsed;
                                cb_i2cRate18.Visibility = Visibility.Visible;
                            }

                            if (fwRev == 17)
                            {
                                cb_i2cRate17.Visibility = Visibility.Visible;
                                cb_i2cRate18.Visibility = Visibility.Collapsed;
                            }
                        }

                        lb_DisplayStatus.Items.Insert(0, "Connected to Host");
                        // The ChangeStatus calls set the warning and OK indicator ellipses to
                        // their connected states.
                        ChangeStatus(ref elps_Warning, 2);
                        ChangeStatus(ref elps_OK, 1);
                        elps_connection.Fill = System.Windows.Media.Brushes.LimeGreen;
                        // The module is selected and powered, then the I2C rate is set to 100K.
                        // cb_i2cRateQDD is reset to its first entry alongside.
                        msaManager.SelectModule();
                        msaManager.SetPower(1);
                        msaManager.I2CConfig(I2CRate.I2C_100K);
                        cb_i2cRateQDD.SelectedIndex = 0;
                        // Only DeviceId 3 initializes the SFPDD user control.
                        if (msaManager.DeviceId == 3)
                        {
                            uc_SFPDDtabControl.InitializeSFPDD();
                        }
                        // The same button now disconnects, because this handler branches on
                        // IsConnected.
                        btn_Initialize.Content = "Disconnect";

                        elps_connection.Fill = System.Windows.Media.Brushes.LimeGreen;
                    }
                    else
                    {
                        // A failed Connect leaves the button text as Initialize and unlocks the
                        // combos so another device or instance can be picked.
                        this.enableMonitor = false;
                        cb_deviceType.IsEnabled = true;
                        cb_usbInst.IsEnabled = true;
                        cb_cmisVersionSwitch.IsEnabled = true;
                        ChangeStatus(ref elps_Warning, 0);
                        ChangeStatus(ref elps_OK, 2);
                    }
                }
                else//already connected
                {
                    // Monitoring is turned off and the selection controls unlocked before
                    // Disconnect is tried.
                    this.enableMonitor = false;
                    b_StopMonitoring.IsEnabled = false;
                    cb_deviceType.IsEnabled = true;
                    cb_usbInst.IsEnabled = true;
                    cb_cmisVersionSwitch.IsEnabled = true;
                    try
                    {
                        // Any exception raised inside this try is discarded. The button is still
                        // re-enabled and the monitor resumed below.
                        elps_connection.Fill = System.Windows.Media.Brushes.Red;
                        btn_Initialize.Content = "Initialize";
                        msaManager.Disconnect();
                        lb_DisplayStatus.Items.Clear();
                        lb_DisplayStatus.Items.Add("Disconnected.");
                        //update the status
                        ChangeStatus(ref elps_Warning, 2);
                        ChangeStatus(ref elps_OK, 2);
                        // All four indicator ellipses are set to the same state after a
                        // disconnect.
                        ChangeStatus(ref elps_ModuleFound, 2);
                        ChangeStatus(ref elps_ModuleNotFound, 2);
                    }
                    catch { }
                }
                // These lines run after connect, failed connect and disconnect alike.
                // ResumeMonitor pairs with the PauseMonitor above.
                btn_Initialize.IsEnabled = true;
                tbc_tabControl.IsEnabled = true;
                ResumeMonitor();
            }
        }

        /// <summary>
        /// Reads adapter port bits back into 0/1 slider values. With a null sender, every pin for
        /// the current DeviceId is refreshed. Otherwise the clicked button's name picks one group
        /// of pins. The connection check comes before PauseMonitor, so an early return needs no
        /// resume.
        /// </summary>
        private void b_get_Click(object sender, RoutedEventArgs e)
        {
            if (!msaManager.IsConnected())
            {
                return;
            }
            Byte port;
            this.PauseMonitor();
            #region DD responds Only
            if (sender == null)
            {
                // DeviceId 0 maps port 3 bits 1 to 4 to resetL, modSelL, lpMode and intL, and port
                // 1 bit 0 to modPrsL. For example, port 3 = 0x06 sets resetL and modSelL to 1 and
                // lpMode and intL to 0.
                if (msaManager.DeviceId == 0)
                {
                    port = msaManager.GetPort(3);//for ResetL
                    if (msaManager.IsBitSet(port, BITS.BIT1))
                    {
                        s_resetL.Value = 1;
                    }
                    else
                    {
                        s_resetL.Value = 0;
                    }
                    if (msaManager.IsBitSet(port, BITS.BIT2))
                    {
                        s_modSelL.Value = 1;
                    }
                    else
                    {
                        s_modSelL.Value = 0;
                    }
                    if (msaManager.IsBitSet(port, BITS.BIT3))
                    {
                        s_lpMode.Value = 1;
                    }
                    else
                    {
                        s_lpMode.Value = 0;
                    }
                    if (msaManager.IsBitSet(port, BITS.BIT4))
                    {
                        s_intL.Value = 1;
                    }
                    else
                    {
                        s_intL.Value = 0;
                    }
                    port = msaManager.GetPort(1);//for Interrupt_L
                    if (msaManager.IsBitSet(port, BITS.BIT0))
                    {
                        s_modPrsL.Value = 1;
                    }
                    else
                    {
                        s_modPrsL.Value = 0;
                    }
                }
                else if (msaManager.DeviceId == 7)
                {
                    // DeviceId 7 reads presence from port 1 bit 0 and the other three pins from
                    // port 3 bits 4, 1 and 3. GetPort is called once per pin, so each value comes
                    // from its own read.
                    if (msaManager.IsBitSet(msaManager.GetPort(1), BITS.BIT0))
                    {
                        s_prsn.Value = 1;
                    }
                    else
                    {
                        s_prsn.Value = 0;
                    }

                    if (msaManager.IsBitSet(msaManager.GetPort(3), BITS.BIT4))
                    {
                        s_int.Value = 1;
                    }
                    else
                    {
                        s_int.Value = 0;
                    }
                    if (msaManager.IsBitSet(msaManager.GetPort(3), BITS.BIT1))
                    {
                        s_rstn.Value = 1;
                    }
                    else
                    {
                        s_rstn.Value = 0;
                    }
                    if (msaManager.IsBitSet(msaManager.GetPort(3), BITS.BIT3))
                    {
                        s_lpWn.Value = 1;
                    }
                    else
                    {
                        s_lpWn.Value = 0;
                    }
                }
                else // plain EVB 400 Vertical Clam Shell works with both.
                {
                    // All other DeviceIds take every pin from one read of port 1: bit 0 for rstn,
                    // bit 1 for int, bit 4 for prsn and bit 5 for lpWn.
                    port = msaManager.GetPort(1);//for ResetL
                    if (msaManager.IsBitSet(port, BITS.BIT0))
                    {
                        s_rstn.Value = 1;
                    }
                    else
                    {
                        s_rstn.Value = 0;
                    }
                    if (msaManager.IsBitSet(port, BITS.BIT1))
                    {
                        s_int.Value = 1;
                    }
                    else
                    {
                        s_int.Value = 0;
                    }
                    if (msaManager.IsBitSet(port, BITS.BIT4))
                    {
                        s_prsn.Value = 1;
                    }
                    else
                    {
                        s_prsn.Value = 0;
                    }
                    if (msaManager.IsBitSet(port, BITS.BIT5))
                    {
                        s_lpWn.Value = 1;
                    }
                    else
                    {
                        s_lpWn.Value = 0;
                    }
                }
            }
            else
            #endregion
            #region DD Only
            switch (((Button)sender).Name)
            {
                // The switch is the else branch of the null-sender test, because the region
                // directives between them are not statements. This button refreshes only resetL,
                // modSelL and lpMode, from the same port 3 bits as the DeviceId 0 path.
                case "btn_getQDD_RW":
                    port = msaManager.GetPort(3);//for ResetL
                    if (msaManager.IsBitSet(port, BITS.BIT1))
                    {
                        s_resetL.Value = 1;
                    }
                    else
                    {
                        s_resetL.Value = 0;
                    }
                    if (msaManager.IsBitSet(port, BITS.BIT2))
                    {
                        s_modSelL.Value = 1;
                    }
                    else
                    {
                        s_modSelL.Value = 0;
                    }
                    if (msaManager.IsBitSet(port, BITS.BIT3))
                    {
                        s_lpMode.Value = 1;
                    }
                    else
                    {
                        s_lpMode.Value = 0;
                    }
                    break;
                // This button refreshes intL from port 3 bit 4 and modPrsL from port 1 bit 0,
                // matching the DeviceId 0 full refresh.
                case "btn_getQDD_R":
                    port = msaManager.GetPort(3);//for QSFP-DD only
                    if (msaManager.IsBitSet(port, BITS.BIT4))
                    {
                        s_intL.Value = 1;
                    }
                    else
                    {
                        s_intL.Value = 0;
                    }
                    port = msaManager.GetPort(1);//for Interrupt_L
                    if (msaManager.IsBitSet(port, BITS.BIT0))
                    {
                        s_modPrsL.Value = 1;
                    }
                    else
                    {
                        s_modPrsL.Value = 0;
                    }
                    break;
            #endregion
            #region OSFP Only
                case "btn_getOSFP_RW":
                    // DeviceId 7 reads rstn and lpWn from port 3 bits 1 and 3 and leaves the case
                    // early. Other devices use port 1 bits 0 and 5.
                    if (msaManager.DeviceId == 7)
                    {
                        if (msaManager.IsBitSet(msaManager.GetPort(3), BITS.BIT1))
                        {
                            s_rstn.Value = 1;
                        }
                        else
                        {
                            s_rstn.Value = 0;
                        }
                        if (msaManager.IsBitSet(msaManager.GetPort(3), BITS.BIT3))
                        {
                            s_lpWn.Value = 1;
                        }
                        else
                        {
                            s_lpWn.Value = 0;
                        }
                        break;
                    }
                    port = msaManager.GetPort(1);//for ResetL
                    if (msaManager.IsBitSet(port, BITS.BIT0))
                    {
                        s_rstn.Value = 1;
                    }
                    else
                    {
                        s_rstn.Value = 0;
                    }
                    if (msaManager.IsBitSet(port, BITS.BIT5))
                    {
                        s_lpWn.Value = 1;
                    }
                    else
                    {
                        s_lpWn.Value = 0;
                    }
                    break;
                case "btn_getOSFP_R":
                    // DeviceId 7 reads prsn from port 1 bit 0 and int from port 3 bit 4. Other
                    // devices take int and prsn from bits 1 and 4 of a single port 1 read.
                    if (msaManager.DeviceId == 7)
                    {
                        if (msaManager.IsBitSet(msaManager.GetPort(1), BITS.BIT0))
                        {
                            s_prsn.Value = 1;
                        }
                        else
                        {
                            s_prsn.Value = 0;
                        }



                        if (msaManager.IsBitSet(msaManager.GetPort(3), BITS.BIT4))
                        {

                            s_int.Value = 1;
                        }
                        else
                        {
                            s_int.Value = 0;
                        }
                    }
                    else
                    {
                        port = msaManager.GetPort(1);//for Interrupt_L
                        if (msaManager.IsBitSet(port, BITS.BIT1))
                        {
                            s_int.Value = 1;
                        }
                        else
                        {
                            s_int.Value = 0;
                        }
                        if (msaManager.IsBitSet(port, BITS.BIT4))
                        {
                            s_prsn.Value = 1;
                        }
                        else
                        {
                            s_prsn.Value = 0;
                        }
                    }
                    break;
                // Any other button name changes no slider, but the monitor is still resumed.
                default:
                    break;
            }
        #endregion
            // Pairs with the PauseMonitor at the top on both the null-sender and button paths.
            this.ResumeMonitor();
        }

        /// <summary>
        /// Lists up to 32 adapter instances for the selected device type. Casting SelectedIndex to
        /// DEVICETYPE assumes the combo order matches the enum values.
        /// </summary>
        public void refresh_cb_usbInst()
        {
            ushort[] Instance = new ushort[32];
            deviceCount = CMISAPIWrapper.EnumerateDevices((DEVICETYPE)cb_deviceType.SelectedIndex, Instance);
            cb_usbInst.Items.Clear();
            // The list is cleared first, and the first instance is selected only when at least one
            // device was found. An empty result leaves no selection, which btn_Initialize rejects.
            if (deviceCount > 0)
            {
                for (int i = 0; i < deviceCount; ++i)
                {
                    cb_usbInst.Items.Add(Instance[i]);
                }
                cb_usbInst.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Re-enumerates each time the list opens. Unlike refresh_cb_usbInst, it sets no selection.
        /// Clearing the items drops the previous one, so an instance has to be picked again before
        /// btn_Initialize accepts it.
        /// </summary>
        private void cb_usbInst_DropDownOpened(object sender, EventArgs e)
        {
            // With no device type chosen, nothing is enumerated and the existing items stay.
            if (cb_deviceType.SelectedIndex == -1)
            {
                return;
            }
            ushort[] Instance = new ushort[32];
            deviceCount = CMISAPIWrapper.EnumerateDevices((DEVICETYPE)cb_deviceType.SelectedIndex, Instance);
            cb_usbInst.Items.Clear();
            for (int i = 0; i < deviceCount; ++i)
            {
                cb_usbInst.Items.Add(Instance[i]);
            }
        }



        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Defaults the device type to QDD at start-up. The cast-back below relies on the
            // index and enum values matching.
            cb_deviceType.SelectedIndex = (int)DEVICETYPE.QDD;
            ushort[] Instance = new ushort[32];
            // Enumeration runs for the QDD type just set, filling the instance list before the
            // window is used.
            deviceCount = CMISAPIWrapper.EnumerateDevices((DEVICETYPE)cb_deviceType.SelectedIndex, Instance);
            cb_usbInst.Items.Clear();
            for (int i = 0; i < deviceCount; ++i)
            {
                cb_usbInst.Items.Add(Instance[i]);
            }
            cb_usbInst.SelectedIndex = 0;
        }
        #endregion

        #region Slider for Test Page
        /// <summary>
        /// Mirrors each equalizer slider into its text box, truncating to an int: s_equN feeds
        /// tb_eq(N+1), so 7.9 shows as 7. Slider names not listed update nothing.
        /// </summary>
        private void s_equ_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            Slider sld = sender as Slider;
            int x = (int)sld.Value;
            switch (sld.Name)
            {
                case "s_equ0":
                    tb_eq1.Text = x.ToString();
                    break;
                case "s_equ1":
                    tb_eq2.Text = x.ToString();
                    break;
                case "s_equ2":
                    tb_eq3.Text = x.ToString();
                    break;
                case "s_equ3":
                    tb_eq4.Text = x.ToString();
                    break;
                case "s_equ4":
                    tb_eq5.Text = x.ToString();
                    break;
                case "s_equ5":
                    tb_eq6.Text = x.ToString();
                    break;
                case "s_equ6":
                    tb_eq7.Text = x.ToString();
                    break;
                case "s_equ7":
                    tb_eq8.Text = x.ToString();
                    break;
            }
        }

        /// <summary>
        /// Uses the same mapping for pre-emphasis, but shows the double as it is, so 2.5 stays 2.5.
        /// </summary>
        private void s_pre_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            Slider sld = sender as Slider;
            double x = sld.Value;
            switch (sld.Name)
            {
                case "s_pre0":
                    tb_pre1.Text = x.ToString();
                    break;
                case "s_pre1":
                    tb_pre2.Text = x.ToString();
                    break;
                case "s_pre2":
                    tb_pre3.Text = x.ToString();
                    break;
                case "s_pre3":
                    tb_pre4.Text = x.ToString();
                    break;
                case "s_pre4":
                    tb_pre5.Text = x.ToString();
                    break;
                case "s_pre5":
                    tb_pre6.Text = x.ToString();
                    break;
                case "s_pre6":
                    tb_pre7.Text = x.ToString();
                    break;
                case "s_pre7":
                    tb_pre8.Text = x.ToString();
                    break;
            }
        }


        /// <summary>
        /// Writes one lane's equalizer value to page 0x10 on mouse release instead of on every
        /// value change. For lane N, control register 145+N keeps its upper nibble and gets 2N+1
        /// (0x1, 0x3 up to 0xF) in its lower nibble. The value goes into register 156+N/2, with
        /// even lanes in the low nibble and odd lanes in the high nibble.
        /// </summary>
        private void s_equ_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Slider sld = sender as Slider;
            int temp = 0;
            int tral;
            int x = (int)sld.Value;
            this.PauseMonitor();
            // Page 0x10 is selected before any access and is not switched back afterwards.
            msaManager.I2CWrite(127, 0x10);
            switch (sld.Name)
            {
                case "s_equ0":
                case "s_equ0_sfp":
                    // Read-modify-write keeps the upper nibble: 0xA4 becomes 0xA1 for lane 0. The
                    // _sfp sliders share lanes 0 and 1.
                    int tx1EqOLD = msaManager.ReadAddress(145) & 0xF0;
                    tral = 0x1;
                    temp = tx1EqOLD | tral;
                    msaManager.I2CWrite(145, temp);
                    // Lane 0 fills the low nibble and lane 1's high nibble is kept. x is expected
                    // in 0 to 15, since it is ORed in unmasked.
                    temp = (msaManager.ReadAddress(156) & 0xF0) | x;
                    msaManager.I2CWrite(156, temp);
                    break;
                case "s_equ1":
                case "s_equ1_sfp":
                    int tx2EqOLD = msaManager.ReadAddress(146) & 0xF0;
                    tral = 0x3;
                    temp = tx2EqOLD | tral;
                    msaManager.I2CWrite(146, temp);
                    temp = msaManager.ReadAddress(156);
                    // Odd lanes shift the value into the high nibble and keep the low one.
                    // Register 0x23 with a value of 5 becomes 0x53.
                    x = x << 4;
                    temp = (temp & 0x0F) | (x);
                    msaManager.I2CWrite(156, temp);
                    break;
                case "s_equ2":
                    int tx3EqOLD = msaManager.ReadAddress(147) & 0xF0;
                    tral = 0x5;
                    temp = tx3EqOLD | tral;
                    msaManager.I2CWrite(147, temp);
                    temp = (msaManager.ReadAddress(157) & 0xF0) | x;
                    msaManager.I2CWrite(157, temp);
                    break;
                case "s_equ3":
                    int tx4EqOLD = msaManager.ReadAddress(148) & 0xF0;
                    tral = 0x7;
                    temp = tx4EqOLD | tral;
                    msaManager.I2CWrite(148, temp);
                    temp = msaManager.ReadAddress(157);
                    x = x << 4;
                    temp = (temp & 0x0F) | (x);
                    msaManager.I2CWrite(157, temp);
                    break;
                case "s_equ4":
                    int tx5EqOLD = msaManager.ReadAddress(149) & 0xF0;
                    tral = 0x9;
                    temp = tx5EqOLD | tral;
                    msaManager.I2CWrite(149, temp);
                    temp = (msaManager.ReadAddress(158) & 0xF0) | x;
                    msaManager.I2CWrite(158, temp);
                    break;
                case "s_equ5":
                    int tx6EqOLD = msaManager.ReadAddress(150) & 0xF0;
                    tral = 0xB;
                    temp = tx6EqOLD | tral;
                    msaManager.I2CWrite(150, temp);
                    temp = msaManager.ReadAddress(158);
                    x = x << 4;
                    temp = (temp & 0x0F) | (x);
                    msaManager.I2CWrite(158, temp);
                    break;
                case "s_equ6":
                    int tx7EqOLD = msaManager.ReadAddress(151) & 0xF0;
                    tral = 0xD;
                    temp = tx7EqOLD | tral;
                    msaManager.I2CWrite(151, temp);
                    temp = (msaManager.ReadAddress(159) & 0xF0) | x;
                    msaManager.I2CWrite(159, temp);
                    break;
                case "s_equ7":
                    int tx8EqOLD = msaManager.ReadAddress(152) & 0xF0;
                    tral = 0xF;
                    temp = tx8EqOLD | tral;
                    msaManager.I2CWrite(152, temp);
                    temp = msaManager.ReadAddress(159);
                    x = x << 4;
                    temp = (temp & 0x0F) | (x);
                    msaManager.I2CWrite(159, temp);
                    break;
            }
            ResumeMonitor();
        }
        /// <summary>
        /// Uses the same register scheme as the equalizer handler, but the values go to registers
        /// 162 to 165. The slider value is doubled and truncated first, so half steps become
        /// integer codes: 3.5 writes 7 and 3.7 writes 7.
        /// </summary>
        private void s_pre_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Exceptions raised in this block are caught here, and ResumeMonitor is still called.
            try
            {
                Slider sld = sender as Slider;
                int temp = 0;
                int tral;
                int x = (int)(sld.Value * 2.0);
                this.PauseMonitor();
                msaManager.I2CWrite(127, 0x10);
                switch (sld.Name)
                {
                    case "s_pre0":
                    case "s_pre0_sfp":
                        int tx1EqOLD = msaManager.ReadAddress(145) & 0xF0;
                        tral = 0x1;
                        temp = tx1EqOLD | tral;
                        msaManager.I2CWrite(145, temp);
                        // Lane 0's doubled value fills the low nibble of 162, and lane 1's high
                        // nibble is kept.
                        temp = (msaManager.ReadAddress(162) & 0xF0) | x;
                        msaManager.I2CWrite(162, temp);
                        break;
                    case "s_pre1":
                    case "s_pre1_sfp":
                        int tx2EqOLD = msaManager.ReadAddress(146) & 0xF0;
                        tral = 0x3;
                        temp = tx2EqOLD | tral;
                        msaManager.I2CWrite(146, temp);
                        temp = msaManager.ReadAddress(162);
                        // Odd lanes shift the doubled value into the high nibble. With a slider at
                        // 2.5, x is 5, and register 0x23 becomes 0x53.
                        x = x << 4;
                        temp = (temp & 0x0F) | (x);
                        msaManager.I2CWrite(162, temp);
                        break;
                    case "s_pre2":
                        int tx3EqOLD = msaManager.ReadAddress(147) & 0xF0;
                        tral = 0x5;
                        temp = tx3EqOLD | tral;
                        msaManager.I2CWrite(147, temp);
                        temp = (msaManager.ReadAddress(163) & 0xF0) | x;
                        msaManager.I2CWrite(163, temp);
                        break;
                    case "s_pre3":
                        int tx4EqOLD = msaManager.ReadAddress(148) & 0xF0;
                        tral = 0x7;
                        temp = tx4EqOLD | tral;
                        msaManager.I2CWrite(148, temp);
                        temp = msaManager.ReadAddress(163);
                        x = x << 4;
                        temp = (temp & 0x0F) | (x);
                        msaManager.I2CWrite(163, temp);
                        break;
                    case "s_pre4":
                        int tx5EqOLD = msaManager.ReadAddress(149) & 0xF0;
                        tral = 0x9;
                        temp = tx5EqOLD | tral;
                        msaManager.I2CWrite(149, temp);
                        temp = (msaManager.ReadAddress(164) & 0xF0) | x;
                        msaManager.I2CWrite(164, temp);
                        break;
                    case "s_pre5":
                        int tx6EqOLD = msaManager.ReadAddress(150) & 0xF0;
                        tral = 0xB;
                        temp = tx6EqOLD | tral;
                        msaManager.I2CWrite(150, temp);
                        temp = msaManager.ReadAddress(164);
                        x = x << 4;
                        temp = (temp & 0x0F) | (x);
                        msaManager.I2CWrite(164, temp);
                        break;
                    case "s_pre6":
                        int tx7EqOLD = msaManager.ReadAddress(151) & 0xF0;
                        tral = 0xD;
                        temp = tx7EqOLD | tral;
                        msaManager.I2CWrite(151, temp);
                        temp = (msaManager.ReadAddress(165) & 0xF0) | x;
                        msaManager.I2CWrite(165, temp);
                        break;
                    case "s_pre7":
                        int tx8EqOLD = msaManager.ReadAddress(152) & 0xF0;
                        tral = 0xF;
                        temp = tx8EqOLD | tral;
                        msaManager.I2CWrite(152, temp);
                        temp = msaManager.ReadAddress(165);
                        x = x << 4;
                        temp = (temp & 0x0F) | (x);
                        msaManager.I2CWrite(165, temp);
                        break;
                }
            }
            catch (Exception)
            {
                ResumeMonitor();
            }
            ResumeMonitor();
        }
        #endregion
    }
}
