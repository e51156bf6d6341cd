/*
 * Declares the entry points of ML4064.dll through P/Invoke and wraps them in instance methods that
 * return MPResult codes. The isConnected array keeps one flag per device instance: GetDeviceCount
 * sizes it, OpenUSBPort and CloseUSBPort set it, and IsConnected reads it. The two I2C methods
 * refuse to run when the flag is false, and they build register access from the raw write and read
 * entry points. A register write sends two bytes in one transfer. A register read writes the
 * address with the stop flag cleared and then reads. Most other methods pass their arguments
 * straight to the native function and return its code unchanged.
 */
using System;
using System.Runtime.InteropServices;

namespace OSFP_GUI
{
    /// <summary>
    /// Zero is success and every failure code is negative. Callers compare only against
    /// MPUSB_SUCCES, so any other value counts as failure.
    /// </summary>
    public enum MPResult
    {
        MPUSB_DEVICE_COUNT_ERR	=-5,
        MPUSB_FIND_DEVICE_ERR	=-4,
        MPUSB_INVALID_DEVICE	=-3,
        MPUSB_INVALID_HANDLER	=-2,
        MPUSB_FAIL		        =-1,
        MPUSB_SUCCES	         =0
    };

    public enum SupportedDevices
    {
        ML4032,
        ML4032HV,
        ML4064
    };

    /// <summary>
    /// The enum's integer value, 0 to 3, is what apiI2C_Config receives.
    /// </summary>
    public enum I2CRate
    {
        I2CF50kHz = 0,
        I2CF100kHz = 1,
        I2CF200kHz = 2,
        I2CF400kHz = 3
    };


    public class Wrapper
    {
        /// <summary>
        /// Device count from the previous GetDeviceCount call. It starts at 0, so isConnected stays
        /// null until a nonzero count is seen.
        /// </summary>
        uint devicesChange = 0;

        public Wrapper()
        {
        }

        #region API Method definitions from ML4064.dll
        [DllImport(@"Dll\ML4064.dll", EntryPoint = "OpenUSBPort")]
        static extern MPResult apiOpenUSBPort(UInt16 Instance);

        /// <summary>
        /// The native close reports a bool rather than an MPResult, and CloseUSBPort maps it to
        /// one.
        /// </summary>
        [DllImport(@"Dll\ML4064.dll", EntryPoint = "CloseUSBPort")]
        static extern bool apiCloseUSBPort(UInt16 Instance);

        [DllImport(@"Dll\ML4064.dll", EntryPoint = "About")]
        static extern void apiAbout();

        [DllImport(@"Dll\ML4064.dll", EntryPoint = "GetDeviceCount")]
        static extern uint apiGetDeviceCount();


        /// <summary>
        /// The native side fills the caller-supplied buffer; Ping passes a 25-byte array.
        /// </summary>
        [DllImport(@"Dll\ML4064.dll", EntryPoint = "Ping")]
        static extern MPResult apiPing(UInt16 Instance, byte[] inBuff);

        [DllImport(@"Dll\ML4064.dll", EntryPoint = "Reset_MCU")]
        static extern MPResult apiReset_MCU(UInt16 Instance);

        [DllImport(@"Dll\ML4064.dll", EntryPoint = "Reset_MCU_Boot")]
        static extern MPResult apiReset_MCU_Boot(UInt16 Instance);

        [DllImport(@"Dll\ML4064.dll", EntryPoint = "SetDeviceID")]
        static extern MPResult apiSetDeviceID(UInt16 Instance, byte D_ID);

        [DllImport(@"Dll\ML4064.dll", EntryPoint = "SetPort")]
        static extern MPResult apiSetPort(UInt16 Instance, byte t_Port, byte Val);

        [DllImport(@"Dll\ML4064.dll", EntryPoint = "GetPort")]
        static extern MPResult apiGetPort(UInt16 Instance, byte t_Port, ref byte inBuff);
      
