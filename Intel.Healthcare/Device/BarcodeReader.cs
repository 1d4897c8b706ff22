/*
 * Wraps the native barcode reader calls behind a Device. The members that talk to the device first
 * call ReserveDevice, which reserves only once, then make a native call and pass its status to
 * HandleReturnStatus. Length limits live in fields and are sent only while the device is reserved;
 * mLengthRangeSet marks a range still to be sent, which ReserveDevice pushes. mScanning lets a
 * failed status, or ReleaseDevice, stop a running scan. Type lists and strings are read with a
 * fixed first buffer and one retry at the size the library reports back.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace Intel.Healthcare.Device
{
    /// <summary>
    /// A device corresponding to barcode scanners
    /// </summary>
    public class BarcodeReader : Device
    {
        #region internal - Implementation

        // Constructors
        //
        public BarcodeReader() : base("Barcode Reader", "")
        { }
        /// <summary>
        /// This name is the one BC_Reserve receives when ReserveDevice runs.
        /// </summary>
        public BarcodeReader(String friendlyName) : base("Barcode Reader", friendlyName)
        { }
        // internal constructor - device already reserved
        internal BarcodeReader(IntPtr barcodeDevice) : base("Barcode Reader", barcodeDevice)
        {
            // Used by Buttons for a device the native callback has handed over; only the friendly
            // name is set here.
            this.mFriendlyName = "Default Barcode Reader Device";
        }

        // PInvoke support
        //
        private class NativeMethods
        {
            /// <summary>
            /// Every function returns an HCStatus, and the class passes most of them to
            /// HandleReturnStatus.
            /// </summary>
            [DllImport("IntelHealthcareSDK.dll")]
            public static extern HCStatus BC_Reserve([MarshalAs(UnmanagedType.LPWStr)]StringBuilder deviceFriendlyName, ref IntPtr readerHandle, int timeoutMS);

            /// <summary>
            /// typeCount carries the array's length in and a count of types back.
            /// </summary>
            [DllImport("IntelHealthcareSDK.dll")]
            public static extern HCStatus BC_GetSupportedTypes(IntPtr readerHandle, BarcodeType[] typeList, ref uint typeCount);

            [DllImport("IntelHealthcareSDK.dll")]
            public static extern HCStatus BC_SetScanTypes(IntPtr readerHandle, BarcodeType[] typeList, uint typeCount);

            [DllImport("IntelHealthcareSDK.dll")]
            public static extern HCStatus BC_SetLengthRange(IntPtr readerHandle, int minimumLength, int maximumLength);

            [DllImport("IntelHealthcareSDK.dll")]
            public static extern HCStatus BC_StartScan(IntPtr readerHandle);

            [DllImport("IntelHealthcareSDK.dll")]
            public static extern HCStatus BC_WaitForBarcode(IntPtr readerHandle, int timeoutMS);

            [DllImport("IntelHealthcareSDK.dll")]
            public static extern HCStatus BC_StopScan(IntPtr readerHandle);

            [DllImport("IntelHealthcareSDK.dll")]
            public static extern HCStatus BC_FirstBarcode(IntPtr readerHandle, ref IntPtr barcodeHandle);

            [DllImport("IntelHealthcareSDK.dll")]
            public static extern HCStatus BC_NextBarcode(IntPtr readerHandle, ref IntPtr barcodeHandle);

            [DllImport("IntelHealthcareSDK.dll")]
            public static extern HCStatus BC_GetBarcodeType(IntPtr readerHandle, IntPtr barcodeHandle, ref BarcodeType type);

            [DllImport("IntelHealthcareSDK.dll")]
            public static extern HCStatus BC_GetBarcodeValue(IntPtr readerHandle, IntPtr barcodeHandle, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder value, ref uint size);

            [DllImport("IntelHealthcareSDK.dll")]
            public static extern HCStatus BC_GetBarcodeAIMSI(IntPtr readerHandle, IntPtr barcodeHandle, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder aimsi, ref uint size);

            /// <summary>
            /// Called first with a null buffer to learn the size, then with a StringBuilder to read
            /// the text.
            /// </summary>
            [DllImport("IntelHealthcareSDK.dll")]
            public static extern HCStatus BC_GetLastError(IntPtr readerHandle, IntPtr deviceLastError, ref int size);

            [DllImport("IntelHealthcareSDK.dll")]
            public static extern HCStatus BC_GetLastError(IntPtr readerHandle, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder deviceLastError, ref int size);

            [DllImport("IntelHealthcareSDK.dll")]
            public static extern HCStatus BC_Release(IntPtr readerHandle);
        }

        // Members
        //
        private const int BARCODE_INITIAL_VALUE_SIZE = 64;
        /// <summary>
        /// First buffer size for SupportedTypes; a longer list costs one retry.
        /// </summary>
        private const int BARCODE_INITIAL_TYPE_SIZE = 16;

        //device settings
        private bool mLengthRangeSet = false;

        //device setting values
        private int mMinimumLength = 0;
        /// <summary>
        /// 0 for both means no limits; set values stay until ReleaseDevice resets them.
        /// </summary>
        private int mMaximumLength = 0;

        //device state values
        private bool mScanning = false;

        #endregion internal - Implementation

        // Public Interface
        //
        #region Abstract interface

        /// <summary>
        /// Gets all barcode types supported by device
        /// </summary>
        public BarcodeTypes SupportedTypes
        {
            get
            {
                BarcodeTypes types = new BarcodeTypes();
                BarcodeType[] typeList = new BarcodeType[BARCODE_INITIAL_TYPE_SIZE];
                uint typeCount = BARCODE_INITIAL_TYPE_SIZE;

                // Reading the list needs the reserved handle, so this getter reserves the device
                // and keeps it reserved.
                ReserveDevice();

                HCStatus tmpHCStatus = NativeMethods.BC_GetSupportedTypes(mDeviceHandle, typeList, ref typeCount);
                // The library reports the needed count in typeCount, and the retry uses that count
                // plus one.
                if (tmpHCStatus == HCStatus.HC_TargetTooSmall)
                {
                    typeList = new BarcodeType[typeCount + 1];
                    tmpHCStatus = NativeMethods.BC_GetSupportedTypes(mDeviceHandle, typeList, ref typeCount);
                }

                HandleReturnStatus(tmpHCStatus);

                // Only the first typeCount entries are filled; with nine supported types, nine are
                // added.
                for (uint i = 0; i < typeCount; i++)
                {
                    types.Add(typeList[i]);
                }

                return types;
            }
        }

        /// <summary>
        /// Sets barcode types to be used during scan
        /// </summary>
        public BarcodeTypes ScanTypes
        {
            set
            {
                if (value == null)
                {
                    throw new ArgumentException(Properties.Resources.cannotBeNull, "value");
                }

                BarcodeType[] typeList = new BarcodeType[value.Count];

                // Types are sent at once, so the device is reserved first; unlike the length
                // limits, they are not kept for a later reserve.
                ReserveDevice();

                for (int i = 0; i < value.Count; i++)
                {
                    typeList[i] = value[i];
                }

                HandleReturnStatus(NativeMethods.BC_SetScanTypes(mDeviceHandle, typeList, (uint)value.Count));
            }
        }

        /// <summary>
        /// Sets the least number of characters a barcode must have to be read
        /// </summary>
        public int MinimumLength
        {
            set
            {
                // Negative limits are refused before anything is stored.
                if (value < 0)
                {
                    throw new ArgumentException(Properties.Resources.mustBePostivie, "value");
                }

                mMinimumLength = value;
                // Sends both stored limits, so setting one keeps the other's current value.
                SetLengthRange();
            }
        }

        /// <summary>
        /// Sets the most characters a barcode may have to be read; use 0 for no limit
        /// </summary>
        public int MaximumLength
        {
            set
            {
                if (value < 0)
                {
                    throw new ArgumentException(Properties.Resources.mustBePostivie, "value");
                }

                mMaximumLength = value;
                SetLengthRange();
            }
        }

        /// <summary>
        /// Attempt to reserve the barcode reader device for usage by the requesting application
        /// </summary>
        public void ReserveDevice()
        {
            // Waits up to 30000 ms, the timeout every implicit reserve in this class uses.
            ReserveDevice(30000);
        }

        /// <summary>
        /// Attempts to reserve the barcode reader device for usage by the requesting application
        /// </summary>
        /// <param name="acquisitionTimeoutMS">The time to wait, in milliseconds, before timing out of this request</param>
        public void ReserveDevice(int acquisitionTimeoutMS)
        {
            if (acquisitionTimeoutMS < 0)
            {
                throw new ArgumentException(Properties.Resources.mustBePostivie, "acquisitionTimeoutMS");
            }

            //only reserve if not already reserved
            if (!mIsReserved)
            {
                // mFriendlyName is empty for the parameterless constructor; the library fills
                // mDeviceHandle.
                HCStatus tmpHCStatus = NativeMethods.BC_Reserve(new StringBuilder(mFriendlyName), ref mDeviceHandle, acquisitionTimeoutMS);

                if (tmpHCStatus == HCStatus.HC_Success)
                {
                    // Only success marks the device reserved; any other status is raised next,
                    // which skips the range push below.
                    mIsReserved = true;
                }

                HandleReturnStatus(tmpHCStatus);
            }

            //set our stored values in the device
            if (mLengthRangeSet)
            {
                // Runs even when the device is already reserved, sending a range that was set
                // while released or that failed earlier; e.g. MinimumLength = 40 set before
                // StartScan is sent from here.
                SetLengthRange();
            }
        }

        // Pushes the length range if the device is reserved; otherwise it waits for ReserveDevice
        private void SetLengthRange()
        {
            // Set first, so the range stays pending when the device is not reserved or the native
            // call fails; only a successful send clears it.
            mLengthRangeSet = true;
            if (mIsReserved)
            {
                HCStatus tmpHCStatus = NativeMethods.BC_SetLengthRange(mDeviceHandle, mMinimumLength, mMaximumLength);

                if (tmpHCStatus == HCStatus.HC_Success)
                {
                    mLengthRangeSet = false;
                }

                HandleReturnStatus(tmpHCStatus);
            }
        }

        /// <summary>
        /// Starts scan of barcodes
        /// </summary>
        public void StartScan()
        {
            ReserveDevice();

            // mScanning is set only after this call succeeds, so a failed start leaves nothing to
            // stop.
            HCStatus tmpStatus = NativeMethods.BC_StartScan(mDeviceHandle);

            HandleReturnStatus(tmpStatus);

            mScanning = true;
        }

        /// <summary>
        /// Waits until a barcode is in view or until Timeout
        /// </summary>
        /// <param name="timeoutMS">Interval to wait in milliseconds</param>
        public void WaitForBarcode(int timeoutMS)
        {
            if (timeoutMS < 0)
            {
                throw new ArgumentException(Properties.Resources.mustBePostivie, "timeoutMS");
            }

            // When StartScan has already reserved the device, this only sends a pending range.
            ReserveDevice();

            // A timeout goes through HandleReturnStatus, which stops the scan before the error is
            // raised.
            HandleReturnStatus(NativeMethods.BC_WaitForBarcode(mDeviceHandle, timeoutMS));
        }

        /// <summary>
        /// Gets the barcodes read by the device
        /// </summary>
        public Barcodes Barcodes
        {
            get
            {
                // Each read builds a new collection, so earlier results are not changed by a later
                // scan.
                Barcodes retVal = new Barcodes();
                IntPtr barcodeHandle = IntPtr.Zero;

                ReserveDevice();

                // Walks the reader's barcode list from first to next until a status other than
                // success comes back.
                HCStatus tmpHCStatus = NativeMethods.BC_FirstBarcode(mDeviceHandle, ref barcodeHandle);
                while (tmpHCStatus == HCStatus.HC_Success)
                {
                    Barcode barcode = new Barcode();
                    // A failure reading any field is raised, and the barcodes gathered so far are
                    // lost.
                    HandleReturnStatus(NativeMethods.BC_GetBarcodeType(mDeviceHandle, barcodeHandle, ref barcode.mType));
                    barcode.mValue = GetBarcodeString(barcodeHandle, false);
                    barcode.mAIMSI = GetBarcodeString(barcodeHandle, true);
                    retVal.Add(barcode);

                    tmpHCStatus = NativeMethods.BC_NextBarcode(mDeviceHandle, ref barcodeHandle);
                }

                // HC_NoMoreItems ends the walk normally; any other status is raised.
                if (tmpHCStatus != HCStatus.HC_NoMoreItems)
                {
                    HandleReturnStatus(tmpHCStatus);
                }

                return retVal;
            }
        }

        #endregion

        #region internal - Barcode and device read

        // Override internal error handler to see if we need to stop scan
        internal override void HandleReturnStatus(HCStatus status)
        {
            // Any failure during a scan stops the scan before the base handler runs, so an error
            // does not leave the device scanning; clearing mScanning keeps ReleaseDevice from
            // stopping it again.
            if (mScanning && status != HCStatus.HC_Success)
            {
                NativeMethods.BC_StopScan(mDeviceHandle);
                mScanning = false;
            }

            base.HandleReturnStatus(status);
        }

        /// <summary>
        /// Gets last error on device
        /// </summary>
        protected override string LastError
        {
            get
            {
                int size = 0;
                // A call with no buffer must answer HC_TargetTooSmall along with the needed size;
                // any other answer gives a fixed text.
                if (NativeMethods.BC_GetLastError(mDeviceHandle, IntPtr.Zero, ref size) != HCStatus.HC_TargetTooSmall)
                {
                    return "Unable to get last error";
                }

                // size + 1 leaves room for the closing NUL.
                StringBuilder sb = new StringBuilder("", size + 1);
                if (NativeMethods.BC_GetLastError(mDeviceHandle, sb, ref size) != HCStatus.HC_Success)
                {
                    return "Unable to get last error";
                }

                return sb.ToString();
            }
        }

        // Reads a barcode's value, or its AIM symbology identifier
        private string GetBarcodeString(IntPtr barcodeHandle, bool aimsi)
        {
            // Starts with room for 64 characters; on HC_TargetTooSmall it retries once with the
            // size the first call wrote back plus one, e.g. a reported 80 gives a buffer of 81.
            uint size = BARCODE_INITIAL_VALUE_SIZE;
            StringBuilder sb = new StringBuilder("", BARCODE_INITIAL_VALUE_SIZE);

            // One method serves both strings, with the flag choosing the AIM identifier or the
            // value.
            HCStatus tmpHCStatus = aimsi ? NativeMethods.BC_GetBarcodeAIMSI(mDeviceHandle, barcodeHandle, sb, ref size)
                                         : NativeMethods.BC_GetBarcodeValue(mDeviceHandle, barcodeHandle, sb, ref size);
            if (tmpHCStatus == HCStatus.HC_TargetTooSmall)
            {
                sb = new StringBuilder("", (int)(size + 1));
                tmpHCStatus = aimsi ? NativeMethods.BC_GetBarcodeAIMSI(mDeviceHandle, barcodeHandle, sb, ref size)
                                    : NativeMethods.BC_GetBarcodeValue(mDeviceHandle, barcodeHandle, sb, ref size);
            }

            // Any status other than success, even after the retry, goes to HandleReturnStatus.
            HandleReturnStatus(tmpHCStatus);

            return sb.ToString();
        }

        #endregion

        /// <summary>
        /// Releases device if reserved
        /// </summary>
        public override void ReleaseDevice()
        {
            // Stops a running scan before releasing; the statuses of both native calls are not
            // checked.
            if (mScanning)
            {
                NativeMethods.BC_StopScan(mDeviceHandle);
                mScanning = false;
            }

            if (mIsReserved)
            {
                NativeMethods.BC_Release(mDeviceHandle);
                mIsReserved = false;
            }

            // Default values all device configs
            mMinimumLength = 0;
            // Clearing the limits and the pending flag means a later ReserveDevice sends no range
            // until a limit is set again.
            mMaximumLength = 0;
            mLengthRangeSet = false;
        }
    }
}
