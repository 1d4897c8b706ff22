namespace Intel.Healthcare
{
    /// <summary>
    /// A collection of frames
    /// </summary>
    public class Frames : GenericCollection<Frame>
    {
        //new, overloaded Add method
        public int Add(Frame value)
        {
            return InnerList.Add(value);
        }
    }
}
