using System;

namespace Intel.Healthcare.Device
{
    /// <summary>
    /// This corresponds to the native type HCHandle
    /// </summary>
    internal struct HCHandle
    {
        private IntPtr mHandle;

        /// <summary>
        /// Stores the native handle as given; rawHandle hands back that same value.
        /// </summary>
        internal HCHandle(IntPtr val) { this.mHandle = val; }

        internal IntPtr rawHandle
        {
            get { return this.mHandle; }
        }
    }
}
