/*
 * Builds the QSFP user control's whole visual tree in code and wires its event handlers.
 * InitializeComponent makes a TabControl the control's content, and each Build method appends one
 * or two TabItems. Each tab or group box gets a WrapPanel, which is filled with labels, text
 * boxes, LED ellipses, check boxes, radio buttons, sliders, combo boxes and Windows Forms hosts,
 * each stored in an internal field. Because a WrapPanel lays out children in insertion order, the
 * order of the creating calls is the on-screen order. DescribeElements runs last, once the fields
 * are filled: it copies field names into Name, sets captions, radio groups, slider ranges and
 * combo items, and finally derives lane captions for per-lane check boxes still lacking one. The
 * helpers at the end create an element, add it to a panel, attach the handler they are given if
 * any, and return it.
 */
using System.Resources;
using System.Windows;
using System.IO.Ports;
using System.Windows.Controls;
using System.Windows.Media;
using System.Threading;
using System.Data.SqlTypes;
using System.Windows.Media.Animation;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
using System.Windows.Shapes;
using System.Windows.Forms.Integration;
using QUAREDEX.Properties;
using System.Windows.Threading;

namespace QUAREDEX
{
    public partial class UC_QSFP : UserControl
    {

        #region Named elements

        /// <summary>
        /// The root of the tree. InitializeComponent creates it before any Build method because
        /// NewTab adds every tab to its Items, and it becomes the control's Content.
        /// </summary>
        internal TabControl tbc_QSFPtabControl;
        /// <summary>
        /// Ten tabs, each created by NewTab in one Build method; their order in the tab strip
        /// follows the order of the NewTab calls in InitializeComponent, not the order of names on
        /// this line.
        /// </summary>
        internal TabItem tbi_monitor, ti_intmasks, ti_controls, ti_lowSpeedSignals, ti_ident, ti_options, ti_LoadSave, ti_LoadSave10h, ti_I2CRW, I2C_Advanced;

        // Monitor
        internal Ellipse elps_initCompl;
        /// <summary>
        /// Readout boxes for the module-level values; they get no text from DescribeElements, only
        /// the labels beside them get captions.
        /// </summary>
        internal TextBox txt_temp, txt_supply33, txt_TECsupplyCurr1, txt_TECsupplyCurr2, txt_LaserTemp;
        internal Label label87_Copy90, label87_Copy91, label87_Copy94, label87_Copy95, label87_Copy97;
        internal TextBox tb_mcbCurrentSense, tb_mcbTemp, tb_mcbVcc, tb_mcbVccTx, tb_mcbVccRx;
        /// <summary>
        /// Per-lane status LEDs. The digit suffix counts lanes from 0 to 3, while the lane labels
        /// on the monitor tab read Lane 1 to Lane 4.
        /// </summary>
        internal Ellipse elps_rxLOS0, elps_rxLOS1, elps_rxLOS2, elps_rxLOS3;
        internal Ellipse elps_txLOS0, elps_txLOS1, elps_txLOS2, elps_txLOS3;
        internal Ellipse elps_rxLOL0, elps_rxLOL1, elps_rxLOL2, elps_rxLOL3;
        internal Ellipse elps_txLOL0, elps_txLOL1, elps_txLOL2, elps_txLOL3;
        internal Ellipse elps_txFault0, elps_txFault1, elps_txFault2, elps_txFault3;
        internal Ellipse elps_sttch0, elps_sttch1, elps_sttch2, elps_sttch3;
        /// <summary>
        /// The unit pair for the power readouts. Both raise rb_mw_Click, and DescribeElements gives
        /// them a radio group of their own and checks rb_mw.
        /// </summary>
        internal RadioButton rb_mw, rb_dbm;
        internal Label label87_Copy87, label87_Copy88, label87_Copy89;
        /// <summary>
        /// One Rx power, Tx bias and Tx power box per lane, created lane by lane, so the WrapPanel
        /// shows them in that order.
        /// </summary>
        internal TextBox txt_rxpwr0, txt_txB0, txt_txpwr0, txt_rxpwr1, txt_txB1, txt_txpwr1;
        internal TextBox txt_rxpwr2, txt_txB2, txt_txpwr2, txt_rxpwr3, txt_txB3, txt_txpwr3;
        internal GroupBox gb_InterruptFlagsChannelMonitor, gb_Alarms, gb_Alarms_Copy;
        internal Label label87_Copy, label86_Copy, label87_Copy1, label87_Copy3, label87_Copy4, label87_Copy5, label86_Copy1;
        internal Label label87_Copy6, label87_Copy7, label86_Copy2, label87_Copy8, label87_Copy74, label86_Copy20, label87_Copy75;
        internal Label label87_Copy76, label86_Copy21, label87_Copy77, label87_Copy78, label87_Copy96;
        /// <summary>
        /// LEDs of the Alarms group. The matching rows with HW and LW suffixes further down belong
        /// to the Warnings group.
        /// </summary>
        internal Ellipse elps_rxpwrHA0, elps_rxpwrHA1, elps_rxpwrHA2, elps_rxpwrHA3;
        internal Ellipse elps_rxpwrLA0, elps_rxpwrLA1, elps_rxpwrLA2, elps_rxpwrLA3;
        internal Ellipse elps_txBHA0, elps_txBHA1, elps_txBHA2, elps_txBHA3;
        internal Ellipse elps_txBLA0, elps_txBLA1, elps_txBLA2, elps_txBLA3;
        internal Ellipse elps_txpwrHA0, elps_txpwrHA1, elps_txpwrHA2, elps_txpwrHA3;
        internal Ellipse elps_txpwrLA0, elps_txpwrLA1, elps_txpwrLA2, elps_txpwrLA3;
        internal Ellipse elps_tempHA, elps_vccHA, elps_tempLA, elps_vccLA;
        /// <summary>
        /// Module-level alarm LEDs with no lane suffix; the digit in AUX1 to AUX3 is part of the
        /// name, not a lane index.
        /// </summary>
        internal Ellipse elps_AUX1HA, elps_AUX1LA, elps_AUX2HA, elps_AUX2LA, elps_AUX3HA, elps_AUX3LA, elps_vendorHA, elps_vendorLA;
        internal Ellipse elps_rxpwrHW0, elps_rxpwrHW1, elps_rxpwrHW2, elps_rxpwrHW3;
        internal Ellipse elps_rxpwrLW0, elps_rxpwrLW1, elps_rxpwrLW2, elps_rxpwrLW3;
        internal Ellipse elps_txBHW0, elps_txBHW1, elps_txBHW2, elps_txBHW3;
        internal Ellipse elps_txBLW0, elps_txBLW1, elps_txBLW2, elps_txBLW3;
        internal Ellipse elps_txpwrHW0, elps_txpwrHW1, elps_txpwrHW2, elps_txpwrHW3;
        internal Ellipse elps_txpwrLW0, elps_txpwrLW1, elps_txpwrLW2, elps_txpwrLW3;
        internal Ellipse elps_tempHW, elps_vccHW, elps_tempLW, elps_vccLW;
        internal Ellipse elps_AUX1HW, elps_AUX1LW, elps_AUX2HW, elps_AUX2LW, elps_AUX3HW, elps_AUX3LW, elps_vendorHW, elps_vendorLW;

        // Interrupt masks
        internal CheckBox chk_stateChanged;
        internal GroupBox gb_Alarms3;
        internal Label label87_Copy109, label86_Copy26, label87_Copy110, label87_Copy112, label87_Copy113, label87_Copy114, label86_Copy27;
        internal Label label87_Copy115, label87_Copy116, label86_Copy28, label87_Copy117, label87_Copy118, label86_Copy29;
        /// <summary>
        /// Per-lane mask boxes. DescribeElements gives them no explicit caption, so its final loop
        /// derives one from the field name.
        /// </summary>
        internal CheckBox chk_rxpwrHA0, chk_rxpwrHA1, chk_rxpwrHA2, chk_rxpwrHA3, chk_rxpwrLA0, chk_rxpwrLA1, chk_rxpwrLA2, chk_rxpwrLA3;
        internal CheckBox chk_txBHA0, chk_txBHA1, chk_txBHA2, chk_txBHA3, chk_txBLA0, chk_txBLA1, chk_txBLA2, chk_txBLA3;
        internal CheckBox chk_txpwrHA0, chk_txpwrHA1, chk_txpwrHA2, chk_txpwrHA3, chk_txpwrLA0, chk_txpwrLA1, chk_txpwrLA2, chk_txpwrLA3;
        /// <summary>
        /// Module-level mask boxes. Some, such as chk_auxHA2, end in a digit like the per-lane
        /// boxes, which is why DescribeElements captions them explicitly before its lane loop.
        /// </summary>
        internal CheckBox chk_tempHA, chk_vccHA, chk_tempLA, chk_vccLA, chk_auxHA, chk_auxLA, chk_auxHA2, chk_auxLA2, chk_auxHA3, chk_auxLA3, chk_VDHA, chk_VDLA;
        internal CheckBox chk_rxpwrHW0, chk_rxpwrHW1, chk_rxpwrHW2, chk_rxpwrHW3, chk_rxpwrLW0, chk_rxpwrLW1, chk_rxpwrLW2, chk_rxpwrLW3;
        internal CheckBox chk_txBHW0, chk_txBHW1, chk_txBHW2, chk_txBHW3, chk_txBLW0, chk_txBLW1, chk_txBLW2, chk_txBLW3;
        internal CheckBox chk_txpwrHW0, chk_txpwrHW1, chk_txpwrHW2, chk_txpwrHW3, chk_txpwrLW0, chk_txpwrLW1, chk_txpwrLW2, chk_txpwrLW3;
        internal CheckBox chk_tempHW, chk_vccHW, chk_tempLW, chk_vccLW, chk_auxHW, chk_auxLW, chk_auxHW2, chk_auxLW2, chk_auxHW3, chk_auxLW3, chk_VDHW, chk_VDLW;
        /// <summary>
        /// The LOS and LOL rows get their row text from the maskRows dictionary, so rxLOS and the
        /// others there must match these name stems exactly.
        /// </summary>
        internal CheckBox chk_rxLOS0, chk_rxLOS1, chk_rxLOS2, chk_rxLOS3, chk_txLOS0, chk_txLOS1, chk_txLOS2, chk_txLOS3;
        internal CheckBox chk_rxLOL0, chk_rxLOL1, chk_rxLOL2, chk_rxLOL3, chk_txLOL0, chk_txLOL1, chk_txLOL2, chk_txLOL3;
        /// <summary>
        /// chk_sttCng0 to chk_sttCng3 share chk_StateChange_Click with chk_stateChanged, so that
        /// handler receives clicks from all five boxes.
        /// </summary>
        internal CheckBox chk_txFault0, chk_txFault1, chk_txFault2, chk_txFault3, chk_sttCng0, chk_sttCng1, chk_sttCng2, chk_sttCng3;
        internal Button b_RefreshInterrupt;

