namespace Intel.Healthcare
{
    /// <summary>
    /// The Rfid protocols a reader may support; the numbers are those of the native library
    /// </summary>
    public enum RfidProtocol
    {
        None = 0,
        ISO15693,
        ISO14443A,
        ISO14443B,
        TagIt,
        ICode,
        EPCGen2
    }
}
