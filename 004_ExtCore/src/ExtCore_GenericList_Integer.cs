namespace ExtCore
{
    /// <summary>
    /// A typed list of integers, the int counterpart of ExtCore_ArrayList.
    /// </summary>
    public class ExtCore_GenericList_Integer : ExtCore_List<int>
    {
        public ExtCore_GenericList_Integer(ExtCore_Context context) : base(context)
        {
        }
        /// <summary>
        /// Adds the value unless it is already in the list. Returns its index either way.
        /// </summary>
        public int AddIfNeeded(int intValue)
        {
            int intIndex = IndexOf(intValue);
            if (intIndex == -1)
            {
                Add(intValue);
                intIndex = this.Count - 1;
            }
            return intIndex;
        }
    }
}