        // Controls
        internal RadioButton rb_315, rb_33, rb_345;
        internal Label label127_Copy;
        internal Button b_refreshControls2;
        /// <summary>
        /// These group box names do not describe their contents. DescribeElements sets, for
        /// example, gb_TxFlagsqu_Copy2 to Rx flag squelch and gb_TxOutputDisable_Copy4 to Rx output
        /// amplitude, and BuildControlsTab decides what each holds.
        /// </summary>
        internal GroupBox gb_TxFlagsqu_Copy2, gb_TxOutputDisable_Copy12, groupBox3_Copy, gb_RxpolarityFlip_ms6, gb_TxFlagsqu_Copy1, gb_TxOutputDisable_Copy11;
        internal GroupBox gb_TxSquelchDis, gb_TxPolarity_ms6, gb_TxOutputDisable_Copy4, gb_TxOutputDisable_Copy2, gb_RXoutput_preemph, gb_RXoutput_postemph;
        internal GroupBox gb_dataPathControl, gb_TxOutputDisable_ms6;
        /// <summary>
        /// Each row of four below is suffixed 0 to 3 and captioned Lane 1 to Lane 4 by the lane
        /// loop; the group box header carries the flag's name.
        /// </summary>
        internal CheckBox chk_rxFlagSqu0, chk_rxFlagSqu1, chk_rxFlagSqu2, chk_rxFlagSqu3;
        internal CheckBox chk_rxSquelchDis0, chk_rxSquelchDis1, chk_rxSquelchDis2, chk_rxSquelchDis3;
        internal CheckBox chk_rxOutputDis0, chk_rxOutputDis1, chk_rxOutputDis2, chk_rxOutputDis3;
        internal CheckBox chk_rxPolarity0, chk_rxPolarity1, chk_rxPolarity2, chk_rxPolarity3;
        internal CheckBox chk_txFlagSqu0, chk_txFlagSqu1, chk_txFlagSqu2, chk_txFlagSqu3;
        internal CheckBox chk_txForceSquelch0, chk_txForceSquelch1, chk_txForceSquelch2, chk_txForceSquelch3;
        internal CheckBox chk_txSquelchDis0, chk_txSquelchDis1, chk_txSquelchDis2, chk_txSquelchDis3;
        internal CheckBox chk_txPolarity0, chk_txPolarity1, chk_txPolarity2, chk_txPolarity3;
        /// <summary>
        /// Each combo box gets its own four-entry list of amplitude ranges in DescribeElements and
        /// shares cb_RXOutputAmp_SelectionChanged through NewComboBox.
        /// </summary>
        internal ComboBox Rx_amp0, Rx_amp1, Rx_amp2, Rx_amp3;
        /// <summary>
        /// Equalization sliders, ranged 0 to 15 in steps of 1 by DescribeElements. The text boxes
        /// beside them are numbered tb_eq1 to tb_eq4, one higher than the slider suffixes.
        /// </summary>
        internal Slider s_equ0, s_equ1, s_equ2, s_equ3;
        internal TextBox tb_eq1, tb_eq2, tb_eq3, tb_eq4;
        /// <summary>
        /// Pre-cursor sliders, ranged 0 to 7.5 in half steps; tb_pre1 to tb_pre4 are again numbered
        /// from 1.
        /// </summary>
        internal Slider s_pre0, s_pre1, s_pre2, s_pre3;
        internal TextBox tb_pre1, tb_pre2, tb_pre3, tb_pre4;
        internal Slider s_post0, s_post1, s_post2, s_post3;
        internal TextBox tb_post1, tb_post2, tb_post3, tb_post4;
        internal RadioButton rb_appinit, rb_appImmediate;
        /// <summary>
        /// Lane-select boxes for per-lane apply. Their suffix is already 1 to 4, so the lane loop
        /// adds nothing: chk_l3 gets Lane 3, whereas chk_txDIS3 gets Lane 4.
        /// </summary>
        internal CheckBox chk_l1, chk_l2, chk_l3, chk_l4;
        internal CheckBox chk_chDeinit0, chk_chDeinit1, chk_chDeinit2, chk_chDeinit3;
        internal CheckBox chk_txDIS0, chk_txDIS1, chk_txDIS2, chk_txDIS3;

        // Low speed signals
        internal Slider s_lpMode, s_resetL, s_modSelL, s_IntL, s_modPrsL;
        /// <summary>
        /// Each low-speed slider is ranged 0 to 1 in steps of 1, so it has just two positions; the
        /// label beside each names the signal.
        /// </summary>
        internal Label l_lpMode, l_resetL, l_modSelL, l_IntL, l_modPrsL;
        /// <summary>
        /// Both Get buttons share btn_getLowSpeedSignals_Click and the caption Get; only their
        /// Names tell them apart.
        /// </summary>
        internal Button b_getRW, b_getR;

        // Identification
        internal Button btn_refreshIdentification;
        internal GroupBox gb_Vendor, gb_CableLength;
        internal Label label56, label57, label58, label59, label60, label61, label62, label63;
        internal TextBox tb_VendorName, tb_VendorOUI, tb_VendorPartNumber, tb_VendorRevision, tb_VendorSerialNumber, tb_VendorDataCode, tb_VendorLOTCode, tb_VendorMisc224_255;
        internal Label label31, label32, label33, label34, label38, label39, label40, label41, label38_Copy, label38_Copy1, label38_Copy3;
        internal TextBox tb_MOduleID, tb_POwerClass, tb_ClEICode, tb_Connector, tb_DeviceTechnology, tb_WavelengthCenter, tb_WavelengthTolerance, tb_MaxPower;
        internal TextBox tb_wavelengthControl, tb_cooling, tb_tunable;
        internal Label label42, label43, label44, label46, label43_Copy, label43_Copy1;
        internal TextBox tb_SingleModeFiber, tTb_OM4MultiModeFiber, tb_OM3MultiModeFiber, tb_OM2MultiModeFiber, tb_Copper, tTb_OM5MultiModeFiber;

        // Options
        internal Label lbl_192;
        internal Ellipse elps_Rxpwrmeas, elps_RxoutAmp, elps_Txsqu, elps_Txfrsqu, elps_squDis, elps_TxDis, elps_TxPol, elps_RxSquDis, elps_RxDis;
        internal Ellipse elps_Rxpol, elps_TxCDRLOL, elps_TxFF, elps_RxCDRLOL, elps_RxLOS, elps_RxPwrMon, elps_TxPwrMon, elps_TxBias, elps_TxAdp;
        internal Ellipse elps_TxEqu, elps_TxCDRB, elps_TxCDR, elps_Stag, elps_Rxcnt, elps_RxCDRb, elps_RxCDR, elps_TxLOS;
        internal Button b_refreshOptions;

        // Load / save
        internal Button b_RefreshLoadSave, b_LoadMSA, b_SaveMSA, b_WriteMSAtoHW;
        /// <summary>
        /// Windows Forms hosts are created without a Child; NewHost only adds them to the panel.
        /// </summary>
        internal WindowsFormsHost wfh_DataGridView;
        internal CheckBox chb_sequWrite;
        internal GroupBox groupBox4_Copy, groupBox4, gb_CheckSum192_222;
        internal Label l_Stored1, label1, l_Stored, label29, label28, label30;
        internal TextBox tb_StoredCheckSum128_254P2, tb_CalculatedCheckSum128_254P2, tb_StoredCheckSum128_254P1, tb_CalculatedCheckSum128_254P1;
        internal TextBox tb_StoredCheckSum128_222, tb_CalculatedCheckSum128_222;
        internal Button b_Refresh10h, b_LoadMSA10h, b_SaveMSA10h, b_WriteMSAtoHW10h;
        internal WindowsFormsHost wfh_DataGridView2;

        // I2C read / write
        internal Button b_RefreshRdWr;
        internal Label label128;
        internal GroupBox gb_MemoryLocation;
        /// <summary>
        /// The page radio buttons get no GroupName, so WPF groups them by their shared parent panel
        /// inside gb_MemoryLocation, apart from every other radio button on the control.
        /// </summary>
        internal RadioButton rb_UpperPage00, rb_UpperPage01, rb_UpperPage02, rb_UpperPage03, rb_none;
        internal TextBox tbox_pageNum;
        internal Button btn_setPageNum;
        internal TextBox tb_ByteAddressDecimal, tb_SingleByteHexadecimal, tb_SingleByteMEmoryContentbinary;
        internal Label label92, label93, label94, label92_Copy, label93_Copy, label94_Copy, label95;
        internal Button b_ReadSingleByte, b_WriteSingleByte;
        internal WindowsFormsHost wfh_AsciiSingleByte;
        internal TextBox tb_StartingAddressDecimal, tb_EndAddress;
        internal Button b_ReadMultiByte, b_WriteMultiByte, b_SaveMultiByte;
        internal Label label104, label105, label106, label107;
        internal WindowsFormsHost wfh_MultiByteDisplay;
        internal CheckBox chb_sequWriteMulti;

        // I2C advanced
        internal TextBox tbox_pageNum2;
        internal Button btn_setPageNumAdv;
        internal TextBox tb_ByteAddressDecimal2, tb_SingleByteHexadecimal2, tb_SingleByteMEmoryContentbinary2;
        internal Button b_ReadSingleByte2, b_WriteSingleByte2;
        internal WindowsFormsHost wfh_AsciiSingleByte2;
        /// <summary>
        /// Both slave-address boxes on the advanced tab start with the text A0, assigned in
        /// DescribeElements.
        /// </summary>
        internal TextBox tb_ByteSlaveAdd, tb_StartingAddressDecimal2, tb_EndAddress2;
        internal Button b_ReadMultiByte2, b_WriteMultiByte2, b_SaveMultiByte2;
        internal WindowsFormsHost wfh_MultiByteDisplay2;
        internal TextBox tb_SlaveAdd;
        internal CheckBox chb_sequWriteMultiAdv;

        #endregion

        #region Layout

        /// <summary>
        /// Order matters here. The TabControl must exist before NewTab adds into it, the tabs
        /// appear in the order of the Build calls, and DescribeElements must come last. Called
        /// earlier, it would find the fields still null, naming nothing and throwing a
        /// NullReferenceException at its first caption.
        /// </summary>
        private void InitializeComponent()
        {
            tbc_QSFPtabControl = new TabControl();
            tbc_QSFPtabControl.SelectionChanged += tbc_QSFPtabControl_SelectionChanged;
            Content = tbc_QSFPtabControl;

            BuildMonitorTab();
            BuildInterruptMaskTab();
            BuildControlsTab();
            BuildLowSpeedSignalsTab();
            BuildIdentificationTab();
            BuildOptionsTab();
            BuildLoadSaveTabs();
            BuildI2CTab();
            BuildI2CAdvancedTab();
            DescribeElements();
        }

        /// <summary>
        /// Gives every element field its own field name as Name, because the shared handlers
        /// switch on sender.Name, and gives the tree its captions, ranges, items and radio groups.
        /// </summary>
        private void DescribeElements()
        {
            // Instance plus NonPublic reflection returns internal fields, since internal is not
            // public. Any element held in no field, such as the two apply buttons, gets no Name.
            foreach (System.Reflection.FieldInfo field in GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic))
            {
                // The type test skips fields that hold null or something other than a
                // FrameworkElement. Setting Name in code does not register the element in a name
                // scope, so FindName will not locate it; the names serve comparisons such as
                // sender.Name.
                if (field.GetValue(this) is FrameworkElement element)
                    element.Name = field.Name;
            }

