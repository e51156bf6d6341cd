/*
 * Wraps one ConnectionManager for a plugged-in module and adds register-level helpers on top of
 * it. Most public methods forward straight to that connection, while the rest read and write
 * module registers over I2C and decode the bytes into bits, signed 16-bit values, hex strings,
 * ASCII text, identifiers and checksums. Before reading an upper-page register, most helpers write
 * the page number to register 0x7F, so their reads depend on that write happening first.
 * App.CMISVERSION chooses between 32-byte and 8-byte reads, both in the constructor and again
 * inside several methods. Many methods share the same scratch fields and overwrite them on every
 * call.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using QUAREDEX.Wrapper;

namespace QUAREDEX
{
    /// <summary>
    /// Used in ibo comunication.
    /// </summary>
    public class MSAManager
    {
        public ushort MSAUsbInstance;
        /// <summary>
        /// Every device operation in this class goes through this connection, and the forwarding
        /// methods return its results unchanged.
        /// </summary>
        public ConnectionManager cn;
        /// <summary>
        /// Set by the constructor from the device type. IsModulePresent and SelectModule branch on
        /// it. Device types not listed in the switch, and the parameterless constructor, leave it
        /// at 0.
        /// </summary>
        public int DeviceId = 0;

        /// <summary>
        /// Scratch fields shared by many methods. Each call overwrites them, so a value left by one
        /// method must not be relied on by another.
        /// </summary>
        int tempPort = 0;
        /// <summary>
        /// Sized by the constructor, but HWInterrupt, AscciiDisplay, vendorOUI, CheckSum128190Val
        /// and others replace this field with arrays of other lengths.
        /// </summary>
        byte[] tempReadBuff1;
        byte[] tempReadBuff2;
        string tempReadString;
        int tempInterval = 0;
        float tempFloat;
        int tempInt;

        /// <summary>
        /// Both strings accumulate output and are reset to "" at the start of each method that
        /// builds them.
        /// </summary>
        string ReadString = "";
        string asciiResult = "";

        /// <summary>
        /// Stores the connection and USB instance, maps the device type to a numeric DeviceId, and
        /// sizes the two scratch buffers from the CMIS version read at construction time.
        /// </summary>
        public MSAManager(DEVICETYPE type, ushort usbInst)
        {
            cn = new ConnectionManager(type, usbInst);
            MSAUsbInstance = usbInst;

            // The numbers 0 to 8 are the identities that IsModulePresent and SelectModule test.
            // For example, SFP_DD becomes 3.
            switch (type)
            {
                case DEVICETYPE.QDD: DeviceId = 0; break;
                case DEVICETYPE.OSFP: DeviceId = 1; break;
                case DEVICETYPE.TELBETRO_TR: DeviceId = 2; break;
                case DEVICETYPE.SFP_DD: DeviceId = 3; break;
                case DEVICETYPE.QSFP: DeviceId = 4; break;
                case DEVICETYPE.FENNOVEL_TR: DeviceId = 5; break;
                case DEVICETYPE.DSFP: DeviceId = 6; break;
                case DEVICETYPE.TELBETRO_112: DeviceId = 7; break;
                case DEVICETYPE.OSFP_XD: DeviceId = 8; break;
            }
            //In CmisV5.0 we have to read 8 bytes at a time
            tempReadBuff1 = (App.CMISVERSION < 5) ? new byte[32] : new byte[8];
            tempReadBuff2 = (App.CMISVERSION < 5) ? new byte[32] : new byte[8];
        }

        /// <summary>
        /// Leaves DeviceId at 0 and both scratch buffers null until some method assigns them.
        /// </summary>
        public MSAManager() { cn = new ConnectionManager(); }

        #region new methods

        /// <summary>
        /// The methods in this region pass their arguments to the connection and return its answer
        /// unchanged. A few of them call a member with a different spelling, such as
        /// EnableDisablePasswordProtection or GetHWRev.
        /// </summary>
        public bool IsConnected()
        {
            return cn.IsConnected();
        }

        public bool Connect()
        {
            return cn.Connect();
        }

        public bool Disconnect() { return cn.Disconnect(); }

        public bool SetPort(byte port, byte value)
        {
            return cn.SetPort(port, value);
        }

        public byte GetPort(byte port)
        {
            return cn.GetPort(port);
        }

        public byte[] I2CRead(int registerAdress) { return cn.I2CRead(registerAdress); }

        public bool I2CWrite(int registerAdress, int registerValue) { return cn.I2CWrite(registerAdress, registerValue); }
        /// <summary>
        /// Unlike I2CRead, which returns a new array, this fills a caller-sized buffer passed by
        /// ref. The helpers below use it when they need a specific byte count.
        /// </summary>
        public bool ReadI2c(int registerAddress, ref byte[] bufferToRead) { return cn.ReadI2c(registerAddress, ref bufferToRead); }

        public bool I2CSequentialWrite(int registerAddress, byte[] Value) { return cn.I2CSequentialWrite(registerAddress, Value); }

        public bool GetApiVersion(int[] version) { return cn.GetApiVersion(version); }

        public byte[] QueryStatus(ushort delay) { return cn.QueryStatus(delay); }

        public byte[] EnterPassword(uint password) { return cn.EnterPassword(password); }

        public byte[] ChangePassword(uint new_password) { return cn.ChangePassword(new_password); }

        public byte[] EnableDisablePasswordPotection(byte enable_disable_protection) { return cn.EnableDisablePasswordProtection(enable_disable_protection); }

        public byte[] AbortProcessing() { return cn.AbortProcessing(); }

        public byte[] ModuleFeatures() { return cn.ModuleFeatures(); }

        public byte[] FirmwareUpdateFeatures() { return cn.FirmwareUpdateFeatures(); }

        public byte[] PerformanceDataMonitoringFeatures() { return cn.PerformanceDataMonitoringFeatures(); }

        public byte[] BertDiagnosticsFeatures() { return cn.BertDiagnosticsFeatures(); }

        public byte[] GetFirmwareInfo() { return cn.GetFirmwareInfo(); }

        public byte[] StartFirmwareDownload(byte[] image, uint image_size) { return cn.StartFirmwareDownload(image, image_size); }

        public byte[] AbortFirmwareDownload() { return cn.AbortFirmwareDownload(); }

        public byte GetEPLPages() { return cn.GetEPLPages(); }

        public uint GetTWIMaxWrites() { return cn.GetTWIMaxWrites(); }

        public bool WriteFirmwareImageLPL(byte[] image, uint image_size, byte[] receive_status_flag) { return cn.WriteFirmwareImageLPL(image, image_size, receive_status_flag); }

        public bool WriteFirmwareImageEPL(byte[] image, uint image_size, byte[] receive_status_flag) { return cn.WriteFirmwareImageEPL(image, image_size, receive_status_flag); }

        public byte[] FirmwareDownloadComplete() { return cn.FirmwareDownloadComplete(); }

        public byte[] RunImage(byte reset_mode, ushort delay) { return cn.RunImage(reset_mode, delay); }

        public byte[] CommitImage() { return cn.CommitImage(); }

        public byte[] CopyFirmwareImage(byte copy_direction) { return cn.CopyFirmwareImage(copy_direction); }

        public bool ReadFirmwareImageLPL(uint image_size, byte[] receive_image, byte[] receive_addr, byte[] receive_status_flag) { return cn.ReadFirmwareImageLPL(image_size, receive_image, receive_addr, receive_status_flag); }

        public bool ReadFirmwareImageEPL(uint image_size, byte[] receive_image, byte[] receive_status_flag) { return cn.ReadFirmwareImageEPL(image_size, receive_image, receive_status_flag); }

        public uint GetImageArraySize(uint read_back_file_size) { return cn.GetImageArraySize(read_back_file_size); }

        public uint GetImageArraySizeLPL(uint read_back_file_size) { return cn.GetImageArraySizeLPL(read_back_file_size); }

        public uint GetAddressOfBlockArraySize(uint read_back_file_size) { return cn.GetAddressOfBlockArraySize(read_back_file_size); }

        public uint GetAddressOfBlockArraySizeLPL(uint read_back_file_size) { return cn.GetAddressOfBlockArraySizeLPL(read_back_file_size); }

        public uint GetStatusFlagArraySize(uint read_back_file_size) { return cn.GetStatusFlagArraySize(read_back_file_size); }

        public uint GetStatusFlagArraySizeLPL(uint read_back_file_size) { return cn.GetStatusFlagArraySizeLPL(read_back_file_size); }

        public byte[] PMControls(byte mode, byte clear_latches) { return cn.PMControls(mode, clear_latches); }

        public byte[] PMAdditionalFeatures() { return cn.PMAdditionalFeatures(); }

        public byte[] ModulePMUsingLPL(byte clear_latch, byte selected_PM_data) { return cn.ModulePMUsingLPL(clear_latch, selected_PM_data); }

        public bool ModulePMUsingEPL(byte clear_latch, byte selected_PM_data, byte[] receive_buffer) { return cn.ModulePMUsingEPL(clear_latch, selected_PM_data, receive_buffer); }

        public byte[] PMHostSideLaneLPL(byte clear_latch, uint bitmask, byte selected_PM_data) { return cn.PMHostSideLaneLPL(clear_latch, bitmask, selected_PM_data); }

        public bool PMHostSideLaneEPL(byte clear_latch, uint bitmask, byte selected_PM_data, byte[] receive_buffer) { return cn.PMHostSideLaneEPL(clear_latch, bitmask, selected_PM_data, receive_buffer); }

        public byte[] PMMediaSideLaneLPL(byte clear_latch, uint bitmask, ushort selected_PM_data) { return cn.PMMediaSideLaneLPL(clear_latch, bitmask, selected_PM_data); }

        public bool PMMediaSideLaneEPL(byte clear_latch, uint bitmask, ushort selected_PM_data, byte[] receive_buffer) { return cn.PMMediaSideLaneEPL(clear_latch, bitmask, selected_PM_data, receive_buffer); }
        
        public byte[] DataPathRelatedLPL(byte clear_latch, uint bitmask, byte selected_PM_data) { return cn.DataPathRelatedLPL(clear_latch, bitmask, selected_PM_data); }

        public bool DataPathRelatedEPL(byte clear_latch, uint bitmask, byte selected_PM_data, byte[] receive_buffer) { return cn.DataPathRelatedEPL(clear_latch, bitmask, selected_PM_data, receive_buffer); }

        public byte[] DataMonitoringRecordingControls(byte mode, byte clear_latches) { return cn.DataMonitoringRecordingControls(mode, clear_latches); }

        public byte[] DataMonitoringRecordingAdvertisement() { return cn.DataMonitoringRecordingAdvertisement(); }

        public byte[] TemperatureHistogram(byte selected_PM_data) { return cn.TemperatureHistogram(selected_PM_data); }

        public byte[] Loopbacks() { return cn.Loopbacks(); }

        public byte[] CheckCDBLicense(byte[] license, uint checksum, ushort license_size) { return cn.CheckCDBLicense(license, checksum, license_size); }

        public byte[] PILicense(byte[] license, uint checksum, ushort licenseSize) { return cn.PILicense(license, checksum, licenseSize); }

        public byte[] GetHwRev(byte[] revBuff) { return cn.GetHWRev(revBuff); }

        public bool SetPE(byte Val) { return cn.SetPE(Val); }

        public bool GetPE(ref byte Val) { return cn.GetPE(ref Val); }

        public bool EEPROM_Write(uint Address, byte Data) { return cn.EEPROM_Write(Address, Data); }


        public bool EEPROM_Read(uint Address, ref byte Data) { return cn.EEPROM_Read(Address, ref Data); }

        public bool SetPower(byte rate) { return cn.SetPower(rate); }

        /// <summary>
        /// Val starts at 0 and the bool returned by the connection is discarded, so the result is
        /// whatever the call leaves in Val. The same holds for the four voltage readers and
        /// Get_temperature below.
        /// </summary>
        public double GetCurrent_sens(ushort Address)
        { double Val = 0; cn.Get_currentSense(Address, ref Val); return Val; }

        public double Get_VCC()
        { double Val = 0; cn.Get_VCC(ref Val); return Val; }

        public double Get_VCC1()
        { double Val = 0; cn.Get_VCC1(ref Val); return Val; }

        public double Get_VCCTX()
        { double Val = 0; cn.Get_VCCTX(ref Val); return Val; }

        public double Get_VCCRX()
        { double Val = 0; cn.Get_VCCRX(ref Val); return Val; }

        public double Get_temperature(byte select)
        { double Val = 0; cn.Get_temperature(select, ref Val); return Val; }

        public bool Set_Module_VCC(float voltage) { return cn.Set_Module_VCC(voltage); }

        public bool Set_Noise_Amplitude(byte amp) { return cn.Set_VCC_Noise_Amplitude(amp); }

        public bool Set_VCC_Noise_frequency(int Frequency) { return cn.Set_VCC_Noise_Frequency(Frequency); }

        #endregion

        #region Read methods

        /// <summary>
        /// @tempReadString = I2C strings 
        /// @Return, Convert temp to int value
        /// </summary> 
        public int ReadBuffer(byte[] tempReadBuff, int index)
        {
            // Formats one byte as two hex digits and parses them back, so the result is simply the
            // byte value. For example, 0xA5 gives "A5", which gives 165.
            tempReadString = tempReadBuff[index].ToString("X2");
            // hex string to bit value
            return StringIntoValue(tempReadString);
        }

        /// <summary>
        /// Parses the text as hexadecimal. Non-hex text throws FormatException. When the helpers
        /// concatenate two bytes, as in "6608", the result is their 16-bit value, 26120.
        /// </summary>
        public int StringIntoValue(string textvalue)
        {
            int intValue;

            //For string to hex value
            intValue = int.Parse(textvalue, NumberStyles.HexNumber);
            return intValue;
        }

        public void SetBit(ref int val, BITS bitToSet)
        {
            // The enum value is narrowed to a byte first, so only mask bits within the low eight
            // take effect. The higher bits of val are left as they are.
            val |= (byte)(uint)bitToSet;
        }

        public void ClearBit(ref int val, BITS bitToClr)
        {
            // ~ promotes the byte mask to int with all upper bits set, so this clears only the
            // masked low bits and keeps everything above bit 7.
            val &= ~(byte)(uint)bitToClr;
        }

        public bool IsBitSet(int val, BITS bitToCheck)
        {
            // Returns true only when every bit of the mask is set in val. With a multi-bit mask,
            // partial matches count as false.
            if ((val & (byte)(uint)bitToCheck) == (byte)(uint)bitToCheck)
                return true;
            else
                return false;
        }

        public string hex2binary(string hexvalue)
        {
            tempReadString = "";
            // Parses the text as base-16 and writes base-2 without leading zeros. For example,
            // "0A" gives "1010". The result also overwrites the shared tempReadString.
            tempReadString = Convert.ToString(Convert.ToInt32(hexvalue, 16),  /*From base*/ 2);
            return tempReadString;
        }

        public bool VerifyAddress(ref string textEntry)
        {
            int val = 0;
            // The ref string is never changed. A null entry throws on Length before any check.
            // Text such as "-1" or "300" parses but fails the range test.
            if (textEntry.Length < 1)
                return false;
            // Non-numeric text returns false; only 0 to 255 passes.
            if (!int.TryParse(textEntry, out val))
                return false;
            if (val < 0 || val > 255)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// texboxlength( like; textbox1, 1 textbox2, nth textbox- length) must be passed
        /// </summary>
        /// <param name="str"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public string ReturnStringWithSpecificLength(string str, int length)
        {
            // Truncates from the right or pads zeros on the left. For length 2: "5" gives "05",
            // "ABC" gives "AB", and "12" is returned as is.
            if (str.Length > length)
                str = str.Remove(length, str.Length - length);
            else if (str.Length < length)
            {
                for (int i = str.Length; i < length; i++)
                {
                    str = str.Insert(0, "0");       //0 make 0x05  5-->05
                }
            }

            return str;
        }

        public string HexString(string str)
        {

            for (int i = 0; i < str.Length; i++)
            {
                // Keeps hexadecimal digits; any other character, and every copy of it, becomes
                // '0'.
                if (Uri.IsHexDigit(str[i]))
                {
                    continue;
                }
                else
                {
                    // Replace swaps every copy of the character for a single '0' of the same
                    // length, so later indexes stay valid. For example, "G5" gives "05".
                    str = str.Replace(str[i], '0');
                }
            }
            return str;
        }

        public bool IsModulePresent()
        {
            // The module is reported present when the tested port bit is clear. OSFP, TELBETRO_TR,
            // DSFP and OSFP_XD use bit 4 of port 1, while SFP_DD uses bit 3 of port 3.
            if (this.DeviceId == 1 || this.DeviceId == 2 || this.DeviceId == 6)
            {
                tempPort = cn.GetPort(1);
                return !IsBitSet(tempPort, BITS.BIT4);
            }
            else if (this.DeviceId == 3)
            {
                tempPort = cn.GetPort(3);
                return !IsBitSet(tempPort, BITS.BIT3);
            }
            else if (this.DeviceId == 8)
            {
                tempPort = cn.GetPort(1);
                return !IsBitSet(tempPort, BITS.BIT4);
            }

            // Any other DeviceId, including 0 from the parameterless constructor, tests bit 0 of
            // port 1.
            tempPort = cn.GetPort(1);
            return !IsBitSet(tempPort, BITS.BIT0);
        }

        public float TECSuplyCurrent2(bool isTEC)
        {
            // The raw value is read as signed. Without isTEC it is divided by 256. With isTEC it
            // becomes a percentage of 32767; for example, 0x4000 (16384) gives about 50.0.
            tempInt = ReadXBuffer(0x14, 2);

            if (!isTEC)
            {
                //LS Byte Unit = mV = 1/256 decimal V
                return (float)(Calculate2sComplement16((ushort)tempInt) / 256.0);
            }
            else
            {
                //LSByte unit = uA = 1/32,767 decimal cooling level
                return (float)((Calculate2sComplement16((ushort)tempInt) / 32767.0) * 100);
            }

        }

        /// <summary>
        /// Supply voltage measurements
        /// </summary>
        /// <returns></returns>
        public float SuplyVoltageMeasurements2()
        {
            // The reading is a 16-bit big-endian value, so two bytes are read.
            tempInt = ReadXBuffer(0x17, 2);
            //LSByte unit = 100uV = 1/10,000 decimal V
            return (tempInt / (float)10000.0);
        }

        /// <summary>
        /// Only DeviceId 1 and 2 write port 1, and only 0 and 5 write port 3. Every other device
        /// type changes no port.
        /// </summary>
        public void SelectModule()
        {
            if (DeviceId == 1 || DeviceId == 2)
            {
                cn.SetPort(1, 1);
            }
            if (DeviceId == 0 || DeviceId == 5)
            {
                cn.SetPort(3, 0xA);
            }
        }

        public bool SWInterrupt()
        {
            tempPort = cn.GetPort(1);

            if (IsBitSet(tempPort, BITS.BIT1))		// active low interrupt flag, bit 0x02, IO 5 FOR OSFP/QDD
            {
                // Pauses 10 ms only on a positive result. When the bit is clear, false returns at
                // once.
                Thread.Sleep(10);
                return true;
            }
            else
                return false;
        }

        public bool Ping(ref FWInfo PingInfo) { return cn.Ping(ref PingInfo); }

        public bool SetDeviceID(int D_ID) { return cn.SetDeviceID((byte)D_ID); }

        public bool HWInterrupt()
        {
            // The returned array replaces the shared tempReadBuff1 field. Only its first byte is
            // tested.
            tempReadBuff1 = cn.I2CRead(2);	// read Int_N state, 
            tempReadString = tempReadBuff1[0].ToString("X2");
            tempInterval = StringIntoValue(tempReadString);

            if (IsBitSet(tempInterval, BITS.BIT1))		// active low interrupt flag, bit 0x02, IO 5
            {
                Thread.Sleep(10);
                return true;
            }
            else
                return false;
        }

        public bool NoRateSelected()
        {
            // Selects page 0 first, then returns true exactly when BIT5 of the first byte read at
            // 0xC3 is set.
            cn.I2CWrite(0x7F, 0);	// Upper page = 0
            if (IsBitSet(ReadBuffer(cn.I2CRead(0xC3), 0), BITS.BIT5))//c3, page 01h	// Page 01h, Byte 195 --> Bit5: Rate_Selected
                return true;
            else
                return false;
        }

        public bool ExtendedRateSelected()
        {
            // No page is selected here, so the reads use whichever page the last 0x7F write chose.
            // Byte 0xdd is read once per test, and && stops reading after the first failed test.
            if (IsBitSet(ReadBuffer(cn.I2CRead(0xdd), 0), BITS.BIT2) == false &&	// page 01h, Byte 221, Bit 2 = 0 (Rate Select Version is not Deprecated)
                IsBitSet(ReadBuffer(cn.I2CRead(0xdd), 0), BITS.BIT3) == true &&	// page 01h, page 221 --> Bit 3 = 1 (Extended Rate Select Version)
                IsBitSet(ReadBuffer(cn.I2CRead(0x8D), 0), BITS.BIT0) == true)	// page 01h, page 141 --> bit 0 = 1 (Extended Rate Selected)
                return true;
            else
                return false;
        }

        public bool RateByApplicationSelected()
        {
            // Like ExtendedRateSelected, this depends on the page already selected. It is true
            // only for BIT2 set together with BIT3 clear.
            if (IsBitSet(ReadBuffer(cn.I2CRead(0xdd), 0), BITS.BIT2) == true &&	// page 01h, Byte 221, Bit 2 = 1 (Rate Select Version is Deprecated)
                IsBitSet(ReadBuffer(cn.I2CRead(0xdd), 0), BITS.BIT3) == false)	// page 01h, page 221 --> Bit 3 = 0 (Rate selected by application code)
                return true;
            else
                return false;

        }

        public bool I2CConfig(I2CRate R) { return cn.I2CConfig(R); }

        //read address --> need to call one read function and return int
        public int ReadAddress(int address, int index = 0)
        {
            // This local one-byte buffer shadows the field of the same name, so the shared buffer
            // is left alone. Every caller in this class passes index 0.
            Byte[] tempReadBuff1 = new byte[1];
            cn.ReadI2c(address, ref tempReadBuff1);

            return (ReadBuffer(tempReadBuff1,index));
        }

        /// <summary>
        /// reads a page for requested amount of bytes
        /// </summary>
        public int ReadAddresses(int address, int index, ref byte[] ReadBuff)
        {
            //In CmisV5.0 we have to read 8 bytes at a time
            ReadBuff = (App.CMISVERSION < 5) ? new byte[32] : new byte[8];

            // Any buffer the caller passed in is replaced by a new 32- or 8-byte array before the
            // read. The returned int is only the byte at index from I2CReadd's result.
            return (ReadBuffer(cn.I2CReadd(address, ref ReadBuff), index));
        }

        /// <summary>
        /// Combines the first two bytes big-endian. For example, 0x12 and 0x34 give 0x1234, which
        /// is 4660. Length must be at least 2 or indexing fails, and bytes after the second are
        /// ignored.
        /// </summary>
        public UInt16 ReadXBuffer(int address, int length)
        {
            Byte tempRead = 0;
            Byte[] tempReadBuff1 = new byte[length];
            cn.ReadI2c(address, ref tempReadBuff1);
            tempRead = tempReadBuff1[1];
            return (UInt16)((UInt16)(tempReadBuff1[0] << 8) | tempRead);
        }

        public float TemperatureMeasurement(int address, int length)
        {
            // For example, raw 0xFF80 becomes -128 as signed, then -128 / 256 gives -0.5.
            tempInt = ReadXBuffer(address, length);

            //LSByte unit = 1/256 decimal C
            return (Calculate2sComplement16((ushort)tempInt) / (float)256.0);
        }

        /// <summary>
        /// ~value promotes to int, and the UInt16 cast keeps the low 16 bits, which yields the
        /// magnitude. Traced: 0xFFFF gives 1, negated to -1; 0x8000 gives -32768; 0x7FFF stays
        /// 32767.
        /// </summary>
        public Int32 Calculate2sComplement16(UInt16 value)
        {
            if ((value & 0x8000) != 0)
                return -(UInt16)(~value + (UInt16)1);
            else
                return value;
        }

        /// <summary>
        /// Supply voltage measurements
        /// </summary>
        /// <returns></returns>
        public float SupplyVoltageMeasurements(int address, bool isLaser)
        {
            // Without isLaser the value is treated as unsigned: 33000 / 10000 gives 3.3. With
            // isLaser it is signed and divided by 256.
            tempInt = ReadXBuffer(address, 2);

            if (!isLaser)
                return ((ushort)tempInt / (float)10000.0);
            else
                return (Calculate2sComplement16((ushort)tempInt) / (float)256.0);
        }

        public float SuplyCurrent()
        {
            // The value is unsigned. For example, raw 1500 gives 1.5.
            tempInt = ReadXBuffer(0x1C, 2);

            //LSByte unit = mA = 1/1,000 decimal A
            return (tempInt / (float)1000.0);
        }

        public int ReadSquelch(ushort address)
        {
            // Always selects page 0 before reading, then returns the first byte at the address.
            cn.I2CWrite(0x7F, 0);
            return (ReadBuffer(cn.I2CRead(address), 0));
        }

        #endregion

        #region Write methods

        /// <summary>
        /// Common fnc for RxTxTempVcc Checkbox and supporting page 
        /// </summary>
        public void RxTxTempVccCheckBox(int Address, BITS bit, bool cbChecked)
        {
            // A read-modify-write of one bit at the given address, on whatever page is currently
            // selected. All other bits keep their read value.
            tempInt = ReadAddress(Address, 0);

            if (cbChecked)
                SetBit(ref tempInt, bit);
            else
                ClearBit(ref tempInt, bit);

            I2CWrite(Address, tempInt);
        }

        public void RxTxTempVccCheckBox(int Address, BITS bit, bool cbChecked, int page)
        {
            // Same as the overload above, but selects the page first so the read and the write
            // both use it.
            I2CWrite(0x7F, page);

            tempInt = ReadAddress(Address, 0);

            if (cbChecked)
                SetBit(ref tempInt, bit);
            else
                ClearBit(ref tempInt, bit);

            I2CWrite(Address, tempInt);
        }

        public void LimitedPower(int Address, BITS bit1, BITS bit2, bool cbChecked)
        {
            // bit2 ends up set in both branches. Only bit1 follows the checkbox: set when checked,
            // cleared when not.
            tempInt = ReadAddress(Address, 0);

            if (cbChecked)
            {
                SetBit(ref tempInt, bit1);
                SetBit(ref tempInt, bit2);
            }
            else
            {
                ClearBit(ref tempInt, bit1);
                SetBit(ref tempInt, bit2);
            }
            I2CWrite(Address, tempInt);
        }

        public void FullPower(int Address, BITS bit1, BITS bit2, bool cbChecked)
        {
            // bit1 ends up set in both branches. A checked box clears bit2 and an unchecked box
            // sets it.
            tempInt = ReadAddress(Address, 0);

            if (cbChecked)
            {
                SetBit(ref tempInt, bit1);
                ClearBit(ref tempInt, bit2);

            }
            else
            {
                SetBit(ref tempInt, bit1);
                SetBit(ref tempInt, bit2);
            }
            I2CWrite(Address, tempInt);

        }

        public void RxApplicationSelect(int Address, string str)
        {
            // "05"                                   
            str = ReturnStringWithSpecificLength(str, 2);

            // The text is fitted to two characters, and non-hex characters become '0' before
            // parsing. For example, "5" gives 0x05, "1Z" gives 0x10, and "123" gives 0x12.
            str = HexString(str);

            //writng rxApp data
            I2CWrite(Address, int.Parse(str, NumberStyles.HexNumber));

        }

        #endregion

        public string AscciiDisplay(int Address, int length, int page)
        {
            // Both branches first select the page through register 0x7F. Any exception in either
            // branch makes the method return "".
            try
            {
                asciiResult = "";

                if (App.CMISVERSION < 5)
                {
                    //Page write to page address 127
                    I2CWrite(0x7F, page);

                    /*
                    vendor name          
                    vendor pn            
                    vendor rev         
                    vendor sn
                    */
                    tempReadBuff1 = new byte[length];
                    // Reads all length bytes in one call and converts every byte, including spaces
                    // and NULs, to a character.
                    ReadI2c(Address, ref tempReadBuff1);

                    //extracting to ascci value
                    for (int i = 0; i < length; i++)
                    {
                        tempInt = StringIntoValue(tempReadBuff1[i].ToString("X2"));
                        asciiResult = asciiResult + (Convert.ToChar(tempInt)).ToString();
                    }
                }
                else
                {
                    //Page write to page address 127
                    I2CWrite(0x7F, page);


                    //In CmisV5.0 we have to read 8 bytes at a time
                    /*
                    vendor name          
                    vendor pn            
                    vendor rev         
                    vendor sn
                    */
                    for (int i = 0; i < length; i += 8)
                    {
                        // The last chunk is shortened to what remains. For example, length 20
                        // reads 8 bytes at Address, 8 at Address+8 and 4 at Address+16.
                        Byte[] chunkBuff = new byte[(length - i) > 8 ? 8 : (length - i)];
                        ReadI2c(Address + i, ref chunkBuff);

                        //extracting to ascci value
                        for (int j = 0; j < chunkBuff.Length; j++)
                        {
                            //skip ' '
                            if (chunkBuff[j] == ' ' || chunkBuff[j] == '\0')
                                continue;

                            // The test above drops spaces and NULs at every position, not just
                            // padding. A field holding "AB CD" therefore comes back as "ABCD",
                            // while the older-version branch keeps every byte.
                            tempInt = StringIntoValue(chunkBuff[j].ToString("X2"));
                            asciiResult = asciiResult + (Convert.ToChar(tempInt)).ToString();
                        }
                    }
                }

                return asciiResult;
            }
            catch
            {
                // Any failure yields an empty string, which callers cannot tell apart from a read
                // that produced no characters.
                return "";
            }
        }

        public string vendorOUI()
        {
            ReadString = "";
            // Select page 00 ((set address 127 to 0x00))
            I2CWrite(0x7F, 0x00);

            tempReadBuff1 = new byte[3];
            // Reads three bytes on page 0 and writes each as two hex digits. For example, 12 34 56
            // gives "123456".
            ReadI2c(145, ref tempReadBuff1);

            for (int i = 0; i < tempReadBuff1.Length; i++)
            {
                ReadString += tempReadBuff1[i].ToString("X2");

            }
            return ReadString;
        }

        public string CenteredWavelength()
        {
            ReadString = "";
            // Select page 01 ((set address 127 to 0x01))
            I2CWrite(0x7F, 0x01);

            tempReadBuff1 = new byte[2];
            ReadI2c(138, ref tempReadBuff1);

            for (int i = 0; i < tempReadBuff1.Length; i++)
            {
                ReadString += tempReadBuff1[i].ToString("X2");

            }
            // Joins the two bytes as a 16-bit value and divides by 20 with integer truncation. For
            // example, 0x6608 (26120) gives "1306".
            tempInt = StringIntoValue(ReadString);
            tempInt = tempInt / 20;
            return tempInt.ToString();
        }

        public string WavelengthTolerance()
        {
            ReadString = "";
            // Select page 01 ((set address 127 to 0x01))
            I2CWrite(0x7F, 0x01);

            tempReadBuff1 = new byte[2];
            ReadI2c(140, ref tempReadBuff1);

            for (int i = 0; i < tempReadBuff1.Length; i++)
            {
                ReadString += tempReadBuff1[i].ToString("X2");

            }
            // Same 16-bit value, divided by 200 and truncated. For example, 0x0FA0 (4000) gives
            // "20".
            tempInt = StringIntoValue(ReadString);
            tempInt = tempInt / 200;
            return tempInt.ToString();
        }

        public string CheckSum128190Val()
        {
            int tempVal = 0;

            if (App.CMISVERSION < 5)
            {
                I2CWrite(0x7F, 0x00);
                // Each I2CRead must return at least 32 bytes. All 32 bytes from 128 and the first
                // 31 from 160 are summed, which covers bytes 128 through 190.
                tempReadBuff1 = I2CRead(128);

                I2CWrite(0x7F, 0x00);
                tempReadBuff2 = I2CRead(160);

                tempInt = 0;
                tempInterval = 0;

                for (int i = 0; i < 32; i++)
                {
                    tempInt += StringIntoValue(tempReadBuff1[i].ToString("X2"));

                }

                for (int j = 0; j < 31; j++)
                {
                    tempInterval += StringIntoValue(tempReadBuff2[j].ToString("X2"));

                }
            }
            else
            {
                tempInt = 0;
                tempInterval = 0;

                // Four passes, at k = 0, 8, 16 and 24. Each pass reads 8 bytes at 128+k and at
                // 160+k and reselects page 0 before each read.
                for (int k = 0; k < (32); k += 8)
                {
                    I2CWrite(0x7F, 0x00);
                    tempReadBuff1 = I2CRead(128 + k);

                    I2CWrite(0x7F, 0x00);
                    tempReadBuff2 = I2CRead(160 + k);

                    for (int i = 0; i < 8; i++)
                    {
                        tempInt += StringIntoValue(tempReadBuff1[i].ToString("X2"));

                    }

                    // The k + j < 31 bound stops the second sum at byte 190. When k = 24, only j 0
                    // through 6 are added, so the total covers the same 63 bytes as the other
                    // branch.
                    for (int j = 0; j < (8) && (k + j < 31); j++)
                    {
                        tempInterval += StringIntoValue(tempReadBuff2[j].ToString("X2"));

                    }
                }
            }

            tempVal = tempInterval + tempInt;

            // The sum of 63 bytes is at most 16065, so it always fits in four hex digits, and
            // characters 2 and 3 give the low byte. For example, 0x1A3C gives "3C".
            return tempVal.ToString("X4").Substring(2, 2);
        }

        public string VendorSpecific()
        {
            ReadString = "";
            // Select page 00 ((set address 127 to 0x00))
            I2CWrite(0x7F, 0x00);

            if (App.CMISVERSION < 5)
            {
                tempReadBuff1 = new byte[32];
                // Returns 32 bytes starting at 223 as 64 hex digits. The newer-version branch
                // reads the same range in four 8-byte pieces.
                ReadI2c(223, ref tempReadBuff1);

                for (int i = 0; i < 32; i++)
                {
                    ReadString += tempReadBuff1[i].ToString("X2");

                }
            }
            else
            {
                for (int k = 0; k < (32); k += 8)
                {
                    tempReadBuff1 = new byte[8];
                    ReadI2c(223 + k, ref tempReadBuff1);
                    for (int i = 0; i < 8; i++)
                    {
                        ReadString += tempReadBuff1[i].ToString("X2");

                    }
                }

            }
            return ReadString;
        }

        public string calc_CheckSum128_221val()
        {
            byte[] tempReadBuff = (App.CMISVERSION < 5) ? new byte[32] : new byte[8];
            byte[] tempReadBuff1 = new byte[96];
            tempInt = 0;
            I2CWrite(0x7F, 0x00);

            // Copies 96 bytes from 128 in chunk-sized steps, then sums the first 94, which are
            // bytes 128 to 221.
            for (int i = 0; i < 96; i += (App.CMISVERSION < 5) ? 32 : 8)
            {

                // Each returned chunk is copied at offset i, so it must fit within the 96-byte
                // buffer. The step of 32 or 8 must match the size I2CRead returns.
                tempReadBuff = I2CRead(128 + i);
                tempReadBuff.CopyTo(tempReadBuff1, i);
            }

            for (int j = 0; j < 94; j++)
            {
                tempInt += StringIntoValue(tempReadBuff1[j].ToString("X2"));

            }

            // At most 94 × 255 = 23970, so X4 always yields four digits, and the last two digits
            // are the low byte.
            return tempInt.ToString("X4").Substring(2, 2);
        }

        public int store_CheckSum128_221val()
        {
            byte[] tempReadBuff = (App.CMISVERSION < 5) ? new byte[32] : new byte[8];
            byte[] tempReadBuff1 = new byte[96];
            tempInt = 0;
            I2CWrite(0x7F, 0x00);

            for (int i = 0; i < 96; i += (App.CMISVERSION < 5) ? 32 : 8)
            {

                tempReadBuff = I2CRead(128 + i);
                tempReadBuff.CopyTo(tempReadBuff1, i);
            }

            for (int j = 0; j < 94; j++)
            {
                tempInt += StringIntoValue(tempReadBuff1[j].ToString("X2"));

            }
            // The full sum, not reduced to a byte, is passed to I2CWrite and returned. For
            // example, it passes 0x1A3C rather than 0x3C.
            I2CWrite(222, tempInt);

            return tempInt;
        }

        public string calc_CheckSum130_254valPage01()
        {
            byte[] tempReadBuff = (App.CMISVERSION < 5) ? new byte[32] : new byte[8];
            byte[] tempReadBuff1 = new byte[128];
            tempInt = 0;
            I2CWrite(0x7F, 0x01);

            for (int i = 0; i < 128; i += (App.CMISVERSION < 5) ? 32 : 8)
            {

                tempReadBuff = I2CRead(128 + i);
                tempReadBuff.CopyTo(tempReadBuff1, i);
            }

            // Page 1 is read as 128 bytes from 128. Indexes 2 through 126 are summed, which are
            // bytes 130 through 254.
            for (int j = 2; j < 127; j++)
            {
                tempInt += StringIntoValue(tempReadBuff1[j].ToString("X2"));

            }

            return tempInt.ToString("X4").Substring(2, 2);
        }

        public int store_CheckSum130_254valPage01()
        {
            byte[] tempReadBuff = (App.CMISVERSION < 5) ? new byte[32] : new byte[8];
            byte[] tempReadBuff1 = new byte[128];
            tempInt = 0;
            I2CWrite(0x7F, 0x01);

            for (int i = 0; i < 128; i += (App.CMISVERSION < 5) ? 32 : 8)
            {

                tempReadBuff = I2CRead(128 + i);
                tempReadBuff.CopyTo(tempReadBuff1, i);
            }

            for (int j = 2; j < 127; j++)
            {
                tempInt += StringIntoValue(tempReadBuff1[j].ToString("X2"));

            }
            // Writes the unreduced sum of bytes 130 through 254 to register 255 on page 1 and
            // returns it.
            I2CWrite(255, tempInt);

            return tempInt;
        }

        public string calc_CheckSum128_254valPage02()
        {
            byte[] tempReadBuff = (App.CMISVERSION < 5) ? new byte[32] : new byte[8];
            byte[] tempReadBuff1 = new byte[128];
            tempInt = 0;
            I2CWrite(0x7F, 0x02);

            for (int i = 0; i < 128; i += (App.CMISVERSION < 5) ? 32 : 8)
            {

                tempReadBuff = I2CRead(128 + i);
                tempReadBuff.CopyTo(tempReadBuff1, i);
            }

            // On page 2, indexes 0 through 126 are summed, which are bytes 128 through 254. The
            // most this can be is 32385, which still fits four hex digits.
            for (int j = 0; j < 127; j++)
            {
                tempInt += StringIntoValue(tempReadBuff1[j].ToString("X2"));

            }

            return tempInt.ToString("X4").Substring(2, 2);
        }

        public int store_CheckSum128_254valPage02()
        {
            byte[] tempReadBuff = (App.CMISVERSION < 5) ? new byte[32] : new byte[8];
            byte[] tempReadBuff1 = new byte[128];
            tempInt = 0;
            I2CWrite(0x7F, 0x02);

            for (int i = 0; i < 128; i += (App.CMISVERSION < 5) ? 32 : 8)
            {

                tempReadBuff = I2CRead(128 + i);
                tempReadBuff.CopyTo(tempReadBuff1, i);
            }

            for (int j = 0; j < 127; j++)
            {
                tempInt += StringIntoValue(tempReadBuff1[j].ToString("X2"));

            }
            // Writes the unreduced page 2 sum to register 255 and returns it.
            I2CWrite(255, tempInt);

            return tempInt;
        }

        public string ModuleID()
        {
            // select page 0x00
            I2CWrite(0x7F, 0x00);

            // read address 128
            tempInt = ReadAddress(128, 0);
            // An undefined enum value prints as its number. The range checks below replace that
            // with RESERVED or VENDOR_SPECIFIC for 38 through 255.
            Identifier type = (Identifier)((byte)tempInt);

            // For example, a byte of 40 returns "RESERVED" and 200 returns "VENDOR_SPECIFIC".
            // Values 0 through 37 print the matching Identifier member.
            if ((tempInt >= 38) && (tempInt <= 127))
                return Identifier.RESERVED.ToString();

            if ((tempInt >= 128) && (tempInt <= 255))
                return Identifier.VENDOR_SPECIFIC.ToString();

            return type.ToString();
        }

        public string ConnectorID()
        {
            // select page 0x00
            I2CWrite(0x7F, 0x00);

            // read address 203
            tempInt = ReadAddress(203, 0);
            // Values 14 to 31 and 41 to 127 map to Reserved, and 128 to 255 map to
            // Vendor_specific. Every other value prints through the Connector enum.
            Connector cnyType = (Connector)((byte)tempInt);

            if (((tempInt >= 14 && tempInt <= 31) || (tempInt >= 41 && tempInt <= 127)))
                return Connector.Reserved.ToString();

            if ((tempInt >= 128) && (tempInt <= 255))
                return Connector.Vendor_specific.ToString();

            return cnyType.ToString();
        }

        public string BitrateVal()
        {
            I2CWrite(0x7F, 0x00);

            tempInt = ReadAddress(140, 0);

            // Byte 140 is read twice. When it is 255, byte 222 × 250 is used: a value of 4 gives
            // "1000". Otherwise the value × 100 is used: 100 gives "10000".
            if (tempInt == 255)
            {
                tempFloat = ReadAddress(222, 0);
                return ((tempFloat) * 250).ToString();
            }
            else
            {
                tempFloat = ReadAddress(140, 0);
                return ((tempFloat) * 100).ToString();
            }
        }

        public string ReadxByte(int address, int page, int bytenumber)
        {

            // Upper page select
            I2CWrite(0x7F, page);

            // Reads bytenumber bytes and returns them as hex digits.
            ReadString = "";
            tempReadBuff1 = new byte[bytenumber];
            // The read uses the page just selected. For example, bytes 0x0A and 0xFF give "0AFF".
            ReadI2c(address, ref tempReadBuff1);

            for (int i = 0; i < bytenumber; i++)
            {
                ReadString += tempReadBuff1[i].ToString("X2");
            }

            return ReadString;
        }

        public float TECSuplyCurrent1(bool isTEC)
        {
            tempInt = ReadXBuffer(0x12, 2);
            // The raw value is signed. Without isTEC it is returned as is. With isTEC it becomes a
            // percentage of 32767, so 0xC000 (-16384) gives about -50.0.
            if (!isTEC)
            {
                //LSByte unit = uA = 1,uA
                return (float)(Calculate2sComplement16((ushort)tempInt));
            }
            else
            {
                //LSByte unit = uA = 1 decimal A
                return (float)(((Calculate2sComplement16((ushort)tempInt)) / 32767.0) * 100);
            }
        }

        #region CDB Inband Command

        public int GetCDBStatus(int timeOut, ref byte[] statusBufCDB)
        {
            // Selects page 0 and reads status at 0x25. statusBufCDB is replaced by each read, and
            // only its first byte is tested.
            cn.I2CWrite(0x7F, 00);
            statusBufCDB = cn.I2CRead(0x25);

            // Polls every 100 ms while BIT7 stays set. For example, a timeOut of 1000 allows up to
            // ten retries, and a timeOut of 0 or less allows none.
            while (IsBitSet(statusBufCDB[0], BITS.BIT7) && (timeOut > 0))
            {
                Thread.Sleep(100);
                timeOut -= 100;
                statusBufCDB = cn.I2CRead(0x25);
            }

            // Returns 2 if BIT7 is still set after polling, 0 if BIT6 is set, and 1 when both are
            // clear.
            if (IsBitSet(statusBufCDB[0], BITS.BIT7))
                return 2;
            else if (IsBitSet(statusBufCDB[0], BITS.BIT6))
                return 0;
            return 1;
        }

        #endregion
    }
}
