/*
 * Sets up the main window's register grids and its LED-style status indicators. The constructor
 * creates the device manager, the three ellipse brushes and the dispatcher delegates. It then
 * fills DataTables with placeholder rows and address labels, binds a copy of each table to a
 * Windows Forms DataGridView, and hosts the grids in WPF WindowsFormsHost elements. SetTextBoxt,
 * FlagAsserted and CDBAvailable put their arguments into shared two-slot arrays and pass them
 * through Dispatcher.Invoke to UI-thread handlers that set text or ellipse fills. CDBTimeoutGetter
 * reads the firmware-update feature bytes and decodes five scaled 16-bit timeouts from them.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Shapes;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Dynamic;
using System.Windows.Forms.Integration;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using QUAREDEX.Wrapper;

namespace QUAREDEX
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {

        /// <summary>
        /// Both delegate types take one object[], which is the form Dispatcher.Invoke passes to the
        /// handlers below.
        /// </summary>
        private delegate void SetActionDelegate(object[] objects);
        private delegate void SetTextBoxDelegate(object[] objects);

        private TextBoxUserControl tb_SingleByteASCII = new TextBoxUserControl();
        private TextBoxUserControl tb_SingleByteASCII2 = new TextBoxUserControl();
        private ListBoxUserControl lb_MultiByteDisplay = new ListBoxUserControl();
        private ListBoxUserControl lb_MultiByteDisplay2 = new ListBoxUserControl();

        /// <summary>
        /// msaGrid and msaGrid_prg each get their own copy of the 640-row msaTable; msaGrid2 and
        /// msaGrid3 show the 256-row and 128-row tables.
        /// </summary>
        private DataGridView msaGrid = new DataGridView();
        private DataGridView msaGrid2 = new DataGridView();
        private DataGridView msaGrid3 = new DataGridView();
        private DataGridView msaGrid_prg = new DataGridView();
        private DataGridView msaGridMultiRW = new DataGridView();
        private DataGridView msaGridMultiRWAdv = new DataGridView();

        /// <summary>
        /// Only copies of these tables are bound to the grids, so changing these fields after the
        /// constructor does not change what a grid shows.
        /// </summary>
        private DataTable msaTable3 = new DataTable();
        private DataTable msaTable2 = new DataTable();
        private DataTable msaTable = new DataTable();
        private DataTable msaTableMultiRW = new DataTable();
        private DataTable msaTableMultiRWAdv = new DataTable();

        private bool is_mw = true;
        /// <summary>
        /// One flag for each of the 640 rows in the msaGrid register map.
        /// </summary>
        private bool[] RowisChecked = new bool[640];
        /// <summary>
        /// Maps keys 0 to 14 onto values that start at 100 and rise by 50, so key n gives 100 +
        /// 50n; for example, key 4 gives 300.
        /// </summary>
        private Dictionary<int, int> tick = new Dictionary<int, int>()
        {
            { 0, 100 }, { 1, 150 }, { 2, 200 }, { 3, 250 }, { 4, 300 },
            { 5, 350 }, { 6, 400 }, { 7, 450 }, { 8, 500 }, { 9, 550 },
            { 10, 600 }, { 11, 650 }, { 12, 700 }, { 13, 750 }, { 14, 800 }
        };
        private byte[] param = new byte[1024];
        private byte[] FW_Active_Rev = new byte[2];
        private string FW_Rev = "";
        /// <summary>
        /// Replaced by CDBTimeoutGetter, which reads indices 3 and 10 to 19 from it.
        /// </summary>
        private byte[] fwFeaturesCDB = new byte[20];
       
        public MainWindow()
        {
            // Must run first, because the wfh_* hosts and sld_1 used below are created here.
            InitializeComponent();
            deviceCount = 0;
            msaManager = new MSAManager(DEVICETYPE.QDD, 0);
            
            fwinfo = new FWInfo();
            ReadBuff = new Byte[18];

            // These reusable argument arrays are filled just before each Dispatcher.Invoke;
            // FlagParameters is shared by FlagAsserted and CDBAvailable.
            FlagParameters = new Object[] { null, null };
            parameters = new Object[] { null, null };

            // SetTextBoxt is overloaded, so the compiler picks the overload that matches
            // UpdateTextBox's delegate type.
            UpdateTextBox = SetTextBoxt;

            SetActionFlagAssertedLed = FlagAssertedLed;
            SetActionAvailableCDB = FlagAssertedLedCDB;

            // Lime means on, red means off and transparent means disabled, each shading to
            // LightGray at the edge.
            Ellipse_On = new System.Windows.Media.RadialGradientBrush(System.Windows.Media.Colors.Lime,
                                                  System.Windows.Media.Colors.LightGray);
            Ellipse_Off = new System.Windows.Media.RadialGradientBrush(System.Windows.Media.Colors.Red,
                                                   System.Windows.Media.Colors.LightGray);
            Ellipse_Disabled = new System.Windows.Media.RadialGradientBrush(System.Windows.Media.Colors.Transparent,
                                                   System.Windows.Media.Colors.LightGray);


            SetActionChangeLedStatus = ChangeLedStatus;
            
            

            this.wfh_AsciiSingleByte.Child = tb_SingleByteASCII;
            this.wfh_AsciiSingleByte2.Child = tb_SingleByteASCII2;

            

            //First DataGridVIew MSA Registers
            msaGrid.CellValueChanged += msaGrid_CellValueChanged;
            // This RowCount also sets the loop bound below, so msaTable gets 640 placeholder rows.
            msaGrid.RowCount = 640;
            msaGrid.ColumnCount = 6;
            msaGrid_prg.DataBindingComplete += msaGrid_prg_DBC;
            msaGrid_prg.RowCount = 640;
            msaGrid_prg.RowCount = 6;

            msaTable.Columns.Clear();
            msaTable.Columns.Add("Address");
            msaTable.Columns.Add("Data(Hex)");
            msaTable.Columns.Add("Data(Dec.)");
            msaTable.Columns.Add("Data(Ascii)");
            msaTable.Columns.Add("MSA Description");
            // The rows added below give only five values, so this column keeps its default.
            msaTable.Columns.Add(new DataColumn("ReadOnly", typeof(bool)));

            //DataGridView 
            msaGrid2.CellValueChanged += msaGrid2_CellValueChanged;
            // Sets the loop bound, so msaTable2 gets 256 rows.
            msaGrid2.RowCount = 256;
            msaGrid2.ColumnCount = 5;

            msaTable2.Columns.Clear();
            msaTable2.Columns.Add("Address");
            msaTable2.Columns.Add("Data(Hex)");
            msaTable2.Columns.Add("Data(Dec.)");
            msaTable2.Columns.Add("Data(Ascii)");
            msaTable2.Columns.Add("MSA Description");

            //Third
            msaGrid3.CellValueChanged += msaGrid3_CellValueChanged;
            // Sets the loop bound, so msaTable3 gets 128 rows.
            msaGrid3.RowCount = 128;
            msaGrid3.ColumnCount = 5;

            msaTable3.Columns.Clear();
            msaTable3.Columns.Add("Address");
            msaTable3.Columns.Add("Data(Hex)");
            msaTable3.Columns.Add("Data(Dec.)");
            msaTable3.Columns.Add("Data(Ascii)");
            msaTable3.Columns.Add("MSA Description");

            //Fourth Multi RW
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


            // Adds one placeholder row for each grid row; the Address cell is overwritten with a
            // label further down.
            for (int j = 0; j < msaGrid.RowCount; j++)
            {
                msaTable.Rows.Add(0,0,0,0, "");
            }
            FillMSADescription();

            //2nd

            for (int k = 0; k < msaGrid2.RowCount; k++)
            {
                msaTable2.Rows.Add(0, 0, 0,0, "");
            }

            FillMSADescription2();

            //3rd
            for (int l = 0; l < msaGrid3.RowCount; l++)
            {
                msaTable3.Rows.Add(0, 0, 0,0, "");
            }

            FillMSADescription3();


            // Row 10 becomes "LowMem  10(0Ah)". Rows 128 to 255 become "Page00 128(80h)" through
            // "Page00 255(FFh)".
            for (int i = 0; i < 128; i++)
            {
                msaTable.Rows[i][0] = "LowMem  " + i.ToString() + "(" + i.ToString("X2") + "h)";
            }
            for (int i = 128; i < 256; i++)
            {
                msaTable.Rows[i][0] = "Page00  " + i.ToString() + "(" + i.ToString("X2") + "h)";
            }
            for (int i = 256; i < 384; i++)
            {
                // Each upper page is labelled with offsets 128 to 255. Row 256 minus 128 gives
                // "Page01 128(80h)", row 384 minus 256 gives "Page02 128(80h)", and row 512 minus
                // 384 gives "Page03 128(80h)".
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


            // Clearing the columns set through ColumnCount lets binding create the columns from
            // the table schema.
            msaGrid.Columns.Clear();
            // Each grid gets a separate DataTable.Copy, so edits in msaGrid do not appear in
            // msaGrid_prg.
            msaGrid.DataSource = msaTable.Copy();

            msaGrid_prg.Columns.Clear();
            msaGrid_prg.DataSource = msaTable.Copy();

            wfh_DataGridView.Child = msaGrid;
            wfh_DataGridView_prg.Child = msaGrid_prg;

            
            // The multi-byte tables have columns but no rows at this point.
            msaGridMultiRW.Columns.Clear();
            msaGridMultiRW.DataSource = msaTableMultiRW.Copy();
            wfh_MultiByteDisplay.Child = msaGridMultiRW;


            msaGridMultiRWAdv.Columns.Clear();
            msaGridMultiRWAdv.DataSource = msaTableMultiRWAdv.Copy();
            wfh_MultiByteDisplay2.Child = msaGridMultiRWAdv;
            

            // Both pages cover offsets 128 to 255. Row 0 adds 128 to give "Page16(10h)  128(80h)",
            // while row 128 uses i directly to give "Page17(11h)  128(80h)".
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

            //Addr 18
            for (int i = 0; i < 128; i++)
            {
                // Row 0 becomes "Page18(12h) 128(80h)", and row 127 becomes "Page18(12h)
                // 255(FFh)".
                msaTable3.Rows[i][0] = "Page18(12h) " + (i + 128).ToString() + "(" + (i + 128).ToString("X2") + "h)";
            }

            msaGrid3.Columns.Clear();
            msaGrid3.DataSource = msaTable3.Copy();

            wfh_DataGridView3.Child = msaGrid3;

            sld_1.Value = 3.3;

        }

        /// <summary>
        /// Each timeout is a big-endian pair of bytes: 10/11, 12/13, 14/15, 16/17 and 18/19. It is
        /// multiplied by 10 when bit 3 of byte 3 is set. For example, bytes 0x01 and 0x2C give 300,
        /// or 3000 with the bit set. The array returned must hold at least 20 bytes, or indexing
        /// throws.
        /// </summary>
        private void CDBTimeoutGetter()
        {
            fwFeaturesCDB = msaManager.FirmwareUpdateFeatures();

            timeMultiplier = (msaManager.IsBitSet(fwFeaturesCDB[3], BITS.BIT3)) ? 10 : 1;
            timeOutStart = fwFeaturesCDB[10];
            timeOutStart <<= 8;
            timeOutStart |= fwFeaturesCDB[11];
            timeOutStart *= timeMultiplier;
            timeOutAbort = fwFeaturesCDB[12];
            timeOutAbort <<= 8;
            timeOutAbort |= fwFeaturesCDB[13];
            timeOutAbort *= timeMultiplier;
            timeOutWrite = fwFeaturesCDB[14];
            timeOutWrite <<= 8;
            timeOutWrite |= fwFeaturesCDB[15];
            timeOutWrite *= timeMultiplier;
            timeOutComplete = fwFeaturesCDB[16];
            timeOutComplete <<= 8;
            timeOutComplete |= fwFeaturesCDB[17];
            timeOutComplete *= timeMultiplier;
            timeOutCopy = fwFeaturesCDB[18];
            timeOutCopy <<= 8;
            timeOutCopy |= fwFeaturesCDB[19];
            timeOutCopy *= timeMultiplier;
        }
        /// <summary>
        /// Runs after every data binding, so a rebind applies the style again. It makes rows 129 to
        /// 189, 202, 222, 260 to 264 and 383 read-only and CadetBlue. Going by the labels, row 260
        /// is "Page01 132(84h)" and row 383 is "Page01 255(FFh)". The grid needs at least 384 rows.
        /// </summary>
        private void msaGrid_prg_DBC(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            for (int k = 129; k < 190; k++)
            {
                msaGrid_prg.Rows[k].DefaultCellStyle.BackColor = System.Drawing.Color.CadetBlue;
                msaGrid_prg.Rows[k].ReadOnly = true;
            }
            msaGrid_prg.Rows[202].DefaultCellStyle.BackColor = System.Drawing.Color.CadetBlue;
            msaGrid_prg.Rows[202].ReadOnly = true;
            msaGrid_prg.Rows[222].DefaultCellStyle.BackColor = System.Drawing.Color.CadetBlue;
            msaGrid_prg.Rows[222].ReadOnly = true;
            for (int k = 260; k < 265; k++)
            {
                msaGrid_prg.Rows[k].DefaultCellStyle.BackColor = System.Drawing.Color.CadetBlue;
                msaGrid_prg.Rows[k].ReadOnly = true;
            }
            msaGrid_prg.Rows[383].DefaultCellStyle.BackColor = System.Drawing.Color.CadetBlue;
            msaGrid_prg.Rows[383].ReadOnly = true;

        }

        /// <summary>
        /// objects[0] must be an Ellipse and objects[1] a boxed int, since any other boxed type
        /// makes the cast throw. A value of 0 shows red, 1 shows lime, and any other value shows
        /// transparent.
        /// </summary>
        public void ChangeLedStatus(object[] objects)
        {
            Ellipse elip = (Ellipse)objects[0];
            switch ((int)objects[1])
            {
                case 0:
                    elip.Fill = Ellipse_Off;
                    break;
                case 1:
                    elip.Fill = Ellipse_On;
                    break;
                default:
                    elip.Fill = Ellipse_Disabled;
                    break;
            }
        }



        /// <summary>
        /// Runs on the UI thread through UpdateTextBox, with objects[0] as the TextBox and
        /// objects[1] as the new text.
        /// </summary>
        private void SetTextBoxt(object[] objects)
        {
            ((System.Windows.Controls.TextBox)objects[0]).Text = (string)objects[1];
        }

        /// <summary>
        /// Drops the update when requestSleep is set and threadIsSleep is not. Otherwise
        /// Dispatcher.Invoke blocks the caller until the UI thread has set the text.
        /// </summary>
        private void SetTextBoxt(System.Windows.Controls.TextBox tx, string text)
        {

            if (requestSleep && !threadIsSleep)
            {
                return;
            }

            parameters[0] = tx;
            parameters[1] = text;

            this.Dispatcher.Invoke(DispatcherPriority.Normal,UpdateTextBox , parameters);
        }

        /// <summary>
        /// The ellipse is only read, never reassigned. A true status shows red (Ellipse_Off) and
        /// false shows transparent, with the brush set on the UI thread.
        /// </summary>
        public void FlagAsserted(ref Ellipse ellipse, bool status )
        {

            FlagParameters[0] = ellipse;
            FlagParameters[1] = status;


            this.Dispatcher.Invoke(DispatcherPriority.Normal, SetActionFlagAssertedLed, FlagParameters);
        }
        /// <summary>
        /// Works the same way as FlagAsserted but goes through FlagAssertedLedCDB, so a true status
        /// shows lime.
        /// </summary>
        public void CDBAvailable(ref Ellipse ellipse, bool status)
        {
            FlagParameters[0] = ellipse;
            FlagParameters[1] = status;
            this.Dispatcher.Invoke(DispatcherPriority.Normal, SetActionAvailableCDB, FlagParameters);

        }

        /// <summary>
        /// A true flag means asserted and is drawn with the red brush; false clears the indicator
        /// to transparent.
        /// </summary>
        public void FlagAssertedLed(object[] objects) 
        {
            Ellipse elip = (Ellipse)objects[0];
            if ((bool)objects[1])
            {
                elip.Fill = Ellipse_Off;
            }
            else
            {
                elip.Fill = Ellipse_Disabled;
            }
        }

        /// <summary>
        /// A true status means available and is drawn lime; false shows transparent.
        /// </summary>
        public void FlagAssertedLedCDB(object[] objects)
        {
            Ellipse elip = (Ellipse)objects[0];
            if ((bool)objects[1])
            {
                elip.Fill = Ellipse_On;
            }
            else
            {
                elip.Fill = Ellipse_Disabled;
            }
        }

    }
    
}
