using System;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using System.Windows.Media;
using System.Windows.Shapes;

namespace QUAREDEX
{
    public partial class MainWindow : Window
    {
        #region Variables

        /// <summary>
        /// The single MSAManager instance the window works through.
        /// </summary>
        private MSAManager msaManager;

        /// <summary>
        /// Firmware revision held for the length of a command run, so each step of that run sees
        /// the same value.
        /// </summary>
        private int fwRev; //Keeps track of the firmware rev for during command execution
        /// <summary>
        /// Hardware revision, stored as a double rather than an integer like fwRev.
        /// </summary>
        private double hwRev;

        /// <summary>
        /// Delegate field for changing LED status; like the other delegate fields here it is null
        /// until assigned.
        /// </summary>
        private SetActionDelegate
            SetActionChangeLedStatus;

        /// <summary>
        /// threadIsSleep, requestSleep and monitorIsPaused are public flags that start false, so
        /// monitoring begins neither sleeping nor paused.
        /// </summary>
        public bool threadIsSleep = false;
        public bool requestSleep = false;
        public bool monitorIsPaused = false;
        /// <summary>
        /// Null until a worker thread is assigned, so test it for null before joining or aborting.
        /// </summary>
        public Thread MulThread = null;
        /// <summary>
        /// Memory page selector. It starts at page 0 and, as a byte, holds values 0 to 255.
        /// </summary>
        public byte MemPage = 0;
        /// <summary>
        /// fMultiByte and fMultiByte2 are instance fields, but the writers built on such streams
        /// (sMultiByte, sMultiByte2) are static. Every MainWindow therefore shares one writer per
        /// slot, and opening a new one replaces the shared reference.
        /// </summary>
        private FileStream fMultiByte;
        private FileStream fMultiByte2;
        public static StreamWriter sMultiByte;
        public static StreamWriter sMultiByte2;
        /// <summary>
        /// Static reader, shared by every instance of the window.
        /// </summary>
        public static StreamReader sr;

        /// <summary>
        /// Same split as the multi-byte output: the FileStream fields belong to the instance, while
        /// sw and sGrid are static and shared.
        /// </summary>
        private FileStream fGrid;
        public static StreamWriter sw;
        private FileStream fs;
        public static StreamWriter sGrid;

        /// <summary>
        /// FlagParameters and parameters start null and must be filled before they are indexed.
        /// </summary>
        private Object[] FlagParameters = null;
        private Object[] parameters = null;
        /// <summary>
        /// UpdateTextBox, SetActionFlagAssertedLed and SetActionAvailableCDB are null until
        /// assigned; invoking one before then throws NullReferenceException.
        /// </summary>
        private SetTextBoxDelegate UpdateTextBox;
        private SetActionDelegate
            SetActionFlagAssertedLed,
            SetActionAvailableCDB;

        /// <summary>
        /// Three shared brushes give the on, off and disabled looks. Indicators that point to the
        /// same brush instance all change if that brush is changed.
        /// </summary>
        private RadialGradientBrush
            Ellipse_On,
            Ellipse_Off,
            Ellipse_Disabled;

        /// <summary>
        /// General-purpose integer; it defaults to 0.
        /// </summary>
        int intval;
        /// <summary>
        /// Read buffer; it is null until a read allocates or assigns it.
        /// </summary>
        private byte[] ReadBuff;

        /// <summary>
        /// Monitoring is off at startup.
        /// </summary>
        bool enableMonitor = false;
        Wrapper.FWInfo fwinfo;

        /// <summary>
        /// Both counters start at 0 and only count up from there unless the code resets them. An
        /// int wraps past 2,147,483,647 in an unchecked context.
        /// </summary>
        private int
            usbConTimesLost = 0,
            deviceCount = 0;

        /// <summary>
        /// Null until the programming fields are created.
        /// </summary>
        private EEPROM_Programming programmableFields;

        /// <summary>
        /// The password is treated as locked at startup.
        /// </summary>
        private bool isPasswordUnlocked = false;

        /// <summary>
        /// All firmware, address, status and license buffers start null, so each must be loaded
        /// before its length or contents are used.
        /// </summary>
        private byte[]
            image = null,
            address_read = null,
            image_read = null,
            status_flag = null,
            license = null,
            licensePI = null;

        /// <summary>
        /// Timeouts in the same unit as whatever consumes them. timeOutStart and timeOutUser are
        /// both 3000000, ten times timeOutAbort, timeOutComplete and timeOutCopy at 300000.
        /// timeOutWrite and timeOutPMUser are 100000. If the consumer scales a timeout by
        /// timeMultiplier, the default of 1 leaves it unchanged; a multiplier of 2 would turn
        /// 300000 into 600000. Keep the product within int range: a multiplier above 715 pushes
        /// 3000000 past int.MaxValue.
        /// </summary>
        private int
            tunableInt = 0,
            timeOutStart = 3000000,
            timeOutAbort = 300000,
            timeOutWrite = 100000,
            timeOutComplete = 300000,
            timeOutCopy = 300000,
            timeMultiplier = 1,
            timeOutUser = 3000000,
            timeOutPMUser = 100000;

        /// <summary>
        /// Sequential write mode is off and the firmware is not yet known to be the latest.
        /// </summary>
        bool
            isSequentialWrite = false,
            isLatestFW = false;

        #endregion

        #region Controls

        internal Viewbox MainViewBox;
        internal StackPanel MainStack;
        internal Menu menu_lang;
        /// <summary>
        /// One menu item per display language.
        /// </summary>
        internal MenuItem en, ja, ch;
        internal Image image3;
        internal Label label134;
        internal ComboBox cb_cmisVersionSwitch;
        internal TextBlock sfpdd_textLabel;
        /// <summary>
        /// Paired radio buttons, so exactly one can be checked within their group.
        /// </summary>
        internal RadioButton toggle_LowReady, toggle_readyLow;
        internal ComboBox cb_deviceType, cb_usbInst;
        internal Ellipse elps_connection;
        internal Button btn_Initialize;
        internal ListBox lb_DisplayStatus;
        internal Button b_RefreshData, b_StopMonitoring, b_AboutUs;
        internal Ellipse elps_ModuleFound, elps_ModuleNotFound, elps_OK, elps_Warning;
        internal Label label2, label3, label4, label5;
        internal Grid g_tabControl;
        internal TabControl tbc_tabControl;

