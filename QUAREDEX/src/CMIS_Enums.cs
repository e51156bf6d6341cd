using System;
using System.Text;

namespace QUAREDEX
{
    /*! \enum I2CRate
    * Enumeration of valid I2C rates that the deviceControl
    * can use.
    * 
    * ENUM is Value:Description
    * 0:100KHz:
    * 1:400KHz:
    * 2:10KHz:
    * 3:50KHz:
    * 4:200KHz:
    * 5:300KHz:
    */
    public enum I2CRate
    {
        /// <summary>
        /// These codes are not in speed order, and later members take implicit values. Inserting or
        /// reordering members changes the codes of those that follow.
        /// </summary>
        I2C_100K = 0,
        I2C_400K,
        I2C_10K,
        I2C_50K,
        I2C_200K,
        I2C_300K
    }
    
    /*! \enum ExtendedEthernet
     * Values for the Extended Ethernet Bytes
     * for the deviceControl
     * 0:Unspecified:
     * 1:100G AOC:
     * 2:100GBASE SR4:
     * 3:100GBASE LR4:
     * 4:100GBASE ER4:
     * 5:100GBASE SR10:
     * 6:100G CWDM4 Coarse WDM (Fig 86E) MSA 2km:
     * 7:100G PSM4 Parallel SMF:
     * 8:40GBASE ER4:
     * 9:Reserved/Unused:
     * 
     */
    public enum ExtendedEthernet : byte
    {
        /// <summary>
        /// The underlying type is byte, so a raw register byte can be cast straight to this enum.
        /// </summary>
        Unspecified = 0,
        _100G_AOC = 1,
        _100GBASE_SR4 = 2,
        _100GBASE_LR4 = 3,
        _100GBASE_ER4 = 4,
        _100GBASE_SR10 = 5,
        _100G_CWDM4_Coarse_WDM_SMF = 6,
        _100G_PSM4_Parallel_SMF = 7,
        _40GBASE_ER4 = 8,
        /// <summary>
        /// Reserved marks the first unused code. Higher bytes still cast but have no name.
        /// </summary>
        Reserved = 9,
    }
    
    /*! \enum Identifier
    * Identifier Type byte of the device memory maps.
    * These are the valid reported values.
    * 
    * 0:UNKOWN:
    * 1:GBIC:
    * 2:MODULE_SOLDERED:
    * 3:SFP A0/A2:
    * 4:XB1_300:
    * 5:XENPAK:
    * 6:XFP:
    * 7:XFF:
    * 8:XFP_E:
    * 9:XPAK:
    * 10:X2:
    * 11:DWDM_SFP:
    * 12:QSFP INF - 8438:
    * 13:QSFP PLUS or later with SFF:
    * 14:CXP:
    * 15:HD_4X:
    * 16:HD_8X:
    * 17:QSFP 28:
    * 18:CXP 28:
    * 19:CDFP_Style_1_2:
    * 20:HD_4X_Fanout:
    * 21:HD_8X_Fanout:
    * 22:CDFP_Style_3:
    * 23:microQSFP:
    * 24:QSFP_DD:
    * 25:OSFP:
    * 26:SFP-DD MIS:
    * 27:DSFP:
    * 28:X4_MiniLink:
    * 29:X8_MiniLink:
    * 30:QSFP+ with CMIS:
    * 31:SFP-DD with CMIS:
    * 32:SFP+:
    * 33:OSFP-XD:
    * 34:OIF ELSFP:
    * 35:CDFP X4:
    * 36:CDFP X8:
    * 37:CDFP X16:
    * 38 thru 127 Reserved
    * 128:VENDOR_SPECIFIC:
    * 129 thru 255 Reserved
    */
    public enum Identifier : byte
    {
        /// <summary>
        /// The default value of an Identifier field is UNKOWN.
        /// </summary>
        UNKOWN                       = 0x00,
        GBIC                         = 0x01,             
        MODULE_SOLDERED              = 0x02,
        SFP                          = 0x03,
        XB1_300                      = 0x04,
        XENPAK                       = 0x05,
        XFP                          = 0x06,
        XFF                          = 0x07,
        XFP_E                        = 0x08,
        XPAK                         = 0x09,
        X2                           = 0x0A,
        DWDM_SFP                     = 0x0B,
        QSFP                         = 0x0C,
        QSFP_Plus_SFF                = 0x0D,
        CXP                          = 0x0E,
        HD_4X                        = 0x0F,
        HD_8X                        = 0x10,
        QSFP_28                      = 0x11,
        CXP_28                       = 0x12,
        CDFP_Style_1_2               = 0x13,
        HD_4X_Fanout                 = 0x14,
        HD_8X_Fanout                 = 0x15,
        CDFP_Style_3                 = 0x16,
        microQSFP                    = 0x17,
        QSFP_DD                      = 0x18,
        OSFP                         = 0x19,
        SFP_DD_MIS                   = 0x1A,
        DSFP                         = 0x1B,
        X4_MiniLink                  = 0x1C,
        X8_MiniLink                  = 0x1D,
        QSFP_Plus_CMIS               = 0x1E,
        SFP_DD_CMIS                  = 0x1F,
        SFP_Plus                     = 0x20,
        OSFP_XD                      = 0x21,
        OIF_ELSFP                    = 0x22,
        CDFP_X4                      = 0x23,
        CDFP_X8                      = 0x24,
        CDFP_X16                     = 0x25,  
        /// <summary>
        /// RESERVED names only 0x26, although the reserved range runs to 0x7F. Bytes 0x27 to 0x7F
        /// and above 0x80 cast to unnamed values, so Enum.IsDefined returns false and ToString
        /// gives a number.
        /// </summary>
        RESERVED                     = 0x26,
        VENDOR_SPECIFIC              = 0x80    
    }

