/*
 * Wraps a single CMISAPIWrapper and exposes its device operations to the rest of the program. Most
 * methods go to the wrapper only while it reports a connection. Connect and Disconnect change that
 * state. The I2C, port, power, EEPROM and sensor methods, and the password, firmware,
 * performance-monitoring and license commands, all forward to that same wrapper. Replies read into
 * buffers owned by this class (ReadBuff for register reads, CDBReadBuff or PIReadBuff for command
 * replies) are copied before being returned, and failures come back as zero-filled arrays, false,
 * or the value 8. The register-read buffer size depends on App.CMISVERSION.
 */
using QUAREDEX.Wrapper;

namespace QUAREDEX
{
    /// <summary>
    /// An instance holds one wrapper for its whole life, because only the constructors assign it,
    /// so a Connect after a Disconnect reuses the same wrapper object.
    /// </summary>
    public class ConnectionManager
    {
        CMISAPIWrapper wrapper;
        /// <summary>
        /// Device address passed to every I2C read and write and to SetPE and GetPE. Set it here or
        /// through SetSlaveAddress before those calls to address a different device.
        /// </summary>
        public byte slaveAddress = 0xA0;
        /// <summary>
        /// Scratch byte that GetPort hands to the wrapper by reference; it keeps the last value the
        /// wrapper wrote even after GetPort returns.
        /// </summary>
        byte tempValue;        
        public ushort conUSBinstance;
        
        /// <summary>
        /// The device type and USB instance go straight to the wrapper. The register-read buffer is
        /// 32 bytes when App.CMISVERSION is below 5 and 8 bytes otherwise, so version 4 gives 32
        /// and version 5 gives 8.
        /// </summary>
        public ConnectionManager(DEVICETYPE type, ushort usbInst)
        { 
            wrapper = new CMISAPIWrapper(type, usbInst);
            ReadBuff = App.CMISVERSION < 5 ? new byte[32] : new byte[8];
        }

        /// <summary>
        /// This constructor sizes ReadBuff from App.CMISVERSION, as the other constructor does.
        /// </summary>
        public ConnectionManager()
        {
            wrapper = new CMISAPIWrapper();
            ReadBuff = App.CMISVERSION < 5 ? new byte[32] : new byte[8];
        }

        /// <summary>
        /// Despite its name this property both reads and writes slaveAddress, so it always matches
        /// the public field.
        /// </summary>
        public byte SetSlaveAddress { get { return slaveAddress; } set { slaveAddress = value; } }

        /// <summary>
        /// Returns false without calling the wrapper when already connected, so false means either
        /// an existing connection or a failed wrapper connect.
        /// </summary>
        public bool Connect()
        {
            if (IsConnected())
                return false;
            return wrapper.Connect();
        }


        /// <summary>
        /// Mirrors Connect, so false covers both not being connected and a failed wrapper
        /// disconnect.
        /// </summary>
        public bool Disconnect()
        {
            if(!IsConnected())            
                return false;
            return wrapper.Disconnect();
        }

        /// <summary>
        /// Read from the wrapper on every call and never cached, so any change the wrapper makes to
        /// isConnected affects the next guarded call at once.
        /// </summary>
        public bool IsConnected() { return wrapper.isConnected; }
        