        /// <summary>
        /// Monitor tab. Each per-lane indicator set is numbered 0 to 7, one per lane of an
        /// eight-lane module. In the names, H and L mean high and low, A ends alarm names and W
        /// ends warning names.
        /// </summary>
        internal TabItem tbi_monitorQDDOSFP;
        internal GroupBox gb_InterruptFlagsChannelMonitor, gb_Alarms;
        internal Label label87_Copy, label86_Copy;
        /// <summary>
        /// Receive power alarm LEDs: high alarm lanes 0 to 7, then low alarm lanes 0 to 7.
        /// </summary>
        internal Ellipse
            elps_rxpwrHA0, elps_rxpwrHA1, elps_rxpwrHA2, elps_rxpwrHA3, elps_rxpwrHA4, elps_rxpwrHA5, elps_rxpwrHA6, elps_rxpwrHA7,
            elps_rxpwrLA0, elps_rxpwrLA1, elps_rxpwrLA2, elps_rxpwrLA3, elps_rxpwrLA4, elps_rxpwrLA5, elps_rxpwrLA6, elps_rxpwrLA7;
        internal Label label87_Copy1, label87_Copy3, label87_Copy4, label87_Copy5, label86_Copy1;
        /// <summary>
        /// Transmit bias alarm LEDs, in the same high-then-low order over lanes 0 to 7.
        /// </summary>
        internal Ellipse
            elps_txBHA0, elps_txBHA1, elps_txBHA2, elps_txBHA3, elps_txBHA4, elps_txBHA5, elps_txBHA6, elps_txBHA7,
            elps_txBLA0, elps_txBLA1, elps_txBLA2, elps_txBLA3, elps_txBLA4, elps_txBLA5, elps_txBLA6, elps_txBLA7;
        internal Label label87_Copy6, label87_Copy7, label86_Copy2;
        /// <summary>
        /// Transmit power alarm LEDs, in the same layout.
        /// </summary>
        internal Ellipse
            elps_txpwrHA0, elps_txpwrHA1, elps_txpwrHA2, elps_txpwrHA3, elps_txpwrHA4, elps_txpwrHA5, elps_txpwrHA6, elps_txpwrHA7,
            elps_txpwrLA0, elps_txpwrLA1, elps_txpwrLA2, elps_txpwrLA3, elps_txpwrLA4, elps_txpwrLA5, elps_txpwrLA6, elps_txpwrLA7;
        internal Label label87_Copy8;
        internal Ellipse elps_tempHA, elps_vccHA;
        internal Label label87_Copy74, label86_Copy20;
        internal Ellipse elps_tempLA, elps_vccLA;
        internal Label label87_Copy75;
        internal Ellipse elps_AUX_HA1, elps_AUX_LA1;
        internal Label label87_Copy76, label86_Copy21, label87_Copy77;
        internal Ellipse elps_AUX_HA2, elps_AUX_LA2;
        internal Label label87_Copy78;
        internal Ellipse elps_AUX_HA3, elps_AUX_LA3;
        internal Label label87_Copy96;
        internal Ellipse elps_vendorHA, elps_vendorLA;
        internal GroupBox gb_Alarms_Copy;
        internal Label label87_Copy10, label86_Copy4;
        /// <summary>
        /// Warning LEDs for receive power, laid out like the alarm group above.
        /// </summary>
        internal Ellipse
            elps_rxpwrHW0, elps_rxpwrHW1, elps_rxpwrHW2, elps_rxpwrHW3, elps_rxpwrHW4, elps_rxpwrHW5, elps_rxpwrHW6, elps_rxpwrHW7,
            elps_rxpwrLW0, elps_rxpwrLW1, elps_rxpwrLW2, elps_rxpwrLW3, elps_rxpwrLW4, elps_rxpwrLW5, elps_rxpwrLW6, elps_rxpwrLW7;
        internal Label VCC, label87_Copy11, label87_Copy14, label87_Copy15, label86_Copy5;
        internal Ellipse
            elps_txBHW0, elps_txBHW1, elps_txBHW2, elps_txBHW3, elps_txBHW4, elps_txBHW5, elps_txBHW6, elps_txBHW7,
            elps_txBLW0, elps_txBLW1, elps_txBLW2, elps_txBLW3, elps_txBLW4, elps_txBLW5, elps_txBLW6, elps_txBLW7;
        internal Label label87_Copy16, label87_Copy17, label86_Copy6;
        internal Ellipse
            elps_txpwrHW0, elps_txpwrHW1, elps_txpwrHW2, elps_txpwrHW3, elps_txpwrHW4, elps_txpwrHW5, elps_txpwrHW6, elps_txpwrHW7,
            elps_txpwrLW0, elps_txpwrLW1, elps_txpwrLW2, elps_txpwrLW3, elps_txpwrLW4, elps_txpwrLW5, elps_txpwrLW6, elps_txpwrLW7;
        internal Label label87_Copy18;
        internal Ellipse elps_tempHW, elps_vccHW, elps_vccLW;
        internal Label label87_Copy19, label86_Copy7;
        internal Ellipse elps_tempLW;
        internal Label AUX;
        internal Ellipse elps_AUX_HW1, elps_AUX_LW1;
        internal Label label87_Copy86, label86_Copy25, hightcopy, lowcopy, AUX_Copy;
        internal Ellipse elps_AUX_HW2, elps_AUX_LW2;
        internal Label AUX_Copy1;
        internal Ellipse elps_AUX_HW3, elps_AUX_LW3;
        internal Label VCC1_Copy;
        /// <summary>
        /// Per-lane status LEDs, each covering lanes 0 to 7.
        /// </summary>
        internal Ellipse
            elps_vendorHW, elps_vendorLW,
            elps_rxLOS0, elps_rxLOS1, elps_rxLOS2, elps_rxLOS3, elps_rxLOS4, elps_rxLOS5, elps_rxLOS6, elps_rxLOS7,
            elps_txLOS0, elps_txLOS1, elps_txLOS2, elps_txLOS3, elps_txLOS4, elps_txLOS5, elps_txLOS6, elps_txLOS7,
            elps_rxLOL0, elps_rxLOL1, elps_rxLOL2, elps_rxLOL3, elps_rxLOL4, elps_rxLOL5, elps_rxLOL6, elps_rxLOL7,
            elps_txLOL0, elps_txLOL1, elps_txLOL2, elps_txLOL3, elps_txLOL4, elps_txLOL5, elps_txLOL6, elps_txLOL7,
            elps_txFault0, elps_txFault1, elps_txFault2, elps_txFault3, elps_txFault4, elps_txFault5, elps_txFault6, elps_txFault7,
            elps_sttch0, elps_sttch1, elps_sttch2, elps_sttch3, elps_sttch4, elps_sttch5, elps_sttch6, elps_sttch7;
        internal GroupBox groupBox5;
        /// <summary>
        /// Power display unit choice. The two buttons share a group, so only one unit is active at
        /// a time.
        /// </summary>
        internal RadioButton rb_mw, rb_dbm;
        internal Label label87_Copy87, label87_Copy88, label87_Copy89;
        /// <summary>
        /// Monitor text boxes are declared out of lane order (txt_txB0 comes near the end), but
        /// each name still carries its lane number.
        /// </summary>
        internal TextBox
            txt_rxpwr0, txt_txpwr0,
            txt_rxpwr1, txt_txB1, txt_txpwr1,
            txt_rxpwr2, txt_txB2, txt_txpwr2,
            txt_rxpwr3, txt_txB3, txt_txpwr3,
            txt_rxpwr4, txt_txB4, txt_txpwr4,
            txt_rxpwr5, txt_txB5, txt_txpwr5,
            txt_rxpwr6, txt_txB6, txt_txpwr6,
            txt_rxpwr7, txt_txB7, txt_txpwr7,
            txt_txB0, txt_temp, txt_supply3_3;
        internal Label label87_Copy90, label87_Copy91, label87_Copy94;
        internal TextBox txt_TECsupplyCurr1;
        internal Label label87_Copy95;
        internal TextBox txt_TECsupplyCurr2;
        internal Label label87_Copy97;
        internal TextBox txt_LaserTemp;
        internal GroupBox gb_VCCMonitor;
        internal TextBox val_VCC, val_VCC_TX, val_VCC_RX, val_VCC_1;
        internal GroupBox gb_MCBCurrentMonitor;
        internal TextBox tb_current62, tb_currenttx62, tb_currentrx62;
        internal GroupBox gb_MCBTempMonitor;
        internal TextBox tb_temp1_62TR, tb_temp2_62TR;
        internal GroupBox gb_MCBMonitor_TR;
        internal TextBox tb_VccTR, tb_current, tb_tempSense1, tb_tempSense2;
        internal Ellipse elps_initCompl;
        internal Label label87_Copy98;
        internal GroupBox gb_outputStatus;
        /// <summary>
        /// Output status LEDs for receive and transmit, lanes 0 to 7.
        /// </summary>
        internal Ellipse
            elps_rxSts0, elps_rxSts1, elps_rxSts2, elps_rxSts3, elps_rxSts4, elps_rxSts5, elps_rxSts6, elps_rxSts7,
            elps_txSts0, elps_txSts1, elps_txSts2, elps_txSts3, elps_txSts4, elps_txSts5, elps_txSts6, elps_txSts7;