            // Radio groups: the host supply and the apply mode share the controls panel.
            rb_mw.GroupName = rb_dbm.GroupName = "unit";
            // Without these names WPF would group radio buttons by parent panel. rb_315, rb_33,
            // rb_345, rb_appinit and rb_appImmediate all sit in the same controls WrapPanel, so
            // choosing an apply mode would clear the host supply choice.
            rb_315.GroupName = rb_33.GroupName = rb_345.GroupName = "hostVcc";
            rb_appinit.GroupName = rb_appImmediate.GroupName = "applyMode";
            // Setting IsChecked from code raises Checked but not Click, so rb_mw_Click does not
            // run here; mW is only the starting selection.
            rb_mw.IsChecked = true;

            // Sliders: Tx equalization and Rx post-cursor 0 to 15, Rx pre-cursor 0 to 7.5 in half
            // steps, the low-speed signals 0 or 1.
            foreach (Slider slider in new[] { s_equ0, s_equ1, s_equ2, s_equ3, s_post0, s_post1, s_post2, s_post3 })
                SetRange(slider, 15, 1);
            // With a step of 0.5 and snapping on, each pre-cursor slider has 16 positions, 0, 0.5
            // and so on up to 7.5. A drag to 3.3 snaps to the nearer tick, 3.5.
            foreach (Slider slider in new[] { s_pre0, s_pre1, s_pre2, s_pre3 })
                SetRange(slider, 7.5, 0.5);
            // A maximum of 1 with a step of 1 leaves two positions, 0 and 1.
            foreach (Slider slider in new[] { s_lpMode, s_resetL, s_modSelL, s_IntL, s_modPrsL })
                SetRange(slider, 1, 1);
            // The array expression is evaluated once per iteration, so each combo box receives its
            // own array; entries sit at indexes 0 to 3 in the order written.
            foreach (ComboBox amplitude in new[] { Rx_amp0, Rx_amp1, Rx_amp2, Rx_amp3 })
                amplitude.ItemsSource = new[] { "100-400 mVpp", "300-600 mVpp", "400-800 mVpp", "600-1200 mVpp" };

            // Monitor
            tbi_monitor.Header = "Monitor";
            // Captions are assigned by field, so each text lands on whatever element that field
            // holds. Label numbers such as label87_Copy90 say nothing about position, which comes
            // only from the order of creation in the Build methods.
            label87_Copy90.Content = "Temperature (°C)";
            label87_Copy91.Content = "Vcc (V)";
            label87_Copy94.Content = "Aux 1";
            label87_Copy95.Content = "Aux 2";
            label87_Copy97.Content = "Aux 3";
            rb_mw.Content = "mW";
            rb_dbm.Content = "dBm";
            label87_Copy87.Content = "Rx power";
            label87_Copy88.Content = "Tx bias (mA)";
            label87_Copy89.Content = "Tx power";
            gb_InterruptFlagsChannelMonitor.Header = "Interrupt flags";
            gb_Alarms.Header = "Alarms";
            gb_Alarms_Copy.Header = "Warnings";
            label87_Copy.Content = "Rx power high";
            label86_Copy.Content = "Rx power low";
            label87_Copy1.Content = "Lane 1";
            label87_Copy3.Content = "Lane 2";
            label87_Copy4.Content = "Lane 3";
            label87_Copy5.Content = "Lane 4";
            label86_Copy1.Content = "Tx bias high / low";
            label87_Copy6.Content = "Tx power high";
            label87_Copy7.Content = "Tx power low";
            label86_Copy2.Content = "Tx power";
            label87_Copy8.Content = "Temperature / Vcc high";
            label87_Copy74.Content = "Temperature";
            label86_Copy20.Content = "Temperature / Vcc low";
            label87_Copy75.Content = "Aux 1";
            label87_Copy76.Content = "Vcc";
            label86_Copy21.Content = "High / low";
            label87_Copy77.Content = "Aux 2";
            label87_Copy78.Content = "Aux 3";
            label87_Copy96.Content = "Vendor";

            // Interrupt masks
            ti_intmasks.Header = "Interrupt masks";
            chk_stateChanged.Content = "Module state changed";
            gb_Alarms3.Header = "Masks";
            label87_Copy109.Content = "Rx power";
            label86_Copy26.Content = "Tx bias";
            label87_Copy110.Content = "Tx power";
            label87_Copy112.Content = "Temperature";
            label87_Copy113.Content = "Vcc";
            label87_Copy114.Content = "Aux 1";
            label86_Copy27.Content = "Aux 2";
            label87_Copy115.Content = "Aux 3";
            label87_Copy116.Content = "Vendor";
            label86_Copy28.Content = "Alarms";
            label87_Copy117.Content = "Warnings";
            label87_Copy118.Content = "Lane flags";
            label86_Copy29.Content = "Module flags";
            // The module-level mask boxes are captioned here, before the lane loop at the end.
            // Otherwise the loop would read chk_auxHA2 as row auxHA with digit 2 and caption it
            // Lane 3.
            chk_tempHA.Content = "Temperature HA";
            chk_vccHA.Content = "Vcc HA";
            chk_tempLA.Content = "Temperature LA";
            chk_vccLA.Content = "Vcc LA";
            chk_auxHA.Content = "Aux 1 HA";
            chk_auxLA.Content = "Aux 1 LA";
            chk_auxHA2.Content = "Aux 2 HA";
            chk_auxLA2.Content = "Aux 2 LA";
            chk_auxHA3.Content = "Aux 3 HA";
            chk_auxLA3.Content = "Aux 3 LA";
            chk_VDHA.Content = "Vendor HA";
            chk_VDLA.Content = "Vendor LA";
            chk_tempHW.Content = "Temperature HW";
            chk_vccHW.Content = "Vcc HW";
            chk_tempLW.Content = "Temperature LW";
            chk_vccLW.Content = "Vcc LW";
            chk_auxHW.Content = "Aux 1 HW";
            chk_auxLW.Content = "Aux 1 LW";
            chk_auxHW2.Content = "Aux 2 HW";
            chk_auxLW2.Content = "Aux 2 LW";
            chk_auxHW3.Content = "Aux 3 HW";
            chk_auxLW3.Content = "Aux 3 LW";
            chk_VDHW.Content = "Vendor HW";
            chk_VDLW.Content = "Vendor LW";
            b_RefreshInterrupt.Content = "Refresh";

            // Controls
            ti_controls.Header = "Controls";
            // These three captions give the supply choices; rb_HostVcc_Click can tell which was
            // clicked only by sender Name, since the three share it.
            rb_315.Content = "3.15 V";
            rb_33.Content = "3.3 V";
            rb_345.Content = "3.45 V";
            label127_Copy.Content = "Host supply";
            b_refreshControls2.Content = "Refresh";
            // Headers state which flag each group controls. The names were not chosen to match, so
            // check the handlers wired in BuildControlsTab rather than the group name when
            // changing one.
            gb_TxFlagsqu_Copy2.Header = "Rx flag squelch";
            gb_TxOutputDisable_Copy12.Header = "Rx squelch disable";
            groupBox3_Copy.Header = "Rx output disable";
            gb_RxpolarityFlip_ms6.Header = "Rx polarity flip";
            gb_TxFlagsqu_Copy1.Header = "Tx flag squelch";
            gb_TxOutputDisable_Copy11.Header = "Tx force squelch";
            gb_TxSquelchDis.Header = "Tx squelch disable";
            gb_TxPolarity_ms6.Header = "Tx polarity flip";
            // This group holds the amplitude combo boxes, and the next three hold the
            // equalization, pre-cursor and post-cursor sliders with their text boxes.
            gb_TxOutputDisable_Copy4.Header = "Rx output amplitude";
            gb_TxOutputDisable_Copy2.Header = "Tx input equalization";
            gb_RXoutput_preemph.Header = "Rx pre-cursor";
            gb_RXoutput_postemph.Header = "Rx post-cursor";
            rb_appinit.Content = "Apply with data path init";
            rb_appImmediate.Content = "Apply immediate";
            gb_dataPathControl.Header = "Data path deinit";
            gb_TxOutputDisable_ms6.Header = "Tx disable";

            // Low speed signals
            ti_lowSpeedSignals.Header = "Low speed signals";
            // Each caption sits after its slider in the WrapPanel, as created in
            // BuildLowSpeedSignalsTab.
            l_lpMode.Content = "LPMode";
            l_resetL.Content = "ResetL";
            l_modSelL.Content = "ModSelL";
            l_IntL.Content = "IntL";
            l_modPrsL.Content = "ModPrsL";
            // Both buttons read Get; b_getRW sits after the three sliders with handlers and b_getR
            // after the two without.
            b_getRW.Content = "Get";
            b_getR.Content = "Get";

            // Identification
            ti_ident.Header = "Identification";
            // Vendor fields live in gb_Vendor, and the other identification pairs go straight on
            // the tab panel.
            btn_refreshIdentification.Content = "Refresh";
            gb_Vendor.Header = "Vendor";
            label56.Content = "Name";
            label57.Content = "OUI";
            label58.Content = "Part number";
            label59.Content = "Revision";
            label60.Content = "Serial number";
            label61.Content = "Date code";
            label62.Content = "Lot code";
            label63.Content = "Vendor specific";
            label31.Content = "Module ID";
            label32.Content = "Power class";
            label33.Content = "CLEI code";
            label34.Content = "Connector";
            label38.Content = "Device technology";
            label39.Content = "Wavelength (nm)";
            label40.Content = "Wavelength tolerance (nm)";
            label41.Content = "Max power";
            label38_Copy.Content = "Wavelength control";
            label38_Copy1.Content = "Cooling";
            label38_Copy3.Content = "Tunable";
            gb_CableLength.Header = "Cable length";
            label42.Content = "SMF (m)";
            label43.Content = "OM4 (m)";
            label44.Content = "OM3 (m)";
            label46.Content = "Copper (m)";
            label43_Copy.Content = "OM2 (m)";
            label43_Copy1.Content = "OM5 (m)";

            // Options
            ti_options.Header = "Options";
            // The options tab has this single caption; its LEDs carry no text of their own.
            lbl_192.Content = "Advertised options";
            b_refreshOptions.Content = "Refresh";

            // Load / save
            ti_LoadSave.Header = "Load/Save";
            b_RefreshLoadSave.Content = "Refresh";
            b_LoadMSA.Content = "Load";
            b_SaveMSA.Content = "Save";
            b_WriteMSAtoHW.Content = "Write to module";
            chb_sequWrite.Content = "Sequential write";
            // groupBox4_Copy holds the P2 stored and calculated boxes and groupBox4 the P1 ones,
            // so these headers follow the P2 and P1 suffixes, not the group names.
            groupBox4_Copy.Header = "Page 02h checksum";
            l_Stored1.Content = "Stored";
            label1.Content = "Calculated";
            groupBox4.Header = "Page 01h checksum";
            l_Stored.Content = "Stored";
            label29.Content = "Calculated";
            // gb_CheckSum192_222 holds the 128_222 stored and calculated boxes.
            gb_CheckSum192_222.Header = "Page 00h checksum";
            label28.Content = "Stored";
            label30.Content = "Calculated";
            // The second load/save tab gets the same four button captions as the first; its
            // buttons are wired to the handlers ending in 10h.
            ti_LoadSave10h.Header = "Load/Save 10h/11h";
            b_Refresh10h.Content = "Refresh";
            b_LoadMSA10h.Content = "Load";
            b_SaveMSA10h.Content = "Save";
            b_WriteMSAtoHW10h.Content = "Write to module";

