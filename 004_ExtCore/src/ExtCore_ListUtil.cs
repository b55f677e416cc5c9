/*
 * Static helpers for string lists: one appends a value only when it is absent and returns its
 * position, the other writes a value at a fixed index, growing the list with null gaps as needed.
 */
using System;
using System.Collections.Generic;
namespace ExtCore
{
    public class ExtCore_ListUtil
    {
        public ExtCore_Context context;
        public ExtCore_ListUtil(ExtCore_Context context)
        {
            this.context = context;
        }
        /// <summary>
        /// Returns the index of the first equal entry, or appends the value and returns the new
        /// last index; for example, adding "b" to ["a"] gives 1, and adding "a" again gives 0.
        /// </summary>
        public static int AddIfNeeded(ExtCore_Context context, System.Collections.Generic.List<string> listStrings, string strValue)
        {
            int intIndex=listStrings.IndexOf(strValue);
            if(intIndex==-1)
            {
                listStrings.Add(strValue);
                intIndex=listStrings.Count-1;
            }
            return intIndex;
        }
        public static void Create(ExtCore_Context context, System.Collections.Generic.List<string> listStrings, int intIndex, string strValue)
        {
            if(intIndex<listStrings.Count)
            {
                // Only null slots, such as gaps left by earlier padding, may be filled; an
                // occupied slot raises ExtCore_Exception.
                if(listStrings[intIndex]!=null)
                {
                    throw new ExtCore_Exception("List item already exists", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_ListUtil.CS", "Create", 33);
                }
                listStrings[intIndex]=strValue;
                return;
            }
            else if(intIndex==listStrings.Count)
            {
                listStrings.Add(strValue);
                return;
            }
            // Pads with nulls up to intIndex so the final Add lands exactly there; for example,
            // Count 2 and intIndex 4 adds nulls at 2 and 3, then the value at 4.
            while(intIndex>listStrings.Count)
            {
                listStrings.Add(null);
            }
            listStrings.Add(strValue);
        }
    }
}