        /// <summary>
        /// Interrupt mask tab. Its checkbox names repeat the monitor LED names with a chk_ prefix,
        /// so each mask has an indicator with the matching suffix.
        /// </summary>
        internal TabItem ti_intmasks;
        internal CheckBox chk_sttchn;
        internal GroupBox gb_InterruptFlagsChannelMonitor_Copy1, gb_Alarms3;
        internal Label
            label87_Copy109, label86_Copy26, label87_Copy110, label87_Copy112, label87_Copy113, label87_Copy114, label86_Copy27,
            label87_Copy115, label87_Copy116, label86_Copy28, label87_Copy117, label87_Copy118, label86_Copy29;
        internal CheckBox
            chk_rxpwrHA0, chk_rxpwrHA1, chk_rxpwrHA2, chk_rxpwrHA3, chk_rxpwrHA4, chk_rxpwrHA5, chk_rxpwrHA6, chk_rxpwrHA7,
            chk_rxpwrLA0, chk_rxpwrLA1, chk_rxpwrLA2, chk_rxpwrLA3, chk_rxpwrLA4, chk_rxpwrLA5, chk_rxpwrLA6, chk_rxpwrLA7,
            chk_txBHA0, chk_txBHA1, chk_txBHA2, chk_txBHA3, chk_txBHA4, chk_txBHA5, chk_txBHA6, chk_txBHA7,
            chk_txBLA0, chk_txBLA1, chk_txBLA2, chk_txBLA3, chk_txBLA4, chk_txBLA5, chk_txBLA6, chk_txBLA7,
            chk_txpwrHA0, chk_txpwrHA1, chk_txpwrHA2, chk_txpwrHA3, chk_txpwrHA4, chk_txpwrHA5, chk_txpwrHA6, chk_txpwrHA7,
            chk_txpwrLA0, chk_txpwrLA1, chk_txpwrLA2, chk_txpwrLA3, chk_txpwrLA4, chk_txpwrLA5, chk_txpwrLA6, chk_txpwrLA7,
            chk_tempHA, chk_vccHA, chk_tempLA, chk_vccLA;
        internal Label label87_Copy108;
        internal CheckBox chk_auxHA, chk_auxLA;
        internal Label label87_Copy111;
        internal CheckBox chk_auxHA2, chk_auxLA2;
        internal Label label87_Copy122;
        internal CheckBox chk_auxHA3, chk_auxLA3;
        internal Label label87_Copy119;
        internal CheckBox chk_VDHA, chk_VDLA;
        internal Label label87_Copy2, label86_Copy3;
        internal GroupBox gb_Alarms_Copy3;
        internal Label
            label87_Copy120, label86_Copy30, label87_Copy121, label87_Copy123, label87_Copy124, label86_Copy31,
            label87_Copy125, label87_Copy126, label86_Copy32, label87_Copy127, label87_Copy128, label86_Copy33;
        /// <summary>
        /// Warning mask checkboxes, laid out like the alarm mask group.
        /// </summary>
        internal CheckBox
            chk_tempHW, chk_tempLW,
            chk_rxpwrHW0, chk_rxpwrHW1, chk_rxpwrHW2, chk_rxpwrHW3, chk_rxpwrHW4, chk_rxpwrHW5, chk_rxpwrHW6, chk_rxpwrHW7,
            chk_rxpwrLW0, chk_rxpwrLW1, chk_rxpwrLW2, chk_rxpwrLW3, chk_rxpwrLW4, chk_rxpwrLW5, chk_rxpwrLW6, chk_rxpwrLW7,
            chk_txBHW0, chk_txBHW1, chk_txBHW2, chk_txBHW3, chk_txBHW4, chk_txBHW5, chk_txBHW6, chk_txBHW7,
            chk_txBLW0, chk_txBLW1, chk_txBLW2, chk_txBLW3, chk_txBLW4, chk_txBLW5, chk_txBLW6, chk_txBLW7,
            chk_txpwrHW0, chk_txpwrHW1, chk_txpwrHW2, chk_txpwrHW3, chk_txpwrHW4, chk_txpwrHW5, chk_txpwrHW6, chk_txpwrHW7,
            chk_txpwrLW0, chk_txpwrLW1, chk_txpwrLW2, chk_txpwrLW3, chk_txpwrLW4, chk_txpwrLW5, chk_txpwrLW6, chk_txpwrLW7;
        internal Label label87_Copy93;
        internal CheckBox chk_VccHW, chk_VccLW;
        internal Label label87_Copy130;
        internal CheckBox chk_auxHW, chk_auxLW;
        internal Label label87_Copy131;
        internal CheckBox chk_auxHW2, chk_auxLW2;
        internal Label label87_Copy132;
        internal CheckBox chk_auxHW3, chk_auxLW3;
        internal Label label87_Copy133;
        /// <summary>
        /// Per-lane flag masks for lanes 0 to 7. The status-change group breaks the pattern: its
        /// first box is chk_sttCng with no digit, followed by chk_sttCng1 to chk_sttCng7.
        /// </summary>
        internal CheckBox
            chk_VDHW, chk_VDLW,
            chk_rxLOS0, chk_rxLOS1, chk_rxLOS2, chk_rxLOS3, chk_rxLOS4, chk_rxLOS5, chk_rxLOS6, chk_rxLOS7,
            chk_txLOS0, chk_txLOS1, chk_txLOS2, chk_txLOS3, chk_txLOS4, chk_txLOS5, chk_txLOS6, chk_txLOS7,
            chk_rxLOL0, chk_rxLOL1, chk_rxLOL2, chk_rxLOL3, chk_rxLOL4, chk_rxLOL5, chk_rxLOL6, chk_rxLOL7,
            chk_txLOL0, chk_txLOL1, chk_txLOL2, chk_txLOL3, chk_txLOL4, chk_txLOL5, chk_txLOL6, chk_txLOL7,
            chk_txFault0, chk_txFault1, chk_txFault2, chk_txFault3, chk_txFault4, chk_txFault5, chk_txFault6, chk_txFault7,
            chk_sttCng, chk_sttCng1, chk_sttCng2, chk_sttCng3, chk_sttCng4, chk_sttCng5, chk_sttCng6, chk_sttCng7;
        internal Button b_RefreshInterrupt;

