/*
 * Builds the register-view part of a WPF user control by creating several WinForms DataGridViews,
 * filling their backing DataTables with address labels and descriptions, and hosting the grids in
 * WindowsFormsHost elements from the XAML layout. The constructor adds rows to each table before
 * labelling them, then binds each grid to a copy of its table, so a table change made after
 * binding only shows once the grid is rebound. The main 640-row table covers a 128-row lower block
 * plus four 128-row pages, a 256-row table covers two more pages, and a 128-row table switches
 * between two page layouts based on a combo box selection. CellValueChanged handlers copy edits
 * from the multi-byte grids back into their own tables, and a binding-complete handler colours and
 * locks chosen rows of the programming grid.
 */
using System;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Media;
using System.Data;
using System.IO;
using System.Windows;
using System.Windows.Threading;
using System.Windows.Forms;
using System.Text;
using System.ComponentModel;

//For ccw update
using System.Windows.Forms.Integration;
using System.Drawing;
using System.Data.SqlClient;

using Microsoft.Win32;
using QUAREDEX;

namespace QUAREDEX.User_Controls
{
    /// <summary>
    /// Interaction logic for UC_OSFPXD.xaml
    /// </summary>
    public partial class UC_OSFPXD : System.Windows.Controls.UserControl
    {
        public event DisconnectedHandler Disconnected;
        //monitor control handler delegate declared under EventHandlers.cs
        public event monitorControlHandler monitorControl;

        /// <summary>
        /// Two WinForms text boxes that the constructor places into the wfh_AsciiSingleByte and
        /// wfh_AsciiSingleByte2 hosts.
        /// </summary>
        private TextBoxUserControl tb_SingleByteASCII = new TextBoxUserControl();
        /// <summary>
        /// Each DataGridView pairs with a DataTable: msaGrid and msaGrid_prg each show their own
        /// copy of msaTable, msaGrid2 a copy of msaTable2, msaGrid3 a copy of msaTable3, and the
        /// two MultiRW grids copies of their MultiRW tables.
        /// </summary>
        private System.Windows.Forms.DataGridView msaGridMultiRW = new System.Windows.Forms.DataGridView();
        private bool is_mw=true;
        private TextBoxUserControl tb_SingleByteASCII2 = new TextBoxUserControl();
        private System.Data.DataTable msaTableMultiRW = new System.Data.DataTable();
        private System.Data.DataTable msaTableMultiRWAdv = new System.Data.DataTable();
        private System.Windows.Forms.DataGridView msaGridMultiRWAdv = new System.Windows.Forms.DataGridView();
        private System.Windows.Forms.DataGridView msaGrid_prg = new System.Windows.Forms.DataGridView();
        private System.Data.DataTable msaTable2 = new System.Data.DataTable();
        private System.Windows.Forms.DataGridView msaGrid2 = new System.Windows.Forms.DataGridView();
        private System.Windows.Forms.DataGridView msaGrid = new System.Windows.Forms.DataGridView();
        private System.Windows.Forms.DataGridView msaGrid3 = new System.Windows.Forms.DataGridView();
        private System.Data.DataTable msaTable = new System.Data.DataTable();
        private System.Data.DataTable msaTable3 = new System.Data.DataTable();

        /// <summary>
        /// Its 640 entries equal the 640 rows given to msaTable, so a row index of that table is
        /// also a valid index here.
        /// </summary>
        private bool[] RowisChecked = new bool[640];
        private byte[] fwFeaturesCDB = new byte[20];

        private byte[] FW_Active_Rev = new byte[2];
        private string FW_Rev = "";

