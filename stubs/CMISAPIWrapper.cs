// Stand-in for the USB host adapter board, its vendor driver library (CMISAPIWrapper) and the CMIS
// module plugged into it. The driver is not part of this repository, so this class keeps the board
// and the module in memory and answers every call from that state: the module's memory map (lower
// page plus banked/paged upper pages), the board's ports, supply and sensors, and the module's CDB
// command set. It carries only the members the program calls.
using System;
using System.Collections.Generic;

namespace QUAREDEX.Wrapper
{
    public class CMISAPIWrapper
    {
        /// <summary>
        /// True between Connect and Disconnect.
        /// </summary>
        public bool isConnected;

        const byte ModuleAddress = 0xA0;
        const uint DefaultHostPassword = 0x00001011;
        const int LplBlock = 116;
        const byte EplPages = 4;
        const ushort CommandTimeMs = 100;
        // Board temperature (°C) and the power (W) the module in the cage draws.
        const double BoardTemperature = 25.0, ModuleWatts = 1.5;
        // Success, parameter error, password error, not allowed now (CDB status byte values).
        const byte Done = 0x01, BadParameter = 0x42, PasswordError = 0x46, NotAllowed = 0x47;
        // The CDB commands this module carries out; the feature queries report them.
        static readonly int[] Commands = { 0x0000, 0x0001, 0x0002, 0x0003, 0x0004, 0x0040, 0x0041, 0x0042, 0x0043,
            0x0100, 0x0101, 0x0102, 0x0103, 0x0104, 0x0105, 0x0106, 0x0107, 0x0108, 0x0109, 0x010A,
            0x0200, 0x0201, 0x0210, 0x0211, 0x0212, 0x0213, 0x0214, 0x0215, 0x0216, 0x0217,
            0x0280, 0x0281, 0x0282, 0x0380 };
        // The CMIS identifier of the module each adapter type (DEVICETYPE value) takes.
        static readonly byte[] Identifiers = { 0x18, 0x19, 0x19, 0x18, 0x1F, 0x1E, 0x18, 0x1B, 0x21, 0x18 };

        readonly DEVICETYPE type;
        readonly ushort instance;

        // Board state.
        readonly byte[] ports = new byte[8];
        readonly Dictionary<byte, byte> expander = new Dictionary<byte, byte>();
        readonly Dictionary<uint, byte> eeprom = new Dictionary<uint, byte>();
        float supply = 3.3f;

        // Module state: lower page, upper pages keyed by bank * 256 + page, CDB and firmware.
        readonly byte[] lower = new byte[128];
        readonly Dictionary<int, byte[]> pages = new Dictionary<int, byte[]>();
        uint password = DefaultHostPassword;
        bool unlocked;
        bool protection = true;
        // Image A is the firmware the module ships with (version 1.0, build 1); image B is empty.
        readonly byte[][] images = { new byte[] { 1, 0, 0, 1 }, null };
        int running, committed;
        byte[] download;
        uint written;
        readonly Dictionary<int, int[]> pmStatistics = new Dictionary<int, int[]>();
        readonly int[] histogram = new int[11];

        /// <summary>
        /// An object bound to no adapter; it never connects.
        /// </summary>
        public CMISAPIWrapper()
        {
            instance = ushort.MaxValue;
        }

        /// <summary>
        /// Binds to adapter instance usbInst of the given type; nothing is opened until Connect.
        /// </summary>
        public CMISAPIWrapper(DEVICETYPE type, ushort usbInst)
        {
            this.type = type;
            instance = usbInst;
            // Identifier (also page 00h byte 128), CMIS revision 5.0, module state ModuleReady and
            // the running image's major and minor revision.
            lower[0] = Page(0, 0)[0] = Identifiers[(int)type % Identifiers.Length];
            lower[1] = 0x50;
            lower[3] = 0x06;
            Array.Copy(images[running], 0, lower, 39, 2);
        }

        /// <summary>
        /// Writes the instance ids of the attached adapters of this type and returns their count:
        /// one adapter, instance 0.
        /// </summary>
        public static int EnumerateDevices(DEVICETYPE type, ushort[] instances)
        {
            instances[0] = 0;
            return 1;
        }

