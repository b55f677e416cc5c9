using System;
using System.Collections;

namespace ExtCore
{
    /****************************************************************************************************************/
    /****************************************************************************************************************/
    /****************************************************************************************************************/
    /// <summary>
    /// Implements ExtCore ArrayList.
    /// </summary>
    /// <remarks>
    /// <para>
    /// Provides additional functionality to the ArrayList class in addition to
    /// being able to trace its contents to the console.
    /// </para>
    /// </remarks>
    /// <seealso cref="ArrayList"/>
    public class ExtCore_ArrayList : ArrayList
    {
        /// <summary>
        /// The context is passed on to tuples created by AddTuple and used when tracing.
        /// </summary>
        public ExtCore_Context context;

        /// <summary>
        /// Return Last Item in ExtCore_Array List.
        /// </summary>
        /// <returns></returns>
        public object? LastItem { get { return GetLastItem(); } }

        /************************************************************************************************************/
        /// <summary>
        /// Initializes a new instance of the ExtCore_ArrayList class.
        /// </summary>
        public ExtCore_ArrayList(ExtCore_Context context) : base()
        {
            this.context = context;
        } /* ExtCore_ArrayList * 1486003089 */

        /************************************************************************************************************/
        /// <summary>
        /// Initializes a new instance of the ExtCore_ArrayList class.
        /// </summary>
        /// <param name="intCapacity">
        /// An integer representing the initial capacity of the internal array.
        /// </param>
        public ExtCore_ArrayList(ExtCore_Context context, int intCapacity) : base(intCapacity) 
        {
            this.context = context;
        } /* ExtCore_ArrayList * 1881095079 */

        /************************************************************************************************************/
        /// <summary>
        /// Add another ArrayList to the end of this ArrayList.
        /// </summary>
        public void AddArrayList(ExtCore_ArrayList arraylist)
        {
            // Items are appended one by one in their original order; adding a list to itself would
            // keep growing the count the loop checks against.
            for (int intCount = 0; intCount < arraylist.Count; intCount++)
            {
                Add(arraylist[intCount]);
            }
        } /* AddArrayList 1888933471 */

        /************************************************************************************************************/
        /// <summary>
        /// Add a value to the ArrayList if an exact match is not already in the ArrayList
        /// </summary>
        /// <param name="objValue"></param>
        public int AddIfNeeded(object objValue)
        {
            // IndexOf compares with Equals, so a value equal to one already present is not added
            // again and that earlier index is returned.
            int intIndex = IndexOf(objValue);

            if (intIndex == -1)
            {
                Add(objValue);
                // The new item is always last, so its index is Count minus one.
                intIndex = this.Count - 1;
            }

            return intIndex;
        } /* AddIfNeeded * 615493361 */

        /************************************************************************************************************/
        /// <summary>
        /// Add tuple to ArrayList
        /// </summary>
        /// <param name="objParm1"></param>
        /// <param name="objParm2"></param>
        public ExtCore_Tuple AddTuple(object objParm1, object objParm2)
        {
            ExtCore_Tuple tuple = new ExtCore_Tuple(context, objParm1, objParm2);

            this.Add(tuple);
            return tuple;
        } /* AddTuple * 1472713877 */

        public ExtCore_Tuple AddTuple(object objParm1, object objParm2, object objParm3)
        {
            ExtCore_Tuple tuple = new ExtCore_Tuple(context, objParm1, objParm2, objParm3);

            this.Add(tuple);
            return tuple;
        } /* AddTuple * 1472713904 */

        public ExtCore_Tuple AddTuple(object objParm1, object objParm2, object objParm3, object objParm4)
        {
            ExtCore_Tuple tuple = new ExtCore_Tuple(context, objParm1, objParm2, objParm3, objParm4);

            this.Add(tuple);
            return tuple;
        } /* AddTuple * 1472713938 */

