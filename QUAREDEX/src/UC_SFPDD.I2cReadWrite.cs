using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Shapes;
using System.Windows.Threading;

using System.IO;


using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace QUAREDEX
{
    /// <summary>
    /// Interaction logic for UC_SFPDD.xaml
    /// </summary>
    public partial class UC_SFPDD : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// The parameterless constructor sets a placeholder manager; Initialize replaces it with the
        /// shared one.
        /// </summary>
        private MSAManager msaManager;
        /// <summary>
        /// Read buffer; each reader sizes it before use.
        /// </summary>
        private byte[] ReadBuff;

        /// <summary>
        /// The caller's arrays are kept by reference, not copied, so later changes made by the
        /// caller are visible here.
        /// </summary>
        private object[] parameters;
        private object[] FlagParameters;

        /// <summary>
        /// These writers are static, so every instance of this control shares the same reader and
        /// writers; opening one from a second panel replaces the first.
        /// </summary>
        public static StreamReader sr;
        public static StreamWriter sGrid;
        private FileStream fGrid;

        /// <summary>
        /// Public and never set by either constructor, so it starts at 0 until something outside or
        /// later assigns it.
        /// </summary>
        public byte MemPage;

        /// <summary>
        /// The file streams are per instance, but the writers over them are static.
        /// </summary>
        private FileStream fMultiByte,fMultiByte2;  
        /// <summary>
        /// Static like the grid writer above, so two open panels would write through the same
        /// writers.
        /// </summary>
        public static StreamWriter sMultiByte,sMultiByte2; //For Tab Multi Byte Read/Write

        /// <summary>
        /// Both events stay null until a handler is attached, so raising them needs a null check.
        /// </summary>
        public event DisconnectedHandler Disconnected;
        public event monitorControlHandler monitorControl;

        /// <summary>
        /// These two brushes are created in the constructors after InitializeComponent, so they
        /// are null while the XAML is being loaded.
        /// </summary>
        RadialGradientBrush Ellipse_Off;
        RadialGradientBrush Ellipse_Disabled;

        private SetTextBoxDelegate UpdateTextBox;
        private SetActionDelegate SetActionFlagAssertedLed;

        /// <summary>
        /// Neither flag is touched in the parameterless constructor, so both start as false;
        /// isSequentialWrite follows the sequential-write check boxes.
        /// </summary>
        private bool clearReset;
        private bool isSequentialWrite;

        /// <summary>
        /// The module manager and the two parameter arrays are stored before InitializeComponent,
        /// so any event handler that fires while the XAML loads already finds them set.
        /// </summary>
        public UC_SFPDD(MSAManager msaManager, object[] parameters, object[] FlagParameters)
        {

            // Written out even though a bool field already defaults to false.
            clearReset = false;

            this.msaManager = msaManager;

            // Sized for one byte; anything that reads more through this buffer would need a larger
            // array.
            ReadBuff = new byte[1];

            // The arrays are shared with the caller rather than copied.
            this.parameters = parameters;
            this.FlagParameters = FlagParameters;

            // Runs after the manager and parameters are stored; moving it earlier would let
            // handlers raised during load see null fields.
            InitializeComponent();

            Ellipse_Off = new RadialGradientBrush();
            Ellipse_Off.GradientOrigin = new System.Windows.Point(0.489, 0.473);
            Ellipse_Off.Center = new System.Windows.Point(0.514, 0.49);

            GradientStopCollection myGradientStopCollection = new GradientStopCollection();
            myGradientStopCollection.Add(new GradientStop((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#FFA08F8F"), 0.011));
            myGradientStopCollection.Add(new GradientStop((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#FF6C6060"), 1.0));

            Ellipse_Off.GradientStops = myGradientStopCollection;

            Ellipse_Disabled = new RadialGradientBrush();
            Ellipse_Disabled.GradientOrigin = new System.Windows.Point(0.489, 0.473);
            Ellipse_Disabled.Center = new System.Windows.Point(0.514, 0.49);

            GradientStopCollection myGradientStopCollection12 = new GradientStopCollection();
            myGradientStopCollection12.Add(new GradientStop((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#FFA0A0A0"), 0.011));
            myGradientStopCollection12.Add(new GradientStop((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#FF636363"), 1.0));

            Ellipse_Disabled.GradientStops = myGradientStopCollection12;
        }

        /// <summary>
        /// Reads the page select byte 0x7F and checks the matching page radio; pages above 03 leave
        /// the radios as they are.
        /// </summary>
        private void b_RefreshRdWr_Click(object sender, RoutedEventArgs e)
        {
            if (!msaManager.IsConnected())
            {
                Disconnected?.Invoke();
                return;
            }

            monitorControl?.Invoke(true);
            int i = msaManager.ReadAddress(0x7F);
            switch (i)
            {
                case 0x00:
                    rb_UpperPage00.IsChecked = true;
                    break;
                case 0x01:
                    rb_UpperPage01.IsChecked = true;
                    break;
                case 0x02:
                    rb_UpperPage02.IsChecked = true;
                    break;
                case 0x03:
                    rb_UpperPage03.IsChecked = true;
                    break;
            }
            monitorControl?.Invoke(false);
        }

        /// <summary>
        /// rb_UpperPage00 to 03 select pages 0 to 3; a fixed page disables manual page entry and
        /// shows the grey placeholder again.
        /// </summary>
        private void rb_UpperPage_Checked(object sender, RoutedEventArgs e)
        {
            MemPage = (byte)(sender == rb_UpperPage01 ? 1 : sender == rb_UpperPage02 ? 2 : sender == rb_UpperPage03 ? 3 : 0);
            tbox_pageNum.IsEnabled = false;
            btn_setPageNum.IsEnabled = false;
            tbox_pageNum.Text = "Please enter page number";
            tbox_pageNum.Foreground = System.Windows.Media.Brushes.Gray;
        }

        /// <summary>
        /// Manual entry keeps MemPage until Set is pressed.
        /// </summary>
        private void rb_none_Checked(object sender, RoutedEventArgs e)
        {
            tbox_pageNum.IsEnabled = true;
            tbox_pageNum.Text = "";
            tbox_pageNum.Foreground = System.Windows.Media.Brushes.Black;
            btn_setPageNum.IsEnabled = true;
        }

        /// <summary>
        /// Takes the page typed in decimal; an empty box leaves MemPage unchanged.
        /// </summary>
        private void btn_setPageNum_Click(object sender, RoutedEventArgs e)
        {
            if (tbox_pageNum.Text != "")
            {
                byte page;
                if (byte.TryParse(tbox_pageNum.Text, out page))
                    MemPage = page;
                else
                    System.Windows.MessageBox.Show("Please validate your input value.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Reads one byte of page MemPage at the decimal address in addrBox and shows it in hex,
        /// binary and ASCII.
        /// </summary>
        private void ReadSingleByte(System.Windows.Controls.TextBox addrBox, System.Windows.Controls.TextBox hexBox, System.Windows.Controls.TextBox binBox, TextBoxUserControl asciiBox)
        {
            string vbyteaddress = addrBox.Text;
            if (!msaManager.VerifyAddress(ref vbyteaddress))
            {
                addrBox.Text = "";
                System.Windows.MessageBox.Show("Error: Address Required (0 to 255)");
            }
            else
            {
                msaManager.I2CWrite(0x7F, MemPage);
                hexBox.Text = msaManager.ReadAddress(Convert.ToInt32(addrBox.Text)).ToString("X2");
                System.Threading.Thread.Sleep(100);
                binBox.Text = msaManager.hex2binary(hexBox.Text).PadLeft(8, Convert.ToChar("0"));
                asciiBox.textBox.Text = Convert.ToChar(msaManager.StringIntoValue(hexBox.Text)).ToString();
            }
        }

        /// <summary>
        /// Writes the first two hex digits of hexBox to the decimal address in addrBox on page
        /// MemPage.
        /// </summary>
        private void WriteSingleByte(System.Windows.Controls.TextBox addrBox, System.Windows.Controls.TextBox hexBox)
        {
            string vbyteaddress = addrBox.Text;
            if (hexBox.Text.Length > 1)
            {
                if (msaManager.VerifyAddress(ref vbyteaddress))
                {
                    byte address = Convert.ToByte(Convert.ToInt32(addrBox.Text));
                    byte value = Convert.ToByte(Convert.ToUInt32(hexBox.Text.Substring(0, 2), 16));
                    msaManager.I2CWrite(0x7F, MemPage);
                    msaManager.I2CWrite(address, value);
                }
                else
                {
                    addrBox.Text = "";
                    System.Windows.MessageBox.Show("Error: Address Required (0 to 255)");
                }
            }
            else
            {
                System.Windows.MessageBox.Show("Error: Insufficient Data to Write");
            }
        }

        /// <summary>
        /// Reads one byte of page MemPage and shows it in hex, binary and ASCII.
        /// </summary>
        private void b_ReadSingleByte_Click(object sender, RoutedEventArgs e)
        {
            if (!msaManager.IsConnected())
            {
                Disconnected?.Invoke();
                return;
            }

            monitorControl?.Invoke(true);
            ReadSingleByte(tb_ByteAddressDecimal, tb_SingleByteHexadecimal, tb_SingleByteMEmoryContentbinary, tb_SingleByteASCII);
            monitorControl?.Invoke(false);
        }

        /// <summary>
        /// Writes the first two hex digits of the hex box to the address on page MemPage.
        /// </summary>
        private void b_WriteSingleByte_Click(object sender, RoutedEventArgs e)
        {
            if (!msaManager.IsConnected())
            {
                Disconnected?.Invoke();
                return;
            }

            monitorControl?.Invoke(true);
            try
            {
                WriteSingleByte(tb_ByteAddressDecimal, tb_SingleByteHexadecimal);
            }
            catch (FormatException)
            {
                System.Windows.MessageBox.Show("Please validate your input value.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            monitorControl?.Invoke(false);
        }

        /// <summary>
        /// Reads the inclusive range startBox..endBox of page MemPage into the table and its grid,
        /// in chunks of 32 bytes (8 from CMIS 5).
        /// </summary>
        private void ReadMultiByte(System.Windows.Controls.TextBox startBox, System.Windows.Controls.TextBox endBox, System.Data.DataTable table, System.Windows.Forms.DataGridView grid)
        {
            int Length = Convert.ToInt32(endBox.Text) - Convert.ToInt32(startBox.Text) + 1;
            if (Length > 0 && Length < 257)
            {
                table.Rows.Clear();
                byte TempStart = Convert.ToByte(Convert.ToUInt32(startBox.Text));
                int chunk = (App.CMISVERSION >= 5) ? 8 : 32;
                for (int i = 0; i < Length; i += chunk)
                {
                    byte[] ReadValue = new byte[Length - i > chunk ? chunk : Length - i];
                    int temp = (TempStart + i) % 256;
                    msaManager.I2CWrite(0x7F, MemPage);
                    msaManager.ReadI2c(temp, ref ReadValue);
                    for (int j = 0; j < ReadValue.Length; j++)
                    {
                        table.Rows.Add(temp + j, ReadValue[j].ToString("X2"), Convert.ToString(Convert.ToUInt32(ReadValue[j]), 2).PadLeft(8, Convert.ToChar("0")), Convert.ToChar(ReadValue[j]));
                    }
                }
                grid.DataSource = table.Copy();
            }
            else
            {
                System.Windows.MessageBox.Show("Error: Address Required (0 to 255)");
            }
        }

        /// <summary>
        /// Reads the range of the I2C R/W tab into msaTableMultiRW.
        /// </summary>
        private void b_ReadMultiByte_Click(object sender, RoutedEventArgs e)
        {
            if (!msaManager.IsConnected())
            {
                Disconnected?.Invoke();
                return;
            }

            string start = tb_StartingAddressDecimal.Text;
            string end = tb_EndAddress.Text;
            monitorControl?.Invoke(true);
            if (msaManager.VerifyAddress(ref start) && msaManager.VerifyAddress(ref end))
            {
                ReadMultiByte(tb_StartingAddressDecimal, tb_EndAddress, msaTableMultiRW, msaGridMultiRW);
            }
            else
            {
                tb_StartingAddressDecimal.Text = "";
            }
            monitorControl?.Invoke(false);
        }

        /// <summary>
        /// Writes the rows of msaTableMultiRW to page MemPage: one burst from the first row's
        /// address when sequential write is on, else row by row.
        /// </summary>
        private void b_WriteMultiByte_Click(object sender, RoutedEventArgs e)
        {
            if (!msaManager.IsConnected())
            {
                Disconnected?.Invoke();
                return;
            }

            monitorControl?.Invoke(true);
            msaManager.I2CWrite(0x7F, MemPage);
            WriteMultiByteTable(msaTableMultiRW);
            monitorControl?.Invoke(false);
        }

        /// <summary>
        /// Writes a multi-byte table (Address, Hex, ...) to the current page, sequentially or row
        /// by row; a bad hex value stops the write with a message.
        /// </summary>
        private void WriteMultiByteTable(System.Data.DataTable table)
        {
            try
            {
                if (isSequentialWrite)
                {
                    System.Collections.Generic.List<byte> Data = new System.Collections.Generic.List<byte>();
                    int address = Convert.ToInt32(table.Rows[0][0]);
                    for (int i = 0; i < table.Rows.Count; i++)
                    {
                        Data.Add(byte.Parse(table.Rows[i][1].ToString(), System.Globalization.NumberStyles.HexNumber));
                    }
                    msaManager.I2CSequentialWrite(address, Data.ToArray());
                    System.Threading.Thread.Sleep(10);
                }
                else
                {
                    for (int i = 0; i < table.Rows.Count; i++)
                    {
                        int address = Convert.ToInt32(table.Rows[i][0]);
                        byte I2CData = byte.Parse(table.Rows[i][1].ToString(), System.Globalization.NumberStyles.HexNumber);
                        msaManager.I2CWrite(address, I2CData);
                        System.Threading.Thread.Sleep(10);
                    }
                }
            }
            catch (FormatException)
            {
                System.Windows.MessageBox.Show("Please validate your input value.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            catch (ArgumentOutOfRangeException) { }
            catch (IndexOutOfRangeException) { }
        }

        /// <summary>
        /// Asks for a CSV file and saves the table to it under the given title, through the
        /// given stream and writer.
        /// </summary>
        private static void SaveMultiByte(System.Data.DataTable table, string title, ref FileStream file, ref StreamWriter writer)
        {
            Microsoft.Win32.SaveFileDialog d = new Microsoft.Win32.SaveFileDialog();
            d.DefaultExt = ".csv";
            d.Filter = "Comma Separated Values (.csv)|*.csv";
            if (d.ShowDialog() != true)
            {
                return;
            }

            file = new FileStream(d.FileName.Replace(".csv", "") + ".csv", FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
            writer = new StreamWriter(file, System.Text.Encoding.ASCII);
            writer.WriteLine(DateTime.Now);
            writer.WriteLine(title + ": MultiByte Reading");
            writer.WriteLine("Address, Hex, Binary, ASCII");
            for (int i = 0; i < table.Rows.Count; i++)
            {
                writer.WriteLine(string.Format("{0},{1},{2},{3}", table.Rows[i][0], table.Rows[i][1], table.Rows[i][2], table.Rows[i][3]));
            }
            writer.Flush();
            writer.Close();
        }

        /// <summary>
        /// Saves the last multi-byte reading as CSV.
        /// </summary>
        private void b_SaveMultiByte_Click(object sender, RoutedEventArgs e)
        {
            SaveMultiByte(msaTableMultiRW, "SFP-DD passive host", ref fMultiByte, ref sMultiByte);
        }

        /// <summary>
        /// One flag drives sequential writing on the Load/Save, I2C R/W and I2C Advanced tabs; the
        /// three check boxes are kept in step.
        /// </summary>
        private void chb_sequWrite_Click(object sender, RoutedEventArgs e)
        {
            isSequentialWrite = (bool)(sender as System.Windows.Controls.CheckBox).IsChecked;

            chb_sequWrite.IsChecked = isSequentialWrite;
            chb_sequWriteMulti.IsChecked = isSequentialWrite;
            chb_sequWriteMultiAdv.IsChecked = isSequentialWrite;
        }

        /// <summary>
        /// Reads one byte of the DSFP board EEPROM at the decimal address into the data box (hex).
        /// </summary>
        private void btn_read_Click(object sender, RoutedEventArgs e)
        {
            if (!msaManager.IsConnected())
            {
                Disconnected?.Invoke();
                return;
            }

            byte data = 0;
            monitorControl?.Invoke(true);
            msaManager.EEPROM_Read(Convert.ToUInt32(tb_address.Text), ref data);
            tb_data.Text = data.ToString("X2");
            monitorControl?.Invoke(false);
        }

        /// <summary>
        /// Writes the hex data box to the DSFP board EEPROM at the decimal address.
        /// </summary>
        private void btn_write_Click(object sender, RoutedEventArgs e)
        {
            if (!msaManager.IsConnected())
            {
                Disconnected?.Invoke();
                return;
            }

            monitorControl?.Invoke(true);
            msaManager.EEPROM_Write(Convert.ToUInt32(tb_address.Text), Convert.ToByte(tb_data.Text, 16));
            monitorControl?.Invoke(false);
        }

        /// <summary>
        /// Advanced tab: takes the page typed in decimal; an empty box leaves MemPage unchanged.
        /// </summary>
        private void btn_setPageNum2_Click(object sender, RoutedEventArgs e)
        {
            if (tbox_pageNum2.Text != "")
            {
                byte page;
                if (byte.TryParse(tbox_pageNum2.Text, out page))
                    MemPage = page;
                else
                    System.Windows.MessageBox.Show("Please validate your input value.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Advanced tab: reads one byte at the slave address given in hex, then returns to 0xA0.
        /// </summary>
        private void b_ReadSingleByte2_Click(object sender, RoutedEventArgs e)
        {
            if (!msaManager.IsConnected())
            {
                Disconnected?.Invoke();
                return;
            }

            monitorControl?.Invoke(true);
            try
            {
                msaManager.cn.slaveAddress = Convert.ToByte(Convert.ToInt32(tb_ByteSlaveAdd.Text.Substring(0, 2), 16));
                ReadSingleByte(tb_ByteAddressDecimal2, tb_SingleByteHexadecimal2, tb_SingleByteMEmoryContentbinary2, tb_SingleByteASCII2);
            }
            catch (FormatException)
            {
                System.Windows.MessageBox.Show("Please validate your input value.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            catch (ArgumentOutOfRangeException)
            {
                System.Windows.MessageBox.Show("Please validate your input value.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            msaManager.cn.slaveAddress = 0xA0;
            monitorControl?.Invoke(false);
        }

        /// <summary>
        /// Advanced tab: writes one byte at the slave address given in hex, then returns to 0xA0.
        /// </summary>
        private void b_WriteSingleByte2_Click(object sender, RoutedEventArgs e)
        {
            if (!msaManager.IsConnected())
            {
                Disconnected?.Invoke();
                return;
            }

            monitorControl?.Invoke(true);
            try
            {
                msaManager.cn.slaveAddress = Convert.ToByte(Convert.ToInt32(tb_ByteSlaveAdd.Text.Substring(0, 2), 16));
                WriteSingleByte(tb_ByteAddressDecimal2, tb_SingleByteHexadecimal2);
            }
            catch (FormatException)
            {
                System.Windows.MessageBox.Show("Please validate your input value.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            catch (ArgumentOutOfRangeException)
            {
                System.Windows.MessageBox.Show("Please validate your input value.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            msaManager.cn.slaveAddress = 0xA0;
            monitorControl?.Invoke(false);
        }

        /// <summary>
        /// Advanced tab: reads the inclusive range start..end at the slave address given in hex into
        /// msaTableMultiRWAdv, then returns to 0xA0.
        /// </summary>
        private void b_ReadMultiByte2_Click(object sender, RoutedEventArgs e)
        {
            if (!msaManager.IsConnected())
            {
                Disconnected?.Invoke();
                return;
            }

            string strhex1 = tb_StartingAddressDecimal2.Text;
            string strhex2 = tb_EndAddress2.Text;
            monitorControl?.Invoke(true);
            if (msaManager.VerifyAddress(ref strhex1) && msaManager.VerifyAddress(ref strhex2))
            {
                try
                {
                    msaManager.cn.slaveAddress = Convert.ToByte(Convert.ToInt32(tb_SlaveAdd.Text.Substring(0, 2), 16));
                    ReadMultiByte(tb_StartingAddressDecimal2, tb_EndAddress2, msaTableMultiRWAdv, msaGridMultiRWAdv);
                }
                catch (FormatException)
                {
                    System.Windows.MessageBox.Show("Please validate your input value.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                catch (ArgumentOutOfRangeException)
                {
                    System.Windows.MessageBox.Show("Please validate your input value.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            else
            {
                tb_StartingAddressDecimal2.Text = "";
            }
            msaManager.cn.slaveAddress = 0xA0;
            monitorControl?.Invoke(false);
        }

        /// <summary>
        /// Advanced tab: writes msaTableMultiRWAdv at the slave address given in hex, then returns
        /// to 0xA0.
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
                msaManager.I2CWrite(0x7F, MemPage);
                WriteMultiByteTable(msaTableMultiRWAdv);
            }
            catch (ArgumentOutOfRangeException) { }
            catch (FormatException) { }
            msaManager.cn.slaveAddress = 0xA0;
            monitorControl?.Invoke(false);
        }

        /// <summary>
        /// Advanced tab: saves the last multi-byte reading as CSV.
        /// </summary>
        private void b_SaveMultiByte2_Click(object sender, RoutedEventArgs e)
        {
            SaveMultiByte(msaTableMultiRWAdv, "SFP-DD host", ref fMultiByte2, ref sMultiByte2);
        }
    }
}
