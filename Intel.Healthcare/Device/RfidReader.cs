using System;
using System.Text;
using System.Runtime.InteropServices;

namespace Intel.Healthcare.Device
{
    /// <summary>
    /// A device corresponding to Rfid tag readers
    /// </summary>
    public class RfidReader : Device  
    {
        #region internal - Implementation

		// Constructors
		//
		public RfidReader() : base("Rfid Reader", "")
		{ }
		/// <summary>
		/// This name is the one RF_Reserve receives when ReserveDevice runs.
		/// </summary>
		public RfidReader(String friendlyName) : base("Rfid Reader", friendlyName)
		{
			this.mFriendlyName = friendlyName;
		}
        // internal constructor - device already reserved
		internal RfidReader(IntPtr rfidDevice) : base("Rfid Reader", rfidDevice)
        {
            this.mFriendlyName = "Default Rfid Reader Device";
        }

        // PInvoke support
        //
        private class NativeMethods
        {
			[DllImport("IntelHealthcareSDK.dll")]
            public static extern HCStatus RF_Reserve([MarshalAs(UnmanagedType.LPWStr)]StringBuilder deviceFriendlyName, ref IntPtr readerHandle, int timeoutMS);

			[DllImport("IntelHealthcareSDK.dll")]
			public static extern HCStatus RF_GetSupportedProtocols(IntPtr readerHandle, IntPtr protocolList, ref uint protocolCount);

			[DllImport("IntelHealthcareSDK.dll")]
			public static extern HCStatus RF_GetSupportedProtocols(IntPtr readerHandle, RfidProtocol[] protocolList, ref uint protocolCount);

            [DllImport("IntelHealthcareSDK.dll")]
            public static extern HCStatus RF_SetScanProtocols(IntPtr readerHandle, RfidProtocol[] protocolList, uint protocolCount);

			[DllImport("IntelHealthcareSDK.dll")]
			public static extern HCStatus RF_SetPreReadMode(IntPtr readerHandle, [MarshalAs(UnmanagedType.U1)] bool preReadMode);

			[DllImport("IntelHealthcareSDK.dll")]
            public static extern HCStatus RF_SetEndOfDataMarker(IntPtr readerHandle, byte[] pattern, uint sizeBytes);

			[DllImport("IntelHealthcareSDK.dll")]
            public static extern HCStatus RF_SetDataReadRange(IntPtr readerHandle, int firstByte, int length);

			[DllImport("IntelHealthcareSDK.dll")]
            public static extern HCStatus RF_WriteTagData(IntPtr readerHandle, IntPtr tagHandle, byte[] data, int sizeBytes, int firstByte);

			[DllImport("IntelHealthcareSDK.dll")]
			public static extern HCStatus RF_StartScan(IntPtr readerHandle);
			
			[DllImport("IntelHealthcareSDK.dll")]
            public static extern HCStatus RF_WaitForTag(IntPtr readerHandle, int timeoutMS);
			
			[DllImport("IntelHealthcareSDK.dll")]
            public static extern HCStatus RF_StopScan(IntPtr readerHandle);

			[DllImport("IntelHealthcareSDK.dll")]
			public static extern HCStatus RF_FirstTag(IntPtr readerHandle, ref IntPtr tagHandle);

			[DllImport("IntelHealthcareSDK.dll")]
			public static extern HCStatus RF_NextTag(IntPtr readerHandle, ref IntPtr tagHandle);

			[DllImport("IntelHealthcareSDK.dll")]
			public static extern HCStatus RF_GetTagId(IntPtr readerHandle, IntPtr tagHandle, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder tagID, ref uint size);

			[DllImport("IntelHealthcareSDK.dll")]
			public static extern HCStatus RF_GetTagId(IntPtr readerHandle, IntPtr tagHandle, IntPtr tagID, ref uint size);

			[DllImport("IntelHealthcareSDK.dll")]
			public static extern HCStatus RF_GetTagData(IntPtr readerHandle, IntPtr tagHandle, byte[] tagData, ref uint size);

			[DllImport("IntelHealthcareSDK.dll")]
			public static extern HCStatus RF_GetTagData(IntPtr readerHandle, IntPtr tagHandle, IntPtr tagData, ref uint size);

			[DllImport("IntelHealthcareSDK.dll")]
			public static extern HCStatus RF_GetTagProtocol(IntPtr readerHandle, IntPtr tagHandle, ref RfidProtocol protocol);

