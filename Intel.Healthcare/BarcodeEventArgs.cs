using System;
using Intel.Healthcare.Device;

namespace Intel.Healthcare
{
    /// <summary>
    /// The event data of an barcode button press: the reader that has scanned
    /// </summary>
    public class BarcodeEventArgs : EventArgs
    {
        private BarcodeReader mBarcodeReader;

        internal BarcodeEventArgs(BarcodeReader barcodeReader)
        {
            this.mBarcodeReader = barcodeReader;
        }

        /// <summary>
        /// Gets the reserved reader that has scanned
        /// </summary>
        public BarcodeReader BarcodeReader
        {
            get { return mBarcodeReader; }
        }
    }
}