        internal TabItem cdb_tab;
        internal TabControl cdb_tab_control;
        internal TabItem cdb_sub_tab_2;
        /// <summary>
        /// Sixteen command text blocks, numbered 0 to 15 in decimal.
        /// </summary>
        internal TextBlock
            cmd_0, cmd_1, cmd_2, cmd_3, cmd_4, cmd_5, cmd_6, cmd_7,
            cmd_8, cmd_9, cmd_10, cmd_11, cmd_12, cmd_13, cmd_14, cmd_15;
        internal Button performance, bert;
        /// <summary>
        /// One LED for each value 0x00 to 0xFF, 256 in all. The suffix is the value written as two
        /// hex digits.
        /// </summary>
        internal Ellipse
            elps_cmd_00, elps_cmd_01, elps_cmd_02, elps_cmd_03, elps_cmd_04, elps_cmd_05, elps_cmd_06, elps_cmd_07,
            elps_cmd_08, elps_cmd_09, elps_cmd_0A, elps_cmd_0B, elps_cmd_0C, elps_cmd_0D, elps_cmd_0E, elps_cmd_0F,
            elps_cmd_10, elps_cmd_11, elps_cmd_12, elps_cmd_13, elps_cmd_14, elps_cmd_15, elps_cmd_16, elps_cmd_17,
            elps_cmd_18, elps_cmd_19, elps_cmd_1A, elps_cmd_1B, elps_cmd_1C, elps_cmd_1D, elps_cmd_1E, elps_cmd_1F,
            elps_cmd_20, elps_cmd_21, elps_cmd_22, elps_cmd_23, elps_cmd_24, elps_cmd_25, elps_cmd_26, elps_cmd_27,
            elps_cmd_28, elps_cmd_29, elps_cmd_2A, elps_cmd_2B, elps_cmd_2C, elps_cmd_2D, elps_cmd_2E, elps_cmd_2F,
            elps_cmd_30, elps_cmd_31, elps_cmd_32, elps_cmd_33, elps_cmd_34, elps_cmd_35, elps_cmd_36, elps_cmd_37,
            elps_cmd_38, elps_cmd_39, elps_cmd_3A, elps_cmd_3B, elps_cmd_3C, elps_cmd_3D, elps_cmd_3E, elps_cmd_3F,
            elps_cmd_40, elps_cmd_41, elps_cmd_42, elps_cmd_43, elps_cmd_44, elps_cmd_45, elps_cmd_46, elps_cmd_47,
            elps_cmd_48, elps_cmd_49, elps_cmd_4A, elps_cmd_4B, elps_cmd_4C, elps_cmd_4D, elps_cmd_4E, elps_cmd_4F,
            elps_cmd_50, elps_cmd_51, elps_cmd_52, elps_cmd_53, elps_cmd_54, elps_cmd_55, elps_cmd_56, elps_cmd_57,
            elps_cmd_58, elps_cmd_59, elps_cmd_5A, elps_cmd_5B, elps_cmd_5C, elps_cmd_5D, elps_cmd_5E, elps_cmd_5F,
            elps_cmd_60, elps_cmd_61, elps_cmd_62, elps_cmd_63, elps_cmd_64, elps_cmd_65, elps_cmd_66, elps_cmd_67,
            elps_cmd_68, elps_cmd_69, elps_cmd_6A, elps_cmd_6B, elps_cmd_6C, elps_cmd_6D, elps_cmd_6E, elps_cmd_6F,
            elps_cmd_70, elps_cmd_71, elps_cmd_72, elps_cmd_73, elps_cmd_74, elps_cmd_75, elps_cmd_76, elps_cmd_77,
            elps_cmd_78, elps_cmd_79, elps_cmd_7A, elps_cmd_7B, elps_cmd_7C, elps_cmd_7D, elps_cmd_7E, elps_cmd_7F,
            elps_cmd_80, elps_cmd_81, elps_cmd_82, elps_cmd_83, elps_cmd_84, elps_cmd_85, elps_cmd_86, elps_cmd_87,
            elps_cmd_88, elps_cmd_89, elps_cmd_8A, elps_cmd_8B, elps_cmd_8C, elps_cmd_8D, elps_cmd_8E, elps_cmd_8F,
            elps_cmd_90, elps_cmd_91, elps_cmd_92, elps_cmd_93, elps_cmd_94, elps_cmd_95, elps_cmd_96, elps_cmd_97,
            elps_cmd_98, elps_cmd_99, elps_cmd_9A, elps_cmd_9B, elps_cmd_9C, elps_cmd_9D, elps_cmd_9E, elps_cmd_9F,
            elps_cmd_A0, elps_cmd_A1, elps_cmd_A2, elps_cmd_A3, elps_cmd_A4, elps_cmd_A5, elps_cmd_A6, elps_cmd_A7,
            elps_cmd_A8, elps_cmd_A9, elps_cmd_AA, elps_cmd_AB, elps_cmd_AC, elps_cmd_AD, elps_cmd_AE, elps_cmd_AF,
            elps_cmd_B0, elps_cmd_B1, elps_cmd_B2, elps_cmd_B3, elps_cmd_B4, elps_cmd_B5, elps_cmd_B6, elps_cmd_B7,
            elps_cmd_B8, elps_cmd_B9, elps_cmd_BA, elps_cmd_BB, elps_cmd_BC, elps_cmd_BD, elps_cmd_BE, elps_cmd_BF,
            elps_cmd_C0, elps_cmd_C1, elps_cmd_C2, elps_cmd_C3, elps_cmd_C4, elps_cmd_C5, elps_cmd_C6, elps_cmd_C7,
            elps_cmd_C8, elps_cmd_C9, elps_cmd_CA, elps_cmd_CB, elps_cmd_CC, elps_cmd_CD, elps_cmd_CE, elps_cmd_CF,
            elps_cmd_D0, elps_cmd_D1, elps_cmd_D2, elps_cmd_D3, elps_cmd_D4, elps_cmd_D5, elps_cmd_D6, elps_cmd_D7,
            elps_cmd_D8, elps_cmd_D9, elps_cmd_DA, elps_cmd_DB, elps_cmd_DC, elps_cmd_DD, elps_cmd_DE, elps_cmd_DF,
            elps_cmd_E0, elps_cmd_E1, elps_cmd_E2, elps_cmd_E3, elps_cmd_E4, elps_cmd_E5, elps_cmd_E6, elps_cmd_E7,
            elps_cmd_E8, elps_cmd_E9, elps_cmd_EA, elps_cmd_EB, elps_cmd_EC, elps_cmd_ED, elps_cmd_EE, elps_cmd_EF,
            elps_cmd_F0, elps_cmd_F1, elps_cmd_F2, elps_cmd_F3, elps_cmd_F4, elps_cmd_F5, elps_cmd_F6, elps_cmd_F7,
            elps_cmd_F8, elps_cmd_F9, elps_cmd_FA, elps_cmd_FB, elps_cmd_FC, elps_cmd_FD, elps_cmd_FE, elps_cmd_FF;
        internal Button fw_features;
        internal CDBDataGrid data_grid_feature;
        internal CDBProgress progress_feature;
        internal TabItem cdb_sub_tab;
        internal Button delay_and_query;
        /// <summary>
        /// Two delay text boxes; their contents are text and must be parsed before use.
        /// </summary>
        internal TextBox delay_1, delay_2;
        internal Button password_button;
        /// <summary>
        /// Four password bytes, one text box per byte.
        /// </summary>
        internal TextBox pass_b1, pass_b2, pass_b3, pass_b4;
        internal Button change_password, general_abort;
        /// <summary>
        /// Protection enable and disable share a group, so only one is checked.
        /// </summary>
        internal RadioButton rb_protection_enable, rb_protection_disable;
        internal Ellipse elps_protection;
        internal Button loopbacks;
        internal CDBDataGrid data_grid_commands;
        internal CDBProgress progress_commands;
        internal TabItem cdb_sub_tab_3;
        internal Button abort_firmware, copy_image_AB, copy_image_BA;
        internal TextBox browse_file;
        internal Button firmware_file, program_lpl, commit, program_epl, read_EPL, read_lpl, export_image, run;
        internal TextBox delay_run_1, delay_run_2, txt_timeout;
        internal ComboBox cb_run_image;
        internal CDBDataGrid data_grid_firmware;
        internal CDBProgress progress_firmware;
        internal Button fw_info;
        internal TextBox txt_FWrev;
        internal Button refresh_FW_rev;
        internal TabItem cdb_sub_tab_4;
        internal Button NoOp_pm_controls, clear_pm_controls;
        internal ComboBox cb_pm_controls;
        internal Button refresh_dm_controls, clear_dm_controls, pm_features, data_monitor_advertisement, temperature_histogram;
        internal CheckBox save_histogram, return_histogram, clear_temp;
        internal CDBDataGrid data_grid_pm;
        internal CDBProgress progress_pm;
        internal Button refresh_module_pm_lpl, clear_module_pm_lpl, refresh_module_pm_epl, clear_module_pm_epl;
        internal CheckBox module_temperature_module_pm, vcc_module_pm, aux1_module_pm, aux2_module_pm, aux3_module_pm;
        internal ComboBox cb_module_pm;
        internal Label lbl_maxDuration;
        internal TextBox txt_maxDuration;
        internal ComboBox cb_host_side;
        /// <summary>
        /// Host-side lane boxes use lane_0 to lane_31, 32 lanes in all.
        /// </summary>
        internal CheckBox
            lane_0, lane_1, lane_2, lane_3, lane_4, lane_5, lane_6, lane_7,
            lane_8, lane_9, lane_10, lane_11, lane_12, lane_13, lane_14, lane_15,
            lane_16, lane_17, lane_18, lane_19, lane_20, lane_21, lane_22, lane_23,
            lane_24, lane_25, lane_26, lane_27, lane_28, lane_29, lane_30, lane_31,
            host_lane_snr, host_pam4_ltp, host_ber;
        internal Button refresh_host_side_lpl, clear_host_side_lpl, refresh_host_side_epl, clear_host_side_epl;
        internal ComboBox cb_media_side;
        /// <summary>
        /// Media-side lane boxes carry on the same numbering, lane_32 to lane_63. Media lane n
        /// therefore appears as lane_(32+n); media lane 0 is lane_32.
        /// </summary>
        internal CheckBox
            lane_32, lane_33, lane_34, lane_35, lane_36, lane_37, lane_38, lane_39,
            lane_40, lane_41, lane_42, lane_43, lane_44, lane_45, lane_46, lane_47,
            lane_48, lane_49, lane_50, lane_51, lane_52, lane_53, lane_54, lane_55,
            lane_56, lane_57, lane_58, lane_59, lane_60, lane_61, lane_62, lane_63,
            media_lane_snr, media_pam4_ltp, tx_laser_bias, tx_power, rx_power, per_lane_laser_temp;
        internal Button refresh_media_side_lpl, clear_media_side_lpl, refresh_media_side_epl, clear_media_side_epl;
        internal ComboBox cb_datapath_side;
        /// <summary>
        /// Data-path lane boxes use lane_64 to lane_95, so data-path lane n appears as lane_(64+n).
        /// </summary>
        internal CheckBox
            lane_64, lane_65, lane_66, lane_67, lane_68, lane_69, lane_70, lane_71,
            lane_72, lane_73, lane_74, lane_75, lane_76, lane_77, lane_78, lane_79,
            lane_80, lane_81, lane_82, lane_83, lane_84, lane_85, lane_86, lane_87,
            lane_88, lane_89, lane_90, lane_91, lane_92, lane_93, lane_94, lane_95,
            frame_error_count, media_side_ber;
        internal Button refresh_data_path_lpl, clear_data_path_lpl, refresh_data_path_epl, clear_data_path_epl;
        internal TabItem cdb_sub_tab_5;
        internal Button browse_license;
        internal TextBox license_txt;
        internal Button validate_license;
        internal TextBlock lbl_licenseCheck;
        internal Button btn_licenseChecker;

