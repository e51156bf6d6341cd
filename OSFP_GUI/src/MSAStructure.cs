using System;
using System.Windows;

namespace OSFP_GUI
{
    //The drivers return status values in a signed int32 type.
    public enum MPResult
    {
        /// <summary>
        /// Any value other than 0 counts as some form of success.
        /// </summary>
        MPUSB_FAIL = 0,
        //The function call succeeded
        MPUSB_SUCCES,
        //Not all the requested data was returned, but no error occurred     
        MPUSB_SUCCESS_LESS_DATA      
   }

    /// <summary>
    /// Bits
    /// hex value for masking
    /// </summary>
    public enum BITS :uint
    {
        BIT0  = 0x01,
        BIT1  = 0x02,
        BIT2  = 0x04,
        BIT3  = 0x08,
        BIT4  = 0x10,
        BIT5  = 0x20,
        BIT6  = 0x40,
        BIT7  =0x80,
        /// <summary>
        /// Flags from BIT8 upward are truncated by MSAManager's byte masks, so there they behave as
        /// 0.
        /// </summary>
        BIT8  = 0x100,
        BIT9  =0x200,
        BIT10 = 0x400,
        BIT11 = 0x800,
        BIT12 = 0x1000,
        BIT13 = 0x2000,
        BIT14 = 0x4000,
        BIT15 = 0x8000,
        BIT16 = 0x10000,
        BIT17 = 0x20000,
        BIT18 = 0x40000,
        BIT19 = 0x80000,
        BIT20 = 0x100000,
        BIT21 = 0x200000,
        BIT22 = 0x400000,
        BIT23 = 0x800000,
        BIT24 = 0x1000000,
        BIT25 = 0x2000000,
        BIT26 = 0x4000000,
        BIT27 = 0x8000000,
        BIT28 = 0x10000000,
        BIT29 = 0x20000000,
        BIT30 = 0x40000000,
        BIT31 = 0x80000000,
    }

    public struct FWInfo
    {
        public int FWDeviceID;
        public int FWRev;
        public string DateAndTime;
    }

    /// <summary>
    /// The rate at which the FT232BM MPSSE interface will transmit data over the I2C interface.
    /// 
    /// I2CRate . I2C_10K             = 10 K bits/sec on I2C interface 
    /// I2CRate . I2C_50K             = 50 K bits/sec on I2C interface 
    /// I2CRate . I2C_100K            = 100 K bits/sec on I2C interface 
    /// I2CRate . I2C_200K            = 200 K bits/sec on I2C interface 
    /// I2CRate . I2C_300K            = 300 K bits/sec on I2C interface 
    /// I2CRate . I2C_400K            = 400 K bits/sec on I2C interface 
    /// </summary>
    public enum I2CRate : Int32
    {
        /// <summary>
        /// The members are declared out of rate order, so their numeric values are 0 for 100K, 1
        /// for 400K and so on, not the order listed in the summary. The numbering must not be
        /// changed without matching whatever consumes it.
        /// </summary>
        I2C_100K  ,
        I2C_400K  ,
        I2C_10K   ,
        I2C_50K   ,
        I2C_200K  ,
        I2C_300K  
    }

    public enum Identifier : byte
    {
        UNKOWN = 0x00,
        GBIC = 0x01,
        MODULE_SOLDERED = 0x02,
        SFP = 0x03,
        XB1_300 = 0x04,
        XENPAK = 0x05,
        XFP = 0x06,
        XFF = 0x07,
        XFP_E = 0x08,
        XPAK = 0x09,
        X2 = 0x0A,
        DWDM_SFP = 0x0B,
        QSFP = 0x0C,
        QSFP_Plus = 0x0D,
        /// <summary>
        /// CXP and RESERVED share 0x0E, so ToString on 0x0E can return either name.
        /// </summary>
        CXP = 0x0E,
        HD_4X = 0x0F,
        HD_8X = 0x10,
        QSFP_28 = 0x11,
        CXP_28 = 0x12,
        RESERVED = 0x0E,
        VENDOR_SPECIFIC = 0x80
    };

    public enum Connector : byte
    {
        Unknown = 0x00,
        SC = 0x01,
        FC_Style_1 = 0x02,
        FC_Style_2 = 0x03,
        BNC_TNC = 0x04,
        FC_coax_headers = 0x05,
        Fiberjack = 0x06,
        LC = 0x07,
        MT_RJ = 0x08,
        MU = 0x09,
        SG = 0x0A,
        Optical_Pigtail = 0x0B,
        MPO_1x12 = 0x0C,
        MPO_2x16 = 0x0D,
        /// <summary>
        /// Reserved names only 0x0E. MSAManager maps the other reserved ranges to this member by
        /// hand.
        /// </summary>
        Reserved = 0x0E,
        HSSDC_II = 0x20,
        Copper_pigtail = 0x21,
        RJ45 = 0x22,
        No_separable_connector = 0x23,
        MXC_2x16 = 0x24,
        Vendor_specific = 0x80
    };


    public enum DeviceTechnology : byte
    {
        /// <summary>
        /// The values step in the upper nibble (0x00 to 0xF0), so the lower four bits of the source
        /// byte must be masked off before casting.
        /// </summary>
        VCSEL_850nm = 0x00,
        VCSEL_1310nm = 0x10,
        VCSEL_1550nm = 0x20,
        FP_1310nm = 0x30,
        DFB_1310nm = 0x40,
        DFB_1550nm = 0x50,
        EML_1310nm = 0x60,
        EML_1550nm = 0x70,
        Copper_or_others = 0x80,
        DFB_1490nm = 0x90,
        Copper_Cable_Unequalized = 0xA0,
        Copper_Cable_Passive_Equalized = 0xB0,
        Copper_Cable_near_and_far_end_equalizers = 0xC0,
        Copper_Cable_far_end_equalizers = 0xD0,
        Copper_Cables_near_end_equalizer = 0xE0,
        Reserved = 0xF0
        
    }
    public enum EncodingValues : byte
    {
       Unspecified = 0,
       _8B10B = 1,
       _4B5B = 2,
       NRZ = 3,
       SONET_Scrambled = 4,
       _64B66B = 5,
       Manchester = 6,
       _256B_257B = 7,
       /// <summary>
       /// Values above 8 have no name, and ToString returns them as numbers.
       /// </summary>
       Reserved = 8
    }

}
