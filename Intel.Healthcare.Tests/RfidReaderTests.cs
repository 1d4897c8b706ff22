/*
 * Checks RfidReader against tags written to a data file as id, protocol and text: scanning,
 * writing tag data, and how the read settings shape what Data holds. Settings made while the
 * reader is released wait for ReserveDevice. Settings made while it is reserved take effect at
 * once, even on tags already listed. A release returns them to their defaults. Text turns tag
 * bytes into a string without padding NULs.
 */
using System.IO;
using System.Linq;
using System.Text;
using Intel.Healthcare.Device;
using Intel.Healthcare.Exception;
using Xunit;

namespace Intel.Healthcare.Tests
{
    public class RfidReaderTests
    {
        static string Text(byte[] data)
        {
            return Encoding.ASCII.GetString(data).Trim('\0');
        }

        static RfidTag[] Scan(RfidReader reader)
        {
            reader.StartScan();
            reader.WaitForTag(5000);
            return reader.RfidTags.Cast<RfidTag>().ToArray();
        }

        [Fact]
        public void ScanListsTagsAndShowsWhatWasWritten()
        {
            string path = TestData.Use("HC_RFID_TAGS", "E004A1 ISO15693 Patient 1042", "E004B2 ISO14443A Medication 77");
            RfidReader reader = new RfidReader();

            RfidTag[] tags = Scan(reader);
            Assert.Equal(new[] { "E004A1", "E004B2" }, tags.Select(t => t.Id));
            Assert.Equal(new[] { "Patient 1042", "Medication 77" }, tags.Select(t => Text(t.Data)));
            Assert.Equal(Encoding.ASCII.GetBytes("Patient 1042"), tags[0].Data);

            reader.WriteTagData(tags[1], Encoding.ASCII.GetBytes("Dose"));
            // Writing Dose replaces the first four bytes of Medication 77, and the rest stays.
            Assert.Equal("Dosecation 77", Text(tags[1].Data));
            reader.ReleaseDevice();

            // The write reaches the data file too, and a new reader scans it back.
            Assert.Contains("E004B2 ISO14443A Dosecation 77", File.ReadAllLines(path));
            Assert.Equal("Dosecation 77", Text(Scan(new RfidReader())[1].Data));
        }

        [Fact]
        public void SettingsShapeTheScanAndTheData()
        {
            TestData.Use("HC_RFID_TAGS", "A1 ISO15693 name=Jane;ward=3", "B2 EPCGen2 name=John;ward=4");
            RfidReader reader = new RfidReader("Rfid Reader");

            RfidProtocols supported = reader.SupportedProtocols;
            Assert.Equal(6, supported.Count);
            Assert.Equal(RfidProtocol.EPCGen2, supported[5]);

            // Set before the device is reserved: kept until ReserveDevice pushes them.
            reader.ReleaseDevice();
            // A start of 5 skips name= and the ; marker ends the read, so B2's data reads John.
            reader.DataReadStart = 5;
            reader.EndOfDataMarker = Encoding.ASCII.GetBytes(";");
            reader.ReserveDevice(1000);
            RfidProtocols scanned = new RfidProtocols();
            scanned.Add(RfidProtocol.EPCGen2);
            reader.ScanProtocols = scanned;

            RfidTag[] tags = Scan(reader);
            // Only EPCGen2 is scanned, so only B2 comes back.
            Assert.Equal("B2", Assert.Single(tags).Id);
            Assert.Equal("John", Text(tags[0].Data));

            // Set while reserved: pushed at once.
            reader.DataReadLength = 2;
            // The listed tag's data is reread as two bytes without a new scan.
            Assert.Equal("Jo", Text(reader.RfidTags[0].Data));
            reader.ScanProtocols = new RfidProtocols();
            // An empty protocol list gives both tags back.
            Assert.Equal(2, Scan(reader).Length);
            reader.PreReadMode = false;
            // With PreReadMode off, tags are listed with null Data.
            Assert.Null(reader.RfidTags[0].Data);

            // Released: the settings go back to their defaults.
            reader.ReleaseDevice();
            // After the release, the defaults read the whole text.
            Assert.Equal("name=Jane;ward=3", Text(Scan(reader)[0].Data));
            reader.ReleaseDevice();
        }

        [Fact]
        public void AnUnknownReaderIsNotFound()
        {
            RfidReader reader = new RfidReader("Door Reader");
            // No reader has this name, so the reserve inside StartScan raises
            // DeviceNotFoundException.
            Assert.Throws<DeviceNotFoundException>(() => reader.StartScan());
        }

        [Fact]
        public void AScanWithNoTagInRangeTimesOut()
        {
            TestData.Use("HC_RFID_TAGS");
            RfidReader reader = new RfidReader();
            reader.StartScan();
            HealthcareException e = Assert.Throws<HealthcareException>(() => reader.WaitForTag(50));
            Assert.StartsWith("operation timed out", e.Message);
            // After a timeout RfidTags is null, whereas BarcodeReader gives an empty collection.
            Assert.Null(reader.RfidTags);
            reader.ReleaseDevice();
        }
    }
}
