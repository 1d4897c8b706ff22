using System;

namespace Intel.Healthcare
{
    /// <summary>
    /// A collection of camera options
    /// </summary>
    public class CameraOptions : GenericCollection<CameraOption>
    {
        //new, overloaded Add method
        public int Add(CameraOption value)
        {
            return InnerList.Add(value);
        }

        /// <summary>
        /// Gets the option with the given description, or null when no option has it
        /// </summary>
        public CameraOption this[String description]
        {
            get
            {
                foreach (CameraOption option in InnerList)
                {
                    if (option.Description == description)
                    {
                        return option;
                    }
                }
                return null;
            }
        }
    }
}
