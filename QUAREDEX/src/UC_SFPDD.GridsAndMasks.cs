/*
 * Binds the SFPDD control's register grids and interrupt-mask controls to module registers over
 * I2C. Each grid edit is copied into the grid's backing DataTable. A hex edit in column 1 also
 * recomputes the decimal and character columns and, unless a sequential write is in progress,
 * selects a page through register 0x7F and writes the byte. Each mask check box sets or clears one
 * bit in registers 0x35-0x3D, and the refresh button reads those registers back into the boxes
 * using the same register and bit for each box. The I2C reads and writes sit between
 * monitorControl(true) and monitorControl(false), while text box and LED updates go through the
 * Dispatcher using shared parameter arrays.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Threading;
using System.Runtime.CompilerServices;

/// <summary>
/// Everything which is customized for each MSA will go here in this user control
/// * Breakout data ( Memory allocation)
/// * CheckBoxes
/// * HookUp : Host board to SFPDD 
/// * GUI change for every Apps Button, Each MSA may have different Apps button Layout
/// * Read / Write values in the right format as per MSA needs ( SFPDD right Byte write - These all functions )
/// * contains both normal common functions and specific functions
/// </summary>
namespace QUAREDEX
{
    /// <summary>
    /// Interaction logic for UC_SFPDD.xaml
    /// </summary>
    public partial class UC_SFPDD : UserControl
    {
        /// <summary>
        /// Fills column 4 of msaTable with the description of each of its 640 register rows.
        /// </summary>
        public void FillMSADescription()
        {
            // The main grid gets its descriptions from MSADescriptions in one call, while
            // FillMSADescription2 writes its labels inline, one row at a time.
            MSADescriptions.Fill(msaTable);
            // Auto-sizing is switched on after the text is in place, so every column, the
            // description column included, is measured against its longest cell, headers included.
            msaGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
        }

        /// <summary>
        /// Writes a label into column 4 of rows 0-255 of msaTable2, so the table must already hold
        /// at least 256 rows or the first missing row throws. In msaGrid2_CellValueChanged rows
        /// 0-127 map to bytes 128-255 of page 0x10 and rows 128-255 map to bytes 128-255 of page
        /// 0x11, so each label names the byte its row writes. Consecutive rows with the same label,
        /// such as rows 28-31, are separate bytes that share one name.
        /// </summary>
        public void FillMSADescription2()
        {
            // Rows 0-127 belong to page 0x10: row 0 is written to byte 128 of that page and row 40
            // to byte 168.
            msaTable2.Rows[0][4] = "Data Path Initialization Control";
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
            // Rows 15-49 are repeated as rows 50-84 with Set 1 in place of Set 0, a fixed offset
            // of 35 rows, so row 25 and row 60 describe the same field in the two staged sets.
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
            // Rows 85-103 hold the flag mask labels; row 85 maps to byte 213 of page 0x10 (85 +
            // 128).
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
            // Rows 112-127 are all labelled Custom; row 127 is the last row of page 0x10 and maps
            // to byte 255.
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
            msaTable2.Rows[85][4] = "State Change flag mask";
            msaTable2.Rows[86][4] = "Tx Fault flag mask";
            msaTable2.Rows[87][4] = "Tx LOS flag mask";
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
            msaTable2.Rows[104][4] = "Reserved";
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
            msaTable2.Rows[122][4] = "Custom";
            msaTable2.Rows[123][4] = "Custom";
            msaTable2.Rows[124][4] = "Custom";
            msaTable2.Rows[125][4] = "Custom";
            msaTable2.Rows[126][4] = "Custom";
            msaTable2.Rows[127][4] = "Custom";
            // From row 128 on the labels belong to page 0x11, where the row number is also the
            // byte address: row 128 is written to byte 128 and row 255 to byte 255.
            msaTable2.Rows[128][4] = "Datapath State Encoding";
            msaTable2.Rows[129][4] = "Datapath State Encoding";
            msaTable2.Rows[130][4] = "Datapath State Encoding";
            msaTable2.Rows[131][4] = "Datapath State Encoding";
            msaTable2.Rows[132][4] = "Reserved";
            msaTable2.Rows[133][4] = "Reserved";
            // Rows 134-152 list the latched flags in the same order as the mask labels of rows
            // 85-103, a fixed offset of 49 rows, so row 86 (Tx Fault mask) pairs with row 135
            // (latched Tx Fault).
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
            msaTable2.Rows[153][4] = "Reserved";
            // Rows 154-201 are 48 monitor bytes, two per lane for eight lanes each of Tx power, Tx
            // bias and Rx power, with the MSB row always before the LSB row.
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
            // Rows 206-213 give one row per lane for the active set, eight in all, in the same
            // lane order as the staged rows 17-24 and 52-59.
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
            // Rows 240-255 are 16 lane-mapping rows, Tx lanes 1-8 followed by Rx lanes 1-8; row
            // 255 is the last row this method writes.
            msaTable2.Rows[200][4] = "Rx8 Power MSB";
            msaTable2.Rows[201][4] = "Rx8 Power LSB";
            msaTable2.Rows[202][4] = "Configuration Error Code";
            msaTable2.Rows[203][4] = "Configuration Error Code";
            msaTable2.Rows[204][4] = "Configuration Error Code";
            msaTable2.Rows[205][4] = "Configuration Error Code";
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
            msaTable2.Rows[235][4] = "Reserved";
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
            // Set after the last label so the second grid's column widths are measured with the
            // new description text, as in FillMSADescription.
            msaGrid2.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
        }

        /// <summary>
        /// Helps to set the value(text type) into the TextBox
        /// TextBox contains the formatted values to be set - directly in the TextBox
        /// ( formatting should be done before itself, so that this function intends only the GUI
        /// integration purposs - to rightly provide the values to the contorls
        /// </summary>
        /// <param name="objects"></param>
        private void SetTextBoxt(System.Object[] objects)
        {
            ((TextBox)objects[0]).Text = (String)objects[1];
        }

        /// <summary>
        /// To make sure that only UThread calling the GUI's text box, others are by pass / delegated to the main thread(GUI control)
        /// </summary>
        /// <param name="tx"></param>
        /// <param name="text"></param>
        private void SetTextBoxt(TextBox tx, String text)
        {
            // parameters is a field shared by every call, not a local array; slot 0 holds the
            // target box and slot 1 the text.
            parameters[0] = tx;
            parameters[1] = text;
            // Dispatcher.Invoke runs UpdateTextBox on the control's own thread and returns only
            // after it has finished, so the shared array has been read before this method returns.
            // The array is passed as a single Object so the delegate receives it whole.
            this.Dispatcher.Invoke(DispatcherPriority.Normal, UpdateTextBox, (Object)parameters);
        }

        /// <summary>
        ///  Similar to the "SetTextBoxt" but for Flag Asserted LED, normal Read only, status check only
        ///  1. valid flag - Ellipse Off
        ///  2. invalid flag - Disabled
        /// </summary>
        /// <param name="objects"></param>
        public void FlagAssertedLed(object[] objects)
        {
            // objects[0] must be an Ellipse and objects[1] a boxed bool; any other types throw an
            // InvalidCastException at these casts.
            Ellipse e = (Ellipse)objects[0];
            // True shows the Ellipse_Off brush and false the Ellipse_Disabled brush, so this
            // method only switches an LED between those two looks.
            if ((bool)objects[1])
                e.Fill = (System.Windows.Media.Brush)Ellipse_Off;
            else
                e.Fill = (System.Windows.Media.Brush)Ellipse_Disabled;
        }

        /// <summary>
        /// This helps to call the updation of LED on the GUI thread
        /// </summary>
        /// <param name="ellipse"></param>
        /// <param name="status"></param>
        public void FlagAsserted(ref Ellipse ellipse, bool status)
        {
            // FlagParameters is a shared field like parameters: the ellipse goes in slot 0 and the
            // status in slot 1 as a boxed bool, the layout FlagAssertedLed casts back.
            FlagParameters[0] = ellipse;
            FlagParameters[1] = status;
            // Invoke blocks until SetActionFlagAssertedLed has run on the control's thread, so
            // FlagParameters is not touched again by this call after it returns.
            this.Dispatcher.Invoke(DispatcherPriority.Normal, SetActionFlagAssertedLed, (Object)FlagParameters);
        }
        /// <summary>
        /// SFFDD is different from other upper pages ( 0x0 and 0x80 ) 
        /// 
        /// Issue : However, there is limitation on 128 - data block between the page
        /// need to handle in a sperate way ( trigger for page change )
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void msaGrid_CellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // hexValue only receives the TryParse result; the stored text is parsed again further
            // down.
            int hexValue;
            // Only column 1 is validated. TryParse with HexNumber accepts hex digits with optional
            // surrounding white space and no 0x prefix, so 1F passes while 0x1F or G1 returns
            // early. Edits to any other column skip this check and are copied as text.
            if (e.ColumnIndex == 1 && !int.TryParse(Convert.ToString(msaGrid[e.ColumnIndex, e.RowIndex].Value), NumberStyles.HexNumber, null, out hexValue))
            {
                // Returning leaves the backing table and the device unchanged, while the grid cell
                // keeps the rejected text.
                return;
            }
            // The grid value is copied into the backing table first, so the parsing below reads
            // the edited text. A null cell value in column 1 is ignored above, before anything is
            // copied or written.
            msaTable.Rows[e.RowIndex][e.ColumnIndex] = Convert.ToString(msaGrid[e.ColumnIndex, e.RowIndex].Value);

            // If Hex filed value is changed, ascii value will also be changed
            if (e.ColumnIndex == 1)
            {
                // The hex column is parsed as hexadecimal to fill the decimal column and the
                // character column. For example, "41" gives 65 and 'A'. Text that is not valid hex
                // is ignored above, before anything is copied or written.
                msaGrid[2, e.RowIndex].Value = Int32.Parse(msaTable.Rows[e.RowIndex][e.ColumnIndex].ToString(), NumberStyles.HexNumber);
                // Convert.ToChar uses the same parsed value as a UTF-16 code, so 7E shows the
                // character ~.
                msaGrid[3, e.RowIndex].Value = Convert.ToChar(Int32.Parse(msaTable.Rows[e.RowIndex][e.ColumnIndex].ToString(), System.Globalization.NumberStyles.HexNumber));

                // When isSequentialWrite is set, only the grid and the table change and this
                // handler sends no I2C write.
                if (isSequentialWrite == false)
                {
                    // Called with true before the page select and the register write and with
                    // false after them; when no handler is attached both calls do nothing.
                    monitorControl?.Invoke( true);

                    int index = 0;
                    // The row index is the flat register address across the base page and the
                    // upper pages, and is used both for the page number and for the byte address.
                    index = e.RowIndex;

                    // The page select register 0x7F is written for every row of an upper page.
                    // The page number is index / 128 - 1, so rows 128-255 select page 0, rows
                    // 256-383 page 1 and rows 384-511 page 2.
                    if (index >= 128)
                        msaManager.I2CWrite(0x7F, (byte)((index / 128) - 1));

                    // Rows 0-127 are written at their own address with no page select; rows from
                    // 128 go to address (index % 128) + 128. For example row 300 selects page 1
                    // and writes address 300 % 128 + 128 = 172. The value is read again from grid
                    // column 1 and converted by StringIntoValue before the write.
                    msaManager.I2CWrite((byte)((index < 128) ? index : (index % 128) + 128), (byte)(msaManager.StringIntoValue(msaGrid[1, index].Value.ToString())));

                    // Called after the data byte is written, closing the bracket opened before the
                    // page select.
                    monitorControl?.Invoke(false);
                }
            }
        }
        /// <summary>
        /// Refer for comments
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void msaGridMultiRW_CellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // A cell in the grid's new row has an index equal to the table's row count, so one
            // table row is added before the copy; the table is kept at most one row behind the
            // grid.
            if (msaTableMultiRW.Rows.Count == e.RowIndex)
                msaTableMultiRW.Rows.Add();

            // Only the table is updated, as text; this grid's edits are not written to the device
            // in this handler.
            msaTableMultiRW.Rows[e.RowIndex][e.ColumnIndex] = msaGridMultiRW[e.ColumnIndex, e.RowIndex].Value.ToString();
        }
        /// <summary>
        /// Refer for comments
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void msaGridMultiRWAdv_CellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // Same one-row growth rule as the other multi-row grid: a row index equal to the
            // table's count adds exactly one row.
            if (msaTableMultiRWAdv.Rows.Count == e.RowIndex)
                msaTableMultiRWAdv.Rows.Add();

            // Copies the cell text into msaTableMultiRWAdv; no parsing or I2C write happens in
            // this handler.
            msaTableMultiRWAdv.Rows[e.RowIndex][e.ColumnIndex] = msaGridMultiRWAdv[e.ColumnIndex, e.RowIndex].Value.ToString();
        }
        /// <summary>
        /// Refer for comments
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void msaGrid2_CellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            int hexValue;
            // Same validation as the first grid: only column 1 is checked as hex, and a null or
            // empty cell fails TryParse and returns.
            if (e.ColumnIndex == 1 && !int.TryParse(Convert.ToString(msaGrid2[e.ColumnIndex, e.RowIndex].Value), NumberStyles.HexNumber, null, out hexValue))
            {
                return;
            }
            // Edits to other columns, the description column included, are stored as text with no
            // device write.
            msaTable2.Rows[e.RowIndex][e.ColumnIndex] = Convert.ToString(msaGrid2[e.ColumnIndex, e.RowIndex].Value);

            // If Hex filed value is changed, ascii value will also be changed
            if (e.ColumnIndex == 1)
            {
                // Same hex-to-decimal and hex-to-character update as the first grid. Invalid hex
                // is ignored above, before anything is copied or written.
                msaGrid2[2, e.RowIndex].Value = Int32.Parse(msaTable2.Rows[e.RowIndex][e.ColumnIndex].ToString(), NumberStyles.HexNumber);
                // The character column uses the parsed value as a UTF-16 code, so FF gives 255 and
                // the character ÿ.
                msaGrid2[3, e.RowIndex].Value = Convert.ToChar(Int32.Parse(msaTable2.Rows[e.RowIndex][e.ColumnIndex].ToString(), System.Globalization.NumberStyles.HexNumber));
                // As with the first grid, a set isSequentialWrite limits the edit to the grid and
                // the table.
                if (isSequentialWrite == false)
                {
                    // Opens the same bracket as the first grid; here it covers two writes, the
                    // page select and the data byte.
                    monitorControl?.Invoke( true);
                    int index = 0;
                    index = e.RowIndex;

                    // Unlike the first grid, a page select is written for every row, because both
                    // halves of this table sit on upper pages.
                    if (index < 128)
                    {
                        // Rows 0-127 select page 0x10 and go to address index + 128, so row 0
                        // lands on byte 128 and row 127 on byte 255.
                        msaManager.I2CWrite(0x7F, 0x10);
                        msaManager.I2CWrite((byte)(index + 128), (byte)(msaManager.StringIntoValue(msaGrid2[1, index].Value.ToString())));
                    }

                    else
                    {
                        // Rows 128-255 select page 0x11 and are written at the row index itself,
                        // which is already in 128-255; row 200 goes to byte 200 of that page.
                        msaManager.I2CWrite(0x7F, 0x11);
                        msaManager.I2CWrite((byte)(index), (byte)(msaManager.StringIntoValue(msaGrid2[1, index].Value.ToString())));
                    }

                    monitorControl?.Invoke( false);
                    // The 200 ms pause comes after the bracket is closed and blocks the thread
                    // that raised the event, once for each written cell.
                    System.Threading.Thread.Sleep(200);

                }
            }
        }

        /// <summary>
        /// CheckBox refer for comments
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chk_RXLOS_Click(object sender, RoutedEventArgs e)
        {
            // Each mask handler calls monitorControl with true before its switch and false after
            // it, whichever case runs; the null-conditional call does nothing when no handler is
            // attached.
            monitorControl?.Invoke( true);
            // The sender is identified by its Name, so renaming a box in the XAML without changing
            // its case here leaves the click with no register write.
            switch ((sender as CheckBox).Name)
            {
                case "chk_rxLOS0":
                    // Register 0x36 holds four pairs of lane masks: bits 0-1 Tx LOS, bits 2-3 Tx
                    // LOL, bits 4-5 Rx LOS, bits 6-7 Rx LOL, lane 0 on the lower bit of each pair.
                    // The box's checked state after the click is passed as the new bit value.
                    msaManager.RxTxTempVccCheckBox(0x36, BITS.BIT4, chk_rxLOS0.IsChecked.Value);
                    break;
                case "chk_rxLOS1":
                    msaManager.RxTxTempVccCheckBox(0x36, BITS.BIT5, chk_rxLOS1.IsChecked.Value);
                    break;
            }
            // Called even when no case matched, so every click produces a true and false pair.
            monitorControl?.Invoke( false);
        }
        /// <summary>
        /// CheckBox refer for comments
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chk_TXLOS_Click(object sender, RoutedEventArgs e)
        {
            monitorControl?.Invoke( true);
            switch ((sender as CheckBox).Name)
            {
                case "chk_txLOS0":
                    // Tx LOS uses bits 0-1 of the same register 0x36 as the Rx LOS and the LOL
                    // boxes, and each box passes just its one bit to RxTxTempVccCheckBox.
                    msaManager.RxTxTempVccCheckBox(0x36, BITS.BIT0, chk_txLOS0.IsChecked.Value);
                    break;
                case "chk_txLOS1":
                    msaManager.RxTxTempVccCheckBox(0x36, BITS.BIT1, chk_txLOS1.IsChecked.Value);
                    break;
            }
            monitorControl?.Invoke( false);
        }
        /// <summary>
        /// CheckBox refer for comments
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chk_RXLOL_Click(object sender, RoutedEventArgs e)
        {
            monitorControl?.Invoke( true);
            switch ((sender as CheckBox).Name)
            {
                case "chk_rxLOL0":
                    // Rx LOL takes the top pair of 0x36: lane 0 is bit 6 and lane 1 is bit 7.
                    msaManager.RxTxTempVccCheckBox(0x36, BITS.BIT6, chk_rxLOL0.IsChecked.Value);
                    break;
                case "chk_rxLOL1":
                    msaManager.RxTxTempVccCheckBox(0x36, BITS.BIT7, chk_rxLOL1.IsChecked.Value);
                    break;
            }
            monitorControl?.Invoke( false);
        }
        /// <summary>
        /// CheckBox refer for comments
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chk_TXLOL_Click(object sender, RoutedEventArgs e)
        {
            monitorControl?.Invoke( true);
            switch ((sender as CheckBox).Name)
            {
                case "chk_txLOL0":
                    // Tx LOL sits between Tx LOS and Rx LOS in 0x36, at bits 2 and 3.
                    msaManager.RxTxTempVccCheckBox(0x36, BITS.BIT2, chk_txLOL0.IsChecked.Value);
                    break;
                case "chk_txLOL1":
                    msaManager.RxTxTempVccCheckBox(0x36, BITS.BIT3, chk_txLOL1.IsChecked.Value);
                    break;
            }
            monitorControl?.Invoke( false);
        }
        /// <summary>
        /// CheckBox refer for comments
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chk_TXFault_Click(object sender, RoutedEventArgs e)
        {
            monitorControl?.Invoke( true);
            switch ((sender as CheckBox).Name)
            {
                case "chk_txFault0":
                    // Tx fault masks share register 0x35 with the per-lane state-change masks:
                    // state change uses bits 0-1 and Tx fault bits 2-3.
                    msaManager.RxTxTempVccCheckBox(0x35, BITS.BIT2, chk_txFault0.IsChecked.Value);
                    break;
                case "chk_txFault1":
                    msaManager.RxTxTempVccCheckBox(0x35, BITS.BIT3, chk_txFault1.IsChecked.Value);
                    break;
            }
            monitorControl?.Invoke( false);
        }
        /// <summary>
        /// CheckBox refer for comments
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chk_StateChange_Click(object sender, RoutedEventArgs e)
        {
            monitorControl?.Invoke( true);
            switch ((sender as CheckBox).Name)
            {
                case "chk_stateChanged":
                    // chk_stateChanged is the one box here without a lane number; it uses bit 0 of
                    // 0x3A, while the two per-lane boxes use 0x35.
                    msaManager.RxTxTempVccCheckBox(0x3A, BITS.BIT0, chk_stateChanged.IsChecked.Value);
                    break;
                case "chk_sttCng0":
                    // Lane 0 state change is bit 0 of 0x35 and lane 1 bit 1, the same bits
                    // b_RefreshInterrupt_Click reads back into these boxes.
                    msaManager.RxTxTempVccCheckBox(0x35, BITS.BIT0, chk_sttCng0.IsChecked.Value);
                    break;
                case "chk_sttCng1":
                    msaManager.RxTxTempVccCheckBox(0x35, BITS.BIT1, chk_sttCng1.IsChecked.Value);
                    break;
            }
            monitorControl?.Invoke( false);
        }
        /// <summary>
        /// CheckBox refer for comments
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chk_RXPowerAlarm_Click(object sender, RoutedEventArgs e)
        {
            monitorControl?.Invoke( true);
            switch ((sender as CheckBox).Name)
            {
                case "chk_rxpwrHA0":
                    // Register 0x37 holds the Rx power masks; this handler owns bits 0-3 and
                    // chk_RXPowerWarning_Click owns bits 4-7 of the same byte.
                    msaManager.RxTxTempVccCheckBox(0x37, BITS.BIT0, chk_rxpwrHA0.IsChecked.Value);
                    break;
                case "chk_rxpwrHA1":
                    msaManager.RxTxTempVccCheckBox(0x37, BITS.BIT1, chk_rxpwrHA1.IsChecked.Value);
                    break;
                case "chk_rxpwrLA0":
                    msaManager.RxTxTempVccCheckBox(0x37, BITS.BIT2, chk_rxpwrLA0.IsChecked.Value);
                    break;
                case "chk_rxpwrLA1":
                    msaManager.RxTxTempVccCheckBox(0x37, BITS.BIT3, chk_rxpwrLA1.IsChecked.Value);
                    break;
            }
            monitorControl?.Invoke( false);
        }
        /// <summary>
        /// CheckBox refer for comments
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chk_TXBiasAlarm_Click(object sender, RoutedEventArgs e)
        {
            monitorControl?.Invoke( true);
            switch ((sender as CheckBox).Name)
            {
                case "chk_txBHA0":
                    // Register 0x39 holds the Tx bias masks; this handler owns bits 0-3 and
                    // chk_TXBiasWarning_Click owns bits 4-7.
                    msaManager.RxTxTempVccCheckBox(0x39, BITS.BIT0, chk_txBHA0.IsChecked.Value);
                    break;
                case "chk_txBHA1":
                    msaManager.RxTxTempVccCheckBox(0x39, BITS.BIT1, chk_txBHA1.IsChecked.Value);
                    break;
                case "chk_txBLA0":
                    msaManager.RxTxTempVccCheckBox(0x39, BITS.BIT2, chk_txBLA0.IsChecked.Value);
                    break;
                case "chk_txBLA1":
                    msaManager.RxTxTempVccCheckBox(0x39, BITS.BIT3, chk_txBLA1.IsChecked.Value);
                    break;
            }
            monitorControl?.Invoke( false);
        }
        /// <summary>
        /// Tx power alarm masks: register 0x38 bits 0-1 high alarm, bits 2-3 low alarm (lane 0, lane 1).
        /// </summary>
        private void chk_TXPowerAlarm_Click(object sender, RoutedEventArgs e)
        {
            monitorControl?.Invoke(true);
            switch ((sender as CheckBox).Name)
            {
                case "chk_txpwrHA0":
                    // chk_TXPowerWarning_Click writes the upper nibble of the same register 0x38,
                    // so each of the two handlers passes only its own bit.
                    msaManager.RxTxTempVccCheckBox(0x38, BITS.BIT0, chk_txpwrHA0.IsChecked.Value);
                    break;
                case "chk_txpwrHA1":
                    msaManager.RxTxTempVccCheckBox(0x38, BITS.BIT1, chk_txpwrHA1.IsChecked.Value);
                    break;
                case "chk_txpwrLA0":
                    msaManager.RxTxTempVccCheckBox(0x38, BITS.BIT2, chk_txpwrLA0.IsChecked.Value);
                    break;
                case "chk_txpwrLA1":
                    msaManager.RxTxTempVccCheckBox(0x38, BITS.BIT3, chk_txpwrLA1.IsChecked.Value);
                    break;
            }
            monitorControl?.Invoke(false);
        }
        /// <summary>
        /// Rx power warning masks: register 0x37 bits 4-5 high warning, bits 6-7 low warning.
        /// </summary>
        private void chk_RXPowerWarning_Click(object sender, RoutedEventArgs e)
        {
            monitorControl?.Invoke(true);
            switch ((sender as CheckBox).Name)
            {
                case "chk_rxpwrHW0":
                    msaManager.RxTxTempVccCheckBox(0x37, BITS.BIT4, chk_rxpwrHW0.IsChecked.Value);
                    break;
                case "chk_rxpwrHW1":
                    msaManager.RxTxTempVccCheckBox(0x37, BITS.BIT5, chk_rxpwrHW1.IsChecked.Value);
                    break;
                case "chk_rxpwrLW0":
                    msaManager.RxTxTempVccCheckBox(0x37, BITS.BIT6, chk_rxpwrLW0.IsChecked.Value);
                    break;
                case "chk_rxpwrLW1":
                    // Bit 7 is the last bit of 0x37; b_RefreshInterrupt_Click reads this whole
                    // register back as masks[2].
                    msaManager.RxTxTempVccCheckBox(0x37, BITS.BIT7, chk_rxpwrLW1.IsChecked.Value);
                    break;
            }
            monitorControl?.Invoke(false);
        }
        /// <summary>
        /// Tx power warning masks: register 0x38 bits 4-5 high warning, bits 6-7 low warning.
        /// </summary>
        private void chk_TXPowerWarning_Click(object sender, RoutedEventArgs e)
        {
            monitorControl?.Invoke(true);
            switch ((sender as CheckBox).Name)
            {
                case "chk_txpwrHW0":
                    // Same register 0x38 as the Tx power alarms; lane 0 takes bit 4 and lane 1 bit
                    // 5.
                    msaManager.RxTxTempVccCheckBox(0x38, BITS.BIT4, chk_txpwrHW0.IsChecked.Value);
                    break;
                case "chk_txpwrHW1":
                    msaManager.RxTxTempVccCheckBox(0x38, BITS.BIT5, chk_txpwrHW1.IsChecked.Value);
                    break;
                case "chk_txpwrLW0":
                    msaManager.RxTxTempVccCheckBox(0x38, BITS.BIT6, chk_txpwrLW0.IsChecked.Value);
                    break;
                case "chk_txpwrLW1":
                    msaManager.RxTxTempVccCheckBox(0x38, BITS.BIT7, chk_txpwrLW1.IsChecked.Value);
                    break;
            }
            monitorControl?.Invoke(false);
        }
        /// <summary>
        /// Tx bias warning masks: register 0x39 bits 4-5 high warning, bits 6-7 low warning.
        /// </summary>
        private void chk_TXBiasWarning_Click(object sender, RoutedEventArgs e)
        {
            monitorControl?.Invoke(true);
            switch ((sender as CheckBox).Name)
            {
                case "chk_txBHW0":
                    // Same register 0x39 as the Tx bias alarms; the high warning pair is bits 4-5.
                    msaManager.RxTxTempVccCheckBox(0x39, BITS.BIT4, chk_txBHW0.IsChecked.Value);
                    break;
                case "chk_txBHW1":
                    msaManager.RxTxTempVccCheckBox(0x39, BITS.BIT5, chk_txBHW1.IsChecked.Value);
                    break;
                case "chk_txBLW0":
                    msaManager.RxTxTempVccCheckBox(0x39, BITS.BIT6, chk_txBLW0.IsChecked.Value);
                    break;
                case "chk_txBLW1":
                    msaManager.RxTxTempVccCheckBox(0x39, BITS.BIT7, chk_txBLW1.IsChecked.Value);
                    break;
            }
            monitorControl?.Invoke(false);
        }
        /// <summary>
        /// Module alarm masks: 0x3B temperature/VCC, 0x3C AUX1/AUX2, 0x3D AUX3/vendor defined; high
        /// alarm and low alarm are bits 0-1 of each nibble.
        /// </summary>
        private void chk_otherIntAlarm_Click(object sender, RoutedEventArgs e)
        {
            monitorControl?.Invoke(true);
            switch ((sender as CheckBox).Name)
            {
                case "chk_tempHA":
                    // Temperature takes the low nibble of 0x3B and VCC the high nibble, so
                    // chk_vccHA uses bit 4 rather than bit 2.
                    msaManager.RxTxTempVccCheckBox(0x3B, BITS.BIT0, chk_tempHA.IsChecked.Value);
                    break;
                case "chk_tempLA":
                    msaManager.RxTxTempVccCheckBox(0x3B, BITS.BIT1, chk_tempLA.IsChecked.Value);
                    break;
                case "chk_vccHA":
                    msaManager.RxTxTempVccCheckBox(0x3B, BITS.BIT4, chk_vccHA.IsChecked.Value);
                    break;
                case "chk_vccLA":
                    msaManager.RxTxTempVccCheckBox(0x3B, BITS.BIT5, chk_vccLA.IsChecked.Value);
                    break;
                case "chk_auxHA1":
                    // Register 0x3C follows the same nibble layout: AUX1 in the low nibble, AUX2
                    // in the high nibble.
                    msaManager.RxTxTempVccCheckBox(0x3C, BITS.BIT0, chk_auxHA1.IsChecked.Value);
                    break;
                case "chk_auxLA1":
                    msaManager.RxTxTempVccCheckBox(0x3C, BITS.BIT1, chk_auxLA1.IsChecked.Value);
                    break;
                case "chk_auxHA2":
                    msaManager.RxTxTempVccCheckBox(0x3C, BITS.BIT4, chk_auxHA2.IsChecked.Value);
                    break;
                case "chk_auxLA2":
                    msaManager.RxTxTempVccCheckBox(0x3C, BITS.BIT5, chk_auxLA2.IsChecked.Value);
                    break;
                case "chk_auxHA3":
                    // Register 0x3D: AUX3 in the low nibble, the VD boxes in the high nibble.
                    msaManager.RxTxTempVccCheckBox(0x3D, BITS.BIT0, chk_auxHA3.IsChecked.Value);
                    break;
                case "chk_auxLA3":
                    msaManager.RxTxTempVccCheckBox(0x3D, BITS.BIT1, chk_auxLA3.IsChecked.Value);
                    break;
                case "chk_VDHA":
                    msaManager.RxTxTempVccCheckBox(0x3D, BITS.BIT4, chk_VDHA.IsChecked.Value);
                    break;
                case "chk_VDLA":
                    msaManager.RxTxTempVccCheckBox(0x3D, BITS.BIT5, chk_VDLA.IsChecked.Value);
                    break;
            }
            monitorControl?.Invoke(false);
        }
        /// <summary>
        /// Module warning masks: same registers as the alarms, high and low warning are bits 2-3 of
        /// each nibble.
        /// </summary>
        private void chk_otherIntWarnings_Click(object sender, RoutedEventArgs e)
        {
            monitorControl?.Invoke(true);
            switch ((sender as CheckBox).Name)
            {
                case "chk_tempHW":
                    // Warnings take bits 2-3 and 6-7 of 0x3B-0x3D, the bits the alarm handler
                    // leaves free, so each of these registers is split between the two handlers.
                    msaManager.RxTxTempVccCheckBox(0x3B, BITS.BIT2, chk_tempHW.IsChecked.Value);
                    break;
                case "chk_tempLW":
                    msaManager.RxTxTempVccCheckBox(0x3B, BITS.BIT3, chk_tempLW.IsChecked.Value);
                    break;
                case "chk_vccHW":
                    msaManager.RxTxTempVccCheckBox(0x3B, BITS.BIT6, chk_vccHW.IsChecked.Value);
                    break;
                case "chk_vccLW":
                    msaManager.RxTxTempVccCheckBox(0x3B, BITS.BIT7, chk_vccLW.IsChecked.Value);
                    break;
                case "chk_auxHW1":
                    msaManager.RxTxTempVccCheckBox(0x3C, BITS.BIT2, chk_auxHW1.IsChecked.Value);
                    break;
                case "chk_auxLW1":
                    msaManager.RxTxTempVccCheckBox(0x3C, BITS.BIT3, chk_auxLW1.IsChecked.Value);
                    break;
                case "chk_auxHW2":
                    msaManager.RxTxTempVccCheckBox(0x3C, BITS.BIT6, chk_auxHW2.IsChecked.Value);
                    break;
                case "chk_auxLW2":
                    msaManager.RxTxTempVccCheckBox(0x3C, BITS.BIT7, chk_auxLW2.IsChecked.Value);
                    break;
                case "chk_auxHW3":
                    msaManager.RxTxTempVccCheckBox(0x3D, BITS.BIT2, chk_auxHW3.IsChecked.Value);
                    break;
                case "chk_auxLW3":
                    msaManager.RxTxTempVccCheckBox(0x3D, BITS.BIT3, chk_auxLW3.IsChecked.Value);
                    break;
                case "chk_VDHW":
                    msaManager.RxTxTempVccCheckBox(0x3D, BITS.BIT6, chk_VDHW.IsChecked.Value);
                    break;
                case "chk_VDLW":
                    msaManager.RxTxTempVccCheckBox(0x3D, BITS.BIT7, chk_VDLW.IsChecked.Value);
                    break;
            }
            monitorControl?.Invoke(false);
        }
        /// <summary>
        /// Reads the mask registers 0x35-0x3D back into the interrupt-mask check boxes. Setting
        /// IsChecked in code raises no Click, so nothing is written back.
        /// </summary>
        private void b_RefreshInterrupt_Click(object sender, RoutedEventArgs e)
        {
            // With no connection the Disconnected event is raised and nothing is read; the
            // monitorControl bracket is not opened in this case.
            if (!msaManager.IsConnected())
            {
                Disconnected?.Invoke();
                return;
            }

            monitorControl?.Invoke(true);

            // Two reads of at most 8 bytes, like Monitor: 0x35-0x39 lane masks, 0x3A-0x3D module masks.
            byte[] masks = new byte[5];
            // masks[0] to masks[4] hold registers 0x35 to 0x39 in order, so masks[k] is register
            // 0x35 + k.
            msaManager.ReadI2c(0x35, ref masks);
            byte[] moduleMasks = new byte[4];
            // moduleMasks[0] to moduleMasks[3] hold registers 0x3A to 0x3D in order.
            msaManager.ReadI2c(0x3A, ref moduleMasks);
            // Each box reads back the same register and bit its click handler writes; for example
            // chk_txLOS1 reads bit 1 of masks[1], register 0x36, the bit chk_TXLOS_Click sets for
            // it.
            chk_sttCng0.IsChecked = msaManager.IsBitSet(masks[0], BITS.BIT0);
            chk_sttCng1.IsChecked = msaManager.IsBitSet(masks[0], BITS.BIT1);
            chk_txFault0.IsChecked = msaManager.IsBitSet(masks[0], BITS.BIT2);
            chk_txFault1.IsChecked = msaManager.IsBitSet(masks[0], BITS.BIT3);
            chk_txLOS0.IsChecked = msaManager.IsBitSet(masks[1], BITS.BIT0);
            chk_txLOS1.IsChecked = msaManager.IsBitSet(masks[1], BITS.BIT1);
            chk_txLOL0.IsChecked = msaManager.IsBitSet(masks[1], BITS.BIT2);
            chk_txLOL1.IsChecked = msaManager.IsBitSet(masks[1], BITS.BIT3);
            chk_rxLOS0.IsChecked = msaManager.IsBitSet(masks[1], BITS.BIT4);
            chk_rxLOS1.IsChecked = msaManager.IsBitSet(masks[1], BITS.BIT5);
            chk_rxLOL0.IsChecked = msaManager.IsBitSet(masks[1], BITS.BIT6);
            chk_rxLOL1.IsChecked = msaManager.IsBitSet(masks[1], BITS.BIT7);
            // masks[2] is register 0x37: Rx power alarms in bits 0-3 and warnings in bits 4-7.
            chk_rxpwrHA0.IsChecked = msaManager.IsBitSet(masks[2], BITS.BIT0);
            chk_rxpwrHA1.IsChecked = msaManager.IsBitSet(masks[2], BITS.BIT1);
            chk_rxpwrLA0.IsChecked = msaManager.IsBitSet(masks[2], BITS.BIT2);
            chk_rxpwrLA1.IsChecked = msaManager.IsBitSet(masks[2], BITS.BIT3);
            chk_rxpwrHW0.IsChecked = msaManager.IsBitSet(masks[2], BITS.BIT4);
            chk_rxpwrHW1.IsChecked = msaManager.IsBitSet(masks[2], BITS.BIT5);
            chk_rxpwrLW0.IsChecked = msaManager.IsBitSet(masks[2], BITS.BIT6);
            chk_rxpwrLW1.IsChecked = msaManager.IsBitSet(masks[2], BITS.BIT7);
            // masks[3] is register 0x38, Tx power, with the same layout as 0x37.
            chk_txpwrHA0.IsChecked = msaManager.IsBitSet(masks[3], BITS.BIT0);
            chk_txpwrHA1.IsChecked = msaManager.IsBitSet(masks[3], BITS.BIT1);
            chk_txpwrLA0.IsChecked = msaManager.IsBitSet(masks[3], BITS.BIT2);
            chk_txpwrLA1.IsChecked = msaManager.IsBitSet(masks[3], BITS.BIT3);
            chk_txpwrHW0.IsChecked = msaManager.IsBitSet(masks[3], BITS.BIT4);
            chk_txpwrHW1.IsChecked = msaManager.IsBitSet(masks[3], BITS.BIT5);
            chk_txpwrLW0.IsChecked = msaManager.IsBitSet(masks[3], BITS.BIT6);
            chk_txpwrLW1.IsChecked = msaManager.IsBitSet(masks[3], BITS.BIT7);
            // masks[4] is register 0x39, Tx bias, with the same layout again.
            chk_txBHA0.IsChecked = msaManager.IsBitSet(masks[4], BITS.BIT0);
            chk_txBHA1.IsChecked = msaManager.IsBitSet(masks[4], BITS.BIT1);
            chk_txBLA0.IsChecked = msaManager.IsBitSet(masks[4], BITS.BIT2);
            chk_txBLA1.IsChecked = msaManager.IsBitSet(masks[4], BITS.BIT3);
            chk_txBHW0.IsChecked = msaManager.IsBitSet(masks[4], BITS.BIT4);
            chk_txBHW1.IsChecked = msaManager.IsBitSet(masks[4], BITS.BIT5);
            chk_txBLW0.IsChecked = msaManager.IsBitSet(masks[4], BITS.BIT6);
            chk_txBLW1.IsChecked = msaManager.IsBitSet(masks[4], BITS.BIT7);
            // Only bit 0 of 0x3A is shown; the other bits of that byte are read but not displayed.
            chk_stateChanged.IsChecked = msaManager.IsBitSet(moduleMasks[0], BITS.BIT0);
            // moduleMasks[1] is 0x3B: a value of 0xF0 checks the four VCC boxes and clears the
            // four temperature boxes.
            chk_tempHA.IsChecked = msaManager.IsBitSet(moduleMasks[1], BITS.BIT0);
            chk_tempLA.IsChecked = msaManager.IsBitSet(moduleMasks[1], BITS.BIT1);
            chk_tempHW.IsChecked = msaManager.IsBitSet(moduleMasks[1], BITS.BIT2);
            chk_tempLW.IsChecked = msaManager.IsBitSet(moduleMasks[1], BITS.BIT3);
            chk_vccHA.IsChecked = msaManager.IsBitSet(moduleMasks[1], BITS.BIT4);
            chk_vccLA.IsChecked = msaManager.IsBitSet(moduleMasks[1], BITS.BIT5);
            chk_vccHW.IsChecked = msaManager.IsBitSet(moduleMasks[1], BITS.BIT6);
            chk_vccLW.IsChecked = msaManager.IsBitSet(moduleMasks[1], BITS.BIT7);
            // moduleMasks[2] is 0x3C, AUX1 in bits 0-3 and AUX2 in bits 4-7.
            chk_auxHA1.IsChecked = msaManager.IsBitSet(moduleMasks[2], BITS.BIT0);
            chk_auxLA1.IsChecked = msaManager.IsBitSet(moduleMasks[2], BITS.BIT1);
            chk_auxHW1.IsChecked = msaManager.IsBitSet(moduleMasks[2], BITS.BIT2);
            chk_auxLW1.IsChecked = msaManager.IsBitSet(moduleMasks[2], BITS.BIT3);
            chk_auxHA2.IsChecked = msaManager.IsBitSet(moduleMasks[2], BITS.BIT4);
            chk_auxLA2.IsChecked = msaManager.IsBitSet(moduleMasks[2], BITS.BIT5);
            chk_auxHW2.IsChecked = msaManager.IsBitSet(moduleMasks[2], BITS.BIT6);
            chk_auxLW2.IsChecked = msaManager.IsBitSet(moduleMasks[2], BITS.BIT7);
            // moduleMasks[3] is 0x3D, AUX3 in bits 0-3 and the VD boxes in bits 4-7.
            chk_auxHA3.IsChecked = msaManager.IsBitSet(moduleMasks[3], BITS.BIT0);
            chk_auxLA3.IsChecked = msaManager.IsBitSet(moduleMasks[3], BITS.BIT1);
            chk_auxHW3.IsChecked = msaManager.IsBitSet(moduleMasks[3], BITS.BIT2);
            chk_auxLW3.IsChecked = msaManager.IsBitSet(moduleMasks[3], BITS.BIT3);
            chk_VDHA.IsChecked = msaManager.IsBitSet(moduleMasks[3], BITS.BIT4);
            chk_VDLA.IsChecked = msaManager.IsBitSet(moduleMasks[3], BITS.BIT5);
            chk_VDHW.IsChecked = msaManager.IsBitSet(moduleMasks[3], BITS.BIT6);
            chk_VDLW.IsChecked = msaManager.IsBitSet(moduleMasks[3], BITS.BIT7);

            // Closes the bracket after the last box is set; only the two reads need it, the box
            // updates are local.
            monitorControl?.Invoke(false);
        }
        /// <summary>
        /// Only rb_dbm checked selects dBm; anything else selects mW.
        /// </summary>
        private void rb_mw_Click(object sender, RoutedEventArgs e)
        {
            // is_mw is recomputed from rb_dbm on every click rather than from the sender, so the
            // result is the same whichever radio button raised the event.
            if (rb_dbm.IsChecked.Value)
                is_mw = false;
            else
                is_mw = true;
        }
        /// <summary>
        /// Host supply of the board: the radio names map to SetPower 0, 1 and 2.
        /// </summary>
        private void rb_HostVcc_Click(object sender, RoutedEventArgs e)
        {
            monitorControl?.Invoke(true);
            // The Name picks the SetPower index; a name that matches no case leaves the power
            // setting unchanged but still produces both monitorControl calls.
            switch ((sender as RadioButton).Name)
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
            }
            monitorControl?.Invoke(false);
        }

    }
}