        internal TabItem ti_controls;
        /// <summary>
        /// Three mutually exclusive radio buttons.
        /// </summary>
        internal RadioButton rb_315, rb_33, rb_345;
        internal Label label127_Copy;
        internal Button b_refreshControls2;
        internal GroupBox gb_TxFlagsqu_Copy2;
        /// <summary>
        /// In the control groups on this tab, some _ms6 sets are numbered 8 to 15 and others 0 to
        /// 7. Map each set to lanes by its own range; lane k of an 8-to-15 set is checkbox 8+k.
        /// </summary>
        internal CheckBox
            chk_RxFlagsqu8_ms6, chk_RxFlagsqu9_ms6, chk_RxFlagsqu10_ms6, chk_RxFlagsqu11_ms6,
            chk_RxFlagsqu12_ms6, chk_RxFlagsqu13_ms6, chk_RxFlagsqu14_ms6, chk_RxFlagsqu15_ms6;
        internal GroupBox gb_TxOutputDisable_Copy12;
        internal CheckBox
            chk_rxsquelsh8_ms6, chk_rxsquelsh9_ms6, chk_rxsquelsh10_ms6, chk_rxsquelsh11_ms6,
            chk_rxsquelsh12_ms6, chk_rxsquelsh13_ms6, chk_rxsquelsh14_ms6, chk_rxsquelsh15_ms6;
        internal GroupBox groupBox3_Copy;
        internal CheckBox
            chk_rxDIS8_ms6, chk_rxDIS9_ms6, chk_rxDIS10_ms6, chk_rxDIS11_ms6,
            chk_rxDIS12_ms6, chk_rxDIS13_ms6, chk_rxDIS14_ms6, chk_rxDIS15_ms6;
        internal GroupBox gb_RxpolarityFlip_ms6;
        internal CheckBox
            chk_rxpolarity0_ms6, chk_rxpolarity1_ms6, chk_rxpolarity2_ms6, chk_rxpolarity3_ms6,
            chk_rxpolarity4_ms6, chk_rxpolarity5_ms6, chk_rxpolarity6_ms6, chk_rxpolarity7_ms6;
        internal GroupBox gb_TxFlagsqu_Copy1;
        internal CheckBox
            chk_txFlagsqu8_ms6, chk_txFlagsqu9_ms6, chk_txFlagsqu10_ms6, chk_txFlagsqu11_ms6,
            chk_txFlagsqu12_ms6, chk_txFlagsqu13_ms6, chk_txFlagsqu14_ms6, chk_txFlagsqu15_ms6;
        internal GroupBox gb_TxOutputDisable_Copy11;
        internal CheckBox
            chk_Forcesqu8_ms6, chk_Forcesqu9_ms6, chk_Forcesqu10_ms6, chk_Forcesqu11_ms6,
            chk_Forcesqu12_ms6, chk_Forcesqu13_ms6, chk_Forcesqu14_ms6, chk_Forcesqu15_ms6;
        internal GroupBox gb_TxSquelchDis;
        internal CheckBox
            chk_txsquelsh8_ms6, chk_txsquelsh9_ms6, chk_txsquelsh10_ms6, chk_txsquelsh11_ms6,
            chk_txsquelsh12_ms6, chk_txsquelsh13_ms6, chk_txsquelsh14_ms6, chk_txsquelsh15_ms6;
        internal GroupBox gb_TxPolarity_ms6;
        internal CheckBox
            chk_txpolarity0_ms6, chk_txpolarity1_ms6, chk_txpolarity2_ms6, chk_txpolarity3_ms6,
            chk_txpolarity4_ms6, chk_txpolarity5_ms6, chk_txpolarity6_ms6, chk_txpolarity7_ms6;
        internal GroupBox gb_TxOutputDisable_Copy4;
        /// <summary>
        /// Receive amplitude combo boxes, one per lane, 0 to 7.
        /// </summary>
        internal ComboBox Rx_amp0, Rx_amp1, Rx_amp2, Rx_amp3, Rx_amp4, Rx_amp5, Rx_amp6, Rx_amp7;
        internal GroupBox gb_TxOutputDisable_Copy2;
        /// <summary>
        /// The sliders are numbered 0 to 7, but their text boxes run 1 to 8. Slider s_equN pairs
        /// with tb_eq(N+1); for example, s_equ0 goes with tb_eq1.
        /// </summary>
        internal Slider s_equ0, s_equ1, s_equ2, s_equ3, s_equ4, s_equ5, s_equ6, s_equ7;
        internal TextBox tb_eq1, tb_eq2, tb_eq3, tb_eq4, tb_eq5, tb_eq6, tb_eq7, tb_eq8;
        internal GroupBox gb_RXoutput_preemph;
        /// <summary>
        /// Same offset here: s_preN pairs with tb_pre(N+1).
        /// </summary>
        internal Slider s_pre0, s_pre1, s_pre2, s_pre3, s_pre4, s_pre5, s_pre6, s_pre7;
        internal TextBox tb_pre1, tb_pre2, tb_pre3, tb_pre4, tb_pre5, tb_pre6, tb_pre7, tb_pre8;
        internal GroupBox gb_RXoutput_postemph;
        /// <summary>
        /// Same offset here: s_postN pairs with tb_post(N+1).
        /// </summary>
        internal Slider s_post0, s_post1, s_post2, s_post3, s_post4, s_post5, s_post6, s_post7;
        internal TextBox tb_post1, tb_post2, tb_post3, tb_post4, tb_post5, tb_post6, tb_post7, tb_post8;
        /// <summary>
        /// Only one of these two apply modes can be chosen.
        /// </summary>
        internal RadioButton rb_appinit, rb_appall;
        /// <summary>
        /// Lane checkboxes numbered 1 to 8, not 0 to 7.
        /// </summary>
        internal CheckBox l1, l2, l3, l4, l5, l6, l7, l8;
        internal GroupBox gb_dataPathControl;
        internal CheckBox
            chk_dataPath8_ms6, chk_dataPath9_ms6, chk_dataPath10_ms6, chk_dataPath11_ms6,
            chk_dataPath12_ms6, chk_dataPath13_ms6, chk_dataPath14_ms6, chk_dataPath15_ms6;
        internal GroupBox gb_TxOutputDisable_ms6;
        internal CheckBox
            chk_txDIS0_ms6, chk_txDIS1_ms6, chk_txDIS2_ms6, chk_txDIS3_ms6,
            chk_txDIS4_ms6, chk_txDIS5_ms6, chk_txDIS6_ms6, chk_txDIS7_ms6;

