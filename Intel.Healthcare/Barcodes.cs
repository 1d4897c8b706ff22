namespace Intel.Healthcare
{
    /// <summary>
    /// A collection of barcodes
    /// </summary>
    public class Barcodes : GenericCollection<Barcode>
    {
        //new, overloaded Add method
        public int Add(Barcode value)
        {
            return InnerList.Add(value);
        }
    }
}
