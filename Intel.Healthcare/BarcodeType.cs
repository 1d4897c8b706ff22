namespace Intel.Healthcare
{
    /// <summary>
    /// The barcode symbologies a reader may support; the numbers are those of the native library
    /// </summary>
    public enum BarcodeType
    {
        Code39 = 1,
        Code128,
        EAN13,
        UPCA,
        Interleaved2of5,
        Codabar,
        PDF417,
        QRCode,
        DataMatrix
    }
}
