namespace Intel.Healthcare
{
    /// <summary>
    /// A collection of Rfid tags
    /// </summary>
    public class RfidTags : GenericCollection<RfidTag>
    {
        //new, overloaded Add method
        public int Add(RfidTag value)
        {
            return InnerList.Add(value);
        }
    }
}