    /*! \enum DeviceTechnology
    * Describes the laser device technology
    */
    public enum DeviceTechnology : byte
    {
        /// <summary>
        /// Zero is a real technology, VCSEL_850nm, so a default or zeroed field reads as 850 nm
        /// VCSEL rather than unknown.
        /// </summary>
        VCSEL_850nm = 0x00,
        VCSEL_1310nm = 0x01,
        VCSEL_1550nm = 0x02,
        FP_1310nm = 0x03,
        DFB_1310nm = 0x04,
        DFB_1550nm = 0x05,
        EML_1310nm = 0x06,
        EML_1550nm = 0x07,
        Copper_or_others = 0x08,
        DFB_1490nm = 0x09,
        Copper_Cable_Unequalized = 0x0A,
        Copper_Cable_Passive_Equalized = 0x0B,
        Copper_Cable_near_and_far_end_equalizers = 0x0C,
        Copper_Cable_far_end_equalizers = 0x0D,
        Copper_Cables_near_end_equalizer = 0x0E,
        Copper_Cable_linear_active_equalizer = 0x0F,
        C_Band_Tunable_Laser = 0x10,
        L_Band_Tunable_Laser = 0x11,
        /// <summary>
        /// Only the first reserved code is named. Later bytes have no member.
        /// </summary>
        RESERVED = 0x12
    }

    /*! \enum EncodingValues
     * Values for the Encoding (Baud Rate) Optios
     * for the deviceControl
     * 0:Unspecified:
     * 1:8B10B
     * 2:4B5B
     * 3:NRZ
     * 4:SONET Scrambled
     * 5:64B66B
     * 6:Manchester
     * 7:256B/257B
     * 8:PAM4
     * 9:Reserved/Unused:
     */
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
        PAM4 = 8,
        Reserved = 9,
    }

    /*! \enum Connector
     * Identifies the Optical Connector Type.
     * This is a list of valid values for the 
     * Module Connector Type code.
     * 0:Unspecified:
     * 1:SC:
     * 2:FC Style 1 copper connector:
     * 3:FC Style 2 copper connector:
     * 4:BNC/TNC:
     * 5:FC coax headers:
     * 6:Fiberjack:
     * 7:LC:
     * 8:MT-RJ:
     * 9:MU:
     * 10:SG:
     * 11:Optical Pigtail:
     * 12:MPO 1x12:
     * 13:MPO 2x16:
     * 14:Reserved for future:
     * 32:HSSDC II:
     * 33:Copper pigtail:
     * 34:RJ45:
     * 35:No separable connector:
     * 36:MXC 2x16:
     * 37:CS Optical:
     * 38:SN Optical:
     * 39:MPO 2x12:
     * 40:MPO 1x16:
     * 
     * 128:Vendor Specific:
     */
    public enum Connector : byte
    {
        /// <summary>
        /// Zero stands for the unspecified connector code in the comment above.
        /// </summary>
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
        /// Codes 0x0F to 0x1F have no member, so only 0x0E is named in that gap.
        /// </summary>
        Reserved = 0x0E,
        HSSDC_II = 0x20,
        Copper_pigtail = 0x21,
        RJ45 = 0x22,
        No_separable_connector = 0x23,       
        MXC_2x16 = 0x24,     //To Support 400G-MXC-2x16
        CS_Optical = 0x25,
        SN_Optical = 0x26,
        MPO_2x12 = 0x27,
        MPO_1x16 = 0x28,        
        Vendor_specific = 0x80
    }
}