			[DllImport("IntelHealthcareSDK.dll")]
			public static extern HCStatus RF_GetLastError(IntPtr readerHandle, IntPtr deviceLastError, ref int size);

			[DllImport("IntelHealthcareSDK.dll")]
			public static extern HCStatus RF_GetLastError(IntPtr readerHandle, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder deviceLastError, ref int size);

			[DllImport("IntelHealthcareSDK.dll")]
			public static extern HCStatus RF_Release(IntPtr readerHandle);
		}

        // Members
        //
        private const int RFID_INITIAL_DATA_SIZE = 256;
        /// <summary>
        /// First-try buffer sizes; on HC_TargetTooSmall each call is repeated with the reported
        /// size plus one.
        /// </summary>
        private const int RFID_INITIAL_TAGID_SIZE = 20;
		private const int RFID_INITIAL_PROTOCOL_SIZE = 5;

        //device settings
        private bool mPreReadTagDataSet = false;
        private bool mEndOfDataMarkerSet = false;
        private bool mReadRangeSet = false;

        //device setting values
        private bool mPreReadTagData = true;
        private byte[] mEndOfDataMarker = new byte[] { };
        private int mReadRangeStart = 0;
        private int mReadRangeLength = 0;

        //device state values
        private bool mScanning = false;
        /// <summary>
        /// Raised by every set of EndOfDataMarker, DataReadStart or DataReadLength and copied into
        /// each tag ReadTags builds, so a tag records the configuration it was read under.
        /// </summary>
        internal int mConfigurationIndex = 0;
        internal int mDataReadStartValue = 0;

		#endregion internal - Implementation

		// Public Interface
		//
		#region Abstract interface

		/// <summary>
		/// Gets on Device Rfid Tags
		/// </summary>
		public RfidTags RfidTags
		{ get { return mIsReserved ? ReadTags() : null; } }

        /// <summary>
        /// Gets all Rfid protocols supported by device
        /// </summary>
        public RfidProtocols SupportedProtocols
        {
			get
			{
				HCStatus tmpHCStatus;
				uint protocolCount = 0;
				RfidProtocols protocols = new RfidProtocols();

                ReserveDevice();

				// Starts with 5 slots; on HC_TargetTooSmall protocolCount holds the needed count
				// and the array is rebuilt one larger.
				RfidProtocol[] protocolList = new RfidProtocol[RFID_INITIAL_PROTOCOL_SIZE];
				protocolCount = RFID_INITIAL_PROTOCOL_SIZE;

				tmpHCStatus = NativeMethods.RF_GetSupportedProtocols(mDeviceHandle, protocolList, ref protocolCount);
				if (tmpHCStatus == HCStatus.HC_TargetTooSmall)
				{
					protocolList = new RfidProtocol[protocolCount + 1];
					tmpHCStatus = NativeMethods.RF_GetSupportedProtocols(mDeviceHandle, protocolList, ref protocolCount);
				}

				if (tmpHCStatus != HCStatus.HC_Success)
				{
					HandleReturnStatus(tmpHCStatus);
				}

                // Add the protocols to our collection
				for (uint i = 0; i < protocolCount; i++)
				{
					// protocolCount is the count the native call wrote back, not the array length:
					// 3 protocols in 5 slots yield 3 entries.
					protocols.Add(protocolList[i]);
				}

				return protocols;
			}
        }

        /// <summary>
        /// Sets protocols to be used during tag scan
        /// </summary>
        public RfidProtocols ScanProtocols
        {
            set
            {
                // Null is rejected before the device is reserved; an empty collection is sent with
                // a count of 0.
                if (value == null)
                {
					throw new ArgumentException(Properties.Resources.cannotBeNull, "value");
                }

                HCStatus tmpHCStatus;
				RfidProtocol[] protocolList = new RfidProtocol[value.Count];

                ReserveDevice();

                // Copy the list over
                for (int i = 0; i < value.Count; i++)
                { 
					protocolList[i] = value[i];
				}

                // Make the call
				tmpHCStatus = NativeMethods.RF_SetScanProtocols(mDeviceHandle, protocolList, (uint)value.Count);

				HandleReturnStatus(tmpHCStatus);
            }
        }

