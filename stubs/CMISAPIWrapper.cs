// Stand-in for the USB host adapter board's driver library and the module plugged into it.
// (Interim: signatures only; the behaviour is filled in with the adapter stand-in work.)
namespace QUAREDEX.Wrapper
{
    public class CMISAPIWrapper
    {
        public bool isConnected;
        public CMISAPIWrapper() { }
        public CMISAPIWrapper(DEVICETYPE type, ushort usbInst) { }
        public static int EnumerateDevices(DEVICETYPE type, ushort[] instances) { return 0; }
        public bool Connect() { return false; }
        public bool Disconnect() { return false; }
        public bool Ping(ref FWInfo info) { return false; }
        public bool Set_DeviceID(byte id) { return false; }
        public bool I2C_Config(I2CRate rate) { return false; }
        public bool Set_Port(byte port, byte value) { return false; }
        public bool Get_Port(byte port, ref byte value) { return false; }
        public bool I2C_Read(byte slave, byte register, byte[] buffer) { return false; }
        public bool I2C_Write(byte slave, byte register, byte value) { return false; }
        public bool I2C_SequentialWrite(byte slave, int register, byte[] data) { return false; }
        public bool Set_PE(byte slave, byte value) { return false; }
        public bool Get_PE(byte slave, ref byte value) { return false; }
        public bool EEPROM_Write(uint address, byte data) { return false; }
        public bool EEPROM_Read(uint address, ref byte data) { return false; }
        public bool Set_Power(byte rate) { return false; }
        public bool Get_CurrentSense(ushort sensor, ref double value) { return false; }
        public bool Get_VCC(ref double value) { return false; }
        public bool Get_VCC1(ref double value) { return false; }
        public bool Get_VCCTX(ref double value) { return false; }
        public bool Get_VCCRX(ref double value) { return false; }
        public bool Get_Temperature(byte select, ref double value) { return false; }
        public bool Set_Module_VCC(float voltage) { return false; }
        public bool Set_VCC_Noise_Amplitude(byte amplitude) { return false; }
        public bool Set_VCC_Noise_Frequency(int frequency) { return false; }
        public bool Set_ReservedPins(byte pin, byte value) { return false; }
        public bool GetApiVersion(int[] version) { return false; }
        public bool GetHWRev(byte[] buffer) { return false; }
        public bool Query_Status(ushort delay, byte[] reply) { return false; }
        public bool Enter_Password(uint password, byte[] reply) { return false; }
        public bool Change_Password(uint password, byte[] reply) { return false; }
        public bool Enable_Disable_Password_Protection(byte enable, byte[] reply) { return false; }
        public bool Abort_Processing(byte[] reply) { return false; }
        public bool Module_Features(byte[] reply) { return false; }
        public bool Firmware_Update_Features(byte[] reply) { return false; }
        public bool Performance_Data_Monitoring_Features(byte[] reply) { return false; }
        public bool Bert_Diagnostics_Features(byte[] reply) { return false; }
        public bool Get_Firmware_Info(byte[] reply) { return false; }
        public bool Start_Firmware_Download(byte[] image, uint size, byte[] reply) { return false; }
        public bool Abort_Firmware_Download(byte[] reply) { return false; }
        public bool Get_EPL_Pages(ref byte pages) { return false; }
        public bool Get_TWI_Max_Writes(ref uint writes) { return false; }
        public bool Write_Firmware_Image_LPL(byte[] image, uint size, byte[] status) { return false; }
        public bool Write_Firmware_Image_EPL(byte[] image, uint size, byte[] status) { return false; }
        public bool Firmware_Download_Complete(byte[] reply) { return false; }
        public bool Run_Image(byte mode, ushort delay, byte[] reply) { return false; }
        public bool Commit_Image(byte[] reply) { return false; }
        public bool Copy_Firmware_Image(byte direction, byte[] reply) { return false; }
        public bool Read_Firmware_Image_LPL(uint size, byte[] image, byte[] addresses, byte[] status) { return false; }
        public bool Read_Firmware_Image_EPL(uint size, byte[] image, byte[] status) { return false; }
        public bool Get_Image_Array_Size(uint fileSize, ref uint size) { return false; }
        public bool Get_Image_Array_SizeLPL(uint fileSize, ref uint size) { return false; }
        public bool Get_Address_Of_Block_Array_Size(uint fileSize, ref uint size) { return false; }
        public bool Get_Address_Of_Block_Array_SizeLPL(uint fileSize, ref uint size) { return false; }
        public bool Get_Status_Flag_Array_Size(uint fileSize, ref uint size) { return false; }
        public bool Get_Status_Flag_Array_Size_LPL(uint fileSize, ref uint size) { return false; }
        public bool PM_Controls(byte mode, byte clear, byte[] reply) { return false; }
        public bool PM_Additional_Features(byte[] reply) { return false; }
        public bool Module_PM_Using_LPL(byte clear, byte select, byte[] reply) { return false; }
        public bool Module_PM_Using_EPL(byte clear, byte select, byte[] data) { return false; }
        public bool PM_Host_Side_Lane_LPL(byte clear, uint mask, byte select, byte[] reply) { return false; }
        public bool PM_Host_Side_Lane_EPL(byte clear, uint mask, byte select, byte[] data) { return false; }
        public bool PM_Media_Side_Lane_LPL(byte clear, uint mask, ushort select, byte[] reply) { return false; }
        public bool PM_Media_Side_Lane_EPL(byte clear, uint mask, ushort select, byte[] data) { return false; }
        public bool Data_Path_Related_LPL(byte clear, uint mask, byte select, byte[] reply) { return false; }
        public bool Data_Path_Related_EPL(byte clear, uint mask, byte select, byte[] data) { return false; }
        public bool Data_Monitoring_Recording_Controls(byte mode, byte clear, byte[] reply) { return false; }
        public bool Data_Monitoring_Recording_Advertisement(byte[] reply) { return false; }
        public bool Temperature_Histogram(byte select, byte[] reply) { return false; }
        public bool Loopbacks(byte[] reply) { return false; }
        public bool Check_CDB_License(byte[] license, uint checksum, ushort size, byte[] reply) { return false; }
        public bool PILicense(byte[] license, uint checksum, ushort size, byte[] reply) { return false; }
    }
}
