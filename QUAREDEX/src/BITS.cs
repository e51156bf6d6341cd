/*
 * Defines single-bit masks for a 32-bit unsigned word: each member's value is one shifted left by
 * its bit number, so members can be ORed together into a mask or ANDed against a uint register
 * value to test a bit.
 */
namespace QUAREDEX
{
    /*! \enum BITS
    * Enumeration for Bits 0 - 31
    */
    public enum BITS : uint
    {
        /// <summary>
        /// For example, (uint)BITS.BIT0 | (uint)BITS.BIT3 gives 0x09.
        /// </summary>
        BIT0   = 0x00000001,
        BIT1   = 0x00000002,
        BIT2   = 0x00000004,
        BIT3   = 0x00000008,
        BIT4   = 0x00000010,
        BIT5   = 0x00000020,
        BIT6   = 0x00000040,
        BIT7   = 0x00000080,
        BIT8   = 0x00000100,
        BIT9   = 0x00000200,
        BIT10  = 0x00000400,
        BIT11  = 0x00000800,
        BIT12  = 0x00001000,
        BIT13  = 0x00002000,
        BIT14  = 0x00004000,
        BIT15  = 0x00008000,
        BIT16  = 0x00010000,
        BIT17  = 0x00020000,
        BIT18  = 0x00040000,
        BIT19  = 0x00080000,
        BIT20  = 0x00100000,
        BIT21  = 0x00200000,
        BIT22  = 0x00400000,
        BIT23  = 0x00800000,
        BIT24  = 0x01000000,
        BIT25  = 0x02000000,
        BIT26  = 0x04000000,
        BIT27  = 0x08000000,
        BIT28  = 0x10000000,
        BIT29  = 0x20000000,
        BIT30  = 0x40000000,
        /// <summary>
        /// 0x80000000 fits only because the enum's underlying type is uint; it exceeds int's range.
        /// </summary>
        BIT31  = 0x80000000
    }
}