        /// <summary>
        /// Low-speed signal tab, with one slider and label pair per signal.
        /// </summary>
        internal TabItem ti_lowSpeedSignalsQDD;
        internal Slider s_lpMode;
        internal Label l_lpMode;
        internal Slider s_resetL;
        internal Label l_resetL;
        internal Slider s_modSelL;
        internal Label l_modSelL;
        internal Button btn_getQDD_RW;
        internal Slider s_intL;
        internal Label l_intL;
        internal Slider s_modPrsL;
        internal Label l_modPrsL;
        internal Button btn_getQDD_R;
        internal ComboBox cb_i2cRateQDD;

        /// <summary>
        /// The second low-speed signal tab uses its own set of slider names.
        /// </summary>
        internal TabItem ti_lowSpeedSignalsOSFP;
        internal Slider s_lpWn;
        internal Label l_lpWn;
        internal Slider s_rstn;
        internal Label l_rstn;
        internal Button btn_getOSFP_RW;
        internal Slider s_prsn;
        internal Label l_prsn;
        internal Slider s_int;
        internal Label l_int;
        internal Button btn_getOSFP_R;
        /// <summary>
        /// Two bus rate selectors on this tab, in addition to cb_i2cRateQDD on the other tab.
        /// </summary>
        internal ComboBox cb_i2cRate18, cb_i2cRate17;

