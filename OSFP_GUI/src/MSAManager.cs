using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Effects;
using System.Windows.Media.Media3D;
using System.Windows.Media.Animation;
using System.Threading;

namespace OSFP_GUI
{
    /// <summary>
    /// Facade over ConnectionManager that binds every call to MSAUsbInstance and decodes module
    /// register values. It keeps no lock, and its methods share scratch fields such as tempInt,
    /// tempReadBuff1 and ReadString, so calls must not run concurrently.
    /// </summary>
    class MSAManager
    {
        /// <summary>
        /// Every forwarding method passes MSAUsbInstance to this object, so changing the instance
        /// redirects all later calls to another adapter.
        /// </summary>
        public ConnectionManager cn;

        //******************************************Constructor**********************************//
        public MSAManager()
        {
            cn = new ConnectionManager();
        }
        //******************************************Private variables****************************//
        int tempPort = 0;
        private string tempReadString;
        private int tempInterval;
        private byte[] tempReadBuff1 = new byte[32];
        private byte[] tempReadBuff2 = new byte[32];
        private float tempFloat;
        private int tempInt;
        private string ReadString = "";
        private string asciiResult = "";
        //
        //********************************************USB interface Instance************************//
        public UInt16 MSAUsbInstance = 0;
        //
        //*****************************************USB Initial*********************************//

        /// <summary>
        /// Checks to see if a FTDI device is connected to the USB port, and that it's not yet open.
        /// </summary>
        public bool IsConnected()
        {
            return cn.IsConnected(MSAUsbInstance);
        }

        /// <summary>
        /// Get the amount of MYIO USB modules currently connected.
        /// </summary>
        public uint GetDeviceCount()
        {
            return cn.GetDeviceCount();
        }

        /// <summary>
        /// Connects to a currently unconnected MPSSE device, and configures the I2C peripheral interface.
        /// </summary>
        public bool Connect()
        {
            return cn.Connect(MSAUsbInstance);
        }

        /// <summary>
        /// Disconnect from the currently connected MPSSE device.
        /// </summary>
        public bool Disconnect()
        {
            return cn.Disconnect(MSAUsbInstance);
        }

        //
        //******************************USB GPIO Logic********************//

        /// <summary>
        /// Set value of a specific pin of USB MYIO module
        /// </summary>
        public bool SetPort(byte port, byte value)
        {
            return cn.SetPort(MSAUsbInstance, port, value);
        }


        /// <summary>
        /// Get value of a specific pin of USB MYIO module
        /// </summary>
        public byte GetPort(byte port)
        {
            return cn.GetPort(MSAUsbInstance, port);
        }

        //****************************************Firmaware Info****************************************//

        /// <summary>
        /// Get firmware info like FWDeviceID,FWRev and time and date of firmware identification
        /// </summary>
        public bool Ping(ref FWInfo PingInfo)
        {
            return cn.Ping(MSAUsbInstance, ref PingInfo);
        }

        /// <summary>
        /// Read I2C register data from MSAUSB Module
        /// </summary>
        public byte[] I2CRead(int registerAdress)
        {
            return cn.I2CRead(MSAUsbInstance, registerAdress);

        }

        /// <summary>
        /// Write I2C register data to MSAUSB Module
        /// </summary>
        public bool I2CWrite(int registerAdress, int registerValue)
        {

            return cn.I2CWrite(MSAUsbInstance, registerAdress, registerValue);
        }

        /// <summary>
        /// Configure i2c bus speed on bb
        /// </summary>
        public bool I2CConfig(I2CRate R)
        {
            return cn.I2CConfig(MSAUsbInstance, R);
        }

        //*********************************MPSSE IO EXPANDER PORT EXTENDER (PE)******************************//

        /// <summary>
        /// set specific PE slave address
        /// </summary>
        public bool SetPE(byte SlaveAdd, byte Val)
        {
            return cn.SetPE(MSAUsbInstance, SlaveAdd, Val);
        }

        /// <summary>
        /// get specific PE slave address
        /// </summary>
        public bool GetPE(byte SlaveAdd, ref byte Val)
        {
            return cn.GetPE(MSAUsbInstance, SlaveAdd, ref Val);
        }

        //*************************************MPSSE EEPROM WRITE & READ*************************************//

        /// <summary>
        /// Write value to specific EEPROM block
        /// </summary>
        public bool EEPROM_Write(byte block, byte Address, byte Data)
        {
            return cn.EEPROM_Write(MSAUsbInstance, block, Address, Data);
        }

