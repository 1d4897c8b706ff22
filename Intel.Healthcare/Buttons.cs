using System;
using System.Runtime.InteropServices;
using Intel.Healthcare.Device;
using Intel.Healthcare.Exception;

namespace Intel.Healthcare
{
    /// <summary>
    /// The device's hardware buttons: events raised by a press, and key press actions that type a
    /// text into a window
    /// </summary>
    public class Buttons
    {
        /// <summary>
        /// The hardware buttons; Default is the camera button
        /// </summary>
        public enum HCButtonType
        {
            Default = 0,
            BarcodeButtonType,
            Rfid
        }

        #region internal - Implementation

        // The native library calls back with a reserved device, or with none for a click
        private delegate void ButtonCallback(IntPtr deviceHandle);

        // PInvoke support
        //
        private class NativeMethods
        {
            [DllImport("IntelHealthcareSDK.dll")]
            public static extern HCStatus BT_RegisterCallback(HCButtonType button, [MarshalAs(UnmanagedType.Bool)] bool withData, ButtonCallback callback);

            [DllImport("IntelHealthcareSDK.dll")]
            public static extern HCStatus BT_UnregisterCallback(HCButtonType button, [MarshalAs(UnmanagedType.Bool)] bool withData);

            [DllImport("IntelHealthcareSDK.dll")]
            public static extern HCStatus BT_RegisterKeyPressAction(IntPtr windowHandle, HCButtonType button, [MarshalAs(UnmanagedType.LPWStr)] String text);

            [DllImport("IntelHealthcareSDK.dll")]
            public static extern HCStatus BT_UnregisterKeyPressAction(HCButtonType button);
        }

        private IntPtr mWindowHandle;

        // The delegates handed to native code, kept referenced while registered: [button, with data]
        private ButtonCallback[,] mCallbacks = new ButtonCallback[3, 2];

        private EventHandler<BarcodeEventArgs> mBarcodesScanned;
        private EventHandler<EventArgs> mBarcodeButtonClick;
        private EventHandler<CameraEventArgs> mFramesCaptured;
        private EventHandler<EventArgs> mCameraButtonClick;
        private EventHandler<RfidEventArgs> mRfidTagsScanned;
        private EventHandler<EventArgs> mRfidButtonClick;

        // Registers the button's callback when its first handler is added
        private void Register(HCButtonType button, bool withData, Delegate handlers)
        {
            if (handlers == null)
            {
                ButtonCallback callback = delegate(IntPtr deviceHandle) { Pressed(button, withData, deviceHandle); };
                if (NativeMethods.BT_RegisterCallback(button, withData, callback) != HCStatus.HC_Success)
                {
                    throw new HealthcareException(Properties.Resources.unableRegBtnCallback);
                }
                mCallbacks[(int)button, withData ? 1 : 0] = callback;
            }
        }

        // Unregisters the button's callback when its last handler is removed
        private void Unregister(HCButtonType button, bool withData, Delegate handlers)
        {
            if (handlers == null && mCallbacks[(int)button, withData ? 1 : 0] != null)
            {
                if (NativeMethods.BT_UnregisterCallback(button, withData) != HCStatus.HC_Success)
                {
                    throw new HealthcareException(Properties.Resources.unableUnRegBtnCallback);
                }
                mCallbacks[(int)button, withData ? 1 : 0] = null;
            }
        }

        // Called on the native library's thread
        private void Pressed(HCButtonType button, bool withData, IntPtr deviceHandle)
        {
            switch (button)
            {
                case HCButtonType.BarcodeButtonType:
                    if (withData && mBarcodesScanned != null) mBarcodesScanned(this, new BarcodeEventArgs(new BarcodeReader(deviceHandle)));
                    if (!withData && mBarcodeButtonClick != null) mBarcodeButtonClick(this, EventArgs.Empty);
                    break;
                case HCButtonType.Rfid:
                    if (withData && mRfidTagsScanned != null) mRfidTagsScanned(this, new RfidEventArgs(new RfidReader(deviceHandle)));
                    if (!withData && mRfidButtonClick != null) mRfidButtonClick(this, EventArgs.Empty);
                    break;
                default:
                    if (withData && mFramesCaptured != null) mFramesCaptured(this, new CameraEventArgs(new Camera(deviceHandle)));
                    if (!withData && mCameraButtonClick != null) mCameraButtonClick(this, EventArgs.Empty);
                    break;
            }
        }

