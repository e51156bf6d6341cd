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
            // Writes one text to every row from first to last.
            void Range(int first, int last, string text)
            {
                for (int i = first; i <= last; i++)
                {
                    table.Rows[i][4] = text;
                }
            }

            // Writes a two-byte value: the MSB row, then the LSB row after it.
            void Pair(int row, string text)
            {
                table.Rows[row][4] = text + " MSB";
                table.Rows[row + 1][4] = text + " LSB";
            }

            // The six module-level monitors (lower page 14-25) and, with the three lane monitors,
            // the order of the threshold sets on page 02h.
            string[] monitors = { "Module Temperature", "Supply Voltage", "Aux1 Monitor", "Aux2 Monitor", "Aux3 Monitor", "Custom Monitor", "Tx Optical Power", "Tx Bias Current", "Rx Optical Power" };
            string[] thresholds = { "High Alarm", "Low Alarm", "High Warning", "Low Warning" };
            // The four bytes of one application descriptor.
            string[] descriptor = { "Host Electrical Interface ID", "Module Media Interface ID", "Host and Media Lane Count", "Host Lane Assignment Options" };

            // Lower page: row = byte (0-127).
            table.Rows[0][4] = "SFF-8024 Identifier";
            table.Rows[1][4] = "CMIS Revision Compliance";
            table.Rows[2][4] = "Memory Model and Management Characteristics";
            table.Rows[3][4] = "Module State and Interrupt Deasserted";
            for (int i = 0; i < 4; i++)
            {
                table.Rows[4 + i][4] = "Bank " + i + " Lane Flags Summary";
            }
            table.Rows[8][4] = "Module State Changed and Firmware Fault Flags";
            table.Rows[9][4] = "Module Temperature and Vcc Flags";
            table.Rows[10][4] = "Aux1 and Aux2 Monitor Flags";
            table.Rows[11][4] = "Aux3 and Custom Monitor Flags";
            Range(12, 13, "Module Level Flags");
            for (int i = 0; i < 6; i++)
            {
                Pair(14 + 2 * i, monitors[i]);
            }
            table.Rows[26][4] = "Module Global Controls";
            Range(27, 30, "Module Level Controls");
            table.Rows[31][4] = "Module State Changed and Firmware Fault Masks";
            table.Rows[32][4] = "Module Temperature and Vcc Masks";
            table.Rows[33][4] = "Aux1 and Aux2 Monitor Masks";
            table.Rows[34][4] = "Aux3 and Custom Monitor Masks";
            Range(35, 36, "Module Level Flag Masks");
            table.Rows[37][4] = "CDB Status Instance 1";
            table.Rows[38][4] = "CDB Status Instance 2";
            table.Rows[39][4] = "Module Active Firmware Major Revision";
            table.Rows[40][4] = "Module Active Firmware Minor Revision";
            // Byte 41 is only named for version 5 and reads "Reserved" otherwise.
            table.Rows[41][4] = (App.CMISVERSION == 5 ? "Module Fault Information" : "Reserved");
            Range(42, 63, "Reserved");
            Range(64, 84, "Custom");
            table.Rows[85][4] = "Module Media Type";
            // Bytes 86-117: application descriptors 1-8, four bytes each.
            for (int i = 0; i < 32; i++)
            {
                table.Rows[86 + i][4] = "Application " + (i / 4 + 1) + " " + descriptor[i % 4];
            }
            Range(118, 121, "Password Change Entry");
            Range(122, 125, "Password Entry");
            table.Rows[126][4] = "Bank Select";
            table.Rows[127][4] = "Page Select";

            // Page 00h: row = byte (128-255).
            table.Rows[128][4] = "SFF-8024 Identifier Copy";
            Range(129, 144, "Vendor Name");
            Range(145, 147, "Vendor OUI");
            Range(148, 163, "Vendor Part Number");
            Range(164, 165, "Vendor Revision");
            Range(166, 181, "Vendor Serial Number");
            Range(182, 183, "Date Code Year");
            Range(184, 185, "Date Code Month");
            Range(186, 187, "Date Code Day");
            Range(188, 189, "Date Code Lot");
            Range(190, 199, "CLEI Code");
            table.Rows[200][4] = "Module Power Class";
            table.Rows[201][4] = "Maximum Power Consumption";
            table.Rows[202][4] = "Cable Assembly Link Length";
            table.Rows[203][4] = "Media Connector Type";
            Range(204, 209, "Copper Cable Attenuation");
            table.Rows[210][4] = "Media Lane Information";
            table.Rows[211][4] = "Cable Assembly Information";
            table.Rows[212][4] = "Media Interface Technology";
            Range(213, 220, "Reserved");
            table.Rows[221][4] = "Custom";
            table.Rows[222][4] = "Page Checksum";
            Range(223, 255, "Custom");

            // Page 01h: row = byte + 128 (rows 256-383).
            table.Rows[256][4] = "Inactive Firmware Major Revision";
            table.Rows[257][4] = "Inactive Firmware Minor Revision";
            table.Rows[258][4] = "Hardware Major Revision";
            table.Rows[259][4] = "Hardware Minor Revision";
            table.Rows[260][4] = "Length (SMF)";
            table.Rows[261][4] = "Length (OM5)";
            table.Rows[262][4] = "Length (OM4)";
            table.Rows[263][4] = "Length (OM3)";
            table.Rows[264][4] = "Length (OM2)";
            table.Rows[265][4] = "Reserved";
            Pair(266, "Nominal Wavelength");
            Pair(268, "Wavelength Tolerance");
            table.Rows[270][4] = "Supported Pages Advertising";
            Range(271, 272, "Durations Advertising");
            Range(273, 282, "Module Characteristics Advertising");
            Range(283, 284, "Implemented Controls Advertisement");
            Range(285, 286, "Implemented Flags Advertisement");
            Range(287, 288, "Implemented Monitors Advertisement");
            Range(289, 290, "Implemented Signal Integrity Controls Advertisement");
            Range(291, 294, "CDB Advertisement");
            Range(295, 296, "Additional Durations Advertising");
            Range(297, 303, "Reserved");
            // Bytes 176-190: media lane assignment options of applications 1-15.
            for (int i = 0; i < 15; i++)
            {
                table.Rows[304 + i][4] = "Application " + (i + 1) + " Media Lane Assignment Options";
            }
            Range(319, 350, "Reserved");
            // Bytes 223-250: application descriptors 9-15, four bytes each.
            for (int i = 0; i < 28; i++)
            {
                table.Rows[351 + i][4] = "Application " + (i / 4 + 9) + " " + descriptor[i % 4];
            }
            Range(379, 382, "Reserved");
            table.Rows[383][4] = "Page Checksum";

            // Page 02h: row = byte + 256 (rows 384-511). Bytes 128-199 hold nine threshold
            // sets of four two-byte values each.
            for (int i = 0; i < 36; i++)
            {
                Pair(384 + 2 * i, monitors[i / 4] + " " + thresholds[i % 4] + " Threshold");
            }
            Range(456, 485, "Reserved");
            Range(486, 510, "Custom");
            table.Rows[511][4] = "Page Checksum";

            // Page 03h: row = byte + 384 (rows 512-639).
            Range(512, 639, "User EEPROM");
        }
    }
}