        /// <summary>
        /// Order matters here: tables get their rows before descriptions and labels are written by
        /// row index, and each grid is bound only after its table is complete, because binding
        /// takes a copy and later writes to the table do not reach the grid.
        /// </summary>
        public UC_OSFPXD()
        {
            // Must run first, since the wfh_ hosts, cb_page1215 and cbi_12h used below are created
            // by the XAML.
            InitializeComponent();
            // Sized here: an 8-byte read buffer and two 2-element object arrays, all used by other
            // members of the class.
            ReadBuff = new byte[8];
            FlagParameters = new object[2];
            parameters = new object[2];           
            // Binds the delegate fields to their handler methods before any code that invokes
            // these delegates can run.
            UpdateTextBox = SetTextBoxt;
            SetActionFlagAssertedLed = FlagAssertedLed;
            SetActionAvailableCDB = FlagAssertedLedCDB;
            // Each LED brush is a radial gradient from its first colour at the centre out to light
            // gray: lime for on, red for off, transparent for disabled.
            Ellipse_On = new System.Windows.Media.RadialGradientBrush(System.Windows.Media.Colors.Lime, System.Windows.Media.Colors.LightGray);
            Ellipse_Off = new System.Windows.Media.RadialGradientBrush(System.Windows.Media.Colors.Red, System.Windows.Media.Colors.LightGray);
            Ellipse_Disabled = new System.Windows.Media.RadialGradientBrush(System.Windows.Media.Colors.Transparent, System.Windows.Media.Colors.LightGray);
            SetActionChangeLedStatus = ChangeLedStatus;
            msaManager = new MSAManager();

            //die Event Methode als delegate zuweisen
            msaGrid.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(msaGrid_CellValueChanged);

            // This RowCount is read back by the loop further down to decide how many rows msaTable
            // gets, so changing 640 here changes the size of the main table.
            msaGrid.RowCount = 640;
            // Six unbound columns, matching the six columns msaTable defines below.
            msaGrid.ColumnCount = 6;

            // Subscribed before msaGrid_prg is given its DataSource further down, so the handler
            // also runs for that first binding and styles the rows at once.
            msaGrid_prg.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.msaGrid_prg_DBC);
            msaGrid_prg.RowCount = 640;
            msaGrid_prg.RowCount = 6;
            
            msaTable.Columns.Clear();
            msaTable.Columns.Add("Address");
            msaTable.Columns.Add("Data(Hex)");
            msaTable.Columns.Add("Data(Dec.)");
            msaTable.Columns.Add("Data(Ascii)");
            msaTable.Columns.Add("MSA Description");
            // Only this column is typed Boolean; the rows added below supply five values, so it
            // stays DBNull until other code sets it.
            msaTable.Columns.Add(new DataColumn("ReadOnly", typeof(Boolean)));

            //die Event Methode als delegate zuweisen
            msaGrid2.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(msaGrid2_CellValueChanged);

            // 256 rows: the loop below adds one msaTable2 row per grid row, covering two 128-byte
            // pages.
            msaGrid2.RowCount = 256;
            msaGrid2.ColumnCount = 5;
            
            msaTable2.Columns.Clear();
            msaTable2.Columns.Add("Address");
            msaTable2.Columns.Add("Data(Hex)");
            msaTable2.Columns.Add("Data(Dec.)");
            msaTable2.Columns.Add("Data(Ascii)");
            msaTable2.Columns.Add("MSA Description");

            //die Event Methode als delegate zuweisen
            msaGrid3.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.msaGrid3_CellValueChanged);

            // 128 rows: one page, which FillMSADescription3 fills by row index 0 to 127.
            msaGrid3.RowCount = 128;
            msaGrid3.ColumnCount = 5;
            
            msaTable3.Columns.Clear();
            msaTable3.Columns.Add("Address");
            msaTable3.Columns.Add("Data(Hex)");
            msaTable3.Columns.Add("Data(Dec.)");
            msaTable3.Columns.Add("Data(Ascii)");
            msaTable3.Columns.Add("MSA Description");

            // The MultiRW tables start with no rows; their CellValueChanged handlers append rows
            // as the user edits new grid rows.
            msaGridMultiRW.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(msaGridMultiRW_CellValueChanged);
            msaTableMultiRW.Columns.Clear();
            msaTableMultiRW.Columns.Add("Address");
            msaTableMultiRW.Columns.Add("Hex");
            msaTableMultiRW.Columns.Add("Binary");
            msaTableMultiRW.Columns.Add("ASCII");

            msaGridMultiRWAdv.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(msaGridMultiRWAdv_CellValueChanged);
            msaTableMultiRWAdv.Columns.Clear();
            msaTableMultiRWAdv.Columns.Add("Address");
            msaTableMultiRWAdv.Columns.Add("Hex");
            msaTableMultiRWAdv.Columns.Add("Binary");
            msaTableMultiRWAdv.Columns.Add("ASCII");


            // Adds one placeholder row per msaGrid row (640), with zeros in the first four columns
            // and an empty description.
            for (int i = 0; i < msaGrid.RowCount; i++)
                msaTable.Rows.Add(0, 0, 0, 0, "");

