/*
 * Handles edits in two register grids and updates status LEDs and text boxes on the UI thread. A
 * cell edit is checked as hex, copied into the grid's backing table, and expanded into decimal and
 * character columns. Unless a sequential write is under way, the byte is then written over I2C
 * while monitoring is paused. The object-array methods are dispatcher targets. FlagAsserted and
 * SetTextBoxt fill shared parameter arrays and call Dispatcher.Invoke, which blocks until the UI
 * thread has run the delegate.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;

namespace QUAREDEX.User_Controls
{
    /// <summary>
    /// Interaction logic for UC_OSFPXD.xaml
    /// </summary>
    public partial class UC_OSFPXD : UserControl
    {
        /// <summary>
        /// For column 1, text that does not parse as hex returns before the table is touched, so
        /// the table keeps its previous value. Edits to other columns are copied to the table
        /// unchecked.
        /// </summary>
        public void msaGrid2_CellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            int hexValue;
            if (e.ColumnIndex == 1 && !int.TryParse(Convert.ToString(msaGrid2[e.ColumnIndex, e.RowIndex].Value), System.Globalization.NumberStyles.HexNumber, null, out hexValue))
            {
                return;
            }
            //update the value set
            msaTable2.Rows[e.RowIndex][e.ColumnIndex] = Convert.ToString(msaGrid2[e.ColumnIndex, e.RowIndex].Value);

            if (e.ColumnIndex == 1)
            {
                //Update the Dec and Ascii Value
                msaGrid2[2, e.RowIndex].Value = int.Parse(msaTable2.Rows[e.RowIndex][e.ColumnIndex].ToString(), System.Globalization.NumberStyles.HexNumber);
                msaGrid2[3, e.RowIndex].Value = Convert.ToChar(int.Parse(msaTable2.Rows[e.RowIndex][e.ColumnIndex].ToString(), System.Globalization.NumberStyles.HexNumber));

                //update register
                if (!isSequentialWrite)
                {
                    PauseMonitor();
                    int row = 0;
                    row = e.RowIndex;
                    // Rows below 128 select page 0x10 through register 127 and write at row + 128,
                    // so row 5 goes to address 133. Rows from 128 select page 0x11 and use the row
                    // itself as the address, so row 130 goes to address 130.
                    if (row < 128)
                    {
                        msaManager.I2CWrite((byte)127, (byte)0x10);
                        msaManager.I2CWrite((byte)(row + 128), (byte)msaManager.StringIntoValue(msaGrid2[1, row].Value.ToString()));
                    }
                    else
                    {
                        msaManager.I2CWrite((byte)127, (byte)0x11);
                        msaManager.I2CWrite((byte)row, (byte)msaManager.StringIntoValue(msaGrid2[1, row].Value.ToString()));
                    }
                    ResumeMonitor();
                    // Blocks the calling thread for 200 ms after each single-cell write.
                    System.Threading.Thread.Sleep(200);
                }
            }
        }
        /// <summary>
        /// A change in the ReadOnly checkbox column only records the flag in RowisChecked. Later
        /// edits on a flagged row return before reaching the table or the device.
        /// </summary>
        public void msaGrid_CellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            //Update the View only if checkbox is clicked.
            if (msaGrid.Columns[e.ColumnIndex].Name == "ReadOnly")
            {
                System.Windows.Forms.DataGridViewCheckBoxCell chk;
                chk = (System.Windows.Forms.DataGridViewCheckBoxCell)msaGrid.Rows[e.RowIndex].Cells["ReadOnly"];
                RowisChecked[e.RowIndex] = (bool)chk.Value;
                return;
            }

            //if the row is read-only then updating is not required
            if (RowisChecked[e.RowIndex])
            {
                return;
            }

            int hexValue;
            if (e.ColumnIndex == 1 && !int.TryParse(Convert.ToString(msaGrid[e.ColumnIndex, e.RowIndex].Value), System.Globalization.NumberStyles.HexNumber, null, out hexValue))
            {
                return;
            }
            //update the value set
            msaTable.Rows[e.RowIndex][e.ColumnIndex] = Convert.ToString(msaGrid[e.ColumnIndex, e.RowIndex].Value);

            if (e.ColumnIndex == 1)
            {
                //Update the Dec and Ascii Value
                msaGrid[2, e.RowIndex].Value = int.Parse(msaTable.Rows[e.RowIndex][e.ColumnIndex].ToString(), System.Globalization.NumberStyles.HexNumber);
                msaGrid[3, e.RowIndex].Value = Convert.ToChar(int.Parse(msaTable.Rows[e.RowIndex][e.ColumnIndex].ToString(), System.Globalization.NumberStyles.HexNumber));

                //update register
                if (!isSequentialWrite)
                {
                    PauseMonitor();

                    int row = 0;
                    row = e.RowIndex;
                    // Lower memory (rows 0-127) needs no page select.
                    if (row >= 128)
                    {
                        //set bank register
                        msaManager.I2CWrite((byte)127, (byte)((row / 128) - 1));
                        // Waits 5 ms after the bank select before the data byte is written.
                        System.Threading.Thread.Sleep(5);
                    }
                    // Rows above 127 map into the upper half of the address space, for example row
                    // 300 selects bank 300 / 128 - 1 = 1 and writes at 300 % 128 + 128 = 172.
                    msaManager.I2CWrite((byte)((row < 128) ? row : (row % 128) + 128), (byte)msaManager.StringIntoValue(msaGrid[1, row].Value.ToString()));
                    ResumeMonitor();
                }


            }



        }

        /// <summary>
        /// Must run before any grid edit, because both edit handlers write through msaManager.
        /// </summary>
        public void Initialize(MSAManager msaManager)
        {
            this.msaManager = msaManager;
        }

        #region Ellipse Management

        /// <summary>
        /// objects[0] is the ellipse and objects[1] the state as an int. Disabled and any unknown
        /// value both give the disabled fill.
        /// </summary>
        public void ChangeLedStatus(object[] objects)
        {
            Ellipse element = (Ellipse)objects[0];
            switch ((int)objects[1])
            {
                case (int)LedStates.Off:
                    element.Fill = Ellipse_Off;
                    break;
                case (int)LedStates.On:
                    element.Fill = Ellipse_On;
                    break;
                case (int)LedStates.Disabled:
                default:
                    element.Fill = Ellipse_Disabled;
                    break;
            }
        }

        #endregion
        #region TextBox Management

        private void SetTextBoxt(object[] objects)
        {
            ((TextBox)objects[0]).Text = (string)objects[1];
        }
        /// <summary>
        /// Drops the update while requestSleep is set and threadIsSleep is not yet true. The shared
        /// parameters array is overwritten on each call. Invoke returns only after the UI thread
        /// has used it, so calls from one thread do not clash.
        /// </summary>
        private void SetTextBoxt(TextBox tx, string text)
        {
            if (requestSleep && !threadIsSleep)
            {
                return;
            }
            parameters[0] = tx;
            parameters[1] = text;
            this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, UpdateTextBox, parameters);
        }

        #endregion

        /// <summary>
        /// The ellipse is only read, not reassigned, despite being passed by ref. FlagParameters is
        /// reused on each call in the same way as parameters.
        /// </summary>
        public void FlagAsserted(ref Ellipse ellipse, bool status)
        {
            FlagParameters[0] = ellipse;
            FlagParameters[1] = status;
            this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, SetActionFlagAssertedLed, FlagParameters);
        }
        /// <summary>
        /// A true flag gives the off fill and false gives the disabled fill, unlike
        /// FlagAssertedLedCDB.
        /// </summary>
        public void FlagAssertedLed(object[] objects)
        {
            Ellipse element = (Ellipse)objects[0];
            if ((bool)objects[1])
            {
                element.Fill = Ellipse_Off;
            }
            else
            {
                element.Fill = Ellipse_Disabled;
            }
        }
        /// <summary>
        /// Like FlagAssertedLed, but a true flag gives the on fill.
        /// </summary>
        public void FlagAssertedLedCDB(object[] objects)
        {
            Ellipse element = (Ellipse)objects[0];
            if ((bool)objects[1])
            {
                element.Fill = Ellipse_On;
            }
            else
            {
                element.Fill = Ellipse_Disabled;
            }
        }
    }
}
