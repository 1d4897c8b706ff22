using System;
using System.Runtime.InteropServices;
using System.IO;
using Intel.Healthcare.Device;
using System.Drawing;
using System.Drawing.Imaging;

namespace Intel.Healthcare
{
    /// <summary>
    /// A frame object, representing an image and its metadata, captured from a camera device
    /// </summary>
    public class Frame
    {
        #region internal - Implementation

        // Methods
        //
        internal Frame(Device.Camera camera, IntPtr imgHandle, Size imgSize, int imgPixeldepth)
        {
            this.mCamera = camera;
            this.mImgHandle = imgHandle;
            this.mImgSize = imgSize;

            // Bands are tested from highest down, so a depth takes the first band it reaches: 12
            // gives Format8bppIndexed, 3 or less gives Undefined.
            if (imgPixeldepth >= 24) { this.mImgPixelFormat = PixelFormat.Format24bppRgb; }       // This includes Format32bppArgb
            else if (imgPixeldepth >= 16) { this.mImgPixelFormat = PixelFormat.Format16bppRgb555; }
            else if (imgPixeldepth >= 8) { this.mImgPixelFormat = PixelFormat.Format8bppIndexed; }
            else if (imgPixeldepth >= 4) { this.mImgPixelFormat = PixelFormat.Format4bppIndexed; }
            else { this.mImgPixelFormat = PixelFormat.Undefined; }
        }

        // Members
        //
        internal Device.Camera mCamera;
        internal IntPtr mImgHandle = IntPtr.Zero;
        internal bool imageCached = false;
        internal Size mImgSize = new Size(0,0);
        internal PixelFormat mImgPixelFormat;

        // PInvoke support
        private class NativeMethods
        {
			[DllImport("IntelHealthcareSDK.dll", EntryPoint = "CA_GetImage")]
            public static extern Device.HCStatus CA_GetImage(IntPtr myInstance, IntPtr imageHandle, IntPtr image, ref /* intptr_t * */ uint size);

			[DllImport("IntelHealthcareSDK.dll", EntryPoint = "CA_GetImage")]
            public static extern Device.HCStatus CA_GetImage(IntPtr myInstance, IntPtr imageHandle, [In, Out] byte[] image, ref /* intptr_t * */ uint size);
        }

        #endregion internal - Implementation

        // Public Interface
        //
        #region Relational Operations

        /// <summary>
        /// Gets hash code for frame object
        /// </summary>
        /// <returns>hash code</returns>
        public override int GetHashCode()
        {
            // Only the image handle feeds the hash; Equals also requires equal handles, so equal
            // frames hash alike.
            return mImgHandle.GetHashCode();
        }

        /// <summary>
        /// Compares two frame boejcts
        /// </summary>
        /// <param name="obj">Frame object to compare with</param>
        /// <returns>True if the pointed frame object is equal</returns>
        public override bool Equals(object obj)
        {
            if ((obj == null) || (this.GetType() != obj.GetType()))
                return false;

            Frame frame = (Frame)obj;
            // All four fields must match, so the same image handle under another camera is a
            // different frame.
            return ((this.mCamera == frame.mCamera) &&
                (this.mImgHandle == frame.mImgHandle) &&
                (this.mImgSize.Equals(frame.mImgSize)) &&
                (this.mImgPixelFormat == frame.mImgPixelFormat));
        }

        #endregion Relational Operations

        /// <summary>
        /// The image of the captured frame
        /// </summary>
        public System.Drawing.Image Image
        {
            get {
				Bitmap retVal = null; 
				Device.HCStatus tmpHCStatus;
				uint size = 0;
				byte[] bArray = null;

				// The first call passes no buffer and only learns the image size, so
				// HC_TargetTooSmall is the expected answer here; any other status goes to
				// HandleReturnStatus.
				tmpHCStatus = Frame.NativeMethods.CA_GetImage(mCamera.deviceHandle.rawHandle, mImgHandle, IntPtr.Zero, ref size);
				
				if (tmpHCStatus != Device.HCStatus.HC_TargetTooSmall)
				{
					mCamera.HandleReturnStatus(tmpHCStatus);
				}

				// Put the image into a memory stream for the picturebox to use
				bArray = new byte[size];
				tmpHCStatus = Frame.NativeMethods.CA_GetImage(mCamera.deviceHandle.rawHandle, mImgHandle, bArray, ref size);

				mCamera.HandleReturnStatus(tmpHCStatus);

                // The stream is not disposed, since a Bitmap built from a stream needs that stream
                // for its whole lifetime.
                retVal = new Bitmap(new MemoryStream(bArray));

                // Update Flag
                imageCached = true;

				// Every get makes both native calls and returns a new Bitmap; imageCached only
				// records that a fetch happened.
				return retVal;
			}
        }

        #region Extended Information

        /// <summary>
        /// The size in pixels of the frame's image
        /// </summary>
        public Size ImageSize
        {
            get { return this.mImgSize; }
        }

        /// <summary>
        /// The format of the actual pixel data within the frame's image
        /// </summary>
        public PixelFormat PixelFormat
        {
            get { return this.mImgPixelFormat; }
        }

        #endregion Extended Information
	}
}
