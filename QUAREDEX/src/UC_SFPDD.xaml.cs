/*
 * Builds editable register-map tables for a pluggable module's management memory and periodically
 * shows its live readings and flag bits. The constructor fills two template DataTables: 640 rows
 * for lower memory plus pages 00h–03h, and 256 rows for pages 10h–11h. It binds copies of them,
 * and of two empty four-column tables, to Windows Forms DataGridViews placed inside WPF host
 * elements. Initialize swaps in the shared MSAManager and initializes only one of two
 * device-specific child controls, chosen by DeviceId. Monitor then selects page 01h, reads
 * measurement and flag bytes through that manager, and writes the results to text boxes and LED
 * ellipses.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.ComponentModel;
using System.Text;

using System.Data;


namespace QUAREDEX
{
    /// <summary>
    /// Interaction logic for UC_SFPDD.xaml
    /// </summary>
    public partial class UC_SFPDD : UserControl
    {
        #region "Initializations"
        /// <summary>
        /// Chooses how Monitor shows the four optical power readings: as raw / 10000 when true, or
        /// as 10·log10 of that value when false. It starts true.
        /// </summary>
        private bool is_mw = true;
        /// <summary>
        /// These tables act as templates. The grids receive DataTable.Copy() of them, so changes
        /// made to a template after binding do not reach its grid.
        /// </summary>
        private DataTable msaTable = new DataTable();
        private DataTable msaTable2 = new DataTable();
        private DataTable msaTableMultiRW = new DataTable();
        private DataTable msaTableMultiRWAdv = new DataTable();
        private System.Windows.Forms.DataGridView msaGrid = new System.Windows.Forms.DataGridView();
        private System.Windows.Forms.DataGridView msaGrid2 = new System.Windows.Forms.DataGridView();
        private System.Windows.Forms.DataGridView msaGridMultiRW = new System.Windows.Forms.DataGridView();
        private System.Windows.Forms.DataGridView msaGridMultiRWAdv = new System.Windows.Forms.DataGridView();
        /// <summary>
        /// The first two text boxes are placed in the wfh_AsciiSingleByte and wfh_AsciiSingleByte2
        /// hosts at the start of the constructor.
        /// </summary>
        private TextBoxUserControl tb_SingleByteASCII = new TextBoxUserControl();
        private TextBoxUserControl tb_SingleByteASCII2 = new TextBoxUserControl();
        private ListBoxUserControl lb_MultiByteDisplay = new ListBoxUserControl();
        private ListBoxUserControl lb_MultiByteDisplay2 = new ListBoxUserControl();
        #endregion
        public UC_SFPDD()
        {
            InitializeComponent();
            wfh_AsciiSingleByte.Child = tb_SingleByteASCII;
            wfh_AsciiSingleByte2.Child = tb_SingleByteASCII2;
            msaGrid.CellValueChanged += msaGrid_CellValueChanged;

            // The loop that creates table rows uses this RowCount as its bound, so changing 640
            // changes the size of msaTable as well.
            msaGrid.RowCount = 640;//128 * 4 pages + 128 lower memory;
            msaGrid.ColumnCount = 5;
            msaTable.Columns.Clear();

            // Columns added by name alone hold strings, so the zeros written into each row are
            // stored as the text "0".
            msaTable.Columns.Add("Address");
            msaTable.Columns.Add("Data(Hex)");
            msaTable.Columns.Add("Data(Dec.)");
            msaTable.Columns.Add("Data(Ascii)");
            msaTable.Columns.Add("MSA Description");

            for (int i = 0; i < msaGrid.RowCount; i++)
            {
                msaTable.Rows.Add(new Object[] { 0, 0, 0, 0, "" });
            }
            // Runs once every row exists and before the address labels are written into column 0.
            FillMSADescription();
            // Every page label shows an upper-half address from 128 to 255, so each page's rows
            // are shifted by 128 times the page's position. For example, row 300 falls in Page01,
            // and 300 − 128 = 172, so it reads "Page01 172(ACh)".
            for (int i = 0; i < 128; i++)
            {
                msaTable.Rows[ i][0] = "LowMem  " +  i.ToString() + "(" +  i.ToString("X2") + "h)";
            }
            for (int i = 128; i < 256; i++)
            {
                msaTable.Rows[i][0] = "Page00  " + i.ToString() + "(" + i.ToString("X2") + "h)";
            }
            for (int i = 256; i < 384; i++)
            {
                msaTable.Rows[i][0] = "Page01 " + (i - 128).ToString() + "(" + (i - 128).ToString("X2") + "h)";
            }
            for (int i = 384; i < 512; i++)
            {
                msaTable.Rows[i][0] = "Page02 " + (i - 256).ToString() + "(" + (i - 256).ToString("X2") + "h)";
            }
            for (int i = 512; i < 640; i++)
            {
                msaTable.Rows[i][0] = "Page03 " + (i - 384).ToString() + "(" + (i - 384).ToString("X2") + "h)";
            }

            // The two multi-byte tables get columns but no rows here.
            msaGridMultiRW.CellValueChanged += msaGridMultiRW_CellValueChanged;

            msaTableMultiRW.Columns.Clear();

            msaTableMultiRW.Columns.Add("Address");
            msaTableMultiRW.Columns.Add("Hex");
            msaTableMultiRW.Columns.Add("Binary");
            msaTableMultiRW.Columns.Add("ASCII");


            msaGridMultiRWAdv.CellValueChanged += msaGridMultiRWAdv_CellValueChanged;

            msaTableMultiRWAdv.Columns.Clear();

            msaTableMultiRWAdv.Columns.Add("Address");
            msaTableMultiRWAdv.Columns.Add("Hex");
            msaTableMultiRWAdv.Columns.Add("Binary");
            msaTableMultiRWAdv.Columns.Add("ASCII");


            // Columns.Clear removes the five columns made by ColumnCount, so the grid takes its
            // columns from the bound copy instead.
            msaGrid.Columns.Clear();
            msaGrid.DataSource = msaTable.Copy();
            wfh_DataGridView.Child = msaGrid;

            msaGridMultiRW.Columns.Clear();
            msaGridMultiRW.DataSource = msaTableMultiRW.Copy();
            wfh_MultiByteDisplay.Child = msaGridMultiRW;

            msaGridMultiRWAdv.Columns.Clear();
            msaGridMultiRWAdv.DataSource = msaTableMultiRWAdv.Copy();
            wfh_MultiByteDisplay2.Child = msaGridMultiRWAdv;

            msaGrid2.CellValueChanged += msaGrid2_CellValueChanged;

            // Rows 0–127 are labelled Page16(10h) with i + 128, and rows 128–255 are labelled
            // Page17(11h) with i itself, so both pages show addresses 128–255. For example, row 5
            // becomes "Page16(10h)  133(85h)".
            msaGrid2.RowCount = 256;
            msaGrid2.ColumnCount = 5;
            msaTable2.Columns.Clear();

            msaTable2.Columns.Add("Address");
            msaTable2.Columns.Add("Data(Hex)");
            msaTable2.Columns.Add("Data(Dec.)");
            msaTable2.Columns.Add("Data(Ascii)");
            msaTable2.Columns.Add("MSA Description");

            for (int i = 0; i < msaGrid2.RowCount; i++)
            {
                msaTable2.Rows.Add(new Object[] { 0, 0, 0, 0, "" });
            }
            FillMSADescription2();
            for (int i = 0; i < 128; i++)
            {
                msaTable2.Rows[i][0] = "Page16(10h)  " + (i + 128).ToString() + "(" + (i + 128).ToString("X2") + "h)";
            }
            for (int i = 128; i < 256; i++)
            {
                msaTable2.Rows[i][0] = "Page17(11h)  " + i.ToString() + "(" + i.ToString("X2") + "h)";
            }
            
            msaGrid2.Columns.Clear();
            msaGrid2.DataSource = msaTable2.Copy();
            wfh_DataGridView2.Child = msaGrid2;


            // Text updates and flag LEDs go through these delegates. Ellipse_Off shades from red
            // at the centre to light gray, and Ellipse_Disabled from transparent to light gray.
            UpdateTextBox = new SetTextBoxDelegate(SetTextBoxt);
            SetActionFlagAssertedLed = new SetActionDelegate(FlagAssertedLed);
            Ellipse_Off = new RadialGradientBrush(Colors.Red, Colors.LightGray); 
            Ellipse_Disabled = new RadialGradientBrush(Colors.Transparent, Colors.LightGray);
            FlagParameters = new object[2];
            
            parameters = new object[2];
            
            ReadBuff = new byte[18];
            // A default manager keeps msaManager non-null until Initialize replaces it with the
            // shared instance.
            msaManager = new MSAManager();
        }
        /// <summary>
        /// Only one child control receives the manager: uc_dvtSFP_DD when DeviceId is 3, otherwise
        /// uc_dvtDSFP. Monitor uses the same DeviceId test to pick which text boxes to fill.
        /// </summary>
        public void Initialize(MSAManager msaManager)
        {
            this.msaManager = msaManager;
            if (msaManager.DeviceId == 3)
            {
                uc_dvtSFP_DD.Initialize(msaManager);
            }
            else
            {
                uc_dvtDSFP.Initialize(msaManager);
            }
        }
        /// <summary>
        /// Works on whichever manager is current, so it should follow Initialize. Otherwise it acts
        /// on the default manager made in the constructor.
        /// </summary>
        public void InitializeSFPDD()
        {
            msaManager.cn.Set_ReservedPins(0, 1);
            uc_dvtSFP_DD.s_resetL.Value = 1;
        }
        /// <summary>
        /// Each call makes fresh buffers of the size of each block it reads. ReadI2c fills the
        /// buffer passed by reference.
        /// </summary>
        public void Monitor()
        {
            ReadBuff = new byte[1];
            // Bytes 145 and 160 are on page 01h.
            msaManager.I2CWrite(127, 1);
            msaManager.ReadI2c(145, ref ReadBuff);
            // Only bits 0–2 of byte 145 are used. For example, 0x05 gives Rx true, Tx false, and
            // tec1_Fm false, because bit 2 is inverted.
            bool sfp_mcbinitcomplete_Rx = (ReadBuff[0] & 1) == 1;
            bool sfp_mcbinitcomplete_Tx = (ReadBuff[0] & 2) == 2;
            bool sfp_mcb_tec1_Fm = !((ReadBuff[0] & 4) == 4);
            msaManager.ReadI2c(160, ref ReadBuff);
            // The three flags taken from byte 145 are passed to the manager for the TEC current
            // and VCCT readings.
            SetTextBoxt(txt_tempSFP,msaManager.TemperatureMeasurement(14,2).ToString() );
            SetTextBoxt(txt_VCCR,msaManager.SupplyVoltageMeasurements(16,false).ToString("0.##") );
            SetTextBoxt(txt_TECsupplyCurr1_SFP,msaManager.TECSuplyCurrent1(sfp_mcbinitcomplete_Rx).ToString() );
            SetTextBoxt(txt_TECsupplyCurr2_SFP,msaManager.TECSuplyCurrent2(sfp_mcbinitcomplete_Tx).ToString() );
            SetTextBoxt(txt_VCCT,msaManager.SupplyVoltageMeasurements(22,sfp_mcb_tec1_Fm).ToString());
            // DeviceId 3 shows separate TX and RX current senses. Other devices show only the TX
            // value divided by 1000 with an " A" suffix, so 1234 is shown as "1.23 A".
            if (msaManager.DeviceId == 3)
            {
                SetTextBoxt(txt_mcbcurrsense_tx, msaManager.GetCurrent_sens(IO_Direcians.IO_TX).ToString());
                SetTextBoxt(txt_mcbcurrsense_rx, msaManager.GetCurrent_sens(IO_Direcians.IO_RX).ToString());
                SetTextBoxt(txt_mcbVoltSense, msaManager.Get_VCC().ToString());
                SetTextBoxt(txt_mcbTempSense, msaManager.Get_temperature(0).ToString());
            }
            else
            {
                SetTextBoxt(txt_mcbcurrsense, (msaManager.GetCurrent_sens(IO_Direcians.IO_TX)/1000.0).ToString("0.##") + " A");
                SetTextBoxt(txt_mcbVoltSense_DSFP,msaManager.Get_VCC().ToString("0.##") + " V");
                SetTextBoxt(txt_mcbTempSense_DSFP, msaManager.Get_temperature(0).ToString());
            }
            
            

            // Addresses below 128 are outside the paged upper half, so the earlier page-select
            // write does not change these reads. Bytes 5–9 each hold two lanes: an even bit for
            // lane 0 and the next odd bit for lane 1.
            ReadBuff = new byte[5];
            msaManager.ReadI2c(5, ref ReadBuff);
            FlagAsserted(ref elps_sttch1_sfp, msaManager.IsBitSet(ReadBuff[0], BITS.BIT1));
            FlagAsserted(ref elps_sttch0_sfp, msaManager.IsBitSet(ReadBuff[0], BITS.BIT0));
            FlagAsserted(ref elps_txFault1_sfp, msaManager.IsBitSet(ReadBuff[0], BITS.BIT3));
            FlagAsserted(ref elps_txFault0_sfp, msaManager.IsBitSet(ReadBuff[0], BITS.BIT2));
            // Byte 6 carries TX LOS and LOL in its low nibble and RX LOS and LOL in its high
            // nibble. The RX calls come later in the list, but they read the same byte.
            FlagAsserted(ref elps_txLOS1_sfp, msaManager.IsBitSet(ReadBuff[1], BITS.BIT1));
            FlagAsserted(ref elps_txLOS0_sfp, msaManager.IsBitSet(ReadBuff[1], BITS.BIT0));
            FlagAsserted(ref elps_txLOL1_sfp, msaManager.IsBitSet(ReadBuff[1], BITS.BIT3));
            FlagAsserted(ref elps_txLOL0_sfp, msaManager.IsBitSet(ReadBuff[1], BITS.BIT2));
            // In bytes 7–9 the bit pairs mean, in order, high alarm (bits 0–1), low alarm (2–3),
            // high warning (4–5) and low warning (6–7). Byte 7 is RX power, byte 8 TX power, and
            // byte 9 TX bias.
            FlagAsserted(ref elps_txpwrHA1_sfp, msaManager.IsBitSet(ReadBuff[3], BITS.BIT1));
            FlagAsserted(ref elps_txpwrHA0_sfp, msaManager.IsBitSet(ReadBuff[3], BITS.BIT0));
            FlagAsserted(ref elps_txpwrLA1_sfp, msaManager.IsBitSet(ReadBuff[3], BITS.BIT3));
            FlagAsserted(ref elps_txpwrLA0_sfp, msaManager.IsBitSet(ReadBuff[3], BITS.BIT2));
            FlagAsserted(ref elps_txpwrHW1_sfp, msaManager.IsBitSet(ReadBuff[3], BITS.BIT5));
            FlagAsserted(ref elps_txpwrHW0_sfp, msaManager.IsBitSet(ReadBuff[3], BITS.BIT4));
            FlagAsserted(ref elps_txpwrLW1_sfp, msaManager.IsBitSet(ReadBuff[3], BITS.BIT7));
            FlagAsserted(ref elps_txpwrLW0_sfp, msaManager.IsBitSet(ReadBuff[3], BITS.BIT6));
            FlagAsserted(ref elps_txbiasHA1_sfp, msaManager.IsBitSet(ReadBuff[4], BITS.BIT1));
            FlagAsserted(ref elps_txbiasHA0_sfp, msaManager.IsBitSet(ReadBuff[4], BITS.BIT0));
            FlagAsserted(ref elps_txbiasLA1_sfp, msaManager.IsBitSet(ReadBuff[4], BITS.BIT3));
            FlagAsserted(ref elps_txbiasLA0_sfp, msaManager.IsBitSet(ReadBuff[4], BITS.BIT2));
            FlagAsserted(ref elps_txbiasHW1_sfp, msaManager.IsBitSet(ReadBuff[4], BITS.BIT5));
            FlagAsserted(ref elps_txbiasHW0_sfp, msaManager.IsBitSet(ReadBuff[4], BITS.BIT4));
            FlagAsserted(ref elps_txbiasLW1_sfp, msaManager.IsBitSet(ReadBuff[4], BITS.BIT7));
            FlagAsserted(ref elps_txbiasLW0_sfp, msaManager.IsBitSet(ReadBuff[4], BITS.BIT6));
            FlagAsserted(ref elps_rxLOS1_sfp, msaManager.IsBitSet(ReadBuff[1], BITS.BIT5));
            FlagAsserted(ref elps_rxLOS0_sfp, msaManager.IsBitSet(ReadBuff[1], BITS.BIT4));
            FlagAsserted(ref elps_rxLOL1_sfp, msaManager.IsBitSet(ReadBuff[1], BITS.BIT7));
            FlagAsserted(ref elps_rxLOL0_sfp, msaManager.IsBitSet(ReadBuff[1], BITS.BIT6));
            FlagAsserted(ref elps_rxpwrHA1_sfp, msaManager.IsBitSet(ReadBuff[2], BITS.BIT1));
            FlagAsserted(ref elps_rxpwrHA0_sfp, msaManager.IsBitSet(ReadBuff[2], BITS.BIT0));
            FlagAsserted(ref elps_rxpwrLA1_sfp, msaManager.IsBitSet(ReadBuff[2], BITS.BIT3));
            FlagAsserted(ref elps_rxpwrLA0_sfp, msaManager.IsBitSet(ReadBuff[2], BITS.BIT2));
            FlagAsserted(ref elps_rxpwrHW1_sfp, msaManager.IsBitSet(ReadBuff[2], BITS.BIT5));
            FlagAsserted(ref elps_rxpwrHW0_sfp, msaManager.IsBitSet(ReadBuff[2], BITS.BIT4));
            FlagAsserted(ref elps_rxpwrLW1_sfp, msaManager.IsBitSet(ReadBuff[2], BITS.BIT7));
            FlagAsserted(ref elps_rxpwrLW0_sfp, msaManager.IsBitSet(ReadBuff[2], BITS.BIT6));

            // In bytes 11–13 each nibble belongs to one monitor, with bits running from high to
            // low as LW, HW, LA, HA. Byte 11 holds VCC (high nibble) and temperature, byte 12
            // holds AUX2 and AUX1, and byte 13 holds vendor-defined and AUX3. Byte 10 supplies
            // only the init-complete bit.
            ReadBuff = new byte[4];
            msaManager.ReadI2c(10, ref ReadBuff);
            FlagAsserted(ref elps_initCompl_sfp, msaManager.IsBitSet(ReadBuff[0], BITS.BIT0));
            FlagAsserted(ref elps_vccLW_sfp, msaManager.IsBitSet(ReadBuff[1], BITS.BIT7));
            FlagAsserted(ref elps_vccHW_sfp, msaManager.IsBitSet(ReadBuff[1], BITS.BIT6));
            FlagAsserted(ref elps_vccLA_sfp, msaManager.IsBitSet(ReadBuff[1], BITS.BIT5));
            FlagAsserted(ref elps_vccHA_sfp, msaManager.IsBitSet(ReadBuff[1], BITS.BIT4));
            FlagAsserted(ref elps_tempLW0_sfp, msaManager.IsBitSet(ReadBuff[1], BITS.BIT3));
            FlagAsserted(ref elps_tempHW0_sfp, msaManager.IsBitSet(ReadBuff[1], BITS.BIT2));
            FlagAsserted(ref elps_tempLA0_sfp, msaManager.IsBitSet(ReadBuff[1], BITS.BIT1));
            FlagAsserted(ref elps_tempHA0_sfp, msaManager.IsBitSet(ReadBuff[1], BITS.BIT0));

            FlagAsserted(ref elps_AUX2LW_sfp, msaManager.IsBitSet(ReadBuff[2], BITS.BIT7));
            FlagAsserted(ref elps_AUX2HW_sfp, msaManager.IsBitSet(ReadBuff[2], BITS.BIT6));
            FlagAsserted(ref elps_AUX2LA_sfp, msaManager.IsBitSet(ReadBuff[2], BITS.BIT5));
            FlagAsserted(ref elps_AUX2HA_sfp, msaManager.IsBitSet(ReadBuff[2], BITS.BIT4));
            FlagAsserted(ref elps_AUX1LW_sfp, msaManager.IsBitSet(ReadBuff[2], BITS.BIT3));
            FlagAsserted(ref elps_AUX1HW_sfp, msaManager.IsBitSet(ReadBuff[2], BITS.BIT2));
            FlagAsserted(ref elps_AUX1LA_sfp, msaManager.IsBitSet(ReadBuff[2], BITS.BIT1));
            FlagAsserted(ref elps_AUX1HA_sfp, msaManager.IsBitSet(ReadBuff[2], BITS.BIT0));
            FlagAsserted(ref elps_vendordefLW_sfp, msaManager.IsBitSet(ReadBuff[3], BITS.BIT7));
            FlagAsserted(ref elps_vendordefHW_sfp, msaManager.IsBitSet(ReadBuff[3], BITS.BIT6));
            FlagAsserted(ref elps_vendordefLA_sfp, msaManager.IsBitSet(ReadBuff[3], BITS.BIT5));
            FlagAsserted(ref elps_vendordefHA_sfp, msaManager.IsBitSet(ReadBuff[3], BITS.BIT4));
            FlagAsserted(ref elps_AUX3LW_sfp, msaManager.IsBitSet(ReadBuff[3], BITS.BIT3));
            FlagAsserted(ref elps_AUX3HW_sfp, msaManager.IsBitSet(ReadBuff[3], BITS.BIT2));
            FlagAsserted(ref elps_AUX3LA_sfp, msaManager.IsBitSet(ReadBuff[3], BITS.BIT1));
            FlagAsserted(ref elps_AUX3HA_sfp, msaManager.IsBitSet(ReadBuff[3], BITS.BIT0));


            // Offsets 62 and 64 are TX power for lanes 0 and 1, and offsets 70 and 72 are RX
            // power. A raw 5000 gives 0.5 in linear form, or 10·log10(0.5) ≈ −3.01 in the other
            // form. A raw 0 makes Math.Log10 return negative infinity, and that text is what
            // appears in the box.
            if (is_mw)
            {
                SetTextBoxt(txt_txpwr0_sfp, (msaManager.ReadXBuffer(62, 2) / 10000.0).ToString());
                SetTextBoxt(txt_txpwr1_sfp, (msaManager.ReadXBuffer(64, 2) / 10000.0).ToString());
                SetTextBoxt(txt_rxpwr0_sfp, (msaManager.ReadXBuffer(70, 2) / 10000.0).ToString());
                SetTextBoxt(txt_rxpwr1_sfp, (msaManager.ReadXBuffer(72, 2) / 10000.0).ToString());
            }
            else
            {
                SetTextBoxt(txt_txpwr0_sfp, (10.0 * Math.Log10(msaManager.ReadXBuffer(62, 2) / 10000.0)).ToString());
                SetTextBoxt(txt_txpwr1_sfp, (10.0 * Math.Log10(msaManager.ReadXBuffer(64, 2) / 10000.0)).ToString());
                SetTextBoxt(txt_rxpwr0_sfp, (10.0 * Math.Log10(msaManager.ReadXBuffer(70, 2) / 10000.0)).ToString());
                SetTextBoxt(txt_rxpwr1_sfp, (10.0 * Math.Log10(msaManager.ReadXBuffer(72, 2) / 10000.0)).ToString());
            }
            // Bias readings come from offsets 66 and 68, scaled by 0.002, so a raw 3000 is shown
            // as 6.
            SetTextBoxt(txt_txbias0_sfp, (msaManager.ReadXBuffer(66, 2)*0.002).ToString());
            SetTextBoxt(txt_txbias1_sfp, (msaManager.ReadXBuffer(68, 2)*0.002).ToString());

            
            // Dispatcher.Invoke makes the change to s_resetL on the UI thread, which a WPF control
            // needs when Monitor runs on another thread. Because Invoke waits for the delegate,
            // clearReset is already false when Monitor returns, so each request resets the pin
            // only once.
            if (clearReset)
            {
                Application.Current.Dispatcher.Invoke(delegate
                {
                    s_resetL.Value = 0;
                    clearReset = false;
                });
            }
        }
    }
   
}
