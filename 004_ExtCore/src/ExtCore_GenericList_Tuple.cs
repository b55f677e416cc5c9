namespace ExtCore
{
    /// <summary>
    /// A typed list of ExtCore_Tuple items, the tuple counterpart of ExtCore_ArrayList.
    /// </summary>
    public class ExtCore_GenericList_Tuple : ExtCore_List<ExtCore_Tuple>
    {
        public ExtCore_GenericList_Tuple(ExtCore_Context context) : base(context)
        {
        }
        public ExtCore_Tuple AddTuple(object objParm1, object objParm2)
        {
            ExtCore_Tuple tuple = new ExtCore_Tuple(context, objParm1, objParm2);
            this.Add(tuple);
            return tuple;
        }
        public ExtCore_Tuple AddTuple(object objParm1, object objParm2, object objParm3)
        {
            ExtCore_Tuple tuple = new ExtCore_Tuple(context, objParm1, objParm2, objParm3);
            this.Add(tuple);
            return tuple;
        }
        public ExtCore_Tuple AddTuple(object objParm1, object objParm2, object objParm3, object objParm4)
        {
            ExtCore_Tuple tuple = new ExtCore_Tuple(context, objParm1, objParm2, objParm3, objParm4);
            this.Add(tuple);
            return tuple;
        }
        /// <summary>
        /// The first tuple whose Object1 is the boxed int intId, or null.
        /// </summary>
        public ExtCore_Tuple FindTuple_Object1_ByIntID(int intId)
        {
            foreach (ExtCore_Tuple tuple in this)
            {
                if (tuple != null && tuple.Object1 is int && (int)tuple.Object1 == intId)
                {
                    return tuple;
                }
            }
            return null;
        }
    }
}