        /// <summary>
        /// Opens the bound adapter; the module reports its supply and temperature from then on.
        /// </summary>
        public bool Connect()
        {
            isConnected = instance == 0;
            UpdateMonitors();
            return isConnected;
        }

        /// <summary>
        /// Closes the adapter.
        /// </summary>
        public bool Disconnect()
        {
            isConnected = false;
            return true;
        }

        /// <summary>
        /// Fills the board firmware's device id, revision and build date.
        /// </summary>
        public bool Ping(ref FWInfo info)
        {
            if (!isConnected)
                return false;
            info.FWDeviceID = (int)type;
            info.FWRev = type == DEVICETYPE.TELBETRO_112 ? 17 : 18;
            info.DateAndTime = "2024-03-18 10:00";
            return true;
        }

        /// <summary>
        /// Takes the board id, which nothing reads back.
        /// </summary>
        public bool Set_DeviceID(byte id)
        {
            return isConnected;
        }

        /// <summary>
        /// Takes the I2C bus rate; the in-memory bus has no speed.
        /// </summary>
        public bool I2C_Config(I2CRate rate)
        {
            return isConnected;
        }

        /// <summary>
        /// Writes a host GPIO port byte.
        /// </summary>
        public bool Set_Port(byte port, byte value)
        {
            if (!isConnected || port >= ports.Length)
                return false;
            ports[port] = value;
            return true;
        }

        /// <summary>
        /// Reads a host GPIO port byte; the presence pins read low because a module is plugged in.
        /// </summary>
        public bool Get_Port(byte port, ref byte value)
        {
            if (!isConnected || port >= ports.Length)
                return false;
            value = ports[port];
            return true;
        }

        /// <summary>
        /// Reads buffer.Length bytes of the module from register on, through the selected page.
        /// </summary>
        public bool I2C_Read(byte slave, byte register, byte[] buffer)
        {
            if (!isConnected || slave != ModuleAddress || buffer == null)
                return false;
            for (int i = 0; i < buffer.Length; i++)
                buffer[i] = register + i < 256 ? Read(register + i) : (byte)0;
            return true;
        }

        /// <summary>
        /// Writes one module byte through the selected page.
        /// </summary>
        public bool I2C_Write(byte slave, byte register, byte value)
        {
            return I2C_SequentialWrite(slave, register, new[] { value });
        }

        /// <summary>
        /// Writes data to the module from register on in one transaction.
        /// </summary>
        public bool I2C_SequentialWrite(byte slave, int register, byte[] data)
        {
            if (!isConnected || slave != ModuleAddress || register < 0 || register + data.Length > 256)
                return false;
            for (int i = 0; i < data.Length; i++)
            {
                if (register + i < 128)
                    lower[register + i] = data[i];
                else
                    Page(lower[126], lower[127])[register + i - 128] = data[i];
            }
            return true;
        }

        /// <summary>
        /// Writes the I/O expander at slave.
        /// </summary>
        public bool Set_PE(byte slave, byte value)
        {
            if (isConnected)
                expander[slave] = value;
            return isConnected;
        }

        /// <summary>
        /// Reads the I/O expander at slave.
        /// </summary>
        public bool Get_PE(byte slave, ref byte value)
        {
            if (isConnected)
                expander.TryGetValue(slave, out value);
            return isConnected;
        }

        /// <summary>
        /// Writes a byte of the board EEPROM.
        /// </summary>
        public bool EEPROM_Write(uint address, byte data)
        {
            if (isConnected)
                eeprom[address] = data;
            return isConnected;
        }

        /// <summary>
        /// Reads a byte of the board EEPROM (erased bytes read 0xFF).
        /// </summary>
        public bool EEPROM_Read(uint address, ref byte data)
        {
            if (isConnected)
                data = eeprom.TryGetValue(address, out byte value) ? value : (byte)0xFF;
            return isConnected;
        }

        /// <summary>
        /// Sets the host supply level: 0 = 3.15 V, 1 = 3.3 V, 2 = 3.45 V.
        /// </summary>
        public bool Set_Power(byte rate)
        {
            if (!isConnected || rate > 2)
                return false;
            return Set_Module_VCC(3.15f + 0.15f * rate);
        }

