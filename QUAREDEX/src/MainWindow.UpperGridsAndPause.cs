/*
 * Labels the third register grid for one of two module pages and turns cell edits in the second
 * and third grids into I2C writes. FillMSADescription3 fills the address column (0) and the
 * description column (4) of msaTable3 for the page chosen in cb_page1215, then binds a copy of the
 * table to msaGrid3. When a hex value is typed in column 1, the edit handlers fill in the decimal
 * (column 2) and character (column 3) columns and copy the edit back into the backing table.
 * Unless isSequentialWrite is set, they then call PauseMonitor, write the page number to 0x7F and
 * the byte at its offset, and call ResumeMonitor. The pause and resume methods share requestSleep,
 * threadIsSleep and monitorIsPaused, and PauseMonitor waits with a nested dispatcher loop instead
 * of blocking.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace QUAREDEX
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Expects msaTable3 to have at least 128 rows and 5 columns; otherwise the row indexing
        /// throws. Row i stands for byte 128 + i of the selected page, so the 128 rows cover bytes
        /// 80h–FFh. Both branches rewrite every row's columns 0 and 4 and leave columns 1–3 as they
        /// are.
        /// </summary>
        public void FillMSADescription3()
        {
            // The check is by item, but msaGrid3_CellValueChanged picks the page by SelectedIndex
            // == 0, so cbi_12h must stay the first item or the labels and the writes will
            // disagree. Any other selection, including none, takes the page 15h branch.
            if (cb_page1215.SelectedItem == cbi_12h)
            {
                // Rows are grouped by field: 0–7 (bytes 128–135), 8–23 (136–151), 24–39 (152–167),
                // 40–71 (168–199), 72–87 (200–215), 88–93 reserved, 94–101 (222–229), the single
                // row 102 (230), 103–110, 111–118, and 119–127 reserved. A shift in one group's
                // range moves every row after it.
                msaTable3.Rows[0][4] = "Grid Spacing";
                msaTable3.Rows[1][4] = "Grid Spacing";
                msaTable3.Rows[2][4] = "Grid Spacing";
                msaTable3.Rows[3][4] = "Grid Spacing";
                msaTable3.Rows[4][4] = "Grid Spacing";
                msaTable3.Rows[5][4] = "Grid Spacing";
                msaTable3.Rows[6][4] = "Grid Spacing";
                msaTable3.Rows[7][4] = "Grid Spacing";
                msaTable3.Rows[8][4] = "Channel Offset Numbers";
                msaTable3.Rows[9][4] = "Channel Offset Numbers";
                msaTable3.Rows[10][4] = "Channel Offset Numbers";
                msaTable3.Rows[11][4] = "Channel Offset Numbers";
                msaTable3.Rows[12][4] = "Channel Offset Numbers";
                msaTable3.Rows[13][4] = "Channel Offset Numbers";
                msaTable3.Rows[14][4] = "Channel Offset Numbers";
                msaTable3.Rows[15][4] = "Channel Offset Numbers";
                msaTable3.Rows[16][4] = "Channel Offset Numbers";
                msaTable3.Rows[17][4] = "Channel Offset Numbers";
                msaTable3.Rows[18][4] = "Channel Offset Numbers";
                msaTable3.Rows[19][4] = "Channel Offset Numbers";
                msaTable3.Rows[20][4] = "Channel Offset Numbers";
                msaTable3.Rows[21][4] = "Channel Offset Numbers";
                msaTable3.Rows[22][4] = "Channel Offset Numbers";
                msaTable3.Rows[23][4] = "Channel Offset Numbers";
                msaTable3.Rows[24][4] = "Fine Tuning Offsets";
                msaTable3.Rows[25][4] = "Fine Tuning Offsets";
                msaTable3.Rows[26][4] = "Fine Tuning Offsets";
                msaTable3.Rows[27][4] = "Fine Tuning Offsets";
                msaTable3.Rows[28][4] = "Fine Tuning Offsets";
                msaTable3.Rows[29][4] = "Fine Tuning Offsets";
                msaTable3.Rows[30][4] = "Fine Tuning Offsets";
                msaTable3.Rows[31][4] = "Fine Tuning Offsets";
                msaTable3.Rows[32][4] = "Fine Tuning Offsets";
                msaTable3.Rows[33][4] = "Fine Tuning Offsets";
                msaTable3.Rows[34][4] = "Fine Tuning Offsets";
                msaTable3.Rows[35][4] = "Fine Tuning Offsets";
                msaTable3.Rows[36][4] = "Fine Tuning Offsets";
                msaTable3.Rows[37][4] = "Fine Tuning Offsets";
                msaTable3.Rows[38][4] = "Fine Tuning Offsets";
                msaTable3.Rows[39][4] = "Fine Tuning Offsets";
                msaTable3.Rows[40][4] = "Laser Frequencies";
                msaTable3.Rows[41][4] = "Laser Frequencies";
                msaTable3.Rows[42][4] = "Laser Frequencies";
                msaTable3.Rows[43][4] = "Laser Frequencies";
                msaTable3.Rows[44][4] = "Laser Frequencies";
                msaTable3.Rows[45][4] = "Laser Frequencies";
                msaTable3.Rows[46][4] = "Laser Frequencies";
                msaTable3.Rows[47][4] = "Laser Frequencies";
                msaTable3.Rows[48][4] = "Laser Frequencies";
                msaTable3.Rows[49][4] = "Laser Frequencies";
                msaTable3.Rows[50][4] = "Laser Frequencies";
                msaTable3.Rows[51][4] = "Laser Frequencies";
                msaTable3.Rows[52][4] = "Laser Frequencies";
                msaTable3.Rows[53][4] = "Laser Frequencies";
                msaTable3.Rows[54][4] = "Laser Frequencies";
                msaTable3.Rows[55][4] = "Laser Frequencies";
                msaTable3.Rows[56][4] = "Laser Frequencies";
                msaTable3.Rows[57][4] = "Laser Frequencies";
                msaTable3.Rows[58][4] = "Laser Frequencies";
                msaTable3.Rows[59][4] = "Laser Frequencies";
                msaTable3.Rows[60][4] = "Laser Frequencies";
                msaTable3.Rows[61][4] = "Laser Frequencies";
                msaTable3.Rows[62][4] = "Laser Frequencies";
                msaTable3.Rows[63][4] = "Laser Frequencies";
                msaTable3.Rows[64][4] = "Laser Frequencies";
                msaTable3.Rows[65][4] = "Laser Frequencies";
                msaTable3.Rows[66][4] = "Laser Frequencies";
                msaTable3.Rows[67][4] = "Laser Frequencies";
                msaTable3.Rows[68][4] = "Laser Frequencies";
                msaTable3.Rows[69][4] = "Laser Frequencies";
                msaTable3.Rows[70][4] = "Laser Frequencies";
                msaTable3.Rows[71][4] = "Laser Frequencies";
                msaTable3.Rows[72][4] = "Target Output Power";
                msaTable3.Rows[73][4] = "Target Output Power";
                msaTable3.Rows[74][4] = "Target Output Power";
                msaTable3.Rows[75][4] = "Target Output Power";
                msaTable3.Rows[76][4] = "Target Output Power";
                msaTable3.Rows[77][4] = "Target Output Power";
                msaTable3.Rows[78][4] = "Target Output Power";
                msaTable3.Rows[79][4] = "Target Output Power";
                msaTable3.Rows[80][4] = "Target Output Power";
                msaTable3.Rows[81][4] = "Target Output Power";
                msaTable3.Rows[82][4] = "Target Output Power";
                msaTable3.Rows[83][4] = "Target Output Power";
                msaTable3.Rows[84][4] = "Target Output Power";
                msaTable3.Rows[85][4] = "Target Output Power";
                msaTable3.Rows[86][4] = "Target Output Power";
                msaTable3.Rows[87][4] = "Target Output Power";
                msaTable3.Rows[88][4] = "Reserved";
                msaTable3.Rows[89][4] = "Reserved";
                msaTable3.Rows[90][4] = "Reserved";
                msaTable3.Rows[91][4] = "Reserved";
                msaTable3.Rows[92][4] = "Reserved";
                msaTable3.Rows[93][4] = "Reserved";
                msaTable3.Rows[94][4] = "Status Indicators";
                msaTable3.Rows[95][4] = "Status Indicators";
                msaTable3.Rows[96][4] = "Status Indicators";
                msaTable3.Rows[97][4] = "Status Indicators";
                msaTable3.Rows[98][4] = "Status Indicators";
                msaTable3.Rows[99][4] = "Status Indicators";
                msaTable3.Rows[100][4] = "Status Indicators";
                msaTable3.Rows[101][4] = "Status Indicators";
                msaTable3.Rows[102][4] = "Flag Summary ";
                msaTable3.Rows[103][4] = "Flags";
                msaTable3.Rows[104][4] = "Flags";
                msaTable3.Rows[105][4] = "Flags";
                msaTable3.Rows[106][4] = "Flags";
                msaTable3.Rows[107][4] = "Flags";
                msaTable3.Rows[108][4] = "Flags";
                msaTable3.Rows[109][4] = "Flags";
                msaTable3.Rows[110][4] = "Flags";
                msaTable3.Rows[111][4] = "Masks";
                msaTable3.Rows[112][4] = "Masks";
                msaTable3.Rows[113][4] = "Masks";
                msaTable3.Rows[114][4] = "Masks";
                msaTable3.Rows[115][4] = "Masks";
                msaTable3.Rows[116][4] = "Masks";
                msaTable3.Rows[117][4] = "Masks";
                msaTable3.Rows[118][4] = "Masks";
                msaTable3.Rows[119][4] = "Reserved";
                msaTable3.Rows[120][4] = "Reserved";
                msaTable3.Rows[121][4] = "Reserved";
                msaTable3.Rows[122][4] = "Reserved";
                msaTable3.Rows[123][4] = "Reserved";
                msaTable3.Rows[124][4] = "Reserved";
                msaTable3.Rows[125][4] = "Reserved";
                msaTable3.Rows[126][4] = "Reserved";
                msaTable3.Rows[127][4] = "Reserved";

                // Builds labels such as "Page18(12h) 128(80h)" for i = 0 and "Page18(12h)
                // 255(FFh)" for i = 127. Since i + 128 is always 128–255, X2 always gives exactly
                // two hex digits.
                for (int i = 0; i < 128; i++)
                {
                    msaTable3.Rows[i][0] = "Page18(12h) " + (i + 128) + "(" + (i + 128).ToString("X2") + "h)";
                }
            }
            else
            {
                // On this page, rows 0–95 (bytes 128–223) are all reserved. Each lane's latency
                // then takes two rows: RX lanes 1–8 at rows 96–111 (bytes 224–239) and TX lanes
                // 1–8 at rows 112–127 (bytes 240–255).
                msaTable3.Rows[0][4] = "Reserved";
                msaTable3.Rows[1][4] = "Reserved";
                msaTable3.Rows[2][4] = "Reserved";
                msaTable3.Rows[3][4] = "Reserved";
                msaTable3.Rows[4][4] = "Reserved";
                msaTable3.Rows[5][4] = "Reserved";
                msaTable3.Rows[6][4] = "Reserved";
                msaTable3.Rows[7][4] = "Reserved";
                msaTable3.Rows[8][4] = "Reserved";
                msaTable3.Rows[9][4] = "Reserved";
                msaTable3.Rows[10][4] = "Reserved";
                msaTable3.Rows[11][4] = "Reserved";
                msaTable3.Rows[12][4] = "Reserved";
                msaTable3.Rows[13][4] = "Reserved";
                msaTable3.Rows[14][4] = "Reserved";
                msaTable3.Rows[15][4] = "Reserved";
                msaTable3.Rows[16][4] = "Reserved";
                msaTable3.Rows[17][4] = "Reserved";
                msaTable3.Rows[18][4] = "Reserved";
                msaTable3.Rows[19][4] = "Reserved";
                msaTable3.Rows[20][4] = "Reserved";
                msaTable3.Rows[21][4] = "Reserved";
                msaTable3.Rows[22][4] = "Reserved";
                msaTable3.Rows[23][4] = "Reserved";
                msaTable3.Rows[24][4] = "Reserved";
                msaTable3.Rows[25][4] = "Reserved";
                msaTable3.Rows[26][4] = "Reserved";
                msaTable3.Rows[27][4] = "Reserved";
                msaTable3.Rows[28][4] = "Reserved";
                msaTable3.Rows[29][4] = "Reserved";
                msaTable3.Rows[30][4] = "Reserved";
                msaTable3.Rows[31][4] = "Reserved";
                msaTable3.Rows[32][4] = "Reserved";
                msaTable3.Rows[33][4] = "Reserved";
                msaTable3.Rows[34][4] = "Reserved";
                msaTable3.Rows[35][4] = "Reserved";
                msaTable3.Rows[36][4] = "Reserved";
                msaTable3.Rows[37][4] = "Reserved";
                msaTable3.Rows[38][4] = "Reserved";
                msaTable3.Rows[39][4] = "Reserved";
                msaTable3.Rows[40][4] = "Reserved";
                msaTable3.Rows[41][4] = "Reserved";
                msaTable3.Rows[42][4] = "Reserved";
                msaTable3.Rows[43][4] = "Reserved";
                msaTable3.Rows[44][4] = "Reserved";
                msaTable3.Rows[45][4] = "Reserved";
                msaTable3.Rows[46][4] = "Reserved";
                msaTable3.Rows[47][4] = "Reserved";
                msaTable3.Rows[48][4] = "Reserved";
                msaTable3.Rows[49][4] = "Reserved";
                msaTable3.Rows[50][4] = "Reserved";
                msaTable3.Rows[51][4] = "Reserved";
                msaTable3.Rows[52][4] = "Reserved";
                msaTable3.Rows[53][4] = "Reserved";
                msaTable3.Rows[54][4] = "Reserved";
                msaTable3.Rows[55][4] = "Reserved";
                msaTable3.Rows[56][4] = "Reserved";
                msaTable3.Rows[57][4] = "Reserved";
                msaTable3.Rows[58][4] = "Reserved";
                msaTable3.Rows[59][4] = "Reserved";
                msaTable3.Rows[60][4] = "Reserved";
                msaTable3.Rows[61][4] = "Reserved";
                msaTable3.Rows[62][4] = "Reserved";
                msaTable3.Rows[63][4] = "Reserved";
                msaTable3.Rows[64][4] = "Reserved";
                msaTable3.Rows[65][4] = "Reserved";
                msaTable3.Rows[66][4] = "Reserved";
                msaTable3.Rows[67][4] = "Reserved";
                msaTable3.Rows[68][4] = "Reserved";
                msaTable3.Rows[69][4] = "Reserved";
                msaTable3.Rows[70][4] = "Reserved";
                msaTable3.Rows[71][4] = "Reserved";
                msaTable3.Rows[72][4] = "Reserved";
                msaTable3.Rows[73][4] = "Reserved";
                msaTable3.Rows[74][4] = "Reserved";
                msaTable3.Rows[75][4] = "Reserved";
                msaTable3.Rows[76][4] = "Reserved";
                msaTable3.Rows[77][4] = "Reserved";
                msaTable3.Rows[78][4] = "Reserved";
                msaTable3.Rows[79][4] = "Reserved";
                msaTable3.Rows[80][4] = "Reserved";
                msaTable3.Rows[81][4] = "Reserved";
                msaTable3.Rows[82][4] = "Reserved";
                msaTable3.Rows[83][4] = "Reserved";
                msaTable3.Rows[84][4] = "Reserved";
                msaTable3.Rows[85][4] = "Reserved";
                msaTable3.Rows[86][4] = "Reserved";
                msaTable3.Rows[87][4] = "Reserved";
                msaTable3.Rows[88][4] = "Reserved";
                msaTable3.Rows[89][4] = "Reserved";
                msaTable3.Rows[90][4] = "Reserved";
                msaTable3.Rows[91][4] = "Reserved";
                msaTable3.Rows[92][4] = "Reserved";
                msaTable3.Rows[93][4] = "Reserved";
                msaTable3.Rows[94][4] = "Reserved";
                msaTable3.Rows[95][4] = "Reserved";
                msaTable3.Rows[96][4] = "Data Path RX latency host lane 1";
                msaTable3.Rows[97][4] = "Data Path RX latency host lane 1";
                msaTable3.Rows[98][4] = "Data Path RX latency host lane 2";
                msaTable3.Rows[99][4] = "Data Path RX latency host lane 2";
                msaTable3.Rows[100][4] = "Data Path RX latency host lane 3";
                msaTable3.Rows[101][4] = "Data Path RX latency host lane 3";
                msaTable3.Rows[102][4] = "Data Path RX latency host lane 4";
                msaTable3.Rows[103][4] = "Data Path RX latency host lane 4";
                msaTable3.Rows[104][4] = "Data Path RX latency host lane 5";
                msaTable3.Rows[105][4] = "Data Path RX latency host lane 5";
                msaTable3.Rows[106][4] = "Data Path RX latency host lane 6";
                msaTable3.Rows[107][4] = "Data Path RX latency host lane 6";
                msaTable3.Rows[108][4] = "Data Path RX latency host lane 7";
                msaTable3.Rows[109][4] = "Data Path RX latency host lane 7";
                msaTable3.Rows[110][4] = "Data Path RX latency host lane 8";
                msaTable3.Rows[111][4] = "Data Path RX latency host lane 8";
                msaTable3.Rows[112][4] = "Data Path TX latency host lane 1";
                msaTable3.Rows[113][4] = "Data Path TX latency host lane 1";
                msaTable3.Rows[114][4] = "Data Path TX latency host lane 2";
                msaTable3.Rows[115][4] = "Data Path TX latency host lane 2";
                msaTable3.Rows[116][4] = "Data Path TX latency host lane 3";
                msaTable3.Rows[117][4] = "Data Path TX latency host lane 3";
                msaTable3.Rows[118][4] = "Data Path TX latency host lane 4";
                msaTable3.Rows[119][4] = "Data Path TX latency host lane 4";
                msaTable3.Rows[120][4] = "Data Path TX latency host lane 5";
                msaTable3.Rows[121][4] = "Data Path TX latency host lane 5";
                msaTable3.Rows[122][4] = "Data Path TX latency host lane 6";
                msaTable3.Rows[123][4] = "Data Path TX latency host lane 6";
                msaTable3.Rows[124][4] = "Data Path TX latency host lane 7";
                msaTable3.Rows[125][4] = "Data Path TX latency host lane 7";
                msaTable3.Rows[126][4] = "Data Path TX latency host lane 8";
                msaTable3.Rows[127][4] = "Data Path TX latency host lane 8";

                for (int i = 0; i < 128; i++)
                {
                    // Same label scheme as the other branch, with the page 15h prefix, e.g. row 96
                    // becomes "Page21(15h) 224(E0h)".
                    msaTable3.Rows[i][0] = "Page21(15h) " + (i + 128) + "(" + (i + 128).ToString("X2") + "h)";
                }
            }
            
           


            // The grid is bound to a copy, so edits in msaGrid3 don't reach msaTable3 through
            // binding. msaGrid3_CellValueChanged copies each edited cell back by hand. Calling
            // this method again replaces the grid's rows with a fresh copy of the table.
            msaGrid3.DataSource = msaTable3.Copy();
            // Hands the WinForms grid to the WPF host control so it appears in the window; it is
            // assigned after the data source is set.
            wfh_DataGridView3.Child = msaGrid3;
        }

        /// <summary>
        /// Grid 2 has two halves, page 10h for rows below 128 and page 11h for rows 128 and up.
        /// Columns 0 and 4 are never parsed; only column 1 gets the hex check.
        /// </summary>
        public void msaGrid2_CellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            int hexValue;
            if (e.ColumnIndex == 1 && !int.TryParse(Convert.ToString(msaGrid2[e.ColumnIndex, e.RowIndex].Value), System.Globalization.NumberStyles.HexNumber, null, out hexValue))
            {
                return;
            }
            // Edits to columns 0, 2, 3 and 4 are copied as text with no check, and column 1 is
            // copied only after it parses as hex. A null cell value becomes an empty string here.
            msaTable2.Rows[e.RowIndex][e.ColumnIndex] = Convert.ToString(msaGrid2[e.ColumnIndex, e.RowIndex].Value);
            if (e.ColumnIndex == 1)
            {
                // Column 1 must hold a hex string such as "3F". Empty or non-hex text is ignored
                // above, before anything is copied or written to the module. Setting columns
                // 2 and 3 raises this handler again for those columns, which only copies them into
                // msaTable2 and never writes.
                msaGrid2[2, e.RowIndex].Value = int.Parse(msaTable2.Rows[e.RowIndex][e.ColumnIndex].ToString(), System.Globalization.NumberStyles.HexNumber);
                // The same hex value becomes a character, e.g. "41" parses to 65 and shows as 'A',
                // and "0A" shows as a line-feed character.
                msaGrid2[3, e.RowIndex].Value = Convert.ToChar(int.Parse(msaTable2.Rows[e.RowIndex][e.ColumnIndex].ToString(), System.Globalization.NumberStyles.HexNumber));
                // When isSequentialWrite is true, the grid and table are updated but nothing is
                // written, the monitor isn't paused and there is no delay.
                if (!isSequentialWrite)
                {
                    // PauseMonitor must run before the two I2C calls and ResumeMonitor after them.
                    // PauseMonitor pumps the dispatcher while it waits, so other UI events,
                    // including more cell edits, can run before the writes start.
                    PauseMonitor();
                    int selectedRow2 = 0;
                    selectedRow2 = e.RowIndex;

                    // Both halves land at offsets 80h–FFh. Row 5 writes page 10h at 0x85, and row
                    // 130 writes page 11h at (byte)130 = 0x82, because rows 128 and up are already
                    // past 0x80 and need no offset added.
                    if (selectedRow2 < 128)
                    {
                        // The page number goes to 0x7F first and the data byte second, matching
                        // the page labels (10h/11h) used for this grid.
                        msaManager.I2CWrite(0x7F, 0x10);
                        // The written value is read again from the grid cell's text through
                        // StringIntoValue, not from hexValue or from the decimal column.
                        msaManager.I2CWrite((byte)(selectedRow2 + 0x80), (byte)msaManager.StringIntoValue(msaGrid2[1, selectedRow2].Value.ToString()));
                    }
                    else
                    {
                        msaManager.I2CWrite(0x7F, 0x11);
                        msaManager.I2CWrite((byte)(selectedRow2), (byte)msaManager.StringIntoValue(msaGrid2[1, selectedRow2].Value.ToString()));
                    }

                    // Runs after both writes, even if monitorIsPaused was set; in that case
                    // ResumeMonitor changes nothing.
                    ResumeMonitor();

                    // Blocks the UI thread for 200 ms after each single-cell write. Sequential
                    // writes skip this delay because they skip the whole block.
                    System.Threading.Thread.Sleep(200);
                }
            }
        }

        /// <summary>
        /// Same flow as msaGrid2_CellValueChanged, except that every row maps to 0x80 + row and the
        /// page comes from cb_page1215 rather than from the row number.
        /// </summary>
        public void msaGrid3_CellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            int hexValue;
            if (e.ColumnIndex == 1 && !int.TryParse(Convert.ToString(msaGrid3[e.ColumnIndex, e.RowIndex].Value), System.Globalization.NumberStyles.HexNumber, null, out hexValue))
            {
                return;
            }
            // Keeps msaTable3 in step with the grid, because the grid is bound to a copy made in
            // FillMSADescription3 and not to msaTable3 itself.
            msaTable3.Rows[e.RowIndex][e.ColumnIndex] = Convert.ToString(msaGrid3[e.ColumnIndex, e.RowIndex].Value);
            if (e.ColumnIndex == 1)
            {
                msaGrid3[2, e.RowIndex].Value = int.Parse(msaTable3.Rows[e.RowIndex][e.ColumnIndex].ToString(), System.Globalization.NumberStyles.HexNumber);
                msaGrid3[3, e.RowIndex].Value = Convert.ToChar(int.Parse(msaTable3.Rows[e.RowIndex][e.ColumnIndex].ToString(), System.Globalization.NumberStyles.HexNumber));
                if (!isSequentialWrite)
                {
                    PauseMonitor();
                    int selectedRow = 0;
                    selectedRow = e.RowIndex;

                    // Index 0 writes page 12h, and any other index, including -1 when nothing is
                    // selected, writes page 15h. This must match the cbi_12h check in
                    // FillMSADescription3.
                    if (cb_page1215.SelectedIndex == 0)
                    {
                        // Row 0 of page 12h goes to 0x80 and row 127 to 0xFF. The same offsets are
                        // used for page 15h below, so only the value written to 0x7F differs.
                        msaManager.I2CWrite(0x7F, 0x12);
                        msaManager.I2CWrite((byte)(selectedRow + 0x80), (byte)msaManager.StringIntoValue(msaGrid3[1, selectedRow].Value.ToString()));
                    }
                    else
                    {
                        msaManager.I2CWrite(0x7F, 0x15);
                        msaManager.I2CWrite((byte)(selectedRow + 0x80), (byte)msaManager.StringIntoValue(msaGrid3[1, selectedRow].Value.ToString()));
                    }

                    ResumeMonitor();

                    // Same 200 ms UI-thread delay as in the grid 2 handler, applied once per
                    // written cell.
                    System.Threading.Thread.Sleep(200);
                }
            }
        }
      
        /// <summary>
        /// Does nothing when monitorIsPaused is set, so it neither sets requestSleep nor waits.
        /// Otherwise it raises requestSleep and loops until threadIsSleep turns true; if that flag
        /// never turns true, the loop never exits.
        /// </summary>
        private void PauseMonitor()
        {
              if (!monitorIsPaused)
            {
                requestSleep = true;
                while (!threadIsSleep)
                {
                    // Pumps queued dispatcher work on each pass so the window stays responsive
                    // during the wait. Event handlers can run again here before this method
                    // returns.
                    DoEvents();
                }
            }
        }

        /// <summary>
        /// Clears both flags only when monitorIsPaused is false. Clearing threadIsSleep makes the
        /// next PauseMonitor wait for a fresh true rather than return at once on a stale one. When
        /// monitorIsPaused is set, the flags are left alone so the monitor stays stopped.
        /// </summary>
        public void ResumeMonitor()
        {
            if (!monitorIsPaused)
            {
                requestSleep = false;
                threadIsSleep = false;
            }
        }

        /// <summary>
        /// Clears both flags no matter what monitorIsPaused holds, unlike ResumeMonitor. It does
        /// not clear monitorIsPaused itself.
        /// </summary>
        public void ResumeMonitorManual()
        {
            requestSleep = false;
            threadIsSleep = false;
        }

        /// <summary>
        /// Runs a nested message loop until the callback queued here runs. Work already queued at
        /// Normal or higher priority is processed first, then the callback ends the loop. It uses
        /// the dispatcher of the calling thread, which is the UI thread when called from the grid
        /// handlers.
        /// </summary>
        private void DoEvents()
        {
            var frame = new System.Windows.Threading.DispatcherFrame();
            System.Windows.Threading.Dispatcher.CurrentDispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal,
                new System.Threading.SendOrPostCallback(delegate (object arg)
                {
                    var f = arg as System.Windows.Threading.DispatcherFrame;
                    // Setting Continue to false ends the PushFrame below once this callback has
                    // run.
                    f.Continue = false;
                }), frame);
            // Returns only after the queued callback has cleared Continue.
            System.Windows.Threading.Dispatcher.PushFrame(frame);
        }

    }  
}
