/*
 * Exercises BarcodeReader against three barcodes written to a data file: the supported types,
 * scans limited by type and length, the reader a form holds, and a timeout. Scan mirrors how the
 * form scans, and Rows flattens each barcode to a "type value AIMSI" string so whole scans compare
 * as arrays. A range is sent only when a limit is nonzero, so a scan with 0 and 0 keeps whatever
 * range the reader already holds.
 */
using System.Linq;
using Intel.Healthcare.Device;
using Intel.Healthcare.Exception;
using Xunit;

namespace Intel.Healthcare.Tests
{
    public class BarcodeReaderTests
    {
        public BarcodeReaderTests()
        {
            // xUnit builds a new instance for each test, so every test starts from these three
            // barcodes.
            TestData.Use("HC_BARCODES", "Code128 PAT-0001042", "EAN13 4006381333931", "QRCode https://example.org/1042");
        }

        static string[] Rows(Barcodes barcodes)
        {
            return barcodes.Cast<Barcode>().Select(b => b.Type + " " + b.Value + " " + b.AIMSI).ToArray();
        }

        // As BarcodeReaderForm scans: the checked types by their index into SupportedTypes.
        static Barcodes Scan(BarcodeReader reader, int[] checkedTypes, int min, int max)
        {
            BarcodeTypes types = new BarcodeTypes();
            foreach (int i in checkedTypes)
            {
                types.Add(reader.SupportedTypes[i]);
            }
            reader.ScanTypes = types;
            // Limits are set only when one is nonzero; each setter sends both stored limits, so
            // the minimum goes out first with the old maximum.
            if (min > 0 || max > 0)
            {
                reader.MinimumLength = min;
                reader.MaximumLength = max;
            }
            reader.StartScan();
            reader.WaitForBarcode(5000);
            return reader.Barcodes;
        }

        [Fact]
        public void ScanUnderReserveAndReleaseGivesTheCheckedTypes()
        {
            BarcodeReader reader = new BarcodeReader();
            BarcodeTypes supported = reader.SupportedTypes;
            // Released before asserting, so the reserved device is freed even when a check fails.
            reader.ReleaseDevice();
            Assert.Equal(9, supported.Count);
            Assert.Equal(BarcodeType.Code39, supported[0]);

            reader = new BarcodeReader();
            reader.ReserveDevice();
            Assert.Equal(new[] { "Code128 PAT-0001042 ]C0", "EAN13 4006381333931 ]E0", "QRCode https://example.org/1042 ]Q1" },
                Rows(Scan(reader, Enumerable.Range(0, 9).ToArray(), 0, 0)));
            // With a minimum of 12, the 11-character PAT-0001042 is dropped and the 13-digit EAN13
            // value is kept.
            Assert.Equal(new[] { "EAN13 4006381333931 ]E0" }, Rows(Scan(reader, new[] { 1, 2 }, 12, 0)));
            reader.ReleaseDevice();
            reader.Dispose();
        }

        [Fact]
        public void ScanInAUsingBlockJudgesTheLengthRange()
        {
            using (BarcodeReader reader = new BarcodeReader("Barcode Reader"))
            {
                // A maximum of 13 drops the longer QR value, while both other values fit within 1
                // to 13.
                Assert.Equal(new[] { "Code128 PAT-0001042 ]C0", "EAN13 4006381333931 ]E0" },
                    Rows(Scan(reader, new[] { 1, 2, 7 }, 1, 13)));
                // Lengths set after the scan are judged when the barcodes are read.
                reader.MinimumLength = 14;
                reader.MaximumLength = 0;
                // A maximum of 0 means no limit, so only the QR value, longer than 13 characters,
                // passes.
                Assert.Equal(new[] { "QRCode https://example.org/1042 ]Q1" }, Rows(reader.Barcodes));
            }
        }

        [Fact]
        public void ButtonPressesAndClosingTheFormReleaseTheReader()
        {
            // Closed before it has used a reader.
            new BarcodeReaderLab.BarcodeReaderForm().Dispose();

            int free = TestData.FreeDevices();
            BarcodeReaderLab.BarcodeReaderForm form = new BarcodeReaderLab.BarcodeReaderForm();
            TestData.Handle(form, "BarcodeClicked");
            TestData.Handle(form, "BarcodeClicked");
            // Two presses leave just one reader reserved by the form.
            Assert.Equal(free - 1, TestData.FreeDevices());
            TestData.Handle(form, "btnPopulate_Click");
            // The populate handler gives that reader back.
            Assert.Equal(free, TestData.FreeDevices());
            TestData.Handle(form, "BarcodeClicked");
            form.Dispose();
            // Disposing the form after a further press frees its reader too.
            Assert.Equal(free, TestData.FreeDevices());
        }

        [Fact]
        public void AScanWithNoMatchingBarcodeTimesOut()
        {
            BarcodeReader reader = new BarcodeReader();
            // No barcode has 40 characters; the limit is held until StartScan reserves the device
            // and sends it, so the wait ends in a timeout, which also stops the scan.
            reader.MinimumLength = 40;
            reader.StartScan();
            HealthcareException e = Assert.Throws<HealthcareException>(() => reader.WaitForBarcode(50));
            Assert.StartsWith("operation timed out", e.Message);
            Assert.Empty(reader.Barcodes);
            reader.ReleaseDevice();
        }
    }
}