        /// <summary>
        /// Read value from specific EEPROM block
        /// </summary>
        public bool EEPROM_Read(byte block, byte Address, ref byte Data)
        {
            return cn.EEPROM_Read(MSAUsbInstance, block, Address, ref Data);
        }


        //*************************************MSAUSB Internal ADC********************************************//

        /// <summary>
        /// Control internal LTC2607 ADC of MSAUSB board
        /// </summary>
        public bool GetIntADC(byte ADCchannel, ref byte receive_buffer)
        {
            return cn.GetIntADC(MSAUsbInstance, ADCchannel, ref receive_buffer);
        }
        //*****************************************MSAUSB Power Rate*************************************//
        /// <summary>
        /// Set MSAUSB board power limit(1,1.5,2 & 2.5 W)
        /// </summary>
        public bool SetPower(byte rate)
        {
            return cn.SetPower(MSAUsbInstance, rate);
        }

        //*****************************************MSAUSB Fan******************************************// 
        /// <summary>
        /// Turn ON and OFF MSA Cage Fan
        /// </summary>
        public bool SetFan_ON_OFF(byte Enable)
        {
            return cn.SetFan_ON_OFF(MSAUsbInstance, Enable);
        }

        //***********************************Set PWM****************************************//
        /// <summary>
        /// Set PWM for Fam control
        /// </summary>
        public bool Set_PWM(byte channel, byte value)
        {
            return cn.Set_PWM(MSAUsbInstance, channel, value);
        }

        //***********************************Current_sens**************************************//
        /// <summary>
        /// Get Crrent from MSAUSB
        /// </summary>
        public bool GetCurrent_sens(UInt16 Address, ref double Data)
        {
            return cn.GetCurrent_sens(MSAUsbInstance, Address, ref Data);
        }

        //**********************************Get_Voltage*****************************************//
        /// <summary>
        /// Get Voltage from MSAUSB
        /// </summary>
        public bool Get_VCC(ref double Data)
        {
            return cn.Get_VCC(MSAUsbInstance, ref Data);
        }
        public bool Get_VCCTX(ref double Data)
        {
            return cn.Get_VCCTX(MSAUsbInstance, ref Data);
        }
        public bool Get_VCCRX(ref double Data)
        {
            return cn.Get_VCCRX(MSAUsbInstance, ref Data);
        }

        //******************************************Get_temperature*******************************************//
        /// <summary>
        /// Get temperature MSAUSB
        /// </summary>
        public bool Get_temperature(ref double Data)
        {
            return cn.Get_temperature(MSAUsbInstance, ref Data);
        }

        /// <summary>
        /// Converting a byte of an array to its integer value
        /// </summary>
        public int  ReadBuffer(byte[] tempReadBuff, int index)
        {
            // Formatting the byte as hex and parsing it back returns the plain byte value, so 0xC3
            // gives 195. The index must be inside the returned buffer.
            tempReadString = tempReadBuff[index].ToString("X2");
            return StringIntoValue(tempReadString);
        }
        /// <summary>
        /// Parse byte value to integer
        /// </summary>
        public int StringIntoValue(string textvalue)
        {
            return int.Parse(textvalue, NumberStyles.HexNumber);
        }

        /// <summary>
        /// Set bit in a hex value
        /// </summary>
       public void SetBit(ref int val, BITS bitToSet)
        {
            // The flag is cast to byte, so only BIT0 to BIT7 have any effect. Higher BITS values
            // truncate to 0 and leave val unchanged.
            val = val | (byte)bitToSet;
        }

        /// <summary>
        /// Clear a bit in a hex value
        /// </summary>
        public void ClearBit(ref int val,BITS  bitToClr)
        {
            // The byte cast limits the mask to bits 0 to 7. ~ is applied after promotion to int,
            // so bits above 7 in val are kept.
            val = val & ~(byte)bitToClr;
        }

