using System;

namespace Intel.Healthcare
{
    /// <summary>
    /// A barcode read by a barcode reader
    /// </summary>
    public class Barcode
    {
        // Set by the reader that read the barcode
        internal BarcodeType mType;
        internal String mValue;
        internal String mAIMSI;

        /// <summary>
        /// Gets the barcode's symbology
        /// </summary>
        public BarcodeType Type
        {
            get { return mType; }
        }

        /// <summary>
        /// Gets the barcode's value
        /// </summary>
        public String Value
        {
            get { return mValue; }
        }

        /// <summary>
        /// Gets the barcode's AIM symbology identifier
        /// </summary>
        public String AIMSI
        {
            get { return mAIMSI; }
        }
    }
}