        /// <summary>
        /// Sets a mark indicating scanner should cache the tag data for later retrieval
        /// </summary>
        public bool PreReadMode
		{
			set
			{
				// The value is stored first, so it survives a failed or deferred push; GetTagData
				// reads this stored flag, not the device state, to decide whether tag data is
				// fetched.
				this.mPreReadTagData = value;
				// If the device is reserved, set it.  otherwise wait and set it upon reserving
				if (mIsReserved)
				{
					HCStatus tmpHCStatus = NativeMethods.RF_SetPreReadMode(mDeviceHandle, this.mPreReadTagData);

					if (tmpHCStatus == HCStatus.HC_Success)
					{
						this.mPreReadTagDataSet = false;
					}

					HandleReturnStatus(tmpHCStatus);
				}
				else
				{
					//flag as not yet set, to prompt set in device ReserveDevice
					this.mPreReadTagDataSet = true;
				}
			}
		}

		/// <summary>
		/// Sets the sequence of bytes that signals the end of tag data to the scanner
		/// </summary>
		/// <seealso cref="DataReadLength"/>
		/// <seealso cref="DataReadStart"/>
		public byte[] EndOfDataMarker
		{
			set
			{
				// A null marker is accepted and sent with size 0, the same length as the default
				// empty array.
				this.mEndOfDataMarker = value;

                // Move the configuration forward
                mConfigurationIndex++;

				// If the device is reserved, set it.  otherwise wait and set it upon reserving
				if (mIsReserved)
				{
					HCStatus tmpHCStatus;
					if (mEndOfDataMarker == null)
					{
						tmpHCStatus = NativeMethods.RF_SetEndOfDataMarker(mDeviceHandle, mEndOfDataMarker, 0);
					}
					else
					{
						tmpHCStatus = NativeMethods.RF_SetEndOfDataMarker(mDeviceHandle, mEndOfDataMarker, (uint)mEndOfDataMarker.Length);
					}

					if (tmpHCStatus == HCStatus.HC_Success)
					{
						this.mEndOfDataMarkerSet = false;
					}

					HandleReturnStatus(tmpHCStatus);
				}
				else
				{
					//flag as not yet set, to prompt set in device ReserveDevice
					this.mEndOfDataMarkerSet = true;
				}
			}
		}

		/// <summary>
		/// Sets the starting byte a scanner should be reading tag data from
		/// </summary>
		/// <seealso cref="DataReadLength"/>
		public int DataReadStart
        {
            set
            {
                
                // Move the configuration forward
                mConfigurationIndex++;

                if (value < 0)
                {
					throw new ArgumentException(Properties.Resources.mustBePostivie, "value");
				}

                mReadRangeStart = value;                  // Move the start while keeping the read-length

                mDataReadStartValue = value; // remember for tag info
				// If the device is reserved, set it.  otherwise wait and set it upon reserving
				if (mIsReserved)
				{
					// The native call takes start and length together, so the current length is
					// sent again; it is 0 until DataReadLength is set.
					HCStatus tmpHCStatus = NativeMethods.RF_SetDataReadRange(mDeviceHandle, mReadRangeStart, mReadRangeLength);

					if (tmpHCStatus == HCStatus.HC_Success)
					{
						this.mReadRangeSet = false;
					}

					HandleReturnStatus(tmpHCStatus);
				}
				else
				{
					//flag as not yet set, to prompt set in device ReserveDevice
					this.mReadRangeSet = true;
				}
			}
		}

		/// <summary>
		/// Sets the amount of bytes a scanner should read into the tag; use 0 for full memory
		/// </summary>
		/// <seealso cref="DataReadStart"/>
		public int DataReadLength
		{
            set
            {
                // Move the configuration forward
                mConfigurationIndex++;

                if (value < 0)
				{
					throw new ArgumentException(Properties.Resources.mustBePostivie, "value");
				}

                mReadRangeLength = value;


                // If the device is reserved, set it.  otherwise wait and set it upon reserving
                if (mIsReserved)
                {
                    HCStatus tmpHCStatus = NativeMethods.RF_SetDataReadRange(mDeviceHandle, mReadRangeStart, mReadRangeLength);

                    if (tmpHCStatus == HCStatus.HC_Success)
                    {
                        this.mReadRangeSet = false;
                    }

                    HandleReturnStatus(tmpHCStatus);
                }
                else
                {
                    //flag as not yet set, to prompt set in device ReserveDevice
                    this.mReadRangeSet = true;
                }
            }
        }