            // I2C read / write
            ti_I2CRW.Header = "I2C R/W";
            // The I2C tab's page choice is split between fixed page buttons and the Other button,
            // which pairs with the page number box and its Set button.
            b_RefreshRdWr.Content = "Refresh";
            label128.Content = "Page";
            gb_MemoryLocation.Header = "Memory page";
            rb_UpperPage00.Content = "Page 00h";
            rb_UpperPage01.Content = "Page 01h";
            rb_UpperPage02.Content = "Page 02h";
            rb_UpperPage03.Content = "Page 03h";
            // Other is the fifth button in the same panel-based group as the four fixed pages.
            rb_none.Content = "Other";
            btn_setPageNum.Content = "Set";
            label92.Content = "Address";
            label93.Content = "Hex";
            label94.Content = "Binary";
            b_ReadSingleByte.Content = "Read";
            b_WriteSingleByte.Content = "Write";
            label92_Copy.Content = "Single byte";
            label93_Copy.Content = "Multi byte";
            label94_Copy.Content = "ASCII";
            label95.Content = "Address range";
            b_ReadMultiByte.Content = "Read";
            b_WriteMultiByte.Content = "Write";
            label104.Content = "Start address";
            label105.Content = "End address";
            label106.Content = "Decimal";
            label107.Content = "Data";
            b_SaveMultiByte.Content = "Save";
            chb_sequWriteMulti.Content = "Sequential write";

            // I2C advanced
            I2C_Advanced.Header = "I2C Advanced";
            btn_setPageNumAdv.Content = "Set page";
            b_ReadSingleByte2.Content = "Read";
            b_WriteSingleByte2.Content = "Write";
            // Both address boxes start as A0 as plain text; nothing in this method checks or
            // converts it.
            tb_ByteSlaveAdd.Text = "A0";
            b_ReadMultiByte2.Content = "Read";
            b_WriteMultiByte2.Content = "Write";
            b_SaveMultiByte2.Content = "Save";
            tb_SlaveAdd.Text = "A0";
            chb_sequWriteMultiAdv.Content = "Sequential write";