        /// <summary>
        /// The last two arguments set the I2CStart and I2CStop flags; I2C_write passes 1 and 1, and
        /// I2C_Read's address write passes 1 and 0.
        /// </summary>
        [DllImport(@"Dll\ML4064.dll", EntryPoint = "I2C_Write")]
        static extern MPResult apiI2C_Write(UInt16 Instance, byte SlaveAddress, byte[] DtBuff, byte Length, byte I2CStart, byte I2CStop);

        [DllImport(@"Dll\ML4064.dll", EntryPoint = "I2C_Read")]
        static extern MPResult apiI2C_Read(UInt16 Instance, byte SlaveAddress, byte Length, byte[] DtBuff, byte I2CStart, byte I2CStop);

        [DllImport(@"ML4064.dll", EntryPoint = "I2C_Config")]
        static extern MPResult apiI2C_Config(UInt16 Instance, I2CRate R);

        [DllImport(@"Dll\ML4064.dll", EntryPoint = "SetPE")]
        static extern MPResult apiSetPE(int Instance, byte SlaveAdd, byte Val);

        [DllImport(@"Dll\ML4064.dll", EntryPoint = "GetPE")]
        static extern MPResult apiGetPE(int Instance, byte SlaveAdd, ref byte Val);

        [DllImport(@"Dll\ML4064.dll", EntryPoint = "EEPROM_Write")]
        static extern MPResult apiEEPROM_Write(int Instance, byte block, byte Address, byte Data);
        [DllImport(@"Dll\ML4064.dll", EntryPoint = "EEPROM_Read")]
        static extern MPResult apiEEPROM_Read(int Instance, byte block, byte Address, ref byte Data);

        [DllImport(@"Dll\ML4064.dll", EntryPoint = "GetIntADC")]
        static extern MPResult apiGetIntADC(int Instance, byte ADCchannel, ref byte receive_buffer);
        [DllImport(@"Dll\ML4064.dll", EntryPoint = "SetPower")]
        static extern MPResult apiSetPower(int Instance, byte rate);
        [DllImport(@"Dll\ML4064.dll", EntryPoint = "SetFan_ON_OFF")]
        static extern MPResult apiSetFan_ON_OFF(int Instance, byte Enable);
        [DllImport(@"Dll\ML4064.dll", EntryPoint = "Set_PWM")]
        static extern MPResult apiSet_PWM(int Instance, byte channel, byte value);
        [DllImport(@"Dll\ML4064.dll", EntryPoint = "GetCurrent_sens")]
        static extern MPResult apiGetCurrent_sens(int Instance, UInt16 Address, ref double Data);
        [DllImport(@"Dll\ML4064.dll", EntryPoint = "Get_VCC")]
        static extern MPResult apiGet_VCC(int Instance, ref double Data);
        [DllImport(@"Dll\ML4064.dll", EntryPoint = "Get_VCCTX")]
        static extern MPResult apiGet_VCCTX(int Instance, ref double Data);
        [DllImport(@"Dll\ML4064.dll", EntryPoint = "Get_VCCRX")]
        static extern MPResult apiGet_VCCRX(int Instance, ref double Data);
        [DllImport(@"Dll\ML4064.dll", EntryPoint = "Get_temperature")]
        static extern MPResult apiGet_temperature(int Instance, ref double Data);
        #endregion

        #region Wrapper's Public Data definition
        /// <summary>
        /// Static, so one setting is shared by every Wrapper instance.
        /// </summary>
        static bool printAPIMessage = true;
        string apiMsg;
        public bool PrintAPIMessage
        {
            get { return printAPIMessage; }
            set { printAPIMessage = value; }
        }
        public string APIMsg
        {
            get { return apiMsg; }
            set { apiMsg = value; }
        }
        /// <summary>
        /// Indexed by device instance; null until GetDeviceCount first sees a nonzero count.
        /// </summary>
        public bool[] isConnected;
        #endregion

