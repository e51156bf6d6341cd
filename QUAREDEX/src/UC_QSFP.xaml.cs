using System;
using System.IO;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using System.Windows.Media;

namespace QUAREDEX
{
    /// <summary>
    /// Interaction logic for UC_QSFP.xaml
    /// </summary>
    public partial class UC_QSFP : UserControl
    {
        public byte MemPage;

        FileStream fMultiByte, fMultiByte2;
        public static StreamWriter sMultiByte, sMultiByte2;

        RadialGradientBrush Ellipse_Off;
        RadialGradientBrush Ellipse_Disabled;

        

        #region Delegate Array and Set up

        /// <summary>
        /// Holds the text box update routine, taking the same object array shape as the parameters
        /// fields.
        /// </summary>
        UC_QSFP.SetTextBoxDelegate UpdateTextBox;
        UC_QSFP.SetActionDelegate SetActionFlagAssertedLed;

        #endregion

        /// <summary>
        /// Reads the page select byte 127 into the page radio buttons. A page above 3 leaves the
        /// selection as it was.
        /// </summary>
        private void b_RefreshI2CRW_Click(object sender, RoutedEventArgs e)
        {
            if (!msaManager.IsConnected())
            {
                Disconnected?.Invoke();
                return;
            }
            monitorControl?.Invoke(true);
            int page = msaManager.StringIntoValue(msaManager.I2CRead(127)[0].ToString("X2"));
            if (page == 0)
                rb_UpperPage00.IsChecked = true;
            if (page == 1)
                rb_UpperPage01.IsChecked = true;
            if (page == 2)
                rb_UpperPage02.IsChecked = true;
            if (page == 3)
                rb_UpperPage03.IsChecked = true;
            monitorControl?.Invoke(false);
        }

        /// <summary>
        /// Clears the placeholder text when the page box gains focus.
        /// </summary>
        private void tbox_pageNum_GotFocus(object sender, RoutedEventArgs e)
        {
            if (tbox_pageNum.Text.ToString() == "Please enter page number")
            {
                tbox_pageNum.Clear();
            }
            tbox_pageNum.Foreground = Brushes.Black;
        }

        /// <summary>
        /// rb_UpperPage00 to 03 select pages 0 to 3 and disable manual entry; rb_none enables the
        /// page box, and MemPage stays until Set is pressed.
        /// </summary>
        private void rb_PageSelection_Checked(object sender, RoutedEventArgs e)
        {
            if (sender == rb_none)
            {
                tbox_pageNum.IsEnabled = true;
                tbox_pageNum.Text = "";
                btn_setPageNum.IsEnabled = true;
                return;
            }
            MemPage = (byte)(sender == rb_UpperPage01 ? 1 : sender == rb_UpperPage02 ? 2 : sender == rb_UpperPage03 ? 3 : 0);
            tbox_pageNum.IsEnabled = false;
            btn_setPageNum.IsEnabled = false;
            tbox_pageNum.Text = "Please enter page number";
            tbox_pageNum.Foreground = Brushes.Gray;
        }

