using System;
using Intel.Healthcare.Device;

namespace Intel.Healthcare
{
    /// <summary>
    /// An Rfid tag read by an Rfid reader
    /// </summary>
    public class RfidTag
    {
        #region internal - Implementation

        // Set by the reader that read the tag
        internal RfidReader mReader;
        internal IntPtr mTagHandle;
        internal String mId;
        internal RfidProtocol mProtocol;
        internal byte[] mTagData;
        internal int mStart;
        internal int mLength;
        internal int mConfigurationIndex;
        // Cleared when a write makes the stored data out of date
        internal bool mDataRead = true;

        #endregion internal - Implementation

        /// <summary>
        /// Gets the tag's id
        /// </summary>
        public String Id
        {
            get { return mId; }
        }

        /// <summary>
        /// Gets the tag's data; after a write the tag is read again through its reader
        /// </summary>
        public byte[] Data
        {
            get
            {
                if (!mDataRead)
                {
                    mTagData = mReader.GetTagData(mTagHandle);
                    mDataRead = true;
                }
                return mTagData;
            }
        }
    }
}