        public ExtCore_Tuple AddTuple(object objParm1, object objParm2, object objParm3, object objParm4, object objParm5)
        {
            ExtCore_Tuple tuple = new ExtCore_Tuple(context, objParm1, objParm2, objParm3, objParm4, objParm5);

            this.Add(tuple);
            return tuple;
        } /* AddTuple * 942153428 */

        public ExtCore_Tuple AddTuple(object objParm1, object objParm2, object objParm3, object objParm4, object objParm5, object objParm6)
        {
            ExtCore_Tuple tuple = new ExtCore_Tuple(context, objParm1, objParm2, objParm3, objParm4, objParm5, objParm6);

            this.Add(tuple);
            return tuple;
        } /* AddTuple * 942153441 */

        /************************************************************************************************************/
        /// <summary>
        /// Create a new object at a specified index.
        /// </summary>
        /// <param name="intIndex"></param>
        public void Create(int intIndex, object objWork)
        {
            // Indexes inside the list may only fill a null slot; an occupied slot throws rather
            // than being overwritten.
            if (intIndex < this.Count)
            {
                if (this[intIndex] != null)
                {
                    throw new ExtCore_Exception("ArrayList item already exists");
                }

                this[intIndex] = objWork;
            }
            else
            {
                // Index equal to Count appends directly with no padding needed.
                if (intIndex == this.Count)
                {
                    this.Add(objWork);
                    return;
                }

                // Gaps are filled with nulls so the object lands exactly at the index, e.g. Count
                // 2 and index 5 adds nulls at 2, 3 and 4 and the object at 5.
                while (intIndex > this.Count)
                {
                    this.Add(null);
                }

                this.Add(objWork);
            }
		} /* Create 1689862948 */

		/************************************************************************************************************/
		/// <summary>
		/// Find Tuple by its int field
		/// </summary>
        /// <param name="intId"></param>
        public ExtCore_Tuple FindTuple(int intId)
        {
	        for (int intPointer = 0; intPointer < this.Count; intPointer++)
	        {
                // Every item is cast to ExtCore_Tuple, so any other item type in the list makes
                // this throw; the first match by Int1 wins.
                ExtCore_Tuple tuple = (ExtCore_Tuple)this[intPointer];

		        if (tuple.Int1 == intId)
		        {
			        return tuple;
		        }
	        }

			// Null means no tuple has that id, including when the list is empty.
			return null;
        } /* FindTuple * 1236602224 */

        /************************************************************************************************************/
        /// <summary>
        /// Find Tuple by object 1 int field
        /// </summary>
        /// <param name="intId"></param>
        public ExtCore_Tuple FindTuple_Object1_ByIntID(int intId)
        {
            ExtCore_Tuple tuple = new ExtCore_Tuple(context);

            for (int intPointer = 0; intPointer < this.Count; intPointer++)
            {
                // Items that are not tuples are skipped here, unlike FindTuple.
                if (this[intPointer] is ExtCore_Tuple)
                {
                    tuple = (ExtCore_Tuple)this[intPointer];

                    // Object1 is unboxed as int, so a tuple whose Object1 is not a boxed int
                    // throws instead of being skipped.
                    if ( (int)tuple.Object1 == intId )
                    {
                        return tuple;
                    } // if
                } // if
            } // for the count of items

            // Null is returned when no match is found, not the empty tuple created above.
            return null;
        } /* FindTuple_Object1_ByIntID */

        /************************************************************************************************************/
        /// <summary>
        /// Find Tuple by object 1 string field
        /// </summary>
        /// <param name="strCompare"></param>
        public ExtCore_Tuple FindTuple_Object1_ByString(string strCompare)
        {
            ExtCore_Tuple tuple = null;

            for (int intPointer = 0; intPointer < this.Count; intPointer++)
            {
                if (this[intPointer] is ExtCore_Tuple)
                {
                    tuple = (ExtCore_Tuple)this[intPointer];

                    // Only tuples whose Object1 is a string are compared, so non-string first
                    // values are skipped rather than failing.
                    if (tuple.Object1 is string)
                    {
                        // String equality here is ordinal and case sensitive.
                        if ((string)tuple.Object1 == strCompare)
                        {
                            return tuple;
                        } // if
                    } // if
                } // if
            } // for the count of items

            return null;
        } /* FindTuple_Object1_ByString */