        /// <summary>
        /// Takes the page number (decimal) from tbox_pageNum, or from tbox_pageNum2 for the
        /// advanced tab's button.
        /// </summary>
        private void btn_setPageNum_Click(object sender, RoutedEventArgs e)
        {
            TextBox pageBox = sender == btn_setPageNumAdv ? tbox_pageNum2 : tbox_pageNum;
            if (pageBox.Text != "")
            {
                byte page;
                if (byte.TryParse(pageBox.Text, out page))
                    MemPage = page;
                else
                    MessageBox.Show("Please validate your input value.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Reads one byte of page MemPage and shows it as hex, binary and ASCII. The advanced
        /// tab's button uses the "2" boxes and the slave address in tb_ByteSlaveAdd, and sets
        /// the address back to 160 afterwards.
        /// </summary>
        private void b_ReadSingleByte_Click(object sender, RoutedEventArgs e)
        {
            if (!msaManager.IsConnected())
            {
                Disconnected?.Invoke();
                return;
            }
            bool advanced = sender == b_ReadSingleByte2;
            TextBox addressBox = advanced ? tb_ByteAddressDecimal2 : tb_ByteAddressDecimal;
            TextBox hexBox = advanced ? tb_SingleByteHexadecimal2 : tb_SingleByteHexadecimal;
            monitorControl?.Invoke(true);
            byte[] tempByte = new byte[1];
            string checkaddreess = addressBox.Text;
            if (!msaManager.VerifyAddress(ref checkaddreess))
            {
                addressBox.Text = "";
                MessageBox.Show("Error: Address Required (0 to 255)");
            }
            else
            {
                try
                {
                    if (advanced)
                        msaManager.cn.slaveAddress = Convert.ToByte(Convert.ToInt32(tb_ByteSlaveAdd.Text.Substring(0, 2), 16));
                    msaManager.I2CWrite(127, MemPage);
                    msaManager.ReadI2c(Convert.ToByte(Convert.ToInt32(addressBox.Text)), ref tempByte);
                    System.Threading.Thread.Sleep(100);
                    hexBox.Text = tempByte[0].ToString("X2");
                    (advanced ? tb_SingleByteMEmoryContentbinary2 : tb_SingleByteMEmoryContentbinary).Text = msaManager.hex2binary(hexBox.Text).PadLeft(8, '0');
                    (advanced ? tb_SingleByteASCII2 : tb_SingleByteASCII).textBox.Text = Convert.ToChar(msaManager.StringIntoValue(hexBox.Text)).ToString();
                }
                catch (FormatException)
                {
                    MessageBox.Show("Please validate your input value.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                catch (ArgumentOutOfRangeException)
                {
                    MessageBox.Show("Please validate your input value.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            if (advanced)
                msaManager.cn.slaveAddress = 160;
            monitorControl?.Invoke(false);
        }

        /// <summary>
        /// Writes the first two hex digits of the hex box to one byte of page MemPage; the
        /// advanced tab's button uses the "2" boxes and the slave address in tb_ByteSlaveAdd.
        /// </summary>
        private void b_WriteSingleByte_Click(object sender, RoutedEventArgs e)
        {
            if (!msaManager.IsConnected())
            {
                Disconnected?.Invoke();
                return;
            }
            bool advanced = sender == b_WriteSingleByte2;
            TextBox addressBox = advanced ? tb_ByteAddressDecimal2 : tb_ByteAddressDecimal;
            TextBox hexBox = advanced ? tb_SingleByteHexadecimal2 : tb_SingleByteHexadecimal;
            monitorControl?.Invoke(true);
            string checkaddreess = addressBox.Text;
            if (hexBox.Text.Length > 1)
            {
                if (!msaManager.VerifyAddress(ref checkaddreess))
                {
                    addressBox.Text = "";
                    MessageBox.Show("Error: Address Required (0 to 255)");
                }
                else
                {
                    try
                    {
                        byte byteaddr = Convert.ToByte(Convert.ToInt32(addressBox.Text));
                        byte setval = Convert.ToByte(Convert.ToUInt32(hexBox.Text.Substring(0, 2), 16));
                        if (advanced)
                            msaManager.cn.slaveAddress = Convert.ToByte(Convert.ToInt32(tb_ByteSlaveAdd.Text.Substring(0, 2), 16));
                        msaManager.I2CWrite(127, MemPage);
                        msaManager.I2CWrite(byteaddr, setval);
                    }
                    catch (FormatException)
                    {
                        MessageBox.Show("Please validate your input value.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        MessageBox.Show("Please validate your input value.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
            }
            else
            {
                MessageBox.Show("Error: Insufficient Data to Write");
            }
            if (advanced)
                msaManager.cn.slaveAddress = 160;
            monitorControl?.Invoke(false);
        }

        /// <summary>
        /// Reads start to end (1 to 256 bytes) of page MemPage into the table and its grid, 8
        /// bytes per read from CMIS 5 on, else 32.
        /// </summary>
        private void ReadMultiByte(TextBox startBox, TextBox endBox, System.Data.DataTable table, System.Windows.Forms.DataGridView grid)
        {
            int numOfreading = Convert.ToInt32(endBox.Text) - Convert.ToInt32(startBox.Text) + 1;
            if (numOfreading > 0 && numOfreading < 257)
            {
                table.Rows.Clear();
                byte byteaddr = Convert.ToByte(Convert.ToUInt32(startBox.Text));
                int chunk = App.CMISVERSION >= 5 ? 8 : 32;
                for (int maxread = 0; maxread < numOfreading; maxread += chunk)
                {
                    byte[] tempByte = new byte[Math.Min(chunk, numOfreading - maxread)];
                    int readByte = (byteaddr + maxread) % 256;
                    msaManager.I2CWrite(127, MemPage);
                    msaManager.ReadI2c(readByte, ref tempByte);
                    for (int i = 0; i < tempByte.Length; i++)
                    {
                        table.Rows.Add(readByte + i, tempByte[i].ToString("X2"), Convert.ToString(tempByte[i], 2).PadLeft(8, '0'), Convert.ToChar(tempByte[i]));
                    }
                }
                grid.DataSource = table.Copy();
            }
            else
            {
                MessageBox.Show("Error: Address Required (0 to 255)");
            }
        }

        /// <summary>
        /// Multi-byte read of the I2C tab into msaTableMultiRW.
        /// </summary>
        private void b_ReadMultiByte_Click(object sender, RoutedEventArgs e)
        {
            if (!msaManager.IsConnected())
            {
                Disconnected?.Invoke();
                return;
            }
            string checkaddreess = tb_StartingAddressDecimal.Text;
            string checkendreess = tb_EndAddress.Text;
            monitorControl?.Invoke(true);
            if (msaManager.VerifyAddress(ref checkaddreess) && msaManager.VerifyAddress(ref checkendreess))
                ReadMultiByte(tb_StartingAddressDecimal, tb_EndAddress, msaTableMultiRW, msaGridMultiRW);
            else
                tb_StartingAddressDecimal.Text = "";
            monitorControl?.Invoke(false);
        }

        /// <summary>
        /// Multi-byte read of the advanced tab into msaTableMultiRWAdv, at the slave address in
        /// tb_SlaveAdd, which is set back to 160 afterwards.
        /// </summary>
        private void b_ReadMultiByte2_Click(object sender, RoutedEventArgs e)
        {
            if (!msaManager.IsConnected())
            {
                Disconnected?.Invoke();
                return;
            }
            string checkaddreess = tb_StartingAddressDecimal2.Text;
            string checkendreess = tb_EndAddress2.Text;
            monitorControl?.Invoke(true);
            if (msaManager.VerifyAddress(ref checkaddreess) && msaManager.VerifyAddress(ref checkendreess))
            {
                try
                {
                    msaManager.cn.slaveAddress = Convert.ToByte(Convert.ToInt32(tb_SlaveAdd.Text.Substring(0, 2), 16));
                    ReadMultiByte(tb_StartingAddressDecimal2, tb_EndAddress2, msaTableMultiRWAdv, msaGridMultiRWAdv);
                }
                catch (FormatException)
                {
                    MessageBox.Show("Please validate your input value.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                catch (ArgumentOutOfRangeException)
                {
                    MessageBox.Show("Please validate your input value.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            else
                tb_StartingAddressDecimal2.Text = "";
            msaManager.cn.slaveAddress = 160;
            monitorControl?.Invoke(false);
        }

        /// <summary>
        /// Writes the table's hex column to page MemPage: in one burst from the first row's
        /// address when sequential write is on, else row by row at each row's address.
        /// </summary>
        private void WriteMultiByte(System.Data.DataTable table)
        {
            msaManager.I2CWrite(127, MemPage);
            if (isSequentialWrite)
            {
                System.Collections.Generic.List<byte> setval = new System.Collections.Generic.List<byte>();
                int addr = Convert.ToInt32(table.Rows[0][0]);
                for (int i = 0; i < table.Rows.Count; i++)
                    setval.Add(byte.Parse(table.Rows[i][1].ToString(), System.Globalization.NumberStyles.HexNumber));
                msaManager.I2CSequentialWrite(addr, setval.ToArray());
                System.Threading.Thread.Sleep(10);
            }
            else
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    msaManager.I2CWrite(Convert.ToInt32(table.Rows[i][0]), byte.Parse(table.Rows[i][1].ToString(), System.Globalization.NumberStyles.HexNumber));
                    System.Threading.Thread.Sleep(10);
                }
            }
        }

        /// <summary>
        /// Multi-byte write of the I2C tab from msaTableMultiRW.
        /// </summary>
        private void b_WriteMultiByte_Click(object sender, RoutedEventArgs e)
        {
            if (!msaManager.IsConnected())
            {
                Disconnected?.Invoke();
                return;
            }
            monitorControl?.Invoke(true);
            try
            {
                WriteMultiByte(msaTableMultiRW);
            }
            catch (FormatException)
            {
                MessageBox.Show("Please validate your input value.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            catch (IndexOutOfRangeException)
            {
            }
            monitorControl?.Invoke(false);
        }

        /// <summary>
        /// Multi-byte write of the advanced tab from msaTableMultiRWAdv, at the slave address in
        /// tb_SlaveAdd, which is set back to 160 afterwards.
        /// </summary>
        private void b_WriteMultiByte2_Click(object sender, RoutedEventArgs e)
        {
            if (!msaManager.IsConnected())
            {
                Disconnected?.Invoke();
                return;
            }
            monitorControl?.Invoke(true);
            try
            {
                msaManager.cn.slaveAddress = Convert.ToByte(Convert.ToInt32(tb_SlaveAdd.Text.Substring(0, 2), 16));
                WriteMultiByte(msaTableMultiRWAdv);
            }
            catch (FormatException)
            {
                MessageBox.Show("Please validate your input value.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            catch (ArgumentOutOfRangeException)
            {
            }
            catch (IndexOutOfRangeException)
            {
            }
            msaManager.cn.slaveAddress = 160;
            monitorControl?.Invoke(false);
        }

        /// <summary>
        /// Asks for a .csv file name; null when cancelled.
        /// </summary>
        private static string AskCsvFileName()
        {
            Microsoft.Win32.SaveFileDialog saveFileDialog = new Microsoft.Win32.SaveFileDialog();
            saveFileDialog.DefaultExt = ".csv";
            saveFileDialog.Filter = "Comma Separated Values (.csv)|*.csv";
            return saveFileDialog.ShowDialog() == true ? saveFileDialog.FileName.Replace(".csv", "") + ".csv" : null;
        }

        /// <summary>
        /// Writes three header lines and then one "Address,Hex,Binary,ASCII" line per table row,
        /// and closes the writer.
        /// </summary>
        private static void SaveMultiByte(StreamWriter writer, System.Data.DataTable table)
        {
            writer.WriteLine(DateTime.Now);
            writer.WriteLine("QSFP passive host: MultiByte Reading");
            writer.WriteLine("Address, Hex, Binary, ASCII");
            for (int i = 0; i < table.Rows.Count; i++)
            {
                writer.WriteLine(string.Format("{0},{1},{2},{3}", table.Rows[i][0], table.Rows[i][1], table.Rows[i][2], table.Rows[i][3]));
            }
            writer.Flush();
            writer.Close();
        }

        /// <summary>
        /// Saves msaTableMultiRW to a CSV file, replacing any earlier content.
        /// </summary>
        private void b_SaveMultiByte_Click(object sender, RoutedEventArgs e)
        {
            string fileName = AskCsvFileName();
            if (fileName == null)
                return;
            fMultiByte = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
            sMultiByte = new StreamWriter(fMultiByte, System.Text.Encoding.ASCII);
            SaveMultiByte(sMultiByte, msaTableMultiRW);
        }

        /// <summary>
        /// Saves msaTableMultiRWAdv to a CSV file, replacing any earlier content.
        /// </summary>
        private void b_SaveMultiByte2_Click(object sender, RoutedEventArgs e)
        {
            string fileName = AskCsvFileName();
            if (fileName == null)
                return;
            fMultiByte2 = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
            sMultiByte2 = new StreamWriter(fMultiByte2, System.Text.Encoding.ASCII);
            SaveMultiByte(sMultiByte2, msaTableMultiRWAdv);
        }

        /// <summary>
        /// The three sequential-write boxes share isSequentialWrite; clicking one sets the other
        /// two to match.
        /// </summary>
        private void chb_sequWrite_Click(object sender, RoutedEventArgs e)
        {
            isSequentialWrite = (bool)((CheckBox)sender).IsChecked;
            chb_sequWrite.IsChecked = isSequentialWrite;
            chb_sequWriteMulti.IsChecked = isSequentialWrite;
            chb_sequWriteMultiAdv.IsChecked = isSequentialWrite;
        }
    }
}