            // The remaining per-lane check boxes are captioned with their lane; on the interrupt
            // mask tab, where all rows share one panel, the row's flag goes first.
            System.Collections.Generic.Dictionary<string, string> maskRows = new System.Collections.Generic.Dictionary<string, string>
            {
                { "rxpwrHA", "Rx power HA" }, { "rxpwrLA", "Rx power LA" }, { "rxpwrHW", "Rx power HW" }, { "rxpwrLW", "Rx power LW" },
                { "txBHA", "Tx bias HA" }, { "txBLA", "Tx bias LA" }, { "txBHW", "Tx bias HW" }, { "txBLW", "Tx bias LW" },
                { "txpwrHA", "Tx power HA" }, { "txpwrLA", "Tx power LA" }, { "txpwrHW", "Tx power HW" }, { "txpwrLW", "Tx power LW" },
                { "rxLOS", "Rx LOS" }, { "txLOS", "Tx LOS" }, { "rxLOL", "Rx LOL" }, { "txLOL", "Tx LOL" },
                { "txFault", "Tx fault" }, { "sttCng", "State change" },
            };
            // Second reflection pass, after every explicit caption above. A check box qualifies
            // only if its Content is still null, its field name starts with chk_, and the name
            // ends in a digit.
            foreach (System.Reflection.FieldInfo field in GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic))
            {
                // The null test protects captions set above, and the chk_ test excludes boxes
                // named chb_. Example: chk_txBLW1 qualifies, chk_stateChanged does not because it
                // ends in a letter.
                if (field.GetValue(this) is CheckBox box && box.Content == null && field.Name.StartsWith("chk_") && char.IsDigit(field.Name[field.Name.Length - 1]))
                {
                    // Drops the four-character chk_ prefix and the trailing digit. For chk_txBLW1,
                    // of length 10, Substring(4, 5) gives txBLW.
                    string row = field.Name.Substring(4, field.Name.Length - 5);
                    // Subtracting the character 0 turns the digit into 0 to 9. Field suffixes
                    // count lanes from 0, so 1 is added and chk_txBLW1 becomes lane 2; the l row,
                    // chk_l1 to chk_l4, is already numbered from 1 and adds 0.
                    int lane = field.Name[field.Name.Length - 1] - '0' + (row == "l" ? 0 : 1);
                    // Rows found in maskRows get their flag in front, as in Tx bias LW Lane 2. Any
                    // other row, such as rxFlagSqu or txDIS on the controls tab, gets only Lane n,
                    // because its group box header already names the flag.
                    box.Content = (maskRows.ContainsKey(row) ? maskRows[row] + " " : "") + "Lane " + lane;
                }
            }
        }

        /// <summary>
        /// Sets a slider's range from 0 to maximum, snapping to steps of step.
        /// </summary>
        private static void SetRange(Slider slider, double maximum, double step)
        {
            // Minimum stays at its default of 0, and the starting Value of 0 lies in every range
            // set here, so raising Maximum changes no Value and raises no ValueChanged on the
            // handlers already attached.
            slider.Maximum = maximum;
            // Ticks fall at multiples of step counted from 0: a step of 0.5 gives ticks at 0, 0.5,
            // 1 and so on.
            slider.TickFrequency = step;
            // With snapping on, dragging or clicking the track settles on the nearest tick, so
            // user moves produce only tick values.
            slider.IsSnapToTickEnabled = true;
        }

        /// <summary>
        /// Fills the monitor tab in display order. General readouts come first, then the per-lane
        /// LEDs, then the unit pair with the per-lane readouts, and last an interrupt flags group
        /// holding an Alarms group and a Warnings group.
        /// </summary>
        private void BuildMonitorTab()
        {
            tbi_monitor = NewTab();
            WrapPanel monitor = Body(tbi_monitor);

            // The first LED on the tab, placed before the readouts.
            elps_initCompl = NewLed(monitor);
            txt_temp = NewTextBox(monitor);
            txt_supply33 = NewTextBox(monitor);
            label87_Copy90 = NewLabel(monitor);
            label87_Copy91 = NewLabel(monitor);
            label87_Copy94 = NewLabel(monitor);
            txt_TECsupplyCurr1 = NewTextBox(monitor);
            label87_Copy95 = NewLabel(monitor);
            txt_TECsupplyCurr2 = NewTextBox(monitor);
            label87_Copy97 = NewLabel(monitor);
            txt_LaserTemp = NewTextBox(monitor);
            tb_mcbCurrentSense = NewTextBox(monitor);
            tb_mcbTemp = NewTextBox(monitor);
            tb_mcbVcc = NewTextBox(monitor);
            tb_mcbVccTx = NewTextBox(monitor);
            tb_mcbVccRx = NewTextBox(monitor);

            // Six rows of four LEDs, lane 0 to 3 within each row. The WrapPanel breaks lines by
            // available width, not by row, so rows line up only if the width allows.
            elps_rxLOS0 = NewLed(monitor);
            elps_rxLOS1 = NewLed(monitor);
            elps_rxLOS2 = NewLed(monitor);
            elps_rxLOS3 = NewLed(monitor);
            elps_txLOS0 = NewLed(monitor);
            elps_txLOS1 = NewLed(monitor);
            elps_txLOS2 = NewLed(monitor);
            elps_txLOS3 = NewLed(monitor);
            elps_rxLOL0 = NewLed(monitor);
            elps_rxLOL1 = NewLed(monitor);
            elps_rxLOL2 = NewLed(monitor);
            elps_rxLOL3 = NewLed(monitor);
            elps_txLOL0 = NewLed(monitor);
            elps_txLOL1 = NewLed(monitor);
            elps_txLOL2 = NewLed(monitor);
            elps_txLOL3 = NewLed(monitor);
            elps_txFault0 = NewLed(monitor);
            elps_txFault1 = NewLed(monitor);
            elps_txFault2 = NewLed(monitor);
            elps_txFault3 = NewLed(monitor);
            elps_sttch0 = NewLed(monitor);
            elps_sttch1 = NewLed(monitor);
            elps_sttch2 = NewLed(monitor);
            elps_sttch3 = NewLed(monitor);

            // Both unit buttons share one Click handler, which can tell them apart only by sender
            // Name.
            rb_mw = NewRadioButton(monitor, rb_mw_Click);
            rb_dbm = NewRadioButton(monitor, rb_mw_Click);
            label87_Copy87 = NewLabel(monitor);
            label87_Copy88 = NewLabel(monitor);
            label87_Copy89 = NewLabel(monitor);
            txt_rxpwr0 = NewTextBox(monitor);
            txt_txB0 = NewTextBox(monitor);
            txt_txpwr0 = NewTextBox(monitor);
            txt_rxpwr1 = NewTextBox(monitor);
            txt_txB1 = NewTextBox(monitor);
            txt_txpwr1 = NewTextBox(monitor);
            txt_rxpwr2 = NewTextBox(monitor);
            txt_txB2 = NewTextBox(monitor);
            txt_txpwr2 = NewTextBox(monitor);
            txt_rxpwr3 = NewTextBox(monitor);
            txt_txB3 = NewTextBox(monitor);
            txt_txpwr3 = NewTextBox(monitor);

            // Nested bodies: the flags group's WrapPanel holds the two group boxes, each with its
            // own WrapPanel of labels and LEDs.
            gb_InterruptFlagsChannelMonitor = NewGroup(monitor);
            WrapPanel flags = Body(gb_InterruptFlagsChannelMonitor);

            gb_Alarms = NewGroup(flags);
            WrapPanel alarms = Body(gb_Alarms);
            // In the Alarms group, labels are interleaved with the LED rows they describe, so
            // inserting an LED row means placing its labels in the same sequence.
            label87_Copy = NewLabel(alarms);
            label86_Copy = NewLabel(alarms);
            elps_rxpwrHA0 = NewLed(alarms);
            elps_rxpwrHA1 = NewLed(alarms);
            elps_rxpwrHA2 = NewLed(alarms);
            elps_rxpwrHA3 = NewLed(alarms);
            elps_rxpwrLA0 = NewLed(alarms);
            elps_rxpwrLA1 = NewLed(alarms);
            elps_rxpwrLA2 = NewLed(alarms);
            elps_rxpwrLA3 = NewLed(alarms);
            label87_Copy1 = NewLabel(alarms);
            label87_Copy3 = NewLabel(alarms);
            label87_Copy4 = NewLabel(alarms);
            label87_Copy5 = NewLabel(alarms);
            label86_Copy1 = NewLabel(alarms);
            elps_txBHA0 = NewLed(alarms);
            elps_txBHA1 = NewLed(alarms);
            elps_txBHA2 = NewLed(alarms);
            elps_txBHA3 = NewLed(alarms);
            elps_txBLA0 = NewLed(alarms);
            elps_txBLA1 = NewLed(alarms);
            elps_txBLA2 = NewLed(alarms);
            elps_txBLA3 = NewLed(alarms);
            label87_Copy6 = NewLabel(alarms);
            label87_Copy7 = NewLabel(alarms);
            label86_Copy2 = NewLabel(alarms);
            elps_txpwrHA0 = NewLed(alarms);
            elps_txpwrHA1 = NewLed(alarms);
            elps_txpwrHA2 = NewLed(alarms);
            elps_txpwrHA3 = NewLed(alarms);
            elps_txpwrLA0 = NewLed(alarms);
            elps_txpwrLA1 = NewLed(alarms);
            elps_txpwrLA2 = NewLed(alarms);
            elps_txpwrLA3 = NewLed(alarms);
            label87_Copy8 = NewLabel(alarms);
            elps_tempHA = NewLed(alarms);
            elps_vccHA = NewLed(alarms);
            label87_Copy74 = NewLabel(alarms);
            label86_Copy20 = NewLabel(alarms);
            elps_tempLA = NewLed(alarms);
            elps_vccLA = NewLed(alarms);
            label87_Copy75 = NewLabel(alarms);
            elps_AUX1HA = NewLed(alarms);
            elps_AUX1LA = NewLed(alarms);
            label87_Copy76 = NewLabel(alarms);
            label86_Copy21 = NewLabel(alarms);
            label87_Copy77 = NewLabel(alarms);
            elps_AUX2HA = NewLed(alarms);
            elps_AUX2LA = NewLed(alarms);
            label87_Copy78 = NewLabel(alarms);
            elps_AUX3HA = NewLed(alarms);
            elps_AUX3LA = NewLed(alarms);
            label87_Copy96 = NewLabel(alarms);
            elps_vendorHA = NewLed(alarms);
            elps_vendorLA = NewLed(alarms);

            // The Warnings group gets LEDs only, with no labels of its own.
            gb_Alarms_Copy = NewGroup(flags);
            WrapPanel warnings = Body(gb_Alarms_Copy);
            elps_rxpwrHW0 = NewLed(warnings);
            elps_rxpwrHW1 = NewLed(warnings);
            elps_rxpwrHW2 = NewLed(warnings);
            elps_rxpwrHW3 = NewLed(warnings);
            elps_rxpwrLW0 = NewLed(warnings);
            elps_rxpwrLW1 = NewLed(warnings);
            elps_rxpwrLW2 = NewLed(warnings);
            elps_rxpwrLW3 = NewLed(warnings);
            elps_txBHW0 = NewLed(warnings);
            elps_txBHW1 = NewLed(warnings);
            elps_txBHW2 = NewLed(warnings);
            elps_txBHW3 = NewLed(warnings);
            elps_txBLW0 = NewLed(warnings);
            elps_txBLW1 = NewLed(warnings);
            elps_txBLW2 = NewLed(warnings);
            elps_txBLW3 = NewLed(warnings);
            elps_txpwrHW0 = NewLed(warnings);
            elps_txpwrHW1 = NewLed(warnings);
            elps_txpwrHW2 = NewLed(warnings);
            elps_txpwrHW3 = NewLed(warnings);
            elps_txpwrLW0 = NewLed(warnings);
            elps_txpwrLW1 = NewLed(warnings);
            elps_txpwrLW2 = NewLed(warnings);
            elps_txpwrLW3 = NewLed(warnings);
            elps_tempHW = NewLed(warnings);
            elps_vccHW = NewLed(warnings);
            elps_tempLW = NewLed(warnings);
            elps_vccLW = NewLed(warnings);
            elps_AUX1HW = NewLed(warnings);
            elps_AUX1LW = NewLed(warnings);
            elps_AUX2HW = NewLed(warnings);
            elps_AUX2LW = NewLed(warnings);
            elps_AUX3HW = NewLed(warnings);
            elps_AUX3LW = NewLed(warnings);
            elps_vendorHW = NewLed(warnings);
            elps_vendorLW = NewLed(warnings);
        }

        private void BuildInterruptMaskTab()
        {
            ti_intmasks = NewTab();
            WrapPanel masks = Body(ti_intmasks);

            // This box sits directly on the tab panel, outside gb_Alarms3, yet shares
            // chk_StateChange_Click with the four lane state-change boxes below.
            chk_stateChanged = NewCheckBox(masks, chk_StateChange_Click);

            // All mask rows share this group's single WrapPanel, so every box is told apart only
            // by its caption and Name.
            gb_Alarms3 = NewGroup(masks);
            WrapPanel group = Body(gb_Alarms3);
            label87_Copy109 = NewLabel(group);
            label86_Copy26 = NewLabel(group);
            label87_Copy110 = NewLabel(group);
            label87_Copy112 = NewLabel(group);
            label87_Copy113 = NewLabel(group);
            label87_Copy114 = NewLabel(group);
            label86_Copy27 = NewLabel(group);
            label87_Copy115 = NewLabel(group);
            label87_Copy116 = NewLabel(group);
            label86_Copy28 = NewLabel(group);
            label87_Copy117 = NewLabel(group);
            label87_Copy118 = NewLabel(group);
            label86_Copy29 = NewLabel(group);

            // Each row group below shares one Click handler: eight boxes each for the Rx power, Tx
            // bias and Tx power alarm and warning groups, twelve for each module-level group.
            chk_rxpwrHA0 = NewCheckBox(group, chk_RXPowerAlarm_Click);
            chk_rxpwrHA1 = NewCheckBox(group, chk_RXPowerAlarm_Click);
            chk_rxpwrHA2 = NewCheckBox(group, chk_RXPowerAlarm_Click);
            chk_rxpwrHA3 = NewCheckBox(group, chk_RXPowerAlarm_Click);
            chk_rxpwrLA0 = NewCheckBox(group, chk_RXPowerAlarm_Click);
            chk_rxpwrLA1 = NewCheckBox(group, chk_RXPowerAlarm_Click);
            chk_rxpwrLA2 = NewCheckBox(group, chk_RXPowerAlarm_Click);
            chk_rxpwrLA3 = NewCheckBox(group, chk_RXPowerAlarm_Click);

            chk_txBHA0 = NewCheckBox(group, chk_TXBiasAlarm_Click);
            chk_txBHA1 = NewCheckBox(group, chk_TXBiasAlarm_Click);
            chk_txBHA2 = NewCheckBox(group, chk_TXBiasAlarm_Click);
            chk_txBHA3 = NewCheckBox(group, chk_TXBiasAlarm_Click);
            chk_txBLA0 = NewCheckBox(group, chk_TXBiasAlarm_Click);
            chk_txBLA1 = NewCheckBox(group, chk_TXBiasAlarm_Click);
            chk_txBLA2 = NewCheckBox(group, chk_TXBiasAlarm_Click);
            chk_txBLA3 = NewCheckBox(group, chk_TXBiasAlarm_Click);

            chk_txpwrHA0 = NewCheckBox(group, chk_TXPowerAlarm_Click);
            chk_txpwrHA1 = NewCheckBox(group, chk_TXPowerAlarm_Click);
            chk_txpwrHA2 = NewCheckBox(group, chk_TXPowerAlarm_Click);
            chk_txpwrHA3 = NewCheckBox(group, chk_TXPowerAlarm_Click);
            chk_txpwrLA0 = NewCheckBox(group, chk_TXPowerAlarm_Click);
            chk_txpwrLA1 = NewCheckBox(group, chk_TXPowerAlarm_Click);
            chk_txpwrLA2 = NewCheckBox(group, chk_TXPowerAlarm_Click);
            chk_txpwrLA3 = NewCheckBox(group, chk_TXPowerAlarm_Click);

            // The module-level alarm boxes, temperature, Vcc, three aux values and vendor, each in
            // a high and a low variant, all go to chk_otherIntAlarm_Click.
            chk_tempHA = NewCheckBox(group, chk_otherIntAlarm_Click);
            chk_vccHA = NewCheckBox(group, chk_otherIntAlarm_Click);
            chk_tempLA = NewCheckBox(group, chk_otherIntAlarm_Click);
            chk_vccLA = NewCheckBox(group, chk_otherIntAlarm_Click);
            chk_auxHA = NewCheckBox(group, chk_otherIntAlarm_Click);
            chk_auxLA = NewCheckBox(group, chk_otherIntAlarm_Click);
            chk_auxHA2 = NewCheckBox(group, chk_otherIntAlarm_Click);
            chk_auxLA2 = NewCheckBox(group, chk_otherIntAlarm_Click);
            chk_auxHA3 = NewCheckBox(group, chk_otherIntAlarm_Click);
            chk_auxLA3 = NewCheckBox(group, chk_otherIntAlarm_Click);
            chk_VDHA = NewCheckBox(group, chk_otherIntAlarm_Click);
            chk_VDLA = NewCheckBox(group, chk_otherIntAlarm_Click);

            chk_rxpwrHW0 = NewCheckBox(group, chk_RXPowerWarning_Click);
            chk_rxpwrHW1 = NewCheckBox(group, chk_RXPowerWarning_Click);
            chk_rxpwrHW2 = NewCheckBox(group, chk_RXPowerWarning_Click);
            chk_rxpwrHW3 = NewCheckBox(group, chk_RXPowerWarning_Click);
            chk_rxpwrLW0 = NewCheckBox(group, chk_RXPowerWarning_Click);
            chk_rxpwrLW1 = NewCheckBox(group, chk_RXPowerWarning_Click);
            chk_rxpwrLW2 = NewCheckBox(group, chk_RXPowerWarning_Click);
            chk_rxpwrLW3 = NewCheckBox(group, chk_RXPowerWarning_Click);

            chk_txBHW0 = NewCheckBox(group, chk_TXBiasWarning_Click);
            chk_txBHW1 = NewCheckBox(group, chk_TXBiasWarning_Click);
            chk_txBHW2 = NewCheckBox(group, chk_TXBiasWarning_Click);
            chk_txBHW3 = NewCheckBox(group, chk_TXBiasWarning_Click);
            chk_txBLW0 = NewCheckBox(group, chk_TXBiasWarning_Click);
            chk_txBLW1 = NewCheckBox(group, chk_TXBiasWarning_Click);
            chk_txBLW2 = NewCheckBox(group, chk_TXBiasWarning_Click);
            chk_txBLW3 = NewCheckBox(group, chk_TXBiasWarning_Click);

            chk_txpwrHW0 = NewCheckBox(group, chk_TXPowerWarning_Click);
            chk_txpwrHW1 = NewCheckBox(group, chk_TXPowerWarning_Click);
            chk_txpwrHW2 = NewCheckBox(group, chk_TXPowerWarning_Click);
            chk_txpwrHW3 = NewCheckBox(group, chk_TXPowerWarning_Click);
            chk_txpwrLW0 = NewCheckBox(group, chk_TXPowerWarning_Click);
            chk_txpwrLW1 = NewCheckBox(group, chk_TXPowerWarning_Click);
            chk_txpwrLW2 = NewCheckBox(group, chk_TXPowerWarning_Click);
            chk_txpwrLW3 = NewCheckBox(group, chk_TXPowerWarning_Click);

            chk_tempHW = NewCheckBox(group, chk_otherIntWarnings_Click);
            chk_vccHW = NewCheckBox(group, chk_otherIntWarnings_Click);
            chk_tempLW = NewCheckBox(group, chk_otherIntWarnings_Click);
            chk_vccLW = NewCheckBox(group, chk_otherIntWarnings_Click);
            chk_auxHW = NewCheckBox(group, chk_otherIntWarnings_Click);
            chk_auxLW = NewCheckBox(group, chk_otherIntWarnings_Click);
            chk_auxHW2 = NewCheckBox(group, chk_otherIntWarnings_Click);
            chk_auxLW2 = NewCheckBox(group, chk_otherIntWarnings_Click);
            chk_auxHW3 = NewCheckBox(group, chk_otherIntWarnings_Click);
            chk_auxLW3 = NewCheckBox(group, chk_otherIntWarnings_Click);
            chk_VDHW = NewCheckBox(group, chk_otherIntWarnings_Click);
            chk_VDLW = NewCheckBox(group, chk_otherIntWarnings_Click);

            // LOS, LOL and Tx fault rows each have their own handler with four lane boxes.
            chk_rxLOS0 = NewCheckBox(group, chk_RXLOS_Click);
            chk_rxLOS1 = NewCheckBox(group, chk_RXLOS_Click);
            chk_rxLOS2 = NewCheckBox(group, chk_RXLOS_Click);
            chk_rxLOS3 = NewCheckBox(group, chk_RXLOS_Click);
            chk_txLOS0 = NewCheckBox(group, chk_TXLOS_Click);
            chk_txLOS1 = NewCheckBox(group, chk_TXLOS_Click);
            chk_txLOS2 = NewCheckBox(group, chk_TXLOS_Click);
            chk_txLOS3 = NewCheckBox(group, chk_TXLOS_Click);
            chk_rxLOL0 = NewCheckBox(group, chk_RXLOL_Click);
            chk_rxLOL1 = NewCheckBox(group, chk_RXLOL_Click);
            chk_rxLOL2 = NewCheckBox(group, chk_RXLOL_Click);
            chk_rxLOL3 = NewCheckBox(group, chk_RXLOL_Click);
            chk_txLOL0 = NewCheckBox(group, chk_TXLOL_Click);
            chk_txLOL1 = NewCheckBox(group, chk_TXLOL_Click);
            chk_txLOL2 = NewCheckBox(group, chk_TXLOL_Click);
            chk_txLOL3 = NewCheckBox(group, chk_TXLOL_Click);
            chk_txFault0 = NewCheckBox(group, chk_TXFault_Click);
            chk_txFault1 = NewCheckBox(group, chk_TXFault_Click);
            chk_txFault2 = NewCheckBox(group, chk_TXFault_Click);
            chk_txFault3 = NewCheckBox(group, chk_TXFault_Click);
            chk_sttCng0 = NewCheckBox(group, chk_StateChange_Click);
            chk_sttCng1 = NewCheckBox(group, chk_StateChange_Click);
            chk_sttCng2 = NewCheckBox(group, chk_StateChange_Click);
            chk_sttCng3 = NewCheckBox(group, chk_StateChange_Click);

            // Created last, so the refresh button appears after the mask group on the tab.
            b_RefreshInterrupt = NewButton(masks, b_RefreshInterrupt_Click);
        }

        private void BuildControlsTab()
        {
            ti_controls = NewTab();
            WrapPanel controls = Body(ti_controls);

            // The three host supply buttons share a handler and form one radio group.
            rb_315 = NewRadioButton(controls, rb_HostVcc_Click);
            rb_33 = NewRadioButton(controls, rb_HostVcc_Click);
            rb_345 = NewRadioButton(controls, rb_HostVcc_Click);
            label127_Copy = NewLabel(controls);
            // The refresh button goes into the same panel right after the supply label, ahead of
            // every group box.
            b_refreshControls2 = NewButton(controls, b_refreshControls_Click);

            // Each group below follows one pattern: a group box on the controls panel, its own
            // WrapPanel, then four lane boxes sharing one Click handler.
            gb_TxFlagsqu_Copy2 = NewGroup(controls);
            WrapPanel rxFlagSquelch = Body(gb_TxFlagsqu_Copy2);
            chk_rxFlagSqu0 = NewCheckBox(rxFlagSquelch, chk_RxFlagSquelch_Click);
            chk_rxFlagSqu1 = NewCheckBox(rxFlagSquelch, chk_RxFlagSquelch_Click);
            chk_rxFlagSqu2 = NewCheckBox(rxFlagSquelch, chk_RxFlagSquelch_Click);
            chk_rxFlagSqu3 = NewCheckBox(rxFlagSquelch, chk_RxFlagSquelch_Click);

            gb_TxOutputDisable_Copy12 = NewGroup(controls);
            WrapPanel rxSquelchDisable = Body(gb_TxOutputDisable_Copy12);
            chk_rxSquelchDis0 = NewCheckBox(rxSquelchDisable, chk_RXSquelchDisable_Click);
            chk_rxSquelchDis1 = NewCheckBox(rxSquelchDisable, chk_RXSquelchDisable_Click);
            chk_rxSquelchDis2 = NewCheckBox(rxSquelchDisable, chk_RXSquelchDisable_Click);
            chk_rxSquelchDis3 = NewCheckBox(rxSquelchDisable, chk_RXSquelchDisable_Click);

            groupBox3_Copy = NewGroup(controls);
            WrapPanel rxOutputDisable = Body(groupBox3_Copy);
            chk_rxOutputDis0 = NewCheckBox(rxOutputDisable, chk_RXOutputDisable_Click);
            chk_rxOutputDis1 = NewCheckBox(rxOutputDisable, chk_RXOutputDisable_Click);
            chk_rxOutputDis2 = NewCheckBox(rxOutputDisable, chk_RXOutputDisable_Click);
            chk_rxOutputDis3 = NewCheckBox(rxOutputDisable, chk_RXOutputDisable_Click);

            gb_RxpolarityFlip_ms6 = NewGroup(controls);
            WrapPanel rxPolarity = Body(gb_RxpolarityFlip_ms6);
            chk_rxPolarity0 = NewCheckBox(rxPolarity, chk_RXPolarityFlip_Click);
            chk_rxPolarity1 = NewCheckBox(rxPolarity, chk_RXPolarityFlip_Click);
            chk_rxPolarity2 = NewCheckBox(rxPolarity, chk_RXPolarityFlip_Click);
            chk_rxPolarity3 = NewCheckBox(rxPolarity, chk_RXPolarityFlip_Click);

            gb_TxFlagsqu_Copy1 = NewGroup(controls);
            WrapPanel txFlagSquelch = Body(gb_TxFlagsqu_Copy1);
            chk_txFlagSqu0 = NewCheckBox(txFlagSquelch, chk_TXFlagSquelch_Click);
            chk_txFlagSqu1 = NewCheckBox(txFlagSquelch, chk_TXFlagSquelch_Click);
            chk_txFlagSqu2 = NewCheckBox(txFlagSquelch, chk_TXFlagSquelch_Click);
            chk_txFlagSqu3 = NewCheckBox(txFlagSquelch, chk_TXFlagSquelch_Click);

            gb_TxOutputDisable_Copy11 = NewGroup(controls);
            WrapPanel txForceSquelch = Body(gb_TxOutputDisable_Copy11);
            chk_txForceSquelch0 = NewCheckBox(txForceSquelch, chk_TXForceSquelch_Click);
            chk_txForceSquelch1 = NewCheckBox(txForceSquelch, chk_TXForceSquelch_Click);
            chk_txForceSquelch2 = NewCheckBox(txForceSquelch, chk_TXForceSquelch_Click);
            chk_txForceSquelch3 = NewCheckBox(txForceSquelch, chk_TXForceSquelch_Click);

            gb_TxSquelchDis = NewGroup(controls);
            WrapPanel txSquelchDisable = Body(gb_TxSquelchDis);
            chk_txSquelchDis0 = NewCheckBox(txSquelchDisable, chk_TXSquelch_Click);
            chk_txSquelchDis1 = NewCheckBox(txSquelchDisable, chk_TXSquelch_Click);
            chk_txSquelchDis2 = NewCheckBox(txSquelchDisable, chk_TXSquelch_Click);
            chk_txSquelchDis3 = NewCheckBox(txSquelchDisable, chk_TXSquelch_Click);

            gb_TxPolarity_ms6 = NewGroup(controls);
            WrapPanel txPolarity = Body(gb_TxPolarity_ms6);
            chk_txPolarity0 = NewCheckBox(txPolarity, chk_TXPolarity_Click);
            chk_txPolarity1 = NewCheckBox(txPolarity, chk_TXPolarity_Click);
            chk_txPolarity2 = NewCheckBox(txPolarity, chk_TXPolarity_Click);
            chk_txPolarity3 = NewCheckBox(txPolarity, chk_TXPolarity_Click);

            // The combo boxes come from NewComboBox, which wires the amplitude handler itself;
            // their items are only assigned later, in DescribeElements.
            gb_TxOutputDisable_Copy4 = NewGroup(controls);
            WrapPanel rxAmplitude = Body(gb_TxOutputDisable_Copy4);
            Rx_amp0 = NewComboBox(rxAmplitude);
            Rx_amp1 = NewComboBox(rxAmplitude);
            Rx_amp2 = NewComboBox(rxAmplitude);
            Rx_amp3 = NewComboBox(rxAmplitude);

            gb_TxOutputDisable_Copy2 = NewGroup(controls);
            WrapPanel equalization = Body(gb_TxOutputDisable_Copy2);
            // Each slider raises s_equ_ValueChanged on every value change, including each snapped
            // step during a drag, and s_equ_PreviewMouseLeftButtonUp on left-button release. The
            // release is a tunnelling Preview event, so it reaches this handler before the
            // slider's own handling.
            s_equ0 = NewSlider(equalization, s_equ_ValueChanged, s_equ_PreviewMouseLeftButtonUp);
            s_equ1 = NewSlider(equalization, s_equ_ValueChanged, s_equ_PreviewMouseLeftButtonUp);
            s_equ2 = NewSlider(equalization, s_equ_ValueChanged, s_equ_PreviewMouseLeftButtonUp);
            s_equ3 = NewSlider(equalization, s_equ_ValueChanged, s_equ_PreviewMouseLeftButtonUp);
            // The four text boxes follow the four sliders in the panel and have no handler of
            // their own.
            tb_eq1 = NewTextBox(equalization);
            tb_eq2 = NewTextBox(equalization);
            tb_eq3 = NewTextBox(equalization);
            tb_eq4 = NewTextBox(equalization);

            gb_RXoutput_preemph = NewGroup(controls);
            WrapPanel preEmphasis = Body(gb_RXoutput_preemph);
            // The pre-cursor and post-cursor groups repeat the equalization pattern with their own
            // handler pairs.
            s_pre0 = NewSlider(preEmphasis, s_pre_ValueChanged, s_pre_PreviewMouseLeftButtonUp);
            s_pre1 = NewSlider(preEmphasis, s_pre_ValueChanged, s_pre_PreviewMouseLeftButtonUp);
            s_pre2 = NewSlider(preEmphasis, s_pre_ValueChanged, s_pre_PreviewMouseLeftButtonUp);
            s_pre3 = NewSlider(preEmphasis, s_pre_ValueChanged, s_pre_PreviewMouseLeftButtonUp);
            tb_pre1 = NewTextBox(preEmphasis);
            tb_pre2 = NewTextBox(preEmphasis);
            tb_pre3 = NewTextBox(preEmphasis);
            tb_pre4 = NewTextBox(preEmphasis);

            gb_RXoutput_postemph = NewGroup(controls);
            WrapPanel postEmphasis = Body(gb_RXoutput_postemph);
            s_post0 = NewSlider(postEmphasis, s_post_ValueChanged, s_post_PreviewMouseLeftButtonUp);
            s_post1 = NewSlider(postEmphasis, s_post_ValueChanged, s_post_PreviewMouseLeftButtonUp);
            s_post2 = NewSlider(postEmphasis, s_post_ValueChanged, s_post_PreviewMouseLeftButtonUp);
            s_post3 = NewSlider(postEmphasis, s_post_ValueChanged, s_post_PreviewMouseLeftButtonUp);
            tb_post1 = NewTextBox(postEmphasis);
            tb_post2 = NewTextBox(postEmphasis);
            tb_post3 = NewTextBox(postEmphasis);
            tb_post4 = NewTextBox(postEmphasis);

            // The two apply-mode buttons get no handler, so selecting one triggers nothing by
            // itself. DescribeElements gives them a GroupName of their own.
            rb_appinit = NewRadioButton(controls, null);
            rb_appImmediate = NewRadioButton(controls, null);
            // These two buttons are kept in no field, so DescribeElements gives them no Name and
            // their captions are set inline; a handler cannot match them by Name.
            NewButton(controls, btn_applyAll_Click).Content = "Apply all lanes";
            NewButton(controls, btn_applyLane_Click).Content = "Apply per lane";
            // Lane-select boxes for the per-lane apply button, all on one shared handler.
            chk_l1 = NewCheckBox(controls, chk_applyDataLane_Click);
            chk_l2 = NewCheckBox(controls, chk_applyDataLane_Click);
            chk_l3 = NewCheckBox(controls, chk_applyDataLane_Click);
            chk_l4 = NewCheckBox(controls, chk_applyDataLane_Click);

            // Data path deinit and Tx disable close the tab, each with one row of four lane boxes.
            gb_dataPathControl = NewGroup(controls);
            WrapPanel dataPath = Body(gb_dataPathControl);
            chk_chDeinit0 = NewCheckBox(dataPath, chk_dataPathDeinit_Click);
            chk_chDeinit1 = NewCheckBox(dataPath, chk_dataPathDeinit_Click);
            chk_chDeinit2 = NewCheckBox(dataPath, chk_dataPathDeinit_Click);
            chk_chDeinit3 = NewCheckBox(dataPath, chk_dataPathDeinit_Click);

            gb_TxOutputDisable_ms6 = NewGroup(controls);
            WrapPanel txDisable = Body(gb_TxOutputDisable_ms6);
            chk_txDIS0 = NewCheckBox(txDisable, chk_TXDisable_Click);
            chk_txDIS1 = NewCheckBox(txDisable, chk_TXDisable_Click);
            chk_txDIS2 = NewCheckBox(txDisable, chk_TXDisable_Click);
            chk_txDIS3 = NewCheckBox(txDisable, chk_TXDisable_Click);
        }

        /// <summary>
        /// Three sliders raise s_lowSpeedSignals_ValueChanged. s_IntL and s_modPrsL get no handler,
        /// so moving them triggers nothing. Each slider is followed by its label, and each set ends
        /// with a Get button.
        /// </summary>
        private void BuildLowSpeedSignalsTab()
        {
            ti_lowSpeedSignals = NewTab();
            WrapPanel signals = Body(ti_lowSpeedSignals);

            s_lpMode = NewSlider(signals, s_lowSpeedSignals_ValueChanged, null);
            l_lpMode = NewLabel(signals);
            s_resetL = NewSlider(signals, s_lowSpeedSignals_ValueChanged, null);
            l_resetL = NewLabel(signals);
            s_modSelL = NewSlider(signals, s_lowSpeedSignals_ValueChanged, null);
            l_modSelL = NewLabel(signals);
            b_getRW = NewButton(signals, btn_getLowSpeedSignals_Click);
            s_IntL = NewSlider(signals, null, null);
            l_IntL = NewLabel(signals);
            s_modPrsL = NewSlider(signals, null, null);
            l_modPrsL = NewLabel(signals);
            b_getR = NewButton(signals, btn_getLowSpeedSignals_Click);
        }

        /// <summary>
        /// Vendor fields go into their own group, the other identification pairs go straight on the
        /// tab panel with the label before its box, and cable lengths go into a second group.
        /// </summary>
        private void BuildIdentificationTab()
        {
            ti_ident = NewTab();
            WrapPanel ident = Body(ti_ident);

            btn_refreshIdentification = NewButton(ident, b_refreshIdent_Click);

            gb_Vendor = NewGroup(ident);
            WrapPanel vendor = Body(gb_Vendor);
            label56 = NewLabel(vendor);
            tb_VendorName = NewTextBox(vendor);
            label57 = NewLabel(vendor);
            tb_VendorOUI = NewTextBox(vendor);
            label58 = NewLabel(vendor);
            tb_VendorPartNumber = NewTextBox(vendor);
            label59 = NewLabel(vendor);
            tb_VendorRevision = NewTextBox(vendor);
            label60 = NewLabel(vendor);
            tb_VendorSerialNumber = NewTextBox(vendor);
            label61 = NewLabel(vendor);
            tb_VendorDataCode = NewTextBox(vendor);
            label62 = NewLabel(vendor);
            tb_VendorLOTCode = NewTextBox(vendor);
            label63 = NewLabel(vendor);
            tb_VendorMisc224_255 = NewTextBox(vendor);

            label31 = NewLabel(ident);
            tb_MOduleID = NewTextBox(ident);
            label32 = NewLabel(ident);
            tb_POwerClass = NewTextBox(ident);
            label33 = NewLabel(ident);
            tb_ClEICode = NewTextBox(ident);
            label34 = NewLabel(ident);
            tb_Connector = NewTextBox(ident);
            label38 = NewLabel(ident);
            tb_DeviceTechnology = NewTextBox(ident);
            label39 = NewLabel(ident);
            tb_WavelengthCenter = NewTextBox(ident);
            label40 = NewLabel(ident);
            tb_WavelengthTolerance = NewTextBox(ident);
            label41 = NewLabel(ident);
            tb_MaxPower = NewTextBox(ident);
            label38_Copy = NewLabel(ident);
            tb_wavelengthControl = NewTextBox(ident);
            label38_Copy1 = NewLabel(ident);
            tb_cooling = NewTextBox(ident);
            tb_tunable = NewTextBox(ident);
            label38_Copy3 = NewLabel(ident);

            gb_CableLength = NewGroup(ident);
            WrapPanel cable = Body(gb_CableLength);
            label42 = NewLabel(cable);
            tb_SingleModeFiber = NewTextBox(cable);
            label43 = NewLabel(cable);
            tTb_OM4MultiModeFiber = NewTextBox(cable);
            label44 = NewLabel(cable);
            tb_OM3MultiModeFiber = NewTextBox(cable);
            tb_OM2MultiModeFiber = NewTextBox(cable);
            label46 = NewLabel(cable);
            tb_Copper = NewTextBox(cable);
            label43_Copy = NewLabel(cable);
            label43_Copy1 = NewLabel(cable);
            tTb_OM5MultiModeFiber = NewTextBox(cable);
        }

        private void BuildOptionsTab()
        {
            ti_options = NewTab();
            WrapPanel options = Body(ti_options);

            // The caption label comes first, then the LEDs.
            lbl_192 = NewLabel(options);
            elps_Rxpwrmeas = NewLed(options);
            elps_RxoutAmp = NewLed(options);
            elps_Txsqu = NewLed(options);
            elps_Txfrsqu = NewLed(options);
            elps_squDis = NewLed(options);
            elps_TxDis = NewLed(options);
            elps_TxPol = NewLed(options);
            elps_RxSquDis = NewLed(options);
            elps_RxDis = NewLed(options);
            elps_Rxpol = NewLed(options);
            elps_TxCDRLOL = NewLed(options);
            elps_TxFF = NewLed(options);
            elps_RxCDRLOL = NewLed(options);
            elps_RxLOS = NewLed(options);
            elps_RxPwrMon = NewLed(options);
            elps_TxPwrMon = NewLed(options);
            elps_TxBias = NewLed(options);
            elps_TxAdp = NewLed(options);
            elps_TxEqu = NewLed(options);
            elps_TxCDRB = NewLed(options);
            elps_TxCDR = NewLed(options);
            elps_Stag = NewLed(options);
            elps_Rxcnt = NewLed(options);
            // The refresh button is created between elps_Rxcnt and elps_RxCDRb, so it appears
            // inside the run of LEDs.
            b_refreshOptions = NewButton(options, b_refreshOptions_Click);
            elps_RxCDRb = NewLed(options);
            elps_RxCDR = NewLed(options);
            elps_TxLOS = NewLed(options);
        }

        /// <summary>
        /// Builds two tabs. The first has a grid host, a sequential-write box and three checksum
        /// groups; the second has only its four buttons and a grid host.
        /// </summary>
        private void BuildLoadSaveTabs()
        {
            ti_LoadSave = NewTab();
            WrapPanel loadSave = Body(ti_LoadSave);

            b_RefreshLoadSave = NewButton(loadSave, b_RefreshLoadSave_Click);
            b_LoadMSA = NewButton(loadSave, b_LoadMSA_Click);
            b_SaveMSA = NewButton(loadSave, b_SaveMSA_Click);
            b_WriteMSAtoHW = NewButton(loadSave, b_WriteMSAtoHW_Click);
            // The host is added with no Child.
            wfh_DataGridView = NewHost(loadSave);
            // chb_sequWrite_Click is also wired to the sequential-write boxes on both I2C tabs.
            chb_sequWrite = NewCheckBox(loadSave, chb_sequWrite_Click);

            groupBox4_Copy = NewGroup(loadSave);
            WrapPanel checksumP2 = Body(groupBox4_Copy);
            l_Stored1 = NewLabel(checksumP2);
            tb_StoredCheckSum128_254P2 = NewTextBox(checksumP2);
            label1 = NewLabel(checksumP2);
            tb_CalculatedCheckSum128_254P2 = NewTextBox(checksumP2);

            groupBox4 = NewGroup(loadSave);
            WrapPanel checksumP1 = Body(groupBox4);
            l_Stored = NewLabel(checksumP1);
            tb_StoredCheckSum128_254P1 = NewTextBox(checksumP1);
            label29 = NewLabel(checksumP1);
            tb_CalculatedCheckSum128_254P1 = NewTextBox(checksumP1);

            gb_CheckSum192_222 = NewGroup(loadSave);
            WrapPanel checksum222 = Body(gb_CheckSum192_222);
            label28 = NewLabel(checksum222);
            tb_StoredCheckSum128_222 = NewTextBox(checksum222);
            label30 = NewLabel(checksum222);
            tb_CalculatedCheckSum128_222 = NewTextBox(checksum222);

            // The second tab has no checksum groups or sequential-write box, and its buttons use
            // the handlers ending in 10h.
            ti_LoadSave10h = NewTab();
            WrapPanel loadSave10h = Body(ti_LoadSave10h);

            b_Refresh10h = NewButton(loadSave10h, b_RefreshLoadSave10h_Click);
            b_LoadMSA10h = NewButton(loadSave10h, b_LoadMSA10h_Click);
            b_SaveMSA10h = NewButton(loadSave10h, b_SaveMSA10h_Click);
            b_WriteMSAtoHW10h = NewButton(loadSave10h, b_WriteMSAtoHW10h_Click);
            wfh_DataGridView2 = NewHost(loadSave10h);
        }

        private void BuildI2CTab()
        {
            ti_I2CRW = NewTab();
            WrapPanel i2c = Body(ti_I2CRW);

            // The refresh button and the page label open the tab, ahead of the memory page group.
            b_RefreshRdWr = NewButton(i2c, b_RefreshI2CRW_Click);
            label128 = NewLabel(i2c);

            gb_MemoryLocation = NewGroup(i2c);
            WrapPanel memory = Body(gb_MemoryLocation);
            // Page buttons are built with Add instead of NewRadioButton because they subscribe
            // Checked, not Click. Checked fires whenever a button becomes checked, by user or by
            // code, and not when it is cleared.
            rb_UpperPage00 = Add(memory, new RadioButton());
            rb_UpperPage00.Checked += rb_PageSelection_Checked;
            rb_UpperPage01 = Add(memory, new RadioButton());
            rb_UpperPage01.Checked += rb_PageSelection_Checked;
            rb_UpperPage02 = Add(memory, new RadioButton());
            rb_UpperPage02.Checked += rb_PageSelection_Checked;
            rb_UpperPage03 = Add(memory, new RadioButton());
            rb_UpperPage03.Checked += rb_PageSelection_Checked;
            rb_none = Add(memory, new RadioButton());
            rb_none.Checked += rb_PageSelection_Checked;
            tbox_pageNum = NewTextBox(memory);
            // GotFocus fires each time the page number box gains keyboard focus.
            tbox_pageNum.GotFocus += tbox_pageNum_GotFocus;
            btn_setPageNum = NewButton(memory, btn_setPageNum_Click);

            tb_ByteAddressDecimal = NewTextBox(i2c);
            label92 = NewLabel(i2c);
            tb_SingleByteHexadecimal = NewTextBox(i2c);
            tb_SingleByteMEmoryContentbinary = NewTextBox(i2c);
            label93 = NewLabel(i2c);
            label94 = NewLabel(i2c);
            // The single-byte Read and Write handlers also serve the matching buttons on the
            // advanced tab, so they can tell the two tabs apart only through their sender.
            b_ReadSingleByte = NewButton(i2c, b_ReadSingleByte_Click);
            b_WriteSingleByte = NewButton(i2c, b_WriteSingleByte_Click);
            label92_Copy = NewLabel(i2c);
            label93_Copy = NewLabel(i2c);
            label94_Copy = NewLabel(i2c);
            wfh_AsciiSingleByte = NewHost(i2c);
            label95 = NewLabel(i2c);
            tb_StartingAddressDecimal = NewTextBox(i2c);
            tb_EndAddress = NewTextBox(i2c);
            b_ReadMultiByte = NewButton(i2c, b_ReadMultiByte_Click);
            b_WriteMultiByte = NewButton(i2c, b_WriteMultiByte_Click);
            label104 = NewLabel(i2c);
            label105 = NewLabel(i2c);
            label106 = NewLabel(i2c);
            label107 = NewLabel(i2c);
            b_SaveMultiByte = NewButton(i2c, b_SaveMultiByte_Click);
            wfh_MultiByteDisplay = NewHost(i2c);
            // Shares chb_sequWrite_Click with the load/save tab and the advanced tab.
            chb_sequWriteMulti = NewCheckBox(i2c, chb_sequWrite_Click);
        }

        /// <summary>
        /// Reuses btn_setPageNum_Click, b_ReadSingleByte_Click and b_WriteSingleByte_Click from the
        /// I2C tab; the multi-byte buttons here have their own handlers ending in 2. The
        /// slave-address boxes get their starting text in DescribeElements.
        /// </summary>
        private void BuildI2CAdvancedTab()
        {
            I2C_Advanced = NewTab();
            WrapPanel advanced = Body(I2C_Advanced);

            tbox_pageNum2 = NewTextBox(advanced);
            // Same page handler as btn_setPageNum on the I2C tab.
            btn_setPageNumAdv = NewButton(advanced, btn_setPageNum_Click);
            tb_ByteAddressDecimal2 = NewTextBox(advanced);
            tb_SingleByteHexadecimal2 = NewTextBox(advanced);
            tb_SingleByteMEmoryContentbinary2 = NewTextBox(advanced);
            b_ReadSingleByte2 = NewButton(advanced, b_ReadSingleByte_Click);
            b_WriteSingleByte2 = NewButton(advanced, b_WriteSingleByte_Click);
            wfh_AsciiSingleByte2 = NewHost(advanced);
            // This address box sits between the single-byte and multi-byte controls; tb_SlaveAdd
            // sits near the end.
            tb_ByteSlaveAdd = NewTextBox(advanced);
            tb_StartingAddressDecimal2 = NewTextBox(advanced);
            tb_EndAddress2 = NewTextBox(advanced);
            // Unlike the single-byte pair, the multi-byte buttons have their own handlers,
            // separate from the I2C tab.
            b_ReadMultiByte2 = NewButton(advanced, b_ReadMultiByte2_Click);
            b_WriteMultiByte2 = NewButton(advanced, b_WriteMultiByte2_Click);
            b_SaveMultiByte2 = NewButton(advanced, b_SaveMultiByte2_Click);
            wfh_MultiByteDisplay2 = NewHost(advanced);
            tb_SlaveAdd = NewTextBox(advanced);
            chb_sequWriteMultiAdv = NewCheckBox(advanced, chb_sequWrite_Click);
        }

        #endregion

        #region Layout helpers

        /// <summary>
        /// Instance method because it needs tbc_QSFPtabControl, which must already exist. Appending
        /// to Items makes tab order equal call order.
        /// </summary>
        private TabItem NewTab()
        {
            TabItem tab = new TabItem();
            // The tab starts empty; Body gives it its content panel.
            tbc_QSFPtabControl.Items.Add(tab);
            return tab;
        }

        /// <summary>
        /// Replaces whatever Content the owner had with a new WrapPanel. Calling it twice on one
        /// owner would drop the first panel and its children from the tree.
        /// </summary>
        private static WrapPanel Body(ContentControl owner)
        {
            WrapPanel panel = new WrapPanel();
            // A WrapPanel flows children left to right and wraps on width, which is why creation
            // order sets the layout.
            owner.Content = panel;
            return panel;
        }

        /// <summary>
        /// Returns the same element with its static type kept, so creation, insertion and field
        /// assignment fit in one expression. Children.Add throws if the element already has another
        /// logical parent.
        /// </summary>
        private static T Add<T>(Panel panel, T element) where T : UIElement
        {
            panel.Children.Add(element);
            return element;
        }

        /// <summary>
        /// Group boxes get no header here; DescribeElements sets them.
        /// </summary>
        private static GroupBox NewGroup(Panel panel)
        {
            return Add(panel, new GroupBox());
        }

        /// <summary>
        /// Labels start empty; captions come later in DescribeElements.
        /// </summary>
        private static Label NewLabel(Panel panel)
        {
            return Add(panel, new Label());
        }

        /// <summary>
        /// Text boxes get no handlers here; the one that needs one, the page number box, has it
        /// attached by its caller.
        /// </summary>
        private static TextBox NewTextBox(Panel panel)
        {
            return Add(panel, new TextBox());
        }

        /// <summary>
        /// A 16 by 16 circle with a 2-unit margin, so each LED takes 20 by 20 in the WrapPanel.
        /// </summary>
        private static Ellipse NewLed(Panel panel)
        {
            Ellipse led = new Ellipse();
            led.Width = 16;
            led.Height = 16;
            led.Stroke = Brushes.Gray;
            // Only Stroke is set, so the LED shows as a gray ring with no Fill.
            led.Margin = new Thickness(2);
            return Add(panel, led);
        }

        /// <summary>
        /// The host has no Child when it is added.
        /// </summary>
        private static WindowsFormsHost NewHost(Panel panel)
        {
            return Add(panel, new WindowsFormsHost());
        }

        /// <summary>
        /// A null handler leaves the box unwired. Click fires on user toggles, by mouse or
        /// keyboard, but not when IsChecked is set from code.
        /// </summary>
        private static CheckBox NewCheckBox(Panel panel, RoutedEventHandler click)
        {
            CheckBox checkBox = Add(panel, new CheckBox());
            if (click != null)
                checkBox.Click += click;
            return checkBox;
        }

        /// <summary>
        /// Handlers go on Click, so unlike Checked they do not run when the button is checked from
        /// code; a null handler leaves it unwired.
        /// </summary>
        private static RadioButton NewRadioButton(Panel panel, RoutedEventHandler click)
        {
            RadioButton radioButton = Add(panel, new RadioButton());
            if (click != null)
                radioButton.Click += click;
            return radioButton;
        }

        /// <summary>
        /// The only caller that uses the returned button without storing it is the pair of apply
        /// buttons; all others keep it in a field.
        /// </summary>
        private static Button NewButton(Panel panel, RoutedEventHandler click)
        {
            Button button = Add(panel, new Button());
            if (click != null)
                button.Click += click;
            return button;
        }

        /// <summary>
        /// Instance method, unlike its neighbours, because it attaches the instance handler
        /// cb_RXOutputAmp_SelectionChanged itself instead of taking one; every combo box made here
        /// shares that handler.
        /// </summary>
        private ComboBox NewComboBox(Panel panel)
        {
            ComboBox comboBox = Add(panel, new ComboBox());
            // The handler is attached before DescribeElements assigns ItemsSource.
            comboBox.SelectionChanged += cb_RXOutputAmp_SelectionChanged;
            return comboBox;
        }

        /// <summary>
        /// Either handler may be null and is then skipped; BuildLowSpeedSignalsTab passes null for
        /// both on s_IntL and s_modPrsL, and for the release handler on the other three.
        /// </summary>
        private static Slider NewSlider(Panel panel, RoutedPropertyChangedEventHandler<double> valueChanged, MouseButtonEventHandler mouseUp)
        {
            Slider slider = Add(panel, new Slider());
            // The handlers are attached before SetRange runs; since Value stays 0 through that
            // call, it raises no ValueChanged.
            if (valueChanged != null)
                slider.ValueChanged += valueChanged;
            if (mouseUp != null)
                slider.PreviewMouseLeftButtonUp += mouseUp;
            return slider;
        }

        #endregion
    }
}