        /// <summary>
        /// Reads a board current sensor: 0 = total, 2 = transmit side, 3 = receive side
        /// (amperes on the QDD and SFP_DD boards, milliamperes on the others).
        /// </summary>
        public bool Get_CurrentSense(ushort sensor, ref double value)
        {
            if (!isConnected || sensor > 3)
                return false;
            value = ModuleWatts / supply * (sensor == 0 ? 1.0 : 0.5) * (type == DEVICETYPE.QDD || type == DEVICETYPE.SFP_DD ? 1 : 1000);
            return true;
        }

        /// <summary>
        /// Reads the module supply voltage.
        /// </summary>
        public bool Get_VCC(ref double value)
        {
            value = supply;
            return isConnected;
        }

        /// <summary>
        /// Reads the VCC1 rail, fed from the module supply.
        /// </summary>
        public bool Get_VCC1(ref double value)
        {
            return Get_VCC(ref value);
        }

        /// <summary>
        /// Reads the VCCTX rail, fed from the module supply.
        /// </summary>
        public bool Get_VCCTX(ref double value)
        {
            return Get_VCC(ref value);
        }

        /// <summary>
        /// Reads the VCCRX rail, fed from the module supply.
        /// </summary>
        public bool Get_VCCRX(ref double value)
        {
            return Get_VCC(ref value);
        }

        /// <summary>
        /// Reads board temperature sensor 0 (board) or 1 (module cage, which the module warms).
        /// </summary>
        public bool Get_Temperature(byte select, ref double value)
        {
            if (!isConnected || select > 1)
                return false;
            value = BoardTemperature + select * ModuleWatts * 4;
            return true;
        }

        /// <summary>
        /// Sets the programmable module supply.
        /// </summary>
        public bool Set_Module_VCC(float voltage)
        {
            if (voltage < 0 || voltage > 3.6f)
                return false;
            supply = voltage;
            UpdateMonitors();
            return true;
        }

        /// <summary>
        /// Takes the supply-noise amplitude (0 = off); the supply stays clean.
        /// </summary>
        public bool Set_VCC_Noise_Amplitude(byte amplitude)
        {
            return true;
        }

        /// <summary>
        /// Takes the supply-noise frequency; a negative one is refused.
        /// </summary>
        public bool Set_VCC_Noise_Frequency(int frequency)
        {
            return frequency >= 0;
        }

        /// <summary>
        /// Takes a level for SFP-DD reserved pin 0 or 1 (0 = low, 1 = high, 2 = open).
        /// </summary>
        public bool Set_ReservedPins(byte pin, byte value)
        {
            return pin < 2 && value <= 2;
        }

        /// <summary>
        /// Fills the driver version (major, minor).
        /// </summary>
        public bool GetApiVersion(int[] version)
        {
            if (version == null || version.Length < 2)
                return false;
            version[0] = 1;
            version[1] = 0;
            return true;
        }

        /// <summary>
        /// Fills the board hardware revision: [1] = major, [2] = minor.
        /// </summary>
        public bool GetHWRev(byte[] buffer)
        {
            if (!isConnected || buffer.Length < 3)
                return false;
            buffer[1] = 2;
            buffer[2] = 1;
            return true;
        }

        /// <summary>
        /// Reports the password state and whether a firmware download is allowed.
        /// </summary>
        public bool Query_Status(ushort delay, byte[] reply)
        {
            return Cdb(reply, Done, 3, (byte)(unlocked ? 1 : 0), (byte)(DownloadAllowed() ? 1 : 0));
        }

        /// <summary>
        /// Compares password with the module's password and unlocks the module when they match.
        /// </summary>
        public bool Enter_Password(uint password, byte[] reply)
        {
            unlocked = password == this.password;
            return Cdb(reply, unlocked ? Done : PasswordError);
        }

        /// <summary>
        /// Replaces the module's password; only once unlocked.
        /// </summary>
        public bool Change_Password(uint password, byte[] reply)
        {
            if (unlocked)
                this.password = password;
            return Cdb(reply, unlocked ? Done : PasswordError);
        }

