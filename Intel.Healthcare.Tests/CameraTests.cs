/*
 * Checks Camera capture and options at 160 by 120, and that closing the camera form frees its
 * device. Capture grabs one frame and returns the newest of the accumulated frames, checking its
 * size each time. Options are looked up in SupportedOptions by description and set through
 * SetOptionValue, which rejects values outside the option's range.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using Intel.Healthcare.Device;
using Intel.Healthcare.Exception;
using Xunit;

namespace Intel.Healthcare.Tests
{
    public class CameraTests
    {
        static Bitmap Capture(Camera camera)
        {
            camera.CaptureFrame();
            Frames frames = camera.Frames;
            // Frames keep earlier captures, so the newest is at Count - 1.
            Frame frame = frames[frames.Count - 1];
            Assert.Equal(new Size(160, 120), frame.ImageSize);
            return (Bitmap)frame.Image;
        }

        [Fact]
        public void CaptureGivesAnImageThatFollowsTheOptions()
        {
            Camera camera = new Camera();
            camera.ReserveDevice();
            camera.VideoSize = new Size(160, 120);
            camera.VideoFrameRate = 30;
            camera.StartPreview(new IntPtr(1));

            CameraOptions options = camera.SupportedOptions;
            CameraOption brightness = options["Brightness"];
            Assert.Equal(new[] { 0, 100, 50 }, new[] { brightness.MinValue, brightness.MaxValue, brightness.DefaultValue });
            // The indexer returns null when no option has that description.
            Assert.Null(options["Select an option"]);

            Bitmap before = Capture(camera);
            Assert.Equal(24, Image.GetPixelFormatSize(before.PixelFormat));
            Assert.Equal(new Size(160, 120), before.Size);

            camera.SetOptionValue(brightness, 80);
            Bitmap after = Capture(camera);
            // Raising brightness from 50 to 80 lifts the green value of the centre pixel.
            Assert.True(after.GetPixel(80, 60).G > before.GetPixel(80, 60).G);
            // Both captures are kept.
            Assert.Equal(2, camera.Frames.Count);

            camera.StopPreview();
            camera.ReleaseDevice();
        }

        [Fact]
        public void ClosingTheFormReleasesTheCamera()
        {
            int free = TestData.FreeDevices();
            CameraLab.CameraForm form = new CameraLab.CameraForm();
            TestData.Handle(form, "btnStartPreview_Click");
            // Starting the preview leaves the form holding one reserved device.
            Assert.Equal(free - 1, TestData.FreeDevices());
            form.Dispose();
            Assert.Equal(free, TestData.FreeDevices());
        }

        [Fact]
        public void AValueOutOfRangeIsAnInvalidParameter()
        {
            using (Camera camera = new Camera("Camera"))
            {
                CameraOption contrast = camera.SupportedOptions["Contrast"];
                // 101 falls outside the option's range.
                HealthcareException e = Assert.Throws<HealthcareException>(() => camera.SetOptionValue(contrast, 101));
                Assert.StartsWith("invalid parameter", e.Message);
            }
        }
    }
}
