/*
 * Declares a private struct nested in the main window that groups module memory fields for
 * programming. Text and code fields are byte arrays, while link lengths, multipliers and two page
 * checksums are single bytes.
 */
using System;
using System.IO.Ports;
using System.Windows;
using Microsoft.Win32;
using System.Windows.Forms.Integration;
using System.Windows.Forms;
using QUAREDEX.Properties;

namespace QUAREDEX
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// As a struct, its default value holds null arrays and zero bytes, so each array must be
        /// assigned before use.
        /// </summary>
        private struct EEPROM_Programming
        {
            public byte[] VendorName;
            public byte[] OUI;                  //3byte
            public byte[] PN;
            public byte[] Rev;
            public byte[] SN;
            public byte[] DateCode;
            public byte[] Lot;
            public byte copperLength;            //Copper Link Length
            public byte SingleModeFiberLength;   //Single Mode Fiber Length
            public byte OM5;                    //OM5
            public byte OM4;                    //OM4
            public byte OM3;                    //OM3
            public byte OM2;                    //OM2
            public byte Checksum_page00;
            public byte Checksum_page01;
            public byte copperMultiplier;
            public byte SMFMultiplier;
        }
    }
}
