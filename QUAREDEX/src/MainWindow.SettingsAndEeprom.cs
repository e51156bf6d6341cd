/*
 * Handles the main window's settings controls and reads, checksums and unlocks a module's
 * identification memory over I2C through the shared msaManager. Most handlers first check
 * msaManager.IsConnected and, if it is not connected, put a status line in the list box instead of
 * touching the bus. Register 0x7F is written with a page number before reading upper-memory
 * registers, so each page select must come before the group of reads it governs. On the EEPROM
 * tab, readEEPROMProgramming fills the text boxes and cb_multiplier_SelectionChanged keeps the
 * length multipliers in programmableFields. btn_calculateChecksums_Click then rebuilds both pages
 * from those boxes and sums them. Handlers that change port or password registers wrap the bus
 * access in PauseMonitor and ResumeMonitor.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows.Media;
using System.Threading;
using System.Diagnostics;
using System.Linq.Expressions;
using System.Windows.Input;
using QUAREDEX.Wrapper;

namespace QUAREDEX
{
    public partial class MainWindow : Window
    {

        /// <summary>
        /// The culture is set on the current thread, which for a click handler is the UI thread, so
        /// both display and formatting culture change before SetLanguageDictionary is called.
        /// </summary>
        private void ch_Click(object sender, RoutedEventArgs e)
        {
            var co = new System.Globalization.CultureInfo("ch-CN");
            System.Threading.Thread.CurrentThread.CurrentUICulture = co;
            System.Threading.Thread.CurrentThread.CurrentCulture = co;
            SetLanguageDictionary();

        }

        /// <summary>
        /// Opens the fixed web address through Process.Start, which hands it to the system's
        /// default handler when the image is left-clicked.
        /// </summary>
        private void image3_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.vendor.example");
        }

        /// <summary>
        /// is_mw is the inverse of the dBm radio button; IsChecked is a nullable bool, so both
        /// unchecked and indeterminate states give is_mw true.
        /// </summary>
        private void rb_mw_Click(object sender, RoutedEventArgs e)
        {
            if (rb_dbm.IsChecked == true)
            {
                is_mw = false;
            }
            else
            {
                is_mw = true;
            }
        }

        /// <summary>
        /// One handler serves several I2C rate combo boxes; the sender's name, DeviceId and fwRev
        /// decide which box is read. The QDD box's index is cast straight to I2CRate, so its item
        /// order must match the enum's order.
        /// </summary>
        private void cb_i2cRate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!msaManager.IsConnected())
            {
                lb_DisplayStatus.Items.Clear();
                lb_DisplayStatus.Items.Add("Please Connect to the device");
                return;
            }
            ComboBox control = sender as ComboBox;
            if (control.Name == "cb_i2cRateQDD")
            {
                msaManager.I2CConfig((I2CRate)cb_i2cRateQDD.SelectedIndex);
                return;
            }
            // For device id 8 the sender's index 0 to 5 maps onto 10K, 50K, 100K, 200K, 300K and
            // 400K; any other index leaves the rate unchanged.
            if (msaManager.DeviceId == 8)
            {
                switch (control.SelectedIndex)
                {
                    case 0:
                        msaManager.I2CConfig(I2CRate.I2C_10K);
                        break;
                    case 1:
                        msaManager.I2CConfig(I2CRate.I2C_50K);
                        break;
                    case 2:
                        msaManager.I2CConfig(I2CRate.I2C_100K);
                        break;
                    case 3:
                        msaManager.I2CConfig(I2CRate.I2C_200K);
                        break;
                    case 4:
                        msaManager.I2CConfig(I2CRate.I2C_300K);
                        break;
                    case 5:
                        msaManager.I2CConfig(I2CRate.I2C_400K);
                        break;
                    default:
                        break;
                }
            }

            // This block reads cb_i2cRate18 rather than the sender, so the applied rate follows
            // that box whichever combo fired.
            if (fwRev == 18 || msaManager.DeviceId == 7)
            {
                switch (cb_i2cRate18.SelectedIndex)
                {
                    case 0:
                        msaManager.I2CConfig(I2CRate.I2C_10K);
                        break;
                    case 1:
                        msaManager.I2CConfig(I2CRate.I2C_50K);
                        break;
                    case 2:
                        msaManager.I2CConfig(I2CRate.I2C_100K);
                        break;
                    case 3:
                        msaManager.I2CConfig(I2CRate.I2C_200K);
                        break;
                    case 4:
                        msaManager.I2CConfig(I2CRate.I2C_300K);
                        break;
                    case 5:
                        msaManager.I2CConfig(I2CRate.I2C_400K);
                        break;
                    default:
                        break;
                }
            }
            // Firmware revision 17 offers only two rates: index 0 gives 100K and index 1 gives
            // 400K.
            if (fwRev == 17)
            {
                switch (cb_i2cRate17.SelectedIndex)
                {
                    case 0:
                        msaManager.I2CConfig(I2CRate.I2C_100K);
                        return;
                    case 1:
                        msaManager.I2CConfig(I2CRate.I2C_400K);
                        break;
                    default:
                        return;
                }
            }
        }

        /// <summary>
        /// The abort is wrapped in a catch-all, so any exception it throws is only written to debug
        /// output and the disconnect below still runs. msaManager is checked for null because no
        /// manager may exist yet when the window closes.
        /// </summary>
        private void Window_Closed(object sender, EventArgs e)
        {
            try
            {
                MulThread.Abort();
            }
            catch
            {
                System.Diagnostics.Debug.Print("MulThread is inactive");
            }

            if (msaManager != null)
            {
                if (msaManager.IsConnected())
                {
                    msaManager.Disconnect();
                }
            }
        }

        /// <summary>
        /// The box holds prompt text, and it is cleared on focus only while it still equals that
        /// exact prompt, so a typed page number survives refocusing; the text turns black in both
        /// cases.
        /// </summary>
        private void tbox_pageNum_GotFocus(object sender, RoutedEventArgs e)
        {
            if (tbox_pageNum.Text.ToString() == "Please enter page number")
            {
                tbox_pageNum.Clear();
            }

            tbox_pageNum.Foreground = Brushes.Black;
        }

        private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)

        {
            // SelectionChanged is a routed event that bubbles up from nested selectors such as
            // combo boxes and inner tab controls. Comparing OriginalSource with the two tab
            // controls ignores those, so a selection change inside a tab does not trigger a
            // refresh.
            if (e.OriginalSource != tbc_tabControl && e.OriginalSource != cdb_tab_control)
                return;

            // Each selected tab refreshes its view by calling its refresh handler directly, so
            // handlers reached this way receive null for both sender and event arguments.
            if (ti_intmasks.IsSelected)
                b_RefreshInterrupt_Click(null, null);
            if (ti_controls.IsSelected)
                b_refreshControls2_Click(null, null);
            if (ti_ident.IsSelected)
                b_RefreshIdentification_Click_1(null, null);
            if (ti_options.IsSelected)
                b_refreshOptions_Click(null, null);
            if (ti_LoadSave.IsSelected)
            {
                FillMSADescription();
                b_RefreshLoadSave_Click(null, null);
            }
            if (ti_LoadSave10h.IsSelected)
            {
                FillMSADescription2();
                b_Refresh10h_Click(null, null);
            }
            if (ti_I2CRW.IsSelected)
                b_RefreshRdWr_Click(null, null);
            if (ti_lowSpeedSignalsQDD.IsSelected || ti_lowSpeedSignalsOSFP.IsSelected)
                b_get_Click(null, null);
            if (cdb_tab.IsSelected)
            {
                if (cdb_sub_tab_3.IsSelected)
                {
                    refresh_FW_rev_Click(null, null);
                }
                if (cdb_sub_tab_5.IsSelected)
                {
                    btn_licenseChecker_Click(null, null);
                }
            }
            // Selecting the EEPROM programming tab pauses background monitoring and disables the
            // stop-monitoring button while the page is read. Selecting any other top-level tab
            // re-enables the button and resumes monitoring.
            if (ti_eepromProgramming.IsSelected)
            {
                PauseMonitor();
                b_StopMonitoring.IsEnabled = false;
                btn_refreshPage_Click(null, null);
            }
            else
            {
                b_StopMonitoring.IsEnabled = true;
                ResumeMonitor();
            }
            if (ti_page15h21h.IsSelected)
            {
                // Both branches select upper page 01h through register 0x7F before reading its
                // advertisement bytes. Bit 6 of register 0x9B is taken as support for page 12h,
                // and bit 3 of 0x91 as support for page 15h; only the first returned byte is
                // tested.
                if (cb_page1215.SelectedItem == cbi_12h)
                {
                    msaManager.I2CWrite(0x7F, 0x01);

                    byte[] pageSupop = msaManager.I2CRead(0x9B);

                    lbl_page12SupportMessage.Content = (msaManager.IsBitSet(pageSupop[0], BITS.BIT6) ? "Page 12h supported" : "Page 12h not supported");

                }
                else
                {
                    msaManager.I2CWrite(0x7F, 0x01);

                    byte[] pageSupop = msaManager.I2CRead(0x91);
                    lbl_page12SupportMessage.Content = (msaManager.IsBitSet(pageSupop[0], BITS.BIT3) ? "Page 15h supported" : "Page 15h not supported");
                }
                FillMSADescription3();
                b_Refresh1215h_Click(null, null);
            }

            if (ti_ml4064_piControls.IsSelected)
            {
                btnPI_licenseChecker_Click(null, null);
            }
        }

        /// <summary>
        /// Handles the license event when the check is performed.
        /// </summary>
        /// <param name="enable">true if the firmware is the latest</param>
        private void LicenseCheckEvent(bool enable)
        {
            isLatestFW = enable;
        }

        /// <summary>
        /// Mirrors each of eight sliders into a text box; slider names are zero-based and box names
        /// one-based, so s_post0 writes tb_post1 through s_post7 writing tb_post8. The value is
        /// formatted with the thread's current culture.
        /// </summary>
        private void s_post_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)

        {
            Slider control = sender as Slider;
            double value = control.Value;
            string name = control.Name;
            switch (name)
            {
                case "s_post0":
                    tb_post1.Text = value.ToString();
                    break;
                case "s_post1":
                    tb_post2.Text = value.ToString();
                    break;
                case "s_post2":
                    tb_post3.Text = value.ToString();
                    break;
                case "s_post3":
                    tb_post4.Text = value.ToString();
                    break;
                case "s_post4":
                    tb_post5.Text = value.ToString();
                    break;
                case "s_post5":
                    tb_post6.Text = value.ToString();
                    break;
                case "s_post6":
                    tb_post7.Text = value.ToString();
                    break;
                case "s_post7":
                    tb_post8.Text = value.ToString();
                    break;
            }
        }

        /// <summary>
        /// Only enables the Initialize button when an instance is selected; disabling it is left to
        /// the SelectionChanged handler.
        /// </summary>
        private void cb_usbInst_DropDownClosed(object sender, EventArgs e)
        {
            if (cb_usbInst.SelectedIndex > -1)
            {
                btn_Initialize.IsEnabled = true;
            }
        }

        /// <summary>
        /// Each new selection builds a fresh MSAManager from the device type index, cast to
        /// DEVICETYPE, and the selected USB instance; SelectedValue must hold a boxed ushort for
        /// the unboxing cast to succeed. The manager is then handed to the user control for its
        /// DeviceId (3 or 6, 8, or 4), and other ids initialize no control.
        /// </summary>
        private void cb_usbInst_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cb_usbInst.SelectedIndex > -1)
            {
                btn_Initialize.IsEnabled = true;
                msaManager = new MSAManager((QUAREDEX.Wrapper.DEVICETYPE)cb_deviceType.SelectedIndex, (ushort)cb_usbInst.SelectedValue);
                if (msaManager.DeviceId == 3 || msaManager.DeviceId == 6)
                {
                    uc_SFPDDtabControl.Initialize(msaManager);
                }
                if (msaManager.DeviceId == 8)
                {
                    uc_OSFP_XD.Initialize(msaManager);
                }
                if (msaManager.DeviceId == 4)
                {
                    uc_QSFPtabControl.Initialize(msaManager);
                }
            }
            else
            {
                btn_Initialize.IsEnabled = false;
            }

        }

        /// <summary>
        /// Rebuilds the device type list for each CMIS version. Index 0 gives four entries and
        /// CMISVERSION 3, index 1 gives eight and 4, and index 2 gives nine and 5.
        /// cb_usbInst_SelectionChanged casts the device type index to DEVICETYPE, so the entries
        /// must keep this order. Each branch resets the selection to the first entry, and only the
        /// version 5 branch shows the output status group, the stepped-config fields and the page
        /// 15h/21h tab.
        /// </summary>
        private void cb_cmisVersionSwitch_DropDownClosed(object sender, EventArgs e)
        {
            switch (cb_cmisVersionSwitch.SelectedIndex)
            {
                case 0:
                    {
                        gb_dataPathControl.Header = "DataPathPwrUp";

                        cb_deviceType.Items.Clear();
                        cb_deviceType.Items.Add("QDD Host");
                        cb_deviceType.Items.Add("OSFP Host");
                        cb_deviceType.Items.Add("ML4064-TR");
                        cb_deviceType.Items.Add("ML4064-MCB-112-BC");
                        App.CMISVERSION = 3;
                        cb_deviceType.SelectedIndex = 0;
                        gb_outputStatus.Visibility = Visibility.Collapsed;
                        tb_SteppedConfigOnly.Visibility = Visibility.Collapsed;
                        label39_SteppedConfigOnly.Visibility = Visibility.Collapsed;
                        ti_page15h21h.Visibility = Visibility.Collapsed;
                    }
                    break;
                case 1:
                    {

                        gb_dataPathControl.Header = "DataPathDeInit";

                        cb_deviceType.Items.Clear();
                        cb_deviceType.Items.Add("QDD Host");
                        cb_deviceType.Items.Add("OSFP Host");
                        cb_deviceType.Items.Add("ML4064-TR");
                        cb_deviceType.Items.Add("ML4064-MCB-112-BC");
                        cb_deviceType.Items.Add("SFP-DD");
                        cb_deviceType.Items.Add("QSFP");
                        cb_deviceType.Items.Add("ML4062-TR");
                        cb_deviceType.Items.Add("DSFP");
                        App.CMISVERSION = 4;
                        cb_deviceType.SelectedIndex = 0;
                        gb_outputStatus.Visibility = Visibility.Collapsed;
                        tb_SteppedConfigOnly.Visibility = Visibility.Collapsed;
                        label39_SteppedConfigOnly.Visibility = Visibility.Collapsed;
                        ti_page15h21h.Visibility = Visibility.Collapsed;
                    }
                    break;
                case 2:
                    {
                        gb_dataPathControl.Header = "DataPathDeInit";

                        cb_deviceType.Items.Clear();
                        cb_deviceType.Items.Add("QDD Host");
                        cb_deviceType.Items.Add("OSFP Host");
                        cb_deviceType.Items.Add("ML4064-TR");
                        cb_deviceType.Items.Add("ML4064-MCB-112-BC");
                        cb_deviceType.Items.Add("SFP-DD");
                        cb_deviceType.Items.Add("QSFP");
                        cb_deviceType.Items.Add("ML4062-TR");
                        cb_deviceType.Items.Add("DSFP");
                        cb_deviceType.Items.Add("OSFP-XD");
                        App.CMISVERSION = 5;
                        cb_deviceType.SelectedIndex = 0;
                        gb_outputStatus.Visibility = Visibility.Visible;
                        tb_SteppedConfigOnly.Visibility = Visibility.Visible;
                        label39_SteppedConfigOnly.Visibility = Visibility.Visible;
                        ti_page15h21h.Visibility = Visibility.Visible;
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Does a read-modify-write of port 3: each slider clears its bit when at 0 and sets it
        /// otherwise, leaving the other bits as read. s_resetL uses 0x02, s_modSelL 0x04 and
        /// s_lpMode 0x08; for example, a read of 0x0F with s_modSelL at 0 writes back 0x0B.
        /// Monitoring stays paused from before the read until after the write.
        /// </summary>
        private void s_lowSpeedSignalsQDD_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (!msaManager.IsConnected())
            {
                lb_DisplayStatus.Items.Clear();
                lb_DisplayStatus.Items.Add("Please Connect to the device");
                return;
            }
            Slider control = sender as Slider;
            byte value = 0;
            PauseMonitor();
            value = msaManager.GetPort(3);

            switch (control.Name)
            {
                case "s_resetL":
                    if (s_resetL.Value == 0)
                        value = (byte)(value & ~(0x02));
                    else
                        value = (byte)(value | 0x02);
                    break;
                case "s_modSelL":
                    if (s_modSelL.Value == 0)
                        value = (byte)(value & ~(0x04));
                    else
                        value = (byte)(value | 0x04);
                    break;
                case "s_lpMode":
                    if (s_lpMode.Value == 0)
                        value = (byte)(value & ~(0x08));
                    else
                        value = (byte)(value | 0x08);
                    break;
            }
            msaManager.SetPort(3, value);
            ResumeMonitor();

        }

        /// <summary>
        /// Does the same read-modify-write as the QDD handler, but the port and bits depend on
        /// DeviceId. Id 7 uses port 3 with 0x08 for s_lpWn and 0x02 for s_rstn, and every other id
        /// uses port 1 with 0x20 and 0x01. For example, port 1 reading 0x00 with s_rstn above 0
        /// writes 0x01.
        /// </summary>
        private void s_lowSpeedSignalsOSFP_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (!msaManager.IsConnected())
            {
                lb_DisplayStatus.Items.Clear();
                lb_DisplayStatus.Items.Add("Please Connect to the device");
                return;
            }
            Slider control = sender as Slider;
            byte value = 0;
            PauseMonitor();
            if (msaManager.DeviceId == 7)
            {
                value = msaManager.GetPort(3);
                switch (control.Name)
                {
                    case "s_lpWn":
                        if (s_lpWn.Value == 0)
                            value = (byte)(value & ~(0x08));
                        else
                            value = (byte)(value | 0x08);
                        break;
                    case "s_rstn":
                        if (s_rstn.Value == 0)
                            value = (byte)(value & ~(0x02));
                        else
                            value = (byte)(value | 0x02);
                        break;
                }
                msaManager.SetPort(3, value);
            }
            else
            {
                value = msaManager.GetPort(1);
                switch (control.Name)
                {
                    case "s_lpWn":
                        if (s_lpWn.Value == 0)
                            value = (byte)(value & ~(0x20));
                        else
                            value = (byte)(value | 0x20);
                        break;
                    case "s_rstn":
                        if (s_rstn.Value == 0)
                            value = (byte)(value & ~(0x01));
                        else
                            value = (byte)(value | 0x01);
                        break;
                }
                msaManager.SetPort(1, value);
            }
            ResumeMonitor();
        }

        /// <summary>
        /// Fills the programming tab from the module: vendor text fields and copper length from
        /// page 00h, fiber lengths from page 01h, and the stored checksum of each page. These text
        /// boxes are the input that btn_calculateChecksums_Click reads back, undoing the same
        /// scaling.
        /// </summary>
        private void readEEPROMProgramming()
        {
            int page00Address = 0;
            byte[] checksum = new byte[1];
            if (!msaManager.IsConnected())
            {
                lb_DisplayStatus.Items.Clear();
                lb_DisplayStatus.Items.Add("Please Connect to the device");
                return;
            }

            tb_VendorName_prg.Text = msaManager.AscciiDisplay(0x81, 16, 0);
            tb_VendorOUI_prg.Text = msaManager.vendorOUI();
            tb_VendorPartNumber_prg.Text = msaManager.AscciiDisplay(0x94, 16, 0);
            tb_VendorRevision_prg.Text = msaManager.AscciiDisplay(0xA4, 2, 0);
            tb_VendorSerialNumber_prg.Text = msaManager.AscciiDisplay(0xA6, 16, 0);
            tb_VendorDateCode_prg.Text = msaManager.AscciiDisplay(0xB6, 6, 0);
            tb_VendorLOTCode_prg.Text = msaManager.AscciiDisplay(0xBC, 2, 0);
            // Page 00h is selected here before its stored checksum at 0xDE is read; the vendor
            // strings above are read through AscciiDisplay before this write.
            msaManager.I2CWrite(0x7F, 0x00);
            checksum = msaManager.I2CRead(0xde);
            tb_StoredCheckSumPage00_prg.Text = checksum[0].ToString("X2");
            double length = 0;
            page00Address = msaManager.ReadAddress(0xca, 0);
            // Register 0xCA packs a two-bit multiplier code in bits 7 and 6 and a length in bits 5
            // to 0, and the combo index equals that code. For example, 0x4A gives index 1 and
            // length 10.
            if (!(msaManager.IsBitSet(page00Address, BITS.BIT7) || msaManager.IsBitSet(page00Address, BITS.BIT6)))
                cb_multiplierCopper.SelectedIndex = 0;
            else if (!(msaManager.IsBitSet(page00Address, BITS.BIT7)) && (msaManager.IsBitSet(page00Address, BITS.BIT6)))
                cb_multiplierCopper.SelectedIndex = 1;
            else if ((msaManager.IsBitSet(page00Address, BITS.BIT7)) && (!msaManager.IsBitSet(page00Address, BITS.BIT6)))
                cb_multiplierCopper.SelectedIndex = 2;
            else
                cb_multiplierCopper.SelectedIndex = 3;
            // The length box shows the raw low six bits, 0 to 63, without the multiplier applied.
            page00Address = (page00Address & 0x3F);
            length = (double)Convert.ToDouble(page00Address);
            tb_Copper_prg.Text = length.ToString();

            // Page 01h is selected for the fiber lengths and its checksum at 0xFF, and it is still
            // selected when the method returns.
            msaManager.I2CWrite(0x7F, 0x01);
            page00Address = msaManager.ReadAddress(0x84, 0);
            // Uses the same bit layout as the copper length, but only codes 00 and 01 set the SMF
            // combo; codes 10 and 11 leave its previous selection.
            if (!(msaManager.IsBitSet(page00Address, BITS.BIT7) || msaManager.IsBitSet(page00Address, BITS.BIT6)))
                cb_multiplierSMF.SelectedIndex = 0;
            else if (!(msaManager.IsBitSet(page00Address, BITS.BIT7)) && (msaManager.IsBitSet(page00Address, BITS.BIT6)))
                cb_multiplierSMF.SelectedIndex = 1;
            page00Address &= 0x3F;
            length = (double)Convert.ToDouble(page00Address);
            tb_SingleModeFiber_prg.Text = length.ToString();
            // OM5, OM4 and OM3 raw values are shown doubled, so raw 50 displays as 100; OM2 is
            // shown unscaled.
            page00Address = msaManager.ReadAddress(0x85, 0) * 2;
            tTb_OM5MultiModeFiber_prg.Text = page00Address.ToString();
            page00Address = msaManager.ReadAddress(0x86, 0) * 2;
            tb_OM4MultiModeFiber_prg.Text = page00Address.ToString();
            page00Address = msaManager.ReadAddress(0x87, 0) * 2;
            tb_OM3MultiModeFiber_prg.Text = page00Address.ToString();
            page00Address = msaManager.ReadAddress(0x88, 0);
            tb_OM2MultiModeFiber_prg.Text = page00Address.ToString();
            checksum = msaManager.I2CRead(0xff);
            tb_StoredCheckSumPage01_prg.Text = checksum[0].ToString("X2");
        }

        /// <summary>
        /// Rebuilds page 00h registers 0x80 to 0xDD and page 01h registers 0x82 to 0xFE in
        /// calcArray, sums each block and shows the low byte of each sum. Editable fields come from
        /// the text boxes and the rest is read from the module, so each sum covers the whole range.
        /// The results also go into programmableFields.Checksum_page00 and Checksum_page01.
        /// </summary>
        private void btn_calculateChecksums_Click(object sender, RoutedEventArgs e)
        {
            if (!msaManager.IsConnected())
            {
                lb_DisplayStatus.Items.Clear();
                lb_DisplayStatus.Items.Add("Please Connect to the device");
                return;
            }
            if (!msaManager.IsModulePresent())
            {
                MessageBox.Show("No module was found. Insert module to continue.");
                return;
            }
            string hexString = "";
            // Index i holds page 00h register 0x80 + i during the first sum and page 01h register
            // 0x82 + i during the second; the same 136-byte array is reused for both.
            byte[] calcArray = new byte[136];
            int calcCheckSum = 0;
            msaManager.I2CWrite(0x7F, 0x00);
            // Register 0x80 is not editable here and is copied from the module unchanged.
            calcArray[0] = (byte)msaManager.ReadAddress(0x80, 0);
            // Text fields are padded to their width with spaces and placed at offsets that follow
            // their registers, for example the vendor name (0x81) at index 1 and the serial number
            // (0xA6) at index 38.
            programmableFields.VendorName = FillSpaces(tb_VendorName_prg.Text, 16);
            programmableFields.VendorName.CopyTo(calcArray, 1);
            // The OUI box must hold at least six hex digits, and each pair becomes one byte. For
            // example, "0A1B2C" gives 0x0A, 0x1B and 0x2C at indexes 17 to 19, which are registers
            // 0x91 to 0x93.
            string[] ouiText = new string[3];
            for (int i = 0; i < 3; i++)
            {
                ouiText[i] = tb_VendorOUI_prg.Text.Substring(2 * i, 2);
            }
            programmableFields.OUI = new byte[3];
            for (int i = 0; i < 3; i++)
            {
                programmableFields.OUI[i] = byte.Parse(ouiText[i], System.Globalization.NumberStyles.HexNumber);
            }
            programmableFields.OUI.CopyTo(calcArray, 17);
            programmableFields.PN = FillSpaces(tb_VendorPartNumber_prg.Text, 16);
            programmableFields.PN.CopyTo(calcArray, 20);
            programmableFields.Rev = FillSpaces(tb_VendorRevision_prg.Text, 2);
            programmableFields.Rev.CopyTo(calcArray, 36);
            programmableFields.SN = FillSpaces(tb_VendorSerialNumber_prg.Text, 16);
            programmableFields.SN.CopyTo(calcArray, 38);
            programmableFields.DateCode = FillSpaces(tb_VendorDateCode_prg.Text, 6);
            programmableFields.DateCode.CopyTo(calcArray, 54);
            programmableFields.Lot = FillSpaces(tb_VendorLOTCode_prg.Text, 2);
            programmableFields.Lot.CopyTo(calcArray, 60);
            // Both branches copy non-editable registers from 0xBE onward into their matching
            // indexes, and the version 5 branch also reads 0xC6, 0xD3 and 0xDB.
            if (App.CMISVERSION < 5)
            {
                msaManager.I2CRead(0xBE).CopyTo(calcArray, 62);
                // The copper length at index 74 (0xCA) combines the box's low six bits with the
                // multiplier kept by cb_multiplier_SelectionChanged; for example, text 10 with
                // multiplier 0x40 gives 0x4A.
                programmableFields.copperLength = byte.Parse(tb_Copper_prg.Text);
                programmableFields.copperLength = (byte)(programmableFields.copperLength & 0x3F);
                programmableFields.copperLength = (byte)(programmableFields.copperLength | programmableFields.copperMultiplier);
                calcArray[74] = programmableFields.copperLength;
                msaManager.I2CRead(0xCB).CopyTo(calcArray, 75);
            }
            else
            {
                msaManager.I2CRead(0xBE).CopyTo(calcArray, 62);
                msaManager.I2CRead(0xC6).CopyTo(calcArray, 70);
                programmableFields.copperLength = byte.Parse(tb_Copper_prg.Text);
                programmableFields.copperLength = (byte)(programmableFields.copperLength & 0x3F);
                programmableFields.copperLength = (byte)(programmableFields.copperLength | programmableFields.copperMultiplier);
                calcArray[74] = programmableFields.copperLength;
                msaManager.I2CRead(0xCB).CopyTo(calcArray, 75);
                msaManager.I2CRead(0xD3).CopyTo(calcArray, 83);
                msaManager.I2CRead(0xDB).CopyTo(calcArray, 91);
            }
            // Sums 94 bytes, indexes 0 to 93, which are registers 0x80 to 0xDD. At most 94 * 255 =
            // 23970 is possible, so the sum fits in four hex digits.
            for (int i = 0; i < (94); i++)
            {
                // Each byte is turned into two-digit hex text and back through StringIntoValue
                // before it is added.
                calcCheckSum += (msaManager.StringIntoValue(calcArray[i].ToString("X2")));
            }
            // Only the low byte is kept: a sum of 0x1A3C stores 0x3C and shows "3C", the last two
            // digits of the four-digit hex text.
            programmableFields.Checksum_page00 = (byte)calcCheckSum;
            hexString = calcCheckSum.ToString("X4");
            tb_CalculatedCheckSumPage00_prg.Text = hexString.Substring(2, 2);
            // The second block covers page 01h, and indexes 0 and 1 hold registers 0x82 and 0x83
            // read unchanged from the module.
            msaManager.I2CWrite(0x7F, 0x01);
            calcArray[0] = (byte)msaManager.ReadAddress(0x82, 0);
            calcArray[1] = (byte)msaManager.ReadAddress(0x83, 0);
            // The single-mode fiber length at index 2 packs length and multiplier the same way as
            // the copper length.
            programmableFields.SingleModeFiberLength = byte.Parse(tb_SingleModeFiber_prg.Text);
            programmableFields.SingleModeFiberLength = (byte)(programmableFields.SingleModeFiberLength & 0x3F);
            programmableFields.SingleModeFiberLength = (byte)(programmableFields.SingleModeFiberLength | programmableFields.SMFMultiplier);
            calcArray[2] = programmableFields.SingleModeFiberLength;
            // OM5, OM4 and OM3 text is halved to undo the doubling in readEEPROMProgramming, so
            // 100 becomes 50; integer division drops an odd remainder, so 101 also gives 50.
            programmableFields.OM5 = byte.Parse(tTb_OM5MultiModeFiber_prg.Text);
            programmableFields.OM5 = (byte)(programmableFields.OM5 / 2);
            calcArray[3] = programmableFields.OM5;
            programmableFields.OM4 = byte.Parse(tb_OM4MultiModeFiber_prg.Text);
            programmableFields.OM4 = (byte)(programmableFields.OM4 / 2);
            calcArray[4] = programmableFields.OM4;
            programmableFields.OM3 = byte.Parse(tb_OM3MultiModeFiber_prg.Text);
            programmableFields.OM3 = (byte)(programmableFields.OM3 / 2);
            calcArray[5] = programmableFields.OM3;
            programmableFields.OM2 = byte.Parse(tb_OM2MultiModeFiber_prg.Text);
            calcArray[6] = programmableFields.OM2;
            // The remaining registers from 0x89 are read in chunks placed at index i + 7. Steps of
            // 32 give reads at 0x89, 0xA9, 0xC9 and 0xE9, and steps of 8 read at 0x89, 0x91 and
            // onward.
            if (App.CMISVERSION < 5)
            {
                for (int i = 0; i < 121; i = i + 32)
                {
                    msaManager.I2CRead(0x89 + i).CopyTo(calcArray, 7 + i);
                }
            }
            else
            {
                for (int i = 0; i < 121; i = i + 8)
                {
                    msaManager.I2CRead(0x89 + i).CopyTo(calcArray, 7 + i);
                }
            }
            calcCheckSum = 0;
            // Sums 125 bytes, indexes 0 to 124, which are registers 0x82 to 0xFE; the stored value
            // to compare against sits at 0xFF.
            for (int i = 0; i < 125; i++)
            {
                calcCheckSum += (msaManager.StringIntoValue(calcArray[i].ToString("X2")));
            }
            programmableFields.Checksum_page01 = (byte)calcCheckSum;
            hexString = calcCheckSum.ToString("X4");
            tb_CalculatedCheckSumPage01_prg.Text = hexString.Substring(2, 2);
        }

        /// <summary>
        /// Converts text to ASCII and pads it with spaces (0x20) up to numOfBytes, so "AB" with 4
        /// gives 41 42 20 20. Text longer than numOfBytes makes CopyTo throw, so callers must pass
        /// text that fits the field. Under Encoding.ASCII, characters outside ASCII come out as
        /// '?'.
        /// </summary>
        public byte[] FillSpaces(string text, int numOfBytes)
        {
            byte[] outBytes = Encoding.ASCII.GetBytes(text);
            byte[] resultBytes = new byte[numOfBytes];
            outBytes.CopyTo(resultBytes, 0);
            for (int i = outBytes.Length; i < numOfBytes; i++)
            {
                resultBytes[i] = 0x20;
            }
            return resultBytes;
        }

        /// <summary>
        /// Shifts the combo index into bits 7 and 6 so it can be ORed with a six-bit length; index
        /// 2 gives 0x80. The result is kept per combo in programmableFields for the checksum
        /// calculation.
        /// </summary>
        private void cb_multiplier_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox control = sender as ComboBox;
            int multiplierIndex = control.SelectedIndex;
            multiplierIndex = multiplierIndex << 6;
            string name = control.Name;
            switch (name)
            {
                case "cb_multiplierCopper":
                    programmableFields.copperMultiplier = (byte)multiplierIndex;
                    break;
                case "cb_multiplierSMF":
                    programmableFields.SMFMultiplier = (byte)multiplierIndex;
                    break;
            }
        }

        /// <summary>
        /// Re-reads only the stored checksums, selecting page 00h for 0xDE and page 01h for 0xFF.
        /// ReadBuff is overwritten by each read.
        /// </summary>
        private void btn_readChecksums_Click(object sender, RoutedEventArgs e)
        {
            if (!msaManager.IsConnected())
            {
                lb_DisplayStatus.Items.Clear();
                lb_DisplayStatus.Items.Add("Please Connect to the device");
                return;
            }
            msaManager.I2CWrite(0x7F, 0x00);
            ReadBuff = msaManager.I2CRead(0xde);
            tb_StoredCheckSumPage00_prg.Text = ReadBuff[0].ToString("X2");
            msaManager.I2CWrite(0x7F, 0x01);
            ReadBuff = msaManager.I2CRead(0xff);
            tb_StoredCheckSumPage01_prg.Text = ReadBuff[0].ToString("X2");
        }

        /// <summary>
        /// Writes a four-byte password to registers 0x7A to 0x7D, as one sequential write or four
        /// single writes depending on isSequentialWrite. The _LS button reads its own four boxes,
        /// and any other sender uses the main set. Each box is parsed as hex, so "FF" gives 0xFF.
        /// </summary>
        private void btn_enterPassword_Click(object sender, RoutedEventArgs e)
        {
            if (!msaManager.IsConnected())
            {
                lb_DisplayStatus.Items.Clear();
                lb_DisplayStatus.Items.Add("Please Connect to the device");
                return;
            }
            bool writeSuccessful;
            Button control = sender as Button;
            if (isSequentialWrite == true)
            {
                byte pass1, pass2, pass3, pass4;
                if (control.Name == "btn_enterPassword_LS")
                {
                    if (tb_passByte1LS.Text == "" | tb_passByte2LS.Text == "" | tb_passByte3LS.Text == "" | tb_passByte4LS.Text == "")
                    {
                        MessageBox.Show("One of the password fields is empty.");
                        return;
                    }
                    pass1 = byte.Parse(tb_passByte1LS.Text, System.Globalization.NumberStyles.HexNumber);
                    pass2 = byte.Parse(tb_passByte2LS.Text, System.Globalization.NumberStyles.HexNumber);
                    pass3 = byte.Parse(tb_passByte3LS.Text, System.Globalization.NumberStyles.HexNumber);
                    pass4 = byte.Parse(tb_passByte4LS.Text, System.Globalization.NumberStyles.HexNumber);
                }
                else
                {
                    if (tb_passByte1.Text == "" | tb_passByte2.Text == "" | tb_passByte3.Text == "" | tb_passByte4.Text == "")
                    {
                        MessageBox.Show("One of the password fields is empty.");
                        return;
                    }
                    pass1 = byte.Parse(tb_passByte1.Text, System.Globalization.NumberStyles.HexNumber);
                    pass2 = byte.Parse(tb_passByte2.Text, System.Globalization.NumberStyles.HexNumber);
                    pass3 = byte.Parse(tb_passByte3.Text, System.Globalization.NumberStyles.HexNumber);
                    pass4 = byte.Parse(tb_passByte4.Text, System.Globalization.NumberStyles.HexNumber);
                }
                byte[] passBytes = new byte[4];
                passBytes[0] = pass1;
                passBytes[1] = pass2;
                passBytes[2] = pass3;
                passBytes[3] = pass4;
                PauseMonitor();
                // The sequential write sends all four bytes starting at 0x7A in one transfer.
                writeSuccessful = msaManager.I2CSequentialWrite(0x7A, passBytes);
                ResumeMonitor();
            }
            else
            {
                byte pass;
                if (control.Name == "btn_enterPassword_LS")
                {
                    if (tb_passByte1LS.Text == "" | tb_passByte2LS.Text == "" | tb_passByte3LS.Text == "" | tb_passByte4LS.Text == "")
                    {
                        MessageBox.Show("One of the password fields is empty.");
                        return;
                    }
                    // In the single-write path, writeSuccessful is ANDed across all four writes,
                    // so any failed write yields false. The finally block resumes monitoring even
                    // when a parse error returns early.
                    PauseMonitor();
                    try
                    {
                        pass = byte.Parse(tb_passByte1LS.Text, System.Globalization.NumberStyles.HexNumber);
                        writeSuccessful = msaManager.I2CWrite(0x7A, pass);
                        pass = byte.Parse(tb_passByte2LS.Text, System.Globalization.NumberStyles.HexNumber);
                        writeSuccessful &= msaManager.I2CWrite(0x7B, pass);
                        pass = byte.Parse(tb_passByte3LS.Text, System.Globalization.NumberStyles.HexNumber);
                        writeSuccessful &= msaManager.I2CWrite(0x7C, pass);
                        pass = byte.Parse(tb_passByte4LS.Text, System.Globalization.NumberStyles.HexNumber);
                        writeSuccessful &= msaManager.I2CWrite(0x7D, pass);
                    }
                    catch (FormatException)
                    {
                        MessageBox.Show("One of the password fields is not a valid hex byte.");
                        return;
                    }
                    catch (OverflowException)
                    {
                        MessageBox.Show("One of the password fields is not a valid hex byte.");
                        return;
                    }
                    finally
                    {
                        ResumeMonitor();
                    }
                }
                else
                {
                    if (tb_passByte1.Text == "" | tb_passByte2.Text == "" | tb_passByte3.Text == "" | tb_passByte4.Text == "")
                    {
                        MessageBox.Show("One of the password fields is empty.");
                        return;
                    }
                    PauseMonitor();
                    try
                    {
                        pass = byte.Parse(tb_passByte1.Text, System.Globalization.NumberStyles.HexNumber);
                        writeSuccessful = msaManager.I2CWrite(0x7A, pass);
                        pass = byte.Parse(tb_passByte2.Text, System.Globalization.NumberStyles.HexNumber);
                        writeSuccessful &= msaManager.I2CWrite(0x7B, pass);
                        pass = byte.Parse(tb_passByte3.Text, System.Globalization.NumberStyles.HexNumber);
                        writeSuccessful &= msaManager.I2CWrite(0x7C, pass);
                        pass = byte.Parse(tb_passByte4.Text, System.Globalization.NumberStyles.HexNumber);
                        writeSuccessful &= msaManager.I2CWrite(0x7D, pass);
                    }
                    catch (FormatException)
                    {
                        MessageBox.Show("One of the password fields is not a valid hex byte.");
                        return;
                    }
                    catch (OverflowException)
                    {
                        MessageBox.Show("One of the password fields is not a valid hex byte.");
                        return;
                    }
                    finally
                    {
                        ResumeMonitor();
                    }
                }
            }
            // isPasswordUnlocked records only whether the writes succeeded, not whether the module
            // accepted the password.
            isPasswordUnlocked = writeSuccessful;
            MessageBox.Show(writeSuccessful == true ? "Password was successfully written." : "Could not write password to module.");
        }
    }

}
