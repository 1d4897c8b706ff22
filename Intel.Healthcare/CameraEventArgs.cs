using System;
using Intel.Healthcare.Device;

namespace Intel.Healthcare
{
    /// <summary>
    /// The event data of an camera button press: the camera that has captured
    /// </summary>
    public class CameraEventArgs : EventArgs
    {
        private Camera mCamera;

        internal CameraEventArgs(Camera camera)
        {
            this.mCamera = camera;
        }

        /// <summary>
        /// Gets the reserved camera that has captured
        /// </summary>
        public Camera Camera
        {
            get { return mCamera; }
        }
    }
}
