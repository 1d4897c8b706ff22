namespace Intel.Healthcare.Device
{
    /// <summary>
    /// This corresponds to the native status codes that every device call returns
    /// </summary>
    internal enum HCStatus
    {
        HC_Success = 0,
        HC_DeviceNotFound,
        HC_DeviceUnresponsive,
        HC_InterprocessCommunicationFailed,
        HC_InvalidDeviceState,
        HC_InvalidParameter,
        HC_OperationInterrupted,
        HC_OperationTimedOut,
        HC_OperationUnsupported,
        HC_RemoteCommunication,
        HC_ReservationTimedOut,
        HC_TargetTooSmall,
        HC_VersionIncompatibility,
        HC_NoMoreItems
    }
}