        /// <summary>
        /// 0 enables and 1 disables the password protection of firmware download; only once
        /// unlocked.
        /// </summary>
        public bool Enable_Disable_Password_Protection(byte enable, byte[] reply)
        {
            if (!unlocked || enable > 1)
                return Cdb(reply, unlocked ? BadParameter : PasswordError);
            protection = enable == 0;
            return Cdb(reply, Done);
        }

        /// <summary>
        /// Aborts the command in progress, which ends an open download.
        /// </summary>
        public bool Abort_Processing(byte[] reply)
        {
            download = null;
            return Cdb(reply, Done);
        }

        /// <summary>
        /// Reports the supported commands 0000h-00FFh and the longest command time.
        /// </summary>
        public bool Module_Features(byte[] reply)
        {
            byte[] data = new byte[36];
            Supported(0x0000).CopyTo(data, 2);
            data[34] = CommandTimeMs >> 8;
            data[35] = CommandTimeMs & 0xFF;
            return Cdb(reply, Done, data);
        }

        /// <summary>
        /// Reports the longest time of start, abort, write, complete and copy of a firmware download
        /// (milliseconds, no multiplier).
        /// </summary>
        public bool Firmware_Update_Features(byte[] reply)
        {
            byte[] data = new byte[18];
            for (int i = 8; i < 18; i += 2)
            {
                data[i] = CommandTimeMs >> 8;
                data[i + 1] = CommandTimeMs & 0xFF;
            }
            return Cdb(reply, Done, data);
        }

        /// <summary>
        /// Reports the supported commands 0200h-02FFh.
        /// </summary>
        public bool Performance_Data_Monitoring_Features(byte[] reply)
        {
            return Cdb(reply, Done, Supported(0x0200));
        }

        /// <summary>
        /// Reports the supported commands 0300h-03FFh.
        /// </summary>
        public bool Bert_Diagnostics_Features(byte[] reply)
        {
            return Cdb(reply, Done, Supported(0x0300));
        }

        /// <summary>
        /// Reports which image runs, which is committed, which is empty, and each image's version
        /// (the first four bytes of the image: major, minor, build).
        /// </summary>
        public bool Get_Firmware_Info(byte[] reply)
        {
            byte[] data = new byte[74];
            for (int i = 0; i < 2; i++)
            {
                data[0] |= (byte)(((running == i ? 1 : 0) | (committed == i ? 2 : 0) | (images[i] == null ? 4 : 0)) << (4 * i));
                if (images[i] == null)
                    continue;
                data[1] |= (byte)(1 << i);
                Array.Copy(images[i], 0, data, 2 + 36 * i, Math.Min(4, images[i].Length));
            }
            return Cdb(reply, Done, data);
        }

        /// <summary>
        /// Opens a download of size bytes into the image that is not running.
        /// </summary>
        public bool Start_Firmware_Download(byte[] image, uint size, byte[] reply)
        {
            if (!DownloadAllowed())
                return Cdb(reply, PasswordError);
            if (image == null || size == 0 || size > image.Length)
                return Cdb(reply, BadParameter);
            download = new byte[size];
            written = 0;
            return Cdb(reply, Done);
        }

        /// <summary>
        /// Ends an open download without storing it.
        /// </summary>
        public bool Abort_Firmware_Download(byte[] reply)
        {
            download = null;
            return Cdb(reply, Done);
        }

        /// <summary>
        /// Number of extended payload pages.
        /// </summary>
        public bool Get_EPL_Pages(ref byte pages)
        {
            pages = EplPages;
            return isConnected;
        }

        /// <summary>
        /// Largest number of bytes one write transaction takes.
        /// </summary>
        public bool Get_TWI_Max_Writes(ref uint writes)
        {
            writes = 128;
            return isConnected;
        }

        /// <summary>
        /// Writes the image in LPL blocks into the open download; two status bytes per block.
        /// </summary>
        public bool Write_Firmware_Image_LPL(byte[] image, uint size, byte[] status)
        {
            return WriteImage(image, size, status, LplBlock);
        }

        /// <summary>
        /// Writes the image in EPL blocks into the open download; two status bytes per block.
        /// </summary>
        public bool Write_Firmware_Image_EPL(byte[] image, uint size, byte[] status)
        {
            return WriteImage(image, size, status, EplPages * 128);
        }

