using System;

namespace Intel.Healthcare
{
    /// <summary>
    /// A camera option, with its range and default value
    /// </summary>
    public class CameraOption
    {
        // Set by the camera that supports the option
        internal int mOption;
        internal String mDescription;
        internal int mMinValue;
        internal int mMaxValue;
        internal int mDefaultValue;

        /// <summary>
        /// Gets the option's name
        /// </summary>
        public String Description
        {
            get { return mDescription; }
        }

        /// <summary>
        /// Gets the least value of the option
        /// </summary>
        public int MinValue
        {
            get { return mMinValue; }
        }

        /// <summary>
        /// Gets the greatest value of the option
        /// </summary>
        public int MaxValue
        {
            get { return mMaxValue; }
        }

        /// <summary>
        /// Gets the option's default value
        /// </summary>
        public int DefaultValue
        {
            get { return mDefaultValue; }
        }
    }
}
