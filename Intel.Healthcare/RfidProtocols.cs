namespace Intel.Healthcare
{
    /// <summary>
    /// A collection of Rfid protocols
    /// </summary>
    public class RfidProtocols : GenericCollection<RfidProtocol>
    {
        //new, overloaded Add method
        public int Add(RfidProtocol value)
        {
            // Typed Add and Insert put RfidProtocol values straight into InnerList.
            return InnerList.Add(value);
        }
        //new, overloaded insert method
        public void Insert(int index, RfidProtocol value)
        {
            InnerList.Insert(index, value);
        }
    }
}