            // Must run before msaTable is copied into the grids below, or the descriptions would
            // not appear without rebinding.
            FillMSADescription();

            for (int i = 0; i < msaGrid2.RowCount; i++)
                msaTable2.Rows.Add(0, 0, 0, 0, "");
            // Called only after all 256 rows of msaTable2 exist.
            FillMSADescription2();
            for (int i = 0; i < msaGrid3.RowCount; i++)
                msaTable3.Rows.Add(0, 0, 0, 0, "");
            // Needs the 128 rows just added, since it writes rows 0 to 127 by index; it also binds
            // msaGrid3 itself.
            FillMSADescription3();
            // Lower block rows keep their own index as address, shown in decimal and two-digit
            // hex, for example row 10 becomes "LowMem  10(0Ah)".
            for (int i = 0; i < 128; i++)
                msaTable.Rows[i][0] = "LowMem  " + i.ToString() + "(" + i.ToString("X2") + "h)";

            // Page00 rows 128 to 255 also use their row index as address, for example row 200
            // becomes "Page00  200(C8h)".
            for (int i = 128; i < 256; i++)
                msaTable.Rows[i][0] = "Page00  " + i.ToString() + "(" + i.ToString("X2") + "h)";

            // Subtracting 128 restarts the address at 128 for this page: row 256 becomes "Page01
            // 128(80h)" and row 383 becomes "Page01 255(FFh)".
            for (int i = 256; i < 384; i++)
                msaTable.Rows[i][0] = "Page01 " + (i - 128).ToString() + "(" + (i - 128).ToString("X2") + "h)";

            // Subtracting 256 maps rows 384 to 511 onto addresses 128 to 255, for example row 400
            // becomes "Page02 144(90h)".
            for (int i = 384; i < 512; i++)
                msaTable.Rows[i][0] = "Page02 " + (i - 256).ToString() + "(" + (i - 256).ToString("X2") + "h)";

            // Subtracting 384 maps rows 512 to 639 onto addresses 128 to 255, for example row 639
            // becomes "Page03 255(FFh)".
            for (int i = 512; i < 640; i++)
                msaTable.Rows[i][0] = "Page03 " + (i - 384).ToString() + "(" + (i - 384).ToString("X2") + "h)";


            // Drops the unbound columns created through ColumnCount so that binding leaves the
            // grid with only the table's columns.
            msaGrid.Columns.Clear();
            // The grid gets its own copy of the table: edits in the grid leave msaTable untouched,
            // and later writes to msaTable are not visible here until a new copy is bound.
            msaGrid.DataSource = msaTable.Copy();
            msaGrid_prg.Columns.Clear();
            // A second, separate copy, so edits in the programming grid and the main grid do not
            // affect each other; this assignment triggers msaGrid_prg_DBC.
            msaGrid_prg.DataSource = msaTable.Copy();

            // WindowsFormsHost.Child is what places the WinForms grid inside the WPF layout.
            wfh_DataGridView.Child = msaGrid;
            wfh_DataGridView_prg.Child = msaGrid_prg;

            msaGridMultiRW.Columns.Clear();
            // Binds to a copy of the still empty table; rows appear as the user enters them.
            msaGridMultiRW.DataSource = msaTableMultiRW.Copy();
            wfh_MultiByteDisplay.Child = msaGridMultiRW;

            msaGridMultiRWAdv.Columns.Clear();
            msaGridMultiRWAdv.DataSource = msaTableMultiRWAdv.Copy();
            wfh_MultiByteDisplay2.Child = msaGridMultiRWAdv;
            // Places the text boxes in their WPF hosts.
            wfh_AsciiSingleByte.Child = tb_SingleByteASCII;
            wfh_AsciiSingleByte2.Child = tb_SingleByteASCII2;

            // The first 128 rows receive Page16 addresses 128 to 255, the row being the address
            // minus 128: address 133 goes to row 5 as "Page16(10h)  133(85h)".
            for (int i = 128; i <= 255; i++)
                msaTable2.Rows[i - 128][0] = "Page16(10h)  " + i.ToString() + "(" + i.ToString("X2") + "h)";

            // The second 128 rows are written at their own index, so row and address match: row
            // 200 becomes "Page17(11h)  200(C8h)".
            for (int i = 128; i <= 255; i++)
                msaTable2.Rows[i][0] = "Page17(11h)  " + i.ToString() + "(" + i.ToString("X2") + "h)";

