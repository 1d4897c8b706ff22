/*
 * Holds the state every device shares, namely the native handle, whether it is reserved, a
 * friendly name and a type label, and turns native status codes into exceptions. Subclasses call
 * HandleReturnStatus after each native call; it returns on success and otherwise throws, appending
 * the subclass's LastError text. Dispose calls the subclass's ReleaseDevice.
 */
using System;
using Intel.Healthcare.Exception;

namespace Intel.Healthcare.Device
{
    /// <summary>
    /// The base of every device: its native handle, its reservation and the handling of native
    /// status codes
    /// </summary>
    public abstract class Device : IDisposable
    {
        #region internal - Implementation

        /// <summary>
        /// Zero until reserved; Camera passes it by ref to its native reserve call.
        /// </summary>
        internal IntPtr mDeviceHandle = IntPtr.Zero;
        internal bool mIsReserved = false;
        internal String mFriendlyName = "";
        /// <summary>
        /// Label placed in every exception message, such as "Camera".
        /// </summary>
        internal String mDeviceType;

        // Constructors
        //
        internal Device(String deviceType, String friendlyName)
        {
            this.mDeviceType = deviceType;
            this.mFriendlyName = friendlyName;
        }

        // internal constructor - device already reserved
        internal Device(String deviceType, IntPtr reservedDevice)
        {
            this.mDeviceType = deviceType;
            this.mDeviceHandle = reservedDevice;
            // Marks the device reserved, so reservation code that checks mIsReserved skips the
            // native reserve call.
            this.mIsReserved = true;
        }

        internal HCHandle deviceHandle
        {
            // A new HCHandle wraps the current handle on each read.
            get { return new HCHandle(mDeviceHandle); }
        }

        /// <summary>
        /// Returns on HC_Success; otherwise throws the exception that fits the status, with the
        /// device's last error.
        /// </summary>
        internal virtual void HandleReturnStatus(HCStatus status)
        {
            if (status == HCStatus.HC_Success)
            {
                return;
            }

            // The first switch picks the message text from resources; a status not listed falls to
            // the generic healthcare message.
            String message;
            switch (status)
            {
                case HCStatus.HC_DeviceNotFound: message = Properties.Resources.deviceNotFoundExceptionMessage; break;
                case HCStatus.HC_DeviceUnresponsive: message = Properties.Resources.deviceUnresponsiveExceptionMessage; break;
                case HCStatus.HC_InterprocessCommunicationFailed: message = Properties.Resources.interprocessCommunicationFailedMessage; break;
                case HCStatus.HC_InvalidDeviceState: message = Properties.Resources.invalidDeviceStateExceptionMessage; break;
                case HCStatus.HC_InvalidParameter: message = Properties.Resources.invalidParameterExceptionMessage; break;
                case HCStatus.HC_OperationInterrupted: message = Properties.Resources.operationInterruptedExceptionMessage; break;
                case HCStatus.HC_OperationTimedOut: message = Properties.Resources.operationTimedOutExceptionMessage; break;
                case HCStatus.HC_OperationUnsupported: message = Properties.Resources.operationUnsupportedExceptionMessage; break;
                case HCStatus.HC_RemoteCommunication: message = Properties.Resources.remoteCommunicationExceptionMessage; break;
                case HCStatus.HC_ReservationTimedOut: message = Properties.Resources.reservationTimedOutExceptionMessage; break;
                case HCStatus.HC_TargetTooSmall: message = Properties.Resources.targetTooSmallExceptionMessage; break;
                case HCStatus.HC_VersionIncompatibility: message = Properties.Resources.versionIncompatiblityExceptionMessage; break;
                case HCStatus.HC_NoMoreItems: message = Properties.Resources.noMoreItemsOnWriteTag; break;
                default: message = Properties.Resources.healthcareExceptionMessage; break;
            }
            // For a Camera, a not-found status gives the not-found text followed by "(Camera: ",
            // the device's last error text and a closing parenthesis.
            message = String.Format("{0} ({1}: {2})", message, mDeviceType, LastError);

            // The second switch picks the exception type: unresponsive and interprocess failures
            // share one type, and statuses with no case, such as HC_TargetTooSmall or
            // HC_ReservationTimedOut, throw HealthcareException.
            switch (status)
            {
                case HCStatus.HC_DeviceNotFound:
                    throw new DeviceNotFoundException(message);
                case HCStatus.HC_DeviceUnresponsive:
                case HCStatus.HC_InterprocessCommunicationFailed:
                    throw new InterprocessCommunicationException(message);
                case HCStatus.HC_RemoteCommunication:
                    throw new RemoteCommunicationException(message);
                case HCStatus.HC_VersionIncompatibility:
                    throw new VersionIncompatiblityException(message);
                default:
                    throw new HealthcareException(message);
            }
        }

        #endregion internal - Implementation

        /// <summary>
        /// Gets last error on device
        /// </summary>
        protected abstract String LastError { get; }

        /// <summary>
        /// Releases device if reserved
        /// </summary>
        public abstract void ReleaseDevice();

        /// <summary>
        /// Releases the device
        /// </summary>
        public void Dispose()
        {
            // Disposing and calling ReleaseDevice do the same thing, so a using block releases the
            // reservation.
            ReleaseDevice();
        }
    }
}