        /// <summary>
        /// Closes the open download. A fully written one becomes the image that is not running; a
        /// download with nothing written (a read-back) just closes.
        /// </summary>
        public bool Firmware_Download_Complete(byte[] reply)
        {
            if (download == null || (written != 0 && written != download.Length))
                return Cdb(reply, NotAllowed);
            if (written != 0)
                images[1 - running] = download;
            download = null;
            return Cdb(reply, Done);
        }

        /// <summary>
        /// Modes 0 and 1 reset to the image that is not running, modes 2 and 3 to the running one
        /// (the delay takes no time here); bytes 39-40 then hold its major and minor revision.
        /// </summary>
        public bool Run_Image(byte mode, ushort delay, byte[] reply)
        {
            if ((mode < 2 && images[1 - running] == null) || download != null)
                return Cdb(reply, NotAllowed);
            if (mode < 2)
                running = 1 - running;
            Array.Copy(images[running], 0, lower, 39, Math.Min(2, images[running].Length));
            return Cdb(reply, Done);
        }

        /// <summary>
        /// Makes the running image the one the module boots from.
        /// </summary>
        public bool Commit_Image(byte[] reply)
        {
            committed = running;
            return Cdb(reply, Done);
        }

        /// <summary>
        /// 0xAB copies image A to B, 0xBA image B to A; the running image can't be overwritten.
        /// </summary>
        public bool Copy_Firmware_Image(byte direction, byte[] reply)
        {
            int from = direction == 0xAB ? 0 : direction == 0xBA ? 1 : -1;
            if (from < 0)
                return Cdb(reply, BadParameter);
            if (images[from] == null || running == 1 - from)
                return Cdb(reply, NotAllowed);
            images[1 - from] = (byte[])images[from].Clone();
            return Cdb(reply, Done);
        }

        /// <summary>
        /// Reads the image that is not running back in LPL blocks: image bytes, a 4-byte address per
        /// block and two status bytes per block, as far as each array reaches.
        /// </summary>
        public bool Read_Firmware_Image_LPL(uint size, byte[] image, byte[] addresses, byte[] status)
        {
            return ReadImage(size, image, addresses, status, LplBlock);
        }

        /// <summary>
        /// Reads the image that is not running back in EPL blocks.
        /// </summary>
        public bool Read_Firmware_Image_EPL(uint size, byte[] image, byte[] status)
        {
            return ReadImage(size, image, null, status, EplPages * 128);
        }

        /// <summary>
        /// Length of the read-back image array.
        /// </summary>
        public bool Get_Image_Array_Size(uint fileSize, ref uint size)
        {
            size = fileSize;
            return isConnected;
        }

        /// <summary>
        /// Length of the LPL read-back image array.
        /// </summary>
        public bool Get_Image_Array_SizeLPL(uint fileSize, ref uint size)
        {
            size = fileSize;
            return isConnected;
        }

        /// <summary>
        /// Length of the block address array (4 bytes per EPL block).
        /// </summary>
        public bool Get_Address_Of_Block_Array_Size(uint fileSize, ref uint size)
        {
            size = 4 * Blocks(fileSize, EplPages * 128);
            return isConnected;
        }

        /// <summary>
        /// Length of the block address array (4 bytes per LPL block).
        /// </summary>
        public bool Get_Address_Of_Block_Array_SizeLPL(uint fileSize, ref uint size)
        {
            size = 4 * Blocks(fileSize, LplBlock);
            return isConnected;
        }

        /// <summary>
        /// Length of the status array (2 bytes per EPL block).
        /// </summary>
        public bool Get_Status_Flag_Array_Size(uint fileSize, ref uint size)
        {
            size = 2 * Blocks(fileSize, EplPages * 128);
            return isConnected;
        }

        /// <summary>
        /// Length of the status array (2 bytes per LPL block).
        /// </summary>
        public bool Get_Status_Flag_Array_Size_LPL(uint fileSize, ref uint size)
        {
            size = 2 * Blocks(fileSize, LplBlock);
            return isConnected;
        }