            // Binds only after both pages are labelled so the copy includes every label.
            msaGrid2.Columns.Clear();
            msaGrid2.DataSource = msaTable2.Copy();
            wfh_DataGridView2.Child = msaGrid2;

            // Sets Page18 labels for all 128 rows only when Page18 is the selected page, so the
            // labels FillMSADescription3 chose still match. The rebind below shows these labels.
            if (cb_page1215.SelectedItem == cbi_12h)
                for (int i = 128; i <= 255; i++)
                    msaTable3.Rows[i - 128][0] = "Page18(12h) " + i.ToString() + "(" + i.ToString("X2") + "h)";


            msaGrid3.Columns.Clear();
            msaGrid3.DataSource = msaTable3.Copy();
            wfh_DataGridView3.Child = msaGrid3;
        }

        /// <summary>
        /// Copies the edited grid cell into msaTableMultiRWAdv at the same row and column. When the
        /// edit is on the row just past the table's end, one row is appended first so the index is
        /// valid; the grid and this table are different objects because the grid is bound to a
        /// copy.
        /// </summary>
        public void msaGridMultiRWAdv_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            //Method gets triggered when changing a cell value in the multi-byte rd wrt GUI panel
            if (msaTableMultiRWAdv.Rows.Count == e.RowIndex) msaTableMultiRWAdv.Rows.Add();

            // The cell value is converted with ToString, so this assumes the edited cell has a
            // non-null Value.
            msaTableMultiRWAdv.Rows[e.RowIndex][e.ColumnIndex] = msaGridMultiRWAdv[e.ColumnIndex, e.RowIndex].Value.ToString();
        }
        /// <summary>
        /// Runs after each binding of msaGrid_prg, so the styling is reapplied whenever the grid is
        /// rebound. It indexes rows up to 383 directly and so needs at least 384 bound rows, which
        /// the 640-row copy of msaTable provides.
        /// </summary>
        private void msaGrid_prg_DBC(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // Rows 129 to 189 are the rows the constructor labels Page00 129 to 189; each one is
            // coloured and made read-only.
            for (int i = 129; i < 190; i++)//page 1
            {
                msaGrid_prg.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.CadetBlue;
                msaGrid_prg.Rows[i].ReadOnly = true;
            }
            //page1

            msaGrid_prg.Rows[202].DefaultCellStyle.BackColor = System.Drawing.Color.CadetBlue;
            // Rows 202 and 222 are the rows labelled Page00 202 and Page00 222.
            msaGrid_prg.Rows[202].ReadOnly = true;//Status bits,RX LOS bits                                                                       
            msaGrid_prg.Rows[222].DefaultCellStyle.BackColor = System.Drawing.Color.CadetBlue;
            msaGrid_prg.Rows[222].ReadOnly = true;//Status bits,RX LOS bits


            // Rows 260 to 264 correspond to the labels Page01 132 to Page01 136 (row minus 128).
            for (int i = 260; i < 265; i++)//page 2
            {
                msaGrid_prg.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.CadetBlue;
                msaGrid_prg.Rows[i].ReadOnly = true;
            }
            // Row 383 is the last row of the Page01 block, labelled Page01 255.
            msaGrid_prg.Rows[383].DefaultCellStyle.BackColor = System.Drawing.Color.CadetBlue;
            msaGrid_prg.Rows[383].ReadOnly = true;
        }

        /// <summary>
        /// Copies the edited grid cell into msaTableMultiRW, appending one row first when the edit
        /// is on the row just past the table's end, in the same way as the advanced grid handler.
        /// </summary>
        public void msaGridMultiRW_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            //Method gets triggered when changing a cell value in the multi-byte rd wrt GUI panel
            if (msaTableMultiRW.Rows.Count == e.RowIndex) msaTableMultiRW.Rows.Add();
            // As in the other handler, a null cell Value would make ToString throw.
            msaTableMultiRW.Rows[e.RowIndex][e.ColumnIndex] = msaGridMultiRW[e.ColumnIndex, e.RowIndex].Value.ToString();
        }

        /// <summary>
        /// Fills column 4 of msaTable with the description of each of its 640 register rows.
        /// </summary>
        public void FillMSADescription()
        {
            // Writes into msaTable only; because msaGrid shows a copy, calling this after the
            // constructor has bound the grid does not change what the grid shows until it is
            // rebound.
            MSADescriptions.Fill(msaTable);
            // AllCells widens each column to fit its widest cell, header included, so long
            // descriptions are shown in full.
            msaGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
        }

        /// <summary>
        /// Writes descriptions and address labels into all 128 rows of msaTable3 for the page
        /// selected in cb_page1215, then rebinds msaGrid3 to a fresh copy so the new text shows. It
        /// needs msaTable3 to already hold 128 rows, which the constructor adds before calling it.
        /// </summary>
        public void FillMSADescription3()
        {
            // The selection is compared by reference with cbi_12h; any other item, or no
            // selection, produces the Page21 layout.
            if (cb_page1215.SelectedItem == cbi_12h)
            {
                //Descriprion Page18h 12h
                this.msaTable3.Rows[0]["MSA Description"] = "Grid Spacing";
                // Row r stands for byte r + 128, so rows 0 to 7 mark bytes 128 to 135 as grid
                // spacing.
                this.msaTable3.Rows[1]["MSA Description"] = "Grid Spacing";
                this.msaTable3.Rows[2]["MSA Description"] = "Grid Spacing";
                this.msaTable3.Rows[3]["MSA Description"] = "Grid Spacing";
                this.msaTable3.Rows[4]["MSA Description"] = "Grid Spacing";
                this.msaTable3.Rows[5]["MSA Description"] = "Grid Spacing";
                this.msaTable3.Rows[6]["MSA Description"] = "Grid Spacing";
                this.msaTable3.Rows[7]["MSA Description"] = "Grid Spacing";
                // Rows 8 to 23 cover bytes 136 to 151.
                this.msaTable3.Rows[8]["MSA Description"] = "Channel Offset Numbers";
                this.msaTable3.Rows[9]["MSA Description"] = "Channel Offset Numbers";
                this.msaTable3.Rows[10]["MSA Description"] = "Channel Offset Numbers";
                this.msaTable3.Rows[11]["MSA Description"] = "Channel Offset Numbers";
                this.msaTable3.Rows[12]["MSA Description"] = "Channel Offset Numbers";
                this.msaTable3.Rows[13]["MSA Description"] = "Channel Offset Numbers";
                this.msaTable3.Rows[14]["MSA Description"] = "Channel Offset Numbers";
                this.msaTable3.Rows[15]["MSA Description"] = "Channel Offset Numbers";
                this.msaTable3.Rows[16]["MSA Description"] = "Channel Offset Numbers";
                this.msaTable3.Rows[17]["MSA Description"] = "Channel Offset Numbers";
                this.msaTable3.Rows[18]["MSA Description"] = "Channel Offset Numbers";
                this.msaTable3.Rows[19]["MSA Description"] = "Channel Offset Numbers";
                this.msaTable3.Rows[20]["MSA Description"] = "Channel Offset Numbers";
                this.msaTable3.Rows[21]["MSA Description"] = "Channel Offset Numbers";
                this.msaTable3.Rows[22]["MSA Description"] = "Channel Offset Numbers";
                this.msaTable3.Rows[23]["MSA Description"] = "Channel Offset Numbers";
                // Rows 24 to 39 cover bytes 152 to 167.
                this.msaTable3.Rows[24]["MSA Description"] = "Fine Tuning Offsets";
                this.msaTable3.Rows[25]["MSA Description"] = "Fine Tuning Offsets";
                this.msaTable3.Rows[26]["MSA Description"] = "Fine Tuning Offsets";
                this.msaTable3.Rows[27]["MSA Description"] = "Fine Tuning Offsets";
                this.msaTable3.Rows[28]["MSA Description"] = "Fine Tuning Offsets";
                this.msaTable3.Rows[29]["MSA Description"] = "Fine Tuning Offsets";
                this.msaTable3.Rows[30]["MSA Description"] = "Fine Tuning Offsets";
                this.msaTable3.Rows[31]["MSA Description"] = "Fine Tuning Offsets";
                this.msaTable3.Rows[32]["MSA Description"] = "Fine Tuning Offsets";
                this.msaTable3.Rows[33]["MSA Description"] = "Fine Tuning Offsets";
                this.msaTable3.Rows[34]["MSA Description"] = "Fine Tuning Offsets";
                this.msaTable3.Rows[35]["MSA Description"] = "Fine Tuning Offsets";
                this.msaTable3.Rows[36]["MSA Description"] = "Fine Tuning Offsets";
                this.msaTable3.Rows[37]["MSA Description"] = "Fine Tuning Offsets";
                this.msaTable3.Rows[38]["MSA Description"] = "Fine Tuning Offsets";
                this.msaTable3.Rows[39]["MSA Description"] = "Fine Tuning Offsets";
                // Rows 40 to 71 cover 32 bytes, 168 to 199.
                this.msaTable3.Rows[40]["MSA Description"] = "Laser Frequencies";
                this.msaTable3.Rows[41]["MSA Description"] = "Laser Frequencies";
                this.msaTable3.Rows[42]["MSA Description"] = "Laser Frequencies";
                this.msaTable3.Rows[43]["MSA Description"] = "Laser Frequencies";
                this.msaTable3.Rows[44]["MSA Description"] = "Laser Frequencies";
                this.msaTable3.Rows[45]["MSA Description"] = "Laser Frequencies";
                this.msaTable3.Rows[46]["MSA Description"] = "Laser Frequencies";
                this.msaTable3.Rows[47]["MSA Description"] = "Laser Frequencies";
                this.msaTable3.Rows[48]["MSA Description"] = "Laser Frequencies";
                this.msaTable3.Rows[49]["MSA Description"] = "Laser Frequencies";
                this.msaTable3.Rows[50]["MSA Description"] = "Laser Frequencies";
                this.msaTable3.Rows[51]["MSA Description"] = "Laser Frequencies";
                this.msaTable3.Rows[52]["MSA Description"] = "Laser Frequencies";
                this.msaTable3.Rows[53]["MSA Description"] = "Laser Frequencies";
                this.msaTable3.Rows[54]["MSA Description"] = "Laser Frequencies";
                this.msaTable3.Rows[55]["MSA Description"] = "Laser Frequencies";
                this.msaTable3.Rows[56]["MSA Description"] = "Laser Frequencies";
                this.msaTable3.Rows[57]["MSA Description"] = "Laser Frequencies";
                this.msaTable3.Rows[58]["MSA Description"] = "Laser Frequencies";
                this.msaTable3.Rows[59]["MSA Description"] = "Laser Frequencies";
                this.msaTable3.Rows[60]["MSA Description"] = "Laser Frequencies";
                this.msaTable3.Rows[61]["MSA Description"] = "Laser Frequencies";
                this.msaTable3.Rows[62]["MSA Description"] = "Laser Frequencies";
                this.msaTable3.Rows[63]["MSA Description"] = "Laser Frequencies";
                this.msaTable3.Rows[64]["MSA Description"] = "Laser Frequencies";
                this.msaTable3.Rows[65]["MSA Description"] = "Laser Frequencies";
                this.msaTable3.Rows[66]["MSA Description"] = "Laser Frequencies";
                this.msaTable3.Rows[67]["MSA Description"] = "Laser Frequencies";
                this.msaTable3.Rows[68]["MSA Description"] = "Laser Frequencies";
                this.msaTable3.Rows[69]["MSA Description"] = "Laser Frequencies";
                this.msaTable3.Rows[70]["MSA Description"] = "Laser Frequencies";
                this.msaTable3.Rows[71]["MSA Description"] = "Laser Frequencies";
                // Rows 72 to 87 cover bytes 200 to 215.
                this.msaTable3.Rows[72]["MSA Description"] = "Target Output Power";
                this.msaTable3.Rows[73]["MSA Description"] = "Target Output Power";
                this.msaTable3.Rows[74]["MSA Description"] = "Target Output Power";
                this.msaTable3.Rows[75]["MSA Description"] = "Target Output Power";
                this.msaTable3.Rows[76]["MSA Description"] = "Target Output Power";
                this.msaTable3.Rows[77]["MSA Description"] = "Target Output Power";
                this.msaTable3.Rows[78]["MSA Description"] = "Target Output Power";
                this.msaTable3.Rows[79]["MSA Description"] = "Target Output Power";
                this.msaTable3.Rows[80]["MSA Description"] = "Target Output Power";
                this.msaTable3.Rows[81]["MSA Description"] = "Target Output Power";
                this.msaTable3.Rows[82]["MSA Description"] = "Target Output Power";
                this.msaTable3.Rows[83]["MSA Description"] = "Target Output Power";
                this.msaTable3.Rows[84]["MSA Description"] = "Target Output Power";
                this.msaTable3.Rows[85]["MSA Description"] = "Target Output Power";
                this.msaTable3.Rows[86]["MSA Description"] = "Target Output Power";
                this.msaTable3.Rows[87]["MSA Description"] = "Target Output Power";
                // Rows 88 to 93 cover bytes 216 to 221.
                this.msaTable3.Rows[88]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[89]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[90]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[91]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[92]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[93]["MSA Description"] = "Reserved";
                // Rows 94 to 101 cover bytes 222 to 229.
                this.msaTable3.Rows[94]["MSA Description"] = "Status Indicators";
                this.msaTable3.Rows[95]["MSA Description"] = "Status Indicators";
                this.msaTable3.Rows[96]["MSA Description"] = "Status Indicators";
                this.msaTable3.Rows[97]["MSA Description"] = "Status Indicators";
                this.msaTable3.Rows[98]["MSA Description"] = "Status Indicators";
                this.msaTable3.Rows[99]["MSA Description"] = "Status Indicators";
                this.msaTable3.Rows[100]["MSA Description"] = "Status Indicators";
                this.msaTable3.Rows[101]["MSA Description"] = "Status Indicators";
                // A single row, byte 230.
                this.msaTable3.Rows[102]["MSA Description"] = "Flag Summary ";
                // Rows 103 to 110 cover bytes 231 to 238, followed by Masks on rows 111 to 118
                // (bytes 239 to 246).
                this.msaTable3.Rows[103]["MSA Description"] = "Flags";
                this.msaTable3.Rows[104]["MSA Description"] = "Flags";
                this.msaTable3.Rows[105]["MSA Description"] = "Flags";
                this.msaTable3.Rows[106]["MSA Description"] = "Flags";
                this.msaTable3.Rows[107]["MSA Description"] = "Flags";
                this.msaTable3.Rows[108]["MSA Description"] = "Flags";
                this.msaTable3.Rows[109]["MSA Description"] = "Flags";
                this.msaTable3.Rows[110]["MSA Description"] = "Flags";
                this.msaTable3.Rows[111]["MSA Description"] = "Masks";
                this.msaTable3.Rows[112]["MSA Description"] = "Masks";
                this.msaTable3.Rows[113]["MSA Description"] = "Masks";
                this.msaTable3.Rows[114]["MSA Description"] = "Masks";
                this.msaTable3.Rows[115]["MSA Description"] = "Masks";
                this.msaTable3.Rows[116]["MSA Description"] = "Masks";
                this.msaTable3.Rows[117]["MSA Description"] = "Masks";
                this.msaTable3.Rows[118]["MSA Description"] = "Masks";
                // Rows 119 to 127 cover the remaining bytes 247 to 255, so all 128 rows receive a
                // description.
                this.msaTable3.Rows[119]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[120]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[121]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[122]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[123]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[124]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[125]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[126]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[127]["MSA Description"] = "Reserved";
                // Labels use row + 128 as address: row 0 becomes "Page18(12h) 128(80h)" and row
                // 127 becomes "Page18(12h) 255(FFh)".
                for (int i = 0; i < 128; i++)
                    msaTable3.Rows[i][0] = "Page18(12h) " + (i + 128).ToString() + "(" + (i + 128).ToString("X2") + "h)";
            }
            else
            {
                // For the Page21 layout, rows 0 to 95 (bytes 128 to 223) are all marked reserved.
                this.msaTable3.Rows[0]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[1]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[2]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[3]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[4]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[5]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[6]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[7]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[8]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[9]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[10]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[11]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[12]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[13]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[14]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[15]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[16]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[17]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[18]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[19]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[20]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[21]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[22]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[23]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[24]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[25]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[26]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[27]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[28]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[29]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[30]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[31]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[32]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[33]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[34]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[35]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[36]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[37]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[38]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[39]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[40]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[41]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[42]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[43]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[44]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[45]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[46]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[47]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[48]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[49]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[50]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[51]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[52]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[53]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[54]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[55]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[56]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[57]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[58]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[59]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[60]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[61]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[62]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[63]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[64]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[65]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[66]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[67]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[68]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[69]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[70]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[71]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[72]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[73]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[74]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[75]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[76]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[77]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[78]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[79]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[80]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[81]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[82]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[83]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[84]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[85]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[86]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[87]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[88]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[89]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[90]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[91]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[92]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[93]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[94]["MSA Description"] = "Reserved";
                this.msaTable3.Rows[95]["MSA Description"] = "Reserved";
                // Each RX lane takes two consecutive rows starting at 96 + 2 × (lane − 1): lane 3
                // uses rows 100 and 101, which are bytes 228 and 229.
                this.msaTable3.Rows[96]["MSA Description"] = "Data Path RX latency host lane 1";
                this.msaTable3.Rows[97]["MSA Description"] = "Data Path RX latency host lane 1";
                this.msaTable3.Rows[98]["MSA Description"] = "Data Path RX latency host lane 2";
                this.msaTable3.Rows[99]["MSA Description"] = "Data Path RX latency host lane 2";
                this.msaTable3.Rows[100]["MSA Description"] = "Data Path RX latency host lane 3";
                this.msaTable3.Rows[101]["MSA Description"] = "Data Path RX latency host lane 3";
                this.msaTable3.Rows[102]["MSA Description"] = "Data Path RX latency host lane 4";
                this.msaTable3.Rows[103]["MSA Description"] = "Data Path RX latency host lane 4";
                this.msaTable3.Rows[104]["MSA Description"] = "Data Path RX latency host lane 5";
                this.msaTable3.Rows[105]["MSA Description"] = "Data Path RX latency host lane 5";
                this.msaTable3.Rows[106]["MSA Description"] = "Data Path RX latency host lane 6";
                this.msaTable3.Rows[107]["MSA Description"] = "Data Path RX latency host lane 6";
                this.msaTable3.Rows[108]["MSA Description"] = "Data Path RX latency host lane 7";
                this.msaTable3.Rows[109]["MSA Description"] = "Data Path RX latency host lane 7";
                this.msaTable3.Rows[110]["MSA Description"] = "Data Path RX latency host lane 8";
                this.msaTable3.Rows[111]["MSA Description"] = "Data Path RX latency host lane 8";
                // TX lanes follow the same two-row pattern starting at row 112: lane 8 uses rows
                // 126 and 127, bytes 254 and 255.
                this.msaTable3.Rows[112]["MSA Description"] = "Data Path TX latency host lane 1";
                this.msaTable3.Rows[113]["MSA Description"] = "Data Path TX latency host lane 1";
                this.msaTable3.Rows[114]["MSA Description"] = "Data Path TX latency host lane 2";
                this.msaTable3.Rows[115]["MSA Description"] = "Data Path TX latency host lane 2";
                this.msaTable3.Rows[116]["MSA Description"] = "Data Path TX latency host lane 3";
                this.msaTable3.Rows[117]["MSA Description"] = "Data Path TX latency host lane 3";
                this.msaTable3.Rows[118]["MSA Description"] = "Data Path TX latency host lane 4";
                this.msaTable3.Rows[119]["MSA Description"] = "Data Path TX latency host lane 4";
                this.msaTable3.Rows[120]["MSA Description"] = "Data Path TX latency host lane 5";
                this.msaTable3.Rows[121]["MSA Description"] = "Data Path TX latency host lane 5";
                this.msaTable3.Rows[122]["MSA Description"] = "Data Path TX latency host lane 6";
                this.msaTable3.Rows[123]["MSA Description"] = "Data Path TX latency host lane 6";
                this.msaTable3.Rows[124]["MSA Description"] = "Data Path TX latency host lane 7";
                this.msaTable3.Rows[125]["MSA Description"] = "Data Path TX latency host lane 7";
                this.msaTable3.Rows[126]["MSA Description"] = "Data Path TX latency host lane 8";
                this.msaTable3.Rows[127]["MSA Description"] = "Data Path TX latency host lane 8";
                // Labels use row + 128 as address under the Page21 prefix, for example row 127
                // becomes "Page21(15h) 255(FFh)".
                for (int i = 0; i < 128; i++)
                    msaTable3.Rows[i][0] = "Page21(15h) " + (i + 128).ToString() + "(" + (i + 128).ToString("X2") + "h)";
            }

            // A fresh copy is needed because the grid holds a copy taken earlier; without
            // rebinding, the new descriptions and labels would not appear.
            this.msaGrid3.DataSource = msaTable3.Copy();
            // Puts the same msaGrid3 back into its host, so the host shows this grid even when
            // this method runs after construction.
            this.wfh_DataGridView3.Child = msaGrid3;
        }
    }
}
