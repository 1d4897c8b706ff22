namespace Intel.Healthcare
{
    /// <summary>
    /// A collection of barcode types
    /// </summary>
    public class BarcodeTypes : GenericCollection<BarcodeType>
    {
        //new, overloaded Add method
        public int Add(BarcodeType value)
        {
            return InnerList.Add(value);
        }
    }
}
