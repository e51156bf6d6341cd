namespace QUAREDEX
{
    /// <summary>
    /// Host board current sensors read through MSAManager.GetCurrent_sens: 2 is the Tx supply, 3 the
    /// Rx supply.
    /// </summary>
    public static class IO_Direcians
    {
        public const ushort IO_TX = 2;
        public const ushort IO_RX = 3;
    }
}
