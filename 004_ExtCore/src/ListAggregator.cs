/*
 * Presents two lists as one indexed sequence, list1 first and then list2, without copying either.
 * Count and the indexer always reflect the current contents of both lists.
 */
using System.Collections.Generic;

namespace ExtCore
{
public class ListAggregator <T> 
{
    private readonly List<T> List1;
    private readonly List<T> List2;

    public ListAggregator(List<T> list1, List<T> list2)
    {
        List1 = list1;
        List2 = list2;
    }
    public int Count
    {
        get { return List1.Count + List2.Count; }
    }
    public T this[int index]
    {
        get
        {
            // For lists of 3 and 2 items, index 4 maps to List2[1].
            return index < List1.Count
                ? List1[index]
                : List2[index - List1.Count];
        }
    }
}

}