        /// <summary>
        /// Check if hex value has a specific bit set
        /// </summary>
        public bool IsBitSet(int val,BITS bitToCheck)
        {
            // A flag of BIT8 or higher casts to 0, so this check is always true for it.
            if ((val & (byte)bitToCheck) == (byte)bitToCheck)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Converting a hex string to binary
        /// </summary>
        public string hex2binary(string hexvalue)
        {
            tempReadString = "";
            tempReadString = Convert.ToString(Convert.ToInt32(hexvalue, 16), 2);
            return tempReadString;
        }

        /// <summary>
        /// Verifys if address is betweeen range 0 - 255 if not it returns false
        /// </summary>
        public bool VerifyAddress(ref string textEntry)
        {
            int num = 0;
            if (textEntry.Length < 1)
            {
                return false;
            }
            else
            {
                // Non-numeric text returns false, as does empty text.
                if (!int.TryParse(textEntry, out num)) return false;
                if ((num < 0) || (num > 255))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns text with specific length
        /// </summary>
        public string ReturnStringWithSpecificLength(string str, int length)
        {

            if (str.Length > length)
            {
                // Longer strings keep their leftmost characters, so "ABC" with length 2 becomes
                // "AB". Shorter strings are left-padded with zeros, so "5" becomes "05".
                str = str.Remove(length, (str.Length - length));
            }

            else if (str.Length < length)
            {
                for (int i = str.Length; i < length; i++)
                {
                    str = str.Insert(0, "0");
                }
            }
            return str;
        }

        /// <summary>
        /// Returns valid hex string
        /// </summary>
        public string HexString(string str)//Hexstring detection
        {
            for (int i = 0; i < str.Length; i++)
            {
                // Any character that is not a hex digit becomes '0'. Replace changes every
                // occurrence of that character, not only the one at i.
                if (!Uri.IsHexDigit(str[i]))
                {
                    str = str.Replace(str[i], '0');
                }
            }
            return str;
        }

        /// <summary>
        /// Returns true if the OSFP module is connected to the Adapter if not it returns false
        /// </summary>
        public bool IsModulePresent()
        {
            tempPort = cn.GetPort(MSAUsbInstance, 1);

            // Port 1 bit 4 set means no module is present; clear means a module is inserted.
            if (IsBitSet(tempPort,BITS.BIT4))
            {

                return false;
            }
            else
            {

                return true;
            }
        }
        /// <summary>
        /// Sets port 1 to 1 to select the module
        /// </summary>
        public void  SelectModule()
        {
             cn.SetPort(MSAUsbInstance, 1, 1);
        }

        /// <summary>
        /// Checks if the interrupt bit is set
        /// </summary>
        public bool SWInterrupt()
        {
            tempPort = cn.GetPort(MSAUsbInstance, 1);

            if (IsBitSet(tempPort,BITS.BIT1))
            {

                // The 10 ms pause happens only when the interrupt bit is set, before reporting it.
                Thread.Sleep(10);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Checks if the interrupt bit is set
        /// </summary>
        public bool HWInterrupt()
        {

            // This reads byte 2 of the currently selected page. No page select is written first,
            // so the result depends on the last value written to register 0x7F.
            tempReadBuff1 = cn.I2CRead(MSAUsbInstance, (UInt16)(0x02));
            tempReadString = tempReadBuff1[0].ToString("X2");
            tempInterval = StringIntoValue(tempReadString);

            if ((IsBitSet(tempInterval,BITS.BIT1)))
            {

                Thread.Sleep(10);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Checks if Rate Selection byte 195 bit 5 is set
        /// </summary>
        public bool NoRateSelected()
        {
            // Writing 0 to register 0x7F selects page 0 before reading byte 0xC3 (195).
            cn.I2CWrite(MSAUsbInstance, 0x7f, (byte)(0x00));
            if (IsBitSet(ReadBuffer(cn.I2CRead(MSAUsbInstance, (UInt16)(0xC3)),0),BITS.BIT5))
            {


                return true;
            }
            else
            {


                return false;
            }
        }

        /// <summary>
        /// Checks if Page 0X00 byte 141 is set
        /// </summary>
        public bool ExtendedRateSelected()
        {
            // Extended rate requires bit 3 set and bit 2 clear in byte 0xDD, plus bit 0 of byte
            // 0x8D. The page is not selected here, so the caller must have page 0 active. Each
            // call reads the registers again.
            if (!(IsBitSet(ReadBuffer(cn.I2CRead(MSAUsbInstance, (UInt16)(0xDD)),0),BITS.BIT2)) 
                && IsBitSet(ReadBuffer(cn.I2CRead(MSAUsbInstance, (UInt16)(0xDD)),0),BITS.BIT3) 
                && IsBitSet(ReadBuffer(cn.I2CRead(MSAUsbInstance, (UInt16)(0x8D)),0),BITS.BIT0))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Checks if Rate by Application  bit 2 and 3  is set
        /// </summary>
        public bool RateByApplicationSelected()
        {
            // Rate by application requires bit 2 of byte 0xDD set and bit 3 clear, which is the
            // opposite combination to ExtendedRateSelected.
            if (IsBitSet(ReadBuffer(cn.I2CRead(MSAUsbInstance, (UInt16)(0xDD)),0),BITS.BIT2) 
                && !IsBitSet(ReadBuffer(cn.I2CRead(MSAUsbInstance, (UInt16)(0xDD)),0),BITS.BIT3))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Returns Hex Value read from adress 
        /// </summary>
        public int ReadAddress(int address,int index)
        {
            return ReadBuffer(cn.I2CRead(MSAUsbInstance, address),index);
        }

        /// <summary>
        /// Returns Hex Value read from adress 
        /// </summary>
        public int ReadAddresses(int address, int index, ref byte[] ReadBuff)
        {
            // A new 32-byte buffer replaces the caller's array before the read fills it, so the
            // caller always receives a fresh array.
            ReadBuff = new byte[32];
            return ReadBuffer(cn.I2CReadd(MSAUsbInstance, address, ref ReadBuff), index);
        }
           

        //Reads over two addresses and conatenates lsb msb
        //Primarily used for Temperature and Voltage
        /// <summary>
        /// Read and parses from two address
        /// </summary>
        public UInt16 ReadXBuffer(int address,int length)
        {
            byte msb = 0;
            byte lsb = 0;
            tempReadBuff1 = cn.I2CRead(MSAUsbInstance, (UInt16)address);
            msb = tempReadBuff1[1];
            lsb = tempReadBuff1[0];
            // The byte at index 0 becomes the high byte and index 1 the low byte. For example,
            // [0x19, 0x80] gives 0x1980 = 6528. The length argument is not used, and the read
            // buffer must hold at least two bytes.
            UInt16 result = (UInt16)((lsb << 8) | msb);

           return result;
        }
        /// <summary>
        /// Calculate temperature
        /// </summary>
        public float TemperatureMeasurement()
        {
            // Reads two bytes from address 22 as a signed 16-bit value with 1/256 degree
            // resolution. For example, 0x1980 gives 6528/256 = 25.5, and 0xFF00 gives -256/256 =
            // -1.0.
            tempInt = (int)(ReadXBuffer(22,2));
           //2's complement the value

            return (float)Calculate2sComplement16((UInt16)tempInt) / 256;
        }

        /// <summary>
        /// Parse temperature value to signed integer
        /// </summary>
        public int Calculate2sComplement16(UInt16 value)
        {

            bool isNegative = (value & 0x8000) != 0;
            // For negative values, ~value + 1 is taken as an int and then truncated to ushort to
            // give the magnitude. For example, 0xFF00 gives 0x0100, which is returned as -256.
            // 0x8000 gives -32768.
            if (isNegative) return (-(ushort)(~value + 1));
            return value;
        }

        /// <summary>
        /// Read and parses supply voltage value from memory address
        /// </summary>
        public float SuplyVoltageMeasurements()
        {
            // The value at address 26 is unsigned in units of 0.0001 V. For example, 33000 gives
            // 3.3.
            tempInt = (int)ReadXBuffer(26, 2);
            return (float)tempInt / 10000;
        }

        /// <summary>
        /// Read and parses Baud rate select value from memory address
        /// </summary>
        public int ReadSquelch(UInt16 address)
        {
            cn.I2CWrite(MSAUsbInstance, 0x7f, (byte)(0x00));
            return ReadBuffer(cn.I2CRead(MSAUsbInstance, (UInt16)address),0);
        }

        public void RxTxTempVccCheckBox(int Address,BITS bit,bool cbChecked)
        {
            tempInt = ReadAddress((UInt16)Address,0);
            if (cbChecked)
            {
                SetBit(ref tempInt, bit);
                I2CWrite((ushort)Address, (ushort)tempInt);
            }
            else
            {
                ClearBit(ref tempInt, bit);
                I2CWrite((ushort)Address, (ushort)tempInt);
            }
        }
        public void RxTxTempVccCheckBox(int Address, BITS bit, bool cbChecked,int page)
        {
            // Register 127 selects the page before the read-modify-write, so both the read and the
            // write apply to that page.
            I2CWrite((ushort)127, (ushort)page);
            tempInt = ReadAddress((UInt16)Address,0);
            if (cbChecked)
            {
                SetBit(ref tempInt, bit);
                I2CWrite((ushort)Address, (ushort)tempInt);
            }
            else
            {
                ClearBit(ref tempInt, bit);
                I2CWrite((ushort)Address, (ushort)tempInt);
            }
        }
        //3 power class checkBox check
        public void LimitedPower(int Address, BITS bit1, BITS bit2, bool cbChecked)
        {
            // The read-modify-write preserves the other bits of the register. Checked sets both
            // bits; unchecked clears bit1 and still sets bit2.
            tempInt = ReadAddress((UInt16)Address,0);
            if (cbChecked)
            {
                SetBit(ref tempInt, bit1);
                SetBit(ref tempInt, bit2);
                I2CWrite((ushort)Address, (ushort)tempInt);
            }
            else
            {
                ClearBit(ref tempInt,bit1);
                SetBit(ref tempInt, bit2);
                I2CWrite((ushort)Address, (ushort)tempInt);
            }

        }

        //5 power class checkBox check
        public void FullPower(int Address, BITS bit1, BITS bit2, bool cbChecked)
        {
            // Checked sets bit1 and clears bit2; unchecked sets both bits. Both paths always set
            // bit1.
            tempInt = ReadAddress((UInt16)Address,0);
            if (cbChecked)
            {
                SetBit(ref tempInt, bit1);
                ClearBit(ref tempInt, bit2);
                I2CWrite((ushort)Address, (ushort)tempInt);
            }
            else
            {
                SetBit(ref tempInt, bit1);
                SetBit(ref tempInt, bit2);
                I2CWrite((ushort)Address, (ushort)tempInt);
            }

        }

        public void  RxApplicationSelect(int Address,string str)
        {
            // The text is cut or padded to two characters before the hex parse, so only values
            // 0x00 to 0xFF are written.
            str = ReturnStringWithSpecificLength(str, 2);
            str = HexString(str);
            I2CWrite((UInt16)Address, (UInt16)int.Parse(str, NumberStyles.HexNumber));
        }

        public string AscciiDisplay(int Address, int length,int page)
        {
            ReadString = "";
            asciiResult = "";
            I2CWrite((UInt16)127, (UInt16)page);
            tempReadBuff1 = I2CRead((UInt16)Address);
            for (int i = 0; i < length; i++)
            {
                ReadString += tempReadBuff1[i].ToString("X2");
                tempInt = StringIntoValue(tempReadBuff1[i].ToString("X2"));

                // Each byte becomes the char with that code. Length must not exceed the returned
                // buffer size.
                asciiResult = asciiResult + Convert.ToChar(tempInt);
            }
            return asciiResult;
        }

        public string vendorOUI()
        {
            ReadString = "";
            I2CWrite((UInt16)127, (UInt16)0x00);
            tempReadBuff1 = I2CRead((UInt16)165);
            for (int i = 0; i < 3; i++)
            {
                ReadString += tempReadBuff1[i].ToString("X2");
            }
            return ReadString;
        }

        public string CenteredWavelength()
        {
            ReadString = "";
            I2CWrite((UInt16)127, (UInt16)0x00);
            tempReadBuff1 = I2CRead((UInt16)186);
            for (int i = 0; i < 2; i++)
            {
                ReadString += tempReadBuff1[i].ToString("X2");
            }
            // Bytes 186 to 187 form a big-endian value in steps of 0.05 nm. For example, 0x6590 =
            // 26000 gives 1300. The integer division drops the fraction.
            tempInt = StringIntoValue(ReadString);
            tempInt = (int)(tempInt / 20);
            return (tempInt.ToString());
        }

        public string WavelengthTolerance()
        {
            ReadString = "";
            I2CWrite((UInt16)127, (UInt16)0x00);
            tempReadBuff1 = I2CRead((UInt16)188);
            for (int i = 0; i < 2; i++)
            {
                ReadString += tempReadBuff1[i].ToString("X2");
            }
            tempInt = StringIntoValue(ReadString);
            // Bytes 188 to 189 are in steps of 0.005 nm. For example, 0x0064 = 100 gives 0.5,
            // which is truncated to 0.
            tempInt = (int)(tempInt / 200f);
            return (tempInt.ToString());
        }

        /// <summary>
        /// Calculates checksum values for byte 128 - 190
        /// </summary>
        public string CheckSum128190Val()
        {
            int val2 = 0;
            string val = "";
            I2CWrite((UInt16)127, (UInt16)0x00);
            tempReadBuff1 = I2CRead((UInt16)128);

            I2CWrite((UInt16)127, (UInt16)0x00);
            tempReadBuff2 = I2CRead((UInt16)160);
            tempInt = 0;
            tempInterval = 0;
            // Adds 32 bytes from 128 to 159 and 31 bytes from 160 to 190, so the checksum byte at
            // 191 is excluded.
            for (int i = 0; i < 32; i++)
            {
                tempInt += StringIntoValue(tempReadBuff1[i].ToString("X2"));
            }

            for (int i = 0; i < 31; i++)
            {
                tempInterval += StringIntoValue(tempReadBuff2[i].ToString("X2"));
            }
            val2 = tempInterval + tempInt;
            val = val2.ToString("X4");

            // Characters 2 to 3 of the X4 text are the low byte of the sum. For example, a sum of
            // 0x1A3C gives "3C". A sum above 0xFFFF would produce five digits and shift which
            // characters are taken.
            return val.Substring(2, 2);
        }

        public string VendorSpecific()
        {
            ReadString = "";
            I2CWrite((UInt16)127, (UInt16)0x00);
            tempReadBuff1 = I2CRead((UInt16)224);
            for (int i = 0; i < 32; i++)
            {
                ReadString += tempReadBuff1[i].ToString("X2");
            }
            return ReadString;
        }

        /// <summary>
        /// Calculates checksum values for byte 192 -  222
        /// </summary>
        public string CheckSum192222val()
        {
            string val = "";
            I2CWrite((UInt16)127, (UInt16)0x00);
            tempReadBuff1 = I2CRead((UInt16)192);
            tempInt = 0;
            // Adds bytes 192 to 222 and returns the low byte of the sum as two hex digits,
            // excluding byte 223.
            for (int i = 0; i < 31; i++)
            {
                tempInt += StringIntoValue(tempReadBuff1[i].ToString("X2"));
            }
            val = tempInt.ToString("X4");

            return val.Substring(2, 2);

        }

        //Identifier Type
        public string ModuleID()
        {

            I2CWrite((UInt16)127, (UInt16)0x00);
            tempInt = ReadAddress(128,0);
           
            Identifier MODULEID;
             MODULEID = (Identifier)(byte)(tempInt);
            // Values 18 to 127 without their own enum name are reported as CXP. Defined values
            // such as 0x12 (CXP_28) are shown by their own name.
            if (tempInt >= 18 && tempInt <= 127 && !Enum.IsDefined(typeof(Identifier), MODULEID))
            {
                return Identifier.CXP.ToString();
            }
            if (tempInt >= 128 && tempInt <= 255)
            {
                return Identifier.VENDOR_SPECIFIC.ToString();
            }
            else
            {
                return MODULEID.ToString();
            }


        }
        //Connector Type
        public string ConnectorID()
        {
            I2CWrite((UInt16)127, (UInt16)0x00);
            tempInt = ReadAddress(130,0);
            Connector CONNECTORID;

            CONNECTORID = (Connector)(byte)(tempInt);
            // Values 14 to 31 and 37 to 127 are reported as Reserved and 128 to 255 as
            // Vendor_specific. The remaining values use their enum names.
            if (tempInt >= 14 &&tempInt <= 31 ||  tempInt >= 37 && tempInt <= 127)
            {
                return Connector.Reserved.ToString();
            }

            if (tempInt >= 128 && tempInt <= 255)
            {
                return Connector.Vendor_specific.ToString();
            }

            else
            {
                return CONNECTORID.ToString();
            }
        }

        /// <summary>
        /// Returns bitrate value from memory address
        /// </summary>
        public string BitrateVal()
        {
           
            I2CWrite((UInt16)127, (UInt16)0x00);
            tempInt = ReadAddress(140,0);
            // A value of 255 in byte 140 means the rate is taken from byte 222 in units of 250.
            // Otherwise byte 140 is in units of 100. For example, 103 gives 10300.
            if (tempInt == 255)
            {
                tempFloat = (float)ReadAddress(222,0);
                return (tempFloat * 250).ToString();
            }
            tempFloat = (float)ReadAddress(140,0);
            return (tempFloat * 100).ToString();
        }

        public string ReadxByte(int address,int page, int bytenumber)
        {
            ReadString = "";
            I2CWrite((UInt16)127, (UInt16)page);
            tempReadBuff1 = I2CRead((UInt16)address);
            for (int i = 0; i < bytenumber; i++)
            {
                ReadString += tempReadBuff1[i].ToString("X2");
            }
            // At most the first two bytes are returned.
            return ReadString.Substring(0, Math.Min(4, ReadString.Length));
        }
    }
}
