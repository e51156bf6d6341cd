/*
 * Builds and shows a five-column table (name, page, address, value, description) from a received
 * CDB byte buffer, and can save that table as a CSV file. Each of the four Start methods rebuilds
 * the shared DataTable CDB_dt from scratch: rows 0 and 1 describe the first two bytes, with the
 * status byte in rx[0] decoded into a message and a highlight colour for row 0, and the remaining
 * rows map later bytes to register addresses. The variants differ only in how names are taken
 * (plain strings or KeyValuePair keys) and in how page and address are numbered (a fixed page 9F
 * from address 88, or pages from A0 with addresses running 80 to FF). The grid displays a copy of
 * the table inside a Windows Forms host, while Export_Data_Click reads CDB_dt itself, so an export
 * holds whatever the last Start call built.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using Color = System.Drawing.Color;

namespace QUAREDEX
{
    /// <summary>
    /// Interaction logic for CDBDataGrid.xaml
    /// </summary>
    public partial class CDBDataGrid : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Set to a fresh MSAManager by the constructor and replaced by Initialize with the
        /// caller's instance.
        /// </summary>
        private MSAManager msaManager;

        /// <summary>
        /// Rebuilt by every Start method and read by the export handler; it keeps the last built
        /// table until the next Start call.
        /// </summary>
        System.Data.DataTable CDB_dt = new System.Data.DataTable();
        /// <summary>
        /// The five column objects are created once and re-added to CDB_dt on every rebuild, and
        /// their names are what the bound grid shows as headers.
        /// </summary>
        System.Data.DataColumn Name = new System.Data.DataColumn("Name");
        System.Data.DataColumn Page = new System.Data.DataColumn("Page (Hex)");
        System.Data.DataColumn Address = new System.Data.DataColumn("Address (Hex)");
        System.Data.DataColumn Value = new System.Data.DataColumn("Value (Hex)");
        System.Data.DataColumn Description = new System.Data.DataColumn("Description");
        /// <summary>
        /// One Windows Forms grid, reused across rebuilds and placed into the WPF host each time a
        /// table is shown.
        /// </summary>
        DataGridView dg = new DataGridView();
        /// <summary>
        /// Opened by each export and closed at its end; sGrid is static, so a single writer field
        /// is shared by every instance of this control.
        /// </summary>
        private FileStream fGrid;
        public static StreamWriter sGrid;

        /// <summary>
        /// The constructor gives msaManager a default instance so the field is not null before
        /// Initialize is called.
        /// </summary>
        public CDBDataGrid()
        {
            InitializeComponent();

            msaManager = new MSAManager();
        }

        /// <summary>
        /// Replaces the default manager created by the constructor with the one passed in.
        /// </summary>
        public void Initialize(MSAManager msaManager)
        {
            this.msaManager = msaManager;
        }

        /// <summary>
        /// rawNumber is the row count: rows 0 and 1 are always written from rx[0] and rx[1], so
        /// rawNumber must be at least 2, and when names are given rows 2 to rawNumber-1 read rx[2]
        /// onward, so rx needs rawNumber bytes. name and description, when given, need rawNumber-2
        /// entries each, entry k going to row k+2. Either may be null on its own: with only
        /// descriptions, rows from 2 get a description but empty name, page, address and value
        /// cells.
        /// </summary>
        public void StartCDBDataGrid(int rawNumber, byte[] rx, List<string> name = null, List<string> description = null)
        {
            // The top two bits of the status byte give the status class (0 to 3) and the low six
            // bits the result code; for example 0x41 gives status 1 and code 1, and 0x81 gives
            // status 2 and code 1.
            byte status = (byte)(rx[0] >> 6);
            byte result_code = (byte)(rx[0] & 0x3F);
            // The grid is unbound before the table's columns are cleared and the same DataColumn
            // objects are added back; a column already in a table cannot be added to it again, so
            // the clear has to come first.
            dg.Columns.Clear(); dg.DataSource = null;
            CDB_dt.Columns.Clear();
            CDB_dt.Rows.Clear();
            CDB_dt.Columns.Add(Name);
            CDB_dt.Columns.Add(Page);
            CDB_dt.Columns.Add(Address);
            CDB_dt.Columns.Add(Value);
            CDB_dt.Columns.Add(Description);

            // dg.RowCount is set to rawNumber and bounds the loop below, which adds one empty
            // DataRow per requested row; the grid's own rows are cleared again before binding.
            dg.RowCount = rawNumber;
            dg.ColumnCount = 5;            
            for (int i = 0; i < dg.RowCount; i++)
            {
                CDB_dt.Rows.Add();
            }

            // Rows 0 and 1 are fixed: the status byte at page 00 address 25 and the complete-flag
            // byte at page 00 address 08, each value shown as two hex digits.
            CDB_dt.Rows[0][0] = "CDB Status";
            CDB_dt.Rows[1][0] = "CDB Complete Flag";
            CDB_dt.Rows[0][1] = 0x00.ToString("X2");
            CDB_dt.Rows[1][1] = 0x00.ToString("X2");
            CDB_dt.Rows[0][2] = 0x25.ToString("X2");
            CDB_dt.Rows[1][2] = 0x08.ToString("X2");
            CDB_dt.Rows[0][3] = rx[0].ToString("X2");
            CDB_dt.Rows[1][3] = rx[1].ToString("X2");
            CDB_dt.Rows[1][4] = "CDB Complete Flag Assertion";

            // Status 2 and 3 share the in-progress messages, status 0 covers completed outcomes
            // and status 1 failures. Codes not listed leave row 0's description empty; for example
            // 0x02 (status 0, code 2) gets no text in this method.
            if ((status == 2) || (status == 3))
            {
                switch (result_code)
                {
                    case 1: CDB_dt.Rows[0][4] = "Command is captured but not processed"; break;
                    case 2: CDB_dt.Rows[0][4] = "Command checking is in progress"; break;
                    case 3: CDB_dt.Rows[0][4] = "Command execution is in progress"; break;
                    default: CDB_dt.Rows[0][4] = ""; break;
                }
            }
            else if (status == 0)
            {
                switch (result_code)
                {
                    case 1: CDB_dt.Rows[0][4] = "Command completed successfully"; break;
                    case 3: CDB_dt.Rows[0][4] = "Previous CMD was ABORTED by CMD Abort"; break;
                    default: CDB_dt.Rows[0][4] = ""; break;
                }
            }
            else if (status == 1)
            {
                switch (result_code)
                {
                    case 1: CDB_dt.Rows[0][4] = "Command ID unknown"; break;
                    case 2: CDB_dt.Rows[0][4] = "Parameter range error or parameter not supported"; break;
                    case 3: CDB_dt.Rows[0][4] = "Previous CMD was not properly ABORTED (by CMD Abort)"; break;
                    case 4: CDB_dt.Rows[0][4] = "Command checking time out"; break;
                    case 5: CDB_dt.Rows[0][4] = "CdbChkCode Error"; break;
                    case 6: CDB_dt.Rows[0][4] = "Password related error"; break;
                    case 7: CDB_dt.Rows[0][4] = "Command not compatible with operating status"; break;
                    default: CDB_dt.Rows[0][4] = ""; break;
                }
            }
            else
            {
                CDB_dt.Rows[0][4] = "";
            }

            // Each later row i shows rx[i] at page 9F and address 0x88 + (i - 2), so i = 2 gives
            // 88 and i = 10 gives 90. X2 pads to two digits but never truncates, so from i = 122
            // on the address prints with three digits, starting at 100.
            if (name != null)
            {
                for (int i = 2; i < rawNumber; i++)
                {
                    CDB_dt.Rows[i][0] = name[i - 2];
                    CDB_dt.Rows[i][1] = 0x9F.ToString("X2");
                    CDB_dt.Rows[i][2] = (0x88 + i - 2).ToString("X2"); 
                    CDB_dt.Rows[i][3] = rx[i].ToString("X2");
                }
            }

            // Descriptions are filled separately from names, so they are applied even when name is
            // null.
            if (description != null)
            {
                for (int i = 2; i < rawNumber; i++)
                {
                    CDB_dt.Rows[i][4] = description[i - 2];
                }
            }

            // Populate the dataGridView
            dg.Columns.Clear();
            dg.Rows.Clear();
            // The grid is bound to a copy, so edits made in the grid do not reach CDB_dt and the
            // export writes the values as built here.
            dg.DataSource = CDB_dt.Copy();
            // Making the grid the host's child embeds the Windows Forms grid in this WPF control;
            // it is reassigned on every call.
            wfh_DataGridView.Child = dg;

            // Edit the table's look
            dg.Columns[0].Width = 200;
            // The widths index columns of the bound table, so they are set only after the
            // DataSource assignment above.
            dg.Columns[2].Width = 150;
            dg.Columns[4].Width = 300;

            // Row 0's colour follows the same decode: Lime only for status 0 with code 1 or 3, Red
            // for status 1 with codes 1 to 7, and Orange for every other combination, including
            // all status 2 and 3 values and unrecognised codes. For example 0x43 (status 1, code
            // 3) gives Red and 0x00 (status 0, code 0) gives Orange.
            if ((status == 2) || (status == 3))
            {
                switch (result_code)
                {
                    case 1: dg.Rows[0].DefaultCellStyle.BackColor = Color.Orange; break;
                    case 2: dg.Rows[0].DefaultCellStyle.BackColor = Color.Orange; break;
                    case 3: dg.Rows[0].DefaultCellStyle.BackColor = Color.Orange; break;
                    default: dg.Rows[0].DefaultCellStyle.BackColor = Color.Orange; break;
                }
            }
            else if (status == 0)
            {
                switch (result_code)
                {
                    case 1: dg.Rows[0].DefaultCellStyle.BackColor = Color.Lime; break;
                    case 3: dg.Rows[0].DefaultCellStyle.BackColor = Color.Lime; break;
                    default: dg.Rows[0].DefaultCellStyle.BackColor = Color.Orange; break;
                }
            }
            else if (status == 1)
            {
                switch (result_code)
                {
                    case 1: dg.Rows[0].DefaultCellStyle.BackColor = Color.Red; break;
                    case 2: dg.Rows[0].DefaultCellStyle.BackColor = Color.Red; break;
                    case 3: dg.Rows[0].DefaultCellStyle.BackColor = Color.Red; break;
                    case 4: dg.Rows[0].DefaultCellStyle.BackColor = Color.Red; break;
                    case 5: dg.Rows[0].DefaultCellStyle.BackColor = Color.Red; break;
                    case 6: dg.Rows[0].DefaultCellStyle.BackColor = Color.Red; break;
                    case 7: dg.Rows[0].DefaultCellStyle.BackColor = Color.Red; break;
                    default: dg.Rows[0].DefaultCellStyle.BackColor = Color.Orange; break;
                }

            }
            else
            {
                dg.Rows[0].DefaultCellStyle.BackColor = Color.Orange;
            }
        }

        /// <summary>
        /// This builds the same table as StartCDBDataGrid, plus a description for status 0 code 2.
        /// Each name entry is a KeyValuePair, and only its key is written into the name column.
        /// </summary>
        public void StartCDBDataGridMonitor(int rawNumber,
            byte[] rx, List<KeyValuePair<string, int>> name, List<string> description)
        {
            // Same row layout, addresses and colours as StartCDBDataGrid; the int value of each
            // name pair is never read. Status 0 code 2 gets a description here, but the colour
            // switch below has no case for it, so that row is still Orange.
            byte status = (byte)(rx[0] >> 6);
            byte result_code = (byte)(rx[0] & 0x3F);
            dg.Columns.Clear(); dg.DataSource = null;
            CDB_dt.Columns.Clear();
            CDB_dt.Rows.Clear();
            CDB_dt.Columns.Add(Name);
            CDB_dt.Columns.Add(Page);
            CDB_dt.Columns.Add(Address);
            CDB_dt.Columns.Add(Value);
            CDB_dt.Columns.Add(Description);

            dg.RowCount = rawNumber;
            dg.ColumnCount = 5;
            for (int i = 0; i < dg.RowCount; i++)
            {
                CDB_dt.Rows.Add();
            }

            CDB_dt.Rows[0][0] = "CDB Status";
            CDB_dt.Rows[1][0] = "CDB Complete Flag";
            CDB_dt.Rows[0][1] = 0x00.ToString("X2");
            CDB_dt.Rows[1][1] = 0x00.ToString("X2");
            CDB_dt.Rows[0][2] = 0x25.ToString("X2");
            CDB_dt.Rows[1][2] = 0x08.ToString("X2");
            CDB_dt.Rows[0][3] = rx[0].ToString("X2");
            CDB_dt.Rows[1][3] = rx[1].ToString("X2");
            CDB_dt.Rows[1][4] = "CDB Complete Flag Assertion";

            if ((status == 2) || (status == 3))
            {
                switch (result_code)
                {
                    case 1: CDB_dt.Rows[0][4] = "Command is captured but not processed"; break;
                    case 2: CDB_dt.Rows[0][4] = "Command checking is in progress"; break;
                    case 3: CDB_dt.Rows[0][4] = "Command execution is in progress"; break;
                    default: CDB_dt.Rows[0][4] = ""; break;
                }
            }
            else if (status == 0)
            {
                switch (result_code)
                {
                    case 1: CDB_dt.Rows[0][4] = "Command completed successfully"; break;
                    case 2: CDB_dt.Rows[0][4] = "Reserved"; break;
                    case 3: CDB_dt.Rows[0][4] = "Previous CMD was ABORTED by CMD Abort"; break;
                    default: CDB_dt.Rows[0][4] = ""; break;
                }
            }
            else if (status == 1)
            {
                switch (result_code)
                {
                    case 1: CDB_dt.Rows[0][4] = "Command ID unknown"; break;
                    case 2: CDB_dt.Rows[0][4] = "Parameter range error or parameter not supported"; break;
                    case 3: CDB_dt.Rows[0][4] = "Previous CMD was not properly ABORTED (by CMD Abort)"; break;
                    case 4: CDB_dt.Rows[0][4] = "Command checking time out"; break;
                    case 5: CDB_dt.Rows[0][4] = "CdbChkCode Error"; break;
                    case 6: CDB_dt.Rows[0][4] = "Password related error"; break;
                    case 7: CDB_dt.Rows[0][4] = "Command not compatible with operating status"; break;
                    default: CDB_dt.Rows[0][4] = ""; break;
                }
            }
            else
            {
                CDB_dt.Rows[0][4] = "";
            }

            if (name != null)
            {
                for (int i = 2; i < rawNumber; i++)
                {
                    // The name cell receives only the key of the KeyValuePair.
                    CDB_dt.Rows[i][0] = name[i - 2].Key;
                    CDB_dt.Rows[i][1] = 0x9F.ToString("X2");
                    // The same fixed scheme as StartCDBDataGrid: page 9F and addresses counting up
                    // from 88 at row 2, with no wrap.
                    CDB_dt.Rows[i][2] = (0x88 + i - 2).ToString("X2");
                    CDB_dt.Rows[i][3] = rx[i].ToString("X2");
                }
            }

            if (description != null)
            {
                for (int i = 2; i < rawNumber; i++)
                {
                    CDB_dt.Rows[i][4] = description[i - 2];
                }
            }

            // Populate the dataGridView
            dg.Columns.Clear();
            dg.Rows.Clear();
            dg.DataSource = CDB_dt.Copy();
            wfh_DataGridView.Child = dg;

            // Edit the table's look
            dg.Columns[0].Width = 200;
            dg.Columns[2].Width = 150;
            dg.Columns[4].Width = 300;

            if ((status == 2) || (status == 3))
            {
                switch (result_code)
                {
                    case 1: dg.Rows[0].DefaultCellStyle.BackColor = Color.Orange; break;
                    case 2: dg.Rows[0].DefaultCellStyle.BackColor = Color.Orange; break;
                    case 3: dg.Rows[0].DefaultCellStyle.BackColor = Color.Orange; break;
                    default: dg.Rows[0].DefaultCellStyle.BackColor = Color.Orange; break;
                }
            }
            else if (status == 0)
            {
                // Code 2 under status 0 falls to the default, so a Reserved status row is Orange
                // while codes 1 and 3 are Lime.
                switch (result_code)
                {
                    case 1: dg.Rows[0].DefaultCellStyle.BackColor = Color.Lime; break;
                    case 3: dg.Rows[0].DefaultCellStyle.BackColor = Color.Lime; break;
                    default: dg.Rows[0].DefaultCellStyle.BackColor = Color.Orange; break;
                }
            }
            else if (status == 1)
            {
                switch (result_code)
                {
                    case 1: dg.Rows[0].DefaultCellStyle.BackColor = Color.Red; break;
                    case 2: dg.Rows[0].DefaultCellStyle.BackColor = Color.Red; break;
                    case 3: dg.Rows[0].DefaultCellStyle.BackColor = Color.Red; break;
                    case 4: dg.Rows[0].DefaultCellStyle.BackColor = Color.Red; break;
                    case 5: dg.Rows[0].DefaultCellStyle.BackColor = Color.Red; break;
                    case 6: dg.Rows[0].DefaultCellStyle.BackColor = Color.Red; break;
                    case 7: dg.Rows[0].DefaultCellStyle.BackColor = Color.Red; break;
                    default: dg.Rows[0].DefaultCellStyle.BackColor = Color.Orange; break;
                }

            }
            else
            {
                dg.Rows[0].DefaultCellStyle.BackColor = Color.Orange;
            }
        }

        /// <summary>
        /// Like StartCDBDataGrid, but later rows are numbered across pages: each page holds
        /// addresses 80 to FF, 128 bytes, and page numbers start at A0. As in the monitor variant,
        /// status 0 code 2 is described as Reserved and coloured Orange.
        /// </summary>
        public void StartCDBDataGridEPL(int rawNumber,
            byte[] rx, List<string> name, List<string> description)
        {
            // pageIndicator counts the pages already filled and address is the next address to
            // write; both are locals, so numbering restarts at A0/80 on every call.
            uint pageIndicator = 0x00;
            uint address = 0x80;
            byte status = (byte)(rx[0] >> 6);
            byte result_code = (byte)(rx[0] & 0x3F);
            dg.Columns.Clear(); dg.DataSource = null;
            CDB_dt.Columns.Clear();
            CDB_dt.Rows.Clear();
            CDB_dt.Columns.Add(Name);
            CDB_dt.Columns.Add(Page);
            CDB_dt.Columns.Add(Address);
            CDB_dt.Columns.Add(Value);
            CDB_dt.Columns.Add(Description);

            dg.RowCount = rawNumber;
            dg.ColumnCount = 5;
            for (int i = 0; i < dg.RowCount; i++)
            {
                CDB_dt.Rows.Add();
            }

            CDB_dt.Rows[0][0] = "CDB Status";
            CDB_dt.Rows[1][0] = "CDB Complete Flag";
            CDB_dt.Rows[0][1] = 0x00.ToString("X2");
            CDB_dt.Rows[1][1] = 0x00.ToString("X2");
            CDB_dt.Rows[0][2] = 0x25.ToString("X2");
            CDB_dt.Rows[1][2] = 0x08.ToString("X2");
            CDB_dt.Rows[0][3] = rx[0].ToString("X2");
            CDB_dt.Rows[1][3] = rx[1].ToString("X2");
            CDB_dt.Rows[1][4] = "CDB Complete Flag Assertion";

            if ((status == 2) || (status == 3))
            {
                switch (result_code)
                {
                    case 1: CDB_dt.Rows[0][4] = "Command is captured but not processed"; break;
                    case 2: CDB_dt.Rows[0][4] = "Command checking is in progress"; break;
                    case 3: CDB_dt.Rows[0][4] = "Command execution is in progress"; break;
                    default: CDB_dt.Rows[0][4] = ""; break;
                }
            }
            else if (status == 0)
            {
                switch (result_code)
                {
                    case 1: CDB_dt.Rows[0][4] = "Command completed successfully"; break;
                    case 2: CDB_dt.Rows[0][4] = "Reserved"; break;
                    case 3: CDB_dt.Rows[0][4] = "Previous CMD was ABORTED by CMD Abort"; break;
                    default: CDB_dt.Rows[0][4] = ""; break;
                }
            }
            else if (status == 1)
            {
                switch (result_code)
                {
                    case 1: CDB_dt.Rows[0][4] = "Command ID unknown"; break;
                    case 2: CDB_dt.Rows[0][4] = "Parameter range error or parameter not supported"; break;
                    case 3: CDB_dt.Rows[0][4] = "Previous CMD was not properly ABORTED (by CMD Abort)"; break;
                    case 4: CDB_dt.Rows[0][4] = "Command checking time out"; break;
                    case 5: CDB_dt.Rows[0][4] = "CdbChkCode Error"; break;
                    case 6: CDB_dt.Rows[0][4] = "Password related error"; break;
                    case 7: CDB_dt.Rows[0][4] = "Command not compatible with operating status"; break;
                    default: CDB_dt.Rows[0][4] = ""; break;
                }
            }
            else
            {
                CDB_dt.Rows[0][4] = "";
            }

            if (name != null)
            {
                // Trace: row 2 gets A0/80 and row 129 gets A0/FF, after which the address passes
                // FF, is reset to 80 and the page advances, so row 130 gets A1/80 and row 258 gets
                // A2/80.
                address = 0x80;
                for (int i = 2; i < rawNumber; i++)
                {
                    CDB_dt.Rows[i][0] = name[i - 2];
                    CDB_dt.Rows[i][1] = (0xA0 + pageIndicator).ToString("X2");
                    CDB_dt.Rows[i][2] = address.ToString("X2"); 
                    CDB_dt.Rows[i][3] = rx[i].ToString("X2");
                    address++;
                    if (address > 0xFF)
                    {
                        address = 0x80;
                        pageIndicator++;
                    }
                }
            }

            // As in the other variants, descriptions are applied whether or not names were given.
            if (description != null)
            {
                for (int i = 2; i < rawNumber; i++)
                {
                    CDB_dt.Rows[i][4] = description[i - 2];
                }
            }

            // Populate the dataGridView
            dg.Columns.Clear();
            dg.Rows.Clear();
            dg.DataSource = CDB_dt.Copy();
            wfh_DataGridView.Child = dg;

            // Edit the table's look
            dg.Columns[0].Width = 200;
            dg.Columns[2].Width = 150;
            dg.Columns[4].Width = 300;

            if ((status == 2) || (status == 3))
            {
                switch (result_code)
                {
                    case 1: dg.Rows[0].DefaultCellStyle.BackColor = Color.Orange; break;
                    case 2: dg.Rows[0].DefaultCellStyle.BackColor = Color.Orange; break;
                    case 3: dg.Rows[0].DefaultCellStyle.BackColor = Color.Orange; break;
                    default: dg.Rows[0].DefaultCellStyle.BackColor = Color.Orange; break;
                }
            }
            else if (status == 0)
            {
                switch (result_code)
                {
                    case 1: dg.Rows[0].DefaultCellStyle.BackColor = Color.Lime; break;
                    case 3: dg.Rows[0].DefaultCellStyle.BackColor = Color.Lime; break;
                    default: dg.Rows[0].DefaultCellStyle.BackColor = Color.Orange; break;
                }
            }
            else if (status == 1)
            {
                switch (result_code)
                {
                    case 1: dg.Rows[0].DefaultCellStyle.BackColor = Color.Red; break;
                    case 2: dg.Rows[0].DefaultCellStyle.BackColor = Color.Red; break;
                    case 3: dg.Rows[0].DefaultCellStyle.BackColor = Color.Red; break;
                    case 4: dg.Rows[0].DefaultCellStyle.BackColor = Color.Red; break;
                    case 5: dg.Rows[0].DefaultCellStyle.BackColor = Color.Red; break;
                    case 6: dg.Rows[0].DefaultCellStyle.BackColor = Color.Red; break;
                    case 7: dg.Rows[0].DefaultCellStyle.BackColor = Color.Red; break;
                    default: dg.Rows[0].DefaultCellStyle.BackColor = Color.Orange; break;
                }

            }
            else
            {
                dg.Rows[0].DefaultCellStyle.BackColor = Color.Orange;
            }
        }

        /// <summary>
        /// Combines the two variants: names come from the keys of the pairs, as in
        /// StartCDBDataGridMonitor, and addresses use the paged numbering of StartCDBDataGridEPL,
        /// so row 2 is A0/80 and row 130 is A1/80.
        /// </summary>
        public void StartCDBDataGridMonitorEPL(int rawNumber,
            byte[] rx, List<KeyValuePair<string, int>> name, List<string> description)
        {
            uint pageIndicator = 0x00;
            uint address = 0x80;
            byte status = (byte)(rx[0] >> 6);
            byte result_code = (byte)(rx[0] & 0x3F);
            dg.Columns.Clear(); dg.DataSource = null;
            CDB_dt.Columns.Clear();
            CDB_dt.Rows.Clear();
            CDB_dt.Columns.Add(Name);
            CDB_dt.Columns.Add(Page);
            CDB_dt.Columns.Add(Address);
            CDB_dt.Columns.Add(Value);
            CDB_dt.Columns.Add(Description);

            dg.RowCount = rawNumber;
            dg.ColumnCount = 5;
            for (int i = 0; i < dg.RowCount; i++)
            {
                CDB_dt.Rows.Add();
            }

            CDB_dt.Rows[0][0] = "CDB Status";
            CDB_dt.Rows[1][0] = "CDB Complete Flag";
            CDB_dt.Rows[0][1] = 0x00.ToString("X2");
            CDB_dt.Rows[1][1] = 0x00.ToString("X2");
            CDB_dt.Rows[0][2] = 0x25.ToString("X2");
            CDB_dt.Rows[1][2] = 0x08.ToString("X2");
            CDB_dt.Rows[0][3] = rx[0].ToString("X2");
            CDB_dt.Rows[1][3] = rx[1].ToString("X2");
            CDB_dt.Rows[1][4] = "CDB Complete Flag Assertion";

            if ((status == 2) || (status == 3))
            {
                switch (result_code)
                {
                    case 1: CDB_dt.Rows[0][4] = "Command is captured but not processed"; break;
                    case 2: CDB_dt.Rows[0][4] = "Command checking is in progress"; break;
                    case 3: CDB_dt.Rows[0][4] = "Command execution is in progress"; break;
                    default: CDB_dt.Rows[0][4] = ""; break;
                }
            }
            else if (status == 0)
            {
                switch (result_code)
                {
                    case 1: CDB_dt.Rows[0][4] = "Command completed successfully"; break;
                    case 2: CDB_dt.Rows[0][4] = "Reserved"; break;
                    case 3: CDB_dt.Rows[0][4] = "Previous CMD was ABORTED by CMD Abort"; break;
                    default: CDB_dt.Rows[0][4] = ""; break;
                }
            }
            else if (status == 1)
            {
                switch (result_code)
                {
                    case 1: CDB_dt.Rows[0][4] = "Command ID unknown"; break;
                    case 2: CDB_dt.Rows[0][4] = "Parameter range error or parameter not supported"; break;
                    case 3: CDB_dt.Rows[0][4] = "Previous CMD was not properly ABORTED (by CMD Abort)"; break;
                    case 4: CDB_dt.Rows[0][4] = "Command checking time out"; break;
                    case 5: CDB_dt.Rows[0][4] = "CdbChkCode Error"; break;
                    case 6: CDB_dt.Rows[0][4] = "Password related error"; break;
                    case 7: CDB_dt.Rows[0][4] = "Command not compatible with operating status"; break;
                    default: CDB_dt.Rows[0][4] = ""; break;
                }
            }
            else
            {
                CDB_dt.Rows[0][4] = "";
            }

            if (name != null)
            {
                address = 0x80;
                for (int i = 2; i < rawNumber; i++)
                {
                    // Only Key is written; the pair's int value plays no part in the table.
                    CDB_dt.Rows[i][0] = name[i - 2].Key;
                    CDB_dt.Rows[i][1] = (0xA0 + pageIndicator).ToString("X2");
                    CDB_dt.Rows[i][2] = address.ToString("X2");
                    CDB_dt.Rows[i][3] = rx[i].ToString("X2");
                    address++;
                    if (address > 0xFF)
                    {
                        address = 0x80;
                        pageIndicator++;
                    }
                }
            }

            if (description != null)
            {
                for (int i = 2; i < rawNumber; i++)
                {
                    CDB_dt.Rows[i][4] = description[i - 2];
                }
            }

            // Populate the dataGridView
            dg.Columns.Clear();
            dg.Rows.Clear();
            dg.DataSource = CDB_dt.Copy();
            wfh_DataGridView.Child = dg;

            // Edit the table's look
            dg.Columns[0].Width = 200;
            dg.Columns[2].Width = 150;
            dg.Columns[4].Width = 300;

            if ((status == 2) || (status == 3))
            {
                switch (result_code)
                {
                    case 1: dg.Rows[0].DefaultCellStyle.BackColor = Color.Orange; break;
                    case 2: dg.Rows[0].DefaultCellStyle.BackColor = Color.Orange; break;
                    case 3: dg.Rows[0].DefaultCellStyle.BackColor = Color.Orange; break;
                    default: dg.Rows[0].DefaultCellStyle.BackColor = Color.Orange; break;
                }
            }
            else if (status == 0)
            {
                switch (result_code)
                {
                    case 1: dg.Rows[0].DefaultCellStyle.BackColor = Color.Lime; break;
                    case 3: dg.Rows[0].DefaultCellStyle.BackColor = Color.Lime; break;
                    default: dg.Rows[0].DefaultCellStyle.BackColor = Color.Orange; break;
                }
            }
            else if (status == 1)
            {
                switch (result_code)
                {
                    case 1: dg.Rows[0].DefaultCellStyle.BackColor = Color.Red; break;
                    case 2: dg.Rows[0].DefaultCellStyle.BackColor = Color.Red; break;
                    case 3: dg.Rows[0].DefaultCellStyle.BackColor = Color.Red; break;
                    case 4: dg.Rows[0].DefaultCellStyle.BackColor = Color.Red; break;
                    case 5: dg.Rows[0].DefaultCellStyle.BackColor = Color.Red; break;
                    case 6: dg.Rows[0].DefaultCellStyle.BackColor = Color.Red; break;
                    case 7: dg.Rows[0].DefaultCellStyle.BackColor = Color.Red; break;
                    default: dg.Rows[0].DefaultCellStyle.BackColor = Color.Orange; break;
                }

            }
            else
            {
                dg.Rows[0].DefaultCellStyle.BackColor = Color.Orange;
            }
        }

        /// <summary>
        /// Writes the contents of the data grid to a file
        /// </summary>
        public void Export_Data_Click(object sender, RoutedEventArgs e)
        {

            // Get the file path to create the file            
            SaveFileDialog filepath = new SaveFileDialog
            {
                DefaultExt = ".csv",
                Filter = "(.csv)|*.csv"
            };
            // Cancelling the dialog returns before any file is opened, so nothing is written.
            if (filepath.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // Every ".csv" in the chosen path is removed before one is appended, so report.csv.csv
            // becomes report.csv and a name typed without the extension gains it. FileMode.Create
            // overwrites an existing file of that name.
            fGrid = new FileStream(filepath.FileName.Replace(".csv", "") + ".csv",
                FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
            // ASCII encoding writes any non-ASCII character in a name or description as '?'.
            sGrid = new StreamWriter(fGrid, Encoding.ASCII);
            // The file opens with the current local time in the current culture's default format,
            // then a title line and a header line.
            sGrid.WriteLine(DateTime.Now);
            sGrid.WriteLine("Command data block values");
            sGrid.WriteLine("Name, Page, Address, Value");

            // Print the table
            string st;
            // Rows come from CDB_dt, the table last built by a Start method; if none has run, the
            // table has no rows and only the three opening lines are written. Each row line has
            // five fields, with page, address and value prefixed by 0x, for example: CDB
            // Status,0x00,0x25,0x01,Command completed successfully.
            for (int j = 0; j < CDB_dt.Rows.Count; j++)
            {
                st = CDB_dt.Rows[j][0] + ",0x"
                    + CDB_dt.Rows[j][1] + ",0x"
                    + CDB_dt.Rows[j][2] + ",0x"
                    + CDB_dt.Rows[j][3] + ","
                    + CDB_dt.Rows[j][4];
                // Line breaks and double quotes inside the fields are turned into spaces so each
                // table row stays on one line of the file.
                sGrid.WriteLine(st.Replace('\n', ' ').Replace('\r', ' ').Replace('"', ' ').Replace('"', ' '));

            }
            // Flush and close the stream
            sGrid.Flush();
            // Closing the writer also closes the underlying fGrid stream.
            sGrid.Close();
        }

        /// <summary>
        /// Empty handler for the host's child change, so reassigning the child in the Start methods
        /// triggers nothing here.
        /// </summary>
        private void Wfh_DataGridView_ChildChanged(object sender, ChildChangedEventArgs e)
        {

        }
    }
}
