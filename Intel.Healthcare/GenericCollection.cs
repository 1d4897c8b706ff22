using System.Collections;

namespace Intel.Healthcare
{
    /// <summary>
    /// The base of the SDK's typed collections
    /// </summary>
    public abstract class GenericCollection<T> : CollectionBase
    {
        /// <summary>
        /// Gets the item at the given index
        /// </summary>
        public T this[int index]
        {
            get { return (T)InnerList[index]; }
        }
    }
}