        internal TabItem ti_ident;
        internal Button b_RefreshIdentification;
        internal GroupBox gb_Vendor;
        internal Label label56;
        internal TextBox tb_VendorName;
        internal Label label57;
        internal TextBox tb_VendorOUI;
        internal Label label58;
        internal TextBox tb_VendorPartNumber;
        internal Label label59;
        internal TextBox tb_VendorRevision;
        internal Label label60;
        internal TextBox tb_VendorSerialNumber;
        internal Label label61;
        internal TextBox tb_VendorDataCode;
        internal Label label62;
        internal TextBox tb_VendorLOTCode;
        internal Label label63;
        internal TextBox tb_VendorMisc224_255;
        internal Label label31;
        internal TextBox tb_MOduleID;
        internal Label label32;
        internal TextBox tb_POwerClass;
        internal Label label33;
        internal TextBox tb_ClEICode;
        internal Label label34;
        internal TextBox tb_Connector;
        internal Label label38;
        internal TextBox tb_DeviceTechnology;
        internal Label label39;
        internal TextBox tb_WavelengthCenter;
        internal Label label40;
        internal TextBox tb_WavelengthTolerance;
        internal Label label41;
        internal TextBox tb_MaxPower;
        internal Label label38_Copy;
        internal TextBox tb_wavelengthControl;
        internal Label label38_Copy1;
        internal TextBox tb_cooling, tb_tunable;
        internal Label label38_Copy3;
        internal TextBox tb_SteppedConfigOnly;
        internal Label label39_SteppedConfigOnly;
        internal GroupBox gb_CableLength;
        internal Label label42;
        internal TextBox tb_SingleModeFiber;
        internal Label label43;
        internal TextBox tTb_OM4MultiModeFiber;
        internal Label label44;
        internal TextBox tb_OM3MultiModeFiber, tb_OM2MultiModeFiber;
        internal Label label46;
        internal TextBox tb_Copper;
        internal Label label43_Copy, label43_Copy1;
        internal TextBox tTb_OM5MultiModeFiber;

        internal TabItem ti_options;
        internal Label lbl_192;
        internal Ellipse
            elps_Rxpwrmeas, elps_RxoutAmp, elps_Txsqu, elps_Txfrsqu, elps_squDis, elps_TxDis, elps_TxPol, elps_RxSquDis,
            elps_RxDis, elps_Rxpol, elps_TxCDRLOL, elps_TxFF, elps_RxCDRLOL, elps_RxLOS, elps_RxPwrMon, elps_TxPwrMon,
            elps_TxBias, elps_TxAdp, elps_TxEqu, elps_TxCDRB, elps_TxCDR, elps_Stag, elps_Rxcnt;
        internal Button b_refreshOptions;
        internal Ellipse elps_RxCDRb, elps_RxCDR, elps_TxLOS;

        /// <summary>
        /// Load/save tab. Stored and calculated checksums sit side by side so the two can be
        /// compared.
        /// </summary>
        internal TabItem ti_LoadSave;
        internal Button b_RefreshLoadSave, b_LoadMSA, b_SaveMSA, b_WriteMSAtoHW;
        internal WindowsFormsHost wfh_DataGridView;
        internal GroupBox groupBox4_Copy;
        internal Label l_Stored1;
        internal TextBox tb_StoredCheckSum128_254P2;
        internal Label label1;
        internal TextBox tb_CalculatedCheckSum128_254P2;
        internal GroupBox groupBox4;
        internal Label l_Stored;
        internal TextBox tb_StoredCheckSum128_254P1;
        internal Label label29;
        internal TextBox tb_CalculatedCheckSum128_254P1;
        internal GroupBox gb_CheckSum192_222;
        internal Label label28;
        internal TextBox tb_StoredCheckSum128_222;
        internal Label label30;
        internal TextBox tb_CalculatedCheckSum128_222;
        internal Button b_updateChecksum;
        /// <summary>
        /// The load/save tab has its own four password byte boxes, separate from the programming
        /// tab's set.
        /// </summary>
        internal TextBox tb_passByte1LS, tb_passByte2LS, tb_passByte3LS, tb_passByte4LS;
        internal Button btn_enterPassword_LS;
        internal TextBox tb_programmingDelayLS;
        internal CheckBox chb_selectAllRO, chb_sequWrite;

