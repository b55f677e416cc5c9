namespace ExtCore
{
    /// <summary>
    /// A typed list of strings indexed by id, the string counterpart of ExtCore_ArrayList.
    /// </summary>
    public class ExtCore_GenericList_String : ExtCore_List<string>
    {
        public ExtCore_GenericList_String(ExtCore_Context context) : base(context)
        {
        }
        /// <summary>
        /// Stores the string at the given index, as ExtCore_ArrayList.Create does: gaps up to the
        /// index are filled with nulls, and an occupied slot is not overwritten but throws.
        /// </summary>
        public void Create(int intIndex, string strValue)
        {
            if (intIndex < this.Count)
            {
                if (this[intIndex] != null)
                {
                    throw new ExtCore_Exception("List item already exists");
                }
                this[intIndex] = strValue;
                return;
            }
            while (intIndex > this.Count)
            {
                this.Add(null);
            }
            this.Add(strValue);
        }
    }
}
