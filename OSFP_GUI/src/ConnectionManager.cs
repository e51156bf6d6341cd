/*
 * Sits between the rest of the program and Wrapper, turning its MPResult codes into bools, bytes
 * or 32-byte buffers. Every call names a device instance index, and the I2C calls also use
 * slaveAddress, 0xA0 by default, which callers can change through SetSlaveAddress. The port and
 * I2C calls count as successful only when the native call returns MPUSB_SUCCES and Wrapper still
 * flags the instance as connected; Ping and the device functions from SetPE onward check the
 * result code alone. Wrapper's connection flags exist only after GetDeviceCount has run, so that
 * call must come before Connect.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace OSFP_GUI
{
    class ConnectionManager
    {
        Wrapper wrapper;
        /// <summary>
        /// Scratch field that GetPort passes by ref to receive the port value, which is then
        /// returned to the caller.
        /// </summary>
        byte tempValue;
        public byte slaveAddress = 0xA0; //Binary: 10100000 
        /// <summary>
        /// Its length of 32 sets how many bytes I2CRead asks the device for. The same array is
        /// reused on every call, which is why I2CRead hands out a clone instead.
        /// </summary>
        byte[] ReadBuff = new byte[32];
      
        

        public ushort conUSBinstance = 0; //Default connection instance

        public ConnectionManager()
        {
            wrapper = new Wrapper();
        }

        public bool IsConnected(UInt16 ClassInstance)
        {
            return wrapper.IsConnected(ClassInstance);
        }
        public UInt32 GetDeviceCount()
        {
            return wrapper.GetDeviceCount();
        }

        public byte SetSlaveAddress 
        { 
            get 
            { 
                return slaveAddress; 
            } 
            set
            {
               slaveAddress = value; 
            } 
        }

        #region Connection functions
        /// <summary>
        /// An instance already flagged as connected is closed first, so the port is always
        /// reopened; the result of that close is ignored. True only when OpenUSBPort succeeds,
        /// which also sets the instance's flag.
        /// </summary>
        public bool Connect(UInt16 Instance)
        {

     
            if (wrapper.IsConnected(Instance))
                Disconnect(Instance);



            if (wrapper.OpenUSBPort(Instance) == MPResult.MPUSB_SUCCES)
                return true;

            return false;

        }

        public bool Disconnect(UInt16 Instance)
        {
            if (wrapper.CloseUSBPort(Instance) == MPResult.MPUSB_SUCCES)
                return true;

            return false; 
        }

        public string About() 
        {
            return wrapper.About();
        }

        public bool SetPort(UInt16 Instance, byte port, byte value)
        {
            if (wrapper.SetPort(Instance, port, value) == MPResult.MPUSB_SUCCES && IsConnected(Instance))
                return true;
            return false;
        }
        
        /// <summary>
        /// Returns 8 instead of a port value when the native call fails or the instance is not
        /// flagged connected.
        /// </summary>
        public byte GetPort(UInt16 Instance, byte port) 
        {
            if (wrapper.GetPort(Instance, port, ref tempValue) == MPResult.MPUSB_SUCCES && IsConnected(Instance))
                 return tempValue;
            
            return 8;
        }

        #endregion

        #region Device Functions

        public bool Ping(UInt16 instance, ref FWInfo PingInfo)
        {
           
            return wrapper.Ping(instance, ref PingInfo) == MPResult.MPUSB_SUCCES;
        }
        
        #endregion

        #region I2C

        /// <summary>
        /// The register address is cast to byte, so only its low 8 bits are sent: 0x1FF becomes
        /// 0xFF. On failure a fresh zero-filled 32-byte array is returned, so callers always get 32
        /// bytes.
        /// </summary>
        public byte[] I2CRead(UInt16 Instance, Int32 registerAdress)
        {
            if (wrapper.I2C_Read(Instance, slaveAddress, (byte)registerAdress, ref ReadBuff) == MPResult.MPUSB_SUCCES && IsConnected(Instance))
                return (byte[])ReadBuff.Clone();
            else
                return new byte[32];
        }

        /// <summary>
        /// Replaces the caller's array with a new 32-byte buffer before reading, so whatever was
        /// passed in is discarded. The caller's variable then holds the filled buffer, while the
        /// return value is a separate copy of it.
        /// </summary>
        public byte[] I2CReadd(UInt16 Instance, Int32 registerAdress, ref byte[] ReadBfr)
        {
            ReadBfr = new byte[32];
            if (wrapper.I2C_Read(Instance, slaveAddress, (byte)registerAdress, ref ReadBfr) == MPResult.MPUSB_SUCCES && IsConnected(Instance))
                return (byte[])ReadBfr.Clone();
            else
                return new byte[32];
        }



        /// <summary>
        /// Address and value are both cut to their low byte: a value of 300 is written as 44.
        /// Wrapper pauses 5 ms after each write.
        /// </summary>
        public bool I2CWrite(UInt16 Instance, Int32 registerAdress, Int32 registerValue)
        {
            if (wrapper.I2C_write(Instance, slaveAddress, (byte)registerAdress, (byte)registerValue) == MPResult.MPUSB_SUCCES && IsConnected(Instance))
                return true;
            return false;
        }

        public bool I2CConfig(UInt16 Instance, I2CRate R)
        {
            if (wrapper.I2C_Config(Instance, R) == MPResult.MPUSB_SUCCES && IsConnected(Instance))
                return true;
            return false;
        }

        /// <summary>
        /// This and the methods below take an int instance and report only the native result code,
        /// with no connection check.
        /// </summary>
        public bool SetPE(int instance, byte SlaveAdd, byte Val) 
        {
            return wrapper.SetPE(instance, SlaveAdd, Val) == MPResult.MPUSB_SUCCES;
        }

        public bool GetPE(int instance, byte SlaveAdd, ref byte Val)
        {
            return wrapper.GetPE(instance, SlaveAdd, ref Val) == MPResult.MPUSB_SUCCES;
        }

        public bool EEPROM_Write(int instance, byte block, byte Address, byte Data)
        {
            return wrapper.EEPROM_Write(instance, block, Address, Data) == MPResult.MPUSB_SUCCES;
        }

        public bool EEPROM_Read(int instance, byte block, byte Address, ref byte Data)
        {
            return wrapper.EEPROM_Read(instance, block, Address, ref Data) == MPResult.MPUSB_SUCCES;
        }

        public bool GetIntADC(int instance, byte ADCchannel, ref byte receive_buffer)
        {
            return wrapper.GetIntADC(instance, ADCchannel, ref receive_buffer) == MPResult.MPUSB_SUCCES;
        }

        public bool SetPower(int instance, byte rate)
        {
            return wrapper.SetPower(instance, rate) == MPResult.MPUSB_SUCCES;
        }

        public bool SetFan_ON_OFF(int instance, byte Enable)
        {
            return wrapper.SetFan_ON_OFF(instance, Enable) == MPResult.MPUSB_SUCCES;
        }

        public bool Set_PWM(int instance, byte channel, byte value)
        {
            return wrapper.Set_PWM(instance, channel, value) == MPResult.MPUSB_SUCCES;
        }

        public bool GetCurrent_sens(int instance, UInt16 Address, ref double Data)
        {
            return wrapper.GetCurrent_sens(instance, Address, ref Data) == MPResult.MPUSB_SUCCES;
        }

        public bool Get_VCC(int instance, ref double Data)
        {
            return wrapper.Get_VCC(instance, ref Data) == MPResult.MPUSB_SUCCES;
        }

        public bool Get_VCCTX(int instance, ref double Data)
        {
            return wrapper.Get_VCCTX(instance, ref Data) == MPResult.MPUSB_SUCCES;
        }

        public bool Get_VCCRX(int instance, ref double Data)
        {
            return wrapper.Get_VCCRX(instance, ref Data) == MPResult.MPUSB_SUCCES;
        }

        public bool Get_temperature(int instance, ref double Data)
        {
            return wrapper.Get_temperature(instance, ref Data) == MPResult.MPUSB_SUCCES;
        }
       
     
        #endregion

    }
}
