/*
 * Declares private helper types nested in the UC_OSFPXD user control: a struct grouping byte
 * fields and byte arrays for EEPROM contents, two delegate signatures that take an object array, a
 * CDB status result enum, and indicator LED states.
 */
using System.Windows;
using System.Windows.Controls;
using QUAREDEX.Wrapper;

namespace QUAREDEX.User_Controls
{
    /// <summary>
    /// Interaction logic for UC_OSFPXD.xaml
    /// </summary>
    public partial class UC_OSFPXD : UserControl
    {
        /// <summary>
        /// Byte arrays carry multi-byte fields and single bytes carry lengths, checksums and
        /// multipliers; as reference-type struct fields, the arrays stay null until assigned.
        /// </summary>
        private struct EEPROM_Programming
        {
            public byte[] VendorName;
            public byte[] OUI;
            public byte[] PN;
            public byte[] Rev;
            public byte[] SN;
            public byte[] DateCode;
            public byte[] Lot;
            public byte copperLength;
            public byte SingleModeFiberLength;
            public byte OM5;
            public byte OM4;
            public byte OM3;
            public byte OM2;
            public byte Checksum_page00;
            public byte Checksum_page01;
            public byte copperMultiplier;
            public byte SMFMultiplier;
        };

        /// <summary>
        /// Both delegates take one object array, so callers pack arguments into it and the target
        /// reads them back by position.
        /// </summary>
        delegate void SetActionDelegate(object[] objects);
        delegate void SetTextBoxDelegate(object[] objects);

        /// <summary>
        /// Results of MSAManager.GetCDBStatus: 0 failed, 1 done, 2 still busy after the timeout.
        /// </summary>
        private enum Message_Status
        {
            CDB_CHK_ERR = 0,
            CDB_SUCCESS = 1,
            CDB_CMD_ABORTED = 2
        }

        /// <summary>
        /// States an indicator LED can show.
        /// </summary>
        private enum LedStates
        {
            Off = 0,
            On = 1,
            Disabled = 2
        }
       
    }
}