        #region Public Methods of Wrapper
        /// <summary>
        /// The catch turns a null array or an index past the count into false: instance 3 with 2
        /// devices reads as not connected.
        /// </summary>
        public bool IsConnected(UInt16 ClassInstance)
        {
            try
            {
                return isConnected[ClassInstance];
            }catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Indexing isConnected needs GetDeviceCount to have sized it first. The flag is set only
        /// on success; a failed open leaves it as it was.
        /// </summary>
        public MPResult OpenUSBPort(UInt16 ClassInstance)
        {

            MPResult Ret = apiOpenUSBPort(ClassInstance);
            if (Ret == MPResult.MPUSB_SUCCES)
                isConnected[ClassInstance] = true;
          
            return Ret;
        }

        /// <summary>
        /// The flag becomes the inverse of the close result: a successful close clears it, and a
        /// failed close leaves the instance marked connected.
        /// </summary>
        public MPResult CloseUSBPort(UInt16 ClassInstance)
        {
            
            bool Ret = apiCloseUSBPort(ClassInstance);
            isConnected[ClassInstance] = !Ret;
            if (!Ret)
                return MPResult.MPUSB_FAIL;
            return MPResult.MPUSB_SUCCES;
               
        }

        /// <summary>
        /// The array is rebuilt only when the count changes, and the new one is all false. If the
        /// count goes from 2 to 3, the flags of instances already open are cleared; an unchanged
        /// count keeps them.
        /// </summary>
        public UInt32 GetDeviceCount()
        {
            UInt32 Ret = apiGetDeviceCount();

            if (Ret != devicesChange)
            {
                isConnected = new bool[Ret]; 
                devicesChange = Ret;
            }

            return Ret;
        }

        public MPResult Ping(UInt16 ClassInstance, ref FWInfo PingInfo)
        {
       
            // Starts as failure, so an exception thrown before apiPing returns yields MPUSB_FAIL;
            // an exception after it keeps the native code.
            MPResult Result = MPResult.MPUSB_FAIL;
           
            try
            {
                byte[] inBuff = new byte[25];

                Result = apiPing(ClassInstance, inBuff);

                if (Result == MPResult.MPUSB_SUCCES)
                {
                    // Byte 0 is the device ID and byte 1 the revision. Bytes 2 to 20, 19 in all,
                    // are each widened to a char and appended to what DateAndTime already holds.
                    // Bytes 21 to 24 are not read.
                    PingInfo.FWDeviceID = inBuff[0];
                    PingInfo.FWRev = inBuff[1];
                    for (int j = 2; j < 21; j++)
                    {
                        PingInfo.DateAndTime = PingInfo.DateAndTime + (char)inBuff[j];
                    }
                }
            }
            catch { };
            
            return Result;
        }
        public MPResult Reset_MCU_Boot(UInt16 ClassInstance)
        {
            return (apiReset_MCU_Boot(ClassInstance));
        }

        public MPResult Reset_MCU(UInt16 ClassInstance)
        {
            return (apiReset_MCU(ClassInstance));
        }

        public MPResult SetDeviceID(UInt16 ClassInstance, Byte D_ID)
        {
            return (apiSetDeviceID(ClassInstance, D_ID));
        }

        public MPResult SetPort(UInt16 ClassInstance, byte t_port, byte val)
        {
            return (apiSetPort(ClassInstance, t_port, val));
        }

        public MPResult GetPort(UInt16 ClassInstance, byte t_port, ref byte val)
        {
            return (apiGetPort(ClassInstance, t_port, ref  val));
        }

        public MPResult I2C_write(UInt16 ClassInstance, byte SlaveAddress, byte Register, byte Val)
        {
            // With the flag clear, the native write is never attempted.
            if (IsConnected(ClassInstance) == false) return MPResult.MPUSB_FAIL;

            MPResult Ret; 

            // The payload is register then value, length 2, sent with both start and stop flags
            // set as one transfer.
            byte[] iii = new byte[2];
            iii[0] = Register;
            iii[1] = Val;
            Ret = apiI2C_Write(ClassInstance, SlaveAddress, iii, (byte)iii.Length, 1, 1);

            // Every write, failed or not, costs at least 5 ms, so 10 writes take at least 50 ms.
            System.Threading.Thread.Sleep(5);

            return Ret;

        }

        public MPResult I2C_Read(UInt16 ClassInstance, byte SlaveAddress, byte registerAddress, ref byte[] ReadBuff)
        {
            if (IsConnected(ClassInstance) == false) return MPResult.MPUSB_FAIL;
            MPResult Ret;
            // Only the first byte matters, because the write below passes a length of 1.
            byte[] ii = new byte[32];
            ii[0] = registerAddress;

            // The stop flag is 0 here and the read follows right after. Its result is overwritten,
            // so only the read's code is returned.
            Ret = apiI2C_Write(ClassInstance, SlaveAddress, ii, 1, 1, 0);
            // The length comes from ReadBuff.Length cast to byte: a 32-byte buffer reads 32 bytes,
            // but a 300-byte one would ask for 44. The array is filled in place.
            Ret = apiI2C_Read(ClassInstance, SlaveAddress,  (byte)ReadBuff.Length, ReadBuff, 1, 1);
            System.Threading.Thread.Sleep(5);

            return Ret;
        }

        public MPResult I2C_Config(UInt16 ClassInstance, I2CRate R)
        {
            MPResult Ret = apiI2C_Config(ClassInstance, R);
        
            return Ret;
        }

        /// <summary>
        /// Calls the native About only for its own effect and always returns an empty string.
        /// </summary>
        public string About()
        {
            apiAbout();
            return "";
        }

        /// <summary>
        /// This and the methods below take an int instance and skip the isConnected check.
        /// </summary>
        public MPResult SetPE(int Instance, byte SlaveAdd, byte Val)
        {
            return apiSetPE(Instance, SlaveAdd, Val);
        }

        public MPResult GetPE(int Instance, byte SlaveAdd, ref byte Val)
        {
            return apiGetPE(Instance, SlaveAdd, ref Val);

        }

        public MPResult EEPROM_Write(int Instance, byte block, byte Address, byte Data)
        {
            return apiEEPROM_Write(Instance, block, Address, Data);
        }

        public MPResult EEPROM_Read(int Instance, byte block, byte Address, ref byte Data)
        {
            return apiEEPROM_Read(Instance, block, Address, ref Data);
        }


        public MPResult GetIntADC(int Instance, byte ADCchannel, ref byte receive_buffer)
        {
            return apiGetIntADC(Instance, ADCchannel, ref receive_buffer);
        }

        public MPResult SetPower(int Instance, byte rate)
        {
            return apiSetPower(Instance, rate);
        }

        public MPResult SetFan_ON_OFF(int Instance, byte Enable)
        {
            return apiSetFan_ON_OFF(Instance, Enable);
        }
        public MPResult Set_PWM(int Instance, byte channel, byte value)
        {
            return apiSet_PWM(Instance, channel, value);
        }
        public MPResult GetCurrent_sens(int Instance, UInt16 Address, ref double Data)
        {
            return apiGetCurrent_sens(Instance, Address, ref Data);
        }
        public MPResult Get_VCC(int Instance, ref double Data)
        {
            return apiGet_VCC(Instance, ref Data);
        }

        public MPResult Get_VCCTX(int Instance, ref double Data)
        {
            return apiGet_VCCTX(Instance, ref Data);
        }

        public MPResult Get_VCCRX(int Instance, ref double Data)
        {
            return apiGet_VCCRX(Instance, ref Data);
        }
        public MPResult Get_temperature(int Instance, ref double Data)
        {
            return apiGet_temperature(Instance, ref Data);
        }

     

        #endregion
    }
}