        /// <summary>
        /// Selects the performance monitoring mode; clear = 1 restarts the statistics.
        /// </summary>
        public bool PM_Controls(byte mode, byte clear, byte[] reply)
        {
            if (clear == 1)
                pmStatistics.Clear();
            return Cdb(reply, Done, mode);
        }

        /// <summary>
        /// Reports the host and media side monitors beyond the standard ones: none.
        /// </summary>
        public bool PM_Additional_Features(byte[] reply)
        {
            return Cdb(reply, Done, 0, 0);
        }

        /// <summary>
        /// Module PM records (see Records) of the monitors selected in select: bit n is the
        /// monitor at lower page byte 14 + 2n (temperature, supply, aux 1-3, custom).
        /// </summary>
        public bool Module_PM_Using_LPL(byte recordType, byte select, byte[] reply)
        {
            return Cdb(reply, Done, Records(recordType, Monitors(select, 6, 0, 14)));
        }

        /// <summary>
        /// The module PM records of Module_PM_Using_LPL, into the EPL-sized data buffer.
        /// </summary>
        public bool Module_PM_Using_EPL(byte recordType, byte select, byte[] data)
        {
            return Cdb(data, Done, Records(recordType, Monitors(select, 6, 0, 14)));
        }

        /// <summary>
        /// Host side PM records of the lanes in mask: page 11h transmit power.
        /// </summary>
        public bool PM_Host_Side_Lane_LPL(byte recordType, uint mask, byte select, byte[] reply)
        {
            return Cdb(reply, Done, Records(recordType, Monitors(mask, 8, 0x11, 154)));
        }

        /// <summary>
        /// Host side PM records into the EPL-sized data buffer.
        /// </summary>
        public bool PM_Host_Side_Lane_EPL(byte recordType, uint mask, byte select, byte[] data)
        {
            return Cdb(data, Done, Records(recordType, Monitors(mask, 8, 0x11, 154)));
        }

        /// <summary>
        /// Media side PM records of the lanes in mask: page 11h receive power.
        /// </summary>
        public bool PM_Media_Side_Lane_LPL(byte recordType, uint mask, ushort select, byte[] reply)
        {
            return Cdb(reply, Done, Records(recordType, Monitors(mask, 8, 0x11, 186)));
        }

        /// <summary>
        /// Media side PM records into the EPL-sized data buffer.
        /// </summary>
        public bool PM_Media_Side_Lane_EPL(byte recordType, uint mask, ushort select, byte[] data)
        {
            return Cdb(data, Done, Records(recordType, Monitors(mask, 8, 0x11, 186)));
        }

        /// <summary>
        /// Data path PM records of the lanes in mask: page 11h transmit bias.
        /// </summary>
        public bool Data_Path_Related_LPL(byte recordType, uint mask, byte select, byte[] reply)
        {
            return Cdb(reply, Done, Records(recordType, Monitors(mask, 8, 0x11, 170)));
        }

        /// <summary>
        /// Data path PM records into the EPL-sized data buffer.
        /// </summary>
        public bool Data_Path_Related_EPL(byte recordType, uint mask, byte select, byte[] data)
        {
            return Cdb(data, Done, Records(recordType, Monitors(mask, 8, 0x11, 170)));
        }

        /// <summary>
        /// Takes the recording mode, which it echoes; clear = 1 empties the histogram.
        /// </summary>
        public bool Data_Monitoring_Recording_Controls(byte mode, byte clear, byte[] reply)
        {
            if (clear == 1)
                Array.Clear(histogram, 0, histogram.Length);
            return Cdb(reply, Done, mode);
        }

        /// <summary>
        /// Reports the recordings the module keeps: bit 0, the temperature histogram.
        /// </summary>
        public bool Data_Monitoring_Recording_Advertisement(byte[] reply)
        {
            return Cdb(reply, Done, 0x01);
        }

