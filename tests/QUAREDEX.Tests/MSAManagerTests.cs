using System;
using System.Linq;
using System.Text;
using QUAREDEX.Wrapper;
using Xunit;

// App.CMISVERSION is static and one test changes it, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QUAREDEX.Tests
{
    /// <summary>
    /// Each job of the UI handlers, through the MSAManager calls it rests on, against the adapter
    /// stand-in in stubs/.
    /// </summary>
    public class MSAManagerTests
    {
        const uint DefaultHostPassword = 0x00001011;

        /// <summary>
        /// Asserts Connect so that a test stops at once when no connection is made, instead of
        /// failing later on a read.
        /// </summary>
        static MSAManager Connected()
        {
            MSAManager msa = new MSAManager(DEVICETYPE.QDD, 0);
            Assert.True(msa.Connect());
            return msa;
        }

        /// <summary>
        /// The page written to 0x7F stays selected after the write, so later reads in the caller
        /// see this page until another page is written to 0x7F.
        /// </summary>
        static void WritePage(MSAManager msa, int page, int address, byte[] data)
        {
            Assert.True(msa.I2CWrite(0x7F, page));
            Assert.True(msa.I2CSequentialWrite(address, data));
        }

        [Fact]
        public void MonitorReadingsDecodeTheModuleValues()
        {
            MSAManager msa = Connected();
            Assert.True(msa.SetPower(2));
            Assert.Equal(3.45, msa.Get_VCC(), 3);
            Assert.Equal(3.45f, msa.SupplyVoltageMeasurements(16, false), 3);
            Assert.Equal(msa.Get_temperature(1), msa.TemperatureMeasurement(14, 2), 2);

            // Bytes FF 00 read as 0xFF00, so the order is high byte first; as a temperature that
            // is -256, and -256 / 256 gives -1.0. The next pair, 0x0180 = 384, gives 1.5 when the
            // flag is true.
            WritePage(msa, 0x11, 154, new byte[] { 0xFF, 0x00, 0x01, 0x80 });
            Assert.Equal(0xFF00, msa.ReadXBuffer(154, 2));
            Assert.Equal(-1.0f, msa.TemperatureMeasurement(154, 2));
            Assert.Equal(1.5f, msa.SupplyVoltageMeasurements(156, true));

            byte[] flags = new byte[1];
            // 0x05 sets bits 0 and 2 and leaves bit 1 clear, so both answers of IsBitSet are
            // tested.
            Assert.True(msa.I2CWrite(135, 0x05));
            Assert.True(msa.ReadI2c(135, ref flags));
            Assert.True(msa.IsBitSet(flags[0], BITS.BIT2));
            Assert.False(msa.IsBitSet(flags[0], BITS.BIT1));
        }

        [Fact]
        public void MaskCheckBoxChangesOneBitOnItsPage()
        {
            MSAManager msa = Connected();
            WritePage(msa, 0x10, 130, new byte[] { 0x81 });
            Assert.True(msa.I2CWrite(0x7F, 0x00));

            // 0x81 with bit 2 set gives 0x85, then clearing bit 7 gives 0x05. ReadAddress reads
            // these values right after page 0 was selected, so the call leaves page 0x10 selected.
            msa.RxTxTempVccCheckBox(130, BITS.BIT2, true, 0x10);
            Assert.Equal(0x85, msa.ReadAddress(130));
            msa.RxTxTempVccCheckBox(130, BITS.BIT7, false, 0x10);
            Assert.Equal(0x05, msa.ReadAddress(130));

            // Page 0 still reads 0 at 130, so the change landed only on page 0x10.
            Assert.True(msa.I2CWrite(0x7F, 0x00));
            Assert.Equal(0x00, msa.ReadAddress(130));
        }

        [Fact]
        public void PortsKeepThePinsAndReportTheModulePresent()
        {
            MSAManager msa = Connected();
            Assert.True(msa.IsModulePresent());
            Assert.True(msa.SetPort(3, 0x0A));
            Assert.Equal(0x0A, msa.GetPort(3));
            // Writing 0x01 to port 1 makes IsModulePresent report the module absent.
            Assert.True(msa.SetPort(1, 0x01));
            Assert.False(msa.IsModulePresent());
        }

        [Fact]
        public void RegisterReadsFollowThePageAndTheCmisChunkSize()
        {
            int version = App.CMISVERSION;
            try
            {
                MSAManager msa = Connected();
                string address = "A0";
                // A hex text such as "A0" is refused, and the decimal text "160" is accepted.
                Assert.False(msa.VerifyAddress(ref address));
                address = "160";
                Assert.True(msa.VerifyAddress(ref address));
                byte[] page1 = Enumerable.Range(0, 128).Select(i => (byte)i).ToArray();
                // The complement differs from page 1 at every byte, so a read from the wrong page
                // fails the comparison.
                byte[] page2 = page1.Select(b => (byte)~b).ToArray();
                WritePage(msa, 1, 128, page1);
                WritePage(msa, 2, 128, page2);

                Assert.True(msa.I2CWrite(0x7F, 1));
                // Under the default version, I2CRead returns 32 bytes of the selected page:
                // address 160 gives page bytes 32 to 63. ReadI2c with a 128-byte buffer returns
                // the whole page.
                Assert.Equal(page1.Skip(32).Take(32), msa.I2CRead(160));
                byte[] whole = new byte[128];
                Assert.True(msa.ReadI2c(128, ref whole));
                Assert.Equal(page1, whole);
                Assert.True(msa.I2CWrite(0x7F, 2));
                Assert.Equal(page2.Take(32), msa.I2CRead(128));

                // With version 5, a newly connected manager reads 8 bytes per I2CRead: address 136
                // gives page bytes 8 to 15.
                App.CMISVERSION = 5;
                msa = new MSAManager(DEVICETYPE.QDD, 0);
                Assert.True(msa.Connect());
                WritePage(msa, 1, 128, page1);
                Assert.Equal(page1.Skip(8).Take(8), msa.I2CRead(136));
            }
            finally
            {
                App.CMISVERSION = version;
            }
        }

        [Fact]
        public void IdentificationDecodesTheModuleFields()
        {
            MSAManager msa = Connected();
            WritePage(msa, 0, 129, Encoding.ASCII.GetBytes("ACME OPTICS     "));
            // 00 90 65 comes back as the six hex digits "009065". Byte 203 = 0x07 decodes as "LC".
            // Page 1 bytes 7E F4 = 32500, and 32500 / 20 = 1625.
            WritePage(msa, 0, 145, new byte[] { 0x00, 0x90, 0x65 });
            Assert.True(msa.I2CWrite(203, 0x07));
            WritePage(msa, 1, 138, new byte[] { 0x7E, 0xF4 });

            Assert.Equal("ACME OPTICS     ", msa.AscciiDisplay(129, 16, 0));
            Assert.Equal("009065", msa.vendorOUI());
            Assert.Equal("QSFP_DD", msa.ModuleID());
            Assert.Equal("LC", msa.ConnectorID());
            Assert.Equal("1625", msa.CenteredWavelength());
            // Changing only byte 203 to 0x26 changes the connector text, so ConnectorID reads it
            // again on each call.
            WritePage(msa, 0, 203, new byte[] { 0x26 });
            Assert.Equal("SN_Optical", msa.ConnectorID());
        }

        [Fact]
        public void ChecksumsAreCalculatedAndStored()
        {
            MSAManager msa = Connected();
            // i * 3 passes 255 from i = 86, so the expected sum masks each byte the way the cast
            // to byte does.
            WritePage(msa, 0, 128, Enumerable.Range(0, 94).Select(i => (byte)(i * 3)).ToArray());
            WritePage(msa, 1, 130, Enumerable.Range(0, 125).Select(i => (byte)(255 - i)).ToArray());
            int sum0 = Enumerable.Range(0, 94).Sum(i => (i * 3) & 0xFF);
            int sum1 = Enumerable.Range(0, 125).Sum(i => 255 - i);

            // The calc calls return the low byte of the sum as two hex digits. The store calls
            // return the unmasked sum and write its low byte just past the summed range: 222 for
            // bytes 128 to 221, and 255 for page 1 bytes 130 to 254.
            Assert.Equal((sum0 & 0xFF).ToString("X2"), msa.calc_CheckSum128_221val());
            Assert.Equal(sum0, msa.store_CheckSum128_221val());
            Assert.Equal(sum0 & 0xFF, msa.ReadAddress(222));

            Assert.Equal((sum1 & 0xFF).ToString("X2"), msa.calc_CheckSum130_254valPage01());
            Assert.Equal(sum1, msa.store_CheckSum130_254valPage01());
            Assert.Equal(sum1 & 0xFF, msa.ReadAddress(255));
        }

        [Fact]
        public void PasswordIsCheckedAndChangedByCdb()
        {
            MSAManager msa = Connected();
            byte[] status = new byte[32];
            // A rejected password gives 0x46 in the reply, in status[0] and from GetCDBStatus with
            // result 0, while QueryStatus reports 0 at index 3; after the accepted password all
            // three show 1.
            Assert.Equal(0x46, msa.EnterPassword(0x12345678)[0]);
            Assert.Equal(0, msa.GetCDBStatus(500, ref status));
            Assert.Equal(0x46, status[0]);
            Assert.Equal(0, msa.QueryStatus(0)[3]);

            Assert.Equal(0x01, msa.EnterPassword(DefaultHostPassword)[0]);
            Assert.Equal(1, msa.GetCDBStatus(500, ref status));
            Assert.Equal(1, msa.QueryStatus(0)[3]);

            Assert.Equal(0x01, msa.ChangePassword(0xCAFEF00D)[0]);
            Assert.Equal(0x46, msa.EnterPassword(DefaultHostPassword)[0]);
            Assert.Equal(0x01, msa.EnterPassword(0xCAFEF00D)[0]);
        }

        [Fact]
        public void FirmwareIsDownloadedReadBackRunAndCommitted()
        {
            MSAManager msa = Connected();
            byte[] status = new byte[32];
            byte[] image = Enumerable.Range(0, 300).Select(i => (byte)(i * 7 + 2)).ToArray();
            uint size = (uint)image.Length;
            // Before a password is accepted the download start gives status 0. The same start
            // succeeds once the default password is entered.
            msa.StartFirmwareDownload(image, size);
            Assert.Equal(0, msa.GetCDBStatus(500, ref status));

            msa.EnterPassword(DefaultHostPassword);
            byte[] flags = new byte[msa.GetStatusFlagArraySizeLPL(size)];
            msa.StartFirmwareDownload(image, size);
            Assert.Equal(1, msa.GetCDBStatus(500, ref status));
            Assert.True(msa.WriteFirmwareImageLPL(image, size, flags));
            // Only the even-indexed flags are checked for 0x01.
            Assert.All(flags.Where((b, i) => i % 2 == 0), b => Assert.Equal(0x01, b));
            msa.FirmwareDownloadComplete();
            Assert.Equal(1, msa.GetCDBStatus(500, ref status));

            byte[] readBack = new byte[msa.GetImageArraySize(size)];
            byte[] readFlags = new byte[msa.GetStatusFlagArraySize(size)];
            // A new start is issued before the read-back, and the bytes read equal the downloaded
            // image.
            msa.StartFirmwareDownload(image, size);
            Assert.True(msa.ReadFirmwareImageEPL(size, readBack, readFlags));
            msa.FirmwareDownloadComplete();
            Assert.Equal(image, readBack);

            byte[] info = msa.GetFirmwareInfo();
            // Byte 2 of the info is 0x03 before RunImage and CommitImage, and 0x30 after them.
            // Byte 40 holds the image's first byte.
            Assert.Equal(0x03, info[2]);
            Assert.Equal(image[0], info[40]);
            Assert.Equal(0x01, msa.RunImage(0, 0)[0]);
            Assert.Equal(0x01, msa.CommitImage()[0]);
            Assert.Equal(0x30, msa.GetFirmwareInfo()[2]);
        }

        [Fact]
        public void FeatureQueryReportsTheSupportedCommands()
        {
            MSAManager msa = Connected();
            byte[] features = msa.ModuleFeatures();
            Assert.Equal(0x01, features[0]);
            Assert.True(msa.IsBitSet(features[4], BITS.BIT1));
            Assert.True(msa.IsBitSet(features[12], BITS.BIT0));
            Assert.False(msa.IsBitSet(features[4], BITS.BIT7));
        }

        [Fact]
        public void LicencesAreRefused()
        {
            MSAManager msa = Connected();
            byte[] licence = Encoding.ASCII.GetBytes("licence payload");
            // The checksum is the bitwise complement of the byte sum. Both licence calls still
            // answer 0x00 at index 1.
            uint checksum = ~(uint)licence.Sum(b => b);
            Assert.Equal(0x00, msa.CheckCDBLicense(licence, checksum, (ushort)licence.Length)[1]);
            Assert.Equal(0x00, msa.PILicense(licence, checksum, (ushort)licence.Length)[1]);
        }

        [Fact]
        public void CallsFailWhileDisconnected()
        {
            MSAManager msa = Connected();
            // After Disconnect every call reports failure, and EnterPassword returns 0 rather than
            // a CDB status.
            Assert.True(msa.Disconnect());
            FWInfo info = new FWInfo();
            byte[] buffer = new byte[8];
            Assert.False(msa.IsConnected());
            Assert.False(msa.Ping(ref info));
            Assert.False(msa.I2CWrite(0x7F, 1));
            Assert.False(msa.ReadI2c(0, ref buffer));
            Assert.False(msa.SetPort(3, 1));
            Assert.Equal(0, msa.EnterPassword(DefaultHostPassword)[0]);
        }
    }
}
