/*
 * Wraps a native camera behind a handle held in the Device base: each public member first calls
 * ReserveDevice, which reserves the camera by friendly name only while no reservation is held,
 * then makes one or more native calls and passes their status to HandleReturnStatus, which throws
 * on failure. Settings, the preview, frame capture and the listing of options and frames all share
 * that one handle. The mPreviewing flag tracks whether a preview may be running so that
 * ReleaseDevice can stop it before releasing the reservation. Variable-length results are fetched
 * by calling once with a small buffer and once more with the size the library reports.
 */
using System;
using System.Text;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Intel.Healthcare.Device
{
    /// <summary>
    /// A device corresponding to cameras
    /// </summary>
    public class Camera : Device
    {
        #region internal - Implementation

        // Constructors
        //
        public Camera() : base("Camera", "")
        { }
        /// <summary>
        /// This name is the one CA_Reserve receives when ReserveDevice runs.
        /// </summary>
        public Camera(String friendlyName) : base("Camera", friendlyName)
        { }
        // internal constructor - device already reserved
        internal Camera(IntPtr cameraDevice) : base("Camera", cameraDevice)
        {
            // The handle passed in is already reserved, so this name is only sent to CA_Reserve if
            // the camera is released and later used again.
            this.mFriendlyName = "Default Camera Device";
        }

        // PInvoke support
        //
        private class NativeMethods
        {
            /// <summary>
            /// Every entry point returns an HCStatus, and results come back through ref or buffer
            /// parameters, so callers read those only after checking the status.
            /// </summary>
            [DllImport("IntelHealthcareSDK.dll")]
            public static extern HCStatus CA_Reserve([MarshalAs(UnmanagedType.LPWStr)]StringBuilder deviceFriendlyName, ref IntPtr cameraHandle, int timeoutMS);

            [DllImport("IntelHealthcareSDK.dll")]
            public static extern HCStatus CA_SetVideoSize(IntPtr cameraHandle, int width, int height);

            [DllImport("IntelHealthcareSDK.dll")]
            public static extern HCStatus CA_SetVideoFrameRate(IntPtr cameraHandle, int framesPerSecond);

            [DllImport("IntelHealthcareSDK.dll")]
            public static extern HCStatus CA_StartPreview(IntPtr cameraHandle, IntPtr windowHandle);

            [DllImport("IntelHealthcareSDK.dll")]
            public static extern HCStatus CA_StopPreview(IntPtr cameraHandle);

            [DllImport("IntelHealthcareSDK.dll")]
            public static extern HCStatus CA_GetSupportedOptions(IntPtr cameraHandle, int[] optionList, ref uint optionCount);

            [DllImport("IntelHealthcareSDK.dll")]
            public static extern HCStatus CA_GetOptionRange(IntPtr cameraHandle, int option, ref int minValue, ref int maxValue, ref int defaultValue);

            [DllImport("IntelHealthcareSDK.dll")]
            public static extern HCStatus CA_GetOptionDescription(IntPtr cameraHandle, int option, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder description, ref uint size);

            [DllImport("IntelHealthcareSDK.dll")]
            public static extern HCStatus CA_SetOptionValue(IntPtr cameraHandle, int option, int value);

            [DllImport("IntelHealthcareSDK.dll")]
            public static extern HCStatus CA_CaptureFrame(IntPtr cameraHandle);

            [DllImport("IntelHealthcareSDK.dll")]
            public static extern HCStatus CA_FirstFrame(IntPtr cameraHandle, ref IntPtr imageHandle);

            [DllImport("IntelHealthcareSDK.dll")]
            public static extern HCStatus CA_NextFrame(IntPtr cameraHandle, ref IntPtr imageHandle);

            [DllImport("IntelHealthcareSDK.dll")]
            public static extern HCStatus CA_GetFrameInfo(IntPtr cameraHandle, IntPtr imageHandle, ref int width, ref int height, ref int pixelDepth);

            /// <summary>
            /// This overload takes a raw pointer so that a zero buffer can be passed to learn the
            /// length; the StringBuilder overload below receives the text itself.
            /// </summary>
            [DllImport("IntelHealthcareSDK.dll")]
            public static extern HCStatus CA_GetLastError(IntPtr cameraHandle, IntPtr deviceLastError, ref int size);

            [DllImport("IntelHealthcareSDK.dll")]
            public static extern HCStatus CA_GetLastError(IntPtr cameraHandle, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder deviceLastError, ref int size);

            [DllImport("IntelHealthcareSDK.dll")]
            public static extern HCStatus CA_Release(IntPtr cameraHandle);
        }

        // Members
        //
        private const int CAMERA_INITIAL_OPTION_SIZE = 8;
        /// <summary>
        /// Initial capacity, in characters, for an option description; longer descriptions cost a
        /// second native call.
        /// </summary>
        private const int CAMERA_INITIAL_DESCRIPTION_SIZE = 32;

        //device state values
        private bool mPreviewing = false;

        #endregion internal - Implementation

        // Public Interface
        //
        #region Abstract interface

        /// <summary>
        /// Sets the size of the video and of the frames captured
        /// </summary>
        public Size VideoSize
        {
            set
            {
                // Reserving first means that setting a property on a camera not yet reserved can
                // wait up to 30 seconds for the device.
                ReserveDevice();
                HandleReturnStatus(NativeMethods.CA_SetVideoSize(mDeviceHandle, value.Width, value.Height));
            }
        }

        /// <summary>
        /// Sets the frames per second of the video
        /// </summary>
        public int VideoFrameRate
        {
            set
            {
                ReserveDevice();
                HandleReturnStatus(NativeMethods.CA_SetVideoFrameRate(mDeviceHandle, value));
            }
        }

        /// <summary>
        /// Gets the options the camera supports, with their ranges and default values
        /// </summary>
        public CameraOptions SupportedOptions
        {
            get
            {
                CameraOptions options = new CameraOptions();
                int[] optionList = new int[CAMERA_INITIAL_OPTION_SIZE];
                uint optionCount = CAMERA_INITIAL_OPTION_SIZE;

                ReserveDevice();

                // If the camera has more options than the eight-slot array holds, it returns
                // HC_TargetTooSmall and the retry sizes the array from the optionCount the call
                // wrote back; for example, a count of 12 leads to a 13-slot array and one retry.
                HCStatus tmpHCStatus = NativeMethods.CA_GetSupportedOptions(mDeviceHandle, optionList, ref optionCount);
                if (tmpHCStatus == HCStatus.HC_TargetTooSmall)
                {
                    optionList = new int[optionCount + 1];
                    tmpHCStatus = NativeMethods.CA_GetSupportedOptions(mDeviceHandle, optionList, ref optionCount);
                }

                // Only the status of the last attempt is checked, so a second HC_TargetTooSmall
                // throws instead of retrying again.
                HandleReturnStatus(tmpHCStatus);

                // optionCount now holds the number of entries filled; any failure reading a range
                // or description throws, and the partly built collection is discarded.
                for (uint i = 0; i < optionCount; i++)
                {
                    CameraOption option = new CameraOption();
                    option.mOption = optionList[i];
                    HandleReturnStatus(NativeMethods.CA_GetOptionRange(mDeviceHandle, option.mOption, ref option.mMinValue, ref option.mMaxValue, ref option.mDefaultValue));
                    option.mDescription = GetOptionDescription(option.mOption);
                    options.Add(option);
                }

                return options;
            }
        }

        /// <summary>
        /// Sets the value of a camera option
        /// </summary>
        /// <param name="option">The option to set</param>
        /// <param name="value">A value within the option's range</param>
        public void SetOptionValue(CameraOption option, int value)
        {
            ReserveDevice();
            HandleReturnStatus(NativeMethods.CA_SetOptionValue(mDeviceHandle, option.mOption, value));
        }

        /// <summary>
        /// Attempt to reserve the camera device for usage by the requesting application
        /// </summary>
        public void ReserveDevice()
        {
            // Default wait of 30000 ms, that is 30 seconds.
            ReserveDevice(30000);
        }

        /// <summary>
        /// Attempts to reserve the camera device for usage by the requesting application
        /// </summary>
        /// <param name="acquisitionTimeoutMS">The time to wait, in milliseconds, before timing out of this request</param>
        public void ReserveDevice(int acquisitionTimeoutMS)
        {
            // Zero passes this check; only negative timeouts are refused before any native call.
            if (acquisitionTimeoutMS < 0)
            {
                throw new ArgumentException(Properties.Resources.mustBePostivie, "acquisitionTimeoutMS");
            }

            //only reserve if not already reserved
            if (!mIsReserved)
            {
                // Runs only while mIsReserved is false, so the call every member makes costs
                // nothing once reserved. The flag is set only on success, so after a failure
                // HandleReturnStatus throws and the next call tries to reserve again.
                HCStatus tmpHCStatus = NativeMethods.CA_Reserve(new StringBuilder(mFriendlyName), ref mDeviceHandle, acquisitionTimeoutMS);

                if (tmpHCStatus == HCStatus.HC_Success)
                {
                    mIsReserved = true;
                }

                HandleReturnStatus(tmpHCStatus);
            }
        }

        /// <summary>
        /// Starts the video preview in the given window
        /// </summary>
        /// <param name="windowHandle">The handle of the window that shows the video</param>
        public void StartPreview(IntPtr windowHandle)
        {
            ReserveDevice();
            HandleReturnStatus(NativeMethods.CA_StartPreview(mDeviceHandle, windowHandle));
            // Set only after the status check, because HandleReturnStatus throws on failure, so a
            // preview that failed to start is not stopped again by ReleaseDevice.
            mPreviewing = true;
        }

        /// <summary>
        /// Stops the video preview
        /// </summary>
        public void StopPreview()
        {
            ReserveDevice();
            // Cleared before the native call, so even if stopping fails and throws, ReleaseDevice
            // will not try to stop the preview a second time.
            mPreviewing = false;
            HandleReturnStatus(NativeMethods.CA_StopPreview(mDeviceHandle));
        }

        /// <summary>
        /// Captures a frame, which ends the preview; the frame is added to Frames
        /// </summary>
        public void CaptureFrame()
        {
            ReserveDevice();
            // Capturing ends the preview, so the flag is cleared here, again before the call that
            // may throw.
            mPreviewing = false;
            HandleReturnStatus(NativeMethods.CA_CaptureFrame(mDeviceHandle));
        }

        /// <summary>
        /// Gets the frames the device holds, the latest last
        /// </summary>
        public Frames Frames
        {
            get
            {
                Frames frames = new Frames();
                IntPtr imageHandle = IntPtr.Zero;

                ReserveDevice();

                // Walks the device's frame list with CA_FirstFrame and then CA_NextFrame until a
                // status other than HC_Success; each frame's size and pixel depth are read before
                // moving on.
                HCStatus tmpHCStatus = NativeMethods.CA_FirstFrame(mDeviceHandle, ref imageHandle);
                while (tmpHCStatus == HCStatus.HC_Success)
                {
                    int width = 0, height = 0, pixelDepth = 0;
                    HandleReturnStatus(NativeMethods.CA_GetFrameInfo(mDeviceHandle, imageHandle, ref width, ref height, ref pixelDepth));
                    frames.Add(new Frame(this, imageHandle, new Size(width, height), pixelDepth));

                    tmpHCStatus = NativeMethods.CA_NextFrame(mDeviceHandle, ref imageHandle);
                }

                // HC_NoMoreItems is the normal end of the list, including when there are no frames
                // at all, which gives an empty collection; any other status throws.
                if (tmpHCStatus != HCStatus.HC_NoMoreItems)
                {
                    HandleReturnStatus(tmpHCStatus);
                }

                return frames;
            }
        }

        #endregion

        #region internal - Camera read

        /// <summary>
        /// Gets last error on device
        /// </summary>
        protected override string LastError
        {
            get
            {
                int size = 0;
                // The first call passes a zero buffer and size 0 only to learn the length; an
                // answer other than HC_TargetTooSmall gives the fixed text.
                if (NativeMethods.CA_GetLastError(mDeviceHandle, IntPtr.Zero, ref size) != HCStatus.HC_TargetTooSmall)
                {
                    // Returns text instead of calling HandleReturnStatus, which reads LastError
                    // while building its message and would otherwise recurse.
                    return "Unable to get last error";
                }

                StringBuilder sb = new StringBuilder("", size + 1);
                if (NativeMethods.CA_GetLastError(mDeviceHandle, sb, ref size) != HCStatus.HC_Success)
                {
                    return "Unable to get last error";
                }

                return sb.ToString();
            }
        }

        /// <summary>
        /// Same two-call pattern as SupportedOptions, with a 32-character first buffer: a longer
        /// description returns HC_TargetTooSmall, and the retry uses the size written back plus
        /// one. A failure on the second try throws.
        /// </summary>
        private string GetOptionDescription(int option)
        {
            uint size = CAMERA_INITIAL_DESCRIPTION_SIZE;
            StringBuilder sb = new StringBuilder("", CAMERA_INITIAL_DESCRIPTION_SIZE);

            HCStatus tmpHCStatus = NativeMethods.CA_GetOptionDescription(mDeviceHandle, option, sb, ref size);
            if (tmpHCStatus == HCStatus.HC_TargetTooSmall)
            {
                sb = new StringBuilder("", (int)(size + 1));
                tmpHCStatus = NativeMethods.CA_GetOptionDescription(mDeviceHandle, option, sb, ref size);
            }

            HandleReturnStatus(tmpHCStatus);

            return sb.ToString();
        }

        #endregion

        /// <summary>
        /// Releases device if reserved
        /// </summary>
        public override void ReleaseDevice()
        {
            // Stops any preview before giving up the reservation; the native statuses here are not
            // passed to HandleReturnStatus, so a failed stop or release raises no exception from
            // Dispose.
            if (mPreviewing)
            {
                NativeMethods.CA_StopPreview(mDeviceHandle);
                mPreviewing = false;
            }

            // Clearing mIsReserved lets a later member call reserve the camera again through
            // ReserveDevice.
            if (mIsReserved)
            {
                NativeMethods.CA_Release(mDeviceHandle);
                mIsReserved = false;
            }
        }
    }
}
