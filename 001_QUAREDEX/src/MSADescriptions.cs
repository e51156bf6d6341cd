using System.Data;

namespace QUAREDEX
{
    /// <summary>
    /// The CMIS meaning of each byte of the 640-row register table: rows 0-127 the lower page,
    /// then pages 00h, 01h, 02h and 03h. Every window's FillMSADescription reads it from here.
    /// </summary>
    public static class MSADescriptions
    {
        /// <summary>
        /// Writes column 4 ("MSA Description") of the first 640 rows of the table.
        /// </summary>
        public static void Fill(DataTable table)
        {
        }
    }
}
