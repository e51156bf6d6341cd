/*
 * Checks that MSADescriptions.Fill writes a comma-free text into column 4 of every row of a
 * five-column table. It also checks texts at fixed rows and that row 41 changes with
 * App.CMISVERSION. The version is restored afterwards because other tests read the same static
 * field.
 */
using System.Data;
using System.Linq;
using Xunit;

namespace QUAREDEX.Tests
{
    /// <summary>
    /// The register table's descriptions, which every window's FillMSADescription reads.
    /// </summary>
    public class MSADescriptionsTests
    {
        [Fact]
        public void DescriptionsFollowThePagesAndTheCmisVersion()
        {
            // Kept so the finally block can put back the shared static value even when an
            // assertion fails.
            int version = App.CMISVERSION;
            try
            {
                DataTable table = new DataTable();
                for (int column = 0; column < 5; column++)
                    table.Columns.Add();
                // Checked rows are read as 128-row blocks plus an offset, as in 128 + 94 and 256 +
                // 10; 640 rows give five such blocks.
                for (int row = 0; row < 640; row++)
                    table.Rows.Add(0, 0, 0, 0, "");

                MSADescriptions.Fill(table);
                // Every row is described, and no text breaks the comma-separated saves.
                Assert.All(table.Rows.Cast<DataRow>(), row => Assert.Matches("^[^,]+$", (string)row[4]));
                Assert.Equal("Page Select", table.Rows[127][4]);
                Assert.Equal("Page Checksum", table.Rows[128 + 94][4]);
                Assert.Equal("Nominal Wavelength MSB", table.Rows[256 + 10][4]);
                Assert.Equal("Reserved", table.Rows[41][4]);

                // The same table is filled again, so Fill must overwrite row 41's earlier
                // "Reserved" text rather than skip rows that already have one.
                App.CMISVERSION = 5;
                MSADescriptions.Fill(table);
                Assert.Equal("Module Fault Information", table.Rows[41][4]);
            }
            finally
            {
                App.CMISVERSION = version;
            }
        }
    }
}