        /// <summary>
        /// Attempt to reserve the RFID reader device for usage by the requeting application
        /// </summary>
        public void ReserveDevice()
        {
            // 30000 ms, a 30-second reservation wait.
            ReserveDevice(30000);
        }

        /// <summary>
        /// Attempts to reserve the RFID reader device for usage by the requesting application
        /// </summary>
        /// <param name="acquisitionTimeoutMS">The time to wait, in milliseconds, before timing out of this request</param>
        public void ReserveDevice(int acquisitionTimeoutMS)
		{
			// Zero is accepted; only negative timeouts are rejected.
			if (acquisitionTimeoutMS < 0)
			{
				throw new ArgumentException(Properties.Resources.mustBePostivie, "acquisitionTimeoutMS");
			}

			//only reserve if not already reserved
			if (!mIsReserved)
			{
				HCStatus tmpHCStatus;

				// Capacity 2 is only a starting size; the builder still holds the whole friendly
				// name, which is sent as a wide string.
				StringBuilder sb = new StringBuilder(mFriendlyName, 2);

				tmpHCStatus = NativeMethods.RF_Reserve(sb, ref mDeviceHandle, acquisitionTimeoutMS);

				// Only success marks the device reserved; a failed RF_Reserve leaves mIsReserved
				// false, so the next call tries again.
				if (tmpHCStatus == HCStatus.HC_Success)
				{
					mIsReserved = true;
				}

				HandleReturnStatus(tmpHCStatus);
			}

			//set all our stored values in the device
			SetAllParameters();
		}

		/// <summary>
		/// Pushes every pending setting in a fixed order: pre-read mode, end-of-data marker, then
		/// read range. It runs on every ReserveDevice call, even when already reserved. Each flag
		/// is cleared only after a successful native call, so a failed setting stays pending and is
		/// tried again on the next reservation.
		/// </summary>
		private void SetAllParameters()
		{
			HCStatus tmpHCStatus;

			if (mPreReadTagDataSet)
			{
				tmpHCStatus = NativeMethods.RF_SetPreReadMode(mDeviceHandle, this.mPreReadTagData);

				if (tmpHCStatus == HCStatus.HC_Success)
				{
					this.mPreReadTagDataSet = false;
				}

				HandleReturnStatus(tmpHCStatus);
			}
			if (mEndOfDataMarkerSet)
			{
				if (mEndOfDataMarker == null)
				{
					tmpHCStatus = NativeMethods.RF_SetEndOfDataMarker(mDeviceHandle, mEndOfDataMarker, 0);
				}
				else
				{
					tmpHCStatus = NativeMethods.RF_SetEndOfDataMarker(mDeviceHandle, mEndOfDataMarker, (uint)mEndOfDataMarker.Length);
				}


				if (tmpHCStatus == HCStatus.HC_Success)
				{
					this.mEndOfDataMarkerSet = false;
				}

				HandleReturnStatus(tmpHCStatus);
			}
			if (mReadRangeSet)
			{
				tmpHCStatus = NativeMethods.RF_SetDataReadRange(mDeviceHandle, mReadRangeStart, mReadRangeLength);

				if (tmpHCStatus == HCStatus.HC_Success)
				{
					this.mReadRangeSet = false;
				}

				HandleReturnStatus(tmpHCStatus);
			}
		}

        /// <summary>
        /// Starts scan of tags. Device looks for tags until EndScan is called 
        /// </summary>
        public void StartScan()
        {
			// Reserving first applies any deferred settings before the scan starts.
			ReserveDevice();

            HCStatus tmpStatus = NativeMethods.RF_StartScan(mDeviceHandle);

            HandleReturnStatus(tmpStatus);

            // mScanning is set only on success, so a failed start never leaves the reader marked
            // as scanning.
            if (tmpStatus == HCStatus.HC_Success)
                mScanning = true;
		}

        /// <summary>
        /// Waits until a tag appears in proxy or until Timeout
        /// </summary>
        /// <param name="timeoutMS">Interval to wait in milliseconds</param>
		public void WaitForTag(int timeoutMS)
		{
			if (timeoutMS < 0)
			{
				throw new ArgumentException(Properties.Resources.mustBePostivie, "timeoutMS");
			}

            ReserveDevice();			

            HCStatus tmpStatus = NativeMethods.RF_WaitForTag(mDeviceHandle, timeoutMS);            

            // Scanning is marked over before the status is checked, so a failed wait does not make
            // the HandleReturnStatus override issue RF_StopScan.
            mScanning = false;

            HandleReturnStatus(tmpStatus);
		}