        /************************************************************************************************************/
        /// <summary>
        /// Get an ArrayList.
        /// </summary>
        /// <param name="obj1"></param>
        /// <returns></returns>
        public static ExtCore_ArrayList GetArrayList(ExtCore_Context context, object obj1)
		{
			// The collection initializer calls Add for each value in order, so nulls are stored as
			// items too.
			return new ExtCore_ArrayList(context) { obj1 };
		} /* GetArrayList * 644018220 */

		public static ExtCore_ArrayList GetArrayList(ExtCore_Context context, object obj1, object obj2)
		{
			return new ExtCore_ArrayList(context) { obj1, obj2 };
		} /* GetArrayList * 644018247 */

		public static ExtCore_ArrayList GetArrayList(ExtCore_Context context, object obj1, object obj2, object obj3)
		{
			return new ExtCore_ArrayList(context) { obj1, obj2, obj3 };
		} /* GetArrayList * 644018281 */

		public static ExtCore_ArrayList GetArrayList(ExtCore_Context context, object obj1, object obj2, object obj3, object obj4)
		{
			return new ExtCore_ArrayList(context) { obj1, obj2, obj3, obj4 };
		} /* GetArrayList * 644018322 */

		public static ExtCore_ArrayList GetArrayList(ExtCore_Context context, object obj1, object obj2, object obj3, object obj4, object obj5)
		{
			return new ExtCore_ArrayList(context) { obj1, obj2, obj3, obj4, obj5 };
		} /* GetArrayList * 1275859055 */

		public static ExtCore_ArrayList GetArrayList(ExtCore_Context context, object obj1, object obj2, object obj3, object obj4, object obj5, object obj6)
		{
			return new ExtCore_ArrayList(context) { obj1, obj2, obj3, obj4, obj5, obj6 };
		} /* GetArrayList * 1275859076 */

		public static ExtCore_ArrayList GetArrayList(ExtCore_Context context, object obj1, object obj2, object obj3, object obj4, object obj5, object obj6, object obj7)
		{
			return new ExtCore_ArrayList(context) { obj1, obj2, obj3, obj4, obj5, obj6, obj7 };
		} /* GetArrayList * 1275859100 */


		/************************************************************************************************************/
		/// <summary>
		/// Get last item in the ArrayList.
		/// </summary>
		public object? GetLastItem()
        {
            // An empty list makes this index -1, so it throws instead of returning null.
            return this[this.Count - 1];
        } /* GetLastItem * 557606342 */

        /************************************************************************************************************/
        /// <summary>
        /// Pop the next item from the ArrayList.
        /// </summary>
        public object Pop()
        {
            // Popping an empty list throws rather than returning null.
            if (this.Count == 0)
            {
                throw new ExtCore_Exception();
            }

            // Items are taken from the end, so Push and Pop behave as a stack.
            int intIndex = this.Count - 1;
            object obj = this[intIndex];
            this.RemoveAt(intIndex);
            return obj;
        } /* Pop * 1905175509 */

        public void Push(string strName)
        {
            this.Add(strName);

        }
        /************************************************************************************************************/
        /// <summary>
        /// Trace the array list to the Console.
        /// </summary>
        public void TraceToConsole()
        {
            ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc("TraceToConsole") + " - Dump of arraylist");

            for (int intCount = 0; intCount < this.Count; intCount++)
            {
                object? obj = this[intCount];

                // Null entries, such as padding added by Create, are printed as NULL rather than
                // failing on ToString.
                if (obj == null)
                {
                    ExtCore_Console.WriteLine(context, intCount.ToString() + ", NULL");
                }
                else
                {
                    ExtCore_Console.WriteLine(context, intCount.ToString() + ", " + obj.ToString());
                }
            }
        } /* TraceToConsole 1193748187 */
    } /* ExtCore_ArrayList 131929114 */
} /* ExtCore 1019763107 */
