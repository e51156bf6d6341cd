/*
 * Handles cell edits in the register grids that this WPF window hosts from Windows Forms, and
 * fills in their description column. An edit in msaGrid is copied into msaTable. A valid hex edit
 * in column 1 also refreshes the decimal and character columns and is written to the device
 * through msaManager over I2C, with a page-select write first for rows at or above 128. A per-row
 * ReadOnly checkbox, tracked in RowisChecked, blocks both the copy and the write for that row, and
 * isSequentialWrite suppresses only the device write. The two multi-read/write grids just copy
 * edits into their backing tables, adding a table row when the edit lands on a new grid row.
 * FillMSADescription and FillMSADescription2 write fixed description text into column 4, some of
 * it chosen by App.CMISVERSION.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Shapes;
using DataGridView = System.Windows.Forms.DataGridView;

namespace QUAREDEX
{
    /// <summary>
    /// Lógica de interacción para MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Runs after each committed cell change in msaGrid, including changes made by code, so the
        /// assignments to columns 2 and 3 further down call it again. The order of checks matters.
        /// ReadOnly toggles are handled first, then locked rows are dropped, then column 1 text is
        /// validated. Only after that are the table copy and the optional device write done.
        /// </summary>
        public void msaGrid_CellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // A change to the ReadOnly checkbox column only records the row's lock state. It is
            // never copied into msaTable or written to the device.
            if (msaGrid.Columns[e.ColumnIndex].Name == "ReadOnly")
            {
                // The cell in the "ReadOnly" column is assumed to be a checkbox cell. Any other
                // cell type there would make this cast throw.
                DataGridViewCheckBoxCell temp = (DataGridViewCheckBoxCell)msaGrid.Rows[e.RowIndex].Cells["ReadOnly"];

                // RowisChecked must have an entry for every grid row index. While a row's entry is
                // true, later edits on that row return straight after this branch, so that row's
                // table and device stay unchanged until the box is cleared.
                RowisChecked[e.RowIndex] = (bool)temp.Value;
                return;
            }

            // NOW just checked 
            if (RowisChecked[e.RowIndex] == true)
                return;

            // Receives the parsed value of the hex check below. The value itself is not used
            // afterward, because column 1 is parsed again from msaTable when columns 2 and 3 are
            // filled.
            int hexValue;
            // Only column 1 is validated. HexNumber accepts text such as "4a", "4A" or " 4A " but
            // rejects a "0x" prefix and empty text. Edits in any other column reach msaTable
            // without a check and never trigger a device write.
            if (e.ColumnIndex == 1 && !int.TryParse(Convert.ToString(msaGrid[e.ColumnIndex, e.RowIndex].Value), NumberStyles.HexNumber, null, out hexValue))
            {
                // Invalid hex leaves the grid cell showing the typed text while msaTable and the
                // device keep their previous value.
                return;
            }
            // The grid cell text is mirrored into the same row and column of msaTable before any
            // device write. A null cell value in column 1 is ignored above, before anything is
            // copied or written.
            msaTable.Rows[e.RowIndex][e.ColumnIndex] = Convert.ToString(msaGrid[e.ColumnIndex, e.RowIndex].Value);

            // Only hex edits in column 1 go on to the derived columns and the device. The
            // re-entrant calls raised for columns 2 and 3 stop after their table copy.
            if (e.ColumnIndex == 1)
            {
                // Column 1 holds the hex text. Column 2 is refreshed with its decimal value and
                // column 3 with its character, so "4A" shows 74 and 'J'. Text that is not hex
                // is ignored above, before anything is copied or written. Setting these cells
                // raises this handler again for columns 2 and 3, which then only copies them into
                // msaTable.
                msaGrid[2, e.RowIndex].Value = int.Parse(msaTable.Rows[e.RowIndex][e.ColumnIndex].ToString(), NumberStyles.HexNumber);
                // Convert.ToChar takes the parsed number as a UTF-16 code, so a byte value such as
                // 0x41 shows as 'A' in column 3.
                msaGrid[3, e.RowIndex].Value = Convert.ToChar(int.Parse(msaTable.Rows[e.RowIndex][e.ColumnIndex].ToString(), NumberStyles.HexNumber));



                // When isSequentialWrite is set, the grid and msaTable are still updated but
                // nothing is sent to the device. This lets code fill many rows without one I2C
                // write per cell.
                if (!isSequentialWrite)
                {
                    // The register writes are placed between PauseMonitor and ResumeMonitor, so
                    // they are not interleaved with whatever that monitor does while it runs.
                    PauseMonitor();
                    // rowindex is the grid row, treated as a flat register index. Rows 0 to 127
                    // are the lower block, and each further run of 128 rows is one page of the
                    // upper block.
                    int rowindex = 0;
                    rowindex = e.RowIndex;
                    // Rows in the lower 128 need no page selection. Higher rows first select their
                    // page through register 0x7F.
                    if (rowindex >= 128)
                    {
                        if (rowindex != 0)
                        {
                            // The page number is rowindex / 128 - 1. Rows 128 to 255 select page 0
                            // and rows 256 to 383 select page 1. For example, row 300 gives 300 /
                            // 128 = 2 and then 2 - 1 = 1, so byte 1 goes to 0x7F.
                            msaManager.I2CWrite(0x7F, (byte)((rowindex / 128) - 1));
                            // Waits 5 ms after the page-select write before the data write to the
                            // paged address.
                            Thread.Sleep(5);
                        }
                    }
                    // Resolving buffer addressing issue
                    msaManager.I2CWrite((rowindex < 128) ? (byte)rowindex : (byte)(rowindex % 128 + 128), (byte)msaManager.StringIntoValue(msaGrid[1, rowindex].Value.ToString()));
                    ResumeMonitor();
                }
            }
        }

        /// <summary>
        /// Keeps msaTableMultiRW in step with edits in msaGridMultiRW by grid row and column index.
        /// Nothing here writes to the device.
        /// </summary>
        public void msaGridMultiRW_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // An edit on the grid's new-row line has a row index equal to the table's row count.
            // One empty table row is appended first so that the index below exists. Edits on
            // existing rows skip this step.
            if (msaTableMultiRW.Rows.Count == e.RowIndex)
            {
                msaTableMultiRW.Rows.Add();
            }
            // The new cell value is stored as text, whatever its type in the grid.
            msaTableMultiRW.Rows[e.RowIndex][e.ColumnIndex] = msaGridMultiRW[e.ColumnIndex, e.RowIndex].Value.ToString();
        }

        /// <summary>
        /// Same mirroring as the handler above, but from msaGridMultiRWAdv into msaTableMultiRWAdv,
        /// including adding a table row for an edit on the grid's new-row line.
        /// </summary>
        public void msaGridMultiRWAdv_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (msaTableMultiRWAdv.Rows.Count == e.RowIndex)
            {
                msaTableMultiRWAdv.Rows.Add();
            }
            msaTableMultiRWAdv.Rows[e.RowIndex][e.ColumnIndex] = msaGridMultiRWAdv[e.ColumnIndex, e.RowIndex].Value.ToString();
        }


        /// <summary>
        /// Fills column 4 of msaTable with the description of each of its 640 register rows.
        /// </summary>
        public void FillMSADescription()
        {
            // The description text comes from MSADescriptions.Fill, and msaTable must already hold
            // the rows it writes.
            MSADescriptions.Fill(msaTable);
            // Auto-sizing is set after the descriptions are written so that the column widths can
            // fit the longest text, which is usually the description.
            msaGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
        }

        /// <summary>
        /// Writes fixed description text into column 4 of msaTable2 rows 0 to 255, so the table
        /// must already have at least 256 rows and 5 columns. Every row except row 0 is written on
        /// each call. Rows 104, 132, 133, 153 and 235 get their CMIS 5 text only when
        /// App.CMISVERSION is 5 and "Reserved" otherwise.
        /// </summary>
        public void FillMSADescription2()
        {
            // Row 0's text depends on the CMIS version. The three ifs cover only versions 3, 4 and
            // 5, so for any other value row 0 keeps whatever it held before.
            if (App.CMISVERSION == 3)
            {
                msaTable2.Rows[0][4] = "Data Path Power Control";
            }
            if (App.CMISVERSION == 4)
            {
                msaTable2.Rows[0][4] = "Data Path Initialization Control";
            }
            if (App.CMISVERSION == 5)
            {
                msaTable2.Rows[0][4] = "Data Path Control";
            }
            
            // Rows 1 to 84 hold the Tx and Rx lane controls and the two staged control sets. Set 0
            // runs from row 15 and Set 1 from row 50, with the same layout: apply rows, eight lane
            // application selects, then equalization, CDR and amplitude controls, then reserved
            // rows.
            msaTable2.Rows[1][4] = "Tx Input Polarity Flip";
            msaTable2.Rows[2][4] = "Tx Output Disable";
            msaTable2.Rows[3][4] = "Tx Squelch Disable";
            msaTable2.Rows[4][4] = "Tx Force Squelch";
            msaTable2.Rows[5][4] = "Tx Flag Squelch";
            msaTable2.Rows[6][4] = "Tx Input Equalization Adaptation Freeze";
            msaTable2.Rows[7][4] = "Tx Input Equalization Adaptation Store";
            msaTable2.Rows[8][4] = "Tx Input Equalization Adaptation Store";
            msaTable2.Rows[9][4] = "Rx Output Polarity Flip";
            msaTable2.Rows[10][4] = "Rx Output Disable";
            msaTable2.Rows[11][4] = "Rx Squelch Disable";
            msaTable2.Rows[12][4] = "Rx Flag Squelch";
            msaTable2.Rows[13][4] = "Reserved";
            msaTable2.Rows[14][4] = "Reserved";
            msaTable2.Rows[15][4] = "Staged Set 0 Apply Data Init";
            msaTable2.Rows[16][4] = "Staged Set 0 Apply Immediate";
            msaTable2.Rows[17][4] = "Set 0 Application Select Controls Lane1";
            msaTable2.Rows[18][4] = "Set 0 Application Select Controls Lane2";
            msaTable2.Rows[19][4] = "Set 0 Application Select Controls Lane3";
            msaTable2.Rows[20][4] = "Set 0 Application Select Controls Lane4";
            msaTable2.Rows[21][4] = "Set 0 Application Select Controls Lane5";
            msaTable2.Rows[22][4] = "Set 0 Application Select Controls Lane6";
            msaTable2.Rows[23][4] = "Set 0 Application Select Controls Lane7";
            msaTable2.Rows[24][4] = "Set 0 Application Select Controls Lane8";
            msaTable2.Rows[25][4] = "Staged Set 0 Tx Adaptive Input Equalization Enable";
            msaTable2.Rows[26][4] = "Staged Set 0 Tx Adaptive Input Equalization Recall";
            msaTable2.Rows[27][4] = "Staged Set 0 Tx Adaptive Input Equalization Recall";
            msaTable2.Rows[28][4] = "Staged Set 0 Tx Input Equalization Control";
            msaTable2.Rows[29][4] = "Staged Set 0 Tx Input Equalization Control";
            msaTable2.Rows[30][4] = "Staged Set 0 Tx Input Equalization Control";
            msaTable2.Rows[31][4] = "Staged Set 0 Tx Input Equalization Control";
            msaTable2.Rows[32][4] = "Staged Set 0 Tx CDR Bypass Control";
            msaTable2.Rows[33][4] = "Staged Set 0 Rx CDR Bypass Control";
            msaTable2.Rows[34][4] = "Staged Set 0 Rx Output Equalization Pre-Tap";
            msaTable2.Rows[35][4] = "Staged Set 0 Rx Output Equalization Pre-Tap";
            msaTable2.Rows[36][4] = "Staged Set 0 Rx Output Equalization Pre-Tap";
            msaTable2.Rows[37][4] = "Staged Set 0 Rx Output Equalization Pre-Tap";
            msaTable2.Rows[38][4] = "Staged Set 0 Rx Output Equalization Post-Tap";
            msaTable2.Rows[39][4] = "Staged Set 0 Rx Output Equalization Post-Tap";
            msaTable2.Rows[40][4] = "Staged Set 0 Rx Output Equalization Post-Tap";
            msaTable2.Rows[41][4] = "Staged Set 0 Rx Output Equalization Post-Tap";
            msaTable2.Rows[42][4] = "Staged Set 0 Rx Output Amplitude Control";
            msaTable2.Rows[43][4] = "Staged Set 0 Rx Output Amplitude Control";
            msaTable2.Rows[44][4] = "Staged Set 0 Rx Output Amplitude Control";
            msaTable2.Rows[45][4] = "Staged Set 0 Rx Output Amplitude Control";
            msaTable2.Rows[46][4] = "Reserved";
            msaTable2.Rows[47][4] = "Reserved";
            msaTable2.Rows[48][4] = "Reserved";
            msaTable2.Rows[49][4] = "Reserved";
            msaTable2.Rows[50][4] = "Staged Set 1 Apply Data Init";
            msaTable2.Rows[51][4] = "Staged Set 1 Apply Immediate";
            msaTable2.Rows[52][4] = "Set 1 Application Select Controls Lane1";
            msaTable2.Rows[53][4] = "Set 1 Application Select Controls Lane2";
            msaTable2.Rows[54][4] = "Set 1 Application Select Controls Lane3";
            msaTable2.Rows[55][4] = "Set 1 Application Select Controls Lane4";
            msaTable2.Rows[56][4] = "Set 1 Application Select Controls Lane5";
            msaTable2.Rows[57][4] = "Set 1 Application Select Controls Lane6";
            msaTable2.Rows[58][4] = "Set 1 Application Select Controls Lane7";
            msaTable2.Rows[59][4] = "Set 1 Application Select Controls Lane8";
            msaTable2.Rows[60][4] = "Staged Set 1 Tx Adaptive Input Equalization Enable";
            msaTable2.Rows[61][4] = "Staged Set 1 Tx Adaptive Input Equalization Recall";
            msaTable2.Rows[62][4] = "Staged Set 1 Tx Adaptive Input Equalization Recall";
            msaTable2.Rows[63][4] = "Staged Set 1 Tx Input Equalization Control";
            msaTable2.Rows[64][4] = "Staged Set 1 Tx Input Equalization Control";
            msaTable2.Rows[65][4] = "Staged Set 1 Tx Input Equalization Control";
            msaTable2.Rows[66][4] = "Staged Set 1 Tx Input Equalization Control";
            msaTable2.Rows[67][4] = "Staged Set 1 Tx CDR Bypass Control";
            msaTable2.Rows[68][4] = "Staged Set 1 Rx CDR Bypass Control";
            msaTable2.Rows[69][4] = "Staged Set 1 Rx Output Equalization Pre-Tap";
            msaTable2.Rows[70][4] = "Staged Set 1 Rx Output Equalization Pre-Tap";
            msaTable2.Rows[71][4] = "Staged Set 1 Rx Output Equalization Pre-Tap";
            msaTable2.Rows[72][4] = "Staged Set 1 Rx Output Equalization Pre-Tap";
            msaTable2.Rows[73][4] = "Staged Set 1 Rx Output Equalization Post-Tap";
            msaTable2.Rows[74][4] = "Staged Set 1 Rx Output Equalization Post-Tap";
            msaTable2.Rows[75][4] = "Staged Set 1 Rx Output Equalization Post-Tap";
            msaTable2.Rows[76][4] = "Staged Set 1 Rx Output Equalization Post-Tap";
            msaTable2.Rows[77][4] = "Staged Set 1 Rx Output Amplitude Control";
            msaTable2.Rows[78][4] = "Staged Set 1 Rx Output Amplitude Control";
            msaTable2.Rows[79][4] = "Staged Set 1 Rx Output Amplitude Control";
            msaTable2.Rows[80][4] = "Staged Set 1 Rx Output Amplitude Control";
            msaTable2.Rows[81][4] = "Reserved";
            msaTable2.Rows[82][4] = "Reserved";
            msaTable2.Rows[83][4] = "Reserved";
            msaTable2.Rows[84][4] = "Reserved";
            // Rows 202 to 205 share one label, which is "Configuration Status" for CMIS 5 and
            // "Configuration Error Code" for any other version.
            msaTable2.Rows[85][4] = "State Change flag mask";
            msaTable2.Rows[86][4] = "Tx Fault flag mask";
            msaTable2.Rows[87][4] = "Tx LOS flag mask";
            // Rows 206 to 234 mirror the staged set layout as "Active Set" entries: eight lane
            // settings, then equalization, CDR and amplitude rows.
            msaTable2.Rows[88][4] = "Tx CDR LOL flag mask";
            msaTable2.Rows[89][4] = "Tx Adaptive Eq Fault flag mask ";
            msaTable2.Rows[90][4] = "Tx Power High alarm flag mask";
            msaTable2.Rows[91][4] = "Tx Power Low alarm flag mask";
            msaTable2.Rows[92][4] = "Tx Power High  Warning flag mask";
            msaTable2.Rows[93][4] = "Tx Power Low  Warning flag mask";
            msaTable2.Rows[94][4] = "Tx Bias High Alarm flag mask";
            msaTable2.Rows[95][4] = "Tx Bias Low Alarm flag mask";
            msaTable2.Rows[96][4] = "Tx Bias High Warning flag mask";
            msaTable2.Rows[97][4] = "Tx Bias Low Warning flag mask";
            msaTable2.Rows[98][4] = "Rx LOS flag mask";
            msaTable2.Rows[99][4] = "Rx CDR LOL flag mask";
            msaTable2.Rows[100][4] = "Rx Power High alarm flag mask";
            msaTable2.Rows[101][4] = "Rx Power Low alarm flag mask";
            msaTable2.Rows[102][4] = "Rx Power High  Warning flag mask";
            msaTable2.Rows[103][4] = "Rx Power Low  Warning flag mask";
            msaTable2.Rows[104][4] = (App.CMISVERSION==5?"RX output status changed mask":"Reserved");
            msaTable2.Rows[105][4] = "Reserved";
            msaTable2.Rows[106][4] = "Reserved";
            msaTable2.Rows[107][4] = "Reserved";
            msaTable2.Rows[108][4] = "Reserved";
            msaTable2.Rows[109][4] = "Reserved";
            msaTable2.Rows[110][4] = "Reserved";
            msaTable2.Rows[111][4] = "Reserved";
            msaTable2.Rows[112][4] = "Custom";
            msaTable2.Rows[113][4] = "Custom";
            msaTable2.Rows[114][4] = "Custom";
            msaTable2.Rows[115][4] = "Custom";
            msaTable2.Rows[116][4] = "Custom";
            msaTable2.Rows[117][4] = "Custom";
            msaTable2.Rows[118][4] = "Custom";
            msaTable2.Rows[119][4] = "Custom";
            msaTable2.Rows[120][4] = "Custom";
            msaTable2.Rows[121][4] = "Custom";
            // Rows 240 to 255 label the Tx and then Rx media lane mappings for lanes 1 to 8, in
            // order.
            msaTable2.Rows[122][4] = "Custom";
            msaTable2.Rows[123][4] = "Custom";
            msaTable2.Rows[124][4] = "Custom";
            msaTable2.Rows[125][4] = "Custom";
            msaTable2.Rows[126][4] = "Custom";
            msaTable2.Rows[127][4] = "Custom";
            msaTable2.Rows[128][4] = "Datapath State Encoding";
            msaTable2.Rows[129][4] = "Datapath State Encoding";
            msaTable2.Rows[130][4] = "Datapath State Encoding";
            msaTable2.Rows[131][4] = "Datapath State Encoding";
            msaTable2.Rows[132][4] = (App.CMISVERSION==5?"Rx output status":"Reserved");
            msaTable2.Rows[133][4] = (App.CMISVERSION == 5 ? "Tx output status" : "Reserved");
            msaTable2.Rows[134][4] = "Latched Data Path State Changed flag";
            msaTable2.Rows[135][4] = "Latched Tx Fault flag";
            msaTable2.Rows[136][4] = "Latched Tx LOS flag";
            msaTable2.Rows[137][4] = "Latched Tx CDR LOL flag";
            msaTable2.Rows[138][4] = "Latched Tx Adaptive Input Eq. Fault";
            msaTable2.Rows[139][4] = "Tx output power High Alarm";
            msaTable2.Rows[140][4] = "Tx output power Low Alarm";
            msaTable2.Rows[141][4] = "Tx output power High Warning";
            msaTable2.Rows[142][4] = "Tx output power Low Warning";
            msaTable2.Rows[143][4] = "Tx Bias High Alarm";
            msaTable2.Rows[144][4] = "Tx Bias Low Alarm";
            msaTable2.Rows[145][4] = "Tx Bias High Warning";
            msaTable2.Rows[146][4] = "Tx Bias Low Warning";
            msaTable2.Rows[147][4] = "Latched Rx LOS flag";
            msaTable2.Rows[148][4] = "Latched Rx CDR LOL flag";
            msaTable2.Rows[149][4] = "Rx input power High Alarm";
            msaTable2.Rows[150][4] = "Rx input power Low Alarm";
            msaTable2.Rows[151][4] = "Rx input power High Warning";
            msaTable2.Rows[152][4] = "Rx input power Low Warning";
            msaTable2.Rows[153][4] = (App.CMISVERSION==5?"Latched output status changed flag for Rx":"Reserved");
            msaTable2.Rows[154][4] = "Tx1 Power MSB";
            msaTable2.Rows[155][4] = "Tx1 Power LSB";
            msaTable2.Rows[156][4] = "Tx2 Power MSB";
            msaTable2.Rows[157][4] = "Tx2 Power LSB";
            msaTable2.Rows[158][4] = "Tx3 Power MSB";
            msaTable2.Rows[159][4] = "Tx3 Power LSB";
            msaTable2.Rows[160][4] = "Tx4 Power MSB";
            msaTable2.Rows[161][4] = "Tx4 Power LSB";
            msaTable2.Rows[162][4] = "Tx5 Power MSB";
            msaTable2.Rows[163][4] = "Tx5 Power LSB";
            msaTable2.Rows[164][4] = "Tx6 Power MSB";
            msaTable2.Rows[165][4] = "Tx6 Power LSB";
            msaTable2.Rows[166][4] = "Tx7 Power MSB";
            msaTable2.Rows[167][4] = "Tx7 Power LSB";
            msaTable2.Rows[168][4] = "Tx8 Power MSB";
            msaTable2.Rows[169][4] = "Tx8 Power LSB";
            msaTable2.Rows[170][4] = "Tx1 Bias MSB";
            msaTable2.Rows[171][4] = "Tx1 Bias LSB";
            msaTable2.Rows[172][4] = "Tx2 Bias MSB";
            msaTable2.Rows[173][4] = "Tx2 Bias LSB";
            msaTable2.Rows[174][4] = "Tx3 Bias MSB";
            msaTable2.Rows[175][4] = "Tx3 Bias LSB";
            msaTable2.Rows[176][4] = "Tx4 Bias MSB";
            msaTable2.Rows[177][4] = "Tx4 Bias LSB";
            msaTable2.Rows[178][4] = "Tx5 Bias MSB";
            msaTable2.Rows[179][4] = "Tx5 Bias LSB";
            msaTable2.Rows[180][4] = "Tx6 Bias MSB";
            msaTable2.Rows[181][4] = "Tx6 Bias LSB";
            msaTable2.Rows[182][4] = "Tx7 Bias MSB";
            msaTable2.Rows[183][4] = "Tx7 Bias LSB";
            msaTable2.Rows[184][4] = "Tx8 Bias MSB";
            msaTable2.Rows[185][4] = "Tx8 Bias LSB";
            msaTable2.Rows[186][4] = "Rx1 Power MSB";
            msaTable2.Rows[187][4] = "Rx1 Power LSB";
            msaTable2.Rows[188][4] = "Rx2 Power MSB";
            msaTable2.Rows[189][4] = "Rx2 Power LSB";
            msaTable2.Rows[190][4] = "Rx3 Power MSB";
            msaTable2.Rows[191][4] = "Rx3 Power LSB";
            msaTable2.Rows[192][4] = "Rx4 Power MSB";
            msaTable2.Rows[193][4] = "Rx4 Power LSB";
            msaTable2.Rows[194][4] = "Rx5 Power MSB";
            msaTable2.Rows[195][4] = "Rx5 Power LSB";
            msaTable2.Rows[196][4] = "Rx6 Power MSB";
            msaTable2.Rows[197][4] = "Rx6 Power LSB";
            msaTable2.Rows[198][4] = "Rx7 Power MSB";
            msaTable2.Rows[199][4] = "Rx7 Power LSB";
            msaTable2.Rows[200][4] = "Rx8 Power MSB";
            msaTable2.Rows[201][4] = "Rx8 Power LSB";
            msaTable2.Rows[202][4] = (App.CMISVERSION==5?"Configuration Status":"Configuration Error Code");
            msaTable2.Rows[203][4] = (App.CMISVERSION == 5 ? "Configuration Status" : "Configuration Error Code");
            msaTable2.Rows[204][4] = (App.CMISVERSION == 5 ? "Configuration Status" : "Configuration Error Code");
            msaTable2.Rows[205][4] = (App.CMISVERSION == 5 ? "Configuration Status" : "Configuration Error Code");
            msaTable2.Rows[206][4] = "Active Set Lane 1 settings";
            msaTable2.Rows[207][4] = "Active Set Lane 2 settings";
            msaTable2.Rows[208][4] = "Active Set Lane 3 settings";
            msaTable2.Rows[209][4] = "Active Set Lane 4 settings";
            msaTable2.Rows[210][4] = "Active Set Lane 5 settings";
            msaTable2.Rows[211][4] = "Active Set Lane 6 settings";
            msaTable2.Rows[212][4] = "Active Set Lane 7 settings";
            msaTable2.Rows[213][4] = "Active Set Lane 8 settings";
            msaTable2.Rows[214][4] = "Active Set Tx Adaptive Input Eq Enable";
            msaTable2.Rows[215][4] = "Active Set Tx Adaptive Input Eq Recall";
            msaTable2.Rows[216][4] = "Active Set Tx Adaptive Input Eq Recall";
            msaTable2.Rows[217][4] = "Active Set Tx Input Eq Control";
            msaTable2.Rows[218][4] = "Active Set Tx Input Eq Control";
            msaTable2.Rows[219][4] = "Active Set Tx Input Eq Control";
            msaTable2.Rows[220][4] = "Active Set Tx Input Eq Control";
            msaTable2.Rows[221][4] = "Active Set Tx CDR Control";
            msaTable2.Rows[222][4] = "Active Set Rx CDR Control";
            msaTable2.Rows[223][4] = "Rx output equalization pre-cursor";
            msaTable2.Rows[224][4] = "Rx output equalization pre-cursor";
            msaTable2.Rows[225][4] = "Rx output equalization pre-cursor";
            msaTable2.Rows[226][4] = "Rx output equalization pre-cursor";
            msaTable2.Rows[227][4] = "Rx output equalization post-cursor";
            msaTable2.Rows[228][4] = "Rx output equalization post-cursor";
            msaTable2.Rows[229][4] = "Rx output equalization post-cursor";
            msaTable2.Rows[230][4] = "Rx output equalization post-cursor";
            msaTable2.Rows[231][4] = "Rx output amplitude encoding";
            msaTable2.Rows[232][4] = "Rx output amplitude encoding";
            msaTable2.Rows[233][4] = "Rx output amplitude encoding";
            msaTable2.Rows[234][4] = "Rx output amplitude encoding";
            msaTable2.Rows[235][4] = (App.CMISVERSION == 5 ? "Data path init pending lane" : "Reserved");
            msaTable2.Rows[236][4] = "Reserved";
            msaTable2.Rows[237][4] = "Reserved";
            msaTable2.Rows[238][4] = "Reserved";
            msaTable2.Rows[239][4] = "Reserved";
            msaTable2.Rows[240][4] = "Module TX media lane 1 mapping";
            msaTable2.Rows[241][4] = "Module TX media lane 2 mapping";
            msaTable2.Rows[242][4] = "Module TX media lane 3 mapping";
            msaTable2.Rows[243][4] = "Module TX media lane 4 mapping";
            msaTable2.Rows[244][4] = "Module TX media lane 5 mapping";
            msaTable2.Rows[245][4] = "Module TX media lane 6 mapping";
            msaTable2.Rows[246][4] = "Module TX media lane 7 mapping";
            msaTable2.Rows[247][4] = "Module TX media lane 8 mapping";
            msaTable2.Rows[248][4] = "Module RX media lane 1 mapping";
            msaTable2.Rows[249][4] = "Module RX media lane 2 mapping";
            msaTable2.Rows[250][4] = "Module RX media lane 3 mapping";
            msaTable2.Rows[251][4] = "Module RX media lane 4 mapping";
            msaTable2.Rows[252][4] = "Module RX media lane 5 mapping";
            msaTable2.Rows[253][4] = "Module RX media lane 6 mapping";
            msaTable2.Rows[254][4] = "Module RX media lane 7 mapping";
            msaTable2.Rows[255][4] = "Module RX media lane 8 mapping";
            // Column auto-sizing is set last, after all descriptions are in place, so the widths
            // account for the longest label.
            msaGrid2.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
        }
    }
}
