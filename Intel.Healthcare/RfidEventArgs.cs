using System;
using Intel.Healthcare.Device;

namespace Intel.Healthcare
{
    /// <summary>
    /// The event data of an Rfid button press: the reader that has scanned
    /// </summary>
    public class RfidEventArgs : EventArgs
    {
        private RfidReader mRfidReader;

        internal RfidEventArgs(RfidReader rfidReader)
        {
            this.mRfidReader = rfidReader;
        }

        /// <summary>
        /// Gets the reserved reader that has scanned
        /// </summary>
        public RfidReader RfidReader
        {
            get { return mRfidReader; }
        }
    }
}