        /// <summary>
        /// Terminates scan if StartScan called
        /// </summary>
        public void StopScan()
        {
			ReserveDevice();

			HCStatus tmpStatus = NativeMethods.RF_StopScan(mDeviceHandle);

            // Cleared before the status check for the same reason, so a failing stop does not
            // trigger a second RF_StopScan from the override.
            mScanning = false;

			HandleReturnStatus(tmpStatus);
		}

		#endregion
        
		#region internal - Rfid tag and device read

        // Override internal error handler to see if we need to stop scan
        internal override void HandleReturnStatus(HCStatus status)
        {
            // Handle scan (otherwise exceptions leave our component
            // thinking it is still scanning, and commands out of order fail).
            if (mScanning)
            {
                // The stop status is ignored here; the status being handled is the one reported.
                if (status != HCStatus.HC_Success)
                {
                    NativeMethods.RF_StopScan(mDeviceHandle);
                    mScanning = false;
                }
            }

            // Handle error as usual
            base.HandleReturnStatus(status);
        }

        /// <summary>
        /// Gets last error on device
        /// </summary>
		protected override string LastError
		{
			get
			{
				string retVal = "";
				// Any exception inside is swallowed and the getter returns an empty string.
				try
				{
					HCStatus tmpStatus;
					int sizeBytes = 0;
					// The first call passes no buffer and must answer HC_TargetTooSmall with the
					// needed size; any other answer yields a fixed message instead.
					tmpStatus = NativeMethods.RF_GetLastError(mDeviceHandle, IntPtr.Zero, ref sizeBytes);

					if (tmpStatus != HCStatus.HC_TargetTooSmall)
					{
						return "Unable to get last error";
					}

					StringBuilder sb = new StringBuilder("", sizeBytes + 1);
					tmpStatus = NativeMethods.RF_GetLastError(mDeviceHandle, sb, ref sizeBytes);

					if (tmpStatus != HCStatus.HC_Success)
					{
						return "Unable to get last error";
					}

					retVal = sb.ToString();
				}
				catch
				{
				}

				return retVal;
			}
		}

        /// <summary>
        /// Writes data to tag
        /// </summary>
        /// <param name="tag">The tag to write to</param>
        /// <param name="data">The data to write</param>
        public void WriteTagData(RfidTag tag, byte[] data)
		{
			WriteTagData(tag, data, 0);
		}

		/// <summary>
		/// Writes data to a tag at provided position.
        /// Tag must be in writable region ans scanner must be within tag range
        /// for this call to be successful 
		/// The scanner must be scanning the tag (StartScan)
		/// </summary>
		/// <param name="tag">The tag to be written to</param>
		/// <param name="data">Data to write</param>
		/// <param name="startPosition">Start Position</param>
		public void WriteTagData(RfidTag tag, byte[] data, int startPosition)
		{
			if (startPosition < 0)
			{
				throw new ArgumentException(Properties.Resources.mustBePostivie, "startPosition");
			}

			if (data == null)
			{
				throw new ArgumentException(Properties.Resources.cannotBeNull, "data");
			}

			ReserveDevice();

			// Writes all of data, data.Length bytes, beginning at byte startPosition of the tag.
			HCStatus tmpStatus = NativeMethods.RF_WriteTagData(mDeviceHandle, tag.mTagHandle, data, data.Length, startPosition);


            //This write caused existing tag information to be incorrect, clear it
            tag.mDataRead = false;

			// mDataRead was cleared before this check, so a failed write also marks the tag's
			// cached data as not read.
			HandleReturnStatus(tmpStatus);
		}