        /// <summary>
        /// Counts one second of the module temperature in its bin when select bit 1 (save) is set
        /// and reports the histogram: the echoed select byte, hours before the next write (0, not
        /// indicated), two reserved bytes, the total seconds, then the seconds below -5 °C, in nine
        /// 10 °C bins from -5 °C and at 85 °C or above, four big-endian bytes each; bit 7 then
        /// clears it.
        /// </summary>
        public bool Temperature_Histogram(byte select, byte[] reply)
        {
            if ((select & 0x02) != 0)
                histogram[Math.Max(0, Math.Min(10, (int)Math.Floor(((short)(lower[14] << 8 | lower[15]) / 256.0 + 15) / 10)))]++;
            byte[] data = new byte[8 + 4 * histogram.Length];
            data[0] = select;
            int total = 0;
            foreach (int seconds in histogram)
                total += seconds;
            for (int i = 0; i <= histogram.Length; i++)
            {
                int value = i == 0 ? total : histogram[i - 1];
                for (int b = 0; b < 4; b++)
                    data[4 + 4 * i + b] = (byte)(value >> (24 - 8 * b));
            }
            if ((select & 0x80) != 0)
                Array.Clear(histogram, 0, histogram.Length);
            return Cdb(reply, Done, data);
        }

        /// <summary>
        /// Reports the module's loopback capabilities (page 13h byte 128).
        /// </summary>
        public bool Loopbacks(byte[] reply)
        {
            return Cdb(reply, Done, Page(0, 0x13)[0]);
        }

        /// <summary>
        /// The module refuses every licence: its verdict byte [1] says failed (0x00).
        /// </summary>
        public bool Check_CDB_License(byte[] license, uint checksum, ushort size, byte[] reply)
        {
            return Refuse(reply);
        }

        /// <summary>
        /// The module refuses every licence: its verdict byte [1] says failed (0x00).
        /// </summary>
        public bool PILicense(byte[] license, uint checksum, ushort size, byte[] reply)
        {
            return Refuse(reply);
        }

        /// <summary>
        /// The upper page of the given bank and page, created blank on first use; pages 00h-0Fh
        /// are not banked, so they are always taken from bank 0.
        /// </summary>
        byte[] Page(int bank, int page)
        {
            if (page < 0x10)
                bank = 0;
            if (!pages.TryGetValue(bank * 256 + page, out byte[] data))
                pages[bank * 256 + page] = data = new byte[128];
            return data;
        }

        /// <summary>
        /// One module byte through the page selected by bytes 126 and 127.
        /// </summary>
        byte Read(int address)
        {
            return address < 128 ? lower[address] : Page(lower[126], lower[127])[address - 128];
        }

        /// <summary>
        /// Puts the board's supply and cage temperature into the module's monitors (bytes 14-17).
        /// </summary>
        void UpdateMonitors()
        {
            double temperature = 0;
            if (!isConnected || !Get_Temperature(1, ref temperature))
                return;
            int t = (int)(temperature * 256), v = (int)Math.Round(supply * 10000);
            lower[14] = (byte)(t >> 8);
            lower[15] = (byte)t;
            lower[16] = (byte)(v >> 8);
            lower[17] = (byte)v;
        }

        /// <summary>
        /// Completes a CDB command: the data goes to page 9Fh from byte 136, the status to byte 37
        /// and the complete flag to byte 8; the reply is [status, flag, page 9Fh bytes 136 on].
        /// </summary>
        bool Cdb(byte[] reply, byte status, params byte[] data)
        {
            if (!isConnected || reply == null || reply.Length < 2)
                return false;
            byte[] lpl = Page(0, 0x9F);
            Array.Clear(lpl, 8, 120);
            Array.Copy(data, 0, lpl, 8, Math.Min(data.Length, 120));
            lower[37] = status;
            lower[8] |= 0x40;
            Array.Clear(reply, 0, reply.Length);
            reply[0] = lower[37];
            reply[1] = lower[8];
            Array.Copy(lpl, 8, reply, 2, Math.Min(120, reply.Length - 2));
            return true;
        }

        /// <summary>
        /// A licence command the module refuses.
        /// </summary>
        bool Refuse(byte[] reply)
        {
            if (!Cdb(reply, BadParameter))
                return false;
            reply[1] = 0x00;
            return true;
        }

        /// <summary>
        /// A firmware download is allowed when protection is off or the password was entered.
        /// </summary>
        bool DownloadAllowed()
        {
            return !protection || unlocked;
        }

