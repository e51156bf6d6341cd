using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Shapes;
using System.Windows.Threading;

using System.IO;

using OFLSupport_2_4;


using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace QUAREDEX
{
    /// <summary>
    /// Interaction logic for UC_SFPDD.xaml
    /// </summary>
    public partial class UC_SFPDD : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Only the three-argument constructor assigns this; after the parameterless constructor it
        /// stays null.
        /// </summary>
        private MSAManager msaManager;
        /// <summary>
        /// One-byte buffer, allocated only by the three-argument constructor, so it is null when
        /// the control is built without arguments.
        /// </summary>
        private byte[] ReadBuff;

        /// <summary>
        /// The caller's arrays are kept by reference, not copied, so later changes made by the
        /// caller are visible here.
        /// </summary>
        private object[] parameters;
        private object[] FlagParameters;

        /// <summary>
        /// These writers are static, so every instance of this control shares the same reader and
        /// writers; opening one from a second panel replaces the first.
        /// </summary>
        public static StreamReader sr;
        public static StreamWriter sGrid;
        private FileStream fGrid;

        /// <summary>
        /// Public and never set by either constructor, so it starts at 0 until something outside or
        /// later assigns it.
        /// </summary>
        public byte MemPage;

        /// <summary>
        /// The file streams are per instance, but the writers over them are static.
        /// </summary>
        private FileStream fMultiByte,fMultiByte2;  
        /// <summary>
        /// Static like the grid writer above, so two open panels would write through the same
        /// writers.
        /// </summary>
        public static StreamWriter sMultiByte,sMultiByte2; //For Tab Multi Byte Read/Write

        /// <summary>
        /// Both events stay null until a handler is attached, so raising them needs a null check.
        /// </summary>
        public event DisconnectedHandler Disconnected;
        public event monitorControlHandler monitorControl;

        /// <summary>
        /// These two brushes are created in both constructors after InitializeComponent, so they
        /// are null while the XAML is being loaded.
        /// </summary>
        RadialGradientBrush Ellipse_Off;
        RadialGradientBrush Ellipse_Disabled;

        private SetTextBoxDelegate UpdateTextBox;
        private SetActionDelegate SetActionFlagAssertedLed;

        /// <summary>
        /// Neither flag is touched in the parameterless constructor, and isSequentialWrite is never
        /// set by either constructor, so both start as false.
        /// </summary>
        private bool clearReset;
        private bool isSequentialWrite;

        /// <summary>
        /// These fields name the elements declared in the XAML and are filled in by
        /// InitializeComponent, so they are null until it has run.
        /// </summary>
        internal System.Windows.Controls.TabControl tbc_SFPDDtabControl;
        internal System.Windows.Controls.TabItem tbi_monitor;
        internal System.Windows.Shapes.Ellipse elps_initCompl_sfp;
        internal System.Windows.Controls.TextBox txt_tempSFP;
        internal System.Windows.Controls.TextBox txt_VCCR;
        internal System.Windows.Controls.Label lb_VCCR;
        internal System.Windows.Controls.TextBox txt_TECsupplyCurr1_SFP;
        internal System.Windows.Controls.TextBox txt_TECsupplyCurr2_SFP;
        internal System.Windows.Controls.Label lb_VCCT;
        internal System.Windows.Controls.TextBox txt_VCCT;
        internal System.Windows.Controls.GroupBox gb_mcbMonitorSFPDD;
        internal System.Windows.Controls.TextBox txt_mcbcurrsense_tx;
        internal System.Windows.Controls.TextBox txt_mcbcurrsense_rx;
        internal System.Windows.Controls.TextBox txt_mcbVoltSense;
        internal System.Windows.Controls.TextBox txt_mcbTempSense;
        internal System.Windows.Controls.GroupBox gb_mcbMonitorDSFP;
        internal System.Windows.Controls.TextBox txt_mcbcurrsense;
        internal System.Windows.Controls.TextBox txt_mcbVoltSense_DSFP;
        internal System.Windows.Controls.TextBox txt_mcbTempSense_DSFP;
        internal System.Windows.Controls.Label label88_Copy1;
        internal System.Windows.Controls.Label label88_Copy;
        internal System.Windows.Controls.Label label88_Copy4;
        internal System.Windows.Shapes.Ellipse elps_rxpwrHA0_sfp;
        internal System.Windows.Shapes.Ellipse elps_rxpwrLA0_sfp;
        internal System.Windows.Shapes.Ellipse elps_txbiasHA0_sfp;
        internal System.Windows.Shapes.Ellipse elps_txbiasLA0_sfp;
        internal System.Windows.Shapes.Ellipse elps_txpwrHA0_sfp;
        internal System.Windows.Shapes.Ellipse elps_txpwrLA0_sfp;
        internal System.Windows.Shapes.Ellipse elps_rxpwrHA1_sfp;
        internal System.Windows.Shapes.Ellipse elps_rxpwrLA1_sfp;
        internal System.Windows.Shapes.Ellipse elps_txbiasHA1_sfp;
        internal System.Windows.Shapes.Ellipse elps_txbiasLA1_sfp;
        internal System.Windows.Shapes.Ellipse elps_txpwrHA1_sfp;
        internal System.Windows.Shapes.Ellipse elps_txpwrLA1_sfp;
        internal System.Windows.Shapes.Ellipse elps_tempHA0_sfp;
        internal System.Windows.Shapes.Ellipse elps_tempLA0_sfp;
        internal System.Windows.Shapes.Ellipse elps_vccHA_sfp;
        internal System.Windows.Shapes.Ellipse elps_vccLA_sfp;
        internal System.Windows.Shapes.Ellipse elps_vendordefHA_sfp;
        internal System.Windows.Shapes.Ellipse elps_vendordefLA_sfp;
        internal System.Windows.Shapes.Ellipse elps_AUX1HA_sfp;
        internal System.Windows.Shapes.Ellipse elps_AUX1LA_sfp;
        internal System.Windows.Shapes.Ellipse elps_AUX2HA_sfp;
        internal System.Windows.Shapes.Ellipse elps_AUX2LA_sfp;
        internal System.Windows.Shapes.Ellipse elps_AUX3HA_sfp;
        internal System.Windows.Shapes.Ellipse elps_AUX3LA_sfp;
        internal System.Windows.Shapes.Ellipse elps_rxpwrHW0_sfp;
        internal System.Windows.Shapes.Ellipse elps_rxpwrLW0_sfp;
        internal System.Windows.Shapes.Ellipse elps_txbiasHW0_sfp;
        internal System.Windows.Shapes.Ellipse elps_txbiasLW0_sfp;
        internal System.Windows.Shapes.Ellipse elps_txpwrHW0_sfp;
        internal System.Windows.Shapes.Ellipse elps_txpwrLW0_sfp;
        internal System.Windows.Shapes.Ellipse elps_rxpwrHW1_sfp;
        internal System.Windows.Shapes.Ellipse elps_rxpwrLW1_sfp;
        internal System.Windows.Shapes.Ellipse elps_txbiasHW1_sfp;
        internal System.Windows.Shapes.Ellipse elps_txbiasLW1_sfp;
        internal System.Windows.Shapes.Ellipse elps_txpwrHW1_sfp;
        internal System.Windows.Shapes.Ellipse elps_txpwrLW1_sfp;
        internal System.Windows.Shapes.Ellipse elps_tempHW0_sfp;
        internal System.Windows.Shapes.Ellipse elps_tempLW0_sfp;
        internal System.Windows.Shapes.Ellipse elps_vccHW_sfp;
        internal System.Windows.Shapes.Ellipse elps_vccLW_sfp;
        internal System.Windows.Shapes.Ellipse elps_vendordefHW_sfp;
        internal System.Windows.Shapes.Ellipse elps_vendordefLW_sfp;
        internal System.Windows.Shapes.Ellipse elps_AUX1HW_sfp;
        internal System.Windows.Shapes.Ellipse elps_AUX1LW_sfp;
        internal System.Windows.Shapes.Ellipse elps_AUX2HW_sfp;
        internal System.Windows.Shapes.Ellipse elps_AUX2LW_sfp;
        internal System.Windows.Shapes.Ellipse elps_AUX3HW_sfp;
        internal System.Windows.Shapes.Ellipse elps_AUX3LW_sfp;
        internal System.Windows.Shapes.Ellipse elps_rxLOS0_sfp;
        internal System.Windows.Shapes.Ellipse elps_rxLOS1_sfp;
        internal System.Windows.Shapes.Ellipse elps_txLOS0_sfp;
        internal System.Windows.Shapes.Ellipse elps_txLOS1_sfp;
        internal System.Windows.Shapes.Ellipse elps_rxLOL0_sfp;
        internal System.Windows.Shapes.Ellipse elps_rxLOL1_sfp;
        internal System.Windows.Shapes.Ellipse elps_txLOL0_sfp;
        internal System.Windows.Shapes.Ellipse elps_txLOL1_sfp;
        internal System.Windows.Shapes.Ellipse elps_txFault0_sfp;
        internal System.Windows.Shapes.Ellipse elps_txFault1_sfp;
        internal System.Windows.Shapes.Ellipse elps_sttch0_sfp;
        internal System.Windows.Shapes.Ellipse elps_sttch1_sfp;
        internal System.Windows.Controls.RadioButton rb_mw;
        internal System.Windows.Controls.RadioButton rb_dbm;
        internal System.Windows.Controls.TextBox txt_rxpwr0_sfp;
        internal System.Windows.Controls.TextBox txt_txbias0_sfp;
        internal System.Windows.Controls.TextBox txt_txpwr0_sfp;
        internal System.Windows.Controls.TextBox txt_rxpwr1_sfp;
        internal System.Windows.Controls.TextBox txt_txbias1_sfp;
        internal System.Windows.Controls.TextBox txt_txpwr1_sfp;
        internal System.Windows.Controls.TabItem ti_intmasks;
        internal System.Windows.Controls.Button b_RefreshInterrupt_sfp;
        internal System.Windows.Controls.CheckBox chk_stateChanged;
        internal System.Windows.Controls.CheckBox chk_rxpwrHA0;
        internal System.Windows.Controls.CheckBox chk_rxpwrHA1;
        internal System.Windows.Controls.CheckBox chk_rxpwrLA0;
        internal System.Windows.Controls.CheckBox chk_rxpwrLA1;
        internal System.Windows.Controls.CheckBox chk_txBHA0;
        internal System.Windows.Controls.CheckBox chk_txBHA1;
        internal System.Windows.Controls.CheckBox chk_txBLA0;
        internal System.Windows.Controls.CheckBox chk_txBLA1;
        internal System.Windows.Controls.CheckBox chk_txpwrHA0;
        internal System.Windows.Controls.CheckBox chk_txpwrHA1;
        internal System.Windows.Controls.CheckBox chk_txpwrLA0;
        internal System.Windows.Controls.CheckBox chk_txpwrLA1;
        internal System.Windows.Controls.CheckBox chk_tempHA;
        internal System.Windows.Controls.CheckBox chk_vccHA;
        internal System.Windows.Controls.CheckBox chk_tempLA;
        internal System.Windows.Controls.CheckBox chk_vccLA;
        internal System.Windows.Controls.CheckBox chk_auxHA1;
        internal System.Windows.Controls.CheckBox chk_auxLA1;
        internal System.Windows.Controls.CheckBox chk_auxHA2;
        internal System.Windows.Controls.CheckBox chk_auxLA2;
        internal System.Windows.Controls.CheckBox chk_auxHA3;
        internal System.Windows.Controls.CheckBox chk_auxLA3;
        internal System.Windows.Controls.CheckBox chk_VDHA;
        internal System.Windows.Controls.CheckBox chk_VDLA;
        internal System.Windows.Controls.CheckBox chk_rxpwrHW0;
        internal System.Windows.Controls.CheckBox chk_rxpwrHW1;
        internal System.Windows.Controls.CheckBox chk_rxpwrLW0;
        internal System.Windows.Controls.CheckBox chk_rxpwrLW1;
        internal System.Windows.Controls.CheckBox chk_txBHW0;
        internal System.Windows.Controls.CheckBox chk_txBHW1;
        internal System.Windows.Controls.CheckBox chk_txBLW0;
        internal System.Windows.Controls.CheckBox chk_txBLW1;
        internal System.Windows.Controls.CheckBox chk_txpwrHW0;
        internal System.Windows.Controls.CheckBox chk_txpwrHW1;
        internal System.Windows.Controls.CheckBox chk_txpwrLW0;
        internal System.Windows.Controls.CheckBox chk_txpwrLW1;
        internal System.Windows.Controls.CheckBox chk_tempHW;
        internal System.Windows.Controls.CheckBox chk_vccHW;
        internal System.Windows.Controls.CheckBox chk_tempLW;
        internal System.Windows.Controls.CheckBox chk_vccLW;
        internal System.Windows.Controls.CheckBox chk_auxHW1;
        internal System.Windows.Controls.CheckBox chk_auxLW1;
        internal System.Windows.Controls.CheckBox chk_auxHW2;
        internal System.Windows.Controls.CheckBox chk_auxLW2;
        internal System.Windows.Controls.CheckBox chk_auxHW3;
        internal System.Windows.Controls.CheckBox chk_auxLW3;
        internal System.Windows.Controls.CheckBox chk_VDHW;
        internal System.Windows.Controls.CheckBox chk_VDLW;
        internal System.Windows.Controls.CheckBox chk_rxLOS0;
        internal System.Windows.Controls.CheckBox chk_rxLOS1;
        internal System.Windows.Controls.CheckBox chk_txLOS0;
        internal System.Windows.Controls.CheckBox chk_txLOS1;
        internal System.Windows.Controls.CheckBox chk_rxLOL0;
        internal System.Windows.Controls.CheckBox chk_rxLOL1;
        internal System.Windows.Controls.CheckBox chk_txLOL0;
        internal System.Windows.Controls.CheckBox chk_txLOL1;
        internal System.Windows.Controls.CheckBox chk_txFault0;
        internal System.Windows.Controls.CheckBox chk_txFault1;
        internal System.Windows.Controls.CheckBox chk_sttCng0;
        internal System.Windows.Controls.CheckBox chk_sttCng1;
        internal System.Windows.Controls.TabItem ti_controls;
        internal System.Windows.Controls.Button b_refreshControls_sfp;
        internal System.Windows.Controls.RadioButton rb_315;
        internal System.Windows.Controls.RadioButton rb_33;
        internal System.Windows.Controls.RadioButton rb_345;
        internal System.Windows.Controls.Slider s_resetL;
        internal System.Windows.Controls.Label l_resetL;
        internal System.Windows.Controls.CheckBox chk_txDIS0;
        internal System.Windows.Controls.CheckBox chk_txPolarity0;
        internal System.Windows.Controls.CheckBox chk_txSquelchDis0;
        internal System.Windows.Controls.CheckBox chk_txForceSquelch0;
        internal System.Windows.Controls.CheckBox chk_txFlagSqu0;
        internal System.Windows.Controls.CheckBox chk_rxPolarity0;
        internal System.Windows.Controls.CheckBox chk_rxOutputDis0;
        internal System.Windows.Controls.CheckBox chk_rxSquelchDis0;
        internal System.Windows.Controls.CheckBox chk_rxFlagSqu0;
        internal System.Windows.Controls.CheckBox chk_txDIS1;
        internal System.Windows.Controls.CheckBox chk_txPolarity1;
        internal System.Windows.Controls.CheckBox chk_txSquelchDis1;
        internal System.Windows.Controls.CheckBox chk_txForceSquelch1;
        internal System.Windows.Controls.CheckBox chk_txFlagSqu1;
        internal System.Windows.Controls.CheckBox chk_rxPolarity1;
        internal System.Windows.Controls.CheckBox chk_rxOutputDis1;
        internal System.Windows.Controls.CheckBox chk_rxSquelchDis1;
        internal System.Windows.Controls.CheckBox chk_rxFlagSqu1;
        internal System.Windows.Controls.GroupBox gb_TxOutputDisable_sfp;
        internal System.Windows.Controls.Slider s_equ0;
        internal System.Windows.Controls.Slider s_equ1;
        internal System.Windows.Controls.TextBox tb_eq1;
        internal System.Windows.Controls.TextBox tb_eq2;
        internal System.Windows.Controls.GroupBox gb_RxOutputAmplitude_sfp;
        internal System.Windows.Controls.ComboBox Rx_amp0;
        internal System.Windows.Controls.ComboBox Rx_amp1;
        internal System.Windows.Controls.GroupBox gb_RXoutput_preemph_sfp;
        internal System.Windows.Controls.Slider s_pre0;
        internal System.Windows.Controls.Slider s_pre1;
        internal System.Windows.Controls.TextBox tb_pre1;
        internal System.Windows.Controls.TextBox tb_pre2;
        internal System.Windows.Controls.GroupBox gb_RXoutput_postemph_sfp;
        internal System.Windows.Controls.Slider s_post0;
        internal System.Windows.Controls.Slider s_post1;
        internal System.Windows.Controls.TextBox tb_post1;
        internal System.Windows.Controls.TextBox tb_post2;
        internal System.Windows.Controls.RadioButton rb_appinit;
        internal System.Windows.Controls.RadioButton rb_appImmediate;
        internal System.Windows.Controls.CheckBox chk_l1;
        internal System.Windows.Controls.CheckBox chk_l2;
        internal System.Windows.Controls.CheckBox chk_chDeinit0;
        internal System.Windows.Controls.CheckBox chk_chDeinit1;
        internal System.Windows.Controls.TabItem ti_lowSpeedSignals;
        internal controlsSFP_DD uc_dvtSFP_DD;
        internal uc_controlSignalsDSFP uc_dvtDSFP;
        internal System.Windows.Controls.TabItem ti_ident;
        internal System.Windows.Controls.Button btn_refreshIdentification;
        internal System.Windows.Controls.GroupBox gb_Vendor;
        internal System.Windows.Controls.Label label56;
        internal System.Windows.Controls.TextBox tb_VendorName;
        internal System.Windows.Controls.Label label57;
        internal System.Windows.Controls.TextBox tb_VendorOUI;
        internal System.Windows.Controls.Label label58;
        internal System.Windows.Controls.TextBox tb_VendorPartNumber;
        internal System.Windows.Controls.Label label59;
        internal System.Windows.Controls.TextBox tb_VendorRevision;
        internal System.Windows.Controls.Label label60;
        internal System.Windows.Controls.TextBox tb_VendorSerialNumber;
        internal System.Windows.Controls.Label label61;
        internal System.Windows.Controls.TextBox tb_VendorDataCode;
        internal System.Windows.Controls.Label label62;
        internal System.Windows.Controls.TextBox tb_VendorLOTCode;
        internal System.Windows.Controls.Label label63;
        internal System.Windows.Controls.TextBox tb_VendorMisc224_255;
        internal System.Windows.Controls.Label label31;
        internal System.Windows.Controls.TextBox tb_MOduleID;
        internal System.Windows.Controls.Label label32;
        internal System.Windows.Controls.TextBox tb_POwerClass;
        internal System.Windows.Controls.Label label33;
        internal System.Windows.Controls.TextBox tb_ClEICode;
        internal System.Windows.Controls.Label label34;
        internal System.Windows.Controls.TextBox tb_Connector;
        internal System.Windows.Controls.Label label38;
        internal System.Windows.Controls.TextBox tb_DeviceTechnology;
        internal System.Windows.Controls.Label label39;
        internal System.Windows.Controls.TextBox tb_WavelengthCenter;
        internal System.Windows.Controls.Label label40;
        internal System.Windows.Controls.TextBox tb_WavelengthTolerance;
        internal System.Windows.Controls.Label label41;
        internal System.Windows.Controls.TextBox tb_MaxPower;
        internal System.Windows.Controls.Label label38_Copy;
        internal System.Windows.Controls.TextBox tb_wavelengthControl;
        internal System.Windows.Controls.Label label38_Copy1;
        internal System.Windows.Controls.TextBox tb_cooling;
        internal System.Windows.Controls.TextBox tb_tunable;
        internal System.Windows.Controls.Label label38_Copy3;
        internal System.Windows.Controls.GroupBox gb_CableLength;
        internal System.Windows.Controls.Label label42;
        internal System.Windows.Controls.TextBox tb_SingleModeFiber;
        internal System.Windows.Controls.Label label43;
        internal System.Windows.Controls.TextBox tTb_OM4MultiModeFiber;
        internal System.Windows.Controls.Label label44;
        internal System.Windows.Controls.TextBox tb_OM3MultiModeFiber;
        internal System.Windows.Controls.TextBox tb_OM2MultiModeFiber;
        internal System.Windows.Controls.Label label46;
        internal System.Windows.Controls.TextBox tb_Copper;
        internal System.Windows.Controls.Label label43_Copy;
        internal System.Windows.Controls.Label label43_Copy1;
        internal System.Windows.Controls.TextBox tTb_OM5MultiModeFiber;
        internal System.Windows.Controls.TabItem ti_options;
        internal System.Windows.Controls.Label lbl_192;
        internal System.Windows.Shapes.Ellipse elps_Rxpwrmeas;
        internal System.Windows.Shapes.Ellipse elps_RxoutAmp;
        internal System.Windows.Shapes.Ellipse elps_Txsqu;
        internal System.Windows.Shapes.Ellipse elps_Txfrsqu;
        internal System.Windows.Shapes.Ellipse elps_squDis;
        internal System.Windows.Shapes.Ellipse elps_TxDis;
        internal System.Windows.Shapes.Ellipse elps_TxPol;
        internal System.Windows.Shapes.Ellipse elps_RxSquDis;
        internal System.Windows.Shapes.Ellipse elps_RxDis;
        internal System.Windows.Shapes.Ellipse elps_Rxpol;
        internal System.Windows.Shapes.Ellipse elps_TxCDRLOL;
        internal System.Windows.Shapes.Ellipse elps_TxFF;
        internal System.Windows.Shapes.Ellipse elps_RxCDRLOL;
        internal System.Windows.Shapes.Ellipse elps_RxLOS;
        internal System.Windows.Shapes.Ellipse elps_RxPwrMon;
        internal System.Windows.Shapes.Ellipse elps_TxPwrMon;
        internal System.Windows.Shapes.Ellipse elps_TxBias;
        internal System.Windows.Shapes.Ellipse elps_TxAdp;
        internal System.Windows.Shapes.Ellipse elps_TxEqu;
        internal System.Windows.Shapes.Ellipse elps_TxCDRB;
        internal System.Windows.Shapes.Ellipse elps_TxCDR;
        internal System.Windows.Shapes.Ellipse elps_Stag;
        internal System.Windows.Shapes.Ellipse elps_Rxcnt;
        internal System.Windows.Controls.Button b_refreshOptions;
        internal System.Windows.Shapes.Ellipse elps_RxCDRb;
        internal System.Windows.Shapes.Ellipse elps_RxCDR;
        internal System.Windows.Shapes.Ellipse elps_TxLOS;
        internal System.Windows.Controls.TabItem ti_LoadSave;
        internal System.Windows.Controls.Button b_RefreshLoadSave;
        internal System.Windows.Controls.Button b_LoadMSA;
        internal System.Windows.Controls.Button b_SaveMSA;
        internal System.Windows.Controls.Button b_WriteMSAtoHW;
        internal System.Windows.Forms.Integration.WindowsFormsHost wfh_DataGridView;
        internal System.Windows.Controls.GroupBox groupBox4_Copy;
        internal System.Windows.Controls.Label l_Stored1;
        internal System.Windows.Controls.TextBox tb_StoredCheckSum128_254P2;
        internal System.Windows.Controls.Label label1;
        internal System.Windows.Controls.TextBox tb_CalculatedCheckSum128_254P2;
        internal System.Windows.Controls.GroupBox groupBox4;
        internal System.Windows.Controls.Label l_Stored;
        internal System.Windows.Controls.TextBox tb_StoredCheckSum128_254P1;
        internal System.Windows.Controls.Label label29;
        internal System.Windows.Controls.TextBox tb_CalculatedCheckSum128_254P1;
        internal System.Windows.Controls.CheckBox chb_sequWrite;
        internal System.Windows.Controls.GroupBox gb_CheckSum192_222;
        internal System.Windows.Controls.Label label28;
        internal System.Windows.Controls.TextBox tb_StoredCheckSum128_222;
        internal System.Windows.Controls.Label label30;
        internal System.Windows.Controls.TextBox tb_CalculatedCheckSum128_222;
        internal System.Windows.Controls.TabItem ti_LoadSave10h;
        internal System.Windows.Controls.Button b_Refresh10h;
        internal System.Windows.Controls.Button b_LoadMSA10h;
        internal System.Windows.Controls.Button b_SaveMSA10h;
        internal System.Windows.Controls.Button b_WriteMSAtoHW10h;
        internal System.Windows.Forms.Integration.WindowsFormsHost wfh_DataGridView2;
        internal System.Windows.Controls.TabItem ti_I2CRW;
        internal System.Windows.Controls.Button b_RefreshRdWr;
        internal System.Windows.Controls.Label label128;
        internal System.Windows.Controls.GroupBox gb_MemoryLocation;
        internal System.Windows.Controls.RadioButton rb_UpperPage00;
        internal System.Windows.Controls.RadioButton rb_UpperPage01;
        internal System.Windows.Controls.RadioButton rb_UpperPage02;
        internal System.Windows.Controls.RadioButton rb_UpperPage03;
        internal System.Windows.Controls.RadioButton rb_none;
        internal System.Windows.Controls.TextBox tbox_pageNum;
        internal System.Windows.Controls.Button btn_setPageNum;
        internal System.Windows.Controls.TextBox tb_ByteAddressDecimal;
        internal System.Windows.Controls.Label label92;
        internal System.Windows.Controls.TextBox tb_SingleByteHexadecimal;
        internal System.Windows.Controls.TextBox tb_SingleByteMEmoryContentbinary;
        internal System.Windows.Controls.Label label93;
        internal System.Windows.Controls.Label label94;
        internal System.Windows.Controls.Button b_ReadSingleByte;
        internal System.Windows.Controls.Button b_WriteSingleByte;
        internal System.Windows.Controls.Label label92_Copy;
        internal System.Windows.Controls.Label label93_Copy;
        internal System.Windows.Controls.Label label94_Copy;
        internal System.Windows.Forms.Integration.WindowsFormsHost wfh_AsciiSingleByte;
        internal System.Windows.Controls.Label label95;
        internal System.Windows.Controls.TextBox tb_StartingAddressDecimal;
        internal System.Windows.Controls.TextBox tb_EndAddress;
        internal System.Windows.Controls.Button b_ReadMultiByte;
        internal System.Windows.Controls.Button b_WriteMultiByte;
        internal System.Windows.Controls.Label label104;
        internal System.Windows.Controls.Label label105;
        internal System.Windows.Controls.Label label106;
        internal System.Windows.Controls.Label label107;
        internal System.Windows.Controls.Button b_SaveMultiByte;
        internal System.Windows.Forms.Integration.WindowsFormsHost wfh_MultiByteDisplay;
        internal System.Windows.Controls.CheckBox chb_sequWriteMulti;
        internal System.Windows.Controls.GroupBox gb_eepromDSFP;
        internal System.Windows.Controls.TextBox tb_address;
        internal System.Windows.Controls.TextBox tb_data;
        internal System.Windows.Controls.Button btn_read;
        internal System.Windows.Controls.Button btn_write;
        internal System.Windows.Controls.TabItem I2C_Advanced;
        internal System.Windows.Controls.TextBox tbox_pageNum2;
        internal System.Windows.Controls.Button btn_setPageNumAdv;
        internal System.Windows.Controls.TextBox tb_ByteAddressDecimal2;
        internal System.Windows.Controls.TextBox tb_SingleByteHexadecimal2;
        internal System.Windows.Controls.TextBox tb_SingleByteMEmoryContentbinary2;
        internal System.Windows.Controls.Button b_ReadSingleByte2;
        internal System.Windows.Controls.Button b_WriteSingleByte2;
        internal System.Windows.Forms.Integration.WindowsFormsHost wfh_AsciiSingleByte2;
        internal System.Windows.Controls.TextBox tb_ByteSlaveAdd;
        internal System.Windows.Controls.TextBox tb_StartingAddressDecimal2;
        internal System.Windows.Controls.TextBox tb_EndAddress2;
        internal System.Windows.Controls.Button b_ReadMultiByte2;
        internal System.Windows.Controls.Button b_WriteMultiByte2;
        internal System.Windows.Controls.Button b_SaveMultiByte2;
        internal System.Windows.Forms.Integration.WindowsFormsHost wfh_MultiByteDisplay2;
        internal System.Windows.Controls.TextBox tb_SlaveAdd;
        internal System.Windows.Controls.CheckBox chb_sequWriteMultiAdv;

        /// <summary>
        /// This constructor builds only the visuals: msaManager, ReadBuff, parameters and
        /// FlagParameters are left null, so any member that talks to the module cannot be used on
        /// an instance made this way.
        /// </summary>
        public UC_SFPDD()
        {
            InitializeComponent();

            Ellipse_Off = new RadialGradientBrush();
            // GradientOrigin and Center are relative to the ellipse's bounding box (0 to 1 on each
            // axis). Placing the origin slightly up and left of the centre shifts the bright spot,
            // giving a lit look.
            Ellipse_Off.GradientOrigin = new System.Windows.Point(0.489, 0.473);
            Ellipse_Off.Center = new System.Windows.Point(0.514, 0.49);

            // The first stop sits at offset 0.011 rather than 0, so the inner colour covers almost
            // exactly the focal point and then blends out to the edge colour at 1.0.
            GradientStopCollection myGradientStopCollection = new GradientStopCollection();
            myGradientStopCollection.Add(new GradientStop((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#FFA08F8F"), 0.011));
            myGradientStopCollection.Add(new GradientStop((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#FF6C6060"), 1.0));

            Ellipse_Off.GradientStops = myGradientStopCollection;

            // Same geometry as Ellipse_Off; only the two stop colours differ, so a lamp changes
            // look without moving its highlight.
            Ellipse_Disabled = new RadialGradientBrush();
            Ellipse_Disabled.GradientOrigin = new System.Windows.Point(0.489, 0.473);
            Ellipse_Disabled.Center = new System.Windows.Point(0.514, 0.49);

            GradientStopCollection myGradientStopCollection12 = new GradientStopCollection();
            myGradientStopCollection12.Add(new GradientStop((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#FFA0A0A0"), 0.011));
            myGradientStopCollection12.Add(new GradientStop((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#FF636363"), 1.0));

            Ellipse_Disabled.GradientStops = myGradientStopCollection12;
        }

        /// <summary>
        /// The module manager and the two parameter arrays are stored before InitializeComponent,
        /// so any event handler that fires while the XAML loads already finds them set.
        /// </summary>
        public UC_SFPDD(MSAManager msaManager, object[] parameters, object[] FlagParameters)
        {

            // Written out even though a bool field already defaults to false.
            clearReset = false;

            this.msaManager = msaManager;

            // Sized for one byte; anything that reads more through this buffer would need a larger
            // array.
            ReadBuff = new byte[1];

            // The arrays are shared with the caller rather than copied.
            this.parameters = parameters;
            this.FlagParameters = FlagParameters;

            // Runs after the manager and parameters are stored; moving it earlier would let
            // handlers raised during load see null fields.
            InitializeComponent();

            // This brush setup repeats the parameterless constructor line for line; a change to
            // the lamp look has to be made in both places.
            Ellipse_Off = new RadialGradientBrush();
            Ellipse_Off.GradientOrigin = new System.Windows.Point(0.489, 0.473);
            Ellipse_Off.Center = new System.Windows.Point(0.514, 0.49);

            GradientStopCollection myGradientStopCollection = new GradientStopCollection();
            myGradientStopCollection.Add(new GradientStop((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#FFA08F8F"), 0.011));
            myGradientStopCollection.Add(new GradientStop((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#FF6C6060"), 1.0));

            Ellipse_Off.GradientStops = myGradientStopCollection;

            // Built the same way as in the parameterless constructor, and it needs the same change
            // if the disabled look is altered.
            Ellipse_Disabled = new RadialGradientBrush();
            Ellipse_Disabled.GradientOrigin = new System.Windows.Point(0.489, 0.473);
            Ellipse_Disabled.Center = new System.Windows.Point(0.514, 0.49);

            GradientStopCollection myGradientStopCollection12 = new GradientStopCollection();
            myGradientStopCollection12.Add(new GradientStop((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#FFA0A0A0"), 0.011));
            myGradientStopCollection12.Add(new GradientStop((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#FF636363"), 1.0));

            Ellipse_Disabled.GradientStops = myGradientStopCollection12;
        }
    }
}