        /// <summary>
        /// When not connected the wrapper is not called, PingInfo is left as the caller passed it,
        /// and false is returned.
        /// </summary>
        public bool Ping(ref FWInfo PingInfo)
        {
            if(!IsConnected())            
                return false;
            return wrapper.Ping(ref PingInfo);
        }
        public bool SetDeviceID(byte D_ID)
        {
            if(!IsConnected())            
                return false;
            return wrapper.Set_DeviceID(D_ID);
        }
        public bool I2CConfig(I2CRate R)
        {
            if(!IsConnected())            
                return false;
            return wrapper.I2C_Config(R);
        }
        public bool SetPort(byte port, byte value)
        {
            if(!IsConnected())            
                return false;
            return wrapper.Set_Port(port, value);
        }
        /// <summary>
        /// Returns 8 when not connected or when the wrapper call fails, so a result of 8 by itself
        /// does not show whether the port was read.
        /// </summary>
        public byte GetPort(byte port)
        {
            if(IsConnected() && wrapper.Get_Port(port, ref tempValue))
                return tempValue;
            else
                return 8;
        }
        /// <summary>
        /// Shared target for every I2CRead call, so each read overwrites the previous one's bytes;
        /// its length is fixed by the constructors.
        /// </summary>
        byte[] ReadBuff;
        /// <summary>
        /// The register address is cast to byte, so only its low 8 bits reach the wrapper; 0x180 is
        /// sent as 0x80.
        /// </summary>
        public byte[] I2CRead(int registerAddress)
        {
            if(IsConnected() && wrapper.I2C_Read(slaveAddress, (byte)registerAddress, ReadBuff))
            {
                    // Returns a copy so the caller's array is not changed by the next I2CRead into
                    // the shared ReadBuff.
                    return (byte[])ReadBuff.Clone();
            }
            else if(App.CMISVERSION >= 5)
                    return new byte[8];
            else { return new byte[32]; }
        }

        /// <summary>
        /// Reads into the caller's ReadBfr instead of ReadBuff. The ref only passes the array in
        /// and never replaces it, so on success the caller holds both the filled ReadBfr and a
        /// separate copy of it.
        /// </summary>
        public byte[] I2CReadd(int registerAddress, ref byte[] ReadBfr)
        {
            if (IsConnected() && wrapper.I2C_Read(slaveAddress, (byte)registerAddress, ReadBfr))
            {
                return (byte[])ReadBfr.Clone();
            }
            else if (App.CMISVERSION >= 5)
                return new byte[8];
            else
            { return new byte[32]; }
        }

        /// <summary>
        /// Data lands in bufferToRead itself and no copy is made. When not connected, the wrapper
        /// is not called and bufferToRead is untouched.
        /// </summary>
        public bool ReadI2c(int registerAddress, ref byte[] bufferToRead)
        {
            if(IsConnected() && wrapper.I2C_Read(slaveAddress, (byte)registerAddress, bufferToRead))
                return true;
            return false;
        }

        /// <summary>
        /// Both arguments are cast to byte, keeping only their low 8 bits; a registerValue of 300
        /// is written as 44.
        /// </summary>
        public bool I2CWrite(int registerAddress, int registerValue)
        {
            if(IsConnected() && wrapper.I2C_Write(slaveAddress, (byte)registerAddress, (byte)registerValue))
                return true;
            return false;
        }

        /// <summary>
        /// Unlike I2CWrite, registerAddress goes to the wrapper as an int with no cast, and Value
        /// is passed as given.
        /// </summary>
        public bool I2CSequentialWrite(int registerAddress, byte[] Value)
        {
            if (IsConnected() && wrapper.I2C_SequentialWrite(slaveAddress, registerAddress, Value))
                return true;
            return false;
        }