        /// <summary>
        /// Bitmap of the supported commands first to first + 255, one bit per command.
        /// </summary>
        static byte[] Supported(int first)
        {
            byte[] bits = new byte[32];
            foreach (int command in Commands)
            {
                if (command >= first && command < first + 256)
                    bits[(command - first) / 8] |= (byte)(1 << ((command - first) % 8));
            }
            return bits;
        }

        /// <summary>
        /// Number of blocks of blockSize in size bytes.
        /// </summary>
        static uint Blocks(uint size, int blockSize)
        {
            return (size + (uint)blockSize - 1) / (uint)blockSize;
        }

        /// <summary>
        /// Addresses (page * 256 + byte) of the 2-byte monitors from first on that mask picks, out
        /// of count.
        /// </summary>
        static List<int> Monitors(uint mask, int count, int page, int first)
        {
            List<int> monitors = new List<int>();
            for (int n = 0; n < count; n++)
            {
                if ((mask & (1u << n)) != 0)
                    monitors.Add(page * 256 + first + 2 * n);
            }
            return monitors;
        }

        /// <summary>
        /// Samples each monitor into its statistics and returns one record per monitor: min,
        /// average and max, two bytes each, and the current value too when bit 0 of recordType
        /// asks for 8-byte records; bit 7 first restarts the statistics.
        /// </summary>
        byte[] Records(byte recordType, List<int> monitors)
        {
            if ((recordType & 0x80) != 0)
                pmStatistics.Clear();
            int size = (recordType & 0x01) != 0 ? 8 : 6;
            byte[] data = new byte[size * monitors.Count];
            for (int m = 0; m < monitors.Count; m++)
            {
                int address = monitors[m] & 0xFF;
                byte[] source = address < 128 ? lower : Page(0, monitors[m] >> 8);
                int offset = address < 128 ? address : address - 128;
                int value = source[offset] << 8 | source[offset + 1];
                if (!pmStatistics.TryGetValue(monitors[m], out int[] s))
                    pmStatistics[monitors[m]] = s = new[] { value, value, 0, 0 };
                s[0] = Math.Min(s[0], value);
                s[1] = Math.Max(s[1], value);
                s[2] += value;
                s[3]++;
                int[] record = { s[0], s[2] / s[3], s[1], value };
                for (int i = 0; i < size / 2; i++)
                {
                    data[size * m + 2 * i] = (byte)(record[i] >> 8);
                    data[size * m + 2 * i + 1] = (byte)record[i];
                }
            }
            return data;
        }

        /// <summary>
        /// Copies the image into the open download in blocks; two status bytes per block (0x01 =
        /// written, then the block number).
        /// </summary>
        bool WriteImage(byte[] image, uint size, byte[] status, int blockSize)
        {
            if (!isConnected || download == null || image == null || size != download.Length || size > image.Length)
                return false;
            Array.Copy(image, download, size);
            written = size;
            for (int block = 0; block < Blocks(size, blockSize) && 2 * block + 1 < status.Length; block++)
            {
                status[2 * block] = Done;
                status[2 * block + 1] = (byte)block;
            }
            lower[37] = Done;
            return true;
        }

        /// <summary>
        /// Reads the image that is not running back in blocks into whatever the arrays hold; a block
        /// past the end of that image reports NotAllowed.
        /// </summary>
        bool ReadImage(uint size, byte[] image, byte[] addresses, byte[] status, int blockSize)
        {
            byte[] source = images[1 - running];
            if (!isConnected || download == null)
                return false;
            for (int block = 0; block < Blocks(size, blockSize); block++)
            {
                int start = block * blockSize;
                bool present = source != null && start < source.Length;
                for (int i = start; present && i < Math.Min(start + blockSize, Math.Min(source.Length, image.Length)); i++)
                    image[i] = source[i];
                for (int i = 0; addresses != null && i < 4 && 4 * block + i < addresses.Length; i++)
                    addresses[4 * block + i] = (byte)(start >> (24 - 8 * i));
                if (2 * block + 1 < status.Length)
                {
                    status[2 * block] = present ? Done : NotAllowed;
                    status[2 * block + 1] = (byte)block;
                }
            }
            lower[37] = Done;
            return true;
        }
    }
}