        internal TabItem ti_LoadSave10h;
        internal Button b_Refresh10h, b_LoadMSA10h, b_SaveMSA10h, b_WriteMSAtoHW10h;
        internal WindowsFormsHost wfh_DataGridView2;

        internal TabItem ti_I2CRW;
        internal Button b_RefreshRdWr;
        internal Label label128;
        internal GroupBox gb_MemoryLocation;
        /// <summary>
        /// Upper page choices 00 to 03, plus rb_none.
        /// </summary>
        internal RadioButton rb_UpperPage00, rb_UpperPage01, rb_UpperPage02, rb_UpperPage03, rb_none;
        internal TextBox tbox_pageNum;
        internal Button btn_setPageNum;
        /// <summary>
        /// Byte address entered in decimal; the value shown for a single byte uses hex and binary
        /// text boxes.
        /// </summary>
        internal TextBox tb_ByteAddressDecimal;
        internal Label label92;
        internal TextBox tb_SingleByteHexadecimal, tb_SingleByteMEmoryContentbinary;
        internal Label label93, label94;
        internal Button b_ReadSingleByte, b_WriteSingleByte;
        internal Label label92_Copy, label93_Copy, label94_Copy;
        internal WindowsFormsHost wfh_AsciiSingleByte;
        internal Label label95;
        /// <summary>
        /// Start and end addresses for a multi-byte read or write.
        /// </summary>
        internal TextBox tb_StartingAddressDecimal, tb_EndAddress;
        internal Button b_ReadMultiByte, b_WriteMultiByte;
        internal Label label104, label105, label106, label107;
        internal Button b_SaveMultiByte;
        internal WindowsFormsHost wfh_MultiByteDisplay;
        internal CheckBox chb_sequWriteMulti;

        internal TabItem qdd_mxp;
        internal GroupBox gb_noise;
        internal Label lbl_amp, lbl_freq;
        internal Slider sld_amp;
        internal TextBox ampVal, ampVal_Copy;
        internal Button btn_reset;
        internal GroupBox gb_noise_Copy;
        internal Label lbl_amp1;
        internal Slider sld_1;
        internal TextBox ampVal1;

        internal TabItem ti_ml4064_piControls;
        internal Button browsePI_license;
        internal TextBox licensePI_txt;
        internal Button validatePI_license;
        internal TextBlock lblPI_licenseCheck;
        internal Button btnPI_licenseChecker;
        internal GroupBox gb_noise_4064112;
        internal Label lbl_amp_4064112, lbl_freq_4064112;
        internal Slider sld_amp_4064112;
        internal TextBox ampVal_4064112, ampVal_Copy_4064112;
        internal Button btn_reset_4064112;
        internal GroupBox gb_noise_Copy_4064112;
        internal Label lbl_amp1_4064112;
        internal Slider sld_1_4064112;
        internal TextBox ampVal1_4064112;

        internal TabItem I2C_Advanced;
        internal TextBox tbox_pageNum2;
        internal Button btn_setPageNum2;
        internal TextBox tb_ByteAddressDecimal2, tb_SingleByteHexadecimal2, tb_SingleByteMEmoryContentbinary2;
        internal Button b_ReadSingleByte2, b_WriteSingleByte2;
        internal WindowsFormsHost wfh_AsciiSingleByte2;
        /// <summary>
        /// On the advanced tab, the slave address is entered in a text box along with the start and
        /// end addresses.
        /// </summary>
        internal TextBox tb_ByteSlaveAdd, tb_StartingAddressDecimal2, tb_EndAddress2;
        internal Button b_ReadMultiByte2, b_WriteMultiByte2, b_SaveMultiByte2;
        internal WindowsFormsHost wfh_MultiByteDisplay2;
        internal CheckBox chb_sequWriteMultiAdv;
        internal TextBox tb_SlaveAdd;

        internal TabItem ti_eepromProgramming;
        /// <summary>
        /// Programming fields. These are separate boxes from the read-only identification boxes on
        /// the ident tab.
        /// </summary>
        internal TextBox
            tb_VendorName_prg, tb_VendorOUI_prg, tb_VendorPartNumber_prg, tb_VendorRevision_prg,
            tb_VendorSerialNumber_prg, tb_VendorLOTCode_prg, tb_VendorDateCode_prg, tb_SingleModeFiber_prg;
        internal ComboBox cb_multiplierSMF;
        internal TextBox tb_OM4MultiModeFiber_prg, tb_OM3MultiModeFiber_prg, tb_OM2MultiModeFiber_prg, tb_Copper_prg;
        internal ComboBox cb_multiplierCopper;
        internal TextBox tTb_OM5MultiModeFiber_prg, tb_CalculatedCheckSumPage00_prg, tb_CalculatedCheckSumPage01_prg;
        internal Button btn_calculateChecksums, btn_updateChecksums, btn_readChecksums;
        /// <summary>
        /// The programming tab has its own four password byte boxes, separate from those on the
        /// load/save tab.
        /// </summary>
        internal TextBox
            tb_StoredCheckSumPage00_prg, tb_StoredCheckSumPage01_prg,
            tb_passByte1, tb_passByte2, tb_passByte3, tb_passByte4;
        internal Button btn_enterPassword, btn_programModule, btn_refreshPage;
        internal TextBox tb_programmingDelay;
        internal WindowsFormsHost wfh_DataGridView_prg;

        internal TabItem ti_page15h21h;
        /// <summary>
        /// One combo box switches between two pages, one item each.
        /// </summary>
        internal ComboBox cb_page1215;
        internal ComboBoxItem cbi_12h, cbi_15h;
        internal Label lbl_page12SupportMessage;
        internal Button btn_page12refresh;
        internal WindowsFormsHost wfh_DataGridView3;
        internal Button b_Refresh1215h;

        /// <summary>
        /// The hosted QSFP, SFP-DD and OSFP-XD user controls.
        /// </summary>
        internal UC_QSFP uc_QSFPtabControl;
        internal UC_SFPDD uc_SFPDDtabControl;
        internal User_Controls.UC_OSFPXD uc_OSFP_XD;

        #endregion
    }
}