        /// <summary>
        /// Uses the current slaveAddress, so changing that field also changes which device receives
        /// this write.
        /// </summary>
        public bool SetPE(byte Val)
        {
            if (!IsConnected())
                return false;
            if (wrapper.Set_PE(slaveAddress, Val))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Val is filled by the wrapper through the reference. When not connected, Val keeps the
        /// caller's value and false is returned.
        /// </summary>
        public bool GetPE(ref byte Val)
        {
            if (!IsConnected())
                return false;
            if (wrapper.Get_PE(slaveAddress, ref Val))
                return true;
            else
                return false;
        }

        /// <summary>
        /// EEPROM access takes a full uint address and does not use slaveAddress.
        /// </summary>
        public bool EEPROM_Write(uint Address, byte Data)
        {
            if (!IsConnected())
                return false;
            if (wrapper.EEPROM_Write(Address, Data))
                return true;
            else
                return false;
        }

        public bool EEPROM_Read(uint Address, ref byte Data)
        {
            if (!IsConnected())
                return false;
            if (wrapper.EEPROM_Read(Address, ref Data))
                return true;
            else
                return false;
        }

        public bool SetPower(byte rate)
        {
            if (!IsConnected())
                return false;
            if (wrapper.Set_Power(rate))
                return true;
            return false;
        }


        /// <summary>
        /// As with the other sensor reads below, Data is meaningful only when true is returned.
        /// When not connected, Data keeps the caller's value.
        /// </summary>
        public bool Get_currentSense(ushort Address, ref double Data)
        {
            if (!IsConnected())
                return false;
            if (wrapper.Get_CurrentSense(Address, ref Data))
                return true;
            return false;
        }

        public bool Get_VCC(ref double Data)
        {
            if (!IsConnected())
                return false;
            if (wrapper.Get_VCC(ref Data))
                return true;
            return false;
        }

        public bool Get_VCC1(ref double Data)
        {
            if (!IsConnected())
                return false;
            if (wrapper.Get_VCC1(ref Data))
                return true;
            return false;
        }

        public bool Get_VCCTX(ref double Data)
        {
            if (!IsConnected())
                return false;
            if (wrapper.Get_VCCTX(ref Data))
                return true;
            return false;
        }

        public bool Get_VCCRX(ref double Data)
        {
            if (!IsConnected())
                return false;
            if (wrapper.Get_VCCRX(ref Data))
                return true;
            return false;
        }

        public bool Get_temperature(byte Select, ref double Data)
        {
            if (!IsConnected())
                return false;
            if (wrapper.Get_Temperature(Select, ref Data))
                return true;
            return false;
        }

        /// <summary>
        /// This setter and the three after it call the wrapper without checking IsConnected, so
        /// they return the wrapper's result whether or not Connect has succeeded.
        /// </summary>
        public bool Set_Module_VCC(float voltage)
        {
            if (wrapper.Set_Module_VCC(voltage))
                return true;
            return false;
        }
        public bool Set_VCC_Noise_Amplitude(byte amplitude)
        {
            if (wrapper.Set_VCC_Noise_Amplitude(amplitude))
                return true;
            return false;
        }

        public bool Set_VCC_Noise_Frequency(int frequency)
        {
            if (wrapper.Set_VCC_Noise_Frequency(frequency))
                return true;
            return false;
        }

        public bool Set_ReservedPins(byte pin_number, byte Value)
        {
            if (wrapper.Set_ReservedPins(pin_number, Value))
                return true;
            return false;
        }

        /// <summary>
        /// 255-byte reply buffer shared by QueryStatus and the other array-returning command
        /// methods through CheckCDBLicense. Each call overwrites it; callers receive a copy on
        /// success or 255 zero bytes on failure.
        /// </summary>
        byte[] CDBReadBuff = new byte[255];

        /// <summary>
        /// Does not check IsConnected; the wrapper fills version in place and the bool is its
        /// result.
        /// </summary>
        public bool GetApiVersion(int[] version)
        {
            if (wrapper.GetApiVersion(version))
                return true;
            return false;
        }
        /// <summary>
        /// delay goes to the wrapper unchanged. The copy keeps this caller's reply intact when a
        /// later command reuses CDBReadBuff.
        /// </summary>
        public byte[] QueryStatus(ushort delay)
        {
            if (IsConnected() && wrapper.Query_Status(delay, CDBReadBuff))
            {
                return (byte[])CDBReadBuff.Clone();
            }
            else
                return new byte[CDBReadBuff.Length];
            
        }

        /// <summary>
        /// The password goes to the wrapper as a uint. The reply is handled in the same
        /// copy-or-zeros way as QueryStatus, and the three password methods share CDBReadBuff.
        /// </summary>
        public byte[] EnterPassword(uint password)
        {
            if (IsConnected() && wrapper.Enter_Password(password, CDBReadBuff))
            {
                return (byte[])CDBReadBuff.Clone();
            }
            else
                return new byte[CDBReadBuff.Length];
        }

        public byte[] ChangePassword(uint new_password)
        {
            if (IsConnected() && wrapper.Change_Password(new_password, CDBReadBuff))
            {
                return (byte[])CDBReadBuff.Clone();
            }
            else
                return new byte[CDBReadBuff.Length];
        }

        public byte[] EnableDisablePasswordProtection(byte enable_disable_protection)
        {
            if (IsConnected() && wrapper.Enable_Disable_Password_Protection(enable_disable_protection, CDBReadBuff))
            {
                return (byte[])CDBReadBuff.Clone();
            }
            else
                return new byte[CDBReadBuff.Length];
        }

        public byte[] AbortProcessing()
        {
            if (IsConnected() && wrapper.Abort_Processing(CDBReadBuff))
            {
                return (byte[])CDBReadBuff.Clone();
            }
            else
                return new byte[CDBReadBuff.Length];
        }

        /// <summary>
        /// This method and the three feature queries after it take no arguments and differ only in
        /// the wrapper call that fills CDBReadBuff.
        /// </summary>
        public byte[] ModuleFeatures()
        {
            if (IsConnected() && wrapper.Module_Features(CDBReadBuff))
            {
                return (byte[])CDBReadBuff.Clone();
            }
            else
                return new byte[CDBReadBuff.Length];

        }

        public byte[] FirmwareUpdateFeatures()
        {
            if (IsConnected() && wrapper.Firmware_Update_Features(CDBReadBuff))
            {
                return (byte[])CDBReadBuff.Clone();
            }
            else
                return new byte[CDBReadBuff.Length];
        }

        public byte[] PerformanceDataMonitoringFeatures()
        {
            if (IsConnected() && wrapper.Performance_Data_Monitoring_Features(CDBReadBuff))
            {
                return (byte[])CDBReadBuff.Clone();
            }
            else
                return new byte[CDBReadBuff.Length];
        }

        public byte[] BertDiagnosticsFeatures()
        {
            if (IsConnected() && wrapper.Bert_Diagnostics_Features(CDBReadBuff))
            {
                return (byte[])CDBReadBuff.Clone();
            }
            else
                return new byte[CDBReadBuff.Length];
        }

        public byte[] GetFirmwareInfo()
        {
            if (IsConnected() && wrapper.Get_Firmware_Info(CDBReadBuff))
            {
                return (byte[])CDBReadBuff.Clone();
            }
            else
                return new byte[CDBReadBuff.Length];
        }

        /// <summary>
        /// image and image_size are not checked against each other here, and the wrapper receives
        /// both as given.
        /// </summary>
        public byte[] StartFirmwareDownload(byte[] image, uint image_size)
        {
            if (IsConnected() && wrapper.Start_Firmware_Download(image, image_size, CDBReadBuff))
            {
                return (byte[])CDBReadBuff.Clone();
            }
            else
                return new byte[CDBReadBuff.Length];
        }

        public byte[] AbortFirmwareDownload()
        {
            if (IsConnected() && wrapper.Abort_Firmware_Download(CDBReadBuff))
            {
                return (byte[])CDBReadBuff.Clone();
            }
            else
                return new byte[CDBReadBuff.Length];
        }

        /// <summary>
        /// Holds the last page count the wrapper wrote. GetEPLPages returns 8 rather than this
        /// field when not connected or when the call fails.
        /// </summary>
        byte EPL_pages_val;
        public byte GetEPLPages()
        {
            if (IsConnected() && wrapper.Get_EPL_Pages(ref EPL_pages_val))
            {
                return EPL_pages_val;
            }
            else
                return 8;
        }

        /// <summary>
        /// Same pattern as EPL_pages_val: filled by reference, with 8 returned in place of it on
        /// failure.
        /// </summary>
        uint TWI_max_writes_val;
        public uint GetTWIMaxWrites()
        {
            if (IsConnected() && wrapper.Get_TWI_Max_Writes(ref TWI_max_writes_val))
            {
                return TWI_max_writes_val;
            }
            else
                return 8;
        }

        /// <summary>
        /// Reports only success. The wrapper writes its status into the caller-supplied
        /// receive_status_flag, and CDBReadBuff is not used.
        /// </summary>
        public bool WriteFirmwareImageLPL(byte[] image, uint image_size, byte[] receive_status_flag)
        {
            if (IsConnected() && wrapper.Write_Firmware_Image_LPL(image, image_size, receive_status_flag))
            {
                return true;
            }
            else
                return false;
        }

        public bool WriteFirmwareImageEPL(byte[] image, uint image_size, byte[] receive_status_flag)
        {
            if (IsConnected() && wrapper.Write_Firmware_Image_EPL(image, image_size, receive_status_flag))
            {
                return true;
            }
            else
                return false;
        }

        public byte[] FirmwareDownloadComplete()
        {
            if (IsConnected() && wrapper.Firmware_Download_Complete(CDBReadBuff))
            {
                return (byte[])CDBReadBuff.Clone();
            }
            else
                return new byte[CDBReadBuff.Length];
        }

        /// <summary>
        /// reset_mode and delay are passed to the wrapper unchanged, and the reply follows the
        /// CDBReadBuff copy-or-zeros pattern.
        /// </summary>
        public byte[] RunImage(byte reset_mode, ushort delay)
        {
            if (IsConnected() && wrapper.Run_Image(reset_mode, delay, CDBReadBuff))
            {
                return (byte[])CDBReadBuff.Clone();
            }
            else
                return new byte[CDBReadBuff.Length];
        }

        public byte[] CommitImage()
        {
            if (IsConnected() && wrapper.Commit_Image(CDBReadBuff))
            {
                return (byte[])CDBReadBuff.Clone();
            }
            else
                return new byte[CDBReadBuff.Length];
        }

        public byte[] CopyFirmwareImage(byte copy_direction)
        {
            if (IsConnected() && wrapper.Copy_Firmware_Image(copy_direction, CDBReadBuff))
            {
                return (byte[])CDBReadBuff.Clone();
            }
            else
                return new byte[CDBReadBuff.Length];
        }

        /// <summary>
        /// All three receive arrays come from the caller. The LPL size getters below ask the
        /// wrapper for array sizes derived from a read-back file size.
        /// </summary>
        public bool ReadFirmwareImageLPL(uint image_size, byte[] receive_image, byte[] receive_addr, byte[] receive_status_flag)
        {
            if (IsConnected() && wrapper.Read_Firmware_Image_LPL(image_size, receive_image, receive_addr, receive_status_flag))
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// The EPL form has no address array; it takes only the image and status-flag buffers.
        /// </summary>
        public bool ReadFirmwareImageEPL(uint image_size, byte[] receive_image,  byte[] receive_status_flag)
        {
            if (IsConnected() && wrapper.Read_Firmware_Image_EPL(image_size, receive_image, receive_status_flag))
            {
                return true;
            }
            else
                return false;
        }

            /// <summary>
            /// Shared by GetImageArraySize and GetImageArraySizeLPL, so it holds whichever size the
            /// wrapper wrote last.
            /// </summary>
            uint image_size_val;
        /// <summary>
        /// Returns 8 when not connected or when the wrapper fails, so a result of 8 alone does not
        /// confirm a real size of 8.
        /// </summary>
        public uint GetImageArraySize(uint read_back_file_size)
        {
            if (IsConnected() && wrapper.Get_Image_Array_Size(read_back_file_size, ref image_size_val))
            {
                return image_size_val;
            }
            else
                return 8;
        }

        public uint GetImageArraySizeLPL(uint read_back_file_size)
        {
            if (IsConnected() && wrapper.Get_Image_Array_SizeLPL(read_back_file_size, ref image_size_val))
            {
                return image_size_val;
            }
            else
                return 8;
        }

        /// <summary>
        /// Shared by both address-array size getters, with the same last-value and fallback-8
        /// behaviour as image_size_val.
        /// </summary>
        uint addr_size_val;
        public uint GetAddressOfBlockArraySize(uint read_back_file_size)
        {
            if (IsConnected() && wrapper.Get_Address_Of_Block_Array_Size(read_back_file_size, ref addr_size_val))
            {
                return addr_size_val;
            }
            else
                return 8;
        }

        public uint GetAddressOfBlockArraySizeLPL(uint read_back_file_size)
        {
            if (IsConnected() && wrapper.Get_Address_Of_Block_Array_SizeLPL(read_back_file_size, ref addr_size_val))
            {
                return addr_size_val;
            }
            else
                return 8;
        }

        /// <summary>
        /// Shared by both status-flag size getters, with 8 returned on failure as in the other size
        /// getters.
        /// </summary>
        uint status_flag_size_val;
        public uint GetStatusFlagArraySize(uint read_back_file_size)
        {
            if (IsConnected() && wrapper.Get_Status_Flag_Array_Size(read_back_file_size, ref status_flag_size_val))
            {
                return status_flag_size_val;
            }
            else
                return 8;
        }

        public uint GetStatusFlagArraySizeLPL(uint read_back_file_size)
        {
            if (IsConnected() && wrapper.Get_Status_Flag_Array_Size_LPL(read_back_file_size, ref status_flag_size_val))
            {
                return status_flag_size_val;
            }
            else
                return 8;
        }

        /// <summary>
        /// mode and clear_latches pass through unchanged, and the reply comes back as a copy of
        /// CDBReadBuff.
        /// </summary>
        public byte[] PMControls(byte mode, byte clear_latches)
        {
            if (IsConnected() && wrapper.PM_Controls(mode, clear_latches, CDBReadBuff))
            {
                return (byte[])CDBReadBuff.Clone();
            }
            else
                return new byte[CDBReadBuff.Length];
        }

        public byte[] PMAdditionalFeatures()
        {
            if (IsConnected() && wrapper.PM_Additional_Features(CDBReadBuff))
            {
                return (byte[])CDBReadBuff.Clone();
            }
            else
                return new byte[CDBReadBuff.Length];
        }

        public byte[] ModulePMUsingLPL(byte clear_latch, byte selected_PM_data)
        {
            if (IsConnected() && wrapper.Module_PM_Using_LPL(clear_latch, selected_PM_data, CDBReadBuff))
            {
                return (byte[])CDBReadBuff.Clone();
            }
            else
                return new byte[CDBReadBuff.Length];    
        }

        /// <summary>
        /// The EPL variants here and below return bool and put the reply in the caller's
        /// receive_buffer. Their LPL counterparts return a copy of CDBReadBuff.
        /// </summary>
        public bool ModulePMUsingEPL(byte clear_latch, byte selected_PM_data, byte[] receive_buffer)
        {
            if (IsConnected() && wrapper.Module_PM_Using_EPL(clear_latch, selected_PM_data, receive_buffer))
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// bitmask is passed to the wrapper as a full uint without masking.
        /// </summary>
        public byte[] PMHostSideLaneLPL(byte clear_latch, uint bitmask, byte selected_PM_data)
        {
            if (IsConnected() && wrapper.PM_Host_Side_Lane_LPL(clear_latch, bitmask, selected_PM_data, CDBReadBuff))
            {
                return (byte[])CDBReadBuff.Clone();
            }
            else
                return new byte[CDBReadBuff.Length];
        }

        public bool PMHostSideLaneEPL(byte clear_latch, uint bitmask, byte selected_PM_data, byte[] receive_buffer)
        {
            if (IsConnected() && wrapper.PM_Host_Side_Lane_EPL(clear_latch, bitmask, selected_PM_data, receive_buffer))
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// selected_PM_data is a ushort here, while the host-side and data-path methods take a
        /// byte.
        /// </summary>
        public byte[] PMMediaSideLaneLPL(byte clear_latch, uint bitmask, ushort selected_PM_data)
        {
            if (IsConnected() && wrapper.PM_Media_Side_Lane_LPL(clear_latch, bitmask, selected_PM_data, CDBReadBuff))
            {
                return (byte[])CDBReadBuff.Clone();
            }
            else
                return new byte[CDBReadBuff.Length];
        }

        public bool PMMediaSideLaneEPL(byte clear_latch, uint bitmask, ushort selected_PM_data, byte[] receive_buffer)
        {
            if (IsConnected() && wrapper.PM_Media_Side_Lane_EPL(clear_latch, bitmask, selected_PM_data, receive_buffer))
            {
                return true;
            }
            else
                return false;
        }

        public byte[] DataPathRelatedLPL(byte clear_latch, uint bitmask, byte selected_PM_data)
        {
            if (IsConnected() && wrapper.Data_Path_Related_LPL(clear_latch, bitmask, selected_PM_data, CDBReadBuff))
            {
                return (byte[])CDBReadBuff.Clone();
            }
            else
                return new byte[CDBReadBuff.Length];
        }

        public bool DataPathRelatedEPL(byte clear_latch, uint bitmask, byte selected_PM_data, byte[] receive_buffer)
        {
            if (IsConnected() && wrapper.Data_Path_Related_EPL(clear_latch, bitmask, selected_PM_data, receive_buffer))
            {
                return true;
            }
            else
                return false;
        }

        public byte[] DataMonitoringRecordingControls(byte mode, byte clear_latches)
        {
            if (IsConnected() && wrapper.Data_Monitoring_Recording_Controls(mode, clear_latches, CDBReadBuff))
            {
                return (byte[])CDBReadBuff.Clone();
            }
            else
                return new byte[CDBReadBuff.Length];
        }

        public byte[] DataMonitoringRecordingAdvertisement()
        {
            if (IsConnected() && wrapper.Data_Monitoring_Recording_Advertisement(CDBReadBuff))
            {
                return (byte[])CDBReadBuff.Clone();
            }
            else
                return new byte[CDBReadBuff.Length];
        }

        /// <summary>
        /// selected_PM_data goes to the wrapper unchanged; the reply follows the usual CDBReadBuff
        /// copy-or-zeros pattern.
        /// </summary>
        public byte[] TemperatureHistogram(byte selected_PM_data)
        {
            if (IsConnected() && wrapper.Temperature_Histogram(selected_PM_data, CDBReadBuff))
            {
                return (byte[])CDBReadBuff.Clone();
            }
            else
                return new byte[CDBReadBuff.Length];                            
        }

        public byte[] Loopbacks()
        {
            if (IsConnected() && wrapper.Loopbacks(CDBReadBuff))
            {
                return (byte[])CDBReadBuff.Clone();
            }
            else
                return new byte[CDBReadBuff.Length];
        }

        /// <summary>
        /// Raised by CheckCDBLicense and PILicense with the outcome before they return. The
        /// null-conditional call lets them run with no subscriber, but an exception thrown by a
        /// handler propagates out of the license method.
        /// </summary>
        public System.Action<bool> OnLicenseChecked;
        /// <summary>
        /// license, checksum and license_size go to the wrapper as given. Being disconnected also
        /// raises OnLicenseChecked with false.
        /// </summary>
        public byte[] CheckCDBLicense(byte[] license, uint checksum, ushort license_size)
        {
            if (IsConnected() && wrapper.Check_CDB_License(license, checksum, license_size, CDBReadBuff))
            {
                OnLicenseChecked?.Invoke(true);
                return (byte[])CDBReadBuff.Clone();
            }
            else
            {
                OnLicenseChecked?.Invoke(false);
                return new byte[CDBReadBuff.Length];
            }
        }

        /// <summary>
        /// Separate 255-byte buffer, so PILicense replies never overwrite CDBReadBuff or a command
        /// reply another caller is about to copy.
        /// </summary>
        byte[] PIReadBuff = new byte[255];
        /// <summary>
        /// Same flow as CheckCDBLicense, but the reply is read from and copied out of PIReadBuff.
        /// </summary>
        public byte[] PILicense(byte[] license, uint checksum, ushort licenseSize)
        {
            if (IsConnected() && wrapper.PILicense(license, checksum, licenseSize, PIReadBuff))
            {
                OnLicenseChecked?.Invoke(true);
                return (byte[])PIReadBuff.Clone();
            }
            else
            {
                OnLicenseChecked?.Invoke(false);
                return new byte[PIReadBuff.Length];
            }
        }

        /// <summary>
        /// The caller's inBuff is both the wrapper's target and the source of the copy, so on
        /// success both arrays hold the same bytes. On failure, a zero array of inBuff's length is
        /// returned.
        /// </summary>
        public byte[] GetHWRev(byte[] inBuff)
        {
            if (IsConnected() && wrapper.GetHWRev(inBuff))
            {
                return (byte[])inBuff.Clone();
            }
            else
                return new byte [inBuff.Length];
        }
    }
}