        #endregion internal - Implementation

        /// <summary>
        /// Binds the buttons to a window, which receives the key press actions
        /// </summary>
        /// <param name="windowHandle">The handle of the window</param>
        public Buttons(IntPtr windowHandle)
        {
            this.mWindowHandle = windowHandle;
        }

        /// <summary>
        /// Raised when the barcode button is pressed, with a reserved reader that has scanned
        /// </summary>
        public event EventHandler<BarcodeEventArgs> BarcodesScanned
        {
            add { Register(HCButtonType.BarcodeButtonType, true, mBarcodesScanned); mBarcodesScanned += value; }
            remove { mBarcodesScanned -= value; Unregister(HCButtonType.BarcodeButtonType, true, mBarcodesScanned); }
        }

        /// <summary>
        /// Raised when the barcode button is pressed
        /// </summary>
        public event EventHandler<EventArgs> BarcodeButtonClick
        {
            add { Register(HCButtonType.BarcodeButtonType, false, mBarcodeButtonClick); mBarcodeButtonClick += value; }
            remove { mBarcodeButtonClick -= value; Unregister(HCButtonType.BarcodeButtonType, false, mBarcodeButtonClick); }
        }

        /// <summary>
        /// Raised when the camera button is pressed, with a reserved camera that has captured a frame
        /// </summary>
        public event EventHandler<CameraEventArgs> FramesCaptured
        {
            add { Register(HCButtonType.Default, true, mFramesCaptured); mFramesCaptured += value; }
            remove { mFramesCaptured -= value; Unregister(HCButtonType.Default, true, mFramesCaptured); }
        }

        /// <summary>
        /// Raised when the camera button is pressed
        /// </summary>
        public event EventHandler<EventArgs> CameraButtonClick
        {
            add { Register(HCButtonType.Default, false, mCameraButtonClick); mCameraButtonClick += value; }
            remove { mCameraButtonClick -= value; Unregister(HCButtonType.Default, false, mCameraButtonClick); }
        }

        /// <summary>
        /// Raised when the Rfid button is pressed, with a reserved reader that has scanned
        /// </summary>
        public event EventHandler<RfidEventArgs> RfidTagsScanned
        {
            add { Register(HCButtonType.Rfid, true, mRfidTagsScanned); mRfidTagsScanned += value; }
            remove { mRfidTagsScanned -= value; Unregister(HCButtonType.Rfid, true, mRfidTagsScanned); }
        }

        /// <summary>
        /// Raised when the Rfid button is pressed
        /// </summary>
        public event EventHandler<EventArgs> RfidButtonClick
        {
            add { Register(HCButtonType.Rfid, false, mRfidButtonClick); mRfidButtonClick += value; }
            remove { mRfidButtonClick -= value; Unregister(HCButtonType.Rfid, false, mRfidButtonClick); }
        }

        /// <summary>
        /// Makes a press of the button type the text into the window, as a keyboard would
        /// </summary>
        /// <param name="button">The button</param>
        /// <param name="text">The text to type</param>
        public void RegisterKeyPressAction(HCButtonType button, String text)
        {
            if (NativeMethods.BT_RegisterKeyPressAction(mWindowHandle, button, text) != HCStatus.HC_Success)
            {
                throw new HealthcareException(Properties.Resources.unableRegKeyPress);
            }
        }

        /// <summary>
        /// Takes back the button's key press action
        /// </summary>
        /// <param name="button">The button</param>
        public void UnRegisterKeyPressAction(HCButtonType button)
        {
            if (NativeMethods.BT_UnregisterKeyPressAction(button) != HCStatus.HC_Success)
            {
                throw new HealthcareException(Properties.Resources.unableUnRegBtnCallback);
            }
        }
    }
}
