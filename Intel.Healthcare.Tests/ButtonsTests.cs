/*
 * Drives Buttons by writing a button name to the path held in HC_BUTTONS, and checks that each
 * event gets the device or click its button stands for. Handlers run on the native library's
 * thread, so each sets an AutoResetEvent that the test waits on with a timeout. Each handler is
 * removed before the next is added, so a press reaches only one handler.
 */
using System;
using System.IO;
using System.Threading;
using Intel.Healthcare.Device;
using Intel.Healthcare.Exception;
using Xunit;

namespace Intel.Healthcare.Tests
{
    public class ButtonsTests
    {
        // The stand-in makes the pipe at its first registration, from HC_BUTTONS.
        static readonly string Pipe = Path.Combine(Path.GetTempPath(), "hc-buttons-" + Guid.NewGuid().ToString("N"));

        public ButtonsTests()
        {
            Environment.SetEnvironmentVariable("HC_BUTTONS", Pipe);
            TestData.Use("HC_RFID_TAGS", "E004A1 ISO15693 Patient 1042");
            TestData.Use("HC_BARCODES", "Code128 PAT-0001042");
        }

        static void Press(string button)
        {
            // Each press opens the writer, writes one line and closes it, so the line is flushed
            // before the test waits.
            using (StreamWriter writer = new StreamWriter(Pipe))
            {
                writer.WriteLine(button);
            }
        }

        [Fact]
        public void APressHandsOverADeviceThatHasScannedOrCaptured()
        {
            Buttons buttons = new Buttons(IntPtr.Zero);
            string seen = null;
            AutoResetEvent pressed = new AutoResetEvent(false);
            // Each data handler reads from the device it is handed, releases that reserved device,
            // then signals.
            EventHandler<RfidEventArgs> rfid = (s, e) => { seen = e.RfidReader.RfidTags[0].Id; e.RfidReader.ReleaseDevice(); pressed.Set(); };
            EventHandler<BarcodeEventArgs> barcode = (s, e) => { seen = e.BarcodeReader.Barcodes[0].AIMSI; e.BarcodeReader.ReleaseDevice(); pressed.Set(); };
            EventHandler<CameraEventArgs> camera = (s, e) => { seen = e.Camera.Frames[0].Image.Width.ToString(); e.Camera.ReleaseDevice(); pressed.Set(); };
            EventHandler<EventArgs> click = (s, e) => { seen = "click"; pressed.Set(); };

            buttons.RfidTagsScanned += rfid;
            Press("rfid");
            Assert.True(pressed.WaitOne(5000));
            Assert.Equal("E004A1", seen);
            buttons.RfidTagsScanned -= rfid;

            buttons.BarcodesScanned += barcode;
            Press("barcode");
            Assert.True(pressed.WaitOne(5000));
            // ]C0 is the AIM identifier read for the Code128 barcode.
            Assert.Equal("]C0", seen);
            buttons.BarcodesScanned -= barcode;

            buttons.FramesCaptured += camera;
            Press("camera");
            Assert.True(pressed.WaitOne(5000));
            Assert.Equal("640", seen);
            buttons.FramesCaptured -= camera;

            // The same camera button, registered without data, now raises the click event instead.
            buttons.CameraButtonClick += click;
            Press("camera");
            Assert.True(pressed.WaitOne(5000));
            Assert.Equal("click", seen);
            buttons.CameraButtonClick -= click;

            // Unregistered: a press calls nothing.
            Press("camera");
            // With every handler removed, the callbacks are unregistered, so no signal comes
            // within 300 ms.
            Assert.False(pressed.WaitOne(300));
        }

        [Fact]
        public void AKeyPressActionNeedsAWindow()
        {
            // A zero window handle makes registering the key press action fail.
            HealthcareException e = Assert.Throws<HealthcareException>(
                () => new Buttons(IntPtr.Zero).RegisterKeyPressAction(Buttons.HCButtonType.Rfid, "text"));
            Assert.StartsWith("Unable to register key press", e.Message);
        }
    }
}
