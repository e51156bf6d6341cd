using System;

namespace QUAREDEX.Wrapper
{
    #region Enums and Structures    
    /*! \enum DEVICETYPE
     * Enumeration of the Device Type Codes
     */
     public enum DEVICETYPE
    {
        QDD = 0,
        OSFP = 1,
        TELBETRO_TR = 2,
        TELBETRO_112 = 3,
        SFP_DD = 4,
        QSFP = 5,
        FENNOVEL_TR = 6,
        DSFP = 7,
        FENNOVEL_CNT = 9,
        /// <summary>
        /// The values are explicit, so source order is free. Codes 8 and 9 must stay fixed, and QDD
        /// (0) is the default.
        /// </summary>
        OSFP_XD = 8        
    };    
           
    /// <summary>
    /// FW concern info
    /// </summary>
    public struct FWInfo
    {
        public int FWDeviceID;
        public int FWRev;
        public string DateAndTime;
    };  
    #endregion    
}
