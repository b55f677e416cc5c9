/*
 * An abstract base that holds one ExtCore_SqlTable and one DataRow, both settable.
 */
using System.Data;

namespace ExtCore
{
public abstract class VMRoot
{
    ///////////////////
    public ExtCore_SqlTable sqlTable { get; set; }

    ///////////////////
    public DataRow dataRow { get; set; }
}
}
