/*
 * Builds and drives a WPF control for a QSFP module. The constructor sets up four WinForms grids
 * hosted in the XAML, fills two memory-map tables with one labelled row per register byte, and
 * wires the UI-thread delegates and LED brushes. Monitor polls the module through msaManager,
 * selecting a page through byte 127 before each block of reads. It pushes each reading or flag bit
 * to a text box or ellipse through SetTextBoxt and FlagAsserted, which marshal onto the dispatcher
 * thread using shared argument arrays. The click handlers write single mask bits through
 * msaManager, raising monitorControl with true before each write and false after it.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Threading;
using QUAREDEX;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;

namespace QUAREDEX
{
    /// <summary>
    /// Interaction logic for UC_QSFP.xaml
    /// </summary>
    public partial class UC_QSFP : UserControl
    {
        public event DisconnectedHandler Disconnected;
        /// <summary>
        /// Raised with true before and false after each hardware write made by the radio-button and
        /// checkbox handlers below.
        /// </summary>
        public event monitorControlHandler monitorControl;

        /// <summary>
        /// Display unit flag read by Monitor: true formats Tx and Rx power as mW, false as dBm.
        /// rb_mw_Click sets it.
        /// </summary>
        bool is_mw = true;
        /// <summary>
        /// Backing table for the first memory-map tab: 640 rows, one per byte of lower memory and
        /// of upper pages 00h to 03h (128 + 4 × 128).
        /// </summary>
        private System.Data.DataTable msaTable = new System.Data.DataTable();
        /// <summary>
        /// Second memory-map table: 256 rows covering two 128-byte upper pages, labelled 10h and
        /// 11h.
        /// </summary>
        private System.Data.DataTable msaTable2 = new System.Data.DataTable();
        /// <summary>
        /// Four-column tables (Address, Hex, Binary, ASCII) for the block read/write tabs. The
        /// constructor adds their columns but no rows.
        /// </summary>
        private System.Data.DataTable msaTableMultiRW = new System.Data.DataTable();
        private System.Data.DataTable msaTableMultiRWAdv = new System.Data.DataTable();

        /// <summary>
        /// WinForms grids placed into WindowsFormsHost elements through Child. Each is bound to a
        /// Copy of its table, so later changes to the tables above do not appear until a grid is
        /// rebound.
        /// </summary>
        System.Windows.Forms.DataGridView msaGrid = new System.Windows.Forms.DataGridView();
        System.Windows.Forms.DataGridView msaGrid2 = new System.Windows.Forms.DataGridView();
        System.Windows.Forms.DataGridView msaGridMultiRW = new System.Windows.Forms.DataGridView();
        System.Windows.Forms.DataGridView msaGridMultiRWAdv = new System.Windows.Forms.DataGridView();


        /// <summary>
        /// The two text boxes become the children of wfh_AsciiSingleByte and wfh_AsciiSingleByte2
        /// in the constructor.
        /// </summary>
        TextBoxUserControl tb_SingleByteASCII = new TextBoxUserControl();
        TextBoxUserControl tb_SingleByteASCII2 = new TextBoxUserControl();
        ListBoxUserControl lb_MultiByteDisplay = new ListBoxUserControl();
        ListBoxUserControl lb_MultiByteDisplay2 = new ListBoxUserControl();

        public UC_QSFP()
        {
            // InitializeComponent creates the named XAML elements, such as the wfh_ hosts used
            // below, so it has to run before any of them is touched.
            this.InitializeComponent();

            wfh_AsciiSingleByte.Child = tb_SingleByteASCII;
            wfh_AsciiSingleByte2.Child = tb_SingleByteASCII2;

            //First Tab Memory Map view
            msaGrid.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(msaGrid_CellValueChanged);

            // RowCount also sizes the table fill loop below, so changing it changes how many rows
            // msaTable gets. The label loops still assume 640 rows.
            msaGrid.RowCount = 640;
            msaGrid.ColumnCount = 5;
            msaTable.Columns.Clear();
            msaTable.Columns.Add("Address");
            msaTable.Columns.Add("Data(Hex)");
            msaTable.Columns.Add("Data(Dec.)");
            msaTable.Columns.Add("Data(Ascii)");
            msaTable.Columns.Add("MSA Description");

            // Populate Grid
            for (int j = 0; j < msaGrid.RowCount; j++)
            {
                // Each row starts as 0, 0, 0, 0 and an empty description, one value per column in
                // the order the columns were added.
                msaTable.Rows.Add(0, 0, 0, 0, "");
            }

            // Called once all 640 rows exist and before the grid is bound. Whatever it writes into
            // msaTable is therefore part of the copy bound to msaGrid below.
            FillMSADescription();
            for (int j = 0; j < 128; j++)
            {
                // Rows 0 to 127 are labelled with their own address in decimal and two-digit hex;
                // for example, row 10 gives "LowMem  10(0Ah)".
                msaTable.Rows[j][0] = "LowMem  " + j + "(" + j.ToString("X2") + "h)";
            }

            for (int j = 128; j < 256; j++)
            {
                // Upper page 00h rows already sit at their byte addresses 128 to 255, so j is used
                // as is.
                msaTable.Rows[j][0] = "Page00  " + j + "(" + j.ToString("X2") + "h)";
            }

            for (int j = 256; j < 384; j++)
            {
                // Pages 01h to 03h reuse addresses 128 to 255, so the row index is shifted back by
                // 128, 256 and 384 respectively; row 300 becomes "Page01 172(ACh)".
                msaTable.Rows[j][0] = "Page01 " + (j - 128) + "(" + (j - 128).ToString("X2") + "h)";
            }

            for (int j = 384; j < 512; j++)
            {
                // Row 400 gives 400 - 256 = 144, shown as "Page02 144(90h)".
                msaTable.Rows[j][0] = "Page02 " + (j - 256) + "(" + (j - 256).ToString("X2") + "h)";
            }

            for (int j = 512; j < 640; j++)
            {
                // Row 600 gives 600 - 384 = 216, shown as "Page03 216(D8h)"; the last row, 639,
                // gives 255(FFh).
                msaTable.Rows[j][0] = "Page03 " + (j - 384) + "(" + (j - 384).ToString("X2") + "h)";
            }

            //2nd Tab Block Read / Multi-byte Read Write
            msaGridMultiRW.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(msaGridMultiRW_CellValueChanged);
            msaTableMultiRW.Columns.Clear();
            msaTableMultiRW.Columns.Add("Address");
            msaTableMultiRW.Columns.Add("Hex");
            msaTableMultiRW.Columns.Add("Binary");
            msaTableMultiRW.Columns.Add("ASCII");

            // 3rd Tab Block Multi-byte Read Write - Advanced options
            msaGridMultiRWAdv.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(msaGridMultiRWAdv_CellValueChanged);
            msaTableMultiRWAdv.Columns.Clear();
            msaTableMultiRWAdv.Columns.Add("Address");
            msaTableMultiRWAdv.Columns.Add("Hex");
            msaTableMultiRWAdv.Columns.Add("Binary");
            msaTableMultiRWAdv.Columns.Add("ASCII");

            // The unbound columns created by setting ColumnCount are cleared before binding, so
            // the grid takes its columns from the table copy instead.
            msaGrid.Columns.Clear();
            // DataTable.Copy duplicates both structure and rows, so the grid edits its own copy
            // and msaTable itself stays as built here.
            msaGrid.DataSource = msaTable.Copy();
            wfh_DataGridView.Child = msaGrid;

            msaGridMultiRW.Columns.Clear();
            msaGridMultiRW.DataSource = msaTableMultiRW.Copy();
            wfh_MultiByteDisplay.Child = msaGridMultiRW;

            msaGridMultiRWAdv.Columns.Clear();
            msaGridMultiRWAdv.DataSource = msaTableMultiRWAdv.Copy();
            wfh_MultiByteDisplay2.Child = msaGridMultiRWAdv;

            //Second Memory map Tablet 
            msaGrid2.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(msaGrid2_CellValueChanged);

            // 256 rows: two pages of 128 bytes each, both addressed 128 to 255.
            msaGrid2.RowCount = 256;
            msaGrid2.ColumnCount = 5;
            msaTable2.Columns.Clear();
            msaTable2.Columns.Add("Address");
            msaTable2.Columns.Add("Data(Hex)");
            msaTable2.Columns.Add("Data(Dec.)");
            msaTable2.Columns.Add("Data(Ascii)");
            msaTable2.Columns.Add("MSA Description");

            // Populate Grid
            for (int j = 0; j < msaGrid2.RowCount; j++)
            {
                msaTable2.Rows.Add(0, 0, 0, 0, "");
            }

            FillMSADescription2();
            for (int j = 0; j < 128; j++)
            {
                // The first 128 rows are page 10h, offset by 128 so they show upper-page
                // addresses; row 5 reads "Page16(10h)  133(85h)".
                msaTable2.Rows[j][0] = "Page16(10h)  " + (j + 128) + "(" + (j + 128).ToString("X2") + "h)";
            }

            for (int j = 128; j < 256; j++)
            {
                // Rows 128 to 255 already equal their byte address, so the page 11h labels use j
                // directly.
                msaTable2.Rows[j][0] = "Page17(11h)  " + j + "(" + j.ToString("X2") + "h)";
            }

            msaGrid2.Columns.Clear();
            // Bound to a copy taken after FillMSADescription2 and both label loops, the same way
            // msaGrid is bound.
            msaGrid2.DataSource = msaTable2.Copy();
            wfh_DataGridView2.Child = msaGrid2;


            // Delegate Controls
            UpdateTextBox = SetTextBoxt;
            // UpdateTextBox and SetActionFlagAssertedLed are the UI-thread targets that
            // SetTextBoxt and FlagAsserted pass to Dispatcher.Invoke, so both must be set before
            // Monitor runs.
            SetActionFlagAssertedLed = FlagAssertedLed;

            // Asserted flags are shown with a red-centred gradient and cleared ones with a
            // transparent centre, both fading to light gray.
            Ellipse_Off = new RadialGradientBrush(Colors.Red, Colors.LightGray);
            Ellipse_Disabled = new RadialGradientBrush(Colors.Transparent, Colors.LightGray);

            // Two-slot argument arrays reused for every dispatch: slot 0 holds the control and
            // slot 1 the text or status.
            FlagParameters = new object[2];
            parameters = new object[2];
            ReadBuff = new byte[18];

            // Gives the field a manager before Initialize is called; Initialize replaces it with
            // the caller's instance.
            msaManager = new MSAManager();

            
        }
        // Local Variable
        // All the text boxes are converted using Dispatcher from their own thread to main thread

        byte[] ReadBuff;
        


        // Variables used by Monitor Thread
        
        #region VariableDefinition
       
        // To transfer data from monitor Thread to main Thread
        object[] FlagParameters;
        /// <summary>
        /// Used only by SetTextBoxt, while FlagParameters serves FlagAsserted, so a text update and
        /// a flag update never write into the same array.
        /// </summary>
        object[] parameters;

        private MSAManager msaManager;

        #endregion

        /// <summary>
        /// Replaces the manager built in the constructor. Monitor and the handlers use whichever
        /// instance is in the field at the moment they run.
        /// </summary>
        public void Initialize(MSAManager msaManager)
        {
            this.msaManager = msaManager;
        }

        /// <summary>
        /// One polling pass over page 01h, lower-memory bytes 8 to 11 and page 11h, updating one
        /// text box or LED per value. Every update goes through Dispatcher.Invoke and returns only
        /// after the UI thread has applied it, so a worker thread calling this waits on the UI at
        /// each step.
        /// </summary>
        public void Monitor()
        {
            #region monitorThread
            // Refresh  Status Bits 
            #region statusBits

            ReadBuff = new byte[1];
            // Bytes 145 and 160 are on page 01h.
            msaManager.I2CWrite(127, 1);
            msaManager.ReadI2c(145, ref ReadBuff);

            // Bits 0 and 1 of byte 145 choose the argument passed to the two TEC supply current
            // readings. For a byte value of 0x05, ledStatus0 is true and ledStatus1 is false.
            bool ledStatus0 = ((ReadBuff[0] & 0x01) == 0x01) ? true : false;
            bool ledStatus1 = ((ReadBuff[0] & 0x02) == 0x02) ? true : false;
            // ledStatus2 is inverted: it is true only when bit 2 is clear, so 0x05 gives false and
            // 0x01 gives true. It is the flag passed with offset 22 for the laser temperature box.
            bool ledStatus2 = ((ReadBuff[0] & 0x04) != 0x04) ? true : false;
           
            // Reuses the one-byte buffer and the page 01h selection from above, so byte 160
            // overwrites the 145 value once the three booleans have been taken. As an example, for
            // 0x08, (0x08 & 0x0C) >> 2 is 2, which gives a factor of 4.
            msaManager.ReadI2c(160, ref ReadBuff);
            // Bits 3:2 of byte 160 give the Tx bias multiplier: codes 0 to 3 mean 1, 2, 4 and 1.
            double supplyfactor = new double[] { 1, 2, 4, 1 }[(ReadBuff[0] & 0x0C) >> 2];

            // Each SetTextBoxt call blocks until the dispatcher has set the text, so the shared
            // parameters array is free again before the next call fills it.
            SetTextBoxt(txt_temp, msaManager.TemperatureMeasurement(14, 2).ToString());
            SetTextBoxt(txt_supply33, msaManager.SupplyVoltageMeasurements(16, false).ToString("0.##"));
            SetTextBoxt(txt_TECsupplyCurr1, msaManager.TECSuplyCurrent1(ledStatus0).ToString());
            SetTextBoxt(txt_TECsupplyCurr2, msaManager.TECSuplyCurrent2(ledStatus1).ToString());
            SetTextBoxt(txt_LaserTemp, msaManager.SupplyVoltageMeasurements(22, ledStatus2).ToString());
            

            // A four-byte read from offset 8 fills ReadBuff[0] to [3] with bytes 8 to 11 of lower
            // memory. In the SFF-8636 memory map, lower memory is reachable whatever page byte 127
            // selects.
            ReadBuff = new byte[4];
            msaManager.ReadI2c(8, ref ReadBuff);
           
            FlagAsserted(ref elps_initCompl,   msaManager.IsBitSet(ReadBuff[0], BITS.BIT0));
            // In byte 9, bits 7 to 4 drive the vcc LEDs and bits 3 to 0 the temp LEDs. Each call
            // paints one LED red when its bit is 1 and clears it when the bit is 0.
            FlagAsserted(ref elps_vccLW,       msaManager.IsBitSet(ReadBuff[1], BITS.BIT7));
            FlagAsserted(ref elps_vccHW,       msaManager.IsBitSet(ReadBuff[1], BITS.BIT6));
            FlagAsserted(ref elps_vccLA,       msaManager.IsBitSet(ReadBuff[1], BITS.BIT5));
            FlagAsserted(ref elps_vccHA,       msaManager.IsBitSet(ReadBuff[1], BITS.BIT4));
            FlagAsserted(ref elps_tempLW,      msaManager.IsBitSet(ReadBuff[1], BITS.BIT3));
            FlagAsserted(ref elps_tempHW,      msaManager.IsBitSet(ReadBuff[1], BITS.BIT2));
            FlagAsserted(ref elps_tempLA,      msaManager.IsBitSet(ReadBuff[1], BITS.BIT1));
            FlagAsserted(ref elps_tempHA,      msaManager.IsBitSet(ReadBuff[1], BITS.BIT0));
            // Bytes 10 and 11 follow the same layout: the upper nibble drives the LW, HW, LA and
            // HA LEDs of one group, and the lower nibble drives those of the next group.
            FlagAsserted(ref elps_AUX2LW,      msaManager.IsBitSet(ReadBuff[2], BITS.BIT7));
            FlagAsserted(ref elps_AUX2HW,      msaManager.IsBitSet(ReadBuff[2], BITS.BIT6));
            FlagAsserted(ref elps_AUX2LA,      msaManager.IsBitSet(ReadBuff[2], BITS.BIT5));
            FlagAsserted(ref elps_AUX2HA,      msaManager.IsBitSet(ReadBuff[2], BITS.BIT4));
            FlagAsserted(ref elps_AUX1LW,      msaManager.IsBitSet(ReadBuff[2], BITS.BIT3));
            FlagAsserted(ref elps_AUX1HW,      msaManager.IsBitSet(ReadBuff[2], BITS.BIT2));
            FlagAsserted(ref elps_AUX1LA,      msaManager.IsBitSet(ReadBuff[2], BITS.BIT1));
            FlagAsserted(ref elps_AUX1HA,      msaManager.IsBitSet(ReadBuff[2], BITS.BIT0));
            FlagAsserted(ref elps_vendorLW,    msaManager.IsBitSet(ReadBuff[3], BITS.BIT7));
            FlagAsserted(ref elps_vendorHW,    msaManager.IsBitSet(ReadBuff[3], BITS.BIT6));
            FlagAsserted(ref elps_vendorLA,    msaManager.IsBitSet(ReadBuff[3], BITS.BIT5));
            FlagAsserted(ref elps_vendorHA,    msaManager.IsBitSet(ReadBuff[3], BITS.BIT4));
            FlagAsserted(ref elps_AUX3LW,      msaManager.IsBitSet(ReadBuff[3], BITS.BIT3));
            FlagAsserted(ref elps_AUX3HW,      msaManager.IsBitSet(ReadBuff[3], BITS.BIT2));
            FlagAsserted(ref elps_AUX3LA,      msaManager.IsBitSet(ReadBuff[3], BITS.BIT1));
            FlagAsserted(ref elps_AUX3HA,      msaManager.IsBitSet(ReadBuff[3], BITS.BIT0));

            // Unlike the blocks above, these readings pass no page offset or buffer; byte 127 is
            // set to 0x11 right after them, before the next buffer read.
            SetTextBoxt(tb_mcbCurrentSense, msaManager.GetCurrent_sens(0).ToString());
            SetTextBoxt(tb_mcbTemp,         msaManager.Get_temperature(0).ToString());
            SetTextBoxt(tb_mcbVcc,          msaManager.Get_VCC().ToString());
            SetTextBoxt(tb_mcbVccTx,        msaManager.Get_VCCTX().ToString());
            SetTextBoxt(tb_mcbVccRx,        msaManager.Get_VCCRX().ToString());
            
            //Refresh the Alarms and Warning banks 3          

            msaManager.I2CWrite(0x7f, 0x11);

            // Eight bytes from offset 134 on page 11h land in ReadBuff[0] to [7] as bytes 134 to
            // 141. In each byte only bits 3 to 0 are tested, with bit n lighting the LED for
            // channel n.
            ReadBuff = new byte[8];
            msaManager.ReadI2c(134, ref ReadBuff);
            
            FlagAsserted(ref elps_sttch3, msaManager.IsBitSet(ReadBuff[0], BITS.BIT3)); // tx_Statech3
            FlagAsserted(ref elps_sttch2, msaManager.IsBitSet(ReadBuff[0], BITS.BIT2)); // tx_Statech2
            FlagAsserted(ref elps_sttch1, msaManager.IsBitSet(ReadBuff[0], BITS.BIT1)); // tx_Statech1
            FlagAsserted(ref elps_sttch0, msaManager.IsBitSet(ReadBuff[0], BITS.BIT0)); // tx_Statech0

            FlagAsserted(ref elps_txFault3, msaManager.IsBitSet(ReadBuff[1], BITS.BIT3)); // tx_Fault3
            FlagAsserted(ref elps_txFault2, msaManager.IsBitSet(ReadBuff[1], BITS.BIT2)); // tx_Fault2
            FlagAsserted(ref elps_txFault1, msaManager.IsBitSet(ReadBuff[1], BITS.BIT1)); // tx_Fault1
            FlagAsserted(ref elps_txFault0, msaManager.IsBitSet(ReadBuff[1], BITS.BIT0)); // tx_Fault0

            FlagAsserted(ref elps_txLOS3, msaManager.IsBitSet(ReadBuff[2], BITS.BIT3)); // tx_LOS3
            FlagAsserted(ref elps_txLOS2, msaManager.IsBitSet(ReadBuff[2], BITS.BIT2)); // tx_LOS2
            FlagAsserted(ref elps_txLOS1, msaManager.IsBitSet(ReadBuff[2], BITS.BIT1)); // tx_LOS1
            FlagAsserted(ref elps_txLOS0, msaManager.IsBitSet(ReadBuff[2], BITS.BIT0)); // tx_LOS0

            FlagAsserted(ref elps_txLOL3, msaManager.IsBitSet(ReadBuff[3], BITS.BIT3)); // tx_LOL3
            FlagAsserted(ref elps_txLOL2, msaManager.IsBitSet(ReadBuff[3], BITS.BIT2)); // tx_LOL2
            FlagAsserted(ref elps_txLOL1, msaManager.IsBitSet(ReadBuff[3], BITS.BIT1)); // tx_LOL1
            FlagAsserted(ref elps_txLOL0, msaManager.IsBitSet(ReadBuff[3], BITS.BIT0)); // tx_LOL0

            // Tx Powers
            FlagAsserted(ref elps_txpwrHA3, msaManager.IsBitSet(ReadBuff[5], BITS.BIT3)); // tx_pwrHA3
            FlagAsserted(ref elps_txpwrHA2, msaManager.IsBitSet(ReadBuff[5], BITS.BIT2)); // tx_pwrHA2
            FlagAsserted(ref elps_txpwrHA1, msaManager.IsBitSet(ReadBuff[5], BITS.BIT1)); // tx_pwrHA1
            FlagAsserted(ref elps_txpwrHA0, msaManager.IsBitSet(ReadBuff[5], BITS.BIT0)); // tx_pwrHA0

            FlagAsserted(ref elps_txpwrLA3, msaManager.IsBitSet(ReadBuff[6], BITS.BIT3)); // tx_pwrLA3
            FlagAsserted(ref elps_txpwrLA2, msaManager.IsBitSet(ReadBuff[6], BITS.BIT2)); // tx_pwrLA2
            FlagAsserted(ref elps_txpwrLA1, msaManager.IsBitSet(ReadBuff[6], BITS.BIT1)); // tx_pwrLA1
            FlagAsserted(ref elps_txpwrLA0, msaManager.IsBitSet(ReadBuff[6], BITS.BIT0)); // tx_pwrLA0

            FlagAsserted(ref elps_txpwrHW3, msaManager.IsBitSet(ReadBuff[7], BITS.BIT3)); // tx_pwrHW3
            FlagAsserted(ref elps_txpwrHW2, msaManager.IsBitSet(ReadBuff[7], BITS.BIT2)); // tx_pwrHW2
            FlagAsserted(ref elps_txpwrHW1, msaManager.IsBitSet(ReadBuff[7], BITS.BIT1)); // tx_pwrHW1
            FlagAsserted(ref elps_txpwrHW0, msaManager.IsBitSet(ReadBuff[7], BITS.BIT0)); // tx_pwrHW0
            // Byte 127 is set to 0x11 again before this block and the next two, so each read
            // starts with page 11h selected regardless of what ran since the previous select.
            msaManager.I2CWrite(0x7f, 0x11);
            ReadBuff = new byte[8];
            // Bytes 142 to 149 land in ReadBuff[0] to [7]: index 0 holds the Tx power low-warning
            // bits, indexes 1 to 4 the bias flags, and 5 to 7 the first Rx flags, each using bits
            // 3 to 0 for channels 3 to 0.
            msaManager.ReadI2c(142, ref ReadBuff);           
            //txpower Word Flags          
            FlagAsserted(ref elps_txpwrLW3, msaManager.IsBitSet(ReadBuff[0], BITS.BIT3)); // tx_pwrLW3
            FlagAsserted(ref elps_txpwrLW2, msaManager.IsBitSet(ReadBuff[0], BITS.BIT2)); // tx_pwrLW2
            FlagAsserted(ref elps_txpwrLW1, msaManager.IsBitSet(ReadBuff[0], BITS.BIT1)); // tx_pwrLW1
            FlagAsserted(ref elps_txpwrLW0, msaManager.IsBitSet(ReadBuff[0], BITS.BIT0)); // tx_pwrLW0

            FlagAsserted(ref elps_txBHA3, msaManager.IsBitSet(ReadBuff[1], BITS.BIT3)); // tx_BHA3
            FlagAsserted(ref elps_txBHA2, msaManager.IsBitSet(ReadBuff[1], BITS.BIT2)); // tx_BHA2
            FlagAsserted(ref elps_txBHA1, msaManager.IsBitSet(ReadBuff[1], BITS.BIT1)); // tx_BHA1
            FlagAsserted(ref elps_txBHA0, msaManager.IsBitSet(ReadBuff[1], BITS.BIT0)); // tx_BHA0

            FlagAsserted(ref elps_txBLA3, msaManager.IsBitSet(ReadBuff[2], BITS.BIT3)); // tx_BLA3
            FlagAsserted(ref elps_txBLA2, msaManager.IsBitSet(ReadBuff[2], BITS.BIT2)); // tx_BLA2
            FlagAsserted(ref elps_txBLA1, msaManager.IsBitSet(ReadBuff[2], BITS.BIT1)); // tx_BLA1
            FlagAsserted(ref elps_txBLA0, msaManager.IsBitSet(ReadBuff[2], BITS.BIT0)); // tx_BLA0

            FlagAsserted(ref elps_txBHW3, msaManager.IsBitSet(ReadBuff[3], BITS.BIT3)); // tx_BHW3
            FlagAsserted(ref elps_txBHW2, msaManager.IsBitSet(ReadBuff[3], BITS.BIT2)); // tx_BHW2
            FlagAsserted(ref elps_txBHW1, msaManager.IsBitSet(ReadBuff[3], BITS.BIT1)); // tx_BHW1
            FlagAsserted(ref elps_txBHW0, msaManager.IsBitSet(ReadBuff[3], BITS.BIT0)); // tx_BHW0

            FlagAsserted(ref elps_txBLW3, msaManager.IsBitSet(ReadBuff[4], BITS.BIT3)); // tx_BLW3
            FlagAsserted(ref elps_txBLW2, msaManager.IsBitSet(ReadBuff[4], BITS.BIT2)); // tx_BLW2
            FlagAsserted(ref elps_txBLW1, msaManager.IsBitSet(ReadBuff[4], BITS.BIT1)); // tx_BLW1
            FlagAsserted(ref elps_txBLW0, msaManager.IsBitSet(ReadBuff[4], BITS.BIT0)); // tx_BLW0
            
            //Rx Flags
            FlagAsserted(ref elps_rxLOS3, msaManager.IsBitSet(ReadBuff[5], BITS.BIT3));
            FlagAsserted(ref elps_rxLOS2, msaManager.IsBitSet(ReadBuff[5], BITS.BIT2));
            FlagAsserted(ref elps_rxLOS1, msaManager.IsBitSet(ReadBuff[5], BITS.BIT1));
            FlagAsserted(ref elps_rxLOS0, msaManager.IsBitSet(ReadBuff[5], BITS.BIT0));

            FlagAsserted(ref elps_rxLOL3, msaManager.IsBitSet(ReadBuff[6], BITS.BIT3));
            FlagAsserted(ref elps_rxLOL2, msaManager.IsBitSet(ReadBuff[6], BITS.BIT2));
            FlagAsserted(ref elps_rxLOL1, msaManager.IsBitSet(ReadBuff[6], BITS.BIT1));
            FlagAsserted(ref elps_rxLOL0, msaManager.IsBitSet(ReadBuff[6], BITS.BIT0));

            FlagAsserted(ref elps_rxpwrHA3, msaManager.IsBitSet(ReadBuff[7], BITS.BIT3));
            FlagAsserted(ref elps_rxpwrHA2, msaManager.IsBitSet(ReadBuff[7], BITS.BIT2));
            FlagAsserted(ref elps_rxpwrHA1, msaManager.IsBitSet(ReadBuff[7], BITS.BIT1));
            FlagAsserted(ref elps_rxpwrHA0, msaManager.IsBitSet(ReadBuff[7], BITS.BIT0));

            msaManager.I2CWrite(0x7f, 0x11);
            ReadBuff = new byte[3];
            // Only bytes 150 to 152 are needed here, so the buffer is resized to three; the lower
            // nibble of each byte again maps bit n to channel n.
            msaManager.ReadI2c(150, ref ReadBuff);

            //rxpowerFlags
            FlagAsserted(ref elps_rxpwrLA3, msaManager.IsBitSet(ReadBuff[0], BITS.BIT3));
            FlagAsserted(ref elps_rxpwrLA2, msaManager.IsBitSet(ReadBuff[0], BITS.BIT2));
            FlagAsserted(ref elps_rxpwrLA1, msaManager.IsBitSet(ReadBuff[0], BITS.BIT1));
            FlagAsserted(ref elps_rxpwrLA0, msaManager.IsBitSet(ReadBuff[0], BITS.BIT0));

            FlagAsserted(ref elps_rxpwrHW3, msaManager.IsBitSet(ReadBuff[1], BITS.BIT3));
            FlagAsserted(ref elps_rxpwrHW2, msaManager.IsBitSet(ReadBuff[1], BITS.BIT2));
            FlagAsserted(ref elps_rxpwrHW1, msaManager.IsBitSet(ReadBuff[1], BITS.BIT1));
            FlagAsserted(ref elps_rxpwrHW0, msaManager.IsBitSet(ReadBuff[1], BITS.BIT0));

            FlagAsserted(ref elps_rxpwrLW3, msaManager.IsBitSet(ReadBuff[2], BITS.BIT3));
            FlagAsserted(ref elps_rxpwrLW2, msaManager.IsBitSet(ReadBuff[2], BITS.BIT2));
            FlagAsserted(ref elps_rxpwrLW1, msaManager.IsBitSet(ReadBuff[2], BITS.BIT1));
            FlagAsserted(ref elps_rxpwrLW0, msaManager.IsBitSet(ReadBuff[2], BITS.BIT0));

            // After this select, the power and bias words from 154 to 177 and 186 to 193 are read
            // with ReadXBuffer. Each call passes an offset and a length of 2, and its numeric
            // result is scaled below.
            msaManager.I2CWrite(0x7f, 0x11);
            if (is_mw)
            {
                // In mW mode the raw value is divided by 10000.0, so a raw 5000 shows as 0.5. The
                // .0 literal makes this a floating-point division, which keeps the fraction.
                SetTextBoxt(txt_txpwr0, ((msaManager.ReadXBuffer(154, 2)) / 10000.0).ToString());   // 154 - tx Power reading ch1
                SetTextBoxt(txt_txpwr1, ((msaManager.ReadXBuffer(156, 2)) / 10000.0).ToString());   // 156 - tx Power reading ch2
                SetTextBoxt(txt_txpwr2, ((msaManager.ReadXBuffer(158, 2)) / 10000.0).ToString());   // 158 - tx Power reading ch3
                SetTextBoxt(txt_txpwr3, ((msaManager.ReadXBuffer(160, 2)) / 10000.0).ToString());   // 160 - tx Power reading ch4

                SetTextBoxt(txt_rxpwr0, ((msaManager.ReadXBuffer(186, 2)) / 10000.0).ToString());   // 186 - rx Power reading ch1
                SetTextBoxt(txt_rxpwr1, ((msaManager.ReadXBuffer(188, 2)) / 10000.0).ToString());   // 188 - rx Power reading ch2
                SetTextBoxt(txt_rxpwr2, ((msaManager.ReadXBuffer(190, 2)) / 10000.0).ToString());   // 190 - rx Power reading ch3
                SetTextBoxt(txt_rxpwr3, ((msaManager.ReadXBuffer(192, 2)) / 10000.0).ToString());   // 192 - rx Power reading ch4

            }
            else
            {
                // In dBm mode the same mW value goes through 10·log10, so raw 5000 gives about
                // -3.01 and raw 10000 gives 0. A raw 0 makes Math.Log10 return negative infinity,
                // and that is what the box shows.
                SetTextBoxt(txt_txpwr0, ((10 * (Math.Log10(msaManager.ReadXBuffer(154, 2) / 10000.0)))).ToString());   // 154 - tx Power reading ch1
                SetTextBoxt(txt_txpwr1, ((10 * (Math.Log10(msaManager.ReadXBuffer(156, 2) / 10000.0)))).ToString());   // 156 - tx Power reading ch2
                SetTextBoxt(txt_txpwr2, ((10 * (Math.Log10(msaManager.ReadXBuffer(158, 2) / 10000.0)))).ToString());   // 158 - tx Power reading ch3
                SetTextBoxt(txt_txpwr3, ((10 * (Math.Log10(msaManager.ReadXBuffer(160, 2) / 10000.0)))).ToString());   // 160 - tx Power reading ch4
                SetTextBoxt(txt_rxpwr0, ((10 * (Math.Log10(msaManager.ReadXBuffer(186, 2) / 10000.0)))).ToString());   // 186 - rx Power reading ch1
                SetTextBoxt(txt_rxpwr1, ((10 * (Math.Log10(msaManager.ReadXBuffer(188, 2) / 10000.0)))).ToString());   // 188 - rx Power reading ch2
                SetTextBoxt(txt_rxpwr2, ((10 * (Math.Log10(msaManager.ReadXBuffer(190, 2) / 10000.0)))).ToString());   // 190 - rx Power reading ch3
                SetTextBoxt(txt_rxpwr3, ((10 * (Math.Log10(msaManager.ReadXBuffer(192, 2) / 10000.0)))).ToString());   // 192 - rx Power reading ch4

            }

            // Read all measured Tx Current Values (in mA)
            SetTextBoxt(txt_txB0, ((msaManager.ReadXBuffer(170, 2)) * 0.002 * supplyfactor).ToString());   // 170 - tx Biac reading ch1
            // Bias words are scaled by 0.002 and then by the multiplier from byte 160, read at the
            // start of the pass. For example, raw 1000 with code 1 (factor 2) gives 1000 × 0.002 ×
            // 2 = 4. The factor comes from page 01h but is applied to words read on page 11h.
            SetTextBoxt(txt_txB1, ((msaManager.ReadXBuffer(172, 2)) * 0.002 * supplyfactor).ToString());   // 172 - tx_Biac reading ch2
            SetTextBoxt(txt_txB2, ((msaManager.ReadXBuffer(174, 2)) * 0.002 * supplyfactor).ToString());   // 174 - tx_Biac reading ch3
            SetTextBoxt(txt_txB3, ((msaManager.ReadXBuffer(176, 2)) * 0.002 * supplyfactor).ToString());   // 176 - tx_Biac reading ch4
      
            #endregion


            #endregion
        }


        /// <summary>
        /// Worker-side half of a text update. It packs the box and text into the shared parameters
        /// array and calls Dispatcher.Invoke, which waits until UpdateTextBox has run on the
        /// control's thread, so the array can be reused by the next call. The array is passed as
        /// the single argument, which is why the UI-side overload takes object[]. Two threads must
        /// not call this at once, since both would fill the same array.
        /// </summary>
        private void SetTextBoxt(TextBox tx, String text)
        {
            parameters[0] = tx;
            parameters[1] = text;
            Dispatcher.Invoke(DispatcherPriority.Normal, UpdateTextBox, parameters);

        }

        /// <summary>
        /// UI-thread half, reached through UpdateTextBox. It unpacks the pair in the order
        /// SetTextBoxt stored it, box at index 0 and text at index 1; any other layout fails the
        /// casts.
        /// </summary>
        private void SetTextBoxt(object[] objects)
        {
            TextBox tbJ = (TextBox)objects[0];
            tbJ.Text = (String)objects[1];
        }


        /// <summary>
        /// Same pattern as SetTextBoxt, but using FlagParameters and SetActionFlagAssertedLed. The
        /// ellipse is only stored, and the call returns after the fill has been set.
        /// </summary>
        public void FlagAsserted(ref Ellipse ellipse, bool status)
        {
            FlagParameters[0] = ellipse;
            FlagParameters[1] = status;
            Dispatcher.Invoke(DispatcherPriority.Normal, SetActionFlagAssertedLed, FlagParameters);

        }

        /// <summary>
        /// Runs on the dispatcher thread. True fills the ellipse with Ellipse_Off, the red-centred
        /// brush, and false with Ellipse_Disabled, so every call repaints the LED and a cleared
        /// flag turns it back.
        /// </summary>
        public void FlagAssertedLed(Object[] objects)
        {
            Ellipse el = (Ellipse)objects[0];
            if ((bool)objects[1])
            {
                el.Fill = Ellipse_Off;
            }
            else
            {
                el.Fill = Ellipse_Disabled;
            }


        }

        /// <summary>
        /// Refreshes the tab that was selected. SelectionChanged bubbles up from the Rx amplitude
        /// combo boxes, so only changes of the tab control itself count.
        /// </summary>
        private void tbc_QSFPtabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.OriginalSource != tbc_QSFPtabControl)
                return;

            // SelectedItem is compared rather than IsSelected, because the first tab is selected
            // while InitializeComponent is still creating the others.
            object tab = tbc_QSFPtabControl.SelectedItem;
            // The checks are independent ifs, but SelectedItem can match only one tab, so at most
            // one refresh runs; tabs not listed do nothing. Each refresh handler is called with a
            // null sender and null args.
            if (tab == ti_intmasks)
                b_RefreshInterrupt_Click(null, null);
            if (tab == ti_controls)
                b_refreshControls_Click(null, null);
            if (tab == ti_lowSpeedSignals)
                btn_getLowSpeedSignals_Click(null, null);
            if (tab == ti_ident)
                b_refreshIdent_Click(null, null);
            if (tab == ti_options)
                b_refreshOptions_Click(null, null);
            if (tab == ti_LoadSave)
            {
                // The description column is refilled before the Load/Save refresh runs; the 10h
                // tab does the same for the second table using FillMSADescription2.
                FillMSADescription();
                b_RefreshLoadSave_Click(null, null);
            }
            if (tab == ti_LoadSave10h)
            {
                FillMSADescription2();
                b_RefreshLoadSave10h_Click(null, null);
            }
            if (tab == ti_I2CRW)
                b_RefreshI2CRW_Click(null, null);
        }

        private void rb_mw_Click(object sender, RoutedEventArgs e)
        {
            // Monitor picks up the new unit on its next pass: dBm when rb_dbm is checked and mW
            // otherwise.
            if (rb_dbm.IsChecked.Value)
                is_mw = false;
            else
                is_mw = true;
        }

        private void rb_HostVcc_Click(object sender, RoutedEventArgs e)
        {
            // Dispatches on the clicked radio button's Name: rb_315, rb_33 and rb_345 select
            // SetPower codes 0, 1 and 2. Any other name writes nothing but still raises both
            // monitorControl calls.
            string radioButtonName = ((System.Windows.Controls.RadioButton)sender).Name;
            // The ?. skips the event when nobody has subscribed. Because there is no try/finally,
            // the false call is raised only when the write returns normally.
            monitorControl?.Invoke(true);
            switch (radioButtonName)
            {
                case "rb_315":
                    msaManager.SetPower(0);
                    break;

                case "rb_33":
                    msaManager.SetPower(1);
                    break;

                case "rb_345":
                    msaManager.SetPower(2);
                    break;

                default:
                    break;
            }

            monitorControl?.Invoke(false);
        }

        private void chk_RXLOS_Click(object sender, RoutedEventArgs e)
        {
            // Each checkbox sets or clears one bit of byte 226, the bit matching its channel,
            // through RxTxTempVccCheckBox. It passes the box's new IsChecked value and 16 as the
            // last argument. The same shape repeats in the handlers below for bytes 215, 227, 216,
            // 214 and 213.
            string radioButtonName = (sender as System.Windows.Controls.CheckBox).Name;
            monitorControl?.Invoke(true);
            switch (radioButtonName)
            {
                case "chk_rxLOS0":
                    msaManager.RxTxTempVccCheckBox(226, BITS.BIT0, chk_rxLOS0.IsChecked.Value, 16);
                    break;
                case "chk_rxLOS1":
                    msaManager.RxTxTempVccCheckBox(226, BITS.BIT1, chk_rxLOS1.IsChecked.Value, 16);
                    break;
                case "chk_rxLOS2":
                    msaManager.RxTxTempVccCheckBox(226, BITS.BIT2, chk_rxLOS2.IsChecked.Value, 16);
                    break;
                case "chk_rxLOS3":
                    msaManager.RxTxTempVccCheckBox(226, BITS.BIT3, chk_rxLOS3.IsChecked.Value, 16);
                    break;
                default:
                    break;
            }
                       
            monitorControl?.Invoke(false);
        }

        private void chk_TXLOS_Click(object sender, RoutedEventArgs e)
        {
            // Tx LOS masks use byte 215, with bit n belonging to chk_txLOSn.
            string radioButtonName = (sender as System.Windows.Controls.CheckBox).Name;
            monitorControl?.Invoke(true);
            switch (radioButtonName)
            {
                case "chk_txLOS0":
                    msaManager.RxTxTempVccCheckBox(215, BITS.BIT0, chk_txLOS0.IsChecked.Value, 16);
                    break;
                case "chk_txLOS1":
                    msaManager.RxTxTempVccCheckBox(215, BITS.BIT1, chk_txLOS1.IsChecked.Value, 16);
                    break;
                case "chk_txLOS2":
                    msaManager.RxTxTempVccCheckBox(215, BITS.BIT2, chk_txLOS2.IsChecked.Value, 16);
                    break;
                case "chk_txLOS3":
                    msaManager.RxTxTempVccCheckBox(215, BITS.BIT3, chk_txLOS3.IsChecked.Value, 16);
                    break;
                default:
                    break;
            }
            monitorControl?.Invoke(false);
        }

        private void chk_RXLOL_Click(object sender, RoutedEventArgs e)
        {
            // Rx LOL masks use byte 227, with bit n belonging to chk_rxLOLn.
            string radioButtonName = (sender as System.Windows.Controls.CheckBox).Name;
            monitorControl?.Invoke(true);
            switch (radioButtonName)
            {
                case "chk_rxLOL0":
                    msaManager.RxTxTempVccCheckBox(227, BITS.BIT0, chk_rxLOL0.IsChecked.Value, 16);
                    break;
                case "chk_rxLOL1":
                    msaManager.RxTxTempVccCheckBox(227, BITS.BIT1, chk_rxLOL1.IsChecked.Value, 16);
                    break;
                case "chk_rxLOL2":
                    msaManager.RxTxTempVccCheckBox(227, BITS.BIT2, chk_rxLOL2.IsChecked.Value, 16);
                    break;
                case "chk_rxLOL3":
                    msaManager.RxTxTempVccCheckBox(227, BITS.BIT3, chk_rxLOL3.IsChecked.Value, 16);
                    break;
                default:
                    break;
            }
            monitorControl?.Invoke(false);
        }

        private void chk_TXLOL_Click(object sender, RoutedEventArgs e)
        {
            // Tx LOL masks use byte 216, with bit n belonging to chk_txLOLn.
            string radioButtonName = (sender as System.Windows.Controls.CheckBox).Name;
            monitorControl?.Invoke(true);
            switch (radioButtonName)
            {
                case "chk_txLOL0":
                    msaManager.RxTxTempVccCheckBox(216, BITS.BIT0, chk_txLOL0.IsChecked.Value, 16);
                    break;
                case "chk_txLOL1":
                    msaManager.RxTxTempVccCheckBox(216, BITS.BIT1, chk_txLOL1.IsChecked.Value, 16);
                    break;
                case "chk_txLOL2":
                    msaManager.RxTxTempVccCheckBox(216, BITS.BIT2, chk_txLOL2.IsChecked.Value, 16);
                    break;
                case "chk_txLOL3":
                    msaManager.RxTxTempVccCheckBox(216, BITS.BIT3, chk_txLOL3.IsChecked.Value, 16);
                    break;
                default:
                    break;
            }
            monitorControl?.Invoke(false);
        }

        private void chk_TXFault_Click(object sender, RoutedEventArgs e)
        {
            // Tx fault masks use byte 214, with bit n belonging to chk_txFaultn.
            string radioButtonName = (sender as System.Windows.Controls.CheckBox).Name;
            monitorControl?.Invoke(true);
            switch (radioButtonName)
            {
                case "chk_txFault0":
                    msaManager.RxTxTempVccCheckBox(214, BITS.BIT0, chk_txFault0.IsChecked.Value, 16);
                    break;
                case "chk_txFault1":
                    msaManager.RxTxTempVccCheckBox(214, BITS.BIT1, chk_txFault1.IsChecked.Value, 16);
                    break;
                case "chk_txFault2":
                    msaManager.RxTxTempVccCheckBox(214, BITS.BIT2, chk_txFault2.IsChecked.Value, 16);
                    break;
                case "chk_txFault3":
                    msaManager.RxTxTempVccCheckBox(214, BITS.BIT3, chk_txFault3.IsChecked.Value, 16);
                    break;
                default:
                    break;
            }
            monitorControl?.Invoke(false);
        }


        private void chk_StateChange_Click(object sender, RoutedEventArgs e)
        {
            string radioButtonName = (sender as System.Windows.Controls.CheckBox).Name;
            monitorControl?.Invoke(true);

            // chk_stateChanged writes byte 31 bit 0 using the overload without a fourth argument,
            // while chk_sttCng0 to 3 write byte 213 bits 0 to 3 with 16. With no default case, an
            // unknown name writes nothing between the two monitorControl calls.
            switch (radioButtonName)
            {
                case "chk_stateChanged":
                    msaManager.RxTxTempVccCheckBox(31, BITS.BIT0, chk_stateChanged.IsChecked.Value);
                    break;
                case "chk_sttCng0":
                    msaManager.RxTxTempVccCheckBox(213, BITS.BIT0, chk_sttCng0.IsChecked.Value, 16);
                    break;
                case "chk_sttCng1":
                    msaManager.RxTxTempVccCheckBox(213, BITS.BIT1, chk_sttCng1.IsChecked.Value, 16);
                    break;
                case "chk_sttCng2":
                    msaManager.RxTxTempVccCheckBox(213, BITS.BIT2, chk_sttCng2.IsChecked.Value, 16);
                    break;
                case "chk_sttCng3":
                    msaManager.RxTxTempVccCheckBox(213, BITS.BIT3, chk_sttCng3.IsChecked.Value, 16);
                    break;
            }
            monitorControl?.Invoke(false);
        }
    }
}