		/// <summary>
		/// Returns null, not an empty collection, when the first lookup reports HC_NoMoreItems;
		/// each tag keeps the read range and configuration index stored when it was read.
		/// </summary>
		private RfidTags ReadTags()
		{
            // Allocate result
			RfidTags retVal = new RfidTags();
			HCStatus tmpHCStatus;
			IntPtr tagHandle = IntPtr.Zero;
			retVal.Clear();

            // Get first
			tmpHCStatus = NativeMethods.RF_FirstTag(mDeviceHandle, ref tagHandle);

			if (HCStatus.HC_NoMoreItems == tmpHCStatus)
			{
				return null;
			}

			HandleReturnStatus(tmpHCStatus);

            // read tag
			while (tmpHCStatus == HCStatus.HC_Success)
			{
				RfidTag tag = new RfidTag();
				tag.mReader = this;
				tag.mTagHandle = tagHandle;
				tag.mId = GetTagId(tagHandle);
				tag.mProtocol = GetTagProtocol(tagHandle);
                // Null when pre-read mode is off.
                tag.mTagData = GetTagData(tagHandle);
                tag.mStart = mReadRangeStart;
                tag.mLength = mReadRangeLength;
                tag.mConfigurationIndex = mConfigurationIndex;

                // store tag information
				retVal.Add(tag);

                // get next
				tmpHCStatus = NativeMethods.RF_NextTag(mDeviceHandle, ref tagHandle);
			}

			// HC_NoMoreItems is the normal end of the list; only other statuses reach
			// HandleReturnStatus.
			if (HCStatus.HC_NoMoreItems != tmpHCStatus)
			{
				HandleReturnStatus(tmpHCStatus);
			}

			return retVal;
		}

		private string GetTagId(IntPtr tagHandle)
		{
			HCStatus tmpHCStatus;
			uint size = 0;
			StringBuilder sb = new StringBuilder("", RFID_INITIAL_TAGID_SIZE);
			size = RFID_INITIAL_TAGID_SIZE;

			tmpHCStatus = NativeMethods.RF_GetTagId(mDeviceHandle, tagHandle, sb, ref size);
			if (tmpHCStatus == HCStatus.HC_TargetTooSmall)
			{
				// The retry uses the size the first call reported plus one: a reported 24 gives a
				// capacity of 25.
				sb = new StringBuilder("", (int)(size + 1));
				tmpHCStatus = NativeMethods.RF_GetTagId(mDeviceHandle, tagHandle, sb, ref size);
			}

			if (tmpHCStatus != HCStatus.HC_Success)
			{
				HandleReturnStatus(tmpHCStatus);
			}

			return sb.ToString();
		}

		internal byte[] GetTagData(IntPtr tagHandle)
		{
			HCStatus tmpHCStatus;
			uint size = 0;

            // only available id pre-read mode was on
			if (mPreReadTagData)
			{
				byte[] tagData = new byte[RFID_INITIAL_DATA_SIZE];
				size = RFID_INITIAL_DATA_SIZE;
				
				tmpHCStatus = NativeMethods.RF_GetTagData(mDeviceHandle, tagHandle, tagData, ref size);
				if (tmpHCStatus == HCStatus.HC_TargetTooSmall)
				{
					tagData = new byte[size + 1];
					tmpHCStatus = NativeMethods.RF_GetTagData(mDeviceHandle, tagHandle, tagData, ref size);
				}


				if (tmpHCStatus != HCStatus.HC_Success)
				{
					HandleReturnStatus(tmpHCStatus);
				}

				// Only the byte count written back is returned, not the whole buffer.
				Array.Resize(ref tagData, (int)size);
				return tagData;
			}

			return null;
		}

		private RfidProtocol GetTagProtocol(IntPtr tagHandle)
		{
			HCStatus tmpHCStatus;
			RfidProtocol protocol = RfidProtocol.None;

			tmpHCStatus = NativeMethods.RF_GetTagProtocol(mDeviceHandle, tagHandle, ref protocol);

			HandleReturnStatus(tmpHCStatus);

			return protocol;
		}
		#endregion

        /// <summary>
        /// Releases device if reserved
        /// </summary>
        public override void ReleaseDevice()
        {
            // If this device is currently scanning, stop.
            if (mScanning)
            {
                // Stop and release statuses are ignored so the stored settings are always reset
                // below.
                NativeMethods.RF_StopScan(mDeviceHandle);
                mScanning = false;
            }

            if (mIsReserved)
            {
                NativeMethods.RF_Release(mDeviceHandle);
                mIsReserved = false;
            }

            // Default values all device configs
            mPreReadTagData = true;
            mPreReadTagDataSet = false;
            mEndOfDataMarker = null;
            mEndOfDataMarkerSet = false;
            mReadRangeStart = 0;
            mReadRangeLength = 0;
            mReadRangeSet = false;
        }
    }
}
